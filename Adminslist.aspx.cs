/*
 * Serves a paged, searchable list of Admins records. The outer page builds a nested page object on
 * each load, then calls its Page_Init and Page_Main, and disposes it on unload. Page_Init checks
 * password expiry, login and table rights, and sends the user elsewhere through Page_Terminate
 * when a check fails; it then fixes the export mode. Page_Main merges query-string and stored
 * state into one WHERE filter saved as Admins.SessionWhere: page size, reset commands,
 * master/detail keys, advanced search and sort order. LoadRecordset, SetUpStartRec, RenderRow and
 * RenderListOptions then read that shared state for the rows that get shown.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;

/// <summary>
/// Code behind for Adminslist.aspx.
/// </summary>
public class Adminslist : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState {
    protected Callcentersmaster MasterTable_Callcenters;
    /// <summary>
    /// Created anew in every Page_Load and disposed in Page_Unload. It is null until Page_Load
    /// runs.
    /// </summary>
    public cAdmins_list Admins_list;

    /// <summary>
    /// Casts the context profile to DefaultProfile. The explicit cast throws if the configured
    /// profile is of another type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    protected System.Web.HttpApplication ApplicationInstance {
        get { return this.Context.ApplicationInstance; }
    }

	// Page Load event
	protected void Page_Load(object sender, System.EventArgs e) {
		// The nested object is built before any processing because its constructor creates the
		// connection, table objects and list options that Page_Init and Page_Main use.
		Admins_list = new cAdmins_list(this);
		Admins_list.Page_Init();
		// Buffered output can still be cleared by Page_Terminate before a redirect. No-cache marks
		// the response as not cacheable, so every list request is built again.
		Response.Buffer = true;
		Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

		// Page main processing
		Admins_list.Page_Main();
	}

	// Page Unload event
	protected void Page_Unload(object sender, System.EventArgs e) {
		// Admins_list is still null if Page_Load never ran, so disposal is skipped then. Dispose
		// goes through Page_Terminate with an empty URL, which releases the connection and table
		// objects without redirecting.
		if (Admins_list != null)
			Admins_list.Dispose();
	}
    #region Page class

    /// <summary>
    /// Page class for page Adminslist
    /// </summary>
    public class cAdmins_list : XTR7_CallcentermaskeCY.XTR7Page, System.IDisposable
    {

        #region Page variables

        /// <summary>
        /// Rows per page. -1 means all rows (RecPerPage=all). Zero makes SetUpStartRec return
        /// without touching the start position.
        /// </summary>
        public int lDisplayRecs;
        /// <summary>
        /// One-based number of the first row on the current page. It goes back to 1 when page size,
        /// sort, reset command, master key or a new search changes.
        /// </summary>
        public int lStartRec;
        public int lStopRec;
        /// <summary>
        /// Row count for the current filter, set by LoadRecordset. -1 there means no count could be
        /// obtained.
        /// </summary>
        public int lTotalRecs;
        public int lRecRange;
        /// <summary>
        /// WHERE clause of the search. It is either built from the advanced search or read back
        /// from Admins.SearchWhere when the request gave no search.
        /// </summary>
        public string sSrchWhere;
        public int lRecCnt;
        public int lEditRowCnt;
        public int lRowCnt;
        public int lRowIndex;
        public int lRecPerRow;
        public int lColCnt;
        /// <summary>
        /// The master filter selects the parent Callcenters row, and the detail filter selects the
        /// Admins rows belonging to it. Only the detail filter becomes part of the list's WHERE
        /// clause.
        /// </summary>
        public string sDbMasterFilter;
        public string sDbDetailFilter;
        public bool bMasterRecordExists;
        public XTR7_CallcentermaskeCY.cListOptions ListOptions;
        public string sMultiSelectKey;
        /// <summary>
        /// True when none of the four x_ search fields is in the query string, so the search values
        /// came from stored state. Page_Main then keeps the current start record instead of going
        /// back to 1.
        /// </summary>
        public bool RestoreSearch;
        public int x_ewPriv;
        public XTR7_CallcentermaskeCY.cNumericPager Pager;

        #endregion

        #region Table class

        /// <summary>
        /// Table Class for table Admins
        /// </summary>
        public XTR7_CallcentermaskeCY.cAdmins Admins {
            // The table object is kept on the parent page, so the outer page and this nested
            // object share one instance. The constructor assigns it through this setter.
            get { return (XTR7_CallcentermaskeCY.cAdmins) base.ParentPage.Admins; }
            set { base.ParentPage.Admins = value; }
        }

        #endregion

        #region Table class

        /// <summary>
        /// Table Class for table Callcenters
        /// </summary>
        public XTR7_CallcentermaskeCY.cCallcenters Callcenters {
            // Shared with the parent page like Admins. It serves the master row and the
            // call-center lookups in RenderRow.
            get { return (XTR7_CallcentermaskeCY.cCallcenters) base.ParentPage.Callcenters; }
            set { base.ParentPage.Callcenters = value; }
        }

        #endregion

        #region List Options Links

        /// <summary>
        /// Export, add, grid and multi-row links are fixed once in the constructor. View, edit,
        /// copy and delete links are taken from Admins again for each row in RenderRow.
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

        #endregion

        #region Debug message

		protected string m_DebugMsg = "";
		/// <summary>
		/// Each assignment appends instead of replacing: setting "a" then "b" stores "a&lt;br
		/// /&gt;b", and reading then returns "&lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;". An empty store
		/// reads as "".
		/// </summary>
		public string DebugMsg {
			get {
				return m_DebugMsg != "" ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
			}
			set {
				if (m_DebugMsg != "")
					m_DebugMsg += "<br />" + value;
				else
					m_DebugMsg = value;
			}
		}

		#endregion

        #region Message

		/// <summary>
		/// Backed by a session entry, so the text outlives the redirects made by Page_Terminate.
		/// Setting appends with "&lt;br&gt;" unless ew_SameStr finds it equal to the stored text.
		/// With "A" stored, setting "B" gives "A&lt;br&gt;B", while setting "A" again changes
		/// nothing.
		/// </summary>
		public string Message {
			get {
				return Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]);
			}
			set {
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"])) {
					if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], value))
						XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
				} else {
					XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		/// <summary>
		/// Reads the session message and lets Message_Showing rewrite it. It writes the message
		/// only if non-empty, then always empties the session entry so a message is shown once.
		/// </summary>
		public void ShowMessage()
		{
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "")
				XTR7_CallcentermaskeCY.ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = "";
		}

		#endregion

        #region Page URL

        /// <summary>
        /// The result always ends in "?" or "&amp;", so callers append a name=value pair directly,
        /// as the constructor does. It reads Admins, so the table object has to exist before this
        /// is used.
        /// </summary>
        public string PageUrl {
            get {
                string sUrl = XTR7_CallcentermaskeCY.ew_CurrentPage() + "?";
                if (Admins.UseTokenInUrl)
                    sUrl += "t=" + Admins.TableVar + "&"; // Add page token
                return sUrl;
            }
        }
        #endregion

        /// <summary>
        /// Without the URL token every request counts. With it, the posted "t" is compared first,
        /// and a non-empty query-string "t" then decides instead. If neither is present the result
        /// is false, and Page_Main skips all query-string handling.
        /// </summary>
        public bool IsPageRequest() {
            if (Admins.UseTokenInUrl) {
                bool bResult = false;
                if (ObjForm != null)
                    bResult = (Admins.TableVar == ObjForm.GetValue("t"));
                if (XTR7_CallcentermaskeCY.ew_Get("t") != "")
                    bResult = (Admins.TableVar == ((string) XTR7_CallcentermaskeCY.ew_Get("t")));
                return bResult;
            } else {
                return true;
            }
        }
        #region Page Events

		#region Page Load event

		/// <summary>
		/// Empty hooks for page-specific code. Page_Load runs at the end of Page_Init and
		/// Page_Unload at the start of Page_Terminate. Page_Redirecting may rewrite the redirect
		/// target, or blank it to cancel the redirect.
		/// </summary>
		public void Page_Load()
		{
		}

		#endregion

		#region Page Unload event

		public void Page_Unload()
		{
		}

		#endregion

		#region Page Redirecting event

		public void Page_Redirecting(ref string url)
		{
		}

		#endregion

		#region Message Showing event
		//    Parameters:
		//    msg - message to show, used as input and output

		public void Message_Showing(ref string msg)
		{
		}

		#endregion

		#region Form Custom Validate event

		// Return false if validation failed
		public bool Form_CustomValidate(ref string CustomError)
		{
			return true;
		}

		#endregion
        #endregion

		/// <summary>
		/// Typed view of the parent page. The cast throws if this object was built with a parent of
		/// another page class.
		/// </summary>
		public Adminslist AspNetPage {
			get { return (Adminslist) m_ParentPage; }
		}
        #region Page Main

		/// <summary>
		/// Builds what Page_Init needs, in this order: parent links and IDs, language, table
		/// objects, then the URLs, connection object and list options. Admins is created before any
		/// URL because PageUrl reads it.
		/// </summary>
		public cAdmins_list(XTR7_CallcentermaskeCY APage)
		{
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "list";
			m_PageObjName = "Admins_list";
			m_PageObjTypeName = "cAdmins_list";

			// Language object
			Language = new XTR7_CallcentermaskeCY.cLanguage(this);

			// Table object (Admins)
			m_TableName = "Admins";
			// Assigned through the property, so the new table object is stored on the parent page.
			Admins = new XTR7_CallcentermaskeCY.cAdmins(this);

			// Table object (Callcenters)
			Callcenters = new XTR7_CallcentermaskeCY.cCallcenters(this);

			// Export options
			ExportPrintUrl = PageUrl + "export=print";
			ExportExcelUrl = PageUrl + "export=excel";
			ExportWordUrl = PageUrl + "export=word";
			ExportHtmlUrl = PageUrl + "export=html";
			ExportXmlUrl = PageUrl + "export=xml";
			ExportCsvUrl = PageUrl + "export=csv";

			// Table object (Admins)
			AddUrl = Admins.AddUrl;
			// Inline and grid links come back to this list page with an a= action. The multi-row
			// delete and update links go to their own pages.
			InlineAddUrl = PageUrl + "a=add";

			// Grid add url
			GridAddUrl = PageUrl + "a=gridadd";

			// Grid edit url
			GridEditUrl = PageUrl + "a=gridedit";

			// Multi delete url
			MultiDeleteUrl = "Adminsdelete.aspx";

			// Multi update url
			MultiUpdateUrl = "Adminsupdate.aspx";

			// Connect to database
			Conn = new XTR7_CallcentermaskeCY.cConnection();

			// List options
			ListOptions = new XTR7_CallcentermaskeCY.cListOptions();

		}

        #region Page_Init
		/// <summary>
		/// Checks run in a fixed order: password expiry, login with one auto-login attempt, table
		/// rights for TableName, list right, then user ID. A failing check calls Page_Terminate
		/// with a target page. Response.Redirect ends the request, so the later checks do not run.
		/// </summary>
		public void Page_Init()
		{
			// User profile
			UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
			// The profile is restored from its session entry before Security is created.
			UserProfile.LoadProfile(Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// Auto-login is tried only when nobody is logged in. The following IsLoggedIn check
			// sees its outcome.
			if (!Security.IsLoggedIn())
				Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				// SaveLastUrl runs before the redirect, while the request still holds this page's
				// URL.
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			// Rights for this page's table are loaded between the two permission hooks. CanList
			// here, and the later CanView, CanEdit, CanAdd and CanSearch checks, read that result.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			if (!Security.CanList) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx"); // Back to login page
			}
			Security.UserID_Loading();
			// The user ID is loaded only for a logged-in user, between its two hooks.
			if (Security.IsLoggedIn())
				Security.LoadUserID();
			Security.UserID_Loaded();
			// A logged-in user without a user ID is stopped with a no-permission message and sent
			// to the login page.
			if (Security.IsLoggedIn() && XTR7_CallcentermaskeCY.ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission");
				Page_Terminate("login.aspx");
			}
			// A valid profile for this session is saved to the database unless the user is the
			// system admin. An invalid profile only prints a warning, and processing goes on.
			if (UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID)) {
				if (!Security.IsSysAdmin())
					UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
			} else {
				System.Web.HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Set up export parameters
			if (XTR7_CallcentermaskeCY.ew_Get("export") != "") {
				Admins.Export = (string) XTR7_CallcentermaskeCY.ew_Get("export");
			} else if (XTR7_CallcentermaskeCY.ew_Post("exporttype") != "") {
				// Get export parameters
				Admins.Export = (string) XTR7_CallcentermaskeCY.ew_Post("exporttype");
			} else {
				Admins.ExportReturnUrl = XTR7_CallcentermaskeCY.ew_CurrentUrl();
			}
			// The parent page gets the export mode and uses the table variable name as the export
			// file name.
			ParentPage.gsExport = Admins.Export; // Get export parameters
			ParentPage.gsExportFile = Admins.TableVar; // Get export file, used in header

			// Both load hooks run only after every check above has passed.
			ParentPage.Page_Loading();
			Page_Load();
		}

        #endregion 
		// Page Dispose
		public void Dispose()
		{

			// Page Unload event
			Page_Terminate("");
		}

		// Page Terminate
		public void Page_Terminate(string url)
		{
			// Teardown runs in a fixed order: hooks first, then the connection, table objects and
			// references. Dispose calls this with an empty URL.
			Page_Unload();

			ParentPage.Page_Unloaded();

			// Close connection
			Conn.Dispose();

			// Clean up Security object
			Security = null;
			Admins.Dispose();
			Callcenters.Dispose();

			// Clean up ListOptions object
			ListOptions = null;

			// Clean up other properties
			ObjForm = null;
			// Page_Redirecting may change the target. An empty result, as from Dispose, means no
			// redirect at all.
			string sUrl = url;
			Page_Redirecting(ref sUrl);
			if (sUrl != "") {
				// Clearing drops any buffered output, so only the redirect reaches the browser.
				System.Web.HttpContext.Current.Response.Clear();
				System.Web.HttpContext.Current.Response.Redirect(sUrl);
			}
		}
		// Page Main
		public void Page_Main()
		{
			// Defaults are 20 rows and empty search, master and detail filters. Further down,
			// lDisplayRecs is replaced from Admins.RecordsPerPage: -1 or a positive value is kept,
			// and anything else falls back to 20.
			lDisplayRecs = 20;
			lRecRange = 10;
			lRecCnt = 0;
			string sSrchAdvanced = ""; // Advanced search filter
			string sFilter = "";
			sSrchWhere = ""; // Search WHERE clause
			sDbMasterFilter = ""; // Master filter
			sDbDetailFilter = ""; // Detail filter

			// Check QueryString parameters
			if (IsPageRequest()) {

				// Set up records per page
				SetUpDisplayRecs();
				// Reset commands clear stored search and sort state before master keys and new
				// search values are read. A reset and a new search in the same URL therefore end
				// with the new search.
				ResetCmd();

				// Set up master detail parameters
				SetUpMasterDetail();

				// Set up list options
				SetupListOptions();

				// Get search values from QueryString
				LoadSearchValues();

				// Validate search
				if (!ValidateSearch()) {
					// A failed validation leaves its text in gsSearchError. That same value also
					// stops AdvancedSearchWhere from running below.
					Message = ParentPage.gsSearchError;
				}

				// Restore search settings from Session
				RestoreSearchParms();

				// Call Recordset SearchValidated event
				Admins.Recordset_SearchValidated();

				// Set Up Sorting Order
				SetUpSortOrder();

				// Get search criteria for advanced search
				if (ParentPage.gsSearchError == "")
					sSrchAdvanced = AdvancedSearchWhere();
				SetUpSortOrder();
			}

			// Restore display records
			if (Admins.RecordsPerPage == -1 || Admins.RecordsPerPage > 0)
				lDisplayRecs = Admins.RecordsPerPage;
			 else
				lDisplayRecs = 20; // Load default

			// Load Sorting Order
			LoadSortOrder();
			// Reader for the parent Callcenters row. It is opened only when a Callcenters master
			// filter is active.
			System.Data.Odbc.OdbcDataReader rsmaster;

			// Build search criteria
			if (sSrchAdvanced != "") {
				// The advanced-search clause is ANDed onto any existing search clause: "A" and "B"
				// give "(A) AND (B)".
				if (sSrchWhere != "")
					sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchAdvanced + ")";
				 else
					sSrchWhere = sSrchAdvanced;
			}

			// Call Recordset_Searching event
			Admins.Recordset_Searching(ref sSrchWhere);

			// Save search criteria
			if (sSrchWhere != "") {
				// A clause that did not come from advanced-search input, for example one set by
				// Recordset_Searching, blanks the stored advanced values. RestoreSearchParms then
				// cannot bring them back.
				if (sSrchAdvanced == "")
					ResetAdvancedSearchParms();
				// Stored in Admins.SearchWhere. The else branch below reads it back when this
				// request produced no clause.
				Admins.SearchWhere = sSrchWhere;
				// The start record goes back to 1 only when the search came from the query string
				// rather than the session.
				if (!RestoreSearch) {
					lStartRec = 1; // Reset start record counter
					Admins.StartRecordNumber = lStartRec;
				}
			} else {
				sSrchWhere = Admins.SearchWhere;
			}

			// Build filter
			sFilter = "";
			// Without list rights, "(0=1)" matches no row, and every later part is ANDed onto it.
			if (!Security.CanList)
				sFilter = "(0=1)"; // Filter all records

			// Restore master/detail filter
			sDbMasterFilter = Admins.MasterFilter;
			sDbDetailFilter = Admins.DetailFilter;
			// For a non-admin with a user ID, the master filter is narrowed by that user ID. The
			// narrowed filter only selects the parent row below and is not added to sFilter.
			if (XTR7_CallcentermaskeCY.ew_NotEmpty(Security.CurrentUserID) && !Security.IsAdmin() && Admins.CurrentMasterTable == "Callcenters")
				sDbMasterFilter = Admins.AddMasterUserIDFilter(sDbMasterFilter, "Callcenters"); // Add master User ID filter
			// Worked example: detail "D" and search "S" give "(D) AND (S)". With "(0=1)" already
			// present, the result is "(((0=1)) AND (D)) AND (S)".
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

			// Load master record
			if (Admins.MasterFilter != "" && Admins.CurrentMasterTable == "Callcenters") {
				// Tests the stored Admins.MasterFilter, so a master key chosen on an earlier
				// request still loads its parent row.
				rsmaster = Callcenters.LoadRs(sDbMasterFilter);
				// Whether the parent exists is judged only by the reader being non-null.
				bMasterRecordExists = rsmaster != null;
				// A missing parent clears both stored filters, leaves a NoRecord message and
				// redirects to the table's return URL.
				if (!bMasterRecordExists) {
					Admins.MasterFilter = "";
					Admins.DetailFilter = "";
					Message = Language.Phrase("NoRecord");
					Page_Terminate(Admins.ReturnUrl); // Invalid master key, return to return url
				} else {
					// The first row is read into Callcenters and rendered as the master row, then
					// the reader is closed and released.
					rsmaster.Read();
					Callcenters.LoadListRowValues(ref rsmaster);
					Callcenters.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_MASTER; // Master row
					Callcenters.RenderListRow();
					rsmaster.Close();
					rsmaster.Dispose();
				}
			}
			// The finished filter goes to SessionWhere and CurrentFilter is emptied. LoadRecordset
			// later hands CurrentFilter to Recordset_Selecting.
			Admins.SessionWhere = sFilter;
			Admins.CurrentFilter = "";
		}
		#endregion
		// Set up number of records displayed per page
		public void SetUpDisplayRecs()
		{
			string sWrk;

			// Check for RecPerPage parm
			sWrk = XTR7_CallcentermaskeCY.ew_Get("RecPerPage");
			// RecPerPage=50 sets 50, RecPerPage=all sets -1, and any other text sets 20. Each of
			// these restarts at record 1 and is stored in Admins.RecordsPerPage, which Page_Main
			// reads back.
			if (sWrk != "") {
				if (Microsoft.VisualBasic.Information.IsNumeric(sWrk))
					lDisplayRecs = XTR7_CallcentermaskeCY.ew_ConvertToInt(sWrk);
				 else if (XTR7_CallcentermaskeCY.ew_SameText(sWrk, "all")) // Display all records
				lDisplayRecs = -1;
				 else
					lDisplayRecs = 20; // Non-numeric
				Admins.RecordsPerPage = lDisplayRecs;
				lStartRec = 1;
				Admins.StartRecordNumber = lStartRec;
			}
		}

		// Build advanced search
		private string AdvancedSearchWhere()
		{
			// Without search rights no clause is built. Each of the four fields adds its own
			// parenthesised part, joined with AND. The settings are saved with SetSearchParm,
			// where RestoreSearchParms can read them, only if at least one part was built.
			string sWhere = "";
			if (!Security.CanSearch)
				return "";
			// All four calls pass false, so only the single-value branch of BuildSearchSql runs
			// from here.
			BuildSearchSql(ref sWhere, Admins.AdminsActive, false); // AdminsActive
			BuildSearchSql(ref sWhere, Admins.AdminsLevel, false); // AdminsLevel
			BuildSearchSql(ref sWhere, Admins.AdminsCallcenter, false); // AdminsCallcenter
			BuildSearchSql(ref sWhere, Admins.AdminsName, false); // AdminsName
			if (sWhere != "") {
				SetSearchParm(Admins.AdminsActive); // AdminsActive
				SetSearchParm(Admins.AdminsLevel); // AdminsLevel
				SetSearchParm(Admins.AdminsCallcenter); // AdminsCallcenter
				SetSearchParm(Admins.AdminsName); // AdminsName
			}
			return sWhere;
		}

		// Build search SQL
		public void BuildSearchSql(ref string Where, XTR7_CallcentermaskeCY.cField Fld, bool MultiValue)
		{
			// Substring(2) throws if FldVar has fewer than two characters, so every field passed
			// in needs a FldVar of at least that length.
			string sFldWrk;
			sFldWrk = Fld.FldVar.Substring(2);
			string sFldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue);
			string sFldOpr = Fld.AdvancedSearch.SearchOperator;
			string sFldCond = Fld.AdvancedSearch.SearchCondition;
			string sFldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2);
			string sFldOpr2 = Fld.AdvancedSearch.SearchOperator2;
			string sWrk = "";
			// Operators are compared trimmed and upper-cased, so " like " becomes "LIKE". A blank
			// operator means "=".
			sFldOpr = sFldOpr.Trim().ToUpper();
			if (sFldOpr == "")
				sFldOpr = "=";
			sFldOpr2 = sFldOpr2.Trim().ToUpper();
			if (sFldOpr2 == "")
				sFldOpr2 = "=";
			// Multi-value search stays on only with LIKE as the first operator, and with LIKE as
			// the second operator too when a second value exists.
			if (sFldOpr != "LIKE")
				MultiValue = false;
			if (sFldOpr2 != "LIKE" && sFldVal2 != "")
				MultiValue = false;
			if (MultiValue) {
				// The second value counts only when a condition joins it. Both parts give "(w1)
				// <condition> (w2)", and an empty first value leaves just w2.
				string sWrk1 = sFldVal != "" ? XTR7_CallcentermaskeCY.ew_GetMultiSearchSql(ref Fld, sFldVal) : ""; // Field value 1
				string sWrk2 = sFldVal2 != "" && sFldCond != "" ? XTR7_CallcentermaskeCY.ew_GetMultiSearchSql(ref Fld, sFldVal2) : ""; // Field value 2
				sWrk = sWrk1; // Build final SQL
				if (sWrk2 != "")
					sWrk = sWrk != "" ? "(" + sWrk + ") " + sFldCond + " (" + sWrk2 + ")" : sWrk2;
			} else {
				// Boolean and date values are normalised before ew_GetSearchSql builds the clause
				// from both values, both operators and the condition.
				sFldVal = ConvertSearchValue(ref Fld, sFldVal);
				sFldVal2 = ConvertSearchValue(ref Fld, sFldVal2);
				sWrk = XTR7_CallcentermaskeCY.ew_GetSearchSql(ref Fld, sFldVal, sFldOpr, sFldCond, sFldVal2, sFldOpr2);
			}
			// Non-empty parts are appended in parentheses: with Where "(a)" and part "b", the
			// result is "(a) AND (b)".
			if (sWrk != "") {
				if (Where != "")
					Where += " AND ";
				Where += "(" + sWrk + ")";
			}
		}

		// Set search parameters
		public void SetSearchParm(XTR7_CallcentermaskeCY.cField Fld)
		{
			// Stores five settings under prefixed keys: x_ value, z_ operator, v_ condition, y_
			// second value and w_ second operator. Each key continues with FldVar minus its first
			// two characters. GetSearchParm reads the same keys, so the two prefix sets have to
			// stay in step.
			string sFldWrk = Fld.FldVar.Substring(2);
			Admins.SetAdvancedSearch("x_" + sFldWrk, Fld.AdvancedSearch.SearchValue);
			Admins.SetAdvancedSearch("z_" + sFldWrk, Fld.AdvancedSearch.SearchOperator);
			Admins.SetAdvancedSearch("v_" + sFldWrk, Fld.AdvancedSearch.SearchCondition);
			Admins.SetAdvancedSearch("y_" + sFldWrk, Fld.AdvancedSearch.SearchValue2);
			Admins.SetAdvancedSearch("w_" + sFldWrk, Fld.AdvancedSearch.SearchOperator2);
		}

		// Get search parameters
		public void GetSearchParm(XTR7_CallcentermaskeCY.cField Fld)
		{
			// Mirror of SetSearchParm. All five AdvancedSearch settings are overwritten, including
			// operators that LoadSearchValues set earlier.
			string sFldWrk = Fld.FldVar.Substring(2);
			Fld.AdvancedSearch.SearchValue = Admins.GetAdvancedSearch("x_" + sFldWrk);
			Fld.AdvancedSearch.SearchOperator = Admins.GetAdvancedSearch("z_" + sFldWrk);
			Fld.AdvancedSearch.SearchCondition = Admins.GetAdvancedSearch("v_" + sFldWrk);
			Fld.AdvancedSearch.SearchValue2 = Admins.GetAdvancedSearch("y_" + sFldWrk);
			Fld.AdvancedSearch.SearchOperator2 = Admins.GetAdvancedSearch("w_" + sFldWrk);
		}

		// Retrieve value for search
		public string ConvertSearchValue(ref XTR7_CallcentermaskeCY.cField Fld, string FldVal)
		{
			// For Boolean fields "1" stays "1", and any other non-empty value becomes "0", so
			// "yes" searches for 0. Date values are turned back into storable form with the
			// field's date format. Empty values and other types pass through unchanged.
			if (Fld.FldDataType == XTR7_CallcentermaskeCY.EW_DATATYPE_BOOLEAN) {
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal))
					return FldVal == "1" ? "1" : "0";
			} else if (Fld.FldDataType == XTR7_CallcentermaskeCY.EW_DATATYPE_DATE) {
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal))
					return XTR7_CallcentermaskeCY.ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
			}
			return FldVal;
		}

		// Clear all search parameters
		public void ResetSearchParms()
		{

			// Clear search WHERE clause
			sSrchWhere = "";
			// Clears both the page copy and the stored search clause, then the stored advanced
			// values.
			Admins.SearchWhere = sSrchWhere;

			// Clear advanced search parameters
			ResetAdvancedSearchParms();
		}

		// Clear all advanced search parameters
		public void ResetAdvancedSearchParms()
		{
			// Only the x_ value keys of the four search fields are blanked. The z_, v_, y_ and w_
			// keys keep whatever was stored.
			Admins.SetAdvancedSearch("x_AdminsActive", "");
			Admins.SetAdvancedSearch("x_AdminsLevel", "");
			Admins.SetAdvancedSearch("x_AdminsCallcenter", "");
			Admins.SetAdvancedSearch("x_AdminsName", "");
		}

		// Restore all search parameters
		public void RestoreSearchParms()
		{
			// Any one of the four x_ values in the query string means a new search, so nothing is
			// restored. Otherwise all four fields take every setting from stored state. The
			// decision is kept in RestoreSearch for Page_Main.
			bool bRestore = true;
			if (XTR7_CallcentermaskeCY.ew_Get("x_AdminsActive") != "")
				bRestore = false;
			if (XTR7_CallcentermaskeCY.ew_Get("x_AdminsLevel") != "")
				bRestore = false;
			if (XTR7_CallcentermaskeCY.ew_Get("x_AdminsCallcenter") != "")
				bRestore = false;
			if (XTR7_CallcentermaskeCY.ew_Get("x_AdminsName") != "")
				bRestore = false;
			RestoreSearch = bRestore;
			if (bRestore) {
				GetSearchParm(Admins.AdminsActive); // AdminsActive
				GetSearchParm(Admins.AdminsLevel); // AdminsLevel
				GetSearchParm(Admins.AdminsCallcenter); // AdminsCallcenter
				GetSearchParm(Admins.AdminsName); // AdminsName
			}
		}

		// Set up sort parameters
		public void SetUpSortOrder()
		{

			// Check for "order" parameter
			if (XTR7_CallcentermaskeCY.ew_Get("order") != "") {
				// The order and ordertype values are set on the table first, then UpdateSort runs
				// for each sortable field with that state. AdminsPass and AdminsProfile are not in
				// the list. Any sort change goes back to the first record.
				Admins.CurrentOrder = (string) XTR7_CallcentermaskeCY.ew_Get("order");
				Admins.CurrentOrderType = (string) XTR7_CallcentermaskeCY.ew_Get("ordertype");
				Admins.UpdateSort(Admins.AdminsID); // AdminsID
				Admins.UpdateSort(Admins.AdminsActive); // AdminsActive
				Admins.UpdateSort(Admins.AdminsCommission); // AdminsCommission
				Admins.UpdateSort(Admins.AdminsLevel); // AdminsLevel
				Admins.UpdateSort(Admins.AdminsCallcenter); // AdminsCallcenter
				Admins.UpdateSort(Admins.AdminsName); // AdminsName
				Admins.UpdateSort(Admins.AdminsNickname); // AdminsNickname
				Admins.UpdateSort(Admins.AdminsUser); // AdminsUser
				Admins.UpdateSort(Admins.AdminsEmail); // AdminsEmail
				Admins.UpdateSort(Admins.AdminsBirthDate); // AdminsBirthDate
				Admins.UpdateSort(Admins.AdminsPhone); // AdminsPhone
				Admins.UpdateSort(Admins.AdminsHandy); // AdminsHandy
				Admins.UpdateSort(Admins.AdminsAddress); // AdminsAddress
				Admins.UpdateSort(Admins.AdminsDate); // AdminsDate
				Admins.UpdateSort(Admins.AdminsBank); // AdminsBank
				Admins.UpdateSort(Admins.AdminsBankCode); // AdminsBankCode
				Admins.UpdateSort(Admins.AdminsAccount); // AdminsAccount
				Admins.UpdateSort(Admins.AdminsTCKimlik); // AdminsTCKimlik
				Admins.UpdateSort(Admins.AdminsSSKNumber); // AdminsSSKNumber
				Admins.UpdateSort(Admins.AdminsSSKStartDate); // AdminsSSKStartDate
				Admins.UpdateSort(Admins.AdminsSSKEndDate); // AdminsSSKEndDate
				Admins.UpdateSort(Admins.AdminsParentID); // AdminsParentID
				Admins.UpdateSort(Admins.AdminsCallType); // AdminsCallType
				Admins.UpdateSort(Admins.AdminsBranches); // AdminsBranches
				Admins.StartRecordNumber = 1; // Reset start position
			}
		}

		// Load sort order parameters
		public void LoadSortOrder()
		{
			// When no order is stored yet, the table's SqlOrderBy becomes the stored order, and
			// the call-center, level and name fields are set to ASC. An order already stored is
			// left untouched.
			string sOrderBy = Admins.SessionOrderBy;
			if (sOrderBy == "" && Admins.SqlOrderBy != "") {
				sOrderBy = Admins.SqlOrderBy;
				Admins.SessionOrderBy = sOrderBy;
				Admins.AdminsCallcenter.Sort = "ASC";
				Admins.AdminsLevel.Sort = "ASC";
				Admins.AdminsName.Sort = "ASC";
			}
		}

		// Reset command
		public void ResetCmd()
		{

			// Check if reset command
			if (XTR7_CallcentermaskeCY.ew_Get("cmd") != "") {
				// cmd=reset clears the search. cmd=resetall also clears the master table, both
				// filters and the call-center session value. cmd=resetsort empties the stored
				// order and every field's sort mark. Any non-empty cmd, known or not, restarts at
				// record 1.
				string sCmd = (string) XTR7_CallcentermaskeCY.ew_Get("cmd");

				// Reset search criteria
				if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "reset") || XTR7_CallcentermaskeCY.ew_SameText(sCmd, "resetall")) {
					ResetSearchParms();
				}

				// Reset master/detail keys
				if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "resetall")) {
					Admins.CurrentMasterTable = ""; // Clear master table
					Admins.MasterFilter = "";
					sDbMasterFilter = "";
					Admins.DetailFilter = "";
					sDbDetailFilter = "";
					Admins.AdminsCallcenter.SessionValue = "";
				}

				// Reset sorting order
				if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "resetsort")) {
					string sOrderBy = "";
					Admins.SessionOrderBy = sOrderBy;
					Admins.AdminsID.Sort = "";
					Admins.AdminsActive.Sort = "";
					Admins.AdminsCommission.Sort = "";
					Admins.AdminsLevel.Sort = "";
					Admins.AdminsCallcenter.Sort = "";
					Admins.AdminsName.Sort = "";
					Admins.AdminsNickname.Sort = "";
					Admins.AdminsUser.Sort = "";
					Admins.AdminsEmail.Sort = "";
					Admins.AdminsBirthDate.Sort = "";
					Admins.AdminsPhone.Sort = "";
					Admins.AdminsHandy.Sort = "";
					Admins.AdminsAddress.Sort = "";
					Admins.AdminsDate.Sort = "";
					Admins.AdminsBank.Sort = "";
					Admins.AdminsBankCode.Sort = "";
					Admins.AdminsAccount.Sort = "";
					Admins.AdminsTCKimlik.Sort = "";
					Admins.AdminsSSKNumber.Sort = "";
					Admins.AdminsSSKStartDate.Sort = "";
					Admins.AdminsSSKEndDate.Sort = "";
					Admins.AdminsParentID.Sort = "";
					Admins.AdminsCallType.Sort = "";
					Admins.AdminsBranches.Sort = "";
				}

				// Reset start position
				lStartRec = 1;
				Admins.StartRecordNumber = lStartRec;
			}
		}

        #region Function SetUpListOptions
		public void SetupListOptions()
		{
			XTR7_CallcentermaskeCY.cListOption oListOpt;
			// Adds view, edit and copy in that order, each on the left of the row and shown by its
			// right; copy follows the add right. ListOptions_Load runs before the export and
			// grid-mode check, after which the options are hidden.
			ListOptions.Add("view");
			oListOpt = ListOptions.GetItem("view");
			oListOpt.CssStyle = "white-space: nowrap;";
			oListOpt.Visible = Security.CanView;
			oListOpt.OnLeft = true; // Link on left
			ListOptions.Add("edit");
			oListOpt = ListOptions.GetItem("edit");
			oListOpt.CssStyle = "white-space: nowrap;";
			oListOpt.Visible = Security.CanEdit;
			oListOpt.OnLeft = true; // Link on left
			ListOptions.Add("copy");
			oListOpt = ListOptions.GetItem("copy");
			oListOpt.CssStyle = "white-space: nowrap;";
			oListOpt.Visible = Security.CanAdd;
			oListOpt.OnLeft = true; // Link on left

			// Call ListOptions_Load event
			ListOptions_Load();
			if (Admins.Export != "" || Admins.CurrentAction == "gridadd" || Admins.CurrentAction == "gridedit")
				ListOptions.HideAllOptions();
		}

        #endregion 
        #region ListOptions Events

		// ListOptions Load event
		public void ListOptions_Load()
		{
		}

		// ListOptions Rendered event
		public void ListOptions_Rendered()
		{
		}
        #endregion
        #region Function RenderListOptions

		public void RenderListOptions()
		{
			// Each option first gets defaults, then a body only when its right, ShowOptionLink and
			// its own visibility all allow it. The links use ViewUrl, EditUrl and CopyUrl, which
			// RenderRow sets per row, so RenderRow has to run for the row first.
			ListOptions.LoadDefault();

			// "view"
			XTR7_CallcentermaskeCY.cListOption oListOpt;
			if (Security.CanView && ShowOptionLink() && ListOptions.GetItem("view").Visible) {
				oListOpt = ListOptions.GetItem("view");
				// Link labels come from the language phrases and are HTML-encoded for the alt and
				// title attributes.
				oListOpt.Body = "<a href=\"" + ViewUrl + "\"><img src=\"" + "images/view.gif" + "\" alt=\"" + XTR7_CallcentermaskeCY.ew_HtmlEncode(Language.Phrase("ViewLink")) + "\" title=\"" + XTR7_CallcentermaskeCY.ew_HtmlEncode(Language.Phrase("ViewLink")) + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";
			}

			// "edit"
			if (Security.CanEdit && ShowOptionLink() && ListOptions.GetItem("edit").Visible) {
				oListOpt = ListOptions.GetItem("edit");
				oListOpt.Body = "<a href=\"" + EditUrl + "\"><img src=\"" + "images/edit.gif" + "\" alt=\"" + XTR7_CallcentermaskeCY.ew_HtmlEncode(Language.Phrase("EditLink")) + "\" title=\"" + XTR7_CallcentermaskeCY.ew_HtmlEncode(Language.Phrase("EditLink")) + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";
			}

			// "copy"
			if (Security.CanAdd && ShowOptionLink() && ListOptions.GetItem("copy").Visible) {
				oListOpt = ListOptions.GetItem("copy");
				oListOpt.Body = "<a href=\"" + CopyUrl + "\"><img src=\"" + "images/copy.gif" + "\" alt=\"" + XTR7_CallcentermaskeCY.ew_HtmlEncode(Language.Phrase("CopyLink")) + "\" title=\"" + XTR7_CallcentermaskeCY.ew_HtmlEncode(Language.Phrase("CopyLink")) + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";
			}
			// Empty hook called after the three standard options and before ListOptions_Rendered.
			RenderListOptionsExt();

			// Call ListOptions_Rendered event
			ListOptions_Rendered();
		}
        #endregion 
        #region Function RenderListOptionsExt
		public void RenderListOptionsExt()
		{
		}
        #endregion 
        #region Function SetUpStartRec

		// Set up start position
		public void SetUpStartRec()
		{
            // The arithmetic below divides by lDisplayRecs, so zero rows per page returns here
            // instead of throwing.
            if (lDisplayRecs == 0)
                return;
            if (IsPageRequest()) {

                // Check for a START parameter
                if (XTR7_CallcentermaskeCY.ew_Get("start") != "" && Microsoft.VisualBasic.Information.IsNumeric(XTR7_CallcentermaskeCY.ew_Get("start"))) {
                    // A numeric start value is taken as given and corrected further down.
                    lStartRec = XTR7_CallcentermaskeCY.ew_ConvertToInt(XTR7_CallcentermaskeCY.ew_Get("start"));
                    Admins.StartRecordNumber = lStartRec;
                } else if (XTR7_CallcentermaskeCY.ew_Get("pageno") != "" && Microsoft.VisualBasic.Information.IsNumeric(XTR7_CallcentermaskeCY.ew_Get("pageno"))) {
                    // Check for a PageNo parameter
                    int nPageNo = XTR7_CallcentermaskeCY.ew_ConvertToInt(XTR7_CallcentermaskeCY.ew_Get("pageno"));
                    // Page number to first record, clamped to the last page. With 20 per page and
                    // 45 rows, pageno=5 gives 81, which is above the last page start
                    // ((45-1)/20)*20+1 = 41, so 41 is used. pageno=0 gives -19, which becomes 1.
                    lStartRec = (nPageNo - 1) * lDisplayRecs + 1;
                    if (lStartRec <= 0) {
                        lStartRec = 1;
                    } else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1) {
                        lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
                    }
                    Admins.StartRecordNumber = lStartRec;
                }
            }

            // Check if correct start record counter
            lStartRec = Admins.StartRecordNumber;
            // The stored start is checked whatever set it: below 1 becomes 1, past the total jumps
            // to the last page, and other values round down to a page start. With 20 per page, 27
            // becomes 21, and with 0 rows any positive start becomes 1. lTotalRecs is only set in
            // LoadRecordset, so that runs first.
            if (lStartRec <= 0) {
                // Avoid invalid start record counter
                lStartRec = 1;
                // Reset start record counter
                Admins.StartRecordNumber = lStartRec;
            } else if (lStartRec > lTotalRecs) {
                // Avoid starting record > total records
                lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
                // Point to last page first record
                Admins.StartRecordNumber = lStartRec;
            } else if (((lStartRec - 1) % lDisplayRecs) != 0) {
                lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1;
                // Point to page boundary
                Admins.StartRecordNumber = lStartRec;
            }
        }

        #endregion 
        #region Function LoadDefaultValues
		public void LoadDefaultValues()
		{
			// A new record defaults to the current user's ID in AdminsID and to ew_CurrentDate in
			// AdminsDate.
			Admins.AdminsID.CurrentValue = Security.CurrentUserID;
			Admins.AdminsDate.CurrentValue = XTR7_CallcentermaskeCY.ew_CurrentDate();
		}
        #endregion 
        #region Function LoadSearchValues
		/// <summary>
		/// Takes only the value and the operator of the four searchable fields from the query
		/// string. Conditions and second values are not read here.
		/// </summary>
		public void LoadSearchValues()
		{
			// AdminsActive
			Admins.AdminsActive.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_AdminsActive");
			Admins.AdminsActive.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_AdminsActive");

			// AdminsLevel
			Admins.AdminsLevel.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_AdminsLevel");
			Admins.AdminsLevel.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_AdminsLevel");

			// AdminsCallcenter
			Admins.AdminsCallcenter.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_AdminsCallcenter");
			Admins.AdminsCallcenter.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_AdminsCallcenter");

			// AdminsName
			Admins.AdminsName.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_AdminsName");
			Admins.AdminsName.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_AdminsName");
		}
        #endregion 
        #region Recordset Load methods
		// Load recordset
		public System.Data.Odbc.OdbcDataReader LoadRecordset() {

			// Load list page SQL
			Admins.Recordset_Selecting(ref Admins.CurrentFilter);
			// Recordset_Selecting gets CurrentFilter by reference, so it can change the filter in
			// place before ListSQL is read.
			string sSql = Admins.ListSQL;
			// -1 marks an unknown count. An exception from the count query is swallowed and leaves
			// it at -1.
			lTotalRecs = -1;
			try {
				string sSqlCnt = Admins.SelectCountSQL;
				lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sSqlCnt));
			} catch {
			}

			// Load recordset
			System.Data.Odbc.OdbcDataReader dr = Conn.GetDataReader(sSql);
			// When the count failed, rows are counted by reading the whole forward-only reader,
			// which is then closed and the query run again. With no rows at all the count stays
			// -1.
			if (lTotalRecs < 0 && dr != null && dr.HasRows) {

				// Manual count records
				lTotalRecs = 0;
				while (dr.Read()) {
					lTotalRecs++;
				}
				dr.Close();
				dr = Conn.GetDataReader(sSql);
			}
			// Recordset_Selected sees the reader before it is returned to the caller.
			Admins.Recordset_Selected(dr);
			return dr;
		}

		// Load row
		public bool LoadRow() {
			// Loads the single row matching Admins.KeyFilter into the field objects. Row_Selecting
			// may rewrite the key filter, and the result becomes CurrentFilter before Admins.SQL
			// is read. No row or any exception gives false, and the temporary reader is closed in
			// every case.
			System.Data.Odbc.OdbcDataReader dr = null;
			string sFilter = Admins.KeyFilter;
			Admins.Row_Selecting(ref sFilter);
			Admins.CurrentFilter = sFilter;
			string sSql = Admins.SQL;
			try {
				dr = Conn.GetTempDataReader(sSql);
				if (!dr.Read()) return false;
				LoadRowValues(ref dr); // Load row values
				Admins.Row_Selected(dr);
				return true;
			} catch {
				return false;
			} finally {
				Conn.CloseTempDataReader();
			}
		}

		// Load row values from record
		public void LoadRowValues(ref System.Data.Odbc.OdbcDataReader RsRow) {
			// Copies each column into its field's DbValue. The two flag columns become the strings
			// "1" or "0", which RenderRow compares with "1".
			Admins.AdminsID.DbValue = RsRow["AdminsID"];
			Admins.AdminsActive.DbValue = (XTR7_CallcentermaskeCY.ew_ConvertToBool(RsRow["AdminsActive"]) ? "1" : "0");
			Admins.AdminsCommission.DbValue = (XTR7_CallcentermaskeCY.ew_ConvertToBool(RsRow["AdminsCommission"]) ? "1" : "0");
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

		#endregion

        #region Function RenderRow
        #region Variable definition
		/// <summary>
		/// Scratch state shared by the lookups in RenderRow. Each lookup sets its values anew
		/// before use.
		/// </summary>
		private string sFilterWrk; // Filter
		private string sSqlWrk; // SQL for lookup / auto-fill
		private string sWhereWrk; // Where
		private System.Data.Common.DbDataReader drWrk; // Data reader for lookup / auto-fill
		private ArrayList RsWrk; // Recordset for multi-select / auto-fill
		private string[] arwrk; // Values for multi-select
		private ArrayList alwrk; // Option list
		private OrderedDictionary odWrk; // For DataRow
		#endregion

		// Format a key value as an integer SQL literal (NULL if not an integer)
		private static string SqlIntValue(object value)
		{
			// Key values reach lookup SQL only as parsed integers: " 42 " gives "42", while "4a"
			// or an empty value gives "NULL". A comparison with NULL matches no row, so the lookup
			// then falls back to the raw value.
			long lValue;
			if (long.TryParse(Convert.ToString(value).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out lValue))
				return lValue.ToString(CultureInfo.InvariantCulture);
			return "NULL";
		}

		/// <summary>
		/// Prepares the field objects for the current row type. Common cell styles are set for
		/// every type, then display values for view rows or input values for search rows. Per-row
		/// links are copied from Admins first. Row_Rendering comes next, and Row_Rendered closes
		/// the work except for aggregate-init rows.
		/// </summary>
		public void RenderRow()
		{

			// Get custom View tag
			ViewUrl = Admins.ViewUrl;

			// Get custom Edit tag
			EditUrl = Admins.EditUrl;

			// Get custom InlineEdit tag
			InlineEditUrl = Admins.InlineEditUrl;

			// Get custom Copy tag
			CopyUrl = Admins.CopyUrl;

			// Get custom InlineCopy tag
			InlineCopyUrl = Admins.InlineCopyUrl;

			// Get custom Delete tag
			DeleteUrl = Admins.DeleteUrl;

			// Call Row_Rendering event
			Admins.Row_Rendering();

			// Common render codes for all row types
			// AdminsID
			Admins.AdminsID.CellCssStyle = "white-space: nowrap;";
			Admins.AdminsID.CellCssClass = "";
			// The attribute collections are cleared on every call so nothing from the previous row
			// carries over. The same pattern repeats for each field below.
			Admins.AdminsID.CellAttrs.Clear();
			Admins.AdminsID.ViewAttrs.Clear();
			Admins.AdminsID.EditAttrs.Clear();

			// AdminsActive
			Admins.AdminsActive.CellCssStyle = "white-space: nowrap;";
			Admins.AdminsActive.CellCssClass = "";
			Admins.AdminsActive.CellAttrs.Clear();
			Admins.AdminsActive.ViewAttrs.Clear();
			Admins.AdminsActive.EditAttrs.Clear();

			// AdminsCommission
			Admins.AdminsCommission.CellCssStyle = "white-space: nowrap;";
			Admins.AdminsCommission.CellCssClass = "";
			Admins.AdminsCommission.CellAttrs.Clear();
			Admins.AdminsCommission.ViewAttrs.Clear();
			Admins.AdminsCommission.EditAttrs.Clear();

			// AdminsLevel
			Admins.AdminsLevel.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsLevel.CellCssClass = "";
			Admins.AdminsLevel.CellAttrs.Clear();
			Admins.AdminsLevel.ViewAttrs.Clear();
			Admins.AdminsLevel.EditAttrs.Clear();

			// AdminsCallcenter
			Admins.AdminsCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsCallcenter.CellCssClass = "";
			Admins.AdminsCallcenter.CellAttrs.Clear();
			Admins.AdminsCallcenter.ViewAttrs.Clear();
			Admins.AdminsCallcenter.EditAttrs.Clear();

			// AdminsName
			Admins.AdminsName.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsName.CellCssClass = "";
			Admins.AdminsName.CellAttrs.Clear();
			Admins.AdminsName.ViewAttrs.Clear();
			Admins.AdminsName.EditAttrs.Clear();

			// AdminsNickname
			Admins.AdminsNickname.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsNickname.CellCssClass = "";
			Admins.AdminsNickname.CellAttrs.Clear();
			Admins.AdminsNickname.ViewAttrs.Clear();
			Admins.AdminsNickname.EditAttrs.Clear();

			// AdminsUser
			Admins.AdminsUser.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsUser.CellCssClass = "";
			Admins.AdminsUser.CellAttrs.Clear();
			Admins.AdminsUser.ViewAttrs.Clear();
			Admins.AdminsUser.EditAttrs.Clear();

			// AdminsEmail
			Admins.AdminsEmail.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsEmail.CellCssClass = "";
			Admins.AdminsEmail.CellAttrs.Clear();
			Admins.AdminsEmail.ViewAttrs.Clear();
			Admins.AdminsEmail.EditAttrs.Clear();

			// AdminsBirthDate
			Admins.AdminsBirthDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsBirthDate.CellCssClass = "";
			Admins.AdminsBirthDate.CellAttrs.Clear();
			Admins.AdminsBirthDate.ViewAttrs.Clear();
			Admins.AdminsBirthDate.EditAttrs.Clear();

			// AdminsPhone
			Admins.AdminsPhone.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsPhone.CellCssClass = "";
			Admins.AdminsPhone.CellAttrs.Clear();
			Admins.AdminsPhone.ViewAttrs.Clear();
			Admins.AdminsPhone.EditAttrs.Clear();

			// AdminsHandy
			Admins.AdminsHandy.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsHandy.CellCssClass = "";
			Admins.AdminsHandy.CellAttrs.Clear();
			Admins.AdminsHandy.ViewAttrs.Clear();
			Admins.AdminsHandy.EditAttrs.Clear();

			// AdminsAddress
			Admins.AdminsAddress.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsAddress.CellCssClass = "";
			Admins.AdminsAddress.CellAttrs.Clear();
			Admins.AdminsAddress.ViewAttrs.Clear();
			Admins.AdminsAddress.EditAttrs.Clear();

			// AdminsDate
			Admins.AdminsDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsDate.CellCssClass = "";
			Admins.AdminsDate.CellAttrs.Clear();
			Admins.AdminsDate.ViewAttrs.Clear();
			Admins.AdminsDate.EditAttrs.Clear();

			// AdminsBank
			Admins.AdminsBank.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsBank.CellCssClass = "";
			Admins.AdminsBank.CellAttrs.Clear();
			Admins.AdminsBank.ViewAttrs.Clear();
			Admins.AdminsBank.EditAttrs.Clear();

			// AdminsBankCode
			Admins.AdminsBankCode.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsBankCode.CellCssClass = "";
			Admins.AdminsBankCode.CellAttrs.Clear();
			Admins.AdminsBankCode.ViewAttrs.Clear();
			Admins.AdminsBankCode.EditAttrs.Clear();

			// AdminsAccount
			Admins.AdminsAccount.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsAccount.CellCssClass = "";
			Admins.AdminsAccount.CellAttrs.Clear();
			Admins.AdminsAccount.ViewAttrs.Clear();
			Admins.AdminsAccount.EditAttrs.Clear();

			// AdminsTCKimlik
			Admins.AdminsTCKimlik.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsTCKimlik.CellCssClass = "";
			Admins.AdminsTCKimlik.CellAttrs.Clear();
			Admins.AdminsTCKimlik.ViewAttrs.Clear();
			Admins.AdminsTCKimlik.EditAttrs.Clear();

			// AdminsSSKNumber
			Admins.AdminsSSKNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsSSKNumber.CellCssClass = "";
			Admins.AdminsSSKNumber.CellAttrs.Clear();
			Admins.AdminsSSKNumber.ViewAttrs.Clear();
			Admins.AdminsSSKNumber.EditAttrs.Clear();

			// AdminsSSKStartDate
			Admins.AdminsSSKStartDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsSSKStartDate.CellCssClass = "";
			Admins.AdminsSSKStartDate.CellAttrs.Clear();
			Admins.AdminsSSKStartDate.ViewAttrs.Clear();
			Admins.AdminsSSKStartDate.EditAttrs.Clear();

			// AdminsSSKEndDate
			Admins.AdminsSSKEndDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsSSKEndDate.CellCssClass = "";
			Admins.AdminsSSKEndDate.CellAttrs.Clear();
			Admins.AdminsSSKEndDate.ViewAttrs.Clear();
			Admins.AdminsSSKEndDate.EditAttrs.Clear();

			// AdminsParentID
			Admins.AdminsParentID.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsParentID.CellCssClass = "";
			Admins.AdminsParentID.CellAttrs.Clear();
			Admins.AdminsParentID.ViewAttrs.Clear();
			Admins.AdminsParentID.EditAttrs.Clear();

			// AdminsCallType
			Admins.AdminsCallType.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsCallType.CellCssClass = "";
			Admins.AdminsCallType.CellAttrs.Clear();
			Admins.AdminsCallType.ViewAttrs.Clear();
			Admins.AdminsCallType.EditAttrs.Clear();

			// AdminsBranches
			Admins.AdminsBranches.CellCssStyle = "width: 100px; white-space: nowrap;";
			Admins.AdminsBranches.CellCssClass = "";
			Admins.AdminsBranches.CellAttrs.Clear();
			Admins.AdminsBranches.ViewAttrs.Clear();
			Admins.AdminsBranches.EditAttrs.Clear();
			// View rows: each field gets a display value and style, then an empty link and
			// tooltip, except the name link.
			if (Admins.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW) { // View row
			// AdminsID
				Admins.AdminsID.ViewValue = Admins.AdminsID.CurrentValue;
				Admins.AdminsID.CssStyle = "";
				Admins.AdminsID.CssClass = "";
				Admins.AdminsID.ViewCustomAttributes = "";

			// AdminsActive
			if (Convert.ToString(Admins.AdminsActive.CurrentValue) == "1")
				Admins.AdminsActive.ViewValue = "+";
			else
				Admins.AdminsActive.ViewValue = "-";
				// The sign just above comes from the "1"/"0" strings set by LoadRowValues; any
				// value other than "1" shows "-".
				Admins.AdminsActive.CssStyle = "font-weight:bold;text-align:center;";
				Admins.AdminsActive.CssClass = "";
				Admins.AdminsActive.ViewCustomAttributes = "";

			// AdminsCommission
			if (Convert.ToString(Admins.AdminsCommission.CurrentValue) == "1")
				Admins.AdminsCommission.ViewValue = "Komission";
			else
				Admins.AdminsCommission.ViewValue = "Festlohn";
				// Any commission value other than "1" shows the second label.
				Admins.AdminsCommission.CssStyle = "";
				Admins.AdminsCommission.CssClass = "";
				Admins.AdminsCommission.ViewCustomAttributes = "";

			// AdminsLevel
			if ((Security.CurrentUserLevel & 16) == 16) {
				// The level name is looked up only when bit value 16 is set in CurrentUserLevel;
				// otherwise asterisks are shown. For level 3 the query is SELECT [UserLevelName]
				// FROM [UserLevels] WHERE ([UserLevelID] > 0) AND ([UserLevelID] = 3) ORDER BY
				// [UserLevelID] Asc.
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(Admins.AdminsLevel.CurrentValue)) {
					sFilterWrk = "[UserLevelID] = " + SqlIntValue(Admins.AdminsLevel.CurrentValue);
				sSqlWrk = "SELECT [UserLevelName] FROM [UserLevels]";
				sWhereWrk = "";
				if (sWhereWrk != "")
					sWhereWrk += " AND ";
				sWhereWrk += "([UserLevelID] > 0)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [UserLevelID] Asc";
					// The first matching name is used, and with no match the raw level value is
					// shown. The temporary reader is closed after the lookup.
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						Admins.AdminsLevel.ViewValue = drWrk["UserLevelName"];
					} else {
						Admins.AdminsLevel.ViewValue = Admins.AdminsLevel.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					// An empty level is shown as DBNull.
					Admins.AdminsLevel.ViewValue = System.DBNull.Value;
				}
			} else {
				Admins.AdminsLevel.ViewValue = "********";
			}
				Admins.AdminsLevel.CssStyle = "";
				Admins.AdminsLevel.CssClass = "";
				Admins.AdminsLevel.ViewCustomAttributes = "";

			// AdminsCallcenter
			if (XTR7_CallcentermaskeCY.ew_NotEmpty(Admins.AdminsCallcenter.CurrentValue)) {
				// Same lookup against Callcenters by ID. The result is the name, the raw value
				// when no row matches, or DBNull when the field is empty.
				sFilterWrk = "[CallcentersID] = " + SqlIntValue(Admins.AdminsCallcenter.CurrentValue);
				sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
						Admins.AdminsCallcenter.ViewValue = drWrk["CallcentersName"];
					} else {
						Admins.AdminsCallcenter.ViewValue = Admins.AdminsCallcenter.CurrentValue;
					}
					Conn.CloseTempDataReader();
			} else {
				Admins.AdminsCallcenter.ViewValue = System.DBNull.Value;
			}
			// Convert.ToString turns DBNull into "", so an empty call center shows as an empty
			// string after upper-casing.
			Admins.AdminsCallcenter.ViewValue = Convert.ToString(Admins.AdminsCallcenter.ViewValue).ToUpper();
				Admins.AdminsCallcenter.CssStyle = "";
				Admins.AdminsCallcenter.CssClass = "";
				Admins.AdminsCallcenter.ViewCustomAttributes = "";

			// AdminsName
			Admins.AdminsName.ViewValue = Admins.AdminsName.CurrentValue;
			Admins.AdminsName.ViewValue = Convert.ToString(Admins.AdminsName.ViewValue).ToUpper();
				Admins.AdminsName.CssStyle = "font-weight:bold;";
				Admins.AdminsName.CssClass = "";
				Admins.AdminsName.ViewCustomAttributes = "";

			// AdminsNickname
			Admins.AdminsNickname.ViewValue = Admins.AdminsNickname.CurrentValue;
			Admins.AdminsNickname.ViewValue = Convert.ToString(Admins.AdminsNickname.ViewValue).ToUpper();
				Admins.AdminsNickname.CssStyle = "";
				Admins.AdminsNickname.CssClass = "";
				Admins.AdminsNickname.ViewCustomAttributes = "";

			// AdminsUser
			Admins.AdminsUser.ViewValue = Admins.AdminsUser.CurrentValue;
			// User names and e-mail addresses are shown in lower case, while names, nicknames and
			// bank names are shown in upper case.
			Admins.AdminsUser.ViewValue = Convert.ToString(Admins.AdminsUser.ViewValue).ToLower();
				Admins.AdminsUser.CssStyle = "";
				Admins.AdminsUser.CssClass = "";
				Admins.AdminsUser.ViewCustomAttributes = "";

			// AdminsEmail
			Admins.AdminsEmail.ViewValue = Admins.AdminsEmail.CurrentValue;
			Admins.AdminsEmail.ViewValue = Convert.ToString(Admins.AdminsEmail.ViewValue).ToLower();
				Admins.AdminsEmail.CssStyle = "";
				Admins.AdminsEmail.CssClass = "";
				Admins.AdminsEmail.ViewCustomAttributes = "";

			// AdminsBirthDate
			Admins.AdminsBirthDate.ViewValue = Admins.AdminsBirthDate.CurrentValue;
			// Dates are formatted through ew_FormatDateTime with format code 7, as are the other
			// date fields below.
			Admins.AdminsBirthDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(Admins.AdminsBirthDate.ViewValue, 7);
				Admins.AdminsBirthDate.CssStyle = "";
				Admins.AdminsBirthDate.CssClass = "";
				Admins.AdminsBirthDate.ViewCustomAttributes = "";

			// AdminsPhone
			Admins.AdminsPhone.ViewValue = Admins.AdminsPhone.CurrentValue;
				Admins.AdminsPhone.CssStyle = "";
				Admins.AdminsPhone.CssClass = "";
				Admins.AdminsPhone.ViewCustomAttributes = "";

			// AdminsHandy
			Admins.AdminsHandy.ViewValue = Admins.AdminsHandy.CurrentValue;
				Admins.AdminsHandy.CssStyle = "";
				Admins.AdminsHandy.CssClass = "";
				Admins.AdminsHandy.ViewCustomAttributes = "";

			// AdminsAddress
			Admins.AdminsAddress.ViewValue = Admins.AdminsAddress.CurrentValue;
				Admins.AdminsAddress.CssStyle = "";
				Admins.AdminsAddress.CssClass = "";
				Admins.AdminsAddress.ViewCustomAttributes = "";

			// AdminsDate
			Admins.AdminsDate.ViewValue = Admins.AdminsDate.CurrentValue;
			Admins.AdminsDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(Admins.AdminsDate.ViewValue, 7);
				Admins.AdminsDate.CssStyle = "";
				Admins.AdminsDate.CssClass = "";
				Admins.AdminsDate.ViewCustomAttributes = "";

			// AdminsBank
			Admins.AdminsBank.ViewValue = Admins.AdminsBank.CurrentValue;
			Admins.AdminsBank.ViewValue = Convert.ToString(Admins.AdminsBank.ViewValue).ToUpper();
				Admins.AdminsBank.CssStyle = "";
				Admins.AdminsBank.CssClass = "";
				Admins.AdminsBank.ViewCustomAttributes = "";

			// AdminsBankCode
			Admins.AdminsBankCode.ViewValue = Admins.AdminsBankCode.CurrentValue;
			// Bank, account and identity numbers are only trimmed.
			Admins.AdminsBankCode.ViewValue = Convert.ToString(Admins.AdminsBankCode.ViewValue).Trim();
				Admins.AdminsBankCode.CssStyle = "";
				Admins.AdminsBankCode.CssClass = "";
				Admins.AdminsBankCode.ViewCustomAttributes = "";

			// AdminsAccount
			Admins.AdminsAccount.ViewValue = Admins.AdminsAccount.CurrentValue;
			Admins.AdminsAccount.ViewValue = Convert.ToString(Admins.AdminsAccount.ViewValue).Trim();
				Admins.AdminsAccount.CssStyle = "";
				Admins.AdminsAccount.CssClass = "";
				Admins.AdminsAccount.ViewCustomAttributes = "";

			// AdminsTCKimlik
			Admins.AdminsTCKimlik.ViewValue = Admins.AdminsTCKimlik.CurrentValue;
			Admins.AdminsTCKimlik.ViewValue = Convert.ToString(Admins.AdminsTCKimlik.ViewValue).Trim();
				Admins.AdminsTCKimlik.CssStyle = "";
				Admins.AdminsTCKimlik.CssClass = "";
				Admins.AdminsTCKimlik.ViewCustomAttributes = "";

			// AdminsSSKNumber
			Admins.AdminsSSKNumber.ViewValue = Admins.AdminsSSKNumber.CurrentValue;
			Admins.AdminsSSKNumber.ViewValue = Convert.ToString(Admins.AdminsSSKNumber.ViewValue).Trim();
				Admins.AdminsSSKNumber.CssStyle = "";
				Admins.AdminsSSKNumber.CssClass = "";
				Admins.AdminsSSKNumber.ViewCustomAttributes = "";

			// AdminsSSKStartDate
			Admins.AdminsSSKStartDate.ViewValue = Admins.AdminsSSKStartDate.CurrentValue;
			Admins.AdminsSSKStartDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(Admins.AdminsSSKStartDate.ViewValue, 7);
				Admins.AdminsSSKStartDate.CssStyle = "";
				Admins.AdminsSSKStartDate.CssClass = "";
				Admins.AdminsSSKStartDate.ViewCustomAttributes = "";

			// AdminsSSKEndDate
			Admins.AdminsSSKEndDate.ViewValue = Admins.AdminsSSKEndDate.CurrentValue;
			Admins.AdminsSSKEndDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(Admins.AdminsSSKEndDate.ViewValue, 7);
				Admins.AdminsSSKEndDate.CssStyle = "";
				Admins.AdminsSSKEndDate.CssClass = "";
				Admins.AdminsSSKEndDate.ViewCustomAttributes = "";

			// AdminsParentID
			if (XTR7_CallcentermaskeCY.ew_NotEmpty(Admins.AdminsParentID.CurrentValue)) {
				// The parent is another Admins row. Its name is shown, or the raw ID when no such
				// row exists.
				sFilterWrk = "[AdminsID] = " + SqlIntValue(Admins.AdminsParentID.CurrentValue);
				sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
						Admins.AdminsParentID.ViewValue = drWrk["AdminsName"];
					} else {
						Admins.AdminsParentID.ViewValue = Admins.AdminsParentID.CurrentValue;
					}
					Conn.CloseTempDataReader();
			} else {
				Admins.AdminsParentID.ViewValue = System.DBNull.Value;
			}
			Admins.AdminsParentID.ViewValue = Convert.ToString(Admins.AdminsParentID.ViewValue).ToUpper();
				Admins.AdminsParentID.CssStyle = "";
				Admins.AdminsParentID.CssClass = "";
				Admins.AdminsParentID.ViewCustomAttributes = "";

			// AdminsCallType
			if (XTR7_CallcentermaskeCY.ew_NotEmpty(Admins.AdminsCallType.CurrentValue)) {
				// Looks up the call type text by ID, with the same fallback to the raw value or
				// DBNull.
				sFilterWrk = "[CallTypesID] = " + SqlIntValue(Admins.AdminsCallType.CurrentValue);
				sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallTypesID] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
						Admins.AdminsCallType.ViewValue = drWrk["CallTypesType"];
					} else {
						Admins.AdminsCallType.ViewValue = Admins.AdminsCallType.CurrentValue;
					}
					Conn.CloseTempDataReader();
			} else {
				Admins.AdminsCallType.ViewValue = System.DBNull.Value;
			}
			Admins.AdminsCallType.ViewValue = Convert.ToString(Admins.AdminsCallType.ViewValue).ToUpper();
				Admins.AdminsCallType.CssStyle = "";
				Admins.AdminsCallType.CssClass = "";
				Admins.AdminsCallType.ViewCustomAttributes = "";

			// AdminsBranches
			if (XTR7_CallcentermaskeCY.ew_NotEmpty(Admins.AdminsBranches.CurrentValue)) {
				// The stored value is a comma list of call-center IDs. "2, 5" builds SELECT
				// [CallcentersName] FROM [Callcenters] WHERE ([CallcentersID] = 2 OR
				// [CallcentersID] = 5) ORDER BY [CallcentersName] Asc. A part that is not an
				// integer becomes "= NULL" and matches nothing.
				arwrk = Convert.ToString(Admins.AdminsBranches.CurrentValue).Split(new char[] {','});
				sFilterWrk = "";
				foreach(string arwrktmp in arwrk) {
					if (sFilterWrk != "") sFilterWrk += " OR ";
				sFilterWrk += "[CallcentersID] = " + SqlIntValue(arwrktmp.Trim());
			}
				sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				// Names are joined in query order with ew_ViewOptionSeparator between them and
				// none after the last. The joined text, separators included, is upper-cased
				// afterwards.
				RsWrk = Conn.GetRows(sSqlWrk);
				Admins.AdminsBranches.ViewValue = "";
				for (int iWrk = 0; iWrk < RsWrk.Count; iWrk++) {
					odWrk = (OrderedDictionary) RsWrk[iWrk];
					Admins.AdminsBranches.ViewValue = string.Concat(Admins.AdminsBranches.ViewValue, odWrk["CallcentersName"]);
					if (iWrk < RsWrk.Count - 1)
						Admins.AdminsBranches.ViewValue = string.Concat(Admins.AdminsBranches.ViewValue, XTR7_CallcentermaskeCY.ew_ViewOptionSeparator(iWrk));
				}
			} else {
				Admins.AdminsBranches.ViewValue = System.DBNull.Value;
			}
			Admins.AdminsBranches.ViewValue = Convert.ToString(Admins.AdminsBranches.ViewValue).ToUpper();
				Admins.AdminsBranches.CssStyle = "";
				Admins.AdminsBranches.CssClass = "";
				Admins.AdminsBranches.ViewCustomAttributes = "";

				// AdminsID
				Admins.AdminsID.HrefValue = "";
				Admins.AdminsID.TooltipValue = "";

				// AdminsActive
				Admins.AdminsActive.HrefValue = "";
				Admins.AdminsActive.TooltipValue = "";

				// AdminsCommission
				Admins.AdminsCommission.HrefValue = "";
				Admins.AdminsCommission.TooltipValue = "";

				// AdminsLevel
				Admins.AdminsLevel.HrefValue = "";
				Admins.AdminsLevel.TooltipValue = "";

				// AdminsCallcenter
				Admins.AdminsCallcenter.HrefValue = "";
				Admins.AdminsCallcenter.TooltipValue = "";

				// AdminsName
				if (!Convert.IsDBNull(Admins.AdminsID.CurrentValue)) {
					// The name links to the AdminsID display value, or to its raw value when that
					// is empty. Exports turn the link into a full URL, and a DBNull ID gives no
					// link.
					Admins.AdminsName.HrefValue = XTR7_CallcentermaskeCY.ew_NotEmpty(Admins.AdminsID.ViewValue) ? Convert.ToString(Admins.AdminsID.ViewValue) : Convert.ToString(Admins.AdminsID.CurrentValue);
					if (Admins.Export != "")
						Admins.AdminsName.HrefValue = XTR7_CallcentermaskeCY.ew_ConvertFullUrl(Convert.ToString(Admins.AdminsName.HrefValue));
				} else {
					Admins.AdminsName.HrefValue = "";
				}
				Admins.AdminsName.TooltipValue = "";

				// AdminsNickname
				Admins.AdminsNickname.HrefValue = "";
				Admins.AdminsNickname.TooltipValue = "";

				// AdminsUser
				Admins.AdminsUser.HrefValue = "";
				Admins.AdminsUser.TooltipValue = "";

				// AdminsEmail
				Admins.AdminsEmail.HrefValue = "";
				Admins.AdminsEmail.TooltipValue = "";

				// AdminsBirthDate
				Admins.AdminsBirthDate.HrefValue = "";
				Admins.AdminsBirthDate.TooltipValue = "";

				// AdminsPhone
				Admins.AdminsPhone.HrefValue = "";
				Admins.AdminsPhone.TooltipValue = "";

				// AdminsHandy
				Admins.AdminsHandy.HrefValue = "";
				Admins.AdminsHandy.TooltipValue = "";

				// AdminsAddress
				Admins.AdminsAddress.HrefValue = "";
				Admins.AdminsAddress.TooltipValue = "";

				// AdminsDate
				Admins.AdminsDate.HrefValue = "";
				Admins.AdminsDate.TooltipValue = "";

				// AdminsBank
				Admins.AdminsBank.HrefValue = "";
				Admins.AdminsBank.TooltipValue = "";

				// AdminsBankCode
				Admins.AdminsBankCode.HrefValue = "";
				Admins.AdminsBankCode.TooltipValue = "";

				// AdminsAccount
				Admins.AdminsAccount.HrefValue = "";
				Admins.AdminsAccount.TooltipValue = "";

				// AdminsTCKimlik
				Admins.AdminsTCKimlik.HrefValue = "";
				Admins.AdminsTCKimlik.TooltipValue = "";

				// AdminsSSKNumber
				Admins.AdminsSSKNumber.HrefValue = "";
				Admins.AdminsSSKNumber.TooltipValue = "";

				// AdminsSSKStartDate
				Admins.AdminsSSKStartDate.HrefValue = "";
				Admins.AdminsSSKStartDate.TooltipValue = "";

				// AdminsSSKEndDate
				Admins.AdminsSSKEndDate.HrefValue = "";
				Admins.AdminsSSKEndDate.TooltipValue = "";

				// AdminsParentID
				Admins.AdminsParentID.HrefValue = "";
				Admins.AdminsParentID.TooltipValue = "";

				// AdminsCallType
				Admins.AdminsCallType.HrefValue = "";
				Admins.AdminsCallType.TooltipValue = "";

				// AdminsBranches
				Admins.AdminsBranches.HrefValue = "";
				Admins.AdminsBranches.TooltipValue = "";

			// Search row
			} else if (Admins.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_SEARCH) { // Search row

				// AdminsID
				Admins.AdminsID.EditCustomAttributes = "";
				// Search rows: for logged-in non-admins AdminsID becomes a list of every Admins
				// ID. For everyone else it is the HTML-encoded search value.
				if (!Security.IsAdmin() && Security.IsLoggedIn()) { // Non system admin
					sFilterWrk = "";
					sSqlWrk = "SELECT [AdminsID], [AdminsID] AS AdminsID2 FROM [Admins]";
					sWhereWrk = "";
					if (sFilterWrk != "") {
						if (sWhereWrk != "")
							sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "")
						sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
					Admins.AdminsID.EditValue = Conn.GetRows(sSqlWrk);
				} else {
					Admins.AdminsID.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsID.AdvancedSearch.SearchValue);
				}

				// AdminsActive
				Admins.AdminsActive.EditCustomAttributes = "";
				// Flag fields get two fixed options, each a dictionary holding the stored value
				// under "0" and the label under "1". "1" shows "+", and "0" shows "-".
				alwrk = new ArrayList();
				odWrk = new OrderedDictionary();
				odWrk["0"] = "1";
				odWrk["1"] = "+";
				alwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk["0"] = "0";
				odWrk["1"] = "-";
				alwrk.Add(odWrk);
				Admins.AdminsActive.EditValue = alwrk;

				// AdminsCommission
				Admins.AdminsCommission.EditCustomAttributes = "";
				alwrk = new ArrayList();
				odWrk = new OrderedDictionary();
				odWrk["0"] = "1";
				odWrk["1"] = "Komission";
				alwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk["0"] = "0";
				odWrk["1"] = "Festlohn";
				alwrk.Add(odWrk);
				Admins.AdminsCommission.EditValue = alwrk;

				// AdminsLevel
				Admins.AdminsLevel.EditCustomAttributes = "";
				// Without the admin right the level is masked. Otherwise every level above 0 is
				// listed in ID order, after a blank PleaseSelect entry inserted first.
				if (!Security.CanAdmin) { // Non system admin
					Admins.AdminsLevel.EditValue = "********";
				} else {
				sFilterWrk = "";
				sSqlWrk = "SELECT [UserLevelID], [UserLevelName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [UserLevels]";
				sWhereWrk = "";
				if (sWhereWrk != "")
					sWhereWrk += " AND ";
				sWhereWrk += "([UserLevelID] > 0)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [UserLevelID] Asc";
					alwrk = Conn.GetRows(sSqlWrk);
					alwrk.Insert(0, new OrderedDictionary());
					((OrderedDictionary) alwrk[0])["0"] = "";
					((OrderedDictionary) alwrk[0])["1"] = Language.Phrase("PleaseSelect");
					Admins.AdminsLevel.EditValue = alwrk;
				}

				// AdminsCallcenter
				Admins.AdminsCallcenter.EditCustomAttributes = "";
				// When a master call center is held in the session, it becomes the search value
				// and its name is rendered as a view value. Otherwise the field offers call
				// centers with ID above 1, narrowed by Callcenters.AddUserIDFilter, after a blank
				// first entry.
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(Admins.AdminsCallcenter.SessionValue)) {
					Admins.AdminsCallcenter.AdvancedSearch.SearchValue = Admins.AdminsCallcenter.SessionValue;
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(Admins.AdminsCallcenter.CurrentValue)) {
					sFilterWrk = "[CallcentersID] = " + SqlIntValue(Admins.AdminsCallcenter.CurrentValue);
					sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
					sWhereWrk = "";
					if (sFilterWrk != "") {
						if (sWhereWrk != "")
							sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "")
						sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [CallcentersName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						Admins.AdminsCallcenter.ViewValue = drWrk["CallcentersName"];
					} else {
						Admins.AdminsCallcenter.ViewValue = Admins.AdminsCallcenter.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Admins.AdminsCallcenter.ViewValue = System.DBNull.Value;
				}
				Admins.AdminsCallcenter.ViewValue = Convert.ToString(Admins.AdminsCallcenter.ViewValue).ToUpper();
					Admins.AdminsCallcenter.CssStyle = "";
					Admins.AdminsCallcenter.CssClass = "";
					Admins.AdminsCallcenter.ViewCustomAttributes = "";
				} else {
				sFilterWrk = "";
				sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
				sWhereWrk = "([CallcentersID] > 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "")
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
					alwrk = Conn.GetRows(sSqlWrk);
					alwrk.Insert(0, new OrderedDictionary());
					((OrderedDictionary) alwrk[0])["0"] = "";
					((OrderedDictionary) alwrk[0])["1"] = Language.Phrase("PleaseSelect");
					Admins.AdminsCallcenter.EditValue = alwrk;
				}

				// AdminsName
				Admins.AdminsName.EditCustomAttributes = "";
				// Text fields show their current search value HTML-encoded. Date fields also fill
				// EditValue2 from the second search value.
				Admins.AdminsName.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsName.AdvancedSearch.SearchValue);

				// AdminsNickname
				Admins.AdminsNickname.EditCustomAttributes = "";
				Admins.AdminsNickname.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsNickname.AdvancedSearch.SearchValue);

				// AdminsUser
				Admins.AdminsUser.EditCustomAttributes = "";
				Admins.AdminsUser.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsUser.AdvancedSearch.SearchValue);

				// AdminsEmail
				Admins.AdminsEmail.EditCustomAttributes = "";
				Admins.AdminsEmail.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsEmail.AdvancedSearch.SearchValue);

				// AdminsBirthDate
				Admins.AdminsBirthDate.EditCustomAttributes = "";
				Admins.AdminsBirthDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsBirthDate.AdvancedSearch.SearchValue);
				Admins.AdminsBirthDate.EditCustomAttributes = "";
				Admins.AdminsBirthDate.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsBirthDate.AdvancedSearch.SearchValue2);

				// AdminsPhone
				Admins.AdminsPhone.EditCustomAttributes = "";
				Admins.AdminsPhone.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsPhone.AdvancedSearch.SearchValue);

				// AdminsHandy
				Admins.AdminsHandy.EditCustomAttributes = "";
				Admins.AdminsHandy.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsHandy.AdvancedSearch.SearchValue);

				// AdminsAddress
				Admins.AdminsAddress.EditCustomAttributes = "";
				Admins.AdminsAddress.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsAddress.AdvancedSearch.SearchValue);

				// AdminsDate
				Admins.AdminsDate.EditCustomAttributes = "";
				Admins.AdminsDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsDate.AdvancedSearch.SearchValue);
				Admins.AdminsDate.EditCustomAttributes = "";
				Admins.AdminsDate.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsDate.AdvancedSearch.SearchValue2);

				// AdminsBank
				Admins.AdminsBank.EditCustomAttributes = "";
				Admins.AdminsBank.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsBank.AdvancedSearch.SearchValue);

				// AdminsBankCode
				Admins.AdminsBankCode.EditCustomAttributes = "";
				Admins.AdminsBankCode.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsBankCode.AdvancedSearch.SearchValue);

				// AdminsAccount
				Admins.AdminsAccount.EditCustomAttributes = "";
				Admins.AdminsAccount.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsAccount.AdvancedSearch.SearchValue);

				// AdminsTCKimlik
				Admins.AdminsTCKimlik.EditCustomAttributes = "";
				Admins.AdminsTCKimlik.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsTCKimlik.AdvancedSearch.SearchValue);

				// AdminsSSKNumber
				Admins.AdminsSSKNumber.EditCustomAttributes = "";
				Admins.AdminsSSKNumber.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsSSKNumber.AdvancedSearch.SearchValue);

				// AdminsSSKStartDate
				Admins.AdminsSSKStartDate.EditCustomAttributes = "";
				Admins.AdminsSSKStartDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsSSKStartDate.AdvancedSearch.SearchValue);
				Admins.AdminsSSKStartDate.EditCustomAttributes = "";
				Admins.AdminsSSKStartDate.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsSSKStartDate.AdvancedSearch.SearchValue2);

				// AdminsSSKEndDate
				Admins.AdminsSSKEndDate.EditCustomAttributes = "";
				Admins.AdminsSSKEndDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsSSKEndDate.AdvancedSearch.SearchValue);
				Admins.AdminsSSKEndDate.EditCustomAttributes = "";
				Admins.AdminsSSKEndDate.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(Admins.AdminsSSKEndDate.AdvancedSearch.SearchValue2);

				// AdminsParentID
				Admins.AdminsParentID.EditCustomAttributes = "";
				// Logged-in non-admins get a parent list limited by AddParentUserIDFilter for the
				// row's AdminsID. For everyone else EditValue is left as it was.
				if (!Security.IsAdmin() && Security.IsLoggedIn()) { // Non system admin
					sFilterWrk = "";
					sFilterWrk = Admins.AddParentUserIDFilter("", Admins.AdminsID.CurrentValue);
					sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [Admins]";
					sWhereWrk = "";
					if (sFilterWrk != "") {
						if (sWhereWrk != "")
							sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "")
						sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					Admins.AdminsParentID.EditValue = Conn.GetRows(sSqlWrk);
				}

				// AdminsCallType
				Admins.AdminsCallType.EditCustomAttributes = "";

				// AdminsBranches
				Admins.AdminsBranches.EditCustomAttributes = "";
			} 
			// Aggregate-init rows skip Row_Rendered. All other types call it, including rows that
			// matched neither branch above.
			if (Admins.RowType != XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT) 
				Admins.Row_Rendered();
		}
        #endregion
        #region Function ValidateSearch
        /// <summary>
        /// Clears gsSearchError and always reports success. Page_Main reads gsSearchError
        /// afterwards to decide whether to build the advanced-search clause.
        /// </summary>
        public bool ValidateSearch()
        {

            // Initialize
            ParentPage.gsSearchError = "";

            // Return validate result
            return true;
        }
        #endregion

        #region Function LoadAdvancedSearch
		public void LoadAdvancedSearch()
		{
			// Fills only the first search value of the four fields from stored state. Operators
			// and second values stay untouched, unlike in GetSearchParm.
			Admins.AdminsActive.AdvancedSearch.SearchValue = Admins.GetAdvancedSearch("x_AdminsActive");
			Admins.AdminsLevel.AdvancedSearch.SearchValue = Admins.GetAdvancedSearch("x_AdminsLevel");
			Admins.AdminsCallcenter.AdvancedSearch.SearchValue = Admins.GetAdvancedSearch("x_AdminsCallcenter");
			Admins.AdminsName.AdvancedSearch.SearchValue = Admins.GetAdvancedSearch("x_AdminsName");
		}
        #endregion 
        #region Function ShowOptionLink
		// Return true if show option link
		public bool ShowOptionLink()
		{
			// Row links are shown to anonymous users, to admins, and to users for whom the row's
			// AdminsID passes IsValidUserID.
			return !Security.IsLoggedIn() || Security.IsAdmin() || Security.IsValidUserID(Admins.AdminsID.CurrentValue);
		}
        #endregion 
        #region Function SetUpMasterDetail
		public void SetUpMasterDetail()
		{
			// Only showmaster=Callcenters with a numeric CallcentersID gives a valid master. With
			// CallcentersID=7, the placeholders @CallcentersID@ and @AdminsCallcenter@ in the two
			// filter templates become 7. With "abc" the master is rejected and nothing is stored.
			bool bValidMaster = false;
			string sMasterPage = "";

			// Check for table change (master table change)
			if (XTR7_CallcentermaskeCY.ew_Get("showmaster") != "") {
				sMasterPage = XTR7_CallcentermaskeCY.ew_Get("showmaster");
				if (sMasterPage == "Callcenters") {
					bValidMaster = true;
					sDbMasterFilter = Admins.SqlMasterFilter_Callcenters;
					sDbDetailFilter = Admins.SqlDetailFilter_Callcenters;
					if (XTR7_CallcentermaskeCY.ew_Get("CallcentersID") != "") {
						Callcenters.CallcentersID.QueryStringValue = XTR7_CallcentermaskeCY.ew_Get("CallcentersID");
						Admins.AdminsCallcenter.QueryStringValue = Callcenters.CallcentersID.QueryStringValue;
						if (!Microsoft.VisualBasic.Information.IsNumeric(Callcenters.CallcentersID.QueryStringValue))
							bValidMaster = false;
						else
							Admins.AdminsCallcenter.SessionValue = Admins.AdminsCallcenter.QueryStringValue;
						sDbMasterFilter = sDbMasterFilter.Replace("@CallcentersID@", SqlIntValue(Callcenters.CallcentersID.QueryStringValue));
						sDbDetailFilter = sDbDetailFilter.Replace("@AdminsCallcenter@", SqlIntValue(Callcenters.CallcentersID.QueryStringValue));
					} else {
						bValidMaster = false;
					}
				}
			}
			// A valid master is stored together with both filters, and the list restarts at record
			// 1.
			if (bValidMaster) {

				// Save current master table
				Admins.CurrentMasterTable = sMasterPage;
				lStartRec = 1;
				Admins.StartRecordNumber = lStartRec;
				Admins.MasterFilter = sDbMasterFilter; // Set up master filter
				Admins.DetailFilter = sDbDetailFilter; // Set up detail filter

				// Clear previous master key from Session
				if (sMasterPage != "Callcenters") {
					if (Admins.AdminsCallcenter.QueryStringValue == "")
						Admins.AdminsCallcenter.SessionValue = "";
				}
			}
		}
        #endregion 

        #region "Write Audit Trail start/end for grid update"
        // Write Audit Trail start/end for grid update
        public void WriteAuditTrailDummy(string typ) {
            // Writes one audit entry with user "log", table "Admins" and an ID made of the current
            // local time as fourteen digits, year to second. The entry also holds the script name,
            // the current user ID, the given status and the client IP, and the last three values
            // are empty.
            string table = "Admins";
            string usr = "log";
            DateTime dt = DateTime.Now;
            string id = dt.ToString("yyyyMMddHHmmss");
            string scrpt = Convert.ToString(System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"]);
            string usrwrk = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
            string stat = typ;
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, id, scrpt, usrwrk, stat, table, XTR7_CallcentermaskeCY.ew_CurrentUserIP(), "", "", "");
        }
        #endregion
    }
    #endregion
}
