using System.Runtime.Serialization;

namespace Jalbeno.WCF.Common.Contracts.DataContracts
{
    [DataContract]
    public class FileMetaData
    {
        [DataMember]
        public string FileName { get; set; }

        /// <summary>
        /// The content type of the file, e.g. "application/pdf".
        /// </summary>
        [DataMember]
        public string FileType { get; set; }
    }
}
