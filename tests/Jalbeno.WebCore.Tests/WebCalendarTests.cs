/*
 * Covers a licensed user's web calendar profiles and the iCalendar export that any client can
 * fetch without signing in. The personal calendar test runs add, edit and delete in that order. It
 * finds the new profile by its name and carries its id through the later calls. Profiles reloads
 * the list each time, and Result parses the JSON answer of a write.
 */
using System.Text.Json;

namespace Jalbeno.WebCore.Tests;

// The web calendar profiles (licensed by theaDispoWeb) and their anonymous export.
[Collection(nameof(WebApp))]
public class WebCalendarTests(WebApp app)
{
    /// <summary>
    /// Ids of fixed profiles: a public one, one that is exported without a file name, and one that
    /// must not appear on this user's page.
    /// </summary>
    private const string OrchestraCalendar = "e7c3a9f5-2b4d-4f6a-9c8e-3a5c7e9f1b04";
    private const string RosterCalendar = "8d4e2b6a-1c3f-4a5e-b7d9-0e2f4a6c8b02";
    private const string MaxsCalendar = "c5b1f7d3-9e2a-4b6c-8d0e-1f3a5c7e9d03";

    private static async Task<JsonElement[]> Profiles(HttpClient client) =>
        JsonDocument.Parse(await client.GetStringAsync("/WebCalendar/GetWebCalendarProfiles")).RootElement.EnumerateArray().ToArray();

    private static async Task<JsonElement> Result(HttpResponseMessage response) =>
        JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;

    [Fact]
    public async Task PersonalCalendarsAreListedAddedEditedAndDeleted()
    {
        var client = await app.Licensed("theaDispoWeb");
        var page = await client.GetStringAsync("/WebCalendar");
        Assert.Contains("\"Name\":\"Meine Termine\"", page);
        Assert.Contains("\"Name\":\"Orchestertermine\"", page);
        Assert.DoesNotContain(MaxsCalendar, page);

        var form = await client.GetStringAsync("/WebCalendar/AddNewPersonalWebCalendarContent");
        Assert.Contains("\"Id\":\"PersonalAppointments\"", form);
        // The add form carries the required-name rule and its message for validation in the
        // browser.
        Assert.Contains("\"dataField\":\"Name\",\"validationRules\":[{\"type\":\"required\",\"message\":\"The Name field is required.\"}]", form);
        var added = await client.PostAsync("/WebCalendar/AddNewPersonalWebCalendar",
            Form("ProviderId", "PersonalAppointments", "Name", "Test Kalender", "Description", "neu"));
        Assert.True((await Result(added)).GetProperty("Success").GetBoolean());
        var profile = (await Profiles(client)).Single(p => p.GetProperty("Name").GetString() == "Test Kalender");
        var id = profile.GetProperty("Id").GetString();
        // A newly added personal calendar can be edited and deleted by the user who added it.
        Assert.True(profile.GetProperty("AllowEditAndDelete").GetBoolean());
        // Its link is the anonymous export.
        var link = profile.GetProperty("InternalLink").GetString();
        Assert.EndsWith($"/WebCalendar/Export/{id}/basic.ics", link);
        // The export is fetched by a client that is not signed in.
        Assert.Contains("X-WR-CALNAME:Test Kalender", await app.Client().GetStringAsync(link));

        Assert.Contains("\"Name\":\"Test Kalender\"", await client.GetStringAsync($"/WebCalendar/EditPersonalAppointmentsWebCalendarContent?id={id}"));
        // The edit posts the whole form, including both day offsets. The content page then shows
        // the stored offset of 7.
        var edited = await client.PostAsync("/WebCalendar/EditPersonalAppointmentsWebCalendar",
            Form("Id", id, "Name", "Test Kalender neu", "WebCalendarProfileDataProviderId", "PersonalAppointments", "DaysOffsetInPast", "7", "DaysOffsetInFuture", "30"));
        Assert.True((await Result(edited)).GetProperty("Success").GetBoolean());
        var content = await client.GetStringAsync($"/WebCalendar/EditPersonalAppointmentsWebCalendarContent?id={id}");
        Assert.Contains("\"Name\":\"Test Kalender neu\"", content);
        Assert.Contains("\"DaysOffsetInPast\":7", content);

        var deleted = await client.PostAsync("/WebCalendar/DeletePersonalWebCalendar", Form("id", id));
        Assert.True((await Result(deleted)).GetProperty("Success").GetBoolean());
        Assert.DoesNotContain(await Profiles(client), p => p.GetProperty("Id").GetString() == id);
    }

    [Fact]
    public async Task PublicCalendarsAreReadOnly()
    {
        var client = await app.Licensed("theaDispoWeb");
        var profiles = await Profiles(client);
        // Public profiles are listed but marked as not editable.
        Assert.False(profiles.Single(p => p.GetProperty("Id").GetString() == OrchestraCalendar).GetProperty("AllowEditAndDelete").GetBoolean());
    }

    [Fact]
    public async Task ExportGivesTheCalendarFileToAnyone()
    {
        var response = await app.Client().GetAsync($"/WebCalendar/Export/{OrchestraCalendar}/orchester.ics");
        Assert.Equal("text/calendar", response.Content.Headers.ContentType.MediaType);
        Assert.Equal("orchester.ics", response.Content.Headers.ContentDisposition.FileName);
        var calendar = await response.Content.ReadAsStringAsync();
        Assert.StartsWith("BEGIN:VCALENDAR\r\n", calendar);
        Assert.Contains("X-WR-CALNAME:Orchestertermine\r\n", calendar);
        // Today's 19:30 to 22:30 performance appears as yyyyMMddTHHmmss times, with CRLF line
        // ends.
        Assert.Contains($"DTSTART:{DateTime.Today:yyyyMMdd}T193000\r\nDTEND:{DateTime.Today:yyyyMMdd}T223000\r\nSUMMARY:Die Zauberflöte\r\n", calendar);
        // Only the orchestra's activities, not the choir's.
        Assert.DoesNotContain("Chorprobe", calendar);
    }

    [Fact]
    public async Task ExportOfAMalformedOrUnknownIdIsEmptyAndANamelessOneIsBasic()
    {
        var client = app.Client();
        // Text that is not a GUID and an unknown GUID both give a successful, empty answer.
        foreach (var id in new[] { "not-a-guid", Guid.NewGuid().ToString() })
        {
            var response = await client.GetAsync($"/WebCalendar/Export/{id}/x.ics");
            Assert.True(response.IsSuccessStatusCode, id);
            Assert.Equal("", await response.Content.ReadAsStringAsync());
        }

        // Without a file name segment, the download is named basic.ics.
        var nameless = await client.GetAsync($"/en-GB/WebCalendar/Export/{RosterCalendar}");
        Assert.Equal("basic.ics", nameless.Content.Headers.ContentDisposition.FileName);
        Assert.Contains("X-WR-CALNAME:Nur Dienstplan", await nameless.Content.ReadAsStringAsync());
    }
}
