/*
 * Production page model extended with the path of the production image.
 */
namespace Jalbeno.WebCore.Models.Productions
{
   public class ProductionGeneralInformationPageModel : ProductionPageModel
   {
      public string ImagePath { get; set; }
   }
}
