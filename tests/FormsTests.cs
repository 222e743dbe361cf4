/*
 * Tests add and edit forms by posting them back the way a browser would: the values each page
 * rendered, with only a few fields changed. The checks focus on values the pages supply
 * themselves, such as call centre, owner, parent user and profile. Fields scrapes the values a
 * page's form would send. Submit loads a page, replaces the named fields and posts to the form's
 * action, URL-encoded or multipart depending on the page. FromCallCentre first opens a table's
 * list under a call centre and submits the form behind one of its links. Rows are set up and
 * checked directly with SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

// Add and edit forms post back the values that their pages rendered
public class FormsTests
{
	/// <summary>
	/// The prefix followed by ten hex digits of a fresh GUID.
	/// </summary>
	static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

	/// <summary>
	/// The call centre is stored under the upper-cased name and its new id is returned.
	/// </summary>
	static string CallCentre(string name) =>
		Db.Scalar($"INSERT INTO Callcenters (CallcentersName, CallcentersActive) VALUES ('{name.ToUpper()}', 1); SELECT LAST_INSERT_ID()");

	// An active user (password pw) of a level in a call centre under a parent; returns its AdminsID
	static string User(string user, int level, string cc, string parent = "0") =>
		Db.Scalar("INSERT INTO Admins (AdminsUser, AdminsPass, AdminsLevel, AdminsActive, AdminsName, AdminsCallcenter, AdminsParentID) " +
			$"VALUES ('{user}', 'pw', {level}, 1, '{user.ToUpper()}', {cc}, {parent}); SELECT LAST_INSERT_ID()");

	static async Task<Site> SignIn(string user = "admin", string password = "master")
	{
		var site = new Site();
		await site.SignIn(user, password);
		return site;
	}

	// What a browser posts of a page's form: text and hidden inputs, ticked boxes, chosen options, text areas
	static List<(string, string)> Fields(string page)
	{
		// Returns the HTML-decoded value of a double-quoted attribute, or null when there is none.
		// Single-quoted or unquoted attributes are not found.
		static string Attr(string tag, string name) => Regex.Match(tag, name + "=\"([^\"]*)\"") is { Success: true } m ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
		var fields = new List<(string, string)>();
		// One pattern finds inputs, whole select elements and text areas. Singleline lets the dot
		// span line breaks inside a select or textarea.
		foreach (Match m in Regex.Matches(page, "<input[^>]*>|<select[^>]*>.*?</select>|<textarea[^>]*>(.*?)</textarea>", RegexOptions.Singleline)) {
			// A missing type counts as text, as it does in HTML.
			string tag = m.Value, type = Attr(tag, "type") ?? "text";
			if (tag.StartsWith("<select")) {
				var options = Regex.Matches(tag, "<option value=\"([^\"]*)\"([^>]*)>");
				// Takes the first option marked selected, otherwise the first option, as a browser
				// would. A select with no options sends nothing.
				var chosen = options.FirstOrDefault(o => o.Groups[2].Value.Contains("selected")) ?? options.FirstOrDefault();
				if (chosen != null) fields.Add((Attr(tag, "name"), WebUtility.HtmlDecode(chosen.Groups[1].Value)));
			} else if (tag.StartsWith("<textarea"))
				fields.Add((Attr(tag, "name"), WebUtility.HtmlDecode(m.Groups[1].Value)));
			else if (type is "text" or "hidden" || (type is "checkbox" or "radio" && tag.Contains("checked")))
				fields.Add((Attr(tag, "name"), Attr(tag, "value") ?? ""));
		}
		return fields;
	}

	// Opens a form page, sets some of the fields it draws as a user would and posts the form where it says
	static async Task<HttpResponseMessage> Submit(Site site, string url, params (string, string)[] changes)
	{
		var page = await site.GetText(url);
		// Every change must name a field that appears on the page, so a test can't quietly post a
		// field the form doesn't have.
		Assert.All(changes, c => Assert.Contains($"name=\"{c.Item1}\"", page));
		// Keeps the page's fields except those being changed, then appends the changes. A name
		// that appears twice on the page is sent twice unless it is changed.
		var fields = Fields(page).Where(f => !changes.Any(c => c.Item1 == f.Item1)).Concat(changes);
		// Only a form tag written exactly this way is found. With no match the action is empty.
		var action = Regex.Match(page, "<form method=\"post\" action=\"([^\"]*)\"").Groups[1].Value;
		// Any mention of multipart/form-data in the page switches the post to multipart, as the
		// upload forms need.
		if (!page.Contains("multipart/form-data"))
			return await site.Post(action, new FormUrlEncodedContent(fields.Select(f => KeyValuePair.Create(f.Item1, f.Item2))));
		var form = new MultipartFormDataContent();
		foreach (var (name, value) in fields)
			form.Add(new StringContent(value), name);
		return await site.Post(action, form);
	}

	// Submits the form behind a link of a table's list shown under a call centre
	static async Task FromCallCentre(Site site, string cc, string table, string link, params (string, string)[] changes)
	{
		var list = await site.GetText($"{table}list.aspx?showmaster=Callcenters&CallcentersID={cc}");
		(await Submit(site, WebUtility.HtmlDecode(Regex.Match(list, "href=\"(" + link + ")\"").Groups[1].Value), changes)).Dispose();
	}

	[Fact]
	public async Task AgentAddsAnAgOkCustomerToTheCallCentreOfItsAdministrator()
	{
		var name = Unique("g");
		var cc = CallCentre(name);
		var admin = User(name + "a", 1, cc);
		// The administrator is made the call centre's admin, and the agent at level 5 is placed
		// under that administrator.
		Db.Exec($"UPDATE Callcenters SET CallcentersAdmin = {admin} WHERE CallcentersID = {cc}");
		User(name, 5, cc, admin);
		// REPLACE grants the right even when a row for level 5 and this table already exists.
		Db.Exec("REPLACE INTO UserLevelPermissions (UserLevelID, UserLevelTableName, UserLevelPermission) VALUES (5, 'AGOKKunden', 1)");
		using var site = await SignIn(name, "pw");
		// The agent chooses no call centre or owner. The next assertion expects both to come from
		// its administrator.
		await Submit(site, "AGOKKundenadd.aspx", ("x_CustomersFirstname", name), ("x_CustomersPhone", name), ("x_CustomersAGResult", "1"));
		Assert.Equal($"{cc}\t{admin}", Db.Scalar($"SELECT CustomersCallcenter, CustomersCCAdmin FROM Customers WHERE CustomersFirstname = '{name}'"));
		Assert.Equal("1", Db.Scalar($"SELECT COUNT(*) FROM AGCall WHERE AGCallCallcenter = {cc} AND AGCallResult = 1"));
	}

	[Fact]
	public async Task UserAddedAndEditedFromACallCentresUserListKeepsTheCallCentreAndItsProfile()
	{
		var name = Unique("m");
		var cc = CallCentre(name);
		using var site = await SignIn();
		// The pattern matches the add link whatever query string it carries.
		await FromCallCentre(site, cc, "Admins", "Adminsadd\\.aspx[^\"]*", ("x_AdminsName", name), ("x_AdminsUser", name), ("x_AdminsPass", "pw"));
		Assert.Equal(cc, Db.Scalar($"SELECT AdminsCallcenter FROM Admins WHERE AdminsUser = '{name}'"));
		var id = Db.Scalar($"SELECT AdminsID FROM Admins WHERE AdminsUser = '{name}'");

		// A profile is set before editing. The edit must leave it exactly as it was.
		Db.Exec($"UPDATE Admins SET AdminsProfile = 'LastPasswordChangedDate=2026%2f01%2f02' WHERE AdminsID = {id}");
		await FromCallCentre(site, cc, "Admins", "Adminsedit\\.aspx\\?AdminsID=" + id, ("x_AdminsName", "renamed"));
		// The expected name is upper-case, so the page is expected to store names that way.
		Assert.Equal($"RENAMED\t{cc}\tLastPasswordChangedDate=2026%2f01%2f02", Db.Scalar($"SELECT AdminsName, AdminsCallcenter, AdminsProfile FROM Admins WHERE AdminsID = {id}"));
	}

	[Fact]
	public async Task UserWithTheAddRightAddsAUserUnderItself()
	{
		var name = Unique("p");
		// A random level that has no permissions yet, which is then given the value 9 on Admins.
		var level = Random.Shared.Next(100000, 999999);
		Db.Exec($"INSERT INTO UserLevelPermissions (UserLevelID, UserLevelTableName, UserLevelPermission) VALUES ({level}, 'Admins', 9)");
		// parent is the new user's AdminsID, which the added user's AdminsParentID must match.
		var parent = User(name, level, CallCentre(name));
		using var site = await SignIn(name, "pw");
		var r = await Submit(site, "Adminsadd.aspx", ("x_AdminsName", name + "c"), ("x_AdminsUser", name + "c"), ("x_AdminsPass", "pw"));
		Assert.DoesNotContain("not authorized", await r.Content.ReadAsStringAsync());
		Assert.Equal(parent, Db.Scalar($"SELECT AdminsParentID FROM Admins WHERE AdminsUser = '{name}c'"));
	}

	[Fact]
	public async Task CallCentreUsersAreAddedWithTheirFixedValues()
	{
		var name = Unique("f");
		var cc = CallCentre(name);
		// INSERT IGNORE keeps any level 4 that already exists.
		Db.Exec("INSERT IGNORE INTO UserLevels (UserLevelID, UserLevelName) VALUES (4, 'Employee')");
		using var site = await SignIn();
		await Submit(site, "CCAdminsadd.aspx", ("x_AdminsCallcenter", cc), ("x_AdminsName", name), ("x_AdminsUser", name), ("x_AdminsPass", "pw"));
		await Submit(site, "CCEmployeesadd.aspx", ("x_AdminsLevel", "4"), ("x_AdminsCallcenter", cc), ("x_AdminsName", name + "e"), ("x_AdminsUser", name + "e"), ("x_AdminsPass", "pw"));
		// Rows are ordered by user name, so the call-centre admin (level 1) comes before the
		// employee (level 4). The rows are joined by a newline and their columns by tabs.
		Assert.Equal("1\t0\t0\t0\n4\t0\t0\t0", Db.Scalar($"SELECT AdminsLevel, AdminsCommission, AdminsCallType, AdminsBranches FROM Admins WHERE AdminsUser LIKE '{name}%' ORDER BY AdminsUser"));
	}

	[Fact]
	public async Task CustomerAddedAndEditedFromACallCentresListKeepsItsCallCentreNumberAndOwner()
	{
		var name = Unique("c");
		var cc = CallCentre(name);
		var owner = User(name, 1, cc);
		using var site = await SignIn();
		await FromCallCentre(site, cc, "Customers", "Customersadd\\.aspx[^\"]*", ("x_CustomersFirstname", name), ("x_CustomersAreaCode", "0049"), ("x_CustomersPhone", name), ("x_CustomersCCAdmin", owner));
		Assert.Equal($"{cc}\t{owner}", Db.Scalar($"SELECT CustomersCallcenter, CustomersCCAdmin FROM Customers WHERE CustomersFirstname = '{name}'"));

		var id = Db.Scalar($"SELECT CustomersID FROM Customers WHERE CustomersFirstname = '{name}'");
		// The edit page must show the stored joined number, so posting it back keeps it.
		Assert.Contains("0049" + name, await site.GetText($"Customersedit.aspx?CustomersID={id}"));
		await FromCallCentre(site, cc, "Customers", "Customersedit\\.aspx\\?CustomersID=" + id, ("x_CustomersFirstname", "edited"));
		// The edit that only changes the first name must keep the phone number, owner and call
		// centre.
		Assert.Equal($"edited\t0049{name}\t{owner}\t{cc}", Db.Scalar($"SELECT CustomersFirstname, CustomersPhoneNumber, CustomersCCAdmin, CustomersCallcenter FROM Customers WHERE CustomersID = {id}"));
	}

	[Fact]
	public async Task QualityTemplateKeepsAndTicksHasDog()
	{
		var name = Unique("d");
		var id = Db.Scalar($"INSERT INTO Customers (CustomersFirstname, CustomersPhoneNumber, CustomersAGResult, CustomersQCResult, CustomersHasDog) VALUES ('{name}', '{name}', 1, 4, 0); SELECT LAST_INSERT_ID()");
		using var site = await SignIn();
		// HasDog is not touched here, and the unticked box is not posted, yet it must stay 0 while
		// the remark is saved.
		await Submit(site, $"QualityVorlagenedit.aspx?CustomersID={id}", ("x_CustomersQCRemarks", name));
		Assert.Equal($"{name}\t0", Db.Scalar($"SELECT CustomersQCRemarks, CustomersHasDog FROM Customers WHERE CustomersID = {id}"));
		// Posting 1 for the box, as a tick would, must store 1.
		await Submit(site, $"QualityVorlagenedit.aspx?CustomersID={id}", ("x_CustomersHasDog", "1"));
		Assert.Equal("1", Db.Scalar($"SELECT CustomersHasDog FROM Customers WHERE CustomersID = {id}"));
	}

	[Fact]
	public async Task ChoosingAFileSelectsReplace()
	{
		var file = Db.Scalar("INSERT INTO ExcelFiles (ExcelFilesDescription, ExcelFilesName) VALUES ('r', 'r.csv'); SELECT LAST_INSERT_ID()");
		var customer = Db.Scalar($"INSERT INTO Customers (CustomersFirstname, CustomersAGResult, CustomersQCResult, CustomersVoiceFile, CustomersVoiceFile2) VALUES ('{Unique("r")}', 1, 4, 'a.wav', 'b.wav'); SELECT LAST_INSERT_ID()");
		using var site = await SignIn();
		// The script must define the function that every file input on the four edit pages calls
		// when a file is chosen.
		Assert.Contains("function ew_SelectReplace(", await site.GetText("ew.js"));
		foreach (var url in new[] { "ExcelFilesedit.aspx?ExcelFilesID=" + file, "Customersedit.aspx?CustomersID=" + customer, "QualityCalledit.aspx?CustomersID=" + customer, "QualityVorlagenedit.aspx?CustomersID=" + customer }) {
			var inputs = Regex.Matches(await site.GetText(url), "<input type=\"file\"[^>]*>");
			Assert.NotEmpty(inputs);
			Assert.All(inputs, i => Assert.Contains("onchange=\"ew_SelectReplace(this)\"", i.Value));
		}
	}

	[Fact]
	public async Task RemovedAddressFileIsNoLongerDownloaded()
	{
		var name = Unique("x");
		var id = Db.Scalar($"INSERT INTO ExcelFiles (ExcelFilesDescription, ExcelFilesName, ExcelFilesType, ExcelFilesContent) VALUES ('{name}', '{name}.csv', 'text/csv', '{name}'); SELECT LAST_INSERT_ID()");
		using var site = await SignIn();
		// With ax_ExcelFilesName set to 2, the save is expected to clear the name, type and
		// content together.
		await Submit(site, "ExcelFilesedit.aspx?ExcelFilesID=" + id, ("ax_ExcelFilesName", "2"));
		Assert.Equal("1\t1\t1", Db.Scalar($"SELECT ExcelFilesName IS NULL, ExcelFilesType IS NULL, ExcelFilesContent IS NULL FROM ExcelFiles WHERE ExcelFilesID = {id}"));
		Assert.DoesNotContain(name, await site.GetText("ExcelFiles_ExcelFilesContent_bv.aspx?ExcelFilesID=" + id));
		// The closing quote in the pattern stops, for example, id 12 from matching a link to id
		// 123.
		Assert.DoesNotContain($"ExcelFiles_ExcelFilesContent_bv.aspx?ExcelFilesID={id}\"", await site.GetText("ExcelFileslist.aspx"));
	}
}
