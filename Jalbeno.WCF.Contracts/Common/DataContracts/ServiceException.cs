using System.Runtime.Serialization;

namespace Jalbeno.WCF.Common.Contracts.DataContracts
{
    /// <summary>
    /// Fault detail of the data service, received as FaultException&lt;ServiceException&gt;.
    /// </summary>
    [DataContract]
    public class ServiceException
    {
        [DataMember]
        public string Message { get; set; }
    }
}
