using System.ComponentModel.DataAnnotations;

namespace Jalbeno.WebCore.Models.Account
{
   /// <summary>
   /// Sets a new password with the token (Hash) taken from the reset link.
   /// </summary>
   public class ResetPasswordModel
   {
      [Required]
      public string Hash { get; set; }

      [Required]
      [DataType(DataType.Password)]
      public string NewPassword { get; set; }
   }
}
