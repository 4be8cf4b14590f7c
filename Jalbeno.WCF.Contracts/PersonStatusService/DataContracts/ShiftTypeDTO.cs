/*
 * Shift type id and name; GetWritableShiftTypes returns these for a person.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.PersonStatusService.Contracts.DataContracts
{
    [DataContract]
    public class ShiftTypeDTO
    {
        [DataMember]
        public int ShiftTypeId { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
