// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.WCF.AttachmentService.Contracts.DataContracts;
using Jalbeno.WCF.AttachmentService.Contracts.MessageContracts;
using Jalbeno.WCF.AttachmentService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

public class ProductionAttachmentService : IProductionAttachmentService
{
    public GetProductionAttachmentsResponse GetProductionAttachments(GetProductionAttachmentsRequest request)
    {
        var attachments = AttachedFiles.List(s => s.Productions.Any(p => p.Production.ProductionId == request.ProductionId), s => s.ProductionAttachments, request.ProductionId,
            a => new ProductionAttachment { ProductionAttachmentId = a.Id, OriginalFileName = a.OriginalFileName });
        return attachments == null
            ? new GetProductionAttachmentsResponse { Success = false, Message = $"Die Produktion {request.ProductionId} wurde nicht gefunden.", ProductionAttachments = [] }
            : new GetProductionAttachmentsResponse { Success = true, ProductionAttachments = attachments };
    }

    public GetProductionAttachmentDataResponse GetProductionAttachmentData(GetProductionAttachmentDataRequest request)
    {
        var stream = AttachedFiles.Data(s => s.ProductionAttachments, request.ProductionAttachmentId);
        return new GetProductionAttachmentDataResponse { Success = stream != null, Stream = stream ?? new MemoryStream() };
    }
}
