// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.Security.Claims;
using System.Security.Cryptography;
using Microsoft.IdentityModel.Tokens;

namespace Jalbeno.Framework.Authentication;

public class JalbenoDataServiceOptions
{
    // The data service signs its tokens with this issuer and key. The key is made anew for each
    // process, so tokens live no longer than the process that issued them; only the data service stand-in signs with it.
    public const string Issuer = "Jalbeno.DataService";

    internal static SymmetricSecurityKey SigningKey { get; } = new(RandomNumberGenerator.GetBytes(32));

    internal static SigningCredentials SigningCredentials { get; } = new(SigningKey, SecurityAlgorithms.HmacSha256);

    public JalbenoDataServiceOptions(JalbenoDataServiceOptionsConfiguration configuration)
    {
        ForwardUserCredentials = configuration.ForwardUserCredentials;
        TokenValidationParameters = new TokenValidationParameters
        {
            ValidateLifetime = configuration.ValidateLifetime,
            ValidateIssuer = configuration.ValidateIssuer,
            ValidateAudience = configuration.ValidateAudience,
            ValidIssuer = Issuer,
            IssuerSigningKey = SigningKey,
            NameClaimType = JalbenoClaimTypes.UserName,
            RoleClaimType = ClaimTypes.Role
        };
    }

    public bool ForwardUserCredentials { get; }

    public TokenValidationParameters TokenValidationParameters { get; }
}
