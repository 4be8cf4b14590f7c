/*
 * Customises the cookie handler's redirects and cookie validation. Browser requests are sent to
 * the Account controller's Logon, AccessDenied and Logout actions through GetRedirectUrl, which
 * carries the current lang route value and the handler's return URL. Requests whose Accept header
 * lists application/json get a bare 401 or 403 instead. Each authenticated cookie has its token
 * expiry checked: expired principals are rejected, and live ones get their cookie renewed.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;
using System.Globalization;
using System.Net;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Authentication;
using Jalbeno.WebCore.Infrastructure.DataService;

namespace Jalbeno.WebCore.Infrastructure.Authentication
{
    public class CustomCookieAuthenticationEvents : CookieAuthenticationEvents
    {
        private readonly LinkGenerator m_generator;
        private readonly ILogger<CustomCookieAuthenticationEvents> m_logger;

        public CustomCookieAuthenticationEvents(LinkGenerator generator, ILogger<CustomCookieAuthenticationEvents> logger)
        {
            m_generator = generator;
            m_logger = logger;
        }

        public override Task RedirectToLogin(RedirectContext<CookieAuthenticationOptions> context)
        {
            // JSON callers get only the status code and no redirect, so client script sees 401
            // instead of an HTML login page.
            if (IsJsonRequest(context))
            {
                context.Response.StatusCode = (int)HttpStatusCode.Unauthorized;
                return Task.CompletedTask;
            }
            // Replaces the handler's login URI with a route-generated path; base then redirects to
            // this new RedirectUri.
            context.RedirectUri = GetRedirectUrl(context, "Logon", "Account");
            return base.RedirectToLogin(context);
        }

        private static bool IsJsonRequest(RedirectContext<CookieAuthenticationOptions> context)
        {
            // Decides by the Accept header alone, not by path or content type. Any media type in
            // the header's list counts, whatever comes beside it.
            return context.HttpContext.Request.GetTypedHeaders().Accept.Any(a => a.MediaType.Equals("application/json", StringComparison.OrdinalIgnoreCase));
        }

        private string GetRedirectUrl(RedirectContext<CookieAuthenticationOptions> context, [AspMvcAction] string action, [AspMvcController] string controller)
        {
            // lang is taken from the current request's route, so the redirect keeps the visitor's
            // language segment when there is one.
            RouteData routeData = context.Request.HttpContext.GetRouteData();
            RouteValueDictionary parameter = new()
            {
                { "lang", routeData.Values["lang"] }
            }; //Due to its special status as the default value, lang doesn't need to show in the URL.

            //remove changeCulture query that WalkInVisitorFilterAttribute had added
            Uri originalRedirectUri = new(new Uri(context.Request.GetEncodedUrl()), context.RedirectUri);
            // Reads the return URL from the redirect URI the cookie handler built, absolute or
            // host-relative (as on log-out). An absent parameter gives null.
            string returnUrl = System.Web.HttpUtility.ParseQueryString(originalRedirectUri.Query)[context.Options.ReturnUrlParameter]!;
            // Example: a handler URI ending in ?ReturnUrl=%2Forders%3Fpage%3D2, with the parameter
            // named ReturnUrl, gives returnUrl /orders?page=2, which is added back under the same
            // name.
            parameter.Add(context.Options.ReturnUrlParameter, returnUrl);

            // The result is a path without scheme or host, built with the request's ambient route
            // values; GetPathByAction yields null when no route matches.
            return m_generator.GetPathByAction(httpContext: context.HttpContext, action: action, controller: controller, values: parameter)!;
        }

        public override Task RedirectToAccessDenied(RedirectContext<CookieAuthenticationOptions> context)
        {
            if (IsJsonRequest(context))
            {
                context.Response.StatusCode = (int)HttpStatusCode.Forbidden;
                return Task.CompletedTask;
            }
            context.RedirectUri = GetRedirectUrl(context, "AccessDenied", "Account");
            return base.RedirectToAccessDenied(context);
        }

        public override Task RedirectToLogout(RedirectContext<CookieAuthenticationOptions> context)
        {
            // Log-out has no JSON branch, so every caller is redirected.
            context.RedirectUri = GetRedirectUrl(context, "Logout", "Account");
            return base.RedirectToLogout(context);
        }

        public override Task ValidatePrincipal([NotNull] CookieValidatePrincipalContext context)
        {
            // Anonymous principals skip the expiry check and go straight to base.
            if (context.Principal!.Identity!.IsAuthenticated)
            {
                DateTime? expTimeUtc = null;
                string expireTimeUTCString = context.Properties.GetTokenValue("expires_at");
                if (!string.IsNullOrEmpty(expireTimeUTCString))
                {
                    // The value is Unix seconds, parsed with the invariant culture; e.g. "12.9"
                    // truncates to 12 and becomes 12 seconds after the epoch, in UTC.
                    long expireTimeInUnix = Convert.ToInt64(Math.Truncate(Convert.ToDouble(expireTimeUTCString, CultureInfo.InvariantCulture)));
                    expTimeUtc = EpochTime.DateTime(expireTimeInUnix);
                }
                else
                {
                    // Fallback when no expires_at token is stored: the identity's exp claim, in
                    // the same Unix-seconds form.
                    expireTimeUTCString = context.Principal.Identity.GetClaim("exp")!;
                    long expireTimeInUnix = Convert.ToInt64(Math.Truncate(Convert.ToDouble(expireTimeUTCString, CultureInfo.InvariantCulture)));
                    expTimeUtc = EpochTime.DateTime(expireTimeInUnix);
                }

                if (expTimeUtc < DateTime.UtcNow)
                {
                    m_logger.LogInformation("AccessToken for " + context.Principal.GetFullName() + " expired.");
                    IServiceProvider serviceProvider = context.HttpContext.RequestServices;
                    var clientProvider = serviceProvider.GetRequiredService<IServiceClientProvider>();
                    var sso = clientProvider.GetServiceClient<WCF.AuthenticationService.Contracts.ServiceContracts.IAuthenticationService>();
                    // Clears the principal, so this request continues unauthenticated and a
                    // protected endpoint then challenges into RedirectToLogin above.
                    context.RejectPrincipal();
                    return Task.CompletedTask;
                }
                else
                {
                    // Asks the cookie handler to reissue the cookie on this response while the
                    // token is still valid.
                    context.ShouldRenew = true;
                }
            }
            return base.ValidatePrincipal(context);
        }
    }
}
