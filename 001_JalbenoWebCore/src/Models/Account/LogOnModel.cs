/*
 * Holds the user name and password posted at log-on; both are required, and a missing value is
 * reported with a localized message.
 */
using System.ComponentModel.DataAnnotations;
using Jalbeno.WebCore.Properties;

namespace Jalbeno.WebCore.Models.Account
{
   /// <summary>
   /// Credentials posted by the log-on form and by the API's authenticate call.
   /// </summary>
   public class LogOnModel
   {
      /// <summary>
      /// The resource ending in 1 supplies the required-field error and the other supplies the
      /// label; Password follows the same pattern.
      /// </summary>
      [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.LogOnModel_UserName1))]
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.LogOnModel_UserName))]
      public string UserName { get; set; }

      [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.LogOnModel_Password1))]
      [DataType(DataType.Password)]
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.LogOnModel_Password))]
      public string Password { get; set; }
   }
}
