/*
 * Base for production page models, holding the production and the current page type.
 */
using Jalbeno.WCF.ProductionService.Contracts.DataContracts;

namespace Jalbeno.WebCore.Models.Productions
{
   public abstract class ProductionPageModel
   {
      public Production Production { get; set; }
      public ProductionPageType PageType { get; set; }
   }
}
