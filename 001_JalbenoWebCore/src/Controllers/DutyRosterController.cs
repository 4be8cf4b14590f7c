/*
 * Serves a duty roster print page. The GET action loads departments from the duty roster service
 * and seasons from the master data service, fills a print model from saved cookies, and renders
 * the form. The POST action writes the submitted choices back to the same cookies, asks the duty
 * roster service for a PDF of the chosen department and period, and returns that file. On invalid
 * input or a failed print, both lists are reloaded into ViewBag and the form is shown again with
 * the posted model. The cookie names in the fill method and in the POST action must stay
 * identical.
 */
namespace Jalbeno.WebCore.Controllers
{
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using Infrastructure;
    using Infrastructure.Authorization;
    using Infrastructure.Cookies;
    using Infrastructure.DataService;
    using Infrastructure.Extensions;
    using Microsoft.AspNetCore.Mvc;
    using Jalbeno.Framework.Authentication;
    using Jalbeno.WCF.Common.Contracts.DataContracts;
    using Jalbeno.WCF.DutyRosterService.Contracts.DataContracts;
    using Jalbeno.WCF.DutyRosterService.Contracts.MessageContracts;
    using Jalbeno.WCF.DutyRosterService.Contracts.ServiceContracts;
    using Jalbeno.WCF.MasterDataService.Contracts.ServiceContracts;
    using Jalbeno.WebCore.Models.DutyRoster;
    using Resources = Jalbeno.WebCore.Properties.Resources;

    /// <summary>
    /// Every action in this controller is gated by the AuthorizeJalbeno attribute for the product
    /// value given here.
    /// </summary>
    [AuthorizeJalbeno(JalbenoProduct.theaPersoWeb)]
    public class DutyRosterController : Controller
    {
        private readonly IServiceClientProvider m_serviceClientProvider;
        private readonly ICookieManager m_cookieManager;

        /// <summary>
        /// Service clients are not kept in fields; each action asks the provider for new clients
        /// built from the current user's authentication.
        /// </summary>
        public DutyRosterController(IServiceClientProvider serviceClientProvider, ICookieManager cookieManager)
        {
            m_serviceClientProvider = serviceClientProvider;
            m_cookieManager = cookieManager;
        }

        [NavigationMenuEntry(Icon = "fas fa-file-invoice")]
        [Display(Name = "DutyRosterController_Index_Title", ResourceType = typeof(Resources), Order = 30)]
        public ActionResult Index()
        {
            var serviceClient = m_serviceClientProvider.GetServiceClient<IDutyRosterService>(User.GetAuthentication());
            
            // The departments serve twice: as the form's list and as the check that a department
            // id from a cookie still exists.
            var departments = serviceClient.Return(s => s.GetDepartments());

            var masterDataServiceClient = m_serviceClientProvider.GetServiceClient<IMasterDataService>(User.GetAuthentication());
            var seasons = masterDataServiceClient.Return(s => s.GetSeasons());

            var dutyRosterPrintModel = new DutyRosterPrintModel();

            // This call needs both lists already loaded, because it checks the cookie values
            // against them.
            InitializeDutyRosterPrintModelFromCookies(dutyRosterPrintModel, departments, seasons);

            ViewBag.Title = Resources.DutyRosterController_Index_Title;
            ViewBag.Departments = departments;
            ViewBag.SeasonsList = seasons;
            return View(dutyRosterPrintModel);
        }

