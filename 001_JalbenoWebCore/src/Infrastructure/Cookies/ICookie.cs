using Microsoft.AspNetCore.Http;

namespace Jalbeno.WebCore.Infrastructure.Cookies;

/// <summary>
/// Raw string cookies of the current request and response; see HttpCookie.
/// </summary>
public interface ICookie
{
    bool Contains(string key);

    string Get(string key);

    void Remove(string key);

    void Set(string key, string value, int? expireTimeInDays);

    void Set(string key, string value, CookieOptions option);
}
