/*
 * Department returned by GetDepartmentsUserCanReadOrWrite; distinct from DutyRosterService's
 * Department, which uses Id, not DepartmentId.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.MasterDataService.Contracts.DataContracts
{
    [DataContract]
    public class Department
    {
        [DataMember]
        public int DepartmentId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ShortName { get; set; }
    }
}
