/*
 * WCF message contract whose single body member names the production attachment whose data is
 * requested.
 */
using System.ServiceModel;

namespace Jalbeno.WCF.AttachmentService.Contracts.MessageContracts
{
    [MessageContract]
    public class GetProductionAttachmentDataRequest
    {
        [MessageBodyMember]
        public int ProductionAttachmentId { get; set; }
    }
}
