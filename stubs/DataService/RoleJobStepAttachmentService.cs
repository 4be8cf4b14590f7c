// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.WCF.AttachmentService.Contracts.DataContracts;
using Jalbeno.WCF.AttachmentService.Contracts.MessageContracts;
using Jalbeno.WCF.AttachmentService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

public class RoleJobStepAttachmentService : IRoleJobStepAttachmentService
{
    public GetRoleJobStepAttachmentsResponse GetRoleJobStepAttachments(GetRoleJobStepAttachmentsRequest request)
    {
        _ = CallContext.CurrentUser;
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            if (store.RoleJobSteps.All(s => s.RoleJobStepId != request.RoleJobStepId))
            {
                return new GetRoleJobStepAttachmentsResponse { Success = false, Message = $"Der Arbeitsschritt {request.RoleJobStepId} wurde nicht gefunden.", RoleJobStepAttachments = [] };
            }
            var attachments = store.RoleJobStepAttachments
                .Where(a => a.OwnerId == request.RoleJobStepId)
                .OrderBy(a => a.Id)
                .Select(a => new RoleJobStepAttachment { RoleJobStepAttachmentId = a.Id, OriginalFileName = a.OriginalFileName })
                .ToArray();
            return new GetRoleJobStepAttachmentsResponse { Success = true, RoleJobStepAttachments = attachments };
        }
    }

    public GetRoleJobStepAttachmentDataResponse GetRoleJobStepAttachmentData(GetRoleJobStepAttachmentDataRequest request)
    {
        _ = CallContext.CurrentUser;
        var store = DataStore.Instance;
        StoredFile attachment;
        lock (store.SyncRoot)
        {
            attachment = store.RoleJobStepAttachments.FirstOrDefault(a => a.Id == request.RoleJobStepAttachmentId);
        }
        return attachment == null
            ? new GetRoleJobStepAttachmentDataResponse { Success = false, Stream = new MemoryStream() }
            : new GetRoleJobStepAttachmentDataResponse { Success = true, Stream = new MemoryStream(SeedLoader.ReadFile(attachment.File), false) };
    }
}
