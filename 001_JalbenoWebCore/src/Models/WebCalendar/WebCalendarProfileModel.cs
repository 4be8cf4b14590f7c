/*
 * Display data for one calendar profile: id, name, description, the internal, external, webcal and
 * webcals links, an edit/delete switch and a section id.
 */
using System;

namespace Jalbeno.WebCore.Models.WebCalendar
{
   public class WebCalendarProfileModel
   {
      public Guid Id { get; set; }
      public string Name { get; set; }
      public string Description { get; set; }
      public string WebcalsLink { get; set; }
      public string WebcalLink { get; set; }
      public string ExternalLink { get; set; }
      public string InternalLink { get; set; }
      public bool AllowEditAndDelete { get; set; }
      public string SectionId { get; set; }
   }
}
