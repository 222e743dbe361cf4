/*
 * Serves the Customers list page. The outer ASP.NET page builds a cCustomers_list helper on each
 * load, runs its Page_Init for profile, login, permission and export checks, then its Page_Main to
 * assemble the record filter, and disposes it on unload. Page_Main reads the records-per-page
 * setting, search values and sort order, and joins the detail filter, the search filter and a
 * block-all filter into one parenthesized WHERE text stored in Customers.SessionWhere. When
 * Callcenters or CallTypes is the current master table, its record is loaded and rendered as a
 * master row. Search criteria are stored on the Customers object under x_/z_/v_/y_/w_ keys, and
 * Page_Terminate is the shared teardown and redirect path.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Odbc;

public partial class Customerslist : XTR7_CallcentermaskeCY
{
	protected Callcentersmaster MasterTable_Callcenters = null;
	protected CallTypesmaster MasterTable_CallTypes = null;
	/// <summary>
	/// Helper created fresh in every Page_Load; Page_Unload disposes it only if it was created.
	/// </summary>
	public cCustomers_list Customers_list;

	/// <summary>
	/// Page_Init must run before Page_Main, because it creates the UserProfile and Security objects
	/// and sets Customers.Export, all of which Page_Main reads. The audit call records a Browse
	/// action after the main processing.
	/// </summary>
	protected void Page_Load(object sender, System.EventArgs e)
	{
		Customers_list = new cCustomers_list(this);

		// Page Init
		Customers_list.Page_Init();

		// Set buffer on
		Response.Buffer = true;

		// Set no cache
		Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

		// Page Main
		Customers_list.Page_Main();

		// Save audit trail
		Customers_list.WriteAuditTrailDummy("Browse"); // Browse
	}

	protected void Page_Unload(System.Object sender, System.EventArgs e)
	{
		// Disposing calls Page_Terminate with an empty URL, so the connection and table objects
		// are released without a redirect.
		if (Customers_list != null) Customers_list.Dispose();
	}

	//
	// Page class
	//
	public partial class cCustomers_list : XTR7Page, System.IDisposable
	{
		//
		// Page controls
		//
		public cNumericPager Pager;

		//
		// Page Class constructor
		//
		public cCustomers_list(XTR7_CallcentermaskeCY APage) {
	
			// Initialize
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "list";
			m_PageObjName = "Customers_list";
			m_PageObjTypeName = "cCustomers_list";

			// Language object
			Language = new cLanguage(this);

			// Table name (for backward compatibility only)
			m_TableName = "Customers";

			// Initialize table object
			Customers = new cCustomers(this);
			// These properties store the table objects on the parent page, so the parent and this
			// helper share the same instances. Callcenters and CallTypes are the master tables
			// whose selected record Page_Main loads.
			Callcenters = new cCallcenters(this);
			Admins = new cAdmins(this);
			CallTypes = new cCallTypes(this);

			// Export URLs
			ExportPrintUrl = PageUrl + "export=print";
			// PageUrl reads Customers.UseTokenInUrl, so these links depend on the Customers object
			// built above. Each export link is PageUrl plus an export parameter that Page_Init
			// reads back into Customers.Export; with no token, the Excel link ends in
			// "?export=excel".
			ExportExcelUrl = PageUrl + "export=excel";
			ExportWordUrl = PageUrl + "export=word";
			ExportHtmlUrl = PageUrl + "export=html";
			ExportXmlUrl = PageUrl + "export=xml";
			ExportCsvUrl = PageUrl + "export=csv";

			// Initialize URLs
			AddUrl = Customers.AddUrl;
			// Inline and grid actions are an "a" parameter on this same page, while multi-row
			// delete and update go to separate pages.
			InlineAddUrl = PageUrl + "a=add";
			GridAddUrl = PageUrl + "a=gridadd";
			GridEditUrl = PageUrl + "a=gridedit";
			MultiDeleteUrl = "Customersdelete.aspx";
			MultiUpdateUrl = "Customersupdate.aspx";

			// Connection
			Conn = new cConnection();

			// List options
			ListOptions = new cListOptions();
		} // End Class Constructor

		//
		// Initialize page object when first page loaded
		//
		public void Page_Init()
		{

			// User profile
			UserProfile = new cUserProfile(this);
			// The profile is restored from a session value; Convert.ToString turns a missing value
			// into an empty string.
			UserProfile.LoadProfile(System.Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"])); // Load user profile

			// Security
			Security = new cAdvancedSecurity(this);
			// Checks run in order: an expired password sends the user to changepwd.aspx, then an
			// auto-login is tried before login.aspx is required. SaveLastUrl is called before each
			// redirect to the login page.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			// Permissions for the table named by TableName are loaded between the Loading and
			// Loaded hooks; CanList then decides whether this list may be shown at all.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			if (!Security.CanList) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			// The user ID is loaded only for a logged-in user; a logged-in user whose ID is still
			// empty gets the NoPermission phrase as the session message and is sent to login.aspx.
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			if (Security.IsLoggedIn() && XTR7_CallcentermaskeCY.ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission");
				Page_Terminate("login.aspx");
			}

			// Validate user profile
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				if (!Security.IsSysAdmin())
					UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
			} else {
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Get export parameters
			if (XTR7_CallcentermaskeCY.ew_Get("export") != "") {
				Customers.Export = XTR7_CallcentermaskeCY.ew_Get("export");
			} else if (XTR7_CallcentermaskeCY.ew_Post("exporttype") != "") {
				Customers.Export = XTR7_CallcentermaskeCY.ew_Post("exporttype");
			} else {
				Customers.ExportReturnUrl = XTR7_CallcentermaskeCY.ew_CurrentUrl();
			}
			// Copied to the parent page so the page header can see the export type and file name.
			m_ParentPage.gsExport = Customers.Export; // Get export parameters, used in header
			m_ParentPage.gsExportFile = Customers.TableVar; // Get export file, used in header

			// Page Load event
			m_ParentPage.Page_Loading();

			// Invoke custom processing events
			Page_Load();
		}

		//
		// Page_Terminate
		//
		public void Page_Terminate(string url) {
		
			// Page Unload event
			Page_Unload();

			// Global Page Unloaded event (in userfn*.cs)
			m_ParentPage.Page_Unloaded();

			// Close connection
			Conn.Dispose();

			// Clean up security
			Security = null;

			// Close table objects
			Customers.Dispose();
			// The table objects created in the constructor are disposed after the connection is
			// closed.
			Callcenters.Dispose();
			Admins.Dispose();
			CallTypes.Dispose();

			// Clean up
			ListOptions = null;
			ObjForm = null;

			// Page Redirecting event
			Page_Redirecting(ref url);

			// Go to URL if specified
			if (url != "") {
				// Page_Redirecting above gets the URL by reference, so it can change or blank the
				// target. An empty URL, as passed by Dispose, skips this step; otherwise buffered
				// output is cleared before the redirect.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(url);
			}
		} // End Page_Terminate

		//
		// Message
		//
		public string Message {
			// The message lives in session state, so it survives a redirect and can be shown on
			// the next page.
			get {
				return System.Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]);
			}
			// Setting appends rather than replaces: when the session already holds a message, the
			// new value is added after "<br>" unless it equals the whole stored text. "A" then "B"
			// gives "A<br>B"; "A" then "A" stays "A"; but "A","B","A" gives "A<br>B<br>A".
			set {
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"])) {
					if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], value))
						XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
				}
				else {
					XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show message
		public void ShowMessage()
		{
			// Message_Showing may rewrite the text by reference. Nothing is written for an empty
			// message, and the session value is cleared in both cases, so a message is shown once.
			string message = Message;
			Message_Showing(ref message);
			if (message != "") {
				XTR7_CallcentermaskeCY.ew_Write("<p><span class=\"ewMessage\">" + message + "</span></p>");
			}
			XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message
		}

		public string PageUrl {
			get {
				// The result always ends in "?" or "&", ready for one more name=value pair; with a
				// token it reads "page?t=<TableVar>&".
				string sUrl = XTR7_CallcentermaskeCY.ew_CurrentPage() + "?";
				if (Customers.UseTokenInUrl) sUrl += "t=" + Customers.TableVar + "&"; // Add page token
				return sUrl;
			}
		}

		// -----------------------
		//  Validate Page request
		//
		public bool IsPageRequest()
		{
			// With tokens on, a request counts only when "t" equals Customers.TableVar; a
			// query-string "t" overrides the form value, and with neither present the result is
			// false. Without tokens every request is accepted.
			if (Customers.UseTokenInUrl) {
				bool result = false;
				if (ObjForm != null)
					result = (Customers.TableVar == ObjForm.GetValue("t"));
				if (XTR7_CallcentermaskeCY.ew_Get("t") != "")
					result = (Customers.TableVar == XTR7_CallcentermaskeCY.ew_Get("t"));
				return result;
			}
			else {
				return true;
			}
		}

		// Convenient reference to current page
		public Customerslist AspNetPage
		{
			get {
				// The cast throws InvalidCastException if the parent page is any type other than
				// Customerslist.
				return (Customerslist)m_ParentPage;
			}
		}

		// Table object (Customers)
		public cCustomers Customers {
			// Reads and writes go to the parent page, so a table object set here is the same one
			// the parent sees.
			get {
				return ParentPage.Customers;
			}
			set {
				ParentPage.Customers = value;
			}
		}

		// Table object (Callcenters)
		public cCallcenters Callcenters {
			get {
				return ParentPage.Callcenters;
			}
			set {
				ParentPage.Callcenters = value;
			}
		}

		// Table object (Admins)
		public cAdmins Admins {
			get {
				return ParentPage.Admins;
			}
			set {
				ParentPage.Admins = value;
			}
		}

		// Table object (CallTypes)
		public cCallTypes CallTypes {
			get {
				return ParentPage.CallTypes;
			}
			set {
				ParentPage.CallTypes = value;
			}
		}
		/// <summary>
		/// Action URLs start empty; the constructor fills the add, inline-add, grid, multi-action
		/// and export ones.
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
		public string DebugMsg
		{
			get
			{
				// Messages build up with "<br />" between them and are wrapped in a paragraph on
				// read: setting "a" then "b" reads back as "<p>a<br />b</p>"; an empty value reads
				// as "".
				if (m_DebugMsg != "") {
					return "<p>" + m_DebugMsg + "</p>";
				} else {
					return m_DebugMsg;
				}
			}
			set
			{
				if (m_DebugMsg != "") {
					m_DebugMsg += "<br />" + value;
				} else {
					m_DebugMsg = value;
				}
			}
		}

		// Clean up
		public void Dispose()
		{
			// Does the same teardown as a redirect, but with no target URL.
			Page_Terminate(""); // Clean up
		}
		/// <summary>
		/// Rows per page; -1 means all rows. Start record numbers are 1-based, as the resets to 1
		/// show.
		/// </summary>
		public int lDisplayRecs;
		public int lStartRec = 0;
		public int lStopRec = 0;
		public int lTotalRecs = 0;
		public int lRecRange;
		public string sSrchWhere;

		private ArrayList RsWrk;
		private System.Data.Common.DbDataReader drWrk;
		private string sSqlWrk;
		private string sWhereWrk;
		private string sFilterWrk;
		private string[] arwrk;
		private ArrayList alwrk;
		private System.Collections.Specialized.OrderedDictionary odwrk;
		private string[] armultiwrk;
		public int lRecCnt;

		//
		// Page main processing
		//
		public void Page_Main()
		{
			// Defaults before any request values are read: 20 rows per page and a range of 10.
			lDisplayRecs = 20;
			lRecRange = 10;
			lRecCnt = 0;
			string sSrchAdvanced = ""; // Advanced search filter
			string sFilter = "";
			sSrchWhere = "";
			sDbMasterFilter = "";
			sDbDetailFilter = "";
			// Records-per-page, search and sort handling from the request runs only when
			// IsPageRequest accepts it; otherwise the values already saved on Customers still
			// apply.
			if (IsPageRequest()) { // Validate request

				// Get action
				SetUpDisplayRecs(); // Set up Records per Page
				ResetCmd(); // Clear command
				SetUpMasterDetail(); // Set up Master Detail
				SetupListOptions();
				LoadSearchValues(); // Load search values

				// Validate Search
				if (!ValidateSearch())
					Message = ParentPage.gsSearchError;

				// Restore search parms from Session if not searching / reset / export
				RestoreSearchParms();
				// After failed validation the search error is kept in gsSearchError, which stops
				// AdvancedSearchWhere from running below, so sSrchAdvanced stays empty.
				Customers.Recordset_SearchValidated();

				// Set up sorting
				SetUpSortOrder();

				// Get search criteria for advanced search
				if (ParentPage.gsSearchError == "")
					sSrchAdvanced = AdvancedSearchWhere();

				// Set up sorting
				SetUpSortOrder();
			}
			// The stored RecordsPerPage wins when it is -1 or positive; 0 or any other negative
			// value falls back to 20. A stored 50 shows 50 rows, a stored 0 shows 20.
			if (Customers.RecordsPerPage == -1 || Customers.RecordsPerPage > 0) { // Check for Unlimited Records Per Page
				lDisplayRecs = Customers.RecordsPerPage;
			} else {
				lDisplayRecs = 20; // Load default
			}

			// Load sorting order
			LoadSortOrder();

			// Build search criteria
			if (sSrchAdvanced != "") {
				// Both parts are kept, each in parentheses: an existing "A" and advanced "B" give
				// "(A) AND (B)".
				if (this.sSrchWhere != "")
					this.sSrchWhere = "(" + this.sSrchWhere + ") AND (" + sSrchAdvanced + ")";
				else
					this.sSrchWhere = sSrchAdvanced;
			}
			// The Recordset_Searching hook receives the WHERE text by reference and may rewrite
			// it.
			Customers.Recordset_Searching(ref this.sSrchWhere);

			// Save search criteria
			if (this.sSrchWhere != "") {
				// A search with no advanced part clears the stored advanced field values; the
				// search text itself is saved on Customers for later requests.
				if (sSrchAdvanced == "") {
					ResetAdvancedSearchParms(); // Clear advanced search parameters
				}
				Customers.SearchWhere = this.sSrchWhere;
				// Applying a new search returns to the first record, since the previous
				// page position may lie beyond the new, smaller result set.
				if (!RestoreSearch) {
					lStartRec = 1;
					Customers.StartRecordNumber = lStartRec;
				}
			} else {
				// With no new search, the WHERE text saved by an earlier request is reused, so the
				// filter persists across paging.
				this.sSrchWhere = Customers.SearchWhere;
			}

			// Build filter
			sFilter = "";
			// "(0=1)" is false for every row, so the list comes back empty when listing is not
			// permitted.
			if (!Security.CanList) {
				sFilter = "(0=1)"; // Filter all records
			}
			sDbMasterFilter = Customers.MasterFilter; // Get master filter
			sDbDetailFilter = Customers.DetailFilter; // Get detail filter
			// For a user with an ID who is not an administrator, the master filter of whichever
			// master table is current is narrowed by AddMasterUserIDFilter.
			if (XTR7_CallcentermaskeCY.ew_NotEmpty(Security.CurrentUserID) && !Security.IsAdmin()) { // Non system admin
				if (Customers.CurrentMasterTable == "Callcenters")
					sDbMasterFilter = Customers.AddMasterUserIDFilter(sDbMasterFilter, "Callcenters"); // Add master User ID filter
				if (Customers.CurrentMasterTable == "CallTypes")
					sDbMasterFilter = Customers.AddMasterUserIDFilter(sDbMasterFilter, "CallTypes"); // Add master User ID filter
			} // End non system admin
			// The master filter is not added here; it only selects the master record below. Parts
			// are joined in order: permission, detail, search. With all three, "(0=1)", "D" and
			// "S" become "(((0=1)) AND (D)) AND (S)".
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

			// Load master record
			if (Customers.MasterFilter != "" && Customers.CurrentMasterTable=="Callcenters") {
				// A null reader means no master record: both filters are cleared, the NoRecord
				// phrase is set as message, and the page terminates to Customers.ReturnUrl.
				// Otherwise the first row is read and rendered as a master row, and the reader is
				// closed.
				OdbcDataReader rsmaster = Callcenters.LoadRs(sDbMasterFilter);
				bMasterRecordExists = (rsmaster != null);
				if (!bMasterRecordExists) {
					Customers.MasterFilter = ""; // Clear master filter
					Customers.DetailFilter = ""; // Clear detail filter
					Message = Language.Phrase("NoRecord"); // Set no record found
					Page_Terminate(Customers.ReturnUrl); // Return to caller
				} else {
					rsmaster.Read();
					Callcenters.LoadListRowValues(ref rsmaster);
					Callcenters.RowType = EW_ROWTYPE_MASTER; // Master row
					Callcenters.RenderListRow();
					rsmaster.Close(); rsmaster.Dispose();
				}
			}
			// Same handling when CallTypes is the master table.
			if (Customers.MasterFilter != "" && Customers.CurrentMasterTable=="CallTypes") {
				OdbcDataReader rsmaster = CallTypes.LoadRs(sDbMasterFilter);
				bMasterRecordExists = (rsmaster != null);
				if (!bMasterRecordExists) {
					Customers.MasterFilter = ""; // Clear master filter
					Customers.DetailFilter = ""; // Clear detail filter
					Message = Language.Phrase("NoRecord"); // Set no record found
					Page_Terminate(Customers.ReturnUrl); // Return to caller
				} else {
					rsmaster.Read();
					CallTypes.LoadListRowValues(ref rsmaster);
					CallTypes.RowType = EW_ROWTYPE_MASTER; // Master row
					CallTypes.RenderListRow();
					rsmaster.Close(); rsmaster.Dispose();
				}
			}

			// Set up filter in session
			Customers.SessionWhere = sFilter;
			// CurrentFilter is cleared for normal display; for an export it is replaced by
			// BuildExportSelectedFilter.
			Customers.CurrentFilter = "";

			// Export data only
			if (Customers.Export != "") {
				Customers.CurrentFilter = BuildExportSelectedFilter();
			}
		}

		// Set up number of records displayed per page
		public void SetUpDisplayRecs()
		{
			// "RecPerPage" overrides the page size: a number is used as given, "all" (matched by
			// ew_SameText) gives -1, anything else 20. The value is saved and the list returns to
			// record 1; with no parameter nothing changes.
			string sWrk = XTR7_CallcentermaskeCY.ew_Get("RecPerPage");
			if (sWrk != "") {
				if (Microsoft.VisualBasic.Information.IsNumeric(sWrk)) {
					lDisplayRecs = XTR7_CallcentermaskeCY.ew_ConvertToInt(sWrk);
				} else {
					if (XTR7_CallcentermaskeCY.ew_SameText(sWrk, "all")) { // Display all records
						lDisplayRecs = -1;
					} else {
						lDisplayRecs = 20; // Non-numeric, load default
					}
				}
				Customers.RecordsPerPage = lDisplayRecs; // Save to Session
				lStartRec = 1; // Reset start record counter
				Customers.StartRecordNumber = lStartRec;
			}
		}

		// Search based on search values sent from client
		private string AdvancedSearchWhere()
		{

			// Security
			if (!Security.CanSearch) return ""; // Search not allowed

			// Clear search where
			string sWhere = "";

			// Advanced search
			BuildSearchSql(ref sWhere, Customers.CustomersID, false); // CustomersID
			BuildSearchSql(ref sWhere, Customers.CustomersCallType, false); // CustomersCallType
			BuildSearchSql(ref sWhere, Customers.CustomersCallcenter, false); // CustomersCallcenter
			// CustomersProduct is the only field passed MultiValue true, so it alone can match
			// several values, and then only under LIKE. Each field adds its own parenthesized
			// condition, joined with AND.
			BuildSearchSql(ref sWhere, Customers.CustomersProduct, true); // CustomersProduct
			BuildSearchSql(ref sWhere, Customers.CustomersCampaign, false); // CustomersCampaign
			BuildSearchSql(ref sWhere, Customers.CustomersOrigin, false); // CustomersOrigin
			BuildSearchSql(ref sWhere, Customers.CustomersAGAgent, false); // CustomersAGAgent
			BuildSearchSql(ref sWhere, Customers.CustomersAGCallDate, false); // CustomersAGCallDate
			BuildSearchSql(ref sWhere, Customers.CustomersAGResult, false); // CustomersAGResult
			BuildSearchSql(ref sWhere, Customers.CustomersAGAgainDate, false); // CustomersAGAgainDate
			BuildSearchSql(ref sWhere, Customers.CustomersQCAgent, false); // CustomersQCAgent
			BuildSearchSql(ref sWhere, Customers.CustomersQCCallDate, false); // CustomersQCCallDate
			BuildSearchSql(ref sWhere, Customers.CustomersQCResult, false); // CustomersQCResult
			BuildSearchSql(ref sWhere, Customers.CustomersQCAgainDate, false); // CustomersQCAgainDate
			BuildSearchSql(ref sWhere, Customers.CustomersBookDate, false); // CustomersBookDate
			BuildSearchSql(ref sWhere, Customers.CustomersPhoneNumber, false); // CustomersPhoneNumber
			BuildSearchSql(ref sWhere, Customers.CustomersGender, false); // CustomersGender
			BuildSearchSql(ref sWhere, Customers.CustomersTitle, false); // CustomersTitle
			BuildSearchSql(ref sWhere, Customers.CustomersFirstname, false); // CustomersFirstname
			BuildSearchSql(ref sWhere, Customers.CustomersLastname, false); // CustomersLastname
			BuildSearchSql(ref sWhere, Customers.CustomersBirthDate, false); // CustomersBirthDate
			BuildSearchSql(ref sWhere, Customers.CustomersStreet, false); // CustomersStreet
			BuildSearchSql(ref sWhere, Customers.CustomersZipCode, false); // CustomersZipCode
			BuildSearchSql(ref sWhere, Customers.CustomersState, false); // CustomersState
			BuildSearchSql(ref sWhere, Customers.CustomersEmail, false); // CustomersEmail
			BuildSearchSql(ref sWhere, Customers.CustomersBankName, false); // CustomersBankName
			BuildSearchSql(ref sWhere, Customers.CustomersBankCode, false); // CustomersBankCode
			BuildSearchSql(ref sWhere, Customers.CustomersAccountNumber, false); // CustomersAccountNumber
			BuildSearchSql(ref sWhere, Customers.CustomersPayAmount, false); // CustomersPayAmount
			BuildSearchSql(ref sWhere, Customers.CustomersPayMonthPeriod, false); // CustomersPayMonthPeriod
			BuildSearchSql(ref sWhere, Customers.CustomersIDNumber, false); // CustomersIDNumber
			BuildSearchSql(ref sWhere, Customers.CustomersHasDog, false); // CustomersHasDog
			BuildSearchSql(ref sWhere, Customers.CustomersCancelDate, false); // CustomersCancelDate
			BuildSearchSql(ref sWhere, Customers.CustomersBankOK, false); // CustomersBankOK
			BuildSearchSql(ref sWhere, Customers.CustomersAddedDate, false); // CustomersAddedDate
			BuildSearchSql(ref sWhere, Customers.CustomersIsLocked, false); // CustomersIsLocked
			BuildSearchSql(ref sWhere, Customers.CustomersArchive, false); // CustomersArchive

			// Set up search parm
			if (sWhere != "") {
				// Values are stored only when some condition was built, so an empty advanced
				// search leaves earlier stored parameters in place.
				SetSearchParm(Customers.CustomersID); // CustomersID
				SetSearchParm(Customers.CustomersCallType); // CustomersCallType
				SetSearchParm(Customers.CustomersCallcenter); // CustomersCallcenter
				SetSearchParm(Customers.CustomersProduct); // CustomersProduct
				SetSearchParm(Customers.CustomersCampaign); // CustomersCampaign
				SetSearchParm(Customers.CustomersOrigin); // CustomersOrigin
				SetSearchParm(Customers.CustomersAGAgent); // CustomersAGAgent
				SetSearchParm(Customers.CustomersAGCallDate); // CustomersAGCallDate
				SetSearchParm(Customers.CustomersAGResult); // CustomersAGResult
				SetSearchParm(Customers.CustomersAGAgainDate); // CustomersAGAgainDate
				SetSearchParm(Customers.CustomersQCAgent); // CustomersQCAgent
				SetSearchParm(Customers.CustomersQCCallDate); // CustomersQCCallDate
				SetSearchParm(Customers.CustomersQCResult); // CustomersQCResult
				SetSearchParm(Customers.CustomersQCAgainDate); // CustomersQCAgainDate
				SetSearchParm(Customers.CustomersBookDate); // CustomersBookDate
				SetSearchParm(Customers.CustomersPhoneNumber); // CustomersPhoneNumber
				SetSearchParm(Customers.CustomersGender); // CustomersGender
				SetSearchParm(Customers.CustomersTitle); // CustomersTitle
				SetSearchParm(Customers.CustomersFirstname); // CustomersFirstname
				SetSearchParm(Customers.CustomersLastname); // CustomersLastname
				SetSearchParm(Customers.CustomersBirthDate); // CustomersBirthDate
				SetSearchParm(Customers.CustomersStreet); // CustomersStreet
				SetSearchParm(Customers.CustomersZipCode); // CustomersZipCode
				SetSearchParm(Customers.CustomersState); // CustomersState
				SetSearchParm(Customers.CustomersEmail); // CustomersEmail
				SetSearchParm(Customers.CustomersBankName); // CustomersBankName
				SetSearchParm(Customers.CustomersBankCode); // CustomersBankCode
				SetSearchParm(Customers.CustomersAccountNumber); // CustomersAccountNumber
				SetSearchParm(Customers.CustomersPayAmount); // CustomersPayAmount
				SetSearchParm(Customers.CustomersPayMonthPeriod); // CustomersPayMonthPeriod
				SetSearchParm(Customers.CustomersIDNumber); // CustomersIDNumber
				SetSearchParm(Customers.CustomersHasDog); // CustomersHasDog
				SetSearchParm(Customers.CustomersCancelDate); // CustomersCancelDate
				SetSearchParm(Customers.CustomersBankOK); // CustomersBankOK
				SetSearchParm(Customers.CustomersAddedDate); // CustomersAddedDate
				SetSearchParm(Customers.CustomersIsLocked); // CustomersIsLocked
				SetSearchParm(Customers.CustomersArchive); // CustomersArchive
			}
			// Empty when searching is not permitted or no field produced a condition.
			return sWhere;
		}

		// Build search SQL
		public void BuildSearchSql(ref string Where, cField Fld, bool MultiValue)
		{
			string sFldWrk = Fld.FldVar.Substring(2);
			string sFldVal1 = System.Convert.ToString(Fld.AdvancedSearch.SearchValue); // Search value
			string sFldOpr1 = Fld.AdvancedSearch.SearchOperator; // Search operator
			string sCond = Fld.AdvancedSearch.SearchCondition; // Search condition
			string sFldVal2 = System.Convert.ToString(Fld.AdvancedSearch.SearchValue2); // Search value 2
			string sFldOpr2 = Fld.AdvancedSearch.SearchOperator2; // Search operator 2
			string sWrk = "";
			// Operators are trimmed and uppercased, and a blank one means "="; a condition other
			// than AND or OR becomes empty.
			sFldOpr1 = sFldOpr1.Trim().ToUpper();
			if (sFldOpr1 == "")
				sFldOpr1 = "=";
			sFldOpr2 = sFldOpr2.Trim().ToUpper();
			if (sFldOpr2 == "")
				sFldOpr2 = "=";
			sCond = (sCond == null) ? "" : sCond.Trim().ToUpper();
			if (sCond != "AND" && sCond != "OR")
				sCond = "";
			// Multi-value matching needs LIKE as the first operator, and LIKE as the second too
			// unless the second value is empty. For example, "like" becomes "LIKE" and keeps it;
			// "=" turns it off.
			if (sFldOpr1 != "LIKE")
				MultiValue = false;
			if (sFldOpr2 != "LIKE" && sFldVal2 != "")
				MultiValue = false;
			if (MultiValue) {
				string sWrk1, sWrk2;
				// The second value is used only when a condition joins it; "w1" and "w2" with OR
				// give "(w1) OR (w2)", and an empty first part leaves the second alone.
				sWrk1 = (sFldVal1 != "") ? XTR7_CallcentermaskeCY.ew_GetMultiSearchSql(ref Fld, sFldVal1) : ""; // Field value 1
				sWrk2 = (sFldVal2 != "" && sCond != "") ? XTR7_CallcentermaskeCY.ew_GetMultiSearchSql(ref Fld, sFldVal2) : ""; // Field value 2
				sWrk = sWrk1; // Build final SQL

				if (sWrk2 != "")
					sWrk = (sWrk != "") ? "(" + sWrk + ") " + sCond + " (" + sWrk2 + ")" : sWrk2;
			} else {
				// In the single-value path both values are normalized for boolean and date fields
				// before ew_GetSearchSql builds the condition.
				sFldVal1 = ConvertSearchValue(ref Fld, sFldVal1);
				sFldVal2 = ConvertSearchValue(ref Fld, sFldVal2);
				sWrk = XTR7_CallcentermaskeCY.ew_GetSearchSql(ref Fld, sFldVal1, sFldOpr1, sCond, sFldVal2, sFldOpr2);
			}
			// Each field's condition is wrapped in parentheses and joined to earlier ones with
			// AND.
			if (sWrk != "") {
				if (Where != "") Where += " AND ";
				Where += "(" + sWrk + ")";
			}
		}

		// Set up search parm
		public void SetSearchParm(cField Fld)
		{
			// The field key drops the first two characters of FldVar; the prefixes store value
			// (x), operator (z), condition (v), second value (y) and second operator (w). A FldVar
			// such as "x_CustomersID" gives keys like "z_CustomersID".
			string sFldWrk = Fld.FldVar.Substring(2);
			Customers.SetAdvancedSearch("x_" + sFldWrk, Fld.AdvancedSearch.SearchValue); // x
			Customers.SetAdvancedSearch("z_" + sFldWrk, Fld.AdvancedSearch.SearchOperator); // z
			Customers.SetAdvancedSearch("v_" + sFldWrk, Fld.AdvancedSearch.SearchCondition); // v
			Customers.SetAdvancedSearch("y_" + sFldWrk, Fld.AdvancedSearch.SearchValue2); // y
			Customers.SetAdvancedSearch("w_" + sFldWrk, Fld.AdvancedSearch.SearchOperator2); // w
		}

		// Get search parm
		public void GetSearchParm(cField Fld)
		{
			// Exact reverse of SetSearchParm, reading the same five keys back into the field's
			// search settings.
			string sFldWrk = Fld.FldVar.Substring(2);
			Fld.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_" + sFldWrk);
			Fld.AdvancedSearch.SearchOperator = Customers.GetAdvancedSearch("z_" + sFldWrk);
			Fld.AdvancedSearch.SearchCondition = Customers.GetAdvancedSearch("v_" + sFldWrk);
			Fld.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_" + sFldWrk);
			Fld.AdvancedSearch.SearchOperator2 = Customers.GetAdvancedSearch("w_" + sFldWrk);
		}

		// Convert search value
		public string ConvertSearchValue(ref cField Fld, string FldVal)
		{
			// A non-empty boolean value becomes "1" only when it is exactly "1"; "true" becomes
			// "0". Non-empty dates are unformatted using the field's date format. Empty values and
			// other types pass through unchanged.
			if (Fld.FldDataType == EW_DATATYPE_BOOLEAN) { // Boolean
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal))
					return (FldVal == "1") ? "1" : "0";
			} else if (Fld.FldDataType == EW_DATATYPE_DATE) { // Date
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal)) return XTR7_CallcentermaskeCY.ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
			}
			return FldVal;
		}

		// Reset search parameters
		public void ResetSearchParms()
		{

			// Reset search criteria
			sSrchWhere = "";
			// Clears both the in-memory and the saved WHERE text, then the stored advanced field
			// values.
			Customers.SearchWhere = sSrchWhere;
			ResetAdvancedSearchParms();
		}

		// Reset all search criteria
		public void ResetAdvancedSearchParms()
		{
			// Clears the first value (x_) of every field and the second value (y_) only of eight
			// fields such as CustomersBookDate; operators and conditions (z_, v_, w_) are left as
			// stored.
			Customers.SetAdvancedSearch("x_CustomersID", "");
			Customers.SetAdvancedSearch("x_CustomersCallType", "");
			Customers.SetAdvancedSearch("x_CustomersCallcenter", "");
			Customers.SetAdvancedSearch("x_CustomersProduct", "");
			Customers.SetAdvancedSearch("x_CustomersCampaign", "");
			Customers.SetAdvancedSearch("x_CustomersOrigin", "");
			Customers.SetAdvancedSearch("x_CustomersAGAgent", "");
			Customers.SetAdvancedSearch("x_CustomersAGCallDate", "");
			Customers.SetAdvancedSearch("y_CustomersAGCallDate", "");
			Customers.SetAdvancedSearch("x_CustomersAGResult", "");
			Customers.SetAdvancedSearch("x_CustomersAGAgainDate", "");
			Customers.SetAdvancedSearch("y_CustomersAGAgainDate", "");
			Customers.SetAdvancedSearch("x_CustomersQCAgent", "");
			Customers.SetAdvancedSearch("x_CustomersQCCallDate", "");
			Customers.SetAdvancedSearch("y_CustomersQCCallDate", "");
			Customers.SetAdvancedSearch("x_CustomersQCResult", "");
			Customers.SetAdvancedSearch("x_CustomersQCAgainDate", "");
			Customers.SetAdvancedSearch("y_CustomersQCAgainDate", "");
			Customers.SetAdvancedSearch("x_CustomersBookDate", "");
			Customers.SetAdvancedSearch("y_CustomersBookDate", "");
			Customers.SetAdvancedSearch("x_CustomersPhoneNumber", "");
			Customers.SetAdvancedSearch("x_CustomersGender", "");
			Customers.SetAdvancedSearch("x_CustomersTitle", "");
			Customers.SetAdvancedSearch("x_CustomersFirstname", "");
			Customers.SetAdvancedSearch("x_CustomersLastname", "");
			Customers.SetAdvancedSearch("x_CustomersBirthDate", "");
			Customers.SetAdvancedSearch("y_CustomersBirthDate", "");
			Customers.SetAdvancedSearch("x_CustomersStreet", "");
			Customers.SetAdvancedSearch("x_CustomersZipCode", "");
			Customers.SetAdvancedSearch("x_CustomersState", "");
			Customers.SetAdvancedSearch("x_CustomersEmail", "");
			Customers.SetAdvancedSearch("x_CustomersBankName", "");
			Customers.SetAdvancedSearch("x_CustomersBankCode", "");
			Customers.SetAdvancedSearch("x_CustomersAccountNumber", "");
			Customers.SetAdvancedSearch("x_CustomersPayAmount", "");
			Customers.SetAdvancedSearch("x_CustomersPayMonthPeriod", "");
			Customers.SetAdvancedSearch("x_CustomersIDNumber", "");
			Customers.SetAdvancedSearch("x_CustomersHasDog", "");
			Customers.SetAdvancedSearch("x_CustomersCancelDate", "");
			Customers.SetAdvancedSearch("y_CustomersCancelDate", "");
			Customers.SetAdvancedSearch("x_CustomersBankOK", "");
			Customers.SetAdvancedSearch("x_CustomersAddedDate", "");
			Customers.SetAdvancedSearch("y_CustomersAddedDate", "");
			Customers.SetAdvancedSearch("x_CustomersIsLocked", "");
			Customers.SetAdvancedSearch("x_CustomersArchive", "");
		}
		public int lRecPerRow = 0;
		public int lColCnt = 0;
		public int lEditRowCnt;
		public int lRowCnt = 0;
		public int lRowIndex = 0;
		/// <summary>
		/// Reset at the start of Page_Main, then taken from Customers; the master filter may be
		/// narrowed by the user ID.
		/// </summary>
		public string sDbMasterFilter, sDbDetailFilter;
		/// <summary>
		/// Set only when a master table is current and a master filter exists; otherwise it is not
		/// assigned by Page_Main.
		/// </summary>
		public bool bMasterRecordExists;
		public cListOptions ListOptions;
		public string sMultiSelectKey;
		/// <summary>
		/// When true, a new search keeps the current start record instead of returning to record 1.
		/// </summary>
		public bool RestoreSearch;
		public int x_ewPriv;
	}
}
