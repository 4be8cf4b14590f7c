/*
 * Handles a production search posted as JSON. AutoMapper turns the filter into the production
 * service's request, and the call runs through a service proxy created for the signed-in user. The
 * returned production contracts are mapped into the API's own Production records and sent with
 * status 200. Both routes, with or without a leading language segment, reach the same action.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Jalbeno.Framework.Authentication;
using Jalbeno.Framework.ServiceProxy;
using Jalbeno.WCF.ProductionService.Contracts.DataContracts;
using Jalbeno.WCF.ProductionService.Contracts.ServiceContracts;
using Jalbeno.WebCore.Api.Data;
using Jalbeno.WebCore.Infrastructure.Authorization;
using Jalbeno.WebCore.Infrastructure.DataService;

namespace Jalbeno.WebCore.Api.Controllers {
	[Route("{lang:lang}/_api/v1/[controller]")]
	[Route("_api/v1/[controller]")]
	[ApiController]
	[AuthorizeJalbenoApi]
	[Produces("application/json")]
	public class ProductionsController : ControllerBase {
		private readonly IServiceClientProvider m_serviceClientProvider;
		private readonly IMapper                m_mapper;


		public ProductionsController(IServiceClientProvider serviceClientProvider, IMapper mapper)
		{
			m_serviceClientProvider = serviceClientProvider;
			m_mapper = mapper;
		}

		/// <summary>
		/// Searches productions by the given filter
		/// </summary>
		/// <returns>
		/// 200 Success
		/// 400 Bad request
		/// </returns>
		[HttpPost]
		[ProducesResponseType(typeof(Jalbeno.WebCore.Api.Data.Production[]), 200)]
		public ActionResult Post([FromBody]ProductionFilter filter)
		{
			// A proxy is requested on every call and bound to the caller's authentication, so the
			// service sees the current user.
			IServiceProxyWrapper<IProductionService> proxy =
				m_serviceClientProvider.GetServiceClient<IProductionService>(User.GetAuthentication());

			GetProductionsRequest request = m_mapper.Map<ProductionFilter, GetProductionsRequest>(filter);

			GetProductionsResponse response = proxy.Return(s => s.GetProductions(request));
			// Both types are named in full because the contract namespace and the API data
			// namespace each define a Production.
			Jalbeno.WebCore.Api.Data.Production[] productions =
				m_mapper.Map<Jalbeno.WCF.ProductionService.Contracts.DataContracts.Production[], Jalbeno.WebCore.Api.Data.Production[]>(response.Productions);

			return Ok(productions);
		}
	}
}
