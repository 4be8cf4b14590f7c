/*
 * Contract for month reports: it lists seasons and prints a personal report for a month range,
 * replying with a CreateFileResultMessage subtype.
 */
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.MonthReportService.Contracts.MessageContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.MonthReportService.Contracts.ServiceContracts
{
    [ServiceContract]
    public interface IMonthReportService
    {
        [OperationContract]
        Season[] GetSeasons();

        [OperationContract]
        CreatePersonalMonthReportPrintResponse CreatePersonalMonthReportPrint(CreatePersonalMonthReportPrintRequest request);
    }
}
