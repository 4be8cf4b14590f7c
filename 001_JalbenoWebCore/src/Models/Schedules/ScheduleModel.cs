/*
 * Holds the fields of a schedule form: a start and end date, schedule, production and season ids,
 * and a print file format. Each label is looked up in the Resources class by key, and
 * DataType.Date marks the two dates as date-only so editors and display templates omit the time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WebCore.Properties;

namespace Jalbeno.WebCore.Models.Schedules
{
   public class ScheduleModel
   {

      [DataType(DataType.Date)]
      [Display(ResourceType = typeof(Resources), Name = "ScheduleModel_Start")]
      public DateTime Start { get; set; }

      [DataType(DataType.Date)]
      [Display(ResourceType = typeof(Resources), Name = "ScheduleModel_End")]
      public DateTime End { get; set; }

      [Display(ResourceType = typeof(Resources), Name = "ScheduleModel_ScheduleId")]
      public int ScheduleId { get; set; }

      [Display(ResourceType = typeof(Resources), Name = "ScheduleModel_ProductionId")]
      public int ProductionId { get; set; }

      [Display(ResourceType = typeof(Resources), Name = "ScheduleModel_Season")]
      public int SeasonId { get; set; }

      [Display(ResourceType = typeof(Resources), Name = "ScheduleModel_Format")]
      public PrintFileFormat Format { get; set; }
   }
}
