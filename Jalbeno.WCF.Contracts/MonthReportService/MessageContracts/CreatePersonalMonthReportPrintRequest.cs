/*
 * Message contract for IMonthReportService.CreatePersonalMonthReportPrint; its body is one
 * parameter object whose property name becomes the body element name.
 */
using Jalbeno.WCF.MonthReportService.Contracts.DataContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.MonthReportService.Contracts.MessageContracts
{
    [MessageContract]
    public class CreatePersonalMonthReportPrintRequest
    {
        [MessageBodyMember]
        public CreatePersonalMonthReportPrintParameter CreatePersonalMonthReportPrintParameter { get; set; }
    }
}
