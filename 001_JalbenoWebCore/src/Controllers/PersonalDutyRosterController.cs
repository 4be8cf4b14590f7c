/*
 * Shows and edits the signed-in person's duty roster. A period string such as a year with a week
 * or month number is turned into a date range. The duty roster service is queried for that range,
 * and the entries are rendered server-side into HTML fragments returned as JSON. Edits arrive as
 * JSON value strings that are merged into local RosterEntry or ShiftEntry models, validated with
 * TryValidateModel, converted to service DTOs and saved; saved DTOs are mapped back through
 * CreateRosterEntry and CreateShift. Each service call obtains its client from
 * IServiceClientProvider with the current user's authentication. Absent and account shift types
 * are cached in memory per person and week.
 */
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Mvc;

using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Caching.Memory;

using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;

using Jalbeno.Framework;
using Jalbeno.Framework.Authentication;
using Jalbeno.Framework.ServiceProxy;
using Jalbeno.Framework.Tools;
using Jalbeno.WCF.Common.Contracts.FaultContracts;
using Jalbeno.WebCore.Api.Data;
using Jalbeno.WebCore.Infrastructure;
using Jalbeno.WebCore.Infrastructure.Authorization;
using Jalbeno.WebCore.Infrastructure.DataService;
using Jalbeno.WebCore.Infrastructure.Extensions;
using Jalbeno.WebCore.Models.PersonalDutyRoster;
using Jalbeno.WebCore.Properties;

using DutyRosterService = Jalbeno.WCF.DutyRosterService.Contracts.DataContracts;
using Period = Jalbeno.WCF.Common.Contracts.DataContracts.Period;

namespace Jalbeno.WebCore.Controllers
{
    [AuthorizeJalbeno("ContactRequired")]
    [AuthorizeJalbeno(JalbenoProduct.velmetraPersoWeb)]
    public class PersonalDutyRosterController : Controller
    {
        /// <summary>
        /// Holds only the shift type arrays built in GetShiftsByCurrentPerson.
        /// </summary>
        private readonly IMemoryCache m_memoryCache;
        private readonly IServiceClientProvider m_serviceClientProvider;
        private readonly IViewRenderService m_viewRenderService;
        private readonly string c_cacheKey = "RosterEntry:";

        public PersonalDutyRosterController(IMemoryCache memoryCache, IServiceClientProvider serviceClientProvider, IViewRenderService viewRenderService)
        {
            m_memoryCache = memoryCache;
            m_serviceClientProvider = serviceClientProvider;
            m_viewRenderService = viewRenderService;
        }

        [NavigationMenuEntry(Icon = "fas fa-clock")]
        [Display(Name = "PersonalDutyRosterController_Index_Title", ResourceType = typeof(Resources), Order = 5)]
        public async Task<ActionResult> Index(string yearWeek = null)
        {
            // The default is the current month, with the month padded to two digits (for example
            // "-M03"), so ParseWeek can read it from positions 6 and 7.
            if (string.IsNullOrEmpty(yearWeek))
            {
                yearWeek = $"{DateTime.Today.Year}-M{DateTime.Today.Month:00}";
            }

            ViewBag.Title = Resources.PersonalDutyRosterController_Index_Title;

            return View("Index", yearWeek);
        }

        [HttpPost]
        public async Task<ActionResult> GetDutyRosterTable(string periodString)
        {
            // Without a period, the year and week that GetYearWeek gives for the day 20 days
            // before today are used, formatted with "W" and a two-digit week so ParseWeek
            // recognises it.
            if (string.IsNullOrEmpty(periodString))
            {
                var yw = DateTime.Today.AddDays(-20).GetYearWeek();
                periodString = $"{yw.Year}-W{yw.Week:00}";
            }

            var period = ParseWeek(periodString);

            // The parsed range is copied into the service's own Period type; the model keeps the
            // original range for the view.
            var servicePeriod = new Period
            {
                Start = period.Start,
                End = period.End
            };

            // Shifts are keyed by date, each list keeping the order GetShiftEntriesByPeriod
            // yields. Days whose roster entry has no shifts still get a key, because a placeholder
            // shift is produced for them.
            var model = new PersonalDutyRosterModel
            {
                Period = period,
                Shifts = GetShiftEntriesByPeriod(servicePeriod).GroupBy(n => n.Date).ToDictionary(n => n.Key, n => n.ToList())
            };

            // The table is returned as an HTML string inside a JSON object under "data", for the
            // client to insert.
            var html = await m_viewRenderService.RenderToStringAsync(this, "_DutyRosterTable", model);

            return this.Ok(
                new
                {
                    data = html
                });
        }

