namespace Jalbeno.WebCore.Models.Roles
{
   /// <summary>
   /// Tabs of the role detail pages.
   /// </summary>
   public enum RolePageType
   {
      GeneralInformation,
      PreparationJobs,
      SceneJobs
   }
}
