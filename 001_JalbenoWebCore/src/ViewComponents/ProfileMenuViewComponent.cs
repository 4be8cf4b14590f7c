/*
 * Builds the profile menu model. A user who is not authenticated gets an empty model with
 * IsAuthenticated left at its default. A signed-in user gets a display name and menu items:
 * Profile for users who are not anonymous, Change Password when the logon name is non-empty and
 * has no backslash, and Log off in every case.
 */
using Microsoft.AspNetCore.Mvc;
using Jalbeno.Framework.Authentication;
using Jalbeno.WebCore.Models;
using Jalbeno.WebCore.Properties;
using System.Collections.Generic;

namespace Jalbeno.WebCore.ViewComponents
{
  public class ProfileMenuViewComponent : ViewComponent
  {
    public ProfileMenuViewComponent()
    {

    }

    public IViewComponentResult Invoke()
    {
      var model = new ProfileMenuViewModel();

      var authenticated = this.HttpContext.User.Identity?.IsAuthenticated ?? false;
      // A user for whom IsAnonymousUser is true can still be authenticated; such a user sees the
      // resource name instead of the identity name and gets no Profile item.
      var publicUser = this.HttpContext.User.Identity != null && this.HttpContext.User.IsAnonymousUser();

      if (authenticated == true)
      {
        model.IsAuthenticated = true;
        model.UserName = publicUser ? Resources.ProfileMenuViewComponent_PublisUserName : this.HttpContext.User.Identity.Name;
        model.ProfileMenuItems = new List<ExtendedListItemData>();

        if (!publicUser)
          model.ProfileMenuItems.Add(new ExtendedListItemData
          {
            Text = "Profile",
            Value = this.Url.Action("Profile", "Account"),
            icon = "fas fa-user"
          });

        string logonName = this.HttpContext.User.GetUserLogonName();

        if (!string.IsNullOrEmpty(logonName) && !logonName.Contains("\\"))
          model.ProfileMenuItems.Add(new ExtendedListItemData
          {
            Text = Resources.AccountController_ChangePassword_Title,
            Value = this.Url.Action("ChangePassword", "Account"),
            icon = "fas fa-key"
          });

        // Log off is added last, so it always ends the list.
        model.ProfileMenuItems.Add(new ExtendedListItemData
        {
          Text = Resources.LogOnPartialView_LogOffLinkText,
          Value = this.Url.Action("Logout", "Account"),
          icon = "fas fa-sign-out-alt"
        });
      }

      return this.View<ProfileMenuViewModel>(model);
    }
  }
}
