// Stand-in for the maker's framework library Jalbeno.Framework: written from its callers in this project.
namespace Jalbeno.Framework.Tools;

public static class FileNameExtensions
{
    private const string c_invalidFileNameChars = "<>:\"/\\|?*";

    // Replaces every character that a file name may not hold on common file systems with '_'.
    public static string GetSafeFileName(this string name)
    {
        return new string(name.Select(c => char.IsControl(c) || c_invalidFileNameChars.Contains(c) ? '_' : c).ToArray());
    }
}
