public partial class Sperrlistelist : XTR7_CallcentermaskeCY {
	public cSperrliste_list Sperrliste_list;

	// Page Load event
	protected void Page_Load(object sender, System.EventArgs e) {
		Sperrliste_list = new cSperrliste_list(this);
		Sperrliste_list.Page_Init();
		Response.Buffer = true;
		// Disables caching so that Back does not show a stale list after a delete or a permission
		// change.
		Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
		Sperrliste_list.Page_Main();
	}

	// Page Unload event
	protected void Page_Unload(object sender, System.EventArgs e) {
		if (Sperrliste_list != null)
			Sperrliste_list.Dispose();
	}


public class cSperrliste_list : XTR7_CallcentermaskeCY.XTR7Page, System.IDisposable
{
	private System.Collections.ArrayList RsWrk; // TempDataReader
	private System.Data.Common.DbDataReader drWrk; // DataReader
	private string sSqlWrk; // Sql
	private string sWhereWrk; // Where
	private string sFilterWrk; // Filter
	private string[] arwrk; // Array
	private System.Collections.ArrayList alwrk; // ArrayList
	private System.Collections.Specialized.OrderedDictionary odwrk; // OrderedDictionary
	private string[] armultiwrk; // Multi-Selected values
	public int lDisplayRecs;
	public int lStartRec;
	public int lStopRec;
	public int lTotalRecs;
	public int lRecRange;
	public string sSrchWhere;
	public int lRecCnt;

	// DB table properties
	public int lEditRowCnt;
	public int lRowCnt;
	public int lRowIndex;
	public int lRecPerRow;
	public int lColCnt;
	public string sDbMasterFilter;
	public string sDbDetailFilter;
	public bool bMasterRecordExists;
	public XTR7_CallcentermaskeCY.cListOptions ListOptions; // List options
	public string sMultiSelectKey;
	public bool RestoreSearch; // Restore search
	public int x_ewPriv;
	public XTR7_CallcentermaskeCY.cNumericPager Pager; // Pager

