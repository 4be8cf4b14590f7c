/*
 * A role offered for casting, as GetCastableRoles returns it: only its id and name cross the wire.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts
{
    [DataContract]
    public class CastableRole
    {
        [DataMember]
        public int RoleId { get; set; }

        [DataMember]
        public string RoleName { get; set; }
    }
}
