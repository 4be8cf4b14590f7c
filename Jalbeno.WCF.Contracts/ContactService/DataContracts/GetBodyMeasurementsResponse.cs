/*
 * Reply carrying the body measurement sets that were found.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ContactService.Contracts.DataContracts
{
    [DataContract]
    public class GetBodyMeasurementsResponse
    {
        [DataMember]
        public BodyMeasurement[] BodyMeasurements { get; set; }
    }
}
