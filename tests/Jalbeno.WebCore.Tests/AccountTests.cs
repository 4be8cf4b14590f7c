/*
 * Integration tests that drive the account pages through in-memory clients from the shared WebApp
 * fixture: log-on and log-out, the public user, password change and reset, the profile page,
 * licence-denied redirects and expired cookie tickets. The tests post form fields as name/value
 * pairs and read responses without following redirects, so Location headers and status codes are
 * checked directly. Bodies are read through Html, which decodes entities so German resource texts
 * and umlauts can be matched literally. Tests that change max's password restore the seed value in
 * finally, since DataStore.Instance is one shared store and other tests sign in as max; reads of
 * that store take its SyncRoot lock.
 */
using System.Net;
using System.Net.Http.Headers;
using Jalbeno.DataService;
using Jalbeno.WebCore.Properties;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace Jalbeno.WebCore.Tests;

/// <summary>
/// xunit runs the tests of one collection one after another, so the password changes below never
/// overlap with another test's log-on as max.
/// </summary>
[Collection(nameof(WebApp))]
public class AccountTests(WebApp app)
{
    [Fact]
    public async Task LogOnSignsInAndGoesToALocalReturnUrlOnly()
    {
        // The log-on page must offer the public-user log-on before any form is posted.
        Assert.Contains("LogonPublicUser", await Html(await app.Client().GetAsync("/Account/Logon")));

        var local = await app.Client().PostAsync("/Account/Logon?returnUrl=/Account/Profile", Form("UserName", "anna", "Password", "anna"));
        Assert.Equal("/Account/Profile", local.Headers.Location?.OriginalString);

        // An absolute returnUrl to another host still gives a redirect, but the target must not be
        // that host; the relative one above is followed as given.
        var foreign = await app.Client().PostAsync("/Account/Logon?returnUrl=http://evil.example/", Form("UserName", "anna", "Password", "anna"));
        Assert.Equal(HttpStatusCode.Redirect, foreign.StatusCode);
        Assert.DoesNotContain("evil", foreign.Headers.Location?.OriginalString);
    }

    [Fact]
    public async Task LogOnShowsMessagesForEmptyUserNameAndWrongPassword()
    {
        // An empty user name fails validation and shows the field's resource message instead of
        // signing in.
        var empty = await app.Client().PostAsync("/Account/Logon", Form("UserName", "", "Password", "x"));
        Assert.Contains(Resources.LogOnModel_UserName1, await Html(empty));

        var wrong = await app.Client().PostAsync("/Account/Logon", Form("UserName", "anna", "Password", "wrong"));
        Assert.Contains("Benutzername oder Passwort ist falsch.", await Html(wrong));
        // A wrong password shows the fixed German error and must set no authentication cookie;
        // GetValues throws when there is no Set-Cookie header at all, so the response must still
        // set some other cookie.
        Assert.DoesNotContain(wrong.Headers.GetValues("Set-Cookie"), c => c.StartsWith(".AspNetCore.Cookies="));
    }

    [Fact]
    public async Task PublicUserLogsOn()
    {
        // After the public-user log-on, the profile names that user in German.
        Assert.Contains("Öffentlicher Benutzer", await Html(await (await PublicUser()).GetAsync("/Account/Profile")));
    }

    [Fact]
    public async Task LogoutSignsOut()
    {
        var client = await app.SignedIn("anna");
        // Log-out answers with a redirect, and afterwards the same client's cookie no longer
        // authenticates, so the profile redirects to log-on.
        Assert.Equal(HttpStatusCode.Redirect, (await client.GetAsync("/Account/Logout")).StatusCode);
        Assert.Contains("/Account/Logon", (await client.GetAsync("/Account/Profile")).Headers.Location?.OriginalString);
    }

