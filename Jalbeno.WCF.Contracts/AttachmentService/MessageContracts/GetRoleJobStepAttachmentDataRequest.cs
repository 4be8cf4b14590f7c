/*
 * WCF message contract whose single body member names the role job step attachment whose data is
 * requested.
 */
using System.ServiceModel;

namespace Jalbeno.WCF.AttachmentService.Contracts.MessageContracts
{
    [MessageContract]
    public class GetRoleJobStepAttachmentDataRequest
    {
        [MessageBodyMember]
        public int RoleJobStepAttachmentId { get; set; }
    }
}
