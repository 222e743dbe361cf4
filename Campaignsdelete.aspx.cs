/*
 * Serves a delete confirmation page for Campaigns records. The outer page creates a
 * cCampaigns_delete object. Its Page_Init checks login, delete permission and user ID, and its
 * Page_Main turns a CampaignsID from the query string, or the posted key_m values, into a WHERE
 * filter on the Campaigns table object. When the post carries a_delete = "D", DeleteRows reads the
 * matching rows inside a transaction, runs the Row_Deleting hooks and deletes each row. It then
 * either commits and writes per-field audit entries, or rolls back. Otherwise only the filter is
 * set, so LoadRecordset and RenderRow can show the rows, while messages reach the next page
 * through session state.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Net.Mail;
using System.Drawing.Imaging;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.Odbc;
using Microsoft.VisualBasic;
using System.Web.SessionState;

/// <summary>
/// The page's lifetime drives the inner object. Page_Load creates and runs it, and Page_Unload
/// disposes it, which calls Page_Terminate with an empty URL so that cleanup runs without a
/// redirect.
/// </summary>
public class Campaignsdelete : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState {

    public cCampaigns_delete Campaigns_delete;
    protected void Page_Load(object sender, EventArgs e) {
        Campaigns_delete = new cCampaigns_delete(this);
        Campaigns_delete.Page_Init();
        // Page_Init runs before these response settings. A redirect it triggers therefore happens
        // before buffering and no-cache are applied, and Page_Main runs only after both.
        Response.Buffer = true;
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        Campaigns_delete.Page_Main();
    }
    protected void Page_Unload(object sender, EventArgs e) {
        // Guards against a request where Page_Load never assigned the inner object, so Dispose is
        // not called on null.
        if (Campaigns_delete != null)
            Campaigns_delete.Dispose();
    }
    protected DefaultProfile Profile {
        get { return (DefaultProfile)Context.Profile; }
    }
    protected HttpApplication ApplicationInstance {
        get { return Context.ApplicationInstance; }
    }
    // class for Campaigns_delete
    public class cCampaigns_delete : XTR7_CallcentermaskeCY.XTR7Page, IDisposable {
        private System.Collections.ArrayList RsWrk;
        private System.Data.Common.DbDataReader drWrk;
        private string sSqlWrk;
        private string sWhereWrk;
        private string sFilterWrk;
        private string[] arwrk;
        private System.Collections.ArrayList alwrk;
        private OrderedDictionary odwrk;
        private string[] armultiwrk;
        public System.Collections.ArrayList NewCampaigns;
        /// <summary>
        /// The getter wraps accumulated text in a paragraph only when there is some. The setter
        /// joins each new value to earlier ones with a line break, so two sets of "a" and "b" read
        /// back as "&lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;".
        /// </summary>
        public string DebugMsg {
            get {
                if (m_DebugMsg != "")
                    return "<p>" + m_DebugMsg + "</p>";
                return m_DebugMsg;
            }
            set {
                if (m_DebugMsg != "")
                    m_DebugMsg += "<br />" + value;
                else
                    m_DebugMsg = value;
            }
        }
        public int lTotalRecs = 0;
        public int lRecCnt = 0;
        public string[] arRecKeys;
        public string Message {
            // Messages live in session, not in the object, so a message set before a redirect is
            // still there on the next page.
            get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
            set {
                // Appends rather than replaces. A value equal to the stored text is dropped, so
                // setting "x" twice stays "x", while "x" then "y" becomes "x<br>y".
                if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
                    if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
                        ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
                } else {
                    ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }
        // Show Message
        public void ShowMessage() {
            string sMessage = Message;
            // Message_Showing may rewrite the text before output. The session entry is emptied
            // afterwards, so each message is shown once.
            Message_Showing(ref sMessage);
            if (sMessage != "")
                ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
            ew_Session["CallcentermaskeCY_Message"] = "";
        }

        public string PageUrl {
            get {
                // The URL always ends in "?" or "&", so callers can append further query
                // parameters directly.
                string sUrl = ew_CurrentPage() + "?";
                if (Campaigns.UseTokenInUrl) sUrl += "t=" + Campaigns.TableVar + "&"; // add page token
                return sUrl;
            }
        }
        public bool IsPageRequest() { // return true if post back (return false if first time)
            // With URL tokens on, a query-string "t" overrides the posted form's "t". The result
            // is false when neither matches TableVar, or when both are absent.
            if (Campaigns.UseTokenInUrl) {
                bool result = false;
                if (ObjForm != null)
                    result = (Campaigns.TableVar == ObjForm.GetValue("t"));
                if (ew_Get("t") != "")
                    result = (Campaigns.TableVar == ew_Get("t"));
                return result;
            } else {
                return true;
            }
        }

        public Campaignsdelete AspNetPage {
            // m_ParentPage holds the ASP.NET page passed to the constructor, so this cast expects
            // that page to be a Campaignsdelete.
            get { return (Campaignsdelete)this.m_ParentPage; }
        }
        public XTR7_CallcentermaskeCY.cCampaigns Campaigns {
            // The table objects are stored on the parent page, not on this object, so the page and
            // this object share the same instances.
            get { return this.ParentPage.Campaigns; }
            set { this.ParentPage.Campaigns = value; }
        }

        public XTR7_CallcentermaskeCY.cAdmins Admins {
            get { return this.ParentPage.Admins; }
            set { this.ParentPage.Admins = value; }
        }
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
        // page object name
        protected string m_DebugMsg = "";
        /// <summary>
        /// The constructor sets the page IDs, language, Campaigns and Admins table objects and a
        /// new connection. Page_Terminate later disposes all of them.
        /// </summary>
        public cCampaigns_delete(XTR7_CallcentermaskeCY APage) {
            m_ParentPage = APage;
            m_Page = this;
            m_PageID = "delete";
            m_PageObjName = "Campaigns_delete";
            m_PageObjTypeName = "cCampaigns_delete";
            Language = new XTR7_CallcentermaskeCY.cLanguage(this); // init language

            // Table object (Campaigns)
            m_TableName = "Campaigns";
            Campaigns = new XTR7_CallcentermaskeCY.cCampaigns(this);

            // Table object (Admins)
            Admins = new XTR7_CallcentermaskeCY.cAdmins(this);
            Conn = new XTR7_CallcentermaskeCY.cConnection(); // initialize connection
        }

        // Page init
        public void Page_Init() {
            // user profile
            UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
            // The profile is restored from the session entry before the security checks below use
            // it.
            UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

            // initialize
            Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
            // The order matters. An expired password leaves first, then auto-login is tried, and
            // only a user still logged out has the current URL saved and is sent to login.
            if (Security.IsPasswordExpired())
                this.Page_Terminate("changepwd.aspx");
            if (!Security.IsLoggedIn())
                Security.AutoLogin();
            if (!Security.IsLoggedIn())
                Security.SaveLastUrl();
            if (!Security.IsLoggedIn()) {
                this.Page_Terminate("login.aspx");
            }

            // Permissions are loaded for this page's table name, between the loading and loaded
            // hooks, and CanDelete is read only after that.
            Security.TablePermission_Loading();
            Security.LoadCurrentUserLevel(this.TableName);
            Security.TablePermission_Loaded();
            if (!Security.CanDelete) {
                Security.SaveLastUrl();
                this.Page_Terminate("Campaignslist.aspx"); // no delete permission, return to list
            }
            Security.UserID_Loading();
            if (Security.IsLoggedIn()) Security.LoadUserID();
            Security.UserID_Loaded();
            // A logged-in user without a user ID gets the NoPermission message in session and is
            // sent back to the list.
            if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
                Message = Language.Phrase("NoPermission");
                this.Page_Terminate("Campaignslist.aspx"); // return to list
            }

            // update last accessed time
            if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
                if (!Security.IsSysAdmin())
                    UserProfile.SaveProfileToDatabase(CurrentUserName());
            } else {
                HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
            }
            ParentPage.Page_Loading();
            this.Page_Load();
        }
        // Page unload
        public void Dispose() {
            this.Page_Terminate("");
        }
        // Page terminate
        public void Page_Terminate(string url) {

            // Page Unload event
            this.Page_Unload();
            // Runs the unload hooks, then disposes the connection and both table objects and drops
            // the security and form objects. Any later use of Conn, Campaigns or Admins in this
            // request works on disposed objects.
            ParentPage.Page_Unloaded();

            // Close connection
            Conn.Dispose();

            // Clean up security object
            Security = null;
            Campaigns.Dispose();
            Admins.Dispose();
            ObjForm = null;
            string sUrl = url;
            Page_Redirecting(ref sUrl);
            // An empty URL, either passed in or cleared by Page_Redirecting, means cleanup only.
            // Response.Redirect with a single argument ends the response, so code after a
            // redirecting call does not run.
            if (sUrl != "") {
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.Redirect(sUrl);
            }
        }
        public void Page_Main() {
            // bSingleDelete starts true and is cleared only when no CampaignsID is in the query
            // string. Posted key_m values are then used as the keys.
            string key = "";
            bool bSingleDelete = true;
            int iDeleteRows = 0;
            string sFilter = "";
            if (ew_Get("CampaignsID") != "") {
                Campaigns.CampaignsID.QueryStringValue = ew_Get("CampaignsID");
                // The query-string key must be numeric before it is used to build the SQL filter
                // below. Otherwise the request goes back to the list.
                if (!Information.IsNumeric(Campaigns.CampaignsID.QueryStringValue))
                    this.Page_Terminate("Campaignslist.aspx"); // prevent SQL injection, return to list
                key += Campaigns.CampaignsID.QueryStringValue;
            } else {
                bSingleDelete = false;
            }
            if (bSingleDelete) {
                iDeleteRows = 1;
                // A single key fills a one-element array, so the loop below treats single and
                // multiple deletes the same way.
                Array.Resize(ref arRecKeys, iDeleteRows);
                arRecKeys[iDeleteRows - 1] = key;
            } else {
                // GetValues returns every posted key_m value, as when several checkboxes of the
                // same name are sent.
                if (HttpContext.Current.Request.Form["key_m"] != null)
                    arRecKeys = HttpContext.Current.Request.Form.GetValues("key_m");
                if (arRecKeys != null) iDeleteRows = arRecKeys.Length;
            }
            // Neither a query-string key nor any posted keys means there is nothing to delete or
            // show.
            if (iDeleteRows <= 0)
                this.Page_Terminate("Campaignslist.aspx"); // no key specified, return to list

            // Set up filter (Sql Where Clause)
            for (int i = 0; i <= Information.UBound(arRecKeys); i++) {
                key = Convert.ToString(arRecKeys[i]).Trim();
                sFilter += "(";
                string sKeyFld = key;
                // Each key is trimmed and must be numeric before it is put into SQL. One
                // non-numeric key sends the whole request back to the list.
                if (!Information.IsNumeric(sKeyFld))
                    this.Page_Terminate("Campaignslist.aspx"); // prevent SQL injection, return to list
                sFilter += "[CampaignsID]=" + ew_AdjustSql(sKeyFld);
                sFilter += " AND ";
                if (sFilter.EndsWith(" AND "))
                    sFilter = sFilter.Substring(0, sFilter.Length - 5) + ") OR ";
            }
            if (sFilter.EndsWith(" OR "))
                sFilter = sFilter.Substring(0, sFilter.Length - 4);
            // The filter is stored on the table object, whose SQL property DeleteRows and LoadRow
            // read.
            Campaigns.CurrentFilter = sFilter;

            // Only a posted a_delete value starts a deletion. A plain GET gets "I", and the switch
            // then does nothing beyond the filter already set.
            if (ew_Post("a_delete") != "")
                Campaigns.CurrentAction = ew_Post("a_delete"); // Delete rows
            else
                Campaigns.CurrentAction = "I"; // Display record

            switch (Campaigns.CurrentAction) {
                case "D":
                    Campaigns.SendEmail = true; // Send email on delete success
                    if (DeleteRows()) { // Delete rows
                        Message = Language.Phrase("DeleteSuccess"); // Set up success message
                        // On success the message survives the redirect to ReturnUrl through
                        // session. On failure there is no redirect, and the message DeleteRows set
                        // stays for display.
                        this.Page_Terminate(Campaigns.ReturnUrl); // Return to caller
                    }
                    break;
            }
        }
        // Delete records based on current filter
        public bool DeleteRows() {
            // The transaction starts before the rows are read, so the read, the Row_Deleting
            // checks and every delete are committed or rolled back together.
            bool functionReturnValue = true;
            string sDeleteFilter = "";
            Campaigns.CurrentFilter = Campaigns.CurrentFilter;
            string sSql = Campaigns.SQL;
            Conn.BeginTrans();

            // Clone old rows
            ArrayList rsOldRows = new ArrayList();
            System.Data.Odbc.OdbcDataReader rs = null;
            try {
                rs = Conn.GetDataReader(sSql);
                // No rows for the filter, or a failing query, returns false with a message. This
                // exits before the hooks or any delete run.
                if (!rs.HasRows) {
                    Message = Language.Phrase("NoRecord"); // No record found
                    rs.Close();
                    rs.Dispose();
                    return false;
                }
            } catch (Exception e) {
                Message = e.Message;
                return false;
            }
            // The rows are copied into OrderedDictionary objects and the reader is closed. Later
            // steps work on these copies, keyed by column name.
            rsOldRows = Conn.GetRows(ref rs);
            rs.Close();
            rs.Dispose();

            // Call row deleting event
            if (functionReturnValue) {
                // Every row is offered to Row_Deleting before anything is deleted. The first false
                // stops the loop and cancels the whole batch.
                foreach (OrderedDictionary rsold in rsOldRows) {
                    functionReturnValue = Campaigns.Row_Deleting(rsold);
                    if (!functionReturnValue) break;
                }
            }
            if (functionReturnValue) {
                sDeleteFilter = "";
                // Rows are deleted one by one. The first exception stores its text as the message
                // and stops the loop, and the rollback below then undoes earlier deletes in the
                // batch.
                foreach (OrderedDictionary rsold in rsOldRows) {
                    string sThisKey = "";
                    if (sThisKey != "") sThisKey += ",";
                    sThisKey += Convert.ToString(rsold["CampaignsID"]);
                    try {
                        Campaigns.Delete(rsold);
                    } catch (Exception e) {
                        Message = e.Message;
                        functionReturnValue = false;
                        break;
                    }
                    if (sDeleteFilter != "") sDeleteFilter += ", ";
                    sDeleteFilter += sThisKey;
                }
            } else {

                // Set up error message
                if (Campaigns.CancelMessage != "") {
                    Message = Campaigns.CancelMessage;
                    Campaigns.CancelMessage = "";
                } else {
                    Message = Language.Phrase("DeleteCancelled");
                }
            }
            // Audit entries and Row_Deleted run only after a successful commit, and each runs over
            // every copied row.
            if (functionReturnValue) {
                Conn.CommitTrans(); // commit the changes if no errors
                foreach (OrderedDictionary rsold in rsOldRows)
                    WriteAuditTrailOnDelete(rsold);

                // Call Row Deleted event
                foreach (OrderedDictionary rsold in rsOldRows)
                    Campaigns.Row_Deleted(rsold);
            } else {
                Conn.RollbackTrans(); // rollback changes
            }

            return functionReturnValue;
        }

        // Load default values
        public void LoadDefaultValues() {
        }

        // Load Recordset
        public System.Data.Odbc.OdbcDataReader LoadRecordset() {

            // Load List page SQL
            Campaigns.Recordset_Selecting(ref Campaigns.CurrentFilter);
            // Row count comes from SelectCountSQL. If that query throws, lTotalRecs stays -1 and
            // the rows are counted by reading the reader through.
            string sSql = Campaigns.ListSQL;

            // Load recordset (requires RecordCount)
            lTotalRecs = -1;
            try {
                string sCountSQL = Campaigns.SelectCountSQL;
                lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sCountSQL));
            } catch {
            }
            System.Data.Odbc.OdbcDataReader rs = Conn.GetDataReader(sSql);
            // Counting uses up the reader, so it is closed and the same SQL is run again to return
            // a fresh one. With no rows the count stays -1.
            if (lTotalRecs < 0 && rs != null && rs.HasRows) {
                lTotalRecs = 0;
                while (rs.Read()) lTotalRecs += 1;
                rs.Close();
                rs = Conn.GetDataReader(sSql); // re-open recordset
            }

            // Call Recordset Selected event
            Campaigns.Recordset_Selected(rs);
            return rs;
        }
        // Load row based on key values
        public bool LoadRow() {
            // Row_Selecting may change the key filter before it becomes the current filter. The
            // method returns false when no row is found and also when any exception occurs.
            string sFilter = Campaigns.KeyFilter;

            // Call Row Selecting event
            Campaigns.Row_Selecting(ref sFilter);
            Campaigns.CurrentFilter = sFilter;
            string sSql = Campaigns.SQL;
            System.Data.Odbc.OdbcDataReader rs = null;
            try {
                rs = Conn.GetTempDataReader(sSql);
                if (!rs.Read()) return false;
                LoadRowValues(ref rs); // load row values
                Campaigns.Row_Selected(rs);
                return true;
            } catch {
                return false;
            } finally {
                // The temporary reader is closed in finally, so it is released on success, on a
                // missing row and on an error.
                Conn.CloseTempDataReader();
            }
        }
        // Load row values from recordset
        public void LoadRowValues(ref System.Data.Odbc.OdbcDataReader RsRow) {
            Campaigns.CampaignsID.DbValue = RsRow["CampaignsID"];
            // The active flag is stored as the string "1" or "0". RenderRow compares against "1"
            // to show "+" or "-".
            Campaigns.CampaignsActive.DbValue = (ew_ConvertToBool(RsRow["CampaignsActive"]) ? "1" : "0");
            Campaigns.CampaignsName.DbValue = RsRow["CampaignsName"];
            Campaigns.CampaignsAdmin.DbValue = RsRow["CampaignsAdmin"];
        }

        // Render row values based on field settings
        public void RenderRow() {
            // Call Row Rendering event

            Campaigns.Row_Rendering();

            // Common render codes for all row types
            // CampaignsID

            Campaigns.CampaignsID.CellCssStyle = "white-space: nowrap;";
            // The cell styles and cleared attribute lists are set for every row type. The view
            // values below are only set for view rows.
            Campaigns.CampaignsID.CellCssClass = "";
            Campaigns.CampaignsID.CellAttrs.Clear(); Campaigns.CampaignsID.ViewAttrs.Clear(); Campaigns.CampaignsID.EditAttrs.Clear();

            // CampaignsActive
            Campaigns.CampaignsActive.CellCssStyle = "width: 100px; white-space: nowrap;";
            Campaigns.CampaignsActive.CellCssClass = "";
            Campaigns.CampaignsActive.CellAttrs.Clear(); Campaigns.CampaignsActive.ViewAttrs.Clear(); Campaigns.CampaignsActive.EditAttrs.Clear();

            // CampaignsName
            Campaigns.CampaignsName.CellCssStyle = "width: 200px; white-space: nowrap;";
            Campaigns.CampaignsName.CellCssClass = "";
            Campaigns.CampaignsName.CellAttrs.Clear(); Campaigns.CampaignsName.ViewAttrs.Clear(); Campaigns.CampaignsName.EditAttrs.Clear();

            // CampaignsAdmin
            Campaigns.CampaignsAdmin.CellCssStyle = "width: 200px; white-space: nowrap;";
            Campaigns.CampaignsAdmin.CellCssClass = "";
            Campaigns.CampaignsAdmin.CellAttrs.Clear(); Campaigns.CampaignsAdmin.ViewAttrs.Clear(); Campaigns.CampaignsAdmin.EditAttrs.Clear();
            // In view rows, each field's CurrentValue is turned into its displayed ViewValue.
            if (Campaigns.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW) { // View row

                // CampaignsID
                Campaigns.CampaignsID.ViewValue = Campaigns.CampaignsID.CurrentValue;
                Campaigns.CampaignsID.CssStyle = "";
                Campaigns.CampaignsID.CssClass = "";
                Campaigns.CampaignsID.ViewCustomAttributes = "";

                // CampaignsActive
                if (Convert.ToString(Campaigns.CampaignsActive.CurrentValue) == "1") {
                    Campaigns.CampaignsActive.ViewValue = "+";
                } else {
                    Campaigns.CampaignsActive.ViewValue = "-";
                }
                Campaigns.CampaignsActive.CssStyle = "font-weight:bold;text-align:center;";
                Campaigns.CampaignsActive.CssClass = "";
                Campaigns.CampaignsActive.ViewCustomAttributes = "";

                // CampaignsName
                Campaigns.CampaignsName.ViewValue = Campaigns.CampaignsName.CurrentValue;
                Campaigns.CampaignsName.ViewValue = Convert.ToString(Campaigns.CampaignsName.ViewValue).Trim();
                Campaigns.CampaignsName.CssStyle = "";
                Campaigns.CampaignsName.CssClass = "";
                Campaigns.CampaignsName.ViewCustomAttributes = "";

                // CampaignsAdmin
                if (ew_NotEmpty(Campaigns.CampaignsAdmin.CurrentValue)) {
                    sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Campaigns.CampaignsAdmin.CurrentValue);
                    sSqlWrk = "SELECT [AdminsName] FROM [dbo].[Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "([AdminsLevel] = 1)";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    // If no matching admin is found, the raw ID is shown instead of a name.
                    if (drWrk.Read()) {
                        Campaigns.CampaignsAdmin.ViewValue = drWrk["AdminsName"];
                    } else {
                        Campaigns.CampaignsAdmin.ViewValue = Campaigns.CampaignsAdmin.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    Campaigns.CampaignsAdmin.ViewValue = System.DBNull.Value;
                }
                // Converting to string turns the DBNull set for an empty admin into "", and the
                // result is shown in upper case.
                Campaigns.CampaignsAdmin.ViewValue = Convert.ToString(Campaigns.CampaignsAdmin.ViewValue).ToUpper();
                Campaigns.CampaignsAdmin.CssStyle = "";
                Campaigns.CampaignsAdmin.CssClass = "";
                Campaigns.CampaignsAdmin.ViewCustomAttributes = "";

                // Other campaigns of the same administrator
                sFilterWrk = "[CampaignsID] <> " + Convert.ToInt32(Campaigns.CampaignsID.CurrentValue);
                sSqlWrk = "SELECT Distinct [CampaignsID], [CampaignsName] FROM [Campaigns] Inner Join [Callcenters] ON CallcentersAdmin = CampaignsAdmin";
                sWhereWrk = "";
                if (sWhereWrk != "") sWhereWrk += " AND ";
                sWhereWrk += "CampaignsAdmin = " + ew_AdjustSql(Campaigns.CampaignsAdmin.CurrentValue);
                if (sFilterWrk != "") {
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                sWhereWrk = Campaigns.AddUserIDFilter(sWhereWrk);
                if (sWhereWrk != "")
                    sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CampaignsName] Asc";
                // No query runs for an empty admin. The list then holds only the "Please select"
                // entry inserted at index 0 with keys "0" and "1".
                alwrk = ew_NotEmpty(Campaigns.CampaignsAdmin.CurrentValue) ? Conn.GetRows(sSqlWrk) : new ArrayList();
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0", "");
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                NewCampaigns = alwrk;

                // CampaignsActive
                Campaigns.CampaignsActive.HrefValue = "";
                Campaigns.CampaignsActive.TooltipValue = "";



                // CampaignsID
                Campaigns.CampaignsID.HrefValue = "";
                Campaigns.CampaignsID.TooltipValue = "";



                // CampaignsName
                Campaigns.CampaignsName.HrefValue = "";
                Campaigns.CampaignsName.TooltipValue = "";

                // CampaignsAdmin
                Campaigns.CampaignsAdmin.HrefValue = "";
                Campaigns.CampaignsAdmin.TooltipValue = "";
            }
            // Row_Rendered is skipped only for aggregate-init rows.
            if (Campaigns.RowType != XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT)
                Campaigns.Row_Rendered();
        }
        // Write Audit Trail dummy
        public void WriteAuditTrailDummy(string typ) {
            // Writes a single audit entry with user "log", a yyyyMMddHHmmss timestamp as its ID
            // and the given action. The field and value arguments are left empty.
            string table = "Campaigns";
            string usr = "log";
            DateTime dt = DateTime.Now;
            string id = dt.ToString("yyyyMMddHHmmss");
            string scriptname = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string user_id = Convert.ToString(CurrentUserID());
            string action = typ;
            ew_WriteAuditTrail(usr, id, scriptname, user_id, action, table, ew_CurrentUserIP(), "", "", "");
        }
        // Write Audit Trail (delete page)
        public void WriteAuditTrailOnDelete(OrderedDictionary RsSrc) {

            // Write Audit Trail
            string sTable = "Campaigns";
            // Each deleted row produces one "D" entry per field, four in total. All four share the
            // same timestamp, script name, user and key value, which is the row's CampaignsID.
            string sDtl = "log";
            string sAction = "D";
            object sWrkValue1 = "";
            DateTime dt = DateTime.Now;
            string curDate = dt.ToString("yyyyMMddHHmmss");
            string scriptname = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string user_id = Convert.ToString(CurrentUserID());

            // Get key value
            string sKey = "";
            if (sKey != "") sKey += ",";
            sKey += Convert.ToString(RsSrc["CampaignsID"]);
            object key_value = sKey;
            // Each entry passes the field name, the key, the field's old value from the copied
            // row, and an empty new value.
            ew_WriteAuditTrail(sDtl, curDate, scriptname, user_id, sAction, sTable, "CampaignsID", key_value, RsSrc["CampaignsID"], sWrkValue1);
            ew_WriteAuditTrail(sDtl, curDate, scriptname, user_id, sAction, sTable, "CampaignsActive", key_value, RsSrc["CampaignsActive"], sWrkValue1);
            ew_WriteAuditTrail(sDtl, curDate, scriptname, user_id, sAction, sTable, "CampaignsName", key_value, RsSrc["CampaignsName"], sWrkValue1);
            ew_WriteAuditTrail(sDtl, curDate, scriptname, user_id, sAction, sTable, "CampaignsAdmin", key_value, RsSrc["CampaignsAdmin"], sWrkValue1);
        }
        // Page Load event
        public void Page_Load() {
        }
        // Page Unload event
        public void Page_Unload() {
        }
        // Page Redirecting event
        public void Page_Redirecting(ref string url) {
        }
        // Message Showing event
        public void Message_Showing(ref string msg) {
        }
    } // end of Campaigns_delete class
}
