/*
 * Serves a paged, searchable list of campaign report rows, with per-column totals and chart data.
 * The outer page's Page_Load builds a cCampaignReports_list, and its Page_Unload disposes it. That
 * object's Page_Init checks login and list permission and reads the export settings. Its Page_Main
 * turns query-string commands, search values and sort requests into a filter stored on the
 * CampaignReports table object. LoadRecordset, SetUpStartRec and RenderRow then count, page and
 * render rows, and RenderRow also sums the count columns and appends chart XML fragments. Table
 * objects live on ParentPage and are reached through properties, so both objects share the same
 * instances.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.Odbc;
using System.Collections.Specialized;
using System.Web.Profile;
using System.Data.Common;
using System.Collections.Generic;
using System.Globalization;
using System.Web.SessionState;
using Microsoft.VisualBasic;

public partial class CampaignReportslist : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState
{
	/// <summary>
	/// Created fresh in each Page_Load and disposed in Page_Unload. It is null until Page_Load has
	/// run, which the check in Page_Unload guards against.
	/// </summary>
	public cCampaignReports_list CampaignReports_list;

	// Page Load event
	protected void Page_Load(object sender, EventArgs e)
	{
		// The constructor builds the table objects, URLs and connection. Page_Init then runs the
		// security and export setup that Page_Main relies on, so it must come first.
		CampaignReports_list = new cCampaignReports_list(this);
		CampaignReports_list.Page_Init();
		// Buffered, non-cached output is set before Page_Main writes anything, so Response.Clear
		// in a later Page_Terminate can still discard what was written.
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		// Page_Main only builds and stores the filter, sort and paging state; it does not read any
		// rows itself.
		CampaignReports_list.Page_Main();
	}

	// Page Unload event
	protected void Page_Unload(object sender, EventArgs e)
	{
		// Dispose calls Page_Terminate with an empty URL, so it releases the connection and table
		// objects without redirecting.
		if (CampaignReports_list != null)
			CampaignReports_list.Dispose();
	}

	//
	// Page class
	//
	public class cCampaignReports_list : XTR7_CallcentermaskeCY.XTR7Page, IDisposable
	{
		private ArrayList RsWrk;
		/// <summary>
		/// Scratch state shared by the lookups in RenderRow. Each view-row lookup overwrites
		/// sFilterWrk, sSqlWrk and sWhereWrk, then opens drWrk as a temporary reader and closes it
		/// before the next lookup starts.
		/// </summary>
		private DbDataReader drWrk;
		private string sSqlWrk;
		private string sWhereWrk;
		private string sFilterWrk;
		private string[] arwrk;
		/// <summary>
		/// Holds the rows of the most recent search-row dropdown query in RenderRow, with a
		/// placeholder entry prepended. Each field's EditValue keeps its own reference to the list
		/// it was given.
		/// </summary>
		private ArrayList alwrk;
		private OrderedDictionary odwrk;
		private string[] armultiwrk;
		/// <summary>
		/// Records per page: a positive count, or -1 for every record. Page_Main sets it from the
		/// request or the stored value and falls back to 50.
		/// </summary>
		public int lDisplayRecs;
		/// <summary>
		/// One-based index of the first record on the current page. SetUpStartRec aligns it to a
		/// page boundary.
		/// </summary>
		public int lStartRec;
		public int lStopRec;
		/// <summary>
		/// Row count found by LoadRecordset, or -1 when the query returned no reader or no rows.
		/// SetUpStartRec clamps the start record against it.
		/// </summary>
		public int lTotalRecs;
		public int lRecRange;
		/// <summary>
		/// Search part of the WHERE clause built in Page_Main. When the request brings no new
		/// search, it is the stored clause instead.
		/// </summary>
		public string sSrchWhere;
		public int lRecCnt;
		public int lEditRowCnt;
		public int lRowCnt;
		public int lRowIndex;
		public int lRecPerRow;
		public int lColCnt;
		public string sDbMasterFilter;
		/// <summary>
		/// Reset to empty in Page_Main, and folded into the list filter only when it is non-empty.
		/// </summary>
		public string sDbDetailFilter;
		public bool bMasterRecordExists;
		/// <summary>
		/// Row action options. SetupListOptions hides all of them during export or grid add/edit,
		/// and Page_Terminate sets the field to null.
		/// </summary>
		public XTR7_CallcentermaskeCY.cListOptions ListOptions;
		public string sMultiSelectKey;
		/// <summary>
		/// True when the request carries none of the five advanced-search value keys. In that case
		/// the stored search is replayed, and Page_Main keeps the start record instead of resetting
		/// it to 1.
		/// </summary>
		public bool RestoreSearch;
		public int x_ewPriv;
		public XTR7_CallcentermaskeCY.cNumericPager Pager;
		public string DebugMsg
		{
			get {
				// Wraps the accumulated text in a paragraph only when there is some, so an empty
				// message stays empty and emits nothing.
				return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg; 				}
			set {
				// Setting appends rather than replaces: setting 'a' and then 'b' leaves 'a<br
				// />b'.
				if (m_DebugMsg != "") {
					m_DebugMsg = m_DebugMsg + "<br />" + value;
				} else {
					m_DebugMsg = value;
				}
			}
		}

		// Message.
		public string Message
		{
			get {
				// Read from the ew_Session store under a fixed key, so its lifetime is that
				// store's rather than this page object's.
				return Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]);
			}
			set {
				// Appends with <br> unless the stored text equals the new value. Stored 'Saved'
				// plus 'Saved' stays 'Saved'; stored 'Saved' plus 'Failed' becomes
				// 'Saved<br>Failed'.
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"])) {
					if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], value)) {
						XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
					}
				} else {
					XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show message
		public void ShowMessage()
		{
			string sMessage = Message;
			// Message_Showing may rewrite or blank the text. An empty result suppresses output,
			// but the stored message is still cleared below.
			Message_Showing(ref sMessage);
			if (sMessage != "") { // Message in Session, display
				XTR7_CallcentermaskeCY.ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			}
			// Cleared whether or not anything was written, so each message is shown at most once.
			XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
		}

		// Page URL
		public string PageUrl
		{
			get {
				// The URL ends in '?' or '&' so callers can append one more parameter directly, as
				// the constructor does for the export URLs. With tokens on, the current page is
				// followed by '?t=', then TableVar, then '&'.
				string sUrl = XTR7_CallcentermaskeCY.ew_CurrentPage() + "?";
				if (CampaignReports.UseTokenInUrl)
					sUrl += "t=" + CampaignReports.TableVar + "&"; // Add page token
				return sUrl;
			}
		}

		// Terminate
		public void Page_Terminate(string url)
		{
			// Page_Unload and ParentPage.Page_Unloaded run first, while the connection and table
			// objects are still live.
			Page_Unload();
			ParentPage.Page_Unloaded();
			// After these lines, Conn, Security, the four table objects, ListOptions and ObjForm
			// must not be relied on; Page_Terminate ends this object's useful life.
			Conn.Dispose();
			Security = null; // Clean up security object
			CampaignReports.Dispose(); // Dispose
			Callcenters.Dispose(); // Dispose
			Admins.Dispose(); // Dispose
			Campaigns.Dispose(); // Dispose
			ListOptions = null;
			ObjForm = null;

			// Page Redirecting event
			Page_Redirecting(ref url);

			// Go to URL if specified
			if (!string.IsNullOrEmpty(url)) {
				// Page_Redirecting may change or blank the URL first; a blank URL means cleanup
				// only. Response.Redirect with a single argument ends the response, so code after
				// a redirecting Page_Terminate call does not run.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(url);
			} // End If
		}

		// Is myself
		public bool IsPageRequest()
		{ 
			// Without URL tokens, every request counts as this page's. With tokens, a posted 't'
			// form value sets the answer, and a non-empty query-string 't' overrides it. With
			// neither, the result is false, and Page_Main skips reading commands, search and sort
			// from the request.
			if (!CampaignReports.UseTokenInUrl)
				return true;
			bool b = false;
			if (ObjForm != null)
				b = (CampaignReports.TableVar == ObjForm.GetValue("t"));
			if (XTR7_CallcentermaskeCY.ew_Get("t") != "")
				b = (CampaignReports.TableVar == XTR7_CallcentermaskeCY.ew_Get("t"));
			return b;
		}

		// ASP.NET page
		public CampaignReportslist AspNetPage
		{
			get {
				// m_ParentPage holds the page passed to the constructor, so the cast holds when
				// this object is built by CampaignReportslist.Page_Load.
				return (CampaignReportslist)m_ParentPage;
			}
		}

		// Table object (CampaignReports)
		public XTR7_CallcentermaskeCY.cCampaignReports CampaignReports
		{
			get {
				// Stored on ParentPage, so the outer page and this object work on the same table
				// instance; the three properties below follow the same pattern.
				return ParentPage.CampaignReports;
			}
			set {
				ParentPage.CampaignReports = value;
			}
		}

		// Table object (Callcenters)
		public XTR7_CallcentermaskeCY.cCallcenters Callcenters
		{
			get {
				return ParentPage.Callcenters;
			}
			set {
				ParentPage.Callcenters = value;
			}
		}

		// Table object (Admins)
		public XTR7_CallcentermaskeCY.cAdmins Admins
		{
			get {
				return ParentPage.Admins;
			}
			set {
				ParentPage.Admins = value;
			}
		}

		// Table object (Campaigns)
		public XTR7_CallcentermaskeCY.cCampaigns Campaigns
		{
			get {
				return ParentPage.Campaigns;
			}
			set {
				ParentPage.Campaigns = value;
			}
		}

		// Common URLs
		public string AddUrl = "";
		/// <summary>
		/// AddUrl is set once in the constructor. The row URLs here are refreshed from
		/// CampaignReports on every RenderRow call.
		/// </summary>
		public string EditUrl = "";
		public string CopyUrl = "";
		public string DeleteUrl = "";
		public string ViewUrl = "";
		public string ListUrl = "";

		// Export URLs
		public string ExportPrintUrl = "";
		/// <summary>
		/// Built in the constructor from PageUrl plus an 'export' parameter, which Page_Init later
		/// reads back into CampaignReports.Export.
		/// </summary>
		public string ExportHtmlUrl = "";
		public string ExportExcelUrl = "";
		public string ExportWordUrl = "";
		public string ExportXmlUrl = "";
		public string ExportCsvUrl = "";

		// Inline and grid URLs
		public string InlineAddUrl = "";
		/// <summary>
		/// InlineAddUrl and the grid URLs carry an 'a' action on this page. InlineCopyUrl and
		/// InlineEditUrl are taken per row in RenderRow.
		/// </summary>
		public string InlineCopyUrl = "";
		public string InlineEditUrl = "";
		public string GridAddUrl = "";
		public string GridEditUrl = "";
		public string MultiDeleteUrl = "";
		public string MultiUpdateUrl = "";
		/// <summary>
		/// Backing text for DebugMsg. It starts empty, so the first assignment replaces it instead
		/// of appending.
		/// </summary>
		protected string m_DebugMsg = "";

		// Chart data
		public string strCatXML = "";
		/// <summary>
		/// Chart fragments gain one element per rendered view row: a category per campaign, and one
		/// value each for the OK count, the QC count and the OK share. They start empty for each
		/// page object, so the position of an entry matches across all four strings.
		/// </summary>
		public string strAGOKXML = "";
		public string strQCOKXML = "";
		public string strOKProXML = "";

		// Constructor
		public cCampaignReports_list(XTR7_CallcentermaskeCY APage)
		{
			// The table-object properties below go through ParentPage, so the parent is stored
			// before they are assigned.
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "list";
			m_PageObjName = "CampaignReports_list";
			m_PageObjTypeName = "cCampaignReports_list";

			// Language object
			Language = new XTR7_CallcentermaskeCY.cLanguage(this);

			// Table object (CampaignReports)
			m_TableName = "CampaignReports";
			// This must exist before the export URLs are built, since PageUrl reads UseTokenInUrl
			// and TableVar from it.
			CampaignReports = new XTR7_CallcentermaskeCY.cCampaignReports(this);

			// Table object (Callcenters)
			Callcenters = new XTR7_CallcentermaskeCY.cCallcenters(this);

			// Table object (Admins)
			Admins = new XTR7_CallcentermaskeCY.cAdmins(this);

			// Table object (Campaigns)
			Campaigns = new XTR7_CallcentermaskeCY.cCampaigns(this);

			// Export URLs
			ExportPrintUrl = PageUrl + "export=print";
			ExportExcelUrl = PageUrl + "export=excel";
			ExportWordUrl = PageUrl + "export=word";
			ExportHtmlUrl = PageUrl + "export=html";
			ExportXmlUrl = PageUrl + "export=xml";
			ExportCsvUrl = PageUrl + "export=csv";
			// AddUrl comes from the table object, while the inline and grid URLs add an 'a' action
			// to this page's URL.
			AddUrl = CampaignReports.AddUrl;
			InlineAddUrl = PageUrl + "a=add";
			GridAddUrl = PageUrl + "a=gridadd";
			GridEditUrl = PageUrl + "a=gridedit";

			// Multi page delete url
			MultiDeleteUrl = "CampaignReportsdelete.aspx";
			// Multi-record delete and update point at their own pages rather than at PageUrl.
			MultiUpdateUrl = "CampaignReportsupdate.aspx";

			// Connect to database
			Conn = new XTR7_CallcentermaskeCY.cConnection();

			// List options
			ListOptions = new XTR7_CallcentermaskeCY.cListOptions();
		}

		// Init
		public void Page_Init()
		{

			// User profile
			UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
			// The profile is loaded from the ew_Session store before the security checks, and is
			// checked against the session ID further down.
			UserProfile.LoadProfile(Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
			// Each failing check calls Page_Terminate with a target page, and that redirect ends
			// the response. Later steps therefore run only for a logged-in user whose password has
			// not expired.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// AutoLogin gets one attempt before the second IsLoggedIn check. SaveLastUrl keeps the
			// requested URL before the user is sent to login.aspx.
			if (!Security.IsLoggedIn())
				Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}

			// Table permission
			Security.TablePermission_Loading();
			// Loads the user level for this page's table name. The CanList check below and the
			// CanList and CanSearch checks in Page_Main and AdvancedSearchWhere depend on it.
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			if (!Security.CanList) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}

			// User ID
			Security.UserID_Loading();
			// The user ID is loaded only for a logged-in user, between the two UserID events.
			if (Security.IsLoggedIn())
				Security.LoadUserID();
			Security.UserID_Loaded();

			// Validate user profile
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				if (!Security.IsSysAdmin())
					UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
			} else {
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Get export parameters
			if (XTR7_CallcentermaskeCY.ew_Get("export") != "")
				CampaignReports.Export = XTR7_CallcentermaskeCY.ew_Get("export");
			else if (XTR7_CallcentermaskeCY.ew_Post("exporttype") != "")
				CampaignReports.Export = XTR7_CallcentermaskeCY.ew_Post("exporttype");
			else
				CampaignReports.ExportReturnUrl = XTR7_CallcentermaskeCY.ew_CurrentUrl();
			// Export comes from the query-string 'export' first, then from the posted
			// 'exporttype'; only a normal view records ExportReturnUrl. The copies on ParentPage
			// let the header see the export mode and file name.
			ParentPage.gsExport = CampaignReports.Export; // Get export parameter, used in header
			ParentPage.gsExportFile = CampaignReports.TableVar; // Get export file, used in header

			// Call Page Loading event
			ParentPage.Page_Loading();
			// ParentPage.Page_Loading runs before this object's Page_Load hook, and both run after
			// security and export setup.
			Page_Load();
		}

		// Page_Terminate
		public void Dispose()
		{
			Page_Terminate("");
		}

		// Page Main
		public void Page_Main()
		{
			// Defaults before any request input: 50 rows per page and a page-link range of 10.
			lDisplayRecs = 50; // Single mode (display 50 records per page)
			lRecRange = 10;
			lRecCnt = 0;
			string sSrchAdv = "";
			string sSrchBasic = "";
			sSrchWhere = "";
			sDbMasterFilter = "";
			sDbDetailFilter = "";
			// Commands, page size, search and sort are read from the request only when
			// IsPageRequest accepts it; otherwise only stored settings apply.
			if (IsPageRequest()) { // Validate request
				// Order matters. ResetCmd clears the stored search before LoadSearchValues reads
				// the query string. RestoreSearchParms then replaces those values with stored ones
				// when the query carries none, so AdvancedSearchWhere rebuilds either the new
				// search or the previous one.
				SetUpDisplayRecs(); // Set up records per page dropdown list
				ResetCmd(); // Handle reset command
				SetupListOptions();
				LoadSearchValues(); // Load search values
				if (!ValidateSearch()) {
					Message = ParentPage.gsSearchError;
				}
				RestoreSearchParms(); // Restore search Parms
				// Recordset_SearchValidated runs after search values are loaded and restored, and
				// before any SQL is built from them.
				CampaignReports.Recordset_SearchValidated(); // Recordset search validated
				SetUpSortOrder(); // Set up sort order
				// AdvancedSearchWhere runs only when there is no search error, and it returns an
				// empty string when the user lacks search permission.
				if (ParentPage.gsSearchError == "")
					sSrchAdv = AdvancedSearchWhere();
				SetUpSortOrder(); // Set up sort order
			} // End Page Is Postback
			// -1 means all records. 0 or any other negative value falls back to the default of 50.
			if (CampaignReports.RecordsPerPage == -1 || CampaignReports.RecordsPerPage > 0) // Check for any records per page
				lDisplayRecs = CampaignReports.RecordsPerPage; // Restore from Session
			else
				lDisplayRecs = 50; // Load default

			// Load Sorting Order
			LoadSortOrder();

			// Build search SQL
			if (sSrchAdv != "") {
				// Each part is wrapped in parentheses before the AND, so an OR inside a part keeps
				// its grouping: 'A' and 'B' give '(A) AND (B)'.
				if (sSrchWhere != "") {
					sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchAdv + ")";
				} else {
					sSrchWhere = sSrchAdv;
				}
			}
			if (sSrchBasic != "") {
				if (sSrchWhere != "") {
					sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchBasic + ")";
				} else {
					sSrchWhere = sSrchBasic;
				}
			}

			// Call Recordset_Searching event
			CampaignReports.Recordset_Searching(ref sSrchWhere);

			// Save search criteria
			if (sSrchWhere != "") {
				// A non-empty clause replaces the stored SearchWhere. If the advanced part was
				// empty, the stored advanced-search values are cleared so they match a search
				// without one.
				if (sSrchAdv == "")
					this.ResetAdvancedSearchParms();
				CampaignReports.SearchWhere = sSrchWhere;
				// A new search from the query string sends paging back to the first record.
				if (!RestoreSearch) {
					lStartRec = 1;
					CampaignReports.StartRecordNumber = lStartRec;
				}
			} else {
				// With no new criteria, the stored SearchWhere is reused. A search therefore
				// persists across paging and sorting until a reset command clears it.
				sSrchWhere = CampaignReports.SearchWhere;
			}

			// Build filter
			string sFilterList = "";
			// '(0=1)' matches no row, so a user without list permission gets an empty list. It is
			// placed first and the other parts are ANDed onto it: with search X the filter becomes
			// '((0=1)) AND (X)'.
			if (!Security.CanList)
				sFilterList = "(0=1)"; // Filter all records
			if (sDbDetailFilter != "") {
				if (sFilterList != "")
					sFilterList = "(" + sFilterList + ") AND (" + sDbDetailFilter + ")";
				else 
					sFilterList = sDbDetailFilter;
			}
			if (sSrchWhere != "") {
				if (sFilterList != "")
					sFilterList = "(" + sFilterList + ") AND (" + sSrchWhere + ")";
				else 
					sFilterList = sSrchWhere;
			}

			// Save Session Filter
			CampaignReports.SessionWhere = sFilterList;
			// SessionWhere carries the full list filter. CurrentFilter is emptied here;
			// LoadRecordset hands it to Recordset_Selecting, and LoadRow overwrites it with a key
			// filter.
			CampaignReports.CurrentFilter = "";
		}

		// Set up number of records displayed per page
		public void SetUpDisplayRecs()
		{
			// Acts only when RecPerPage is present. '20' gives 20, 'all' gives -1, and any other
			// text gives 50. Any change sends paging back to the first record.
			string sWrk = XTR7_CallcentermaskeCY.ew_Get("RecPerPage");
			if (sWrk != "") {
				if (Information.IsNumeric(sWrk)) {
					lDisplayRecs = XTR7_CallcentermaskeCY.ew_ConvertToInt(sWrk);
				} else {
					if (XTR7_CallcentermaskeCY.ew_SameText(sWrk, "all")) { // Display all records
						lDisplayRecs = -1; // Display all records
					} else {
						lDisplayRecs = 50; // Non-numeric, load default
					}
				}
				// Page_Main reads this value back, including on requests that carry no RecPerPage.
				CampaignReports.RecordsPerPage = lDisplayRecs; // Save to Session

				// Reset start position (reset command)
				lStartRec = 1;
				CampaignReports.StartRecordNumber = lStartRec;
			}
		}

		//  Advanced search WHERE clause based on QueryString
		private string AdvancedSearchWhere()
		{
			// Without search permission no advanced search applies, even if values arrived in the
			// query string.
			if (!Security.CanSearch)
				return "";
			string sWhere = "";
			// Only these four fields take part, each adding its own parenthesised clause joined
			// with AND. MultiValue is false in every call, so each field goes through
			// ew_GetSearchSql.
			BuildSearchSql(ref sWhere, CampaignReports.AGCallCallcenter, false);
			BuildSearchSql(ref sWhere, CampaignReports.CampaignsName, false);
			BuildSearchSql(ref sWhere, CampaignReports.AGCallAgent, false);
			BuildSearchSql(ref sWhere, CampaignReports.AGCallDate, false);

			// Set up search parm
			if (sWhere != "") {
				// The parameters are stored back only when they produced a clause, so
				// RestoreSearchParms can replay them on a later request that has no search keys.
				SetSearchParm(CampaignReports.AGCallCallcenter);
				SetSearchParm(CampaignReports.CampaignsName);
				SetSearchParm(CampaignReports.AGCallAgent);
				SetSearchParm(CampaignReports.AGCallDate);
			}
			return sWhere;
		}

		// Build search SQL
		public void BuildSearchSql(ref string Where, XTR7_CallcentermaskeCY.cField Fld, bool MultiValue)
		{
			string FldParm = Fld.FldVar.Substring(2);
			string FldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue); // @FldVar
			string FldOpr = Fld.AdvancedSearch.SearchOperator; // @FldOpr
			string FldCond = Fld.AdvancedSearch.SearchCondition; // @FldCond
			string FldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2); // @FldVal2
			string FldOpr2 = Fld.AdvancedSearch.SearchOperator2; // @FldOpr2
			string sWrk = "";
			// Operators are trimmed and upper-cased, and a blank operator means '=': ' like '
			// becomes 'LIKE', and '' becomes '='.
			FldOpr = FldOpr.Trim().ToUpper();
			if (FldOpr == "")
				FldOpr = "=";
			FldOpr2 = FldOpr2.Trim().ToUpper();
			if (FldOpr2 == "")
				FldOpr2 = "=";
			// Multi-value matching needs LIKE on the first operator, and on the second one too
			// when a second value is given. Otherwise a single comparison clause is built.
			if (FldOpr != "LIKE")
				MultiValue = false;
			if (FldOpr2 != "LIKE" && FldVal2 != "")
				MultiValue = false;
			if (MultiValue) {
				// The second value counts only when a joining condition is set. With both parts
				// the result is '(part1) COND (part2)'; with only the second, part2 alone.
				string sWrk1 = (FldVal != "") ? XTR7_CallcentermaskeCY.ew_GetMultiSearchSql(ref Fld, FldVal) : ""; // @FldVal
				string sWrk2 = (FldVal2 != "" && FldCond != "") ? XTR7_CallcentermaskeCY.ew_GetMultiSearchSql(ref Fld, FldVal2) : ""; // @FldVal2
				sWrk = sWrk1; // @FldVal
				if (sWrk2 != "") {
					if (sWrk != "")
						sWrk = "(" + sWrk + ") " + FldCond + " (" + sWrk2 + ")";
					else 
						sWrk = sWrk2;
				}
			} else {
				// Both values are normalised to the field's data type before the clause is built
				// from the values, operators and condition.
				FldVal = this.ConvertSearchValue(ref Fld, FldVal);
				FldVal2 = this.ConvertSearchValue(ref Fld, FldVal2);
				sWrk = XTR7_CallcentermaskeCY.ew_GetSearchSql(ref Fld, FldVal, FldOpr, FldCond, FldVal2, FldOpr2);
			}
			// An empty clause leaves Where untouched; otherwise it is parenthesised and joined
			// with AND. '' then 'A' gives '(A)'; adding 'B' gives '(A) AND (B)'.
			if (sWrk != "") {
				if (Where != "")
					Where += " AND ";
				Where += "(" + sWrk + ")";
			}
		}

		// Set search parameters
		public void SetSearchParm(XTR7_CallcentermaskeCY.cField Fld)
		{
			// Stores the five search parts under keys made of a one-letter prefix plus the field
			// name: x_ value, z_ operator, v_ condition, y_ second value, w_ second operator.
			// GetSearchParm reads the same keys, so the two methods must stay in step.
			string FldParm = Fld.FldVar.Substring(2);
			CampaignReports.SetAdvancedSearch("x_" + FldParm, Fld.AdvancedSearch.SearchValue); // @FldVar
			CampaignReports.SetAdvancedSearch("z_" + FldParm, Fld.AdvancedSearch.SearchOperator); // @FldOpr
			CampaignReports.SetAdvancedSearch("v_" + FldParm, Fld.AdvancedSearch.SearchCondition); // @FldCond
			CampaignReports.SetAdvancedSearch("y_" + FldParm, Fld.AdvancedSearch.SearchValue2); // @FldVal2
			CampaignReports.SetAdvancedSearch("w_" + FldParm, Fld.AdvancedSearch.SearchOperator2); // @FldOpr2
		}

		// Get search parameters
		public void GetSearchParm(XTR7_CallcentermaskeCY.cField Fld)
		{
			string FldParm = Fld.FldVar.Substring(2);
			// Overwrites all five parts, including any query-string values that LoadSearchValues
			// put there.
			Fld.AdvancedSearch.SearchValue = CampaignReports.GetAdvancedSearch("x_" + FldParm); // @FldVar
			Fld.AdvancedSearch.SearchOperator = CampaignReports.GetAdvancedSearch("z_" + FldParm); // @FldOpr
			Fld.AdvancedSearch.SearchCondition = CampaignReports.GetAdvancedSearch("v_" + FldParm); // @FldCond
			Fld.AdvancedSearch.SearchValue2 = CampaignReports.GetAdvancedSearch("y_" + FldParm); // @FldVal2
			Fld.AdvancedSearch.SearchOperator2 = CampaignReports.GetAdvancedSearch("w_" + FldParm); // @FldOpr2
		}

		// Convert search value
		public string ConvertSearchValue(ref XTR7_CallcentermaskeCY.cField Fld, string FldVal)
		{
			// Boolean: any non-empty value other than '1' becomes '0', so 'true' becomes '0'.
			// Date: the text is unformatted using the field's date format. Empty values and other
			// data types pass through unchanged.
			if (Fld.FldDataType == XTR7_CallcentermaskeCY.EW_DATATYPE_BOOLEAN) {
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal))
					return (FldVal == "1") ? "1" : "0";
			} else if (Fld.FldDataType == XTR7_CallcentermaskeCY.EW_DATATYPE_DATE) {
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal)) {
					return XTR7_CallcentermaskeCY.ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
				}
			}
			return FldVal;
		}

		// Clear all search parameters
		public void ResetSearchParms()
		{

			// Clear search WHERE clause
			sSrchWhere = "";
			// Clears the stored clause as well as the local one, so the fallback to SearchWhere in
			// Page_Main finds nothing.
			CampaignReports.SearchWhere = sSrchWhere;

			// Clear advanced search parameters
			this.ResetAdvancedSearchParms();
		}

		// Clear all advanced search parameters
		public void ResetAdvancedSearchParms()
		{
			// Only the value keys are cleared: x_ for four fields, plus y_AGCallDate. Stored
			// operator and condition keys keep their content.
			CampaignReports.SetAdvancedSearch("x_AGCallCallcenter", "");
			CampaignReports.SetAdvancedSearch("x_CampaignsName", "");
			CampaignReports.SetAdvancedSearch("x_AGCallDate", "");
			CampaignReports.SetAdvancedSearch("y_AGCallDate", "");
			CampaignReports.SetAdvancedSearch("x_AGCallAgent", "");
		}

		// Restore all search parameters
		public void RestoreSearchParms()
		{

			// Restore search only if no advanced search values are passed
			RestoreSearch = (XTR7_CallcentermaskeCY.ew_Get("x_AGCallCallcenter") == "" && XTR7_CallcentermaskeCY.ew_Get("x_CampaignsName") == "" && XTR7_CallcentermaskeCY.ew_Get("x_AGCallDate") == "" && XTR7_CallcentermaskeCY.ew_Get("y_AGCallDate") == "" && XTR7_CallcentermaskeCY.ew_Get("x_AGCallAgent") == "");

			// Restore advanced search values
			if (RestoreSearch) {
				// GetSearchParm overwrites the values that LoadSearchValues read, whose value keys
				// were all empty here. When any value key is present, the new query values stand
				// instead.
				this.GetSearchParm(CampaignReports.AGCallCallcenter);
				this.GetSearchParm(CampaignReports.CampaignsName);
				this.GetSearchParm(CampaignReports.AGCallAgent);
				this.GetSearchParm(CampaignReports.AGCallDate);
			}
		}

		// Set up sort parameters
		public void SetUpSortOrder()
		{

			// Check for order (use 'GET' command from data list header)
			if (XTR7_CallcentermaskeCY.ew_Get("order") != "") {
				// Sorting applies only with an 'order' parameter. UpdateSort is called for each of
				// the 15 sortable fields after CurrentOrder and CurrentOrderType are set, so every
				// call sees the requested order.
				CampaignReports.CurrentOrder = XTR7_CallcentermaskeCY.ew_Get("order");
				CampaignReports.CurrentOrderType = XTR7_CallcentermaskeCY.ew_Get("ordertype");

				// Field AG Call Callcenter
				CampaignReports.UpdateSort(CampaignReports.AGCallCallcenter);

				// Field Campaigns Name
				CampaignReports.UpdateSort(CampaignReports.CampaignsName);

				// Field OK Count
				CampaignReports.UpdateSort(CampaignReports.OKCount);

				// Field NE Count
				CampaignReports.UpdateSort(CampaignReports.NECount);

				// Field KI Count
				CampaignReports.UpdateSort(CampaignReports.KICount);

				// Field FN Count
				CampaignReports.UpdateSort(CampaignReports.FNCount);

				// Field WV Count
				CampaignReports.UpdateSort(CampaignReports.WVCount);

				// Field QC Count
				CampaignReports.UpdateSort(CampaignReports.QCCount);

				// Field Unbe Count
				CampaignReports.UpdateSort(CampaignReports.UnbeCount);

				// Field Frei Count
				CampaignReports.UpdateSort(CampaignReports.FreiCount);

				// Field Pool Count
				CampaignReports.UpdateSort(CampaignReports.PoolCount);

				// Field Vert Count
				CampaignReports.UpdateSort(CampaignReports.VertCount);

				// Field Total Count
				CampaignReports.UpdateSort(CampaignReports.TotalCount);

				// Field AG Call Date
				CampaignReports.UpdateSort(CampaignReports.AGCallDate);

				// Field Campaigns Admin
				CampaignReports.UpdateSort(CampaignReports.CampaignsAdmin);
				// A sort change never leaves the user on a later page of the previous ordering.
				CampaignReports.StartRecordNumber = 1; // Reset start position
			}

		}

		// Load sort order parameters
		public void LoadSortOrder()
		{
			// The stored session order wins. SqlOrderBy is the fallback and is written back, so
			// the next request finds a stored order.
			string sOrderBy = CampaignReports.SessionOrderBy; // Get ORDER BY from Session
			if (sOrderBy == "" && CampaignReports.SqlOrderBy != "") {
				sOrderBy = CampaignReports.SqlOrderBy;
				CampaignReports.SessionOrderBy = sOrderBy;
			}
		}

		// Reset command
		// - cmd=reset (Reset search parameters)
		// - cmd=resetall (Reset search and master/detail parameters)
		// - cmd=resetsort (Reset sort parameters)
		public void ResetCmd()
		{

			// Get reset cmd
			if (XTR7_CallcentermaskeCY.ew_Get("cmd") != "") {

				// Reset search criteria
				string sCmd = XTR7_CallcentermaskeCY.ew_Get("cmd");
				// 'reset' and 'resetall' behave the same here: both clear the search clause and
				// the stored advanced-search values.
				if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "reset") || XTR7_CallcentermaskeCY.ew_SameText(sCmd, "resetall")) {
					this.ResetSearchParms();
				}

				// Reset sorting order
				if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "resetsort")) {
					// Clears the stored ORDER BY and the Sort of all 15 sortable fields.
					// LoadSortOrder then falls back to SqlOrderBy.
					string sOrderBy = "";
					CampaignReports.SessionOrderBy = sOrderBy;
					CampaignReports.AGCallCallcenter.Sort = "";
					CampaignReports.CampaignsName.Sort = "";
					CampaignReports.OKCount.Sort = "";
					CampaignReports.NECount.Sort = "";
					CampaignReports.KICount.Sort = "";
					CampaignReports.FNCount.Sort = "";
					CampaignReports.WVCount.Sort = "";
					CampaignReports.QCCount.Sort = "";
					CampaignReports.UnbeCount.Sort = "";
					CampaignReports.FreiCount.Sort = "";
					CampaignReports.PoolCount.Sort = "";
					CampaignReports.VertCount.Sort = "";
					CampaignReports.TotalCount.Sort = "";
					CampaignReports.AGCallDate.Sort = "";
					CampaignReports.CampaignsAdmin.Sort = "";
				}

				// Reset start position
				lStartRec = 1;
				// Any non-empty cmd, even one not recognised above, sends paging back to the first
				// record.
				CampaignReports.StartRecordNumber = lStartRec;
			}

		}

		// Set up list options
		public void SetupListOptions()
		{

			// Call ListOptions_Load event
			ListOptions_Load();
			// Grid add/edit and export output show no per-row options. ListOptions_Load still runs
			// before they are hidden.
			if (CampaignReports.Export != "" || CampaignReports.CurrentAction == "gridadd" || CampaignReports.CurrentAction == "gridedit") {
				ListOptions.HideAllOptions();
			}
		}

		// Render row values based on field settings
		public void RenderListOptions()
		{

			// Load default list options
			ListOptions.LoadDefault();
			// Runs between LoadDefault and ListOptions_Rendered, so any options it changes are
			// seen by the Rendered event.
			RenderListOptionsExt();

			// Call ListOptions_Rendered event
			ListOptions_Rendered();
		}

		// Render list options (extended codes)
		public void RenderListOptionsExt()
		{
		}

		// Set up starting record parameters
		public void SetUpStartRec()
		{

			// Check for a START parameter
			if (lDisplayRecs == 0) {

				// Display all records
				return;
			} // End If
			// Needs lTotalRecs from LoadRecordset. A numeric 'start' is taken as it is; otherwise
			// a numeric 'pageno' is turned into a start record and clamped to the first record of
			// the last page.
			if (IsPageRequest()) { // Validate request
				if (XTR7_CallcentermaskeCY.ew_Get("start") != "" && Information.IsNumeric(XTR7_CallcentermaskeCY.ew_Get("start"))) {
					lStartRec = XTR7_CallcentermaskeCY.ew_ConvertToInt(XTR7_CallcentermaskeCY.ew_Get("start"));
					CampaignReports.StartRecordNumber = lStartRec;
				} else if (XTR7_CallcentermaskeCY.ew_Get("pageno") != "" && Information.IsNumeric(XTR7_CallcentermaskeCY.ew_Get("pageno"))) {
					int pageNo = XTR7_CallcentermaskeCY.ew_ConvertToInt(XTR7_CallcentermaskeCY.ew_Get("pageno"));
					// With 50 per page and 123 records, pageno 5 gives 201. The last page starts
					// at ((123-1)/50)*50+1 = 101, so 101 is used. pageno 0 gives -49, which is
					// reset to 1.
					lStartRec = (pageNo - 1) * lDisplayRecs + 1;
					if (lStartRec <= 0) {
						lStartRec = 1;
					} else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1) {
						lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
					}
					CampaignReports.StartRecordNumber = lStartRec;
				} // End If
			} // End Page Is Postback

			// Check if correct start record counter
			lStartRec = CampaignReports.StartRecordNumber;
			// Validates the stored value, whichever source set it, including one left from an
			// earlier request.
			if (lStartRec <= 0) { // Avoid invalid start record counter
				lStartRec = 1; // Reset start record counter
				CampaignReports.StartRecordNumber = lStartRec;
			} else if (lStartRec > lTotalRecs) { // Avoid starting record > total records
				// With 123 records and 50 per page, a start of 300 becomes 101. With no rows,
				// lTotalRecs is -1, and -2/50 truncates to 0, giving 1.
				lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to last page first record
				CampaignReports.StartRecordNumber = lStartRec;
			} else if ((lStartRec - 1) % lDisplayRecs != 0) {
				// Snaps to the page that contains the record: with 50 per page, start 57 gives
				// ((57-1)/50)*50+1 = 51.
				lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to page boundary
				CampaignReports.StartRecordNumber = lStartRec;
			}
		}

		// Load default values
		public void LoadDefaultValues()
		{
		}

		// Load search values for validation
		public void LoadSearchValues()
		{

			// Load search values
			// AG Call Callcenter

			CampaignReports.AGCallCallcenter.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_AGCallCallcenter"); // @FldVar
			// Raw query-string values, empty when the key is absent. RestoreSearchParms may
			// replace them afterwards.
			CampaignReports.AGCallCallcenter.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_AGCallCallcenter"); // @FldOpr

			// Campaigns Name
			CampaignReports.CampaignsName.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_CampaignsName"); // @FldVar
			CampaignReports.CampaignsName.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_CampaignsName"); // @FldOpr

			// AG Call Date
			CampaignReports.AGCallDate.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_AGCallDate"); // @FldVar
			// Only AGCallDate reads all five parts, which allows a two-value condition. The other
			// three fields read just a value and an operator.
			CampaignReports.AGCallDate.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_AGCallDate"); // @FldOpr
			CampaignReports.AGCallDate.AdvancedSearch.SearchCondition = XTR7_CallcentermaskeCY.ew_Get("v_AGCallDate"); // @FldCond
			CampaignReports.AGCallDate.AdvancedSearch.SearchValue2 = XTR7_CallcentermaskeCY.ew_Get("y_AGCallDate"); // @FldVal2
			CampaignReports.AGCallDate.AdvancedSearch.SearchOperator2 = XTR7_CallcentermaskeCY.ew_Get("w_AGCallDate"); // @FldOpr2

			// AG Call Agent
			CampaignReports.AGCallAgent.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_AGCallAgent"); // @FldVar
			CampaignReports.AGCallAgent.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_AGCallAgent"); // @FldOpr
		}

		// Load recordset
		public OdbcDataReader LoadRecordset()
		{

			// Call Recordset Selecting event
			CampaignReports.Recordset_Selecting(ref CampaignReports.CurrentFilter);

			// Load list page sql
			string sSql = CampaignReports.ListSQL;

			// Load recordset
			OdbcDataReader dr = null;
			// lTotalRecs starts at -1 and stays there when the reader is null or has no rows.
			lTotalRecs = -1;
			dr = Conn.GetDataReader(sSql);
			// Counting reads every row and leaves the reader spent, so it is closed and the same
			// SQL is run again to return a fresh reader at the first row. Three rows give
			// lTotalRecs 3 and two executions of the query.
			if (lTotalRecs < 0 && dr != null && dr.HasRows) {
				lTotalRecs = 0;
				while (dr.Read())
					lTotalRecs++;
				dr.Close();
				dr = Conn.GetDataReader(sSql);
			}

			// Call Recordset Selected event
			CampaignReports.Recordset_Selected(dr);
			// The caller owns the returned reader, which may be null.
			return dr;
		}

		// Load row based on key values
		public bool LoadRow()
		{
			OdbcDataReader rs = null;
			// Row_Selecting may rewrite the key filter. The result replaces CurrentFilter, so the
			// table's SQL then targets the keyed rows.
			string sFilter = CampaignReports.KeyFilter;

			// Call Row Selecting event
			CampaignReports.Row_Selecting(ref sFilter);
			CampaignReports.CurrentFilter = sFilter;
			string sSql = CampaignReports.SQL;
			try {
				rs = Conn.GetTempDataReader(sSql);
				// No row returns false, and any exception is also reported as false. The finally
				// block closes the temporary reader in every case.
				if (!rs.Read())
					return false;
				LoadRowValues(ref rs); // Load row values

				// Call Row Selected event
				CampaignReports.Row_Selected(rs);
				return true;
			} catch {
				return false;
			} finally {
				Conn.CloseTempDataReader();
			}
		}

		// Load row values from recordset
		public void LoadRowValues(ref OdbcDataReader RsRow)
		{
			// Copies each named column into its field's DbValue. A column missing from the query
			// makes the reader's name indexer throw.
			CampaignReports.CampaignsID.DbValue = RsRow["CampaignsID"];
			CampaignReports.CallcentersID.DbValue = RsRow["CallcentersID"];
			CampaignReports.AGCallCallcenter.DbValue = RsRow["AGCallCallcenter"];
			CampaignReports.CampaignsName.DbValue = RsRow["CampaignsName"];
			CampaignReports.OKCount.DbValue = RsRow["OKCount"];
			CampaignReports.NECount.DbValue = RsRow["NECount"];
			CampaignReports.KICount.DbValue = RsRow["KICount"];
			CampaignReports.FNCount.DbValue = RsRow["FNCount"];
			CampaignReports.WVCount.DbValue = RsRow["WVCount"];
			CampaignReports.QCCount.DbValue = RsRow["QCCount"];
			CampaignReports.UnbeCount.DbValue = RsRow["UnbeCount"];
			CampaignReports.FreiCount.DbValue = RsRow["FreiCount"];
			CampaignReports.PoolCount.DbValue = RsRow["PoolCount"];
			CampaignReports.VertCount.DbValue = RsRow["VertCount"];
			CampaignReports.TotalCount.DbValue = RsRow["TotalCount"];
			CampaignReports.AGCallAgent.DbValue = RsRow["AGCallAgent"];
			CampaignReports.AGCallDate.DbValue = RsRow["AGCallDate"];
			CampaignReports.CampaignsAdmin.DbValue = RsRow["CampaignsAdmin"];
		}

		// Render row values based on field settings
		public void RenderRow()
		{
			// Refreshed on every call, so the URLs follow the table object's current row.
			ViewUrl = CampaignReports.ViewUrl;
			EditUrl = CampaignReports.EditUrl;
			InlineEditUrl = CampaignReports.InlineEditUrl;
			CopyUrl = CampaignReports.CopyUrl;
			InlineCopyUrl = CampaignReports.InlineCopyUrl;
			DeleteUrl = CampaignReports.DeleteUrl;

			// Call Row_Rendering event
			CampaignReports.Row_Rendering();

			// Common render codes for all row types
			// AG Call Callcenter

			CampaignReports.AGCallCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
			CampaignReports.AGCallCallcenter.CellCssClass = "";
			CampaignReports.AGCallCallcenter.CellAttrs.Clear();
			CampaignReports.AGCallCallcenter.ViewAttrs.Clear();
			CampaignReports.AGCallCallcenter.EditAttrs.Clear();

			// Campaigns Name
			CampaignReports.CampaignsName.CellCssStyle = "width: 150px; white-space: nowrap;";
			CampaignReports.CampaignsName.CellCssClass = "";
			CampaignReports.CampaignsName.CellAttrs.Clear();
			CampaignReports.CampaignsName.ViewAttrs.Clear();
			CampaignReports.CampaignsName.EditAttrs.Clear();

			// OK Count
			CampaignReports.OKCount.CellCssStyle = "width: 75px; white-space: nowrap;";
			CampaignReports.OKCount.CellCssClass = "";
			CampaignReports.OKCount.CellAttrs.Clear();
			CampaignReports.OKCount.ViewAttrs.Clear();
			CampaignReports.OKCount.EditAttrs.Clear();

			// NE Count
			CampaignReports.NECount.CellCssStyle = "width: 75px; white-space: nowrap;";
			CampaignReports.NECount.CellCssClass = "";
			CampaignReports.NECount.CellAttrs.Clear();
			CampaignReports.NECount.ViewAttrs.Clear();
			CampaignReports.NECount.EditAttrs.Clear();

			// KI Count
			CampaignReports.KICount.CellCssStyle = "width: 75px; white-space: nowrap;";
			CampaignReports.KICount.CellCssClass = "";
			CampaignReports.KICount.CellAttrs.Clear();
			CampaignReports.KICount.ViewAttrs.Clear();
			CampaignReports.KICount.EditAttrs.Clear();

			// FN Count
			CampaignReports.FNCount.CellCssStyle = "width: 75px; white-space: nowrap;";
			CampaignReports.FNCount.CellCssClass = "";
			CampaignReports.FNCount.CellAttrs.Clear();
			CampaignReports.FNCount.ViewAttrs.Clear();
			CampaignReports.FNCount.EditAttrs.Clear();

			// WV Count
			CampaignReports.WVCount.CellCssStyle = "width: 70px; white-space: nowrap;";
			CampaignReports.WVCount.CellCssClass = "";
			CampaignReports.WVCount.CellAttrs.Clear();
			CampaignReports.WVCount.ViewAttrs.Clear();
			CampaignReports.WVCount.EditAttrs.Clear();

			// QC Count
			CampaignReports.QCCount.CellCssStyle = "width: 70px; white-space: nowrap;";
			CampaignReports.QCCount.CellCssClass = "";
			CampaignReports.QCCount.CellAttrs.Clear();
			CampaignReports.QCCount.ViewAttrs.Clear();
			CampaignReports.QCCount.EditAttrs.Clear();

			// Unbe Count
			CampaignReports.UnbeCount.CellCssStyle = "width: 75px; white-space: nowrap;";
			CampaignReports.UnbeCount.CellCssClass = "";
			CampaignReports.UnbeCount.CellAttrs.Clear();
			CampaignReports.UnbeCount.ViewAttrs.Clear();
			CampaignReports.UnbeCount.EditAttrs.Clear();

			// Frei Count
			CampaignReports.FreiCount.CellCssStyle = "width: 75px; white-space: nowrap;";
			CampaignReports.FreiCount.CellCssClass = "";
			CampaignReports.FreiCount.CellAttrs.Clear();
			CampaignReports.FreiCount.ViewAttrs.Clear();
			CampaignReports.FreiCount.EditAttrs.Clear();

			// Pool Count
			CampaignReports.PoolCount.CellCssStyle = "width: 75px; white-space: nowrap;";
			CampaignReports.PoolCount.CellCssClass = "";
			CampaignReports.PoolCount.CellAttrs.Clear();
			CampaignReports.PoolCount.ViewAttrs.Clear();
			CampaignReports.PoolCount.EditAttrs.Clear();

			// Vert Count
			CampaignReports.VertCount.CellCssStyle = "width: 75px; white-space: nowrap;";
			CampaignReports.VertCount.CellCssClass = "";
			CampaignReports.VertCount.CellAttrs.Clear();
			CampaignReports.VertCount.ViewAttrs.Clear();
			CampaignReports.VertCount.EditAttrs.Clear();

			// Total Count
			CampaignReports.TotalCount.CellCssStyle = "width: 75px; white-space: nowrap;";
			CampaignReports.TotalCount.CellCssClass = "";
			CampaignReports.TotalCount.CellAttrs.Clear();
			CampaignReports.TotalCount.ViewAttrs.Clear();
			CampaignReports.TotalCount.EditAttrs.Clear();

			// AG Call Date
			CampaignReports.AGCallDate.CellCssStyle = "white-space: nowrap;";
			CampaignReports.AGCallDate.CellCssClass = "";
			CampaignReports.AGCallDate.CellAttrs.Clear();
			CampaignReports.AGCallDate.ViewAttrs.Clear();
			CampaignReports.AGCallDate.EditAttrs.Clear();

			// Campaigns Admin
			CampaignReports.CampaignsAdmin.CellCssStyle = "white-space: nowrap;";
			CampaignReports.CampaignsAdmin.CellCssClass = "";
			CampaignReports.CampaignsAdmin.CellAttrs.Clear();
			CampaignReports.CampaignsAdmin.ViewAttrs.Clear();
			CampaignReports.CampaignsAdmin.EditAttrs.Clear();
			// Totals grow for every row type except the two aggregate types, and only from numeric
			// values, so a null or text cell adds nothing. OK counts 3 and 5 give a total of 8,
			// which the aggregate row later shows.
			if (CampaignReports.RowType != XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT && CampaignReports.RowType != XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATE) { // Skip aggregate row
				if (Information.IsNumeric(CampaignReports.OKCount.CurrentValue))
					CampaignReports.OKCount.Total += XTR7_CallcentermaskeCY.ew_ConvertToDouble(CampaignReports.OKCount.CurrentValue); // Accumulate total
				if (Information.IsNumeric(CampaignReports.NECount.CurrentValue))
					CampaignReports.NECount.Total += XTR7_CallcentermaskeCY.ew_ConvertToDouble(CampaignReports.NECount.CurrentValue); // Accumulate total
				if (Information.IsNumeric(CampaignReports.KICount.CurrentValue))
					CampaignReports.KICount.Total += XTR7_CallcentermaskeCY.ew_ConvertToDouble(CampaignReports.KICount.CurrentValue); // Accumulate total
				if (Information.IsNumeric(CampaignReports.FNCount.CurrentValue))
					CampaignReports.FNCount.Total += XTR7_CallcentermaskeCY.ew_ConvertToDouble(CampaignReports.FNCount.CurrentValue); // Accumulate total
				if (Information.IsNumeric(CampaignReports.WVCount.CurrentValue))
					CampaignReports.WVCount.Total += XTR7_CallcentermaskeCY.ew_ConvertToDouble(CampaignReports.WVCount.CurrentValue); // Accumulate total
				if (Information.IsNumeric(CampaignReports.QCCount.CurrentValue))
					CampaignReports.QCCount.Total += XTR7_CallcentermaskeCY.ew_ConvertToDouble(CampaignReports.QCCount.CurrentValue); // Accumulate total
				if (Information.IsNumeric(CampaignReports.UnbeCount.CurrentValue))
					CampaignReports.UnbeCount.Total += XTR7_CallcentermaskeCY.ew_ConvertToDouble(CampaignReports.UnbeCount.CurrentValue); // Accumulate total
				if (Information.IsNumeric(CampaignReports.FreiCount.CurrentValue))
					CampaignReports.FreiCount.Total += XTR7_CallcentermaskeCY.ew_ConvertToDouble(CampaignReports.FreiCount.CurrentValue); // Accumulate total
				if (Information.IsNumeric(CampaignReports.PoolCount.CurrentValue))
					CampaignReports.PoolCount.Total += XTR7_CallcentermaskeCY.ew_ConvertToDouble(CampaignReports.PoolCount.CurrentValue); // Accumulate total
				if (Information.IsNumeric(CampaignReports.VertCount.CurrentValue))
					CampaignReports.VertCount.Total += XTR7_CallcentermaskeCY.ew_ConvertToDouble(CampaignReports.VertCount.CurrentValue); // Accumulate total
				if (Information.IsNumeric(CampaignReports.TotalCount.CurrentValue))
					CampaignReports.TotalCount.Total += XTR7_CallcentermaskeCY.ew_ConvertToDouble(CampaignReports.TotalCount.CurrentValue); // Accumulate total
			}
			if (CampaignReports.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW) { // View row

				// AG Call Callcenter
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(CampaignReports.AGCallCallcenter.CurrentValue)) {
					// Looks up the Callcenters row with this ID that also passes the active and
					// parent filters, and shows its name. With no match the raw value is shown. An
					// empty value becomes DBNull, which Convert.ToString turns into '' before
					// upper-casing.
					sFilterWrk = "[CallcentersID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(CampaignReports.AGCallCallcenter.CurrentValue);
				sSqlWrk = "SELECT [CallcentersName] FROM " + "[Callcenters]";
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
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
				sSqlWrk = sSqlWrk + " ORDER BY [CallcentersName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						CampaignReports.AGCallCallcenter.ViewValue = drWrk["CallcentersName"];
					} else {
						CampaignReports.AGCallCallcenter.ViewValue = CampaignReports.AGCallCallcenter.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					 CampaignReports.AGCallCallcenter.ViewValue = DBNull.Value;
				}
				// Every outcome ends as upper-case text.
				CampaignReports.AGCallCallcenter.ViewValue = Convert.ToString(CampaignReports.AGCallCallcenter.ViewValue).ToUpper();
				CampaignReports.AGCallCallcenter.CssStyle = "";
				CampaignReports.AGCallCallcenter.CssClass = "";
				CampaignReports.AGCallCallcenter.ViewCustomAttributes = "";

				// AG Call Agent
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(CampaignReports.AGCallAgent.CurrentValue)) {
					// Shows AdminsName, the ew_ValueSeparator(0) text and AdminsNickname of the
					// matching Admins row at level 5 or 1. With no match the raw value is shown.
					sFilterWrk = "[AdminsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(CampaignReports.AGCallAgent.CurrentValue);
				sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM " + "[Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "")
					sWhereWrk += " AND ";
				sWhereWrk += "([AdminsLevel] = 5 OR [AdminsLevel] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
				sSqlWrk = sSqlWrk + " ORDER BY [AdminsName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						CampaignReports.AGCallAgent.ViewValue = drWrk["AdminsName"];
					CampaignReports.AGCallAgent.ViewValue = CampaignReports.AGCallAgent.ViewValue + XTR7_CallcentermaskeCY.ew_ValueSeparator(0) + drWrk["AdminsNickname"];
					} else {
						CampaignReports.AGCallAgent.ViewValue = CampaignReports.AGCallAgent.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					 CampaignReports.AGCallAgent.ViewValue = DBNull.Value;
				}
				CampaignReports.AGCallAgent.ViewValue = Convert.ToString(CampaignReports.AGCallAgent.ViewValue).ToUpper();
				CampaignReports.AGCallAgent.CssStyle = "";
				CampaignReports.AGCallAgent.CssClass = "";
				CampaignReports.AGCallAgent.ViewCustomAttributes = "";

				// Campaigns Name
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(CampaignReports.CampaignsName.CurrentValue)) {
					// Matched by name text inside quotes, after ew_AdjustSql. The result is
					// trimmed rather than upper-cased.
					sFilterWrk = "[CampaignsName] = '" + XTR7_CallcentermaskeCY.ew_AdjustSql(CampaignReports.CampaignsName.CurrentValue) + "'";
				sSqlWrk = "SELECT [CampaignsName] FROM " + "[Campaigns]";
				sWhereWrk = "";
				if (sWhereWrk != "")
					sWhereWrk += " AND ";
				sWhereWrk += "([CampaignsActive] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
				sSqlWrk = sSqlWrk + " ORDER BY [CampaignsName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						CampaignReports.CampaignsName.ViewValue = drWrk["CampaignsName"];
					} else {
						CampaignReports.CampaignsName.ViewValue = CampaignReports.CampaignsName.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					 CampaignReports.CampaignsName.ViewValue = DBNull.Value;
				}
				CampaignReports.CampaignsName.ViewValue = Convert.ToString(CampaignReports.CampaignsName.ViewValue).Trim();
				CampaignReports.CampaignsName.CssStyle = "";
				CampaignReports.CampaignsName.CssClass = "";
				CampaignReports.CampaignsName.ViewCustomAttributes = "";

				// Chart category
				string sCatName = ew_HtmlEncode(CampaignReports.CampaignsName.ViewValue);
				// The shown campaign name is HTML-encoded before it goes into the category's
				// attribute text.
				strCatXML = strCatXML + "<category name='" + sCatName + "' hoverText='" + sCatName + "'/>";

				// OK Count
				CampaignReports.OKCount.ViewValue = CampaignReports.OKCount.CurrentValue;
				CampaignReports.OKCount.CssStyle = "font-weight:bold;text-align:right;color:#ff4500;";
				CampaignReports.OKCount.CssClass = "";
				CampaignReports.OKCount.ViewCustomAttributes = "";
				// The chart gets the raw count, not the styled ViewValue.
				strAGOKXML = strAGOKXML + "<set value='" + CampaignReports.OKCount.CurrentValue + "' />";

				// NE Count
				CampaignReports.NECount.ViewValue = CampaignReports.NECount.CurrentValue;
				CampaignReports.NECount.CssStyle = "text-align:right;";
				CampaignReports.NECount.CssClass = "";
				CampaignReports.NECount.ViewCustomAttributes = "";

				// KI Count
				CampaignReports.KICount.ViewValue = CampaignReports.KICount.CurrentValue;
				CampaignReports.KICount.CssStyle = "text-align:right;";
				CampaignReports.KICount.CssClass = "";
				CampaignReports.KICount.ViewCustomAttributes = "";

				// FN Count
				CampaignReports.FNCount.ViewValue = CampaignReports.FNCount.CurrentValue;
				CampaignReports.FNCount.CssStyle = "text-align:right;";
				CampaignReports.FNCount.CssClass = "";
				CampaignReports.FNCount.ViewCustomAttributes = "";

				// WV Count
				CampaignReports.WVCount.ViewValue = CampaignReports.WVCount.CurrentValue;
				CampaignReports.WVCount.CssStyle = "text-align:right;";
				CampaignReports.WVCount.CssClass = "";
				CampaignReports.WVCount.ViewCustomAttributes = "";

				// QC Count
				CampaignReports.QCCount.ViewValue = CampaignReports.QCCount.CurrentValue;
				CampaignReports.QCCount.CssStyle = "font-weight:bold;text-align:right;color:#0000ff;";
				CampaignReports.QCCount.CssClass = "";
				CampaignReports.QCCount.ViewCustomAttributes = "";
				strQCOKXML = strQCOKXML + "<set value='" + CampaignReports.QCCount.CurrentValue + "' />";

				// Unbe Count
				CampaignReports.UnbeCount.ViewValue = CampaignReports.UnbeCount.CurrentValue;
				CampaignReports.UnbeCount.CssStyle = "text-align:right;";
				CampaignReports.UnbeCount.CssClass = "";
				CampaignReports.UnbeCount.ViewCustomAttributes = "";

				// Frei Count
				CampaignReports.FreiCount.ViewValue = CampaignReports.FreiCount.CurrentValue;
				CampaignReports.FreiCount.CssStyle = "text-align:right;";
				CampaignReports.FreiCount.CssClass = "";
				CampaignReports.FreiCount.ViewCustomAttributes = "";

				// Pool Count
				CampaignReports.PoolCount.ViewValue = CampaignReports.PoolCount.CurrentValue;
				CampaignReports.PoolCount.CssStyle = "text-align:right;";
				CampaignReports.PoolCount.CssClass = "";
				CampaignReports.PoolCount.ViewCustomAttributes = "";

				// Vert Count
				CampaignReports.VertCount.ViewValue = CampaignReports.VertCount.CurrentValue;
				CampaignReports.VertCount.CssStyle = "text-align:right;";
				CampaignReports.VertCount.CssClass = "";
				CampaignReports.VertCount.ViewCustomAttributes = "";

				// Total Count
				CampaignReports.TotalCount.ViewValue = CampaignReports.TotalCount.CurrentValue;
				CampaignReports.TotalCount.CssStyle = "text-align:right;";
				CampaignReports.TotalCount.CssClass = "";
				CampaignReports.TotalCount.ViewCustomAttributes = "";

				// OK percentage of OK and KI (chart value)
				int iOKCount = Convert.ToInt32(CampaignReports.OKCount.CurrentValue);
				int iKICount = Convert.ToInt32(CampaignReports.KICount.CurrentValue);
				string sOKPro = "";
				// An empty value is still appended when OK is 0 or when the share reaches 100 (KI
				// 0), so this series keeps one entry per category.
				if (iOKCount + iKICount > 0 && iOKCount > 0) {
					double dOKPro = 100.0 * iOKCount / (iOKCount + iKICount);
					if (dOKPro < 100)
						sOKPro = Convert.ToString(Math.Round(dOKPro, 2), CultureInfo.InvariantCulture);
				}
				strOKProXML = strOKProXML + "<set value='" + sOKPro + "' />";

				// AG Call Date
				CampaignReports.AGCallDate.ViewValue = CampaignReports.AGCallDate.CurrentValue;
				CampaignReports.AGCallDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(CampaignReports.AGCallDate.ViewValue, 7);
				CampaignReports.AGCallDate.CssStyle = "";
				CampaignReports.AGCallDate.CssClass = "";
				CampaignReports.AGCallDate.ViewCustomAttributes = "";

				// Campaigns Admin
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(CampaignReports.CampaignsAdmin.CurrentValue)) {
					// Looked up in [dbo].[Admins] with no level filter, unlike the agent lookup
					// above, and the name is upper-cased.
					sFilterWrk = "[AdminsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(CampaignReports.CampaignsAdmin.CurrentValue);
				sSqlWrk = "SELECT [AdminsName] FROM " + "[dbo].[Admins]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
				sSqlWrk = sSqlWrk + " ORDER BY [AdminsName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						CampaignReports.CampaignsAdmin.ViewValue = drWrk["AdminsName"];
					} else {
						CampaignReports.CampaignsAdmin.ViewValue = CampaignReports.CampaignsAdmin.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					 CampaignReports.CampaignsAdmin.ViewValue = DBNull.Value;
				}
				CampaignReports.CampaignsAdmin.ViewValue = Convert.ToString(CampaignReports.CampaignsAdmin.ViewValue).ToUpper();
				CampaignReports.CampaignsAdmin.CssStyle = "";
				CampaignReports.CampaignsAdmin.CssClass = "";
				CampaignReports.CampaignsAdmin.ViewCustomAttributes = "";

				// AG Call Callcenter
				CampaignReports.AGCallCallcenter.HrefValue = "";
				CampaignReports.AGCallCallcenter.TooltipValue = "";

				// Campaigns Name
				CampaignReports.CampaignsName.HrefValue = "";
				CampaignReports.CampaignsName.TooltipValue = "";

				// OK Count
				CampaignReports.OKCount.HrefValue = "";
				CampaignReports.OKCount.TooltipValue = "";

				// NE Count
				CampaignReports.NECount.HrefValue = "";
				CampaignReports.NECount.TooltipValue = "";

				// KI Count
				CampaignReports.KICount.HrefValue = "";
				CampaignReports.KICount.TooltipValue = "";

				// FN Count
				CampaignReports.FNCount.HrefValue = "";
				CampaignReports.FNCount.TooltipValue = "";

				// WV Count
				CampaignReports.WVCount.HrefValue = "";
				CampaignReports.WVCount.TooltipValue = "";

				// QC Count
				CampaignReports.QCCount.HrefValue = "";
				CampaignReports.QCCount.TooltipValue = "";

				// Unbe Count
				CampaignReports.UnbeCount.HrefValue = "";
				CampaignReports.UnbeCount.TooltipValue = "";

				// Frei Count
				CampaignReports.FreiCount.HrefValue = "";
				CampaignReports.FreiCount.TooltipValue = "";

				// Pool Count
				CampaignReports.PoolCount.HrefValue = "";
				CampaignReports.PoolCount.TooltipValue = "";

				// Vert Count
				CampaignReports.VertCount.HrefValue = "";
				CampaignReports.VertCount.TooltipValue = "";

				// Total Count
				CampaignReports.TotalCount.HrefValue = "";
				CampaignReports.TotalCount.TooltipValue = "";

				// AG Call Date
				CampaignReports.AGCallDate.HrefValue = "";
				CampaignReports.AGCallDate.TooltipValue = "";

				// Campaigns Admin
				CampaignReports.CampaignsAdmin.HrefValue = "";
				CampaignReports.CampaignsAdmin.TooltipValue = "";
			} else if (CampaignReports.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_SEARCH) { // Search row

				// AG Call Callcenter
				CampaignReports.AGCallCallcenter.EditCustomAttributes = "";
				// Search row: dropdown choices come from the same tables with the same active
				// filters as the view lookups. Each list is narrowed by that table's
				// AddUserIDFilter and sorted by name.
				sFilterWrk = "";
				sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM " + "[Callcenters]";
				sWhereWrk = "([CallcentersID] > 1)";
				if (sWhereWrk != "")
					sWhereWrk += " AND ";
				sWhereWrk += "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "")
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
				sSqlWrk = sSqlWrk + " ORDER BY [CallcentersName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				// A placeholder entry goes in at index 0: key '0' holds an empty value and key '1'
				// the 'PleaseSelect' phrase, so the first choice carries no value.
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary)alwrk[0]).Add("0", ""); // Empty value
				((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect")); // Select message
				CampaignReports.AGCallCallcenter.EditValue = alwrk;

				// Campaigns Name
				CampaignReports.CampaignsName.EditCustomAttributes = "";
				sFilterWrk = "";
				// The name serves as both the option value and its display text.
				sSqlWrk = "SELECT [CampaignsName] AS CampaignsName1, [CampaignsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM " + "[Campaigns]";
				sWhereWrk = "";
				if (sWhereWrk != "")
					sWhereWrk += " AND ";
				sWhereWrk += "([CampaignsActive] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				sWhereWrk = Campaigns.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "")
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
				sSqlWrk = sSqlWrk + " ORDER BY [CampaignsName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary)alwrk[0]).Add("0", ""); // Empty value
				((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect")); // Select message
				CampaignReports.CampaignsName.EditValue = alwrk;

				// OK Count
				CampaignReports.OKCount.EditCustomAttributes = "";
				// The count columns get no input in LoadSearchValues, so their edit values echo
				// whatever AdvancedSearch.SearchValue holds, HTML-encoded.
				CampaignReports.OKCount.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CampaignReports.OKCount.AdvancedSearch.SearchValue);

				// NE Count
				CampaignReports.NECount.EditCustomAttributes = "";
				CampaignReports.NECount.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CampaignReports.NECount.AdvancedSearch.SearchValue);

				// KI Count
				CampaignReports.KICount.EditCustomAttributes = "";
				CampaignReports.KICount.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CampaignReports.KICount.AdvancedSearch.SearchValue);

				// FN Count
				CampaignReports.FNCount.EditCustomAttributes = "";
				CampaignReports.FNCount.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CampaignReports.FNCount.AdvancedSearch.SearchValue);

				// WV Count
				CampaignReports.WVCount.EditCustomAttributes = "";
				CampaignReports.WVCount.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CampaignReports.WVCount.AdvancedSearch.SearchValue);

				// QC Count
				CampaignReports.QCCount.EditCustomAttributes = "";
				CampaignReports.QCCount.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CampaignReports.QCCount.AdvancedSearch.SearchValue);

				// Unbe Count
				CampaignReports.UnbeCount.EditCustomAttributes = "";
				CampaignReports.UnbeCount.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CampaignReports.UnbeCount.AdvancedSearch.SearchValue);

				// Frei Count
				CampaignReports.FreiCount.EditCustomAttributes = "";
				CampaignReports.FreiCount.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CampaignReports.FreiCount.AdvancedSearch.SearchValue);

				// Pool Count
				CampaignReports.PoolCount.EditCustomAttributes = "";
				CampaignReports.PoolCount.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CampaignReports.PoolCount.AdvancedSearch.SearchValue);

				// Vert Count
				CampaignReports.VertCount.EditCustomAttributes = "";
				CampaignReports.VertCount.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CampaignReports.VertCount.AdvancedSearch.SearchValue);

				// Total Count
				CampaignReports.TotalCount.EditCustomAttributes = "";
				CampaignReports.TotalCount.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CampaignReports.TotalCount.AdvancedSearch.SearchValue);

				// AG Call Agent
				CampaignReports.AGCallAgent.EditCustomAttributes = "";
				sFilterWrk = "";
				// Agent choices are limited to level 5, narrower than the 5-or-1 filter used when
				// an agent is shown in view rows.
				sSqlWrk = "SELECT [AdminsID], [AdminsName], [AdminsNickname], [AdminsCallcenter] FROM " + "[Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "")
					sWhereWrk += " AND ";
				sWhereWrk += "([AdminsLevel] = 5)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "")
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
				sSqlWrk = sSqlWrk + " ORDER BY [AdminsName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				// The agent placeholder fills four slots, keys '0' to '3', one for each selected
				// column.
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary)alwrk[0]).Add("0", ""); // Empty value
				((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect")); // Select message
				((OrderedDictionary)alwrk[0]).Add("2", ""); // Advanced filter
				((OrderedDictionary)alwrk[0]).Add("3", ""); // Drop down display field
				CampaignReports.AGCallAgent.EditValue = alwrk;

				// AG Call Date
				CampaignReports.AGCallDate.EditCustomAttributes = "";
				// The date search has two inputs, EditValue and EditValue2, holding the first and
				// second search values.
				CampaignReports.AGCallDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CampaignReports.AGCallDate.AdvancedSearch.SearchValue);

				// AG Call Date
				CampaignReports.AGCallDate.EditCustomAttributes = "";
				CampaignReports.AGCallDate.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(CampaignReports.AGCallDate.AdvancedSearch.SearchValue2);

				// Campaigns Admin
				CampaignReports.CampaignsAdmin.EditCustomAttributes = "";
			} else if (CampaignReports.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT) { // Initialize aggregate row
				// Resets every running total. It must be rendered before the view rows, or totals
				// carry over from earlier rows rendered by this object.
				CampaignReports.OKCount.Total = 0; // Initialize total
				CampaignReports.NECount.Total = 0; // Initialize total
				CampaignReports.KICount.Total = 0; // Initialize total
				CampaignReports.FNCount.Total = 0; // Initialize total
				CampaignReports.WVCount.Total = 0; // Initialize total
				CampaignReports.QCCount.Total = 0; // Initialize total
				CampaignReports.UnbeCount.Total = 0; // Initialize total
				CampaignReports.FreiCount.Total = 0; // Initialize total
				CampaignReports.PoolCount.Total = 0; // Initialize total
				CampaignReports.VertCount.Total = 0; // Initialize total
				CampaignReports.TotalCount.Total = 0; // Initialize total
			} else if (CampaignReports.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATE) { // Aggregate row

				// OK Count
				CampaignReports.OKCount.CurrentValue = CampaignReports.OKCount.Total;
				CampaignReports.OKCount.ViewValue = CampaignReports.OKCount.CurrentValue;
				CampaignReports.OKCount.CssStyle = "font-weight:bold;text-align:right;color:#ff4500;";
				CampaignReports.OKCount.CssClass = "";
				CampaignReports.OKCount.ViewCustomAttributes = "";
				CampaignReports.OKCount.HrefValue = ""; // Clear href value

				// NE Count
				CampaignReports.NECount.CurrentValue = CampaignReports.NECount.Total;
				CampaignReports.NECount.ViewValue = CampaignReports.NECount.CurrentValue;
				CampaignReports.NECount.CssStyle = "text-align:right;";
				CampaignReports.NECount.CssClass = "";
				CampaignReports.NECount.ViewCustomAttributes = "";
				CampaignReports.NECount.HrefValue = ""; // Clear href value

				// KI Count
				CampaignReports.KICount.CurrentValue = CampaignReports.KICount.Total;
				CampaignReports.KICount.ViewValue = CampaignReports.KICount.CurrentValue;
				CampaignReports.KICount.CssStyle = "text-align:right;";
				CampaignReports.KICount.CssClass = "";
				CampaignReports.KICount.ViewCustomAttributes = "";
				CampaignReports.KICount.HrefValue = ""; // Clear href value

				// FN Count
				CampaignReports.FNCount.CurrentValue = CampaignReports.FNCount.Total;
				CampaignReports.FNCount.ViewValue = CampaignReports.FNCount.CurrentValue;
				CampaignReports.FNCount.CssStyle = "text-align:right;";
				CampaignReports.FNCount.CssClass = "";
				CampaignReports.FNCount.ViewCustomAttributes = "";
				CampaignReports.FNCount.HrefValue = ""; // Clear href value

				// WV Count
				CampaignReports.WVCount.CurrentValue = CampaignReports.WVCount.Total;
				CampaignReports.WVCount.ViewValue = CampaignReports.WVCount.CurrentValue;
				CampaignReports.WVCount.CssStyle = "text-align:right;";
				CampaignReports.WVCount.CssClass = "";
				CampaignReports.WVCount.ViewCustomAttributes = "";
				CampaignReports.WVCount.HrefValue = ""; // Clear href value

				// QC Count
				CampaignReports.QCCount.CurrentValue = CampaignReports.QCCount.Total;
				CampaignReports.QCCount.ViewValue = CampaignReports.QCCount.CurrentValue;
				CampaignReports.QCCount.CssStyle = "font-weight:bold;text-align:right;color:#0000ff;";
				CampaignReports.QCCount.CssClass = "";
				CampaignReports.QCCount.ViewCustomAttributes = "";
				CampaignReports.QCCount.HrefValue = ""; // Clear href value

				// Unbe Count
				CampaignReports.UnbeCount.CurrentValue = CampaignReports.UnbeCount.Total;
				CampaignReports.UnbeCount.ViewValue = CampaignReports.UnbeCount.CurrentValue;
				CampaignReports.UnbeCount.CssStyle = "text-align:right;";
				CampaignReports.UnbeCount.CssClass = "";
				CampaignReports.UnbeCount.ViewCustomAttributes = "";
				CampaignReports.UnbeCount.HrefValue = ""; // Clear href value

				// Frei Count
				CampaignReports.FreiCount.CurrentValue = CampaignReports.FreiCount.Total;
				CampaignReports.FreiCount.ViewValue = CampaignReports.FreiCount.CurrentValue;
				CampaignReports.FreiCount.CssStyle = "text-align:right;";
				CampaignReports.FreiCount.CssClass = "";
				CampaignReports.FreiCount.ViewCustomAttributes = "";
				CampaignReports.FreiCount.HrefValue = ""; // Clear href value

				// Pool Count
				CampaignReports.PoolCount.CurrentValue = CampaignReports.PoolCount.Total;
				CampaignReports.PoolCount.ViewValue = CampaignReports.PoolCount.CurrentValue;
				CampaignReports.PoolCount.CssStyle = "text-align:right;";
				CampaignReports.PoolCount.CssClass = "";
				CampaignReports.PoolCount.ViewCustomAttributes = "";
				CampaignReports.PoolCount.HrefValue = ""; // Clear href value

				// Vert Count
				CampaignReports.VertCount.CurrentValue = CampaignReports.VertCount.Total;
				CampaignReports.VertCount.ViewValue = CampaignReports.VertCount.CurrentValue;
				CampaignReports.VertCount.CssStyle = "text-align:right;";
				CampaignReports.VertCount.CssClass = "";
				CampaignReports.VertCount.ViewCustomAttributes = "";
				CampaignReports.VertCount.HrefValue = ""; // Clear href value

				// Total Count
				CampaignReports.TotalCount.CurrentValue = CampaignReports.TotalCount.Total;
				CampaignReports.TotalCount.ViewValue = CampaignReports.TotalCount.CurrentValue;
				CampaignReports.TotalCount.CssStyle = "text-align:right;";
				CampaignReports.TotalCount.CssClass = "";
				CampaignReports.TotalCount.ViewCustomAttributes = "";
				CampaignReports.TotalCount.HrefValue = ""; // Clear href value
			}
			// Row_Rendered is skipped only for the initialising aggregate row.
			if (CampaignReports.RowType != XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT)
				CampaignReports.Row_Rendered();
		}

		// Validate search
		public bool ValidateSearch()
		{

			// Initialize
			ParentPage.gsSearchError = "";
			// Accepts every search after clearing gsSearchError, which Page_Main checks before it
			// builds the advanced search clause.
			return true;
		}

		// Load advanced search
		public void LoadAdvancedSearch()
		{
			// Restores only the stored values, not operators or conditions, for the same keys that
			// ResetAdvancedSearchParms clears.
			CampaignReports.AGCallCallcenter.AdvancedSearch.SearchValue = CampaignReports.GetAdvancedSearch("x_AGCallCallcenter");
			CampaignReports.CampaignsName.AdvancedSearch.SearchValue = CampaignReports.GetAdvancedSearch("x_CampaignsName");
			CampaignReports.AGCallDate.AdvancedSearch.SearchValue = CampaignReports.GetAdvancedSearch("x_AGCallDate");
			CampaignReports.AGCallDate.AdvancedSearch.SearchValue2 = CampaignReports.GetAdvancedSearch("y_AGCallDate");
			CampaignReports.AGCallAgent.AdvancedSearch.SearchValue = CampaignReports.GetAdvancedSearch("x_AGCallAgent");
		}

		//
		// Page_Load
		//
		public void Page_Load()
		{
		}

		//
		// Page_Unload
		//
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

		// Form_CustomValidate event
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
	}
}
