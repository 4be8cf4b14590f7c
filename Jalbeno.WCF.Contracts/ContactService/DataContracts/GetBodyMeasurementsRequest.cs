/*
 * Request for a person's body measurements; Latest and IncludeBodyMeasurementData are passed
 * through for the service to apply.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ContactService.Contracts.DataContracts
{
    [DataContract]
    public class GetBodyMeasurementsRequest
    {
        [DataMember]
        public int PersonId { get; set; }

        [DataMember]
        public bool Latest { get; set; }

        [DataMember]
        public bool IncludeBodyMeasurementData { get; set; }
    }
}
