/*
 * Exercises the print forms for schedules, duty roster and month report, which post to the server
 * and get a CSV file back. A successful post answers with a file named in Content-Disposition's
 * FileNameStar and also remembers the choice. The next GET of the form page then prefills it, and
 * FormData reads that prefill back as JSON. A failed validation or a failed print returns the form
 * HTML instead, and for schedules it sets no Schedules_ cookie. The last test plants stale cookies
 * directly and checks that each form drops values that no longer fit. All dates are taken relative
 * to today, so the asserts hold on any day the tests run.
 */
using System.Net;
using Jalbeno.DataService;

namespace Jalbeno.WebCore.Tests;

// Plans and prints: schedules (licensed by velmetraDispoWeb), duty roster print and month report
// (theaPersoWeb; the month report for a user linked to a person).
[Collection(nameof(WebApp))]
public class PrintTests(WebApp app)
{
    /// <summary>
    /// Gives the yyyy-MM-dd text that the forms post and that the prefill is compared against. It
    /// is used where a first-of-month date is needed instead of a day offset.
    /// </summary>
    private static string Text(DateTime date) => date.ToString("yyyy-MM-dd");

    /// <summary>
    /// Passes the alternating name and value strings on to Form and posts the result to url.
    /// </summary>
    private static Task<HttpResponseMessage> Submit(HttpClient client, string url, params string[] nameValues) =>
        client.PostAsync(url, Form(nameValues));

    [Fact]
    public async Task ScheduleFormCreatesTheProductionsScheduleAndRemembersTheChoice()
    {
        var client = await app.Licensed("velmetraDispoWeb");
        // Schedule 2 requires a production, which is why the later post carries a ProductionId.
        Assert.Contains("{\"Id\":2,\"Name\":\"Produktionsplan\",\"IsProductionRequired\":true}", await client.GetStringAsync("/en-GB/Schedules"));
        Assert.Equal("[{\"Title\":\"Die Zauberfl\\u00F6te\",\"Id\":1},{\"Title\":\"La Boh\\u00E8me\",\"Id\":2}]",
            await (await Submit(client, "/Schedules/GetProductions", "seasonId", "2")).Content.ReadAsStringAsync());

        // The period runs from yesterday to two days ahead. The file name repeats both dates in
        // the same text that was posted.
        var file = await Submit(client, "/Schedules", "ScheduleId", "2", "SeasonId", "2", "ProductionId", "1", "Start", Day(-1), "End", Day(2), "Format", "0");
        Assert.Equal($"Produktionsplan Die Zauberflöte {Day(-1)} bis {Day(2)}.csv", file.Content.Headers.ContentDisposition.FileNameStar);
        // The CSV uses CRLF line ends, so splitting on them gives one semicolon-separated row per
        // element. No row of the other production may appear.
        var lines = (await file.Content.ReadAsStringAsync()).Split("\r\n");
        Assert.Contains($"{Day(2)};19:30;22:30;Orchester;Vorstellung;Die Zauberflöte;Die Zauberflöte", lines);
        Assert.DoesNotContain(lines, l => l.Contains("La Bohème"));

        var page = await client.GetStringAsync("/Schedules");
        var form = FormData(page);
        // After a successful post, the form page prefills the posted ids from the remembered
        // choice.
        Assert.Equal([2, 2, 1], new[] { "ScheduleId", "SeasonId", "ProductionId" }.Select(f => form.GetProperty(f).GetInt32()));
        Assert.Equal([Day(-1), Day(2)], new[] { "Start", "End" }.Select(f => form.GetProperty(f).GetDateTime().ToString("yyyy-MM-dd")));
        // The production drop-down arrives with its data source already filled for the remembered
        // season.
        Assert.Contains("\"dataSource\":[{\"Title\":\"Die Zauberfl\\u00F6te\",\"Id\":1},{\"Title\":\"La Boh\\u00E8me\",\"Id\":2}]", page);
    }

    [Fact]
    public async Task ScheduleFormShowsUnknownScheduleAndReversedPeriodWithoutRememberingThem()
    {
        var client = await app.Licensed("velmetraDispoWeb");
        // Schedule 9 is not offered and the start lies after the end, so both validation messages
        // must appear in the same answer.
        var invalid = await Submit(client, "/Schedules", "ScheduleId", "9", "SeasonId", "2", "Start", Day(2), "End", Day(-1));
        var html = await invalid.Content.ReadAsStringAsync();
        Assert.Contains("<li>Please select a valid schedule.</li>", html);
        Assert.Contains("<li>The start must not be after the end.</li>", html);
        // TryGetValues is false when there is no Set-Cookie header at all. In either case no
        // cookie starting with Schedules_ may be set.
        Assert.False(invalid.Headers.TryGetValues("Set-Cookie", out var cookies) && cookies.Any(c => c.StartsWith("Schedules_")));
    }

