// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.WCF.ContactService.Contracts;
using Jalbeno.WCF.ContactService.Contracts.DataContracts;
using Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts;
using Jalbeno.WCF.WebCalendarService.Contracts.DataContracts;

namespace Jalbeno.DataService;

// Planning data (orchestra schedules, schedules, duty rosters, person statuses, web calendars), loaded
// from SeedData/planning.json. It refers to the core persons and their contracts, departments, seasons,
// productions and shift types. The helpers expect the caller to hold SyncRoot.
public partial class DataStore
{
    public PlanningSeed Planning { get; private set; }

    // Per user (logon name): the production contract filter and the visible work areas of each department.
    public HashSet<string> ProductionContractFilterUsers { get; } = new(StringComparer.OrdinalIgnoreCase);
    public Dictionary<(string LogonName, int DepartmentId), int[]> VisibleWorkAreas { get; } = new();

    partial void LoadParts()
    {
        Planning = SeedLoader.LoadSeed<PlanningSeed>("planning.json");
        // A released week is named by its Monday.
        foreach (var department in Planning.DutyRosterDepartments)
        {
            department.LastReleasedWeek = department.LastReleasedWeek.GetFirstDayInWeek();
        }
    }

    public IEnumerable<(PersonSearchResult Person, PersonContractSearchResult Contract)> Contracts() =>
        Persons.SelectMany(p => p.Contracts.Select(c => (p, c)));

    public (PersonSearchResult Person, PersonContractSearchResult Contract) FindContract(int contractId) =>
        Contracts().FirstOrDefault(c => c.Contract.ContractId == contractId);

    public static bool Covers(PersonContractSearchResult contract, DateTime from, DateTime to) => Covers(contract.Start, contract.End, from, to);

    // Whether the days from start to end (a null bound is open) overlap the days from "from" to "to".
    public static bool Covers(DateTime? start, DateTime? end, DateTime from, DateTime to) =>
        (start == null || start.Value.Date <= to.Date) && (end == null || end.Value.Date >= from.Date);

    public string DepartmentName(int departmentId) => Lookups.Departments.FirstOrDefault(d => d.DepartmentId == departmentId)?.Name;

    public StoredShiftType FindShiftType(int? shiftTypeId) => Lookups.ShiftTypes.FirstOrDefault(s => s.ShiftType.ShiftTypeId == shiftTypeId);

    public string ProductionTitle(int? productionId) => Productions.FirstOrDefault(p => p.Production.ProductionId == productionId)?.Production.Title;

    public PlannedActivity FindActivity(int activityId) => Planning.Activities.FirstOrDefault(a => a.ActivityId == activityId);

    public ScheduleRole FindRole(int roleId) => Planning.ScheduleRoles.FirstOrDefault(r => r.RoleId == roleId);

    public PlannedWorkArea WorkAreaOf(int contractId)
    {
        var workAreaId = Planning.ContractWorkAreas.FirstOrDefault(c => c.ContractId == contractId)?.WorkAreaId;
        return Planning.WorkAreas.FirstOrDefault(w => w.WorkAreaId == workAreaId);
    }

    public ScheduleDepartment ScheduleDepartmentOf(int departmentId) =>
        Planning.ScheduleDepartments.FirstOrDefault(d => d.DepartmentId == departmentId);

    public DutyRosterDepartment DutyRosterDepartmentOf(int departmentId) =>
        Planning.DutyRosterDepartments.FirstOrDefault(d => d.DepartmentId == departmentId);

    // The person's approved absence that overlaps the time, if any.
    public StoredPersonStatus AbsenceAt(int personId, DateTime from, DateTime to) =>
        Planning.PersonStatuses.FirstOrDefault(s => s.PersonId == personId && s.StatusStatus == PersonStatusStatus.Approved && s.Overlaps(from, to));

    // The casts of the contract at activities that start within the days.
    public IEnumerable<(PlannedCast Cast, PlannedActivity Activity)> CastsOf(int contractId, DateTime from, DateTime to) =>
        Planning.Casts.Where(c => c.ContractId == contractId)
            .Select(c => (Cast: c, Activity: FindActivity(c.ActivityId)))
            .Where(c => c.Activity != null && c.Activity.StartsWithin(from, to))
            .OrderBy(c => c.Activity.Start);

