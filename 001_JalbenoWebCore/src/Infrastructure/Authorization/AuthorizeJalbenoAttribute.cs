/*
 * Authorizes page endpoints with only the Cookies scheme, so a bearer token alone does not
 * authenticate them; like the API variant, the constructors forward an optional policy and
 * products to the base.
 */
namespace Jalbeno.WebCore.Infrastructure.Authorization
{
    public class AuthorizeJalbenoAttribute : AuthorizeJalbenoBaseAttribute
    {
        protected override string DefaultAuthenticationSchemes
        {
            get => "Cookies"; //CookieAuthenticationDefaults.AuthenticationScheme
        }

        public AuthorizeJalbenoAttribute() : base(null, null) { }
        public AuthorizeJalbenoAttribute(string policy) : base(policy, null) { }
        public AuthorizeJalbenoAttribute(params JalbenoProduct[] products) : base(null, products) { }
        public AuthorizeJalbenoAttribute(string policy, params JalbenoProduct[] products) : base(policy, products) { }
    }
}
