using System.Security.Claims;

namespace Jalbeno.WebCore.Infrastructure.NavigationMenu;

/// <summary>
/// Navigation entries built from the actions that carry a NavigationMenuEntryAttribute.
/// </summary>
public interface INavigationMenuService
{
    List<MenuEntryNode> GetMenuEntryNodes(ClaimsPrincipal userClaimsPrincipal);
}
