/*
 * Reply listing person attachments as an array, with Success and Message inherited from
 * OperationResult.
 */
using Jalbeno.WCF.Common.Contracts.DataContracts;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.AttachmentService.Contracts.DataContracts
{
    [DataContract]
    public class GetPersonAttachmentsResponse : OperationResult
    {
        [DataMember]
        public PersonAttachment[] PersonAttachments { get; set; }
    }
}
