/*
 * Three states of a person status, sent by member name; a field that is never set holds Requested,
 * value 0.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts
{
    [DataContract]
    public enum PersonStatusStatus
    {
        [EnumMember]
        Requested = 0,

        [EnumMember]
        Approved = 1,

        [EnumMember]
        Rejected = 2
    }
}
