// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;

namespace Jalbeno.Framework.Authentication;

public static class JalbenoDataServiceJwt
{
    // Bearer path: keeps the validated token in the identity so that it is forwarded to the data service.
    public static void OnTokenValidatedAddClaims(ClaimsIdentity identity, JwtSecurityToken token)
    {
        identity.AddClaim(new Claim(JalbenoClaimTypes.AccessToken, token.RawData));
    }
}
