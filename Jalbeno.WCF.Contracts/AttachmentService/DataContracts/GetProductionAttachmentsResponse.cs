/*
 * Reply listing a production's attachments, each with an id and an original file name, plus the
 * inherited Success and Message.
 */
using Jalbeno.WCF.Common.Contracts.DataContracts;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.AttachmentService.Contracts.DataContracts
{
    [DataContract]
    public class GetProductionAttachmentsResponse : OperationResult
    {
        [DataMember]
        public ProductionAttachment[] ProductionAttachments { get; set; }
    }
}
