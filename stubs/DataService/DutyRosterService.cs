// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using System.Drawing;
using Jalbeno.Framework.Extensions;
using Jalbeno.Framework.Tools;
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.Common.Contracts.MessageContracts;
using Jalbeno.WCF.ContactService.Contracts.DataContracts;
using Jalbeno.WCF.DutyRosterService.Contracts.DataContracts;
using Jalbeno.WCF.DutyRosterService.Contracts.MessageContracts;
using Jalbeno.WCF.DutyRosterService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

// Duty rosters: one entry per contract and day with its shifts. Shift keys are "WS{entryId}-{index}";
// shifts from casts ("CS{castId}") are read-only. Weeks up to the department's last released week are
// fixed; later ones the person may change.
public class DutyRosterService : IDutyRosterService
{
    private static DataStore Store => DataStore.Instance;

    public Department[] GetDepartments()
    {
        _ = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            return Store.Planning.DutyRosterDepartments
                .Select(d => new Department { Id = d.DepartmentId, Name = Store.DepartmentName(d.DepartmentId), LastReleasedWeek = d.LastReleasedWeek })
                .ToArray();
        }
    }

    // Prints the days of the period (PeriodLength weeks) for every contract of the department.
    public CreateFileResultMessage CreateDutyRosterPrint(CreateDutyRosterPrintRequest request)
    {
        _ = CallContext.CurrentUser;
        var parameter = request?.CreateDutyRosterPrintParameter;
        lock (Store.SyncRoot)
        {
            var department = parameter == null ? null : Store.DutyRosterDepartmentOf(parameter.DepartmentId);
            if (department == null)
            {
                return PrintFile.Failed<CreateFileResultMessage>($"Die Abteilung {parameter?.DepartmentId} hat keinen Dienstplan.");
            }
            var name = Store.DepartmentName(department.DepartmentId);
            if (parameter.PeriodLength < 1)
            {
                return PrintFile.Failed<CreateFileResultMessage>("Der Zeitraum muss mindestens eine Woche lang sein.");
            }
            var start = parameter.PeriodStart.Date;
            var end = start.AddDays(7 * parameter.PeriodLength - 1);
            var rows = Store.Contracts()
                .Where(c => c.Contract.DepartmentId == department.DepartmentId)
                .OrderBy(c => c.Person.SearchName)
                .SelectMany(c => new Zeitraum(start, end).Days.Where(day => DataStore.Covers(c.Contract, day, day))
                    .Select(day => Entry(c.Contract.ContractId, day, true))
                    .Where(e => e.ShiftEntries.Length > 0)
                    .Select(e => new[] { PrintFile.Date(e.Date), c.Person.SearchName, e.ShiftEntries.JoinToString(", ", ShiftText), e.Note }))
                .ToList();
            if (rows.Count == 0)
            {
                return PrintFile.Failed<CreateFileResultMessage>($"Der Dienstplan von {name} hat vom {start:d} bis {end:d} keine Dienste.");
            }
            rows.Insert(0, ["Datum", "Person", "Dienste", "Bemerkung"]);
            return PrintFile.Create<CreateFileResultMessage>($"Dienstplan {name} {PrintFile.Date(start)} bis {PrintFile.Date(end)}", rows);
        }
    }

    public DutyRosterEntryDTO GetDutyRosterEntriesById(int id)
    {
        var personId = OwnPersonId();
        lock (Store.SyncRoot)
        {
            var entry = Target(personId, id, null, default);
            return ToDto(entry.ContractId, entry.Date, entry, false);
        }
    }

    // One entry per day of the period for each of the person's contracts in a department with a duty roster.
    public DutyRosterEntryDTO[] GetDutyRosterEntriesByPerson(Period period, int personId, bool includeCastShifts)
    {
        CheckOwnPerson(personId);
        lock (Store.SyncRoot)
        {
            return Store.Contracts()
                .Where(c => c.Person.PersonId == personId && Store.DutyRosterDepartmentOf(c.Contract.DepartmentId) != null)
                .SelectMany(c => new Zeitraum(period.Start, period.End).Days.Where(day => DataStore.Covers(c.Contract, day, day))
                    .Select(day => Entry(c.Contract.ContractId, day, includeCastShifts)))
                .ToArray();
        }
    }

    // A shift that can't be saved comes back unsaved, with its validation infos.
    public DutyRosterEntryDTO SaveDutyRosterEntry(DutyRosterEntryDTO entry)
    {
        var personId = OwnPersonId();
        lock (Store.SyncRoot)
        {
            var target = Target(personId, entry.DutyRosterEntryId, entry.ContractId, entry.Date);
            CheckEditable(target);
            var shifts = (entry.ShiftEntries ?? []).Select(s => ToStoredShift(personId, target.Date, s)).ToList();
            if (shifts.Any(s => s.Infos.Length > 0))
            {
                foreach (var (shift, i) in shifts.Select((s, i) => (s, i)))
                {
                    entry.ShiftEntries[i].ValidationInfos = shift.Infos;
                }
                return entry;
            }
            Write(target, shifts.Select(s => s.Shift).ToList(), entry.Note);
            return ToDto(target.ContractId, target.Date, target, false);
        }
    }

    public ShiftEntryDTO SaveShift(ShiftEntryDTO shift)
    {
        var personId = OwnPersonId();
        lock (Store.SyncRoot)
        {
            StoredDutyRosterEntry target = null;
            var index = -1;
            var key = (shift.ShiftEntryKey ?? "").Replace("\"", "").Trim();
            var parts = key.StartsWith("WS", StringComparison.OrdinalIgnoreCase) ? key[2..].Split('-') : [];
            if (parts.Length == 2 && int.TryParse(parts[0], out var entryId) && entryId > 0)
            {
                target = Target(personId, entryId, null, default);
                if (!int.TryParse(parts[1], out index) || index < 0 || index >= target.Shifts.Count)
                {
                    index = -1;
                }
            }
            target ??= Target(personId, null, shift.ContractId, shift.Date);
            CheckEditable(target);
            var (stored, infos) = ToStoredShift(personId, target.Date, shift);
            if (infos.Length > 0)
            {
                shift.ValidationInfos = infos;
                return shift;
            }
            var shifts = target.Shifts.ToList();
            if (index < 0)
            {
                shifts.Add(stored);
                index = shifts.Count - 1;
            }
            else
            {
                shifts[index] = stored;
            }
            Write(target, shifts, target.Note);
            return ToDto(target.ContractId, target.Date, target, false).ShiftEntries[index];
        }
    }

    // The shifts of the person's entries; a day without shifts gives one empty shift that names its contract.
    public ShiftEntryDTO[] GetShiftsByPerson(Period period, int personId, bool includeCastShifts)
    {
        return GetDutyRosterEntriesByPerson(period, personId, includeCastShifts)
            .SelectMany(e => e.ShiftEntries.Length > 0
                ? e.ShiftEntries
                : [new ShiftEntryDTO { ShiftEntryKey = "Date" + PrintFile.Date(e.Date), ContractId = e.ContractId, Date = e.Date, Start = e.Date, IsEditable = e.IsEditable, ValidationInfos = [] }])
            .ToArray();
    }

    private static int OwnPersonId() =>
        CallContext.CurrentUser.PersonId ?? throw Faults.Create("Ihr Benutzer ist mit keiner Person verbunden.");

    private static void CheckOwnPerson(int personId)
    {
        if (OwnPersonId() != personId)
        {
            throw Faults.Create("Sie dürfen nur Ihren eigenen Dienstplan lesen und ändern.");
        }
    }

    // The stored entry with the id, else the one of the contract (the person's own on the day when none
    // is given) and day, new when there is none.
    private static StoredDutyRosterEntry Target(int personId, int? entryId, int? contractId, DateTime date)
    {
        if (entryId is > 0)
        {
            var entry = Store.Planning.DutyRosterEntries.FirstOrDefault(e => e.DutyRosterEntryId == entryId)
                ?? throw Faults.Create($"Den Dienstplaneintrag {entryId} gibt es nicht.");
            if (Store.FindContract(entry.ContractId).Person?.PersonId != personId)
            {
                throw Faults.Create($"Der Dienstplaneintrag {entryId} gehört nicht zu Ihrem Dienstplan.");
            }
            return entry;
        }
        var contract = Store.Contracts().FirstOrDefault(c => c.Person.PersonId == personId
            && (contractId is > 0 ? c.Contract.ContractId == contractId : DataStore.Covers(c.Contract, date, date) && Store.DutyRosterDepartmentOf(c.Contract.DepartmentId) != null));
        if (contract.Contract == null || Store.DutyRosterDepartmentOf(contract.Contract.DepartmentId) == null || !DataStore.Covers(contract.Contract, date, date))
        {
            throw Faults.Create($"Sie haben am {date:d} keinen Vertrag mit Dienstplan.");
        }
        return Store.Planning.DutyRosterEntries.FirstOrDefault(e => e.ContractId == contract.Contract.ContractId && e.Date.Date == date.Date)
            ?? new StoredDutyRosterEntry { ContractId = contract.Contract.ContractId, Date = date.Date };
    }

    private static void CheckEditable(StoredDutyRosterEntry entry)
    {
        var department = Store.DutyRosterDepartmentOf(Store.FindContract(entry.ContractId).Contract.DepartmentId);
        if (entry.Date.Date <= department.ReleasedUntil)
        {
            throw Faults.Create($"Der Dienstplan ist bis {department.ReleasedUntil:d} freigegeben; der {entry.Date:d} lässt sich nicht mehr ändern.");
        }
    }

    private static void Write(StoredDutyRosterEntry entry, List<StoredShift> shifts, string note)
    {
        if (entry.DutyRosterEntryId == 0)
        {
            entry.DutyRosterEntryId = Store.Planning.DutyRosterEntries.Select(e => e.DutyRosterEntryId).DefaultIfEmpty().Max() + 1;
            Store.Planning.DutyRosterEntries.Add(entry);
        }
        entry.Shifts = shifts;
        entry.Note = note;
    }

    // Times count on the entry's day; a shift type with times fills a shift without them, and an end
    // before the start falls on the next day.
    private static (StoredShift Shift, ValidationInfoDTO[] Infos) ToStoredShift(int personId, DateTime date, ShiftEntryDTO shift)
    {
        var infos = new List<string>();
        var type = Store.FindShiftType(shift.ShiftTypeId);
        if (shift.ShiftTypeId is > 0 && type == null)
        {
            infos.Add($"Die Dienstart {shift.ShiftTypeId} gibt es nicht.");
        }
        else if (type != null && ((type.PersonIds.Length > 0 && !type.PersonIds.Contains(personId)) || !DataStore.Covers(type.ValidFrom, type.ValidTo, date, date)))
        {
            infos.Add($"Die Dienstart {type.ShiftType.Name} gilt am {date:d} nicht für Sie.");
        }
        var start = date.Date + shift.Start.TimeOfDay;
        var end = shift.End.HasValue ? date.Date + shift.End.Value.TimeOfDay : (DateTime?)null;
        if (end == null && shift.Start.TimeOfDay == TimeSpan.Zero && type?.ShiftType.StartTime != null && type.ShiftType.EndTime != null)
        {
            start = date.Date + type.ShiftType.StartTime.Value.TimeOfDay;
            end = date.Date + type.ShiftType.EndTime.Value.TimeOfDay;
        }
        if (end < start)
        {
            end = end.Value.AddDays(1);
        }
        if (end == start)
        {
            infos.Add("Der Dienst endet, wenn er beginnt.");
        }
        if (end == null && type == null)
        {
            infos.Add("Der Dienst braucht ein Ende oder eine Dienstart.");
        }
        var stored = new StoredShift { Start = start, End = end, ShiftTypeId = type?.ShiftType.ShiftTypeId, Note = shift.Note };
        return (stored, infos.Select(i => new ValidationInfoDTO { Text = i }).ToArray());
    }

    private static DutyRosterEntryDTO Entry(int contractId, DateTime day, bool includeCastShifts)
    {
        var entry = Store.Planning.DutyRosterEntries.FirstOrDefault(e => e.ContractId == contractId && e.Date.Date == day.Date);
        return ToDto(contractId, day.Date, entry, includeCastShifts);
    }

    private static DutyRosterEntryDTO ToDto(int contractId, DateTime day, StoredDutyRosterEntry entry, bool includeCastShifts)
    {
        var (person, contract) = Store.FindContract(contractId);
        var released = day <= Store.DutyRosterDepartmentOf(contract.DepartmentId).ReleasedUntil;
        var shifts = (entry?.Shifts ?? []).Select((s, i) => new ShiftEntryDTO
        {
            ShiftEntryKey = $"WS{entry.DutyRosterEntryId}-{i}",
            ContractId = contractId,
            Date = day,
            Start = s.Start,
            End = s.End,
            ShiftTypeId = s.ShiftTypeId,
            ShiftTypeName = Store.FindShiftType(s.ShiftTypeId)?.ShiftType.Name,
            Note = s.Note,
            IsEditable = !released
        }).ToList();
        if (includeCastShifts)
        {
            shifts.AddRange(Store.CastsOf(contractId, day, day).Select(c => new ShiftEntryDTO
            {
                ShiftEntryKey = $"CS{c.Cast.CastId}",
                ContractId = contractId,
                Date = day,
                Start = c.Activity.Start,
                End = c.Activity.End,
                ShiftTypeName = c.Activity.Name,
                Note = Store.FindRole(c.Cast.RoleId)?.Name,
                CastIds = [c.Cast.CastId],
                BackColor = Color.LightSteelBlue
            }));
        }
        foreach (var shift in shifts)
        {
            shift.ValidationInfos = Warnings(person, shift, shifts);
        }
        return new DutyRosterEntryDTO
        {
            DutyRosterEntryId = entry?.DutyRosterEntryId,
            ContractId = contractId,
            Date = day,
            Note = entry?.Note,
            ShiftEntries = shifts.ToArray(),
            IsEditable = !released,
            StatusName = released ? "Freigegeben" : "In Planung"
        };
    }

    // Hints that don't stop a save: shifts that overlap, and shifts during an approved absence.
    private static ValidationInfoDTO[] Warnings(PersonSearchResult person, ShiftEntryDTO shift, List<ShiftEntryDTO> dayShifts)
    {
        var infos = new List<ValidationInfoDTO>();
        var other = shift.End == null ? null : dayShifts.FirstOrDefault(o => o != shift && o.End != null && o.Start < shift.End && o.End > shift.Start);
        if (other != null)
        {
            infos.Add(new ValidationInfoDTO { Text = $"Überschneidet sich mit {ShiftText(other)}." });
        }
        var absence = Store.FindShiftType(shift.ShiftTypeId)?.IsAbsentOrAccount == true ? null : Store.AbsenceAt(person.PersonId, shift.Start, shift.End ?? shift.Start.AddMinutes(1));
        if (absence != null)
        {
            infos.Add(new ValidationInfoDTO { Text = $"{person.SearchName} ist abwesend ({Store.FindShiftType(absence.ShiftTypeId)?.ShiftType.Name})." });
        }
        return infos.ToArray();
    }

    private static string ShiftText(ShiftEntryDTO shift) =>
        (shift.End.HasValue ? PrintFile.Time(shift.Start) + "-" + PrintFile.Time(shift.End) : "").AddWithSpace(shift.ShiftTypeName);
}
