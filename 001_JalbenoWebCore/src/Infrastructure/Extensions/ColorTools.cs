/*
 * Builds an HTML style attribute from optional back and fore colors, using ColorTranslator.ToHtml
 * for each value.
 */
using System.Drawing;

namespace Jalbeno.WebCore.Infrastructure.Extensions;

public static class ColorTools
{
    public static string GetStyleByColor(Color? backColor, Color? foreColor)
    {
        // With neither color there is no attribute at all, rather than an empty style=''
        // attribute.
        if (!backColor.HasValue && !foreColor.HasValue)
        {
            return string.Empty;
        }

        string style = string.Empty;
        if (backColor.HasValue)
        {
            style += "background-color: " + System.Drawing.ColorTranslator.ToHtml(backColor.Value) + ";";
        }

        if (foreColor.HasValue)
        {
            style += "color: " + System.Drawing.ColorTranslator.ToHtml(foreColor.Value) + ";";
        }

        // Single quotes let the result be placed inside markup that uses double quotes.
        return "style='" + style + "'";
    }
}
