/*
 * Serves an orchestra schedule page: Index builds the starting period and orchestra, and the page
 * then posts back to load rendered schedule HTML, refresh single cells, edit casts, manage filters
 * and print. Each action that reaches the backend gets a department-schedule service client bound
 * to the caller's authentication, using Return for calls that yield a value and Use for calls that
 * only act. GetScheduleDataContent stores the chosen period and orchestra in cookies, and Index
 * reads them back on the next visit. Partial views are rendered to strings and sent as JSON so the
 * client can replace page fragments in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Jalbeno.Framework;
using Jalbeno.Framework.Authentication;
using Jalbeno.Framework.ServiceProxy;
using Jalbeno.Framework.Tools;
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts;
using Jalbeno.WCF.DepartmentScheduleService.Contracts.MessageContracts;
using Jalbeno.WCF.DepartmentScheduleService.Contracts.ServiceContracts;
using Jalbeno.WebCore.Api.Data;
using Jalbeno.WebCore.Infrastructure;
using Jalbeno.WebCore.Infrastructure.Authorization;
using Jalbeno.WebCore.Infrastructure.Cookies;
using Jalbeno.WebCore.Infrastructure.DataService;
using Jalbeno.WebCore.Models.Orchestra;
using Jalbeno.WebCore.Properties;
using Microsoft.AspNetCore.Mvc;

namespace Jalbeno.WebCore.Controllers
{
    /// <summary>
    /// The class-level attribute applies this product check to every action below.
    /// </summary>
    [AuthorizeJalbeno(JalbenoProduct.theaOrchesterWeb)]
    public class OrchestraController : Controller
    {
        /// <summary>
        /// Each action asks this provider for its own client with the current user's authentication
        /// instead of keeping one in a field.
        /// </summary>
        private readonly IServiceClientProvider m_serviceClientProvider;
        private readonly IViewRenderService m_viewRenderService;
        /// <summary>
        /// Holds the last-used period and orchestra across visits: GetScheduleDataContent writes
        /// them and Index reads them.
        /// </summary>
        private readonly ICookieManager m_cookieManager;

        public OrchestraController(IServiceClientProvider serviceClientProvider, IViewRenderService viewRenderService, ICookieManager cookieManager)
        {
            m_serviceClientProvider = serviceClientProvider;
            m_viewRenderService = viewRenderService;
            m_cookieManager = cookieManager;
        }

        [NavigationMenuEntry(Icon = "fas fa-music")]
        [Display(Name = nameof(OrchestraController) + "_" + nameof(Index) + "_Title",
            ResourceType = typeof(Resources), Order = 25)]
        public ActionResult Index()
        {
            var departmentScheduleServiceClient = m_serviceClientProvider.GetServiceClient<IDepartmentScheduleService>(
                User.GetAuthentication());
            var departments = departmentScheduleServiceClient.Return(s => s.GetDepartmentsUserCanReadOrWrite());
            // Only id/name pairs go to the view for the orchestra selector; the full department
            // list is kept to validate the remembered orchestra id.
            var orchestras = departments.Select(o => new {id = o.DepartmentId, name = o.Name}).ToList();

            // .Date drops any time part, so the period is compared and used as whole days.
            var start = m_cookieManager.Get<DateTime?>("Orchestra_Start")?.Date;
            var end = m_cookieManager.Get<DateTime?>("Orchestra_End")?.Date;
            var orchestraId = m_cookieManager.Get<int?>("Orchestra_OrchestraId");
            // A remembered period is reused only when both ends exist and start is not after end;
            // otherwise both are dropped, e.g. a start on a Friday with an end on the Monday
            // before falls back to the default week.
            if (!start.HasValue || !end.HasValue || start.Value > end.Value)
            {
                start = null;
                end = null;
            }
            // A remembered orchestra the user can no longer read or write is discarded, so the
            // page falls back to the first permitted department instead.
            if (orchestraId.HasValue && departments.All(o => o.DepartmentId != orchestraId.Value))
                orchestraId = null;
            
            // Defaults run from a Monday to a Sunday around today as computed by ts_DateTime; with
            // no permitted departments FirstOrDefault gives 0 as the orchestra id.
            var model = new OrchestraDispoParameter()
            {
                Start = start ?? ts_DateTime.GetLastWeekday(DateTime.Today, DayOfWeek.Monday),
                End = end ?? ts_DateTime.GetNextWeekday(DateTime.Today, DayOfWeek.Sunday),
                OrchestraId = orchestraId ?? departments.Select(o => o.DepartmentId).FirstOrDefault()
            };

            ViewBag.Title = Resources.OrchestraController_Index_Title;
            ViewBag.Orchestras = orchestras;
            return View(model);
        }

        [HttpPost]
        public async Task<ActionResult> GetScheduleDataContent(int orchestraId, DateTime start, DateTime end)
        {
            bool contractFilterEnabled = false;
            DepartmentScheduleData data = null;
            
            var departmentScheduleServiceClient = m_serviceClientProvider.GetServiceClient<IDepartmentScheduleService>(
                User.GetAuthentication());
            // Both service calls run inside one Use callback, and their results leave it through
            // the captured locals declared above.
            departmentScheduleServiceClient.Use(s =>
            {
                contractFilterEnabled = s.GetProductionContractFilterEnabled();
                data = s.GetScheduleData(orchestraId, new Period
                {
                    Start = start,
                    End = end
                });
            });
            
            // The partial view is rendered server-side and wrapped as { content } for the client
            // to insert.
            var content = await m_viewRenderService.RenderToStringAsync(this, "_OrchestraScheduleData", data);
            var resultData = new { content };

            // Save last selected values as cookies.
            m_cookieManager.Set("Orchestra_Start", start.Date);
            // The cookies are written only after the data was loaded and rendered, so a request
            // that throws leaves the previous selection for Index.
            m_cookieManager.Set("Orchestra_End", end.Date);
            m_cookieManager.Set("Orchestra_OrchestraId", orchestraId);

            return Ok(resultData);
        }

        [HttpPost]
        public ActionResult GetUpdatedCellContent(int contractId, int activityId, int orchestraId, DateTime start, DateTime end)
        {
            // Update schedule data.
            var departmentScheduleServiceClient = m_serviceClientProvider.GetServiceClient<IDepartmentScheduleService>(
                User.GetAuthentication());
            // Reloads schedule data for just this contract over the shown period, so only the
            // changed cell and the cells derived from it need re-rendering.
            DepartmentScheduleData data = departmentScheduleServiceClient.Return(s =>
                s.GetScheduleDataForContract(contractId, new Period {Start = start, End = end }));
            // First throws if the contract is missing from the returned data.
            ContractData contract = data.Contracts.First(c => c.ContractId == contractId);
            // Flattens all day column sets and takes the first column bound to the given activity;
            // columns without an Activity are skipped, and First throws if none matches.
            ActivityOrPeriodColumn column = 
                    data.DayColumns.SelectMany(dayColumnSet => dayColumnSet.Columns, (dayColumnSet, dayColumn) => new {dayColumnSet, dayColumn })
                        .Where(b => b.dayColumn.Activity != null && b.dayColumn.Activity.ActivityId == activityId)
                        .Select(b => b.dayColumn)
                        .First();
            // Cells are keyed by the (column, contract) pair; when no entry exists, cellData stays
            // null and is passed to the view as is.
            data.ScheduledData.TryGetValue(Tuple.Create(column, contract), out var cellData);

            // Render new cell content.
            var cellContent = m_viewRenderService.RenderToStringAsync(this, "_CastCellInnerContent", cellData).GetAwaiter().GetResult();
            // Keys are element ids built below, e.g. contract 12 and formula 3 give "fr-12-3"; the
            // client uses them to replace each formula result in this contract's row.
            var formulaResultCellContents = new Dictionary<string, string>();
            foreach (Formula formula in data.Formulas)
            {
                var formulaContract = Tuple.Create(contract, formula);
                            
                // A formula with no stored result for this contract is rendered with an empty
                // value, so its cell is blanked rather than left with old content.
                FormulaResultModel model = data.FormulaResults.TryGetValue(formulaContract, out var result)
                    ? new FormulaResultModel {Contract = contract, Formula = formula, Result = result}
                    : new FormulaResultModel {Contract = contract, Formula = formula, Result = new FormulaResult {Value = string.Empty} };

                string id = $"fr-{contract.ContractId}-{formula.Id}";
                string content = m_viewRenderService.RenderToStringAsync(this, "_FormulaResultCellInnerContent", model).GetAwaiter().GetResult();
                formulaResultCellContents.Add(id, content);
            }
            // Needs are keyed by (activity id, instrument work area id); when none is recorded
            // TryGetValue leaves needs at 0.
            data.WorkAreaNeeds.TryGetValue(Tuple.Create(column.Activity.ActivityId, contract.WorkArea.WorkAreaId), out int needs);
            // The sum cell model gets all contracts and the full data so the instrument's cast sum
            // for this activity can be recomputed.
            var castSumModel = new CastSumCellModel
            {
                ActivityCellModel = new ActivityCellModel
                {
                    ActivityOrPeriod = column
                },
                Contracts = data.Contracts,
                Instrument = contract.WorkArea,
                ScheduleData = data,
                Needs = needs
            };
            // Sent back so the client knows which instrument's sum cell to replace.
            var castSumInstrumentId = contract.WorkArea.WorkAreaId;
            string castSumContent = m_viewRenderService.RenderToStringAsync(this, "_CastSumCellInnerContent", castSumModel).GetAwaiter().GetResult();

            // Return result
            var resultData = new
            {
                content = cellContent,
                formulaResults = formulaResultCellContents,
                castSum = new
                {
                    InstrumentId = castSumInstrumentId,
                    content = castSumContent

                }
            };
            return Json(resultData);
        }

        [HttpPost]
        public ActionResult AddCast(AddCastData data)
        {
            var departmentScheduleServiceClient = m_serviceClientProvider.GetServiceClient<IDepartmentScheduleService>(
                User.GetAuthentication());
            // The add is checked first; on failure the service message is returned with success
            // false and nothing is added.
            OperationResult canAdd = departmentScheduleServiceClient.Return(s =>
                s.CanAddCast(data.ActivityId, data.ContractId, data.RoleId));
            if (!canAdd.Success)
                return Json(new {success = false, message = canAdd.Message});
            
            // AddCast takes the role before the contract, unlike CanAddCast, so the arguments are
            // ordered differently here.
            departmentScheduleServiceClient.Use(s => s.AddCast(data.ActivityId, data.RoleId, data.ContractId));
            var resultData = new {success = true};
            return Json(resultData);
        }

        [HttpPost]
        public ActionResult GetCastableRoles(GetCastableRolesData data)
        {
            // returns empty list if activity or contract not defined
            if (data.ActivityId == 0 || data.ContractId == 0)
                return Json(new CastableRole[]{});
            
            var departmentScheduleServiceClient = m_serviceClientProvider.GetServiceClient<IDepartmentScheduleService>(
                User.GetAuthentication());
            // Role list for the contract and activity, serialized directly as the JSON array.
            CastableRole[] castableRoles = departmentScheduleServiceClient.Return(s =>
                s.GetCastableRoles(data.ContractId, data.ActivityId));
            return Json(castableRoles);
        }

        [HttpPost]
        public ActionResult GetCast(GetCastData data)
        {
            // returns empty list if activity or contract not defined
            if (data.ActivityId == 0 || data.ContractId == 0)
                return Json(new CastableRole[]{});
            
            var departmentScheduleServiceClient = m_serviceClientProvider.GetServiceClient<IDepartmentScheduleService>(
                User.GetAuthentication());
            Cast[] casts = departmentScheduleServiceClient.Return(s => s.GetCast(data.ActivityId, data.ContractId));
            // Casts are projected to lower-camel names with their read-only flag for the client.
            var castData = casts.Select(c => new {castId = c.CastId, roleName = c.RoleName, isReadOnly = c.IsReadOnly }).ToArray();
            return Json(castData);
        }

        [HttpPost]
        public ActionResult DeleteCast(int castId, int contractId)
        {
            var departmentScheduleServiceClient = m_serviceClientProvider.GetServiceClient<IDepartmentScheduleService>(
                User.GetAuthentication());
            // Same check-then-act pattern as AddCast: a failed check returns its message and skips
            // the delete.
            OperationResult canDelete = departmentScheduleServiceClient.Return(s =>
                s.CanDeleteCast(castId, contractId));
            if (!canDelete.Success)
                return Json(new {success = false, message = canDelete.Message});
            
            departmentScheduleServiceClient.Use(s => s.DeleteCast(castId, contractId));
            
            var resultData = new {success = true};
            return Json(resultData);
        }
        
        [HttpPost]
        public ActionResult GetFilterSettings(int orchestraId)
        {
            var departmentScheduleServiceClient = m_serviceClientProvider.GetServiceClient<IDepartmentScheduleService>(
                User.GetAuthentication());
            // The requested id is checked against the departments the user may read or write;
            // unknown or inaccessible ids get a not-found error with the id formatted into the
            // message.
            var departments = departmentScheduleServiceClient.Return(s => s.GetDepartmentsUserCanReadOrWrite());

            var department = departments.FirstOrDefault(o => o.DepartmentId == orchestraId);
            if (department == null)
                return ApiErrorResult.NotFound(string.Format(Resources.OrchestraController_GetFilterSettings_InvalidId,
                    orchestraId));

            var filterSettings = new OrchestraFilterModel
            {
                Orchestra = new OrchestraFilterModel.OrchestraDTO
                {
                    Id = department.DepartmentId,
                    Name = department.Name
                },
                Instruments = departmentScheduleServiceClient
                    .Return(s => s.GetWorkareaFilter(orchestraId))
                    .Select(i => new OrchestraFilterModel.CheckedInstrumentDTO
                    {
                        Id = i.WorkAreaId,
                        Name = i.WorkAreaName,
                        IsChecked = i.IsSelected
                    })
                    .ToArray(),
                ProductionContractFilterEnabled = departmentScheduleServiceClient.Return(s => s.GetProductionContractFilterEnabled())
            };
            return Ok(filterSettings);
        }

        /// <summary>
        /// Tell the web api whats schould be filtered
        /// </summary>
        /// <param name="orchestraId">Id of the department / orchestra, wich filter setting should be overwritten</param>
        /// <param name="visibleInstrumentIds">
        /// array of ids of all workAreas, that schould be displayed in the department.
        /// </param>
        /// <param name="productionContractFilterEnabled">If this is true, the department contract filter is active - otherwise not </param>
        [HttpPost]
        [Produces("application/json")]
        public ActionResult SetFilterSettings(int orchestraId, int[] visibleInstrumentIds, bool productionContractFilterEnabled)
        {
            var departmentScheduleServiceClient = m_serviceClientProvider.GetServiceClient<IDepartmentScheduleService>(
                User.GetAuthentication());

            // The work area filter is saved per orchestra; if this call throws, the contract
            // filter flag below is not changed.
            departmentScheduleServiceClient.Use(s => { s.SaveWorkAreaFilter(orchestraId, visibleInstrumentIds); });
            departmentScheduleServiceClient.Use(s =>
            {
                // This flag takes no orchestra id, so it is set independently of the department
                // whose work area filter was just saved.
                s.SetProductionContractFilterEnabled(productionContractFilterEnabled);
            });
            return Ok();
        }

        /// <summary>
        /// Has no HttpPost attribute, unlike the other actions besides Index, so a plain link can
        /// request the file.
        /// </summary>
        public ActionResult PrintCast(int department, DateTime start, DateTime end, PrintFileFormat? format)
        {
            var departmentScheduleServiceClient = m_serviceClientProvider.GetServiceClient<IDepartmentScheduleService>(
                User.GetAuthentication());

            var request = new PrintCastRequest
            {
                PrintCastParameter = new PrintCastParameter
                {
                    DepartmentId = department,
                    Start = start,
                    End = end,
                    FileFormat = format.GetValueOrDefault()
                }
            };

            var result =departmentScheduleServiceClient.Return(s => s.PrintCast(request));

            CreateFileResultMetaData fileResult = result.CreateFileResultMetaData;
            Stream fileStream = result.FileByteStream;
            
            // The stream and the content type and file name from the service metadata are passed
            // to a file result, which writes the stream to the response and disposes it.
            return File(fileStream, fileResult.FileMetaData.FileType, fileResult.FileMetaData.FileName);
        }
    }
}