        public async Task<ActionResult> EditShift(string key)
        {
            var shiftKey = new ShiftKey(key);

            // IsValid, DutyRosterId, IsNew and ShiftIndex all come from parsing the key string.
            if (!shiftKey.IsValid)
            {
                return BadRequest();
            }

            RosterEntry? rosterEntry = null;

            // A DutyRosterId of 0 means no roster entry exists yet, so rosterEntry stays null.
            if (shiftKey.DutyRosterId != 0)
            {
                rosterEntry = await GetRosterEntry(shiftKey.DutyRosterId);
            }

            ShiftEntry shift;

            if (shiftKey.IsNew)
            {

                // Without a roster entry, a blank editable shift is created for the key's date
                // with contract 0 and no explicit key.
                if (rosterEntry == null)
                {
                    shift = new ShiftEntry(0, shiftKey.Date)
                    {
                        IsEditable = true
                    };
                }
                else
                {
                    // The new key is built from the prefix, the entry id and the current shift
                    // count, ending in "*". For example, entry 57 with two shifts gives prefix +
                    // "57-2*", the index the new shift would take.
                    var newKey = $"{ShiftEntry.c_Prefix}{rosterEntry.RosterEntryId}-{rosterEntry.ShiftEntries.Length}*";

                    shift = new ShiftEntry(rosterEntry.ContractId, rosterEntry.Date, newKey)
                    {
                        IsEditable = true
                    };
                }
            }
            else if (shiftKey.ShiftIndex >= rosterEntry.ShiftEntries.Length)
            {
                shift = rosterEntry.ShiftEntries[^1];
            }
            else
            {
                shift = rosterEntry.ShiftEntries[shiftKey.ShiftIndex];
            }

            return PartialView(shift);
        }

        [HttpGet]
        public IActionResult GetShiftsByCurrentPerson(DataSourceLoadOptions loadOptions, string weekString)
        {
            // Without a person id on the user, the request is answered with 401 rather than an
            // empty list.
            var personId = this.User.GetPersonId();

            if (!personId.HasValue)
            {
                return this.Unauthorized();
            }

            var week = ParseWeek(weekString);
            // The key combines person id and both week bounds as yyyyMMdd, so each person and week
            // has its own cache slot.
            var cacheKey = $"{nameof(ShiftType)}personId:{personId.Value}week:{week.Start:yyyyMMdd}-{week.End:yyyyMMdd}";

            // On a cache miss, the master data service is asked for the week's shift types. They
            // are mapped to ShiftType, sorted by id and stored for ten minutes from now.
            if (!m_memoryCache.TryGetValue(cacheKey, out ShiftType[]? shiftTypeArray))
            {
                var serviceProxy = m_serviceClientProvider.GetServiceClient<WCF.MasterDataService.Contracts.ServiceContracts.IMasterDataService>(this.User.GetAuthentication());

                shiftTypeArray = serviceProxy
                    .Return(
                        s => s.GetAbsentAndAccountShiftTypesByPerson(
                                                new Period
                                                {
                                                    Start = week.Start,
                                                    End = week.End
                                                },
                                                personId.Value))
                    .Select(o =>
                    new ShiftType
                    {
                        ShiftId = o.ShiftTypeId,
                        Name = o.Name
                    })
                    .OrderBy(n => n.ShiftId)
                    .ToArray();

                m_memoryCache.Set(cacheKey, shiftTypeArray, new TimeSpan(0, 10, 0));
            }

            // DataSourceLoader applies the client's DevExtreme filter, sort and paging options to
            // the array before it is serialised.
            return new JsonResult(DataSourceLoader.Load(shiftTypeArray, loadOptions));
        }

