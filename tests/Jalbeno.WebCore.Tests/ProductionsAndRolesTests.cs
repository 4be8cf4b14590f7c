/*
 * Checks the production and role pages and the role job step grid endpoints over HTTP. Production
 * tests use a licensed client and read HTML either straight from the page or from the Html
 * property of a JSON answer. Role and job step tests only need a signed-in user. The job step test
 * runs in sequence: it adds a step, changes it and deletes it, and each check depends on the one
 * before. Steps reloads the grid after every write.
 */
using System.Net;
using System.Text;
using System.Text.Json;

namespace Jalbeno.WebCore.Tests;

// Productions (licensed by theaMaskWeb), roles and role job steps (any signed-in user).
[Collection(nameof(WebApp))]
public class ProductionsAndRolesTests(WebApp app)
{
    /// <summary>
    /// Builds the Get{grid}RoleJobSteps URL for the Preparation or Scene grid, loads the first 20
    /// rows for the role and returns the items of the JSON array.
    /// </summary>
    private static async Task<JsonElement[]> Steps(HttpClient client, string grid, int roleId) =>
        JsonDocument.Parse(await client.GetStringAsync($"/RoleJobSteps/Get{grid}RoleJobSteps?roleId={roleId}&skip=0&take=20"))
            .RootElement.EnumerateArray().ToArray();

    [Fact]
    public async Task ProductionsContentListsTheProductionsAsListOrTiles()
    {
        var client = await app.Licensed("theaMaskWeb");
        Assert.Contains("productions.searchProductionsUrl = \"/_api/v1/Productions\"", await client.GetStringAsync("/en-GB/Productions"));

        // Without viewType the content is the list view. The answer is JSON that wraps the
        // rendered HTML in its Html property.
        var list = await client.PostAsync("/Productions/GetProductionsContent?seasonId=2", null);
        var html = JsonDocument.Parse(await list.Content.ReadAsStringAsync()).RootElement.GetProperty("Html").GetString();
        Assert.Contains("productions-list", html);
        Assert.Contains("GeneralInformation?productionId=1\"", html);
        Assert.Contains("GeneralInformation?productionId=2\"", html);
        // Only productions of season 2 are linked, so production 3 must be absent.
        Assert.DoesNotContain("GeneralInformation?productionId=3\"", html);

        // viewType 2 switches to tiles, and each tile links its production picture.
        var tiles = await client.PostAsync("/Productions/GetProductionsContent?seasonId=2&viewType=2", null);
        html = JsonDocument.Parse(await tiles.Content.ReadAsStringAsync()).RootElement.GetProperty("Html").GetString();
        Assert.Contains("productions-tiles", html);
        Assert.Contains("src=\"/de-DE/Productions/ProductionPicture?productionId=2\"", html);
    }

    [Fact]
    public async Task SavedProductionsFilterPrefillsTheSearchAndLimitsRoleCastsToTheSeason()
    {
        var client = await app.Licensed("theaMaskWeb");
        // Before the filter is saved, the cast also lists last season's performer.
        var cast = await client.GetStringAsync("/Roles/GeneralInformation?roleId=3");
        Assert.Contains("Richter, Paul", cast);

        // Saves the text and the season as JSON. Afterwards the page prefills both, and the role
        // page limits its cast to season 2.
        var saved = await client.PostAsync("/Productions/SaveSearchProductionsFilter",
            new StringContent("{\"SearchText\":\"Zau\",\"SeasonId\":2}", Encoding.UTF8, "application/json"));
        Assert.Equal(HttpStatusCode.OK, saved.StatusCode);

        var page = await client.GetStringAsync("/Productions");
        Assert.Contains("\"value\":\"Zau\"", page);
        Assert.Contains("\"value\":2,", page);
        // Tamino's former cast (last season) drops out; the current one stays.
        cast = await client.GetStringAsync("/Roles/GeneralInformation?roleId=3");
        Assert.Contains("Fischer, Tobias", cast);
        Assert.DoesNotContain("Richter, Paul", cast);
    }

