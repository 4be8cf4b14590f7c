using System.ServiceModel;

namespace Jalbeno.WCF.AttachmentService.Contracts.MessageContracts
{
    [MessageContract]
    public class GetPersonAttachmentDataRequest
    {
        [MessageBodyMember]
        public int PersonAttachmentId { get; set; }

        /// <summary>
        /// First byte to send; null sends from the start.
        /// </summary>
        [MessageBodyMember]
        public long? RangeFrom { get; set; }

        /// <summary>
        /// Last byte to send, inclusive; null sends up to the end.
        /// </summary>
        [MessageBodyMember]
        public long? RangeTo { get; set; }
    }
}
