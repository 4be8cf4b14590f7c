using System.Runtime.Serialization;

namespace Jalbeno.WCF.SystemService.Contracts.DataContracts
{
    [DataContract]
    public class ServiceInfo
    {
        [DataMember]
        public string ServiceVersion { get; set; }

        [DataMember]
        public string Tag { get; set; }

        /// <summary>
        /// Identifies the database the service works on; clients send it back in a header.
        /// </summary>
        [DataMember]
        public string DatabaseIdentifier { get; set; }
    }
}
