using System.IO;
using System.Net.Mime;
using Microsoft.AspNetCore.Mvc;
using Jalbeno.Framework.Authentication;
using Jalbeno.Framework.ServiceProxy;
using Jalbeno.WCF.AttachmentService.Contracts.DataContracts;
using Jalbeno.WCF.AttachmentService.Contracts.MessageContracts;
using Jalbeno.WCF.AttachmentService.Contracts.ServiceContracts;
using Jalbeno.WebCore.Api.Data;
using Jalbeno.WebCore.Infrastructure;
using Jalbeno.WebCore.Infrastructure.Authorization;
using Jalbeno.WebCore.Infrastructure.DataService;

namespace Jalbeno.WebCore.Api.Controllers {
	/// <summary>
	/// Has no class-level Produces, because Get returns binary content instead of JSON.
	/// </summary>
	[Route("{lang:lang}/_api/v1/[controller]"), Route("_api/v1/[controller]")]
	[ApiController]
	[AuthorizeJalbenoApi]
	public class PersonAttachmentsDataController : ControllerBase {
		private readonly IServiceClientProvider m_serviceClientProvider;


		public PersonAttachmentsDataController(IServiceClientProvider serviceClientProvider)
		{
			m_serviceClientProvider = serviceClientProvider;
		}


		/// <summary>
		/// Deprecated: Use GET instead
		/// </summary>
		/// <param name="id">Id of the person attachment</param>
		/// <returns>
		/// 200 Success
		/// 400 Bad request
		/// </returns>
		[ApiExplorerSettings(IgnoreApi = true)]
		[HttpPost]
		public ActionResult Post([FromBody]int id)
		{
			// Kept for POST clients and hidden from API docs; it behaves exactly like GET.
			return Get(id);
		}

		/// <summary>
		/// Download the attachment binary data by id
		/// </summary>
		/// <param name="id">Id of the person attachment</param>
		/// <returns>
		/// 200 Success
		/// 400 Bad request
		/// 404 Person attachment not found or no permission to access data on server
		/// </returns>
		/// <remarks>
		/// Sample Response (Download)
		/// HTTP 200OK
		/// 
		///	File attachment
		/// </remarks>
		[HttpGet]
		[ProducesResponseType(typeof(FileContentResult), 200, MediaTypeNames.Application.Octet)]
		public ActionResult Get([FromQuery]int id)
		{
			// The second argument is passed through to the attachment client factory unchanged.
			IServiceProxyWrapper<IPersonAttachmentService> proxy =
				m_serviceClientProvider.GetServiceClient<IPersonAttachmentService>(User.GetAuthentication(), true);

			// The metadata call runs before any data is streamed, so a failure here returns 400
			// with the service message.
			GetPersonAttachmentResponse attachmentResponse = proxy
				.Return(s => s.GetPersonAttachment(new GetPersonAttachmentRequest { PersonAttachmentId = id }));

			if (!attachmentResponse.Success) {
				return ApiErrorResult.BadRequest(attachmentResponse.Message);
			}

			// The delegate runs once the result is executed and may run for a byte range taken
			// from the request. The same proxy is captured and reused.
			return new AttachmentDataStreamResult(delegate(long? rangeFrom, long? rangeTo) {
				GetPersonAttachmentDataResponse dataResponse = proxy.Return(s => s.GetPersonAttachmentData(new GetPersonAttachmentDataRequest {
					PersonAttachmentId = id, 
					RangeFrom = rangeFrom,
					RangeTo = rangeTo
				}));

				// When the data call fails, an empty stream is sent in place of an error, since
				// the response may already have started.
				return dataResponse.Success ? dataResponse.Stream : new MemoryStream();
			}, attachmentResponse.PersonAttachment);
		}
	}
}
