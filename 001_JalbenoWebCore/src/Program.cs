using Microsoft.AspNetCore.Authentication.JwtBearer;

namespace Jalbeno.WebCore;

public class Program
{
    public static void Main(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        var startup = new Startup(builder.Configuration);
        startup.ConfigureServices(builder.Services);
        // Startup's OnTokenValidated reads a JwtSecurityToken, which only the security token validators hand over.
        builder.Services.PostConfigure<JwtBearerOptions>(JwtBearerDefaults.AuthenticationScheme, o => o.UseSecurityTokenValidators = true);

        // A WebApplication lets the exception handler route /Home/Error anew after UseRouting.
        var app = builder.Build();
        startup.Configure(app, app.Environment);
        app.Run();
    }
}
