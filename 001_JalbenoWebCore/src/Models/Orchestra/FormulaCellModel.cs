/*
 * Wraps one formula with flags marking whether its cell is first or last.
 */
using Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts;

namespace Jalbeno.WebCore.Models.Orchestra
{
   public class FormulaCellModel
   {
      public bool IsFirst { get; set; }
      public bool IsLast { get; set; }
      public Formula Formula { get; set; }
   }
}
