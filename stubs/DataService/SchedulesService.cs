// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.Framework.Extensions;
using Jalbeno.WCF.Common.Contracts.MessageContracts;
using Jalbeno.WCF.SchedulesService.Contracts.DataContracts;
using Jalbeno.WCF.SchedulesService.Contracts.MessageContracts;
using Jalbeno.WCF.SchedulesService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

// Schedule prints: the activities of the schedule's departments (and production) in a period.
public class SchedulesService : ISchedulesService
{
    private static DataStore Store => DataStore.Instance;

    public Schedule[] GetSchedules()
    {
        _ = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            return Store.Planning.Schedules.Select(ToSchedule).ToArray();
        }
    }

    public Schedule GetSchedule(string scheduleId)
    {
        _ = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            var schedule = int.TryParse(scheduleId, out var id) ? Store.Planning.Schedules.FirstOrDefault(s => s.Id == id) : null;
            return schedule == null ? null : ToSchedule(schedule);
        }
    }

    public CreateFileResultMessage CreateSchedule(CreateScheduleMessage request)
    {
        var user = CallContext.CurrentUser;
        var parameter = request?.CreateScheduleParameter;
        lock (Store.SyncRoot)
        {
            var schedule = Store.Planning.Schedules.FirstOrDefault(s => s.Id == parameter?.Schedule?.Id);
            if (schedule == null)
            {
                return PrintFile.Failed<CreateFileResultMessage>($"Den Plan {parameter?.Schedule?.Id} gibt es nicht.");
            }
            if (schedule.Users.Length > 0 && !schedule.Users.Contains(user.LogonName, StringComparer.OrdinalIgnoreCase))
            {
                return PrintFile.Failed<CreateFileResultMessage>($"Sie dürfen den Plan {schedule.Name} nicht erstellen.");
            }
            if (parameter.End.Date < parameter.Start.Date)
            {
                return PrintFile.Failed<CreateFileResultMessage>("Der Zeitraum endet vor seinem Beginn.");
            }
            var production = Store.ProductionTitle(parameter.ProductionId);
            if (schedule.IsProductionRequired && production == null)
            {
                return PrintFile.Failed<CreateFileResultMessage>($"Der Plan {schedule.Name} braucht eine Produktion.");
            }
            var rows = Store.Planning.Activities
                .Where(a => a.StartsWithin(parameter.Start, parameter.End))
                .Where(a => schedule.DepartmentIds.Length == 0 || schedule.DepartmentIds.Contains(a.DepartmentId))
                .Where(a => production == null || a.ProductionId == parameter.ProductionId)
                .OrderBy(a => a.Start)
                .Select(a => new[]
                {
                    PrintFile.Date(a.Start), PrintFile.Time(a.Start), PrintFile.Time(a.End), Store.DepartmentName(a.DepartmentId),
                    a.Kind, a.Name, Store.ProductionTitle(a.ProductionId)
                })
                .ToList();
            if (rows.Count == 0)
            {
                return PrintFile.Failed<CreateFileResultMessage>($"Der Plan {schedule.Name} hat vom {parameter.Start:d} bis {parameter.End:d} keine Termine.");
            }
            rows.Insert(0, ["Datum", "Beginn", "Ende", "Abteilung", "Art", "Termin", "Produktion"]);
            var name = schedule.Name.AddWithSpace(production);
            return PrintFile.Create<CreateFileResultMessage>($"{name} {PrintFile.Date(parameter.Start)} bis {PrintFile.Date(parameter.End)}", rows);
        }
    }

    private static Schedule ToSchedule(StoredSchedule schedule) =>
        new() { Id = schedule.Id, Name = schedule.Name, IsProductionRequired = schedule.IsProductionRequired };
}