        /// <summary>
        /// Cookie values are applied in a chain: the season is read only if the department cookie
        /// matches a loaded department, and start and length only if the season is accepted. For
        /// example, a department cookie of 5 with no department 5 loaded leaves department, season,
        /// start and length at the model's defaults.
        /// </summary>
        private void InitializeDutyRosterPrintModelFromCookies(DutyRosterPrintModel model,
            Department[] departments, Season[] seasons)
        {
            var departmentId = m_cookieManager.Get<int?>("DutyRosterPrint_DepartmentId");
            if (departmentId.HasValue)
            {
                var department = departments.FirstOrDefault(d => d.Id == departmentId.Value);
                if (department != null)
                {
                    model.DepartmentId = departmentId.Value;

                    var seasonId = m_cookieManager.Get<int?>("DutyRosterPrint_SeasonId");
                    if (seasonId.HasValue)
                    {
                        var season = seasons.FirstOrDefault(s => s.SeasonId == seasonId.Value);
                        // A season is kept only if its period starts on or before the department's
                        // last released week, so a season that starts after that week is dropped,
                        // along with the saved start and length.
                        if (season != null && season.Period.Start <= department.LastReleasedWeek)
                        {
                            model.SeasonId = seasonId.Value;

                            var periodLength = m_cookieManager.Get<int?>("DutyRosterPrint_PeriodLength");
                            var startDateTime = m_cookieManager.Get<System.DateTime?>("DutyRosterPrint_Start");
                            // Start and period length are restored only as a pair; if either
                            // cookie is missing, neither is applied.
                            if (startDateTime.HasValue && periodLength.HasValue)
                            {
                                model.Start = startDateTime.Value;
                                model.PeriodLength = periodLength.Value;
                            }
                        }
                    }
                }
            }

            // This is read outside the chain, so the header setting is restored even when no
            // department matched.
            var printTableHeaderOnEachPage = m_cookieManager.Get<bool?>("DutyRosterPrint_PrintTableHeaderOnEachPage");
            if (printTableHeaderOnEachPage.HasValue)
            {
                model.PrintTableHeaderOnEachPage = printTableHeaderOnEachPage.Value;
            }
        }

        [HttpPost]
        public ActionResult Index(DutyRosterPrintModel model)
        {
            // ViewBag does not carry over from the GET request, so the lists are fetched again
            // before the form is shown, and nothing is written to cookies.
            if (!ModelState.IsValid)
            {
                var serviceClient = m_serviceClientProvider.GetServiceClient<IDutyRosterService>(User.GetAuthentication());
                var departments = serviceClient.Return(s => s.GetDepartments());
                var masterDataServiceClient = m_serviceClientProvider.GetServiceClient<IMasterDataService>(User.GetAuthentication());
                var seasons = masterDataServiceClient.Return(s => s.GetSeasons());

                ViewBag.Title = Resources.DutyRosterController_Index_Title;
                ViewBag.Departments = departments;
                ViewBag.SeasonsList = seasons;
                return View(model);
            }

            // The cookies are written before the print call, so the user's choices are kept even
            // when printing then fails.
            m_cookieManager.Set("DutyRosterPrint_SeasonId", model.SeasonId);
            m_cookieManager.Set("DutyRosterPrint_DepartmentId", model.DepartmentId);
            m_cookieManager.Set("DutyRosterPrint_PeriodLength", model.PeriodLength);
            m_cookieManager.Set("DutyRosterPrint_Start", model.Start);
            m_cookieManager.Set("DutyRosterPrint_PrintTableHeaderOnEachPage", model.PrintTableHeaderOnEachPage);

            var printServiceClient = m_serviceClientProvider.GetServiceClient<IDutyRosterService>(User.GetAuthentication());
            
            // SeasonId is saved in a cookie but is not part of the request; only department,
            // start, length and the header flag go to the service, and the format is always PDF.
            var request = new CreateDutyRosterPrintRequest
            {
                CreateDutyRosterPrintParameter = new CreateDutyRosterPrintParameter
                {
                    DepartmentId = model.DepartmentId,
                    PeriodStart = model.Start,
                    PeriodLength = model.PeriodLength,
                    Format = PrintFileFormat.Pdf,
                    PrintTableHeaderOnEachPage = model.PrintTableHeaderOnEachPage
                }
            };

            var response = printServiceClient.Return(s => s.CreateDutyRosterPrint(request));
            var result = response.CreateFileResultMetaData;

            // On failure the lists are reloaded and an error text is set, so the user sees the
            // same form with their input.
            if (!result.OperationResult.Success)
            {
                var printDepartments = printServiceClient.Return(s => s.GetDepartments());
                ViewBag.Title = Resources.DutyRosterController_Index_Title;
                ViewBag.Departments = printDepartments;
                ViewBag.SeasonsList = m_serviceClientProvider.GetServiceClient<IMasterDataService>(User.GetAuthentication()).Return(s => s.GetSeasons());
                ViewBag.Error = Resources.DutyRosterController_Index_CreateReportFailed;
                return View(model);
            }

            // The content type and download name come from the result metadata, and the bytes come
            // from the response stream.
            return File(response.FileByteStream, result.FileMetaData.FileType, result.FileMetaData.FileName);
        }
    }
}
