/*
 * Builds the list page for the QualityCall table. Page_Init checks the password, login and list
 * permission, reads the export mode and then raises the load events. Page_Main turns query-string,
 * session and permission state into the session WHERE clause, records-per-page and sort order.
 * Search input flows from the query string or session into each field's AdvancedSearch, through
 * BuildSearchSql into SQL, and back into session through SetSearchParm, which GetSearchParm
 * reverses. LoadRecordset counts and reads the filtered rows, and SetUpStartRec needs that count
 * to keep the start record in range. LoadRowValues, RenderRow and RenderListOptions fill one row's
 * values, display text and links, and Page_Terminate, reached through Dispose or any redirect,
 * releases the connection and table objects.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Web.Profile;
using Microsoft.VisualBasic;

public partial class QualityCalllist
{
	/// <summary>
	/// Created in the page's Page_Load and disposed in its Page_Unload, which checks for null in
	/// case Page_Load never got this far.
	/// </summary>
	public QualityCalllist.cQualityCall_list QualityCall_list;

	// cQualityCall_list class
	public class cQualityCall_list : XTR7_CallcentermaskeCY.XTR7Page, IDisposable
	{

		// Working variables
		private ArrayList RsWrk;
		/// <summary>
		/// Shared by the single-row lookups in RenderRow; each lookup opens it with
		/// Conn.GetTempDataReader and closes it with Conn.CloseTempDataReader before the next
		/// lookup starts.
		/// </summary>
		private DbDataReader drWrk;
		/// <summary>
		/// Scratch SQL text reused by every RenderRow lookup and by RenderListOptionsExt for the
		/// encrypted preview filter, so its value only means something right after it is built.
		/// </summary>
		private string sSqlWrk;
		/// <summary>
		/// WHERE text that the lookup builders assemble; each part is wrapped in parentheses and
		/// parts are joined with AND.
		/// </summary>
		private string sWhereWrk;
		private string sFilterWrk;
		/// <summary>
		/// Product IDs split from the comma-separated product value during view rendering.
		/// </summary>
		private string[] arwrk;
		/// <summary>
		/// Search drop-down options: an ArrayList of OrderedDictionary rows whose key "0" holds the
		/// value and key "1" the caption.
		/// </summary>
		private ArrayList alwrk;
		/// <summary>
		/// One option row while a fixed list is built, or one product row while product names are
		/// joined.
		/// </summary>
		private OrderedDictionary odwrk;
		private string[] armultiwrk;

		// Record counts
		public int lDisplayRecs; // Records per page
		/// <summary>
		/// 1-based number of the first record on the page; SetUpStartRec keeps it on a page
		/// boundary such as 1, 21 or 41 at 20 per page.
		/// </summary>
		public int lStartRec;
		public int lStopRec;
		/// <summary>
		/// Set by LoadRecordset; stays -1 when the query returns no rows or no reader, and
		/// SetUpStartRec uses it as the upper bound.
		/// </summary>
		public int lTotalRecs;
		public int lRecRange;
		public string sSrchWhere; // Search where
		public int lRecCnt;
		public int lEditRowCnt;
		/// <summary>
		/// Row counter that RenderListOptionsExt writes into each preview link's name and id so
		/// every row's link is distinct.
		/// </summary>
		public int lRowCnt;
		public int lRowIndex;
		public int lRecPerRow;
		public int lColCnt;

		// Session master WHERE Clause
		public string sDbMasterFilter;

		// Session detail WHERE Clause
		public string sDbDetailFilter;
		public bool bMasterRecordExists;

		// List options
		public cListOptions ListOptions;
		public string sMultiSelectKey;

		// Search options
		public bool RestoreSearch;

		// Security
		public int x_ewPriv;

		// Pager
		public cNumericPager Pager;

		// DebugMsg
		public string DebugMsg
		{
			// Wraps the collected text in a paragraph; an empty message stays empty, so nothing is
			// written for it.
			get	{ return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg; }
			// Each assignment appends rather than replaces: setting "a" and then "b" gives "a<br
			// />b", and only a direct write to m_DebugMsg clears it.
			set	{ m_DebugMsg = (m_DebugMsg != "") ? m_DebugMsg + "<br />" + value : value; }
		}

		// Message
		public string Message
		{
			// The text lives in session, so it outlives a redirect and is shown by the next page
			// that calls ShowMessage.
			get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
			set {
				// New text is appended after "<br>" unless it equals the whole stored value. With
				// "A" stored, "B" gives "A<br>B" and "A" again gives "A". Setting "B" once more
				// then gives "A<br>B<br>B", because only the full string is compared.
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
						ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show message
		public void ShowMessage()
		{
			// Message_Showing may rewrite the text before it is written. The session entry is
			// cleared afterwards even when nothing was written, so each message appears at most
			// once.
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "")
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			ew_Session["CallcentermaskeCY_Message"] = "";
		}

		// Page URL
		public string PageUrl
		{
			get {
				// Gives the current page name plus "?", and with table tokens on also
				// "t=<TableVar>&", so callers append a single "key=value" the way the export URLs
				// do.
				string PageUrl = ew_CurrentPage() + "?";
				if (QualityCall.UseTokenInUrl) 
					PageUrl += "t=" + QualityCall.TableVar + "&";
				return PageUrl;
			}
		}

		// Validate page request
		public bool IsPageRequest()
		{
			// With tokens on, the request belongs to this table only if its "t" names this table.
			// A query-string "t" overrides the form value, and with neither present the result is
			// false. With tokens off every request is accepted.
			if (QualityCall.UseTokenInUrl) {
				bool bResult = false;
				if (ObjForm != null)
					bResult = (QualityCall.TableVar == ObjForm.GetValue("t"));
				if (ew_Get("t") != "")
					bResult = (QualityCall.TableVar == ew_Get("t"));
				return bResult;
			}
			return true;
		}

		// ASP.NET page object
		public QualityCalllist AspNetPage
		{
			get { return (QualityCalllist)m_ParentPage; }
		}

		// QualityCall
		public XTR7_CallcentermaskeCY.cQualityCall QualityCall
		{
			// The table objects are kept on the parent page, not here, so every page object on the
			// same parent works on the same instances.
			get { return ParentPage.QualityCall; }
			set { ParentPage.QualityCall = value; }
		}

		// Callcenters
		public XTR7_CallcentermaskeCY.cCallcenters Callcenters
		{
			get { return ParentPage.Callcenters; }
			set { ParentPage.Callcenters = value; }
		}

		// Admins
		public XTR7_CallcentermaskeCY.cAdmins Admins
		{
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}

		// String addURL
		public string AddUrl = "";

		// String editURL
		public string EditUrl = "";

		// String copyURL
		public string CopyUrl = "";

		// String deleteURL
		public string DeleteUrl = "";

		// String viewUrl
		public string ViewUrl = "";

		// String listUrl
		public string ListUrl = "";

		// Export URLs
		public string ExportPrintUrl = "";
		public string ExportHtmlUrl = "";
		public string ExportExcelUrl = "";
		public string ExportWordUrl = "";
		public string ExportXmlUrl = "";
		public string ExportCsvUrl = "";

		// Inline URLs
		public string InlineAddUrl = "";
		public string InlineCopyUrl = "";
		public string InlineEditUrl = "";
		public string GridAddUrl = "";
		public string GridEditUrl = "";
		public string MultiDeleteUrl = "";
		public string MultiUpdateUrl = "";

		// DebugMsg
		protected string m_DebugMsg = "";

		// -----------------
		// Page Class Constructor
		// -----------------
		public cQualityCall_list(XTR7_CallcentermaskeCY APage)
		{
			// Stored before anything else, because the remaining setup creates table objects
			// through properties that forward to ParentPage.
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "list";
			m_PageObjName = "QualityCall_list";
			m_PageObjTypeName = "cQualityCall_list";

			// Language object
			Language = new cLanguage(this);

			// Table name
			m_TableName = "QualityCall";

			// Initialize table object
			QualityCall = new XTR7_CallcentermaskeCY.cQualityCall(this);

			// Initialize other table object
			Callcenters = new XTR7_CallcentermaskeCY.cCallcenters(this);
			Admins = new XTR7_CallcentermaskeCY.cAdmins(this);

			// Export URLs
			ExportPrintUrl = PageUrl + "export=print";
			ExportExcelUrl = PageUrl + "export=excel";
			ExportWordUrl = PageUrl + "export=word";
			ExportHtmlUrl = PageUrl + "export=html";
			ExportXmlUrl = PageUrl + "export=xml";
			ExportCsvUrl = PageUrl + "export=csv";

			// Add URLs
			AddUrl = QualityCall.AddUrl;
			// Inline and grid actions reuse this page with an "a" parameter, while multi-delete
			// and multi-update go to their own pages.
			InlineAddUrl = PageUrl + "a=add";
			GridAddUrl = PageUrl + "a=gridadd";
			GridEditUrl = PageUrl + "a=gridedit";
			MultiDeleteUrl = "QualityCalldelete.aspx";
			MultiUpdateUrl = "QualityCallupdate.aspx";

			// Open connection
			Conn = new cConnection();

			// List options
			ListOptions = new cListOptions();
		}

		// 
		//  Page_Init
		// 
		public void Page_Init()
		{

			// Create user and get current profile
			UserProfile = new cUserProfile(this);
			// The profile is restored from its session string before any security check. Later in
			// this method it is validated against the session ID and saved.
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			// Page_Terminate with a URL calls Response.Redirect, which ends the request, so an
			// expired password stops all further processing here.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// Auto-login is tried once. Only a user who is still not logged in has the current URL
			// saved and is sent to the login page.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}

			// Table permission loading event
			Security.TablePermission_Loading();
			// Permissions for this table must be loaded before CanList is read. A user without
			// list permission is sent to the login page with the URL saved, the same as an
			// anonymous user.
			Security.LoadCurrentUserLevel(TableName);

			// Table permission loaded event
			Security.TablePermission_Loaded();
			if (!Security.CanList) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}

			// User ID loading event
			Security.UserID_Loading();
			// The user ID is loaded only for a logged-in user, between the two UserID events.
			if (Security.IsLoggedIn()) Security.LoadUserID();

			// User ID loaded event
			Security.UserID_Loaded();

			// Save user profile
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				// A valid profile is written back to the database for every user except the system
				// administrator. An invalid one only writes the UserProfileCorrupted phrase into
				// the response, and the page carries on.
				if (!Security.IsSysAdmin())
					UserProfile.SaveProfileToDatabase(CurrentUserName());
			} else {
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Get export parameters
			if (ew_Get("export") != "") {
				// The export type comes from the query "export" first, then from a posted
				// "exporttype". Only a normal, non-export request records the current URL as the
				// return URL.
				QualityCall.Export = ew_Get("export");
			} else if (ew_Post("exporttype") != "") {
				QualityCall.Export = ew_Post("exporttype");
			} else {
				QualityCall.ExportReturnUrl = ew_CurrentUrl();
			}
			ParentPage.gsExport = QualityCall.Export; // Get export parameter, used in header
			ParentPage.gsExportFile = QualityCall.TableVar; // Get export file, used in header

			// Global Page Loading event
			ParentPage.Page_Loading();

			// Page Load event
			Page_Load();
		}

		// Dispose
		public void Dispose()
		{
			// Dispose and Page_Terminate share one cleanup path; an empty URL means clean up
			// without redirecting.
			Page_Terminate("");
		}

		//
		//  Page_Terminate
		//
		public void Page_Terminate(string url) {

			// Page Unload event
			Page_Unload();

			// Global Page Unloaded event
			ParentPage.Page_Unloaded();

			// Close connection
			Conn.Dispose();

			// Clean up security object
			Security = null;

			// Clean up table object
			QualityCall.Dispose();

			// Clean up other table object
			Callcenters.Dispose();
			// The table objects are disposed after the unload events and the connection, so
			// neither this object nor its tables can be used after termination.
			Admins.Dispose();

			// Clean up temporary variables
			ListOptions = null;
			ObjForm = null;

			// Page Redirecting event
			Page_Redirecting(ref url);

			// Go to URL if specified
			if (url != "") {
				// Page_Redirecting runs after cleanup and may change or blank the URL. A non-empty
				// URL discards any buffered output and redirects, and Response.Redirect ends the
				// request.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(url);
			}
		}

		// 
		//  Page main
		// 
		public void Page_Main()
		{
			// Defaults are 20 records per page and a pager range of 10; the master and detail
			// filters start empty on every request.
			lDisplayRecs = 20;
			lRecRange = 10;
			lRecCnt = 0;
			string sSrchAdvanced = ""; // Advanced search filter
			string sSrchBasic = ""; // Basic search filter
			string sFilter = ""; // Final filter
			sSrchWhere = ""; // Search where
			sDbMasterFilter = "";
			sDbDetailFilter = "";
			// When the "t" token names another table, all query and session search handling below
			// is skipped. The page then reuses only the saved records-per-page, the sort order and
			// the session search.
			if (IsPageRequest()) { // Validate request

				// Check QC Status and Vorlagen
				if (ew_SameStr(CurrentUserLevel(), "3") || ew_SameStr(CurrentUserLevel(), "8")) {
					// For user levels "3" and "8" only, CheckVorlagen runs, and a true result puts
					// the QCWiedervorlagen phrase in bold into the session message. The steps
					// after this keep a fixed order: page size, reset command, options, raw search
					// input, validation, session restore, sort, and then the WHERE clause.
					bool wrgCount = QualityCall.CheckVorlagen();
					if (wrgCount) Message = "<b>" + Language.Phrase("QCWiedervorlagen") + "</b>";
				}

				// Set up records per page dynamically
				SetUpDisplayRecs();

				// Handle reset command
				ResetCmd();

				// Set up list options
				SetupListOptions();

				// Get search values for advanced search
				LoadSearchValues();

				// Validate search
				if (!ValidateSearch()) {
					// ValidateSearch always returns true and clears gsSearchError, so this branch
					// is not taken and the advanced-search check below always runs.
					Message = ParentPage.gsSearchError;
				}

				// Restore search parms from Session
				RestoreSearchParms();

				// Call Recordset SearchValidated event
				QualityCall.Recordset_SearchValidated();

				// Set up sorting order
				SetUpSortOrder();

				// Get search criteria for advanced search
				if (ParentPage.gsSearchError == "")
					sSrchAdvanced = AdvancedSearchWhere();

				// Set up sorting order
				SetUpSortOrder();
			}

			// Restore display records
			if (QualityCall.RecordsPerPage == -1 || QualityCall.RecordsPerPage > 0) {
				// A saved value of -1 (all records) or any positive count is used;
				// SetUpDisplayRecs has already saved any RecPerPage from this request. Zero or any
				// other negative value falls back to 20.
				lDisplayRecs = QualityCall.RecordsPerPage; // Restore from Session
			} else {

				// Load default values
				lDisplayRecs = 20;
			}

			// Load Sorting Order
			LoadSortOrder();
			// sSrchWhere was emptied at the start, so the first clause is taken unchanged. The
			// "(a) AND (b)" form only applies when more than one clause is present.
			if (sSrchAdvanced != "") { // Advanced search enabled
				sSrchWhere = (sSrchWhere != "") ? "(" + sSrchWhere + ") AND (" + sSrchAdvanced + ")" : sSrchAdvanced;
			}
			if (sSrchBasic != "") { // Append basic to where
				sSrchWhere = (sSrchWhere != "") ? "(" + sSrchWhere + ") AND (" + sSrchBasic + ")" : sSrchBasic;
			}

			// Call Recordset_Searching event
			QualityCall.Recordset_Searching(ref sSrchWhere);
			// A non-empty clause, from the form or from Recordset_Searching, becomes the session
			// search. If it did not come from advanced search, the saved advanced values are
			// blanked. A new search, as opposed to a restored one, goes back to record 1.
			if (sSrchWhere != "") {
				if (sSrchAdvanced == "") ResetAdvancedSearchParms();
				QualityCall.SearchWhere = sSrchWhere;
				if (!RestoreSearch) {
					lStartRec = 1; // Reset start record counter
					QualityCall.StartRecordNumber = lStartRec;
				}
			} else {
				// With no new clause, the search already saved in session stays in force.
				sSrchWhere = QualityCall.SearchWhere;
			}

			// Build filter
			sFilter = "";
			// Without list permission the filter is "(0=1)", which matches no rows. Other parts
			// are still ANDed on: a search clause x gives "((0=1)) AND (x)".
			if (!Security.CanList) sFilter = "(0=1)"; // Filter all records
			if (sDbDetailFilter != "") {
				sFilter = (sFilter != "") ? "(" + sFilter + ") AND (" + sDbDetailFilter + ")" : sDbDetailFilter;
			}
			if (sSrchWhere != "") {
				sFilter = (sFilter != "") ? "(" + sFilter + ") AND (" + sSrchWhere + ")" : sSrchWhere;
			}

			// Save Session WHERE Clause
			QualityCall.SessionWhere = sFilter;
			// The combined filter is stored in session as SessionWhere. CurrentFilter is cleared
			// before LoadRecordset hands it to Recordset_Selecting.
			QualityCall.CurrentFilter = "";
		}

		// Set up number of records displayed per page
		public void SetUpDisplayRecs()
		{
			// Acts only when RecPerPage is present: "50" gives 50, a value matching "all" under
			// ew_SameText gives -1 for all records, and any other text gives 20. The result is
			// saved in session and the start record goes back to 1.
			string sWrk = ew_Get("RecPerPage");
			if (sWrk != "") {
				if (Information.IsNumeric(sWrk)) {
					lDisplayRecs = ew_ConvertToInt(sWrk);
				}
				else
				{
					if (ew_SameText(sWrk, "all")) // Display all records
						lDisplayRecs = -1;
					else
						lDisplayRecs = 20; // Non-numeric, load default
				}
				QualityCall.RecordsPerPage = lDisplayRecs; // Save to Session

				// Reset start position (reset command)
				lStartRec = 1;
				QualityCall.StartRecordNumber = lStartRec;
			}
		}

		// Advanced search WHERE clause based on QueryString
		private string AdvancedSearchWhere()
		{
			// Returns an empty clause, and leaves the session untouched, when the user may not
			// search.
			if (!Security.CanSearch) return ""; // Search not allowed

			// Get search values
			string sWhere = "";
			// Each call appends its field's condition with AND, and only Product is allowed a
			// multi-value search. A call type condition C and a last name condition L give "(C)
			// AND (L)".
			BuildSearchSql(ref sWhere, QualityCall.CustomersCallType, false);
			BuildSearchSql(ref sWhere, QualityCall.CustomersPhoneNumber, false);
			BuildSearchSql(ref sWhere, QualityCall.CustomersCallcenter, false);
			BuildSearchSql(ref sWhere, QualityCall.CustomersProduct, true); // Add field-name to switch-on wild card search
			BuildSearchSql(ref sWhere, QualityCall.CustomersAGCallDate, false);
			BuildSearchSql(ref sWhere, QualityCall.CustomersQCResult, false);
			BuildSearchSql(ref sWhere, QualityCall.CustomersQCAgent, false);
			BuildSearchSql(ref sWhere, QualityCall.CustomersQCCallDate, false);
			BuildSearchSql(ref sWhere, QualityCall.CustomersFirstname, false);
			BuildSearchSql(ref sWhere, QualityCall.CustomersLastname, false);

			// Save parms to session
			if (sWhere != "") {
				// The session is written only when at least one condition was built, and then for
				// all ten fields. A field left blank in this search therefore overwrites its
				// earlier saved values.
				SetSearchParm(QualityCall.CustomersCallType);
				SetSearchParm(QualityCall.CustomersPhoneNumber);
				SetSearchParm(QualityCall.CustomersCallcenter);
				SetSearchParm(QualityCall.CustomersProduct);
				SetSearchParm(QualityCall.CustomersAGCallDate);
				SetSearchParm(QualityCall.CustomersQCResult);
				SetSearchParm(QualityCall.CustomersQCAgent);
				SetSearchParm(QualityCall.CustomersQCCallDate);
				SetSearchParm(QualityCall.CustomersFirstname);
				SetSearchParm(QualityCall.CustomersLastname);
			}
			return sWhere;
		}

		// Build search sql
		public void BuildSearchSql(ref string Where, cField Fld, bool MultiValue)
		{
			// FldVar without its first two characters; FldVar must be at least two characters
			// long, or Substring throws.
			string FldName = Fld.FldVar.Substring(2);
			string FldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue);
			string FldOpr = Fld.AdvancedSearch.SearchOperator;
			string FldCond = Fld.AdvancedSearch.SearchCondition;
			string FldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2);
			string FldOpr2 = Fld.AdvancedSearch.SearchOperator2;
			string sSql = "";
			// Operators are trimmed and upper-cased, and an empty operator becomes "=", so " like
			// " and "LIKE" behave the same.
			FldOpr = FldOpr.Trim().ToUpper();
			if (FldOpr == "") FldOpr = "=";
			FldOpr2 = FldOpr2.Trim().ToUpper();
			if (FldOpr2 == "") FldOpr2 = "=";
			// The multi-value path is used only when the first operator is LIKE and the second
			// part is either empty or also LIKE. "LIKE" with a second value under "BETWEEN" takes
			// the single-value path.
			if (FldOpr != "LIKE") MultiValue = false;
			if (FldOpr2 != "LIKE" && FldVal2 != "") MultiValue = false; // Skip Wildcard / Multi search if BETWEEN
			if (MultiValue) {
				// Each value is expanded by ew_GetMultiSearchSql, and the second value counts only
				// when a condition is given. The parts join as "(s1) COND (s2)", or either part
				// stands alone when the other is empty.
				string sSql1 = (FldVal != "") ? ew_GetMultiSearchSql(ref Fld, FldVal) : ""; // Field value 1
				string sSql2 = (FldVal2 != "" && FldCond != "") ? ew_GetMultiSearchSql(ref Fld, FldVal2) : ""; // Field value 2
				sSql = sSql1;
				if (sSql2 != "") {
					if (sSql != "")
						sSql = "(" + sSql + ") " + FldCond + " (" + sSql2 + ")";
					else
						sSql = sSql2;
				}
			} else {
				// On the single-value path both values are first normalized by ConvertSearchValue.
				// Then ew_GetSearchSql builds one condition from the two values, both operators
				// and the condition.
				FldVal = ConvertSearchValue(ref Fld, FldVal);
				FldVal2 = ConvertSearchValue(ref Fld, FldVal2);
				sSql = ew_GetSearchSql(ref Fld, FldVal, FldOpr, FldCond, FldVal2, FldOpr2);
			}
			// An empty condition adds nothing; otherwise it is parenthesized and joined with AND,
			// so "(A)" plus condition B gives "(A) AND (B)".
			if (sSql != "") {
				if (Where != "") Where += " AND ";
				Where += "(" + sSql + ")";
			}
		}

		// Save Value to session
		public void SetSearchParm(cField Fld)
		{
			// Each session key is the field name taken from FldVar with a prefix for the part: x_
			// value, z_ operator, v_ condition, y_ second value, w_ second operator. GetSearchParm
			// reads the same keys, so the two methods must stay in step.
			string FldName = Fld.FldVar.Substring(2);
			QualityCall.SetAdvancedSearch("x_" + FldName, Fld.AdvancedSearch.SearchValue);
			QualityCall.SetAdvancedSearch("z_" + FldName, Fld.AdvancedSearch.SearchOperator);
			QualityCall.SetAdvancedSearch("v_" + FldName, Fld.AdvancedSearch.SearchCondition);
			QualityCall.SetAdvancedSearch("y_" + FldName, Fld.AdvancedSearch.SearchValue2);
			QualityCall.SetAdvancedSearch("w_" + FldName, Fld.AdvancedSearch.SearchOperator2);
		}

		// Load search values for validation
		public void GetSearchParm(cField Fld)
		{
			// The reverse of SetSearchParm: all five parts are overwritten from session, including
			// those that are empty there.
			string FldName = Fld.FldVar.Substring(2);
			Fld.AdvancedSearch.SearchValue = QualityCall.GetAdvancedSearch("x_" + FldName);
			Fld.AdvancedSearch.SearchOperator = QualityCall.GetAdvancedSearch("z_" + FldName);
			Fld.AdvancedSearch.SearchCondition = QualityCall.GetAdvancedSearch("v_" + FldName);
			Fld.AdvancedSearch.SearchValue2 = QualityCall.GetAdvancedSearch("y_" + FldName);
			Fld.AdvancedSearch.SearchOperator2 = QualityCall.GetAdvancedSearch("w_" + FldName);
		}

		// Convert search value
		public string ConvertSearchValue(ref cField Fld, string FldVal)
		{
			// For Boolean fields, any non-empty value other than exactly "1" becomes "0", so
			// "true" is searched as "0".
			if (Fld.FldDataType == XTR7_CallcentermaskeCY.EW_DATATYPE_BOOLEAN) {
				if (ew_NotEmpty(FldVal)) FldVal = (FldVal == "1") ? "1" : "0";
			} else if (Fld.FldDataType == XTR7_CallcentermaskeCY.EW_DATATYPE_DATE) {
				// Date fields are unformatted with the field's own date format. Empty values and
				// fields of other types pass through unchanged.
				if (ew_NotEmpty(FldVal)) FldVal = ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
			}
			return FldVal;
		}

		// Reset search parameters
		public void ResetSearchParms()
		{

			// Clear search WHERE clause
			sSrchWhere = "";
			// Both the page field and the session copy of the search clause are cleared before the
			// advanced values are cleared.
			QualityCall.SearchWhere = sSrchWhere;

			// Clear advanced search parameters
			ResetAdvancedSearchParms();
		}

		// Clear all advanced search parameters
		public void ResetAdvancedSearchParms()
		{
			// Only value keys are blanked: x_ for each searchable field, and y_ for the two date
			// ranges. The operator and condition keys (z_, v_, w_) keep their saved contents.
			QualityCall.SetAdvancedSearch("x_CustomersCallType", "");
			QualityCall.SetAdvancedSearch("x_CustomersPhoneNumber", "");
			QualityCall.SetAdvancedSearch("x_CustomersCallcenter", "");
			QualityCall.SetAdvancedSearch("x_CustomersProduct", "");
			QualityCall.SetAdvancedSearch("x_CustomersAGCallDate", "");
			QualityCall.SetAdvancedSearch("y_CustomersAGCallDate", "");
			QualityCall.SetAdvancedSearch("x_CustomersQCResult", "");
			QualityCall.SetAdvancedSearch("x_CustomersQCAgent", "");
			QualityCall.SetAdvancedSearch("x_CustomersQCCallDate", "");
			QualityCall.SetAdvancedSearch("y_CustomersQCCallDate", "");
			QualityCall.SetAdvancedSearch("x_CustomersFirstname", "");
			QualityCall.SetAdvancedSearch("x_CustomersLastname", "");
		}

		// Restore search settings from Session
		public void RestoreSearchParms()
		{
			// This local flag shadows the RestoreSearch field until it is copied into it. Any
			// non-empty search value in the query string marks a new search. Only when none is
			// present are the saved values loaded from session, replacing what LoadSearchValues
			// read.
			bool RestoreSearch = true;

			// Check if search command
			if (ew_Get("x_CustomersCallType") != "") RestoreSearch = false;
			if (ew_Get("x_CustomersPhoneNumber") != "") RestoreSearch = false;
			if (ew_Get("x_CustomersCallcenter") != "") RestoreSearch = false;
			if (ew_Get("x_CustomersProduct") != "") RestoreSearch = false;
			if (ew_Get("x_CustomersAGCallDate") != "") RestoreSearch = false;
			if (ew_Get("y_CustomersAGCallDate") != "") RestoreSearch = false;
			if (ew_Get("x_CustomersQCResult") != "") RestoreSearch = false;
			if (ew_Get("x_CustomersQCAgent") != "") RestoreSearch = false;
			if (ew_Get("x_CustomersQCCallDate") != "") RestoreSearch = false;
			if (ew_Get("y_CustomersQCCallDate") != "") RestoreSearch = false;
			if (ew_Get("x_CustomersFirstname") != "") RestoreSearch = false;
			if (ew_Get("x_CustomersLastname") != "") RestoreSearch = false;
			// Page_Main reads this field: a restored search keeps the saved start record, while a
			// new search starts again from record 1.
			this.RestoreSearch = RestoreSearch;
			if (RestoreSearch) { // Restore from Session
				GetSearchParm(QualityCall.CustomersCallType);
				GetSearchParm(QualityCall.CustomersPhoneNumber);
				GetSearchParm(QualityCall.CustomersCallcenter);
				GetSearchParm(QualityCall.CustomersProduct);
				GetSearchParm(QualityCall.CustomersAGCallDate);
				GetSearchParm(QualityCall.CustomersQCResult);
				GetSearchParm(QualityCall.CustomersQCAgent);
				GetSearchParm(QualityCall.CustomersQCCallDate);
				GetSearchParm(QualityCall.CustomersFirstname);
				GetSearchParm(QualityCall.CustomersLastname);
			}
		}

		// Set up sort parameters
		public void SetUpSortOrder()
		{

			// Check for order
			if (ew_Get("order") != "") {
				// An "order" parameter sets the requested column and direction, then each sortable
				// column goes through UpdateSort. Paging restarts at record 1 under the new order.
				QualityCall.CurrentOrder = ew_Get("order");
				QualityCall.CurrentOrderType = ew_Get("ordertype");
				QualityCall.UpdateSort(QualityCall.CustomersCallType); // CallType
				QualityCall.UpdateSort(QualityCall.CustomersPhoneNumber); // PhoneNumber
				QualityCall.UpdateSort(QualityCall.CustomersCallcenter); // Callcenter
				QualityCall.UpdateSort(QualityCall.CustomersProduct); // Product
				QualityCall.UpdateSort(QualityCall.CustomersAGResult); // AGResult
				QualityCall.UpdateSort(QualityCall.CustomersAGAgent); // AGAgent
				QualityCall.UpdateSort(QualityCall.CustomersAGCallDate); // AGCallDate
				QualityCall.UpdateSort(QualityCall.CustomersAGCallTime); // AGCallTime
				QualityCall.UpdateSort(QualityCall.CustomersQCResult); // QCResult
				QualityCall.UpdateSort(QualityCall.CustomersQCAgent); // QCAgent
				QualityCall.UpdateSort(QualityCall.CustomersQCCallDate); // QCCallDate
				QualityCall.UpdateSort(QualityCall.CustomersQCCallTime); // QCCallTime
				QualityCall.UpdateSort(QualityCall.CustomersQCAgainDate); // QCAgainDate
				QualityCall.UpdateSort(QualityCall.CustomersQCAgainTime); // QCAgainTime
				QualityCall.UpdateSort(QualityCall.CustomersQCRemarks); // QCRemarks
				QualityCall.UpdateSort(QualityCall.CustomersVoiceFile); // VoiceFile
				QualityCall.UpdateSort(QualityCall.CustomersVoiceFile2); // VoiceFile2
				QualityCall.UpdateSort(QualityCall.CustomersFirstname); // Firstname
				QualityCall.UpdateSort(QualityCall.CustomersLastname); // Lastname
				QualityCall.StartRecordNumber = 1; // Reset start position
			}
		}

		// Load sort order parameters
		public void LoadSortOrder()
		{
			// The table's default SqlOrderBy is used only when the session has no order yet, and
			// it is stored there so later requests find it.
			string sOrderBy = QualityCall.SessionOrderBy; // Get ORDER BY from Session
			if (sOrderBy == "" && QualityCall.SqlOrderBy != "") {
				sOrderBy = QualityCall.SqlOrderBy;
				QualityCall.SessionOrderBy = sOrderBy;
			}
		}

		// Reset command
		// - cmd=close (Close records and return to this page)
		// - cmd=reset (Reset search parameters)
		// - cmd=resetall (Reset search and master/detail parameters)
		// - cmd=resetsort (Reset sort parameters)
		public void ResetCmd()
		{

			// Get reset cmd
			if (ew_Get("cmd") != "") {

				// Get reset command
				string sCmd = ew_Get("cmd");
				// cmd=close puts a message in session and redirects to ew_CurrentPage(); the
				// redirect ends the request, so the steps below do not run.
				if (ew_SameText(sCmd, "close")) {
					Message = Language.Phrase("YourRecordsClosed");
					Page_Terminate(ew_CurrentPage());
				}
				// reset and resetall both go through ResetSearchParms, which clears the session
				// search clause and the saved advanced values.
				if (ew_SameText(sCmd, "reset") || ew_SameText(sCmd, "resetall")) {
					ResetSearchParms();
				}

				// Reset sorting order
				if (ew_SameText(sCmd, "resetsort")) {
					// resetsort clears the session ORDER BY and the Sort of each column.
					// LoadSortOrder later in the same Page_Main restores the default order if
					// SqlOrderBy is non-empty.
					string sOrderBy = "";
					QualityCall.SessionOrderBy = sOrderBy;
					QualityCall.CustomersCallType.Sort = "";
					QualityCall.CustomersPhoneNumber.Sort = "";
					QualityCall.CustomersCallcenter.Sort = "";
					QualityCall.CustomersProduct.Sort = "";
					QualityCall.CustomersAGResult.Sort = "";
					QualityCall.CustomersAGAgent.Sort = "";
					QualityCall.CustomersAGCallDate.Sort = "";
					QualityCall.CustomersAGCallTime.Sort = "";
					QualityCall.CustomersQCResult.Sort = "";
					QualityCall.CustomersQCAgent.Sort = "";
					QualityCall.CustomersQCCallDate.Sort = "";
					QualityCall.CustomersQCCallTime.Sort = "";
					QualityCall.CustomersQCAgainDate.Sort = "";
					QualityCall.CustomersQCAgainTime.Sort = "";
					QualityCall.CustomersQCRemarks.Sort = "";
					QualityCall.CustomersVoiceFile.Sort = "";
					QualityCall.CustomersVoiceFile2.Sort = "";
					QualityCall.CustomersFirstname.Sort = "";
					QualityCall.CustomersLastname.Sort = "";
				}

				// Reset start position
				lStartRec = 1;
				// Any cmd value, even one not recognized above, sends paging back to the first
				// record.
				QualityCall.StartRecordNumber = lStartRec;
			}
		}

		// Set up list options
		public void SetupListOptions()
		{

			// Add group option item
			ListOptions.Add("edit");
			// The edit option starts hidden, and RenderListOptions fills its body only while
			// Visible is true and the user can edit.
			ListOptions.GetItem("edit").CssStyle = "white-space: nowrap;";
			ListOptions.GetItem("edit").Visible = false;
			ListOptions.GetItem("edit").OnLeft = true;
			ListOptions.Add("detail_AGCall");
			ListOptions.GetItem("detail_AGCall").CssStyle = "white-space: nowrap;";
			// Visibility of both detail options depends on list permission for QualityCall itself.
			// RenderListOptions checks AGCall and QCCall separately when it builds the link
			// bodies.
			ListOptions.GetItem("detail_AGCall").Visible = Security.AllowList("QualityCall");
			ListOptions.GetItem("detail_AGCall").OnLeft = true;
			ListOptions.Add("detail_QCCall");
			ListOptions.GetItem("detail_QCCall").CssStyle = "white-space: nowrap;";
			ListOptions.GetItem("detail_QCCall").Visible = Security.AllowList("QualityCall");
			ListOptions.GetItem("detail_QCCall").OnLeft = true;

			// Set up custom list options
			ListOptions_Load();

			// Hide list options
			if (QualityCall.Export != "" || QualityCall.CurrentAction == "gridadd" || QualityCall.CurrentAction == "gridedit") {
				// Export output and the grid add and grid edit modes hide every option, including
				// any added by ListOptions_Load.
				ListOptions.HideAllOptions();
			}
		}

		// Render list options
		public void RenderListOptions()
		{
			// Each render starts from ListOptions.LoadDefault and then sets this row's bodies.
			ListOptions.LoadDefault();
			cListOption oListOpt;

			// Edit
			oListOpt = ListOptions.GetItem("edit");
			// The edit icon links to EditUrl, which RenderRow copies from the table object, so
			// RenderRow must have run for the same row first.
			if (Security.CanEdit && ListOptions.GetItem("edit").Visible) {
				oListOpt.Body = "<a href=\"" + EditUrl + "\"><img src=\"images/edit.gif\" alt=\"" + ew_HtmlEncode(Language.Phrase("EditLink")) + "\" title=\"" + ew_HtmlEncode(Language.Phrase("EditLink")) + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";
			}

			// "detail_AGCall"
			oListOpt = ListOptions.GetItem("detail_AGCall");
			// The detail links carry the row's CustomersID, URL-encoded, as the master key, and
			// the detail table's caption becomes the link text.
			if (Security.AllowList("AGCall")) {
				oListOpt.Body = Language.TablePhrase("AGCall", "TblCaption");
				oListOpt.Body = "<a href=\"" + "AGCalllist.aspx?showmaster=QualityCall&CustomersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(QualityCall.CustomersID.CurrentValue)) + "\">" + oListOpt.Body + "</a>";
			}

			// "detail_QCCall"
			oListOpt = ListOptions.GetItem("detail_QCCall");
			if (Security.AllowList("QCCall")) {
				oListOpt.Body = Language.TablePhrase("QCCall", "TblCaption");
				oListOpt.Body = "<a href=\"" + "QCCalllist.aspx?showmaster=QualityCall&CustomersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(QualityCall.CustomersID.CurrentValue)) + "\">" + oListOpt.Body + "</a>";
			}
			// RenderListOptionsExt then rebuilds the bodies of both detail options, replacing the
			// ones built above.
			RenderListOptionsExt();

			// Row Rendered event
			ListOptions_Rendered();
		}

		// Render list options (detail preview links)
		public void RenderListOptionsExt()
		{
			string sLinkWrk = "";
			cListOption oListOpt;

			// "detail_AGCall"
			sSqlWrk = "[AGCallCustomer]=" + ew_AdjustSql(QualityCall.CustomersID.CurrentValue);
			sSqlWrk = cTEA.Encrypt(sSqlWrk, "YOUR_ENCRYPTION_KEY_HERE");
			sSqlWrk = sSqlWrk.Replace("'", "'");
			oListOpt = ListOptions.GetItem("detail_AGCall");
			// A null caption becomes an empty string, so the anchor is still written.
			oListOpt.Body = Language.TablePhrase("AGCall", "TblCaption") ?? "";
			sLinkWrk = " href=\"AGCalllist.aspx?showmaster=QualityCall&CustomersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(QualityCall.CustomersID.CurrentValue)) + "\" name=\"ew_QualityCall_AGCall_DetailLink%i\" id=\"ew_QualityCall_AGCall_DetailLink%i\" onmouseover=\"ew_AjaxShowDetails(this, 'AGCallpreview.aspx?f=%s')\" onmouseout=\"ew_AjaxHideDetails(this);\"";
			// Replace substitutes every occurrence: %i takes the row counter in both name and id,
			// so row 3 gives "ew_QualityCall_AGCall_DetailLink3". %s takes the encrypted filter as
			// the preview page's f parameter.
			sLinkWrk = sLinkWrk.Replace("%i", Convert.ToString(lRowCnt));
			sLinkWrk = sLinkWrk.Replace("%s", sSqlWrk);
			oListOpt.Body = "<a" + sLinkWrk + ">" + oListOpt.Body + "</a>";

			// "detail_QCCall"
			sSqlWrk = "[QCCallCustomer]=" + ew_AdjustSql(QualityCall.CustomersID.CurrentValue);
			sSqlWrk = cTEA.Encrypt(sSqlWrk, "YOUR_ENCRYPTION_KEY_HERE");
			sSqlWrk = sSqlWrk.Replace("'", "'");
			oListOpt = ListOptions.GetItem("detail_QCCall");
			oListOpt.Body = Language.TablePhrase("QCCall", "TblCaption") ?? "";
			sLinkWrk = " href=\"QCCalllist.aspx?showmaster=QualityCall&CustomersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(QualityCall.CustomersID.CurrentValue)) + "\" name=\"ew_QualityCall_QCCall_DetailLink%i\" id=\"ew_QualityCall_QCCall_DetailLink%i\" onmouseover=\"ew_AjaxShowDetails(this, 'QCCallpreview.aspx?f=%s')\" onmouseout=\"ew_AjaxHideDetails(this);\"";
			sLinkWrk = sLinkWrk.Replace("%i", Convert.ToString(lRowCnt));
			sLinkWrk = sLinkWrk.Replace("%s", sSqlWrk);
			oListOpt.Body = "<a" + sLinkWrk + ">" + oListOpt.Body + "</a>";
		}

		// Set up starting record parameters
		public void SetUpStartRec()
		{
			// Zero records per page would divide by zero below, so nothing is changed. Because
			// lTotalRecs bounds the result, LoadRecordset must run before this method.
			if (lDisplayRecs == 0) return;
			if (IsPageRequest()) { // Validate request
				// A numeric "start" is taken as given. Otherwise a numeric "pageno" is turned into
				// a start record, so page 3 at 20 per page gives (3 - 1) * 20 + 1 = 41.
				if (ew_Get("start") != "" && Information.IsNumeric(ew_Get("start"))) { // Check for "start" parameter
					lStartRec = ew_ConvertToInt(ew_Get("start"));
					QualityCall.StartRecordNumber = lStartRec;
				} else if (ew_Get("pageno") != "" && Information.IsNumeric(ew_Get("pageno"))) {
					int nPageNo = ew_ConvertToInt(ew_Get("pageno"));
					lStartRec = (nPageNo - 1) * lDisplayRecs + 1;
					// Page numbers below 1 map to record 1, and pages past the end map to the last
					// page's first record. With 45 records at 20 per page, ((45 - 1) / 20) * 20 +
					// 1 = 41, so pageno 9 gives 41.
					if (lStartRec <= 0) {
						lStartRec = 1;
					} else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1) {
						lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
					}
					QualityCall.StartRecordNumber = lStartRec;
				}
			}
			// The session value is then read back and kept in range: below 1 becomes 1, beyond
			// lTotalRecs becomes the last page's first record, and a start off a page boundary
			// moves down to one (27 becomes 21 at 20 per page). With -1 records per page, any
			// number % -1 is 0, so only the first two checks can apply.
			lStartRec = QualityCall.StartRecordNumber;

			// Check if correct start record counter
			if (lStartRec <= 0) { // Avoid invalid start record counter
				// Worked bounds: a start of 60 with 45 records at 20 per page gives 41. With
				// lTotalRecs at -1 or 0, the same formula gives 1, because C# integer division of
				// -2 or -1 by 20 truncates to 0.
				lStartRec = 1; // Reset start record counter
				QualityCall.StartRecordNumber = lStartRec;
			} else if (lStartRec > lTotalRecs) { // Avoid starting record > total records
				lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to last page first record
				QualityCall.StartRecordNumber = lStartRec;
			} else if ((lStartRec - 1) % lDisplayRecs != 0) {
				lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to page boundary
				QualityCall.StartRecordNumber = lStartRec;
			}
		}

		// Load default values
		public void LoadDefaultValues()
		{
		}

		// Load search values for validation
		public void LoadSearchValues()
		{
			// Copies the raw query-string inputs into each field's AdvancedSearch, and only the
			// two call-date fields read a second value, second operator and condition.
			// RestoreSearchParms may replace all of these from session afterwards.
			QualityCall.CustomersCallType.AdvancedSearch.SearchValue = ew_Get("x_CustomersCallType");
			QualityCall.CustomersCallType.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCallType");
			QualityCall.CustomersPhoneNumber.AdvancedSearch.SearchValue = ew_Get("x_CustomersPhoneNumber");
			QualityCall.CustomersPhoneNumber.AdvancedSearch.SearchOperator = ew_Get("z_CustomersPhoneNumber");
			QualityCall.CustomersCallcenter.AdvancedSearch.SearchValue = ew_Get("x_CustomersCallcenter");
			QualityCall.CustomersCallcenter.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCallcenter");
			QualityCall.CustomersProduct.AdvancedSearch.SearchValue = ew_Get("x_CustomersProduct");
			QualityCall.CustomersProduct.AdvancedSearch.SearchOperator = ew_Get("z_CustomersProduct");
			QualityCall.CustomersAGCallDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersAGCallDate");
			QualityCall.CustomersAGCallDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersAGCallDate");
			QualityCall.CustomersAGCallDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersAGCallDate");
			QualityCall.CustomersAGCallDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersAGCallDate");
			QualityCall.CustomersAGCallDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersAGCallDate");
			QualityCall.CustomersQCResult.AdvancedSearch.SearchValue = ew_Get("x_CustomersQCResult");
			QualityCall.CustomersQCResult.AdvancedSearch.SearchOperator = ew_Get("z_CustomersQCResult");
			QualityCall.CustomersQCAgent.AdvancedSearch.SearchValue = ew_Get("x_CustomersQCAgent");
			QualityCall.CustomersQCAgent.AdvancedSearch.SearchOperator = ew_Get("z_CustomersQCAgent");
			QualityCall.CustomersQCCallDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersQCCallDate");
			QualityCall.CustomersQCCallDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersQCCallDate");
			QualityCall.CustomersQCCallDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersQCCallDate");
			QualityCall.CustomersQCCallDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersQCCallDate");
			QualityCall.CustomersQCCallDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersQCCallDate");
			QualityCall.CustomersFirstname.AdvancedSearch.SearchValue = ew_Get("x_CustomersFirstname");
			QualityCall.CustomersFirstname.AdvancedSearch.SearchOperator = ew_Get("z_CustomersFirstname");
			QualityCall.CustomersLastname.AdvancedSearch.SearchValue = ew_Get("x_CustomersLastname");
			QualityCall.CustomersLastname.AdvancedSearch.SearchOperator = ew_Get("z_CustomersLastname");
		}

		// Load recordset
		public OdbcDataReader LoadRecordset()
		{

			// Call Recordset Selecting event
			QualityCall.Recordset_Selecting(ref QualityCall.CurrentFilter);

			// Load list page SQL
			string sSql = QualityCall.ListSQL;

			// Count records
			lTotalRecs = -1;
			// Rows are counted by reading the whole result once, then the query runs again so the
			// caller gets a reader positioned before the first row; 3 rows give lTotalRecs 3. An
			// empty result or a null reader leaves lTotalRecs at -1 and returns that first reader
			// unread.
			OdbcDataReader drs = Conn.GetDataReader(sSql);
			if (lTotalRecs < 0 && drs != null && drs.HasRows) {
				lTotalRecs = 0;
				while (drs.Read()) {
					lTotalRecs++;
				}
				drs.Close();
				drs = Conn.GetDataReader(sSql);
			}

			// Call Recordset Selected event
			QualityCall.Recordset_Selected(drs);
			return drs;
		}

		// Load row based on key values
		public bool LoadRow()
		{
			// Loads one record for the table's KeyFilter, which Row_Selecting may rewrite; the
			// final filter is left in CurrentFilter.
			OdbcDataReader drRow = null;
			string sFilter = QualityCall.KeyFilter;

			// Call Row Selecting event
			QualityCall.Row_Selecting(ref sFilter);

			// Load SQL based on filter
			QualityCall.CurrentFilter = sFilter;
			string sSql = QualityCall.SQL;
			try {
				drRow = Conn.GetTempDataReader(sSql);
				// No matching row, or any exception while reading or loading, returns false. The
				// finally block closes the temporary reader on every path, including both early
				// returns.
				if (!drRow.Read())
					return false;
				LoadRowValues(ref drRow); // Load row values
				QualityCall.Row_Selected(drRow);
				return true;
			} catch {
				return false;
			} finally {
				Conn.CloseTempDataReader();
			}
		}

		// Load row values
		public void LoadRowValues(ref OdbcDataReader RsRow)
		{
			// Copies each column of the current reader row into its field's DbValue. The reader
			// must already sit on a row, which LoadRow ensures with Read.
			QualityCall.CustomersID.DbValue = RsRow["CustomersID"];
			QualityCall.CustomersCallType.DbValue = RsRow["CustomersCallType"];
			QualityCall.CustomersPhoneNumber.DbValue = RsRow["CustomersPhoneNumber"];
			QualityCall.CustomersCallcenter.DbValue = RsRow["CustomersCallcenter"];
			QualityCall.CustomersProduct.DbValue = RsRow["CustomersProduct"];
			QualityCall.CustomersCampaign.DbValue = RsRow["CustomersCampaign"];
			QualityCall.CustomersAGResult.DbValue = RsRow["CustomersAGResult"];
			QualityCall.CustomersAGAgent.DbValue = RsRow["CustomersAGAgent"];
			QualityCall.CustomersAGCallDate.DbValue = RsRow["CustomersAGCallDate"];
			QualityCall.CustomersAGCallTime.DbValue = RsRow["CustomersAGCallTime"];
			QualityCall.CustomersAGRemarks.DbValue = RsRow["CustomersAGRemarks"];
			QualityCall.CustomersQCResult.DbValue = RsRow["CustomersQCResult"];
			QualityCall.CustomersQCAgent.DbValue = RsRow["CustomersQCAgent"];
			QualityCall.CustomersQCCallDate.DbValue = RsRow["CustomersQCCallDate"];
			QualityCall.CustomersQCCallTime.DbValue = RsRow["CustomersQCCallTime"];
			QualityCall.CustomersQCAgainDate.DbValue = RsRow["CustomersQCAgainDate"];
			QualityCall.CustomersQCAgainTime.DbValue = RsRow["CustomersQCAgainTime"];
			QualityCall.CustomersQCRemarks.DbValue = RsRow["CustomersQCRemarks"];
			// The voice file columns go into the fields' Upload objects, which RenderRow reads for
			// both the file name and its link.
			QualityCall.CustomersVoiceFile.Upload.DbValue = RsRow["CustomersVoiceFile"];
			QualityCall.CustomersVoiceFile2.Upload.DbValue = RsRow["CustomersVoiceFile2"];
			QualityCall.CustomersBookDate.DbValue = RsRow["CustomersBookDate"];
			QualityCall.CustomersGender.DbValue = RsRow["CustomersGender"];
			QualityCall.CustomersTitle.DbValue = RsRow["CustomersTitle"];
			QualityCall.CustomersFirstname.DbValue = RsRow["CustomersFirstname"];
			QualityCall.CustomersLastname.DbValue = RsRow["CustomersLastname"];
			QualityCall.CustomersStreet.DbValue = RsRow["CustomersStreet"];
			QualityCall.CustomersZipCode.DbValue = RsRow["CustomersZipCode"];
			QualityCall.CustomersState.DbValue = RsRow["CustomersState"];
			QualityCall.CustomersBirthDate.DbValue = RsRow["CustomersBirthDate"];
			QualityCall.CustomersEmail.DbValue = RsRow["CustomersEmail"];
			QualityCall.CustomersLotto.DbValue = RsRow["CustomersLotto"];
			QualityCall.CustomersPass.DbValue = RsRow["CustomersPass"];
			QualityCall.CustomersBankName.DbValue = RsRow["CustomersBankName"];
			QualityCall.CustomersBankCode.DbValue = RsRow["CustomersBankCode"];
			QualityCall.CustomersAccountNumber.DbValue = RsRow["CustomersAccountNumber"];
			QualityCall.CustomersAccountOwner.DbValue = RsRow["CustomersAccountOwner"];
			QualityCall.CustomersPayAmount.DbValue = RsRow["CustomersPayAmount"];
			QualityCall.CustomersPayMonthPeriod.DbValue = RsRow["CustomersPayMonthPeriod"];
			QualityCall.CustomersIDNumber.DbValue = RsRow["CustomersIDNumber"];
			QualityCall.CustomersIDCity.DbValue = RsRow["CustomersIDCity"];
			QualityCall.CustomersIDDate.DbValue = RsRow["CustomersIDDate"];
			// HasDog is stored as "1" or "0" according to ew_ConvertToBool, not as the raw column
			// value.
			QualityCall.CustomersHasDog.DbValue = (ew_ConvertToBool(RsRow["CustomersHasDog"])) ? "1" : "0";
			QualityCall.CustomersDogsName.DbValue = RsRow["CustomersDogsName"];
			QualityCall.CustomersOpenDateTime.DbValue = RsRow["CustomersOpenDateTime"];
			QualityCall.CustomersOpenedBy.DbValue = RsRow["CustomersOpenedBy"];
			QualityCall.CustomersModifiedDateTime.DbValue = RsRow["CustomersModifiedDateTime"];
			QualityCall.CustomersModifiedBy.DbValue = RsRow["CustomersModifiedBy"];
			QualityCall.CustomersLastIP.DbValue = RsRow["CustomersLastIP"];
			QualityCall.CustomersCCAdmin.DbValue = RsRow["CustomersCCAdmin"];
		}

		// Render row values based on field settings
		public void RenderRow()
		{

			// Set up URLs
			ViewUrl = QualityCall.ViewUrl;
			// The URLs for the current row are copied from the table object before Row_Rendering
			// runs, and RenderListOptions uses EditUrl afterwards.
			EditUrl = QualityCall.EditUrl;
			InlineEditUrl = QualityCall.InlineEditUrl;
			CopyUrl = QualityCall.CopyUrl;
			InlineCopyUrl = QualityCall.InlineCopyUrl;
			DeleteUrl = QualityCall.DeleteUrl;

			// Call Row_Rendering event
			QualityCall.Row_Rendering();

			// Common render codes for all row types
			QualityCall.CustomersCallType.CellCssStyle = "width: 100px; white-space: nowrap;";
			// The style, class and attribute collections are reset on every call, so nothing set
			// while rendering an earlier row carries over. Each listed column gets a 100px cell
			// that does not wrap.
			QualityCall.CustomersCallType.CellCssClass = "";
			QualityCall.CustomersCallType.CellAttrs.Clear();
			QualityCall.CustomersCallType.ViewAttrs.Clear();
			QualityCall.CustomersCallType.EditAttrs.Clear();

			QualityCall.CustomersPhoneNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersPhoneNumber.CellCssClass = "";
			QualityCall.CustomersPhoneNumber.CellAttrs.Clear();
			QualityCall.CustomersPhoneNumber.ViewAttrs.Clear();
			QualityCall.CustomersPhoneNumber.EditAttrs.Clear();
			QualityCall.CustomersCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersCallcenter.CellCssClass = "";
			QualityCall.CustomersCallcenter.CellAttrs.Clear();
			QualityCall.CustomersCallcenter.ViewAttrs.Clear();
			QualityCall.CustomersCallcenter.EditAttrs.Clear();

			QualityCall.CustomersProduct.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersProduct.CellCssClass = "";
			QualityCall.CustomersProduct.CellAttrs.Clear();
			QualityCall.CustomersProduct.ViewAttrs.Clear();
			QualityCall.CustomersProduct.EditAttrs.Clear();

			QualityCall.CustomersAGResult.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersAGResult.CellCssClass = "";
			QualityCall.CustomersAGResult.CellAttrs.Clear();
			QualityCall.CustomersAGResult.ViewAttrs.Clear();
			QualityCall.CustomersAGResult.EditAttrs.Clear();

			QualityCall.CustomersAGAgent.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersAGAgent.CellCssClass = "";
			QualityCall.CustomersAGAgent.CellAttrs.Clear();
			QualityCall.CustomersAGAgent.ViewAttrs.Clear();
			QualityCall.CustomersAGAgent.EditAttrs.Clear();

			QualityCall.CustomersAGCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersAGCallDate.CellCssClass = "";
			QualityCall.CustomersAGCallDate.CellAttrs.Clear();
			QualityCall.CustomersAGCallDate.ViewAttrs.Clear();
			QualityCall.CustomersAGCallDate.EditAttrs.Clear();

			QualityCall.CustomersAGCallTime.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersAGCallTime.CellCssClass = "";
			QualityCall.CustomersAGCallTime.CellAttrs.Clear();
			QualityCall.CustomersAGCallTime.ViewAttrs.Clear();
			QualityCall.CustomersAGCallTime.EditAttrs.Clear();

			QualityCall.CustomersQCResult.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersQCResult.CellCssClass = "";
			QualityCall.CustomersQCResult.CellAttrs.Clear();
			QualityCall.CustomersQCResult.ViewAttrs.Clear();
			QualityCall.CustomersQCResult.EditAttrs.Clear();

			QualityCall.CustomersQCAgent.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersQCAgent.CellCssClass = "";
			QualityCall.CustomersQCAgent.CellAttrs.Clear();
			QualityCall.CustomersQCAgent.ViewAttrs.Clear();
			QualityCall.CustomersQCAgent.EditAttrs.Clear();

			QualityCall.CustomersQCCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersQCCallDate.CellCssClass = "";
			QualityCall.CustomersQCCallDate.CellAttrs.Clear();
			QualityCall.CustomersQCCallDate.ViewAttrs.Clear();
			QualityCall.CustomersQCCallDate.EditAttrs.Clear();

			QualityCall.CustomersQCCallTime.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersQCCallTime.CellCssClass = "";
			QualityCall.CustomersQCCallTime.CellAttrs.Clear();
			QualityCall.CustomersQCCallTime.ViewAttrs.Clear();
			QualityCall.CustomersQCCallTime.EditAttrs.Clear();

			QualityCall.CustomersQCAgainDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersQCAgainDate.CellCssClass = "";
			QualityCall.CustomersQCAgainDate.CellAttrs.Clear();
			QualityCall.CustomersQCAgainDate.ViewAttrs.Clear();
			QualityCall.CustomersQCAgainDate.EditAttrs.Clear();

			QualityCall.CustomersQCAgainTime.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersQCAgainTime.CellCssClass = "";
			QualityCall.CustomersQCAgainTime.CellAttrs.Clear();
			QualityCall.CustomersQCAgainTime.ViewAttrs.Clear();
			QualityCall.CustomersQCAgainTime.EditAttrs.Clear();

			QualityCall.CustomersQCRemarks.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersQCRemarks.CellCssClass = "";
			QualityCall.CustomersQCRemarks.CellAttrs.Clear();
			QualityCall.CustomersQCRemarks.ViewAttrs.Clear();
			QualityCall.CustomersQCRemarks.EditAttrs.Clear();

			QualityCall.CustomersVoiceFile.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersVoiceFile.CellCssClass = "";
			QualityCall.CustomersVoiceFile.CellAttrs.Clear();
			QualityCall.CustomersVoiceFile.ViewAttrs.Clear();
			QualityCall.CustomersVoiceFile.EditAttrs.Clear();

			QualityCall.CustomersVoiceFile2.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersVoiceFile2.CellCssClass = "";
			QualityCall.CustomersVoiceFile2.CellAttrs.Clear();
			QualityCall.CustomersVoiceFile2.ViewAttrs.Clear();
			QualityCall.CustomersVoiceFile2.EditAttrs.Clear();

			QualityCall.CustomersFirstname.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersFirstname.CellCssClass = "";
			QualityCall.CustomersFirstname.CellAttrs.Clear();
			QualityCall.CustomersFirstname.ViewAttrs.Clear();
			QualityCall.CustomersFirstname.EditAttrs.Clear();

			QualityCall.CustomersLastname.CellCssStyle = "width: 100px; white-space: nowrap;";
			QualityCall.CustomersLastname.CellCssClass = "";
			QualityCall.CustomersLastname.CellAttrs.Clear();
			QualityCall.CustomersLastname.ViewAttrs.Clear();
			QualityCall.CustomersLastname.EditAttrs.Clear();

			//
			//  Render view codes
			//

			if (QualityCall.RowType == EW_ROWTYPE_VIEW) {

				// CallType
				if (ew_NotEmpty(QualityCall.CustomersCallType.CurrentValue)) {
					// Looks up the call type ID in CallTypes. A found type is shown, an unknown ID
					// shows the raw value, and an empty value becomes DBNull, which
					// Convert.ToString turns into "" before ToUpper.
					sFilterWrk = "[CallTypesID] = " + ew_AdjustSql(QualityCall.CustomersCallType.CurrentValue) + "";
					sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
					sWhereWrk = "";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") {
						sSqlWrk += " WHERE " + sWhereWrk;
					}
					sSqlWrk += " ORDER BY [CallTypesID] Asc";
					// Only the first row is read, and the temporary reader is closed before the
					// next lookup opens another.
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						QualityCall.CustomersCallType.ViewValue = drWrk["CallTypesType"];
					} else {
						QualityCall.CustomersCallType.ViewValue = QualityCall.CustomersCallType.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					QualityCall.CustomersCallType.ViewValue = System.DBNull.Value;
				}
				QualityCall.CustomersCallType.ViewValue = Convert.ToString(QualityCall.CustomersCallType.ViewValue).ToUpper();
				QualityCall.CustomersCallType.CssStyle = "";
				QualityCall.CustomersCallType.CssClass = "";
				QualityCall.CustomersCallType.ViewCustomAttributes = "";

				// PhoneNumber
				QualityCall.CustomersPhoneNumber.ViewValue = QualityCall.CustomersPhoneNumber.CurrentValue;
				QualityCall.CustomersPhoneNumber.ViewValue = Convert.ToString(QualityCall.CustomersPhoneNumber.ViewValue).Trim();
				QualityCall.CustomersPhoneNumber.CssStyle = "";
				QualityCall.CustomersPhoneNumber.CssClass = "";
				QualityCall.CustomersPhoneNumber.ViewCustomAttributes = "";

				// Callcenter
				if (ew_NotEmpty(QualityCall.CustomersCallcenter.CurrentValue)) {
					// Only call centers with an ID above 1, active, and with a positive parent ID
					// can be found. The WHERE reads "([CallcentersID] > 1) AND
					// ([CallcentersActive] = 1 AND [CallcentersParentID] > 0) AND ([CallcentersID]
					// = v)", and any other center shows its raw ID.
					sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(QualityCall.CustomersCallcenter.CurrentValue) + "";
					sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
					sWhereWrk = "([CallcentersID] > 1)";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") {
						sSqlWrk += " WHERE " + sWhereWrk;
					}
					sSqlWrk += " ORDER BY [CallcentersName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						QualityCall.CustomersCallcenter.ViewValue = drWrk["CallcentersName"];
					} else {
						QualityCall.CustomersCallcenter.ViewValue = QualityCall.CustomersCallcenter.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					QualityCall.CustomersCallcenter.ViewValue = System.DBNull.Value;
				}
				QualityCall.CustomersCallcenter.ViewValue = Convert.ToString(QualityCall.CustomersCallcenter.ViewValue).ToUpper();
				QualityCall.CustomersCallcenter.CssStyle = "";
				QualityCall.CustomersCallcenter.CssClass = "";
				QualityCall.CustomersCallcenter.ViewCustomAttributes = "";

				// Product
				if (ew_NotEmpty(QualityCall.CustomersProduct.CurrentValue)) {
					// Product holds comma-separated IDs, and each item is trimmed: "3, 7" becomes
					// "[ProductsID] = 3 OR [ProductsID] = 7". The OR list is later wrapped in
					// parentheses, so it stays inside the AND.
					arwrk = Convert.ToString(QualityCall.CustomersProduct.CurrentValue).Split(',');
					sFilterWrk = "";
					for (int ari = 0; ari < arwrk.Length; ari++) {
						if (sFilterWrk != "") sFilterWrk += " OR " ;
						sFilterWrk += "[ProductsID] = " + ew_AdjustSql(arwrk[ari].Trim());
					}
					sSqlWrk = "SELECT [ProductsName], [ProductsPrice] FROM [Products]";
					sWhereWrk = "";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					// Keeps only active products whose comma-separated ProductsCallcenters list
					// contains this row's call center, whether in the middle, at the end, at the
					// start, or as the whole list. Center 5 matches "2,5,9", "2,5", "5,9" and "5"
					// but not "15".
					sWhereWrk += "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(QualityCall.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(QualityCall.CustomersCallcenter.CurrentValue) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(QualityCall.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(QualityCall.CustomersCallcenter.CurrentValue) + "') AND ([ProductsActive] = 1)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") {
						sSqlWrk += " WHERE " + sWhereWrk;
					}
					sSqlWrk += " ORDER BY [ProductsName] Asc";
					// Matching names are joined in name order, with ew_ViewOptionSeparator between
					// items and none after the last. If no product matches, the view value is ""
					// rather than the raw IDs.
					RsWrk = Conn.GetRows(sSqlWrk);

					QualityCall.CustomersProduct.ViewValue = "";
					int i;
					for (i = 0; i < RsWrk.Count; i++) {
						odwrk = (OrderedDictionary)RsWrk[i];
						QualityCall.CustomersProduct.ViewValue = string.Concat(QualityCall.CustomersProduct.ViewValue, odwrk["ProductsName"]);
						if (i < RsWrk.Count-1)
							QualityCall.CustomersProduct.ViewValue += ew_ViewOptionSeparator(i);
					}
				} else {
					QualityCall.CustomersProduct.ViewValue = System.DBNull.Value;
				}
				QualityCall.CustomersProduct.ViewValue = Convert.ToString(QualityCall.CustomersProduct.ViewValue).ToUpper();
				QualityCall.CustomersProduct.CssStyle = "";
				QualityCall.CustomersProduct.CssClass = "";
				QualityCall.CustomersProduct.ViewCustomAttributes = "";

				// AGResult
				if (!System.Convert.IsDBNull(QualityCall.CustomersAGResult.CurrentValue)) {
					// Codes "1" to "5" each pick an image, and for "1" the image is replaced when
					// QCResult is "1" or "3". Any other code shows the raw value, and DBNull stays
					// DBNull.
					switch (Convert.ToString(QualityCall.CustomersAGResult.CurrentValue)) {
						case "1":
							QualityCall.CustomersAGResult.ViewValue = "<img src=\"images/AG-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-OK\">";
							if (ew_SameStr(QualityCall.CustomersQCResult.CurrentValue, "1")) QualityCall.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
							if (ew_SameStr(QualityCall.CustomersQCResult.CurrentValue, "3")) QualityCall.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
							break;
						case "2":
							QualityCall.CustomersAGResult.ViewValue = "<img src=\"images/AG-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-NE\">";
							break;
						case "3":
							QualityCall.CustomersAGResult.ViewValue = "<img src=\"images/AG-KI.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-KI\">";
							break;
						case "4":
							QualityCall.CustomersAGResult.ViewValue = "<img src=\"images/AG-FN.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-FN\">";
							break;
						case "5":
							QualityCall.CustomersAGResult.ViewValue = "<img src=\"images/AG-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-WV\">";
							break;
						default:
							QualityCall.CustomersAGResult.ViewValue = QualityCall.CustomersAGResult.CurrentValue;
							break;
					}
				} else {
					QualityCall.CustomersAGResult.ViewValue = System.DBNull.Value;
				}
				QualityCall.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
				QualityCall.CustomersAGResult.CssClass = "";
				QualityCall.CustomersAGResult.ViewCustomAttributes = "";

				// AGAgent
				if (ew_NotEmpty(QualityCall.CustomersAGAgent.CurrentValue)) {
					// The agent lookup is limited to Admins with level 5 or 1. A hit shows the
					// name and nickname joined by ew_ValueSeparator(0); a miss shows the raw ID.
					sFilterWrk = "[AdminsID] = " + ew_AdjustSql(QualityCall.CustomersAGAgent.CurrentValue) + "";
					sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
					sWhereWrk = "";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "([AdminsLevel] = 5 OR [AdminsLevel] = 1)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") {
						sSqlWrk += " WHERE " + sWhereWrk;
					}
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						QualityCall.CustomersAGAgent.ViewValue = drWrk["AdminsName"];
						QualityCall.CustomersAGAgent.ViewValue += ew_ValueSeparator(0) + drWrk["AdminsNickname"];
					} else {
						QualityCall.CustomersAGAgent.ViewValue = QualityCall.CustomersAGAgent.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					QualityCall.CustomersAGAgent.ViewValue = System.DBNull.Value;
				}
				QualityCall.CustomersAGAgent.ViewValue = Convert.ToString(QualityCall.CustomersAGAgent.ViewValue).ToUpper();
				QualityCall.CustomersAGAgent.CssStyle = "";
				QualityCall.CustomersAGAgent.CssClass = "";
				QualityCall.CustomersAGAgent.ViewCustomAttributes = "";

				// AGCallDate
				QualityCall.CustomersAGCallDate.ViewValue = QualityCall.CustomersAGCallDate.CurrentValue;
				QualityCall.CustomersAGCallDate.ViewValue = ew_FormatDateTime(QualityCall.CustomersAGCallDate.ViewValue, 7);
				QualityCall.CustomersAGCallDate.CssStyle = "";
				QualityCall.CustomersAGCallDate.CssClass = "";
				QualityCall.CustomersAGCallDate.ViewCustomAttributes = "";

				// AGCallTime
				QualityCall.CustomersAGCallTime.ViewValue = QualityCall.CustomersAGCallTime.CurrentValue;
				QualityCall.CustomersAGCallTime.ViewValue = ew_FormatTime(QualityCall.CustomersAGCallTime.ViewValue, 3);
				QualityCall.CustomersAGCallTime.CssStyle = "";
				QualityCall.CustomersAGCallTime.CssClass = "";
				QualityCall.CustomersAGCallTime.ViewCustomAttributes = "";

				// QCResult
				if (!System.Convert.IsDBNull(QualityCall.CustomersQCResult.CurrentValue)) {
					// Codes "1" to "5" pick an image. Unlike AGResult, an unknown code shows a
					// non-breaking space rather than the raw value.
					switch (Convert.ToString(QualityCall.CustomersQCResult.CurrentValue)) {
						case "1":
							QualityCall.CustomersQCResult.ViewValue = "<img src=\"images/QC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
							break;
						case "2":
							QualityCall.CustomersQCResult.ViewValue = "<img src=\"images/QC-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-NE\">";
							break;
						case "3":
							QualityCall.CustomersQCResult.ViewValue = "<img src=\"images/QC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
							break;
						case "4":
							QualityCall.CustomersQCResult.ViewValue = "<img src=\"images/QC-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-WV\">";
							break;
						case "5":
							QualityCall.CustomersQCResult.ViewValue = "<img src=\"images/QC-EV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-EV\">";
							break;
						default:
							QualityCall.CustomersQCResult.ViewValue = "&nbsp;";
							break;
					}
				} else {
					QualityCall.CustomersQCResult.ViewValue = System.DBNull.Value;
				}
				QualityCall.CustomersQCResult.CssStyle = "font-weight:bold;text-align:center;";
				QualityCall.CustomersQCResult.CssClass = "";
				QualityCall.CustomersQCResult.ViewCustomAttributes = "";

				// QCAgent
				if (ew_NotEmpty(QualityCall.CustomersQCAgent.CurrentValue)) {
					// The same lookup as for AGAgent, but limited to Admins with level 3, 8 or 1.
					sFilterWrk = "[AdminsID] = " + ew_AdjustSql(QualityCall.CustomersQCAgent.CurrentValue) + "";
					sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
					sWhereWrk = "";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "([AdminsLevel] = 3 OR [AdminsLevel] = 8 OR [AdminsLevel] = 1)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") {
						sSqlWrk += " WHERE " + sWhereWrk;
					}
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						QualityCall.CustomersQCAgent.ViewValue = drWrk["AdminsName"];
						QualityCall.CustomersQCAgent.ViewValue += ew_ValueSeparator(0) + drWrk["AdminsNickname"];
					} else {
						QualityCall.CustomersQCAgent.ViewValue = QualityCall.CustomersQCAgent.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					QualityCall.CustomersQCAgent.ViewValue = System.DBNull.Value;
				}
				QualityCall.CustomersQCAgent.ViewValue = Convert.ToString(QualityCall.CustomersQCAgent.ViewValue).ToUpper();
				QualityCall.CustomersQCAgent.CssStyle = "";
				QualityCall.CustomersQCAgent.CssClass = "";
				QualityCall.CustomersQCAgent.ViewCustomAttributes = "";

				// QCCallDate
				QualityCall.CustomersQCCallDate.ViewValue = QualityCall.CustomersQCCallDate.CurrentValue;
				QualityCall.CustomersQCCallDate.ViewValue = ew_FormatDateTime(QualityCall.CustomersQCCallDate.ViewValue, 7);
				QualityCall.CustomersQCCallDate.CssStyle = "";
				QualityCall.CustomersQCCallDate.CssClass = "";
				QualityCall.CustomersQCCallDate.ViewCustomAttributes = "";

				// QCCallTime
				QualityCall.CustomersQCCallTime.ViewValue = QualityCall.CustomersQCCallTime.CurrentValue;
				QualityCall.CustomersQCCallTime.ViewValue = ew_FormatTime(QualityCall.CustomersQCCallTime.ViewValue, 3);
				QualityCall.CustomersQCCallTime.CssStyle = "";
				QualityCall.CustomersQCCallTime.CssClass = "";
				QualityCall.CustomersQCCallTime.ViewCustomAttributes = "";

				// QCAgainDate
				QualityCall.CustomersQCAgainDate.ViewValue = QualityCall.CustomersQCAgainDate.CurrentValue;
				QualityCall.CustomersQCAgainDate.ViewValue = ew_FormatDateTime(QualityCall.CustomersQCAgainDate.ViewValue, 7);
				QualityCall.CustomersQCAgainDate.CssStyle = "";
				QualityCall.CustomersQCAgainDate.CssClass = "";
				QualityCall.CustomersQCAgainDate.ViewCustomAttributes = "";

				// QCAgainTime
				QualityCall.CustomersQCAgainTime.ViewValue = QualityCall.CustomersQCAgainTime.CurrentValue;
				QualityCall.CustomersQCAgainTime.ViewValue = ew_FormatTime(QualityCall.CustomersQCAgainTime.ViewValue, 3);
				QualityCall.CustomersQCAgainTime.CssStyle = "";
				QualityCall.CustomersQCAgainTime.CssClass = "";
				QualityCall.CustomersQCAgainTime.ViewCustomAttributes = "";

				// QCRemarks
				QualityCall.CustomersQCRemarks.ViewValue = QualityCall.CustomersQCRemarks.CurrentValue;
				QualityCall.CustomersQCRemarks.ViewValue = Convert.ToString(QualityCall.CustomersQCRemarks.ViewValue).Trim();
				QualityCall.CustomersQCRemarks.CssStyle = "";
				QualityCall.CustomersQCRemarks.CssClass = "";
				QualityCall.CustomersQCRemarks.ViewCustomAttributes = "";

				// VoiceFile
				if (!System.Convert.IsDBNull(QualityCall.CustomersVoiceFile.Upload.DbValue)) {
					// The file name comes from the upload's DbValue and is shown lower-cased;
					// DBNull shows as empty.
					QualityCall.CustomersVoiceFile.ViewValue = QualityCall.CustomersVoiceFile.Upload.DbValue;
				} else {
					QualityCall.CustomersVoiceFile.ViewValue = ""; // Clear
				}
				QualityCall.CustomersVoiceFile.ViewValue = Convert.ToString(QualityCall.CustomersVoiceFile.ViewValue).ToLower();
				QualityCall.CustomersVoiceFile.CssStyle = "";
				QualityCall.CustomersVoiceFile.CssClass = "";
				QualityCall.CustomersVoiceFile.ViewCustomAttributes = "";

				// VoiceFile2
				if (!System.Convert.IsDBNull(QualityCall.CustomersVoiceFile2.Upload.DbValue)) {
					QualityCall.CustomersVoiceFile2.ViewValue = QualityCall.CustomersVoiceFile2.Upload.DbValue;
				} else {
					QualityCall.CustomersVoiceFile2.ViewValue = ""; // Clear
				}
				QualityCall.CustomersVoiceFile2.ViewValue = Convert.ToString(QualityCall.CustomersVoiceFile2.ViewValue).ToLower();
				QualityCall.CustomersVoiceFile2.CssStyle = "";
				QualityCall.CustomersVoiceFile2.CssClass = "";
				QualityCall.CustomersVoiceFile2.ViewCustomAttributes = "";

				// Firstname
				QualityCall.CustomersFirstname.ViewValue = QualityCall.CustomersFirstname.CurrentValue;
				QualityCall.CustomersFirstname.ViewValue = Convert.ToString(QualityCall.CustomersFirstname.ViewValue).ToUpper();
				QualityCall.CustomersFirstname.CssStyle = "";
				QualityCall.CustomersFirstname.CssClass = "";
				QualityCall.CustomersFirstname.ViewCustomAttributes = "";

				// Lastname
				QualityCall.CustomersLastname.ViewValue = QualityCall.CustomersLastname.CurrentValue;
				QualityCall.CustomersLastname.ViewValue = Convert.ToString(QualityCall.CustomersLastname.ViewValue).ToUpper();
				QualityCall.CustomersLastname.CssStyle = "";
				QualityCall.CustomersLastname.CssClass = "";
				QualityCall.CustomersLastname.ViewCustomAttributes = "";

				// CallType
				QualityCall.CustomersCallType.HrefValue = "";
				QualityCall.CustomersCallType.TooltipValue = "";

				// PhoneNumber
				if (!System.Convert.IsDBNull(QualityCall.CustomersID.CurrentValue)) {
					// Links to the edit page for this CustomersID, using the ID's ViewValue when
					// set and its CurrentValue otherwise; during an export ew_ConvertFullUrl
					// converts the link. Firstname and Lastname below get the same link, and a
					// DBNull ID gives no link.
					QualityCall.CustomersPhoneNumber.HrefValue = "QualityCalledit.aspx?CustomersID=" + (ew_NotEmpty(QualityCall.CustomersID.ViewValue) ? Convert.ToString(QualityCall.CustomersID.ViewValue) : Convert.ToString(QualityCall.CustomersID.CurrentValue)); // Add prefix/suffix
					if (QualityCall.Export != "") QualityCall.CustomersPhoneNumber.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityCall.CustomersPhoneNumber.HrefValue));
				} else {
					QualityCall.CustomersPhoneNumber.HrefValue = "";
				}
				QualityCall.CustomersPhoneNumber.TooltipValue = "";

				QualityCall.CustomersCallcenter.HrefValue = "";
				QualityCall.CustomersCallcenter.TooltipValue = "";

				QualityCall.CustomersProduct.HrefValue = "";
				QualityCall.CustomersProduct.TooltipValue = "";

				QualityCall.CustomersAGResult.HrefValue = "";
				QualityCall.CustomersAGResult.TooltipValue = "";

				QualityCall.CustomersAGAgent.HrefValue = "";
				QualityCall.CustomersAGAgent.TooltipValue = "";

				QualityCall.CustomersAGCallDate.HrefValue = "";
				QualityCall.CustomersAGCallDate.TooltipValue = "";

				QualityCall.CustomersAGCallTime.HrefValue = "";
				QualityCall.CustomersAGCallTime.TooltipValue = "";

				QualityCall.CustomersQCResult.HrefValue = "";
				QualityCall.CustomersQCResult.TooltipValue = "";

				QualityCall.CustomersQCAgent.HrefValue = "";
				QualityCall.CustomersQCAgent.TooltipValue = "";

				QualityCall.CustomersQCCallDate.HrefValue = "";
				QualityCall.CustomersQCCallDate.TooltipValue = "";

				QualityCall.CustomersQCCallTime.HrefValue = "";
				QualityCall.CustomersQCCallTime.TooltipValue = "";

				QualityCall.CustomersQCAgainDate.HrefValue = "";
				QualityCall.CustomersQCAgainDate.TooltipValue = "";

				QualityCall.CustomersQCAgainTime.HrefValue = "";
				QualityCall.CustomersQCAgainTime.TooltipValue = "";

				QualityCall.CustomersQCRemarks.HrefValue = "";
				QualityCall.CustomersQCRemarks.TooltipValue = "";

				// VoiceFile
				if (!System.Convert.IsDBNull(QualityCall.CustomersVoiceFile.Upload.DbValue)) {
					// The link is the upload path from ew_UploadPathEx plus the lower-cased file
					// name, converted by ew_ConvertFullUrl during an export. A DBNull upload value
					// gives no link.
					QualityCall.CustomersVoiceFile.HrefValue = ew_UploadPathEx(false, QualityCall.CustomersVoiceFile.UploadPath) + ((ew_NotEmpty(QualityCall.CustomersVoiceFile.ViewValue)) ? Convert.ToString(QualityCall.CustomersVoiceFile.ViewValue) : Convert.ToString(QualityCall.CustomersVoiceFile.CurrentValue));
					if (QualityCall.Export != "") QualityCall.CustomersVoiceFile.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityCall.CustomersVoiceFile.HrefValue));
				} else {
					QualityCall.CustomersVoiceFile.HrefValue = "";
				}
				QualityCall.CustomersVoiceFile.TooltipValue = "";

				// VoiceFile2
				if (!System.Convert.IsDBNull(QualityCall.CustomersVoiceFile2.Upload.DbValue)) {
					QualityCall.CustomersVoiceFile2.HrefValue = ew_UploadPathEx(false, QualityCall.CustomersVoiceFile2.UploadPath) + ((ew_NotEmpty(QualityCall.CustomersVoiceFile2.ViewValue)) ? Convert.ToString(QualityCall.CustomersVoiceFile2.ViewValue) : Convert.ToString(QualityCall.CustomersVoiceFile2.CurrentValue));
					if (QualityCall.Export != "") QualityCall.CustomersVoiceFile2.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityCall.CustomersVoiceFile2.HrefValue));
				} else {
					QualityCall.CustomersVoiceFile2.HrefValue = "";
				}
				QualityCall.CustomersVoiceFile2.TooltipValue = "";

				// Firstname
				if (!System.Convert.IsDBNull(QualityCall.CustomersID.CurrentValue)) {
					QualityCall.CustomersFirstname.HrefValue = "QualityCalledit.aspx?CustomersID=" + (ew_NotEmpty(QualityCall.CustomersID.ViewValue) ? Convert.ToString(QualityCall.CustomersID.ViewValue) : Convert.ToString(QualityCall.CustomersID.CurrentValue)); // Add prefix/suffix
					if (QualityCall.Export != "") QualityCall.CustomersFirstname.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityCall.CustomersFirstname.HrefValue));
				} else {
					QualityCall.CustomersFirstname.HrefValue = "";
				}
				QualityCall.CustomersFirstname.TooltipValue = "";

				// Lastname
				if (!System.Convert.IsDBNull(QualityCall.CustomersID.CurrentValue)) {
					QualityCall.CustomersLastname.HrefValue = "QualityCalledit.aspx?CustomersID=" + (ew_NotEmpty(QualityCall.CustomersID.ViewValue) ? Convert.ToString(QualityCall.CustomersID.ViewValue) : Convert.ToString(QualityCall.CustomersID.CurrentValue)); // Add prefix/suffix
					if (QualityCall.Export != "") QualityCall.CustomersLastname.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityCall.CustomersLastname.HrefValue));
				} else {
					QualityCall.CustomersLastname.HrefValue = "";
				}
				QualityCall.CustomersLastname.TooltipValue = "";
			} else if (QualityCall.RowType == EW_ROWTYPE_SEARCH) {

				// CallType
				QualityCall.CustomersCallType.EditCustomAttributes = "";
				// Search mode builds the drop-downs from lookup queries. A first row with an empty
				// value and the PleaseSelect caption is inserted, so no value is preselected.
				sFilterWrk = "";
				sSqlWrk = "SELECT [CallTypesID], [CallTypesType], '' AS Disp2Fld, '' AS SelectFilterFld FROM [CallTypes]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") {
					sSqlWrk += " WHERE " + sWhereWrk + "";
				}
				sSqlWrk += " ORDER BY [CallTypesID] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				alwrk.Insert(0, new OrderedDictionary()); // Empty option
				((OrderedDictionary)alwrk[0]).Add("0", ""); // Empty value
				((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect")); // Display select caption
				QualityCall.CustomersCallType.EditValue = alwrk;

				// PhoneNumber
				QualityCall.CustomersPhoneNumber.EditCustomAttributes = "";
				// Text inputs show the current search value, HTML-encoded.
				QualityCall.CustomersPhoneNumber.EditValue = ew_HtmlEncode(QualityCall.CustomersPhoneNumber.AdvancedSearch.SearchValue);

				// Callcenter
				QualityCall.CustomersCallcenter.EditCustomAttributes = "";
				sFilterWrk = "";
				sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
				sWhereWrk = "([CallcentersID] > 1)";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				// User level "8" drops the whole WHERE clause, so that level sees every call
				// center without the ID, activity, parent or user-ID conditions. Every other level
				// gets Callcenters.AddUserIDFilter applied to the restricted clause.
				sWhereWrk = (ew_SameStr(CurrentUserLevel(), "8")) ? "" : Callcenters.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "") {
					sSqlWrk += " WHERE " + sWhereWrk + "";
				}
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				alwrk.Insert(0, new OrderedDictionary()); // Empty option
				((OrderedDictionary)alwrk[0]).Add("0", ""); // Empty value
				((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect")); // Display select caption
				QualityCall.CustomersCallcenter.EditValue = alwrk;

				// Product
				QualityCall.CustomersProduct.EditCustomAttributes = "";

				// AGResult
				QualityCall.CustomersAGResult.EditCustomAttributes = "";
				// A fixed list of the five AG result codes, with no empty first option, unlike the
				// lists built from the database.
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
				QualityCall.CustomersAGResult.EditValue = alwrk;

				// AGAgent
				QualityCall.CustomersAGAgent.EditCustomAttributes = "";

				// AGCallDate
				QualityCall.CustomersAGCallDate.EditCustomAttributes = "";
				QualityCall.CustomersAGCallDate.EditValue = ew_HtmlEncode(QualityCall.CustomersAGCallDate.AdvancedSearch.SearchValue);
				QualityCall.CustomersAGCallDate.EditCustomAttributes = "";
				// Date and time ranges fill a second input from SearchValue2.
				QualityCall.CustomersAGCallDate.EditValue2 = ew_HtmlEncode(QualityCall.CustomersAGCallDate.AdvancedSearch.SearchValue2);

				// AGCallTime
				QualityCall.CustomersAGCallTime.EditCustomAttributes = "";
				QualityCall.CustomersAGCallTime.EditValue = ew_HtmlEncode(QualityCall.CustomersAGCallTime.AdvancedSearch.SearchValue);
				QualityCall.CustomersAGCallTime.EditCustomAttributes = "";
				QualityCall.CustomersAGCallTime.EditValue2 = ew_HtmlEncode(QualityCall.CustomersAGCallTime.AdvancedSearch.SearchValue2);

				// QCResult
				QualityCall.CustomersQCResult.EditCustomAttributes = "";
				alwrk = new ArrayList();
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "2");
				odwrk.Add("1", "QC-NE");
				alwrk.Add(odwrk);
				// The QC result drop-down offers a single option, whose value is "2".
				QualityCall.CustomersQCResult.EditValue = alwrk;

				// QCAgent
				QualityCall.CustomersQCAgent.EditCustomAttributes = "";
				sFilterWrk = "";
				sSqlWrk = "SELECT [AdminsID], [AdminsName], [AdminsNickname], [AdminsCallcenter] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([AdminsLevel] = 3 OR [AdminsLevel] = 8 OR [AdminsLevel] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				// Agent options go through Admins.AddUserIDFilter for every user level. The empty
				// first row also gets keys "2" and "3", so it has the same four entries as the
				// query rows.
				sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "") {
					sSqlWrk += " WHERE " + sWhereWrk + "";
				}
				sSqlWrk += " ORDER BY [AdminsName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				alwrk.Insert(0, new OrderedDictionary()); // Empty option
				((OrderedDictionary)alwrk[0]).Add("0", ""); // Empty value
				((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect")); // Display select caption
				((OrderedDictionary)alwrk[0]).Add("2", ""); // Nickname
				((OrderedDictionary)alwrk[0]).Add("3", ""); // Call Center
				QualityCall.CustomersQCAgent.EditValue = alwrk;

				// QCCallDate
				QualityCall.CustomersQCCallDate.EditCustomAttributes = "";
				QualityCall.CustomersQCCallDate.EditValue = ew_HtmlEncode(QualityCall.CustomersQCCallDate.AdvancedSearch.SearchValue);
				QualityCall.CustomersQCCallDate.EditCustomAttributes = "";
				QualityCall.CustomersQCCallDate.EditValue2 = ew_HtmlEncode(QualityCall.CustomersQCCallDate.AdvancedSearch.SearchValue2);

				// QCCallTime
				QualityCall.CustomersQCCallTime.EditCustomAttributes = "";
				QualityCall.CustomersQCCallTime.EditValue = ew_HtmlEncode(QualityCall.CustomersQCCallTime.AdvancedSearch.SearchValue);
				QualityCall.CustomersQCCallTime.EditCustomAttributes = "";
				QualityCall.CustomersQCCallTime.EditValue2 = ew_HtmlEncode(QualityCall.CustomersQCCallTime.AdvancedSearch.SearchValue2);

				// QCAgainDate
				QualityCall.CustomersQCAgainDate.EditCustomAttributes = "";
				QualityCall.CustomersQCAgainDate.EditValue = ew_HtmlEncode(QualityCall.CustomersQCAgainDate.AdvancedSearch.SearchValue);
				QualityCall.CustomersQCAgainDate.EditCustomAttributes = "";
				QualityCall.CustomersQCAgainDate.EditValue2 = ew_HtmlEncode(QualityCall.CustomersQCAgainDate.AdvancedSearch.SearchValue2);

				// QCAgainTime
				QualityCall.CustomersQCAgainTime.EditCustomAttributes = "";
				QualityCall.CustomersQCAgainTime.EditValue = ew_HtmlEncode(QualityCall.CustomersQCAgainTime.AdvancedSearch.SearchValue);
				QualityCall.CustomersQCAgainTime.EditCustomAttributes = "";
				QualityCall.CustomersQCAgainTime.EditValue2 = ew_HtmlEncode(QualityCall.CustomersQCAgainTime.AdvancedSearch.SearchValue2);

				// QCRemarks
				QualityCall.CustomersQCRemarks.EditCustomAttributes = "";
				QualityCall.CustomersQCRemarks.EditValue = ew_HtmlEncode(QualityCall.CustomersQCRemarks.AdvancedSearch.SearchValue);

				// VoiceFile
				QualityCall.CustomersVoiceFile.EditCustomAttributes = "";
				// The voice file edit values come from the row's loaded upload value, not from any
				// search input.
				if (!System.Convert.IsDBNull(QualityCall.CustomersVoiceFile.Upload.DbValue)) {
					QualityCall.CustomersVoiceFile.EditValue = QualityCall.CustomersVoiceFile.Upload.DbValue;
				} else {
					QualityCall.CustomersVoiceFile.EditValue = "";
				}

				// VoiceFile2
				QualityCall.CustomersVoiceFile2.EditCustomAttributes = "";
				if (!System.Convert.IsDBNull(QualityCall.CustomersVoiceFile2.Upload.DbValue)) {
					QualityCall.CustomersVoiceFile2.EditValue = QualityCall.CustomersVoiceFile2.Upload.DbValue;
				} else {
					QualityCall.CustomersVoiceFile2.EditValue = "";
				}

				// Firstname
				QualityCall.CustomersFirstname.EditCustomAttributes = "";
				QualityCall.CustomersFirstname.EditValue = ew_HtmlEncode(QualityCall.CustomersFirstname.AdvancedSearch.SearchValue);

				// Lastname
				QualityCall.CustomersLastname.EditCustomAttributes = "";
				QualityCall.CustomersLastname.EditValue = ew_HtmlEncode(QualityCall.CustomersLastname.AdvancedSearch.SearchValue);
			}
			// Row_Rendered fires for every row type except aggregate initialization.
			if (QualityCall.RowType != XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT) QualityCall.Row_Rendered(); // Render row
		}

		// Validate search
		public bool ValidateSearch()
		{

			// Initialize
			ParentPage.gsSearchError = "";
			// Clears any earlier error and accepts every search, so Page_Main never shows a
			// validation message from this method.
			return true;
		}

		// Load advanced search
		public void LoadAdvancedSearch()
		{
			// Reads only the saved values (x_ and y_ keys) from session, while the operators and
			// conditions keep what they hold. GetSearchParm, by contrast, restores all five parts.
			QualityCall.CustomersCallType.AdvancedSearch.SearchValue = QualityCall.GetAdvancedSearch("x_CustomersCallType");
			QualityCall.CustomersPhoneNumber.AdvancedSearch.SearchValue = QualityCall.GetAdvancedSearch("x_CustomersPhoneNumber");
			QualityCall.CustomersCallcenter.AdvancedSearch.SearchValue = QualityCall.GetAdvancedSearch("x_CustomersCallcenter");
			QualityCall.CustomersProduct.AdvancedSearch.SearchValue = QualityCall.GetAdvancedSearch("x_CustomersProduct");
			QualityCall.CustomersAGCallDate.AdvancedSearch.SearchValue = QualityCall.GetAdvancedSearch("x_CustomersAGCallDate");
			QualityCall.CustomersAGCallDate.AdvancedSearch.SearchValue2 = QualityCall.GetAdvancedSearch("y_CustomersAGCallDate");
			QualityCall.CustomersQCResult.AdvancedSearch.SearchValue = QualityCall.GetAdvancedSearch("x_CustomersQCResult");
			QualityCall.CustomersQCAgent.AdvancedSearch.SearchValue = QualityCall.GetAdvancedSearch("x_CustomersQCAgent");
			QualityCall.CustomersQCCallDate.AdvancedSearch.SearchValue = QualityCall.GetAdvancedSearch("x_CustomersQCCallDate");
			QualityCall.CustomersQCCallDate.AdvancedSearch.SearchValue2 = QualityCall.GetAdvancedSearch("y_CustomersQCCallDate");
			QualityCall.CustomersFirstname.AdvancedSearch.SearchValue = QualityCall.GetAdvancedSearch("x_CustomersFirstname");
			QualityCall.CustomersLastname.AdvancedSearch.SearchValue = QualityCall.GetAdvancedSearch("x_CustomersLastname");
		}

		// Write Audit Trail (browse)
		public void WriteAuditTrailDummy(string typ)
		{
			string table = "QualityCall";
			string usr = "log";
			// The record ID is the current local time as a 14-digit yyyyMMddHHmmss string, so two
			// calls in the same second share an ID. ew_WriteAuditTrail gets the fixed value "log",
			// that ID, the script path, the session user name, the action, the table name and the
			// client IP, followed by three empty strings.
			DateTime dt = System.DateTime.Now;
			string id = dt.ToString("yyyyMMddHHmmss");
			string scrpt = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string user = Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"]);
			string action = typ;
			ew_WriteAuditTrail(usr, id, scrpt, user, action, table, ew_CurrentUserIP(), "", "", "");
		}

		// Page Load event
		public void Page_Load()
		{
		}

		// Page Unload event
		public void Page_Unload()
		{
		}

		// Page Redirecting event
		public void Page_Redirecting(ref string url)
		{
		}

		// Message Showing event
		public void Message_Showing(ref string msg)
		{
		}

		// Custom validate event
		public bool Form_CustomValidate(ref string CustomError)
		{

			// Return error message in CustomError
			return true;
		}

		// ListOptions Load event
		public void ListOptions_Load()
		{
		}

		// ListOptions Rendered event
		public void ListOptions_Rendered()
		{
		}
	}
}
