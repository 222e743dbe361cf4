/*
 * Lists AddressPool customer rows with advanced search, sorting, paging and a bulk transfer of
 * rows to a call center. Page_Load builds one cAddressPool_list per request and runs its
 * constructor, then Page_Init (profile, login and permission checks, export mode), then Page_Main.
 * Page_Main merges request, session and hook input into a filter saved as
 * AddressPool.SessionWhere. LoadRecordset, SetUpStartRec and RenderRow then work from that filter
 * and from sort and paging values kept in the session, so these carry over between requests.
 * Page_Terminate, reached through Dispose or with a redirect URL, disposes the connection and
 * table objects.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.Web.UI.WebControls;
using Microsoft.VisualBasic;
using ew = XTR7_CallcentermaskeCY;

public partial class AddressPoollist : XTR7_CallcentermaskeCY
{
    /// <summary>
    /// Per-request list object. It stays null until Page_Load assigns it, which is why Page_Unload
    /// checks it before disposing.
    /// </summary>
    public AddressPoollist.cAddressPool_list AddressPool_list;

    /// <summary>
    /// Order matters here: the constructor creates the table objects that Page_Init's permission
    /// checks and Page_Main's filter building use. When Page_Init turns the user away,
    /// Page_Terminate calls Response.Redirect(url), which ends the response. The lines below it
    /// then do not run for that request.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        AddressPool_list = new AddressPoollist.cAddressPool_list(this);
        AddressPool_list.Page_Init();
        Response.Buffer = true;
        // Marks the response as not cacheable, so each visit rebuilds the list from the current
        // session filter and paging state rather than reusing a stored copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        AddressPool_list.Page_Main();

        // The audit entry is written only after Page_Main returns. A request redirected during
        // Page_Init ends before reaching this line.
        AddressPool_list.WriteAuditTrailDummy("Browse");
    }

    protected void Page_Unload(object sender, System.EventArgs e)
    {
        // Dispose runs Page_Terminate with an empty URL, which tears down the connection and table
        // objects without redirecting.
        if (AddressPool_list != null)
            AddressPool_list.Dispose();
    }

    /// <summary>
    /// Page logic for the AddressPool list. It holds the paging counters, the URL fields and the
    /// lookup work fields, and it reaches the shared table objects through ParentPage. The outer
    /// page owns its lifetime: it constructs the object, calls Page_Init and Page_Main, and calls
    /// Dispose on unload.
    /// </summary>
    public class cAddressPool_list : ew.XTR7Page, IDisposable
    {
        /// <summary>
        /// Scratch fields reused by the RenderRow lookups. Each lookup block overwrites sSqlWrk,
        /// sWhereWrk, sFilterWrk and the reader or row list, so their values hold meaning only
        /// inside the block that just set them.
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

        /// <summary>
        /// Holds the raw accumulated text. The DebugMsg getter adds the paragraph wrapper, so this
        /// field never contains it.
        /// </summary>
        protected string m_DebugMsg = "";

        /// <summary>
        /// Appending builds one HTML fragment. Setting "a" then "b" stores "a&lt;br /&gt;b", and
        /// reading then returns "&lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;". When nothing was set, reading
        /// returns the empty string with no wrapper.
        /// </summary>
        public string DebugMsg
        {
            get { return(m_DebugMsg != "")? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg; }
            set
            {
                if (m_DebugMsg != "")
                    m_DebugMsg += "<br />" + value;
                else
                    m_DebugMsg = value;
            }
        }

        /// <summary>
        /// The text is kept in the session under CallcentermaskeCY_Message, so it survives the
        /// redirects done by Page_Terminate and ShowMessage can show it on a later request. Reading
        /// returns "" when the key is unset, because Convert.ToString of null yields an empty
        /// string.
        /// </summary>
        public string Message
        {
            get { return Convert.ToString(ew.ew_Session["CallcentermaskeCY_Message"]); }
            set
            {
                // The duplicate check compares against the whole stored text, not each part. With
                // "A" stored, setting "A" keeps "A" and setting "B" gives "A<br>B". Setting "B"
                // again compares "A<br>B" with "B" and appends, giving "A<br>B<br>B".
                if (ew.ew_NotEmpty(ew.ew_Session["CallcentermaskeCY_Message"]))
                {
                    if (!ew.ew_SameStr(ew.ew_Session["CallcentermaskeCY_Message"], value))
                        ew.ew_Session["CallcentermaskeCY_Message"] = ew.ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
                }
                else
                    ew.ew_Session["CallcentermaskeCY_Message"] = value;
            }
        }

        public void ShowMessage()
        {
            // Works on a copy so the Message_Showing hook can rewrite or blank the text without
            // changing the session value.
            string sMessage = Message;

            Message_Showing(ref sMessage);

            if (sMessage != "")
                ew.ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
            // The session key is cleared after every call, even when the hook emptied the text and
            // nothing was written. A message is therefore displayed at most once.
            ew.ew_Session["CallcentermaskeCY_Message"] = "";
        }

        /// <summary>
        /// The result ends in "?" or "&amp;", so callers append "name=value" directly. With the
        /// token enabled it is the current page, "?t=", TableVar and "&amp;". Otherwise it is the
        /// current page followed by "?".
        /// </summary>
        public string PageUrl
        {
            get
            {
                string sUrl = ew.ew_CurrentPage() + "?";
                if (AddressPool.UseTokenInUrl) sUrl += "t=" + AddressPool.TableVar + "&"; // add page token
                return sUrl;
            }
        }

        /// <summary>
        /// With the URL token enabled, the request belongs to this page only if its "t" value
        /// equals TableVar. The form value is checked first, and a non-empty "t" from ew_Get
        /// overrides that result; with neither present the answer is false. With the token
        /// disabled, every request counts as a page request.
        /// </summary>
        public bool IsPageRequest()
        {
            if (AddressPool.UseTokenInUrl)
            {
                bool bPageRequest = false;
                if (ObjForm != null)
                    bPageRequest = (AddressPool.TableVar == ObjForm.GetValue("t"));
                if (ew.ew_Get("t") != "")
                    bPageRequest = AddressPool.TableVar == ew.ew_Get("t");
                return bPageRequest;
            }else
                return true;
        }

        /// <summary>
        /// Hides the base member with the concrete page type. The cast throws InvalidCastException
        /// if the parent page given to the constructor is another subclass of
        /// XTR7_CallcentermaskeCY.
        /// </summary>
        public new AddressPoollist AspNetPage
        {
            get { return (AddressPoollist)this.m_ParentPage; }
        }

        /// <summary>
        /// These four properties read and write the table objects on ParentPage rather than keeping
        /// their own copies. The constructor's assignments therefore place the tables on the parent
        /// page.
        /// </summary>
        public ew.cAddressPool AddressPool
        {
            get { return ParentPage.AddressPool; }
            set { ParentPage.AddressPool = value; }
        }

        public ew.cCallcenters Callcenters
        {
            get { return ParentPage.Callcenters; }
            set { ParentPage.Callcenters = value; }
        }

        public ew.cAdmins Admins
        {
            get { return ParentPage.Admins; }
            set { ParentPage.Admins = value; }
        }

        public ew.cCampaigns Campaigns
        {
            get { return ParentPage.Campaigns; }
            set { ParentPage.Campaigns = value; }
        }

        /// <summary>
        /// Paging state. lDisplayRecs is the page size, with -1 meaning every row. lStartRec is the
        /// 1-based first row of the page. lTotalRecs starts at 0, and LoadRecordset sets it to the
        /// counted rows, or to -1 when the reader has none.
        /// </summary>
        public int lDisplayRecs;
        public int lStartRec;
        public int lStopRec;
        public int lTotalRecs;
        public int lRecRange;
        /// <summary>
        /// The search part of the filter. Page_Main rebuilds it on every request, and
        /// ResetSearchParms empties it together with its session copy.
        /// </summary>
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
        public ew.cListOptions ListOptions;
        public string sMultiSelectKey;
        /// <summary>
        /// Set by RestoreSearchParms. It is true when the request carried no search values and the
        /// criteria were reloaded from the session; Page_Main then keeps the current start row
        /// instead of resetting it to 1.
        /// </summary>
        public bool RestoreSearch;

        public int x_ewPriv;
        public ew.cNumericPager Pager;

        /// <summary>
        /// Public URL fields. The export, add and grid URLs are fixed in the constructor. The view,
        /// edit, copy and delete URLs are refreshed by RenderRow for each row.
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

        public cAddressPool_list(XTR7_CallcentermaskeCY APage)
        {
            // The parent page is stored before anything else. This puts it ahead of the table
            // objects, which the properties below store through ParentPage.
            m_ParentPage = APage;
            m_Page = this;
            m_PageID = "list";
            m_PageObjName = "AddressPool_list";
            m_PageObjTypeName = "cAddressPool_list";
            Language = new ew.cLanguage(this); // initialize language
            m_TableName = "AddressPool"; // initialize table name
            // The table objects must exist before the URLs are built, because PageUrl reads
            // AddressPool.UseTokenInUrl and TableVar. Callcenters and Campaigns are later used by
            // RenderRow's search branch through their AddUserIDFilter methods.
            AddressPool = new ew.cAddressPool(this);  // initialize table object
            Callcenters = new ew.cCallcenters(this);  // initialize table object
            Admins = new ew.cAdmins(this);  // initialize table object
            Campaigns = new ew.cCampaigns(this);  // initialize table object
            // Initialize URLs

            ExportPrintUrl = PageUrl + "export=print";
            // Each export URL appends one export value to PageUrl; without the token,
            // ExportExcelUrl is the current page followed by "?export=excel". Page_Init reads that
            // same "export" value back into AddressPool.Export.
            ExportExcelUrl = PageUrl + "export=excel";
            ExportWordUrl = PageUrl + "export=word";
            ExportHtmlUrl = PageUrl + "export=html";
            ExportXmlUrl = PageUrl + "export=xml";
            ExportCsvUrl = PageUrl + "export=csv";
            // AddUrl comes from the table object. The inline and grid variants are built on
            // PageUrl as "a=" actions.
            AddUrl = AddressPool.AddUrl;
            InlineAddUrl = PageUrl + "a=add";
            GridAddUrl = PageUrl + "a=gridadd";
            GridEditUrl = PageUrl + "a=gridedit";
            // The multi-row delete and update targets are plain page names, with no PageUrl prefix
            // and therefore no token.
            MultiDeleteUrl = "AddressPooldelete.aspx";
            MultiUpdateUrl = "AddressPoolupdate.aspx";
            // The connection is created last. Every lookup and list query in this class goes
            // through Conn until Page_Terminate disposes it.
            Conn = new ew.cConnection(); // initialize Connection
            ListOptions = new ew.cListOptions(); // initialize list options
        }

        public void Page_Init()
        {
            // The checks run in a fixed order: expired password, login with one AutoLogin attempt,
            // list permission, then user ID. Each failure goes through Page_Terminate with a URL,
            // and Response.Redirect ends the response, so the later checks and Page_Main never run
            // for that request. The profile is loaded from the session first, so the validity
            // check further down sees it.
            UserProfile = new ew.cUserProfile(this); // Init user profile

            // Load user profile
            UserProfile.LoadProfile(Convert.ToString(ew.ew_Session["CallcentermaskeCY_Status_UserProfile"]));

            // Security
            Security = new ew.cAdvancedSecurity(this);
            // An expired password sends the user to changepwd.aspx before the login state is even
            // examined.
            if (Security.IsPasswordExpired())
                Page_Terminate("changepwd.aspx");
            // AutoLogin is tried only for a user who is not logged in. The next line checks again,
            // and only a user still not logged in is redirected to login.aspx.
            if (!Security.IsLoggedIn()) Security.AutoLogin();
            if (!Security.IsLoggedIn())
            {
                // The current URL is recorded through SaveLastUrl before leaving, both here and on
                // the list-permission failure below.
                Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            // The user level for table name "AddressPool", set in the constructor, is loaded
            // between the Loading and Loaded hooks. The CanList test that follows is made after
            // this load.
            Security.TablePermission_Loading();
            Security.LoadCurrentUserLevel(TableName);
            Security.TablePermission_Loaded();
            if (!Security.CanList)
            {
                Security.SaveLastUrl();
                Page_Terminate("login.aspx"); // no access
            }

            // Get UserProfile
            Security.UserID_Loading();
            // The user ID is loaded only for a logged-in user. The two hooks run around it either
            // way.
            if (Security.IsLoggedIn())
                Security.LoadUserID();
            Security.UserID_Loaded();

            // A logged-in user whose CurrentUserID is empty is turned away. The NoPermission text
            // goes into the session-backed Message, so it outlasts the redirect.
            if (Security.IsLoggedIn() && ew.ew_Empty(Security.CurrentUserID))
            {
                Message = Language.Phrase("NoPermission");
                Page_Terminate("login.aspx");
            }
            // The profile is checked against this session's ID. A valid profile is saved to the
            // database for any user who is not a system admin. An invalid one only writes the
            // UserProfileCorrupted phrase to the response, and processing continues.
            if (UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID))
            {
                if (!Security.IsSysAdmin()) // Non system admin
                {
                    // Save User Profile To Database;
                    UserProfile.SaveProfileToDatabase(ew.CurrentUserName());
                }
            }else
            {
                System.Web.HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
            }

            // Get export parameters

            if (ew.ew_Get("export") != "")
                AddressPool.Export = ew.ew_Get("export");
            else if (ew.ew_Post("exporttype") != "")
                AddressPool.Export = ew.ew_Post("exporttype");
            else
                AddressPool.ExportReturnUrl = ew.ew_CurrentUrl();
            // The export mode comes from the "export" value read by ew_Get, or else from the
            // posted "exporttype". When neither is set, the current URL is kept as ExportReturnUrl
            // instead. The mode and the table variable are then copied to the parent page's
            // gsExport and gsExportFile.
            ParentPage.gsExport = AddressPool.Export;
            ParentPage.gsExportFile = AddressPool.TableVar;

            // The parent's Page_Loading runs before this class's own Page_Load hook, which is
            // empty here.
            ParentPage.Page_Loading();
            Page_Load();
        }

        /// <summary>
        /// Disposal is a Page_Terminate with no URL: the same cleanup, without a redirect.
        /// </summary>
        public void Dispose()
        {
            Page_Terminate("");
        }

        // -------------------------------------------------------------------------------
        // Page_Terminate
        //   page terminate
        //
        public void Page_Terminate(string url)
        {
            // Page Unload event
            Page_Unload();

            // Global Page Unloaded event
            ParentPage.Page_Unloaded();

            // Clean up connections
            Conn.Dispose();

            // Clean up security object
            Security = null;

            // Clean up table object
            AddressPool.Dispose();
            // Inside Page_Terminate the hooks run first, then the connection and the four tables
            // are disposed. Security is set to null before this point, so nothing after the
            // teardown can use the security object or the tables.
            Callcenters.Dispose();
            Admins.Dispose();
            Campaigns.Dispose();
            // ListOptions and ObjForm are only set to null, not disposed.
            if (ListOptions != null) ListOptions = null;

            // Clean up other objects
            ObjForm = null;

            // Go to URL if specified
            string sRedirectUrl = url;

            // Page Redirecting event
            Page_Redirecting(ref sRedirectUrl);

            // The Page_Redirecting hook receives the URL by reference and may change or blank it.
            // Only a URL still non-empty after the hook causes a redirect, which is how Dispose,
            // passing "", cleans up in place.
            if (sRedirectUrl != "")
            {
                // Clear discards any output buffered so far, so the redirect response carries no
                // partial list HTML.
                System.Web.HttpContext.Current.Response.Clear();
                // Response.Redirect with only a URL ends the response, so nothing after the
                // caller's Page_Terminate call runs. The checks in Page_Init depend on this to
                // stop the request.
                System.Web.HttpContext.Current.Response.Redirect(sRedirectUrl);
            }
        } // Page_Terminate

        // -------------------------------------------------------------------------------
        // Page Main
        //
        public void Page_Main()
        {
            // Paging variables

            lDisplayRecs = 20;
            lRecRange = 10;
            lRecCnt = 0;
            string sOption = "";
            string sSearchOption = "";
            sSrchWhere = "";
            sDbMasterFilter = "";
            sDbDetailFilter = "";
            // Request handling runs only for requests this page owns. The steps are: page size
            // from RecPerPage, any cmd reset, list options, search values from the request,
            // restore from the session when the request has none, then sort. The advanced WHERE is
            // built only when validation left gsSearchError empty.
            if (IsPageRequest()) // Validate request
            {
                SetUpDisplayRecs(); // Set up display record count

                // ResetCmd runs before the search values are loaded. With cmd=reset and no new
                // values, RestoreSearchParms then reloads the just-cleared, empty values instead
                // of the old ones.
                ResetCmd();

                SetupListOptions();

                // Get search criteria for advanced search

                LoadSearchValues();

                if (!ValidateSearch())
                {
                    Message = ParentPage.gsSearchError;
                }

                // Restore search parms from Session if not searching / reset / export
                RestoreSearchParms();

                // Call Recordset SearchValidated event
                AddressPool.Recordset_SearchValidated();

                // Set Up Sorting Order

                SetUpSortOrder();

                // Build search criteria
                if (ParentPage.gsSearchError == "")  // Do not build search WHERE if any search error
                    sOption = AdvancedSearchWhere();

                SetUpSortOrder();
            }

            // Set Up Display Record Count
            if (AddressPool.RecordsPerPage == -1 || AddressPool.RecordsPerPage > 0)
                lDisplayRecs = AddressPool.RecordsPerPage; // Restore from Session
            else
                lDisplayRecs = 20;

            // Load Sorting Order

            LoadSortOrder();

            // sSrchWhere was set to "" at the top of this method, so the advanced WHERE from
            // AdvancedSearchWhere becomes the search filter on its own. The AND form applies only
            // if something has filled sSrchWhere before this point.
            if (sOption != "")
            {
                if (sSrchWhere != "")
                    sSrchWhere = "(" + sSrchWhere + ") AND (" + sOption + ")";
                else
                    sSrchWhere = sOption;
            }
            if (sSearchOption != "")
            {
                if (sSrchWhere != "")
                    sSrchWhere = "(" + sSrchWhere + ") AND (" + sSearchOption + ")";
                else
                    sSrchWhere = sSearchOption;
            }

            // Call Recordset_Searching event
            AddressPool.Recordset_Searching(ref sSrchWhere);

            // Set Up Search Parameters based on Search Criteria
            if (sSrchWhere != "")
            {
                // A non-empty filter with an empty sOption came from the Recordset_Searching hook,
                // so the stored advanced-search values are cleared to match it. When the filter is
                // empty, the else branch reloads the last saved SearchWhere, so a search stays in
                // force across requests until reset.
                if (sOption == "")
                    ResetAdvancedSearchParms(); // Clear advanced

                // Save search criteria
                AddressPool.SearchWhere = sSrchWhere; // Save to Session

                // Reset start position (reset command)
                if (!RestoreSearch)
                {
                    // New criteria restart paging at row 1. Criteria restored from the session
                    // (RestoreSearch true) keep the current start row.
                    lStartRec = 1;
                    AddressPool.StartRecordNumber = lStartRec;
                }
            }else
                sSrchWhere = AddressPool.SearchWhere;

            // Build filter
            string sFilter = "";
            // "(0=1)" matches no rows, so a user without list permission gets an empty list rather
            // than every row.
            if (!Security.CanList)
                sFilter = "(0=1)"; // Filter all records

            // Restore detail filter
            if (sDbDetailFilter != "")
            {
                if (sFilter != "")
                    sFilter = "(" + sFilter + ") AND (" + sDbDetailFilter + ")";
                else
                    sFilter = sDbDetailFilter;
            }

            // Add search criteria
            if (sSrchWhere != "")
            {
                // Parts are wrapped in parentheses before they are ANDed. With "(0=1)" and a
                // search "X", the result is "((0=1)) AND (X)".
                if (sFilter != "")
                    sFilter = "(" + sFilter + ") AND (" + sSrchWhere + ")";
                else
                    sFilter = sSrchWhere;
            }

            // Set up filter in session
            AddressPool.SessionWhere = sFilter;
            // SessionWhere is the filter LoadRecordset reads. CurrentFilter is emptied here;
            // LoadRecordset later passes it to Recordset_Selecting, and LoadRow sets it to a key
            // filter.
            AddressPool.CurrentFilter = "";
        } // Page_Main

        // -------------------------------------------------------------------------------
        // SetUpDisplayRec
        // - Set up Display Records based on QueryString / Form parameter
        //
        public void SetUpDisplayRecs()
        {
            // RecPerPage sets the page size: a number is used as given, "all" compared through
            // ew_SameText gives -1, and anything else gives 20. Any non-empty value also restarts
            // paging at row 1. Page_Main later applies the stored count and turns 0, or any
            // negative other than -1, into 20, so RecPerPage=0 ends up showing 20 rows.
            string sWrk = ew.ew_Get("RecPerPage");
            if (sWrk != "")
            {
                if (Information.IsNumeric(sWrk))
                {
                    lDisplayRecs = ew.ew_ConvertToInt(sWrk);
                }else if (ew.ew_SameText(sWrk, "all")) // Display all records
                {
                    lDisplayRecs = -1; // Display all records
                }else
                {
                    lDisplayRecs = 20;
                }
                AddressPool.RecordsPerPage = lDisplayRecs; // Save to Session
                lStartRec = 1; // Reset start record counter
                AddressPool.StartRecordNumber = lStartRec;
            }
        }

        // -------------------------------------------------------------------------------
        // AdvancedSearchWhere
        // - Build advanced search
        //
        string AdvancedSearchWhere()
        {
            string sWhere;

            // Without search permission no advanced WHERE is built, and the session search values
            // are left untouched.
            if (!Security.CanSearch) return "";

            // Build search SQL
            sWhere = "";
            // Each field's clause is appended as "(...)" and joined with AND. CustomersProduct is
            // the only field offered multi-value matching.
            BuildSearchSql(ref sWhere, AddressPool.CustomersID, false); // CustomersID
            BuildSearchSql(ref sWhere, AddressPool.CustomersCallType, false); // CustomersCallType
            BuildSearchSql(ref sWhere, AddressPool.CustomersCallcenter, false); // CustomersCallcenter
            BuildSearchSql(ref sWhere, AddressPool.CustomersProduct, true); // CustomersProduct
            BuildSearchSql(ref sWhere, AddressPool.CustomersCampaign, false); // CustomersCampaign
            BuildSearchSql(ref sWhere, AddressPool.CustomersAGResult, false); // CustomersAGResult
            BuildSearchSql(ref sWhere, AddressPool.CustomersQCResult, false); // CustomersQCResult
            BuildSearchSql(ref sWhere, AddressPool.CustomersQCCallDate, false); // CustomersQCCallDate
            BuildSearchSql(ref sWhere, AddressPool.CustomersBankOK, false); // CustomersBankOK
            BuildSearchSql(ref sWhere, AddressPool.CustomersBirthDate, false); // CustomersBirthDate

            // Save parms to session
            if (sWhere != "")
            {
                // The ten fields' parameters are written to the session only when at least one
                // field produced a clause. An empty search leaves the previous session values in
                // place.
                SetSearchParm(AddressPool.CustomersID);
                SetSearchParm(AddressPool.CustomersCallType);
                SetSearchParm(AddressPool.CustomersCallcenter);
                SetSearchParm(AddressPool.CustomersProduct);
                SetSearchParm(AddressPool.CustomersCampaign);
                SetSearchParm(AddressPool.CustomersAGResult);
                SetSearchParm(AddressPool.CustomersQCResult);
                SetSearchParm(AddressPool.CustomersQCCallDate);
                SetSearchParm(AddressPool.CustomersBankOK);
                SetSearchParm(AddressPool.CustomersBirthDate);
            }
            return sWhere;
        }

        // -------------------------------------------------------------------------------
        // BuildSearchSql
        //   Build search SQL
        public void BuildSearchSql(ref string Where, ew.cField Fld, bool MultiValue)
        {
            // Reads both halves of the field's advanced search: the value, operator and condition,
            // plus a second value and operator for range searches.
            string FldParm = Fld.FldVar.Substring(2);
            string FldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue);
            string FldOpr = Fld.AdvancedSearch.SearchOperator;
            string FldCond = Fld.AdvancedSearch.SearchCondition;
            string FldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2);
            string FldOpr2 = Fld.AdvancedSearch.SearchOperator2;
            string sWrk = "";
            // Operators are trimmed and uppercased, and an empty one means "=". For example, "
            // like " becomes "LIKE".
            FldOpr = FldOpr.Trim().ToUpper();
            if (FldOpr == "")
                FldOpr = "=";

            FldOpr2 = FldOpr2.Trim().ToUpper();
            if (FldOpr2 == "")
                FldOpr2 = "=";
            // Multi-value matching is kept only when the first operator is LIKE and the second is
            // LIKE or has no value. For CustomersProduct with no z_ value, the operator becomes
            // "=" and the plain path is used.
            if (FldOpr != "LIKE" ||
                (FldOpr2 != "LIKE" && FldVal2 != ""))
                MultiValue = false;
            if (MultiValue)
            {
                // Each value goes through ew_GetMultiSearchSql, and the second is used only when
                // it and a condition are both present. With both clauses the result is "(s1) COND
                // (s2)"; if the first is empty, the second stands alone.
                string sWrk1 = (FldVal != "") ? ew.ew_GetMultiSearchSql(ref Fld, FldVal) : ""; // Field value 1
                string sWrk2 = (FldVal2 != "" && FldCond != "") ? ew.ew_GetMultiSearchSql(ref Fld, FldVal2) : ""; // Field value 2
                sWrk = sWrk1; // Build final SQL
                if (sWrk2 != "")
                    sWrk = (sWrk != "") ? "(" + sWrk + ") " + FldCond + " (" + sWrk2 + ")" : sWrk2;
            }else
            {
                // Values are converted by type (boolean and date) before ew_GetSearchSql builds
                // one clause from both values and operators.
                FldVal = ConvertSearchValue(ref Fld, FldVal);
                FldVal2 = ConvertSearchValue(ref Fld, FldVal2);
                sWrk = ew.ew_GetSearchSql(ref Fld, FldVal, FldOpr, FldCond, FldVal2, FldOpr2);
            }
            // Clauses build up in call order. With Where "" and clause A, Where becomes "(A)";
            // adding clause B gives "(A) AND (B)". An empty clause adds nothing.
            if (sWrk != "")
            {
                if (Where != "")
                    Where = Where + " AND ";
                Where = Where + "(" + sWrk + ")";
            }
        }

        // -------------------------------------------------------------------------------
        // SetSearchParm
        //   Set Search Parameters based on Search Criteria
        public void SetSearchParm(ew.cField Fld)
        {
            // Session keys are the field name after its first two characters, with a one-letter
            // prefix: x_ for the value, z_ operator, v_ condition, y_ second value and w_ second
            // operator. LoadSearchValues reads the request under the same names, and GetSearchParm
            // reads these keys back.
            string sFldParm = Fld.FldVar.Substring(2);
            AddressPool.SetAdvancedSearch("x_" + sFldParm, Fld.AdvancedSearch.SearchValue);
            AddressPool.SetAdvancedSearch("z_" + sFldParm, Fld.AdvancedSearch.SearchOperator);
            AddressPool.SetAdvancedSearch("v_" + sFldParm, Fld.AdvancedSearch.SearchCondition);
            AddressPool.SetAdvancedSearch("y_" + sFldParm, Fld.AdvancedSearch.SearchValue2);
            AddressPool.SetAdvancedSearch("w_" + sFldParm, Fld.AdvancedSearch.SearchOperator2);
        }

        // -------------------------------------------------------------------------------
        // GetSearchParm
        //   Get Search Parameters based on Search Criteria
        public void GetSearchParm(ew.cField Fld)
        {
            // Overwrites all five parts of the field's search from the session. RestoreSearchParms
            // calls it only when the request carried no search values, so request input is never
            // replaced by it.
            string sFldParm = Fld.FldVar.Substring(2);
            Fld.AdvancedSearch.SearchValue = AddressPool.GetAdvancedSearch("x_" + sFldParm);
            Fld.AdvancedSearch.SearchOperator = AddressPool.GetAdvancedSearch("z_" + sFldParm);
            Fld.AdvancedSearch.SearchCondition = AddressPool.GetAdvancedSearch("v_" + sFldParm);
            Fld.AdvancedSearch.SearchValue2 = AddressPool.GetAdvancedSearch("y_" + sFldParm);
            Fld.AdvancedSearch.SearchOperator2 = AddressPool.GetAdvancedSearch("w_" + sFldParm);
        }

        // -------------------------------------------------------------------------------
        // ConvertSearchValue
        //   Convert search value
        public string ConvertSearchValue(ref ew.cField Fld, string FldVal)
        {
            // Only boolean and date fields are converted, and only when the value is non-empty.
            // Any other type, or an empty value, is returned unchanged.
            if (Fld.FldDataType == EW_DATATYPE_BOOLEAN) // Boolean
            {
                // Booleans normalise to "1" or "0". Exactly "1" stays "1", and any other non-empty
                // text, such as "true", becomes "0".
                if (ew.ew_NotEmpty(FldVal))
                    return (FldVal == "1") ? "1" : "0";
            }else if (Fld.FldDataType == EW_DATATYPE_DATE) // Date
            {
                // Dates are passed through ew_UnFormatDateTime with the field's FldDateTimeFormat
                // before they reach the SQL builder.
                if (ew.ew_NotEmpty(FldVal))
                    return ew.ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
            }
            return FldVal;
        }

        // -------------------------------------------------------------------------------
        // ResetSearchParms
        //   Reset search parameters
        public void ResetSearchParms()
        {
            // Reset search criteria
            sSrchWhere = "";
            // Clears both the local filter and the session SearchWhere, then the stored advanced
            // values.
            AddressPool.SearchWhere = sSrchWhere;

            // Clear advanced search parameters
            ResetAdvancedSearchParms();
        }

        // -------------------------------------------------------------------------------
        // ResetAdvancedSearchParms
        //   Clear all advanced search parameters
        public void ResetAdvancedSearchParms()
        {
            // Only the value keys are cleared: x_ for the ten searched fields and y_ for the two
            // date ranges. The operator and condition keys (z_, v_, w_) keep their stored values.
            AddressPool.SetAdvancedSearch("x_CustomersID", "");
            AddressPool.SetAdvancedSearch("x_CustomersCallType", "");
            AddressPool.SetAdvancedSearch("x_CustomersCallcenter", "");
            AddressPool.SetAdvancedSearch("x_CustomersProduct", "");
            AddressPool.SetAdvancedSearch("x_CustomersCampaign", "");
            AddressPool.SetAdvancedSearch("x_CustomersAGResult", "");
            AddressPool.SetAdvancedSearch("x_CustomersQCResult", "");
            AddressPool.SetAdvancedSearch("x_CustomersQCCallDate", "");
            AddressPool.SetAdvancedSearch("y_CustomersQCCallDate", "");
            AddressPool.SetAdvancedSearch("x_CustomersBankOK", "");
            AddressPool.SetAdvancedSearch("x_CustomersBirthDate", "");
            AddressPool.SetAdvancedSearch("y_CustomersBirthDate", "");
        }

        // -------------------------------------------------------------------------------
        // RestoreSearchParms
        //   Restore all search parameters
        public void RestoreSearchParms()
        {
            // Restoring happens only when none of these twelve request values is present. A
            // request with x_CustomersID=5 sets bRestore to false, so the values LoadSearchValues
            // read from the request are kept. A plain page visit reloads all ten fields from the
            // session.
            bool bRestore = true;
            if (ew.ew_Get("x_CustomersID") != "") bRestore = false;
            if (ew.ew_Get("x_CustomersCallType") != "") bRestore = false;
            if (ew.ew_Get("x_CustomersCallcenter") != "") bRestore = false;
            if (ew.ew_Get("x_CustomersProduct") != "") bRestore = false;
            if (ew.ew_Get("x_CustomersCampaign") != "") bRestore = false;
            if (ew.ew_Get("x_CustomersAGResult") != "") bRestore = false;
            if (ew.ew_Get("x_CustomersQCResult") != "") bRestore = false;
            if (ew.ew_Get("x_CustomersQCCallDate") != "") bRestore = false;
            if (ew.ew_Get("y_CustomersQCCallDate") != "") bRestore = false;
            if (ew.ew_Get("x_CustomersBankOK") != "") bRestore = false;
            if (ew.ew_Get("x_CustomersBirthDate") != "") bRestore = false;
            if (ew.ew_Get("y_CustomersBirthDate") != "") bRestore = false;
            // Page_Main reads RestoreSearch later to decide whether paging restarts at row 1.
            RestoreSearch = bRestore;
            if (RestoreSearch)
            {
                // Get Search Criteria
                GetSearchParm(AddressPool.CustomersID);
                GetSearchParm(AddressPool.CustomersCallType);
                GetSearchParm(AddressPool.CustomersCallcenter);
                GetSearchParm(AddressPool.CustomersProduct);
                GetSearchParm(AddressPool.CustomersCampaign);
                GetSearchParm(AddressPool.CustomersAGResult);
                GetSearchParm(AddressPool.CustomersQCResult);
                GetSearchParm(AddressPool.CustomersQCCallDate);
                GetSearchParm(AddressPool.CustomersBankOK);
                GetSearchParm(AddressPool.CustomersBirthDate);
            }
        }

        // -------------------------------------------------------------------------------
        // SetUpSortOrder
        //   Sort Data Set by Order specified in parameters
        //   Return: nothing
        //
        public void SetUpSortOrder()
        {
            // Sorting changes only when the request has an "order" value. ordertype is stored with
            // it, and each of the 29 columns is passed to UpdateSort.
            if (ew.ew_Get("order") != "")
            {
                AddressPool.CurrentOrder = ew.ew_Get("order");
                AddressPool.CurrentOrderType = ew.ew_Get("ordertype");
                AddressPool.UpdateSort(AddressPool.CustomersID); // CustomersID
                AddressPool.UpdateSort(AddressPool.CustomersCallType); // CustomersCallType
                AddressPool.UpdateSort(AddressPool.CustomersCallcenter); // CustomersCallcenter
                AddressPool.UpdateSort(AddressPool.CustomersProduct); // CustomersProduct
                AddressPool.UpdateSort(AddressPool.CustomersCampaign); // CustomersCampaign
                AddressPool.UpdateSort(AddressPool.CustomersAGResult); // CustomersAGResult
                AddressPool.UpdateSort(AddressPool.CustomersAGCallDate); // CustomersAGCallDate
                AddressPool.UpdateSort(AddressPool.CustomersQCResult); // CustomersQCResult
                AddressPool.UpdateSort(AddressPool.CustomersQCCallDate); // CustomersQCCallDate
                AddressPool.UpdateSort(AddressPool.CustomersBankOK); // CustomersBankOK
                AddressPool.UpdateSort(AddressPool.CustomersPhoneNumber); // CustomersPhoneNumber
                AddressPool.UpdateSort(AddressPool.CustomersGender); // CustomersGender
                AddressPool.UpdateSort(AddressPool.CustomersTitle); // CustomersTitle
                AddressPool.UpdateSort(AddressPool.CustomersFirstname); // CustomersFirstname
                AddressPool.UpdateSort(AddressPool.CustomersLastname); // CustomersLastname
                AddressPool.UpdateSort(AddressPool.CustomersBirthDate); // CustomersBirthDate
                AddressPool.UpdateSort(AddressPool.CustomersStreet); // CustomersStreet
                AddressPool.UpdateSort(AddressPool.CustomersZipCode); // CustomersZipCode
                AddressPool.UpdateSort(AddressPool.CustomersState); // CustomersState
                AddressPool.UpdateSort(AddressPool.CustomersCountry); // CustomersCountry
                AddressPool.UpdateSort(AddressPool.CustomersAreaCode); // CustomersAreaCode
                AddressPool.UpdateSort(AddressPool.CustomersPhone); // CustomersPhone
                AddressPool.UpdateSort(AddressPool.CustomersBankName); // CustomersBankName
                AddressPool.UpdateSort(AddressPool.CustomersBankCode); // CustomersBankCode
                AddressPool.UpdateSort(AddressPool.CustomersAccountNumber); // CustomersAccountNumber
                AddressPool.UpdateSort(AddressPool.CustomersAccountOwner); // CustomersAccountOwner
                AddressPool.UpdateSort(AddressPool.CustomersEmail); // CustomersEmail
                AddressPool.UpdateSort(AddressPool.CustomersAddedDate); // CustomersAddedDate
                AddressPool.UpdateSort(AddressPool.CustomersCCAdmin); // CustomersCCAdmin
                // Only the session start row is reset here. SetUpStartRec later copies this stored
                // value into lStartRec.
                AddressPool.StartRecordNumber = 1; // Reset start position
            }
        }

        // -------------------------------------------------------------------------------
        // LoadSortOrder
        //   Load Sort Order parameters
        //
        public void LoadSortOrder()
        {
            // A sort already in the session is kept. Only when it is empty and the table has a
            // default SqlOrderBy is that default stored, with CustomersID marked DESC.
            string sOrderBy = AddressPool.SessionOrderBy; // Get ORDER BY from Session
            if (sOrderBy == "" && AddressPool.SqlOrderBy != "")
            {
                sOrderBy = AddressPool.SqlOrderBy;
                AddressPool.SessionOrderBy = sOrderBy;
                AddressPool.CustomersID.Sort = "DESC"; // Field CustomersID
            }
        }

        // -------------------------------------------------------------------------------
        // ResetCmd
        //   Reset command
        //   - cmd=reset (Reset search parameters)
        //   - cmd=resetall (Reset search and master/detail parameters)
        //   - cmd=resetsort (Reset sort parameters)
        //
        public void ResetCmd()
        {
            // Check reset command
            if (ew.ew_Get("cmd") != "")
            {
                // Any non-empty cmd, compared through ew_SameText, takes this path. "reset" and
                // "resetall" both clear the search criteria. "resetsort" clears the session order
                // and the Sort mark on all 29 columns.
                string sCmd = ew.ew_Get("cmd");

                //
                // Reset search criteria
                //

                if (ew.ew_SameText(sCmd, "reset") || ew.ew_SameText(sCmd, "resetall"))
                {
                    ResetSearchParms();
                }

                //
                // Reset sorting order
                //

                if (ew.ew_SameText(sCmd, "resetsort"))
                {
                    string sOrderBy = "";
                    AddressPool.SessionOrderBy = sOrderBy;
                    AddressPool.CustomersID.Sort = ""; // CustomersID
                    AddressPool.CustomersCallType.Sort = ""; // CustomersCallType
                    AddressPool.CustomersCallcenter.Sort = ""; // CustomersCallcenter
                    AddressPool.CustomersProduct.Sort = ""; // CustomersProduct
                    AddressPool.CustomersCampaign.Sort = ""; // CustomersCampaign
                    AddressPool.CustomersAGResult.Sort = ""; // CustomersAGResult
                    AddressPool.CustomersAGCallDate.Sort = ""; // CustomersAGCallDate
                    AddressPool.CustomersQCResult.Sort = ""; // CustomersQCResult
                    AddressPool.CustomersQCCallDate.Sort = ""; // CustomersQCCallDate
                    AddressPool.CustomersBankOK.Sort = ""; // CustomersBankOK
                    AddressPool.CustomersPhoneNumber.Sort = ""; // CustomersPhoneNumber
                    AddressPool.CustomersGender.Sort = ""; // CustomersGender
                    AddressPool.CustomersTitle.Sort = ""; // CustomersTitle
                    AddressPool.CustomersFirstname.Sort = ""; // CustomersFirstname
                    AddressPool.CustomersLastname.Sort = ""; // CustomersLastname
                    AddressPool.CustomersBirthDate.Sort = ""; // CustomersBirthDate
                    AddressPool.CustomersStreet.Sort = ""; // CustomersStreet
                    AddressPool.CustomersZipCode.Sort = ""; // CustomersZipCode
                    AddressPool.CustomersState.Sort = ""; // CustomersState
                    AddressPool.CustomersCountry.Sort = ""; // CustomersCountry
                    AddressPool.CustomersAreaCode.Sort = ""; // CustomersAreaCode
                    AddressPool.CustomersPhone.Sort = ""; // CustomersPhone
                    AddressPool.CustomersBankName.Sort = ""; // CustomersBankName
                    AddressPool.CustomersBankCode.Sort = ""; // CustomersBankCode
                    AddressPool.CustomersAccountNumber.Sort = ""; // CustomersAccountNumber
                    AddressPool.CustomersAccountOwner.Sort = ""; // CustomersAccountOwner
                    AddressPool.CustomersEmail.Sort = ""; // CustomersEmail
                    AddressPool.CustomersAddedDate.Sort = ""; // CustomersAddedDate
                    AddressPool.CustomersCCAdmin.Sort = ""; // CustomersCCAdmin
                }

                // Reached for every non-empty cmd, so even an unrecognised command sends the list
                // back to its first row.
                lStartRec = 1; // Reset start record counter
                AddressPool.StartRecordNumber = lStartRec;
            }
        }

        // -------------------------------------------------------------------------------
        // SetupListOptions
        //   Setup list options
        //
        public void SetupListOptions()
        {
            // "checkbox"
            ListOptions.Add("checkbox");
            // The checkbox column is shown only to users with delete permission. It is moved to
            // index 0, the leftmost slot.
            ListOptions.GetItem("checkbox").CssStyle = "white-space: nowrap;";
            ListOptions.GetItem("checkbox").Visible = Security.CanDelete;
            ListOptions.GetItem("checkbox").OnLeft = true; // Always on left
            ListOptions.MoveItem("checkbox", 0);
            // The header checkbox calls SelectAllKey on the client-side AddressPool_list object.
            // The per-row boxes written in RenderListOptions use the name "key_m".
            ListOptions.GetItem("checkbox").Header = "<input type=\"checkbox\" name=\"key\" id=\"key\" class=\"cyx\" onclick=\"AddressPool_list.SelectAllKey(this);\" />";

            // Call ListOptions_Load event
            ListOptions_Load();
            // Export output and grid add or edit hide every option column. The hide comes after
            // the ListOptions_Load hook, so it overrides any option the hook made visible.
            if (AddressPool.Export != "" ||
                AddressPool.CurrentAction == "gridadd" ||
                AddressPool.CurrentAction == "gridedit")
            {
                ListOptions.HideAllOptions();
            }
        }

        // -------------------------------------------------------------------------------
        // RenderListOptions
        //
        public void RenderListOptions()
        {
            // For each row, the code starts from ListOptions.LoadDefault and then fills the
            // checkbox body. It does so only when the user may delete, ShowOptionLink allows this
            // row and the column is visible. The box's value is the row's CustomersID,
            // HTML-encoded.
            ListOptions.LoadDefault();

            // "checkbox"
            if (Security.CanDelete && ShowOptionLink() && ListOptions.GetItem("checkbox").Visible)
                ListOptions.GetItem("checkbox").Body = "<input type=\"checkbox\" name=\"key_m\" id=\"key_m\" value=\"" + HttpContext.Current.Server.HtmlEncode(Convert.ToString(AddressPool.CustomersID.CurrentValue)) + "\" class=\"cyx\" onclick='ew_ClickMultiCheckbox(this);' />";

            // RenderListOptionsExt is empty here and runs before the ListOptions_Rendered hook.
            RenderListOptionsExt();

            // Call ListOptions_Rendered event
            ListOptions_Rendered();
        }

        // -------------------------------------------------------------------------------
        // RenderListOptionsExt
        //
        public void RenderListOptionsExt()
        {
        }

        // -------------------------------------------------------------------------------
        // SetUpStartRec
        //   Set up Starting Record parameters based on Pager Navigation
        //
        public void SetUpStartRec()
        {
            // Exit if no groups
            if (lDisplayRecs == 0)
                return;

            // Check for a START parameter
            if (IsPageRequest())
            {
                // A "start" value sets the first row directly; otherwise a "pageno" value is
                // turned into that page's first row. Either value is honoured only for requests
                // this page owns.
                if (ew.ew_Get("start") != "" && Information.IsNumeric(ew.ew_Get("start"))) // Check for a START parameter
                {
                    lStartRec = ew.ew_ConvertToInt(ew.ew_Get("start"));
                    AddressPool.StartRecordNumber = lStartRec;
                }else if (ew.ew_Get("pageno") != "" && Information.IsNumeric(ew.ew_Get("pageno"))) // Check for a PageNo parameter
                {
                    // Page numbers map to rows as (page-1)*size+1 and are then clamped. With 20
                    // rows per page and 45 rows in total, pageno 3 gives 41. pageno 5 gives 81,
                    // which is above the last page start (44/20)*20+1 = 41, so it becomes 41.
                    // pageno 0 gives -19, so it becomes 1.
                    int nPageNo = ew.ew_ConvertToInt(ew.ew_Get("pageno"));
                    lStartRec = (nPageNo-1)*lDisplayRecs+1;
                    if (lStartRec <= 0)
                        lStartRec = 1;
                    else if (lStartRec >= ((lTotalRecs-1)/lDisplayRecs * lDisplayRecs + 1))
                        lStartRec = (lTotalRecs - 1) / lDisplayRecs * lDisplayRecs + 1;

                    AddressPool.StartRecordNumber = lStartRec;
                }
            }

            // Check for a STARTRECORD parameter
            lStartRec = AddressPool.StartRecordNumber;
            // The saved start row is then clamped whatever its source. A value of 0 or less
            // becomes 1. A value past the end becomes the last page's first row. A row inside a
            // page moves down to that page's start: with 20 per page, 27 becomes (26/20)*20+1 =
            // 21.
            if (lStartRec <= 0)
            {
                lStartRec = 1; // Reset start position
                AddressPool.StartRecordNumber = lStartRec;
            }else if (lStartRec > lTotalRecs)
            {
                // Call this after LoadRecordset, the only method here that sets lTotalRecs; before
                // that the field is 0 and any positive start is pulled back to 1. With no rows,
                // lTotalRecs is -1: a start of 41 exceeds it, and (-2)/20 truncates to 0, giving
                // 1.
                lStartRec = (lTotalRecs - 1) / lDisplayRecs * lDisplayRecs + 1; // Point to last page first record
                AddressPool.StartRecordNumber = lStartRec;
            }else if ((lStartRec - 1) % lDisplayRecs != 0)
            {
                lStartRec = (lStartRec - 1) / lDisplayRecs * lDisplayRecs + 1; // Point to page boundary
                AddressPool.StartRecordNumber = lStartRec;
            }
        } // SetupStartRec

        // ---------------------------------------------------------
        // LoadDefaultValues
        //   Load default values
        //
        public void LoadDefaultValues()
        {
            // Defaults for a new row: the admin field takes the current user's ID and the call
            // type takes 1.
            AddressPool.CustomersCCAdmin.CurrentValue = Security.CurrentUserID;
            AddressPool.CustomersCallType.CurrentValue = 1;
        }

        // ---------------------------------------------------------
        // LoadSearchValues
        //   Load search values for validation
        //
        public void LoadSearchValues()
        {
            // Load search values

            // CustomersID

            AddressPool.CustomersID.AdvancedSearch.SearchValue = ew.ew_Get("x_CustomersID");
            // Request names follow the same key scheme as SetSearchParm: x_ for the value and z_
            // for the operator.
            AddressPool.CustomersID.AdvancedSearch.SearchOperator = ew.ew_Get("z_CustomersID");

            // CustomersCallType
            AddressPool.CustomersCallType.AdvancedSearch.SearchValue = ew.ew_Get("x_CustomersCallType");
            AddressPool.CustomersCallType.AdvancedSearch.SearchOperator = ew.ew_Get("z_CustomersCallType");

            // CustomersCallcenter
            AddressPool.CustomersCallcenter.AdvancedSearch.SearchValue = ew.ew_Get("x_CustomersCallcenter");
            AddressPool.CustomersCallcenter.AdvancedSearch.SearchOperator = ew.ew_Get("z_CustomersCallcenter");

            // CustomersProduct
            AddressPool.CustomersProduct.AdvancedSearch.SearchValue = ew.ew_Get("x_CustomersProduct");
            AddressPool.CustomersProduct.AdvancedSearch.SearchOperator = ew.ew_Get("z_CustomersProduct");

            // CustomersCampaign
            AddressPool.CustomersCampaign.AdvancedSearch.SearchValue = ew.ew_Get("x_CustomersCampaign");
            AddressPool.CustomersCampaign.AdvancedSearch.SearchOperator = ew.ew_Get("z_CustomersCampaign");

            // CustomersAGResult
            AddressPool.CustomersAGResult.AdvancedSearch.SearchValue = ew.ew_Get("x_CustomersAGResult");
            AddressPool.CustomersAGResult.AdvancedSearch.SearchOperator = ew.ew_Get("z_CustomersAGResult");

            // CustomersQCResult
            AddressPool.CustomersQCResult.AdvancedSearch.SearchValue = ew.ew_Get("x_CustomersQCResult");
            AddressPool.CustomersQCResult.AdvancedSearch.SearchOperator = ew.ew_Get("z_CustomersQCResult");

            // CustomersQCCallDate
            AddressPool.CustomersQCCallDate.AdvancedSearch.SearchValue = ew.ew_Get("x_CustomersQCCallDate");
            AddressPool.CustomersQCCallDate.AdvancedSearch.SearchOperator = ew.ew_Get("z_CustomersQCCallDate");
            // The two date fields, this one and CustomersBirthDate, also read the condition,
            // second value and second operator. These are the parts BuildSearchSql uses for a
            // range; the other fields read only value and operator.
            AddressPool.CustomersQCCallDate.AdvancedSearch.SearchCondition = ew.ew_Get("v_CustomersQCCallDate");
            AddressPool.CustomersQCCallDate.AdvancedSearch.SearchValue2 = ew.ew_Get("y_CustomersQCCallDate");
            AddressPool.CustomersQCCallDate.AdvancedSearch.SearchOperator2 = ew.ew_Get("w_CustomersQCCallDate");

            // CustomersBankOK
            AddressPool.CustomersBankOK.AdvancedSearch.SearchValue = ew.ew_Get("x_CustomersBankOK");
            AddressPool.CustomersBankOK.AdvancedSearch.SearchOperator = ew.ew_Get("z_CustomersBankOK");

            // CustomersBirthDate
            AddressPool.CustomersBirthDate.AdvancedSearch.SearchValue = ew.ew_Get("x_CustomersBirthDate");
            AddressPool.CustomersBirthDate.AdvancedSearch.SearchOperator = ew.ew_Get("z_CustomersBirthDate");
            AddressPool.CustomersBirthDate.AdvancedSearch.SearchCondition = ew.ew_Get("v_CustomersBirthDate");
            AddressPool.CustomersBirthDate.AdvancedSearch.SearchValue2 = ew.ew_Get("y_CustomersBirthDate");
            AddressPool.CustomersBirthDate.AdvancedSearch.SearchOperator2 = ew.ew_Get("w_CustomersBirthDate");
        }

        // -------------------------------------------------------------------------------
        // LoadRecordset
        //   Load recordset
        //
        public System.Data.Odbc.OdbcDataReader LoadRecordset()
        {
            // Call Recordset Selecting event

            AddressPool.Recordset_Selecting(ref AddressPool.CurrentFilter);

            // Load list page SQL
            string sSql = AddressPool.ListSQL;

            // Load search filter
            string sSrchFilter = AddressPool.SessionWhere;

            // Find New Records Only

            if (sSrchFilter != "")
                sSrchFilter = "(Customers.CustomersCallcenter = 0) AND Customers.CustomersArchive = 0 AND " + sSrchFilter + " ORDER BY " + AddressPool.SessionOrderBy;

            // A non-empty search filter is prefixed with conditions for call center 0 and
            // non-archived rows, and the session ORDER BY is appended. The result, or "" when
            // there is no filter, goes to the session key newWhere. The list rows are read with
            // ListSQL; this string is used by the transfer query below.
            ew.ew_Session["newWhere"] = sSrchFilter;

            // The transfer runs only when Transfer is "1", the user may edit, and both the target
            // call center and the transfer count are present in the query string.
            if (Convert.ToString(HttpContext.Current.Request.QueryString["Transfer"]) == "1"
                && Security.CanEdit
                && Convert.ToString(HttpContext.Current.Request.QueryString["c_CustomersCallcenter"]) != ""
                && Convert.ToString(HttpContext.Current.Request.QueryString["x_TransferCount"]) != "")
            {
                // Convert.ToInt32 throws FormatException on non-numeric text. c_CustomersCallType
                // is not among the checked values, and when it is missing it converts from null to
                // 0.
                int iCallcentersID = Convert.ToInt32(HttpContext.Current.Request.QueryString["c_CustomersCallcenter"]);
                int iCallTypesID = Convert.ToInt32(HttpContext.Current.Request.QueryString["c_CustomersCallType"]);
                int iAdminsID = 0;
            
                // Get callcenter admin
                int mCallcenter = iCallcentersID;
                // The target call center's admin is looked up by ID. With no matching row,
                // iAdminsID stays 0, and that 0 is written to CustomersCCAdmin.
                System.Data.Odbc.OdbcDataReader drCallcenter = Conn.GetTempDataReader("SELECT Top 1 CallcentersAdmin FROM Callcenters WHERE CallcentersID = " + mCallcenter);
                if (drCallcenter.Read())
                    iAdminsID = Convert.ToInt32(drCallcenter["CallcentersAdmin"]);
                Conn.CloseTempDataReader();     

                // The counts taken before and after the updates give the number reported as
                // transferred.
                int iBeforeRecordCount = AddressPool.LoadRecordCount("");
                int iTransferCount = Convert.ToInt32(HttpContext.Current.Request.QueryString["x_TransferCount"]);
                string sTop = "";
                // An int always converts to a non-empty string, so sTop is always set. For
                // example, a count of 50 gives "Top 50 ".
                if (Convert.ToString(iTransferCount) != "")
                    sTop = "Top " + Convert.ToString(iTransferCount) + " ";

                System.Data.Odbc.OdbcDataReader dr;
                string sSql2;

                // sSrchFilter already carries the session ORDER BY, so the Top N rows picked
                // follow the list's current sort order.
                sSql2 = "SELECT " + sTop + "CustomersID, CustomersPhoneNumber FROM Customers WHERE " + sSrchFilter;
                
                string sSql3 = "";

                dr = Conn.GetTempDataReader(sSql2);
                while (dr.Read())
                {
                    // Single quotes are doubled because the phone number is placed inside quoted
                    // string literals in the statement below.
                    string sTrans_Phone = Convert.ToString(dr["CustomersPhoneNumber"]).Replace("'", "''");
                    // The update is skipped when another row with the same phone number is already
                    // in the target call center or has CustomersAGResult 1. Otherwise the row gets
                    // the new call center, call type and admin. Its agent, quality-check,
                    // voice-file, booking and payment fields are reset to 0 or NULL, and archived
                    // rows are left out.
                    sSql3 = "IF NOT EXISTS(SELECT Top 1 CustomersID FROM Customers WHERE (CustomersPhoneNumber = '" + sTrans_Phone + "' AND CustomersCallcenter = " + iCallcentersID + ") OR (CustomersPhoneNumber = '" + sTrans_Phone + "' AND CustomersAGResult = 1)) UPDATE Customers SET CustomersCallcenter = " + iCallcentersID + ", CustomersCallType = " + iCallTypesID + ", CustomersAGAgent = 0, CustomersAGAgainDate = 0, CustomersAGAgainTime = 0, CustomersAGResult = 0, CustomersAGCallDate = 0, CustomersAGCallTime = 0, CustomersAGRemarks = NULL, CustomersQCAgent = 0, CustomersQCCallDate = 0, CustomersQCCallTime = 0, CustomersQCResult = 0, CustomersQCAgainDate = 0, CustomersQCAgainTime = 0, CustomersQCRemarks = NULL, CustomersVoiceFile = NULL, CustomersVoiceFile2 = NULL, CustomersBookDate = 0, CustomersCancelDate = 0, CustomersPayAmount = 0, CustomersPayMonthPeriod = 0, CustomersBankOK = 0, CustomersOpenedBy = 0, CustomersCCAdmin = " + iAdminsID + " WHERE (CustomersID = " + Convert.ToInt32(dr["CustomersID"]) + " AND Customers.CustomersArchive = 0)";
            
                    // Each update stands alone. If one throws, the exception is ignored and the
                    // loop continues with the next selected row.
                    try
                    {
                        ew.ew_ExecuteUpdate(sSql3);
                    }catch
                    {
                    }
                }           
                // Closes the reader that fed the loop before the second count is taken.
                Conn.CloseTempDataReader();         

                // The drop in the count is the number shown. For example, 120 rows before and 70
                // after reports 50, followed by the TransferSuccess phrase.
                int iAfterRecordCount = AddressPool.LoadRecordCount("");
                Message = "<hr><b><font color=\"#cc0000\">" + (iBeforeRecordCount - iAfterRecordCount) + " " + Language.Phrase("TransferSuccess") + ".</font></b><hr>";
                // The local filter, newWhere and the saved search criteria are cleared before the
                // redirect. The result text stays in the session-backed Message and outlasts the
                // redirect.
                sSrchFilter = "";
                ew.ew_Session["newWhere"] = ""; // Clear the same data from Session["newWhere"]
                ResetSearchParms();
                // Page_Terminate redirects to this list page and ends the response, so the list
                // query below does not run after a transfer.
                Page_Terminate("AddressPoollist.aspx");
            }
            // Rows are counted by reading through the result once. With 45 rows the loop runs 45
            // times and lTotalRecs becomes 45. A fresh reader is then opened for the caller,
            // positioned before the first row. With no rows, lTotalRecs stays -1.
            lTotalRecs = -1; // dataset does not report records
            System.Data.Odbc.OdbcDataReader drRecordset = Conn.GetDataReader(sSql);
            if (lTotalRecs < 0 && drRecordset != null && drRecordset.HasRows)
            {
                lTotalRecs = 0;
                while (drRecordset.Read())
                    lTotalRecs++;
                drRecordset.Close();
                drRecordset = Conn.GetDataReader(sSql);
            }
            // Recordset_Selected sees the reader before it is returned, and the reader is left
            // open for the caller.
            AddressPool.Recordset_Selected(drRecordset);
            return drRecordset;
        } // LoadRecordset

        // ---------------------------------------------------------
        // LoadRow
        //   Load row based on key values
        //
        public bool LoadRow()
        {
            // Returns false when the key filter matches no row or when anything throws. The temp
            // reader is closed in finally on every path, including the early false return.
            System.Data.Odbc.OdbcDataReader dr = null;

            // Call Row Selecting event
            string sFilter = AddressPool.KeyFilter;
            // Row_Selecting may rewrite the key filter by reference. The result becomes
            // CurrentFilter before AddressPool.SQL is read.
            AddressPool.Row_Selecting(ref sFilter);
            AddressPool.CurrentFilter = sFilter;

            // Load sql based on filter
            string sSql = AddressPool.SQL;
            try
            {
                dr = Conn.GetTempDataReader(sSql);
                if (!dr.Read()) return false;

                // Load row values
                LoadRowValues(ref dr);

                // Call Row Selected event
                AddressPool.Row_Selected(dr);
                return true;
            }catch
            {
                return false;
            }
            finally
            {
                Conn.CloseTempDataReader();
            }
        } // LoadRow

        // ---------------------------------------------------------
        // LoadRowValues
        //   Load row values from recordset
        //   Parameters:  RsRow = Opened Resultset
        //
        public void LoadRowValues(ref System.Data.Odbc.OdbcDataReader RsRow)
        {
            // Copies 29 columns by name into DbValue. The reader must contain each column, because
            // a missing name makes the OdbcDataReader indexer throw IndexOutOfRangeException.
            AddressPool.CustomersID.DbValue = RsRow["CustomersID"];
            AddressPool.CustomersCallType.DbValue = RsRow["CustomersCallType"];
            AddressPool.CustomersCallcenter.DbValue = RsRow["CustomersCallcenter"];
            AddressPool.CustomersProduct.DbValue = RsRow["CustomersProduct"];
            AddressPool.CustomersCampaign.DbValue = RsRow["CustomersCampaign"];
            AddressPool.CustomersAGResult.DbValue = RsRow["CustomersAGResult"];
            AddressPool.CustomersAGCallDate.DbValue = RsRow["CustomersAGCallDate"];
            AddressPool.CustomersQCResult.DbValue = RsRow["CustomersQCResult"];
            AddressPool.CustomersQCCallDate.DbValue = RsRow["CustomersQCCallDate"];
            AddressPool.CustomersBankOK.DbValue = RsRow["CustomersBankOK"];
            AddressPool.CustomersPhoneNumber.DbValue = RsRow["CustomersPhoneNumber"];
            AddressPool.CustomersGender.DbValue = RsRow["CustomersGender"];
            AddressPool.CustomersTitle.DbValue = RsRow["CustomersTitle"];
            AddressPool.CustomersFirstname.DbValue = RsRow["CustomersFirstname"];
            AddressPool.CustomersLastname.DbValue = RsRow["CustomersLastname"];
            AddressPool.CustomersBirthDate.DbValue = RsRow["CustomersBirthDate"];
            AddressPool.CustomersStreet.DbValue = RsRow["CustomersStreet"];
            AddressPool.CustomersZipCode.DbValue = RsRow["CustomersZipCode"];
            AddressPool.CustomersState.DbValue = RsRow["CustomersState"];
            AddressPool.CustomersCountry.DbValue = RsRow["CustomersCountry"];
            AddressPool.CustomersAreaCode.DbValue = RsRow["CustomersAreaCode"];
            AddressPool.CustomersPhone.DbValue = RsRow["CustomersPhone"];
            AddressPool.CustomersBankName.DbValue = RsRow["CustomersBankName"];
            AddressPool.CustomersBankCode.DbValue = RsRow["CustomersBankCode"];
            AddressPool.CustomersAccountNumber.DbValue = RsRow["CustomersAccountNumber"];
            AddressPool.CustomersAccountOwner.DbValue = RsRow["CustomersAccountOwner"];
            AddressPool.CustomersEmail.DbValue = RsRow["CustomersEmail"];
            AddressPool.CustomersAddedDate.DbValue = RsRow["CustomersAddedDate"];
            AddressPool.CustomersCCAdmin.DbValue = RsRow["CustomersCCAdmin"];
        }

        // -------------------------------------------------------------------------------
        // RenderRow
        //   Render row values based on field settings
        //
        public void RenderRow()
        {

            // Common render codes for all row types

            ViewUrl = AddressPool.ViewUrl;
            // The per-row URLs are copied from the table object on every call, so each rendered
            // row carries its own set.
            EditUrl = AddressPool.EditUrl;
            InlineEditUrl = AddressPool.InlineEditUrl;
            CopyUrl = AddressPool.CopyUrl;
            InlineCopyUrl = AddressPool.InlineCopyUrl;
            DeleteUrl = AddressPool.DeleteUrl;
            // Row_Rendering runs before the cell styles below are set, so any cell style the hook
            // sets is overwritten by the lines that follow.
            AddressPool.Row_Rendering();

            // CustomersID
            AddressPool.CustomersID.CellCssStyle = "width: 100px; white-space: nowrap;";
            // Every column gets the same fixed cell style and emptied attribute collections. The
            // same field objects serve every row, so clearing stops one row's attributes from
            // carrying into the next.
            AddressPool.CustomersID.CellCssClass = "";
            AddressPool.CustomersID.CellAttrs.Clear();
            AddressPool.CustomersID.ViewAttrs.Clear();
            AddressPool.CustomersID.EditAttrs.Clear();

            // CustomersCallType
            AddressPool.CustomersCallType.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersCallType.CellCssClass = "";
            AddressPool.CustomersCallType.CellAttrs.Clear();
            AddressPool.CustomersCallType.ViewAttrs.Clear();
            AddressPool.CustomersCallType.EditAttrs.Clear();

            // CustomersCallcenter
            AddressPool.CustomersCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersCallcenter.CellCssClass = "";
            AddressPool.CustomersCallcenter.CellAttrs.Clear();
            AddressPool.CustomersCallcenter.ViewAttrs.Clear();
            AddressPool.CustomersCallcenter.EditAttrs.Clear();

            // CustomersProduct
            AddressPool.CustomersProduct.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersProduct.CellCssClass = "";
            AddressPool.CustomersProduct.CellAttrs.Clear();
            AddressPool.CustomersProduct.ViewAttrs.Clear();
            AddressPool.CustomersProduct.EditAttrs.Clear();

            // CustomersCampaign
            AddressPool.CustomersCampaign.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersCampaign.CellCssClass = "";
            AddressPool.CustomersCampaign.CellAttrs.Clear();
            AddressPool.CustomersCampaign.ViewAttrs.Clear();
            AddressPool.CustomersCampaign.EditAttrs.Clear();

            // CustomersAGResult
            AddressPool.CustomersAGResult.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersAGResult.CellCssClass = "";
            AddressPool.CustomersAGResult.CellAttrs.Clear();
            AddressPool.CustomersAGResult.ViewAttrs.Clear();
            AddressPool.CustomersAGResult.EditAttrs.Clear();

            // CustomersAGCallDate
            AddressPool.CustomersAGCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersAGCallDate.CellCssClass = "";
            AddressPool.CustomersAGCallDate.CellAttrs.Clear();
            AddressPool.CustomersAGCallDate.ViewAttrs.Clear();
            AddressPool.CustomersAGCallDate.EditAttrs.Clear();

            // CustomersQCResult
            AddressPool.CustomersQCResult.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersQCResult.CellCssClass = "";
            AddressPool.CustomersQCResult.CellAttrs.Clear();
            AddressPool.CustomersQCResult.ViewAttrs.Clear();
            AddressPool.CustomersQCResult.EditAttrs.Clear();

            // CustomersQCCallDate
            AddressPool.CustomersQCCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersQCCallDate.CellCssClass = "";
            AddressPool.CustomersQCCallDate.CellAttrs.Clear();
            AddressPool.CustomersQCCallDate.ViewAttrs.Clear();
            AddressPool.CustomersQCCallDate.EditAttrs.Clear();

            // CustomersBankOK
            AddressPool.CustomersBankOK.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersBankOK.CellCssClass = "";
            AddressPool.CustomersBankOK.CellAttrs.Clear();
            AddressPool.CustomersBankOK.ViewAttrs.Clear();
            AddressPool.CustomersBankOK.EditAttrs.Clear();

            // CustomersPhoneNumber
            AddressPool.CustomersPhoneNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersPhoneNumber.CellCssClass = "";
            AddressPool.CustomersPhoneNumber.CellAttrs.Clear();
            AddressPool.CustomersPhoneNumber.ViewAttrs.Clear();
            AddressPool.CustomersPhoneNumber.EditAttrs.Clear();

            // CustomersGender
            AddressPool.CustomersGender.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersGender.CellCssClass = "";
            AddressPool.CustomersGender.CellAttrs.Clear();
            AddressPool.CustomersGender.ViewAttrs.Clear();
            AddressPool.CustomersGender.EditAttrs.Clear();

            // CustomersTitle
            AddressPool.CustomersTitle.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersTitle.CellCssClass = "";
            AddressPool.CustomersTitle.CellAttrs.Clear();
            AddressPool.CustomersTitle.ViewAttrs.Clear();
            AddressPool.CustomersTitle.EditAttrs.Clear();

            // CustomersFirstname
            AddressPool.CustomersFirstname.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersFirstname.CellCssClass = "";
            AddressPool.CustomersFirstname.CellAttrs.Clear();
            AddressPool.CustomersFirstname.ViewAttrs.Clear();
            AddressPool.CustomersFirstname.EditAttrs.Clear();

            // CustomersLastname
            AddressPool.CustomersLastname.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersLastname.CellCssClass = "";
            AddressPool.CustomersLastname.CellAttrs.Clear();
            AddressPool.CustomersLastname.ViewAttrs.Clear();
            AddressPool.CustomersLastname.EditAttrs.Clear();

            // CustomersBirthDate
            AddressPool.CustomersBirthDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersBirthDate.CellCssClass = "";
            AddressPool.CustomersBirthDate.CellAttrs.Clear();
            AddressPool.CustomersBirthDate.ViewAttrs.Clear();
            AddressPool.CustomersBirthDate.EditAttrs.Clear();

            // CustomersStreet
            AddressPool.CustomersStreet.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersStreet.CellCssClass = "";
            AddressPool.CustomersStreet.CellAttrs.Clear();
            AddressPool.CustomersStreet.ViewAttrs.Clear();
            AddressPool.CustomersStreet.EditAttrs.Clear();

            // CustomersZipCode
            AddressPool.CustomersZipCode.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersZipCode.CellCssClass = "";
            AddressPool.CustomersZipCode.CellAttrs.Clear();
            AddressPool.CustomersZipCode.ViewAttrs.Clear();
            AddressPool.CustomersZipCode.EditAttrs.Clear();

            // CustomersState
            AddressPool.CustomersState.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersState.CellCssClass = "";
            AddressPool.CustomersState.CellAttrs.Clear();
            AddressPool.CustomersState.ViewAttrs.Clear();
            AddressPool.CustomersState.EditAttrs.Clear();

            // CustomersCountry
            AddressPool.CustomersCountry.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersCountry.CellCssClass = "";
            AddressPool.CustomersCountry.CellAttrs.Clear();
            AddressPool.CustomersCountry.ViewAttrs.Clear();
            AddressPool.CustomersCountry.EditAttrs.Clear();

            // CustomersAreaCode
            AddressPool.CustomersAreaCode.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersAreaCode.CellCssClass = "";
            AddressPool.CustomersAreaCode.CellAttrs.Clear();
            AddressPool.CustomersAreaCode.ViewAttrs.Clear();
            AddressPool.CustomersAreaCode.EditAttrs.Clear();

            // CustomersPhone
            AddressPool.CustomersPhone.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersPhone.CellCssClass = "";
            AddressPool.CustomersPhone.CellAttrs.Clear();
            AddressPool.CustomersPhone.ViewAttrs.Clear();
            AddressPool.CustomersPhone.EditAttrs.Clear();

            // CustomersBankName
            AddressPool.CustomersBankName.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersBankName.CellCssClass = "";
            AddressPool.CustomersBankName.CellAttrs.Clear();
            AddressPool.CustomersBankName.ViewAttrs.Clear();
            AddressPool.CustomersBankName.EditAttrs.Clear();

            // CustomersBankCode
            AddressPool.CustomersBankCode.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersBankCode.CellCssClass = "";
            AddressPool.CustomersBankCode.CellAttrs.Clear();
            AddressPool.CustomersBankCode.ViewAttrs.Clear();
            AddressPool.CustomersBankCode.EditAttrs.Clear();

            // CustomersAccountNumber
            AddressPool.CustomersAccountNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersAccountNumber.CellCssClass = "";
            AddressPool.CustomersAccountNumber.CellAttrs.Clear();
            AddressPool.CustomersAccountNumber.ViewAttrs.Clear();
            AddressPool.CustomersAccountNumber.EditAttrs.Clear();

            // CustomersAccountOwner
            AddressPool.CustomersAccountOwner.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersAccountOwner.CellCssClass = "";
            AddressPool.CustomersAccountOwner.CellAttrs.Clear();
            AddressPool.CustomersAccountOwner.ViewAttrs.Clear();
            AddressPool.CustomersAccountOwner.EditAttrs.Clear();

            // CustomersEmail
            AddressPool.CustomersEmail.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersEmail.CellCssClass = "";
            AddressPool.CustomersEmail.CellAttrs.Clear();
            AddressPool.CustomersEmail.ViewAttrs.Clear();
            AddressPool.CustomersEmail.EditAttrs.Clear();

            // CustomersAddedDate
            AddressPool.CustomersAddedDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersAddedDate.CellCssClass = "";
            AddressPool.CustomersAddedDate.CellAttrs.Clear();
            AddressPool.CustomersAddedDate.ViewAttrs.Clear();
            AddressPool.CustomersAddedDate.EditAttrs.Clear();

            // CustomersCCAdmin
            AddressPool.CustomersCCAdmin.CellCssStyle = "width: 100px; white-space: nowrap;";
            AddressPool.CustomersCCAdmin.CellCssClass = "";
            AddressPool.CustomersCCAdmin.CellAttrs.Clear();
            AddressPool.CustomersCCAdmin.ViewAttrs.Clear();
            AddressPool.CustomersCCAdmin.EditAttrs.Clear();

            // Render View row

            if (AddressPool.RowType == EW_ROWTYPE_VIEW)
            {
                // CustomersID

                AddressPool.CustomersID.ViewValue = AddressPool.CustomersID.CurrentValue;
                // View rows: each column's ViewValue is built from CurrentValue, with table
                // lookups for ID columns and fixed mappings for status codes.
                AddressPool.CustomersID.CssStyle = "";
                AddressPool.CustomersID.CssClass = "";
                AddressPool.CustomersID.ViewCustomAttributes = "";

                //  CustomersCallType
                if (ew.ew_NotEmpty(AddressPool.CustomersCallType.CurrentValue))
                {
                    // Call type IDs are looked up in CallTypes. A found row shows its name, a
                    // missing one shows the raw ID, and an empty value becomes DBNull.
                    sFilterWrk = "[CallTypesID] = " + ew.ew_AdjustSql(AddressPool.CustomersCallType.CurrentValue) + "";
                    sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
                    sWhereWrk = "";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                        sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    sSqlWrk = sSqlWrk + " ORDER BY [CallTypesID] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        AddressPool.CustomersCallType.ViewValue = drWrk["CallTypesType"];
                    }else
                    {
                        AddressPool.CustomersCallType.ViewValue = AddressPool.CustomersCallType.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }else
                {
                    AddressPool.CustomersCallType.ViewValue = System.DBNull.Value;
                }
                    // The view text is then uppercased. DBNull converts to "", so an empty value
                    // displays as an empty string.
                    AddressPool.CustomersCallType.ViewValue = Convert.ToString(AddressPool.CustomersCallType.ViewValue).ToUpper();
                AddressPool.CustomersCallType.CssStyle = "";
                AddressPool.CustomersCallType.CssClass = "";
                AddressPool.CustomersCallType.ViewCustomAttributes = "";

                //  CustomersCallcenter
                if (ew.ew_NotEmpty(AddressPool.CustomersCallcenter.CurrentValue))
                {
                    // The lookup finds only call centers with an ID above 1 that are active and
                    // have a parent above 0. A row pointing at call center 1 finds nothing and
                    // shows the raw ID.
                    sFilterWrk = "[CallcentersID] = " + ew.ew_AdjustSql(AddressPool.CustomersCallcenter.CurrentValue) + "";
                    sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
                    sWhereWrk = "([CallcentersID] > 1)";
                    if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                    sWhereWrk = sWhereWrk + "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                        sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    sSqlWrk = sSqlWrk + " ORDER BY [CallcentersName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        AddressPool.CustomersCallcenter.ViewValue = drWrk["CallcentersName"];
                    }else
                    {
                        AddressPool.CustomersCallcenter.ViewValue = AddressPool.CustomersCallcenter.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }else
                {
                    AddressPool.CustomersCallcenter.ViewValue = System.DBNull.Value;
                }
                    AddressPool.CustomersCallcenter.ViewValue = Convert.ToString(AddressPool.CustomersCallcenter.ViewValue).ToUpper();
                AddressPool.CustomersCallcenter.CssStyle = "";
                AddressPool.CustomersCallcenter.CssClass = "";
                AddressPool.CustomersCallcenter.ViewCustomAttributes = "";

                //  CustomersProduct
                if (ew.ew_NotEmpty(AddressPool.CustomersProduct.CurrentValue))
                {
                    // The stored product value is a comma list. After each part is trimmed, "3, 7"
                    // becomes "[ProductsID] = 3 OR [ProductsID] = 7".
                    arwrk = Convert.ToString(AddressPool.CustomersProduct.CurrentValue).Split(',');
                    sFilterWrk = "";
                    foreach (string sWrk in arwrk)
                    {
                        if (sFilterWrk != "")
                        {
                            sFilterWrk = sFilterWrk + " OR ";
                        }
                        sFilterWrk = sFilterWrk + "[ProductsID] = " + ew.ew_AdjustSql(sWrk.Trim()) + "";
                    }
                    string sCallcenterValue = Convert.ToString(AddressPool.CustomersCallcenter.CurrentValue).Replace("'", "''");
                    sSqlWrk = "SELECT [ProductsName], [ProductsPrice] FROM [Products]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                    sWhereWrk = sWhereWrk + "([ProductsActive] = 1)";
                    if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                    // Products must be active and list the row's call center in their
                    // comma-separated ProductsCallcenters. The four patterns cover the value in
                    // the middle, at the end, at the start or alone: for call center 5 they are
                    // "%,5,%", "%,5", "5,%" and "5".
                    sWhereWrk = sWhereWrk + "([ProductsCallcenters] LIKE '%," + sCallcenterValue + ",%' Or [ProductsCallcenters] LIKE '%," + sCallcenterValue + "' Or [ProductsCallcenters] LIKE '" + sCallcenterValue + ",%' Or [ProductsCallcenters] = '" + sCallcenterValue + "')";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                        sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    sSqlWrk = sSqlWrk + " ORDER BY [ProductsName] Asc";
                    // The matching names are concatenated with ew_ViewOptionSeparator(ri) between
                    // them and none after the last. If no product matches, the view text is ""
                    // rather than the raw IDs.
                    RsWrk = Conn.GetRows(sSqlWrk);
                    AddressPool.CustomersProduct.ViewValue = "";
                    for (int ri = 0; ri < RsWrk.Count; ri++)
                    {
                        odwrk = (OrderedDictionary)RsWrk[ri];
                        AddressPool.CustomersProduct.ViewValue = AddressPool.CustomersProduct.ViewValue + Convert.ToString(odwrk["ProductsName"]);
                        if (ri < RsWrk.Count - 1)
                            AddressPool.CustomersProduct.ViewValue = AddressPool.CustomersProduct.ViewValue + ew.ew_ViewOptionSeparator(ri);
                    }
                }else
                {
                    AddressPool.CustomersProduct.ViewValue = System.DBNull.Value;
                }
                    AddressPool.CustomersProduct.ViewValue = Convert.ToString(AddressPool.CustomersProduct.ViewValue).ToUpper();
                AddressPool.CustomersProduct.CssStyle = "";
                AddressPool.CustomersProduct.CssClass = "";
                AddressPool.CustomersProduct.ViewCustomAttributes = "";

                //  CustomersCampaign
                if (ew.ew_NotEmpty(AddressPool.CustomersCampaign.CurrentValue))
                {
                    // Campaigns get no extra condition; the empty append leaves only the ID
                    // filter. The campaign name is trimmed rather than uppercased.
                    sFilterWrk = "[CampaignsID] = " + ew.ew_AdjustSql(AddressPool.CustomersCampaign.CurrentValue) + "";
                    sSqlWrk = "SELECT [CampaignsName] FROM [Campaigns]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                    sWhereWrk = sWhereWrk + "";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                        sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    sSqlWrk = sSqlWrk + " ORDER BY [CampaignsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        AddressPool.CustomersCampaign.ViewValue = drWrk["CampaignsName"];
                    }else
                    {
                        AddressPool.CustomersCampaign.ViewValue = AddressPool.CustomersCampaign.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }else
                {
                    AddressPool.CustomersCampaign.ViewValue = System.DBNull.Value;
                }
                    AddressPool.CustomersCampaign.ViewValue = Convert.ToString(AddressPool.CustomersCampaign.ViewValue).Trim();
                AddressPool.CustomersCampaign.CssStyle = "";
                AddressPool.CustomersCampaign.CssClass = "";
                AddressPool.CustomersCampaign.ViewCustomAttributes = "";

                //  CustomersAGResult
                if (!System.Convert.IsDBNull(AddressPool.CustomersAGResult.CurrentValue)) {
    // AG results map "0" to a blank cell and "1" to "5" to images. Any other value is shown raw,
    // and DBNull stays DBNull.
    switch (Convert.ToString(AddressPool.CustomersAGResult.CurrentValue))
    {
        case "0":
            AddressPool.CustomersAGResult.ViewValue = "&nbsp;";
            break;
        case "1":
            AddressPool.CustomersAGResult.ViewValue = "<img src=\"images/AG-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-OK\">";
            // For AG result 1 the image also reflects the QC result: QC "1" and QC "3" each
            // replace the plain AG image.
            if (ew.ew_SameStr(AddressPool.CustomersQCResult.CurrentValue, "1"))
                AddressPool.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
            if (ew.ew_SameStr(AddressPool.CustomersQCResult.CurrentValue, "3"))
                AddressPool.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
            break;
        case "2":
            AddressPool.CustomersAGResult.ViewValue = "<img src=\"images/AG-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-NE\">";
            break;
        case "3":
            AddressPool.CustomersAGResult.ViewValue = "<img src=\"images/AG-KI.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-KI\">";
            break;
        case "4":
            AddressPool.CustomersAGResult.ViewValue = "<img src=\"images/AG-FN.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-FN\">";
            break;
        case "5":
            AddressPool.CustomersAGResult.ViewValue = "<img src=\"images/AG-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-WV\">";
            break;
        default:
            AddressPool.CustomersAGResult.ViewValue = AddressPool.CustomersAGResult.CurrentValue;
            break;
    }
} else
    AddressPool.CustomersAGResult.ViewValue = System.DBNull.Value;
// The three status columns are set bold and centred; the other columns get empty styles.
AddressPool.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
                AddressPool.CustomersAGResult.CssClass = "";
                AddressPool.CustomersAGResult.ViewCustomAttributes = "";

                //  CustomersAGCallDate
                AddressPool.CustomersAGCallDate.ViewValue = AddressPool.CustomersAGCallDate.CurrentValue;
                // Dates are formatted with ew_FormatDateTime using code 7, the same code as the
                // other date columns in this view.
                AddressPool.CustomersAGCallDate.ViewValue = ew.ew_FormatDateTime(AddressPool.CustomersAGCallDate.ViewValue, 7);
                AddressPool.CustomersAGCallDate.CssStyle = "";
                AddressPool.CustomersAGCallDate.CssClass = "";
                AddressPool.CustomersAGCallDate.ViewCustomAttributes = "";

                //  CustomersQCResult
                if (!System.Convert.IsDBNull(AddressPool.CustomersQCResult.CurrentValue)) {
    // QC results follow the same scheme as AG results: "0" is blank, "1" to "5" are images, and
    // other values are shown raw.
    switch (Convert.ToString(AddressPool.CustomersQCResult.CurrentValue))
    {
        case "0":
            AddressPool.CustomersQCResult.ViewValue = "&nbsp;";
            break;
        case "1":
            AddressPool.CustomersQCResult.ViewValue = "<img src=\"images/QC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
            break;
        case "2":
            AddressPool.CustomersQCResult.ViewValue = "<img src=\"images/QC-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-NE\">";
            break;
        case "3":
            AddressPool.CustomersQCResult.ViewValue = "<img src=\"images/QC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
            break;
        case "4":
            AddressPool.CustomersQCResult.ViewValue = "<img src=\"images/QC-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-WV\">";
            break;
        case "5":
            AddressPool.CustomersQCResult.ViewValue = "<img src=\"images/QC-EV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-EV\">";
            break;
        default:
            AddressPool.CustomersQCResult.ViewValue = AddressPool.CustomersQCResult.CurrentValue;
            break;
    }
} else
    AddressPool.CustomersQCResult.ViewValue = System.DBNull.Value;
AddressPool.CustomersQCResult.CssStyle = "font-weight:bold;text-align:center;";
                AddressPool.CustomersQCResult.CssClass = "";
                AddressPool.CustomersQCResult.ViewCustomAttributes = "";

                //  CustomersQCCallDate
                AddressPool.CustomersQCCallDate.ViewValue = AddressPool.CustomersQCCallDate.CurrentValue;
                AddressPool.CustomersQCCallDate.ViewValue = ew.ew_FormatDateTime(AddressPool.CustomersQCCallDate.ViewValue, 7);
                AddressPool.CustomersQCCallDate.CssStyle = "";
                AddressPool.CustomersQCCallDate.CssClass = "";
                AddressPool.CustomersQCCallDate.ViewCustomAttributes = "";

                //  CustomersBankOK
                if (!System.Convert.IsDBNull(AddressPool.CustomersBankOK.CurrentValue)) {
    // BankOK uses the same scheme: "0" is blank, "1" to "4" are images, and other values are shown
    // raw.
    switch (Convert.ToString(AddressPool.CustomersBankOK.CurrentValue))
    {
        case "0":
            AddressPool.CustomersBankOK.ViewValue = "&nbsp;";
            break;
        case "1":
            AddressPool.CustomersBankOK.ViewValue = "<img src=\"images/Bank-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-OK\">";
            break;
        case "2":
            AddressPool.CustomersBankOK.ViewValue = "<img src=\"images/Post-WDR.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Post-WDR\">";
            break;
        case "3":
            AddressPool.CustomersBankOK.ViewValue = "<img src=\"images/Bank-WDR.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-WDR\">";
            break;
        case "4":
            AddressPool.CustomersBankOK.ViewValue = "<img src=\"images/Bank-RLS.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-RLS\">";
            break;
        default:
            AddressPool.CustomersBankOK.ViewValue = AddressPool.CustomersBankOK.CurrentValue;
            break;
    }
} else
    AddressPool.CustomersBankOK.ViewValue = System.DBNull.Value;
AddressPool.CustomersBankOK.CssStyle = "font-weight:bold;text-align:center;";
                AddressPool.CustomersBankOK.CssClass = "";
                AddressPool.CustomersBankOK.ViewCustomAttributes = "";

                //  CustomersPhoneNumber
                AddressPool.CustomersPhoneNumber.ViewValue = AddressPool.CustomersPhoneNumber.CurrentValue;
                AddressPool.CustomersPhoneNumber.ViewValue = Convert.ToString(AddressPool.CustomersPhoneNumber.ViewValue).Trim();
                AddressPool.CustomersPhoneNumber.CssStyle = "";
                AddressPool.CustomersPhoneNumber.CssClass = "";
                AddressPool.CustomersPhoneNumber.ViewCustomAttributes = "";

                //  CustomersGender
                if (!System.Convert.IsDBNull(AddressPool.CustomersGender.CurrentValue)) {
    // Gender codes "1" to "3" map to fixed labels; any other value is shown unchanged.
    switch (Convert.ToString(AddressPool.CustomersGender.CurrentValue))
    {
        case "1":
            AddressPool.CustomersGender.ViewValue = "Herr";
            break;
        case "2":
            AddressPool.CustomersGender.ViewValue = "Frau";
            break;
        case "3":
            AddressPool.CustomersGender.ViewValue = "Firma";
            break;
        default:
            AddressPool.CustomersGender.ViewValue = AddressPool.CustomersGender.CurrentValue;
            break;
    }
} else
    AddressPool.CustomersGender.ViewValue = System.DBNull.Value;
AddressPool.CustomersGender.CssStyle = "";
                AddressPool.CustomersGender.CssClass = "";
                AddressPool.CustomersGender.ViewCustomAttributes = "";

                //  CustomersTitle
                AddressPool.CustomersTitle.ViewValue = AddressPool.CustomersTitle.CurrentValue;
                AddressPool.CustomersTitle.ViewValue = Convert.ToString(AddressPool.CustomersTitle.ViewValue).Trim();
                AddressPool.CustomersTitle.CssStyle = "";
                AddressPool.CustomersTitle.CssClass = "";
                AddressPool.CustomersTitle.ViewCustomAttributes = "";

                //  CustomersFirstname
                AddressPool.CustomersFirstname.ViewValue = AddressPool.CustomersFirstname.CurrentValue;
                // Text columns are either trimmed or uppercased, depending on the column. A DBNull
                // value becomes "" through Convert.ToString.
                AddressPool.CustomersFirstname.ViewValue = Convert.ToString(AddressPool.CustomersFirstname.ViewValue).ToUpper();
                AddressPool.CustomersFirstname.CssStyle = "";
                AddressPool.CustomersFirstname.CssClass = "";
                AddressPool.CustomersFirstname.ViewCustomAttributes = "";

                //  CustomersLastname
                AddressPool.CustomersLastname.ViewValue = AddressPool.CustomersLastname.CurrentValue;
                AddressPool.CustomersLastname.ViewValue = Convert.ToString(AddressPool.CustomersLastname.ViewValue).ToUpper();
                AddressPool.CustomersLastname.CssStyle = "";
                AddressPool.CustomersLastname.CssClass = "";
                AddressPool.CustomersLastname.ViewCustomAttributes = "";

                //  CustomersBirthDate
                AddressPool.CustomersBirthDate.ViewValue = AddressPool.CustomersBirthDate.CurrentValue;
                AddressPool.CustomersBirthDate.ViewValue = ew.ew_FormatDateTime(AddressPool.CustomersBirthDate.ViewValue, 7);
                AddressPool.CustomersBirthDate.CssStyle = "";
                AddressPool.CustomersBirthDate.CssClass = "";
                AddressPool.CustomersBirthDate.ViewCustomAttributes = "";

                //  CustomersStreet
                AddressPool.CustomersStreet.ViewValue = AddressPool.CustomersStreet.CurrentValue;
                AddressPool.CustomersStreet.ViewValue = Convert.ToString(AddressPool.CustomersStreet.ViewValue).ToUpper();
                AddressPool.CustomersStreet.CssStyle = "";
                AddressPool.CustomersStreet.CssClass = "";
                AddressPool.CustomersStreet.ViewCustomAttributes = "";

                //  CustomersZipCode
                AddressPool.CustomersZipCode.ViewValue = AddressPool.CustomersZipCode.CurrentValue;
                AddressPool.CustomersZipCode.ViewValue = Convert.ToString(AddressPool.CustomersZipCode.ViewValue).Trim();
                AddressPool.CustomersZipCode.CssStyle = "";
                AddressPool.CustomersZipCode.CssClass = "";
                AddressPool.CustomersZipCode.ViewCustomAttributes = "";

                //  CustomersState
                AddressPool.CustomersState.ViewValue = AddressPool.CustomersState.CurrentValue;
                AddressPool.CustomersState.ViewValue = Convert.ToString(AddressPool.CustomersState.ViewValue).ToUpper();
                AddressPool.CustomersState.CssStyle = "";
                AddressPool.CustomersState.CssClass = "";
                AddressPool.CustomersState.ViewCustomAttributes = "";

                //  CustomersCountry
                AddressPool.CustomersCountry.ViewValue = AddressPool.CustomersCountry.CurrentValue;
                AddressPool.CustomersCountry.ViewValue = Convert.ToString(AddressPool.CustomersCountry.ViewValue).ToUpper();
                AddressPool.CustomersCountry.CssStyle = "";
                AddressPool.CustomersCountry.CssClass = "";
                AddressPool.CustomersCountry.ViewCustomAttributes = "";

                //  CustomersAreaCode
                AddressPool.CustomersAreaCode.ViewValue = AddressPool.CustomersAreaCode.CurrentValue;
                AddressPool.CustomersAreaCode.ViewValue = Convert.ToString(AddressPool.CustomersAreaCode.ViewValue).Trim();
                AddressPool.CustomersAreaCode.CssStyle = "";
                AddressPool.CustomersAreaCode.CssClass = "";
                AddressPool.CustomersAreaCode.ViewCustomAttributes = "";

                //  CustomersPhone
                AddressPool.CustomersPhone.ViewValue = AddressPool.CustomersPhone.CurrentValue;
                AddressPool.CustomersPhone.ViewValue = Convert.ToString(AddressPool.CustomersPhone.ViewValue).Trim();
                AddressPool.CustomersPhone.CssStyle = "";
                AddressPool.CustomersPhone.CssClass = "";
                AddressPool.CustomersPhone.ViewCustomAttributes = "";

                //  CustomersBankName
                AddressPool.CustomersBankName.ViewValue = AddressPool.CustomersBankName.CurrentValue;
                AddressPool.CustomersBankName.ViewValue = Convert.ToString(AddressPool.CustomersBankName.ViewValue).ToUpper();
                AddressPool.CustomersBankName.CssStyle = "";
                AddressPool.CustomersBankName.CssClass = "";
                AddressPool.CustomersBankName.ViewCustomAttributes = "";

                //  CustomersBankCode
                AddressPool.CustomersBankCode.ViewValue = AddressPool.CustomersBankCode.CurrentValue;
                AddressPool.CustomersBankCode.ViewValue = Convert.ToString(AddressPool.CustomersBankCode.ViewValue).Trim();
                AddressPool.CustomersBankCode.CssStyle = "";
                AddressPool.CustomersBankCode.CssClass = "";
                AddressPool.CustomersBankCode.ViewCustomAttributes = "";

                //  CustomersAccountNumber
                AddressPool.CustomersAccountNumber.ViewValue = AddressPool.CustomersAccountNumber.CurrentValue;
                AddressPool.CustomersAccountNumber.ViewValue = Convert.ToString(AddressPool.CustomersAccountNumber.ViewValue).Trim();
                AddressPool.CustomersAccountNumber.CssStyle = "";
                AddressPool.CustomersAccountNumber.CssClass = "";
                AddressPool.CustomersAccountNumber.ViewCustomAttributes = "";

                //  CustomersAccountOwner
                AddressPool.CustomersAccountOwner.ViewValue = AddressPool.CustomersAccountOwner.CurrentValue;
                AddressPool.CustomersAccountOwner.ViewValue = Convert.ToString(AddressPool.CustomersAccountOwner.ViewValue).ToUpper();
                AddressPool.CustomersAccountOwner.CssStyle = "";
                AddressPool.CustomersAccountOwner.CssClass = "";
                AddressPool.CustomersAccountOwner.ViewCustomAttributes = "";

                //  CustomersEmail
                AddressPool.CustomersEmail.ViewValue = AddressPool.CustomersEmail.CurrentValue;
                // The e-mail column is the only one lowercased.
                AddressPool.CustomersEmail.ViewValue = Convert.ToString(AddressPool.CustomersEmail.ViewValue).ToLower();
                AddressPool.CustomersEmail.CssStyle = "";
                AddressPool.CustomersEmail.CssClass = "";
                AddressPool.CustomersEmail.ViewCustomAttributes = "";

                //  CustomersAddedDate
                AddressPool.CustomersAddedDate.ViewValue = AddressPool.CustomersAddedDate.CurrentValue;
                AddressPool.CustomersAddedDate.ViewValue = ew.ew_FormatDateTime(AddressPool.CustomersAddedDate.ViewValue, 7);
                AddressPool.CustomersAddedDate.CssStyle = "";
                AddressPool.CustomersAddedDate.CssClass = "";
                AddressPool.CustomersAddedDate.ViewCustomAttributes = "";

                //  CustomersCCAdmin
                if (ew.ew_NotEmpty(AddressPool.CustomersCCAdmin.CurrentValue))
                {
                    // The admin lookup matches only admins at level 1 or with ID 1. Any other
                    // admin ID is shown raw.
                    sFilterWrk = "[AdminsID] = " + ew.ew_AdjustSql(AddressPool.CustomersCCAdmin.CurrentValue) + "";
                    sSqlWrk = "SELECT [AdminsName] FROM [dbo].[Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                    sWhereWrk = sWhereWrk + "([AdminsLevel] = 1 OR [AdminsID] = 1)";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                        sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    sSqlWrk = sSqlWrk + " ORDER BY [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        AddressPool.CustomersCCAdmin.ViewValue = drWrk["AdminsName"];
                    }else
                    {
                        AddressPool.CustomersCCAdmin.ViewValue = AddressPool.CustomersCCAdmin.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }else
                {
                    AddressPool.CustomersCCAdmin.ViewValue = System.DBNull.Value;
                }
                    AddressPool.CustomersCCAdmin.ViewValue = Convert.ToString(AddressPool.CustomersCCAdmin.ViewValue).ToUpper();
                AddressPool.CustomersCCAdmin.CssStyle = "";
                AddressPool.CustomersCCAdmin.CssClass = "";
                AddressPool.CustomersCCAdmin.ViewCustomAttributes = "";

                // CustomersID
                AddressPool.CustomersID.HrefValue = "";
                AddressPool.CustomersID.TooltipValue = "";

                // CustomersCallType
                AddressPool.CustomersCallType.HrefValue = "";
                AddressPool.CustomersCallType.TooltipValue = "";

                // CustomersCallcenter
                AddressPool.CustomersCallcenter.HrefValue = "";
                AddressPool.CustomersCallcenter.TooltipValue = "";

                // CustomersProduct
                AddressPool.CustomersProduct.HrefValue = "";
                AddressPool.CustomersProduct.TooltipValue = "";

                // CustomersCampaign
                AddressPool.CustomersCampaign.HrefValue = "";
                AddressPool.CustomersCampaign.TooltipValue = "";

                // CustomersAGResult
                AddressPool.CustomersAGResult.HrefValue = "";
                AddressPool.CustomersAGResult.TooltipValue = "";

                // CustomersAGCallDate
                AddressPool.CustomersAGCallDate.HrefValue = "";
                AddressPool.CustomersAGCallDate.TooltipValue = "";

                // CustomersQCResult
                AddressPool.CustomersQCResult.HrefValue = "";
                AddressPool.CustomersQCResult.TooltipValue = "";

                // CustomersQCCallDate
                AddressPool.CustomersQCCallDate.HrefValue = "";
                AddressPool.CustomersQCCallDate.TooltipValue = "";

                // CustomersBankOK
                AddressPool.CustomersBankOK.HrefValue = "";
                AddressPool.CustomersBankOK.TooltipValue = "";

                // CustomersPhoneNumber
                AddressPool.CustomersPhoneNumber.HrefValue = "";
                AddressPool.CustomersPhoneNumber.TooltipValue = "";

                // CustomersGender
                AddressPool.CustomersGender.HrefValue = "";
                AddressPool.CustomersGender.TooltipValue = "";

                // CustomersTitle
                AddressPool.CustomersTitle.HrefValue = "";
                AddressPool.CustomersTitle.TooltipValue = "";

                // CustomersFirstname
                AddressPool.CustomersFirstname.HrefValue = "";
                AddressPool.CustomersFirstname.TooltipValue = "";

                // CustomersLastname
                AddressPool.CustomersLastname.HrefValue = "";
                AddressPool.CustomersLastname.TooltipValue = "";

                // CustomersBirthDate
                AddressPool.CustomersBirthDate.HrefValue = "";
                AddressPool.CustomersBirthDate.TooltipValue = "";

                // CustomersStreet
                AddressPool.CustomersStreet.HrefValue = "";
                AddressPool.CustomersStreet.TooltipValue = "";

                // CustomersZipCode
                AddressPool.CustomersZipCode.HrefValue = "";
                AddressPool.CustomersZipCode.TooltipValue = "";

                // CustomersState
                AddressPool.CustomersState.HrefValue = "";
                AddressPool.CustomersState.TooltipValue = "";

                // CustomersCountry
                AddressPool.CustomersCountry.HrefValue = "";
                AddressPool.CustomersCountry.TooltipValue = "";

                // CustomersAreaCode
                AddressPool.CustomersAreaCode.HrefValue = "";
                AddressPool.CustomersAreaCode.TooltipValue = "";

                // CustomersPhone
                AddressPool.CustomersPhone.HrefValue = "";
                AddressPool.CustomersPhone.TooltipValue = "";

                // CustomersBankName
                AddressPool.CustomersBankName.HrefValue = "";
                AddressPool.CustomersBankName.TooltipValue = "";

                // CustomersBankCode
                AddressPool.CustomersBankCode.HrefValue = "";
                AddressPool.CustomersBankCode.TooltipValue = "";

                // CustomersAccountNumber
                AddressPool.CustomersAccountNumber.HrefValue = "";
                AddressPool.CustomersAccountNumber.TooltipValue = "";

                // CustomersAccountOwner
                AddressPool.CustomersAccountOwner.HrefValue = "";
                AddressPool.CustomersAccountOwner.TooltipValue = "";

                // CustomersEmail
                AddressPool.CustomersEmail.HrefValue = "";
                AddressPool.CustomersEmail.TooltipValue = "";

                // CustomersAddedDate
                AddressPool.CustomersAddedDate.HrefValue = "";
                AddressPool.CustomersAddedDate.TooltipValue = "";

                // CustomersCCAdmin
                AddressPool.CustomersCCAdmin.HrefValue = "";
                AddressPool.CustomersCCAdmin.TooltipValue = "";

            // Render Search row
            }else if (AddressPool.RowType == EW_ROWTYPE_SEARCH)
            {
                // CustomersID
                AddressPool.CustomersID.EditCustomAttributes = "";
                // Search rows: free-text fields show the current search value HTML-encoded, and
                // coded fields get option lists.
                AddressPool.CustomersID.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersID.AdvancedSearch.SearchValue);

                // CustomersCallType
                AddressPool.CustomersCallType.EditCustomAttributes = "";
                // Option rows are ordered dictionaries with the stored value under key "0" and the
                // label under key "1". The prompt row inserted at index 0 has the value "" and the
                // PleaseSelect phrase.
                sFilterWrk = "";
                sSqlWrk = "SELECT [CallTypesID], [CallTypesType], '' AS Disp2Fld, '' AS SelectFilterFld FROM [CallTypes]";
                sWhereWrk = "";
                if (sFilterWrk != "")
                {
                    if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                    sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "") 
                    sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                sSqlWrk = sSqlWrk + " ORDER BY [CallTypesID] Asc";
                alwrk = Conn.GetRows(sSqlWrk);

                // Set Prompt
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0", ""); // First
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect")); // First
                AddressPool.CustomersCallType.EditValue = alwrk;

                // CustomersCallcenter
                AddressPool.CustomersCallcenter.EditCustomAttributes = "";
                sFilterWrk = "";
                sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
                sWhereWrk = "([CallcentersID] > 1)";
                if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                sWhereWrk = sWhereWrk + "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
                if (sFilterWrk != "")
                {
                    if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                    sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                }
                // The call center and campaign option lists are passed through AddUserIDFilter on
                // their table objects before the query runs.
                sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
                if (sWhereWrk != "") 
                    sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                sSqlWrk = sSqlWrk + " ORDER BY [CallcentersName] Asc";
                alwrk = Conn.GetRows(sSqlWrk);

                // Set Prompt
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0", ""); // First
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect")); // First
                AddressPool.CustomersCallcenter.EditValue = alwrk;

                // CustomersProduct
                AddressPool.CustomersProduct.EditCustomAttributes = "";
                sFilterWrk = "";
                sSqlWrk = "SELECT [ProductsID], [ProductsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Products]";
                sWhereWrk = "";
                if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                sWhereWrk = sWhereWrk + "([ProductsActive] = 1)";
                if (sFilterWrk != "")
                {
                    if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                    sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "") 
                    sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                sSqlWrk = sSqlWrk + " ORDER BY [ProductsName] Asc";
                // The product list gets no prompt row; it feeds the multi-value product search.
                alwrk = Conn.GetRows(sSqlWrk);
                AddressPool.CustomersProduct.EditValue = alwrk;

                // CustomersCampaign
                AddressPool.CustomersCampaign.EditCustomAttributes = "";
                sFilterWrk = "";
                sSqlWrk = "SELECT [CampaignsID], [CampaignsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Campaigns]";
                sWhereWrk = "";
                if (sFilterWrk != "")
                {
                    if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                    sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                }
                sWhereWrk = Campaigns.AddUserIDFilter(sWhereWrk);
                if (sWhereWrk != "") 
                    sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                sSqlWrk = sSqlWrk + " ORDER BY [CampaignsName] Asc";
                alwrk = Conn.GetRows(sSqlWrk);

                // Set Prompt
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0", ""); // First
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect")); // First
                AddressPool.CustomersCampaign.EditValue = alwrk;

                // CustomersAGResult
                AddressPool.CustomersAGResult.EditCustomAttributes = "";
                // Fixed AG result options "0" to "5", using the same codes as the view row's
                // mapping, with no prompt row.
                alwrk = new System.Collections.ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "0");
                odwrk.Add("1", "Frei");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "AG-OK");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "2");
                odwrk.Add("1", "AG-NE");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "3");
                odwrk.Add("1", "AG-KI");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "4");
                odwrk.Add("1", "AG-FN");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "5");
                odwrk.Add("1", "AG-WV");
                alwrk.Add(odwrk);
                AddressPool.CustomersAGResult.EditValue = alwrk;

                // CustomersAGCallDate
                AddressPool.CustomersAGCallDate.EditCustomAttributes = "";
                // Date searches get two inputs: EditValue from the first search value and
                // EditValue2 from the second.
                AddressPool.CustomersAGCallDate.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersAGCallDate.AdvancedSearch.SearchValue);

                // CustomersAGCallDate
                AddressPool.CustomersAGCallDate.EditCustomAttributes = "";
                AddressPool.CustomersAGCallDate.EditValue2 = ew.ew_HtmlEncode(AddressPool.CustomersAGCallDate.AdvancedSearch.SearchValue2);

                // CustomersQCResult
                AddressPool.CustomersQCResult.EditCustomAttributes = "";
                alwrk = new System.Collections.ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "0");
                odwrk.Add("1", "Frei");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "QC-OK");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "2");
                odwrk.Add("1", "QC-NE");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "3");
                odwrk.Add("1", "QC-ST");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "4");
                odwrk.Add("1", "QC-WV");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "5");
                odwrk.Add("1", "QC-EV");
                alwrk.Add(odwrk);
                AddressPool.CustomersQCResult.EditValue = alwrk;

                // CustomersQCCallDate
                AddressPool.CustomersQCCallDate.EditCustomAttributes = "";
                AddressPool.CustomersQCCallDate.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersQCCallDate.AdvancedSearch.SearchValue);

                // CustomersQCCallDate
                AddressPool.CustomersQCCallDate.EditCustomAttributes = "";
                AddressPool.CustomersQCCallDate.EditValue2 = ew.ew_HtmlEncode(AddressPool.CustomersQCCallDate.AdvancedSearch.SearchValue2);

                // CustomersBankOK
                AddressPool.CustomersBankOK.EditCustomAttributes = "";
                alwrk = new System.Collections.ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "0");
                odwrk.Add("1", "Frei");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "Bank-OK");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "2");
                odwrk.Add("1", "Post-WDR");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "3");
                odwrk.Add("1", "Bank-WDR");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "4");
                odwrk.Add("1", "Bank-RLS");
                alwrk.Add(odwrk);
                AddressPool.CustomersBankOK.EditValue = alwrk;

                // CustomersPhoneNumber
                AddressPool.CustomersPhoneNumber.EditCustomAttributes = "";
                AddressPool.CustomersPhoneNumber.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersPhoneNumber.AdvancedSearch.SearchValue);

                // CustomersGender
                AddressPool.CustomersGender.EditCustomAttributes = "";
                // Gender options "1" to "3" carry the same codes as the view mapping, plus a
                // prompt row at index 0.
                alwrk = new System.Collections.ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "Herr");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "2");
                odwrk.Add("1", "Frau");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "3");
                odwrk.Add("1", "Firma");
                alwrk.Add(odwrk);

                // Set Prompt
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0", ""); // First
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect")); // First
                AddressPool.CustomersGender.EditValue = alwrk;

                // CustomersTitle
                AddressPool.CustomersTitle.EditCustomAttributes = "";
                AddressPool.CustomersTitle.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersTitle.AdvancedSearch.SearchValue);

                // CustomersFirstname
                AddressPool.CustomersFirstname.EditCustomAttributes = "";
                AddressPool.CustomersFirstname.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersFirstname.AdvancedSearch.SearchValue);

                // CustomersLastname
                AddressPool.CustomersLastname.EditCustomAttributes = "";
                AddressPool.CustomersLastname.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersLastname.AdvancedSearch.SearchValue);

                // CustomersBirthDate
                AddressPool.CustomersBirthDate.EditCustomAttributes = "";
                AddressPool.CustomersBirthDate.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersBirthDate.AdvancedSearch.SearchValue);

                // CustomersBirthDate
                AddressPool.CustomersBirthDate.EditCustomAttributes = "";
                AddressPool.CustomersBirthDate.EditValue2 = ew.ew_HtmlEncode(AddressPool.CustomersBirthDate.AdvancedSearch.SearchValue2);

                // CustomersStreet
                AddressPool.CustomersStreet.EditCustomAttributes = "";
                AddressPool.CustomersStreet.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersStreet.AdvancedSearch.SearchValue);

                // CustomersZipCode
                AddressPool.CustomersZipCode.EditCustomAttributes = "";
                AddressPool.CustomersZipCode.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersZipCode.AdvancedSearch.SearchValue);

                // CustomersState
                AddressPool.CustomersState.EditCustomAttributes = "";
                AddressPool.CustomersState.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersState.AdvancedSearch.SearchValue);

                // CustomersCountry
                AddressPool.CustomersCountry.EditCustomAttributes = "";
                AddressPool.CustomersCountry.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersCountry.AdvancedSearch.SearchValue);

                // CustomersAreaCode
                AddressPool.CustomersAreaCode.EditCustomAttributes = "";
                AddressPool.CustomersAreaCode.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersAreaCode.AdvancedSearch.SearchValue);

                // CustomersPhone
                AddressPool.CustomersPhone.EditCustomAttributes = "";
                AddressPool.CustomersPhone.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersPhone.AdvancedSearch.SearchValue);

                // CustomersBankName
                AddressPool.CustomersBankName.EditCustomAttributes = "";
                AddressPool.CustomersBankName.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersBankName.AdvancedSearch.SearchValue);

                // CustomersBankCode
                AddressPool.CustomersBankCode.EditCustomAttributes = "";
                AddressPool.CustomersBankCode.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersBankCode.AdvancedSearch.SearchValue);

                // CustomersAccountNumber
                AddressPool.CustomersAccountNumber.EditCustomAttributes = "";
                AddressPool.CustomersAccountNumber.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersAccountNumber.AdvancedSearch.SearchValue);

                // CustomersAccountOwner
                AddressPool.CustomersAccountOwner.EditCustomAttributes = "";
                AddressPool.CustomersAccountOwner.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersAccountOwner.AdvancedSearch.SearchValue);

                // CustomersEmail
                AddressPool.CustomersEmail.EditCustomAttributes = "";
                AddressPool.CustomersEmail.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersEmail.AdvancedSearch.SearchValue);

                // CustomersAddedDate
                AddressPool.CustomersAddedDate.EditCustomAttributes = "";
                AddressPool.CustomersAddedDate.EditValue = ew.ew_HtmlEncode(AddressPool.CustomersAddedDate.AdvancedSearch.SearchValue);

                // CustomersAddedDate
                AddressPool.CustomersAddedDate.EditCustomAttributes = "";
                AddressPool.CustomersAddedDate.EditValue2 = ew.ew_HtmlEncode(AddressPool.CustomersAddedDate.AdvancedSearch.SearchValue2);

                // CustomersCCAdmin
                AddressPool.CustomersCCAdmin.EditCustomAttributes = "";
                // Admin options are loaded only for a logged-in user who is not an admin;
                // otherwise EditValue keeps its previous value.
                if (!Security.IsAdmin() && Security.IsLoggedIn())
                {
                    sFilterWrk = "";
                    sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [dbo].[Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                    sWhereWrk = sWhereWrk + "([AdminsLevel] = 1 OR [AdminsID] = 1)";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
                        sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") 
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    sSqlWrk = sSqlWrk + " ORDER BY [AdminsName] Asc";
                    // Unlike the other lookup selectors, this list gets no prompt row.
                    AddressPool.CustomersCCAdmin.EditValue = Conn.GetRows(sSqlWrk);
                }
        }
        // Row_Rendered runs for every row type except aggregate-init rows, after the view or
        // search values are set.
        if (AddressPool.RowType != EW_ROWTYPE_AGGREGATEINIT) {// Not an aggregate init row

            AddressPool.Row_Rendered();

        } // if
    } // RenderRow


    // ---------------------------------------------------------
    // ValidateSearch
    //   Validate Search
    public bool ValidateSearch()
    {
        // Initialize
        ParentPage.gsSearchError = "";

        // Return validate result
        bool ValidateSearch = true;

        // Return validate result
        return ValidateSearch;
    }

    // -------------------------------------------------------------------------------
    // LoadAdvancedSearch
    //   Load advanced search from session
    //
    public void LoadAdvancedSearch()
    {
        // Loads only the values (x_ and y_ keys) from the session, unlike GetSearchParm, which
        // also restores operators and conditions.
        AddressPool.CustomersID.AdvancedSearch.SearchValue = AddressPool.GetAdvancedSearch("x_CustomersID");
        AddressPool.CustomersCallType.AdvancedSearch.SearchValue = AddressPool.GetAdvancedSearch("x_CustomersCallType");
        AddressPool.CustomersCallcenter.AdvancedSearch.SearchValue = AddressPool.GetAdvancedSearch("x_CustomersCallcenter");
        AddressPool.CustomersProduct.AdvancedSearch.SearchValue = AddressPool.GetAdvancedSearch("x_CustomersProduct");
        AddressPool.CustomersCampaign.AdvancedSearch.SearchValue = AddressPool.GetAdvancedSearch("x_CustomersCampaign");
        AddressPool.CustomersAGResult.AdvancedSearch.SearchValue = AddressPool.GetAdvancedSearch("x_CustomersAGResult");
        AddressPool.CustomersQCResult.AdvancedSearch.SearchValue = AddressPool.GetAdvancedSearch("x_CustomersQCResult");
        AddressPool.CustomersQCCallDate.AdvancedSearch.SearchValue = AddressPool.GetAdvancedSearch("x_CustomersQCCallDate");
        AddressPool.CustomersQCCallDate.AdvancedSearch.SearchValue2 = AddressPool.GetAdvancedSearch("y_CustomersQCCallDate");
        AddressPool.CustomersBankOK.AdvancedSearch.SearchValue = AddressPool.GetAdvancedSearch("x_CustomersBankOK");
        AddressPool.CustomersBirthDate.AdvancedSearch.SearchValue = AddressPool.GetAdvancedSearch("x_CustomersBirthDate");
        AddressPool.CustomersBirthDate.AdvancedSearch.SearchValue2 = AddressPool.GetAdvancedSearch("y_CustomersBirthDate");
    }

    // -------------------------------------------------------------------------------
    // ShowOptionLink
    //   Show option link
    //
    public bool ShowOptionLink()
    {

            // Non system admin
            // Return valid User Option status (Valid User ID)
            return (!Security.IsLoggedIn() || Security.IsAdmin() || Security.IsValidUserID(AddressPool.CustomersCCAdmin.CurrentValue));
    }

    // -------------------------------------------------------------------------------
    // WriteAuditTrailDummy
    //   Write Audit Trail start/end for grid update
    //
    public void WriteAuditTrailDummy(string typ)
    {
        // Writes one audit entry. It records folder "log", a 14-digit local timestamp (year,
        // month, day and 24-hour time to the second), the script name, the user name from the
        // session profile, the action, the table name and the client IP. The last three values are
        // empty.
        string table = "AddressPool";
        string sFolder = "log";
        DateTime dt = DateTime.Now;
        string sDateTimeStamp = dt.ToString("yyyyMMddHHmmss");
        string userScript = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
        string user = Convert.ToString(ew.ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"]);
        string action = typ;
        ew.ew_WriteAuditTrail(sFolder, sDateTimeStamp, userScript, user, action, table, ew.ew_CurrentUserIP(), "", "", "");
    }

    // -------------------------------------------------------------------------------
    // Page_Load event
    //   Page Main processing
    public void Page_Load()
    {
    } // End Page_Load()

    // -------------------------------------------------------------------------------
    // Page_Unload event
    //
    public void Page_Unload()
    {
    }

    // -------------------------------------------------------------------------------
    // Page Redirecting event
    //
    public void Page_Redirecting(ref string url)
    {
    }

    //-------------------------------------------------------------------------------
    // Message Showing event
    //
    public void Message_Showing(ref string msg)
    {
    }

    // -------------------------------------------------------------------------------
    // Form_CustomValidate event
    //
    public bool Form_CustomValidate(ref string CustomError)
    {
        // Accepts every form and leaves CustomError unchanged.
        return true;
    }

    // -------------------------------------------------------------------------------
    // ListOptions Load event
    //   Called when the list options load
    //
    public void ListOptions_Load()
    {
    }

    // -------------------------------------------------------------------------------
    // ListOptions Rendered event
    //   Called after the list options render
    //
    public void ListOptions_Rendered()
    {
    }
} // cAddressPool_list
}
