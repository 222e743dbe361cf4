/*
 * Exercises sign-in, sign-out, password change and the phone-number check of a running site over
 * HTTP, with Site acting as the browser and Db giving direct access to the same database. Tests
 * that need a fresh account call AddAgent first. They then sign in through login.aspx, so the
 * session cookie lands in that Site's cookie container and every later request on it is
 * authenticated. Outcomes are judged by the path reached after redirects, by text in the returned
 * page and by rows read back from the database. Several tests rely on a built-in admin account
 * whose password is master.
 */
using System;
using System.Threading.Tasks;

public class SignInTests
{
    // An active Admins user with level 1 in an active call centre; the password is stored as given.
    static string AddAgent(string password)
    {
        // Twelve hex characters of a fresh GUID keep each created user name distinct, so runs and
        // tests can share one database without clashing.
        var user = "u" + Guid.NewGuid().ToString("N").Substring(0, 12);
        // Level 1 is inserted only when it is missing, so repeated runs don't fail on a duplicate
        // key; selecting from DUAL lets the insert carry a WHERE clause.
        Db.Exec("INSERT INTO UserLevels (UserLevelID, UserLevelName) SELECT 1, 'Agent' FROM DUAL " +
                "WHERE NOT EXISTS (SELECT 1 FROM UserLevels WHERE UserLevelID = 1)");
        // Both statements run in one client call, so LAST_INSERT_ID returns this insert's id; it
        // comes back as trimmed text and is spliced into the Admins row as the user's call centre.
        var cc = Db.Scalar("INSERT INTO Callcenters (CallcentersName, CallcentersActive) VALUES ('T',1); SELECT LAST_INSERT_ID()");
        Db.Exec("INSERT INTO Admins (AdminsUser, AdminsPass, AdminsLevel, AdminsActive, AdminsName, AdminsCallcenter) " +
                $"VALUES ('{user}', '{password}', 1, 1, '{user}', {cc})");
        return user;
    }

    /// <summary>
    /// Because Site follows redirects, the returned response is the page the login ended on, not
    /// the login post itself.
    /// </summary>
    static Task<System.Net.Http.HttpResponseMessage> PostLogin(Site site, string user, string password) =>
        site.Post("login.aspx", ("Username", user), ("Password", password));

    [Fact]
    public async Task BuiltInAdministratorSignsIn()
    {
        using var site = new Site();
        var r = await PostLogin(site, "admin", "master");
        // default.aspx sends a user who may see every list on to the first of them
        Assert.EndsWith("/CCAgentsCallslist.aspx", Site.FinalUrl(r));
        // A logout link in the page shows that the session is signed in.
        Assert.Matches("href=[\"']logout\\.aspx", await r.Content.ReadAsStringAsync());
        // The SQL comparison yields 1 or 0, so the check passes if any login row for admin exists,
        // including one left by an earlier run.
        Assert.Equal("1", Db.Scalar("SELECT COUNT(*) > 0 FROM AuditTrail WHERE xUser = 'admin' AND xAction = 'login'"));
    }

    [Fact]
    public async Task AdminsUserSignsIn()
    {
        using var site = new Site();
        var r = await PostLogin(site, AddAgent("secret"), "secret");
        // Unlike admin, a level-1 user stays on default.aspx, which shows the refusal text while
        // still offering change-password and logout links.
        Assert.EndsWith("/default.aspx", Site.FinalUrl(r));
        var page = await r.Content.ReadAsStringAsync();
        Assert.Contains("You do not have permission to access this page", page);
        Assert.Matches("href=[\"']changepwd\\.aspx", page);
        Assert.Matches("href=[\"']logout\\.aspx", page);
    }

