// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts;
using Jalbeno.WCF.DutyRosterService.Contracts.DataContracts;
using Jalbeno.WCF.PersonStatusService.Contracts.DataContracts;
using Jalbeno.WCF.PersonStatusService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

// Absences of the calling user's person. Users with WritePersonalPersonStatus request absences of the
// writable shift types and change or delete them while they are still requested.
public class PersonStatusService : IPersonStatusService
{
    private static DataStore Store => DataStore.Instance;

    public ShiftTypeDTO[] GetWritableShiftTypes(int personId)
    {
        OwnPerson(personId);
        lock (Store.SyncRoot)
        {
            return Store.Lookups.ShiftTypes.Where(s => IsWritable(s, personId))
                .Select(s => new ShiftTypeDTO { ShiftTypeId = s.ShiftType.ShiftTypeId, Name = s.ShiftType.Name })
                .ToArray();
        }
    }

    public EditablePersonStatusDto[] GetPersonStatusByPerson(Period period, int personId)
    {
        var user = OwnPerson(personId);
        lock (Store.SyncRoot)
        {
            return Store.Planning.PersonStatuses
                .Where(s => s.PersonId == personId && DataStore.Covers(s.StartDate, s.EndDate, period.Start, period.End))
                .OrderBy(s => s.From)
                .Select(s => ToDto(user, s))
                .ToArray();
        }
    }

    public EditablePersonStatusDto GetEditablePersonStatusByID(int personStatusId)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            var status = Store.Planning.PersonStatuses.FirstOrDefault(s => s.PersonStatusId == personStatusId && s.PersonId == user.PersonId);
            return status == null ? null : ToDto(user, status);
        }
    }

    public EditablePersonStatusDto ValidatePersStatusDTO(EditablePersonStatusDto personStatus)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            personStatus.ValidationInfos = Validate(user, personStatus);
            return personStatus;
        }
    }

    // A new absence is requested; the status of a stored one stays as it is.
    public EditablePersonStatusDto SavePersStatus(EditablePersonStatusDto personStatus)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            personStatus.ValidationInfos = Validate(user, personStatus);
            if (personStatus.ValidationInfos.Length > 0)
            {
                return personStatus;
            }
            var statuses = Store.Planning.PersonStatuses;
            var status = statuses.FirstOrDefault(s => s.PersonStatusId == personStatus.PersonStatusId);
            if (status == null)
            {
                status = new StoredPersonStatus
                {
                    PersonStatusId = statuses.Select(s => s.PersonStatusId).DefaultIfEmpty().Max() + 1,
                    PersonId = personStatus.PersonId,
                    StatusStatus = PersonStatusStatus.Requested
                };
                statuses.Add(status);
            }
            status.ShiftTypeId = personStatus.ShiftTypeId;
            status.StartDate = personStatus.StartDate.Date;
            status.StartTime = personStatus.StartTime;
            status.EndDate = personStatus.EndDate.Date;
            status.EndTime = personStatus.EndTime;
            status.Note = personStatus.Note;
            return ToDto(user, status);
        }
    }

    public bool DeletePersonStatusDTO(EditablePersonStatusDto personStatus)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            var status = Store.Planning.PersonStatuses.FirstOrDefault(s => s.PersonStatusId == personStatus?.PersonStatusId);
            if (status == null || status.PersonId != user.PersonId || !ToDto(user, status).IsEditable)
            {
                return false;
            }
            return Store.Planning.PersonStatuses.Remove(status);
        }
    }

    private static StoredUser OwnPerson(int personId)
    {
        var user = CallContext.CurrentUser;
        if (user.PersonId != personId)
        {
            throw Faults.Create("Sie dürfen nur Ihre eigenen Abwesenheiten lesen und ändern.");
        }
        return user;
    }

    private static bool IsWritable(StoredShiftType shiftType, int personId) =>
        Store.Planning.WritablePersonStatusShiftTypeIds.Contains(shiftType.ShiftType.ShiftTypeId)
        && (shiftType.PersonIds.Length == 0 || shiftType.PersonIds.Contains(personId));

    private static EditablePersonStatusDto ToDto(StoredUser user, StoredPersonStatus status)
    {
        var shiftType = Store.FindShiftType(status.ShiftTypeId);
        return new EditablePersonStatusDto
        {
            PersonStatusId = status.PersonStatusId,
            PersonId = status.PersonId,
            ShiftTypeId = status.ShiftTypeId,
            ShiftTypeName = shiftType?.ShiftType.Name,
            StartDate = status.StartDate,
            StartTime = status.StartTime,
            EndDate = status.EndDate,
            EndTime = status.EndTime,
            Note = status.Note,
            StatusStatus = status.StatusStatus,
            StatusName = DataStore.PersonStatusName(status.StatusStatus),
            IsEditable = status.StatusStatus == PersonStatusStatus.Requested && user.PermissionRoles.Contains(CallContext.WritePersonalPersonStatusRole)
                && shiftType != null && IsWritable(shiftType, status.PersonId),
            ValidationInfos = []
        };
    }

    private static ValidationInfoDTO[] Validate(StoredUser user, EditablePersonStatusDto personStatus)
    {
        var infos = new List<string>();
        var stored = Store.Planning.PersonStatuses.FirstOrDefault(s => s.PersonStatusId == personStatus.PersonStatusId);
        var shiftType = Store.FindShiftType(personStatus.ShiftTypeId);
        if (personStatus.PersonId != user.PersonId || (stored != null && stored.PersonId != user.PersonId))
        {
            infos.Add("Sie dürfen nur Ihre eigenen Abwesenheiten eintragen.");
        }
        else if (!user.PermissionRoles.Contains(CallContext.WritePersonalPersonStatusRole))
        {
            infos.Add("Sie dürfen keine Abwesenheiten eintragen.");
        }
        if (personStatus.PersonStatusId != 0 && stored == null)
        {
            infos.Add($"Die Abwesenheit {personStatus.PersonStatusId} gibt es nicht.");
        }
        else if (stored != null && stored.StatusStatus != PersonStatusStatus.Requested)
        {
            infos.Add($"Die Abwesenheit ist {DataStore.PersonStatusName(stored.StatusStatus).ToLowerInvariant()} und lässt sich nicht mehr ändern.");
        }
        if (shiftType == null || !IsWritable(shiftType, personStatus.PersonId))
        {
            infos.Add(shiftType == null ? "Bitte wählen Sie einen Grund." : $"Abwesenheiten als {shiftType.ShiftType.Name} können Sie nicht selbst eintragen.");
        }
        var candidate = new StoredPersonStatus
        {
            StartDate = personStatus.StartDate.Date,
            StartTime = personStatus.StartTime,
            EndDate = personStatus.EndDate.Date,
            EndTime = personStatus.EndTime
        };
        if (candidate.To <= candidate.From)
        {
            infos.Add("Die Abwesenheit endet vor ihrem Beginn.");
        }
        var overlap = Store.Planning.PersonStatuses.FirstOrDefault(s => s.PersonId == personStatus.PersonId && s.PersonStatusId != personStatus.PersonStatusId
            && s.StatusStatus != PersonStatusStatus.Rejected && s.Overlaps(candidate.From, candidate.To));
        if (overlap != null)
        {
            infos.Add($"Die Abwesenheit überschneidet sich mit {Store.FindShiftType(overlap.ShiftTypeId)?.ShiftType.Name} vom {overlap.StartDate:d} bis {overlap.EndDate:d}.");
        }
        return infos.Select(i => new ValidationInfoDTO { Text = i }).ToArray();
    }
}
