/*
 * Form model for changing a password, checked by MVC through its data annotations, with labels and
 * error texts taken from the Resources class so they follow the UI language. The old and new
 * passwords are required, and the confirmation must match the new one.
 */
using System.ComponentModel.DataAnnotations;
using Jalbeno.WebCore.Properties;

namespace Jalbeno.WebCore.Models.Account
{
   /// <summary>
   /// Change password form; the new password must be entered twice.
   /// </summary>
   public class ChangePasswordModel
   {
      [Required]
      [DataType(DataType.Password)]
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.ChangePasswordModel_OldPassword))]
      public string OldPassword { get; set; }

      /// <summary>
      /// Allows 6 to 100 characters: "abc12" (5) fails with NewPasswordLengthError and "abc123"
      /// passes.
      /// </summary>
      [Required]
      [StringLength(100, MinimumLength = 6, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.ChangePasswordModel_NewPasswordLengthError))]
      [DataType(DataType.Password)]
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.ChangePasswordModel_NewPassword))]
      public string NewPassword { get; set; }

      /// <summary>
      /// Not marked Required, but an empty confirmation still fails Compare whenever a new password
      /// is set, because the two values differ.
      /// </summary>
      [DataType(DataType.Password)]
      [Compare(nameof(NewPassword), ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.ChangePasswordModel_ConfirmPasswordValidationError))]
      [Display(ResourceType = typeof(Resources), Name = nameof(Resources.ChangePasswordModel_ConfirmPassword))]
      public string ConfirmPassword { get; set; }
   }
}
