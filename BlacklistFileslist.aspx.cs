/*
 * Serves a paged, searchable, sortable list of blacklist file records. The ASP.NET page builds the
 * nested page object, runs its Page_Init and Page_Main in that order, and disposes it on unload.
 * Page_Init loads the user profile, enforces login and list permission through Page_Terminate
 * redirects, and reads export parameters. Page_Main merges the description search, sort order,
 * page size and permission filter into a WHERE clause that it stores in session on the table
 * object. LoadRecordset, SetUpStartRec, RenderRow and RenderListOptions then fetch, page and
 * format the rows, and each admin value is resolved to a name by a separate query.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Common;
using System.Data.Odbc;
using System.Web;
using Microsoft.VisualBasic;

/// <summary>
/// The ASP.NET page holds one page object per request, created in Page_Load and disposed in
/// Page_Unload.
/// </summary>
public class BlacklistFileslist : XTR7_CallcentermaskeCY {

    // Page object
    public cBlacklistFiles_list BlacklistFiles_list;

    // Page init
    protected void Page_Load(object sender, EventArgs e) {
        // The object must be built before Page_Init because its constructor creates the table
        // objects, the connection and the list options that Page_Init and Page_Main read.
        BlacklistFiles_list = new cBlacklistFiles_list(this);
        BlacklistFiles_list.Page_Init();
        // Buffering keeps output unsent, so Page_Terminate can still clear the response and
        // redirect. NoCache sets a no-cache header so each visit asks the server again.
        Response.Buffer = true;
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Page_Main only computes the filter, sort and paging state and stores it in session; it
        // does not read any rows.
        BlacklistFiles_list.Page_Main();
    }

    // Page unload
    protected void Page_Unload(object sender, EventArgs e) {
        // The field stays null if construction in Page_Load threw, and Dispose is skipped in that
        // case.
        if (BlacklistFiles_list != null) {
            BlacklistFiles_list.Dispose();
        }
    }

    // Page class
    public class cBlacklistFiles_list : XTR7Page, IDisposable {

        private ArrayList RsWrk;
        /// <summary>
        /// drWrk receives the temporary reader for the admin-name lookup in RenderRow and is
        /// released through Conn.CloseTempDataReader rather than closed directly.
        /// </summary>
        private DbDataReader drWrk;
        /// <summary>
        /// RenderRow overwrites these scratch strings for each lookup query, so their values only
        /// mean something within one RenderRow call.
        /// </summary>
        private string sSqlWrk;
        private string sWhereWrk;
        private string sFilterWrk;
        private string[] arwrk;
        private ArrayList alwrk;
        private OrderedDictionary odwrk;
        private string[] armultiwrk;

        /// <summary>
        /// Page size: -1 means all records, which comes from RecPerPage=all. SetUpStartRec does
        /// nothing when this is 0.
        /// </summary>
        public int lDisplayRecs; // Number of display records
        /// <summary>
        /// One-based index of the first record shown. SetUpStartRec moves it onto a page boundary.
        /// </summary>
        public int lStartRec;
        public int lStopRec;
        /// <summary>
        /// LoadRecordset sets this; -1 means the total is not known yet. SetUpStartRec needs it to
        /// be set first.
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
        /// <summary>
        /// RestoreSearchParms sets this, and Page_Main reads it to decide whether paging goes back
        /// to record 1.
        /// </summary>
        public bool RestoreSearch;
        public int x_ewPriv;
        public cNumericPager Pager;

        // Debug message
        public string DebugMsg {
            get {
                // The getter wraps the collected text in a paragraph only when there is some. The
                // setter appends after a <br /> instead of replacing, so setting "a" and then "b"
                // makes the getter return "<p>a<br />b</p>".
                if (m_DebugMsg != "") {
                    return "<p>" + m_DebugMsg + "</p>";
                }
                return m_DebugMsg;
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
            get {
                // The message lives in session, so it survives a Page_Terminate redirect, for
                // example the one to login.aspx in Page_Init.
                return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
            }
            set {
                if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
                    // A value equal to the whole stored text is skipped, so setting the same
                    // message twice does not repeat it. A value that matches only an earlier part
                    // is still appended: with "A<br>B" stored, setting "A" gives "A<br>B<br>A".
                    if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) { // Append
                        ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
                    }
                } else {
                    ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }

        // Show message
        public void ShowMessage() {
            string sMessage = Message;
            // Message_Showing can rewrite or blank the text first. An empty result prints nothing,
            // but session is cleared in every case, so a message is written at most once.
            Message_Showing(ref sMessage);
            if (sMessage != "") { // Message in Session, display
                ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
            }
            ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
        }

        // Page URL
        public string PageUrl {
            get {
                // The result always ends in "?" or "&", so callers append "name=value" directly.
                // With tokens on it is the current page plus "?t=" + TableVar + "&".
                string PageUrl = ew_CurrentPage() + "?";
                if (BlacklistFiles.UseTokenInUrl) {
                    PageUrl += "t=" + BlacklistFiles.TableVar + "&"; // Add page token
                }
                return PageUrl;
            }
        }

        // Validate page request
        public bool IsPageRequest() {
            // With tokens on, a "t" in the query string overrides a posted one. With no token at
            // all the request is refused, and Page_Main then skips every search, sort and paging
            // parameter.
            if (BlacklistFiles.UseTokenInUrl) {
                bool result = false;
                if (ObjForm != null) {
                    result = (BlacklistFiles.TableVar == ObjForm.GetValue("t"));
                }
                if (ew_Get("t") != "") {
                    result = (BlacklistFiles.TableVar == ew_Get("t"));
                }
                return result;
            }
            return true;
        }

        // ASP.NET page object
        public BlacklistFileslist AspNetPage {
            get {
                // m_ParentPage is set in the constructor from its argument. The cast throws
                // InvalidCastException if that argument is not a BlacklistFileslist.
                return (BlacklistFileslist)m_ParentPage;
            }
        }

        // BlacklistFiles
        public cBlacklistFiles BlacklistFiles {
            get {
                // The table object is stored on ParentPage, not on this class, so the ASP.NET page
                // and this object share one instance.
                return ParentPage.BlacklistFiles;
            }
            set {
                ParentPage.BlacklistFiles = value;
            }
        }

        // Admins
        public cAdmins Admins {
            get {
                return ParentPage.Admins;
            }
            set {
                ParentPage.Admins = value;
            }
        }

        // Common URLs
        public string AddUrl = "";
        /// <summary>
        /// RenderRow overwrites the edit, copy, delete and view URLs for each row.
        /// RenderListOptions reads EditUrl and DeleteUrl, so RenderRow must run for a row before
        /// its options are rendered.
        /// </summary>
        public string EditUrl = "";
        public string CopyUrl = "";
        public string DeleteUrl = "";
        public string ViewUrl = "";
        public string ListUrl = "";

        // Export URLs
        public string ExportPrintUrl = "";
        /// <summary>
        /// These are built once in the constructor from PageUrl; only the export type differs
        /// between them.
        /// </summary>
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

        protected string m_DebugMsg = "";

        // Constructor
        public cBlacklistFiles_list(XTR7_CallcentermaskeCY APage) {
            // This must be set first, because the BlacklistFiles and Admins setters below write
            // through ParentPage.
            m_ParentPage = APage;
            m_Page = this;
            m_PageID = "list";
            m_PageObjName = "BlacklistFiles_list";
            m_PageObjTypeName = "cBlacklistFiles_list";

            // Initialize language object
            Language = new cLanguage(this);

            // Table name
            m_TableName = "BlacklistFiles";

            // Initialize table objects
            BlacklistFiles = new cBlacklistFiles(this);
            Admins = new cAdmins(this);

            // Initialize URLs
            ExportPrintUrl = PageUrl + "export=print";
            // These depend on PageUrl, which reads BlacklistFiles.UseTokenInUrl, so they must come
            // after the table objects are created. With tokens on, ExportExcelUrl becomes the
            // current page plus "?t=" + TableVar + "&export=excel".
            ExportExcelUrl = PageUrl + "export=excel";
            ExportWordUrl = PageUrl + "export=word";
            ExportHtmlUrl = PageUrl + "export=html";
            ExportXmlUrl = PageUrl + "export=xml";
            ExportCsvUrl = PageUrl + "export=csv";
            AddUrl = BlacklistFiles.AddUrl;
            InlineAddUrl = PageUrl + "a=add";
            GridAddUrl = PageUrl + "a=gridadd";
            GridEditUrl = PageUrl + "a=gridedit";
            // These two use fixed page names with no token, unlike the URLs built from PageUrl.
            MultiDeleteUrl = "BlacklistFilesdelete.aspx";
            MultiUpdateUrl = "BlacklistFilesupdate.aspx";

            // Open connection
            Conn = new cConnection();

            // List options
            ListOptions = new cListOptions();
        }

        // Page init
        public void Page_Init() {

            // User profile
            UserProfile = new cUserProfile(this);
            // The profile is restored from a session string before any security check, because it
            // is validated and saved further down.
            UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

            // Security
            Security = new cAdvancedSecurity(this);
            // The checks run in a fixed order: expired password, then an automatic login attempt,
            // then login, then list permission. Each failure calls Page_Terminate with a target
            // page.
            if (Security.IsPasswordExpired()) {
                Page_Terminate("changepwd.aspx");
            }
            if (!Security.IsLoggedIn()) {
                Security.AutoLogin();
            }
            if (!Security.IsLoggedIn()) {
                // The requested URL is saved before the redirect to the login page.
                Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            // This table's permissions are loaded between the two events, and CanList is tested
            // only after both have run.
            Security.TablePermission_Loading();
            Security.LoadCurrentUserLevel(TableName);
            Security.TablePermission_Loaded();
            if (!Security.CanList) {
                Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            Security.UserID_Loading();
            // A user ID is loaded only for a logged-in user. The check after this needs it.
            if (Security.IsLoggedIn()) {
                Security.LoadUserID();
            }
            Security.UserID_Loaded();
            // A logged-in user without a user ID gets a message and is sent to the login page.
            if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
                Message = Language.Phrase("NoPermission");
                Page_Terminate("login.aspx");
            }
            // The profile is checked against the current session ID. A valid profile is saved for
            // everyone except the system admin. An invalid one writes a phrase straight into the
            // response, and processing continues.
            if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
                if (!Security.IsSysAdmin()) {
                    UserProfile.SaveProfileToDatabase(CurrentUserName()); // Save to database
                }
            } else {
                HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
            }

            // Get export parameters
            if (ew_Get("export") != "") {
                BlacklistFiles.Export = ew_Get("export");
            } else if (ew_Post("exporttype") != "") {
                BlacklistFiles.Export = ew_Post("exporttype");
            } else {
                BlacklistFiles.ExportReturnUrl = ew_CurrentUrl();
            }
            // The parent page keeps the export type and table variable so that shared header code
            // can use them.
            ParentPage.gsExport = BlacklistFiles.Export; // Get export parameter, used in header
            ParentPage.gsExportFile = BlacklistFiles.TableVar; // Get export file, used in header

            // Global page loading event
            ParentPage.Page_Loading();

            // Page load event, used in current page
            Page_Load();
        }

        // Class terminate
        public void Dispose() {
            // An empty URL means termination runs with no redirect unless Page_Redirecting
            // supplies one.
            Page_Terminate("");
        }

        // Page terminate
        public void Page_Terminate(string url) {

            // Page unload event, used in current page
            Page_Unload();

            // Global page unloaded event
            ParentPage.Page_Unloaded();

            // Close connection
            Conn.Dispose();
            Security = null;
            BlacklistFiles.Dispose();
            Admins.Dispose();
            ListOptions = null;
            ObjForm = null;

            // Go to URL if specified
            string sRedirectUrl = url;
            // Page_Redirecting can change or clear the target; an empty string means no redirect.
            // Response.Clear discards the buffered output so that only the redirect is sent.
            Page_Redirecting(ref sRedirectUrl);
            if (sRedirectUrl != "") {
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.Redirect(sRedirectUrl);
            }
        }

        // Page main
        public void Page_Main() {
            // These defaults apply before any request parameters or session values are read.
            lDisplayRecs = 20;
            lRecRange = 10;
            lRecCnt = 0; // Record count

            // Search filters
            string sSrchAdvanced = ""; // Advanced search filter
            string sFilter = "";
            sSrchWhere = ""; // Search WHERE clause

            // Master/Detail
            sDbMasterFilter = ""; // Master filter
            sDbDetailFilter = ""; // Detail filter
            // When the page token does not match, none of these steps run: sSrchAdvanced stays
            // empty and the session values below are used as they are.
            if (IsPageRequest()) { // Validate request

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
                    Message = ParentPage.gsSearchError;
                }

                // Restore search parms from Session
                RestoreSearchParms();

                // Call Recordset SearchValidated event
                BlacklistFiles.Recordset_SearchValidated();

                // Set up sorting order
                SetUpSortOrder();

                // Get search criteria for advanced search
                if (ParentPage.gsSearchError == "") {
                    // RestoreSearchParms has already run at this point. A request without a
                    // description value still filters by the value restored from session, and
                    // SetSearchParm writes that value back.
                    sSrchAdvanced = AdvancedSearchWhere();
                }

                // Set up sorting order
                SetUpSortOrder();
            }

            // Restore display records
            if (BlacklistFiles.RecordsPerPage == -1 || BlacklistFiles.RecordsPerPage > 0) {
                // The session page size is kept when it is -1 (all) or positive. Zero or any other
                // negative value falls back to 20.
                lDisplayRecs = BlacklistFiles.RecordsPerPage; // Restore from Session
            } else {
                lDisplayRecs = 20; // Load default
            }

            // Load Sorting Order
            LoadSortOrder();

            // Build search criteria
            if (sSrchAdvanced != "") {
                // The two clauses are combined in parentheses. With only an advanced clause A,
                // sSrchWhere becomes A.
                if (sSrchWhere != "") {
                    sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchAdvanced + ")";
                } else {
                    sSrchWhere = sSrchAdvanced;
                }
            }

            // Recordset Searching event
            BlacklistFiles.Recordset_Searching(ref sSrchWhere);

            // Save search criteria
            if (sSrchWhere != "") {
                // The clause may come from Recordset_Searching alone. In that case the stored
                // description value is cleared, so it is not restored on the next request.
                if (sSrchAdvanced == "") {
                    ResetAdvancedSearchParms();
                }
                BlacklistFiles.SearchWhere = sSrchWhere; // Save to Session
                // RestoreSearch is true when the request carried no new description value. Paging
                // restarts at record 1 when a new non-empty search is submitted, that is, when it
                // is false.
                if (!RestoreSearch) {
                    lStartRec = 1; // Reset start record counter
                    BlacklistFiles.StartRecordNumber = lStartRec;
                }
            } else {
                // An empty clause falls back to the clause saved in session, so a plain reload or
                // a paging link keeps the last search.
                sSrchWhere = BlacklistFiles.SearchWhere;
            }

            // Build filter
            sFilter = "";
            if (!Security.CanList) {
                // "(0=1)" matches no row, so a user without list permission gets an empty list
                // whatever the search is.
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
                    // For example, with CanList false and search S, the result is "((0=1)) AND
                    // (S)". With CanList true and no detail filter, the result is just S.
                    sFilter = "(" + sFilter + ") AND (" + sSrchWhere + ")";
                } else {
                    sFilter = sSrchWhere;
                }
            }

            // Set up filter in Session
            BlacklistFiles.SessionWhere = sFilter;
            // SessionWhere carries the combined filter. CurrentFilter is cleared because
            // LoadRecordset passes it by reference to Recordset_Selecting before ListSQL is read.
            BlacklistFiles.CurrentFilter = "";
        }

        // Set up number of records displayed per page
        public void SetUpDisplayRecs() {
            // A numeric value becomes the page size, "all" becomes -1 and anything else becomes
            // 20. Any RecPerPage value resets paging to record 1, because the old start may not
            // fall on a boundary of the new page size.
            string sWrk = ew_Get("RecPerPage");
            if (sWrk != "") {
                if (Information.IsNumeric(sWrk)) {
                    lDisplayRecs = ew_ConvertToInt(sWrk);
                } else if (ew_SameText(sWrk, "all")) { // Display all records
                    lDisplayRecs = -1;
                } else {
                    lDisplayRecs = 20; // Non-numeric, load default
                }
                BlacklistFiles.RecordsPerPage = lDisplayRecs; // Save to Session

                // Reset start position
                lStartRec = 1;
                BlacklistFiles.StartRecordNumber = lStartRec;
            }
        }

        // Return advanced search WHERE clause based on QueryString parameters
        private string AdvancedSearchWhere() {
            // Without search permission the description criterion is dropped and an empty clause
            // is returned.
            if (!Security.CanSearch) {
                return "";
            }
            string sWhere = "";
            // Only the description field is searched. Its five search parts are saved to session
            // only when they produced a clause.
            BuildSearchSql(ref sWhere, BlacklistFiles.BlacklistFilesDescription, false); // BlacklistFilesDescription

            // Set up search parm
            if (sWhere != "") {
                SetSearchParm(BlacklistFiles.BlacklistFilesDescription); // BlacklistFilesDescription
            }
            return sWhere;
        }

        // Build search SQL
        public void BuildSearchSql(ref string Where, cField Fld, bool MultiValue) {
            string FldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue);
            string FldOpr = Fld.AdvancedSearch.SearchOperator;
            string FldCond = Fld.AdvancedSearch.SearchCondition;
            string FldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2);
            string FldOpr2 = Fld.AdvancedSearch.SearchOperator2;
            string sWrk = "";
            // Operators are trimmed and upper-cased, and an empty one becomes "=", so "like " and
            // "LIKE" compare the same.
            FldOpr = FldOpr.Trim().ToUpper();
            if (FldOpr == "") {
                FldOpr = "=";
            }
            FldOpr2 = FldOpr2.Trim().ToUpper();
            if (FldOpr2 == "") {
                FldOpr2 = "=";
            }
            // Multi-value search survives only when the first operator is LIKE and the second is
            // LIKE or has no value. For example, "=" with value "abc" forces the single-value
            // path.
            if (FldOpr != "LIKE") {
                MultiValue = false;
            }
            if (FldOpr2 != "LIKE" && FldVal2 != "") {
                MultiValue = false;
            }
            if (MultiValue) {
                string sWrk1 = (FldVal != "") ? ew_GetMultiSearchSql(ref Fld, FldVal) : ""; // Field value 1
                // The second value counts only when a condition such as AND or OR is present to
                // join it to the first.
                string sWrk2 = (FldVal2 != "" && FldCond != "") ? ew_GetMultiSearchSql(ref Fld, FldVal2) : ""; // Field value 2
                sWrk = sWrk1;
                if (sWrk2 != "") {
                    if (sWrk != "") {
                        sWrk = "(" + sWrk + ") " + FldCond + " (" + sWrk2 + ")";
                    } else {
                        sWrk = sWrk2;
                    }
                }
            } else {
                // Both values are converted to their stored form before ew_GetSearchSql builds the
                // comparison.
                FldVal = ConvertSearchValue(ref Fld, FldVal);
                FldVal2 = ConvertSearchValue(ref Fld, FldVal2);
                sWrk = ew_GetSearchSql(ref Fld, FldVal, FldOpr, FldCond, FldVal2, FldOpr2);
            }
            // Each field's clause is wrapped in parentheses and joined with AND. For example, ""
            // plus A gives "(A)", and "(A)" plus B gives "(A) AND (B)".
            if (sWrk != "") {
                if (Where != "") {
                    Where += " AND ";
                }
                Where += "(" + sWrk + ")";
            }
        }

        // Set search parameters
        public void SetSearchParm(cField Fld) {
            // The key suffix drops the first two characters of FldVar. Substring throws if FldVar
            // is shorter than two characters. The prefixes x_, z_, v_, y_ and w_ store value,
            // operator, condition, second value and second operator.
            string FldParm = Fld.FldVar.Substring(2);
            BlacklistFiles.SetAdvancedSearch("x_" + FldParm, Fld.AdvancedSearch.SearchValue);
            BlacklistFiles.SetAdvancedSearch("z_" + FldParm, Fld.AdvancedSearch.SearchOperator);
            BlacklistFiles.SetAdvancedSearch("v_" + FldParm, Fld.AdvancedSearch.SearchCondition);
            BlacklistFiles.SetAdvancedSearch("y_" + FldParm, Fld.AdvancedSearch.SearchValue2);
            BlacklistFiles.SetAdvancedSearch("w_" + FldParm, Fld.AdvancedSearch.SearchOperator2);
        }

        // Get search parameters
        public void GetSearchParm(cField Fld) {
            // This reads back the same five keys that SetSearchParm writes, so the two must use
            // matching prefixes.
            string FldParm = Fld.FldVar.Substring(2);
            Fld.AdvancedSearch.SearchValue = BlacklistFiles.GetAdvancedSearch("x_" + FldParm);
            Fld.AdvancedSearch.SearchOperator = BlacklistFiles.GetAdvancedSearch("z_" + FldParm);
            Fld.AdvancedSearch.SearchCondition = BlacklistFiles.GetAdvancedSearch("v_" + FldParm);
            Fld.AdvancedSearch.SearchValue2 = BlacklistFiles.GetAdvancedSearch("y_" + FldParm);
            Fld.AdvancedSearch.SearchOperator2 = BlacklistFiles.GetAdvancedSearch("w_" + FldParm);
        }

        // Convert search value
        public string ConvertSearchValue(ref cField Fld, string FldVal) {
            // A non-empty boolean value becomes "1" only when it is exactly "1"; "true" becomes
            // "0". A date is parsed using the field's date format. Empty values come back
            // unchanged.
            if (Fld.FldDataType == EW_DATATYPE_BOOLEAN) { // Boolean field
                if (ew_NotEmpty(FldVal)) {
                    return (FldVal == "1") ? "1" : "0";
                }
            } else if (Fld.FldDataType == EW_DATATYPE_DATE) { // Date field
                if (ew_NotEmpty(FldVal)) {
                    return ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
                }
            }
            return FldVal;
        }

        // Clear all search parameters
        public void ResetSearchParms() {

            // Clear search WHERE clause
            sSrchWhere = "";
            // The saved clause is cleared together with the local one, so the session fallback in
            // Page_Main finds nothing.
            BlacklistFiles.SearchWhere = sSrchWhere;

            // Clear advanced search parameters
            ResetAdvancedSearchParms();
        }

        // Clear all advanced search parameters
        public void ResetAdvancedSearchParms() {
            // Only the stored description value is cleared. Its operator, condition and second
            // value stay in session.
            BlacklistFiles.SetAdvancedSearch("x_BlacklistFilesDescription", "");
        }

        // Restore all search parameters
        public void RestoreSearchParms() {
            bool bRestore = true;
            // Any non-empty description in the query string counts as a new search. Otherwise all
            // five parts are overwritten from session, replacing what LoadSearchValues read from
            // the query string.
            if (ew_Get("x_BlacklistFilesDescription") != "") {
                bRestore = false;
            }
            RestoreSearch = bRestore;
            if (bRestore) {

                // Restore advanced search values
                GetSearchParm(BlacklistFiles.BlacklistFilesDescription);
            }
        }

        // Set up sort parameters
        public void SetUpSortOrder() {

            // Check for an Order parameter
            if (ew_Get("order") != "") {
                // The requested column and direction go to the table object, and each sortable
                // field updates its own sort state. Paging restarts at record 1 because the row
                // order changed.
                BlacklistFiles.CurrentOrder = ew_Get("order");
                BlacklistFiles.CurrentOrderType = ew_Get("ordertype");
                BlacklistFiles.UpdateSort(BlacklistFiles.BlacklistFilesDescription); // BlacklistFilesDescription
                BlacklistFiles.UpdateSort(BlacklistFiles.BlacklistFilesName); // BlacklistFilesName
                BlacklistFiles.UpdateSort(BlacklistFiles.BlacklistFilesDate); // BlacklistFilesDate
                BlacklistFiles.UpdateSort(BlacklistFiles.BlacklistFilesAdmin); // BlacklistFilesAdmin
                BlacklistFiles.StartRecordNumber = 1; // Reset start position
            }
        }

        // Load sort order parameters
        public void LoadSortOrder() {
            // The table's default ORDER BY is written into session only when session has none, so
            // a sort the user chose is kept.
            string sOrderBy = BlacklistFiles.SessionOrderBy; // Get ORDER BY from Session
            if (sOrderBy == "") {
                if (BlacklistFiles.SqlOrderBy != "") {
                    sOrderBy = BlacklistFiles.SqlOrderBy;
                    BlacklistFiles.SessionOrderBy = sOrderBy;
                }
            }
        }

        // Reset command
        public void ResetCmd() {

            // Get reset cmd
            if (ew_Get("cmd") != "") {
                // "reset" and "resetall" clear the search, and "resetsort" clears the session
                // order and the sort state of every field. Any non-empty cmd, even an unknown one,
                // moves paging back to record 1.
                string sCmd = ew_Get("cmd");

                // Reset search criteria
                if (ew_SameText(sCmd, "reset") || ew_SameText(sCmd, "resetall")) {
                    ResetSearchParms();
                }

                // Reset sorting order
                if (ew_SameText(sCmd, "resetsort")) {
                    string sOrderBy = "";
                    BlacklistFiles.SessionOrderBy = sOrderBy;
                    BlacklistFiles.BlacklistFilesDescription.Sort = "";
                    BlacklistFiles.BlacklistFilesName.Sort = "";
                    BlacklistFiles.BlacklistFilesDate.Sort = "";
                    BlacklistFiles.BlacklistFilesAdmin.Sort = "";
                }

                // Reset start position
                lStartRec = 1;
                BlacklistFiles.StartRecordNumber = lStartRec;
            }
        }

        // Set up list options
        public void SetupListOptions() {
            // Edit and delete appear on the left and are visible only with the matching
            // permission. ListOptions_Load runs before the hide step, so items it adds are hidden
            // too.
            ListOptions.Add("edit");
            ListOptions.GetItem("edit").CssStyle = "white-space: nowrap;";
            ListOptions.GetItem("edit").Visible = Security.CanEdit;
            ListOptions.GetItem("edit").OnLeft = true;
            ListOptions.Add("delete");
            ListOptions.GetItem("delete").CssStyle = "white-space: nowrap;";
            ListOptions.GetItem("delete").Visible = Security.CanDelete;
            ListOptions.GetItem("delete").OnLeft = true;
            ListOptions_Load();
            // Exports and grid add or edit modes show no row options.
            if (BlacklistFiles.Export != "" || BlacklistFiles.CurrentAction == "gridadd" || BlacklistFiles.CurrentAction == "gridedit") {
                ListOptions.HideAllOptions();
            }
        }

        // Render list options
        public void RenderListOptions() {
            // LoadDefault runs first. A link body is set only when the user has the permission,
            // ShowOptionLink allows the current row and the item is still visible.
            ListOptions.LoadDefault();
            if (Security.CanEdit && ShowOptionLink() && ListOptions.GetItem("edit").Visible) {
                // EditUrl and DeleteUrl come from the last RenderRow call, so they belong to the
                // current row. Link phrases are HTML-encoded before they go into the attributes.
                ListOptions.GetItem("edit").Body = "<a href=\"" + EditUrl + "\"><img src=\"images/edit.gif\" alt=\"" + ew_HtmlEncode(Language.Phrase("EditLink")) + "\" title=\"" + ew_HtmlEncode(Language.Phrase("EditLink")) + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";
            }
            if (Security.CanDelete && ShowOptionLink() && ListOptions.GetItem("delete").Visible) {
                ListOptions.GetItem("delete").Body = "<a onclick=\"ew_ClickDelete(this);return ew_ConfirmDelete(ewLanguage.Phrase('DeleteConfirmMsg'), this);\" href=\"" + DeleteUrl + "\"><img src=\"images/delete.gif\" alt=\"" + ew_HtmlEncode(Language.Phrase("DeleteLink")) + "\" title=\"" + ew_HtmlEncode(Language.Phrase("DeleteLink")) + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";
            }
            RenderListOptionsExt();
            ListOptions_Rendered();
        }

        public void RenderListOptionsExt() {
        }

        // Set up starting record parameters
        public void SetUpStartRec() {
            // A page size of 0 would make the divisions below fail, so the method returns first.
            if (lDisplayRecs == 0) {
                return;
            }
            if (IsPageRequest()) { // Validate request
                // An explicit "start" wins over "pageno". A value from either is saved to session
                // and then checked again below.
                if (ew_Get("start") != "" && Information.IsNumeric(ew_Get("start"))) { // Check for "start" parameter
                    lStartRec = ew_ConvertToInt(ew_Get("start"));
                    BlacklistFiles.StartRecordNumber = lStartRec;
                } else if (ew_Get("pageno") != "" && Information.IsNumeric(ew_Get("pageno"))) {
                    int nPageNo = ew_ConvertToInt(ew_Get("pageno"));
                    // With 20 per page, 45 records and pageno 5, the start is 81. The last page
                    // starts at ((45-1)/20)*20+1 = 41, so it is clamped to 41.
                    lStartRec = (nPageNo - 1) * lDisplayRecs + 1;
                    if (lStartRec <= 0) {
                        lStartRec = 1;
                    } else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1) {
                        lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
                    }
                    BlacklistFiles.StartRecordNumber = lStartRec;
                }
            }
            // The session value is used from here on, whether it came from this request or an
            // earlier one.
            lStartRec = BlacklistFiles.StartRecordNumber;

            // Check if correct start record counter
            if (lStartRec <= 0) { // Avoid invalid start record counter
                lStartRec = 1; // Reset start record counter
                BlacklistFiles.StartRecordNumber = lStartRec;
            } else if (lStartRec > lTotalRecs) { // Avoid starting record > total records
                // Integer division truncates toward zero. With 0 records and a start of 5, this
                // gives ((0-1)/20)*20+1 = 1.
                lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to last page first record
                BlacklistFiles.StartRecordNumber = lStartRec;
            } else if ((lStartRec - 1) % lDisplayRecs != 0) {
                // A start that is not on a page boundary moves back onto one. With 20 per page, 27
                // becomes ((27-1)/20)*20+1 = 21.
                lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to page boundary
                BlacklistFiles.StartRecordNumber = lStartRec;
            }
        }

        // Load default values
        public void LoadDefaultValues() {
            // New rows default to the current date and to the logged-in user's ID as admin.
            BlacklistFiles.BlacklistFilesDate.CurrentValue = ew_CurrentDate();
            BlacklistFiles.BlacklistFilesAdmin.CurrentValue = Security.CurrentUserID;
        }

        // Load search values for validation
        public void LoadSearchValues() {
            // Only the value and the operator come from the query string; the condition and the
            // second value are not read here.
            BlacklistFiles.BlacklistFilesDescription.AdvancedSearch.SearchValue = ew_Get("x_BlacklistFilesDescription");
            BlacklistFiles.BlacklistFilesDescription.AdvancedSearch.SearchOperator = ew_Get("z_BlacklistFilesDescription");
        }

        // Load recordset
        public OdbcDataReader LoadRecordset() {

            // Recordset Selecting event
            BlacklistFiles.Recordset_Selecting(ref BlacklistFiles.CurrentFilter);

            // Load list page SQL
            string sSql = BlacklistFiles.ListSQL;

            // Count
            lTotalRecs = -1;
            // -1 is the unknown marker. If the count query throws, the error is swallowed and the
            // marker stays.
            string sCntSql;
            try {
                sCntSql = BlacklistFiles.SelectCountSQL;
                lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sCntSql));
            } catch {
            }

            // Load recordset
            OdbcDataReader Rs = Conn.GetDataReader(sSql);
            // The fallback counts rows by reading through the reader, then reopens it, because a
            // data reader only moves forward. With no rows, lTotalRecs stays -1.
            if (lTotalRecs < 0 && Rs != null && Rs.HasRows) {
                lTotalRecs = 0;
                while (Rs.Read()) {
                    lTotalRecs++;
                }
                Rs.Close();
                Rs = Conn.GetDataReader(sSql);
            }

            // Recordset Selected event
            BlacklistFiles.Recordset_Selected(Rs);
            // The caller owns the returned reader and must close it.
            return Rs;
        }

        // Load row based on key values
        public bool LoadRow() {
            OdbcDataReader RsRow = null;
            // Row_Selecting can change the key filter. The result is left in CurrentFilter after
            // the call.
            string sFilter = BlacklistFiles.KeyFilter;

            // Row Selecting event
            BlacklistFiles.Row_Selecting(ref sFilter);

            // Load SQL based on filter
            BlacklistFiles.CurrentFilter = sFilter;
            string sSql = BlacklistFiles.SQL;
            // Any exception, including one from LoadRowValues or Row_Selected, returns false. The
            // finally block closes the temporary reader on every path.
            try {
                RsRow = Conn.GetTempDataReader(sSql);
                if (!RsRow.Read()) {
                    return false;
                }
                LoadRowValues(ref RsRow); // Load row values

                // Row Selected event
                BlacklistFiles.Row_Selected(RsRow);
                return true;
            } catch {
                return false;
            } finally {
                Conn.CloseTempDataReader();
            }
        }

        // Load row values from recordset
        public void LoadRowValues(ref OdbcDataReader RsRow) {
            BlacklistFiles.BlacklistFilesID.DbValue = RsRow["BlacklistFilesID"];
            BlacklistFiles.BlacklistFilesDescription.DbValue = RsRow["BlacklistFilesDescription"];
            // The file name goes into the upload state, not the field's DbValue, and RenderRow
            // reads it from there.
            BlacklistFiles.BlacklistFilesName.Upload.DbValue = RsRow["BlacklistFilesName"];
            BlacklistFiles.BlacklistFilesDate.DbValue = RsRow["BlacklistFilesDate"];
            BlacklistFiles.BlacklistFilesAdmin.DbValue = RsRow["BlacklistFilesAdmin"];
        }

        // Render row values based on field settings
        public void RenderRow() {

            // Initialize URLs
            ViewUrl = BlacklistFiles.ViewUrl;
            EditUrl = BlacklistFiles.EditUrl;
            InlineEditUrl = BlacklistFiles.InlineEditUrl;
            CopyUrl = BlacklistFiles.CopyUrl;
            InlineCopyUrl = BlacklistFiles.InlineCopyUrl;
            DeleteUrl = BlacklistFiles.DeleteUrl;

            // Row Rendering event
            BlacklistFiles.Row_Rendering();

            // Common render codes for all row types
            // BlacklistFilesDescription

            BlacklistFiles.BlacklistFilesDescription.CellCssStyle = "width: 300px; white-space: nowrap;";
            // Cell styles and attribute collections are reset on every call, so nothing from the
            // previous row carries over.
            BlacklistFiles.BlacklistFilesDescription.CellCssClass = "";
            BlacklistFiles.BlacklistFilesDescription.CellAttrs.Clear();
            BlacklistFiles.BlacklistFilesDescription.ViewAttrs.Clear();
            BlacklistFiles.BlacklistFilesDescription.EditAttrs.Clear();

            // BlacklistFilesName
            BlacklistFiles.BlacklistFilesName.CellCssStyle = "width: 300px; white-space: nowrap;";
            BlacklistFiles.BlacklistFilesName.CellCssClass = "";
            BlacklistFiles.BlacklistFilesName.CellAttrs.Clear();
            BlacklistFiles.BlacklistFilesName.ViewAttrs.Clear();
            BlacklistFiles.BlacklistFilesName.EditAttrs.Clear();

            // BlacklistFilesDate
            BlacklistFiles.BlacklistFilesDate.CellCssStyle = "width: 120px; white-space: nowrap;";
            BlacklistFiles.BlacklistFilesDate.CellCssClass = "";
            BlacklistFiles.BlacklistFilesDate.CellAttrs.Clear();
            BlacklistFiles.BlacklistFilesDate.ViewAttrs.Clear();
            BlacklistFiles.BlacklistFilesDate.EditAttrs.Clear();

            // BlacklistFilesAdmin
            BlacklistFiles.BlacklistFilesAdmin.CellCssStyle = "width: 150px; white-space: nowrap;";
            BlacklistFiles.BlacklistFilesAdmin.CellCssClass = "";
            BlacklistFiles.BlacklistFilesAdmin.CellAttrs.Clear();
            BlacklistFiles.BlacklistFilesAdmin.ViewAttrs.Clear();
            BlacklistFiles.BlacklistFilesAdmin.EditAttrs.Clear();

            // Accumulate aggregate value
            if (BlacklistFiles.RowType != EW_ROWTYPE_AGGREGATEINIT && BlacklistFiles.RowType != EW_ROWTYPE_AGGREGATE) { // Not aggregate init / aggregate row
                // The description count grows for each ordinary row, so it counts rendered rows,
                // not non-empty descriptions.
                BlacklistFiles.BlacklistFilesDescription.Count++; // Increment count
            }

            if (BlacklistFiles.RowType == EW_ROWTYPE_VIEW) { // View row

                // BlacklistFilesDescription
                BlacklistFiles.BlacklistFilesDescription.ViewValue = BlacklistFiles.BlacklistFilesDescription.CurrentValue;
                BlacklistFiles.BlacklistFilesDescription.ViewValue = Convert.ToString(BlacklistFiles.BlacklistFilesDescription.ViewValue).Trim();
                BlacklistFiles.BlacklistFilesDescription.CssStyle = "";
                BlacklistFiles.BlacklistFilesDescription.CssClass = "";
                BlacklistFiles.BlacklistFilesDescription.ViewCustomAttributes = "";

                // BlacklistFilesName
                if (!Convert.IsDBNull(BlacklistFiles.BlacklistFilesName.Upload.DbValue)) {
                    BlacklistFiles.BlacklistFilesName.ViewValue = BlacklistFiles.BlacklistFilesName.Upload.DbValue;
                } else {
                    BlacklistFiles.BlacklistFilesName.ViewValue = "";
                }
                // The file name is shown in lower case, and an empty string is shown when the
                // value is null.
                BlacklistFiles.BlacklistFilesName.ViewValue = Convert.ToString(BlacklistFiles.BlacklistFilesName.ViewValue).ToLower();
                BlacklistFiles.BlacklistFilesName.CssStyle = "";
                BlacklistFiles.BlacklistFilesName.CssClass = "";
                BlacklistFiles.BlacklistFilesName.ViewCustomAttributes = "";

                // BlacklistFilesDate
                BlacklistFiles.BlacklistFilesDate.ViewValue = BlacklistFiles.BlacklistFilesDate.CurrentValue;
                // Format 7 is handed to ew_FormatDateTime unchanged.
                BlacklistFiles.BlacklistFilesDate.ViewValue = ew_FormatDateTime(BlacklistFiles.BlacklistFilesDate.ViewValue, 7);
                BlacklistFiles.BlacklistFilesDate.CssStyle = "";
                BlacklistFiles.BlacklistFilesDate.CssClass = "";
                BlacklistFiles.BlacklistFilesDate.ViewCustomAttributes = "";

                // BlacklistFilesAdmin
                if (ew_NotEmpty(BlacklistFiles.BlacklistFilesAdmin.CurrentValue)) {
                    int iAdminsID;
                    // A value that does not parse leaves iAdminsID at 0. For admin 3 the query is
                    // "SELECT [AdminsName] FROM [dbo].[Admins] WHERE ([AdminsID] = 3) ORDER BY
                    // [AdminsName] Asc".
                    int.TryParse(Convert.ToString(BlacklistFiles.BlacklistFilesAdmin.CurrentValue), out iAdminsID);
                    sFilterWrk = "[AdminsID] = " + iAdminsID;
                    sSqlWrk = "SELECT [AdminsName] FROM [dbo].[Admins]";
                    sWhereWrk = "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "") {
                            sWhereWrk += " AND ";
                        }
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") {
                        sSqlWrk += " WHERE " + sWhereWrk;
                    }
                    sSqlWrk += " ORDER BY [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        BlacklistFiles.BlacklistFilesAdmin.ViewValue = drWrk["AdminsName"];
                    } else {
                        // With no matching admin the raw value is shown. Either result is then
                        // upper-cased, and a null value becomes an empty string.
                        BlacklistFiles.BlacklistFilesAdmin.ViewValue = BlacklistFiles.BlacklistFilesAdmin.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    BlacklistFiles.BlacklistFilesAdmin.ViewValue = DBNull.Value;
                }
                BlacklistFiles.BlacklistFilesAdmin.ViewValue = Convert.ToString(BlacklistFiles.BlacklistFilesAdmin.ViewValue).ToUpper();
                BlacklistFiles.BlacklistFilesAdmin.CssStyle = "";
                BlacklistFiles.BlacklistFilesAdmin.CssClass = "";
                BlacklistFiles.BlacklistFilesAdmin.ViewCustomAttributes = "";

                // View refer script
                // BlacklistFilesDescription

                BlacklistFiles.BlacklistFilesDescription.HrefValue = "";
                BlacklistFiles.BlacklistFilesDescription.TooltipValue = "";

                // BlacklistFilesName
                if (!Convert.IsDBNull(BlacklistFiles.BlacklistFilesName.Upload.DbValue)) {
                    // The link is the upload path plus the lower-cased view value, or the current
                    // value when the view value is empty. Exports turn it into a full URL.
                    BlacklistFiles.BlacklistFilesName.HrefValue = ew_UploadPathEx(false, BlacklistFiles.BlacklistFilesName.UploadPath) + (ew_NotEmpty(BlacklistFiles.BlacklistFilesName.ViewValue) ? Convert.ToString(BlacklistFiles.BlacklistFilesName.ViewValue) : Convert.ToString(BlacklistFiles.BlacklistFilesName.CurrentValue));
                    if (BlacklistFiles.Export != "") {
                        BlacklistFiles.BlacklistFilesName.HrefValue = ew_ConvertFullUrl(Convert.ToString(BlacklistFiles.BlacklistFilesName.HrefValue));
                    }
                } else {
                    BlacklistFiles.BlacklistFilesName.HrefValue = "";
                }
                BlacklistFiles.BlacklistFilesName.TooltipValue = "";

                // BlacklistFilesDate
                BlacklistFiles.BlacklistFilesDate.HrefValue = "";
                BlacklistFiles.BlacklistFilesDate.TooltipValue = "";

                // BlacklistFilesAdmin
                BlacklistFiles.BlacklistFilesAdmin.HrefValue = "";
                BlacklistFiles.BlacklistFilesAdmin.TooltipValue = "";
            } else if (BlacklistFiles.RowType == EW_ROWTYPE_SEARCH) { // Search row

                // BlacklistFilesDescription
                BlacklistFiles.BlacklistFilesDescription.EditCustomAttributes = "";
                // The search value is HTML-encoded before it is used as the edit value.
                BlacklistFiles.BlacklistFilesDescription.EditValue = ew_HtmlEncode(BlacklistFiles.BlacklistFilesDescription.AdvancedSearch.SearchValue);

                // BlacklistFilesName
                BlacklistFiles.BlacklistFilesName.EditCustomAttributes = "";
                if (!Convert.IsDBNull(BlacklistFiles.BlacklistFilesName.Upload.DbValue)) {
                    BlacklistFiles.BlacklistFilesName.EditValue = BlacklistFiles.BlacklistFilesName.Upload.DbValue;
                } else {
                    BlacklistFiles.BlacklistFilesName.EditValue = "";
                }

                // BlacklistFilesDate
                BlacklistFiles.BlacklistFilesDate.EditCustomAttributes = "";
                BlacklistFiles.BlacklistFilesDate.EditValue = ew_HtmlEncode(BlacklistFiles.BlacklistFilesDate.AdvancedSearch.SearchValue);
                BlacklistFiles.BlacklistFilesDate.EditCustomAttributes = "";
                BlacklistFiles.BlacklistFilesDate.EditValue2 = ew_HtmlEncode(BlacklistFiles.BlacklistFilesDate.AdvancedSearch.SearchValue2);

                // BlacklistFilesAdmin
                BlacklistFiles.BlacklistFilesAdmin.EditCustomAttributes = "";
                // Only logged-in non-admins get the list of admins for the dropdown. sFilterWrk is
                // empty, so the query has no WHERE clause.
                if (!Security.IsAdmin() && Security.IsLoggedIn()) { // Non system admin
                    sFilterWrk = "";
                    sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [dbo].[Admins]";
                    sWhereWrk = "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "") {
                            sWhereWrk += " AND ";
                        }
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") {
                        sSqlWrk += " WHERE " + sWhereWrk;
                    }
                    sSqlWrk += " ORDER BY [AdminsName] Asc";
                    BlacklistFiles.BlacklistFilesAdmin.EditValue = Conn.GetRows(sSqlWrk);
                }
            } else if (BlacklistFiles.RowType == EW_ROWTYPE_AGGREGATEINIT) { // Aggregate init row
                // The count starts again at zero here. The increment above skips aggregate-init
                // rows, so this row does not count itself.
                BlacklistFiles.BlacklistFilesDescription.Count = 0; // Initialize count
            } else if (BlacklistFiles.RowType == EW_ROWTYPE_AGGREGATE) { // Aggregate row
                // The aggregate row shows the row count in the description column, with no link.
                BlacklistFiles.BlacklistFilesDescription.CurrentValue = BlacklistFiles.BlacklistFilesDescription.Count;
                BlacklistFiles.BlacklistFilesDescription.ViewValue = BlacklistFiles.BlacklistFilesDescription.CurrentValue;
                BlacklistFiles.BlacklistFilesDescription.ViewValue = Convert.ToString(BlacklistFiles.BlacklistFilesDescription.ViewValue).Trim();
                BlacklistFiles.BlacklistFilesDescription.CssStyle = "";
                BlacklistFiles.BlacklistFilesDescription.CssClass = "";
                BlacklistFiles.BlacklistFilesDescription.ViewCustomAttributes = "";
                BlacklistFiles.BlacklistFilesDescription.HrefValue = ""; // Clear href value
            }

            // Row Rendered event
            if (BlacklistFiles.RowType != EW_ROWTYPE_AGGREGATEINIT) {
                // Row_Rendered is skipped for the aggregate-init row, which only resets the count.
                BlacklistFiles.Row_Rendered();
            }
        }

        // Validate search
        public bool ValidateSearch() {

            // Initialize
            ParentPage.gsSearchError = "";
            return true;
        }

        // Load advanced search
        public void LoadAdvancedSearch() {
            // Only the description value is restored here; its operator and other parts are not.
            BlacklistFiles.BlacklistFilesDescription.AdvancedSearch.SearchValue = BlacklistFiles.GetAdvancedSearch("x_BlacklistFilesDescription");
        }

        // Show link optionally based on user ID
        public bool ShowOptionLink() {
            // Logged-in non-admins get links only for rows whose admin value is a valid user ID
            // for them. Admins and visitors who are not logged in always get true.
            if (Security.IsLoggedIn()) {
                if (!Security.IsAdmin()) {
                    return Security.IsValidUserID(BlacklistFiles.BlacklistFilesAdmin.CurrentValue);
                }
            }
            return true;
        }

        // Write audit trail
        public void WriteAuditTrailDummy(string typ) {
            string sTable = "BlacklistFiles";
            string filePfx = "log";
            // The timestamp is fourteen digits: year, month, day, hour, minute, second. The script
            // path serves as the record identifier, and the last three arguments are empty.
            string curDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            string id = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string user = Convert.ToString(CurrentUserID());
            string action = typ;
            ew_WriteAuditTrail(filePfx, curDateTime, id, user, action, sTable, ew_CurrentUserIP(), "", "", "");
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
            // Returns true and leaves CustomError unchanged, so custom validation accepts every
            // form.
            return true;
        }

        // ListOptions Load event
        public void ListOptions_Load() {
        }

        // ListOptions Rendered event
        public void ListOptions_Rendered() {
        }
    }
}
