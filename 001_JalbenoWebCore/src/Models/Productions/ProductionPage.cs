/*
 * Builds the tab entries for a production's pages, each pairing a page type, display text and an
 * action URL on the Productions controller for the given production id. Entries can only be
 * created through GetProductionPages, which returns the general-information and roles entries in
 * that order.
 */
using Microsoft.AspNetCore.Mvc;
using Jalbeno.WebCore.Controllers;

namespace Jalbeno.WebCore.Models.Productions
{
   public class ProductionPage
   {
      private ProductionPage(ProductionPageType pageType, string text, string url)
      {
         PageType = pageType;
         Text = text;
         Url = url;
      }

      public ProductionPageType PageType { get; }
      public string Text { get; }
      public string Url { get; }

      public static ProductionPage[] GetProductionPages(IUrlHelper urlHelper, int productionId)
      {
         return new[]
         {
            new ProductionPage(ProductionPageType.GeneralInformation, "Allgemein", urlHelper.Action(nameof(ProductionsController.GeneralInformation), "Productions", new { productionId })),
            new ProductionPage(ProductionPageType.Roles, "Rollen", urlHelper.Action(nameof(ProductionsController.Roles), "Productions", new { productionId })),
         };
      }
   }
}