    [Fact]
    public async Task GetScheduleTakesDatesOrDayOffsetsAndAnswersEmptyForOtherText()
    {
        var client = await app.Licensed("velmetraDispoWeb");
        // Returns the file name for a GET with the given start and end query, or null when the
        // answer carries no Content-Disposition.
        async Task<string> FileName(string query) =>
            (await client.GetAsync("/Schedules/GetSchedule?scheduleId=1&" + query)).Content.Headers.ContentDisposition?.FileNameStar;

        // Plain numbers are day offsets from today, so -6 and 2 resolve to the same dates as
        // Day(-6) and Day(2).
        Assert.Equal($"Wochenplan {Day(-6)} bis {Day(2)}.csv", await FileName("start=-6&end=2"));
        // Without an end, the one day of the start.
        Assert.Equal($"Wochenplan {Day(1)} bis {Day(1)}.csv", await FileName("start=" + Day(1)));
        // Any other date text gives an empty answer.
        var empty = await client.GetAsync("/Schedules/GetSchedule?scheduleId=1&start=" + DateTime.Today.AddDays(1).ToString("dd.MM.yyyy"));
        // The empty answer still succeeds with status 200 and has no body; it is not an error.
        Assert.Equal(HttpStatusCode.OK, empty.StatusCode);
        Assert.Empty(await empty.Content.ReadAsByteArrayAsync());
    }

    [Fact]
    public async Task DutyRosterFormCreatesTheRosterFileAndRemembersTheChoice()
    {
        var client = await app.Licensed("theaPersoWeb");
        Assert.Contains("\"dataSource\":[{\"Id\":1,\"Name\":\"Orchester\"", await client.GetStringAsync("/en-GB/DutyRoster"));

        // PeriodLength 2 yields a file from Day(-1) to Day(12), which is fourteen days, so the
        // length is counted in weeks.
        var file = await Submit(client, "/DutyRoster", "DepartmentId", "1", "SeasonId", "2", "Start", Day(-1), "PeriodLength", "2", "PrintTableHeaderOnEachPage", "true");
        Assert.Equal($"Dienstplan Orchester {Day(-1)} bis {Day(12)}.csv", file.Content.Headers.ContentDisposition.FileNameStar);
        var lines = (await file.Content.ReadAsStringAsync()).Split("\r\n");
        Assert.Contains($"{Day(1)};Keller, Jonas;10:00-13:00 Orchesterprobe La Bohème;", lines);
        Assert.DoesNotContain(lines, l => l.Contains("Lang, Sophie"));

        var form = FormData(await client.GetStringAsync("/DutyRoster"));
        // The remembered choice comes back as one JSON object with Start as a midnight date-time,
        // so the raw text is compared as a whole.
        Assert.Equal("{\"DepartmentId\":1,\"SeasonId\":2,\"Start\":\"" + Day(-1) + "T00:00:00\",\"PeriodLength\":2,\"PrintTableHeaderOnEachPage\":true}", form.GetRawText());
    }

    [Fact]
    public async Task DutyRosterPrintFailureShowsItsMessageInTheForm()
    {
        var client = await app.Licensed("theaPersoWeb");
        // The soloists have no duty roster.
        var html = await (await Submit(client, "/DutyRoster", "DepartmentId", "3", "SeasonId", "2", "Start", Day(0), "PeriodLength", "1")).Content.ReadAsStringAsync();
        // The failure returns the form HTML with a red paragraph, and the posted department stays
        // selected.
        Assert.Contains("<p style=\"color: #c00\">The duty roster could not be created.</p>", html);
        Assert.Equal(3, FormData(html).GetProperty("DepartmentId").GetInt32());
        Assert.Contains("{\"SeasonId\":2,\"Name\":\"Aktuelle Spielzeit\"", html);
        // An empty Start fails model binding and gives the standard invalid-value message, with
        // its quotes HTML-encoded.
        html = await (await Submit(client, "/DutyRoster", "DepartmentId", "1", "SeasonId", "2", "Start", "", "PeriodLength", "1")).Content.ReadAsStringAsync();
        Assert.Contains("<li>The value &#x27;&#x27; is invalid.</li>", html);
    }

