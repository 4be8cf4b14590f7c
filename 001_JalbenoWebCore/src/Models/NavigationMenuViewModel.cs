/*
 * Carries menu entry nodes for the view, and MenuEntries stays null until assigned.
 */
namespace Jalbeno.WebCore.Models
{
	using Jalbeno.WebCore.Infrastructure.NavigationMenu;
	using System.Collections.Generic;

	public class NavigationMenuViewModel
	{
		public List<MenuEntryNode> MenuEntries { get; set; }
	}

}
