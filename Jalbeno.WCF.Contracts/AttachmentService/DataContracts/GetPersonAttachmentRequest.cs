/*
 * Request naming the single person attachment, by PersonAttachmentId, whose metadata is wanted.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.AttachmentService.Contracts.DataContracts
{
    [DataContract]
    public class GetPersonAttachmentRequest
    {
        [DataMember]
        public int PersonAttachmentId { get; set; }
    }
}
