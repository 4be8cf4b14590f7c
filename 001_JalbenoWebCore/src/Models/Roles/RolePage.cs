/*
 * Builds the tab entries for a role's pages, each pairing a page type, display text and an action
 * URL on the Roles controller for the given role id. The private constructor limits creation to
 * GetRolePages, which returns the general-information, preparation-jobs and scene-jobs entries in
 * that order.
 */
using Microsoft.AspNetCore.Mvc;
using Jalbeno.WebCore.Controllers;

namespace Jalbeno.WebCore.Models.Roles
{
   public class RolePage
   {
      private RolePage(RolePageType pageType, string text, string url)
      {
         PageType = pageType;
         Text = text;
         Url = url;
      }

      public RolePageType PageType { get; }
      public string Text { get; }
      public string Url { get; }

      public static RolePage[] GetRolePages(IUrlHelper urlHelper, int roleId)
      {
         return new[]
         {
            new RolePage(RolePageType.GeneralInformation, "Allgemein", urlHelper.Action(nameof(RolesController.GeneralInformation), "Roles", new { roleId })),
            new RolePage(RolePageType.PreparationJobs, "Vorbereitung", urlHelper.Action(nameof(RolesController.PreparationJobs), "Roles", new { roleId })),
            new RolePage(RolePageType.SceneJobs, "Vorstellungsbetreuung", urlHelper.Action(nameof(RolesController.SceneJobs), "Roles", new { roleId })),
         };
      }
   }
}
