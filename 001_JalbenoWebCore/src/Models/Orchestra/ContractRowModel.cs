/*
 * Pairs one contract with a department schedule data object.
 */
using Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts;

namespace Jalbeno.WebCore.Models.Orchestra
{
   public class ContractRowModel
   {
      public ContractData Contract { get; set; }
      public DepartmentScheduleData ScheduleData { get; set; }
   }
}
