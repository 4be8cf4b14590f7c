/*
 * WCF service contract for role job step attachments: list a step's attachment entries, then fetch
 * one attachment's data with a message-contract request keyed by RoleJobStepAttachmentId.
 */
using Jalbeno.WCF.AttachmentService.Contracts.DataContracts;
using Jalbeno.WCF.AttachmentService.Contracts.MessageContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.AttachmentService.Contracts.ServiceContracts
{
    [ServiceContract]
    public interface IRoleJobStepAttachmentService
    {
        [OperationContract]
        GetRoleJobStepAttachmentsResponse GetRoleJobStepAttachments(GetRoleJobStepAttachmentsRequest request);

        [OperationContract]
        GetRoleJobStepAttachmentDataResponse GetRoleJobStepAttachmentData(GetRoleJobStepAttachmentDataRequest request);
    }
}
