/*
 * Groups a formula result together with the formula and the contract it refers to.
 */
using Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts;

namespace Jalbeno.WebCore.Models.Orchestra
{
   public class FormulaResultModel
   {
      public FormulaResult Result { get; set; }
      public ContractData Contract { get; set; }
      public Formula Formula { get; set; }
   }
}