        [HttpGet]
        public async Task<RosterEntry?> GetRosterEntry(int id)
        {
            // There is no await in the body, so the returned task is already complete when the
            // method returns.
            var serviceProxy = m_serviceClientProvider.GetServiceClient<WCF.DutyRosterService.Contracts.ServiceContracts.IDutyRosterService>(this.User.GetAuthentication());

            var entry = serviceProxy
                .Return(n => n.GetDutyRosterEntriesById(id));

            var rosterEntry = CreateRosterEntry(entry);

            return rosterEntry;
        }

        /// <summary>
        /// Returns an unsaved entry with id and contract left at their defaults and an empty shift
        /// array, so callers can read Length safely.
        /// </summary>
        public RosterEntry GetNewRosterEntry(DateTime date)
        {
            return new RosterEntry
            {
                Date = date,
                ShiftEntries = Array.Empty<ShiftEntry>()
            };
        }

        [HttpGet]
        public ShiftEntry[] GetShiftEntriesByRosterId(int id)
        {
            // Same lookup and mapping as GetRosterEntry, but only the mapped shifts are returned.
            var serviceProxy = m_serviceClientProvider.GetServiceClient<WCF.DutyRosterService.Contracts.ServiceContracts.IDutyRosterService>(this.User.GetAuthentication());

            var entry = serviceProxy
                .Return(n => n.GetDutyRosterEntriesById(id));

            var rosterEntry = CreateRosterEntry(entry);

            return rosterEntry.ShiftEntries;
        }

        /// <summary>
        /// Lazy iterator: every enumeration calls GetDutyRoster, and therefore the service, again.
        /// Blocking on Result returns at once because GetDutyRoster contains no await.
        /// </summary>
        private IEnumerable<ShiftEntry> GetShiftEntriesByPeriod(Period period)
        {
            foreach (var entry in GetDutyRoster(period).Result)
            {
                // A roster entry with no shifts still yields one placeholder shift for its date.
                // It carries the entry's editability and status, so the day can be rendered as a
                // row.
                if (entry.ShiftEntries.Length == 0)
                {
                    yield return new ShiftEntry(entry.ContractId, entry.Date)
                    {
                        IsEditable = entry.IsEditable,
                        StatusName = entry.StatusName
                    };
                }
                else
                {
                    foreach (var shift in entry.ShiftEntries)
                        yield return shift;
                }
            }
        }

        /// <summary>
        /// get all duty roster entries for current person
        /// </summary>
        /// <param name="period">
        /// zeit period
        /// </param>
        /// <returns></returns>
        [HttpGet]
        public async Task<IEnumerable<RosterEntry>> GetDutyRoster(Period period)
        {
            // Without a person id, an empty list is returned, so table rendering shows no rows
            // instead of failing.
            var personId = this.User.GetPersonId();

            if (!personId.HasValue)
            {
                return new List<RosterEntry>(0);
            }

            var serviceProxy = m_serviceClientProvider.GetServiceClient<WCF.DutyRosterService.Contracts.ServiceContracts.IDutyRosterService>(this.User.GetAuthentication());

            var entries = serviceProxy
                .Return(n => n.GetDutyRosterEntriesByPerson(
                    new Period
                    {
                        Start = period.Start,
                        End = period.End
                    },
                    personId.Value, true));

            // CreateRosterEntry copies each entry's status name onto all of its shifts.
            var rosterEntries = entries
                .Select(CreateRosterEntry)
                .ToList();

            return rosterEntries;
        }

        [HttpPost]
        public async Task<IActionResult> InsertShift(string values, DateTime date, int contractId, int dutyRosterId)
        {
            if (string.IsNullOrEmpty(values))
            {
                return BadRequest();
            }

            // The key is set before the JSON is merged. Replace handling lets any property named
            // in values, including settable keys and ids, overwrite the defaults given here.
            var se = new ShiftEntry(contractId, date, $"{ShiftEntry.c_Prefix}{dutyRosterId}-*")
            {
                IsEditable = true
            };

            JsonConvert.PopulateObject(values, se, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });


