// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.WCF.AttachmentService.Contracts.DataContracts;
using Jalbeno.WCF.AttachmentService.Contracts.MessageContracts;
using Jalbeno.WCF.AttachmentService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

public class RoleJobStepAttachmentService : IRoleJobStepAttachmentService
{
    public GetRoleJobStepAttachmentsResponse GetRoleJobStepAttachments(GetRoleJobStepAttachmentsRequest request)
    {
        var attachments = AttachedFiles.List(s => s.RoleJobSteps.Any(r => r.RoleJobStepId == request.RoleJobStepId), s => s.RoleJobStepAttachments, request.RoleJobStepId,
            a => new RoleJobStepAttachment { RoleJobStepAttachmentId = a.Id, OriginalFileName = a.OriginalFileName });
        return attachments == null
            ? new GetRoleJobStepAttachmentsResponse { Success = false, Message = $"Der Arbeitsschritt {request.RoleJobStepId} wurde nicht gefunden.", RoleJobStepAttachments = [] }
            : new GetRoleJobStepAttachmentsResponse { Success = true, RoleJobStepAttachments = attachments };
    }

    public GetRoleJobStepAttachmentDataResponse GetRoleJobStepAttachmentData(GetRoleJobStepAttachmentDataRequest request)
    {
        var stream = AttachedFiles.Data(s => s.RoleJobStepAttachments, request.RoleJobStepAttachmentId);
        return new GetRoleJobStepAttachmentDataResponse { Success = stream != null, Stream = stream ?? new MemoryStream() };
    }
}
