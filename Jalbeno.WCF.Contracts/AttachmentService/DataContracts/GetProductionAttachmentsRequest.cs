/*
 * Request for the attachments of one production, identified by ProductionId.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.AttachmentService.Contracts.DataContracts
{
    [DataContract]
    public class GetProductionAttachmentsRequest
    {
        [DataMember]
        public int ProductionId { get; set; }
    }
}
