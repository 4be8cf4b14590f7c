// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.WCF.AttachmentService.Contracts.DataContracts;
using Jalbeno.WCF.AttachmentService.Contracts.MessageContracts;
using Jalbeno.WCF.AttachmentService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

public class ProductionAttachmentService : IProductionAttachmentService
{
    public GetProductionAttachmentsResponse GetProductionAttachments(GetProductionAttachmentsRequest request)
    {
        _ = CallContext.CurrentUser;
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            if (store.Productions.All(p => p.Production.ProductionId != request.ProductionId))
            {
                return new GetProductionAttachmentsResponse { Success = false, Message = $"Die Produktion {request.ProductionId} wurde nicht gefunden.", ProductionAttachments = [] };
            }
            var attachments = store.ProductionAttachments
                .Where(a => a.OwnerId == request.ProductionId)
                .OrderBy(a => a.Id)
                .Select(a => new ProductionAttachment { ProductionAttachmentId = a.Id, OriginalFileName = a.OriginalFileName })
                .ToArray();
            return new GetProductionAttachmentsResponse { Success = true, ProductionAttachments = attachments };
        }
    }

    public GetProductionAttachmentDataResponse GetProductionAttachmentData(GetProductionAttachmentDataRequest request)
    {
        _ = CallContext.CurrentUser;
        var store = DataStore.Instance;
        StoredFile attachment;
        lock (store.SyncRoot)
        {
            attachment = store.ProductionAttachments.FirstOrDefault(a => a.Id == request.ProductionAttachmentId);
        }
        return attachment == null
            ? new GetProductionAttachmentDataResponse { Success = false, Stream = new MemoryStream() }
            : new GetProductionAttachmentDataResponse { Success = true, Stream = new MemoryStream(SeedLoader.ReadFile(attachment.File), false) };
    }
}