    [Fact]
    public async Task MonthReportFormCreatesTheReportOfTheUsersPerson()
    {
        var client = await app.Licensed("theaPersoWeb");
        Assert.Contains("\"dataSource\":[{\"SeasonId\":1,\"Name\":\"Vorige Spielzeit\"", await client.GetStringAsync("/en-GB/MonthReport"));

        // The report starts on the first of the current month. Three months give a file name that
        // runs from this month to two months later.
        var month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        var file = await Submit(client, "/MonthReport", "SeasonId", "2", "Start", Text(month), "NumberOfMonths", "3");
        Assert.Equal($"Monatsbericht Berger, Anna {month:yyyy-MM} bis {month.AddMonths(2):yyyy-MM}.csv", file.Content.Headers.ContentDisposition.FileNameStar);
        var lines = (await file.Content.ReadAsStringAsync()).Split("\r\n");
        // The file must contain today's 19:30 duty row and a total row for the first month.
        Assert.Contains(lines, l => l.StartsWith($"{Day(0)};19:30;22:30;Die Zauberflöte;1. Violine;"));
        Assert.Contains(lines, l => l.StartsWith($"Summe {month:yyyy-MM};"));

        var form = FormData(await client.GetStringAsync("/MonthReport"));
        Assert.Equal("{\"SeasonId\":2,\"Start\":\"" + Text(month) + "T00:00:00\",\"NumberOfMonths\":3}", form.GetRawText());

        // A month without appointments gives no report: the form shows the failure.
        var html = await (await Submit(client, "/MonthReport", "SeasonId", "2", "Start", Text(month.AddYears(-5)), "NumberOfMonths", "1")).Content.ReadAsStringAsync();
        Assert.Contains("<p style=\"color: #c00\">The month report could not be created.</p>", html);
        // An empty NumberOfMonths fails binding the same way an empty Start does.
        html = await (await Submit(client, "/MonthReport", "SeasonId", "2", "Start", Text(month), "NumberOfMonths", "")).Content.ReadAsStringAsync();
        Assert.Contains("<li>The value &#x27;&#x27; is invalid.</li>", html);
    }

    [Fact]
    public async Task PrintCookiesThatNoLongerMatchFallBackToTheDefaults()
    {
        // The user gets both product roles, so one client can open all three forms.
        foreach (var role in new[] { "velmetraDispoWeb", "theaPersoWeb" })
        {
            TestAccess.GrantProductRole("anna", role);
        }
        var client = await app.SignedIn("anna");
        // A day 200 back, used as a start that lies in an earlier season than today.
        var previousSeasonDay = Day(-200);

        // Schedules: an unknown schedule is dropped, a start without its end gives today's season.
        var schedules = await FormData(client, "/Schedules");
        // Cookies are given as name and value pairs. With an unknown schedule id, the whole
        // prefill must equal the one made without cookies.
        Assert.Equal(schedules.ToString(), (await FormData(client, "/Schedules", ("Schedules_ScheduleId", 9), ("Schedules_Start", previousSeasonDay))).ToString());
        // The stored period's season lists its own productions: one of another season is dropped.
        var stale = await FormData(client, "/Schedules", ("Schedules_ScheduleId", 2), ("Schedules_Start", previousSeasonDay),
            ("Schedules_End", Day(-150)), ("Schedules_ProductionId", 1));
        // The result is [2, 1, 0]: schedule 2 is kept, season 1 follows from the stored dates, and
        // production 1 is reset to 0.
        Assert.Equal([2, 1, 0], new[] { "ScheduleId", "SeasonId", "ProductionId" }.Select(f => stale.GetProperty(f).GetInt32()));

        // Duty roster: a department without roster drops the season; a season after the released weeks drops the period.
        var roster = await FormData(client, "/DutyRoster");
        // Department 3 has no roster, so the prefill falls back and equals the default one.
        Assert.Equal(roster.ToString(), (await FormData(client, "/DutyRoster", ("DutyRosterPrint_DepartmentId", 3), ("DutyRosterPrint_SeasonId", 2))).ToString());
        stale = await FormData(client, "/DutyRoster", ("DutyRosterPrint_DepartmentId", 1), ("DutyRosterPrint_SeasonId", 3),
            ("DutyRosterPrint_Start", Day(300)), ("DutyRosterPrint_PeriodLength", 4), ("DutyRosterPrint_PrintTableHeaderOnEachPage", true));
        // Department 1 is kept, season 3 drops to 0 and the period length falls back to 1. The
        // start matches the default while the header flag survives.
        Assert.Equal([1, 0, 1], new[] { "DepartmentId", "SeasonId", "PeriodLength" }.Select(f => stale.GetProperty(f).GetInt32()));
        Assert.Equal(roster.GetProperty("Start").GetDateTime(), stale.GetProperty("Start").GetDateTime());
        Assert.True(stale.GetProperty("PrintTableHeaderOnEachPage").GetBoolean());

        // Month report: a start outside the stored season gives the default; the month count stays.
        var report = await FormData(client, "/MonthReport");
        // Season 1 with today as start does not match, so season and start come from the default
        // while NumberOfMonths 3 is kept.
        stale = await FormData(client, "/MonthReport", ("MonthReportPrint_SeasonId", 1), ("MonthReportPrint_Start", Day(0)), ("MonthReportPrint_NumberOfMonths", 3));
        Assert.Equal(report.GetProperty("SeasonId").GetInt32(), stale.GetProperty("SeasonId").GetInt32());
        Assert.Equal(report.GetProperty("Start").GetDateTime(), stale.GetProperty("Start").GetDateTime());
        Assert.Equal(3, stale.GetProperty("NumberOfMonths").GetInt32());
    }
}
