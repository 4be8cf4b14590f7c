/*
 * Returned by GetWorkareaFilter; SaveWorkAreaFilter takes only an id array back, so IsSelected is
 * never sent to the service in this form.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts
{
    [DataContract]
    public class WorkAreaFilterItem
    {
        [DataMember]
        public int WorkAreaId { get; set; }

        [DataMember]
        public string WorkAreaName { get; set; }

        [DataMember]
        public bool IsSelected { get; set; }
    }
}
