/*
 * Person page model extended with the path of the profile image.
 */
namespace Jalbeno.WebCore.Models.Persons
{
   public class PersonGeneralInformationPageModel : PersonPageModel
   {
      public string ProfileImagePath { get; set; }
   }
}
