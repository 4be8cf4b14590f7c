/*
 * Maps file names to MIME types through one shared FileExtensionContentTypeProvider, which looks
 * only at the extension.
 */
using Microsoft.AspNetCore.StaticFiles;

namespace Jalbeno.WebCore.Infrastructure.Extensions;

public static class FileHelper
{
    public static FileExtensionContentTypeProvider m_fileExtensionContentTypeProvider = new FileExtensionContentTypeProvider();

    public static bool IsImage(this string file)
    {
        if (m_fileExtensionContentTypeProvider.TryGetContentType(file, out string? contentType))
        {
            // A name such as "photo.png" maps to "image/png" and counts as an image, while an
            // unknown extension gives false.
            return contentType.StartsWith("image");
        }
        return false;
    }

    public static string GetMimeType(this string file)
    {
        if (m_fileExtensionContentTypeProvider.TryGetContentType(file, out string? contentType))
        {
            // Null, not an empty string, is returned for an unknown extension.
            return contentType;
        }
        return null;
    }
}