    [Fact]
    public async Task ChangePasswordNeedsTheRightOldPassword()
    {
        // The new password has six characters, which the form accepts; finally puts the seed back
        // even when an assertion fails.
        try
        {
            var client = await app.SignedIn("max");
            Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Account/ChangePassword")).StatusCode);

            // A wrong old password shows the failure message and leaves the password unchanged, so
            // the right old password still works on the next post.
            var wrong = await client.PostAsync("/Account/ChangePassword", Form("OldPassword", "wrong", "NewPassword", "geheim1", "ConfirmPassword", "geheim1"));
            Assert.Contains(Resources.AccountController_ChangePasswordFailed, await Html(wrong));

            var right = await client.PostAsync("/Account/ChangePassword", Form("OldPassword", "max", "NewPassword", "geheim1", "ConfirmPassword", "geheim1"));
            Assert.EndsWith("/Account/ChangePasswordSuccess", right.Headers.Location?.OriginalString);
            Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Account/ChangePasswordSuccess")).StatusCode);
            // Signs in again with the new password to show that the change reached the store.
            await app.SignedIn("max", "geheim1");
        }
        finally
        {
            SetPassword("max", "max");
        }
    }

    [Fact]
    public async Task PasswordResetSetsANewPassword()
    {
        try
        {
            var client = app.Client();
            Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Account/GeneratePasswordResetToken")).StatusCode);
            // A domain-qualified name is answered with 200 rather than a redirect and makes no
            // token, so max's PasswordResetToken stays null.
            Assert.Equal(HttpStatusCode.OK, (await client.PostAsync("/Account/GeneratePasswordResetToken", Form("UserName", @"THEATER\max"))).StatusCode);
            Assert.Null(User("max").PasswordResetToken);
            // An unknown user name shows the failure message from the resources.
            Assert.Contains(Resources.AccountController_GeneratePasswordResetTokenFailed, await Html(await client.PostAsync("/Account/GeneratePasswordResetToken", Form("UserName", "nobody"))));

            var generated = await client.PostAsync("/Account/GeneratePasswordResetToken", Form("UserName", "max"));
            Assert.EndsWith("/Account/GeneratePasswordResetTokenSuccess", generated.Headers.Location?.OriginalString);
            Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("/Account/GeneratePasswordResetTokenSuccess")).StatusCode);

            // The token is read straight from the store and must appear in the reset page, which
            // carries it on to the form.
            var token = User("max").PasswordResetToken;
            Assert.Contains(token, await Html(await client.GetAsync("/Account/ResetPassword?hash=" + token)));

            // An unknown hash gives the German invalid-token text; the real token then sets neu123
            // and redirects to the same success page as a password change.
            var badToken = await client.PostAsync("/Account/ResetPassword", Form("Hash", "unknown", "NewPassword", "neu123"));
            Assert.Contains("ungültig", await Html(badToken));

