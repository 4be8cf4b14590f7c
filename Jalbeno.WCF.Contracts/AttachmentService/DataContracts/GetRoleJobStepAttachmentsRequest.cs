/*
 * Request for the attachments of one role job step, identified by RoleJobStepId.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.AttachmentService.Contracts.DataContracts
{
    [DataContract]
    public class GetRoleJobStepAttachmentsRequest
    {
        [DataMember]
        public int RoleJobStepId { get; set; }
    }
}
