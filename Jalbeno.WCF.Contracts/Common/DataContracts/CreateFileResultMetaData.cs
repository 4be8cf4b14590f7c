using System.Runtime.Serialization;

namespace Jalbeno.WCF.Common.Contracts.DataContracts
{
    /// <summary>
    /// Outcome of a print operation; FileMetaData describes the stream sent beside it.
    /// </summary>
    [DataContract]
    public class CreateFileResultMetaData
    {
        [DataMember]
        public OperationResult OperationResult { get; set; }

        [DataMember]
        public FileMetaData FileMetaData { get; set; }
    }
}
