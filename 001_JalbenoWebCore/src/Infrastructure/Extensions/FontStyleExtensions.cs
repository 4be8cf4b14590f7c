/*
 * Turns a FontStyle flag set into CSS declarations joined with AddWithSpace.
 */
using System.Drawing;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.WebCore.Infrastructure.Extensions;

public static class FontStyleExtensions
{
    public static string GetCssString(this FontStyle fontStyle)
    {
        var fontStyleCss = string.Empty;

        // Italic and bold each always emit a declaration, "normal" when unset, so an inherited
        // style is overridden.
        if (fontStyle.IsFlaggedWith(FontStyle.Italic))
        {
            fontStyleCss = fontStyleCss.AddWithSpace("font-style: italic;");
        }
        else
        {
            fontStyleCss = fontStyleCss.AddWithSpace("font-style: normal;");
        }

        if (fontStyle.IsFlaggedWith(FontStyle.Bold))
        {
            fontStyleCss = fontStyleCss.AddWithSpace("font-weight: bold;");
        }
        else
        {
            fontStyleCss = fontStyleCss.AddWithSpace("font-weight: normal;");
        }

        // text-decoration is emitted only for Underline or Strikeout, and Underline wins when both
        // are set; with neither flag, no decoration is written.
        if (fontStyle.IsFlaggedWith(FontStyle.Underline))
        {
            fontStyleCss = fontStyleCss.AddWithSpace("text-decoration: underline;");
        }
        else if (fontStyle.IsFlaggedWith(FontStyle.Strikeout))
        {
            fontStyleCss = fontStyleCss.AddWithSpace("text-decoration: line-through;");
        }

        return fontStyleCss;
    }
}
