/*
 * Serves the signed-in user's own absence (person status) entries to a DevExtreme-style grid and
 * takes its add, update and delete requests, passing each one to the person status service client.
 * Every action resolves the person from the current user and builds a fresh service client from
 * the user's authentication, so the controller keeps no state between requests besides its two
 * injected dependencies. Reading runs GetPersonStatusByPeriod, then GetPersonPersonStatus, then
 * GetPersonStatusesFromDatabase. Updates load the stored DTO, map it to the model, overlay the
 * posted JSON, map it back, then validate and save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Mvc;
using Newtonsoft.Json;
using Jalbeno.WCF.PersonStatusService.Contracts.ServiceContracts;
using Jalbeno.WCF.PersonStatusService.Contracts.DataContracts;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Authentication;
using Jalbeno.WebCore.Infrastructure;
using Jalbeno.WebCore.Infrastructure.DataService;
using System.ComponentModel.DataAnnotations;
using Jalbeno.WebCore.Infrastructure.Cookies;
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Microsoft.AspNetCore.Authorization;
using Jalbeno.WebCore.Infrastructure.Authorization;
using Microsoft.AspNetCore.Http;
using Jalbeno.Framework.Tools;
using Jalbeno.WebCore.Models.PersonalAbsences;

namespace Jalbeno.WebCore.Controllers
{
    /// <summary>
    /// Parses a string key into either a date, a duty roster id with a shift index, or a new entry
    /// for a duty roster. Invalid input sets IsValid to false, while malformed numbers or dates
    /// throw from the Parse calls.
    /// </summary>
    internal class ShiftKey
    {
        public ShiftKey(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                IsValid = false;
                return;
            }
            // Quotes are stripped before any prefix test, so a JSON-quoted key is handled the same
            // as a bare one.
            key = key.Replace("\"", "").Trim();
            if (key.StartsWith("Date", StringComparison.InvariantCultureIgnoreCase))
            {
                // The ten characters after the four-letter prefix must form a parseable date, or
                // DateTime.Parse throws.
                Date = DateTime.Parse(key.Substring(4, 10));
                IsNew = true;
                return;
            }
            key = key.Replace('\"', ' ').Trim();
            // The first two characters are skipped and the rest must split into exactly two parts,
            // for example "ab12-3" becomes "12" and "3".
            string[] pairs = key.Substring(2, key.Length - 2).Split("-");
            if (pairs.Length != 2)
            {
                IsValid = false;
                return;
            }
            DutyRosterId = int.Parse(pairs[0]);
            // A trailing "*" marks a new shift, so ShiftIndex stays 0 and the second part, such as
            // "3*", is never parsed.
            if (key.EndsWith("*"))
            {
                IsNew = true;
                return;
            }
            ShiftIndex = int.Parse(pairs[1]);
        }

        public bool IsValid { get; } = true;
        public DateTime Date { get; }
        public int DutyRosterId { get; }
        public int ShiftIndex { get; }
        public bool IsNew { get; private set; }
    }

    [AuthorizeJalbeno("ContactRequired")]
    [AuthorizeJalbeno(JalbenoProduct.theaOrchesterWeb, JalbenoProduct.theaDispoWeb)]
    public class PersonalPersonStatusController : Controller
    {
        private readonly IServiceClientProvider m_serviceClientProvider;
        private readonly ICookieManager m_cookieManager;

        public PersonalPersonStatusController(IServiceClientProvider serviceClientProvider, ICookieManager cookieManager)
        {
            m_serviceClientProvider = serviceClientProvider;
            m_cookieManager = cookieManager;
        }

        [NavigationMenuEntry(Icon = "fa fa-suitcase")]
        [Display(Name = "Abwesenheiten", Order = 6)]
        public async Task<ActionResult> Index()
        {
            // Cookie values are cut to their date part, and a missing cookie falls back to today
            // and today plus 365 days.
            DateTime? start = m_cookieManager.Get<DateTime?>("PersonStatus_Start")?.Date;
            DateTime? end = m_cookieManager.Get<DateTime?>("PersonStatus_End")?.Date;
            if (!start.HasValue) start = DateTime.Today;
            if (!end.HasValue) end = DateTime.Today.AddDays(365d);
            PersonalPersonStatusModel model = new PersonalPersonStatusModel { Period = new Zeitraum(start, end)};
            var serviceClient = m_serviceClientProvider.GetServiceClient<IPersonStatusService>(User.GetAuthentication());
            // Starts with an empty array so the view always gets a non-null list, even for users
            // who cannot write or have no person id.
            model.ShiftTypes = new ShiftTypeDTO[0];
            int? personid = User.GetPersonId();
            if (User.IsInRole("WritePersonalPersonStatus") && personid != null)
            {
                model.ShiftTypes = serviceClient.Proxy.GetWritableShiftTypes((int)personid);
            }
            ViewBag.Title = "Abwesenheiten";
            return View("Index", model);
        }

        [HttpPost]
        public async Task<ActionResult> Index(PersonalPersonStatusModel model)
        {
            return View("Index", model);
        }


        [HttpGet]
        public async Task<ActionResult<List<PersonStatusModel>>> GetPersonStatusByPeriod(DataSourceLoadOptions loadOptions)
        {
            Period period;
            // An empty query string means the grid sent no period, so a default period is built in
            // the text form that ParsePeriodString reads.
            string periodString = Request.QueryString.Value;
            if (string.IsNullOrEmpty(periodString))
            {
                // Builds "yyyy-MM-dd-yyyy-MM-dd", which is 21 characters, so the date-range branch
                // of ParsePeriodString handles it and moves both dates one day later.
                periodString = DateTime.Today.Date.ToString("yyyy-MM-dd")+"-"+new DateTime(DateTime.Today.Year, 12, 31).ToString("yyyy-MM-dd");
                period = ParsePeriodString(periodString);
            }
            else
            {
                period = JsonConvert.DeserializeObject<Period>(Request.Query["PeriodValue"], new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Local, NullValueHandling = NullValueHandling.Ignore });
                // Drops the time of day from both ends, because the local-time deserialization can
                // leave a time component.
                period = new Period { Start = period.Start.Date, End = period.End.Date };
            }
            return await GetPersonPersonStatus(period);
        }
        private async Task<ActionResult<List<PersonStatusModel>>> GetPersonPersonStatus(Period period)
        {
            int? personId = User.GetPersonId();
            if (personId == null)
            {
                // A user with no person id gets an empty list rather than an error.
                return new List<PersonStatusModel>();
            }
            return await GetPersonStatusesFromDatabase(period, personId.Value);
        }

        private async Task<ActionResult<List<PersonStatusModel>>> GetPersonStatusesFromDatabase(Period period, int personId)
        {
            var serviceClient = m_serviceClientProvider.GetServiceClient<IPersonStatusService>(User.GetAuthentication());
            var clientProxy = serviceClient.Proxy;
            // Each service DTO is wrapped in a PersonStatusModel, and the list is built eagerly
            // before it is returned.
            return clientProxy.GetPersonStatusByPerson(period, personId).Select(n => new PersonStatusModel(n)).ToList(); ;
        }

        private Period ParsePeriodString(string weekString)
        {
            // Any input that fails these checks, or matches no branch, falls through to the
            // current week.
            if (weekString != null && weekString.Length >= 7 && int.TryParse(weekString.Substring(0, 4), out int year))
            {
                Period period = new Period();
                // Range format: a date in characters 0 to 9 and another in characters 11 to 20,
                // with the separator at index 10 skipped.
                if (DateTime.TryParse(weekString.Substring(0, 10), out DateTime start)
                    && DateTime.TryParse(weekString.Substring(11, 10), out DateTime end))
                {
                    period.Start = start.AddDays(1);
                    period.End = end.AddDays(1);
                    return period;
                }
                else if (weekString.Contains("W") || weekString.Contains("w"))
                {
                    // The week number is read from characters 6 and 7 and converted with YearWeek.
                    if (int.TryParse(weekString.Substring(6, 2), out int kw))
                    {
                        Zeitraum weekPeriod = new YearWeek(year, kw).Period;
                        return new Period { Start = weekPeriod.Start, End = weekPeriod.End };
                    }
                }
                // This is a separate if, not an else-if, so it also runs when the week number
                // above fails to parse.
                if (weekString.Contains("M") || weekString.Contains("m"))
                {
                    if (int.TryParse(weekString.Substring(6, 2), out int month))
                    {
                        var monthStart = new DateTime(year, month, 1);
                        return new Period {End = monthStart.GetLastDayInMonth(), Start = monthStart };
                    }
                }

            }
            return new Period { Start = DateTime.Now.GetFirstDayInWeek(), End = DateTime.Now.GetLastDayInWeek() };
        }

        /// <summary>
        /// The key is not used. The person id always comes from the signed-in user, whatever the
        /// posted values contain.
        /// </summary>
        public IActionResult AddPersonStatus(int key, string values)
        {
            int? personid = User.GetPersonId();
            if (personid == null)
            {
                return BadRequest($"Kein Kontakt hinterlegt.");
            }
            var newStatusModel = new PersonStatusModel();
            // PopulateObject fills only the members present in the posted JSON, so any other
            // member keeps the default of the new model.
            JsonConvert.PopulateObject(values, newStatusModel, new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Local });
            var result = new EditablePersonStatusDto();
            result = ConvertToDto(newStatusModel, result);
            result.PersonId = (int)personid;
            var serviceClient = m_serviceClientProvider.GetServiceClient<IPersonStatusService>(User.GetAuthentication());
            EditablePersonStatusDto savedStatus = serviceClient.Proxy.SavePersStatus(result);
            // Any validation info returned by the save counts as a failure, and all the texts are
            // joined with "</br>" into the response body.
            if (savedStatus.ValidationInfos.Any())
            {
                return BadRequest(savedStatus.ValidationInfos.JoinToString("</br>", n => n.Text));
            }
            return Ok();
        }

        public IActionResult DeletePersonStatus(int key, string values)
        {
            var pssClient = m_serviceClientProvider.GetServiceClient<IPersonStatusService>(User.GetAuthentication());
            var personStatus = pssClient.Proxy.GetEditablePersonStatusByID(key);
            // The stored entry is loaded by key first, because the service deletes by DTO and not
            // by id.
            if (!pssClient.Proxy.DeletePersonStatusDTO(personStatus))
            {
                return BadRequest();
            }

            return Ok();
        }
        /// <summary>
        /// Only the time of day is kept from the start and end time values, because the DTO stores
        /// times as TimeSpan.
        /// </summary>
        private static EditablePersonStatusDto ConvertToDto(PersonStatusModel status, EditablePersonStatusDto target)
            {
            target.StartDate = status.StartDate;
            target.StartTime = status.StartTime?.TimeOfDay;

            target.EndDate = status.EndDate;
            target.EndTime = status.EndTime?.TimeOfDay;

            target.Note = status.Note;
            target.PersonStatusId = status.PersonStatusId;
            target.ShiftTypeId = status.ShiftTypeID;
            target.StatusStatus = status.Status;
            return target;
        }
        /// <summary>
        /// The reverse of ConvertToDto: each TimeSpan is added to ts_DateTime.BaseDatePeriod.End to
        /// give a DateTime, and the status is cast through GetVal into the model's status enum
        /// type.
        /// </summary>
        private static PersonStatusModel Convert(EditablePersonStatusDto status)
        {
            return new PersonStatusModel
            {
                StartDate = status.StartDate,
                StartTime = status.StartTime == null ? null : ts_DateTime.BaseDatePeriod.End.Add((TimeSpan)status.StartTime),
                EndDate = status.EndDate,
                EndTime = status.EndTime == null ? null : ts_DateTime.BaseDatePeriod.End.Add((TimeSpan)status.EndTime),
                Note = status.Note,
                PersonStatusId = status.PersonStatusId,
                ShiftTypeID = status.ShiftTypeId,
                Status = (Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts.PersonStatusStatus)status.StatusStatus.GetVal()
            };
        }
        public IActionResult UpdatePersonStatus(int key, string values)
        {
            if (key == 0)
            {
                return BadRequest("Key is 0");
            }
            var pssClient = m_serviceClientProvider.GetServiceClient<IPersonStatusService>(User.GetAuthentication());
            // The stored entry is loaded before the values check, so a request with empty values
            // still makes one service call.
            var personStatus = pssClient.Proxy.GetEditablePersonStatusByID(key);
            if (string.IsNullOrEmpty(values))
            {
                return BadRequest("No Values to Change");
            }
            // The stored DTO is turned into a model first, so the posted JSON overwrites only the
            // fields it contains and every other field keeps its stored value.
            var statusModel = Convert(personStatus);
            JsonConvert.PopulateObject(values, statusModel, new JsonSerializerSettings { DateTimeZoneHandling = DateTimeZoneHandling.Local });
            personStatus = ConvertToDto(statusModel, personStatus);
            // The service validates the entry before it is saved. The save result's
            // ValidationInfos then decide between BadRequest and Ok.
            personStatus = pssClient.Proxy.ValidatePersStatusDTO(personStatus);
            var serviceClient = m_serviceClientProvider.GetServiceClient<IPersonStatusService>(User.GetAuthentication());
            personStatus = serviceClient.Proxy.SavePersStatus(personStatus);
            if (personStatus.ValidationInfos.Any())
            {
                return BadRequest(personStatus.ValidationInfos.JoinToString("</br>", n => n.Text));
            }
            return Ok();
        }
    }
}
