/*
 * Base role page model holding the role, the current page type and AllowEditing, whose negation
 * Disabled exposes; three empty subclasses tell the pages apart only by type.
 */
using Jalbeno.WCF.ProductionService.Contracts.DataContracts;

namespace Jalbeno.WebCore.Models.Roles
{
   public abstract class RolePageModel
   {
      public Role Role { get; set; }
      public RolePageType PageType { get; set; }
      public bool AllowEditing { get; set; }
      public bool Disabled => !AllowEditing;
   }

   public class RoleGeneralInformationPageModel : RolePageModel
   {
   }

   public class RolePreparationJobsPageModel : RolePageModel
   {
   }

   public class RoleSceneJobsJobsPageModel : RolePageModel
   {
   }
}
