/*
 * Production page model extended with the array of activities to show.
 */
using Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts;

namespace Jalbeno.WebCore.Models.Productions
{
   public class ProductionActivitiesPageModel : ProductionPageModel
   {
      public Activity[] Activities { get; set; }
   }
}
