/*
 * WCF service contract for production attachments: list a production's attachment entries, then
 * fetch one attachment's data with a message-contract request keyed by ProductionAttachmentId.
 */
using Jalbeno.WCF.AttachmentService.Contracts.DataContracts;
using Jalbeno.WCF.AttachmentService.Contracts.MessageContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.AttachmentService.Contracts.ServiceContracts
{
    [ServiceContract]
    public interface IProductionAttachmentService
    {
        [OperationContract]
        GetProductionAttachmentsResponse GetProductionAttachments(GetProductionAttachmentsRequest request);

        [OperationContract]
        GetProductionAttachmentDataResponse GetProductionAttachmentData(GetProductionAttachmentDataRequest request);
    }
}
