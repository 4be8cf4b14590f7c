/*
 * Minimal production attachment entry exchanged over WCF, holding only an id and an original file
 * name.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.AttachmentService.Contracts.DataContracts
{
    [DataContract]
    public class ProductionAttachment
    {
        [DataMember]
        public int ProductionAttachmentId { get; set; }

        [DataMember]
        public string OriginalFileName { get; set; }
    }
}
