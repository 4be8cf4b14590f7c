using Microsoft.AspNetCore.DataProtection;

namespace Jalbeno.WebCore.Infrastructure.Cookies;

public static class DataProtectorExtension
{
    /// <summary>Try to unprotect the <paramref name="protectedData"/> string.
    /// </summary>
    /// <param name="dataProtector">The <see cref="IDataProtector"/> implementation.</param>
    /// <param name="protectedData">The protected <see cref="string"/> value.</param>
    /// <param name="unProtectedData">The unprotected <see cref="string"/> value.</param>
    /// <returns>Returns the successful state. <b>true</b> is successful, otherwise <b>false</b> </returns>
    public static bool TryUnprotect(this IDataProtector dataProtector, string protectedData, out string unProtectedData)
    {
        // On failure the out value is an empty string, never null.
        unProtectedData = string.Empty;
        // Any exception, such as tampered data or data protected with another key, becomes false.
        try
        {
            unProtectedData = dataProtector.Unprotect(protectedData);
            return true;
        }
        catch (Exception)
        {
        }

        return false;
    }
}
