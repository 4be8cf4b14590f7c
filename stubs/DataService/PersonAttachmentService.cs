// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.WCF.AttachmentService.Contracts.DataContracts;
using Jalbeno.WCF.AttachmentService.Contracts.MessageContracts;
using Jalbeno.WCF.AttachmentService.Contracts.ServiceContracts;
using Jalbeno.WCF.MasterDataService.Contracts;

namespace Jalbeno.DataService;

public class PersonAttachmentService : IPersonAttachmentService
{
    public GetPersonAttachmentsResponse GetPersonAttachments(GetPersonAttachmentsRequest request)
    {
        _ = CallContext.CurrentUser;
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            if (store.Persons.All(p => p.PersonId != request.PersonId))
            {
                return new GetPersonAttachmentsResponse { Success = false, Message = $"Die Person {request.PersonId} wurde nicht gefunden.", PersonAttachments = [] };
            }
            var attachments = store.PersonAttachments
                .Where(a => a.Attachment.PersonId == request.PersonId)
                .Where(a => request.SpecialPictureUsage == null || a.SpecialPictureUsage == request.SpecialPictureUsage)
                .OrderBy(a => a.Attachment.Sort)
                .Select(ToContract)
                .ToArray();
            return new GetPersonAttachmentsResponse { Success = true, PersonAttachments = attachments };
        }
    }

    public GetPersonAttachmentResponse GetPersonAttachment(GetPersonAttachmentRequest request)
    {
        _ = CallContext.CurrentUser;
        var attachment = Find(request.PersonAttachmentId);
        return attachment == null
            ? new GetPersonAttachmentResponse { Success = false, Message = NotFound(request.PersonAttachmentId) }
            : new GetPersonAttachmentResponse { Success = true, PersonAttachment = ToContract(attachment) };
    }

    // The bytes from RangeFrom to RangeTo, both inclusive; a null bound is open. A range past the end gives no bytes.
    public GetPersonAttachmentDataResponse GetPersonAttachmentData(GetPersonAttachmentDataRequest request)
    {
        _ = CallContext.CurrentUser;
        var attachment = Find(request.PersonAttachmentId);
        if (attachment == null)
        {
            return new GetPersonAttachmentDataResponse { Success = false, Stream = new MemoryStream() };
        }
        var data = SeedLoader.ReadFile(attachment.File);
        var from = Math.Max(request.RangeFrom ?? 0, 0);
        var to = Math.Min(request.RangeTo ?? data.Length - 1, data.Length - 1);
        var range = from > to ? [] : data[(int)from..((int)to + 1)];
        return new GetPersonAttachmentDataResponse { Success = true, Stream = new MemoryStream(range, false) };
    }

    // The person's first picture marked as profile picture, or null.
    internal static StoredPersonAttachment ProfilePicture(DataStore store, int personId)
    {
        return store.PersonAttachments
            .Where(a => a.Attachment.PersonId == personId && a.SpecialPictureUsage == SpecialPictureUsage.ProfilePicture)
            .OrderBy(a => a.Attachment.Sort)
            .FirstOrDefault();
    }

    private static StoredPersonAttachment Find(int personAttachmentId)
    {
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            return store.PersonAttachments.FirstOrDefault(a => a.Attachment.PersonAttachmentId == personAttachmentId);
        }
    }

    private static PersonAttachment ToContract(StoredPersonAttachment stored) => SeedLoader.Clone(stored.Attachment);

    private static string NotFound(int personAttachmentId) => $"Der Personenanhang {personAttachmentId} wurde nicht gefunden.";
}
