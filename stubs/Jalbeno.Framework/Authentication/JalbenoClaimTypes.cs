// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
namespace Jalbeno.Framework.Authentication;

// Claim names of the data service's tokens, as read by the claim readers. Role claims travel as "role".
public static class JalbenoClaimTypes
{
    public const string UserName = "user_name";
    public const string LogonName = "logon_name";
    public const string FirstName = "first_name";
    public const string LastName = "last_name";
    public const string PersonId = "person_id";
    public const string PublicUser = "public_user";
    public const string Role = "role";

    // Added by the web app after validation, so that the token can be forwarded to the data service.
    public const string AccessToken = "access_token";
}
