/*
 * Integration tests for the program's list pages: search forms, exports, transfer back, inline
 * rename, report rows and footer, and the QC preview. Each test seeds rows straight into the
 * database with Db, signs in as admin through Site, and reads the returned HTML with regular
 * expressions. Names built from part of a GUID let a test find its own rows among rows other tests
 * leave behind. Form, With and Query rebuild what a browser would submit: Form scrapes a rendered
 * form's fields, With overrides some of them, and Query encodes the result for a GET.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

public class ListViewsTests
{
	/// <summary>
	/// Returns "w" plus the first 12 hex digits of a new GUID in N format, 13 characters in all;
	/// the letter prefix means the value never starts with a digit.
	/// </summary>
	static string Unique() => "w" + Guid.NewGuid().ToString("N").Substring(0, 12);

	/// <summary>
	/// Appends LAST_INSERT_ID() to the same batch so Db.Scalar returns the new row's auto-increment
	/// key as a string; MySQL keeps that id per connection, so both statements must go in this one
	/// call.
	/// </summary>
	static string Insert(string sql) => Db.Scalar(sql + "; SELECT LAST_INSERT_ID()");

	/// <summary>
	/// Yesterday is one calendar day before Today; Range searches from Yesterday to Today, so rows
	/// seeded on either day fall inside it.
	/// </summary>
	static readonly DateTime Today = DateTime.Today, Yesterday = DateTime.Today.AddDays(-1);

	/// <summary>
	/// Date as an eight-digit yyyyMMdd number, the form written unquoted into the AGCall and QCCall
	/// date columns.
	/// </summary>
	static string Num(DateTime d) => d.ToString("yyyyMMdd");

	/// <summary>
	/// Date in day.month.year form with dots, the form the pages show in cells and accept in search
	/// fields.
	/// </summary>
	static string Shown(DateTime d) => d.ToString("dd.MM.yyyy");

	/// <summary>
	/// Returns a new Site already signed in as admin; the caller owns it and disposes it with
	/// using.
	/// </summary>
	static async Task<Site> Admin()
	{
		var site = new Site();
		await site.SignIn("admin", "master");
		return site;
	}

	// What the browser sends for the form that holds the marker: its inputs and the chosen option of each select
	static List<(string, string)> Form(string html, string marker)
	{
		// The lazy match with Singleline ends each form at its nearest </form>; First throws when
		// no form holds the marker, which fails the test.
		var form = Regex.Matches(html, "<form.*?</form>", RegexOptions.Singleline).Select(m => m.Value).First(f => f.Contains(marker));
		var fields = new List<(string, string)>();
		// Only hidden and text inputs are picked up, and only when type comes first and value
		// follows name; values are HTML-decoded so Query can encode them again for the URL.
		foreach (Match m in Regex.Matches(form, "<input type=\"(?:hidden|text)\" name=\"([^\"]+)\"[^>]*?value=\"([^\"]*)\""))
			fields.Add((m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value)));
		// Each select adds the value of its selected option; a select with no selected option adds
		// an empty string, because a failed Match yields an empty group.
		foreach (Match m in Regex.Matches(form, "<select name=\"([^\"]+)\">(.*?)</select>", RegexOptions.Singleline))
			fields.Add((m.Groups[1].Value, WebUtility.HtmlDecode(Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\" selected").Groups[1].Value)));
		return fields;
	}

	/// <summary>
	/// Drops every field whose name appears in values, then appends values at the end; e.g.
	/// [(a,1),(b,2)] with (b,9) gives [(a,1),(b,9)].
	/// </summary>
	static (string, string)[] With(List<(string, string)> fields, params (string, string)[] values) =>
		fields.Where(f => !values.Any(v => v.Item1 == f.Item1)).Concat(values).ToArray();

	/// <summary>
	/// Builds a query string without the leading "?"; only values are escaped, so an &amp; in a
	/// value goes out as %26.
	/// </summary>
	static string Query(IEnumerable<(string, string)> fields) => string.Join("&", fields.Select(f => f.Item1 + "=" + Uri.EscapeDataString(f.Item2)));

	// The rows of the list table
	static List<string> Rows(string html) =>
		Regex.Matches(html, "<tr>(.*?)</tr>", RegexOptions.Singleline).Select(m => m.Groups[1].Value).ToList();

	// The cells of the list's footer
	static string[] Footer(string html) =>
		Regex.Matches(Regex.Match(html, "<tr class=\"ewTableFooter\">(.*?)</tr>", RegexOptions.Singleline).Groups[1].Value, "<td>(.*?)</td>").Select(m => m.Groups[1].Value).ToArray();

	/// <summary>
	/// The first name also serves as phone number; cc and campaign are written unquoted, so they
	/// must be numeric strings, and "0" is the call centre the pool tests use.
	/// </summary>
	static string AddCustomer(string first, string cc, string last = "L", string campaign = "0") =>
		Insert("INSERT INTO Customers (CustomersFirstname, CustomersLastname, CustomersPhoneNumber, CustomersCallcenter, CustomersCampaign, CustomersProduct) " +
			$"VALUES ('{first}', '{last}', '{first}', {cc}, {campaign}, '')");

	/// <summary>
	/// Inserts an active call centre with a unique name under parent 1 and returns its id.
	/// </summary>
	static string AddCallcenter() => Insert($"INSERT INTO Callcenters (CallcentersName, CallcentersActive, CallcentersParentID) VALUES ('{Unique()}', 1, 1)");

	static (string id, string name) AddNamed(string sql)
	{
		var name = Unique();
		return (Insert(sql.Replace("@name", name)), name);
	}

	/// <summary>
	/// The tests here pass level 5 for agents and 3 for QC agents.
	/// </summary>
	static (string id, string name) AddStaff(int level, string cc) =>
		AddNamed($"INSERT INTO Admins (AdminsName, AdminsUser, AdminsPass, AdminsLevel, AdminsActive, AdminsCallcenter) VALUES ('@name', '@name', 'pw', {level}, 1, {cc})");

	static (string id, string name) AddCampaign() => AddNamed("INSERT INTO Campaigns (CampaignsName, CampaignsActive) VALUES ('@name', 1)");

	static void AddAgCall(string agent, string cc, string campaign, int result, DateTime date) =>
		Db.Exec($"INSERT INTO AGCall (AGCallAgent, AGCallCallcenter, AGCallCampaign, AGCallResult, AGCallDate) VALUES ({agent}, {cc}, {campaign}, {result}, {Num(date)})");

	/// <summary>
	/// Search parameters for a BETWEEN filter on the field from Yesterday to Today, e.g. for
	/// AGCallDate:
	/// z_AGCallDate=BETWEEN&amp;x_AGCallDate=&lt;yesterday&gt;&amp;y_AGCallDate=&lt;today&gt;, both
	/// in dd.MM.yyyy.
	/// </summary>
	static string Range(string field) => $"z_{field}=BETWEEN&x_{field}={Shown(Yesterday)}&y_{field}={Shown(Today)}";

	[Fact]
	public async Task CustomersListExportsTheRowsOfItsSearch()
	{
		string name = Unique(), other = Unique();
		AddCustomer(name, "0");
		AddCustomer(other, "0");
		using var site = await Admin();
		// Starts from the page's own search form so its other fields go out with their rendered
		// values.
		var search = Form(await site.GetText("Customerslist.aspx"), "x_CustomersFirstname");
		var list = await site.GetText("Customerslist.aspx?" + Query(With(search, ("x_CustomersFirstname", name))));

		// The regex only accepts hrefs that end right after export=<word>, so no export link
		// carries search values; each export must rebuild the filter from the search made just
		// before.
		var links = Regex.Matches(list, "href=\"(Customerslist\\.aspx\\?export=\\w+)\"").Select(m => m.Groups[1].Value).ToList();
		// Five export links are expected; each body must hold the searched customer, not the other
		// one, and no form markup.
		Assert.Equal(5, links.Count);
		foreach (var link in links) {
			var body = await site.GetText(link);
			Assert.Contains(name, body, StringComparison.OrdinalIgnoreCase);
			Assert.DoesNotContain(other, body, StringComparison.OrdinalIgnoreCase);
			Assert.DoesNotContain("<form", body);
		}
	}

	[Fact]
	public async Task TransferBackMovesOnlyTheCustomersOfTheSearch()
	{
		// A fresh call centre holds just the two customers made here, so the search cannot reach
		// anyone else's rows.
		var cc = AddCallcenter();
		string last = Unique();
		var other = AddCustomer(Unique(), cc);
		var found = AddCustomer(Unique(), cc, last);
		using var site = await Admin();
		var search = Form(await site.GetText("TransferBacklist.aspx"), "x_CustomersLastname");
		// Filters on both the call centre and the unique last name, so only the found customer is
		// listed.
		var list = await site.GetText("TransferBacklist.aspx?" + Query(With(search, ("x_CustomersCallcenter", cc), ("x_CustomersLastname", last))));

		// Submits the form holding the Transfer button as the filtered list rendered it; one
		// transfer succeeds, the found customer's call centre becomes 0, and the other keeps cc.
		var page = await site.GetText("TransferBacklist.aspx?" + Query(Form(list, "name=\"Transfer\"")));
		Assert.Contains("1 Transfer succeeded", page);
		Assert.Equal("0", Db.Scalar($"SELECT CustomersCallcenter FROM Customers WHERE CustomersID = {found}"));
		Assert.Equal(cc, Db.Scalar($"SELECT CustomersCallcenter FROM Customers WHERE CustomersID = {other}"));
	}

	[Fact]
	public async Task UserLevelIsRenamedInline()
	{
		// Random.Next excludes its upper bound, so the id lies in 100000..999998.
		var id = new Random().Next(100000, 999999).ToString();
		var name = Unique();
		Db.Exec($"INSERT INTO UserLevels (UserLevelID, UserLevelName) VALUES ({id}, '{name}')");
		using var site = await Admin();
		var list = await site.GetText("UserLevelslist.aspx");
		// Neither user-level list offers sort links.
		Assert.DoesNotContain("?order=", list);
		Assert.DoesNotContain("?order=", await site.GetText("UserLevelPermissionslist.aspx"));

		// The edit link opens the same list page in edit mode for this level's row.
		var edit = Regex.Match(list, $"href=\"(UserLevelslist\\.aspx\\?a=edit&UserLevelID={id})").Groups[1].Value;
		// fUserLevelslist marks the list's inline-edit form; the edited row's fields carry the x1_
		// prefix, which With overrides with the new name.
		var form = Form(await site.GetText(edit), "fUserLevelslist");
		var r = await site.Post("UserLevelslist.aspx", With(form, ("x1_UserLevelName", "r" + name)));
		Assert.Contains("Update succeeded", await r.Content.ReadAsStringAsync());
		Assert.Equal("r" + name, Db.Scalar($"SELECT UserLevelName FROM UserLevels WHERE UserLevelID = {id}"));
	}

	[Fact]
	public async Task ReportsShowTheDayCampaignAndAgentOfEachRow()
	{
		var cc = AddCallcenter();
		var (c1, n1) = AddCampaign();
		var (c2, n2) = AddCampaign();
		var agent = AddStaff(5, cc);
		var second = AddStaff(5, cc);
		var qc = AddStaff(3, cc);
		// The agent has calls in campaign c1 on both days and in c2 today, and the second agent
		// has one today in c1, so each report must tell rows apart by day, campaign and agent.
		AddAgCall(agent.id, cc, c1, 1, Today);
		AddAgCall(agent.id, cc, c1, 1, Yesterday);
		AddAgCall(agent.id, cc, c2, 1, Today);
		AddAgCall(second.id, cc, c1, 1, Today);
		foreach (var day in new[] { Today, Yesterday })
			Db.Exec($"INSERT INTO QCCall (QCCallAgent, QCCallCallcenter, QCCallResult, QCCallDate) VALUES ({qc.id}, {cc}, 1, {Num(day)})");
		using var site = await Admin();

		// Agent names appear upper-cased in the rows; z_AdminsCallcenter=%3D is an encoded =
		// operator for the call-centre filter.
		var rows = Rows(await site.GetText($"CCAgentsCallslist.aspx?{Range("AGCallDate")}&z_AdminsCallcenter=%3D&x_AdminsCallcenter={cc}"));
		foreach (var (day, campaign) in new[] { (Today, n1), (Yesterday, n1), (Today, n2) })
			Assert.Contains(rows, r => r.Contains(agent.name.ToUpper()) && r.Contains(Shown(day)) && r.Contains(campaign));
		rows = Rows(await site.GetText($"QCAgentCallslist.aspx?{Range("QCCallDate")}&z_AdminsCallcenter=%3D&x_AdminsCallcenter={cc}"));
		foreach (var day in new[] { Today, Yesterday })
			Assert.Contains(rows, r => r.Contains(qc.name.ToUpper()) && r.Contains(Shown(day)));
		// The campaign report is filtered by campaign n1's name, so all three rows, one per agent
		// and day, must come from that campaign.
		rows = Rows(await site.GetText($"CampaignReportslist.aspx?{Range("AGCallDate")}&z_CampaignsName=%3D&x_CampaignsName={n1}"));
		foreach (var (who, day) in new[] { (agent.name, Today), (agent.name, Yesterday), (second.name, Today) })
			Assert.Contains(rows, r => r.Contains(who.ToUpper()) && r.Contains(Shown(day)));

		// The export uses the campaign search made just before and quotes each CSV field, as the
		// yesterday date shows.
		var csv = await site.GetText("CampaignReportslist.aspx?export=csv");
		Assert.Contains(second.name.ToUpper(), csv);
		Assert.Contains($"\"{Shown(Yesterday)}\"", csv);
	}

	[Fact]
	public async Task CampaignReportsFooterAddsOnlyTheCountsOfTheRows()
	{
		var cc = AddCallcenter();
		var (campaign, name) = AddCampaign();
		// Six customers of the campaign, three with call centre 0 and three with cc, so the footer
		// would show customer counts if it added them.
		foreach (var center in new[] { "0", "0", "0", cc, cc, cc })
			AddCustomer(Unique(), center, "L", campaign);
		var agent = AddStaff(5, cc);
		AddAgCall(agent.id, cc, campaign, 1, Today);
		AddAgCall(agent.id, cc, campaign, 2, Yesterday);
		AddAgCall(AddStaff(5, cc).id, cc, campaign, 1, Today);
		using var site = await Admin();

		// Two result-1 calls and one result-2 call fall within the range, so the OK and NE totals
		// must be 2 and 1.
		var footer = Footer(await site.GetText($"CampaignReportslist.aspx?{Range("AGCallDate")}&z_CampaignsName=%3D&x_CampaignsName={name}"));
		// AGCallCallcenter, CampaignsName, OK, NE, KI, FN, WV, QC, Unbe, Frei, Pool, Vert, Total
		Assert.Equal(new[] { "2", "1" }, footer.Skip(2).Take(2));
		// Skip(8).Take(5) covers Unbe, Frei, Pool, Vert and Total, which must be empty even though
		// six customers belong to the campaign.
		Assert.Equal(new[] { "", "", "", "", "" }, footer.Skip(8).Take(5));
	}

	[Fact]
	public async Task QcCallPreviewShowsTheRemarksAsStored()
	{
		var name = Unique();
		// Insert is not used here because the customer needs AG and QC results that AddCustomer
		// does not set.
		var customer = Insert($"INSERT INTO Customers (CustomersFirstname, CustomersLastname, CustomersPhoneNumber, CustomersAGResult, CustomersQCResult) VALUES ('{name}', 'L', '030', 1, 0)");
		using var site = await Admin();
		var form = Form(await site.GetText($"QualityCalledit.aspx?CustomersID={customer}"), "a_edit");
		// Saves the QC edit with result 2 and a remark holding an ampersand, starting from the
		// edit page's own form.
		await site.Post("QualityCalledit.aspx", With(form, ("x_CustomersQCResult", "2"), ("x_CustomersQCRemarks", "Tom & Jerry"), ("ax_CustomersVoiceFile", "1"), ("ax_CustomersVoiceFile2", "1")));

		var list = await site.GetText($"QualityCalllist.aspx?x_CustomersFirstname={name}&z_CustomersFirstname=LIKE");
		// The preview link carries an f= parameter of upper-case hex digits; the first one on the
		// filtered list is followed.
		var preview = await site.GetText(Regex.Match(list, "QCCallpreview\\.aspx\\?f=[0-9A-F]+").Value);
		// The stored ampersand must come back escaped exactly once.
		Assert.Contains("<td>Tom &amp; Jerry</td>", preview);
	}
}
