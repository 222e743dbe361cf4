/// <summary>
/// Shows the PayAmounts table as a list page. Page_Load builds the nested cPayAmounts_list and runs
/// Page_Init, which checks login, password expiry and list permission, redirecting through
/// Page_Terminate when a check fails, and then reads the export mode. Page_Load then turns on
/// response buffering and no-cache, and calls Page_Main, which applies reset and sort commands,
/// settles the page size and stores the combined row filter in PayAmounts.SessionWhere. When rows
/// are shown, LoadRecordset counts and opens them, LoadRowValues copies each row into the field
/// objects, and RenderRow and RenderListOptions turn those values into display text and an edit
/// link. Page_Unload disposes the list object, which runs Page_Terminate with an empty URL, so no
/// redirect happens there.
/// </summary>
public class PayAmountslist : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState {
    public PayAmountslist.cPayAmounts_list PayAmounts_list;
    protected void Page_Load(object sender, System.EventArgs e) {
        PayAmounts_list = new PayAmountslist.cPayAmounts_list(this);
        PayAmounts_list.Page_Init();
        // Buffering holds the output on the server until the request ends, and NoCache makes the
        // browser fetch the list again instead of showing a stored copy.
        base.Response.Buffer = true;
        base.Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        PayAmounts_list.Page_Main();
    }
    protected void Page_Unload(object sender, System.EventArgs e) {
        // The field is only set once Page_Load has run, so unload checks it before disposing.
        if (PayAmounts_list != null) {
            PayAmounts_list.Dispose();
        }
    }
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    protected System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }
    public PayAmountslist() {
    }
    /// <summary>
    /// Holds all per-request state for the list. Its PayAmounts and Admins properties read and
    /// write the parent page's fields, so the page and this object share the same table objects.
    /// </summary>
    public class cPayAmounts_list : XTR7_CallcentermaskeCY.XTR7Page, System.IDisposable {
        /// <summary>
        /// Scratch fields reused by RenderRow's call-type lookup and overwritten on every row.
        /// </summary>
        private System.Collections.ArrayList RsWrk;
        private System.Data.Common.DbDataReader drWrk;
        private string sSqlWrk;
        private string sWhereWrk;
        private string sFilterWrk;
        private string[] arwrk;
        private System.Collections.ArrayList alwrk;
        private System.Collections.Specialized.OrderedDictionary odwrk;
        private string[] armultiwrk;
        /// <summary>
        /// A value of -1 means show all records. It is set in Page_Main from
        /// PayAmounts.RecordsPerPage.
        /// </summary>
        public int lDisplayRecs;
        /// <summary>
        /// 1-based index of the first record on the current page, set up by ResetCmd and
        /// SetUpStartRec.
        /// </summary>
        public int lStartRec;
        public int lStopRec;
        /// <summary>
        /// Filled by LoadRecordset and stays -1 if it could not be worked out.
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
        public XTR7_CallcentermaskeCY.cListOptions ListOptions;
        public string sMultiSelectKey;
        public bool RestoreSearch;
        public int x_ewPriv;
        public XTR7_CallcentermaskeCY.cNumericPager Pager;
        /// <summary>
        /// Each set appends to the text already held, joined with "&lt;br /&gt;". Each get wraps a
        /// non-empty text in a paragraph and returns an empty text unchanged.
        /// </summary>
        public string DebugMsg {
            get {
                if (!(m_DebugMsg != "")) {
                    return m_DebugMsg;
                }
                return "<p>" + m_DebugMsg + "</p>";
            }
            set {
                if (m_DebugMsg != "") {
                    m_DebugMsg = m_DebugMsg + "<br />" + value;
                    return;
                }
                m_DebugMsg = value;
            }
        }
        /// <summary>
        /// Kept in session so that a message set before a redirect can be shown on the next page.
        /// Setting the same text again is ignored, and a different text is appended after
        /// "&lt;br&gt;".
        /// </summary>
        public string Message {
            get {
                return System.Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]);
            }
            set {
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"])) {
                    if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], value)) {
                        XTR7_CallcentermaskeCY.cSession session = XTR7_CallcentermaskeCY.ew_Session;
                        session["CallcentermaskeCY_Message"] = string.Concat(session["CallcentermaskeCY_Message"], "<br>", value);
                        return;
                    }
                } else {
                    XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }
        /// <summary>
        /// The Message_Showing hook may rewrite the text, and an empty result prints nothing. The
        /// session key is always cleared afterwards, so each message appears once.
        /// </summary>
        public void ShowMessage() {
            string msg = Message;
            Message_Showing(ref msg);
            if (msg != "") {
                XTR7_CallcentermaskeCY.ew_Write("<p><span class=\"ewMessage\">" + msg + "</span></p>");
            }
            XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = "";
        }
        /// <summary>
        /// The result always ends in "?" or "&amp;", so callers can append "name=value" directly.
        /// With tokens on, "export=csv" becomes "&lt;page&gt;?t=&lt;TableVar&gt;&amp;export=csv".
        /// </summary>
        public string PageUrl {
            get {
                string url = XTR7_CallcentermaskeCY.ew_CurrentPage() + "?";
                if (PayAmounts.UseTokenInUrl) {
                    url = url + "t=" + PayAmounts.TableVar + "&";
                }
                return url;
            }
        }
        /// <summary>
        /// Always true when the table does not use URL tokens. Otherwise the query-string "t" is
        /// checked after the form "t" and overrides it, and the result is false when neither names
        /// this table.
        /// </summary>
        public bool IsPageRequest() {
            if (PayAmounts.UseTokenInUrl) {
                bool result = false;
                if (base.ObjForm != null) {
                    result = PayAmounts.TableVar == base.ObjForm.GetValue("t");
                }
                if (XTR7_CallcentermaskeCY.ew_Get("t") != "") {
                    result = PayAmounts.TableVar == XTR7_CallcentermaskeCY.ew_Get("t");
                }
                return result;
            }
            return true;
        }
        public PayAmountslist AspNetPage {
            get {
                return (PayAmountslist)m_ParentPage;
            }
        }
        public XTR7_CallcentermaskeCY.cPayAmounts PayAmounts {
            get {
                return base.ParentPage.PayAmounts;
            }
            set {
                base.ParentPage.PayAmounts = value;
            }
        }
        public XTR7_CallcentermaskeCY.cAdmins Admins {
            get {
                return base.ParentPage.Admins;
            }
            set {
                base.ParentPage.Admins = value;
            }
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
        /// Order matters here: PageUrl reads PayAmounts.UseTokenInUrl, so PayAmounts must be
        /// assigned before the export and inline URLs are built.
        /// </summary>
        public cPayAmounts_list(XTR7_CallcentermaskeCY APage) {
            m_ParentPage = APage;
            m_Page = this;
            m_PageID = "list";
            m_PageObjName = "PayAmounts_list";
            m_PageObjTypeName = "cPayAmounts_list";
            base.Language = new XTR7_CallcentermaskeCY.cLanguage(this);
            m_TableName = "PayAmounts";
            PayAmounts = new XTR7_CallcentermaskeCY.cPayAmounts(this);
            Admins = new XTR7_CallcentermaskeCY.cAdmins(this);
            ExportPrintUrl = PageUrl + "export=print";
            ExportExcelUrl = PageUrl + "export=excel";
            ExportWordUrl = PageUrl + "export=word";
            ExportHtmlUrl = PageUrl + "export=html";
            ExportXmlUrl = PageUrl + "export=xml";
            ExportCsvUrl = PageUrl + "export=csv";
            AddUrl = PayAmounts.AddUrl;
            InlineAddUrl = PageUrl + "a=add";
            GridAddUrl = PageUrl + "a=gridadd";
            GridEditUrl = PageUrl + "a=gridedit";
            MultiDeleteUrl = "PayAmountsdelete.aspx";
            MultiUpdateUrl = "PayAmountsupdate.aspx";
            base.Conn = new XTR7_CallcentermaskeCY.cConnection();
            ListOptions = new XTR7_CallcentermaskeCY.cListOptions();
        }
        /// <summary>
        /// Each failed check calls Page_Terminate with a target page. Response.Redirect with one
        /// argument ends the request, so later checks do not run once a redirect is issued.
        /// </summary>
        public void Page_Init() {
            base.UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
            base.UserProfile.LoadProfile(System.Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"]));
            base.Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
            // An expired password sends the user to change it before login is even checked.
            if (base.Security.IsPasswordExpired()) {
                Page_Terminate("changepwd.aspx");
            }
            // A user who is not logged in gets one automatic login attempt, and login is checked
            // again afterwards.
            if (!base.Security.IsLoggedIn()) {
                base.Security.AutoLogin();
            }
            if (!base.Security.IsLoggedIn()) {
                base.Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            // The Loading and Loaded hooks surround the permission load for this table, and the
            // CanList check below depends on that load.
            base.Security.TablePermission_Loading();
            base.Security.LoadCurrentUserLevel(base.TableName);
            base.Security.TablePermission_Loaded();
            if (!base.Security.CanList) {
                base.Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            base.Security.UserID_Loading();
            if (base.Security.IsLoggedIn()) {
                base.Security.LoadUserID();
            }
            base.Security.UserID_Loaded();
            // The profile must match the current session ID. Valid non-admin profiles are saved to
            // the database, while an invalid one only prints a phrase and the request continues.
            if (base.UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID)) {
                if (!base.Security.IsSysAdmin()) {
                    base.UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
                }
            } else {
                System.Web.HttpContext.Current.Response.Write(base.Language.Phrase("UserProfileCorrupted"));
            }
            // The query-string "export" wins over the posted "exporttype". The return URL is only
            // recorded when the page is not exporting.
            if (XTR7_CallcentermaskeCY.ew_Get("export") != "") {
                PayAmounts.Export = XTR7_CallcentermaskeCY.ew_Get("export");
            } else if (XTR7_CallcentermaskeCY.ew_Post("exporttype") != "") {
                PayAmounts.Export = XTR7_CallcentermaskeCY.ew_Post("exporttype");
            } else {
                PayAmounts.ExportReturnUrl = XTR7_CallcentermaskeCY.ew_CurrentUrl();
            }
            base.ParentPage.gsExport = PayAmounts.Export;
            base.ParentPage.gsExportFile = PayAmounts.TableVar;
            base.ParentPage.Page_Loading();
            Page_Load();
        }
        public void Dispose() {
            Page_Terminate("");
        }
        /// <summary>
        /// Tears down the page objects before any redirect. Page_Redirecting may change or blank
        /// the URL, and an empty URL (as passed by Dispose) means no redirect, so output is then
        /// kept.
        /// </summary>
        public void Page_Terminate(string url) {
            Page_Unload();
            base.ParentPage.Page_Unloaded();
            base.Conn.Dispose();
            base.Security = null;
            PayAmounts.Dispose();
            Admins.Dispose();
            ListOptions = null;
            base.ObjForm = null;
            string redirectUrl = url;
            Page_Redirecting(ref redirectUrl);
            if (redirectUrl != "") {
                System.Web.HttpContext.Current.Response.Clear();
                System.Web.HttpContext.Current.Response.Redirect(redirectUrl);
            }
        }
        /// <summary>
        /// Page_Main only sets up state (commands, sort, page size and filter); it reads no rows
        /// itself.
        /// </summary>
        public void Page_Main() {
            lDisplayRecs = -1;
            lRecRange = 10;
            lRecCnt = 0;
            string filter = "";
            sSrchWhere = "";
            sDbMasterFilter = "";
            sDbDetailFilter = "";
            if (IsPageRequest()) {
                ResetCmd();
                SetupListOptions();
                SetUpSortOrder();
                SetUpSortOrder();
            }
            // A RecordsPerPage of -1 passes through as "all". Zero and any value below -1 also
            // become -1.
            if (PayAmounts.RecordsPerPage == -1 || PayAmounts.RecordsPerPage > 0) {
                lDisplayRecs = PayAmounts.RecordsPerPage;
            } else {
                lDisplayRecs = -1;
            }
            LoadSortOrder();
            filter = "";
            // "(0=1)" is a condition no row meets, so a user without list permission gets an empty
            // list.
            if (!base.Security.CanList) {
                filter = "(0=1)";
            }
            // Each filter part is ANDed in with both sides in parentheses. For example, "(0=1)"
            // plus the detail filter "X" gives "((0=1)) AND (X)". When every part is empty,
            // SessionWhere becomes "".
            if (sDbDetailFilter != "") {
                if (filter != "") {
                    filter = "(" + filter + ") AND (" + sDbDetailFilter + ")";
                } else {
                    filter = sDbDetailFilter;
                }
            }
            if (sSrchWhere != "") {
                if (filter != "") {
                    filter = "(" + filter + ") AND (" + sSrchWhere + ")";
                } else {
                    filter = sSrchWhere;
                }
            }
            PayAmounts.SessionWhere = filter;
            PayAmounts.CurrentFilter = "";
        }
        /// <summary>
        /// Acts only when "order" is in the query string. Each of the three sortable fields is
        /// passed to UpdateSort, and the start record goes back to 1 so the new order begins on the
        /// first page.
        /// </summary>
        public void SetUpSortOrder() {
            if (XTR7_CallcentermaskeCY.ew_Get("order") != "") {
                PayAmounts.CurrentOrder = XTR7_CallcentermaskeCY.ew_Get("order");
                PayAmounts.CurrentOrderType = XTR7_CallcentermaskeCY.ew_Get("ordertype");
                PayAmounts.UpdateSort(PayAmounts.PayActive);
                PayAmounts.UpdateSort(PayAmounts.PayPrice);
                PayAmounts.UpdateSort(PayAmounts.PayCallTypes);
                PayAmounts.StartRecordNumber = 1;
            }
        }
        /// <summary>
        /// The session order wins. If it is empty and the table has a default SQL order, that order
        /// is saved to session and PayPrice is marked ascending.
        /// </summary>
        public void LoadSortOrder() {
            string orderBy = PayAmounts.SessionOrderBy;
            if (orderBy == "" && PayAmounts.SqlOrderBy != "") {
                orderBy = PayAmounts.SqlOrderBy;
                PayAmounts.SessionOrderBy = orderBy;
                PayAmounts.PayPrice.Sort = "ASC";
            }
        }
        /// <summary>
        /// Any "cmd" value sends the list back to record 1. Only "resetsort" also clears the
        /// session order and each column's sort.
        /// </summary>
        public void ResetCmd() {
            if (XTR7_CallcentermaskeCY.ew_Get("cmd") != "") {
                string cmd = XTR7_CallcentermaskeCY.ew_Get("cmd");
                if (XTR7_CallcentermaskeCY.ew_SameText(cmd, "resetsort")) {
                    PayAmounts.SessionOrderBy = "";
                    PayAmounts.PayActive.Sort = "";
                    PayAmounts.PayPrice.Sort = "";
                    PayAmounts.PayCallTypes.Sort = "";
                }
                lStartRec = 1;
                PayAmounts.StartRecordNumber = lStartRec;
            }
        }
        /// <summary>
        /// Adds one "edit" column on the left, visible only with edit permission. All options are
        /// hidden while exporting or during grid add or edit.
        /// </summary>
        public void SetupListOptions() {
            ListOptions.Add("edit");
            ListOptions.GetItem("edit").CssStyle = "white-space: nowrap;";
            ListOptions.GetItem("edit").Visible = base.Security.CanEdit;
            ListOptions.GetItem("edit").OnLeft = true;
            ListOptions_Load();
            if (PayAmounts.Export != "" || PayAmounts.CurrentAction == "gridadd" || PayAmounts.CurrentAction == "gridedit") {
                ListOptions.HideAllOptions();
            }
        }
        /// <summary>
        /// The edit link uses EditUrl, which RenderRow sets for each row, so RenderRow must run
        /// first for every row. The phrase is HTML-encoded because it goes into attributes.
        /// </summary>
        public void RenderListOptions() {
            ListOptions.LoadDefault();
            if (base.Security.CanEdit && ListOptions.GetItem("edit").Visible) {
                XTR7_CallcentermaskeCY.cListOption editOption = ListOptions.GetItem("edit");
                string editPhrase = XTR7_CallcentermaskeCY.ew_HtmlEncode(base.Language.Phrase("EditLink"));
                editOption.Body = "<a href=\"" + EditUrl + "\"><img src=\"images/edit.gif\" alt=\"" + editPhrase + "\" title=\"" + editPhrase + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";
            }
            RenderListOptionsExt();
            ListOptions_Rendered();
        }
        public void RenderListOptionsExt() {
        }
        /// <summary>
        /// Returns at once when lDisplayRecs is 0, which also avoids dividing by zero below.
        /// lTotalRecs must already be loaded by LoadRecordset.
        /// </summary>
        public void SetUpStartRec() {
            if (lDisplayRecs == 0) {
                return;
            }
            if (IsPageRequest()) {
                // A numeric "start" wins over "pageno". With neither, the value already in
                // PayAmounts.StartRecordNumber is used.
                if (XTR7_CallcentermaskeCY.ew_Get("start") != "" && Microsoft.VisualBasic.Information.IsNumeric(XTR7_CallcentermaskeCY.ew_Get("start"))) {
                    lStartRec = XTR7_CallcentermaskeCY.ew_ConvertToInt(XTR7_CallcentermaskeCY.ew_Get("start"));
                    PayAmounts.StartRecordNumber = lStartRec;
                } else if (XTR7_CallcentermaskeCY.ew_Get("pageno") != "" && Microsoft.VisualBasic.Information.IsNumeric(XTR7_CallcentermaskeCY.ew_Get("pageno"))) {
                    int pageNo = XTR7_CallcentermaskeCY.ew_ConvertToInt(XTR7_CallcentermaskeCY.ew_Get("pageno"));
                    // Page numbers are clamped to the last page. With 10 per page and 35 records,
                    // pageno=5 gives 41, and the last page starts at (34/10)*10+1 = 31, so 31 is
                    // used.
                    lStartRec = (pageNo - 1) * lDisplayRecs + 1;
                    if (lStartRec <= 0) {
                        lStartRec = 1;
                    } else if (lStartRec >= (lTotalRecs - 1) / lDisplayRecs * lDisplayRecs + 1) {
                        lStartRec = (lTotalRecs - 1) / lDisplayRecs * lDisplayRecs + 1;
                    }
                    PayAmounts.StartRecordNumber = lStartRec;
                }
            }
            lStartRec = PayAmounts.StartRecordNumber;
            if (lStartRec <= 0) {
                lStartRec = 1;
                PayAmounts.StartRecordNumber = lStartRec;
                return;
            }
            // With no records, (0-1)/10 truncates to 0, so the start becomes 1.
            if (lStartRec > lTotalRecs) {
                lStartRec = (lTotalRecs - 1) / lDisplayRecs * lDisplayRecs + 1;
                PayAmounts.StartRecordNumber = lStartRec;
                return;
            }
            // Aligns a start to a page boundary. For example, 17 with 10 per page becomes
            // (16/10)*10+1 = 11.
            if ((lStartRec - 1) % lDisplayRecs != 0) {
                lStartRec = (lStartRec - 1) / lDisplayRecs * lDisplayRecs + 1;
                PayAmounts.StartRecordNumber = lStartRec;
            }
        }
        /// <summary>
        /// Defaults for a new record: active set to 1 and call types set to 0.
        /// </summary>
        public void LoadDefaultValues() {
            PayAmounts.PayActive.CurrentValue = 1;
            PayAmounts.PayCallTypes.CurrentValue = 0;
        }
        /// <summary>
        /// The Recordset_Selecting hook may change CurrentFilter before ListSQL is read. The caller
        /// receives the open reader.
        /// </summary>
        public System.Data.Odbc.OdbcDataReader LoadRecordset() {
            PayAmounts.Recordset_Selecting(ref PayAmounts.CurrentFilter);
            string sql = PayAmounts.ListSQL;
            lTotalRecs = -1;
            string countSql;
            try {
                countSql = PayAmounts.SelectCountSQL;
                // If the count query throws, lTotalRecs stays -1 and the rows are counted below
                // instead.
                lTotalRecs = System.Convert.ToInt32(base.Conn.ExecuteScalar(countSql));
            } catch {
            }
            System.Data.Odbc.OdbcDataReader reader = base.Conn.GetDataReader(sql);
            // A data reader only moves forward, so after counting by reading every row it is
            // closed and the query is run again. If there are no rows, the total stays -1.
            if (lTotalRecs < 0 && reader != null && reader.HasRows) {
                lTotalRecs = 0;
                while (reader.Read()) {
                    lTotalRecs++;
                }
                reader.Close();
                reader = base.Conn.GetDataReader(sql);
            }
            PayAmounts.Recordset_Selected(reader);
            return reader;
        }
        /// <summary>
        /// Reads one record by its key filter, after the Row_Selecting hook. Returns false when
        /// there is no row or anything throws, and the temporary reader is closed on every path.
        /// </summary>
        public bool LoadRow() {
            System.Data.Odbc.OdbcDataReader reader = null;
            string filter = PayAmounts.KeyFilter;
            PayAmounts.Row_Selecting(ref filter);
            PayAmounts.CurrentFilter = filter;
            string sql = PayAmounts.SQL;
            try {
                reader = base.Conn.GetTempDataReader(sql);
                if (!reader.Read()) {
                    return false;
                }
                LoadRowValues(ref reader);
                PayAmounts.Row_Selected(reader);
                return true;
            } catch {
                return false;
            } finally {
                base.Conn.CloseTempDataReader();
            }
        }
        public void LoadRowValues(ref System.Data.Odbc.OdbcDataReader RsRow) {
            PayAmounts.PayAmountsID.DbValue = RsRow["PayAmountsID"];
            // Turns PayActive into the text "1" or "0", which is what RenderRow compares against.
            PayAmounts.PayActive.DbValue = XTR7_CallcentermaskeCY.ew_ConvertToBool(RsRow["PayActive"]) ? "1" : "0";
            PayAmounts.PayPrice.DbValue = RsRow["PayPrice"];
            PayAmounts.PayCallTypes.DbValue = RsRow["PayCallTypes"];
        }
        /// <summary>
        /// Row URLs are copied first so the list options for this row link to it. Attribute
        /// collections are cleared so values from the previous row do not carry over.
        /// </summary>
        public void RenderRow() {
            ViewUrl = PayAmounts.ViewUrl;
            EditUrl = PayAmounts.EditUrl;
            InlineEditUrl = PayAmounts.InlineEditUrl;
            CopyUrl = PayAmounts.CopyUrl;
            InlineCopyUrl = PayAmounts.InlineCopyUrl;
            DeleteUrl = PayAmounts.DeleteUrl;
            PayAmounts.Row_Rendering();
            PayAmounts.PayActive.CellCssStyle = "width: 100px; white-space: nowrap;";
            PayAmounts.PayActive.CellCssClass = "";
            PayAmounts.PayActive.CellAttrs.Clear();
            PayAmounts.PayActive.ViewAttrs.Clear();
            PayAmounts.PayActive.EditAttrs.Clear();
            PayAmounts.PayPrice.CellCssStyle = "width: 100px; white-space: nowrap;";
            PayAmounts.PayPrice.CellCssClass = "";
            PayAmounts.PayPrice.CellAttrs.Clear();
            PayAmounts.PayPrice.ViewAttrs.Clear();
            PayAmounts.PayPrice.EditAttrs.Clear();
            PayAmounts.PayCallTypes.CellCssStyle = "width: 200px; white-space: nowrap;";
            PayAmounts.PayCallTypes.CellCssClass = "";
            PayAmounts.PayCallTypes.CellAttrs.Clear();
            PayAmounts.PayCallTypes.ViewAttrs.Clear();
            PayAmounts.PayCallTypes.EditAttrs.Clear();
            if (PayAmounts.RowType == EW_ROWTYPE_VIEW) {
                if (System.Convert.ToString(PayAmounts.PayActive.CurrentValue) == "1") {
                    PayAmounts.PayActive.ViewValue = "+";
                } else {
                    PayAmounts.PayActive.ViewValue = "-";
                }
                PayAmounts.PayActive.CssStyle = "font-weight:bold;text-align:center;";
                PayAmounts.PayActive.CssClass = "";
                PayAmounts.PayActive.ViewCustomAttributes = "";
                PayAmounts.PayPrice.ViewValue = PayAmounts.PayPrice.CurrentValue;
                // Formats the price with two decimals.
                PayAmounts.PayPrice.ViewValue = XTR7_CallcentermaskeCY.ew_FormatNumber(PayAmounts.PayPrice.ViewValue, 2, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault);
                PayAmounts.PayPrice.CssStyle = "font-weight:bold;text-align:right;";
                PayAmounts.PayPrice.CssClass = "";
                PayAmounts.PayPrice.ViewCustomAttributes = "";
                // PayCallTypes holds comma-separated IDs. Each ID that parses as an integer
                // becomes an equality test, and any other part becomes "(0=1)". For example, "2,
                // x,5" gives "[CallTypesID] = 2 OR (0=1) OR [CallTypesID] = 5".
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(PayAmounts.PayCallTypes.CurrentValue)) {
                    arwrk = System.Convert.ToString(PayAmounts.PayCallTypes.CurrentValue).Split(',');
                    sFilterWrk = "";
                    foreach (string callTypeValue in arwrk) {
                        if (sFilterWrk != "") {
                            sFilterWrk += " OR ";
                        }
                        int callTypeId;
                        sFilterWrk = sFilterWrk + (int.TryParse(callTypeValue.Trim(), out callTypeId) ? "[CallTypesID] = " + callTypeId : "(0=1)");
                    }
                    sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
                    sWhereWrk = "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "") {
                            sWhereWrk += " AND ";
                        }
                        sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") {
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    }
                    sSqlWrk += " ORDER BY [CallTypesID] Asc";
                    // The type names are joined in ID order, with a separator between names and
                    // none after the last.
                    RsWrk = base.Conn.GetRows(sSqlWrk);
                    PayAmounts.PayCallTypes.ViewValue = "";
                    for (int index = 0; index < RsWrk.Count; index++) {
                        odwrk = (System.Collections.Specialized.OrderedDictionary)RsWrk[index];
                        PayAmounts.PayCallTypes.ViewValue = string.Concat(PayAmounts.PayCallTypes.ViewValue, odwrk["CallTypesType"]);
                        if (index < RsWrk.Count - 1) {
                            PayAmounts.PayCallTypes.ViewValue = string.Concat(PayAmounts.PayCallTypes.ViewValue, XTR7_CallcentermaskeCY.ew_ViewOptionSeparator(index));
                        }
                    }
                } else {
                    // Convert.ToString of DBNull gives "", so an empty value shows as blank after
                    // the upper-casing below.
                    PayAmounts.PayCallTypes.ViewValue = System.DBNull.Value;
                }
                PayAmounts.PayCallTypes.ViewValue = System.Convert.ToString(PayAmounts.PayCallTypes.ViewValue).ToUpper();
                PayAmounts.PayCallTypes.CssStyle = "";
                PayAmounts.PayCallTypes.CssClass = "";
                PayAmounts.PayCallTypes.ViewCustomAttributes = "";
                PayAmounts.PayActive.HrefValue = "";
                PayAmounts.PayActive.TooltipValue = "";
                PayAmounts.PayPrice.HrefValue = "";
                PayAmounts.PayPrice.TooltipValue = "";
                PayAmounts.PayCallTypes.HrefValue = "";
                PayAmounts.PayCallTypes.TooltipValue = "";
            }
            // Row_Rendered is skipped only for aggregate-init rows.
            if (PayAmounts.RowType != EW_ROWTYPE_AGGREGATEINIT) {
                PayAmounts.Row_Rendered();
            }
        }
        /// <summary>
        /// Writes one audit entry stamped with local time in yyyyMMddHHmmss form, plus the script
        /// name, user ID and IP. The last three values are passed empty.
        /// </summary>
        public void WriteAuditTrailDummy(string typ) {
            string tableName = "PayAmounts";
            string filePrefix = "log";
            System.DateTime now = System.DateTime.Now;
            string dateTime = now.ToString("yyyyMMddHHmmss");
            string scriptName = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string userId = System.Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
            string action = typ;
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail(filePrefix, dateTime, scriptName, userId, action, tableName, XTR7_CallcentermaskeCY.ew_CurrentUserIP(), "", "", "");
        }
        /// <summary>
        /// Empty hooks. Page_Load runs at the end of Page_Init, Page_Unload at the start of
        /// Page_Terminate, and Page_Redirecting may rewrite or blank the redirect URL.
        /// </summary>
        public void Page_Load() {
        }
        public void Page_Unload() {
        }
        public void Page_Redirecting(ref string url) {
        }
        /// <summary>
        /// Receives the message by reference before ShowMessage writes it.
        /// </summary>
        public void Message_Showing(ref string msg) {
        }
        /// <summary>
        /// Always reports the form as valid and leaves CustomError untouched.
        /// </summary>
        public bool Form_CustomValidate(ref string CustomError) {
            return true;
        }
        /// <summary>
        /// Runs inside SetupListOptions, before options are hidden for export or grid modes.
        /// </summary>
        public void ListOptions_Load() {
        }
        /// <summary>
        /// Runs last in RenderListOptions, after the edit link body is set.
        /// </summary>
        public void ListOptions_Rendered() {
        }
    }
}
