/*
 * Pairs a contract with an activity or period column and its cell data, plus flags for a first or
 * last cell.
 */
using Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts;

namespace Jalbeno.WebCore.Models.Orchestra
{
   public class CastCellModel
   {
      public ContractData Contract { get; set; }
      public ActivityOrPeriodColumn ActivityOrPeriod { get; set; }
      public bool IsFirst { get; set; }
      public bool IsLast { get; set; }
      public CellData Data { get; set; }
   }
}