            var reset = await client.PostAsync("/Account/ResetPassword", Form("Hash", token, "NewPassword", "neu123"));
            Assert.EndsWith("/Account/ChangePasswordSuccess", reset.Headers.Location?.OriginalString);
            await app.SignedIn("max", "neu123");
        }
        finally
        {
            SetPassword("max", "max");
        }
    }

    [Fact]
    public async Task ProfileShowsTheUserAndTheirPictureLink()
    {
        // Anna's profile links to the ProfilePicture action for person 1, while max's profile
        // shows the static fallback image, which must be served as PNG.
        var anna = await Html(await (await app.SignedIn("anna")).GetAsync("/Account/Profile"));
        Assert.Contains("Anna Berger", anna);
        Assert.Contains("/Persons/ProfilePicture?personId=1", anna);

        var max = await app.SignedIn("max");
        Assert.Contains("/images/person_256x256.png", await Html(await max.GetAsync("/Account/Profile")));
        Assert.Equal("image/png", (await max.GetAsync("/images/person_256x256.png")).Content.Headers.ContentType?.MediaType);

        // With a culture prefix the log-on redirect keeps it in both the path and the URL-encoded
        // ReturnUrl.
        var anonymous = await app.Client().GetAsync("/en-GB/Account/Profile");
        Assert.Equal("/en-GB/Account/Logon?ReturnUrl=%2Fen-GB%2FAccount%2FProfile", anonymous.Headers.Location?.OriginalString);
    }

    [Fact]
    public async Task UnlicensedPageSendsToAccessDeniedOr403ForJson()
    {
        // The public user: no test grants it a licence.
        var client = await PublicUser();
        // An HTML request from an unlicensed user redirects to AccessDenied with the requested
        // path as ReturnUrl, and that page offers a log-on with the same return path.
        var denied = await client.GetAsync("/Persons");
        Assert.EndsWith("/Account/AccessDenied?ReturnUrl=%2FPersons", denied.Headers.Location?.OriginalString);

        var page = await Html(await client.GetAsync(denied.Headers.Location));
        Assert.Contains(Resources.AccessDeniedView_Message, page);
        Assert.Contains("/Account/Logon?returnUrl=%2FPersons", page);

        // jQuery's AJAX calls list JSON among other types in one value.
        var ajax = await app.Server.SendAsync(c => { c.Request.Path = "/Account/Profile"; c.Request.Headers.Accept = "application/json, text/javascript, */*; q=0.01"; });
        Assert.Equal((int)HttpStatusCode.Unauthorized, ajax.Response.StatusCode);
        // A signed-in but unlicensed client asking for JSON gets 403 instead of the AccessDenied
        // redirect.
        client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        Assert.Equal(HttpStatusCode.Forbidden, (await client.GetAsync("/Persons")).StatusCode);
    }

    [Fact]
    public async Task CookieWhoseTokenExpiredIsRejected()
    {
        var logon = await app.Client().PostAsync("/Account/Logon", Form("UserName", "max", "Password", "max"));
        // Keeps only the name=value part of the authentication cookie, then unprotects the value
        // after '=' with the scheme's TicketDataFormat to get the ticket.
        var cookie = logon.Headers.GetValues("Set-Cookie").Single(c => c.StartsWith(".AspNetCore.Cookies=")).Split(';')[0];
        var format = app.Services.GetRequiredService<IOptionsMonitor<CookieAuthenticationOptions>>().Get("Cookies").TicketDataFormat;
        var ticket = format.Unprotect(cookie[(cookie.IndexOf('=') + 1)..]);

        // The untouched ticket, protected again and sent back, still authenticates.
        Assert.Equal(HttpStatusCode.OK, (await Profile(ticket, json: false)).StatusCode);

        // Moving the expires_at token one minute into the past must get the cookie rejected: a
        // redirect to log-on for a page request, 401 for a JSON request.
        ticket.Properties.UpdateTokenValue("expires_at", DateTimeOffset.UtcNow.AddMinutes(-1).ToUnixTimeSeconds().ToString());
        Assert.Contains("/Account/Logon", (await Profile(ticket, json: false)).Headers.Location?.OriginalString);
        Assert.Equal(HttpStatusCode.Unauthorized, (await Profile(ticket, json: true)).StatusCode);

        async Task<HttpResponseMessage> Profile(AuthenticationTicket t, bool json)
        {
            // A fresh client with no cookie container and no redirects, so only the hand-built
            // cookie is sent and the first response is seen as it is.
            var client = app.CreateClient(new() { AllowAutoRedirect = false, HandleCookies = false });
            client.DefaultRequestHeaders.Add("Cookie", ".AspNetCore.Cookies=" + format.Protect(t));
            if (json)
            {
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            }
            return await client.GetAsync("/Account/Profile");
        }
    }

    /// <summary>
    /// Signs the returned client in as the public user; the post has no body and must be answered
    /// with a redirect.
    /// </summary>
    private async Task<HttpClient> PublicUser()
    {
        var client = app.Client();
        Assert.Equal(HttpStatusCode.Redirect, (await client.PostAsync("/Account/LogonPublicUser", null)).StatusCode);
        return client;
    }

    /// <summary>
    /// Decoded so that entity-encoded characters such as umlauts match the literal strings in the
    /// assertions.
    /// </summary>
    private static async Task<string> Html(HttpResponseMessage response) =>
        WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync());

    /// <summary>
    /// Reads the shared store under its SyncRoot lock; Single throws if the logon name is missing
    /// or appears twice.
    /// </summary>
    private static StoredUser User(string logonName)
    {
        lock (DataStore.Instance.SyncRoot)
        {
            return DataStore.Instance.Users.Single(u => u.LogonName == logonName);
        }
    }

    // Puts the seed password back; the form can't, since it asks for six characters.
    private static void SetPassword(string logonName, string password) => User(logonName).Password = password;
}
