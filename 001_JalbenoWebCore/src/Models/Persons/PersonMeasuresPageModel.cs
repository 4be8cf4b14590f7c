/*
 * Person page model extended with a single body measurement held as LatestMeasurement.
 */
using Jalbeno.WCF.ContactService.Contracts.DataContracts;

namespace Jalbeno.WebCore.Models.Persons
{
   public class PersonMeasuresPageModel : PersonPageModel
   {
      public BodyMeasurement LatestMeasurement { get; set; }
   }
}
