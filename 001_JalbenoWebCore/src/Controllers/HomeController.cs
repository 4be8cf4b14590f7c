/*
 * Serves the home, about, cache-clearing and error pages. Both dependencies arrive through the
 * constructor: the navigation menu service supplies the Index page's entries, and the service
 * client provider gives About and ClearCache a client for the remote system service. ClearCache
 * redirects to About after it runs, so the next page shown is About with freshly fetched version
 * data. The attributes on Index and About set each page's menu icon, its localized title and its
 * sort order.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Jalbeno.Framework.Extensions;
using Jalbeno.WCF.SystemService.Contracts.ServiceContracts;
using Jalbeno.WebCore.Infrastructure;
using Jalbeno.WebCore.Infrastructure.DataService;
using Jalbeno.WebCore.Infrastructure.NavigationMenu;
using Jalbeno.WebCore.Models.Home;
using Jalbeno.WebCore.Properties;

namespace Jalbeno.WebCore.Controllers
{
    public class HomeController : Controller
    {
        private readonly IServiceClientProvider m_serviceClientProvider;
        private readonly INavigationMenuService m_navigationMenuService;

        public HomeController(
            IServiceClientProvider serviceClientProvider,
            INavigationMenuService navigationMenuService)
        {
            m_serviceClientProvider = serviceClientProvider;
            m_navigationMenuService = navigationMenuService;
        }

        [NavigationMenuEntry(Icon = "fas fa-home")]
        [Display(Name = nameof(Resources.HomeController_Index_Title),
            ResourceType = typeof(Resources),
            Order = 0)]
        public IActionResult Index()
        {
            ViewBag.Title = Resources.HomeController_Index_Title;
            ViewBag.Message = string.Empty;

            // The menu is built for the current user, so the entries can differ between signed-in
            // users.
            var entries = m_navigationMenuService.GetMenuEntryNodes(HttpContext.User);
            var model = new HomeViewModel
            {
                MenuEntries = entries
            };

            return View(model);
        }

        [NavigationMenuEntry(Icon = "fas fa-info-circle")]
        [Display(Name = nameof(Resources.HomeController_About_Title),
            ResourceType = typeof(Resources),
            Order = 9999)]
        public IActionResult About()
        {
            var service = m_serviceClientProvider.GetServiceClient<ISystemService>(null, false);

            // The service is called on every About request; nothing in this controller caches its
            // reply.
            var response = service.Return(s => s.GetServiceInfo());

            // The assembly version can be null, and in that case the page shows "N/A".
            var webVersion = GetType().Assembly.GetName().Version?.ToString() ?? "N/A";

            var model = new AboutViewModel
            {
                WcfVersion = response.ServiceVersion.AddWithBrackets(response.Tag),
                WebVersion = webVersion
            };

            ViewBag.Title = Resources.HomeController_About_Title;

            return View(model);
        }

        public IActionResult ClearCache()
        {
            var service = m_serviceClientProvider.GetServiceClient<ISystemService>(null, false);

            service.Use(s => s.ClearCache());

            // Redirecting to About, rather than rendering a view here, makes the browser issue a
            // new request, so the page reloads version data after the clear.
            return RedirectToAction(nameof(About));
        }

        /// <summary>
        /// Caching is turned off and storage forbidden, so no earlier error response is served
        /// again.
        /// </summary>
        [ResponseCache(Duration = 0, Location = ResponseCacheLocation.None, NoStore = true)]
        public IActionResult Error()
        {
            return View();
        }
    }
}
