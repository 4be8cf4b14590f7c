using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;
using Jalbeno.DataService;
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
        var response = await client.PostAsync("/Account/Logon", Form("UserName", user, "Password", password ?? user));
        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        return client;
    }

    // Signs anna in behind the licence check: the product role is granted by the stand-in's test-only call.
    public async Task<HttpClient> Licensed(string productRole)
    {
        TestAccess.GrantProductRole("anna", productRole);
        return await SignedIn("anna");
    }

    public static FormUrlEncodedContent Form(params string[] nameValues) =>
        new(nameValues.Chunk(2).Select(p => KeyValuePair.Create(p[0], p[1])));

    public static string Day(int offset) => DateTime.Today.AddDays(offset).ToString("yyyy-MM-dd");

    public static async Task Refused(HttpResponseMessage response, string message)
    {
        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        Assert.Contains(message, await response.Content.ReadAsStringAsync());
    }

    public static JsonElement FormData(string html) =>
        JsonDocument.Parse(Regex.Match(html, "\"formData\":(\\{[^}]*\\})").Groups[1].Value).RootElement;

    // The form data of the page, opened with the given cookies (JSON values, as the cookie manager writes them).
    public static async Task<JsonElement> FormData(HttpClient client, string url, params (string Name, object Value)[] cookies)
    {
        var request = new HttpRequestMessage(HttpMethod.Get, url);
        if (cookies.Length > 0)
        {
            request.Headers.Add("Cookie", string.Join("; ", cookies.Select(c => c.Name + "=" + Uri.EscapeDataString(JsonSerializer.Serialize(c.Value)))));
        }
        return FormData(await (await client.SendAsync(request)).Content.ReadAsStringAsync());
    }
}

[CollectionDefinition(nameof(WebApp))]
public class WebAppCollection : ICollectionFixture<WebApp>;
