/*
 * Serves a list page of per-agent QC call counts. The ASP.NET page's Page_Load builds a
 * cQCAgentCalls_list and runs Page_Init, which loads the user profile, enforces login and list
 * permission and picks up the export mode; it then turns off caching and runs Page_Main. Page_Main
 * turns request values (records per page, reset commands, search fields, sort order) into state
 * kept on the QCAgentCalls table object, ending with the combined WHERE filter in SessionWhere.
 * LoadRecordset, SetUpStartRec and RenderRow are public entry points for output, and RenderRow
 * keeps running column totals and three chart XML strings across calls. Page_Unload disposes the
 * list object, which closes the connection and the table objects through Page_Terminate.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Collections.Specialized;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Caching;
using System.Web.DynamicData;
using System.Web.Routing;
using System.Linq;
using Microsoft.VisualBasic;

public partial class QCAgentCallslist : XTR7_CallcentermaskeCY
{
	/// <summary>
	/// Created fresh on each Page_Load and read by Page_Unload, which skips disposal while it is
	/// still null.
	/// </summary>
	public cQCAgentCalls_list QCAgentCalls_list;

	/// <summary>
	/// Order matters here. Page_Init can end the request with a redirect (expired password, no
	/// login, no list permission) before any search or filter state is built. Page_Main depends on
	/// the Security object and export settings that Page_Init sets.
	/// </summary>
	protected void Page_Load(System.Object sender, System.EventArgs e)
	{
		QCAgentCalls_list = new cQCAgentCalls_list(this);
		QCAgentCalls_list.Page_Init();
		Response.Buffer = true; // Disable Output Cache of '.aspx' Page
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		QCAgentCalls_list.Page_Main();
	}

	/// <summary>
	/// Dispose runs Page_Terminate with an empty URL, so unloading only cleans up and redirects
	/// only if Page_Redirecting supplies a URL.
	/// </summary>
	protected void Page_Unload(object sender, System.EventArgs e)
	{
		if (QCAgentCalls_list != null)
			QCAgentCalls_list.Dispose();
	}
//
// cQCAgentCalls_list class, QCAgentCalls_list
//

	// Subclass to develop user class
	public class cQCAgentCalls_list : XTR7Page, IDisposable
	{
		private ArrayList RsWrk;
		/// <summary>
		/// drWrk, sSqlWrk, sWhereWrk and sFilterWrk are scratch state for the lookup queries in
		/// RenderRow and are overwritten by each lookup; alwrk receives the dropdown rows built for
		/// a search row.
		/// </summary>
		private DbDataReader drWrk;
		private string sSqlWrk;
		private string sWhereWrk;
		private string sFilterWrk;
		private string[] arwrk;
		private ArrayList alwrk;
		private OrderedDictionary odwrk;
		private string[] armultiwrk;

		/// <summary>
		/// Set in Page_Main and SetUpDisplayRecs: -1 stands for all records, and 50 is the fallback
		/// for a missing, zero or invalid setting.
		/// </summary>
		public int lDisplayRecs; // Number of display rows in detail/list table
		/// <summary>
		/// One-based; SetUpStartRec moves it onto a page boundary such as 1, 51 or 101 when
		/// lDisplayRecs is 50.
		/// </summary>
		public int lStartRec; // Start record for Detail/List view
		public int lStopRec;
		/// <summary>
		/// LoadRecordset sets this to the counted number of rows, or to -1 when the query returns
		/// nothing.
		/// </summary>
		public int lTotalRecs;
		public int lRecRange;
		/// <summary>
		/// Combined search WHERE text built in Page_Main; when the request yields none, it is taken
		/// back from QCAgentCalls.SearchWhere.
		/// </summary>
		public string sSrchWhere;
		public int lRecCnt; // Record count
		public int lEditRowCnt;
		public int lRowCnt;
		public int lRowIndex;
		public int lRecPerRow;
		public int lColCnt;
		public string sDbMasterFilter; // Master filter
		public string sDbDetailFilter; // Detail filter
		public bool bMasterRecordExists;
		public cListOptions ListOptions; // List options
		public string sMultiSelectKey;
		/// <summary>
		/// True when the request carried none of the search fields, so saved values were restored
		/// and Page_Main keeps the current start record instead of returning to record 1.
		/// </summary>
		public bool RestoreSearch;
		public int x_ewPriv; // Add
		public cNumericPager Pager;

	// 
	//  Debug message
	// 
		public string DebugMsg {
			// Wraps the accumulated message in a paragraph; an empty message comes back as an
			// empty string with no markup.
			get {
				if (m_DebugMsg != "") {
					return "<p>" + m_DebugMsg + "</p>";
				}
				return m_DebugMsg;
			}
			// Each assignment appends rather than replaces: setting "a" then "b" stores "a<br
			// />b", which the getter returns as "<p>a<br />b</p>".
			set {
				if (m_DebugMsg != "") {
					m_DebugMsg += "<br />" + value;
				} else {
					m_DebugMsg = value;
				}
			}
		}

	// 
	//  Message (stored in Session)
	// 
		public string Message {
			// The message lives in session under a fixed key, so it survives a redirect and is
			// shown by whichever page next calls ShowMessage.
			get {
				return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			set {
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
					// An assignment equal to the whole stored text is dropped, so repeating
					// "Saved" leaves "Saved", while a following "Error" gives "Saved<br>Error".
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) { // Append message
						ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
					}
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

	// 
	//  Show message
	// 
		public void ShowMessage()
		{
			// Message_Showing may rewrite the text before output. The session copy is cleared
			// afterwards whether or not anything was written, so a message displays only once.
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "") { // Message in Session, display
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			}
			ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
		}

	// 
	//  Page URL
	// 
		public string PageUrl {
			// Always ends in "?" or "&", so callers append "name=value" directly; with a token,
			// the URL carries t set to TableVar ahead of anything appended.
			get {
				string sUrl = ew_CurrentPage() + "?";
				if (QCAgentCalls.UseTokenInUrl) {
					sUrl += "t=" + QCAgentCalls.TableVar + "&"; // Add page token
				}
				return sUrl;
			}
		}

	// 
	//  Validate page request
	// 
		public bool IsPageRequest()
		{
			// Without a URL token, every request counts as addressed to this page. With a token, a
			// posted form value "t" is checked first, a non-empty ew_Get("t") then overrides it,
			// and no token at all gives false.
			if (QCAgentCalls.UseTokenInUrl) {
				bool bResult = false;
				if (ObjForm != null) {
					bResult = (QCAgentCalls.TableVar == ObjForm.GetValue("t"));
				}
				if (ew_Get("t") != "") {
					bResult = (QCAgentCalls.TableVar == ew_Get("t"));
				}
				return bResult;
			}
			return true;
		}

	// 
	//  ASP.NET page object
	// 
		public QCAgentCallslist AspNetPage {
			// Casts the parent page stored by the constructor; the cast holds only when APage was
			// a QCAgentCallslist.
			get { return (QCAgentCallslist)m_ParentPage; }
		}

	// 
	//  Table objects
	// 
		public cQCAgentCalls QCAgentCalls {
			// The three table objects are read and stored through ParentPage rather than in fields
			// of this object, so the parent page and this list object share the same instances.
			get { return ParentPage.QCAgentCalls; }
			set { ParentPage.QCAgentCalls = value; }
		}

		public cCallcenters Callcenters {
			get { return ParentPage.Callcenters; }
			set { ParentPage.Callcenters = value; }
		}

		public cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}

	// 
	//  URLs
	// 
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

	// 
	//  Chart XML
	// 
		public string strCatXML = "";
		public string strQCOKXML = "";
		public string strQCSTXML = "";

	// 
	//  cQCAgentCalls_list class constructor
	// 
		public cQCAgentCalls_list(XTR7_CallcentermaskeCY APage)
		{
			// Only builds objects and URLs; security, search and filter handling wait for
			// Page_Init and Page_Main.
			m_ParentPage = APage;
			m_Page = this;

			m_PageID = "list";
			m_PageObjName = "QCAgentCalls_list";
			m_PageObjTypeName = "cQCAgentCalls_list";
	
			Language = new cLanguage(this); // Initialize language object
	
			// The table objects are created next, before any URL is built, because PageUrl reads
			// QCAgentCalls.UseTokenInUrl and TableVar.
			m_TableName = "QCAgentCalls";

			// Table objects
			QCAgentCalls = new cQCAgentCalls(this);
			Callcenters = new cCallcenters(this);
			Admins = new cAdmins(this);

	// Export URLs
			ExportPrintUrl = PageUrl + "export=print";
			ExportExcelUrl = PageUrl + "export=excel";
			ExportWordUrl = PageUrl + "export=word";
			ExportHtmlUrl = PageUrl + "export=html";
			ExportXmlUrl = PageUrl + "export=xml";
			ExportCsvUrl = PageUrl + "export=csv";
			// Unlike the inline and grid URLs, the add URL comes from the table object rather than
			// from PageUrl.
			AddUrl = QCAgentCalls.AddUrl;
			InlineAddUrl = PageUrl + "a=add";
			GridAddUrl = PageUrl + "a=gridadd";
			GridEditUrl = PageUrl + "a=gridedit";
			MultiDeleteUrl = "QCAgentCallsdelete.aspx";
			MultiUpdateUrl = "QCAgentCallsupdate.aspx";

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

			// User profile
			UserProfile = new cUserProfile(this);
			// The profile is restored from a session string before security runs; the list
			// settings step below checks it against the session ID.
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			// Page_Terminate redirects with Response.Redirect(url), which ends the ASP.NET
			// request, so later checks run only when no redirect happened.
			if (Security.IsPasswordExpired()) {
				Page_Terminate("changepwd.aspx");
			}

			// Auto-login is tried first, so only users still not logged in after it are sent to
			// the login page, with the current URL saved for the return trip.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}

			// Permissions are loaded for this page's table name between the two loading events;
			// CanList must be granted, or the user is sent to the login page.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(this.TableName);
			Security.TablePermission_Loaded();
			if (!Security.CanList) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");  // Not logged in or no list permissions
			}

			// The user ID is loaded only for a logged-in user, still wrapped by the two UserID
			// events.
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) {
				Security.LoadUserID();
			}

			Security.UserID_Loaded();

			// List settings
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) { // Validate user again
				// System administrators' profiles are not written back; other users' profiles are
				// saved under CurrentUserName. A profile failing the session check only writes an
				// error phrase into the response.
				if (!Security.IsSysAdmin()) {  // Non system admin
					UserProfile.SaveProfileToDatabase(CurrentUserName());
				}
			} else {
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted")); 
			}

			// Export
			if (ew_Get("export") != "") {
				// The "export" request value takes precedence over a posted "exporttype"; when
				// neither is present, the current URL is kept as the return URL for a later
				// export.
				QCAgentCalls.Export = ew_Get("export");
			} else if (ew_Post("exporttype") != "") { // Post from export page
				QCAgentCalls.Export = ew_Post("exporttype");
			} else { // Export return url
				QCAgentCalls.ExportReturnUrl = ew_CurrentUrl();
			}
			// Copied to the parent page so shared header code sees the export mode and uses
			// TableVar as the export file name.
			ParentPage.gsExport = QCAgentCalls.Export; // Get export parameter, used in header
			ParentPage.gsExportFile = QCAgentCalls.TableVar; // Get export parameter, used in header

			// Page Load event
			ParentPage.Page_Loading();
			// The global loading hook runs before this page's own Page_Load hook.
			Page_Load();
		}

	// 
	//  Page class dispose
	// 
		public void Dispose()
		{
			// Lets Page_Unload release everything; a terminate with no URL only cleans up.
			Page_Terminate(""); // Page clean up
		}

	/// <summary>
	///	Page Terminate
	/// </summary>
	/// <param name="url">URL to go to (if empty, no redirect)</param>
		public void Page_Terminate(string url)
		{

			// Page Unload event
			Page_Unload();
	
			// Global Page Unloaded event (in userfn??.cs)
			ParentPage.Page_Unloaded();

			// Close connection
			Conn.Dispose();

			// Clean up others
			Security = null;
			// After the page and global unload hooks, the connection is closed and the three table
			// objects are disposed, so no database work may follow this call; Security,
			// ListOptions and ObjForm are dropped as well.
			QCAgentCalls.Dispose();
			
	
			Callcenters.Dispose();
			
	
			Admins.Dispose();
			
			
			ListOptions = null;
			ObjForm = null;

			// Go to url if specified
			string sRedirectUrl = url;
	
			// Page Redirecting event
			Page_Redirecting(ref sRedirectUrl);
			// Page_Redirecting may rewrite or blank the target. A non-empty target clears the
			// buffered output first, so only the redirect response is sent.
			if (sRedirectUrl != "") {
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

	// 
	//  Page main
	// 
		public void Page_Main()
		{
			// Defaults for every request (50 rows per page, a range of 10 and empty filters) are
			// set before any request values are read.
			lDisplayRecs = 50;
			lRecRange = 10;
			lRecCnt = 0;
			string sFilter = "";
			sSrchWhere = "";
			sDbMasterFilter = "";
			sDbDetailFilter = "";
			string sSrchAdvanced = "";
			string sSrchBasic = "";

			// The steps inside run only for a request addressed to this page; otherwise no new
			// search is built, and the filter comes from the saved SearchWhere.
			if (IsPageRequest()) {// Validate request

				// Handle records per page
				SetUpDisplayRecs();

				// Handle reset command
				ResetCmd();

				// Set up list options
				SetupListOptions();

				// Load search values
				LoadSearchValues();
				if (!ValidateSearch()) {
	
					// Non-validate search
					Message = ParentPage.gsSearchError;
				}

				// Restore search parms from Session if not searching / reset / export
				RestoreSearchParms();

				// Search validated event
				QCAgentCalls.Recordset_SearchValidated();
				// Restore sort order
				SetUpSortOrder();
				// The advanced search WHERE is built only when no search error is set, and only
				// after RestoreSearchParms, so saved values can stand in for missing request
				// values.
				if (ParentPage.gsSearchError == "") {
					sSrchAdvanced = AdvancedSearchWhere();
				}

				// Restore sort order
				SetUpSortOrder();
			}

			// For RecordsPerPage, -1 keeps all records and a positive count is used as is; 0 or
			// any other negative value falls back to 50.
			if (QCAgentCalls.RecordsPerPage == -1 || QCAgentCalls.RecordsPerPage > 0) { // Check for repeat design
				// Contine normally
				lDisplayRecs = QCAgentCalls.RecordsPerPage; // Restore from Session
			} else {
				lDisplayRecs = 50;
			}

			// Load Sorting Order
			LoadSortOrder();

			// Build search criteria
			if (sSrchAdvanced != "") {
				// Parts are combined with a parenthesised AND: an existing "A" and a new "B"
				// become "(A) AND (B)", keeping any OR inside either part grouped.
				if (sSrchWhere != "") {
					sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchAdvanced + ")";
				} else {
					sSrchWhere = sSrchAdvanced;
				}
			}
			if (sSrchBasic != "") {
				if (sSrchWhere != "") {
					sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchBasic + ")";
				} else {
					sSrchWhere = sSrchBasic;
				}
			}

			// Save search criteria
			QCAgentCalls.Recordset_Searching(ref sSrchWhere);
			// Recordset_Searching may alter the WHERE first. A non-empty result is saved to
			// session, while an empty one falls back to the previously saved SearchWhere.
			if (sSrchWhere != "") {
				// Save default search values
				if (sSrchAdvanced == "") {
					ResetAdvancedSearchParms();
				}
				QCAgentCalls.SearchWhere = sSrchWhere;

				// Reset start record counter (new search)
				if (!RestoreSearch) {
					// A fresh search starts at record 1; a restored search keeps the saved start
					// record, so paging survives a return to the page.
					lStartRec = 1;
					QCAgentCalls.StartRecordNumber = lStartRec;
				}
			} else {
				sSrchWhere = QCAgentCalls.SearchWhere;
			}

			// Build filter
			sFilter = "";
			// Without list permission, the filter "(0=1)" matches no rows, and any search WHERE X
			// is still ANDed on, giving "((0=1)) AND (X)".
			if (!Security.CanList) {
				sFilter = "(0=1)"; // Filter all records
			}
			if (sDbDetailFilter != "") {
				if (sFilter != "") {
					sFilter = "(" + sFilter + ") AND (" + sDbDetailFilter + ")";
				} else {
					sFilter = sDbDetailFilter;
				}
			}
			if (sSrchWhere != "") {
				if (sFilter != "") {
					sFilter = "(" + sFilter + ") AND (" + sSrchWhere + ")";
				} else {
					sFilter = sSrchWhere;
				}
			}

			// Set up filter in session
			QCAgentCalls.SessionWhere = sFilter;
			// The final filter goes to SessionWhere, and CurrentFilter is cleared, so
			// LoadRecordset's Recordset_Selecting hook starts from an empty filter.
			QCAgentCalls.CurrentFilter = "";
		}

	// 
	//  Set up number of records displayed per page
	// 
		public void SetUpDisplayRecs()
		{
			// Only a non-empty RecPerPage changes anything: "20" gives 20, "all" gives -1 and
			// other non-numeric text gives 50.
			string sWrk = ew_Get("RecPerPage");
			if (sWrk != "") {
				if (Information.IsNumeric(sWrk)) {
					lDisplayRecs = ew_ConvertToInt(sWrk);
				} else {
					if (ew_SameText(sWrk, "all")) { // Display all records
						lDisplayRecs = -1;
					} else {
						lDisplayRecs = 50; // Non-numeric, load default
					}
				}
				// The new size is stored on the table object, and paging returns to record 1,
				// because the old start record may not lie on a boundary of the new page size.
				QCAgentCalls.RecordsPerPage = lDisplayRecs;
					// Save to Session

				// Reset start position (reset command)
				lStartRec = 1;
				QCAgentCalls.StartRecordNumber = lStartRec;
			}
		}

	/// <summary>
	///	Advanced search WHERE clause based on QueryString
	/// </summary>
		private string AdvancedSearchWhere()
		{
			// Returns an empty string without search permission. Otherwise each searchable field
			// with a value adds one parenthesised clause, giving "(A) AND (B)" when both fields
			// are set.
			if (!Security.CanSearch) {
				return ""; // Search not allowed
			}
			string sWhere = "";
			BuildSearchSql(ref sWhere, QCAgentCalls.AdminsCallcenter, false); // AdminsCallcenter
			BuildSearchSql(ref sWhere, QCAgentCalls.QCCallDate, false); // QCCallDate
	
			// Set up search parm
			if (sWhere != "") {
				// Parameters are saved to session only when some clause was produced, so an empty
				// search leaves earlier saved values in place.
				SetSearchParm(QCAgentCalls.AdminsCallcenter);
				SetSearchParm(QCAgentCalls.QCCallDate);
			}
			return sWhere;
		}

	/// <summary>
	///	Build search SQL
	/// </summary>
		public void BuildSearchSql(ref string Where, cField Fld, bool MultiValue)
		{
			string FldParm = Fld.FldVar.Substring(2);
			string sFldSearchValue = Convert.ToString(Fld.AdvancedSearch.SearchValue);
			string sFldSearchOperator = Fld.AdvancedSearch.SearchOperator;
			string sFldSearchCondition = Fld.AdvancedSearch.SearchCondition;
			string sFldSearchValue2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2);
			string sFldSearchOperator2 = Fld.AdvancedSearch.SearchOperator2;
			string sWrk = "";
			// Operators are trimmed and upper-cased, and an empty one becomes "=";
			// SearchOperatorOrDefault then turns anything unsupported into "=", so " like "
			// becomes "LIKE" and "!=" becomes "=".
			sFldSearchOperator = sFldSearchOperator.Trim().ToUpper();
			if (sFldSearchOperator == "") sFldSearchOperator = "=";
			sFldSearchOperator2 = sFldSearchOperator2.Trim().ToUpper();
			if (sFldSearchOperator2 == "") sFldSearchOperator2 = "=";
			sFldSearchOperator = SearchOperatorOrDefault(sFldSearchOperator);
			sFldSearchOperator2 = SearchOperatorOrDefault(sFldSearchOperator2);
			// Only AND or OR survive as the condition joining the two values; anything else
			// becomes empty.
			sFldSearchCondition = (sFldSearchCondition ?? "").Trim().ToUpper();
			if (sFldSearchCondition != "AND" && sFldSearchCondition != "OR") sFldSearchCondition = "";
			// Multi-value matching stays on only when the first operator is LIKE and the second is
			// LIKE or has no value; both calls in AdvancedSearchWhere pass false.
			if (sFldSearchOperator != "LIKE") MultiValue = false;
			if (sFldSearchOperator2 != "LIKE" && sFldSearchValue2 != "") MultiValue = false;
			// In multi-value mode, each value gets its own SQL from ew_GetMultiSearchSql. The
			// second is used only with a condition, joined as "(v1) OR (v2)" for OR, or stands
			// alone when the first is empty.
			if (MultiValue) {
				string sWrk1 = (sFldSearchValue != "") ? ew_GetMultiSearchSql(ref Fld, sFldSearchValue) : ""; // Field value 1
				string sWrk2 = (sFldSearchValue2 != "" && sFldSearchCondition != "") ? ew_GetMultiSearchSql(ref Fld, sFldSearchValue2) : ""; // Field value 2
				sWrk = sWrk1;
				if (sWrk2 != "") {
					if (sWrk != "") {
						sWrk = "(" + sWrk + ") " + sFldSearchCondition + " (" + sWrk2 + ")";
					} else {
						sWrk = sWrk2;
					}
				}
			} else {
				// In single-value mode, both values are first normalised for the field's type by
				// ConvertSearchValue; then ew_GetSearchSql builds one expression from the values,
				// operators and condition.
				sFldSearchValue = ConvertSearchValue(ref Fld, sFldSearchValue);
				sFldSearchValue2 = ConvertSearchValue(ref Fld, sFldSearchValue2);
				sWrk = ew_GetSearchSql(ref Fld, sFldSearchValue, sFldSearchOperator, sFldSearchCondition, sFldSearchValue2, sFldSearchOperator2);
			}
			// A non-empty clause is wrapped in parentheses and ANDed onto Where, so several calls
			// sharing one Where build "(f1) AND (f2)".
			if (sWrk != "") {
				if (Where != "") Where += " AND ";
				Where += "(" + sWrk + ")";
			}
		}

	/// <summary>
	///	Search operator, or "=" if not a supported operator
	/// </summary>
		private string SearchOperatorOrDefault(string opr)
		{
			// A whitelist of operator spellings, checked after upper-casing; anything else maps to
			// "=", so an unrecognised operator in a request still yields an equality search.
			switch (opr) {
				case "=": case "<>": case "<": case "<=": case ">": case ">=":
				case "LIKE": case "NOT LIKE": case "STARTS WITH": case "BETWEEN":
				case "IS NULL": case "IS NOT NULL":
					return opr;
				default:
					return "=";
			}
		}

	/// <summary>
	///	Set up search paramaters based on Querystring
	/// </summary>
		public void SetSearchParm(cField Fld)
		{
		// Stores the five search parts under keys made of a prefix plus FldVar without its first
		// two characters: x for the value, z the operator, v the condition, y the second value, w
		// the second operator. A FldVar shorter than two characters makes Substring throw.
		string FldParm = Fld.FldVar.Substring(2);
		QCAgentCalls.SetAdvancedSearch("x_" + FldParm, Fld.AdvancedSearch.SearchValue);
		QCAgentCalls.SetAdvancedSearch("z_" + FldParm, Fld.AdvancedSearch.SearchOperator);
		QCAgentCalls.SetAdvancedSearch("v_" + FldParm, Fld.AdvancedSearch.SearchCondition);
		QCAgentCalls.SetAdvancedSearch("y_" + FldParm, Fld.AdvancedSearch.SearchValue2);
		QCAgentCalls.SetAdvancedSearch("w_" + FldParm, Fld.AdvancedSearch.SearchOperator2);
		}

	/// <summary>
	///	Set up search default value based on parameters saved in Session
	/// </summary>
		public void GetSearchParm(cField Fld)
		{
		// Mirror of SetSearchParm: it fills the field's AdvancedSearch from the same saved keys,
		// so a later AdvancedSearchWhere rebuilds the saved search.
		string FldParm = Fld.FldVar.Substring(2);
		Fld.AdvancedSearch.SearchValue = QCAgentCalls.GetAdvancedSearch("x_" + FldParm);
		Fld.AdvancedSearch.SearchOperator = QCAgentCalls.GetAdvancedSearch("z_" + FldParm);
		Fld.AdvancedSearch.SearchCondition = QCAgentCalls.GetAdvancedSearch("v_" + FldParm);
		Fld.AdvancedSearch.SearchValue2 = QCAgentCalls.GetAdvancedSearch("y_" + FldParm);
		Fld.AdvancedSearch.SearchOperator2 = QCAgentCalls.GetAdvancedSearch("w_" + FldParm);
		}

	/// <summary>
	/// Convert search value
	/// </summary>
		public string ConvertSearchValue(ref cField Fld, string FldVal)
		{
			// Boolean values collapse to "1" or "0": "1" stays "1", and any other non-empty text,
			// such as "true", becomes "0". Empty input passes through unchanged.
			if (Fld.FldDataType == EW_DATATYPE_BOOLEAN) { // Boolean
				if (ew_NotEmpty(FldVal)) {
					FldVal = (FldVal == "1") ? "1" : "0";
				}
			} else if (Fld.FldDataType == EW_DATATYPE_DATE) { // Date
				// Non-empty date values are converted by ew_UnFormatDateTime using the field's
				// FldDateTimeFormat; other types pass through.
				if (ew_NotEmpty(FldVal)) {
					FldVal = ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
				}
			}
			return FldVal;
		}

	/// <summary>
	///	Reset search parameters
	/// </summary>
		public void ResetSearchParms()
		{

		// Clear search where
		sSrchWhere = "";
		// Clears both the local and the saved WHERE, then the saved field values, so nothing is
		// left to restore on the next request.
		QCAgentCalls.SearchWhere = sSrchWhere;

		// Clear advanced search parameters
		ResetAdvancedSearchParms();
		}

	/// <summary>
	///	Clear all advanced search parameters
	/// </summary>
		public void ResetAdvancedSearchParms()
		{
	
			// AdminsCallcenter
			QCAgentCalls.SetAdvancedSearch("x_AdminsCallcenter", "");
	
			// QCCallDate
			QCAgentCalls.SetAdvancedSearch("x_QCCallDate", "");
			// Only the value keys (x_ and y_) are cleared; the saved operator and condition keys
			// keep whatever was stored.
			QCAgentCalls.SetAdvancedSearch("y_QCCallDate", "");
	
		}

	/// <summary>
	///	Restore all search parameters
	/// </summary>
		public void RestoreSearchParms()
		{
			// Any search field present in the request counts as a new search and blocks restoring;
			// a request carrying only y_QCCallDate still sets RestoreSearch to false.
			bool bRestore = true;
			if (ew_Get("x_AdminsCallcenter") != "") bRestore = false;
			if (ew_Get("x_QCCallDate") != "") bRestore = false;
			if (ew_Get("y_QCCallDate") != "") bRestore = false;
			RestoreSearch = bRestore;

			// Restore advanced search values
			if (bRestore){
				// Only when no field came in are the saved parameters loaded into both fields,
				// replacing the empty values LoadSearchValues just set.
				GetSearchParm(QCAgentCalls.AdminsCallcenter); 
				GetSearchParm(QCAgentCalls.QCCallDate); 
			}

		}

	/// <summary>
	/// Set up sort parameters
	/// </summary>
		public void SetUpSortOrder()
		{
			// Acts only when an "order" value is present: each sortable field is passed to
			// UpdateSort with the new order and order type, and paging returns to record 1.
			if (ew_Get("order") != "") {
				QCAgentCalls.CurrentOrder = ew_Get("order");
				QCAgentCalls.CurrentOrderType = ew_Get("ordertype");
	
				// Field AdminsCallcenter
				QCAgentCalls.UpdateSort(QCAgentCalls.AdminsCallcenter);
				// Field AdminsName
				QCAgentCalls.UpdateSort(QCAgentCalls.AdminsName);
				// Field WaitingQC
				QCAgentCalls.UpdateSort(QCAgentCalls.WaitingQC);
				// Field TotalCalls
				QCAgentCalls.UpdateSort(QCAgentCalls.TotalCalls);
				// Field OKCalls
				QCAgentCalls.UpdateSort(QCAgentCalls.OKCalls);
				// Field NECalls
				QCAgentCalls.UpdateSort(QCAgentCalls.NECalls);
				// Field STCalls
				QCAgentCalls.UpdateSort(QCAgentCalls.STCalls);
				// Field WVCalls
				QCAgentCalls.UpdateSort(QCAgentCalls.WVCalls);
				// Field EVCalls
				QCAgentCalls.UpdateSort(QCAgentCalls.EVCalls);
				// Field QCCallDate
				QCAgentCalls.UpdateSort(QCAgentCalls.QCCallDate);
				// Field AdminsParentID
				QCAgentCalls.UpdateSort(QCAgentCalls.AdminsParentID);
				QCAgentCalls.StartRecordNumber = 1; // Reset start position	
			}
		}

	/// <summary>
	///	Load sort order parameters
	/// </summary>
		public void LoadSortOrder()
		{
			// The table's default SqlOrderBy is adopted and saved only when no order was saved
			// yet, and AdminsCallcenter's Sort is then set to ASC.
			string sOrderBy = QCAgentCalls.SessionOrderBy;
			if (sOrderBy == "" && QCAgentCalls.SqlOrderBy != "") {
	
				// Field AdminsCallcenter
				sOrderBy = QCAgentCalls.SqlOrderBy;
				QCAgentCalls.SessionOrderBy = sOrderBy;
				QCAgentCalls.AdminsCallcenter.Sort = "ASC";
			}
		}

	/// <summary>
	///	Reset command
	/// </summary>
		public void ResetCmd()
		{
			// Get reset cmd
			if (ew_Get("cmd") != "") {
				// Any non-empty cmd, even an unrecognised one, resets paging to record 1. "reset"
				// and "resetall" also clear the search, and "resetsort" also clears the sort.
				string sCmd = ew_Get("cmd");

				// Reset search criteria
				if (ew_SameText(sCmd, "reset") || ew_SameText(sCmd, "resetall")) {
					ResetSearchParms();
				}

				// Reset sorting order
				if (ew_SameText(sCmd, "resetsort")) {
					// Clearing the session order lets LoadSortOrder restore the default order
					// later in the same Page_Main run; each field's Sort marker is blanked too.
					string sOrderBy = "";
					QCAgentCalls.SessionOrderBy = sOrderBy;
		
					// Field AdminsCallcenter
					QCAgentCalls.AdminsCallcenter.Sort = "";
		
					// Field AdminsName
					QCAgentCalls.AdminsName.Sort = "";
		
					// Field WaitingQC
					QCAgentCalls.WaitingQC.Sort = "";
		
					// Field TotalCalls
					QCAgentCalls.TotalCalls.Sort = "";
		
					// Field OKCalls
					QCAgentCalls.OKCalls.Sort = "";
		
					// Field NECalls
					QCAgentCalls.NECalls.Sort = "";
		
					// Field STCalls
					QCAgentCalls.STCalls.Sort = "";
		
					// Field WVCalls
					QCAgentCalls.WVCalls.Sort = "";
		
					// Field EVCalls
					QCAgentCalls.EVCalls.Sort = "";
		
					// Field QCCallDate
					QCAgentCalls.QCCallDate.Sort = "";
		
					// Field AdminsParentID
					QCAgentCalls.AdminsParentID.Sort = "";
				}
	
				// Reset start position
				lStartRec = 1;
				QCAgentCalls.StartRecordNumber = lStartRec;
			}
		}

	// 
	//  Set up list options
	//
		public void SetupListOptions()
		{
			// The load hook runs before the hide check, so options added there are hidden too
			// during export or grid add and edit.
			ListOptions_Load(); // ListOptions Load event

			// Export
			if (QCAgentCalls.Export != "" || QCAgentCalls.CurrentAction == "gridadd" || QCAgentCalls.CurrentAction == "gridedit") {
				ListOptions.HideAllOptions();
			}
		}

	/// <summary>
	/// Render list options
	/// </summary>
		public void RenderListOptions()
		{
			// LoadDefault runs first, then RenderListOptionsExt and the Rendered hook, which may
			// change the options afterwards.
			ListOptions.LoadDefault();
			RenderListOptionsExt();
			ListOptions_Rendered(); // ListOptions Rendered event
		}

		/// <summary>
		/// Empty extension point, called by RenderListOptions between the defaults and the Rendered
		/// hook.
		/// </summary>
		public void RenderListOptionsExt()
		{
		}

	/// <summary>
	///	Set up Starting Record parameters based on Pager Navigation
	/// </summary>
		public void SetUpStartRec()
		{
			// Exit if DisplayRecs = 0
			if (lDisplayRecs == 0) {
				// Leaving early with zero rows per page also avoids the divisions by lDisplayRecs
				// below.
				return;
			}
			if (IsPageRequest()) {

				// Check for a START parameter
				if (ew_Get("start") != "" && Information.IsNumeric(ew_Get("start"))) {
					// A numeric "start" is taken as is and wins over "pageno"; it is still aligned
					// to a page boundary further down.
					lStartRec = ew_ConvertToInt(ew_Get("start"));
					QCAgentCalls.StartRecordNumber = lStartRec;

				// Check for a Page parameter
				} else if (ew_Get("pageno") != "" && Information.IsNumeric(ew_Get("pageno"))) {
					int pageNo = ew_ConvertToInt(ew_Get("pageno"));
					// Page numbers map to start records: with 50 per page, page 3 gives 101. Page
					// 0 or below gives 1, and a page past the end is pulled back to the last
					// page's start; with 120 records, ((120-1)/50)*50+1 = 101.
					lStartRec = (pageNo - 1) * lDisplayRecs + 1;
					if (lStartRec <= 0) {
						lStartRec = 1;
					} else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1) { // NOTE: The last block may not have complete records
						lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
					}
					QCAgentCalls.StartRecordNumber = lStartRec;
				}
			}

			// Check if correct start record counter
			lStartRec = QCAgentCalls.StartRecordNumber; // Correct record position counter
			// Whatever was set, the saved StartRecordNumber is re-read and corrected. A value
			// below 1 becomes 1, one beyond lTotalRecs becomes the last page's start (500 with 120
			// records gives 101), and one off a boundary is rounded down (73 with 50 per page
			// gives 51).
			if (lStartRec <= 0) { // Avoid invalid start record counter
				lStartRec = 1; // Reset start record counter
				QCAgentCalls.StartRecordNumber = lStartRec;
			} else if (lStartRec > lTotalRecs) { // Avoid starting record > total records
				// Relies on lTotalRecs from LoadRecordset. With lTotalRecs at 0 or -1, any start
				// above it becomes 1, since C# integer division truncates toward zero (-1/50 and
				// -2/50 are 0).
				lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1; // NOTE: The last block may not have complete records
				QCAgentCalls.StartRecordNumber = lStartRec; // Save to Session
			} else if ((lStartRec - 1) % lDisplayRecs != 0) { // NOTE: The current block may not have complete records
				lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to page boundary
				QCAgentCalls.StartRecordNumber = lStartRec;
			}
		}

	// 
	//  Load default values
	// 
		public void LoadDefaultValues()
		{
		}

	// 
	//  Load search values for validation
	// 
		public void LoadSearchValues()
		{
	
			// Load search values
			// AdminsCallcenter

			QCAgentCalls.AdminsCallcenter.AdvancedSearch.SearchValue = ew_Get("x_AdminsCallcenter");
			// AdminsCallcenter takes only a value and an operator; QCCallDate also reads a
			// condition, a second value and a second operator, so it can carry two values joined
			// by a condition.
			QCAgentCalls.AdminsCallcenter.AdvancedSearch.SearchOperator = ew_Get("z_AdminsCallcenter");

			// QCCallDate
			QCAgentCalls.QCCallDate.AdvancedSearch.SearchValue = ew_Get("x_QCCallDate");
			QCAgentCalls.QCCallDate.AdvancedSearch.SearchOperator = ew_Get("z_QCCallDate");
			QCAgentCalls.QCCallDate.AdvancedSearch.SearchCondition = ew_Get("v_QCCallDate");
			QCAgentCalls.QCCallDate.AdvancedSearch.SearchValue2 = ew_Get("y_QCCallDate");
			QCAgentCalls.QCCallDate.AdvancedSearch.SearchOperator2 = ew_Get("w_QCCallDate");
		}

	// 
	//  Load recordset
	// 
		public OdbcDataReader LoadRecordset()
		{
			// Recordset_Selecting can rewrite CurrentFilter by reference, and it runs before
			// ListSQL is read.
			QCAgentCalls.Recordset_Selecting(ref QCAgentCalls.CurrentFilter); // Update query based on current filter

			string sSql = QCAgentCalls.ListSQL;
			// The row count comes from reading the whole result once and then running the query
			// again, because a data reader is forward-only: 3 rows give lTotalRecs 3 and a fresh
			// reader before its first row.
			lTotalRecs = -1;
			OdbcDataReader dr = Conn.GetDataReader(sSql);
			// When the reader is null or has no rows, lTotalRecs stays -1, and the original reader
			// is returned untouched.
			if (lTotalRecs < 0 && dr != null && dr.HasRows)
			{
				lTotalRecs = 0;
				while (dr.Read())
				{
					lTotalRecs += 1;
				}
				dr.Close();
				dr = Conn.GetDataReader(sSql);
			}

			// Call Recordset Selected event
			QCAgentCalls.Recordset_Selected(dr);
			// The caller receives the same reader that Recordset_Selected saw, positioned before
			// its first row.
			return dr;
		}

	// 
	//  Load row based on key values
	// 
		public bool LoadRow()
		{
			// Selects one row by the table's key filter, which Row_Selecting may rewrite; the
			// filter is stored as CurrentFilter before SQL is read.
			OdbcDataReader oTempDataReader = null;
			string sFilter = QCAgentCalls.KeyFilter;

			// Call Row Selecting event
			QCAgentCalls.Row_Selecting(ref sFilter);

			// Load SQL based on filter
			QCAgentCalls.CurrentFilter = sFilter;
			string sSql = QCAgentCalls.SQL;
			try {
				// Returns false when no row matches or when anything in the try block throws,
				// including a failure in LoadRowValues. The finally block closes the temporary
				// reader on every path, including the early returns.
				oTempDataReader = Conn.GetTempDataReader(sSql);
				if (oTempDataReader.Read()) {
					LoadRowValues(ref oTempDataReader); // Load row values
				} else {
					return false;
				}
	
				// Call Row Selected event
				QCAgentCalls.Row_Selected(oTempDataReader);
				// Row_Selected runs only after the row's values are loaded, with the reader still
				// on that row.
				return true;
			} catch {
				return false;
			} finally {
				// Close temporary DataReader
				Conn.CloseTempDataReader();
			}

		}

	// 
	//  Load row values from resultset
	// 
		public void LoadRowValues(ref OdbcDataReader RsRow)
		{
			// Copies eleven columns by name into DbValue; a column missing from the result makes
			// the reader's indexer throw, which LoadRow turns into false.
			QCAgentCalls.AdminsID.DbValue = RsRow["AdminsID"];
			QCAgentCalls.AdminsCallcenter.DbValue = RsRow["AdminsCallcenter"];
			QCAgentCalls.AdminsName.DbValue = RsRow["AdminsName"];
			QCAgentCalls.WaitingQC.DbValue = RsRow["WaitingQC"];
			QCAgentCalls.TotalCalls.DbValue = RsRow["TotalCalls"];
			QCAgentCalls.OKCalls.DbValue = RsRow["OKCalls"];
			QCAgentCalls.NECalls.DbValue = RsRow["NECalls"];
			QCAgentCalls.STCalls.DbValue = RsRow["STCalls"];
			QCAgentCalls.WVCalls.DbValue = RsRow["WVCalls"];
			QCAgentCalls.EVCalls.DbValue = RsRow["EVCalls"];
			QCAgentCalls.AdminsParentID.DbValue = RsRow["AdminsParentID"];
		}

	// 
	//  Render row values based on field settings
	//
		public void RenderRow()
		{
	
			// Load URLs
			ViewUrl = QCAgentCalls.ViewUrl;
			// Row URLs are copied from the table object at the start of each render, before the
			// Row_Rendering hook runs.
			EditUrl = QCAgentCalls.EditUrl;
			InlineEditUrl = QCAgentCalls.InlineEditUrl;
			CopyUrl = QCAgentCalls.CopyUrl;
			InlineCopyUrl = QCAgentCalls.InlineCopyUrl;
			DeleteUrl = QCAgentCalls.DeleteUrl;

			// Render row
			QCAgentCalls.Row_Rendering();

			// Common render codes for all row types

			// AdminsCallcenter
			QCAgentCalls.AdminsCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
			// Every row type starts by resetting each field's cell style, cell class and attribute
			// lists, so nothing from the previously rendered row carries over.
			QCAgentCalls.AdminsCallcenter.CellCssClass = "";
			QCAgentCalls.AdminsCallcenter.CellAttrs.Clear();

			// View Normal
			QCAgentCalls.AdminsCallcenter.ViewAttrs.Clear();

			// Edit Normal
			QCAgentCalls.AdminsCallcenter.EditAttrs.Clear();

			// AdminsName
			QCAgentCalls.AdminsName.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCAgentCalls.AdminsName.CellCssClass = "";
			QCAgentCalls.AdminsName.CellAttrs.Clear();

			// View Normal
			QCAgentCalls.AdminsName.ViewAttrs.Clear();

			// Edit Normal
			QCAgentCalls.AdminsName.EditAttrs.Clear();

			// WaitingQC
			QCAgentCalls.WaitingQC.CellCssStyle = "width: 80px; white-space: nowrap;";
			QCAgentCalls.WaitingQC.CellCssClass = "";
			QCAgentCalls.WaitingQC.CellAttrs.Clear();

			// View Normal
			QCAgentCalls.WaitingQC.ViewAttrs.Clear();

			// Edit Normal
			QCAgentCalls.WaitingQC.EditAttrs.Clear();

			// TotalCalls
			QCAgentCalls.TotalCalls.CellCssStyle = "width: 80px; white-space: nowrap;";
			QCAgentCalls.TotalCalls.CellCssClass = "";
			QCAgentCalls.TotalCalls.CellAttrs.Clear();

			// View Normal
			QCAgentCalls.TotalCalls.ViewAttrs.Clear();

			// Edit Normal
			QCAgentCalls.TotalCalls.EditAttrs.Clear();

			// OKCalls
			QCAgentCalls.OKCalls.CellCssStyle = "width: 80px; white-space: nowrap;";
			QCAgentCalls.OKCalls.CellCssClass = "";
			QCAgentCalls.OKCalls.CellAttrs.Clear();

			// View Normal
			QCAgentCalls.OKCalls.ViewAttrs.Clear();

			// Edit Normal
			QCAgentCalls.OKCalls.EditAttrs.Clear();

			// NECalls
			QCAgentCalls.NECalls.CellCssStyle = "width: 80px; white-space: nowrap;";
			QCAgentCalls.NECalls.CellCssClass = "";
			QCAgentCalls.NECalls.CellAttrs.Clear();

			// View Normal
			QCAgentCalls.NECalls.ViewAttrs.Clear();

			// Edit Normal
			QCAgentCalls.NECalls.EditAttrs.Clear();

			// STCalls
			QCAgentCalls.STCalls.CellCssStyle = "width: 80px; white-space: nowrap;";
			QCAgentCalls.STCalls.CellCssClass = "";
			QCAgentCalls.STCalls.CellAttrs.Clear();

			// View Normal
			QCAgentCalls.STCalls.ViewAttrs.Clear();

			// Edit Normal
			QCAgentCalls.STCalls.EditAttrs.Clear();

			// WVCalls
			QCAgentCalls.WVCalls.CellCssStyle = "width: 80px; white-space: nowrap;";
			QCAgentCalls.WVCalls.CellCssClass = "";
			QCAgentCalls.WVCalls.CellAttrs.Clear();

			// View Normal
			QCAgentCalls.WVCalls.ViewAttrs.Clear();

			// Edit Normal
			QCAgentCalls.WVCalls.EditAttrs.Clear();

			// EVCalls
			QCAgentCalls.EVCalls.CellCssStyle = "width: 80px; white-space: nowrap;";
			QCAgentCalls.EVCalls.CellCssClass = "";
			QCAgentCalls.EVCalls.CellAttrs.Clear();

			// View Normal
			QCAgentCalls.EVCalls.ViewAttrs.Clear();

			// Edit Normal
			QCAgentCalls.EVCalls.EditAttrs.Clear();

			// QCCallDate
			QCAgentCalls.QCCallDate.CellCssStyle = "white-space: nowrap;";
			QCAgentCalls.QCCallDate.CellCssClass = "";
			QCAgentCalls.QCCallDate.CellAttrs.Clear();

			// View Normal
			QCAgentCalls.QCCallDate.ViewAttrs.Clear();

			// Edit Normal
			QCAgentCalls.QCCallDate.EditAttrs.Clear();

			// AdminsParentID
			QCAgentCalls.AdminsParentID.CellCssStyle = "white-space: nowrap;";
			QCAgentCalls.AdminsParentID.CellCssClass = "";
			QCAgentCalls.AdminsParentID.CellAttrs.Clear();

			// View Normal
			QCAgentCalls.AdminsParentID.ViewAttrs.Clear();

			// Edit Normal
			QCAgentCalls.AdminsParentID.EditAttrs.Clear();
			// Calculate summary values

			if (QCAgentCalls.RowType != EW_ROWTYPE_AGGREGATEINIT && QCAgentCalls.RowType != EW_ROWTYPE_AGGREGATE) {
	
				// TotalCalls
				if (Information.IsNumeric(QCAgentCalls.TotalCalls.CurrentValue)) {
					// Totals grow only on rows that are neither of the two summary types, and only
					// from numeric values: TotalCalls of 10, 5 and "n/a" over three rows give 15.
					// Excluding the summary rows keeps the footer's own values from being added.
					QCAgentCalls.TotalCalls.Total += ew_ConvertToDouble(QCAgentCalls.TotalCalls.CurrentValue);
				}
	
				// OKCalls
				if (Information.IsNumeric(QCAgentCalls.OKCalls.CurrentValue)) {
					QCAgentCalls.OKCalls.Total += ew_ConvertToDouble(QCAgentCalls.OKCalls.CurrentValue);
				}
	
				// NECalls
				if (Information.IsNumeric(QCAgentCalls.NECalls.CurrentValue)) {
					QCAgentCalls.NECalls.Total += ew_ConvertToDouble(QCAgentCalls.NECalls.CurrentValue);
				}
	
				// STCalls
				if (Information.IsNumeric(QCAgentCalls.STCalls.CurrentValue)) {
					QCAgentCalls.STCalls.Total += ew_ConvertToDouble(QCAgentCalls.STCalls.CurrentValue);
				}
	
				// WVCalls
				if (Information.IsNumeric(QCAgentCalls.WVCalls.CurrentValue)) {
					QCAgentCalls.WVCalls.Total += ew_ConvertToDouble(QCAgentCalls.WVCalls.CurrentValue);
				}
	
				// EVCalls
				if (Information.IsNumeric(QCAgentCalls.EVCalls.CurrentValue)) {
					QCAgentCalls.EVCalls.Total += ew_ConvertToDouble(QCAgentCalls.EVCalls.CurrentValue);
				}
			} // Non-summary

			// Row render codes for all row types 

			// Normal row
			if (QCAgentCalls.RowType == EW_ROWTYPE_VIEW) { // View row

				// AdminsCallcenter
				if (ew_NotEmpty(QCAgentCalls.AdminsCallcenter.CurrentValue)) {
					// In a view row, the stored callcenter ID is turned into the active
					// callcenter's name by a lookup query; with no match, the raw ID is shown
					// instead.
					sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(QCAgentCalls.AdminsCallcenter.CurrentValue) + "";
					sSqlWrk = "SELECT [CallcentersName] FROM [dbo].[Callcenters]";
					sWhereWrk = "";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "([CallcentersActive] = 1)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [CallcentersName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						QCAgentCalls.AdminsCallcenter.ViewValue = drWrk["CallcentersName"];

					} else {
						QCAgentCalls.AdminsCallcenter.ViewValue = QCAgentCalls.AdminsCallcenter.CurrentValue;
					}
					// The temporary reader is closed after each lookup, because every lookup opens
					// a new one through GetTempDataReader.
					Conn.CloseTempDataReader();
				} else {
					QCAgentCalls.AdminsCallcenter.ViewValue = System.DBNull.Value;
				}
				// The looked-up value is upper-cased for display; an empty value set to DBNull
				// becomes "" through Convert.ToString.
				QCAgentCalls.AdminsCallcenter.ViewValue = Convert.ToString(QCAgentCalls.AdminsCallcenter.ViewValue).ToUpper();
				QCAgentCalls.AdminsCallcenter.CssStyle = "";
				QCAgentCalls.AdminsCallcenter.CssClass = "";
				QCAgentCalls.AdminsCallcenter.ViewCustomAttributes = "";

				// AdminsName
				if (ew_NotEmpty(QCAgentCalls.AdminsName.CurrentValue)) {
					sFilterWrk = "[AdminsName] = '" + ew_AdjustSql(QCAgentCalls.AdminsName.CurrentValue) + "'";
					sSqlWrk = "SELECT DISTINCT [AdminsName] FROM [dbo].[Admins]";
					sWhereWrk = "";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					// The name lookup only searches active admins at levels 8 or 3; a name outside
					// that set still shows, falling back to the stored value.
					sWhereWrk += "(([AdminsLevel] = 8 OR [AdminsLevel] = 3) AND [AdminsActive] = 1)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						QCAgentCalls.AdminsName.ViewValue = drWrk["AdminsName"];
					} else {
						QCAgentCalls.AdminsName.ViewValue = QCAgentCalls.AdminsName.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					QCAgentCalls.AdminsName.ViewValue = System.DBNull.Value;
				}
				QCAgentCalls.AdminsName.ViewValue = Convert.ToString(QCAgentCalls.AdminsName.ViewValue).ToUpper();
				QCAgentCalls.AdminsName.CssStyle = "font-weight:bold;";
				QCAgentCalls.AdminsName.CssClass = "";
				QCAgentCalls.AdminsName.ViewCustomAttributes = "";
				// Each view row appends one chart category with the HTML-encoded, upper-cased
				// name. strQCOKXML and strQCSTXML each gain one value per view row too, so the
				// three strings stay in step.
				string sCatName = ew_HtmlEncode(QCAgentCalls.AdminsName.ViewValue);
				strCatXML = strCatXML + "<category name='" + sCatName + "' hoverText='" + sCatName + "'/>";

				// WaitingQC
				QCAgentCalls.WaitingQC.ViewValue = QCAgentCalls.WaitingQC.CurrentValue;
				QCAgentCalls.WaitingQC.CssStyle = "font-weight:bold;text-align:right;color:#006600;";
				QCAgentCalls.WaitingQC.CssClass = "";
				QCAgentCalls.WaitingQC.ViewCustomAttributes = "";

				// TotalCalls
				QCAgentCalls.TotalCalls.ViewValue = QCAgentCalls.TotalCalls.CurrentValue;
				QCAgentCalls.TotalCalls.CssStyle = "text-align:right;";
				QCAgentCalls.TotalCalls.CssClass = "";
				QCAgentCalls.TotalCalls.ViewCustomAttributes = "";

				// OKCalls
				QCAgentCalls.OKCalls.ViewValue = QCAgentCalls.OKCalls.CurrentValue;
				QCAgentCalls.OKCalls.CssStyle = "font-weight:bold;text-align:right;color:#0000ff;";
				QCAgentCalls.OKCalls.CssClass = "";
				QCAgentCalls.OKCalls.ViewCustomAttributes = "";
				// Appended in the same row order as the category, so the n-th set element pairs
				// with the n-th category; the value is taken from CurrentValue as is.
				strQCOKXML = strQCOKXML + "<set value='" + QCAgentCalls.OKCalls.CurrentValue + "' />";

				// NECalls
				QCAgentCalls.NECalls.ViewValue = QCAgentCalls.NECalls.CurrentValue;
				QCAgentCalls.NECalls.CssStyle = "text-align:right;";
				QCAgentCalls.NECalls.CssClass = "";
				QCAgentCalls.NECalls.ViewCustomAttributes = "";

				// STCalls
				QCAgentCalls.STCalls.ViewValue = QCAgentCalls.STCalls.CurrentValue;
				QCAgentCalls.STCalls.CssStyle = "font-weight:bold;text-align:right;color:#cc0000;";
				QCAgentCalls.STCalls.CssClass = "";
				QCAgentCalls.STCalls.ViewCustomAttributes = "";
				strQCSTXML = strQCSTXML + "<set value='" + QCAgentCalls.STCalls.CurrentValue + "' />";

				// WVCalls
				QCAgentCalls.WVCalls.ViewValue = QCAgentCalls.WVCalls.CurrentValue;
				QCAgentCalls.WVCalls.CssStyle = "text-align:right;";
				QCAgentCalls.WVCalls.CssClass = "";
				QCAgentCalls.WVCalls.ViewCustomAttributes = "";

				// EVCalls
				QCAgentCalls.EVCalls.ViewValue = QCAgentCalls.EVCalls.CurrentValue;
				QCAgentCalls.EVCalls.CssStyle = "text-align:right;";
				QCAgentCalls.EVCalls.CssClass = "";
				QCAgentCalls.EVCalls.ViewCustomAttributes = "";

				// QCCallDate
				QCAgentCalls.QCCallDate.ViewValue = QCAgentCalls.QCCallDate.CurrentValue;
				QCAgentCalls.QCCallDate.ViewValue = ew_FormatDateTime(QCAgentCalls.QCCallDate.ViewValue, 7);
				QCAgentCalls.QCCallDate.CssStyle = "";
				QCAgentCalls.QCCallDate.CssClass = "";
				QCAgentCalls.QCCallDate.ViewCustomAttributes = "";

				// AdminsParentID
				if (ew_NotEmpty(QCAgentCalls.AdminsParentID.CurrentValue)) {
					// The parent ID is shown as an admin name, looked up only among admins
					// matching the level or ID condition below; with no match, the raw ID is
					// shown.
					sFilterWrk = "[AdminsID] = " + ew_AdjustSql(QCAgentCalls.AdminsParentID.CurrentValue) + "";
					sSqlWrk = "SELECT [AdminsName] FROM [dbo].[Admins]";
					sWhereWrk = "";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "([AdminsLevel] = 1 OR [AdminsID] = 1)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						QCAgentCalls.AdminsParentID.ViewValue = drWrk["AdminsName"];
					} else {
						QCAgentCalls.AdminsParentID.ViewValue = QCAgentCalls.AdminsParentID.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					QCAgentCalls.AdminsParentID.ViewValue = System.DBNull.Value;
				}
				QCAgentCalls.AdminsParentID.ViewValue = Convert.ToString(QCAgentCalls.AdminsParentID.ViewValue).ToUpper();
				QCAgentCalls.AdminsParentID.CssStyle = "";
				QCAgentCalls.AdminsParentID.CssClass = "";
				QCAgentCalls.AdminsParentID.ViewCustomAttributes = "";

				// AdminsCallcenter
				QCAgentCalls.AdminsCallcenter.HrefValue = "";
				QCAgentCalls.AdminsCallcenter.TooltipValue = "";

				// AdminsName
				QCAgentCalls.AdminsName.HrefValue = "";
				QCAgentCalls.AdminsName.TooltipValue = "";

				// WaitingQC
				QCAgentCalls.WaitingQC.HrefValue = "";
				QCAgentCalls.WaitingQC.TooltipValue = "";

				// TotalCalls
				QCAgentCalls.TotalCalls.HrefValue = "";
				QCAgentCalls.TotalCalls.TooltipValue = "";

				// OKCalls
				QCAgentCalls.OKCalls.HrefValue = "";
				QCAgentCalls.OKCalls.TooltipValue = "";

				// NECalls
				QCAgentCalls.NECalls.HrefValue = "";
				QCAgentCalls.NECalls.TooltipValue = "";

				// STCalls
				QCAgentCalls.STCalls.HrefValue = "";
				QCAgentCalls.STCalls.TooltipValue = "";

				// WVCalls
				QCAgentCalls.WVCalls.HrefValue = "";
				QCAgentCalls.WVCalls.TooltipValue = "";

				// EVCalls
				QCAgentCalls.EVCalls.HrefValue = "";
				QCAgentCalls.EVCalls.TooltipValue = "";

				// QCCallDate
				QCAgentCalls.QCCallDate.HrefValue = "";
				QCAgentCalls.QCCallDate.TooltipValue = "";

				// AdminsParentID
				QCAgentCalls.AdminsParentID.HrefValue = "";
				QCAgentCalls.AdminsParentID.TooltipValue = "";
			} else if (QCAgentCalls.RowType == EW_ROWTYPE_SEARCH) { // Search row

				// AdminsCallcenter
				QCAgentCalls.AdminsCallcenter.EditCustomAttributes = "";
				sFilterWrk = "";
				// For a search row, the callcenter dropdown is filled from active callcenters,
				// with two empty extra columns in each row.
				sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [dbo].[Callcenters]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([CallcentersActive] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				// When CurrentUserLevel is "8", the whole WHERE is replaced by an empty string,
				// the active-only condition included, so every callcenter is listed. For other
				// levels, Callcenters.AddUserIDFilter receives the WHERE built so far.
				sWhereWrk = ew_SameStr(CurrentUserLevel(), "8") ? "" : Callcenters.AddUserIDFilter(sWhereWrk); // Call User ID Filtering event for the master table
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				// A placeholder row is put at index 0, with key "0" empty and key "1" set to the
				// PleaseSelect phrase, so the first option carries an empty value.
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary)alwrk[0])["0"] = "";
				((OrderedDictionary)alwrk[0])["1"] = Language.Phrase("PleaseSelect");
				QCAgentCalls.AdminsCallcenter.EditValue = alwrk;

				// AdminsName
				QCAgentCalls.AdminsName.EditCustomAttributes = "";

				// WaitingQC
				QCAgentCalls.WaitingQC.EditCustomAttributes = "";
				// Search boxes show the HTML-encoded saved search values; QCCallDate gets both its
				// first and its second value.
				QCAgentCalls.WaitingQC.EditValue = ew_HtmlEncode(QCAgentCalls.WaitingQC.AdvancedSearch.SearchValue);

				// TotalCalls
				QCAgentCalls.TotalCalls.EditCustomAttributes = "";
				QCAgentCalls.TotalCalls.EditValue = ew_HtmlEncode(QCAgentCalls.TotalCalls.AdvancedSearch.SearchValue);

				// OKCalls
				QCAgentCalls.OKCalls.EditCustomAttributes = "";
				QCAgentCalls.OKCalls.EditValue = ew_HtmlEncode(QCAgentCalls.OKCalls.AdvancedSearch.SearchValue);

				// NECalls
				QCAgentCalls.NECalls.EditCustomAttributes = "";
				QCAgentCalls.NECalls.EditValue = ew_HtmlEncode(QCAgentCalls.NECalls.AdvancedSearch.SearchValue);

				// STCalls
				QCAgentCalls.STCalls.EditCustomAttributes = "";
				QCAgentCalls.STCalls.EditValue = ew_HtmlEncode(QCAgentCalls.STCalls.AdvancedSearch.SearchValue);

				// WVCalls
				QCAgentCalls.WVCalls.EditCustomAttributes = "";
				QCAgentCalls.WVCalls.EditValue = ew_HtmlEncode(QCAgentCalls.WVCalls.AdvancedSearch.SearchValue);

				// EVCalls
				QCAgentCalls.EVCalls.EditCustomAttributes = "";
				QCAgentCalls.EVCalls.EditValue = ew_HtmlEncode(QCAgentCalls.EVCalls.AdvancedSearch.SearchValue);

				// QCCallDate
				QCAgentCalls.QCCallDate.EditCustomAttributes = "";
				QCAgentCalls.QCCallDate.EditValue = ew_HtmlEncode(QCAgentCalls.QCCallDate.AdvancedSearch.SearchValue);
				QCAgentCalls.QCCallDate.EditCustomAttributes = "";
				QCAgentCalls.QCCallDate.EditValue2 = ew_HtmlEncode(QCAgentCalls.QCCallDate.AdvancedSearch.SearchValue2);

				// AdminsParentID
				QCAgentCalls.AdminsParentID.EditCustomAttributes = "";
			} else if (QCAgentCalls.RowType == EW_ROWTYPE_AGGREGATEINIT) { // Summary row

				// Set up summary values
				QCAgentCalls.TotalCalls.Total = 0;
				// Zeroing happens only on the AGGREGATEINIT row, which must be rendered before the
				// view rows, or the totals keep values from earlier renders.
				QCAgentCalls.OKCalls.Total = 0;
				QCAgentCalls.NECalls.Total = 0;
				QCAgentCalls.STCalls.Total = 0;
				QCAgentCalls.WVCalls.Total = 0;
				QCAgentCalls.EVCalls.Total = 0;
			} else if (QCAgentCalls.RowType == EW_ROWTYPE_AGGREGATE) { // Summary footer row

				// TotalCalls
				QCAgentCalls.TotalCalls.CurrentValue = QCAgentCalls.TotalCalls.Total;
				// The footer row shows each accumulated total by copying it into CurrentValue and
				// ViewValue, using the same styles as the view row for that field.
				QCAgentCalls.TotalCalls.ViewValue = QCAgentCalls.TotalCalls.CurrentValue;
				QCAgentCalls.TotalCalls.CssStyle = "text-align:right;";
				QCAgentCalls.TotalCalls.CssClass = "";
				QCAgentCalls.TotalCalls.ViewCustomAttributes = "";
				QCAgentCalls.TotalCalls.HrefValue = ""; // Clear href value

				// OKCalls
				QCAgentCalls.OKCalls.CurrentValue = QCAgentCalls.OKCalls.Total;
				QCAgentCalls.OKCalls.ViewValue = QCAgentCalls.OKCalls.CurrentValue;
				QCAgentCalls.OKCalls.CssStyle = "font-weight:bold;text-align:right;color:#0000ff;";
				QCAgentCalls.OKCalls.CssClass = "";
				QCAgentCalls.OKCalls.ViewCustomAttributes = "";
				QCAgentCalls.OKCalls.HrefValue = ""; // Clear href value

				// NECalls
				QCAgentCalls.NECalls.CurrentValue = QCAgentCalls.NECalls.Total;
				QCAgentCalls.NECalls.ViewValue = QCAgentCalls.NECalls.CurrentValue;
				QCAgentCalls.NECalls.CssStyle = "text-align:right;";
				QCAgentCalls.NECalls.CssClass = "";
				QCAgentCalls.NECalls.ViewCustomAttributes = "";
				QCAgentCalls.NECalls.HrefValue = ""; // Clear href value

				// STCalls
				QCAgentCalls.STCalls.CurrentValue = QCAgentCalls.STCalls.Total;
				QCAgentCalls.STCalls.ViewValue = QCAgentCalls.STCalls.CurrentValue;
				QCAgentCalls.STCalls.CssStyle = "font-weight:bold;text-align:right;color:#cc0000;";
				QCAgentCalls.STCalls.CssClass = "";
				QCAgentCalls.STCalls.ViewCustomAttributes = "";
				QCAgentCalls.STCalls.HrefValue = ""; // Clear href value

				// WVCalls
				QCAgentCalls.WVCalls.CurrentValue = QCAgentCalls.WVCalls.Total;
				QCAgentCalls.WVCalls.ViewValue = QCAgentCalls.WVCalls.CurrentValue;
				QCAgentCalls.WVCalls.CssStyle = "text-align:right;";
				QCAgentCalls.WVCalls.CssClass = "";
				QCAgentCalls.WVCalls.ViewCustomAttributes = "";
				QCAgentCalls.WVCalls.HrefValue = ""; // Clear href value

				// EVCalls
				QCAgentCalls.EVCalls.CurrentValue = QCAgentCalls.EVCalls.Total;
				QCAgentCalls.EVCalls.ViewValue = QCAgentCalls.EVCalls.CurrentValue;
				QCAgentCalls.EVCalls.CssStyle = "text-align:right;";
				QCAgentCalls.EVCalls.CssClass = "";
				QCAgentCalls.EVCalls.ViewCustomAttributes = "";
				QCAgentCalls.EVCalls.HrefValue = ""; // Clear href value
			} // Summary

			// Call Row Rendered event
			if (QCAgentCalls.RowType != EW_ROWTYPE_AGGREGATEINIT) {
				// The Row_Rendered hook is skipped for the AGGREGATEINIT row, which only resets
				// totals.
				QCAgentCalls.Row_Rendered();
			}
		}

	/// <summary>
	///	Validate search data
	/// </summary>
		public bool ValidateSearch()
		{
			// Initialize
			ParentPage.gsSearchError = "";
			// Clears the shared search error and accepts every search; no field checks are made.
			return true;
		}

	/// <summary>
	/// Load advanced search
	/// </summary>
		public void LoadAdvancedSearch()
		{
	
			// AdminsCallcenter
			QCAgentCalls.AdminsCallcenter.AdvancedSearch.SearchValue = QCAgentCalls.GetAdvancedSearch("x_AdminsCallcenter");
	
			// QCCallDate
			QCAgentCalls.QCCallDate.AdvancedSearch.SearchValue = QCAgentCalls.GetAdvancedSearch("x_QCCallDate");
			// Reloads only the saved values from session, not the operators or conditions.
			QCAgentCalls.QCCallDate.AdvancedSearch.SearchValue2 = QCAgentCalls.GetAdvancedSearch("y_QCCallDate");
		}

	// 
	//  Page Load event
	// 
		public void Page_Load()
		{
		}

	// 
	//  Page Unload event
	// 
		public void Page_Unload()
		{
		}

	//  Page Redirecting event
	// 
		public void Page_Redirecting(ref string url)
		{
		}

	// 
	//  Message Showing event
	// 
		public void Message_Showing(ref string msg)
		{
		}

	// 
	//  Custom validate event
	// 


		public bool Form_CustomValidate(ref string CustomError)
		{
	
			// Return error message in CustomError
			return true;
		}
	// 
	//  ListOptions Load event
	// 
		public void ListOptions_Load()
		{
		}
	// 
	//  ListOptions Rendered event
	// 
		public void ListOptions_Rendered()
		{
		}
	}
}
