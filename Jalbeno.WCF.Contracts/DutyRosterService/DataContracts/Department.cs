/*
 * Department for IDutyRosterService.GetDepartments; unlike MasterDataService's Department, it has
 * Id and LastReleasedWeek, not DepartmentId and ShortName.
 */
using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DutyRosterService.Contracts.DataContracts
{
    [DataContract]
    public class Department
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public DateTime LastReleasedWeek { get; set; }
    }
}
