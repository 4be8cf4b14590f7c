/*
 * Shared base for the Jalbeno authorize attributes. The constructor copies the policy, turns any
 * products into a comma-separated Roles list, and takes AuthenticationSchemes from the subclass's
 * override.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Jalbeno.Framework.Extensions;

namespace Jalbeno.WebCore.Infrastructure.Authorization
{
    public abstract class AuthorizeJalbenoBaseAttribute : AuthorizeAttribute
    {
        protected abstract string DefaultAuthenticationSchemes { get; }

        protected AuthorizeJalbenoBaseAttribute(string? policy, JalbenoProduct[]? jalbenoProducts)
        {
            SetDefaultValues(policy, jalbenoProducts);
        }

        #region private helper methods

        private void SetDefaultValues(string? policy, JalbenoProduct[]? products)
        {
            Policy = policy;
            // A null or empty array leaves Roles unset; two products become "p1,p2" from their
            // ConvertToString forms, and membership in any one of them satisfies the check.
            if (products?.Length > 0)
            {
                var allRoles = products.JoinToString(",", et => et.ConvertToString());
                Roles = allRoles;
            }
            // The abstract getter runs inside the base constructor, before subclass fields are
            // set; the shown overrides return constants.
            AuthenticationSchemes = DefaultAuthenticationSchemes;
        }

        #endregion
    }
}
