/*
 * Shows a paged, searchable and sortable list of CCAgentCampaigns rows, each pairing an AdminsID
 * with a callcenter, a name and a campaign, and lets the user correct the campaign of many rows at
 * once in a grid edit mode. For each request the outer page builds a cCCAgentCampaigns_list
 * object, whose Page_Init checks login, password expiry, list permission and user ID and reads
 * export parameters. Its Page_Main then applies reset, paging, grid and search commands from the
 * query string or form. It stores the records per page, start record, sort order, search
 * parameters and final WHERE filter in the session through the CCAgentCampaigns table object,
 * where later requests find them. RenderRow turns IDs into callcenter and campaign names with
 * lookup queries, GridUpdate edits every posted row inside one transaction, and Page_Unload
 * disposes the object so its connection and table objects are released.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.VisualBasic;

/// <summary>
/// The page class that ASP.NET runs; it owns a single cCCAgentCampaigns_list per request, created
/// in Page_Load and disposed in Page_Unload.
/// </summary>
public class CCAgentCampaignslist : XTR7_CallcentermaskeCY
{
    /// <summary>
    /// Assigned only in Page_Load, so it is still null when Page_Unload runs after a Page_Load that
    /// never got this far.
    /// </summary>
    public cCCAgentCampaigns_list CCAgentCampaigns_list;

    //
    // Page_Load
    //
    protected void Page_Load(object sender, EventArgs e)
    {
        // The constructor creates the table objects, connection and URLs; Page_Init has to run
        // before Page_Main because it creates Security and ObjForm, which Page_Main reads.
        CCAgentCampaigns_list = new cCCAgentCampaigns_list(this);
        CCAgentCampaigns_list.Page_Init();

        // No caching
        Response.Buffer = true;
        // With buffering on, Page_Terminate can clear the pending output before redirecting;
        // no-cache makes the browser fetch the page again rather than reuse a copy built from
        // older session state.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);

        // Page main processing
        CCAgentCampaigns_list.Page_Main();
    }

    //
    // Page_Unload
    //
    protected void Page_Unload(object sender, EventArgs e)
    {
        // Skips disposal when the list object was never created.
        if (CCAgentCampaigns_list != null)
            CCAgentCampaigns_list.Dispose();
    }

    /// <summary>
    /// Per-request page logic. Settings that must outlive the request (records per page, start
    /// record, sort order, search values, filter, inline mode, message) are kept in the session,
    /// mostly through the CCAgentCampaigns table object.
    /// </summary>
    public class cCCAgentCampaigns_list : XTR7Page, IDisposable
    {

        // Debug message
        protected string m_DebugMsg = "";
        /// <summary>
        /// The setter appends with a line break and the getter wraps in a paragraph only when text
        /// exists: setting "a" and then "b" leaves "a&lt;br /&gt;b", read back as "&lt;p&gt;a&lt;br
        /// /&gt;b&lt;/p&gt;"; with nothing set the getter returns "".
        /// </summary>
        public string DebugMsg
        {
            get
            {
                return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
            }
            set
            {
                m_DebugMsg = (m_DebugMsg != "") ? m_DebugMsg + "<br />" + value : value;
            }
        }

        // Message
        public string Message
        {
            get
            {
                // Kept in the session rather than a field so that a message set before
                // Page_Terminate redirects is still there when the next page calls ShowMessage.
                return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
            }
            set
            {
                // Appends unless the new text equals the stored text: with "X" stored, setting "X"
                // again keeps "X", while setting "Y" gives "X<br>Y"; with nothing stored the value
                // simply replaces it.
                if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"]))
                {
                    if (! ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
                        ew_Session["CallcentermaskeCY_Message"] = Convert.ToString(ew_Session["CallcentermaskeCY_Message"]) + "<br>" + value;
                }
                else
                {
                    ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }

        // Show message
        public void ShowMessage()
        {
            // Reads the accumulated session message; Message_Showing can rewrite it by reference,
            // though its body here is empty.
            string sMessage = Message;
            Message_Showing(ref sMessage);
            // Nothing is written when the text is empty, but the session entry is cleared either
            // way, so each message is shown once.
            if (sMessage != "")
                ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");

            // Clear message in Session
            ew_Session["CallcentermaskeCY_Message"] = "";
        }

        public string PageUrl
        {
            get
            {
                // Always ends in "?" or "&", so callers append "name=value" directly, e.g.
                // "<current page>?export=print" with no token, or "<current
                // page>?t=<TableVar>&export=print" with one.
                string sUrl = ew_CurrentPage() + "?";
                if(CCAgentCampaigns.UseTokenInUrl) sUrl += "t=" + CCAgentCampaigns.TableVar + "&"; // Add page token
                return sUrl;
            }
        }

        // Is page request
        public bool IsPageRequest()
        {
            // With tokens on, the request counts only if its "t" value matches TableVar; the query
            // string value is checked after the posted one and overrides it, and with no "t"
            // anywhere the result is false, which makes Page_Main skip its request-driven steps.
            if(CCAgentCampaigns.UseTokenInUrl)
            {
                bool t = false;
                if (ObjForm != null)
                    t = CCAgentCampaigns.TableVar == ObjForm.GetValue("t");
                if (ew_Get("t") != "")
                    t = CCAgentCampaigns.TableVar == ew_Get("t");
                return t;
            }
            // Without tokens every request is treated as meant for this page.
            return true;
        }

        // Get page object
        public CCAgentCampaignslist AspNetPage
        {
            get
            {
                // Casts the parent page stored by the constructor; the cast throws
                // InvalidCastException if the parent is another subclass of
                // XTR7_CallcentermaskeCY.
                return (CCAgentCampaignslist)m_ParentPage;
            }
        }

        // CCAgentCampaigns
        public cCCAgentCampaigns CCAgentCampaigns
        {
            get
            {
                // The table objects live on ParentPage, not here, so this object and the outer
                // page read and write the same instances; Callcenters, Admins and Campaigns below
                // follow the same pattern.
                return ParentPage.CCAgentCampaigns;
            }
            set
            {
                ParentPage.CCAgentCampaigns = value;
            }
        }

        // Callcenters
        public cCallcenters Callcenters
        {
            get
            {
                return ParentPage.Callcenters;
            }
            set
            {
                ParentPage.Callcenters = value;
            }
        }

        // Admins
        public cAdmins Admins
        {
            get
            {
                return ParentPage.Admins;
            }
            set
            {
                ParentPage.Admins = value;
            }
        }

        // Campaigns
        public cCampaigns Campaigns
        {
            get
            {
                return ParentPage.Campaigns;
            }
            set
            {
                ParentPage.Campaigns = value;
            }
        }

        // URLs
        public string AddUrl = "";
        /// <summary>
        /// Row URLs (View, Edit, Copy, Delete and their inline forms) are overwritten for each row
        /// in RenderRow; the export, add, grid and multi-action URLs are set once in the
        /// constructor.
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

        // Constructor
        public cCCAgentCampaigns_list(XTR7_CallcentermaskeCY APage)
        {

            // Initialize
            m_ParentPage = APage;
            // Points the base page at this object; the page ID and table name set below identify
            // the list page of CCAgentCampaigns.
            m_Page = this;

            // Page ID
            m_PageID = "list";

            // Page object name
            m_PageObjName = "CCAgentCampaigns_list";

            // Page object type name
            m_PageObjTypeName = "cCCAgentCampaigns_list";

            // Initialize language object
            Language = new cLanguage(this);

            // Table name
            m_TableName = "CCAgentCampaigns";

            // CCAgentCampaigns
            CCAgentCampaigns = new cCCAgentCampaigns(this);

            // Callcenters
            Callcenters = new cCallcenters(this);

            // Admins
            Admins = new cAdmins(this);

            // Campaigns
            Campaigns = new cCampaigns(this);

            // Export URLs
            ExportPrintUrl = PageUrl + "export=print";
            // These export URLs and the print URL above read PageUrl, which consults
            // CCAgentCampaigns.UseTokenInUrl, so they can only be built after the table object is
            // created above.
            ExportExcelUrl = PageUrl + "export=excel";
            ExportWordUrl = PageUrl + "export=word";
            ExportHtmlUrl = PageUrl + "export=html";
            ExportXmlUrl = PageUrl + "export=xml";
            ExportCsvUrl = PageUrl + "export=csv";

            // GridAdd URL
            AddUrl = CCAgentCampaigns.AddUrl;
            // Inline add and the grid modes come back to this page with an "a" value that
            // Page_Main reads; "a=gridedit" is what enables a later grid update.
            InlineAddUrl = PageUrl + "a=add";
            GridAddUrl = PageUrl + "a=gridadd";
            GridEditUrl = PageUrl + "a=gridedit";
            // Multi-row delete and update go to their own pages rather than this one.
            MultiDeleteUrl = "CCAgentCampaignsdelete.aspx";
            MultiUpdateUrl = "CCAgentCampaignsupdate.aspx";

            // Connect to database
            Conn = new cConnection();

            // List options
            ListOptions = new cListOptions();
        }

        //
        // Page_Init
        //
        public void Page_Init()
        {
            // The profile is restored from its session string before the security checks, so the
            // save step further down writes back a profile that already holds earlier data.
            UserProfile = new cUserProfile(this);
            UserProfile.LoadProfile(System.Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

            // Security
            Security = new cAdvancedSecurity(this);
            // Security checks run in order: expired password to the change-password page, then a
            // missing login, then the table list permission.
            if (Security.IsPasswordExpired())
                Page_Terminate("changepwd.aspx");
            // AutoLogin is tried only for a visitor who is not logged in; the second IsLoggedIn
            // check decides whether the visitor still goes to the login page.
            if (!Security.IsLoggedIn()) Security.AutoLogin();
            if (!Security.IsLoggedIn())
            {
                // Records the current URL through Security before sending the visitor to the login
                // page.
                Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            // The Loading and Loaded hooks surround the load of the current user level for this
            // table; the CanList check after them uses the level just loaded.
            Security.TablePermission_Loading();
            Security.LoadCurrentUserLevel(TableName);
            Security.TablePermission_Loaded();
            if (!Security.CanList)
            {
                Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }

            // User ID
            Security.UserID_Loading();
            // The user ID is loaded only for a logged-in user; the hooks run either way.
            if (Security.IsLoggedIn()) Security.LoadUserID();
            Security.UserID_Loaded();
            // A logged-in user with no user ID gets the NoPermission text in the session message,
            // which stays there across the redirect to the login page.
            if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID))
            {
                Message = Language.Phrase("NoPermission");
                Page_Terminate("login.aspx");
            }

            // Save user profile
            if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID))
            {
                // When the profile matches this session ID, users other than the system
                // administrator have it saved under their user name; a profile that fails the
                // check gets the UserProfileCorrupted phrase written straight into the response.
                if (!Security.IsSysAdmin())
                    UserProfile.SaveProfileToDatabase(CurrentUserName());
            }
            else
            {
                HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
            }

            // Create form object
            ObjForm = new cFormObj();

            // Get export parameters
            if (ew_Get("export") != "")
                CCAgentCampaigns.Export = ew_Get("export");
            else if (ew_Post("exporttype") != "")
                CCAgentCampaigns.Export = ew_Post("exporttype");
            else
                CCAgentCampaigns.ExportReturnUrl = ew_CurrentUrl();
            // The export type chosen just above comes from the query "export" value first and the
            // posted "exporttype" second; only when neither is present is the current URL kept as
            // ExportReturnUrl. The result and the table variable are copied to the parent page.
            ParentPage.gsExport = CCAgentCampaigns.Export;
            ParentPage.gsExportFile = CCAgentCampaigns.TableVar; // Get export file
            // The global Page_Loading hook runs before this object's own Page_Load hook, which is
            // empty here.
            ParentPage.Page_Loading();
            Page_Load();
        }

        // Dispose
        public void Dispose()
        {
            // Passes an empty URL so the full cleanup in Page_Terminate runs without any redirect.
            Page_Terminate("");
        }

        //
        // Page_Terminate
        //
        public void Page_Terminate(string url)
        {

            // Page Unload event
            Page_Unload();

            // Global Page Unloaded event (in userfn*.cs)
            ParentPage.Page_Unloaded();

            // Close connection
            Conn.Dispose();

            // Clean up security object
            Security = null;

            // Clean up CCAgentCampaigns
            CCAgentCampaigns.Dispose();

            // Clean up Callcenters
            Callcenters.Dispose();

            // Clean up Admins
            Admins.Dispose();

            // Clean up Campaigns
            Campaigns.Dispose();            
            // From here on the connection is closed, Security is null, the four table objects are
            // disposed and ListOptions and ObjForm are null.
            ListOptions = null;
            ObjForm = null;

            // Page Redirecting event
            Page_Redirecting(ref url);
            // An empty URL (the Dispose path) ends without redirecting; otherwise buffered output
            // is discarded and Response.Redirect sends the browser to the URL, which
            // Page_Redirecting may have changed, and the single-argument Redirect also ends the
            // response.
            if (url != "") {
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.Redirect(url);
            }
        }

        // Lookup work variables
        private ArrayList RsWrk;
        /// <summary>
        /// Work variables for the lookup queries in RenderRow; they are fields, so each RenderRow
        /// call overwrites what the previous row left.
        /// </summary>
        private DbDataReader drWrk;
        private string sSqlWrk;
        private string sWhereWrk;
        private string sFilterWrk;
        private string[] arwrk;
        private ArrayList alwrk;
        private OrderedDictionary odwrk;
        private string[] armultiwrk;

        // Fields
        public int lDisplayRecs;
        /// <summary>
        /// Record positions are 1-based; lDisplayRecs -1 means all records, and lTotalRecs stays -1
        /// until LoadRecordset counts rows.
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
        public int x_ewPriv;
        public cNumericPager Pager;

        //
        // Page main processing
        //
        public void Page_Main()
        {
            // Defaults before request parameters are read: 20 records per page and a pager range
            // of 10 page links.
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
            // When the request is not for this page, the whole block is skipped and only the
            // paging, sort and search state already in the session is used.
            if (IsPageRequest()) { // Validate request

                // Set up records per page
                SetUpDisplayRecs();

                // Handle reset command
                ResetCmd();

                // Check QueryString parameters
                if (ObjForm.GetValue("a_list") == "") {
                    // With no posted "a_list" field the action comes from the query string:
                    // "cancel" leaves inline mode and "gridedit" records grid edit mode in the
                    // session.
                    if (ew_Get("a") != "") {
                        CCAgentCampaigns.CurrentAction = ew_Get("a");

                        // Clear inline mode
                        if (CCAgentCampaigns.CurrentAction == "cancel")
                            ClearInlineMode();

                        // Switch to grid edit mode
                        if (CCAgentCampaigns.CurrentAction == "gridedit")
                            GridEditMode();
                    }
                } else {
                    // A posted "a_list" field takes precedence over the query "a" value as the
                    // current action.
                    CCAgentCampaigns.CurrentAction = ObjForm.GetValue("a_list"); // Get action

                    // Grid Update
                    if (CCAgentCampaigns.CurrentAction == "gridupdate" || CCAgentCampaigns.CurrentAction == "gridoverwrite") {
                        // A grid update is carried out only while the session says grid edit mode
                        // is on, so a posted update that never went through "a=gridedit" changes
                        // nothing.
                        if (ew_SameStr(ew_Session["CallcentermaskeCY_InlineMode"], "gridedit"))
                            GridUpdate();
                    }
                }

                // Set up list options
                SetupListOptions();

                // Get search values for advanced search
                LoadSearchValues();

                // Validate search
                if (!ValidateSearch())
                    Message = ParentPage.gsSearchError;

                // Restore search parms from Session
                RestoreSearchParms();

                // Call Recordset SearchValidated event
                CCAgentCampaigns.Recordset_SearchValidated();

                // Set up sorting order
                SetUpSortOrder();

                // Get advanced search criteria
                if (ParentPage.gsSearchError == "")
                    sSrchAdvanced = AdvancedSearchWhere();

                // Set up sorting order
                SetUpSortOrder();
            }

            // Restore display records
            if (CCAgentCampaigns.RecordsPerPage == -1 || CCAgentCampaigns.RecordsPerPage > 0)
                lDisplayRecs = CCAgentCampaigns.RecordsPerPage; // Restore from Session
            else
                lDisplayRecs = 20; // Load default

            // Load sorting order
            LoadSortOrder();

            // Build search criteria
            if (sSrchAdvanced != "") {
                // Joins the clause already held with the advanced one: "A" and "B" give "(A) AND
                // (B)"; with nothing held the advanced clause is used alone.
                if (sSrchWhere != "")
                    sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchAdvanced + ")";
                else
                    sSrchWhere = sSrchAdvanced;
            }

            // Call Recordset Searching event
            CCAgentCampaigns.Recordset_Searching(ref sSrchWhere);

            // Save search criteria
            if (sSrchWhere != "") {
                // A clause with no advanced part can only have come from the Recordset_Searching
                // hook, so the stored advanced values are cleared and not reapplied later.
                if (sSrchAdvanced == "")
                    ResetAdvancedSearchParms();
                // The clause is saved in the session; new criteria from the query (RestoreSearch
                // false) send paging back to record 1, while restored criteria keep the saved
                // start.
                CCAgentCampaigns.SearchWhere = sSrchWhere; // Save to Session
                if (!RestoreSearch) {
                    lStartRec = 1; // Reset start record counter
                    CCAgentCampaigns.StartRecordNumber = lStartRec;
                }
            } else {
                // With no clause this request, the last saved search clause is reused, so a search
                // persists across plain page requests.
                sSrchWhere = CCAgentCampaigns.SearchWhere;
            }

            // Build filter
            sFilter = "";
            // Without list permission "(0=1)" matches no row; any other parts are ANDed onto it
            // below.
            if (!Security.CanList)
                sFilter = "(0=1)"; // Filter all records
            // Each part is wrapped before joining: "(0=1)" with detail filter "X" becomes "((0=1))
            // AND (X)"; the search clause is then joined the same way.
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
            CCAgentCampaigns.SessionWhere = sFilter;
            // The final filter goes to the session for the list query, and CurrentFilter is
            // cleared so a key filter left by GridUpdate or EditRow does not carry over.
            CCAgentCampaigns.CurrentFilter = "";
        }

        // Set up number of records displayed per page
        public void SetUpDisplayRecs()
        {
            // "RecPerPage=50" sets 50, "all" in any letter case sets -1, other text sets 20; "0"
            // is stored as 0, which Page_Main later maps to 20. Any value given also resets paging
            // to record 1.
            string sWrk = ew_Get("RecPerPage");
            if (sWrk != "") {
                if (Information.IsNumeric(sWrk)) {
                    lDisplayRecs = ew_ConvertToInt(sWrk);
                } else {
                    if (ew_SameText(sWrk, "all")) { // Display all records
                        lDisplayRecs = -1;
                    } else {
                        lDisplayRecs = 20; // Non-numeric, load default
                    }
                }
                CCAgentCampaigns.RecordsPerPage = lDisplayRecs; // Save to Session

                // Reset start position
                lStartRec = 1;
                CCAgentCampaigns.StartRecordNumber = lStartRec;
            }
        }

        // Clear inline mode
        private void ClearInlineMode()
        {
            // Clears both the current action and the session flag that permits grid updates.
            CCAgentCampaigns.CurrentAction = "";
            ew_Session["CallcentermaskeCY_InlineMode"] = "";
        }

        // Switch to Grid Edit mode
        private void GridEditMode()
        {
            // This session flag is what Page_Main checks before it allows a grid update.
            ew_Session["CallcentermaskeCY_InlineMode"] = "gridedit";
        }

        // Perform update to Grid
        private void GridUpdate()
        {
            // Posted rows are numbered from 1; all updates share one transaction, so they take
            // effect together or not at all.
            int nRowIndex = 1;
            bool bGridUpdate = true;
            string sKey = "";

            // Begin transaction
            Conn.BeginTrans();
            // The batch-start audit entry is written after the transaction begins.
            WriteAuditTrailDummy(Language.Phrase("BatchUpdateBegin")); // Batch update begin

            // Get old recordset
            CCAgentCampaigns.CurrentFilter = BuildKeyFilter();
            // BuildKeyFilter ORs together the key filters of every posted row; the same SQL is run
            // again after a commit to refresh the data.
            string sSql = CCAgentCampaigns.SQL;
            Conn.GetRows(sSql);

            // Update row index
            // Update all rows based on key
            ObjForm.Index = nRowIndex;
            // Setting ObjForm.Index selects the posted row whose key is read; the loop stops at
            // the first index that has no key.
            string rowkey = ObjForm.GetValue("k_key");
            while (rowkey != "") {
                LoadFormValues();
                // Form validation is checked first; a row with an invalid key or a failed EditRow
                // also fails the batch.
                if (! ValidateForm()) {
                    bGridUpdate = false;
                    Message = ParentPage.gsFormError;
                } else {
                    if (SetupKeyValues(rowkey)) {
                        // Email is turned off for each row of a grid update before the row is
                        // edited.
                        CCAgentCampaigns.SendEmail = false;
                        bGridUpdate = EditRow(); // Update this row
                    } else {
                        bGridUpdate = false;
                    }
                }
                // The first failing row stops the loop; rows already updated in this transaction
                // are undone by the rollback below.
                if (! bGridUpdate) break;
                if (sKey != "") sKey += ", ";
                sKey += rowkey;
                nRowIndex += 1;
                ObjForm.Index = nRowIndex;
                rowkey = ObjForm.GetValue("k_key");
            }
            // Only a batch with no failed row is committed, followed by the success audit entry,
            // the UpdateSuccess message and leaving grid edit mode.
            if (bGridUpdate) {
                Conn.CommitTrans(); // Commit transaction
                Conn.GetRows(sSql); // Refresh Data
                WriteAuditTrailDummy(Language.Phrase("BatchUpdateSuccess")); // Batch update success
                Message = Language.Phrase("UpdateSuccess"); // Set up success message
                ClearInlineMode(); // Clear inline edit mode
            }  else {
                // On failure the work is rolled back, UpdateFailed is used only if no more
                // specific message was set, and the action stays "gridedit" so the grid is shown
                // again for correction.
                Conn.RollbackTrans(); // Rollback transaction
                WriteAuditTrailDummy(Language.Phrase("BatchUpdateRollback")); // Batch update rollback
                if (Message == "")
                    Message = Language.Phrase("UpdateFailed");
                CCAgentCampaigns.EventCancelled = true; // Set event cancelled status
                CCAgentCampaigns.CurrentAction = "gridedit"; // Stay in Grid Edit mode
            }
        }

        // Build filter for all keys
        public string BuildKeyFilter()
        {
            // Keys "3" and "8" give "<filter for 3> OR <filter for 8>", with KeyFilter read right
            // after SetupKeyValues stores each key; any invalid key replaces the whole filter with
            // "0=1", which matches nothing, and no posted rows give "".
            int nRowIndex = 1;
            string rowkey;
            string sFilter = "";
            ObjForm.Index = nRowIndex;
            rowkey = ObjForm.GetValue("k_key");
            while (rowkey != "") {
                if (SetupKeyValues(rowkey)) {
                    string sThisKey;
                    sThisKey = CCAgentCampaigns.KeyFilter;
                    if (sFilter != "") sFilter += " OR ";
                    sFilter += sThisKey;
                } else {
                    sFilter = "0=1";
                    break;
                }
                nRowIndex += 1;
                ObjForm.Index = nRowIndex;
                rowkey = ObjForm.GetValue("k_key");
            }

            // Return filter
            return sFilter;
        }

        // Set up key values
        public bool SetupKeyValues(string key)
        {
            // Only the first comma-separated part is used, as AdminsID: "12,x" sets "12" and
            // returns true, while "abc" or "" fails the numeric check and returns false.
            string sKeyFld;
            string[] arrKeyFlds;
            sKeyFld = key;
            arrKeyFlds = sKeyFld.Split(',');
            if (arrKeyFlds.Length >= 1) {
                CCAgentCampaigns.AdminsID.FormValue = arrKeyFlds[0];
                if (! Information.IsNumeric(CCAgentCampaigns.AdminsID.FormValue))
                    return false;
            } else {
                return false;
            }

            // Return true if keys exists
            return true;
        }

        // Restore form values for current row
        public void RestoreCurrentRowFormValues(int idx)
        {
            // In grid add every row reloads its posted values; in grid edit a row reloads them
            // only when its posted key equals the AdminsID being rendered, so values from a failed
            // update reappear on the matching row.
            string rowkey;
            ObjForm.Index = idx;
            if (CCAgentCampaigns.CurrentAction == "gridadd") // Grid add
                LoadFormValues(); // Load form values
            if (CCAgentCampaigns.CurrentAction == "gridedit") { // Grid edit
                rowkey = ObjForm.GetValue("k_key");
                string[] sKeys = rowkey.Split(',');
                if (sKeys.Length >= 1) {
                    if (ew_SameStr(sKeys[0], CCAgentCampaigns.AdminsID.CurrentValue))
                        LoadFormValues(); // Load form values
                }
            }
        }

        // Advanced search WHERE clause based on QueryString
        private string AdvancedSearchWhere()
        {
            // Users without search permission get no advanced clause; otherwise the callcenter and
            // campaign criteria are joined with AND.
            if (!Security.CanSearch) return "";
            string sWhere = "";
            BuildSearchSql(ref sWhere, CCAgentCampaigns.AdminsCallcenter, false); // AdminsCallcenter
            BuildSearchSql(ref sWhere, CCAgentCampaigns.AdminsCampaign, false); // AdminsCampaign
            // Search parameters are saved to the session only when at least one field produced
            // SQL, so an empty search leaves earlier saved values alone.
            if (sWhere != "") {
                SetSearchParm(CCAgentCampaigns.AdminsCallcenter); // AdminsCallcenter
                SetSearchParm(CCAgentCampaigns.AdminsCampaign); // AdminsCampaign
            }
            return sWhere;
        }

        // Build search SQL
        public void BuildSearchSql(ref string Where, cField Fld, bool MultiValue)
        {
            // Drops the first two characters of FldVar; SetSearchParm and GetSearchParm put their
            // own prefixes on the same remainder.
            string FldParm = Fld.FldVar.Substring(2);
            string FldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue);
            string FldOpr = Fld.AdvancedSearch.SearchOperator;
            string FldCond = Fld.AdvancedSearch.SearchCondition;
            string FldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2);
            string FldOpr2 = Fld.AdvancedSearch.SearchOperator2;
            string sSql = "";
            // Operators are trimmed and upper-cased, and a blank one becomes "=".
            FldOpr = FldOpr.Trim().ToUpper();
            if (FldOpr == "") FldOpr = "=";
            FldOpr2 = FldOpr2.Trim().ToUpper();
            if (FldOpr2 == "") FldOpr2 = "=";
            // Multi-value matching applies only to LIKE, and only when a second value is not
            // compared with another operator; both callers here pass false anyway.
            if (FldOpr != "LIKE") MultiValue = false;
            if (FldOpr2 != "LIKE" && FldVal2 != "") MultiValue = false;
            if (MultiValue) {
                string sSql1 = (FldVal != "") ? ew_GetMultiSearchSql(ref Fld, FldVal) : ""; // Field value 1
                string sSql2 = (FldVal2 != "" && FldCond != "") ? ew_GetMultiSearchSql(ref Fld, FldVal2) : ""; // Field value 2
                sSql = sSql1;
                if (sSql2 != "")
                    sSql = (sSql != "") ? "(" + sSql + ") " + FldCond + " (" + sSql2 + ")" : sSql2;
            } else {
                // The single-value path converts booleans and dates into stored form before the
                // SQL is built.
                FldVal = ConvertSearchValue(ref Fld, FldVal);
                FldVal2 = ConvertSearchValue(ref Fld, FldVal2);
                sSql = ew_GetSearchSql(ref Fld, FldVal, FldOpr, FldCond, FldVal2, FldOpr2);
            }
            // Each field's SQL is wrapped and ANDed onto what is there: "(A)" and then "(A) AND
            // (B)"; a field that yields nothing adds nothing.
            if (sSql != "") {
                if (Where != "")
                    Where += " AND ";
                Where += "(" + sSql + ")";
            }
        }

        // Set search parameters
        public void SetSearchParm(cField Fld)
        {
            // Session keys use fixed prefixes: x_ for the value, z_ the operator, v_ the condition
            // joining two values, y_ the second value and w_ the second operator.
            string pfx = Fld.FldVar.Substring(2);
            CCAgentCampaigns.SetAdvancedSearch("x_" + pfx, Fld.AdvancedSearch.SearchValue);
            CCAgentCampaigns.SetAdvancedSearch("z_" + pfx, Fld.AdvancedSearch.SearchOperator);
            CCAgentCampaigns.SetAdvancedSearch("v_" + pfx, Fld.AdvancedSearch.SearchCondition);
            CCAgentCampaigns.SetAdvancedSearch("y_" + pfx, Fld.AdvancedSearch.SearchValue2);
            CCAgentCampaigns.SetAdvancedSearch("w_" + pfx, Fld.AdvancedSearch.SearchOperator2);
        }

        // Get search parameters
        public void GetSearchParm(cField Fld)
        {
            // Reverses SetSearchParm, loading all five parts from the session into the field.
            string pfx = Fld.FldVar.Substring(2);
            Fld.AdvancedSearch.SearchValue = CCAgentCampaigns.GetAdvancedSearch("x_" + pfx);
            Fld.AdvancedSearch.SearchOperator = CCAgentCampaigns.GetAdvancedSearch("z_" + pfx);
            Fld.AdvancedSearch.SearchCondition = CCAgentCampaigns.GetAdvancedSearch("v_" + pfx);
            Fld.AdvancedSearch.SearchValue2 = CCAgentCampaigns.GetAdvancedSearch("y_" + pfx);
            Fld.AdvancedSearch.SearchOperator2 = CCAgentCampaigns.GetAdvancedSearch("w_" + pfx);
        }

        // Convert search value
        public string ConvertSearchValue(ref cField Fld, string FldVal)
        {
            // Booleans become "1" when the value is "1" and "0" for any other non-empty value;
            // dates are turned from the field's display format back into stored form; empty values
            // pass through unchanged.
            if (Fld.FldDataType == EW_DATATYPE_BOOLEAN) {
                if (ew_NotEmpty(FldVal))
                    FldVal = (FldVal == "1") ? "1" : "0";
            } else if (Fld.FldDataType == EW_DATATYPE_DATE) {
                if (ew_NotEmpty(FldVal))
                    FldVal = ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
            }
            return FldVal;
        }

        // Reset search parameters
        public void ResetSearchParms()
        {

            // Clear search WHERE clause
            sSrchWhere = "";
            // Clears both the working clause and the copy in the session.
            CCAgentCampaigns.SearchWhere = sSrchWhere;

            // Clear advanced search parameters
            ResetAdvancedSearchParms();
        }

        // Clear all advanced search parameters
        public void ResetAdvancedSearchParms()
        {
            // Clears only the x_ values of the two search fields; operators and second values stay
            // in the session.
            CCAgentCampaigns.SetAdvancedSearch("x_AdminsCallcenter", "");            
            CCAgentCampaigns.SetAdvancedSearch("x_AdminsCampaign", "");
        }

        // Restore all search parameters
        public bool RestoreSearch = false;
        /// <summary>
        /// Any x_ value in the query means a new search, so nothing is restored and RestoreSearch
        /// becomes false; otherwise the saved parameters of both fields are loaded, replacing the
        /// empty values LoadSearchValues read.
        /// </summary>
        public void RestoreSearchParms()
        {
            bool bRestore = true;

            // Get search criteria for advanced search
            if (ew_Get("x_AdminsCallcenter") != "") bRestore = false;
            if (ew_Get("x_AdminsCampaign") != "") bRestore = false;
            RestoreSearch = bRestore;
            if (bRestore) {
                GetSearchParm(CCAgentCampaigns.AdminsCallcenter);
                GetSearchParm(CCAgentCampaigns.AdminsCampaign);
            }
        }

        // Set up sort parameters
        public void SetUpSortOrder()
        {

            // Check for an order parameter
            if (ew_Get("order") != "") {
                // Stores the requested order and its type, lets each of the three sortable fields
                // update its sort state from them, then returns to the first record.
                CCAgentCampaigns.CurrentOrder = ew_Get("order");
                CCAgentCampaigns.CurrentOrderType = ew_Get("ordertype");

                // Field AdminsCallcenter
                CCAgentCampaigns.UpdateSort(CCAgentCampaigns.AdminsCallcenter);

                // Field AdminsName
                CCAgentCampaigns.UpdateSort(CCAgentCampaigns.AdminsName);

                // Field AdminsCampaign
                CCAgentCampaigns.UpdateSort(CCAgentCampaigns.AdminsCampaign);
                CCAgentCampaigns.StartRecordNumber = 1; // Reset start position
            }
        }

        // Load sort order parameters
        public void LoadSortOrder()
        {
            // When the session holds no order, the table's default ORDER BY is copied into the
            // session.
            string sOrderBy = CCAgentCampaigns.SessionOrderBy; // Get Default ORDER BY
            if (sOrderBy == "" && CCAgentCampaigns.SqlOrderBy != "")
            {
                sOrderBy = CCAgentCampaigns.SqlOrderBy;
                CCAgentCampaigns.SessionOrderBy = sOrderBy;
            }
        }

        // Reset command
        public void ResetCmd()
        {

            // Check reset command
            if (ew_Get("cmd") != "") {
                // "reset" or "resetall" clears the search and "resetsort" clears the stored order
                // and the sort of each field; any "cmd" value, even an unknown one, returns paging
                // to record 1.
                string sCmd = ew_Get("cmd");

                // Reset search criteria
                if (ew_SameText(sCmd, "reset") || ew_SameText(sCmd, "resetall"))
                    ResetSearchParms();

                // Reset Sort Criteria
                if (ew_SameText(sCmd, "resetsort")) {
                    string sOrderBy = "";
                    CCAgentCampaigns.SessionOrderBy = sOrderBy;
                    CCAgentCampaigns.AdminsCallcenter.Sort = "";
                    CCAgentCampaigns.AdminsName.Sort = "";
                    CCAgentCampaigns.AdminsCampaign.Sort = "";
                }

                // Reset start position
                lStartRec = 1;
                CCAgentCampaigns.StartRecordNumber = lStartRec;
            }
        }

        // Set up list options
        public void SetupListOptions()
        {

            // Load list options
            ListOptions_Load();

            // Hide list options
            if (CCAgentCampaigns.Export != "" ||
                CCAgentCampaigns.CurrentAction == "gridadd" || CCAgentCampaigns.CurrentAction == "gridedit") {
                // Row options are hidden in exports and in the grid add and grid edit modes.
                ListOptions.HideAllOptions();
            }
        }

        // Render list options
        public void RenderListOptions()
        {
            // Restores the default list options for the row being rendered.
            ListOptions.LoadDefault();

            // Set up row action and key
            if (CCAgentCampaigns.CurrentAction == "gridedit") {
                // Adds a hidden key field per row for grid edit: row 2 with AdminsID 15 gives name
                // "k2_key" and value "15", which GridUpdate and BuildKeyFilter read back. The text
                // is appended to sMultiSelectKey, which is not reset here.
                sMultiSelectKey += "<input type=\"hidden\" name=\"k" + lRowIndex + "_key\" id=\"k" + lRowIndex + "_key\" value=\"" + Convert.ToString(CCAgentCampaigns.AdminsID.CurrentValue) + "\" />";
            }
            RenderListOptionsExt();

            // Call ListOptions Rendered event
            ListOptions_Rendered();
        }

        public string sMultiSelectKey;

        // Render extended list options
        public void RenderListOptionsExt()
        {
        }

        // Set up starting record parameters
        public void SetUpStartRec()
        {
            // With zero records per page there is no page boundary to compute.
            if (lDisplayRecs == 0)
                return;

            // Check for a START parameter
            if (IsPageRequest()) {
                // An explicit "start" wins over "pageno"; both are stored as the new start record.
                if (ew_Get("start") != "" && Information.IsNumeric(ew_Get("start"))) {
                    lStartRec = ew_ConvertToInt(ew_Get("start"));
                    CCAgentCampaigns.StartRecordNumber = lStartRec;
                } else  if (ew_Get("pageno") != "" && Information.IsNumeric(ew_Get("pageno"))) {
                    int nPageNo = ew_ConvertToInt(ew_Get("pageno"));
                    // Page to record: 20 per page, page 3 gives (3-1)*20+1 = 41; with 45 records
                    // page 5 gives 81, which is capped at the last page start ((45-1)/20)*20+1 =
                    // 41.
                    lStartRec = (nPageNo - 1) * lDisplayRecs + 1;
                    if (lStartRec <= 0)
                        lStartRec = 1;
                    else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1)
                        lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
                    CCAgentCampaigns.StartRecordNumber = lStartRec;
                }
            }

            // Check if correct start record counter
            lStartRec = CCAgentCampaigns.StartRecordNumber;
            if (lStartRec <= 0) {
                lStartRec = 1; // Reset start record counter
                CCAgentCampaigns.StartRecordNumber = lStartRec;
            } else if (lStartRec > lTotalRecs) { // Avoid starting record > total records
                lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to last page first record
                CCAgentCampaigns.StartRecordNumber = lStartRec;
            } else if (((lStartRec - 1) % lDisplayRecs) != 0) {
                lStartRec = (((lStartRec - 1) / lDisplayRecs)) * lDisplayRecs + 1; // Point to page boundary
                CCAgentCampaigns.StartRecordNumber = lStartRec;
            }
        }

        // Load default values
        public void LoadDefaultValues()
        {
        }

        // Load search values for validation
        public void LoadSearchValues()
        {

            // AdminsCallcenter
            CCAgentCampaigns.AdminsCallcenter.AdvancedSearch.SearchValue = ew_Get("x_AdminsCallcenter");
            // Only the value and operator come from the query string; condition and second values
            // are left as they are.
            CCAgentCampaigns.AdminsCallcenter.AdvancedSearch.SearchOperator = ew_Get("z_AdminsCallcenter");

            // AdminsCampaign
            CCAgentCampaigns.AdminsCampaign.AdvancedSearch.SearchValue = ew_Get("x_AdminsCampaign");
            CCAgentCampaigns.AdminsCampaign.AdvancedSearch.SearchOperator = ew_Get("z_AdminsCampaign");
        }

        // Load form values
        public void LoadFormValues()
        {
            // Each field takes its posted "x_" value as FormValue and its posted "o_" value as
            // OldValue; AdminsID has no old value.
            CCAgentCampaigns.AdminsCallcenter.FormValue = ObjForm.GetValue("x_AdminsCallcenter");
            CCAgentCampaigns.AdminsCallcenter.OldValue = ObjForm.GetValue("o_AdminsCallcenter");
            CCAgentCampaigns.AdminsName.FormValue = ObjForm.GetValue("x_AdminsName");
            CCAgentCampaigns.AdminsName.OldValue = ObjForm.GetValue("o_AdminsName");
            CCAgentCampaigns.AdminsCampaign.FormValue = ObjForm.GetValue("x_AdminsCampaign");
            CCAgentCampaigns.AdminsCampaign.OldValue = ObjForm.GetValue("o_AdminsCampaign");
            CCAgentCampaigns.AdminsID.FormValue = ObjForm.GetValue("x_AdminsID");
        }

        // Restore form values
        public void RestoreFormValues()
        {
            // Copies the posted values into CurrentValue so rendering shows what was submitted.
            CCAgentCampaigns.AdminsCallcenter.CurrentValue = CCAgentCampaigns.AdminsCallcenter.FormValue;
            CCAgentCampaigns.AdminsName.CurrentValue = CCAgentCampaigns.AdminsName.FormValue;
            CCAgentCampaigns.AdminsCampaign.CurrentValue = CCAgentCampaigns.AdminsCampaign.FormValue;
            CCAgentCampaigns.AdminsID.CurrentValue = CCAgentCampaigns.AdminsID.FormValue;
        }

        // Load recordset
        public OdbcDataReader LoadRecordset()
        {

            // Call Recordset Selecting event
            CCAgentCampaigns.Recordset_Selecting(ref CCAgentCampaigns.CurrentFilter);

            // Load list page SQL
            string sSql = CCAgentCampaigns.ListSQL;

            // Load recordset (opened bi-directional for move previous)
            lTotalRecs = -1; // Get the real total rows no matter "SELECT TOP n" or not
            // lTotalRecs is set to -1 just before, so when rows exist the reader is read to the
            // end to count them and then reopened, since an OdbcDataReader moves forward only;
            // with no rows or a null reader the count stays -1.
            OdbcDataReader rs = Conn.GetDataReader(sSql);
            if (lTotalRecs < 0 && rs != null && rs.HasRows) { // Count again
                lTotalRecs = 0;
                while (rs.Read())
                    lTotalRecs += 1;
                rs.Close();
                rs = Conn.GetDataReader(sSql);
            }

            // Call Recordset Selected event
            CCAgentCampaigns.Recordset_Selected(rs);
            return rs;
        }

        // Load row based on key values
        public bool LoadRow()
        {
            // The Row_Selecting hook may change the key filter before it becomes the current
            // filter.
            OdbcDataReader rs = null;
            string sFilter = CCAgentCampaigns.KeyFilter;

            // Call Row Selecting event
            CCAgentCampaigns.Row_Selecting(ref sFilter);

            // Load sql based on filter
            CCAgentCampaigns.CurrentFilter = sFilter;
            string sSql = CCAgentCampaigns.SQL;

            // Load recordset
            try {
                // The temporary reader is closed in finally on every path, and any exception
                // during the load makes the method return false.
                rs = Conn.GetTempDataReader(sSql);                
                if (!rs.Read()) {
                    return false;
                } else {
                    LoadRowValues(ref rs);
                    CCAgentCampaigns.Row_Selected(rs);
                    return true;
                }
            } catch {
                return false;
            } finally {
                Conn.CloseTempDataReader();
            }
        }

        // Load row values from recordset
        public void LoadRowValues(ref OdbcDataReader RsRow)
        {
            // Copies the four columns of the current reader row into the field objects by column
            // name.
            CCAgentCampaigns.AdminsID.DbValue = RsRow["AdminsID"];
            CCAgentCampaigns.AdminsCallcenter.DbValue = RsRow["AdminsCallcenter"];
            CCAgentCampaigns.AdminsName.DbValue = RsRow["AdminsName"];
            CCAgentCampaigns.AdminsCampaign.DbValue = RsRow["AdminsCampaign"];
        }

        // Numeric value for lookup SQL
        private string SqlNumber(object value)
        {
            // A non-numeric value becomes NULL, so a lookup such as "[CallcentersID] = NULL"
            // matches no row because SQL comparisons with NULL are never true.
            return Information.IsNumeric(value) ? ew_AdjustSql(value) : "NULL";
        }

        // Render row
        public void RenderRow()
        {
            // Row URLs are read from the table object anew for each row.
            ViewUrl = CCAgentCampaigns.ViewUrl;
            EditUrl = CCAgentCampaigns.EditUrl;
            InlineEditUrl = CCAgentCampaigns.InlineEditUrl;
            CopyUrl = CCAgentCampaigns.CopyUrl;
            InlineCopyUrl = CCAgentCampaigns.InlineCopyUrl;
            DeleteUrl = CCAgentCampaigns.DeleteUrl;

            // Call Row_Rendering event
            CCAgentCampaigns.Row_Rendering();

            // Common render codes

            // AdminsCallcenter
            CCAgentCampaigns.AdminsCallcenter.CellCssStyle = "width: 200px; white-space: nowrap;";
            // Styles and attribute collections are reset on every call so nothing from the
            // previous row carries over.
            CCAgentCampaigns.AdminsCallcenter.CellCssClass = "";
            CCAgentCampaigns.AdminsCallcenter.CellAttrs.Clear();
            CCAgentCampaigns.AdminsCallcenter.ViewAttrs.Clear();
            CCAgentCampaigns.AdminsCallcenter.EditAttrs.Clear();

            // AdminsName
            CCAgentCampaigns.AdminsName.CellCssStyle = "width: 200px; white-space: nowrap;";
            CCAgentCampaigns.AdminsName.CellCssClass = "";
            CCAgentCampaigns.AdminsName.CellAttrs.Clear();
            CCAgentCampaigns.AdminsName.ViewAttrs.Clear();
            CCAgentCampaigns.AdminsName.EditAttrs.Clear();

            // AdminsCampaign
            CCAgentCampaigns.AdminsCampaign.CellCssStyle = "width: 200px; white-space: nowrap;";
            CCAgentCampaigns.AdminsCampaign.CellCssClass = "";
            CCAgentCampaigns.AdminsCampaign.CellAttrs.Clear();
            CCAgentCampaigns.AdminsCampaign.ViewAttrs.Clear();
            CCAgentCampaigns.AdminsCampaign.EditAttrs.Clear();
            if(CCAgentCampaigns.RowType == EW_ROWTYPE_VIEW) { // View row

                // AdminsCallcenter
                if (ew_NotEmpty(CCAgentCampaigns.AdminsCallcenter.CurrentValue)) {
                    // View row: looks up the callcenter name, only among IDs above 1; when no name
                    // is found the raw value is shown, and an empty value becomes DBNull, which
                    // prints as "".
                    sFilterWrk = "[CallcentersID] = " + SqlNumber(CCAgentCampaigns.AdminsCallcenter.CurrentValue);
                sSqlWrk = "SELECT [CallcentersName] FROM [dbo].[Callcenters]";
                sWhereWrk = "([CallcentersID] > 1)";
                if (sFilterWrk != "")
                    sWhereWrk += " AND (" + sFilterWrk + ")";
                if (sWhereWrk != "")
                    sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CallcentersName] Asc";

                // Lookup data from database
                drWrk = Conn.GetTempDataReader(sSqlWrk);
                if (drWrk.Read()) {
                    CCAgentCampaigns.AdminsCallcenter.ViewValue = drWrk["CallcentersName"];
                } else {
                    CCAgentCampaigns.AdminsCallcenter.ViewValue = CCAgentCampaigns.AdminsCallcenter.CurrentValue;
                }
                Conn.CloseTempDataReader();
                } else {
                    CCAgentCampaigns.AdminsCallcenter.ViewValue = System.DBNull.Value;
                }
                // Convert.ToString turns DBNull into "" before upper-casing, so empty callcenters
                // show as blank.
                CCAgentCampaigns.AdminsCallcenter.ViewValue = Convert.ToString(CCAgentCampaigns.AdminsCallcenter.ViewValue).ToUpper();
                CCAgentCampaigns.AdminsCallcenter.CssStyle = "font-weight:bold;";
                CCAgentCampaigns.AdminsCallcenter.CssClass = "";
                CCAgentCampaigns.AdminsCallcenter.ViewCustomAttributes = "";

                // AdminsName
                CCAgentCampaigns.AdminsName.ViewValue = CCAgentCampaigns.AdminsName.CurrentValue;
                CCAgentCampaigns.AdminsName.ViewValue = Convert.ToString(CCAgentCampaigns.AdminsName.ViewValue).ToUpper();
                CCAgentCampaigns.AdminsName.CssStyle = "font-weight:bold;";
                CCAgentCampaigns.AdminsName.CssClass = "";
                CCAgentCampaigns.AdminsName.ViewCustomAttributes = "";

                // AdminsCampaign
                if (ew_NotEmpty(CCAgentCampaigns.AdminsCampaign.CurrentValue)) {
                    // Looks up the campaign name; a missing row or an empty value both show the
                    // AllRecords phrase.
                    sFilterWrk = "[CampaignsID] = " + SqlNumber(CCAgentCampaigns.AdminsCampaign.CurrentValue);
                sSqlWrk = "SELECT [CampaignsName] FROM [dbo].[Campaigns]";
                sWhereWrk = "(" + sFilterWrk + ")";
                sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CampaignsName] Asc";

                // Lookup data from database
                drWrk = Conn.GetTempDataReader(sSqlWrk);
                if (drWrk.Read()) {
                    CCAgentCampaigns.AdminsCampaign.ViewValue = drWrk["CampaignsName"];
                } else {
                    CCAgentCampaigns.AdminsCampaign.ViewValue = Language.Phrase("AllRecords");
                }
                Conn.CloseTempDataReader();
                } else {
                    CCAgentCampaigns.AdminsCampaign.ViewValue = Language.Phrase("AllRecords");
                }
                CCAgentCampaigns.AdminsCampaign.ViewValue = Convert.ToString(CCAgentCampaigns.AdminsCampaign.ViewValue).ToUpper();
                CCAgentCampaigns.AdminsCampaign.CssStyle = "";
                CCAgentCampaigns.AdminsCampaign.CssClass = "";
                CCAgentCampaigns.AdminsCampaign.ViewCustomAttributes = "";

                // AdminsCallcenter
                CCAgentCampaigns.AdminsCallcenter.HrefValue = "";
                CCAgentCampaigns.AdminsCallcenter.TooltipValue = "";

                // AdminsName
                CCAgentCampaigns.AdminsName.HrefValue = "";
                CCAgentCampaigns.AdminsName.TooltipValue = "";

                // AdminsCampaign
                CCAgentCampaigns.AdminsCampaign.HrefValue = "";
                CCAgentCampaigns.AdminsCampaign.TooltipValue = "";
            } else if(CCAgentCampaigns.RowType == EW_ROWTYPE_EDIT) { // Edit row

                // AdminsCallcenter
                CCAgentCampaigns.AdminsCallcenter.EditCustomAttributes = "";
                // Edit row: the callcenter is shown as its name, not offered as a choice, so only
                // the campaign is editable in the grid.
                if (ew_NotEmpty(CCAgentCampaigns.AdminsCallcenter.CurrentValue)) {
                    sFilterWrk = "[CallcentersID] = " + SqlNumber(CCAgentCampaigns.AdminsCallcenter.CurrentValue);
                sSqlWrk = "SELECT [CallcentersName] FROM [dbo].[Callcenters]";
                sWhereWrk = "([CallcentersID] > 1)";
                if (sFilterWrk != "")
                    sWhereWrk += " AND (" + sFilterWrk + ")";
                if (sWhereWrk != "")
                    sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CallcentersName] Asc";

                // Lookup data from database
                drWrk = Conn.GetTempDataReader(sSqlWrk);
                if (drWrk.Read()) {
                    CCAgentCampaigns.AdminsCallcenter.EditValue = drWrk["CallcentersName"];
                } else {
                    CCAgentCampaigns.AdminsCallcenter.EditValue = CCAgentCampaigns.AdminsCallcenter.CurrentValue;
                }
                Conn.CloseTempDataReader();
                } else {
                    CCAgentCampaigns.AdminsCallcenter.EditValue = System.DBNull.Value;
                }
                CCAgentCampaigns.AdminsCallcenter.EditValue = Convert.ToString(CCAgentCampaigns.AdminsCallcenter.EditValue).ToUpper();
                CCAgentCampaigns.AdminsCallcenter.CssStyle = "font-weight:bold;";
                CCAgentCampaigns.AdminsCallcenter.CssClass = "";
                CCAgentCampaigns.AdminsCallcenter.ViewCustomAttributes = "";

                // AdminsName
                CCAgentCampaigns.AdminsName.EditCustomAttributes = "";
                // The name is also shown read-only and upper-cased.
                CCAgentCampaigns.AdminsName.EditValue = CCAgentCampaigns.AdminsName.CurrentValue;
                CCAgentCampaigns.AdminsName.EditValue = Convert.ToString(CCAgentCampaigns.AdminsName.EditValue).ToUpper();
                CCAgentCampaigns.AdminsName.CssStyle = "font-weight:bold;";
                CCAgentCampaigns.AdminsName.CssClass = "";
                CCAgentCampaigns.AdminsName.ViewCustomAttributes = "";

                // AdminsCampaign
                CCAgentCampaigns.AdminsCampaign.EditCustomAttributes = "";

                // Lookup select
                sSqlWrk = "SELECT Distinct [CampaignsID], [CampaignsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Campaigns] Inner Join [Callcenters] ON CallcentersAdmin = CampaignsAdmin";
                // A non-numeric callcenter gives "CallcentersID = NULL", leaving only the entry
                // inserted below.
                sWhereWrk = "CallcentersID = " + SqlNumber(CCAgentCampaigns.AdminsCallcenter.CurrentValue);
                sWhereWrk += " AND ([CampaignsActive] = 1)";
                sWhereWrk = Campaigns.AddUserIDFilter(sWhereWrk);
                if (sWhereWrk != "")
                    sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CampaignsName] Asc";

                // Lookup
                alwrk = Conn.GetRows(sSqlWrk);
                // A first entry with an empty key and the AllRecords phrase, keyed "0" and "1"
                // like the first two query columns, lets the user pick "all" by posting an empty
                // value.
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0", "");
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("AllRecords"));
                CCAgentCampaigns.AdminsCampaign.EditValue = alwrk;
                
                // AdminsCallcenter
                CCAgentCampaigns.AdminsCallcenter.HrefValue = "";

                // AdminsName
                CCAgentCampaigns.AdminsName.HrefValue = "";

                // AdminsCampaign
                CCAgentCampaigns.AdminsCampaign.HrefValue = "";
            } else if(CCAgentCampaigns.RowType == EW_ROWTYPE_SEARCH) { // Search row

                // AdminsCallcenter
                CCAgentCampaigns.AdminsCallcenter.EditCustomAttributes = "";

                // Lookup select
                sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [dbo].[Callcenters]";
                // Search row: the callcenter list shows IDs above 1, narrowed by the Callcenters
                // user-ID filter, with a PleaseSelect entry first.
                sWhereWrk = "([CallcentersID] > 1)";
                sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
                if (sWhereWrk != "")
                    sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CallcentersName] Asc";

                // Lookup
                alwrk = Conn.GetRows(sSqlWrk);
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0", "");
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                CCAgentCampaigns.AdminsCallcenter.EditValue = alwrk;

                // AdminsName
                CCAgentCampaigns.AdminsName.EditCustomAttributes = "";
                // The name search box gets the HTML-encoded search value.
                CCAgentCampaigns.AdminsName.EditValue = ew_HtmlEncode(CCAgentCampaigns.AdminsName.AdvancedSearch.SearchValue);

                // AdminsCampaign
                CCAgentCampaigns.AdminsCampaign.EditCustomAttributes = "";

                // Lookup select
                sSqlWrk = "SELECT [CampaignsID], [CampaignsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [dbo].[Campaigns]";
                // The campaign list starts unfiltered; a WHERE clause is added only if the user-ID
                // filter returns one.
                sWhereWrk = "";
                sWhereWrk = Campaigns.AddUserIDFilter(sWhereWrk);
                if (sWhereWrk != "")
                    sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CampaignsName] Asc";

                // Lookup
                alwrk = Conn.GetRows(sSqlWrk);
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0", "");
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                CCAgentCampaigns.AdminsCampaign.EditValue = alwrk;
            }
            // Row_Rendered is skipped only for aggregate-init rows.
            if (CCAgentCampaigns.RowType != EW_ROWTYPE_AGGREGATEINIT)
                CCAgentCampaigns.Row_Rendered();
        }

        // Validate search
        public bool ValidateSearch()
        {
            // Clears the shared search error and returns true; AdvancedSearchWhere runs only while
            // that error is empty.
            ParentPage.gsSearchError = "";
            return true;
        }

        // Validate form
        public bool ValidateForm()
        {

            // Initialize form error message
            ParentPage.gsFormError = "";
            // Nothing sets the error between these two lines, so validation passes.
            return (ParentPage.gsFormError == "");
        }

        // Update record based on key values
        public bool EditRow()
        {
            // Reads the row by key, writes the new campaign value, and reports true only after the
            // update has been applied.
            bool EditRow = false;
            OdbcDataReader rs = null;
            string sFilter;
            string sSql;
            OrderedDictionary RsOld = null;
            OrderedDictionary RsNew = new OrderedDictionary();
            sFilter = CCAgentCampaigns.KeyFilter;
            CCAgentCampaigns.CurrentFilter = sFilter;
            sSql = CCAgentCampaigns.SQL;
            try {
                // A failing query stores the exception text in Message and returns false.
                rs = Conn.GetDataReader(sSql);
            } catch(Exception e) {
                Message = e.Message;
                return false;
            }
            // No row for the key returns false with no message, so GridUpdate falls back to
            // UpdateFailed.
            if (!rs.Read()) {
                rs.Close();
                EditRow = false;
            } else {

                // Get old record and new values
                try {
                    // RsOld keeps the full current row for the hook and the audit; RsNew gets only
                    // AdminsCampaign, the single field editable in the grid.
                    RsOld = Conn.GetRow(ref rs);
                    CCAgentCampaigns.AdminsCampaign.SetDbValue(ref RsNew, CCAgentCampaigns.AdminsCampaign.CurrentValue, 0, false);
                } catch(Exception e) {
                    Message = e.Message;
                    EditRow = false;
                }
                rs.Close();

                // Call Row Updating event
                bool bInternalUpdate = CCAgentCampaigns.Row_Updating(RsOld, ref RsNew);
                // Row_Updating can veto the update; a veto shows its CancelMessage once, clearing
                // it, or else the UpdateCancelled phrase.
                if (bInternalUpdate) {
                    try {
                        CCAgentCampaigns.Update(ref RsNew);
                        EditRow = true;
                    } catch(Exception e) {
                        Message = e.Message;
                        EditRow = false;
                    }
                } else {
                    if (CCAgentCampaigns.CancelMessage != "") {
                        Message = CCAgentCampaigns.CancelMessage;
                        CCAgentCampaigns.CancelMessage = "";
                    } else {
                        Message = Language.Phrase("UpdateCancelled");
                    }
                    EditRow = false;
                }
            }

            // Call Row_Updated event
            if (EditRow)
                CCAgentCampaigns.Row_Updated(RsOld, RsNew);
            // The Row_Updated hook and the audit entries run only after a successful update.
            if (EditRow) // Write audit trail
                WriteAuditTrailOnEdit(RsOld, RsNew);
            return EditRow;
        }

        // Load advanced search
        public void LoadAdvancedSearch()
        {
            // Loads only the stored search values; operators and conditions come through
            // GetSearchParm.
            CCAgentCampaigns.AdminsCallcenter.AdvancedSearch.SearchValue = CCAgentCampaigns.GetAdvancedSearch("x_AdminsCallcenter");            
            CCAgentCampaigns.AdminsCampaign.AdvancedSearch.SearchValue = CCAgentCampaigns.GetAdvancedSearch("x_AdminsCampaign");
        }

        // Show Option Link (for opr=link only)
        public bool ShowOptionLink()
        {

            // Check if valid user id
            if (Security.IsLoggedIn() && !Security.IsAdmin() && !Security.IsValidUserID(CCAgentCampaigns.AdminsID.CurrentValue))
                return false;
            // Returns false only for a logged-in user who is not an admin and whose user-ID check
            // on the row's AdminsID fails.
            return true;
        }

        // Write Audit Trail (start/end grid update)
        public void WriteAuditTrailDummy(string typ)
        {
            // Writes one summary audit entry marking the start, success or rollback of a batch,
            // with a 14-digit local timestamp in 24-hour form and empty field, old and new values.
            string table = "CCAgentCampaigns";
            string id = "log";
            string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
            string scrpt = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string user = Convert.ToString(CurrentUserID());
            string action = typ;
            ew_WriteAuditTrail(id, dt, scrpt, user, action, table, ew_CurrentUserIP(), "", "", "");
        }

        // Write Audit Trail (edit page)
        public void WriteAuditTrailOnEdit(OrderedDictionary RsOld, OrderedDictionary RsNew)
        {
            // Writes one "U" audit entry per changed field in RsNew, keyed by the row's AdminsID
            // from RsOld.
            string table = "CCAgentCampaigns";

            // Key value
            string sKeyFld = Convert.ToString(RsOld["AdminsID"]);
            string id = "log";
            string action = "U";
            string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
            string scrpt = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string curruser = Convert.ToString(CurrentUserID());
            // RsNew's keys, copied to an array before the loop, decide which fields are compared,
            // so fields added by Row_Updating are audited as well.
            string[] keys = new string[RsNew.Count];
            RsNew.Keys.CopyTo(keys, 0);
            cField fld;
            foreach (string key in keys)
            {
            fld = CCAgentCampaigns.FieldByName(key);
            // Keys that name no field, and GUID or other-typed fields, are skipped; dates are
            // compared through their format-8 text so that differences the format does not show
            // are ignored.
            if (fld != null && fld.FldDataType != EW_DATATYPE_GUID && fld.FldDataType != EW_DATATYPE_OTHER) {
                object oldvalue = RsOld[key];
                object newvalue = RsNew[key];
                bool compareValue;
                if (fld.FldDataType == EW_DATATYPE_DATE)
                    compareValue = ! ew_SameStr(ew_FormatDateTime(oldvalue, 8), ew_FormatDateTime(newvalue, 8));
                else
                    compareValue = !ew_CompareValue(oldvalue, newvalue);
                // Unchanged fields produce no audit entry.
                if (compareValue) {
                    object keyvalue = sKeyFld;
                    ew_WriteAuditTrail(id, dt, scrpt, curruser, action, table, key, keyvalue, oldvalue, newvalue);
                }
            }
            }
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

        // Form Custom Validate event
        public bool Form_CustomValidate(ref string CustomError)
        {
            // Accepts every form and leaves CustomError unchanged.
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
