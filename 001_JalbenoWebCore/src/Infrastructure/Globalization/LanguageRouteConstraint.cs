/*
 * Route constraint that accepts a route only when its "lang" value resolves through
 * Locale.FindMatchingCulture, for example "en" or "en-GB".
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Localization.Routing;
using Microsoft.AspNetCore.Routing;

namespace Jalbeno.WebCore.Infrastructure.Globalization;

public class LanguageRouteConstraint : IRouteConstraint
{
    public bool Match(HttpContext httpContext, IRouter route, string routeKey, RouteValueDictionary values, RouteDirection routeDirection)
    {
        if (!values.ContainsKey("lang"))
        {
            return false;
        }

        var lang = values["lang"].ToString();
        return Locale.FindMatchingCulture(lang) != null;
    }
}
