/*
 * Serves the product list page for one request and keeps list state such as sort, start record and
 * messages in the session between requests. The constructor creates the Products, Callcenters and
 * Admins table objects on the parent page and builds action URLs from PageUrl. Page_Init checks
 * the password, login and list rights and redirects through Page_Terminate. Page_Main then handles
 * reset and sort commands and stores the combined filter. LoadRecordset and SetUpStartRec fix the
 * row count and page start, and for each record LoadRowValues fills the Products fields before
 * RenderRow and RenderListOptions turn them into display values and links.
 */
#pragma warning disable 1591
using System;
using System.Collections;
using System.Web;

/// <summary>
/// Page class
/// </summary>
public partial class Productslist {

	/// <summary>
	/// Table class
	/// </summary>
	public class cProducts_list : XTR7_CallcentermaskeCY.XTR7Page, IDisposable
	{
		/// <summary>
		/// Scratch state for RenderRow's callcenter lookup; it is overwritten on every rendered row
		/// and holds nothing between rows that later code relies on.
		/// </summary>
		ArrayList RsWrk;
		System.Data.Common.DbDataReader drWrk;
		string sSqlWrk;
		string sWhereWrk;
		string sFilterWrk;
		string[] arwrk;
		ArrayList alwrk;
		System.Collections.Specialized.OrderedDictionary odwrk;
		string[] armultiwrk;

		/// <summary>
		/// Paging state: lDisplayRecs of -1 stands for all rows (Page_Main's default), lStartRec is
		/// 1-based, and lTotalRecs stays -1 until LoadRecordset counts the rows.
		/// </summary>
		public int lDisplayRecs;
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
		public string sMultiSelectKey;
		public bool RestoreSearch;
		public int x_ewPriv;
		public cNumericPager Pager;

		// URLs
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

		// Debug message
		public string DebugMsg {
			// A non-empty message is wrapped in a paragraph; the setter appends after a line break
			// instead of replacing, so setting "a" then "b" reads back as "<p>a<br />b</p>".
			get {
				if (m_DebugMsg != "")
					return "<p>" + m_DebugMsg + "</p>";
				return m_DebugMsg;
			}
			set {
				if (m_DebugMsg != "") {
					m_DebugMsg += "<br />" + value;
				} else {
					m_DebugMsg = value;
				}
			}
		}

		// Message
		public string Message {
			// The message lives in the session, so it survives a redirect until ShowMessage clears
			// it.
			get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
			set {
				// Text is appended only when it differs from the whole stored string: stored
				// "Saved" plus "Saved" stays "Saved", plus "Deleted" gives "Saved<br>Deleted", and
				// a later "Saved" is appended again because it no longer equals the whole string.
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) // Append message
						ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show message
		public void ShowMessage()
		{
			// Message_Showing may rewrite or blank the text; nothing is written when it is empty,
			// but the session copy is cleared either way, so each message is shown at most once.
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "") { // Message in Session, display
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			}
			ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
		}

		// Page URL
		public string PageUrl {
			get {
				// The result always ends in "?" or "&", so callers can append "key=value"
				// directly; with tokens on, the export URL becomes page?t=TableVar&export=print.
				string sUrl = ew_CurrentPage() + "?";
				if (this.Products.UseTokenInUrl)
					sUrl += "t=" + this.Products.TableVar + "&"; // Add page token
				return sUrl;
			}
		}

		// Validate page request
		public bool IsPageRequest()
		{
			// With URL tokens, the query-string "t" is checked after the form value and so
			// overrides it; if neither is present the request is rejected. Without tokens every
			// request counts.
			if (this.Products.UseTokenInUrl) {
				bool bResult = false;
				if (ObjForm != null)
					bResult = (this.Products.TableVar == ObjForm.GetValue("t"));
				if (ew_Get("t") != "")
					bResult = (this.Products.TableVar == ew_Get("t"));
				return bResult;
			}
			return true;
		}

