/*
 * Drives the orchestra planning controller end to end in the in-process app: each test signs in
 * under the orchestra licence role, then requests the page, the form-posted JSON actions and the
 * CSV cast print. Post wraps every form-posted action, so assertions read properties of the parsed
 * reply. All tests share one app through the collection fixture, so tests that change casts or
 * filter settings undo the change in a finally block; otherwise later reads would see it. Periods
 * are given as day offsets from today through Day.
 */
using System.Net;
using System.Text.Json;

namespace Jalbeno.WebCore.Tests;

// Orchestra planning (licensed by theaOrchesterWeb).
[Collection(nameof(WebApp))]
public class OrchestraTests(WebApp app)
{
    /// <summary>
    /// Form pairs the alternating name and value strings; the status code is not checked here, only
    /// the body is parsed as JSON.
    /// </summary>
    private static async Task<JsonElement> Post(HttpClient client, string action, params string[] nameValues)
    {
        var response = await client.PostAsync("/Orchestra/" + action, Form(nameValues));
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    [Fact]
    public async Task OrchestraPageShowsTheScheduleRemembersThePeriodAndPrintsTheCast()
    {
        var client = await app.Licensed("theaOrchesterWeb");
        var page = await client.GetStringAsync("/en-GB/Orchestra");
        // The action URL embedded in the page keeps the culture prefix of the requested path.
        Assert.Contains("\"getScheduleDataContent\":\"/en-GB/Orchestra/GetScheduleDataContent\"", page);
        Assert.Contains("{\"id\":4,\"name\":\"Chor\"}", page);

        // The period runs from yesterday to two days ahead; the table HTML comes back as a string
        // in the content property.
        var table = (await Post(client, "GetScheduleDataContent", "orchestraId", "1", "start", Day(-1), "end", Day(2))).GetProperty("content").GetString();
        // The pattern allows other attributes after the id and any whitespace before the role's
        // div.
        Assert.Matches("id=\"c-1-105\"[^>]*>\\s*<div>1. Violine</div>", table);
        Assert.Contains("Hofmann, Lena", table);
        Assert.Contains("<th rowspan=\"2\">Vorstellungen</th>", table);
        // This activity must not appear in department 1's table.
        Assert.DoesNotContain("Chorprobe", table);

        // The client keeps cookies, so the department and period posted above come back in the
        // page's formData.
        var remembered = await FormData(client, "/Orchestra");
        Assert.Equal(DateTime.Today.AddDays(-1), remembered.GetProperty("Start").GetDateTime());
        Assert.Equal(DateTime.Today.AddDays(2), remembered.GetProperty("End").GetDateTime());

        var print = await client.GetAsync($"/Orchestra/PrintCast?department=1&start={Day(-1)}&end={Day(2)}");
        // The name is read from FileNameStar, the extended form of the Content-Disposition file
        // name.
        Assert.Equal($"Besetzung Orchester {Day(-1)} bis {Day(2)}.csv", print.Content.Headers.ContentDisposition.FileNameStar);
        // Rows end with CRLF, so splitting yields whole rows that can be compared exactly.
        var lines = (await print.Content.ReadAsStringAsync()).Split("\r\n");
        // The columns follow the header order checked below: date, start, activity, production,
        // instrument, musician, role.
        Assert.Contains($"{Day(1)};10:00;Orchesterprobe La Bohème;La Bohème;Violine;Berger, Anna;1. Violine", lines);
        Assert.DoesNotContain(lines, l => l.Contains("Orchesterprobe Die Zauberflöte"));
        // A period without casts: the header row alone.
        var empty = await client.GetAsync($"/Orchestra/PrintCast?department=1&start={Day(5)}&end={Day(8)}");
        // The whole body must equal the header line with its CRLF, which rules out any further
        // row.
        Assert.Equal("Datum;Beginn;Termin;Produktion;Instrument;Musiker;Rolle\r\n", await empty.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task CookiesThatNoLongerMatchGiveTheFirstDepartmentAndTheCurrentWeek()
    {
        var client = await app.Licensed("theaOrchesterWeb");
        // A fresh client sends no cookies, so this is the default form data the stale cookies are
        // compared against.
        var fresh = await FormData(client, "/Orchestra");
        Assert.Equal(1, fresh.GetProperty("OrchestraId").GetInt32());

        // Department 2 has no schedule that anna may read; a period without its end is dropped.
        var unknown = await FormData(client, "/Orchestra", ("Orchestra_OrchestraId", 2), ("Orchestra_Start", DateTime.Today.AddDays(-20)));
        // Comparing the serialized form data shows that both stale cookies were ignored.
        Assert.Equal(fresh.ToString(), unknown.ToString());

        // A reversed period is dropped as a whole; the department still counts.
        var reversed = await FormData(client, "/Orchestra", ("Orchestra_OrchestraId", 4),
            ("Orchestra_Start", DateTime.Today.AddDays(3)), ("Orchestra_End", DateTime.Today.AddDays(1)));
        // Department 4 is readable, so its cookie is kept even though the period beside it is not.
        Assert.Equal(4, reversed.GetProperty("OrchestraId").GetInt32());
        Assert.Equal(fresh.GetProperty("Start").GetDateTime(), reversed.GetProperty("Start").GetDateTime());
        Assert.Equal(fresh.GetProperty("End").GetDateTime(), reversed.GetProperty("End").GetDateTime());
    }

    [Fact]
    public async Task AddedCastIsListedRefreshedInItsCellFormulasAndSumAndDeleted()
    {
        var client = await app.Licensed("theaOrchesterWeb");
        // The contract and activity of one schedule cell, spread into each later post.
        string[] cell = ["contractId", "3", "activityId", "105"];
        Assert.Equal("[{\"RoleId\":114,\"RoleName\":\"1. Fl\\u00F6te\"}]", (await Post(client, "GetCastableRoles", cell)).GetRawText());
        Assert.True((await Post(client, "AddCast", [.. cell, "roleId", "114"])).GetProperty("success").GetBoolean());
        // Whatever the assertions do, finally removes the cast so the shared data returns to its
        // seeded state.
        try
        {
            // The refresh also needs the department and period, because the formula results and
            // the sum are computed over that period.
            var refreshed = await Post(client, "GetUpdatedCellContent", [.. cell, "orchestraId", "1", "start", Day(-1), "end", Day(2)]);
            // The HTML encoder writes the ö as a character reference.
            Assert.Contains("<div>1. Fl&#xF6;te</div>", refreshed.GetProperty("content").GetString());
            // Dienste counts every cast of the period (today's performance and the new one), Vorstellungen the performances.
            Assert.Equal("2", refreshed.GetProperty("formulaResults").GetProperty("fr-3-1").GetString().Trim());
            Assert.Equal("1", refreshed.GetProperty("formulaResults").GetProperty("fr-3-2").GetString().Trim());
            Assert.Equal(3, refreshed.GetProperty("castSum").GetProperty("InstrumentId").GetInt32());
            Assert.Contains(">1 / 1</span>", refreshed.GetProperty("castSum").GetProperty("content").GetString());
        }
        finally
        {
            // Single also asserts that the add created exactly one cast on the cell.
            var cast = (await Post(client, "GetCast", cell)).EnumerateArray().Single();
            Assert.Equal("1. Flöte", cast.GetProperty("roleName").GetString());
            // ToString on the JsonElement gives the number's text, ready to post as a form value.
            var deleted = await Post(client, "DeleteCast", "castId", cast.GetProperty("castId").ToString(), "contractId", "3");
            Assert.True(deleted.GetProperty("success").GetBoolean());
        }
        // After the delete, the cell lists no cast at all.
        Assert.Empty((await Post(client, "GetCast", cell)).EnumerateArray());
    }

    [Fact]
    public async Task RefusedCastChangesAnswerWithTheServicesMessage()
    {
        var client = await app.Licensed("theaOrchesterWeb");
        // Activity 101 is past: its casts can be neither added nor deleted.
        var added = await Post(client, "AddCast", "activityId", "101", "contractId", "1", "roleId", "101");
        Assert.False(added.GetProperty("success").GetBoolean());
        Assert.Contains("ist vorbei", added.GetProperty("message").GetString());

        // Cast 1 belongs to activity 101, so it falls under the same refusal.
        var deleted = await Post(client, "DeleteCast", "castId", "1", "contractId", "1");
        Assert.False(deleted.GetProperty("success").GetBoolean());
        Assert.Contains("ist vorbei", deleted.GetProperty("message").GetString());
        // The existing cast is still listed, so the refused delete changed nothing.
        Assert.Equal("1. Violine", (await Post(client, "GetCast", "activityId", "101", "contractId", "1"))[0].GetProperty("roleName").GetString());
    }

    [Fact]
    public async Task InstrumentFilterHidesInstrumentsAndUnknownDepartmentIsNotFound()
    {
        var client = await app.Licensed("theaOrchesterWeb");
        // Save posts one visibleInstrumentIds pair per instrument so the values bind as a list,
        // and it asserts that the request succeeds.
        async Task Save(bool productionContracts, params int[] instruments) => Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("/Orchestra/SetFilterSettings",
            new FormUrlEncodedContent(instruments.Select(i => KeyValuePair.Create("visibleInstrumentIds", $"{i}"))
                .Append(KeyValuePair.Create("orchestraId", "1")).Append(KeyValuePair.Create("productionContractFilterEnabled", $"{productionContracts}"))))).StatusCode);

        // Only instruments 1 and 2 stay visible, with the production contract filter switched on.
        await Save(true, 1, 2);
        try
        {
            var settings = await Post(client, "GetFilterSettings", "orchestraId", "1");
            Assert.Equal("Orchester", settings.GetProperty("Orchestra").GetProperty("Name").GetString());
            // The four instruments come back in order, and only the two saved above are checked.
            Assert.Equal([true, true, false, false], settings.GetProperty("Instruments").EnumerateArray().Select(i => i.GetProperty("IsChecked").GetBoolean()));
            Assert.True(settings.GetProperty("ProductionContractFilterEnabled").GetBoolean());
            // With the filter active, one musician from the first test's table is hidden and
            // another appears.
            var table = (await Post(client, "GetScheduleDataContent", "orchestraId", "1", "start", Day(-1), "end", Day(2))).GetProperty("content").GetString();
            Assert.Contains("Keller, Jonas", table);
            Assert.DoesNotContain("Hofmann, Lena", table);
        }
        finally
        {
            // Restores all four instruments with the filter off, so later tests see the full
            // table.
            await Save(false, 1, 2, 3, 4);
        }

        var unknown = await client.PostAsync("/Orchestra/GetFilterSettings", new FormUrlEncodedContent([KeyValuePair.Create("orchestraId", "2")]));
        // An unknown department yields 404 with a message naming the id.
        Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);
        Assert.Contains("No department with id 2", await unknown.Content.ReadAsStringAsync());
    }
}
