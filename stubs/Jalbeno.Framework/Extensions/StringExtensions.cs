// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
namespace Jalbeno.Framework.Extensions;

public static class StringExtensions
{
    // Joins the two parts with the separator; an empty part is left out together with the separator.
    public static string Add(this string value, string other, string separator)
    {
        if (string.IsNullOrEmpty(other))
        {
            return value ?? string.Empty;
        }
        return string.IsNullOrEmpty(value) ? other : value + separator + other;
    }

    public static string AddWithSpace(this string value, string other) => value.Add(other, " ");

    // "Title (Identifier)"; an empty part is left out.
    public static string AddWithBrackets(this string value, string other)
    {
        return string.IsNullOrEmpty(other) ? value ?? string.Empty : value.AddWithSpace("(" + other + ")");
    }

    public static bool EqualsIC(this string value, string other) => string.Equals(value, other, StringComparison.OrdinalIgnoreCase);
}
