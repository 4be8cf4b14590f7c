namespace Jalbeno.WebCore.Models.WebCalendar
{
   /// <summary>
   /// The links of one calendar profile; WebcalsLink is empty unless the site is reached by https.
   /// </summary>
   public class WebCalendarLinkData
   {
      public string InternalLink { get; set; }
      public string ExternalLink { get; set; }
      public string WebcalLink { get; set; }
      public string WebcalsLink { get; set; }
   }
}
