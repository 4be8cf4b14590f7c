/*
 * One shift as IDutyRosterService returns and saves it: a string key, a start with an optional
 * end, an optional shift type, colours, cast ids and validation messages, plus an edit flag.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DutyRosterService.Contracts.DataContracts
{
    [DataContract]
    public class ShiftEntryDTO
    {
        [DataMember]
        public string ShiftEntryKey { get; set; }

        [DataMember]
        public int? ContractId { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public DateTime Start { get; set; }

        /// <summary>
        /// End may be null while Start is always sent, so code that reads End must handle a missing
        /// value.
        /// </summary>
        [DataMember]
        public DateTime? End { get; set; }

        [DataMember]
        public int? ShiftTypeId { get; set; }

        [DataMember]
        public string ShiftTypeName { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public int[] CastIds { get; set; }

        /// <summary>
        /// Each colour is nullable; null sends no colour at all.
        /// </summary>
        [DataMember]
        public Color? BackColor { get; set; }

        [DataMember]
        public Color? NoteBackColor { get; set; }

        [DataMember]
        public Color? ForeColor { get; set; }

        [DataMember]
        public Color? NoteForeColor { get; set; }

        [DataMember]
        public ValidationInfoDTO[] ValidationInfos { get; set; }

        [DataMember]
        public bool IsEditable { get; set; }
    }
}
