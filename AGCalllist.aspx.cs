using Microsoft.VisualBasic;

using System;

using System.Collections;

using System.Collections.Specialized;

using System.Data.Common;

using System.Data.Odbc;


using System.Web;

using System.Web.Security;

using System.Web.SessionState;

using System.Web.Profile;



/// <summary>
/// Page class whose own work is creating, running and disposing the cAGCall_list helper.
/// IRequiresSessionState gives the request read/write session access, which the message, user
/// profile and saved search state rely on.
/// </summary>
public class AGCalllist : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState {

    protected AGOKKundenmaster MasterTable_AGOKKunden;

    protected NeueVorlagenmaster MasterTable_NeueVorlagen;

    protected QualityVorlagenmaster MasterTable_QualityVorlagen;

    protected QualityCallmaster MasterTable_QualityCall;

    protected Customersmaster MasterTable_Customers;

    /// <summary>
    /// Created anew in every Page_Load; it stays null if loading fails before construction, which
    /// is why Page_Unload tests it before disposing.
    /// </summary>
    public AGCalllist.cAGCall_list AGCall_list;



    protected void Page_Load(object sender, EventArgs e) {

        // The constructor builds the table objects and export URLs, Page_Init then checks security
        // and may redirect away, and only after that does Page_Main read paging, search and
        // master/detail input; Page_Main relies on Security, which Page_Init creates.
        AGCall_list = new AGCalllist.cAGCall_list(this);

        AGCall_list.Page_Init();

        // Buffering keeps output on the server, so Page_Terminate can still call Response.Clear
        // and redirect after content has been written; no-cache stops the browser from reusing an
        // old copy of the list after search or paging changes.
        Response.Buffer = true;

        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        AGCall_list.Page_Main();

    }



    protected void Page_Unload(object sender, EventArgs e) {

        if (AGCall_list != null) {

            AGCall_list.Dispose();

        }

    }



    /// <summary>
    /// Per-request controller for the list: it owns the table objects, reads query-string input,
    /// keeps paging and filter state in its public fields and writes lasting state back to AGCall.
    /// </summary>
    public class cAGCall_list : XTR7_CallcentermaskeCY.XTR7Page, IDisposable {

        //Fields

        ArrayList RsWrk;

        /// <summary>
        /// Scratch slots reused by RenderRow for its lookup queries: sSqlWrk, sWhereWrk and
        /// sFilterWrk build the SQL, drWrk and RsWrk hold the results, arwrk holds split product
        /// IDs, alwrk and odwrk build dropdown lists. Each lookup overwrites them, so they reflect
        /// only the most recent one.
        /// </summary>
        DbDataReader drWrk;

        string sSqlWrk;

        string sWhereWrk;

        string sFilterWrk;

        string[] arwrk;

        ArrayList alwrk;

        OrderedDictionary odwrk;

        string[] armultiwrk;

        /// <summary>
        /// Rows per page. Page_Main starts it at 20 and then takes AGCall.RecordsPerPage; -1 stands
        /// for all rows (RecPerPage=all), and 0 makes SetUpStartRec skip start-record handling.
        /// </summary>
        public int lDisplayRecs;

        /// <summary>
        /// One-based number of the first row on the page; SetUpStartRec snaps it to a page
        /// boundary, so with 20 per page the valid starts are 1, 21, 41 and so on.
        /// </summary>
        public int lStartRec;

        public int lStopRec;

        /// <summary>
        /// Total matching rows, filled by LoadRecordset; it is -1 there when the count query fails
        /// and the reader has no rows. SetUpStartRec needs it to clamp the start.
        /// </summary>
        public int lTotalRecs;

        public int lRecRange;

        /// <summary>
        /// Search WHERE fragment for this request; Page_Main merges the advanced search into it,
        /// replaces it with the stored AGCall.SearchWhere when it is empty, and ANDs it into the
        /// final filter.
        /// </summary>
        public string sSrchWhere;

        public int lRecCnt = 0;

        public int lEditRowCnt;

        public int lRowCnt;

        public int lRowIndex;

        public int lRecPerRow;

        public int lColCnt;

        /// <summary>
        /// Filter that selects the parent row in the current master table; built from a template in
        /// SetUpMasterDetail and, for non-admin users with a user ID, narrowed by
        /// AddMasterUserIDFilter in Page_Main.
        /// </summary>
        public string sDbMasterFilter;

        /// <summary>
        /// Filter that restricts AGCall rows to the children of the current parent; Page_Main takes
        /// it from AGCall.DetailFilter and ANDs it into the list filter.
        /// </summary>
        public string sDbDetailFilter;

        /// <summary>
        /// Set while the master table is opened: false when LoadRs returns no reader, in which case
        /// Page_Main clears the master keys and leaves the page.
        /// </summary>
        public bool bMasterRecordExists;

        public XTR7_CallcentermaskeCY.cListOptions ListOptions;

        public string sMultiSelectKey;

        /// <summary>
        /// Set by RestoreSearchParms: true when the query string carries none of the search value
        /// parameters, so stored search values were restored; Page_Main reads it to decide whether
        /// the start record is kept.
        /// </summary>
        public bool RestoreSearch = false;

        public int x_ewPriv = 0;

        public XTR7_CallcentermaskeCY.cNumericPager Pager;

        /// <summary>
        /// Link targets for list actions; the constructor fills the page-level ones, and RenderRow
        /// refreshes the per-row View, Edit, Copy and Delete URLs from AGCall each time it renders
        /// a row.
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

        protected string m_DebugMsg = "";



        /// <summary>
        /// Accumulates debug text: the setter appends with &lt;br /&gt; instead of replacing, and
        /// the getter wraps the text in a paragraph only when there is some. Setting "a" then "b"
        /// makes the getter return &lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;; with nothing set it returns
        /// an empty string.
        /// </summary>
        public string DebugMsg {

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



        /// <summary>
        /// Message text is kept in ew_Session under one key rather than in a field, which lets text
        /// set just before a redirect, such as the NoRecord phrase, be shown by a later
        /// ShowMessage. The setter appends with &lt;br&gt; unless the new text equals the whole
        /// stored value: setting "x" twice stores "x", but "x", "y", "x" stores
        /// "x&lt;br&gt;y&lt;br&gt;x", because the last "x" is compared against the combined string.
        /// </summary>
        public string Message {

            get {

                return Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]);

            }

            set {

                if (XTR7_CallcentermaskeCY.ew_NotEmpty(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"])) {

                    if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], value))

