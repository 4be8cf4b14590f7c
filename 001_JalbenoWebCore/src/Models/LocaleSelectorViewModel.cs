/*
 * View model for a locale picker. The constructor creates AllLocales as an empty list, and its
 * init accessor blocks replacing it after initialisation, so views can enumerate it without a null
 * check.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Localization.Routing;

namespace Jalbeno.WebCore.Models
{
	public class LocaleSelectorViewModel
	{
		public LocaleSelectorViewModel()
		{
			AllLocales = new List<LocaleData>();
		}

		public List<LocaleData> AllLocales { get; init; }
		public LocaleData CurrentLocale { get; set; }
	}

	public class LocaleData
	{
		public string LocaleUrl { get; set; }
		public string CultureNativeName { get; set; }
		public string CultureName { get; set; }
		public string FlagIcon { get; set; }
	}
}
