/*
 * Describes one supported culture: its CultureInfo, native name, neutral language code, flag code
 * and whether it is the default for its language.
 */
using System.Globalization;

namespace Jalbeno.WebCore.Infrastructure.Globalization;

public class CultureConfig
{
    public CultureConfig(string cultureName, bool isDefaultLanguage = true)
    {
        // GetCultureInfo throws CultureNotFoundException for an unknown name; neutral names such
        // as "de" are rejected just after.
        CultureInfo = CultureInfo.GetCultureInfo(cultureName);
        if (CultureInfo.IsNeutralCulture)
        {
            throw new ArgumentException("NeutralCulture is not supported", nameof(cultureName));
        }

        CultureName = cultureName;
        NativeName = CultureInfo.NativeName;
        // The parent of a specific culture is its neutral culture, so "en-GB" gives "en".
        NeutralCultureName = CultureInfo.Parent.TwoLetterISOLanguageName;
        IsDefaultLanguage = isDefaultLanguage;

        var dashIndex = cultureName.IndexOf('-');
        // The region part after the dash, lowercased: "en-GB" gives "gb", and a name without a
        // dash gives an empty string.
        FlagName = dashIndex >= 0 ? cultureName.Substring(dashIndex + 1).ToLowerInvariant() : string.Empty;
    }

    public bool IsDefaultLanguage { get; }

    public string NeutralCultureName { get; }

    public CultureInfo CultureInfo { get; }

    public string CultureName { get; }

    public string NativeName { get; }

    public string FlagName { get; }
}
