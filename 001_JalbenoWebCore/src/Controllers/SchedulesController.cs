/*
 * Serves a page for printing schedules and also returns schedule files and production lists on
 * request. The GET Index loads seasons and schedules from remote services and pre-fills the form
 * from values kept in cookies. It also loads a season's productions when the chosen schedule needs
 * one. The POST Index checks the submitted form, writes its values back to those same cookies, and
 * asks the schedules service for a file, which it returns for download or else redisplays the
 * form. GetSchedule builds the same file from query values, where dates may be day offsets from
 * today. GetProductions returns one season's productions as JSON.
 */
using AutoMapper;
using Jalbeno.Framework.Authentication;
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.Common.Contracts.MessageContracts;
using Jalbeno.WCF.MasterDataService.Contracts.ServiceContracts;
using Jalbeno.WCF.ProductionService.Contracts.DataContracts;
using Jalbeno.WCF.ProductionService.Contracts.ServiceContracts;
using Jalbeno.WCF.SchedulesService.Contracts.DataContracts;
using Jalbeno.WCF.SchedulesService.Contracts.MessageContracts;
using Jalbeno.WCF.SchedulesService.Contracts.ServiceContracts;
using Jalbeno.WebCore.Infrastructure.Authorization;
using Jalbeno.WebCore.Infrastructure.Cookies;
using Jalbeno.WebCore.Infrastructure.DataService;
using Jalbeno.WebCore.Properties;


