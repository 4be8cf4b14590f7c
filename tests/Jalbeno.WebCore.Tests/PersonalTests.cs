/*
 * Drives the personal duty roster and the absence pages through the in-process app, signed in
 * under a different licence role for each area. Helpers cover the response shapes: Html takes the
 * data string that roster actions return, TableDays collects the dates of the rendered rows from
 * their class names, and Absences loads the absence grid as its data source does. Week, Monday and
 * Days build the expected period strings and day lists from today's date. Tests that add shifts or
 * absences remove them again, because the app and its data are shared by all tests.
 */
using System.Globalization;
using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Jalbeno.WebCore.Tests;

// The personal duty roster (licensed by velmetraPersoWeb) and absences (theaOrchesterWeb).
[Collection(nameof(WebApp))]
public class PersonalTests(WebApp app)
{
    /// <summary>
    /// Read once, when the class is first used.
    /// </summary>
    private static readonly DateTime Today = DateTime.Today;

    /// <summary>
    /// The year comes from ISOWeek as well, because a day in early January can belong to the
    /// previous ISO year; the week number is padded to two digits.
    /// </summary>
    private static string Week(DateTime day) => $"{ISOWeek.GetYear(day)}-W{ISOWeek.GetWeekOfYear(day):00}";

    /// <summary>
    /// Roster actions wrap their HTML in a JSON object under data.
    /// </summary>
    private static async Task<string> Html(HttpResponseMessage response) =>
        JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("data").GetString();

    // The days of the table that GetDutyRosterTable renders for the period string (none posted when null).
    private static async Task<string[]> TableDays(HttpClient client, string period) =>
        Regex.Matches(await Html(await client.PostAsync("/PersonalDutyRoster/GetDutyRosterTable", period == null ? Form() : Form("periodString", period))),
            "class='first date-([0-9-]+)").Select(m => m.Groups[1].Value).ToArray();

    /// <summary>
    /// Formats count consecutive days as yyyy-MM-dd, matching the date suffix of the row classes.
    /// </summary>
    private static string[] Days(DateTime start, int count) =>
        Enumerable.Range(0, count).Select(i => start.AddDays(i).ToString("yyyy-MM-dd")).ToArray();

    /// <summary>
    /// DayOfWeek counts Sunday as 0, so (d + 6) % 7 gives the days since Monday: Sunday 0 becomes
    /// 6, Monday 1 becomes 0, Saturday 6 becomes 5.
    /// </summary>
    private static DateTime Monday(DateTime day) => day.AddDays(-(((int)day.DayOfWeek + 6) % 7));

    // The grid's load as the page sends it: the URL-encoded JSON of the two date boxes' values (local dates with their offset).
    private static async Task<JsonElement[]> Absences(HttpClient client, int from, int to) =>
        JsonDocument.Parse(await client.GetStringAsync("/PersonalPersonStatus/GetPersonStatusByPeriod?skip=0&take=20&requireTotalCount=true&PeriodValue="
            + Uri.EscapeDataString(JsonSerializer.Serialize(new { start = Today.AddDays(from), end = Today.AddDays(to) })))).RootElement.EnumerateArray().ToArray();

