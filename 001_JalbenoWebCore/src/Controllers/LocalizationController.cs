/*
 * Returns a script with DevExtreme CLDR locale data for every supported culture, read from the
 * wwwroot/cldr-data folder.
 */
using System.Linq;
using DevExtreme.AspNet.Mvc;
using Microsoft.AspNetCore.Mvc;
using Jalbeno.WebCore.Infrastructure.Globalization;

namespace Jalbeno.WebCore.Controllers
{
    public class LocalizationController : Controller
    {
        public IActionResult CldrData()
        {
            // Default-language cultures use their neutral name. Distinct drops any name that
            // several cultures share.
            var locales = Locale.SupportedCultures.Select(c => c.IsDefaultLanguage ? c.NeutralCultureName : c.CultureName).Distinct().ToArray();

            return new CldrDataScriptBuilder()
                .SetCldrPath("~/wwwroot/cldr-data")
                .UseLocales(locales)
                .Build();
        }
    }
}
