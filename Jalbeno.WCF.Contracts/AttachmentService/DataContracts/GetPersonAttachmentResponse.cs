/*
 * Reply carrying one person attachment's metadata, along with the Success flag and Message
 * inherited from OperationResult.
 */
using Jalbeno.WCF.Common.Contracts.DataContracts;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.AttachmentService.Contracts.DataContracts
{
    [DataContract]
    public class GetPersonAttachmentResponse : OperationResult
    {
        [DataMember]
        public PersonAttachment PersonAttachment { get; set; }
    }
}
