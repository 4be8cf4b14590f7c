// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using Jalbeno.Framework.Extensions;
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.MonthReportService.Contracts.MessageContracts;
using Jalbeno.WCF.MonthReportService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

// The month report of the calling user's person: duty roster shifts, casts and absences per day, with
// the hours of each month.
public class MonthReportService : IMonthReportService
{
    private static DataStore Store => DataStore.Instance;

    // The seasons in which the person has a contract.
    public Season[] GetSeasons()
    {
        var personId = CallContext.CurrentUser.PersonId;
        lock (Store.SyncRoot)
        {
            var contracts = Store.Contracts().Where(c => c.Person.PersonId == personId).Select(c => c.Contract).ToList();
            return Store.Lookups.Seasons.Select(s => s.Season)
                .Where(s => contracts.Any(c => DataStore.Covers(c, s.Period.Start, s.Period.End)))
                .Select(s => new Season { SeasonId = s.SeasonId, Name = s.Name, Period = new Period { Start = s.Period.Start, End = s.Period.End } })
                .ToArray();
        }
    }

    public CreatePersonalMonthReportPrintResponse CreatePersonalMonthReportPrint(CreatePersonalMonthReportPrintRequest request)
    {
        var user = CallContext.CurrentUser;
        var parameter = request?.CreatePersonalMonthReportPrintParameter;
        if (user.PersonId == null)
        {
            return PrintFile.Failed<CreatePersonalMonthReportPrintResponse>("Ihr Benutzer ist mit keiner Person verbunden.");
        }
        if (parameter?.StartMonth == null || parameter.NumberOfMonths < 1)
        {
            return PrintFile.Failed<CreatePersonalMonthReportPrintResponse>("Der Bericht braucht einen Monat und mindestens einen Monat Länge.");
        }
        var start = new DateTime(parameter.StartMonth.Year, (int)parameter.StartMonth.Month + 1, 1);
        var end = start.AddMonths(parameter.NumberOfMonths).AddDays(-1);
        lock (Store.SyncRoot)
        {
            var appointments = Store.PersonAppointments(user.PersonId.Value, start, end, true, true, true);
            if (appointments.Count == 0)
            {
                return PrintFile.Failed<CreatePersonalMonthReportPrintResponse>($"Vom {start:d} bis {end:d} gibt es weder Dienste noch Besetzungen oder Abwesenheiten.");
            }
            var person = Store.Persons.First(p => p.PersonId == user.PersonId);
            var rows = new List<string[]> { new[] { "Datum", "Beginn", "Ende", "Termin", "Bemerkung", "Stunden" } };
            foreach (var month in appointments.GroupBy(a => new DateTime(a.Start.Year, a.Start.Month, 1)))
            {
                rows.AddRange(month.Select(a => new[] { PrintFile.Date(a.Start), a.AllDay ? "" : PrintFile.Time(a.Start), a.AllDay ? "" : PrintFile.Time(a.End), a.Summary, a.Description, Hours(a).ToString("0.00") }));
                rows.Add(["Summe " + month.Key.ToString("yyyy-MM"), "", "", "", "", month.Sum(Hours).ToString("0.00")]);
            }
            return PrintFile.Create<CreatePersonalMonthReportPrintResponse>($"Monatsbericht {person.SearchName} {start:yyyy-MM}".AddWithSpace(parameter.NumberOfMonths > 1 ? $"bis {end:yyyy-MM}" : null), rows);
        }
    }

    private static double Hours(Appointment appointment) =>
        appointment.AllDay || appointment.End == null ? 0 : (appointment.End.Value - appointment.Start).TotalHours;
}
