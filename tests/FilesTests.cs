/*
 * Drives the address-file and blacklist pages of a running site over HTTP, then checks the outcome
 * both in the returned pages and directly in the database. Each test signs in with a
 * cookie-keeping HttpClient, uploads through a multipart form built from the table name, and reads
 * back the new row's key and stored name by its description. Descriptions, tags and call centre
 * names come from Unique, so rows left by other runs are not matched. The spreadsheet and bitmap
 * builders make small valid files in memory. The import tests seed a call centre admin and a
 * blacklisted number before calling the import page with the stored file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

// Address files, blacklist files, the blacklist, the imports and the file viewer
public class FilesTests
{
	/// <summary>
	/// The "N" format gives 32 hex digits without dashes, and only the first ten are kept, so
	/// Unique("af") yields "af" followed by ten hex characters; such values are safe to paste into
	/// the SQL strings below.
	/// </summary>
	static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

	// A phone number of its own: 0049301 and eight random digits
	static string Phone() => Random.Shared.Next(10000000, 99999999).ToString();

	// A browser signed in as the given user that can also post files
	static async Task<HttpClient> SignedIn(string user = "admin", string password = "master", bool redirects = true)
	{
		// The cookie container keeps the session cookie set by the login post, so later requests
		// count as signed in. Passing redirects as false lets a test read a redirect's Location
		// header instead of following it.
		var handler = new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = redirects };
		// Relative page names such as "login.aspx" resolve against this base, so a SITE_URL value
		// needs a trailing slash to keep its path. The two-minute timeout leaves room for the
		// import pages.
		var client = new HttpClient(handler) { BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/"), Timeout = TimeSpan.FromMinutes(2) };
		(await client.PostAsync("login.aspx", new FormUrlEncodedContent(new[] { KeyValuePair.Create("Username", user), KeyValuePair.Create("Password", password) }))).Dispose();
		// The login response is discarded unchecked; a failed sign-in shows only in later
		// requests.
		return client;
	}

	/// <summary>
	/// Signs in with the default user name and password of SignedIn.
	/// </summary>
	static Task<HttpClient> Admin() => SignedIn();

	// Posts a new file through ExcelFilesadd.aspx or BlacklistFilesadd.aspx
	static async Task<HttpResponseMessage> Upload(HttpClient client, string table, string description, string fileName, byte[] data)
	{
		// Field names are built from the table name, e.g. "ExcelFiles" gives
		// x_ExcelFilesDescription and x_ExcelFilesName, so one helper serves both ExcelFiles and
		// BlacklistFiles. The file part carries the given file name, and a_add "A" marks the post
		// as an add.
		var form = new MultipartFormDataContent {
			{ new StringContent(table), "t" },
			{ new StringContent("A"), "a_add" },
			{ new StringContent(description), "x_" + table + "Description" },
			{ new StringContent("01.02.2025"), "x_" + table + "Date" },
			{ new StringContent("-1"), "x_" + table + "Admin" },
			{ new ByteArrayContent(data), "x_" + table + "Name", fileName }
		};
		// Posts to e.g. ExcelFilesadd.aspx; when the client follows redirects, the response is the
		// page reached last.
		return await client.PostAsync(table + "add.aspx", form);
	}

	// Uploads a file and returns its row's key and stored name
	static async Task<(string id, string name)> AddFile(HttpClient client, string table, string description, string fileName, byte[] data)
	{
		(await Upload(client, table, description, fileName, data)).Dispose();
		// The row is found by its description, so every description must be unique in the table.
		// Key and name are joined with '|' and split again. The stored name is read back rather
		// than assumed, since the import pages and the viewer address the file by it.
		var row = Db.Scalar($"SELECT CONCAT({table}ID, '|', {table}Name) FROM {table} WHERE {table}Description = '{description}'").Split('|');
		return (row[0], row[1]);
	}

	// A call centre admin with a call centre of his own, as the address import expects
	static (string admin, string callcenter) CallcenterAdmin()
	{
		var name = Unique("cc");
		// LAST_INSERT_ID runs in the same batch as the insert, so it returns this admin's key.
		var admin = Db.Scalar($"INSERT INTO Admins (AdminsUser, AdminsName, AdminsLevel, AdminsActive) VALUES ('{name}', '{name}', 1, 1); SELECT LAST_INSERT_ID()");
		// The call centre points back at the new admin through CallcentersAdmin; its name equals
		// the admin's user name and is returned as the call centre name.
		Db.Exec($"INSERT INTO Callcenters (CallcentersName, CallcentersActive, CallcentersAdmin) VALUES ('{name}', 1, {admin})");
		return (admin, name);
	}

	// One address line with the 26 columns the import reads (the last one filled, or the CSV line ends early)
	static string[] Address(string first, string phone)
	{
		// Every cell starts as an empty string so the joined CSV line has all 26 fields.
		var row = new string[26];
		Array.Fill(row, "");
		// The import tests expect the prefix in index 11 and the number in index 12 to be stored
		// joined, e.g. "0049301" plus the eight digits; 01.02.1970 is expected back as 19700201
		// and 01.03.2024 as 20240301.
		row[2] = "Herr"; row[4] = first; row[5] = "Muster"; row[6] = "01.02.1970"; row[10] = "DE"; row[11] = "0049301"; row[12] = phone; row[25] = "01.03.2024";
		return row;
	}

	// A workbook with one sheet of text cells
	static byte[] Xlsx(params string[][] rows)
	{
		// Turns a zero-based column index into letters: 0 gives A, 25 gives Z, 26 gives Col(0) +
		// 'A' = "AA", and 52 gives Col(1) + 'A' = "BA".
		static string Col(int i) => i < 26 ? ((char)('A' + i)).ToString() : Col(i / 26 - 1) + (char)('A' + i % 26);
		// Cells are written as inline strings, so the package needs no shared-strings part.
		var sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
		for (int r = 0; r < rows.Length; r++) {
			sheet.Append($"<row r=\"{r + 1}\">");
			for (int c = 0; c < rows[r].Length; c++)
				sheet.Append($"<c r=\"{Col(c)}{r + 1}\" t=\"inlineStr\"><is><t>{WebUtility.HtmlEncode(rows[r][c])}</t></is></c>");
			sheet.Append("</row>");
		}
		sheet.Append("</sheetData></worksheet>");
		const string rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
		// Five parts make the smallest package used here: content types, the package relationship
		// to the workbook, the workbook naming one sheet by rId1, and the workbook relationship
		// mapping rId1 to sheet1.xml.
		var parts = new (string, string)[] {
			("[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>"),
			("_rels/.rels", $"<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"{rel}/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>"),
			("xl/workbook.xml", $"<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"{rel}\"><sheets><sheet name=\"Tabelle1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>"),
			("xl/_rels/workbook.xml.rels", $"<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"{rel}/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>"),
			("xl/worksheets/sheet1.xml", sheet.ToString())
		};
		using var ms = new MemoryStream();
		// The archive must be disposed before ToArray so its central directory is written;
		// disposing it also closes the memory stream, which ToArray still reads.
		using (var zip = new ZipArchive(ms, ZipArchiveMode.Create)) {
			foreach (var (name, text) in parts) {
				// Each writer is disposed before the next entry is created, since an archive in
				// Create mode allows only one open entry at a time.
				using var w = new StreamWriter(zip.CreateEntry(name).Open());
				w.Write(text);
			}
		}
		return ms.ToArray();
	}

	// A 24-bit bitmap of width x height
	static byte[] Bitmap(int width, int height)
	{
		// Each pixel row is padded up to a multiple of 4 bytes: width 40 gives 120 bytes, width 10
		// would give 32. For 40 by 20 the file is 54 + 120 * 20 = 2454 bytes.
		int stride = (width * 3 + 3) / 4 * 4, size = 54 + stride * height;
		var b = new byte[size];
		b[0] = (byte)'B'; b[1] = (byte)'M';
		// BitConverter writes in the machine's byte order, which matches BMP's little-endian
		// fields on little-endian hosts. Offsets: file size at 2, pixel data start 54 at 10, info
		// header size 40 at 14, width at 18, height at 22, one plane at 26, 24 bits per pixel at
		// 28.
		BitConverter.GetBytes(size).CopyTo(b, 2);
		BitConverter.GetBytes(54).CopyTo(b, 10);
		BitConverter.GetBytes(40).CopyTo(b, 14);
		BitConverter.GetBytes(width).CopyTo(b, 18);
		BitConverter.GetBytes(height).CopyTo(b, 22);
		BitConverter.GetBytes((short)1).CopyTo(b, 26);
		BitConverter.GetBytes((short)24).CopyTo(b, 28);
		// Every pixel byte is set to 0x80, a mid grey.
		for (int i = 54; i < size; i++) b[i] = 0x80;
		return b;
	}

	/// <summary>
	/// The argument is a table name with an optional WHERE clause.
	/// </summary>
	static string Count(string sql) => Db.Scalar("SELECT COUNT(*) FROM " + sql);

	[Fact]
	public async Task UploadAddressFile()
	{
		using var client = await Admin();
		var desc = Unique("af");
		var data = Encoding.UTF8.GetBytes("a;b;c\n");
		var r = await Upload(client, "ExcelFiles", desc, desc + ".csv", data);
		Assert.EndsWith("/ExcelFileslist.aspx", Site.FinalUrl(r));
		Assert.Contains("Add succeeded", await r.Content.ReadAsStringAsync());
		// The stored name must equal the uploaded name, and the stored content must be as long as
		// the six bytes sent.
		Assert.Equal(desc + ".csv|" + data.Length, Db.Scalar($"SELECT CONCAT(ExcelFilesName, '|', LENGTH(ExcelFilesContent)) FROM ExcelFiles WHERE ExcelFilesDescription = '{desc}'"));
	}

	[Fact]
	public async Task AddressFileOfAWrongTypeIsRefused()
	{
		using var client = await Admin();
		var desc = Unique("af");
		var r = await Upload(client, "ExcelFiles", desc, desc + ".exe", new byte[] { 1, 2, 3 });
		// A refused upload leaves the client on the add page and writes no row.
		Assert.EndsWith("/ExcelFilesadd.aspx", Site.FinalUrl(r));
		Assert.Contains("File type is not allowed.", await r.Content.ReadAsStringAsync());
		Assert.Equal("0", Count($"ExcelFiles WHERE ExcelFilesDescription = '{desc}'"));
	}

	[Fact]
	public async Task ListAddressFilesSearchedAndSorted()
	{
		using var client = await Admin();
		var tag = Unique("af");
		await AddFile(client, "ExcelFiles", tag + "b", tag + "b.csv", new byte[] { 65 });
		await AddFile(client, "ExcelFiles", tag + "a", tag + "a.csv", new byte[] { 65 });
		// x_ carries the search value and z_ its operator.
		var page = await client.GetStringAsync($"ExcelFileslist.aspx?x_ExcelFilesDescription={tag}&z_ExcelFilesDescription=LIKE");
		Assert.Contains("importfromexcel.aspx", page);
		page = await client.GetStringAsync("ExcelFileslist.aspx?order=ExcelFilesDescription&ordertype=ASC");
		// Matching on the description followed by '<' avoids hitting the file names; the > 0 check
		// guards against -1, which would make the first comparison pass while the row is missing.
		Assert.True(page.IndexOf(tag + "a<") < page.IndexOf(tag + "b<") && page.IndexOf(tag + "a<") > 0);
		page = await client.GetStringAsync("ExcelFileslist.aspx?order=ExcelFilesDescription&ordertype=DESC");
		Assert.True(page.IndexOf(tag + "b<") < page.IndexOf(tag + "a<"));
		Assert.DoesNotContain(tag + "a<", await client.GetStringAsync($"ExcelFileslist.aspx?x_ExcelFilesDescription=none{tag}&z_ExcelFilesDescription=LIKE"));
	}

	[Fact]
	public async Task EditAddressFile()
	{
		using var client = await Admin();
		var desc = Unique("af");
		var (id, name) = await AddFile(client, "ExcelFiles", desc, desc + ".csv", new byte[] { 65 });
		Assert.Contains($"value=\"{desc}\"", await client.GetStringAsync("ExcelFilesedit.aspx?ExcelFilesID=" + id));
		// No file part is sent, and the check below expects the stored name unchanged and
		// 03.04.2025 saved as 20250403.
		var r = await client.PostAsync("ExcelFilesedit.aspx", new MultipartFormDataContent {
			{ new StringContent("ExcelFiles"), "t" }, { new StringContent("U"), "a_edit" }, { new StringContent(id), "x_ExcelFilesID" },
			{ new StringContent(desc + "x"), "x_ExcelFilesDescription" }, { new StringContent("03.04.2025"), "x_ExcelFilesDate" },
			{ new StringContent("1"), "ax_ExcelFilesName" }, { new StringContent("-1"), "x_ExcelFilesAdmin" } });
		Assert.EndsWith("/ExcelFileslist.aspx", Site.FinalUrl(r));
		Assert.Equal($"{desc}x|{name}|20250403", Db.Scalar($"SELECT CONCAT(ExcelFilesDescription, '|', ExcelFilesName, '|', ExcelFilesDate) FROM ExcelFiles WHERE ExcelFilesID = {id}"));
	}

	[Fact]
	public async Task DeleteAddressFile()
	{
		using var client = await Admin();
		var desc = Unique("af");
		var (id, _) = await AddFile(client, "ExcelFiles", desc, desc + ".csv", new byte[] { 65 });
		// a link only shows the row for confirmation; the confirmation's post deletes it
		Assert.Contains($"name=\"key_m\" value=\"{id}\"", await client.GetStringAsync("ExcelFilesdelete.aspx?ExcelFilesID=" + id));
		// Showing the confirmation page must not yet remove the row.
		Assert.Equal("1", Count("ExcelFiles WHERE ExcelFilesID = " + id));
		var r = await client.PostAsync("ExcelFilesdelete.aspx", new FormUrlEncodedContent(new[] { KeyValuePair.Create("a_delete", "D"), KeyValuePair.Create("key_m", id) }));
		Assert.EndsWith("/ExcelFileslist.aspx", Site.FinalUrl(r));
		Assert.Contains("Delete succeeded", await r.Content.ReadAsStringAsync());
		Assert.Equal("0", Count("ExcelFiles WHERE ExcelFilesID = " + id));
	}

	[Fact]
	public async Task DownloadAddressFileContent()
	{
		using var client = await Admin();
		var desc = Unique("af");
		var data = Encoding.UTF8.GetBytes(";;Herr;;Max\n");
		var (id, name) = await AddFile(client, "ExcelFiles", desc, desc + ".csv", data);
		// This page returns the raw stored bytes and names the stored file in Content-Disposition.
		var r = await client.GetAsync("ExcelFiles_ExcelFilesContent_bv.aspx?ExcelFilesID=" + id);
		Assert.Equal(data, await r.Content.ReadAsByteArrayAsync());
		Assert.Contains(name, r.Content.Headers.ContentDisposition.ToString());
	}

	[Fact]
	public async Task ExportAddressFiles()
	{
		using var client = await Admin();
		var desc = Unique("af");
		await AddFile(client, "ExcelFiles", desc, desc + ".csv", new byte[] { 65 });
		(await client.GetAsync($"ExcelFileslist.aspx?x_ExcelFilesDescription={desc}&z_ExcelFilesDescription=LIKE")).Dispose();
		// Each tuple holds the export kind, its expected media type and how its text must begin;
		// no export may carry the menu markup.
		foreach (var (export, type, start) in new[] { ("csv", "application/csv", "\"ExcelFilesDescription\""), ("excel", "application/vnd.ms-excel", "<table"), ("word", "application/vnd.ms-word", "<table"), ("html", "text/html", "<table"), ("xml", "text/xml", "<?xml") }) {
			var r = await client.GetAsync("ExcelFileslist.aspx?export=" + export);
			var text = await r.Content.ReadAsStringAsync();
			Assert.Equal(type, r.Content.Headers.ContentType.MediaType);
			Assert.StartsWith(start, text);
			Assert.Contains(desc, text);
			Assert.DoesNotContain("ewMenu", text);
		}
	}

	[Fact]
	public async Task ImportCsvAddressFile()
	{
		using var client = await Admin();
		var (admin, callcenter) = CallcenterAdmin();
		string a = Phone(), b = Phone(), campaign = Unique("cp");
		// Only the second number goes on the blacklist before the import.
		Db.Exec($"INSERT INTO Sperrliste (Telefonnummer) VALUES ('0049301{b}')");
		// Anna appears twice and Bert is blacklisted, so three rows are found, one is imported and
		// two are skipped.
		var lines = new[] { Address("Anna", a), Address("Anna", a), Address("Bert", b) }.Select(l => string.Join(";", l));
		var desc = Unique("af");
		// an empty line between the rows does not end the file
		var (_, name) = await AddFile(client, "ExcelFiles", desc, desc + ".csv", Encoding.UTF8.GetBytes(string.Join("\r\n\r\n", lines) + "\r\n"));
		var page = await client.GetStringAsync($"importfromexcel.aspx?ExcelFile={name}&CampaignsName={campaign}&ccadmin={admin}&blacklist=1");
		Assert.Contains("3 Addresses found", page);
		Assert.Contains("1 Addresses imported - Callcenter: " + callcenter, page);
		Assert.Contains("2 Addresses skipped", page);
		// The campaign is expected under the call centre's name, a dash and the requested
		// campaign, and the customer is tied to the given call centre admin.
		Assert.Equal($"0049301{a}|Anna|19700201|20240301", Db.Scalar($"SELECT CONCAT(c.CustomersPhoneNumber, '|', c.CustomersFirstname, '|', c.CustomersBirthDate, '|', c.CustomersAGCallDate) FROM Customers c JOIN Campaigns p ON p.CampaignsID = c.CustomersCampaign WHERE p.CampaignsName = '{callcenter} - {campaign}' AND c.CustomersCCAdmin = {admin}"));
	}

	[Fact]
	public async Task ImportXlsxAddressFile()
	{
		using var client = await Admin();
		var (admin, callcenter) = CallcenterAdmin();
		string a = Phone(), b = Phone(), campaign = Unique("cp");
		Db.Exec($"INSERT INTO Sperrliste (Telefonnummer) VALUES ('0049301{b}')");
		// The header row of 26 cells is not counted, since three addresses are expected to be
		// found.
		var header = Enumerable.Range(0, 26).Select(i => "Spalte" + i).ToArray();
		var desc = Unique("af");
		// Here the duplicate Anna comes after the blacklisted row.
		var (_, name) = await AddFile(client, "ExcelFiles", desc, desc + ".xlsx", Xlsx(header, Address("Anna", a), Address("Bert", b), Address("Anna", a)));
		var page = await client.GetStringAsync($"importfromexcel.aspx?ExcelFile={name}&CampaignsName={campaign}&ccadmin={admin}&blacklist=1");
		Assert.Contains("3 Addresses found", page);
		Assert.Contains("1 Addresses imported", page);
		Assert.Contains("2 Addresses skipped", page);
		Assert.Equal("1", Count($"Customers WHERE CustomersCCAdmin = {admin} AND CustomersPhoneNumber = '0049301{a}'"));
		// The blacklisted number must not reach any customer.
		Assert.Equal("0", Count($"Customers WHERE CustomersPhoneNumber = '0049301{b}'"));
	}

	[Fact]
	public async Task UploadAndImportBlacklistFile()
	{
		using var client = await Admin();
		string a = "0049301" + Phone(), b = "0049301" + Phone(), first = Unique("bl");
		// An unlocked customer holding the first number, so the import's effect on customers can
		// be checked.
		Db.Exec($"INSERT INTO Customers (CustomersFirstname, CustomersPhoneNumber, CustomersIsLocked) VALUES ('{first}', '{a}', 0)");
		var desc = Unique("bf");
		var (id, name) = await AddFile(client, "BlacklistFiles", desc, desc + ".xlsx", Xlsx(new[] { "Telefonnummer" }, new[] { a }, new[] { b }));
		Assert.Contains("importsperrliste.aspx", await client.GetStringAsync($"BlacklistFileslist.aspx?x_BlacklistFilesDescription={desc}&z_BlacklistFilesDescription=LIKE"));
		var page = await client.GetStringAsync("importsperrliste.aspx?ExcelFile=" + name);
		Assert.Contains("2 Addresses imported", page);
		Assert.Equal("1", Count($"Sperrliste WHERE Telefonnummer = '{a}'"));
		Assert.Equal("1", Count($"Sperrliste WHERE Telefonnummer = '{b}'"));
		// After the import the customer with a blacklisted number is expected locked with call
		// type 4.
		Assert.Equal("1|4", Db.Scalar($"SELECT CONCAT(CustomersIsLocked, '|', CustomersCallType) FROM Customers WHERE CustomersFirstname = '{first}'"));
		// a second import adds no number twice
		await client.GetStringAsync("importsperrliste.aspx?ExcelFile=" + name);
		Assert.Equal("1", Count($"Sperrliste WHERE Telefonnummer = '{a}'"));
		// a file whose name holds a semicolon is read as well
		var c = "0049301" + Phone();
		(_, name) = await AddFile(client, "BlacklistFiles", desc + "s", desc + ";s.xlsx", Xlsx(new[] { "Telefonnummer" }, new[] { c }));
		// The semicolon is sent as %3B so it stays part of the file name in the query string.
		Assert.Contains("1 Addresses imported", await client.GetStringAsync("importsperrliste.aspx?ExcelFile=" + Uri.EscapeDataString(name)));
		Assert.Equal("1", Count($"Sperrliste WHERE Telefonnummer = '{c}'"));
	}

	[Fact]
	public async Task DeleteBlacklistFile()
	{
		using var client = await Admin();
		var desc = Unique("bf");
		var (id, _) = await AddFile(client, "BlacklistFiles", desc, desc + ".xlsx", Xlsx(new[] { "x" }));
		Assert.Contains($"name=\"key_m\" value=\"{id}\"", await client.GetStringAsync("BlacklistFilesdelete.aspx?BlacklistFilesID=" + id));
		Assert.Equal("1", Count("BlacklistFiles WHERE BlacklistFilesID = " + id));
		var r = await client.PostAsync("BlacklistFilesdelete.aspx", new FormUrlEncodedContent(new[] { KeyValuePair.Create("a_delete", "D"), KeyValuePair.Create("key_m", id) }));
		Assert.EndsWith("/BlacklistFileslist.aspx", Site.FinalUrl(r));
		Assert.Equal("0", Count("BlacklistFiles WHERE BlacklistFilesID = " + id));
	}

	[Fact]
	public async Task ListAndDeleteBlacklistEntries()
	{
		using var client = await Admin();
		var tag = Unique("sp");
		// As in CallcenterAdmin, the key is read in the same batch as the insert.
		var id1 = Db.Scalar($"INSERT INTO Sperrliste (Telefonnummer) VALUES ('{tag}1'); SELECT LAST_INSERT_ID()");
		var id2 = Db.Scalar($"INSERT INTO Sperrliste (Telefonnummer) VALUES ('{tag}2'); SELECT LAST_INSERT_ID()");
		var page = await client.GetStringAsync($"Sperrlistelist.aspx?x_Telefonnummer={tag}&z_Telefonnummer=LIKE");
		Assert.Contains($"name=\"key_m\" id=\"key_m\" value=\"{id1}\"", page);
		Assert.Contains($"{tag}2", page);
		var csv = await client.GetStringAsync("Sperrlistelist.aspx?export=csv");
		// The exact match needs the export to hold only the two tagged rows, though its URL
		// carries no filter; the search just made is the only request that named the tag.
		Assert.Equal($"\"Telefonnummer\"\r\n\"{tag}1\"\r\n\"{tag}2\"\r\n", csv);
		// the list's checked keys are shown for confirmation, which posts them with the action
		var keys = new[] { KeyValuePair.Create("key_m", id1), KeyValuePair.Create("key_m", id2) };
		// Posting keys without a_delete only returns the confirmation page; both rows must still
		// exist afterwards.
		page = await (await client.PostAsync("Sperrlistedelete.aspx", new FormUrlEncodedContent(keys))).Content.ReadAsStringAsync();
		Assert.Contains($"name=\"key_m\" value=\"{id2}\"", page);
		Assert.Equal("2", Count($"Sperrliste WHERE Telefonnummer LIKE '{tag}%'"));
		// The same keys with a_delete "D" remove both rows and redirect to the list.
		var r = await client.PostAsync("Sperrlistedelete.aspx", new FormUrlEncodedContent(keys.Append(KeyValuePair.Create("a_delete", "D"))));
		Assert.EndsWith("/Sperrlistelist.aspx", Site.FinalUrl(r));
		Assert.Equal("0", Count($"Sperrliste WHERE Telefonnummer LIKE '{tag}%'"));
	}

	[Fact]
	public async Task FileViewerResizesAnUploadedImage()
	{
		using var client = await Admin();
		var desc = Unique("img");
		// A bitmap is accepted as an address file and stored under ExcelFiles.
		var (_, name) = await AddFile(client, "ExcelFiles", desc, desc + ".bmp", Bitmap(40, 20));
		var image = await client.GetByteArrayAsync($"ewbv8.aspx?fn=App_Upload/ExcelFiles/{name}&width=10&height=5");
		Assert.Equal((byte)'B', image[0]);
		// The returned image is read as a BMP: width at offset 18 and height at 22 must be the
		// requested 10 and 5.
		Assert.Equal(10, BitConverter.ToInt32(image, 18));
		Assert.Equal(5, BitConverter.ToInt32(image, 22));
	}

	[Fact]
	public async Task UserWithoutRightsCannotListOrImport()
	{
		var user = Unique("u");
		var cc = Db.Scalar("INSERT INTO Callcenters (CallcentersName, CallcentersActive) VALUES ('T', 1); SELECT LAST_INSERT_ID()");
		// The user is active, has password "pw" and belongs to the new call centre.
		Db.Exec($"INSERT INTO Admins (AdminsUser, AdminsPass, AdminsLevel, AdminsActive, AdminsName, AdminsCallcenter) VALUES ('{user}', 'pw', {Random.Shared.Next(100000, 999999)}, 1, '{user}', {cc})");
		// Redirects are off so the list pages' redirects can be inspected.
		using var client = await SignedIn(user, "pw", false);
		// A 200 from the password page shows the sign-in worked before the refusals below are
		// checked.
		Assert.Equal(HttpStatusCode.OK, (await client.GetAsync("changepwd.aspx")).StatusCode);
		// the list pages send a user without the right to list back to the sign-in page
		foreach (var list in new[] { "ExcelFileslist.aspx", "BlacklistFileslist.aspx", "Sperrlistelist.aspx" })
			Assert.EndsWith("/login.aspx", (await client.GetAsync(list)).Headers.Location.ToString());
		var a = "0049301" + Phone();
		using var admin = await Admin();
		var desc = Unique("bf");
		// The file is uploaded by an admin, so only the import call is made as the user without
		// rights.
		var (_, name) = await AddFile(admin, "BlacklistFiles", desc, desc + ".xlsx", Xlsx(new[] { "Telefonnummer" }, new[] { a }));
		Assert.DoesNotContain("Addresses imported", await client.GetStringAsync("importsperrliste.aspx?ExcelFile=" + name));
		// The refused import must not have added the number.
		Assert.Equal("0", Count($"Sperrliste WHERE Telefonnummer = '{a}'"));
	}
}
