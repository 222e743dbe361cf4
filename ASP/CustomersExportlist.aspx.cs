/*
 * Serves a customer list page whose main work here is exporting the filtered rows as HTML, CSV,
 * Word, Excel, XML or email output. The outer page creates the nested page object on load and runs
 * its Page_Init, which handles login, permissions and export response headers. Page_Main then
 * merges query-string and session settings for search, sort and paging into a WHERE filter that it
 * saves on the table object. Export requests go on to ExportData, which loads the recordset, skips
 * to the start row and passes each row through LoadRowValues and RenderRow before writing it.
 * Table objects live on the parent page, and search, sort and paging state persists in session
 * between requests.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    using System.Collections;
    using System.Collections.Specialized;
	using System.Text;
	using System.Web;
	using System.Web.Profile;
	using System.Web.Security;
	using System.Data.Common;
	using System.Data.Odbc;
    
    
    /// <summary>
    /// ASP.NET page that owns one cCustomersExport_list per request. Page_Load creates it and
    /// Page_Unload disposes it, so no state is kept on this page between requests apart from what
    /// the inner object stores in session.
    /// </summary>
    public class CustomersExportlist : XTR7_CallcentermaskeCY {

        /// <summary>
        /// Null until Page_Load has run. Page_Unload checks for null before disposing, so an unload
        /// that follows a failed load does not throw on this field.
        /// </summary>
        public cCustomersExport_list CustomersExport_list;

        // Page Load event
        protected void Page_Load(object sender, EventArgs e)
        {
            // Construction comes first because the constructor creates the language object, the
            // four table objects, the connection and the list options. Page_Init and Page_Main
            // both read these.
            CustomersExport_list = new cCustomersExport_list(this);
            // Page_Init can end the request through Page_Terminate with a login or password-change
            // URL before Page_Main runs. It also decides the export format and writes the byte
            // order mark, the meta tag and the attachment headers for file exports.
            CustomersExport_list.Page_Init();
            // Buffering and no-cache are set only after Page_Init, which may already have written
            // the byte order mark and meta tag for export formats. Those writes happen before
            // these settings take effect.
            this.Response.Buffer = true;
            this.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            // For html, csv, word, excel and xml exports, Page_Main writes the file itself and
            // calls ew_End. Other requests return here with only the combined filter, page size
            // and sort saved.
            CustomersExport_list.Page_Main();
// Logs a Browse entry through the audit helper once Page_Main returns. ExportData writes its own
// Export entry for non-XML formats, so an export that reaches this line is logged twice, under two
// different types.
CustomersExport_list.WriteAuditTrailDummy("Browse");
        }

        // Page Unload event
        protected void Page_Unload(Object sender, System.EventArgs e)
        {
            // Dispose runs Page_Terminate with an empty URL, which closes the connection and table
            // objects without redirecting, unless the Page_Redirecting hook supplies a URL.
            if (CustomersExport_list != null) CustomersExport_list.Dispose();
        }
#region PageClass

        // Page class
        public class cCustomersExport_list : XTR7Page, IDisposable
        {
            // To view debug message
             public string DebugMsg {
                // Wraps the collected text in a paragraph only when there is some. An empty buffer
                // returns the empty string itself rather than an empty paragraph, so callers can
                // print the value unconditionally.
                get {
                    return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
                }
                set {
                    // Setting appends instead of replacing: setting "a" and then "b" leaves "a<br
                    // />b". Only a direct assignment to m_DebugMsg clears it.
                    if (m_DebugMsg != "") m_DebugMsg += "<br />" + value;
                    else m_DebugMsg = value;
                }
            }

            // To view message
            public string Message {
                get {
                    // The message is kept in session under a fixed key, so it survives a redirect
                    // and appears on whichever page next calls ShowMessage. A missing entry reads
                    // as an empty string through Convert.ToString.
                    return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
                }
                set {
                    // When a message is already stored, the new text is appended after <br>,
                    // unless the whole stored text equals the new value. Example: stored "A", set
                    // "A" keeps "A"; stored "A<br>B", set "A" gives "A<br>B<br>A", because only
                    // the whole string is compared.
                    if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
                        if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
                            ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
                    } else {
                        // The first message in the session is stored as it is, with no separator.
                        ew_Session["CallcentermaskeCY_Message"] = value;
                    }
                }
            }

            // Show message
            public void ShowMessage()
            {
                // Reads the stored message and lets the Message_Showing hook edit it. If the
                // result is not empty, it is written inside an ewMessage span. The session entry
                // is then cleared, so each message is shown only once.
                string sMessage = Message;
                Message_Showing(ref sMessage);
                // If the hook empties the text, nothing is written, but the session entry below is
                // still cleared and the message is lost.
                if (sMessage != "") // Message in Session, display
                    ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
                ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
            }

            /// <summary>
            /// Scratch fields shared by RenderRow's lookups. RsWrk holds multi-row results and
            /// drWrk a single-row reader. sSqlWrk, sWhereWrk and sFilterWrk hold the lookup SQL
            /// pieces, and each lookup overwrites them. They carry no meaning between rows.
            /// </summary>
            ArrayList RsWrk;
            DbDataReader drWrk;
            string sSqlWrk;
            string sWhereWrk;
            string sFilterWrk;
            /// <summary>
            /// arwrk holds the split comma-separated product IDs. alwrk and odwrk build the
            /// search-row option lists, where each option is an OrderedDictionary keyed "0" for the
            /// stored value and "1" for the label.
            /// </summary>
            string [] arwrk;
            ArrayList alwrk;
            OrderedDictionary odwrk;
            string [] armultiwrk;
            /// <summary>
            /// Paging state. lDisplayRecs is the number of rows per page, with -1 meaning all rows.
            /// lStartRec is the 1-based first row, lStopRec the last row to write, and lTotalRecs
            /// the counted rows, which stays -1 until LoadRecordset counts at least one.
            /// </summary>
            public int lDisplayRecs;
            public int lStartRec;
            public int lStopRec;
            public int lTotalRecs;
            public int lRecRange;
            public string sSrchWhere;
            /// <summary>
            /// Counts rows read so far in ExportData, including the rows skipped before lStartRec,
            /// so it can be compared directly with lStartRec and lStopRec.
            /// </summary>
            public int lRecCnt;
            public int lEditRowCnt;
            public int lRowCnt;
            public int lRowIndex;
            public int lRecPerRow;
            public int lColCnt;

            // Page URL
            public string PageUrl {
                get {
                    // Builds the base URL with a trailing "?" so callers can append one more
                    // parameter. With UseTokenInUrl it also carries t=<TableVar>&. Example:
                    // without the token, ExportCsvUrl becomes the current page plus "?export=csv";
                    // with the token and a TableVar of T, it becomes "?t=T&export=csv".
                    string url = ew_CurrentPage() + "?";
                    if (CustomersExport.UseTokenInUrl) url += "t=" + CustomersExport.TableVar + "&";
                    return url;
                }
            }

            // Page request
            public bool IsPageRequest() {
                // Without the token setting, every request counts as one for this page. With the
                // setting, the posted form value t is compared first, and a nonempty query-string
                // t then overrides that answer. If neither is present the result is false, and
                // Page_Main skips all query-string handling.
                if (CustomersExport.UseTokenInUrl) {
                    bool result = false;
                    if (ObjForm != null)
                        result = (CustomersExport.TableVar == ObjForm.GetValue("t"));
                    // A nonempty query-string t decides the result even when the posted form value
                    // matched, so a post whose URL names another table returns false.
                    if (ew_Get("t") != "")
                        result = (CustomersExport.TableVar == ew_Get("t"));
                    return result;
                } else {
                    return true;
                }
            }
            public CustomersExportlist AspNetPage {
                // Casts the stored parent to this page type, so this property is only valid when
                // the object was built with a CustomersExportlist parent. Another parent type
                // makes the cast throw InvalidCastException.
                get { return (CustomersExportlist)ParentPage; }
            }
            public cCustomersExport CustomersExport {
                get {
                    // Table objects are stored on the parent page, not in this class, so the outer
                    // page and this object share one instance. The Callcenters, Admins and
                    // Campaigns properties below forward in the same way.
                    return ParentPage.CustomersExport;
                }
                set {
                    // Assigning replaces the instance on the parent page, so every reader of
                    // ParentPage.CustomersExport sees the new object from then on.
                    ParentPage.CustomersExport = value;
                }
            }
            public cCallcenters Callcenters {
                get {
                    return ParentPage.Callcenters;
                }
                set {
                    ParentPage.Callcenters = value;
                }
            }
            public cAdmins Admins {
                get {
                    return ParentPage.Admins;
                }
                set {
                    ParentPage.Admins = value;
                }
            }
            public cCampaigns Campaigns {
                get {
                    return ParentPage.Campaigns;
                }
                set {
                    ParentPage.Campaigns = value;
                }
            }

            // URLs
            public string AddUrl = "";
            /// <summary>
            /// The URL fields start empty. The constructor fills the export, add, inline and grid
            /// URLs, and RenderRow refreshes the per-row view, edit, copy and delete URLs for each
            /// rendered row.
            /// </summary>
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
            /// <summary>
            /// Backing store for DebugMsg. It starts empty, which the getter treats as no message.
            /// </summary>
            protected string m_DebugMsg = "";

            //
            // Page class constructor
            //
            public cCustomersExport_list(XTR7_CallcentermaskeCY APage) {
                // Records the parent page and this object's identity before anything else. The
                // table objects created below take this object and store themselves on that
                // parent, so the parent must be set first.
                m_ParentPage = APage;
                m_Page = this;
                // The page ID is the fixed text "list", and the object and type names match this
                // class's own names.
                m_PageID = "list";
                m_PageObjName = "CustomersExport_list";
                m_PageObjTypeName = "cCustomersExport_list";

                // Initialize language object
                Language = new cLanguage(this);

                // Table name
                m_TableName = "CustomersExport";

                // Initialize table objects
                CustomersExport = new cCustomersExport(this);
                // The lookup table objects are created with this page, like CustomersExport, and
                // stored on the parent page through the forwarding properties above.
                Callcenters = new cCallcenters(this);
                Admins = new cAdmins(this);
                Campaigns = new cCampaigns(this);

                // Initialize URLs
                ExportPrintUrl = PageUrl + "export=print";
                // The export URLs use PageUrl, which reads CustomersExport.UseTokenInUrl and
                // TableVar, so they must be built after the table objects. Moving them above the
                // table creation would dereference a null table object. Example: with the token
                // and a TableVar of T, this gives "?t=T&export=excel".
                ExportExcelUrl = PageUrl + "export=excel";
                ExportWordUrl = PageUrl + "export=word";
                ExportHtmlUrl = PageUrl + "export=html";
                ExportXmlUrl = PageUrl + "export=xml";
                ExportCsvUrl = PageUrl + "export=csv";
                // AddUrl comes from the table object. The inline and grid variants reuse this page
                // with an a= action, for example "?a=add" when no token is used.
                AddUrl = CustomersExport.AddUrl;
                InlineAddUrl = PageUrl + "a=add";
                GridAddUrl = PageUrl + "a=gridadd";
                GridEditUrl = PageUrl + "a=gridedit";
                // Multi-row delete and update go to separate pages whose names are given here as
                // literal relative URLs.
                MultiDeleteUrl = "CustomersExportdelete.aspx";
                MultiUpdateUrl = "CustomersExportupdate.aspx";

                // Open connection
                Conn = new cConnection();

                // List options
                ListOptions = new cListOptions();
            }

            //
            // Page_Init
            //
            public void Page_Init() {

                // User profile
                UserProfile = new cUserProfile(this);
                // Restores the user profile from a string kept in session. A missing entry becomes
                // an empty string through Convert.ToString before LoadProfile sees it.
                UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

                // Security
                Security = new cAdvancedSecurity(this);
                // The checks run in a fixed order: password expiry, then login with one AutoLogin
                // attempt, then list permission, then user ID. Each failing check ends in
                // Page_Terminate with a URL, whose redirect ends the response, so the later checks
                // do not run.
                if (Security.IsPasswordExpired())
                    Page_Terminate("changepwd.aspx");
                // AutoLogin is tried only when no user is logged in, and the next check sees its
                // result. A successful auto-login therefore passes straight on to the permission
                // checks.
                if (!Security.IsLoggedIn()) Security.AutoLogin();
                if (!Security.IsLoggedIn()) {
                    // The current URL is saved before redirecting, so the login page can send the
                    // user back here.
                    Security.SaveLastUrl();
                    Page_Terminate("login.aspx");
                }
                // The Loading and Loaded events run around LoadCurrentUserLevel for this page's
                // table name. CanList below depends on the level loaded there.
                Security.TablePermission_Loading();
                Security.LoadCurrentUserLevel(TableName);
                Security.TablePermission_Loaded();
                // Without list permission the user is sent to login even when already logged in,
                // with the current URL saved first.
                if (!Security.CanList) {
                    Security.SaveLastUrl();
                    Page_Terminate("login.aspx");
                }
                Security.UserID_Loading();
                // LoadUserID runs only for a logged-in user. The empty-ID check below, from which
                // the NoPermission message comes, depends on this load.
                if (Security.IsLoggedIn()) Security.LoadUserID();
                Security.UserID_Loaded();
                // A logged-in user with no user ID is stopped, with the message kept in session.
                // Page_Terminate closes resources and redirects to login.
                if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
                    Message = Language.Phrase("NoPermission");
                    Page_Terminate("login.aspx");
                }

                // Validate user profile
                if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
                    // Validity is checked against the current ASP.NET session ID. For a valid
                    // profile, users who are not system administrators have it saved to the
                    // database under their user name. System administrators skip the save.
                    if (!Security.IsSysAdmin())
                        UserProfile.SaveProfileToDatabase(CurrentUserName());
                } else {
                    // An invalid profile only writes the UserProfileCorrupted phrase straight into
                    // the response. The request carries on with export setup and the rest of the
                    // page.
                    HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
                }

                // Get export parameters
                if (ew_Get("export") != "") {
                    // The query-string export parameter wins over the posted exporttype. Its value
                    // is stored as given and compared later against the literal format names.
                    CustomersExport.Export = ew_Get("export");
                } else if (ew_Post("exporttype") != "") {
                    CustomersExport.Export = ew_Post("exporttype");
                } else {
                    // When neither parameter is present this is a normal request, and the current
                    // URL is kept as the place to return to after an export.
                    CustomersExport.ExportReturnUrl = ew_CurrentUrl();
                }
                ParentPage.gsExport = CustomersExport.Export; // Get export parameter, used in header
                ParentPage.gsExportFile = CustomersExport.TableVar; // Get export file, used in header

                // Write UTF-8 BOM
                if (CustomersExport.Export == "excel" || CustomersExport.Export == "word" || CustomersExport.Export == "csv")
                    HttpContext.Current.Response.BinaryWrite(new byte[] { 0xEF, 0xBB, 0xBF });
                // The byte order mark above goes to excel, word and csv, and this meta charset
                // goes to html, email, excel and word. So csv gets only the byte order mark, html
                // and email get only the meta tag, and excel and word get both.
                if (CustomersExport.Export == "html" || CustomersExport.Export == "email" || CustomersExport.Export == "excel" || CustomersExport.Export == "word")
                    HttpContext.Current.Response.Write("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
                // Excel output is sent as an attachment named after TableVar with a .xls
                // extension, for example T.xls for a TableVar of T.
                if (CustomersExport.Export == "excel") {
                    HttpContext.Current.Response.ContentType = "application/vnd.ms-excel;charset=utf-8";
                    HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=" + ParentPage.gsExportFile + ".xls");
                }
                // CSV gets its own content type and a .csv attachment name. Word and html set no
                // Content-Disposition here, so they are not marked as attachments by this code.
                if (CustomersExport.Export == "csv") {
                    HttpContext.Current.Response.ContentType = "application/csv;charset=utf-8";
                    HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=" + ParentPage.gsExportFile + ".csv");
                }

                // Global page loading event
                ParentPage.Page_Loading();

                // Page load event
                Page_Load();
            }

            //
            // Class terminate
            //
            public void Dispose() {
                // Disposal is Page_Terminate with no URL, so it releases resources but does not
                // redirect unless the Page_Redirecting hook supplies a URL.
                Page_Terminate("");
            }

            //
            // Page_Terminate
            //
            public void Page_Terminate(string url) {

                // Page unload event
                Page_Unload();

                // Global page unloaded event
                ParentPage.Page_Unloaded();

                // Close connection
                Conn.Dispose();
                // Security, ListOptions and ObjForm are set to null rather than disposed, while
                // the connection and the four table objects are disposed. Code that runs after
                // Page_Terminate must not use any of them.
                Security = null;
                CustomersExport.Dispose();
                Callcenters.Dispose();
                Admins.Dispose();
                Campaigns.Dispose();
                ListOptions = null;
                ObjForm = null;

                // Go to URL if specified
                string sRedirectUrl = url;
                // The Page_Redirecting hook receives the URL by reference and may rewrite or clear
                // it. An empty result means no redirect.
                Page_Redirecting(ref sRedirectUrl);
                if (sRedirectUrl != "") {
                    // Clearing first discards buffered body output, such as the byte order mark or
                    // meta tag written in Page_Init, so the redirect response does not carry that
                    // content.
                    HttpContext.Current.Response.Clear();
                    // Response.Redirect with a single argument ends the response, so code after a
                    // Page_Terminate call that passes a URL does not run.
                    HttpContext.Current.Response.Redirect(sRedirectUrl);
                }
            }
            /// <summary>
            /// Page_Main resets both filters to empty on each request. Only the detail filter is
            /// joined into the list filter, and on this page it stays empty.
            /// </summary>
            public string sDbMasterFilter;
            public string sDbDetailFilter;
            public bool bMasterRecordExists;
            /// <summary>
            /// Created in the constructor, hidden entirely by SetupListOptions for exports, and set
            /// to null in Page_Terminate.
            /// </summary>
            public cListOptions ListOptions;
            public string sMultiSelectKey;
            /// <summary>
            /// Set by RestoreSearchParms. It is true when the query string carried no search value,
            /// and in that case Page_Main keeps the saved start row instead of returning to row 1.
            /// </summary>
            public bool RestoreSearch;
            public int x_ewPriv;
            public cNumericPager Pager;

            //
            // Page main
            //
            public void Page_Main() {
                // Per-request defaults: 20 rows per page and no search or master/detail filters.
                // The page size saved in session overrides the default further down.
                lDisplayRecs = 20;
                lRecRange = 10;
                lRecCnt = 0;
                string sSrchAdvanced = "";
                string sFilter = "";
                // The search where starts empty on each request. It only gains content from the
                // advanced search, the Recordset_Searching hook, or the copy saved in session.
                sSrchWhere = "";
                sDbMasterFilter = "";
                sDbDetailFilter = "";

                // The steps in this block read the query string in this order: page size, reset
                // commands, list options, request search values, validation, restore from session
                // when the request has no values, SearchValidated, sort, then the advanced WHERE
                // built from whichever values remain. When IsPageRequest is false, none of this
                // runs and only the session-based steps below apply.
                if (IsPageRequest()) { // Validate request

                    // Set up records per page dynamically
                    SetUpDisplayRecs();

                    // Reset command
                    // - cmd=reset (Reset search parameters)
                    // - cmd=resetall (Reset search and master/detail parameters)
                    // - cmd=resetsort (Reset sort parameters)
                    ResetCmd();

                    // Set up list options
                    SetupListOptions();

                    // Get search values for advanced search
                    LoadSearchValues();

                    // Validate search values
                    if (!ValidateSearch())
                        Message = ParentPage.gsSearchError;

                    // Restore search settings from Session
                    RestoreSearchParms();

                    // Call recordset SearchValidated event
                    CustomersExport.Recordset_SearchValidated();

                    // Set up sorting order
                    SetUpSortOrder();

                    // Get search criteria for advanced search
                    if (ParentPage.gsSearchError == "")
                        sSrchAdvanced = AdvancedSearchWhere();

                    // Set up sorting order
                    SetUpSortOrder();
                }

                // Restore display records
                if (CustomersExport.RecordsPerPage == -1 || CustomersExport.RecordsPerPage > 0) {
                    // A session page size of -1 (all rows) or any positive count is kept. Zero and
                    // other negative values fall back to 20.
                    lDisplayRecs = CustomersExport.RecordsPerPage; // Restore from Session
                } else {
                    // Example: a request with RecPerPage=0 saves 0 in session, so this branch
                    // restores 20 rows per page.
                    lDisplayRecs = 20; // Load default
                }

                // Load sorting order
                LoadSortOrder();

                // Build search criteria
                if (sSrchAdvanced != "") {
                    // Combines an existing where with the advanced one, each wrapped in
                    // parentheses. For example, P and Q give "(P) AND (Q)". Otherwise the advanced
                    // where is used on its own.
                    if (sSrchWhere != "")
                        sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchAdvanced + ")";
                    else
                        sSrchWhere = sSrchAdvanced;
                }

                // Call Recordset_Searching event
                CustomersExport.Recordset_Searching(ref sSrchWhere);

                // Save search criteria
                if (sSrchWhere != "") {
                    // At this point a nonempty where without advanced criteria can only come from
                    // the Recordset_Searching hook. The saved advanced values are then cleared,
                    // leaving that where as the only saved search.
                    if (sSrchAdvanced == "") ResetAdvancedSearchParms();
                    // Saving the where lets a later request with no search values reuse it through
                    // the else branch below.
                    CustomersExport.SearchWhere = sSrchWhere;
                    // A search from the request starts again at record 1. A search restored from
                    // session keeps whatever start position paging set.
                    if (!RestoreSearch) {
                        lStartRec = 1;
                         CustomersExport.StartRecordNumber = lStartRec;
                    }
                } else {
                    // When this request produced no criteria, the where saved by an earlier
                    // request is reused. A search therefore persists across requests until
                    // cmd=reset or cmd=resetall clears it.
                    sSrchWhere = CustomersExport.SearchWhere;
                }

                // Build filter
                sFilter = "";
                // (0=1) matches no rows, so a user without list permission who reaches this point
                // gets an empty result.
                if (!Security.CanList)
                    sFilter = "(0=1)"; // Filter all records
                // The detail filter is reset to empty at the top of Page_Main. On this page
                // sFilter therefore ends up as the search where, the (0=1) guard, or both.
                if (sDbDetailFilter != "") {
                    if (sFilter != "")
                        sFilter = "(" + sFilter + ") AND (" + sDbDetailFilter + ")";
                    else
                        sFilter = sDbDetailFilter;
                }
                // Each part is parenthesised so that an OR inside one part cannot bind across the
                // AND. Example: "(0=1)" and "X" give "((0=1)) AND (X)".
                if (sSrchWhere != "") {
                    if (sFilter != "")
                        sFilter = "(" + sFilter + ") AND (" + sSrchWhere + ")";
                    else
                        sFilter = sSrchWhere;
                }

                // Save SQL Where
                CustomersExport.SessionWhere = sFilter;
                // SessionWhere keeps the combined filter for the recordset query. CurrentFilter is
                // cleared, so LoadRecordset passes an empty filter to Recordset_Selecting.
                CustomersExport.CurrentFilter = "";

                // Export data only
                if (CustomersExport.Export == "html" || CustomersExport.Export == "csv" || CustomersExport.Export == "word" || CustomersExport.Export == "excel" || CustomersExport.Export == "xml") {
                    // File formats write their data and then end the request. A print export is in
                    // neither list, so it returns from Page_Main normally.
                    ExportData();
                    // Page_Terminate with no URL closes the connection and table objects before
                    // ew_End stops the response.
                    Page_Terminate("");
                    ew_End();
                    return;
                }
                // Email export writes the same data and calls ew_End, but without the
                // Page_Terminate call used for the file formats above.
                if (CustomersExport.Export == "email") {
                    ExportData();
                    ew_End();
                }
            }

            // Set up display records
            public void SetUpDisplayRecs() {
                // RecPerPage is read only when present; a missing parameter leaves the session
                // value as it is. Example: RecPerPage=50 stores 50 and restarts at row 1.
                string sRecs = ew_Get("RecPerPage");
                if (sRecs != "") {
                    // Uses the Visual Basic IsNumeric test; text that passes it is converted with
                    // ew_ConvertToInt.
                    if (Microsoft.VisualBasic.Information.IsNumeric(sRecs)) {
                        lDisplayRecs = ew_ConvertToInt(sRecs);
                    } else {
                        if (ew_SameText(sRecs, "all")) { // Display all records
                            // -1 is the marker for all rows. Page_Main keeps it, and ExportData
                            // then stops at lTotalRecs instead of after one page.
                            lDisplayRecs = -1;
                        } else {
                            // Text that is neither numeric nor "all" falls back to the default of
                            // 20 and is saved like any other value.
                            lDisplayRecs = 20; // Non-numeric, load default
                        }
                    }
                    // The value is saved because Page_Main later restores lDisplayRecs from this
                    // session value rather than from the field set here.
                    CustomersExport.RecordsPerPage = lDisplayRecs; // Save to Session
                    // Reset start position (reset command)
                    lStartRec = 1;
                     // The start row resets to 1 whenever RecPerPage is present, even when the
                     // value did not change.
                     CustomersExport.StartRecordNumber = lStartRec;
                }
            }

            // Build advanced search
            private string AdvancedSearchWhere() {
                string sWhere = "";
                // Users without search permission get no advanced where, and nothing is saved to
                // session for them.
                if (!Security.CanSearch) return "";
                // Nine fields take part. Each call appends its condition in parentheses, joined by
                // AND, and a field with no value adds nothing. Only CustomersProduct is allowed
                // the multi-value form, and only when its operator is LIKE.
                BuildSearchSql(ref sWhere, CustomersExport.CustomersCallType, false); // MVP
                BuildSearchSql(ref sWhere, CustomersExport.CustomersCallcenter, false); // MVP
                BuildSearchSql(ref sWhere, CustomersExport.CustomersProduct, true); // MVP
                BuildSearchSql(ref sWhere, CustomersExport.CustomersCampaign, false); // MVP
                BuildSearchSql(ref sWhere, CustomersExport.CustomersAGCallDate, false); // DateTime field
                BuildSearchSql(ref sWhere, CustomersExport.CustomersAGResult, false); // MVP
                BuildSearchSql(ref sWhere, CustomersExport.CustomersQCCallDate, false); // DateTime field
                BuildSearchSql(ref sWhere, CustomersExport.CustomersQCResult, false); // MVP
                BuildSearchSql(ref sWhere, CustomersExport.CustomersBookDate, false); // DateTime field

                // Save parms to session
                if (sWhere != "") {
                    // The values are saved only when some condition was built, so an empty search
                    // leaves the stored values as they were.
                    SetSearchParm(CustomersExport.CustomersCallType);
                    SetSearchParm(CustomersExport.CustomersCallcenter);
                    SetSearchParm(CustomersExport.CustomersProduct);
                    SetSearchParm(CustomersExport.CustomersCampaign);
                    SetSearchParm(CustomersExport.CustomersAGCallDate);
                    SetSearchParm(CustomersExport.CustomersAGResult);
                    SetSearchParm(CustomersExport.CustomersQCCallDate);
                    SetSearchParm(CustomersExport.CustomersQCResult);
                    SetSearchParm(CustomersExport.CustomersBookDate);
                }
                return sWhere;
            }

            // Build search SQL
            public void BuildSearchSql(ref string Where, cField Fld, bool MultiValue) {
                string FldVal;
                string FldOpr;
                string FldCond;
                string FldVal2;
                string FldOpr2;
                string sWrk;
                string FldName = Fld.FldVar.Substring(2);
                // Both values go through Convert.ToString, so a null search value becomes an empty
                // string and counts as no value.
                FldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue); // Single value
                FldOpr = Fld.AdvancedSearch.SearchOperator;
                FldCond = Fld.AdvancedSearch.SearchCondition;
                FldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2); // Single value
                FldOpr2 = Fld.AdvancedSearch.SearchOperator2;
                sWrk = "";
                // Operators are compared in upper case, and an empty operator means "=". Example:
                // "like" becomes "LIKE", and "" becomes "=".
                FldOpr = FldOpr.Trim().ToUpper();
                if (FldOpr == "")
                    FldOpr = "=";
                FldOpr2 = FldOpr2.Trim().ToUpper();
                if (FldOpr2 == "")
                    FldOpr2 = "=";
                // The multi-value path needs LIKE as the first operator. It also needs LIKE as the
                // second operator whenever a second value is given. Example: Product searched with
                // "=" takes the single-value path.
                if (FldOpr != "LIKE") MultiValue = false;
                // A second value with a non-LIKE operator switches the whole field to the
                // single-value path, even when the first operator is LIKE.
                if (FldOpr2 != "LIKE" && FldVal2 != "") MultiValue = false;
                if (MultiValue) {
                    // Each value on the multi-value path goes through ew_GetMultiSearchSql. The
                    // second value is used only when FldCond, the joining condition from the v_
                    // parameter, is not empty.
                    string sWrk1 = (FldVal != "") ? ew_GetMultiSearchSql(ref Fld, FldVal) : ""; // Field value 1
                    string sWrk2 = (FldVal2 != "" && FldCond != "") ? ew_GetMultiSearchSql(ref Fld, FldVal2) : ""; // Field value 2
                    sWrk = sWrk1; // Build final SQL
                    if (sWrk2 != "")
                        sWrk = (sWrk != "") ? "(" + sWrk + ") " + FldCond + " (" + sWrk2 + ")" : sWrk2;
                } else {
                    // Single-value path: boolean and date values are normalised first.
                    // ew_GetSearchSql then builds the condition from both values, both operators
                    // and the joining condition.
                    FldVal = ConvertSearchValue(ref Fld, FldVal);
                    FldVal2 = ConvertSearchValue(ref Fld, FldVal2);
                    sWrk = ew_GetSearchSql(ref Fld, FldVal, FldOpr, FldCond, FldVal2, FldOpr2);
                }
                // Empty conditions are skipped. Where gains " AND (condition)" only for fields
                // that produced SQL, so two fields give "(a) AND (b)".
                if (sWrk != "") {
                    if (Where != "") Where += " AND ";
                    Where += "(" + sWrk + ")";
                }
            }

            // Set search parameters
            public void SetSearchParm(cField Fld) {
                // The base name is FldVar without its first two characters. Each session key is
                // that name after a one-letter prefix and an underscore: x_ value, z_ operator, v_
                // condition, y_ second value, w_ second operator. These keys must match the
                // literal ones used in ResetAdvancedSearchParms and RestoreSearchParms.
                string FldName = Fld.FldVar.Substring(2);
                 CustomersExport.SetAdvancedSearch("x_" + FldName, Fld.AdvancedSearch.SearchValue);
                 CustomersExport.SetAdvancedSearch("z_" + FldName, Fld.AdvancedSearch.SearchOperator);
                 CustomersExport.SetAdvancedSearch("v_" + FldName, Fld.AdvancedSearch.SearchCondition);
                 CustomersExport.SetAdvancedSearch("y_" + FldName, Fld.AdvancedSearch.SearchValue2);
                 CustomersExport.SetAdvancedSearch("w_" + FldName, Fld.AdvancedSearch.SearchOperator2);
            }

            // Get search parameters
            public void GetSearchParm(cField Fld) {
                // Mirror of SetSearchParm. It reads the same five keys back into the field's
                // search state, overwriting whatever LoadSearchValues took from the request.
                string FldName = Fld.FldVar.Substring(2);
                Fld.AdvancedSearch.SearchValue = CustomersExport.GetAdvancedSearch("x_" + FldName);
                Fld.AdvancedSearch.SearchOperator = CustomersExport.GetAdvancedSearch("z_" + FldName);
                Fld.AdvancedSearch.SearchCondition = CustomersExport.GetAdvancedSearch("v_" + FldName);
                Fld.AdvancedSearch.SearchValue2 = CustomersExport.GetAdvancedSearch("y_" + FldName);
                Fld.AdvancedSearch.SearchOperator2 = CustomersExport.GetAdvancedSearch("w_" + FldName);
            }

            // Convert search value
            public string ConvertSearchValue(ref cField Fld, string FldVal)  {
                // A boolean search value becomes "1" only when it is exactly "1". Any other
                // nonempty text, for example "true", becomes "0", and an empty value stays empty.
                if (Fld.FldDataType == EW_DATATYPE_BOOLEAN) {
                    if (ew_NotEmpty(FldVal)) FldVal = (FldVal == "1") ? "1" : "0";
                } else if (Fld.FldDataType == EW_DATATYPE_DATE) {
                    // Date values go through ew_UnFormatDateTime with the field's own
                    // FldDateTimeFormat. Values of other types are returned unchanged.
                    if (ew_NotEmpty(FldVal)) FldVal = ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
                }
                return FldVal;
            }

            //
            // Reset search parameters
            //
            public void ResetSearchParms() {

                // Clear search Where
                sSrchWhere = "";
                // Clearing the saved where and the advanced values means the next request without
                // criteria lists every row the permission filter allows.
                CustomersExport.SearchWhere = sSrchWhere;

                // Clear advanced search parameters
                ResetAdvancedSearchParms();
            }

            //
            // Clear all advanced search parameters
            //
            public void ResetAdvancedSearchParms() {
                 // Only value keys are cleared: x_ for every field, and y_ for the three date
                 // fields. Saved operators and conditions stay in session.
                 CustomersExport.SetAdvancedSearch("x_CustomersCallType", "");
                 CustomersExport.SetAdvancedSearch("x_CustomersCallcenter", "");
                 CustomersExport.SetAdvancedSearch("x_CustomersProduct", "");
                 CustomersExport.SetAdvancedSearch("x_CustomersCampaign", "");
                 CustomersExport.SetAdvancedSearch("x_CustomersAGCallDate", "");
                 // y_ keys exist only for the three date fields, which take a range of two values.
                 // The other fields have a single value.
                 CustomersExport.SetAdvancedSearch("y_CustomersAGCallDate", "");
                 CustomersExport.SetAdvancedSearch("x_CustomersAGResult", "");
                 CustomersExport.SetAdvancedSearch("x_CustomersQCCallDate", "");
                 CustomersExport.SetAdvancedSearch("y_CustomersQCCallDate", "");
                 CustomersExport.SetAdvancedSearch("x_CustomersQCResult", "");
                 CustomersExport.SetAdvancedSearch("x_CustomersBookDate", "");
                 CustomersExport.SetAdvancedSearch("y_CustomersBookDate", "");
            }

            // Restore search parameters
            public void RestoreSearchParms() {
                // Starts as true and turns false if any search value parameter is present.
                // Operator and condition parameters alone do not count.
                RestoreSearch = true;

                // Check if search values are in the request
                if (ew_Get("x_CustomersCallType") != "") RestoreSearch = false;
                if (ew_Get("x_CustomersCallcenter") != "") RestoreSearch = false;
                if (ew_Get("x_CustomersProduct") != "") RestoreSearch = false;
                if (ew_Get("x_CustomersCampaign") != "") RestoreSearch = false;
                if (ew_Get("x_CustomersAGCallDate") != "") RestoreSearch = false;
                if (ew_Get("y_CustomersAGCallDate") != "") RestoreSearch = false;
                if (ew_Get("x_CustomersAGResult") != "") RestoreSearch = false;
                if (ew_Get("x_CustomersQCCallDate") != "") RestoreSearch = false;
                if (ew_Get("y_CustomersQCCallDate") != "") RestoreSearch = false;
                if (ew_Get("x_CustomersQCResult") != "") RestoreSearch = false;
                if (ew_Get("x_CustomersBookDate") != "") RestoreSearch = false;
                if (ew_Get("y_CustomersBookDate") != "") RestoreSearch = false;

                // Restore search parms from Session if not in the request
                if (RestoreSearch) {
                    // Restoring overwrites the values just loaded from the request, which are all
                    // empty in this case. AdvancedSearchWhere then rebuilds the saved search, and
                    // because it is nonempty it saves it back to session.
                    GetSearchParm(CustomersExport.CustomersCallType);
                    GetSearchParm(CustomersExport.CustomersCallcenter);
                    GetSearchParm(CustomersExport.CustomersProduct);
                    GetSearchParm(CustomersExport.CustomersCampaign);
                    GetSearchParm(CustomersExport.CustomersAGCallDate);
                    GetSearchParm(CustomersExport.CustomersAGResult);
                    GetSearchParm(CustomersExport.CustomersQCCallDate);
                    GetSearchParm(CustomersExport.CustomersQCResult);
                    GetSearchParm(CustomersExport.CustomersBookDate);
                }
            }

            // Set up Sort parameters
            public void SetUpSortOrder() {

                // Check for "order" parameter
                if (ew_Get("order") != "") {
                    // Runs only when an order parameter is present. The requested column and
                    // direction are stored on the table object before UpdateSort is called for
                    // each listed field.
                    CustomersExport.CurrentOrder = ew_Get("order");
                    CustomersExport.CurrentOrderType = ew_Get("ordertype");
                     // Every sortable column is listed here. A column left out of this list would
                     // not take part in UpdateSort, even if the caller asked for it.
                     CustomersExport.UpdateSort(CustomersExport.CustomersID); // CustomersID
                     CustomersExport.UpdateSort(CustomersExport.CustomersCallType); // CustomersCallType
                     CustomersExport.UpdateSort(CustomersExport.CustomersCallcenter); // CustomersCallcenter
                     CustomersExport.UpdateSort(CustomersExport.CustomersProduct); // CustomersProduct
                     CustomersExport.UpdateSort(CustomersExport.CustomersCampaign); // CustomersCampaign
                     CustomersExport.UpdateSort(CustomersExport.CustomersOrigin); // CustomersOrigin
                     CustomersExport.UpdateSort(CustomersExport.CustomersAGAgent); // CustomersAGAgent
                     CustomersExport.UpdateSort(CustomersExport.CustomersAGCallDate); // CustomersAGCallDate
                     CustomersExport.UpdateSort(CustomersExport.CustomersAGCallTime); // CustomersAGCallTime
                     CustomersExport.UpdateSort(CustomersExport.CustomersAGResult); // CustomersAGResult
                     CustomersExport.UpdateSort(CustomersExport.CustomersAGAgainDate); // CustomersAGAgainDate
                     CustomersExport.UpdateSort(CustomersExport.CustomersAGAgainTime); // CustomersAGAgainTime
                     CustomersExport.UpdateSort(CustomersExport.CustomersAGRemarks); // CustomersAGRemarks
                     CustomersExport.UpdateSort(CustomersExport.CustomersQCAgent); // CustomersQCAgent
                     CustomersExport.UpdateSort(CustomersExport.CustomersQCCallDate); // CustomersQCCallDate
                     CustomersExport.UpdateSort(CustomersExport.CustomersQCCallTime); // CustomersQCCallTime
                     CustomersExport.UpdateSort(CustomersExport.CustomersQCResult); // CustomersQCResult
                     CustomersExport.UpdateSort(CustomersExport.CustomersQCAgainDate); // CustomersQCAgainDate
                     CustomersExport.UpdateSort(CustomersExport.CustomersQCAgainTime); // CustomersQCAgainTime
                     CustomersExport.UpdateSort(CustomersExport.CustomersQCRemarks); // CustomersQCRemarks
                     CustomersExport.UpdateSort(CustomersExport.CustomersBookDate); // CustomersBookDate
                     CustomersExport.UpdateSort(CustomersExport.CustomersPhoneNumber); // CustomersPhoneNumber
                     CustomersExport.UpdateSort(CustomersExport.CustomersGender); // CustomersGender
                     CustomersExport.UpdateSort(CustomersExport.CustomersTitle); // CustomersTitle
                     CustomersExport.UpdateSort(CustomersExport.CustomersFirstname); // CustomersFirstname
                     CustomersExport.UpdateSort(CustomersExport.CustomersLastname); // CustomersLastname
                     CustomersExport.UpdateSort(CustomersExport.CustomersBirthDate); // CustomersBirthDate
                     CustomersExport.UpdateSort(CustomersExport.CustomersStreet); // CustomersStreet
                     CustomersExport.UpdateSort(CustomersExport.CustomersZipCode); // CustomersZipCode
                     CustomersExport.UpdateSort(CustomersExport.CustomersState); // CustomersState
                     CustomersExport.UpdateSort(CustomersExport.CustomersCountry); // CustomersCountry
                     CustomersExport.UpdateSort(CustomersExport.CustomersAreaCode); // CustomersAreaCode
                     CustomersExport.UpdateSort(CustomersExport.CustomersPhone); // CustomersPhone
                     CustomersExport.UpdateSort(CustomersExport.CustomersLotto); // CustomersLotto
                     CustomersExport.UpdateSort(CustomersExport.CustomersEmail); // CustomersEmail
                     CustomersExport.UpdateSort(CustomersExport.CustomersBankName); // CustomersBankName
                     CustomersExport.UpdateSort(CustomersExport.CustomersBankCode); // CustomersBankCode
                     CustomersExport.UpdateSort(CustomersExport.CustomersAccountNumber); // CustomersAccountNumber
                     CustomersExport.UpdateSort(CustomersExport.CustomersAccountOwner); // CustomersAccountOwner
                     CustomersExport.UpdateSort(CustomersExport.CustomersPayAmount); // CustomersPayAmount
                     CustomersExport.UpdateSort(CustomersExport.CustomersPayMonthPeriod); // CustomersPayMonthPeriod
                     CustomersExport.UpdateSort(CustomersExport.CustomersHasDog); // CustomersHasDog
                     CustomersExport.UpdateSort(CustomersExport.CustomersDogsName); // CustomersDogsName
                     CustomersExport.UpdateSort(CustomersExport.CustomersBankOK); // CustomersBankOK
                     CustomersExport.UpdateSort(CustomersExport.CustomersCancelDate); // CustomersCancelDate
                     CustomersExport.UpdateSort(CustomersExport.CustomersCCAdmin); // CustomersCCAdmin
                    // A new sort order starts again at the first row.
                    CustomersExport.StartRecordNumber = 1; // Reset start position
                }
            }

            // Load sort order parameters
            public void LoadSortOrder() {
                string sOrderBy = CustomersExport.SessionOrderBy;
                 // The session order takes precedence. Only when it is empty is the table's
                 // default SqlOrderBy copied into session, and if the default is also empty
                 // nothing is stored.
                 if (sOrderBy == "" && CustomersExport.SqlOrderBy != "") {
                    sOrderBy = CustomersExport.SqlOrderBy;
                    CustomersExport.SessionOrderBy = sOrderBy;
                }
    }

            // Reset command
            // - cmd=reset (Reset search parameters)
            // - cmd=resetall (Reset search and master/detail parameters)
            // - cmd=resetsort (Reset sort parameters)
            public void ResetCmd() {

                // Check reset command
                if (ew_Get("cmd") != "") {
                    // Any nonempty cmd, including an unknown one, resets the start row at the end
                    // of this block.
                    string sCmd = ew_Get("cmd");

                    // Reset search criteria
                    if (ew_SameText(sCmd, "reset") || ew_SameText(sCmd, "resetall")) {
                        // reset and resetall are handled the same way on this page: both clear the
                        // saved where and the advanced values.
                        ResetSearchParms();
                    }

                    // Reset sorting order
                    if (ew_SameText(sCmd, "resetsort")) {
                        // resetsort clears the saved order and every field's Sort marker.
                        // LoadSortOrder, later in the same request, then copies the default order
                        // back into session.
                        string sOrderBy = "";
                        CustomersExport.SessionOrderBy = sOrderBy;
                         CustomersExport.CustomersID.Sort = "";
                         CustomersExport.CustomersCallType.Sort = "";
                         CustomersExport.CustomersCallcenter.Sort = "";
                         CustomersExport.CustomersProduct.Sort = "";
                         CustomersExport.CustomersCampaign.Sort = "";
                         CustomersExport.CustomersOrigin.Sort = "";
                         CustomersExport.CustomersAGAgent.Sort = "";
                         CustomersExport.CustomersAGCallDate.Sort = "";
                         CustomersExport.CustomersAGCallTime.Sort = "";
                         CustomersExport.CustomersAGResult.Sort = "";
                         CustomersExport.CustomersAGAgainDate.Sort = "";
                         CustomersExport.CustomersAGAgainTime.Sort = "";
                         CustomersExport.CustomersAGRemarks.Sort = "";
                         CustomersExport.CustomersQCAgent.Sort = "";
                         CustomersExport.CustomersQCCallDate.Sort = "";
                         CustomersExport.CustomersQCCallTime.Sort = "";
                         CustomersExport.CustomersQCResult.Sort = "";
                         CustomersExport.CustomersQCAgainDate.Sort = "";
                         CustomersExport.CustomersQCAgainTime.Sort = "";
                         CustomersExport.CustomersQCRemarks.Sort = "";
                         CustomersExport.CustomersBookDate.Sort = "";
                         CustomersExport.CustomersPhoneNumber.Sort = "";
                         CustomersExport.CustomersGender.Sort = "";
                         CustomersExport.CustomersTitle.Sort = "";
                         CustomersExport.CustomersFirstname.Sort = "";
                         CustomersExport.CustomersLastname.Sort = "";
                         CustomersExport.CustomersBirthDate.Sort = "";
                         CustomersExport.CustomersStreet.Sort = "";
                         CustomersExport.CustomersZipCode.Sort = "";
                         CustomersExport.CustomersState.Sort = "";
                         CustomersExport.CustomersCountry.Sort = "";
                         CustomersExport.CustomersAreaCode.Sort = "";
                         CustomersExport.CustomersPhone.Sort = "";
                         CustomersExport.CustomersLotto.Sort = "";
                         CustomersExport.CustomersEmail.Sort = "";
                         CustomersExport.CustomersBankName.Sort = "";
                         CustomersExport.CustomersBankCode.Sort = "";
                         CustomersExport.CustomersAccountNumber.Sort = "";
                         CustomersExport.CustomersAccountOwner.Sort = "";
                         CustomersExport.CustomersPayAmount.Sort = "";
                         CustomersExport.CustomersPayMonthPeriod.Sort = "";
                         CustomersExport.CustomersHasDog.Sort = "";
                         CustomersExport.CustomersDogsName.Sort = "";
                         CustomersExport.CustomersBankOK.Sort = "";
                         CustomersExport.CustomersCancelDate.Sort = "";
                         CustomersExport.CustomersCCAdmin.Sort = "";
                    }

                    // Reset start position
                    lStartRec = 1;
                     CustomersExport.StartRecordNumber = lStartRec;
                }
            }

            // Load advanced search
            public void LoadAdvancedSearch() {
                 // Copies saved values, but not operators, from session into the fields. The three
                 // date fields also get their second value.
                 CustomersExport.CustomersCallType.AdvancedSearch.SearchValue = CustomersExport.GetAdvancedSearch("x_CustomersCallType");
                 CustomersExport.CustomersCallcenter.AdvancedSearch.SearchValue = CustomersExport.GetAdvancedSearch("x_CustomersCallcenter");
                 CustomersExport.CustomersProduct.AdvancedSearch.SearchValue = CustomersExport.GetAdvancedSearch("x_CustomersProduct");
                 CustomersExport.CustomersCampaign.AdvancedSearch.SearchValue = CustomersExport.GetAdvancedSearch("x_CustomersCampaign");
                 CustomersExport.CustomersAGCallDate.AdvancedSearch.SearchValue = CustomersExport.GetAdvancedSearch("x_CustomersAGCallDate");
                 CustomersExport.CustomersAGCallDate.AdvancedSearch.SearchValue2 = CustomersExport.GetAdvancedSearch("y_CustomersAGCallDate");
                 CustomersExport.CustomersAGResult.AdvancedSearch.SearchValue = CustomersExport.GetAdvancedSearch("x_CustomersAGResult");
                 CustomersExport.CustomersQCCallDate.AdvancedSearch.SearchValue = CustomersExport.GetAdvancedSearch("x_CustomersQCCallDate");
                 CustomersExport.CustomersQCCallDate.AdvancedSearch.SearchValue2 = CustomersExport.GetAdvancedSearch("y_CustomersQCCallDate");
                 CustomersExport.CustomersQCResult.AdvancedSearch.SearchValue = CustomersExport.GetAdvancedSearch("x_CustomersQCResult");
                 CustomersExport.CustomersBookDate.AdvancedSearch.SearchValue = CustomersExport.GetAdvancedSearch("x_CustomersBookDate");
                 CustomersExport.CustomersBookDate.AdvancedSearch.SearchValue2 = CustomersExport.GetAdvancedSearch("y_CustomersBookDate");
            }

            // Set up list options
            public void SetupListOptions() {

                // Load default values
                ListOptions_Load();

                // If export all or grid add/edit, hide all options
                if (CustomersExport.Export != "" || CustomersExport.CurrentAction == "gridadd" || CustomersExport.CurrentAction == "gridedit") { ListOptions.HideAllOptions(); } 
            }

            // Render list options
            public void RenderListOptions() {
                // Runs the list defaults first, then the empty extension hook, then the
                // ListOptions_Rendered event.
                ListOptions.LoadDefault();
                RenderListOptionsExt();

                // Call ListOptions_Rendered event
                ListOptions_Rendered();
            }

            // Render list options (ext code)
            public void RenderListOptionsExt() {
            }

            // Set up starting record parameters
            public void SetUpStartRec() {
                // A page size of zero would divide by zero below, so the method returns and leaves
                // lStartRec unchanged.
                if (lDisplayRecs == 0)
                    return;
                // Query-string start and pageno are honoured only for requests that IsPageRequest
                // accepts. Otherwise the saved start row is used as it is.
                if (IsPageRequest()) { // Validate request
                    if (ew_Get("start") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("start"))) {
                        // A numeric start parameter takes precedence over pageno and is stored
                        // exactly as given. Alignment to a page boundary happens further down.
                        lStartRec = ew_ConvertToInt(ew_Get("start"));
                         CustomersExport.StartRecordNumber = lStartRec;
                    } else {
                        if (ew_Get("pageno") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("pageno"))) {
                            int pageNo = ew_ConvertToInt(ew_Get("pageno"));
                            // Converts a page number to a 1-based start row. Example: pageno=3
                            // with 20 rows per page gives (3-1)*20+1 = 41.
                            lStartRec = (pageNo - 1) * lDisplayRecs + 1;
                            // Page 0 and negative pages clamp to 1. A start past the end clamps to
                            // the first row of the last page. Example: 45 rows, 20 per page,
                            // pageno=5 gives 81, which clamps to ((45-1)/20)*20+1 = 41.
                            if (lStartRec <= 0) {
                                lStartRec = 1;
                            } else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1) {
                                lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
                            }
                             CustomersExport.StartRecordNumber = lStartRec;
                        }
                    }
                }
                // From here on, the session value is the source, whether it was set above or by an
                // earlier request.
                lStartRec = CustomersExport.StartRecordNumber;
                if (lStartRec <= 0) {
                    lStartRec = 1; // Reset start record counter
                    CustomersExport.StartRecordNumber = lStartRec;
                } else if (lStartRec > lTotalRecs) {
                    // Example: a start of 100 with 45 rows at 20 per page gives 41. With no rows,
                    // lTotalRecs is -1 or 0, the integer division yields 0, and the start becomes
                    // 1.
                    lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to last page first record
                    CustomersExport.StartRecordNumber = lStartRec;
                } else if ((lStartRec - 1) % lDisplayRecs != 0) {
                    // Example: a start of 27 at 20 per page gives (27-1)%20 = 6, not 0, so it
                    // moves to (26/20)*20+1 = 21.
                    lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to page boundary
                    CustomersExport.StartRecordNumber = lStartRec;
                }
            }

            // Load default values
            public void LoadDefaultValues() {
                // Defaults the CCAdmin field to the logged-in user's ID.
                CustomersExport.CustomersCCAdmin.CurrentValue = Security.CurrentUserID;
            }

            // Load search values for validation
            public void LoadSearchValues() {
                // Reads raw query-string values into the nine searchable fields, with operators
                // from the z_ keys. The three date fields also take v_, y_ and w_. Missing
                // parameters give empty values, which later count as no criteria.
                CustomersExport.CustomersCallType.AdvancedSearch.SearchValue = ew_Get("x_CustomersCallType");
                CustomersExport.CustomersCallType.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCallType");
                CustomersExport.CustomersCallcenter.AdvancedSearch.SearchValue = ew_Get("x_CustomersCallcenter");
                CustomersExport.CustomersCallcenter.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCallcenter");
                CustomersExport.CustomersProduct.AdvancedSearch.SearchValue = ew_Get("x_CustomersProduct");
                CustomersExport.CustomersProduct.AdvancedSearch.SearchOperator = ew_Get("z_CustomersProduct");
                CustomersExport.CustomersCampaign.AdvancedSearch.SearchValue = ew_Get("x_CustomersCampaign");
                CustomersExport.CustomersCampaign.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCampaign");
                CustomersExport.CustomersAGCallDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersAGCallDate");
                CustomersExport.CustomersAGCallDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersAGCallDate");
                CustomersExport.CustomersAGCallDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersAGCallDate");
                CustomersExport.CustomersAGCallDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersAGCallDate");
                CustomersExport.CustomersAGCallDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersAGCallDate");
                CustomersExport.CustomersAGResult.AdvancedSearch.SearchValue = ew_Get("x_CustomersAGResult");
                CustomersExport.CustomersAGResult.AdvancedSearch.SearchOperator = ew_Get("z_CustomersAGResult");
                CustomersExport.CustomersQCCallDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersQCCallDate");
                CustomersExport.CustomersQCCallDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersQCCallDate");
                CustomersExport.CustomersQCCallDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersQCCallDate");
                CustomersExport.CustomersQCCallDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersQCCallDate");
                CustomersExport.CustomersQCCallDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersQCCallDate");
                CustomersExport.CustomersQCResult.AdvancedSearch.SearchValue = ew_Get("x_CustomersQCResult");
                CustomersExport.CustomersQCResult.AdvancedSearch.SearchOperator = ew_Get("z_CustomersQCResult");
                CustomersExport.CustomersBookDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersBookDate");
                CustomersExport.CustomersBookDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersBookDate");
                CustomersExport.CustomersBookDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersBookDate");
                CustomersExport.CustomersBookDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersBookDate");
                CustomersExport.CustomersBookDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersBookDate");
            }

            /// <summary>
            /// Runs the list SQL twice: once to count rows into lTotalRecs, and again to get a
            /// fresh reader, which it returns. With no rows, lTotalRecs stays -1 and the first
            /// reader is returned unread. The caller owns the returned reader and must close it.
            /// </summary>
            public OdbcDataReader LoadRecordset() {

                // Set up filter (Sql Where Clause) and get Return Sql
                CustomersExport.Recordset_Selecting(ref CustomersExport.CurrentFilter);
                // Recordset_Selecting may change CurrentFilter by reference before ListSQL is
                // read, so the hook's filter becomes part of the query.
                string sSql = CustomersExport.ListSQL;

                // Load recordset
                OdbcDataReader dr;
                lTotalRecs = -1;
                dr = Conn.GetDataReader(sSql);
                // A data reader only moves forward, so once the rows have been counted the query
                // is run again to return a reader positioned before the first row.
                if (lTotalRecs < 0 && dr != null && dr.HasRows) { // Get record count directly
                    lTotalRecs = 0;
                    while (dr.Read()) { lTotalRecs += 1; }
                    dr.Close();
                    dr = Conn.GetDataReader(sSql);
                }

                // Call Recordset Selected event
                CustomersExport.Recordset_Selected(dr);
                return dr;
            }
            // Load row based on key values
            public bool LoadRow()
            {
                // Returns false when no row matches or when anything inside the try throws. The
                // temporary reader is closed in finally in every case, including the early return.
                OdbcDataReader RsRow = null;

                // Set up filter (Sql Where Clause) and get Return Sql
                string sFilter = CustomersExport.KeyFilter;
                // Row_Selecting may rewrite the key filter before it becomes CurrentFilter and the
                // SQL is built from it.
                CustomersExport.Row_Selecting(ref sFilter);

                // Call Row Selecting event
                CustomersExport.CurrentFilter = sFilter;
                string sSql = CustomersExport.SQL;

                // Load Row
                try {
                    RsRow = Conn.GetTempDataReader(sSql);
                    if (!RsRow.Read()) return false;
                    // Values are copied onto the fields before Row_Selected runs, so that hook
                    // sees the loaded row.
                    LoadRowValues(ref RsRow); // Load row values

                    // Call Row Selected event
                    CustomersExport.Row_Selected(RsRow);
                    return true;
                } catch {
                    return false;
                } finally {
                    Conn.CloseTempDataReader();
                }
            }

            // Load row values from recordset
            public void LoadRowValues(ref OdbcDataReader RsRow) {
                // Each column is read by name, so the query's select list must contain all of
                // these columns; a missing name makes the reader's indexer throw. Values are
                // stored as read, DBNull included.
                CustomersExport.CustomersID.DbValue = RsRow["CustomersID"];
                CustomersExport.CustomersCallType.DbValue = RsRow["CustomersCallType"];
                CustomersExport.CustomersCallcenter.DbValue = RsRow["CustomersCallcenter"];
                CustomersExport.CustomersProduct.DbValue = RsRow["CustomersProduct"];
                CustomersExport.CustomersCampaign.DbValue = RsRow["CustomersCampaign"];
                CustomersExport.CustomersOrigin.DbValue = RsRow["CustomersOrigin"];
                CustomersExport.CustomersAGAgent.DbValue = RsRow["CustomersAGAgent"];
                CustomersExport.CustomersAGCallDate.DbValue = RsRow["CustomersAGCallDate"];
                CustomersExport.CustomersAGCallTime.DbValue = RsRow["CustomersAGCallTime"];
                CustomersExport.CustomersAGResult.DbValue = RsRow["CustomersAGResult"];
                CustomersExport.CustomersAGAgainDate.DbValue = RsRow["CustomersAGAgainDate"];
                CustomersExport.CustomersAGAgainTime.DbValue = RsRow["CustomersAGAgainTime"];
                CustomersExport.CustomersAGRemarks.DbValue = RsRow["CustomersAGRemarks"];
                CustomersExport.CustomersQCAgent.DbValue = RsRow["CustomersQCAgent"];
                CustomersExport.CustomersQCCallDate.DbValue = RsRow["CustomersQCCallDate"];
                CustomersExport.CustomersQCCallTime.DbValue = RsRow["CustomersQCCallTime"];
                CustomersExport.CustomersQCResult.DbValue = RsRow["CustomersQCResult"];
                CustomersExport.CustomersQCAgainDate.DbValue = RsRow["CustomersQCAgainDate"];
                CustomersExport.CustomersQCAgainTime.DbValue = RsRow["CustomersQCAgainTime"];
                CustomersExport.CustomersQCRemarks.DbValue = RsRow["CustomersQCRemarks"];
                CustomersExport.CustomersBookDate.DbValue = RsRow["CustomersBookDate"];
                CustomersExport.CustomersPhoneNumber.DbValue = RsRow["CustomersPhoneNumber"];
                CustomersExport.CustomersGender.DbValue = RsRow["CustomersGender"];
                CustomersExport.CustomersTitle.DbValue = RsRow["CustomersTitle"];
                CustomersExport.CustomersFirstname.DbValue = RsRow["CustomersFirstname"];
                CustomersExport.CustomersLastname.DbValue = RsRow["CustomersLastname"];
                CustomersExport.CustomersBirthDate.DbValue = RsRow["CustomersBirthDate"];
                CustomersExport.CustomersStreet.DbValue = RsRow["CustomersStreet"];
                CustomersExport.CustomersZipCode.DbValue = RsRow["CustomersZipCode"];
                CustomersExport.CustomersState.DbValue = RsRow["CustomersState"];
                CustomersExport.CustomersCountry.DbValue = RsRow["CustomersCountry"];
                CustomersExport.CustomersAreaCode.DbValue = RsRow["CustomersAreaCode"];
                CustomersExport.CustomersPhone.DbValue = RsRow["CustomersPhone"];
                CustomersExport.CustomersLotto.DbValue = RsRow["CustomersLotto"];
                CustomersExport.CustomersEmail.DbValue = RsRow["CustomersEmail"];
                CustomersExport.CustomersBankName.DbValue = RsRow["CustomersBankName"];
                CustomersExport.CustomersBankCode.DbValue = RsRow["CustomersBankCode"];
                CustomersExport.CustomersAccountNumber.DbValue = RsRow["CustomersAccountNumber"];
                CustomersExport.CustomersAccountOwner.DbValue = RsRow["CustomersAccountOwner"];
                CustomersExport.CustomersPayAmount.DbValue = RsRow["CustomersPayAmount"];
                CustomersExport.CustomersPayMonthPeriod.DbValue = RsRow["CustomersPayMonthPeriod"];
                // HasDog is normalised to "1" or "0" here. RenderRow compares the value against
                // "1", and the search list uses the same two codes.
                CustomersExport.CustomersHasDog.DbValue = (ew_ConvertToBool(RsRow["CustomersHasDog"]) ? "1" : "0");
                CustomersExport.CustomersDogsName.DbValue = RsRow["CustomersDogsName"];
                CustomersExport.CustomersBankOK.DbValue = RsRow["CustomersBankOK"];
                CustomersExport.CustomersCancelDate.DbValue = RsRow["CustomersCancelDate"];
                CustomersExport.CustomersCCAdmin.DbValue = RsRow["CustomersCCAdmin"];
            }

            // Render row values based on field settings
            public void RenderRow() {

                // Call Row Rendering event
                ViewUrl = CustomersExport.ViewUrl;
                // The per-row action URLs are refreshed from the table object for each row, before
                // the Row_Rendering hook runs.
                EditUrl = CustomersExport.EditUrl;
                InlineEditUrl = CustomersExport.InlineEditUrl;
                CopyUrl = CustomersExport.CopyUrl;
                InlineCopyUrl = CustomersExport.InlineCopyUrl;
                DeleteUrl = CustomersExport.DeleteUrl;
                CustomersExport.Row_Rendering();

                // Common render codes for all row types
                // CustomersID

                CustomersExport.CustomersID.CellCssStyle = "width: 100px; white-space: nowrap;";
                // Every field first gets the same 100px nowrap cell style, an empty CSS class and
                // cleared attribute collections, so nothing carries over from the previous row.
                // Only CustomersCCAdmin, further down, omits nowrap.
                CustomersExport.CustomersID.CellCssClass = "";
                CustomersExport.CustomersID.CellAttrs.Clear();
                CustomersExport.CustomersID.ViewAttrs.Clear();
                CustomersExport.CustomersID.EditAttrs.Clear();

                // CustomersCallType
                CustomersExport.CustomersCallType.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersCallType.CellCssClass = "";
                CustomersExport.CustomersCallType.CellAttrs.Clear();
                CustomersExport.CustomersCallType.ViewAttrs.Clear();
                CustomersExport.CustomersCallType.EditAttrs.Clear();

                // CustomersCallcenter
                CustomersExport.CustomersCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersCallcenter.CellCssClass = "";
                CustomersExport.CustomersCallcenter.CellAttrs.Clear();
                CustomersExport.CustomersCallcenter.ViewAttrs.Clear();
                CustomersExport.CustomersCallcenter.EditAttrs.Clear();

                // CustomersProduct
                CustomersExport.CustomersProduct.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersProduct.CellCssClass = "";
                CustomersExport.CustomersProduct.CellAttrs.Clear();
                CustomersExport.CustomersProduct.ViewAttrs.Clear();
                CustomersExport.CustomersProduct.EditAttrs.Clear();

                // CustomersCampaign
                CustomersExport.CustomersCampaign.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersCampaign.CellCssClass = "";
                CustomersExport.CustomersCampaign.CellAttrs.Clear();
                CustomersExport.CustomersCampaign.ViewAttrs.Clear();
                CustomersExport.CustomersCampaign.EditAttrs.Clear();

                // CustomersOrigin
                CustomersExport.CustomersOrigin.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersOrigin.CellCssClass = "";
                CustomersExport.CustomersOrigin.CellAttrs.Clear();
                CustomersExport.CustomersOrigin.ViewAttrs.Clear();
                CustomersExport.CustomersOrigin.EditAttrs.Clear();

                // CustomersAGAgent
                CustomersExport.CustomersAGAgent.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersAGAgent.CellCssClass = "";
                CustomersExport.CustomersAGAgent.CellAttrs.Clear();
                CustomersExport.CustomersAGAgent.ViewAttrs.Clear();
                CustomersExport.CustomersAGAgent.EditAttrs.Clear();

                // CustomersAGCallDate
                CustomersExport.CustomersAGCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersAGCallDate.CellCssClass = "";
                CustomersExport.CustomersAGCallDate.CellAttrs.Clear();
                CustomersExport.CustomersAGCallDate.ViewAttrs.Clear();
                CustomersExport.CustomersAGCallDate.EditAttrs.Clear();

                // CustomersAGCallTime
                CustomersExport.CustomersAGCallTime.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersAGCallTime.CellCssClass = "";
                CustomersExport.CustomersAGCallTime.CellAttrs.Clear();
                CustomersExport.CustomersAGCallTime.ViewAttrs.Clear();
                CustomersExport.CustomersAGCallTime.EditAttrs.Clear();

                // CustomersAGResult
                CustomersExport.CustomersAGResult.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersAGResult.CellCssClass = "";
                CustomersExport.CustomersAGResult.CellAttrs.Clear();
                CustomersExport.CustomersAGResult.ViewAttrs.Clear();
                CustomersExport.CustomersAGResult.EditAttrs.Clear();

                // CustomersAGAgainDate
                CustomersExport.CustomersAGAgainDate.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersAGAgainDate.CellCssClass = "";
                CustomersExport.CustomersAGAgainDate.CellAttrs.Clear();
                CustomersExport.CustomersAGAgainDate.ViewAttrs.Clear();
                CustomersExport.CustomersAGAgainDate.EditAttrs.Clear();

                // CustomersAGAgainTime
                CustomersExport.CustomersAGAgainTime.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersAGAgainTime.CellCssClass = "";
                CustomersExport.CustomersAGAgainTime.CellAttrs.Clear();
                CustomersExport.CustomersAGAgainTime.ViewAttrs.Clear();
                CustomersExport.CustomersAGAgainTime.EditAttrs.Clear();

                // CustomersAGRemarks
                CustomersExport.CustomersAGRemarks.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersAGRemarks.CellCssClass = "";
                CustomersExport.CustomersAGRemarks.CellAttrs.Clear();
                CustomersExport.CustomersAGRemarks.ViewAttrs.Clear();
                CustomersExport.CustomersAGRemarks.EditAttrs.Clear();

                // CustomersQCAgent
                CustomersExport.CustomersQCAgent.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersQCAgent.CellCssClass = "";
                CustomersExport.CustomersQCAgent.CellAttrs.Clear();
                CustomersExport.CustomersQCAgent.ViewAttrs.Clear();
                CustomersExport.CustomersQCAgent.EditAttrs.Clear();

                // CustomersQCCallDate
                CustomersExport.CustomersQCCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersQCCallDate.CellCssClass = "";
                CustomersExport.CustomersQCCallDate.CellAttrs.Clear();
                CustomersExport.CustomersQCCallDate.ViewAttrs.Clear();
                CustomersExport.CustomersQCCallDate.EditAttrs.Clear();

                // CustomersQCCallTime
                CustomersExport.CustomersQCCallTime.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersQCCallTime.CellCssClass = "";
                CustomersExport.CustomersQCCallTime.CellAttrs.Clear();
                CustomersExport.CustomersQCCallTime.ViewAttrs.Clear();
                CustomersExport.CustomersQCCallTime.EditAttrs.Clear();

                // CustomersQCResult
                CustomersExport.CustomersQCResult.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersQCResult.CellCssClass = "";
                CustomersExport.CustomersQCResult.CellAttrs.Clear();
                CustomersExport.CustomersQCResult.ViewAttrs.Clear();
                CustomersExport.CustomersQCResult.EditAttrs.Clear();

                // CustomersQCAgainDate
                CustomersExport.CustomersQCAgainDate.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersQCAgainDate.CellCssClass = "";
                CustomersExport.CustomersQCAgainDate.CellAttrs.Clear();
                CustomersExport.CustomersQCAgainDate.ViewAttrs.Clear();
                CustomersExport.CustomersQCAgainDate.EditAttrs.Clear();

                // CustomersQCAgainTime
                CustomersExport.CustomersQCAgainTime.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersQCAgainTime.CellCssClass = "";
                CustomersExport.CustomersQCAgainTime.CellAttrs.Clear();
                CustomersExport.CustomersQCAgainTime.ViewAttrs.Clear();
                CustomersExport.CustomersQCAgainTime.EditAttrs.Clear();

                // CustomersQCRemarks
                CustomersExport.CustomersQCRemarks.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersQCRemarks.CellCssClass = "";
                CustomersExport.CustomersQCRemarks.CellAttrs.Clear();
                CustomersExport.CustomersQCRemarks.ViewAttrs.Clear();
                CustomersExport.CustomersQCRemarks.EditAttrs.Clear();

                // CustomersBookDate
                CustomersExport.CustomersBookDate.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersBookDate.CellCssClass = "";
                CustomersExport.CustomersBookDate.CellAttrs.Clear();
                CustomersExport.CustomersBookDate.ViewAttrs.Clear();
                CustomersExport.CustomersBookDate.EditAttrs.Clear();

                // CustomersPhoneNumber
                CustomersExport.CustomersPhoneNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersPhoneNumber.CellCssClass = "";
                CustomersExport.CustomersPhoneNumber.CellAttrs.Clear();
                CustomersExport.CustomersPhoneNumber.ViewAttrs.Clear();
                CustomersExport.CustomersPhoneNumber.EditAttrs.Clear();

                // CustomersGender
                CustomersExport.CustomersGender.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersGender.CellCssClass = "";
                CustomersExport.CustomersGender.CellAttrs.Clear();
                CustomersExport.CustomersGender.ViewAttrs.Clear();
                CustomersExport.CustomersGender.EditAttrs.Clear();

                // CustomersTitle
                CustomersExport.CustomersTitle.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersTitle.CellCssClass = "";
                CustomersExport.CustomersTitle.CellAttrs.Clear();
                CustomersExport.CustomersTitle.ViewAttrs.Clear();
                CustomersExport.CustomersTitle.EditAttrs.Clear();

                // CustomersFirstname
                CustomersExport.CustomersFirstname.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersFirstname.CellCssClass = "";
                CustomersExport.CustomersFirstname.CellAttrs.Clear();
                CustomersExport.CustomersFirstname.ViewAttrs.Clear();
                CustomersExport.CustomersFirstname.EditAttrs.Clear();

                // CustomersLastname
                CustomersExport.CustomersLastname.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersLastname.CellCssClass = "";
                CustomersExport.CustomersLastname.CellAttrs.Clear();
                CustomersExport.CustomersLastname.ViewAttrs.Clear();
                CustomersExport.CustomersLastname.EditAttrs.Clear();

                // CustomersBirthDate
                CustomersExport.CustomersBirthDate.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersBirthDate.CellCssClass = "";
                CustomersExport.CustomersBirthDate.CellAttrs.Clear();
                CustomersExport.CustomersBirthDate.ViewAttrs.Clear();
                CustomersExport.CustomersBirthDate.EditAttrs.Clear();

                // CustomersStreet
                CustomersExport.CustomersStreet.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersStreet.CellCssClass = "";
                CustomersExport.CustomersStreet.CellAttrs.Clear();
                CustomersExport.CustomersStreet.ViewAttrs.Clear();
                CustomersExport.CustomersStreet.EditAttrs.Clear();

                // CustomersZipCode
                CustomersExport.CustomersZipCode.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersZipCode.CellCssClass = "";
                CustomersExport.CustomersZipCode.CellAttrs.Clear();
                CustomersExport.CustomersZipCode.ViewAttrs.Clear();
                CustomersExport.CustomersZipCode.EditAttrs.Clear();

                // CustomersState
                CustomersExport.CustomersState.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersState.CellCssClass = "";
                CustomersExport.CustomersState.CellAttrs.Clear();
                CustomersExport.CustomersState.ViewAttrs.Clear();
                CustomersExport.CustomersState.EditAttrs.Clear();

                // CustomersCountry
                CustomersExport.CustomersCountry.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersCountry.CellCssClass = "";
                CustomersExport.CustomersCountry.CellAttrs.Clear();
                CustomersExport.CustomersCountry.ViewAttrs.Clear();
                CustomersExport.CustomersCountry.EditAttrs.Clear();

                // CustomersAreaCode
                CustomersExport.CustomersAreaCode.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersAreaCode.CellCssClass = "";
                CustomersExport.CustomersAreaCode.CellAttrs.Clear();
                CustomersExport.CustomersAreaCode.ViewAttrs.Clear();
                CustomersExport.CustomersAreaCode.EditAttrs.Clear();

                // CustomersPhone
                CustomersExport.CustomersPhone.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersPhone.CellCssClass = "";
                CustomersExport.CustomersPhone.CellAttrs.Clear();
                CustomersExport.CustomersPhone.ViewAttrs.Clear();
                CustomersExport.CustomersPhone.EditAttrs.Clear();

                // CustomersLotto
                CustomersExport.CustomersLotto.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersLotto.CellCssClass = "";
                CustomersExport.CustomersLotto.CellAttrs.Clear();
                CustomersExport.CustomersLotto.ViewAttrs.Clear();
                CustomersExport.CustomersLotto.EditAttrs.Clear();

                // CustomersEmail
                CustomersExport.CustomersEmail.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersEmail.CellCssClass = "";
                CustomersExport.CustomersEmail.CellAttrs.Clear();
                CustomersExport.CustomersEmail.ViewAttrs.Clear();
                CustomersExport.CustomersEmail.EditAttrs.Clear();

                // CustomersBankName
                CustomersExport.CustomersBankName.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersBankName.CellCssClass = "";
                CustomersExport.CustomersBankName.CellAttrs.Clear();
                CustomersExport.CustomersBankName.ViewAttrs.Clear();
                CustomersExport.CustomersBankName.EditAttrs.Clear();

                // CustomersBankCode
                CustomersExport.CustomersBankCode.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersBankCode.CellCssClass = "";
                CustomersExport.CustomersBankCode.CellAttrs.Clear();
                CustomersExport.CustomersBankCode.ViewAttrs.Clear();
                CustomersExport.CustomersBankCode.EditAttrs.Clear();

                // CustomersAccountNumber
                CustomersExport.CustomersAccountNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersAccountNumber.CellCssClass = "";
                CustomersExport.CustomersAccountNumber.CellAttrs.Clear();
                CustomersExport.CustomersAccountNumber.ViewAttrs.Clear();
                CustomersExport.CustomersAccountNumber.EditAttrs.Clear();

                // CustomersAccountOwner
                CustomersExport.CustomersAccountOwner.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersAccountOwner.CellCssClass = "";
                CustomersExport.CustomersAccountOwner.CellAttrs.Clear();
                CustomersExport.CustomersAccountOwner.ViewAttrs.Clear();
                CustomersExport.CustomersAccountOwner.EditAttrs.Clear();

                // CustomersPayAmount
                CustomersExport.CustomersPayAmount.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersPayAmount.CellCssClass = "";
                CustomersExport.CustomersPayAmount.CellAttrs.Clear();
                CustomersExport.CustomersPayAmount.ViewAttrs.Clear();
                CustomersExport.CustomersPayAmount.EditAttrs.Clear();

                // CustomersPayMonthPeriod
                CustomersExport.CustomersPayMonthPeriod.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersPayMonthPeriod.CellCssClass = "";
                CustomersExport.CustomersPayMonthPeriod.CellAttrs.Clear();
                CustomersExport.CustomersPayMonthPeriod.ViewAttrs.Clear();
                CustomersExport.CustomersPayMonthPeriod.EditAttrs.Clear();

                // CustomersHasDog
                CustomersExport.CustomersHasDog.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersHasDog.CellCssClass = "";
                CustomersExport.CustomersHasDog.CellAttrs.Clear();
                CustomersExport.CustomersHasDog.ViewAttrs.Clear();
                CustomersExport.CustomersHasDog.EditAttrs.Clear();

                // CustomersDogsName
                CustomersExport.CustomersDogsName.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersDogsName.CellCssClass = "";
                CustomersExport.CustomersDogsName.CellAttrs.Clear();
                CustomersExport.CustomersDogsName.ViewAttrs.Clear();
                CustomersExport.CustomersDogsName.EditAttrs.Clear();

                // CustomersBankOK
                CustomersExport.CustomersBankOK.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersBankOK.CellCssClass = "";
                CustomersExport.CustomersBankOK.CellAttrs.Clear();
                CustomersExport.CustomersBankOK.ViewAttrs.Clear();
                CustomersExport.CustomersBankOK.EditAttrs.Clear();

                // CustomersCancelDate
                CustomersExport.CustomersCancelDate.CellCssStyle = "width: 100px; white-space: nowrap;";
                CustomersExport.CustomersCancelDate.CellCssClass = "";
                CustomersExport.CustomersCancelDate.CellAttrs.Clear();
                CustomersExport.CustomersCancelDate.ViewAttrs.Clear();
                CustomersExport.CustomersCancelDate.EditAttrs.Clear();

                // CustomersCCAdmin
                CustomersExport.CustomersCCAdmin.CellCssStyle = "width: 100px;";
                // Unlike the other columns, this cell has a width but no nowrap.
                CustomersExport.CustomersCCAdmin.CellCssClass = "";
                CustomersExport.CustomersCCAdmin.CellAttrs.Clear();
                CustomersExport.CustomersCCAdmin.ViewAttrs.Clear();
                CustomersExport.CustomersCCAdmin.EditAttrs.Clear();

                // View normal row
                if (CustomersExport.RowType == EW_ROWTYPE_VIEW) {

                    // CustomersID
                    CustomersExport.CustomersID.ViewValue = CustomersExport.CustomersID.CurrentValue;
                    CustomersExport.CustomersID.CssStyle = "";
                    CustomersExport.CustomersID.CssClass = "";
                    CustomersExport.CustomersID.ViewCustomAttributes = "";

                    // CustomersCallType
                    if (ew_NotEmpty(CustomersExport.CustomersCallType.CurrentValue)) {
                        // Lookup pattern used for each coded field: filter on the ID, wrap the
                        // filter in parentheses as the only WHERE part, read one row, and show the
                        // looked-up text. When no row matches, the raw ID is shown instead. The
                        // value goes through ew_AdjustSql before it is placed in the SQL.
                        sFilterWrk = "[CallTypesID] = " + ew_AdjustSql(CustomersExport.CustomersCallType.CurrentValue);
                        sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
                        sWhereWrk = "";
                        if (sFilterWrk != "") {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (sWhereWrk != "")
                            sSqlWrk += " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [CallTypesID] Asc";
                        // Each GetTempDataReader call is paired with CloseTempDataReader right
                        // after the read, so each lookup is closed before the next one opens.
                        drWrk = Conn.GetTempDataReader(sSqlWrk);
                        if (drWrk.Read()) {
                            CustomersExport.CustomersCallType.ViewValue = drWrk["CallTypesType"];
                        } else {
                            CustomersExport.CustomersCallType.ViewValue = CustomersExport.CustomersCallType.CurrentValue;
                        }
                        Conn.CloseTempDataReader();
                    } else {
                        // An empty value becomes DBNull, which the Convert.ToString on the next
                        // line turns into an empty string.
                        CustomersExport.CustomersCallType.ViewValue = System.DBNull.Value;
                    }
                    CustomersExport.CustomersCallType.ViewValue = Convert.ToString(CustomersExport.CustomersCallType.ViewValue);
                    CustomersExport.CustomersCallType.CssStyle = "";
                    CustomersExport.CustomersCallType.CssClass = "";
                    CustomersExport.CustomersCallType.ViewCustomAttributes = "";

                    // CustomersCallcenter
                    if (ew_NotEmpty(CustomersExport.CustomersCallcenter.CurrentValue)) {
                        sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(CustomersExport.CustomersCallcenter.CurrentValue);
                        sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
                        sWhereWrk = "";
                        if (sFilterWrk != "") {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (sWhereWrk != "")
                            sSqlWrk += " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [CallcentersName] Asc";
                        drWrk = Conn.GetTempDataReader(sSqlWrk);
                        if (drWrk.Read()) {
                            CustomersExport.CustomersCallcenter.ViewValue = drWrk["CallcentersName"];
                        } else {
                            CustomersExport.CustomersCallcenter.ViewValue = CustomersExport.CustomersCallcenter.CurrentValue;
                        }
                        Conn.CloseTempDataReader();
                    } else {
                        CustomersExport.CustomersCallcenter.ViewValue = System.DBNull.Value;
                    }
                    // Call centre names are shown in upper case, and so is the raw-ID fallback.
                    CustomersExport.CustomersCallcenter.ViewValue = Convert.ToString(CustomersExport.CustomersCallcenter.ViewValue).ToUpper();
                    CustomersExport.CustomersCallcenter.CssStyle = "";
                    CustomersExport.CustomersCallcenter.CssClass = "";
                    CustomersExport.CustomersCallcenter.ViewCustomAttributes = "";

                    // CustomersProduct
                    if (ew_NotEmpty(CustomersExport.CustomersProduct.CurrentValue)) {
                        // The field holds comma-separated product IDs. Each ID is trimmed, passed
                        // through ew_AdjustSql and joined with OR, so "3, 7" yields one
                        // [ProductsID] test per ID.
                        arwrk = Convert.ToString(CustomersExport.CustomersProduct.CurrentValue).Split(new char[] {','});
                        sFilterWrk = "";
                        foreach (string arwrkitem in arwrk) {
                            if (sFilterWrk != "") sFilterWrk += " OR ";
                            sFilterWrk += "[ProductsID] = " + ew_AdjustSql(arwrkitem.Trim()) + "";
                        }
                        sSqlWrk = "SELECT [ProductsName] FROM [Products]";
                        sWhereWrk = "";
                        if (sFilterWrk != "") {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (sWhereWrk != "")
                            sSqlWrk += " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [ProductsName] Asc";
                        // All matching names are read in one query, ordered by name rather than by
                        // the order of the IDs in the field.
                        RsWrk = Conn.GetRows(sSqlWrk);
                        // Unlike the single-value lookups, no match leaves an empty view value
                        // rather than the raw IDs.
                        CustomersExport.CustomersProduct.ViewValue = "";
                        for(int wrkcnt = 0; wrkcnt < RsWrk.Count; wrkcnt++){
                            odwrk = (OrderedDictionary)RsWrk[wrkcnt];
                            CustomersExport.CustomersProduct.ViewValue = CustomersExport.CustomersProduct.ViewValue + "" + odwrk["ProductsName"];
                            // A separator from ew_ViewOptionSeparator follows every name except
                            // the last; it receives the name's zero-based position.
                            if (wrkcnt < (RsWrk.Count - 1)) CustomersExport.CustomersProduct.ViewValue = CustomersExport.CustomersProduct.ViewValue + ew_ViewOptionSeparator(wrkcnt);
                        }
                    } else {
                        CustomersExport.CustomersProduct.ViewValue = System.DBNull.Value;
                    }
                    CustomersExport.CustomersProduct.ViewValue = Convert.ToString(CustomersExport.CustomersProduct.ViewValue);
                    CustomersExport.CustomersProduct.CssStyle = "";
                    CustomersExport.CustomersProduct.CssClass = "";
                    CustomersExport.CustomersProduct.ViewCustomAttributes = "";

                    // CustomersCampaign
                    if (ew_NotEmpty(CustomersExport.CustomersCampaign.CurrentValue)) {
                        sFilterWrk = "[CampaignsID] = " + ew_AdjustSql(CustomersExport.CustomersCampaign.CurrentValue);
                        sSqlWrk = "SELECT [CampaignsName] FROM [Campaigns]";
                        sWhereWrk = "";
                        if (sFilterWrk != "") {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (sWhereWrk != "")
                            sSqlWrk += " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [CampaignsName] Asc";
                        drWrk = Conn.GetTempDataReader(sSqlWrk);
                        if (drWrk.Read()) {
                            CustomersExport.CustomersCampaign.ViewValue = drWrk["CampaignsName"];
                        } else {
                            CustomersExport.CustomersCampaign.ViewValue = CustomersExport.CustomersCampaign.CurrentValue;
                        }
                        Conn.CloseTempDataReader();
                    } else {
                        CustomersExport.CustomersCampaign.ViewValue = System.DBNull.Value;
                    }
                    // Campaign names are trimmed, and so is the raw fallback.
                    CustomersExport.CustomersCampaign.ViewValue = Convert.ToString(CustomersExport.CustomersCampaign.ViewValue).Trim();
                    CustomersExport.CustomersCampaign.CssStyle = "";
                    CustomersExport.CustomersCampaign.CssClass = "";
                    CustomersExport.CustomersCampaign.ViewCustomAttributes = "";

                    // CustomersOrigin
                    CustomersExport.CustomersOrigin.ViewValue = CustomersExport.CustomersOrigin.CurrentValue;
                    // Free-text columns such as this one are converted to a string and trimmed for
                    // display.
                    CustomersExport.CustomersOrigin.ViewValue = Convert.ToString(CustomersExport.CustomersOrigin.ViewValue).Trim();
                    CustomersExport.CustomersOrigin.CssStyle = "";
                    CustomersExport.CustomersOrigin.CssClass = "";
                    CustomersExport.CustomersOrigin.ViewCustomAttributes = "";

                    // CustomersAGAgent
                    if (ew_NotEmpty(CustomersExport.CustomersAGAgent.CurrentValue)) {
                        // The agent lookup matches only admins whose level is 5 or 1. An agent ID
                        // outside those levels finds no row and is shown as the raw ID.
                        sFilterWrk = "[AdminsID] = " + ew_AdjustSql(CustomersExport.CustomersAGAgent.CurrentValue);
                        sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
                        sWhereWrk = "";
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "([AdminsLevel] = 5 OR [AdminsLevel] = 1)";
                        if (sFilterWrk != "") {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (sWhereWrk != "")
                            sSqlWrk += " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [AdminsName] Asc";
                        drWrk = Conn.GetTempDataReader(sSqlWrk);
                        if (drWrk.Read()) {
                            CustomersExport.CustomersAGAgent.ViewValue = drWrk["AdminsName"];
                            // Shows the name and the nickname joined by ew_ValueSeparator(0).
                            CustomersExport.CustomersAGAgent.ViewValue = CustomersExport.CustomersAGAgent.ViewValue + ew_ValueSeparator(0) + drWrk["AdminsNickname"];
                        } else {
                            CustomersExport.CustomersAGAgent.ViewValue = CustomersExport.CustomersAGAgent.CurrentValue;
                        }
                        Conn.CloseTempDataReader();
                    } else {
                        CustomersExport.CustomersAGAgent.ViewValue = System.DBNull.Value;
                    }
                    CustomersExport.CustomersAGAgent.ViewValue = Convert.ToString(CustomersExport.CustomersAGAgent.ViewValue);
                    CustomersExport.CustomersAGAgent.CssStyle = "";
                    CustomersExport.CustomersAGAgent.CssClass = "";
                    CustomersExport.CustomersAGAgent.ViewCustomAttributes = "";

                    // CustomersAGCallDate
                    CustomersExport.CustomersAGCallDate.ViewValue = CustomersExport.CustomersAGCallDate.CurrentValue;
                    // Dates use format 7 of ew_FormatDateTime, as does every other date column in
                    // this row.
                    CustomersExport.CustomersAGCallDate.ViewValue = ew_FormatDateTime(CustomersExport.CustomersAGCallDate.ViewValue, 7);
                    CustomersExport.CustomersAGCallDate.CssStyle = "";
                    CustomersExport.CustomersAGCallDate.CssClass = "";
                    CustomersExport.CustomersAGCallDate.ViewCustomAttributes = "";

                    // CustomersAGCallTime
                    CustomersExport.CustomersAGCallTime.ViewValue = CustomersExport.CustomersAGCallTime.CurrentValue;
                    // Times use format 3 of ew_FormatTime, as do the other three time columns.
                    CustomersExport.CustomersAGCallTime.ViewValue = ew_FormatTime(CustomersExport.CustomersAGCallTime.ViewValue, 3);
                    CustomersExport.CustomersAGCallTime.CssStyle = "";
                    CustomersExport.CustomersAGCallTime.CssClass = "";
                    CustomersExport.CustomersAGCallTime.ViewCustomAttributes = "";

                    // CustomersAGResult
                    if (!Convert.IsDBNull(CustomersExport.CustomersAGResult.CurrentValue)) {
                        // Result codes "0" to "5" map to fixed labels, with "0" shown as a single
                        // space. Any other value is shown raw. DBNull stays DBNull, because no
                        // Convert.ToString follows here.
                        switch (Convert.ToString(CustomersExport.CustomersAGResult.CurrentValue)) {
                            case "0": // Frei
                                CustomersExport.CustomersAGResult.ViewValue = " ";
                                break;
                            case "1": // AG-OK
                                CustomersExport.CustomersAGResult.ViewValue = "AG-OK";
                                break;
                            case "2": // AG-NE
                                CustomersExport.CustomersAGResult.ViewValue = "AG-NE";
                                break;
                            case "3": // AG-KI
                                CustomersExport.CustomersAGResult.ViewValue = "AG-KI";
                                break;
                            case "4": // AG-FN
                                CustomersExport.CustomersAGResult.ViewValue = "AG-FN";
                                break;
                            case "5": // AG-WV
                                CustomersExport.CustomersAGResult.ViewValue = "AG-WV";
                                break;
                            default:
                                CustomersExport.CustomersAGResult.ViewValue = CustomersExport.CustomersAGResult.CurrentValue;
                                break;
                        }
                    } else {
                        CustomersExport.CustomersAGResult.ViewValue = System.DBNull.Value;
                    }
                    // Result columns are styled bold and centred.
                    CustomersExport.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
                    CustomersExport.CustomersAGResult.CssClass = "";
                    CustomersExport.CustomersAGResult.ViewCustomAttributes = "";

                    // CustomersAGAgainDate
                    CustomersExport.CustomersAGAgainDate.ViewValue = CustomersExport.CustomersAGAgainDate.CurrentValue;
                    CustomersExport.CustomersAGAgainDate.ViewValue = ew_FormatDateTime(CustomersExport.CustomersAGAgainDate.ViewValue, 7);
                    CustomersExport.CustomersAGAgainDate.CssStyle = "";
                    CustomersExport.CustomersAGAgainDate.CssClass = "";
                    CustomersExport.CustomersAGAgainDate.ViewCustomAttributes = "";

                    // CustomersAGAgainTime
                    CustomersExport.CustomersAGAgainTime.ViewValue = CustomersExport.CustomersAGAgainTime.CurrentValue;
                    CustomersExport.CustomersAGAgainTime.ViewValue = ew_FormatTime(CustomersExport.CustomersAGAgainTime.ViewValue, 3);
                    CustomersExport.CustomersAGAgainTime.CssStyle = "";
                    CustomersExport.CustomersAGAgainTime.CssClass = "";
                    CustomersExport.CustomersAGAgainTime.ViewCustomAttributes = "";

                    // CustomersAGRemarks
                    CustomersExport.CustomersAGRemarks.ViewValue = CustomersExport.CustomersAGRemarks.CurrentValue;
                    CustomersExport.CustomersAGRemarks.ViewValue = Convert.ToString(CustomersExport.CustomersAGRemarks.ViewValue).Trim();
                    CustomersExport.CustomersAGRemarks.CssStyle = "";
                    CustomersExport.CustomersAGRemarks.CssClass = "";
                    CustomersExport.CustomersAGRemarks.ViewCustomAttributes = "";

                    // CustomersQCAgent
                    if (ew_NotEmpty(CustomersExport.CustomersQCAgent.CurrentValue)) {
                        sFilterWrk = "[AdminsID] = " + ew_AdjustSql(CustomersExport.CustomersQCAgent.CurrentValue);
                        sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
                        sWhereWrk = "";
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        // The QC agent lookup requires level 8 or 3 and AdminsActive = 1, so an
                        // inactive agent or one at another level is shown as the raw ID.
                        sWhereWrk += "(([AdminsLevel] = 8 OR [AdminsLevel] = 3) AND [AdminsActive] = 1)";
                        if (sFilterWrk != "") {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (sWhereWrk != "")
                            sSqlWrk += " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [AdminsName] Asc";
                        drWrk = Conn.GetTempDataReader(sSqlWrk);
                        if (drWrk.Read()) {
                            CustomersExport.CustomersQCAgent.ViewValue = drWrk["AdminsName"];
                            CustomersExport.CustomersQCAgent.ViewValue = CustomersExport.CustomersQCAgent.ViewValue + ew_ValueSeparator(0) + drWrk["AdminsNickname"];
                        } else {
                            CustomersExport.CustomersQCAgent.ViewValue = CustomersExport.CustomersQCAgent.CurrentValue;
                        }
                        Conn.CloseTempDataReader();
                    } else {
                        CustomersExport.CustomersQCAgent.ViewValue = System.DBNull.Value;
                    }
                    CustomersExport.CustomersQCAgent.ViewValue = Convert.ToString(CustomersExport.CustomersQCAgent.ViewValue);
                    CustomersExport.CustomersQCAgent.CssStyle = "";
                    CustomersExport.CustomersQCAgent.CssClass = "";
                    CustomersExport.CustomersQCAgent.ViewCustomAttributes = "";

                    // CustomersQCCallDate
                    CustomersExport.CustomersQCCallDate.ViewValue = CustomersExport.CustomersQCCallDate.CurrentValue;
                    CustomersExport.CustomersQCCallDate.ViewValue = ew_FormatDateTime(CustomersExport.CustomersQCCallDate.ViewValue, 7);
                    CustomersExport.CustomersQCCallDate.CssStyle = "";
                    CustomersExport.CustomersQCCallDate.CssClass = "";
                    CustomersExport.CustomersQCCallDate.ViewCustomAttributes = "";

                    // CustomersQCCallTime
                    CustomersExport.CustomersQCCallTime.ViewValue = CustomersExport.CustomersQCCallTime.CurrentValue;
                    CustomersExport.CustomersQCCallTime.ViewValue = ew_FormatTime(CustomersExport.CustomersQCCallTime.ViewValue, 3);
                    CustomersExport.CustomersQCCallTime.CssStyle = "";
                    CustomersExport.CustomersQCCallTime.CssClass = "";
                    CustomersExport.CustomersQCCallTime.ViewCustomAttributes = "";

                    // CustomersQCResult
                    if (!Convert.IsDBNull(CustomersExport.CustomersQCResult.CurrentValue)) {
                        // Same shape as the AG result mapping, with its own labels for codes 1 to
                        // 5 and a single space for code 0.
                        switch (Convert.ToString(CustomersExport.CustomersQCResult.CurrentValue)) {
                            case "0": // Frei
                                CustomersExport.CustomersQCResult.ViewValue = " ";
                                break;
                            case "1": // QC-OK
                                CustomersExport.CustomersQCResult.ViewValue = "QC-OK";
                                break;
                            case "2": // QC-NE
                                CustomersExport.CustomersQCResult.ViewValue = "QC-NE";
                                break;
                            case "3": // QC-ST
                                CustomersExport.CustomersQCResult.ViewValue = "QC-ST";
                                break;
                            case "4": // QC-WV
                                CustomersExport.CustomersQCResult.ViewValue = "QC-WV";
                                break;
                            case "5": // QC-EV
                                CustomersExport.CustomersQCResult.ViewValue = "QC-EV";
                                break;
                            default:
                                CustomersExport.CustomersQCResult.ViewValue = CustomersExport.CustomersQCResult.CurrentValue;
                                break;
                        }
                    } else {
                        CustomersExport.CustomersQCResult.ViewValue = System.DBNull.Value;
                    }
                    CustomersExport.CustomersQCResult.CssStyle = "font-weight:bold;text-align:center;";
                    CustomersExport.CustomersQCResult.CssClass = "";
                    CustomersExport.CustomersQCResult.ViewCustomAttributes = "";

                    // CustomersQCAgainDate
                    CustomersExport.CustomersQCAgainDate.ViewValue = CustomersExport.CustomersQCAgainDate.CurrentValue;
                    CustomersExport.CustomersQCAgainDate.ViewValue = ew_FormatDateTime(CustomersExport.CustomersQCAgainDate.ViewValue, 7);
                    CustomersExport.CustomersQCAgainDate.CssStyle = "";
                    CustomersExport.CustomersQCAgainDate.CssClass = "";
                    CustomersExport.CustomersQCAgainDate.ViewCustomAttributes = "";

                    // CustomersQCAgainTime
                    CustomersExport.CustomersQCAgainTime.ViewValue = CustomersExport.CustomersQCAgainTime.CurrentValue;
                    CustomersExport.CustomersQCAgainTime.ViewValue = ew_FormatTime(CustomersExport.CustomersQCAgainTime.ViewValue, 3);
                    CustomersExport.CustomersQCAgainTime.CssStyle = "";
                    CustomersExport.CustomersQCAgainTime.CssClass = "";
                    CustomersExport.CustomersQCAgainTime.ViewCustomAttributes = "";

                    // CustomersQCRemarks
                    CustomersExport.CustomersQCRemarks.ViewValue = CustomersExport.CustomersQCRemarks.CurrentValue;
                    CustomersExport.CustomersQCRemarks.ViewValue = Convert.ToString(CustomersExport.CustomersQCRemarks.ViewValue).Trim();
                    CustomersExport.CustomersQCRemarks.CssStyle = "";
                    CustomersExport.CustomersQCRemarks.CssClass = "";
                    CustomersExport.CustomersQCRemarks.ViewCustomAttributes = "";

                    // CustomersBookDate
                    CustomersExport.CustomersBookDate.ViewValue = CustomersExport.CustomersBookDate.CurrentValue;
                    CustomersExport.CustomersBookDate.ViewValue = ew_FormatDateTime(CustomersExport.CustomersBookDate.ViewValue, 7);
                    CustomersExport.CustomersBookDate.CssStyle = "";
                    CustomersExport.CustomersBookDate.CssClass = "";
                    CustomersExport.CustomersBookDate.ViewCustomAttributes = "";

                    // CustomersPhoneNumber
                    CustomersExport.CustomersPhoneNumber.ViewValue = CustomersExport.CustomersPhoneNumber.CurrentValue;
                    CustomersExport.CustomersPhoneNumber.ViewValue = Convert.ToString(CustomersExport.CustomersPhoneNumber.ViewValue).Trim();
                    CustomersExport.CustomersPhoneNumber.CssStyle = "";
                    CustomersExport.CustomersPhoneNumber.CssClass = "";
                    CustomersExport.CustomersPhoneNumber.ViewCustomAttributes = "";

                    // CustomersGender
                    if (!Convert.IsDBNull(CustomersExport.CustomersGender.CurrentValue)) {
                        // Gender codes "1" to "3" map to fixed labels. Other values are shown raw,
                        // and DBNull stays DBNull.
                        switch (Convert.ToString(CustomersExport.CustomersGender.CurrentValue)) {
                            case "1":
                                CustomersExport.CustomersGender.ViewValue = "Herr";
                                break;
                            case "2":
                                CustomersExport.CustomersGender.ViewValue = "Frau";
                                break;
                            case "3":
                                CustomersExport.CustomersGender.ViewValue = "Firma";
                                break;
                            default:
                                CustomersExport.CustomersGender.ViewValue = CustomersExport.CustomersGender.CurrentValue;
                                break;
                        }
                    } else {
                        CustomersExport.CustomersGender.ViewValue = System.DBNull.Value;
                    }
                    CustomersExport.CustomersGender.CssStyle = "";
                    CustomersExport.CustomersGender.CssClass = "";
                    CustomersExport.CustomersGender.ViewCustomAttributes = "";

                    // CustomersTitle
                    CustomersExport.CustomersTitle.ViewValue = CustomersExport.CustomersTitle.CurrentValue;
                    CustomersExport.CustomersTitle.ViewValue = Convert.ToString(CustomersExport.CustomersTitle.ViewValue).Trim();
                    CustomersExport.CustomersTitle.CssStyle = "";
                    CustomersExport.CustomersTitle.CssClass = "";
                    CustomersExport.CustomersTitle.ViewCustomAttributes = "";

                    // CustomersFirstname
                    CustomersExport.CustomersFirstname.ViewValue = CustomersExport.CustomersFirstname.CurrentValue;
                    // First and last names are converted to strings but, unlike most text columns,
                    // not trimmed.
                    CustomersExport.CustomersFirstname.ViewValue = Convert.ToString(CustomersExport.CustomersFirstname.ViewValue);
                    CustomersExport.CustomersFirstname.CssStyle = "";
                    CustomersExport.CustomersFirstname.CssClass = "";
                    CustomersExport.CustomersFirstname.ViewCustomAttributes = "";

                    // CustomersLastname
                    CustomersExport.CustomersLastname.ViewValue = CustomersExport.CustomersLastname.CurrentValue;
                    CustomersExport.CustomersLastname.ViewValue = Convert.ToString(CustomersExport.CustomersLastname.ViewValue);
                    CustomersExport.CustomersLastname.CssStyle = "";
                    CustomersExport.CustomersLastname.CssClass = "";
                    CustomersExport.CustomersLastname.ViewCustomAttributes = "";

                    // CustomersBirthDate
                    CustomersExport.CustomersBirthDate.ViewValue = CustomersExport.CustomersBirthDate.CurrentValue;
                    CustomersExport.CustomersBirthDate.ViewValue = ew_FormatDateTime(CustomersExport.CustomersBirthDate.ViewValue, 7);
                    CustomersExport.CustomersBirthDate.CssStyle = "";
                    CustomersExport.CustomersBirthDate.CssClass = "";
                    CustomersExport.CustomersBirthDate.ViewCustomAttributes = "";

                    // CustomersStreet
                    CustomersExport.CustomersStreet.ViewValue = CustomersExport.CustomersStreet.CurrentValue;
                    CustomersExport.CustomersStreet.ViewValue = Convert.ToString(CustomersExport.CustomersStreet.ViewValue).Trim();
                    CustomersExport.CustomersStreet.CssStyle = "";
                    CustomersExport.CustomersStreet.CssClass = "";
                    CustomersExport.CustomersStreet.ViewCustomAttributes = "";

                    // CustomersZipCode
                    CustomersExport.CustomersZipCode.ViewValue = CustomersExport.CustomersZipCode.CurrentValue;
                    CustomersExport.CustomersZipCode.ViewValue = Convert.ToString(CustomersExport.CustomersZipCode.ViewValue).Trim();
                    CustomersExport.CustomersZipCode.CssStyle = "";
                    CustomersExport.CustomersZipCode.CssClass = "";
                    CustomersExport.CustomersZipCode.ViewCustomAttributes = "";

                    // CustomersState
                    CustomersExport.CustomersState.ViewValue = CustomersExport.CustomersState.CurrentValue;
                    CustomersExport.CustomersState.ViewValue = Convert.ToString(CustomersExport.CustomersState.ViewValue);
                    CustomersExport.CustomersState.CssStyle = "";
                    CustomersExport.CustomersState.CssClass = "";
                    CustomersExport.CustomersState.ViewCustomAttributes = "";

                    // CustomersCountry
                    CustomersExport.CustomersCountry.ViewValue = CustomersExport.CustomersCountry.CurrentValue;
                    // Country codes are shown in upper case.
                    CustomersExport.CustomersCountry.ViewValue = Convert.ToString(CustomersExport.CustomersCountry.ViewValue).ToUpper();
                    CustomersExport.CustomersCountry.CssStyle = "";
                    CustomersExport.CustomersCountry.CssClass = "";
                    CustomersExport.CustomersCountry.ViewCustomAttributes = "";

                    // CustomersAreaCode
                    CustomersExport.CustomersAreaCode.ViewValue = CustomersExport.CustomersAreaCode.CurrentValue;
                    CustomersExport.CustomersAreaCode.ViewValue = Convert.ToString(CustomersExport.CustomersAreaCode.ViewValue).Trim();
                    CustomersExport.CustomersAreaCode.CssStyle = "";
                    CustomersExport.CustomersAreaCode.CssClass = "";
                    CustomersExport.CustomersAreaCode.ViewCustomAttributes = "";

                    // CustomersPhone
                    CustomersExport.CustomersPhone.ViewValue = CustomersExport.CustomersPhone.CurrentValue;
                    CustomersExport.CustomersPhone.ViewValue = Convert.ToString(CustomersExport.CustomersPhone.ViewValue).Trim();
                    CustomersExport.CustomersPhone.CssStyle = "";
                    CustomersExport.CustomersPhone.CssClass = "";
                    CustomersExport.CustomersPhone.ViewCustomAttributes = "";

                    // CustomersLotto
                    CustomersExport.CustomersLotto.ViewValue = CustomersExport.CustomersLotto.CurrentValue;
                    CustomersExport.CustomersLotto.ViewValue = Convert.ToString(CustomersExport.CustomersLotto.ViewValue).Trim();
                    CustomersExport.CustomersLotto.CssStyle = "";
                    CustomersExport.CustomersLotto.CssClass = "";
                    CustomersExport.CustomersLotto.ViewCustomAttributes = "";

                    // CustomersEmail
                    CustomersExport.CustomersEmail.ViewValue = CustomersExport.CustomersEmail.CurrentValue;
                    // Email addresses are shown in lower case.
                    CustomersExport.CustomersEmail.ViewValue = Convert.ToString(CustomersExport.CustomersEmail.ViewValue).ToLower();
                    CustomersExport.CustomersEmail.CssStyle = "";
                    CustomersExport.CustomersEmail.CssClass = "";
                    CustomersExport.CustomersEmail.ViewCustomAttributes = "";

                    // CustomersBankName
                    CustomersExport.CustomersBankName.ViewValue = CustomersExport.CustomersBankName.CurrentValue;
                    CustomersExport.CustomersBankName.ViewValue = Convert.ToString(CustomersExport.CustomersBankName.ViewValue);
                    CustomersExport.CustomersBankName.CssStyle = "";
                    CustomersExport.CustomersBankName.CssClass = "";
                    CustomersExport.CustomersBankName.ViewCustomAttributes = "";

                    // CustomersBankCode
                    CustomersExport.CustomersBankCode.ViewValue = CustomersExport.CustomersBankCode.CurrentValue;
                    CustomersExport.CustomersBankCode.ViewValue = Convert.ToString(CustomersExport.CustomersBankCode.ViewValue).Trim();
                    CustomersExport.CustomersBankCode.CssStyle = "";
                    CustomersExport.CustomersBankCode.CssClass = "";
                    CustomersExport.CustomersBankCode.ViewCustomAttributes = "";

                    // CustomersAccountNumber
                    CustomersExport.CustomersAccountNumber.ViewValue = CustomersExport.CustomersAccountNumber.CurrentValue;
                    CustomersExport.CustomersAccountNumber.ViewValue = Convert.ToString(CustomersExport.CustomersAccountNumber.ViewValue).Trim();
                    CustomersExport.CustomersAccountNumber.CssStyle = "";
                    CustomersExport.CustomersAccountNumber.CssClass = "";
                    CustomersExport.CustomersAccountNumber.ViewCustomAttributes = "";

                    // CustomersAccountOwner
                    CustomersExport.CustomersAccountOwner.ViewValue = CustomersExport.CustomersAccountOwner.CurrentValue;
                    CustomersExport.CustomersAccountOwner.ViewValue = Convert.ToString(CustomersExport.CustomersAccountOwner.ViewValue);
                    CustomersExport.CustomersAccountOwner.CssStyle = "";
                    CustomersExport.CustomersAccountOwner.CssClass = "";
                    CustomersExport.CustomersAccountOwner.ViewCustomAttributes = "";

                    // CustomersPayAmount
                    CustomersExport.CustomersPayAmount.ViewValue = CustomersExport.CustomersPayAmount.CurrentValue;
                    // The pay amount is shown as stored, with no number formatting here, and
                    // right-aligned.
                    CustomersExport.CustomersPayAmount.CssStyle = "text-align:right;";
                    CustomersExport.CustomersPayAmount.CssClass = "";
                    CustomersExport.CustomersPayAmount.ViewCustomAttributes = "";

                    // CustomersPayMonthPeriod
                    if (!Convert.IsDBNull(CustomersExport.CustomersPayMonthPeriod.CurrentValue)) {
                        // Codes "1" to "12" each map to the same digits as a string. Other values
                        // are shown raw, and DBNull stays DBNull.
                        switch (Convert.ToString(CustomersExport.CustomersPayMonthPeriod.CurrentValue)) {
                            case "1":
                                CustomersExport.CustomersPayMonthPeriod.ViewValue = "1";
                                break;
                            case "2":
                                CustomersExport.CustomersPayMonthPeriod.ViewValue = "2";
                                break;
                            case "3":
                                CustomersExport.CustomersPayMonthPeriod.ViewValue = "3";
                                break;
                            case "4":
                                CustomersExport.CustomersPayMonthPeriod.ViewValue = "4";
                                break;
                            case "5":
                                CustomersExport.CustomersPayMonthPeriod.ViewValue = "5";
                                break;
                            case "6":
                                CustomersExport.CustomersPayMonthPeriod.ViewValue = "6";
                                break;
                            case "7":
                                CustomersExport.CustomersPayMonthPeriod.ViewValue = "7";
                                break;
                            case "8":
                                CustomersExport.CustomersPayMonthPeriod.ViewValue = "8";
                                break;
                            case "9":
                                CustomersExport.CustomersPayMonthPeriod.ViewValue = "9";
                                break;
                            case "10":
                                CustomersExport.CustomersPayMonthPeriod.ViewValue = "10";
                                break;
                            case "11":
                                CustomersExport.CustomersPayMonthPeriod.ViewValue = "11";
                                break;
                            case "12":
                                CustomersExport.CustomersPayMonthPeriod.ViewValue = "12";
                                break;
                            default:
                                CustomersExport.CustomersPayMonthPeriod.ViewValue = CustomersExport.CustomersPayMonthPeriod.CurrentValue;
                                break;
                        }
                    } else {
                        CustomersExport.CustomersPayMonthPeriod.ViewValue = System.DBNull.Value;
                    }
                    CustomersExport.CustomersPayMonthPeriod.CssStyle = "text-align:right;";
                    CustomersExport.CustomersPayMonthPeriod.CssClass = "";
                    CustomersExport.CustomersPayMonthPeriod.ViewCustomAttributes = "";

                    // CustomersHasDog
                    if (Convert.ToString(CustomersExport.CustomersHasDog.CurrentValue) == "1") {
                        // Anything other than exactly "1", including DBNull, shows "-".
                        // LoadRowValues has already reduced the value to "1" or "0".
                        CustomersExport.CustomersHasDog.ViewValue = "+";
                    } else {
                        CustomersExport.CustomersHasDog.ViewValue = "-";
                    }
                    CustomersExport.CustomersHasDog.CssStyle = "font-weight:bold;text-align:center;";
                    CustomersExport.CustomersHasDog.CssClass = "";
                    CustomersExport.CustomersHasDog.ViewCustomAttributes = "";

                    // CustomersDogsName
                    CustomersExport.CustomersDogsName.ViewValue = CustomersExport.CustomersDogsName.CurrentValue;
                    CustomersExport.CustomersDogsName.ViewValue = Convert.ToString(CustomersExport.CustomersDogsName.ViewValue).ToUpper();
                    CustomersExport.CustomersDogsName.CssStyle = "";
                    CustomersExport.CustomersDogsName.CssClass = "";
                    CustomersExport.CustomersDogsName.ViewCustomAttributes = "";

                    // CustomersBankOK
                    if (!Convert.IsDBNull(CustomersExport.CustomersBankOK.CurrentValue)) {
                        // Bank status codes "0" to "5" have labels, with "0" shown as a single
                        // space. Code 5 has a label here but no entry in the search list built
                        // further down.
                        switch (Convert.ToString(CustomersExport.CustomersBankOK.CurrentValue)) {
                            case "0": // Frei
                                CustomersExport.CustomersBankOK.ViewValue = " ";
                                break;
                            case "1": // Bank-OK
                                CustomersExport.CustomersBankOK.ViewValue = "Bank-OK";
                                break;
                            case "2": // Post-WDR
                                CustomersExport.CustomersBankOK.ViewValue = "Post-WDR";
                                break;
                            case "3": // Bank-WDR
                                CustomersExport.CustomersBankOK.ViewValue = "Bank-WDR";
                                break;
                            case "4": // Bank-RLS
                                CustomersExport.CustomersBankOK.ViewValue = "Bank-RLS";
                                break;
                            case "5": // Blacklist
                                CustomersExport.CustomersBankOK.ViewValue = "Blacklist";
                                break;
                            default:
                                CustomersExport.CustomersBankOK.ViewValue = CustomersExport.CustomersBankOK.CurrentValue;
                                break;
                        }
                    } else {
                        CustomersExport.CustomersBankOK.ViewValue = System.DBNull.Value;
                    }
                    CustomersExport.CustomersBankOK.CssStyle = "font-weight:bold;text-align:center;";
                    CustomersExport.CustomersBankOK.CssClass = "";
                    CustomersExport.CustomersBankOK.ViewCustomAttributes = "";

                    // CustomersCancelDate
                    CustomersExport.CustomersCancelDate.ViewValue = CustomersExport.CustomersCancelDate.CurrentValue;
                    CustomersExport.CustomersCancelDate.ViewValue = ew_FormatDateTime(CustomersExport.CustomersCancelDate.ViewValue, 7);
                    CustomersExport.CustomersCancelDate.CssStyle = "";
                    CustomersExport.CustomersCancelDate.CssClass = "";
                    CustomersExport.CustomersCancelDate.ViewCustomAttributes = "";

                    // CustomersCCAdmin
                    if (ew_NotEmpty(CustomersExport.CustomersCCAdmin.CurrentValue)) {
                        // The CCAdmin lookup has no level filter, unlike the agent lookups, and
                        // the name is upper-cased afterwards.
                        sFilterWrk = "[AdminsID] = " + ew_AdjustSql(CustomersExport.CustomersCCAdmin.CurrentValue);
                        sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
                        sWhereWrk = "";
                        if (sFilterWrk != "") {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (sWhereWrk != "")
                            sSqlWrk += " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [AdminsName] Asc";
                        drWrk = Conn.GetTempDataReader(sSqlWrk);
                        if (drWrk.Read()) {
                            CustomersExport.CustomersCCAdmin.ViewValue = drWrk["AdminsName"];
                        } else {
                            CustomersExport.CustomersCCAdmin.ViewValue = CustomersExport.CustomersCCAdmin.CurrentValue;
                        }
                        Conn.CloseTempDataReader();
                    } else {
                        CustomersExport.CustomersCCAdmin.ViewValue = System.DBNull.Value;
                    }
                    CustomersExport.CustomersCCAdmin.ViewValue = Convert.ToString(CustomersExport.CustomersCCAdmin.ViewValue).ToUpper();
                    CustomersExport.CustomersCCAdmin.CssStyle = "";
                    CustomersExport.CustomersCCAdmin.CssClass = "";
                    CustomersExport.CustomersCCAdmin.ViewCustomAttributes = "";

                    // CustomersID
                    CustomersExport.CustomersID.HrefValue = "";
                    // Most columns get neither a link nor a tooltip. Only the phone number and the
                    // two name columns get an href, further down.
                    CustomersExport.CustomersID.TooltipValue = "";

                    // CustomersCallType
                    CustomersExport.CustomersCallType.HrefValue = "";
                    CustomersExport.CustomersCallType.TooltipValue = "";

                    // CustomersCallcenter
                    CustomersExport.CustomersCallcenter.HrefValue = "";
                    CustomersExport.CustomersCallcenter.TooltipValue = "";

                    // CustomersProduct
                    CustomersExport.CustomersProduct.HrefValue = "";
                    CustomersExport.CustomersProduct.TooltipValue = "";

                    // CustomersCampaign
                    CustomersExport.CustomersCampaign.HrefValue = "";
                    CustomersExport.CustomersCampaign.TooltipValue = "";

                    // CustomersOrigin
                    CustomersExport.CustomersOrigin.HrefValue = "";
                    CustomersExport.CustomersOrigin.TooltipValue = "";

                    // CustomersAGAgent
                    CustomersExport.CustomersAGAgent.HrefValue = "";
                    CustomersExport.CustomersAGAgent.TooltipValue = "";

                    // CustomersAGCallDate
                    CustomersExport.CustomersAGCallDate.HrefValue = "";
                    CustomersExport.CustomersAGCallDate.TooltipValue = "";

                    // CustomersAGCallTime
                    CustomersExport.CustomersAGCallTime.HrefValue = "";
                    CustomersExport.CustomersAGCallTime.TooltipValue = "";

                    // CustomersAGResult
                    CustomersExport.CustomersAGResult.HrefValue = "";
                    CustomersExport.CustomersAGResult.TooltipValue = "";

                    // CustomersAGAgainDate
                    CustomersExport.CustomersAGAgainDate.HrefValue = "";
                    CustomersExport.CustomersAGAgainDate.TooltipValue = "";

                    // CustomersAGAgainTime
                    CustomersExport.CustomersAGAgainTime.HrefValue = "";
                    CustomersExport.CustomersAGAgainTime.TooltipValue = "";

                    // CustomersAGRemarks
                    CustomersExport.CustomersAGRemarks.HrefValue = "";
                    CustomersExport.CustomersAGRemarks.TooltipValue = "";

                    // CustomersQCAgent
                    CustomersExport.CustomersQCAgent.HrefValue = "";
                    CustomersExport.CustomersQCAgent.TooltipValue = "";

                    // CustomersQCCallDate
                    CustomersExport.CustomersQCCallDate.HrefValue = "";
                    CustomersExport.CustomersQCCallDate.TooltipValue = "";

                    // CustomersQCCallTime
                    CustomersExport.CustomersQCCallTime.HrefValue = "";
                    CustomersExport.CustomersQCCallTime.TooltipValue = "";

                    // CustomersQCResult
                    CustomersExport.CustomersQCResult.HrefValue = "";
                    CustomersExport.CustomersQCResult.TooltipValue = "";

                    // CustomersQCAgainDate
                    CustomersExport.CustomersQCAgainDate.HrefValue = "";
                    CustomersExport.CustomersQCAgainDate.TooltipValue = "";

                    // CustomersQCAgainTime
                    CustomersExport.CustomersQCAgainTime.HrefValue = "";
                    CustomersExport.CustomersQCAgainTime.TooltipValue = "";

                    // CustomersQCRemarks
                    CustomersExport.CustomersQCRemarks.HrefValue = "";
                    CustomersExport.CustomersQCRemarks.TooltipValue = "";

                    // CustomersBookDate
                    CustomersExport.CustomersBookDate.HrefValue = "";
                    CustomersExport.CustomersBookDate.TooltipValue = "";

                    // CustomersPhoneNumber
                    if (!Convert.IsDBNull(CustomersExport.CustomersID.CurrentValue)) {
                        // The href is the record's ID as text: the view value if it is not empty,
                        // otherwise the current value. During export, ew_ConvertFullUrl turns it
                        // into a full URL. A DBNull ID gives no link.
                        CustomersExport.CustomersPhoneNumber.HrefValue = (ew_NotEmpty(CustomersExport.CustomersID.ViewValue)) ? Convert.ToString(CustomersExport.CustomersID.ViewValue) : Convert.ToString(CustomersExport.CustomersID.CurrentValue); // Add prefix/suffix
                        if (CustomersExport.Export != "") CustomersExport.CustomersPhoneNumber.HrefValue = ew_ConvertFullUrl(Convert.ToString(CustomersExport.CustomersPhoneNumber.HrefValue));
                    } else {
                        CustomersExport.CustomersPhoneNumber.HrefValue = "";
                    }
                    CustomersExport.CustomersPhoneNumber.TooltipValue = "";

                    // CustomersGender
                    CustomersExport.CustomersGender.HrefValue = "";
                    CustomersExport.CustomersGender.TooltipValue = "";

                    // CustomersTitle
                    CustomersExport.CustomersTitle.HrefValue = "";
                    CustomersExport.CustomersTitle.TooltipValue = "";

                    // CustomersFirstname
                    if (!Convert.IsDBNull(CustomersExport.CustomersID.CurrentValue)) {
                        // Uses the same link rule as the phone number column, built from
                        // CustomersID.
                        CustomersExport.CustomersFirstname.HrefValue = (ew_NotEmpty(CustomersExport.CustomersID.ViewValue)) ? Convert.ToString(CustomersExport.CustomersID.ViewValue) : Convert.ToString(CustomersExport.CustomersID.CurrentValue); // Add prefix/suffix
                        if (CustomersExport.Export != "") CustomersExport.CustomersFirstname.HrefValue = ew_ConvertFullUrl(Convert.ToString(CustomersExport.CustomersFirstname.HrefValue));
                    } else {
                        CustomersExport.CustomersFirstname.HrefValue = "";
                    }
                    CustomersExport.CustomersFirstname.TooltipValue = "";

                    // CustomersLastname
                    if (!Convert.IsDBNull(CustomersExport.CustomersID.CurrentValue)) {
                        CustomersExport.CustomersLastname.HrefValue = (ew_NotEmpty(CustomersExport.CustomersID.ViewValue)) ? Convert.ToString(CustomersExport.CustomersID.ViewValue) : Convert.ToString(CustomersExport.CustomersID.CurrentValue); // Add prefix/suffix
                        if (CustomersExport.Export != "") CustomersExport.CustomersLastname.HrefValue = ew_ConvertFullUrl(Convert.ToString(CustomersExport.CustomersLastname.HrefValue));
                    } else {
                        CustomersExport.CustomersLastname.HrefValue = "";
                    }
                    CustomersExport.CustomersLastname.TooltipValue = "";

                    // CustomersBirthDate
                    CustomersExport.CustomersBirthDate.HrefValue = "";
                    CustomersExport.CustomersBirthDate.TooltipValue = "";

                    // CustomersStreet
                    CustomersExport.CustomersStreet.HrefValue = "";
                    CustomersExport.CustomersStreet.TooltipValue = "";

                    // CustomersZipCode
                    CustomersExport.CustomersZipCode.HrefValue = "";
                    CustomersExport.CustomersZipCode.TooltipValue = "";

                    // CustomersState
                    CustomersExport.CustomersState.HrefValue = "";
                    CustomersExport.CustomersState.TooltipValue = "";

                    // CustomersCountry
                    CustomersExport.CustomersCountry.HrefValue = "";
                    CustomersExport.CustomersCountry.TooltipValue = "";

                    // CustomersAreaCode
                    CustomersExport.CustomersAreaCode.HrefValue = "";
                    CustomersExport.CustomersAreaCode.TooltipValue = "";

                    // CustomersPhone
                    CustomersExport.CustomersPhone.HrefValue = "";
                    CustomersExport.CustomersPhone.TooltipValue = "";

                    // CustomersLotto
                    CustomersExport.CustomersLotto.HrefValue = "";
                    CustomersExport.CustomersLotto.TooltipValue = "";

                    // CustomersEmail
                    CustomersExport.CustomersEmail.HrefValue = "";
                    CustomersExport.CustomersEmail.TooltipValue = "";

                    // CustomersBankName
                    CustomersExport.CustomersBankName.HrefValue = "";
                    CustomersExport.CustomersBankName.TooltipValue = "";

                    // CustomersBankCode
                    CustomersExport.CustomersBankCode.HrefValue = "";
                    CustomersExport.CustomersBankCode.TooltipValue = "";

                    // CustomersAccountNumber
                    CustomersExport.CustomersAccountNumber.HrefValue = "";
                    CustomersExport.CustomersAccountNumber.TooltipValue = "";

                    // CustomersAccountOwner
                    CustomersExport.CustomersAccountOwner.HrefValue = "";
                    CustomersExport.CustomersAccountOwner.TooltipValue = "";

                    // CustomersPayAmount
                    CustomersExport.CustomersPayAmount.HrefValue = "";
                    CustomersExport.CustomersPayAmount.TooltipValue = "";

                    // CustomersPayMonthPeriod
                    CustomersExport.CustomersPayMonthPeriod.HrefValue = "";
                    CustomersExport.CustomersPayMonthPeriod.TooltipValue = "";

                    // CustomersHasDog
                    CustomersExport.CustomersHasDog.HrefValue = "";
                    CustomersExport.CustomersHasDog.TooltipValue = "";

                    // CustomersDogsName
                    CustomersExport.CustomersDogsName.HrefValue = "";
                    CustomersExport.CustomersDogsName.TooltipValue = "";

                    // CustomersBankOK
                    CustomersExport.CustomersBankOK.HrefValue = "";
                    CustomersExport.CustomersBankOK.TooltipValue = "";

                    // CustomersCancelDate
                    CustomersExport.CustomersCancelDate.HrefValue = "";
                    CustomersExport.CustomersCancelDate.TooltipValue = "";

                    // CustomersCCAdmin
                    CustomersExport.CustomersCCAdmin.HrefValue = "";
                    CustomersExport.CustomersCCAdmin.TooltipValue = "";
                } else if (CustomersExport.RowType == EW_ROWTYPE_SEARCH) { // Search row
                    // CustomersID
                    CustomersExport.CustomersID.EditCustomAttributes = "";
                    // Search row: free-text fields put the HTML-encoded search value back into the
                    // edit value, while coded fields get option lists.
                    CustomersExport.CustomersID.EditValue = ew_HtmlEncode(CustomersExport.CustomersID.AdvancedSearch.SearchValue);

                    // CustomersCallType
                    CustomersExport.CustomersCallType.EditCustomAttributes = "";
                    sFilterWrk = "";
                    sSqlWrk = "SELECT [CallTypesID], [CallTypesType], '' AS Disp2Fld, '' AS SelectFilterFld FROM [CallTypes]";
                    sWhereWrk = "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallTypesID] Asc";
                    alwrk = Conn.GetRows(sSqlWrk);
                    // A placeholder option is inserted at index 0 with the value "" and the
                    // PleaseSelect phrase, so the list starts with an empty choice.
                    alwrk.Insert(0, new OrderedDictionary());
                    ((OrderedDictionary)alwrk[0]).Add("0", "");
                    ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                    CustomersExport.CustomersCallType.EditValue = alwrk;

                    // CustomersCallcenter
                    CustomersExport.CustomersCallcenter.EditCustomAttributes = "";
                    sFilterWrk = "";
                    sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
                    // Only call centres with an ID above 1 are offered, and AddUserIDFilter then
                    // adds the user restriction.
                    sWhereWrk = "([CallcentersID] > 1)";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    // For user level adLevel09, the whole where, including the ID-above-1 rule, is
                    // replaced by an empty string, so every call centre is listed.
                    sWhereWrk = (CurrentUserLevel() != (int)UserLevel.adLevel09) ? Callcenters.AddUserIDFilter(sWhereWrk) : "";
                    if (sWhereWrk != "")
                        sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallcentersName] Asc";
                    alwrk = Conn.GetRows(sSqlWrk);
                    alwrk.Insert(0, new OrderedDictionary());
                    ((OrderedDictionary)alwrk[0]).Add("0", "");
                    ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                    CustomersExport.CustomersCallcenter.EditValue = alwrk;

                    // CustomersProduct
                    CustomersExport.CustomersProduct.EditCustomAttributes = "";
                    sFilterWrk = "";
                    sSqlWrk = "SELECT [ProductsID], [ProductsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Products]";
                    sWhereWrk = "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [ProductsName] Asc";
                    alwrk = Conn.GetRows(sSqlWrk);
                    // Products get no placeholder option.
                    CustomersExport.CustomersProduct.EditValue = alwrk;

                    // CustomersCampaign
                    CustomersExport.CustomersCampaign.EditCustomAttributes = "";
                    sFilterWrk = "";
                    sSqlWrk = "SELECT [CampaignsID], [CampaignsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Campaigns]";
                    sWhereWrk = "";
                    // Unless the user level equals "-1", campaigns are limited to those whose
                    // CampaignsAdmin is the user's ID or the parent user's ID. Convert.ToInt32
                    // turns a null ID into 0.
                    if (!ew_SameStr(CurrentUserLevel(), "-1")) {
                        sWhereWrk = "(CampaignsAdmin = " + Convert.ToInt32(CurrentUserID());
                        sWhereWrk = sWhereWrk + " OR CampaignsAdmin = " + Convert.ToInt32(CurrentParentUserID());
                        sWhereWrk = sWhereWrk + ")";
                    }
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    // As with call centres, adLevel09 discards the where built above and lists all
                    // campaigns.
                    sWhereWrk = (CurrentUserLevel() != (int)UserLevel.adLevel09) ? Campaigns.AddUserIDFilter(sWhereWrk) : "";
                    if (sWhereWrk != "")
                        sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CampaignsName] Asc";
                    alwrk = Conn.GetRows(sSqlWrk);
                    alwrk.Insert(0, new OrderedDictionary());
                    ((OrderedDictionary)alwrk[0]).Add("0", "");
                    ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                    CustomersExport.CustomersCampaign.EditValue = alwrk;

                    // CustomersOrigin
                    CustomersExport.CustomersOrigin.EditCustomAttributes = "";
                    CustomersExport.CustomersOrigin.EditValue = ew_HtmlEncode(CustomersExport.CustomersOrigin.AdvancedSearch.SearchValue);

                    // CustomersAGAgent
                    CustomersExport.CustomersAGAgent.EditCustomAttributes = "";

                    // CustomersAGCallDate
                    CustomersExport.CustomersAGCallDate.EditCustomAttributes = "";
                    // Date ranges fill both EditValue and EditValue2 from the two search values,
                    // and the same applies to the other date and time ranges below.
                    CustomersExport.CustomersAGCallDate.EditValue = ew_HtmlEncode(CustomersExport.CustomersAGCallDate.AdvancedSearch.SearchValue);
                    CustomersExport.CustomersAGCallDate.EditCustomAttributes = "";
                    CustomersExport.CustomersAGCallDate.EditValue2 = ew_HtmlEncode(CustomersExport.CustomersAGCallDate.AdvancedSearch.SearchValue2);

                    // CustomersAGCallTime
                    CustomersExport.CustomersAGCallTime.EditCustomAttributes = "";
                    CustomersExport.CustomersAGCallTime.EditValue = ew_HtmlEncode(CustomersExport.CustomersAGCallTime.AdvancedSearch.SearchValue);

                    // CustomersAGResult
                    CustomersExport.CustomersAGResult.EditCustomAttributes = "";
                    // The fixed result options use the same codes as the view mapping. Code 0 is
                    // labelled Frei here but shown as a space in view rows. No placeholder is
                    // added.
                    alwrk = new ArrayList();
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "0");
                    odwrk.Add("1", "Frei");
                    alwrk.Add(odwrk);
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
                    CustomersExport.CustomersAGResult.EditValue = alwrk;

                    // CustomersAGAgainDate
                    CustomersExport.CustomersAGAgainDate.EditCustomAttributes = "";
                    CustomersExport.CustomersAGAgainDate.EditValue = ew_HtmlEncode(CustomersExport.CustomersAGAgainDate.AdvancedSearch.SearchValue);
                    CustomersExport.CustomersAGAgainDate.EditCustomAttributes = "";
                    CustomersExport.CustomersAGAgainDate.EditValue2 = ew_HtmlEncode(CustomersExport.CustomersAGAgainDate.AdvancedSearch.SearchValue2);

                    // CustomersAGAgainTime
                    CustomersExport.CustomersAGAgainTime.EditCustomAttributes = "";
                    CustomersExport.CustomersAGAgainTime.EditValue = ew_HtmlEncode(CustomersExport.CustomersAGAgainTime.AdvancedSearch.SearchValue);
                    CustomersExport.CustomersAGAgainTime.EditCustomAttributes = "";
                    CustomersExport.CustomersAGAgainTime.EditValue2 = ew_HtmlEncode(CustomersExport.CustomersAGAgainTime.AdvancedSearch.SearchValue2);

                    // CustomersAGRemarks
                    CustomersExport.CustomersAGRemarks.EditCustomAttributes = "";
                    CustomersExport.CustomersAGRemarks.EditValue = ew_HtmlEncode(CustomersExport.CustomersAGRemarks.AdvancedSearch.SearchValue);

                    // CustomersQCAgent
                    CustomersExport.CustomersQCAgent.EditCustomAttributes = "";

                    // CustomersQCCallDate
                    CustomersExport.CustomersQCCallDate.EditCustomAttributes = "";
                    CustomersExport.CustomersQCCallDate.EditValue = ew_HtmlEncode(CustomersExport.CustomersQCCallDate.AdvancedSearch.SearchValue);
                    CustomersExport.CustomersQCCallDate.EditCustomAttributes = "";
                    CustomersExport.CustomersQCCallDate.EditValue2 = ew_HtmlEncode(CustomersExport.CustomersQCCallDate.AdvancedSearch.SearchValue2);

                    // CustomersQCCallTime
                    CustomersExport.CustomersQCCallTime.EditCustomAttributes = "";
                    CustomersExport.CustomersQCCallTime.EditValue = ew_HtmlEncode(CustomersExport.CustomersQCCallTime.AdvancedSearch.SearchValue);

                    // CustomersQCResult
                    CustomersExport.CustomersQCResult.EditCustomAttributes = "";
                    // These options use the same codes and labels as the QC view mapping for codes
                    // 1 to 5, with code 0 labelled Frei.
                    alwrk = new ArrayList();
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "0");
                    odwrk.Add("1", "Frei");
                    alwrk.Add(odwrk);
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
                    CustomersExport.CustomersQCResult.EditValue = alwrk;

                    // CustomersQCAgainDate
                    CustomersExport.CustomersQCAgainDate.EditCustomAttributes = "";
                    CustomersExport.CustomersQCAgainDate.EditValue = ew_HtmlEncode(CustomersExport.CustomersQCAgainDate.AdvancedSearch.SearchValue);
                    CustomersExport.CustomersQCAgainDate.EditCustomAttributes = "";
                    CustomersExport.CustomersQCAgainDate.EditValue2 = ew_HtmlEncode(CustomersExport.CustomersQCAgainDate.AdvancedSearch.SearchValue2);

                    // CustomersQCAgainTime
                    CustomersExport.CustomersQCAgainTime.EditCustomAttributes = "";
                    CustomersExport.CustomersQCAgainTime.EditValue = ew_HtmlEncode(CustomersExport.CustomersQCAgainTime.AdvancedSearch.SearchValue);
                    CustomersExport.CustomersQCAgainTime.EditCustomAttributes = "";
                    CustomersExport.CustomersQCAgainTime.EditValue2 = ew_HtmlEncode(CustomersExport.CustomersQCAgainTime.AdvancedSearch.SearchValue2);

                    // CustomersQCRemarks
                    CustomersExport.CustomersQCRemarks.EditCustomAttributes = "";
                    CustomersExport.CustomersQCRemarks.EditValue = ew_HtmlEncode(CustomersExport.CustomersQCRemarks.AdvancedSearch.SearchValue);

                    // CustomersBookDate
                    CustomersExport.CustomersBookDate.EditCustomAttributes = "";
                    CustomersExport.CustomersBookDate.EditValue = ew_HtmlEncode(CustomersExport.CustomersBookDate.AdvancedSearch.SearchValue);
                    CustomersExport.CustomersBookDate.EditCustomAttributes = "";
                    CustomersExport.CustomersBookDate.EditValue2 = ew_HtmlEncode(CustomersExport.CustomersBookDate.AdvancedSearch.SearchValue2);

                    // CustomersPhoneNumber
                    CustomersExport.CustomersPhoneNumber.EditCustomAttributes = "";
                    CustomersExport.CustomersPhoneNumber.EditValue = ew_HtmlEncode(CustomersExport.CustomersPhoneNumber.AdvancedSearch.SearchValue);

                    // CustomersGender
                    CustomersExport.CustomersGender.EditCustomAttributes = "";
                    alwrk = new ArrayList();
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "1");
                    odwrk.Add("1", "Herr");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "2");
                    odwrk.Add("1", "Frau");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "3");
                    odwrk.Add("1", "Firma");
                    alwrk.Add(odwrk);
                    // The placeholder is inserted after the three options are built, so it ends up
                    // first.
                    alwrk.Insert(0, new OrderedDictionary());
                    ((OrderedDictionary)alwrk[0]).Add("0", "");
                    ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                    CustomersExport.CustomersGender.EditValue = alwrk;

                    // CustomersTitle
                    CustomersExport.CustomersTitle.EditCustomAttributes = "";
                    CustomersExport.CustomersTitle.EditValue = ew_HtmlEncode(CustomersExport.CustomersTitle.AdvancedSearch.SearchValue);

                    // CustomersFirstname
                    CustomersExport.CustomersFirstname.EditCustomAttributes = "";
                    CustomersExport.CustomersFirstname.EditValue = ew_HtmlEncode(CustomersExport.CustomersFirstname.AdvancedSearch.SearchValue);

                    // CustomersLastname
                    CustomersExport.CustomersLastname.EditCustomAttributes = "";
                    CustomersExport.CustomersLastname.EditValue = ew_HtmlEncode(CustomersExport.CustomersLastname.AdvancedSearch.SearchValue);

                    // CustomersBirthDate
                    CustomersExport.CustomersBirthDate.EditCustomAttributes = "";
                    CustomersExport.CustomersBirthDate.EditValue = ew_HtmlEncode(CustomersExport.CustomersBirthDate.AdvancedSearch.SearchValue);
                    CustomersExport.CustomersBirthDate.EditCustomAttributes = "";
                    CustomersExport.CustomersBirthDate.EditValue2 = ew_HtmlEncode(CustomersExport.CustomersBirthDate.AdvancedSearch.SearchValue2);

                    // CustomersStreet
                    CustomersExport.CustomersStreet.EditCustomAttributes = "";
                    CustomersExport.CustomersStreet.EditValue = ew_HtmlEncode(CustomersExport.CustomersStreet.AdvancedSearch.SearchValue);

                    // CustomersZipCode
                    CustomersExport.CustomersZipCode.EditCustomAttributes = "";
                    CustomersExport.CustomersZipCode.EditValue = ew_HtmlEncode(CustomersExport.CustomersZipCode.AdvancedSearch.SearchValue);

                    // CustomersState
                    CustomersExport.CustomersState.EditCustomAttributes = "";
                    CustomersExport.CustomersState.EditValue = ew_HtmlEncode(CustomersExport.CustomersState.AdvancedSearch.SearchValue);

                    // CustomersCountry
                    CustomersExport.CustomersCountry.EditCustomAttributes = "";
                    CustomersExport.CustomersCountry.EditValue = ew_HtmlEncode(CustomersExport.CustomersCountry.AdvancedSearch.SearchValue);

                    // CustomersAreaCode
                    CustomersExport.CustomersAreaCode.EditCustomAttributes = "";
                    CustomersExport.CustomersAreaCode.EditValue = ew_HtmlEncode(CustomersExport.CustomersAreaCode.AdvancedSearch.SearchValue);

                    // CustomersPhone
                    CustomersExport.CustomersPhone.EditCustomAttributes = "";
                    CustomersExport.CustomersPhone.EditValue = ew_HtmlEncode(CustomersExport.CustomersPhone.AdvancedSearch.SearchValue);

                    // CustomersLotto
                    CustomersExport.CustomersLotto.EditCustomAttributes = "";
                    CustomersExport.CustomersLotto.EditValue = ew_HtmlEncode(CustomersExport.CustomersLotto.AdvancedSearch.SearchValue);

                    // CustomersEmail
                    CustomersExport.CustomersEmail.EditCustomAttributes = "";
                    CustomersExport.CustomersEmail.EditValue = ew_HtmlEncode(CustomersExport.CustomersEmail.AdvancedSearch.SearchValue);

                    // CustomersBankName
                    CustomersExport.CustomersBankName.EditCustomAttributes = "";
                    CustomersExport.CustomersBankName.EditValue = ew_HtmlEncode(CustomersExport.CustomersBankName.AdvancedSearch.SearchValue);

                    // CustomersBankCode
                    CustomersExport.CustomersBankCode.EditCustomAttributes = "";
                    CustomersExport.CustomersBankCode.EditValue = ew_HtmlEncode(CustomersExport.CustomersBankCode.AdvancedSearch.SearchValue);

                    // CustomersAccountNumber
                    CustomersExport.CustomersAccountNumber.EditCustomAttributes = "";
                    CustomersExport.CustomersAccountNumber.EditValue = ew_HtmlEncode(CustomersExport.CustomersAccountNumber.AdvancedSearch.SearchValue);

                    // CustomersAccountOwner
                    CustomersExport.CustomersAccountOwner.EditCustomAttributes = "";
                    CustomersExport.CustomersAccountOwner.EditValue = ew_HtmlEncode(CustomersExport.CustomersAccountOwner.AdvancedSearch.SearchValue);

                    // CustomersPayAmount
                    CustomersExport.CustomersPayAmount.EditCustomAttributes = "";
                    CustomersExport.CustomersPayAmount.EditValue = ew_HtmlEncode(CustomersExport.CustomersPayAmount.AdvancedSearch.SearchValue);

                    // CustomersPayMonthPeriod
                    CustomersExport.CustomersPayMonthPeriod.EditCustomAttributes = "";
                    // Twelve period options whose value and label are equal, plus the placeholder
                    // inserted first.
                    alwrk = new ArrayList();
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "1");
                    odwrk.Add("1", "1");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "2");
                    odwrk.Add("1", "2");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "3");
                    odwrk.Add("1", "3");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "4");
                    odwrk.Add("1", "4");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "5");
                    odwrk.Add("1", "5");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "6");
                    odwrk.Add("1", "6");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "7");
                    odwrk.Add("1", "7");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "8");
                    odwrk.Add("1", "8");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "9");
                    odwrk.Add("1", "9");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "10");
                    odwrk.Add("1", "10");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "11");
                    odwrk.Add("1", "11");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "12");
                    odwrk.Add("1", "12");
                    alwrk.Add(odwrk);
                    alwrk.Insert(0, new OrderedDictionary());
                    ((OrderedDictionary)alwrk[0]).Add("0", "");
                    ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                    CustomersExport.CustomersPayMonthPeriod.EditValue = alwrk;

                    // CustomersHasDog
                    CustomersExport.CustomersHasDog.EditCustomAttributes = "";
                    // HasDog options use "1" for + and "0" for -, matching LoadRowValues.
                    alwrk = new ArrayList();
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "1");
                    odwrk.Add("1", "+");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "0");
                    odwrk.Add("1", "-");
                    alwrk.Add(odwrk);
                    CustomersExport.CustomersHasDog.EditValue = alwrk;

                    // CustomersDogsName
                    CustomersExport.CustomersDogsName.EditCustomAttributes = "";
                    CustomersExport.CustomersDogsName.EditValue = ew_HtmlEncode(CustomersExport.CustomersDogsName.AdvancedSearch.SearchValue);

                    // CustomersBankOK
                    CustomersExport.CustomersBankOK.EditCustomAttributes = "";
                    // Bank status options cover codes 0 to 4 only.
                    alwrk = new ArrayList();
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "0");
                    odwrk.Add("1", "Frei");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "1");
                    odwrk.Add("1", "Bank-OK");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "2");
                    odwrk.Add("1", "Post-WDR");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "3");
                    odwrk.Add("1", "Bank-WDR");
                    alwrk.Add(odwrk);
                    odwrk = new OrderedDictionary();
                    odwrk.Add("0", "4");
                    odwrk.Add("1", "Bank-RLS");
                    alwrk.Add(odwrk);
                    CustomersExport.CustomersBankOK.EditValue = alwrk;

                    // CustomersCancelDate
                    CustomersExport.CustomersCancelDate.EditCustomAttributes = "";
                    CustomersExport.CustomersCancelDate.EditValue = ew_HtmlEncode(CustomersExport.CustomersCancelDate.AdvancedSearch.SearchValue);
                    CustomersExport.CustomersCancelDate.EditCustomAttributes = "";
                    CustomersExport.CustomersCancelDate.EditValue2 = ew_HtmlEncode(CustomersExport.CustomersCancelDate.AdvancedSearch.SearchValue2);

                    // CustomersCCAdmin
                    CustomersExport.CustomersCCAdmin.EditCustomAttributes = "";
                    // CCAdmin options are loaded only for logged-in users who are not admins.
                    // Otherwise EditValue keeps whatever it already held.
                    if (!Security.IsAdmin() && Security.IsLoggedIn()) {
                        sFilterWrk = "";
                        sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [Admins]";
                        sWhereWrk = "";
                        if (sFilterWrk != "") {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (sWhereWrk != "")
                            sSqlWrk += " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [AdminsName] Asc";
                        CustomersExport.CustomersCCAdmin.EditValue = Conn.GetRows(sSqlWrk);
                    } // End If
                } // End search row
                // Row_Rendered fires for every row type except the aggregate-init row.
                if (CustomersExport.RowType != EW_ROWTYPE_AGGREGATEINIT) { // Do not count aggregate
                    CustomersExport.Row_Rendered();
                }
            }

            // Validate search
            public bool ValidateSearch() {
                // Clears the search error and returns true, so validation never sets the page
                // message.
                ParentPage.gsSearchError = "";
                return true;
            }

        // Export data
            public void ExportData() {
                string OutTable = "";
                string Line = "";
                // The style is fixed to "h" here, so each record becomes one line and the vertical
                // branches are not taken.
                string ExportStyle = "h"; // Horizontal // "v"
                cXMLDocument XmlDoc = null;
                // LoadRecordset also sets lTotalRecs, which the paging below depends on, so it has
                // to run first.
                OdbcDataReader Recordset = (OdbcDataReader)LoadRecordset();
                if (CustomersExport.ExportAll) {
                    // ExportAll writes up to lTotalRecs rows whatever the page size.
                    lStopRec = lTotalRecs;
                } else {
                    // Otherwise only the current page is written, from the row SetUpStartRec
                    // returns to lDisplayRecs rows later, or to the end when all rows are shown.
                    // Example: a start of 41 at 20 per page writes rows 41 to 60.
                    SetUpStartRec(); // Set Up Start Record Position
                    if (lDisplayRecs < 0) {
                    lStopRec = lTotalRecs;
                    } else {
                        lStopRec = lStartRec + lDisplayRecs - 1;
                    }
                }
                if (CustomersExport.Export == "xml") {
                    // XML collects its rows in a cXMLDocument and writes it at the end. The other
                    // formats build one string, OutTable.
                    XmlDoc = new cXMLDocument();
                } else {
                    // The header text depends on the format, and the caption line follows it.
                    OutTable = ew_ExportHeader(CustomersExport.Export);
                    if (ExportStyle == "v" && CustomersExport.Export != "csv") { // Vertical
                    } else { // Horizontal
                        Line = "";
                        // The caption line lists the columns in the same order as the values
                        // written for each row, and the two must stay aligned.
                        ew_ExportAddValue(ref Line, CustomersExport.CustomersID.ExportCaption, CustomersExport.Export, CustomersExport.CustomersID.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersCallType.ExportCaption, CustomersExport.Export, CustomersExport.CustomersCallType.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersCallcenter.ExportCaption, CustomersExport.Export, CustomersExport.CustomersCallcenter.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersProduct.ExportCaption, CustomersExport.Export, CustomersExport.CustomersProduct.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersCampaign.ExportCaption, CustomersExport.Export, CustomersExport.CustomersCampaign.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersOrigin.ExportCaption, CustomersExport.Export, CustomersExport.CustomersOrigin.CellStyles);
                            // An extra "Agent ID" column comes before the agent name. Each data
                            // row fills it with the raw AGAgent value.
                            ew_ExportAddValue(ref Line, "Agent ID", CustomersExport.Export, CustomersExport.CustomersAGAgent.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersAGAgent.ExportCaption, CustomersExport.Export, CustomersExport.CustomersAGAgent.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersAGCallDate.ExportCaption, CustomersExport.Export, CustomersExport.CustomersAGCallDate.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersAGCallTime.ExportCaption, CustomersExport.Export, CustomersExport.CustomersAGCallTime.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersAGResult.ExportCaption, CustomersExport.Export, CustomersExport.CustomersAGResult.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersAGAgainDate.ExportCaption, CustomersExport.Export, CustomersExport.CustomersAGAgainDate.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersAGAgainTime.ExportCaption, CustomersExport.Export, CustomersExport.CustomersAGAgainTime.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersAGRemarks.ExportCaption, CustomersExport.Export, CustomersExport.CustomersAGRemarks.CellStyles);
                            // The same extra raw-ID column is added for the QC agent.
                            ew_ExportAddValue(ref Line, "QC-Agent ID", CustomersExport.Export, CustomersExport.CustomersQCAgent.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersQCAgent.ExportCaption, CustomersExport.Export, CustomersExport.CustomersQCAgent.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersQCCallDate.ExportCaption, CustomersExport.Export, CustomersExport.CustomersQCCallDate.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersQCCallTime.ExportCaption, CustomersExport.Export, CustomersExport.CustomersQCCallTime.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersQCResult.ExportCaption, CustomersExport.Export, CustomersExport.CustomersQCResult.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersQCAgainDate.ExportCaption, CustomersExport.Export, CustomersExport.CustomersQCAgainDate.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersQCAgainTime.ExportCaption, CustomersExport.Export, CustomersExport.CustomersQCAgainTime.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersQCRemarks.ExportCaption, CustomersExport.Export, CustomersExport.CustomersQCRemarks.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersBookDate.ExportCaption, CustomersExport.Export, CustomersExport.CustomersBookDate.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersPhoneNumber.ExportCaption, CustomersExport.Export, CustomersExport.CustomersPhoneNumber.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersGender.ExportCaption, CustomersExport.Export, CustomersExport.CustomersGender.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersTitle.ExportCaption, CustomersExport.Export, CustomersExport.CustomersTitle.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersFirstname.ExportCaption, CustomersExport.Export, CustomersExport.CustomersFirstname.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersLastname.ExportCaption, CustomersExport.Export, CustomersExport.CustomersLastname.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersBirthDate.ExportCaption, CustomersExport.Export, CustomersExport.CustomersBirthDate.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersStreet.ExportCaption, CustomersExport.Export, CustomersExport.CustomersStreet.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersZipCode.ExportCaption, CustomersExport.Export, CustomersExport.CustomersZipCode.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersState.ExportCaption, CustomersExport.Export, CustomersExport.CustomersState.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersCountry.ExportCaption, CustomersExport.Export, CustomersExport.CustomersCountry.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersAreaCode.ExportCaption, CustomersExport.Export, CustomersExport.CustomersAreaCode.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersPhone.ExportCaption, CustomersExport.Export, CustomersExport.CustomersPhone.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersLotto.ExportCaption, CustomersExport.Export, CustomersExport.CustomersLotto.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersEmail.ExportCaption, CustomersExport.Export, CustomersExport.CustomersEmail.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersBankName.ExportCaption, CustomersExport.Export, CustomersExport.CustomersBankName.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersBankCode.ExportCaption, CustomersExport.Export, CustomersExport.CustomersBankCode.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersAccountNumber.ExportCaption, CustomersExport.Export, CustomersExport.CustomersAccountNumber.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersAccountOwner.ExportCaption, CustomersExport.Export, CustomersExport.CustomersAccountOwner.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersPayAmount.ExportCaption, CustomersExport.Export, CustomersExport.CustomersPayAmount.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersPayMonthPeriod.ExportCaption, CustomersExport.Export, CustomersExport.CustomersPayMonthPeriod.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersHasDog.ExportCaption, CustomersExport.Export, CustomersExport.CustomersHasDog.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersDogsName.ExportCaption, CustomersExport.Export, CustomersExport.CustomersDogsName.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersBankOK.ExportCaption, CustomersExport.Export, CustomersExport.CustomersBankOK.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersCancelDate.ExportCaption, CustomersExport.Export, CustomersExport.CustomersCancelDate.CellStyles);
                         ew_ExportAddValue(ref Line, CustomersExport.CustomersCCAdmin.ExportCaption, CustomersExport.Export, CustomersExport.CustomersCCAdmin.CellStyles);
                        OutTable += ew_ExportLine(Line, CustomersExport.Export, CustomersExport.RowStyles);
                    }
                }
                // Skips the rows before lStartRec by reading them without processing. lRecCnt
                // starts at lStartRec - 1, so the first processed row counts as lStartRec.
                lRecCnt = lStartRec - 1;
                for (int i = 1; i <= lStartRec - 1; i++)
                    Recordset.Read();
                // Read is called before the count test, so once lStopRec is reached one more row
                // is read but not written.
                while (Recordset.Read() && lRecCnt < lStopRec) {
                    lRecCnt++;
                    if (lRecCnt >= lStartRec) {
                        // Loading, marking the row as a view row and rendering set this row's view
                        // values before any field's ExportValue is taken.
                        LoadRowValues(ref Recordset);
                        // The row CSS is cleared for each row, so nothing from the previous row's
                        // class or style carries over.
                        CustomersExport.CssClass = "";
                        CustomersExport.CssStyle = "";
                        CustomersExport.RowType = EW_ROWTYPE_VIEW;
                        RenderRow();
                        if (CustomersExport.Export == "xml") {
                            XmlDoc.AddRow();
                            // XML fields are named after the columns and do not include the two
                            // extra agent-ID columns.
                            XmlDoc.AddField("CustomersID", CustomersExport.CustomersID.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersCallType", CustomersExport.CustomersCallType.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersCallcenter", CustomersExport.CustomersCallcenter.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersProduct", CustomersExport.CustomersProduct.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersCampaign", CustomersExport.CustomersCampaign.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersOrigin", CustomersExport.CustomersOrigin.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersAGAgent", CustomersExport.CustomersAGAgent.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersAGCallDate", CustomersExport.CustomersAGCallDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersAGCallTime", CustomersExport.CustomersAGCallTime.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersAGResult", CustomersExport.CustomersAGResult.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersAGAgainDate", CustomersExport.CustomersAGAgainDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersAGAgainTime", CustomersExport.CustomersAGAgainTime.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersAGRemarks", CustomersExport.CustomersAGRemarks.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersQCAgent", CustomersExport.CustomersQCAgent.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersQCCallDate", CustomersExport.CustomersQCCallDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersQCCallTime", CustomersExport.CustomersQCCallTime.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersQCResult", CustomersExport.CustomersQCResult.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersQCAgainDate", CustomersExport.CustomersQCAgainDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersQCAgainTime", CustomersExport.CustomersQCAgainTime.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersQCRemarks", CustomersExport.CustomersQCRemarks.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersBookDate", CustomersExport.CustomersBookDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersPhoneNumber", CustomersExport.CustomersPhoneNumber.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersGender", CustomersExport.CustomersGender.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersTitle", CustomersExport.CustomersTitle.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersFirstname", CustomersExport.CustomersFirstname.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersLastname", CustomersExport.CustomersLastname.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersBirthDate", CustomersExport.CustomersBirthDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersStreet", CustomersExport.CustomersStreet.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersZipCode", CustomersExport.CustomersZipCode.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersState", CustomersExport.CustomersState.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersCountry", CustomersExport.CustomersCountry.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersAreaCode", CustomersExport.CustomersAreaCode.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersPhone", CustomersExport.CustomersPhone.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersLotto", CustomersExport.CustomersLotto.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersEmail", CustomersExport.CustomersEmail.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersBankName", CustomersExport.CustomersBankName.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersBankCode", CustomersExport.CustomersBankCode.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersAccountNumber", CustomersExport.CustomersAccountNumber.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersAccountOwner", CustomersExport.CustomersAccountOwner.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersPayAmount", CustomersExport.CustomersPayAmount.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersPayMonthPeriod", CustomersExport.CustomersPayMonthPeriod.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersHasDog", CustomersExport.CustomersHasDog.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersDogsName", CustomersExport.CustomersDogsName.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersBankOK", CustomersExport.CustomersBankOK.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersCancelDate", CustomersExport.CustomersCancelDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                            XmlDoc.AddField("CustomersCCAdmin", CustomersExport.CustomersCCAdmin.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue));
                        } else {
                            if (ExportStyle == "v" && CustomersExport.Export != "csv") { // Vertical
                                // Vertical layout writes one caption and value pair per field.
                                OutTable += ew_ExportField(CustomersExport.CustomersID.ExportCaption, CustomersExport.CustomersID.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersID.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersCallType.ExportCaption, CustomersExport.CustomersCallType.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersCallType.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersCallcenter.ExportCaption, CustomersExport.CustomersCallcenter.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersCallcenter.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersProduct.ExportCaption, CustomersExport.CustomersProduct.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersProduct.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersCampaign.ExportCaption, CustomersExport.CustomersCampaign.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersCampaign.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersOrigin.ExportCaption, CustomersExport.CustomersOrigin.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersOrigin.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersAGAgent.ExportCaption, CustomersExport.CustomersAGAgent.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAGAgent.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersAGCallDate.ExportCaption, CustomersExport.CustomersAGCallDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAGCallDate.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersAGCallTime.ExportCaption, CustomersExport.CustomersAGCallTime.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAGCallTime.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersAGResult.ExportCaption, CustomersExport.CustomersAGResult.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAGResult.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersAGAgainDate.ExportCaption, CustomersExport.CustomersAGAgainDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAGAgainDate.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersAGAgainTime.ExportCaption, CustomersExport.CustomersAGAgainTime.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAGAgainTime.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersAGRemarks.ExportCaption, CustomersExport.CustomersAGRemarks.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAGRemarks.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersQCAgent.ExportCaption, CustomersExport.CustomersQCAgent.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersQCAgent.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersQCCallDate.ExportCaption, CustomersExport.CustomersQCCallDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersQCCallDate.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersQCCallTime.ExportCaption, CustomersExport.CustomersQCCallTime.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersQCCallTime.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersQCResult.ExportCaption, CustomersExport.CustomersQCResult.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersQCResult.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersQCAgainDate.ExportCaption, CustomersExport.CustomersQCAgainDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersQCAgainDate.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersQCAgainTime.ExportCaption, CustomersExport.CustomersQCAgainTime.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersQCAgainTime.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersQCRemarks.ExportCaption, CustomersExport.CustomersQCRemarks.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersQCRemarks.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersBookDate.ExportCaption, CustomersExport.CustomersBookDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersBookDate.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersPhoneNumber.ExportCaption, CustomersExport.CustomersPhoneNumber.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersPhoneNumber.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersGender.ExportCaption, CustomersExport.CustomersGender.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersGender.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersTitle.ExportCaption, CustomersExport.CustomersTitle.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersTitle.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersFirstname.ExportCaption, CustomersExport.CustomersFirstname.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersFirstname.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersLastname.ExportCaption, CustomersExport.CustomersLastname.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersLastname.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersBirthDate.ExportCaption, CustomersExport.CustomersBirthDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersBirthDate.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersStreet.ExportCaption, CustomersExport.CustomersStreet.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersStreet.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersZipCode.ExportCaption, CustomersExport.CustomersZipCode.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersZipCode.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersState.ExportCaption, CustomersExport.CustomersState.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersState.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersCountry.ExportCaption, CustomersExport.CustomersCountry.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersCountry.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersAreaCode.ExportCaption, CustomersExport.CustomersAreaCode.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAreaCode.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersPhone.ExportCaption, CustomersExport.CustomersPhone.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersPhone.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersLotto.ExportCaption, CustomersExport.CustomersLotto.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersLotto.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersEmail.ExportCaption, CustomersExport.CustomersEmail.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersEmail.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersBankName.ExportCaption, CustomersExport.CustomersBankName.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersBankName.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersBankCode.ExportCaption, CustomersExport.CustomersBankCode.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersBankCode.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersAccountNumber.ExportCaption, CustomersExport.CustomersAccountNumber.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAccountNumber.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersAccountOwner.ExportCaption, CustomersExport.CustomersAccountOwner.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAccountOwner.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersPayAmount.ExportCaption, CustomersExport.CustomersPayAmount.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersPayAmount.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersPayMonthPeriod.ExportCaption, CustomersExport.CustomersPayMonthPeriod.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersPayMonthPeriod.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersHasDog.ExportCaption, CustomersExport.CustomersHasDog.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersHasDog.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersDogsName.ExportCaption, CustomersExport.CustomersDogsName.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersDogsName.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersBankOK.ExportCaption, CustomersExport.CustomersBankOK.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersBankOK.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersCancelDate.ExportCaption, CustomersExport.CustomersCancelDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersCancelDate.CellStyles);
                                OutTable += ew_ExportField(CustomersExport.CustomersCCAdmin.ExportCaption, CustomersExport.CustomersCCAdmin.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersCCAdmin.CellStyles);
                            } else {
                                Line = "";
                                ew_ExportAddValue(ref Line, CustomersExport.CustomersID.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersID.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersCallType.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersCallType.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersCallcenter.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersCallcenter.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersProduct.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersProduct.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersCampaign.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersCampaign.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersOrigin.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersOrigin.CellStyles);
                                // The raw agent ID fills the extra Agent ID column and is written
                                // before the rendered name.
                                ew_ExportAddValue(ref Line, CustomersExport.CustomersAGAgent.CurrentValue, CustomersExport.Export, CustomersExport.CustomersAGAgent.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersAGAgent.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAGAgent.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersAGCallDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAGCallDate.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersAGCallTime.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAGCallTime.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersAGResult.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAGResult.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersAGAgainDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAGAgainDate.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersAGAgainTime.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAGAgainTime.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersAGRemarks.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAGRemarks.CellStyles);
                                ew_ExportAddValue(ref Line, CustomersExport.CustomersQCAgent.CurrentValue, CustomersExport.Export, CustomersExport.CustomersQCAgent.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersQCAgent.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersQCAgent.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersQCCallDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersQCCallDate.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersQCCallTime.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersQCCallTime.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersQCResult.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersQCResult.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersQCAgainDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersQCAgainDate.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersQCAgainTime.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersQCAgainTime.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersQCRemarks.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersQCRemarks.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersBookDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersBookDate.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersPhoneNumber.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersPhoneNumber.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersGender.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersGender.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersTitle.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersTitle.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersFirstname.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersFirstname.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersLastname.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersLastname.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersBirthDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersBirthDate.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersStreet.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersStreet.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersZipCode.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersZipCode.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersState.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersState.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersCountry.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersCountry.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersAreaCode.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAreaCode.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersPhone.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersPhone.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersLotto.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersLotto.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersEmail.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersEmail.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersBankName.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersBankName.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersBankCode.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersBankCode.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersAccountNumber.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAccountNumber.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersAccountOwner.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersAccountOwner.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersPayAmount.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersPayAmount.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersPayMonthPeriod.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersPayMonthPeriod.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersHasDog.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersHasDog.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersDogsName.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersDogsName.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersBankOK.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersBankOK.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersCancelDate.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersCancelDate.CellStyles);
                                 ew_ExportAddValue(ref Line, CustomersExport.CustomersCCAdmin.ExportValue(CustomersExport.Export, CustomersExport.ExportOriginalValue), CustomersExport.Export, CustomersExport.CustomersCCAdmin.CellStyles);
                                // Each record becomes one line, appended with the table's
                                // RowStyles.
                                OutTable += ew_ExportLine(Line, CustomersExport.Export, CustomersExport.RowStyles);
                            }
                        } // End if xml
                    } // End if lRecCnt >= lStartRec
                } // End while
                // The reader is closed and disposed once all rows are written.
                Recordset.Close();
                Recordset.Dispose();
                if (CustomersExport.Export == "xml") {
                    // XML output is set to UTF-8 and writes itself, then returns before the footer
                    // and the audit entry.
                    XmlDoc.Encoding = "utf-8"; // Change the encoding to UTF-8
                    XmlDoc.Output();
                    return;
                } else {
                    OutTable += ew_ExportFooter(CustomersExport.Export);
                }
                // Logs the export with the format name after "Export ", for example "Export csv".
                WriteAuditTrailDummy((CustomersExport.Export != null ? "Export " + Convert.ToString(CustomersExport.Export) : "Browse"));
                // The whole output, footer included, is written in one call.
                ew_Write(OutTable);
            }

            //
            // Check if the option applicable to user
            //
            public bool ShowOptionLink() {
                // True when no one is logged in, for admins, or when the current row's CCAdmin
                // value is a valid user ID. It reads CCAdmin's current value, so it must be called
                // after LoadRowValues for the row.
                return (!Security.IsLoggedIn() || Security.IsAdmin() || Security.IsValidUserID(CustomersExport.CustomersCCAdmin.CurrentValue));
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
                // The hook result starts as true and is returned unchanged, so custom validation
                // never fails here.
                bool Form_CustomValidateRet = true;
                return Form_CustomValidateRet;
            }

        // ListOptions Load event
        public void ListOptions_Load() {
        }

        // ListOptions Rendered event
            public void ListOptions_Rendered() {
        }

            #region "Utility Functions"

            //
            // Write Audit Trail (dummy)
            //
            public void WriteAuditTrailDummy(string typ) {
                // Builds one audit entry from the table name, the action "log", a local timestamp,
                // the script path and the user name stored in session.
                string table,
                    action,
                    datetime,
                    script,
                    user;
                table = "CustomersExport";
                action = "log";
                // The 14-digit timestamp is local server time in year, month, day, 24-hour hour,
                // minute, second order.
                datetime = DateTime.Now.ToString("yyyyMMddHHmmss");
                // SCRIPT_NAME gives the requested page's path as the web server reports it.
                script = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
                // A missing session user name becomes an empty string through Convert.ToString.
                user = Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"]);
                // typ is the text passed in, such as Browse or Export csv. The last three
                // arguments are passed as empty strings.
                ew_WriteAuditTrail(action, datetime, script, user, typ, table, ew_CurrentUserIP(), "", "", "");
            }
#endregion
        } // End Page Class
#endregion
    }
}
