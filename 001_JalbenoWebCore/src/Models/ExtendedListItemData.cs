/*
 * Item shape bound to drop-down lists, holding a value, a label, an icon class and an optional
 * badge.
 */
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Localization.Routing;

namespace Jalbeno.WebCore.Models
{
	public class ExtendedListItemData
	{
		public string Value { get; set; }
		public string Text { get; set; }
		public string icon { get; set; }
		public string badge { get; set; }
	}
}
