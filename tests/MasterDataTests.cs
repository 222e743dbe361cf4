/*
 * Integration tests for the master-data pages: call centres, call types, campaigns, products, pay
 * amounts, banks, the histories and list exports, plus refusal of a user without rights. Most
 * tests sign in as admin and post the fields the add, edit and delete forms send: t for the table,
 * a_add, a_edit or a_delete for the action, and an x_ field per column. They then check the URL
 * the response ended at, the text of its ewMessage span, and the stored row read back with
 * Db.Scalar. Names from a prefix and part of a GUID let each test find its own rows.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

public class MasterDataTests
{
	/// <summary>
	/// Prefix plus 12 hex digits of a new GUID; some tests upper-case it because the program stores
	/// or shows that name upper-cased.
	/// </summary>
	static string NewName(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 12);

	/// <summary>
	/// Returns a new Site signed in as admin; the caller disposes it.
	/// </summary>
	static async Task<Site> Admin()
	{
		var site = new Site();
		await site.SignIn("admin", "master");
		return site;
	}

	/// <summary>
	/// Awaits the request, reads the body, and returns it with the URL the response ended at; the
	/// response is disposed on return, so only these two values survive.
	/// </summary>
	static async Task<(string Url, string Text)> Send(Task<HttpResponseMessage> request)
	{
		using var r = await request;
		return (Site.FinalUrl(r), await r.Content.ReadAsStringAsync());
	}

	/// <summary>
	/// Returns the text of the first ewMessage span, or an empty string when the page has none, so
	/// Assert.Equal fails by comparing text rather than throwing.
	/// </summary>
	static string Message(string page)
	{
		var m = System.Text.RegularExpressions.Regex.Match(page, "class=\"ewMessage\">(.*?)</span>");
		return m.Success ? m.Groups[1].Value : "";
	}

	[Fact]
	public async Task CallCentreAddCreatesItsAdministratorAndLinksThem()
	{
		using var site = await Admin();
		// with the parent chosen, and left on "please select"
		foreach (var parent in new[] { "1", "" }) {
			var name = NewName("cc");
			// A successful add redirects to the list page, whose message begins by saying the
			// centre and its administrator were added.
			var r = await Send(site.Post("Callcentersadd.aspx", ("t", "Callcenters"), ("a_add", "A"), ("x_CallcentersActive", "1"),
				("x_CallcentersParentID", parent), ("x_CallcentersName", name), ("x_CallcentersPhone", "0301234")));
			Assert.EndsWith("/Callcenterslist.aspx", r.Url);
			Assert.StartsWith("Call centre and its administrator added", Message(r.Text));

			// The centre is found by its upper-cased name, the form it is stored in; the
			// administrator's login is the name as typed with "admin" appended.
			var id = Db.Scalar($"SELECT CallcentersID FROM Callcenters WHERE CallcentersName = '{name.ToUpper()}'");
			var admin = Db.Scalar($"SELECT AdminsID FROM Admins WHERE AdminsUser = '{name}admin'");
			Assert.NotEqual("", admin);
			// The two rows must point at each other: the centre's CallcentersAdmin holds the
			// administrator's id, and the administrator's AdminsCallcenter holds the centre's id.
			Assert.Equal(admin, Db.Scalar($"SELECT CallcentersAdmin FROM Callcenters WHERE CallcentersID = {id}"));
			Assert.Equal(id, Db.Scalar($"SELECT AdminsCallcenter FROM Admins WHERE AdminsID = {admin}"));
			// Several columns come back joined by tabs; the administrator's name is the
			// upper-cased centre name plus " ADMIN", with level 1 and active set.
			Assert.Equal($"{name.ToUpper()} ADMIN\t1\t1", Db.Scalar($"SELECT AdminsName, AdminsLevel, AdminsActive FROM Admins WHERE AdminsID = {admin}"));
		}
	}

	[Fact]
	public async Task CallCentreAddLinksTheChosenProducts()
	{
		var name = NewName("cc");
		// A product already linked to call centre 1 through the comma-separated
		// ProductsCallcenters text.
		var product = Db.Scalar("INSERT INTO Products (ProductsName, ProductsActive, ProductsCallcenters) VALUES ('" + NewName("pr") + "', 1, '1'); SELECT LAST_INSERT_ID()");
		using var site = await Admin();
		await Send(site.Post("Callcentersadd.aspx", ("t", "Callcenters"), ("a_add", "A"), ("x_CallcentersActive", "1"),
			("x_CallcentersParentID", "1"), ("x_CallcentersName", name), ("x_CallcentersProduct", product)));
		var id = Db.Scalar($"SELECT CallcentersID FROM Callcenters WHERE CallcentersName = '{name.ToUpper()}'");
		// Choosing the product while adding a centre appends the new id to that list, so "1"
		// becomes "1," followed by the id.
		Assert.Equal("1," + id, Db.Scalar($"SELECT ProductsCallcenters FROM Products WHERE ProductsID = {product}"));
	}

	[Fact]
	public async Task CallCentreAddRefusesADuplicateName()
	{
		// The existing row is stored upper-cased, the form the add page stores names in, so the
		// posted name collides with it.
		var name = NewName("CC").ToUpper();
		Db.Exec($"INSERT INTO Callcenters (CallcentersName, CallcentersActive) VALUES ('{name}', 1)");
		using var site = await Admin();
		var r = await Send(site.Post("Callcentersadd.aspx", ("t", "Callcenters"), ("a_add", "A"), ("x_CallcentersActive", "1"),
			("x_CallcentersParentID", "1"), ("x_CallcentersName", name)));
		// A refused add stays on the add page, names the column and value in its message, and
		// leaves one row with that name.
		Assert.EndsWith("/Callcentersadd.aspx", r.Url);
		Assert.Equal($"Duplicate value for CallcentersName: {name}", Message(r.Text));
		Assert.Equal("1", Db.Scalar($"SELECT COUNT(*) FROM Callcenters WHERE CallcentersName = '{name}'"));
	}

	[Fact]
	public async Task CallCentreEditAndView()
	{
		var name = NewName("CC").ToUpper();
		var id = Db.Scalar($"INSERT INTO Callcenters (CallcentersName, CallcentersActive, CallcentersParentID) VALUES ('{name}', 1, 1); SELECT LAST_INSERT_ID()");
		using var site = await Admin();
		// The edit page comes back with the stored name filled into its input.
		Assert.Contains($"value=\"{name}\"", await site.GetText($"Callcentersedit.aspx?CallcentersID={id}"));

		// A successful edit redirects to the list with Update succeeded, and the person is stored
		// in the case it was posted in.
		var r = await Send(site.Post("Callcentersedit.aspx", ("t", "Callcenters"), ("a_edit", "U"), ("x_CallcentersID", id),
			("x_CallcentersActive", "1"), ("x_CallcentersParentID", "1"), ("x_CallcentersName", name), ("x_CallcentersPerson", "anna")));
		Assert.EndsWith("/Callcenterslist.aspx", r.Url);
		Assert.Equal("Update succeeded", Message(r.Text));
		Assert.Equal("anna", Db.Scalar($"SELECT CallcentersPerson FROM Callcenters WHERE CallcentersID = {id}"));

		var view = await site.GetText($"Callcentersview.aspx?CallcentersID={id}");
		Assert.Contains($"<td>{name}</td>", view);
		// The view page shows the person upper-cased, although the stored value kept its case.
		Assert.Contains("<td>ANNA</td>", view);
	}

	[Fact]
	public async Task CallCentreListSearchesByName()
	{
		var name = NewName("CC").ToUpper();
		var id = Db.Scalar($"INSERT INTO Callcenters (CallcentersName, CallcentersActive) VALUES ('{name}', 1); SELECT LAST_INSERT_ID()");
		using var site = await Admin();
		// cmd=reset clears any search kept from earlier requests, so the new centre shows in the
		// full list with its view and edit links.
		var all = await site.GetText("Callcenterslist.aspx?cmd=reset");
		Assert.Contains($"Callcentersview.aspx?CallcentersID={id}\">{name}</a>", all);
		Assert.Contains($"Callcentersedit.aspx?CallcentersID={id}\"", all);

		// A LIKE search on the unique name must leave exactly one view link with text; [^<] skips
		// view links whose text starts with a tag.
		var found = await site.GetText($"Callcenterslist.aspx?z_CallcentersName=LIKE&x_CallcentersName={name}");
		Assert.Contains(name, found);
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(found, "Callcentersview\\.aspx\\?CallcentersID=\\d+\">[^<]"));
	}

	[Fact]
	public async Task ListExportsSendOnlyTheRows()
	{
		var name = NewName("cp");
		Db.Exec($"INSERT INTO Campaigns (CampaignsName, CampaignsActive) VALUES ('{name}', 1)");
		using var site = await Admin();
		// The search is kept between requests; each export below sends only the row it found.
		await site.GetText($"Campaignslist.aspx?z_CampaignsName=LIKE&x_CampaignsName={name}");

		using (var csv = await site.Get("Campaignslist.aspx?export=csv")) {
			// The CSV is sent as an attachment named after the table.
			Assert.Equal("attachment; filename=Campaigns.csv", csv.Content.Headers.ContentDisposition.ToString());
			// A leading byte-order mark and the trailing line break are removed before splitting
			// on CRLF, which leaves the header and exactly one data row.
			var lines = (await csv.Content.ReadAsStringAsync()).TrimStart('\uFEFF').Trim().Split("\r\n");
			Assert.Equal("\"CampaignsID\",\"CampaignsActive\",\"CampaignsName\",\"CampaignsAdmin\"", lines[0]);
			Assert.Equal(2, lines.Length);
			// The active flag is written as + in the CSV.
			Assert.Contains($"\"+\",\"{name}\"", lines[1]);
		}
		// The Excel export is an HTML table with the row's cells and no menu.
		using (var excel = await site.Get("Campaignslist.aspx?export=excel")) {
			Assert.Equal("application/vnd.ms-excel", excel.Content.Headers.ContentType.MediaType);
			var text = await excel.Content.ReadAsStringAsync();
			Assert.Contains($"<td>{name}</td>", text);
			Assert.DoesNotContain("ewMenu", text);
		}
		// The XML export also starts with a byte-order mark, trimmed before parsing; its root must
		// hold exactly one row element.
		var xml = System.Xml.Linq.XDocument.Parse((await site.GetText("Campaignslist.aspx?export=xml")).TrimStart('\uFEFF'));
		Assert.Equal(name, Assert.Single(xml.Root.Elements("row")).Element("CampaignsName").Value);
	}

	[Fact]
	public async Task CallTypesAddListEdit()
	{
		var type = NewName("ct");
		using var site = await Admin();
		// A successful add redirects to the list, whose body already holds the edit link for the
		// new id.
		var r = await Send(site.Post("CallTypesadd.aspx", ("t", "CallTypes"), ("a_add", "A"), ("x_CallTypesType", type)));
		Assert.EndsWith("/CallTypeslist.aspx", r.Url);
		var id = Db.Scalar($"SELECT CallTypesID FROM CallTypes WHERE CallTypesType = '{type}'");
		Assert.Contains($"CallTypesedit.aspx?CallTypesID={id}\"", r.Text);

		// The edit appends "x" to the type, and the stored value must match it.
		r = await Send(site.Post("CallTypesedit.aspx", ("t", "CallTypes"), ("a_edit", "U"), ("x_CallTypesID", id), ("x_CallTypesType", type + "x")));
		Assert.Equal("Update succeeded", Message(r.Text));
		Assert.Equal(type + "x", Db.Scalar($"SELECT CallTypesType FROM CallTypes WHERE CallTypesID = {id}"));
	}

	[Fact]
	public async Task CampaignsAddListDelete()
	{
		var name = NewName("cp");
		using var site = await Admin();
		// Add succeeded appears here without checking where the add redirected.
		var r = await Send(site.Post("Campaignsadd.aspx", ("t", "Campaigns"), ("a_add", "A"), ("x_CampaignsActive", "1"), ("x_CampaignsName", name)));
		Assert.Equal("Add succeeded", Message(r.Text));
		var id = Db.Scalar($"SELECT CampaignsID FROM Campaigns WHERE CampaignsName = '{name}'");
		var list = await site.GetText($"Campaignslist.aspx?z_CampaignsName=LIKE&x_CampaignsName={name}");
		Assert.Contains($"Campaignsdelete.aspx?CampaignsID={id}\"", list);
		// Each list request with AllowedNe writes that value into FreeOnly of FreePlusNe, first 1
		// and then 0, read back after each request.
		foreach (var free in new[] { "1", "0" }) {
			await site.GetText("Campaignslist.aspx?AllowedNe=" + free);
			Assert.Equal(free, Db.Scalar("SELECT FreeOnly FROM FreePlusNe"));
		}

		// The delete page confirms with a key_m field holding the id; posting that key with
		// a_delete removes the row.
		Assert.Contains($"name=\"key_m\" value=\"{id}\"", await site.GetText($"Campaignsdelete.aspx?CampaignsID={id}"));
		r = await Send(site.Post("Campaignsdelete.aspx", ("t", "Campaigns"), ("a_delete", "D"), ("key_m", id)));
		Assert.Equal("Delete succeeded", Message(r.Text));
		Assert.Equal("0", Db.Scalar($"SELECT COUNT(*) FROM Campaigns WHERE CampaignsID = {id}"));
	}

	[Fact]
	public async Task CampaignsAddRefusesADuplicateName()
	{
		var name = NewName("cp");
		Db.Exec($"INSERT INTO Campaigns (CampaignsName, CampaignsActive) VALUES ('{name}', 1)");
		using var site = await Admin();
		// As with call centres, a refused add stays on the add page and leaves one row with the
		// name.
		var r = await Send(site.Post("Campaignsadd.aspx", ("t", "Campaigns"), ("a_add", "A"), ("x_CampaignsActive", "1"), ("x_CampaignsName", name)));
		Assert.EndsWith("/Campaignsadd.aspx", r.Url);
		Assert.Equal($"Duplicate value for CampaignsName: {name}", Message(r.Text));
		Assert.Equal("1", Db.Scalar($"SELECT COUNT(*) FROM Campaigns WHERE CampaignsName = '{name}'"));
	}

	[Fact]
	public async Task ProductsAddListEdit()
	{
		var name = NewName("pr");
		// A new centre to link the product to through x_ProductsCallcenters.
		var cc = Db.Scalar($"INSERT INTO Callcenters (CallcentersName, CallcentersActive) VALUES ('{NewName("CC").ToUpper()}', 1); SELECT LAST_INSERT_ID()");
		using var site = await Admin();
		var r = await Send(site.Post("Productsadd.aspx", ("t", "Products"), ("a_add", "A"), ("x_ProductsActive", "1"), ("x_ProductsName", name),
			("x_ProductsCode", "c1"), ("x_ProductsPrice", "12.5"), ("x_ProductsCommission", "1.25"), ("x_ProductsCallcenters", cc)));
		Assert.EndsWith("/Productslist.aspx", r.Url);
		Assert.Equal("Add succeeded", Message(r.Text));
		var id = Db.Scalar($"SELECT ProductsID FROM Products WHERE ProductsName = '{name}'");
		// Price and commission are stored with two decimals, so 12.5 reads back as 12.50, and the
		// list returned after the add shows the name upper-cased.
		Assert.Equal($"12.50\t1.25\t{cc}", Db.Scalar($"SELECT ProductsPrice, ProductsCommission, ProductsCallcenters FROM Products WHERE ProductsID = {id}"));
		Assert.Contains($"<td>{name.ToUpper()}</td>", r.Text);

		// The edit switches the product off and changes code and price; 9 reads back as 9.00.
		r = await Send(site.Post("Productsedit.aspx", ("t", "Products"), ("a_edit", "U"), ("x_ProductsID", id), ("x_ProductsActive", "0"),
			("x_ProductsName", name), ("x_ProductsCode", "c2"), ("x_ProductsPrice", "9"), ("x_ProductsCommission", "2"), ("x_ProductsCallcenters", cc)));
		Assert.Equal("Update succeeded", Message(r.Text));
		Assert.Equal("0\tc2\t9.00", Db.Scalar($"SELECT ProductsActive, ProductsCode, ProductsPrice FROM Products WHERE ProductsID = {id}"));
	}

	[Fact]
	public async Task ProductHistoryListSearchesByCustomer()
	{
		// A random nine-digit customer number, so the = search matches only this history row.
		var customer = new Random().Next(100000000, 999999999);
		Db.Exec($"INSERT INTO ProductHistory (ProductHistoryCustomer, ProductHistoryCallcenter, ProductHistoryDate) VALUES ({customer}, 1, 20261201)");
		using var site = await Admin();
		var page = await site.GetText($"ProductHistorylist.aspx?z_ProductHistoryCustomer==&x_ProductHistoryCustomer={customer}");
		Assert.Contains($"<td>{customer}</td>", page);
		// The history date is stored as a yyyyMMdd number and listed in dd.MM.yyyy form.
		Assert.Contains("<td>01.12.2026</td>", page);
	}

	[Fact]
	public async Task PayAmountsAddListEdit()
	{
		// A fresh call type, so the new pay amount can be found by it alone.
		var type = Db.Scalar($"INSERT INTO CallTypes (CallTypesType) VALUES ('{NewName("ct")}'); SELECT LAST_INSERT_ID()");
		// A random price ending in .25; the edit posts another ending in .75, so the read-back
		// proves the price was changed.
		var price = new Random().Next(100000, 999999) + ".25";
		using var site = await Admin();
		var r = await Send(site.Post("PayAmountsadd.aspx", ("t", "PayAmounts"), ("a_add", "A"), ("x_PayActive", "1"), ("x_PayPrice", price), ("x_PayCallTypes", type)));
		Assert.EndsWith("/PayAmountslist.aspx", r.Url);
		Assert.Equal("Add succeeded", Message(r.Text));
		var id = Db.Scalar($"SELECT PayAmountsID FROM PayAmounts WHERE PayCallTypes = '{type}'");
		Assert.Contains($"PayAmountsedit.aspx?PayAmountsID={id}\"", r.Text);

		var newPrice = new Random().Next(100000, 999999) + ".75";
		r = await Send(site.Post("PayAmountsedit.aspx", ("t", "PayAmounts"), ("a_edit", "U"), ("x_PayAmountsID", id), ("x_PayActive", "0"), ("x_PayPrice", newPrice), ("x_PayCallTypes", type)));
		Assert.Equal("Update succeeded", Message(r.Text));
		// Active set to 0 and the new price reads back exactly as posted, tab-separated.
		Assert.Equal("0\t" + newPrice, Db.Scalar($"SELECT PayActive, PayPrice FROM PayAmounts WHERE PayAmountsID = {id}"));
	}

	[Fact]
	public async Task BankAdd()
	{
		var name = NewName("bk");
		using var site = await Admin();
		// The add page offers the bank name input.
		Assert.Contains("name=\"x_BanksName\"", await site.GetText("Banksadd.aspx"));
		// the page returns to Bankslist.aspx, which is not part of the program
		await Send(site.Post("Banksadd.aspx", ("t", "Banks"), ("a_add", "A"), ("x_BanksName", name)));
		// Only the stored row is checked, since the add redirects to a page outside the program.
		Assert.Equal("1", Db.Scalar($"SELECT COUNT(*) FROM Banks WHERE BanksName = '{name}'"));
	}

	[Fact]
	public async Task BankHistoryListSearchesByReason()
	{
		var reason = NewName("rs");
		var bank = NewName("bk");
		var id = Db.Scalar($"INSERT INTO Banks (BanksName) VALUES ('{bank}'); SELECT LAST_INSERT_ID()");
		// A history row for the new bank, with a unique reason to search by.
		Db.Exec($"INSERT INTO BankHistory (BankHistoryCustomer, BankHistoryBank, BankHistoryStatus, BankHistoryReason, BankHistoryAGDate) VALUES (1, {id}, 1, '{reason}', 20261201)");
		using var site = await Admin();
		var page = await site.GetText($"BankHistorylist.aspx?z_BankHistoryReason=LIKE&x_BankHistoryReason={reason}");
		Assert.Contains($"<td>{reason.ToUpper()}</td>", page);
		// The list shows the reason and the joined bank name, both upper-cased.
		Assert.Contains($"<td>{bank.ToUpper()}</td>", page);
	}

	[Fact]
	public async Task UserWithoutRightsIsRefused()
	{
		var user = NewName("u");
		// A fresh level id; no permissions are inserted for it, so this user holds none.
		var level = new Random().Next(1000000, 9999999);
		Db.Exec($"INSERT INTO UserLevels (UserLevelID, UserLevelName) VALUES ({level}, '{user}')");
		var cc = Db.Scalar($"INSERT INTO Callcenters (CallcentersName, CallcentersActive) VALUES ('{NewName("CC").ToUpper()}', 1); SELECT LAST_INSERT_ID()");
		Db.Exec("INSERT INTO Admins (AdminsUser, AdminsPass, AdminsLevel, AdminsActive, AdminsName, AdminsCallcenter) " +
			$"VALUES ('{user}', 'secret', {level}, 1, '{user}', {cc})");
		var name = NewName("CC").ToUpper();
		// redirects are read one by one: the sign-in page sends a signed-in user back to the page it came from
		var handler = new HttpClientHandler { CookieContainer = new System.Net.CookieContainer(), AllowAutoRedirect = false };
		// The base address comes from SITE_URL when that variable is set.
		using var client = new HttpClient(handler) { BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/") };
		(await client.PostAsync("login.aspx", new FormUrlEncodedContent(new[] { KeyValuePair.Create("Username", user), KeyValuePair.Create("Password", "secret") }))).Dispose();
		// Opening the list redirects to the sign-in page.
		using (var list = await client.GetAsync("Callcenterslist.aspx"))
			Assert.Equal("/login.aspx", list.Headers.Location.OriginalString);
		// The add is refused with a redirect to the list, and no centre with the name is stored;
		// the campaign add below behaves the same.
		using (var add = await client.PostAsync("Callcentersadd.aspx", new FormUrlEncodedContent(new[] {
			KeyValuePair.Create("t", "Callcenters"), KeyValuePair.Create("a_add", "A"), KeyValuePair.Create("x_CallcentersName", name) })))
			Assert.Equal("/Callcenterslist.aspx", add.Headers.Location.OriginalString);
		Assert.Equal("0", Db.Scalar($"SELECT COUNT(*) FROM Callcenters WHERE CallcentersName = '{name}'"));
		using (var add = await client.PostAsync("Campaignsadd.aspx", new FormUrlEncodedContent(new[] {
			KeyValuePair.Create("t", "Campaigns"), KeyValuePair.Create("a_add", "A"), KeyValuePair.Create("x_CampaignsName", name) })))
			Assert.Equal("/Campaignslist.aspx", add.Headers.Location.OriginalString);
		Assert.Equal("0", Db.Scalar($"SELECT COUNT(*) FROM Campaigns WHERE CampaignsName = '{name}'"));
	}
}
