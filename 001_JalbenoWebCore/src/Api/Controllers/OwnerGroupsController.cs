/*
 * Serves owner groups as JSON through a GET endpoint, reachable with or without a language segment
 * and guarded by AuthorizeJalbenoApi. The action gets a master data service proxy under the
 * caller's authentication and returns what GetOwnerGroups yields, with no filtering of its own.
 */
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Jalbeno.Framework.Authentication;
using Jalbeno.Framework.ServiceProxy;
using Jalbeno.WCF.MasterDataService.Contracts.ServiceContracts;
using Jalbeno.WebCore.Api.Data;
using Jalbeno.WebCore.Infrastructure.Authorization;
using Jalbeno.WebCore.Infrastructure.DataService;

namespace Jalbeno.WebCore.Api.Controllers {
	[ApiController]
	[Route("{lang:lang}/_api/v1/[controller]"), Route("_api/v1/[controller]")]
	[AuthorizeJalbenoApi]
	[Produces("application/json")]
	public class OwnerGroupsController : ControllerBase {
		private readonly IServiceClientProvider m_serviceClientProvider;


		public OwnerGroupsController(IServiceClientProvider serviceClientProvider)
		{
			m_serviceClientProvider = serviceClientProvider;
		}

		/// <summary>
		/// Get all owner groups a user is member of
		/// </summary>
		/// <returns>
		/// 200 Success
		/// </returns>
		[HttpGet]
		[ProducesResponseType(typeof(OwnerGroup[]), 200)]
		public ActionResult Get()
		{
			IServiceProxyWrapper<IMasterDataService> proxy =
				m_serviceClientProvider.GetServiceClient<IMasterDataService>(User.GetAuthentication());

			// Only Id and Name are copied into the API shape. The service's order is kept, and an
			// exception from the call is not caught here.
			OwnerGroup[] result = proxy
				.Return(s => s.GetOwnerGroups())
				.Select(o => new OwnerGroup { Id = o.Id, Name = o.Name })
				.ToArray();

			return Ok(result);
		}
	}
}
