using System;
using System.ComponentModel.DataAnnotations;
using Jalbeno.WebCore.Properties;

namespace Jalbeno.WebCore.Models.MonthReport
{
   /// <summary>
   /// Form input for the personal month report: the season, the first month and the number of
   /// months.
   /// </summary>
   public class MonthReportModel
   {
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.MonthReportModel_SeasonId))]
      public int SeasonId { get; set; }

      /// <summary>
      /// Only year and month are used.
      /// </summary>
      [DataType(DataType.Date)]
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.MonthReportModel_Start))]
      public DateTime Start { get; set; }

      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.MonthReportModel_NumberOfMonths))]
      public int NumberOfMonths { get; set; } = 1;
   }
}
