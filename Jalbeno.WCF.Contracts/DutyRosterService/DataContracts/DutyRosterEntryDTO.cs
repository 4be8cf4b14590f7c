/*
 * One duty roster entry for a date, holding its shift entries; IDutyRosterService reads, returns
 * and saves it.
 */
using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DutyRosterService.Contracts.DataContracts
{
    [DataContract]
    public class DutyRosterEntryDTO
    {
        /// <summary>
        /// Nullable, so an entry may be sent with no id at all.
        /// </summary>
        [DataMember]
        public int? DutyRosterEntryId { get; set; }

        [DataMember]
        public int? ContractId { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public ShiftEntryDTO[] ShiftEntries { get; set; }

        [DataMember]
        public bool IsEditable { get; set; }

        [DataMember]
        public string StatusName { get; set; }
    }
}
