namespace Jalbeno.WebCore.Infrastructure.Cookies;

/// <summary>
/// Typed values kept in cookies; see DefaultCookieManager.
/// </summary>
public interface ICookieManager
{
    T? Get<T>(string key);

    void Set<T>(string key, T? value, int? expireTimeInDays = null);
}
