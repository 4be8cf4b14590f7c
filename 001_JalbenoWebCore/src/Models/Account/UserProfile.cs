namespace Jalbeno.WebCore.Models.Account
{
   /// <summary>
   /// Signed-in user's names and the link to the user's picture, shown on the profile page.
   /// </summary>
   public class UserProfile
   {
      public string UserName { get; set; }
      public string UserLogonName { get; set; }
      public string FirstName { get; set; }
      public string LastName { get; set; }
      public string UserImagePath { get; set; }
   }
}
