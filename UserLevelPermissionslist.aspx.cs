/*
 * Shows a list of user-level permission records. The ASP.NET page creates a
 * cUserLevelPermissions_list helper on load, calls its Page_Init and then its Page_Main, and
 * disposes it on unload. Page_Init checks password expiry, login and admin rights, sending the
 * user away through Page_Terminate when a check fails, and then records any requested export mode.
 * Page_Main resets sort order and paging from query-string commands, chooses how many records go
 * on a page, and stores the combined filter in the table object's SessionWhere. The remaining
 * methods count and fetch rows, clamp the start record to a page boundary and fill the fields'
 * view values, all sharing state through the UserLevelPermissions table object held on the parent
 * page.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.Odbc;
using System.Data.Common;
using Microsoft.VisualBasic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class UserLevelPermissionslist : XTR7_CallcentermaskeCY {
	public cUserLevelPermissions_list UserLevelPermissions_list;
	/// <summary>
	/// Page_Init can end in Page_Terminate with a login or password URL, and
	/// Response.Redirect(string) ends the response, so Page_Main does not run on that path.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e) {
		UserLevelPermissions_list = new cUserLevelPermissions_list(this);
		UserLevelPermissions_list.Page_Init();
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		UserLevelPermissions_list.Page_Main();
	}
	/// <summary>
	/// Dispose calls Page_Terminate with an empty URL, so unload releases resources without
	/// redirecting unless Page_Redirecting supplies a URL.
	/// </summary>
	protected void Page_Unload(object sender, EventArgs e) {
		if (UserLevelPermissions_list != null) UserLevelPermissions_list.Dispose();
	}

	public class cUserLevelPermissions_list : XTR7Page, IDisposable {
		private ArrayList RsWrk;
		private DbDataReader drWrk;
		private string sSqlWrk;
		private string sWhereWrk;
		private string sFilterWrk;
		private string[] arwrk;
		private ArrayList alwrk;
		private OrderedDictionary odwrk;
		private string[] armultiwrk;

		/// <summary>
		/// Records per page: -1 shows all records, and 0 makes SetUpStartRec return at once, which
		/// avoids a division by zero there.
		/// </summary>
		public int lDisplayRecs;
		/// <summary>
		/// 1-based index of the first record on the current page, stored back into
		/// UserLevelPermissions.StartRecordNumber so it persists between requests.
		/// </summary>
		public int lStartRec;
		public int lStopRec;
		/// <summary>
		/// Set by LoadRecordset and stays -1 when no count could be made; SetUpStartRec needs it
		/// set first.
		/// </summary>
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

		/// <summary>
		/// The getter wraps accumulated text in a paragraph, and the setter appends instead of
		/// replacing. For example, setting "a" and then "b" makes the getter return
		/// "&lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;".
		/// </summary>
		public string DebugMsg {
			get {
				if (m_DebugMsg != "")
					return "<p>" + m_DebugMsg + "</p>";
				return m_DebugMsg;
			}
			set {
				if (m_DebugMsg != "") {
					m_DebugMsg = m_DebugMsg + "<br />" + value;
				} else {
					m_DebugMsg = value;
				}
			}
		}

		/// <summary>
		/// The message lives in session, so it survives a redirect. The setter skips a value only
		/// when it equals the whole stored text: stored "A" plus "A" stays "A", plus "B" gives
		/// "A&lt;br&gt;B", and adding "A" again then gives "A&lt;br&gt;B&lt;br&gt;A".
		/// </summary>
		public string Message {
			get {
				return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			set {
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
						ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		/// <summary>
		/// The session key is cleared even when the Message_Showing hook blanks the text, so each
		/// message is shown at most once.
		/// </summary>
		public void ShowMessage() {
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "")
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			ew_Session["CallcentermaskeCY_Message"] = "";
		}

		/// <summary>
		/// Always ends in "?" or "&amp;", so callers append a single parameter directly, as the
		/// constructor does with "export=print".
		/// </summary>
		public string PageUrl {
			get {
				string sUrl = ew_CurrentPage() + "?";
				if (UserLevelPermissions.UseTokenInUrl)
					sUrl = sUrl + "t=" + UserLevelPermissions.TableVar + "&";
				return sUrl;
			}
		}

		/// <summary>
		/// With a URL token, the query-string "t" is checked after the form value and overrides it;
		/// when neither is present the result is false.
		/// </summary>
		public bool IsPageRequest() {
			if (UserLevelPermissions.UseTokenInUrl) {
				bool bResult = false;
				if (ObjForm != null)
					bResult = (UserLevelPermissions.TableVar == ObjForm.GetValue("t"));
				if (ew_Get("t") != "")
					bResult = (UserLevelPermissions.TableVar == ew_Get("t"));
				return bResult;
			}
			return true;
		}

		public UserLevelPermissionslist AspNetPage {
			get { return (UserLevelPermissionslist)m_ParentPage; }
		}

		public cUserLevelPermissions UserLevelPermissions {
			get { return ParentPage.UserLevelPermissions; }
			set { ParentPage.UserLevelPermissions = value; }
		}

		public cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}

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
		/// UserLevelPermissions must be assigned before the export URLs are built, because PageUrl
		/// reads UseTokenInUrl from it. Assigning through the property stores the object on the
		/// parent page.
		/// </summary>
		public cUserLevelPermissions_list(XTR7_CallcentermaskeCY APage) {
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "list";
			m_PageObjName = "UserLevelPermissions_list";
			m_PageObjTypeName = "cUserLevelPermissions_list";
			Language = new cLanguage(this);
			m_TableName = "UserLevelPermissions";
			UserLevelPermissions = new cUserLevelPermissions(this);
			Admins = new cAdmins(this);
			ExportPrintUrl = PageUrl + "export=print";
			ExportExcelUrl = PageUrl + "export=excel";
			ExportWordUrl = PageUrl + "export=word";
			ExportHtmlUrl = PageUrl + "export=html";
			ExportXmlUrl = PageUrl + "export=xml";
			ExportCsvUrl = PageUrl + "export=csv";
			AddUrl = UserLevelPermissions.AddUrl;
			InlineAddUrl = PageUrl + "a=add";
			GridAddUrl = PageUrl + "a=gridadd";
			GridEditUrl = PageUrl + "a=gridedit";
			MultiDeleteUrl = "UserLevelPermissionsdelete.aspx";
			MultiUpdateUrl = "UserLevelPermissionsupdate.aspx";
			Conn = new cConnection();
			ListOptions = new cListOptions();
		}

		public void Page_Init() {
			UserProfile = new cUserProfile(this);
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));
			Security = new cAdvancedSecurity(this);
			// The password check comes first, so an expired password goes to changepwd.aspx before
			// any login check.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			if (!Security.IsLoggedIn())
				Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			// Table permissions are loaded between the two hooks, and CanAdmin is only tested
			// after that load.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			if (!Security.CanAdmin) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			Security.UserID_Loading();
			if (Security.IsLoggedIn())
				Security.LoadUserID();
			Security.UserID_Loaded();
			// A profile that fails the session check only writes a phrase to the response and does
			// not stop the page. A valid profile is saved for every user except the system
			// administrator.
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				if (!Security.IsSysAdmin())
					UserProfile.SaveProfileToDatabase(CurrentUserName());
			} else {
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}
			// The query-string "export" wins over the posted "exporttype". The return URL is
			// recorded only when neither is given.
			if (ew_Get("export") != "") {
				UserLevelPermissions.Export = ew_Get("export");
			} else if (ew_Post("exporttype") != "") {
				UserLevelPermissions.Export = ew_Post("exporttype");
			} else {
				UserLevelPermissions.ExportReturnUrl = ew_CurrentUrl();
			}
			// The export mode and file name are copied to the parent page before its Page_Loading
			// hook runs.
			ParentPage.gsExport = UserLevelPermissions.Export;
			ParentPage.gsExportFile = UserLevelPermissions.TableVar;
			ParentPage.Page_Loading();
			Page_Load();
		}

		public void Dispose() {
			Page_Terminate("");
		}

		/// <summary>
		/// Page_Terminate is shared by Dispose and by redirects. It releases the connection and
		/// table objects first. Page_Redirecting may change the URL, and an empty URL means no
		/// redirect.
		/// </summary>
		public void Page_Terminate(string url) {
			Page_Unload();
			ParentPage.Page_Unloaded();
			Conn.Dispose();
			Security = null;
			UserLevelPermissions.Dispose();
			Admins.Dispose();
			ListOptions = null;
			ObjForm = null;
			string sRedirectUrl = url;
			Page_Redirecting(ref sRedirectUrl);
			if (sRedirectUrl != "") {
				// Discards any buffered output so that only the redirect is sent.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

		public void Page_Main() {
			lDisplayRecs = -1;
			lRecRange = 10;
			lRecCnt = 0;
			string sFilter = "";
			sSrchWhere = "";
			sDbMasterFilter = "";
			sDbDetailFilter = "";
			// Query-string commands and sorting apply only when the request belongs to this page
			// (see IsPageRequest).
			if (IsPageRequest()) {
				ResetCmd();
				SetupListOptions();
				SetUpSortOrder();
				SetUpSortOrder();
			}
			// Any other value falls back to -1. For example, RecordsPerPage 20 gives 20, while 0
			// or -5 give -1.
			if (UserLevelPermissions.RecordsPerPage == -1 || UserLevelPermissions.RecordsPerPage > 0) {
				lDisplayRecs = UserLevelPermissions.RecordsPerPage;
			} else {
				lDisplayRecs = -1;
			}
			LoadSortOrder();
			sFilter = "";
			// "(0=1)" matches no rows, so a user without list permission sees an empty list, and
			// other filters can still be ANDed onto it.
			if (!Security.CanList)
				sFilter = "(0=1)";
			// Each part is wrapped in parentheses before joining. For example, "(0=1)" plus detail
			// "X" becomes "((0=1)) AND (X)".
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
			// The combined filter is kept in SessionWhere, and CurrentFilter is emptied.
			UserLevelPermissions.SessionWhere = sFilter;
			UserLevelPermissions.CurrentFilter = "";
		}

		/// <summary>
		/// A new sort resets StartRecordNumber to 1, so the list restarts at its first page.
		/// </summary>
		public void SetUpSortOrder() {
			if (ew_Get("order") != "") {
				UserLevelPermissions.CurrentOrder = ew_Get("order");
				UserLevelPermissions.CurrentOrderType = ew_Get("ordertype");
				UserLevelPermissions.StartRecordNumber = 1;
			}
		}

		/// <summary>
		/// Acts only when the session has no order but the table defines a default one. It stores
		/// that default in session and marks UserLevelID as sorted ascending.
		/// </summary>
		public void LoadSortOrder() {
			string sOrderBy = UserLevelPermissions.SessionOrderBy;
			if (sOrderBy == "" && UserLevelPermissions.SqlOrderBy != "") {
				sOrderBy = UserLevelPermissions.SqlOrderBy;
				UserLevelPermissions.SessionOrderBy = sOrderBy;
				UserLevelPermissions.UserLevelID.Sort = "ASC";
			}
		}

		/// <summary>
		/// Any "cmd" value resets paging to record 1, but only "resetsort" also clears the session
		/// order.
		/// </summary>
		public void ResetCmd() {
			if (ew_Get("cmd") != "") {
				string sCmd = ew_Get("cmd");
				if (ew_SameText(sCmd, "resetsort")) {
					string sOrderBy = "";
					UserLevelPermissions.SessionOrderBy = sOrderBy;
				}
				lStartRec = 1;
				UserLevelPermissions.StartRecordNumber = lStartRec;
			}
		}

		public void SetupListOptions() {
			ListOptions_Load();
			// Row options are hidden while exporting and during grid add or grid edit.
			if (UserLevelPermissions.Export != "" || UserLevelPermissions.CurrentAction == "gridadd" || UserLevelPermissions.CurrentAction == "gridedit")
				ListOptions.HideAllOptions();
		}

		public void RenderListOptions() {
			ListOptions.LoadDefault();
			RenderListOptionsExt();
			ListOptions_Rendered();
		}

		public void RenderListOptionsExt() {
		}

		/// <summary>
		/// Needs lTotalRecs from LoadRecordset. A "start" value is taken as given and then
		/// normalized by the block at the end of this method.
		/// </summary>
		public void SetUpStartRec() {
			if (lDisplayRecs == 0)
				return;
			if (IsPageRequest()) {
				if (ew_Get("start") != "" && Information.IsNumeric(ew_Get("start"))) {
					lStartRec = ew_ConvertToInt(ew_Get("start"));
					UserLevelPermissions.StartRecordNumber = lStartRec;
				} else if (ew_Get("pageno") != "" && Information.IsNumeric(ew_Get("pageno"))) {
					int nPageNo = ew_ConvertToInt(ew_Get("pageno"));
					// With 10 per page and 95 records, pageno 3 gives 21. Pageno 20 gives 191,
					// which is clamped to the last page start: (94/10)*10+1 = 91.
					lStartRec = (nPageNo - 1) * lDisplayRecs + 1;
					if (lStartRec <= 0) {
						lStartRec = 1;
					} else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1) {
						lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
					}
					UserLevelPermissions.StartRecordNumber = lStartRec;
				}
			}
			// The stored StartRecordNumber is always the final source, so a value saved from an
			// earlier request applies when the query string gives none.
			lStartRec = UserLevelPermissions.StartRecordNumber;
			if (lStartRec <= 0) {
				lStartRec = 1;
				UserLevelPermissions.StartRecordNumber = lStartRec;
			} else if (lStartRec > lTotalRecs) {
				lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
				UserLevelPermissions.StartRecordNumber = lStartRec;
			} else if ((lStartRec - 1) % lDisplayRecs != 0) {
				lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1;
				UserLevelPermissions.StartRecordNumber = lStartRec;
			}
		}

		public void LoadDefaultValues() {
		}

		public OdbcDataReader LoadRecordset() {
			// The hook may rewrite CurrentFilter before ListSQL is read.
			UserLevelPermissions.Recordset_Selecting(ref UserLevelPermissions.CurrentFilter);
			string sSql = UserLevelPermissions.ListSQL;
			lTotalRecs = -1;
			try {
				string sCntSql = UserLevelPermissions.SelectCountSQL;
				// If the count query fails, the exception is swallowed and lTotalRecs stays -1,
				// which triggers the counting fallback below.
				lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sCntSql));
			} catch {
			}
			OdbcDataReader Rs = Conn.GetDataReader(sSql);
			// The reader is forward-only, so it is read through to count the rows, then closed and
			// reopened. If it has no rows, lTotalRecs stays -1. The open reader returned by this
			// method belongs to the caller.
			if (lTotalRecs < 0 && Rs != null && Rs.HasRows) {
				lTotalRecs = 0;
				while (Rs.Read())
					lTotalRecs++;
				Rs.Close();
				Rs = Conn.GetDataReader(sSql);
			}
			UserLevelPermissions.Recordset_Selected(Rs);
			return Rs;
		}

		/// <summary>
		/// Returns false when no row matches or on any exception. The temporary reader is closed in
		/// finally, including after an early return.
		/// </summary>
		public bool LoadRow() {
			OdbcDataReader RsRow = null;
			string sFilter = UserLevelPermissions.KeyFilter;
			UserLevelPermissions.Row_Selecting(ref sFilter);
			UserLevelPermissions.CurrentFilter = sFilter;
			string sSql = UserLevelPermissions.SQL;
			try {
				RsRow = Conn.GetTempDataReader(sSql);
				if (!RsRow.Read())
					return false;
				LoadRowValues(ref RsRow);
				UserLevelPermissions.Row_Selected(RsRow);
				return true;
			} catch {
				return false;
			} finally {
				Conn.CloseTempDataReader();
			}
		}

		/// <summary>
		/// Each named column must exist in the result. A missing one makes the indexer throw, which
		/// LoadRow catches and turns into false.
		/// </summary>
		public void LoadRowValues(ref OdbcDataReader RsRow) {
			UserLevelPermissions.UserLevelID.DbValue = RsRow["UserLevelID"];
			UserLevelPermissions.UserLevelTableName.DbValue = RsRow["UserLevelTableName"];
			UserLevelPermissions.UserLevelPermission.DbValue = RsRow["UserLevelPermission"];
		}

		/// <summary>
		/// Copies the per-row action URLs from the table object before the Row_Rendering hook runs.
		/// </summary>
		public void RenderRow() {
			ViewUrl = UserLevelPermissions.ViewUrl;
			EditUrl = UserLevelPermissions.EditUrl;
			InlineEditUrl = UserLevelPermissions.InlineEditUrl;
			CopyUrl = UserLevelPermissions.CopyUrl;
			InlineCopyUrl = UserLevelPermissions.InlineCopyUrl;
			DeleteUrl = UserLevelPermissions.DeleteUrl;
			UserLevelPermissions.Row_Rendering();

			// Styles and attribute collections are reset for every row before the view branch, so
			// nothing set for an earlier row carries over.
			UserLevelPermissions.UserLevelID.CellCssStyle = "width: 100px; white-space: nowrap;";
			UserLevelPermissions.UserLevelID.CellCssClass = "";
			UserLevelPermissions.UserLevelID.CellAttrs.Clear();
			UserLevelPermissions.UserLevelID.ViewAttrs.Clear();
			UserLevelPermissions.UserLevelID.EditAttrs.Clear();

			UserLevelPermissions.UserLevelTableName.CellCssStyle = "width: 200px; white-space: nowrap;";
			UserLevelPermissions.UserLevelTableName.CellCssClass = "";
			UserLevelPermissions.UserLevelTableName.CellAttrs.Clear();
			UserLevelPermissions.UserLevelTableName.ViewAttrs.Clear();
			UserLevelPermissions.UserLevelTableName.EditAttrs.Clear();

			UserLevelPermissions.UserLevelPermission.CellCssStyle = "width: 200px; white-space: nowrap;";
			UserLevelPermissions.UserLevelPermission.CellCssClass = "";
			UserLevelPermissions.UserLevelPermission.CellAttrs.Clear();
			UserLevelPermissions.UserLevelPermission.ViewAttrs.Clear();
			UserLevelPermissions.UserLevelPermission.EditAttrs.Clear();

			// For view rows, the current values are shown as they are, with no link or tooltip.
			if (UserLevelPermissions.RowType == EW_ROWTYPE_VIEW) {
				UserLevelPermissions.UserLevelID.ViewValue = UserLevelPermissions.UserLevelID.CurrentValue;
				UserLevelPermissions.UserLevelID.CssStyle = "";
				UserLevelPermissions.UserLevelID.CssClass = "";
				UserLevelPermissions.UserLevelID.ViewCustomAttributes = "";

				UserLevelPermissions.UserLevelTableName.ViewValue = UserLevelPermissions.UserLevelTableName.CurrentValue;
				UserLevelPermissions.UserLevelTableName.CssStyle = "";
				UserLevelPermissions.UserLevelTableName.CssClass = "";
				UserLevelPermissions.UserLevelTableName.ViewCustomAttributes = "";

				UserLevelPermissions.UserLevelPermission.ViewValue = UserLevelPermissions.UserLevelPermission.CurrentValue;
				UserLevelPermissions.UserLevelPermission.CssStyle = "";
				UserLevelPermissions.UserLevelPermission.CssClass = "";
				UserLevelPermissions.UserLevelPermission.ViewCustomAttributes = "";

				UserLevelPermissions.UserLevelID.HrefValue = "";
				UserLevelPermissions.UserLevelID.TooltipValue = "";
				UserLevelPermissions.UserLevelTableName.HrefValue = "";
				UserLevelPermissions.UserLevelTableName.TooltipValue = "";
				UserLevelPermissions.UserLevelPermission.HrefValue = "";
				UserLevelPermissions.UserLevelPermission.TooltipValue = "";
			}
			// Aggregate-init rows skip the Row_Rendered hook.
			if (UserLevelPermissions.RowType != EW_ROWTYPE_AGGREGATEINIT)
				UserLevelPermissions.Row_Rendered();
		}

		/// <summary>
		/// The empty hooks below are call points: Page_Load runs at the end of Page_Init,
		/// Page_Redirecting can change or blank the redirect URL, and Form_CustomValidate returning
		/// true lets validation pass.
		/// </summary>
		public void Page_Load() {
		}

		public void Page_Unload() {
		}

		public void Page_Redirecting(ref string url) {
		}

		public void Message_Showing(ref string msg) {
		}

		public bool Form_CustomValidate(ref string CustomError) {
			return true;
		}

		public void ListOptions_Load() {
		}

		public void ListOptions_Rendered() {
		}
	}
}
