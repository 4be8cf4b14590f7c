/*
 * A schedule's int id, name and IsProductionRequired flag; GetSchedule, however, takes the id as a
 * string.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.SchedulesService.Contracts.DataContracts
{
    [DataContract]
    public class Schedule
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsProductionRequired { get; set; }
    }
}
