using Microsoft.AspNetCore.Mvc;
using Jalbeno.Framework.ServiceProxy;
using Jalbeno.WCF.AuthenticationService.Contracts.DataContracts;
using Jalbeno.WCF.AuthenticationService.Contracts.ServiceContracts;
using Jalbeno.WebCore.Infrastructure.DataService;
using Jalbeno.WebCore.Models.Account;

namespace Jalbeno.WebCore.Api.Controllers {
	/// <summary>
	/// No [AuthorizeJalbenoApi], because callers use this endpoint to get the token the other
	/// controllers need.
	/// </summary>
	[ApiController, Route("{lang:lang}/_api/v1/[controller]"), Route("_api/v1/[controller]"), Produces("application/json")]
	public class AccountsController : ControllerBase {
		private readonly IServiceClientProvider m_serviceClientProvider;

		public AccountsController(IServiceClientProvider serviceClientProvider)
		{
			m_serviceClientProvider = serviceClientProvider;
		}

		/// <summary>
		/// Authenticate to get a bearer token
		/// </summary>
		/// <param name="logOnModel"></param>
		/// <returns>
		/// 200 Success
		/// 400 Bad Request
		/// </returns>
		[HttpPost("[action]")]
		[ProducesResponseType(typeof(JsonWebToken), 200), ProducesResponseType(400)]
		public ActionResult Authenticate(LogOnModel logOnModel)
		{
			// The client is created without user authentication, because none exists yet at this
			// point.
			IServiceProxyWrapper<IAuthenticationService> proxy =
				m_serviceClientProvider.GetServiceClient<IAuthenticationService>();

			// Any failure, including wrong credentials or a service fault, ends in 400 with no
			// body, so callers cannot tell one cause from another.
			try {
				JsonWebToken authenticationResult =
					proxy.Return(s => s.Authenticate(logOnModel.UserName, logOnModel.Password));

				return Ok(authenticationResult);
			} catch {
				return BadRequest();
			}
		}
	}
}
