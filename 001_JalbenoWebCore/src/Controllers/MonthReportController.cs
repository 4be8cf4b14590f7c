/*
 * Serves a form where the signed-in user picks a season, a start month and a number of months,
 * then downloads a personal month report print made by the month report service. The GET action
 * pre-fills the form from cookies that the POST action writes, and otherwise falls back to a
 * default season. The POST action validates the form, stores the choices in cookies, turns the
 * start date into a year/month request and returns the generated file. If validation or report
 * creation fails, it shows the form again. Each action gets its own service client from the
 * injected provider.
 */
using System;
using System.Linq;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel.DataAnnotations;
using Jalbeno.Framework.Authentication;
using Jalbeno.WCF.MonthReportService.Contracts.ServiceContracts;
using Jalbeno.WCF.MonthReportService.Contracts.MessageContracts;
using Jalbeno.WCF.MonthReportService.Contracts.DataContracts;
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.Common.Contracts;
using Jalbeno.WebCore.Infrastructure;
using Jalbeno.WebCore.Infrastructure.Authorization;
using Jalbeno.WebCore.Infrastructure.DataService;
using Jalbeno.WebCore.Infrastructure.Cookies;
using Jalbeno.WebCore.Properties;
using Jalbeno.WebCore.Models.DutyRoster;
using Jalbeno.WebCore.Models.MonthReport;

namespace Jalbeno.WebCore.Controllers
{
    [AuthorizeJalbeno(JalbenoProduct.theaPersoWeb)]
    [AuthorizeJalbeno("ContactRequired")]
    public class MonthReportController : Controller
    {
        private readonly IServiceClientProvider m_serviceClientProvider;
        private readonly ICookieManager m_cookieManager;

        public MonthReportController(IServiceClientProvider serviceClientProvider, ICookieManager cookieManager) 
        {
            m_serviceClientProvider = serviceClientProvider;
            m_cookieManager = cookieManager;
        }

        [NavigationMenuEntry(Icon = "fas fa-file-invoice-dollar")]
        [Display(Name = "MonthReportController_Index_Title", ResourceType = typeof(Resources), Order = 35)]
        public ActionResult Index()
        {
            var serviceClient = m_serviceClientProvider.GetServiceClient<IMonthReportService>(User.GetAuthentication(), false);
            var seasons = serviceClient.Return(s => s.GetSeasons());
            MonthReportModel model = new MonthReportModel();

            // The saved season id and start are reused only when both cookies are present and the
            // start lies inside that season's period, so a stale pair never pre-selects a season
            // whose range excludes the month.
            int? seasonId = m_cookieManager.Get<int?>("MonthReportPrint_SeasonId");
            DateTime? start = m_cookieManager.Get<DateTime?>("MonthReportPrint_Start");
            if (seasonId.HasValue && start.HasValue && seasons.Any(s => s.SeasonId == seasonId && s.Period.Start <= start && s.Period.End >= start))
            {
                model.SeasonId = seasonId.Value;
                model.Start = start.Value;
            }
            else
            {
                // The default is the season whose period contains today, or else the first season
                // returned; with no seasons at all the model keeps its own defaults.
                Season season = seasons.FirstOrDefault(s => s.Period.Start <= DateTime.Today && s.Period.End >= DateTime.Today);
                season ??= seasons.FirstOrDefault();
                if (season != null)
                {
                    model.SeasonId = season.SeasonId;
                    // The start defaults to the first day of the season's last month, so a season
                    // ending on the 30th of June gives the 1st of June of that year.
                    model.Start = new DateTime(season.Period.End.Year, season.Period.End.Month, 1);
                }
            }
            // The month count is restored on its own, whether or not the season and start cookies
            // were accepted.
            int? numberOfMonths = m_cookieManager.Get<int?>("MonthReportPrint_NumberOfMonths");
            if (numberOfMonths.HasValue)
            {
                model.NumberOfMonths = numberOfMonths.Value;
            }

            ViewBag.Seasons = seasons;
            ViewBag.Title = Resources.MonthReportController_Index_Title;
            return View("Index", model);
        }

        [HttpPost()]
        public ActionResult Index(MonthReportModel model)
        {
            // With an invalid model, no cookies are written and no report is requested; the season
            // list is loaded again because the view needs it to render the form.
            if (!ModelState.IsValid)
            {
                var serviceClient = m_serviceClientProvider.GetServiceClient<IMonthReportService>(User.GetAuthentication(), false);
                ViewBag.Seasons = serviceClient.Return(s => s.GetSeasons());
                ViewBag.Error = String.Empty;
                ViewBag.Title = Resources.MonthReportController_Index_Title;
                return View("Index", model);
            }
            else
            {
                // The cookies are written before the report is requested, so the choices are kept
                // even if creation fails.
                m_cookieManager.Set<Int32>("MonthReportPrint_SeasonId", model.SeasonId);
                m_cookieManager.Set<Int32>("MonthReportPrint_NumberOfMonths", model.NumberOfMonths);
                m_cookieManager.Set<DateTime>("MonthReportPrint_Start", model.Start);

                var serviceClient = m_serviceClientProvider.GetServiceClient<IMonthReportService>(User.GetAuthentication(), false);

                // The cast shifts the 1–12 month of DateTime down by one, so March (3) becomes
                // Month value 2; only the year and month of Start are sent.
                CreatePersonalMonthReportPrintRequest request = new CreatePersonalMonthReportPrintRequest
                {
                    CreatePersonalMonthReportPrintParameter = new CreatePersonalMonthReportPrintParameter
                    {
                        StartMonth = new YearMonth
                        {
                            Month = (Month)(model.Start.Date.Month - 1), 
                            Year = model.Start.Date.Year
                        },
                        NumberOfMonths = model.NumberOfMonths,
                    }
                };
                CreatePersonalMonthReportPrintResponse result = serviceClient.Return(s => s.CreatePersonalMonthReportPrint(request));
                CreateFileResultMetaData createFileResult = result.CreateFileResultMetaData;
                // On failure, the form is rendered again with the same model, a fresh season list
                // and the failure message.
                if (!createFileResult.OperationResult.Success)
                {
                    ViewBag.Seasons = serviceClient.Return(s => s.GetSeasons());
                    ViewBag.Error = Resources.MonthReportController_Index_CreateRapportFailed;
                    ViewBag.Title = Resources.MonthReportController_Index_Title;
                    return View("Index", model);
                }
                // On success, the service's byte stream is returned directly, with the content
                // type and download name taken from the file metadata.
                return File(result.FileByteStream, createFileResult.FileMetaData.FileType, createFileResult.FileMetaData.FileName);
            }
        }
    }
}
