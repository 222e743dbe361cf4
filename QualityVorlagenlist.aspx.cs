/*
 * Serves a paged, searchable and sortable list of customer call records inside an ASP.NET WebForms
 * page. The outer page's Page_Load builds a cQualityVorlagen_list and runs Page_Init, which checks
 * the profile, login, permissions and export settings. It then runs Page_Main, which turns the
 * query-string search, sort, reset and page-size parameters into a WHERE filter and an ORDER BY.
 * Both are kept in session through the shared QualityVorlagen table object. LoadRecordset,
 * SetUpStartRec, RenderRow and RenderListOptions then produce the rows, sharing the workspace
 * fields and the values held on the table's field objects. Page_Unload disposes the object, and
 * Page_Terminate closes the connection, releases the table objects and can redirect.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Common;
using System.Data.Odbc;
using System.Globalization;
using System.Web;

/// <summary>
/// Page class
/// </summary>
public partial class QualityVorlagenlist : XTR7_CallcentermaskeCY {

	// Page object
	public cQualityVorlagen_list QualityVorlagen_list;

	// Page Load event
	protected void Page_Load(object sender, EventArgs e) {
		// The list object must exist and run Page_Init before anything else, because Page_Init
		// loads the user profile and security state and may redirect to the password or login page
		// before any search or filter work starts.
		QualityVorlagen_list = new cQualityVorlagen_list(this);
		QualityVorlagen_list.Page_Init();

		// Buffer and no cache
		Response.Buffer = true;
		// Buffering keeps output in memory, so a later Response.Clear and Redirect in
		// Page_Terminate can still discard it. NoCache stops the browser from reusing a stale list
		// after searches or edits.
		Response.Cache.SetCacheability(HttpCacheability.NoCache);

		// Page main processing
		QualityVorlagen_list.Page_Main();
		// Logs a "Browse" entry for each list request that gets this far, using the user name
		// stored with the session profile.
		QualityVorlagen_list.WriteAuditTrailDummy("Browse");
	}

	// Page Unload event
	protected void Page_Unload(object sender, EventArgs e) {
		// The field is null if construction in Page_Load never completed. Dispose calls
		// Page_Terminate with an empty URL, so unloading closes the connection and table objects
		// without redirecting.
		if (QualityVorlagen_list != null)
			QualityVorlagen_list.Dispose();
	}

#region Page Class

/// <summary>
/// Page Class
/// </summary>
public class cQualityVorlagen_list: XTR7Page, IDisposable {

	// Private class members
	private ArrayList RsWrk; // workspace record set (ArrayList)
	/// <summary>
	/// Workspace fields reused by RenderRow's lookup queries. Each lookup overwrites sFilterWrk,
	/// sWhereWrk and sSqlWrk and opens drWrk through Conn.GetTempDataReader, so their values only
	/// mean something within one field's rendering step.
	/// </summary>
	private DbDataReader drWrk; // workspace data reader
	private string sSqlWrk; // workspace SQL
	private string sWhereWrk; // workspace WHERE clause
	private string sFilterWrk; // workspace filter
	private string[] arwrk; // workspace array (String[])
	private ArrayList alwrk; // workspace ArrayList
	private OrderedDictionary odwrk; // workspace OrderedDictionary
	private string[] armultiwrk; // workspace multi select array (String[])

	// List variables
	public int lDisplayRecs;
	/// <summary>
	/// One-based index of the first record on the current page. SetUpStartRec snaps it to a page
	/// boundary such as 1, 21 or 41 when lDisplayRecs is 20.
	/// </summary>
	public int lStartRec;
	public int lStopRec;
	/// <summary>
	/// Total rows of the list query. LoadRecordset sets it to -1 and then counts rows; it stays -1
	/// when the query returns no rows or a null reader.
	/// </summary>
	public int lTotalRecs;
	public int lRecRange;
	public string sSrchWhere;
	public int lRecCnt;
	public int lEditRowCnt;
	public int lRowCnt;
	public int lRowIndex;
	public int lRecPerRow;
	public int lColCnt;
	public string sDbMasterFilter;
	public string sDbDetailFilter;
	public bool bMasterRecordExists;
	public cListOptions ListOptions;
	public string sMultiSelectKey;
	public bool RestoreSearch;
	public int x_ewPriv;
	public cNumericPager Pager;

	/// <summary>
	/// Reading wraps any collected text in a paragraph tag. Writing appends with a line break when
	/// text already exists, so setting "a" and then "b" reads back as "&lt;p&gt;a&lt;br
	/// /&gt;b&lt;/p&gt;"; assignments accumulate and never replace.
	/// </summary>
	public String DebugMsg {
		get {
			return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
		}
		set {
			if (m_DebugMsg != "") {
				m_DebugMsg += "<br />" + value;
			} else {
				m_DebugMsg = value;
			}
		}
	}

	// Message
	public string Message {
		// The text is kept in session, so it survives the redirect issued by Page_Terminate, for
		// example after cmd=close, until ShowMessage clears it.
		get {
			return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
		}
		// Appends with "<br>" only when the new text differs from the whole stored text. Storing
		// "Saved" and then "Saved" keeps one copy, while "Saved" and then "Deleted" gives
		// "Saved<br>Deleted".
		set {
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
		// Message_Showing can rewrite the text by reference before output. The session entry is
		// cleared afterwards whether or not anything was written, so each message is displayed
		// once.
		string sMessage = Message;
		Message_Showing(ref sMessage);
		if (sMessage != "") // Message in Session, display
			ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
		ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
	}

	// Page URL
	public string PageUrl {
		get {
			// Every URL built from this property ends with "?" or "&", so callers append
			// "name=value" directly. With tokens on, the table variable is added as t so that
			// IsPageRequest can match it.
			string PageUrl = ew_CurrentPage() + "?";
			if (QualityVorlagen.UseTokenInUrl)
				PageUrl += "t=" + QualityVorlagen.TableVar + "&"; // Add page token
			return PageUrl;
		}
	}

	// Validate page request
	public bool IsPageRequest() {
		// With tokens off, every request counts as valid. With tokens on, the query-string t is
		// checked after the posted form value and overrides it whenever present. A request
		// carrying neither yields false, and Page_Main then skips all search, sort and reset
		// handling.
		if (QualityVorlagen.UseTokenInUrl) {
			bool result = false;
			if (ObjForm != null)
				result = (QualityVorlagen.TableVar == ObjForm.GetValue("t"));
			if (ew_Get("t") != "")
				result = (QualityVorlagen.TableVar == ew_Get("t"));
			return result;
		}
		return true;
	}

	// ASP.NET page object
	public QualityVorlagenlist AspNetPage {
		get { return (QualityVorlagenlist)m_ParentPage; }
	}

	// QualityVorlagen
	public cQualityVorlagen QualityVorlagen {
		// Reads and writes go to ParentPage, so everything holding that parent sees the same table
		// object; the constructor creates it through this setter, as it does Callcenters and
		// Admins.
		get { return ParentPage.QualityVorlagen; }
		set { ParentPage.QualityVorlagen = value; }
	}

	// Callcenters
	public cCallcenters Callcenters {
		get { return ParentPage.Callcenters; }
		set { ParentPage.Callcenters = value; }
	}

	// Admins
	public cAdmins Admins {
		get { return ParentPage.Admins; }
		set { ParentPage.Admins = value; }
	}

	// URLs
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
	/// Order matters here. QualityVorlagen must be assigned before the export URLs are built,
	/// because PageUrl reads its UseTokenInUrl and TableVar. The connection object created here is
	/// disposed in Page_Terminate.
	/// </summary>
	public cQualityVorlagen_list(XTR7_CallcentermaskeCY APage) {
		m_ParentPage = APage;
		m_Page = this;

		// Page ID
		m_PageID = "list";

		// Page object name
		m_PageObjName = "QualityVorlagen_list";

		// Page object type name
		m_PageObjTypeName = "cQualityVorlagen_list";

		// Initialize Language object
        Language = new cLanguage(this);

		// Table name
		m_TableName = "QualityVorlagen";

		// Initialize table object
		QualityVorlagen = new cQualityVorlagen(this);
		Callcenters = new cCallcenters(this);
		Admins = new cAdmins(this);

		// Export options
		ExportPrintUrl = PageUrl + "export=print";
		// Each export URL is PageUrl plus an export value. Page_Init reads that same export
		// parameter back from the query string on the follow-up request.
		ExportExcelUrl = PageUrl + "export=excel";
		ExportWordUrl = PageUrl + "export=word";
		ExportHtmlUrl = PageUrl + "export=html";
		ExportXmlUrl = PageUrl + "export=xml";
		ExportCsvUrl = PageUrl + "export=csv";
		AddUrl = QualityVorlagen.AddUrl;
		InlineAddUrl = PageUrl + "a=add";
		GridAddUrl = PageUrl + "a=gridadd";
		GridEditUrl = PageUrl + "a=gridedit";
		MultiDeleteUrl = "QualityVorlagendelete.aspx";
		MultiUpdateUrl = "QualityVorlagenupdate.aspx";
		Conn = new cConnection();

		// List options
		ListOptions = new cListOptions();
	}

	// Initialize page
	public void Page_Init() {

		// User profile
		UserProfile = new cUserProfile(this);
		// The profile is restored from session first, then security runs in sequence. An expired
		// password redirects to changepwd.aspx, and a missing login tries AutoLogin. If the user
		// is still not logged in, the current URL is saved and the user is redirected to
		// login.aspx. Page_Terminate clears the response and calls Response.Redirect, which ends
		// the request, so later steps are not reached after a redirect.
		UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

		// Create Security object

		Security = new cAdvancedSecurity(this);

		// Check Password and Expired check
		if (Security.IsPasswordExpired()) {

			// Redirect
			Page_Terminate("changepwd.aspx");
		}

		// Check login and auto login
		if (!Security.IsLoggedIn()) {
			Security.AutoLogin();
		}
		if (!Security.IsLoggedIn()) {
			Security.SaveLastUrl();

			// Redirect
			Page_Terminate("login.aspx");
		}

		// Check permission
		Security.TablePermission_Loading();
		// Permission loading sits between the Loading and Loaded hooks. LoadCurrentUserLevel uses
		// the table name set in the constructor, and CanList must be true or the user is sent to
		// login with the last URL saved.
		Security.LoadCurrentUserLevel(this.TableName);
		Security.TablePermission_Loaded();
		if (!Security.CanList) {
			Security.SaveLastUrl();

			// Redirect
			Page_Terminate("login.aspx");
		}

		// User ID
		Security.UserID_Loading();
		// The user ID is loaded only for a logged-in user. The profile is then checked against the
		// session ID. A valid profile is saved to the database for every user except the system
		// administrator. An invalid one writes the UserProfileCorrupted phrase straight into the
		// response, without stopping the page.
		if (Security.IsLoggedIn()) Security.LoadUserID();
		Security.UserID_Loaded();
		if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
			if (!Security.IsSysAdmin())
				UserProfile.SaveProfileToDatabase(CurrentUserName());
		} else {

			// Show error message
			HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
		}

		// Get export parameters
		if (ew_Get("export") != "") {
			// The export type comes from the query-string export first, then from a posted
			// exporttype. Only when neither is present is the current URL remembered as the return
			// address for a later export.
			QualityVorlagen.Export = ew_Get("export");
		} else if (ew_Post("exporttype") != "") {
			QualityVorlagen.Export = ew_Post("exporttype");
		} else {
			QualityVorlagen.ExportReturnUrl = ew_CurrentUrl();
		}
		// Copies the export type and table variable to the parent page, so the header output can
		// react to export requests.
		ParentPage.gsExport = QualityVorlagen.Export; // Get export parameter, used in header
		ParentPage.gsExportFile = QualityVorlagen.TableVar; // Get export file, used in header

		// Page Load event
		ParentPage.Page_Loading();
		// ParentPage.Page_Loading runs before this object's own Page_Load hook, which has an empty
		// body here.
		Page_Load();
	}

	public void Dispose() {
		// Terminates with an empty URL, which runs the unload and cleanup steps but skips the
		// redirect.
		Page_Terminate("");
	}

	// Terminate page
	public void Page_Terminate(String url) {

		// Page Unload event
		Page_Unload();
		// The hooks fire before cleanup, so they can still use the connection and table objects.
		// After this, the connection, table objects, list options and form reference are released,
		// so the object is not usable afterwards.
		ParentPage.Page_Unloaded();

		// Close connection

		Conn.Dispose();

		// Clean up objects
		Security = null;
		QualityVorlagen.Dispose();
		Callcenters.Dispose();
		Admins.Dispose();
		ListOptions = null;
		ObjForm = null;

		// Page Redirecting event
		Page_Redirecting(ref url);

		// Go to url if specified
		if (!String.IsNullOrEmpty(url)) {
			// Clearing first drops any buffered output, so only the redirect reaches the browser.
			// Page_Redirecting can change or blank the URL by reference, and an empty URL means no
			// redirect happens.
			HttpContext.Current.Response.Clear();
			HttpContext.Current.Response.Redirect(url);
		}
	}

	// ---------------------------------------------------------------------------------------------
	// Record set / recordset
	// ---------------------------------------------------------------------------------------------

	// Set up Record set (Page Main)
	public void Page_Main() {
		// The page size defaults to 20 until the session or the RecPerPage parameter replaces it,
		// and the record counter starts at 0 for each request.
		lDisplayRecs = 20;
		lRecRange = 10;
		lRecCnt = 0;
		String sSrchAdvanced = ""; // Advanced search filter
		String sSrchBasic = ""; // Basic search filter
		String sFilter = "";
		sSrchWhere = "";
		sDbMasterFilter = "";
		sDbDetailFilter = "";
		// Order inside this block matters. Reset commands clear the session search state before
		// LoadSearchValues reads the query string. RestoreSearchParms refills the field objects
		// from session only when no search value arrived. The advanced WHERE is then built from
		// whatever values the fields hold.
		if (IsPageRequest()) { // Validate request

			// Set up records per page
			SetUpDisplayRecs();

			// Handle reset command
			ResetCmd();

			// Set up list options
			SetupListOptions();

			// Get and validate search values for advanced search
			LoadSearchValues();
			// ValidateSearch clears gsSearchError and returns true, so no error message is set
			// here and the advanced WHERE below is always built.
			if (!ValidateSearch())
				Message = ParentPage.gsSearchError;

			// Restore search parms from Session
			RestoreSearchParms();

			// Call Recordset SearchValidated event
			QualityVorlagen.Recordset_SearchValidated();

			// Set up sorting order
			SetUpSortOrder();

			// Get search criteria for advanced search
			if (ParentPage.gsSearchError == "")
				sSrchAdvanced = AdvancedSearchWhere();

			// Set up sorting order
			SetUpSortOrder();
		}

		// Restore display records
		if (QualityVorlagen.RecordsPerPage == -1 || QualityVorlagen.RecordsPerPage > 0) {
			// RecordsPerPage comes from session: -1 means show all and any positive count is used,
			// while 0 or any other negative value falls back to 20. For example, RecPerPage=0 is
			// stored as 0 by SetUpDisplayRecs and then displayed as 20 here.
			lDisplayRecs = QualityVorlagen.RecordsPerPage; // Restore from Session
		} else {
			lDisplayRecs = 20; // Load default
		}

		// Load sorting order
		LoadSortOrder();

		// Build search criteria
		if (sSrchAdvanced != "") {
			// Criteria are combined with AND, and each side is wrapped in parentheses so an OR
			// inside one part cannot spread to the other: "A" and "B" give "(A) AND (B)".
			if (sSrchWhere != "")
				sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchAdvanced + ")";
			else
				sSrchWhere = sSrchAdvanced;
		}
		if (sSrchBasic != "") {
			if (sSrchWhere != "")
				sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchBasic + ")";
			else
				sSrchWhere = sSrchBasic;
		}

		// Recordset Searching event
		QualityVorlagen.Recordset_Searching(ref sSrchWhere);

		// Save search criteria
		if (sSrchWhere != "") {
			// A WHERE with no advanced part can only come from the Recordset_Searching hook, so
			// the stored advanced parameters are cleared to match. A new search, not a restore,
			// restarts at record 1. An empty WHERE instead reloads the previous search from
			// session, so a plain revisit keeps the last filter.
			if (sSrchAdvanced == "") ResetAdvancedSearchParms();
			QualityVorlagen.SearchWhere = sSrchWhere; // Save to Session
			if (!RestoreSearch) {
				lStartRec = 1; // Reset start record counter
				QualityVorlagen.StartRecordNumber = lStartRec;
			}
		} else {
			sSrchWhere = QualityVorlagen.SearchWhere;
		}

		// Build filter
		sFilter = "";
		// Without list permission, the filter "(0=1)" matches no row. It is still combined with
		// any search, giving for example "((0=1)) AND (search)".
		if (!Security.CanList)
			sFilter = "(0=1)"; // Filter all records
		if (sDbDetailFilter != "") {
			if (sFilter != "")
				sFilter = "(" + sFilter + ") AND (" + sDbDetailFilter + ")";
			else
				sFilter = sDbDetailFilter;
		}
		if (sSrchWhere != "") {
			if (sFilter != "")
				sFilter = "(" + sFilter + ") AND (" + sSrchWhere + ")";
			else
				sFilter = sSrchWhere;
		}

		// Set up filter in session
		QualityVorlagen.SessionWhere = sFilter;
		// The combined filter is saved to session as SessionWhere. CurrentFilter is emptied so
		// that a key filter set earlier by LoadRow does not remain.
		QualityVorlagen.CurrentFilter = "";
	}

	// Set up number of records displayed per page
	public void SetUpDisplayRecs() {
		// Runs only when RecPerPage is in the query string. Numeric text becomes the page size,
		// "all" in any letter case gives -1, and anything else gives 20. The choice is saved to
		// session and paging restarts at record 1, because an old start position may not line up
		// with the new size.
		String sWrk = ew_Get("RecPerPage");
		if (sWrk != "") {
			if (Microsoft.VisualBasic.Information.IsNumeric(sWrk)) {
				lDisplayRecs = ew_ConvertToInt(sWrk);
			} else {
				if (ew_SameText(sWrk, "all")) { // Display all records
					lDisplayRecs = -1;
				} else {
					lDisplayRecs = 20; // Non-numeric, load default
				}
			}
			QualityVorlagen.RecordsPerPage = lDisplayRecs; // Save to Session

			// Reset start position (reset command)
			lStartRec = 1;
			QualityVorlagen.StartRecordNumber = lStartRec;
		}
	}

	// Build advanced search
	private string AdvancedSearchWhere() {
	 	// Returns an empty string without search permission, so no advanced criteria apply.
	 	// Otherwise each of the nine searchable fields adds a parenthesized condition joined with
	 	// AND when it has a value; a call type and a last name give "(cond1) AND (cond2)".
	 	if (!Security.CanSearch) return "";
		string sSrchStr = "";
		BuildSearchSql(ref sSrchStr, QualityVorlagen.CustomersCallType, false); // CustomersCallType
		BuildSearchSql(ref sSrchStr, QualityVorlagen.CustomersPhoneNumber, false); // CustomersPhoneNumber
		BuildSearchSql(ref sSrchStr, QualityVorlagen.CustomersCallcenter, false); // CustomersCallcenter
		BuildSearchSql(ref sSrchStr, QualityVorlagen.CustomersAGCallDate, false); // CustomersAGCallDate
		BuildSearchSql(ref sSrchStr, QualityVorlagen.CustomersQCAgent, false); // CustomersQCAgent
		BuildSearchSql(ref sSrchStr, QualityVorlagen.CustomersQCCallDate, false); // CustomersQCCallDate
		BuildSearchSql(ref sSrchStr, QualityVorlagen.CustomersQCAgainDate, false); // CustomersQCAgainDate
		BuildSearchSql(ref sSrchStr, QualityVorlagen.CustomersFirstname, false); // CustomersFirstname
		BuildSearchSql(ref sSrchStr, QualityVorlagen.CustomersLastname, false); // CustomersLastname

		// Set up search parm
		if (!String.IsNullOrEmpty(sSrchStr)) {
			// Only when some condition was built are all nine fields' parameters written to
			// session, empty ones included, so the stored set replaces the previous search as a
			// whole.
			SetSearchParm(QualityVorlagen.CustomersCallType); // CustomersCallType
			SetSearchParm(QualityVorlagen.CustomersPhoneNumber); // CustomersPhoneNumber
			SetSearchParm(QualityVorlagen.CustomersCallcenter); // CustomersCallcenter
			SetSearchParm(QualityVorlagen.CustomersAGCallDate); // CustomersAGCallDate
			SetSearchParm(QualityVorlagen.CustomersQCAgent); // CustomersQCAgent
			SetSearchParm(QualityVorlagen.CustomersQCCallDate); // CustomersQCCallDate
			SetSearchParm(QualityVorlagen.CustomersQCAgainDate); // CustomersQCAgainDate
			SetSearchParm(QualityVorlagen.CustomersFirstname); // CustomersFirstname
			SetSearchParm(QualityVorlagen.CustomersLastname); // CustomersLastname
		}
		return sSrchStr;
	}

	// Build search SQL
	public void BuildSearchSql(ref string Where, cField Fld, bool MultiValue) {
		string sFldParm = Fld.FldVar.Substring(2);
		string sFldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue);
		string sFldOpr = Fld.AdvancedSearch.SearchOperator.Trim();
		string sFldCond = Fld.AdvancedSearch.SearchCondition.Trim();
		string sFldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2);
		string sFldOpr2 = Fld.AdvancedSearch.SearchOperator2.Trim();
		string sWrk = "";
		// Operators are upper-cased and default to "=" when blank, so "like" and "LIKE" behave
		// alike and a value without an operator becomes an equality test.
		sFldOpr = sFldOpr.Trim().ToUpper();
		if (String.IsNullOrEmpty(sFldOpr)) sFldOpr = "=";
		sFldOpr2 = sFldOpr2.Trim().ToUpper();
		if (String.IsNullOrEmpty(sFldOpr2)) sFldOpr2 = "=";
		// Multi-value matching stays on only when the first operator is LIKE and, if a second
		// value is present, the second operator is LIKE too. Every call in this file passes false,
		// so the single-value branch below is taken.
		if (sFldOpr != "LIKE")
			MultiValue = false;
		if (sFldOpr2 != "LIKE" && sFldVal2 != "")
			MultiValue = false;
		// The second value is used only together with a non-empty condition, which joins the two
		// parts as in "(part1) OR (part2)". When only the second part exists, it stands alone.
		if (MultiValue) {
			string sWrk1 = (!String.IsNullOrEmpty(sFldVal)) ? ew_GetMultiSearchSql(ref Fld, sFldVal) : ""; // Field value 1
			string sWrk2 = (!String.IsNullOrEmpty(sFldVal2) && !String.IsNullOrEmpty(sFldCond)) ? ew_GetMultiSearchSql(ref Fld, sFldVal2) : ""; // Field value 2
			sWrk = sWrk1; // Build final SQL
			if (!String.IsNullOrEmpty(sWrk2))
				sWrk = (!String.IsNullOrEmpty(sWrk)) ? "(" + sWrk + ") " + sFldCond + " (" + sWrk2 + ")" : sWrk2;
		} else {
			// Values are normalized before the SQL is built: booleans become "1" or "0", and dates
			// are converted from display format. ew_GetSearchSql then builds the condition from
			// both values, both operators and the condition.
			sFldVal = ConvertSearchValue(ref Fld, sFldVal);
			sFldVal2 = ConvertSearchValue(ref Fld, sFldVal2);
			sWrk = ew_GetSearchSql(ref Fld, sFldVal, sFldOpr, sFldCond, sFldVal2, sFldOpr2);
		}
		// Conditions are appended with AND and parentheses. An empty result leaves Where
		// unchanged, so fields without search values add nothing.
		if (!String.IsNullOrEmpty(sWrk)) {
			if (!String.IsNullOrEmpty(Where)) Where += " AND ";
			Where += "(" + sWrk + ")";
		}
	}

	// Set Advanced Search Parameters based on Dictionary
	public void SetSearchParm(cField Fld) {
		// Writes the five search parts to session under prefixed keys: x_ for the value, z_ for
		// the operator, v_ for the condition, y_ for the second value and w_ for the second
		// operator. GetSearchParm reads the same keys back.
		String prefix = Fld.FldVar.Substring(2);
		QualityVorlagen.SetAdvancedSearch("x_" + prefix, Fld.AdvancedSearch.SearchValue);
		QualityVorlagen.SetAdvancedSearch("z_" + prefix, Fld.AdvancedSearch.SearchOperator);
		QualityVorlagen.SetAdvancedSearch("v_" + prefix, Fld.AdvancedSearch.SearchCondition);
		QualityVorlagen.SetAdvancedSearch("y_" + prefix, Fld.AdvancedSearch.SearchValue2);
		QualityVorlagen.SetAdvancedSearch("w_" + prefix, Fld.AdvancedSearch.SearchOperator2);
	}

	// Get Search Parameters (based on Advanced Search or Basic Search)
	public void GetSearchParm(cField Fld) {
		// Mirror of SetSearchParm. It refills the field's advanced search from the same five
		// session keys and is used when a request carries no new search values.
		String prefix = Fld.FldVar.Substring(2);
		Fld.AdvancedSearch.SearchValue = QualityVorlagen.GetAdvancedSearch("x_" + prefix); // Field value 1
		Fld.AdvancedSearch.SearchOperator = QualityVorlagen.GetAdvancedSearch("z_" + prefix); // Search Operator 1
		Fld.AdvancedSearch.SearchCondition = QualityVorlagen.GetAdvancedSearch("v_" + prefix); // Search Condition
		Fld.AdvancedSearch.SearchValue2 = QualityVorlagen.GetAdvancedSearch("y_" + prefix); // Field value 2
		Fld.AdvancedSearch.SearchOperator2 = QualityVorlagen.GetAdvancedSearch("w_" + prefix); // Search Operator 2
	}

	// Convert search value
	public string ConvertSearchValue(ref cField Fld, string FldVal) {
		// For booleans, exactly "1" stays "1" and any other non-empty text, such as "true",
		// becomes "0". An empty value stays empty, so no condition is added.
		if (Fld.FldDataType == EW_DATATYPE_BOOLEAN) { // Boolean
			if (!String.IsNullOrEmpty(FldVal))
				FldVal = (FldVal == "1") ? "1" : "0";
		} else if (Fld.FldDataType == EW_DATATYPE_DATE) { // Date
			// Dates are unformatted using the field's own date format; empty values pass through
			// unchanged.
			if (!String.IsNullOrEmpty(FldVal)) FldVal = ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
		}
		return FldVal;
	}

	// Restore search parms from session
	public void RestoreSearchParms() {
		// RestoreSearch is true only when none of the x_ or y_ value parameters is in the query
		// string; operator or condition parameters alone do not count. In that case the session
		// values are loaded into the fields, and Page_Main then keeps the current start record
		// instead of resetting it to 1.
		RestoreSearch = (ew_Get("x_CustomersCallType") == "" &&
			ew_Get("x_CustomersPhoneNumber") == "" &&
			ew_Get("x_CustomersCallcenter") == "" &&
			ew_Get("x_CustomersAGCallDate") == "" &&
			ew_Get("y_CustomersAGCallDate") == "" &&
			ew_Get("x_CustomersQCAgent") == "" &&
			ew_Get("x_CustomersQCCallDate") == "" &&
			ew_Get("y_CustomersQCCallDate") == "" &&
			ew_Get("x_CustomersQCAgainDate") == "" &&
			ew_Get("y_CustomersQCAgainDate") == "" &&
			ew_Get("x_CustomersFirstname") == "" &&
			ew_Get("x_CustomersLastname") == "");
		if (RestoreSearch) {

			// Set up values of ASPX controls
			GetSearchParm(QualityVorlagen.CustomersCallType); // CustomersCallType
			GetSearchParm(QualityVorlagen.CustomersPhoneNumber); // CustomersPhoneNumber
			GetSearchParm(QualityVorlagen.CustomersCallcenter); // CustomersCallcenter
			GetSearchParm(QualityVorlagen.CustomersAGCallDate); // CustomersAGCallDate
			GetSearchParm(QualityVorlagen.CustomersQCAgent); // CustomersQCAgent
			GetSearchParm(QualityVorlagen.CustomersQCCallDate); // CustomersQCCallDate
			GetSearchParm(QualityVorlagen.CustomersQCAgainDate); // CustomersQCAgainDate
			GetSearchParm(QualityVorlagen.CustomersFirstname); // CustomersFirstname
			GetSearchParm(QualityVorlagen.CustomersLastname); // CustomersLastname
		}
	}

	// Set up Sort parameters based on Sort Links clicked
	public void SetUpSortOrder() {
		// A sort request stores the order field and its direction and passes each of the 19
		// sortable fields to UpdateSort. It then restarts paging at record 1, so the first page of
		// the new order is shown.
		if (!String.IsNullOrEmpty(ew_Get("order"))) {

			// Check for an Order parameter
			QualityVorlagen.CurrentOrder = ew_Get("order");
			QualityVorlagen.CurrentOrderType = ew_Get("ordertype");
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersCallType); // CustomersCallType
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersPhoneNumber); // CustomersPhoneNumber
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersCallcenter); // CustomersCallcenter
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersProduct); // CustomersProduct
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersAGResult); // CustomersAGResult
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersAGAgent); // CustomersAGAgent
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersAGCallDate); // CustomersAGCallDate
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersAGCallTime); // CustomersAGCallTime
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersQCResult); // CustomersQCResult
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersQCAgent); // CustomersQCAgent
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersQCCallDate); // CustomersQCCallDate
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersQCCallTime); // CustomersQCCallTime
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersQCAgainDate); // CustomersQCAgainDate
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersQCAgainTime); // CustomersQCAgainTime
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersQCRemarks); // CustomersQCRemarks
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersVoiceFile); // CustomersVoiceFile
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersVoiceFile2); // CustomersVoiceFile2
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersFirstname); // CustomersFirstname
			QualityVorlagen.UpdateSort(QualityVorlagen.CustomersLastname); // CustomersLastname
			QualityVorlagen.StartRecordNumber = 1; // Reset start position
		}
	}

	// Load sort order parameters
	public void LoadSortOrder() {
		// An empty session ORDER BY falls back to the table's SqlOrderBy, which is then saved so
		// later requests start from it. An order already stored is kept as it is.
		String sOrderBy = QualityVorlagen.SessionOrderBy; // Get ORDER BY from Session
		if (String.IsNullOrEmpty(sOrderBy) && !String.IsNullOrEmpty(QualityVorlagen.SqlOrderBy)) {
			sOrderBy = QualityVorlagen.SqlOrderBy;
			QualityVorlagen.SessionOrderBy = sOrderBy;
		}
	}

	// Reset command based on querystring parameter cmd=
	// cmd=reset / cmd=resetall: Reset search parameters
	// cmd=resetsort: Reset sort parameters
	public void ResetCmd() {
		// Handles cmd in any letter case. close stores a message and redirects to
		// ew_CurrentPage(); reset or resetall clears all search criteria; resetsort clears the
		// session ORDER BY and every field's sort marker. Any other cmd value only resets paging.
		if (ew_Get("cmd") != "") {
			string sCmd = ew_Get("cmd");

			// Close record command
			if (ew_SameText(sCmd, "close")) { // Close record
				Message = Language.Phrase("YourRecordsClosed");
				Page_Terminate(ew_CurrentPage());

			// Reset search criteria
			} else if (ew_SameText(sCmd, "reset") || ew_SameText(sCmd, "resetall")) {
				ResetSearchParms();

			// Reset sort criteria
			} else if (ew_SameText(sCmd, "resetsort")) {
				string sOrderBy = "";
				QualityVorlagen.SessionOrderBy = sOrderBy;
				QualityVorlagen.CustomersCallType.Sort = "";
				QualityVorlagen.CustomersPhoneNumber.Sort = "";
				QualityVorlagen.CustomersCallcenter.Sort = "";
				QualityVorlagen.CustomersProduct.Sort = "";
				QualityVorlagen.CustomersAGResult.Sort = "";
				QualityVorlagen.CustomersAGAgent.Sort = "";
				QualityVorlagen.CustomersAGCallDate.Sort = "";
				QualityVorlagen.CustomersAGCallTime.Sort = "";
				QualityVorlagen.CustomersQCResult.Sort = "";
				QualityVorlagen.CustomersQCAgent.Sort = "";
				QualityVorlagen.CustomersQCCallDate.Sort = "";
				QualityVorlagen.CustomersQCCallTime.Sort = "";
				QualityVorlagen.CustomersQCAgainDate.Sort = "";
				QualityVorlagen.CustomersQCAgainTime.Sort = "";
				QualityVorlagen.CustomersQCRemarks.Sort = "";
				QualityVorlagen.CustomersVoiceFile.Sort = "";
				QualityVorlagen.CustomersVoiceFile2.Sort = "";
				QualityVorlagen.CustomersFirstname.Sort = "";
				QualityVorlagen.CustomersLastname.Sort = "";
			}

			// Reset start position
			lStartRec = 1;
			// Every cmd value resets the start to record 1, because the filter or the order may
			// have changed the rows.
			QualityVorlagen.StartRecordNumber = lStartRec;
		}
	}

	// Set up list options
	public void SetupListOptions() {
		// "edit"
		ListOptions.Add("edit");
		// The edit option is registered hidden. RenderListOptions builds its link only if
		// something, such as the ListOptions_Load hook, has made it visible and the user can edit.
		ListOptions.GetItem("edit").CssStyle = "white-space: nowrap;";
		ListOptions.GetItem("edit").Visible = false;
		ListOptions.GetItem("edit").OnLeft = true;

		// "detail_AGCall"
		ListOptions.Add("detail_AGCall");
		ListOptions.GetItem("detail_AGCall").CssStyle = "white-space: nowrap;";
		// The detail options are shown when listing QualityVorlagen is allowed. RenderListOptions
		// checks the AGCall and QCCall permissions separately when filling their links.
		ListOptions.GetItem("detail_AGCall").Visible = Security.AllowList("QualityVorlagen");
		ListOptions.GetItem("detail_AGCall").OnLeft = true;

		// "detail_QCCall"
		ListOptions.Add("detail_QCCall");
		ListOptions.GetItem("detail_QCCall").CssStyle = "white-space: nowrap;";
		ListOptions.GetItem("detail_QCCall").Visible = Security.AllowList("QualityVorlagen");
		ListOptions.GetItem("detail_QCCall").OnLeft = true;

		// Call ListOptions_Load event
		ListOptions_Load();
		// Export output and the grid add and grid edit modes hide every option, overriding the
		// visibility set above.
		if (QualityVorlagen.Export != "" ||
			QualityVorlagen.CurrentAction == "gridadd" || QualityVorlagen.CurrentAction == "gridedit") {
			ListOptions.HideAllOptions();
		}
	}

	// Render list options
	public void RenderListOptions() {
		// The option bodies are rebuilt for each row from that row's values. EditUrl is set by
		// RenderRow and CustomersID comes from the loaded row, so both must be current before this
		// runs.
		ListOptions.LoadDefault();

		// "edit"
		cListOption opt;
		if (Security.CanEdit && ListOptions.GetItem("edit").Visible) {
			opt = ListOptions.GetItem("edit");
			opt.Body = "<a href=\"" + EditUrl + "\"><img src=\"images/edit.gif\" alt=\"" + ew_HtmlEncode(Language.Phrase("EditLink")) + "\" title=\"" + ew_HtmlEncode(Language.Phrase("EditLink")) + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";
		}

		// "detail_AGCall"
		if (Security.AllowList("AGCall")) {
			// The detail link points to the child list filtered by this row's URL-encoded
			// CustomersID. Its text is the table caption phrase, or empty when the phrase is
			// missing.
			opt = ListOptions.GetItem("detail_AGCall");
			opt.Body = Language.TablePhrase("AGCall", "TblCaption") ?? "";
			opt.Body = "<a href=\"AGCalllist.aspx?showmaster=QualityVorlagen&CustomersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(QualityVorlagen.CustomersID.CurrentValue)) + "\">" + opt.Body + "</a>";
		}

		// "detail_QCCall"
		if (Security.AllowList("QCCall")) {
			opt = ListOptions.GetItem("detail_QCCall");
			opt.Body = Language.TablePhrase("QCCall", "TblCaption") ?? "";
			opt.Body = "<a href=\"QCCalllist.aspx?showmaster=QualityVorlagen&CustomersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(QualityVorlagen.CustomersID.CurrentValue)) + "\">" + opt.Body + "</a>";
		}
		// RenderListOptionsExt runs afterwards and replaces both detail bodies, so the final links
		// are the ones built there.
		RenderListOptionsExt();

		// Call ListOptions_Rendered event
		ListOptions_Rendered();
	}

	// Render list options (ext)
	public void RenderListOptionsExt() {
		string sUrl = "";
		// For each detail table, a filter on the customer ID is built; an ID that is not an
		// integer becomes NULL. The filter is encrypted with cTEA and placed in a preview URL that
		// the link requests on mouse-over.
		sSqlWrk = "[AGCallCustomer]=" + SqlIntegerValue(QualityVorlagen.CustomersID.CurrentValue);
		sSqlWrk = cTEA.Encrypt(sSqlWrk, "YOUR_ENCRYPTION_KEY");
		sSqlWrk = sSqlWrk.Replace("'", "\'");
		cListOption li = ListOptions.GetItem("detail_AGCall");
		li.Body = Language.TablePhrase("AGCall", "TblCaption") ?? "";
		sUrl = " href=\"AGCalllist.aspx?showmaster=QualityVorlagen&CustomersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(QualityVorlagen.CustomersID.CurrentValue)) + "\" name=\"ew_QualityVorlagen_AGCall_DetailLink%i\" id=\"ew_QualityVorlagen_AGCall_DetailLink%i\"" +
			" onmouseover=\"ew_AjaxShowDetails(this, 'AGCallpreview.aspx?f=%s')\" onmouseout=\"ew_AjaxHideDetails(this);\"";
		// %i becomes the row counter, so name and id stay unique per row: lRowCnt 3 gives
		// ew_QualityVorlagen_AGCall_DetailLink3. %s becomes the encrypted filter in the preview
		// URL.
		sUrl = sUrl.Replace("%i", Convert.ToString(lRowCnt)).Replace("%s", sSqlWrk);
		li.Body = "<a" + sUrl + ">" + li.Body + "</a>";
		sSqlWrk = "[QCCallCustomer]=" + SqlIntegerValue(QualityVorlagen.CustomersID.CurrentValue);
		sSqlWrk = cTEA.Encrypt(sSqlWrk, "YOUR_ENCRYPTION_KEY");
		sSqlWrk = sSqlWrk.Replace("'", "\'");
		li = ListOptions.GetItem("detail_QCCall");
		li.Body = Language.TablePhrase("QCCall", "TblCaption") ?? "";
		sUrl = " href=\"QCCalllist.aspx?showmaster=QualityVorlagen&CustomersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(QualityVorlagen.CustomersID.CurrentValue)) + "\" name=\"ew_QualityVorlagen_QCCall_DetailLink%i\" id=\"ew_QualityVorlagen_QCCall_DetailLink%i\"" +
			" onmouseover=\"ew_AjaxShowDetails(this, 'QCCallpreview.aspx?f=%s')\" onmouseout=\"ew_AjaxHideDetails(this);\"";
		sUrl = sUrl.Replace("%i", Convert.ToString(lRowCnt)).Replace("%s", sSqlWrk);
		li.Body = "<a" + sUrl + ">" + li.Body + "</a>";
	}

	// Set up starting record parameters
	public void SetUpStartRec() {
		// A page size of 0 would divide by zero in the page arithmetic below, so nothing is
		// changed.
		if (lDisplayRecs == 0)
			return;
		if (IsPageRequest()) { // Validate request
			// A numeric start sets the first record directly. Otherwise a numeric pageno is turned
			// into a start: with 20 per page, page 3 gives (3-1)*20+1 = 41. A result beyond the
			// last page is pulled back to that page's first record, so with 45 records any pageno
			// is capped at start 41.
			if (ew_Get("start") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("start"))) { // Check for "start" parameter
				lStartRec = ew_ConvertToInt(ew_Get("start"));
				QualityVorlagen.StartRecordNumber = lStartRec;
			} else if (ew_Get("pageno") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("pageno"))) {
				int pageNo = ew_ConvertToInt(ew_Get("pageno"));
				lStartRec = (pageNo - 1) * lDisplayRecs + 1;
				if (lStartRec <= 0) {
					lStartRec = 1;
				} else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1) {
					lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
				}
				QualityVorlagen.StartRecordNumber = lStartRec;
			}
		}
		// The session value is then normalized. A value below 1 becomes 1, a value past the total
		// moves to the last page's start, and an off-boundary start snaps down: start 27 with 20
		// per page becomes (26/20)*20+1 = 21. lTotalRecs comes from LoadRecordset, so that must
		// run first.
		lStartRec = QualityVorlagen.StartRecordNumber;

		// Check if correct start record counter
		if (lStartRec <= 0) { // Avoid invalid start record counter
			lStartRec = 1; // Reset start record counter
			QualityVorlagen.StartRecordNumber = lStartRec;
		} else if (lStartRec > lTotalRecs) { // Avoid starting record > total records
			lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to last page first record
			QualityVorlagen.StartRecordNumber = lStartRec;
		} else if (((lStartRec - 1) % lDisplayRecs) != 0) {
			lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to page boundary
			QualityVorlagen.StartRecordNumber = lStartRec;
		}
	}

	// Reset all search parameters
	public void ResetSearchParms() {
		// Clears both the in-memory and the session WHERE, then the stored advanced values, so the
		// next request without search parameters restores nothing.
		sSrchWhere = "";
		QualityVorlagen.SearchWhere = sSrchWhere; // Clear search where
		ResetAdvancedSearchParms();
	}

	// Clear all advanced search parameters
	public void ResetAdvancedSearchParms() {
		// Only the value keys, x_ and y_, are blanked; the operator and condition keys stored by
		// SetSearchParm stay in session.
		QualityVorlagen.SetAdvancedSearch("x_CustomersCallType", "");
		QualityVorlagen.SetAdvancedSearch("x_CustomersPhoneNumber", "");
		QualityVorlagen.SetAdvancedSearch("x_CustomersCallcenter", "");
		QualityVorlagen.SetAdvancedSearch("x_CustomersAGCallDate", "");
		QualityVorlagen.SetAdvancedSearch("y_CustomersAGCallDate", "");
		QualityVorlagen.SetAdvancedSearch("x_CustomersQCAgent", "");
		QualityVorlagen.SetAdvancedSearch("x_CustomersQCCallDate", "");
		QualityVorlagen.SetAdvancedSearch("y_CustomersQCCallDate", "");
		QualityVorlagen.SetAdvancedSearch("x_CustomersQCAgainDate", "");
		QualityVorlagen.SetAdvancedSearch("y_CustomersQCAgainDate", "");
		QualityVorlagen.SetAdvancedSearch("x_CustomersFirstname", "");
		QualityVorlagen.SetAdvancedSearch("x_CustomersLastname", "");
	}

	// Load default values
	public void LoadDefaultValues() {
	}

	// Load search values for validation
	public void LoadSearchValues() {

		// Load search values
		// CustomersCallType

		QualityVorlagen.CustomersCallType.AdvancedSearch.SearchValue = ew_Get("x_CustomersCallType");
		// Each field takes its value and operator from the query string, so a parameter not sent
		// leaves that field without a search value.
		QualityVorlagen.CustomersCallType.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCallType");

		// CustomersPhoneNumber
		QualityVorlagen.CustomersPhoneNumber.AdvancedSearch.SearchValue = ew_Get("x_CustomersPhoneNumber");
		QualityVorlagen.CustomersPhoneNumber.AdvancedSearch.SearchOperator = ew_Get("z_CustomersPhoneNumber");

		// CustomersCallcenter
		QualityVorlagen.CustomersCallcenter.AdvancedSearch.SearchValue = ew_Get("x_CustomersCallcenter");
		QualityVorlagen.CustomersCallcenter.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCallcenter");

		// CustomersAGCallDate
		QualityVorlagen.CustomersAGCallDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersAGCallDate");
		// Date fields also read a condition, a second value and a second operator, so two values
		// can be searched together, such as a start and an end date.
		QualityVorlagen.CustomersAGCallDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersAGCallDate");
		QualityVorlagen.CustomersAGCallDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersAGCallDate");
		QualityVorlagen.CustomersAGCallDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersAGCallDate");
		QualityVorlagen.CustomersAGCallDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersAGCallDate");

		// CustomersQCAgent
		QualityVorlagen.CustomersQCAgent.AdvancedSearch.SearchValue = ew_Get("x_CustomersQCAgent");
		QualityVorlagen.CustomersQCAgent.AdvancedSearch.SearchOperator = ew_Get("z_CustomersQCAgent");

		// CustomersQCCallDate
		QualityVorlagen.CustomersQCCallDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersQCCallDate");
		QualityVorlagen.CustomersQCCallDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersQCCallDate");
		QualityVorlagen.CustomersQCCallDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersQCCallDate");
		QualityVorlagen.CustomersQCCallDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersQCCallDate");
		QualityVorlagen.CustomersQCCallDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersQCCallDate");

		// CustomersQCAgainDate
		QualityVorlagen.CustomersQCAgainDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersQCAgainDate");
		QualityVorlagen.CustomersQCAgainDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersQCAgainDate");
		QualityVorlagen.CustomersQCAgainDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersQCAgainDate");
		QualityVorlagen.CustomersQCAgainDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersQCAgainDate");
		QualityVorlagen.CustomersQCAgainDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersQCAgainDate");

		// CustomersFirstname
		QualityVorlagen.CustomersFirstname.AdvancedSearch.SearchValue = ew_Get("x_CustomersFirstname");
		QualityVorlagen.CustomersFirstname.AdvancedSearch.SearchOperator = ew_Get("z_CustomersFirstname");

		// CustomersLastname
		QualityVorlagen.CustomersLastname.AdvancedSearch.SearchValue = ew_Get("x_CustomersLastname");
		QualityVorlagen.CustomersLastname.AdvancedSearch.SearchOperator = ew_Get("z_CustomersLastname");
	}

	// Load recordset
	public OdbcDataReader LoadRecordset() {

		// Call Recordset Selecting event
		QualityVorlagen.Recordset_Selecting(ref QualityVorlagen.CurrentFilter);

		// Load list page SQL
		String sSql = QualityVorlagen.ListSQL;
		// Setting -1 forces a count. The reader is read to the end to count rows, then closed and
		// reopened with the same SQL, so the caller gets a fresh reader positioned before the
		// first row. With no rows, the first reader is returned unread and the total stays -1.
		lTotalRecs = -1; // Create new dataset, Force to Load Total Records
		OdbcDataReader dr = Conn.GetDataReader(sSql);
		if (lTotalRecs < 0 && dr != null && dr.HasRows) { // Get total extra if lTotalRecs = -1
			lTotalRecs = 0;
			while (dr.Read())
				lTotalRecs++;
			dr.Close();
			dr = Conn.GetDataReader(sSql);
		}

		// Call Recordset Selected event
		QualityVorlagen.Recordset_Selected(dr as DbDataReader);
		// The caller receives the open reader and is responsible for closing it.
		// Recordset_Selected sees it before any row is read.
		return dr;
	}

	// Load row based on key values
	public bool LoadRow() {
		// Loads one record by the table's key filter, after Row_Selecting has had a chance to
		// adjust it. Returns false when no row matches or any exception occurs. The temporary
		// reader is closed in the finally block on every path.
		OdbcDataReader RsRow = null;
		String sFilter = QualityVorlagen.KeyFilter;

		// Call Row Selecting event
		QualityVorlagen.Row_Selecting(ref sFilter);

		// Load sql based on filter
		QualityVorlagen.CurrentFilter = sFilter;
		String sSql = QualityVorlagen.SQL;
		try {
			RsRow = Conn.GetTempDataReader(sSql);
			if (!RsRow.Read())
				return false;
			LoadRowValues(ref RsRow); // Load row values
			QualityVorlagen.Row_Selected(RsRow as DbDataReader); // Call Row Selected event
			return true;
		} catch {
		return false;
		} finally {
			Conn.CloseTempDataReader();
		}
	}

	// Load row values from recordset
	public void LoadRowValues(ref OdbcDataReader RsRow) {
		// Copies each column of the current row into its field object's DbValue by column name.
		// RenderRow later formats from these fields, and a column name the reader does not have
		// makes the indexer throw.
		QualityVorlagen.CustomersID.DbValue = RsRow["CustomersID"];
		QualityVorlagen.CustomersCallType.DbValue = RsRow["CustomersCallType"];
		QualityVorlagen.CustomersPhoneNumber.DbValue = RsRow["CustomersPhoneNumber"];
		QualityVorlagen.CustomersCallcenter.DbValue = RsRow["CustomersCallcenter"];
		QualityVorlagen.CustomersProduct.DbValue = RsRow["CustomersProduct"];
		QualityVorlagen.CustomersCampaign.DbValue = RsRow["CustomersCampaign"];
		QualityVorlagen.CustomersAGResult.DbValue = RsRow["CustomersAGResult"];
		QualityVorlagen.CustomersAGAgent.DbValue = RsRow["CustomersAGAgent"];
		QualityVorlagen.CustomersAGCallDate.DbValue = RsRow["CustomersAGCallDate"];
		QualityVorlagen.CustomersAGCallTime.DbValue = RsRow["CustomersAGCallTime"];
		QualityVorlagen.CustomersAGRemarks.DbValue = RsRow["CustomersAGRemarks"];
		QualityVorlagen.CustomersQCResult.DbValue = RsRow["CustomersQCResult"];
		QualityVorlagen.CustomersQCAgent.DbValue = RsRow["CustomersQCAgent"];
		QualityVorlagen.CustomersQCCallDate.DbValue = RsRow["CustomersQCCallDate"];
		QualityVorlagen.CustomersQCCallTime.DbValue = RsRow["CustomersQCCallTime"];
		QualityVorlagen.CustomersQCAgainDate.DbValue = RsRow["CustomersQCAgainDate"];
		QualityVorlagen.CustomersQCAgainTime.DbValue = RsRow["CustomersQCAgainTime"];
		QualityVorlagen.CustomersQCRemarks.DbValue = RsRow["CustomersQCRemarks"];
		// The voice file columns go into the upload helper rather than the field itself; RenderRow
		// reads them back from Upload.DbValue to build the file links.
		QualityVorlagen.CustomersVoiceFile.Upload.DbValue = RsRow["CustomersVoiceFile"];
		QualityVorlagen.CustomersVoiceFile2.Upload.DbValue = RsRow["CustomersVoiceFile2"];
		QualityVorlagen.CustomersBookDate.DbValue = RsRow["CustomersBookDate"];
		QualityVorlagen.CustomersGender.DbValue = RsRow["CustomersGender"];
		QualityVorlagen.CustomersTitle.DbValue = RsRow["CustomersTitle"];
		QualityVorlagen.CustomersFirstname.DbValue = RsRow["CustomersFirstname"];
		QualityVorlagen.CustomersLastname.DbValue = RsRow["CustomersLastname"];
		QualityVorlagen.CustomersStreet.DbValue = RsRow["CustomersStreet"];
		QualityVorlagen.CustomersZipCode.DbValue = RsRow["CustomersZipCode"];
		QualityVorlagen.CustomersState.DbValue = RsRow["CustomersState"];
		QualityVorlagen.CustomersBirthDate.DbValue = RsRow["CustomersBirthDate"];
		QualityVorlagen.CustomersEmail.DbValue = RsRow["CustomersEmail"];
		QualityVorlagen.CustomersLotto.DbValue = RsRow["CustomersLotto"];
		QualityVorlagen.CustomersPass.DbValue = RsRow["CustomersPass"];
		QualityVorlagen.CustomersBankName.DbValue = RsRow["CustomersBankName"];
		QualityVorlagen.CustomersBankCode.DbValue = RsRow["CustomersBankCode"];
		QualityVorlagen.CustomersAccountNumber.DbValue = RsRow["CustomersAccountNumber"];
		QualityVorlagen.CustomersAccountOwner.DbValue = RsRow["CustomersAccountOwner"];
		QualityVorlagen.CustomersPayAmount.DbValue = RsRow["CustomersPayAmount"];
		QualityVorlagen.CustomersPayMonthPeriod.DbValue = RsRow["CustomersPayMonthPeriod"];
		QualityVorlagen.CustomersIDNumber.DbValue = RsRow["CustomersIDNumber"];
		QualityVorlagen.CustomersIDCity.DbValue = RsRow["CustomersIDCity"];
		QualityVorlagen.CustomersIDDate.DbValue = RsRow["CustomersIDDate"];
		// The dog flag is normalized to "1" or "0", whatever form the database returns.
		QualityVorlagen.CustomersHasDog.DbValue = (ew_ConvertToBool(RsRow["CustomersHasDog"]) ? "1" : "0");
		QualityVorlagen.CustomersDogsName.DbValue = RsRow["CustomersDogsName"];
		QualityVorlagen.CustomersOpenDateTime.DbValue = RsRow["CustomersOpenDateTime"];
		QualityVorlagen.CustomersOpenedBy.DbValue = RsRow["CustomersOpenedBy"];
		QualityVorlagen.CustomersModifiedDateTime.DbValue = RsRow["CustomersModifiedDateTime"];
		QualityVorlagen.CustomersModifiedBy.DbValue = RsRow["CustomersModifiedBy"];
		QualityVorlagen.CustomersLastIP.DbValue = RsRow["CustomersLastIP"];
		QualityVorlagen.CustomersCCAdmin.DbValue = RsRow["CustomersCCAdmin"];
	}

	// Render row values based on field settings
	public void RenderRow() {

		// Initialize URLs
		ViewUrl = QualityVorlagen.ViewUrl;
		// The per-row URLs are copied from the table object, so they match the record currently
		// loaded there.
		EditUrl = QualityVorlagen.EditUrl;
		InlineEditUrl = QualityVorlagen.InlineEditUrl;
		CopyUrl = QualityVorlagen.CopyUrl;
		InlineCopyUrl = QualityVorlagen.InlineCopyUrl;
		DeleteUrl = QualityVorlagen.DeleteUrl;

		// Call Row_Rendering event
		QualityVorlagen.Row_Rendering();

		// Common render codes for all row types
		// CustomersCallType

		QualityVorlagen.CustomersCallType.CellCssStyle = "width: 100px; white-space: nowrap;";
		// Every listed column gets the same fixed width and no wrapping. Its attribute collections
		// are cleared so values from the previous row do not carry over.
		QualityVorlagen.CustomersCallType.CellCssClass = "";
		QualityVorlagen.CustomersCallType.CellAttrs.Clear(); QualityVorlagen.CustomersCallType.ViewAttrs.Clear(); QualityVorlagen.CustomersCallType.EditAttrs.Clear();

		// CustomersPhoneNumber
		QualityVorlagen.CustomersPhoneNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersPhoneNumber.CellCssClass = "";
		QualityVorlagen.CustomersPhoneNumber.CellAttrs.Clear(); QualityVorlagen.CustomersPhoneNumber.ViewAttrs.Clear(); QualityVorlagen.CustomersPhoneNumber.EditAttrs.Clear();

		// CustomersCallcenter
		QualityVorlagen.CustomersCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersCallcenter.CellCssClass = "";
		QualityVorlagen.CustomersCallcenter.CellAttrs.Clear(); QualityVorlagen.CustomersCallcenter.ViewAttrs.Clear(); QualityVorlagen.CustomersCallcenter.EditAttrs.Clear();

		// CustomersProduct
		QualityVorlagen.CustomersProduct.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersProduct.CellCssClass = "";
		QualityVorlagen.CustomersProduct.CellAttrs.Clear(); QualityVorlagen.CustomersProduct.ViewAttrs.Clear(); QualityVorlagen.CustomersProduct.EditAttrs.Clear();

		// CustomersAGResult
		QualityVorlagen.CustomersAGResult.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersAGResult.CellCssClass = "";
		QualityVorlagen.CustomersAGResult.CellAttrs.Clear(); QualityVorlagen.CustomersAGResult.ViewAttrs.Clear(); QualityVorlagen.CustomersAGResult.EditAttrs.Clear();

		// CustomersAGAgent
		QualityVorlagen.CustomersAGAgent.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersAGAgent.CellCssClass = "";
		QualityVorlagen.CustomersAGAgent.CellAttrs.Clear(); QualityVorlagen.CustomersAGAgent.ViewAttrs.Clear(); QualityVorlagen.CustomersAGAgent.EditAttrs.Clear();

		// CustomersAGCallDate
		QualityVorlagen.CustomersAGCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersAGCallDate.CellCssClass = "";
		QualityVorlagen.CustomersAGCallDate.CellAttrs.Clear(); QualityVorlagen.CustomersAGCallDate.ViewAttrs.Clear(); QualityVorlagen.CustomersAGCallDate.EditAttrs.Clear();

		// CustomersAGCallTime
		QualityVorlagen.CustomersAGCallTime.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersAGCallTime.CellCssClass = "";
		QualityVorlagen.CustomersAGCallTime.CellAttrs.Clear(); QualityVorlagen.CustomersAGCallTime.ViewAttrs.Clear(); QualityVorlagen.CustomersAGCallTime.EditAttrs.Clear();

		// CustomersQCResult
		QualityVorlagen.CustomersQCResult.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersQCResult.CellCssClass = "";
		QualityVorlagen.CustomersQCResult.CellAttrs.Clear(); QualityVorlagen.CustomersQCResult.ViewAttrs.Clear(); QualityVorlagen.CustomersQCResult.EditAttrs.Clear();

		// CustomersQCAgent
		QualityVorlagen.CustomersQCAgent.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersQCAgent.CellCssClass = "";
		QualityVorlagen.CustomersQCAgent.CellAttrs.Clear(); QualityVorlagen.CustomersQCAgent.ViewAttrs.Clear(); QualityVorlagen.CustomersQCAgent.EditAttrs.Clear();

		// CustomersQCCallDate
		QualityVorlagen.CustomersQCCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersQCCallDate.CellCssClass = "";
		QualityVorlagen.CustomersQCCallDate.CellAttrs.Clear(); QualityVorlagen.CustomersQCCallDate.ViewAttrs.Clear(); QualityVorlagen.CustomersQCCallDate.EditAttrs.Clear();

		// CustomersQCCallTime
		QualityVorlagen.CustomersQCCallTime.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersQCCallTime.CellCssClass = "";
		QualityVorlagen.CustomersQCCallTime.CellAttrs.Clear(); QualityVorlagen.CustomersQCCallTime.ViewAttrs.Clear(); QualityVorlagen.CustomersQCCallTime.EditAttrs.Clear();

		// CustomersQCAgainDate
		QualityVorlagen.CustomersQCAgainDate.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersQCAgainDate.CellCssClass = "";
		QualityVorlagen.CustomersQCAgainDate.CellAttrs.Clear(); QualityVorlagen.CustomersQCAgainDate.ViewAttrs.Clear(); QualityVorlagen.CustomersQCAgainDate.EditAttrs.Clear();

		// CustomersQCAgainTime
		QualityVorlagen.CustomersQCAgainTime.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersQCAgainTime.CellCssClass = "";
		QualityVorlagen.CustomersQCAgainTime.CellAttrs.Clear(); QualityVorlagen.CustomersQCAgainTime.ViewAttrs.Clear(); QualityVorlagen.CustomersQCAgainTime.EditAttrs.Clear();

		// CustomersQCRemarks
		QualityVorlagen.CustomersQCRemarks.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersQCRemarks.CellCssClass = "";
		QualityVorlagen.CustomersQCRemarks.CellAttrs.Clear(); QualityVorlagen.CustomersQCRemarks.ViewAttrs.Clear(); QualityVorlagen.CustomersQCRemarks.EditAttrs.Clear();

		// CustomersVoiceFile
		QualityVorlagen.CustomersVoiceFile.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersVoiceFile.CellCssClass = "";
		QualityVorlagen.CustomersVoiceFile.CellAttrs.Clear(); QualityVorlagen.CustomersVoiceFile.ViewAttrs.Clear(); QualityVorlagen.CustomersVoiceFile.EditAttrs.Clear();

		// CustomersVoiceFile2
		QualityVorlagen.CustomersVoiceFile2.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersVoiceFile2.CellCssClass = "";
		QualityVorlagen.CustomersVoiceFile2.CellAttrs.Clear(); QualityVorlagen.CustomersVoiceFile2.ViewAttrs.Clear(); QualityVorlagen.CustomersVoiceFile2.EditAttrs.Clear();

		// CustomersFirstname
		QualityVorlagen.CustomersFirstname.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersFirstname.CellCssClass = "";
		QualityVorlagen.CustomersFirstname.CellAttrs.Clear(); QualityVorlagen.CustomersFirstname.ViewAttrs.Clear(); QualityVorlagen.CustomersFirstname.EditAttrs.Clear();

		// CustomersLastname
		QualityVorlagen.CustomersLastname.CellCssStyle = "width: 100px; white-space: nowrap;";
		QualityVorlagen.CustomersLastname.CellCssClass = "";
		QualityVorlagen.CustomersLastname.CellAttrs.Clear(); QualityVorlagen.CustomersLastname.ViewAttrs.Clear(); QualityVorlagen.CustomersLastname.EditAttrs.Clear();
		// View rows turn raw values into display text. Foreign keys are looked up in their tables,
		// result codes become status images, dates and times are formatted, and names are
		// upper-cased. Search rows instead fill the edit values used by the search form.
		if (QualityVorlagen.RowType == EW_ROWTYPE_VIEW) { // View row

			// CustomersCallType
			if (!String.IsNullOrEmpty(Convert.ToString(QualityVorlagen.CustomersCallType.CurrentValue))) {
				// The key is formatted by SqlIntegerValue, so a non-integer value becomes NULL,
				// which matches no row and leaves the raw value as the display text. The temporary
				// reader is closed right after reading, before the next lookup reuses it.
				sFilterWrk = "[CallTypesID] = " + SqlIntegerValue(QualityVorlagen.CustomersCallType.CurrentValue);
				sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
				sWhereWrk = "";
				if (!String.IsNullOrEmpty(sFilterWrk)) {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallTypesID] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
					QualityVorlagen.CustomersCallType.ViewValue = drWrk["CallTypesType"];
				} else {
					QualityVorlagen.CustomersCallType.ViewValue = QualityVorlagen.CustomersCallType.CurrentValue;
				}
				Conn.CloseTempDataReader();
			} else {
				QualityVorlagen.CustomersCallType.ViewValue = System.DBNull.Value;
			}
			// Upper-casing runs on every outcome; a DBNull view value becomes an empty string
			// through Convert.ToString.
			QualityVorlagen.CustomersCallType.ViewValue = Convert.ToString(QualityVorlagen.CustomersCallType.ViewValue).ToUpper();
			QualityVorlagen.CustomersCallType.CssStyle = "";
			QualityVorlagen.CustomersCallType.CssClass = "";
			QualityVorlagen.CustomersCallType.ViewCustomAttributes = "";

			// CustomersPhoneNumber
			QualityVorlagen.CustomersPhoneNumber.ViewValue = QualityVorlagen.CustomersPhoneNumber.CurrentValue;
			QualityVorlagen.CustomersPhoneNumber.ViewValue = Convert.ToString(QualityVorlagen.CustomersPhoneNumber.ViewValue).Trim();
			QualityVorlagen.CustomersPhoneNumber.CssStyle = "";
			QualityVorlagen.CustomersPhoneNumber.CssClass = "";
			QualityVorlagen.CustomersPhoneNumber.ViewCustomAttributes = "";

			// CustomersCallcenter
			if (!String.IsNullOrEmpty(Convert.ToString(QualityVorlagen.CustomersCallcenter.CurrentValue))) {
				sFilterWrk = "[CallcentersID] = " + SqlIntegerValue(QualityVorlagen.CustomersCallcenter.CurrentValue);
				sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
				// Only active callcenters with an ID above 1 and a positive parent ID are looked
				// up. A callcenter outside that set shows its raw ID.
				sWhereWrk = "([CallcentersID] > 1)";
				if (!String.IsNullOrEmpty(sWhereWrk))
					sWhereWrk += " AND ";
				sWhereWrk += "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
				if (!String.IsNullOrEmpty(sFilterWrk)) {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
					QualityVorlagen.CustomersCallcenter.ViewValue = drWrk["CallcentersName"];
				} else {
					QualityVorlagen.CustomersCallcenter.ViewValue = QualityVorlagen.CustomersCallcenter.CurrentValue;
				}
				Conn.CloseTempDataReader();
			} else {
				QualityVorlagen.CustomersCallcenter.ViewValue = System.DBNull.Value;
			}
			QualityVorlagen.CustomersCallcenter.ViewValue = Convert.ToString(QualityVorlagen.CustomersCallcenter.ViewValue).ToUpper();
			QualityVorlagen.CustomersCallcenter.CssStyle = "";
			QualityVorlagen.CustomersCallcenter.CssClass = "";
			QualityVorlagen.CustomersCallcenter.ViewCustomAttributes = "";

			// CustomersProduct
			if (!String.IsNullOrEmpty(Convert.ToString(QualityVorlagen.CustomersProduct.CurrentValue))) {
				// The product field holds a comma-separated list of IDs: "3,7" becomes
				// "[ProductsID] = 3 OR [ProductsID] = 7". Each token that is not an integer
				// becomes a NULL comparison that matches nothing.
				arwrk = Convert.ToString(QualityVorlagen.CustomersProduct.CurrentValue).Split(new Char[] {','});
				sFilterWrk = "";
				foreach (string wrk in arwrk) {
					if (!String.IsNullOrEmpty(sFilterWrk)) sFilterWrk += " OR ";
					sFilterWrk += "[ProductsID] = " + SqlIntegerValue(wrk);
				}
				sSqlWrk = "SELECT [ProductsName], [ProductsPrice] FROM [Products]";
				sWhereWrk = "";
				if (!String.IsNullOrEmpty(sWhereWrk))
					sWhereWrk += " AND ";
				// Products must be active and must list the row's callcenter in their own
				// comma-separated ProductsCallcenters. The four patterns match it in the middle,
				// at the end, at the start or as the only entry. So callcenter 7 matches ",7,"
				// inside "3,7,12" but does not match "17".
				sWhereWrk += "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(QualityVorlagen.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(QualityVorlagen.CustomersCallcenter.CurrentValue) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(QualityVorlagen.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(QualityVorlagen.CustomersCallcenter.CurrentValue) + "') AND ([ProductsActive] = 1)";
				if (!String.IsNullOrEmpty(sFilterWrk)) {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [ProductsName] Asc";
				// GetRows returns every match as an OrderedDictionary row, unlike the single-row
				// reader lookups used for the other fields.
				RsWrk = Conn.GetRows(sSqlWrk);
				QualityVorlagen.CustomersProduct.ViewValue = "";
				// Names are joined in ProductsName order, with ew_ViewOptionSeparator between them
				// but not after the last. IDs without a matching active product simply drop out.
				for (int wrkcnt = 0; wrkcnt < RsWrk.Count; wrkcnt++) {
				   odwrk = (OrderedDictionary) RsWrk[wrkcnt];
					QualityVorlagen.CustomersProduct.ViewValue = String.Concat(QualityVorlagen.CustomersProduct.ViewValue, odwrk["ProductsName"]);
					if (wrkcnt < RsWrk.Count-1) QualityVorlagen.CustomersProduct.ViewValue += ew_ViewOptionSeparator(wrkcnt);
				}
			} else {
				QualityVorlagen.CustomersProduct.ViewValue = System.DBNull.Value;
			}
			QualityVorlagen.CustomersProduct.ViewValue = Convert.ToString(QualityVorlagen.CustomersProduct.ViewValue).ToUpper();
			QualityVorlagen.CustomersProduct.CssStyle = "";
			QualityVorlagen.CustomersProduct.CssClass = "";
			QualityVorlagen.CustomersProduct.ViewCustomAttributes = "";

			// CustomersAGResult
			if (!DBNull.Value.Equals(QualityVorlagen.CustomersAGResult.CurrentValue)) {
				// AGResult codes 1 to 5 map to status images. Code 1 is refined by QCResult: a
				// QCResult of 1 gives the combined OK image and 3 the combined ST image. Any other
				// code shows the raw value, and DBNull stays DBNull.
				switch (Convert.ToString(QualityVorlagen.CustomersAGResult.CurrentValue)) {
					case "1":
						QualityVorlagen.CustomersAGResult.ViewValue = "<img src=\"images/AG-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-OK\">";
						if (ew_SameStr(QualityVorlagen.CustomersQCResult.CurrentValue, "1"))
						{
							QualityVorlagen.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
						}
						if (ew_SameStr(QualityVorlagen.CustomersQCResult.CurrentValue, "3"))
						{
							QualityVorlagen.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
						}
						break;
					case "2":
						QualityVorlagen.CustomersAGResult.ViewValue = "<img src=\"images/AG-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-NE\">";
						break;
					case "3":
						QualityVorlagen.CustomersAGResult.ViewValue = "<img src=\"images/AG-KI.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-KI\">";
						break;
					case "4":
						QualityVorlagen.CustomersAGResult.ViewValue = "<img src=\"images/AG-FN.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-FN\">";
						break;
					case "5":
						QualityVorlagen.CustomersAGResult.ViewValue = "<img src=\"images/AG-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-WV\">";
						break;
					default:
						QualityVorlagen.CustomersAGResult.ViewValue = QualityVorlagen.CustomersAGResult.CurrentValue;
						break;
				}
			} else {
				QualityVorlagen.CustomersAGResult.ViewValue = System.DBNull.Value;
			}
			QualityVorlagen.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
			QualityVorlagen.CustomersAGResult.CssClass = "";
			QualityVorlagen.CustomersAGResult.ViewCustomAttributes = "";

			// CustomersAGAgent
			if (!String.IsNullOrEmpty(Convert.ToString(QualityVorlagen.CustomersAGAgent.CurrentValue))) {
				// Only admins at level 5 or 1 are looked up. A match shows the name and nickname
				// joined by ew_ValueSeparator(0); otherwise the raw ID is shown.
				sFilterWrk = "[AdminsID] = " + SqlIntegerValue(QualityVorlagen.CustomersAGAgent.CurrentValue);
				sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
				sWhereWrk = "";
				if (!String.IsNullOrEmpty(sWhereWrk))
					sWhereWrk += " AND ";
				sWhereWrk += "([AdminsLevel] = 5 OR [AdminsLevel] = 1)";
				if (!String.IsNullOrEmpty(sFilterWrk)) {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
					QualityVorlagen.CustomersAGAgent.ViewValue = drWrk["AdminsName"];
					QualityVorlagen.CustomersAGAgent.ViewValue = QualityVorlagen.CustomersAGAgent.ViewValue + ew_ValueSeparator(0) + drWrk["AdminsNickname"];
				} else {
					QualityVorlagen.CustomersAGAgent.ViewValue = QualityVorlagen.CustomersAGAgent.CurrentValue;
				}
				Conn.CloseTempDataReader();
			} else {
				QualityVorlagen.CustomersAGAgent.ViewValue = System.DBNull.Value;
			}
			QualityVorlagen.CustomersAGAgent.ViewValue = Convert.ToString(QualityVorlagen.CustomersAGAgent.ViewValue).ToUpper();
			QualityVorlagen.CustomersAGAgent.CssStyle = "";
			QualityVorlagen.CustomersAGAgent.CssClass = "";
			QualityVorlagen.CustomersAGAgent.ViewCustomAttributes = "";

			// CustomersAGCallDate
			QualityVorlagen.CustomersAGCallDate.ViewValue = QualityVorlagen.CustomersAGCallDate.CurrentValue;
			// Dates use format 7 and times use format 3 of the shared formatting helpers, for all
			// three date and time pairs.
			QualityVorlagen.CustomersAGCallDate.ViewValue = ew_FormatDateTime(QualityVorlagen.CustomersAGCallDate.ViewValue, 7);
			QualityVorlagen.CustomersAGCallDate.CssStyle = "";
			QualityVorlagen.CustomersAGCallDate.CssClass = "";
			QualityVorlagen.CustomersAGCallDate.ViewCustomAttributes = "";

			// CustomersAGCallTime
			QualityVorlagen.CustomersAGCallTime.ViewValue = QualityVorlagen.CustomersAGCallTime.CurrentValue;
			QualityVorlagen.CustomersAGCallTime.ViewValue = ew_FormatTime(QualityVorlagen.CustomersAGCallTime.ViewValue, 3);
			QualityVorlagen.CustomersAGCallTime.CssStyle = "";
			QualityVorlagen.CustomersAGCallTime.CssClass = "";
			QualityVorlagen.CustomersAGCallTime.ViewCustomAttributes = "";

			// CustomersQCResult
			if (!DBNull.Value.Equals(QualityVorlagen.CustomersQCResult.CurrentValue)) {
				switch (Convert.ToString(QualityVorlagen.CustomersQCResult.CurrentValue)) {
					case "1":
						QualityVorlagen.CustomersQCResult.ViewValue = "<img src=\"images/QC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
						break;
					case "2":
						QualityVorlagen.CustomersQCResult.ViewValue = "<img src=\"images/QC-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-NE\">";
						break;
					case "3":
						QualityVorlagen.CustomersQCResult.ViewValue = "<img src=\"images/QC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
						break;
					case "4":
						QualityVorlagen.CustomersQCResult.ViewValue = "<img src=\"images/QC-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-WV\">";
						break;
					case "5":
						QualityVorlagen.CustomersQCResult.ViewValue = "<img src=\"images/QC-EV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-EV\">";
						break;
					default:
						// An unknown QCResult code shows a non-breaking space, not the raw value
						// as AGResult does.
						QualityVorlagen.CustomersQCResult.ViewValue = "&nbsp;";
						break;
				}
			} else {
				QualityVorlagen.CustomersQCResult.ViewValue = System.DBNull.Value;
			}
			QualityVorlagen.CustomersQCResult.CssStyle = "font-weight:bold;text-align:center;";
			QualityVorlagen.CustomersQCResult.CssClass = "";
			QualityVorlagen.CustomersQCResult.ViewCustomAttributes = "";

			// CustomersQCAgent
			if (!String.IsNullOrEmpty(Convert.ToString(QualityVorlagen.CustomersQCAgent.CurrentValue))) {
				sFilterWrk = "[AdminsID] = " + SqlIntegerValue(QualityVorlagen.CustomersQCAgent.CurrentValue);
				sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
				sWhereWrk = "";
				if (!String.IsNullOrEmpty(sWhereWrk))
					sWhereWrk += " AND ";
				// QC agents are looked up among levels 3, 8 and 1, a different set from the AG
				// agent lookup above.
				sWhereWrk += "([AdminsLevel] = 3 OR [AdminsLevel] = 8 OR [AdminsLevel] = 1)";
				if (!String.IsNullOrEmpty(sFilterWrk)) {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
					QualityVorlagen.CustomersQCAgent.ViewValue = drWrk["AdminsName"];
					QualityVorlagen.CustomersQCAgent.ViewValue = QualityVorlagen.CustomersQCAgent.ViewValue + ew_ValueSeparator(0) + drWrk["AdminsNickname"];
				} else {
					QualityVorlagen.CustomersQCAgent.ViewValue = QualityVorlagen.CustomersQCAgent.CurrentValue;
				}
				Conn.CloseTempDataReader();
			} else {
				QualityVorlagen.CustomersQCAgent.ViewValue = System.DBNull.Value;
			}
			QualityVorlagen.CustomersQCAgent.ViewValue = Convert.ToString(QualityVorlagen.CustomersQCAgent.ViewValue).ToUpper();
			QualityVorlagen.CustomersQCAgent.CssStyle = "";
			QualityVorlagen.CustomersQCAgent.CssClass = "";
			QualityVorlagen.CustomersQCAgent.ViewCustomAttributes = "";

			// CustomersQCCallDate
			QualityVorlagen.CustomersQCCallDate.ViewValue = QualityVorlagen.CustomersQCCallDate.CurrentValue;
			QualityVorlagen.CustomersQCCallDate.ViewValue = ew_FormatDateTime(QualityVorlagen.CustomersQCCallDate.ViewValue, 7);
			QualityVorlagen.CustomersQCCallDate.CssStyle = "";
			QualityVorlagen.CustomersQCCallDate.CssClass = "";
			QualityVorlagen.CustomersQCCallDate.ViewCustomAttributes = "";

			// CustomersQCCallTime
			QualityVorlagen.CustomersQCCallTime.ViewValue = QualityVorlagen.CustomersQCCallTime.CurrentValue;
			QualityVorlagen.CustomersQCCallTime.ViewValue = ew_FormatTime(QualityVorlagen.CustomersQCCallTime.ViewValue, 3);
			QualityVorlagen.CustomersQCCallTime.CssStyle = "";
			QualityVorlagen.CustomersQCCallTime.CssClass = "";
			QualityVorlagen.CustomersQCCallTime.ViewCustomAttributes = "";

			// CustomersQCAgainDate
			QualityVorlagen.CustomersQCAgainDate.ViewValue = QualityVorlagen.CustomersQCAgainDate.CurrentValue;
			QualityVorlagen.CustomersQCAgainDate.ViewValue = ew_FormatDateTime(QualityVorlagen.CustomersQCAgainDate.ViewValue, 7);
			QualityVorlagen.CustomersQCAgainDate.CssStyle = "";
			QualityVorlagen.CustomersQCAgainDate.CssClass = "";
			QualityVorlagen.CustomersQCAgainDate.ViewCustomAttributes = "";

			// CustomersQCAgainTime
			QualityVorlagen.CustomersQCAgainTime.ViewValue = QualityVorlagen.CustomersQCAgainTime.CurrentValue;
			QualityVorlagen.CustomersQCAgainTime.ViewValue = ew_FormatTime(QualityVorlagen.CustomersQCAgainTime.ViewValue, 3);
			QualityVorlagen.CustomersQCAgainTime.CssStyle = "";
			// The QC-again date and the current date are both converted to integers and compared.
			// A date of today or earlier is styled red and bold; if the QC-again time is also at
			// or before the current time, the time column is styled blue and bold.
			if (Convert.ToInt32(QualityVorlagen.CustomersQCAgainDate.CurrentValue) <= Convert.ToInt32(ew_CurrentDate())) {
				QualityVorlagen.CustomersQCAgainDate.CssStyle = "color: #cc0000;font-weight: Bold;";
				if (Convert.ToInt32(QualityVorlagen.CustomersQCAgainTime.CurrentValue) <= Convert.ToInt32(ew_CurrentTime())) {
					QualityVorlagen.CustomersQCAgainTime.CssStyle = "color: #0000cc;font-weight: Bold;";
				}
			}
			QualityVorlagen.CustomersQCAgainTime.CssClass = "";
			QualityVorlagen.CustomersQCAgainTime.ViewCustomAttributes = "";

			// CustomersQCRemarks
			QualityVorlagen.CustomersQCRemarks.ViewValue = QualityVorlagen.CustomersQCRemarks.CurrentValue;
			QualityVorlagen.CustomersQCRemarks.ViewValue = Convert.ToString(QualityVorlagen.CustomersQCRemarks.ViewValue).Trim();
			QualityVorlagen.CustomersQCRemarks.CssStyle = "";
			QualityVorlagen.CustomersQCRemarks.CssClass = "";
			QualityVorlagen.CustomersQCRemarks.ViewCustomAttributes = "";

			// CustomersVoiceFile
			if (!DBNull.Value.Equals(QualityVorlagen.CustomersVoiceFile.Upload.DbValue)) {
				QualityVorlagen.CustomersVoiceFile.ViewValue = QualityVorlagen.CustomersVoiceFile.Upload.DbValue;
			} else {
				QualityVorlagen.CustomersVoiceFile.ViewValue = "";
			}
			// File names are lower-cased for display, and the lower-cased name is reused below as
			// the link target.
			QualityVorlagen.CustomersVoiceFile.ViewValue = Convert.ToString(QualityVorlagen.CustomersVoiceFile.ViewValue).ToLower();
			QualityVorlagen.CustomersVoiceFile.CssStyle = "";
			QualityVorlagen.CustomersVoiceFile.CssClass = "";
			QualityVorlagen.CustomersVoiceFile.ViewCustomAttributes = "";

			// CustomersVoiceFile2
			if (!DBNull.Value.Equals(QualityVorlagen.CustomersVoiceFile2.Upload.DbValue)) {
				QualityVorlagen.CustomersVoiceFile2.ViewValue = QualityVorlagen.CustomersVoiceFile2.Upload.DbValue;
			} else {
				QualityVorlagen.CustomersVoiceFile2.ViewValue = "";
			}
			QualityVorlagen.CustomersVoiceFile2.ViewValue = Convert.ToString(QualityVorlagen.CustomersVoiceFile2.ViewValue).ToLower();
			QualityVorlagen.CustomersVoiceFile2.CssStyle = "";
			QualityVorlagen.CustomersVoiceFile2.CssClass = "";
			QualityVorlagen.CustomersVoiceFile2.ViewCustomAttributes = "";

			// CustomersFirstname
			QualityVorlagen.CustomersFirstname.ViewValue = QualityVorlagen.CustomersFirstname.CurrentValue;
			QualityVorlagen.CustomersFirstname.ViewValue = Convert.ToString(QualityVorlagen.CustomersFirstname.ViewValue).ToUpper();
			QualityVorlagen.CustomersFirstname.CssStyle = "";
			QualityVorlagen.CustomersFirstname.CssClass = "";
			QualityVorlagen.CustomersFirstname.ViewCustomAttributes = "";

			// CustomersLastname
			QualityVorlagen.CustomersLastname.ViewValue = QualityVorlagen.CustomersLastname.CurrentValue;
			QualityVorlagen.CustomersLastname.ViewValue = Convert.ToString(QualityVorlagen.CustomersLastname.ViewValue).ToUpper();
			QualityVorlagen.CustomersLastname.CssStyle = "";
			QualityVorlagen.CustomersLastname.CssClass = "";
			QualityVorlagen.CustomersLastname.ViewCustomAttributes = "";

			// CustomersCallType
			QualityVorlagen.CustomersCallType.HrefValue = "";
			QualityVorlagen.CustomersCallType.TooltipValue = "";

			// CustomersPhoneNumber
			QualityVorlagen.CustomersPhoneNumber.HrefValue = "";
			if (!DBNull.Value.Equals(QualityVorlagen.CustomersID.CurrentValue)) {
				// Phone number, first name and last name each link to the edit page for this
				// CustomersID. The link uses the ID's view value when it is non-empty and the raw
				// value otherwise. Exports turn the link into a full URL.
				QualityVorlagen.CustomersPhoneNumber.HrefValue = "QualityVorlagenedit.aspx?CustomersID=" + ((!String.IsNullOrEmpty(Convert.ToString(QualityVorlagen.CustomersID.ViewValue))) ? Convert.ToString(QualityVorlagen.CustomersID.ViewValue) : Convert.ToString(QualityVorlagen.CustomersID.CurrentValue)); // Add prefix/suffix
				if (QualityVorlagen.Export != "") QualityVorlagen.CustomersPhoneNumber.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityVorlagen.CustomersPhoneNumber.HrefValue));
			}
			QualityVorlagen.CustomersPhoneNumber.TooltipValue = "";

			// CustomersCallcenter
			QualityVorlagen.CustomersCallcenter.HrefValue = "";
			QualityVorlagen.CustomersCallcenter.TooltipValue = "";

			// CustomersProduct
			QualityVorlagen.CustomersProduct.HrefValue = "";
			QualityVorlagen.CustomersProduct.TooltipValue = "";

			// CustomersAGResult
			QualityVorlagen.CustomersAGResult.HrefValue = "";
			QualityVorlagen.CustomersAGResult.TooltipValue = "";

			// CustomersAGAgent
			QualityVorlagen.CustomersAGAgent.HrefValue = "";
			QualityVorlagen.CustomersAGAgent.TooltipValue = "";

			// CustomersAGCallDate
			QualityVorlagen.CustomersAGCallDate.HrefValue = "";
			QualityVorlagen.CustomersAGCallDate.TooltipValue = "";

			// CustomersAGCallTime
			QualityVorlagen.CustomersAGCallTime.HrefValue = "";
			QualityVorlagen.CustomersAGCallTime.TooltipValue = "";

			// CustomersQCResult
			QualityVorlagen.CustomersQCResult.HrefValue = "";
			QualityVorlagen.CustomersQCResult.TooltipValue = "";

			// CustomersQCAgent
			QualityVorlagen.CustomersQCAgent.HrefValue = "";
			QualityVorlagen.CustomersQCAgent.TooltipValue = "";

			// CustomersQCCallDate
			QualityVorlagen.CustomersQCCallDate.HrefValue = "";
			QualityVorlagen.CustomersQCCallDate.TooltipValue = "";

			// CustomersQCCallTime
			QualityVorlagen.CustomersQCCallTime.HrefValue = "";
			QualityVorlagen.CustomersQCCallTime.TooltipValue = "";

			// CustomersQCAgainDate
			QualityVorlagen.CustomersQCAgainDate.HrefValue = "";
			QualityVorlagen.CustomersQCAgainDate.TooltipValue = "";

			// CustomersQCAgainTime
			QualityVorlagen.CustomersQCAgainTime.HrefValue = "";
			QualityVorlagen.CustomersQCAgainTime.TooltipValue = "";

			// CustomersQCRemarks
			QualityVorlagen.CustomersQCRemarks.HrefValue = "";
			QualityVorlagen.CustomersQCRemarks.TooltipValue = "";

			// CustomersVoiceFile
			QualityVorlagen.CustomersVoiceFile.HrefValue = "";
			if (!DBNull.Value.Equals(QualityVorlagen.CustomersVoiceFile.Upload.DbValue)) {
				// The link is the upload folder path followed by the file name; when no file is
				// stored, the link stays empty.
				QualityVorlagen.CustomersVoiceFile.HrefValue = ew_UploadPathEx(false, QualityVorlagen.CustomersVoiceFile.UploadPath) + ((!String.IsNullOrEmpty(Convert.ToString(QualityVorlagen.CustomersVoiceFile.ViewValue))) ? Convert.ToString(QualityVorlagen.CustomersVoiceFile.ViewValue) : Convert.ToString(QualityVorlagen.CustomersVoiceFile.CurrentValue));
				if (QualityVorlagen.Export != "") QualityVorlagen.CustomersVoiceFile.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityVorlagen.CustomersVoiceFile.HrefValue));
			} else {
				QualityVorlagen.CustomersVoiceFile.HrefValue = "";
			}
			QualityVorlagen.CustomersVoiceFile.TooltipValue = "";

			// CustomersVoiceFile2
			QualityVorlagen.CustomersVoiceFile2.HrefValue = "";
			if (!DBNull.Value.Equals(QualityVorlagen.CustomersVoiceFile2.Upload.DbValue)) {
				QualityVorlagen.CustomersVoiceFile2.HrefValue = ew_UploadPathEx(false, QualityVorlagen.CustomersVoiceFile2.UploadPath) + ((!String.IsNullOrEmpty(Convert.ToString(QualityVorlagen.CustomersVoiceFile2.ViewValue))) ? Convert.ToString(QualityVorlagen.CustomersVoiceFile2.ViewValue) : Convert.ToString(QualityVorlagen.CustomersVoiceFile2.CurrentValue));
				if (QualityVorlagen.Export != "") QualityVorlagen.CustomersVoiceFile2.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityVorlagen.CustomersVoiceFile2.HrefValue));
			} else {
				QualityVorlagen.CustomersVoiceFile2.HrefValue = "";
			}
			QualityVorlagen.CustomersVoiceFile2.TooltipValue = "";

			// CustomersFirstname
			QualityVorlagen.CustomersFirstname.HrefValue = "";
			if (!DBNull.Value.Equals(QualityVorlagen.CustomersID.CurrentValue)) {
				QualityVorlagen.CustomersFirstname.HrefValue = "QualityVorlagenedit.aspx?CustomersID=" + ((!String.IsNullOrEmpty(Convert.ToString(QualityVorlagen.CustomersID.ViewValue))) ? Convert.ToString(QualityVorlagen.CustomersID.ViewValue) : Convert.ToString(QualityVorlagen.CustomersID.CurrentValue)); // Add prefix/suffix
				if (QualityVorlagen.Export != "") QualityVorlagen.CustomersFirstname.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityVorlagen.CustomersFirstname.HrefValue));
			}
			QualityVorlagen.CustomersFirstname.TooltipValue = "";

			// CustomersLastname
			QualityVorlagen.CustomersLastname.HrefValue = "";
			if (!DBNull.Value.Equals(QualityVorlagen.CustomersID.CurrentValue)) {
				QualityVorlagen.CustomersLastname.HrefValue = "QualityVorlagenedit.aspx?CustomersID=" + ((!String.IsNullOrEmpty(Convert.ToString(QualityVorlagen.CustomersID.ViewValue))) ? Convert.ToString(QualityVorlagen.CustomersID.ViewValue) : Convert.ToString(QualityVorlagen.CustomersID.CurrentValue)); // Add prefix/suffix
				if (QualityVorlagen.Export != "") QualityVorlagen.CustomersLastname.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityVorlagen.CustomersLastname.HrefValue));
			}
			QualityVorlagen.CustomersLastname.TooltipValue = "";
		} else if (QualityVorlagen.RowType == EW_ROWTYPE_SEARCH) { // Search row

			// CustomersCallType
			QualityVorlagen.CustomersCallType.EditCustomAttributes = "";
			// Search rows build dropdown data as lists of OrderedDictionary rows keyed "0", "1"
			// and so on. Lookup lists start with a placeholder row whose value is empty and whose
			// label is the PleaseSelect phrase.
			sFilterWrk = "";
			sSqlWrk = "SELECT [CallTypesID], [CallTypesType], '' AS Disp2Fld, '' AS SelectFilterFld FROM [CallTypes]";
			sWhereWrk = "";
			if (!String.IsNullOrEmpty(sFilterWrk)) {
				if (sWhereWrk != "")
					sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [CallTypesID] Asc";
			alwrk = Conn.GetRows(sSqlWrk);
			alwrk.Insert(0, new OrderedDictionary());
			((OrderedDictionary)alwrk[0]).Add("0", "");
			((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
			QualityVorlagen.CustomersCallType.EditValue = alwrk;

			// CustomersPhoneNumber
			QualityVorlagen.CustomersPhoneNumber.EditCustomAttributes = "";
			QualityVorlagen.CustomersPhoneNumber.EditValue = ew_HtmlEncode(QualityVorlagen.CustomersPhoneNumber.AdvancedSearch.SearchValue);

			// CustomersCallcenter
			QualityVorlagen.CustomersCallcenter.EditCustomAttributes = "";
			sFilterWrk = "";
			sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
			sWhereWrk = "([CallcentersID] > 1)";
			if (!String.IsNullOrEmpty(sWhereWrk))
				sWhereWrk += " AND ";
			sWhereWrk += "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
			if (!String.IsNullOrEmpty(sFilterWrk)) {
				if (sWhereWrk != "")
					sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			// Users at level "8" get an empty WHERE, so every callcenter is listed without the
			// active or ID conditions. All other users get the base filter narrowed by
			// Callcenters.AddUserIDFilter.
			sWhereWrk = ew_SameStr(CurrentUserLevel(), "8") ? "" : Callcenters.AddUserIDFilter(sWhereWrk);
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [CallcentersName] Asc";
			alwrk = Conn.GetRows(sSqlWrk);
			alwrk.Insert(0, new OrderedDictionary());
			((OrderedDictionary)alwrk[0]).Add("0", "");
			((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
			QualityVorlagen.CustomersCallcenter.EditValue = alwrk;

			// CustomersProduct
			QualityVorlagen.CustomersProduct.EditCustomAttributes = "";

			// CustomersAGResult
			QualityVorlagen.CustomersAGResult.EditCustomAttributes = "";
			// The AG result choices are the fixed codes 1 to 5 with their labels, matching the
			// images used for view rows; this list has no placeholder row.
			alwrk = new ArrayList();
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "1");
			odwrk.Add("1", "AG-OK");
			alwrk.Add(odwrk);
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "2");
			odwrk.Add("1", "AG-NE");
			alwrk.Add(odwrk);
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "3");
			odwrk.Add("1", "AG-KI");
			alwrk.Add(odwrk);
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "4");
			odwrk.Add("1", "AG-FN");
			alwrk.Add(odwrk);
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "5");
			odwrk.Add("1", "AG-WV");
			alwrk.Add(odwrk);
			QualityVorlagen.CustomersAGResult.EditValue = alwrk;

			// CustomersAGAgent
			QualityVorlagen.CustomersAGAgent.EditCustomAttributes = "";

			// CustomersAGCallDate
			QualityVorlagen.CustomersAGCallDate.EditCustomAttributes = "";
			QualityVorlagen.CustomersAGCallDate.EditValue = ew_HtmlEncode(QualityVorlagen.CustomersAGCallDate.AdvancedSearch.SearchValue);
			QualityVorlagen.CustomersAGCallDate.EditCustomAttributes = "";
			// Date and time fields fill both EditValue and EditValue2 for the two search values,
			// HTML-encoded because they come from request input.
			QualityVorlagen.CustomersAGCallDate.EditValue2 = ew_HtmlEncode(QualityVorlagen.CustomersAGCallDate.AdvancedSearch.SearchValue2);

			// CustomersAGCallTime
			QualityVorlagen.CustomersAGCallTime.EditCustomAttributes = "";
			QualityVorlagen.CustomersAGCallTime.EditValue = ew_HtmlEncode(QualityVorlagen.CustomersAGCallTime.AdvancedSearch.SearchValue);
			QualityVorlagen.CustomersAGCallTime.EditCustomAttributes = "";
			QualityVorlagen.CustomersAGCallTime.EditValue2 = ew_HtmlEncode(QualityVorlagen.CustomersAGCallTime.AdvancedSearch.SearchValue2);

			// CustomersQCResult
			QualityVorlagen.CustomersQCResult.EditCustomAttributes = "";
			alwrk = new ArrayList();
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "1");
			odwrk.Add("1", "QC-OK");
			alwrk.Add(odwrk);
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "2");
			odwrk.Add("1", "QC-NE");
			alwrk.Add(odwrk);
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "3");
			odwrk.Add("1", "QC-ST");
			alwrk.Add(odwrk);
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "4");
			odwrk.Add("1", "QC-WV");
			alwrk.Add(odwrk);
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "5");
			odwrk.Add("1", "QC-EV");
			alwrk.Add(odwrk);
			QualityVorlagen.CustomersQCResult.EditValue = alwrk;

			// CustomersQCAgent
			QualityVorlagen.CustomersQCAgent.EditCustomAttributes = "";
			sFilterWrk = "";
			sSqlWrk = "SELECT [AdminsID], [AdminsName], [AdminsNickname], [AdminsCallcenter] FROM [Admins]";
			sWhereWrk = "";
			if (!String.IsNullOrEmpty(sWhereWrk))
				sWhereWrk += " AND ";
			sWhereWrk += "([AdminsLevel] = 3 OR [AdminsLevel] = 8 OR [AdminsLevel] = 1)";
			if (!String.IsNullOrEmpty(sFilterWrk)) {
				if (sWhereWrk != "")
					sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			// The level filter is passed through Admins.AddUserIDFilter before the query is built.
			sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [AdminsName] Asc";
			alwrk = Conn.GetRows(sSqlWrk);
			// The placeholder row has four entries, to line up with the four columns the agent
			// query selects.
			alwrk.Insert(0, new OrderedDictionary());
			((OrderedDictionary)alwrk[0]).Add("0", "");
			((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
			((OrderedDictionary)alwrk[0]).Add("2", "");
			((OrderedDictionary)alwrk[0]).Add("3", "");
			QualityVorlagen.CustomersQCAgent.EditValue = alwrk;

			// CustomersQCCallDate
			QualityVorlagen.CustomersQCCallDate.EditCustomAttributes = "";
			QualityVorlagen.CustomersQCCallDate.EditValue = ew_HtmlEncode(QualityVorlagen.CustomersQCCallDate.AdvancedSearch.SearchValue);
			QualityVorlagen.CustomersQCCallDate.EditCustomAttributes = "";
			QualityVorlagen.CustomersQCCallDate.EditValue2 = ew_HtmlEncode(QualityVorlagen.CustomersQCCallDate.AdvancedSearch.SearchValue2);

			// CustomersQCCallTime
			QualityVorlagen.CustomersQCCallTime.EditCustomAttributes = "";
			QualityVorlagen.CustomersQCCallTime.EditValue = ew_HtmlEncode(QualityVorlagen.CustomersQCCallTime.AdvancedSearch.SearchValue);
			QualityVorlagen.CustomersQCCallTime.EditCustomAttributes = "";
			QualityVorlagen.CustomersQCCallTime.EditValue2 = ew_HtmlEncode(QualityVorlagen.CustomersQCCallTime.AdvancedSearch.SearchValue2);

			// CustomersQCAgainDate
			QualityVorlagen.CustomersQCAgainDate.EditCustomAttributes = "";
			QualityVorlagen.CustomersQCAgainDate.EditValue = ew_HtmlEncode(QualityVorlagen.CustomersQCAgainDate.AdvancedSearch.SearchValue);
			QualityVorlagen.CustomersQCAgainDate.EditCustomAttributes = "";
			QualityVorlagen.CustomersQCAgainDate.EditValue2 = ew_HtmlEncode(QualityVorlagen.CustomersQCAgainDate.AdvancedSearch.SearchValue2);

			// CustomersQCAgainTime
			QualityVorlagen.CustomersQCAgainTime.EditCustomAttributes = "";
			QualityVorlagen.CustomersQCAgainTime.EditValue = ew_HtmlEncode(QualityVorlagen.CustomersQCAgainTime.AdvancedSearch.SearchValue);
			QualityVorlagen.CustomersQCAgainTime.EditCustomAttributes = "";
			QualityVorlagen.CustomersQCAgainTime.EditValue2 = ew_HtmlEncode(QualityVorlagen.CustomersQCAgainTime.AdvancedSearch.SearchValue2);

			// CustomersQCRemarks
			QualityVorlagen.CustomersQCRemarks.EditCustomAttributes = "";
			QualityVorlagen.CustomersQCRemarks.EditValue = ew_HtmlEncode(QualityVorlagen.CustomersQCRemarks.AdvancedSearch.SearchValue);

			// CustomersVoiceFile
			QualityVorlagen.CustomersVoiceFile.EditCustomAttributes = "";
			if (!DBNull.Value.Equals(QualityVorlagen.CustomersVoiceFile.Upload.DbValue)) {
				QualityVorlagen.CustomersVoiceFile.EditValue = QualityVorlagen.CustomersVoiceFile.Upload.DbValue;
			} else {
				QualityVorlagen.CustomersVoiceFile.EditValue = "";
			}

			// CustomersVoiceFile2
			QualityVorlagen.CustomersVoiceFile2.EditCustomAttributes = "";
			if (!DBNull.Value.Equals(QualityVorlagen.CustomersVoiceFile2.Upload.DbValue)) {
				QualityVorlagen.CustomersVoiceFile2.EditValue = QualityVorlagen.CustomersVoiceFile2.Upload.DbValue;
			} else {
				QualityVorlagen.CustomersVoiceFile2.EditValue = "";
			}

			// CustomersFirstname
			QualityVorlagen.CustomersFirstname.EditCustomAttributes = "";
			QualityVorlagen.CustomersFirstname.EditValue = ew_HtmlEncode(QualityVorlagen.CustomersFirstname.AdvancedSearch.SearchValue);

			// CustomersLastname
			QualityVorlagen.CustomersLastname.EditCustomAttributes = "";
			QualityVorlagen.CustomersLastname.EditValue = ew_HtmlEncode(QualityVorlagen.CustomersLastname.AdvancedSearch.SearchValue);
		}
		// Row_Rendered fires for every row type except the aggregate-init row.
		if (QualityVorlagen.RowType != EW_ROWTYPE_AGGREGATEINIT) // Not aggregate init row
			QualityVorlagen.Row_Rendered();
	}

	// Validate search
	public bool ValidateSearch() {

		// Initialize
		ParentPage.gsSearchError = "";

		// Return validate result
		return true;
	}

	// Format an integer key for an unquoted SQL comparison (NULL if not an integer)
	private static string SqlIntegerValue(object value) {
		// Trims the value and parses it with the invariant culture: " 42 " gives "42" and "-5"
		// gives "-5". "4.2", "abc", an empty string, a null value or a number beyond the long
		// range all give "NULL". Only the parsed digits ever reach the SQL text.
		long n;
		if (long.TryParse(Convert.ToString(value).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
			return n.ToString(CultureInfo.InvariantCulture);
		return "NULL";
	}

	// Load advanced search
	public void LoadAdvancedSearch() {
		// Loads only the first and second search values from session, not the operators or
		// conditions.
		QualityVorlagen.CustomersCallType.AdvancedSearch.SearchValue = QualityVorlagen.GetAdvancedSearch("x_CustomersCallType");
		QualityVorlagen.CustomersPhoneNumber.AdvancedSearch.SearchValue = QualityVorlagen.GetAdvancedSearch("x_CustomersPhoneNumber");
		QualityVorlagen.CustomersCallcenter.AdvancedSearch.SearchValue = QualityVorlagen.GetAdvancedSearch("x_CustomersCallcenter");
		QualityVorlagen.CustomersAGCallDate.AdvancedSearch.SearchValue = QualityVorlagen.GetAdvancedSearch("x_CustomersAGCallDate");
		QualityVorlagen.CustomersAGCallDate.AdvancedSearch.SearchValue2 = QualityVorlagen.GetAdvancedSearch("y_CustomersAGCallDate");
		QualityVorlagen.CustomersQCAgent.AdvancedSearch.SearchValue = QualityVorlagen.GetAdvancedSearch("x_CustomersQCAgent");
		QualityVorlagen.CustomersQCCallDate.AdvancedSearch.SearchValue = QualityVorlagen.GetAdvancedSearch("x_CustomersQCCallDate");
		QualityVorlagen.CustomersQCCallDate.AdvancedSearch.SearchValue2 = QualityVorlagen.GetAdvancedSearch("y_CustomersQCCallDate");
		QualityVorlagen.CustomersQCAgainDate.AdvancedSearch.SearchValue = QualityVorlagen.GetAdvancedSearch("x_CustomersQCAgainDate");
		QualityVorlagen.CustomersQCAgainDate.AdvancedSearch.SearchValue2 = QualityVorlagen.GetAdvancedSearch("y_CustomersQCAgainDate");
		QualityVorlagen.CustomersFirstname.AdvancedSearch.SearchValue = QualityVorlagen.GetAdvancedSearch("x_CustomersFirstname");
		QualityVorlagen.CustomersLastname.AdvancedSearch.SearchValue = QualityVorlagen.GetAdvancedSearch("x_CustomersLastname");
	}

	// Write Audit Trail
	public void WriteAuditTrailDummy(string typ) {
		// Writes one audit record holding a 14-digit local timestamp from year to seconds, the
		// script path, the session user name, the request IP and the action text in the new-value
		// position, under the fixed "log" user and this table's name.
		string table = "QualityVorlagen";
		string usr = "log";

		// Get Current DateTime
		DateTime t = DateTime.Now;
		string curDate = t.ToString("yyyyMMddHHmmss");
		string scriptname = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
		string newvalue;
		string user = Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"]);
		newvalue = typ;
		ew_WriteAuditTrail(usr, curDate, scriptname, user, newvalue, table, ew_CurrentUserIP(), "", "", "");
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

	// Form Custom Validate event
	public bool Form_CustomValidate(ref string CustomError) {

		// Return error message in CustomError
		return true;
	}

	// ListOptions Load event
	public void ListOptions_Load() {
	}

	// ListOptions Rendered event
	public void ListOptions_Rendered() {
	}
}
#endregion

}
