/*
 * Treats a product licence as a role: the product's string form goes to IsInRole, the same form
 * the authorize attributes put into Roles.
 */
using System.Security.Claims;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.WebCore.Infrastructure.Authorization
{
    public static class ProductLicenseManager
    {
        public static bool HasLicense(ClaimsPrincipal userContex, JalbenoProduct product)
        {
            string role = product.ConvertToString();
            bool result = userContex.IsInRole(role);
            return result;
        }
    }
}
