/*
 * Returns every season as an id and name pair, read from the master data service under the
 * caller's authentication and sent as a plain JSON array with status 200.
 */
using System.Linq;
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
	public class SeasonsController : ControllerBase {
		private readonly IServiceClientProvider m_serviceClientProvider;


		public SeasonsController(IServiceClientProvider serviceClientProvider)
		{
			m_serviceClientProvider = serviceClientProvider;
		}

		/// <summary>
		/// Get seasons
		/// </summary>
		/// <returns>
		/// 200 Success
		/// </returns>
		[HttpGet]
		[ProducesResponseType(typeof(Season[]), 200)]
		public ActionResult Get()
		{
			IServiceProxyWrapper<IMasterDataService> proxy =
				m_serviceClientProvider.GetServiceClient<IMasterDataService>(User.GetAuthentication());

			// Only SeasonId and Name are copied, and anything else the service returns for a
			// season is dropped; with no paging or filtering, the whole list is always returned.
			Season[] result = proxy
				.Return(s => s.GetSeasons())
				.Select(s => new Season { SeasonId = s.SeasonId, Name = s.Name })
				.ToArray();

			return Ok(result);
		}
	}
}
