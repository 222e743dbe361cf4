/*
 * Runs a list page for ExcelFiles records. On load, the outer page creates a cExcelFiles_list,
 * calls Page_Init for the profile, security checks and export mode, then Page_Main for paging,
 * search, sort and filter. On unload, it disposes the object, which closes the connection.
 * Settings such as records per page, start record, search clause, advanced search values and sort
 * order are stored in session through the ExcelFiles table object, so later requests restore them.
 * LoadRecordset must run before SetUpStartRec, because SetUpStartRec clamps positions against the
 * lTotalRecs that LoadRecordset counts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;

using Microsoft.VisualBasic;

using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.Caching;
using System.Collections.Specialized;

public partial class ExcelFileslist : XTR7_CallcentermaskeCY, IRequiresSessionState {

	/// <summary>
	/// Created in Page_Load and disposed in Page_Unload; it stays null if the constructor throws.
	/// </summary>
	public cExcelFiles_list ExcelFiles_list;

	// Page Load event
	protected void Page_Load(object sender, System.EventArgs e)
	{
		// The constructor builds the table objects and connection that Page_Init needs. Page_Init
		// must run before Page_Main, because it creates Security and sets ExcelFiles.Export, which
		// Page_Main and SetupListOptions read.
		ExcelFiles_list = new cExcelFiles_list(this);
		ExcelFiles_list.Page_Init();
		// With buffering on, the Response.Clear in Page_Terminate can discard output written so
		// far before a redirect.
		Response.Buffer = true;
		// No caching, so the browser fetches the list again on each visit and sees the current
		// session search and sort state.
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		ExcelFiles_list.Page_Main();
	}

	// Page Unload event
	protected void Page_Unload(object sender, System.EventArgs e)
	{
		// Guards against the case where the constructor threw and the field was never assigned.
		if (ExcelFiles_list != null)
			ExcelFiles_list.Dispose();
	}

	// Profile
	protected new DefaultProfile Profile {
		// Hides the base Profile with a cast of the context profile to the typed DefaultProfile.
		get { return (DefaultProfile)Context.Profile; }
	}

	/// <summary>
	/// Returns the HttpApplication serving the current request.
	/// </summary>
	protected HttpApplication ApplicationInstance
	{
		get { return Context.ApplicationInstance; }
	}

	// Page class for list page
	public class cExcelFiles_list : XTR7Page, IDisposable
	{

		// Document object
		public int lDisplayRecs;
		/// <summary>
		/// 1-based index of the first record on the current page; SetUpStartRec aligns it to a page
		/// boundary and stores it in session.
		/// </summary>
		public int lStartRec;
		public int lStopRec;
		/// <summary>
		/// Set by LoadRecordset, and stays -1 when the records could not be counted.
		/// </summary>
		public int lTotalRecs;
		public int lRecRange;
		/// <summary>
		/// sSrchWhere is rebuilt by Page_Main on every request; the master and detail filters are
		/// only reset to empty there.
		/// </summary>
		public string sSrchWhere, sDbMasterFilter, sDbDetailFilter;
		ArrayList RsWrk;
		public int lRecCnt;
		/// <summary>
		/// drWrk and the SQL work strings are scratch state that RenderRow reuses for each row's
		/// Admins lookup.
		/// </summary>
		DbDataReader drWrk;
		string sSqlWrk, sWhereWrk;
		string sFilterWrk;
		public int lEditRowCnt;
		public int lRowCnt;
		public int lRowIndex;
		public int lRecPerRow;
		public int lColCnt;
		string[] arwrk;
		ArrayList alwrk;
		public bool bMasterRecordExists;
		/// <summary>
		/// Created in the constructor, filled by SetupListOptions, rendered per row by
		/// RenderListOptions and set to null in Page_Terminate.
		/// </summary>
		public cListOptions ListOptions;
		OrderedDictionary odwrk;
		public string sMultiSelectKey;
		string[] armultiwrk;
		/// <summary>
		/// True when the query string has no search value, so the search came from session;
		/// Page_Main then keeps the stored start position.
		/// </summary>
		public bool RestoreSearch;
		public int x_ewPriv;
		public cNumericPager Pager;
		/// <summary>
		/// Link fields start empty. The constructor sets the page-level ones, and RenderRow
		/// refreshes the per-row ones from the current ExcelFiles record.
		/// </summary>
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

		// Display message in list page
		protected string m_DebugMsg = "";
		public string DebugMsg {
			// Wraps any collected text in a paragraph and returns "" when nothing was collected.
			get { return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg; }
			// Appends instead of replacing; setting "a" and then "b" makes the getter return
			// "<p>a<br />b</p>".
			set { if (m_DebugMsg != "") { m_DebugMsg += "<br />" + value; } else { m_DebugMsg = value; }}			
		}
		public string Message {
			// Kept in session rather than a field, so a message set before a redirect (such as
			// NoPermission in Page_Init) shows on the next page.
			get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
			// A new value is appended after "<br>" unless it equals the stored text, so repeating
			// the same message does not duplicate it.
			set { if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) { if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) { ew_Session["CallcentermaskeCY_Message"] += "<br>" + value; } } else { ew_Session["CallcentermaskeCY_Message"] = value; }}			
		}
		public void ShowMessage()
		{
			// Message_Showing receives the text by ref and may rewrite or blank it before output.
			string msg = Message;
			Message_Showing(ref msg);
			// Nothing is written for an empty message, but the session entry is still cleared
			// below.
			if (msg != "")
				ew_Write("<p><span class=\"ewMessage\">" + msg + "</span></p>");
			// Clearing after display keeps a message from showing twice.
			ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message
		}
		public string PageUrl {
			get {
			// The result always ends in "?" or "&", so callers append "name=value" directly, for
			// example ExportCsvUrl = PageUrl + "export=csv".
			string sUrl = ew_CurrentPage() + "?";
			// The t token ties a request to this table's page; IsPageRequest checks it.
			if (ExcelFiles.UseTokenInUrl) sUrl += "t=" + ExcelFiles.TableVar + "&"; // Add page token
			return sUrl;
			}
		}
		public bool IsPageRequest()
		{
			// With tokens on, a request is for this page only if its t value equals TableVar. A
			// query-string t is checked after the form value and so overrides it, and a request
			// with no t at all is rejected.
			if (ExcelFiles.UseTokenInUrl) {
				bool bPageRequest = false;
				if (ObjForm != null)
					bPageRequest = ExcelFiles.TableVar == ObjForm.GetValue("t");
				if (ew_Get("t") != "")
					bPageRequest = ExcelFiles.TableVar == ew_Get("t");
				return bPageRequest;
			} else {
				// Without tokens, every request counts as this page's request.
				return true;
			}
		}
		public ExcelFileslist AspNetPage {
			get {
				// m_ParentPage holds the outer page passed to the constructor, so this cast gets
				// the concrete page type.
				return (ExcelFileslist) m_ParentPage;
			}
		}
		public cExcelFiles ExcelFiles {
			// The table object lives on the parent page, so the page and this object share one
			// instance.
			get { return ParentPage.ExcelFiles; }
			set { ParentPage.ExcelFiles = value; }
		}
		public cAdmins Admins {
			// Same sharing as ExcelFiles, for the Admins table object.
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}

		// Constructor
		public cExcelFiles_list(XTR7_CallcentermaskeCY APage) {
			// Identifies this object to the base class; m_Page points back at itself.
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "list";
			m_PageObjName = "ExcelFiles_list";
			m_PageObjTypeName = "cExcelFiles_list";

			// Initialize language object
			Language = new cLanguage(this);

			// Table name (for backward compatibility only)
			m_TableName = "ExcelFiles";

			// Initialize table object
			ExcelFiles = new cExcelFiles(this);

			// Initialize other table object
			Admins = new cAdmins(this);

			// Export URLs
			ExportPrintUrl = PageUrl + "export=print";
			// Each export link is PageUrl plus an export value, which Page_Init reads back into
			// ExcelFiles.Export. PageUrl reads ExcelFiles.UseTokenInUrl, so the table object must
			// exist before these lines.
			ExportExcelUrl = PageUrl + "export=excel";
			ExportWordUrl = PageUrl + "export=word";
			ExportHtmlUrl = PageUrl + "export=html";
			ExportXmlUrl = PageUrl + "export=xml";
			ExportCsvUrl = PageUrl + "export=csv";
			// Unlike the inline and grid URLs, the add link comes from the table object.
			AddUrl = ExcelFiles.AddUrl;
			InlineAddUrl = PageUrl + "a=add";
			GridAddUrl = PageUrl + "a=gridadd";
			GridEditUrl = PageUrl + "a=gridedit";
			// Multi-record delete and update post to separate pages instead of back to this list.
			MultiDeleteUrl = "ExcelFilesdelete.aspx";
			MultiUpdateUrl = "ExcelFilesupdate.aspx";
			// Connect to database
			Conn = new cConnection();

			// Initialize list options
			ListOptions = new cListOptions();
		}

		// Page_Init
		public void Page_Init()
		{

			// Create user profile
			UserProfile = new cUserProfile(this);

			// Load profile
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			// Response.Redirect with a single argument ends the request, so when Page_Terminate
			// redirects here, the checks below do not run.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// One silent auto-login attempt before the user is sent to the login page.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				// Stores the current URL so the user can return here after logging in.
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			// The loading and loaded hooks wrap the permission load for m_TableName, which the
			// constructor sets to "ExcelFiles".
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(m_TableName);
			Security.TablePermission_Loaded();
			// Page_Main also turns a false CanList into a filter that matches no rows, but this
			// redirect happens first.
			if (!Security.CanList) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			// The UserID hooks wrap LoadUserID, which runs only for logged-in users.
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			// A logged-in user without a user ID is refused. The message is stored in session so
			// the login page can show it.
			if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission");
				Page_Terminate("login.aspx");
			}

			// Update last accessed time
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				// The profile is saved for every valid user except the system admin.
				if (!Security.IsSysAdmin())
					UserProfile.SaveProfileToDatabase(CurrentUserName());
			}
			else {
				// A corrupted profile only writes a notice; processing continues.
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Get export parameters
			if (ew_Get("export") != "") {
				// A query-string export value takes precedence over a posted exporttype. When
				// neither is present, the current URL is kept as the return address instead.
				ExcelFiles.Export = ew_Get("export");
			} else if (ew_Post("exporttype") != "") {
				ExcelFiles.Export = ew_Post("exporttype");
			} else {
				ExcelFiles.ExportReturnUrl = ew_CurrentUrl();
			}
			// The header reads these parent-page values to decide whether and how to export.
			ParentPage.gsExport = ExcelFiles.Export; // Get export parameter, used in header
			ParentPage.gsExportFile = ExcelFiles.TableVar; // Get export file, used in header

			// Page Load event.
			ParentPage.Page_Loading();
			// The global Page_Loading hook runs before this page's own Page_Load hook.
			Page_Load();
		}

		// Dispose
		public void Dispose()
		{
			// An empty URL means clean up without redirecting.
			Page_Terminate("");
		}

		// Page_Terminate
		public void Page_Terminate(string url)
		{
			// Hooks run first, then the connection and table objects are released. Any redirect
			// comes last, so it happens only after cleanup.
			Page_Unload(); // Page Unload event

			// Global Page Unloaded event (in userfn.aspx)
			ParentPage.Page_Unloaded();

			// Close connection
			Conn.Dispose();

			// Clean up security object
			Security = null;

			// Clean up tables
			ExcelFiles.Dispose();
			Admins.Dispose();
			ListOptions = null;
			ObjForm = null;
			string sRedirectURL = url;
			// Page_Redirecting may replace the target or set it to "" to cancel the redirect.
			Page_Redirecting(ref sRedirectURL);

			// Go to URL if specified
			if (sRedirectURL != "") {
				// Discards buffered output so only the redirect reaches the client.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectURL);
			}
		}

		// Page main processing
		public void Page_Main()
		{

			// Paging variables
			lDisplayRecs = 20; // Don't change this

			// Paging variables
			lRecRange = 10;
			// The fixed default of 20 above is replaced below by the session value when that value
			// is valid.
			lRecCnt = 0;

			// Search filters
			string sSrchAdvanced = "";
			string sSrchBasic = "";
			string sFilter = "";
			sSrchWhere = "";
			sDbMasterFilter = "";
			sDbDetailFilter = "";
			// Request parameters are applied only for this page's own requests; otherwise only
			// session state is used. LoadSearchValues reads the query string, and
			// RestoreSearchParms then overwrites it from session only when the request had no
			// search value.
			if (IsPageRequest()) {

				// Set up records per page
				SetUpDisplayRecs();

				// Reset command
				ResetCmd();

				// Set up list options
				SetupListOptions();

				// Load search values
				LoadSearchValues();

				// Validate search
				if (!ValidateSearch()) {
					// ValidateSearch clears gsSearchError first, so this message comes only from
					// that validation.
					Message = ParentPage.gsSearchError;
				}

				// Restore search settings from Session
				RestoreSearchParms();

				// Call Recordset Searching event
				ExcelFiles.Recordset_SearchValidated();

				// Set up sorting order
				SetUpSortOrder();

				// Get search criteria for advanced search
				if (ParentPage.gsSearchError == "") sSrchAdvanced = AdvancedSearchWhere();

				// Set up sorting order
				SetUpSortOrder();
			}

			// Restore display records
			if (ExcelFiles.RecordsPerPage == -1 || ExcelFiles.RecordsPerPage > 0) {
				// A stored -1 means show all records, and any positive count is used as is. A
				// stored 0 or another negative value falls back to 20.
				lDisplayRecs = ExcelFiles.RecordsPerPage;
			} else {
				lDisplayRecs = 20; // Load default
			}

			// Load Sorting Order
			LoadSortOrder();

			// Build search criteria
			if (sSrchAdvanced != "") {
				// Each part is wrapped in parentheses before being joined; with an existing "A"
				// and advanced "B", the result is "(A) AND (B)".
				if (sSrchWhere != "") {
					// Combine with existing search string
					sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchAdvanced + ")";
				} else {
					sSrchWhere = sSrchAdvanced;
				}
			}
			// Same combining rule as for the advanced clause.
			if (sSrchBasic != "") {
				if (sSrchWhere != "") {

					// Combine with existing search string
					sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchBasic + ")";
				} else {
					sSrchWhere = sSrchBasic;
				}
			}

			// Call Recordset_Searching event
			ExcelFiles.Recordset_Searching(ref sSrchWhere);
			// A non-empty clause, possibly altered by Recordset_Searching, replaces the one saved
			// in session. Stored advanced values are cleared when the clause has no advanced part,
			// and a new search starts again at record 1.
			if (sSrchWhere != "") {

				// Save advanced search parameters
				if (sSrchAdvanced == "")
					ResetAdvancedSearchParms();
				ExcelFiles.SearchWhere = sSrchWhere; // Save to Session

				// Reset start position (reset command)
				if (!RestoreSearch) {
					lStartRec = 1;
					ExcelFiles.StartRecordNumber = lStartRec;
				}
			} else {
				// With no clause this request, the one saved in session is used, so a search
				// persists across requests that carry no search parameters.
				sSrchWhere = ExcelFiles.SearchWhere;
			}

			// Set up filter (SQL WHERE clause)
			sFilter = "";
			// "(0=1)" is never true, so it filters out every row.
			if (!Security.CanList) sFilter = "(0=1)"; // Filter all records

			// Filters are nested with AND; with "(0=1)" and a search "X", the result is "((0=1))
			// AND (X)".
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
			// The combined filter is stored in session; CurrentFilter is cleared and later passed
			// to Recordset_Selecting by LoadRecordset.
			ExcelFiles.SessionWhere = sFilter;
			ExcelFiles.CurrentFilter = "";
		}

		// Set up number of records displayed per page
		public void SetUpDisplayRecs()
		{
			// No RecPerPage parameter leaves the stored setting alone.
			string sWrk = ew_Get("RecPerPage");
			if (sWrk != "") {
				if (Information.IsNumeric(sWrk)) {
					// A numeric value sets the page size; for example, RecPerPage=50 shows 50
					// rows.
					lDisplayRecs = ew_ConvertToInt(sWrk);
				} else {
					if (ew_SameText(sWrk, "all")) { // Display all records
						// "all" is stored as -1, which Page_Main keeps as show-all.
						lDisplayRecs = -1;
					} else {
						lDisplayRecs = 20; // Non-numeric, default at 20
					}
				}
				// Any change in page size is saved and sends the user back to record 1, because
				// the old start may not fall on a boundary of the new size.
				ExcelFiles.RecordsPerPage = lDisplayRecs; // Save to Session

				// Reset start position
				lStartRec = 1;
				ExcelFiles.StartRecordNumber = lStartRec;
			}
		}

		// Return advanced search WHERE clause
		private string AdvancedSearchWhere()
		{
			// Without search permission, no advanced clause is built and nothing is saved.
			if (!Security.CanSearch) return ""; // Searching not allowed
			string sWhere = "";
			// ExcelFilesDescription is the only field searched here.
			BuildSearchSql(ref sWhere, ExcelFiles.ExcelFilesDescription, false);

			// Save search criteria
			if (sWhere != "") {
				// Values go to session only when they produced a clause.
				SetSearchParm(ExcelFiles.ExcelFilesDescription);
			}
			return sWhere;
		}

		// Build search sql
		public void BuildSearchSql(ref string Where, XTR7_CallcentermaskeCY.cField Fld, bool MultiValue)
		{
			// Drops the first two characters of FldVar; if FldVar is "x_ExcelFilesDescription",
			// this gives "ExcelFilesDescription".
			string sFldParm = Fld.FldVar.Substring(2);
			string sFldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue); // Search value
			string sFldOpr = Fld.AdvancedSearch.SearchOperator; // Search operator
			string sFldCond = Fld.AdvancedSearch.SearchCondition; // Search condition
			string sFldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2); // Search value 2
			string sFldOpr2 = Fld.AdvancedSearch.SearchOperator2; // Search operator 2
			string sWrk = "";
			// Operators are trimmed and upper-cased, and an empty one becomes "=", so "like" and "
			// LIKE " compare the same.
			sFldOpr = sFldOpr.Trim().ToUpper();
			if (sFldOpr == "") sFldOpr = "=";
			sFldOpr2 = sFldOpr2.Trim().ToUpper();
			if (sFldOpr2 == "") sFldOpr2 = "=";
			// Multi-value search applies only when the first operator is LIKE and the second is
			// either LIKE or unused because its value is empty.
			if (sFldOpr != "LIKE") MultiValue = false;
			if (sFldOpr2 != "LIKE" && sFldVal2 != "") MultiValue = false;
			if (MultiValue) {
				// The second value counts only when a condition is given to join the two; with
				// condition "OR", the result is "(w1) OR (w2)".
				string sWrk1 = (sFldVal != "") ? ew_GetMultiSearchSql(ref Fld, sFldVal) : ""; // Field value 1
				string sWrk2 = (sFldVal2 != "" && sFldCond != "") ? ew_GetMultiSearchSql(ref Fld, sFldVal2) : ""; // Field value 2
				sWrk = sWrk1;
				if (sWrk2 != "") {
					sWrk = (sWrk != "") ? "(" + sWrk + ") " + sFldCond + " (" + sWrk2 + ")" : sWrk2;
				}
			} else {
				// Single-value path: boolean and date values are converted first, then
				// ew_GetSearchSql builds one clause from both value and operator pairs.
				sFldVal = ConvertSearchValue(ref Fld, sFldVal);
				sFldVal2 = ConvertSearchValue(ref Fld, sFldVal2);
				sWrk = ew_GetSearchSql(ref Fld, sFldVal, sFldOpr, sFldCond, sFldVal2, sFldOpr2);
			}
			// An empty clause leaves Where unchanged. Otherwise it is wrapped and AND-ed; with
			// Where "(A)" and clause "B", Where becomes "(A) AND (B)".
			if (sWrk != "") {
				if (Where != "") Where += " AND ";
				Where += "(" + sWrk + ")";
			}
		}

		// Save Search values to Session
		public void SetSearchParm(XTR7_CallcentermaskeCY.cField Fld)
		{
			// Five session keys per field: x for the value, z for the operator, v for the
			// condition, y for the second value and w for the second operator. GetSearchParm must
			// read the same prefixes.
			string sFldParm = Fld.FldVar.Substring(2);
			ExcelFiles.SetAdvancedSearch("x_" + sFldParm, Fld.AdvancedSearch.SearchValue);
			ExcelFiles.SetAdvancedSearch("z_" + sFldParm, Fld.AdvancedSearch.SearchOperator);
			ExcelFiles.SetAdvancedSearch("v_" + sFldParm, Fld.AdvancedSearch.SearchCondition);
			ExcelFiles.SetAdvancedSearch("y_" + sFldParm, Fld.AdvancedSearch.SearchValue2);
			ExcelFiles.SetAdvancedSearch("w_" + sFldParm, Fld.AdvancedSearch.SearchOperator2);
		}

		// Get search values from Session
		public void GetSearchParm(XTR7_CallcentermaskeCY.cField Fld)
		{
			// Reads back the five keys written by SetSearchParm, in the same prefix scheme.
			string sFldParm = Fld.FldVar.Substring(2);
			Fld.AdvancedSearch.SearchValue = ExcelFiles.GetAdvancedSearch("x_" + sFldParm);
			Fld.AdvancedSearch.SearchOperator = ExcelFiles.GetAdvancedSearch("z_" + sFldParm);
			Fld.AdvancedSearch.SearchCondition = ExcelFiles.GetAdvancedSearch("v_" + sFldParm);
			Fld.AdvancedSearch.SearchValue2 = ExcelFiles.GetAdvancedSearch("y_" + sFldParm);
			Fld.AdvancedSearch.SearchOperator2 = ExcelFiles.GetAdvancedSearch("w_" + sFldParm);
		}

		// Convert search value
		public string ConvertSearchValue(ref XTR7_CallcentermaskeCY.cField Fld, string FldVal)
		{

			// Convert YES/NO/EMPTY to 1/0/ /NULL for Yes/No data type
			if (Fld.FldDataType == XTR7_CallcentermaskeCY.EW_DATATYPE_BOOLEAN) {
				// For booleans, "1" stays "1" and any other non-empty value becomes "0"; an empty
				// value passes through unchanged.
				if (ew_NotEmpty(FldVal)) {
					return (FldVal == "1") ? "1" : "0";
				}

			// Use formatted value
			} else if (Fld.FldDataType == XTR7_CallcentermaskeCY.EW_DATATYPE_DATE) {
				// Non-empty date values are converted from the field's display format.
				if (ew_NotEmpty(FldVal))
					return ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
					}
			// All other types, and empty boolean or date values, are returned as given.
			return FldVal;
		}

		// Reset search criteria
		public void ResetSearchParms()
		{

			// Clear search where
			sSrchWhere = "";
			// Writing "" to SearchWhere makes Page_Main's session fallback find no stored search.
			ExcelFiles.SearchWhere = sSrchWhere;

			// Clear advanced search parameters
			ResetAdvancedSearchParms();
		}

		// Clear all advanced search parameters
		public void ResetAdvancedSearchParms()
		{
			// Only the stored value key for the field is cleared.
			ExcelFiles.SetAdvancedSearch("x_ExcelFilesDescription", "");
		}

		// Restore all search parameters
		public void RestoreSearchParms()
		{
			// Session values are restored only when the query string has no search value. For
			// example, ?x_ExcelFilesDescription=abc uses "abc" and skips the restore.
			bool bRestore = true;

			// Check if search parameters are in the request
			if (ew_Get("x_ExcelFilesDescription") != "")
				bRestore = false;
			RestoreSearch = bRestore;
			if (bRestore) {
				GetSearchParm(ExcelFiles.ExcelFilesDescription);
			}
		}

		// Set up sort parameters
		public void SetUpSortOrder()
		{

			// Check for an Order parameter
			if (ew_Get("order") != "") {
				// An order parameter records the requested column and direction. Each field's
				// UpdateSort then updates its sort state from them.
				ExcelFiles.CurrentOrder = ew_Get("order");
				ExcelFiles.CurrentOrderType = ew_Get("ordertype");

				// Field ExcelFilesDescription
				ExcelFiles.UpdateSort(ExcelFiles.ExcelFilesDescription);

				// Field ExcelFilesName
				ExcelFiles.UpdateSort(ExcelFiles.ExcelFilesName);

				// Field ExcelFilesDate
				ExcelFiles.UpdateSort(ExcelFiles.ExcelFilesDate);

				// Field ExcelFilesAdmin
				ExcelFiles.UpdateSort(ExcelFiles.ExcelFilesAdmin);
				// A new sort order starts again at the first page.
				ExcelFiles.StartRecordNumber = 1; // Reset start position
			}
		}

		// Load sort order parameters
		public void LoadSortOrder()
		{
			// The session ORDER BY wins; when it is empty, the table's default SqlOrderBy is used
			// and saved to session.
			string sOrderBy = ExcelFiles.SessionOrderBy; // Get ORDER BY from Session
			if (sOrderBy == "") {
				if (ExcelFiles.SqlOrderBy != "") {
					sOrderBy = ExcelFiles.SqlOrderBy;
					ExcelFiles.SessionOrderBy = sOrderBy;
				}
			}
		}

		// Reset command
		// cmd=reset (Reset search parameters)
		// cmd=resetall (Reset search and master/detail parameters)
		// cmd=resetsort (Reset sort parameters)
		public void ResetCmd()
		{

			// Check if reset command
			if (ew_Get("cmd") != "") {

				// Get reset cmd
				string sCmd = ew_Get("cmd");

				// Reset search criteria
				if (ew_SameText(sCmd, "reset") || ew_SameText(sCmd, "resetall")) {
					// Both "reset" and "resetall" clear the search.
					ResetSearchParms();
				}

				// Reset sorting order
				if (ew_SameText(sCmd, "resetsort")) {
					// Clears the stored ORDER BY and each column's sort marker.
					string sOrderBy = "";
					ExcelFiles.SessionOrderBy = sOrderBy;
					ExcelFiles.ExcelFilesDescription.Sort = "";
					ExcelFiles.ExcelFilesName.Sort = "";
					ExcelFiles.ExcelFilesDate.Sort = "";
					ExcelFiles.ExcelFilesAdmin.Sort = "";
				}

				// Reset start position
				lStartRec = 1;
				ExcelFiles.StartRecordNumber = lStartRec;
			}
		}

		// Set up list options
		public void SetupListOptions()
		{

			// "edit"
			ListOptions.Add("edit");
			// Edit and delete links sit on the left of each row and show only with the matching
			// permission.
			ListOptions.GetItem("edit").CssStyle = "white-space: nowrap;";
			ListOptions.GetItem("edit").Visible = Security.CanEdit;
			ListOptions.GetItem("edit").OnLeft = true; // Link on left

			// "delete"
			ListOptions.Add("delete");
			ListOptions.GetItem("delete").CssStyle = "white-space: nowrap;";
			ListOptions.GetItem("delete").Visible = Security.CanDelete;
			ListOptions.GetItem("delete").OnLeft = true; // Link on left

			// Call ListOptions_Load event
			ListOptions_Load();
			// Export output and grid add or edit modes show no per-row links.
			if (ExcelFiles.Export != "" ||
				ExcelFiles.CurrentAction == "gridadd" ||
				ExcelFiles.CurrentAction == "gridedit") {
				ListOptions.HideAllOptions();
			}
		}

		// Render list options
		public void RenderListOptions()
		{
			// LoadDefault runs before the bodies are set for each row.
			ListOptions.LoadDefault();

			// Set up row action and key
			if (Security.CanEdit && ShowOptionLink() && ListOptions.GetItem("edit").Visible) {
				// Uses the EditUrl set by RenderRow, so RenderRow must run for the row before
				// this.
				cListOption item = ListOptions.GetItem("edit");
				item.Body = "<a href=\"" + EditUrl + "\">" +
					"<img src=\"images/edit.gif\" alt=\"" + ew_HtmlEncode(Language.Phrase("EditLink")) + "\" title=\"" + ew_HtmlEncode(Language.Phrase("EditLink")) + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";
			}
			if (Security.CanDelete && ShowOptionLink() && ListOptions.GetItem("delete").Visible) {
				cListOption item = ListOptions.GetItem("delete");
				// The click asks for confirmation in the browser, and the link is followed only if
				// the user agrees.
				item.Body = "<a onclick=\"ew_ClickDelete(this);return ew_ConfirmDelete(ewLanguage.Phrase('DeleteConfirmMsg'), this);\" href=\"" + DeleteUrl + "\">" +
						"<img src=\"images/delete.gif\" alt=\"" + ew_HtmlEncode(Language.Phrase("DeleteLink")) + "\" title=\"" + ew_HtmlEncode(Language.Phrase("DeleteLink")) + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";
			}
			// Extension point that runs after the built-in links and before the rendered hook.
			RenderListOptionsExt();

			// Call ListOptions_Rendered event
			ListOptions_Rendered();
		}
		public void RenderListOptionsExt()
		{
		}

		// Set up starting record parameters
		public void SetUpStartRec()
		{
			// Returns early because every calculation below divides by lDisplayRecs.
			if (lDisplayRecs == 0)
				return;
			if (IsPageRequest()) { // Validate request
				// A numeric start parameter takes precedence over pageno.
				if (ew_Get("start") != "" && Information.IsNumeric(ew_Get("start"))) {
					lStartRec = ew_ConvertToInt(ew_Get("start"));
					ExcelFiles.StartRecordNumber = lStartRec;
				} else if(ew_Get("pageno") != "" && Information.IsNumeric(ew_Get("pageno"))) {
					int nPageNo = ew_ConvertToInt(ew_Get("pageno"));
					// The page number is converted to a first record. With pageno=3 and 20 per
					// page, the start is 41. With 45 records and pageno=5, the value 81 is clamped
					// to the last page start ((45-1)/20)*20+1 = 41.
					lStartRec = (nPageNo - 1) * lDisplayRecs + 1;
					if (lStartRec <= 0) {
						lStartRec = 1;
					} else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1) {
						lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
					}
					ExcelFiles.StartRecordNumber = lStartRec;
				}
			}

			// Check if correct start record counter
			lStartRec = ExcelFiles.StartRecordNumber; // Get start position
			if (lStartRec <= 0) { // Avoid invalid start record counter
				lStartRec = 1; // Reset start record counter
				ExcelFiles.StartRecordNumber = lStartRec;
			} else if (lStartRec > lTotalRecs) { // Avoid starting record > total records
				lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to last page first record
				ExcelFiles.StartRecordNumber = lStartRec;
			} else if ((lStartRec - 1) % lDisplayRecs != 0) {
				lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to page boundary
				ExcelFiles.StartRecordNumber = lStartRec;
			}
		}

		// Load default values
		public void LoadDefaultValues()
		{
			// New records default to the current date and the current user as owner.
			ExcelFiles.ExcelFilesDate.CurrentValue = ew_CurrentDate();
			ExcelFiles.ExcelFilesAdmin.CurrentValue = Security.CurrentUserID;
		}

		// Load search values for validation
		public void LoadSearchValues()
		{

			// Load search values
			ExcelFiles.ExcelFilesDescription.AdvancedSearch.SearchValue = ew_Get("x_ExcelFilesDescription");
			// Only the value and first operator come from the query string; other search parts
			// stay as they were.
			ExcelFiles.ExcelFilesDescription.AdvancedSearch.SearchOperator = ew_Get("z_ExcelFilesDescription");
		}
		public OdbcDataReader LoadRecordset()
		{
			// Recordset_Selecting can change CurrentFilter before ListSQL is read.
			ExcelFiles.Recordset_Selecting(ref ExcelFiles.CurrentFilter);

			// Load List page SQL
			string sSql = ExcelFiles.ListSQL;

			// Load recordset
			lTotalRecs = -1;
			// If the count query fails, the error is swallowed and lTotalRecs stays -1.
			try {
				string cntSQL = ExcelFiles.SelectCountSQL;
				lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(cntSQL));
			} catch {}
			OdbcDataReader rs = Conn.GetDataReader(sSql);
			// Fallback count: the reader is forward-only, so the rows are counted by reading them
			// all, and the query is then opened again for the caller. With no rows, the total
			// stays -1.
			if (lTotalRecs < 0 && rs != null && rs.HasRows) {
				lTotalRecs = 0;
				while (rs.Read()) lTotalRecs++;
				rs.Close();
				rs = Conn.GetDataReader(sSql);
			}
			ExcelFiles.Recordset_Selected(rs);
			return rs;
		}

		// Load row based on key values
		public bool LoadRow()
		{
			// The key filter, which Row_Selecting may change, becomes CurrentFilter, so
			// ExcelFiles.SQL selects only that row.
			OdbcDataReader rs = null;
			string sFilter = ExcelFiles.KeyFilter;

			// Call Row Selecting event
			ExcelFiles.Row_Selecting(ref sFilter);
			ExcelFiles.CurrentFilter = sFilter;
			string sSql = ExcelFiles.SQL;
			try {
				rs = Conn.GetTempDataReader(sSql);
				// Returns false both when no row matches and when any step throws; the temp reader
				// is closed in every case.
				if (!rs.Read()) return false;
				LoadRowValues(ref rs); // Load row values

				// Call Row Selected event
				ExcelFiles.Row_Selected(rs);
				return true;
			} catch {
				return false;
			} finally {
				Conn.CloseTempDataReader();
			}
		}

		// Load row values from recordset
		public void LoadRowValues(ref OdbcDataReader RsRow)
		{
			// ExcelFilesName goes into Upload.DbValue, which RenderRow reads for the file link.
			ExcelFiles.ExcelFilesID.DbValue = RsRow["ExcelFilesID"];
			ExcelFiles.ExcelFilesDescription.DbValue = RsRow["ExcelFilesDescription"];
			ExcelFiles.ExcelFilesName.Upload.DbValue = RsRow["ExcelFilesName"];
			ExcelFiles.ExcelFilesDate.DbValue = RsRow["ExcelFilesDate"];
			ExcelFiles.ExcelFilesAdmin.DbValue = RsRow["ExcelFilesAdmin"];
		}

		// Render row values based on field settings
		public void RenderRow()
		{
			// Per-row links come from the table object's current record.
			ViewUrl = ExcelFiles.ViewUrl;
			EditUrl = ExcelFiles.EditUrl;
			InlineEditUrl = ExcelFiles.InlineEditUrl;
			CopyUrl = ExcelFiles.CopyUrl;
			InlineCopyUrl = ExcelFiles.InlineCopyUrl;
			DeleteUrl = ExcelFiles.DeleteUrl;

			// Call Row_Rendering event
			ExcelFiles.Row_Rendering();

			// Common render codes for all row types
			// ExcelFilesDescription

			ExcelFiles.ExcelFilesDescription.CellCssStyle = "width: 300px; white-space: nowrap;";
			// Styles and attribute sets are reset for every row, so values from the previous row
			// never carry over.
			ExcelFiles.ExcelFilesDescription.CellCssClass = "";
			ExcelFiles.ExcelFilesDescription.CellAttrs.Clear();
			ExcelFiles.ExcelFilesDescription.ViewAttrs.Clear();
			ExcelFiles.ExcelFilesDescription.EditAttrs.Clear();

			// ExcelFilesName
			ExcelFiles.ExcelFilesName.CellCssStyle = "width: 300px; white-space: nowrap;";
			ExcelFiles.ExcelFilesName.CellCssClass = "";
			ExcelFiles.ExcelFilesName.CellAttrs.Clear();
			ExcelFiles.ExcelFilesName.ViewAttrs.Clear();
			ExcelFiles.ExcelFilesName.EditAttrs.Clear();

			// ExcelFilesDate
			ExcelFiles.ExcelFilesDate.CellCssStyle = "width: 120px; white-space: nowrap;";
			ExcelFiles.ExcelFilesDate.CellCssClass = "";
			ExcelFiles.ExcelFilesDate.CellAttrs.Clear();
			ExcelFiles.ExcelFilesDate.ViewAttrs.Clear();
			ExcelFiles.ExcelFilesDate.EditAttrs.Clear();

			// ExcelFilesAdmin
			ExcelFiles.ExcelFilesAdmin.CellCssStyle = "width: 150px; white-space: nowrap;";
			ExcelFiles.ExcelFilesAdmin.CellCssClass = "";
			ExcelFiles.ExcelFilesAdmin.CellAttrs.Clear();
			ExcelFiles.ExcelFilesAdmin.ViewAttrs.Clear();
			ExcelFiles.ExcelFilesAdmin.EditAttrs.Clear();
			// Count rises for each non-aggregate row. The aggregate-init row resets it to 0 and
			// the aggregate row shows it, so three view rows show 3.
			if (ExcelFiles.RowType != XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT && ExcelFiles.RowType != XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATE) ExcelFiles.ExcelFilesDescription.Count++;

			// View row
			if (ExcelFiles.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW) { // View row

				// ExcelFilesDescription
				ExcelFiles.ExcelFilesDescription.ViewValue = ExcelFiles.ExcelFilesDescription.CurrentValue;
				// The description is shown trimmed.
				ExcelFiles.ExcelFilesDescription.ViewValue = Convert.ToString(ExcelFiles.ExcelFilesDescription.ViewValue).Trim();
				ExcelFiles.ExcelFilesDescription.CssStyle = "";
				ExcelFiles.ExcelFilesDescription.CssClass = "";
				ExcelFiles.ExcelFilesDescription.ViewCustomAttributes = "";

				// ExcelFilesName
				if (!System.Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.DbValue)) {
					// A null file name shows as "".
					ExcelFiles.ExcelFilesName.ViewValue = ExcelFiles.ExcelFilesName.Upload.DbValue;
				} else {
					ExcelFiles.ExcelFilesName.ViewValue = "";
				}
				// File names are shown in lower case.
				ExcelFiles.ExcelFilesName.ViewValue = Convert.ToString(ExcelFiles.ExcelFilesName.ViewValue).ToLower();
				ExcelFiles.ExcelFilesName.CssStyle = "";
				ExcelFiles.ExcelFilesName.CssClass = "";
				ExcelFiles.ExcelFilesName.ViewCustomAttributes = "";

				// ExcelFilesDate
				ExcelFiles.ExcelFilesDate.ViewValue = ExcelFiles.ExcelFilesDate.CurrentValue;
				ExcelFiles.ExcelFilesDate.ViewValue = ew_FormatDateTime(ExcelFiles.ExcelFilesDate.ViewValue, 7);
				ExcelFiles.ExcelFilesDate.CssStyle = "";
				ExcelFiles.ExcelFilesDate.CssClass = "";
				ExcelFiles.ExcelFilesDate.ViewCustomAttributes = "";

				// ExcelFilesAdmin
				if (ew_NotEmpty(ExcelFiles.ExcelFilesAdmin.CurrentValue)) {
					// Looks up the admin's name by AdminsID and falls back to the raw ID when no
					// row matches.
					sFilterWrk = "[AdminsID] = " + ew_AdjustSql(ExcelFiles.ExcelFilesAdmin.CurrentValue) + "";
				sSqlWrk = "SELECT [AdminsName] FROM [dbo].[Admins]";
					sWhereWrk = "";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						ExcelFiles.ExcelFilesAdmin.ViewValue = drWrk["AdminsName"];
					} else {
						ExcelFiles.ExcelFilesAdmin.ViewValue = ExcelFiles.ExcelFilesAdmin.CurrentValue;
					}
					// The temp reader is closed before the next row reuses the connection.
					Conn.CloseTempDataReader();
				} else {
					// An empty admin becomes DBNull; Convert.ToString turns it into "" before
					// upper-casing.
					ExcelFiles.ExcelFilesAdmin.ViewValue = DBNull.Value;
				}
				ExcelFiles.ExcelFilesAdmin.ViewValue = Convert.ToString(ExcelFiles.ExcelFilesAdmin.ViewValue).ToUpper();
				ExcelFiles.ExcelFilesAdmin.CssStyle = "";
				ExcelFiles.ExcelFilesAdmin.CssClass = "";
				ExcelFiles.ExcelFilesAdmin.ViewCustomAttributes = "";

				// View refer script
				// ExcelFilesDescription

				ExcelFiles.ExcelFilesDescription.HrefValue = "";
				ExcelFiles.ExcelFilesDescription.TooltipValue = "";

				// ExcelFilesName
				if (!System.Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.DbValue)) {
					// The link is the upload path plus the file name, taken from the lower-cased
					// view value or, when that is empty, the current value.
					ExcelFiles.ExcelFilesName.HrefValue = ew_UploadPathEx(false, ExcelFiles.ExcelFilesName.UploadPath) + ((ew_NotEmpty(ExcelFiles.ExcelFilesName.ViewValue)) ? Convert.ToString(ExcelFiles.ExcelFilesName.ViewValue) : Convert.ToString(ExcelFiles.ExcelFilesName.CurrentValue)); // Add prefix/suffix
					// Export output needs absolute links, because the file is opened away from
					// this site.
					if (ExcelFiles.Export != "") ExcelFiles.ExcelFilesName.HrefValue = ew_ConvertFullUrl(Convert.ToString(ExcelFiles.ExcelFilesName.HrefValue)); // Convert to full URL
				} else {
					ExcelFiles.ExcelFilesName.HrefValue = "";
				}
				ExcelFiles.ExcelFilesName.TooltipValue = "";

				// ExcelFilesDate
				ExcelFiles.ExcelFilesDate.HrefValue = "";
				ExcelFiles.ExcelFilesDate.TooltipValue = "";

				// ExcelFilesAdmin
				ExcelFiles.ExcelFilesAdmin.HrefValue = "";
				ExcelFiles.ExcelFilesAdmin.TooltipValue = "";

			// Search row
			}else if (ExcelFiles.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_SEARCH) { // Search row

				// ExcelFilesDescription
				ExcelFiles.ExcelFilesDescription.EditCustomAttributes = "";
				// Search inputs show the saved search values HTML-encoded.
				ExcelFiles.ExcelFilesDescription.EditValue = ew_HtmlEncode(ExcelFiles.ExcelFilesDescription.AdvancedSearch.SearchValue);

				// ExcelFilesName
				ExcelFiles.ExcelFilesName.EditCustomAttributes = "";
				if (!System.Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.DbValue)) {
					ExcelFiles.ExcelFilesName.EditValue = ExcelFiles.ExcelFilesName.Upload.DbValue;
				} else {
					ExcelFiles.ExcelFilesName.EditValue = "";
				}

				// ExcelFilesDate
				ExcelFiles.ExcelFilesDate.EditCustomAttributes = "";
				ExcelFiles.ExcelFilesDate.EditValue = ew_HtmlEncode(ExcelFiles.ExcelFilesDate.AdvancedSearch.SearchValue);
				ExcelFiles.ExcelFilesDate.EditCustomAttributes = "";
				// The date field also shows a second search value.
				ExcelFiles.ExcelFilesDate.EditValue2 = ew_HtmlEncode(ExcelFiles.ExcelFilesDate.AdvancedSearch.SearchValue2);

				// ExcelFilesAdmin
				ExcelFiles.ExcelFilesAdmin.EditCustomAttributes = "";
				// Only logged-in users who are not admins get the admin list; with no filter, it
				// holds every Admins row sorted by name.
				if (!Security.IsAdmin() && Security.IsLoggedIn()) { // Non system admin
				sFilterWrk = "";
				sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [dbo].[Admins]";
					sWhereWrk = "";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					ExcelFiles.ExcelFilesAdmin.EditValue = Conn.GetRows(sSqlWrk);
				}

			// Row Type = Aggregate Init
			} else if (ExcelFiles.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT) { // Initialize aggregate row
				// Starts the running count before the data rows.
				ExcelFiles.ExcelFilesDescription.Count = 0;

			// Row Type = Aggregate
			} else if (ExcelFiles.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATE) { // Aggregate row
				// Shows the counted rows in place of a description.
				ExcelFiles.ExcelFilesDescription.CurrentValue = ExcelFiles.ExcelFilesDescription.Count;
				ExcelFiles.ExcelFilesDescription.ViewValue = ExcelFiles.ExcelFilesDescription.CurrentValue;
				ExcelFiles.ExcelFilesDescription.ViewValue = Convert.ToString(ExcelFiles.ExcelFilesDescription.ViewValue).Trim();
				ExcelFiles.ExcelFilesDescription.CssStyle = "";
				ExcelFiles.ExcelFilesDescription.CssClass = "";
				ExcelFiles.ExcelFilesDescription.ViewCustomAttributes = "";
				ExcelFiles.ExcelFilesDescription.HrefValue = "";
			}
			// Every row type except aggregate-init ends with the Row_Rendered hook.
			if (ExcelFiles.RowType != XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT)
				ExcelFiles.Row_Rendered();
		}

		// Validate search
		public bool ValidateSearch()
		{	
			// Clears the error and always returns true, so Page_Main never sets a search error
			// message.
			ParentPage.gsSearchError = "";
			return true;
		}

		// Load advanced search from Session
		public void LoadAdvancedSearch()
		{
			// Reloads only the description value from session.
			ExcelFiles.ExcelFilesDescription.AdvancedSearch.SearchValue = ExcelFiles.GetAdvancedSearch("x_ExcelFilesDescription");
		}

		// Show link optionally based on User ID
		public bool ShowOptionLink()
		{
			// Logged-in users who are not admins see edit and delete links only for rows whose
			// ExcelFilesAdmin is a valid user ID for them.
			if (Security.IsLoggedIn() && !Security.IsAdmin() && !Security.IsValidUserID(ExcelFiles.ExcelFilesAdmin.CurrentValue))
				return false;
			return true;
		}
		public void WriteAuditTrailDummy(string typ)
		{
			string table = "ExcelFiles";
			// Local time as a 14-digit year-to-second stamp.
			string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
			string scrpt = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string curUser = System.Convert.ToString(CurrentUserID());
			string action = typ;
			// Writes a "log" entry with the caller's action text for table ExcelFiles; the last
			// three values are empty.
			ew_WriteAuditTrail("log", dt, scrpt, curUser, action, table, ew_CurrentUserIP(), "", "", "");
		}
		// Page Load event
		public void Page_Load() {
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

		// Form_CustomValidate event
		public bool Form_CustomValidate(ref string CustomError)
		{

			//Return error message in CustomError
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
