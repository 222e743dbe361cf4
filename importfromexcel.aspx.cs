/*
 * Imports address rows from an uploaded spreadsheet file into the Customers table for the
 * call-center admin given by the ccadmin query parameter. The ASP.NET page's Page_Load builds a
 * nested cindex object, runs its Page_Init and then Page_Main, and Page_Unload disposes it through
 * Page_Terminate. Page_Main reads either a semicolon-separated text file through CsvFileReader or
 * a worksheet through OLE DB. For each row it normalizes the phone number, checks the Sperrliste
 * table and existing customers, finds or creates a campaign, parses dates and inserts one
 * customer. Progress marks, a summary and an audit-trail entry are streamed to the response as the
 * rows are processed.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Data.Odbc;
using System.IO;

public partial class _importfromexcel : XTR7_CallcentermaskeCY
{

	/// <summary>
	/// Page_Init must run before Page_Main because it creates the Security object that Page_Main
	/// checks first. Buffering is switched off between the two calls so the ". " and "! " marks
	/// written per row reach the browser while a long import is still running.
	/// </summary>
	protected void Page_Load(object sender, System.EventArgs e)
	{
		index = new cindex(this);
		index.Page_Init();
		Response.Buffer = false;
		Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
		index.Page_Main();
	}

	/// <summary>
	/// Dispose calls Page_Terminate with an empty URL, which releases Conn and Admins without a
	/// redirect. The null check covers a request that failed before Page_Load assigned index.
	/// </summary>
	protected void Page_Unload(object sender, System.EventArgs e)
	{
		if ((index != null)) {
			index.Dispose();
		}
	}


	/// <summary>
	/// Assigned in Page_Load and read again in Page_Unload, so a single cindex instance spans the
	/// whole request.
	/// </summary>
	public cindex index;

	/// <summary>
	/// Holds all the import logic. The constructor creates Language, Admins and Conn, and
	/// Page_Terminate releases them again.
	/// </summary>
	public class cindex : XTR7Page, IDisposable
	{
		/// <summary>
		/// Backing text for DebugMsg. Only the DebugMsg setter changes it, and it never shrinks
		/// during the lifetime of the object.
		/// </summary>
		protected string m_DebugMsg = "";

		/// <summary>
		/// The setter appends instead of replacing: assigning "a" and then "b" stores "a&lt;br
		/// /&gt;b", and the getter then returns "&lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;". While nothing
		/// has been set, the getter returns the empty string without the paragraph tags.
		/// </summary>
		public string DebugMsg
		{
			get
			{
				if (m_DebugMsg != "") {
					return "<p>" + m_DebugMsg + "</p>";
				} else {
					return m_DebugMsg;
				}
			}
			set
			{
				if (m_DebugMsg != "") {
					m_DebugMsg = m_DebugMsg + "<br />" + value;
				} else {
					m_DebugMsg = value;
				}
			}
		}

		/// <summary>
		/// The text is kept in session state, so it survives a redirect until ShowMessage clears
		/// it. The setter skips only a value equal to the whole stored text: if "A&lt;br&gt;B" is
		/// stored, setting "B" still appends and gives "A&lt;br&gt;B&lt;br&gt;B", while setting
		/// "A&lt;br&gt;B" changes nothing.
		/// </summary>
		public string Message
		{
			get
			{
				return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			set
			{
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) {
						ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
					}
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		/// <summary>
		/// The Message_Showing hook gets a copy of the text and is empty in this class, so a call
		/// here only resets the session message to "".
		/// </summary>
		public void ShowMessage()
		{
			string sMessage = Message;
			Message_Showing(ref sMessage);
			ew_Session["CallcentermaskeCY_Message"] = "";
		}

		/// <summary>
		/// Ends in "?" so a caller can append "name=value" pairs directly, e.g. giving
		/// "page.aspx?x=1".
		/// </summary>
		public string PageUrl
		{
			get
			{
				string url = ew_CurrentPage() + "?";
				return url;
			}
		}

		/// <summary>
		/// Every request to this page is treated as a page request.
		/// </summary>
		public bool IsPageRequest()
		{ // Check if Page request
			return true;
		}

		#region Page Class Constructor

		//
		// Page class constructor
		//
		public cindex(XTR7_CallcentermaskeCY APage)
		{
			// m_Page points at this object and m_ParentPage at the ASP.NET page that was passed
			// in. AspNetPage and Page_Init depend on m_ParentPage being set here.
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "index";
			m_PageObjName = "index";
			m_PageObjTypeName = "cindex";

			// Language object
			Language = new cLanguage(this);

			// Table object (Admins)
			Admins = new cAdmins(this);

			// Connect to database
			Conn = new cConnection();
		}

		#endregion

		/// <summary>
		/// The cast succeeds for the instance created in _importfromexcel.Page_Load, because that
		/// page passes itself to the constructor.
		/// </summary>
		public _importfromexcel AspNetPage
		{
			get
			{
				return ((_importfromexcel) m_ParentPage);
			}
		}

		#region Page_Init

		//
		// Page_Init
		//
		public void Page_Init()
		{
			// The profile is restored from a string kept in session before Security is created.
			// The parent's Page_Loading and the local Page_Load hook then run in that order.
			UserProfile = new cUserProfile(this);
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			m_ParentPage.Page_Loading();
			Page_Load();
		}

		#endregion

		/// <summary>
		/// Called from the parent's Page_Unload. It performs the same cleanup as Page_Terminate but
		/// never redirects.
		/// </summary>
		public void Dispose()
		{
			Page_Terminate("");
		}

		#region Page_Terminate

		//
		//  Page_Terminate
		//
		public void Page_Terminate(string url)
		{
			// The hooks run first, then Conn and Admins are disposed, so nothing may use them
			// after this call. A non-empty URL, after the Page_Redirecting hook has had a chance
			// to change it, clears any output already written and redirects with
			// Response.Redirect, which by default ends the response.
			Page_Unload();
			m_ParentPage.Page_Unloaded();
			Conn.Dispose();
			Security = null;
			Admins.Dispose();
			ObjForm = null;
			string sRedirectUrl = url;
			Page_Redirecting(ref sRedirectUrl);
			if (sRedirectUrl != "") {
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

		#endregion

		/// <summary>
		/// Reads and writes the Admins of ParentPage, so this object and the ASP.NET page share one
		/// cAdmins instance. Disposing it in Page_Terminate disposes the parent's as well.
		/// </summary>
		public cAdmins Admins
		{
			get
			{
				return ParentPage.Admins;
			}
			set
			{
				ParentPage.Admins = value;
			}
		}

		/// <summary>
		/// Turns backslashes into the platform separator and makes both paths absolute before
		/// comparing them. Example: base "C:\site\App_Upload\ExcelFiles" with "..\x.xls" resolves
		/// to "C:\site\App_Upload\x.xls". That result lacks the root prefix, so
		/// FileNotFoundException is thrown, and the calling branch prints its message before
		/// writing the summary. The separator appended to root keeps a sibling folder such as
		/// "ExcelFiles2" from passing the prefix test. An absolute fileName replaces the root in
		/// Path.Combine and is then checked in the same way.
		/// </summary>
		internal static string ResolveUploadPath(string baseFolder, string fileName)
		{
			string root = Path.GetFullPath(baseFolder.Replace('\\', Path.DirectorySeparatorChar));
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString())) {
				root += Path.DirectorySeparatorChar;
			}
			string full = Path.GetFullPath(Path.Combine(root, fileName.Replace('\\', Path.DirectorySeparatorChar)));
			if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase)) {
				throw new FileNotFoundException("File not found in upload folder.", fileName);
			}
			return full;
		}

		/// <summary>
		/// Keeps every character that Char.IsNumber accepts, in its original order. Example: "+49
		/// (0)30-12" gives "4903012", and "" or a string without digits gives "". Callers use an
		/// empty result to mean that the field has no usable number.
		/// </summary>
		public string ExtractToNumber(string theString)
		{
			string theReturn = "";
			int theLength = theString.Length;
			if ((theLength > 0)) {
				for (int i = 0; (i <= theLength - 1); i++) {
					char theChar = theString[i];
					if (Char.IsNumber(theString[i])) {
						theReturn += theChar;
					}
				}
			}

			return theReturn.ToString();
		}

		//
		//  Page Main
		//
		public void Page_Main()
		{
			// The user level must be loaded before AllowList is asked. Without list permission on
			// "ExcelFiles", no import runs and no audit entry is written.
			Security.LoadUserLevel();
			if (Security.AllowList("ExcelFiles")) {
				ew_Write("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
				// The head script scrolls the page to the bottom once a second while rows stream
				// in, so the newest progress marks stay visible. The body's onload handler stops
				// that timer when the document finishes loading.
				ew_Write("<html><head><title>Import Data</title><link rel=\"stylesheet\" type=\"text/css\" href=\"CallcentermaskeCY.css\" /><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /><script type=\"text/javascript\">var lockit=setInterval(\"window.scrollTo(0,10000)\",1000);</script></head><body style=\"margin:10px;\" onload=\"clearInterval(lockit);window.scrollTo(0,10000)\">");

				// cntall counts the rows that were examined. allRecords counts the rows with first
				// name, last name, area code and phone all present. cntImported counts the
				// inserts. The summary reports passed as allRecords - cntImported and errors as
				// cntall - allRecords. Example: 250 examined, 230 complete and 200 inserted give
				// 30 passed and 20 errors. CampaignsID and CCname are not reset per row, so a
				// value found for one row is still set for the rows after it.
				int allRecords = 0;
				int cntall = 0;
				int cntImported = 0;
				bool bExist = false;
				bool blackflag = false;
				int QueryStatus = 0;
				int CampaignsID = 0;
				string CustomersProduct = "";
				int CustomersAGResult = 0;
				string CampaignsName = "";
				int CustomersGender = 0;
				string CustomersTitle = "";
				string CustomersFirstname = "";
				string CustomersLastname = "";
				string CustomersBirthDate = "";
				string CustomersAGCallDate = "";
				string CustomersStreet = "";
				string CustomersZipCode = "";
				string CustomersState = "";
				string CustomersCountry = "DE";
				string XAreaCode = "";
				string XPhone = "";
				string CustomersAreaCode = "";
				string CustomersPhone = "";
				string XCustomersPhoneNumber = "";
				string CustomersPhoneNumber = "";
				string CustomersBankname = "";
				string CustomersBankCode = "";
				string CustomersAccountNumber = "";
				string CustomersAccountOwner = "";
				string CustomersEmail = "";
				string CustomersPass = "";
				string CustomersOrigin = "";
				string sql = "";
				string CustomersNote = "";
				int CustomersIsLocked = 0;
				int CCID = 0;
				string CCname = "";
				// Convert.ToInt32 turns a missing parameter (null) into 0. A non-numeric value
				// throws FormatException here, outside every try block of this method.
				int CCAdminId = Convert.ToInt32(HttpContext.Current.Request.QueryString["ccadmin"]);
				string connectstring = "";
				// if the excelfile should be imported like csv with ';' as fieldseperator

				if ((Convert.ToString(ew_Get("ExcelFile")).IndexOf(".csv") != -1)) {
					// This branch is taken when the ExcelFile name contains ".csv" anywhere,
					// compared case-sensitively, so "list.CSV" goes to the OLE DB branch instead.
					ew_Write("<font style=\"font-size:8pt;\">");
					try {
						// MapPath resolves the relative folder against the requested page's
						// directory. The using block closes the file even when an exception leaves
						// the loop.
						using (CsvFileReader reader = new CsvFileReader(ResolveUploadPath(HttpContext.Current.Server.MapPath("App_Upload\\ExcelFiles"), Convert.ToString(ew_Get("ExcelFile"))))) {
							// A single CsvRow is reused for the whole file: ReadRow overwrites its
							// entries in place and removes the ones left over from a longer
							// earlier line. Reading row[n] past the fields of the current line
							// throws, the outer catch reports it, and the import stops at that
							// row.
							CsvRow row = new CsvRow();
							while (reader.ReadRow(row)) {
								// Only lines whose first field is blank are processed and counted
								// in cntall. Lines with anything in field 0 are passed over
								// silently.
								if (ew_Empty(Convert.ToString(row[0]).Trim())) {
									// Clears the per-row flags and phone parts so values from the
									// previous row cannot leak into this one's checks.
									bExist = false;
									blackflag = false;
									CustomersPhoneNumber = "";
									XCustomersPhoneNumber = "";
									CustomersAreaCode = "";
									CustomersPhone = "";
									CampaignsName = Convert.ToString(ew_Get("CampaignsName"));
									CustomersGender = 0;
									CustomersFirstname = Convert.ToString(row[4]).Trim();
									CustomersLastname = Convert.ToString(row[5]).Trim();
									XAreaCode = Convert.ToString(row[11]).Trim();
									XPhone = Convert.ToString(row[12]).Trim();
									// Keeping digits only makes inputs such as "030 / 123-45"
									// comparable and lets them be stored as plain digit strings.
									XAreaCode = ExtractToNumber(XAreaCode);
									XPhone = ExtractToNumber(XPhone);

									// A row missing any of these four values is still counted in
									// cntall but not in allRecords, so the summary reports it as
									// an error.
									if (CustomersFirstname != "" && CustomersLastname != "" && XAreaCode != "" && XPhone != "") {
										// Differing columns are used as area code plus number.
										// Example: "030" and "1234567" become "00030" and
										// "1234567", which join to "000301234567". Identical
										// columns are treated as one full number: "4930123456"
										// becomes "004930123456", split into "0049301" and
										// "23456". Replace removes every occurrence of the first
										// seven digits, not only the leading one. A prefixed
										// number of seven digits or fewer leaves both parts empty.
										if (XAreaCode != XPhone) {
											CustomersPhone = XPhone;
											CustomersAreaCode = XAreaCode;
											if (!XAreaCode.StartsWith("00", StringComparison.Ordinal)) {
												CustomersAreaCode = "00" + CustomersAreaCode;
											}
										} else {
											XCustomersPhoneNumber = XAreaCode;
											if (!XCustomersPhoneNumber.StartsWith("00", StringComparison.Ordinal)) {
												XCustomersPhoneNumber = "00" + XCustomersPhoneNumber;
											}
											if ((XCustomersPhoneNumber.Length > 7)) {
												CustomersAreaCode = XCustomersPhoneNumber.Substring(0, 7);
												CustomersPhone = XCustomersPhoneNumber.Replace(CustomersAreaCode, "");
											}
										}

										// An empty combined number skips both lookups and later
										// fails the length test of more than nine digits, so the
										// row ends up counted as passed.
										CustomersPhoneNumber = CustomersAreaCode + CustomersPhone;
										if (CustomersPhoneNumber == "") {
											XCustomersPhoneNumber = "";
											CustomersPhoneNumber = "";
											XAreaCode = "";
											XPhone = "";
											CustomersAreaCode = "";
											CustomersPhone = "";
										} else if (ew_SameStr(ew_Get("blacklist"), "1")) {
											sql = "SELECT Top 1 SperrlisteID FROM Sperrliste WHERE Telefonnummer = '" + CustomersPhoneNumber + "'";
											OdbcDataReader conflictrs = Conn.GetDataReader(sql);
											if ((conflictrs.Read())) {
												blackflag = true;
											}
											conflictrs.Close();
											conflictrs.Dispose();
										}

										// find exist successful record
										if ((CustomersPhoneNumber.Length > 9)) {
											if ((CustomersPhoneNumber.Substring(0, 4) == "0049" || CustomersPhoneNumber.Substring(0, 4) == "0043" || CustomersPhoneNumber.Substring(0, 4) == "0090")) {
												sql = "SELECT Top 1 CustomersID FROM Customers WHERE (CustomersPhoneNumber = '" + CustomersPhoneNumber + "' AND CustomersCCAdmin = " + Convert.ToInt32(CCAdminId) + ")";
												OdbcDataReader theXsrs = Conn.GetDataReader(sql);
												if ((theXsrs.Read())) {
													bExist = true;
												}
												theXsrs.Close();
												theXsrs.Dispose();
											}
										}

										// Find Callcenter Data
										OdbcDataReader CCrs = Conn.GetDataReader("SELECT CallcentersID, CallcentersName FROM Callcenters WHERE CallcentersAdmin = " + Convert.ToInt32(CCAdminId));
										// This query runs for every complete row, including rows
										// that are skipped. Only the first matching call center's
										// name is used. With no match, CCname keeps the value from
										// an earlier row, or "" if there was none.
										if (CCrs.Read()) {
											CCname = Convert.ToString(CCrs["CallcentersName"]);
										}
										CCrs.Close();
										CCrs.Dispose();

										// Rows that are blocked, already existing, too short or
										// without a campaign name print "! " and count as passed.
										if (!blackflag && !bExist && (CustomersPhoneNumber.Length > 9) && (CampaignsName != "")) {
											// check campaign exist
											if ((CampaignsName != "")) {
												// The campaign name is the call center name and the
												// requested name joined by " - ", e.g. "North -
												// Spring". When no campaign of this admin has that
												// name, one is inserted and any insert error is
												// ignored. The follow-up lookup matches by name
												// alone and takes its first row. If neither lookup
												// finds a row, CampaignsID keeps its previous value.
												sql = "SELECT CampaignsID FROM Campaigns WHERE CampaignsName = '" + ew_AdjustSql(CCname + " - " + CampaignsName) + "' AND CampaignsAdmin = " + Convert.ToInt32(CCAdminId);
												OdbcDataReader cmprs = Conn.GetDataReader(sql);
												if ((cmprs.Read())) {
													CampaignsID = Convert.ToInt32(cmprs["CampaignsID"]);
												} else {
													try {
														ew_Execute("INSERT INTO Campaigns (CampaignsActive, CampaignsName, CampaignsAdmin) VALUES (1, '" + ew_AdjustSql(CCname + " - " + CampaignsName) + "', " + Convert.ToInt32(CCAdminId) + ")");
													} catch (Exception) {
													}
												}
												cmprs.Close();
												cmprs.Dispose();
												OdbcDataReader adcmprs = Conn.GetDataReader("SELECT CampaignsID FROM Campaigns WHERE CampaignsName = '" + ew_AdjustSql(CCname + " - " + CampaignsName) + "'");
												if ((adcmprs.Read())) {
													CampaignsID = Convert.ToInt32(adcmprs["CampaignsID"]);
												}
												adcmprs.Close();
												adcmprs.Dispose();
											}

											// Get CustomersGender Data
											if ((Convert.ToString(row[2]).Trim() != "")) {
												if ((Convert.ToString(row[2]).Trim().ToLower() == "herr")) {
													CustomersGender = 1;
												} else if ((Convert.ToString(row[2]).Trim().ToLower() == "frau")) {
													CustomersGender = 2;
												} else if ((Convert.ToString(row[2]).Trim().ToLower() == "firma")) {
													CustomersGender = 3;
												} else if ((ExtractToNumber(Convert.ToString(row[2])) != "")) {
													CustomersGender = Convert.ToInt32(ExtractToNumber(Convert.ToString(row[2])));
												}
											}
											// Columns are read by fixed position: 3 title, 7
											// street, 8 zip, 9 state, 10 country, 13 to 19 bank,
											// account, e-mail, password and lock flag, 21 origin,
											// 22 result, 23 note, 25 call date.
											CustomersTitle = Convert.ToString(row[3]).Trim();
											CustomersStreet = Convert.ToString(row[7]).Trim();
											CustomersZipCode = Convert.ToString(row[8]).Trim();
											CustomersZipCode = ExtractToNumber(CustomersZipCode);
											CustomersCountry = Convert.ToString(row[10]).Trim();
											CustomersCountry = CustomersCountry.ToUpper();
											// Applies only when the country is exactly "DE" after
											// upper-casing. A zip of two to four digits that does
											// not start with 0 gets one leading zero: "1234"
											// becomes "01234", but "123" becomes only "0123".
											if ((CustomersZipCode.Length > 1 && CustomersZipCode.Substring(0, 1) != "0" && CustomersZipCode.Length < 5 && CustomersCountry == "DE")) {
												CustomersZipCode = "0" + CustomersZipCode;
											}
											CustomersState = Convert.ToString(row[9]).Trim();
											CustomersBankname = Convert.ToString(row[13]).Trim();
											CustomersBankCode = Convert.ToString(row[14]).Trim();
											CustomersBankCode = ExtractToNumber(CustomersBankCode);
											CustomersAccountNumber = Convert.ToString(row[15]).Trim();
											CustomersAccountOwner = Convert.ToString(row[16]).Trim();
											CustomersEmail = Convert.ToString(row[17]).Trim();
											CustomersPass = Convert.ToString(row[18]).Trim();
											// Only the exact text "1" locks the record. Values
											// such as "yes" or "2" leave it unlocked.
											if ((Convert.ToString(row[19]).Trim() == "1")) {
												CustomersIsLocked = 1;
											} else {
												CustomersIsLocked = 0;
											}

											// Customers_Birthday
											if ((Convert.ToString(row[6]).Trim().IndexOf("/") != -1) && Microsoft.VisualBasic.Information.IsDate(row[6])) {
												// The birth date parse is chosen by what the text
												// contains: "/" or "-" (each also needing IsDate)
												// and "." each use their own ew_UnFormatDateTime
												// format. Otherwise exactly eight digits are taken
												// as they are, and six digits get "19" in front, so
												// "850312" gives "19850312". Anything else,
												// including a parse exception, gives "0".
												try {
													CustomersBirthDate = ew_UnFormatDateTime((Convert.ToString(row[6]).Trim()), 6); // YYYYmmdd
													CustomersBirthDate = ExtractToNumber(Convert.ToString(CustomersBirthDate));
												} catch (Exception) {
													CustomersBirthDate = "0";
												}
											} else if ((Convert.ToString(row[6]).Trim().IndexOf("-") != -1) && Microsoft.VisualBasic.Information.IsDate(row[6])) {
												try {
													CustomersBirthDate = ew_UnFormatDateTime((Convert.ToString(row[6]).Trim()), 1); // YYYYmmdd
													CustomersBirthDate = ExtractToNumber(Convert.ToString(CustomersBirthDate));
												} catch (Exception) {
													CustomersBirthDate = "0";
												}
											} else if ((Convert.ToString(row[6]).Trim() != "") && (Convert.ToString(row[6]).Trim().IndexOf(".") != -1)) {
												try {
													CustomersBirthDate = ew_UnFormatDateTime((Convert.ToString(row[6]).Trim()), 7); // YYYYmmdd
													CustomersBirthDate = ExtractToNumber(Convert.ToString(CustomersBirthDate));
												} catch (Exception) {
													CustomersBirthDate = "0";
												}
											} else if ((Convert.ToString(row[6]).Trim() != "") && ExtractToNumber(Convert.ToString(row[6])).Length == 8) {
												try {
													CustomersBirthDate = ExtractToNumber(Convert.ToString(row[6]));
												} catch (Exception) {
													CustomersBirthDate = "0";
												}
											} else if ((Convert.ToString(row[6]).Trim() != "") && ExtractToNumber(Convert.ToString(row[6])).Length == 6) {
												try {
													CustomersBirthDate = "19" + ExtractToNumber(Convert.ToString(row[6]));
												} catch (Exception) {
													CustomersBirthDate = "0";
												}
											} else {
												CustomersBirthDate = "0";
											}
											// Only an eight-digit result is kept, so "0" replaces
											// a seven-digit value. Eight digits stay below
											// int.MaxValue, which keeps the Convert.ToInt32 in the
											// insert from overflowing.
											CustomersBirthDate = ExtractToNumber(CustomersBirthDate).Length == 8 ? ExtractToNumber(CustomersBirthDate) : "0";
											CustomersOrigin = Convert.ToString(row[21]).Trim();
											CustomersAGResult = 0;
											QueryStatus = 0;
											// The digits of column 22 become the result code. A
											// code of 1 also sets QueryStatus, which is written as
											// CustomersCallType.
											if ((ExtractToNumber(Convert.ToString(row[22])) != "")) {
												CustomersAGResult = Convert.ToInt32(ExtractToNumber(Convert.ToString(row[22])));
											}
											if ((CustomersAGResult == 1)) {
												QueryStatus = 1;
											}
											CustomersNote = Convert.ToString(row[23]).Trim();

											// Customers_AGCallDate
											if ((Convert.ToString(row[25]).Trim().IndexOf("/") != -1) && Microsoft.VisualBasic.Information.IsDate(row[25])) {
												try {
													CustomersAGCallDate = ew_UnFormatDateTime((Convert.ToString(row[25]).Trim()), 6); // YYYYmmdd
													CustomersAGCallDate = ExtractToNumber(Convert.ToString(CustomersAGCallDate));
												} catch (Exception) {
													CustomersAGCallDate = "0";
												}
											} else if ((Convert.ToString(row[25]).Trim().IndexOf("-") != -1) && Microsoft.VisualBasic.Information.IsDate(row[25])) {
												try {
													CustomersAGCallDate = ew_UnFormatDateTime((Convert.ToString(row[25]).Trim()), 1); // YYYYmmdd
													CustomersAGCallDate = ExtractToNumber(Convert.ToString(CustomersAGCallDate));
												} catch (Exception) {
													CustomersAGCallDate = "0";
												}
											} else if ((Convert.ToString(row[25]).Trim() != "") && (Convert.ToString(row[25]).Trim().IndexOf(".") != -1)) {
												try {
													CustomersAGCallDate = ew_UnFormatDateTime((Convert.ToString(row[25]).Trim()), 7); // YYYYmmdd
													CustomersAGCallDate = ExtractToNumber(Convert.ToString(CustomersAGCallDate));
												} catch (Exception) {
													CustomersAGCallDate = "0";
												}
											} else if ((Convert.ToString(row[25]).Trim() != "") && ExtractToNumber(Convert.ToString(row[25])).Length == 8) {
												try {
													CustomersAGCallDate = ExtractToNumber(Convert.ToString(row[25]));
												} catch (Exception) {
													CustomersAGCallDate = "0";
												}
											} else if ((Convert.ToString(row[25]).Trim() != "") && ExtractToNumber(Convert.ToString(row[25])).Length == 6) {
												try {
													CustomersAGCallDate = "19" + ExtractToNumber(Convert.ToString(row[25]));
												} catch (Exception) {
													CustomersAGCallDate = "0";
												}
											} else {
												CustomersAGCallDate = "0";
											}
											// Lines reach this point only with a blank first
											// field, so the product is always "" in this branch.
											CustomersProduct = ExtractToNumber(Convert.ToString(row[0]));
											CustomersAGCallDate = ExtractToNumber(CustomersAGCallDate).Length == 8 ? ExtractToNumber(CustomersAGCallDate) : "0";

											CustomersPhoneNumber = ew_AdjustSql(CustomersPhoneNumber).ToString();
											// With no campaign id the row counts as complete but
											// is neither imported nor marked, so it shows up only
											// in the passed total.
											if ((CampaignsID != 0)) {

												// Insert into database
												string sqlInsertx = "INSERT INTO Customers (CustomersCallType, CustomersProduct, CustomersCampaign, CustomersOrigin, CustomersGender, CustomersTitle, CustomersFirstname, CustomersLastname, CustomersBirthDate, CustomersStreet, CustomersZipCode, CustomersState, CustomersCountry, CustomersAreaCode, CustomersPhone, CustomersPhoneNumber, CustomersBankname, CustomersBankCode, CustomersAccountNumber, CustomersAccountOwner, CustomersEmail, CustomersPass, CustomersIsLocked, CustomersAddedDate, CustomersLastIP, CustomersCallcenter, CustomersCCAdmin, CustomersAGResult, CustomersAGCallDate, CustomersAGRemarks) VALUES (" + QueryStatus + ", '" + CustomersProduct + "', " + ew_AdjustSql(CampaignsID) + ", '" + ew_AdjustSql(CustomersOrigin) + "', " + ew_AdjustSql(CustomersGender) + ", '" + ew_AdjustSql(ew_TruncateMemo(CustomersTitle, 100, true)) + "', '" + ew_AdjustSql(ew_TruncateMemo(CustomersFirstname, 100, true)) + "', '" + ew_AdjustSql(ew_TruncateMemo(CustomersLastname, 100, true)) + "', " + Convert.ToInt32(CustomersBirthDate) + ", '" + ew_AdjustSql(ew_TruncateMemo(CustomersStreet, 255, true)) + "', '" + ew_AdjustSql(CustomersZipCode) + "', '" + ew_AdjustSql(ew_TruncateMemo(CustomersState, 100, true)) + "', '" + ew_AdjustSql(ew_TruncateMemo(CustomersCountry, 50, true)) + "', '" + ew_AdjustSql(CustomersAreaCode) + "', '" + ew_AdjustSql(CustomersPhone) + "', '" + CustomersPhoneNumber + "', '" + ew_AdjustSql(ew_TruncateMemo(CustomersBankname, 100, true)) + "', '" + ew_AdjustSql(CustomersBankCode) + "', '" + ew_AdjustSql(CustomersAccountNumber) + "', '" + ew_AdjustSql(ew_TruncateMemo(CustomersAccountOwner, 100, true)) + "', '" + ew_AdjustSql(ew_TruncateMemo(CustomersEmail, 150, true)) + "', '" + ew_AdjustSql(CustomersPass) + "', " + ew_AdjustSql(CustomersIsLocked) + ", " + Convert.ToInt32(ew_CurrentDate()) + ", '" + ew_CurrentUserIP() + "', " + CCID + ", " + Convert.ToInt32(CCAdminId) + ", " + CustomersAGResult + ", " + Convert.ToInt32(CustomersAGCallDate) + ", '" + ew_AdjustSql(ew_TruncateMemo(CustomersNote, 255, true)) + "')";
												// This check is wider than the earlier one. It
												// matches the same number under this admin, or under
												// any admin when that customer's AGResult is 1, and
												// a match prints "! " instead of inserting. An
												// exception here is printed and the loop goes on
												// with the next row, unlike errors elsewhere, which
												// end the import.
												try {
													OdbcDataReader updrs = Conn.GetDataReader("SELECT CustomersID FROM Customers WHERE (CustomersPhoneNumber = '" + CustomersPhoneNumber + "' AND (CustomersCCAdmin = " + Convert.ToInt32(CCAdminId) + " OR CustomersAGResult = 1))");
													if ((updrs.Read())) {
														ew_Write("! ");
													} else {
														ew_Execute(sqlInsertx);
														ew_Write(". ");
														cntImported += 1;
													}
													updrs.Close();
													updrs.Dispose();
												} catch (Exception ex) {
													ew_Write(ex.Message + "<br>");
												}
											}
										} else {
											ew_Write("! ");
										}

										// Complete rows are counted whether they were inserted or
										// not. Every hundredth one prints the running total in
										// bold, e.g. 100, 200, 300.
										allRecords += 1;
										if (allRecords % 100 == 0 && allRecords != 0) {
											ew_Write("<b>" + allRecords + "</b>\n<br>\n");
										}
									}
									// Counts every line with a blank first field, including
									// incomplete ones, so cntall - allRecords gives the error
									// total.
									cntall += 1;
								}
							}
						}
					} catch (Exception ex) {
						// Any exception outside the per-row insert try ends the loop. Its message
						// is printed, and the finally block still writes the summary with the
						// counts reached so far.
						ew_Write(ex.Message);
					} finally {
						// The closing script hides the "progbar" element and shows the "closeicon"
						// element in the parent document, so this page is expected to load inside
						// a frame of a page that has both elements.
						ew_Write("<hr><div align=\"center\" style=\"padding-bottom:10px;\"><b><font color=\"#003366\">" + cntall + " " + Language.Phrase("AddressFound") + "</font><br><br><font color=\"#006060\">" + cntImported + " " + Language.Phrase("AddressImported") + " - Callcenter: " + CCname + "</font><br><br><font color=\"#cc0000\">" + (allRecords - cntImported) + " " + Language.Phrase("AddressPassed") + "</font><br><br><font color=\"#cc00cc\">" + (cntall - allRecords) + " " + Language.Phrase("AddressError") + "</font><br><br><br><a href=\"javascript:top.location.href='AddressPoollist.aspx';\">" + Language.Phrase("AddressPool") + "</a></b></div><script type=\"text/javascript\">parent.document.getElementById(\"progbar\").style.display = \"none\";parent.document.getElementById(\"closeicon\").style.display = \"block\";</script>");
					}
				} else {
					ew_Write("<font style=\"font-size:8pt;\">");
					// Only the worksheet named Tabelle1 is read. Because of HDR=YES in the
					// connection string, its first row is used as the header and the data starts
					// on the second row.
					string sqlobject = "SELECT * FROM [Tabelle1$]";
					OleDbConnection objConnection = new OleDbConnection();
					try {
						OleDbConnectionStringBuilder csb = new OleDbConnectionStringBuilder();
						// A name containing ".xlsx" selects the ACE provider and anything else
						// selects Jet. IMEX=1 tells the provider to read mixed-type columns as
						// text.
						csb.DataSource = ResolveUploadPath(HttpContext.Current.Request.PhysicalApplicationPath + "App_Upload\\ExcelFiles", Convert.ToString(ew_Get("ExcelFile")));
						if (Convert.ToString(ew_Get("ExcelFile")).IndexOf(".xlsx") != -1) {
							csb.Provider = "Microsoft.ACE.OLEDB.12.0";
							csb["Extended Properties"] = "Excel 12.0 Xml;HDR=YES;IMEX=1";
						} else {
							csb.Provider = "Microsoft.Jet.OLEDB.4.0";
							csb["Extended Properties"] = "Excel 8.0;HDR=YES;IMEX=1";
						}
						connectstring = csb.ConnectionString;
						objConnection.ConnectionString = connectstring;
						objConnection.Open();
						OleDbCommand objCommand = new OleDbCommand(sqlobject, objConnection);
						OleDbDataReader objDataReader = objCommand.ExecuteReader();
						// The same per-row steps as in the CSV branch run here, but every sheet
						// row is processed and counted, with no first-column test. A null cell
						// comes back as DBNull, which Convert.ToString turns into "", and an index
						// past the sheet's last column throws to the outer catch.
						while ((objDataReader.Read())) {
							bExist = false;
							blackflag = false;
							CustomersPhoneNumber = "";
							XCustomersPhoneNumber = "";
							CustomersAreaCode = "";
							CustomersPhone = "";
							CampaignsName = Convert.ToString(ew_Get("CampaignsName"));
							CustomersGender = 0;
							CustomersFirstname = Convert.ToString(objDataReader.GetValue(4)).Trim();
							CustomersLastname = Convert.ToString(objDataReader.GetValue(5)).Trim();
							XAreaCode = Convert.ToString(objDataReader.GetValue(11)).Trim();
							XPhone = Convert.ToString(objDataReader.GetValue(12)).Trim();
							XAreaCode = ExtractToNumber(XAreaCode);
							XPhone = ExtractToNumber(XPhone);

							if (CustomersFirstname != "" && CustomersLastname != "" && XAreaCode != "" && XPhone != "") {
								if (XAreaCode != XPhone) {
									CustomersPhone = XPhone;
									CustomersAreaCode = XAreaCode;
									if (!XAreaCode.StartsWith("00", StringComparison.Ordinal)) {
										CustomersAreaCode = "00" + CustomersAreaCode;
									}
								} else {
									XCustomersPhoneNumber = XAreaCode;
									if (!XCustomersPhoneNumber.StartsWith("00", StringComparison.Ordinal)) {
										XCustomersPhoneNumber = "00" + XCustomersPhoneNumber;
									}
									if ((XCustomersPhoneNumber.Length > 7)) {
										CustomersAreaCode = XCustomersPhoneNumber.Substring(0, 7);
										CustomersPhone = XCustomersPhoneNumber.Replace(CustomersAreaCode, "");
									}
								}

								CustomersPhoneNumber = CustomersAreaCode + CustomersPhone;
								if (CustomersPhoneNumber == "") {
									XCustomersPhoneNumber = "";
									CustomersPhoneNumber = "";
									XAreaCode = "";
									XPhone = "";
									CustomersAreaCode = "";
									CustomersPhone = "";
								} else if (ew_SameStr(ew_Get("blacklist"), "1")) {
									sql = "SELECT Top 1 SperrlisteID FROM Sperrliste WHERE Telefonnummer = '" + CustomersPhoneNumber + "'";
									OdbcDataReader conflictrs = Conn.GetDataReader(sql);
									if ((conflictrs.Read())) {
										blackflag = true;
									}
									conflictrs.Close();
									conflictrs.Dispose();
								}

								// find exist successful record
								if ((CustomersPhoneNumber.Length > 9)) {
									if ((CustomersPhoneNumber.Substring(0, 4) == "0049" || CustomersPhoneNumber.Substring(0, 4) == "0043" || CustomersPhoneNumber.Substring(0, 4) == "0090")) {
										sql = "SELECT Top 1 CustomersID FROM Customers WHERE (CustomersPhoneNumber = '" + CustomersPhoneNumber + "' AND CustomersCCAdmin = " + Convert.ToInt32(CCAdminId) + ")";
										OdbcDataReader theXsrs = Conn.GetDataReader(sql);
										if ((theXsrs.Read())) {
											bExist = true;
										}
										theXsrs.Close();
										theXsrs.Dispose();
									}
								}

								// Find Callcenter Data
								OdbcDataReader CCrs = Conn.GetDataReader("SELECT CallcentersID, CallcentersName FROM Callcenters WHERE CallcentersAdmin = " + Convert.ToInt32(CCAdminId));
								if (CCrs.Read()) {
									CCname = Convert.ToString(CCrs["CallcentersName"]);
								}
								CCrs.Close();
								CCrs.Dispose();

								if (!blackflag && !bExist && (CustomersPhoneNumber.Length > 9) && (CampaignsName != "")) {
									// check campaign exist
									if ((CampaignsName != "")) {
										sql = "SELECT CampaignsID FROM Campaigns WHERE CampaignsName = '" + ew_AdjustSql(CCname + " - " + CampaignsName) + "' AND CampaignsAdmin = " + Convert.ToInt32(CCAdminId);
										OdbcDataReader cmprs = Conn.GetDataReader(sql);
										if ((cmprs.Read())) {
											CampaignsID = Convert.ToInt32(cmprs["CampaignsID"]);
										} else {
											try {
												ew_Execute("INSERT INTO Campaigns (CampaignsActive, CampaignsName, CampaignsAdmin) VALUES (1, '" + ew_AdjustSql(CCname + " - " + CampaignsName) + "', " + Convert.ToInt32(CCAdminId) + ")");
											} catch (Exception) {
											}
										}
										cmprs.Close();
										cmprs.Dispose();
										OdbcDataReader adcmprs = Conn.GetDataReader("SELECT CampaignsID FROM Campaigns WHERE CampaignsName = '" + ew_AdjustSql(CCname + " - " + CampaignsName) + "'");
										if ((adcmprs.Read())) {
											CampaignsID = Convert.ToInt32(adcmprs["CampaignsID"]);
										}
										adcmprs.Close();
										adcmprs.Dispose();
									}

									// Get CustomersGender Data
									if ((Convert.ToString(objDataReader.GetValue(2)).Trim() != "")) {
										if ((Convert.ToString(objDataReader.GetValue(2)).Trim().ToLower() == "herr")) {
											CustomersGender = 1;
										} else if ((Convert.ToString(objDataReader.GetValue(2)).Trim().ToLower() == "frau")) {
											CustomersGender = 2;
										} else if ((Convert.ToString(objDataReader.GetValue(2)).Trim().ToLower() == "firma")) {
											CustomersGender = 3;
										} else if ((ExtractToNumber(Convert.ToString(objDataReader.GetValue(2))) != "")) {
											CustomersGender = Convert.ToInt32(ExtractToNumber(Convert.ToString(objDataReader.GetValue(2))));
										}
									}
									CustomersTitle = Convert.ToString(objDataReader.GetValue(3)).Trim();
									CustomersStreet = Convert.ToString(objDataReader.GetValue(7)).Trim();
									CustomersZipCode = Convert.ToString(objDataReader.GetValue(8)).Trim();
									CustomersZipCode = ExtractToNumber(CustomersZipCode);
									CustomersCountry = Convert.ToString(objDataReader.GetValue(10)).Trim();
									CustomersCountry = CustomersCountry.ToUpper();
									if ((CustomersZipCode.Length > 1 && CustomersZipCode.Substring(0, 1) != "0" && CustomersZipCode.Length < 5 && CustomersCountry == "DE")) {
										CustomersZipCode = "0" + CustomersZipCode;
									}
									CustomersState = Convert.ToString(objDataReader.GetValue(9)).Trim();
									CustomersBankname = Convert.ToString(objDataReader.GetValue(13)).Trim();
									CustomersBankCode = Convert.ToString(objDataReader.GetValue(14)).Trim();
									CustomersBankCode = ExtractToNumber(CustomersBankCode);
									CustomersAccountNumber = Convert.ToString(objDataReader.GetValue(15)).Trim();
									CustomersAccountOwner = Convert.ToString(objDataReader.GetValue(16)).Trim();
									CustomersEmail = Convert.ToString(objDataReader.GetValue(17)).Trim();
									CustomersPass = Convert.ToString(objDataReader.GetValue(18)).Trim();
									if ((Convert.ToString(objDataReader.GetValue(19)).Trim() == "1")) {
										CustomersIsLocked = 1;
									} else {
										CustomersIsLocked = 0;
									}

									// Customers_Birthday
									if ((Convert.ToString(objDataReader.GetValue(6)).Trim().IndexOf("/") != -1) && Microsoft.VisualBasic.Information.IsDate(objDataReader.GetValue(6))) {
										try {
											CustomersBirthDate = ew_UnFormatDateTime((Convert.ToString(objDataReader.GetValue(6)).Trim()), 6); // YYYYmmdd
											CustomersBirthDate = ExtractToNumber(Convert.ToString(CustomersBirthDate));
										} catch (Exception) {
											CustomersBirthDate = "0";
										}
									} else if ((Convert.ToString(objDataReader.GetValue(6)).Trim().IndexOf("-") != -1) && Microsoft.VisualBasic.Information.IsDate(objDataReader.GetValue(6))) {
										try {
											CustomersBirthDate = ew_UnFormatDateTime((Convert.ToString(objDataReader.GetValue(6)).Trim()), 1); // YYYYmmdd
											CustomersBirthDate = ExtractToNumber(Convert.ToString(CustomersBirthDate));
										} catch (Exception) {
											CustomersBirthDate = "0";
										}
									} else if ((Convert.ToString(objDataReader.GetValue(6)).Trim() != "") && (Convert.ToString(objDataReader.GetValue(6)).Trim().IndexOf(".") != -1)) {
										try {
											CustomersBirthDate = ew_UnFormatDateTime((Convert.ToString(objDataReader.GetValue(6)).Trim()), 7); // YYYYmmdd
											CustomersBirthDate = ExtractToNumber(Convert.ToString(CustomersBirthDate));
										} catch (Exception) {
											CustomersBirthDate = "0";
										}
									} else if ((Convert.ToString(objDataReader.GetValue(6)).Trim() != "") && ExtractToNumber(Convert.ToString(objDataReader.GetValue(6))).Length == 8) {
										try {
											CustomersBirthDate = ExtractToNumber(Convert.ToString(objDataReader.GetValue(6)));
										} catch (Exception) {
											CustomersBirthDate = "0";
										}
									} else if ((Convert.ToString(objDataReader.GetValue(6)).Trim() != "") && ExtractToNumber(Convert.ToString(objDataReader.GetValue(6))).Length == 6) {
										try {
											CustomersBirthDate = "19" + ExtractToNumber(Convert.ToString(objDataReader.GetValue(6)));
										} catch (Exception) {
											CustomersBirthDate = "0";
										}
									} else {
										CustomersBirthDate = "0";
									}
									CustomersBirthDate = ExtractToNumber(CustomersBirthDate).Length == 8 ? ExtractToNumber(CustomersBirthDate) : "0";
									CustomersOrigin = Convert.ToString(objDataReader.GetValue(21)).Trim();
									CustomersAGResult = 0;
									QueryStatus = 0;
									if ((ExtractToNumber(Convert.ToString(objDataReader.GetValue(22))) != "")) {
										CustomersAGResult = Convert.ToInt32(ExtractToNumber(Convert.ToString(objDataReader.GetValue(22))));
									}
									if ((CustomersAGResult == 1)) {
										QueryStatus = 1;
									}

									CustomersNote = Convert.ToString(objDataReader.GetValue(23)).Trim();

									// Customers_AGCallDate
									if ((Convert.ToString(objDataReader.GetValue(25)).Trim().IndexOf("/") != -1) && Microsoft.VisualBasic.Information.IsDate(objDataReader.GetValue(25))) {
										try {
											CustomersAGCallDate = ew_UnFormatDateTime((Convert.ToString(objDataReader.GetValue(25)).Trim()), 6); // YYYYmmdd
											CustomersAGCallDate = ExtractToNumber(Convert.ToString(CustomersAGCallDate));
										} catch (Exception) {
											CustomersAGCallDate = "0";
										}
									} else if ((Convert.ToString(objDataReader.GetValue(25)).Trim().IndexOf("-") != -1) && Microsoft.VisualBasic.Information.IsDate(objDataReader.GetValue(25))) {
										try {
											CustomersAGCallDate = ew_UnFormatDateTime((Convert.ToString(objDataReader.GetValue(25)).Trim()), 1); // YYYYmmdd
											CustomersAGCallDate = ExtractToNumber(Convert.ToString(CustomersAGCallDate));
										} catch (Exception) {
											CustomersAGCallDate = "0";
										}
									} else if ((Convert.ToString(objDataReader.GetValue(25)).Trim() != "") && (Convert.ToString(objDataReader.GetValue(25)).Trim().IndexOf(".") != -1)) {
										try {
											CustomersAGCallDate = ew_UnFormatDateTime((Convert.ToString(objDataReader.GetValue(25)).Trim()), 7); // YYYYmmdd
											CustomersAGCallDate = ExtractToNumber(Convert.ToString(CustomersAGCallDate));
										} catch (Exception) {
											CustomersAGCallDate = "0";
										}
									} else if ((Convert.ToString(objDataReader.GetValue(25)).Trim() != "") && ExtractToNumber(Convert.ToString(objDataReader.GetValue(25))).Length == 8) {
										try {
											CustomersAGCallDate = ExtractToNumber(Convert.ToString(objDataReader.GetValue(25)));
										} catch (Exception) {
											CustomersAGCallDate = "0";
										}
									} else if ((Convert.ToString(objDataReader.GetValue(25)).Trim() != "") && ExtractToNumber(Convert.ToString(objDataReader.GetValue(25))).Length == 6) {
										try {
											CustomersAGCallDate = "19" + ExtractToNumber(Convert.ToString(objDataReader.GetValue(25)));
										} catch (Exception) {
											CustomersAGCallDate = "0";
										}
									} else {
										CustomersAGCallDate = "0";
									}
									// Unlike the CSV branch, column 0 can hold a value here, so
									// the product gets its digits.
									CustomersProduct = ExtractToNumber(Convert.ToString(objDataReader.GetValue(0)));
									CustomersAGCallDate = ExtractToNumber(CustomersAGCallDate).Length == 8 ? ExtractToNumber(CustomersAGCallDate) : "0";

									CustomersPhoneNumber = ew_AdjustSql(CustomersPhoneNumber).ToString();
									if ((CampaignsID != 0)) {

										// Insert into database
										string sqlInsertx = "INSERT INTO Customers (CustomersCallType, CustomersProduct, CustomersCampaign, CustomersOrigin, CustomersGender, CustomersTitle, CustomersFirstname, CustomersLastname, CustomersBirthDate, CustomersStreet, CustomersZipCode, CustomersState, CustomersCountry, CustomersAreaCode, CustomersPhone, CustomersPhoneNumber, CustomersBankname, CustomersBankCode, CustomersAccountNumber, CustomersAccountOwner, CustomersEmail, CustomersPass, CustomersIsLocked, CustomersAddedDate, CustomersLastIP, CustomersCallcenter, CustomersCCAdmin, CustomersAGResult, CustomersAGCallDate, CustomersAGRemarks) VALUES (" + QueryStatus + ", '" + CustomersProduct + "', " + ew_AdjustSql(CampaignsID) + ", '" + ew_AdjustSql(CustomersOrigin) + "', " + ew_AdjustSql(CustomersGender) + ", '" + ew_AdjustSql(ew_TruncateMemo(CustomersTitle, 100, true)) + "', '" + ew_AdjustSql(ew_TruncateMemo(CustomersFirstname, 100, true)) + "', '" + ew_AdjustSql(ew_TruncateMemo(CustomersLastname, 100, true)) + "', " + Convert.ToInt32(CustomersBirthDate) + ", '" + ew_AdjustSql(ew_TruncateMemo(CustomersStreet, 255, true)) + "', '" + ew_AdjustSql(CustomersZipCode) + "', '" + ew_AdjustSql(ew_TruncateMemo(CustomersState, 100, true)) + "', '" + ew_AdjustSql(ew_TruncateMemo(CustomersCountry, 50, true)) + "', '" + ew_AdjustSql(CustomersAreaCode) + "', '" + ew_AdjustSql(CustomersPhone) + "', '" + CustomersPhoneNumber + "', '" + ew_AdjustSql(ew_TruncateMemo(CustomersBankname, 100, true)) + "', '" + ew_AdjustSql(CustomersBankCode) + "', '" + ew_AdjustSql(CustomersAccountNumber) + "', '" + ew_AdjustSql(ew_TruncateMemo(CustomersAccountOwner, 100, true)) + "', '" + ew_AdjustSql(ew_TruncateMemo(CustomersEmail, 150, true)) + "', '" + ew_AdjustSql(CustomersPass) + "', " + ew_AdjustSql(CustomersIsLocked) + ", " + Convert.ToInt32(ew_CurrentDate()) + ", '" + ew_CurrentUserIP() + "', " + CCID + ", " + Convert.ToInt32(CCAdminId) + ", " + CustomersAGResult + ", " + Convert.ToInt32(CustomersAGCallDate) + ", '" + ew_AdjustSql(ew_TruncateMemo(CustomersNote, 255, true)) + "')";
										try {
											OdbcDataReader updrs = Conn.GetDataReader("SELECT CustomersID FROM Customers WHERE (CustomersPhoneNumber = '" + CustomersPhoneNumber + "' AND (CustomersCCAdmin = " + Convert.ToInt32(CCAdminId) + " OR CustomersAGResult = 1))");
											if ((updrs.Read())) {
												ew_Write("! ");
											} else {
												ew_Execute(sqlInsertx);
												ew_Write(". ");
												cntImported += 1;
											}
											updrs.Close();
											updrs.Dispose();
										} catch (Exception ex) {
											ew_Write(ex.Message + "<br>");
										}
									}
								} else {
									ew_Write("! ");
								}

								allRecords += 1;
								if (allRecords % 100 == 0 && allRecords != 0) {
									ew_Write("<b>" + allRecords + "</b>\n<br>\n");
								}
							}
							// Every sheet row counts toward cntall, so incomplete rows raise the
							// error total.
							cntall += 1;
						}
						// These are closed only when the loop finishes without an exception. The
						// summary in finally is written in both cases.
						objDataReader.Close();
						objCommand.Dispose();
						objConnection.Close();
					} catch (Exception ex) {
						ew_Write(ex.Message);
					} finally {
						ew_Write("<hr><div align=\"center\" style=\"padding-bottom:10px;\"><b><font color=\"#003366\">" + cntall + " " + Language.Phrase("AddressFound") + "</font><br><br><font color=\"#006060\">" + cntImported + " " + Language.Phrase("AddressImported") + " - Callcenter: " + CCname + "</font><br><br><font color=\"#cc0000\">" + (allRecords - cntImported) + " " + Language.Phrase("AddressPassed") + "</font><br><br><font color=\"#cc00cc\">" + (cntall - allRecords) + " " + Language.Phrase("AddressError") + "</font><br><br><br><a href=\"javascript:top.location.href='AddressPoollist.aspx';\">" + Language.Phrase("AddressPool") + "</a></b></div><script type=\"text/javascript\">parent.document.getElementById(\"progbar\").style.display = \"none\";parent.document.getElementById(\"closeicon\").style.display = \"block\";</script>");
					}
				}
				// With no rows examined, the bottom-scroll timer is replaced by one that keeps the
				// page scrolled to the top, where the summary is then visible.
				if ((cntall < 1)) {
					ew_Write("<script type=\"text/javascript\">clearInterval(lockit);setInterval(\"window.scrollTo(0,0)\",10);</script>");
				}
				ew_Write("</font></body></html>");

				// The audit entry is written after either branch, even one that stopped on an
				// error. The id is the current time with 14 digits in yyyyMMddHHmmss order, and
				// the action text reads like "Total: 250 - OK: 200".
				string filename = ew_Get("ExcelFile");
				string type = "ADDRESS IMPORT";
				string logtable = "log";
				System.DateTime d = System.DateTime.Now;
				string id = d.ToString("yyyyMMddHHmmss");
				string user = Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"]);
				string action = "Total: " + cntall + " - OK: " + cntImported;
				ew_WriteAuditTrail(logtable, id, type, user, filename, action, CCname, "", "", "");
			}

			// This login check runs only after the import. A failed check clears the output and
			// redirects to loginblank.aspx through Page_Terminate.
			if (!Security.IsLoggedIn())
				Page_Terminate("loginblank.aspx");
		}


		//
		// Page Load event
		//
		public void Page_Load()
		{
		} // Page_Load

		//
		// Page Unload event
		//
		public void Page_Unload()
		{
		} // Page_Unload

		//
		// Page Redirecting event
		//
		public void Page_Redirecting(ref string url)
		{
		} // Page_Redirecting

		//
		// Message Showing event
		//
		public void Message_Showing(ref string msg)
		{
		} // Message_Showing

		/// <summary>
		/// Represents a line of CSV data.
		/// </summary>
		public class CsvRow : List<string>
		{
			/// <summary>
			/// Holds the raw text of the line most recently read or written with this row.
			/// </summary>
			public string LineText { get; set; }
		}

		/// <summary>
		/// Writes CsvRow values separated by ';', the same separator that CsvFileReader expects.
		/// The filename constructor uses StreamWriter's file mode, which replaces an existing file.
		/// </summary>
		public class CsvFileWriter : StreamWriter
		{
			public CsvFileWriter(Stream stream) : base(stream)
			{
			}

			public CsvFileWriter(string filename) : base(filename)
			{
			}

			/// <summary>
			/// Writes a single row to a CSV file.
			/// </summary>
			/// <param name="row">The row to be written</param>
			public void WriteRow(CsvRow row)
			{
				// Fields containing a quote or a semicolon are quoted and their quotes doubled:
				// a;b becomes "a;b" and say "hi" becomes "say ""hi""". All other values are
				// written as they are.
				StringBuilder builder = new StringBuilder();
				bool firstColumn = true;
				foreach (string value in row) {
					// Add separator if this isn't the first value
					if (!firstColumn) {
						builder.Append(';');
					}
					// Implement special handling for values that contain semicolon or quote
					// Enclose in quotes and double up any double quotes
					if (value.IndexOfAny(new char[] {
						'"',
						';'
					}) != -1) {
						builder.AppendFormat("\"{0}\"", value.Replace("\"", "\"\""));
					} else {
						builder.Append(value);
					}
					firstColumn = false;
				}
				row.LineText = builder.ToString();
				WriteLine(row.LineText);
			}
		}

		/// <summary>
		/// Reads one physical line per row, so a quoted field cannot contain a line break. The
		/// filename constructor relies on StreamReader's default encoding, which is UTF-8 unless a
		/// byte-order mark says otherwise.
		/// </summary>
		public class CsvFileReader : StreamReader
		{
			public CsvFileReader(Stream stream) : base(stream)
			{
			}

			public CsvFileReader(string filename) : base(filename)
			{
			}

			/// <summary>
			/// Reads a row of data from a CSV file
			/// </summary>
			/// <param name="row"></param>
			/// <returns></returns>
			public bool ReadRow(CsvRow row)
			{
				// Empty lines are skipped, and false is returned only at end of stream. A line
				// holding only spaces is not empty and yields one field made of those spaces.
				row.LineText = ReadLine();
				while (row.LineText != null && row.LineText.Length == 0)
					row.LineText = ReadLine();
				if (String.IsNullOrEmpty(row.LineText))
					return false;

				// pos walks through the line text. rows counts the fields stored so far and is the
				// index of the next slot to fill.
				int pos = 0;
				int rows = 0;

				while (pos < row.LineText.Length) {
					string value;

					// Special handling for quoted field
					if (row.LineText[pos] == '"') {
						// Skip initial quote
						pos++;

						// Parse quoted value
						int start = pos;
						// Trace for "a""b";c: start is 1, the doubled quote at 2 and 3 is stepped
						// over, and the quote at 5 is followed by ';', so pos goes back to 5. That
						// gives the value a""b, which becomes a"b. A quote that is never closed
						// runs to the end of the line and takes all of it as the value.
						while (pos < row.LineText.Length) {
							// Test for quote character
							if (row.LineText[pos] == '"') {
								// Found one
								pos++;

								// If two quotes together, keep one
								// Otherwise, indicates end of value
								if (pos >= row.LineText.Length || row.LineText[pos] != '"') {
									pos--;
									break;
								}
							}
							pos++;
						}
						value = row.LineText.Substring(start, pos - start);
						value = value.Replace("\"\"", "\"");
					} else {
						// Parse unquoted value
						int start = pos;
						// Spaces are kept, and a ';' right at pos gives an empty field, so "a;;b"
						// yields "a", "" and "b".
						while (pos < row.LineText.Length && row.LineText[pos] != ';')
							pos++;
						value = row.LineText.Substring(start, pos - start);
					}

					// Add field to list
					if (rows < row.Count) {
						// Existing slots from the previous line are overwritten before new ones
						// are added, which is what lets a single CsvRow be reused across calls.
						row[rows] = value;
					} else {
						row.Add(value);
					}
					rows++;

					// Eat up to and including next separator
					while (pos < row.LineText.Length && row.LineText[pos] != ';') {
						// After a quoted value this drops any characters left before the
						// separator, so "a"x;b gives "a" and "b".
						pos++;
					}

					if (pos < row.LineText.Length) {
						// Example: in "a;" the step past ';' reaches the end of the line, so an
						// empty second field is added. Without that, the row would have only one
						// field.
						pos++;
						// A separator at the end of the line ends an empty last field
						if (pos == row.LineText.Length) {
							if (rows < row.Count) {
								row[rows] = "";
							} else {
								row.Add("");
							}
							rows++;
						}
					}
				}
				// Delete any unused items
				while (row.Count > rows) {
					// Removes the slots left over from a longer earlier line, e.g. 6 of them when
					// 26 fields are followed by 20. Reading row[25] then throws instead of
					// returning a stale value.
					row.RemoveAt(rows);
				}

				// Return true if any columns read
				return (row.Count > 0);
			}
		}
	} // end of cindex class
} // end of _importfromexcel class
