/*
 * One measure within a set: its id, its name, and its value kept as text.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ContactService.Contracts.DataContracts
{
    [DataContract]
    public class BodyMeasurementData
    {
        [DataMember]
        public int BodyMeasureId { get; set; }

        [DataMember]
        public string BodyMeasureName { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
