// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.Framework.Tools;
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.Common.Contracts.MessageContracts;
using Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts;
using Jalbeno.WCF.DepartmentScheduleService.Contracts.MessageContracts;
using Jalbeno.WCF.DepartmentScheduleService.Contracts.ServiceContracts;
using Jalbeno.WCF.MasterDataService.Contracts.DataContracts;

namespace Jalbeno.DataService;

// Orchestra schedules: activities of a department as columns, its musicians' contracts as rows, casts in
// the cells. Users read or change the departments that the seed grants them.
public class DepartmentScheduleService : IDepartmentScheduleService
{
    private static DataStore Store => DataStore.Instance;

    public Department[] GetDepartmentsUserCanReadOrWrite()
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            return Store.Lookups.Departments
                .Where(d => Store.ScheduleDepartmentOf(d.DepartmentId)?.CanRead(user) == true)
                .Select(d => new Department { DepartmentId = d.DepartmentId, Name = d.Name, ShortName = d.ShortName })
                .ToArray();
        }
    }

    public bool GetProductionContractFilterEnabled()
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            return Store.ProductionContractFilterUsers.Contains(user.LogonName);
        }
    }

    public void SetProductionContractFilterEnabled(bool enabled)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            if (enabled)
            {
                Store.ProductionContractFilterUsers.Add(user.LogonName);
            }
            else
            {
                Store.ProductionContractFilterUsers.Remove(user.LogonName);
            }
        }
    }

    // Rows are the department's contracts in the period whose work area the user's filter shows; with
    // the production contract filter only those cast in the period.
    public DepartmentScheduleData GetScheduleData(int departmentId, Period period)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            ReadableDepartment(user, departmentId);
            var visible = VisibleWorkAreaIds(user, departmentId);
            var contracts = Store.Contracts()
                .Where(c => c.Contract.DepartmentId == departmentId && DataStore.Covers(c.Contract, period.Start, period.End))
                .Where(c => visible.Contains(Store.WorkAreaOf(c.Contract.ContractId)?.WorkAreaId ?? 0))
                .Where(c => !Store.ProductionContractFilterUsers.Contains(user.LogonName) || Store.CastsOf(c.Contract.ContractId, period.Start, period.End).Any())
                .Select(c => c.Contract.ContractId);
            return CreateData(user, departmentId, period, contracts);
        }
    }

    public DepartmentScheduleData GetScheduleDataForContract(int contractId, Period period)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            var contract = Store.FindContract(contractId).Contract ?? throw Faults.Create($"Der Vertrag {contractId} existiert nicht.");
            ReadableDepartment(user, contract.DepartmentId);
            // The contract with the others of its instrument, which the instrument's cast sum counts.
            var workAreaId = Store.WorkAreaOf(contractId)?.WorkAreaId;
            var contracts = Store.Contracts()
                .Where(c => c.Contract.DepartmentId == contract.DepartmentId && DataStore.Covers(c.Contract, period.Start, period.End))
                .Where(c => Store.WorkAreaOf(c.Contract.ContractId)?.WorkAreaId == workAreaId)
                .Select(c => c.Contract.ContractId);
            return CreateData(user, contract.DepartmentId, period, contracts.Append(contractId).Distinct());
        }
    }

    public OperationResult CanAddCast(int activityId, int contractId, int roleId)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            var refusal = AddCastRefusal(user, activityId, contractId, roleId);
            return new OperationResult { Success = refusal == null, Message = refusal };
        }
    }

    public void AddCast(int activityId, int roleId, int contractId)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            var refusal = AddCastRefusal(user, activityId, contractId, roleId);
            if (refusal != null)
            {
                throw Faults.Create(refusal);
            }
            var casts = Store.Planning.Casts;
            casts.Add(new PlannedCast
            {
                CastId = casts.Select(c => c.CastId).DefaultIfEmpty().Max() + 1,
                ActivityId = activityId,
                RoleId = roleId,
                ContractId = contractId
            });
        }
    }

    public CastableRole[] GetCastableRoles(int contractId, int activityId)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            var activity = Store.FindActivity(activityId);
            return activity == null
                ? []
                : RolesOf(activity).Where(r => AddCastRefusal(user, activityId, contractId, r.RoleId) == null)
                    .Select(r => new CastableRole { RoleId = r.RoleId, RoleName = r.Name })
                    .ToArray();
        }
    }

    public Cast[] GetCast(int activityId, int contractId)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            var activity = Store.FindActivity(activityId) ?? throw Faults.Create($"Der Termin {activityId} existiert nicht.");
            var department = ReadableDepartment(user, activity.DepartmentId);
            return CastsOfCell(activity, contractId, department.CanWrite(user));
        }
    }

    public OperationResult CanDeleteCast(int castId, int contractId)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            var refusal = DeleteCastRefusal(user, castId, contractId);
            return new OperationResult { Success = refusal == null, Message = refusal };
        }
    }

    public void DeleteCast(int castId, int contractId)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            var refusal = DeleteCastRefusal(user, castId, contractId);
            if (refusal != null)
            {
                throw Faults.Create(refusal);
            }
            Store.Planning.Casts.RemoveAll(c => c.CastId == castId);
        }
    }

    public WorkAreaFilterItem[] GetWorkareaFilter(int departmentId)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            ReadableDepartment(user, departmentId);
            var visible = VisibleWorkAreaIds(user, departmentId);
            return Store.Planning.WorkAreas.Where(w => w.DepartmentId == departmentId)
                .Select(w => new WorkAreaFilterItem { WorkAreaId = w.WorkAreaId, WorkAreaName = w.Name, IsSelected = visible.Contains(w.WorkAreaId) })
                .ToArray();
        }
    }

    public void SaveWorkAreaFilter(int departmentId, int[] visibleWorkAreaIds)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            ReadableDepartment(user, departmentId);
            Store.VisibleWorkAreas[(user.LogonName.ToLowerInvariant(), departmentId)] = Store.Planning.WorkAreas
                .Where(w => w.DepartmentId == departmentId && (visibleWorkAreaIds ?? []).Contains(w.WorkAreaId))
                .Select(w => w.WorkAreaId)
                .ToArray();
        }
    }

    // Lists the casts of the department's activities in the period; the caller does not check a
    // failed result, so a period without casts gives the header row alone.
    public CreateFileResultMessage PrintCast(PrintCastRequest request)
    {
        var user = CallContext.CurrentUser;
        var parameter = request?.PrintCastParameter ?? throw Faults.Create("Es fehlen die Angaben für den Druck.");
        lock (Store.SyncRoot)
        {
            ReadableDepartment(user, parameter.DepartmentId);
            var departmentName = Store.DepartmentName(parameter.DepartmentId);
            var rows = Store.Planning.Activities
                .Where(a => a.DepartmentId == parameter.DepartmentId && a.StartsWithin(parameter.Start, parameter.End))
                .OrderBy(a => a.Start)
                .SelectMany(a => Store.Planning.Casts.Where(c => c.ActivityId == a.ActivityId)
                    .Select(c => (Cast: c, Contract: Store.FindContract(c.ContractId)))
                    .OrderBy(c => Store.Planning.WorkAreas.IndexOf(Store.WorkAreaOf(c.Cast.ContractId)))
                    .Select(c => new[]
                    {
                        PrintFile.Date(a.Start), PrintFile.Time(a.Start), a.Name, Store.ProductionTitle(a.ProductionId),
                        Store.WorkAreaOf(c.Cast.ContractId)?.Name, c.Contract.Person?.SearchName, Store.FindRole(c.Cast.RoleId)?.Name
                    }))
                .ToList();
            rows.Insert(0, ["Datum", "Beginn", "Termin", "Produktion", "Instrument", "Musiker", "Rolle"]);
            return PrintFile.Create<CreateFileResultMessage>($"Besetzung {departmentName} {PrintFile.Date(parameter.Start)} bis {PrintFile.Date(parameter.End)}", rows);
        }
    }

    private static ScheduleDepartment ReadableDepartment(StoredUser user, int departmentId)
    {
        var department = Store.ScheduleDepartmentOf(departmentId);
        if (department == null || !department.CanRead(user))
        {
            throw Faults.Create($"Die Abteilung {departmentId} existiert nicht oder Sie dürfen ihren Plan nicht lesen.");
        }
        return department;
    }

    private static int[] VisibleWorkAreaIds(StoredUser user, int departmentId)
    {
        return Store.VisibleWorkAreas.TryGetValue((user.LogonName.ToLowerInvariant(), departmentId), out var ids)
            ? ids
            : Store.Planning.WorkAreas.Where(w => w.DepartmentId == departmentId).Select(w => w.WorkAreaId).ToArray();
    }

    // The parts of the activity's production that players of the department's work areas take.
    private static IEnumerable<ScheduleRole> RolesOf(PlannedActivity activity)
    {
        return Store.Planning.ScheduleRoles.Where(r => r.ProductionId == activity.ProductionId
            && Store.Planning.WorkAreas.Any(w => w.WorkAreaId == r.WorkAreaId && w.DepartmentId == activity.DepartmentId));
    }

    private static Cast[] CastsOfCell(PlannedActivity activity, int contractId, bool canWrite)
    {
        return Store.Planning.Casts.Where(c => c.ActivityId == activity.ActivityId && c.ContractId == contractId)
            .Select(c => new Cast { CastId = c.CastId, RoleName = Store.FindRole(c.RoleId)?.Name, IsReadOnly = !canWrite || activity.Start.Date < DateTime.Today })
            .ToArray();
    }

    private static DepartmentScheduleData CreateData(StoredUser user, int departmentId, Period period, IEnumerable<int> contractIds)
    {
        var canWrite = Store.ScheduleDepartmentOf(departmentId).CanWrite(user);
        var contracts = contractIds.Select(id => (Contract: Store.FindContract(id), WorkArea: Store.WorkAreaOf(id)))
            .OrderBy(c => Store.Planning.WorkAreas.IndexOf(c.WorkArea))
            .ThenBy(c => c.Contract.Person.SearchName)
            .Select(c => new ContractData
            {
                ContractId = c.Contract.Contract.ContractId,
                PersonName = c.Contract.Person.SearchName,
                WorkArea = new WorkArea { WorkAreaId = c.WorkArea?.WorkAreaId ?? 0, Name = c.WorkArea?.Name }
            })
            .ToList();
        var activities = Store.Planning.Activities
            .Where(a => a.DepartmentId == departmentId && a.StartsWithin(period.Start, period.End))
            .OrderBy(a => a.Start)
            .ToList();
        var formulas = Store.Planning.Formulas.Where(f => f.DepartmentId == departmentId).ToList();
        var data = new DepartmentScheduleData
        {
            Contracts = contracts,
            DayColumns = new List<DayColumnSet>(),
            ScheduledData = new Dictionary<Tuple<ActivityOrPeriodColumn, ContractData>, CellData>(),
            Formulas = formulas.Select(f => new Formula { Id = f.Id, Name = f.Name }).ToList(),
            FormulaResults = new Dictionary<Tuple<ContractData, Formula>, FormulaResult>(),
            WorkAreaNeeds = new Dictionary<Tuple<int, int>, int>()
        };
        // A day without activities has one period column.
        foreach (var day in new Zeitraum(period.Start, period.End).Days)
        {
            var columns = activities.Where(a => a.Start.Date == day)
                .Select(a => new ActivityOrPeriodColumn
                {
                    Activity = new Activity { ActivityId = a.ActivityId, Name = a.Name, Start = a.Start, End = a.End },
                    Period = new Period { Start = a.Start, End = a.End ?? a.Start }
                })
                .ToList();
            if (columns.Count == 0)
            {
                columns.Add(new ActivityOrPeriodColumn { Period = new Period { Start = day, End = day } });
            }
            data.DayColumns.Add(new DayColumnSet { Date = day, Columns = columns });
        }
        foreach (var column in data.DayColumns.SelectMany(d => d.Columns).Where(c => c.Activity != null))
        {
            var activity = activities.First(a => a.ActivityId == column.Activity.ActivityId);
            foreach (var contract in contracts)
            {
                data.ScheduledData[Tuple.Create(column, contract)] = new CellData { Casts = CastsOfCell(activity, contract.ContractId, canWrite) };
            }
            foreach (var need in RolesOf(activity).GroupBy(r => r.WorkAreaId))
            {
                data.WorkAreaNeeds[Tuple.Create(activity.ActivityId, need.Key)] = need.Sum(r => r.Count);
            }
        }
        foreach (var contract in contracts)
        {
            foreach (var formula in formulas)
            {
                var count = Store.Planning.Casts.Count(c => c.ContractId == contract.ContractId
                    && activities.Any(a => a.ActivityId == c.ActivityId && (string.IsNullOrEmpty(formula.ActivityKind) || a.Kind == formula.ActivityKind)));
                data.FormulaResults[Tuple.Create(contract, data.Formulas.First(f => f.Id == formula.Id))] = new FormulaResult { Value = count.ToString() };
            }
        }
        return data;
    }

    private static string AddCastRefusal(StoredUser user, int activityId, int contractId, int roleId)
    {
        var activity = Store.FindActivity(activityId);
        if (activity == null)
        {
            return $"Der Termin {activityId} existiert nicht.";
        }
        var refusal = ChangeRefusal(user, activity);
        if (refusal != null)
        {
            return refusal;
        }
        var (person, contract) = Store.FindContract(contractId);
        if (contract == null || contract.DepartmentId != activity.DepartmentId)
        {
            return $"Der Vertrag {contractId} gehört nicht zu {Store.DepartmentName(activity.DepartmentId)}.";
        }
        if (!DataStore.Covers(contract, activity.Start, activity.Start))
        {
            return $"Der Vertrag von {person.SearchName} gilt am {activity.Start:d} nicht.";
        }
        var role = Store.FindRole(roleId);
        if (role == null || !RolesOf(activity).Contains(role))
        {
            return $"Die Rolle {role?.Name ?? roleId.ToString()} gehört nicht zum Termin {activity.Name}.";
        }
        var workArea = Store.WorkAreaOf(contractId);
        if (workArea?.WorkAreaId != role.WorkAreaId)
        {
            return $"{person.SearchName} spielt {workArea?.Name ?? "kein Instrument"}; die Rolle {role.Name} braucht {Store.Planning.WorkAreas.FirstOrDefault(w => w.WorkAreaId == role.WorkAreaId)?.Name}.";
        }
        var cast = Store.Planning.Casts.FirstOrDefault(c => c.ActivityId == activityId && c.ContractId == contractId);
        if (cast != null)
        {
            return $"{person.SearchName} ist im Termin {activity.Name} schon als {Store.FindRole(cast.RoleId)?.Name} besetzt.";
        }
        if (Store.Planning.Casts.Count(c => c.ActivityId == activityId && c.RoleId == roleId) >= role.Count)
        {
            return $"Die Rolle {role.Name} ist im Termin {activity.Name} schon voll besetzt ({role.Count}).";
        }
        var absence = Store.AbsenceAt(person.PersonId, activity.Start, activity.End ?? activity.Start.AddMinutes(1));
        if (absence != null)
        {
            return $"{person.SearchName} ist am {activity.Start:d} abwesend ({Store.FindShiftType(absence.ShiftTypeId)?.ShiftType.Name}).";
        }
        return null;
    }

    private static string DeleteCastRefusal(StoredUser user, int castId, int contractId)
    {
        var cast = Store.Planning.Casts.FirstOrDefault(c => c.CastId == castId);
        if (cast == null || cast.ContractId != contractId)
        {
            return $"Die Besetzung {castId} des Vertrags {contractId} existiert nicht.";
        }
        return ChangeRefusal(user, Store.FindActivity(cast.ActivityId));
    }

    // Why the user may not change the casts of the activity (department not writable, activity past), or null.
    private static string ChangeRefusal(StoredUser user, PlannedActivity activity)
    {
        if (Store.ScheduleDepartmentOf(activity.DepartmentId)?.CanWrite(user) != true)
        {
            return $"Sie dürfen die Besetzungen von {Store.DepartmentName(activity.DepartmentId)} nicht ändern.";
        }
        if (activity.Start.Date < DateTime.Today)
        {
            return $"Der Termin {activity.Name} am {activity.Start:d} ist vorbei; seine Besetzung lässt sich nicht mehr ändern.";
        }
        return null;
    }
}
