/*
 * Print options bound from the duty roster form: department and season ids, start date, period
 * length and a header repeat flag, each labelled from Resources.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Jalbeno.WebCore.Properties;

namespace Jalbeno.WebCore.Models.DutyRoster
{
   /// <summary>
   /// Form input for printing a department's duty roster from a start date over a number of
   /// periods.
   /// </summary>
   public class DutyRosterPrintModel
   {
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.DutyRosterPrintModel_DepartmentId))]
      public int DepartmentId { get; set; }

      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.DutyRosterPrintModel_SeasonId))]
      public int SeasonId { get; set; }

      [DataType(DataType.Date)]
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.DutyRosterPrintModel_Start))]
      public DateTime Start { get; set; } = DateTime.Today;

      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.DutyRosterPrintModel_PeriodLength))]
      public int PeriodLength { get; set; } = 1;

      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.DutyRosterPrintModel_PrintTableHeaderOnEachPage))]
      public bool PrintTableHeaderOnEachPage { get; set; }
   }
}
