/*
 * Input for ISchedulesService.CreateSchedule: which Schedule to produce, a Start to End range, a
 * production id and the file format; Schedule.IsProductionRequired sits beside ProductionId here.
 */
using Jalbeno.WCF.Common.Contracts.DataContracts;
using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.SchedulesService.Contracts.DataContracts
{
    [DataContract]
    public class CreateScheduleParameter
    {
        [DataMember]
        public Schedule Schedule { get; set; }

        [DataMember]
        public DateTime Start { get; set; }

        [DataMember]
        public DateTime End { get; set; }

        [DataMember]
        public int ProductionId { get; set; }

        [DataMember]
        public PrintFileFormat Format { get; set; }
    }
}
