/*
 * Same data as a profile section without its name: forwarded-header data, the profiles, an
 * edit/delete switch and a section id.
 */
using Jalbeno.WCF.WebCalendarService.Contracts.DataContracts;
using Jalbeno.WebCore.Infrastructure;

namespace Jalbeno.WebCore.Models.WebCalendar
{
   public class WebCalendarProfilesModel
   {
      public ForwardedHeaderData ForwardedHeaderData { get; set; }
      public WebCalendarProfile[] WebCalendarProfiles { get; set; }
      public bool AllowEditAndDelete { get; set; }
      public string SectionId { get; set; }
   }
}
