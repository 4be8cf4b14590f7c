/*
 * Minimal production reference with a title and an integer id.
 */
namespace Jalbeno.WebCore.Models.Schedules
{
   public class Production
   {
      public string Title { get; set; }
      public int Id { get; set; }
   }
}
