/*
 * Tests the customer pages and the list pages built on them by driving the running site over HTTP
 * and then checking the database directly. Each test creates its own rows with random names, and
 * its own call centre where a filter is involved, so other rows in the shared database don't
 * change its counts. Most tests use a Site signed in as admin. Tests that post multipart uploads
 * or need to see a redirect instead get their own HttpClient from Browser, which signs in by
 * posting login.aspx into a private cookie container. Assertions compare page text, the final URL
 * after redirects, or query results.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

public class CustomersTests
{
	/// <summary>
	/// The first ten hex digits of a fresh GUID, which is enough to keep names from different tests
	/// and runs apart in the shared database.
	/// </summary>
	static string Unique() => Guid.NewGuid().ToString("N").Substring(0, 10);

	static async Task<Site> Admin()
	{
		var site = new Site();
		await site.SignIn("admin", "master");
		return site;
	}

	// A call centre of its own, so that filters on it see only this test's customers
	static string AddCallcenter() =>
		Db.Scalar("INSERT INTO Callcenters (CallcentersName, CallcentersActive) VALUES ('cc5', 1); SELECT LAST_INSERT_ID()");

	/// <summary>
	/// Inserts a customer with SQL rather than through the site and returns its new id. The phone
	/// number defaults to the first name, so it is unique as well. The values go into the SQL text
	/// as they are, so callers pass only letters and digits.
	/// </summary>
	static string AddCustomer(string first, string cc, string campaign = "0", string phone = null) =>
		Db.Scalar("INSERT INTO Customers (CustomersFirstname, CustomersLastname, CustomersPhoneNumber, CustomersCallcenter, CustomersCampaign, CustomersProduct) " +
			$"VALUES ('{first}', 'L{first}', '{phone ?? first}', {cc}, {campaign}, ''); SELECT LAST_INSERT_ID()");

	/// <summary>
	/// The column argument can be any SQL expression, as the size-limit test does with IFNULL.
	/// </summary>
	static string Column(string id, string column) => Db.Scalar($"SELECT {column} FROM Customers WHERE CustomersID = {id}");

	// A browser of its own (multipart posts, redirects seen), signed in
	static async Task<HttpClient> Browser(string user = "admin", string password = "master", bool follow = true)
	{
		// Each client has its own cookie container, so its sign-in is separate from other
		// clients'. With follow set to false a test can see the 302 itself instead of the page it
		// leads to.
		var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = follow }) {
			// SITE_URL replaces the local default. The long timeout leaves room for the size-limit
			// test, which uploads about 40 MB.
			BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/"), Timeout = TimeSpan.FromMinutes(2) };
		(await client.PostAsync("login.aspx", new FormUrlEncodedContent(new[] {
			new System.Collections.Generic.KeyValuePair<string, string>("Username", user),
			new System.Collections.Generic.KeyValuePair<string, string>("Password", password) }))).Dispose();
		// The login response is disposed unread and nothing checks that sign-in worked, so a
		// failed login only shows up in later assertions.
		return client;
	}

	/// <summary>
	/// Sends only the key, the first name and the voice file as a multipart post, so a test can
	/// tell from the first name whether the whole save went through.
	/// </summary>
	static Task<HttpResponseMessage> PostEdit(HttpClient client, string id, string first, string file, byte[] data)
	{
		var form = new MultipartFormDataContent();
		form.Add(new StringContent("U"), "a_edit");
		form.Add(new StringContent(id), "x_CustomersID");
		form.Add(new StringContent(first), "x_CustomersFirstname");
		form.Add(new StringContent("3"), "ax_CustomersVoiceFile");
		form.Add(new ByteArrayContent(data), "x_CustomersVoiceFile", file);
		return client.PostAsync("Customersedit.aspx", form);
	}

	[Fact]
	public async Task ListFiltersByCallcentreSearchesAndPages()
	{
		var cc = AddCallcenter();
		var name = "n" + Unique();
		foreach (var i in new[] { 1, 2, 3 })
			AddCustomer(name + i, cc);
		// This customer has call centre 0, so neither the call-centre list nor the later searches
		// may show it.
		var other = AddCustomer(name + "x", "0");
		using var site = await Admin();

		// With RecPerPage=2 and three matching customers, the first page shows two of them and
		// offers a start=3 link to the third record.
		var page = await site.GetText($"Customerslist.aspx?showmaster=Callcenters&CallcentersID={cc}&RecPerPage=2");
		Assert.Contains(">CC5<", page);
		// The first name appears upper-cased in the page. All three names share the prefix, so
		// each shown row counts once.
		Assert.Equal(2, CountOf(page, ">" + name.ToUpper()));
		Assert.Contains("start=3", page);
		// The URL carries no filter here, so finding exactly one row shows that the list kept the
		// call-centre filter and the page size from the earlier request.
		page = await site.GetText("Customerslist.aspx?start=3");
		Assert.Equal(1, CountOf(page, ">" + name.ToUpper()));
		// a new search starts again on the first page
		page = await site.GetText($"Customerslist.aspx?x_CustomersFirstname={name}&z_CustomersFirstname=LIKE");
		Assert.Equal(2, CountOf(page, ">" + name.ToUpper()));

		// cmd=resetall drops the filters set so far. The LIKE search for name2 must then match the
		// second customer only.
		page = await site.GetText($"Customerslist.aspx?cmd=resetall&x_CustomersFirstname={name}2&z_CustomersFirstname=LIKE");
		Assert.Contains((name + "2").ToUpper(), page);
		Assert.DoesNotContain((name + "1").ToUpper(), page);
		Assert.DoesNotContain($"value=\"{other}\"", page);
	}

	/// <summary>
	/// Counts non-overlapping occurrences. For example, with text "a&gt;X b&gt;X" and part "&gt;X",
	/// removing the part shortens the text by 4, and 4 / 2 gives 2. part must not be empty, or the
	/// division fails.
	/// </summary>
	static int CountOf(string text, string part) => (text.Length - text.Replace(part, "").Length) / part.Length;

	[Fact]
	public async Task AddStoresCustomerAndRefusesDuplicatePhone()
	{
		var name = "a" + Unique();
		using var site = await Admin();
		// Area code and phone are posted separately, and the next assertion expects the stored
		// phone number to be the two joined.
		var r = await site.Post("Customersadd.aspx", ("a_add", "A"), ("x_CustomersFirstname", name), ("x_CustomersLastname", "Add"),
			("x_CustomersAreaCode", "0049"), ("x_CustomersPhone", name), ("x_CustomersCallType", "1"));
		Assert.EndsWith("/Customerslist.aspx", Site.FinalUrl(r));
		Assert.Equal("0049" + name, Db.Scalar($"SELECT CustomersPhoneNumber FROM Customers WHERE CustomersFirstname = '{name}'"));

		// refused whether or not the phone number field repeats area code and phone
		foreach (var number in new[] { "0049" + name, "" }) {
			r = await site.Post("Customersadd.aspx", ("a_add", "A"), ("x_CustomersFirstname", name + "b"),
				("x_CustomersPhoneNumber", number), ("x_CustomersAreaCode", "0049"), ("x_CustomersPhone", name));
			// A refused add stays on the add page instead of redirecting to the list.
			Assert.EndsWith("/Customersadd.aspx", Site.FinalUrl(r));
			Assert.Contains("Duplicate value for CustomersPhoneNumber", await r.Content.ReadAsStringAsync());
			// A count of zero proves the refusal inserted nothing.
			Assert.Equal("0", Db.Scalar($"SELECT COUNT(*) FROM Customers WHERE CustomersFirstname = '{name}b'"));
		}
	}

	[Fact]
	public async Task EditUploadsVoiceFileThatTheVoiceFilePageSends()
	{
		var id = AddCustomer("e" + Unique(), "0");
		var file = "v" + Unique() + ".wav";
		using var client = await Browser();
		Assert.Contains("Customersedit.aspx", await client.GetStringAsync($"Customersedit.aspx?CustomersID={id}"));

		var data = new byte[] { 82, 73, 70, 70 };
		var r = await PostEdit(client, id, "edited", file, data);
		Assert.EndsWith("/Customerslist.aspx", Site.FinalUrl(r));
		Assert.Equal("edited", Column(id, "CustomersFirstname"));
		// The column holds the file name as it was uploaded.
		Assert.Equal(file, Column(id, "CustomersVoiceFile"));

		// The column names the file in the upload folder; the voice-file page sends the uploaded bytes as an attachment
		r = await client.GetAsync($"Customers_CustomersVoiceFile_bv.aspx?CustomersID={id}");
		Assert.Equal("attachment", r.Content.Headers.ContentDisposition.DispositionType);
		Assert.Equal(data, await r.Content.ReadAsByteArrayAsync());
	}

	[Fact]
	public async Task EditRefusesVoiceFileOverSizeLimit()
	{
		var id = AddCustomer("s" + Unique(), "0");
		using var client = await Browser();
		// One byte more than the 40000000-byte limit that the expected message names.
		var r = await PostEdit(client, id, "tooBig", "big.wav", new byte[40000001]);
		Assert.EndsWith("/Customersedit.aspx", Site.FinalUrl(r));
		Assert.Contains("Max. file size (40000000 bytes) exceeded.", await r.Content.ReadAsStringAsync());
		// Neither the first name nor the file is stored, so the whole edit is refused, not just
		// the upload. IFNULL turns NULL into the text NULL so the string comparison can see it.
		Assert.NotEqual("tooBig", Column(id, "CustomersFirstname"));
		Assert.Equal("NULL", Column(id, "IFNULL(CustomersVoiceFile, 'NULL')"));
	}

	[Fact]
	public async Task DeleteShowsRowsAndDeletesConfirmed()
	{
		var name = "d" + Unique();
		var id = AddCustomer(name, "0");
		using var site = await Admin();
		var r = await site.Post("Customersdelete.aspx", ("a_delete", "I"), ("key_m", id));
		Assert.Contains(name.ToUpper(), await r.Content.ReadAsStringAsync());
		Assert.Equal("1", Db.Scalar($"SELECT COUNT(*) FROM Customers WHERE CustomersID = {id}"));

		r = await site.Post("Customersdelete.aspx", ("a_delete", "D"), ("key_m", id));
		Assert.EndsWith("/Customerslist.aspx", Site.FinalUrl(r));
		Assert.Equal("0", Db.Scalar($"SELECT COUNT(*) FROM Customers WHERE CustomersID = {id}"));
	}

	[Fact]
	public async Task SearchPageLeadsToFilteredList()
	{
		var name = "q" + Unique();
		AddCustomer(name, "0");
		AddCustomer(name + "other", "0");
		using var site = await Admin();
		// The = operator makes an exact match, which keeps out the longer name that starts with
		// the same text.
		var r = await site.Post("Customerssrch.aspx", ("a_search", "S"), ("x_CustomersFirstname", name), ("z_CustomersFirstname", "="));
		Assert.Equal("/Customerslist.aspx", Site.FinalUrl(r));
		var page = await r.Content.ReadAsStringAsync();
		Assert.Contains(">" + name.ToUpper() + "<", page);
		Assert.DoesNotContain((name + "other").ToUpper(), page);
	}

	[Fact]
	public async Task ExportListSendsOnlyRowsAsCsvAndExcel()
	{
		var cc = AddCallcenter();
		var name = "x" + Unique();
		AddCustomer(name, cc);
		using var site = await Admin();
		// This request sets the call-centre filter. The export requests below carry no filter and
		// are expected to reuse it, so the CSV holds just a header line and this customer.
		await site.GetText($"CustomersExportlist.aspx?x_CustomersCallcenter={cc}&z_CustomersCallcenter==");

		var r = await site.Get("CustomersExportlist.aspx?export=csv");
		Assert.Equal("CustomersExport.csv", r.Content.Headers.ContentDisposition.FileName);
		var lines = (await r.Content.ReadAsStringAsync()).Trim().Split('\n');
		Assert.Equal(2, lines.Length);
		// The BOM is trimmed because the file may begin with a byte order mark before the header.
		Assert.StartsWith("\"CustomersID\"", lines[0].TrimStart('\uFEFF'));
		Assert.Contains(name, lines[1]);

		r = await site.Get("CustomersExportlist.aspx?export=excel");
		Assert.Equal("application/vnd.ms-excel", r.Content.Headers.ContentType.MediaType);
		var sheet = await r.Content.ReadAsStringAsync();
		Assert.Contains(name, sheet);
		// The Excel export must contain only the rows, not the page menu.
		Assert.DoesNotContain("ewMenu", sheet);
	}

	[Fact]
	public async Task AddressPoolTransfersFoundCustomersToCallcentre()
	{
		var cc = AddCallcenter();
		// A random campaign number, so only this test's three customers share it.
		var campaign = new Random().Next(100000000, 2000000000).ToString();
		var ids = new[] { AddCustomer("p" + Unique(), "0", campaign), AddCustomer("p" + Unique(), "0", campaign), AddCustomer("p" + Unique(), "0", campaign) };
		using var site = await Admin();
		var page = await site.GetText($"AddressPoollist.aspx?x_CustomersCampaign={campaign}&z_CustomersCampaign==");
		// The transfer count field starts at the number of customers found.
		Assert.Contains("name=\"x_TransferCount\" value=\"3\"", page);

		// The c_ values set the target call centre and call type. The count of 2 moves only two of
		// the three customers found.
		page = await site.GetText($"AddressPoollist.aspx?Transfer=1&c_CustomersCallcenter={cc}&c_CustomersCallType=1&x_TransferCount=2");
		Assert.Contains("2 Transfer succeeded", page);
		Assert.Equal("2", Db.Scalar($"SELECT COUNT(*) FROM Customers WHERE CustomersCallcenter = {cc} AND CustomersCallType = 1 AND CustomersCampaign = {campaign}"));
		// The third customer remains in the pool, which is call centre 0.
		Assert.Equal("1", Db.Scalar($"SELECT COUNT(*) FROM Customers WHERE CustomersCallcenter = 0 AND CustomersCampaign = {campaign}"));
	}

	[Fact]
	public async Task TransferBackReturnsCustomersToPoolWithCount()
	{
		var cc = AddCallcenter();
		var free = AddCustomer("b" + Unique(), cc);
		var ok = AddCustomer("b" + Unique(), cc);
		// Only ok gets an AG result. The assertions expect only free to go back, even though the
		// count of 5 would allow more.
		Db.Exec($"UPDATE Customers SET CustomersAGResult = 1 WHERE CustomersID = {ok}");
		using var site = await Admin();
		var page = await site.GetText($"TransferBacklist.aspx?Transfer=1&x_CustomersCallcenter={cc}&z_CustomersCallcenter==&x_TransferCount=5");
		Assert.Contains("1 Transfer succeeded", page);
		Assert.Equal("0", Column(free, "CustomersCallcenter"));
		Assert.Equal(cc, Column(ok, "CustomersCallcenter"));
	}

	[Fact]
	public async Task AGOKCustomerAddInsertsCustomerAndCall()
	{
		var cc = AddCallcenter();
		var name = "g" + Unique();
		using var site = await Admin();
		await site.Post("AGOKKundenadd.aspx", ("a_add", "A"), ("x_CustomersCallcenter", cc), ("x_CustomersAGResult", "1"),
			("x_CustomersFirstname", name), ("x_CustomersAreaCode", "0049"), ("x_CustomersPhone", name), ("x_CustomersProduct", "1"));
		var id = Db.Scalar($"SELECT CustomersID FROM Customers WHERE CustomersFirstname = '{name}'");
		// The expected value joins the three columns with tabs. The page is expected to store
		// campaign -1 and the joined phone number.
		Assert.Equal("1\t-1\t0049" + name, Db.Scalar($"SELECT CustomersAGResult, CustomersCampaign, CustomersPhoneNumber FROM Customers WHERE CustomersID = {id}"));
		Assert.Equal("1", Db.Scalar($"SELECT COUNT(*) FROM AGCall WHERE AGCallCallcenter = {cc} AND AGCallResult = 1 AND AGCallProduct = '1'"));
	}

	[Fact]
	public async Task UserWithoutRightIsSentToLogin()
	{
		var user = "u" + Unique();
		var cc = AddCallcenter();
		// A level of its own, with no rights granted
		var level = new Random().Next(100000, 2000000000);
		Db.Exec($"INSERT INTO Admins (AdminsUser, AdminsPass, AdminsLevel, AdminsActive, AdminsName, AdminsCallcenter) VALUES ('{user}', 'pw', {level}, 1, '{user}', {cc})");
		// Redirects are not followed, so each response's 302 and its Location header can be
		// checked.
		using var client = await Browser(user, "pw", false);
		foreach (var url in new[] { "Customerslist.aspx", "AddressPoollist.aspx", "CustomersExportlist.aspx" }) {
			var r = await client.GetAsync(url);
			Assert.Equal(HttpStatusCode.Found, r.StatusCode);
			Assert.EndsWith("login.aspx", r.Headers.Location.ToString());
		}
	}
}