            // The target entry comes first from dutyRosterId, then from a RosterEntryId supplied
            // in the JSON. Otherwise a new entry is built from the date and contract parameters,
            // falling back to the shift's own values when those are default.
            RosterEntry rosterEntry;
            if (dutyRosterId != 0)
            {
                rosterEntry = await GetRosterEntry(dutyRosterId);
            }
            else if (se.RosterEntryId.HasValue)
            {
                rosterEntry = await GetRosterEntry(se.RosterEntryId.Value);
            }
            else
            {
                rosterEntry = new RosterEntry
                {
                    Date = date == default ? se.Date : date,
                    ContractId = contractId == 0 ? se.ContractId : contractId
                };
            }


            // A freshly built RosterEntry may have no shift array. Otherwise Union drops a
            // duplicate according to ShiftEntry equality, and the shifts are re-sorted by start
            // time.
            if (rosterEntry.ShiftEntries == null)
            {
                rosterEntry.ShiftEntries = new ShiftEntry[] { se };
            }
            else
            {
                rosterEntry.ShiftEntries = rosterEntry.ShiftEntries.Union(new[] { se }).OrderBy(n => n.Start).ToArray();
            }

            // The whole entry, not just the new shift, is validated and saved; on success the
            // saved entry is returned as JSON.
            var changesResult = SaveEntry(rosterEntry);
            if (!changesResult.Success)
            {
                return BadRequest(changesResult.Message);
            }

            return Json(changesResult.ReturnValue);
        }

        public async Task<IActionResult> Put(int key, string values)
        {
            // Loads the stored entry and merges the client's changes into it before validation.
            var entry = await GetChanges(key, values);

            if (!TryValidateModel(entry))
            {
                return BadRequest(ModelState.GetFullErrorMessage());
            }

            var serviceProxy = m_serviceClientProvider.GetServiceClient<WCF.DutyRosterService.Contracts.ServiceContracts.IDutyRosterService>(this.User.GetAuthentication());

            var dutyRosterEntryDTO = serviceProxy
                .Return(n => n.SaveDutyRosterEntry(CreateDutyRosterEntry(entry)));

            // Success is judged only by the service returning a non-null DTO; the saved data is
            // not sent back.
            if (dutyRosterEntryDTO != null)
            {
                return Ok();
            }

            return BadRequest();
        }

        [HttpPost]
        public async Task<ActionResult> PostShiftView(string key, string values)
        {
            if (string.IsNullOrEmpty(values))
            {
                return BadRequest();
            }

            var newShift = new ShiftEntry
            {
                IsEditable = true
            };

            JsonConvert.PopulateObject(values, newShift, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });


            // Without a contract, the contract of the first shift the service reports for this
            // person on that date is used. This requires a signed-in person and at least one shift
            // returned for the day.
            if (!newShift.ContractId.HasValue || newShift.ContractId == 0)
            {
                var serviceProxy = m_serviceClientProvider.GetServiceClient<WCF.DutyRosterService.Contracts.ServiceContracts.IDutyRosterService>(this.User.GetAuthentication());

                var personId = this.User.GetPersonId();
                var datePeriod = new Period { Start = newShift.Date, End = newShift.Date };
                var shiftEntry = serviceProxy
                                            .Return(n => n.GetShiftsByPerson(datePeriod, personId.Value, true))
                                            .First();

                newShift.ContractId = shiftEntry.ContractId;
            }

            // SaveShift validates first, so a validation failure yields Success false and ends in
            // 400 below.
            var changesResult = SaveShift(newShift);


