/*
 * Input for IDepartmentScheduleService.PrintCast, wrapped in PrintCastRequest: a department, a
 * Start to End range and the file format to produce.
 */
using Jalbeno.WCF.Common.Contracts.DataContracts;
using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts
{
    [DataContract]
    public class PrintCastParameter
    {
        [DataMember]
        public int DepartmentId { get; set; }

        [DataMember]
        public DateTime Start { get; set; }

        [DataMember]
        public DateTime End { get; set; }

        [DataMember]
        public PrintFileFormat FileFormat { get; set; }
    }
}
