/*
 * Renders the navigation menu from the menu entry nodes that INavigationMenuService returns for
 * the current user's claims principal, so the entries shown can differ from one signed-in user to
 * another.
 */
using Microsoft.AspNetCore.Mvc;
using Jalbeno.WebCore.Infrastructure.NavigationMenu;
using Jalbeno.WebCore.Models;

namespace Jalbeno.WebCore.ViewComponents
{
  public class NavigationMenuViewComponent : ViewComponent
  {
    private readonly INavigationMenuService m_navigationMenuService;


    public NavigationMenuViewComponent(INavigationMenuService navigationMenuService)
    {
      this.m_navigationMenuService = navigationMenuService;
    }

    public IViewComponentResult Invoke()
    {

      var menuEntryNodes = this.m_navigationMenuService.GetMenuEntryNodes(this.UserClaimsPrincipal);
      var model = new NavigationMenuViewModel
      {
        MenuEntries = menuEntryNodes
      };

      return this.View<NavigationMenuViewModel>(model);
    }
  }
}