            if (changesResult.Success)
            {
                // After saving, the whole day is re-read so every row of that date is re-rendered
                // with fresh data.
                var period = new Period
                {
                    Start = changesResult.ReturnValue.Date,
                    End = changesResult.ReturnValue.Date,
                };

                var result = GetShiftEntriesByPeriod(period);
                var html = string.Empty;
                var first = true;
                // Count, the second Count and the loop each re-enumerate the lazy sequence, so the
                // service is queried three times. canAdd is true while fewer than three shifts
                // have null CastIds: two such shifts allow adding, three do not.
                var count = result.Count();
                var canAdd = result.Count(n => n.CastIds == null) < 3;

                foreach (var shift in result)
                {
                    html =
                        html +
                        await m_viewRenderService.RenderToStringAsync(
                            this,
                            "_DutyRosterRow",
                            new PersonalDutyRosterRow(shift, first, canAdd, count));
                    // Only the first rendered row receives first set to true.
                    first = false;
                }

                return this.Ok(
                    new
                    {
                        data = html
                    });
            }

            return BadRequest();
        }

        [HttpPut]
        public async Task<IActionResult> PutShift(string key, string values)
        {
            var shiftKey = new ShiftKey(key);

            if (!shiftKey.IsValid)
            {
                return BadRequest();
            }

            // The whole entry is loaded, one shift is changed in place by index, and the whole
            // entry is saved. The response picks the shift at the same index, which assumes the
            // service returns shifts in the same order.
            var rosterEntry = await GetRosterEntry(shiftKey.DutyRosterId);

            if (!string.IsNullOrEmpty(values))
            {
                var shiftToChange = rosterEntry.ShiftEntries[shiftKey.ShiftIndex];

                JsonConvert.PopulateObject(values, shiftToChange, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
            }

            var changesResult = SaveEntry(rosterEntry);

            if (changesResult.Success)
            {
                return Json(changesResult.ReturnValue.ShiftEntries[shiftKey.ShiftIndex]);
            }

            return BadRequest();
        }

        private OperationResult<ShiftEntry> SaveShift(ShiftEntry shift)
        {
            // TryValidateModel records failures in ModelState, and GetFullErrorMessage turns them
            // into the failure message.
            if (!TryValidateModel(shift))
            {
                return OperationResult.Failed<ShiftEntry>(ModelState.GetFullErrorMessage());
            }

            var serviceProxy = m_serviceClientProvider.GetServiceClient<WCF.DutyRosterService.Contracts.ServiceContracts.IDutyRosterService>(this.User.GetAuthentication());

            var shiftDTO = CreateShiftDTO(shift);

            shiftDTO = serviceProxy
                .Return(n => n.SaveShift(shiftDTO));

            // The shift DTO carries no status name, so the returned shift gets an empty one.
            return OperationResult.Succeeded(CreateShift(shiftDTO, string.Empty));
        }

        private OperationResult<RosterEntry> SaveEntry(RosterEntry re)
        {
            if (!TryValidateModel(re))
            {
                return OperationResult.Failed<RosterEntry>(ModelState.GetFullErrorMessage());
            }

            var serviceProxy = m_serviceClientProvider.GetServiceClient<WCF.DutyRosterService.Contracts.ServiceContracts.IDutyRosterService>(this.User.GetAuthentication());

            // The DTO holds only the fields CreateDutyRosterEntry copies. The returned DTO
            // replaces it so the result reflects what the service stored.
            var dto = CreateDutyRosterEntry(re);
            dto = serviceProxy
                .Return(n => n.SaveDutyRosterEntry(dto));

            return OperationResult.Succeeded(CreateRosterEntry(dto));
        }

        private async Task<RosterEntry> GetChanges(int key, string values)
        {
            var entry = await GetRosterEntry(key);

            // Empty values leave the loaded entry unchanged, so Put then re-saves it as stored.
            if (!string.IsNullOrEmpty(values))
            {
                JsonConvert.PopulateObject(values, entry, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
            }

            return entry;
        }

        private static Zeitraum ParseWeek(string weekString)
        {
            // The first four characters must parse as the year. A W or w anywhere is checked
            // before M or m, and the two characters at positions 6 and 7 give the week or month.
            // For example, "-W05" after the year gives week 5 through YearWeek, and "-M03" gives
            // the first to the last day of March.
            if (weekString is { Length: >= 7 } && int.TryParse(weekString[..4], out var year))
            {
                if (weekString.Contains('W') || weekString.Contains('w'))
                {
                    if (int.TryParse(weekString.Substring(6, 2), out var week))
                    {
                        return new YearWeek(year, week).Period;
                    }
                }

                if (weekString.Contains('M') || weekString.Contains('m'))
                {
                    if (int.TryParse(weekString.Substring(6, 2), out var month))
                    {
                        // DateTime requires a month from 1 to 12 here.
                        var start = new DateTime(year, month, 1);

                        return new Zeitraum(start, start.GetLastDayInMonth());
                    }
                }
            }

            // Any string that does not parse falls back to a single-day range for today.
            return new Zeitraum(DateTime.Today, DateTime.Today);
        }

        /// <summary>
        /// Shift DTOs built here carry only start, end, note, type name and type id. Contract,
        /// date, key and colours are taken from the entry level or not sent.
        /// </summary>
        private static DutyRosterService.DutyRosterEntryDTO CreateDutyRosterEntry(RosterEntry dre)
        {
            return new DutyRosterService.DutyRosterEntryDTO
            {
                Date = dre.Date,
                ContractId = dre.ContractId,
                DutyRosterEntryId = dre.RosterEntryId,
                Note = dre.Note,
                ShiftEntries = dre.ShiftEntries.Select(
                n =>
                    new DutyRosterService.ShiftEntryDTO
                    {
                        Start = n.Start,
                        End = n.End,
                        Note = n.Note,
                        ShiftTypeName = n.ShiftName,
                        ShiftTypeId = n.ShiftId
                    })
                .ToArray()
            };
        }

        /// <summary>
        /// statusName comes from the parent roster entry, because the shift DTO itself is not read
        /// for one.
        /// </summary>
        private ShiftEntry CreateShift(DutyRosterService.ShiftEntryDTO n, string statusName)
        {
            return new ShiftEntry(n.ContractId, n.Date, n.ShiftEntryKey)

                                {
                                    Start = n.Start,
                                    CastIds = n.CastIds,
                                    End = n.End,
                                    Note = n.Note,
                                    ShiftName = n.ShiftTypeName,
                                    ShiftId = n.ShiftTypeId,
                                    BackColor = n.BackColor,
                                    NoteBackColor = n.NoteBackColor,
                                    ForeColor = n.ForeColor,
                                    NoteForeColor = n.NoteForeColor,
                                    ValidationInfos = n.ValidationInfos,
                                    IsEditable = n.IsEditable,
                                    StatusName = statusName
                };
        }

        /// <summary>
        /// Unlike CreateDutyRosterEntry, this keeps contract, date, key, colours and CastIds,
        /// because the shift is saved on its own. The type name, validation infos and editability
        /// are not sent.
        /// </summary>
        private DutyRosterService.ShiftEntryDTO CreateShiftDTO(ShiftEntry n)
        {
            return new DutyRosterService.ShiftEntryDTO
            {
                ContractId = n.ContractId,
                Date = n.Date,
                ShiftEntryKey = n.ShiftEntryKey,
                Start = n.Start,
                CastIds = n.CastIds,
                End = n.End,
                Note = n.Note,
                BackColor = n.BackColor,
                NoteBackColor = n.NoteBackColor,
                ForeColor = n.ForeColor,
                NoteForeColor = n.NoteForeColor,
                ShiftTypeId = n.ShiftId
            };
        }

        private RosterEntry CreateRosterEntry(DutyRosterService.DutyRosterEntryDTO dre)
        {
            // A null shift list becomes an empty array, so callers can use Length and [^1] style
            // access without null checks.
            var shiftArray = dre.ShiftEntries != null ?
                         dre.ShiftEntries.Select(n => CreateShift(n, dre.StatusName)).ToArray() :
                         Array.Empty<ShiftEntry>();

            return new RosterEntry
            {
                Date = dre.Date,
                ContractId = dre.ContractId,
                RosterEntryId = dre.DutyRosterEntryId,
                Note = dre.Note,

                ShiftEntries = shiftArray,
                IsEditable = dre.IsEditable,
                StatusName = dre.StatusName
            };
        }
    }
}
