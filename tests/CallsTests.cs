/*
 * Integration tests that run against the site and its database. Helpers insert customers, AG calls
 * and QC calls with unique names directly through Db, and Admin signs in through Site. The tests
 * then fetch list, preview, edit, export and voice-file pages and check the HTML, the final URLs,
 * the media types and the stored rows. Unique names keep each test's rows apart from other data,
 * so DoesNotContain checks show filtering rather than an empty table. Form posts are rebuilt from
 * the page's own inputs by FormFields and altered with With.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

public class CallsTests
{
	/// <summary>
	/// "c" followed by the first 12 hex digits of a new Guid, for example "c3f9a0b1c2d4e". Last
	/// names then always start with "Lc", which the template list filter relies on.
	/// </summary>
	static string Unique() => "c" + Guid.NewGuid().ToString("N").Substring(0, 12);

	// A customer with a unique first name; AG result 1 puts it among the quality calls, QC result 4 among the quality templates
	static string AddCustomer(string firstname, int agResult, int qcResult) =>
		Db.Scalar("INSERT INTO Customers (CustomersFirstname, CustomersLastname, CustomersPhoneNumber, CustomersAGResult, CustomersQCResult, CustomersVoiceFile, CustomersVoiceFile2) " +
			$"VALUES ('{firstname}', 'L{firstname}', '{firstname}', {agResult}, {qcResult}, 'v1{firstname}', 'v2{firstname}'); SELECT LAST_INSERT_ID()");

	/// <summary>
	/// Each AG call gets result 1 and fixed date and time values; the remarks carry the unique text
	/// that the tests search for.
	/// </summary>
	static void AddAgCall(string customer, string remarks) =>
		Db.Exec($"INSERT INTO AGCall (AGCallCustomer, AGCallResult, AGCallDate, AGCallTime, AGCallRemarks) VALUES ({customer}, 1, 20260105, 101500, '{remarks}')");

	/// <summary>
	/// QC calls get result 4 and voice-file names built from the remarks. LAST_INSERT_ID returns
	/// the new QCCall ID.
	/// </summary>
	static string AddQcCall(string customer, string remarks) =>
		Db.Scalar($"INSERT INTO QCCall (QCCallCustomer, QCCallResult, QCCallDate, QCCallRemarks, QCCallVoiceFile, QCCallVoiceFile2) VALUES ({customer}, 4, 20260106, '{remarks}', 'q1{remarks}', 'q2{remarks}'); SELECT LAST_INSERT_ID()");

	/// <summary>
	/// The caller owns the returned Site and disposes it with using.
	/// </summary>
	static async Task<Site> Admin()
	{
		var site = new Site();
		await site.SignIn("admin", "master");
		return site;
	}

	// The inputs and selected options of a form, as the browser would post them
	static (string, string)[] FormFields(string page)
	{
		// Only hidden and text inputs whose type attribute comes first and whose name comes before
		// the value are matched; values are HTML-decoded before posting.
		var fields = Regex.Matches(page, "<input type=\"(?:hidden|text)\" name=\"([^\"]+)\"[^>]*?value=\"([^\"]*)\"")
			.Select(m => (m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value))).ToList();
		// Singleline lets a select span several lines; a select with no selected option posts an
		// empty value.
		foreach (Match m in Regex.Matches(page, "<select name=\"([^\"]+)\">(.*?)</select>", RegexOptions.Singleline)) {
			var sel = Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\" selected");
			fields.Add((m.Groups[1].Value, sel.Success ? WebUtility.HtmlDecode(sel.Groups[1].Value) : ""));
		}
		fields.Add(("a_x_CustomersVoiceFile", "1"));
		fields.Add(("a_x_CustomersVoiceFile2", "1"));
		return fields.ToArray();
	}

	/// <summary>
	/// Drops every field whose name appears in changes and appends the changes. For example,
	/// With([(a,1),(b,2)], (b,9),(c,3)) gives [(a,1),(b,9),(c,3)], so names the form lacks are
	/// added too.
	/// </summary>
	static (string, string)[] With((string, string)[] fields, params (string, string)[] changes) =>
		fields.Where(f => !changes.Any(c => c.Item1 == f.Item1)).Concat(changes).ToArray();

	[Fact]
	public async Task AgCallsAreListedUnderTheirCustomer()
	{
		// The second customer's call must not be listed, which shows that the list filters by the
		// master CustomersID.
		string name = Unique(), other = Unique();
		var customer = AddCustomer(name, 1, 0);
		AddAgCall(customer, "ag" + name);
		AddAgCall(AddCustomer(other, 1, 0), "ag" + other);
		using var site = await Admin();
		var page = await site.GetText($"AGCalllist.aspx?showmaster=Customers&CustomersID={customer}");
		Assert.Contains(name, page); // the master record
		Assert.Contains("ag" + name, page);
		Assert.DoesNotContain("ag" + other, page);
		Assert.DoesNotContain("Exception", page);
	}

	[Fact]
	public async Task AMissingMasterRecordIsReported()
	{
		using var site = await Admin();
		// A customer ID that matches nothing under the NeueVorlagen master must give the
		// no-records text.
		var r = await site.Get("AGCalllist.aspx?showmaster=NeueVorlagen&CustomersID=999999999");
		Assert.Contains("No records found", await r.Content.ReadAsStringAsync());
	}

	[Fact]
	public async Task AgCallListExportsOnlyTheRows()
	{
		string name = Unique();
		var customer = AddCustomer(name, 1, 0);
		AddAgCall(customer, "ag" + name);
		using var site = await Admin();
		(await site.Get($"AGCalllist.aspx?showmaster=Customers&CustomersID={customer}")).Dispose();
		// Each export format must come back with its own media type, contain the row, and contain
		// neither the menu nor an html element.
		foreach (var (export, type) in new[] { ("csv", "application/csv"), ("excel", "application/vnd.ms-excel"), ("word", "application/vnd.ms-word"), ("html", "text/html"), ("xml", "text/xml") }) {
			var r = await site.Get("AGCalllist.aspx?export=" + export);
			var body = await r.Content.ReadAsStringAsync();
			Assert.Equal(type, r.Content.Headers.ContentType.MediaType);
			Assert.Contains("ag" + name, body);
			Assert.DoesNotContain("ewMenu", body);
			Assert.DoesNotContain("<html", body);
		}
	}

	[Fact]
	public async Task QcCallsAreListedAndSearched()
	{
		string name = Unique(), other = Unique();
		var customer = AddCustomer(name, 1, 0);
		AddQcCall(customer, "qc" + name);
		AddQcCall(AddCustomer(other, 1, 0), "qc" + other);
		using var site = await Admin();
		var page = await site.GetText($"QCCalllist.aspx?showmaster=QualityCall&CustomersID={customer}");
		Assert.Contains(name, page);
		Assert.Contains("qc" + name, page);
		Assert.DoesNotContain("qc" + other, page);

		// After cmd=resetall, a filter on QCCallCustomer with operator "=" must still return only
		// this customer's QC call.
		page = await site.GetText($"QCCalllist.aspx?cmd=resetall&x_QCCallCustomer={customer}&z_QCCallCustomer==");
		Assert.Contains("qc" + name, page);
		Assert.DoesNotContain("qc" + other, page);
	}

	[Fact]
	public async Task AgAndQcCallsArePreviewedFromTheQualityCallList()
	{
		string name = Unique();
		var customer = AddCustomer(name, 1, 0);
		AddAgCall(customer, "ag" + name);
		AddQcCall(customer, "qc" + name);
		using var site = await Admin();
		var list = await site.GetText($"QualityCalllist.aspx?x_CustomersFirstname={name}&z_CustomersFirstname=LIKE");
		// Preview links carry an f parameter of uppercase hex digits, taken here from the first
		// match in the list.
		var ag = Regex.Match(list, "AGCallpreview\\.aspx\\?f=[0-9A-F]+").Value;
		var qc = Regex.Match(list, "QCCallpreview\\.aspx\\?f=[0-9A-F]+").Value;
		Assert.Contains("ag" + name, await site.GetText(ag));
		Assert.Contains("qc" + name, await site.GetText(qc));
	}

	[Fact]
	public async Task VoiceFilesAreServed()
	{
		string name = Unique();
		// QC result 4 also puts the customer among the quality templates, whose voice-file pages
		// are fetched below.
		var customer = AddCustomer(name, 1, 4);
		using var site = await Admin();
		// Both files uploaded on the customer's edit page (a phone number of its own: an AG-OK number is refused when already OK);
		// the QC call names the customer's files, as the QC history does
		var fields = With(FormFields(await site.GetText($"Customersedit.aspx?CustomersID={customer}")),
			("x_CustomersPhone", name), ("ax_CustomersVoiceFile", "3"), ("ax_CustomersVoiceFile2", "3"));
		var form = new MultipartFormDataContent();
		foreach (var (field, value) in fields)
			form.Add(new StringContent(value), field);
		form.Add(new StringContent("v1" + name), "x_CustomersVoiceFile", name + "1.wav");
		form.Add(new StringContent("v2" + name), "x_CustomersVoiceFile2", name + "2.wav");
		// A successful save ends on Customerslist.aspx after redirects.
		Assert.EndsWith("/Customerslist.aspx", Site.FinalUrl(await site.Post("Customersedit.aspx", form)));
		// LAST_INSERT_ID returns the new QCCallID used in the QCCall voice-file URLs below.
		var call = Db.Scalar($"INSERT INTO QCCall (QCCallCustomer, QCCallVoiceFile, QCCallVoiceFile2) SELECT CustomersID, CustomersVoiceFile, CustomersVoiceFile2 FROM Customers WHERE CustomersID = {customer}; SELECT LAST_INSERT_ID()");
		// each file is sent as the sound it is, not as an image
		async Task Sound(string url, string content) {
			var r = await site.Get(url);
			Assert.Equal(content, await r.Content.ReadAsStringAsync());
			Assert.Equal("audio/wav", r.Content.Headers.ContentType.MediaType);
		}
		await Sound($"QCCall_QCCallVoiceFile_bv.aspx?QCCallID={call}", "v1" + name);
		await Sound($"QCCall_QCCallVoiceFile2_bv.aspx?QCCallID={call}", "v2" + name);
		// The same two files must be served through each of the three table pages, all keyed by
		// CustomersID.
		foreach (var table in new[] { "Customers", "QualityCall", "QualityVorlagen" }) {
			await Sound($"{table}_CustomersVoiceFile_bv.aspx?CustomersID={customer}", "v1" + name);
			await Sound($"{table}_CustomersVoiceFile2_bv.aspx?CustomersID={customer}", "v2" + name);
		}
	}

	[Fact]
	public async Task QualityCallIsEditedFromItsList()
	{
		string name = Unique();
		var customer = AddCustomer(name, 1, 0);
		using var site = await Admin();
		var list = await site.GetText($"QualityCalllist.aspx?x_CustomersFirstname={name}&z_CustomersFirstname=LIKE");
		Assert.Contains($"QualityCalledit.aspx?CustomersID={customer}", list);

		var form = FormFields(await site.GetText($"QualityCalledit.aspx?CustomersID={customer}"));
		// Setting QC result 2 must update the customer, add one QCCall row with result 2, and show
		// QC-NE in the list.
		var r = await site.Post("QualityCalledit.aspx", With(form, ("x_CustomersQCResult", "2"), ("x_CustomersQCRemarks", "r" + name)));
		Assert.EndsWith("/QualityCalllist.aspx", Site.FinalUrl(r));
		Assert.Contains("Update succeeded", await r.Content.ReadAsStringAsync());
		// The expected value holds both selected columns joined by a tab, for example "2\trc…".
		Assert.Equal("2\tr" + name, Db.Scalar($"SELECT CustomersQCResult, CustomersQCRemarks FROM Customers WHERE CustomersID = {customer}"));
		Assert.Equal("1", Db.Scalar($"SELECT COUNT(*) FROM QCCall WHERE QCCallCustomer = {customer} AND QCCallResult = 2"));
		Assert.Contains("QC-NE", await site.GetText($"QualityCalllist.aspx?x_CustomersFirstname={name}&z_CustomersFirstname=LIKE"));
	}

	[Fact]
	public async Task QualityTemplateIsListedAndEdited()
	{
		string name = Unique(), done = Unique();
		var customer = AddCustomer(name, 1, 4);
		// A customer with QC result 1 must stay out of the template list, even though its last
		// name also starts with "Lc".
		AddCustomer(done, 1, 1);
		using var site = await Admin();
		// RecPerPage=all keeps paging from hiding the new template among older "Lc" rows.
		var list = await site.GetText("QualityVorlagenlist.aspx?x_CustomersLastname=Lc&z_CustomersLastname=LIKE&RecPerPage=all");
		Assert.Contains($"QualityVorlagenedit.aspx?CustomersID={customer}", list);
		Assert.DoesNotContain(done, list);

		var form = FormFields(await site.GetText($"QualityVorlagenedit.aspx?CustomersID={customer}"));
		var r = await site.Post("QualityVorlagenedit.aspx", With(form, ("x_CustomersQCRemarks", "r" + name)));
		Assert.DoesNotContain("Exception", await r.Content.ReadAsStringAsync());
		Assert.Equal("r" + name, Db.Scalar($"SELECT CustomersQCRemarks FROM Customers WHERE CustomersID = {customer}"));
	}

	[Fact]
	public async Task EditWithoutARecordReturnsToTheList()
	{
		using var site = await Admin();
		// An edit request for a missing ID must end on the list page with the no-records message.
		var r = await site.Get("QualityCalledit.aspx?CustomersID=999999999");
		Assert.EndsWith("/QualityCalllist.aspx", Site.FinalUrl(r));
		Assert.Contains("No records found", await r.Content.ReadAsStringAsync());
	}

	[Fact]
	public async Task AUserWithoutRightsIsRefused()
	{
		var user = Unique();
		// Next(100000, 900000) yields 100000 to 899999; the test expects this level to grant none
		// of the pages below.
		var level = new Random().Next(100000, 900000);
		var cc = Db.Scalar("INSERT INTO Callcenters (CallcentersName, CallcentersActive) VALUES ('T',1); SELECT LAST_INSERT_ID()");
		Db.Exec($"INSERT INTO Admins (AdminsUser, AdminsPass, AdminsLevel, AdminsActive, AdminsName, AdminsCallcenter) VALUES ('{user}', 'pw', {level}, 1, '{user}', {cc})");
		var remarks = Unique();
		var call = AddQcCall(AddCustomer(Unique(), 1, 0), remarks);
		using var site = new Site();
		await site.SignIn(user, "pw");
		// sent to the sign-in page (which sends a signed-in user on), never shown the rows
		foreach (var list in new[] { "AGCalllist.aspx", "QCCalllist.aspx", "QualityCalllist.aspx", "QualityVorlagenlist.aspx" })
			Assert.DoesNotContain("list.aspx?order=", await site.GetText(list));
		// The preview must answer with the permission message even for the f value 00.
		Assert.Contains("You do not have permission", await site.GetText("AGCallpreview.aspx?f=00"));
		var r = await site.Get($"QCCall_QCCallVoiceFile_bv.aspx?QCCallID={call}");
		// For a user without rights, the voice-file page returns an empty body.
		Assert.Equal("", await r.Content.ReadAsStringAsync());
	}
}
