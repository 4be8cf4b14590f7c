// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
namespace Jalbeno.Framework.Extensions;

public static class EnumExtensions
{
    public static bool IsFlaggedWith<T>(this T value, T flag) where T : struct, Enum => value.HasFlag(flag);

    // The numeric value of the enum member.
    public static int GetVal(this Enum value) => Convert.ToInt32(value);

    // The name of the enum member, e.g. a product's role name.
    public static string ConvertToString(this Enum value) => value.ToString();
}