		// ASP.NET page object
		public Productslist AspNetPage {
			// Cast of the parent page to the concrete page type; it holds because the page passes
			// itself to the constructor.
			get { return (Productslist)m_ParentPage; }
		}

		// Products
		public cProducts Products {
			// The table objects are kept on the parent page, so this object and the page share the
			// same instances, and Page_Terminate disposes them.
			get { return ParentPage.Products; }
			set { ParentPage.Products = value; }
		}

		// Callcenters
		public cCallcenters Callcenters {
			get { return ParentPage.Callcenters; }
			set { ParentPage.Callcenters = value; }
		}

		// Admins
		public cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}

		//
		// Page constructor
		//
		public cProducts_list(XTR7_CallcentermaskeCY APage)
		{
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "list";
			m_PageObjName = "Products_list";
			m_PageObjTypeName = "cProducts_list";

			// Initialize language object
			this.Language = new cLanguage(this);

			// Initialize other table object
			m_TableName = "Products";
			// Products must exist before the URLs below, because PageUrl reads
			// Products.UseTokenInUrl and Products.TableVar.
			this.Products = new cProducts(this);
			this.Callcenters = new cCallcenters(this);
			this.Admins = new cAdmins(this);

			// Set up export URLs
			ExportPrintUrl = PageUrl + "export=print";
			ExportExcelUrl = PageUrl + "export=excel";
			ExportWordUrl = PageUrl + "export=word";
			ExportHtmlUrl = PageUrl + "export=html";
			ExportXmlUrl = PageUrl + "export=xml";
			ExportCsvUrl = PageUrl + "export=csv";

			// Set up AddUrl
			AddUrl = this.Products.AddUrl;
			InlineAddUrl = PageUrl + "a=add";
			GridAddUrl = PageUrl + "a=gridadd";
			GridEditUrl = PageUrl + "a=gridedit";
			// These point to fixed pages and are not built from PageUrl, so they carry no table
			// token.
			MultiDeleteUrl = "Productsdelete.aspx";
			MultiUpdateUrl = "Productsupdate.aspx";

			// Initialize
			Conn = new cConnection();
			ListOptions = new cListOptions();
		}

