/*
 * Serves the list page for the CallTypes table. Page_Load builds the nested cCallTypes_list
 * object. It then runs its Page_Init, which handles user profile, security checks and export
 * parameters, turns off caching, and runs Page_Main, which applies reset and sort commands and
 * stores the combined filter on the table object. The nested class keeps paging counters, action
 * URLs and list options. Its public helpers (SetUpStartRec, LoadRecordset, LoadRow, RenderRow,
 * RenderListOptions) load and render rows, but Page_Main itself opens no recordset. On unload,
 * Dispose runs Page_Terminate, which fires the unload events and releases the connection and table
 * objects.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Common;
using System.Data.Odbc;
using System.Web;
using System.Web.SessionState;

public partial class CallTypeslist : XTR7_CallcentermaskeCY, IRequiresSessionState {
    /// <summary>
    /// Created anew on each request in Page_Load and disposed in Page_Unload; it stays null if
    /// Page_Load fails before the assignment, which is why the unload handler checks it.
    /// </summary>
    public CallTypeslist.cCallTypes_list CallTypes_list;

    // 
    // Page load
    // 
    protected void Page_Load(object sender, EventArgs e) {
        // Passing this page lets the nested object's CallTypes and Admins properties read and
        // write the table objects stored on this parent page.
        CallTypes_list = new CallTypeslist.cCallTypes_list(this);
        // Page_Init has to come before Page_Main because it may redirect to the login or password
        // page; Response.Redirect(url) ends the response, so Page_Main is then never reached.
        CallTypes_list.Page_Init();
        Response.Buffer = true;
        // Turns off caching so the browser does not show an old copy of the list after records or
        // sort settings change.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        CallTypes_list.Page_Main();
    }

    // 
    // Page unload
    // 
    protected void Page_Unload(object sender, EventArgs e) {
        if (CallTypes_list != null) {
            CallTypes_list.Dispose();
        }
    }

    // page properties
    public class cCallTypes_list : XTR7Page, IDisposable {
        // page variables

        public int lDisplayRecs;
        /// <summary>
        /// lStartRec is the 1-based index of the first record on the page; lTotalRecs is -1 while
        /// the count is unknown; Page_Main sets lRecRange to 10.
        /// </summary>
        public int lStartRec;
        public int lStopRec;
        public int lTotalRecs;
        public int lRecRange;
        /// <summary>
        /// Page_Main clears this search clause and nothing else in this class sets it; it is merged
        /// into the table filter only when it is not empty.
        /// </summary>
        public string sSrchWhere;
        protected string m_DebugMsg = "";
        public string DebugMsg {
            get {
                // Adds the paragraph tags only when there is text, so an empty message renders as
                // nothing. Setting "a" and then "b" makes the getter return "<p>a<br />b</p>".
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
        public string Message {
            get {
                // Kept in session so a message set before a redirect can be shown on the next
                // page; Convert.ToString turns a missing entry into an empty string.
                return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
            }
            set {
                // New text is appended after a "<br>" unless ew_SameStr matches it to the stored
                // text. Setting "Saved" twice keeps "Saved"; then setting "Deleted" gives
                // "Saved<br>Deleted".
                if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
                    if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) {
                        ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
                    }
                } else {
                    ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }

        // 
        // Show message
        // 
        public void ShowMessage() {
            // Message_Showing may change or empty the text before it is written; the session entry
            // is then cleared, so each message is shown only once.
            string sMessage = Message;
            Message_Showing(ref sMessage);
            if (sMessage != "") {
                ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
            }
            ew_Session["CallcentermaskeCY_Message"] = "";
        }
        ArrayList RsWrk;
        private string sSqlWrk;
        private string sWhereWrk;
        private string sFilterWrk;
        private string[] arwrk;
        private ArrayList alwrk;
        private OrderedDictionary odwrk;
        private string[] armultiwrk;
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
        public string sMultiSelectKey;
        public bool RestoreSearch;
        public int x_ewPriv;
        private DbDataReader drWrk;
        public cNumericPager Pager;

        // 
        //  Page class constructor
        // 
        public cCallTypes_list(XTR7_CallcentermaskeCY APage) {

            // Initialize
            m_ParentPage = APage;
            m_Page = this;

            // Page ID
            m_PageID = "list";

            // Page object name
            m_PageObjName = "CallTypes_list";

            // Page object type name
            m_PageObjTypeName = "cCallTypes_list";

            // Language object
            Language = new cLanguage(this);

            // Table name (for backward compatibility)
            m_TableName = "CallTypes";

            // Table object (CallTypes)
            CallTypes = new cCallTypes(this);

            // Table object (Admins)
            Admins = new cAdmins(this);

            // Export options
            ExportPrintUrl = PageUrl + "export=print";
            // These URLs depend on PageUrl, which reads CallTypes.UseTokenInUrl, so the CallTypes
            // table object must exist before this point.
            ExportExcelUrl = PageUrl + "export=excel";
            ExportWordUrl = PageUrl + "export=word";
            ExportHtmlUrl = PageUrl + "export=html";
            ExportXmlUrl = PageUrl + "export=xml";
            ExportCsvUrl = PageUrl + "export=csv";
            // The add URL comes from the table object; the inline and grid URLs only append an
            // action parameter to this page's URL; multi-delete and multi-update go to separate
            // pages.
            AddUrl = CallTypes.AddUrl;
            InlineAddUrl = PageUrl + "a=add";
            GridAddUrl = PageUrl + "a=gridadd";
            GridEditUrl = PageUrl + "a=gridedit";
            MultiDeleteUrl = "CallTypesdelete.aspx";
            MultiUpdateUrl = "CallTypesupdate.aspx";

            // Open connection 
            Conn = new cConnection();

            // List options
            ListOptions = new cListOptions();
        }

        // 
        // Is Page request
        // 
        public bool IsPageRequest() {
            // With the token enabled, the request belongs to this table only if its "t" value
            // equals TableVar; the query string is checked after the form, so it wins. For
            // example, TableVar "CallTypes" with ?t=Other gives false. Without the token, every
            // request counts.
            bool functionReturnValue = false;
            if (CallTypes.UseTokenInUrl) {
                functionReturnValue = false;
                if (ObjForm != null)
                    functionReturnValue = (CallTypes.TableVar == ObjForm.GetValue("t"));
                if (ew_Get("t") != "")
                    functionReturnValue = (CallTypes.TableVar == ew_Get("t"));
            } else {
                functionReturnValue = true;
            }
            return functionReturnValue;
        }

        // 
        // Page url
        // 
        public string PageUrl {
            get {
                string PageUrl;
                // The result always ends in "?" or "&", so callers can append "name=value"
                // directly, as in page?t=TableVar&export=csv.
                PageUrl = ew_CurrentPage() + "?";
                if (CallTypes.UseTokenInUrl) {
                    PageUrl += "t=" + CallTypes.TableVar + "&";
                }
                return PageUrl;
            }
        }
        /// <summary>
        /// Casts the stored parent page; the constructor accepts any XTR7_CallcentermaskeCY, so a
        /// parent of another type would throw InvalidCastException here.
        /// </summary>
        public new CallTypeslist AspNetPage {
            get {
                return (CallTypeslist)m_ParentPage;
            }
        }
        /// <summary>
        /// CallTypes and Admins are stored on the parent page, so both pages share one instance,
        /// and the disposal in Page_Terminate also affects the parent's objects.
        /// </summary>
        public new cCallTypes CallTypes {
            get {
                return base.ParentPage.CallTypes;
            }
            set {
                base.ParentPage.CallTypes = value;
            }
        }
        public new cAdmins Admins {
            get {
                return base.ParentPage.Admins;
            }
            set {
                base.ParentPage.Admins = value;
            }
        }

        // 
        // Page init
        // 
        public void Page_Init() {

            // User profile
            UserProfile = new cUserProfile(this);
            // The profile is restored from a string held in session; it is validated against the
            // session ID further down.
            UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

            // Security
            Security = new cAdvancedSecurity(this);
            // Order matters: an expired password goes first to the change-password page; then
            // auto-login is tried before the login check that saves the current URL and redirects.
            if (Security.IsPasswordExpired())
                Page_Terminate("changepwd.aspx");
            if (!Security.IsLoggedIn())
                Security.AutoLogin();
            if (!Security.IsLoggedIn()) {
                Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            // The user level for this table is loaded between its two events; the CanList check
            // right after depends on it.
            Security.TablePermission_Loading();
            Security.LoadCurrentUserLevel(TableName);
            Security.TablePermission_Loaded();
            if (!Security.CanList) {
                Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            Security.UserID_Loading();
            // The user ID is loaded only after a successful login, but both UserID events fire in
            // every case.
            if (Security.IsLoggedIn())
                Security.LoadUserID();
            Security.UserID_Loaded();

            // Save user profile
            if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
                if (!Security.IsSysAdmin())
                    UserProfile.SaveProfileToDatabase(CurrentUserName());
            } else {
                HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
            }

            // Get export parameters
            if (ew_Get("export") != "") {
                CallTypes.Export = ew_Get("export");
            } else if (ew_Post("exporttype") != "") {
                CallTypes.Export = ew_Post("exporttype");
            } else {
                CallTypes.ExportReturnUrl = ew_CurrentUrl();
            }
            ParentPage.gsExport = CallTypes.Export;
            ParentPage.gsExportFile = CallTypes.TableVar;

            // Global page loading event
            ParentPage.Page_Loading();

            // Page load event
            Page_Load();
        }

        // 
        // Dispose
        // 
        public void Dispose() {
            // Dispose goes through Page_Terminate with an empty URL, so resources are released
            // without a redirect.
            Page_Terminate("");
        }

        // 
        // Page terminate
        // 
        public void Page_Terminate(string url) {

            // Page unload event
            Page_Unload();

            // Global page unloaded event
            ParentPage.Page_Unloaded();

            // Close connection and release objects
            Conn.Dispose();
            Security = null;
            CallTypes.Dispose();
            Admins.Dispose();
            ListOptions = null;
            ObjForm = null;

            // Go to url if specified
            string sRedirectUrl = url;
            // Page_Redirecting may change or clear the target; an empty URL means no redirect.
            // Response.Clear discards the buffered output, since Page_Load turned buffering on,
            // before redirecting.
            Page_Redirecting(ref sRedirectUrl);
            if (sRedirectUrl != "") {
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.Redirect(sRedirectUrl);
            }
        }

        // 
        // Page main processing
        // 
        public void Page_Main() {

            // Set up Record Set range
            lDisplayRecs = -1;
            lRecRange = 10;
            lRecCnt = 0;
            string sFilter;

            // Init
            sFilter = "";
            sSrchWhere = "";
            sDbMasterFilter = "";
            sDbDetailFilter = "";
            // Reset, list options and sorting are applied only when IsPageRequest matches this
            // table, so a request for another table leaves the session state alone.
            if (IsPageRequest()) {

                // Reset command
                ResetCmd();

                // Setup list options
                SetupListOptions();

                // Set up sorting order
                SetUpSortOrder();

                // Set up sorting order
                SetUpSortOrder();
            }

            // Load default value for records per page
            if (CallTypes.RecordsPerPage == -1 || CallTypes.RecordsPerPage > 0) {
                lDisplayRecs = CallTypes.RecordsPerPage;
            } else {
                lDisplayRecs = -1;
            }

            // Load Sorting Order
            LoadSortOrder();

            // Set up filter in session
            sFilter = "";

            // Build filter
            if (!Security.CanList)
                sFilter = "(0=1)";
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

            // Save table filter
            CallTypes.SessionWhere = sFilter;
            CallTypes.CurrentFilter = "";
        }

        // 
        // Set up sort parameters
        // 
        public void SetUpSortOrder() {

            // Check for order
            if (ew_Get("order") != "") {
                // The requested field and direction are passed to UpdateSort for each sortable
                // field. The start record goes back to 1 so a new sort opens on the first page.
                CallTypes.CurrentOrder = ew_Get("order");
                CallTypes.CurrentOrderType = ew_Get("ordertype");

                // Field CallTypesID
                CallTypes.UpdateSort(CallTypes.CallTypesID);

                // Field CallTypesType
                CallTypes.UpdateSort(CallTypes.CallTypesType);
                CallTypes.StartRecordNumber = 1;
            }
        }

        // 
        // Load sort order parameters
        // 
        public void LoadSortOrder() {
            string sOrderBy;
            // When the session has no order yet and the table defines a default SQL ORDER BY, that
            // order is adopted and saved. CallTypesID is marked ascending so the column header
            // shows that sort.
            sOrderBy = CallTypes.SessionOrderBy;
            if (sOrderBy == "" && CallTypes.SqlOrderBy != "") {
                sOrderBy = CallTypes.SqlOrderBy;
                CallTypes.SessionOrderBy = sOrderBy;
                CallTypes.CallTypesID.Sort = "ASC";
            }
        }

        // 
        // Reset command
        // 
        public void ResetCmd() {

            // Get reset command
            string cmd;
            // Any cmd value resets paging to the first record; only "resetsort", compared by
            // ew_SameText, also clears the saved order and both field sort flags.
            if (ew_Get("cmd") != "") {
                cmd = ew_Get("cmd");

                // Reset sort
                if (ew_SameText(cmd, "resetsort")) {
                    string sOrderBy = "";
                    CallTypes.SessionOrderBy = sOrderBy;
                    CallTypes.CallTypesID.Sort = "";
                    CallTypes.CallTypesType.Sort = "";
                }

                // Reset start position
                lStartRec = 1;
                CallTypes.StartRecordNumber = lStartRec;
            }
        }

        // 
        // Set up list options
        // 
        public void SetupListOptions() {

            // "edit"
            ListOptions.Add("edit");
            // The edit option needs CanEdit. The Customers detail option depends on
            // AllowList("CallTypes") here, while rendering checks AllowList("Customers").
            ListOptions.GetItem("edit").CssStyle = "white-space: nowrap;";
            ListOptions.GetItem("edit").Visible = Security.CanEdit;
            ListOptions.GetItem("edit").OnLeft = true;

            // "detail_Customers"
            ListOptions.Add("detail_Customers");
            ListOptions.GetItem("detail_Customers").CssStyle = "white-space: nowrap;";
            ListOptions.GetItem("detail_Customers").Visible = Security.AllowList("CallTypes");
            ListOptions.GetItem("detail_Customers").OnLeft = true;

            // Set up custom list options
            ListOptions_Load();
            // Export output and grid add or edit modes hide every row option, including those
            // added by ListOptions_Load.
            if (CallTypes.Export != "" || CallTypes.CurrentAction == "gridadd" || CallTypes.CurrentAction == "gridedit")
                ListOptions.HideAllOptions();
        }

        // 
        // Render list options
        // 
        public void RenderListOptions() {
            // Call once per row after RenderRow, because the edit link uses EditUrl and the detail
            // link uses the CallTypesID value of the current row.
            ListOptions.LoadDefault();
            cListOption oListOption;

            // "edit"
            if (Security.CanEdit && ListOptions.GetItem("edit").Visible) {
                oListOption = ListOptions.GetItem("edit");
                // The phrase is HTML-encoded because it goes into alt and title attribute values.
                oListOption.Body = "<a href=\"" + EditUrl + "\"><img src=\"images/edit.gif\" alt=\"" + ew_HtmlEncode(Language.Phrase("EditLink")) + "\" title=\"" + ew_HtmlEncode(Language.Phrase("EditLink")) + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";
            }

            // "detail_Customers"
            if (Security.AllowList("Customers")) {
                oListOption = ListOptions.GetItem("detail_Customers");
                oListOption.Body = Language.TablePhrase("Customers", "TblCaption") ?? "";
                // The ID is URL-encoded into a Customers list link with showmaster=CallTypes.
                // RenderListOptionsExt, which runs afterwards, builds this body again; whether it
                // shows depends on the Visible flag set in SetupListOptions.
                oListOption.Body = "<a href=\"" + "Customerslist.aspx?showmaster=CallTypes&CallTypesID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(CallTypes.CallTypesID.CurrentValue)) + "\">" + oListOption.Body + "</a>";
            }

            // Set up custom list options
            RenderListOptionsExt();

            // Call ListOptions_Rendered event
            ListOptions_Rendered();
        }

        // 
        // Render list options (extended codes)
        // 
        public void RenderListOptionsExt() {
            string sURL = "";
            // Builds a filter on the Customers call-type column, using ew_AdjustSql on the current
            // ID. cTEA.Encrypt then transforms it with a fixed key string before it is put into
            // the preview URL.
            sSqlWrk = "[CustomersCallType]=" + ew_AdjustSql(CallTypes.CallTypesID.CurrentValue) + "";
            sSqlWrk = cTEA.Encrypt(sSqlWrk, "ENCRYPTION_KEY_PLACEHOLDER");
            sSqlWrk = sSqlWrk.Replace("'", "'");

            // "detail_Customers"

            cListOption oListOption = ListOptions.GetItem("detail_Customers");
            oListOption.Body = Language.TablePhrase("Customers", "TblCaption") ?? "";
            // %i becomes lRowCnt, so each row gets its own link name and id; row 3 gives
            // ew_CallTypes_Customers_DetailLink3. %s becomes the encrypted filter for the hover
            // preview. The caller must set lRowCnt before rendering.
            sURL = " href=\"Customerslist.aspx?showmaster=CallTypes&CallTypesID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(CallTypes.CallTypesID.CurrentValue)) + "\" name=\"ew_CallTypes_Customers_DetailLink%i\" id=\"ew_CallTypes_Customers_DetailLink%i\" onmouseover=\"ew_AjaxShowDetails(this, 'Customerspreview.aspx?f=%s')\" onmouseout=\"ew_AjaxHideDetails(this);\"";
            sURL = sURL.Replace("%i", Convert.ToString(lRowCnt));
            sURL = sURL.Replace("%s", sSqlWrk);
            oListOption.Body = "<a" + sURL + ">" + oListOption.Body + "</a>";
        }

        // 
        // Set up starting record parameters
        // 
        public void SetUpStartRec() {

            // Exit if DisplayRecs = 0
            if (lDisplayRecs == 0)
                return;
            if (IsPageRequest()) {
                // "start" is a record number and takes precedence over "pageno", a page number.
                // With 20 per page, pageno 3 gives (3-1)*20+1 = 41. With lTotalRecs 45 the last
                // page starts at (44/20)*20+1 = 41, so pageno 5 (start 81) is clamped to 41.
                if (ew_Get("start") != "" && Information.IsNumeric(ew_Get("start"))) {
                    lStartRec = ew_ConvertToInt(ew_Get("start"));
                    CallTypes.StartRecordNumber = lStartRec;
                } else if (ew_Get("pageno") != "" && Information.IsNumeric(ew_Get("pageno"))) {
                    int pageNo = ew_ConvertToInt(ew_Get("pageno"));
                    lStartRec = (pageNo - 1) * lDisplayRecs + 1;
                    if (lStartRec <= 0) {
                        lStartRec = 1;
                    } else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1) {
                        lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
                    }
                    CallTypes.StartRecordNumber = lStartRec;
                }
            }
            // The stored start is normalized: 0 or less becomes 1, a start beyond the total moves
            // to the last page, and an unaligned start snaps down. With 10 per page, 27 becomes
            // (26/10)*10+1 = 21. With lTotalRecs 0, integer division gives (-1/10)*10+1 = 1.
            // lTotalRecs must be loaded first.
            lStartRec = CallTypes.StartRecordNumber;
            if (lStartRec <= 0) {
                lStartRec = 1;
                CallTypes.StartRecordNumber = lStartRec;
            } else if (lStartRec > lTotalRecs) {
                lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
                CallTypes.StartRecordNumber = lStartRec;
            } else if ((lStartRec - 1) % lDisplayRecs != 0) {
                lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1;
                CallTypes.StartRecordNumber = lStartRec;
            }
        }

        // 
        //  Load Default Values
        // 
        public void LoadDefaultValues() {
        }

        // 
        // Load recordset
        // 
        public OdbcDataReader LoadRecordset() {

            // Call Recordset Selecting event
            CallTypes.Recordset_Selecting(ref CallTypes.CurrentFilter);

            // Load list page SQL
            string sSql = CallTypes.ListSQL;

            // Load recordset
            lTotalRecs = -1;
            // A failed count query is ignored and lTotalRecs stays -1, which leads to the counting
            // fallback below.
            try {
                string sCntSql = CallTypes.SelectCountSQL;
                lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sCntSql));
            } catch {
            }
            var RSWrk = Conn.GetDataReader(sSql);
            // A forward-only reader is used up by counting, so it is closed and the query run
            // again. When the reader has no rows, lTotalRecs stays -1.
            if (lTotalRecs < 0 && RSWrk != null) {
                if (RSWrk.HasRows) {
                    lTotalRecs = 0;
                    while (RSWrk.Read()) {
                        lTotalRecs += 1;
                    }
                    RSWrk.Close();
                    RSWrk = Conn.GetDataReader(sSql);
                }
            }

            // Call Recordset Selected event
            CallTypes.Recordset_Selected(RSWrk);
            // The open reader is handed to the caller, who must close it.
            return RSWrk;
        }

        // 
        // Load row based on key values
        // 
        public bool LoadRow() {
            // Row_Selecting may rewrite the key filter. The result stays in
            // CallTypes.CurrentFilter after the call. Only the first matching row is read.
            OdbcDataReader rs = null;
            string sFilter = CallTypes.KeyFilter;

            // Call Row Selecting event
            CallTypes.Row_Selecting(ref sFilter);

            // Load SQL based on filter
            CallTypes.CurrentFilter = sFilter;
            string sSql = CallTypes.SQL;
            bool LoadRow;
            try {
                rs = Conn.GetTempDataReader(sSql);
                // With no row it returns false; the finally block still closes the temporary
                // reader.
                if (!rs.Read())
                    return false;
                LoadRowValues(ref rs);
                // Call Row Selected event

                CallTypes.Row_Selected(rs);
                LoadRow = true;
            } catch {
                // Any exception while reading or in the events gives false, not an error.
                LoadRow = false;
            } finally {
                Conn.CloseTempDataReader();
            }
            return LoadRow;
        }

        // 
        // Load row values from recordset
        // 
        public void LoadRowValues(ref OdbcDataReader RsRow) {
            // Both columns must be in the reader; their raw values go into DbValue.
            CallTypes.CallTypesID.DbValue = RsRow["CallTypesID"];
            CallTypes.CallTypesType.DbValue = RsRow["CallTypesType"];
        }

        // 
        // Render row values based on field settings
        // 
        public void RenderRow() {

            // Initialize urls
            ViewUrl = CallTypes.ViewUrl;
            // Read again on each call, so each row's action links reflect the table object's state
            // when that row is rendered.
            EditUrl = CallTypes.EditUrl;
            InlineEditUrl = CallTypes.InlineEditUrl;
            CopyUrl = CallTypes.CopyUrl;
            InlineCopyUrl = CallTypes.InlineCopyUrl;
            DeleteUrl = CallTypes.DeleteUrl;

            // Call Row Rendering event
            CallTypes.Row_Rendering();

            // Common render codes for all row types
            // CallTypesID

            CallTypes.CallTypesID.CellCssStyle = "white-space: nowrap;";
            // Attributes are cleared on every call so settings from the previous row or from event
            // handlers do not carry over.
            CallTypes.CallTypesID.CellCssClass = "";
            CallTypes.CallTypesID.CellAttrs.Clear();
            CallTypes.CallTypesID.ViewAttrs.Clear();
            CallTypes.CallTypesID.EditAttrs.Clear();

            // CallTypesType
            CallTypes.CallTypesType.CellCssStyle = "width: 200px; white-space: nowrap;";
            CallTypes.CallTypesType.CellCssClass = "";
            CallTypes.CallTypesType.CellAttrs.Clear();
            CallTypes.CallTypesType.ViewAttrs.Clear();
            CallTypes.CallTypesType.EditAttrs.Clear();

            // View row
            if (CallTypes.RowType == EW_ROWTYPE_VIEW) {

                // CallTypesID
                CallTypes.CallTypesID.ViewValue = CallTypes.CallTypesID.CurrentValue;
                CallTypes.CallTypesID.CssStyle = "";
                CallTypes.CallTypesID.CssClass = "";
                CallTypes.CallTypesID.ViewCustomAttributes = "";

                // CallTypesType
                CallTypes.CallTypesType.ViewValue = CallTypes.CallTypesType.CurrentValue;
                // The type is shown in upper case; Convert.ToString turns a database null into an
                // empty string first.
                CallTypes.CallTypesType.ViewValue = Convert.ToString(CallTypes.CallTypesType.ViewValue).ToUpper();
                CallTypes.CallTypesType.CssStyle = "";
                CallTypes.CallTypesType.CssClass = "";
                CallTypes.CallTypesType.ViewCustomAttributes = "";

                // CallTypesID
                CallTypes.CallTypesID.HrefValue = "";
                CallTypes.CallTypesID.TooltipValue = "";

                // CallTypesType
                CallTypes.CallTypesType.HrefValue = "";
                CallTypes.CallTypesType.TooltipValue = "";
            }

            // Call Row Rendered event
            if (CallTypes.RowType != EW_ROWTYPE_AGGREGATEINIT)
                CallTypes.Row_Rendered();
        }
        public void WriteAuditTrailDummy(string typ) {
            // Writes an audit entry under the fixed user "log". The id is the current time in 14
            // digits, from year to seconds. The entry also records the script path, the current
            // user ID, the given action type and this table, with the last three values empty.
            string table = "CallTypes";
            string usr = "log";
            DateTime dt = DateTime.Now;
            string id = dt.ToString("yyyyMMddHHmmss");
            string dtm = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string wrk = Convert.ToString(CurrentUserID());
            string fn = typ;
            ew_WriteAuditTrail(usr, id, dtm, wrk, fn, table, ew_CurrentUserIP(), "", "", "");
        }

        // 
        // Page Load event
        // 
        public void Page_Load() {
        }

        // 
        // Page Unload event
        // 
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
}