    [Fact]
    public async Task DutyRosterShowsTheWeekAndAddsChangesAndRemovesAShift()
    {
        var client = await app.Licensed("velmetraPersoWeb");
        // The page's period selector starts on the current month, written as year, -M and a
        // two-digit month.
        Assert.Contains($"\"value\":\"{Today.Year}-M{Today.Month:00}\"", await client.GetStringAsync("/PersonalDutyRoster"));
        // Three days ahead lies entry 5's first shift, shown by its key WS5-0.
        Assert.Contains("<span>WS5-0</span>", await Html(await client.PostAsync("/PersonalDutyRoster/GetDutyRosterTable", Form("periodString", Week(Today.AddDays(3))))));
        var types = await client.GetStringAsync($"/PersonalDutyRoster/GetShiftsByCurrentPerson?weekString={Today.Year}-M{Today.Month:00}");
        Assert.Contains("\"Name\":\"Urlaub\"", types);

        // A new shift on roster entry 5 (in three days), as the edit popup posts it.
        Assert.Contains("\"ShiftEntryKey\":\"WS5-1*\"", await client.GetStringAsync("/PersonalDutyRoster/EditShift?key=WS5-*"));
        var day = Day(3);
        // The shift travels as a JSON string in the values field, as the popup sends it.
        var posted = await client.PostAsync("/PersonalDutyRoster/PostShiftView", Form("key", "WS5-*", "values",
            $"{{\"ShiftEntryKey\":\"WS5-1*\",\"ContractId\":1,\"Date\":\"{day}T00:00:00\",\"Start\":\"{day}T18:00:00\",\"End\":\"{day}T20:00:00\",\"Note\":\"test note\"}}"));
        var rows = await Html(posted);
        Assert.Contains("<span>WS5-1</span>", rows);
        Assert.Contains(">test note</span>", rows);
        // A shift added without its day is refused with the model's message.
        await Refused(await client.PostAsync("/PersonalDutyRoster/InsertShift", Form("values", "{\"Note\":\"test note\"}", "date", "", "contractId", "1", "dutyRosterId", "5")), "The value '' is invalid.");

        // The key now has no star because the shift exists; only the note is sent, and the reply
        // is the changed shift.
        var changed = await client.PutAsync("/PersonalDutyRoster/PutShift", Form("key", "WS5-1", "values", "{\"Note\":\"test note changed\"}"));
        Assert.Equal("test note changed", JsonDocument.Parse(await changed.Content.ReadAsStringAsync()).RootElement.GetProperty("Note").GetString());

        // Removed as the popup's delete does: the entry is put back with its other shifts.
        var shifts = JsonDocument.Parse(await client.GetStringAsync("/PersonalDutyRoster/GetShiftEntriesByRosterId?id=5")).RootElement.EnumerateArray().ToArray();
        // The seeded shift and the one added above.
        Assert.Equal(2, shifts.Length);
        // Putting back only the first shift drops the added one.
        var put = await client.PutAsync("/PersonalDutyRoster/Put", Form("key", "5", "values", JsonSerializer.Serialize(new { ShiftEntries = shifts.Take(1) })));
        Assert.Equal(HttpStatusCode.OK, put.StatusCode);
        var entry = JsonDocument.Parse(await client.GetStringAsync("/PersonalDutyRoster/GetRosterEntry?id=5")).RootElement;
        // What remains is the seeded 09:00 shift on the same day.
        Assert.Equal($"{day}T09:00:00", entry.GetProperty("ShiftEntries").EnumerateArray().Single().GetProperty("Start").GetString());
    }

    [Fact]
    public async Task DutyRosterTableReadsWeekAndMonthStrings()
    {
        var client = await app.Licensed("velmetraPersoWeb");
        // A week string yields Monday through Sunday of that ISO week.
        Assert.Equal(Days(Monday(Today), 7), await TableDays(client, Week(Today)));
        // A lower-case m is read as a month too, giving every day of the month.
        Assert.Equal(Days(new DateTime(Today.Year, Today.Month, 1), DateTime.DaysInMonth(Today.Year, Today.Month)),
            await TableDays(client, $"{Today.Year}-m{Today.Month:00}"));
        // No period: the week of 20 days ago; an unreadable one: today alone.
        Assert.Equal(Days(Monday(Today.AddDays(-20)), 7), await TableDays(client, null));
        Assert.Equal(Days(Today, 1), await TableDays(client, $"{Today.Year}-Q01"));
    }

    [Fact]
    public async Task EditShiftReadsTheShiftKey()
    {
        var client = await app.Licensed("velmetraPersoWeb");
        // The key is escaped because keys can carry quotes and stars.
        async Task<string> Edit(string key) => await client.GetStringAsync("/PersonalDutyRoster/EditShift?key=" + Uri.EscapeDataString(key));

        Assert.Contains($"\"Start\":\"{Day(3)}T09:00:00\"", await Edit("WS5-0"));
        // An index past the entry's shifts gives its last shift.
        Assert.Contains($"\"Start\":\"{Day(5)}T14:00:00\"", await Edit("WS6-7"));
        // A quoted Date key opens an empty shift for that day, with the quotes gone from its key.
        var empty = await Edit($"\"Date{Day(2)}\"");
        Assert.Contains($"\"ShiftEntryKey\":\"Date{Day(2)}\",\"Date\":\"{Day(2)}T00:00:00\"", empty);
        Assert.Contains("\"IsEditable\":true", empty);

        // A key without an index is answered with 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await client.GetAsync("/PersonalDutyRoster/EditShift?key=WS5")).StatusCode);
    }

