/*
 * Stores typed values in cookies as JSON on top of an ICookie that holds the raw strings. Set
 * serialises and writes, or removes the cookie for a null value. Get deserialises, returning
 * default for a missing, empty or unreadable cookie. GetOrSet returns an existing cookie's value
 * and otherwise calls the acquirer and stores its result.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace Jalbeno.WebCore.Infrastructure.Cookies
{
    public class DefaultCookieManager : ICookieManager
    {
        private readonly ICookie _cookie;

        public DefaultCookieManager(ICookie cookie)
        {
            _cookie = cookie;
        }

        public bool Contains(string key)
        {
            return _cookie.Contains(key);
        }

        private T? GetExisting<T>(string key)
        {
            string json = _cookie.Get(key);
            if (string.IsNullOrEmpty(json))
            {
                return default;
            }
            return JsonConvert.DeserializeObject<T?>(json);
        }

        public void Remove(string key)
        {
            _cookie.Remove(key);
        }

        public void Set<T>(string key, T? value, int? expireTimeInDays = null)
        {
            // A null value removes the cookie instead of writing one.
            if (value is null || (object)value == (object?)default(T))
            {
                Remove(key);
                return;
            }

            string json = JsonConvert.SerializeObject(value);
            if (string.IsNullOrEmpty(json))
            {
                Remove(key);
                return;
            }
            // The optional day count is passed through; HttpCookie falls back to its configured
            // default when it is null.
            _cookie.Set(key, json, expireTimeInDays);
        }

        public void Set<T>(string key, T? value, CookieOptions option)
        {
            if (value is null || (object)value == (object?)default(T))
            {
                Remove(key);
                return;
            }

            string json = JsonConvert.SerializeObject(value);
            if (string.IsNullOrEmpty(json))
            {
                Remove(key);
                return;
            }
            _cookie.Set(key, json, option);
        }

        public T? Get<T>(string key)
        {
            try
            {
                // Any exception from reading or deserialising is swallowed and treated like a
                // missing cookie.
                return GetExisting<T?>(key);
            }
            catch { }
            return default;
        }

        /// <summary>
        /// The acquirer runs, and its value is stored, when the cookie is missing or reading it
        /// throws.
        /// </summary>
        public T? GetOrSet<T>(string key, Func<T?> acquirer, int? expireTime = null)
        {
            try
            {
                // An existing cookie's value is returned even if it deserialises to default; only
                // a throw falls through to the acquirer.
                if (Contains(key))
                {
                    return GetExisting<T?>(key);
                }
            }
            catch { }
            T? value = acquirer();
            // The acquired value is written back so the next request finds it; a null result
            // removes the cookie instead.
            Set(key, value, expireTime);
            return value;
        }

        public T? GetOrSet<T>(string key, Func<T?> acquirer, CookieOptions option)
        {
            try
            {
                if (Contains(key))
                {
                    return GetExisting<T?>(key);
                }
            }
            catch { }
            T? value = acquirer();
            Set(key, value, option);
            return value;
        }
    }
}
