/*
 * A work area's id and name; WorkAreaFilterItem carries the same pair, but under the name
 * WorkAreaName.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts
{
    [DataContract]
    public class WorkArea
    {
        [DataMember]
        public int WorkAreaId { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
