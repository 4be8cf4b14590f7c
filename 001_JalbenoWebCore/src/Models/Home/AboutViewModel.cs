namespace Jalbeno.WebCore.Models.Home
{
   /// <summary>
   /// Versions of the web app and of the data service shown on the about page.
   /// </summary>
   public class AboutViewModel
   {
      public string WcfVersion { get; set; }
      public string WebVersion { get; set; }
   }
}
