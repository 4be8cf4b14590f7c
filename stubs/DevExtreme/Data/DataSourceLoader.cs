// Stand-in for DevExtreme's server-side ASP.NET packages (DevExtreme.AspNet.Mvc, DevExtreme.AspNet.Data): written from their callers in this project.
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text.Json.Serialization;

namespace DevExtreme.AspNet.Data;

// What a DevExtreme data store asks for when it loads.
public class DataSourceLoadOptionsBase
{
    public int Skip { get; set; }

    public int Take { get; set; }

    public bool RequireTotalCount { get; set; }

    public bool IsCountQuery { get; set; }

    public SortingInfo[] Sort { get; set; }

    // DevExtreme's filter array: [field, op, value], [field, value], [crit, "and"|"or", crit, ...] or ["!", crit].
    public IList Filter { get; set; }
}

public class SortingInfo
{
    public string Selector { get; set; }

    public bool Desc { get; set; }
}

public class LoadResult
{
    [JsonPropertyName("data")]
    public IEnumerable Data { get; set; }

    /// <summary>
    /// In this stub a total that was not requested stays null and is left out of the JSON. The
    /// library's LoadResult holds -1 in that case, and it also carries a group count and summaries,
    /// which this result never has.
    /// </summary>
    [JsonPropertyName("totalCount")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public int? TotalCount { get; set; }
}

// Filters, sorts and pages a sequence in memory as the load options ask.
public static class DataSourceLoader
{
    /// <summary>
    /// Only filtering, sorting, skipping and taking happen in this stub. The library's loader can
    /// also group, build summaries and select fields when the load options ask for them, and none
    /// of that is done here.
    /// </summary>
    public static LoadResult Load<T>(IEnumerable<T> source, DataSourceLoadOptionsBase options)
    {
        var items = source;
        if (options.Filter != null)
        {
            items = items.Where(item => Matches(item, options.Filter));
        }
        if (options.Sort != null)
        {
            IOrderedEnumerable<T> sorted = null;
            foreach (var sort in options.Sort)
            {
                Func<T, object> key = item => GetValue(item, sort.Selector);
                sorted = sorted == null
                    ? (sort.Desc ? items.OrderByDescending(key) : items.OrderBy(key))
                    : (sort.Desc ? sorted.ThenByDescending(key) : sorted.ThenBy(key));
            }
            items = sorted ?? items;
        }
        var all = items.ToList();
        var result = new LoadResult { TotalCount = options.RequireTotalCount || options.IsCountQuery ? all.Count : null };
        if (!options.IsCountQuery)
        {
            var page = all.Skip(options.Skip);
            result.Data = (options.Take > 0 ? page.Take(options.Take) : page).ToList();
        }
        return result;
    }

    private static bool Matches(object item, IList criteria)
    {
        if (criteria.Count == 2 && criteria[0] is "!")
        {
            return !Matches(item, (IList)criteria[1]);
        }
        if (criteria.Count > 0 && criteria[0] is IList)
        {
            // "and" binds closer than "or"; conditions without an operator between them are joined by "and".
            bool any = false, all = true;
            foreach (var part in criteria)
            {
                if (part is string operation)
                {
                    if (operation.Equals("or", StringComparison.OrdinalIgnoreCase))
                    {
                        any |= all;
                        all = true;
                    }
                }
                else
                {
                    all &= Matches(item, (IList)part);
                }
            }
            return any || all;
        }
        var actual = GetValue(item, (string)criteria[0]);
        var op = criteria.Count > 2 ? ((string)criteria[1]).ToLowerInvariant() : "=";
        var expected = criteria[criteria.Count - 1];
        switch (op)
        {
            case "contains":
                return Text(actual).Contains(Text(expected), StringComparison.OrdinalIgnoreCase);
            case "notcontains":
                return !Text(actual).Contains(Text(expected), StringComparison.OrdinalIgnoreCase);
            case "startswith":
                return Text(actual).StartsWith(Text(expected), StringComparison.OrdinalIgnoreCase);
            case "endswith":
                return Text(actual).EndsWith(Text(expected), StringComparison.OrdinalIgnoreCase);
        }
        var comparison = Compare(actual, expected);
        return op switch
        {
            "=" => comparison == 0,
            "<>" => comparison != 0,
            ">" => comparison > 0,
            ">=" => comparison >= 0,
            "<" => comparison < 0,
            "<=" => comparison <= 0,
            _ => throw new NotSupportedException("Filter operation '" + op + "' is not supported."),
        };
    }

    private static string Text(object value) => Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";

    // Strings compare without regard to case; other values compare as the property's type.
    private static int Compare(object actual, object expected)
    {
        if (actual == null || expected == null)
        {
            return (actual == null ? 0 : 1) - (expected == null ? 0 : 1);
        }
        if (actual is string text)
        {
            return string.Compare(text, Text(expected), StringComparison.OrdinalIgnoreCase);
        }
        return Comparer<object>.Default.Compare(actual, ConvertTo(expected, actual.GetType()));
    }

    private static object ConvertTo(object value, Type type)
    {
        if (type.IsInstanceOfType(value))
        {
            return value;
        }
        if (type.IsEnum)
        {
            return value is string name ? Enum.Parse(type, name, true) : Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
        }
        if (type == typeof(DateTime))
        {
            return DateTime.Parse(Text(value), CultureInfo.InvariantCulture);
        }
        if (type == typeof(Guid))
        {
            return Guid.Parse(Text(value));
        }
        return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }

    // A property path such as "Role.Name"; names match without regard to case.
    private static object GetValue(object item, string path)
    {
        foreach (var name in path.Split('.'))
        {
            item = item?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(item);
        }
        return item;
    }
}
