/*
 * Serves the department list as JSON through a GET endpoint, reachable with or without a language
 * segment and guarded by AuthorizeJalbenoApi. The action gets a master data service proxy bound to
 * the caller's authentication, fetches the departments and turns each one into the API's
 * Department shape.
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
	public class DepartmentsController : ControllerBase {
		private readonly IServiceClientProvider m_serviceClientProvider;


		public DepartmentsController(IServiceClientProvider serviceClientProvider)
		{
			m_serviceClientProvider = serviceClientProvider;
		}

		/// <summary>
		/// Get departments
		/// </summary>
		/// <returns>
		/// 200 Success
		/// </returns>
		[HttpGet]
		[ProducesResponseType(typeof(Department[]), 200)]
		public ActionResult Get()
		{
			IServiceProxyWrapper<IMasterDataService> proxy =
				m_serviceClientProvider.GetServiceClient<IMasterDataService>(User.GetAuthentication());

			// DepartmentId becomes Id, Name and ShortName are copied, and the service's order is
			// kept; an exception from the call is not caught here.
			Department[] result = proxy
				.Return(s => s.GetDepartments())
				.Select(d => new Department { Id = d.DepartmentId, Name = d.Name, ShortName = d.ShortName })
				.ToArray();

			return Ok(result);
		}
	}
}
