/*
 * Wires the cookie services into dependency injection: it binds the given options, adds the HTTP
 * context accessor and data protection, and registers both cookie types as scoped.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Jalbeno.WebCore.Infrastructure.Cookies;

public static class CookieManagerServiceCollectionExtensions
{
    /// <summary>
    /// Registers ICookieManager and ICookie per request, with the given options.
    /// </summary>
    public static IServiceCollection AddCookieManager(this IServiceCollection services, Action<CookieManagerOptions> configureOptions)
    {
        services.Configure(configureOptions);
        services.AddHttpContextAccessor();
        services.AddDataProtection();
        // Scoped means one HttpCookie and one DefaultCookieManager for each request.
        services.AddScoped<ICookie, HttpCookie>();
        services.AddScoped<ICookieManager, DefaultCookieManager>();
        return services;
    }
}