    [Fact]
    public async Task ProductionPagesShowTheProductionWithTabsRolesPictureAndScenes()
    {
        var client = await app.Licensed("theaMaskWeb");

        var general = await client.GetStringAsync("/de/Productions/GeneralInformation?productionId=1");
        // The umlaut comes back in the heading HTML-encoded as &#xF6;.
        Assert.Contains(">Die Zauberfl&#xF6;te (ZF)</h2>", general);
        Assert.Contains("\"content\":\"/de/Productions/Roles?productionId=1\"", general);
        Assert.Contains("src=\"/de/Productions/ProductionPicture?productionId=1\"", general);

        var roles = await client.GetStringAsync("/Productions/Roles?productionId=1");
        // The roles tab is index 1, and only this production's roles appear on it.
        Assert.Contains("\"selectedIndex\":1", roles);
        Assert.Contains("\"Name\":\"Tamino\"", roles);
        Assert.DoesNotContain("\"Name\":\"Marcello\"", roles);

        Assert.Contains(">Die Zauberfl&#xF6;te (ZF)</h2>", await client.GetStringAsync("/Productions/Activities?productionId=1"));

        // The first image attachment (not the programme PDF before it) is the picture.
        var picture = await client.GetAsync("/Productions/ProductionPicture?productionId=1");
        Assert.Equal("image/png", picture.Content.Headers.ContentType.MediaType);

        // The scenes of role 1 come in the data property, in the order SceneId 1 to 5.
        var scenes = JsonDocument.Parse(await client.GetStringAsync("/Productions/GetScenes?roleId=1")).RootElement.GetProperty("data");
        Assert.Equal([1, 2, 3, 4, 5], scenes.EnumerateArray().Select(s => s.GetProperty("SceneId").GetInt32()));
    }

    [Fact]
    public async Task RolePagesShowTheRoleWithTabsToAnyUser()
    {
        // Role pages need no license, only a signed-in user.
        var client = await app.SignedIn("max");

        var general = await client.GetStringAsync("/de/Roles/GeneralInformation?roleId=1");
        Assert.Contains(">Die Zauberfl&#xF6;te - Pamina</h2>", general);
        Assert.Contains("\"content\":\"/de/Roles/PreparationJobs?roleId=1\"", general);
        Assert.Contains("\"content\":\"/de/Roles/SceneJobs?roleId=1\"", general);
        Assert.Contains("\"PersonKeyName\":\"Berger, Anna\"", general);

        var preparation = await client.GetStringAsync("/Roles/PreparationJobs?roleId=1");
        Assert.Contains("\"selectedIndex\":1", preparation);
        // The grids load from culture-prefixed URLs and take roleId from a script variable that
        // the page sets.
        Assert.Contains("\"loadUrl\":\"/de-DE/RoleJobSteps/GetPreparationRoleJobSteps\"", preparation);
        Assert.Contains("var roleId = 1;", preparation);

        var scene = await client.GetStringAsync("/Roles/SceneJobs?roleId=1");
        Assert.Contains("\"selectedIndex\":2", scene);
        Assert.Contains("\"loadUrl\":\"/de-DE/RoleJobSteps/GetSceneRoleJobSteps\"", scene);
        // The popup writes its scene, task and person only into fields that have a column.
        Assert.Contains("{\"dataField\":\"SceneId\",\"dataType\":\"number\",\"visible\":false},{\"dataField\":\"RoleJobStepCategoryId\",\"dataType\":\"number\",\"visible\":false},{\"dataField\":\"OnlyPersonId\",\"dataType\":\"number\",\"visible\":false}", scene);
    }

