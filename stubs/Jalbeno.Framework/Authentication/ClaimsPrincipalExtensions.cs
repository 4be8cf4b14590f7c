// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.Globalization;
using System.Security.Claims;
using System.Security.Principal;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.Framework.Authentication;

public static class ClaimsPrincipalExtensions
{
    // The data service access token to forward on service calls.
    public static string GetAuthentication(this ClaimsPrincipal principal) => principal.FindFirst(JalbenoClaimTypes.AccessToken)?.Value;

    public static int? GetPersonId(this ClaimsPrincipal principal)
    {
        return int.TryParse(principal.FindFirst(JalbenoClaimTypes.PersonId)?.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var personId)
            ? personId
            : null;
    }

    public static string GetUserLogonName(this ClaimsPrincipal principal) => principal.FindFirst(JalbenoClaimTypes.LogonName)?.Value;

    public static string GetFirstName(this ClaimsPrincipal principal) => principal.FindFirst(JalbenoClaimTypes.FirstName)?.Value;

    public static string GetLastName(this ClaimsPrincipal principal) => principal.FindFirst(JalbenoClaimTypes.LastName)?.Value;

    // First and last name; the user name when both are missing.
    public static string GetFullName(this ClaimsPrincipal principal)
    {
        var fullName = principal.GetFirstName().AddWithSpace(principal.GetLastName());
        return fullName.Length > 0 ? fullName : principal.Identity?.Name;
    }

    // True for the shared public user that the data service signs in without credentials.
    public static bool IsAnonymousUser(this ClaimsPrincipal principal)
    {
        return bool.TryParse(principal.FindFirst(JalbenoClaimTypes.PublicUser)?.Value, out var isPublicUser) && isPublicUser;
    }

    public static string GetClaim(this IIdentity identity, string claimType) => (identity as ClaimsIdentity)?.FindFirst(claimType)?.Value;
}
