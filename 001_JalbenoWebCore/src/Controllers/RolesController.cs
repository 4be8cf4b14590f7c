/*
 * Serves three role detail pages: general information, preparation jobs and scene jobs. Each
 * action builds a role service client from the current user's authentication and asks for the one
 * role matching roleId, with a different set of Include flags per page. If no role comes back the
 * action returns 404. Otherwise it renders its view with a page model marked as editable, titled
 * with the production title and role name. Only GeneralInformation also reads the season filter
 * cookie.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using System.Linq;
using Jalbeno.Framework.Authentication;
using Jalbeno.Framework.Exceptions;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.ServiceProxy;
using Jalbeno.WCF.ProductionService.Contracts.DataContracts;
using Jalbeno.WCF.ProductionService.Contracts.ServiceContracts;
using Jalbeno.WebCore.Infrastructure.Authorization;
using Jalbeno.WebCore.Infrastructure.Cookies;
using Jalbeno.WebCore.Infrastructure.DataService;
using Jalbeno.WebCore.Infrastructure;
using Jalbeno.WebCore.Models.Roles;

namespace Jalbeno.WebCore.Controllers
{
    /// <summary>
    /// The attribute sits on the class, so it covers all three actions.
    /// </summary>
    [AuthorizeJalbeno]
    public class RolesController : Controller
    {
        private readonly IServiceClientProvider m_serviceClientProvider;
        private readonly IViewRenderService m_viewRenderService;
        private readonly IWebHostEnvironment m_webHostEnvironment;
        private readonly ICookieManager m_cookieManager;

        public RolesController(IServiceClientProvider serviceClientProvider, IViewRenderService viewRenderService, IWebHostEnvironment webHostEnvironment, ICookieManager cookieManager)
        {
            m_serviceClientProvider = serviceClientProvider;
            m_viewRenderService = viewRenderService;
            m_webHostEnvironment = webHostEnvironment;
            m_cookieManager = cookieManager;
        }

        public IActionResult GeneralInformation(int roleId)
        {
            // The value is null when the cookie is absent, and that null is passed on as
            // IncludeBasicCastSeasonId.
            var seasonId = m_cookieManager.Get<int?>("ProductionFilter_SeasonId");

            var response = m_serviceClientProvider.GetServiceClient<IRoleService>(User.GetAuthentication()).Return(s => s.GetRoles(new GetRolesRequest()
            {
                RoleIds = new[] { roleId },
                IncludeBasicCast = true,
                IncludePositionInfos = true,
                IncludeBasicCastSeasonId = seasonId,
            }));

            // The null-conditional catches a null Roles collection and FirstOrDefault catches an
            // empty one, so both lead to NotFound; any roles after the first are ignored.
            var role = response.Roles?.FirstOrDefault();

            if (role == null)
            {
                return NotFound();
            }

            var model = new RoleGeneralInformationPageModel
            {
                Role = role,
                PageType = RolePageType.GeneralInformation,
                AllowEditing = true,
            };

            // Joins the production title and role name with the Add extension, using " - " as the
            // separator.
            ViewBag.Title = role.ProductionTitle.Add(role.Name, " - ");

            return View(model);
        }       

        /// <summary>
        /// Asks only for preparation jobs, with no cast data and no season cookie.
        /// </summary>
        public IActionResult PreparationJobs(int roleId)
        {
            var response = m_serviceClientProvider.GetServiceClient<IRoleService>(User.GetAuthentication()).Return(s => s.GetRoles(new GetRolesRequest()
            {
                RoleIds = new[] { roleId },
                IncludePreparationJobs = true,
            }));

            var role = response.Roles?.FirstOrDefault();

            if (role == null)
            {
                return NotFound();
            }

            var model = new RolePreparationJobsPageModel
            {
                Role = role,
                PageType = RolePageType.PreparationJobs,
                AllowEditing = true,
            };

            ViewBag.Title = role.ProductionTitle.Add(role.Name, " - ");

            return View(model);
        }

        /// <summary>
        /// Asks only for scene jobs; otherwise it follows the same lookup, 404 and view steps as
        /// the other actions.
        /// </summary>
        public IActionResult SceneJobs(int roleId)
        {
            var response = m_serviceClientProvider.GetServiceClient<IRoleService>(User.GetAuthentication()).Return(s => s.GetRoles(new GetRolesRequest()
            {
                RoleIds = new[] { roleId },
                IncludeSceneJobs = true,
            }));

            var role = response.Roles?.FirstOrDefault();

            if (role == null)
            {
                return NotFound();
            }            

            var model = new RoleSceneJobsJobsPageModel
            {
                Role = role,
                PageType = RolePageType.SceneJobs,
                AllowEditing = true,
            };

            ViewBag.Title = role.ProductionTitle.Add(role.Name, " - ");

            return View(model);
        }
    }
}
