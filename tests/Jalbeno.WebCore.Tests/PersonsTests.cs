/*
 * Drives the person pages through a licensed client from the shared WebApp fixture and checks the
 * HTML and embedded JSON text they render. One test saves the search text with a JSON post, clears
 * it again, and reads the result back from the page. That relies on the same client keeping the
 * saved filter between requests. The other test walks the tabbed person views and the picture
 * endpoint for a single person.
 */
using System.Net;
using System.Text;

namespace Jalbeno.WebCore.Tests;

// Persons: licensed by theaMaskWeb or theaContactWeb.
[Collection(nameof(WebApp))]
public class PersonsTests(WebApp app)
{
    [Fact]
    public async Task SearchPageSearchesThroughTheApiAndRemembersTheSearchText()
    {
        // Before anything is saved, the page must embed the script that posts the filter to the
        // API, and the search value must be null.
        var client = await app.Licensed("theaMaskWeb");
        var page = await client.GetStringAsync("/en-GB/Persons");
        Assert.Contains("postJson(\"/_api/v1/Persons\", filter)", page);
        Assert.Contains("\"value\":null", page);

        // The body is JSON, not a form. The next page load on the same client must show the saved
        // text as the search box value.
        var saved = await client.PostAsync("/Persons/SaveSearchPersonsFilter",
            new StringContent("{\"SearchName\":\"Wagner\"}", Encoding.UTF8, "application/json"));
        Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
        Assert.Contains("\"value\":\"Wagner\"", await client.GetStringAsync("/Persons"));

        // An emptied search box forgets the text.
        await client.PostAsync("/Persons/SaveSearchPersonsFilter", new StringContent("{}", Encoding.UTF8, "application/json"));
        Assert.Contains("\"value\":null", await client.GetStringAsync("/Persons"));
    }

    [Fact]
    public async Task PersonPagesShowThePersonWithTabsAndPicture()
    {
        var client = await app.Licensed("theaMaskWeb");

        // Each tab is its own page. selectedIndex 0, 1 and 2 tell the tab strip which tab to mark
        // for general information, measures and attachments.
        var general = await client.GetStringAsync("/de/Persons/GeneralInformation?personId=4");
        Assert.Contains(">Clara Wagner</h2>", general);
        Assert.Contains("\"selectedIndex\":0", general);
        Assert.Contains("/Persons/Measures?personId=4\"", general);
        Assert.Contains("/Persons/Attachments?personId=4\"", general);
        Assert.Contains("src=\"/de/Persons/ProfilePicture?personId=4\"", general);

        // Only the latest measurement (90) is shown, not the older one (88).
        var measures = await client.GetStringAsync("/Persons/Measures?personId=4");
        Assert.Contains("\"selectedIndex\":1", measures);
        Assert.Contains("\"Value\":\"90\"", measures);
        Assert.DoesNotContain("\"Value\":\"88\"", measures);
        Assert.Contains("Keine Maße erfasst.", await client.GetStringAsync("/Persons/Measures?personId=1"));

        var attachments = await client.GetStringAsync("/Persons/Attachments?personId=4");
        Assert.Contains("\"selectedIndex\":2", attachments);
        Assert.Contains("\"OriginalFileName\":\"Vertrag_Wagner.pdf\"", attachments);
        Assert.Contains("\"OwnerName\":\"Allgemein\"", attachments);
        Assert.Contains("\"MimeType\":\"application/pdf\"", attachments);

        var picture = await client.GetAsync("/Persons/ProfilePicture?personId=4");
        Assert.Equal("image/png", picture.Content.Headers.ContentType.MediaType);
        // The bytes differ from the default image, which shows that a stored picture is served and
        // not the fallback.
        Assert.NotEqual(await client.GetByteArrayAsync("/images/person_256x256.png"), await picture.Content.ReadAsByteArrayAsync());
    }
}
