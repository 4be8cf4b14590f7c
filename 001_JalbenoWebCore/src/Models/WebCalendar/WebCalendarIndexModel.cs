/*
 * Wraps the list of web calendar profile models for the index view.
 */
using System.Collections.Generic;

namespace Jalbeno.WebCore.Models.WebCalendar
{
   public class WebCalendarIndexModel
   {
      public List<WebCalendarProfileModel> WebCalendarProfiles { get; set; }
   }
}
