/*
 * Holds one activity or period column with flags telling whether it is the first or last cell.
 */
using Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts;

namespace Jalbeno.WebCore.Models.Orchestra
{
   public class ActivityCellModel
   {
      public ActivityOrPeriodColumn ActivityOrPeriod { get; set; }
      public bool IsFirst { get; set; }
      public bool IsLast { get; set; }
   }
}
