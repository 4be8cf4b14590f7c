using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.MasterDataService.Contracts.DataContracts
{
    [DataContract]
    public class ShiftType
    {
        [DataMember]
        public int ShiftTypeId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public String TimesAllowed { get; set; }
        
        /// <summary>
        /// Only the time of day is meaningful here; the date part carries no meaning for the shift.
        /// </summary>
        [DataMember]
        public DateTime? StartTime { get; set; } //This is of DateTime type because this works better with serialization when using DataMember attribute

        [DataMember]
        public DateTime? EndTime { get; set; } //This is of DateTime type because this works better with serialization when using DataMember attribute
    }
}
