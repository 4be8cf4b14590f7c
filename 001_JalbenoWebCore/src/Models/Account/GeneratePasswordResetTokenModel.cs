using System.ComponentModel.DataAnnotations;
using Jalbeno.WebCore.Properties;

namespace Jalbeno.WebCore.Models.Account
{
   /// <summary>
   /// Request for a password reset link; the user name must be given.
   /// </summary>
   public class GeneratePasswordResetTokenModel
   {
      [Required]
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.ResetPasswordModel_UserName))]
      public string UserName { get; set; }
   }
}
