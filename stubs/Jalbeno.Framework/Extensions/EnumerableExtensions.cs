// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
namespace Jalbeno.Framework.Extensions;

public static class EnumerableExtensions
{
    public static string JoinToString<T>(this IEnumerable<T> source, string separator, Func<T, string> selector)
    {
        return string.Join(separator, (source ?? Enumerable.Empty<T>()).Select(selector));
    }
}
