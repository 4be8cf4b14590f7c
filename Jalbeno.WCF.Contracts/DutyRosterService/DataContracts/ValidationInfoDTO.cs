/*
 * A single validation message; ShiftEntryDTO and EditablePersonStatusDto carry arrays of these.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DutyRosterService.Contracts.DataContracts
{
    [DataContract]
    public class ValidationInfoDTO
    {
        [DataMember]
        public string Text { get; set; }
    }
}
