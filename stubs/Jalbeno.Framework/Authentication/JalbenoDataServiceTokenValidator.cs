// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using Microsoft.AspNetCore.Authentication.Cookies;

namespace Jalbeno.Framework.Authentication;

public class JalbenoDataServiceTokenValidator
{
    private readonly JalbenoDataServiceOptions m_options;

    public JalbenoDataServiceTokenValidator(JalbenoDataServiceOptions options)
    {
        m_options = options;
    }

    // Checks the token and returns the user for the cookie sign-in: all claims of the token
    // (role claims as ClaimTypes.Role, as on the bearer path) plus the token itself.
    // Throws a SecurityTokenException when the token is not valid.
    public ClaimsPrincipal ValidateToken(string accessToken)
    {
        var parameters = m_options.TokenValidationParameters;
        var tokenPrincipal = new JwtSecurityTokenHandler().ValidateToken(accessToken, parameters, out _);
        var identity = new ClaimsIdentity(tokenPrincipal.Claims, CookieAuthenticationDefaults.AuthenticationScheme, parameters.NameClaimType, parameters.RoleClaimType);
        identity.AddClaim(new Claim(JalbenoClaimTypes.AccessToken, accessToken));
        return new ClaimsPrincipal(identity);
    }
}
