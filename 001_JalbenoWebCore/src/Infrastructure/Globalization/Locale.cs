/*
 * Holds the fixed list of supported cultures and resolves names against it. Full names match
 * exactly, ignoring case, while a bare language code matches only the culture marked as default
 * for that language.
 */
using System.Globalization;

namespace Jalbeno.WebCore.Infrastructure.Globalization;

public static class Locale
{
    /// <summary>
    /// en-GB is marked non-default, so a bare "en" resolves to en-US.
    /// </summary>
    public static readonly CultureConfig[] SupportedCultures = new CultureConfig[]
    {
        new("de-DE"),
        new("en-US"),
        new("en-GB", false),
        new("cs-CZ"),
        new("nl-NL"),
        new("fi-FI"),
        new("fr-FR"),
    };

    public static CultureConfig FindMatchingCulture(string cultureName)
    {
        if (string.IsNullOrEmpty(cultureName))
        {
            return null;
        }

        var culture = SupportedCultures.FirstOrDefault(c => c.CultureName.Equals(cultureName, StringComparison.OrdinalIgnoreCase));
        if (culture == null)
        {
            // The fallback treats the input as a two-letter code: "EN" gives en-US, while "en-gb"
            // has already matched en-GB in the first lookup.
            culture = SupportedCultures.FirstOrDefault(c => c.IsDefaultLanguage && c.NeutralCultureName.Equals(cultureName, StringComparison.OrdinalIgnoreCase));
        }

        return culture;
    }

    public static string GetCurrentUICultureName()
    {
        // First throws InvalidOperationException when the current UI culture is not in
        // SupportedCultures.
        var culture = SupportedCultures.First(c => object.Equals(c.CultureInfo, CultureInfo.CurrentUICulture));

        // Default cultures report the short code, "de" for de-DE, so it round-trips through
        // FindMatchingCulture, while en-GB reports "en-GB".
        if (culture.IsDefaultLanguage)
        {
            return culture.NeutralCultureName;
        }

        return culture.CultureName;
    }
}
