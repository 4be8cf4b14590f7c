namespace Jalbeno.WebCore.Infrastructure.Cookies;

/// <summary>
/// Options for the CookieManager. The 4050 chunk default keeps each cookie below the common browser
/// limit of about 4096 bytes per cookie, leaving room for the name and attributes.
/// </summary>
public class CookieManagerOptions
{
    /// <summary>The <see cref="CookieManager"/> does either encrypt or not to encrypt the cookie values. <br/>
    /// Default is <i>true</i>.
    /// </summary>
    public bool AllowEncryption { get; set; } = true;

    /// <summary>Sets the default value in Days, when no value is submitted for the cookies property <see cref="CookieOptions.Expires"/> and
    /// <see cref="CookieOptions.MaxAge"/>.<br/>
    /// Default is <i>1</i> Day.
    /// </summary>
    public int DefaultExpireTimeInDays { get; set; } = 1;

    /// <summary>The <see cref="CookieManager"/> splits cookie data in smaller chunks, if the length of the cookie data is to big.<br/>
    /// Default value is <b>4050</b>.<br/>
    /// Set this property to <b>Null</b>, if the cookie manager should not to split cookie data in chunks.
    /// </summary>
    public int? ChunkSize { get; set; } = 4050;

    /// <summary>Determines how the cookie manager should work, if one or more of the partial cookies are lost.
    /// Default is <b>true</b>.
    /// </summary>
    public bool ThrowForPartialCookies { get; set; } = true;
}
