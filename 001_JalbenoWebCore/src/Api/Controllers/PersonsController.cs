/*
 * Exposes a person search as a POST endpoint. AutoMapper turns the JSON filter into the contact
 * service's search request, and the service runs the search under the caller's authentication. Its
 * SearchResults are then mapped back into an array of API Person objects. The injected IMapper
 * must have both type pairs configured for either Map call to succeed.
 */
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Jalbeno.Framework.Authentication;
using Jalbeno.Framework.ServiceProxy;
using Jalbeno.WCF.ContactService.Contracts.DataContracts;
using Jalbeno.WCF.ContactService.Contracts.ServiceContracts;
using Jalbeno.WebCore.Api.Data;
using Jalbeno.WebCore.Infrastructure.Authorization;
using Jalbeno.WebCore.Infrastructure.DataService;

namespace Jalbeno.WebCore.Api.Controllers {
	[Route("{lang:lang}/_api/v1/[controller]")]
	[Route("_api/v1/[controller]")]
	[ApiController]
	[AuthorizeJalbenoApi]
	[Produces("application/json")]
	public class PersonsController : ControllerBase {
		private readonly IServiceClientProvider m_serviceClientProvider;
		private readonly IMapper                m_mapper;


		public PersonsController(IServiceClientProvider serviceClientProvider, IMapper mapper)
		{
			m_serviceClientProvider = serviceClientProvider;
			m_mapper = mapper;
		}

		/// <summary>
		/// Searches persons by the given filter
		/// </summary>
		/// <returns>
		/// 200 Success
		/// 400 Bad request
		/// </returns>
		[HttpPost]
		[ProducesResponseType(typeof(Person[]), 200)]
		public ActionResult Post([FromBody]PersonFilter filter)
		{
			IServiceProxyWrapper<IContactService> proxy =
				m_serviceClientProvider.GetServiceClient<IContactService>(User.GetAuthentication());

			SearchContactsRequest request = m_mapper.Map<PersonFilter, SearchContactsRequest>(filter);

			SearchContactsResult result = proxy.Return(s => s.SearchContacts(request));
			// The array-to-array map keeps one Person per search result, so an empty result gives
			// an empty array.
			Person[] persons = m_mapper.Map<PersonSearchResult[], Person[]>(result.SearchResults);

			return Ok(persons);
		}
	}
}
