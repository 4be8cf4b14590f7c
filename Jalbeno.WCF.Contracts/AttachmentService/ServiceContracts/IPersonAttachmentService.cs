/*
 * WCF service contract for person attachments. One operation lists them, one returns a single
 * metadata record by id, and one returns the attachment's data through its own request and
 * response pair.
 */
using Jalbeno.WCF.AttachmentService.Contracts.DataContracts;
using Jalbeno.WCF.AttachmentService.Contracts.MessageContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.AttachmentService.Contracts.ServiceContracts
{
    [ServiceContract]
    public interface IPersonAttachmentService
    {
        [OperationContract]
        GetPersonAttachmentsResponse GetPersonAttachments(GetPersonAttachmentsRequest request);

        [OperationContract]
        GetPersonAttachmentResponse GetPersonAttachment(GetPersonAttachmentRequest request);

        [OperationContract]
        GetPersonAttachmentDataResponse GetPersonAttachmentData(GetPersonAttachmentDataRequest request);
    }
}
