/*
 * Minimal role job step attachment entry exchanged over WCF, holding only an id and an original
 * file name.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.AttachmentService.Contracts.DataContracts
{
    [DataContract]
    public class RoleJobStepAttachment
    {
        [DataMember]
        public int RoleJobStepAttachmentId { get; set; }

        [DataMember]
        public string OriginalFileName { get; set; }
    }
}
