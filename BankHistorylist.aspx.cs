/*
 * Serves a paged, searchable list of bank-history records. The ASP.NET page's Page_Load creates a
 * cBankHistory_list helper, runs its Page_Init and then its Page_Main, and its Page_Unload
 * disposes that helper. Page_Init loads the user profile, runs the login and permission checks and
 * reads the export mode. Page_Main merges query-string search values, search values restored from
 * the table object and the permission filter into one WHERE string, which it stores in
 * BankHistory.SessionWhere; page size, sort order and start record are also kept through
 * BankHistory properties. LoadRecordset, SetUpStartRec and RenderRow are not called from
 * Page_Main: they run the list query, move the start record onto a page boundary and turn raw
 * column values into display values. Page_Terminate releases the connection and table objects and
 * can redirect; it is reached from the failed security checks and from Dispose.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using Microsoft.VisualBasic;

public partial class BankHistorylist : XTR7_CallcentermaskeCY
{
    /// <summary>
    /// The helper that does all list processing for this request. It stays null until Page_Load
    /// creates it, which is why Page_Unload checks for null before disposing it.
    /// </summary>
    public cBankHistory_list BankHistory_list;

    //
    // Page Load
    //
    protected void Page_Load(object sender, EventArgs e)
    {
        // Must be created before anything else, because Page_Init, Page_Main and Page_Unload all
        // go through this instance. Passing this makes the page the helper's parent, and the
        // helper's BankHistory, Callcenters and Admins properties read and write the parent's
        // fields.
        BankHistory_list = new cBankHistory_list(this);

        // Page init processing
        BankHistory_list.Page_Init();

        // Page main processing
        Response.Buffer = true;
        // Set after Page_Init, so these settings apply only when Page_Init did not already
        // redirect. Page_Terminate redirects with Response.Redirect(url), and that overload ends
        // the response by default.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Page_Main only prepares state: page size, sort order, search and filter strings. It
        // writes no rows itself.
        BankHistory_list.Page_Main();
    }

    /// <summary>
    /// Runs at the end of the request. The null check covers a request in which Page_Load never
    /// reached the construction of the helper. Dispose goes through Page_Terminate with an empty
    /// URL, so it only releases objects and never redirects.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e)
    {
        if (BankHistory_list != null)
            BankHistory_list.Dispose();
    }

    /// <summary>
    /// Nested helper that holds the page logic. It implements IDisposable so that the outer page
    /// can release the connection and the three table objects it opens.
    /// </summary>
    public class cBankHistory_list : XTR7Page, IDisposable
    {

        #region "Page class"

        // Handle Broadcast Message
        public string DebugMsg
        {
            // The getter wraps a non-empty debug text in a paragraph and returns an empty text
            // unchanged, so an empty string never produces an empty <p></p>.
            get
            {
                return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
            }

            set
            {
                // Setting appends instead of replacing. Setting "a" and then "b" stores "a<br
                // />b", and the getter then returns "<p>a<br />b</p>".
                if (m_DebugMsg != "")
                {
                    m_DebugMsg = m_DebugMsg + "<br />" + value;
                }
                else
                {
                    m_DebugMsg = value;
                }
            }
        }

        // Message
        public string Message
        {
            get
            {
                // The message lives under one session key, so a message set on one request stays
                // until ShowMessage clears it. Convert.ToString turns a missing (null) entry into
                // an empty string.
                return Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]);
            }

            set
            {
                // A new value is appended only when it differs from the whole stored text, so
                // setting the same text twice does not duplicate it. With "x" stored, setting "x"
                // leaves "x", while setting "y" gives "x<br>y".
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]))
                {
                    if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], value))
                    { // Append message
                        XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = ((XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] + "<br>") + value);
                    }
                }
                else
                {
                    XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }

        // Show Message
        public void ShowMessage()
        {
            // The stored message goes first through the Message_Showing hook, which may change the
            // text; here that hook is empty. The session key is then cleared whether or not
            // anything was written, so each message is shown once.
            string sMessage = Message;
            Message_Showing(ref sMessage);
            if (sMessage != "")
            {
                // Nothing is written for an empty message, so a page without a pending message
                // outputs no empty span.
                XTR7_CallcentermaskeCY.ew_Write((("<p><span class=\"ewMessage\">" + sMessage) + "</span></p>"));
            }
            // Clear message in Session
            XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = "";
        }

        public string PageUrl
        {
            get
            {
                // The result always ends in "?" or "&", so the constructor can append "export=…"
                // or "a=…" directly. For a current page P and table variable T with tokens
                // enabled, the result is "P?t=T&".
                string PageUrl = XTR7_CallcentermaskeCY.ew_CurrentPage() + "?";
                if (BankHistory.UseTokenInUrl)
                    PageUrl += "t=" + BankHistory.TableVar + "&";
                return PageUrl;
            }
        }

        public bool IsPageRequest()
        {
            // With URL tokens on, the request belongs to this page only when its "t" value equals
            // BankHistory.TableVar. The query-string value is checked after the form value, so it
            // wins when both are present. With tokens off, every request counts as a page request.
            if (BankHistory.UseTokenInUrl)
            {
                bool boPageRequest = false;
                if (ObjForm != null)
                    boPageRequest = BankHistory.TableVar == ObjForm.GetValue("t");
                if (XTR7_CallcentermaskeCY.ew_Get("t") != "")
                    boPageRequest = BankHistory.TableVar == XTR7_CallcentermaskeCY.ew_Get("t");
                return boPageRequest;
            }
            return true;
        }

        public new BankHistorylist AspNetPage
        {
            get
            {
                // Casts the parent stored by the constructor. The constructor accepts any
                // XTR7_CallcentermaskeCY, but this cast throws InvalidCastException unless the
                // parent really is a BankHistorylist.
                return (BankHistorylist)m_ParentPage;
            }
        }

        /// <summary>
        /// These three properties hide the base members and forward to ParentPage. The table
        /// objects are therefore stored on the parent page, and the helper and the page share the
        /// same instances.
        /// </summary>
        public new cBankHistory BankHistory { get { return ParentPage.BankHistory; } set { ParentPage.BankHistory = value; } }

        public new cCallcenters Callcenters { get { return ParentPage.Callcenters; } set { ParentPage.Callcenters = value; } }

        public new cAdmins Admins { get { return ParentPage.Admins; } set { ParentPage.Admins = value; } }

        //
        // Page class constructor
        //
        public cBankHistory_list(XTR7_CallcentermaskeCY APage)
        {

            // Initialize
            m_ParentPage = APage;
            // m_Page points at the helper itself, while m_ParentPage keeps the ASP.NET page. Both
            // are set before the table objects are built, because those objects receive this.
            m_Page = this;
            m_PageID = "list"; // Page ID
            m_PageObjName = "BankHistory_list"; // Page object name
            m_PageObjTypeName = "cBankHistory_list"; // Page object type name

            // Language object
            this.Language = new cLanguage(this);

            // Table object (BankHistory)
            m_TableName = "BankHistory";
            // Must come before the export URLs. PageUrl reads BankHistory.UseTokenInUrl and
            // BankHistory.TableVar, and AddUrl is copied from BankHistory.AddUrl, so any
            // reordering would dereference a table object that does not exist yet.
            this.BankHistory = new cBankHistory(this);

            // Table object (Callcenters)
            this.Callcenters = new cCallcenters(this);

            // Table object (Admins)
            this.Admins = new cAdmins(this);

            // Export options
            this.ExportPrintUrl = PageUrl + "export=print";
            // PageUrl is recomputed on each access, so all export URLs share the same prefix and
            // differ only in the export value.
            this.ExportExcelUrl = PageUrl + "export=excel";
            this.ExportWordUrl = PageUrl + "export=word";
            this.ExportHtmlUrl = PageUrl + "export=html";
            this.ExportXmlUrl = PageUrl + "export=xml";
            this.ExportCsvUrl = PageUrl + "export=csv";

            // Add
            this.AddUrl = BankHistory.AddUrl;

            // Inline Add
            this.InlineAddUrl = PageUrl + "a=add";

            // Grid Add
            this.GridAddUrl = PageUrl + "a=gridadd";

            // Grid Edit
            this.GridEditUrl = PageUrl + "a=gridedit";

            // Multi Delete
            this.MultiDeleteUrl = "BankHistorydelete.aspx";

            // Multi Update
            this.MultiUpdateUrl = "BankHistoryupdate.aspx";

            // Connect to database
            Conn = new cConnection();

            // Only the container is created here. SetupListOptions fills or hides it during
            // Page_Main, and RenderListOptions loads its defaults per row.
            ListOptions = new cListOptions();
        }

        /// <summary>
        /// Action URLs start empty. AddUrl, the export URLs and the grid and multi URLs are set in
        /// the constructor; ViewUrl, EditUrl, CopyUrl, DeleteUrl and the inline URLs are copied
        /// from the table object in each RenderRow call.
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

        /// <summary>
        /// Backing store for DebugMsg. It starts empty so that the getter's empty check works on
        /// the first append.
        /// </summary>
        protected string m_DebugMsg = "";

        /// <summary>
        /// The scratch fields below are shared by every lookup in RenderRow and are overwritten for
        /// each field. A lookup must finish, and close its temporary reader, before the next lookup
        /// reuses them.
        /// </summary>
        private ArrayList RsWrk; // Recordset

        private DbDataReader drWrk; // DataReader

        private string sSqlWrk = ""; // SQL variable

        private string sWhereWrk = ""; // Where clause variable

        private string sFilterWrk = ""; // Filter variable

        private string[] arwrk = new string[] { }; // Array variable

        private ArrayList alwrk; // ArrayList variable

        private OrderedDictionary odwrk; // OrderedDictionary variable

        private string[] armultiwrk = new string[] { }; // Multiple select

        /// <summary>
        /// Page size. -1 means "all" (set for RecPerPage=all), and 0 makes SetUpStartRec return at
        /// once, because it divides by this value.
        /// </summary>
        public int lDisplayRecs; // Number of display records

        /// <summary>
        /// One-based index of the first record on the current page. Its lasting copy is
        /// BankHistory.StartRecordNumber.
        /// </summary>
        public int lStartRec; // Start record

        public int lStopRec; // Stop record

        /// <summary>
        /// -1 means "not counted yet". LoadRecordset sets it from a count query or by reading the
        /// rows, and SetUpStartRec needs it to clamp the start record.
        /// </summary>
        public int lTotalRecs; // Total records

        public int lRecRange; // Record range

        /// <summary>
        /// Combined search condition built in Page_Main. When a request brings no new criteria, it
        /// is reloaded from BankHistory.SearchWhere.
        /// </summary>
        public string sSrchWhere; // Search where clause

        public int lRecCnt; // Record count

        public int lEditRowCnt; // Edit row count

        public int lRowCnt; // Row count

        public int lRowIndex; // Row index

        public int lRecPerRow; // Records per row

        public int lColCnt; // Column count

        public string sDbMasterFilter; // Master filter

        public string sDbDetailFilter; // Detail filter

        public bool bMasterRecordExists; // Master record exists

        public cListOptions ListOptions; // List options

        public string sMultiSelectKey; // Multi select key

        /// <summary>
        /// True when the query string carried none of the advanced-search keys. Page_Main then
        /// keeps the stored start record instead of jumping back to record 1.
        /// </summary>
        public bool RestoreSearch; // Restore search flag

        public int x_ewPriv; // Privilege

        public cNumericPager Pager; // Pager

        //
        // Page init
        //
        public void Page_Init()
        {

            // User profile
            UserProfile = new cUserProfile(this);
            // The profile is loaded from its serialized session value before the security checks,
            // because IsValidUser and SaveProfileToDatabase below work on it.
            UserProfile.LoadProfile(Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"]));

            // Security
            Security = new cAdvancedSecurity(this);
            // Page_Terminate redirects through Response.Redirect, which ends the response by
            // default, so the later checks run only when no redirect happened.
            if (Security.IsPasswordExpired())
                Page_Terminate("changepwd.aspx");
            // An automatic login is tried only when no session login exists, and the check is
            // repeated right after it so that a successful auto login goes on normally.
            if (!Security.IsLoggedIn())
                Security.AutoLogin();
            if (!Security.IsLoggedIn())
            {
                // Records the current URL and then sends the user to the login page.
                Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            // The user level for this table has to be loaded between the Loading and Loaded hooks
            // and before CanList is read. Without it, the permission check below would use an
            // unset level.
            Security.TablePermission_Loading();
            Security.LoadCurrentUserLevel(TableName);
            Security.TablePermission_Loaded();
            // A logged-in user without list permission is also sent to the login page, after the
            // current URL is saved in the same way.
            if (!Security.CanList)
            {
                Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            // The user ID is loaded only for a logged-in user; the two hooks run around this step
            // either way.
            Security.UserID_Loading();
            if (Security.IsLoggedIn())
                Security.LoadUserID();
            Security.UserID_Loaded();

            // Validate user profile
            if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID))
            {
                // For users who are not system administrators, the validated profile is written
                // back to the database under the current user name. System administrators are
                // skipped.
                if (!Security.IsSysAdmin())
                    UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
            }
            else
            {
                // A corrupted profile only writes a warning phrase into the response; page
                // processing continues.
                HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
            }

            // Get export parameters
            if (XTR7_CallcentermaskeCY.ew_Get("export") != "")
            {
                // Export mode comes first from the query-string "export" value and otherwise from
                // the posted "exporttype" value.
                BankHistory.Export = XTR7_CallcentermaskeCY.ew_Get("export");
            }
            else if (XTR7_CallcentermaskeCY.ew_Post("exporttype") != "")
            {
                BankHistory.Export = XTR7_CallcentermaskeCY.ew_Post("exporttype");
            }
            else
            {
                // Only when no export was requested is the current URL remembered as the return
                // target for a later export.
                BankHistory.ExportReturnUrl = XTR7_CallcentermaskeCY.ew_CurrentUrl();
            }
            // Copied to the parent page because the page header reads gsExport and gsExportFile.
            ParentPage.gsExport = BankHistory.Export; // Get export parameter, used in header
            ParentPage.gsExportFile = BankHistory.TableVar; // Get export file, used in header

            // Global page loading event
            ParentPage.Page_Loading();

            // Page load event
            Page_Load();
        }

        //
        // Page main
        //
        public void Page_Main()
        {

            // Setup global variables
            lDisplayRecs = 20;
            // These defaults are in place before anything reads them. lDisplayRecs is replaced
            // again further down, from BankHistory.RecordsPerPage.
            lRecRange = 10;
            lRecCnt = 0;

            // Search filters
            string sSrchAdvanced = ""; // Advanced search filter
            string sFilter = "";
            // Each filter string starts empty, so the "non-empty" checks below decide whether to
            // combine or to replace.
            sSrchWhere = ""; // Search where clause
            sDbMasterFilter = ""; // Init master filter
            sDbDetailFilter = ""; // Init detail filter

            // Check if this page is requested
            if (IsPageRequest())
            {

                // Set up records per page
                SetUpDisplayRecs();

                // Handle reset command
                ResetCmd();

                // Set up list options
                SetupListOptions();

                // Get search criteria for advanced search
                LoadSearchValues(); // Get search values

                // Check if valid search parameter
                if (!ValidateSearch())
                { // Invalid search parameter
                    // Sets the message through the Message setter, so the search error is appended
                    // to any message already pending.
                    Message = ParentPage.gsSearchError;
                }

                // Restore list search parms
                RestoreSearchParms();

                // Call recordset SearchValidated event
                BankHistory.Recordset_SearchValidated();

                // Set up sorting order
                SetUpSortOrder();

                // Get search criteria for advanced search
                if (ParentPage.gsSearchError == "")
                    sSrchAdvanced = AdvancedSearchWhere();

                // Restore sorting order
                SetUpSortOrder();
            }

            // Set up display records
            if (BankHistory.RecordsPerPage == -1 || BankHistory.RecordsPerPage > 0)
            {
                // Accepts the stored value only if it is -1 (all) or positive; anything else falls
                // back to 20. If RecPerPage=0 stored 0, this branch is skipped and 20 is used.
                lDisplayRecs = BankHistory.RecordsPerPage; // Restore from Session
            }
            else
            {
                lDisplayRecs = 20; // Load default
            }

            // Get sort
            LoadSortOrder();

            // Process advanced search
            if (sSrchAdvanced != "")
            {
                // Joins the two conditions in brackets. With sSrchWhere "A" and sSrchAdvanced "B",
                // the result is "(A) AND (B)"; with sSrchWhere empty, the result is just "B".
                if (sSrchWhere != "")
                {
                    sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchAdvanced + ")";
                }
                else
                {
                    sSrchWhere = sSrchAdvanced;
                }
            }

            // Process filter list
            if (sFilter != "")
            {
                // Joins the same way as the advanced-search step above, so each part keeps its own
                // brackets when several are combined.
                if (sSrchWhere != "")
                {
                    sSrchWhere = "(" + sSrchWhere + ") AND (" + sFilter + ")";
                }
                else
                {
                    sSrchWhere = sFilter;
                }
            }

            // Call Recordset Searching event
            BankHistory.Recordset_Searching(ref sSrchWhere);

            // Save search criteria
            if (sSrchWhere != "")
            {
                // A non-empty condition with no advanced part comes from the Recordset_Searching
                // hook. In that case the stored advanced-search values are cleared, so the search
                // form does not show criteria that did not build this filter.
                if (sSrchAdvanced == "")
                { // Clear advanced search parameters
                    ResetAdvancedSearchParms();
                }
                // Saved so that later requests without criteria can reuse it in the else branch.
                BankHistory.SearchWhere = sSrchWhere; // Save to Session
                                                      // Reset start record counter (new search)
                if (!RestoreSearch)
                {
                    // A search taken from the query string starts again at record 1; a restored
                    // search keeps the stored page.
                    lStartRec = 1;
                    BankHistory.StartRecordNumber = lStartRec;
                }
            }
            else
            {
                // No criteria in this request: the previous request's condition is reused, so the
                // list stays filtered while the user moves between pages.
                sSrchWhere = BankHistory.SearchWhere;
            }

            // Build filter
            string sFilterList = "";
            // "(0=1)" matches no rows, and it still matches none after being joined with other
            // conditions by AND. A user without list permission therefore gets an empty list.
            if (!Security.CanList)
                sFilterList = "(0=1)"; // Filter all records
            if (sDbDetailFilter != "")
            {
                // Same bracket-and-AND pattern as above. With "(0=1)" and detail filter "D", the
                // result is "((0=1)) AND (D)".
                if (sFilterList != "")
                    sFilterList = "(" + sFilterList + ") AND (" + sDbDetailFilter + ")";
                else
                    sFilterList = sDbDetailFilter;
            }
            if (sSrchWhere != "")
            {
                // The search condition is added last. With no permission filter and no detail
                // filter, sFilterList is simply sSrchWhere.
                if (sFilterList != "")
                    sFilterList = "(" + sFilterList + ") AND (" + sSrchWhere + ")";
                else
                    sFilterList = sSrchWhere;
            }

            // Save current filter
            BankHistory.SessionWhere = sFilterList;
            // The final filter is stored as SessionWhere, while CurrentFilter is emptied.
            // LoadRecordset passes CurrentFilter to the Recordset_Selecting hook, so the hook
            // starts from an empty filter.
            BankHistory.CurrentFilter = "";
        }

        //
        // Set up Records per page
        //
        public void SetUpDisplayRecs()
        {
            // Only a RecPerPage query value changes the page size; without it, the stored size is
            // used in Page_Main.
            string sWrk = XTR7_CallcentermaskeCY.ew_Get("RecPerPage");
            if (sWrk != "")
            {
                // Numeric text is tested with the VB Information.IsNumeric function. "50" gives
                // 50; "-5" is numeric too and is stored, but Page_Main then falls back to 20
                // because -5 is neither -1 nor positive.
                if (Information.IsNumeric(sWrk))
                {
                    lDisplayRecs = XTR7_CallcentermaskeCY.ew_ConvertToInt(sWrk);
                }
                else
                {
                    // Non-numeric values are compared with "all" through ew_SameText. "all" gives
                    // -1 (show all records); any other text, such as "abc", gives the default 20.
                    if (XTR7_CallcentermaskeCY.ew_SameText(sWrk, "all"))
                    { // Display all records
                        lDisplayRecs = -1;
                    }
                    else
                    {
                        lDisplayRecs = 20; // Non-numeric, load default
                    }
                }
                // The chosen size is stored, and the list restarts at record 1, because the old
                // start record may not sit on a page boundary of the new size.
                BankHistory.RecordsPerPage = lDisplayRecs; // Save to Session
                lStartRec = 1;
                BankHistory.StartRecordNumber = lStartRec;
            }
        }

        // Advanced search WHERE clause based on QueryString
        private string AdvancedSearchWhere()
        {
            // Without search permission no condition is built, and Page_Main falls back to the
            // stored SearchWhere.
            if (!Security.CanSearch)
                return ""; // Search not allowed
            string sWhere = "";
            // Each call appends that field's condition to sWhere through ew_AddFilter, so the
            // fields are combined by it. Only the Product field is passed MultiValue true.
            BuildSearchSql(ref sWhere, BankHistory.BankHistoryCallcenter, false);
            BuildSearchSql(ref sWhere, BankHistory.BankHistoryBank, false);
            BuildSearchSql(ref sWhere, BankHistory.BankHistoryStatus, false);
            BuildSearchSql(ref sWhere, BankHistory.BankHistoryCallType, false);
            BuildSearchSql(ref sWhere, BankHistory.BankHistoryAGDate, false);
            BuildSearchSql(ref sWhere, BankHistory.BankHistoryEndDate, false);
            BuildSearchSql(ref sWhere, BankHistory.BankHistoryReason, false);
            BuildSearchSql(ref sWhere, BankHistory.BankHistoryProduct, true);
            BuildSearchSql(ref sWhere, BankHistory.BankHistoryCampaign, false);
            BuildSearchSql(ref sWhere, BankHistory.BankHistoryAgent, false);
            BuildSearchSql(ref sWhere, BankHistory.BankHistoryCustomer, false);

            // Set up search parm
            if (sWhere != "")
            {
                // The current search values are written back only when at least one field produced
                // a condition. A later request without query criteria can then restore them in
                // RestoreSearchParms.
                SetSearchParm(BankHistory.BankHistoryCallcenter);
                SetSearchParm(BankHistory.BankHistoryBank);
                SetSearchParm(BankHistory.BankHistoryStatus);
                SetSearchParm(BankHistory.BankHistoryCallType);
                SetSearchParm(BankHistory.BankHistoryAGDate);
                SetSearchParm(BankHistory.BankHistoryEndDate);
                SetSearchParm(BankHistory.BankHistoryReason);
                SetSearchParm(BankHistory.BankHistoryProduct);
                SetSearchParm(BankHistory.BankHistoryCampaign);
                SetSearchParm(BankHistory.BankHistoryAgent);
                SetSearchParm(BankHistory.BankHistoryCustomer);
            }
            return sWhere;
        }

        //
        // Build search SQL
        //
        public void BuildSearchSql(ref string Where, XTR7_CallcentermaskeCY.cField Fld, bool MultiValue)
        {
            // Drops the first two characters of FldVar. If FldVar were "x_BankHistoryBank",
            // FldParm would be "BankHistoryBank", which matches the keys used in
            // ResetAdvancedSearchParms.
            string FldParm = Fld.FldVar.Substring(2);
            string FldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue);
            string FldOpr = Fld.AdvancedSearch.SearchOperator;
            string FldCond = Fld.AdvancedSearch.SearchCondition;
            string FldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2);
            string FldOpr2 = Fld.AdvancedSearch.SearchOperator2;
            string sSql = "";
            // SearchOperator and SearchOperator2 must not be null, since Trim is called on them. A
            // blank operator becomes "=", and operators are uppercased, so "like" and "LIKE"
            // compare the same.
            FldOpr = FldOpr.Trim().ToUpper();
            if (FldOpr == "")
                FldOpr = "=";
            FldOpr2 = FldOpr2.Trim().ToUpper();
            if (FldOpr2 == "")
                FldOpr2 = "=";
            // Multi-value matching is kept only for LIKE. A second operator other than LIKE turns
            // it off only when a second value is present. For example, Product with a blank
            // operator becomes "=" and goes down the single-value path.
            if (FldOpr != "LIKE")
                MultiValue = false; // Invalid operator for multi value
            if (FldOpr2 != "LIKE" && FldVal2 != "")
                MultiValue = false; // Invalid operator for multi value
            if (MultiValue)
            {
                // The second value is used only when a condition (the joining word) is also given.
                // Without a condition, sSql2 stays empty and only the first value counts.
                string sSql1 = (FldVal != "") ? XTR7_CallcentermaskeCY.ew_GetMultiSearchSql(ref Fld, FldVal) : ""; // Field value 1
                string sSql2 = (FldVal2 != "" && FldCond != "") ? XTR7_CallcentermaskeCY.ew_GetMultiSearchSql(ref Fld, FldVal2) : ""; // Field value 2
                sSql = sSql1;
                if (sSql2 != "")
                {
                    if (sSql != "")
                    {
                        // With both parts present and FldCond "OR", the result is "(S1) OR (S2)".
                        // If only the second part exists, it is used alone.
                        sSql = "(" + sSql + ") " + FldCond + " (" + sSql2 + ")";
                    }
                    else
                    {
                        sSql = sSql2;
                    }
                }
            }
            else
            {
                // Both values are converted by field type before the SQL is built. Empty values
                // pass through unchanged, which leaves it to ew_GetSearchSql to decide whether an
                // empty value adds a condition.
                FldVal = ConvertSearchValue(ref Fld, FldVal);
                FldVal2 = ConvertSearchValue(ref Fld, FldVal2);
                sSql = XTR7_CallcentermaskeCY.ew_GetSearchSql(ref Fld, FldVal, FldOpr, FldCond, FldVal2, FldOpr2);
            }
            // Appends this field's condition to the shared Where string, which AdvancedSearchWhere
            // passes to each field in turn.
            XTR7_CallcentermaskeCY.ew_AddFilter(ref Where, sSql);
        }

        // Set up search parm
        public void SetSearchParm(XTR7_CallcentermaskeCY.cField Fld)
        {
            string FldParm = Fld.FldVar.Substring(2);
            // Five keys per field, with the prefixes x_, z_, v_, y_ and w_, hold value, operator,
            // condition, second value and second operator. GetSearchParm reads back the same keys.
            BankHistory.SetAdvancedSearch("x_" + FldParm, Fld.AdvancedSearch.SearchValue);
            BankHistory.SetAdvancedSearch("z_" + FldParm, Fld.AdvancedSearch.SearchOperator);
            BankHistory.SetAdvancedSearch("v_" + FldParm, Fld.AdvancedSearch.SearchCondition);
            BankHistory.SetAdvancedSearch("y_" + FldParm, Fld.AdvancedSearch.SearchValue2);
            BankHistory.SetAdvancedSearch("w_" + FldParm, Fld.AdvancedSearch.SearchOperator2);
        }

        // Get search parm
        public void GetSearchParm(XTR7_CallcentermaskeCY.cField Fld)
        {
            string FldParm = Fld.FldVar.Substring(2);
            // The exact inverse of SetSearchParm: it reloads all five parts from the same prefixed
            // keys into the field's AdvancedSearch.
            Fld.AdvancedSearch.SearchValue = BankHistory.GetAdvancedSearch("x_" + FldParm);
            Fld.AdvancedSearch.SearchOperator = BankHistory.GetAdvancedSearch("z_" + FldParm);
            Fld.AdvancedSearch.SearchCondition = BankHistory.GetAdvancedSearch("v_" + FldParm);
            Fld.AdvancedSearch.SearchValue2 = BankHistory.GetAdvancedSearch("y_" + FldParm);
            Fld.AdvancedSearch.SearchOperator2 = BankHistory.GetAdvancedSearch("w_" + FldParm);
        }

        // Convert search value
        public string ConvertSearchValue(ref XTR7_CallcentermaskeCY.cField Fld, string FldVal)
        {
            // For a boolean field, any non-empty value other than exactly "1" becomes "0". For
            // example, "true" gives "0".
            if (Fld.FldDataType == XTR7_CallcentermaskeCY.EW_DATATYPE_BOOLEAN)
            {
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal))
                {
                    FldVal = (FldVal == "1") ? "1" : "0";
                }
            }
            else if (Fld.FldDataType == XTR7_CallcentermaskeCY.EW_DATATYPE_DATE)
            {
                // For a date field, a non-empty value is unformatted with the field's own
                // FldDateTimeFormat before it reaches the SQL builder.
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal))
                    FldVal = XTR7_CallcentermaskeCY.ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
            }
            // Returns the converted value; Fld is passed by ref but is not reassigned here.
            return FldVal;
        }

        // Clear all search parameters
        public void ResetSearchParms()
        {

            // Clear search WHERE clause
            sSrchWhere = "";
            // Clears both the working condition and its stored copy, so the next request does not
            // restore the old search.
            BankHistory.SearchWhere = sSrchWhere;

            // Clear advanced search parameters
            ResetAdvancedSearchParms();
        }

        // Clear all advanced search parameters
        public void ResetAdvancedSearchParms()
        {
            // Only the value keys (x_, plus y_ for the AGDate range) are cleared. The z_, v_ and
            // w_ operator and condition keys are not touched here.
            BankHistory.SetAdvancedSearch("x_BankHistoryCallcenter", "");
            BankHistory.SetAdvancedSearch("x_BankHistoryBank", "");
            BankHistory.SetAdvancedSearch("x_BankHistoryStatus", "");
            BankHistory.SetAdvancedSearch("x_BankHistoryCallType", "");
            BankHistory.SetAdvancedSearch("x_BankHistoryAGDate", "");
            BankHistory.SetAdvancedSearch("y_BankHistoryAGDate", "");
            BankHistory.SetAdvancedSearch("x_BankHistoryEndDate", "");
            BankHistory.SetAdvancedSearch("x_BankHistoryReason", "");
            BankHistory.SetAdvancedSearch("x_BankHistoryProduct", "");
            BankHistory.SetAdvancedSearch("x_BankHistoryCampaign", "");
            BankHistory.SetAdvancedSearch("x_BankHistoryAgent", "");
            BankHistory.SetAdvancedSearch("x_BankHistoryCustomer", "");
        }

        // Restore all search parameters
        public void RestoreSearchParms()
        {
            // This local shadows the RestoreSearch field and is copied into it at the end. Any x_
            // key, or y_BankHistoryAGDate, present in the query string marks the request as a new
            // search.
            bool RestoreSearch = true;

            // Check for search criteria in QueryString
            if (XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryCallcenter") != "")
                RestoreSearch = false;
            if (XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryBank") != "")
                RestoreSearch = false;
            if (XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryStatus") != "")
                RestoreSearch = false;
            if (XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryCallType") != "")
                RestoreSearch = false;
            if (XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryAGDate") != "")
                RestoreSearch = false;
            if (XTR7_CallcentermaskeCY.ew_Get("y_BankHistoryAGDate") != "")
                RestoreSearch = false;
            if (XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryEndDate") != "")
                RestoreSearch = false;
            if (XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryReason") != "")
                RestoreSearch = false;
            if (XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryProduct") != "")
                RestoreSearch = false;
            if (XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryCampaign") != "")
                RestoreSearch = false;
            if (XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryAgent") != "")
                RestoreSearch = false;
            if (XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryCustomer") != "")
                RestoreSearch = false;
            // Published to the field so that Page_Main can decide whether to reset the start
            // record.
            this.RestoreSearch = RestoreSearch;
            // Restoring overwrites what LoadSearchValues took from the query string. This happens
            // only when none of those keys were present, so no request value is lost.
            if (RestoreSearch)
            { 
                // Restore advanced search values
                GetSearchParm(BankHistory.BankHistoryCallcenter);
                GetSearchParm(BankHistory.BankHistoryBank);
                GetSearchParm(BankHistory.BankHistoryStatus);
                GetSearchParm(BankHistory.BankHistoryCallType);
                GetSearchParm(BankHistory.BankHistoryAGDate);
                GetSearchParm(BankHistory.BankHistoryEndDate);
                GetSearchParm(BankHistory.BankHistoryReason);
                GetSearchParm(BankHistory.BankHistoryProduct);
                GetSearchParm(BankHistory.BankHistoryCampaign);
                GetSearchParm(BankHistory.BankHistoryAgent);
                GetSearchParm(BankHistory.BankHistoryCustomer);
            }
        }

        // Set Up Sort parameters based on Sort Links clicked
        public void SetUpSortOrder()
        {

            // Check for an Order parameter
            if (XTR7_CallcentermaskeCY.ew_Get("order") != "")
            {
                // Order and order type come straight from the query string. Each field's
                // UpdateSort is then called, so the requested order can be applied to the matching
                // field.
                BankHistory.CurrentOrder = XTR7_CallcentermaskeCY.ew_Get("order");
                BankHistory.CurrentOrderType = XTR7_CallcentermaskeCY.ew_Get("ordertype");
                BankHistory.UpdateSort(BankHistory.BankHistoryCallcenter); // Callcenter
                BankHistory.UpdateSort(BankHistory.BankHistoryBank); // Bank
                BankHistory.UpdateSort(BankHistory.BankHistoryStatus); // Status
                BankHistory.UpdateSort(BankHistory.BankHistoryCallType); // CallType
                BankHistory.UpdateSort(BankHistory.BankHistoryAGDate); // AG-Date
                BankHistory.UpdateSort(BankHistory.BankHistoryEndDate); // End-Date
                BankHistory.UpdateSort(BankHistory.BankHistoryReason); // Reason
                BankHistory.UpdateSort(BankHistory.BankHistoryProduct); // Product
                BankHistory.UpdateSort(BankHistory.BankHistoryCampaign); // Campaign
                BankHistory.UpdateSort(BankHistory.BankHistoryAgent); // Agent
                BankHistory.UpdateSort(BankHistory.BankHistoryCustomer); // Customer
                BankHistory.UpdateSort(BankHistory.BankHistoryAdmin); // Admin
                // A new sort order moves the list back to its first record.
                BankHistory.StartRecordNumber = 1; // Reset start position
            }
        }

        // Load sort order parameters
        public void LoadSortOrder()
        {
            // Uses the ORDER BY stored earlier. When none is stored, the table's default
            // SqlOrderBy is used and saved, so later requests find it.
            string sOrderBy = BankHistory.SessionOrderBy; // Get ORDER BY from Session
            if (sOrderBy == "" && BankHistory.SqlOrderBy != "")
            {
                sOrderBy = BankHistory.SqlOrderBy;
                BankHistory.SessionOrderBy = sOrderBy; // Save to Session
            }
        }

        // Reset command
        // - cmd=reset (Reset search parameters)
        // - cmd=resetall (Reset search and sort parameters)
        // - cmd=resetsort (Reset sort parameters)
        public void ResetCmd()
        {

            // Check for reset commands
            if (XTR7_CallcentermaskeCY.ew_Get("cmd") != "")
            {
                // "reset" and "resetall" clear the search. Only the exact command "resetsort"
                // reaches the sort-clearing branch below.
                string sCmd = XTR7_CallcentermaskeCY.ew_Get("cmd");

                // Reset search criteria
                if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "reset") || XTR7_CallcentermaskeCY.ew_SameText(sCmd, "resetall"))
                {
                    ResetSearchParms();
                }

                // Reset sorting order
                if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "resetsort"))
                {
                    // Clears the stored ORDER BY and each listed field's Sort value, so no column
                    // keeps a sort marker.
                    string sOrderBy = "";
                    BankHistory.SessionOrderBy = sOrderBy; // Clear ORDER BY
                    BankHistory.BankHistoryCallcenter.Sort = "";
                    BankHistory.BankHistoryBank.Sort = "";
                    BankHistory.BankHistoryStatus.Sort = "";
                    BankHistory.BankHistoryCallType.Sort = "";
                    BankHistory.BankHistoryAGDate.Sort = "";
                    BankHistory.BankHistoryEndDate.Sort = "";
                    BankHistory.BankHistoryReason.Sort = "";
                    BankHistory.BankHistoryProduct.Sort = "";
                    BankHistory.BankHistoryCampaign.Sort = "";
                    BankHistory.BankHistoryAgent.Sort = "";
                    BankHistory.BankHistoryCustomer.Sort = "";
                    BankHistory.BankHistoryAdmin.Sort = "";
                }

                // Reset start position
                lStartRec = 1;
                BankHistory.StartRecordNumber = lStartRec;
            }
        }

        // Set up list options
        public void SetupListOptions()
        {

            // Call ListOptions_Load event
            ListOptions_Load();
            // When exporting, or in the gridadd or gridedit action, all row options are hidden,
            // because ListOptions_Load has already run.
            if (BankHistory.Export != "" || BankHistory.CurrentAction == "gridadd" || BankHistory.CurrentAction == "gridedit")
            {
                ListOptions.HideAllOptions();
            }
        }

        // Render list options
        public void RenderListOptions()
        {
            // Defaults are loaded first, then the extension method and the Rendered hook run, so
            // both can change what LoadDefault set.
            ListOptions.LoadDefault();
            RenderListOptionsExt();

            // Call ListOptions_Rendered event
            ListOptions_Rendered();
        }

        // Render list options (extended codes)
        public void RenderListOptionsExt()
        {
        }

        // Set up starting record position
        public void SetUpStartRec()
        {
            // Returns early for a page size of 0, because the page arithmetic below divides by
            // lDisplayRecs. lTotalRecs should already be counted (LoadRecordset sets it) before
            // this runs.
            if (lDisplayRecs == 0)
                return;
            if (IsPageRequest())
            { // Validate request
                if (XTR7_CallcentermaskeCY.ew_Get("start") != "" && Information.IsNumeric(XTR7_CallcentermaskeCY.ew_Get("start")))
                {
                    // A numeric "start" value is taken as the first record directly; if both are
                    // given, it wins over "pageno".
                    lStartRec = XTR7_CallcentermaskeCY.ew_ConvertToInt(XTR7_CallcentermaskeCY.ew_Get("start"));
                    BankHistory.StartRecordNumber = lStartRec;
                }
                else if (XTR7_CallcentermaskeCY.ew_Get("pageno") != "" && Information.IsNumeric(XTR7_CallcentermaskeCY.ew_Get("pageno")))
                {
                    int nPageNo = XTR7_CallcentermaskeCY.ew_ConvertToInt(XTR7_CallcentermaskeCY.ew_Get("pageno"));
                    // Page number to first record: pageno 3 with 20 per page gives (3-1)*20+1 =
                    // 41. Page 0 or a negative page gives 1 or less and is clamped to 1.
                    lStartRec = ((nPageNo - 1) * lDisplayRecs) + 1;
                    if (lStartRec <= 0)
                    {
                        lStartRec = 1;
                    }
                    else if (lStartRec >= (((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs) + 1)
                    {
                        lStartRec = (((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs) + 1;
                    }
                    BankHistory.StartRecordNumber = lStartRec;
                }
            }

            // Check if correct start record counter
            lStartRec = BankHistory.StartRecordNumber; // Load from Session
            // The start record is always reloaded from the stored value, so start and pageno take
            // effect only through StartRecordNumber. The stored value is then repaired in three
            // cases.
            if (lStartRec <= 0)
            { // Avoid invalid start record counter
                lStartRec = 1; // Reset start record counter
                BankHistory.StartRecordNumber = lStartRec;
            }
            else if (lStartRec > lTotalRecs)
            { // Avoid starting record > total records
                // Beyond the end: start 100 with 45 records and 20 per page becomes 41. With 0
                // records, (-1/20) truncates to 0, so the start becomes 1.
                lStartRec = (((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs) + 1; // Point to last page first record
                BankHistory.StartRecordNumber = lStartRec;
            }
            else if (((lStartRec - 1) % lDisplayRecs) != 0)
            { // Avoid starting record not start of page
                // Not on a page boundary: start 27 with 20 per page becomes (26/20)*20+1 = 21, the
                // first record of that page.
                lStartRec = ((lStartRec - 1) / lDisplayRecs * lDisplayRecs) + 1; // Point to page boundary
                BankHistory.StartRecordNumber = lStartRec;
            }
        }

        // Load default values
        public void LoadDefaultValues()
        {
        }

        // Load search values for validation
        public void LoadSearchValues()
        {

            // Load advanced search from QueryString
            BankHistory.BankHistoryCallcenter.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryCallcenter"); // Retain Search Value
            // Most fields read only value and operator from the query string. The AGDate field
            // also reads condition, second value and second operator, which allows a range search.
            BankHistory.BankHistoryCallcenter.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_BankHistoryCallcenter"); // Retain Search Operator
            BankHistory.BankHistoryBank.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryBank"); // Retain Search Value
            BankHistory.BankHistoryBank.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_BankHistoryBank"); // Retain Search Operator
            BankHistory.BankHistoryStatus.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryStatus"); // Retain Search Value
            BankHistory.BankHistoryStatus.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_BankHistoryStatus"); // Retain Search Operator
            BankHistory.BankHistoryCallType.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryCallType"); // Retain Search Value
            BankHistory.BankHistoryCallType.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_BankHistoryCallType"); // Retain Search Operator
            BankHistory.BankHistoryAGDate.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryAGDate"); // Retain Search Value
            BankHistory.BankHistoryAGDate.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_BankHistoryAGDate"); // Retain Search Operator
            // The extra AGDate parts use the v_, y_ and w_ prefixes, the same ones SetSearchParm
            // writes.
            BankHistory.BankHistoryAGDate.AdvancedSearch.SearchCondition = XTR7_CallcentermaskeCY.ew_Get("v_BankHistoryAGDate"); // Retain Search Condition
            BankHistory.BankHistoryAGDate.AdvancedSearch.SearchValue2 = XTR7_CallcentermaskeCY.ew_Get("y_BankHistoryAGDate"); // Retain Search Value 2
            BankHistory.BankHistoryAGDate.AdvancedSearch.SearchOperator2 = XTR7_CallcentermaskeCY.ew_Get("w_BankHistoryAGDate"); // Retain Search Operator 2
            BankHistory.BankHistoryEndDate.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryEndDate"); // Retain Search Value
            BankHistory.BankHistoryEndDate.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_BankHistoryEndDate"); // Retain Search Operator
            BankHistory.BankHistoryReason.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryReason"); // Retain Search Value
            BankHistory.BankHistoryReason.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_BankHistoryReason"); // Retain Search Operator
            BankHistory.BankHistoryProduct.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryProduct"); // Retain Search Value
            BankHistory.BankHistoryProduct.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_BankHistoryProduct"); // Retain Search Operator
            BankHistory.BankHistoryCampaign.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryCampaign"); // Retain Search Value
            BankHistory.BankHistoryCampaign.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_BankHistoryCampaign"); // Retain Search Operator
            BankHistory.BankHistoryAgent.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryAgent"); // Retain Search Value
            BankHistory.BankHistoryAgent.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_BankHistoryAgent"); // Retain Search Operator
            BankHistory.BankHistoryCustomer.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_BankHistoryCustomer"); // Retain Search Value
            BankHistory.BankHistoryCustomer.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_BankHistoryCustomer"); // Retain Search Operator
        }

        // Load recordset
        public OdbcDataReader LoadRecordset()
        {

            // Call Recordset Selecting event
            BankHistory.Recordset_Selecting(ref BankHistory.CurrentFilter);

            // Load List page SQL
            string sSql = BankHistory.ListSQL;

            // Load Total Count
            lTotalRecs = -1;
            // -1 marks the count as unknown. Any failure of the count query is swallowed, and the
            // total is then found by reading the rows below.
            string sCountSQL;
            try
            {
                sCountSQL = BankHistory.SelectCountSQL;
                lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sCountSQL));
            }
            catch
            {
            }

            // Load recordset
            OdbcDataReader dr = Conn.GetDataReader(sSql);
            // Fallback count: reads every row, then opens a new reader, because a data reader is
            // forward-only. If there are no rows, lTotalRecs stays -1.
            if (lTotalRecs < 0 && dr != null && dr.HasRows)
            {
                lTotalRecs = 0;
                while (dr.Read())
                    lTotalRecs++;
                dr.Close();
                dr = Conn.GetDataReader(sSql);
            }

            // Call Recordset Selected event
            BankHistory.Recordset_Selected(dr);
            // The caller receives an open reader and has to close it.
            return dr;
        }

        // Load row based on key values
        public bool LoadRow()
        {

            // Call Recordset Selecting event
            OdbcDataReader RsRow = null;
            // The key filter is handed to the Row_Selecting hook, which may change it, and the
            // result becomes CurrentFilter, from which BankHistory.SQL is built.
            string sFilter = BankHistory.KeyFilter;
            BankHistory.Row_Selecting(ref sFilter);

            // Load SQL based on filter
            BankHistory.CurrentFilter = sFilter;
            string sSql = BankHistory.SQL;
            try
            {
                RsRow = Conn.GetTempDataReader(sSql);
                // No matching row returns false. The finally block still closes the temporary
                // reader on every path, including the early returns.
                if (!RsRow.Read())
                {
                    return false;
                }
                LoadRowValues(ref RsRow); // Load row values
                BankHistory.Row_Selected(RsRow); // Call Row Selected event
                return true;
            }
            catch
            {
                // Any exception while reading or loading the row is also reported as false, so
                // callers cannot tell a missing row from a failed query.
                return false;
            }
            finally
            {
                Conn.CloseTempDataReader();
            }
        }

        // Load row values from recordset
        public void LoadRowValues(ref OdbcDataReader RsRow)
        {
            // Each column name must exist in the query result; OdbcDataReader's string indexer
            // throws IndexOutOfRangeException for an unknown name. Only DbValue is set here.
            BankHistory.BankHistoryID.DbValue = RsRow["BankHistoryID"];
            BankHistory.BankHistoryCallcenter.DbValue = RsRow["BankHistoryCallcenter"];
            BankHistory.BankHistoryBank.DbValue = RsRow["BankHistoryBank"];
            BankHistory.BankHistoryStatus.DbValue = RsRow["BankHistoryStatus"];
            BankHistory.BankHistoryCallType.DbValue = RsRow["BankHistoryCallType"];
            BankHistory.BankHistoryAGDate.DbValue = RsRow["BankHistoryAGDate"];
            BankHistory.BankHistoryEndDate.DbValue = RsRow["BankHistoryEndDate"];
            BankHistory.BankHistoryReason.DbValue = RsRow["BankHistoryReason"];
            BankHistory.BankHistoryProduct.DbValue = RsRow["BankHistoryProduct"];
            BankHistory.BankHistoryCampaign.DbValue = RsRow["BankHistoryCampaign"];
            BankHistory.BankHistoryAgent.DbValue = RsRow["BankHistoryAgent"];
            BankHistory.BankHistoryCustomer.DbValue = RsRow["BankHistoryCustomer"];
            BankHistory.BankHistoryAdmin.DbValue = RsRow["BankHistoryAdmin"];
        }

        // Render row values based on field settings
        public void RenderRow()
        {

            // Common render codes for all row types
            ViewUrl = BankHistory.ViewUrl;
            // The row-level action URLs are copied from the table object on every call, so they
            // follow its current state for this row.
            EditUrl = BankHistory.EditUrl;
            InlineEditUrl = BankHistory.InlineEditUrl;
            CopyUrl = BankHistory.CopyUrl;
            InlineCopyUrl = BankHistory.InlineCopyUrl;
            DeleteUrl = BankHistory.DeleteUrl;
            // The Row_Rendering hook runs before the resets below. Anything it puts in CellAttrs,
            // ViewAttrs or EditAttrs, or in CellCssStyle or CellCssClass, is overwritten or
            // cleared by the following steps.
            BankHistory.Row_Rendering();

            // BankHistoryCallcenter
            BankHistory.BankHistoryCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
            // Each column gets the same fixed 100px, no-wrap cell style, and its extra cell, view
            // and edit attributes are emptied.
            BankHistory.BankHistoryCallcenter.CellCssClass = "";
            BankHistory.BankHistoryCallcenter.CellAttrs.Clear();

            // View attribs and styles
            BankHistory.BankHistoryCallcenter.ViewAttrs.Clear();

            // Edit attribs and styles
            BankHistory.BankHistoryCallcenter.EditAttrs.Clear();

            // BankHistoryBank
            BankHistory.BankHistoryBank.CellCssStyle = "width: 100px; white-space: nowrap;";
            BankHistory.BankHistoryBank.CellCssClass = "";
            BankHistory.BankHistoryBank.CellAttrs.Clear();

            // View attribs and styles
            BankHistory.BankHistoryBank.ViewAttrs.Clear();

            // Edit attribs and styles
            BankHistory.BankHistoryBank.EditAttrs.Clear();

            // BankHistoryStatus
            BankHistory.BankHistoryStatus.CellCssStyle = "width: 100px; white-space: nowrap;";
            BankHistory.BankHistoryStatus.CellCssClass = "";
            BankHistory.BankHistoryStatus.CellAttrs.Clear();

            // View attribs and styles
            BankHistory.BankHistoryStatus.ViewAttrs.Clear();

            // Edit attribs and styles
            BankHistory.BankHistoryStatus.EditAttrs.Clear();

            // BankHistoryCallType
            BankHistory.BankHistoryCallType.CellCssStyle = "width: 100px; white-space: nowrap;";
            BankHistory.BankHistoryCallType.CellCssClass = "";
            BankHistory.BankHistoryCallType.CellAttrs.Clear();

            // View attribs and styles
            BankHistory.BankHistoryCallType.ViewAttrs.Clear();

            // Edit attribs and styles
            BankHistory.BankHistoryCallType.EditAttrs.Clear();

            // BankHistoryAGDate
            BankHistory.BankHistoryAGDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            BankHistory.BankHistoryAGDate.CellCssClass = "";
            BankHistory.BankHistoryAGDate.CellAttrs.Clear();

            // View attribs and styles
            BankHistory.BankHistoryAGDate.ViewAttrs.Clear();

            // Edit attribs and styles
            BankHistory.BankHistoryAGDate.EditAttrs.Clear();

            // BankHistoryEndDate
            BankHistory.BankHistoryEndDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            BankHistory.BankHistoryEndDate.CellCssClass = "";
            BankHistory.BankHistoryEndDate.CellAttrs.Clear();

            // View attribs and styles
            BankHistory.BankHistoryEndDate.ViewAttrs.Clear();

            // Edit attribs and styles
            BankHistory.BankHistoryEndDate.EditAttrs.Clear();

            // BankHistoryReason
            BankHistory.BankHistoryReason.CellCssStyle = "width: 100px; white-space: nowrap;";
            BankHistory.BankHistoryReason.CellCssClass = "";
            BankHistory.BankHistoryReason.CellAttrs.Clear();

            // View attribs and styles
            BankHistory.BankHistoryReason.ViewAttrs.Clear();

            // Edit attribs and styles
            BankHistory.BankHistoryReason.EditAttrs.Clear();

            // BankHistoryProduct
            BankHistory.BankHistoryProduct.CellCssStyle = "width: 100px; white-space: nowrap;";
            BankHistory.BankHistoryProduct.CellCssClass = "";
            BankHistory.BankHistoryProduct.CellAttrs.Clear();

            // View attribs and styles
            BankHistory.BankHistoryProduct.ViewAttrs.Clear();

            // Edit attribs and styles
            BankHistory.BankHistoryProduct.EditAttrs.Clear();

            // BankHistoryCampaign
            BankHistory.BankHistoryCampaign.CellCssStyle = "width: 100px; white-space: nowrap;";
            BankHistory.BankHistoryCampaign.CellCssClass = "";
            BankHistory.BankHistoryCampaign.CellAttrs.Clear();

            // View attribs and styles
            BankHistory.BankHistoryCampaign.ViewAttrs.Clear();

            // Edit attribs and styles
            BankHistory.BankHistoryCampaign.EditAttrs.Clear();

            // BankHistoryAgent
            BankHistory.BankHistoryAgent.CellCssStyle = "width: 100px; white-space: nowrap;";
            BankHistory.BankHistoryAgent.CellCssClass = "";
            BankHistory.BankHistoryAgent.CellAttrs.Clear();

            // View attribs and styles
            BankHistory.BankHistoryAgent.ViewAttrs.Clear();

            // Edit attribs and styles
            BankHistory.BankHistoryAgent.EditAttrs.Clear();

            // BankHistoryCustomer
            BankHistory.BankHistoryCustomer.CellCssStyle = "width: 100px; white-space: nowrap;";
            BankHistory.BankHistoryCustomer.CellCssClass = "";
            BankHistory.BankHistoryCustomer.CellAttrs.Clear();

            // View attribs and styles
            BankHistory.BankHistoryCustomer.ViewAttrs.Clear();

            // Edit attribs and styles
            BankHistory.BankHistoryCustomer.EditAttrs.Clear();

            // BankHistoryAdmin
            BankHistory.BankHistoryAdmin.CellCssStyle = "width: 100px; white-space: nowrap;";
            BankHistory.BankHistoryAdmin.CellCssClass = "";
            BankHistory.BankHistoryAdmin.CellAttrs.Clear();

            // View attribs and styles
            BankHistory.BankHistoryAdmin.ViewAttrs.Clear();

            // Edit attribs and styles
            BankHistory.BankHistoryAdmin.EditAttrs.Clear();

            // ROW_TYPE_VIEW
            if (BankHistory.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW)
            {

                // BankHistoryCallcenter
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(BankHistory.BankHistoryCallcenter.CurrentValue))
                {
                    // Lookup pattern used for most view fields: a non-empty ID is looked up in its
                    // related table and the name is shown. If no row matches, the raw ID is shown,
                    // and an empty value becomes DBNull.
                    sFilterWrk = "[CallcentersID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(BankHistory.BankHistoryCallcenter.CurrentValue) + "";
                    sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
                    sWhereWrk = "";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallcentersName] Asc";
                    // Uses the connection's temporary reader, which is closed right after this one
                    // read so that the next lookup can use it again.
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        BankHistory.BankHistoryCallcenter.ViewValue = drWrk["CallcentersName"];
                    }
                    else
                    {
                        BankHistory.BankHistoryCallcenter.ViewValue = BankHistory.BankHistoryCallcenter.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    BankHistory.BankHistoryCallcenter.ViewValue = System.DBNull.Value;
                }
                // Convert.ToString turns DBNull into an empty string, so an empty callcenter shows
                // as "", and a found name is shown in upper case.
                BankHistory.BankHistoryCallcenter.ViewValue = Convert.ToString(BankHistory.BankHistoryCallcenter.ViewValue).ToUpper();
                BankHistory.BankHistoryCallcenter.CssStyle = "";
                BankHistory.BankHistoryCallcenter.CssClass = "";
                BankHistory.BankHistoryCallcenter.ViewCustomAttributes = "";

                // BankHistoryBank
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(BankHistory.BankHistoryBank.CurrentValue))
                {
                    sFilterWrk = "[BanksID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(BankHistory.BankHistoryBank.CurrentValue) + "";
                    sSqlWrk = "SELECT [BanksName] FROM [Banks]";
                    sWhereWrk = "";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [BanksName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        BankHistory.BankHistoryBank.ViewValue = drWrk["BanksName"];
                    }
                    else
                    {
                        BankHistory.BankHistoryBank.ViewValue = BankHistory.BankHistoryBank.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    BankHistory.BankHistoryBank.ViewValue = System.DBNull.Value;
                }
                BankHistory.BankHistoryBank.ViewValue = Convert.ToString(BankHistory.BankHistoryBank.ViewValue).ToUpper();
                BankHistory.BankHistoryBank.CssStyle = "";
                BankHistory.BankHistoryBank.CssClass = "";
                BankHistory.BankHistoryBank.ViewCustomAttributes = "";

                // BankHistoryStatus
                if (!Convert.IsDBNull(BankHistory.BankHistoryStatus.CurrentValue))
                {
                    // Status codes "1" to "4" get fixed labels, "0" shows a non-breaking space,
                    // and any other code, such as "7", is shown as it is. Status is not
                    // uppercased.
                    switch (Convert.ToString(BankHistory.BankHistoryStatus.CurrentValue))
                    {
                        case "0":
                            BankHistory.BankHistoryStatus.ViewValue = "&nbsp;";
                            break;
                        case "1":
                            BankHistory.BankHistoryStatus.ViewValue = "Bank-OK";
                            break;
                        case "2":
                            BankHistory.BankHistoryStatus.ViewValue = "Post-WDR";
                            break;
                        case "3":
                            BankHistory.BankHistoryStatus.ViewValue = "Bank-WDR";
                            break;
                        case "4":
                            BankHistory.BankHistoryStatus.ViewValue = "Bank-RLS";
                            break;
                        default:
                            BankHistory.BankHistoryStatus.ViewValue = BankHistory.BankHistoryStatus.CurrentValue;
                            break;
                    }
                }
                else
                {
                    BankHistory.BankHistoryStatus.ViewValue = System.DBNull.Value;
                }
                // Status keeps its own bold, centred style instead of the empty style the other
                // lookups get.
                BankHistory.BankHistoryStatus.CssStyle = "font-weight:bold;text-align:center;";
                BankHistory.BankHistoryStatus.CssClass = "";
                BankHistory.BankHistoryStatus.ViewCustomAttributes = "";

                // BankHistoryCallType
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(BankHistory.BankHistoryCallType.CurrentValue))
                {
                    sFilterWrk = "[CallTypesID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(BankHistory.BankHistoryCallType.CurrentValue) + "";
                    sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
                    sWhereWrk = "";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    // Unlike the other lookups, the call-type lookup orders by its ID column; with
                    // a single-ID filter, this only affects which row is read first.
                    sSqlWrk += " ORDER BY [CallTypesID] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        BankHistory.BankHistoryCallType.ViewValue = drWrk["CallTypesType"];
                    }
                    else
                    {
                        BankHistory.BankHistoryCallType.ViewValue = BankHistory.BankHistoryCallType.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    BankHistory.BankHistoryCallType.ViewValue = System.DBNull.Value;
                }
                BankHistory.BankHistoryCallType.ViewValue = Convert.ToString(BankHistory.BankHistoryCallType.ViewValue).ToUpper();
                BankHistory.BankHistoryCallType.CssStyle = "";
                BankHistory.BankHistoryCallType.CssClass = "";
                BankHistory.BankHistoryCallType.ViewCustomAttributes = "";

                // BankHistoryAGDate
                BankHistory.BankHistoryAGDate.ViewValue = BankHistory.BankHistoryAGDate.CurrentValue;
                // Both dates are shown as the raw value passed through ew_FormatDateTime with
                // format 7.
                BankHistory.BankHistoryAGDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(BankHistory.BankHistoryAGDate.ViewValue, 7);
                BankHistory.BankHistoryAGDate.CssStyle = "";
                BankHistory.BankHistoryAGDate.CssClass = "";
                BankHistory.BankHistoryAGDate.ViewCustomAttributes = "";

                // BankHistoryEndDate
                BankHistory.BankHistoryEndDate.ViewValue = BankHistory.BankHistoryEndDate.CurrentValue;
                BankHistory.BankHistoryEndDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(BankHistory.BankHistoryEndDate.ViewValue, 7);
                BankHistory.BankHistoryEndDate.CssStyle = "";
                BankHistory.BankHistoryEndDate.CssClass = "";
                BankHistory.BankHistoryEndDate.ViewCustomAttributes = "";

                // BankHistoryReason
                BankHistory.BankHistoryReason.ViewValue = BankHistory.BankHistoryReason.CurrentValue;
                // The reason text is shown uppercased, with no lookup.
                BankHistory.BankHistoryReason.ViewValue = Convert.ToString(BankHistory.BankHistoryReason.ViewValue).ToUpper();
                BankHistory.BankHistoryReason.CssStyle = "";
                BankHistory.BankHistoryReason.CssClass = "";
                BankHistory.BankHistoryReason.ViewCustomAttributes = "";

                // BankHistoryProduct
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(BankHistory.BankHistoryProduct.CurrentValue))
                {
                    // The product value is a comma list: "3, 5" becomes "[ProductsID] = 3 OR
                    // [ProductsID] = 5", each part trimmed before ew_AdjustSql.
                    arwrk = Convert.ToString(BankHistory.BankHistoryProduct.CurrentValue).Split(',');
                    sFilterWrk = "";
                    foreach (string basewrk1 in arwrk)
                    {
                        if (sFilterWrk != "") sFilterWrk += " OR ";
                        sFilterWrk += "[ProductsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(basewrk1.Trim()) + "";
                    }
                    sSqlWrk = "SELECT [ProductsName], [ProductsPrice] FROM [Products]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    // Products are also limited to those whose comma list ProductsCallcenters
                    // contains this row's callcenter. For callcenter 4, the four patterns match
                    // "2,4,9", "2,4", "4,9" and "4".
                    sWhereWrk += "([ProductsCallcenters] LIKE '%," + XTR7_CallcentermaskeCY.ew_AdjustSql(BankHistory.BankHistoryCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] LIKE '%," + XTR7_CallcentermaskeCY.ew_AdjustSql(BankHistory.BankHistoryCallcenter.CurrentValue) + "' Or [ProductsCallcenters] LIKE '" + XTR7_CallcentermaskeCY.ew_AdjustSql(BankHistory.BankHistoryCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] = '" + XTR7_CallcentermaskeCY.ew_AdjustSql(BankHistory.BankHistoryCallcenter.CurrentValue) + "')";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [ProductsName] Asc";
                    RsWrk = Conn.GetRows(sSqlWrk);
                    BankHistory.BankHistoryProduct.ViewValue = "";
                    // Builds "name, separator, price" for each product and puts
                    // ew_ViewOptionSeparator between entries, but not after the last one. If no
                    // product matches, the text stays "" instead of showing the raw IDs.
                    for (int iwrk = 0; iwrk <= RsWrk.Count - 1; iwrk++)
                    {
                        odwrk = (OrderedDictionary)RsWrk[iwrk];
                        BankHistory.BankHistoryProduct.ViewValue += Convert.ToString(odwrk["ProductsName"]);
                        BankHistory.BankHistoryProduct.ViewValue += XTR7_CallcentermaskeCY.ew_ValueSeparator(iwrk) + odwrk["ProductsPrice"];
                        if (iwrk < RsWrk.Count - 1) BankHistory.BankHistoryProduct.ViewValue += XTR7_CallcentermaskeCY.ew_ViewOptionSeparator(iwrk);
                    }
                }
                else
                {
                    BankHistory.BankHistoryProduct.ViewValue = System.DBNull.Value;
                }
                BankHistory.BankHistoryProduct.ViewValue = Convert.ToString(BankHistory.BankHistoryProduct.ViewValue).ToUpper();
                BankHistory.BankHistoryProduct.CssStyle = "";
                BankHistory.BankHistoryProduct.CssClass = "";
                BankHistory.BankHistoryProduct.ViewCustomAttributes = "";

                // BankHistoryCampaign
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(BankHistory.BankHistoryCampaign.CurrentValue))
                {
                    // Campaign uses the same single lookup pattern, but its view value is trimmed
                    // instead of uppercased.
                    sFilterWrk = "[CampaignsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(BankHistory.BankHistoryCampaign.CurrentValue) + "";
                    sSqlWrk = "SELECT [CampaignsName] FROM [Campaigns]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk = sWhereWrk ?? "";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CampaignsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        BankHistory.BankHistoryCampaign.ViewValue = drWrk["CampaignsName"];
                    }
                    else
                    {
                        BankHistory.BankHistoryCampaign.ViewValue = BankHistory.BankHistoryCampaign.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    BankHistory.BankHistoryCampaign.ViewValue = System.DBNull.Value;
                }
                BankHistory.BankHistoryCampaign.ViewValue = Convert.ToString(BankHistory.BankHistoryCampaign.ViewValue).Trim();
                BankHistory.BankHistoryCampaign.CssStyle = "";
                BankHistory.BankHistoryCampaign.CssClass = "";
                BankHistory.BankHistoryCampaign.ViewCustomAttributes = "";

                // BankHistoryAgent
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(BankHistory.BankHistoryAgent.CurrentValue))
                {
                    sFilterWrk = "[AdminsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(BankHistory.BankHistoryAgent.CurrentValue) + "";
                    sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    // The agent lookup only finds admins with AdminsLevel 5 or 1. An agent ID
                    // outside those levels finds no row and shows the raw ID.
                    sWhereWrk += "([AdminsLevel] = 5 OR [AdminsLevel] = 1)";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        BankHistory.BankHistoryAgent.ViewValue = drWrk["AdminsName"];
                        // Name and nickname are joined with ew_ValueSeparator(0), the same
                        // separator call used for the first product entry.
                        BankHistory.BankHistoryAgent.ViewValue += XTR7_CallcentermaskeCY.ew_ValueSeparator(0) + drWrk["AdminsNickname"];
                    }
                    else
                    {
                        BankHistory.BankHistoryAgent.ViewValue = BankHistory.BankHistoryAgent.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    BankHistory.BankHistoryAgent.ViewValue = System.DBNull.Value;
                }
                BankHistory.BankHistoryAgent.ViewValue = Convert.ToString(BankHistory.BankHistoryAgent.ViewValue).ToUpper();
                BankHistory.BankHistoryAgent.CssStyle = "";
                BankHistory.BankHistoryAgent.CssClass = "";
                BankHistory.BankHistoryAgent.ViewCustomAttributes = "";

                // BankHistoryCustomer
                BankHistory.BankHistoryCustomer.ViewValue = BankHistory.BankHistoryCustomer.CurrentValue;
                // The customer is shown as stored, with no lookup, in bold.
                BankHistory.BankHistoryCustomer.CssStyle = "font-weight:bold;";
                BankHistory.BankHistoryCustomer.CssClass = "";
                BankHistory.BankHistoryCustomer.ViewCustomAttributes = "";

                // BankHistoryAdmin
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(BankHistory.BankHistoryAdmin.CurrentValue))
                {
                    // The admin lookup has no level restriction, unlike the agent lookup of the
                    // same Admins table.
                    sFilterWrk = "[AdminsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(BankHistory.BankHistoryAdmin.CurrentValue) + "";
                    sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
                    sWhereWrk = "";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        BankHistory.BankHistoryAdmin.ViewValue = drWrk["AdminsName"];
                    }
                    else
                    {
                        BankHistory.BankHistoryAdmin.ViewValue = BankHistory.BankHistoryAdmin.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    BankHistory.BankHistoryAdmin.ViewValue = System.DBNull.Value;
                }
                BankHistory.BankHistoryAdmin.ViewValue = Convert.ToString(BankHistory.BankHistoryAdmin.ViewValue).ToUpper();
                BankHistory.BankHistoryAdmin.CssStyle = "";
                BankHistory.BankHistoryAdmin.CssClass = "";
                BankHistory.BankHistoryAdmin.ViewCustomAttributes = "";
                // Only the customer column can carry a link; the link and tooltip values of the
                // other columns are emptied.
                BankHistory.BankHistoryCallcenter.HrefValue = "";
                BankHistory.BankHistoryCallcenter.TooltipValue = "";
                BankHistory.BankHistoryBank.HrefValue = "";
                BankHistory.BankHistoryBank.TooltipValue = "";
                BankHistory.BankHistoryStatus.HrefValue = "";
                BankHistory.BankHistoryStatus.TooltipValue = "";
                BankHistory.BankHistoryCallType.HrefValue = "";
                BankHistory.BankHistoryCallType.TooltipValue = "";
                BankHistory.BankHistoryAGDate.HrefValue = "";
                BankHistory.BankHistoryAGDate.TooltipValue = "";
                BankHistory.BankHistoryEndDate.HrefValue = "";
                BankHistory.BankHistoryEndDate.TooltipValue = "";
                BankHistory.BankHistoryReason.HrefValue = "";
                BankHistory.BankHistoryReason.TooltipValue = "";
                BankHistory.BankHistoryProduct.HrefValue = "";
                BankHistory.BankHistoryProduct.TooltipValue = "";
                BankHistory.BankHistoryCampaign.HrefValue = "";
                BankHistory.BankHistoryCampaign.TooltipValue = "";
                BankHistory.BankHistoryAgent.HrefValue = "";
                BankHistory.BankHistoryAgent.TooltipValue = "";
                if (!Convert.IsDBNull(BankHistory.BankHistoryCustomer.CurrentValue))
                {
                    // The link is the customer's view value, or its raw value when the view value
                    // is empty. When exporting, it is turned into a full URL with
                    // ew_ConvertFullUrl.
                    BankHistory.BankHistoryCustomer.HrefValue = XTR7_CallcentermaskeCY.ew_NotEmpty(BankHistory.BankHistoryCustomer.ViewValue) ? Convert.ToString(BankHistory.BankHistoryCustomer.ViewValue) : Convert.ToString(BankHistory.BankHistoryCustomer.CurrentValue); // Add prefix/suffix
                    if (BankHistory.Export != "")
                        BankHistory.BankHistoryCustomer.HrefValue = XTR7_CallcentermaskeCY.ew_ConvertFullUrl(Convert.ToString(BankHistory.BankHistoryCustomer.HrefValue));
                }
                else
                {
                    BankHistory.BankHistoryCustomer.HrefValue = "";
                }
                BankHistory.BankHistoryCustomer.TooltipValue = "";
                BankHistory.BankHistoryAdmin.HrefValue = "";
                BankHistory.BankHistoryAdmin.TooltipValue = "";

                // ROW_TYPE_SEARCH
            }
            else if (BankHistory.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_SEARCH)
            {

                // BankHistoryCallcenter
                BankHistory.BankHistoryCallcenter.EditCustomAttributes = "";
                sFilterWrk = "";
                sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
                // Callcenter choices are limited to IDs above 1 and then passed through
                // Callcenters.AddUserIDFilter, which may add its own condition to the WHERE text.
                sWhereWrk = "([CallcentersID] > 1)";
                if (sFilterWrk != "")
                {
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
                if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CallcentersName] Asc";
                alwrk = Conn.GetRows(sSqlWrk);
                // A leading "please select" entry is inserted at index 0, with key "0" holding an
                // empty value and key "1" the language phrase. The same is done for bank, call
                // type and campaign.
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0", "");
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                BankHistory.BankHistoryCallcenter.EditValue = alwrk;

                // BankHistoryBank
                BankHistory.BankHistoryBank.EditCustomAttributes = "";
                sFilterWrk = "";
                sSqlWrk = "SELECT [BanksID], [BanksName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Banks]";
                sWhereWrk = "";
                if (sFilterWrk != "")
                {
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [BanksName] Asc";
                alwrk = Conn.GetRows(sSqlWrk);
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0", "");
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                BankHistory.BankHistoryBank.EditValue = alwrk;

                // BankHistoryStatus
                BankHistory.BankHistoryStatus.EditCustomAttributes = "";
                // Status choices are built in memory with the same codes as the view switch. Here
                // code "0" is labelled "Frei", and the list has no "please select" entry.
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
                BankHistory.BankHistoryStatus.EditValue = alwrk;

                // BankHistoryCallType
                BankHistory.BankHistoryCallType.EditCustomAttributes = "";
                sFilterWrk = "";
                sSqlWrk = "SELECT [CallTypesID], [CallTypesType], '' AS Disp2Fld, '' AS SelectFilterFld FROM [CallTypes]";
                sWhereWrk = "";
                if (sFilterWrk != "")
                {
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CallTypesID] Asc";
                alwrk = Conn.GetRows(sSqlWrk);
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0", "");
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                BankHistory.BankHistoryCallType.EditValue = alwrk;

                // BankHistoryAGDate
                BankHistory.BankHistoryAGDate.EditCustomAttributes = "";
                // AGDate gets two HTML-encoded edit values, for the first and second search value
                // of a range.
                BankHistory.BankHistoryAGDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(BankHistory.BankHistoryAGDate.AdvancedSearch.SearchValue);
                BankHistory.BankHistoryAGDate.EditCustomAttributes = "";
                BankHistory.BankHistoryAGDate.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(BankHistory.BankHistoryAGDate.AdvancedSearch.SearchValue2);

                // BankHistoryEndDate
                BankHistory.BankHistoryEndDate.EditCustomAttributes = "";
                BankHistory.BankHistoryEndDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(BankHistory.BankHistoryEndDate.AdvancedSearch.SearchValue);

                // BankHistoryReason
                BankHistory.BankHistoryReason.EditCustomAttributes = "";
                BankHistory.BankHistoryReason.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(BankHistory.BankHistoryReason.AdvancedSearch.SearchValue);

                // BankHistoryProduct
                BankHistory.BankHistoryProduct.EditCustomAttributes = "";
                sFilterWrk = "";
                sSqlWrk = "SELECT [ProductsID], [ProductsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Products]";
                sWhereWrk = "";
                if (sWhereWrk != "") sWhereWrk += " AND ";
                // Product choices use the same four-pattern callcenter match as the view, based on
                // the current callcenter value. No "please select" entry is added.
                sWhereWrk += "([ProductsCallcenters] LIKE '%," + XTR7_CallcentermaskeCY.ew_AdjustSql(BankHistory.BankHistoryCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] LIKE '%," + XTR7_CallcentermaskeCY.ew_AdjustSql(BankHistory.BankHistoryCallcenter.CurrentValue) + "' Or [ProductsCallcenters] LIKE '" + XTR7_CallcentermaskeCY.ew_AdjustSql(BankHistory.BankHistoryCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] = '" + XTR7_CallcentermaskeCY.ew_AdjustSql(BankHistory.BankHistoryCallcenter.CurrentValue) + "')";
                if (sFilterWrk != "")
                {
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [ProductsName] Asc";
                alwrk = Conn.GetRows(sSqlWrk);
                BankHistory.BankHistoryProduct.EditValue = alwrk;

                // BankHistoryCampaign
                BankHistory.BankHistoryCampaign.EditCustomAttributes = "";
                sFilterWrk = "";
                sSqlWrk = "SELECT [CampaignsID], [CampaignsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Campaigns]";
                sWhereWrk = "";
                if (sWhereWrk != "") sWhereWrk += " AND ";
                // Unless CurrentUserLevel() equals "-1", campaigns are limited to those whose
                // CampaignsAdmin is the current user ID or the parent user ID, both converted with
                // Convert.ToInt32.
                if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.CurrentUserLevel(), "-1")) sWhereWrk = sWhereWrk + "(CampaignsAdmin = " + Convert.ToInt32(XTR7_CallcentermaskeCY.CurrentUserID()) + " OR CampaignsAdmin = " + Convert.ToInt32(XTR7_CallcentermaskeCY.CurrentParentUserID()) + ")";
                sWhereWrk = sWhereWrk ?? "";
                if (sFilterWrk != "")
                {
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CampaignsName] Asc";
                alwrk = Conn.GetRows(sSqlWrk);
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0", "");
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                BankHistory.BankHistoryCampaign.EditValue = alwrk;

                // BankHistoryAgent
                BankHistory.BankHistoryAgent.EditCustomAttributes = "";

                // BankHistoryCustomer
                BankHistory.BankHistoryCustomer.EditCustomAttributes = "";
                BankHistory.BankHistoryCustomer.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(BankHistory.BankHistoryCustomer.AdvancedSearch.SearchValue);

                // BankHistoryAdmin
                BankHistory.BankHistoryAdmin.EditCustomAttributes = "";
            }
            // The Row_Rendered hook runs for every row type except aggregate init.
            if (BankHistory.RowType != XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT)
            { // Aggregate init not necessary as no values changed
                BankHistory.Row_Rendered();
            }
        }

        // Validate search
        public bool ValidateSearch()
        {

            // Initialize
            ParentPage.gsSearchError = "";
            // Clears the shared search error and accepts every search, so Page_Main's check of
            // gsSearchError before AdvancedSearchWhere sees an empty error.
            return true;
        }

        // Load advanced search
        public void LoadAdvancedSearch()
        {
            // Restores only the stored values (and AGDate's second value); operators and
            // conditions keep whatever they held before.
            BankHistory.BankHistoryCallcenter.AdvancedSearch.SearchValue = BankHistory.GetAdvancedSearch("x_BankHistoryCallcenter");
            BankHistory.BankHistoryBank.AdvancedSearch.SearchValue = BankHistory.GetAdvancedSearch("x_BankHistoryBank");
            BankHistory.BankHistoryStatus.AdvancedSearch.SearchValue = BankHistory.GetAdvancedSearch("x_BankHistoryStatus");
            BankHistory.BankHistoryCallType.AdvancedSearch.SearchValue = BankHistory.GetAdvancedSearch("x_BankHistoryCallType");
            BankHistory.BankHistoryAGDate.AdvancedSearch.SearchValue = BankHistory.GetAdvancedSearch("x_BankHistoryAGDate");
            BankHistory.BankHistoryAGDate.AdvancedSearch.SearchValue2 = BankHistory.GetAdvancedSearch("y_BankHistoryAGDate");
            BankHistory.BankHistoryEndDate.AdvancedSearch.SearchValue = BankHistory.GetAdvancedSearch("x_BankHistoryEndDate");
            BankHistory.BankHistoryReason.AdvancedSearch.SearchValue = BankHistory.GetAdvancedSearch("x_BankHistoryReason");
            BankHistory.BankHistoryProduct.AdvancedSearch.SearchValue = BankHistory.GetAdvancedSearch("x_BankHistoryProduct");
            BankHistory.BankHistoryCampaign.AdvancedSearch.SearchValue = BankHistory.GetAdvancedSearch("x_BankHistoryCampaign");
            BankHistory.BankHistoryAgent.AdvancedSearch.SearchValue = BankHistory.GetAdvancedSearch("x_BankHistoryAgent");
            BankHistory.BankHistoryCustomer.AdvancedSearch.SearchValue = BankHistory.GetAdvancedSearch("x_BankHistoryCustomer");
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

        // Form CustomValidate event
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

        // Implement IDisposable
        public void Dispose()
        {
            // Passes an empty URL, so disposing releases resources without redirecting.
            Page_Terminate("");
        }

        // Page terminate
        public void Page_Terminate(string url)
        {

            // Page unload event
            Page_Unload();

            // Global page unloaded
            ParentPage.Page_Unloaded();
            // The unload hooks run first, while the connection and the table objects still exist.
            // After these lines the helper's connection and tables are disposed and must not be
            // used again.
            Conn.Dispose();
            Security = null;
            BankHistory.Dispose();
            Callcenters.Dispose();
            Admins.Dispose();
            ListOptions = null;
            ObjForm = null;

            // Go to URL if specified
            Page_Redirecting(ref url);
            // A redirect happens only for a non-empty URL, which Page_Redirecting may have
            // changed. Dispose's empty URL therefore never redirects.
            if (url != "")
            {
                // Buffered output is discarded first, so the redirect response carries no partly
                // rendered page.
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.Redirect(url);
            }
        }
        #endregion "Page class" 
    }
}
