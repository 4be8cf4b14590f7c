namespace Jalbeno.WebCore.Models.Persons
{
   /// <summary>
   /// Tabs of the person detail pages.
   /// </summary>
   public enum PersonPageType
   {
      GeneralInformation,
      Measures,
      Attachments
   }
}
