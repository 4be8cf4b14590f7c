/*
 * Describes one named section of web calendar profiles, carrying forwarded-header data alongside
 * the profiles, an edit/delete switch and a section id.
 */
using Jalbeno.WCF.WebCalendarService.Contracts.DataContracts;
using Jalbeno.WebCore.Infrastructure;

namespace Jalbeno.WebCore.Models.WebCalendar
{
   public class WebCalendarProfileSectionModel
   {
      public ForwardedHeaderData ForwardedHeaderData { get; set; }
      public WebCalendarProfile[] WebCalendarProfiles { get; set; }
      public string SectionName { get; set; }
      public bool AllowEditAndDelete { get; set; }
      public string SectionId { get; set; }
   }
}
