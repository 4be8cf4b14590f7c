/*
 * Bound from the "Globalization" configuration section: default culture and UI culture names.
 */
namespace Jalbeno.WebCore.Infrastructure.Globalization;

public class GlobalizationSettings
{
    public const string SectionName = "Globalization";

    public string DefaultCulture { get; set; }

    public string DefaultUICulture { get; set; }
}