    // Appointments of the person within the days: duty roster shifts, casts and absences, as asked.
    public List<Appointment> PersonAppointments(int personId, DateTime from, DateTime to, bool dutyRoster, bool casts, bool absences)
    {
        var result = new List<Appointment>();
        var contractIds = Contracts().Where(c => c.Person.PersonId == personId).Select(c => c.Contract.ContractId).ToList();
        if (dutyRoster)
        {
            foreach (var entry in Planning.DutyRosterEntries.Where(e => contractIds.Contains(e.ContractId) && Covers(e.Date, e.Date, from, to)))
            {
                result.AddRange(entry.Shifts.Select((s, i) => new Appointment(
                    $"shift-{entry.DutyRosterEntryId}-{i}", s.Start, s.End,
                    FindShiftType(s.ShiftTypeId)?.ShiftType.Name ?? "Dienst", s.Note ?? entry.Note, s.End == null)));
            }
        }
        if (casts)
        {
            result.AddRange(contractIds.SelectMany(id => CastsOf(id, from, to)).Select(c => new Appointment(
                $"cast-{c.Cast.CastId}", c.Activity.Start, c.Activity.End ?? c.Activity.Start,
                c.Activity.Name, FindRole(c.Cast.RoleId)?.Name)));
        }
        if (absences)
        {
            result.AddRange(Planning.PersonStatuses
                .Where(s => s.PersonId == personId && s.StatusStatus != PersonStatusStatus.Rejected && s.Overlaps(from.Date, to.Date.AddDays(1)))
                .Select(s => new Appointment($"absence-{s.PersonStatusId}", s.From, s.To,
                    FindShiftType(s.ShiftTypeId)?.ShiftType.Name ?? "Abwesenheit", PersonStatusName(s.StatusStatus).Add(s.Note, ": "), s.StartTime == null && s.EndTime == null)));
        }
        return result.OrderBy(a => a.Start).ToList();
    }

    public static string PersonStatusName(PersonStatusStatus status) => status switch
    {
        PersonStatusStatus.Approved => "Genehmigt",
        PersonStatusStatus.Rejected => "Abgelehnt",
        _ => "Beantragt"
    };
}

// An appointment of a person; an all-day one runs from the day of Start to the day before End.
public record Appointment(string Uid, DateTime Start, DateTime? End, string Summary, string Description, bool AllDay = false);

public class PlanningSeed
{
    public List<ScheduleDepartment> ScheduleDepartments { get; set; } = new();
    public List<PlannedWorkArea> WorkAreas { get; set; } = new();
    public List<ContractWorkArea> ContractWorkAreas { get; set; } = new();
    public List<ScheduleRole> ScheduleRoles { get; set; } = new();
    public List<PlannedActivity> Activities { get; set; } = new();
    public List<PlannedCast> Casts { get; set; } = new();
    public List<ScheduleFormula> Formulas { get; set; } = new();
    public List<StoredSchedule> Schedules { get; set; } = new();
    public List<DutyRosterDepartment> DutyRosterDepartments { get; set; } = new();
    public List<StoredDutyRosterEntry> DutyRosterEntries { get; set; } = new();
    public List<StoredPersonStatus> PersonStatuses { get; set; } = new();
    // Absence shift types that persons request themselves.
    public int[] WritablePersonStatusShiftTypeIds { get; set; } = [];
    public List<WebCalendarProfileDataProvider> WebCalendarDataProviders { get; set; } = new();
    public List<StoredWebCalendarProfile> WebCalendarProfiles { get; set; } = new();
}

// A department with a schedule (orchestra) and the users who may change or only read it.
public class ScheduleDepartment
{
    public int DepartmentId { get; set; }
    public string[] WriteUsers { get; set; } = [];
    public string[] ReadUsers { get; set; } = [];

