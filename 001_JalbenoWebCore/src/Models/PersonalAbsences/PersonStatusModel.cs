/*
 * Maps one editable person status from the person status service into a row of the absences grid.
 * The constructor copies the data contract field by field, turns the optional time-of-day spans
 * into DateTimes and reduces validation infos to their texts. The parameterless constructor lets
 * model binding rebuild a row posted back from the grid. StartUI and EndUI build display text from
 * those values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.WCF.PersonStatusService.Contracts.DataContracts;

namespace Jalbeno.WebCore.Models.PersonalAbsences
{
   /// <summary>
   /// One absence row of the absences grid. Times carry only a time of day, on the base date.
   /// </summary>
   public class PersonStatusModel
   {
      public PersonStatusModel()
      {
      }

      public PersonStatusModel(EditablePersonStatusDto status)
      {
         PersonStatusId = status.PersonStatusId;
         StartDate = status.StartDate;
         // The time span is added to ts_DateTime.BaseDatePeriod.End, so only the time part carries
         // meaning; a null span stays null.
         StartTime = status.StartTime == null ? null : ts_DateTime.BaseDatePeriod.End.Add(status.StartTime.Value);
         EndDate = status.EndDate;
         EndTime = status.EndTime == null ? null : ts_DateTime.BaseDatePeriod.End.Add(status.EndTime.Value);
         Note = status.Note;
         ShiftTypeID = status.ShiftTypeId;
         ShiftTypeName = status.ShiftTypeName;
         Status = status.StatusStatus;
         StatusName = status.StatusName;
         IsEditable = status.IsEditable;
         // A null list stays null; otherwise each info is reduced to its Text.
         ValidationInfos = status.ValidationInfos?.Select(v => v.Text).ToArray();
      }

      public int PersonStatusId { get; set; }

      [Required]
      public DateTime StartDate { get; set; }

      public DateTime? StartTime { get; set; }

      [Required]
      public DateTime EndDate { get; set; }

      public DateTime? EndTime { get; set; }

      /// <summary>
      /// Start date, followed by the start time when one is set.
      /// </summary>
      public string StartUI => StartDate.ToShortDateString().AddWithSpace(StartTime?.ToShortTimeString());

      /// <summary>
      /// Uses the same format as StartUI, for the end; date and time follow the current culture's
      /// short patterns.
      /// </summary>
      public string EndUI => EndDate.ToShortDateString().AddWithSpace(EndTime?.ToShortTimeString());

      public int ShiftTypeID { get; set; }

      public string ShiftTypeName { get; set; }

      public Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts.PersonStatusStatus Status { get; set; }

      public string StatusName { get; set; }

      public string Note { get; set; }

      public bool IsEditable { get; set; }

      public string[] ValidationInfos { get; set; }
   }
}
