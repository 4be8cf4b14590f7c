/*
 * Implements ICookie over the current HTTP request and response. Reads and writes go through a
 * chunking helper built from the same options. When AllowEncryption is set, values are protected
 * with a data protector under a fixed purpose before writing, and unprotected after reading. The
 * HttpContext is captured once in the constructor, tying an instance to that request. Every public
 * member throws if it was null.
 */
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;

namespace Jalbeno.WebCore.Infrastructure.Cookies
{
    public class HttpCookie : ICookie
    {
        /// <summary>
        /// Protect and Unprotect must use the same purpose; cookies written under a different
        /// purpose fail to unprotect, and Get turns that into an empty string.
        /// </summary>
        private static readonly string s_protectorPurpose = "CookieManager.Token.v1";

        private readonly HttpContext m_httpContext = default!;
        private readonly IDataProtector m_dataProtector = default!;
        private readonly CookieManagerOptions m_cookieManagerOptions = default!;
        private readonly ChunkingHttpCookie m_chunkingHttpCookie = default!;

        public HttpCookie(IHttpContextAccessor httpAccessor, IDataProtectionProvider dataProtectionProvider, IOptions<CookieManagerOptions> optionAccessor)
        {
            m_httpContext = httpAccessor.HttpContext;
            m_dataProtector = dataProtectionProvider.CreateProtector(s_protectorPurpose);
            m_cookieManagerOptions = optionAccessor.Value;
            m_chunkingHttpCookie = new ChunkingHttpCookie(optionAccessor);
        }

        public ICollection<string> Keys
        {
            get
            {
                // Lists request cookies only; cookies appended to this response are not included.
                return m_httpContext is not HttpContext httpContext ? throw new ArgumentNullException(nameof(m_httpContext))
                        : httpContext.Request.Cookies.Keys;
            }
        }

        public bool Contains(string key)
        {
            return m_httpContext is not HttpContext httpContext ? throw new ArgumentNullException(nameof(m_httpContext))
                 : key is null ? throw new ArgumentNullException(nameof(key))
                 : httpContext.Request.Cookies.ContainsKey(key);
        }

        public string Get(string key)
        {
            if (m_httpContext is not HttpContext httpContext)
            {
                throw new ArgumentNullException(nameof(m_httpContext));
            }
            if (key is null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            // A missing cookie gives an empty string rather than null, which DefaultCookieManager
            // reads as no value.
            if (!Contains(key))
            {
                return string.Empty;
            }
            string cookieValue = m_chunkingHttpCookie.GetRequestCookie(httpContext, key);
            if (m_cookieManagerOptions.AllowEncryption)
            {
                // A value that fails to unprotect, such as one written with encryption off or
                // under another key, returns empty rather than throwing.
                return m_dataProtector.TryUnprotect(cookieValue, out string result) ? result : string.Empty;
            }
            return cookieValue;
        }

        public void Remove(string key)
        {
            if (m_httpContext is not HttpContext httpContext)
            {
                throw new ArgumentNullException(nameof(m_httpContext));
            }
            if (key is null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            // Removal goes through the chunking helper, the same path writes use.
            m_chunkingHttpCookie.RemoveCookie(m_httpContext, key);
        }

        public void Set(string key, string value, int? expireTimeInDays)
        {
            if (m_httpContext is not HttpContext httpContext)
            {
                throw new ArgumentNullException(nameof(m_httpContext));
            }
            if (key is null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            // Passes no options, so the private overload builds them from the day count.
            Set(key, value, null, expireTimeInDays);
        }

        public void Set(string key, string value, CookieOptions option)
        {
            if (m_httpContext is not HttpContext httpContext)
            {
                throw new ArgumentNullException(nameof(m_httpContext));
            }
            if (key is null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            // Explicit options are required here; null throws instead of falling back to the
            // default expiry.
            if (option is not CookieOptions cookieOptions)
            {
                throw new ArgumentNullException(nameof(option));
            }
            Set(key, value, option, null);
        }

        private void Set(string key, string value, CookieOptions? option, int? expireTimeInDays)
        {
            // Example: with no options and expireTimeInDays 7, the cookie expires 7 days from now;
            // with null days, DefaultExpireTimeInDays applies. Only Expires is set, and every
            // other option keeps its CookieOptions default.
            option ??= new()
            {
                Expires = DateTime.Now.AddDays(expireTimeInDays ?? m_cookieManagerOptions.DefaultExpireTimeInDays)
            };
            if (m_cookieManagerOptions.AllowEncryption)
            {
                // The protected string is longer than the input, so encrypted values are more
                // likely to be split into chunks by the helper.
                string protectValue = m_dataProtector.Protect(value);
                m_chunkingHttpCookie.AppendResponseCookie(m_httpContext, key, protectValue, option);
            }
            else
            {
                m_chunkingHttpCookie.AppendResponseCookie(m_httpContext, key, value, option);
            }
        }
    }
}
