/*
 * Profile menu state: the user name, the sign-in flag and the menu items, which stay null until
 * assigned.
 */
using System.Collections.Generic;

namespace Jalbeno.WebCore.Models
{
	public class ProfileMenuViewModel
	{
		public string UserName { get; set; }

		public bool IsAuthenticated { get; set; }

		public List<ExtendedListItemData> ProfileMenuItems {get; set; }
	}
}