    [Fact]
    public async Task WrongPasswordStaysOnLogin()
    {
        using var site = new Site();
        var r = await PostLogin(site, "admin", "wrong");
        // A wrong password does not redirect anywhere; the error message appears in the login page
        // itself.
        Assert.EndsWith("/login.aspx", Site.FinalUrl(r));
        Assert.Contains("Incorrect user ID or password", await r.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task AnonymousChangePasswordGoesToLogin()
    {
        using var site = new Site();
        // Without a session cookie, the protected page redirects to login.
        Assert.EndsWith("/login.aspx", Site.FinalUrl(await site.Get("changepwd.aspx")));
    }

    [Fact]
    public async Task SignOutEndsTheSession()
    {
        using var site = new Site();
        await site.SignIn(AddAgent("secret"), "secret");
        // The same request opens the page before logout and is sent to login afterwards, so logout
        // ended the session.
        Assert.EndsWith("/changepwd.aspx", Site.FinalUrl(await site.Get("changepwd.aspx")));
        (await site.Get("logout.aspx")).Dispose();
        Assert.EndsWith("/login.aspx", Site.FinalUrl(await site.Get("changepwd.aspx")));
    }

    [Fact]
    public async Task RememberedUserNameSurvivesSignOut()
    {
        var user = AddAgent("secret");
        using var site = new Site();
        (await site.Post("login.aspx", ("Username", user), ("Password", "secret"), ("rememberme", "u"))).Dispose();
        (await site.Get("logout.aspx")).Dispose();
        // Restart drops the cookies that have no expiry, so the name can only reach the login form
        // through a cookie that has one.
        site.Restart();
        Assert.Contains($"value=\"{user}\"", await site.GetText("login.aspx"));
    }

    [Fact]
    public async Task AutoLoginSurvivesARefusedPage()
    {
        using var site = new Site();
        (await site.Post("login.aspx", ("Username", AddAgent("secret")), ("Password", "secret"), ("rememberme", "a"))).Dispose();
        (await site.Get("Adminslist.aspx")).Dispose(); // the level has no rights
        // After the refused page and the restart, changepwd still opens, so the auto-login cookie
        // set by rememberme a survived both.
        site.Restart();
        Assert.EndsWith("/changepwd.aspx", Site.FinalUrl(await site.Get("changepwd.aspx")));
    }

    [Fact]
    public async Task ChangePassword()
    {
        var user = AddAgent("old1");
        using var site = new Site();
        await site.SignIn(user, "old1");

        // A wrong old password keeps the user on the form, shows a message and leaves the stored
        // password unchanged.
        var r = await site.Post("changepwd.aspx", ("opwd", "wrong"), ("npwd", "new1"), ("cpwd", "new1"));
        Assert.EndsWith("/changepwd.aspx", Site.FinalUrl(r));
        Assert.Contains("Invalid password", await r.Content.ReadAsStringAsync());
        Assert.Equal("old1", Db.Scalar($"SELECT AdminsPass FROM Admins WHERE AdminsUser = '{user}'"));

        (await site.Post("changepwd.aspx", ("opwd", "old1"), ("npwd", "new1"), ("cpwd", "new1"))).Dispose();
        (await site.Get("logout.aspx")).Dispose();
        // Signing in with the new password and reaching default.aspx shows that the second change
        // was saved.
        r = await PostLogin(site, user, "new1");
        Assert.EndsWith("/default.aspx", Site.FinalUrl(r));
    }

    [Fact]
    public async Task SignInAndSignOutAreAudited()
    {
        var user = AddAgent("secret");
        using var site = new Site();
        await site.SignIn(user, "secret");
        (await site.Get("logout.aspx")).Dispose();
        // At least two rows are expected, one for sign-in and one for sign-out; using >= tolerates
        // other audited actions by the same user.
        Assert.True(int.Parse(Db.Scalar($"SELECT COUNT(*) FROM AuditTrail WHERE xUser = '{user}'")) >= 2);
    }

    [Fact]
    public async Task BlankSignInPageSignsIn()
    {
        using var site = new Site();
        // The blank variant of the login page accepts the same fields and also lands on
        // default.aspx.
        var r = await site.Post("loginblank.aspx", ("Username", AddAgent("secret")), ("Password", "secret"));
        Assert.EndsWith("/default.aspx", Site.FinalUrl(r));
    }

    [Fact]
    public async Task NumberCheckTellsBlacklistedDuplicateAndFreeNumbers()
    {
        // The tick count gives a run-unique prefix; the suffixes 1, 2 and 3 make a blacklisted
        // number, a customer's number and an unused number.
        var n = DateTime.Now.Ticks.ToString();
        Db.Exec($"INSERT INTO Sperrliste (Telefonnummer) VALUES ('{n}1')");
        Db.Exec($"INSERT INTO Customers (CustomersPhoneNumber) VALUES ('{n}2')");
        using var site = new Site();
        await site.SignIn("admin", "master");
        Assert.Contains("Sperrliste Nummer", await site.GetText($"forbidden.aspx?id={n}1"));
        Assert.Contains("Duplikat Nummer", await site.GetText($"forbidden.aspx?id={n}2"));
        Assert.Contains("Nummer ist OK", await site.GetText($"forbidden.aspx?id={n}3"));
    }
}
