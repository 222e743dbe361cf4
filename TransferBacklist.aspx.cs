/*
 * Serves a paged, searchable and sortable list of TransferBack records and, when the query string
 * asks for it, moves matching customer records out of their callcenter. On load, the outer page
 * creates a cTransferBack_list and runs Page_Init for the security, profile and export checks. It
 * then runs Page_Main, which merges search, sort and paging state from the query string and from
 * session, and saves the resulting filters on the shared TransferBack table object. LoadRecordset,
 * SetUpStartRec, RenderListOptions and RenderRow read the filter, paging and field state that
 * those steps leave behind. Whenever Page_Terminate gets a URL, it clears the response and
 * redirects, and that ends the request, so no later step runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// page class
/// </summary>
public class TransferBacklist : XTR7_CallcentermaskeCY
{
    /// <summary>
    /// The list object is built anew on each load. Page_Unload disposes it only if Page_Load got
    /// far enough to assign it.
    /// </summary>
    public cTransferBack_list TransferBack_list;

    //
    // Page_Load
    //
    protected void Page_Load(object sender, EventArgs e) {
        // Construction must come first. The constructor installs the table objects that Page_Init
        // and Page_Main later reach through ParentPage.
        TransferBack_list = new cTransferBack_list(this);
        // Page_Init may redirect to the password-change page or to the login page. Such a redirect
        // ends the request, so Page_Main and the audit entry run only after every security check
        // has passed.
        TransferBack_list.Page_Init();
        // Output is buffered and marked as not cacheable. Each request therefore rebuilds the list
        // from the current session search and paging state instead of reusing a stored copy.
        Response.Buffer = true;
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        TransferBack_list.Page_Main();
        // Every request that reaches this point writes one audit entry with the action Browse.
        // WriteAuditTrailDummy shows which fields the entry gets.
        TransferBack_list.WriteAuditTrailDummy("Browse");
    }

    //
    // Page_Unload
    //
    protected void Page_Unload(object sender, EventArgs e) {
        // The null check covers a request that ended before the list object was assigned. Dispose
        // calls Page_Terminate with an empty URL, so nothing redirects from here.
        if (TransferBack_list != null)
            TransferBack_list.Dispose();
    }

    /// <summary>
    /// List page object for the TransferBack table.
    /// </summary>
    public class cTransferBack_list : XTR7_CallcentermaskeCY.XTR7Page, IDisposable
	{
        /// <summary>
        /// Rows per page. -1 stands for all rows, and 0 makes SetUpStartRec return without any
        /// paging. Page_Main sets it from the RecPerPage query parameter or from the value kept in
        /// session, with 20 as the default.
        /// </summary>
        public int lDisplayRecs;
        /// <summary>
        /// 1-based index of the first row on the current page. SetUpStartRec keeps it on a page
        /// boundary, so with 20 rows per page the only values are 1, 21, 41 and so on.
        /// </summary>
        public int lStartRec;
        public int lStopRec;
        /// <summary>
        /// Number of rows that LoadRecordset counted. It is -1 when the query returned no rows, and
        /// SetUpStartRec depends on that value when it clamps the start.
        /// </summary>
        public int lTotalRecs;
        public int lRecRange;
        /// <summary>
        /// Complete search WHERE text. Page_Main builds it from the advanced search of this
        /// request, and when that is empty it falls back to the text saved in session.
        /// </summary>
        public string sSrchWhere;
        public int lRecCnt;
        public int lEditRowCnt;
        public int lRowCnt;
        public int lRowIndex;
        public int lRecPerRow;
        public int lColCnt;
        /// <summary>
        /// Page_Main starts the master filter and the detail filter empty. A non-empty detail
        /// filter would be ANDed into the session WHERE ahead of the search text.
        /// </summary>
        public string sDbMasterFilter;
        public string sDbDetailFilter;
        public bool bMasterRecordExists;
        /// <summary>
        /// Holds the per-row option columns. Here it has only the checkbox column, which
        /// SetupListOptions creates and RenderListOptions fills for each row.
        /// </summary>
        public cListOptions ListOptions;
        public string sMultiSelectKey;
        /// <summary>
        /// True when the request carries no search value parameters. RestoreSearchParms then
        /// reloads the search from session, and Page_Main keeps the saved start record instead of
        /// going back to record 1.
        /// </summary>
        public bool RestoreSearch;
        public int x_ewPriv;
        public cNumericPager Pager;

        /// <summary>
        /// Reading wraps a non-empty message in a paragraph and returns an empty one unchanged.
        /// </summary>
        public string DebugMsg {
            get {
                string s = m_DebugMsg;
                if (s != "")
                    return "<p>" + s + "</p>";
                return m_DebugMsg;
            }
            // Each write adds to the existing text. Writing A and then B reads back as <p>A<br
            // />B</p>.
            set {
                if (m_DebugMsg != "")
                    m_DebugMsg = m_DebugMsg + "<br />" + value;
                else
                    m_DebugMsg = value;
            }
        }

        /// <summary>
        /// The message lives in session under a single key, so text set just before a redirect is
        /// still there when the next page calls ShowMessage.
        /// </summary>
        public string Message {
            get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
            // A new value is added after a <br> unless it matches the stored text. Setting X twice
            // stores X once, and setting X and then Y stores X<br>Y.
            set {
                if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
                    if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
                        ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
                } else {
                    ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }

        // Show message
        public void ShowMessage() {
            // Message_Showing may change the text through its reference parameter before it is
            // written.
            var sMessage = Message;
            Message_Showing(ref sMessage);
            if (sMessage != "") {
                ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
            }
            // The session key is cleared after writing, so each message appears only once, on the
            // first page that shows it.
            ew_Session["CallcentermaskeCY_Message"] = "";
        }

        /// <summary>
        /// The result always ends in ? or &amp;, so callers can append one name=value pair
        /// directly. With the token in use, PageUrl + "export=csv" becomes
        /// page?t=TableVar&amp;export=csv. Without it, the result is page?export=csv.
        /// </summary>
        public string PageUrl {
            get {
                string s = ew_CurrentPage() + "?";
                if (TransferBack.UseTokenInUrl)
                    s += "t=" + TransferBack.TableVar + "&";
                return s;
            }
        }

        /// <summary>
        /// Without the URL token, every request counts as valid.
        /// </summary>
        public Boolean IsPageRequest() { // Validate request
            if (TransferBack.UseTokenInUrl) {
                bool b = false;
                // The posted t value is checked first. A non-empty query-string t then replaces
                // that result, so the query string wins when both are present. When neither is
                // present, b stays false and the request is rejected.
                if (ObjForm != null)
                    b = TransferBack.TableVar == ObjForm.GetValue("t");
                if (ew_Get("t") != "")
                    b = TransferBack.TableVar == (string)ew_Get("t");
                return b;
            }
            return true;
        }

        public TransferBacklist AspNetPage {
            // The cast succeeds only when the parent page is a TransferBacklist, which is how
            // Page_Load builds this object. Any other parent throws InvalidCastException.
            get { return (TransferBacklist)ParentPage; }
        }

        /// <summary>
        /// These four properties forward to the parent page. The list object and the page therefore
        /// share a single instance of each table object, and assigning a property here replaces the
        /// page's instance.
        /// </summary>
        public cTransferBack TransferBack {
            get { return ParentPage.TransferBack; }
            set { ParentPage.TransferBack = value; }
        }

        public cCallcenters Callcenters {
            get { return ParentPage.Callcenters; }
            set { ParentPage.Callcenters = value; }
        }

        public cAdmins Admins {
            get { return ParentPage.Admins; }
            set { ParentPage.Admins = value; }
        }

        public cCampaigns Campaigns {
            get { return ParentPage.Campaigns; }
            set { ParentPage.Campaigns = value; }
        }

        /// <summary>
        /// Action URLs. The constructor fills the export, add, grid and multi-action ones, and
        /// RenderRow refreshes the view, edit, copy and delete URLs for each row.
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
        /// Backing text for DebugMsg. It starts empty, so the first write stores the value without
        /// a leading break.
        /// </summary>
        protected string m_DebugMsg = "";

        public cTransferBack_list(XTR7_CallcentermaskeCY APage)
		{
			// The parent page is stored first, because the table properties used below forward to
			// ParentPage.
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "list";
			m_PageObjName = "TransferBack_list";
			m_PageObjTypeName = "cTransferBack_list";

			// Language object
			Language = new cLanguage(this);

			// Table object (TransferBack)
			m_TableName = "TransferBack";
            // TransferBack has to exist before the export URLs are built, because PageUrl reads
            // its UseTokenInUrl and TableVar.
            TransferBack = new cTransferBack(this);

			// Table object (Callcenters)
            Callcenters = new cCallcenters(this);

			// Table object (Admins)
            Admins = new cAdmins(this);

			// Table object (Campaigns)
            Campaigns = new cCampaigns(this);

            // Export urls
            ExportPrintUrl = PageUrl + "export=print";
            // The export links differ only in their export value. Page_Init later reads that value
            // back into TransferBack.Export.
            ExportExcelUrl = PageUrl + "export=excel";
            ExportWordUrl = PageUrl + "export=word";
            ExportHtmlUrl = PageUrl + "export=html";
            ExportXmlUrl = PageUrl + "export=xml";
            ExportCsvUrl = PageUrl + "export=csv";

		    // Add uses the table's own add URL. Inline add and the grid modes reuse this list page
		    // with an a= action, while multi-delete and multi-update go to separate pages.
		    AddUrl = TransferBack.AddUrl;
            InlineAddUrl = PageUrl + "a=add";
            GridAddUrl = PageUrl + "a=gridadd";
            GridEditUrl = PageUrl + "a=gridedit";
            MultiDeleteUrl = "TransferBackdelete.aspx";
            MultiUpdateUrl = "TransferBackupdate.aspx";

            // Table object connection
            Conn = new cConnection();

            // List options
            ListOptions = new cListOptions();

		}

	    //
	    // Page_Init
	    //
        public void Page_Init() {
            // The order matters here. The profile is loaded from session before the security
            // checks, and a redirect at any check ends the request, so each later check can assume
            // the earlier ones passed.
            UserProfile = new cUserProfile(this);

            // Load user profile
            UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

            // Security
            Security = new cAdvancedSecurity(this);
            // An expired password sends the user to the change-password page before any login
            // handling takes place.
            if (Security.IsPasswordExpired()) {
                Page_Terminate("changepwd.aspx");
            }

            // Auto login
            if (!Security.IsLoggedIn())
                Security.AutoLogin();

            // Check if User Logging In To XT-R7
            if (!Security.IsLoggedIn()) {
                // The current URL is saved so that login can send the user back to this list
                // afterwards.
                Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            // The permission events wrap the loading of the user level for this table's name.
            // CanList is checked right after this load, and CanSearch, CanDelete and CanEdit are
            // read later in the same request.
            Security.TablePermission_Loading();
            Security.LoadCurrentUserLevel(this.TableName);
            Security.TablePermission_Loaded();
            // A user without list permission is sent back to login, with the URL saved.
            if (!Security.CanList) {
                Security.SaveLastUrl();
                Page_Terminate("login.aspx"); 
            }

            // User ID
            Security.UserID_Loading();
            // The user ID is loaded only for a logged-in user, but the events on either side run
            // in every case.
            if (Security.IsLoggedIn())
                Security.LoadUserID();
            Security.UserID_Loaded();

            // A logged-in user whose user ID is still empty gets the NoPermission phrase as a
            // session message and is redirected to login. The message is shown there through the
            // same session key.
            if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) { 
                Message = Language.Phrase("NoPermission");
                Page_Terminate("login.aspx");
            }

            // The profile is checked against the session ID. If the check fails, the
            // UserProfileCorrupted phrase is written straight into the response and the request
            // carries on.
            if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
                // System admins skip saving the profile. Every other user's profile is saved to
                // the database under the current user name on each request.
                if (!Security.IsSysAdmin()) // No need to update user profile now for system admin
                    UserProfile.SaveProfileToDatabase(CurrentUserName()); // Update user profile
            } else {
                HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
            }

            // Export
            if (ew_Get("export") != "") {
                // The export mode comes from the export query parameter, or else from a posted
                // exporttype field. A normal page view instead stores its own URL in
                // ExportReturnUrl.
                TransferBack.Export = ew_Get("export");
            } else if (ew_Post("exporttype") != "") {
                TransferBack.Export = ew_Post("exporttype");
            } else {
                TransferBack.ExportReturnUrl = ew_CurrentUrl();
            }
            // The parent page keeps the export mode as gsExport and takes the table variable as
            // gsExportFile.
            ParentPage.gsExport = TransferBack.Export;
            ParentPage.gsExportFile = TransferBack.TableVar;

            // Page_Loading event (in userfn.cs)
            ParentPage.Page_Loading();
            // Page_Loading runs on the parent page first, then the local Page_Load hook, which is
            // empty here.
            Page_Load();
        }

        //
        // Page_Terminate
        //
        public void Page_Terminate(string url) {
            // Page_Terminate runs the unload hooks, disposes the connection and the four table
            // objects, and drops the references to security, list options and form. It redirects
            // only if a URL is still set after Page_Redirecting.
            Page_Unload();
            ParentPage.Page_Unloaded();

            // Clean up connection
            Conn.Dispose();
            Security = null;

            // Clean up objects
            TransferBack.Dispose();
            Callcenters.Dispose();
            Admins.Dispose();
            Campaigns.Dispose();
            ListOptions = null;
            // After this cleanup the list object cannot run queries or security checks. Only the
            // redirect decision below is left.
            ObjForm = null;

            // Go to url if specified
            string sURrl = url;
            // Page_Redirecting may change or clear the target by reference. If it returns an empty
            // string, the call only cleans up, which is how Dispose uses it.
            Page_Redirecting(ref sURrl);
            if (sURrl != "") {
                // The response is cleared so that nothing already buffered goes out with the
                // redirect. Response.Redirect with one argument also ends the response, so the
                // caller's next statements are never reached.
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.Redirect(sURrl);
            }
        }


        public void Dispose()
		{
            // Dispose performs the cleanup without any redirect.
            Page_Terminate("");
        }

        /// <summary>
        /// Scratch fields that RenderRow shares across its lookups. Each lookup overwrites them, so
        /// their contents are valid only until the next lookup.
        /// </summary>
        private string[] arwrk;
        private ArrayList RsWrk;
        private System.Data.Common.DbDataReader drWrk;
        private string sSqlWrk;
        private string sWhereWrk;
        private string sFilterWrk;
        private ArrayList alwrk;
        private OrderedDictionary odwrk;
        private string[] armultiwrk;

        // 
        //  Page Main
        //
        public void Page_Main() {
            // Starts from 20 rows per page. The session value replaces it further down when that
            // value is -1 or positive.
            lDisplayRecs = 20; // Display 20 records per page
            lRecRange = 10;
            lRecCnt = 0;
            string sSrchAdvanced = ""; // Advanced search filter
            string sSrchBasic = ""; // Basic search filter
            string sDefWrk = "";
            sSrchWhere = "";
            sDbMasterFilter = ""; // Init master db filter
            sDbDetailFilter = ""; // Init detail db filter
            // The steps run in this order because each one reads what the one before it wrote.
            // Reset commands clear the session search first. LoadSearchValues then copies the
            // query string into the fields, and RestoreSearchParms replaces those values from
            // session only when the query string had none.
            if (IsPageRequest()) { // Validate request
                SetUpDisplayRecs(); // Set up number of records displayed per page
                ResetCmd(); // Reset command
                SetupListOptions(); // Setup list options
                LoadSearchValues(); // Load search values
                // ValidateSearch sets gsSearchError. A non-empty error becomes the session message
                // and also stops the advanced search from being built below.
                if (!ValidateSearch())
                    Message = ParentPage.gsSearchError;
                RestoreSearchParms();
                // This event hook runs after validation and restore, and before the sort is set
                // and any SQL is built.
                TransferBack.Recordset_SearchValidated();
                SetUpSortOrder(); // Set up sort order

                // Get search criteria for advanced search
                if (ParentPage.gsSearchError == "") {
                    // The advanced search is built only when validation left no error.
                    // AdvancedSearchWhere also writes the field settings back to session whenever
                    // it produces a filter.
                    sSrchAdvanced = AdvancedSearchWhere();
                }
                SetUpSortOrder(); // Set up sort order
            }

            // Restore display records
            if (TransferBack.RecordsPerPage == -1 || TransferBack.RecordsPerPage > 0) { // Restore from Session
                // A session value of -1 (all rows) or any positive count wins. Zero, or any
                // negative number other than -1, falls back to 20.
                lDisplayRecs = TransferBack.RecordsPerPage;
            } else { // Load default
                lDisplayRecs = 20; // Non-numeric, Load Default
            }

            // Load sorting order
            LoadSortOrder();

            // Build search criteria
            if (sSrchAdvanced != "") {
                // Filters are ANDed, each wrapped in parentheses. With A already present and an
                // advanced filter B, the result is (A) AND (B).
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
            // Recordset_Searching can change the final search text by reference before it is
            // saved.
            TransferBack.Recordset_Searching(ref sSrchWhere);

            // Save search criteria
            if (sSrchWhere != "") {
                // A search is in effect, but none came from the advanced form this time. The
                // stored x_ and y_ values are therefore cleared so a later request cannot restore
                // them.
                if (sSrchAdvanced == "")
                    ResetAdvancedSearchParms();
                TransferBack.SearchWhere = sSrchWhere;
                // A search that came from the query string starts again at record 1. A search
                // restored from session keeps the start record that was saved with it.
                if (!RestoreSearch) {
                    lStartRec = 1; // Reset start record counter
                    TransferBack.StartRecordNumber = lStartRec;
                }
            } else { // Get search criteria from session
                // No search was built this request, so the last saved search text is reused. It
                // stays empty if none was ever saved.
                sSrchWhere = TransferBack.SearchWhere;
            }

            // Build filter
            sDefWrk = "";
            // Without list permission the filter becomes (0=1), which matches no row at all.
            if (!Security.CanList)
                sDefWrk = "(0=1)";
            if (sDbDetailFilter != "") {
                if (sDefWrk != "")
                    sDefWrk = "(" + sDefWrk + ") AND (" + sDbDetailFilter + ")";
                else
                    sDefWrk = sDbDetailFilter;
            }
            // With no permission and search X, the result is ((0=1)) AND (X). With permission, it
            // is simply X.
            if (sSrchWhere != "") {
                if (sDefWrk != "")
                    sDefWrk = "(" + sDefWrk + ") AND (" + sSrchWhere + ")";
                else
                    sDefWrk = sSrchWhere;
            }
            // LoadRecordset reads SessionWhere, for example for the transfer query. CurrentFilter
            // is emptied here, and LoadRow sets it to a key filter when it runs.
            TransferBack.SessionWhere = sDefWrk;
            TransferBack.CurrentFilter = "";
        }

        // Set up number of records displayed per page
        public void SetUpDisplayRecs()
		{
			// Check for a RecPerPage query string
			string sWrk = ew_Get("RecPerPage");

			// Only a non-empty RecPerPage changes anything. A numeric value is used as given,
			// "all" in any letter case becomes -1, and any other text becomes 20.
			if (sWrk != "") {
				if (Microsoft.VisualBasic.Information.IsNumeric(sWrk)) {
					lDisplayRecs = ew_ConvertToInt(sWrk);
				} else if (ew_SameText(sWrk, "all")) {
					lDisplayRecs = -1; // display all records
				} else {
					lDisplayRecs = 20; // Non-numeric
				}
				// The choice is saved to session and paging restarts at record 1. RecPerPage=50
				// therefore shows 50 rows starting from the first record.
				TransferBack.RecordsPerPage = lDisplayRecs; // Save to Session

				// Reset start position
				lStartRec = 1;
				TransferBack.StartRecordNumber = lStartRec;
			}
		}

        // 
        //  Build WHERE clause based on extended filter
        //
        private string AdvancedSearchWhere()
        {
            // Without search permission no advanced filter is built and nothing is saved to
            // session.
            if (!Security.CanSearch)
                return "";
            string sWhere = "";
            // Each field that has a search value adds one parenthesized term, joined by AND. Only
            // Product passes true, so only Product can use the multi-value search SQL.
            BuildSearchSql(ref sWhere, TransferBack.CustomersID, false); // Customers Id
            BuildSearchSql(ref sWhere, TransferBack.CustomersCallType, false); // Call Type
            BuildSearchSql(ref sWhere, TransferBack.CustomersCallcenter, false); // Callcenter
            BuildSearchSql(ref sWhere, TransferBack.CustomersProduct, true); // Product
            BuildSearchSql(ref sWhere, TransferBack.CustomersCampaign, false); // Campaign
            BuildSearchSql(ref sWhere, TransferBack.CustomersOrigin, false); // Origin Info
            BuildSearchSql(ref sWhere, TransferBack.CustomersAGCallDate, false); // Call Date
            BuildSearchSql(ref sWhere, TransferBack.CustomersAGResult, false); // Result
            BuildSearchSql(ref sWhere, TransferBack.CustomersQCCallDate, false); // Call Date
            BuildSearchSql(ref sWhere, TransferBack.CustomersQCResult, false); // Result
            BuildSearchSql(ref sWhere, TransferBack.CustomersBookDate, false); // Book Date
            BuildSearchSql(ref sWhere, TransferBack.CustomersPhoneNumber, false); // Phone Number
            BuildSearchSql(ref sWhere, TransferBack.CustomersFirstname, false); // Firstname
            BuildSearchSql(ref sWhere, TransferBack.CustomersLastname, false); // Lastname
            BuildSearchSql(ref sWhere, TransferBack.CustomersPayAmount, false); // Amount
            BuildSearchSql(ref sWhere, TransferBack.CustomersPayMonthPeriod, false); // Month
            BuildSearchSql(ref sWhere, TransferBack.CustomersBankOK, false); // OK
            BuildSearchSql(ref sWhere, TransferBack.CustomersCancelDate, false); // Cancel Date
            BuildSearchSql(ref sWhere, TransferBack.CustomersAddedDate, false); // Creation Date
            BuildSearchSql(ref sWhere, TransferBack.CustomersCCAdmin, false); // CC-Admin

            // Set up search parm
            if (sWhere != "") {
                // The field settings are saved to session only when at least one term was
                // produced. An empty search therefore leaves the previously stored values
                // untouched.
                SetSearchParm(TransferBack.CustomersID); // Customers Id
                SetSearchParm(TransferBack.CustomersCallType); // Call Type
                SetSearchParm(TransferBack.CustomersCallcenter); // Callcenter
                SetSearchParm(TransferBack.CustomersProduct); // Product
                SetSearchParm(TransferBack.CustomersCampaign); // Campaign
                SetSearchParm(TransferBack.CustomersOrigin); // Origin Info
                SetSearchParm(TransferBack.CustomersAGCallDate); // Call Date
                SetSearchParm(TransferBack.CustomersAGResult); // Result
                SetSearchParm(TransferBack.CustomersQCCallDate); // Call Date
                SetSearchParm(TransferBack.CustomersQCResult); // Result
                SetSearchParm(TransferBack.CustomersBookDate); // Book Date
                SetSearchParm(TransferBack.CustomersPhoneNumber); // Phone Number
                SetSearchParm(TransferBack.CustomersFirstname); // Firstname
                SetSearchParm(TransferBack.CustomersLastname); // Lastname
                SetSearchParm(TransferBack.CustomersPayAmount); // Amount
                SetSearchParm(TransferBack.CustomersPayMonthPeriod); // Month
                SetSearchParm(TransferBack.CustomersBankOK); // OK
                SetSearchParm(TransferBack.CustomersCancelDate); // Cancel Date
                SetSearchParm(TransferBack.CustomersAddedDate); // Creation Date
                SetSearchParm(TransferBack.CustomersCCAdmin); // CC-Admin
            }
            return sWhere;
        }

        // 
        //  Build search SQL
        //
        public void BuildSearchSql(ref string Where, cField Fld, bool MultiValue)
        {
            string FldName = Fld.FldVar.Substring(2);
            string FldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue);
            // Both operators are trimmed and upper-cased, and an empty operator becomes =. As a
            // result, like and LIKE behave the same.
            string FldOpr = Fld.AdvancedSearch.SearchOperator.Trim().ToUpper();
            string FldCond = Fld.AdvancedSearch.SearchCondition;
            string FldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2);
            string FldOpr2 = Fld.AdvancedSearch.SearchOperator2.Trim().ToUpper();
            string sWrk = "";
            if (FldOpr == "")
                FldOpr = "=";
            if (FldOpr2 == "")
                FldOpr2 = "=";
            // Multi-value SQL needs LIKE as the first operator. If a second value is given, the
            // second operator must be LIKE as well. Anything else falls back to single-value SQL.
            if (FldOpr != "LIKE")
                MultiValue = false;
            if ((FldOpr2 != "LIKE"  && FldVal2 != "")) {
                MultiValue = false;
            }
            if (MultiValue) {
                // Each non-empty value becomes its own multi-value clause. The second value counts
                // only when a condition is given to join it.
                string sWrk1 = (FldVal != "") ? ew_GetMultiSearchSql(ref Fld, FldVal) : ""; // Field value 1
                string sWrk2 = (FldVal2 != "" && (FldCond != "") ? ew_GetMultiSearchSql(ref Fld, FldVal2) : ""); // Field value 2
                sWrk = sWrk1; // Build final SQL
                if (sWrk2 != "") {
                    // When both parts exist, the result is (part1) COND (part2), with the
                    // condition text placed between them. When only the second part exists, the
                    // result is just part2.
                    sWrk = (sWrk != "") ? "(" + sWrk + ") " + FldCond + " (" + sWrk2 + ")" : sWrk2;
                }
            } else {
                // Both values are normalized first, as ConvertSearchValue describes.
                // ew_GetSearchSql then combines them with the operators and the condition.
                FldVal = ConvertSearchValue(ref Fld, FldVal);
                FldVal2 = ConvertSearchValue(ref Fld, FldVal2);
                sWrk = ew_GetSearchSql(ref Fld, FldVal, FldOpr, FldCond, FldVal2, FldOpr2);
            }
            // An empty term adds nothing. Otherwise Where grows as (a) AND (b), and its first term
            // gets no leading AND.
            if (sWrk != "") {
                if (Where != "")
                    Where += " AND ";
                Where += "(" + sWrk + ")";
            }
        }

        // 
        //  Set up search parm
        //
        public void SetSearchParm(cField Fld)
        {
            // The session keys are built from FldVar minus its first two characters, each with its
            // own prefix. x_ holds the value, z_ the operator, v_ the condition, y_ the second
            // value and w_ the second operator. GetSearchParm reads the same five keys back.
            string FldName = Fld.FldVar.Substring(2);
            TransferBack.SetAdvancedSearch("x_" + FldName, Fld.AdvancedSearch.SearchValue);
            TransferBack.SetAdvancedSearch("z_" + FldName, Fld.AdvancedSearch.SearchOperator);
            TransferBack.SetAdvancedSearch("v_" + FldName, Fld.AdvancedSearch.SearchCondition);
            TransferBack.SetAdvancedSearch("y_" + FldName, Fld.AdvancedSearch.SearchValue2);
            TransferBack.SetAdvancedSearch("w_" + FldName, Fld.AdvancedSearch.SearchOperator2);
        }

        // Get search parm
        public void GetSearchParm(cField Fld)
        {
            string FldName = Fld.FldVar.Substring(2);
            Fld.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_" + FldName);
            Fld.AdvancedSearch.SearchOperator = TransferBack.GetAdvancedSearch("z_" + FldName);
            Fld.AdvancedSearch.SearchCondition = TransferBack.GetAdvancedSearch("v_" + FldName);
            Fld.AdvancedSearch.SearchValue2 = TransferBack.GetAdvancedSearch("y_" + FldName);
            Fld.AdvancedSearch.SearchOperator2 = TransferBack.GetAdvancedSearch("w_" + FldName);
        }

        //  
        //  Convert search value
        //  
        public string ConvertSearchValue(ref cField Fld, string FldVal)
        {
            // For a Yes/No field, any non-empty value other than 1 becomes 0, so "yes" gives 0 and
            // "1" gives 1.
            if (Fld.FldDataType == EW_DATATYPE_BOOLEAN) { // Yes/No field
                if (ew_NotEmpty(FldVal))
                    return (FldVal == "1") ? "1" : "0";
            } else if (Fld.FldDataType == EW_DATATYPE_DATE) { // Date field
                // A non-empty date is unformatted using the field's own display format. Empty
                // values, and values of any other type, pass through unchanged.
                if (ew_NotEmpty(FldVal))
                    return ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
            }
            return FldVal;
        }

        //  
        //  Restore all search parameters
        //  
        public void ResetSearchParms()
        {

            // Reset search criteria
            sSrchWhere = "";
            // Clears the session search text as well as the field values, so Page_Main finds
            // nothing to restore.
            TransferBack.SearchWhere = sSrchWhere;
            ResetAdvancedSearchParms();
        }

        // 
        //  Reset all advanced search parameters
        // 
        public void ResetAdvancedSearchParms()
        {
            // Only the value keys are cleared: x_ for every field, plus y_ for the five date
            // fields. Stored operators and conditions stay in session.
            TransferBack.SetAdvancedSearch("x_CustomersID", "");
            TransferBack.SetAdvancedSearch("x_CustomersCallType", "");
            TransferBack.SetAdvancedSearch("x_CustomersCallcenter", "");
            TransferBack.SetAdvancedSearch("x_CustomersProduct", "");
            TransferBack.SetAdvancedSearch("x_CustomersCampaign", "");
            TransferBack.SetAdvancedSearch("x_CustomersOrigin", "");
            TransferBack.SetAdvancedSearch("x_CustomersAGCallDate", "");
            TransferBack.SetAdvancedSearch("y_CustomersAGCallDate", "");
            TransferBack.SetAdvancedSearch("x_CustomersAGResult", "");
            TransferBack.SetAdvancedSearch("x_CustomersQCCallDate", "");
            TransferBack.SetAdvancedSearch("y_CustomersQCCallDate", "");
            TransferBack.SetAdvancedSearch("x_CustomersQCResult", "");
            TransferBack.SetAdvancedSearch("x_CustomersBookDate", "");
            TransferBack.SetAdvancedSearch("y_CustomersBookDate", "");
            TransferBack.SetAdvancedSearch("x_CustomersPhoneNumber", "");
            TransferBack.SetAdvancedSearch("x_CustomersFirstname", "");
            TransferBack.SetAdvancedSearch("x_CustomersLastname", "");
            TransferBack.SetAdvancedSearch("x_CustomersPayAmount", "");
            TransferBack.SetAdvancedSearch("x_CustomersPayMonthPeriod", "");
            TransferBack.SetAdvancedSearch("x_CustomersBankOK", "");
            TransferBack.SetAdvancedSearch("x_CustomersCancelDate", "");
            TransferBack.SetAdvancedSearch("y_CustomersCancelDate", "");
            TransferBack.SetAdvancedSearch("x_CustomersAddedDate", "");
            TransferBack.SetAdvancedSearch("y_CustomersAddedDate", "");
            TransferBack.SetAdvancedSearch("x_CustomersCCAdmin", "");
        }

        // 
        //  Restore all search parameter values from session
        // 
        public void RestoreSearchParms()
        {
            // Any non-empty x_ or y_ query value marks a fresh search. Operator, condition and
            // second-operator parameters on their own leave RestoreSearch true.
            RestoreSearch = true; // Restore search

            if (ew_Get("x_CustomersID") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersCallType") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersCallcenter") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersProduct") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersCampaign") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersOrigin") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersAGCallDate") != "")
                RestoreSearch = false;
            if (ew_Get("y_CustomersAGCallDate") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersAGResult") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersQCCallDate") != "")
                RestoreSearch = false;
            if (ew_Get("y_CustomersQCCallDate") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersQCResult") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersBookDate") != "")
                RestoreSearch = false;
            if (ew_Get("y_CustomersBookDate") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersPhoneNumber") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersFirstname") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersLastname") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersPayAmount") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersPayMonthPeriod") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersBankOK") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersCancelDate") != "")
                RestoreSearch = false;
            if (ew_Get("y_CustomersCancelDate") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersAddedDate") != "")
                RestoreSearch = false;
            if (ew_Get("y_CustomersAddedDate") != "")
                RestoreSearch = false;
            if (ew_Get("x_CustomersCCAdmin") != "")
                RestoreSearch = false;
            // A restore copies all five session keys for each field back onto that field,
            // replacing what LoadSearchValues read from the query string.
            if (RestoreSearch) {

                // Restore advanced search values
                GetSearchParm(TransferBack.CustomersID); // Customers Id
                GetSearchParm(TransferBack.CustomersCallType); // Call Type
                GetSearchParm(TransferBack.CustomersCallcenter); // Callcenter
                GetSearchParm(TransferBack.CustomersProduct); // Product
                GetSearchParm(TransferBack.CustomersCampaign); // Campaign
                GetSearchParm(TransferBack.CustomersOrigin); // Origin Info
                GetSearchParm(TransferBack.CustomersAGCallDate); // Call Date
                GetSearchParm(TransferBack.CustomersAGResult); // Result
                GetSearchParm(TransferBack.CustomersQCCallDate); // Call Date
                GetSearchParm(TransferBack.CustomersQCResult); // Result
                GetSearchParm(TransferBack.CustomersBookDate); // Book Date
                GetSearchParm(TransferBack.CustomersPhoneNumber); // Phone Number
                GetSearchParm(TransferBack.CustomersFirstname); // Firstname
                GetSearchParm(TransferBack.CustomersLastname); // Lastname
                GetSearchParm(TransferBack.CustomersPayAmount); // Amount
                GetSearchParm(TransferBack.CustomersPayMonthPeriod); // Month
                GetSearchParm(TransferBack.CustomersBankOK); // OK
                GetSearchParm(TransferBack.CustomersCancelDate); // Cancel Date
                GetSearchParm(TransferBack.CustomersAddedDate); // Creation Date
                GetSearchParm(TransferBack.CustomersCCAdmin); // CC-Admin
            }
        }

        // 
        //  Set up sort parameters
        // 
        public void SetUpSortOrder()
        {

            // Check for an Order parameter
            if (ew_Get("order") != "") {
                // A non-empty order parameter sets the current order and order type, and then each
                // field's UpdateSort runs against them.
                TransferBack.CurrentOrder = ew_Get("order");
                TransferBack.CurrentOrderType = ew_Get("ordertype");

                // Field Customers Id
                TransferBack.UpdateSort(TransferBack.CustomersID);

                // Field Call Type
                TransferBack.UpdateSort(TransferBack.CustomersCallType);

                // Field Callcenter
                TransferBack.UpdateSort(TransferBack.CustomersCallcenter);

                // Field Product
                TransferBack.UpdateSort(TransferBack.CustomersProduct);

                // Field Campaign
                TransferBack.UpdateSort(TransferBack.CustomersCampaign);

                // Field Origin Info
                TransferBack.UpdateSort(TransferBack.CustomersOrigin);

                // Field Call Date
                TransferBack.UpdateSort(TransferBack.CustomersAGCallDate);

                // Field Result
                TransferBack.UpdateSort(TransferBack.CustomersAGResult);

                // Field Call Date
                TransferBack.UpdateSort(TransferBack.CustomersQCCallDate);

                // Field Result
                TransferBack.UpdateSort(TransferBack.CustomersQCResult);

                // Field Book Date
                TransferBack.UpdateSort(TransferBack.CustomersBookDate);

                // Field Phone Number
                TransferBack.UpdateSort(TransferBack.CustomersPhoneNumber);

                // Field Firstname
                TransferBack.UpdateSort(TransferBack.CustomersFirstname);

                // Field Lastname
                TransferBack.UpdateSort(TransferBack.CustomersLastname);

                // Field Amount
                TransferBack.UpdateSort(TransferBack.CustomersPayAmount);

                // Field Month
                TransferBack.UpdateSort(TransferBack.CustomersPayMonthPeriod);

                // Field OK
                TransferBack.UpdateSort(TransferBack.CustomersBankOK);

                // Field Cancel Date
                TransferBack.UpdateSort(TransferBack.CustomersCancelDate);

                // Field Creation Date
                TransferBack.UpdateSort(TransferBack.CustomersAddedDate);

                // Field CC-Admin
                TransferBack.UpdateSort(TransferBack.CustomersCCAdmin);
                // Paging restarts at record 1 whenever an order parameter is present.
                TransferBack.StartRecordNumber = 1; // Reset start position
            }
        }

        // 
        //  Load sort order parameters
        // 
        public void LoadSortOrder()
        {
            // If the session holds no ORDER BY but the table has a default, that default is stored
            // in session, so later requests use it as well.
            string sOrderBy = TransferBack.SessionOrderBy; // Get ORDER BY from Session
            if (sOrderBy == "" && TransferBack.SqlOrderBy != "") {
                sOrderBy = TransferBack.SqlOrderBy;
                TransferBack.SessionOrderBy = sOrderBy;
            }
        }

        // 
        //  Reset command
        // - cmd=reset (Reset search parameters)
        // - cmd=resetall (Reset search and master/detail parameters)
        // - cmd=resetsort (Reset sort parameters)
        public void ResetCmd()
		{

			// Check if reset command
			if (ew_Get("cmd") != "") {

				// Get reset command
				string sCmd = ew_Get("cmd");
				// Both reset and resetall clear the search here. This method resets no master or
				// detail state.
				if (ew_SameText(sCmd, "reset") || ew_SameText(sCmd, "resetall")) { // Reset search criteria
					ResetSearchParms(); // reset search parms
				}

				// Reset sorting order
				if (ew_SameText(sCmd, "resetsort")) {
					// resetsort clears the session ORDER BY and every field's Sort. LoadSortOrder
					// then restores the table default on the same request.
					string sOrderBy = "";
					TransferBack.SessionOrderBy = sOrderBy; // Clear ORDER BY from Session
					TransferBack.CustomersID.Sort = "";
					TransferBack.CustomersCallType.Sort = "";
					TransferBack.CustomersCallcenter.Sort = "";
					TransferBack.CustomersProduct.Sort = "";
					TransferBack.CustomersCampaign.Sort = "";
					TransferBack.CustomersOrigin.Sort = "";
					TransferBack.CustomersAGCallDate.Sort = "";
					TransferBack.CustomersAGResult.Sort = "";
					TransferBack.CustomersQCCallDate.Sort = "";
					TransferBack.CustomersQCResult.Sort = "";
					TransferBack.CustomersBookDate.Sort = "";
					TransferBack.CustomersPhoneNumber.Sort = "";
					TransferBack.CustomersFirstname.Sort = "";
					TransferBack.CustomersLastname.Sort = "";
					TransferBack.CustomersPayAmount.Sort = "";
					TransferBack.CustomersPayMonthPeriod.Sort = "";
					TransferBack.CustomersBankOK.Sort = "";
					TransferBack.CustomersCancelDate.Sort = "";
					TransferBack.CustomersAddedDate.Sort = "";
					TransferBack.CustomersCCAdmin.Sort = "";
				}

				// Reset start position
				lStartRec = 1;
				// Any non-empty cmd value, including an unrecognized one, sends paging back to
				// record 1.
				TransferBack.StartRecordNumber = lStartRec;
			}
		}

        //
        //  Set up list options
        //
        public void SetupListOptions()
        {

            // "checkbox"
            ListOptions.Add("checkbox");
            // The checkbox column is shown only to users who may delete, and it is moved to
            // position 0 so that it comes first.
            ListOptions.GetItem("checkbox").CssStyle = "white-space: nowrap;";
            ListOptions.GetItem("checkbox").Visible = Security.CanDelete;
            ListOptions.GetItem("checkbox").OnLeft = true; // Set to left

            // Move to first column
            ListOptions.MoveItem("checkbox",0);
            // The header checkbox calls the client-side SelectAllKey on the TransferBack_list
            // script object to select or clear every row.
            ListOptions.GetItem("checkbox").Header = "<input type=\"checkbox\" name=\"key\" id=\"key\" class=\"cyx\" onclick=\"TransferBack_list.SelectAllKey(this);\" />";

            // Call ListOptions_Load event
            ListOptions_Load();
            // Export output and the grid add and edit modes hide every option, including the
            // checkbox. This runs after ListOptions_Load has made its own changes.
            if (TransferBack.Export != "" || TransferBack.CurrentAction == "gridadd" || TransferBack.CurrentAction == "gridedit") { // Hide all options in export or grid mode
                ListOptions.HideAllOptions();
            }
        }

        //
        //  Render list options
        //
        public void RenderListOptions() {
            // Defaults are reloaded for each row before the body is set, so no state from the
            // previous row remains.
            ListOptions.LoadDefault();

            // column "Checkbox"
            if (Security.CanDelete && ListOptions.GetItem("checkbox").Visible) {
                // The row checkbox carries the HTML-encoded CustomersID of the current row, so the
                // row values must be loaded before this runs. Every row uses the name key_m.
                ListOptions.GetItem("checkbox").Body = "<input type=\"checkbox\" name=\"key_m\" id=\"key_m\" value=\"" + HttpContext.Current.Server.HtmlEncode(Convert.ToString(TransferBack.CustomersID.CurrentValue)) + "\" class=\"cyx\" onclick='ew_ClickMultiCheckbox(this);' />";
            }

            // The extension hook and the rendered hook are both empty here.
            RenderListOptionsExt();
            ListOptions_Rendered();
        }
        public void RenderListOptionsExt() { }

        // 
        //  Set up start record position
        //
        public void SetUpStartRec()
        {
            // With zero rows per page, the divisions below would divide by zero, so paging is
            // skipped entirely.
            if (lDisplayRecs == 0)
                return;
            if (IsPageRequest()) { // Validate request
                // start takes precedence over pageno, and each one is used only when it is
                // numeric.
                if (ew_Get("start") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("start"))) {
                    lStartRec = ew_ConvertToInt(ew_Get("start"));
                    TransferBack.StartRecordNumber = lStartRec;
                } else if (ew_Get("pageno") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("pageno"))) {
                    // The page number maps to its first record and is clamped to the last page.
                    // With 20 rows per page and 45 rows, pageno=3 gives 41, and pageno=5 gives 81,
                    // which is clamped to (44/20)*20+1 = 41. pageno=0 gives -19, which becomes 1.
                    int iPageNo = ew_ConvertToInt(ew_Get("pageno"));

                    // Check PageIndex and PageCOunt
                    lStartRec = (iPageNo-1) * lDisplayRecs + 1;
                    if (lStartRec <= 0) {
                        lStartRec = 1;
                    } else if (lStartRec >= (lTotalRecs-1)/lDisplayRecs * lDisplayRecs + 1) {
                        lStartRec = (lTotalRecs-1)/lDisplayRecs * lDisplayRecs + 1;
                    }
                    TransferBack.StartRecordNumber = lStartRec;
                }
            }
            // From here on the session value is what counts, whether it was just set from the
            // query string or kept from an earlier request.
            lStartRec = TransferBack.StartRecordNumber;

            // Check if correct start record counter
            if (lStartRec <= 0) { // Avoid invalid start record counter
                // A zero or negative start is reset to the first record and saved to session.
                lStartRec = 1; // Reset start record counter
                TransferBack.StartRecordNumber = lStartRec;
                return;
            } else if (lStartRec > lTotalRecs) { // Avoid starting record > total records
                // A start past the end moves to the first record of the last page. With lTotalRecs
                // at -1 (no rows), (-2)/20 truncates to 0 and the start becomes 1.
                lStartRec = (lTotalRecs-1) / lDisplayRecs * lDisplayRecs + 1; // Point to last page first record
                TransferBack.StartRecordNumber = lStartRec;
                return;
            } else {
                // A start in the middle of a page snaps back to that page's first record. With 20
                // rows per page, 37 becomes (36/20)*20+1 = 21. With -1 (all rows) the remainder is
                // always 0, so nothing changes.
                if (((lStartRec - 1) % lDisplayRecs) != 0) { // Avoid starting record not start of page
                    lStartRec = (lStartRec - 1) / lDisplayRecs * lDisplayRecs + 1; // Point to page boundary
                    TransferBack.StartRecordNumber = lStartRec;
                }
            }
        }

        //
        // Load default values
        // 
        public void LoadDefaultValues()
        {
            // CC-Admin defaults to the ID of the current user.
            TransferBack.CustomersCCAdmin.CurrentValue = Security.CurrentUserID;
        }

        //
        //  Load search values for validation
        //
        public void LoadSearchValues()
        {

            // Load search values
            // Customers Id

            TransferBack.CustomersID.AdvancedSearch.SearchValue = ew_Get("x_CustomersID");
            // Every field reads its search value from an x_ query parameter and its operator from
            // a z_ parameter. These values replace whatever the fields held before.
            TransferBack.CustomersID.AdvancedSearch.SearchOperator = ew_Get("z_CustomersID");

            // Call Type
            TransferBack.CustomersCallType.AdvancedSearch.SearchValue = ew_Get("x_CustomersCallType");
            TransferBack.CustomersCallType.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCallType");

            // Callcenter
            TransferBack.CustomersCallcenter.AdvancedSearch.SearchValue = ew_Get("x_CustomersCallcenter");
            TransferBack.CustomersCallcenter.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCallcenter");

            // Product
            TransferBack.CustomersProduct.AdvancedSearch.SearchValue = ew_Get("x_CustomersProduct");
            TransferBack.CustomersProduct.AdvancedSearch.SearchOperator = ew_Get("z_CustomersProduct");

            // Campaign
            TransferBack.CustomersCampaign.AdvancedSearch.SearchValue = ew_Get("x_CustomersCampaign");
            TransferBack.CustomersCampaign.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCampaign");

            // Origin Info
            TransferBack.CustomersOrigin.AdvancedSearch.SearchValue = ew_Get("x_CustomersOrigin");
            TransferBack.CustomersOrigin.AdvancedSearch.SearchOperator = ew_Get("z_CustomersOrigin");

            // Call Date
            TransferBack.CustomersAGCallDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersAGCallDate");
            TransferBack.CustomersAGCallDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersAGCallDate");
            // The five date fields also read a condition (v_), a second value (y_) and a second
            // operator (w_). BuildSearchSql joins the two comparisons with that condition.
            TransferBack.CustomersAGCallDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersAGCallDate");
            TransferBack.CustomersAGCallDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersAGCallDate");
            TransferBack.CustomersAGCallDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersAGCallDate");

            // Result
            TransferBack.CustomersAGResult.AdvancedSearch.SearchValue = ew_Get("x_CustomersAGResult");
            TransferBack.CustomersAGResult.AdvancedSearch.SearchOperator = ew_Get("z_CustomersAGResult");

            // Call Date
            TransferBack.CustomersQCCallDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersQCCallDate");
            TransferBack.CustomersQCCallDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersQCCallDate");
            TransferBack.CustomersQCCallDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersQCCallDate");
            TransferBack.CustomersQCCallDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersQCCallDate");
            TransferBack.CustomersQCCallDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersQCCallDate");

            // Result
            TransferBack.CustomersQCResult.AdvancedSearch.SearchValue = ew_Get("x_CustomersQCResult");
            TransferBack.CustomersQCResult.AdvancedSearch.SearchOperator = ew_Get("z_CustomersQCResult");

            // Book Date
            TransferBack.CustomersBookDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersBookDate");
            TransferBack.CustomersBookDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersBookDate");
            TransferBack.CustomersBookDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersBookDate");
            TransferBack.CustomersBookDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersBookDate");
            TransferBack.CustomersBookDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersBookDate");

            // Phone Number
            TransferBack.CustomersPhoneNumber.AdvancedSearch.SearchValue = ew_Get("x_CustomersPhoneNumber");
            TransferBack.CustomersPhoneNumber.AdvancedSearch.SearchOperator = ew_Get("z_CustomersPhoneNumber");

            // Firstname
            TransferBack.CustomersFirstname.AdvancedSearch.SearchValue = ew_Get("x_CustomersFirstname");
            TransferBack.CustomersFirstname.AdvancedSearch.SearchOperator = ew_Get("z_CustomersFirstname");

            // Lastname
            TransferBack.CustomersLastname.AdvancedSearch.SearchValue = ew_Get("x_CustomersLastname");
            TransferBack.CustomersLastname.AdvancedSearch.SearchOperator = ew_Get("z_CustomersLastname");

            // Amount
            TransferBack.CustomersPayAmount.AdvancedSearch.SearchValue = ew_Get("x_CustomersPayAmount");
            TransferBack.CustomersPayAmount.AdvancedSearch.SearchOperator = ew_Get("z_CustomersPayAmount");

            // Month
            TransferBack.CustomersPayMonthPeriod.AdvancedSearch.SearchValue = ew_Get("x_CustomersPayMonthPeriod");
            TransferBack.CustomersPayMonthPeriod.AdvancedSearch.SearchOperator = ew_Get("z_CustomersPayMonthPeriod");

            // OK
            TransferBack.CustomersBankOK.AdvancedSearch.SearchValue = ew_Get("x_CustomersBankOK");
            TransferBack.CustomersBankOK.AdvancedSearch.SearchOperator = ew_Get("z_CustomersBankOK");

            // Cancel Date
            TransferBack.CustomersCancelDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersCancelDate");
            TransferBack.CustomersCancelDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCancelDate");
            TransferBack.CustomersCancelDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersCancelDate");
            TransferBack.CustomersCancelDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersCancelDate");
            TransferBack.CustomersCancelDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersCancelDate");

            // Creation Date
            TransferBack.CustomersAddedDate.AdvancedSearch.SearchValue = ew_Get("x_CustomersAddedDate");
            TransferBack.CustomersAddedDate.AdvancedSearch.SearchOperator = ew_Get("z_CustomersAddedDate");
            TransferBack.CustomersAddedDate.AdvancedSearch.SearchCondition = ew_Get("v_CustomersAddedDate");
            TransferBack.CustomersAddedDate.AdvancedSearch.SearchValue2 = ew_Get("y_CustomersAddedDate");
            TransferBack.CustomersAddedDate.AdvancedSearch.SearchOperator2 = ew_Get("w_CustomersAddedDate");

            // CC-Admin
            TransferBack.CustomersCCAdmin.AdvancedSearch.SearchValue = ew_Get("x_CustomersCCAdmin");
            TransferBack.CustomersCCAdmin.AdvancedSearch.SearchOperator = ew_Get("z_CustomersCCAdmin");
        }

        // 
        //  Load recordset
        //
        public OdbcDataReader LoadRecordset(){

            // Call Recordset Selecting event
            TransferBack.Recordset_Selecting(ref TransferBack.CurrentFilter);

            // Load list page SQL
            string sSql = TransferBack.ListSQL;
            // SessionWhere, as built by Page_Main, is used unchanged by the transfer query and is
            // also copied to the newWhere session key.
            string sWhere = TransferBack.SessionWhere;
            ew_Session["newWhere"] = sWhere;
            // The transfer runs only for a user with edit permission, and only when the query
            // string has Transfer=1 and non-empty x_CustomersCallcenter and x_TransferCount. Both
            // of those values must parse as Int32, or Convert.ToInt32 throws.
            if(Security.CanEdit && Convert.ToString(HttpContext.Current.Request.QueryString["Transfer"]) == "1" && Convert.ToString(HttpContext.Current.Request.QueryString["x_CustomersCallcenter"]) != "" && Convert.ToString(HttpContext.Current.Request.QueryString["x_TransferCount"]) != ""){
                // Counter counts the rows that were actually moved and is reported in the success
                // message.
                var Counter = 0;
                var useCCID = Convert.ToInt32(HttpContext.Current.Request.QueryString["x_CustomersCallcenter"]);
                var Limit = Convert.ToInt32(HttpContext.Current.Request.QueryString["x_TransferCount"]);
                var ToNumberWrk = "";
                    // Limit is an int, so its string form is never empty and the TOP clause is
                    // always added. x_TransferCount=50 gives SELECT Top 50 CustomersID,
                    // CustomersAGResult, CustomersQCResult, CustomersOpenedBy FROM Customers WHERE
                    // followed by the session filter.
                    if (Convert.ToString(Limit) != "")
                    ToNumberWrk = "Top " + Convert.ToString(Limit) + " ";
                    var sqlWrk = "SELECT " + ToNumberWrk + "CustomersID, CustomersAGResult, CustomersQCResult, CustomersOpenedBy FROM Customers";
                    if (sWhere != ""){
                        sqlWrk += " WHERE " + sWhere;
                    }
                    var sqlUpdate = "";
                // The candidate rows are read through the connection's temporary reader, which is
                // closed after the loop.
                var drWrkT = Conn.GetTempDataReader(sqlWrk);
                while (drWrkT.Read()){
                    // A row qualifies only if its AG result is neither 1 nor 5, its QC result is
                    // not 1, and CustomersOpenedBy is 0.
                    if (ew_SameStr(drWrkT["CustomersAGResult"],"1") == false && ew_SameStr(drWrkT["CustomersAGResult"],"5") == false && ew_SameStr(drWrkT["CustomersQCResult"],"1") == false && ew_SameStr(drWrkT["CustomersOpenedBy"],"0")){
                        // Each qualifying row gets CustomersCallcenter = 0 through its own UPDATE
                        // keyed by CustomersID. The UPDATE repeats the same conditions, so a row
                        // that changed after it was read is left alone.
                        sqlUpdate = "UPDATE Customers SET CustomersCallcenter = 0 WHERE CustomersID = " + Convert.ToInt32(drWrkT["CustomersID"]) + " AND CustomersOpenedBy = 0 AND CustomersAGResult <> 1  AND CustomersAGResult <> 5 AND CustomersQCResult <> 1";
                        int nupdRecs;
                        // try The Update and Return The number of Rows Affected We Use It in Success Message
                        try {
                            // Only updates that changed at least one row are counted. If one
                            // update throws, it is not counted and the loop moves on to the next
                            // row.
                            nupdRecs = ew_ExecuteUpdate(sqlUpdate);
                            if (nupdRecs > 0)
                                Counter = Counter + 1;
                        } catch (Exception) {
                        }
                    }
                }
                // The temporary reader is closed before the message is set and the redirect
                // happens.
                Conn.CloseTempDataReader();
                // The count goes into the session message before the redirect, so ShowMessage
                // shows it on the reloaded list. For example, 12 rows gives 12 followed by the
                // TransferSuccess phrase.
                Message = "<hr><b><font color=\"#006060\">" + Convert.ToString(Counter) + " " + Language.Phrase("TransferSuccess") + ".</font></b><hr>";
                // The transfer filter and the newWhere key are cleared before the redirect.
                sWhere = "";
                ew_Session["newWhere"] = "";
                // The redirect to the plain list URL drops the Transfer parameters, so reloading
                // the page does not repeat the update. The redirect also ends the request, so the
                // count below never runs after a transfer.
                Page_Terminate("TransferBacklist.aspx");
            }
            // A forward-only reader cannot be rewound, so all rows are read once to count them and
            // then the same query runs again for the caller. A null reader, or one with no rows,
            // leaves the count at -1.
            int nTotalRecsWrk = -1;
            OdbcDataReader rswrk = Conn.GetDataReader(sSql);
            if (nTotalRecsWrk < 0 && rswrk != null && rswrk.HasRows) { // Check for Record count lTotalRecs
                nTotalRecsWrk = 0;
                while(rswrk.Read())
                    nTotalRecsWrk = nTotalRecsWrk + 1;
                rswrk.Close();
                rswrk = Conn.GetDataReader(sSql);
            }
            lTotalRecs = nTotalRecsWrk;

            // Call Recordset Selected event
            TransferBack.Recordset_Selected((System.Data.Common.DbDataReader)rswrk);
            // The caller receives a fresh reader positioned before the first row. This method does
            // not close it.
            return rswrk;
        }

        //
        //  Load row based on key values
        //
        public bool LoadRow()
        {
            OdbcDataReader rsRow = null;
            // The key filter comes from TransferBack. Row_Selecting may change it before it
            // becomes CurrentFilter and, through that, the SQL.
            string sFilter = TransferBack.KeyFilter;

            // Call Row Selecting event
            TransferBack.Row_Selecting(ref sFilter);

            // Load SQL based on filter
            TransferBack.CurrentFilter = sFilter;
            string sSql = TransferBack.SQL;
            try {
                rsRow = Conn.GetTempDataReader(sSql);
                // When no row matches, the method returns false without loading any values.
                if (!rsRow.Read())
                    return false;
                // Values are loaded before Row_Selected runs, so the event sees the fields already
                // filled.
                LoadRowValues(ref rsRow); // Load row values

                // Call Row Selected event
                TransferBack.Row_Selected((System.Data.Common.DbDataReader)rsRow);
                return true;   
            } catch {
                // Any exception, whether from reading or from the events, also returns false. The
                // finally block closes the temporary reader in every case, including the early
                // returns.
                return false;
            } finally { 
                Conn.CloseTempDataReader();
            }
        }

        // 
        //  Load row values from recordset
        //
        public void LoadRowValues(ref OdbcDataReader RsRow)
        {
            // Each column is copied by name into its field's DbValue. A reader that lacks any of
            // these columns throws IndexOutOfRangeException.
            TransferBack.CustomersID.DbValue = RsRow["CustomersID"];
            TransferBack.CustomersCallType.DbValue = RsRow["CustomersCallType"];
            TransferBack.CustomersCallcenter.DbValue = RsRow["CustomersCallcenter"];
            TransferBack.CustomersProduct.DbValue = RsRow["CustomersProduct"];
            TransferBack.CustomersCampaign.DbValue = RsRow["CustomersCampaign"];
            TransferBack.CustomersOrigin.DbValue = RsRow["CustomersOrigin"];
            TransferBack.CustomersAGCallDate.DbValue = RsRow["CustomersAGCallDate"];
            TransferBack.CustomersAGResult.DbValue = RsRow["CustomersAGResult"];
            TransferBack.CustomersQCCallDate.DbValue = RsRow["CustomersQCCallDate"];
            TransferBack.CustomersQCResult.DbValue = RsRow["CustomersQCResult"];
            TransferBack.CustomersBookDate.DbValue = RsRow["CustomersBookDate"];
            TransferBack.CustomersPhoneNumber.DbValue = RsRow["CustomersPhoneNumber"];
            TransferBack.CustomersFirstname.DbValue = RsRow["CustomersFirstname"];
            TransferBack.CustomersLastname.DbValue = RsRow["CustomersLastname"];
            TransferBack.CustomersPayAmount.DbValue = RsRow["CustomersPayAmount"];
            TransferBack.CustomersPayMonthPeriod.DbValue = RsRow["CustomersPayMonthPeriod"];
            TransferBack.CustomersBankOK.DbValue = RsRow["CustomersBankOK"];
            TransferBack.CustomersCancelDate.DbValue = RsRow["CustomersCancelDate"];
            TransferBack.CustomersAddedDate.DbValue = RsRow["CustomersAddedDate"];
            TransferBack.CustomersCCAdmin.DbValue = RsRow["CustomersCCAdmin"];
        }

        //
        //  Render row values based on field settings
        //
         public void RenderRow()
        {

            // Initialize URLs
            // 
            ViewUrl = TransferBack.ViewUrl;
            // The row URLs are refreshed from TransferBack for each row, before the rendering
            // event runs.
            EditUrl = TransferBack.EditUrl;
            InlineEditUrl = TransferBack.InlineEditUrl;
            CopyUrl = TransferBack.CopyUrl;
            InlineCopyUrl = TransferBack.InlineCopyUrl;
            DeleteUrl = TransferBack.DeleteUrl;

            // Call Row_Rendering event
            TransferBack.Row_Rendering();

            // Customers Id

            TransferBack.CustomersID.CellCssStyle = "width: 100px; white-space: nowrap;";
            // Every field gets the same fixed 100px, no-wrap cell. Its cell, view and edit
            // attribute sets are cleared so that nothing carries over from the previous row.
            TransferBack.CustomersID.CellCssClass = "";
            TransferBack.CustomersID.CellAttrs.Clear();
            TransferBack.CustomersID.ViewAttrs.Clear();
            TransferBack.CustomersID.EditAttrs.Clear();

            // Call Type
            TransferBack.CustomersCallType.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersCallType.CellCssClass = "";
            TransferBack.CustomersCallType.CellAttrs.Clear();
            TransferBack.CustomersCallType.ViewAttrs.Clear();
            TransferBack.CustomersCallType.EditAttrs.Clear();

            // Callcenter
            TransferBack.CustomersCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersCallcenter.CellCssClass = "";
            TransferBack.CustomersCallcenter.CellAttrs.Clear();
            TransferBack.CustomersCallcenter.ViewAttrs.Clear();
            TransferBack.CustomersCallcenter.EditAttrs.Clear();

            // Product
            TransferBack.CustomersProduct.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersProduct.CellCssClass = "";
            TransferBack.CustomersProduct.CellAttrs.Clear();
            TransferBack.CustomersProduct.ViewAttrs.Clear();
            TransferBack.CustomersProduct.EditAttrs.Clear();

            // Campaign
            TransferBack.CustomersCampaign.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersCampaign.CellCssClass = "";
            TransferBack.CustomersCampaign.CellAttrs.Clear();
            TransferBack.CustomersCampaign.ViewAttrs.Clear();
            TransferBack.CustomersCampaign.EditAttrs.Clear();

            // Origin Info
            TransferBack.CustomersOrigin.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersOrigin.CellCssClass = "";
            TransferBack.CustomersOrigin.CellAttrs.Clear();
            TransferBack.CustomersOrigin.ViewAttrs.Clear();
            TransferBack.CustomersOrigin.EditAttrs.Clear();

            // Call Date
            TransferBack.CustomersAGCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersAGCallDate.CellCssClass = "";
            TransferBack.CustomersAGCallDate.CellAttrs.Clear();
            TransferBack.CustomersAGCallDate.ViewAttrs.Clear();
            TransferBack.CustomersAGCallDate.EditAttrs.Clear();

            // Result
            TransferBack.CustomersAGResult.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersAGResult.CellCssClass = "";
            TransferBack.CustomersAGResult.CellAttrs.Clear();
            TransferBack.CustomersAGResult.ViewAttrs.Clear();
            TransferBack.CustomersAGResult.EditAttrs.Clear();

            // Call Date
            TransferBack.CustomersQCCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersQCCallDate.CellCssClass = "";
            TransferBack.CustomersQCCallDate.CellAttrs.Clear();
            TransferBack.CustomersQCCallDate.ViewAttrs.Clear();
            TransferBack.CustomersQCCallDate.EditAttrs.Clear();

            // Result
            TransferBack.CustomersQCResult.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersQCResult.CellCssClass = "";
            TransferBack.CustomersQCResult.CellAttrs.Clear();
            TransferBack.CustomersQCResult.ViewAttrs.Clear();
            TransferBack.CustomersQCResult.EditAttrs.Clear();

            // Book Date
            TransferBack.CustomersBookDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersBookDate.CellCssClass = "";
            TransferBack.CustomersBookDate.CellAttrs.Clear();
            TransferBack.CustomersBookDate.ViewAttrs.Clear();
            TransferBack.CustomersBookDate.EditAttrs.Clear();

            // Phone Number
            TransferBack.CustomersPhoneNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersPhoneNumber.CellCssClass = "";
            TransferBack.CustomersPhoneNumber.CellAttrs.Clear();
            TransferBack.CustomersPhoneNumber.ViewAttrs.Clear();
            TransferBack.CustomersPhoneNumber.EditAttrs.Clear();

            // Firstname
            TransferBack.CustomersFirstname.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersFirstname.CellCssClass = "";
            TransferBack.CustomersFirstname.CellAttrs.Clear();
            TransferBack.CustomersFirstname.ViewAttrs.Clear();
            TransferBack.CustomersFirstname.EditAttrs.Clear();

            // Lastname
            TransferBack.CustomersLastname.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersLastname.CellCssClass = "";
            TransferBack.CustomersLastname.CellAttrs.Clear();
            TransferBack.CustomersLastname.ViewAttrs.Clear();
            TransferBack.CustomersLastname.EditAttrs.Clear();

            // Amount
            TransferBack.CustomersPayAmount.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersPayAmount.CellCssClass = "";
            TransferBack.CustomersPayAmount.CellAttrs.Clear();
            TransferBack.CustomersPayAmount.ViewAttrs.Clear();
            TransferBack.CustomersPayAmount.EditAttrs.Clear();

            // Month
            TransferBack.CustomersPayMonthPeriod.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersPayMonthPeriod.CellCssClass = "";
            TransferBack.CustomersPayMonthPeriod.CellAttrs.Clear();
            TransferBack.CustomersPayMonthPeriod.ViewAttrs.Clear();
            TransferBack.CustomersPayMonthPeriod.EditAttrs.Clear();

            // OK
            TransferBack.CustomersBankOK.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersBankOK.CellCssClass = "";
            TransferBack.CustomersBankOK.CellAttrs.Clear();
            TransferBack.CustomersBankOK.ViewAttrs.Clear();
            TransferBack.CustomersBankOK.EditAttrs.Clear();

            // Cancel Date
            TransferBack.CustomersCancelDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersCancelDate.CellCssClass = "";
            TransferBack.CustomersCancelDate.CellAttrs.Clear();
            TransferBack.CustomersCancelDate.ViewAttrs.Clear();
            TransferBack.CustomersCancelDate.EditAttrs.Clear();

            // Creation Date
            TransferBack.CustomersAddedDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersAddedDate.CellCssClass = "";
            TransferBack.CustomersAddedDate.CellAttrs.Clear();
            TransferBack.CustomersAddedDate.ViewAttrs.Clear();
            TransferBack.CustomersAddedDate.EditAttrs.Clear();

            // CC-Admin
            TransferBack.CustomersCCAdmin.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersCCAdmin.CellCssClass = "";
            TransferBack.CustomersCCAdmin.CellAttrs.Clear();
            TransferBack.CustomersCCAdmin.ViewAttrs.Clear();
            TransferBack.CustomersCCAdmin.EditAttrs.Clear();

            // View Row
            if (TransferBack.RowType == EW_ROWTYPE_VIEW) { // View row

                // CustomersId
                TransferBack.CustomersID.ViewValue = TransferBack.CustomersID.CurrentValue;
                // In view rows, the ID is shown as stored, with no lookup or formatting.
                TransferBack.CustomersID.CssStyle = "";
                TransferBack.CustomersID.CssClass = "";
                TransferBack.CustomersID.ViewCustomAttributes = "";

                // Call Type
                if (ew_NotEmpty(TransferBack.CustomersCallType.CurrentValue)) {
                    // Call Type, Callcenter, Campaign and CC-Admin all follow one lookup pattern.
                    // Each selects the display column for the stored ID and shows it if a row is
                    // found, or otherwise falls back to the raw value. The temporary reader is
                    // closed before the next lookup opens one.
                    sFilterWrk = "[CallTypesID] = " + ew_AdjustSql(TransferBack.CustomersCallType.CurrentValue);
                    sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
                    sWhereWrk = "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "")
                            sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallTypesID] Asc";

                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        TransferBack.CustomersCallType.ViewValue = drWrk["CallTypesType"];
                    } else {
                        TransferBack.CustomersCallType.ViewValue = TransferBack.CustomersCallType.CurrentValue;

                    } Conn.CloseTempDataReader();
                } else {
                    // An empty value is set to DBNull, and Convert.ToString on the next step turns
                    // that into an empty string.
                    TransferBack.CustomersCallType.ViewValue = System.DBNull.Value;
                }
                // The display text is upper-cased, whether it came from the lookup or is the raw
                // fallback.
                TransferBack.CustomersCallType.ViewValue = Convert.ToString(TransferBack.CustomersCallType.ViewValue).ToUpper();
                TransferBack.CustomersCallType.CssStyle = "";
                TransferBack.CustomersCallType.CssClass = "";
                TransferBack.CustomersCallType.ViewCustomAttributes = "";

                // Callcenter
                if (ew_NotEmpty(TransferBack.CustomersCallcenter.CurrentValue)) {
                    sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(TransferBack.CustomersCallcenter.CurrentValue);
                    sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
                    // A name is found only for an ID above 1 that belongs to an active callcenter
                    // with a parent ID above 0. Any other stored ID is shown as its raw number.
                    sWhereWrk = "([CallcentersID] > 1)";
                    if (sWhereWrk != "")
                        sWhereWrk += " AND ";
                    sWhereWrk += "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "")
                            sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallcentersName] Asc";

                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        TransferBack.CustomersCallcenter.ViewValue = drWrk["CallcentersName"];
                    } else {
                        TransferBack.CustomersCallcenter.ViewValue = TransferBack.CustomersCallcenter.CurrentValue;

                    } Conn.CloseTempDataReader();
                } else {
                    TransferBack.CustomersCallcenter.ViewValue = System.DBNull.Value;
                }
                TransferBack.CustomersCallcenter.ViewValue = Convert.ToString(TransferBack.CustomersCallcenter.ViewValue).ToUpper();
                TransferBack.CustomersCallcenter.CssStyle = "";
                TransferBack.CustomersCallcenter.CssClass = "";
                TransferBack.CustomersCallcenter.ViewCustomAttributes = "";

                // Product
                if (ew_NotEmpty(TransferBack.CustomersProduct.CurrentValue)) { // Lookup values found
                    // Product holds comma-separated IDs, and each trimmed ID adds an OR term. For
                    // example, "3, 7" gives [ProductsID] = 3 OR [ProductsID] = 7.
                    arwrk = Convert.ToString(TransferBack.CustomersProduct.CurrentValue).Split(',');
                    sFilterWrk = "";
                    foreach (string wrkChkVal in arwrk) {
                            if (sFilterWrk != "")
                                sFilterWrk += " OR ";
                        sFilterWrk += "[ProductsID] = " + ew_AdjustSql(wrkChkVal.Trim());
                    }
                    sSqlWrk = "SELECT [ProductsName], [ProductsPrice] FROM [Products]";
                    sWhereWrk = "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "")
                            sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [ProductsName] Asc";

                    // The names come back ordered by product name, not in the stored order, and
                    // IDs with no matching product simply drop out.
                    RsWrk = Conn.GetRows(sSqlWrk);
                    TransferBack.CustomersProduct.ViewValue = "";
                    // The names are joined with ew_ViewOptionSeparator between them and nothing
                    // after the last one. If no product matches, the view value stays an empty
                    // string.
                    for (int iwrk = 0; iwrk <= RsWrk.Count - 1; iwrk++) {
                        odwrk = (OrderedDictionary)RsWrk[iwrk];
                        TransferBack.CustomersProduct.ViewValue += "" + odwrk["ProductsName"];
                        if (iwrk < RsWrk.Count - 1)
                            TransferBack.CustomersProduct.ViewValue += ew_ViewOptionSeparator(iwrk);
                    }
                } else {
                    TransferBack.CustomersProduct.ViewValue = System.DBNull.Value;
                }
                TransferBack.CustomersProduct.ViewValue = Convert.ToString(TransferBack.CustomersProduct.ViewValue).ToUpper();
                TransferBack.CustomersProduct.CssStyle = "";
                TransferBack.CustomersProduct.CssClass = "";
                TransferBack.CustomersProduct.ViewCustomAttributes = "";

                // Campaign
                if (ew_NotEmpty(TransferBack.CustomersCampaign.CurrentValue)) {
                    sFilterWrk = "[CampaignsID] = " + ew_AdjustSql(TransferBack.CustomersCampaign.CurrentValue);
                    sSqlWrk = "SELECT [CampaignsName] FROM [Campaigns]";
                    sWhereWrk = "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "")
                            sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CampaignsName] Asc";

                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        TransferBack.CustomersCampaign.ViewValue = drWrk["CampaignsName"];
                    } else {
                        TransferBack.CustomersCampaign.ViewValue = TransferBack.CustomersCampaign.CurrentValue;

                    } Conn.CloseTempDataReader();
                } else {
                    TransferBack.CustomersCampaign.ViewValue = System.DBNull.Value;
                }
                // Campaign names are trimmed but not upper-cased, unlike the other lookups.
                TransferBack.CustomersCampaign.ViewValue = Convert.ToString(TransferBack.CustomersCampaign.ViewValue).Trim();
                TransferBack.CustomersCampaign.CssStyle = "";
                TransferBack.CustomersCampaign.CssClass = "";
                TransferBack.CustomersCampaign.ViewCustomAttributes = "";

                // Origin Info
                TransferBack.CustomersOrigin.ViewValue = TransferBack.CustomersOrigin.CurrentValue;
                TransferBack.CustomersOrigin.ViewValue = Convert.ToString(TransferBack.CustomersOrigin.ViewValue).Trim();
                TransferBack.CustomersOrigin.CssStyle = "";
                TransferBack.CustomersOrigin.CssClass = "";
                TransferBack.CustomersOrigin.ViewCustomAttributes = "";

                // Call Date
                TransferBack.CustomersAGCallDate.ViewValue = TransferBack.CustomersAGCallDate.CurrentValue;
                // All five date columns use the same ew_FormatDateTime format code.
                TransferBack.CustomersAGCallDate.ViewValue = ew_FormatDateTime(TransferBack.CustomersAGCallDate.ViewValue, 7);
                TransferBack.CustomersAGCallDate.CssStyle = "";
                TransferBack.CustomersAGCallDate.CssClass = "";
                TransferBack.CustomersAGCallDate.ViewCustomAttributes = "";

                // Result
                if (!Convert.IsDBNull(TransferBack.CustomersAGResult.CurrentValue)) {
                    // AG result codes 0 to 5 map to a blank or to an icon. Any other non-null
                    // value is shown raw.
                    switch (Convert.ToString(TransferBack.CustomersAGResult.CurrentValue)) {
                        case "0":
                            TransferBack.CustomersAGResult.ViewValue = "&nbsp;";
                            break;
                        case "1":
                            TransferBack.CustomersAGResult.ViewValue = "<img src=\"images/AG-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-OK\">";
                            // For AG result 1, the icon also reflects the QC result. QC 1 and QC 3
                            // each replace the AG icon with a combined one.
                            if (ew_SameStr(TransferBack.CustomersQCResult.CurrentValue,"1"))
                                TransferBack.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
                            if (ew_SameStr(TransferBack.CustomersQCResult.CurrentValue,"3") )
                                TransferBack.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
                            break;
                        case "2":
                            TransferBack.CustomersAGResult.ViewValue = "<img src=\"images/AG-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-NE\">";
                            break;
                        case "3":
                            TransferBack.CustomersAGResult.ViewValue = "<img src=\"images/AG-KI.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-KI\">";
                            break;
                        case "4":
                            TransferBack.CustomersAGResult.ViewValue = "<img src=\"images/AG-FN.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-FN\">";
                            break;
                        case "5":
                            TransferBack.CustomersAGResult.ViewValue = "<img src=\"images/AG-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-WV\">";
                            break;
                        default:
                            TransferBack.CustomersAGResult.ViewValue = TransferBack.CustomersAGResult.CurrentValue;
                            break;
                    }
                } else {
                    TransferBack.CustomersAGResult.ViewValue = System.DBNull.Value;
                }
                TransferBack.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
                TransferBack.CustomersAGResult.CssClass = "";
                TransferBack.CustomersAGResult.ViewCustomAttributes = "";

                // Call Date
                TransferBack.CustomersQCCallDate.ViewValue = TransferBack.CustomersQCCallDate.CurrentValue;
                TransferBack.CustomersQCCallDate.ViewValue = ew_FormatDateTime(TransferBack.CustomersQCCallDate.ViewValue, 7);
                TransferBack.CustomersQCCallDate.CssStyle = "";
                TransferBack.CustomersQCCallDate.CssClass = "";
                TransferBack.CustomersQCCallDate.ViewCustomAttributes = "";

                // Result
                if (!Convert.IsDBNull(TransferBack.CustomersQCResult.CurrentValue)) {
                    // QC codes 1 to 4 show icons, 5 shows plain text and 0 shows a blank. Any
                    // other non-null value is shown raw.
                    switch (Convert.ToString(TransferBack.CustomersQCResult.CurrentValue)) {
                        case "0":
                            TransferBack.CustomersQCResult.ViewValue = "&nbsp;";
                            break;
                        case "1":
                            TransferBack.CustomersQCResult.ViewValue = "<img src=\"images/QC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
                            break;
                        case "2":
                            TransferBack.CustomersQCResult.ViewValue = "<img src=\"images/QC-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-NE\">";
                            break;
                        case "3":
                            TransferBack.CustomersQCResult.ViewValue = "<img src=\"images/QC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
                            break;
                        case "4":
                            TransferBack.CustomersQCResult.ViewValue = "<img src=\"images/QC-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-WV\">";
                            break;
                        case "5":
                            TransferBack.CustomersQCResult.ViewValue = "QC-EV";
                            break;
                        default:
                            TransferBack.CustomersQCResult.ViewValue = TransferBack.CustomersQCResult.CurrentValue;
                            break;
                    }
                } else {
                    TransferBack.CustomersQCResult.ViewValue = System.DBNull.Value;
                }
                TransferBack.CustomersQCResult.CssStyle = "font-weight:bold;text-align:center;";
                TransferBack.CustomersQCResult.CssClass = "";
                TransferBack.CustomersQCResult.ViewCustomAttributes = "";

                // Book Date
                TransferBack.CustomersBookDate.ViewValue = TransferBack.CustomersBookDate.CurrentValue;
                TransferBack.CustomersBookDate.ViewValue = ew_FormatDateTime(TransferBack.CustomersBookDate.ViewValue, 7);
                TransferBack.CustomersBookDate.CssStyle = "";
                TransferBack.CustomersBookDate.CssClass = "";
                TransferBack.CustomersBookDate.ViewCustomAttributes = "";

                // Phone Number
                TransferBack.CustomersPhoneNumber.ViewValue = TransferBack.CustomersPhoneNumber.CurrentValue;
                TransferBack.CustomersPhoneNumber.ViewValue = Convert.ToString(TransferBack.CustomersPhoneNumber.ViewValue).Trim();
                TransferBack.CustomersPhoneNumber.CssStyle = "";
                TransferBack.CustomersPhoneNumber.CssClass = "";
                TransferBack.CustomersPhoneNumber.ViewCustomAttributes = "";

                // Firstname
                TransferBack.CustomersFirstname.ViewValue = TransferBack.CustomersFirstname.CurrentValue;
                TransferBack.CustomersFirstname.ViewValue = Convert.ToString(TransferBack.CustomersFirstname.ViewValue).ToUpper();
                TransferBack.CustomersFirstname.CssStyle = "";
                TransferBack.CustomersFirstname.CssClass = "";
                TransferBack.CustomersFirstname.ViewCustomAttributes = "";

                // Lastname
                TransferBack.CustomersLastname.ViewValue = TransferBack.CustomersLastname.CurrentValue;
                TransferBack.CustomersLastname.ViewValue = Convert.ToString(TransferBack.CustomersLastname.ViewValue).ToUpper();
                TransferBack.CustomersLastname.CssStyle = "";
                TransferBack.CustomersLastname.CssClass = "";
                TransferBack.CustomersLastname.ViewCustomAttributes = "";

                // Amount
                TransferBack.CustomersPayAmount.ViewValue = TransferBack.CustomersPayAmount.CurrentValue;
                // Amounts are shown with two decimals and right-aligned. The other
                // number-formatting options keep their defaults.
                TransferBack.CustomersPayAmount.ViewValue = ew_FormatNumber(TransferBack.CustomersPayAmount.ViewValue, 2, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault);
                TransferBack.CustomersPayAmount.CssStyle = "text-align:right;";
                TransferBack.CustomersPayAmount.CssClass = "";
                TransferBack.CustomersPayAmount.ViewCustomAttributes = "";

                // Month
                if (!Convert.IsDBNull(TransferBack.CustomersPayMonthPeriod.CurrentValue)) {
                    // Month values 1 to 12 are shown as the same number, and any other non-null
                    // value is shown raw.
                    switch (Convert.ToString(TransferBack.CustomersPayMonthPeriod.CurrentValue)) {
                        case "1":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "1";
                            break;
                        case "2":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "2";
                            break;
                        case "3":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "3";
                            break;
                        case "4":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "4";
                            break;
                        case "5":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "5";
                            break;
                        case "6":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "6";
                            break;
                        case "7":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "7";
                            break;
                        case "8":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "8";
                            break;
                        case "9":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "9";
                            break;
                        case "10":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "10";
                            break;
                        case "11":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "11";
                            break;
                        case "12":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "12";
                            break;
                        default:
                            TransferBack.CustomersPayMonthPeriod.ViewValue = TransferBack.CustomersPayMonthPeriod.CurrentValue;
                            break;
                    }
                } else {
                    TransferBack.CustomersPayMonthPeriod.ViewValue = System.DBNull.Value;
                }
                TransferBack.CustomersPayMonthPeriod.CssStyle = "text-align:right;";
                TransferBack.CustomersPayMonthPeriod.CssClass = "";
                TransferBack.CustomersPayMonthPeriod.ViewCustomAttributes = "";

                // OK
                if (!Convert.IsDBNull(TransferBack.CustomersBankOK.CurrentValue)) {
                    // Bank codes 1 to 4 show icons and 0 shows a blank. Any other non-null value
                    // is shown raw.
                    switch (Convert.ToString(TransferBack.CustomersBankOK.CurrentValue)) {
                        case "0":
                            TransferBack.CustomersBankOK.ViewValue = "&nbsp;";
                            break;
                        case "1":
                            TransferBack.CustomersBankOK.ViewValue = "<img src=\"images/Bank-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-OK\">";
                            break;
                        case "2":
                            TransferBack.CustomersBankOK.ViewValue = "<img src=\"images/Post-WDR.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Post-WDR\">";
                            break;
                        case "3":
                            TransferBack.CustomersBankOK.ViewValue = "<img src=\"images/Bank-WDR.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-WDR\">";
                            break;
                        case "4":
                            TransferBack.CustomersBankOK.ViewValue = "<img src=\"images/Bank-RLS.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-RLS\">";
                            break;
                        default:
                            TransferBack.CustomersBankOK.ViewValue = TransferBack.CustomersBankOK.CurrentValue;
                                break;
                    }
                } else {
                    TransferBack.CustomersBankOK.ViewValue = System.DBNull.Value;
                }
                TransferBack.CustomersBankOK.CssStyle = "font-weight:bold;text-align:center;";
                TransferBack.CustomersBankOK.CssClass = "";
                TransferBack.CustomersBankOK.ViewCustomAttributes = "";

                // Cancel Date
                TransferBack.CustomersCancelDate.ViewValue = TransferBack.CustomersCancelDate.CurrentValue;
                TransferBack.CustomersCancelDate.ViewValue = ew_FormatDateTime(TransferBack.CustomersCancelDate.ViewValue, 7);
                TransferBack.CustomersCancelDate.CssStyle = "";
                TransferBack.CustomersCancelDate.CssClass = "";
                TransferBack.CustomersCancelDate.ViewCustomAttributes = "";

                // Creation Date
                TransferBack.CustomersAddedDate.ViewValue = TransferBack.CustomersAddedDate.CurrentValue;
                TransferBack.CustomersAddedDate.ViewValue = ew_FormatDateTime(TransferBack.CustomersAddedDate.ViewValue, 7);
                TransferBack.CustomersAddedDate.CssStyle = "";
                TransferBack.CustomersAddedDate.CssClass = "";
                TransferBack.CustomersAddedDate.ViewCustomAttributes = "";

                // CC-Admin
                if (ew_NotEmpty(TransferBack.CustomersCCAdmin.CurrentValue)) {
                    // The CC-Admin name is looked up only among admins with level 1. Any other ID
                    // is shown raw and upper-cased.
                    sFilterWrk = "[AdminsID] = " + ew_AdjustSql(TransferBack.CustomersCCAdmin.CurrentValue);
                    sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "")
                        sWhereWrk += " AND ";
                    sWhereWrk += "([AdminsLevel] = 1)";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "")
                            sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsName] Asc";

                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        TransferBack.CustomersCCAdmin.ViewValue = drWrk["AdminsName"];
                    } else {
                        TransferBack.CustomersCCAdmin.ViewValue = TransferBack.CustomersCCAdmin.CurrentValue;

                    } Conn.CloseTempDataReader();
                } else {
                    TransferBack.CustomersCCAdmin.ViewValue = System.DBNull.Value;
                }
                TransferBack.CustomersCCAdmin.ViewValue = Convert.ToString(TransferBack.CustomersCCAdmin.ViewValue).ToUpper();
                TransferBack.CustomersCCAdmin.CssStyle = "";
                TransferBack.CustomersCCAdmin.CssClass = "";
                TransferBack.CustomersCCAdmin.ViewCustomAttributes = "";

                // CustomersId
                TransferBack.CustomersID.HrefValue = "";
                // View rows have no links and no tooltips on any field.
                TransferBack.CustomersID.TooltipValue = "";

                // Call Type
                TransferBack.CustomersCallType.HrefValue = "";
                TransferBack.CustomersCallType.TooltipValue = "";

                // Callcenter
                TransferBack.CustomersCallcenter.HrefValue = "";
                TransferBack.CustomersCallcenter.TooltipValue = "";

                // Product
                TransferBack.CustomersProduct.HrefValue = "";
                TransferBack.CustomersProduct.TooltipValue = "";

                // Campaign
                TransferBack.CustomersCampaign.HrefValue = "";
                TransferBack.CustomersCampaign.TooltipValue = "";

                // Origin Info
                TransferBack.CustomersOrigin.HrefValue = "";
                TransferBack.CustomersOrigin.TooltipValue = "";

                // Call Date
                TransferBack.CustomersAGCallDate.HrefValue = "";
                TransferBack.CustomersAGCallDate.TooltipValue = "";

                // Result
                TransferBack.CustomersAGResult.HrefValue = "";
                TransferBack.CustomersAGResult.TooltipValue = "";

                // Call Date
                TransferBack.CustomersQCCallDate.HrefValue = "";
                TransferBack.CustomersQCCallDate.TooltipValue = "";

                // Result
                TransferBack.CustomersQCResult.HrefValue = "";
                TransferBack.CustomersQCResult.TooltipValue = "";

                // Book Date
                TransferBack.CustomersBookDate.HrefValue = "";
                TransferBack.CustomersBookDate.TooltipValue = "";

                // Phone Number
                TransferBack.CustomersPhoneNumber.HrefValue = "";
                TransferBack.CustomersPhoneNumber.TooltipValue = "";

                // Firstname
                TransferBack.CustomersFirstname.HrefValue = "";
                TransferBack.CustomersFirstname.TooltipValue = "";

                // Lastname
                TransferBack.CustomersLastname.HrefValue = "";
                TransferBack.CustomersLastname.TooltipValue = "";

                // Amount
                TransferBack.CustomersPayAmount.HrefValue = "";
                TransferBack.CustomersPayAmount.TooltipValue = "";

                // Month
                TransferBack.CustomersPayMonthPeriod.HrefValue = "";
                TransferBack.CustomersPayMonthPeriod.TooltipValue = "";

                // OK
                TransferBack.CustomersBankOK.HrefValue = "";
                TransferBack.CustomersBankOK.TooltipValue = "";

                // Cancel Date
                TransferBack.CustomersCancelDate.HrefValue = "";
                TransferBack.CustomersCancelDate.TooltipValue = "";

                // Creation Date
                TransferBack.CustomersAddedDate.HrefValue = "";
                TransferBack.CustomersAddedDate.TooltipValue = "";

                // CC-Admin
                TransferBack.CustomersCCAdmin.HrefValue = "";
                TransferBack.CustomersCCAdmin.TooltipValue = "";

            } else if (TransferBack.RowType == EW_ROWTYPE_SEARCH) { // Search row

                // Customers Id
                TransferBack.CustomersID.EditCustomAttributes = "";
                // In the search row, text fields show their HTML-encoded search value. Lookup
                // fields get a list of options instead.
                TransferBack.CustomersID.EditValue = ew_HtmlEncode(TransferBack.CustomersID.AdvancedSearch.SearchValue);

                // Call Type
                TransferBack.CustomersCallType.EditCustomAttributes = "";
                sFilterWrk = "";
                sSqlWrk = "SELECT [CallTypesID], [CallTypesType], '' AS Disp2Fld, '' AS SelectFilterFld FROM [CallTypes]";
                sWhereWrk = "";
                if (sFilterWrk != "") {
                    if (sWhereWrk != "")
                        sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "")
                    sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CallTypesID] Asc";

                // An option list is a set of rows whose first two entries are the key and the
                // display text. At index 0, an entry with an empty key and the PleaseSelect phrase
                // is inserted.
                alwrk = Conn.GetRows(sSqlWrk);
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0","");
                ((OrderedDictionary)alwrk[0]).Add("1",Language.Phrase("PleaseSelect"));
                TransferBack.CustomersCallType.EditValue = alwrk;

                // Callcenter
                TransferBack.CustomersCallcenter.EditCustomAttributes = "";
                sFilterWrk = "";
                sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
                sWhereWrk = "([CallcentersID] > 1)";
                if (sWhereWrk != "")
                    sWhereWrk += " AND ";
                sWhereWrk += "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
                if (sFilterWrk != "") {
                    if (sWhereWrk != "")
                        sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                // The callcenter options use the same active and parent conditions as the view
                // lookup, narrowed further by the Callcenters user ID filter.
                sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
                if (sWhereWrk != "")
                    sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CallcentersName] Asc";

                alwrk = Conn.GetRows(sSqlWrk);
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0","");
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                TransferBack.CustomersCallcenter.EditValue = alwrk;

                // Product
                TransferBack.CustomersProduct.EditCustomAttributes = "";
                sFilterWrk = "";
                sSqlWrk = "SELECT [ProductsID], [ProductsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Products]";
                sWhereWrk = "";
                if (sFilterWrk != "") {
                    if (sWhereWrk != "")
                        sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "")
                    sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [ProductsName] Asc";

                alwrk = Conn.GetRows(sSqlWrk);
                // The product list gets no PleaseSelect entry.
                TransferBack.CustomersProduct.EditValue = alwrk;

                // Campaign
                TransferBack.CustomersCampaign.EditCustomAttributes = "";
                sFilterWrk = "";
                sSqlWrk = "SELECT [CampaignsID], [CampaignsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Campaigns]";
                sWhereWrk = "";
                // Unless the user level is -1, campaigns are limited to those whose CampaignsAdmin
                // is either the current user or that user's parent. The Campaigns user ID filter
                // is then added on top.
                if (!ew_SameStr(XTR7_CallcentermaskeCY.CurrentUserLevel(),"-1")) {
                    sWhereWrk = "(CampaignsAdmin = " + Convert.ToInt32(XTR7_CallcentermaskeCY.CurrentUserID()) + " OR CampaignsAdmin = " + Convert.ToInt32(XTR7_CallcentermaskeCY.CurrentParentUserID()) + ")";
                }
                if (sFilterWrk != "") {
                    if (sWhereWrk != "")
                        sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                sWhereWrk = Campaigns.AddUserIDFilter(sWhereWrk);
                if (sWhereWrk != "")
                    sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CampaignsName] Asc";

                alwrk = Conn.GetRows(sSqlWrk);
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0","");
                ((OrderedDictionary)alwrk[0]).Add("1",Language.Phrase("PleaseSelect"));
                TransferBack.CustomersCampaign.EditValue = alwrk;

                // Origin Info
                TransferBack.CustomersOrigin.EditCustomAttributes = "";
                TransferBack.CustomersOrigin.EditValue = ew_HtmlEncode(TransferBack.CustomersOrigin.AdvancedSearch.SearchValue);

                // Call Date
                TransferBack.CustomersAGCallDate.EditCustomAttributes = "";
                TransferBack.CustomersAGCallDate.EditValue = ew_HtmlEncode(TransferBack.CustomersAGCallDate.AdvancedSearch.SearchValue);
                TransferBack.CustomersAGCallDate.EditCustomAttributes = "";
                TransferBack.CustomersAGCallDate.EditValue2 = ew_HtmlEncode(TransferBack.CustomersAGCallDate.AdvancedSearch.SearchValue2);

                // Result
                TransferBack.CustomersAGResult.EditCustomAttributes = "";
                // AG result uses fixed choices: key 0 labelled Frei, and keys 1 to 5 labelled with
                // the same codes as the icons. No blank entry is added.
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
                TransferBack.CustomersAGResult.EditValue = alwrk;

                // Call Date
                TransferBack.CustomersQCCallDate.EditCustomAttributes = "";
                TransferBack.CustomersQCCallDate.EditValue = ew_HtmlEncode(TransferBack.CustomersQCCallDate.AdvancedSearch.SearchValue);
                TransferBack.CustomersQCCallDate.EditCustomAttributes = "";
                TransferBack.CustomersQCCallDate.EditValue2 = ew_HtmlEncode(TransferBack.CustomersQCCallDate.AdvancedSearch.SearchValue2);

                // Result
                TransferBack.CustomersQCResult.EditCustomAttributes = "";
                // QC result uses the same key layout as AG result, with QC labels, and also has no
                // blank entry.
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
                TransferBack.CustomersQCResult.EditValue = alwrk;

                // Book Date
                TransferBack.CustomersBookDate.EditCustomAttributes = "";
                TransferBack.CustomersBookDate.EditValue = ew_HtmlEncode(TransferBack.CustomersBookDate.AdvancedSearch.SearchValue);
                TransferBack.CustomersBookDate.EditCustomAttributes = "";
                TransferBack.CustomersBookDate.EditValue2 = ew_HtmlEncode(TransferBack.CustomersBookDate.AdvancedSearch.SearchValue2);

                // Phone Number
                TransferBack.CustomersPhoneNumber.EditCustomAttributes = "";
                TransferBack.CustomersPhoneNumber.EditValue = ew_HtmlEncode(TransferBack.CustomersPhoneNumber.AdvancedSearch.SearchValue);

                // Firstname
                TransferBack.CustomersFirstname.EditCustomAttributes = "";
                TransferBack.CustomersFirstname.EditValue = ew_HtmlEncode(TransferBack.CustomersFirstname.AdvancedSearch.SearchValue);

                // Lastname
                TransferBack.CustomersLastname.EditCustomAttributes = "";
                TransferBack.CustomersLastname.EditValue = ew_HtmlEncode(TransferBack.CustomersLastname.AdvancedSearch.SearchValue);

                // Amount
                TransferBack.CustomersPayAmount.EditCustomAttributes = "";
                TransferBack.CustomersPayAmount.EditValue = ew_HtmlEncode(TransferBack.CustomersPayAmount.AdvancedSearch.SearchValue);

                // Month
                TransferBack.CustomersPayMonthPeriod.EditCustomAttributes = "";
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
                // The month choices run from 1 to 12, with a blank PleaseSelect entry placed
                // first.
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0","");
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                TransferBack.CustomersPayMonthPeriod.EditValue = alwrk;

                // OK
                TransferBack.CustomersBankOK.EditCustomAttributes = "";
                // The bank choices are keys 0 to 4 and have no blank entry.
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
                TransferBack.CustomersBankOK.EditValue = alwrk;

                // Cancel Date
                TransferBack.CustomersCancelDate.EditCustomAttributes = "";
                TransferBack.CustomersCancelDate.EditValue = ew_HtmlEncode(TransferBack.CustomersCancelDate.AdvancedSearch.SearchValue);
                TransferBack.CustomersCancelDate.EditCustomAttributes = "";
                TransferBack.CustomersCancelDate.EditValue2 = ew_HtmlEncode(TransferBack.CustomersCancelDate.AdvancedSearch.SearchValue2);

                // Creation Date
                TransferBack.CustomersAddedDate.EditCustomAttributes = "";
                TransferBack.CustomersAddedDate.EditValue = ew_HtmlEncode(TransferBack.CustomersAddedDate.AdvancedSearch.SearchValue);
                TransferBack.CustomersAddedDate.EditCustomAttributes = "";
                TransferBack.CustomersAddedDate.EditValue2 = ew_HtmlEncode(TransferBack.CustomersAddedDate.AdvancedSearch.SearchValue2);

                // CC-Admin
                TransferBack.CustomersCCAdmin.EditCustomAttributes = "";
                // CC-Admin choices are loaded only for a logged-in user who is not an admin.
                // Otherwise EditValue keeps whatever it held before.
                if (!Security.IsAdmin() && Security.IsLoggedIn()) {
                   sFilterWrk = "";
                   sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [dbo].[Admins]";
                   sWhereWrk = "";
                   if (sWhereWrk != "")
                       sWhereWrk += " AND ";
                   sWhereWrk += "([AdminsLevel] = 1)";
                   if (sFilterWrk != "") {
                       if (sWhereWrk != "")
                           sWhereWrk += " AND ";
                       sWhereWrk += "(" + sFilterWrk + ")";
                   }
                   if (sWhereWrk != "")
                       sSqlWrk += " WHERE " + sWhereWrk;
                   sSqlWrk += " ORDER BY [AdminsName] Asc";

                   TransferBack.CustomersCCAdmin.EditValue = Conn.GetRows(sSqlWrk);
               }
            }
            // Row_Rendered runs for every row type except aggregate init.
            if (TransferBack.RowType != EW_ROWTYPE_AGGREGATEINIT) // Aggregate row not handled
                TransferBack.Row_Rendered();
        }


        //
        //  Validate search
        //
        public bool ValidateSearch()
        {

            // Initialize
            ParentPage.gsSearchError = "";

            // Return validate result
            bool ValidateSearch = (ParentPage.gsSearchError == "");
            // Nothing runs between clearing gsSearchError and reading it, so this returns true.
            // Page_Main therefore builds the advanced search whenever search permission allows.
            return ValidateSearch;
        }

        // Load advanced search
        public void LoadAdvancedSearch() {
            // Only the values and the second values are loaded from session, not the operators or
            // conditions. GetSearchParm is the method that restores all five keys.
            TransferBack.CustomersID.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersID");
            TransferBack.CustomersCallType.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersCallType");
            TransferBack.CustomersCallcenter.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersCallcenter");
            TransferBack.CustomersProduct.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersProduct");
            TransferBack.CustomersCampaign.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersCampaign");
            TransferBack.CustomersOrigin.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersOrigin");
            TransferBack.CustomersAGCallDate.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersAGCallDate");
            TransferBack.CustomersAGCallDate.AdvancedSearch.SearchValue2 = TransferBack.GetAdvancedSearch("y_CustomersAGCallDate");
            TransferBack.CustomersAGResult.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersAGResult");
            TransferBack.CustomersQCCallDate.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersQCCallDate");
            TransferBack.CustomersQCCallDate.AdvancedSearch.SearchValue2 = TransferBack.GetAdvancedSearch("y_CustomersQCCallDate");
            TransferBack.CustomersQCResult.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersQCResult");
            TransferBack.CustomersBookDate.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersBookDate");
            TransferBack.CustomersBookDate.AdvancedSearch.SearchValue2 = TransferBack.GetAdvancedSearch("y_CustomersBookDate");
            TransferBack.CustomersPhoneNumber.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersPhoneNumber");
            TransferBack.CustomersFirstname.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersFirstname");
            TransferBack.CustomersLastname.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersLastname");
            TransferBack.CustomersPayAmount.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersPayAmount");
            TransferBack.CustomersPayMonthPeriod.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersPayMonthPeriod");
            TransferBack.CustomersBankOK.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersBankOK");
            TransferBack.CustomersCancelDate.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersCancelDate");
            TransferBack.CustomersCancelDate.AdvancedSearch.SearchValue2 = TransferBack.GetAdvancedSearch("y_CustomersCancelDate");
            TransferBack.CustomersAddedDate.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersAddedDate");
            TransferBack.CustomersAddedDate.AdvancedSearch.SearchValue2 = TransferBack.GetAdvancedSearch("y_CustomersAddedDate");
            TransferBack.CustomersCCAdmin.AdvancedSearch.SearchValue = TransferBack.GetAdvancedSearch("x_CustomersCCAdmin");
        }

        // Check if show option link
        public bool ShowOptionLink()
        {
            // True when nobody is logged in, for admins, or when Security.IsValidUserID accepts
            // the CC-Admin value of the current row.
            return (!Security.IsLoggedIn() || Security.IsAdmin() || Security.IsValidUserID(TransferBack.CustomersCCAdmin.CurrentValue));
        }

        // Function WriteAuditTrailDummy
        // - log table
        // - user profile
        public void WriteAuditTrailDummy(string typ)
        {
            string table = "TransferBack";
            // The entry goes to the log table, with the table name fixed to TransferBack.
            const string logtable = "log"; // Change your audit log table name here
            DateTime dt = DateTime.Now;
            // The key is the current local time to the second, as 14 digits from year to second,
            // so two entries written in the same second share a key.
            string id = dt.ToString("yyyyMMddHHmmss");
            string scrpt = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            // The user name comes from the profile's session key rather than from the security
            // object.
            string user = Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"]);
            string action = typ;
            // The entry records the script path, the user, the action, the table and the client
            // IP. The old value, key value and new value are left empty.
            ew_WriteAuditTrail(logtable, // Table name
                id, // Key
                scrpt, // Script
                user, // User
                action, // Action
                table, // Table
                ew_CurrentUserIP(), // User IP
                "", // old value
                "", // key value
                ""  // new value
                ); 
        }
        /// <summary>
        /// Empty hooks called from Page_Init and Page_Terminate.
        /// </summary>
        public void Page_Load() { }
		public void Page_Unload() { }
        /// <summary>
        /// Receives the redirect target by reference, so it can change or clear it before
        /// Page_Terminate redirects.
        /// </summary>
        public void Page_Redirecting(ref string url) { } // url is a reference parameter
        /// <summary>
        /// Receives the message by reference, so it can change or blank it before ShowMessage
        /// writes it.
        /// </summary>
        public void Message_Showing(ref string msg) { } // msg is a reference parameter
        /// <summary>
        /// Returning true lets processing continue. A custom check would write its message into
        /// CustomError.
        /// </summary>
        public bool Form_CustomValidate(ref string CustomError) { // return = true to continue, parameter CustomError is a reference parameter, write your custom message in the parameter
            return true;
        }
        /// <summary>
        /// Runs after the checkbox column is set up and before the export and grid modes hide
        /// options.
        /// </summary>
        public void ListOptions_Load() { }
        public void ListOptions_Rendered() { }

    }
}
