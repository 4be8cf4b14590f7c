namespace Jalbeno.WebCore.Models.Productions
{
   /// <summary>
   /// Tabs of the production detail pages.
   /// </summary>
   public enum ProductionPageType
   {
      GeneralInformation,
      Roles,
      Activities
   }
}
