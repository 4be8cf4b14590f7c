/*
 * Pairs a date with its columns; the List is sent as a plain collection, so clients may see an
 * array.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts
{
    [DataContract]
    public class DayColumnSet
    {
        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public List<ActivityOrPeriodColumn> Columns { get; set; }
    }
}
