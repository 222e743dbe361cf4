/*
 * Serves a paged, searchable list of QCCall records. The ASP.NET page builds a cQCCall_list on
 * load, then runs its Page_Init for profile, security and export setup, then Page_Main, and
 * disposes it on unload. Page_Main reads query-string parameters for page size, reset commands,
 * master/detail keys and advanced search values. It joins them with the saved search and detail
 * filters into one WHERE fragment stored in QCCall.SessionWhere. Search values, sort, start record
 * and master filter live on the shared QCCall table object through its Session-saving properties,
 * so the calls must keep the order Page_Main uses. RenderRow turns loaded field values into
 * display text, lookup names and search-form option lists.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Microsoft.VisualBasic;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

public partial class QCCalllist : XTR7_CallcentermaskeCY {
	protected QualityVorlagenmaster MasterTable_QualityVorlagen; // Master Table
	protected QualityCallmaster MasterTable_QualityCall; // Master Table
	protected Customersmaster MasterTable_Customers; // Master Table

	// Table class (for List page)
	public cQCCall_list QCCall_list;

	//
	// Page Load event
	//
	protected void Page_Load(object sender, System.EventArgs e) {
		// The list object must exist before anything else runs, because its constructor creates
		// the table objects, the language object and the connection that Page_Init and Page_Main
		// use.
		QCCall_list = new cQCCall_list(this);
		QCCall_list.Page_Init(); // Initialize page
		// Buffering holds output on the server, so the Response.Clear in Page_Terminate can drop
		// what was written before a redirect. No-cache keeps the browser from reusing a list page
		// that depends on Session search and sort state.
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		// Page_Init may already have redirected through Page_Terminate. Response.Redirect with one
		// argument ends the request, so in that case this call is not reached.
		QCCall_list.Page_Main(); // Execute main page
	}

	//
	// Page Unload event
	//
	protected void Page_Unload(object sender, System.EventArgs e) {
		// The null check covers a load that failed before the list object was assigned. Dispose
		// calls Page_Terminate with an empty URL, so unloading by itself does not redirect unless
		// Page_Redirecting supplies a URL.
		if (QCCall_list != null) QCCall_list.Dispose();
	}

	//
	// Table Class
	//
	public class cQCCall_list : XTR7Page, IDisposable {
		/// <summary>
		/// These scratch fields are reused by every lookup block in RenderRow. Each block
		/// overwrites them, so a value is only meaningful inside the block that set it.
		/// </summary>
		ArrayList RsWrk;
		DbDataReader drWrk;
		string sSqlWrk;
		string sWhereWrk;
		string sFilterWrk;
		string[] arwrk;
		ArrayList alwrk;
		OrderedDictionary odwrk;
		string[] armultiwrk;
		/// <summary>
		/// Page size. Page_Main starts it at 20. SetUpDisplayRecs sets -1 for "all". SetUpStartRec
		/// returns at once when it is 0, which keeps it from dividing by zero.
		/// </summary>
		public int lDisplayRecs;
		/// <summary>
		/// One-based index of the first record on the current page, kept in step with
		/// QCCall.StartRecordNumber.
		/// </summary>
		public int lStartRec;
		public int lStopRec;
		/// <summary>
		/// Record count set by LoadRecordset. It stays -1 when the count query fails and the reader
		/// brings back no rows.
		/// </summary>
		public int lTotalRecs;
		public int lRecRange;
		/// <summary>
		/// Combined search WHERE fragment. When this request adds no search terms, Page_Main fills
		/// it from QCCall.SearchWhere.
		/// </summary>
		public string sSrchWhere;
		public int lRecCnt;
		public int lEditRowCnt;
		public int lRowCnt;
		public int lRowIndex;
		public int lRecPerRow;
		public int lColCnt;
		/// <summary>
		/// Master and detail filters for this request. SetUpMasterDetail and ResetCmd may set them,
		/// but Page_Main reloads both from QCCall before building the filter.
		/// </summary>
		public string sDbMasterFilter;
		public string sDbDetailFilter;
		/// <summary>
		/// Set by Page_Main when a master-table lookup returns a reader; false leads to clearing
		/// the master filters and a redirect.
		/// </summary>
		public bool bMasterRecordExists;
		public cListOptions ListOptions;
		public string sMultiSelectKey;
		/// <summary>
		/// True when the query string holds no x_ or y_ search value. In that case
		/// RestoreSearchParms reloads the saved values and Page_Main keeps the saved start record
		/// instead of going back to record 1.
		/// </summary>
		public bool RestoreSearch;
		public int x_ewPriv;
		public cNumericPager Pager;
		/// <summary>
		/// Wraps the collected text in a paragraph only when something was collected. For example,
		/// setting "a" and then "b" stores "a&lt;br /&gt;b", and reading gives "&lt;p&gt;a&lt;br
		/// /&gt;b&lt;/p&gt;"; with nothing set it reads as "".
		/// </summary>
		public string DebugMsg {
			get {
				return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
			}
			set {
				// The setter appends instead of replacing, so each assignment adds a line.
				if (m_DebugMsg != "") {
					m_DebugMsg += "<br />" + value;
				} else {
					m_DebugMsg = value;
				}
			}
		}
		/// <summary>
		/// The message is kept in Session, so it survives the redirect made by Page_Terminate and
		/// is shown on the next page. Convert.ToString returns "" for a missing key.
		/// </summary>
		public string Message {
			get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
			set {
				// A new value is appended only when it differs from the whole stored text. With
				// "A" stored, setting "A" changes nothing and setting "B" gives "A<br>B". Setting
				// "A" after that appends again, because the compare is against "A<br>B".
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) { // Append
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
						ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}
		/// <summary>
		/// Shows the message once. The Message_Showing hook may change the text before it is
		/// written, and the Session key is emptied afterwards, so a reload does not show it again.
		/// </summary>
		public void ShowMessage() {
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "") { // Message in Session, display
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			}

			// Clear message in Session	
			ew_Session["CallcentermaskeCY_Message"] = "";
		}
		/// <summary>
		/// The result always ends in "?" or "&amp;", so callers can append "name=value" directly.
		/// With the token on it is the current page plus "?t=" plus TableVar plus "&amp;"; without
		/// it, the current page plus "?".
		/// </summary>
		public string PageUrl {
			get {
				var sUrl = ew_CurrentPage() + "?";
				if (QCCall.UseTokenInUrl) sUrl += "t=" + QCCall.TableVar + "&"; // Add page token
				return sUrl;
			}
		}
		/// <summary>
		/// With the URL token on, a request counts as this page's only when its "t" value matches
		/// TableVar. The query-string check runs second, so it overrides the form value when both
		/// are present. Without the token, every request counts.
		/// </summary>
		public bool IsPageRequest() { // Check if Page request
			if (QCCall.UseTokenInUrl) {
				var bPageRequest = false;
				if (ObjForm != null)
					bPageRequest = (QCCall.TableVar == ObjForm.GetValue("t"));
				if (ew_Get("t") != "")
					bPageRequest = (QCCall.TableVar == ew_Get("t"));
				return bPageRequest;
			} else {
				return true;
			}
		}
		/// <summary>
		/// The cast throws InvalidCastException if the constructor received some other
		/// XTR7_CallcentermaskeCY subclass instead of a QCCalllist.
		/// </summary>
		public new QCCalllist AspNetPage {
			get { return (QCCalllist)m_ParentPage; }
		}
		/// <summary>
		/// This and the table properties below read and write through ParentPage, so the list
		/// object and the outer page share the same table instances.
		/// </summary>
		public cQCCall QCCall {
			get { return ParentPage.QCCall; }
			set { ParentPage.QCCall = value; }
		}
		public cCallcenters Callcenters {
			get { return ParentPage.Callcenters; }
			set { ParentPage.Callcenters = value; }
		}
		public cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}
		public cCustomers Customers {
			get { return ParentPage.Customers; }
			set { ParentPage.Customers = value; }
		}
		public cQualityCall QualityCall {
			get { return ParentPage.QualityCall; }
			set { ParentPage.QualityCall = value; }
		}
		public cQualityVorlagen QualityVorlagen {
			get { return ParentPage.QualityVorlagen; }
			set { ParentPage.QualityVorlagen = value; }
		}
		/// <summary>
		/// Action URLs. The constructor fills the fixed ones; RenderRow fills the per-row view,
		/// edit, copy and delete links from QCCall. An empty string means the URL is not set.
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

		// 
		//  Table class constructor
		// 
		public cQCCall_list(XTR7_CallcentermaskeCY APage) {
			// The parent page is stored first, because every table property below reads and writes
			// through ParentPage.
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "list"; // Page ID
			m_PageObjName = "QCCall_list"; // Page object name
			m_PageObjTypeName = "cQCCall_list";

			// Language object
			Language = new cLanguage(this);

			// Table name
			m_TableName = "QCCall";

			// Table object (QCCall)
			if (QCCall == null || QCCall is cQCCall) {
				// The property is typed cQCCall, so this test holds for null and for any object
				// already assigned. Each constructor run therefore creates a fresh table object
				// bound to this page; the same holds for the five tables below.
				QCCall = new cQCCall(this);
			}

			// Table object (Callcenters)
			if (Callcenters == null || Callcenters is cCallcenters) {
				Callcenters = new cCallcenters(this);
			}

			// Table object (Admins)
			if (Admins == null || Admins is cAdmins) {
				Admins = new cAdmins(this);
			}

			// Table object (Customers)
			if (Customers == null || Customers is cCustomers) {
				Customers = new cCustomers(this);
			}

			// Table object (QualityCall)
			if (QualityCall == null || QualityCall is cQualityCall) {
				QualityCall = new cQualityCall(this);
			}

			// Table object (QualityVorlagen)
			if (QualityVorlagen == null || QualityVorlagen is cQualityVorlagen) {
				QualityVorlagen = new cQualityVorlagen(this);
			}

			// Export options
			ExportPrintUrl = PageUrl + "export=print";
			ExportExcelUrl = PageUrl + "export=excel";
			ExportWordUrl = PageUrl + "export=word";
			ExportHtmlUrl = PageUrl + "export=html";
			ExportXmlUrl = PageUrl + "export=xml";
			ExportCsvUrl = PageUrl + "export=csv";

			// Table URLs
			AddUrl = QCCall.AddUrl;
			// Inline and grid actions go back to this list page with an "a" parameter; the add URL
			// comes from the table object, and multi-delete and multi-update go to their own
			// pages.
			InlineAddUrl = PageUrl + "a=add";
			GridAddUrl = PageUrl + "a=gridadd";
			GridEditUrl = PageUrl + "a=gridedit";
			MultiDeleteUrl = "QCCalldelete.aspx";
			MultiUpdateUrl = "QCCallupdate.aspx";

			// Connect to database
			Conn = new cConnection();

			// List options
			ListOptions = new cListOptions();
		} // End constructor

		// 
		// Page_Init
		// 
		public void Page_Init() {
			// The profile is loaded from the string saved in Session before the security checks,
			// because the last-access update further down uses it.
			UserProfile = new cUserProfile(this);
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			// Page_Terminate disposes this object and redirects; Response.Redirect ends the
			// request, so the checks after a failed test do not run.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// An automatic login is tried once before the second check sends an anonymous user to
			// the login page with the current URL saved.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			// The Loading and Loaded events bracket the permission load for this table name.
			// CanList, tested next, comes from that user level.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(this.TableName);
			Security.TablePermission_Loaded();
			if (!Security.CanList) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx"); // Go to login page
			}
			Security.UserID_Loading();
			// The user ID is loaded only for a logged-in user. Page_Main later uses CurrentUserID
			// to decide whether master user-ID filters apply.
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();

			// Update last accessed time
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				if (!Security.IsSysAdmin()) {
					UserProfile.SaveProfileToDatabase(CurrentUserName());
				}
			} else {
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Get export parameters
			if (ew_Get("export") != "") {
				QCCall.Export = ew_Get("export");
			} else if (ew_Post("exporttype") != "") {
				QCCall.Export = ew_Post("exporttype");
			} else {
				QCCall.ExportReturnUrl = ew_CurrentUrl();
			}
			// This must run after the export branch above, so the parent page sees the final
			// export type.
			ParentPage.gsExport = QCCall.Export; // Get export parameters, used in common.js
			ParentPage.gsExportFile = QCCall.TableVar; // Get export file, used in common.js

			// Update Export URLs
			ParentPage.Page_Loading();

			// Page Load event
			Page_Load();
		} // End Page_Init

		// 
		// Page_Terminate
		// 
		public void Dispose() {
			// Dispose is Page_Terminate with no target URL: cleanup happens, and a redirect
			// follows only if Page_Redirecting supplies a URL.
			Page_Terminate("");
		}
		public void Page_Terminate(string url) {
			// The unload hooks run while the connection and table objects are still alive; those
			// are disposed right after.
			Page_Unload();
			ParentPage.Page_Unloaded();

			// Global Page Unloaded event (in userfn*.cs)
			Conn.Dispose();

			// Clean up and dispose objects

			Security = null;
			// After these calls the table objects are disposed, so nothing on this list object
			// should be used once Page_Terminate has run.
			QCCall.Dispose();
			Callcenters.Dispose();
			Admins.Dispose();
			Customers.Dispose();
			QualityCall.Dispose();
			QualityVorlagen.Dispose();
			ListOptions = null;
			ObjForm = null;

			// Go to URL if specified
			string sRedirectUrl = url;
			// The hook may change or blank the target. An empty URL means no redirect. Otherwise
			// the buffered output is cleared so only the redirect is sent.
			Page_Redirecting(ref sRedirectUrl);
			if (sRedirectUrl != "") {
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

		//
		// Page main
		//
		public void Page_Main() {
			// These defaults hold when the request is not a page request. Stored values from
			// QCCall may replace lDisplayRecs further down.
			lDisplayRecs = 20;
			lRecRange = 10;
			lRecCnt = 0;
			string sFilter;
			string sSrchAdvanced = "";
			string sSrchBasic = "";
			sSrchWhere = "";
			sDbMasterFilter = "";
			sDbDetailFilter = "";
			// All query-string handling runs only for a request meant for this page. Otherwise the
			// page uses only what QCCall already holds.
			if (IsPageRequest()) { // Validate request
				SetUpDisplayRecs();
				// The reset command runs before SetUpMasterDetail, so "cmd=resetall" clears the
				// old master link before a "showmaster" key in the same request sets a new one.
				ResetCmd();
				SetUpMasterDetail();
				SetupListOptions();
				// Values from the query string are loaded first. RestoreSearchParms then
				// overwrites them with saved values when no x_ or y_ value was given.
				LoadSearchValues(); // Load search values

				// Validate Search
				if (!ValidateSearch()) { // Validate Search
					// ValidateSearch has just reset gsSearchError, so the message set here is
					// whatever error text the parent page holds.
					Message = ParentPage.gsSearchError;
				}
				RestoreSearchParms();

				// Search Recordset_SearchValidated event
				QCCall.Recordset_SearchValidated();
				// An "order" query parameter updates the field sort state and sends the list back
				// to record 1.
				SetUpSortOrder();
				if (ParentPage.gsSearchError == "") {
					// The advanced WHERE is built only while no search error is recorded;
					// otherwise sSrchAdvanced stays "".
					sSrchAdvanced = AdvancedSearchWhere();
				}
				SetUpSortOrder();
			} // End Page Request

			// Restore display records
			if (QCCall.RecordsPerPage == -1 || QCCall.RecordsPerPage > 0) {
				lDisplayRecs = QCCall.RecordsPerPage; // Restore from Session
			} else {
				lDisplayRecs = 20; // Load default
			}

			// Load Sorting Order
			LoadSortOrder();
			OdbcDataReader RsMaster;

			// Build search criteria
			if (sSrchAdvanced != "") {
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

			// Call Recordset_Searching event
			QCCall.Recordset_Searching(ref sSrchWhere);

			// Save search criteria
			if (sSrchWhere != "") {
				// A WHERE that came without advanced terms, for example from the Searching event,
				// clears the saved advanced field values, so the search form does not show values
				// the saved WHERE no longer holds.
				if (sSrchAdvanced == "")
					ResetAdvancedSearchParms();
				QCCall.SearchWhere = sSrchWhere; // Save to Session
				// A new search starts again at record 1 instead of keeping the old page; a search
				// restored from Session keeps its page.
				if (!RestoreSearch) {
					lStartRec = 1;
					QCCall.StartRecordNumber = lStartRec; // Reset start record counter
				}
			} else {
				// With no new criteria, the WHERE saved by an earlier request is reused, so a
				// search lasts across paging and sorting.
				sSrchWhere = QCCall.SearchWhere;
			}

			// Build filter
			sFilter = "";
			// 0=1 is false for every row, so the combined filter returns nothing even after other
			// terms are ANDed on.
			if (!Security.CanList)
				sFilter = "(0=1)"; // Filter all records
			// Both filters are reread from QCCall, so a master link set in an earlier request
			// still applies when this request has no "showmaster".
			sDbMasterFilter = QCCall.MasterFilter;
			sDbDetailFilter = QCCall.DetailFilter;
			// Only a logged-in user with an ID who is not an admin gets the user-ID restriction.
			// It is added to the master filter of whichever of the three master tables is current.
			if (ew_NotEmpty(Security.CurrentUserID) && !Security.IsAdmin()) { // Non system admin
				if (QCCall.CurrentMasterTable == "QualityVorlagen") sDbMasterFilter = QCCall.AddMasterUserIDFilter(sDbMasterFilter, "QualityVorlagen"); // Add master User ID filter
				if (QCCall.CurrentMasterTable == "QualityCall") sDbMasterFilter = QCCall.AddMasterUserIDFilter(sDbMasterFilter, "QualityCall"); // Add master User ID filter
				if (QCCall.CurrentMasterTable == "Customers") sDbMasterFilter = QCCall.AddMasterUserIDFilter(sDbMasterFilter, "Customers"); // Add master User ID filter
			}
			// Terms are joined with each side in parentheses. For example, with "(0=1)" and detail
			// filter D the result is "((0=1)) AND (D)"; the search WHERE joins the same way below.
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

			// Load master record (QualityVorlagen)
			if (QCCall.MasterFilter != "" && QCCall.CurrentMasterTable == "QualityVorlagen") {
				// The master row is looked up with the master filter (with its user-ID
				// restriction, if any). A null reader means no matching master record: the filters
				// are cleared, "NoRecord" is queued as the message and the user goes back to
				// ReturnUrl.
				RsMaster = QualityVorlagen.LoadRs(sDbMasterFilter);
				bMasterRecordExists = (RsMaster != null);
				if (!bMasterRecordExists) {
					QCCall.MasterFilter = ""; // Clear master filter
					QCCall.DetailFilter = ""; // Clear detail filter
					Message = Language.Phrase("NoRecord"); // Set no record found
					Page_Terminate(QCCall.ReturnUrl); // Return to caller
				} else {
					// Read moves to the first row before its values are copied. The master RowType
					// makes RenderListRow render the header row, and the reader is closed here
					// because nothing else uses it.
					RsMaster.Read();
					QualityVorlagen.LoadListRowValues(ref RsMaster);
					QualityVorlagen.RowType = EW_ROWTYPE_MASTER; // Master row
					QualityVorlagen.RenderListRow();
					RsMaster.Close();
					RsMaster.Dispose();
				}
			}

			// Load master record (QualityCall)
			if (QCCall.MasterFilter != "" && QCCall.CurrentMasterTable == "QualityCall") {
				// Same handling as the QualityVorlagen block, for a QualityCall master; only the
				// block whose table name matches CurrentMasterTable runs.
				RsMaster = QualityCall.LoadRs(sDbMasterFilter);
				bMasterRecordExists = (RsMaster != null);
				if (!bMasterRecordExists) {
					QCCall.MasterFilter = ""; // Clear master filter
					QCCall.DetailFilter = ""; // Clear detail filter
					Message = Language.Phrase("NoRecord"); // Set no record found
					Page_Terminate(QCCall.ReturnUrl); // Return to caller
				} else {
					RsMaster.Read();
					QualityCall.LoadListRowValues(ref RsMaster);
					QualityCall.RowType = EW_ROWTYPE_MASTER; // Master row
					QualityCall.RenderListRow();
					RsMaster.Close();
					RsMaster.Dispose();
				}
			}

			// Load master record (Customers)
			if (QCCall.MasterFilter != "" && QCCall.CurrentMasterTable == "Customers") {
				// Same handling for a Customers master record.
				RsMaster = Customers.LoadRs(sDbMasterFilter);
				bMasterRecordExists = (RsMaster != null);
				if (!bMasterRecordExists) {
					QCCall.MasterFilter = ""; // Clear master filter
					QCCall.DetailFilter = ""; // Clear detail filter
					Message = Language.Phrase("NoRecord"); // Set no record found
					Page_Terminate(QCCall.ReturnUrl); // Return to caller
				} else {
					RsMaster.Read();
					Customers.LoadListRowValues(ref RsMaster);
					Customers.RowType = EW_ROWTYPE_MASTER; // Master row
					Customers.RenderListRow();
					RsMaster.Close();
					RsMaster.Dispose();
				}
			}

			// Set up filter in Session
			QCCall.SessionWhere = sFilter;
			QCCall.CurrentFilter = "";
		} // End Page Main

		// 
		//  Set up number of records displayed per page
		// 
		public void SetUpDisplayRecs() {

			// Get the RecPerPage querystring parameter
			string sWrk = ew_Get("RecPerPage");
			// Nothing changes unless the parameter is present. "50" gives 50, "all" in any case
			// gives -1, and any other text gives 20. Any change saves the size and goes back to
			// record 1, because the old page boundaries no longer fit.
			if (sWrk != "") {
				if (Information.IsNumeric(sWrk)) {
					lDisplayRecs = ew_ConvertToInt(sWrk);
				} else if (ew_SameText(sWrk, "all")) { // Display all records
					lDisplayRecs = -1;
				} else {
					lDisplayRecs = 20; // Non-numeric, load default
				}
				QCCall.RecordsPerPage = lDisplayRecs; // Save to Session

				// Reset start position (reset command)
				lStartRec = 1;
				QCCall.StartRecordNumber = lStartRec;
			}
		} // End SetUpDisplayRecs

		// Build advanced search
		private string AdvancedSearchWhere() {

			// Check if Advanced Search permitted
			if (!Security.CanSearch)
				return "";
			// Without search permission the method returns "" before any field is read, so no
			// advanced terms apply.
			string sWhere = "";

			// QCCallCallcenter
			BuildSearchSql(ref sWhere, QCCall.QCCallCallcenter, false); // QCCallCallcenter

			// QCCallCallType
			BuildSearchSql(ref sWhere, QCCall.QCCallCallType, false); // QCCallCallType

			// QCCallResult
			BuildSearchSql(ref sWhere, QCCall.QCCallResult, false); // QCCallResult

			// QCCallAgent
			BuildSearchSql(ref sWhere, QCCall.QCCallAgent, false); // QCCallAgent

			// QCCallDate
			BuildSearchSql(ref sWhere, QCCall.QCCallDate, false); // QCCallDate

			// QCCallBookDate
			BuildSearchSql(ref sWhere, QCCall.QCCallBookDate, false); // QCCallBookDate

			// QCCallCampaign
			BuildSearchSql(ref sWhere, QCCall.QCCallCampaign, false); // QCCallCampaign

			// QCCallCustomer
			BuildSearchSql(ref sWhere, QCCall.QCCallCustomer, false); // QCCallCustomer
			// Field values are saved only when at least one clause came out. A blank search
			// therefore leaves the earlier saved values, and the saved WHERE, in place.
			if (sWhere != "") {
				SetSearchParm(QCCall.QCCallCallcenter);
				SetSearchParm(QCCall.QCCallCallType);
				SetSearchParm(QCCall.QCCallResult);
				SetSearchParm(QCCall.QCCallAgent);
				SetSearchParm(QCCall.QCCallDate);
				SetSearchParm(QCCall.QCCallBookDate);
				SetSearchParm(QCCall.QCCallCampaign);
				SetSearchParm(QCCall.QCCallCustomer);
			}
			return sWhere;
		} // End AdvancedSearchWhere

		// 
		// Build search SQL
		// 
		public void BuildSearchSql(ref string Where, cField Fld, bool MultiValue) {
			// The first two characters of FldVar are dropped to get the bare field name, for
			// example "x_QCCallDate" becomes "QCCallDate". SetSearchParm and GetSearchParm build
			// their storage keys the same way.
			string FldParm = Fld.FldVar.Substring(2);
			string FldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue); // Get search value
			string FldOpr = Fld.AdvancedSearch.SearchOperator; // Get search operator
			string FldCond = Fld.AdvancedSearch.SearchCondition; // Get search condition
			string FldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2); // Get search value 2
			string FldOpr2 = Fld.AdvancedSearch.SearchOperator2; // Get search operator 2
			string sWrk = "";
			// Operators are trimmed and upper-cased, and an empty one becomes "=". So a field
			// searched with only a value, as most fields here are, gets an equality clause.
			FldOpr = FldOpr.Trim().ToUpper();
			if (FldOpr == "") FldOpr = "=";
			FldOpr2 = FldOpr2.Trim().ToUpper();
			if (FldOpr2 == "") FldOpr2 = "=";
			// Multi-value handling only applies to LIKE searches. Every caller in this class
			// passes false anyway.
			if (FldOpr != "LIKE") MultiValue = false;
			if (FldOpr2 != "LIKE" && FldVal2 != "") MultiValue = false;
			if (MultiValue) {
				// The second value is used only when a condition is given. The two parts are
				// joined with OR when the condition is "OR" (any case), and with AND otherwise.
				sWrk = (FldVal != "") ? ew_GetMultiSearchSql(ref Fld, FldVal) : ""; // Field value 1
				string sWrk2 = (FldVal2 != "" && FldCond != "") ? ew_GetMultiSearchSql(ref Fld, FldVal2) : ""; // Field value 2
				if (sWrk2 != "") {
					if (sWrk != "")
						sWrk = "(" + sWrk + ") " + (ew_SameText(FldCond.Trim(), "OR") ? "OR" : "AND") + " (" + sWrk2 + ")";
					else
						sWrk = sWrk2;
				}
			} else {
				// Outside multi-value mode both values are first normalised for their data type;
				// ew_GetSearchSql then builds one clause from the values, operators and condition.
				FldVal = ConvertSearchValue(ref Fld, FldVal);
				FldVal2 = ConvertSearchValue(ref Fld, FldVal2);
				sWrk = ew_GetSearchSql(ref Fld, FldVal, FldOpr, FldCond, FldVal2, FldOpr2);
			}
			// The clause is wrapped and ANDed on: with Where "(A)" and clause B the result is "(A)
			// AND (B)"; with an empty Where it is just "(B)".
			if (sWrk != "") {
				if (Where != "") Where += " AND ";
				Where += "(" + sWrk + ")";
			}
		} // End BuildSearchSql

		// 
		//  Save search Parm
		// 
		public void SetSearchParm(cField Fld) {
			// The prefixes match the query-string names read by LoadSearchValues: x_ is the value,
			// z_ the operator, v_ the condition, y_ the second value and w_ the second operator.
			string FldParm = Fld.FldVar.Substring(2);
			QCCall.SetAdvancedSearch("x_" + FldParm, Fld.AdvancedSearch.SearchValue); // Save x_FldParm
			QCCall.SetAdvancedSearch("z_" + FldParm, Fld.AdvancedSearch.SearchOperator); // Save z_FldParm
			QCCall.SetAdvancedSearch("v_" + FldParm, Fld.AdvancedSearch.SearchCondition); // Save v_FldParm
			QCCall.SetAdvancedSearch("y_" + FldParm, Fld.AdvancedSearch.SearchValue2); // Save y_FldParm
			QCCall.SetAdvancedSearch("w_" + FldParm, Fld.AdvancedSearch.SearchOperator2); // Save w_FldParm
		} // End SetSearchParm

		// 
		//  Get search Parm
		// 
		public void GetSearchParm(cField Fld) {
			// The reverse of SetSearchParm. It refills all five search parts of the field from the
			// saved keys with the same prefixes.
			string FldParm = Fld.FldVar.Substring(2);
			Fld.AdvancedSearch.SearchValue = QCCall.GetAdvancedSearch("x_" + FldParm);
			Fld.AdvancedSearch.SearchOperator = QCCall.GetAdvancedSearch("z_" + FldParm);
			Fld.AdvancedSearch.SearchCondition = QCCall.GetAdvancedSearch("v_" + FldParm);
			Fld.AdvancedSearch.SearchValue2 = QCCall.GetAdvancedSearch("y_" + FldParm);
			Fld.AdvancedSearch.SearchOperator2 = QCCall.GetAdvancedSearch("w_" + FldParm);
		}

		// Convert search value
		public string ConvertSearchValue(ref cField Fld, string FldVal) {
			// A non-empty boolean search value becomes "1" only when it is exactly "1"; any other
			// text, such as "true", becomes "0". Empty values pass through unchanged.
			if (Fld.FldDataType == EW_DATATYPE_BOOLEAN) {
				if (ew_NotEmpty(FldVal)) FldVal = (FldVal == "1") ? "1" : "0";
			} else if (Fld.FldDataType == EW_DATATYPE_DATE) {
				// Dates are turned back from the field's display format, so the SQL gets the
				// stored form and not what the user typed.
				if (ew_NotEmpty(FldVal)) FldVal = ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
			}
			return FldVal;
		}

		// Reset Search Parms
		public void ResetSearchParms() {
			// Clears both the saved WHERE and the saved field values, so the next request starts
			// with no search.
			sSrchWhere = "";
			QCCall.SearchWhere = sSrchWhere;
			ResetAdvancedSearchParms();
		}

		// Reset advanced search parameters
		public void ResetAdvancedSearchParms() {
			// Only the saved values are cleared, plus the second values of the two date fields.
			// Saved operators and conditions keep their earlier content.
			QCCall.SetAdvancedSearch("x_QCCallCallcenter", "");
			QCCall.SetAdvancedSearch("x_QCCallCallType", "");
			QCCall.SetAdvancedSearch("x_QCCallResult", "");
			QCCall.SetAdvancedSearch("x_QCCallAgent", "");
			QCCall.SetAdvancedSearch("x_QCCallDate", "");
			QCCall.SetAdvancedSearch("y_QCCallDate", "");
			QCCall.SetAdvancedSearch("x_QCCallBookDate", "");
			QCCall.SetAdvancedSearch("y_QCCallBookDate", "");
			QCCall.SetAdvancedSearch("x_QCCallCampaign", "");
			QCCall.SetAdvancedSearch("x_QCCallCustomer", "");
		}

		// restore all search parameters
		public void RestoreSearchParms() {
			// Any x_ value, or a second date value (y_), in the query string marks a new search.
			// An operator (z_) on its own does not, so "?z_QCCallAgent=LIKE" still restores the
			// saved values.
			RestoreSearch = true;

			// QCCallCallcenter
			if (ew_Get("x_QCCallCallcenter") != "")
				RestoreSearch = false;

			// QCCallCallType
			if (ew_Get("x_QCCallCallType") != "")
				RestoreSearch = false;

			// QCCallResult
			if (ew_Get("x_QCCallResult") != "")
				RestoreSearch = false;

			// QCCallAgent
			if (ew_Get("x_QCCallAgent") != "")
				RestoreSearch = false;

			// QCCallDate
			if (ew_Get("x_QCCallDate") != "")
				RestoreSearch = false;
			if (ew_Get("y_QCCallDate") != "")
				RestoreSearch = false;

			// QCCallBookDate
			if (ew_Get("x_QCCallBookDate") != "")
				RestoreSearch = false;
			if (ew_Get("y_QCCallBookDate") != "")
				RestoreSearch = false;

			// QCCallCampaign
			if (ew_Get("x_QCCallCampaign") != "")
				RestoreSearch = false;

			// QCCallCustomer
			if (ew_Get("x_QCCallCustomer") != "")
				RestoreSearch = false;
			// Restoring overwrites the empty values LoadSearchValues just read, so
			// AdvancedSearchWhere rebuilds the saved search on this request.
			if (RestoreSearch) {

				// Restore advanced search values
				GetSearchParm(QCCall.QCCallCallcenter);
				GetSearchParm(QCCall.QCCallCallType);
				GetSearchParm(QCCall.QCCallResult);
				GetSearchParm(QCCall.QCCallAgent);
				GetSearchParm(QCCall.QCCallDate);
				GetSearchParm(QCCall.QCCallBookDate);
				GetSearchParm(QCCall.QCCallCampaign);
				GetSearchParm(QCCall.QCCallCustomer);
			}
		}

		// 
		// Set up sort parameters
		// 
		public void SetUpSortOrder() {

			// Check for "order" parameter
			if (ew_Get("order") != "") {
				// The order field and direction come straight from the query string. Each sortable
				// field is then passed to UpdateSort, so each one can update its sort state from
				// them.
				QCCall.CurrentOrder = ew_Get("order");
				QCCall.CurrentOrderType = ew_Get("ordertype");
				QCCall.UpdateSort(QCCall.QCCallCallcenter); // QCCallCallcenter
				QCCall.UpdateSort(QCCall.QCCallCallType); // QCCallCallType
				QCCall.UpdateSort(QCCall.QCCallResult); // QCCallResult
				QCCall.UpdateSort(QCCall.QCCallAgent); // QCCallAgent
				QCCall.UpdateSort(QCCall.QCCallDate); // QCCallDate
				QCCall.UpdateSort(QCCall.QCCallTime); // QCCallTime
				QCCall.UpdateSort(QCCall.QCCallBookDate); // QCCallBookDate
				QCCall.UpdateSort(QCCall.QCCallVoiceFile); // QCCallVoiceFile
				QCCall.UpdateSort(QCCall.QCCallVoiceFile2); // QCCallVoiceFile2
				QCCall.UpdateSort(QCCall.QCCallRemarks); // QCCallRemarks
				QCCall.UpdateSort(QCCall.QCCallAGAgent); // QCCallAGAgent
				QCCall.UpdateSort(QCCall.QCCallAGDate); // QCCallAGDate
				QCCall.UpdateSort(QCCall.QCCallProduct); // QCCallProduct
				QCCall.UpdateSort(QCCall.QCCallCampaign); // QCCallCampaign
				QCCall.UpdateSort(QCCall.QCCallCustomer); // QCCallCustomer
				QCCall.UpdateSort(QCCall.QCCallAdmin); // QCCallAdmin

				// Reset start position
				QCCall.StartRecordNumber = 1;
			}
		} // End SetUpSortOrder

		// 
		//  Load sort order parameters
		// 
		public void LoadSortOrder() {
			// A saved ORDER BY wins. Otherwise the table's default ORDER BY, if it has one, is
			// used and saved so later requests find it in Session.
			string sOrderBy = QCCall.SessionOrderBy; // Get ORDER BY from Session
			if (sOrderBy == "") {
				if (QCCall.SqlOrderBy != "") {
					sOrderBy = QCCall.SqlOrderBy;
					QCCall.SessionOrderBy = sOrderBy;
				}
			}
		}

		// 
		// Reset command
		// cmd=reset (Reset search parameters)
		// cmd=resetall (Reset search and master/detail parameters)
		// cmd=resetsort (Reset sort parameters)
		public void ResetCmd() {
			// Any non-empty "cmd" resets the page to record 1, even a value that matches none of
			// the three commands.
			if (ew_Get("cmd") != "") {
				string sCmd = ew_Get("cmd");

				// Reset search criteria
				if (ew_SameText(sCmd, "reset") || ew_SameText(sCmd, "resetall")) {
					ResetSearchParms();
				}

				// Reset master/detail keys
				if (ew_SameText(sCmd, "resetall")) {
					// Both the QCCall copies and this page's copies of the filters are cleared, so
					// Page_Main cannot use them again on this request.
					QCCall.CurrentMasterTable = ""; // Clear master table
					QCCall.MasterFilter = ""; // Clear master filter
					sDbMasterFilter = ""; // Clear master filter for page
					QCCall.DetailFilter = ""; // Clear detail filter
					sDbDetailFilter = ""; // Clear detail filter for page
					// Dropping the customer SessionValue releases the customer search field; in
					// the search row RenderRow forces the search value to that SessionValue while
					// it is set.
					QCCall.QCCallCustomer.SessionValue = "";
				}
				if (ew_SameText(sCmd, "resetsort")) {
					// With the saved ORDER BY emptied, LoadSortOrder puts the table default back
					// later in this same request.
					string sOrderBy = "";
					QCCall.SessionOrderBy = sOrderBy;
					QCCall.QCCallCallcenter.Sort = "";
					QCCall.QCCallCallType.Sort = "";
					QCCall.QCCallResult.Sort = "";
					QCCall.QCCallAgent.Sort = "";
					QCCall.QCCallDate.Sort = "";
					QCCall.QCCallTime.Sort = "";
					QCCall.QCCallBookDate.Sort = "";
					QCCall.QCCallVoiceFile.Sort = "";
					QCCall.QCCallVoiceFile2.Sort = "";
					QCCall.QCCallRemarks.Sort = "";
					QCCall.QCCallAGAgent.Sort = "";
					QCCall.QCCallAGDate.Sort = "";
					QCCall.QCCallProduct.Sort = "";
					QCCall.QCCallCampaign.Sort = "";
					QCCall.QCCallCustomer.Sort = "";
					QCCall.QCCallAdmin.Sort = "";
				}

				// Reset start position
				lStartRec = 1;
				QCCall.StartRecordNumber = lStartRec;
			}
		} // End ResetCmd

		// 
		//  Set up List Options
		// 
		public void SetupListOptions() {

			// Call ListOptions_Load event
			ListOptions_Load();
			// Row options are hidden for export output and for grid add or grid edit, where they
			// would not apply.
			if (QCCall.Export != "" ||
				QCCall.CurrentAction == "gridadd" ||
				QCCall.CurrentAction == "gridedit") { // Hide list options
				ListOptions.HideAllOptions();
			}
		}

		// 
		//  Render list options
		// 
		public void RenderListOptions() {
			// Defaults are loaded before the RenderListOptionsExt hook and the Rendered event, so
			// both see the default options.
			ListOptions.LoadDefault();
			RenderListOptionsExt();

			// Call ListOptions_Rendered event
			ListOptions_Rendered();
		}
		public void RenderListOptionsExt() {
		}

		// 
		//  Set up starting record parameters
		// 
		public void SetUpStartRec() {
			// This needs lTotalRecs, so it must run after LoadRecordset. A "start" parameter wins
			// over "pageno".
			if (lDisplayRecs == 0)
				return;
			if (IsPageRequest()) { // Validate request
				if (ew_Get("start") != "" && Information.IsNumeric(ew_Get("start"))) { // Check for a START parameter
					lStartRec = ew_ConvertToInt(ew_Get("start"));
					QCCall.StartRecordNumber = lStartRec;
				} else if (ew_Get("pageno") != "" && Information.IsNumeric(ew_Get("pageno"))) { // Check for a PAGENO parameter
					int pageno = ew_ConvertToInt(ew_Get("pageno"));
					// For example, 20 per page, 45 records and pageno=5 give 81. That is past the
					// last page start ((45-1)/20)*20+1 = 41, so it is clamped to 41. A pageno of 0
					// gives -19, which becomes 1.
					lStartRec = (pageno - 1) * lDisplayRecs + 1;
					if (lStartRec <= 0) {
						lStartRec = 1;
					} else if (lStartRec >= (((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1)) {
						lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
					}
					QCCall.StartRecordNumber = lStartRec;
				}
			} // End Page Request
			// The saved value is reread, so the checks below apply wherever the start record came
			// from.
			lStartRec = QCCall.StartRecordNumber;
			if (lStartRec <= 0) {
				lStartRec = 1; // Reset start record counter
				QCCall.StartRecordNumber = lStartRec;
			} else if (lStartRec > lTotalRecs) {
				// A start past the end moves to the first record of the last page: with 20 per
				// page and 45 records, start 60 becomes 41.
				lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to last page first record
				QCCall.StartRecordNumber = lStartRec;
			} else if (((lStartRec - 1) % lDisplayRecs) != 0) {
				// A start that falls inside a page is moved back to that page's first record: with
				// 20 per page, start 37 gives (36/20)*20+1 = 21.
				lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to page boundary
				QCCall.StartRecordNumber = lStartRec;
			}
		} // End SetUpStartRec

		// 
		// Load default values
		// 
		public void LoadDefaultValues() {
		}

		// 
		// Load search values for validation
		// 
		public void LoadSearchValues() {

			// Load search values
			// QCCallCallcenter

			QCCall.QCCallCallcenter.AdvancedSearch.SearchValue = ew_Get("x_QCCallCallcenter");
			// Most fields take only a value and an operator. The two date fields also take a
			// condition, a second value and a second operator, which allows range searches.
			QCCall.QCCallCallcenter.AdvancedSearch.SearchOperator = ew_Get("z_QCCallCallcenter");

			// QCCallCallType
			QCCall.QCCallCallType.AdvancedSearch.SearchValue = ew_Get("x_QCCallCallType");
			QCCall.QCCallCallType.AdvancedSearch.SearchOperator = ew_Get("z_QCCallCallType");

			// QCCallResult
			QCCall.QCCallResult.AdvancedSearch.SearchValue = ew_Get("x_QCCallResult");
			QCCall.QCCallResult.AdvancedSearch.SearchOperator = ew_Get("z_QCCallResult");

			// QCCallAgent
			QCCall.QCCallAgent.AdvancedSearch.SearchValue = ew_Get("x_QCCallAgent");
			QCCall.QCCallAgent.AdvancedSearch.SearchOperator = ew_Get("z_QCCallAgent");

			// QCCallDate
			QCCall.QCCallDate.AdvancedSearch.SearchValue = ew_Get("x_QCCallDate");
			QCCall.QCCallDate.AdvancedSearch.SearchOperator = ew_Get("z_QCCallDate");
			QCCall.QCCallDate.AdvancedSearch.SearchCondition = ew_Get("v_QCCallDate");
			QCCall.QCCallDate.AdvancedSearch.SearchValue2 = ew_Get("y_QCCallDate");
			QCCall.QCCallDate.AdvancedSearch.SearchOperator2 = ew_Get("w_QCCallDate");

			// QCCallBookDate
			QCCall.QCCallBookDate.AdvancedSearch.SearchValue = ew_Get("x_QCCallBookDate");
			QCCall.QCCallBookDate.AdvancedSearch.SearchOperator = ew_Get("z_QCCallBookDate");
			QCCall.QCCallBookDate.AdvancedSearch.SearchCondition = ew_Get("v_QCCallBookDate");
			QCCall.QCCallBookDate.AdvancedSearch.SearchValue2 = ew_Get("y_QCCallBookDate");
			QCCall.QCCallBookDate.AdvancedSearch.SearchOperator2 = ew_Get("w_QCCallBookDate");

			// QCCallCampaign
			QCCall.QCCallCampaign.AdvancedSearch.SearchValue = ew_Get("x_QCCallCampaign");
			QCCall.QCCallCampaign.AdvancedSearch.SearchOperator = ew_Get("z_QCCallCampaign");

			// QCCallCustomer
			QCCall.QCCallCustomer.AdvancedSearch.SearchValue = ew_Get("x_QCCallCustomer");
			QCCall.QCCallCustomer.AdvancedSearch.SearchOperator = ew_Get("z_QCCallCustomer");
		}

		// 
		//  Load recordset
		// 
		public OdbcDataReader LoadRecordset() {

			// Call Recordset Selecting event
			QCCall.Recordset_Selecting(ref QCCall.CurrentFilter);

			// Load List page SQL
			string sSql = QCCall.ListSQL;

			// Load recordset
			lTotalRecs = -1;
			try {
				string sCountSql = QCCall.SelectCountSQL;
				// The count query runs first. Any exception is swallowed and leaves lTotalRecs at
				// -1, which triggers the fallback below.
				lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sCountSql));
			} catch {
			}
			OdbcDataReader dr = Conn.GetDataReader(sSql);
			// The fallback counts rows by reading the whole result and then opens a new reader,
			// because a data reader only moves forward. For example, 37 rows set lTotalRecs to 37
			// and return a fresh reader on row 1.
			if (lTotalRecs < 0 && dr != null && dr.HasRows) {
				lTotalRecs = 0;
				while (dr.Read())
					lTotalRecs += 1;
				dr.Close();
				dr = Conn.GetDataReader(sSql);
			}

			// Call Recordset Selected event
			QCCall.Recordset_Selected(dr);
			return dr;
		}

		// 
		//  Load row based on key values
		// 
		public bool LoadRow() {
			// The Row_Selecting event may change the key filter. It is stored as CurrentFilter
			// before QCCall.SQL is read, so the query uses it.
			OdbcDataReader dr = null;

			// Call Row Selecting event
			string sFilter = QCCall.KeyFilter;
			QCCall.Row_Selecting(ref sFilter);
			QCCall.CurrentFilter = sFilter;
			string sSql = QCCall.SQL;
			try {
				dr = Conn.GetTempDataReader(sSql);
				// A missing row or any exception returns false. The finally block closes the temp
				// reader on every path, including the early return.
				if (!dr.Read())
					return false;

				// Load row values
				LoadRowValues(ref dr);

				// Call Row Selected event
				QCCall.Row_Selected(dr);
				return true;
			} catch {
				return false;
			} finally {
				Conn.CloseTempDataReader();
			}
		}

		// 
		// Load row values from recordset
		// 
		public void LoadRowValues(ref OdbcDataReader RsRow) {
			// Values are copied by column name. The two voice-file columns go into their Upload
			// holders, which RenderRow reads for links and file names. A missing column makes the
			// reader indexer throw.
			QCCall.QCCallID.DbValue = RsRow["QCCallID"];
			QCCall.QCCallCallcenter.DbValue = RsRow["QCCallCallcenter"];
			QCCall.QCCallCallType.DbValue = RsRow["QCCallCallType"];
			QCCall.QCCallResult.DbValue = RsRow["QCCallResult"];
			QCCall.QCCallAgent.DbValue = RsRow["QCCallAgent"];
			QCCall.QCCallDate.DbValue = RsRow["QCCallDate"];
			QCCall.QCCallTime.DbValue = RsRow["QCCallTime"];
			QCCall.QCCallBookDate.DbValue = RsRow["QCCallBookDate"];
			QCCall.QCCallVoiceFile.Upload.DbValue = RsRow["QCCallVoiceFile"];
			QCCall.QCCallVoiceFile2.Upload.DbValue = RsRow["QCCallVoiceFile2"];
			QCCall.QCCallRemarks.DbValue = RsRow["QCCallRemarks"];
			QCCall.QCCallAGAgent.DbValue = RsRow["QCCallAGAgent"];
			QCCall.QCCallAGDate.DbValue = RsRow["QCCallAGDate"];
			QCCall.QCCallProduct.DbValue = RsRow["QCCallProduct"];
			QCCall.QCCallCampaign.DbValue = RsRow["QCCallCampaign"];
			QCCall.QCCallCustomer.DbValue = RsRow["QCCallCustomer"];
			QCCall.QCCallAdmin.DbValue = RsRow["QCCallAdmin"];
		}

		// 
		// Render row values based on field settings
		// 
		public void RenderRow() {
			// Per-row action URLs are taken from the current QCCall values, so RenderRow must run
			// after the row values are loaded.
			ViewUrl = QCCall.ViewUrl;
			EditUrl = QCCall.EditUrl;
			InlineEditUrl = QCCall.InlineEditUrl;
			CopyUrl = QCCall.CopyUrl;
			InlineCopyUrl = QCCall.InlineCopyUrl;
			DeleteUrl = QCCall.DeleteUrl;

			// Call Row Rendering event
			QCCall.Row_Rendering();

			//
			// Render view codes
			// QCCallCallcenter

			QCCall.QCCallCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallCallcenter.CellCssClass = "";
			QCCall.QCCallCallcenter.CellAttrs.Clear(); QCCall.QCCallCallcenter.ViewAttrs.Clear(); QCCall.QCCallCallcenter.EditAttrs.Clear();

			// QCCallCallType
			QCCall.QCCallCallType.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallCallType.CellCssClass = "";
			QCCall.QCCallCallType.CellAttrs.Clear(); QCCall.QCCallCallType.ViewAttrs.Clear(); QCCall.QCCallCallType.EditAttrs.Clear();

			// QCCallResult
			QCCall.QCCallResult.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallResult.CellCssClass = "";
			QCCall.QCCallResult.CellAttrs.Clear(); QCCall.QCCallResult.ViewAttrs.Clear(); QCCall.QCCallResult.EditAttrs.Clear();

			// QCCallAgent
			QCCall.QCCallAgent.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallAgent.CellCssClass = "";
			QCCall.QCCallAgent.CellAttrs.Clear(); QCCall.QCCallAgent.ViewAttrs.Clear(); QCCall.QCCallAgent.EditAttrs.Clear();

			// QCCallDate
			QCCall.QCCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallDate.CellCssClass = "";
			QCCall.QCCallDate.CellAttrs.Clear(); QCCall.QCCallDate.ViewAttrs.Clear(); QCCall.QCCallDate.EditAttrs.Clear();

			// QCCallTime
			QCCall.QCCallTime.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallTime.CellCssClass = "";
			QCCall.QCCallTime.CellAttrs.Clear(); QCCall.QCCallTime.ViewAttrs.Clear(); QCCall.QCCallTime.EditAttrs.Clear();

			// QCCallBookDate
			QCCall.QCCallBookDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallBookDate.CellCssClass = "";
			QCCall.QCCallBookDate.CellAttrs.Clear(); QCCall.QCCallBookDate.ViewAttrs.Clear(); QCCall.QCCallBookDate.EditAttrs.Clear();

			// QCCallVoiceFile
			QCCall.QCCallVoiceFile.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallVoiceFile.CellCssClass = "";
			QCCall.QCCallVoiceFile.CellAttrs.Clear(); QCCall.QCCallVoiceFile.ViewAttrs.Clear(); QCCall.QCCallVoiceFile.EditAttrs.Clear();

			// QCCallVoiceFile2
			QCCall.QCCallVoiceFile2.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallVoiceFile2.CellCssClass = "";
			QCCall.QCCallVoiceFile2.CellAttrs.Clear(); QCCall.QCCallVoiceFile2.ViewAttrs.Clear(); QCCall.QCCallVoiceFile2.EditAttrs.Clear();

			// QCCallRemarks
			QCCall.QCCallRemarks.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallRemarks.CellCssClass = "";
			QCCall.QCCallRemarks.CellAttrs.Clear(); QCCall.QCCallRemarks.ViewAttrs.Clear(); QCCall.QCCallRemarks.EditAttrs.Clear();

			// QCCallAGAgent
			QCCall.QCCallAGAgent.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallAGAgent.CellCssClass = "";
			QCCall.QCCallAGAgent.CellAttrs.Clear(); QCCall.QCCallAGAgent.ViewAttrs.Clear(); QCCall.QCCallAGAgent.EditAttrs.Clear();

			// QCCallAGDate
			QCCall.QCCallAGDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallAGDate.CellCssClass = "";
			QCCall.QCCallAGDate.CellAttrs.Clear(); QCCall.QCCallAGDate.ViewAttrs.Clear(); QCCall.QCCallAGDate.EditAttrs.Clear();

			// QCCallProduct
			QCCall.QCCallProduct.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallProduct.CellCssClass = "";
			QCCall.QCCallProduct.CellAttrs.Clear(); QCCall.QCCallProduct.ViewAttrs.Clear(); QCCall.QCCallProduct.EditAttrs.Clear();

			// QCCallCampaign
			QCCall.QCCallCampaign.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallCampaign.CellCssClass = "";
			QCCall.QCCallCampaign.CellAttrs.Clear(); QCCall.QCCallCampaign.ViewAttrs.Clear(); QCCall.QCCallCampaign.EditAttrs.Clear();

			// QCCallCustomer
			QCCall.QCCallCustomer.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallCustomer.CellCssClass = "";
			QCCall.QCCallCustomer.CellAttrs.Clear(); QCCall.QCCallCustomer.ViewAttrs.Clear(); QCCall.QCCallCustomer.EditAttrs.Clear();

			// QCCallAdmin
			QCCall.QCCallAdmin.CellCssStyle = "width: 100px; white-space: nowrap;";
			QCCall.QCCallAdmin.CellCssClass = "";
			QCCall.QCCallAdmin.CellAttrs.Clear(); QCCall.QCCallAdmin.ViewAttrs.Clear(); QCCall.QCCallAdmin.EditAttrs.Clear();

			// Cssclass, View
			if (QCCall.RowType == EW_ROWTYPE_VIEW) {

				// QCCallCallcenter
				if (ew_NotEmpty(QCCall.QCCallCallcenter.CurrentValue)) {
					sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(QCCall.QCCallCallcenter.CurrentValue);
					sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
					sWhereWrk = "";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "")
						sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [CallcentersName] Asc";
					// Each lookup opens a temp reader and closes it before the next lookup opens
					// another.
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						QCCall.QCCallCallcenter.ViewValue = drWrk["CallcentersName"];
					} else {
						QCCall.QCCallCallcenter.ViewValue = QCCall.QCCallCallcenter.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					QCCall.QCCallCallcenter.ViewValue = System.DBNull.Value;
				}
				QCCall.QCCallCallcenter.ViewValue = System.Convert.ToString(QCCall.QCCallCallcenter.ViewValue).ToUpper();
				QCCall.QCCallCallcenter.CssStyle = "";
				QCCall.QCCallCallcenter.CssClass = "";
				QCCall.QCCallCallcenter.ViewCustomAttributes = "";

				// QCCallCallType
				if (ew_NotEmpty(QCCall.QCCallCallType.CurrentValue)) {
					sFilterWrk = "[CallTypesID] = " + ew_AdjustSql(QCCall.QCCallCallType.CurrentValue);
					sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
					sWhereWrk = "";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "")
						sSqlWrk += " WHERE " + sWhereWrk;
					// Call types are looked up by ID and ordered by ID; only the first row read is
					// used.
					sSqlWrk += " ORDER BY [CallTypesID] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						QCCall.QCCallCallType.ViewValue = drWrk["CallTypesType"];
					} else {
						QCCall.QCCallCallType.ViewValue = QCCall.QCCallCallType.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					QCCall.QCCallCallType.ViewValue = System.DBNull.Value;
				}
				QCCall.QCCallCallType.ViewValue = System.Convert.ToString(QCCall.QCCallCallType.ViewValue).ToUpper();
				QCCall.QCCallCallType.CssStyle = "";
				QCCall.QCCallCallType.CssClass = "";
				QCCall.QCCallCallType.ViewCustomAttributes = "";

				// QCCallResult
				if (!Convert.IsDBNull(QCCall.QCCallResult.CurrentValue)) {
					// Codes 1 to 5 become image tags; any other value is shown raw. The HTML is
					// not upper-cased like the lookup fields, which keeps the tag intact.
					switch (Convert.ToString(QCCall.QCCallResult.CurrentValue)) {
						case "1": // QC-OK
							QCCall.QCCallResult.ViewValue = "<img src=\"images/QC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
							break;
						case "2": // QC-NE
							QCCall.QCCallResult.ViewValue = "<img src=\"images/QC-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-NE\">";
							break;
						case "3": // QC-ST
							QCCall.QCCallResult.ViewValue = "<img src=\"images/QC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
							break;
						case "4": // QC-WV
							QCCall.QCCallResult.ViewValue = "<img src=\"images/QC-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-WV\">";
							break;
						case "5": // QC-EV
							QCCall.QCCallResult.ViewValue = "<img src=\"images/QC-EV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-EV\">";
							break;
						default:
							QCCall.QCCallResult.ViewValue = QCCall.QCCallResult.CurrentValue;
							break;
					}
				} else {
					QCCall.QCCallResult.ViewValue = System.DBNull.Value;
				}
				QCCall.QCCallResult.CssStyle = "font-weight:bold;text-align:center;";
				QCCall.QCCallResult.CssClass = "";
				QCCall.QCCallResult.ViewCustomAttributes = "";

				// QCCallAgent
				if (ew_NotEmpty(QCCall.QCCallAgent.CurrentValue)) {
					sFilterWrk = "[AdminsID] = " + ew_AdjustSql(QCCall.QCCallAgent.CurrentValue);
					sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
					sWhereWrk = "";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					// The name is found only for an active user of one of the two listed levels.
					// An ID outside that set falls back to showing the raw ID.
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
						QCCall.QCCallAgent.ViewValue = drWrk["AdminsName"];
						// A match shows name, separator and nickname in one upper-cased string.
						QCCall.QCCallAgent.ViewValue += ew_ValueSeparator(0) + drWrk["AdminsNickname"];
					} else {
						QCCall.QCCallAgent.ViewValue = QCCall.QCCallAgent.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					QCCall.QCCallAgent.ViewValue = System.DBNull.Value;
				}
				QCCall.QCCallAgent.ViewValue = System.Convert.ToString(QCCall.QCCallAgent.ViewValue).ToUpper();
				QCCall.QCCallAgent.CssStyle = "";
				QCCall.QCCallAgent.CssClass = "";
				QCCall.QCCallAgent.ViewCustomAttributes = "";

				// QCCallDate
				QCCall.QCCallDate.ViewValue = QCCall.QCCallDate.CurrentValue;
				QCCall.QCCallDate.ViewValue = ew_FormatDateTime(QCCall.QCCallDate.ViewValue, 7);
				QCCall.QCCallDate.CssStyle = "";
				QCCall.QCCallDate.CssClass = "";
				QCCall.QCCallDate.ViewCustomAttributes = "";

				// QCCallTime
				QCCall.QCCallTime.ViewValue = QCCall.QCCallTime.CurrentValue;
				QCCall.QCCallTime.ViewValue = ew_FormatTime(QCCall.QCCallTime.ViewValue, 3);
				QCCall.QCCallTime.CssStyle = "";
				QCCall.QCCallTime.CssClass = "";
				QCCall.QCCallTime.ViewCustomAttributes = "";

				// QCCallBookDate
				QCCall.QCCallBookDate.ViewValue = QCCall.QCCallBookDate.CurrentValue;
				QCCall.QCCallBookDate.ViewValue = ew_FormatDateTime(QCCall.QCCallBookDate.ViewValue, 7);
				QCCall.QCCallBookDate.CssStyle = "";
				QCCall.QCCallBookDate.CssClass = "";
				QCCall.QCCallBookDate.ViewCustomAttributes = "";

				// QCCallVoiceFile
				if (!Convert.IsDBNull(QCCall.QCCallVoiceFile.Upload.DbValue)) {
					QCCall.QCCallVoiceFile.ViewValue = QCCall.QCCallVoiceFile.Upload.DbValue;
				} else {
					QCCall.QCCallVoiceFile.ViewValue = "";
				}
				QCCall.QCCallVoiceFile.ViewValue = System.Convert.ToString(QCCall.QCCallVoiceFile.ViewValue).ToLower();
				QCCall.QCCallVoiceFile.CssStyle = "";
				QCCall.QCCallVoiceFile.CssClass = "";
				QCCall.QCCallVoiceFile.ViewCustomAttributes = "";

				// QCCallVoiceFile2
				if (!Convert.IsDBNull(QCCall.QCCallVoiceFile2.Upload.DbValue)) {
					QCCall.QCCallVoiceFile2.ViewValue = QCCall.QCCallVoiceFile2.Upload.DbValue;
				} else {
					QCCall.QCCallVoiceFile2.ViewValue = "";
				}
				QCCall.QCCallVoiceFile2.ViewValue = System.Convert.ToString(QCCall.QCCallVoiceFile2.ViewValue).ToLower();
				QCCall.QCCallVoiceFile2.CssStyle = "";
				QCCall.QCCallVoiceFile2.CssClass = "";
				QCCall.QCCallVoiceFile2.ViewCustomAttributes = "";

				// QCCallRemarks
				QCCall.QCCallRemarks.ViewValue = QCCall.QCCallRemarks.CurrentValue;
				// Remarks are only trimmed, not case-changed.
				QCCall.QCCallRemarks.ViewValue = System.Convert.ToString(QCCall.QCCallRemarks.ViewValue).Trim();
				QCCall.QCCallRemarks.CssStyle = "";
				QCCall.QCCallRemarks.CssClass = "";
				QCCall.QCCallRemarks.ViewCustomAttributes = "";

				// QCCallAGAgent
				if (ew_NotEmpty(QCCall.QCCallAGAgent.CurrentValue)) {
					sFilterWrk = "[AdminsID] = " + ew_AdjustSql(QCCall.QCCallAGAgent.CurrentValue);
					sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
					sWhereWrk = "";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					// Same lookup as the agent field, but with a different level condition and no
					// active-flag test.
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
						QCCall.QCCallAGAgent.ViewValue = drWrk["AdminsName"];
						QCCall.QCCallAGAgent.ViewValue += ew_ValueSeparator(0) + drWrk["AdminsNickname"];
					} else {
						QCCall.QCCallAGAgent.ViewValue = QCCall.QCCallAGAgent.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					QCCall.QCCallAGAgent.ViewValue = System.DBNull.Value;
				}
				QCCall.QCCallAGAgent.ViewValue = System.Convert.ToString(QCCall.QCCallAGAgent.ViewValue).ToUpper();
				QCCall.QCCallAGAgent.CssStyle = "";
				QCCall.QCCallAGAgent.CssClass = "";
				QCCall.QCCallAGAgent.ViewCustomAttributes = "";

				// QCCallAGDate
				QCCall.QCCallAGDate.ViewValue = QCCall.QCCallAGDate.CurrentValue;
				QCCall.QCCallAGDate.ViewValue = ew_FormatDateTime(QCCall.QCCallAGDate.ViewValue, 7);
				QCCall.QCCallAGDate.CssStyle = "";
				QCCall.QCCallAGDate.CssClass = "";
				QCCall.QCCallAGDate.ViewCustomAttributes = "";

				// QCCallProduct
				if (ew_NotEmpty(QCCall.QCCallProduct.CurrentValue)) {
					// The field holds a comma-separated ID list. "3, 7" becomes "[ProductsID] = 3
					// OR [ProductsID] = 7" after each part is trimmed and escaped.
					arwrk = Convert.ToString(QCCall.QCCallProduct.CurrentValue).Split(',');
					sFilterWrk = "";
					foreach (string sVal in arwrk) {
						if (sFilterWrk != "") sFilterWrk += " OR ";
						sFilterWrk += "[ProductsID]" + " = " + ew_AdjustSql(sVal.Trim());
					}
					sSqlWrk = "SELECT [ProductsName], [ProductsPrice] FROM [Products]";
					sWhereWrk = "";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					// The four patterns match the call's callcenter anywhere in the comma list in
					// ProductsCallcenters. For callcenter 4 they match ",4," in the middle, a
					// trailing ",4", a leading "4," or exactly "4". A value such as "14" matches
					// none of them.
					sWhereWrk += "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(QCCall.QCCallCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(QCCall.QCCallCallcenter.CurrentValue) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(QCCall.QCCallCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(QCCall.QCCallCallcenter.CurrentValue) + "')";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "")
						sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [ProductsName] Asc";
					// Each matching product adds name, separator and price, with an option
					// separator between entries. If none match, the result is "", not the raw IDs.
					RsWrk = Conn.GetRows(sSqlWrk);
					QCCall.QCCallProduct.ViewValue = "";
					for (int ari = 0; ari < RsWrk.Count; ari++) {
						odwrk = (OrderedDictionary)RsWrk[ari];
						QCCall.QCCallProduct.ViewValue += Convert.ToString(odwrk["ProductsName"]);
						QCCall.QCCallProduct.ViewValue += ew_ValueSeparator(ari) + odwrk["ProductsPrice"];
						if (ari < RsWrk.Count-1) QCCall.QCCallProduct.ViewValue += ew_ViewOptionSeparator(ari);
					}
				} else {
					QCCall.QCCallProduct.ViewValue = System.DBNull.Value;
				}
				QCCall.QCCallProduct.ViewValue = System.Convert.ToString(QCCall.QCCallProduct.ViewValue).ToUpper();
				QCCall.QCCallProduct.CssStyle = "";
				QCCall.QCCallProduct.CssClass = "";
				QCCall.QCCallProduct.ViewCustomAttributes = "";

				// QCCallCampaign
				if (ew_NotEmpty(QCCall.QCCallCampaign.CurrentValue)) {
					sFilterWrk = "[CampaignsID] = " + ew_AdjustSql(QCCall.QCCallCampaign.CurrentValue);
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
						QCCall.QCCallCampaign.ViewValue = drWrk["CampaignsName"];
					} else {
						QCCall.QCCallCampaign.ViewValue = QCCall.QCCallCampaign.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					QCCall.QCCallCampaign.ViewValue = System.DBNull.Value;
				}
				QCCall.QCCallCampaign.ViewValue = System.Convert.ToString(QCCall.QCCallCampaign.ViewValue).Trim();
				QCCall.QCCallCampaign.CssStyle = "";
				QCCall.QCCallCampaign.CssClass = "";
				QCCall.QCCallCampaign.ViewCustomAttributes = "";

				// QCCallCustomer
				QCCall.QCCallCustomer.ViewValue = QCCall.QCCallCustomer.CurrentValue;
				QCCall.QCCallCustomer.CssStyle = "font-weight:bold;";
				QCCall.QCCallCustomer.CssClass = "";
				QCCall.QCCallCustomer.ViewCustomAttributes = "";

				// QCCallAdmin
				if (ew_NotEmpty(QCCall.QCCallAdmin.CurrentValue)) {
					sFilterWrk = "[AdminsID] = " + ew_AdjustSql(QCCall.QCCallAdmin.CurrentValue);
					sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
					sWhereWrk = "";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					// The admin name is found only for IDs meeting this condition; otherwise the
					// raw ID is shown, upper-cased.
					sWhereWrk += "([AdminsLevel] = 1 OR [AdminsID] = 1)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "")
						sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						QCCall.QCCallAdmin.ViewValue = drWrk["AdminsName"];
					} else {
						QCCall.QCCallAdmin.ViewValue = QCCall.QCCallAdmin.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					QCCall.QCCallAdmin.ViewValue = System.DBNull.Value;
				}
				QCCall.QCCallAdmin.ViewValue = System.Convert.ToString(QCCall.QCCallAdmin.ViewValue).ToUpper();
				QCCall.QCCallAdmin.CssStyle = "";
				QCCall.QCCallAdmin.CssClass = "";
				QCCall.QCCallAdmin.ViewCustomAttributes = "";

				// QCCallCallcenter
				QCCall.QCCallCallcenter.HrefValue = "";
				QCCall.QCCallCallcenter.TooltipValue = "";

				// QCCallCallType
				QCCall.QCCallCallType.HrefValue = "";
				QCCall.QCCallCallType.TooltipValue = "";

				// QCCallResult
				QCCall.QCCallResult.HrefValue = "";
				QCCall.QCCallResult.TooltipValue = "";

				// QCCallAgent
				QCCall.QCCallAgent.HrefValue = "";
				QCCall.QCCallAgent.TooltipValue = "";

				// QCCallDate
				QCCall.QCCallDate.HrefValue = "";
				QCCall.QCCallDate.TooltipValue = "";

				// QCCallTime
				QCCall.QCCallTime.HrefValue = "";
				QCCall.QCCallTime.TooltipValue = "";

				// QCCallBookDate
				QCCall.QCCallBookDate.HrefValue = "";
				QCCall.QCCallBookDate.TooltipValue = "";

				// QCCallVoiceFile
				if (!Convert.IsDBNull(QCCall.QCCallVoiceFile.Upload.DbValue)) {
					// The link is the upload folder plus the lower-cased file name, or the current
					// value when the name is empty. For exports ew_ConvertFullUrl makes it a full
					// URL.
					QCCall.QCCallVoiceFile.HrefValue = ew_UploadPathEx(false, QCCall.QCCallVoiceFile.UploadPath) + ((ew_NotEmpty(QCCall.QCCallVoiceFile.ViewValue)) ? Convert.ToString(QCCall.QCCallVoiceFile.ViewValue) : Convert.ToString(QCCall.QCCallVoiceFile.CurrentValue));
					if (QCCall.Export != "")
						QCCall.QCCallVoiceFile.HrefValue = ew_ConvertFullUrl(Convert.ToString(QCCall.QCCallVoiceFile.HrefValue));
				} else {
					QCCall.QCCallVoiceFile.HrefValue = "";
				}
				QCCall.QCCallVoiceFile.TooltipValue = "";

				// QCCallVoiceFile2
				if (!Convert.IsDBNull(QCCall.QCCallVoiceFile2.Upload.DbValue)) {
					QCCall.QCCallVoiceFile2.HrefValue = ew_UploadPathEx(false, QCCall.QCCallVoiceFile2.UploadPath) + ((ew_NotEmpty(QCCall.QCCallVoiceFile2.ViewValue)) ? Convert.ToString(QCCall.QCCallVoiceFile2.ViewValue) : Convert.ToString(QCCall.QCCallVoiceFile2.CurrentValue));
					if (QCCall.Export != "")
						QCCall.QCCallVoiceFile2.HrefValue = ew_ConvertFullUrl(Convert.ToString(QCCall.QCCallVoiceFile2.HrefValue));
				} else {
					QCCall.QCCallVoiceFile2.HrefValue = "";
				}
				QCCall.QCCallVoiceFile2.TooltipValue = "";

				// QCCallRemarks
				QCCall.QCCallRemarks.HrefValue = "";
				QCCall.QCCallRemarks.TooltipValue = "";

				// QCCallAGAgent
				QCCall.QCCallAGAgent.HrefValue = "";
				QCCall.QCCallAGAgent.TooltipValue = "";

				// QCCallAGDate
				QCCall.QCCallAGDate.HrefValue = "";
				QCCall.QCCallAGDate.TooltipValue = "";

				// QCCallProduct
				QCCall.QCCallProduct.HrefValue = "";
				QCCall.QCCallProduct.TooltipValue = "";

				// QCCallCampaign
				QCCall.QCCallCampaign.HrefValue = "";
				QCCall.QCCallCampaign.TooltipValue = "";

				// QCCallCustomer
				if (!Convert.IsDBNull(QCCall.QCCallCustomer.CurrentValue)) {
					// The customer value itself becomes the link target. For exports it is turned
					// into a full URL as well.
					QCCall.QCCallCustomer.HrefValue = (ew_NotEmpty(QCCall.QCCallCustomer.ViewValue)) ? Convert.ToString(QCCall.QCCallCustomer.ViewValue) : Convert.ToString(QCCall.QCCallCustomer.CurrentValue); // Add prefix/suffix
					if (QCCall.Export != "")
						QCCall.QCCallCustomer.HrefValue = ew_ConvertFullUrl(Convert.ToString(QCCall.QCCallCustomer.HrefValue));
				} else {
					QCCall.QCCallCustomer.HrefValue = "";
				}
				QCCall.QCCallCustomer.TooltipValue = "";

				// QCCallAdmin
				QCCall.QCCallAdmin.HrefValue = "";
				QCCall.QCCallAdmin.TooltipValue = "";

			} else if (QCCall.RowType == EW_ROWTYPE_SEARCH) { // Search row

				// QCCallCallcenter
				QCCall.QCCallCallcenter.EditCustomAttributes = "";
				sFilterWrk = "";
				// Only callcenters with an ID above 1 are listed. A user at level "8" gets no
				// WHERE at all, which also drops that ID condition; other users get the user-ID
				// filter added.
				sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
				sWhereWrk = "([CallcentersID] > 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				sWhereWrk = ew_SameStr(CurrentUserLevel(), "8") ? "" : Callcenters.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "")
					sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				// A blank "PleaseSelect" entry is put first, with key "0" for the value and "1"
				// for the text, so the list starts with no selection.
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary)alwrk[0])["0"] = "";
				((OrderedDictionary)alwrk[0])["1"] = Language.Phrase("PleaseSelect");
				QCCall.QCCallCallcenter.EditValue = alwrk;

				// QCCallCallType
				QCCall.QCCallCallType.EditCustomAttributes = "";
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
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary)alwrk[0])["0"] = "";
				((OrderedDictionary)alwrk[0])["1"] = Language.Phrase("PleaseSelect");
				QCCall.QCCallCallType.EditValue = alwrk;

				// QCCallResult
				QCCall.QCCallResult.EditCustomAttributes = "";
				// The result options are built in code. Their values 1 to 5 match the codes the
				// view branch turns into images.
				alwrk = new ArrayList();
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
				QCCall.QCCallResult.EditValue = alwrk;

				// QCCallAgent
				QCCall.QCCallAgent.EditCustomAttributes = "";
				sFilterWrk = "";
				// This list has four columns, so the blank entry below fills keys "0" to "3" to
				// match.
				sSqlWrk = "SELECT [AdminsID], [AdminsName], [AdminsNickname], [AdminsCallcenter] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(([AdminsLevel] = 8 OR [AdminsLevel] = 3) AND [AdminsActive] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				// The user-ID filter is added after the level and active condition, so both apply.
				sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "")
					sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary)alwrk[0])["0"] = "";
				((OrderedDictionary)alwrk[0])["1"] = Language.Phrase("PleaseSelect");
				((OrderedDictionary)alwrk[0])["2"] = "";
				((OrderedDictionary)alwrk[0])["3"] = "";
				QCCall.QCCallAgent.EditValue = alwrk;

				// QCCallDate
				QCCall.QCCallDate.EditCustomAttributes = "";
				// Date fields have two inputs for a range. Both values are HTML-encoded before
				// they go back into the form.
				QCCall.QCCallDate.EditValue = ew_HtmlEncode(QCCall.QCCallDate.AdvancedSearch.SearchValue);
				QCCall.QCCallDate.EditCustomAttributes = "";
				QCCall.QCCallDate.EditValue2 = ew_HtmlEncode(QCCall.QCCallDate.AdvancedSearch.SearchValue2);

				// QCCallTime
				QCCall.QCCallTime.EditCustomAttributes = "";
				QCCall.QCCallTime.EditValue = ew_HtmlEncode(QCCall.QCCallTime.AdvancedSearch.SearchValue);
				QCCall.QCCallTime.EditCustomAttributes = "";
				QCCall.QCCallTime.EditValue2 = ew_HtmlEncode(QCCall.QCCallTime.AdvancedSearch.SearchValue2);

				// QCCallBookDate
				QCCall.QCCallBookDate.EditCustomAttributes = "";
				QCCall.QCCallBookDate.EditValue = ew_HtmlEncode(QCCall.QCCallBookDate.AdvancedSearch.SearchValue);
				QCCall.QCCallBookDate.EditCustomAttributes = "";
				QCCall.QCCallBookDate.EditValue2 = ew_HtmlEncode(QCCall.QCCallBookDate.AdvancedSearch.SearchValue2);

				// QCCallVoiceFile
				QCCall.QCCallVoiceFile.EditCustomAttributes = "";
				// Voice-file edit values come from the loaded row, not from a search value, and
				// become "" when the column is DBNull.
				if (!Convert.IsDBNull(QCCall.QCCallVoiceFile.Upload.DbValue)) {
					QCCall.QCCallVoiceFile.EditValue = QCCall.QCCallVoiceFile.Upload.DbValue;
				} else {
					QCCall.QCCallVoiceFile.EditValue = "";
				}

				// QCCallVoiceFile2
				QCCall.QCCallVoiceFile2.EditCustomAttributes = "";
				if (!Convert.IsDBNull(QCCall.QCCallVoiceFile2.Upload.DbValue)) {
					QCCall.QCCallVoiceFile2.EditValue = QCCall.QCCallVoiceFile2.Upload.DbValue;
				} else {
					QCCall.QCCallVoiceFile2.EditValue = "";
				}

				// QCCallRemarks
				QCCall.QCCallRemarks.EditCustomAttributes = "";
				QCCall.QCCallRemarks.EditValue = ew_HtmlEncode(QCCall.QCCallRemarks.AdvancedSearch.SearchValue);

				// QCCallAGAgent
				QCCall.QCCallAGAgent.EditCustomAttributes = "";

				// QCCallAGDate
				QCCall.QCCallAGDate.EditCustomAttributes = "";
				QCCall.QCCallAGDate.EditValue = ew_HtmlEncode(QCCall.QCCallAGDate.AdvancedSearch.SearchValue);
				QCCall.QCCallAGDate.EditCustomAttributes = "";
				QCCall.QCCallAGDate.EditValue2 = ew_HtmlEncode(QCCall.QCCallAGDate.AdvancedSearch.SearchValue2);

				// QCCallProduct
				QCCall.QCCallProduct.EditCustomAttributes = "";

				// QCCallCampaign
				QCCall.QCCallCampaign.EditCustomAttributes = "";
				sFilterWrk = "";
				sSqlWrk = "SELECT [CampaignsID], [CampaignsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Campaigns]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				// Except for level "-1", which gets no WHERE, only campaigns whose CampaignsAdmin
				// is the current user or the parent user are listed. An ID that is not numeric
				// text makes Convert.ToInt32 throw.
				if (!ew_SameStr(CurrentUserLevel(), "-1"))
					sWhereWrk += "(CampaignsAdmin = " + Convert.ToInt32(CurrentUserID()) + " OR CampaignsAdmin = " + Convert.ToInt32(CurrentParentUserID()) + ")";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CampaignsName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary)alwrk[0])["0"] = "";
				((OrderedDictionary)alwrk[0])["1"] = Language.Phrase("PleaseSelect");
				QCCall.QCCallCampaign.EditValue = alwrk;

				// QCCallCustomer
				QCCall.QCCallCustomer.EditCustomAttributes = "";
				// While a master link has set the customer SessionValue, the search value is
				// forced to it and the field is shown as bold view text. Without a link it becomes
				// an HTML-encoded text input.
				if (ew_NotEmpty(QCCall.QCCallCustomer.SessionValue)) { // Session var exists
					QCCall.QCCallCustomer.AdvancedSearch.SearchValue = QCCall.QCCallCustomer.SessionValue;
					QCCall.QCCallCustomer.ViewValue = QCCall.QCCallCustomer.CurrentValue;
					QCCall.QCCallCustomer.CssStyle = "font-weight:bold;";
					QCCall.QCCallCustomer.CssClass = "";
					QCCall.QCCallCustomer.ViewCustomAttributes = "";
				} else {
					QCCall.QCCallCustomer.EditValue = ew_HtmlEncode(QCCall.QCCallCustomer.AdvancedSearch.SearchValue);
				}

				// QCCallAdmin
				QCCall.QCCallAdmin.EditCustomAttributes = "";
			}

			// Call Row Rendered event
			if (QCCall.RowType != EW_ROWTYPE_AGGREGATEINIT)
				QCCall.Row_Rendered();
		}

		//
		// Validate search 
		//
		public bool ValidateSearch() {

			// Initialize
			ParentPage.gsSearchError = "";
			// Page_Main builds the advanced WHERE only while gsSearchError is empty, so the reset
			// here comes before that check.
			return true;
		}

		// Load advanced search
		public void LoadAdvancedSearch() {
			// Only the saved values are reloaded, with second values for the two date fields.
			// Operators and conditions keep their current content.
			QCCall.QCCallCallcenter.AdvancedSearch.SearchValue = QCCall.GetAdvancedSearch("x_QCCallCallcenter");
			QCCall.QCCallCallType.AdvancedSearch.SearchValue = QCCall.GetAdvancedSearch("x_QCCallCallType");
			QCCall.QCCallResult.AdvancedSearch.SearchValue = QCCall.GetAdvancedSearch("x_QCCallResult");
			QCCall.QCCallAgent.AdvancedSearch.SearchValue = QCCall.GetAdvancedSearch("x_QCCallAgent");
			QCCall.QCCallDate.AdvancedSearch.SearchValue = QCCall.GetAdvancedSearch("x_QCCallDate");
			QCCall.QCCallDate.AdvancedSearch.SearchValue2 = QCCall.GetAdvancedSearch("y_QCCallDate");
			QCCall.QCCallBookDate.AdvancedSearch.SearchValue = QCCall.GetAdvancedSearch("x_QCCallBookDate");
			QCCall.QCCallBookDate.AdvancedSearch.SearchValue2 = QCCall.GetAdvancedSearch("y_QCCallBookDate");
			QCCall.QCCallCampaign.AdvancedSearch.SearchValue = QCCall.GetAdvancedSearch("x_QCCallCampaign");
			QCCall.QCCallCustomer.AdvancedSearch.SearchValue = QCCall.GetAdvancedSearch("x_QCCallCustomer");
		}

		// Set up master/detail based on QueryString
		public void SetUpMasterDetail() {
			bool bValidMaster = false;

			// Get the keys for master table
			string sMasterTblVar = "";
			// Master handling starts only when "showmaster" is in the query string. Without it the
			// earlier master link saved in QCCall stays in effect.
			if (ew_Get("showmaster") != "") {
				sMasterTblVar = ew_Get("showmaster");
				if (sMasterTblVar == "") {
					bValidMaster = true;
					sDbMasterFilter = "";
					sDbDetailFilter = "";
				}
				// The template filters for this master are filled with the CustomersID from the
				// query string. For example, "showmaster=QualityVorlagen&CustomersID=12" puts 12
				// into both placeholders and sets the customer SessionValue to "12". A non-numeric
				// or missing ID makes the link invalid, and nothing is saved.
				if (sMasterTblVar == "QualityVorlagen") {
					bValidMaster = true;
					sDbMasterFilter = QCCall.SqlMasterFilter_QualityVorlagen;
					sDbDetailFilter = QCCall.SqlDetailFilter_QualityVorlagen;
					if (ew_Get("CustomersID") != "") {
						QualityVorlagen.CustomersID.QueryStringValue = ew_Get("CustomersID");
						QCCall.QCCallCustomer.QueryStringValue = QualityVorlagen.CustomersID.QueryStringValue;
						if (!Information.IsNumeric(QualityVorlagen.CustomersID.QueryStringValue))
							bValidMaster = false;
						else
							QCCall.QCCallCustomer.SessionValue = QCCall.QCCallCustomer.QueryStringValue;
						sDbMasterFilter = sDbMasterFilter.Replace("@CustomersID@", ew_AdjustSql(QualityVorlagen.CustomersID.QueryStringValue));
						sDbDetailFilter = sDbDetailFilter.Replace("@QCCallCustomer@", ew_AdjustSql(QualityVorlagen.CustomersID.QueryStringValue));
					} else {
						bValidMaster = false;
					}
				}
				// Same handling for a QualityCall master, using that table's template filters.
				if (sMasterTblVar == "QualityCall") {
					bValidMaster = true;
					sDbMasterFilter = QCCall.SqlMasterFilter_QualityCall;
					sDbDetailFilter = QCCall.SqlDetailFilter_QualityCall;
					if (ew_Get("CustomersID") != "") {
						QualityCall.CustomersID.QueryStringValue = ew_Get("CustomersID");
						QCCall.QCCallCustomer.QueryStringValue = QualityCall.CustomersID.QueryStringValue;
						if (!Information.IsNumeric(QualityCall.CustomersID.QueryStringValue))
							bValidMaster = false;
						else
							QCCall.QCCallCustomer.SessionValue = QCCall.QCCallCustomer.QueryStringValue;
						sDbMasterFilter = sDbMasterFilter.Replace("@CustomersID@", ew_AdjustSql(QualityCall.CustomersID.QueryStringValue));
						sDbDetailFilter = sDbDetailFilter.Replace("@QCCallCustomer@", ew_AdjustSql(QualityCall.CustomersID.QueryStringValue));
					} else {
						bValidMaster = false;
					}
				}
				// Same handling for a Customers master.
				if (sMasterTblVar == "Customers") {
					bValidMaster = true;
					sDbMasterFilter = QCCall.SqlMasterFilter_Customers;
					sDbDetailFilter = QCCall.SqlDetailFilter_Customers;
					if (ew_Get("CustomersID") != "") {
						Customers.CustomersID.QueryStringValue = ew_Get("CustomersID");
						QCCall.QCCallCustomer.QueryStringValue = Customers.CustomersID.QueryStringValue;
						if (!Information.IsNumeric(Customers.CustomersID.QueryStringValue))
							bValidMaster = false;
						else
							QCCall.QCCallCustomer.SessionValue = QCCall.QCCallCustomer.QueryStringValue;
						sDbMasterFilter = sDbMasterFilter.Replace("@CustomersID@", ew_AdjustSql(Customers.CustomersID.QueryStringValue));
						sDbDetailFilter = sDbDetailFilter.Replace("@QCCallCustomer@", ew_AdjustSql(Customers.CustomersID.QueryStringValue));
					} else {
						bValidMaster = false;
					}
				}
			}

			// Load master/detail keys
			if (bValidMaster) {
				// A valid link is saved to QCCall and the list goes back to record 1, because the
				// detail rows are now a different set.
				QCCall.CurrentMasterTable = sMasterTblVar;
				lStartRec = 1;
				QCCall.StartRecordNumber = lStartRec;

				// Save current master table
				QCCall.MasterFilter = sDbMasterFilter;
				QCCall.DetailFilter = sDbDetailFilter;
				// The customer SessionValue is cleared when no customer key came in the query
				// string.
				if (sMasterTblVar != "QualityVorlagen" && QCCall.QCCallCustomer.QueryStringValue == "")
					QCCall.QCCallCustomer.SessionValue = "";
				if (sMasterTblVar != "QualityCall" && QCCall.QCCallCustomer.QueryStringValue == "")
					QCCall.QCCallCustomer.SessionValue = "";
				if (sMasterTblVar != "Customers" && QCCall.QCCallCustomer.QueryStringValue == "")
					QCCall.QCCallCustomer.SessionValue = "";
			}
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

		//
		// Page Redirecting event
		//
		public void Page_Redirecting(ref string url) {
		}

		//
		// Message Showing event
		//
		public void Message_Showing(ref string msg) {
		}

		// Form_CustomValidate event
		public bool Form_CustomValidate(ref string CustomError) {

			// Return error message in CustomError
			return true;
		}

		//
		// ListOptions Load event
		//
		public void ListOptions_Load() {
		}

		//
		// ListOptions Rendered event
		//
		public void ListOptions_Rendered() {
		}
	}
}