    public bool CanWrite(StoredUser user) => WriteUsers.Contains(user.LogonName, StringComparer.OrdinalIgnoreCase);

    public bool CanRead(StoredUser user) => CanWrite(user) || ReadUsers.Contains(user.LogonName, StringComparer.OrdinalIgnoreCase);
}

// An instrument (work area) of a department, listed in this order.
public class PlannedWorkArea
{
    public int WorkAreaId { get; set; }
    public int DepartmentId { get; set; }
    public string Name { get; set; }
}

public class ContractWorkArea
{
    public int ContractId { get; set; }
    public int WorkAreaId { get; set; }
}

// A part of a production that needs Count players of the work area.
public class ScheduleRole
{
    public int RoleId { get; set; }
    public int ProductionId { get; set; }
    public int WorkAreaId { get; set; }
    public string Name { get; set; }
    public int Count { get; set; }
}

// A rehearsal or performance (Kind) of a department.
public class PlannedActivity
{
    public int ActivityId { get; set; }
    public int DepartmentId { get; set; }
    public int? ProductionId { get; set; }
    public string Kind { get; set; }
    public string Name { get; set; }
    public DateTime Start { get; set; }
    public DateTime? End { get; set; }

    public bool StartsWithin(DateTime from, DateTime to) => Start.Date >= from.Date && Start.Date <= to.Date;
}

public class PlannedCast
{
    public int CastId { get; set; }
    public int ActivityId { get; set; }
    public int RoleId { get; set; }
    public int ContractId { get; set; }
}

// Counts a contract's casts in the period, at activities of ActivityKind (all when empty).
public class ScheduleFormula
{
    public int Id { get; set; }
    public int DepartmentId { get; set; }
    public string Name { get; set; }
    public string ActivityKind { get; set; }
}

// A schedule print: activities of its departments (all when empty); Users may create it (all when empty).
public class StoredSchedule
{
    public int Id { get; set; }
    public string Name { get; set; }
    public bool IsProductionRequired { get; set; }
    public int[] DepartmentIds { get; set; } = [];
    public string[] Users { get; set; } = [];
}

// A department with a duty roster, released up to the week that starts on LastReleasedWeek.
public class DutyRosterDepartment
{
    public int DepartmentId { get; set; }
    public DateTime LastReleasedWeek { get; set; }

    public DateTime ReleasedUntil => LastReleasedWeek.AddDays(6);
}

public class StoredDutyRosterEntry
{
    public int DutyRosterEntryId { get; set; }
    public int ContractId { get; set; }
    public DateTime Date { get; set; }
    public string Note { get; set; }
    public List<StoredShift> Shifts { get; set; } = new();
}

// A shift of a duty roster entry; Start and End hold date and time.
public class StoredShift
{
    public DateTime Start { get; set; }
    public DateTime? End { get; set; }
    public int? ShiftTypeId { get; set; }
    public string Note { get; set; }
}

// An absence of a person; without times it covers whole days.
public class StoredPersonStatus
{
    public int PersonStatusId { get; set; }
    public int PersonId { get; set; }
    public int ShiftTypeId { get; set; }
    public DateTime StartDate { get; set; }
    public TimeSpan? StartTime { get; set; }
    public DateTime EndDate { get; set; }
    public TimeSpan? EndTime { get; set; }
    public string Note { get; set; }
    public PersonStatusStatus StatusStatus { get; set; }

    public DateTime From => StartDate.Date + (StartTime ?? TimeSpan.Zero);

    public DateTime To => EndDate.Date + (EndTime ?? TimeSpan.FromDays(1));

    public bool Overlaps(DateTime from, DateTime to) => From < to && To > from;
}

// A web calendar: personal when it has an owner (its appointments are the owner's person's), else
// public (the activities of DepartmentIds, all when empty).
public class StoredWebCalendarProfile
{
    public Guid Id { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string DataProviderId { get; set; }
    public string OwnerLogonName { get; set; }
    public int[] DepartmentIds { get; set; } = [];
    public PersonalAppointmentsWebCalendarSettings Settings { get; set; } = new();
}
