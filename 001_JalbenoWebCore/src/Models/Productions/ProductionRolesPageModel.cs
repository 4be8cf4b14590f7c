/*
 * Production page model extended with the production's array of roles.
 */
using Jalbeno.WCF.ProductionService.Contracts.DataContracts;

namespace Jalbeno.WebCore.Models.Productions
{
   public class ProductionRolesPageModel : ProductionPageModel
   {
      public Role[] Roles { get; set; }
   }
}
