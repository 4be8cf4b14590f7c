/*
 * Holds a personal duty roster view: lists of shift entries keyed by date, a Zeitraum period and a
 * year-week string. A separate row type wraps one shift entry with display flags and a day row
 * count.
 */
using System;
using System.Collections.Generic;
using Jalbeno.Framework.Tools;
using Jalbeno.WebCore.Api.Data;

namespace Jalbeno.WebCore.Models.PersonalDutyRoster
{
   public class PersonalDutyRosterModel
   {
      /// <summary>
      /// Shifts to display. This includes the weeks in view and the corresponding days.
      /// </summary>
      public Dictionary<DateTime, List<ShiftEntry>> Shifts { get; set; }

      public Zeitraum Period { get; set; }

      public string YearWeek { get; set; }
   }

   public class PersonalDutyRosterRow
   {
      /// <summary>
      /// All four values are set through this constructor, so a row is complete once built; the
      /// setters still allow later changes.
      /// </summary>
      public PersonalDutyRosterRow(ShiftEntry shiftEntry, bool isFirst, bool canAdd, int dayRowsCount)
      {
         ShiftEntry = shiftEntry;
         IsFirst = isFirst;
         CanAdd = canAdd;
         DayRowsCount = dayRowsCount;
      }

      public ShiftEntry ShiftEntry { get; set; }
      public bool IsFirst { get; set; }
      public bool CanAdd { get; set; }
      public int DayRowsCount { get; set; }
   }
}
