/*
 * Shows one Admins record read-only, with lookup text in place of stored IDs. Page_Load builds the
 * nested cAdmins_view and runs its Page_Init, which loads the user profile and checks security; a
 * failed check goes to Page_Terminate with a redirect URL. Page_Main then loads the list recordset
 * and finds the record, either by the AdminsID query value or by a start position. It copies that
 * row into the Admins fields and renders their view values through lookup queries. The lookups
 * share the sSqlWrk family of work fields, so each query string must be built before
 * LookupViewValue reads it. Page_Unload disposes the view object, which runs Page_Terminate with
 * no URL.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Web;

public partial class Adminsview : XTR7_CallcentermaskeCY
{
// Page object
public cAdmins_view Admins_view;

// Page_Load
protected void Page_Load(object sender, EventArgs e)
{

	// Page init processing
	Admins_view = new cAdmins_view(this);
	// Page_Init runs before the response settings below. If a security check fails, it calls
	// Page_Terminate with a URL, and Response.Redirect ends the request there, so Page_Main is
	// never reached.
	Admins_view.Page_Init();

	// Buffer response
	Response.Buffer = true;

	// No cache
	Response.Cache.SetCacheability(HttpCacheability.NoCache);

	// Page main processing
	Admins_view.Page_Main();
}

// Page_Unload
protected void Page_Unload(object sender, EventArgs e)
{
	// The null check covers a Page_Load that failed before the view object was assigned. Dispose
	// calls Page_Terminate with an empty URL, so resources are released without a redirect.
	if (Admins_view != null)
		Admins_view.Dispose();
}
}
public partial class Adminsview {
/// <summary>
/// Class for Admins_view
/// </summary>
public class cAdmins_view : XTR7Page, IDisposable {

	// Lookup work variables
	private ArrayList RsWrk;
	/// <summary>
	/// RenderRow's lookups share these fields: sFilterWrk and sWhereWrk are built into sSqlWrk,
	/// which LookupViewValue reads. arwrk, RsWrk and odwrk serve only the comma-separated
	/// AdminsBranches lookup.
	/// </summary>
	private DbDataReader drWrk;
	private string sSqlWrk;
	private string sWhereWrk;
	private string sFilterWrk;
	private string[] arwrk;
	private OrderedDictionary odwrk;

	// Paging variables
	public int lDisplayRecs;
	/// <summary>
	/// lStartRec is the 1-based position of the shown record within the list recordset. lTotalRecs
	/// is -1 until a count succeeds.
	/// </summary>
	public int lStartRec;
	public int lStopRec;
	public int lTotalRecs;
	public int lRecRange;
	public int lRecCnt;
	public string sSrchWhere;
	public cNumericPager Pager;

	// Urls
	public string AddUrl = "";
	public string EditUrl = "";
	public string CopyUrl = "";
	public string DeleteUrl = "";
	public string ViewUrl = "";
	public string ListUrl = "";
	public string ExportPrintUrl = "";
	public string ExportHtmlUrl = "";
	public string ExportExcelUrl = "";
	public string ExportWordUrl = "";
	public string ExportXmlUrl = "";
	public string ExportCsvUrl = "";
	public string InlineAddUrl = "";
	public string InlineCopyUrl = "";
	public string InlineEditUrl = "";
	public string GridAddUrl = "";
	public string GridEditUrl = "";
	public string MultiDeleteUrl = "";
	public string MultiUpdateUrl = "";

	protected string m_DebugMsg = "";

	/// <summary>
	/// Holds the record key taken from the query string, keyed by column name.
	/// </summary>
	public Hashtable arRecKey = new Hashtable();

	// Debug message
	public string DebugMsg {
		get {
			return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
		}
		// Each assignment appends to the text already there. For example, setting "a" and then "b"
		// stores "a<br />b", which the getter returns as "<p>a<br />b</p>".
		set {
			if (m_DebugMsg != "")
				m_DebugMsg += "<br />" + value;
			else
				m_DebugMsg = value;
		}
	}

	// Message
	public string Message {
		get {
			return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
		}
		set {
			// The message lives in session, so one set just before a redirect is still there on
			// the next page. A value equal to the stored text is not appended again: "x" then "x"
			// stays "x", but "x" then "y" becomes "x<br>y".
			if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
				if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) // Append
					ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
			} else {
				ew_Session["CallcentermaskeCY_Message"] = value;
			}
		}
	}

	// Show message
	public void ShowMessage() {
		string sMessage = Message;
		Message_Showing(ref sMessage);
		if (sMessage != "")
			ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
		// Clearing the session copy after writing means each message is shown only once.
		ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in session
	}

	// Page URL
	public string PageUrl {
		get {
			// The URL always ends in "?" or "&", so callers can append "name=value" directly, for
			// example "page?t=<TableVar>&export=print".
			string PageUrl = ew_CurrentPage() + "?";
			if (Admins.UseTokenInUrl)
				PageUrl += "t=" + Admins.TableVar + "&";
			return PageUrl;
		}
	}

	// Validate page request
	public bool IsPageRequest() {
		// With tokens off, every request is accepted. With tokens on, "t" must equal TableVar; the
		// query-string value is checked last, so it overrides a posted form value.
		if (!Admins.UseTokenInUrl)
			return true;
		bool result = false;
		if (ObjForm != null)
			result = (Admins.TableVar == ObjForm.GetValue("t"));
		if (ew_Get("t") != "")
			result = (Admins.TableVar == ew_Get("t"));
		return result;
	}

	// ASP.NET page object
	public Adminsview AspNetPage {
		get { return (Adminsview)m_ParentPage; }
	}

	// Admins
	public cAdmins Admins {
		get { return ParentPage.Admins; }
		set { ParentPage.Admins = value; }
	}

	// Callcenters
	public cCallcenters Callcenters {
		get { return ParentPage.Callcenters; }
		set { ParentPage.Callcenters = value; }
	}

	// Page class constructor
	public cAdmins_view(XTR7_CallcentermaskeCY APage) {
		// m_ParentPage must be set first, because the Admins and Callcenters setters below write
		// through ParentPage.
		m_ParentPage = APage;
		m_Page = this;
		m_PageID = "view";
		m_PageObjName = "Admins_view";
		m_PageObjTypeName = "cAdmins_view";

		// Language object
		Language = new cLanguage(this);

		// Table name
		m_TableName = "Admins";

		// Initialize table objects
		Admins = new cAdmins(this);
		Callcenters = new cCallcenters(this);

		// Open connection
		Conn = new cConnection();
	}

	// Page init
	public void Page_Init() {

		// User profile
		UserProfile = new cUserProfile(this);
		UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

		// Security
		Security = new cAdvancedSecurity(this);
		// The checks run in this order: password expiry, then auto-login, then the login
		// requirement, then view permission, then user ID. Each failure redirects, and the login
		// and permission failures first save the current URL.
		if (Security.IsPasswordExpired())
			Page_Terminate("changepwd.aspx");
		if (!Security.IsLoggedIn())
			Security.AutoLogin();
		if (!Security.IsLoggedIn()) {
			Security.SaveLastUrl();
			Page_Terminate("login.aspx");
		}
		Security.TablePermission_Loading();
		Security.LoadCurrentUserLevel(TableName);
		Security.TablePermission_Loaded();
		if (!Security.CanView) {
			Security.SaveLastUrl();
			Page_Terminate("Adminslist.aspx");
		}
		Security.UserID_Loading();
		if (Security.IsLoggedIn())
			Security.LoadUserID();
		Security.UserID_Loaded();
		// A logged-in user with no user ID is sent to the list page with a NoPermission message
		// held in session.
		if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
			Message = Language.Phrase("NoPermission");
			Page_Terminate("Adminslist.aspx");
		}

		// Save user profile
		if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
			// A valid profile is saved to the database for every user except the system admin.
			if (!Security.IsSysAdmin())
				UserProfile.SaveProfileToDatabase(CurrentUserName());
		} else {
			HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
		}

		// Global page loading event
		ParentPage.Page_Loading();

		// Page load event
		Page_Load();
	}

	// Dispose
	public void Dispose() {
		Page_Terminate("");
	}

	// Page terminate
	public void Page_Terminate(string url) {

		// Page unload event
		Page_Unload();

		// Global page unloaded event
		ParentPage.Page_Unloaded();

		// Close connection
		Conn.Dispose();
		Security = null;
		Admins.Dispose();
		Callcenters.Dispose();
		ObjForm = null;

		// Go to URL if specified
		string sRedirectUrl = url;
		// Page_Redirecting may change or clear the URL; an empty result means no redirect.
		Page_Redirecting(ref sRedirectUrl);
		if (sRedirectUrl != "") {
			// Clearing discards buffered output, which the earlier Response.Buffer setting keeps
			// unsent, so only the redirect is sent.
			HttpContext.Current.Response.Clear();
			HttpContext.Current.Response.Redirect(sRedirectUrl);
		}
	}

	// Page main
	public void Page_Main() {
		// One record per page, so a start position equals a record number. This lets the "start"
		// and "pageno" parameters select the same record.
		lDisplayRecs = 1;
		lRecRange = 10;
		bool bLoadCurrentRecord = false;
		string sReturnUrl = "";
		bool bMatchRecord = false;
		if (IsPageRequest()) { // Validate request

			// Load key from QueryString
			if (ew_Get("AdminsID") != "") {
				Admins.AdminsID.QueryStringValue = ew_Get("AdminsID");
				arRecKey["AdminsID"] = Admins.AdminsID.QueryStringValue;
			} else {
				// Without a key, the record is chosen by position: the "start" or "pageno"
				// parameter, or else the stored StartRecordNumber.
				bLoadCurrentRecord = true;
			}

			// Get action
			Admins.CurrentAction = "I"; // Display form
			// The action is fixed to "I" just above, so this case is the only one that runs.
			switch (Admins.CurrentAction) {
				case "I": // Get a record to display
					lStartRec = 1; // Initialize start position
					OdbcDataReader Rs = LoadRecordset(); // Load records
					// lTotalRecs is 0 or -1 here: -1 when the count failed and the reader had no
					// rows.
					if (lTotalRecs <= 0) { // No record found
						if (ew_Empty(Message))
							Message = Language.Phrase("NoRecord");
						sReturnUrl = "Adminslist.aspx";
					} else if (bLoadCurrentRecord) { // Load current record position
						SetUpStartRec(); // Set up start record position

						// Point to current record
						if (lStartRec <= lTotalRecs) {
							bMatchRecord = true;
							// Each Read moves one row forward, so the reader ends on row
							// lStartRec. For example, lStartRec 3 means three Reads, leaving the
							// third row current.
							for (int i = 1; i <= lStartRec; i++)
								Rs.Read();
						}
					} else { // Match key values
						// lStartRec starts at 1 and grows by one for each row that doesn't match.
						// On a match it therefore equals the record's 1-based position, which is
						// saved for later navigation.
						while (Rs.Read()) {
							if (ew_SameStr(Admins.AdminsID.CurrentValue, Rs["AdminsID"])) {
								Admins.StartRecordNumber = lStartRec; // Save record position
								bMatchRecord = true;
								break;
							}
							lStartRec++;
						}
					}
					// A key with no matching row, or a position past the end, goes back to the
					// list with NoRecord unless a message is already set.
					if (!bMatchRecord) {
						if (ew_Empty(Message))
							Message = Language.Phrase("NoRecord");
						sReturnUrl = "Adminslist.aspx";
					} else {
						LoadRowValues(ref Rs); // Load row values
					}
					if (Rs != null) {
						Rs.Close();
						Rs.Dispose();
					}
					break;
			}
		} else {
			sReturnUrl = "Adminslist.aspx"; // Not page request, return to list
		}
		// Page_Terminate redirects and ends the request; otherwise the row is rendered.
		if (sReturnUrl != "")
			Page_Terminate(sReturnUrl);

		// Render row
		Admins.RowType = EW_ROWTYPE_VIEW;
		RenderRow();
	}

	// Set up starting record parameters
	public void SetUpStartRec() {
		// A page size of zero would make the divisions below fail, so nothing is adjusted in that
		// case.
		if (lDisplayRecs == 0)
			return;
		if (IsPageRequest()) { // Validate request
			// "start" takes precedence over "pageno", and both must be numeric to be used.
			if (ew_Get("start") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("start"))) { // Check for "start" parameter
				lStartRec = ew_ConvertToInt(ew_Get("start"));
				Admins.StartRecordNumber = lStartRec;
			} else if (ew_Get("pageno") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("pageno"))) {
				int nPageNo = ew_ConvertToInt(ew_Get("pageno"));
				// For example, pageno 5 with page size 1 gives 5. If lTotalRecs is 3, the last
				// page boundary is ((3-1)/1)*1+1 = 3, so the value is clamped to 3.
				lStartRec = (nPageNo - 1) * lDisplayRecs + 1;
				if (lStartRec <= 0) {
					lStartRec = 1;
				} else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1) {
					lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
				}
				Admins.StartRecordNumber = lStartRec;
			}
		}
		// Reading the value back from StartRecordNumber means the stored position is used when
		// neither parameter is given.
		lStartRec = Admins.StartRecordNumber;

		// Check if correct start record counter
		if (lStartRec <= 0) { // Avoid invalid start record counter
			lStartRec = 1; // Reset start record counter
			Admins.StartRecordNumber = lStartRec;
		} else if (lStartRec > lTotalRecs) { // Avoid starting record > total records
			// For example, lStartRec 9 with lTotalRecs 7 and page size 1 gives ((7-1)/1)*1+1 = 7.
			lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to last page first record
			Admins.StartRecordNumber = lStartRec;
		} else if ((lStartRec - 1) % lDisplayRecs != 0) {
			lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to page boundary
			Admins.StartRecordNumber = lStartRec;
		}
	}

	// Load default values
	public void LoadDefaultValues() {
	}

	// Load recordset
	public OdbcDataReader LoadRecordset() {

		// Recordset selecting event
		Admins.Recordset_Selecting(ref Admins.CurrentFilter);

		// Load list page SQL
		string sSql = Admins.ListSQL;

		// Count
		lTotalRecs = -1;
		// A failed count is ignored; lTotalRecs stays -1 and the rows are counted from the reader
		// instead.
		try {
			string sCntSql = Admins.SelectCountSQL;
			lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sCntSql));
		} catch {
		}

		// Load recordset
		OdbcDataReader Rs = Conn.GetDataReader(sSql);
		// Counting consumes the forward-only reader, so it is closed and the query is run again to
		// return a reader positioned before the first row.
		if (lTotalRecs < 0 && Rs != null && Rs.HasRows) {
			lTotalRecs = 0;
			while (Rs.Read())
				lTotalRecs++;
			Rs.Close();
			Rs = Conn.GetDataReader(sSql);
		}

		// Recordset selected event
		Admins.Recordset_Selected(Rs);
		return Rs;
	}

	// Load row based on key values
	public bool LoadRow() {
		OdbcDataReader RsRow = null;
		// KeyFilter is built from the current key fields, and Row_Selecting may replace it. The
		// method returns false on no row or on any exception, and the finally block closes the
		// temp reader on every path.
		string sFilter = Admins.KeyFilter;

		// Row selecting event
		Admins.Row_Selecting(ref sFilter);

		// Load SQL based on filter
		Admins.CurrentFilter = sFilter;
		string sSql = Admins.SQL;
		try {
			RsRow = Conn.GetTempDataReader(sSql);
			if (!RsRow.Read())
				return false;
			LoadRowValues(ref RsRow); // Load row values

			// Row selected event
			Admins.Row_Selected(RsRow);
			return true;
		} catch {
			return false;
		} finally {
			Conn.CloseTempDataReader();
		}
	}

	// Load row values from recordset
	public void LoadRowValues(ref OdbcDataReader RsRow) {
		// Boolean columns are stored as the strings "1" or "0", which RenderRow compares against
		// to choose display text.
		Admins.AdminsID.DbValue = RsRow["AdminsID"];
		Admins.AdminsActive.DbValue = ew_ConvertToBool(RsRow["AdminsActive"]) ? "1" : "0";
		Admins.AdminsCommission.DbValue = ew_ConvertToBool(RsRow["AdminsCommission"]) ? "1" : "0";
		Admins.AdminsLevel.DbValue = RsRow["AdminsLevel"];
		Admins.AdminsCallcenter.DbValue = RsRow["AdminsCallcenter"];
		Admins.AdminsName.DbValue = RsRow["AdminsName"];
		Admins.AdminsNickname.DbValue = RsRow["AdminsNickname"];
		Admins.AdminsUser.DbValue = RsRow["AdminsUser"];
		Admins.AdminsPass.DbValue = RsRow["AdminsPass"];
		Admins.AdminsEmail.DbValue = RsRow["AdminsEmail"];
		Admins.AdminsBirthDate.DbValue = RsRow["AdminsBirthDate"];
		Admins.AdminsPhone.DbValue = RsRow["AdminsPhone"];
		Admins.AdminsHandy.DbValue = RsRow["AdminsHandy"];
		Admins.AdminsAddress.DbValue = RsRow["AdminsAddress"];
		Admins.AdminsDate.DbValue = RsRow["AdminsDate"];
		Admins.AdminsBank.DbValue = RsRow["AdminsBank"];
		Admins.AdminsBankCode.DbValue = RsRow["AdminsBankCode"];
		Admins.AdminsAccount.DbValue = RsRow["AdminsAccount"];
		Admins.AdminsTCKimlik.DbValue = RsRow["AdminsTCKimlik"];
		Admins.AdminsSSKNumber.DbValue = RsRow["AdminsSSKNumber"];
		Admins.AdminsSSKStartDate.DbValue = RsRow["AdminsSSKStartDate"];
		Admins.AdminsSSKEndDate.DbValue = RsRow["AdminsSSKEndDate"];
		Admins.AdminsParentID.DbValue = RsRow["AdminsParentID"];
		Admins.AdminsCallType.DbValue = RsRow["AdminsCallType"];
		Admins.AdminsBranches.DbValue = RsRow["AdminsBranches"];
		Admins.AdminsProfile.DbValue = RsRow["AdminsProfile"];
	}

	// Run the lookup in sSqlWrk, fall back to the given value if nothing is found
	private object LookupViewValue(string column, object fallbackValue) {
		// Only the first row is read, and the fallback is used when there is none. The temp reader
		// is closed before returning, so the next lookup can open its own.
		drWrk = Conn.GetTempDataReader(sSqlWrk);
		object result = drWrk.Read() ? drWrk[column] : fallbackValue;
		Conn.CloseTempDataReader();
		return result;
	}

	// Render row values based on field settings
	public void RenderRow() {

		// Initialize urls
		string sKeyParm = "&AdminsID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(Admins.AdminsID.CurrentValue));
		ExportPrintUrl = PageUrl + "export=print" + sKeyParm;
		ExportHtmlUrl = PageUrl + "export=html" + sKeyParm;
		ExportExcelUrl = PageUrl + "export=excel" + sKeyParm;
		ExportWordUrl = PageUrl + "export=word" + sKeyParm;
		ExportXmlUrl = PageUrl + "export=xml" + sKeyParm;
		ExportCsvUrl = PageUrl + "export=csv" + sKeyParm;
		AddUrl = Admins.AddUrl;
		EditUrl = Admins.EditUrl;
		CopyUrl = Admins.CopyUrl;
		DeleteUrl = Admins.DeleteUrl;
		ListUrl = Admins.ListUrl;

		// Row Rendering event
		Admins.Row_Rendering();

		// Displayed fields
		var fields = new[] {
			Admins.AdminsID, Admins.AdminsActive, Admins.AdminsCommission, Admins.AdminsLevel,
			Admins.AdminsCallcenter, Admins.AdminsName, Admins.AdminsNickname, Admins.AdminsUser,
			Admins.AdminsEmail, Admins.AdminsBirthDate, Admins.AdminsPhone, Admins.AdminsHandy,
			Admins.AdminsAddress, Admins.AdminsDate, Admins.AdminsBank, Admins.AdminsBankCode,
			Admins.AdminsAccount, Admins.AdminsTCKimlik, Admins.AdminsSSKNumber, Admins.AdminsSSKStartDate,
			Admins.AdminsSSKEndDate, Admins.AdminsParentID, Admins.AdminsCallType, Admins.AdminsBranches,
			Admins.AdminsProfile
		};

		// Common render codes for all row types
		foreach (var fld in fields) {
			// Cell styles and attribute collections are reset on every render, so nothing carries
			// over from a previous row.
			fld.CellCssStyle = "";
			fld.CellCssClass = "";
			fld.CellAttrs.Clear();
			fld.ViewAttrs.Clear();
			fld.EditAttrs.Clear();
		}

		if (Admins.RowType == EW_ROWTYPE_VIEW) { // View row
			foreach (var fld in fields) {
				fld.CssStyle = "";
				fld.CssClass = "";
				fld.ViewCustomAttributes = "";
			}

			// AdminsID
			Admins.AdminsID.ViewValue = Admins.AdminsID.CurrentValue;

			// AdminsActive
			Admins.AdminsActive.ViewValue = (Convert.ToString(Admins.AdminsActive.CurrentValue) == "1") ? "+" : "-";
			Admins.AdminsActive.CssStyle = "font-weight:bold;text-align:center;";

			// AdminsCommission
			Admins.AdminsCommission.ViewValue = (Convert.ToString(Admins.AdminsCommission.CurrentValue) == "1") ? "Komission" : "Festlohn";

			// AdminsLevel
			if ((Security.CurrentUserLevel & 16) == 16) { // System admin
				if (ew_NotEmpty(Admins.AdminsLevel.CurrentValue)) {
					// Values are passed through ew_AdjustSql before being placed in SQL. If no row
					// matches, the raw ID is shown.
					sFilterWrk = "[UserLevelID] = " + ew_AdjustSql(Admins.AdminsLevel.CurrentValue);
					sWhereWrk = "([UserLevelID] > 0) AND (" + sFilterWrk + ")";
					sSqlWrk = "SELECT [UserLevelName] FROM [UserLevels] WHERE " + sWhereWrk + " ORDER BY [UserLevelID] Asc";
					Admins.AdminsLevel.ViewValue = LookupViewValue("UserLevelName", Admins.AdminsLevel.CurrentValue);
				} else {
					Admins.AdminsLevel.ViewValue = DBNull.Value;
				}
			} else {
				Admins.AdminsLevel.ViewValue = "********";
			}

			// AdminsCallcenter
			if (ew_NotEmpty(Admins.AdminsCallcenter.CurrentValue)) {
				sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(Admins.AdminsCallcenter.CurrentValue);
				sWhereWrk = "(" + sFilterWrk + ")";
				sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters] WHERE " + sWhereWrk + " ORDER BY [CallcentersName] Asc";
				Admins.AdminsCallcenter.ViewValue = LookupViewValue("CallcentersName", Admins.AdminsCallcenter.CurrentValue);
			} else {
				Admins.AdminsCallcenter.ViewValue = DBNull.Value;
			}
			// Convert.ToString turns DBNull into an empty string, so an empty call center shows as
			// "".
			Admins.AdminsCallcenter.ViewValue = Convert.ToString(Admins.AdminsCallcenter.ViewValue).ToUpper();

			// AdminsName
			Admins.AdminsName.ViewValue = Convert.ToString(Admins.AdminsName.CurrentValue).ToUpper();
			Admins.AdminsName.CssStyle = "font-weight:bold;";

			// AdminsNickname
			Admins.AdminsNickname.ViewValue = Convert.ToString(Admins.AdminsNickname.CurrentValue).ToUpper();

			// AdminsUser
			Admins.AdminsUser.ViewValue = Convert.ToString(Admins.AdminsUser.CurrentValue).ToLower();

			// AdminsEmail
			Admins.AdminsEmail.ViewValue = Convert.ToString(Admins.AdminsEmail.CurrentValue).ToLower();

			// AdminsBirthDate
			Admins.AdminsBirthDate.ViewValue = ew_FormatDateTime(Admins.AdminsBirthDate.CurrentValue, 7);

			// AdminsPhone
			Admins.AdminsPhone.ViewValue = Admins.AdminsPhone.CurrentValue;

			// AdminsHandy
			Admins.AdminsHandy.ViewValue = Admins.AdminsHandy.CurrentValue;

			// AdminsAddress
			Admins.AdminsAddress.ViewValue = Admins.AdminsAddress.CurrentValue;

			// AdminsDate
			Admins.AdminsDate.ViewValue = ew_FormatDateTime(Admins.AdminsDate.CurrentValue, 7);

			// AdminsBank
			Admins.AdminsBank.ViewValue = Convert.ToString(Admins.AdminsBank.CurrentValue).ToUpper();

			// AdminsBankCode
			Admins.AdminsBankCode.ViewValue = Convert.ToString(Admins.AdminsBankCode.CurrentValue).Trim();

			// AdminsAccount
			Admins.AdminsAccount.ViewValue = Convert.ToString(Admins.AdminsAccount.CurrentValue).Trim();

			// AdminsTCKimlik
			Admins.AdminsTCKimlik.ViewValue = Convert.ToString(Admins.AdminsTCKimlik.CurrentValue).Trim();

			// AdminsSSKNumber
			Admins.AdminsSSKNumber.ViewValue = Convert.ToString(Admins.AdminsSSKNumber.CurrentValue).Trim();

			// AdminsSSKStartDate
			Admins.AdminsSSKStartDate.ViewValue = ew_FormatDateTime(Admins.AdminsSSKStartDate.CurrentValue, 7);

			// AdminsSSKEndDate
			Admins.AdminsSSKEndDate.ViewValue = ew_FormatDateTime(Admins.AdminsSSKEndDate.CurrentValue, 7);

			// AdminsParentID
			if (ew_NotEmpty(Admins.AdminsParentID.CurrentValue)) {
				sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Admins.AdminsParentID.CurrentValue);
				sWhereWrk = "(" + sFilterWrk + ")";
				sSqlWrk = "SELECT [AdminsName] FROM [Admins] WHERE " + sWhereWrk + " ORDER BY [AdminsName] Asc";
				Admins.AdminsParentID.ViewValue = LookupViewValue("AdminsName", Admins.AdminsParentID.CurrentValue);
			} else {
				Admins.AdminsParentID.ViewValue = DBNull.Value;
			}
			Admins.AdminsParentID.ViewValue = Convert.ToString(Admins.AdminsParentID.ViewValue).ToUpper();

			// AdminsCallType
			if (ew_NotEmpty(Admins.AdminsCallType.CurrentValue)) {
				sFilterWrk = "[CallTypesID] = " + ew_AdjustSql(Admins.AdminsCallType.CurrentValue);
				sWhereWrk = "(" + sFilterWrk + ")";
				sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes] WHERE " + sWhereWrk + " ORDER BY [CallTypesID] Asc";
				Admins.AdminsCallType.ViewValue = LookupViewValue("CallTypesType", Admins.AdminsCallType.CurrentValue);
			} else {
				Admins.AdminsCallType.ViewValue = DBNull.Value;
			}
			Admins.AdminsCallType.ViewValue = Convert.ToString(Admins.AdminsCallType.ViewValue).ToUpper();

			// AdminsBranches
			if (ew_NotEmpty(Admins.AdminsBranches.CurrentValue)) {
				// For example, "3, 5" builds "[CallcentersID] = 3 OR [CallcentersID] = 5". Each
				// part is trimmed before adjusting.
				arwrk = Convert.ToString(Admins.AdminsBranches.CurrentValue).Split(new char[] { ',' });
				sFilterWrk = "";
				foreach (string sBranch in arwrk) {
					if (sFilterWrk != "")
						sFilterWrk += " OR ";
					sFilterWrk += "[CallcentersID] = " + ew_AdjustSql(sBranch.Trim());
				}
				sWhereWrk = "(" + sFilterWrk + ")";
				sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters] WHERE " + sWhereWrk + " ORDER BY [CallcentersName] Asc";
				RsWrk = Conn.GetRows(sSqlWrk);
				string sBranches = "";
				// Names come out ordered by name, not by their stored order. The separator goes
				// between names but never after the last one.
				for (int i = 0; i < RsWrk.Count; i++) {
					odwrk = (OrderedDictionary)RsWrk[i];
					sBranches += Convert.ToString(odwrk["CallcentersName"]);
					if (i < RsWrk.Count - 1)
						sBranches += ew_ViewOptionSeparator(i);
				}
				Admins.AdminsBranches.ViewValue = sBranches;
			} else {
				Admins.AdminsBranches.ViewValue = DBNull.Value;
			}
			Admins.AdminsBranches.ViewValue = Convert.ToString(Admins.AdminsBranches.ViewValue).ToUpper();

			// AdminsProfile
			Admins.AdminsProfile.ViewValue = Convert.ToString(Admins.AdminsProfile.CurrentValue).Trim();

			// Links and tooltips
			foreach (var fld in fields) {
				fld.HrefValue = "";
				fld.TooltipValue = "";
			}

			// AdminsName links to the record key
			if (!Convert.IsDBNull(Admins.AdminsID.CurrentValue)) {
				// The link uses the ID's view value, falling back to the raw ID, and is made a
				// full URL when exporting.
				Admins.AdminsName.HrefValue = ew_NotEmpty(Admins.AdminsID.ViewValue) ? Convert.ToString(Admins.AdminsID.ViewValue) : Convert.ToString(Admins.AdminsID.CurrentValue);
				if (Admins.Export != "")
					Admins.AdminsName.HrefValue = ew_ConvertFullUrl(Convert.ToString(Admins.AdminsName.HrefValue));
			} else {
				Admins.AdminsName.HrefValue = "";
			}
		}

		// Row Rendered event
		if (Admins.RowType != EW_ROWTYPE_AGGREGATEINIT)
			Admins.Row_Rendered();
	}

	// Show link optionally based on User ID
	public bool ShowOptionLink() {
		// A logged-in user who is not an admin gets the link only if this record's ID is valid for
		// them. Admins and anonymous visitors always get true.
		if (Security.IsLoggedIn()) {
			if (!Security.IsAdmin())
				return Security.IsValidUserID(Admins.AdminsID.CurrentValue);
		}
		return true;
	}

	// Page Load event
	public void Page_Load() {
	}

	// Page Unload event
	public void Page_Unload() {
	}

	// Page Redirecting event
	public void Page_Redirecting(ref string url) {
	}

	// Message Showing event
	public void Message_Showing(ref string msg) {
	}
}
}
