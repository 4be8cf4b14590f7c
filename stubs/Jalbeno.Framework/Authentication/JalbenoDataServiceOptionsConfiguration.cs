// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
namespace Jalbeno.Framework.Authentication;

// Bound from the "DataService:Options" settings.
public class JalbenoDataServiceOptionsConfiguration
{
    public bool ValidateLifetime { get; set; }

    public bool ValidateIssuer { get; set; }

    public bool ValidateAudience { get; set; }

    // Whether the user's access token is sent along with the service calls.
    public bool ForwardUserCredentials { get; set; }
}
