/*
 * Authorizes API endpoints through the base attribute with AuthenticationSchemes set to Bearer and
 * Cookies, so either a bearer token or the site cookie can authenticate; the constructors forward
 * policy and products unchanged.
 */
namespace Jalbeno.WebCore.Infrastructure.Authorization
{
    public class AuthorizeJalbenoApiAttribute : AuthorizeJalbenoBaseAttribute
    {
        protected override string DefaultAuthenticationSchemes
        {
            get => "Bearer,Cookies";
        }

        public AuthorizeJalbenoApiAttribute() : base(null, null) { }
        public AuthorizeJalbenoApiAttribute(string policy) : base(policy, null) { }
        public AuthorizeJalbenoApiAttribute(params JalbenoProduct[] products) : base(null, products) { }
        public AuthorizeJalbenoApiAttribute(string policy, params JalbenoProduct[] products) : base(policy, products) { }
    }
}
