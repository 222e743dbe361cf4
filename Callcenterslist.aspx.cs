/*
 * Shows a paged, searchable, sortable list of the Callcenters table on an ASP.NET page. Page_Load
 * builds a cCallcenters_list, then runs Page_Init and Page_Main. Page_Init loads the user profile,
 * runs the security checks, which may redirect, and reads the export mode. Page_Main resolves
 * reset commands, search criteria and sort order, then stores the combined WHERE filter on the
 * table object. Recordset loading, start-record paging, row loading and per-row rendering read the
 * state Page_Main leaves behind: SessionWhere, StartRecordNumber and lDisplayRecs. Flash messages
 * are kept in a session key. Lookup queries share one temporary reader on Conn.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Odbc;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Callcenterslist : XTR7_CallcentermaskeCY
{

	 /// <summary>
	 /// Created anew on every Page_Load and disposed in Page_Unload, so none of its fields outlive
	 /// one request.
	 /// </summary>
	 public cCallcenters_list Callcenters_list; // Page instance

	 // Page_Load
	 protected void Page_Load(object sender, System.EventArgs e) {
		// The order matters: construction sets up the table objects and the connection, Page_Init
		// may redirect before any list work, and Page_Main runs last.
		Callcenters_list = new cCallcenters_list(this);
		Callcenters_list.Page_Init();
		// Buffering lets Page_Terminate's Response.Clear discard output already written before a
		// redirect. No-cache stops the browser from showing a stale copy of the list.
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		Callcenters_list.Page_Main();
	 } // Page_Load

	 // Page_Unload
	 protected void Page_Unload(object sender, System.EventArgs e) {
		// The field is still null if construction inside Page_Load threw, so Dispose is only
		// called on an instance that exists.
		if (Callcenters_list != null)
			Callcenters_list.Dispose();
	 } // Page_Unload

	// Page class for Callcenters
	public class cCallcenters_list : XTR7_CallcentermaskeCY.XTR7Page, IDisposable
	{

		/// <summary>
		/// These are scratch fields reused across calls. RenderRow builds lookup SQL in sSqlWrk,
		/// sWhereWrk and sFilterWrk and reads it through drWrk, and RenderListOptionsExt overwrites
		/// sSqlWrk. Their values only mean something inside the call that set them.
		/// </summary>
		ArrayList RsWrk;
		System.Data.Common.DbDataReader drWrk;
		string sSqlWrk;
		string sWhereWrk;
		string sFilterWrk;
		string[] arwrk;
		ArrayList alwrk;
		OrderedDictionary odwrk;
		string[] armultiwrk;

		// -----------------------
		// Class Variables
		// 
		public int lDisplayRecs;
		/// <summary>
		/// Paging state. lStartRec is 1-based. lDisplayRecs is -1 for "all records". lTotalRecs
		/// stays -1 until LoadRecordset counts rows.
		/// </summary>
		public int lStartRec;
		public int lStopRec;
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
		/// <summary>
		/// Set by RestoreSearchParms. It is true when no x_ search parameter came in the query
		/// string, so criteria were restored from session, and Page_Main then keeps the stored
		/// start position.
		/// </summary>
		public bool RestoreSearch;
		public int x_ewPriv;
		public cNumericPager Pager;

		// Debug message
		public new string DebugMsg {
			get {
				// The getter wraps in a paragraph only when something is stored. The setter joins
				// entries with "<br />". For example, setting "a" and then "b" stores "a<br />b",
				// and reading gives "<p>a<br />b</p>".
				return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg; }
			set {
				if (m_DebugMsg != "") {
					m_DebugMsg += "<br />" + value;
				} else {
					m_DebugMsg = value;
				}
			}
		}

		// Message
		public new string Message {
			// Kept in session so a message set before a redirect, such as NoPermission in
			// Page_Init, is still there on the next page.
			get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
			set {
				// A new value is appended only when it differs from the whole stored string. "X"
				// then "Y" gives "X<br>Y". Setting "Y" again compares against "X<br>Y", so it is
				// appended a second time.
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
					if (! ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) // Add
						ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
				} else { // Set
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		/// <summary>
		/// Reads the session message, lets the Message_Showing hook change it, and writes it only
		/// if non-empty. It then blanks the session key, so each message is shown once.
		/// </summary>
		public void ShowMessage()
		{
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "") // Message in Session, display
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			ew_Session["CallcentermaskeCY_Message"] = ""; // clear message
		}

		// Page URL
		public string PageUrl {
			get {
				// The URL always ends in "?" or "&", so callers can append "name=value" directly.
				// For example, the constructor adds "export=print".
				string sUrl = ew_CurrentPage() + "?";
				if (Callcenters.UseTokenInUrl)
					sUrl += "t=" + Callcenters.TableVar + "&"; // Add page token
				return sUrl;
			}
		}

		// Validate page request
		public bool IsPageRequest()
		{
			// Without URL tokens every request counts as belonging to this page. With tokens, the
			// posted form's "t" is checked first, and a query-string "t", when present, overrides
			// that result. If neither is present, the result is false.
			if (Callcenters.UseTokenInUrl) {
				bool bResult = false;
				if (ObjForm != null)
					bResult = (Callcenters.TableVar == ObjForm.GetValue("t"));
				if (ew_Get("t") != "")
					bResult = (Callcenters.TableVar == ew_Get("t"));
				return bResult;
			}
			return true;
		}

		// ASP.NET page object
		public Callcenterslist AspNetPage {
			// m_ParentPage is set in the constructor to the hosting Callcenterslist page, so this
			// cast relies on that constructor argument.
			get { return (Callcenterslist)m_ParentPage; }
		}

		// Callcenters
		public cCallcenters Callcenters {
			// The table objects are stored on the parent page, so the constructor's assignments
			// land there and other code reaching ParentPage sees the same instances.
			get { return ParentPage.Callcenters; }
			set { ParentPage.Callcenters = value; }
		}

		// Admins
		public cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}

		// -----------------------
		// Page URLs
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
		// Page Class constructor
		// 
		public cCallcenters_list(XTR7_CallcentermaskeCY APage) {
			// Identity fields are set before cLanguage is created, because it receives this
			// instance. Callcenters must be assigned before PageUrl is read for the export URLs,
			// since PageUrl consults Callcenters.UseTokenInUrl.
			m_ParentPage = APage;
			m_Page = this; // Initialize current Page
			m_PageID = "list";
			m_PageObjName = "Callcenters_list";
			m_PageObjTypeName = "cCallcenters_list";
			Language = new cLanguage(this);
			m_TableName = "Callcenters";

			// Initialize class instances
			Callcenters = new cCallcenters(this);
			Admins = new cAdmins(this);

			// Export options
			ExportPrintUrl = PageUrl + "export=print";
			ExportExcelUrl = PageUrl + "export=excel";
			ExportWordUrl = PageUrl + "export=word";
			ExportHtmlUrl = PageUrl + "export=html";
			ExportXmlUrl = PageUrl + "export=xml";
			ExportCsvUrl = PageUrl + "export=csv";

			// Table object (Callcenters)
			AddUrl = Callcenters.AddUrl;
			InlineAddUrl = PageUrl + "a=add";
			GridAddUrl = PageUrl + "a=gridadd";
			GridEditUrl = PageUrl + "a=gridedit";
			MultiDeleteUrl = "Callcentersdelete.aspx";
			MultiUpdateUrl = "Callcentersupdate.aspx";

			// Generate connection
			Conn = new cConnection();

			// List options
			ListOptions = new cListOptions();
		}

		// 
		// Page_Init
		// 
		public void Page_Init()
		{
			// The profile is rebuilt from a string kept in session and is checked against the
			// session ID further down.
			UserProfile = new cUserProfile(this);
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			// Page_Terminate with a URL calls Response.Redirect(string), which ends the response.
			// The checks after a redirecting call therefore do not run for that request.
			if (Security.IsPasswordExpired()) {
				Page_Terminate("changepwd.aspx");
			}
			// An automatic login is tried before the second login check, so only users it cannot
			// sign in are sent to login.aspx.
			if (! Security.IsLoggedIn()) Security.AutoLogin();
			if (! Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			// Permissions for this table are loaded between the two hook calls. Without list
			// permission, the current URL is saved and the user is sent to login.aspx.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(this.TableName);
			Security.TablePermission_Loaded();
			if (! Security.CanList) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx"); // Return to login page
			}
			// A user ID is loaded only for logged-in users. A logged-in user whose ID comes back
			// empty gets the NoPermission message stored in session, then is redirected.
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission");
				Page_Terminate("login.aspx");
			}

			// Validate User Profile
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				if (! Security.IsSysAdmin()) UserProfile.SaveProfileToDatabase(CurrentUserName());
			} else {
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Get export parameters
			if (ew_Get("export") != "") {
				Callcenters.Export = ew_Get("export");
			} else if (ew_Post("exporttype") != "") {
				Callcenters.Export = ew_Post("exporttype");
			} else {
				Callcenters.ExportReturnUrl = ew_CurrentUrl();
			}
			// The export type and file name are copied to the parent page's globals so code
			// outside this class can see them.
			ParentPage.gsExport = Callcenters.Export;
			ParentPage.gsExportFile = Callcenters.TableVar;

			// Page Load event
			ParentPage.Page_Loading();
			Page_Load();
		}

		// 
		// Dispose
		// 
		public void Dispose()
		{
			// Releases resources by running Page_Terminate with an empty URL, which cleans up
			// without redirecting.
			Page_Terminate("");
		}

		// 
		// Page_Terminate
		// 
		public new void Page_Terminate(string url)
		{
			// Hooks run first, then the connection and table objects are disposed and references
			// cleared. The redirect comes last, using the URL as possibly changed by
			// Page_Redirecting.
			Page_Unload();

			// Global Page Unloaded event (in ELDERIX)
			ParentPage.Page_Unloaded();

			// Close Connection
			Conn.Dispose();

			// Clean up Object
			Security = null;
			Callcenters.Dispose();
			Admins.Dispose();
			ListOptions = null;
			ObjForm = null;
			string sUrl = url;
			Page_Redirecting(ref sUrl);

			// Return for custom Page_Terminate
			if (sUrl != "") {
				// Clearing the buffered response first means only the redirect reaches the client.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sUrl);
			} 
		}

		// Page main
		public void Page_Main()
		{
			// -1 is the "display all" default, and it is replaced below by the table's
			// RecordsPerPage when that is -1 or positive.
			lDisplayRecs = -1;
			lRecRange = 10;
			lRecCnt = 0;
			string sFilter, sSrchAdvanced, sSrchBasic;
			sSrchAdvanced = "";
			sSrchBasic = "";
			sSrchWhere = "";
			sDbMasterFilter = "";
			sDbDetailFilter = "";
			// On a valid request the order matters. ResetCmd clears session search and sort state
			// first. LoadSearchValues reads criteria from the query string, and RestoreSearchParms
			// falls back to session values only when the query string had none.
			// AdvancedSearchWhere, which runs only when no search error was recorded, builds the
			// SQL and saves the criteria back to session. When the request is not valid, all of
			// this is skipped and only the stored session state is used.
			if (IsPageRequest()) { // Validate request

				// Reset command
				ResetCmd();

				// Set up list options
				SetupListOptions();

				// Get search values
				LoadSearchValues();

				// Validate search
				if (! ValidateSearch()) {
					// ValidateSearch clears gsSearchError and returns true, so this message is set
					// only if that method is changed to fail.
					Message = ParentPage.gsSearchError;
				}

				// Restore search parms from Session
				RestoreSearchParms();

				// Call Recordset SearchValidated event
				Callcenters.Recordset_SearchValidated();

				// Set Up Sorting Order
				SetUpSortOrder();

				// Get search criteria for advanced search
				if (ParentPage.gsSearchError == "")
					sSrchAdvanced = AdvancedSearchWhere();
				SetUpSortOrder();
			}

			// Restore display records
			if (Callcenters.RecordsPerPage == -1 || Callcenters.RecordsPerPage > 0)
				lDisplayRecs = Callcenters.RecordsPerPage; // Restore from Session
			else
				lDisplayRecs = -1; // Display all records

			// Load Sorting Order
			LoadSortOrder();

			// Build search criteria
			if (sSrchAdvanced != "") {
				// sSrchWhere starts empty, so an advanced clause such as "(A)" becomes the whole
				// clause. A later non-empty part is joined as "((A)) AND ((B))".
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

			// Call Recordset_Searching event
			Callcenters.Recordset_Searching(ref sSrchWhere);

			// Save search criteria
			if (sSrchWhere != "") {
				// When a new search clause exists without an advanced part, the stored advanced
				// values are blanked. A fresh search moves back to record 1, but a search restored
				// from session keeps its page.
				if (sSrchAdvanced == "")
					this.ResetAdvancedSearchParms();
				Callcenters.SearchWhere = sSrchWhere;

				// Reset start position
				if (!this.RestoreSearch) {
					lStartRec = 1;
					Callcenters.StartRecordNumber = lStartRec;
				}
			} else {
				// With no new criteria, the previously stored clause is reused, so the last search
				// persists across requests until it is reset.
				sSrchWhere = Callcenters.SearchWhere;
			}

			// Build filter
			sFilter = "";
			// "(0=1)" matches no rows. For example, without list permission and a search "(S)",
			// the filter becomes "((0=1)) AND ((S))".
			if (! Security.CanList)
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

			// Set up filter in Session
			Callcenters.SessionWhere = sFilter;
			// The combined filter is kept in SessionWhere. CurrentFilter is emptied, and
			// LoadRecordset later passes it by reference to the Recordset_Selecting hook.
			Callcenters.CurrentFilter = "";
		}

		// Load result set
		public OdbcDataReader LoadRecordset()
		{

			// Call Recordset Selecting event
			Callcenters.Recordset_Selecting(ref Callcenters.CurrentFilter);
			// The count query runs first. Any exception from it is swallowed and leaves lTotalRecs
			// at -1.
			string sSelect = Callcenters.ListSQL;
			lTotalRecs = -1;
			try {
				string sSelectCount = Callcenters.SelectCountSQL;
				lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sSelectCount));
			} catch { }

			// Load recordset
			OdbcDataReader dtRs = Conn.GetDataReader(sSelect);
			// A forward-only reader cannot rewind, so when the count is unknown the rows are
			// counted by reading to the end, and a second reader is opened for the caller. For
			// example, with a failed count and 3 rows, lTotalRecs becomes 3 and a fresh unread
			// reader is returned. If the reader has no rows, lTotalRecs stays -1.
			if (lTotalRecs < 0 && (dtRs != null && dtRs.HasRows)) {
				lTotalRecs = 0;
				while (dtRs.Read()) {
					lTotalRecs++;
				}
				dtRs.Close();
				dtRs = Conn.GetDataReader(sSelect);
			}
			// The open reader goes to the hook and then to the caller, which is left to close it.
			Callcenters.Recordset_Selected(dtRs);
			return dtRs;
		}

		// Load row based on key values
		public bool LoadRow()
		{
			// Loads the single row matched by the table's key filter. It overwrites CurrentFilter
			// with that filter.
			string sFilter;
			OdbcDataReader dr = null;
			sFilter = Callcenters.KeyFilter;

			// Call Row Selecting event
			Callcenters.Row_Selecting(ref sFilter);

			// Load SQL based on filter
			Callcenters.CurrentFilter = sFilter;
			string sSql = Callcenters.SQL;
			try {
				dr = Conn.GetTempDataReader(sSql);
				// The test is true exactly when Read found a row. Any exception also returns
				// false, and the temporary reader is closed in finally on every path.
				if (! dr.Read() == false) {
					LoadRowValues(ref dr); // Load row values
					Callcenters.Row_Selected(dr); // Call Row Selected event
					return true;
				} else {
					return false;
				}
			} catch {
				return false;
			} finally {
				Conn.CloseTempDataReader();
			}
		}

		// Load row values from record
		public void LoadRowValues(ref OdbcDataReader RsRow)
		{
			// Columns are read by name, so an absent column makes the reader's indexer throw.
			// Active is normalized to the strings "1" and "0", which RenderRow compares against.
			Callcenters.CallcentersID.DbValue = RsRow["CallcentersID"];
			Callcenters.CallcentersActive.DbValue = (ew_ConvertToBool(RsRow["CallcentersActive"]) ? "1" : "0");
			Callcenters.CallcentersParentID.DbValue = RsRow["CallcentersParentID"];
			Callcenters.CallcentersCode.DbValue = RsRow["CallcentersCode"];
			Callcenters.CallcentersName.DbValue = RsRow["CallcentersName"];
			Callcenters.CallcentersDate.DbValue = RsRow["CallcentersDate"];
			Callcenters.CallcentersPerson.DbValue = RsRow["CallcentersPerson"];
			Callcenters.CallcentersPhone.DbValue = RsRow["CallcentersPhone"];
			Callcenters.CallcentersEmail.DbValue = RsRow["CallcentersEmail"];
			Callcenters.CallcentersAddress.DbValue = RsRow["CallcentersAddress"];
			Callcenters.CallcentersBank.DbValue = RsRow["CallcentersBank"];
			Callcenters.CallcentersBankCode.DbValue = RsRow["CallcentersBankCode"];
			Callcenters.CallcentersAccount.DbValue = RsRow["CallcentersAccount"];
			Callcenters.CallcentersAdmin.DbValue = RsRow["CallcentersAdmin"];
		}

		// Render row values based on field settings
		public void RenderRow()
		{

			// Call Row_Rendering event
			ViewUrl = Callcenters.ViewUrl;
			// Per-row URLs are captured before Row_Rendering. RenderListOptions reads ViewUrl and
			// EditUrl, so RenderRow must run for a row before its options are rendered.
			EditUrl = Callcenters.EditUrl;
			InlineEditUrl = Callcenters.InlineEditUrl;
			CopyUrl = Callcenters.CopyUrl;
			InlineCopyUrl = Callcenters.InlineCopyUrl;
			DeleteUrl = Callcenters.DeleteUrl;
			Callcenters.Row_Rendering();

			// Common render codes for all row types
			// CallcentersID

			Callcenters.CallcentersID.CellCssStyle = "white-space: nowrap;";
			Callcenters.CallcentersID.CellCssClass = "";
			Callcenters.CallcentersID.CellAttrs.Clear(); // Clear cell attributes
			Callcenters.CallcentersID.ViewAttrs.Clear(); // Clear view attributes
			Callcenters.CallcentersID.EditAttrs.Clear(); // Clear edit attributes

			// CallcentersActive
			Callcenters.CallcentersActive.CellCssStyle = "white-space: nowrap;";
			Callcenters.CallcentersActive.CellCssClass = "";
			Callcenters.CallcentersActive.CellAttrs.Clear(); // Clear cell attributes
			Callcenters.CallcentersActive.ViewAttrs.Clear(); // Clear view attributes
			Callcenters.CallcentersActive.EditAttrs.Clear(); // Clear edit attributes

			// CallcentersParentID
			Callcenters.CallcentersParentID.CellCssStyle = "width: 100px; white-space: nowrap;";
			Callcenters.CallcentersParentID.CellCssClass = "";
			Callcenters.CallcentersParentID.CellAttrs.Clear(); // Clear cell attributes
			Callcenters.CallcentersParentID.ViewAttrs.Clear(); // Clear view attributes
			Callcenters.CallcentersParentID.EditAttrs.Clear(); // Clear edit attributes

			// CallcentersCode
			Callcenters.CallcentersCode.CellCssStyle = "width: 100px; white-space: nowrap;";
			Callcenters.CallcentersCode.CellCssClass = "";
			Callcenters.CallcentersCode.CellAttrs.Clear(); // Clear cell attributes
			Callcenters.CallcentersCode.ViewAttrs.Clear(); // Clear view attributes
			Callcenters.CallcentersCode.EditAttrs.Clear(); // Clear edit attributes

			// CallcentersName
			Callcenters.CallcentersName.CellCssStyle = "width: 100px; white-space: nowrap;";
			Callcenters.CallcentersName.CellCssClass = "";
			Callcenters.CallcentersName.CellAttrs.Clear(); // Clear cell attributes
			Callcenters.CallcentersName.ViewAttrs.Clear(); // Clear view attributes
			Callcenters.CallcentersName.EditAttrs.Clear(); // Clear edit attributes

			// CallcentersDate
			Callcenters.CallcentersDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			Callcenters.CallcentersDate.CellCssClass = "";
			Callcenters.CallcentersDate.CellAttrs.Clear(); // Clear cell attributes
			Callcenters.CallcentersDate.ViewAttrs.Clear(); // Clear view attributes
			Callcenters.CallcentersDate.EditAttrs.Clear(); // Clear edit attributes

			// CallcentersPerson
			Callcenters.CallcentersPerson.CellCssStyle = "width: 100px; white-space: nowrap;";
			Callcenters.CallcentersPerson.CellCssClass = "";
			Callcenters.CallcentersPerson.CellAttrs.Clear(); // Clear cell attributes
			Callcenters.CallcentersPerson.ViewAttrs.Clear(); // Clear view attributes
			Callcenters.CallcentersPerson.EditAttrs.Clear(); // Clear edit attributes

			// CallcentersPhone
			Callcenters.CallcentersPhone.CellCssStyle = "width: 100px; white-space: nowrap;";
			Callcenters.CallcentersPhone.CellCssClass = "";
			Callcenters.CallcentersPhone.CellAttrs.Clear(); // Clear cell attributes
			Callcenters.CallcentersPhone.ViewAttrs.Clear(); // Clear view attributes
			Callcenters.CallcentersPhone.EditAttrs.Clear(); // Clear edit attributes

			// CallcentersEmail
			Callcenters.CallcentersEmail.CellCssStyle = "width: 100px; white-space: nowrap;";
			Callcenters.CallcentersEmail.CellCssClass = "";
			Callcenters.CallcentersEmail.CellAttrs.Clear(); // Clear cell attributes
			Callcenters.CallcentersEmail.ViewAttrs.Clear(); // Clear view attributes
			Callcenters.CallcentersEmail.EditAttrs.Clear(); // Clear edit attributes

			// CallcentersAddress
			Callcenters.CallcentersAddress.CellCssStyle = "width: 100px; white-space: nowrap;";
			Callcenters.CallcentersAddress.CellCssClass = "";
			Callcenters.CallcentersAddress.CellAttrs.Clear(); // Clear cell attributes
			Callcenters.CallcentersAddress.ViewAttrs.Clear(); // Clear view attributes
			Callcenters.CallcentersAddress.EditAttrs.Clear(); // Clear edit attributes

			// CallcentersBank
			Callcenters.CallcentersBank.CellCssStyle = "width: 100px; white-space: nowrap;";
			Callcenters.CallcentersBank.CellCssClass = "";
			Callcenters.CallcentersBank.CellAttrs.Clear(); // Clear cell attributes
			Callcenters.CallcentersBank.ViewAttrs.Clear(); // Clear view attributes
			Callcenters.CallcentersBank.EditAttrs.Clear(); // Clear edit attributes

			// CallcentersBankCode
			Callcenters.CallcentersBankCode.CellCssStyle = "width: 100px; white-space: nowrap;";
			Callcenters.CallcentersBankCode.CellCssClass = "";
			Callcenters.CallcentersBankCode.CellAttrs.Clear(); // Clear cell attributes
			Callcenters.CallcentersBankCode.ViewAttrs.Clear(); // Clear view attributes
			Callcenters.CallcentersBankCode.EditAttrs.Clear(); // Clear edit attributes

			// CallcentersAccount
			Callcenters.CallcentersAccount.CellCssStyle = "width: 100px; white-space: nowrap;";
			Callcenters.CallcentersAccount.CellCssClass = "";
			Callcenters.CallcentersAccount.CellAttrs.Clear(); // Clear cell attributes
			Callcenters.CallcentersAccount.ViewAttrs.Clear(); // Clear view attributes
			Callcenters.CallcentersAccount.EditAttrs.Clear(); // Clear edit attributes

			// CallcentersAdmin
			Callcenters.CallcentersAdmin.CellCssStyle = "width: 100px; white-space: nowrap;";
			Callcenters.CallcentersAdmin.CellCssClass = "";
			Callcenters.CallcentersAdmin.CellAttrs.Clear(); // Clear cell attributes
			Callcenters.CallcentersAdmin.ViewAttrs.Clear(); // Clear view attributes
			Callcenters.CallcentersAdmin.EditAttrs.Clear(); // Clear edit attributes

			//
			//  View  Row
			//

			if (Callcenters.RowType == EW_ROWTYPE_VIEW) { // View row
						// CallcentersID
						Callcenters.CallcentersID.ViewValue = Callcenters.CallcentersID.CurrentValue;
						Callcenters.CallcentersID.CssStyle = "";
						Callcenters.CallcentersID.CssClass = "";
						Callcenters.CallcentersID.ViewCustomAttributes = "";

						// CallcentersActive
						if (Convert.ToString(Callcenters.CallcentersActive.CurrentValue) == "1") {
							Callcenters.CallcentersActive.ViewValue = "+";
						} else {
							Callcenters.CallcentersActive.ViewValue = "-";
						}
						Callcenters.CallcentersActive.CssStyle = "font-weight:bold;text-align:center;";
						Callcenters.CallcentersActive.CssClass = "";
						Callcenters.CallcentersActive.ViewCustomAttributes = "";

						// CallcentersParentID
						if (ew_NotEmpty(Callcenters.CallcentersParentID.CurrentValue)) {
							// Looks up the parent's name. For a parent ID of 5, the query is
							// "SELECT [CallcentersName] FROM [dbo].[Callcenters] WHERE
							// ([CallcentersParentID] < 2 OR [CallcentersID] = 1) AND
							// ([CallcentersID] = 5) ORDER BY [CallcentersName] Asc", with the
							// value passed through ew_AdjustSql.
							sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(Callcenters.CallcentersParentID.CurrentValue) + "";
							sSqlWrk = "SELECT [CallcentersName] FROM [dbo].[Callcenters]";
							sWhereWrk = "";
							if (sWhereWrk != "") sWhereWrk += " AND ";
							sWhereWrk += "([CallcentersParentID] < 2 OR [CallcentersID] = 1)";
							if (sFilterWrk != "") {
								if (sWhereWrk != "") sWhereWrk += " AND ";
								sWhereWrk += "(" + sFilterWrk + ")";
							}
							if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
							sSqlWrk += " ORDER BY [CallcentersName] Asc";
							drWrk = Conn.GetTempDataReader(sSqlWrk);
							// The first matching name is shown. If no row matches the
							// restrictions, the raw ID is shown instead. The shared temporary
							// reader is closed before the next lookup opens it.
							if (drWrk.Read()) {
								Callcenters.CallcentersParentID.ViewValue = drWrk["CallcentersName"];
							} else {
								Callcenters.CallcentersParentID.ViewValue = Callcenters.CallcentersParentID.CurrentValue;
							}
							Conn.CloseTempDataReader();
						} else {
							Callcenters.CallcentersParentID.ViewValue = System.DBNull.Value;
						}
						// An empty parent gives DBNull, which Convert.ToString turns into an empty
						// string before upper-casing.
						Callcenters.CallcentersParentID.ViewValue = Convert.ToString(Callcenters.CallcentersParentID.ViewValue).ToUpper();
						Callcenters.CallcentersParentID.CssStyle = "";
						Callcenters.CallcentersParentID.CssClass = "";
						Callcenters.CallcentersParentID.ViewCustomAttributes = "";

						// CallcentersCode
						Callcenters.CallcentersCode.ViewValue = Callcenters.CallcentersCode.CurrentValue;
						// Code, Name, Person and Bank are shown upper-cased. Phone, Address,
						// BankCode and Account are trimmed. Email is lower-cased.
						Callcenters.CallcentersCode.ViewValue = Convert.ToString(Callcenters.CallcentersCode.ViewValue).ToUpper();
						Callcenters.CallcentersCode.CssStyle = "";
						Callcenters.CallcentersCode.CssClass = "";
						Callcenters.CallcentersCode.ViewCustomAttributes = "";

						// CallcentersName
						Callcenters.CallcentersName.ViewValue = Callcenters.CallcentersName.CurrentValue;
						Callcenters.CallcentersName.ViewValue = Convert.ToString(Callcenters.CallcentersName.ViewValue).ToUpper();
						Callcenters.CallcentersName.CssStyle = "font-weight:bold;";
						Callcenters.CallcentersName.CssClass = "";
						Callcenters.CallcentersName.ViewCustomAttributes = "";

						// CallcentersDate
						Callcenters.CallcentersDate.ViewValue = Callcenters.CallcentersDate.CurrentValue;
						// The date is formatted for display by ew_FormatDateTime with format code
						// 7.
						Callcenters.CallcentersDate.ViewValue = ew_FormatDateTime(Callcenters.CallcentersDate.ViewValue, 7);
						Callcenters.CallcentersDate.CssStyle = "";
						Callcenters.CallcentersDate.CssClass = "";
						Callcenters.CallcentersDate.ViewCustomAttributes = "";

						// CallcentersPerson
						Callcenters.CallcentersPerson.ViewValue = Callcenters.CallcentersPerson.CurrentValue;
						Callcenters.CallcentersPerson.ViewValue = Convert.ToString(Callcenters.CallcentersPerson.ViewValue).ToUpper();
						Callcenters.CallcentersPerson.CssStyle = "";
						Callcenters.CallcentersPerson.CssClass = "";
						Callcenters.CallcentersPerson.ViewCustomAttributes = "";

						// CallcentersPhone
						Callcenters.CallcentersPhone.ViewValue = Callcenters.CallcentersPhone.CurrentValue;
						Callcenters.CallcentersPhone.ViewValue = Convert.ToString(Callcenters.CallcentersPhone.ViewValue).Trim();
						Callcenters.CallcentersPhone.CssStyle = "";
						Callcenters.CallcentersPhone.CssClass = "";
						Callcenters.CallcentersPhone.ViewCustomAttributes = "";

						// CallcentersEmail
						Callcenters.CallcentersEmail.ViewValue = Callcenters.CallcentersEmail.CurrentValue;
						Callcenters.CallcentersEmail.ViewValue = Convert.ToString(Callcenters.CallcentersEmail.ViewValue).ToLower();
						Callcenters.CallcentersEmail.CssStyle = "";
						Callcenters.CallcentersEmail.CssClass = "";
						Callcenters.CallcentersEmail.ViewCustomAttributes = "";

						// CallcentersAddress
						Callcenters.CallcentersAddress.ViewValue = Callcenters.CallcentersAddress.CurrentValue;
						Callcenters.CallcentersAddress.ViewValue = Convert.ToString(Callcenters.CallcentersAddress.ViewValue).Trim();
						Callcenters.CallcentersAddress.CssStyle = "";
						Callcenters.CallcentersAddress.CssClass = "";
						Callcenters.CallcentersAddress.ViewCustomAttributes = "";

						// CallcentersBank
						Callcenters.CallcentersBank.ViewValue = Callcenters.CallcentersBank.CurrentValue;
						Callcenters.CallcentersBank.ViewValue = Convert.ToString(Callcenters.CallcentersBank.ViewValue).ToUpper();
						Callcenters.CallcentersBank.CssStyle = "";
						Callcenters.CallcentersBank.CssClass = "";
						Callcenters.CallcentersBank.ViewCustomAttributes = "";

						// CallcentersBankCode
						Callcenters.CallcentersBankCode.ViewValue = Callcenters.CallcentersBankCode.CurrentValue;
						Callcenters.CallcentersBankCode.ViewValue = Convert.ToString(Callcenters.CallcentersBankCode.ViewValue).Trim();
						Callcenters.CallcentersBankCode.CssStyle = "";
						Callcenters.CallcentersBankCode.CssClass = "";
						Callcenters.CallcentersBankCode.ViewCustomAttributes = "";

						// CallcentersAccount
						Callcenters.CallcentersAccount.ViewValue = Callcenters.CallcentersAccount.CurrentValue;
						Callcenters.CallcentersAccount.ViewValue = Convert.ToString(Callcenters.CallcentersAccount.ViewValue).Trim();
						Callcenters.CallcentersAccount.CssStyle = "";
						Callcenters.CallcentersAccount.CssClass = "";
						Callcenters.CallcentersAccount.ViewCustomAttributes = "";

						// CallcentersAdmin
						if (ew_NotEmpty(Callcenters.CallcentersAdmin.CurrentValue)) {
							// Admin lookup scope depends on the user level. Level "-1" sees all
							// admins below level 2 except ID 0. Any other user with ID 12 gets
							// "([AdminsLevel] = 1 AND ([AdminsParentID] = 12 OR [AdminsID] =
							// 12))". An admin outside that scope is shown as the raw ID.
							sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Callcenters.CallcentersAdmin.CurrentValue) + "";
							sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
							sWhereWrk = "";
							if (sWhereWrk != "") sWhereWrk += " AND ";
							sWhereWrk += (ew_SameStr(CurrentUserLevel(), "-1") ? "([AdminsLevel] < 2 AND [AdminsID] <> 0)" : "([AdminsLevel] = 1 AND ([AdminsParentID] = " + CurrentUserID() + " OR [AdminsID] = " + CurrentUserID() + "))");
							if (sFilterWrk != "") {
								if (sWhereWrk != "") sWhereWrk += " AND ";
								sWhereWrk += "(" + sFilterWrk + ")";
							}
							if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
							sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
							drWrk = Conn.GetTempDataReader(sSqlWrk);
							if (drWrk.Read()) {
								Callcenters.CallcentersAdmin.ViewValue = drWrk["AdminsName"];
							} else {
								Callcenters.CallcentersAdmin.ViewValue = Callcenters.CallcentersAdmin.CurrentValue;
							}
							Conn.CloseTempDataReader();
						} else {
							Callcenters.CallcentersAdmin.ViewValue = System.DBNull.Value;
						}
						Callcenters.CallcentersAdmin.ViewValue = Convert.ToString(Callcenters.CallcentersAdmin.ViewValue).ToUpper();
						Callcenters.CallcentersAdmin.CssStyle = "";
						Callcenters.CallcentersAdmin.CssClass = "";
						Callcenters.CallcentersAdmin.ViewCustomAttributes = "";

						// CallcentersID
						Callcenters.CallcentersID.HrefValue = "";
						Callcenters.CallcentersID.TooltipValue = "";

						// CallcentersActive
						Callcenters.CallcentersActive.HrefValue = "";
						Callcenters.CallcentersActive.TooltipValue = "";

						// CallcentersParentID
						Callcenters.CallcentersParentID.HrefValue = "";
						Callcenters.CallcentersParentID.TooltipValue = "";

						// CallcentersCode
						Callcenters.CallcentersCode.HrefValue = "";
						Callcenters.CallcentersCode.TooltipValue = "";

						// CallcentersName
						if (!Convert.IsDBNull(Callcenters.CallcentersID.CurrentValue)) {
							Callcenters.CallcentersName.HrefValue = ew_NotEmpty(Callcenters.CallcentersID.ViewValue) ? Convert.ToString(Callcenters.CallcentersID.ViewValue) : Convert.ToString(Callcenters.CallcentersID.CurrentValue);
							if (Callcenters.Export != "")
								Callcenters.CallcentersName.HrefValue = ew_ConvertFullUrl(Convert.ToString(Callcenters.CallcentersName.HrefValue));
						} else {
							Callcenters.CallcentersName.HrefValue = "";
						}
						Callcenters.CallcentersName.TooltipValue = "";

						// CallcentersDate
						Callcenters.CallcentersDate.HrefValue = "";
						Callcenters.CallcentersDate.TooltipValue = "";

						// CallcentersPerson
						Callcenters.CallcentersPerson.HrefValue = "";
						Callcenters.CallcentersPerson.TooltipValue = "";

						// CallcentersPhone
						Callcenters.CallcentersPhone.HrefValue = "";
						Callcenters.CallcentersPhone.TooltipValue = "";

						// CallcentersEmail
						Callcenters.CallcentersEmail.HrefValue = "";
						Callcenters.CallcentersEmail.TooltipValue = "";

						// CallcentersAddress
						Callcenters.CallcentersAddress.HrefValue = "";
						Callcenters.CallcentersAddress.TooltipValue = "";

						// CallcentersBank
						Callcenters.CallcentersBank.HrefValue = "";
						Callcenters.CallcentersBank.TooltipValue = "";

						// CallcentersBankCode
						Callcenters.CallcentersBankCode.HrefValue = "";
						Callcenters.CallcentersBankCode.TooltipValue = "";

						// CallcentersAccount
						Callcenters.CallcentersAccount.HrefValue = "";
						Callcenters.CallcentersAccount.TooltipValue = "";

						// CallcentersAdmin
						Callcenters.CallcentersAdmin.HrefValue = "";
						Callcenters.CallcentersAdmin.TooltipValue = "";

			} else if (Callcenters.RowType == EW_ROWTYPE_SEARCH) { // Search row
						// CallcentersID
						Callcenters.CallcentersID.EditCustomAttributes = "";
						Callcenters.CallcentersID.EditValue = ew_HtmlEncode(Callcenters.CallcentersID.AdvancedSearch.SearchValue);

						// CallcentersActive
						Callcenters.CallcentersActive.EditCustomAttributes = "";
						// Each option is an OrderedDictionary whose key "0" is the value and key
						// "1" is the label: "1" shows "+" and "0" shows "-".
						alwrk = new ArrayList();
						odwrk = new OrderedDictionary();
						odwrk.Add("0", "1");
						odwrk.Add("1", "+");
						alwrk.Add(odwrk);
						odwrk = new OrderedDictionary();
						odwrk.Add("0", "0");
						odwrk.Add("1", "-");
						alwrk.Add(odwrk);
						Callcenters.CallcentersActive.EditValue = alwrk;

						// CallcentersParentID
						Callcenters.CallcentersParentID.EditCustomAttributes = "";
						sFilterWrk = "";
						// Parent options are centers with ParentID below 2, narrowed by
						// AddUserIDFilter. The extra '' columns fill the option slots. A
						// "PleaseSelect" entry with an empty value is inserted at index 0.
						sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [dbo].[Callcenters]";
						sWhereWrk = "";
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "([CallcentersParentID] < 2)";
						if (sFilterWrk != "") {
							if (sWhereWrk != "") sWhereWrk += " AND ";
							sWhereWrk += "(" + sFilterWrk + ")";
						}
						sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
						if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
						sSqlWrk += " ORDER BY [CallcentersName] Asc";
						alwrk = Conn.GetRows(sSqlWrk);
						alwrk.Insert(0, new OrderedDictionary());
						((OrderedDictionary)alwrk[0]).Add("0", "");
						((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
						Callcenters.CallcentersParentID.EditValue = alwrk;

						// CallcentersCode
						Callcenters.CallcentersCode.EditCustomAttributes = "";
						Callcenters.CallcentersCode.EditValue = ew_HtmlEncode(Callcenters.CallcentersCode.AdvancedSearch.SearchValue);

						// CallcentersName
						Callcenters.CallcentersName.EditCustomAttributes = "";
						Callcenters.CallcentersName.EditValue = ew_HtmlEncode(Callcenters.CallcentersName.AdvancedSearch.SearchValue);

						// CallcentersDate
						Callcenters.CallcentersDate.EditCustomAttributes = "";
						Callcenters.CallcentersDate.EditValue = ew_HtmlEncode(Callcenters.CallcentersDate.AdvancedSearch.SearchValue);
						// Date has a second input, EditValue2, filled from SearchValue2, which
						// supports a two-value condition.
						Callcenters.CallcentersDate.EditCustomAttributes = "";
						Callcenters.CallcentersDate.EditValue2 = ew_HtmlEncode(Callcenters.CallcentersDate.AdvancedSearch.SearchValue2);

						// CallcentersPerson
						Callcenters.CallcentersPerson.EditCustomAttributes = "";
						Callcenters.CallcentersPerson.EditValue = ew_HtmlEncode(Callcenters.CallcentersPerson.AdvancedSearch.SearchValue);

						// CallcentersPhone
						Callcenters.CallcentersPhone.EditCustomAttributes = "";
						Callcenters.CallcentersPhone.EditValue = ew_HtmlEncode(Callcenters.CallcentersPhone.AdvancedSearch.SearchValue);

						// CallcentersEmail
						Callcenters.CallcentersEmail.EditCustomAttributes = "";
						Callcenters.CallcentersEmail.EditValue = ew_HtmlEncode(Callcenters.CallcentersEmail.AdvancedSearch.SearchValue);

						// CallcentersAddress
						Callcenters.CallcentersAddress.EditCustomAttributes = "";
						Callcenters.CallcentersAddress.EditValue = ew_HtmlEncode(Callcenters.CallcentersAddress.AdvancedSearch.SearchValue);

						// CallcentersBank
						Callcenters.CallcentersBank.EditCustomAttributes = "";
						Callcenters.CallcentersBank.EditValue = ew_HtmlEncode(Callcenters.CallcentersBank.AdvancedSearch.SearchValue);

						// CallcentersBankCode
						Callcenters.CallcentersBankCode.EditCustomAttributes = "";
						Callcenters.CallcentersBankCode.EditValue = ew_HtmlEncode(Callcenters.CallcentersBankCode.AdvancedSearch.SearchValue);

						// CallcentersAccount
						Callcenters.CallcentersAccount.EditCustomAttributes = "";
						Callcenters.CallcentersAccount.EditValue = ew_HtmlEncode(Callcenters.CallcentersAccount.AdvancedSearch.SearchValue);

						// CallcentersAdmin
						Callcenters.CallcentersAdmin.EditCustomAttributes = "";
						// The admin list is loaded only for logged-in non-admin users. Otherwise
						// EditValue is left unchanged.
						if (! Security.IsAdmin() && Security.IsLoggedIn()) {
							sFilterWrk = "";
							sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [Admins]";
							sWhereWrk = "";
							if (sWhereWrk != "") sWhereWrk += " AND ";
							sWhereWrk += (ew_SameStr(CurrentUserLevel(), "-1") ? "([AdminsLevel] < 2 AND [AdminsID] <> 0)" : "([AdminsLevel] = 1 AND ([AdminsParentID] = " + CurrentUserID() + " OR [AdminsID] = " + CurrentUserID() + "))");
							if (sFilterWrk != "") {
								if (sWhereWrk != "") sWhereWrk += " AND ";
								sWhereWrk += "(" + sFilterWrk + ")";
							}
							if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
							sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
							Callcenters.CallcentersAdmin.EditValue = Conn.GetRows(sSqlWrk);
						}
			}
			// Aggregate-init rows skip the Row_Rendered hook, while every other row type gets it.
			if (Callcenters.RowType != EW_ROWTYPE_AGGREGATEINIT) Callcenters.Row_Rendered();
		}

		// Validate search
		public bool ValidateSearch()
		{

			// Clear search message
			ParentPage.gsSearchError = "";
			// Always succeeds after clearing the shared error, so Page_Main's search-error branch
			// is not reached through this method.
			return true;
		}

		// Load advanced search
		public void LoadAdvancedSearch()
		{
			// Unlike GetSearchParm, only the x_ value is read back from storage here. The
			// operators and the second values are left as they were.
			Callcenters.CallcentersActive.AdvancedSearch.SearchValue = Callcenters.GetAdvancedSearch("x_CallcentersActive");
			Callcenters.CallcentersParentID.AdvancedSearch.SearchValue = Callcenters.GetAdvancedSearch("x_CallcentersParentID");
			Callcenters.CallcentersName.AdvancedSearch.SearchValue = Callcenters.GetAdvancedSearch("x_CallcentersName");
		}

		// Check if option link display
		public new bool ShowOptionLink()
		{
			// Options are shown to anonymous users, to admins, and when the row's CallcentersAdmin
			// value passes IsValidUserID for the current user.
			return (! Security.IsLoggedIn() || Security.IsAdmin() || Security.IsValidUserID(Callcenters.CallcentersAdmin.CurrentValue));
		}

		// Write Audit Trail start/end for grid update
		public void WriteAuditTrailDummy(string typ) {
			// Writes an audit record with the fixed user "log", a 14-digit local timestamp, the
			// script path as identifier, the current user ID, and the given type as the action.
			// The last three arguments are empty.
			string table = "Callcenters";
			string usr = "log";
			string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
			string id = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string user = Convert.ToString(CurrentUserID());
			string action = typ;
			ew_WriteAuditTrail(usr, dt, id, user, action, table, ew_CurrentUserIP(), "", "", "");
		}

		// Set up starting record parameters
		public void SetUpStartRec()
		{
			// With zero records per page there is nothing to position, so it returns at once.
			if (lDisplayRecs == 0) return;
			if (IsPageRequest()) { // Validate request
				// "start" takes priority over "pageno", and each is used only when numeric. With
				// 10 per page and 35 records, pageno=5 gives 41, which is at or past the last
				// page's first record ((34/10)*10+1 = 31), so it becomes 31.
				if (ew_Get("start") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("start"))) {
					lStartRec = ew_ConvertToInt(ew_Get("start"));
					Callcenters.StartRecordNumber = lStartRec;
				} else if (ew_Get("pageno") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("pageno"))) {
					int pageNo = ew_ConvertToInt(ew_Get("pageno"));
					lStartRec = ((pageNo - 1) * lDisplayRecs) + 1;
					if (lStartRec <= 0) {
						lStartRec = 1;
					} else if (lStartRec >= ((lTotalRecs-1) / lDisplayRecs) * lDisplayRecs + 1) {
						lStartRec = ((lTotalRecs-1) / lDisplayRecs) * lDisplayRecs + 1;
					}
					Callcenters.StartRecordNumber = lStartRec;
				}
			}
			// The value is always re-read from storage, so a start saved by an earlier request is
			// normalized the same way as a new one.
			lStartRec = Callcenters.StartRecordNumber;

			// Check if correct start record counter
			if (lStartRec <= 0) { // Avoid invalid start record counter
				lStartRec = 1; // Reset start record counter
				Callcenters.StartRecordNumber = lStartRec;
			} else if (lStartRec > lTotalRecs) { // Avoid starting record > total records
				lStartRec = ((lTotalRecs-1) / lDisplayRecs) * lDisplayRecs + 1; // Point to last page first record
				Callcenters.StartRecordNumber = lStartRec;
			} else if (((lStartRec-1) % lDisplayRecs) != 0) {
				// Snaps to a page boundary: start 17 with 10 per page has (16 % 10) = 6, so it
				// becomes (16/10)*10+1 = 11.
				lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to page boundary
				Callcenters.StartRecordNumber = lStartRec;
			}
		}

		// Load default values
		public void LoadDefaultValues()
		{
			// New records default to the current date and to the logged-in user as their admin.
			Callcenters.CallcentersDate.CurrentValue = ew_CurrentDate();
			Callcenters.CallcentersAdmin.CurrentValue = Security.CurrentUserID;
		}

		// Load search values for validation
		public void LoadSearchValues()
		{

			// Load search values
			// Callcenters
			Callcenters.CallcentersActive.AdvancedSearch.SearchValue = ew_Get("x_CallcentersActive");
			// Only Active, ParentID and Name are searchable. Each takes its value from an x_ query
			// parameter and its operator from a z_ parameter.
			Callcenters.CallcentersActive.AdvancedSearch.SearchOperator = ew_Get("z_CallcentersActive");
			Callcenters.CallcentersParentID.AdvancedSearch.SearchValue = ew_Get("x_CallcentersParentID");
			Callcenters.CallcentersParentID.AdvancedSearch.SearchOperator = ew_Get("z_CallcentersParentID");
			Callcenters.CallcentersName.AdvancedSearch.SearchValue = ew_Get("x_CallcentersName");
			Callcenters.CallcentersName.AdvancedSearch.SearchOperator = ew_Get("z_CallcentersName");
		}

		// Restore search parms from Session
		public void RestoreSearchParms()
		{
			// Any x_ parameter in the query string counts as a new search. Only when all three are
			// absent are the full stored criteria restored, which overwrites what LoadSearchValues
			// read.
			bool bValidate = true;

			// Restore search values
			// Callcenters

			if (ew_Get("x_CallcentersActive") != "") {
				bValidate = false;
			}
			if (ew_Get("x_CallcentersParentID") != "") {
				bValidate = false;
			}
			if (ew_Get("x_CallcentersName") != "") {
				bValidate = false;
			}
			RestoreSearch = bValidate;
			if (bValidate) {
				GetSearchParm(Callcenters.CallcentersActive);
				GetSearchParm(Callcenters.CallcentersParentID);
				GetSearchParm(Callcenters.CallcentersName);
			}
		}

		// Build advanced search
		private string AdvancedSearchWhere()
		{
			// Returns an empty string without search permission. Each field's clause is ANDed on.
			// Criteria are saved to session only when at least one clause came out.
			if (! Security.CanSearch) return "";
			string sWhere = "";
			BuildSearchSql(ref sWhere, Callcenters.CallcentersActive, false); // CallcentersActive
			BuildSearchSql(ref sWhere, Callcenters.CallcentersParentID, false); // CallcentersParentID
			BuildSearchSql(ref sWhere, Callcenters.CallcentersName, false); // CallcentersName
			// Set up search parm

			if (sWhere != "") {
				SetSearchParm(Callcenters.CallcentersActive); // CallcentersActive
				SetSearchParm(Callcenters.CallcentersParentID); // CallcentersParentID
				SetSearchParm(Callcenters.CallcentersName); // CallcentersName
			}
			return sWhere;
		}

		// Build search SQL
		public void BuildSearchSql(ref string Where, cField Fld, bool MultiValue)
		{
			string sFldParm, sFldVal, sFldOpr, sFldCond;
			string sFldVal2, sFldOpr2, sWrk;
			// The parameter name is FldVar minus its first two characters, which requires FldVar
			// to be at least two characters long.
			sFldParm = Fld.FldVar.Substring(2);
			sFldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue);
			sFldOpr = Fld.AdvancedSearch.SearchOperator;
			sFldCond = Fld.AdvancedSearch.SearchCondition;
			sFldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2);
			sFldOpr2 = Fld.AdvancedSearch.SearchOperator2;
			sWrk = "";
			// Operators are trimmed and upper-cased, and an empty operator defaults to "=".
			sFldOpr = sFldOpr.Trim().ToUpper();
			if (sFldOpr == "") sFldOpr = "=";
			sFldOpr2 = sFldOpr2.Trim().ToUpper();
			if (sFldOpr2 == "") sFldOpr2 = "=";
			// Multi-value matching stays on only for a LIKE first operator, and only when the
			// second operator is LIKE or the second value is empty.
			if (sFldOpr != "LIKE") MultiValue = false;
			if (sFldOpr2 != "LIKE" && sFldVal2 != "") MultiValue = false;
			if (MultiValue) {
				sWrk = (sFldVal != "") ? ew_GetMultiSearchSql(ref Fld, sFldVal) : ""; // Field value 1
				string sWrk2 = (sFldVal2 != "" && sFldCond != "") ? ew_GetMultiSearchSql(ref Fld, sFldVal2) : ""; // Field value 2
				// The two multi-value parts are joined by the stored condition, for example "(A)
				// OR (B)". If only the second part exists, it is used alone.
				if (sWrk2 != "") {
					if (sWrk != "")
						sWrk = "(" + sWrk + ") " + sFldCond + " (" + sWrk2 + ")";
					else
						sWrk = sWrk2;
				}
			} else {
				// Single-value search converts both values by field type before ew_GetSearchSql
				// builds the clause.
				sFldVal = ConvertSearchValue(ref Fld, sFldVal);
				sFldVal2 = ConvertSearchValue(ref Fld, sFldVal2);
				sWrk = ew_GetSearchSql(ref Fld, sFldVal, sFldOpr, sFldCond, sFldVal2, sFldOpr2);
			}
			// Each field's clause is parenthesized and ANDed. For example, "(x)" plus y gives "(x)
			// AND (y)".
			if (sWrk != "") {
				if (Where != "") Where += " AND ";
				Where += "(" + sWrk + ")";
			}
		}

		// Set up search parm
		public void SetSearchParm(cField Fld)
		{
			string sFldParm;
			sFldParm = Fld.FldVar.Substring(2);
			// Five keys per field are stored: x_ value, z_ operator, v_ condition, y_ second value
			// and w_ second operator. GetSearchParm reads back the same five.
			Callcenters.SetAdvancedSearch("x_" + sFldParm , Fld.AdvancedSearch.SearchValue);
			Callcenters.SetAdvancedSearch("z_" + sFldParm , Fld.AdvancedSearch.SearchOperator);
			Callcenters.SetAdvancedSearch("v_" + sFldParm , Fld.AdvancedSearch.SearchCondition);
			Callcenters.SetAdvancedSearch("y_" + sFldParm , Fld.AdvancedSearch.SearchValue2);
			Callcenters.SetAdvancedSearch("w_" + sFldParm , Fld.AdvancedSearch.SearchOperator2);
		}

		// Get search parm
		public void GetSearchParm(cField Fld)
		{
			string sFldParm;
			sFldParm = Fld.FldVar.Substring(2);
			Fld.AdvancedSearch.SearchValue = Callcenters.GetAdvancedSearch("x_" + sFldParm);
			Fld.AdvancedSearch.SearchOperator = Callcenters.GetAdvancedSearch("z_" + sFldParm);
			Fld.AdvancedSearch.SearchCondition = Callcenters.GetAdvancedSearch("v_" + sFldParm);
			Fld.AdvancedSearch.SearchValue2 = Callcenters.GetAdvancedSearch("y_" + sFldParm);
			Fld.AdvancedSearch.SearchOperator2 = Callcenters.GetAdvancedSearch("w_" + sFldParm);
		}

		// Convert search value
		public string ConvertSearchValue(ref cField Fld, string FldVal)
		{
			// For booleans, a non-empty value becomes "1" only if it is exactly "1", so "true"
			// becomes "0". Dates are unformatted using the field's date format. Other types pass
			// through unchanged.
			if (Fld.FldDataType == EW_DATATYPE_BOOLEAN) {
				if (ew_NotEmpty(FldVal))
					FldVal = (FldVal == "1") ? "1" : "0";
			} else if (Fld.FldDataType == EW_DATATYPE_DATE) {
				if (ew_NotEmpty(FldVal))
					FldVal = ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
			}
			return FldVal; // No need to convert for SQL Server
		}

		// Reset search parameters
		public void ResetSearchParms()
		{

			// Clear search WHERE clause
			sSrchWhere = "";
			// Clears both the stored WHERE clause and the stored field values, so the next
			// Page_Main finds no search to restore.
			Callcenters.SearchWhere = sSrchWhere;

			// Clear advanced search parameters
			ResetAdvancedSearchParms();
		}

		// Clear all advanced search parameters
		public void ResetAdvancedSearchParms()
		{
		
			// Callcenters
			Callcenters.SetAdvancedSearch("x_CallcentersActive", "");
			// Only the x_ value keys of the three searchable fields are blanked. The z_, v_, y_
			// and w_ keys keep whatever was stored.
			Callcenters.SetAdvancedSearch("x_CallcentersParentID", "");
			Callcenters.SetAdvancedSearch("x_CallcentersName", "");
		}

		// Set up sort parameters
		public void SetUpSortOrder()
		{

			// Check for order
			if (ew_Get("order") != "") {
				// A requested order replaces the stored one and moves back to record 1. Without an
				// "order" parameter, nothing changes.
				Callcenters.CurrentOrder = ew_Get("order");
				Callcenters.CurrentOrderType = ew_Get("ordertype");

				// Reset start position
				Callcenters.StartRecordNumber = 1;
			}
		}

		// Load sort order parameters
		public void LoadSortOrder()
		{
			// When no order is stored, the table's default ORDER BY is stored and Name is marked
			// as sorted ascending. A stored order is left untouched.
			string sOrderBy = Callcenters.SessionOrderBy; // Get ORDER BY from Session
			if (sOrderBy == "") {
				if (Callcenters.SqlOrderBy != "") {
					sOrderBy = Callcenters.SqlOrderBy;
					Callcenters.SessionOrderBy = sOrderBy;
					Callcenters.CallcentersName.Sort = "ASC"; // set asc sorting
				}
			}
		}

		// Reset command
		// - cmd=reset (Reset search parameters)
		// - cmd=resetall (Reset search and master/detail parameters)
		// - cmd=resetsort (Reset sort parameters)
		public void ResetCmd()
		{

			// Check if reset command
			if (ew_Get("cmd") != "") {
				// Commands are compared with ew_SameText. "reset" and "resetall" clear the search,
				// and "resetsort" clears the stored order. Any non-empty command, even an unknown
				// one, moves back to record 1.
				string sCmd = ew_Get("cmd");

				// Reset search criteria
				if (ew_SameText(sCmd, "reset") || ew_SameText(sCmd, "resetall")) {
					this.ResetSearchParms();
				}

				// Reset sorting order
				if (ew_SameText(sCmd, "resetsort")) {
					string sOrderBy = "";
					Callcenters.SessionOrderBy = sOrderBy;
				}

				// Reset start position
				lStartRec = 1;
				Callcenters.StartRecordNumber = lStartRec;
			}
		}

		// Set up list options
		public void SetupListOptions()
		{

			// "view"
			ListOptions.Add("view");
			// Each of the four options is placed on the left. View and Edit follow the user's
			// permissions, and the detail links follow list permission on the detail tables.
			ListOptions.GetItem("view").CssStyle = "white-space: nowrap;";
			ListOptions.GetItem("view").Visible = Security.CanView;
			ListOptions.GetItem("view").OnLeft = true;

			// "edit"
			ListOptions.Add("edit");
			ListOptions.GetItem("edit").CssStyle = "white-space: nowrap;";
			ListOptions.GetItem("edit").Visible = Security.CanEdit;
			ListOptions.GetItem("edit").OnLeft = true;

			// "detail_Admins"
			ListOptions.Add("detail_Admins");
			ListOptions.GetItem("detail_Admins").CssStyle = "white-space: nowrap;";
			ListOptions.GetItem("detail_Admins").Visible = Security.AllowList("Admins");
			ListOptions.GetItem("detail_Admins").OnLeft = true;

			// "detail_Customers"
			ListOptions.Add("detail_Customers");
			ListOptions.GetItem("detail_Customers").CssStyle = "white-space: nowrap;";
			ListOptions.GetItem("detail_Customers").Visible = Security.AllowList("Customers");
			ListOptions.GetItem("detail_Customers").OnLeft = true;
			ListOptions_Load();
			// The ListOptions_Load hook runs first. During export, grid add or grid edit, every
			// option is then hidden, whatever its permission.
			if (Callcenters.Export != "" || Callcenters.CurrentAction == "gridadd" || Callcenters.CurrentAction == "gridedit") { // Hide all options
				ListOptions.HideAllOptions();
			}
		}

		// Render list options
		public void RenderListOptions()
		{
			// Defaults are reloaded for each row. View and Edit also require the option to be
			// visible, while the detail links check only permission and ShowOptionLink.
			ListOptions.LoadDefault();
			cListOption li;

			// "view"
			if (Security.CanView && ShowOptionLink() && ListOptions.GetItem("view").Visible)
				ListOptions.GetItem("view").Body = "<a href=\"" + ViewUrl + "\"><img src=\"images/view.gif\" alt=\"" + ew_HtmlEncode(Language.Phrase("ViewLink")) + "\" title=\"" + ew_HtmlEncode(Language.Phrase("ViewLink")) + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";

			// "edit"
			if (Security.CanEdit && ShowOptionLink() && ListOptions.GetItem("edit").Visible) {
				li = ListOptions.GetItem("edit");
				li.Body = "<a href=\"" + EditUrl + "\"><img src=\"images/edit.gif\" alt=\"" + ew_HtmlEncode(Language.Phrase("EditLink")) + "\" title=\"" + ew_HtmlEncode(Language.Phrase("EditLink")) + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";
			}

			// "detail_Admins"
			if (Security.AllowList("Admins") && ShowOptionLink()) {
				li = ListOptions.GetItem("detail_Admins");
				// The null-coalesce keeps the link text from being null when the table has no
				// caption phrase.
				li.Body = Language.TablePhrase("Admins", "TblCaption") ?? "";
				li.Body = "<a href=\"#\">" + li.Body + "</a>";
			}

			// "detail_Customers"
			if (Security.AllowList("Customers") && ShowOptionLink()) {
				li = ListOptions.GetItem("detail_Customers");
				li.Body = Language.TablePhrase("Customers", "TblCaption") ?? "";
				li.Body = "<a href=\"Customerslist.aspx?showmaster=Callcenters&CallcentersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(Callcenters.CallcentersID.CurrentValue)) + "\">" + li.Body + "</a>";
			}

			// Call ListOptions_Rendered event
			RenderListOptionsExt();
			// RenderListOptionsExt, called just above, rebuilds both detail bodies without the
			// permission checks and so replaces what was set here. The ListOptions_Rendered hook
			// runs last.
			ListOptions_Rendered();
		}
		/// <summary>
		/// Builds hover-preview links for the Admins and Customers details of the current row. It
		/// uses lRowCnt, which the caller must set per row, to make the element names unique.
		/// </summary>
		public void RenderListOptionsExt()
		{
			string sT = "";
			// The filter, for example "[AdminsCallcenter]=7", is encrypted with cTEA.Encrypt using
			// the key literal passed here before being placed in the preview URL.
			sSqlWrk = "[AdminsCallcenter]=" + ew_AdjustSql(Callcenters.CallcentersID.CurrentValue);
			sSqlWrk = cTEA.Encrypt(sSqlWrk, "RANDOM_KEY_PLACEHOLDER");
			sSqlWrk = sSqlWrk.Replace("'", "\'");
			cListOption li = ListOptions.GetItem("detail_Admins");
			li.Body = Language.TablePhrase("Admins", "TblCaption") ?? "";
			// In the template, %i becomes the row counter and %s becomes the encrypted filter. For
			// lRowCnt 3, the anchor is named "ew_Callcenters_Admins_DetailLink3". Hovering shows
			// the Adminspreview.aspx content and leaving hides it.
			sT = @" href=""#"" name=""ew_Callcenters_Admins_DetailLink%i"" id=""ew_Callcenters_Admins_DetailLink%i"" onmouseover=""ew_AjaxShowDetails(this, 'Adminspreview.aspx?f=%s')"" onmouseout=""ew_AjaxHideDetails(this);""";
			sT = sT.Replace("%i", lRowCnt.ToString());
			sT = sT.Replace("%s", sSqlWrk);
			li.Body = "<a" + sT + ">" + li.Body + "</a>";
			sSqlWrk = "[CustomersCallcenter]="+ew_AdjustSql(Callcenters.CallcentersID.CurrentValue);
			sSqlWrk = cTEA.Encrypt(sSqlWrk, "RANDOM_KEY_PLACEHOLDER");
			sSqlWrk = sSqlWrk.Replace("'", "\'");
			li = ListOptions.GetItem("detail_Customers");
			li.Body = Language.TablePhrase("Customers", "TblCaption") ?? "";
			// The Customers link both navigates to the customers list filtered by this center,
			// with the ID URL-encoded, and shows a hover preview built the same way.
			sT = @" href=""Customerslist.aspx?showmaster=Callcenters&CallcentersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(Callcenters.CallcentersID.CurrentValue)) + @""" name=""ew_Callcenters_Customers_DetailLink%i"" id=""ew_Callcenters_Customers_DetailLink%i"" onmouseover=""ew_AjaxShowDetails(this, 'Customerspreview.aspx?f=%s')"" onmouseout=""ew_AjaxHideDetails(this);""";
			sT = sT.Replace("%i", lRowCnt.ToString());
			sT = sT.Replace("%s", sSqlWrk);
			li.Body = "<a" + sT + ">" + li.Body + "</a>";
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
			// Accepts every form and leaves CustomError unchanged.
			return true;
		}

		// ListOptions Load event
		public void ListOptions_Load() {
		}

		// ListOptions Rendered event
		public void ListOptions_Rendered() {
		}
	}
	// Page class end
}
