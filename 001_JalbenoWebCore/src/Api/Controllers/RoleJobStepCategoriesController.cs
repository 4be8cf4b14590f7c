/*
 * Lists role job step categories for a DevExtreme data source. All categories are read from the
 * master data service as the signed-in user and copied into API records holding only id and name.
 * DataSourceLoader then applies the client's filtering, sorting and paging, taken from the bound
 * load options.
 */
using System.Linq;
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Mvc;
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
	public class RoleJobStepCategoriesController : ControllerBase {
		private readonly IServiceClientProvider m_serviceClientProvider;


		public RoleJobStepCategoriesController(IServiceClientProvider serviceClientProvider)
		{
			m_serviceClientProvider = serviceClientProvider;
		}

		/// <summary>
		/// Get role job step categories
		/// </summary>
		/// <returns>
		/// 200 Success
		/// </returns>
		[HttpGet]
		[ProducesResponseType(typeof(LoadResult), 200)]
		public ActionResult Get(DataSourceLoadOptions loadOptions)
		{
			IServiceProxyWrapper<IMasterDataService> proxy =
				m_serviceClientProvider.GetServiceClient<IMasterDataService>(User.GetAuthentication());

			// ToArray gathers the whole list first, so every load option is applied in memory to
			// all categories rather than by the service.
			RoleJobStepCategory[] result = proxy
				.Return(s => s.GetRoleJobStepCategories())
				.Select(c => new RoleJobStepCategory { RoleJobStepCategoryId = c.RoleJobStepCategoryId, Name = c.Name })
				.ToArray();

			return Ok(DataSourceLoader.Load(result, loadOptions));
		}
	}
}
