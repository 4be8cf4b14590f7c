/*
 * A scheduled activity with an id, a name and a start; End is nullable, so an activity may have no
 * end.
 */
using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts
{
    [DataContract]
    public class Activity
    {
        [DataMember]
        public int ActivityId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public DateTime Start { get; set; }

        [DataMember]
        public DateTime? End { get; set; }
    }
}
