/*
 * One subscription choice with icon URL, display text, and webcals-support and Android flags.
 */
namespace Jalbeno.WebCore.Models.WebCalendar
{
   public class WebCalendarSubscriptionItemModel
   {
      public string IconUrl { get; set; }
      public string DisplayText { get; set; }
      public bool IsSupportingWebcals { get; set; }
      public bool IsAndroid { get; set; }
   }
}
