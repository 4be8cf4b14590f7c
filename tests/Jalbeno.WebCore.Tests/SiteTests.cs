/*
 * Checks site-wide pages with anonymous and signed-in clients: the home page, the About page with
 * its versions, the error page, the CLDR script for Globalize and the language switch. The error
 * test builds a second host in the Production environment with an unusable data service address.
 * About then fails there, and the error page is served with status 500.
 */
using System.Net;
using System.Text.RegularExpressions;
using Jalbeno.WebCore.Properties;
using Microsoft.AspNetCore.Hosting;

namespace Jalbeno.WebCore.Tests;

[Collection(nameof(WebApp))]
public class SiteTests(WebApp app)
{
    [Fact]
    public async Task HomePageListsLogOnForAnonymousAndMenuForSignedInUser()
    {
        var anonymous = await app.Client().GetStringAsync("/");
        Assert.Contains("/Account/Logon", anonymous);

        var page = await (await app.SignedIn("anna")).GetStringAsync("/de/");
        Assert.Contains("/Home/About", page);
    }

    [Fact]
    public async Task AboutShowsBothVersionsAndClearCacheReturnsToIt()
    {
        var about = await app.Client().GetStringAsync("/Home/About");
        // The web version must equal the assembly version of the Startup type, escaped so the dots
        // match literally in the regex.
        Assert.Matches(@"<td>Web</td>\s*<td>" + Regex.Escape(typeof(Startup).Assembly.GetName().Version.ToString()) + "</td>", about);
        Assert.Matches(@"<td>Data service</td>\s*<td>[\d.]+ \(Stand-in\)</td>", about);

        var cleared = await app.Client().GetAsync("/Home/ClearCache");
        // ClearCache answers with a redirect to About, which is read from the Location header.
        Assert.EndsWith("/Home/About", cleared.Headers.Location?.OriginalString);
    }

    [Fact]
    public async Task ErrorPageIsShownAndIsWhatProductionShowsOnAFault()
    {
        var error = await app.Client().GetAsync("/Home/Error");
        Assert.Contains(WebUtility.HtmlEncode(Resources.ErrorView_FirstParagraph), await error.Content.ReadAsStringAsync());
        // The error page must be sent with no-store, so it is never cached.
        Assert.True(error.Headers.CacheControl?.NoStore);

        // An unusable data service address makes About throw.
        using var production = app.WithWebHostBuilder(b => b.UseEnvironment("Production").UseSetting("DataService:BaseAddress", "::"));
        var fault = await production.CreateClient().GetAsync("/Home/About");
        Assert.Equal(HttpStatusCode.InternalServerError, fault.StatusCode);
        Assert.Contains(WebUtility.HtmlEncode(Resources.ErrorView_FirstParagraph), await fault.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task CldrDataLoadsTheSupportedLocalesIntoGlobalize()
    {
        var script = await app.Client().GetAsync("/Localization/CldrData");
        Assert.Equal("application/javascript", script.Content.Headers.ContentType?.MediaType);
        var text = await script.Content.ReadAsStringAsync();
        Assert.StartsWith("Globalize.load(", text);
        Assert.Contains("\"supplemental\"", text);
        // Each supported locale must appear as its own main object in the script.
        Assert.All(new[] { "de", "en", "en-GB", "cs", "nl", "fi", "fr" }, locale => Assert.Contains("{\"main\":{\"" + locale + "\":", text));
    }

    [Fact]
    public async Task LanguageSelectorSwitchesThePageLanguage()
    {
        var client = app.Client();
        var english = await client.GetStringAsync("/en-GB/Home/About");
        Assert.Contains("<html lang=\"en-GB\">", english);

        // The German URL is taken from the hreflang alternate link on the English page.
        var german = Regex.Match(english, "href=\"([^\"]+)\" hreflang=\"de-DE\"").Groups[1].Value;
        Assert.Contains("/Home/About", german);
        Assert.Contains("<html lang=\"de\">", await client.GetStringAsync(german));
        // A query key that is also a route value.
        Assert.Contains("hreflang=\"de-DE\"", await client.GetStringAsync("/en-GB/Home/About?lang=de"));
    }
}
