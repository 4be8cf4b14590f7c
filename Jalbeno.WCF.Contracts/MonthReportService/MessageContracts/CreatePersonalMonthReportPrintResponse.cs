/*
 * Adds no members to CreateFileResultMessage and gives the month report its own response type.
 */
using Jalbeno.WCF.Common.Contracts.MessageContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.MonthReportService.Contracts.MessageContracts
{
    [MessageContract]
    public class CreatePersonalMonthReportPrintResponse : CreateFileResultMessage
    {
    }
}
