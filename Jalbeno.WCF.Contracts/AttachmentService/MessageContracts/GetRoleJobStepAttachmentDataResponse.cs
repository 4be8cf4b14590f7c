using System.IO;
using System.ServiceModel;

namespace Jalbeno.WCF.AttachmentService.Contracts.MessageContracts
{
    /// <summary>
    /// The attachment data travels as the body stream; Success is a header beside it.
    /// </summary>
    [MessageContract]
    public class GetRoleJobStepAttachmentDataResponse
    {
        [MessageHeader]
        public bool Success { get; set; }

        [MessageBodyMember]
        public Stream Stream { get; set; }
    }
}
