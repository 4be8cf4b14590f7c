/*
 * Input for IDutyRosterService.CreateDutyRosterPrint, wrapped in CreateDutyRosterPrintRequest: a
 * department, a period given as a start plus an integer length, the output format and a
 * header-repeat flag.
 */
using Jalbeno.WCF.Common.Contracts.DataContracts;
using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DutyRosterService.Contracts.DataContracts
{
    [DataContract]
    public class CreateDutyRosterPrintParameter
    {
        [DataMember]
        public int DepartmentId { get; set; }

        [DataMember]
        public DateTime PeriodStart { get; set; }

        [DataMember]
        public int PeriodLength { get; set; }

        [DataMember]
        public PrintFileFormat Format { get; set; }

        [DataMember]
        public bool PrintTableHeaderOnEachPage { get; set; }
    }
}
