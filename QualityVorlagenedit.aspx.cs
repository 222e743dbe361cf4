/*
 * Edits one QualityVorlagen record chosen by CustomersID, after password, login and
 * edit-permission checks that redirect away on failure. Page_Load builds the nested page object,
 * runs Page_Init, disables caching and calls Page_Main. Without a posted a_edit value, Page_Main
 * loads the row for display. With one, it reads uploads and form values, validates them and calls
 * EditRow, which writes the changed columns, saves or deletes the two voice files, adds a QC
 * history entry and writes audit lines. RenderRow then fills display and edit values, partly
 * through lookups in other tables, and every step shares state through the field objects of the
 * QualityVorlagen table object.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Collections.Specialized;
using System.Collections.Generic;

public partial class QualityVorlagenedit: XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    /// Created anew in every Page_Load and read again by Page_Unload; it stays null if the page
    /// unloads before Page_Load has assigned it, which is why Page_Unload tests it before
    /// disposing.
    /// </summary>
    public cQualityVorlagen_edit QualityVorlagen_edit;

    // 
    //  Page load event: create page object, check security and run main processing
    // 
    protected void Page_Load(object sender, EventArgs e) {
        // The constructor only wires up the table, language and connection objects; the security
        // objects and ObjForm come from Page_Init, so Page_Init must run before Page_Main, which
        // reads ObjForm from its first lines.
        QualityVorlagen_edit = new cQualityVorlagen_edit(this);
        // Page_Init may call Page_Terminate with the password, login or list page; the
        // one-argument Response.Redirect used there ends the request, so the lines below run only
        // for users who passed every check.
        QualityVorlagen_edit.Page_Init();
        // Buffering holds output until the request ends, which lets Page_Terminate clear earlier
        // output with Response.Clear before it redirects.
        Response.Buffer = true;
        // NoCache makes the browser fetch the edit form fresh each time, so a record shown after
        // an update is read from the server rather than taken from a cached copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Runs the whole read, validate, update and render sequence; any redirect inside it ends
        // the request before the later steps.
        QualityVorlagen_edit.Page_Main();
    }

    // 
    //  Page unload event
    // 
    protected void Page_Unload(object sender, EventArgs e) {
        // Dispose calls Page_Terminate with an empty URL, which releases the connection and table
        // objects without redirecting unless the Page_Redirecting hook supplies a target.
        if (QualityVorlagen_edit != null)
            QualityVorlagen_edit.Dispose();
    }

    /// <summary>
    /// Page logic for the edit screen, nested in the page class and reached through its
    /// QualityVorlagen_edit field. It keeps per-request scratch state (SQL pieces, readers, option
    /// lists) in private fields that RenderRow reuses from one lookup to the next, so each lookup
    /// must set every piece it uses before building its query. The table objects live on the parent
    /// page and are reached through the hiding properties further down.
    /// </summary>
    public class cQualityVorlagen_edit: XTR7_CallcentermaskeCY.XTR7Page, IDisposable {
        /// <summary>
        /// Rows returned by Conn.GetRows for the multi-valued product lookup in the view branch of
        /// RenderRow; the loop there casts each element to an OrderedDictionary and reads it by
        /// column name.
        /// </summary>
        ArrayList RsWrk;
        // Recordset

        System.Data.Common.DbDataReader drWrk;
        // Data reader
        string sSqlWrk;
        // SQL
        string sWhereWrk;
        // W/H
        string sFilterWrk;
        // Filter

        string[] arwrk;
        /// <summary>
        /// Option list handed to a field's EditValue: either the product rows from Conn.GetRows or
        /// hand-built lists of OrderedDictionary entries whose key "0" is the stored value and
        /// whose key "1" is the label.
        /// </summary>
        ArrayList alwrk;
        /// <summary>
        /// One entry being built for alwrk, or the current row while looping over RsWrk; a fresh
        /// OrderedDictionary is created for each option, so entries already added to the list are
        /// not changed afterwards.
        /// </summary>
        OrderedDictionary odwrk;
        string[] armultiwrk;
        // Multi column array
        #region Property DebugMsg

        public string DebugMsg {
            // Wraps the collected text in a paragraph only when there is any, so an empty debug
            // message renders as an empty string rather than as an empty paragraph.
            get {
                return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>": m_DebugMsg;
            }
            // Each set appends rather than replaces: setting "a" and then "b" leaves "a<br />b",
            // which the getter returns as "<p>a<br />b</p>".
            set {
                if (m_DebugMsg != "") {
                    m_DebugMsg += "<br />" + value;
                } else {
                    m_DebugMsg = value;
                }
            }
        }
        #endregion
        #region Standard Message Handling Procedures

        /// <summary>
        /// Kept in session rather than in a field, so text set before Page_Terminate redirects,
        /// such as the update success phrase, is still stored for the request that follows the
        /// redirect.
        /// </summary>
        public string Message {
            get {
                // Convert.ToString turns a missing session entry (null) into an empty string, so
                // callers get "" and never have to test for null.
                return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
            }
            set {
                // Appends instead of overwriting, so several messages raised in one request are
                // all kept, separated by "<br>".
                if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
                    // The duplicate test compares against the whole stored text, not each part:
                    // "A" then "A" stays "A", but "A", "B", "A" gives "A<br>B<br>A".
                    if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) {
                        ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
                    }
                } else {
                    // First message since the entry was last cleared, either at the start of a
                    // session or by ShowMessage.
                    ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }
        /// <summary>
        /// Writes the pending session message once and then clears it, so the same text is not
        /// shown again on a later request.
        /// </summary>
        public void ShowMessage() {
            string sMessage = Message;
            // The Message_Showing hook receives a copy by reference and may change or blank it;
            // only its result decides what is written.
            Message_Showing(ref sMessage);
            // An empty result writes nothing, but the session entry is still cleared below.
            if (sMessage != "") {
                // Message in Session, display

                ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
            }
            // Clearing happens even when nothing was written, so a message blanked by
            // Message_Showing is dropped rather than kept for a later page.
            ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session

        }
        #endregion
        #region "Page class constructor"
        /// <summary>
        /// Sets the page identifiers and creates the Language, table and connection objects; the
        /// table objects are assigned through the hiding properties below, so they are stored on
        /// the parent page and both objects share the same instances.
        /// </summary>
        public cQualityVorlagen_edit(XTR7_CallcentermaskeCY APage) {
            // The hosting page passed in from Page_Load; the table properties below read and write
            // their objects through ParentPage.
            m_ParentPage = APage;
            // m_Page refers to this page object itself.
            m_Page = this;
            m_PageID = "edit";
            m_PageObjName = "QualityVorlagen_edit";
            m_PageObjTypeName = "cQualityVorlagen_edit";
            // Language object

            Language = new cLanguage(this);
            // Table object (QualityVorlagen)

            m_TableName = "QualityVorlagen";
            // Assigned through the QualityVorlagen property, so the object is stored on
            // ParentPage; Callcenters and Admins follow the same path just below.
            QualityVorlagen = new cQualityVorlagen(this);
            // Table object (Callcenters)

            Callcenters = new cCallcenters(this);
            // Table object (Admins)

            Admins = new cAdmins(this);
            // The single connection used in this request for the lookups, the row load and the
            // update; Page_Terminate disposes it.
            Conn = new cConnection();
        }
        #endregion
        #region "Current page page properties and methods"
        /// <summary>
        /// Builds the current page name followed by "?" and, when the table uses URL tokens,
        /// "t=&lt;TableVar&gt;&amp;", so callers can append further parameters directly; without
        /// tokens the result ends in "?" alone.
        /// </summary>
        public string PageUrl {
            get {
                string sUrl = ew_CurrentPage() + "?";
                // The t value added here is the same one IsPageRequest compares against TableVar.
                if (this.QualityVorlagen.UseTokenInUrl)
                    sUrl += "t=" + this.QualityVorlagen.TableVar + "&";
                // Add page token

                return sUrl;
            }
        }
        /// <summary>
        /// Decides whether the request belongs to this table: without URL tokens every request
        /// counts, and with tokens the t value must equal TableVar.
        /// </summary>
        public bool IsPageRequest() {
            if (this.QualityVorlagen.UseTokenInUrl) {
                bool isPageRequest = false;
                // The posted form value is checked first, and a non-empty query-string t then
                // overrides it, so the query value decides when both are present.
                if (ObjForm != null)
                    isPageRequest = (this.QualityVorlagen.TableVar == ObjForm.GetValue("t"));
                if (ew_Get("t") != "")
                    isPageRequest = (this.QualityVorlagen.TableVar == ew_Get("t"));
                // False when tokens are on but neither the form nor the query string carries a
                // matching t value.
                return isPageRequest;
            } else {
                return true;
            }
        }
        // Properties

        public new QualityVorlagenedit AspNetPage {
            // Casts the stored parent page back to the concrete page class so its members are
            // reachable; the cast throws InvalidCastException if the parent is a different page
            // type.
            get {
                return (QualityVorlagenedit)ParentPage;
            }
        }
        /// <summary>
        /// Hides the base member with the concrete table type; the getter casts whatever the parent
        /// page holds, so the cast throws InvalidCastException if another table type was stored
        /// there.
        /// </summary>
        public new cQualityVorlagen QualityVorlagen {
            get {
                return (cQualityVorlagen)ParentPage.QualityVorlagen;
            }
            // Writes straight to the parent page, so this object keeps no separate copy of the
            // table object.
            set {
                ParentPage.QualityVorlagen = value;
            }
        }
        /// <summary>
        /// Same pattern as QualityVorlagen: stored on the parent page and cast on read;
        /// Page_Terminate disposes it.
        /// </summary>
        public new cCallcenters Callcenters {
            get {
                return (cCallcenters)ParentPage.Callcenters;
            }
            set {
                ParentPage.Callcenters = value;
            }
        }
        /// <summary>
        /// Same pattern for the Admins table object, which is created in the constructor and
        /// disposed in Page_Terminate.
        /// </summary>
        public new cAdmins Admins {
            get {
                return (cAdmins)ParentPage.Admins;
            }
            set {
                ParentPage.Admins = value;
            }
        }
        #endregion
        #region Urls used by page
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
        #endregion
        #region Page Class Event
        /// <summary>
        /// Starts empty, so the DebugMsg getter returns "" with no paragraph tags until something
        /// has been added.
        /// </summary>
        protected string m_DebugMsg = "";
        // Debug message

        public string sDbMasterFilter = "";
        public string sDbDetailFilter = "";

        // 
        //  Page Load event
        // 

        public void Page_Load() {
        }

        // 
        //  Page Unload event
        // 

        public void Page_Unload() {
        }

        // 
        //  Page Redirecting event
        // 

        public void Page_Redirecting(ref string url) {
        }

        // 
        // Message Showing event
        // 

        public void Message_Showing(ref string msg) {
        }

        // 
        //  Form Custom Validate event
        // 
        public bool Form_CustomValidate(ref string CustomError) {

            // Return error message in CustomError
            return true;
        }
        #endregion


        // 
        //  Integer key value for an unquoted SQL filter ("NULL" if not an integer)
        // 
        private static string NumericSqlValue(object value) {
            // Turns a key value into digits fit for an unquoted SQL comparison. It trims, parses
            // with the invariant culture into a long and prints the number back, so " 42 " gives
            // "42" and "+007" gives "7". Null and DBNull become "" through Convert.ToString and
            // give "NULL", as do "4,2", "12abc" and numbers beyond the long range.
            long n;
            // Parsing and printing both use the invariant culture, so the digits do not depend on
            // the server's regional settings.
            if (long.TryParse(Convert.ToString(value).Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out n))
                return n.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Under standard SQL null rules "[ID] = NULL" matches no row, so a lookup fed a
            // non-integer value finds nothing and RenderRow falls back to showing the raw value.
            return "NULL";
        }

        /// <summary>
        /// Runs the access checks in a fixed order: expired password, then login with one
        /// auto-login attempt, then table edit permission. Each failure redirects, which ends the
        /// request. Only after all of them pass are the user IDs loaded, the profile checked and
        /// saved, the form object created and the Page_Loading and Page_Load hooks called.
        /// </summary>
        public void Page_Init() {

            // Security

            UserProfile = new cUserProfile(this);
            // Loads the profile from the string kept in session, so the validity check and the
            // save further down work on this user's stored profile.
            UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));
            Security = new cAdvancedSecurity(this);
            // Checked first, before the login test, so an expired password sends the user to the
            // password page ahead of any other check.
            if (Security.IsPasswordExpired()) {
                this.Page_Terminate("changepwd.aspx");
            }
            // Auto-login is attempted only when the session has no login; the second test below
            // handles the case where that attempt also fails.
            if (!Security.IsLoggedIn()) Security.AutoLogin();
            if (!Security.IsLoggedIn()) {
                // SaveLastUrl runs before Page_Terminate because the redirect to the login page
                // ends the request, and nothing after it would run.
                Security.SaveLastUrl();
                this.Page_Terminate("login.aspx");
            }
            // The Loading and Loaded hooks bracket LoadCurrentUserLevel, so custom code can adjust
            // this table's permissions before CanEdit is read.
            Security.TablePermission_Loading();
            Security.LoadCurrentUserLevel(this.TableName);
            Security.TablePermission_Loaded();
            // Users without edit rights go back to the list page; the URL is saved first because
            // the redirect ends the request.
            if (!Security.CanEdit) {
                Security.SaveLastUrl();
                this.Page_Terminate("QualityVorlagenlist.aspx");
            }
            Security.UserID_Loading();
            // User IDs are loaded only for a logged-in user; CurrentUserID is read later for the
            // QC agent, the modified-by column and the audit lines.
            if (Security.IsLoggedIn()) Security.LoadUserID();
            Security.UserID_Loaded();
            // The profile is checked against this session's ID. A valid profile is saved back for
            // every user except the system administrator, while an invalid one only writes a
            // warning phrase and the page carries on.
            if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
                if (!Security.IsSysAdmin())
                    UserProfile.SaveProfileToDatabase(CurrentUserName());
            } else {
                HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
            }

            // Create form object

            ObjForm = new cFormObj();
            // The parent page's loading hook runs before this object's own Page_Load hook.
            ParentPage.Page_Loading();
            // Page_Loading
            Page_Load();
        }

        /// <summary>
        /// Page_Terminate
        /// </summary>
        public void Dispose() {
            // Cleanup without navigation: an empty URL makes Page_Terminate skip the redirect
            // unless Page_Redirecting supplies one.
            this.Page_Terminate("");
        }

        // 
        // Page_Terminate
        // 
        public void Page_Terminate(string url) {
            // Runs the unload hooks first, then releases the connection and table objects, and
            // redirects last, so all cleanup happens before the request ends.
            Page_Unload();
            ParentPage.Page_Unloaded(); // Page Unloaded

            // Releases the connection created in the constructor; the table objects are disposed
            // just below.
            Conn.Dispose();
            // Security and ObjForm are set to null rather than disposed; any code that runs
            // afterwards in this request would find them null.
            Security = null;
            // Clean up security object
            this.QualityVorlagen.Dispose();
            this.Callcenters.Dispose();
            this.Admins.Dispose();
            ObjForm = null;
            // Clean up form object

            // Go to URL if specified

            string sRedirectUrl = url;
            // The hook gets the target by reference and may change it or blank it; an empty result
            // means no redirect.
            Page_Redirecting(ref sRedirectUrl);
            if (sRedirectUrl != "") {
                // Clearing discards anything already written to the buffered response, so the
                // redirect is sent without leftover page text.
                HttpContext.Current.Response.Clear();
                // The one-argument Redirect ends the request, so code after a Page_Terminate call
                // with a URL does not run.
                HttpContext.Current.Response.Redirect(sRedirectUrl);
            }
        }

        /// <summary>
        /// Page main processing
        /// </summary>
        public void Page_Main() {

            // A CustomersID in the query string becomes the key that LoadRow and EditRow use;
            // without one the field is left as it was.
            if (ew_Get("CustomersID") != "") {
                this.QualityVorlagen.CustomersID.QueryStringValue = ew_Get("CustomersID");
            }
            // A non-empty a_edit in the posted form means an edit was submitted; a request without
            // that field takes the display path.
            if ((ObjForm.GetValue("a_edit") != "")) {
                // Get action

                this.QualityVorlagen.CurrentAction = ObjForm.GetValue("a_edit");
                // Uploads are read before the other form values; an upload failure writes its
                // message and stops inside GetUploadFiles.
                this.GetUploadFiles();
                // Get upload files

                this.LoadFormValues();
                // Get form values

                if (!this.ValidateForm()) {
                    // Clearing the action means the switch below matches no case, so nothing is
                    // updated and only RenderRow runs.
                    this.QualityVorlagen.CurrentAction = "";
                    // Form error, reset action

                    Message = ParentPage.gsFormError;
                    // Marks the submit as cancelled on the table object; the validation text was
                    // placed in Message just above.
                    this.QualityVorlagen.EventCancelled = true;
                    // Event cancelled
                    this.LoadRow();
                    // LoadRow first refills the fields from the database, and this call then
                    // overwrites them with the posted values, so the user sees what was typed
                    // while fields not on the form keep their stored values.
                    this.RestoreFormValues();
                    // Restore form values

                }
            } else {
                // Without a posted action the page shows the stored record for editing.
                this.QualityVorlagen.CurrentAction = "I";
                // Default action is display
            }
            // Check if valid key

            if (ew_Empty(this.QualityVorlagen.CustomersID.CurrentValue)) {
                // An empty key means there is no record to edit; the redirect ends the request, so
                // the switch is not reached.
                this.Page_Terminate("QualityVorlagenlist.aspx");
                // Invalid key, return to list

            }

            // "I" shows the stored row and "U" writes the posted values; any other value,
            // including the "" set after a failed validation, goes straight to rendering.
            switch (this.QualityVorlagen.CurrentAction) {
            case "I":
                // On a missing row the message is set before the redirect because it lives in
                // session and survives the redirect.
                if (!this.LoadRow()) {
                    // Load row based on CustomersID

                    Message = Language.Phrase("NoRecord");
                    // Set no record message

                    this.Page_Terminate("QualityVorlagenlist.aspx");
                    // No matching record, return to list

                    break;
                    }
                // Convert.ToInt32 needs the key to be a number or numeric text here; LoadRow has
                // just found a row for it.
                this.QualityVorlagen.EditRowOnEnter(Convert.ToInt32(this.QualityVorlagen.CustomersID.CurrentValue));
                break;
            // The flag is set on the table object before EditRow runs, so code in the table object
            // can read it during the update.
            case "U":
                // Update

                this.QualityVorlagen.SendEmail = true;
                // Send email on update success

                if (this.EditRow()) {
                    // Update record based on CustomersID

                    Message = Language.Phrase("UpdateSuccess");

                    // Update success
                    string sReturnUrl = this.QualityVorlagen.ReturnUrl;
                    // When the stored return address points to the view page, the return goes to
                    // this record's view URL instead.
                    if (ew_GetPageName(sReturnUrl) == "QualityVorlagenview.aspx")
                        sReturnUrl = this.QualityVorlagen.ViewUrl;

                    // Return notify URL

                    this.Page_Terminate(sReturnUrl);
                    // Return to caller

                    } else {
                    // A failed update is handled like a failed validation: the row is reloaded,
                    // the posted values are put back on top, and the message EditRow set stays in
                    // place.
                    this.QualityVorlagen.EventCancelled = true;
                    // Event cancelled

                    this.LoadRow();
                    // Restore form values if update failed

                    this.RestoreFormValues();
                }
                // After a successful update with a non-empty return URL the request has already
                // ended in Page_Terminate; otherwise control continues to rendering.
                break;
            }

            // Render row

            this.QualityVorlagen.RowType = EW_ROWTYPE_EDIT;
            // Render edit type

            this.RenderRow();
        }

        // 
        //  Get upload files
        // 
        public void GetUploadFiles() {
            // Binds each upload handler to the posted form before UploadFile reads the file part;
            // the two voice files are handled in turn.
            this.QualityVorlagen.CustomersVoiceFile.Upload.SetForm(this.ObjForm);
            // A successful read needs no further step here; ValidateForm checks type and size
            // later.
            if (this.QualityVorlagen.CustomersVoiceFile.Upload.UploadFile()) {
                // No action required
            } else {
                // On failure the handler's message is written, and Page_Terminate runs its cleanup
                // with an empty URL before ew_End is called.
                ew_Write(this.QualityVorlagen.CustomersVoiceFile.Upload.Message);
                this.Page_Terminate("");
                ew_End();
            }
            // Same sequence for the second voice file.
            this.QualityVorlagen.CustomersVoiceFile2.Upload.SetForm(this.ObjForm);
            if (this.QualityVorlagen.CustomersVoiceFile2.Upload.UploadFile()) {
                // No action required
            } else {
                ew_Write(this.QualityVorlagen.CustomersVoiceFile2.Upload.Message);
                this.Page_Terminate("");
                ew_End();
            }
        }

        // 
        //  Load default values
        // 
        public void LoadDefaultValues() {
        }

        // 
        //  Load form values
        // 
        public void LoadFormValues() {

            // Set up all form elements for fields
            this.QualityVorlagen.CustomersID.FormValue = ObjForm.GetValue("x_CustomersID");
            // Each field gets two posted values: x_<name> is the edited value, stored in
            // FormValue, and o_<name> is the value the form was rendered with, stored in OldValue.
            this.QualityVorlagen.CustomersID.OldValue = ObjForm.GetValue("o_CustomersID");
            // The same x_/o_ pair is read for every form field in table order; a new field on the
            // form needs a pair here and a line in RestoreFormValues to survive a failed submit.
            this.QualityVorlagen.CustomersCallType.FormValue = ObjForm.GetValue("x_CustomersCallType");
            this.QualityVorlagen.CustomersCallType.OldValue = ObjForm.GetValue("o_CustomersCallType");
            this.QualityVorlagen.CustomersPhoneNumber.FormValue = ObjForm.GetValue("x_CustomersPhoneNumber");
            this.QualityVorlagen.CustomersPhoneNumber.OldValue = ObjForm.GetValue("o_CustomersPhoneNumber");
            this.QualityVorlagen.CustomersCallcenter.FormValue = ObjForm.GetValue("x_CustomersCallcenter");
            this.QualityVorlagen.CustomersCallcenter.OldValue = ObjForm.GetValue("o_CustomersCallcenter");
            this.QualityVorlagen.CustomersProduct.FormValue = ObjForm.GetValue("x_CustomersProduct");
            this.QualityVorlagen.CustomersProduct.OldValue = ObjForm.GetValue("o_CustomersProduct");
            this.QualityVorlagen.CustomersCampaign.FormValue = ObjForm.GetValue("x_CustomersCampaign");
            this.QualityVorlagen.CustomersCampaign.OldValue = ObjForm.GetValue("o_CustomersCampaign");
            this.QualityVorlagen.CustomersAGResult.FormValue = ObjForm.GetValue("x_CustomersAGResult");
            this.QualityVorlagen.CustomersAGResult.OldValue = ObjForm.GetValue("o_CustomersAGResult");
            this.QualityVorlagen.CustomersAGAgent.FormValue = ObjForm.GetValue("x_CustomersAGAgent");
            this.QualityVorlagen.CustomersAGAgent.OldValue = ObjForm.GetValue("o_CustomersAGAgent");
            this.QualityVorlagen.CustomersAGCallDate.FormValue = ObjForm.GetValue("x_CustomersAGCallDate");
            this.QualityVorlagen.CustomersAGCallDate.OldValue = ObjForm.GetValue("o_CustomersAGCallDate");
            this.QualityVorlagen.CustomersAGCallTime.FormValue = ObjForm.GetValue("x_CustomersAGCallTime");
            this.QualityVorlagen.CustomersAGCallTime.OldValue = ObjForm.GetValue("o_CustomersAGCallTime");
            this.QualityVorlagen.CustomersAGRemarks.FormValue = ObjForm.GetValue("x_CustomersAGRemarks");
            this.QualityVorlagen.CustomersAGRemarks.OldValue = ObjForm.GetValue("o_CustomersAGRemarks");
            this.QualityVorlagen.CustomersQCResult.FormValue = ObjForm.GetValue("x_CustomersQCResult");
            this.QualityVorlagen.CustomersQCResult.OldValue = ObjForm.GetValue("o_CustomersQCResult");
            this.QualityVorlagen.CustomersQCAgent.FormValue = ObjForm.GetValue("x_CustomersQCAgent");
            this.QualityVorlagen.CustomersQCAgent.OldValue = ObjForm.GetValue("o_CustomersQCAgent");
            this.QualityVorlagen.CustomersQCCallDate.FormValue = ObjForm.GetValue("x_CustomersQCCallDate");
            this.QualityVorlagen.CustomersQCCallDate.OldValue = ObjForm.GetValue("o_CustomersQCCallDate");
            this.QualityVorlagen.CustomersQCCallTime.FormValue = ObjForm.GetValue("x_CustomersQCCallTime");
            this.QualityVorlagen.CustomersQCCallTime.OldValue = ObjForm.GetValue("o_CustomersQCCallTime");
            this.QualityVorlagen.CustomersQCAgainDate.FormValue = ObjForm.GetValue("x_CustomersQCAgainDate");
            this.QualityVorlagen.CustomersQCAgainDate.OldValue = ObjForm.GetValue("o_CustomersQCAgainDate");
            this.QualityVorlagen.CustomersQCAgainTime.FormValue = ObjForm.GetValue("x_CustomersQCAgainTime");
            this.QualityVorlagen.CustomersQCAgainTime.OldValue = ObjForm.GetValue("o_CustomersQCAgainTime");
            this.QualityVorlagen.CustomersQCRemarks.FormValue = ObjForm.GetValue("x_CustomersQCRemarks");
            this.QualityVorlagen.CustomersQCRemarks.OldValue = ObjForm.GetValue("o_CustomersQCRemarks");
            // The two voice files have no pair here; GetUploadFiles reads them through their
            // upload handlers instead.
            this.QualityVorlagen.CustomersBookDate.FormValue = ObjForm.GetValue("x_CustomersBookDate");
            this.QualityVorlagen.CustomersBookDate.OldValue = ObjForm.GetValue("o_CustomersBookDate");
            this.QualityVorlagen.CustomersGender.FormValue = ObjForm.GetValue("x_CustomersGender");
            this.QualityVorlagen.CustomersGender.OldValue = ObjForm.GetValue("o_CustomersGender");
            this.QualityVorlagen.CustomersTitle.FormValue = ObjForm.GetValue("x_CustomersTitle");
            this.QualityVorlagen.CustomersTitle.OldValue = ObjForm.GetValue("o_CustomersTitle");
            this.QualityVorlagen.CustomersFirstname.FormValue = ObjForm.GetValue("x_CustomersFirstname");
            this.QualityVorlagen.CustomersFirstname.OldValue = ObjForm.GetValue("o_CustomersFirstname");
            this.QualityVorlagen.CustomersLastname.FormValue = ObjForm.GetValue("x_CustomersLastname");
            this.QualityVorlagen.CustomersLastname.OldValue = ObjForm.GetValue("o_CustomersLastname");
            this.QualityVorlagen.CustomersStreet.FormValue = ObjForm.GetValue("x_CustomersStreet");
            this.QualityVorlagen.CustomersStreet.OldValue = ObjForm.GetValue("o_CustomersStreet");
            this.QualityVorlagen.CustomersZipCode.FormValue = ObjForm.GetValue("x_CustomersZipCode");
            this.QualityVorlagen.CustomersZipCode.OldValue = ObjForm.GetValue("o_CustomersZipCode");
            this.QualityVorlagen.CustomersState.FormValue = ObjForm.GetValue("x_CustomersState");
            this.QualityVorlagen.CustomersState.OldValue = ObjForm.GetValue("o_CustomersState");
            this.QualityVorlagen.CustomersBirthDate.FormValue = ObjForm.GetValue("x_CustomersBirthDate");
            this.QualityVorlagen.CustomersBirthDate.OldValue = ObjForm.GetValue("o_CustomersBirthDate");
            this.QualityVorlagen.CustomersEmail.FormValue = ObjForm.GetValue("x_CustomersEmail");
            this.QualityVorlagen.CustomersEmail.OldValue = ObjForm.GetValue("o_CustomersEmail");
            this.QualityVorlagen.CustomersLotto.FormValue = ObjForm.GetValue("x_CustomersLotto");
            this.QualityVorlagen.CustomersLotto.OldValue = ObjForm.GetValue("o_CustomersLotto");
            this.QualityVorlagen.CustomersPass.FormValue = ObjForm.GetValue("x_CustomersPass");
            this.QualityVorlagen.CustomersPass.OldValue = ObjForm.GetValue("o_CustomersPass");
            this.QualityVorlagen.CustomersBankName.FormValue = ObjForm.GetValue("x_CustomersBankName");
            this.QualityVorlagen.CustomersBankName.OldValue = ObjForm.GetValue("o_CustomersBankName");
            this.QualityVorlagen.CustomersBankCode.FormValue = ObjForm.GetValue("x_CustomersBankCode");
            this.QualityVorlagen.CustomersBankCode.OldValue = ObjForm.GetValue("o_CustomersBankCode");
            this.QualityVorlagen.CustomersAccountNumber.FormValue = ObjForm.GetValue("x_CustomersAccountNumber");
            this.QualityVorlagen.CustomersAccountNumber.OldValue = ObjForm.GetValue("o_CustomersAccountNumber");
            this.QualityVorlagen.CustomersAccountOwner.FormValue = ObjForm.GetValue("x_CustomersAccountOwner");
            this.QualityVorlagen.CustomersAccountOwner.OldValue = ObjForm.GetValue("o_CustomersAccountOwner");
            this.QualityVorlagen.CustomersPayAmount.FormValue = ObjForm.GetValue("x_CustomersPayAmount");
            this.QualityVorlagen.CustomersPayAmount.OldValue = ObjForm.GetValue("o_CustomersPayAmount");
            this.QualityVorlagen.CustomersPayMonthPeriod.FormValue = ObjForm.GetValue("x_CustomersPayMonthPeriod");
            this.QualityVorlagen.CustomersPayMonthPeriod.OldValue = ObjForm.GetValue("o_CustomersPayMonthPeriod");
            this.QualityVorlagen.CustomersIDNumber.FormValue = ObjForm.GetValue("x_CustomersIDNumber");
            this.QualityVorlagen.CustomersIDNumber.OldValue = ObjForm.GetValue("o_CustomersIDNumber");
            this.QualityVorlagen.CustomersIDCity.FormValue = ObjForm.GetValue("x_CustomersIDCity");
            this.QualityVorlagen.CustomersIDCity.OldValue = ObjForm.GetValue("o_CustomersIDCity");
            this.QualityVorlagen.CustomersIDDate.FormValue = ObjForm.GetValue("x_CustomersIDDate");
            this.QualityVorlagen.CustomersIDDate.OldValue = ObjForm.GetValue("o_CustomersIDDate");
            // The checkbox value is read as text here; EditRow later turns it into a bool before
            // writing.
            this.QualityVorlagen.CustomersHasDog.FormValue = ObjForm.GetValue("x_CustomersHasDog");
            this.QualityVorlagen.CustomersHasDog.OldValue = ObjForm.GetValue("o_CustomersHasDog");
            this.QualityVorlagen.CustomersDogsName.FormValue = ObjForm.GetValue("x_CustomersDogsName");
            this.QualityVorlagen.CustomersDogsName.OldValue = ObjForm.GetValue("o_CustomersDogsName");
            // The bookkeeping fields (open and modified time, users, IP, CCAdmin) are also read
            // from the form, although EditRow sets most of them itself.
            this.QualityVorlagen.CustomersOpenDateTime.FormValue = ObjForm.GetValue("x_CustomersOpenDateTime");
            this.QualityVorlagen.CustomersOpenDateTime.OldValue = ObjForm.GetValue("o_CustomersOpenDateTime");
            this.QualityVorlagen.CustomersOpenedBy.FormValue = ObjForm.GetValue("x_CustomersOpenedBy");
            this.QualityVorlagen.CustomersOpenedBy.OldValue = ObjForm.GetValue("o_CustomersOpenedBy");
            this.QualityVorlagen.CustomersModifiedDateTime.FormValue = ObjForm.GetValue("x_CustomersModifiedDateTime");
            this.QualityVorlagen.CustomersModifiedDateTime.OldValue = ObjForm.GetValue("o_CustomersModifiedDateTime");
            this.QualityVorlagen.CustomersModifiedBy.FormValue = ObjForm.GetValue("x_CustomersModifiedBy");
            this.QualityVorlagen.CustomersModifiedBy.OldValue = ObjForm.GetValue("o_CustomersModifiedBy");
            this.QualityVorlagen.CustomersLastIP.FormValue = ObjForm.GetValue("x_CustomersLastIP");
            this.QualityVorlagen.CustomersLastIP.OldValue = ObjForm.GetValue("o_CustomersLastIP");
            this.QualityVorlagen.CustomersCCAdmin.FormValue = ObjForm.GetValue("x_CustomersCCAdmin");
            this.QualityVorlagen.CustomersCCAdmin.OldValue = ObjForm.GetValue("o_CustomersCCAdmin");
        }

        // 
        //  Restore form values
        // 
        public void RestoreFormValues() {
            // Copies every posted FormValue into CurrentValue so the page re-renders what was
            // submitted; Page_Main calls it right after LoadRow, whose database values it
            // overwrites.
            this.QualityVorlagen.CustomersID.CurrentValue = this.QualityVorlagen.CustomersID.FormValue;
            this.QualityVorlagen.CustomersCallType.CurrentValue = this.QualityVorlagen.CustomersCallType.FormValue;
            this.QualityVorlagen.CustomersPhoneNumber.CurrentValue = this.QualityVorlagen.CustomersPhoneNumber.FormValue;
            this.QualityVorlagen.CustomersCallcenter.CurrentValue = this.QualityVorlagen.CustomersCallcenter.FormValue;
            this.QualityVorlagen.CustomersProduct.CurrentValue = this.QualityVorlagen.CustomersProduct.FormValue;
            this.QualityVorlagen.CustomersCampaign.CurrentValue = this.QualityVorlagen.CustomersCampaign.FormValue;
            this.QualityVorlagen.CustomersAGResult.CurrentValue = this.QualityVorlagen.CustomersAGResult.FormValue;
            this.QualityVorlagen.CustomersAGAgent.CurrentValue = this.QualityVorlagen.CustomersAGAgent.FormValue;
            this.QualityVorlagen.CustomersAGCallDate.CurrentValue = this.QualityVorlagen.CustomersAGCallDate.FormValue;
            this.QualityVorlagen.CustomersAGCallTime.CurrentValue = this.QualityVorlagen.CustomersAGCallTime.FormValue;
            this.QualityVorlagen.CustomersAGRemarks.CurrentValue = this.QualityVorlagen.CustomersAGRemarks.FormValue;
            this.QualityVorlagen.CustomersQCResult.CurrentValue = this.QualityVorlagen.CustomersQCResult.FormValue;
            this.QualityVorlagen.CustomersQCAgent.CurrentValue = this.QualityVorlagen.CustomersQCAgent.FormValue;
            this.QualityVorlagen.CustomersQCCallDate.CurrentValue = this.QualityVorlagen.CustomersQCCallDate.FormValue;
            this.QualityVorlagen.CustomersQCCallTime.CurrentValue = this.QualityVorlagen.CustomersQCCallTime.FormValue;
            this.QualityVorlagen.CustomersQCAgainDate.CurrentValue = this.QualityVorlagen.CustomersQCAgainDate.FormValue;
            this.QualityVorlagen.CustomersQCAgainTime.CurrentValue = this.QualityVorlagen.CustomersQCAgainTime.FormValue;
            this.QualityVorlagen.CustomersQCRemarks.CurrentValue = this.QualityVorlagen.CustomersQCRemarks.FormValue;
            // The voice files are skipped, so after a failed submit they keep the values LoadRow
            // read from the database.
            this.QualityVorlagen.CustomersBookDate.CurrentValue = this.QualityVorlagen.CustomersBookDate.FormValue;
            this.QualityVorlagen.CustomersGender.CurrentValue = this.QualityVorlagen.CustomersGender.FormValue;
            this.QualityVorlagen.CustomersTitle.CurrentValue = this.QualityVorlagen.CustomersTitle.FormValue;
            this.QualityVorlagen.CustomersFirstname.CurrentValue = this.QualityVorlagen.CustomersFirstname.FormValue;
            this.QualityVorlagen.CustomersLastname.CurrentValue = this.QualityVorlagen.CustomersLastname.FormValue;
            this.QualityVorlagen.CustomersStreet.CurrentValue = this.QualityVorlagen.CustomersStreet.FormValue;
            this.QualityVorlagen.CustomersZipCode.CurrentValue = this.QualityVorlagen.CustomersZipCode.FormValue;
            this.QualityVorlagen.CustomersState.CurrentValue = this.QualityVorlagen.CustomersState.FormValue;
            this.QualityVorlagen.CustomersBirthDate.CurrentValue = this.QualityVorlagen.CustomersBirthDate.FormValue;
            this.QualityVorlagen.CustomersEmail.CurrentValue = this.QualityVorlagen.CustomersEmail.FormValue;
            this.QualityVorlagen.CustomersLotto.CurrentValue = this.QualityVorlagen.CustomersLotto.FormValue;
            this.QualityVorlagen.CustomersPass.CurrentValue = this.QualityVorlagen.CustomersPass.FormValue;
            this.QualityVorlagen.CustomersBankName.CurrentValue = this.QualityVorlagen.CustomersBankName.FormValue;
            this.QualityVorlagen.CustomersBankCode.CurrentValue = this.QualityVorlagen.CustomersBankCode.FormValue;
            this.QualityVorlagen.CustomersAccountNumber.CurrentValue = this.QualityVorlagen.CustomersAccountNumber.FormValue;
            this.QualityVorlagen.CustomersAccountOwner.CurrentValue = this.QualityVorlagen.CustomersAccountOwner.FormValue;
            this.QualityVorlagen.CustomersPayAmount.CurrentValue = this.QualityVorlagen.CustomersPayAmount.FormValue;
            this.QualityVorlagen.CustomersPayMonthPeriod.CurrentValue = this.QualityVorlagen.CustomersPayMonthPeriod.FormValue;
            this.QualityVorlagen.CustomersIDNumber.CurrentValue = this.QualityVorlagen.CustomersIDNumber.FormValue;
            this.QualityVorlagen.CustomersIDCity.CurrentValue = this.QualityVorlagen.CustomersIDCity.FormValue;
            this.QualityVorlagen.CustomersIDDate.CurrentValue = this.QualityVorlagen.CustomersIDDate.FormValue;
            this.QualityVorlagen.CustomersHasDog.CurrentValue = this.QualityVorlagen.CustomersHasDog.FormValue;
            this.QualityVorlagen.CustomersDogsName.CurrentValue = this.QualityVorlagen.CustomersDogsName.FormValue;
            this.QualityVorlagen.CustomersOpenDateTime.CurrentValue = this.QualityVorlagen.CustomersOpenDateTime.FormValue;
            this.QualityVorlagen.CustomersOpenedBy.CurrentValue = this.QualityVorlagen.CustomersOpenedBy.FormValue;
            this.QualityVorlagen.CustomersModifiedDateTime.CurrentValue = this.QualityVorlagen.CustomersModifiedDateTime.FormValue;
            this.QualityVorlagen.CustomersModifiedBy.CurrentValue = this.QualityVorlagen.CustomersModifiedBy.FormValue;
            this.QualityVorlagen.CustomersLastIP.CurrentValue = this.QualityVorlagen.CustomersLastIP.FormValue;
            // CCAdmin comes last; on the next render the edit branch of RenderRow replaces this
            // restored value with the parent user ID.
            this.QualityVorlagen.CustomersCCAdmin.CurrentValue = this.QualityVorlagen.CustomersCCAdmin.FormValue;
        }
        // Load row based on key values

        // 
        //  Load row based on key values
        // 
        #region "Load row based on key values Method"
        public bool LoadRow() {
            // Loads the record selected by the key filter into the field objects and reports
            // whether a row was found. Any exception also gives false, so a query error looks to
            // Page_Main the same as a missing record.
            OdbcDataReader RsRow = null;
            string sSql = this.QualityVorlagen.KeyFilter;
            // The Row_Selecting hook may rewrite the filter by reference before it becomes the
            // table's current filter.
            this.QualityVorlagen.Row_Selecting(ref sSql);
            // Call Row Selecting event
            this.QualityVorlagen.CurrentFilter = sSql;
            // SQL is read only after CurrentFilter has been set, so the query is built with the
            // filter above.
            string sqlwrk = this.QualityVorlagen.SQL;
            try {
                RsRow = Conn.GetTempDataReader(sqlwrk);
                // Only the first row is read; a filter matching several rows still loads just one.
                if (!RsRow.Read()) {
                    return false;
                } else {
                    // Field values are copied before Row_Selected runs, so the hook sees both the
                    // reader and the loaded fields.
                    LoadRowValues(ref RsRow);
                    // Load row values

                    this.QualityVorlagen.Row_Selected(RsRow);
                    // Call Row Selected event

                    return true;
                }
            } catch {
                // Catches any error, including a failed query or a missing column, and reports
                // false.
                return false;
            } finally {
                // The finally block closes the temporary reader on every path, including the early
                // false return.
                Conn.CloseTempDataReader();
            }
        }
        #endregion
        // Load row values from recordset

        // 
        //  Load row values from recordset
        // 
        #region "Load row values from reader Method"
        public void LoadRowValues(ref OdbcDataReader RsRow) {
            // Copies each column of the current reader row into its field's DbValue by column
            // name; a column missing from the query makes the reader's indexer throw, which
            // LoadRow's catch turns into false.
            this.QualityVorlagen.CustomersID.DbValue = RsRow["CustomersID"];
            this.QualityVorlagen.CustomersCallType.DbValue = RsRow["CustomersCallType"];
            this.QualityVorlagen.CustomersPhoneNumber.DbValue = RsRow["CustomersPhoneNumber"];
            this.QualityVorlagen.CustomersCallcenter.DbValue = RsRow["CustomersCallcenter"];
            this.QualityVorlagen.CustomersProduct.DbValue = RsRow["CustomersProduct"];
            this.QualityVorlagen.CustomersCampaign.DbValue = RsRow["CustomersCampaign"];
            this.QualityVorlagen.CustomersAGResult.DbValue = RsRow["CustomersAGResult"];
            this.QualityVorlagen.CustomersAGAgent.DbValue = RsRow["CustomersAGAgent"];
            this.QualityVorlagen.CustomersAGCallDate.DbValue = RsRow["CustomersAGCallDate"];
            this.QualityVorlagen.CustomersAGCallTime.DbValue = RsRow["CustomersAGCallTime"];
            this.QualityVorlagen.CustomersAGRemarks.DbValue = RsRow["CustomersAGRemarks"];
            this.QualityVorlagen.CustomersQCResult.DbValue = RsRow["CustomersQCResult"];
            this.QualityVorlagen.CustomersQCAgent.DbValue = RsRow["CustomersQCAgent"];
            this.QualityVorlagen.CustomersQCCallDate.DbValue = RsRow["CustomersQCCallDate"];
            this.QualityVorlagen.CustomersQCCallTime.DbValue = RsRow["CustomersQCCallTime"];
            this.QualityVorlagen.CustomersQCAgainDate.DbValue = RsRow["CustomersQCAgainDate"];
            this.QualityVorlagen.CustomersQCAgainTime.DbValue = RsRow["CustomersQCAgainTime"];
            this.QualityVorlagen.CustomersQCRemarks.DbValue = RsRow["CustomersQCRemarks"];
            // The two voice file columns go to the upload handlers' DbValue, which RenderRow reads
            // to show and link the stored file names.
            this.QualityVorlagen.CustomersVoiceFile.Upload.DbValue = RsRow["CustomersVoiceFile"];
            this.QualityVorlagen.CustomersVoiceFile2.Upload.DbValue = RsRow["CustomersVoiceFile2"];
            this.QualityVorlagen.CustomersBookDate.DbValue = RsRow["CustomersBookDate"];
            this.QualityVorlagen.CustomersGender.DbValue = RsRow["CustomersGender"];
            this.QualityVorlagen.CustomersTitle.DbValue = RsRow["CustomersTitle"];
            this.QualityVorlagen.CustomersFirstname.DbValue = RsRow["CustomersFirstname"];
            this.QualityVorlagen.CustomersLastname.DbValue = RsRow["CustomersLastname"];
            this.QualityVorlagen.CustomersStreet.DbValue = RsRow["CustomersStreet"];
            this.QualityVorlagen.CustomersZipCode.DbValue = RsRow["CustomersZipCode"];
            this.QualityVorlagen.CustomersState.DbValue = RsRow["CustomersState"];
            this.QualityVorlagen.CustomersBirthDate.DbValue = RsRow["CustomersBirthDate"];
            this.QualityVorlagen.CustomersEmail.DbValue = RsRow["CustomersEmail"];
            this.QualityVorlagen.CustomersLotto.DbValue = RsRow["CustomersLotto"];
            this.QualityVorlagen.CustomersPass.DbValue = RsRow["CustomersPass"];
            this.QualityVorlagen.CustomersBankName.DbValue = RsRow["CustomersBankName"];
            this.QualityVorlagen.CustomersBankCode.DbValue = RsRow["CustomersBankCode"];
            this.QualityVorlagen.CustomersAccountNumber.DbValue = RsRow["CustomersAccountNumber"];
            this.QualityVorlagen.CustomersAccountOwner.DbValue = RsRow["CustomersAccountOwner"];
            this.QualityVorlagen.CustomersPayAmount.DbValue = RsRow["CustomersPayAmount"];
            this.QualityVorlagen.CustomersPayMonthPeriod.DbValue = RsRow["CustomersPayMonthPeriod"];
            this.QualityVorlagen.CustomersIDNumber.DbValue = RsRow["CustomersIDNumber"];
            this.QualityVorlagen.CustomersIDCity.DbValue = RsRow["CustomersIDCity"];
            this.QualityVorlagen.CustomersIDDate.DbValue = RsRow["CustomersIDDate"];
            // The dog flag is normalized to the text "1" or "0", which is what RenderRow compares
            // against when choosing "+" or "-".
            this.QualityVorlagen.CustomersHasDog.DbValue = ew_ConvertToBool(RsRow["CustomersHasDog"]) ? "1" : "0";
            this.QualityVorlagen.CustomersDogsName.DbValue = RsRow["CustomersDogsName"];
            this.QualityVorlagen.CustomersOpenDateTime.DbValue = RsRow["CustomersOpenDateTime"];
            this.QualityVorlagen.CustomersOpenedBy.DbValue = RsRow["CustomersOpenedBy"];
            this.QualityVorlagen.CustomersModifiedDateTime.DbValue = RsRow["CustomersModifiedDateTime"];
            this.QualityVorlagen.CustomersModifiedBy.DbValue = RsRow["CustomersModifiedBy"];
            this.QualityVorlagen.CustomersLastIP.DbValue = RsRow["CustomersLastIP"];
            this.QualityVorlagen.CustomersCCAdmin.DbValue = RsRow["CustomersCCAdmin"];
        }
        #endregion
        // Render row values based on field settings

        // 
        //  Render row values based on field settings
        // 
        #region "Render row values Method"
        public void RenderRow() {

            // Call Row_Rendering event
            this.QualityVorlagen.Row_Rendering();

            // Common render codes for all row types
            // CustomersID

            this.QualityVorlagen.CustomersID.CellCssStyle = "";
            // Before any values are filled in, each field's cell style, class and attribute
            // collections are reset, so nothing from an earlier render of the same field object
            // carries over.
            this.QualityVorlagen.CustomersID.CellCssClass = "";
            this.QualityVorlagen.CustomersID.CellAttrs.Clear();
            this.QualityVorlagen.CustomersID.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersID.EditAttrs.Clear();

            // CustomersCallType
            this.QualityVorlagen.CustomersCallType.CellCssStyle = "";
            this.QualityVorlagen.CustomersCallType.CellCssClass = "";
            this.QualityVorlagen.CustomersCallType.CellAttrs.Clear();
            this.QualityVorlagen.CustomersCallType.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersCallType.EditAttrs.Clear();

            // CustomersPhoneNumber
            this.QualityVorlagen.CustomersPhoneNumber.CellCssStyle = "";
            this.QualityVorlagen.CustomersPhoneNumber.CellCssClass = "";
            this.QualityVorlagen.CustomersPhoneNumber.CellAttrs.Clear();
            this.QualityVorlagen.CustomersPhoneNumber.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersPhoneNumber.EditAttrs.Clear();

            // CustomersCallcenter
            this.QualityVorlagen.CustomersCallcenter.CellCssStyle = "";
            this.QualityVorlagen.CustomersCallcenter.CellCssClass = "";
            this.QualityVorlagen.CustomersCallcenter.CellAttrs.Clear();
            this.QualityVorlagen.CustomersCallcenter.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersCallcenter.EditAttrs.Clear();

            // CustomersProduct
            this.QualityVorlagen.CustomersProduct.CellCssStyle = "";
            this.QualityVorlagen.CustomersProduct.CellCssClass = "";
            this.QualityVorlagen.CustomersProduct.CellAttrs.Clear();
            this.QualityVorlagen.CustomersProduct.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersProduct.EditAttrs.Clear();

            // CustomersCampaign
            this.QualityVorlagen.CustomersCampaign.CellCssStyle = "";
            this.QualityVorlagen.CustomersCampaign.CellCssClass = "";
            this.QualityVorlagen.CustomersCampaign.CellAttrs.Clear();
            this.QualityVorlagen.CustomersCampaign.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersCampaign.EditAttrs.Clear();

            // CustomersAGResult
            this.QualityVorlagen.CustomersAGResult.CellCssStyle = "";
            this.QualityVorlagen.CustomersAGResult.CellCssClass = "";
            this.QualityVorlagen.CustomersAGResult.CellAttrs.Clear();
            this.QualityVorlagen.CustomersAGResult.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersAGResult.EditAttrs.Clear();

            // CustomersAGAgent
            this.QualityVorlagen.CustomersAGAgent.CellCssStyle = "";
            this.QualityVorlagen.CustomersAGAgent.CellCssClass = "";
            this.QualityVorlagen.CustomersAGAgent.CellAttrs.Clear();
            this.QualityVorlagen.CustomersAGAgent.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersAGAgent.EditAttrs.Clear();

            // CustomersAGCallDate
            this.QualityVorlagen.CustomersAGCallDate.CellCssStyle = "";
            this.QualityVorlagen.CustomersAGCallDate.CellCssClass = "";
            this.QualityVorlagen.CustomersAGCallDate.CellAttrs.Clear();
            this.QualityVorlagen.CustomersAGCallDate.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersAGCallDate.EditAttrs.Clear();

            // CustomersAGCallTime
            this.QualityVorlagen.CustomersAGCallTime.CellCssStyle = "";
            this.QualityVorlagen.CustomersAGCallTime.CellCssClass = "";
            this.QualityVorlagen.CustomersAGCallTime.CellAttrs.Clear();
            this.QualityVorlagen.CustomersAGCallTime.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersAGCallTime.EditAttrs.Clear();

            // CustomersAGRemarks
            this.QualityVorlagen.CustomersAGRemarks.CellCssStyle = "";
            this.QualityVorlagen.CustomersAGRemarks.CellCssClass = "";
            this.QualityVorlagen.CustomersAGRemarks.CellAttrs.Clear();
            this.QualityVorlagen.CustomersAGRemarks.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersAGRemarks.EditAttrs.Clear();

            // CustomersQCResult
            this.QualityVorlagen.CustomersQCResult.CellCssStyle = "";
            this.QualityVorlagen.CustomersQCResult.CellCssClass = "";
            this.QualityVorlagen.CustomersQCResult.CellAttrs.Clear();
            this.QualityVorlagen.CustomersQCResult.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersQCResult.EditAttrs.Clear();

            // CustomersQCAgent
            this.QualityVorlagen.CustomersQCAgent.CellCssStyle = "";
            this.QualityVorlagen.CustomersQCAgent.CellCssClass = "";
            this.QualityVorlagen.CustomersQCAgent.CellAttrs.Clear();
            this.QualityVorlagen.CustomersQCAgent.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersQCAgent.EditAttrs.Clear();

            // CustomersQCCallDate
            this.QualityVorlagen.CustomersQCCallDate.CellCssStyle = "";
            this.QualityVorlagen.CustomersQCCallDate.CellCssClass = "";
            this.QualityVorlagen.CustomersQCCallDate.CellAttrs.Clear();
            this.QualityVorlagen.CustomersQCCallDate.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersQCCallDate.EditAttrs.Clear();

            // CustomersQCCallTime
            this.QualityVorlagen.CustomersQCCallTime.CellCssStyle = "";
            this.QualityVorlagen.CustomersQCCallTime.CellCssClass = "";
            this.QualityVorlagen.CustomersQCCallTime.CellAttrs.Clear();
            this.QualityVorlagen.CustomersQCCallTime.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersQCCallTime.EditAttrs.Clear();

            // CustomersQCAgainDate
            this.QualityVorlagen.CustomersQCAgainDate.CellCssStyle = "";
            this.QualityVorlagen.CustomersQCAgainDate.CellCssClass = "";
            this.QualityVorlagen.CustomersQCAgainDate.CellAttrs.Clear();
            this.QualityVorlagen.CustomersQCAgainDate.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersQCAgainDate.EditAttrs.Clear();

            // CustomersQCAgainTime
            this.QualityVorlagen.CustomersQCAgainTime.CellCssStyle = "";
            this.QualityVorlagen.CustomersQCAgainTime.CellCssClass = "";
            this.QualityVorlagen.CustomersQCAgainTime.CellAttrs.Clear();
            this.QualityVorlagen.CustomersQCAgainTime.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersQCAgainTime.EditAttrs.Clear();

            // CustomersQCRemarks
            this.QualityVorlagen.CustomersQCRemarks.CellCssStyle = "";
            this.QualityVorlagen.CustomersQCRemarks.CellCssClass = "";
            this.QualityVorlagen.CustomersQCRemarks.CellAttrs.Clear();
            this.QualityVorlagen.CustomersQCRemarks.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersQCRemarks.EditAttrs.Clear();

            // CustomersVoiceFile
            this.QualityVorlagen.CustomersVoiceFile.CellCssStyle = "";
            // The voice file fields get the same reset, although their values come from the upload
            // handlers rather than from CurrentValue.
            this.QualityVorlagen.CustomersVoiceFile.CellCssClass = "";
            this.QualityVorlagen.CustomersVoiceFile.CellAttrs.Clear();
            this.QualityVorlagen.CustomersVoiceFile.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersVoiceFile.EditAttrs.Clear();

            // CustomersVoiceFile2
            this.QualityVorlagen.CustomersVoiceFile2.CellCssStyle = "";
            this.QualityVorlagen.CustomersVoiceFile2.CellCssClass = "";
            this.QualityVorlagen.CustomersVoiceFile2.CellAttrs.Clear();
            this.QualityVorlagen.CustomersVoiceFile2.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersVoiceFile2.EditAttrs.Clear();

            // CustomersBookDate
            this.QualityVorlagen.CustomersBookDate.CellCssStyle = "";
            this.QualityVorlagen.CustomersBookDate.CellCssClass = "";
            this.QualityVorlagen.CustomersBookDate.CellAttrs.Clear();
            this.QualityVorlagen.CustomersBookDate.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersBookDate.EditAttrs.Clear();

            // CustomersGender
            this.QualityVorlagen.CustomersGender.CellCssStyle = "";
            this.QualityVorlagen.CustomersGender.CellCssClass = "";
            this.QualityVorlagen.CustomersGender.CellAttrs.Clear();
            this.QualityVorlagen.CustomersGender.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersGender.EditAttrs.Clear();

            // CustomersTitle
            this.QualityVorlagen.CustomersTitle.CellCssStyle = "";
            this.QualityVorlagen.CustomersTitle.CellCssClass = "";
            this.QualityVorlagen.CustomersTitle.CellAttrs.Clear();
            this.QualityVorlagen.CustomersTitle.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersTitle.EditAttrs.Clear();

            // CustomersFirstname
            this.QualityVorlagen.CustomersFirstname.CellCssStyle = "";
            this.QualityVorlagen.CustomersFirstname.CellCssClass = "";
            this.QualityVorlagen.CustomersFirstname.CellAttrs.Clear();
            this.QualityVorlagen.CustomersFirstname.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersFirstname.EditAttrs.Clear();

            // CustomersLastname
            this.QualityVorlagen.CustomersLastname.CellCssStyle = "";
            this.QualityVorlagen.CustomersLastname.CellCssClass = "";
            this.QualityVorlagen.CustomersLastname.CellAttrs.Clear();
            this.QualityVorlagen.CustomersLastname.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersLastname.EditAttrs.Clear();

            // CustomersStreet
            this.QualityVorlagen.CustomersStreet.CellCssStyle = "";
            this.QualityVorlagen.CustomersStreet.CellCssClass = "";
            this.QualityVorlagen.CustomersStreet.CellAttrs.Clear();
            this.QualityVorlagen.CustomersStreet.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersStreet.EditAttrs.Clear();

            // CustomersZipCode
            this.QualityVorlagen.CustomersZipCode.CellCssStyle = "";
            this.QualityVorlagen.CustomersZipCode.CellCssClass = "";
            this.QualityVorlagen.CustomersZipCode.CellAttrs.Clear();
            this.QualityVorlagen.CustomersZipCode.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersZipCode.EditAttrs.Clear();

            // CustomersState
            this.QualityVorlagen.CustomersState.CellCssStyle = "";
            this.QualityVorlagen.CustomersState.CellCssClass = "";
            this.QualityVorlagen.CustomersState.CellAttrs.Clear();
            this.QualityVorlagen.CustomersState.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersState.EditAttrs.Clear();

            // CustomersBirthDate
            this.QualityVorlagen.CustomersBirthDate.CellCssStyle = "";
            this.QualityVorlagen.CustomersBirthDate.CellCssClass = "";
            this.QualityVorlagen.CustomersBirthDate.CellAttrs.Clear();
            this.QualityVorlagen.CustomersBirthDate.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersBirthDate.EditAttrs.Clear();

            // CustomersEmail
            this.QualityVorlagen.CustomersEmail.CellCssStyle = "";
            this.QualityVorlagen.CustomersEmail.CellCssClass = "";
            this.QualityVorlagen.CustomersEmail.CellAttrs.Clear();
            this.QualityVorlagen.CustomersEmail.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersEmail.EditAttrs.Clear();

            // CustomersLotto
            this.QualityVorlagen.CustomersLotto.CellCssStyle = "";
            this.QualityVorlagen.CustomersLotto.CellCssClass = "";
            this.QualityVorlagen.CustomersLotto.CellAttrs.Clear();
            this.QualityVorlagen.CustomersLotto.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersLotto.EditAttrs.Clear();

            // CustomersPass
            this.QualityVorlagen.CustomersPass.CellCssStyle = "";
            this.QualityVorlagen.CustomersPass.CellCssClass = "";
            this.QualityVorlagen.CustomersPass.CellAttrs.Clear();
            this.QualityVorlagen.CustomersPass.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersPass.EditAttrs.Clear();

            // CustomersBankName
            this.QualityVorlagen.CustomersBankName.CellCssStyle = "";
            this.QualityVorlagen.CustomersBankName.CellCssClass = "";
            this.QualityVorlagen.CustomersBankName.CellAttrs.Clear();
            this.QualityVorlagen.CustomersBankName.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersBankName.EditAttrs.Clear();

            // CustomersBankCode
            this.QualityVorlagen.CustomersBankCode.CellCssStyle = "";
            this.QualityVorlagen.CustomersBankCode.CellCssClass = "";
            this.QualityVorlagen.CustomersBankCode.CellAttrs.Clear();
            this.QualityVorlagen.CustomersBankCode.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersBankCode.EditAttrs.Clear();

            // CustomersAccountNumber
            this.QualityVorlagen.CustomersAccountNumber.CellCssStyle = "";
            this.QualityVorlagen.CustomersAccountNumber.CellCssClass = "";
            this.QualityVorlagen.CustomersAccountNumber.CellAttrs.Clear();
            this.QualityVorlagen.CustomersAccountNumber.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersAccountNumber.EditAttrs.Clear();

            // CustomersAccountOwner
            this.QualityVorlagen.CustomersAccountOwner.CellCssStyle = "";
            this.QualityVorlagen.CustomersAccountOwner.CellCssClass = "";
            this.QualityVorlagen.CustomersAccountOwner.CellAttrs.Clear();
            this.QualityVorlagen.CustomersAccountOwner.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersAccountOwner.EditAttrs.Clear();

            // CustomersPayAmount
            this.QualityVorlagen.CustomersPayAmount.CellCssStyle = "";
            this.QualityVorlagen.CustomersPayAmount.CellCssClass = "";
            this.QualityVorlagen.CustomersPayAmount.CellAttrs.Clear();
            this.QualityVorlagen.CustomersPayAmount.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersPayAmount.EditAttrs.Clear();

            // CustomersPayMonthPeriod
            this.QualityVorlagen.CustomersPayMonthPeriod.CellCssStyle = "";
            this.QualityVorlagen.CustomersPayMonthPeriod.CellCssClass = "";
            this.QualityVorlagen.CustomersPayMonthPeriod.CellAttrs.Clear();
            this.QualityVorlagen.CustomersPayMonthPeriod.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersPayMonthPeriod.EditAttrs.Clear();

            // CustomersIDNumber
            this.QualityVorlagen.CustomersIDNumber.CellCssStyle = "";
            this.QualityVorlagen.CustomersIDNumber.CellCssClass = "";
            this.QualityVorlagen.CustomersIDNumber.CellAttrs.Clear();
            this.QualityVorlagen.CustomersIDNumber.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersIDNumber.EditAttrs.Clear();

            // CustomersIDCity
            this.QualityVorlagen.CustomersIDCity.CellCssStyle = "";
            this.QualityVorlagen.CustomersIDCity.CellCssClass = "";
            this.QualityVorlagen.CustomersIDCity.CellAttrs.Clear();
            this.QualityVorlagen.CustomersIDCity.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersIDCity.EditAttrs.Clear();

            // CustomersIDDate
            this.QualityVorlagen.CustomersIDDate.CellCssStyle = "";
            this.QualityVorlagen.CustomersIDDate.CellCssClass = "";
            this.QualityVorlagen.CustomersIDDate.CellAttrs.Clear();
            this.QualityVorlagen.CustomersIDDate.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersIDDate.EditAttrs.Clear();

            // CustomersHasDog
            this.QualityVorlagen.CustomersHasDog.CellCssStyle = "";
            this.QualityVorlagen.CustomersHasDog.CellCssClass = "";
            this.QualityVorlagen.CustomersHasDog.CellAttrs.Clear();
            this.QualityVorlagen.CustomersHasDog.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersHasDog.EditAttrs.Clear();

            // CustomersDogsName
            this.QualityVorlagen.CustomersDogsName.CellCssStyle = "";
            this.QualityVorlagen.CustomersDogsName.CellCssClass = "";
            this.QualityVorlagen.CustomersDogsName.CellAttrs.Clear();
            this.QualityVorlagen.CustomersDogsName.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersDogsName.EditAttrs.Clear();

            // CustomersOpenDateTime
            this.QualityVorlagen.CustomersOpenDateTime.CellCssStyle = "";
            this.QualityVorlagen.CustomersOpenDateTime.CellCssClass = "";
            this.QualityVorlagen.CustomersOpenDateTime.CellAttrs.Clear();
            this.QualityVorlagen.CustomersOpenDateTime.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersOpenDateTime.EditAttrs.Clear();

            // CustomersOpenedBy
            this.QualityVorlagen.CustomersOpenedBy.CellCssStyle = "";
            this.QualityVorlagen.CustomersOpenedBy.CellCssClass = "";
            this.QualityVorlagen.CustomersOpenedBy.CellAttrs.Clear();
            this.QualityVorlagen.CustomersOpenedBy.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersOpenedBy.EditAttrs.Clear();

            // CustomersModifiedDateTime
            this.QualityVorlagen.CustomersModifiedDateTime.CellCssStyle = "";
            this.QualityVorlagen.CustomersModifiedDateTime.CellCssClass = "";
            this.QualityVorlagen.CustomersModifiedDateTime.CellAttrs.Clear();
            this.QualityVorlagen.CustomersModifiedDateTime.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersModifiedDateTime.EditAttrs.Clear();

            // CustomersModifiedBy
            this.QualityVorlagen.CustomersModifiedBy.CellCssStyle = "";
            this.QualityVorlagen.CustomersModifiedBy.CellCssClass = "";
            this.QualityVorlagen.CustomersModifiedBy.CellAttrs.Clear();
            this.QualityVorlagen.CustomersModifiedBy.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersModifiedBy.EditAttrs.Clear();

            // CustomersLastIP
            this.QualityVorlagen.CustomersLastIP.CellCssStyle = "";
            this.QualityVorlagen.CustomersLastIP.CellCssClass = "";
            this.QualityVorlagen.CustomersLastIP.CellAttrs.Clear();
            this.QualityVorlagen.CustomersLastIP.ViewAttrs.Clear();
            this.QualityVorlagen.CustomersLastIP.EditAttrs.Clear();

            // CustomersCCAdmin
            this.QualityVorlagen.CustomersCCAdmin.CellCssStyle = "";
            this.QualityVorlagen.CustomersCCAdmin.CellCssClass = "";
            this.QualityVorlagen.CustomersCCAdmin.CellAttrs.Clear();
            this.QualityVorlagen.CustomersCCAdmin.ViewAttrs.Clear();
            // Ends the reset. From here the branch depends on RowType, and Page_Main sets the edit
            // type before calling RenderRow, so the view branch that follows is skipped on this
            // page's path.
            this.QualityVorlagen.CustomersCCAdmin.EditAttrs.Clear();
            // 
            //  View  Row
            // 

            if (this.QualityVorlagen.RowType == EW_ROWTYPE_VIEW) {
                // CustomersID

                this.QualityVorlagen.CustomersID.ViewValue = this.QualityVorlagen.CustomersID.CurrentValue;
                // View values are the raw current values unless a lookup or format below replaces
                // them; style and class are cleared for each field.
                this.QualityVorlagen.CustomersID.CssStyle = "";
                this.QualityVorlagen.CustomersID.CssClass = "";
                this.QualityVorlagen.CustomersID.ViewCustomAttributes = "";

                // CustomersCallType
                if (ew_NotEmpty(this.QualityVorlagen.CustomersCallType.CurrentValue)) {
                    // Lookup pattern for single-valued references: the ID passes through
                    // NumericSqlValue, is wrapped into a WHERE clause and sorted. For a call type
                    // of 3 the query reads SELECT [CallTypesType] FROM [CallTypes] WHERE
                    // ([CallTypesID] = 3) ORDER BY [CallTypesID] Asc.
                    sFilterWrk = "[CallTypesID] = " + NumericSqlValue(this.QualityVorlagen.CustomersCallType.CurrentValue);
                    sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
                    sWhereWrk = "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "")
                            sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallTypesID] Asc";
                    // Only the first row is used, and the temporary reader is closed with
                    // Conn.CloseTempDataReader below.
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.QualityVorlagen.CustomersCallType.ViewValue = drWrk["CallTypesType"];
                    } else {
                        // When no row matches, the stored ID itself is shown, so a call type
                        // missing from the lookup table still displays something.
                        this.QualityVorlagen.CustomersCallType.ViewValue = this.QualityVorlagen.CustomersCallType.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    // DBNull for an empty value; Convert.ToString below turns it into "" before
                    // upper-casing.
                    this.QualityVorlagen.CustomersCallType.ViewValue = System.DBNull.Value;
                }
                // Upper-cases whatever was chosen, whether the looked-up name or the raw ID.
                this.QualityVorlagen.CustomersCallType.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersCallType.ViewValue).ToUpper();
                this.QualityVorlagen.CustomersCallType.CssStyle = "";
                this.QualityVorlagen.CustomersCallType.CssClass = "";
                this.QualityVorlagen.CustomersCallType.ViewCustomAttributes = "";

                // CustomersPhoneNumber
                this.QualityVorlagen.CustomersPhoneNumber.ViewValue = this.QualityVorlagen.CustomersPhoneNumber.CurrentValue;
                this.QualityVorlagen.CustomersPhoneNumber.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersPhoneNumber.ViewValue).Trim();
                this.QualityVorlagen.CustomersPhoneNumber.CssStyle = "";
                this.QualityVorlagen.CustomersPhoneNumber.CssClass = "";
                this.QualityVorlagen.CustomersPhoneNumber.ViewCustomAttributes = "";

                // CustomersCallcenter
                if (ew_NotEmpty(this.QualityVorlagen.CustomersCallcenter.CurrentValue)) {
                    // The callcenter lookup puts fixed conditions in front of the ID filter. For
                    // callcenter 7 the WHERE clause reads ([CallcentersID] > 1) AND
                    // ([CallcentersActive] = 1 AND [CallcentersParentID] > 0) AND ([CallcentersID]
                    // = 7).
                    sFilterWrk = "[CallcentersID] = " + NumericSqlValue(this.QualityVorlagen.CustomersCallcenter.CurrentValue);
                    sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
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
                    sSqlWrk += " ORDER BY [CallcentersName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.QualityVorlagen.CustomersCallcenter.ViewValue = drWrk["CallcentersName"];
                    } else {
                        // A callcenter excluded by those fixed conditions finds no row and is
                        // shown as its raw ID.
                        this.QualityVorlagen.CustomersCallcenter.ViewValue = this.QualityVorlagen.CustomersCallcenter.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    this.QualityVorlagen.CustomersCallcenter.ViewValue = System.DBNull.Value;
                }
                this.QualityVorlagen.CustomersCallcenter.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersCallcenter.ViewValue).ToUpper();
                this.QualityVorlagen.CustomersCallcenter.CssStyle = "";
                this.QualityVorlagen.CustomersCallcenter.CssClass = "";
                this.QualityVorlagen.CustomersCallcenter.ViewCustomAttributes = "";

                // CustomersProduct
                if (ew_NotEmpty(this.QualityVorlagen.CustomersProduct.CurrentValue)) {
                    // Products are stored as a comma-separated list of IDs; each one is trimmed,
                    // passed through NumericSqlValue and joined with OR, so "4, 9" gives
                    // [ProductsID] = 4 OR [ProductsID] = 9.
                    arwrk = Convert.ToString(this.QualityVorlagen.CustomersProduct.CurrentValue).Split(',');
                    sFilterWrk = "";
                    foreach (string wrkArVal in arwrk) {
                        if (sFilterWrk != "")
                            sFilterWrk += " OR ";
                        sFilterWrk += "[ProductsID] = " + NumericSqlValue(wrkArVal.Trim());
                    }
                    sSqlWrk = "SELECT [ProductsName], [ProductsPrice] FROM [Products]";
                    sWhereWrk = "";
                    if (sWhereWrk != "")
                        sWhereWrk += " AND ";
                    // Finds the record's callcenter in the comma-separated ProductsCallcenters
                    // column in all four positions: middle, end, start or sole entry. For
                    // callcenter 7, "3,7,9", "3,7", "7,9" and "7" match, while "17,9" does not,
                    // because each pattern needs a comma or the column edge next to the 7. Only
                    // active products qualify.
                    sWhereWrk += "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(this.QualityVorlagen.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(this.QualityVorlagen.CustomersCallcenter.CurrentValue) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(this.QualityVorlagen.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(this.QualityVorlagen.CustomersCallcenter.CurrentValue) + "') AND ([ProductsActive] = 1)";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "")
                            sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [ProductsName] Asc";
                    // GetRows returns the matching rows as a list, one OrderedDictionary per row,
                    // which the loop below reads by column name.
                    RsWrk = Conn.GetRows(sSqlWrk);
                    this.QualityVorlagen.CustomersProduct.ViewValue = "";
                    // For each product, builds the name, the value separator and the price, with
                    // an option separator between products; two products give name1, separator,
                    // price1, option separator, name2, separator, price2.
                    for (int wrkId = 0; wrkId < RsWrk.Count; wrkId++) {
                        odwrk = (OrderedDictionary)RsWrk[wrkId];
                        this.QualityVorlagen.CustomersProduct.ViewValue += "" + odwrk["ProductsName"];
                        this.QualityVorlagen.CustomersProduct.ViewValue += ew_ValueSeparator(wrkId) + odwrk["ProductsPrice"];
                        // The last-index check keeps a trailing option separator off the display.
                        if (wrkId < RsWrk.Count - 1)
                            this.QualityVorlagen.CustomersProduct.ViewValue += ew_ViewOptionSeparator(wrkId);
                    }
                } else {
                    this.QualityVorlagen.CustomersProduct.ViewValue = System.DBNull.Value;
                }
                // Upper-cases the whole assembled text, names and prices alike.
                this.QualityVorlagen.CustomersProduct.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersProduct.ViewValue).ToUpper();
                this.QualityVorlagen.CustomersProduct.CssStyle = "";
                this.QualityVorlagen.CustomersProduct.CssClass = "";
                this.QualityVorlagen.CustomersProduct.ViewCustomAttributes = "";

                // CustomersCampaign
                if (ew_NotEmpty(this.QualityVorlagen.CustomersCampaign.CurrentValue)) {
                    // Campaign lookup by ID with no extra conditions, sorted by name.
                    sFilterWrk = "[CampaignsID] = " + NumericSqlValue(this.QualityVorlagen.CustomersCampaign.CurrentValue);
                    sSqlWrk = "SELECT [CampaignsName] FROM [Campaigns]";
                    sWhereWrk = "";
                    if (sWhereWrk != "")
                        sWhereWrk += " AND ";
                    // Appending an empty string leaves sWhereWrk empty, so only the ID filter ends
                    // up in the WHERE clause.
                    sWhereWrk += "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "")
                            sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CampaignsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.QualityVorlagen.CustomersCampaign.ViewValue = drWrk["CampaignsName"];
                    } else {
                        this.QualityVorlagen.CustomersCampaign.ViewValue = this.QualityVorlagen.CustomersCampaign.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    this.QualityVorlagen.CustomersCampaign.ViewValue = System.DBNull.Value;
                }
                // Campaign names are trimmed rather than upper-cased, unlike the call type and
                // callcenter names.
                this.QualityVorlagen.CustomersCampaign.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersCampaign.ViewValue).Trim();
                this.QualityVorlagen.CustomersCampaign.CssStyle = "";
                this.QualityVorlagen.CustomersCampaign.CssClass = "";
                this.QualityVorlagen.CustomersCampaign.ViewCustomAttributes = "";

                // CustomersAGResult
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersAGResult.CurrentValue)) {
                    // Result codes 1 to 5 each map to an image tag chosen by file name; other
                    // codes show the raw value, and DBNull stays DBNull. The view value here is an
                    // HTML img tag, not plain text.
                    switch (Convert.ToString(this.QualityVorlagen.CustomersAGResult.CurrentValue)) {
                    case "1":
                        this.QualityVorlagen.CustomersAGResult.ViewValue = "<img src=\"images/AG-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-OK\">";
                        // For code 1 the QC result can replace the icon: QC result "1" selects the
                        // AGQC-OK image and "3" the AGQC-ST image, while other QC results keep the
                        // AG-OK image.
                        if (ew_SameStr(this.QualityVorlagen.CustomersQCResult.CurrentValue, "1"))
                            this.QualityVorlagen.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
                        // QC-OK

                        if (ew_SameStr(this.QualityVorlagen.CustomersQCResult.CurrentValue, "3"))
                            this.QualityVorlagen.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
                        // QC-ST

                        break;
                    case "2":
                        this.QualityVorlagen.CustomersAGResult.ViewValue = "<img src=\"images/AG-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-NE\">";
                        break;
                    case "3":
                        this.QualityVorlagen.CustomersAGResult.ViewValue = "<img src=\"images/AG-KI.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-KI\">";
                        break;
                    case "4":
                        this.QualityVorlagen.CustomersAGResult.ViewValue = "<img src=\"images/AG-FN.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-FN\">";
                        break;
                    case "5":
                        this.QualityVorlagen.CustomersAGResult.ViewValue = "<img src=\"images/AG-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-WV\">";
                        break;
                    default:
                        // An unknown code is shown as its stored value instead of an image.
                        this.QualityVorlagen.CustomersAGResult.ViewValue = this.QualityVorlagen.CustomersAGResult.CurrentValue;
                        break;
                    }
                } else {
                    this.QualityVorlagen.CustomersAGResult.ViewValue = System.DBNull.Value;
                }
                // Bold, centred styling applies to the result cell whatever code it holds.
                this.QualityVorlagen.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
                this.QualityVorlagen.CustomersAGResult.CssClass = "";
                this.QualityVorlagen.CustomersAGResult.ViewCustomAttributes = "";

                // CustomersAGAgent
                if (ew_NotEmpty(this.QualityVorlagen.CustomersAGAgent.CurrentValue)) {
                    // The agent lookup is limited to admins with level 5 or 1; an agent with
                    // another level finds no row and is shown as the raw ID.
                    sFilterWrk = "[AdminsID] = " + NumericSqlValue(this.QualityVorlagen.CustomersAGAgent.CurrentValue);
                    sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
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
                    sSqlWrk += " ORDER BY [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.QualityVorlagen.CustomersAGAgent.ViewValue = drWrk["AdminsName"];
                        // The display joins name and nickname with the value separator for index
                        // 0.
                        this.QualityVorlagen.CustomersAGAgent.ViewValue += ew_ValueSeparator(0) + drWrk["AdminsNickname"];
                    } else {
                        this.QualityVorlagen.CustomersAGAgent.ViewValue = this.QualityVorlagen.CustomersAGAgent.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    this.QualityVorlagen.CustomersAGAgent.ViewValue = System.DBNull.Value;
                }
                this.QualityVorlagen.CustomersAGAgent.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersAGAgent.ViewValue).ToUpper();
                this.QualityVorlagen.CustomersAGAgent.CssStyle = "";
                this.QualityVorlagen.CustomersAGAgent.CssClass = "";
                this.QualityVorlagen.CustomersAGAgent.ViewCustomAttributes = "";

                // CustomersAGCallDate
                this.QualityVorlagen.CustomersAGCallDate.ViewValue = this.QualityVorlagen.CustomersAGCallDate.CurrentValue;
                // Dates go through ew_FormatDateTime with format code 7, the same code EditRow
                // passes to ew_UnFormatDateTime when turning posted dates back into stored values.
                this.QualityVorlagen.CustomersAGCallDate.ViewValue = ew_FormatDateTime(this.QualityVorlagen.CustomersAGCallDate.ViewValue, 7);
                this.QualityVorlagen.CustomersAGCallDate.CssStyle = "";
                this.QualityVorlagen.CustomersAGCallDate.CssClass = "";
                this.QualityVorlagen.CustomersAGCallDate.ViewCustomAttributes = "";

                // CustomersAGCallTime
                this.QualityVorlagen.CustomersAGCallTime.ViewValue = this.QualityVorlagen.CustomersAGCallTime.CurrentValue;
                // Times use ew_FormatTime with code 3, matching the ew_UnFormatTime call in
                // EditRow.
                this.QualityVorlagen.CustomersAGCallTime.ViewValue = ew_FormatTime(this.QualityVorlagen.CustomersAGCallTime.ViewValue, 3);
                this.QualityVorlagen.CustomersAGCallTime.CssStyle = "";
                this.QualityVorlagen.CustomersAGCallTime.CssClass = "";
                this.QualityVorlagen.CustomersAGCallTime.ViewCustomAttributes = "";

                // CustomersAGRemarks
                this.QualityVorlagen.CustomersAGRemarks.ViewValue = this.QualityVorlagen.CustomersAGRemarks.CurrentValue;
                this.QualityVorlagen.CustomersAGRemarks.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersAGRemarks.ViewValue).Trim();
                this.QualityVorlagen.CustomersAGRemarks.CssStyle = "";
                this.QualityVorlagen.CustomersAGRemarks.CssClass = "";
                this.QualityVorlagen.CustomersAGRemarks.ViewCustomAttributes = "";

                // CustomersQCResult
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersQCResult.CurrentValue)) {
                    // QC result codes 1 to 5 map to image tags; unknown codes show a non-breaking
                    // space instead of the raw value, unlike the AG result.
                    switch (Convert.ToString(this.QualityVorlagen.CustomersQCResult.CurrentValue)) {
                    case "1":
                        this.QualityVorlagen.CustomersQCResult.ViewValue = "<img src=\"images/QC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
                        break;
                    case "2":
                        this.QualityVorlagen.CustomersQCResult.ViewValue = "<img src=\"images/QC-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-NE\">";
                        break;
                    case "3":
                        this.QualityVorlagen.CustomersQCResult.ViewValue = "<img src=\"images/QC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
                        break;
                    case "4":
                        this.QualityVorlagen.CustomersQCResult.ViewValue = "<img src=\"images/QC-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-WV\">";
                        break;
                    case "5":
                        this.QualityVorlagen.CustomersQCResult.ViewValue = "<img src=\"images/QC-EV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-EV\">";
                        break;
                    default:
                        this.QualityVorlagen.CustomersQCResult.ViewValue = "&nbsp;";
                        break;
                    }
                } else {
                    this.QualityVorlagen.CustomersQCResult.ViewValue = System.DBNull.Value;
                }
                this.QualityVorlagen.CustomersQCResult.CssStyle = "font-weight:bold;text-align:center;";
                this.QualityVorlagen.CustomersQCResult.CssClass = "";
                this.QualityVorlagen.CustomersQCResult.ViewCustomAttributes = "";

                // CustomersQCAgent
                if (ew_NotEmpty(this.QualityVorlagen.CustomersQCAgent.CurrentValue)) {
                    // The QC agent lookup needs level 8 or 3 and an active admin, so an inactive
                    // agent is shown as the raw ID.
                    sFilterWrk = "[AdminsID] = " + NumericSqlValue(this.QualityVorlagen.CustomersQCAgent.CurrentValue);
                    sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "")
                        sWhereWrk += " AND ";
                    sWhereWrk += "(([AdminsLevel] = 8 OR [AdminsLevel] = 3) AND [AdminsActive] = 1)";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "")
                            sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.QualityVorlagen.CustomersQCAgent.ViewValue = drWrk["AdminsName"];
                        this.QualityVorlagen.CustomersQCAgent.ViewValue += ew_ValueSeparator(0) + drWrk["AdminsNickname"];
                    } else {
                        this.QualityVorlagen.CustomersQCAgent.ViewValue = this.QualityVorlagen.CustomersQCAgent.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    this.QualityVorlagen.CustomersQCAgent.ViewValue = System.DBNull.Value;
                }
                this.QualityVorlagen.CustomersQCAgent.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersQCAgent.ViewValue).ToUpper();
                this.QualityVorlagen.CustomersQCAgent.CssStyle = "";
                this.QualityVorlagen.CustomersQCAgent.CssClass = "";
                this.QualityVorlagen.CustomersQCAgent.ViewCustomAttributes = "";

                // CustomersQCCallDate
                this.QualityVorlagen.CustomersQCCallDate.ViewValue = this.QualityVorlagen.CustomersQCCallDate.CurrentValue;
                this.QualityVorlagen.CustomersQCCallDate.ViewValue = ew_FormatDateTime(this.QualityVorlagen.CustomersQCCallDate.ViewValue, 7);
                this.QualityVorlagen.CustomersQCCallDate.CssStyle = "";
                this.QualityVorlagen.CustomersQCCallDate.CssClass = "";
                this.QualityVorlagen.CustomersQCCallDate.ViewCustomAttributes = "";

                // CustomersQCCallTime
                this.QualityVorlagen.CustomersQCCallTime.ViewValue = this.QualityVorlagen.CustomersQCCallTime.CurrentValue;
                this.QualityVorlagen.CustomersQCCallTime.ViewValue = ew_FormatTime(this.QualityVorlagen.CustomersQCCallTime.ViewValue, 3);
                this.QualityVorlagen.CustomersQCCallTime.CssStyle = "";
                this.QualityVorlagen.CustomersQCCallTime.CssClass = "";
                this.QualityVorlagen.CustomersQCCallTime.ViewCustomAttributes = "";

                // CustomersQCAgainDate
                this.QualityVorlagen.CustomersQCAgainDate.ViewValue = this.QualityVorlagen.CustomersQCAgainDate.CurrentValue;
                this.QualityVorlagen.CustomersQCAgainDate.ViewValue = ew_FormatDateTime(this.QualityVorlagen.CustomersQCAgainDate.ViewValue, 7);
                this.QualityVorlagen.CustomersQCAgainDate.CssStyle = "";
                this.QualityVorlagen.CustomersQCAgainDate.CssClass = "";
                this.QualityVorlagen.CustomersQCAgainDate.ViewCustomAttributes = "";

                // CustomersQCAgainTime
                this.QualityVorlagen.CustomersQCAgainTime.ViewValue = this.QualityVorlagen.CustomersQCAgainTime.CurrentValue;
                this.QualityVorlagen.CustomersQCAgainTime.ViewValue = ew_FormatTime(this.QualityVorlagen.CustomersQCAgainTime.ViewValue, 3);
                this.QualityVorlagen.CustomersQCAgainTime.CssStyle = "";
                // Both sides go through Convert.ToInt32, so the stored follow-up date and
                // ew_CurrentDate must both be integer-convertible; a follow-up date not after
                // today turns the date red and bold.
                if (Convert.ToInt32(this.QualityVorlagen.CustomersQCAgainDate.CurrentValue) <= Convert.ToInt32(ew_CurrentDate())) {
                    this.QualityVorlagen.CustomersQCAgainDate.CssStyle = "color: #cc0000;font-weight: Bold;";
                    // Date is red

                    if (Convert.ToInt32(this.QualityVorlagen.CustomersQCAgainTime.CurrentValue) <= Convert.ToInt32(ew_CurrentTime())) {
                        // Tested only inside the date check, so the time turns blue only when the
                        // date is also due and the time is not after now.
                        this.QualityVorlagen.CustomersQCAgainTime.CssStyle = "color: #0000cc;font-weight: Bold;";
                    }
                }
                // Time is blue
                this.QualityVorlagen.CustomersQCAgainTime.CssClass = "";
                // The time's CssStyle was reset just before the check, so a time that is not yet
                // due keeps no styling.
                this.QualityVorlagen.CustomersQCAgainTime.ViewCustomAttributes = "";

                // CustomersQCRemarks
                this.QualityVorlagen.CustomersQCRemarks.ViewValue = this.QualityVorlagen.CustomersQCRemarks.CurrentValue;
                this.QualityVorlagen.CustomersQCRemarks.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersQCRemarks.ViewValue).Trim();
                this.QualityVorlagen.CustomersQCRemarks.CssStyle = "";
                this.QualityVorlagen.CustomersQCRemarks.CssClass = "";
                this.QualityVorlagen.CustomersQCRemarks.ViewCustomAttributes = "";

                // CustomersVoiceFile
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile.Upload.DbValue)) {
                    // Shows the stored file name from the upload handler's DbValue, lower-cased
                    // below, or "" when none is stored.
                    this.QualityVorlagen.CustomersVoiceFile.ViewValue = this.QualityVorlagen.CustomersVoiceFile.Upload.DbValue;
                } else {
                    this.QualityVorlagen.CustomersVoiceFile.ViewValue = "";
                }
                // Lower-casing applies to the displayed name only; the link below is built from
                // this displayed value.
                this.QualityVorlagen.CustomersVoiceFile.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersVoiceFile.ViewValue).ToLower();
                this.QualityVorlagen.CustomersVoiceFile.CssStyle = "";
                this.QualityVorlagen.CustomersVoiceFile.CssClass = "";
                this.QualityVorlagen.CustomersVoiceFile.ViewCustomAttributes = "";

                // CustomersVoiceFile2
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile2.Upload.DbValue)) {
                    this.QualityVorlagen.CustomersVoiceFile2.ViewValue = this.QualityVorlagen.CustomersVoiceFile2.Upload.DbValue;
                } else {
                    this.QualityVorlagen.CustomersVoiceFile2.ViewValue = "";
                }
                this.QualityVorlagen.CustomersVoiceFile2.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersVoiceFile2.ViewValue).ToLower();
                this.QualityVorlagen.CustomersVoiceFile2.CssStyle = "";
                this.QualityVorlagen.CustomersVoiceFile2.CssClass = "";
                this.QualityVorlagen.CustomersVoiceFile2.ViewCustomAttributes = "";

                // CustomersBookDate
                this.QualityVorlagen.CustomersBookDate.ViewValue = this.QualityVorlagen.CustomersBookDate.CurrentValue;
                this.QualityVorlagen.CustomersBookDate.ViewValue = ew_FormatDateTime(this.QualityVorlagen.CustomersBookDate.ViewValue, 7);
                this.QualityVorlagen.CustomersBookDate.CssStyle = "";
                this.QualityVorlagen.CustomersBookDate.CssClass = "";
                this.QualityVorlagen.CustomersBookDate.ViewCustomAttributes = "";

                // CustomersGender
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersGender.CurrentValue)) {
                    // Gender codes 1, 2 and 3 display as Herr, Frau and Firma; other codes show
                    // the raw value.
                    switch (Convert.ToString(this.QualityVorlagen.CustomersGender.CurrentValue)) {
                    case "1":
                        this.QualityVorlagen.CustomersGender.ViewValue = "Herr";
                        break;
                    case "2":
                        this.QualityVorlagen.CustomersGender.ViewValue = "Frau";
                        break;
                    case "3":
                        this.QualityVorlagen.CustomersGender.ViewValue = "Firma";
                        break;
                    default:
                        this.QualityVorlagen.CustomersGender.ViewValue = this.QualityVorlagen.CustomersGender.CurrentValue;
                        break;
                    }
                } else {
                    this.QualityVorlagen.CustomersGender.ViewValue = System.DBNull.Value;
                }
                this.QualityVorlagen.CustomersGender.CssStyle = "";
                this.QualityVorlagen.CustomersGender.CssClass = "";
                this.QualityVorlagen.CustomersGender.ViewCustomAttributes = "";

                // CustomersTitle
                this.QualityVorlagen.CustomersTitle.ViewValue = this.QualityVorlagen.CustomersTitle.CurrentValue;
                this.QualityVorlagen.CustomersTitle.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersTitle.ViewValue).Trim();
                this.QualityVorlagen.CustomersTitle.CssStyle = "";
                this.QualityVorlagen.CustomersTitle.CssClass = "";
                this.QualityVorlagen.CustomersTitle.ViewCustomAttributes = "";

                // CustomersFirstname
                this.QualityVorlagen.CustomersFirstname.ViewValue = this.QualityVorlagen.CustomersFirstname.CurrentValue;
                this.QualityVorlagen.CustomersFirstname.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersFirstname.ViewValue).ToUpper();
                this.QualityVorlagen.CustomersFirstname.CssStyle = "";
                this.QualityVorlagen.CustomersFirstname.CssClass = "";
                this.QualityVorlagen.CustomersFirstname.ViewCustomAttributes = "";

                // CustomersLastname
                this.QualityVorlagen.CustomersLastname.ViewValue = this.QualityVorlagen.CustomersLastname.CurrentValue;
                this.QualityVorlagen.CustomersLastname.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersLastname.ViewValue).ToUpper();
                this.QualityVorlagen.CustomersLastname.CssStyle = "";
                this.QualityVorlagen.CustomersLastname.CssClass = "";
                this.QualityVorlagen.CustomersLastname.ViewCustomAttributes = "";

                // CustomersStreet
                this.QualityVorlagen.CustomersStreet.ViewValue = this.QualityVorlagen.CustomersStreet.CurrentValue;
                this.QualityVorlagen.CustomersStreet.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersStreet.ViewValue).ToUpper();
                this.QualityVorlagen.CustomersStreet.CssStyle = "";
                this.QualityVorlagen.CustomersStreet.CssClass = "";
                this.QualityVorlagen.CustomersStreet.ViewCustomAttributes = "";

                // CustomersZipCode
                this.QualityVorlagen.CustomersZipCode.ViewValue = this.QualityVorlagen.CustomersZipCode.CurrentValue;
                this.QualityVorlagen.CustomersZipCode.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersZipCode.ViewValue).Trim();
                this.QualityVorlagen.CustomersZipCode.CssStyle = "";
                this.QualityVorlagen.CustomersZipCode.CssClass = "";
                this.QualityVorlagen.CustomersZipCode.ViewCustomAttributes = "";

                // CustomersState
                this.QualityVorlagen.CustomersState.ViewValue = this.QualityVorlagen.CustomersState.CurrentValue;
                this.QualityVorlagen.CustomersState.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersState.ViewValue).ToUpper();
                this.QualityVorlagen.CustomersState.CssStyle = "";
                this.QualityVorlagen.CustomersState.CssClass = "";
                this.QualityVorlagen.CustomersState.ViewCustomAttributes = "";

                // CustomersBirthDate
                this.QualityVorlagen.CustomersBirthDate.ViewValue = this.QualityVorlagen.CustomersBirthDate.CurrentValue;
                this.QualityVorlagen.CustomersBirthDate.ViewValue = ew_FormatDateTime(this.QualityVorlagen.CustomersBirthDate.ViewValue, 7);
                this.QualityVorlagen.CustomersBirthDate.CssStyle = "";
                this.QualityVorlagen.CustomersBirthDate.CssClass = "";
                this.QualityVorlagen.CustomersBirthDate.ViewCustomAttributes = "";

                // CustomersEmail
                this.QualityVorlagen.CustomersEmail.ViewValue = this.QualityVorlagen.CustomersEmail.CurrentValue;
                this.QualityVorlagen.CustomersEmail.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersEmail.ViewValue).ToLower();
                this.QualityVorlagen.CustomersEmail.CssStyle = "";
                this.QualityVorlagen.CustomersEmail.CssClass = "";
                this.QualityVorlagen.CustomersEmail.ViewCustomAttributes = "";

                // CustomersLotto
                this.QualityVorlagen.CustomersLotto.ViewValue = this.QualityVorlagen.CustomersLotto.CurrentValue;
                this.QualityVorlagen.CustomersLotto.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersLotto.ViewValue).Trim();
                this.QualityVorlagen.CustomersLotto.CssStyle = "";
                this.QualityVorlagen.CustomersLotto.CssClass = "";
                this.QualityVorlagen.CustomersLotto.ViewCustomAttributes = "";

                // CustomersPass
                this.QualityVorlagen.CustomersPass.ViewValue = this.QualityVorlagen.CustomersPass.CurrentValue;
                this.QualityVorlagen.CustomersPass.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersPass.ViewValue).Trim();
                this.QualityVorlagen.CustomersPass.CssStyle = "";
                this.QualityVorlagen.CustomersPass.CssClass = "";
                this.QualityVorlagen.CustomersPass.ViewCustomAttributes = "";

                // CustomersBankName
                this.QualityVorlagen.CustomersBankName.ViewValue = this.QualityVorlagen.CustomersBankName.CurrentValue;
                this.QualityVorlagen.CustomersBankName.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersBankName.ViewValue).ToUpper();
                this.QualityVorlagen.CustomersBankName.CssStyle = "";
                this.QualityVorlagen.CustomersBankName.CssClass = "";
                this.QualityVorlagen.CustomersBankName.ViewCustomAttributes = "";

                // CustomersBankCode
                this.QualityVorlagen.CustomersBankCode.ViewValue = this.QualityVorlagen.CustomersBankCode.CurrentValue;
                this.QualityVorlagen.CustomersBankCode.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersBankCode.ViewValue).Trim();
                this.QualityVorlagen.CustomersBankCode.CssStyle = "";
                this.QualityVorlagen.CustomersBankCode.CssClass = "";
                this.QualityVorlagen.CustomersBankCode.ViewCustomAttributes = "";

                // CustomersAccountNumber
                this.QualityVorlagen.CustomersAccountNumber.ViewValue = this.QualityVorlagen.CustomersAccountNumber.CurrentValue;
                this.QualityVorlagen.CustomersAccountNumber.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersAccountNumber.ViewValue).Trim();
                this.QualityVorlagen.CustomersAccountNumber.CssStyle = "";
                this.QualityVorlagen.CustomersAccountNumber.CssClass = "";
                this.QualityVorlagen.CustomersAccountNumber.ViewCustomAttributes = "";

                // CustomersAccountOwner
                this.QualityVorlagen.CustomersAccountOwner.ViewValue = this.QualityVorlagen.CustomersAccountOwner.CurrentValue;
                this.QualityVorlagen.CustomersAccountOwner.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersAccountOwner.ViewValue).ToUpper();
                this.QualityVorlagen.CustomersAccountOwner.CssStyle = "";
                this.QualityVorlagen.CustomersAccountOwner.CssClass = "";
                this.QualityVorlagen.CustomersAccountOwner.ViewCustomAttributes = "";

                // CustomersPayAmount
                this.QualityVorlagen.CustomersPayAmount.ViewValue = this.QualityVorlagen.CustomersPayAmount.CurrentValue;
                // The pay amount is shown with two decimal places and is right-aligned just below.
                this.QualityVorlagen.CustomersPayAmount.ViewValue = ew_FormatNumber(this.QualityVorlagen.CustomersPayAmount.ViewValue, 2, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault);
                this.QualityVorlagen.CustomersPayAmount.CssStyle = "text-align:right;";
                this.QualityVorlagen.CustomersPayAmount.CssClass = "";
                this.QualityVorlagen.CustomersPayAmount.ViewCustomAttributes = "";

                // CustomersPayMonthPeriod
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersPayMonthPeriod.CurrentValue)) {
                    // Month periods 1 to 12 display as the same number as text; any other value is
                    // shown as stored.
                    switch (Convert.ToString(this.QualityVorlagen.CustomersPayMonthPeriod.CurrentValue)) {
                    case "1":
                        this.QualityVorlagen.CustomersPayMonthPeriod.ViewValue = "1";
                        break;
                    case "2":
                        this.QualityVorlagen.CustomersPayMonthPeriod.ViewValue = "2";
                        break;
                    case "3":
                        this.QualityVorlagen.CustomersPayMonthPeriod.ViewValue = "3";
                        break;
                    case "4":
                        this.QualityVorlagen.CustomersPayMonthPeriod.ViewValue = "4";
                        break;
                    case "5":
                        this.QualityVorlagen.CustomersPayMonthPeriod.ViewValue = "5";
                        break;
                    case "6":
                        this.QualityVorlagen.CustomersPayMonthPeriod.ViewValue = "6";
                        break;
                    case "7":
                        this.QualityVorlagen.CustomersPayMonthPeriod.ViewValue = "7";
                        break;
                    case "8":
                        this.QualityVorlagen.CustomersPayMonthPeriod.ViewValue = "8";
                        break;
                    case "9":
                        this.QualityVorlagen.CustomersPayMonthPeriod.ViewValue = "9";
                        break;
                    case "10":
                        this.QualityVorlagen.CustomersPayMonthPeriod.ViewValue = "10";
                        break;
                    case "11":
                        this.QualityVorlagen.CustomersPayMonthPeriod.ViewValue = "11";
                        break;
                    case "12":
                        this.QualityVorlagen.CustomersPayMonthPeriod.ViewValue = "12";
                        break;
                    default:
                        this.QualityVorlagen.CustomersPayMonthPeriod.ViewValue = this.QualityVorlagen.CustomersPayMonthPeriod.CurrentValue;
                        break;
                    }
                } else {
                    this.QualityVorlagen.CustomersPayMonthPeriod.ViewValue = System.DBNull.Value;
                }
                this.QualityVorlagen.CustomersPayMonthPeriod.CssStyle = "text-align:right;";
                this.QualityVorlagen.CustomersPayMonthPeriod.CssClass = "";
                this.QualityVorlagen.CustomersPayMonthPeriod.ViewCustomAttributes = "";

                // CustomersIDNumber
                this.QualityVorlagen.CustomersIDNumber.ViewValue = this.QualityVorlagen.CustomersIDNumber.CurrentValue;
                this.QualityVorlagen.CustomersIDNumber.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersIDNumber.ViewValue).Trim();
                this.QualityVorlagen.CustomersIDNumber.CssStyle = "";
                this.QualityVorlagen.CustomersIDNumber.CssClass = "";
                this.QualityVorlagen.CustomersIDNumber.ViewCustomAttributes = "";

                // CustomersIDCity
                this.QualityVorlagen.CustomersIDCity.ViewValue = this.QualityVorlagen.CustomersIDCity.CurrentValue;
                this.QualityVorlagen.CustomersIDCity.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersIDCity.ViewValue).Trim();
                this.QualityVorlagen.CustomersIDCity.CssStyle = "";
                this.QualityVorlagen.CustomersIDCity.CssClass = "";
                this.QualityVorlagen.CustomersIDCity.ViewCustomAttributes = "";

                // CustomersIDDate
                this.QualityVorlagen.CustomersIDDate.ViewValue = this.QualityVorlagen.CustomersIDDate.CurrentValue;
                this.QualityVorlagen.CustomersIDDate.ViewValue = ew_FormatDateTime(this.QualityVorlagen.CustomersIDDate.ViewValue, 7);
                this.QualityVorlagen.CustomersIDDate.CssStyle = "";
                this.QualityVorlagen.CustomersIDDate.CssClass = "";
                this.QualityVorlagen.CustomersIDDate.ViewCustomAttributes = "";

                // CustomersHasDog
                if (Convert.ToString(this.QualityVorlagen.CustomersHasDog.CurrentValue) == "1") {
                    this.QualityVorlagen.CustomersHasDog.ViewValue = "+";
                } else {
                    this.QualityVorlagen.CustomersHasDog.ViewValue = "-";
                }
                this.QualityVorlagen.CustomersHasDog.CssStyle = "font-weight:bold;text-align:center;";
                this.QualityVorlagen.CustomersHasDog.CssClass = "";
                this.QualityVorlagen.CustomersHasDog.ViewCustomAttributes = "";

                // CustomersDogsName
                this.QualityVorlagen.CustomersDogsName.ViewValue = this.QualityVorlagen.CustomersDogsName.CurrentValue;
                this.QualityVorlagen.CustomersDogsName.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersDogsName.ViewValue).ToUpper();
                this.QualityVorlagen.CustomersDogsName.CssStyle = "";
                this.QualityVorlagen.CustomersDogsName.CssClass = "";
                this.QualityVorlagen.CustomersDogsName.ViewCustomAttributes = "";

                // CustomersOpenDateTime
                this.QualityVorlagen.CustomersOpenDateTime.ViewValue = this.QualityVorlagen.CustomersOpenDateTime.CurrentValue;
                // Open and modified timestamps use format code 11 instead of the date-only code 7.
                this.QualityVorlagen.CustomersOpenDateTime.ViewValue = ew_FormatDateTime(this.QualityVorlagen.CustomersOpenDateTime.ViewValue, 11);
                this.QualityVorlagen.CustomersOpenDateTime.CssStyle = "";
                this.QualityVorlagen.CustomersOpenDateTime.CssClass = "";
                this.QualityVorlagen.CustomersOpenDateTime.ViewCustomAttributes = "";

                // CustomersOpenedBy
                this.QualityVorlagen.CustomersOpenedBy.ViewValue = this.QualityVorlagen.CustomersOpenedBy.CurrentValue;
                this.QualityVorlagen.CustomersOpenedBy.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersOpenedBy.ViewValue).ToUpper();
                this.QualityVorlagen.CustomersOpenedBy.CssStyle = "";
                this.QualityVorlagen.CustomersOpenedBy.CssClass = "";
                this.QualityVorlagen.CustomersOpenedBy.ViewCustomAttributes = "";

                // CustomersModifiedDateTime
                this.QualityVorlagen.CustomersModifiedDateTime.ViewValue = this.QualityVorlagen.CustomersModifiedDateTime.CurrentValue;
                this.QualityVorlagen.CustomersModifiedDateTime.ViewValue = ew_FormatDateTime(this.QualityVorlagen.CustomersModifiedDateTime.ViewValue, 11);
                this.QualityVorlagen.CustomersModifiedDateTime.CssStyle = "";
                this.QualityVorlagen.CustomersModifiedDateTime.CssClass = "";
                this.QualityVorlagen.CustomersModifiedDateTime.ViewCustomAttributes = "";

                // CustomersModifiedBy
                this.QualityVorlagen.CustomersModifiedBy.ViewValue = this.QualityVorlagen.CustomersModifiedBy.CurrentValue;
                this.QualityVorlagen.CustomersModifiedBy.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersModifiedBy.ViewValue).ToUpper();
                this.QualityVorlagen.CustomersModifiedBy.CssStyle = "";
                this.QualityVorlagen.CustomersModifiedBy.CssClass = "";
                this.QualityVorlagen.CustomersModifiedBy.ViewCustomAttributes = "";

                // CustomersLastIP
                this.QualityVorlagen.CustomersLastIP.ViewValue = this.QualityVorlagen.CustomersLastIP.CurrentValue;
                this.QualityVorlagen.CustomersLastIP.ViewValue = Convert.ToString(this.QualityVorlagen.CustomersLastIP.ViewValue).Trim();
                this.QualityVorlagen.CustomersLastIP.CssStyle = "";
                this.QualityVorlagen.CustomersLastIP.CssClass = "";
                this.QualityVorlagen.CustomersLastIP.ViewCustomAttributes = "";

                // CustomersCCAdmin
                this.QualityVorlagen.CustomersCCAdmin.ViewValue = this.QualityVorlagen.CustomersCCAdmin.CurrentValue;
                // CCAdmin is shown as stored, with no lookup.
                this.QualityVorlagen.CustomersCCAdmin.CssStyle = "";
                this.QualityVorlagen.CustomersCCAdmin.CssClass = "";
                this.QualityVorlagen.CustomersCCAdmin.ViewCustomAttributes = "";

                // CustomersID
                this.QualityVorlagen.CustomersID.HrefValue = "";
                // Href and tooltip are set to "" for every field except the few linked ones below,
                // so no other cell becomes a link.
                this.QualityVorlagen.CustomersID.TooltipValue = "";

                // CustomersCallType
                this.QualityVorlagen.CustomersCallType.HrefValue = "";
                this.QualityVorlagen.CustomersCallType.TooltipValue = "";

                // CustomersPhoneNumber
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersID.CurrentValue)) {
                    // Phone, first name and last name link to the record's CustomersID, taken from
                    // the ID's view value when that is not empty and from its current value
                    // otherwise; for exports the link becomes a full URL.
                    this.QualityVorlagen.CustomersPhoneNumber.HrefValue = ew_NotEmpty(this.QualityVorlagen.CustomersID.ViewValue) ? Convert.ToString(this.QualityVorlagen.CustomersID.ViewValue) : Convert.ToString(this.QualityVorlagen.CustomersID.CurrentValue);
                    // Add prefix/suffix

                    if (this.QualityVorlagen.Export != "")
                        this.QualityVorlagen.CustomersPhoneNumber.HrefValue = ew_ConvertFullUrl(Convert.ToString(this.QualityVorlagen.CustomersPhoneNumber.HrefValue));
                    // Convert to full URL

                    } else {
                    this.QualityVorlagen.CustomersPhoneNumber.HrefValue = "";
                }
                this.QualityVorlagen.CustomersPhoneNumber.TooltipValue = "";

                // CustomersCallcenter
                this.QualityVorlagen.CustomersCallcenter.HrefValue = "";
                this.QualityVorlagen.CustomersCallcenter.TooltipValue = "";

                // CustomersProduct
                this.QualityVorlagen.CustomersProduct.HrefValue = "";
                this.QualityVorlagen.CustomersProduct.TooltipValue = "";

                // CustomersCampaign
                this.QualityVorlagen.CustomersCampaign.HrefValue = "";
                this.QualityVorlagen.CustomersCampaign.TooltipValue = "";

                // CustomersAGResult
                this.QualityVorlagen.CustomersAGResult.HrefValue = "";
                this.QualityVorlagen.CustomersAGResult.TooltipValue = "";

                // CustomersAGAgent
                this.QualityVorlagen.CustomersAGAgent.HrefValue = "";
                this.QualityVorlagen.CustomersAGAgent.TooltipValue = "";

                // CustomersAGCallDate
                this.QualityVorlagen.CustomersAGCallDate.HrefValue = "";
                this.QualityVorlagen.CustomersAGCallDate.TooltipValue = "";

                // CustomersAGCallTime
                this.QualityVorlagen.CustomersAGCallTime.HrefValue = "";
                this.QualityVorlagen.CustomersAGCallTime.TooltipValue = "";

                // CustomersAGRemarks
                this.QualityVorlagen.CustomersAGRemarks.HrefValue = "";
                this.QualityVorlagen.CustomersAGRemarks.TooltipValue = "";

                // CustomersQCResult
                this.QualityVorlagen.CustomersQCResult.HrefValue = "";
                this.QualityVorlagen.CustomersQCResult.TooltipValue = "";

                // CustomersQCAgent
                this.QualityVorlagen.CustomersQCAgent.HrefValue = "";
                this.QualityVorlagen.CustomersQCAgent.TooltipValue = "";

                // CustomersQCCallDate
                this.QualityVorlagen.CustomersQCCallDate.HrefValue = "";
                this.QualityVorlagen.CustomersQCCallDate.TooltipValue = "";

                // CustomersQCCallTime
                this.QualityVorlagen.CustomersQCCallTime.HrefValue = "";
                this.QualityVorlagen.CustomersQCCallTime.TooltipValue = "";

                // CustomersQCAgainDate
                this.QualityVorlagen.CustomersQCAgainDate.HrefValue = "";
                this.QualityVorlagen.CustomersQCAgainDate.TooltipValue = "";

                // CustomersQCAgainTime
                this.QualityVorlagen.CustomersQCAgainTime.HrefValue = "";
                this.QualityVorlagen.CustomersQCAgainTime.TooltipValue = "";

                // CustomersQCRemarks
                this.QualityVorlagen.CustomersQCRemarks.HrefValue = "";
                this.QualityVorlagen.CustomersQCRemarks.TooltipValue = "";

                // CustomersVoiceFile
                this.QualityVorlagen.CustomersVoiceFile.Upload.RestoreFromSession();
                // RestoreFromSession runs first so the upload value kept in session is available;
                // when a value is present, HrefValue2 points to ewbv8.aspx with the table and
                // field names.
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile.Upload.Value)) {
                    // The rnd parameter from ew_Random makes each rendered URL different.
                    this.QualityVorlagen.CustomersVoiceFile.HrefValue2 = "ewbv8.aspx?tbl=" + this.QualityVorlagen.TableVar + "&fld=x_CustomersVoiceFile&rnd=" + ew_Random();
                } else {
                    this.QualityVorlagen.CustomersVoiceFile.HrefValue2 = "";
                }
                // Upload path

                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile.Upload.DbValue)) {
                    // The file link is the upload folder path followed by the file name from the
                    // view value, or from the current value when the view value is empty.
                    this.QualityVorlagen.CustomersVoiceFile.HrefValue = ew_UploadPathEx(false, this.QualityVorlagen.CustomersVoiceFile.UploadPath) + (ew_NotEmpty(this.QualityVorlagen.CustomersVoiceFile.ViewValue) ? Convert.ToString(this.QualityVorlagen.CustomersVoiceFile.ViewValue) : Convert.ToString(this.QualityVorlagen.CustomersVoiceFile.CurrentValue));
                    // Add prefix/suffix

                    if (this.QualityVorlagen.Export != "")
                        this.QualityVorlagen.CustomersVoiceFile.HrefValue = ew_ConvertFullUrl(Convert.ToString(this.QualityVorlagen.CustomersVoiceFile.HrefValue));
                    // Convert to full URL

                    } else {
                    this.QualityVorlagen.CustomersVoiceFile.HrefValue = "";
                }
                this.QualityVorlagen.CustomersVoiceFile.TooltipValue = "";

                // CustomersVoiceFile2
                this.QualityVorlagen.CustomersVoiceFile2.Upload.RestoreFromSession();
                // Same link building for the second voice file, with its own field name in the fld
                // parameter.
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile2.Upload.Value)) {
                    this.QualityVorlagen.CustomersVoiceFile2.HrefValue2 = "ewbv8.aspx?tbl=" + this.QualityVorlagen.TableVar + "&fld=x_CustomersVoiceFile2&rnd=" + ew_Random();
                } else {
                    this.QualityVorlagen.CustomersVoiceFile2.HrefValue2 = "";
                }
                // Upload path

                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile2.Upload.DbValue)) {
                    this.QualityVorlagen.CustomersVoiceFile2.HrefValue = ew_UploadPathEx(false, this.QualityVorlagen.CustomersVoiceFile2.UploadPath) + (ew_NotEmpty(this.QualityVorlagen.CustomersVoiceFile2.ViewValue) ? Convert.ToString(this.QualityVorlagen.CustomersVoiceFile2.ViewValue) : Convert.ToString(this.QualityVorlagen.CustomersVoiceFile2.CurrentValue));
                    // Add prefix/suffix

                    if (this.QualityVorlagen.Export != "")
                        this.QualityVorlagen.CustomersVoiceFile2.HrefValue = ew_ConvertFullUrl(Convert.ToString(this.QualityVorlagen.CustomersVoiceFile2.HrefValue));
                    // Convert to full URL

                    } else {
                    this.QualityVorlagen.CustomersVoiceFile2.HrefValue = "";
                }
                this.QualityVorlagen.CustomersVoiceFile2.TooltipValue = "";

                // CustomersBookDate
                this.QualityVorlagen.CustomersBookDate.HrefValue = "";
                this.QualityVorlagen.CustomersBookDate.TooltipValue = "";

                // CustomersGender
                this.QualityVorlagen.CustomersGender.HrefValue = "";
                this.QualityVorlagen.CustomersGender.TooltipValue = "";

                // CustomersTitle
                this.QualityVorlagen.CustomersTitle.HrefValue = "";
                this.QualityVorlagen.CustomersTitle.TooltipValue = "";

                // CustomersFirstname
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersID.CurrentValue)) {
                    this.QualityVorlagen.CustomersFirstname.HrefValue = ew_NotEmpty(this.QualityVorlagen.CustomersID.ViewValue) ? Convert.ToString(this.QualityVorlagen.CustomersID.ViewValue) : Convert.ToString(this.QualityVorlagen.CustomersID.CurrentValue);
                    // Add prefix/suffix

                    if (this.QualityVorlagen.Export != "")
                        this.QualityVorlagen.CustomersFirstname.HrefValue = ew_ConvertFullUrl(Convert.ToString(this.QualityVorlagen.CustomersFirstname.HrefValue));
                    // Convert to full URL

                    } else {
                    this.QualityVorlagen.CustomersFirstname.HrefValue = "";
                }
                this.QualityVorlagen.CustomersFirstname.TooltipValue = "";

                // CustomersLastname
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersID.CurrentValue)) {
                    this.QualityVorlagen.CustomersLastname.HrefValue = ew_NotEmpty(this.QualityVorlagen.CustomersID.ViewValue) ? Convert.ToString(this.QualityVorlagen.CustomersID.ViewValue) : Convert.ToString(this.QualityVorlagen.CustomersID.CurrentValue);
                    // Add prefix/suffix

                    if (this.QualityVorlagen.Export != "")
                        this.QualityVorlagen.CustomersLastname.HrefValue = ew_ConvertFullUrl(Convert.ToString(this.QualityVorlagen.CustomersLastname.HrefValue));
                    // Convert to full URL
                    } else {
                    this.QualityVorlagen.CustomersLastname.HrefValue = "";
                }
                this.QualityVorlagen.CustomersLastname.TooltipValue = "";

                // CustomersStreet
                this.QualityVorlagen.CustomersStreet.HrefValue = "";
                this.QualityVorlagen.CustomersStreet.TooltipValue = "";

                // CustomersZipCode
                this.QualityVorlagen.CustomersZipCode.HrefValue = "";
                this.QualityVorlagen.CustomersZipCode.TooltipValue = "";

                // CustomersState
                this.QualityVorlagen.CustomersState.HrefValue = "";
                this.QualityVorlagen.CustomersState.TooltipValue = "";

                // CustomersBirthDate
                this.QualityVorlagen.CustomersBirthDate.HrefValue = "";
                this.QualityVorlagen.CustomersBirthDate.TooltipValue = "";

                // CustomersEmail
                this.QualityVorlagen.CustomersEmail.HrefValue = "";
                this.QualityVorlagen.CustomersEmail.TooltipValue = "";

                // CustomersLotto
                this.QualityVorlagen.CustomersLotto.HrefValue = "";
                this.QualityVorlagen.CustomersLotto.TooltipValue = "";

                // CustomersPass
                this.QualityVorlagen.CustomersPass.HrefValue = "";
                this.QualityVorlagen.CustomersPass.TooltipValue = "";

                // CustomersBankName
                this.QualityVorlagen.CustomersBankName.HrefValue = "";
                this.QualityVorlagen.CustomersBankName.TooltipValue = "";

                // CustomersBankCode
                this.QualityVorlagen.CustomersBankCode.HrefValue = "";
                this.QualityVorlagen.CustomersBankCode.TooltipValue = "";

                // CustomersAccountNumber
                this.QualityVorlagen.CustomersAccountNumber.HrefValue = "";
                this.QualityVorlagen.CustomersAccountNumber.TooltipValue = "";

                // CustomersAccountOwner
                this.QualityVorlagen.CustomersAccountOwner.HrefValue = "";
                this.QualityVorlagen.CustomersAccountOwner.TooltipValue = "";

                // CustomersPayAmount
                this.QualityVorlagen.CustomersPayAmount.HrefValue = "";
                this.QualityVorlagen.CustomersPayAmount.TooltipValue = "";

                // CustomersPayMonthPeriod
                this.QualityVorlagen.CustomersPayMonthPeriod.HrefValue = "";
                this.QualityVorlagen.CustomersPayMonthPeriod.TooltipValue = "";

                // CustomersIDNumber
                this.QualityVorlagen.CustomersIDNumber.HrefValue = "";
                this.QualityVorlagen.CustomersIDNumber.TooltipValue = "";

                // CustomersIDCity
                this.QualityVorlagen.CustomersIDCity.HrefValue = "";
                this.QualityVorlagen.CustomersIDCity.TooltipValue = "";

                // CustomersIDDate
                this.QualityVorlagen.CustomersIDDate.HrefValue = "";
                this.QualityVorlagen.CustomersIDDate.TooltipValue = "";

                // CustomersHasDog
                this.QualityVorlagen.CustomersHasDog.HrefValue = "";
                this.QualityVorlagen.CustomersHasDog.TooltipValue = "";

                // CustomersDogsName
                this.QualityVorlagen.CustomersDogsName.HrefValue = "";
                this.QualityVorlagen.CustomersDogsName.TooltipValue = "";

                // CustomersOpenDateTime
                this.QualityVorlagen.CustomersOpenDateTime.HrefValue = "";
                this.QualityVorlagen.CustomersOpenDateTime.TooltipValue = "";

                // CustomersOpenedBy
                this.QualityVorlagen.CustomersOpenedBy.HrefValue = "";
                this.QualityVorlagen.CustomersOpenedBy.TooltipValue = "";

                // CustomersModifiedDateTime
                this.QualityVorlagen.CustomersModifiedDateTime.HrefValue = "";
                this.QualityVorlagen.CustomersModifiedDateTime.TooltipValue = "";

                // CustomersModifiedBy
                this.QualityVorlagen.CustomersModifiedBy.HrefValue = "";
                this.QualityVorlagen.CustomersModifiedBy.TooltipValue = "";

                // CustomersLastIP
                this.QualityVorlagen.CustomersLastIP.HrefValue = "";
                this.QualityVorlagen.CustomersLastIP.TooltipValue = "";

                // CustomersCCAdmin
                this.QualityVorlagen.CustomersCCAdmin.HrefValue = "";
                this.QualityVorlagen.CustomersCCAdmin.TooltipValue = "";

            } else if (this.QualityVorlagen.RowType == EW_ROWTYPE_EDIT) {
                // CustomersID
                this.QualityVorlagen.CustomersID.EditCustomAttributes = "";
                // Edit branch: reference fields get looked-up text as their edit value, free-text
                // fields get HTML-encoded values, and some coded fields get option lists.
                this.QualityVorlagen.CustomersID.EditValue = this.QualityVorlagen.CustomersID.CurrentValue;
                // Edit refer script

                this.QualityVorlagen.CustomersID.CssStyle = "";
                this.QualityVorlagen.CustomersID.CssClass = "";
                this.QualityVorlagen.CustomersID.ViewCustomAttributes = "";

                // CustomersCallType
                this.QualityVorlagen.CustomersCallType.EditCustomAttributes = "";
                // Edit refer script

                if (ew_NotEmpty(this.QualityVorlagen.CustomersCallType.CurrentValue)) {
                    // Same call type lookup as in the view branch, with the result stored in
                    // EditValue.
                    sFilterWrk = "[CallTypesID] = " + NumericSqlValue(this.QualityVorlagen.CustomersCallType.CurrentValue);
                    sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
                    sWhereWrk = "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "")
                            sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallTypesID] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.QualityVorlagen.CustomersCallType.EditValue = drWrk["CallTypesType"];
                    } else {
                        this.QualityVorlagen.CustomersCallType.EditValue = this.QualityVorlagen.CustomersCallType.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    this.QualityVorlagen.CustomersCallType.EditValue = System.DBNull.Value;
                }
                this.QualityVorlagen.CustomersCallType.EditValue = Convert.ToString(this.QualityVorlagen.CustomersCallType.EditValue).ToUpper();
                this.QualityVorlagen.CustomersCallType.CssStyle = "";
                this.QualityVorlagen.CustomersCallType.CssClass = "";
                this.QualityVorlagen.CustomersCallType.ViewCustomAttributes = "";

                // CustomersPhoneNumber
                this.QualityVorlagen.CustomersPhoneNumber.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersPhoneNumber.EditValue = this.QualityVorlagen.CustomersPhoneNumber.CurrentValue;
                this.QualityVorlagen.CustomersPhoneNumber.EditValue = Convert.ToString(this.QualityVorlagen.CustomersPhoneNumber.EditValue).Trim();
                this.QualityVorlagen.CustomersPhoneNumber.CssStyle = "";
                this.QualityVorlagen.CustomersPhoneNumber.CssClass = "";
                this.QualityVorlagen.CustomersPhoneNumber.ViewCustomAttributes = "";

                // CustomersCallcenter
                this.QualityVorlagen.CustomersCallcenter.EditCustomAttributes = "";
                // Edit refer script

                if (ew_NotEmpty(this.QualityVorlagen.CustomersCallcenter.CurrentValue)) {
                    // Same callcenter conditions as in the view branch; an excluded callcenter is
                    // shown as its raw ID.
                    sFilterWrk = "[CallcentersID] = " + NumericSqlValue(this.QualityVorlagen.CustomersCallcenter.CurrentValue);
                    sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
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
                    sSqlWrk += " ORDER BY [CallcentersName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.QualityVorlagen.CustomersCallcenter.EditValue = drWrk["CallcentersName"];
                    } else {
                        this.QualityVorlagen.CustomersCallcenter.EditValue = this.QualityVorlagen.CustomersCallcenter.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    this.QualityVorlagen.CustomersCallcenter.EditValue = System.DBNull.Value;
                }
                this.QualityVorlagen.CustomersCallcenter.EditValue = Convert.ToString(this.QualityVorlagen.CustomersCallcenter.EditValue).ToUpper();
                this.QualityVorlagen.CustomersCallcenter.CssStyle = "";
                this.QualityVorlagen.CustomersCallcenter.CssClass = "";
                this.QualityVorlagen.CustomersCallcenter.ViewCustomAttributes = "";

                // CustomersProduct
                this.QualityVorlagen.CustomersProduct.EditCustomAttributes = "";
                // Unlike the view branch, no ID filter is added: the list holds every active
                // product of the record's callcenter, so the user can choose among them.
                sFilterWrk = "";
                // The empty SelectFilterFld column is selected alongside ID, name and price, so
                // each row carries four columns.
                sSqlWrk = "SELECT [ProductsID], [ProductsName], [ProductsPrice], '' AS SelectFilterFld FROM [Products]";
                sWhereWrk = "";
                if (sWhereWrk != "")
                    sWhereWrk += " AND ";
                sWhereWrk += "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(this.QualityVorlagen.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(this.QualityVorlagen.CustomersCallcenter.CurrentValue) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(this.QualityVorlagen.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(this.QualityVorlagen.CustomersCallcenter.CurrentValue) + "') AND ([ProductsActive] = 1)";
                if (sFilterWrk != "") {
                    if (sWhereWrk != "")
                        sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "")
                    sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [ProductsName] Asc";
                // The rows themselves become the option list; each is an OrderedDictionary keyed
                // by column name.
                alwrk = Conn.GetRows(sSqlWrk);
                this.QualityVorlagen.CustomersProduct.EditValue = alwrk;

                // CustomersCampaign
                this.QualityVorlagen.CustomersCampaign.EditCustomAttributes = "";
                // Edit refer script

                if (ew_NotEmpty(this.QualityVorlagen.CustomersCampaign.CurrentValue)) {
                    sFilterWrk = "[CampaignsID] = " + NumericSqlValue(this.QualityVorlagen.CustomersCampaign.CurrentValue);
                    sSqlWrk = "SELECT [CampaignsName] FROM [Campaigns]";
                    sWhereWrk = "";
                    if (sWhereWrk != "")
                        sWhereWrk += " AND ";
                    sWhereWrk += "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "")
                            sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CampaignsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.QualityVorlagen.CustomersCampaign.EditValue = drWrk["CampaignsName"];
                    } else {
                        this.QualityVorlagen.CustomersCampaign.EditValue = this.QualityVorlagen.CustomersCampaign.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    this.QualityVorlagen.CustomersCampaign.EditValue = System.DBNull.Value;
                }
                this.QualityVorlagen.CustomersCampaign.EditValue = Convert.ToString(this.QualityVorlagen.CustomersCampaign.EditValue).Trim();
                this.QualityVorlagen.CustomersCampaign.CssStyle = "";
                this.QualityVorlagen.CustomersCampaign.CssClass = "";
                this.QualityVorlagen.CustomersCampaign.ViewCustomAttributes = "";

                // CustomersAGResult
                this.QualityVorlagen.CustomersAGResult.EditCustomAttributes = "";
                // Edit refer script

                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersAGResult.CurrentValue)) {
                    // Shows the AG result as short text codes instead of the image tags used in
                    // the view branch.
                    switch (Convert.ToString(this.QualityVorlagen.CustomersAGResult.CurrentValue)) {
                    case "1":
                        this.QualityVorlagen.CustomersAGResult.EditValue = "AG-OK";
                        break;
                    case "2":
                        this.QualityVorlagen.CustomersAGResult.EditValue = "AG-NE";
                        break;
                    case "3":
                        this.QualityVorlagen.CustomersAGResult.EditValue = "AG-KI";
                        break;
                    case "4":
                        this.QualityVorlagen.CustomersAGResult.EditValue = "AG-FN";
                        break;
                    case "5":
                        this.QualityVorlagen.CustomersAGResult.EditValue = "AG-WV";
                        break;
                    default:
                        this.QualityVorlagen.CustomersAGResult.EditValue = this.QualityVorlagen.CustomersAGResult.CurrentValue;
                        break;
                    }
                } else {
                    this.QualityVorlagen.CustomersAGResult.EditValue = System.DBNull.Value;
                }
                this.QualityVorlagen.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
                this.QualityVorlagen.CustomersAGResult.CssClass = "";
                this.QualityVorlagen.CustomersAGResult.ViewCustomAttributes = "";

                // CustomersAGAgent
                this.QualityVorlagen.CustomersAGAgent.EditCustomAttributes = "";
                // Edit refer script

                if (ew_NotEmpty(this.QualityVorlagen.CustomersAGAgent.CurrentValue)) {
                    sFilterWrk = "[AdminsID] = " + NumericSqlValue(this.QualityVorlagen.CustomersAGAgent.CurrentValue);
                    sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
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
                    sSqlWrk += " ORDER BY [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.QualityVorlagen.CustomersAGAgent.EditValue = drWrk["AdminsName"];
                        this.QualityVorlagen.CustomersAGAgent.EditValue += ew_ValueSeparator(0) + drWrk["AdminsNickname"];
                    } else {
                        this.QualityVorlagen.CustomersAGAgent.EditValue = this.QualityVorlagen.CustomersAGAgent.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    this.QualityVorlagen.CustomersAGAgent.EditValue = System.DBNull.Value;
                }
                this.QualityVorlagen.CustomersAGAgent.EditValue = Convert.ToString(this.QualityVorlagen.CustomersAGAgent.EditValue).ToUpper();
                this.QualityVorlagen.CustomersAGAgent.CssStyle = "";
                this.QualityVorlagen.CustomersAGAgent.CssClass = "";
                this.QualityVorlagen.CustomersAGAgent.ViewCustomAttributes = "";

                // CustomersAGCallDate
                this.QualityVorlagen.CustomersAGCallDate.EditCustomAttributes = "";
                // Same read-only pattern: the value is copied and then formatted with code 7.
                this.QualityVorlagen.CustomersAGCallDate.EditValue = this.QualityVorlagen.CustomersAGCallDate.CurrentValue;
                this.QualityVorlagen.CustomersAGCallDate.EditValue = ew_FormatDateTime(this.QualityVorlagen.CustomersAGCallDate.EditValue, 7);
                this.QualityVorlagen.CustomersAGCallDate.CssStyle = "";
                this.QualityVorlagen.CustomersAGCallDate.CssClass = "";
                this.QualityVorlagen.CustomersAGCallDate.ViewCustomAttributes = "";

                // CustomersAGCallTime
                this.QualityVorlagen.CustomersAGCallTime.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersAGCallTime.EditValue = this.QualityVorlagen.CustomersAGCallTime.CurrentValue;
                this.QualityVorlagen.CustomersAGCallTime.EditValue = ew_FormatTime(this.QualityVorlagen.CustomersAGCallTime.EditValue, 3);
                this.QualityVorlagen.CustomersAGCallTime.CssStyle = "";
                this.QualityVorlagen.CustomersAGCallTime.CssClass = "";
                this.QualityVorlagen.CustomersAGCallTime.ViewCustomAttributes = "";

                // CustomersAGRemarks
                this.QualityVorlagen.CustomersAGRemarks.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersAGRemarks.EditValue = this.QualityVorlagen.CustomersAGRemarks.CurrentValue;
                this.QualityVorlagen.CustomersAGRemarks.EditValue = Convert.ToString(this.QualityVorlagen.CustomersAGRemarks.EditValue).Trim();
                this.QualityVorlagen.CustomersAGRemarks.CssStyle = "";
                this.QualityVorlagen.CustomersAGRemarks.CssClass = "";
                this.QualityVorlagen.CustomersAGRemarks.ViewCustomAttributes = "";

                // CustomersQCResult
                this.QualityVorlagen.CustomersQCResult.EditCustomAttributes = "";
                // Edit refer script

                alwrk = new ArrayList();
                // Builds the QC result options in fixed order 1 to 5, where key "0" holds the
                // stored value and key "1" the label; unlike gender and pay period, no blank first
                // entry is added.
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
                this.QualityVorlagen.CustomersQCResult.EditValue = alwrk;

                // CustomersQCAgainDate
                this.QualityVorlagen.CustomersQCAgainDate.EditCustomAttributes = "";
                // Only the formatted value is set here; EditRow converts it back with the same
                // code.
                this.QualityVorlagen.CustomersQCAgainDate.EditValue = ew_FormatDateTime(this.QualityVorlagen.CustomersQCAgainDate.CurrentValue, 7);

                // CustomersQCAgainTime
                this.QualityVorlagen.CustomersQCAgainTime.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersQCAgainTime.EditValue = ew_FormatTime(this.QualityVorlagen.CustomersQCAgainTime.CurrentValue, 3);

                // CustomersQCRemarks
                this.QualityVorlagen.CustomersQCRemarks.EditCustomAttributes = "";
                // Free-text values are passed through ew_HtmlEncode before they become edit
                // values.
                this.QualityVorlagen.CustomersQCRemarks.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersQCRemarks.CurrentValue);

                // CustomersVoiceFile
                this.QualityVorlagen.CustomersVoiceFile.EditCustomAttributes = "";
                // The edit value is the stored file name from the upload handler, or "" when there
                // is none.
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile.Upload.DbValue)) {
                    this.QualityVorlagen.CustomersVoiceFile.EditValue = this.QualityVorlagen.CustomersVoiceFile.Upload.DbValue;
                } else {
                    this.QualityVorlagen.CustomersVoiceFile.EditValue = "";
                }

                // CustomersVoiceFile2
                this.QualityVorlagen.CustomersVoiceFile2.EditCustomAttributes = "";
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile2.Upload.DbValue)) {
                    this.QualityVorlagen.CustomersVoiceFile2.EditValue = this.QualityVorlagen.CustomersVoiceFile2.Upload.DbValue;
                } else {
                    this.QualityVorlagen.CustomersVoiceFile2.EditValue = "";
                }

                // CustomersBookDate
                this.QualityVorlagen.CustomersBookDate.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersBookDate.EditValue = ew_FormatDateTime(this.QualityVorlagen.CustomersBookDate.CurrentValue, 7);

                // CustomersGender
                this.QualityVorlagen.CustomersGender.EditCustomAttributes = "";
                // Edit refer script

                alwrk = new ArrayList();
                // Gender options 1 to 3 with their labels; once they are built, a blank entry is
                // inserted at the front.
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "Herr");
                alwrk.Add(odwrk);
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "2");
                odwrk.Add("1", "Frau");
                alwrk.Add(odwrk);
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "3");
                odwrk.Add("1", "Firma");
                alwrk.Add(odwrk);
                // Inserting at index 0 puts the empty value with the PleaseSelect label first, so
                // the final order is "", "1", "2", "3".
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0", "");
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                this.QualityVorlagen.CustomersGender.EditValue = alwrk;

                // CustomersTitle
                this.QualityVorlagen.CustomersTitle.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersTitle.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersTitle.CurrentValue);

                // CustomersFirstname
                this.QualityVorlagen.CustomersFirstname.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersFirstname.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersFirstname.CurrentValue);

                // CustomersLastname
                this.QualityVorlagen.CustomersLastname.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersLastname.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersLastname.CurrentValue);

                // CustomersStreet
                this.QualityVorlagen.CustomersStreet.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersStreet.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersStreet.CurrentValue);

                // CustomersZipCode
                this.QualityVorlagen.CustomersZipCode.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersZipCode.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersZipCode.CurrentValue);

                // CustomersState
                this.QualityVorlagen.CustomersState.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersState.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersState.CurrentValue);

                // CustomersBirthDate
                this.QualityVorlagen.CustomersBirthDate.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersBirthDate.EditValue = ew_FormatDateTime(this.QualityVorlagen.CustomersBirthDate.CurrentValue, 7);

                // CustomersEmail
                this.QualityVorlagen.CustomersEmail.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersEmail.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersEmail.CurrentValue);

                // CustomersLotto
                this.QualityVorlagen.CustomersLotto.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersLotto.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersLotto.CurrentValue);

                // CustomersPass
                this.QualityVorlagen.CustomersPass.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersPass.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersPass.CurrentValue);

                // CustomersBankName
                this.QualityVorlagen.CustomersBankName.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersBankName.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersBankName.CurrentValue);

                // CustomersBankCode
                this.QualityVorlagen.CustomersBankCode.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersBankCode.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersBankCode.CurrentValue);

                // CustomersAccountNumber
                this.QualityVorlagen.CustomersAccountNumber.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersAccountNumber.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersAccountNumber.CurrentValue);

                // CustomersAccountOwner
                this.QualityVorlagen.CustomersAccountOwner.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersAccountOwner.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersAccountOwner.CurrentValue);

                // CustomersPayAmount
                this.QualityVorlagen.CustomersPayAmount.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersPayAmount.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersPayAmount.CurrentValue);

                // CustomersPayMonthPeriod
                this.QualityVorlagen.CustomersPayMonthPeriod.EditCustomAttributes = "";
                // Pay period options 1 to 12, each label equal to its value, again with a blank
                // PleaseSelect entry inserted first, giving 13 entries.
                alwrk = new ArrayList();
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "1");
                alwrk.Add(odwrk);
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "2");
                odwrk.Add("1", "2");
                alwrk.Add(odwrk);
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "3");
                odwrk.Add("1", "3");
                alwrk.Add(odwrk);
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "4");
                odwrk.Add("1", "4");
                alwrk.Add(odwrk);
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "5");
                odwrk.Add("1", "5");
                alwrk.Add(odwrk);
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "6");
                odwrk.Add("1", "6");
                alwrk.Add(odwrk);
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "7");
                odwrk.Add("1", "7");
                alwrk.Add(odwrk);
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "8");
                odwrk.Add("1", "8");
                alwrk.Add(odwrk);
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "9");
                odwrk.Add("1", "9");
                alwrk.Add(odwrk);
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "10");
                odwrk.Add("1", "10");
                alwrk.Add(odwrk);
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "11");
                odwrk.Add("1", "11");
                alwrk.Add(odwrk);
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "12");
                odwrk.Add("1", "12");
                alwrk.Add(odwrk);
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0", "");
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                this.QualityVorlagen.CustomersPayMonthPeriod.EditValue = alwrk;

                // CustomersIDNumber
                this.QualityVorlagen.CustomersIDNumber.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersIDNumber.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersIDNumber.CurrentValue);

                // CustomersIDCity
                this.QualityVorlagen.CustomersIDCity.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersIDCity.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersIDCity.CurrentValue);

                // CustomersIDDate
                this.QualityVorlagen.CustomersIDDate.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersIDDate.EditValue = ew_FormatDateTime(this.QualityVorlagen.CustomersIDDate.CurrentValue, 7);

                // CustomersHasDog
                this.QualityVorlagen.CustomersHasDog.EditCustomAttributes = "";

                // CustomersDogsName
                this.QualityVorlagen.CustomersDogsName.EditCustomAttributes = "";
                this.QualityVorlagen.CustomersDogsName.EditValue = ew_HtmlEncode(this.QualityVorlagen.CustomersDogsName.CurrentValue);

                // CustomersOpenedBy

                this.QualityVorlagen.CustomersOpenedBy.EditCustomAttributes = "";
                // Sets the current value to the current user's ID for display; EditRow writes its
                // own value for this column.
                this.QualityVorlagen.CustomersOpenedBy.CurrentValue = CurrentUserID();

                // CustomersCCAdmin

                this.QualityVorlagen.CustomersCCAdmin.EditCustomAttributes = "";
                // Sets CCAdmin to the parent user's ID. In Page_Main this runs after EditRow, so
                // the CCAdmin value EditRow passed to the history entry came from the form.
                this.QualityVorlagen.CustomersCCAdmin.CurrentValue = CurrentParentUserID();

                // Edit refer script
                // CustomersID

                this.QualityVorlagen.CustomersID.HrefValue = "";

                // CustomersCallType
                this.QualityVorlagen.CustomersCallType.HrefValue = "";

                // CustomersPhoneNumber
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersID.CurrentValue)) {
                    // Same link logic as in the view branch, but based on the ID's edit value.
                    this.QualityVorlagen.CustomersPhoneNumber.HrefValue = ew_NotEmpty(this.QualityVorlagen.CustomersID.EditValue) ? Convert.ToString(this.QualityVorlagen.CustomersID.EditValue) : Convert.ToString(this.QualityVorlagen.CustomersID.CurrentValue);
                    // Add prefix/suffix

                    if (this.QualityVorlagen.Export != "")
                        this.QualityVorlagen.CustomersPhoneNumber.HrefValue = ew_ConvertFullUrl(Convert.ToString(this.QualityVorlagen.CustomersPhoneNumber.HrefValue));
                    // Convert to full URL

                    } else {
                    this.QualityVorlagen.CustomersPhoneNumber.HrefValue = "";
                }

                // CustomersCallcenter
                this.QualityVorlagen.CustomersCallcenter.HrefValue = "";

                // CustomersProduct
                this.QualityVorlagen.CustomersProduct.HrefValue = "";

                // CustomersCampaign
                this.QualityVorlagen.CustomersCampaign.HrefValue = "";

                // CustomersAGResult
                this.QualityVorlagen.CustomersAGResult.HrefValue = "";

                // CustomersAGAgent
                this.QualityVorlagen.CustomersAGAgent.HrefValue = "";

                // CustomersAGCallDate
                this.QualityVorlagen.CustomersAGCallDate.HrefValue = "";

                // CustomersAGCallTime
                this.QualityVorlagen.CustomersAGCallTime.HrefValue = "";

                // CustomersAGRemarks
                this.QualityVorlagen.CustomersAGRemarks.HrefValue = "";

                // CustomersQCResult
                this.QualityVorlagen.CustomersQCResult.HrefValue = "";

                // CustomersQCAgent
                this.QualityVorlagen.CustomersQCAgent.HrefValue = "";

                // CustomersQCCallDate
                this.QualityVorlagen.CustomersQCCallDate.HrefValue = "";

                // CustomersQCCallTime
                this.QualityVorlagen.CustomersQCCallTime.HrefValue = "";

                // CustomersQCAgainDate
                this.QualityVorlagen.CustomersQCAgainDate.HrefValue = "";

                // CustomersQCAgainTime
                this.QualityVorlagen.CustomersQCAgainTime.HrefValue = "";

                // CustomersQCRemarks
                this.QualityVorlagen.CustomersQCRemarks.HrefValue = "";

                // CustomersVoiceFile
                this.QualityVorlagen.CustomersVoiceFile.Upload.RestoreFromSession();
                // Same upload link building as in the view branch, using the edit values.
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile.Upload.Value)) {
                    this.QualityVorlagen.CustomersVoiceFile.HrefValue2 = "ewbv8.aspx?tbl=" + this.QualityVorlagen.TableVar + "&fld=x_CustomersVoiceFile&rnd=" + ew_Random();
                } else {
                    this.QualityVorlagen.CustomersVoiceFile.HrefValue2 = "";
                }
                // Upload path

                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile.Upload.DbValue)) {
                    this.QualityVorlagen.CustomersVoiceFile.HrefValue = ew_UploadPathEx(false, this.QualityVorlagen.CustomersVoiceFile.UploadPath) + (ew_NotEmpty(this.QualityVorlagen.CustomersVoiceFile.EditValue) ? Convert.ToString(this.QualityVorlagen.CustomersVoiceFile.EditValue) : Convert.ToString(this.QualityVorlagen.CustomersVoiceFile.CurrentValue));
                    // Add prefix/suffix

                    if (this.QualityVorlagen.Export != "")
                        this.QualityVorlagen.CustomersVoiceFile.HrefValue = ew_ConvertFullUrl(Convert.ToString(this.QualityVorlagen.CustomersVoiceFile.HrefValue));
                    // Convert to full URL

                    } else {
                    this.QualityVorlagen.CustomersVoiceFile.HrefValue = "";
                }

                // CustomersVoiceFile2
                this.QualityVorlagen.CustomersVoiceFile2.Upload.RestoreFromSession();
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile2.Upload.Value)) {
                    this.QualityVorlagen.CustomersVoiceFile2.HrefValue2 = "ewbv8.aspx?tbl=" + this.QualityVorlagen.TableVar + "&fld=x_CustomersVoiceFile2&rnd=" + ew_Random();
                } else {
                    this.QualityVorlagen.CustomersVoiceFile2.HrefValue2 = "";
                }
                // Upload path

                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile2.Upload.DbValue)) {
                    this.QualityVorlagen.CustomersVoiceFile2.HrefValue = ew_UploadPathEx(false, this.QualityVorlagen.CustomersVoiceFile2.UploadPath) + (ew_NotEmpty(this.QualityVorlagen.CustomersVoiceFile2.EditValue) ? Convert.ToString(this.QualityVorlagen.CustomersVoiceFile2.EditValue) : Convert.ToString(this.QualityVorlagen.CustomersVoiceFile2.CurrentValue));
                    // Add prefix/suffix

                    if (this.QualityVorlagen.Export != "")
                        this.QualityVorlagen.CustomersVoiceFile2.HrefValue = ew_ConvertFullUrl(Convert.ToString(this.QualityVorlagen.CustomersVoiceFile2.HrefValue));
                    // Convert to full URL

                    } else {
                    this.QualityVorlagen.CustomersVoiceFile2.HrefValue = "";
                }

                // CustomersBookDate
                this.QualityVorlagen.CustomersBookDate.HrefValue = "";

                // CustomersGender
                this.QualityVorlagen.CustomersGender.HrefValue = "";

                // CustomersTitle
                this.QualityVorlagen.CustomersTitle.HrefValue = "";

                // CustomersFirstname
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersID.CurrentValue)) {
                    this.QualityVorlagen.CustomersFirstname.HrefValue = ew_NotEmpty(this.QualityVorlagen.CustomersID.EditValue) ? Convert.ToString(this.QualityVorlagen.CustomersID.EditValue) : Convert.ToString(this.QualityVorlagen.CustomersID.CurrentValue);
                    // Add prefix/suffix

                    if (this.QualityVorlagen.Export != "")
                        this.QualityVorlagen.CustomersFirstname.HrefValue = ew_ConvertFullUrl(Convert.ToString(this.QualityVorlagen.CustomersFirstname.HrefValue));
                    // Convert to full URL

                    } else {
                    this.QualityVorlagen.CustomersFirstname.HrefValue = "";
                }

                // CustomersLastname
                if (!Convert.IsDBNull(this.QualityVorlagen.CustomersID.CurrentValue)) {
                    this.QualityVorlagen.CustomersLastname.HrefValue = ew_NotEmpty(this.QualityVorlagen.CustomersID.EditValue) ? Convert.ToString(this.QualityVorlagen.CustomersID.EditValue) : Convert.ToString(this.QualityVorlagen.CustomersID.CurrentValue);
                    // Add prefix/suffix

                    if (this.QualityVorlagen.Export != "")
                        this.QualityVorlagen.CustomersLastname.HrefValue = ew_ConvertFullUrl(Convert.ToString(this.QualityVorlagen.CustomersLastname.HrefValue));
                    // Convert to full URL

                    } else {
                    this.QualityVorlagen.CustomersLastname.HrefValue = "";
                }

                // CustomersStreet
                this.QualityVorlagen.CustomersStreet.HrefValue = "";

                // CustomersZipCode
                this.QualityVorlagen.CustomersZipCode.HrefValue = "";

                // CustomersState
                this.QualityVorlagen.CustomersState.HrefValue = "";

                // CustomersBirthDate
                this.QualityVorlagen.CustomersBirthDate.HrefValue = "";

                // CustomersEmail
                this.QualityVorlagen.CustomersEmail.HrefValue = "";

                // CustomersLotto
                this.QualityVorlagen.CustomersLotto.HrefValue = "";

                // CustomersPass
                this.QualityVorlagen.CustomersPass.HrefValue = "";

                // CustomersBankName
                this.QualityVorlagen.CustomersBankName.HrefValue = "";

                // CustomersBankCode
                this.QualityVorlagen.CustomersBankCode.HrefValue = "";

                // CustomersAccountNumber
                this.QualityVorlagen.CustomersAccountNumber.HrefValue = "";

                // CustomersAccountOwner
                this.QualityVorlagen.CustomersAccountOwner.HrefValue = "";

                // CustomersPayAmount
                this.QualityVorlagen.CustomersPayAmount.HrefValue = "";

                // CustomersPayMonthPeriod
                this.QualityVorlagen.CustomersPayMonthPeriod.HrefValue = "";

                // CustomersIDNumber
                this.QualityVorlagen.CustomersIDNumber.HrefValue = "";

                // CustomersIDCity
                this.QualityVorlagen.CustomersIDCity.HrefValue = "";

                // CustomersIDDate
                this.QualityVorlagen.CustomersIDDate.HrefValue = "";

                // CustomersHasDog
                this.QualityVorlagen.CustomersHasDog.HrefValue = "";

                // CustomersDogsName
                this.QualityVorlagen.CustomersDogsName.HrefValue = "";

                // CustomersOpenDateTime
                this.QualityVorlagen.CustomersOpenDateTime.HrefValue = "";

                // CustomersOpenedBy
                this.QualityVorlagen.CustomersOpenedBy.HrefValue = "";

                // CustomersModifiedDateTime
                this.QualityVorlagen.CustomersModifiedDateTime.HrefValue = "";

                // CustomersModifiedBy
                this.QualityVorlagen.CustomersModifiedBy.HrefValue = "";

                // CustomersLastIP
                this.QualityVorlagen.CustomersLastIP.HrefValue = "";

                // CustomersCCAdmin
                this.QualityVorlagen.CustomersCCAdmin.HrefValue = "";
            }
            // Row_Rendered is skipped only for the aggregate-init row type.
            if (this.QualityVorlagen.RowType != EW_ROWTYPE_AGGREGATEINIT)
                this.QualityVorlagen.Row_Rendered();
            // Call Row_Rendered event

        }
        #endregion

        // 
        //  Validate form
        // 
        #region "Validate record Method"
        public bool ValidateForm() {

            // Initialize form error message
            ParentPage.gsFormError = "";

            // Check file types
            if (!ew_CheckFileType(this.QualityVorlagen.CustomersVoiceFile.Upload.FileName)) {
                // Messages are collected in ParentPage.gsFormError, with a separator added only
                // when text is already there; two files of the wrong type give the WrongFileType
                // phrase twice, joined by "<br />".
                if (ParentPage.gsFormError != "")
                    ParentPage.gsFormError += "<br />";
                ParentPage.gsFormError += Language.Phrase("WrongFileType");
            }
            // Check max file size
            if ((this.QualityVorlagen.CustomersVoiceFile.Upload.FileSize > 0 && this.QualityVorlagen.CustomersVoiceFile.Upload.FileSize > 40000000)) {
                // The limit is 40000000 in FileSize units, and the %s in the MaxFileSize phrase is
                // replaced with that number; a file of 40000001 fails and one of 40000000 passes.
                ParentPage.gsFormError += Language.Phrase("MaxFileSize").Replace("%s", Convert.ToString(40000000));
            }
            // Same type and size checks for the second voice file.
            if (!ew_CheckFileType(this.QualityVorlagen.CustomersVoiceFile2.Upload.FileName)) {
                if (ParentPage.gsFormError != "")
                    ParentPage.gsFormError += "<br />";
                ParentPage.gsFormError += Language.Phrase("WrongFileType");
            }
            // Check max file size
            if ((this.QualityVorlagen.CustomersVoiceFile2.Upload.FileSize > 0 && this.QualityVorlagen.CustomersVoiceFile2.Upload.FileSize > 40000000)) {
                ParentPage.gsFormError += Language.Phrase("MaxFileSize").Replace("%s", Convert.ToString(40000000));
            }

            // Return validate result
            bool valid = (ParentPage.gsFormError == "");
            // The form is valid only when no message was collected.
            return valid;
        }
        #endregion
        // Update record based on key values

        // 
        //  Update record based on key values
        // 
        #region "Edit row Method"
        public bool EditRow() {
            // Stays false unless the update runs without an exception; Row_Updated and the audit
            // trail run only when it ends up true.
            bool bEditRow = false;

            OdbcDataReader rsold = null;
            string sql;
            // Values for the QC history entry are taken from the current field values before the
            // update: empty text gives "" or "0", other values are HTML-encoded or unformatted
            // dates.
            string sPrimaryProduct = ew_SameStr(this.QualityVorlagen.CustomersProduct.CurrentValue, string.Empty) ? "" : ew_HtmlEncode(this.QualityVorlagen.CustomersProduct.CurrentValue);
            // An empty AG call date gives "0", which later converts to 0; a filled one is
            // unformatted from code 7 and must then be integer text for Convert.ToInt32.
            string sAGOn = ew_SameStr(this.QualityVorlagen.CustomersAGCallDate.CurrentValue, string.Empty) ? "0" : Convert.ToString(ew_UnFormatDateTime(this.QualityVorlagen.CustomersAGCallDate.CurrentValue, 7));
            string sQCMemo = ew_SameStr(this.QualityVorlagen.CustomersQCRemarks.CurrentValue, string.Empty) ? "" : ew_HtmlEncode(this.QualityVorlagen.CustomersQCRemarks.CurrentValue);
            // The booking date follows the same rule: empty gives "0", otherwise the unformatted
            // date text.
            string sOnBook = ew_SameStr(this.QualityVorlagen.CustomersBookDate.CurrentValue, string.Empty) ? "0" : Convert.ToString(ew_UnFormatDateTime(this.QualityVorlagen.CustomersBookDate.CurrentValue, 7));
            string sVoiceFile1 = ew_SameStr(this.QualityVorlagen.CustomersVoiceFile.CurrentValue, string.Empty) ? "" : ew_HtmlEncode(this.QualityVorlagen.CustomersVoiceFile.CurrentValue);
            string sVoiceFile2 = ew_SameStr(this.QualityVorlagen.CustomersVoiceFile2.CurrentValue, string.Empty) ? "" : ew_HtmlEncode(this.QualityVorlagen.CustomersVoiceFile2.CurrentValue);
            // Collects the column values to write, keyed by column name; only columns placed here
            // reach Update and the audit comparison.
            OrderedDictionary rsnew = new OrderedDictionary();
            OrderedDictionary rsoldValues = null;

            // The key filter becomes the current filter, so the SQL property selects this record's
            // old row.
            string sqlwrk = this.QualityVorlagen.KeyFilter;
            this.QualityVorlagen.CurrentFilter = sqlwrk;            
            sql = this.QualityVorlagen.SQL;

            // Get old row

            try {
                // Uses GetDataReader, not the temporary reader, so this reader is closed
                // explicitly on each path below.
                rsold = Conn.GetDataReader(sql);
            } catch (Exception e) {
                // On an exception rsold stays null and the next test gives false, with the message
                // already set.
                Message = e.Message;
                bEditRow = false;
            }
            // A null reader and a missing row both end in false; the reader is closed when it
            // exists.
            if (rsold == null || !rsold.Read()) {
                if (rsold != null)
                    rsold.Close();
                bEditRow = false;
            } else {
                try {
                    // Get old values
                    rsoldValues = Conn.GetRow(ref rsold);
                    // Posted values are written into rsnew through each field's SetDbValue; only
                    // the fields the form may change are handled this way.
                    this.QualityVorlagen.CustomersProduct.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersProduct.CurrentValue, "0", false);
                    this.QualityVorlagen.CustomersQCResult.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersQCResult.CurrentValue, 0, false);
                    // The QC agent, call date and call time are stamped with the current user and
                    // the current clock rather than taken from the form.
                    this.QualityVorlagen.CustomersQCAgent.DbValue = CurrentUserID();
                    rsnew["CustomersQCAgent"] = this.QualityVorlagen.CustomersQCAgent.DbValue;
                    this.QualityVorlagen.CustomersQCCallDate.DbValue = ew_CurrentDate();
                    rsnew["CustomersQCCallDate"] = this.QualityVorlagen.CustomersQCCallDate.DbValue;
                    this.QualityVorlagen.CustomersQCCallTime.DbValue = ew_CurrentTime();
                    rsnew["CustomersQCCallTime"] = this.QualityVorlagen.CustomersQCCallTime.DbValue;
                    // Follow-up date and time are converted back from display codes 7 and 3 before
                    // they are stored.
                    this.QualityVorlagen.CustomersQCAgainDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(this.QualityVorlagen.CustomersQCAgainDate.CurrentValue, 7), 0, false);
                    this.QualityVorlagen.CustomersQCAgainTime.SetDbValue(ref rsnew, ew_UnFormatTime(this.QualityVorlagen.CustomersQCAgainTime.CurrentValue, 3), 0, false);
                    this.QualityVorlagen.CustomersQCRemarks.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersQCRemarks.CurrentValue, System.DBNull.Value, false);

                    // Saves the upload state to session so RenderRow can restore it if the page is
                    // shown again.
                    this.QualityVorlagen.CustomersVoiceFile.Upload.SaveToSession();
                    // File columns change only when the upload action is "2" or "3"; otherwise the
                    // column is left out of rsnew and keeps its stored value.
                    if ((this.QualityVorlagen.CustomersVoiceFile.Upload.Action == "2" || this.QualityVorlagen.CustomersVoiceFile.Upload.Action == "3")) {
                        // DbValue now holds the old file name, which the file-saving step compares
                        // against and may delete.
                        this.QualityVorlagen.CustomersVoiceFile.Upload.DbValue = rsoldValues["CustomersVoiceFile"]; // Get original value
                        // Three cases: with no uploaded value the column is cleared; an upload
                        // with the same name as the old file keeps that name; a different name
                        // gets a name from ew_UploadFileNameEx for the upload folder.
                        if (Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile.Upload.Value)) {
                            rsnew["CustomersVoiceFile"] = System.DBNull.Value; // Clear file field
                        } else if (ew_SameText(this.QualityVorlagen.CustomersVoiceFile.Upload.FileName, this.QualityVorlagen.CustomersVoiceFile.Upload.DbValue)) { // Replace with another file
                            rsnew["CustomersVoiceFile"] = this.QualityVorlagen.CustomersVoiceFile.Upload.FileName;
                        } else { // Get new file
                            rsnew["CustomersVoiceFile"] = ew_UploadFileNameEx(ew_UploadPathEx(true, this.QualityVorlagen.CustomersVoiceFile.UploadPath), this.QualityVorlagen.CustomersVoiceFile.Upload.FileName);
                        }
                    }

                    // Same handling for the second voice file, using its own old value.
                    this.QualityVorlagen.CustomersVoiceFile2.Upload.SaveToSession();
                    if ((this.QualityVorlagen.CustomersVoiceFile2.Upload.Action == "2" || this.QualityVorlagen.CustomersVoiceFile2.Upload.Action == "3")) {
                        this.QualityVorlagen.CustomersVoiceFile2.Upload.DbValue = rsoldValues["CustomersVoiceFile2"]; // Get original value
                        if (Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile2.Upload.Value)) {
                            rsnew["CustomersVoiceFile2"] = System.DBNull.Value; // Clear file field
                        } else if (ew_SameText(this.QualityVorlagen.CustomersVoiceFile2.Upload.FileName, this.QualityVorlagen.CustomersVoiceFile2.Upload.DbValue)) { // Replace with another file
                            rsnew["CustomersVoiceFile2"] = this.QualityVorlagen.CustomersVoiceFile2.Upload.FileName;
                        } else { // Get new file
                            rsnew["CustomersVoiceFile2"] = ew_UploadFileNameEx(ew_UploadPathEx(true, this.QualityVorlagen.CustomersVoiceFile2.UploadPath), this.QualityVorlagen.CustomersVoiceFile2.Upload.FileName);
                        }
                    }
                    this.QualityVorlagen.CustomersBookDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(this.QualityVorlagen.CustomersBookDate.CurrentValue, 7), 0, false);
                    this.QualityVorlagen.CustomersGender.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersGender.CurrentValue, 0, false);
                    this.QualityVorlagen.CustomersTitle.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersTitle.CurrentValue, System.DBNull.Value, false);
                    this.QualityVorlagen.CustomersFirstname.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersFirstname.CurrentValue, "", false);
                    this.QualityVorlagen.CustomersLastname.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersLastname.CurrentValue, "", false);
                    this.QualityVorlagen.CustomersStreet.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersStreet.CurrentValue, "", false);
                    this.QualityVorlagen.CustomersZipCode.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersZipCode.CurrentValue, "", false);
                    this.QualityVorlagen.CustomersState.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersState.CurrentValue, "", false);
                    // The birth date converts back from code 7, like the other date fields.
                    this.QualityVorlagen.CustomersBirthDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(this.QualityVorlagen.CustomersBirthDate.CurrentValue, 7), 0, false);
                    this.QualityVorlagen.CustomersEmail.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersEmail.CurrentValue, System.DBNull.Value, false);
                    this.QualityVorlagen.CustomersLotto.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersLotto.CurrentValue, System.DBNull.Value, false);
                    this.QualityVorlagen.CustomersPass.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersPass.CurrentValue, System.DBNull.Value, false);
                    this.QualityVorlagen.CustomersBankName.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersBankName.CurrentValue, System.DBNull.Value, false);
                    this.QualityVorlagen.CustomersBankCode.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersBankCode.CurrentValue, System.DBNull.Value, false);
                    this.QualityVorlagen.CustomersAccountNumber.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersAccountNumber.CurrentValue, System.DBNull.Value, false);
                    this.QualityVorlagen.CustomersAccountOwner.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersAccountOwner.CurrentValue, System.DBNull.Value, false);
                    this.QualityVorlagen.CustomersPayAmount.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersPayAmount.CurrentValue, 0, false);
                    this.QualityVorlagen.CustomersPayMonthPeriod.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersPayMonthPeriod.CurrentValue, 0, false);
                    this.QualityVorlagen.CustomersIDNumber.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersIDNumber.CurrentValue, System.DBNull.Value, false);
                    this.QualityVorlagen.CustomersIDCity.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersIDCity.CurrentValue, System.DBNull.Value, false);
                    this.QualityVorlagen.CustomersIDDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(this.QualityVorlagen.CustomersIDDate.CurrentValue, 7), 0, false);
                    // The dog flag is written as a bool derived from the current value rather than
                    // as the "1" or "0" text that LoadRowValues stored.
                    this.QualityVorlagen.CustomersHasDog.SetDbValue(ref rsnew, ((this.QualityVorlagen.CustomersHasDog.CurrentValue != (object)"") && !Convert.IsDBNull(this.QualityVorlagen.CustomersHasDog.CurrentValue)), System.DBNull.Value, false);
                    this.QualityVorlagen.CustomersDogsName.SetDbValue(ref rsnew, this.QualityVorlagen.CustomersDogsName.CurrentValue, System.DBNull.Value, false);
                    // Bookkeeping columns are set here regardless of the form: OpenedBy to 0, plus
                    // modification time, user and client IP.
                    rsnew["CustomersOpenedBy"] = 0;
                    rsnew["CustomersModifiedDateTime"] = ew_CurrentDateTime();
                    rsnew["CustomersModifiedBy"] = CurrentUserID();
                    rsnew["CustomersLastIP"] = ew_CurrentUserIP();
                } catch (Exception e) {
                    // Any error while building rsnew sets the message, closes the reader, drops
                    // both uploads from session and returns at once, skipping Row_Updated and the
                    // audit trail.
                    Message = e.Message;
                    rsold.Close();
                    this.QualityVorlagen.CustomersVoiceFile.Upload.RemoveFromSession();
                    this.QualityVorlagen.CustomersVoiceFile2.Upload.RemoveFromSession();
                    return false;
                }
                // The reader is closed before Row_Updating runs; that hook gets the old values and
                // may change rsnew or refuse the update by returning false.
                rsold.Close();

                // Call Row Updating event
                if (this.QualityVorlagen.Row_Updating(rsoldValues, ref rsnew)) {

                    // A file is written only when the upload holds a value. With old "a.wav" and
                    // upload "b.wav", the new name is saved and "a.wav" is deleted below;
                    // uploading "a.wav" again overwrites the file and clears DbValue, so nothing
                    // is deleted.
                    if (!Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile.Upload.Value)) {
                        // Save file from Form object
                        if (ew_SameText(this.QualityVorlagen.CustomersVoiceFile.Upload.FileName, this.QualityVorlagen.CustomersVoiceFile.Upload.DbValue)) { // Update file path
                            this.QualityVorlagen.CustomersVoiceFile.Upload.SaveToFile(this.QualityVorlagen.CustomersVoiceFile.UploadPath, Convert.ToString(rsnew["CustomersVoiceFile"]), true);
                            // Clearing the old name stops the deletion step below from removing
                            // the file that was just written.
                            this.QualityVorlagen.CustomersVoiceFile.Upload.DbValue = ""; // Clear file field
                        } else {  // New file uploaded
                            this.QualityVorlagen.CustomersVoiceFile.Upload.SaveToFile(this.QualityVorlagen.CustomersVoiceFile.UploadPath, Convert.ToString(rsnew["CustomersVoiceFile"]), false);
                        }
                    }
                    // The old file is deleted only for actions "2" or "3", and only when an old
                    // name remains.
                    if ((this.QualityVorlagen.CustomersVoiceFile.Upload.Action == "2" || this.QualityVorlagen.CustomersVoiceFile.Upload.Action == "3")) {
                        if (ew_NotEmpty(this.QualityVorlagen.CustomersVoiceFile.Upload.DbValue))
                            ew_DeleteFile(ew_UploadPathEx(true, this.QualityVorlagen.CustomersVoiceFile.UploadPath) + this.QualityVorlagen.CustomersVoiceFile.Upload.DbValue); // Delete old file

                    }

                    // Same save-and-delete sequence for the second voice file.
                    if (!Convert.IsDBNull(this.QualityVorlagen.CustomersVoiceFile2.Upload.Value)) {
                        // Save file from Form object
                        if (ew_SameText(this.QualityVorlagen.CustomersVoiceFile2.Upload.FileName, this.QualityVorlagen.CustomersVoiceFile2.Upload.DbValue)) { // Update file path
                            this.QualityVorlagen.CustomersVoiceFile2.Upload.SaveToFile(this.QualityVorlagen.CustomersVoiceFile2.UploadPath, Convert.ToString(rsnew["CustomersVoiceFile2"]), true);
                            this.QualityVorlagen.CustomersVoiceFile2.Upload.DbValue = ""; // Clear file field
                        } else {  // New file uploaded
                            this.QualityVorlagen.CustomersVoiceFile2.Upload.SaveToFile(this.QualityVorlagen.CustomersVoiceFile2.UploadPath, Convert.ToString(rsnew["CustomersVoiceFile2"]), false);
                        }
                    }
                    if ((this.QualityVorlagen.CustomersVoiceFile2.Upload.Action == "2" || this.QualityVorlagen.CustomersVoiceFile2.Upload.Action == "3")) {
                        if (ew_NotEmpty(this.QualityVorlagen.CustomersVoiceFile2.Upload.DbValue))
                            ew_DeleteFile(ew_UploadPathEx(true, this.QualityVorlagen.CustomersVoiceFile2.UploadPath) + this.QualityVorlagen.CustomersVoiceFile2.Upload.DbValue); // Delete old file

                    }
                    try {
                        // Update receives rsnew by reference; an exception here sets the message
                        // and leaves bEditRow false.
                        this.QualityVorlagen.Update(ref rsnew);
                        bEditRow = true;
                        // The history entry converts its arguments with Convert.ToInt32, so
                        // callcenter, QC result, campaign, AG agent, user, customer ID and CCAdmin
                        // must be integer values here. An exception in the history entry only sets
                        // the message, since the row itself has already been updated.
                        try {
                            // The field values used here are the ones Page_Main loaded before
                            // EditRow, since RenderRow has not run yet; a value that is not
                            // integer text makes Convert.ToInt32 throw, which only sets the
                            // message.
                            this.QualityVorlagen.UpdateQCHistory(Convert.ToInt32(this.QualityVorlagen.CustomersCallcenter.CurrentValue), Convert.ToInt32(this.QualityVorlagen.CustomersQCResult.CurrentValue), sPrimaryProduct, Convert.ToInt32(this.QualityVorlagen.CustomersCampaign.CurrentValue), Convert.ToInt32(this.QualityVorlagen.CustomersAGAgent.CurrentValue), Convert.ToInt32(sAGOn), Convert.ToInt32(CurrentUserID()), Convert.ToInt32(this.QualityVorlagen.CustomersID.CurrentValue), Convert.ToInt32(this.QualityVorlagen.CustomersCCAdmin.CurrentValue), sQCMemo, Convert.ToInt32(sOnBook), sVoiceFile1, sVoiceFile2);
                        } catch (Exception exHistory) {
                            Message = exHistory.Message;
                        }
                    } catch (Exception e) {
                        Message = e.Message;
                        bEditRow = false;
                    }
                } else {
                    // A cancel message from Row_Updating is shown once and then cleared on the
                    // table object; otherwise the generic UpdateCancelled phrase is used.
                    if (this.QualityVorlagen.CancelMessage != "") {
                        Message = this.QualityVorlagen.CancelMessage;
                        this.QualityVorlagen.CancelMessage = "";
                    } else {
                        Message = Language.Phrase("UpdateCancelled");
                    }
                    bEditRow = false;
                }
            }

            // Call Row_Updated event

            if (bEditRow)
                this.QualityVorlagen.Row_Updated(rsoldValues, rsnew);
            // Row_Updated runs before the audit trail, and both run only after a successful
            // update, receiving the old and new values.
            if (bEditRow)
                WriteAuditTrailOnEdit(rsoldValues, rsnew);

            // Clean upload path if any

            this.QualityVorlagen.CustomersVoiceFile.Upload.RemoveFromSession();
            // Both uploads are removed from session on every path that reaches the end, whether
            // the update succeeded or failed.
            this.QualityVorlagen.CustomersVoiceFile2.Upload.RemoveFromSession();
            // Page_Main uses this result to choose between redirecting and re-rendering with the
            // posted values.
            return bEditRow;
        }
        #endregion
        // Write Audit Trail (add / edit / delete / view )

        // 
        //  Write Audit Trail (dummy record)
        // 
        #region "Write dummy record audit trail Method"
        public void WriteAuditTrailDummy(string typ) {
            // Writes one audit line of the given type for this table, with empty field, key and
            // value entries.
            string table = "QualityVorlagen";
            string usr;

            // Write Audit Trail

            string curDate = DateTime.Now.ToString("yyyyMMddHHmmss");
            // SCRIPT_NAME is the request's script path as reported by the server variables.
            string curScriptName = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            // The current user ID as text; Convert.ToString gives "" for null.
            usr = Convert.ToString(CurrentUserID());
            // The timestamp built just above uses yyyyMMddHHmmss, fourteen digits from the server
            // clock.
            ew_WriteAuditTrail("log", curDate, curScriptName, usr, typ, table, ew_CurrentUserIP(), "", "", "");
        }
        #endregion
        // 
        //  Write Audit Trail (edit page)
        // 
        #region "Write edit record audit trail Method"
        public void WriteAuditTrailOnEdit(OrderedDictionary RsOld, OrderedDictionary RsNew) {
            // Compares each column in the new values with the old row and writes one "U" audit
            // line per changed column, keyed by the old CustomersID.
            string table = "QualityVorlagen";
            string usr;
            object newvalue, oldvalue;
            string id = "";
            XTR7_CallcentermaskeCY.cField fld;

            // Write Audit Trail
            string dtkey = "";
            // dtkey starts empty, so the key is just the old CustomersID with no leading comma.
            if (dtkey != "")
                dtkey += ",";
            dtkey += System.Convert.ToString(RsOld["CustomersID"]);
            // One timestamp, script name and user are shared by all lines written for this edit.
            string curDate = DateTime.Now.ToString("yyyyMMddHHmmss");
            string curScriptName = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            usr = Convert.ToString(CurrentUserID());

            // The keys are copied into an array first, and only columns present in RsNew are
            // compared, so columns the update did not touch produce no audit line.
            string[] arKeyFld = new string[RsNew.Count];
            RsNew.Keys.CopyTo(arKeyFld, 0);
            foreach (string sFldKey in arKeyFld) {
                // Columns without a field object, and GUID or other-type fields, are skipped.
                fld = this.QualityVorlagen.FieldByName(sFldKey);
                if (fld != null && (fld.FldDataType != EW_DATATYPE_GUID && fld.FldDataType != EW_DATATYPE_OTHER)) {
                    bool bValueChanged;
                    oldvalue = RsOld[sFldKey];
                    newvalue = RsNew[sFldKey];
                    // Dates are compared by their format-8 text, so two values that give the same
                    // format-8 text count as unchanged.
                    if (fld.FldDataType == EW_DATATYPE_DATE) { // Date field
                        bValueChanged = !ew_SameStr(ew_FormatDateTime(oldvalue, 8), ew_FormatDateTime(newvalue, 8));
                    } else {
                        // All other types are compared with ew_CompareValue.
                        bValueChanged = !ew_CompareValue(oldvalue, newvalue);
                    }
                    if (bValueChanged) {
                        id = dtkey;
                        // For example, a QC agent changed from 12 to 15 writes one line with field
                        // CustomersQCAgent, old value 12 and new value 15; unchanged columns write
                        // nothing.
                        ew_WriteAuditTrail("log", curDate, curScriptName, usr, "U", table, sFldKey, id, oldvalue, newvalue);
                    }
                }
            }
        }
        #endregion
    }
}
