/// <summary>
/// Serves an edit form for one PayAmounts record: Page_Load builds the nested cPayAmounts_edit
/// object, whose Page_Init checks the profile, password expiry, login and edit permission, and
/// whose Page_Main loads, validates, saves and renders the row. The record key comes from the query
/// string; a post carrying a_edit supplies the action and field values, and without it the stored
/// row is only shown. Saving first rejects a price already held by another row, then passes old and
/// new values through the Row_Updating hook, updates the table and writes one audit entry per
/// changed field. Messages travel between requests in session state, and each redirect and the
/// final unload go through Page_Terminate, which releases the connection and table objects before
/// any redirect.
/// </summary>
public class PayAmountsedit : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    /// Created afresh in each Page_Load and disposed in Page_Unload; it stays null if Page_Load
    /// never ran, which is why Page_Unload checks it.
    /// </summary>
    public PayAmountsedit.cPayAmounts_edit PayAmounts_edit;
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
    /// <summary>
    /// Order matters: Page_Init runs the login and permission checks first, and buffering plus
    /// no-cache are set before Page_Main so its output can still be cleared by a redirect and the
    /// edit form is not served from a cache.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        PayAmounts_edit = new PayAmountsedit.cPayAmounts_edit(this);
        PayAmounts_edit.Page_Init();
        base.Response.Buffer = true;
        base.Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        PayAmounts_edit.Page_Main();
    }
    /// <summary>
    /// Dispose routes through Page_Terminate with an empty URL, so the connection and table objects
    /// are released without a redirect.
    /// </summary>
    protected void Page_Unload(object sender, System.EventArgs e) {
        if (PayAmounts_edit != null) {
            PayAmounts_edit.Dispose();
        }
    }
    public PayAmountsedit() {
    }
    /// <summary>
    /// Holds all per-request state for the edit page; it must be built with the hosting page, then
    /// Page_Init and Page_Main called in that order, and disposed at unload.
    /// </summary>
    public class cPayAmounts_edit : XTR7_CallcentermaskeCY.XTR7Page, System.IDisposable {
        /// <summary>
        /// Scratch values shared by RenderRow's lookup queries; each render overwrites them, so
        /// they carry nothing between calls.
        /// </summary>
        private System.Collections.ArrayList RsWrk;
        private string sSqlWrk;
        private string sWhereWrk;
        private string sFilterWrk;
        private string[] arwrk;
        private System.Collections.ArrayList alwrk;
        private System.Collections.Specialized.OrderedDictionary odwrk;
        /// <summary>
        /// Each assignment appends rather than replaces: setting "a" then "b" makes the getter
        /// return "&lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;"; while nothing is stored the getter returns
        /// the empty string with no paragraph wrapper.
        /// </summary>
        public string DebugMsg {
            get {
                if (m_DebugMsg == "") {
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
        /// Kept in session under CallcentermaskeCY_Message so it survives a redirect. Assignment
        /// appends with "&lt;br&gt;" unless the whole stored text equals the new one: setting "A"
        /// twice keeps "A", but "A", "B", "B" gives "A&lt;br&gt;B&lt;br&gt;B".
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
                    }
                } else {
                    XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }
        /// <summary>
        /// The Message_Showing hook may rewrite or blank the text; an empty result writes nothing,
        /// yet the session entry is cleared in every case so a message is shown at most once.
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
        /// Always ends in "?" or "&amp;" so callers can append a parameter directly; with
        /// UseTokenInUrl the table token is added as t=.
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
        /// Without the URL token every request counts as this page's. With it, the posted t value
        /// is checked first and a non-empty query-string t then overrides that result, so when both
        /// are absent the answer is false.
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
        /// <summary>
        /// The cast holds when the constructor was given a PayAmountsedit, as the outer Page_Load
        /// does; any other host page would throw InvalidCastException here.
        /// </summary>
        public PayAmountsedit AspNetPage {
            get {
                return (PayAmountsedit)m_ParentPage;
            }
        }
        /// <summary>
        /// Table objects live on the parent page, so the outer page and this object share one
        /// instance; the constructor assigns them through these setters.
        /// </summary>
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
        /// <summary>
        /// Starts empty; the DebugMsg accessors test for the empty string to decide between
        /// wrapping, appending and plain assignment.
        /// </summary>
        protected string m_DebugMsg = "";
        public string sDbMasterFilter = "";
        public string sDbDetailFilter = "";
        /// <summary>
        /// Sets m_TableName and the page identity strings, then creates the language, table and
        /// connection objects that Page_Init, Page_Main and Page_Terminate all expect to exist.
        /// </summary>
        public cPayAmounts_edit(XTR7_CallcentermaskeCY APage) {
            m_ParentPage = APage;
            m_Page = this;
            m_PageID = "edit";
            m_PageObjName = "PayAmounts_edit";
            m_PageObjTypeName = "cPayAmounts_edit";
            base.Language = new XTR7_CallcentermaskeCY.cLanguage(this);
            m_TableName = "PayAmounts";
            PayAmounts = new XTR7_CallcentermaskeCY.cPayAmounts(this);
            Admins = new XTR7_CallcentermaskeCY.cAdmins(this);
            base.Conn = new XTR7_CallcentermaskeCY.cConnection();
        }
        /// <summary>
        /// Runs the access gate in order: profile from session, password expiry, auto-login, login,
        /// then edit permission for this table. Response.Redirect(string) ends the response, so a
        /// failed check stops here and the later steps run only for a logged-in user allowed to
        /// edit.
        /// </summary>
        public void Page_Init() {
            base.UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
            base.UserProfile.LoadProfile(System.Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"]));
            base.Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
            if (base.Security.IsPasswordExpired()) {
                Page_Terminate("changepwd.aspx");
            }
            if (!base.Security.IsLoggedIn()) {
                base.Security.AutoLogin();
            }
            if (!base.Security.IsLoggedIn()) {
                base.Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            // Table permissions are loaded between the Loading and Loaded hooks; CanEdit is read
            // only after this.
            base.Security.TablePermission_Loading();
            base.Security.LoadCurrentUserLevel(base.TableName);
            base.Security.TablePermission_Loaded();
            if (!base.Security.CanEdit) {
                base.Security.SaveLastUrl();
                Page_Terminate("PayAmountslist.aspx");
            }
            base.Security.UserID_Loading();
            if (base.Security.IsLoggedIn()) {
                base.Security.LoadUserID();
            }
            base.Security.UserID_Loaded();
            // A profile that does not match the current session is not saved; the
            // UserProfileCorrupted phrase is written to the response instead and the page carries
            // on. System administrators' profiles are never saved here.
            if (base.UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID)) {
                if (!base.Security.IsSysAdmin()) {
                    base.UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
                }
            } else {
                System.Web.HttpContext.Current.Response.Write(base.Language.Phrase("UserProfileCorrupted"));
            }
            // The form object must exist before Page_Main, which reads every posted value through
            // it; Page_Terminate later sets it back to null.
            base.ObjForm = new XTR7_CallcentermaskeCY.cFormObj();
            base.ParentPage.Page_Loading();
            Page_Load();
        }
        public void Dispose() {
            Page_Terminate("");
        }
        /// <summary>
        /// Tears down in a fixed order: hooks first, then the connection, security, table objects
        /// and form, and only then the redirect. Page_Redirecting may change the URL; an empty URL,
        /// as Dispose passes, means cleanup without a redirect, and Response.Clear drops buffered
        /// output so only the redirect is sent.
        /// </summary>
        public void Page_Terminate(string url) {
            Page_Unload();
            base.ParentPage.Page_Unloaded();
            base.Conn.Dispose();
            base.Security = null;
            PayAmounts.Dispose();
            Admins.Dispose();
            base.ObjForm = null;
            string redirectUrl = url;
            Page_Redirecting(ref redirectUrl);
            if (redirectUrl != "") {
                System.Web.HttpContext.Current.Response.Clear();
                System.Web.HttpContext.Current.Response.Redirect(redirectUrl);
            }
        }
        /// <summary>
        /// Decides between showing and saving: a post carrying a_edit takes its action from the
        /// form, otherwise the action is "I" and the stored row is only displayed. The row is
        /// rendered as an edit row at the end unless a redirect ended the response first.
        /// </summary>
        public void Page_Main() {
            if (XTR7_CallcentermaskeCY.ew_Get("PayAmountsID") != "") {
                PayAmounts.PayAmountsID.QueryStringValue = XTR7_CallcentermaskeCY.ew_Get("PayAmountsID");
            }
            if (base.ObjForm.GetValue("a_edit") != "") {
                PayAmounts.CurrentAction = base.ObjForm.GetValue("a_edit");
                LoadFormValues();
                // On a failed validation the action is cleared, so the switch below does nothing;
                // the row is reloaded from the database and the posted values are laid over it,
                // keeping the user's input on the redisplayed form.
                if (!ValidateForm()) {
                    PayAmounts.CurrentAction = "";
                    Message = base.ParentPage.gsFormError;
                    PayAmounts.EventCancelled = true;
                    LoadRow();
                    RestoreFormValues();
                }
            } else {
                PayAmounts.CurrentAction = "I";
            }
            // With no key there is no row to show or update, so the user goes back to the list.
            if (XTR7_CallcentermaskeCY.ew_Empty(PayAmounts.PayAmountsID.CurrentValue)) {
                Page_Terminate("PayAmountslist.aspx");
            }
            switch (PayAmounts.CurrentAction) {
            case "I":
                if (!LoadRow()) {
                    Message = base.Language.Phrase("NoRecord");
                    Page_Terminate("PayAmountslist.aspx");
                }
                break;
            // "U" saves: on success the message is queued in session and the user goes to
            // ReturnUrl; on failure the stored row is reloaded and the posted values restored, so
            // the form shows the input alongside the message EditRow set.
            case "U":
                PayAmounts.SendEmail = true;
                if (EditRow()) {
                    Message = base.Language.Phrase("UpdateSuccess");
                    string returnUrl = PayAmounts.ReturnUrl;
                    Page_Terminate(returnUrl);
                } else {
                    PayAmounts.EventCancelled = true;
                    LoadRow();
                    RestoreFormValues();
                }
                break;
            }
            PayAmounts.RowType = EW_ROWTYPE_EDIT;
            RenderRow();
        }
        public void GetUploadFiles() {
        }
        public void LoadDefaultValues() {
        }
        /// <summary>
        /// Posted fields use an x_ prefix for the new value and o_ for the value the form was
        /// rendered with; the key field has only an x_ value.
        /// </summary>
        public void LoadFormValues() {
            PayAmounts.PayActive.FormValue = base.ObjForm.GetValue("x_PayActive");
            PayAmounts.PayActive.OldValue = base.ObjForm.GetValue("o_PayActive");
            PayAmounts.PayPrice.FormValue = base.ObjForm.GetValue("x_PayPrice");
            PayAmounts.PayPrice.OldValue = base.ObjForm.GetValue("o_PayPrice");
            PayAmounts.PayCallTypes.FormValue = base.ObjForm.GetValue("x_PayCallTypes");
            PayAmounts.PayCallTypes.OldValue = base.ObjForm.GetValue("o_PayCallTypes");
            PayAmounts.PayAmountsID.FormValue = base.ObjForm.GetValue("x_PayAmountsID");
        }
        /// <summary>
        /// Copies posted values over the current ones; Page_Main calls it after LoadRow so the
        /// user's input wins over what the database holds.
        /// </summary>
        public void RestoreFormValues() {
            PayAmounts.PayActive.CurrentValue = PayAmounts.PayActive.FormValue;
            PayAmounts.PayPrice.CurrentValue = PayAmounts.PayPrice.FormValue;
            PayAmounts.PayCallTypes.CurrentValue = PayAmounts.PayCallTypes.FormValue;
            PayAmounts.PayAmountsID.CurrentValue = PayAmounts.PayAmountsID.FormValue;
        }
        /// <summary>
        /// Takes the key filter, lets Row_Selecting rewrite it, and reads the first matching row.
        /// No row and any exception both give false, and CloseTempDataReader runs in finally on
        /// every path, including the early returns.
        /// </summary>
        public bool LoadRow() {
            System.Data.Odbc.OdbcDataReader rsRow = null;
            string filter = PayAmounts.KeyFilter;
            PayAmounts.Row_Selecting(ref filter);
            PayAmounts.CurrentFilter = filter;
            string sql = PayAmounts.SQL;
            try {
                rsRow = base.Conn.GetTempDataReader(sql);
                if (!rsRow.Read()) {
                    return false;
                }
                LoadRowValues(ref rsRow);
                PayAmounts.Row_Selected(rsRow);
                return true;
            } catch {
                return false;
            } finally {
                base.Conn.CloseTempDataReader();
            }
        }
        /// <summary>
        /// PayActive is stored as "1" or "0" whatever the column holds, so RenderRow's comparison
        /// with "1" and EditRow's ew_SameStr with "1" see the same form; a true value becomes "1".
        /// </summary>
        public void LoadRowValues(ref System.Data.Odbc.OdbcDataReader RsRow) {
            PayAmounts.PayAmountsID.DbValue = RsRow["PayAmountsID"];
            PayAmounts.PayActive.DbValue = XTR7_CallcentermaskeCY.ew_ConvertToBool(RsRow["PayActive"]) ? "1" : "0";
            PayAmounts.PayPrice.DbValue = RsRow["PayPrice"];
            PayAmounts.PayCallTypes.DbValue = RsRow["PayCallTypes"];
        }
        /// <summary>
        /// Resets per-field styling and attribute collections first so nothing carries over between
        /// renders, then fills either display values for view rows or input choices for edit rows.
        /// Page_Main sets the edit row type before calling this.
        /// </summary>
        public void RenderRow() {
            PayAmounts.Row_Rendering();
            PayAmounts.PayActive.CellCssStyle = "";
            PayAmounts.PayActive.CellCssClass = "";
            PayAmounts.PayActive.CellAttrs.Clear();
            PayAmounts.PayActive.ViewAttrs.Clear();
            PayAmounts.PayActive.EditAttrs.Clear();
            PayAmounts.PayPrice.CellCssStyle = "";
            PayAmounts.PayPrice.CellCssClass = "";
            PayAmounts.PayPrice.CellAttrs.Clear();
            PayAmounts.PayPrice.ViewAttrs.Clear();
            PayAmounts.PayPrice.EditAttrs.Clear();
            PayAmounts.PayCallTypes.CellCssStyle = "";
            PayAmounts.PayCallTypes.CellCssClass = "";
            PayAmounts.PayCallTypes.CellAttrs.Clear();
            PayAmounts.PayCallTypes.ViewAttrs.Clear();
            PayAmounts.PayCallTypes.EditAttrs.Clear();
            if (PayAmounts.RowType == EW_ROWTYPE_VIEW) {
                // Active shows as "+" for "1" and "-" for anything else, including empty.
                if (System.Convert.ToString(PayAmounts.PayActive.CurrentValue) == "1") {
                    PayAmounts.PayActive.ViewValue = "+";
                } else {
                    PayAmounts.PayActive.ViewValue = "-";
                }
                PayAmounts.PayActive.CssStyle = "font-weight:bold;text-align:center;";
                PayAmounts.PayActive.CssClass = "";
                PayAmounts.PayActive.ViewCustomAttributes = "";
                PayAmounts.PayPrice.ViewValue = PayAmounts.PayPrice.CurrentValue;
                PayAmounts.PayPrice.ViewValue = XTR7_CallcentermaskeCY.ew_FormatNumber(PayAmounts.PayPrice.ViewValue, 2, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault);
                PayAmounts.PayPrice.CssStyle = "font-weight:bold;text-align:right;";
                PayAmounts.PayPrice.CssClass = "";
                PayAmounts.PayPrice.ViewCustomAttributes = "";
                // PayCallTypes holds a comma-separated list of CallTypes keys. For "3, 7" the
                // trimmed parts give the filter "[CallTypesID] = 3 OR [CallTypesID] = 7", and the
                // query returns the matching CallTypesType names in key order. Parts that are not
                // integers are quoted after ew_AdjustSql instead of being written as numbers.
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(PayAmounts.PayCallTypes.CurrentValue)) {
                    arwrk = System.Convert.ToString(PayAmounts.PayCallTypes.CurrentValue).Split(',');
                    sFilterWrk = "";
                    foreach (string callTypeId in arwrk) {
                        if (sFilterWrk != "") {
                            sFilterWrk += " OR ";
                        }
                        long callTypeNum;
                        if (long.TryParse(callTypeId.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out callTypeNum)) {
                            sFilterWrk = sFilterWrk + "[CallTypesID] = " + callTypeNum.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        } else {
                            sFilterWrk = sFilterWrk + "[CallTypesID] = '" + XTR7_CallcentermaskeCY.ew_AdjustSql(callTypeId.Trim()) + "'";
                        }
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
                    RsWrk = base.Conn.GetRows(sSqlWrk);
                    PayAmounts.PayCallTypes.ViewValue = "";
                    // Names are joined with ew_ViewOptionSeparator(i) between them and none after
                    // the last; keys with no CallTypes row simply drop out.
                    for (int i = 0; i < RsWrk.Count; i++) {
                        odwrk = (System.Collections.Specialized.OrderedDictionary)RsWrk[i];
                        PayAmounts.PayCallTypes.ViewValue = string.Concat(PayAmounts.PayCallTypes.ViewValue, odwrk["CallTypesType"]);
                        if (i < RsWrk.Count - 1) {
                            PayAmounts.PayCallTypes.ViewValue = string.Concat(PayAmounts.PayCallTypes.ViewValue, XTR7_CallcentermaskeCY.ew_ViewOptionSeparator(i));
                        }
                    }
                } else {
                    // Convert.ToString turns DBNull into an empty string, so an empty list
                    // displays as nothing after upper-casing.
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
            } else if (PayAmounts.RowType == EW_ROWTYPE_EDIT) {
                // PayActive choices are two-entry rows, value under "0" and label under "1": "1"
                // shown as "+" and "0" shown as "-", matching the values LoadRowValues produces.
                PayAmounts.PayActive.EditCustomAttributes = "";
                alwrk = new System.Collections.ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "+");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "0");
                odwrk.Add("1", "-");
                alwrk.Add(odwrk);
                PayAmounts.PayActive.EditValue = alwrk;
                PayAmounts.PayPrice.EditCustomAttributes = "";
                PayAmounts.PayPrice.EditValue = PayAmounts.PayPrice.CurrentValue;
                PayAmounts.PayPrice.EditValue = XTR7_CallcentermaskeCY.ew_FormatNumber(PayAmounts.PayPrice.EditValue, 2, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault);
                PayAmounts.PayPrice.CssStyle = "font-weight:bold;text-align:right;";
                PayAmounts.PayPrice.CssClass = "";
                PayAmounts.PayPrice.ViewCustomAttributes = "";
                // Every CallTypes row is offered as a choice, ordered by key, with two empty
                // placeholder columns; the filter string stays empty, so no WHERE clause is added.
                PayAmounts.PayCallTypes.EditCustomAttributes = "";
                sFilterWrk = "";
                sSqlWrk = "SELECT [CallTypesID], [CallTypesType], '' AS Disp2Fld, '' AS SelectFilterFld FROM [CallTypes]";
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
                alwrk = base.Conn.GetRows(sSqlWrk);
                PayAmounts.PayCallTypes.EditValue = alwrk;
                PayAmounts.PayActive.HrefValue = "";
                PayAmounts.PayPrice.HrefValue = "";
                PayAmounts.PayCallTypes.HrefValue = "";
            }
            // Row_Rendered runs for every row type except aggregate initialisation.
            if (PayAmounts.RowType != EW_ROWTYPE_AGGREGATEINIT) {
                PayAmounts.Row_Rendered();
            }
        }
        /// <summary>
        /// Clears gsFormError and reports success when it is empty; no field rules are applied
        /// between the two lines, so the result is true. Page_Main shows gsFormError as the message
        /// when this returns false.
        /// </summary>
        public bool ValidateForm() {
            base.ParentPage.gsFormError = "";
            return base.ParentPage.gsFormError == "";
        }
        /// <summary>
        /// Runs in three stages: a duplicate-price check against other rows, a read of the stored
        /// row into rsOld, then the update of rsNew through Row_Updating. Each failure puts its
        /// reason in Message and returns false; only a completed update triggers Row_Updated and
        /// the audit trail.
        /// </summary>
        public bool EditRow() {
            bool result = false;
            System.Data.Odbc.OdbcDataReader rsEdit = null;
            System.Data.Odbc.OdbcDataReader rsChk = null;
            string sql, sqlChk, filterChk;
            bool updateRow;
            System.Collections.Specialized.OrderedDictionary rsOld = null;
            string msg;
            System.Collections.Specialized.OrderedDictionary rsNew = new System.Collections.Specialized.OrderedDictionary();
            string keyFilter = PayAmounts.KeyFilter;
            decimal price;
            // The check runs only for a non-empty price that parses in the current culture, which
            // is then written in invariant form for SQL: "12,50" under a comma-decimal culture
            // becomes "([PayPrice] = 12.50) AND NOT (key filter)", so any row found is another
            // record with the same price.
            if (XTR7_CallcentermaskeCY.ew_NotEmpty(PayAmounts.PayPrice.CurrentValue) && decimal.TryParse(System.Convert.ToString(PayAmounts.PayPrice.CurrentValue), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out price)) {
                filterChk = "([PayPrice] = " + price.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")";
                filterChk = filterChk + " AND NOT (" + keyFilter + ")";
                PayAmounts.CurrentFilter = filterChk;
                sqlChk = PayAmounts.SQL;
                try {
                    rsChk = base.Conn.GetDataReader(sqlChk);
                    if (rsChk.Read()) {
                        // DupIndex has %f replaced by the field name and %v by the price as
                        // entered.
                        msg = base.Language.Phrase("DupIndex").Replace("%f", "PayPrice");
                        msg = msg.Replace("%v", System.Convert.ToString(PayAmounts.PayPrice.CurrentValue));
                        Message = msg;
                        return false;
                    }
                } catch (System.Exception ex) {
                    Message = ex.Message;
                    return false;
                } finally {
                    if (rsChk != null) {
                        rsChk.Close();
                        rsChk.Dispose();
                    }
                }
            }
            // The filter is set back to the key so the SQL now selects the row being edited
            // instead of the duplicate check.
            PayAmounts.CurrentFilter = keyFilter;
            sql = PayAmounts.SQL;
            try {
                rsEdit = base.Conn.GetDataReader(sql);
            } catch (System.Exception ex) {
                Message = ex.Message;
                if (rsEdit != null) {
                    rsEdit.Close();
                }
                return false;
            }
            // A key that no longer matches a row gives false without setting a message here.
            if (!rsEdit.Read()) {
                rsEdit.Close();
                result = false;
            } else {
                try {
                    // rsOld is captured before the reader closes and serves Row_Updating,
                    // Row_Updated and the audit comparison. rsNew gets only the three editable
                    // fields, with PayActive as a boolean derived from "1".
                    rsOld = base.Conn.GetRow(ref rsEdit);
                    PayAmounts.PayActive.SetDbValue(ref rsNew, XTR7_CallcentermaskeCY.ew_SameStr(PayAmounts.PayActive.CurrentValue, "1"), false, false);
                    PayAmounts.PayPrice.SetDbValue(ref rsNew, PayAmounts.PayPrice.CurrentValue, 0, false);
                    PayAmounts.PayCallTypes.SetDbValue(ref rsNew, PayAmounts.PayCallTypes.CurrentValue, "", false);
                } catch (System.Exception ex) {
                    Message = ex.Message;
                    rsEdit.Close();
                    return false;
                }
                rsEdit.Close();
                // Row_Updating may veto the change or alter rsNew; a veto reports CancelMessage if
                // one was set, clearing it afterwards, otherwise the UpdateCancelled phrase.
                updateRow = PayAmounts.Row_Updating(rsOld, ref rsNew);
                if (updateRow) {
                    try {
                        PayAmounts.Update(ref rsNew);
                        result = true;
                    } catch (System.Exception ex) {
                        Message = ex.Message;
                        result = false;
                    }
                } else {
                    if (PayAmounts.CancelMessage != "") {
                        Message = PayAmounts.CancelMessage;
                        PayAmounts.CancelMessage = "";
                    } else {
                        Message = base.Language.Phrase("UpdateCancelled");
                    }
                    result = false;
                }
            }
            if (result) {
                PayAmounts.Row_Updated(rsOld, rsNew);
            }
            if (result) {
                WriteAuditTrailOnEdit(rsOld, rsNew);
            }
            return result;
        }
        /// <summary>
        /// Writes a single entry for the given action code with the same table, script, user and
        /// 14-digit timestamp details as the edit trail, with empty value arguments.
        /// </summary>
        public void WriteAuditTrailDummy(string typ) {
            string table = "PayAmounts";
            string filePfx = "log";
            string curDateTime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            string scriptName = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string userId = System.Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
            string action = typ;
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail(filePfx, curDateTime, scriptName, userId, action, table, XTR7_CallcentermaskeCY.ew_CurrentUserIP(), "", "", "");
        }
        /// <summary>
        /// Writes one entry per changed field of rsNew, all sharing one timestamp and the key read
        /// from rsOld, as EditRow puts no PayAmountsID into rsNew. Fields unknown to the table or
        /// typed GUID or other are skipped; dates are compared after ew_FormatDateTime with 8,
        /// other types through ew_CompareValue.
        /// </summary>
        public void WriteAuditTrailOnEdit(System.Collections.Specialized.OrderedDictionary RsOld, System.Collections.Specialized.OrderedDictionary RsNew) {
            string table = "PayAmounts";
            string key = System.Convert.ToString(RsOld["PayAmountsID"]);
            string filePfx = "log";
            string action = "U";
            object keyValue, oldValue, newValue;
            XTR7_CallcentermaskeCY.cField field;
            bool modified;
            string curDateTime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            string scriptName = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string userId = System.Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
            string[] fieldNames = new string[RsNew.Count];
            // Keys are copied into an array first, so the loop works on a snapshot of rsNew's
            // field names.
            RsNew.Keys.CopyTo(fieldNames, 0);
            foreach (string fieldName in fieldNames) {
                field = PayAmounts.FieldByName(fieldName);
                if (field != null && field.FldDataType != EW_DATATYPE_GUID && field.FldDataType != EW_DATATYPE_OTHER) {
                    oldValue = RsOld[fieldName];
                    newValue = RsNew[fieldName];
                    if (field.FldDataType == EW_DATATYPE_DATE) {
                        modified = !XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_FormatDateTime(oldValue, 8), XTR7_CallcentermaskeCY.ew_FormatDateTime(newValue, 8));
                    } else {
                        modified = !XTR7_CallcentermaskeCY.ew_CompareValue(oldValue, newValue);
                    }
                    if (modified) {
                        keyValue = key;
                        XTR7_CallcentermaskeCY.ew_WriteAuditTrail(filePfx, curDateTime, scriptName, userId, action, table, fieldName, keyValue, oldValue, newValue);
                    }
                }
            }
        }
        /// <summary>
        /// Empty hooks: Page_Load runs at the end of Page_Init and Page_Unload at the start of
        /// Page_Terminate, so code added here runs on every request that reaches them.
        /// </summary>
        public void Page_Load() {
        }
        public void Page_Unload() {
        }
        /// <summary>
        /// Receives the redirect URL by reference; setting it to an empty string cancels the
        /// redirect while cleanup still happens.
        /// </summary>
        public void Page_Redirecting(ref string url) {
        }
        /// <summary>
        /// May rewrite the message before ShowMessage writes it; an empty string suppresses the
        /// output.
        /// </summary>
        public void Message_Showing(ref string msg) {
        }
        /// <summary>
        /// Returns true with CustomError untouched, accepting the form.
        /// </summary>
        public bool Form_CustomValidate(ref string CustomError) {
            return true;
        }
    }
}