	// Message Property
	public string Message {
		get { return System.Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]); }
		set {
			// A new message is appended with <br> unless it equals the one already stored, so the
			// same text does not repeat within one request.
			if (XTR7_CallcentermaskeCY.ew_NotEmpty(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"])) {
				if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], value))
					XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
			} else {
				XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;
			}
		}
	}

	// Show message
	public void ShowMessage() {
		string sMessage = Message;
			Message_Showing(ref sMessage);
		if (!XTR7_CallcentermaskeCY.ew_Empty(sMessage)) {
			XTR7_CallcentermaskeCY.ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
		}
		// The message is cleared once shown, so it appears only once.
		XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
	}
	protected string m_DebugMsg = "";
	public string DebugMsg 
	{ 
		get
		{
			if (XTR7_CallcentermaskeCY.ew_Empty(m_DebugMsg))
				return m_DebugMsg;
			else
				return "<p>" + m_DebugMsg + "</p>";
		}
		set
		{
			if (!XTR7_CallcentermaskeCY.ew_Empty(m_DebugMsg))
				m_DebugMsg += "<br />" + value;
			else
				m_DebugMsg = value;
		}
	}
	// URLs
	public string PageUrl { get {
		string sUrl = XTR7_CallcentermaskeCY.ew_CurrentPage() + "?";
		// The t token lets IsPageRequest tell this table's requests apart when several pages share
		// one handler.
		if (Sperrliste.UseTokenInUrl) 
			sUrl += "t=" + Sperrliste.TableVar + "&"; // Add page token
		return sUrl;
	} }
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

	public bool IsPageRequest() { // Is page request
		if (Sperrliste.UseTokenInUrl) {
			bool IsPageRequest = false;
			if (ObjForm != null)
				IsPageRequest = Sperrliste.TableVar == ObjForm.GetValue("t");
			// A t value in the query string takes precedence over the posted form value.
			if (!XTR7_CallcentermaskeCY.ew_Empty(XTR7_CallcentermaskeCY.ew_Get("t")))
				IsPageRequest = Sperrliste.TableVar == XTR7_CallcentermaskeCY.ew_Get("t");
			return IsPageRequest;
		} else {
			return true;
		}
	}
	public Sperrlistelist AspNetPage { get { return (Sperrlistelist)m_ParentPage; } }
	public XTR7_CallcentermaskeCY.cSperrliste Sperrliste { get { return base.ParentPage.Sperrliste; } set { base.ParentPage.Sperrliste = value; } }
	public XTR7_CallcentermaskeCY.cAdmins Admins { get { return base.ParentPage.Admins; } set { base.ParentPage.Admins = value; } }

	// class constructor
	public cSperrliste_list(XTR7_CallcentermaskeCY APage) {
		m_ParentPage = APage;
		m_Page = this;
		m_PageID = "list";
		m_PageObjName = "Sperrliste_list";
		m_PageObjTypeName = "cSperrliste_list";

		// Initialize Language object
		Language = new XTR7_CallcentermaskeCY.cLanguage(this);

		// Initialize table object
		m_TableName = "Sperrliste";
		Sperrliste = new XTR7_CallcentermaskeCY.cSperrliste(this);
		Admins = new XTR7_CallcentermaskeCY.cAdmins(this);

		// Initialize export URLs
		ExportPrintUrl = PageUrl + "export=print";
		ExportExcelUrl = PageUrl + "export=excel";
		ExportWordUrl = PageUrl + "export=word";
		ExportHtmlUrl = PageUrl + "export=html";
		ExportXmlUrl = PageUrl + "export=xml";
		ExportCsvUrl = PageUrl + "export=csv";
		AddUrl = Sperrliste.AddUrl;

		// Initialize inline URLs
		InlineAddUrl = PageUrl + "a=add";
		GridAddUrl = PageUrl + "a=gridadd";
		GridEditUrl = PageUrl + "a=gridedit";
		MultiDeleteUrl = "Sperrlistedelete.aspx";
		MultiUpdateUrl = "Sperrlisteupdate.aspx";

		// Open connection
		Conn = new XTR7_CallcentermaskeCY.cConnection();
		ListOptions = new XTR7_CallcentermaskeCY.cListOptions();
	} // end class constructor

	//
	// Page_Init
	//
	public void Page_Init() {

		// User profile
		UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
		UserProfile.LoadProfile(System.Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"]));

		// Security
		Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
		// Page_Terminate redirects through Response.Redirect, which ends the request. The checks
		// below therefore only run for a user whose password is not expired and who is logged in.
		if (Security.IsPasswordExpired())
			Page_Terminate("changepwd.aspx");
		if (!Security.IsLoggedIn()) Security.AutoLogin();
		if (!Security.IsLoggedIn()) {
			Security.SaveLastUrl();
			Page_Terminate("login.aspx");
		}
		Security.TablePermission_Loading();
		Security.LoadCurrentUserLevel(TableName);
		Security.TablePermission_Loaded();
		// A logged-in user without list rights is sent back to login, and the URL is saved so they
		// can return. Page_Main also filters with (0=1) when CanList is false, which guards the
		// case where no redirect happens.
		if (!Security.CanList) {
			Security.SaveLastUrl();
			Page_Terminate("login.aspx");
		}
		Security.UserID_Loading();
		if (Security.IsLoggedIn()) Security.LoadUserID();
		Security.UserID_Loaded();
		// The profile is checked against the current session ID. System administrators' profiles
		// are never written back to the database.
		if (UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID)) {
			if (!Security.IsSysAdmin()) {
				UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
			}
		} else {
			System.Web.HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
		}
		// The export format comes first from the query string and second from the posted form.
		// Only a normal, non-export view records the return URL.
		if (!XTR7_CallcentermaskeCY.ew_Empty(XTR7_CallcentermaskeCY.ew_Get("export"))) {
			Sperrliste.Export = XTR7_CallcentermaskeCY.ew_Get("export");
		} else if (!XTR7_CallcentermaskeCY.ew_Empty(XTR7_CallcentermaskeCY.ew_Post("exporttype"))) {
			Sperrliste.Export = XTR7_CallcentermaskeCY.ew_Post("exporttype");
		} else {
			Sperrliste.ExportReturnUrl = XTR7_CallcentermaskeCY.ew_CurrentUrl();
		}
		base.ParentPage.gsExport = Sperrliste.Export; // Get export parameter, used in header
		base.ParentPage.gsExportFile = Sperrliste.TableVar; // Get export file, used in header
		base.ParentPage.Page_Loading();
		Page_Load();
	}

	//
	// page Dispose
	//
	public void Dispose() {
		Page_Terminate("");
	}

	//
	// Page_Terminate 
	//
	public void Page_Terminate(string url) {

		// Page Unload event
		Page_Unload();
		base.ParentPage.Page_Unloaded();

		// Close Connection
		// Global cleanup
		Conn.Dispose();
		Security = null;

		// Clean up table object
		Sperrliste.Dispose();
		Admins.Dispose();

		// Clean up list options

		ListOptions = null;

		// Clean up objects
		ObjForm = null;
		// The redirect target passes through Page_Redirecting. An empty result means cleanup only,
		// with no redirect, as when called from Dispose.
		string h = url;

		// Page Redirecting event
		Page_Redirecting(ref h);
		if (!XTR7_CallcentermaskeCY.ew_Empty(h)) {
			System.Web.HttpContext.Current.Response.Clear();
			System.Web.HttpContext.Current.Response.Redirect(h);
		}
	} // end Page_Terminate

	//
	// Page Main
	//
	public void Page_Main() {
		lDisplayRecs = 20;
		lRecRange = 10;
		lRecCnt = 0;
		string sSrchAdvanced = ""; // Advanced search filter
		string sSrchBasic = ""; // Basic search filter
		string sFilter = "";
		sSrchWhere = "";

		// Get default search criteria
		sDbMasterFilter = "";
		sDbDetailFilter = "";
		// With page tokens on, a request meant for another table's page skips all query-string
		// handling, and only the session state is used.
		if (IsPageRequest()) {
			SetUpDisplayRecs(); // Set up display record count
			ResetCmd(); // Clear Reset command
			SetupListOptions(); // Set up list options
			LoadSearchValues(); // Load search values
			// ValidateSearch always clears gsSearchError and returns true, so AdvancedSearchWhere
			// below always runs.
			if (!ValidateSearch()) { // Validate search
				Message = base.ParentPage.gsSearchError;
			}
			// This must run after LoadSearchValues. When the query string has no x_Telefonnummer,
			// the session values overwrite the freshly loaded empty ones.
			RestoreSearchParms();
			Sperrliste.Recordset_SearchValidated();

			//
			// Set up Sorting criteria
			//
			SetUpSortOrder();

			// Build search criteria
			if (XTR7_CallcentermaskeCY.ew_Empty(base.ParentPage.gsSearchError)) sSrchAdvanced = AdvancedSearchWhere();

			// Set up sorting criteria
			SetUpSortOrder();
		} // end if IsPageRequest()

		// Restore display records
		if (Sperrliste.RecordsPerPage == -1 || Sperrliste.RecordsPerPage > 0) lDisplayRecs = Sperrliste.RecordsPerPage;
		else lDisplayRecs = 20;

		// Load Sorting Order
		LoadSortOrder();

		// Build search criteria
		if (!XTR7_CallcentermaskeCY.ew_Empty(sSrchAdvanced)) {
			if (!XTR7_CallcentermaskeCY.ew_Empty(sSrchWhere)) sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchAdvanced + ")";
			else sSrchWhere = sSrchAdvanced;
		}
		if (!XTR7_CallcentermaskeCY.ew_Empty(sSrchBasic)) {
			if (!XTR7_CallcentermaskeCY.ew_Empty(sSrchWhere)) sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchBasic + ")";
			else sSrchWhere = sSrchBasic;
		}
		Sperrliste.Recordset_Searching(ref sSrchWhere);

		// Save search criteria
		if (!XTR7_CallcentermaskeCY.ew_Empty(sSrchWhere)) {
			// sSrchBasic is never assigned here, so a non-empty sSrchWhere always comes from the
			// advanced search. This branch is reached only through Recordset_Searching changing
			// the clause.
			if (XTR7_CallcentermaskeCY.ew_Empty(sSrchAdvanced)) ResetAdvancedSearchParms(); // Clear advanced search parameters
			Sperrliste.SearchWhere = sSrchWhere; // Save to Session
			// The start counter is reset only when a new x_Telefonnummer arrived in the query
			// string, not when the values were restored from the session.
			if (!RestoreSearch) {
				lStartRec = 1;
				Sperrliste.StartRecordNumber = lStartRec; // Reset start record counter (new search)
			}
		} else {
			// An empty search reuses the clause saved in the session, which keeps a search active
			// across paging until cmd=reset clears it.
			sSrchWhere = Sperrliste.SearchWhere; // Get search criteria for list page
		}
		sFilter = "";
		if (!Security.CanList) sFilter = "(0=1)"; // Filter all records

		// Add detail filter
		if (!XTR7_CallcentermaskeCY.ew_Empty(sDbDetailFilter)) { // Add detail user filter
			if (!XTR7_CallcentermaskeCY.ew_Empty(sFilter)) sFilter = "(" + sFilter + ") AND (" + sDbDetailFilter + ")";
			else sFilter = sDbDetailFilter;
		}
		if (!XTR7_CallcentermaskeCY.ew_Empty(sSrchWhere)) { // Add search criteria
			if (!XTR7_CallcentermaskeCY.ew_Empty(sFilter)) sFilter = "(" + sFilter + ") AND (" + sSrchWhere + ")";
			else sFilter = sSrchWhere;
		}

		// Set up filter in session
		Sperrliste.SessionWhere = sFilter;
		Sperrliste.CurrentFilter = "";
	}

	//
	// Set Up Display Records
	//
	public void SetUpDisplayRecs() {
		string sWrk = XTR7_CallcentermaskeCY.ew_Get("RecPerPage");

		//
		// Check for "recperpage" parameter
		//

		if (!XTR7_CallcentermaskeCY.ew_Empty(sWrk)) {
			// IsNumeric accepts forms such as decimals and signs, which ew_ConvertToInt then
			// converts. "all" is stored as -1. Any other text falls back to 20.
			if (Microsoft.VisualBasic.Information.IsNumeric(sWrk)) {
				lDisplayRecs = XTR7_CallcentermaskeCY.ew_ConvertToInt(sWrk);
			} else {
				if (XTR7_CallcentermaskeCY.ew_SameText(sWrk, "all")) { // Display all records
					lDisplayRecs = -1;
				} else {
					lDisplayRecs = 20; // Non-numeric, load default
				}
			}
			// Any RecPerPage value is saved to the session and sends the list back to the first
			// record.
			Sperrliste.RecordsPerPage = lDisplayRecs; // Save to Session
			lStartRec = 1; // Reset start record counter
			Sperrliste.StartRecordNumber = lStartRec;
		}
	}

	// Advanced search WHERE clause based on QueryString
	private string AdvancedSearchWhere() {
		if (!Security.CanSearch) return ""; // Search not allowed
		string sWhere = "";
		BuildSearchSql(ref sWhere, Sperrliste.Telefonnummer, false); // Telefonnummer
		if (!XTR7_CallcentermaskeCY.ew_Empty(sWhere)) SetSearchParm(Sperrliste.Telefonnummer);
		return sWhere;
	}

	// Build search SQL
	public void BuildSearchSql(ref string Where, XTR7_CallcentermaskeCY.cField Fld, bool MultiValue) {
		// Drops the two-character prefix of FldVar to get the name used for the x_/z_/v_/y_/w_
		// session keys.
		string FldParm = Fld.FldVar.Substring(2);
		string sFldVal = System.Convert.ToString(Fld.AdvancedSearch.SearchValue); // Single value
		string sFldOpr = Fld.AdvancedSearch.SearchOperator; // Single operator
		string sFldCond = Fld.AdvancedSearch.SearchCondition;
		string sFldVal2 = System.Convert.ToString(Fld.AdvancedSearch.SearchValue2);
		string sFldOpr2 = Fld.AdvancedSearch.SearchOperator2;
		string sWrk = "";
		// SearchOperator and SearchOperator2 must not be null here, or Trim throws. An empty
		// operator means "=".
		sFldOpr = sFldOpr.Trim().ToUpper();
		if (XTR7_CallcentermaskeCY.ew_Empty(sFldOpr))
			sFldOpr = "=";
		sFldOpr2 = sFldOpr2.Trim().ToUpper();
		if (XTR7_CallcentermaskeCY.ew_Empty(sFldOpr2))
			sFldOpr2 = "=";
		// Multi-value search is kept only when the first operator is LIKE, and also the second one
		// when a second value is present.
		if (sFldOpr != "LIKE")
			MultiValue = false;
		// An empty second value does not cancel multi-value search, whatever its operator.
		if (sFldOpr2 != "LIKE" && !XTR7_CallcentermaskeCY.ew_Empty(sFldVal2))
			MultiValue = false;
		if (MultiValue) {
			string sWrk1 = (!XTR7_CallcentermaskeCY.ew_Empty(sFldVal)) ? XTR7_CallcentermaskeCY.ew_GetMultiSearchSql(ref Fld, sFldVal) : ""; // Field value 1
			string sWrk2 = (!XTR7_CallcentermaskeCY.ew_Empty(sFldVal2) && !XTR7_CallcentermaskeCY.ew_Empty(sFldCond)) ? XTR7_CallcentermaskeCY.ew_GetMultiSearchSql(ref Fld, sFldVal2) : ""; // Field value 2
			sWrk = sWrk1; // Build final SQL
			if (!XTR7_CallcentermaskeCY.ew_Empty(sWrk2))
				sWrk = (!XTR7_CallcentermaskeCY.ew_Empty(sWrk)) ? "(" + sWrk + ") " + sFldCond + " (" + sWrk2 + ")" : sWrk2;
		} else {
			sFldVal = ConvertSearchValue(ref Fld, sFldVal);
			sFldVal2 = ConvertSearchValue(ref Fld, sFldVal2);
			sWrk = XTR7_CallcentermaskeCY.ew_GetSearchSql(ref Fld, sFldVal, sFldOpr, sFldCond, sFldVal2, sFldOpr2);
		}
		if (!XTR7_CallcentermaskeCY.ew_Empty(sWrk)) {
			if (!XTR7_CallcentermaskeCY.ew_Empty(Where)) Where += " AND ";
			Where += "(" + sWrk + ")";
		}
	}

	// Set search parameters based on search criteria (to be returned back to main page)
	public void SetSearchParm(XTR7_CallcentermaskeCY.cField Fld)
	{
		string FldParm = Fld.FldVar.Substring(2);
		Sperrliste.SetAdvancedSearch("x_" + FldParm, Fld.AdvancedSearch.SearchValue);
		Sperrliste.SetAdvancedSearch("z_" + FldParm, Fld.AdvancedSearch.SearchOperator);
		Sperrliste.SetAdvancedSearch("v_" + FldParm, Fld.AdvancedSearch.SearchCondition);
		Sperrliste.SetAdvancedSearch("y_" + FldParm, Fld.AdvancedSearch.SearchValue2);
		Sperrliste.SetAdvancedSearch("w_" + FldParm, Fld.AdvancedSearch.SearchOperator2);
	}

	// Get search parameters
	public void GetSearchParm(XTR7_CallcentermaskeCY.cField Fld)
	{
		string FldParm = Fld.FldVar.Substring(2);
		Fld.AdvancedSearch.SearchValue = Sperrliste.GetAdvancedSearch("x_" + FldParm);
		Fld.AdvancedSearch.SearchOperator = Sperrliste.GetAdvancedSearch("z_" + FldParm);
		Fld.AdvancedSearch.SearchCondition = Sperrliste.GetAdvancedSearch("v_" + FldParm);
		Fld.AdvancedSearch.SearchValue2 = Sperrliste.GetAdvancedSearch("y_" + FldParm);
		Fld.AdvancedSearch.SearchOperator2 = Sperrliste.GetAdvancedSearch("w_" + FldParm);
	}

	// Convert search value
	public string ConvertSearchValue(ref XTR7_CallcentermaskeCY.cField Fld, string FldVal) {
		// Boolean fields map "1" to "1" and every other non-empty value to "0". Date fields (type
		// 2) are converted from their display format.
		if (Fld.FldDataType == EW_DATATYPE_BOOLEAN) { // Boolean
			if (XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal)) {
				if (FldVal == "1") {
					return "1";
				} else {
					return "0";
				}
			}
		} else { 
			if (Fld.FldDataType == EW_DATATYPE_DATE && XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal)) {
				return XTR7_CallcentermaskeCY.ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
			}
		}
		return FldVal;
	}

	// Reset called from page
	public void ResetSearchParms() {

		// Clear search WHERE clause
		sSrchWhere = "";
		Sperrliste.SearchWhere = sSrchWhere;
		ResetAdvancedSearchParms();
	}

	// Clear all advanced search parameters
	public void ResetAdvancedSearchParms() {
		Sperrliste.SetAdvancedSearch("x_Telefonnummer", "");
	}

	//  Restore all search parameters
	public void RestoreSearchParms() {
		bool blnRestore = true;
		// Any x_Telefonnummer in the query string counts as a new search, and the saved search
		// values are not restored.
		if (!XTR7_CallcentermaskeCY.ew_Empty(XTR7_CallcentermaskeCY.ew_Get("x_Telefonnummer"))) blnRestore = false;
		RestoreSearch = blnRestore;
		if (blnRestore) {

			// Restore advanced search values
			GetSearchParm(Sperrliste.Telefonnummer);
		}
	}

	// Set up sort parameters
	public void SetUpSortOrder() {

		// Check for "order" parameter
		if (!XTR7_CallcentermaskeCY.ew_Empty(XTR7_CallcentermaskeCY.ew_Get("order"))) {
			Sperrliste.CurrentOrder = XTR7_CallcentermaskeCY.ew_Get("order");
			Sperrliste.CurrentOrderType = XTR7_CallcentermaskeCY.ew_Get("ordertype");
			Sperrliste.UpdateSort(Sperrliste.Telefonnummer); // Telefonnummer
			// Changing the sort returns to the first page.
			Sperrliste.StartRecordNumber = 1; // Reset start position
		}
	}

	// Load sort order parameters
	public void LoadSortOrder() {
		string sOrderBy = Sperrliste.SessionOrderBy;
		// The table's default ORDER BY is copied into the session only when no sort has been
		// chosen yet.
		if (XTR7_CallcentermaskeCY.ew_Empty(sOrderBy) && !XTR7_CallcentermaskeCY.ew_Empty(Sperrliste.SqlOrderBy)) {
			sOrderBy = Sperrliste.SqlOrderBy;
			Sperrliste.SessionOrderBy = sOrderBy;
		}
	}

	// Reset command
	// cmd=reset (Reset search parameters)
	// cmd=resetsort (Reset sort parameters)
	public void ResetCmd() {

		// Check if reset command
		if (!XTR7_CallcentermaskeCY.ew_Empty(XTR7_CallcentermaskeCY.ew_Get("cmd"))) {
			string sCmd = XTR7_CallcentermaskeCY.ew_Get("cmd");

			// Reset search criteria
			if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "reset") || XTR7_CallcentermaskeCY.ew_SameText(sCmd, "resetall")) {
				ResetSearchParms();

			// Reset sorting order
			} else if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "resetsort")) {
				string sOrderBy = "";
				Sperrliste.SessionOrderBy = sOrderBy;
				Sperrliste.Telefonnummer.Sort = "";
			}

			// Reset start position
			lStartRec = 1;
			Sperrliste.StartRecordNumber = lStartRec;
		}
	}

	// Setup list options
	public void SetupListOptions() {

		// Add "checkbox"
		ListOptions.Add("checkbox");
		ListOptions.GetItem("checkbox").CssStyle = "white-space: nowrap;";
		// The selection checkbox only appears for users allowed to delete. The header checkbox
		// toggles every row through client script.
		ListOptions.GetItem("checkbox").Visible = Security.CanDelete;
		ListOptions.GetItem("checkbox").OnLeft = true; // Set to left
		ListOptions.MoveItem("checkbox", 0);
		ListOptions.GetItem("checkbox").Header = "<input type=\"checkbox\" name=\"key\" id=\"key\" class=\"cyx\" onclick=\"Sperrliste_list.SelectAllKey(this);\" />";

		// Call ListOptions_Load event
		ListOptions_Load();
		// Export output and grid add/edit modes show no row options.
		if (!XTR7_CallcentermaskeCY.ew_Empty(Sperrliste.Export) || Sperrliste.CurrentAction == "gridadd" || Sperrliste.CurrentAction == "gridedit")
			ListOptions.HideAllOptions();
	} // end function
	public void RenderListOptions() {

		// Set up list options default
		ListOptions.LoadDefault();

		// "checkbox"
		if (Security.CanDelete && ListOptions.GetItem("checkbox").Visible) {
			// The record key is HTML-encoded because it is placed inside an attribute value. The
			// posted key_m values are what the bulk delete uses.
			ListOptions.GetItem("checkbox").Body = "<input type=\"checkbox\" name=\"key_m\" id=\"key_m\" value=\"" + System.Web.HttpContext.Current.Server.HtmlEncode(System.Convert.ToString(Sperrliste.SperrlisteID.CurrentValue)) + "\" class=\"cyx\" onclick='ew_ClickMultiCheckbox(this);' />";
		}

		// Call ListOptions_Rendered event
		RenderListOptionsExt();
		ListOptions_Rendered();
	} // end function

	// Render other options
	public void RenderListOptionsExt() {
	}

	// Set up starting record parameters
	public void SetUpStartRec() {
		// A record count of 0 would divide by zero in the page-boundary arithmetic below. "All" is
		// stored as -1, not 0, so it still reaches that arithmetic.
		if (lDisplayRecs == 0) return;
		if (IsPageRequest()) { // Validate request
			if (!XTR7_CallcentermaskeCY.ew_Empty(XTR7_CallcentermaskeCY.ew_Get("start")) && Microsoft.VisualBasic.Information.IsNumeric(XTR7_CallcentermaskeCY.ew_Get("start"))) {
				lStartRec = XTR7_CallcentermaskeCY.ew_ConvertToInt(XTR7_CallcentermaskeCY.ew_Get("start"));
				Sperrliste.StartRecordNumber = lStartRec;
			} else {
				if (!XTR7_CallcentermaskeCY.ew_Empty(XTR7_CallcentermaskeCY.ew_Get("pageno")) && Microsoft.VisualBasic.Information.IsNumeric(XTR7_CallcentermaskeCY.ew_Get("pageno"))) {
					int nPageNo = XTR7_CallcentermaskeCY.ew_ConvertToInt(XTR7_CallcentermaskeCY.ew_Get("pageno"));
					// Page numbers are 1-based. Example: pageno=3 with 20 per page gives
					// (3-1)*20+1 = 41. A pageno of 0 or below gives a start of 1 or less, which
					// the next check resets to 1.
					lStartRec = (nPageNo-1)*lDisplayRecs+1;
					if (lStartRec <= 0) {
						lStartRec = 1;
					} else if (lStartRec >= ((lTotalRecs-1) / lDisplayRecs) * lDisplayRecs + 1) {
						lStartRec = ((lTotalRecs-1) / lDisplayRecs) * lDisplayRecs + 1;
					}
					Sperrliste.StartRecordNumber = lStartRec;
				}
			}
		}

		// Check if correct start record counter
		lStartRec = Sperrliste.StartRecordNumber;
		if (lStartRec <= 0) { // Avoid invalid start record counter
			lStartRec = 1; // Reset start record counter
			Sperrliste.StartRecordNumber = lStartRec;
		} else if (lStartRec > lTotalRecs) { // Avoid starting record > total records

			// Point to last page first record
			lStartRec = ((lTotalRecs-1) / lDisplayRecs) * lDisplayRecs + 1;
			Sperrliste.StartRecordNumber = lStartRec;
		} else if (((lStartRec-1) % lDisplayRecs) != 0) {
			lStartRec = ((lStartRec-1) / lDisplayRecs) * lDisplayRecs + 1; // Point to page boundary
			Sperrliste.StartRecordNumber = lStartRec;
		}
	}

	// Load default values
	public void LoadDefaultValues() {
	}

	// Load search values for validation
	public void LoadSearchValues() {

		//
		// Search filters
		//

		// Field Telefonnummer
		Sperrliste.Telefonnummer.AdvancedSearch.SearchValue = XTR7_CallcentermaskeCY.ew_Get("x_Telefonnummer");
		Sperrliste.Telefonnummer.AdvancedSearch.SearchOperator = XTR7_CallcentermaskeCY.ew_Get("z_Telefonnummer");
	}

	//  Load recordset
	public System.Data.Odbc.OdbcDataReader LoadRecordset()
	{

		// Call Recordset Selecting event
		Sperrliste.Recordset_Selecting(ref Sperrliste.CurrentFilter);

		// Load list page SQL
		string sSql = Sperrliste.ListSQL;

		// Load recordset
		lTotalRecs = -1;
		// A failed count query is ignored, which leaves lTotalRecs at -1 and falls through to
		// counting by reading.
		try {
			string sCntSql = Sperrliste.SelectCountSQL;
			lTotalRecs = System.Convert.ToInt32(base.Conn.ExecuteScalar(sCntSql));
		} catch {
		}
		System.Data.Odbc.OdbcDataReader rs = base.Conn.GetDataReader(sSql);
		// When the count query failed, lTotalRecs is still -1, so the rows are counted by reading
		// the whole result. The reader cannot rewind, so it is closed and the query is run a
		// second time for display. An empty result leaves the count at -1.
		if (lTotalRecs < 0 && rs != null) {
			if (rs.HasRows) {
				lTotalRecs = 0;
				while (rs.Read()) {
					lTotalRecs++;
				}
				rs.Close();
				rs = base.Conn.GetDataReader(sSql);
			}
		}

		// Call Recordset Selected event
		Sperrliste.Recordset_Selected(rs);
		return rs;
	}

	//  Load row values from recordset
	public bool LoadRow() {
		System.Data.Odbc.OdbcDataReader rs = null;
		string sFilter = Sperrliste.KeyFilter;

		// Call Row Selecting event
		Sperrliste.Row_Selecting(ref sFilter);

		// Load sql based on filter
		Sperrliste.CurrentFilter = sFilter;
		string sSql = Sperrliste.SQL;
		// A key filter built from request values may produce SQL that fails. Any exception is
		// reported as "row not found" instead of surfacing, and the temporary reader is always
		// closed.
		try { // try catch is necessary for invalid filter
			rs = base.Conn.GetTempDataReader(sSql);
			if (!rs.Read()) return false;
			LoadRowValues(ref rs); // Load row values

			// Call Row Selected event
			Sperrliste.Row_Selected(rs);
			return true;
		} catch {
			return false;
		} finally {
			base.Conn.CloseTempDataReader();
		}
	}

	//  Load row values from recordset
	public void LoadRowValues(ref System.Data.Odbc.OdbcDataReader RsRow) {
		Sperrliste.SperrlisteID.DbValue = RsRow["SperrlisteID"];
		Sperrliste.Telefonnummer.DbValue = RsRow["Telefonnummer"];
	}

	// Render row values based on field settings
	public void RenderRow() {
		ViewUrl = Sperrliste.ViewUrl;
		EditUrl = Sperrliste.EditUrl;
		InlineEditUrl = Sperrliste.InlineEditUrl;
		CopyUrl = Sperrliste.CopyUrl;
		InlineCopyUrl = Sperrliste.InlineCopyUrl;
		DeleteUrl = Sperrliste.DeleteUrl;

		// Call Row_Rendering event
		Sperrliste.Row_Rendering();

		//
		// Common render codes
		//

		// Telefonnummer
		Sperrliste.Telefonnummer.CellCssStyle = "width: 400px; white-space: nowrap;";
		Sperrliste.Telefonnummer.CellCssClass = "";
		Sperrliste.Telefonnummer.CellAttrs.Clear();
		Sperrliste.Telefonnummer.ViewAttrs.Clear();
		Sperrliste.Telefonnummer.EditAttrs.Clear();

		//
		// Render view codes
		//

		if (Sperrliste.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW) { // View row

			// Telefonnummer
			Sperrliste.Telefonnummer.ViewValue = Sperrliste.Telefonnummer.CurrentValue;
			Sperrliste.Telefonnummer.ViewValue = System.Convert.ToString(Sperrliste.Telefonnummer.ViewValue).Trim();
			Sperrliste.Telefonnummer.CssStyle = "";
			Sperrliste.Telefonnummer.CssClass = "";
			Sperrliste.Telefonnummer.ViewCustomAttributes = "";

			// Telefonnummer

			Sperrliste.Telefonnummer.HrefValue = "";
			Sperrliste.Telefonnummer.TooltipValue = "";
		} else if (Sperrliste.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_SEARCH) { // Search row

			// Telefonnummer
			Sperrliste.Telefonnummer.EditCustomAttributes = "";
			Sperrliste.Telefonnummer.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Sperrliste.Telefonnummer.AdvancedSearch.SearchValue);
		}
		if (Sperrliste.RowType != XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT)
			Sperrliste.Row_Rendered();
	}

	// Validate search
	public bool ValidateSearch() {

		// Initialize
		base.ParentPage.gsSearchError = "";

		// Return validate result
		return true;
	}

	// Load advanced search
	public void LoadAdvancedSearch() {
		Sperrliste.Telefonnummer.AdvancedSearch.SearchValue = Sperrliste.GetAdvancedSearch("x_Telefonnummer");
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
// end class
}