		//
		// Page initialization
		//
		public void Page_Init()
		{

			// Initialize user profile
			this.UserProfile = new cUserProfile(this);
			// The profile is restored from a string kept in the session.
			this.UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			// Page_Terminate with a URL ends in Response.Redirect(url), which ends the response,
			// so the later checks do not run after a redirect.
			if (Security.IsPasswordExpired())
				this.Page_Terminate("changepwd.aspx");
			// AutoLogin is tried only when no user is logged in; the second check catches a failed
			// auto-login, and SaveLastUrl records where to return after logging in.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				this.Page_Terminate("login.aspx");
			}
			// CanList and CanEdit depend on the user level loaded here, so this must run before
			// those permission checks.
			Security.TablePermission_Loading(); // Load user level
			Security.LoadCurrentUserLevel(this.TableName);
			Security.TablePermission_Loaded(); // Load user level
			if (!Security.CanList) {
				Security.SaveLastUrl();
				this.Page_Terminate("login.aspx"); // Exit
			}
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			// The profile is checked against the current session ID; a valid profile is saved to
			// the database for every user except the system administrator.
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				if (!Security.IsSysAdmin())
					UserProfile.SaveProfileToDatabase(CurrentUserName()); // Auto save profile
			} else {

				// Corrupted profile
				System.Web.HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			} // End valid user profile check

			// Get export parameters
			if (ew_Get("export") != "")
				this.Products.Export = ew_Get("export");
			else if (ew_Post("exporttype") != "")
				this.Products.Export = ew_Post("exporttype");
			else
				this.Products.ExportReturnUrl = ew_CurrentUrl();
			ParentPage.gsExport = this.Products.Export; // Get export parameter, used in header
			ParentPage.gsExportFile = this.Products.TableVar; // Get export file, used in header
			AspNetPage.Page_Loading();

			// Page Load event
			Page_Load();
		}

		//
		// Page class dispose
		//
		public void Dispose()
		{
			// Teardown with an empty URL, so disposal never redirects.
			Page_Terminate("");
		}

		//
		// Page class terminate
		//
		public void Page_Terminate(string url)
		{

			// Page Unload event
			Page_Unload();

			// Global page unloaded event
			ParentPage.Page_Unloaded();

			// Close connection
			Conn.Dispose();
			Security = null;
			this.Products.Dispose();
			this.Callcenters.Dispose();
			this.Admins.Dispose();
			ListOptions = null;
			ObjForm = null;

			// Go to URL if specified
			string sRedirectUrl = url;
			// Page_Redirecting may change or blank the URL; an empty result means no redirect, and
			// otherwise buffered output is discarded before redirecting.
			Page_Redirecting(ref sRedirectUrl);
			if (sRedirectUrl != "") {
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

		// 
		//  Page Main
		// 
		public void Page_Main()
		{
			// -1 shows all rows unless the table's RecordsPerPage says otherwise below.
			lDisplayRecs = -1;
			lRecRange = 10;
			lRecCnt = 0;
			string sFilter = "";

			// Set up filter in session
			this.sSrchWhere = "";
			sDbMasterFilter = "";
			sDbDetailFilter = "";
			// Reset commands, list options and sort parameters are read only when the request
			// belongs to this table; otherwise the sort kept in the session stays.
			if (IsPageRequest()) {

				// Handle reset command
				ResetCmd();
				SetupListOptions(); // Setup list options
				SetUpSortOrder(); // Restore list sort order
				SetUpSortOrder(); // Set up default default sort
			}

			// Restore display records
			if (this.Products.RecordsPerPage == -1 || this.Products.RecordsPerPage > 0) {
				lDisplayRecs = this.Products.RecordsPerPage;

			// Load default display records
			} else {
				lDisplayRecs = -1;
			}

			// Load sorting order
			this.LoadSortOrder();

			// Build filter
			sFilter = "";
			// "(0=1)" matches no row, so a user without list rights sees an empty list. Later
			// parts are ANDed in parentheses: "(0=1)" with search X gives "((0=1)) AND (X)".
			if (!Security.CanList) {
				sFilter = "(0=1)"; // Filter all records
			}

			// Restore detail filter
			if (sDbDetailFilter != "") {
				if (sFilter != "")
					sFilter = "(" + sFilter + ") AND (" + sDbDetailFilter + ")";
				else
					sFilter = sDbDetailFilter;
			}

			// Restore search filter
			if (sSrchWhere != "") {
				if (sFilter != "")
					sFilter = "(" + sFilter + ") AND (" + sSrchWhere + ")";
				else
					sFilter = sSrchWhere;
			}
			// The combined filter goes into the session for the list query, and CurrentFilter
			// starts empty.
			this.Products.SessionWhere = sFilter;
			this.Products.CurrentFilter = "";
		}

		//
		// Set up sort parameters
		//
		public void SetUpSortOrder()
		{

			// Check for "order" parameter
			if (ew_Get("order") != "") {
				this.Products.CurrentOrder = ew_Get("order");
				this.Products.CurrentOrderType = ew_Get("ordertype");
				this.Products.UpdateSort(this.Products.ProductsID);
				this.Products.UpdateSort(this.Products.ProductsActive);
				this.Products.UpdateSort(this.Products.ProductsCode);
				this.Products.UpdateSort(this.Products.ProductsName);
				this.Products.UpdateSort(this.Products.ProductsPrice);
				this.Products.UpdateSort(this.Products.ProductsCommission);
				this.Products.UpdateSort(this.Products.ProductsCallcenters);
				this.Products.StartRecordNumber = 1; // Reset start position
			}
		}

		//
		//LoadSortOrder
		//
		public void LoadSortOrder()
		{
			// If the session has no sort but the table has a default one, the default is stored in
			// the session and ProductsName is marked ascending.
			string sOrderBy = this.Products.SessionOrderBy;
			if (sOrderBy == "" && this.Products.SqlOrderBy != "") {
				sOrderBy = this.Products.SqlOrderBy;
				this.Products.SessionOrderBy = sOrderBy;
				this.Products.ProductsName.Sort = "ASC";
			}
		}

		//
		// Reset command
		//
		public void ResetCmd()
		{
			// Any non-empty "cmd" moves the list back to the first record; only "resetsort"
			// (matched with ew_SameText) also clears the session sort and every field's sort mark.
			if (ew_Get("cmd")!="") {
				string sCmd = ew_Get("cmd");

				// Reset sort
				if (ew_SameText(sCmd, "resetsort")) {
					string sOrderBy = "";
					this.Products.SessionOrderBy = sOrderBy;
					this.Products.ProductsID.Sort = "";
					this.Products.ProductsActive.Sort = "";
					this.Products.ProductsCode.Sort = "";
					this.Products.ProductsName.Sort = "";
					this.Products.ProductsPrice.Sort = "";
					this.Products.ProductsCommission.Sort = "";
					this.Products.ProductsCallcenters.Sort = "";

				}
				// Reset start position
				this.lStartRec = 1;
				this.Products.StartRecordNumber = this.lStartRec;
			}
		}

		// 
		//  Set up list options ("ListOptions.Items" for individual option)
		// 
		public void SetupListOptions()
		{

			// "edit"
			ListOptions.Add("edit");
			// The edit option sits on the left, keeps its contents on one line and is visible only
			// to users with edit rights.
			ListOptions.GetItem("edit").CssStyle = "white-space: nowrap;";
			ListOptions.GetItem("edit").Visible = Security.CanEdit;
			ListOptions.GetItem("edit").OnLeft = true;

			// Call ListOptions_Load event
			ListOptions_Load();

			// Hide list options
			if (this.Products.Export != "" || this.Products.CurrentAction == "gridadd" || this.Products.CurrentAction == "gridedit") {
				ListOptions.HideAllOptions();
			}
		}

		// 
		//  Render list options
		// 
		public void RenderListOptions()
		{
			// Uses EditUrl, which RenderRow sets from the current record, so RenderRow must run
			// first for each row. The link caption is HTML-encoded.
			ListOptions.LoadDefault();

			// "edit"
			if (Security.CanEdit && ListOptions.GetItem("edit").Visible) {
				cListOption oListOption = ListOptions.GetItem("edit");
				oListOption.Body = "<a href=\"" + EditUrl + "\"><img src=\"images/edit.gif\" alt=\"" + ew_HtmlEncode(Language.Phrase("EditLink")) + "\" title=\"" + ew_HtmlEncode(Language.Phrase("EditLink")) + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";
			}

			// Render extra list options
			RenderListOptionsExt();

			// Call ListOptions_Rendered event
			ListOptions_Rendered();
		}

		//
		// Render extra list options
		//  
		public void RenderListOptionsExt()
		{
		}

		//
		// Setup starting record position
		//
		public void SetUpStartRec()
		{
			// With zero display records there is no page to position on.
			if (lDisplayRecs == 0)
				return;

			// Check for a START parameter
			if (IsPageRequest()) {
				// A numeric "start" takes priority over "pageno".
				if (ew_Get("start") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("start"))) {
					this.lStartRec = ew_ConvertToInt(ew_Get("start"));
					this.Products.StartRecordNumber = this.lStartRec;
				} else if (ew_Get("pageno") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("pageno"))) {
					int nPageNo = ew_ConvertToInt(ew_Get("pageno"));
					// Page numbers map to first records: with 20 per page, page 3 gives (3-1)*20+1
					// = 41. With 45 rows the last page starts at (44/20)*20+1 = 41, so page 5 (81)
					// is clamped to 41.
					this.lStartRec = (nPageNo - 1) * this.lDisplayRecs + 1;
					if (this.lStartRec <= 0) {
						this.lStartRec = 1;
					} else if (this.lStartRec >= (this.lTotalRecs - 1) / this.lDisplayRecs * this.lDisplayRecs + 1) {
						this.lStartRec = (this.lTotalRecs - 1) / this.lDisplayRecs * this.lDisplayRecs + 1;
					}
					this.Products.StartRecordNumber = this.lStartRec;
				}
			}
			// The stored start is re-read, so values from the session are checked the same way as
			// request values.
			this.lStartRec = this.Products.StartRecordNumber;

			// Check if correct start record counter
			if (this.lStartRec <= 0) {
				this.lStartRec = 1; // Reset start record counter
				this.Products.StartRecordNumber = this.lStartRec;
			} else if (this.lStartRec > this.lTotalRecs) { // Check if valid start record counter
				// Points to the last page's first record; with no rows, (0-1)/20 truncates to 0
				// and gives start 1.
				this.lStartRec = (this.lTotalRecs - 1) / this.lDisplayRecs * this.lDisplayRecs + 1; // Point to last page first record
				this.Products.StartRecordNumber = this.lStartRec;
			} else if ((this.lStartRec - 1) % this.lDisplayRecs != 0) {
				// Moves a start that is off a page boundary back to one: 45 with 20 per page
				// becomes (44/20)*20+1 = 41.
				this.lStartRec = (this.lStartRec - 1) / this.lDisplayRecs * this.lDisplayRecs + 1; // Point to page boundary
				this.Products.StartRecordNumber = this.lStartRec;
			}
		}

		// 
		//  Load default values
		// 
		public void LoadDefaultValues()
		{
			// Starting values for a new record: active set to 1 and commission set to 10.
			this.Products.ProductsActive.CurrentValue = 1;
			this.Products.ProductsCommission.CurrentValue = 10;
		}

		// 
		//  Load recordset
		// 
		public System.Data.Odbc.OdbcDataReader LoadRecordset()
		{

			// Call Recordset Selecting event
			this.Products.Recordset_Selecting(ref this.Products.CurrentFilter);

			// Load list page SQL
			string sSql = this.Products.ListSQL;

			// Get Row Count
			this.lTotalRecs = -1;
			string sCntSql;
			try {
				// Any failure of the count query is swallowed, and lTotalRecs stays -1.
				sCntSql = this.Products.SelectCountSQL;
				this.lTotalRecs = Convert.ToInt32(this.Conn.ExecuteScalar(sCntSql));
			} catch {
			}

			// Get main record
			System.Data.Odbc.OdbcDataReader rs = this.Conn.GetDataReader(sSql);
			// If the count failed, rows are counted by reading to the end, and the reader is
			// reopened because it cannot be rewound. If there are no rows, lTotalRecs stays -1.
			if (this.lTotalRecs < 0 && rs != null && rs.HasRows) {
				this.lTotalRecs = 0;
				while (rs.Read()) {
					this.lTotalRecs++; // Get Row Count
				}
				rs.Close();
				rs = this.Conn.GetDataReader(sSql); // Refresh main recordset
			}

			// Call Recordset Selected event
			this.Products.Recordset_Selected(rs);
			// The caller receives the open reader and must close it.
			return rs;
		}

		// 
		//  Load row based on key values
		//
		public bool LoadRow()
		{
			// The key filter passes through Row_Selecting and is left in CurrentFilter. The method
			// returns false when no row matches or anything throws, and the temporary reader is
			// closed in every case.
			System.Data.Odbc.OdbcDataReader dr = null;
			string sFilter = this.Products.KeyFilter;

			// Call Row Selecting event
			this.Products.Row_Selecting(ref sFilter);

			// Load SQL based on filter
			this.Products.CurrentFilter = sFilter;
			string sSql = this.Products.SQL;

			// Load recordset
			try {
				dr = Conn.GetTempDataReader(sSql);
				if (!dr.Read()) {
					return false;
				}
				LoadRowValues(ref dr); // Load row values
				this.Products.Row_Selected((System.Data.Common.DbDataReader)dr);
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
		public void LoadRowValues(ref System.Data.Odbc.OdbcDataReader RsRow)
		{
			this.Products.ProductsID.DbValue = RsRow["ProductsID"];
			// The active flag is reduced to "1" or "0", so RenderRow's "1" test works for boolean
			// or numeric column values.
			this.Products.ProductsActive.DbValue = (ew_ConvertToBool(RsRow["ProductsActive"])) ? "1" : "0";
			this.Products.ProductsCode.DbValue = RsRow["ProductsCode"];
			this.Products.ProductsName.DbValue = RsRow["ProductsName"];
			this.Products.ProductsPrice.DbValue = RsRow["ProductsPrice"];
			this.Products.ProductsCommission.DbValue = RsRow["ProductsCommission"];
			this.Products.ProductsCallcenters.DbValue = RsRow["ProductsCallcenters"];
		}

		// 
		//  Render row values based on field settings
		// 
		public void RenderRow()
		{

			// Call Row_Rendering event
			ViewUrl = this.Products.ViewUrl;
			EditUrl = this.Products.EditUrl;
			InlineEditUrl = this.Products.InlineEditUrl;
			CopyUrl = this.Products.CopyUrl;
			InlineCopyUrl = this.Products.InlineCopyUrl;
			DeleteUrl = this.Products.DeleteUrl;
			this.Products.Row_Rendering();

			//
			//  Render view codes
			//
			// ProductsID

			this.Products.ProductsID.CellCssStyle = "white-space: nowrap;";
			this.Products.ProductsID.CellCssClass = "";
			// Cell, view and edit attributes are cleared on every call so that values from the
			// previous row do not carry over.
			this.Products.ProductsID.CellAttrs.Clear(); this.Products.ProductsID.ViewAttrs.Clear(); this.Products.ProductsID.EditAttrs.Clear();

			// ProductsActive
			this.Products.ProductsActive.CellCssStyle = "width: 100px; white-space: nowrap;";
			this.Products.ProductsActive.CellCssClass = "";
			this.Products.ProductsActive.CellAttrs.Clear(); this.Products.ProductsActive.ViewAttrs.Clear(); this.Products.ProductsActive.EditAttrs.Clear();

			// ProductsCode
			this.Products.ProductsCode.CellCssStyle = "width: 100px; white-space: nowrap;";
			this.Products.ProductsCode.CellCssClass = "";
			this.Products.ProductsCode.CellAttrs.Clear(); this.Products.ProductsCode.ViewAttrs.Clear(); this.Products.ProductsCode.EditAttrs.Clear();

			// ProductsName
			this.Products.ProductsName.CellCssStyle = "width: 200px; white-space: nowrap;";
			this.Products.ProductsName.CellCssClass = "";
			this.Products.ProductsName.CellAttrs.Clear(); this.Products.ProductsName.ViewAttrs.Clear(); this.Products.ProductsName.EditAttrs.Clear();

			// ProductsPrice
			this.Products.ProductsPrice.CellCssStyle = "width: 100px; white-space: nowrap;";
			this.Products.ProductsPrice.CellCssClass = "";
			this.Products.ProductsPrice.CellAttrs.Clear(); this.Products.ProductsPrice.ViewAttrs.Clear(); this.Products.ProductsPrice.EditAttrs.Clear();

			// ProductsCommission
			this.Products.ProductsCommission.CellCssStyle = "width: 100px; white-space: nowrap;";
			this.Products.ProductsCommission.CellCssClass = "";
			this.Products.ProductsCommission.CellAttrs.Clear(); this.Products.ProductsCommission.ViewAttrs.Clear(); this.Products.ProductsCommission.EditAttrs.Clear();

			// ProductsCallcenters
			this.Products.ProductsCallcenters.CellCssStyle = "width: 200px; white-space: nowrap;";
			this.Products.ProductsCallcenters.CellCssClass = "";
			this.Products.ProductsCallcenters.CellAttrs.Clear(); this.Products.ProductsCallcenters.ViewAttrs.Clear(); this.Products.ProductsCallcenters.EditAttrs.Clear();
			// The view formatting below runs only for view rows; other row types keep only the
			// cell styles set above.
			if (this.Products.RowType == EW_ROWTYPE_VIEW) { // View row

				// ProductsID
				this.Products.ProductsID.ViewValue = this.Products.ProductsID.CurrentValue;
				this.Products.ProductsID.CssStyle = "";
				this.Products.ProductsID.CssClass = "";
				this.Products.ProductsID.ViewCustomAttributes = "";

				// ProductsActive
				if (Convert.ToString(this.Products.ProductsActive.CurrentValue) == "1") {
					// Active rows show "+" and all others show "-".
					this.Products.ProductsActive.ViewValue = "+";
				} else {
					this.Products.ProductsActive.ViewValue = "-";
				}
				this.Products.ProductsActive.CssStyle = "font-weight:bold;text-align:center;";
				this.Products.ProductsActive.CssClass = "";
				this.Products.ProductsActive.ViewCustomAttributes = "";

				// ProductsCode
				this.Products.ProductsCode.ViewValue = this.Products.ProductsCode.CurrentValue;
				// The code and name are shown in upper case.
				this.Products.ProductsCode.ViewValue = Convert.ToString(this.Products.ProductsCode.ViewValue).ToUpper();
				this.Products.ProductsCode.CssStyle = "";
				this.Products.ProductsCode.CssClass = "";
				this.Products.ProductsCode.ViewCustomAttributes = "";

				// ProductsName
				this.Products.ProductsName.ViewValue = this.Products.ProductsName.CurrentValue;
				this.Products.ProductsName.ViewValue = Convert.ToString(this.Products.ProductsName.ViewValue).ToUpper();
				this.Products.ProductsName.CssStyle = "";
				this.Products.ProductsName.CssClass = "";
				this.Products.ProductsName.ViewCustomAttributes = "";

				// ProductsPrice
				this.Products.ProductsPrice.ViewValue = this.Products.ProductsPrice.CurrentValue;
				// Price and commission are formatted with two decimals.
				this.Products.ProductsPrice.ViewValue = ew_FormatNumber(this.Products.ProductsPrice.ViewValue, 2, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault);
				this.Products.ProductsPrice.CssStyle = "text-align:right;";
				this.Products.ProductsPrice.CssClass = "";
				this.Products.ProductsPrice.ViewCustomAttributes = "";

				// ProductsCommission
				this.Products.ProductsCommission.ViewValue = this.Products.ProductsCommission.CurrentValue;
				this.Products.ProductsCommission.ViewValue = ew_FormatNumber(this.Products.ProductsCommission.ViewValue, 2, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault);
				this.Products.ProductsCommission.CssStyle = "text-align:right;";
				this.Products.ProductsCommission.CssClass = "";
				this.Products.ProductsCommission.ViewCustomAttributes = "";

				// ProductsCallcenters
				if (ew_NotEmpty(this.Products.ProductsCallcenters.CurrentValue)) {
					// The field holds comma-separated callcenter IDs. Each part that parses as a
					// number becomes an ID test, and any other part becomes "(0=1)": "3, x,7"
					// gives "[CallcentersID] = 3 OR (0=1) OR [CallcentersID] = 7".
					arwrk = Convert.ToString(this.Products.ProductsCallcenters.CurrentValue).Split(',');
					sFilterWrk = "";
					foreach (string sVal in arwrk) {
						if (sFilterWrk != "")
							sFilterWrk += " OR ";
						long lCallcentersID;
						if (long.TryParse(sVal.Trim(), out lCallcentersID))
							sFilterWrk += "[CallcentersID] = " + lCallcentersID;
						else
							sFilterWrk += "(0=1)";
					}
					sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
					sWhereWrk = "";
					// sWhereWrk is empty here, so the query ends with WHERE (ID tests) ORDER BY
					// name.
					if (sFilterWrk != "") {
						if (sWhereWrk != "")
							sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "")
						sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [CallcentersName] Asc";
					RsWrk = this.Conn.GetRows(sSqlWrk);
					this.Products.ProductsCallcenters.ViewValue = "";
					// Names are joined in name order with ew_ViewOptionSeparator between them and
					// none after the last.
					for (int iw = 0; iw < RsWrk.Count; iw++) {
						odwrk = (System.Collections.Specialized.OrderedDictionary)RsWrk[iw];
						this.Products.ProductsCallcenters.ViewValue = string.Concat(this.Products.ProductsCallcenters.ViewValue, odwrk["CallcentersName"]);
						if (iw < RsWrk.Count - 1)
							this.Products.ProductsCallcenters.ViewValue = this.Products.ProductsCallcenters.ViewValue + ew_ViewOptionSeparator(iw);
					}
				} else {
					// An empty field yields DBNull, which the Convert.ToString below turns into an
					// empty string.
					this.Products.ProductsCallcenters.ViewValue = System.DBNull.Value;
				}
				this.Products.ProductsCallcenters.ViewValue = Convert.ToString(this.Products.ProductsCallcenters.ViewValue).ToUpper();
				this.Products.ProductsCallcenters.CssStyle = "";
				this.Products.ProductsCallcenters.CssClass = "";
				this.Products.ProductsCallcenters.ViewCustomAttributes = "";

				// ProductsID
				this.Products.ProductsID.HrefValue = "";
				this.Products.ProductsID.TooltipValue = "";

				// ProductsActive
				this.Products.ProductsActive.HrefValue = "";
				this.Products.ProductsActive.TooltipValue = "";

				// ProductsCode
				this.Products.ProductsCode.HrefValue = "";
				this.Products.ProductsCode.TooltipValue = "";

				// ProductsName
				this.Products.ProductsName.HrefValue = "";
				this.Products.ProductsName.TooltipValue = "";

				// ProductsPrice
				this.Products.ProductsPrice.HrefValue = "";
				this.Products.ProductsPrice.TooltipValue = "";

				// ProductsCommission
				this.Products.ProductsCommission.HrefValue = "";
				this.Products.ProductsCommission.TooltipValue = "";

				// ProductsCallcenters
				this.Products.ProductsCallcenters.HrefValue = "";
				this.Products.ProductsCallcenters.TooltipValue = "";
			}

			// Call Row Rendered event
			if (this.Products.RowType != EW_ROWTYPE_AGGREGATEINIT) {
				// Row_Rendered is skipped for aggregate-init rows.
				this.Products.Row_Rendered();
			}
		}

		// 
		//  Write audit trail entry
		//
		public void WriteAuditTrailDummy(string typ)
		{
			// Writes one audit entry with the fixed user text "log", a yyyyMMddHHmmss timestamp,
			// the script path, the current user ID and the given action, with empty field values.
			string table = "Products";
			string usr = "log";
			DateTime stRdate = DateTime.Now;
			string field = stRdate.ToString("yyyyMMddHHmmss");
			string curdatetime = field;
			string script = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string usrwrk = Convert.ToString(CurrentUserID());
			string action = Convert.ToString(typ);
			ew_WriteAuditTrail(usr, curdatetime, script, usrwrk, action, table, ew_CurrentUserIP(), (object)"", (object)"", (object)"");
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

			// Return error message in "CustomError"
			return true; // Return true if validate ok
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
#pragma warning restore 1591
