/*
 * Renders IHtmlContent to a string through a StringWriter, using HtmlEncoder.Default when no
 * encoder is given.
 */
using Microsoft.AspNetCore.Html;
using System.Text.Encodings.Web;

namespace Jalbeno.WebCore.Infrastructure.Extensions;

public static class HtmlContentExtensions
{
    public static string HtmlContentToString(this IHtmlContent content, HtmlEncoder? encoder = null)
    {
        using var writer = new StringWriter();
        content.WriteTo(writer, encoder ?? HtmlEncoder.Default);

        return writer.ToString();
    }
}
