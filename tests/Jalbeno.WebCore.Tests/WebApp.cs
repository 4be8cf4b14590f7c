using System.Net;
using Microsoft.AspNetCore.Mvc.Testing;

namespace Jalbeno.WebCore.Tests;

// The real Program with its real Startup, on the data service stand-in; one app for all tests.
public class WebApp : WebApplicationFactory<Program>
{
    public HttpClient Client(bool redirects = false) =>
        CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = redirects, HandleCookies = true });

    // Signs in by the log-on form, as a browser does; the client keeps the cookie.
    public async Task<HttpClient> SignedIn(string user, string password = null)
    {
        var client = Client();
        var response = await client.PostAsync("/Account/Logon", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["UserName"] = user,
            ["Password"] = password ?? user,
        }));
        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        return client;
    }
}

[CollectionDefinition(nameof(WebApp))]
public class WebAppCollection : ICollectionFixture<WebApp>;
