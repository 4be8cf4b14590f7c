// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using Jalbeno.Framework.Authentication;
using Jalbeno.Framework.ServiceProxy;
using Jalbeno.WCF.AuthenticationService.Contracts.DataContracts;
using Microsoft.IdentityModel.Tokens;

namespace Jalbeno.DataService;

// The user that calls the running operation, from the token that the web app sends with the call.
public static class CallContext
{
    private static readonly TimeSpan s_tokenLifetime = TimeSpan.FromHours(4);
    internal const string WritePersonalPersonStatusRole = "WritePersonalPersonStatus";

    private static readonly string[] s_permissionRoles = [WritePersonalPersonStatusRole];

    private static readonly TokenValidationParameters s_validation = new()
    {
        ValidIssuer = JalbenoDataServiceOptions.Issuer,
        IssuerSigningKey = JalbenoDataServiceOptions.SigningKey,
        ValidateAudience = false,
        ValidateLifetime = true
    };

    // The calling user; null when the call carries no valid token.
    public static StoredUser CurrentUserOrNull
    {
        get
        {
            var token = ServiceCallContext.Current?.Token;
            if (string.IsNullOrEmpty(token))
            {
                return null;
            }
            ClaimsPrincipal principal;
            try
            {
                principal = new JwtSecurityTokenHandler { MapInboundClaims = false }.ValidateToken(token, s_validation, out _);
            }
            catch (Exception ex) when (ex is SecurityTokenException or ArgumentException)
            {
                return null;
            }
            return DataStore.Instance.FindUser(principal.FindFirst(JalbenoClaimTypes.LogonName)?.Value);
        }
    }

    // The calling user; a fault when the call carries no valid token.
    public static StoredUser CurrentUser => CurrentUserOrNull ?? throw Faults.Create("Der Aufruf trägt kein gültiges Zugriffstoken; bitte melden Sie sich erneut an.");

    // A signed token for the user, with its permission and product roles as "role" claims.
    public static JsonWebToken CreateToken(StoredUser user)
    {
        var claims = new List<Claim>
        {
            new(JalbenoClaimTypes.UserName, user.LogonName),
            new(JalbenoClaimTypes.LogonName, user.LogonName),
            new(JalbenoClaimTypes.FirstName, user.FirstName ?? ""),
            new(JalbenoClaimTypes.LastName, user.LastName ?? ""),
            new(JalbenoClaimTypes.PublicUser, user.IsPublicUser ? "true" : "false")
        };
        if (user.PersonId.HasValue)
        {
            claims.Add(new Claim(JalbenoClaimTypes.PersonId, user.PersonId.Value.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        }
        lock (DataStore.Instance.SyncRoot)
        {
            // Only the data service's own permission roles come from the seed, so that no seed entry can carry a licence.
            claims.AddRange(user.PermissionRoles.Intersect(s_permissionRoles).Concat(user.ProductRoles).Select(r => new Claim(JalbenoClaimTypes.Role, r)));
        }
        var expires = DateTime.UtcNow.Add(s_tokenLifetime);
        var token = new JwtSecurityToken(JalbenoDataServiceOptions.Issuer, null, claims, DateTime.UtcNow, expires, JalbenoDataServiceOptions.SigningCredentials);
        return new JsonWebToken
        {
            AccessToken = new JwtSecurityTokenHandler().WriteToken(token),
            Expires = new DateTimeOffset(expires).ToUnixTimeSeconds()
        };
    }
}