    [Fact]
    public async Task RoleJobStepsAreListedAddedChangedAndDeleted()
    {
        var client = await app.SignedIn("max");
        // Role 2 starts with one preparation step, 5, and one scene step, 6.
        Assert.Equal([5], (await Steps(client, "Preparation", 2)).Select(s => s.GetProperty("RoleJobStepId").GetInt32()));
        Assert.Equal([6], (await Steps(client, "Scene", 2)).Select(s => s.GetProperty("RoleJobStepId").GetInt32()));

        // The scene grid posts every value of its popup (the hidden columns carry scene, task and person).
        var added = await client.PostAsync("/RoleJobSteps/InsertRoleJobStep",
            Form("values", "{\"Sort\":99,\"SceneId\":5,\"RoleJobStepCategoryId\":3,\"OnlyPersonId\":5,\"Description\":\"test step added\",\"RoleId\":2}"));
        Assert.Equal(HttpStatusCode.OK, added.StatusCode);
        var step = (await Steps(client, "Scene", 2)).Single(s => s.GetProperty("Description").GetString() == "test step added");
        var id = step.GetProperty("RoleJobStepId").GetInt32();
        Assert.Equal([5, 3, 5], new[] { "SceneId", "RoleJobStepCategoryId", "OnlyPersonId" }.Select(n => step.GetProperty(n).GetInt32()));

        // The update sends only the changed fields. Sort 99 and OnlyPersonId 5 must stay as they
        // were, which gives [99, 2, 4, 5].
        var changed = await client.PutAsync("/RoleJobSteps/UpdateRoleJobStep", Form("key", $"{id}", "values", "{\"SceneId\":2,\"RoleJobStepCategoryId\":4,\"Description\":\"test step changed\"}"));
        Assert.Equal(HttpStatusCode.OK, changed.StatusCode);
        step = (await Steps(client, "Scene", 2)).Single(s => s.GetProperty("RoleJobStepId").GetInt32() == id);
        Assert.Equal("test step changed", step.GetProperty("Description").GetString());
        Assert.Equal([99, 2, 4, 5], new[] { "Sort", "SceneId", "RoleJobStepCategoryId", "OnlyPersonId" }.Select(n => step.GetProperty(n).GetInt32()));

        // The key goes in a form body, and DeleteAsync takes no content, so an explicit
        // HttpRequestMessage is needed.
        var deleted = await client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, "/RoleJobSteps/DeleteRoleJobStep") { Content = Form("key", $"{id}") });
        Assert.Equal(HttpStatusCode.OK, deleted.StatusCode);
        // Only the original scene step, 6, is left.
        Assert.Single(await Steps(client, "Scene", 2));

        var cast = JsonDocument.Parse(await client.GetStringAsync("/RoleJobSteps/GetBasicCastPersons?roleId=1")).RootElement.GetProperty("data");
        // The basic cast of role 1 is persons 4 and 1, in that order.
        Assert.Equal([4, 1], cast.EnumerateArray().Select(p => p.GetProperty("PersonId").GetInt32()));
        // A lookup finds its stored value by a load filtered on the key, as the ASP.NET store sends it.
        cast = JsonDocument.Parse(await client.GetStringAsync("/RoleJobSteps/GetBasicCastPersons?roleId=1&filter=%5B%22PersonId%22%2C1%5D")).RootElement.GetProperty("data");
        Assert.Equal("Berger, Anna", cast.EnumerateArray().Single().GetProperty("SearchName").GetString());

        var picture = await client.GetAsync("/RoleJobSteps/Picture?roleJobStepId=1");
        Assert.Equal("image/png", picture.Content.Headers.ContentType.MediaType);
        // The bytes differ from the default image, which shows that step 1 has its own picture.
        Assert.NotEqual(await client.GetByteArrayAsync("/images/roleJobStep_256x256.png"), await picture.Content.ReadAsByteArrayAsync());
    }

    [Fact]
    public async Task RoleJobStepPageShowsTheSceneOrThePreparationView()
    {
        var client = await app.SignedIn("max");

        // Step 3 belongs to a scene, so its view has a SceneName column. Step 1 is a preparation
        // step and has none.
        var scene = await client.GetStringAsync("/RoleJobSteps/RoleJobStep?roleJobStepId=3");
        Assert.Contains(">Pam - Umziehen</h2>", scene);
        Assert.Contains("\"dataField\":\"SceneName\"", scene);

        var preparation = await client.GetStringAsync("/RoleJobSteps/RoleJobStep?roleJobStepId=1");
        Assert.Contains(">Pam - Schminken</h2>", preparation);
        Assert.DoesNotContain("\"dataField\":\"SceneName\"", preparation);
    }

    [Fact]
    public async Task RoleJobStepWritesAreRefusedWithTheirMessages()
    {
        var client = await app.SignedIn("max");

        // Key 0 and an update without values are each refused with their own message, and step 5
        // keeps its description.
        await Refused(await client.PutAsync("/RoleJobSteps/UpdateRoleJobStep", Form("key", "0", "values", "{\"Sort\":2}")), "roleJobStepId is 0");
        await Refused(await client.PutAsync("/RoleJobSteps/UpdateRoleJobStep", Form("key", "5")), "no Changes");
        Assert.Equal("Vogelmaske, grüne Akzente", (await Steps(client, "Preparation", 2)).Single().GetProperty("Description").GetString());
    }

    [Fact]
    public async Task PicturesFallBackToTheDefaultImageWhenThereIsNone()
    {
        var client = await app.Licensed("theaMaskWeb");
        // Person 2 and production 3 have no picture, so each URL returns exactly the bytes of its
        // default image.
        foreach (var (url, image) in new[]
                 {
                     ("/Persons/ProfilePicture?personId=2", "/images/person_256x256.png"),
                     ("/Productions/ProductionPicture?productionId=3", "/images/no_picture_300x200.gif"),
                 })
        {
            Assert.Equal(await client.GetByteArrayAsync(image), await client.GetByteArrayAsync(url));
        }
    }
}
