using System.IO;
using System.ServiceModel;
using Jalbeno.WCF.Common.Contracts.DataContracts;

namespace Jalbeno.WCF.Common.Contracts.MessageContracts
{
    /// <summary>
    /// File result of a print operation: the metadata travels in the header, the file as the body
    /// stream.
    /// </summary>
    [MessageContract]
    public class CreateFileResultMessage
    {
        [MessageHeader]
        public CreateFileResultMetaData CreateFileResultMetaData { get; set; }

        [MessageBodyMember]
        public Stream FileByteStream { get; set; }
    }
}