namespace Jalbeno.WebCore.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using System.Linq;
    using Jalbeno.WebCore.Api.Data;
    using Season = Jalbeno.WCF.Common.Contracts.DataContracts.Season;
    using Jalbeno.WebCore.Models.Schedules;
    using Jalbeno.WebCore.Infrastructure;
    using Microsoft.AspNetCore.Mvc;

    /// <summary>
    /// Controller to manage schedules
    /// </summary>
    [AuthorizeJalbeno(JalbenoProduct.velmetraDispoWeb)]
    public class SchedulesController : Controller
    {
        /// <summary>
        /// Each action asks this provider for a service client tied to the current user's
        /// authentication, so no client is kept between requests.
        /// </summary>
        private readonly IServiceClientProvider m_serviceClientProvider;
        private readonly ICookieManager             m_cookieManager;
        private readonly IMapper m_mapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="SchedulesController"/> class
        /// </summary>
        /// <param name="serviceClientProvider">The service provider</param>
        /// <param name="cookieManager">The cookie manager</param>
        /// <param name="mapper">The mapper</param>
        public SchedulesController(
            IServiceClientProvider serviceClientProvider,
            ICookieManager         cookieManager,
            IMapper mapper)
        {
            m_serviceClientProvider = serviceClientProvider;
            m_cookieManager = cookieManager;
            m_mapper = mapper;
        }

        /// <summary>
        /// Gets the productions
        /// </summary>
        /// <param name="seasonId">The season id</param>
        /// <returns>The productions</returns>
        [HttpPost]
        public ActionResult GetProductions(int seasonId)
        {
            var serviceHelper = m_serviceClientProvider.GetServiceClient<IProductionService>(User.GetAuthentication());
            // The request filters productions by the single season passed in; if the response has
            // no Productions, the null-conditional leaves the result null and the action returns
            // JSON null.
            var result        = serviceHelper.Return(s => s.GetProductions(new GetProductionsRequest { Seasons = new[] { seasonId } }));
            // Only id and title are sent to the client, not the full production contract.
            var productions   = result.Productions?.Select(p => new Models.Schedules.Production { Id = p.ProductionId, Title = p.Title });
            return Json(productions);
        }

        /// <summary>
        /// The index page
        /// </summary>
        /// <returns>The view</returns>
        [NavigationMenuEntry(Icon = "fas fa-file-alt")]
        [Display(Name = nameof(Resources.SchedulesController_Index_Title), ResourceType = typeof(Resources), Order = 10)]
        public ActionResult Index()
        {
            var currentUser           = User.GetAuthentication();
            var masterDataServiceHelper = m_serviceClientProvider.GetServiceClient<IMasterDataService>(currentUser);
            var seasons               = masterDataServiceHelper.Return(c => c.GetAllSeasons());
            var scheduleServiceHelper = m_serviceClientProvider.GetServiceClient<ISchedulesService>(currentUser);
            var schedules             = scheduleServiceHelper.Return(s => s.GetSchedules());
            ViewBag.Title             = Resources.SchedulesController_Index_Title;
            ViewBag.Schedules         = schedules;
            ViewBag.Seasons           = seasons;
            // Starts as an empty list; it is filled further down only when the remembered schedule
            // requires a production and a season was found.
            ViewBag.Productions       = Array.Empty<Api.Data.Production>();
            ViewBag.Error             = string.Empty;
            var model                 = new ScheduleModel();
            Schedule? schedule = null;
            // The remembered schedule id is only applied if that id is still among the schedules
            // just loaded; otherwise model.ScheduleId keeps its default.
            var       id       = m_cookieManager.Get<int?>("Schedules_ScheduleId");
            if (id.HasValue)
            {
                schedule = schedules.FirstOrDefault(s => s.Id == id.Value);
                if (schedule != null)
                {
                    model.ScheduleId = id.Value;
                }
            }

            var              storedStart  = m_cookieManager.Get<DateTime?>("Schedules_Start");
            var              storedEnd  = m_cookieManager.Get<DateTime?>("Schedules_End");
            Season? season     = null;
            // Both dates must be stored for the cookie path; the season is then the one whose
            // period contains the stored start, and the stored end is not tested against it.
            if(storedStart.HasValue && storedEnd.HasValue)
            {
                 season     = seasons.FirstOrDefault(s => s.Period.Start <= storedStart.Value && s.Period.End >= storedStart.Value);
            }
            else
            {
                 // Without stored dates, the season containing today is used and its period bounds
                 // become the default start and end.
                 season     = seasons.FirstOrDefault(s => s.Period.Start <= DateTime.Today && s.Period.End >= DateTime.Today);
                 storedStart = season?.Period.Start;
                 storedEnd = season?.Period.End;
            }

            // If no season contained today, both dates are null here, so start and end fall back
            // to today and SeasonId becomes 0.
            model.Start  = storedStart ?? DateTime.Today;
            model.End  = storedEnd ?? DateTime.Today;
            model.SeasonId = season?.SeasonId ?? 0;
            // A stored format overrides the model's default only when the cookie holds a value.
            var format = m_cookieManager.Get<PrintFileFormat?>("Schedules_Format");
            if(format.HasValue)
            {
                model.Format = format.Value;
            }
            // Productions are only fetched when the schedule is found and requires one and a
            // season was found. For example, a stored production id of 42 is kept only if 42 is in
            // the season's list; otherwise ProductionId keeps its default.
            if (schedule is { IsProductionRequired: true} && season != null)
            {
                var productionServiceHelper = m_serviceClientProvider.GetServiceClient<IProductionService>(User.GetAuthentication());
                var productions   =productionServiceHelper.Return(c => c.GetProductions(new GetProductionsRequest { Seasons = new[] { season.SeasonId } }));
                // The service contracts are converted with the injected mapper into the view's
                // production type before being handed to the view.
                var productionsVM =  m_mapper.Map<Api.Data.Production[]>(productions.Productions);
                ViewBag.Productions = productionsVM;
                var productionId = m_cookieManager.Get<int?>("Schedules_ProductionId");
                if(productionId.HasValue && productionsVM.Any(p => p.ProductionId == productionId.Value)) 
                {
                    model.ProductionId = productionId.Value;
                }
            }
            return View(model);
        }

        /// <summary>
        /// Checks the parameter value and returns the corresponding date, offset to today if a number is provided.
        /// </summary>
        /// <param name="value">The value to parse</param>
        /// <returns>The parsed date</returns>
        [NonAction]
        private static DateTime? ParseDateOrOffsetString(string? value)
        {
            // Null or empty input yields null, which GetSchedule treats as a reason to return an
            // empty result.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            const string format = "yyyy-MM-dd";
            // The integer test runs first, so a bare number is always a day offset: "-1" gives
            // yesterday and "3" gives three days from today.
            if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var offset))
            {
                return DateTime.Today.AddDays(offset);
            }

            // Anything that is neither an integer nor exactly yyyy-MM-dd in the invariant culture
            // yields null.
            return DateTime.TryParseExact(value, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var result)
                       ? result
                       : null;
        }

        /// <summary>
        /// Gets the schedule as PDF
        /// </summary>
        /// <param name="scheduleId">The id of the schedule</param>
        /// <param name="start">The start date, yyyy-MM-dd format or a number to add the number of days to the current date</param>
        /// <param name="end">The end date, yyyy-MM-dd format or a number to add the number of days to the current date</param>
        /// <param name="format">The format to use for the schedule</param>
        /// <param name="productionId">The id of the production</param>
        /// <returns>The action result</returns>
        [HttpGet]
        public ActionResult GetSchedule(string scheduleId, string? start, string? end, PrintFileFormat? format, int? productionId)
        {
            // A missing end means a single day. For example, start "0" with no end gives today to
            // today.
            if (string.IsNullOrEmpty(end))
            {
                end = start;
            }

            var fromDate = ParseDateOrOffsetString(start);
            var toDate = ParseDateOrOffsetString(end);
            // An unparseable or missing date produces an empty response rather than an error page.
            if (fromDate == null || toDate == null)
            {
                return new EmptyResult();
            }

            var serviceHelper = m_serviceClientProvider.GetServiceClient<ISchedulesService>(User.GetAuthentication());
            // The schedule is fetched by its id; an unknown id returns null and leads to an empty
            // response.
            var schedule = serviceHelper.Return(s => s.GetSchedule(scheduleId));
            if (schedule == null)
            {
                return new EmptyResult();
            }

            // A missing production id is sent as 0, and a missing format as the enum's default
            // value.
            var request = new CreateScheduleMessage
                              {
                                  CreateScheduleParameter = new CreateScheduleParameter
                                                                {
                                                                    Schedule  = schedule,
                                                                    Start     = fromDate.Value,
                                                                    End       = toDate.Value,
                                                                    ProductionId = productionId ?? 0,
                                                                    Format = format.GetValueOrDefault()
                                                                },
                              };
            var fileResult = serviceHelper.Return(s => s.CreateSchedule(request));
            var metaData   = fileResult.CreateFileResultMetaData;
            // A failed creation returns an empty response with no message, unlike the POST Index,
            // which shows the service's message.
            return metaData.OperationResult.Success
                       ? File(fileResult.FileByteStream, metaData.FileMetaData.FileType, metaData.FileMetaData.FileName)
                       : new EmptyResult();
        }

        /// <summary>
        /// Posts the schedule PDF
        /// </summary>
        /// <param name="model">The model</param>
        /// <returns>The view</returns>
        [HttpPost]
        public ActionResult Index(ScheduleModel model)
        {
            var currentUser           = User.GetAuthentication();
            var masterDataServiceHelper        = m_serviceClientProvider.GetServiceClient<IMasterDataService>(currentUser);
            var seasons   = masterDataServiceHelper.Return(c => c.GetAllSeasons());
            var serviceHelper = m_serviceClientProvider.GetServiceClient<ISchedulesService>(currentUser);
            var schedules     = serviceHelper.Return(s => s.GetSchedules());
            // The submitted id is looked up in the full schedule list; an id not in it adds a
            // model error instead of reaching the service.
            var schedule      = schedules.FirstOrDefault(p => p.Id == model.ScheduleId);
            if (schedule == null)
            {
                ModelState.AddModelError(nameof(ScheduleModel.ScheduleId), Resources.SchedulesController_Index_InvalidScheduleId);
            }

            // Only a start after the end is rejected; equal dates are allowed and give a one-day
            // schedule.
            if (model.Start > model.End)
            {
                ModelState.AddModelError(nameof(ScheduleModel.Start), Resources.SchedulesController_Index_InvalidPeriod);
            }

            // When any check fails, including errors from model binding, the form is shown again
            // with the lists it needs and no file is created.
            if (!ModelState.IsValid)
            {
                ViewBag.Schedules = schedules;
                ViewBag.Seasons   = seasons;
                ViewBag.Error     = string.Empty;
                ViewBag.Title = Resources.SchedulesController_Index_Title;
                return View(nameof(Index), model);
            }

            // The null-forgiving operator holds because a null schedule adds a model error and
            // returns above. Only the date parts are stored, so the GET Index restores dates
            // without a time of day.
            m_cookieManager.Set("Schedules_ScheduleId", schedule!.Id);
            m_cookieManager.Set("Schedules_Start", model.Start.Date);
            m_cookieManager.Set("Schedules_End", model.End.Date);
            m_cookieManager.Set("Schedules_ProductionId", model.ProductionId);
            m_cookieManager.Set("Schedules_Format", model.Format);

            // The model's dates are sent as submitted, including any time part, while the cookies
            // above keep only the date.
            var request = new CreateScheduleMessage
                              {
                                  CreateScheduleParameter = new CreateScheduleParameter
                                                                {
                                                                    Schedule  = schedule,
                                                                    Start     = model.Start,
                                                                    End       = model.End,
                                                                    ProductionId = model.ProductionId,
                                                                    Format    = model.Format
                                                                },
                              };
            var fileResult = serviceHelper.Return(s => s.CreateSchedule(request));
            var metaData   = fileResult.CreateFileResultMetaData;
            if (metaData.OperationResult.Success)
            {
                return File(fileResult.FileByteStream, metaData.FileMetaData.FileType, metaData.FileMetaData.FileName);
            }

            ViewBag.Schedules = schedules;
            ViewBag.Seasons   = seasons;
            // The service's own message is shown when it gives one; otherwise the failure is
            // reported with the permission-denied text.
            ViewBag.Error     = string.IsNullOrEmpty(metaData.OperationResult.Message) ? Resources.SchedulesController_PermissionToCreateScheduleDenied : metaData.OperationResult.Message;
            ViewBag.Title = Resources.SchedulesController_Index_Title;
            return View(nameof(Index), model);
        }
    }
}