                        XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;

                } else {

                    XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;

                }

            }

        }



        // Output message

        public void ShowMessage() {

            // Gives Message_Showing a chance to rewrite or blank the text, writes it only if
            // something is left, then empties the session key so each message is shown once; the
            // key is cleared even when the hook suppressed the output.
            string sMsg = Message;

            this.Message_Showing(ref sMsg);

            if (sMsg != "")

                XTR7_CallcentermaskeCY.ew_Write("<p><span class=\"ewMessage\">" + sMsg + "</span></p>");

            XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = "";

        }



        public string PageUrl {

            get {

                // Returns this page's address ready for one more name=value pair: with tokens off
                // it ends in ?, with tokens on it ends in t=<TableVar>&. The constructor appends
                // export=... and a=... directly to it.
                string sUrl = XTR7_CallcentermaskeCY.ew_CurrentPage() + "?";

                if (AGCall.UseTokenInUrl) sUrl += "t=" + AGCall.TableVar + "&";

                return sUrl;

            }

        }



        public bool IsPageRequest() {

            // With URL tokens off, every request counts as meant for this page. With them on, the
            // t value must equal AGCall.TableVar; a query-string t is checked after the form value
            // and overrides it, and if neither supplies t the result is false, so Page_Main then
            // skips reading all list input.
            if (AGCall.UseTokenInUrl) {

                bool result = false;

                if (ObjForm != null) result = (AGCall.TableVar == ObjForm.GetValue("t").ToString());

                if (XTR7_CallcentermaskeCY.ew_Get("t") != "") result = (AGCall.TableVar == XTR7_CallcentermaskeCY.ew_Get("t").ToString());

                return result;

            } else {

                return true;

            }

        }



        public AGCalllist AspNetPage {

            get {

                // Casts the stored parent page back to the concrete page type; the cast throws
                // InvalidCastException if the helper was built for a different page.
                return (AGCalllist)m_ParentPage;

            }

        }



        /// <summary>
        /// Each table property reads and writes the field on ParentPage rather than a field here,
        /// so the page and this helper always see the same table instance; the constructor's
        /// assignments therefore land on the parent page.
        /// </summary>
        public XTR7_CallcentermaskeCY.cAGCall AGCall {

            get {

                return ParentPage.AGCall;

            }

            set {

                ParentPage.AGCall = value;

            }

        }



        public XTR7_CallcentermaskeCY.cCallcenters Callcenters {

            get {

                return ParentPage.Callcenters;

            }

            set {

                ParentPage.Callcenters = value;

            }

        }



        public XTR7_CallcentermaskeCY.cAdmins Admins {

            get {

                return ParentPage.Admins;

            }

            set {

                ParentPage.Admins = value;

            }

        }



        public XTR7_CallcentermaskeCY.cCustomers Customers {

            get {

                return ParentPage.Customers;

            }

            set {

                ParentPage.Customers = value;

            }

        }



        public XTR7_CallcentermaskeCY.cAGOKKunden AGOKKunden {

            get {

                return ParentPage.AGOKKunden;

            }

            set {

                ParentPage.AGOKKunden = value;

            }

        }



        public XTR7_CallcentermaskeCY.cNeueVorlagen NeueVorlagen {

            get {

                return ParentPage.NeueVorlagen;

            }

            set {

                ParentPage.NeueVorlagen = value;

            }

        }



        public XTR7_CallcentermaskeCY.cQualityCall QualityCall {

            get {

                return ParentPage.QualityCall;

            }

            set {

                ParentPage.QualityCall = value;

            }

        }



        public XTR7_CallcentermaskeCY.cQualityVorlagen QualityVorlagen {

            get {

                return ParentPage.QualityVorlagen;

            }

            set {

                ParentPage.QualityVorlagen = value;

            }

        }



        //Constructor

        public cAGCall_list(XTR7_CallcentermaskeCY APage) {

            // Order matters in this constructor: AGCall must exist before the export and action
            // URLs are built, because PageUrl reads AGCall.UseTokenInUrl and TableVar and AddUrl
            // is read from AGCall. The table name set here is what Page_Init passes to
            // LoadCurrentUserLevel.
            m_ParentPage = APage;

            m_Page = this;

            m_PageID = "list";

            m_PageObjName = "AGCall_list";

            m_PageObjTypeName = "cAGCall_list";

            // Language is set before anything here calls Language.Phrase: the profile error in
            // Page_Init, the NoRecord message in Page_Main and the dropdown placeholders in
            // RenderRow.
            this.Language = new XTR7_CallcentermaskeCY.cLanguage(this);

            m_TableName = "AGCall";



            //Page Object

            AGCall = new XTR7_CallcentermaskeCY.cAGCall(this);



            //Table object (Callcenters)

            Callcenters = new XTR7_CallcentermaskeCY.cCallcenters(this);



            //Table object (Admins)

            Admins = new XTR7_CallcentermaskeCY.cAdmins(this);



            //Table object (Customers)

            Customers = new XTR7_CallcentermaskeCY.cCustomers(this);



            //Table object (AGOKKunden)

            AGOKKunden = new XTR7_CallcentermaskeCY.cAGOKKunden(this);



            //Table object (NeueVorlagen)

            NeueVorlagen = new XTR7_CallcentermaskeCY.cNeueVorlagen(this);



            //Table object (QualityCall)

            QualityCall = new XTR7_CallcentermaskeCY.cQualityCall(this);



            //Table object (QualityVorlagen)

            QualityVorlagen = new XTR7_CallcentermaskeCY.cQualityVorlagen(this);



            //Export options

            ExportPrintUrl = PageUrl + "export=print";

            // Each export link is PageUrl plus one export value, for example ...?export=excel with
            // tokens off; Page_Init reads that export parameter back on the next request.
            ExportExcelUrl = PageUrl + "export=excel";

            ExportWordUrl = PageUrl + "export=word";

            ExportHtmlUrl = PageUrl + "export=html";

            ExportXmlUrl = PageUrl + "export=xml";

            ExportCsvUrl = PageUrl + "export=csv";



            // Add URL

            AddUrl = this.AGCall.AddUrl;

            // Inline and grid actions point back at this same page with an a= action, while
            // multi-record delete and update go to separate fixed pages without the PageUrl
            // prefix.
            InlineAddUrl = PageUrl + "a=add";

            GridAddUrl = PageUrl + "a=gridadd";

            GridEditUrl = PageUrl + "a=gridedit";

            MultiDeleteUrl = "AGCalldelete.aspx";

            MultiUpdateUrl = "AGCallupdate.aspx";



            //Connection object

            Conn = new XTR7_CallcentermaskeCY.cConnection();



            // ListOptions is created here and set to null in Page_Terminate, so SetupListOptions
            // and RenderListOptions work only between construction and disposal.
            ListOptions = new XTR7_CallcentermaskeCY.cListOptions();

        }



        // Initialize page object when first entering the page

        public void Page_Init() {

            // User profile

            UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);

            // Security

            UserProfile.LoadProfile(Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"]));

            // Page_Init runs once per request before Page_Main: the user profile is loaded from
            // its ew_Session entry first, then security is checked in stages (password age, login,
            // auto-login, table permission, user ID), and a failure in the password, login or
            // permission stages ends in a redirect. Export parameters are read and the load events
            // fired only after those checks.
            Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);

            // Response.Redirect with a single URL argument ends the response, so when
            // Page_Terminate redirects here none of the later checks or Page_Main run;
            // Page_Terminate has already disposed the connection and table objects by then.
            if (Security.IsPasswordExpired())

                this.Page_Terminate("changepwd.aspx");

            // AutoLogin is attempted only for a user who is not logged in yet; the second
            // IsLoggedIn test below catches the case where it did not succeed.
            if (!Security.IsLoggedIn())

                Security.AutoLogin();

            if (!Security.IsLoggedIn()) {

                Security.SaveLastUrl();

                this.Page_Terminate("login.aspx");

            }



            // Table permission	

            Security.TablePermission_Loading();

            // The Loading and Loaded events bracket the permission load so hooks can adjust it;
            // permissions are loaded for this.TableName, set to AGCall in the constructor, and
            // decide the CanList and CanSearch flags used later.
            Security.LoadCurrentUserLevel(this.TableName);

            Security.TablePermission_Loaded();

            // A logged-in user without list permission is sent to login.aspx as well, after the
            // current URL is saved.
            if (!Security.CanList) {

                Security.SaveLastUrl();

                this.Page_Terminate("login.aspx");

            }



            // User ID permission	

            Security.UserID_Loading();

            // The user ID is loaded only for a logged-in user; Page_Main later uses
            // Security.CurrentUserID to decide whether the master filter gets a user ID
            // restriction.
            if (Security.IsLoggedIn()) Security.LoadUserID();

            Security.UserID_Loaded();



            // Save user profile

            if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {

                // The profile is saved only when it is valid for this session ID and the user is
                // not the system administrator; an invalid profile writes an error phrase to the
                // response but does not stop the page.
                if (!Security.IsSysAdmin())

                    UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());

            } else {

                HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));

            }



            // Get export parameters

            if (XTR7_CallcentermaskeCY.ew_Get("export") != "") {

                // Export mode comes from the query-string export value first and from a posted
                // exporttype second. Only a request with neither records ExportReturnUrl, so the
                // stored return address is a non-export URL of this page.
                AGCall.Export = XTR7_CallcentermaskeCY.ew_Get("export");

            } else if (XTR7_CallcentermaskeCY.ew_Post("exporttype") != "") {

                AGCall.Export = XTR7_CallcentermaskeCY.ew_Post("exporttype");

            } else {

                AGCall.ExportReturnUrl = XTR7_CallcentermaskeCY.ew_CurrentUrl();

            }

            this.ParentPage.gsExport = AGCall.Export; // Get export parameter, used in header

            this.ParentPage.gsExportFile = AGCall.TableVar; // Get export file, used in header



            // The global Page_Loading event and this page's Page_Load hook fire only after the
            // login and permission checks, since a failure there redirects first.
            this.ParentPage.Page_Loading();

            this.Page_Load();

        }



        // /

        // / Page_Terminate

        // / - called when exit page

        // / - clean up connection and objects

        // / - if url specified, redirect to url (url rewrited)

        // /

        public void Dispose() {

            // Disposing runs the same teardown as leaving the page, with an empty URL so nothing
            // is redirected; the outer page calls this from its Page_Unload.
            this.Page_Terminate("");

        }



        /// <summary>
        /// Tears down in a fixed order: the page and global unload events run first while the
        /// connection and table objects still exist, then the connection and all eight table
        /// objects are disposed and security, list options and the form are dropped.
        /// Page_Redirecting sees the target only after cleanup and may change or blank it; an empty
        /// target means no redirect.
        /// </summary>
        public void Page_Terminate(string url) {

            // Page Unload event

            this.Page_Unload();



            // Global Page Unloaded event

            this.ParentPage.Page_Unloaded();



            // Once the connection is disposed, LoadRecordset, LoadRow and the RenderRow lookups
            // can no longer be used on this helper.
            Conn.Dispose();



            // Clean up security object

            Security = null;



            // Clean up page object

            AGCall.Dispose();



            // Clean up table objects



            Callcenters.Dispose();



            Admins.Dispose();



            Customers.Dispose();



            AGOKKunden.Dispose();



            NeueVorlagen.Dispose();



            QualityCall.Dispose();



            QualityVorlagen.Dispose();



            // Close list options

            ListOptions = null;



            //Clean up form object

            ObjForm = null;



            // Go to url if specified

            string sRedirect = url;

            this.Page_Redirecting(ref sRedirect);

            if (sRedirect != "") {

                // Response.Clear throws away anything already buffered (Page_Load turned buffering
                // on), so the redirect is not mixed with partial list output; Redirect with a
                // single argument then ends the request.
                HttpContext.Current.Response.Clear();

                HttpContext.Current.Response.Redirect(sRedirect);

            }

        }



        // /

        // / Page Main

        // /

        public void Page_Main() {

            // Builds the list filter without querying AGCall rows. Defaults come first; then, for
            // a request aimed at this page, the steps run in a set order: page size, reset
            // command, master/detail keys, list options, search values (fresh, or restored when
            // none are given), sort. After that the stored page size and sort order are applied,
            // search and master/detail conditions are merged, a requested parent row is loaded,
            // and the final filter goes to AGCall.SessionWhere.
            lDisplayRecs = 20;

            // The range is fixed at 10; the page size of 20 is only a starting value that the
            // stored RecordsPerPage replaces further down.
            lRecRange = 10;

            lRecCnt = 0;

            string sExtFilter = "";

            string sFilter = "";

            sSrchWhere = "";

            // Master and detail filter fields start empty on every request; SetUpMasterDetail may
            // fill them, and they are reloaded from AGCall below.
            sDbMasterFilter = "";

            sDbDetailFilter = "";



            if (IsPageRequest()) {

                this.SetUpDisplayRecs(); // Set up Display Records

                // ResetCmd runs before SetUpMasterDetail, so cmd=resetall clears the old master
                // keys while a showmaster in the same request can still set new ones.
                this.ResetCmd(); // Clear Reset / ResetAll / ResetSearch command

                this.SetUpMasterDetail();

                this.SetupListOptions();

                // Search values are read from the query string first; RestoreSearchParms below
                // replaces them with the stored ones only when none were supplied, so the order of
                // these two calls matters.
                this.LoadSearchValues(); // Load Search values

                // ValidateSearch clears gsSearchError and returns true, so no message is set here;
                // the advanced search further down depends on gsSearchError still being empty.
                if (!this.ValidateSearch())

                    Message = this.ParentPage.gsSearchError;

                this.RestoreSearchParms(); // Restore Search parameters from Session

                // Raised after values are loaded and restored, so a hook sees the final search
                // values before the WHERE clause is built from them.
                AGCall.Recordset_SearchValidated();



                // A new order from the query string also sends the list back to record 1.
                this.SetUpSortOrder();



                if (ParentPage.gsSearchError == "") {

                    // The advanced-search WHERE is empty when the user lacks search permission or
                    // when the fields produced no condition.
                    sExtFilter = this.AdvancedSearchWhere();

                }



                // Sort order > any

                this.SetUpSortOrder();

            }



            // Records per page

            if (AGCall.RecordsPerPage == -1 || AGCall.RecordsPerPage > 0)

                lDisplayRecs = AGCall.RecordsPerPage;

            else

                lDisplayRecs = 20;

            // The stored page size has just been applied: -1 (all) and positive sizes are kept,
            // anything else, such as 0 or -5, falls back to 20. LoadSortOrder then seeds the
            // stored sort order with the table default if none has been chosen.
            this.LoadSortOrder();



            // One reader variable serves all five master-table blocks below; each block opens,
            // reads and closes its own reader.
            OdbcDataReader MasterRs;



            // Extended filter

            if (sExtFilter != "") {

                // Combines an existing search fragment with the advanced search, e.g. A and B give
                // (A) AND (B); with no existing fragment, B is used alone.
                if (sSrchWhere != "") {

                    this.sSrchWhere = "(" + sSrchWhere + ") AND (" + sExtFilter + ")";

                } else {

                    sSrchWhere = sExtFilter;

                }

            }

            // Hook that may rewrite the search fragment before it is stored and used.
            AGCall.Recordset_Searching(ref sSrchWhere);

            // A non-empty fragment becomes the stored search; when it did not come from the
            // advanced search, the stored advanced values are cleared so a later restore cannot
            // bring back an old advanced search. An empty fragment means the search stored by an
            // earlier request is used again.
            if (sSrchWhere != "") {

                if (sExtFilter == "") this.ResetAdvancedSearchParms();

                AGCall.SearchWhere = sSrchWhere;

                // A new search from the query string goes back to the first page, because the old
                // start position may not exist in the new result.
                if (!RestoreSearch) {

                    // Save to session and reload first page

                    lStartRec = 1;

                    AGCall.StartRecordNumber = lStartRec;

                }

            } else {

                sSrchWhere = AGCall.SearchWhere;

            }



            // Build filter

            sFilter = "";

            // Without list permission the filter starts as a condition no row satisfies, so
            // anything later joined to it with AND still returns nothing.
            if (!Security.CanList)

                sFilter = "(0=1)"; // Filter all records



            // Load master/detail filter

            sDbMasterFilter = AGCall.MasterFilter;

            // Both filters come from AGCall, where SetUpMasterDetail stored them in this or an
            // earlier request.
            sDbDetailFilter = AGCall.DetailFilter;

            // For a non-admin user with a user ID, the master filter of the current master table
            // gets that user's ID restriction; the detail filter is left as it is. The five tests
            // compare one value, so at most one of them applies.
            if (XTR7_CallcentermaskeCY.ew_NotEmpty(Security.CurrentUserID) && !Security.IsAdmin()) {

                if (AGCall.CurrentMasterTable == "AGOKKunden")

                    sDbMasterFilter = AGCall.AddMasterUserIDFilter(sDbMasterFilter, "AGOKKunden"); // Add master User ID filter

                if (AGCall.CurrentMasterTable == "NeueVorlagen")

                    sDbMasterFilter = AGCall.AddMasterUserIDFilter(sDbMasterFilter, "NeueVorlagen"); // Add master User ID filter

                if (AGCall.CurrentMasterTable == "QualityVorlagen")

                    sDbMasterFilter = AGCall.AddMasterUserIDFilter(sDbMasterFilter, "QualityVorlagen"); // Add master User ID filter

                if (AGCall.CurrentMasterTable == "QualityCall")

                    sDbMasterFilter = AGCall.AddMasterUserIDFilter(sDbMasterFilter, "QualityCall"); // Add master User ID filter

                if (AGCall.CurrentMasterTable == "Customers")

                    sDbMasterFilter = AGCall.AddMasterUserIDFilter(sDbMasterFilter, "Customers"); // Add master User ID filter

            }

            // Conditions are ANDed in a fixed order: permission, detail, search. With all three
            // present the result is ((0=1) AND (D)) AND (S); with only a search S it is just S.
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



            // Open master table

            if (AGCall.MasterFilter != "" && AGCall.CurrentMasterTable == "AGOKKunden") {

                // A parent row is loaded only when a master filter is stored and names this table;
                // the user-restricted sDbMasterFilter is used rather than AGCall.MasterFilter. The
                // four blocks after this one repeat the same steps for their own tables.
                MasterRs = AGOKKunden.LoadRs(sDbMasterFilter);

                // A null reader counts as no parent record.
                bMasterRecordExists = (MasterRs != null);

                if (!bMasterRecordExists) {

                    // Both stored filters are cleared before leaving, so the next request does not
                    // ask for the same parent again, and the NoRecord phrase is put into Message
                    // before the redirect to AGCall.ReturnUrl.
                    AGCall.MasterFilter = ""; // Clear master filter

                    AGCall.DetailFilter = ""; // Clear detail filter

                    Message = Language.Phrase("NoRecord");

                    this.Page_Terminate(AGCall.ReturnUrl); // Return to caller

                } else {

                    // The first row is read, copied into the master table's fields and rendered as
                    // a master row, then the reader is closed and disposed at once because only
                    // that row is needed.
                    MasterRs.Read();

                    AGOKKunden.LoadListRowValues(ref MasterRs);

                    AGOKKunden.RowType = XTR7_CallcentermaskeCY.cTable.ROWTYPE_MASTER; // Master row

                    AGOKKunden.RenderListRow();

                    MasterRs.Close();

                    MasterRs.Dispose();

                }

            }



            // Open master table

            if (AGCall.MasterFilter != "" && AGCall.CurrentMasterTable == "NeueVorlagen") {

                // Same parent-row steps as above, for NeueVorlagen.
                MasterRs = NeueVorlagen.LoadRs(sDbMasterFilter);

                bMasterRecordExists = (MasterRs != null);

                if (!bMasterRecordExists) {

                    AGCall.MasterFilter = ""; // Clear master filter

                    AGCall.DetailFilter = ""; // Clear detail filter

                    Message = Language.Phrase("NoRecord");

                    this.Page_Terminate(AGCall.ReturnUrl); // Return to caller

                } else {

                    MasterRs.Read();

                    NeueVorlagen.LoadListRowValues(ref MasterRs);

                    NeueVorlagen.RowType = XTR7_CallcentermaskeCY.cTable.ROWTYPE_MASTER; // Master row

                    NeueVorlagen.RenderListRow();

                    MasterRs.Close();

                    MasterRs.Dispose();

                }

            }



            // Open master table

            if (AGCall.MasterFilter != "" && AGCall.CurrentMasterTable == "QualityVorlagen") {

                // Same parent-row steps, for QualityVorlagen.
                MasterRs = QualityVorlagen.LoadRs(sDbMasterFilter);

                bMasterRecordExists = (MasterRs != null);

                if (!bMasterRecordExists) {

                    AGCall.MasterFilter = ""; // Clear master filter

                    AGCall.DetailFilter = ""; // Clear detail filter

                    Message = Language.Phrase("NoRecord");

                    this.Page_Terminate(AGCall.ReturnUrl); // Return to caller

                } else {

                    MasterRs.Read();

                    QualityVorlagen.LoadListRowValues(ref MasterRs);

                    QualityVorlagen.RowType = XTR7_CallcentermaskeCY.cTable.ROWTYPE_MASTER; // Master row

                    QualityVorlagen.RenderListRow();

                    MasterRs.Close();

                    MasterRs.Dispose();

                }

            }



            // Open master table

            if (AGCall.MasterFilter != "" && AGCall.CurrentMasterTable == "QualityCall") {

                // Same parent-row steps, for QualityCall.
                MasterRs = QualityCall.LoadRs(sDbMasterFilter);

                bMasterRecordExists = (MasterRs != null);

                if (!bMasterRecordExists) {

                    AGCall.MasterFilter = ""; // Clear master filter

                    AGCall.DetailFilter = ""; // Clear detail filter

                    Message = Language.Phrase("NoRecord");

                    this.Page_Terminate(AGCall.ReturnUrl); // Return to caller

                } else {

                    MasterRs.Read();

                    QualityCall.LoadListRowValues(ref MasterRs);

                    QualityCall.RowType = XTR7_CallcentermaskeCY.cTable.ROWTYPE_MASTER; // Master row

                    QualityCall.RenderListRow();

                    MasterRs.Close();

                    MasterRs.Dispose();

                }

            }



            // Open master table

            if (AGCall.MasterFilter != "" && AGCall.CurrentMasterTable == "Customers") {

                // Same parent-row steps, for Customers.
                MasterRs = Customers.LoadRs(sDbMasterFilter);

                bMasterRecordExists = (MasterRs != null);

                if (!bMasterRecordExists) {

                    AGCall.MasterFilter = ""; // Clear master filter

                    AGCall.DetailFilter = ""; // Clear detail filter

                    Message = Language.Phrase("NoRecord");

                    this.Page_Terminate(AGCall.ReturnUrl); // Return to caller

                } else {

                    MasterRs.Read();

                    Customers.LoadListRowValues(ref MasterRs);

                    Customers.RowType = XTR7_CallcentermaskeCY.cTable.ROWTYPE_MASTER; // Master row

                    Customers.RenderListRow();

                    MasterRs.Close();

                    MasterRs.Dispose();

                }

            }

            // The finished filter is handed over as SessionWhere. CurrentFilter is emptied;
            // LoadRecordset passes it to Recordset_Selecting, and LoadRow overwrites it with a key
            // filter.
            AGCall.SessionWhere = sFilter;

            AGCall.CurrentFilter = "";

        }



        // Set up number of records displayed per page

        public void SetUpDisplayRecs() {

            // Changes the page size only when RecPerPage is in the query string: RecPerPage=50
            // gives 50, RecPerPage=all gives -1 for all rows, and other non-numeric text such as
            // abc gives the default 20. A changed size also sends the list back to record 1, since
            // the old start may not fall on a boundary of the new page size.
            string sWrk = XTR7_CallcentermaskeCY.ew_Get("RecPerPage"); // Get from QueryString

            if (sWrk != "") {

                if (Information.IsNumeric(sWrk)) {

                    lDisplayRecs = XTR7_CallcentermaskeCY.ew_ConvertToInt(sWrk);

                } else {

                    if (XTR7_CallcentermaskeCY.ew_SameText(sWrk, "all")) // Display all records

                    {

                        lDisplayRecs = -1;

                    } else {

                        lDisplayRecs = 20; // Non-numeric, load default

                    }

                }

                AGCall.RecordsPerPage = lDisplayRecs; // Save to Session



                // Reset start record counter (new page size)

                lStartRec = 1;

                AGCall.StartRecordNumber = lStartRec;

            }

        }



        // Advanced search WHERE clause based on QueryString

        private string AdvancedSearchWhere() {

            // Without search permission no condition is added at all. Otherwise each of seven
            // searchable fields adds its own bracketed condition, ANDed together; AGCallTime,
            // AGCallRemarks, AGCallProduct and AGCallAdmin are not searched here.
            if (!Security.CanSearch) return ""; // Search not allowed

            string sWhere = "";

            this.BuildSearchSql(ref sWhere, AGCall.AGCallCallcenter, false); // AGCallCallcenter

            this.BuildSearchSql(ref sWhere, AGCall.AGCallType, false); // AGCallType

            this.BuildSearchSql(ref sWhere, AGCall.AGCallResult, false); // AGCallResult

            this.BuildSearchSql(ref sWhere, AGCall.AGCallDate, false); // AGCallDate

            this.BuildSearchSql(ref sWhere, AGCall.AGCallAgent, false); // AGCallAgent

            this.BuildSearchSql(ref sWhere, AGCall.AGCallCampaign, false); // AGCallCampaign

            this.BuildSearchSql(ref sWhere, AGCall.AGCallCustomer, false); // AGCallCustomer

            // Field values are stored only when at least one field produced a condition; then all
            // seven are stored, so empty fields also overwrite older stored values.
            if (sWhere != "") {

                this.SetSearchParm(AGCall.AGCallCallcenter);

                this.SetSearchParm(AGCall.AGCallType);

                this.SetSearchParm(AGCall.AGCallResult);

                this.SetSearchParm(AGCall.AGCallDate);

                this.SetSearchParm(AGCall.AGCallAgent);

                this.SetSearchParm(AGCall.AGCallCampaign);

                this.SetSearchParm(AGCall.AGCallCustomer);

            }

            return sWhere;

        }



        // Build search SQL

        public void BuildSearchSql(ref string Where, XTR7_CallcentermaskeCY.cField Fld, bool MultiValue) {

            // Appends one field's condition to Where: operators are normalized, multi-value
            // handling is allowed only for LIKE, values are converted to the field's data type,
            // and the resulting SQL is added in brackets.
            string FldParm = Fld.FldVar.Substring(2);

            string FldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue); // @

            string FldOpr = Fld.AdvancedSearch.SearchOperator;

            string FldCond = Fld.AdvancedSearch.SearchCondition;

            string FldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2); // @

            string FldOpr2 = Fld.AdvancedSearch.SearchOperator2;

            string sWrk = "";

            // Operators are trimmed and upper-cased, and a blank operator means equals: " like "
            // becomes LIKE and "" becomes =.
            FldOpr = FldOpr.Trim().ToUpper();

            if (FldOpr == "")

                FldOpr = "=";

            FldOpr2 = FldOpr2.Trim().ToUpper();

            if (FldOpr2 == "")

                FldOpr2 = "=";

            // Multi-value search needs LIKE as the first operator, and as the second too when a
            // second value is given; with = as the first operator the single-value path is taken.
            if (FldOpr != "LIKE")

                MultiValue = false;

            if (FldOpr2 != "LIKE" && FldVal2 != "")

                MultiValue = false;

            if (MultiValue) {

                string sWrk1 = (FldVal != "") ? XTR7_CallcentermaskeCY.ew_GetMultiSearchSql(ref Fld, FldVal) : ""; // Field value 1

                // The second value counts only when a search condition joins it; the two parts
                // become (s1) COND (s2), or just s2 when the first value was empty.
                string sWrk2 = (FldVal2 != "" && FldCond != "") ? XTR7_CallcentermaskeCY.ew_GetMultiSearchSql(ref Fld, FldVal2) : ""; // Field value 2

                sWrk = sWrk1; // Build final SQL

                if (sWrk2 != "")

                    sWrk = (sWrk != "") ? "(" + sWrk + ") " + FldCond + " (" + sWrk2 + ")" : sWrk2;

            } else {

                // Both values are converted to the field's type before the SQL is built;
                // ConvertSearchValue handles booleans and dates.
                FldVal = ConvertSearchValue(ref Fld, FldVal);

                FldVal2 = ConvertSearchValue(ref Fld, FldVal2);

                sWrk = XTR7_CallcentermaskeCY.ew_GetSearchSql(ref Fld, FldVal, FldOpr, FldCond, FldVal2, FldOpr2);

            }

            // Example: Where "(A)" plus a new condition B gives "(A) AND (B)"; an empty condition
            // leaves Where unchanged.
            if (sWrk != "") {

                if (Where != "")

                    Where += " AND ";

                Where += "(" + sWrk + ")";

            }

        }



        // Set search parm to Session

        public void SetSearchParm(XTR7_CallcentermaskeCY.cField Fld) {

            // Stores the five search parts under keys built from FldVar without its first two
            // characters: x_ value, z_ operator, v_ condition, y_ second value, w_ second
            // operator. For a FldVar of x_AGCallDate the keys are x_AGCallDate, z_AGCallDate and
            // so on, the same names ResetAdvancedSearchParms clears.
            string FldParm = Fld.FldVar.Substring(2);

            AGCall.SetAdvancedSearch("x_" + FldParm, Fld.AdvancedSearch.SearchValue);

            AGCall.SetAdvancedSearch("z_" + FldParm, Fld.AdvancedSearch.SearchOperator);

            AGCall.SetAdvancedSearch("v_" + FldParm, Fld.AdvancedSearch.SearchCondition);

            AGCall.SetAdvancedSearch("y_" + FldParm, Fld.AdvancedSearch.SearchValue2);

            AGCall.SetAdvancedSearch("w_" + FldParm, Fld.AdvancedSearch.SearchOperator2);

        }



        // Get search parm from Session

        public void GetSearchParm(XTR7_CallcentermaskeCY.cField Fld) {

            // Reverse of SetSearchParm: reads all five parts back from the same keys into the
            // field's AdvancedSearch.
            string FldParm = Fld.FldVar.Substring(2);

            Fld.AdvancedSearch.SearchValue = AGCall.GetAdvancedSearch("x_" + FldParm);

            Fld.AdvancedSearch.SearchOperator = AGCall.GetAdvancedSearch("z_" + FldParm);

            Fld.AdvancedSearch.SearchCondition = AGCall.GetAdvancedSearch("v_" + FldParm);

            Fld.AdvancedSearch.SearchValue2 = AGCall.GetAdvancedSearch("y_" + FldParm);

            Fld.AdvancedSearch.SearchOperator2 = AGCall.GetAdvancedSearch("w_" + FldParm);

        }



        // Convert search value

        public string ConvertSearchValue(ref XTR7_CallcentermaskeCY.cField Fld, string FldVal) {

            // Boolean fields turn a non-empty value into 1 when it is exactly "1" and into 0
            // otherwise, so "yes" gives 0; date fields are unformatted with the field's date
            // format; other types and empty values are returned unchanged.
            if (Fld.FldDataType == XTR7_CallcentermaskeCY.EW_DATATYPE_BOOLEAN) {

                if (XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal)) {

                    return (FldVal == "1") ? "1" : "0";

                }

            } else if (Fld.FldDataType == XTR7_CallcentermaskeCY.EW_DATATYPE_DATE) {

                if (XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal))

                    return XTR7_CallcentermaskeCY.ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);

            }

            return FldVal;

        }



        /// <summary>
        /// Clears both the search fragment and the stored advanced values; cmd=reset and
        /// cmd=resetall use it.
        /// </summary>
        public void ResetSearchParms() {



            // Clear search WHERE clause

            this.sSrchWhere = "";

            AGCall.SearchWhere = sSrchWhere;

            this.ResetAdvancedSearchParms();

        }





        // Clear all advanced search parameters

        public void ResetAdvancedSearchParms() {



            // Only the stored value keys are blanked (x_ for each field and y_ for the date's
            // second value); stored operators and conditions are left as they are.
            AGCall.SetAdvancedSearch("x_AGCallCallcenter", "");

            AGCall.SetAdvancedSearch("x_AGCallType", "");

            AGCall.SetAdvancedSearch("x_AGCallResult", "");

            AGCall.SetAdvancedSearch("x_AGCallDate", "");

            AGCall.SetAdvancedSearch("y_AGCallDate", "");

            AGCall.SetAdvancedSearch("x_AGCallAgent", "");

            AGCall.SetAdvancedSearch("x_AGCallCampaign", "");

            AGCall.SetAdvancedSearch("x_AGCallCustomer", "");

        }



        /// <summary>
        /// Decides between a fresh search and a restored one. Any non-empty search value in the
        /// query string marks a fresh search; only value parameters count, so a request carrying
        /// just an operator such as z_AGCallType still restores the stored values.
        /// </summary>
        public void RestoreSearchParms() {

            bool RestoreSearch = true;



            // Get search parameters

            // Field AGCallCallcenter

            if (XTR7_CallcentermaskeCY.ew_Get("x_AGCallCallcenter") != "") RestoreSearch = false;

            // Field AGCallType

            if (XTR7_CallcentermaskeCY.ew_Get("x_AGCallType") != "") RestoreSearch = false;

            // Field AGCallResult

            if (XTR7_CallcentermaskeCY.ew_Get("x_AGCallResult") != "") RestoreSearch = false;

            // Field AGCallDate

            if (XTR7_CallcentermaskeCY.ew_Get("x_AGCallDate") != "") RestoreSearch = false;

            if (XTR7_CallcentermaskeCY.ew_Get("y_AGCallDate") != "") RestoreSearch = false;

            // Field AGCallAgent

            if (XTR7_CallcentermaskeCY.ew_Get("x_AGCallAgent") != "") RestoreSearch = false;

            // Field AGCallCampaign

            if (XTR7_CallcentermaskeCY.ew_Get("x_AGCallCampaign") != "") RestoreSearch = false;

            // Field AGCallCustomer

            if (XTR7_CallcentermaskeCY.ew_Get("x_AGCallCustomer") != "") RestoreSearch = false;

            // The local flag of the same name is copied to the field here so Page_Main can read
            // it.
            this.RestoreSearch = RestoreSearch;

            // With no search values in the request, all five stored parts of each of the seven
            // fields replace what LoadSearchValues read.
            if (RestoreSearch) {



                // Restore advanced search values

                GetSearchParm(AGCall.AGCallCallcenter);

                GetSearchParm(AGCall.AGCallType);

                GetSearchParm(AGCall.AGCallResult);

                GetSearchParm(AGCall.AGCallDate);

                GetSearchParm(AGCall.AGCallAgent);

                GetSearchParm(AGCall.AGCallCampaign);

                GetSearchParm(AGCall.AGCallCustomer);

            }

        }



        // Set up Sort parameters based on Sort Links clicked

        public void SetUpSortOrder() {



            // Check for an Order parameter

            if (XTR7_CallcentermaskeCY.ew_Get("order") != "") {

                // Runs only when the query string has an order value: the requested column and
                // direction are stored on AGCall and each of the eleven sortable columns is passed
                // to UpdateSort, then the list restarts at record 1 because positions change under
                // a new order.
                AGCall.CurrentOrder = XTR7_CallcentermaskeCY.ew_Get("order");

                AGCall.CurrentOrderType = XTR7_CallcentermaskeCY.ew_Get("ordertype");

                AGCall.UpdateSort(AGCall.AGCallCallcenter); // AGCallCallcenter

                AGCall.UpdateSort(AGCall.AGCallType); // AGCallType

                AGCall.UpdateSort(AGCall.AGCallResult); // AGCallResult

                AGCall.UpdateSort(AGCall.AGCallDate); // AGCallDate

                AGCall.UpdateSort(AGCall.AGCallTime); // AGCallTime

                AGCall.UpdateSort(AGCall.AGCallAgent); // AGCallAgent

                AGCall.UpdateSort(AGCall.AGCallRemarks); // AGCallRemarks

                AGCall.UpdateSort(AGCall.AGCallProduct); // AGCallProduct

                AGCall.UpdateSort(AGCall.AGCallCampaign); // AGCallCampaign

                AGCall.UpdateSort(AGCall.AGCallCustomer); // AGCallCustomer

                AGCall.UpdateSort(AGCall.AGCallAdmin); // AGCallAdmin

                AGCall.StartRecordNumber = 1; // Reset start position

            }

        }



        // Load Sort order parameters

        public void LoadSortOrder() {

            // Its effect is to store AGCall.SqlOrderBy as the order when none is stored yet; a
            // stored order, such as one the user chose, is left untouched, and an empty SqlOrderBy
            // leaves the stored order empty.
            string sOrderBy = AGCall.SessionOrderBy; // Get ORDER BY from Session

            if (sOrderBy == "") {

                if (AGCall.SqlOrderBy != "") {

                    sOrderBy = AGCall.SqlOrderBy;

                    AGCall.SessionOrderBy = sOrderBy;

                }

            }

        }



        // Reset command

        // - cmd=reset (Reset search parameters)

        // - cmd=resetall (Reset search and master/detail parameters)

        // - cmd=resetsort (Reset sort parameters)

        public void ResetCmd() {

            // Check if reset command

            if (XTR7_CallcentermaskeCY.ew_Get("cmd") != "") {

                // Acts only when cmd is present: reset clears the search, resetall also clears the
                // master/detail link, and resetsort clears the stored order and every column's
                // sort mark. Any non-empty cmd, even an unknown one, returns the list to record 1.
                string sCmd = XTR7_CallcentermaskeCY.ew_Get("cmd");



                // Reset search criteria

                if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "reset")) {

                    this.ResetSearchParms();

                } else if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "resetall")) {

                    this.ResetSearchParms();



                    // Reset master/detail keys

                    AGCall.CurrentMasterTable = "";

                    AGCall.MasterFilter = "";

                    sDbMasterFilter = "";

                    AGCall.DetailFilter = "";

                    sDbDetailFilter = "";

                    // The customer key saved from the master link is cleared too, so the search
                    // row no longer pins the customer field to the old parent.
                    AGCall.AGCallCustomer.SessionValue = "";

                } else if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "resetsort")) {

                    string sOrderBy = "";

                    // With the stored order empty, the next LoadSortOrder puts the table's default
                    // order back.
                    AGCall.SessionOrderBy = sOrderBy;

                    AGCall.AGCallCallcenter.Sort = "";

                    AGCall.AGCallType.Sort = "";

                    AGCall.AGCallResult.Sort = "";

                    AGCall.AGCallDate.Sort = "";

                    AGCall.AGCallTime.Sort = "";

                    AGCall.AGCallAgent.Sort = "";

                    AGCall.AGCallRemarks.Sort = "";

                    AGCall.AGCallProduct.Sort = "";

                    AGCall.AGCallCampaign.Sort = "";

                    AGCall.AGCallCustomer.Sort = "";

                    AGCall.AGCallAdmin.Sort = "";

                }

                // Reset start position

                lStartRec = 1;

                AGCall.StartRecordNumber = lStartRec;

            }

        }



        // Set up list options

        public void SetupListOptions() {

            // The load hook runs first; in export mode or during grid add or grid edit, all
            // options are then hidden.
            this.ListOptions_Load();

            if (AGCall.Export != "" || AGCall.CurrentAction == "gridadd" || AGCall.CurrentAction == "gridedit") {

                ListOptions.HideAllOptions();

            }

        }



        // Render list options

        public void RenderListOptions() {

            // Rebuilds the default options and then lets RenderListOptionsExt and
            // ListOptions_Rendered adjust them; both are empty in this class.
            this.ListOptions.LoadDefault();

            this.RenderListOptionsExt();

            this.ListOptions_Rendered();

        }



        public void RenderListOptionsExt() {

        }



        // Set up starting record parameters

        public void SetUpStartRec() {



            // Check for a START parameter

            if (lDisplayRecs == 0) {

                // A page size of 0 stops here, before the divisions by lDisplayRecs further down.
                return;

            }

            // Do not use lStartRec = ew_Get("start") because non-numeric value will cause error

            if (IsPageRequest()) { // Validate request

                // Needs lTotalRecs from LoadRecordset. An explicit start record takes precedence
                // over a page number; either is stored on AGCall, and the stored value is then
                // normalized below so that it is at least 1, not past the end, and on a page
                // boundary.
                if (XTR7_CallcentermaskeCY.ew_Get("start") != "" && Information.IsNumeric(XTR7_CallcentermaskeCY.ew_Get("start"))) {

                    lStartRec = XTR7_CallcentermaskeCY.ew_ConvertToInt(XTR7_CallcentermaskeCY.ew_Get("start"));

                    AGCall.StartRecordNumber = lStartRec;

                } else if (XTR7_CallcentermaskeCY.ew_Get("pageno") != "" && Information.IsNumeric(XTR7_CallcentermaskeCY.ew_Get("pageno"))) {

                    int pageNo = XTR7_CallcentermaskeCY.ew_ConvertToInt(XTR7_CallcentermaskeCY.ew_Get("pageno"));

                    // Page numbers map to start records: with 20 per page, page 3 gives 41; page 0
                    // gives -19 and is raised to 1; with 45 rows, page 5 gives 81, which is not
                    // below 41, the start of the last page, so it becomes 41.
                    lStartRec = (pageNo - 1) * lDisplayRecs + 1;

                    if (lStartRec <= 0) {

                        lStartRec = 1;

                    }   else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs+1) {

                        lStartRec = Convert.ToInt32(((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1);

                    }

                    AGCall.StartRecordNumber = lStartRec;

                }

            }



            // Check if correct start record counter

            lStartRec = AGCall.StartRecordNumber;

            // Example with 20 per page and 45 rows: a stored start of 0 becomes 1, 60 becomes 41
            // (the last page) and 27 becomes 21 (the page it falls on). With no rows, integer
            // division gives ((0-1)/20)*20+1 = 1, so the start stays 1.
            if (lStartRec <= 0) {

                // Reset start record counter

                lStartRec = 1;

                AGCall.StartRecordNumber = lStartRec;

            } else if (lStartRec > lTotalRecs) {

                // Reset start record counter

                lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;

                AGCall.StartRecordNumber = lStartRec;

            } else if ((lStartRec - 1) % lDisplayRecs != 0) {

                // Save the record position

                lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1;

                AGCall.StartRecordNumber = lStartRec;

            }

        }



        // Load default values

        public void LoadDefaultValues() {

        }



        // Load search values for validation

        public void LoadSearchValues() {

            // Reads the raw query-string search input: a value and an operator for each of the
            // seven searchable fields, plus a condition, second value and second operator for the
            // date, the only field given a two-value range. RestoreSearchParms may replace these,
            // and AdvancedSearchWhere builds the SQL from whatever is left.
            AGCall.AGCallCallcenter.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_AGCallCallcenter");

            AGCall.AGCallCallcenter.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_AGCallCallcenter");

            AGCall.AGCallType.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_AGCallType");

            AGCall.AGCallType.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_AGCallType");

            AGCall.AGCallResult.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_AGCallResult");

            AGCall.AGCallResult.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_AGCallResult");

            AGCall.AGCallDate.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_AGCallDate");

            AGCall.AGCallDate.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_AGCallDate");

            AGCall.AGCallDate.AdvancedSearch.SearchCondition = XTR7_CallcentermaskeCY.ew_Get("v_AGCallDate");

            AGCall.AGCallDate.AdvancedSearch.SearchValue2 = XTR7_CallcentermaskeCY.ew_Get("y_AGCallDate");

            AGCall.AGCallDate.AdvancedSearch.SearchOperator2 = XTR7_CallcentermaskeCY.ew_Get("w_AGCallDate");

            AGCall.AGCallAgent.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_AGCallAgent");

            AGCall.AGCallAgent.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_AGCallAgent");

            AGCall.AGCallCampaign.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_AGCallCampaign");

            AGCall.AGCallCampaign.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_AGCallCampaign");

            AGCall.AGCallCustomer.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_AGCallCustomer");

            AGCall.AGCallCustomer.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_AGCallCustomer");

        }



        // Load recordset

        public OdbcDataReader LoadRecordset() {



            // Call Recordset Selecting event

            AGCall.Recordset_Selecting(ref AGCall.CurrentFilter);

            // Recordset_Selecting above may change AGCall.CurrentFilter through the ref argument
            // before ListSQL is read. The total starts at -1 and is first taken from the count
            // query.
            string sSql = AGCall.ListSQL; // SQL

            lTotalRecs = -1;

            // Get record count

            try {

                string sCnt = AGCall.SelectCountSQL;

                // A failing count query is swallowed and leaves -1, which triggers the fallback
                // count below.
                lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sCnt));

            }catch{}



            OdbcDataReader RsSel = Conn.GetDataReader(sSql);

            // Fallback count: an ODBC data reader only moves forward, so after counting by reading
            // to the end it is closed and the query run again to return a reader positioned at the
            // start. If the count failed and there are no rows, the total stays -1.
            if ((lTotalRecs < 0 && (RsSel != null) && RsSel.HasRows)) // Count the records if the count query failed

            {

                lTotalRecs = 0;

                while (RsSel.Read())

                    lTotalRecs++;

                RsSel.Close();

                RsSel = Conn.GetDataReader(sSql);

            }

            // Call Recordset Selected event

            AGCall.Recordset_Selected(RsSel);

            // The returned reader is still open; the caller reads it and closes it.
            return RsSel;

        }



        // Load row based on key values

        public bool LoadRow() {

            // Loads the single row chosen by AGCall.KeyFilter, which Row_Selecting may change. It
            // returns false when no row matches or anything throws, and true after the values are
            // copied and Row_Selected has run; the finally block closes the temporary reader on
            // every path, including the early return. AGCall.CurrentFilter is left set to the key
            // filter.
            OdbcDataReader rs = null;

            string sFilter = AGCall.KeyFilter;

            string sSql;

            // Call Row Selecting event

            AGCall.Row_Selecting(ref sFilter);



            // Load SQL based on filter

            AGCall.CurrentFilter = sFilter;



            sSql = AGCall.SQL;

            try {

                rs = Conn.GetTempDataReader(sSql);

                if (!rs.Read())

                    return false;

                LoadRowValues(ref rs);

                // Call Row Selected event

                AGCall.Row_Selected(rs);

                return true;

            } catch {

                return false;

            } finally {

                Conn.CloseTempDataReader();

            }

        }



        // Load row values from recordset

        public void LoadRowValues(ref OdbcDataReader RsRow) {

            // Copies twelve columns by name into each field's DbValue; a column name missing from
            // the reader makes the indexer throw IndexOutOfRangeException.
            AGCall.AGCallID.DbValue = RsRow["AGCallID"];

            AGCall.AGCallCallcenter.DbValue = RsRow["AGCallCallcenter"];

            AGCall.AGCallType.DbValue = RsRow["AGCallType"];

            AGCall.AGCallResult.DbValue = RsRow["AGCallResult"];

            AGCall.AGCallDate.DbValue = RsRow["AGCallDate"];

            AGCall.AGCallTime.DbValue = RsRow["AGCallTime"];

            AGCall.AGCallAgent.DbValue = RsRow["AGCallAgent"];

            AGCall.AGCallRemarks.DbValue = RsRow["AGCallRemarks"];

            AGCall.AGCallProduct.DbValue = RsRow["AGCallProduct"];

            AGCall.AGCallCampaign.DbValue = RsRow["AGCallCampaign"];

            AGCall.AGCallCustomer.DbValue = RsRow["AGCallCustomer"];

            AGCall.AGCallAdmin.DbValue = RsRow["AGCallAdmin"];

        }



        // Render row values

        public void RenderRow() {

            // Prepares one AGCall row for output: per-row action URLs, cell styles, and then
            // either display values for a view row or inputs and dropdown lists for a search row,
            // depending on AGCall.RowType.
            ViewUrl = AGCall.ViewUrl;

            EditUrl = AGCall.EditUrl;

            InlineEditUrl = AGCall.InlineEditUrl;

            CopyUrl = AGCall.CopyUrl;

            InlineCopyUrl = AGCall.InlineCopyUrl;

            DeleteUrl = AGCall.DeleteUrl;



            // Call Row_Rendering event

            AGCall.Row_Rendering();



            // ***** | START | TAB OUTPUT - Row for render normal ***** 

            // AGCallCallcenter



            AGCall.AGCallCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";

            // Every field gets the same fixed cell style and has its cell, view and edit attribute
            // collections cleared on each call, so attributes set for one row do not carry over to
            // the next.
            AGCall.AGCallCallcenter.CellCssClass = "";

            AGCall.AGCallCallcenter.CellAttrs.Clear();

            AGCall.AGCallCallcenter.ViewAttrs.Clear();

            AGCall.AGCallCallcenter.EditAttrs.Clear();



            // AGCallType



            AGCall.AGCallType.CellCssStyle = "width: 100px; white-space: nowrap;";

            AGCall.AGCallType.CellCssClass = "";

            AGCall.AGCallType.CellAttrs.Clear();

            AGCall.AGCallType.ViewAttrs.Clear();

            AGCall.AGCallType.EditAttrs.Clear();



            // AGCallResult



            AGCall.AGCallResult.CellCssStyle = "width: 100px; white-space: nowrap;";

            AGCall.AGCallResult.CellCssClass = "";

            AGCall.AGCallResult.CellAttrs.Clear();

            AGCall.AGCallResult.ViewAttrs.Clear();

            AGCall.AGCallResult.EditAttrs.Clear();



            // AGCallDate



            AGCall.AGCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";

            AGCall.AGCallDate.CellCssClass = "";

            AGCall.AGCallDate.CellAttrs.Clear();

            AGCall.AGCallDate.ViewAttrs.Clear();

            AGCall.AGCallDate.EditAttrs.Clear();



            // AGCallTime



            AGCall.AGCallTime.CellCssStyle = "width: 100px; white-space: nowrap;";

            AGCall.AGCallTime.CellCssClass = "";

            AGCall.AGCallTime.CellAttrs.Clear();

            AGCall.AGCallTime.ViewAttrs.Clear();

            AGCall.AGCallTime.EditAttrs.Clear();



            // AGCallAgent



            AGCall.AGCallAgent.CellCssStyle = "width: 100px; white-space: nowrap;";

            AGCall.AGCallAgent.CellCssClass = "";

            AGCall.AGCallAgent.CellAttrs.Clear();

            AGCall.AGCallAgent.ViewAttrs.Clear();

            AGCall.AGCallAgent.EditAttrs.Clear();



            // AGCallRemarks



            AGCall.AGCallRemarks.CellCssStyle = "width: 100px; white-space: nowrap;";

            AGCall.AGCallRemarks.CellCssClass = "";

            AGCall.AGCallRemarks.CellAttrs.Clear();

            AGCall.AGCallRemarks.ViewAttrs.Clear();

            AGCall.AGCallRemarks.EditAttrs.Clear();



            // AGCallProduct



            AGCall.AGCallProduct.CellCssStyle = "width: 100px; white-space: nowrap;";

            AGCall.AGCallProduct.CellCssClass = "";

            AGCall.AGCallProduct.CellAttrs.Clear();

            AGCall.AGCallProduct.ViewAttrs.Clear();

            AGCall.AGCallProduct.EditAttrs.Clear();



            // AGCallCampaign



            AGCall.AGCallCampaign.CellCssStyle = "width: 100px; white-space: nowrap;";

            AGCall.AGCallCampaign.CellCssClass = "";

            AGCall.AGCallCampaign.CellAttrs.Clear();

            AGCall.AGCallCampaign.ViewAttrs.Clear();

            AGCall.AGCallCampaign.EditAttrs.Clear();



            // AGCallCustomer



            AGCall.AGCallCustomer.CellCssStyle = "width: 100px; white-space: nowrap;";

            AGCall.AGCallCustomer.CellCssClass = "";

            AGCall.AGCallCustomer.CellAttrs.Clear();

            AGCall.AGCallCustomer.ViewAttrs.Clear();

            AGCall.AGCallCustomer.EditAttrs.Clear();



            // AGCallAdmin



            AGCall.AGCallAdmin.CellCssStyle = "width: 100px; white-space: nowrap;";

            AGCall.AGCallAdmin.CellCssClass = "";

            AGCall.AGCallAdmin.CellAttrs.Clear();

            AGCall.AGCallAdmin.ViewAttrs.Clear();

            AGCall.AGCallAdmin.EditAttrs.Clear();



            // ***** | END | TAB OUTPUT - Row for render normal *****



            if ((AGCall.RowType == XTR7_CallcentermaskeCY.cTable.ROWTYPE_VIEW)) { // View row



                // AGCallCallcenter

                if (XTR7_CallcentermaskeCY.ew_NotEmpty(AGCall.AGCallCallcenter.CurrentValue)) {

                    // Lookup pattern used for several fields: the stored ID selects the matching
                    // name from its table, the first row's name is shown, and the raw ID is shown
                    // when no row matches; the temporary reader is closed before the next lookup
                    // opens one. An empty value becomes DBNull, which Convert.ToString turns into
                    // an empty string before upper-casing.
                    sFilterWrk = "[CallcentersID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(AGCall.AGCallCallcenter.CurrentValue);

                    sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";

                    sWhereWrk = "";

                    if ((sFilterWrk + "")!= "") {

                        if (sWhereWrk != "")

                            sWhereWrk += " AND ";

                        sWhereWrk += "(" + sFilterWrk + ")";

                    }

                    if (sWhereWrk != "")

                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;

                    sSqlWrk += " ORDER BY [CallcentersName] Asc";

                    drWrk = Conn.GetTempDataReader(sSqlWrk);

                    if (drWrk.Read()) {

                        AGCall.AGCallCallcenter.ViewValue = drWrk["CallcentersName"];

                    } else {

                        AGCall.AGCallCallcenter.ViewValue = AGCall.AGCallCallcenter.CurrentValue;

                    }

                    Conn.CloseTempDataReader();

                } else {

                    AGCall.AGCallCallcenter.ViewValue = System.DBNull.Value;

                }

                // Upper-casing comes after the lookup, so both a found name and a raw ID are shown
                // in capitals.
                AGCall.AGCallCallcenter.ViewValue = Convert.ToString(AGCall.AGCallCallcenter.ViewValue).ToUpper();

                AGCall.AGCallCallcenter.CssStyle = "";

                AGCall.AGCallCallcenter.CssClass = "";

                AGCall.AGCallCallcenter.ViewCustomAttributes = "";



                // AGCallType

                if (XTR7_CallcentermaskeCY.ew_NotEmpty(AGCall.AGCallType.CurrentValue)) {

                    // Same lookup for the call type, against CallTypes ordered by ID.
                    sFilterWrk = "[CallTypesID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(AGCall.AGCallType.CurrentValue);

                    sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";

                    sWhereWrk = "";

                    if ((sFilterWrk + "")!= "") {

                        if (sWhereWrk != "")

                            sWhereWrk += " AND ";

                        sWhereWrk += "(" + sFilterWrk + ")";

                    }

                    if (sWhereWrk != "")

                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;

                    sSqlWrk += " ORDER BY [CallTypesID] Asc";

                    drWrk = Conn.GetTempDataReader(sSqlWrk);

                    if (drWrk.Read()) {

                        AGCall.AGCallType.ViewValue = drWrk["CallTypesType"];

                    } else {

                        AGCall.AGCallType.ViewValue = AGCall.AGCallType.CurrentValue;

                    }

                    Conn.CloseTempDataReader();

                } else {

                    AGCall.AGCallType.ViewValue = System.DBNull.Value;

                }

                AGCall.AGCallType.ViewValue = Convert.ToString(AGCall.AGCallType.ViewValue).ToUpper();

                AGCall.AGCallType.CssStyle = "";

                AGCall.AGCallType.CssClass = "";

                AGCall.AGCallType.ViewCustomAttributes = "";



                // AGCallResult

                if (!System.Convert.IsDBNull(AGCall.AGCallResult.CurrentValue)) {

                    // Result codes 1 to 5 become a 20x20 image with the matching alt text; any
                    // other value, including an empty string, is shown as stored, and only DBNull
                    // gives a DBNull view value.
                    switch (Convert.ToString(AGCall.AGCallResult.CurrentValue)) {

                        case "1":

                            AGCall.AGCallResult.ViewValue = "<img src=\"images/AG-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-OK\">";

                            break;

                        case "2":

                            AGCall.AGCallResult.ViewValue = "<img src=\"images/AG-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-NE\">";

                            break;

                        case "3":

                            AGCall.AGCallResult.ViewValue = "<img src=\"images/AG-KI.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-KI\">";

                            break;

                        case "4":

                            AGCall.AGCallResult.ViewValue = "<img src=\"images/AG-FN.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-FN\">";

                            break;

                        case "5":

                            AGCall.AGCallResult.ViewValue = "<img src=\"images/AG-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-WV\">";

                            break;

                        default:

                            AGCall.AGCallResult.ViewValue = AGCall.AGCallResult.CurrentValue;

                            break;

                    }

                } else {

                    AGCall.AGCallResult.ViewValue = System.DBNull.Value;

                }

                AGCall.AGCallResult.CssStyle = "font-weight:bold;text-align:center;";

                AGCall.AGCallResult.CssClass = "";

                AGCall.AGCallResult.ViewCustomAttributes = "";



                // AGCallDate

                AGCall.AGCallDate.ViewValue = AGCall.AGCallDate.CurrentValue;

                AGCall.AGCallDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(AGCall.AGCallDate.ViewValue, 7);

                AGCall.AGCallDate.CssStyle = "";

                AGCall.AGCallDate.CssClass = "";

                AGCall.AGCallDate.ViewCustomAttributes = "";



                // AGCallTime

                AGCall.AGCallTime.ViewValue = AGCall.AGCallTime.CurrentValue;

                AGCall.AGCallTime.ViewValue = XTR7_CallcentermaskeCY.ew_FormatTime(AGCall.AGCallTime.ViewValue, 3);

                AGCall.AGCallTime.CssStyle = "";

                AGCall.AGCallTime.CssClass = "";

                AGCall.AGCallTime.ViewCustomAttributes = "";



                // AGCallAgent

                if (XTR7_CallcentermaskeCY.ew_NotEmpty(AGCall.AGCallAgent.CurrentValue)) {

                    // The agent lookup also requires AdminsLevel 5 or 1, so an ID whose admin has
                    // another level finds no row and is shown as the raw ID. A match shows the
                    // name, a value separator and the nickname.
                    sFilterWrk = "[AdminsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(AGCall.AGCallAgent.CurrentValue);

                    sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";

                    sWhereWrk = "";

                    if (sWhereWrk != "")

                        sWhereWrk += " AND ";

                    sWhereWrk += "([AdminsLevel] = 5 OR [AdminsLevel] = 1)";

                    if ((sFilterWrk + "")!= "") {

                        if (sWhereWrk != "")

                            sWhereWrk += " AND ";

                        sWhereWrk += "(" + sFilterWrk + ")";

                    }

                    if (sWhereWrk != "")

                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;

                    sSqlWrk += " ORDER BY [AdminsName] Asc";

                    drWrk = Conn.GetTempDataReader(sSqlWrk);

                    if (drWrk.Read()) {

                        AGCall.AGCallAgent.ViewValue = drWrk["AdminsName"];

                        AGCall.AGCallAgent.ViewValue += XTR7_CallcentermaskeCY.ew_ValueSeparator(0) + drWrk["AdminsNickname"];

                    } else {

                        AGCall.AGCallAgent.ViewValue = AGCall.AGCallAgent.CurrentValue;

                    }

                    Conn.CloseTempDataReader();

                } else {

                    AGCall.AGCallAgent.ViewValue = System.DBNull.Value;

                }

                AGCall.AGCallAgent.ViewValue = Convert.ToString(AGCall.AGCallAgent.ViewValue).ToUpper();

                AGCall.AGCallAgent.CssStyle = "";

                AGCall.AGCallAgent.CssClass = "";

                AGCall.AGCallAgent.ViewCustomAttributes = "";



                // AGCallRemarks

                AGCall.AGCallRemarks.ViewValue = AGCall.AGCallRemarks.CurrentValue;

                // Remarks are only trimmed, not upper-cased; DBNull becomes an empty string.
                AGCall.AGCallRemarks.ViewValue = Convert.ToString(AGCall.AGCallRemarks.ViewValue).Trim();

                AGCall.AGCallRemarks.CssStyle = "";

                AGCall.AGCallRemarks.CssClass = "";

                AGCall.AGCallRemarks.ViewCustomAttributes = "";



                // AGCallProduct

                if (XTR7_CallcentermaskeCY.ew_NotEmpty(AGCall.AGCallProduct.CurrentValue)) {

                    // The product field holds a comma-separated ID list; each trimmed ID becomes
                    // an equality test and the tests are ORed, so "3, 7" gives [ProductsID] = 3 OR
                    // [ProductsID] = 7.
                    arwrk = Strings.Split(Convert.ToString(AGCall.AGCallProduct.CurrentValue), ",");

                    sFilterWrk = "";

                    foreach(string sv in arwrk){

                        if (sFilterWrk != "")

                            sFilterWrk += " OR ";

                        sFilterWrk += "[ProductsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(sv.Trim());

                    }

                    sSqlWrk = "SELECT [ProductsName], [ProductsPrice] FROM [Products]";

                    sWhereWrk = "";

                    if (sWhereWrk != "")

                        sWhereWrk += " AND ";

                    // Products are further limited to those whose comma-separated
                    // ProductsCallcenters holds this row's call center as a whole entry; the four
                    // patterns cover middle, end, start and sole entry. For call center 4, the
                    // list 2,4,9 matches but 2,14 does not.
                    sWhereWrk += "([ProductsCallcenters] LIKE '%," + XTR7_CallcentermaskeCY.ew_AdjustSql(AGCall.AGCallCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] LIKE '%," + XTR7_CallcentermaskeCY.ew_AdjustSql(AGCall.AGCallCallcenter.CurrentValue) + "' Or [ProductsCallcenters] LIKE '" + XTR7_CallcentermaskeCY.ew_AdjustSql(AGCall.AGCallCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] = '" + XTR7_CallcentermaskeCY.ew_AdjustSql(AGCall.AGCallCallcenter.CurrentValue) + "')";

                    if ((sFilterWrk + "") != "") {

                        if (sWhereWrk != "")

                            sWhereWrk += " AND ";

                        sWhereWrk += "(" + sFilterWrk + ")";

                    }

                    if (sWhereWrk != "")

                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;

                    sSqlWrk += " ORDER BY [ProductsName] Asc";

                    // GetRows returns the matching products as a list of OrderedDictionary rows;
                    // each entry becomes name, value separator, price, with the option separator
                    // between entries but not after the last. With no matching product the view
                    // value is an empty string rather than DBNull.
                    RsWrk = Conn.GetRows(sSqlWrk);

                    AGCall.AGCallProduct.ViewValue = "";

                    for (var iwrk = 0; (iwrk <= RsWrk.Count - 1); iwrk++) {

                        odwrk = (OrderedDictionary)RsWrk[iwrk];

                        AGCall.AGCallProduct.ViewValue = AGCall.AGCallProduct.ViewValue + "" + odwrk["ProductsName"];

                        AGCall.AGCallProduct.ViewValue += XTR7_CallcentermaskeCY.ew_ValueSeparator(iwrk) + odwrk["ProductsPrice"];

                        if (iwrk < RsWrk.Count - 1)

                            AGCall.AGCallProduct.ViewValue = AGCall.AGCallProduct.ViewValue + XTR7_CallcentermaskeCY.ew_ViewOptionSeparator(iwrk);

                    }

                } else {

                    AGCall.AGCallProduct.ViewValue = System.DBNull.Value;

                }

                // The joined product text is upper-cased as a whole.
                AGCall.AGCallProduct.ViewValue = Convert.ToString(AGCall.AGCallProduct.ViewValue).ToUpper();

                AGCall.AGCallProduct.CssStyle = "";

                AGCall.AGCallProduct.CssClass = "";

                AGCall.AGCallProduct.ViewCustomAttributes = "";



                // AGCallCampaign

                if (XTR7_CallcentermaskeCY.ew_NotEmpty(AGCall.AGCallCampaign.CurrentValue)) {

                    // Campaign lookup, same pattern as above; the campaign name is trimmed instead
                    // of upper-cased.
                    sFilterWrk = "[CampaignsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(AGCall.AGCallCampaign.CurrentValue);

                    sSqlWrk = "SELECT [CampaignsName] FROM [Campaigns]";

                    sWhereWrk = "";

                    if (sWhereWrk != "")

                        sWhereWrk += " AND ";

                    sWhereWrk = sWhereWrk ?? "";

                    if ((sFilterWrk + "")!= "") {

                        if (sWhereWrk != "")

                            sWhereWrk += " AND ";

                        sWhereWrk += "(" + sFilterWrk + ")";

                    }

                    if (sWhereWrk != "")

                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;

                    sSqlWrk += " ORDER BY [CampaignsName] Asc";

                    drWrk = Conn.GetTempDataReader(sSqlWrk);

                    if (drWrk.Read()) {

                        AGCall.AGCallCampaign.ViewValue = drWrk["CampaignsName"];

                    } else {

                        AGCall.AGCallCampaign.ViewValue = AGCall.AGCallCampaign.CurrentValue;

                    }

                    Conn.CloseTempDataReader();

                } else {

                    AGCall.AGCallCampaign.ViewValue = System.DBNull.Value;

                }

                AGCall.AGCallCampaign.ViewValue = Convert.ToString(AGCall.AGCallCampaign.ViewValue).Trim();

                AGCall.AGCallCampaign.CssStyle = "";

                AGCall.AGCallCampaign.CssClass = "";

                AGCall.AGCallCampaign.ViewCustomAttributes = "";



                // AGCallCustomer

                AGCall.AGCallCustomer.ViewValue = AGCall.AGCallCustomer.CurrentValue;

                // The customer value is shown as stored, in bold, without a lookup.
                AGCall.AGCallCustomer.CssStyle = "font-weight:bold;";

                AGCall.AGCallCustomer.CssClass = "";

                AGCall.AGCallCustomer.ViewCustomAttributes = "";



                // AGCallAdmin

                if (XTR7_CallcentermaskeCY.ew_NotEmpty(AGCall.AGCallAdmin.CurrentValue)) {

                    // Admin lookup; unlike the agent lookup it has no AdminsLevel restriction.
                    sFilterWrk = "[AdminsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(AGCall.AGCallAdmin.CurrentValue);

                    sSqlWrk = "SELECT [AdminsName] FROM [Admins]";

                    sWhereWrk = "";

                    if ((sFilterWrk + "")!= "") {

                        if (sWhereWrk != "")

                            sWhereWrk += " AND ";

                        sWhereWrk += "(" + sFilterWrk + ")";

                    }

                    if (sWhereWrk != "")

                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;

                    sSqlWrk += " ORDER BY [AdminsName] Asc";

                    drWrk = Conn.GetTempDataReader(sSqlWrk);

                    if (drWrk.Read()) {

                        AGCall.AGCallAdmin.ViewValue = drWrk["AdminsName"];

                    } else {

                        AGCall.AGCallAdmin.ViewValue = AGCall.AGCallAdmin.CurrentValue;

                    }

                    Conn.CloseTempDataReader();

                } else {

                    AGCall.AGCallAdmin.ViewValue = System.DBNull.Value;

                }

                AGCall.AGCallAdmin.ViewValue = Convert.ToString(AGCall.AGCallAdmin.ViewValue).ToUpper();

                AGCall.AGCallAdmin.CssStyle = "";

                AGCall.AGCallAdmin.CssClass = "";

                AGCall.AGCallAdmin.ViewCustomAttributes = "";



                // AGCallCallcenter

                AGCall.AGCallCallcenter.HrefValue = "";

                // No field but AGCallCustomer gets a link or tooltip in the view row.
                AGCall.AGCallCallcenter.TooltipValue = "";



                // AGCallType

                AGCall.AGCallType.HrefValue = "";

                AGCall.AGCallType.TooltipValue = "";



                // AGCallResult

                AGCall.AGCallResult.HrefValue = "";

                AGCall.AGCallResult.TooltipValue = "";



                // AGCallDate

                AGCall.AGCallDate.HrefValue = "";

                AGCall.AGCallDate.TooltipValue = "";



                // AGCallTime

                AGCall.AGCallTime.HrefValue = "";

                AGCall.AGCallTime.TooltipValue = "";



                // AGCallAgent

                AGCall.AGCallAgent.HrefValue = "";

                AGCall.AGCallAgent.TooltipValue = "";



                // AGCallRemarks

                AGCall.AGCallRemarks.HrefValue = "";

                AGCall.AGCallRemarks.TooltipValue = "";



                // AGCallProduct

                AGCall.AGCallProduct.HrefValue = "";

                AGCall.AGCallProduct.TooltipValue = "";



                // AGCallCampaign

                AGCall.AGCallCampaign.HrefValue = "";

                AGCall.AGCallCampaign.TooltipValue = "";



                // AGCallCustomer

                if (!System.Convert.IsDBNull(AGCall.AGCallCustomer.CurrentValue)) {

                    // The customer link is built from the displayed value, or from the stored
                    // value when the display is empty; during export it is converted to a full
                    // URL.
                    AGCall.AGCallCustomer.HrefValue = (XTR7_CallcentermaskeCY.ew_NotEmpty(AGCall.AGCallCustomer.ViewValue)) ? Convert.ToString(AGCall.AGCallCustomer.ViewValue) : Convert.ToString(AGCall.AGCallCustomer.CurrentValue);

                    if (AGCall.Export != "")

                        AGCall.AGCallCustomer.HrefValue = XTR7_CallcentermaskeCY.ew_ConvertFullUrl(Convert.ToString(AGCall.AGCallCustomer.HrefValue));

                } else {

                    AGCall.AGCallCustomer.HrefValue = "";

                }

                AGCall.AGCallCustomer.TooltipValue = "";



                // AGCallAdmin

                AGCall.AGCallAdmin.HrefValue = "";

                AGCall.AGCallAdmin.TooltipValue = "";

            } else if (AGCall.RowType == XTR7_CallcentermaskeCY.cTable.ROWTYPE_SEARCH) { // Search row

                // AGCallCallcenter

                AGCall.AGCallCallcenter.EditCustomAttributes = "";

                // Search row: each lookup field gets a dropdown list from its table with an empty
                // Please select entry inserted at position 0 under keys 0 and 1, so no filter is
                // the first choice. Call centers are limited to IDs above 1 and then passed
                // through the Callcenters user ID filter.
                sFilterWrk = "";

                sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";

                sWhereWrk = "([CallcentersID] > 1)";

                if ((sFilterWrk + "")!= "") {

                    if (sWhereWrk != "")

                        sWhereWrk += " AND ";

                    sWhereWrk += "(" + sFilterWrk + ")";

                }

                sWhereWrk = this.Callcenters.AddUserIDFilter(sWhereWrk);

                if (sWhereWrk != "")

                    sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;

                sSqlWrk += " ORDER BY [CallcentersName] Asc";

                alwrk = Conn.GetRows(sSqlWrk);

                alwrk.Insert(0, new OrderedDictionary());

                ((OrderedDictionary)alwrk[0]).Add("0", "");

                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));

                AGCall.AGCallCallcenter.EditValue = alwrk;



                // AGCallType

                AGCall.AGCallType.EditCustomAttributes = "";

                sFilterWrk = "";

                sSqlWrk = "SELECT [CallTypesID], [CallTypesType], '' AS Disp2Fld, '' AS SelectFilterFld FROM [CallTypes]";

                sWhereWrk = "";

                if ((sFilterWrk + "")!= "") {

                    if (sWhereWrk != "")

                        sWhereWrk += " AND ";

                    sWhereWrk += "(" + sFilterWrk + ")";

                }

                if (sWhereWrk != "")

                    sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;

                sSqlWrk += " ORDER BY [CallTypesID] Asc";

                alwrk = Conn.GetRows(sSqlWrk);

                alwrk.Insert(0, new OrderedDictionary());

                ((OrderedDictionary)alwrk[0]).Add("0", "");

                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));

                AGCall.AGCallType.EditValue = alwrk;



                // AGCallResult

                AGCall.AGCallResult.EditCustomAttributes = "";

                // Result choices are a fixed list of the five codes and labels used by the view
                // row's images; unlike the other lists it has no empty first entry.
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

                AGCall.AGCallResult.EditValue = alwrk;



                // AGCallDate

                AGCall.AGCallDate.EditCustomAttributes = "";

                // The date gets two inputs, the start from SearchValue and the end from
                // SearchValue2, both HTML-encoded; the time below is handled the same way.
                AGCall.AGCallDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(AGCall.AGCallDate.AdvancedSearch.SearchValue);



                AGCall.AGCallDate.EditCustomAttributes = "";

                AGCall.AGCallDate.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(AGCall.AGCallDate.AdvancedSearch.SearchValue2);



                // AGCallTime

                AGCall.AGCallTime.EditCustomAttributes = "";

                AGCall.AGCallTime.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(AGCall.AGCallTime.AdvancedSearch.SearchValue);



                AGCall.AGCallTime.EditCustomAttributes = "";

                AGCall.AGCallTime.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(AGCall.AGCallTime.AdvancedSearch.SearchValue2);



                // AGCallAgent

                AGCall.AGCallAgent.EditCustomAttributes = "";

                sFilterWrk = "";

                sSqlWrk = "SELECT [AdminsID], [AdminsName], [AdminsNickname], [AdminsCallcenter] FROM [Admins]";

                sWhereWrk = "";

                if (sWhereWrk != "")

                    sWhereWrk += " AND ";

                // The agent dropdown lists only AdminsLevel 5, narrower than the view lookup's 5
                // or 1, and then applies the Admins user ID filter. Its blank first entry has four
                // keys to match the four selected columns.
                sWhereWrk += "([AdminsLevel] = 5)";

                if ((sFilterWrk + "")!= "") {

                    if (sWhereWrk != "")

                        sWhereWrk += " AND ";

                    sWhereWrk += "(" + sFilterWrk + ")";

                }

                sWhereWrk = this.Admins.AddUserIDFilter(sWhereWrk);

                if (sWhereWrk != "")

                    sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;

                sSqlWrk += " ORDER BY [AdminsName] Asc";

                alwrk = Conn.GetRows(sSqlWrk);

                alwrk.Insert(0, new OrderedDictionary());

                ((OrderedDictionary)alwrk[0]).Add("0", "");

                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));

                ((OrderedDictionary)alwrk[0]).Add("2", "");

                ((OrderedDictionary)alwrk[0]).Add("3", "");

                AGCall.AGCallAgent.EditValue = alwrk;



                // AGCallRemarks

                AGCall.AGCallRemarks.EditCustomAttributes = "";

                AGCall.AGCallRemarks.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(AGCall.AGCallRemarks.AdvancedSearch.SearchValue);



                // AGCallProduct

                AGCall.AGCallProduct.EditCustomAttributes = "";



                // AGCallCampaign

                AGCall.AGCallCampaign.EditCustomAttributes = "";

                sFilterWrk = "";

                sSqlWrk = "SELECT [CampaignsID], [CampaignsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Campaigns]";

                sWhereWrk = "";

                if (sWhereWrk != "")

                    sWhereWrk += " AND ";

                // Unless the current user level is "-1", campaigns are limited to those whose
                // CampaignsAdmin is the current user ID or its parent user ID; both IDs go through
                // Convert.ToInt32, which throws FormatException for non-numeric text.
                if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.CurrentUserLevel(), "-1"))

                    sWhereWrk += "(CampaignsAdmin = " + Convert.ToInt32(XTR7_CallcentermaskeCY.CurrentUserID()) + " OR CampaignsAdmin = " + Convert.ToInt32(XTR7_CallcentermaskeCY.CurrentParentUserID()) + ")";

                sWhereWrk = sWhereWrk ?? "";

                if ((sFilterWrk + "")!= "") {

                    if (sWhereWrk != "")

                        sWhereWrk += " AND ";

                    sWhereWrk += "(" + sFilterWrk + ")";

                }

                if (sWhereWrk != "")

                    sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;

                sSqlWrk += " ORDER BY [CampaignsName] Asc";

                alwrk = Conn.GetRows(sSqlWrk);

                alwrk.Insert(0, new OrderedDictionary());

                ((OrderedDictionary)alwrk[0]).Add("0", "");

                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));

                AGCall.AGCallCampaign.EditValue = alwrk;



                // AGCallCustomer

                AGCall.AGCallCustomer.EditCustomAttributes = "";

                // When a master customer key is stored, the search value is pinned to it and the
                // field is shown as fixed bold text; otherwise it is a free text input holding the
                // encoded search value.
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(AGCall.AGCallCustomer.SessionValue)) {

                    AGCall.AGCallCustomer.AdvancedSearch.SearchValue = AGCall.AGCallCustomer.SessionValue;

                    AGCall.AGCallCustomer.ViewValue = AGCall.AGCallCustomer.CurrentValue;

                    AGCall.AGCallCustomer.CssStyle = "font-weight:bold;";

                    AGCall.AGCallCustomer.CssClass = "";

                    AGCall.AGCallCustomer.ViewCustomAttributes = "";

                } else {

                    AGCall.AGCallCustomer.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(AGCall.AGCallCustomer.AdvancedSearch.SearchValue);

                }

                // AGCallAdmin

                AGCall.AGCallAdmin.EditCustomAttributes = "";

            }

            if (AGCall.RowType != XTR7_CallcentermaskeCY.cTable.ROWTYPE_AGGREGATEINIT) // Do not aggregate initial values

                AGCall.Row_Rendered();

        }



        // Validate search

        public bool ValidateSearch() {



            // Initialize

            ParentPage.gsSearchError = "";

            // There are no field checks, so validation passes after clearing gsSearchError;
            // Page_Main relies on that empty error to run the advanced search.
            return true;

        }



        // Load advanced search

        public void LoadAdvancedSearch() {

            // Restores only stored values (and the date's second value), not operators or
            // conditions, unlike GetSearchParm, which restores all five parts.
            AGCall.AGCallCallcenter.AdvancedSearch.SearchValue = AGCall.GetAdvancedSearch("x_AGCallCallcenter");

            AGCall.AGCallType.AdvancedSearch.SearchValue = AGCall.GetAdvancedSearch("x_AGCallType");

            AGCall.AGCallResult.AdvancedSearch.SearchValue = AGCall.GetAdvancedSearch("x_AGCallResult");

            AGCall.AGCallDate.AdvancedSearch.SearchValue = AGCall.GetAdvancedSearch("x_AGCallDate");

            AGCall.AGCallDate.AdvancedSearch.SearchValue2 = AGCall.GetAdvancedSearch("y_AGCallDate");

            AGCall.AGCallAgent.AdvancedSearch.SearchValue = AGCall.GetAdvancedSearch("x_AGCallAgent");

            AGCall.AGCallCampaign.AdvancedSearch.SearchValue = AGCall.GetAdvancedSearch("x_AGCallCampaign");

            AGCall.AGCallCustomer.AdvancedSearch.SearchValue = AGCall.GetAdvancedSearch("x_AGCallCustomer");

        }



        // Set up Master/Detail based on QueryString

        public void SetUpMasterDetail() {

            // Reads a master link from the query string: showmaster names the parent table and
            // CustomersID its key. A recognized table with a numeric key is valid, and its filter
            // templates get @CustomersID@ and @AGCallCustomer@ replaced by the key;
            // showmaster=Customers&CustomersID=12 puts 12 in both. A missing or non-numeric key,
            // or an unknown table name, leaves the filters stored on AGCall unchanged.
            bool bValidMaster = false;



            // Get the keys for master table

            string sMasterTblVar = XTR7_CallcentermaskeCY.ew_Get("showmaster");

            if (sMasterTblVar != "") {

                // The five branches share one shape; the key is copied to AGCall.AGCallCustomer
                // and saved as its SessionValue only when numeric, and that SessionValue is what
                // pins the customer field in the search row.
                if (sMasterTblVar == "AGOKKunden") {

                    bValidMaster = true;

                    sDbMasterFilter = AGCall.SqlMasterFilter_AGOKKunden;

                    sDbDetailFilter = AGCall.SqlDetailFilter_AGOKKunden;

                    if (XTR7_CallcentermaskeCY.ew_Get("CustomersID") != "") {

                        AGOKKunden.CustomersID.QueryStringValue = XTR7_CallcentermaskeCY.ew_Get("CustomersID");

                        AGCall.AGCallCustomer.QueryStringValue = AGOKKunden.CustomersID.QueryStringValue;


                        // IsNumeric decides validity; with a non-numeric key the placeholders are
                        // still filled into the filter fields, but those are then not copied to
                        // AGCall.
                        if (!Information.IsNumeric(AGOKKunden.CustomersID.QueryStringValue))

                            bValidMaster = false;
                        else
                            AGCall.AGCallCustomer.SessionValue = AGCall.AGCallCustomer.QueryStringValue;

                        sDbMasterFilter = sDbMasterFilter.Replace("@CustomersID@", XTR7_CallcentermaskeCY.ew_AdjustSql(AGOKKunden.CustomersID.QueryStringValue));

                        sDbDetailFilter = sDbDetailFilter.Replace("@AGCallCustomer@", XTR7_CallcentermaskeCY.ew_AdjustSql(AGOKKunden.CustomersID.QueryStringValue));

                    } else {

                        bValidMaster = false;

                    }

                }

                // Same steps for NeueVorlagen.
                if (sMasterTblVar == "NeueVorlagen") {

                    bValidMaster = true;

                    sDbMasterFilter = AGCall.SqlMasterFilter_NeueVorlagen;

                    sDbDetailFilter = AGCall.SqlDetailFilter_NeueVorlagen;

                    if (XTR7_CallcentermaskeCY.ew_Get("CustomersID") != "") {

                        NeueVorlagen.CustomersID.QueryStringValue = XTR7_CallcentermaskeCY.ew_Get("CustomersID");

                        AGCall.AGCallCustomer.QueryStringValue = NeueVorlagen.CustomersID.QueryStringValue;

                        if (!Information.IsNumeric(NeueVorlagen.CustomersID.QueryStringValue))

                            bValidMaster = false;
                        else
                            AGCall.AGCallCustomer.SessionValue = AGCall.AGCallCustomer.QueryStringValue;

                        sDbMasterFilter = sDbMasterFilter.Replace("@CustomersID@", XTR7_CallcentermaskeCY.ew_AdjustSql(NeueVorlagen.CustomersID.QueryStringValue));

                        sDbDetailFilter = sDbDetailFilter.Replace("@AGCallCustomer@", XTR7_CallcentermaskeCY.ew_AdjustSql(NeueVorlagen.CustomersID.QueryStringValue));

                    } else {

                        bValidMaster = false;

                    }

                }

                // Same steps for QualityVorlagen.
                if (sMasterTblVar == "QualityVorlagen") {

                    bValidMaster = true;

                    sDbMasterFilter = AGCall.SqlMasterFilter_QualityVorlagen;

                    sDbDetailFilter = AGCall.SqlDetailFilter_QualityVorlagen;

                    if (XTR7_CallcentermaskeCY.ew_Get("CustomersID") != "") {

                        QualityVorlagen.CustomersID.QueryStringValue = XTR7_CallcentermaskeCY.ew_Get("CustomersID");

                        AGCall.AGCallCustomer.QueryStringValue = QualityVorlagen.CustomersID.QueryStringValue;

                        if (!Information.IsNumeric(QualityVorlagen.CustomersID.QueryStringValue))

                            bValidMaster = false;
                        else
                            AGCall.AGCallCustomer.SessionValue = AGCall.AGCallCustomer.QueryStringValue;

                        sDbMasterFilter = sDbMasterFilter.Replace("@CustomersID@", XTR7_CallcentermaskeCY.ew_AdjustSql(QualityVorlagen.CustomersID.QueryStringValue));

                        sDbDetailFilter = sDbDetailFilter.Replace("@AGCallCustomer@", XTR7_CallcentermaskeCY.ew_AdjustSql(QualityVorlagen.CustomersID.QueryStringValue));

                    } else {

                        bValidMaster = false;

                    }

                }

                // Same steps for QualityCall.
                if (sMasterTblVar == "QualityCall") {

                    bValidMaster = true;

                    sDbMasterFilter = AGCall.SqlMasterFilter_QualityCall;

                    sDbDetailFilter = AGCall.SqlDetailFilter_QualityCall;

                    if (XTR7_CallcentermaskeCY.ew_Get("CustomersID") != "") {

                        QualityCall.CustomersID.QueryStringValue = XTR7_CallcentermaskeCY.ew_Get("CustomersID");

                        AGCall.AGCallCustomer.QueryStringValue = QualityCall.CustomersID.QueryStringValue;

                        if (!Information.IsNumeric(QualityCall.CustomersID.QueryStringValue))

                            bValidMaster = false;
                        else
                            AGCall.AGCallCustomer.SessionValue = AGCall.AGCallCustomer.QueryStringValue;

                        sDbMasterFilter = sDbMasterFilter.Replace("@CustomersID@", XTR7_CallcentermaskeCY.ew_AdjustSql(QualityCall.CustomersID.QueryStringValue));

                        sDbDetailFilter = sDbDetailFilter.Replace("@AGCallCustomer@", XTR7_CallcentermaskeCY.ew_AdjustSql(QualityCall.CustomersID.QueryStringValue));

                    } else {

                        bValidMaster = false;

                    }

                }

                // Same steps for Customers.
                if (sMasterTblVar == "Customers") {

                    bValidMaster = true;

                    sDbMasterFilter = AGCall.SqlMasterFilter_Customers;

                    sDbDetailFilter = AGCall.SqlDetailFilter_Customers;

                    if (XTR7_CallcentermaskeCY.ew_Get("CustomersID") != "") {

                        Customers.CustomersID.QueryStringValue = XTR7_CallcentermaskeCY.ew_Get("CustomersID");

                        AGCall.AGCallCustomer.QueryStringValue = Customers.CustomersID.QueryStringValue;

                        if (!Information.IsNumeric(Customers.CustomersID.QueryStringValue))

                            bValidMaster = false;
                        else
                            AGCall.AGCallCustomer.SessionValue = AGCall.AGCallCustomer.QueryStringValue;

                        sDbMasterFilter = sDbMasterFilter.Replace("@CustomersID@", XTR7_CallcentermaskeCY.ew_AdjustSql(Customers.CustomersID.QueryStringValue));

                        sDbDetailFilter = sDbDetailFilter.Replace("@AGCallCustomer@", XTR7_CallcentermaskeCY.ew_AdjustSql(Customers.CustomersID.QueryStringValue));

                    } else {

                        bValidMaster = false;

                    }

                }

            }

            // Only a valid link is saved: the master table name and both filters are stored on
            // AGCall, and the list restarts at record 1 because the old position belongs to
            // another parent's rows.
            if (bValidMaster) {

                // Save current master table

                AGCall.CurrentMasterTable = sMasterTblVar;



                // Reset start record counter (new master key)

                lStartRec = 1;

                AGCall.StartRecordNumber = lStartRec;

                AGCall.MasterFilter = sDbMasterFilter; // Set up master filter

                AGCall.DetailFilter = sDbDetailFilter; // Set up detail filter



                // Clear previous master key from Session

                if (sMasterTblVar != "AGOKKunden" && AGCall.AGCallCustomer.QueryStringValue == "") AGCall.AGCallCustomer.SessionValue = "";

                if (sMasterTblVar != "NeueVorlagen" && AGCall.AGCallCustomer.QueryStringValue == "") AGCall.AGCallCustomer.SessionValue = "";

                if (sMasterTblVar != "QualityVorlagen" && AGCall.AGCallCustomer.QueryStringValue == "") AGCall.AGCallCustomer.SessionValue = "";

                if (sMasterTblVar != "QualityCall" && AGCall.AGCallCustomer.QueryStringValue == "") AGCall.AGCallCustomer.SessionValue = "";

                if (sMasterTblVar != "Customers" && AGCall.AGCallCustomer.QueryStringValue == "") AGCall.AGCallCustomer.SessionValue = "";

            }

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

}
