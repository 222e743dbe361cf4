/*
 * Renders and drives the list page for user levels, with inline add and inline edit of single
 * rows. The outer page creates a cUserLevels_list on load and runs Page_Init, which checks login
 * and admin rights and reads the export mode, and then Page_Main, which dispatches the requested
 * action and builds the list filter. Which inline mode is open is kept in the session under
 * "CallcentermaskeCY_InlineMode", so a postback only updates or inserts when the earlier request
 * opened that mode. Status text goes through the session message key until ShowMessage prints and
 * clears it. Saved inserts and updates are logged field by field through ew_WriteAuditTrail.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Common;
using System.Data.Odbc;
using System.Web;

/// <summary>
/// Thin page wrapper that owns one cUserLevels_list per request and hands it the page lifecycle
/// events.
/// </summary>
public class UserLevelslist : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState
{
    #region Fields

    /// <summary>
    /// Created anew in every Page_Load; Page_Unload checks it for null because it stays null if
    /// Page_Load never ran.
    /// </summary>
    public UserLevelslist.cUserLevels_list UserLevels_list;

    #endregion

    #region Methods

    /// <summary>
    /// The order matters: Page_Init does the security checks and may redirect before any list work
    /// starts, and Page_Main comes last so that buffering and the no-cache header are already set
    /// when it runs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        UserLevels_list = new UserLevelslist.cUserLevels_list(this);
        UserLevels_list.Page_Init();
        base.Response.Buffer = true;
        base.Response.Cache.SetCacheability(HttpCacheability.NoCache);
        UserLevels_list.Page_Main();
    }

    /// <summary>
    /// Dispose runs Page_Terminate with an empty URL, which frees the connection and table objects
    /// without redirecting.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e)
    {
        if (UserLevels_list != null) {
            UserLevels_list.Dispose();
        }
    }

    #endregion

    /// <summary>
    /// Page object for the list: it holds paging counters, the action URLs, the list options, and
    /// the row load, insert, update and render logic for the UserLevels table.
    /// </summary>
    public class cUserLevels_list : XTR7_CallcentermaskeCY.XTR7Page, IDisposable
    {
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
        /// Rows per page taken from UserLevels.RecordsPerPage in Page_Main; -1 is used for every
        /// value that is neither -1 nor positive, and SetUpStartRec returns at once when it is 0.
        /// </summary>
        public int lDisplayRecs;
        /// <summary>
        /// One-based index of the first row shown, kept in step with UserLevels.StartRecordNumber
        /// by ResetCmd and SetUpStartRec.
        /// </summary>
        public int lStartRec;
        public int lStopRec;
        /// <summary>
        /// Row count set by LoadRecordset; it stays -1 when counting fails and the reader returns
        /// no rows.
        /// </summary>
        public int lTotalRecs;
        public int lRecRange;
        public string sSrchWhere;
        public int lRecCnt;
        public int lEditRowCnt;
        /// <summary>
        /// Row counter that RenderListOptions puts into the "_row_" anchor names, so inline edit
        /// links can jump back to the same row.
        /// </summary>
        public int lRowCnt;
        public int lRowIndex;
        public int lRecPerRow;
        public int lColCnt;
        public string sDbMasterFilter;
        public string sDbDetailFilter;
        public bool bMasterRecordExists;
        public XTR7_CallcentermaskeCY.cListOptions ListOptions;
        public string sMultiSelectKey;
        public bool RestoreSearch;
        /// <summary>
        /// Permission value written for every table when a new level is added; at its default of 0,
        /// AddRow writes no permission rows.
        /// </summary>
        public int x_ewPriv;
        public XTR7_CallcentermaskeCY.cNumericPager Pager;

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
        /// Debug text for output: an empty value comes back as is, and anything else is wrapped in
        /// a paragraph.
        /// </summary>
        public string DebugMsg
        {
            get {
                if (m_DebugMsg == "") {
                    return m_DebugMsg;
                }
                return "<p>" + m_DebugMsg + "</p>";
            }
            // Each set after the first is joined to the existing text with a line break. Setting
            // "a" and then "b" gives "a<br />b", which the getter returns as "<p>a<br />b</p>".
            set {
                if (m_DebugMsg != "") {
                    m_DebugMsg = m_DebugMsg + "<br />" + value;
                    return;
                }
                m_DebugMsg = value;
            }
        }

        /// <summary>
        /// Status text kept in the session, so it survives a redirect and appears on the next page
        /// that calls ShowMessage.
        /// </summary>
        public string Message
        {
            get {
                return Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]);
            }
            // Appends instead of replacing, and skips a value that is the same as the stored one.
            // With "Saved" stored, setting "Saved" leaves it as is, while setting "Failed" gives
            // "Saved<br>Failed".
            set {
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"])) {
                    if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], value)) {
                        XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = string.Concat(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], "<br>", value);
                    }
                } else {
                    XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }

        /// <summary>
        /// Writes the pending message once: the Message_Showing hook may change it, and the session
        /// key is then cleared so a reload does not show it again.
        /// </summary>
        public void ShowMessage()
        {
            string sMessage = Message;
            Message_Showing(ref sMessage);
            if (sMessage != "") {
                XTR7_CallcentermaskeCY.ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
            }
            XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = "";
        }

        /// <summary>
        /// Base URL for building links, always ending in "?" or "&amp;" so the caller can append
        /// "name=value" directly. With token URLs it becomes
        /// "&lt;page&gt;?t=&lt;TableVar&gt;&amp;".
        /// </summary>
        public string PageUrl
        {
            get {
                string sUrl = XTR7_CallcentermaskeCY.ew_CurrentPage() + "?";
                if (UserLevels.UseTokenInUrl) {
                    sUrl = sUrl + "t=" + UserLevels.TableVar + "&";
                }
                return sUrl;
            }
        }

        /// <summary>
        /// Tells whether this request is for this table. Without token URLs every request counts.
        /// Otherwise the "t" value must equal TableVar, and a non-empty query-string "t" overrides
        /// the posted form value.
        /// </summary>
        public bool IsPageRequest()
        {
            if (UserLevels.UseTokenInUrl) {
                bool bResult = false;
                if (base.ObjForm != null) {
                    bResult = UserLevels.TableVar == base.ObjForm.GetValue("t");
                }
                if (XTR7_CallcentermaskeCY.ew_Get("t") != "") {
                    bResult = UserLevels.TableVar == XTR7_CallcentermaskeCY.ew_Get("t");
                }
                return bResult;
            }
            return true;
        }

        /// <summary>
        /// The owning ASP.NET page, cast from the parent page stored by the constructor.
        /// </summary>
        public UserLevelslist AspNetPage
        {
            get {
                return (UserLevelslist)m_ParentPage;
            }
        }

        /// <summary>
        /// Kept on the parent page rather than in this object, so the page and this list object use
        /// the same table instance.
        /// </summary>
        public XTR7_CallcentermaskeCY.cUserLevels UserLevels
        {
            get {
                return base.ParentPage.UserLevels;
            }
            set {
                base.ParentPage.UserLevels = value;
            }
        }

        public XTR7_CallcentermaskeCY.cAdmins Admins
        {
            get {
                return base.ParentPage.Admins;
            }
            set {
                base.ParentPage.Admins = value;
            }
        }

        /// <summary>
        /// UserLevels must be created before the export URLs are built, because PageUrl reads
        /// UserLevels.UseTokenInUrl and TableVar.
        /// </summary>
        public cUserLevels_list(XTR7_CallcentermaskeCY APage)
        {
            m_ParentPage = APage;
            m_Page = this;
            m_PageID = "list";
            m_PageObjName = "UserLevels_list";
            m_PageObjTypeName = "cUserLevels_list";
            base.Language = new XTR7_CallcentermaskeCY.cLanguage(this);
            m_TableName = "UserLevels";
            UserLevels = new XTR7_CallcentermaskeCY.cUserLevels(this);
            Admins = new XTR7_CallcentermaskeCY.cAdmins(this);
            // Export links only append the export type; Page_Init reads the same "export" value
            // back on the next request.
            ExportPrintUrl = PageUrl + "export=print";
            ExportExcelUrl = PageUrl + "export=excel";
            ExportWordUrl = PageUrl + "export=word";
            ExportHtmlUrl = PageUrl + "export=html";
            ExportXmlUrl = PageUrl + "export=xml";
            ExportCsvUrl = PageUrl + "export=csv";
            AddUrl = UserLevels.AddUrl;
            InlineAddUrl = PageUrl + "a=add";
            GridAddUrl = PageUrl + "a=gridadd";
            GridEditUrl = PageUrl + "a=gridedit";
            // Multi-row delete and update point to separate pages instead of actions on this list.
            MultiDeleteUrl = "UserLevelsdelete.aspx";
            MultiUpdateUrl = "UserLevelsupdate.aspx";
            base.Conn = new XTR7_CallcentermaskeCY.cConnection();
            ListOptions = new XTR7_CallcentermaskeCY.cListOptions();
        }

        /// <summary>
        /// Runs the security checks in a fixed order: load the profile, check password expiry,
        /// auto-login, require a login, load table permissions and require CanAdmin, then load the
        /// user ID and check the profile. A failed check calls Page_Terminate with changepwd.aspx
        /// or login.aspx.
        /// </summary>
        public void Page_Init()
        {
            base.UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
            base.UserProfile.LoadProfile(Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"]));
            base.Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
            // Page_Terminate does not return early here; the redirect it issues through
            // Response.Redirect normally ends the request before the later checks run.
            if (base.Security.IsPasswordExpired()) {
                Page_Terminate("changepwd.aspx");
            }
            if (!base.Security.IsLoggedIn()) {
                base.Security.AutoLogin();
            }
            // Checked again after AutoLogin, since auto-login may have signed the user in.
            // SaveLastUrl runs first, before the redirect to the login page.
            if (!base.Security.IsLoggedIn()) {
                base.Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            base.Security.TablePermission_Loading();
            // Permissions are loaded for this page's table name, and CanAdmin is checked right
            // after the TablePermission_Loaded hook.
            base.Security.LoadCurrentUserLevel(base.TableName);
            base.Security.TablePermission_Loaded();
            if (!base.Security.CanAdmin) {
                base.Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            base.Security.UserID_Loading();
            if (base.Security.IsLoggedIn()) {
                base.Security.LoadUserID();
            }
            base.Security.UserID_Loaded();
            // For a valid session profile, non-sysadmin users have it saved to the database. An
            // invalid profile ends the response with only the "UserProfileCorrupted" phrase.
            if (base.UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
                if (!base.Security.IsSysAdmin()) {
                    base.UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
                }
            } else {
                HttpContext.Current.Response.Write(base.Language.Phrase("UserProfileCorrupted"));
                HttpContext.Current.Response.End();
            }
            // The form object must exist before Page_Main, which reads "a_list" and the field
            // values from it.
            base.ObjForm = new XTR7_CallcentermaskeCY.cFormObj();
            // An export type in the query string wins over a posted "exporttype". Only a normal,
            // non-export request records the current URL as the place to return to from an export.
            if (XTR7_CallcentermaskeCY.ew_Get("export") != "") {
                UserLevels.Export = XTR7_CallcentermaskeCY.ew_Get("export");
            } else if (XTR7_CallcentermaskeCY.ew_Post("exporttype") != "") {
                UserLevels.Export = XTR7_CallcentermaskeCY.ew_Post("exporttype");
            } else {
                UserLevels.ExportReturnUrl = XTR7_CallcentermaskeCY.ew_CurrentUrl();
            }
            base.ParentPage.gsExport = UserLevels.Export;
            base.ParentPage.gsExportFile = UserLevels.TableVar;
            base.ParentPage.Page_Loading();
            Page_Load();
        }

        /// <summary>
        /// Lets a using block or Page_Unload free resources through the same path as a redirect,
        /// with no redirect target.
        /// </summary>
        public void Dispose()
        {
            Page_Terminate("");
        }

        /// <summary>
        /// Central cleanup: it runs the unload hooks, disposes the connection and table objects,
        /// and then redirects if a URL remains after the Page_Redirecting hook. With an empty URL
        /// it only cleans up.
        /// </summary>
        public void Page_Terminate(string url)
        {
            Page_Unload();
            base.ParentPage.Page_Unloaded();
            base.Conn.Dispose();
            base.Security = null;
            UserLevels.Dispose();
            Admins.Dispose();
            ListOptions = null;
            base.ObjForm = null;
            string sRedirectUrl = url;
            Page_Redirecting(ref sRedirectUrl);
            if (sRedirectUrl != "") {
                // Clears any buffered output first, so the redirect response carries none of the
                // page markup written so far.
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.Redirect(sRedirectUrl);
            }
        }

        /// <summary>
        /// Works out the current action, sort and filter for this request. Actions posted in
        /// "a_list" (update, overwrite, insert) take priority over the query-string "a" (cancel,
        /// edit, add, copy). Only the filter is stored here; the rows are read later through
        /// LoadRecordset.
        /// </summary>
        public void Page_Main()
        {
            lDisplayRecs = -1;
            lRecRange = 10;
            lRecCnt = 0;
            string sFilter = "";
            sSrchWhere = "";
            sDbMasterFilter = "";
            sDbDetailFilter = "";
            if (IsPageRequest()) {
                ResetCmd();
                // A GET with no posted "a_list" may open, switch or cancel an inline mode, and a
                // postback with "a_list" saves one.
                if (base.ObjForm.GetValue("a_list") == "") {
                    if (XTR7_CallcentermaskeCY.ew_Get("a") != "") {
                        UserLevels.CurrentAction = XTR7_CallcentermaskeCY.ew_Get("a");
                        if (UserLevels.CurrentAction == "cancel") {
                            ClearInlineMode();
                        }
                        if (UserLevels.CurrentAction == "edit") {
                            InlineEditMode();
                        }
                        if (UserLevels.CurrentAction == "add" || UserLevels.CurrentAction == "copy") {
                            InlineAddMode();
                        }
                    }
                } else {
                    UserLevels.CurrentAction = base.ObjForm.GetValue("a_list");
                    // A posted update only runs if the session shows that inline edit was opened
                    // by an earlier request, so a stray post without that state does nothing.
                    if (UserLevels.CurrentAction == "update" || UserLevels.CurrentAction == "overwrite") {
                        if (XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_InlineMode"], "edit")) {
                            InlineUpdate();
                        }
                    }
                    // Likewise, an insert needs the session's inline mode to be "add".
                    if (UserLevels.CurrentAction == "insert" && XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_InlineMode"], "add")) {
                        InlineInsert();
                    }
                }
                SetupListOptions();
                SetUpSortOrder();
                SetUpSortOrder();
            }
            // A page size of 0 or below -1 is treated as -1.
            if (UserLevels.RecordsPerPage == -1 || UserLevels.RecordsPerPage > 0) {
                lDisplayRecs = UserLevels.RecordsPerPage;
            } else {
                lDisplayRecs = -1;
            }
            LoadSortOrder();
            sFilter = "";
            // Without list permission the filter "(0=1)" matches no rows, and the page can still
            // render with an empty list.
            if (!base.Security.CanList) {
                sFilter = "(0=1)";
            }
            // Filters are joined with AND, each part wrapped in brackets. For example, "(0=1)" and
            // a detail filter "X" give "((0=1)) AND (X)".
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
            // The built filter goes to the table's session WHERE clause and the one-off
            // CurrentFilter is reset, so the record query uses the session filter.
            UserLevels.SessionWhere = sFilter;
            UserLevels.CurrentFilter = "";
        }

        /// <summary>
        /// Leaves inline mode: it clears the stored key, the current action and the session flag,
        /// so the next post cannot update or insert.
        /// </summary>
        private void ClearInlineMode()
        {
            UserLevels.SetKey("UserLevelID", "");
            UserLevels.CurrentAction = "";
            XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_InlineMode"] = "";
        }

        /// <summary>
        /// Opens inline edit for the row whose UserLevelID is given in the query string. Without an
        /// ID, or when LoadRow finds no row, the session flag stays unset, so a later "update" post
        /// is ignored.
        /// </summary>
        private void InlineEditMode()
        {
            if (!base.Security.CanEdit) {
                Page_Terminate("login.aspx");
            }
            bool bInlineEdit = true;
            if (XTR7_CallcentermaskeCY.ew_Get("UserLevelID") != "") {
                UserLevels.UserLevelID.QueryStringValue = XTR7_CallcentermaskeCY.ew_Get("UserLevelID");
            } else {
                bInlineEdit = false;
            }
            if (bInlineEdit && LoadRow()) {
                // Stores the loaded key so that CheckInlineEditKey can later confirm the post is
                // for the same row.
                UserLevels.SetKey("UserLevelID", UserLevels.UserLevelID.CurrentValue);
                XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_InlineMode"] = "edit";
            }
        }

        /// <summary>
        /// Saves an inline-edited row. On success the message is set and inline mode is left; on
        /// any failure the row stays in edit mode, with EventCancelled set and an "UpdateFailed"
        /// message unless a more specific one was already set.
        /// </summary>
        private void InlineUpdate()
        {
            // Inline rows post their fields with index 1.
            base.ObjForm.Index = 1;
            LoadFormValues();
            bool bInlineUpdate;
            if (!ValidateForm()) {
                bInlineUpdate = false;
                Message = base.ParentPage.gsFormError;
            } else {
                bInlineUpdate = false;
                if (CheckInlineEditKey()) {
                    UserLevels.SendEmail = true;
                    bInlineUpdate = EditRow();
                } else {
                    bInlineUpdate = false;
                }
            }
            if (bInlineUpdate) {
                Message = base.Language.Phrase("UpdateSuccess");
                ClearInlineMode();
                return;
            }
            // EditRow and ValidateForm may already have set a specific error, and that is kept
            // instead of the generic phrase.
            if (Message == "") {
                Message = base.Language.Phrase("UpdateFailed");
            }
            UserLevels.EventCancelled = true;
            UserLevels.CurrentAction = "edit";
        }

        /// <summary>
        /// True only when the key stored by InlineEditMode matches UserLevelID.CurrentValue, which
        /// stops a post from updating a different row than the one opened.
        /// </summary>
        public bool CheckInlineEditKey()
        {
            if (!XTR7_CallcentermaskeCY.ew_SameStr(UserLevels.GetKey("UserLevelID"), UserLevels.UserLevelID.CurrentValue)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Needs add permission. It sets both the action and the session flag, so the next request
        /// renders the add row and accepts a posted "insert".
        /// </summary>
        private void InlineAddMode()
        {
            if (!base.Security.CanAdd) {
                Page_Terminate("login.aspx");
            }
            UserLevels.CurrentAction = "add";
            XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_InlineMode"] = "add";
        }

        /// <summary>
        /// Saves an inline-added row. Validation failure or a failed AddRow keeps the add row open
        /// with EventCancelled set; success shows "AddSuccess" and leaves inline mode.
        /// </summary>
        private void InlineInsert()
        {
            base.ObjForm.Index = 1;
            LoadFormValues();
            if (!ValidateForm()) {
                Message = base.ParentPage.gsFormError;
                UserLevels.EventCancelled = true;
                UserLevels.CurrentAction = "add";
                return;
            }
            UserLevels.SendEmail = true;
            if (AddRow()) {
                Message = base.Language.Phrase("AddSuccess");
                ClearInlineMode();
                return;
            }
            UserLevels.EventCancelled = true;
            UserLevels.CurrentAction = "add";
        }

        /// <summary>
        /// A new "order" in the query string replaces the current order and sends paging back to
        /// the first record, since earlier page positions no longer apply to the new order.
        /// </summary>
        public void SetUpSortOrder()
        {
            if (XTR7_CallcentermaskeCY.ew_Get("order") != "") {
                UserLevels.CurrentOrder = XTR7_CallcentermaskeCY.ew_Get("order");
                UserLevels.CurrentOrderType = XTR7_CallcentermaskeCY.ew_Get("ordertype");
                UserLevels.StartRecordNumber = 1;
            }
        }

        /// <summary>
        /// When no sort is stored in the session, the table's default ORDER BY is stored there and
        /// UserLevelID is marked ascending to match.
        /// </summary>
        public void LoadSortOrder()
        {
            string sOrderBy = UserLevels.SessionOrderBy;
            if (sOrderBy == "" && UserLevels.SqlOrderBy != "") {
                sOrderBy = UserLevels.SqlOrderBy;
                UserLevels.SessionOrderBy = sOrderBy;
                UserLevels.UserLevelID.Sort = "ASC";
            }
        }

        /// <summary>
        /// Any "cmd" value resets paging to the first record; "resetsort" also clears the stored
        /// sort, so LoadSortOrder falls back to the default.
        /// </summary>
        public void ResetCmd()
        {
            if (XTR7_CallcentermaskeCY.ew_Get("cmd") != "") {
                string sCmd = XTR7_CallcentermaskeCY.ew_Get("cmd");
                if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "resetsort")) {
                    UserLevels.SessionOrderBy = "";
                }
                lStartRec = 1;
                UserLevels.StartRecordNumber = lStartRec;
            }
        }

        /// <summary>
        /// Adds three left-side row options: edit, copy and userpermission. Each is visible only
        /// with the matching right. Copy appears only while an inline add is open, and all options
        /// are hidden for exports and for grid add or grid edit.
        /// </summary>
        public void SetupListOptions()
        {
            ListOptions.Add("edit");
            ListOptions.GetItem("edit").CssStyle = "white-space: nowrap;";
            ListOptions.GetItem("edit").Visible = base.Security.CanEdit;
            ListOptions.GetItem("edit").OnLeft = true;
            ListOptions.Add("copy");
            ListOptions.GetItem("copy").CssStyle = "white-space: nowrap;";
            ListOptions.GetItem("copy").Visible = base.Security.CanAdd && UserLevels.CurrentAction == "add";
            ListOptions.GetItem("copy").OnLeft = true;
            ListOptions.Add("userpermission");
            ListOptions.GetItem("userpermission").CssStyle = "white-space: nowrap;";
            ListOptions.GetItem("userpermission").Visible = base.Security.IsAdmin();
            ListOptions.GetItem("userpermission").OnLeft = true;
            // The ListOptions_Load hook runs after the built-in options exist and before the
            // export or grid check may hide them all.
            ListOptions_Load();
            if (UserLevels.Export != "" || UserLevels.CurrentAction == "gridadd" || UserLevels.CurrentAction == "gridedit") {
                ListOptions.HideAllOptions();
            }
        }

        /// <summary>
        /// Sets the option cells for the current row. An add or copy row gets insert and cancel
        /// links, and an edit row gets update and cancel links; both return early. Other rows get
        /// an inline-edit link and a permission link.
        /// </summary>
        public void RenderListOptions()
        {
            ListOptions.LoadDefault();
            XTR7_CallcentermaskeCY.cListOption item;
            if ((UserLevels.CurrentAction == "add" || UserLevels.CurrentAction == "copy") && UserLevels.RowType == EW_ROWTYPE_ADD) {
                ListOptions.CustomItem = "copy";
                item = ListOptions.GetItem("copy");
                // The hidden "a_list" value "insert" is what Page_Main reads on the postback to
                // call InlineInsert. The cancel link returns to the page with "a=cancel".
                item.Body = "<div" + (ListOptions.GetItem("copy").OnLeft ? " style=\"text-align: right\"" : "") +
                    "><a href=\"\" onclick=\"f=ew_GetForm('fUserLevelslist');if (UserLevels_list.ValidateForm(f)) { f.action=location.pathname;f.submit(); }return false;\"><img src=\"images/insert.gif\" alt=\"" +
                    XTR7_CallcentermaskeCY.ew_HtmlEncode(base.Language.Phrase("InsertLink")) + "\" title=\"" +
                    XTR7_CallcentermaskeCY.ew_HtmlEncode(base.Language.Phrase("InsertLink")) +
                    "\" width=\"16\" height=\"16\" border=\"0\" /></a>&nbsp;<a href=\"" + PageUrl +
                    "a=cancel\"><img src=\"images/cancel.gif\" alt=\"" +
                    XTR7_CallcentermaskeCY.ew_HtmlEncode(base.Language.Phrase("CancelLink")) + "\" title=\"" +
                    XTR7_CallcentermaskeCY.ew_HtmlEncode(base.Language.Phrase("CancelLink")) +
                    "\" width=\"16\" height=\"16\" border=\"0\" /></a><input type=\"hidden\" name=\"a_list\" id=\"a_list\" value=\"insert\" /></div>";
                return;
            }
            if (UserLevels.CurrentAction == "edit" && UserLevels.RowType == EW_ROWTYPE_EDIT) {
                ListOptions.CustomItem = "edit";
                item = ListOptions.GetItem("edit");
                // The anchor named "<PageObjName>_row_<lRowCnt>" is the target of the inline-edit
                // link's fragment, so after the reload the browser scrolls to this row. The hidden
                // "a_list" value "update" leads to InlineUpdate.
                item.Body = "<div" + (item.OnLeft ? " style=\"text-align: right\"" : "") +
                    "><a name=\"" + base.PageObjName + "_row_" + lRowCnt + "\" id=\"" + base.PageObjName + "_row_" + lRowCnt +
                    "\"></a><a href=\"\" onclick=\"f=ew_GetForm('fUserLevelslist');if (UserLevels_list.ValidateForm(f)) { f.action=location.pathname;f.submit(); }return false;\"><img src=\"images/update.gif\" alt=\"" +
                    XTR7_CallcentermaskeCY.ew_HtmlEncode(base.Language.Phrase("UpdateLink")) + "\" title=\"" +
                    XTR7_CallcentermaskeCY.ew_HtmlEncode(base.Language.Phrase("UpdateLink")) +
                    "\" width=\"16\" height=\"16\" border=\"0\" /></a>&nbsp;<a href=\"" + PageUrl +
                    "a=cancel\"><img src=\"images/cancel.gif\" alt=\"" +
                    XTR7_CallcentermaskeCY.ew_HtmlEncode(base.Language.Phrase("CancelLink")) + "\" title=\"" +
                    XTR7_CallcentermaskeCY.ew_HtmlEncode(base.Language.Phrase("CancelLink")) +
                    "\" width=\"16\" height=\"16\" border=\"0\" /></a><input type=\"hidden\" name=\"a_list\" id=\"a_list\" value=\"update\" /></div>";
                return;
            }
            if (base.Security.CanEdit && ListOptions.GetItem("edit").Visible) {
                item = ListOptions.GetItem("edit");
                // Appended to the default body, not assigned, so whatever LoadDefault put there
                // stays in front of the inline-edit icon.
                item.Body = string.Concat(item.Body, "<a class=\"ewInlineLink\" href=\"", InlineEditUrl, "#", base.PageObjName, "_row_", lRowCnt,
                    "\"><img src=\"images/inlineedit.gif\" alt=\"", XTR7_CallcentermaskeCY.ew_HtmlEncode(base.Language.Phrase("InlineEditLink")),
                    "\" title=\"", XTR7_CallcentermaskeCY.ew_HtmlEncode(base.Language.Phrase("InlineEditLink")),
                    "\" width=\"16\" height=\"16\" border=\"0\" /></a>");
            }
            // Negative IDs (such as the -1 administrator level) get "-" instead of a permission
            // link. Others link to userpriv.aspx with their ID, so an ID of 3 gives
            // "userpriv.aspx?UserLevelID=3".
            if (XTR7_CallcentermaskeCY.ew_ConvertToInt(UserLevels.UserLevelID.CurrentValue) < 0) {
                ListOptions.GetItem("userpermission").Body = "-";
            } else {
                ListOptions.GetItem("userpermission").Body = string.Concat("<a href=\"userpriv.aspx?UserLevelID=", UserLevels.UserLevelID.CurrentValue,
                    "\">", base.Language.Phrase("Permission"), "</a>");
            }
            RenderListOptionsExt();
            ListOptions_Rendered();
        }

        /// <summary>
        /// Empty hook, called after the built-in options are rendered and before
        /// ListOptions_Rendered.
        /// </summary>
        public void RenderListOptionsExt()
        {
        }

        /// <summary>
        /// Works out lStartRec from "start" or "pageno" and then clamps it to a page boundary
        /// within lTotalRecs, so it must run after LoadRecordset has set the total.
        /// </summary>
        public void SetUpStartRec()
        {
            if (lDisplayRecs == 0) {
                return;
            }
            if (IsPageRequest()) {
                if (XTR7_CallcentermaskeCY.ew_Get("start") != "" && Microsoft.VisualBasic.Information.IsNumeric(XTR7_CallcentermaskeCY.ew_Get("start"))) {
                    lStartRec = XTR7_CallcentermaskeCY.ew_ConvertToInt(XTR7_CallcentermaskeCY.ew_Get("start"));
                    UserLevels.StartRecordNumber = lStartRec;
                } else if (XTR7_CallcentermaskeCY.ew_Get("pageno") != "" && Microsoft.VisualBasic.Information.IsNumeric(XTR7_CallcentermaskeCY.ew_Get("pageno"))) {
                    int nPageNo = XTR7_CallcentermaskeCY.ew_ConvertToInt(XTR7_CallcentermaskeCY.ew_Get("pageno"));
                    // Page number to first record. With 10 rows per page and 45 rows, pageno 7
                    // gives 61, which is at or past the last page start (44 / 10 * 10 + 1 = 41),
                    // so it becomes 41.
                    lStartRec = (nPageNo - 1) * lDisplayRecs + 1;
                    if (lStartRec <= 0) {
                        lStartRec = 1;
                    } else if (lStartRec >= (lTotalRecs - 1) / lDisplayRecs * lDisplayRecs + 1) {
                        lStartRec = (lTotalRecs - 1) / lDisplayRecs * lDisplayRecs + 1;
                    }
                    UserLevels.StartRecordNumber = lStartRec;
                }
            }
            // The stored start number is read back even when no parameter was given, so the page
            // position carries over between requests.
            lStartRec = UserLevels.StartRecordNumber;
            if (lStartRec <= 0) {
                lStartRec = 1;
                UserLevels.StartRecordNumber = lStartRec;
                return;
            }
            // A start past the end moves to the first row of the last page, for example 50 with 45
            // rows and 10 per page gives 41.
            if (lStartRec > lTotalRecs) {
                lStartRec = (lTotalRecs - 1) / lDisplayRecs * lDisplayRecs + 1;
                UserLevels.StartRecordNumber = lStartRec;
                return;
            }
            // Snaps a start that is off a page boundary down to its page's first row, for example
            // 23 with 10 per page gives 21.
            if ((lStartRec - 1) % lDisplayRecs != 0) {
                lStartRec = (lStartRec - 1) / lDisplayRecs * lDisplayRecs + 1;
                UserLevels.StartRecordNumber = lStartRec;
            }
        }

        /// <summary>
        /// Empty; an inline add row starts with blank fields.
        /// </summary>
        public void LoadDefaultValues()
        {
        }

        /// <summary>
        /// Reads the posted "x_" current value and "o_" old value of each field for the row index
        /// set earlier on ObjForm.
        /// </summary>
        public void LoadFormValues()
        {
            UserLevels.UserLevelID.FormValue = base.ObjForm.GetValue("x_UserLevelID");
            UserLevels.UserLevelID.OldValue = base.ObjForm.GetValue("o_UserLevelID");
            UserLevels.UserLevelName.FormValue = base.ObjForm.GetValue("x_UserLevelName");
            UserLevels.UserLevelName.OldValue = base.ObjForm.GetValue("o_UserLevelName");
        }

        /// <summary>
        /// Copies the posted values into CurrentValue so that a row with rejected input can show
        /// what the user typed.
        /// </summary>
        public void RestoreFormValues()
        {
            UserLevels.UserLevelID.CurrentValue = UserLevels.UserLevelID.FormValue;
            UserLevels.UserLevelName.CurrentValue = UserLevels.UserLevelName.FormValue;
        }

        /// <summary>
        /// Opens the list reader and sets lTotalRecs. The count query is tried first; if it throws,
        /// the total stays -1 and the rows are counted by reading the reader through, after which
        /// the reader is re-opened because a forward-only reader cannot be rewound.
        /// </summary>
        public OdbcDataReader LoadRecordset()
        {
            // The Recordset_Selecting hook may change CurrentFilter before ListSQL and
            // SelectCountSQL are read.
            UserLevels.Recordset_Selecting(ref UserLevels.CurrentFilter);
            string sSql = UserLevels.ListSQL;
            lTotalRecs = -1;
            try {
                string sCntSql = UserLevels.SelectCountSQL;
                lTotalRecs = Convert.ToInt32(base.Conn.ExecuteScalar(sCntSql));
            } catch {
            }
            OdbcDataReader rs = base.Conn.GetDataReader(sSql);
            // For example, with a failed count query and 12 rows, the loop sets lTotalRecs to 12
            // and a fresh reader is returned. With no rows the total stays -1.
            if (lTotalRecs < 0 && rs != null && rs.HasRows) {
                lTotalRecs = 0;
                while (rs.Read()) {
                    lTotalRecs++;
                }
                rs.Close();
                rs = base.Conn.GetDataReader(sSql);
            }
            UserLevels.Recordset_Selected(rs);
            return rs;
        }

        /// <summary>
        /// Loads the single row matching the table's key filter into the field values. It returns
        /// false when no row is found or when anything throws.
        /// </summary>
        public bool LoadRow()
        {
            OdbcDataReader RsRow = null;
            string sFilter = UserLevels.KeyFilter;
            // The Row_Selecting hook may change the key filter before it becomes CurrentFilter and
            // is built into SQL.
            UserLevels.Row_Selecting(ref sFilter);
            UserLevels.CurrentFilter = sFilter;
            string sSql = UserLevels.SQL;
            try {
                RsRow = base.Conn.GetTempDataReader(sSql);
                if (!RsRow.Read()) {
                    return false;
                }
                LoadRowValues(ref RsRow);
                UserLevels.Row_Selected(RsRow);
                return true;
            } catch {
                return false;
            } finally {
                // The temporary reader is closed in every case, including the early return and the
                // exception path.
                base.Conn.CloseTempDataReader();
            }
        }

        /// <summary>
        /// Loads DbValue from the reader. UserLevelID's CurrentValue is then turned into an int, so
        /// later numeric checks and comparisons see a number.
        /// </summary>
        public void LoadRowValues(ref OdbcDataReader RsRow)
        {
            UserLevels.UserLevelID.DbValue = RsRow["UserLevelID"];
            UserLevels.UserLevelID.CurrentValue = XTR7_CallcentermaskeCY.ew_ConvertToInt(UserLevels.UserLevelID.CurrentValue);
            UserLevels.UserLevelName.DbValue = RsRow["UserLevelName"];
        }

        /// <summary>
        /// Sets up display or edit values for the current row according to RowType. The per-row
        /// URLs are taken first, and the cell and attribute settings are reset so that nothing
        /// carries over from the previous row.
        /// </summary>
        public void RenderRow()
        {
            ViewUrl = UserLevels.ViewUrl;
            EditUrl = UserLevels.EditUrl;
            InlineEditUrl = UserLevels.InlineEditUrl;
            CopyUrl = UserLevels.CopyUrl;
            InlineCopyUrl = UserLevels.InlineCopyUrl;
            DeleteUrl = UserLevels.DeleteUrl;
            UserLevels.Row_Rendering();
            UserLevels.UserLevelID.CellCssStyle = "width: 100px; white-space: nowrap;";
            UserLevels.UserLevelID.CellCssClass = "";
            UserLevels.UserLevelID.CellAttrs.Clear();
            UserLevels.UserLevelID.ViewAttrs.Clear();
            UserLevels.UserLevelID.EditAttrs.Clear();
            UserLevels.UserLevelName.CellCssStyle = "width: 300px; white-space: nowrap;";
            UserLevels.UserLevelName.CellCssClass = "";
            UserLevels.UserLevelName.CellAttrs.Clear();
            UserLevels.UserLevelName.ViewAttrs.Clear();
            UserLevels.UserLevelName.EditAttrs.Clear();
            // A view row shows the raw values with no links or tooltips.
            if (UserLevels.RowType == EW_ROWTYPE_VIEW) {
                UserLevels.UserLevelID.ViewValue = UserLevels.UserLevelID.CurrentValue;
                UserLevels.UserLevelID.CssStyle = "";
                UserLevels.UserLevelID.CssClass = "";
                UserLevels.UserLevelID.ViewCustomAttributes = "";
                UserLevels.UserLevelName.ViewValue = UserLevels.UserLevelName.CurrentValue;
                UserLevels.UserLevelName.CssStyle = "";
                UserLevels.UserLevelName.CssClass = "";
                UserLevels.UserLevelName.ViewCustomAttributes = "";
                UserLevels.UserLevelID.HrefValue = "";
                UserLevels.UserLevelID.TooltipValue = "";
                UserLevels.UserLevelName.HrefValue = "";
                UserLevels.UserLevelName.TooltipValue = "";
            } else if (UserLevels.RowType == EW_ROWTYPE_ADD) {
                UserLevels.UserLevelID.EditCustomAttributes = "";
                UserLevels.UserLevelID.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(UserLevels.UserLevelID.CurrentValue);
                UserLevels.UserLevelName.EditCustomAttributes = "";
                UserLevels.UserLevelName.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(UserLevels.UserLevelName.CurrentValue);
            } else if (UserLevels.RowType == EW_ROWTYPE_EDIT) {
                UserLevels.UserLevelID.EditCustomAttributes = "";
                UserLevels.UserLevelID.EditValue = UserLevels.UserLevelID.CurrentValue;
                UserLevels.UserLevelID.CssStyle = "";
                UserLevels.UserLevelID.CssClass = "";
                UserLevels.UserLevelID.ViewCustomAttributes = "";
                UserLevels.UserLevelName.EditCustomAttributes = "";
                UserLevels.UserLevelName.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(UserLevels.UserLevelName.CurrentValue);
                UserLevels.UserLevelID.HrefValue = "";
                UserLevels.UserLevelName.HrefValue = "";
            }
            // Row_Rendered runs for every row type except the aggregate-init row.
            if (UserLevels.RowType != EW_ROWTYPE_AGGREGATEINIT) {
                UserLevels.Row_Rendered();
            }
        }

        /// <summary>
        /// Clears the shared form error and then reports whether it is still empty. With nothing
        /// added in between the check passes, and the inline save paths depend on AddRow and the
        /// table hooks for their checks.
        /// </summary>
        public bool ValidateForm()
        {
            base.ParentPage.gsFormError = "";
            return base.ParentPage.gsFormError == "";
        }

        /// <summary>
        /// Updates the row found by the key filter. It reads the old row into RsOld, puts only the
        /// new UserLevelName into Rs so the key is left unchanged, and lets Row_Updating veto the
        /// change. Row_Updated and the audit trail run only when the update succeeds.
        /// </summary>
        public bool EditRow()
        {
            bool bUpdateRow = false;
            OdbcDataReader RsEdit = null;
            string sSql;
            bool bUpdate;
            OrderedDictionary RsOld = null;
            OrderedDictionary Rs = new OrderedDictionary();
            string sFilter = UserLevels.KeyFilter;
            UserLevels.CurrentFilter = sFilter;
            sSql = UserLevels.SQL;
            try {
                RsEdit = base.Conn.GetDataReader(sSql);
            } catch (Exception ex) {
                Message = ex.Message;
                return false;
            }
            // No matching row (for example, deleted meanwhile) returns false with no message of
            // its own, so InlineUpdate falls back to "UpdateFailed".
            if (!RsEdit.Read()) {
                RsEdit.Close();
                bUpdateRow = false;
            } else {
                try {
                    RsOld = base.Conn.GetRow(ref RsEdit);
                    UserLevels.UserLevelName.SetDbValue(ref Rs, UserLevels.UserLevelName.CurrentValue, "", false);
                } catch (Exception ex) {
                    Message = ex.Message;
                    bUpdateRow = false;
                }
                RsEdit.Close();
                bUpdate = UserLevels.Row_Updating(RsOld, ref Rs);
                if (bUpdate) {
                    try {
                        UserLevels.Update(ref Rs);
                        bUpdateRow = true;
                    } catch (Exception ex) {
                        Message = ex.Message;
                        bUpdateRow = false;
                    }
                } else {
                    // A cancel message from the hook is shown once and then cleared, so it does
                    // not carry over into a later save.
                    if (UserLevels.CancelMessage != "") {
                        Message = UserLevels.CancelMessage;
                        UserLevels.CancelMessage = "";
                    } else {
                        Message = base.Language.Phrase("UpdateCancelled");
                    }
                    bUpdateRow = false;
                }
            }
            if (bUpdateRow) {
                UserLevels.Row_Updated(RsOld, Rs);
            }
            if (bUpdateRow) {
                WriteAuditTrailOnEdit(RsOld, Rs);
            }
            return bUpdateRow;
        }

        /// <summary>
        /// Inserts a new level after checking its fields and that the ID is not taken. Any failed
        /// check sets Message and returns false before the insert. A successful insert also runs
        /// Row_Inserted and writes the audit trail.
        /// </summary>
        public bool AddRow()
        {
            bool bAddRow = false;
            OrderedDictionary Rs = new OrderedDictionary();
            string sSql;
            string sFilter = "";
            bool bInsert;
            OdbcDataReader RsChk = null;
            // ID rules in order: required, name required, numeric, not below -1. ID 0 must be
            // named "default" and ID -1 "administrator", and a positive ID may use neither name.
            // For example, ID 5 named "Default" gives "UserLevelNameIncorrect".
            if (XTR7_CallcentermaskeCY.ew_Empty(UserLevels.UserLevelID.CurrentValue)) {
                Message = base.Language.Phrase("MissingUserLevelID");
            } else if (XTR7_CallcentermaskeCY.ew_Empty(UserLevels.UserLevelName.CurrentValue)) {
                Message = base.Language.Phrase("MissingUserLevelName");
            } else if (!Microsoft.VisualBasic.Information.IsNumeric(UserLevels.UserLevelID.CurrentValue)) {
                Message = base.Language.Phrase("UserLevelIDInteger");
            } else if (XTR7_CallcentermaskeCY.ew_ConvertToInt(UserLevels.UserLevelID.CurrentValue) < -1) {
                Message = base.Language.Phrase("UserLevelIDIncorrect");
            } else if (XTR7_CallcentermaskeCY.ew_ConvertToInt(UserLevels.UserLevelID.CurrentValue) == 0 && !XTR7_CallcentermaskeCY.ew_SameText(UserLevels.UserLevelName.CurrentValue, "default")) {
                Message = base.Language.Phrase("UserLevelDefaultName");
            } else if (XTR7_CallcentermaskeCY.ew_ConvertToInt(UserLevels.UserLevelID.CurrentValue) == -1 && !XTR7_CallcentermaskeCY.ew_SameText(UserLevels.UserLevelName.CurrentValue, "administrator")) {
                Message = base.Language.Phrase("UserLevelAdministratorName");
            } else if (XTR7_CallcentermaskeCY.ew_ConvertToInt(UserLevels.UserLevelID.CurrentValue) > 0) {
                if (XTR7_CallcentermaskeCY.ew_SameText(UserLevels.UserLevelName.CurrentValue, "administrator") || XTR7_CallcentermaskeCY.ew_SameText(UserLevels.UserLevelName.CurrentValue, "default")) {
                    Message = base.Language.Phrase("UserLevelNameIncorrect");
                }
            }
            // Any rule above that failed has set Message, so a non-empty message here stops the
            // insert.
            if (Message != "") {
                return false;
            }
            if (XTR7_CallcentermaskeCY.ew_Empty(UserLevels.UserLevelID.CurrentValue)) {
                Message = base.Language.Phrase("InvalidKeyValue");
                return false;
            }
            string sIdxErrMsg;
            bool bCheckKey = true;
            sFilter = UserLevels.KeyFilter;
            if (bCheckKey) {
                RsChk = UserLevels.LoadRs(sFilter);
                if (RsChk != null) {
                    // The "%f" placeholder of the "DupKey" phrase is replaced with the key filter
                    // text in this check, and with the field name plus the "%v" value in the next.
                    string sKeyErrMsg = base.Language.Phrase("DupKey").Replace("%f", sFilter);
                    Message = sKeyErrMsg;
                    RsChk.Close();
                    RsChk.Dispose();
                    return false;
                }
            }
            // Second duplicate check, built directly on [UserLevelID] from the current value
            // passed through ew_AdjustSql.
            if (XTR7_CallcentermaskeCY.ew_NotEmpty(UserLevels.UserLevelID.CurrentValue)) {
                sFilter = "([UserLevelID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(UserLevels.UserLevelID.CurrentValue) + ")";
                RsChk = UserLevels.LoadRs(sFilter);
                if (RsChk != null) {
                    sIdxErrMsg = base.Language.Phrase("DupKey").Replace("%f", "UserLevelID");
                    sIdxErrMsg = sIdxErrMsg.Replace("%v", Convert.ToString(UserLevels.UserLevelID.CurrentValue));
                    Message = sIdxErrMsg;
                    RsChk.Close();
                    RsChk.Dispose();
                    return false;
                }
            }
            try {
                // The ID is saved with a default of 0 and the name with a default of "". A
                // conversion error ends the add with its message.
                UserLevels.UserLevelID.SetDbValue(ref Rs, UserLevels.UserLevelID.CurrentValue, 0, false);
                UserLevels.UserLevelName.SetDbValue(ref Rs, UserLevels.UserLevelName.CurrentValue, "", false);
            } catch (Exception ex) {
                Message = ex.Message;
                return false;
            }
            // Row_Inserting may change Rs or return false to cancel the insert; a cancel shows its
            // own message once, or "InsertCancelled".
            bInsert = UserLevels.Row_Inserting(ref Rs);
            if (bInsert) {
                try {
                    UserLevels.Insert(ref Rs);
                    bAddRow = true;
                } catch (Exception ex) {
                    Message = ex.Message;
                    bAddRow = false;
                }
            } else {
                if (UserLevels.CancelMessage != "") {
                    Message = UserLevels.CancelMessage;
                    UserLevels.CancelMessage = "";
                } else {
                    Message = base.Language.Phrase("InsertCancelled");
                }
                bAddRow = false;
            }
            if (bAddRow) {
                UserLevels.Row_Inserted(Rs);
                WriteAuditTrailOnAdd(Rs);
            }
            string[] arTableNames = new string[0];
            XTR7_CallcentermaskeCY.GetTableNames(ref arTableNames);
            // With x_ewPriv at its default of 0 the loop is skipped. A positive value writes one
            // [UserLevelPermissions] row for each name from GetTableNames, each with the new ID
            // and that value.
            if (x_ewPriv > 0 && Microsoft.VisualBasic.Information.IsArray(arTableNames)) {
                for (int i = 0; i < arTableNames.Length; i++) {
                    sSql = "INSERT INTO [UserLevelPermissions] ([UserLevelTableName], [UserLevelID], [UserLevelPermission]) VALUES ('" +
                        XTR7_CallcentermaskeCY.ew_AdjustSql(arTableNames[i]) + "', " +
                        XTR7_CallcentermaskeCY.ew_ConvertToInt(UserLevels.UserLevelID.CurrentValue) + ", " + x_ewPriv + ")";
                    base.Conn.Execute(sSql);
                }
            }
            return bAddRow;
        }

        /// <summary>
        /// Writes one audit line with only the action code and the client IP, and no field, key or
        /// values.
        /// </summary>
        public void WriteAuditTrailDummy(string typ)
        {
            string sTable = "UserLevels";
            string sFilePfx = "log";
            string sDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            string sScript = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string sUser = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
            string sAction = typ;
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail(sFilePfx, sDateTime, sScript, sUser, sAction, sTable, XTR7_CallcentermaskeCY.ew_CurrentUserIP(), "", "", "");
        }

        /// <summary>
        /// Logs an add as one entry per field, with the new ID as the key and an empty old value.
        /// The timestamp is a 14-digit year-to-second string shared by both entries.
        /// </summary>
        public void WriteAuditTrailOnAdd(OrderedDictionary RsSrc)
        {
            string sTable = "UserLevels";
            string sKey = Convert.ToString(RsSrc["UserLevelID"]);
            string sFilePfx = "log";
            string sAction = "A";
            object oldValue = "";
            string sDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            string sScript = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string sUser = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
            object keyValue = sKey;
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail(sFilePfx, sDateTime, sScript, sUser, sAction, sTable, "UserLevelID", keyValue, oldValue, RsSrc["UserLevelID"]);
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail(sFilePfx, sDateTime, sScript, sUser, sAction, sTable, "UserLevelName", keyValue, oldValue, RsSrc["UserLevelName"]);
        }

        /// <summary>
        /// Logs an update with one entry for each field in RsNew whose value changed, using the key
        /// from the old row. Fields that are unknown, GUID or of the "other" type are skipped.
        /// </summary>
        public void WriteAuditTrailOnEdit(OrderedDictionary RsOld, OrderedDictionary RsNew)
        {
            string sTable = "UserLevels";
            string sKey = Convert.ToString(RsOld["UserLevelID"]);
            string sFilePfx = "log";
            string sAction = "U";
            string sDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            string sScript = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string sUser = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
            string[] arFldNames = new string[RsNew.Count];
            // Only fields written in the update are in RsNew, so only they are compared. Here that
            // is UserLevelName alone.
            RsNew.Keys.CopyTo(arFldNames, 0);
            foreach (string sFldName in arFldNames) {
                XTR7_CallcentermaskeCY.cField fld = UserLevels.FieldByName(sFldName);
                if (fld != null && fld.FldDataType != EW_DATATYPE_GUID && fld.FldDataType != EW_DATATYPE_OTHER) {
                    object oldValue = RsOld[sFldName];
                    object newValue = RsNew[sFldName];
                    bool bModified;
                    // Dates are compared after formatting both with ew_FormatDateTime style 8;
                    // other types go through ew_CompareValue.
                    if (fld.FldDataType == EW_DATATYPE_DATE) {
                        bModified = !XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_FormatDateTime(oldValue, 8), XTR7_CallcentermaskeCY.ew_FormatDateTime(newValue, 8));
                    } else {
                        bModified = !XTR7_CallcentermaskeCY.ew_CompareValue(oldValue, newValue);
                    }
                    if (bModified) {
                        object keyValue = sKey;
                        XTR7_CallcentermaskeCY.ew_WriteAuditTrail(sFilePfx, sDateTime, sScript, sUser, sAction, sTable, sFldName, keyValue, oldValue, newValue);
                    }
                }
            }
        }

        /// <summary>
        /// Empty hook, called at the end of Page_Init.
        /// </summary>
        public void Page_Load()
        {
        }

        /// <summary>
        /// Empty hook, called first in Page_Terminate, before the connection and table objects are
        /// disposed.
        /// </summary>
        public void Page_Unload()
        {
        }

        /// <summary>
        /// Empty hook that may change or clear the redirect target; an empty result cancels the
        /// redirect.
        /// </summary>
        public void Page_Redirecting(ref string url)
        {
        }

        /// <summary>
        /// Empty hook that may change the session message before ShowMessage writes it.
        /// </summary>
        public void Message_Showing(ref string msg)
        {
        }

        /// <summary>
        /// Hook for custom validation that accepts everything.
        /// </summary>
        public bool Form_CustomValidate(ref string CustomError)
        {
            return true;
        }

        /// <summary>
        /// Empty hook, called after the built-in list options are added and before they may all be
        /// hidden.
        /// </summary>
        public void ListOptions_Load()
        {
        }

        /// <summary>
        /// Empty hook, called at the end of RenderListOptions for each non-inline row.
        /// </summary>
        public void ListOptions_Rendered()
        {
        }
    }
}
