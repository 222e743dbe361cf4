/*
 * Tests the site's user-management pages: the Admins list with search, sort, paging and export,
 * adding and editing users through several page variants, user levels with their per-table rights,
 * and the audit trail. Each test creates its own call centre and rows with names from Unique,
 * signs in as the built-in admin through Admin, and then posts the fields each form expects, with
 * t naming the table and a_add or a_edit the action. Results are read back either from the
 * returned HTML, often through Column, or from the database with Db.Scalar, whose tab-joined
 * columns allow compact expected strings.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

public class UsersTests
{
	/// <summary>
	/// Ten hex characters of a GUID after the prefix keep names unique across tests and runs.
	/// </summary>
	static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

	// An active call centre of its own
	static string AddCallcenter() =>
		Db.Scalar($"INSERT INTO Callcenters (CallcentersName, CallcentersActive) VALUES ('{Unique("cc")}', 1); SELECT LAST_INSERT_ID()");

	// An Admins row; returns its AdminsID
	static string AddUser(string user, string name, int level, string cc) =>
		Db.Scalar("INSERT INTO Admins (AdminsUser, AdminsPass, AdminsLevel, AdminsActive, AdminsName, AdminsCallcenter) " +
			$"VALUES ('{user}', 'pw', {level}, 1, '{name}', {cc}); SELECT LAST_INSERT_ID()");

	/// <summary>
	/// The caller receives an already signed-in Site, owns it and disposes it.
	/// </summary>
	static async Task<Site> Admin()
	{
		var site = new Site();
		await site.SignIn("admin", "master");
		return site;
	}

	/// <summary>
	/// Returns the body of the page reached after redirects, for forms whose outcome is shown as a
	/// message.
	/// </summary>
	static async Task<string> PostText(Site site, string url, params (string, string)[] fields) =>
		await (await site.Post(url, fields)).Content.ReadAsStringAsync();

	// Values of one column of a list, in the order shown (the cell after the list options)
	static string[] Column(string page, string prefix) =>
		Regex.Matches(page, "<td>(" + prefix + "[^<]*)</td>", RegexOptions.IgnoreCase).Select(m => m.Groups[1].Value).ToArray();

	[Fact]
	public async Task AdminsListSearchesSortsAndPages()
	{
		var prefix = Unique("L").ToUpper(); // the list shows names in capitals
		var cc = AddCallcenter();
		// The rows are inserted as B, A, C, and the unsorted search is expected to show them in
		// that order.
		foreach (var n in new[] { "B", "A", "C" })
			AddUser(Unique("u"), prefix + n, 1, cc);
		using var site = await Admin();

		// LIKE on the unique prefix limits the result to this test's three rows, and Column reads
		// only those.
		var page = await site.GetText($"Adminslist.aspx?x_AdminsName={prefix}&z_AdminsName=LIKE");
		Assert.Equal(new[] { prefix + "B", prefix + "A", prefix + "C" }, Column(page, prefix));

		// a sort link sorts ascending, a second click descending
		Assert.Equal(new[] { "A", "B", "C" }, Column(await site.GetText("Adminslist.aspx?order=AdminsName"), prefix).Select(s => s[^1..]));
		// The same URL requested a second time flips the direction, so the sort state is kept
		// between requests.
		Assert.Equal(new[] { "C", "B", "A" }, Column(await site.GetText("Adminslist.aspx?order=AdminsName"), prefix).Select(s => s[^1..]));

		// Two rows per page over the remembered filter and descending sort gives C and B first,
		// and the next-page link starts at record 3, which holds only A.
		page = await site.GetText("Adminslist.aspx?RecPerPage=2");
		Assert.Equal(new[] { "C", "B" }, Column(page, prefix).Select(s => s[^1..]));
		Assert.Contains("start=3", page);
		Assert.Equal(new[] { prefix + "A" }, Column(await site.GetText("Adminslist.aspx?start=3"), prefix));
	}

	[Fact]
	public async Task AdminsListExportsOnlyTheRows()
	{
		var prefix = Unique("E");
		var cc = AddCallcenter();
		AddUser(Unique("u"), prefix + "X", 1, cc);
		using var site = await Admin();
		(await site.Get($"Adminslist.aspx?x_AdminsName={prefix}&z_AdminsName=LIKE")).Dispose();

		// Each export format must send its own content type, contain the row, and leave out the
		// menu and the form.
		foreach (var (export, type) in new[] { ("csv", "application/csv"), ("excel", "application/vnd.ms-excel"), ("word", "application/vnd.ms-word"), ("html", "text/html"), ("xml", "text/xml") }) {
			var r = await site.Get("Adminslist.aspx?export=" + export);
			var body = await r.Content.ReadAsStringAsync();
			Assert.Equal(type, r.Content.Headers.ContentType.MediaType);
			// The list shows names in capitals, and so does every export.
			Assert.Contains(prefix.ToUpper() + "X", body);
			Assert.DoesNotContain("ewMenu", body);
			Assert.DoesNotContain("<form", body);
		}
		var csv = await site.GetText("Adminslist.aspx?export=csv");
		// A header line plus the single matching row makes two non-empty lines, showing that the
		// export kept the search filter set earlier in the session.
		Assert.Equal(2, csv.Split("\r\n", StringSplitOptions.RemoveEmptyEntries).Length);
	}

	[Fact]
	public async Task AddAdminAndRefuseADuplicateUser()
	{
		var user = Unique("a");
		var cc = AddCallcenter();
		using var site = await Admin();
		(string, string)[] form = { ("t", "Admins"), ("a_add", "A"), ("x_AdminsActive", "1"), ("x_AdminsCommission", "1"), ("x_AdminsLevel", "1"),
			("x_AdminsCallcenter", cc), ("x_AdminsName", "new " + user), ("x_AdminsUser", user), ("x_AdminsPass", "pw"), ("x_AdminsDate", "13.12.2026") };

		// The first add redirects to the list; the name comes back in capitals, with the selected
		// columns joined by tabs.
		var r = await site.Post("Adminsadd.aspx", form);
		Assert.EndsWith("/Adminslist.aspx", Site.FinalUrl(r));
		Assert.Equal($"NEW {user.ToUpper()}\t1\t1\t{cc}", Db.Scalar($"SELECT AdminsName, AdminsLevel, AdminsCommission, AdminsCallcenter FROM Admins WHERE AdminsUser = '{user}'"));

		// Posting the same form again must be refused with a message and still leave exactly one
		// row.
		var page = await PostText(site, "Adminsadd.aspx", form);
		Assert.Contains($"Duplicate value for AdminsUser: {user}", page);
		Assert.Equal("1", Db.Scalar($"SELECT COUNT(*) FROM Admins WHERE AdminsUser = '{user}'"));
	}

	[Fact]
	public async Task EditViewAndPreviewAnAdmin()
	{
		var user = Unique("e");
		var cc = AddCallcenter();
		var id = AddUser(user, "old", 1, cc);
		using var site = await Admin();

		// The edit form carries the current user name as the value of its field.
		var page = await site.GetText("Adminsedit.aspx?AdminsID=" + id);
		Assert.Contains($"name=\"x_AdminsUser\" size=\"30\" value=\"{user}\"", page);
		var r = await site.Post("Adminsedit.aspx", ("t", "Admins"), ("a_edit", "U"), ("x_AdminsID", id), ("x_AdminsActive", "1"), ("x_AdminsLevel", "1"),
			("x_AdminsCallcenter", cc), ("x_AdminsName", "renamed"), ("x_AdminsUser", user), ("x_AdminsPass", "pw2"));
		Assert.EndsWith("/Adminslist.aspx", Site.FinalUrl(r));
		// The name is stored in capitals, while the password is kept exactly as typed.
		Assert.Equal("RENAMED\tpw2", Db.Scalar($"SELECT AdminsName, AdminsPass FROM Admins WHERE AdminsID = {id}"));

		page = await site.GetText("Adminsview.aspx?AdminsID=" + id);
		Assert.Contains("<td>RENAMED</td>", page);
		Assert.Contains($"<td>{user}</td>", page);

		// the preview link of the call centre's row in its list
		var ccName = Db.Scalar($"SELECT CallcentersName FROM Callcenters WHERE CallcentersID = {cc}");
		// Filtering the call-centre list by this test's unique name leaves one row, and its
		// preview link, f parameter included, is copied from the page rather than built.
		var list = await site.GetText($"Callcenterslist.aspx?z_CallcentersName=LIKE&x_CallcentersName={ccName}");
		page = await site.GetText(Regex.Match(list, @"Adminspreview\.aspx\?f=[0-9A-F]+").Value);
		Assert.Contains($"<td>{user}</td>", page);
		Assert.DoesNotContain("ewMenu", page);
	}

	[Fact]
	public async Task AddCallCentreAdministratorAndEmployee()
	{
		var cc = AddCallcenter();
		var admin = Unique("c");
		var employee = Unique("m");
		// INSERT IGNORE leaves an existing level 4 untouched, so reruns don't fail.
		Db.Exec("INSERT IGNORE INTO UserLevels (UserLevelID, UserLevelName) VALUES (4, 'Employee')"); // a level the employee page offers
		using var site = await Admin();

		// The call-centre administrator page offers level 1 in its form.
		Assert.Contains("name=\"x_AdminsLevel\" value=\"1\"", await site.GetText("CCAdminsadd.aspx"));
		(await site.Post("CCAdminsadd.aspx", ("t", "CCAdmins"), ("a_add", "A"), ("x_AdminsLevel", "1"), ("x_AdminsActive", "1"), ("x_AdminsCallcenter", cc),
			("x_AdminsName", admin), ("x_AdminsUser", admin), ("x_AdminsPass", "pw"))).Dispose();
		// The page stores the posted level and call centre as sent.
		Assert.Equal($"1\t{cc}", Db.Scalar($"SELECT AdminsLevel, AdminsCallcenter FROM Admins WHERE AdminsUser = '{admin}'"));

		(await site.Post("CCEmployeesadd.aspx", ("t", "CCEmployees"), ("a_add", "A"), ("x_AdminsLevel", "4"), ("x_AdminsActive", "1"), ("x_AdminsCallcenter", cc),
			("x_AdminsName", employee), ("x_AdminsUser", employee), ("x_AdminsPass", "pw"))).Dispose();
		// The employee page likewise stores level 4 and the call centre as posted.
		Assert.Equal($"4\t{cc}", Db.Scalar($"SELECT AdminsLevel, AdminsCallcenter FROM Admins WHERE AdminsUser = '{employee}'"));
	}

	[Fact]
	public async Task EditQCAgent()
	{
		var user = Unique("q");
		var cc = AddCallcenter();
		var id = AddUser(user, user, 3, cc);
		using var site = await Admin();

		Assert.Contains($"name=\"x_AdminsName\" size=\"30\" value=\"{user}\"", await site.GetText("QCAgentsedit.aspx?AdminsID=" + id));
		(await site.Post("QCAgentsedit.aspx", ("t", "QCAgents"), ("a_edit", "U"), ("x_AdminsID", id), ("x_AdminsLevel", "8"), ("x_AdminsActive", "1"),
			("x_AdminsCallcenter", cc), ("x_AdminsName", "checked"), ("x_AdminsUser", user), ("x_AdminsPass", "pw"))).Dispose();
		// The user started at level 3 and now stores 8; the new name is saved in capitals.
		Assert.Equal("CHECKED\t8", Db.Scalar($"SELECT AdminsName, AdminsLevel FROM Admins WHERE AdminsID = {id}"));
	}

	[Fact]
	public async Task ListAddAndEditUserLevels()
	{
		// A random id of at least 100000 keeps the new level away from the fixed levels 1 and 4
		// used elsewhere.
		var level = new Random().Next(100000, int.MaxValue).ToString();
		using var site = await Admin();

		// An empty name is refused with a message, and no row is written.
		var page = await PostText(site, "UserLevelsadd.aspx", ("t", "UserLevels"), ("a_add", "A"), ("x_UserLevelID", level), ("x_UserLevelName", ""));
		Assert.Contains("Missing user level name", page);
		Assert.Equal("0", Db.Scalar($"SELECT COUNT(*) FROM UserLevels WHERE UserLevelID = {level}"));

		// The add also sends x_ewAllowList 8, which later appears as the Admins permission for
		// this level.
		var r = await site.Post("UserLevelsadd.aspx", ("t", "UserLevels"), ("a_add", "A"), ("x_UserLevelID", level), ("x_UserLevelName", "L" + level), ("x_ewAllowList", "8"));
		Assert.EndsWith("/UserLevelslist.aspx", Site.FinalUrl(r));
		Assert.Contains($"<td>L{level}</td>", await r.Content.ReadAsStringAsync());

		(await site.Post("UserLevelsedit.aspx", ("t", "UserLevels"), ("a_edit", "U"), ("x_UserLevelID", level), ("x_UserLevelName", "M" + level))).Dispose();
		Assert.Equal("M" + level, Db.Scalar($"SELECT UserLevelName FROM UserLevels WHERE UserLevelID = {level}"));
		Assert.Contains($"<td>{level}</td><td>Admins</td><td>8</td>", await site.GetText($"UserLevelPermissionslist.aspx"));
	}

	[Fact]
	public async Task RightsSetOnUserprivTakeEffect()
	{
		var level = new Random().Next(100000, int.MaxValue).ToString();
		Db.Exec($"INSERT INTO UserLevels (UserLevelID, UserLevelName) VALUES ({level}, 'R{level}')");
		var user = Unique("r");
		AddUser(user, user, int.Parse(level), AddCallcenter());
		// The admin session is disposed before the level's own user signs in on a separate client.
		using (var site = await Admin()) {
			// Admins is the fourth of the tables whose rights the levels hold
			(await site.Post("userpriv.aspx", ("a_edit", "U"), ("x_UserLevelID", level), ("List_3", "8"), ("View_3", "32"), ("Add_3", "1"))).Dispose();
			// saved again, the rows of the tables left as they were are found, not added twice
			var again = await site.Post("userpriv.aspx", ("a_edit", "U"), ("x_UserLevelID", level), ("List_3", "8"), ("View_3", "32"));
			Assert.Equal(HttpStatusCode.OK, again.StatusCode);
			Assert.Contains("name=\"List_3\" value=\"8\" checked", await site.GetText("userpriv.aspx?UserLevelID=" + level));
		}
		Assert.Equal("40", Db.Scalar($"SELECT UserLevelPermission FROM UserLevelPermissions WHERE UserLevelID = {level} AND UserLevelTableName = 'Admins'"));

		// the level's user: the list it may see opens, a page without the right sends it to the login page
		var cookies = new CookieContainer();
		// Redirects are not followed here, so each refusal shows as a 302 with its Location
		// header; the base address follows the same SITE_URL rule as Site.
		using var client = new HttpClient(new HttpClientHandler { CookieContainer = cookies, AllowAutoRedirect = false }) { BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/") };
		(await client.PostAsync("login.aspx", new FormUrlEncodedContent(new System.Collections.Generic.Dictionary<string, string> { ["Username"] = user, ["Password"] = "pw" }))).Dispose();
		var list = await client.GetAsync("Adminslist.aspx");
		Assert.Equal(HttpStatusCode.OK, list.StatusCode);
		Assert.Contains("href=\"Adminslist.aspx?order=AdminsName\"", await list.Content.ReadAsStringAsync());
		// Lists of other tables send the user to login, while the add page of a table it may only
		// list sends it back to that list.
		foreach (var (url, to) in new[] { ("AuditTraillist.aspx", "/login.aspx"), ("UserLevelslist.aspx", "/login.aspx"), ("Adminsadd.aspx", "/Adminslist.aspx") }) {
			var r = await client.GetAsync(url);
			Assert.Equal(HttpStatusCode.Found, r.StatusCode);
			Assert.Equal(to, r.Headers.Location.ToString());
		}
	}

	[Fact]
	public async Task AuditTrailListsTheAddAndTheEdit()
	{
		var user = Unique("t");
		var cc = AddCallcenter();
		using var site = await Admin();
		(string, string)[] form = { ("t", "Admins"), ("a_add", "A"), ("x_AdminsActive", "1"), ("x_AdminsLevel", "1"), ("x_AdminsCallcenter", cc),
			("x_AdminsName", "first"), ("x_AdminsUser", user), ("x_AdminsPass", "pw") };
		(await site.Post("Adminsadd.aspx", form)).Dispose();
		var id = Db.Scalar($"SELECT AdminsID FROM Admins WHERE AdminsUser = '{user}'");
		// form[0] is rewritten with the same value; form[1] turns the add into an edit and form[5]
		// renames first to second, and the row's id is appended before posting.
		form[0] = ("t", "Admins"); form[1] = ("a_edit", "U"); form[5] = ("x_AdminsName", "second");
		(await site.Post("Adminsedit.aspx", form.Append(("x_AdminsID", id)).ToArray())).Dispose();

		// Each z_ field sets the operator to "=", filtering the trail to this table and row, and
		// 100 rows per page keep both entries on one page.
		var page = await site.GetText($"AuditTraillist.aspx?x_xTable=Admins&z_xTable==&x_xKeyValue={id}&z_xKeyValue==&RecPerPage=100");
		// The add logs the user field with an empty old value, while the edit logs the old and new
		// name; the list shows both in capitals.
		Assert.Contains($"<td>A</td><td>ADMINS</td><td>ADMINSUSER</td><td>{id}</td><td></td><td>{user}</td>", page);
		Assert.Contains($"<td>U</td><td>ADMINS</td><td>ADMINSNAME</td><td>{id}</td><td>FIRST</td><td>SECOND</td>", page);
	}
}
