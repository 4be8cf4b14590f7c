/*
 * Month range for the personal month report: a starting YearMonth and the number of months to
 * include.
 */
using Jalbeno.WCF.Common.Contracts;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.MonthReportService.Contracts.DataContracts
{
    [DataContract]
    public class CreatePersonalMonthReportPrintParameter
    {
        [DataMember]
        public YearMonth StartMonth { get; set; }

        [DataMember]
        public int NumberOfMonths { get; set; }
    }
}
