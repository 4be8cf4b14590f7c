// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using System.Globalization;
using System.Text;
using Jalbeno.WCF.WebCalendarService.Contracts.DataContracts;
using Jalbeno.WCF.WebCalendarService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

// Web calendars: personal ones (per user, the appointments of the user's person as their settings
// include them) and public ones (activities of departments), exported as iCalendar text.
public class WebCalendarService : IWebCalendarService
{
    private static DataStore Store => DataStore.Instance;

    public WebCalendarProfile[] GetPublicWebCalendarProfiles()
    {
        _ = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            return Store.Planning.WebCalendarProfiles.Where(p => p.OwnerLogonName == null)
                .Select(p => new WebCalendarProfile { Id = p.Id, Name = p.Name, Description = p.Description, WebCalendarProfileDataProviderId = p.DataProviderId })
                .ToArray();
        }
    }

    public WebCalendarProfile[] GetPersonalWebCalendarProfiles()
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            return Store.Planning.WebCalendarProfiles.Where(p => IsOwner(user, p)).Select(ToPersonalProfile).ToArray();
        }
    }

    public WebCalendarProfile GetPersonalWebCalendarProfile(Guid id)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            return ToPersonalProfile(OwnProfile(user, id));
        }
    }

    public WebCalendarProfileDataProvider[] GetPersonalWebCalendarProfileDataProviders()
    {
        _ = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            return Store.Planning.WebCalendarDataProviders.Select(p => new WebCalendarProfileDataProvider { Id = p.Id, Name = p.Name }).ToArray();
        }
    }

    public void AddPersonalWebCalendarProfile(WebCalendarProfile profile)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            Check(profile);
            if (Store.Planning.WebCalendarDataProviders.All(p => p.Id != profile.WebCalendarProfileDataProviderId))
            {
                throw Faults.Create($"Den Kalenderinhalt {profile.WebCalendarProfileDataProviderId} gibt es nicht.");
            }
            Store.Planning.WebCalendarProfiles.Add(new StoredWebCalendarProfile
            {
                Id = Guid.NewGuid(),
                Name = profile.Name,
                Description = profile.Description,
                DataProviderId = profile.WebCalendarProfileDataProviderId,
                OwnerLogonName = user.LogonName,
                Settings = CopySettings((profile as PersonalAppointmentsWebCalendarProfile)?.Settings ?? new PersonalAppointmentsWebCalendarSettings())
            });
        }
    }

    public void UpdatePersonalWebCalendarProfile(WebCalendarProfile profile)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            Check(profile);
            var stored = OwnProfile(user, profile.Id);
            stored.Name = profile.Name;
            stored.Description = profile.Description;
            if (profile is PersonalAppointmentsWebCalendarProfile { Settings: not null } personal)
            {
                stored.Settings = CopySettings(personal.Settings);
            }
        }
    }

    public void DeletePersonalWebCalendarProfile(Guid id)
    {
        var user = CallContext.CurrentUser;
        lock (Store.SyncRoot)
        {
            Store.Planning.WebCalendarProfiles.Remove(OwnProfile(user, id));
        }
    }

    // Anyone with the id may fetch the calendar (subscriptions carry no sign-in); an unknown id gives null.
    public Stream GetCalendarFile(Guid profileId, CalendarMethod method)
    {
        lock (Store.SyncRoot)
        {
            var profile = Store.Planning.WebCalendarProfiles.FirstOrDefault(p => p.Id == profileId);
            if (profile == null)
            {
                return null;
            }
            var settings = profile.Settings;
            var from = DateTime.Today.AddDays(-settings.DaysOffsetInPast);
            var to = DateTime.Today.AddDays(settings.DaysOffsetInFuture);
            List<Appointment> appointments;
            if (profile.OwnerLogonName == null)
            {
                appointments = Store.Planning.Activities
                    .Where(a => a.StartsWithin(from, to) && (profile.DepartmentIds.Length == 0 || profile.DepartmentIds.Contains(a.DepartmentId)))
                    .OrderBy(a => a.Start)
                    .Select(a => new Appointment($"activity-{a.ActivityId}", a.Start, a.End ?? a.Start, a.Name, Store.ProductionTitle(a.ProductionId)))
                    .ToList();
            }
            else
            {
                var personId = Store.FindUser(profile.OwnerLogonName)?.PersonId;
                appointments = personId == null
                    ? []
                    : Store.PersonAppointments(personId.Value, from, to, settings.IncludeDutyRosterAppointments, settings.IncludeCastAppointments, settings.IncludeAbsenceAppointments);
            }
            return new MemoryStream(Encoding.UTF8.GetBytes(ToICalendar(profile.Name, method, appointments)));
        }
    }

    private static bool IsOwner(StoredUser user, StoredWebCalendarProfile profile) =>
        string.Equals(profile.OwnerLogonName, user.LogonName, StringComparison.OrdinalIgnoreCase);

    private static StoredWebCalendarProfile OwnProfile(StoredUser user, Guid id) =>
        Store.Planning.WebCalendarProfiles.FirstOrDefault(p => p.Id == id && IsOwner(user, p))
            ?? throw Faults.Create($"Den persönlichen Webkalender {id} gibt es nicht.");

    private static void Check(WebCalendarProfile profile)
    {
        if (string.IsNullOrWhiteSpace(profile?.Name))
        {
            throw Faults.Create("Der Webkalender braucht einen Namen.");
        }
    }

    private static PersonalAppointmentsWebCalendarProfile ToPersonalProfile(StoredWebCalendarProfile profile) => new()
    {
        Id = profile.Id,
        Name = profile.Name,
        Description = profile.Description,
        WebCalendarProfileDataProviderId = profile.DataProviderId,
        Settings = CopySettings(profile.Settings)
    };

    private static PersonalAppointmentsWebCalendarSettings CopySettings(PersonalAppointmentsWebCalendarSettings settings) => new()
    {
        IncludeCastAppointments = settings.IncludeCastAppointments,
        IncludeDutyRosterAppointments = settings.IncludeDutyRosterAppointments,
        IncludeAbsenceAppointments = settings.IncludeAbsenceAppointments,
        IncludeTravelAppointments = settings.IncludeTravelAppointments,
        DaysOffsetInPast = settings.DaysOffsetInPast,
        DaysOffsetInFuture = settings.DaysOffsetInFuture
    };

    // Times are local (floating); all-day appointments are dates.
    private static string ToICalendar(string name, CalendarMethod method, List<Appointment> appointments)
    {
        var text = new StringBuilder();
        void Line(string line) => text.Append(line).Append("\r\n");
        Line("BEGIN:VCALENDAR");
        Line("VERSION:2.0");
        Line("PRODID:-//Jalbeno//Data service stand-in//DE");
        Line("METHOD:" + method.ToString().ToUpperInvariant());
        Line("X-WR-CALNAME:" + Escape(name));
        var stamp = DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture);
        foreach (var appointment in appointments)
        {
            Line("BEGIN:VEVENT");
            Line($"UID:{appointment.Uid}@jalbeno");
            Line("DTSTAMP:" + stamp);
            if (appointment.AllDay)
            {
                Line("DTSTART;VALUE=DATE:" + appointment.Start.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
                Line("DTEND;VALUE=DATE:" + (appointment.End ?? appointment.Start.AddDays(1)).ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            }
            else
            {
                Line("DTSTART:" + appointment.Start.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture));
                Line("DTEND:" + (appointment.End ?? appointment.Start).ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture));
            }
            Line("SUMMARY:" + Escape(appointment.Summary));
            if (!string.IsNullOrEmpty(appointment.Description))
            {
                Line("DESCRIPTION:" + Escape(appointment.Description));
            }
            Line("END:VEVENT");
        }
        Line("END:VCALENDAR");
        return text.ToString();
    }

    private static string Escape(string value) =>
        (value ?? "").Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");
}
