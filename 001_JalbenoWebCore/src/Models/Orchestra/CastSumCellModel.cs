/*
 * Gathers what a summary cell uses: a work area, an activity cell model, the schedule data, a list
 * of contracts and an integer Needs value.
 */
using System.Collections.Generic;
using Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts;

namespace Jalbeno.WebCore.Models.Orchestra
{
   public class CastSumCellModel
   {
      public WorkArea Instrument { get; set; }
      public ActivityCellModel ActivityCellModel { get; set; }
      public DepartmentScheduleData ScheduleData { get; set; }
      public List<ContractData> Contracts { get; set; }
      public int Needs { get; set; }
   }
}
