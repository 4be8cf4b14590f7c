/*
 * One dated set of body measurements for a person, with each measure held as a BodyMeasurementData
 * entry.
 */
using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ContactService.Contracts.DataContracts
{
    [DataContract]
    public class BodyMeasurement
    {
        [DataMember]
        public int PersonId { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public BodyMeasurementData[] BodyMeasurementData { get; set; }
    }
}
