using System.Net;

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
}