    [Fact]
    public async Task AbsencesAreListedAddedChangedAndDeleted()
    {
        var client = await app.Licensed("theaOrchesterWeb");
        // Users with WritePersonalPersonStatus choose from the writable shift types; the dates are edited in date boxes.
        var page = await client.GetStringAsync("/PersonalPersonStatus");
        // The lookup offers only the writable shift types, 3 and 5, in that order.
        Assert.Contains("\"lookup\":{\"dataSource\":[{\"ShiftTypeId\":3,\"Name\":\"Urlaub\"},{\"ShiftTypeId\":5,\"Name\":\"Freizeitausgleich\"}]", page);
        Assert.Contains("{\"dataField\":\"StartDate\",\"dataType\":\"date\",", page);
        // The absences from 1 to 30 days ahead are 2 and 3, in that order.
        Assert.Equal([2, 3], (await Absences(client, 1, 30)).Select(a => a.GetProperty("PersonStatusId").GetInt32()));
        // A cleared date box sends null: the grid still loads (its message is shown by the page).
        var cleared = await client.GetAsync("/PersonalPersonStatus/GetPersonStatusByPeriod?PeriodValue=" + Uri.EscapeDataString($"{{\"start\":null,\"end\":\"{Day(30)}\"}}"));
        Assert.Equal(HttpStatusCode.OK, cleared.StatusCode);

        // The shift type field is posted as ShiftTypeID, spelled as the service reads it.
        var added = await client.PostAsync("/PersonalPersonStatus/AddPersonStatus",
            Form("values", $"{{\"ShiftTypeID\":5,\"StartDate\":\"{Day(60)}\",\"EndDate\":\"{Day(61)}\",\"Note\":\"test note\"}}"));
        Assert.Equal(HttpStatusCode.OK, added.StatusCode);
        // The new absence is the only one on day 60, which yields its id.
        var id = (await Absences(client, 60, 60)).Single().GetProperty("PersonStatusId").GetInt32();

        var changed = await client.PutAsync("/PersonalPersonStatus/UpdatePersonStatus", Form("key", $"{id}", "values", $"{{\"EndDate\":\"{Day(62)}\"}}"));
        Assert.Equal(HttpStatusCode.OK, changed.StatusCode);
        // Found by its new end day, with the same id and the note it was added with.
        var absence = (await Absences(client, 62, 62)).Single();
        Assert.Equal(id, absence.GetProperty("PersonStatusId").GetInt32());
        Assert.Equal("test note", absence.GetProperty("Note").GetString());

        // The key goes in a form body, so the DELETE request is built by hand.
        var deleted = await client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, "/PersonalPersonStatus/DeletePersonStatus") { Content = Form("key", $"{id}") });
        Assert.Equal(HttpStatusCode.OK, deleted.StatusCode);
        // Nothing is left between days 60 and 62.
        Assert.Empty(await Absences(client, 60, 62));
    }

    [Fact]
    public async Task AbsenceChangesAreRefusedWithTheirMessages()
    {
        var client = await app.Licensed("theaOrchesterWeb");
        await Refused(await client.PutAsync("/PersonalPersonStatus/UpdatePersonStatus", Form("key", "0", "values", "{\"Note\":\"x\"}")), "Key is 0");
        // This request posts a key but no values field.
        await Refused(await client.PutAsync("/PersonalPersonStatus/UpdatePersonStatus", Form("key", "3")), "No Values to Change");
        // The service's validation messages, one a line.
        await Refused(await client.PostAsync("/PersonalPersonStatus/AddPersonStatus",
                Form("values", $"{{\"ShiftTypeID\":4,\"StartDate\":\"{Day(70)}\",\"EndDate\":\"{Day(69)}\"}}")),
            "Abwesenheiten als Krank können Sie nicht selbst eintragen.</br>Die Abwesenheit endet vor ihrem Beginn.");
        // Absence 2 is approved, so even a note change is refused.
        await Refused(await client.PutAsync("/PersonalPersonStatus/UpdatePersonStatus", Form("key", "2", "values", "{\"Note\":\"x\"}")),
            "Die Abwesenheit ist genehmigt und lässt sich nicht mehr ändern.");
        var deleted = await client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, "/PersonalPersonStatus/DeletePersonStatus") { Content = Form("key", "2") });
        Assert.Equal(HttpStatusCode.BadRequest, deleted.StatusCode);

        // The absence on day 8 still carries its seeded note.
        Assert.Equal("Sommerurlaub", (await Absences(client, 8, 8)).Single().GetProperty("Note").GetString());
        // The refused add left no absence on days 69 or 70.
        Assert.Empty(await Absences(client, 69, 70));
    }
}
