using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;

namespace Jalbeno.WebCore.Infrastructure.Cookies;

/// <summary>
/// Splits values longer than CookieManagerOptions.ChunkSize over several cookies and joins them
/// again on reading, using ASP.NET Core's ChunkingCookieManager.
/// </summary>
public class ChunkingHttpCookie
{
    private readonly ChunkingCookieManager m_chunkingCookieManager;

    public ChunkingHttpCookie(IOptions<CookieManagerOptions> optionAccessor)
    {
        m_chunkingCookieManager = new ChunkingCookieManager
        {
            ChunkSize = optionAccessor.Value.ChunkSize,
            ThrowForPartialCookies = optionAccessor.Value.ThrowForPartialCookies
        };
    }

    public string GetRequestCookie(HttpContext context, string key)
    {
        return m_chunkingCookieManager.GetRequestCookie(context, key);
    }

    public void AppendResponseCookie(HttpContext context, string key, string value, CookieOptions options)
    {
        m_chunkingCookieManager.AppendResponseCookie(context, key, value, options);
    }

    public void RemoveCookie(HttpContext context, string key)
    {
        // Deletes the cookie and all its chunks; the path matches the default one they were written with.
        m_chunkingCookieManager.DeleteCookie(context, key, new CookieOptions());
    }
}
