namespace Jalbeno.WebCore.Infrastructure.Cookies;

/// <summary>
/// Names of the cookies that remember a user's choices.
/// </summary>
public static class CookieKeys
{
    public const string PersonFilter_SearchText = "PersonFilter_SearchText";
}
