/*
 * Serves the contact category list as JSON through a GET endpoint, reachable with or without a
 * language segment and guarded by AuthorizeJalbenoApi. The action gets a master data service proxy
 * bound to the caller's authentication, fetches the categories and turns each one into the API's
 * ContactCategory shape.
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
	public class ContactCategoriesController : ControllerBase {
		private readonly IServiceClientProvider m_serviceClientProvider;


		public ContactCategoriesController(IServiceClientProvider serviceClientProvider)
		{
			m_serviceClientProvider = serviceClientProvider;
		}

		/// <summary>
		/// Get contact categories
		/// </summary>
		/// <returns>
		/// 200 Success
		/// </returns>
		[HttpGet]
		[ProducesResponseType(typeof(ContactCategory[]), 200)]
		public ActionResult Get()
		{
			IServiceProxyWrapper<IMasterDataService> proxy =
				m_serviceClientProvider.GetServiceClient<IMasterDataService>(User.GetAuthentication());

			// ContactCategoryId becomes Id, Name and ShortName are copied, and the service's order
			// is kept; an exception from the call is not caught here.
			ContactCategory[] result = proxy
				.Return(s => s.GetContactCategories())
				.Select(c => new ContactCategory { Id = c.ContactCategoryId, Name = c.Name, ShortName = c.ShortName })
				.ToArray();

			return Ok(result);
		}
	}
}
