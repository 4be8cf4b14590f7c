// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
using System.Drawing;

namespace Jalbeno.Framework.Extensions;

public static class ColorExtensions
{
    // An unset or fully transparent colour shows nothing.
    public static bool IsEmptyColor(this Color color) => color.IsEmpty || color.A == 0;
}
