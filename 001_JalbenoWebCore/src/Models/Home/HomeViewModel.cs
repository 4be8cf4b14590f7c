using System.Collections.Generic;
using Jalbeno.WebCore.Infrastructure.NavigationMenu;

namespace Jalbeno.WebCore.Models.Home
{
   /// <summary>
   /// Navigation entries the current user may open, listed on the home page.
   /// </summary>
   public class HomeViewModel
   {
      public List<MenuEntryNode> MenuEntries { get; set; }
   }
}
