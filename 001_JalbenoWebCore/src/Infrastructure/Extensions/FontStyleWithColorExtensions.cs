/*
 * Builds CSS strings from a FontStyleAndColor: the font declarations plus the foreground color,
 * and the background color as a separate string.
 */
using System.Drawing;
using Jalbeno.Framework.Extensions;
using Jalbeno.WCF.Common.Contracts.DataContracts;

namespace Jalbeno.WebCore.Infrastructure.Extensions;

public static class FontStyleWithColorExtensions
{
    public static string GetFontCssString(this FontStyleAndColor fontStyleAndColor)
    {
        string fontCss = FontStyleExtensions.GetCssString(fontStyleAndColor.FontStyle);

        // An empty fore color adds nothing, so the font declarations alone are returned.
        if (!fontStyleAndColor.ForeColor.IsEmptyColor())
        {
            fontCss = fontCss.AddWithSpace($"color: {ColorTranslator.ToHtml(fontStyleAndColor.ForeColor)};");
        }

        return fontCss;
    }

    public static string GetBackColorCssString(this FontStyleAndColor fontStyleAndColor)
    {
        // An empty back color gives an empty string rather than a declaration.
        if (fontStyleAndColor.BackColor.IsEmptyColor())
        {
            return string.Empty;
        }

        return $"background-color: {ColorTranslator.ToHtml(fontStyleAndColor.BackColor)};";
    }
}
