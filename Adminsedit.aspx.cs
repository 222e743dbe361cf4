/*
 * Serves the edit form for a single Admins record. Page_Load creates a cAdmins_edit object, whose
 * Page_Init checks login, password expiry, edit permission and user ID before Page_Main runs, and
 * Page_Unload disposes it. Page_Main takes the key from the AdminsID query value and applies a
 * Callcenters master link if one is requested. It then either loads the stored row for display
 * (action I) or applies a posted update (action U) through EditRow, and finally fills every
 * field's edit value in RenderRow. EditRow rejects a user name that another row already uses,
 * copies current values into a new-values dictionary, and after a successful update writes one
 * audit entry per changed column. Messages travel between requests in a session entry, and
 * Page_Terminate releases the connection and table objects before any redirect.
 */
using System;
using System.Collections;
using System.Data.Common;
using System.Data.Odbc;
using System.Globalization;
using System.Web;

public partial class Adminsedit : XTR7_CallcentermaskeCY {
    /// <summary>
    /// Inner page object for this request; it is assigned in Page_Load and stays null until then,
    /// which is why Page_Unload checks it before disposing.
    /// </summary>
    public Adminsedit.cAdmins_edit Admins_edit;

    /// <summary>
    /// Page_Init must run before Page_Main: it performs the security redirects and creates the
    /// ObjForm that Page_Main reads the posted action from. Buffering is switched on before
    /// Page_Main, so page output produced there stays in the buffer that Page_Terminate clears
    /// before a redirect.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        Admins_edit = new Adminsedit.cAdmins_edit(this);
        Admins_edit.Page_Init();
        Response.Buffer = true;
        // NoCache tells browsers and proxies not to reuse a stored copy, so returning to the page
        // shows the record as it now is in the database rather than an earlier rendering.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        Admins_edit.Page_Main();
    }

    protected void Page_Unload(object sender, System.EventArgs e)
    {
        // Dispose calls Page_Terminate with an empty URL, so cleanup at unload releases the
        // connection and tables without redirecting.
        if (Admins_edit != null)
            Admins_edit.Dispose();
    }
    /// <summary>
    /// Per-request controller for the edit page. It inherits shared helpers from XTR7Page, forwards
    /// its table objects to the outer page, and keeps scratch fields that RenderRow reuses for
    /// every lookup query.
    /// </summary>
    public class cAdmins_edit : XTR7Page, IDisposable {

        //
        // Table class (inherited from XTR7Page)
        //
        public new XTR7_CallcentermaskeCY.cAdmins Admins {
            // Both accessors go through ParentPage, so the cAdmins object created in the
            // constructor is stored on the outer page, and code there that reads Admins sees the
            // same instance, including its CurrentFilter and field values.
            get {
                return ParentPage.Admins;
            }
            set {
                ParentPage.Admins = value;
            }
        }

        //
        // Table class (inherited from XTR7Page)
        //
        public new XTR7_CallcentermaskeCY.cCallcenters Callcenters {
            // Same forwarding as Admins. This class uses the Callcenters object only for its
            // AddUserIDFilter and for the CallcentersID field set from the master link.
            get {
                return ParentPage.Callcenters;
            }
            set {
                ParentPage.Callcenters = value;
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

        // Debug Message
        public string DebugMsg {
            get {
                // The stored text is wrapped in a paragraph only when something was recorded. For
                // example, setting a and then b stores a<br />b and this returns <p>a<br />b</p>,
                // while an empty buffer returns the empty string unwrapped.
                return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
            }
            set {
                // Each new value is appended after a <br /> separator instead of replacing the
                // earlier text, so several debug notes in one request accumulate.
                if (m_DebugMsg != "")
                    m_DebugMsg += "<br />" + value;
                else
                    m_DebugMsg = value;
            }
        }


        // Message
        public string Message {
            get {
                // The message lives in session state rather than in a field. A message set just
                // before a Page_Terminate redirect, such as NoRecord or UpdateSuccess, is
                // therefore still available on the page the browser lands on.
                return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
            }
            set {
                // When a message is already pending, a new one is appended after <br> unless
                // ew_SameStr finds it matches the stored text; setting A twice and then B leaves
                // A<br>B.
                if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
                    if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
                        ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
                } else {
                    ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }

        // Show Message
        public void ShowMessage() {
            // Message_Showing receives the text by reference and may rewrite or blank it, and an
            // empty result prints nothing. The session entry is cleared afterwards in either case,
            // so a message is shown once.
            string sMessage = Message;
            Message_Showing(ref sMessage);
            if (sMessage != "")
                ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
            ew_Session["CallcentermaskeCY_Message"] = "";
        }

        protected string m_DebugMsg = "";

        // Page URL
        public string PageUrl
        {
            get
            {
                // The returned prefix always ends in ? or &, so callers can append name=value
                // pairs directly. With token mode on and a TableVar of X, the result is the
                // current page followed by ?t=X&.
                string sUrl = ew_CurrentPage() + "?";
                if (Admins.UseTokenInUrl)
                    sUrl += "t=" + Admins.TableVar + "&";
                return sUrl;
            }
        }

        //
        // Validate page request
        //
        // Checks if the HTTP method is POST and also validates token
        public bool IsPageRequest() {
            // With token mode on, a request belongs to this page only if its t value equals
            // Admins.TableVar. The query-string check runs after the form check, so a non-empty
            // query t decides the result even when the form carried a different one; with neither
            // present the answer is false. Without token mode every request is accepted.
            if (Admins.UseTokenInUrl) {
                bool isPageRequest = false;
                if (ObjForm != null)
                    isPageRequest = Admins.TableVar == ObjForm.GetValue("t");
                if (ew_Get("t") != "") 
                    isPageRequest = Admins.TableVar == ew_Get("t");
                return isPageRequest;
            } else {
                return true;
            }
        }

        public Adminsedit AspNetPage {
            // The cast succeeds only when the parent passed to the constructor is an Adminsedit;
            // any other XTR7_CallcentermaskeCY subclass makes this getter throw
            // InvalidCastException.
            get { return (Adminsedit)m_ParentPage; }
        }
        //
        // Class initialize
        //
        public cAdmins_edit(XTR7_CallcentermaskeCY APage) {
            // The parent reference is stored first because the Admins and Callcenters setters
            // below write through ParentPage. The Language object is created before either table
            // object, and the connection is created last.
            m_ParentPage = APage;
            m_Page = this;
            m_PageID = "edit";
            m_PageObjName = "Admins_edit";
            m_PageObjTypeName = ("cAdmins_edit");

            // Language object
            Language = new XTR7_CallcentermaskeCY.cLanguage(this);
            // Table object (Admins)
            m_TableName = "Admins";
            Admins = new XTR7_CallcentermaskeCY.cAdmins(this);
            // Table object (Callcenters)
            Callcenters = new XTR7_CallcentermaskeCY.cCallcenters(this);

            // Connect to Database
            Conn = new XTR7_CallcentermaskeCY.cConnection();
        }

        // Initialize page object when first request
        public void Page_Init() {
            // User profile
            UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
            // Load user profile
            UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));
            // The checks below run in a set order, and each failing one ends in Page_Terminate
            // with a target page. HttpResponse.Redirect with a single URL argument ends the
            // response, so after such a redirect the remaining checks, the form object and
            // Page_Main do not run for this request.
            Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
            // A password past expiry sends the user to changepwd.aspx before any login or
            // permission check is attempted.
            if (Security.IsPasswordExpired())
                Page_Terminate("changepwd.aspx");
            // AutoLogin is tried only for a user who is not logged in. The second IsLoggedIn check
            // then decides whether the current URL is saved and the user is sent to login.aspx.
            if (!Security.IsLoggedIn()) Security.AutoLogin();
            if (!Security.IsLoggedIn()) {
                Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            // Table permissions are loaded for TableName between the Loading and Loaded hooks, and
            // CanEdit below is read only after that.
            Security.TablePermission_Loading();
            Security.LoadCurrentUserLevel(TableName);
            Security.TablePermission_Loaded();
            // A user without edit permission is returned to Adminslist.aspx, and the current URL
            // is saved first, as for the login redirect.
            if (!Security.CanEdit) {
                Security.SaveLastUrl();
                Page_Terminate("Adminslist.aspx"); // Invalid permission, return to list
            }
            // Loading the user ID is bracketed by the same kind of hooks, and LoadUserID runs only
            // for a logged-in user.
            Security.UserID_Loading();
            if (Security.IsLoggedIn()) Security.LoadUserID();
            Security.UserID_Loaded();
            // A logged-in user whose CurrentUserID is empty gets the NoPermission message, which
            // survives the redirect to the list because Message is held in session.
            if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
                Message = Language.Phrase("NoPermission");
                Page_Terminate("Adminslist.aspx"); // Return to list page
            }

            // The profile is checked against the ASP.NET session ID. A valid profile is written
            // back to the database for any user who is not the system administrator; for an
            // invalid one, the UserProfileCorrupted phrase is written straight into the response
            // and the request continues.
            if (UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID)) {
                if (!(Security.IsSysAdmin())) UserProfile.SaveProfileToDatabase(CurrentUserName());
            } else {
                System.Web.HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
            }
            // ObjForm is created only after all checks pass. Page_Main reads a_edit from it and
            // LoadFormValues reads every field from it, so neither may run before Page_Init.
            ObjForm = new XTR7_CallcentermaskeCY.cFormObj();

            // Global Page Loading event (in Userfn.cs)
            ParentPage.Page_Loading();

            // Page Load event
            Page_Load();

        }

        #region IDisposable Support
        /// <summary>
        /// Dispose passes an empty URL, so Page_Terminate only releases resources and never
        /// redirects from here.
        /// </summary>
        public void Dispose() {
            Page_Terminate("");
        }
        #endregion

        // Page_Terminate
        public void Page_Terminate(string url) {
            // Teardown runs the page and global unload hooks first, then disposes the connection
            // and releases the table objects, and only then lets Page_Redirecting rewrite the
            // target URL. An empty URL after the hook means no redirect.
            Page_Unload();
            ParentPage.Page_Unloaded();
            Conn.Dispose();
            Security = null;
            Admins.Dispose();
            Callcenters.Dispose();

            ObjForm = null;
            string sUrl = url;
            Page_Redirecting(ref sUrl);

            if (sUrl != "") {
                // Response.Clear drops any buffered page output so the redirect response carries
                // none of it; Redirect then ends the response.
                System.Web.HttpContext.Current.Response.Clear(); System.Web.HttpContext.Current.Response.Redirect(sUrl);
            }
        }

        /// <summary>
        /// These are scratch fields shared by the lookup blocks in RenderRow. Each block assigns
        /// the ones it uses before reading them, but the values left by one block remain in these
        /// fields afterwards.
        /// </summary>
        ArrayList RsWrk;
        DbDataReader drWrk;
        string sSqlWrk;
        string sWhereWrk;
        string sFilterWrk;
        string[] arwrk;
        ArrayList alwrk;
        System.Collections.Specialized.OrderedDictionary odwrk;
        string[] armultiwrk;

        /// <summary>
        /// SetUpMasterDetail builds these master and detail filters; they are copied to
        /// Admins.MasterFilter and DetailFilter only when the master link is valid.
        /// </summary>
        public string sDbMasterFilter = "";
        public string sDbDetailFilter = "";

        // Page Main
        public void Page_Main() {
            // The record key is taken from the AdminsID query value when present; the empty-key
            // check below decides whether the page can go on.
            if (ew_Get("AdminsID") != "") {
                Admins.AdminsID.QueryStringValue = ew_Get("AdminsID");
            }

            // Set up Master/Detail based on QueryString
            SetUpMasterDetail();

            // Process form if post back
            if (ObjForm.GetValue("a_edit") != "") {
                // A post carries its action in a_edit, and LoadFormValues then copies every posted
                // x_ and o_ value into the field objects before validation. Only action U is
                // handled by the switch below; any other posted value matches neither case and the
                // page just renders.
                Admins.CurrentAction = ObjForm.GetValue("a_edit"); // Get form action
                LoadFormValues(); // Get form values

                // Validate form
                if (!ValidateForm()) {
                    // On a validation failure the action is cleared so neither switch case runs,
                    // and gsFormError becomes the message. The stored row is reloaded and then
                    // overwritten by the posted values, so the form shows the user's input rather
                    // than the database values.
                    Admins.CurrentAction = ""; // Form error, reset action
                    Message = ParentPage.gsFormError;
                    Admins.EventCancelled = true; // Event cancelled
                    LoadRow();
                    RestoreFormValues();
                }
            } else {
                // Without a posted action the page loads the stored record for editing.
                Admins.CurrentAction = "I"; // Default action is display
            }

            // Check if valid key
            if (ew_Empty(Admins.AdminsID.CurrentValue)) {
                // An empty key can select no record, so the user is returned to the list before
                // any query runs.
                Page_Terminate("Adminslist.aspx"); // Invalid key, return to list
            }

            // Perform current action
            switch (Admins.CurrentAction) {
                case "I": // Get a record to display
                    // LoadRow returns false both for a missing record and for a failed query;
                    // either case sets NoRecord and leaves for the list.
                    if (!LoadRow()) { // Load record based on key
                        Message = Language.Phrase("NoRecord"); // No record found
                        Page_Terminate("Adminslist.aspx"); // No matching record, return to list
                    }
                    break;
                case "U": // Update
                    // SendEmail is set on the table object before EditRow runs the update together
                    // with its Row_Updating and Row_Updated events.
                    Admins.SendEmail = true; // Send email on update success
                    if (EditRow()) { // Update record based on key
                        Message = Language.Phrase("UpdateSuccess"); // Update success
                        string sReturnUrl = Admins.ReturnUrl;
                        // When the caller was the view page, the return goes to Admins.ViewUrl
                        // instead of the stored return URL, so the redirect names this record
                        // directly. Any other caller gets ReturnUrl unchanged.
                        if (ew_GetPageName(sReturnUrl) == "Adminsview.aspx")
                            sReturnUrl = Admins.ViewUrl; // View paging, return to view page with keyurl directly
                        Page_Terminate(sReturnUrl); // Return to caller
                    } else {
                        // A failed update keeps the user on the form: the stored row is reloaded,
                        // the posted values are put back over it, and the message set inside
                        // EditRow is shown with the form.
                        Admins.EventCancelled = true; // Event cancelled
                        LoadRow(); // Restore form values
                        RestoreFormValues();
                    }
                    break;
            }

            // Render the record
            Admins.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_EDIT; // Render as Edit
            // RowType is set to the edit type just before this call, so only the edit branch of
            // RenderRow runs from here, whether the row came from the database or from the
            // restored form.
            RenderRow();
        }

        //
        //  Get upload files
        //
        public void GetUploadFiles() {
        }

        //
        // Load default values
        //
        public void LoadDefaultValues() {
        }

        // Load form values
        public void LoadFormValues() {
            // Each column is read twice from the post: x_ holds the edited value and o_ the value
            // the form was rendered with. Adding a column means adding a pair here, a line in
            // RestoreFormValues and in LoadRowValues, a block in both branches of RenderRow, and a
            // SetDbValue call in EditRow.
            Admins.AdminsID.FormValue = ObjForm.GetValue("x_AdminsID"); 
            Admins.AdminsID.OldValue = ObjForm.GetValue("o_AdminsID");
            Admins.AdminsActive.FormValue = ObjForm.GetValue("x_AdminsActive"); 
            Admins.AdminsActive.OldValue = ObjForm.GetValue("o_AdminsActive");
            Admins.AdminsCommission.FormValue = ObjForm.GetValue("x_AdminsCommission"); 
            Admins.AdminsCommission.OldValue = ObjForm.GetValue("o_AdminsCommission");
            Admins.AdminsLevel.FormValue = ObjForm.GetValue("x_AdminsLevel"); 
            Admins.AdminsLevel.OldValue = ObjForm.GetValue("o_AdminsLevel");
            Admins.AdminsCallcenter.FormValue = ObjForm.GetValue("x_AdminsCallcenter"); 
            Admins.AdminsCallcenter.OldValue = ObjForm.GetValue("o_AdminsCallcenter");
            Admins.AdminsName.FormValue = ObjForm.GetValue("x_AdminsName"); 
            Admins.AdminsName.OldValue = ObjForm.GetValue("o_AdminsName");
            Admins.AdminsNickname.FormValue = ObjForm.GetValue("x_AdminsNickname"); 
            Admins.AdminsNickname.OldValue = ObjForm.GetValue("o_AdminsNickname");
            Admins.AdminsUser.FormValue = ObjForm.GetValue("x_AdminsUser"); 
            Admins.AdminsUser.OldValue = ObjForm.GetValue("o_AdminsUser");
            Admins.AdminsPass.FormValue = ObjForm.GetValue("x_AdminsPass"); 
            Admins.AdminsPass.OldValue = ObjForm.GetValue("o_AdminsPass");
            Admins.AdminsEmail.FormValue = ObjForm.GetValue("x_AdminsEmail"); 
            Admins.AdminsEmail.OldValue = ObjForm.GetValue("o_AdminsEmail");
            Admins.AdminsBirthDate.FormValue = ObjForm.GetValue("x_AdminsBirthDate"); 
            Admins.AdminsBirthDate.OldValue = ObjForm.GetValue("o_AdminsBirthDate");
            Admins.AdminsPhone.FormValue = ObjForm.GetValue("x_AdminsPhone"); 
            Admins.AdminsPhone.OldValue = ObjForm.GetValue("o_AdminsPhone");
            Admins.AdminsHandy.FormValue = ObjForm.GetValue("x_AdminsHandy"); 
            Admins.AdminsHandy.OldValue = ObjForm.GetValue("o_AdminsHandy");
            Admins.AdminsAddress.FormValue = ObjForm.GetValue("x_AdminsAddress"); 
            Admins.AdminsAddress.OldValue = ObjForm.GetValue("o_AdminsAddress");
            Admins.AdminsDate.FormValue = ObjForm.GetValue("x_AdminsDate"); 
            Admins.AdminsDate.OldValue = ObjForm.GetValue("o_AdminsDate");
            Admins.AdminsBank.FormValue = ObjForm.GetValue("x_AdminsBank"); 
            Admins.AdminsBank.OldValue = ObjForm.GetValue("o_AdminsBank");
            Admins.AdminsBankCode.FormValue = ObjForm.GetValue("x_AdminsBankCode"); 
            Admins.AdminsBankCode.OldValue = ObjForm.GetValue("o_AdminsBankCode");
            Admins.AdminsAccount.FormValue = ObjForm.GetValue("x_AdminsAccount"); 
            Admins.AdminsAccount.OldValue = ObjForm.GetValue("o_AdminsAccount");
            Admins.AdminsTCKimlik.FormValue = ObjForm.GetValue("x_AdminsTCKimlik"); 
            Admins.AdminsTCKimlik.OldValue = ObjForm.GetValue("o_AdminsTCKimlik");
            Admins.AdminsSSKNumber.FormValue = ObjForm.GetValue("x_AdminsSSKNumber"); 
            Admins.AdminsSSKNumber.OldValue = ObjForm.GetValue("o_AdminsSSKNumber");
            Admins.AdminsSSKStartDate.FormValue = ObjForm.GetValue("x_AdminsSSKStartDate"); 
            Admins.AdminsSSKStartDate.OldValue = ObjForm.GetValue("o_AdminsSSKStartDate");
            Admins.AdminsSSKEndDate.FormValue = ObjForm.GetValue("x_AdminsSSKEndDate"); 
            Admins.AdminsSSKEndDate.OldValue = ObjForm.GetValue("o_AdminsSSKEndDate");
            Admins.AdminsParentID.FormValue = ObjForm.GetValue("x_AdminsParentID"); 
            Admins.AdminsParentID.OldValue = ObjForm.GetValue("o_AdminsParentID");
            Admins.AdminsCallType.FormValue = ObjForm.GetValue("x_AdminsCallType"); 
            Admins.AdminsCallType.OldValue = ObjForm.GetValue("o_AdminsCallType");
            Admins.AdminsBranches.FormValue = ObjForm.GetValue("x_AdminsBranches"); 
            Admins.AdminsBranches.OldValue = ObjForm.GetValue("o_AdminsBranches");
            Admins.AdminsProfile.FormValue = ObjForm.GetValue("x_AdminsProfile"); 
            Admins.AdminsProfile.OldValue = ObjForm.GetValue("o_AdminsProfile");
        }

        // Restore form values
        public void RestoreFormValues() {
            // Copies each posted value into CurrentValue, which RenderRow and EditRow read.
            // Callers run LoadRow first and this second, so the posted values replace the freshly
            // loaded ones.
            Admins.AdminsID.CurrentValue = Admins.AdminsID.FormValue;
            Admins.AdminsActive.CurrentValue = Admins.AdminsActive.FormValue;
            Admins.AdminsCommission.CurrentValue = Admins.AdminsCommission.FormValue;
            Admins.AdminsLevel.CurrentValue = Admins.AdminsLevel.FormValue;
            Admins.AdminsCallcenter.CurrentValue = Admins.AdminsCallcenter.FormValue;
            Admins.AdminsName.CurrentValue = Admins.AdminsName.FormValue;
            Admins.AdminsNickname.CurrentValue = Admins.AdminsNickname.FormValue;
            Admins.AdminsUser.CurrentValue = Admins.AdminsUser.FormValue;
            Admins.AdminsPass.CurrentValue = Admins.AdminsPass.FormValue;
            Admins.AdminsEmail.CurrentValue = Admins.AdminsEmail.FormValue;
            Admins.AdminsBirthDate.CurrentValue = Admins.AdminsBirthDate.FormValue;
            Admins.AdminsPhone.CurrentValue = Admins.AdminsPhone.FormValue;
            Admins.AdminsHandy.CurrentValue = Admins.AdminsHandy.FormValue;
            Admins.AdminsAddress.CurrentValue = Admins.AdminsAddress.FormValue;
            Admins.AdminsDate.CurrentValue = Admins.AdminsDate.FormValue;
            Admins.AdminsBank.CurrentValue = Admins.AdminsBank.FormValue;
            Admins.AdminsBankCode.CurrentValue = Admins.AdminsBankCode.FormValue;
            Admins.AdminsAccount.CurrentValue = Admins.AdminsAccount.FormValue;
            Admins.AdminsTCKimlik.CurrentValue = Admins.AdminsTCKimlik.FormValue;
            Admins.AdminsSSKNumber.CurrentValue = Admins.AdminsSSKNumber.FormValue;
            Admins.AdminsSSKStartDate.CurrentValue = Admins.AdminsSSKStartDate.FormValue;
            Admins.AdminsSSKEndDate.CurrentValue = Admins.AdminsSSKEndDate.FormValue;
            Admins.AdminsParentID.CurrentValue = Admins.AdminsParentID.FormValue;
            Admins.AdminsCallType.CurrentValue = Admins.AdminsCallType.FormValue;
            Admins.AdminsBranches.CurrentValue = Admins.AdminsBranches.FormValue;
            Admins.AdminsProfile.CurrentValue = Admins.AdminsProfile.FormValue;
        }

        // Load row based on key values
        public bool LoadRow() {
            OdbcDataReader dr = null;
            // Row_Selecting can change the key filter through the ref argument. The filter is
            // assigned to CurrentFilter before Admins.SQL is read, the same order EditRow uses
            // when it loads a record.
            string sFilter = Admins.KeyFilter;

            // Call Row Selecting event
            Admins.Row_Selecting(ref sFilter);

            // Load SQL based on filter
            Admins.CurrentFilter = sFilter;
            string sSql = Admins.SQL;
            try {
                // Any exception from the query or from reading values is swallowed and reported as
                // false, the same result as an empty read. The finally block closes the temporary
                // reader on every path, including the early return.
                dr = Conn.GetTempDataReader(sSql); // Load records
                if (!dr.Read()) return false;
                // Only the first row returned is used, and Row_Selected is called with the reader
                // still positioned on it.
                LoadRowValues(ref dr); // Load row values
                Admins.Row_Selected(dr);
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
            // The two flag columns are turned into the strings 1 and 0, matching the option values
            // built for them in RenderRow and the comparison with 1 in EditRow. A true database
            // value therefore selects the + and Komission options.
            Admins.AdminsID.DbValue = RsRow["AdminsID"];
            Admins.AdminsActive.DbValue = (ew_ConvertToBool(RsRow["AdminsActive"])) ? "1" : "0";
            Admins.AdminsCommission.DbValue = (ew_ConvertToBool(RsRow["AdminsCommission"])) ? "1" : "0";
            Admins.AdminsLevel.DbValue = RsRow["AdminsLevel"];
            Admins.AdminsCallcenter.DbValue = RsRow["AdminsCallcenter"];
            Admins.AdminsName.DbValue = RsRow["AdminsName"];
            Admins.AdminsNickname.DbValue = RsRow["AdminsNickname"];
            Admins.AdminsUser.DbValue = RsRow["AdminsUser"];
            Admins.AdminsPass.DbValue = RsRow["AdminsPass"];
            Admins.AdminsEmail.DbValue = RsRow["AdminsEmail"];
            Admins.AdminsBirthDate.DbValue = RsRow["AdminsBirthDate"];
            Admins.AdminsPhone.DbValue = RsRow["AdminsPhone"];
            Admins.AdminsHandy.DbValue = RsRow["AdminsHandy"];
            Admins.AdminsAddress.DbValue = RsRow["AdminsAddress"];
            Admins.AdminsDate.DbValue = RsRow["AdminsDate"];
            Admins.AdminsBank.DbValue = RsRow["AdminsBank"];
            Admins.AdminsBankCode.DbValue = RsRow["AdminsBankCode"];
            Admins.AdminsAccount.DbValue = RsRow["AdminsAccount"];
            Admins.AdminsTCKimlik.DbValue = RsRow["AdminsTCKimlik"];
            Admins.AdminsSSKNumber.DbValue = RsRow["AdminsSSKNumber"];
            Admins.AdminsSSKStartDate.DbValue = RsRow["AdminsSSKStartDate"];
            Admins.AdminsSSKEndDate.DbValue = RsRow["AdminsSSKEndDate"];
            Admins.AdminsParentID.DbValue = RsRow["AdminsParentID"];
            Admins.AdminsCallType.DbValue = RsRow["AdminsCallType"];
            Admins.AdminsBranches.DbValue = RsRow["AdminsBranches"];
            Admins.AdminsProfile.DbValue = RsRow["AdminsProfile"];
        }

        // Render row values based on field settings
        public void RenderRow() {
            // Call Row Rendering event
            Admins.Row_Rendering();

            //
            //  Common render codes
            //

            // AdminsID
            Admins.AdminsID.CellCssStyle = "";
            // Every render starts by clearing each field's cell style, cell class and three
            // attribute collections, so settings from an earlier render of the same field objects
            // do not carry into this one. The same block is repeated for every column.
            Admins.AdminsID.CellCssClass = "";
            Admins.AdminsID.CellAttrs.Clear(); Admins.AdminsID.ViewAttrs.Clear(); Admins.AdminsID.EditAttrs.Clear();

            // AdminsActive
            Admins.AdminsActive.CellCssStyle = "";
            Admins.AdminsActive.CellCssClass = "";
            Admins.AdminsActive.CellAttrs.Clear(); Admins.AdminsActive.ViewAttrs.Clear(); Admins.AdminsActive.EditAttrs.Clear();

            // AdminsCommission
            Admins.AdminsCommission.CellCssStyle = "";
            Admins.AdminsCommission.CellCssClass = "";
            Admins.AdminsCommission.CellAttrs.Clear(); Admins.AdminsCommission.ViewAttrs.Clear(); Admins.AdminsCommission.EditAttrs.Clear();

            // AdminsLevel
            Admins.AdminsLevel.CellCssStyle = "";
            Admins.AdminsLevel.CellCssClass = "";
            Admins.AdminsLevel.CellAttrs.Clear(); Admins.AdminsLevel.ViewAttrs.Clear(); Admins.AdminsLevel.EditAttrs.Clear();

            // AdminsCallcenter
            Admins.AdminsCallcenter.CellCssStyle = "";
            Admins.AdminsCallcenter.CellCssClass = "";
            Admins.AdminsCallcenter.CellAttrs.Clear(); Admins.AdminsCallcenter.ViewAttrs.Clear(); Admins.AdminsCallcenter.EditAttrs.Clear();

            // AdminsName
            Admins.AdminsName.CellCssStyle = "";
            Admins.AdminsName.CellCssClass = "";
            Admins.AdminsName.CellAttrs.Clear(); Admins.AdminsName.ViewAttrs.Clear(); Admins.AdminsName.EditAttrs.Clear();

            // AdminsNickname
            Admins.AdminsNickname.CellCssStyle = "";
            Admins.AdminsNickname.CellCssClass = "";
            Admins.AdminsNickname.CellAttrs.Clear(); Admins.AdminsNickname.ViewAttrs.Clear(); Admins.AdminsNickname.EditAttrs.Clear();

            // AdminsUser
            Admins.AdminsUser.CellCssStyle = "";
            Admins.AdminsUser.CellCssClass = "";
            Admins.AdminsUser.CellAttrs.Clear(); Admins.AdminsUser.ViewAttrs.Clear(); Admins.AdminsUser.EditAttrs.Clear();

            // AdminsPass
            Admins.AdminsPass.CellCssStyle = "";
            Admins.AdminsPass.CellCssClass = "";
            Admins.AdminsPass.CellAttrs.Clear(); Admins.AdminsPass.ViewAttrs.Clear(); Admins.AdminsPass.EditAttrs.Clear();

            // AdminsEmail
            Admins.AdminsEmail.CellCssStyle = "";
            Admins.AdminsEmail.CellCssClass = "";
            Admins.AdminsEmail.CellAttrs.Clear(); Admins.AdminsEmail.ViewAttrs.Clear(); Admins.AdminsEmail.EditAttrs.Clear();

            // AdminsBirthDate
            Admins.AdminsBirthDate.CellCssStyle = "";
            Admins.AdminsBirthDate.CellCssClass = "";
            Admins.AdminsBirthDate.CellAttrs.Clear(); Admins.AdminsBirthDate.ViewAttrs.Clear(); Admins.AdminsBirthDate.EditAttrs.Clear();

            // AdminsPhone
            Admins.AdminsPhone.CellCssStyle = "";
            Admins.AdminsPhone.CellCssClass = "";
            Admins.AdminsPhone.CellAttrs.Clear(); Admins.AdminsPhone.ViewAttrs.Clear(); Admins.AdminsPhone.EditAttrs.Clear();

            // AdminsHandy
            Admins.AdminsHandy.CellCssStyle = "";
            Admins.AdminsHandy.CellCssClass = "";
            Admins.AdminsHandy.CellAttrs.Clear(); Admins.AdminsHandy.ViewAttrs.Clear(); Admins.AdminsHandy.EditAttrs.Clear();

            // AdminsAddress
            Admins.AdminsAddress.CellCssStyle = "";
            Admins.AdminsAddress.CellCssClass = "";
            Admins.AdminsAddress.CellAttrs.Clear(); Admins.AdminsAddress.ViewAttrs.Clear(); Admins.AdminsAddress.EditAttrs.Clear();

            // AdminsDate
            Admins.AdminsDate.CellCssStyle = "";
            Admins.AdminsDate.CellCssClass = "";
            Admins.AdminsDate.CellAttrs.Clear(); Admins.AdminsDate.ViewAttrs.Clear(); Admins.AdminsDate.EditAttrs.Clear();

            // AdminsBank
            Admins.AdminsBank.CellCssStyle = "";
            Admins.AdminsBank.CellCssClass = "";
            Admins.AdminsBank.CellAttrs.Clear(); Admins.AdminsBank.ViewAttrs.Clear(); Admins.AdminsBank.EditAttrs.Clear();

            // AdminsBankCode
            Admins.AdminsBankCode.CellCssStyle = "";
            Admins.AdminsBankCode.CellCssClass = "";
            Admins.AdminsBankCode.CellAttrs.Clear(); Admins.AdminsBankCode.ViewAttrs.Clear(); Admins.AdminsBankCode.EditAttrs.Clear();

            // AdminsAccount
            Admins.AdminsAccount.CellCssStyle = "";
            Admins.AdminsAccount.CellCssClass = "";
            Admins.AdminsAccount.CellAttrs.Clear(); Admins.AdminsAccount.ViewAttrs.Clear(); Admins.AdminsAccount.EditAttrs.Clear();

            // AdminsTCKimlik
            Admins.AdminsTCKimlik.CellCssStyle = "";
            Admins.AdminsTCKimlik.CellCssClass = "";
            Admins.AdminsTCKimlik.CellAttrs.Clear(); Admins.AdminsTCKimlik.ViewAttrs.Clear(); Admins.AdminsTCKimlik.EditAttrs.Clear();

            // AdminsSSKNumber
            Admins.AdminsSSKNumber.CellCssStyle = "";
            Admins.AdminsSSKNumber.CellCssClass = "";
            Admins.AdminsSSKNumber.CellAttrs.Clear(); Admins.AdminsSSKNumber.ViewAttrs.Clear(); Admins.AdminsSSKNumber.EditAttrs.Clear();

            // AdminsSSKStartDate
            Admins.AdminsSSKStartDate.CellCssStyle = "";
            Admins.AdminsSSKStartDate.CellCssClass = "";
            Admins.AdminsSSKStartDate.CellAttrs.Clear(); Admins.AdminsSSKStartDate.ViewAttrs.Clear(); Admins.AdminsSSKStartDate.EditAttrs.Clear();

            // AdminsSSKEndDate
            Admins.AdminsSSKEndDate.CellCssStyle = "";
            Admins.AdminsSSKEndDate.CellCssClass = "";
            Admins.AdminsSSKEndDate.CellAttrs.Clear(); Admins.AdminsSSKEndDate.ViewAttrs.Clear(); Admins.AdminsSSKEndDate.EditAttrs.Clear();

            // AdminsParentID
            Admins.AdminsParentID.CellCssStyle = "";
            Admins.AdminsParentID.CellCssClass = "";
            Admins.AdminsParentID.CellAttrs.Clear(); Admins.AdminsParentID.ViewAttrs.Clear(); Admins.AdminsParentID.EditAttrs.Clear();

            // AdminsCallType
            Admins.AdminsCallType.CellCssStyle = "";
            Admins.AdminsCallType.CellCssClass = "";
            Admins.AdminsCallType.CellAttrs.Clear(); Admins.AdminsCallType.ViewAttrs.Clear(); Admins.AdminsCallType.EditAttrs.Clear();

            // AdminsBranches
            Admins.AdminsBranches.CellCssStyle = "";
            Admins.AdminsBranches.CellCssClass = "";
            Admins.AdminsBranches.CellAttrs.Clear(); Admins.AdminsBranches.ViewAttrs.Clear(); Admins.AdminsBranches.EditAttrs.Clear();

            // AdminsProfile
            Admins.AdminsProfile.CellCssStyle = "";
            Admins.AdminsProfile.CellCssClass = "";
            Admins.AdminsProfile.CellAttrs.Clear(); Admins.AdminsProfile.ViewAttrs.Clear(); Admins.AdminsProfile.EditAttrs.Clear();
            // In the view branch each field's ViewValue is derived from CurrentValue: flags become
            // constant labels, foreign keys are looked up to names, text is upper-cased,
            // lower-cased or trimmed, and dates are formatted.
            if (Admins.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW) { // View row

                // AdminsID
                Admins.AdminsID.ViewValue = Admins.AdminsID.CurrentValue;
                Admins.AdminsID.CssStyle = "";
                Admins.AdminsID.CssClass = "";
                Admins.AdminsID.ViewCustomAttributes = "";

                // AdminsActive
                if (Convert.ToString(Admins.AdminsActive.CurrentValue) == Convert.ToString(1)) {
                    Admins.AdminsActive.ViewValue = "+";
                } else {
                    Admins.AdminsActive.ViewValue = "-";
                }
                Admins.AdminsActive.CssStyle = "font-weight:bold;text-align:center;";
                Admins.AdminsActive.CssClass = "";
                Admins.AdminsActive.ViewCustomAttributes = "";

                // AdminsCommission
                if (Convert.ToString(Admins.AdminsCommission.CurrentValue) == Convert.ToString(1)) {
                    Admins.AdminsCommission.ViewValue = "Komission";
                } else {
                    Admins.AdminsCommission.ViewValue = "Festlohn";
                }
                Admins.AdminsCommission.CssStyle = "";
                Admins.AdminsCommission.CssClass = "";
                Admins.AdminsCommission.ViewCustomAttributes = "";

                // AdminsLevel
                if ((Security.CurrentUserLevel & 16) == 16) { // Admin
                    if (ew_NotEmpty(Admins.AdminsLevel.CurrentValue)) {
                        // NumericFilterValue lets only a parsed integer into the SQL. For
                        // AdminsLevel 3 the query becomes SELECT [UserLevelName] FROM [UserLevels]
                        // WHERE ([UserLevelID] > 0) AND ([UserLevelID] = 3) ORDER BY [UserLevelID]
                        // Asc; the empty-string tests keep the AND joins correct whichever parts
                        // are present.
                        sFilterWrk = "[UserLevelID] = " + NumericFilterValue(Admins.AdminsLevel.CurrentValue) + "";
                        sSqlWrk = "SELECT [UserLevelName] FROM [UserLevels]";
                        sWhereWrk = "";
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "([UserLevelID] > 0)";
                        if (sFilterWrk != "") {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [UserLevelID] Asc";
                        drWrk = Conn.GetTempDataReader(sSqlWrk);
                        // The first matching name is shown, and when no level row matches the raw
                        // ID is shown instead. The temporary reader is closed before the next
                        // lookup opens one.
                        if (drWrk.Read()) {
                            Admins.AdminsLevel.ViewValue = drWrk["UserLevelName"];
                        } else {
                            Admins.AdminsLevel.ViewValue = Admins.AdminsLevel.CurrentValue;
                        }
                        Conn.CloseTempDataReader();
                    } else {
                        // An empty level shows as DBNull, which later string conversions turn into
                        // an empty string.
                        Admins.AdminsLevel.ViewValue = System.DBNull.Value;
                    }
                } else {
                    Admins.AdminsLevel.ViewValue = "********";
                }
                Admins.AdminsLevel.CssStyle = "";
                Admins.AdminsLevel.CssClass = "";
                Admins.AdminsLevel.ViewCustomAttributes = "";

                // AdminsCallcenter
                if (ew_NotEmpty(Admins.AdminsCallcenter.CurrentValue)) {
                    // The same lookup pattern runs against Callcenters with no extra condition,
                    // and an unknown ID falls back to the raw value.
                    sFilterWrk = "[CallcentersID] = " + NumericFilterValue(Admins.AdminsCallcenter.CurrentValue) + "";
                    sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
                    sWhereWrk = "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallcentersName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        Admins.AdminsCallcenter.ViewValue = drWrk["CallcentersName"];
                    } else {
                        Admins.AdminsCallcenter.ViewValue = Admins.AdminsCallcenter.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    Admins.AdminsCallcenter.ViewValue = System.DBNull.Value;
                }
                // Convert.ToString turns DBNull into an empty string, so an empty callcenter
                // renders as an empty string rather than failing in ToUpper.
                Admins.AdminsCallcenter.ViewValue = Convert.ToString(Admins.AdminsCallcenter.ViewValue).ToUpper();
                Admins.AdminsCallcenter.CssStyle = "";
                Admins.AdminsCallcenter.CssClass = "";
                Admins.AdminsCallcenter.ViewCustomAttributes = "";

                // AdminsName
                Admins.AdminsName.ViewValue = Admins.AdminsName.CurrentValue;
                Admins.AdminsName.ViewValue = Convert.ToString(Admins.AdminsName.ViewValue).ToUpper();
                Admins.AdminsName.CssStyle = "font-weight:bold;";
                Admins.AdminsName.CssClass = "";
                Admins.AdminsName.ViewCustomAttributes = "";

                // AdminsNickname
                Admins.AdminsNickname.ViewValue = Admins.AdminsNickname.CurrentValue;
                Admins.AdminsNickname.ViewValue = Convert.ToString(Admins.AdminsNickname.ViewValue).ToUpper();
                Admins.AdminsNickname.CssStyle = "";
                Admins.AdminsNickname.CssClass = "";
                Admins.AdminsNickname.ViewCustomAttributes = "";

                // AdminsUser
                Admins.AdminsUser.ViewValue = Admins.AdminsUser.CurrentValue;
                Admins.AdminsUser.ViewValue = Convert.ToString(Admins.AdminsUser.ViewValue).ToLower();
                Admins.AdminsUser.CssStyle = "";
                Admins.AdminsUser.CssClass = "";
                Admins.AdminsUser.ViewCustomAttributes = "";

                // AdminsPass
                Admins.AdminsPass.ViewValue = "********";
                Admins.AdminsPass.ViewValue = Convert.ToString(Admins.AdminsPass.ViewValue).Trim();
                Admins.AdminsPass.CssStyle = "";
                Admins.AdminsPass.CssClass = "";
                Admins.AdminsPass.ViewCustomAttributes = "";

                // AdminsEmail
                Admins.AdminsEmail.ViewValue = Admins.AdminsEmail.CurrentValue;
                Admins.AdminsEmail.ViewValue = Convert.ToString(Admins.AdminsEmail.ViewValue).ToLower();
                Admins.AdminsEmail.CssStyle = "";
                Admins.AdminsEmail.CssClass = "";
                Admins.AdminsEmail.ViewCustomAttributes = "";

                // AdminsBirthDate
                Admins.AdminsBirthDate.ViewValue = Admins.AdminsBirthDate.CurrentValue;
                // Dates are formatted with code 7 here and in the edit branch, and EditRow
                // unformats with the same code, so all three must change together.
                Admins.AdminsBirthDate.ViewValue = ew_FormatDateTime(Admins.AdminsBirthDate.ViewValue, 7);
                Admins.AdminsBirthDate.CssStyle = "";
                Admins.AdminsBirthDate.CssClass = "";
                Admins.AdminsBirthDate.ViewCustomAttributes = "";

                // AdminsPhone
                Admins.AdminsPhone.ViewValue = Admins.AdminsPhone.CurrentValue;
                Admins.AdminsPhone.CssStyle = "";
                Admins.AdminsPhone.CssClass = "";
                Admins.AdminsPhone.ViewCustomAttributes = "";

                // AdminsHandy
                Admins.AdminsHandy.ViewValue = Admins.AdminsHandy.CurrentValue;
                Admins.AdminsHandy.CssStyle = "";
                Admins.AdminsHandy.CssClass = "";
                Admins.AdminsHandy.ViewCustomAttributes = "";

                // AdminsAddress
                Admins.AdminsAddress.ViewValue = Admins.AdminsAddress.CurrentValue;
                Admins.AdminsAddress.CssStyle = "";
                Admins.AdminsAddress.CssClass = "";
                Admins.AdminsAddress.ViewCustomAttributes = "";

                // AdminsDate
                Admins.AdminsDate.ViewValue = Admins.AdminsDate.CurrentValue;
                Admins.AdminsDate.ViewValue = ew_FormatDateTime(Admins.AdminsDate.ViewValue, 7);
                Admins.AdminsDate.CssStyle = "";
                Admins.AdminsDate.CssClass = "";
                Admins.AdminsDate.ViewCustomAttributes = "";

                // AdminsBank
                Admins.AdminsBank.ViewValue = Admins.AdminsBank.CurrentValue;
                Admins.AdminsBank.ViewValue = Convert.ToString(Admins.AdminsBank.ViewValue).ToUpper();
                Admins.AdminsBank.CssStyle = "";
                Admins.AdminsBank.CssClass = "";
                Admins.AdminsBank.ViewCustomAttributes = "";

                // AdminsBankCode
                Admins.AdminsBankCode.ViewValue = Admins.AdminsBankCode.CurrentValue;
                Admins.AdminsBankCode.ViewValue = Convert.ToString(Admins.AdminsBankCode.ViewValue).Trim();
                Admins.AdminsBankCode.CssStyle = "";
                Admins.AdminsBankCode.CssClass = "";
                Admins.AdminsBankCode.ViewCustomAttributes = "";

                // AdminsAccount
                Admins.AdminsAccount.ViewValue = Admins.AdminsAccount.CurrentValue;
                Admins.AdminsAccount.ViewValue = Convert.ToString(Admins.AdminsAccount.ViewValue).Trim();
                Admins.AdminsAccount.CssStyle = "";
                Admins.AdminsAccount.CssClass = "";
                Admins.AdminsAccount.ViewCustomAttributes = "";

                // AdminsTCKimlik
                Admins.AdminsTCKimlik.ViewValue = Admins.AdminsTCKimlik.CurrentValue;
                Admins.AdminsTCKimlik.ViewValue = Convert.ToString(Admins.AdminsTCKimlik.ViewValue).Trim();
                Admins.AdminsTCKimlik.CssStyle = "";
                Admins.AdminsTCKimlik.CssClass = "";
                Admins.AdminsTCKimlik.ViewCustomAttributes = "";

                // AdminsSSKNumber
                Admins.AdminsSSKNumber.ViewValue = Admins.AdminsSSKNumber.CurrentValue;
                Admins.AdminsSSKNumber.ViewValue = Convert.ToString(Admins.AdminsSSKNumber.ViewValue).Trim();
                Admins.AdminsSSKNumber.CssStyle = "";
                Admins.AdminsSSKNumber.CssClass = "";
                Admins.AdminsSSKNumber.ViewCustomAttributes = "";

                // AdminsSSKStartDate
                Admins.AdminsSSKStartDate.ViewValue = Admins.AdminsSSKStartDate.CurrentValue;
                Admins.AdminsSSKStartDate.ViewValue = ew_FormatDateTime(Admins.AdminsSSKStartDate.ViewValue, 7);
                Admins.AdminsSSKStartDate.CssStyle = "";
                Admins.AdminsSSKStartDate.CssClass = "";
                Admins.AdminsSSKStartDate.ViewCustomAttributes = "";

                // AdminsSSKEndDate
                Admins.AdminsSSKEndDate.ViewValue = Admins.AdminsSSKEndDate.CurrentValue;
                Admins.AdminsSSKEndDate.ViewValue = ew_FormatDateTime(Admins.AdminsSSKEndDate.ViewValue, 7);
                Admins.AdminsSSKEndDate.CssStyle = "";
                Admins.AdminsSSKEndDate.CssClass = "";
                Admins.AdminsSSKEndDate.ViewCustomAttributes = "";

                // AdminsParentID
                if (ew_NotEmpty(Admins.AdminsParentID.CurrentValue)) {
                    // The parent is another Admins row, looked up by AdminsID and shown
                    // upper-cased by name; an ID with no matching row shows the raw ID.
                    sFilterWrk = "[AdminsID] = " + NumericFilterValue(Admins.AdminsParentID.CurrentValue) + "";
                    sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
                    sWhereWrk = "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        Admins.AdminsParentID.ViewValue = drWrk["AdminsName"];
                    } else {
                        Admins.AdminsParentID.ViewValue = Admins.AdminsParentID.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    Admins.AdminsParentID.ViewValue = System.DBNull.Value;
                }
                Admins.AdminsParentID.ViewValue = Convert.ToString(Admins.AdminsParentID.ViewValue).ToUpper();
                Admins.AdminsParentID.CssStyle = "";
                Admins.AdminsParentID.CssClass = "";
                Admins.AdminsParentID.ViewCustomAttributes = "";

                // AdminsCallType
                if (ew_NotEmpty(Admins.AdminsCallType.CurrentValue)) {
                    // Call types are looked up by CallTypesID and the CallTypesType text is shown,
                    // with the same fallback to the raw value.
                    sFilterWrk = "[CallTypesID] = " + NumericFilterValue(Admins.AdminsCallType.CurrentValue) + "";
                    sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
                    sWhereWrk = "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallTypesID] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        Admins.AdminsCallType.ViewValue = drWrk["CallTypesType"];
                    } else {
                        Admins.AdminsCallType.ViewValue = Admins.AdminsCallType.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    Admins.AdminsCallType.ViewValue = System.DBNull.Value;
                }
                Admins.AdminsCallType.ViewValue = Convert.ToString(Admins.AdminsCallType.ViewValue).ToUpper();
                Admins.AdminsCallType.CssStyle = "";
                Admins.AdminsCallType.CssClass = "";
                Admins.AdminsCallType.ViewCustomAttributes = "";

                // AdminsBranches
                if (ew_NotEmpty(Admins.AdminsBranches.CurrentValue)) {
                    // The branches value is a comma-separated list of callcenter IDs. For 3, 5,x
                    // the filter becomes [CallcentersID] = 3 OR [CallcentersID] = 5 OR
                    // [CallcentersID] = NULL, so the unparseable item matches nothing, and the
                    // whole OR chain is wrapped in parentheses after WHERE.
                    arwrk = Convert.ToString(Admins.AdminsBranches.CurrentValue).Split(new char[] { Convert.ToChar(",") });
                    sFilterWrk = "";
                    foreach (string arwrkItem in arwrk) {
                        if (sFilterWrk != "") sFilterWrk += " OR ";
                        sFilterWrk += "[CallcentersID] = " + NumericFilterValue(arwrkItem.Trim()) + "";
                    }
                    sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
                    sWhereWrk = "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallcentersName] Asc";
                    // All matching callcenters are read at once and their names joined in name
                    // order, with ew_ViewOptionSeparator(i) between entries and none after the
                    // last. Two rows give name0, separator(0), name1.
                    RsWrk = Conn.GetRows(sSqlWrk);
                    Admins.AdminsBranches.ViewValue = "";
                    for (int i = 0; i < RsWrk.Count; i++) {
                        odwrk = (System.Collections.Specialized.OrderedDictionary)RsWrk[i];
                        Admins.AdminsBranches.ViewValue = string.Concat(Admins.AdminsBranches.ViewValue, odwrk["CallcentersName"]);
                        if (i < RsWrk.Count-1)
                            Admins.AdminsBranches.ViewValue += ew_ViewOptionSeparator(i);
                    }
                } else {
                    Admins.AdminsBranches.ViewValue = System.DBNull.Value;
                }
                Admins.AdminsBranches.ViewValue = Convert.ToString(Admins.AdminsBranches.ViewValue).ToUpper();
                Admins.AdminsBranches.CssStyle = "";
                Admins.AdminsBranches.CssClass = "";
                Admins.AdminsBranches.ViewCustomAttributes = "";

                // AdminsProfile
                Admins.AdminsProfile.ViewValue = Admins.AdminsProfile.CurrentValue;
                Admins.AdminsProfile.ViewValue = Convert.ToString(Admins.AdminsProfile.ViewValue).Trim();
                Admins.AdminsProfile.CssStyle = "";
                Admins.AdminsProfile.CssClass = "";
                Admins.AdminsProfile.ViewCustomAttributes = "";

                //
                //  View refer script
                //

                // AdminsID
                Admins.AdminsID.HrefValue = "";
                // The view branch clears links and tooltips for every column except AdminsName,
                // which gets a link built from the key below.
                Admins.AdminsID.TooltipValue = "";

                // AdminsActive
                Admins.AdminsActive.HrefValue = "";
                Admins.AdminsActive.TooltipValue = "";

                // AdminsCommission
                Admins.AdminsCommission.HrefValue = "";
                Admins.AdminsCommission.TooltipValue = "";

                // AdminsLevel
                Admins.AdminsLevel.HrefValue = "";
                Admins.AdminsLevel.TooltipValue = "";

                // AdminsCallcenter
                Admins.AdminsCallcenter.HrefValue = "";
                Admins.AdminsCallcenter.TooltipValue = "";

                // AdminsName
                if (!Convert.IsDBNull(Admins.AdminsID.CurrentValue)) {
                    // The AdminsName link is the view text of AdminsID, or its raw value when that
                    // text is empty, and for exports it is passed through ew_ConvertFullUrl. A
                    // DBNull key gives no link.
                    Admins.AdminsName.HrefValue = ew_NotEmpty(Admins.AdminsID.ViewValue) ? Convert.ToString(Admins.AdminsID.ViewValue) : Convert.ToString(Admins.AdminsID.CurrentValue);
                    if (Admins.Export != "")
                        Admins.AdminsName.HrefValue = ew_ConvertFullUrl(Convert.ToString(Admins.AdminsName.HrefValue));
                } else {
                    Admins.AdminsName.HrefValue = "";
                }
                Admins.AdminsName.TooltipValue = "";

                // AdminsNickname
                Admins.AdminsNickname.HrefValue = "";
                Admins.AdminsNickname.TooltipValue = "";

                // AdminsUser
                Admins.AdminsUser.HrefValue = "";
                Admins.AdminsUser.TooltipValue = "";

                // AdminsPass
                Admins.AdminsPass.HrefValue = "";
                Admins.AdminsPass.TooltipValue = "";

                // AdminsEmail
                Admins.AdminsEmail.HrefValue = "";
                Admins.AdminsEmail.TooltipValue = "";

                // AdminsBirthDate
                Admins.AdminsBirthDate.HrefValue = "";
                Admins.AdminsBirthDate.TooltipValue = "";

                // AdminsPhone
                Admins.AdminsPhone.HrefValue = "";
                Admins.AdminsPhone.TooltipValue = "";

                // AdminsHandy
                Admins.AdminsHandy.HrefValue = "";
                Admins.AdminsHandy.TooltipValue = "";

                // AdminsAddress
                Admins.AdminsAddress.HrefValue = "";
                Admins.AdminsAddress.TooltipValue = "";

                // AdminsDate
                Admins.AdminsDate.HrefValue = "";
                Admins.AdminsDate.TooltipValue = "";

                // AdminsBank
                Admins.AdminsBank.HrefValue = "";
                Admins.AdminsBank.TooltipValue = "";

                // AdminsBankCode
                Admins.AdminsBankCode.HrefValue = "";
                Admins.AdminsBankCode.TooltipValue = "";

                // AdminsAccount
                Admins.AdminsAccount.HrefValue = "";
                Admins.AdminsAccount.TooltipValue = "";

                // AdminsTCKimlik
                Admins.AdminsTCKimlik.HrefValue = "";
                Admins.AdminsTCKimlik.TooltipValue = "";

                // AdminsSSKNumber
                Admins.AdminsSSKNumber.HrefValue = "";
                Admins.AdminsSSKNumber.TooltipValue = "";

                // AdminsSSKStartDate
                Admins.AdminsSSKStartDate.HrefValue = "";
                Admins.AdminsSSKStartDate.TooltipValue = "";

                // AdminsSSKEndDate
                Admins.AdminsSSKEndDate.HrefValue = "";
                Admins.AdminsSSKEndDate.TooltipValue = "";

                // AdminsParentID
                Admins.AdminsParentID.HrefValue = "";
                Admins.AdminsParentID.TooltipValue = "";

                // AdminsCallType
                Admins.AdminsCallType.HrefValue = "";
                Admins.AdminsCallType.TooltipValue = "";

                // AdminsBranches
                Admins.AdminsBranches.HrefValue = "";
                Admins.AdminsBranches.TooltipValue = "";

                // AdminsProfile
                Admins.AdminsProfile.HrefValue = "";
                Admins.AdminsProfile.TooltipValue = "";
            }
            else if (Admins.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_EDIT) { // Edit row

                // AdminsID
                Admins.AdminsID.EditCustomAttributes = "";
                // In the edit branch each field gets an EditValue: a plain value, HTML-encoded
                // text, a formatted date, or an ArrayList of OrderedDictionary option rows. The
                // rows built by hand here use key 0 for the stored value and key 1 for the label.
                Admins.AdminsID.EditValue = Admins.AdminsID.CurrentValue;
                Admins.AdminsID.CssStyle = "";
                Admins.AdminsID.CssClass = "";
                Admins.AdminsID.ViewCustomAttributes = "";

                // AdminsActive
                Admins.AdminsActive.EditCustomAttributes = "";
                // The Active options are 1 with label + and 0 with label -, in that order; their
                // values match the 1 and 0 strings written by LoadRowValues.
                alwrk = new ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", Convert.ToString(1));
                odwrk.Add("1", "+");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", Convert.ToString(0));
                odwrk.Add("1", "-");
                alwrk.Add(odwrk);
                Admins.AdminsActive.EditValue = alwrk;

                // AdminsCommission
                Admins.AdminsCommission.EditCustomAttributes = "";
                // Commission uses the same two values, labelled Komission and Festlohn.
                alwrk = new ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", Convert.ToString(1));
                odwrk.Add("1", "Komission");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", Convert.ToString(0));
                odwrk.Add("1", "Festlohn");
                alwrk.Add(odwrk);
                Admins.AdminsCommission.EditValue = alwrk;

                // AdminsLevel
                Admins.AdminsLevel.EditCustomAttributes = "";
                // Without the admin right the level is shown only as a mask, and EditRow likewise
                // writes AdminsLevel only when CanAdmin is true, so the mask text is never saved.
                // This branch tests CanAdmin, while the view branch tests bit 16 of the user
                // level.
                if (!Security.CanAdmin) {
                    Admins.AdminsLevel.EditValue = "********";
                } else {
                    sFilterWrk = "";
                    // The query returns ID and name plus two empty columns, Disp2Fld and
                    // SelectFilterFld; levels with ID 0 or below are left out.
                    sSqlWrk = "SELECT [UserLevelID], [UserLevelName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [UserLevels]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "([UserLevelID] > 0)";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [UserLevelID] Asc";
                    alwrk = Conn.GetRows(sSqlWrk);
                    // A first row with an empty value and the PleaseSelect phrase is inserted at
                    // index 0, so the list starts with a blank choice ahead of the levels read
                    // from the database.
                    alwrk.Insert(0, new System.Collections.Specialized.OrderedDictionary());
                    ((System.Collections.Specialized.OrderedDictionary)(alwrk[0])).Add("0", "");
                    ((System.Collections.Specialized.OrderedDictionary)(alwrk[0])).Add("1", Language.Phrase("PleaseSelect"));
                    Admins.AdminsLevel.EditValue = alwrk;
                }

                // AdminsCallcenter
                Admins.AdminsCallcenter.EditCustomAttributes = "";
                // When SetUpMasterDetail stored a numeric callcenter ID in SessionValue, the
                // callcenter is locked to it: CurrentValue is overwritten and only the name is
                // shown. Otherwise a selectable list is built.
                if (ew_NotEmpty(Admins.AdminsCallcenter.SessionValue)) {
                    Admins.AdminsCallcenter.CurrentValue = Admins.AdminsCallcenter.SessionValue;
                    if (ew_NotEmpty(Admins.AdminsCallcenter.CurrentValue)) {
                        sFilterWrk = "[CallcentersID] = " + NumericFilterValue(Admins.AdminsCallcenter.CurrentValue) + "";
                        sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
                        sWhereWrk = "";
                        if (sFilterWrk != "") {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [CallcentersName] Asc";
                        drWrk = Conn.GetTempDataReader(sSqlWrk);
                        if (drWrk.Read()) {
                            Admins.AdminsCallcenter.ViewValue = drWrk["CallcentersName"];
                        } else {
                            Admins.AdminsCallcenter.ViewValue = Admins.AdminsCallcenter.CurrentValue;
                        }
                        Conn.CloseTempDataReader();
                    } else {
                        Admins.AdminsCallcenter.ViewValue = System.DBNull.Value;
                    }
                    Admins.AdminsCallcenter.ViewValue = Convert.ToString(Admins.AdminsCallcenter.ViewValue).ToUpper();
                    Admins.AdminsCallcenter.CssStyle = "";
                    Admins.AdminsCallcenter.CssClass = "";
                    Admins.AdminsCallcenter.ViewCustomAttributes = "";
                } else {
                    sFilterWrk = "";
                    sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
                    // Only callcenters with an ID above 1 are offered, and
                    // Callcenters.AddUserIDFilter may add a condition to that clause. The result
                    // is ordered by name with a PleaseSelect row in front.
                    sWhereWrk = "([CallcentersID] > " + Convert.ToString(1) + ")";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallcentersName] Asc";
                    alwrk = Conn.GetRows(sSqlWrk);
                    alwrk.Insert(0, new System.Collections.Specialized.OrderedDictionary());
                    ((System.Collections.Specialized.OrderedDictionary)(alwrk[0])).Add("0", "");
                    ((System.Collections.Specialized.OrderedDictionary)(alwrk[0])).Add("1", Language.Phrase("PleaseSelect"));
                    Admins.AdminsCallcenter.EditValue = alwrk;
                }

                // AdminsName
                Admins.AdminsName.EditCustomAttributes = "";
                // Free-text values are HTML-encoded before they are placed in the form, so
                // characters such as < and & in stored text display as text.
                Admins.AdminsName.EditValue = ew_HtmlEncode(Admins.AdminsName.CurrentValue);

                // AdminsNickname
                Admins.AdminsNickname.EditCustomAttributes = "";
                Admins.AdminsNickname.EditValue = ew_HtmlEncode(Admins.AdminsNickname.CurrentValue);

                // AdminsUser
                Admins.AdminsUser.EditCustomAttributes = "";
                Admins.AdminsUser.EditValue = ew_HtmlEncode(Admins.AdminsUser.CurrentValue);

                // AdminsPass
                Admins.AdminsPass.EditCustomAttributes = "";
                Admins.AdminsPass.EditValue = ew_HtmlEncode(Admins.AdminsPass.CurrentValue);

                // AdminsEmail
                Admins.AdminsEmail.EditCustomAttributes = "";
                Admins.AdminsEmail.EditValue = ew_HtmlEncode(Admins.AdminsEmail.CurrentValue);

                // AdminsBirthDate
                Admins.AdminsBirthDate.EditCustomAttributes = "";
                Admins.AdminsBirthDate.EditValue = ew_FormatDateTime(Admins.AdminsBirthDate.CurrentValue, 7);

                // AdminsPhone
                Admins.AdminsPhone.EditCustomAttributes = "";
                Admins.AdminsPhone.EditValue = ew_HtmlEncode(Admins.AdminsPhone.CurrentValue);

                // AdminsHandy
                Admins.AdminsHandy.EditCustomAttributes = "";
                Admins.AdminsHandy.EditValue = ew_HtmlEncode(Admins.AdminsHandy.CurrentValue);

                // AdminsAddress
                Admins.AdminsAddress.EditCustomAttributes = "";
                Admins.AdminsAddress.EditValue = ew_HtmlEncode(Admins.AdminsAddress.CurrentValue);

                // AdminsDate
                Admins.AdminsDate.EditCustomAttributes = "";
                Admins.AdminsDate.EditValue = ew_FormatDateTime(Admins.AdminsDate.CurrentValue, 7);

                // AdminsBank
                Admins.AdminsBank.EditCustomAttributes = "";
                Admins.AdminsBank.EditValue = ew_HtmlEncode(Admins.AdminsBank.CurrentValue);

                // AdminsBankCode
                Admins.AdminsBankCode.EditCustomAttributes = "";
                Admins.AdminsBankCode.EditValue = ew_HtmlEncode(Admins.AdminsBankCode.CurrentValue);

                // AdminsAccount
                Admins.AdminsAccount.EditCustomAttributes = "";
                Admins.AdminsAccount.EditValue = ew_HtmlEncode(Admins.AdminsAccount.CurrentValue);

                // AdminsTCKimlik
                Admins.AdminsTCKimlik.EditCustomAttributes = "";
                Admins.AdminsTCKimlik.EditValue = ew_HtmlEncode(Admins.AdminsTCKimlik.CurrentValue);

                // AdminsSSKNumber
                Admins.AdminsSSKNumber.EditCustomAttributes = "";
                Admins.AdminsSSKNumber.EditValue = ew_HtmlEncode(Admins.AdminsSSKNumber.CurrentValue);

                // AdminsSSKStartDate
                Admins.AdminsSSKStartDate.EditCustomAttributes = "";
                Admins.AdminsSSKStartDate.EditValue = ew_FormatDateTime(Admins.AdminsSSKStartDate.CurrentValue, 7);

                // AdminsSSKEndDate
                Admins.AdminsSSKEndDate.EditCustomAttributes = "";
                Admins.AdminsSSKEndDate.EditValue = ew_FormatDateTime(Admins.AdminsSSKEndDate.CurrentValue, 7);

                // AdminsParentID
                Admins.AdminsParentID.EditCustomAttributes = "";
                // The parent choices depend on who is editing. A logged-in non-admin editing their
                // own record sees the parent only as an upper-cased name. One editing another
                // record gets options limited by AddParentUserIDFilter. An admin, or a user not
                // logged in, gets every admin allowed by AddUserIDFilter, with a PleaseSelect row
                // first.
                if (!Security.IsAdmin() && Security.IsLoggedIn()) {
                    if (ew_SameStr(Admins.AdminsID.CurrentValue, CurrentUserID())) {
                        if (ew_NotEmpty(Admins.AdminsParentID.CurrentValue)) {
                            sFilterWrk = "[AdminsID] = " + NumericFilterValue(Admins.AdminsParentID.CurrentValue) + "";
                            sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
                            sWhereWrk = "";
                            if (sFilterWrk != "") {
                                if (sWhereWrk != "") sWhereWrk += " AND ";
                                sWhereWrk += "(" + sFilterWrk + ")";
                            }
                            if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                            sSqlWrk += " ORDER BY [AdminsName] Asc";
                            drWrk = Conn.GetTempDataReader(sSqlWrk);
                            if (drWrk.Read()) {
                                Admins.AdminsParentID.EditValue = drWrk["AdminsName"];
                            } else {
                                Admins.AdminsParentID.EditValue = Admins.AdminsParentID.CurrentValue;
                            }
                            Conn.CloseTempDataReader();
                        } else {
                            Admins.AdminsParentID.EditValue = System.DBNull.Value;
                        }
                        Admins.AdminsParentID.EditValue = Convert.ToString(Admins.AdminsParentID.EditValue).ToUpper();
                        Admins.AdminsParentID.CssStyle = "";
                        Admins.AdminsParentID.CssClass = "";
                        Admins.AdminsParentID.ViewCustomAttributes = "";
                    } else {
                        sFilterWrk = "";
                        // The filter is built from the record's own AdminsID, and the option list
                        // is the raw query result with no leading blank row.
                        sFilterWrk = Admins.AddParentUserIDFilter("", Admins.AdminsID.CurrentValue);
                        sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [Admins]";
                        sWhereWrk = "";
                        if (sFilterWrk != "") {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [AdminsName] Asc";
                        Admins.AdminsParentID.EditValue = Conn.GetRows(sSqlWrk);
                    }
                } else {
                    sFilterWrk = "";
                    sSqlWrk = "SELECT [AdminsID], [AdminsName], '' AS Disp2Fld, [AdminsCallcenter] FROM [Admins]";
                    sWhereWrk = "";
                    if (sFilterWrk != "") {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsName] Asc";
                    alwrk = Conn.GetRows(sSqlWrk);
                    // The leading blank row here carries a third entry, key 2, set empty alongside
                    // the value and label.
                    alwrk.Insert(0, new System.Collections.Specialized.OrderedDictionary());
                    ((System.Collections.Specialized.OrderedDictionary)(alwrk[0])).Add("0", "");
                    ((System.Collections.Specialized.OrderedDictionary)(alwrk[0])).Add("1", Language.Phrase("PleaseSelect"));
                    ((System.Collections.Specialized.OrderedDictionary)(alwrk[0])).Add("2", "");
                    Admins.AdminsParentID.EditValue = alwrk;
                }

                // AdminsCallType
                Admins.AdminsCallType.EditCustomAttributes = "";
                // Call types are offered in ID order, straight from the query, with no blank first
                // row.
                sFilterWrk = "";
                sSqlWrk = "SELECT [CallTypesID], [CallTypesType], '' AS Disp2Fld, '' AS SelectFilterFld FROM [CallTypes]";
                sWhereWrk = "";
                if (sFilterWrk != "") {
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CallTypesID] Asc";
                alwrk = Conn.GetRows(sSqlWrk);
                Admins.AdminsCallType.EditValue = alwrk;

                // AdminsBranches
                Admins.AdminsBranches.EditCustomAttributes = "";
                // Branches draw on the same callcenter set as AdminsCallcenter, IDs above 1 with
                // the user filter, but without a blank row; the stored value is the
                // comma-separated list the view branch splits.
                sFilterWrk = "";
                sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
                sWhereWrk = "([CallcentersID] > " + Convert.ToString(1) + ")";
                if (sFilterWrk != "") {
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
                if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CallcentersName] Asc";
                alwrk = Conn.GetRows(sSqlWrk);
                Admins.AdminsBranches.EditValue = alwrk;

                // AdminsProfile
                Admins.AdminsProfile.EditCustomAttributes = "";

                //
                // Edit refer script
                //

                // AdminsID
                Admins.AdminsID.HrefValue = "";

                // AdminsActive
                Admins.AdminsActive.HrefValue = "";

                // AdminsCommission
                Admins.AdminsCommission.HrefValue = "";

                // AdminsLevel
                Admins.AdminsLevel.HrefValue = "";

                // AdminsCallcenter
                Admins.AdminsCallcenter.HrefValue = "";

                // AdminsName
                if (!Convert.IsDBNull(Admins.AdminsID.CurrentValue)) {
                    // The AdminsName link here uses the key's EditValue, which the edit branch set
                    // to the raw AdminsID, so both sources give the same text.
                    Admins.AdminsName.HrefValue = ew_NotEmpty(Admins.AdminsID.EditValue) ? Convert.ToString(Admins.AdminsID.EditValue) : Convert.ToString(Admins.AdminsID.CurrentValue);
                    if (Admins.Export != "")
                        Admins.AdminsName.HrefValue = ew_ConvertFullUrl(Convert.ToString(Admins.AdminsName.HrefValue));
                } else {
                    Admins.AdminsName.HrefValue = "";
                }
                // AdminsNickname
                Admins.AdminsNickname.HrefValue = "";

                // AdminsUser
                Admins.AdminsUser.HrefValue = "";

                // AdminsPass
                Admins.AdminsPass.HrefValue = "";

                // AdminsEmail
                Admins.AdminsEmail.HrefValue = "";

                // AdminsBirthDate
                Admins.AdminsBirthDate.HrefValue = "";

                // AdminsPhone
                Admins.AdminsPhone.HrefValue = "";

                // AdminsHandy
                Admins.AdminsHandy.HrefValue = "";

                // AdminsAddress
                Admins.AdminsAddress.HrefValue = "";

                // AdminsDate
                Admins.AdminsDate.HrefValue = "";

                // AdminsBank
                Admins.AdminsBank.HrefValue = "";

                // AdminsBankCode
                Admins.AdminsBankCode.HrefValue = "";

                // AdminsAccount
                Admins.AdminsAccount.HrefValue = "";

                // AdminsTCKimlik
                Admins.AdminsTCKimlik.HrefValue = "";

                // AdminsSSKNumber
                Admins.AdminsSSKNumber.HrefValue = "";

                // AdminsSSKStartDate
                Admins.AdminsSSKStartDate.HrefValue = "";

                // AdminsSSKEndDate
                Admins.AdminsSSKEndDate.HrefValue = "";

                // AdminsParentID
                Admins.AdminsParentID.HrefValue = "";

                // AdminsCallType
                Admins.AdminsCallType.HrefValue = "";

                // AdminsBranches
                Admins.AdminsBranches.HrefValue = "";

                // AdminsProfile
                Admins.AdminsProfile.HrefValue = "";
            }
            // Row_Rendered runs after either branch for every row type except the aggregate-init
            // one.
            if (Admins.RowType != XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT)
                Admins.Row_Rendered(); // Render row
        }

        // Numeric value for a lookup filter, NULL if the value is not an integer
        private string NumericFilterValue(object value) {
            // Returns the integer as invariant digits or the literal NULL, so only a number or
            // NULL reaches the lookup SQL. For " 42 " the trimmed text parses and 42 comes back;
            // for 4a, 1.5 or an empty value TryParse fails and NULL is returned, which matches no
            // row in an = comparison.
            long n;
            if (long.TryParse(Convert.ToString(value).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
                return n.ToString(CultureInfo.InvariantCulture);
            return "NULL";
        }

        //
        // Validate form
        //
        public bool ValidateForm() {

            // Initialize form error message
            ParentPage.gsFormError = "";

            // Return validate result
            return (ParentPage.gsFormError == "");
        }

        // Update record based on key values
        public bool EditRow() {
            // Returns true only when the update ran without error. Each failure path either sets
            // Message or returns false with the message unchanged, as happens for a key that no
            // longer matches a row.
            bool EditRow = false;
            OdbcDataReader drRow = null;
            OdbcDataReader DupRs = null;
            string sFilter = Admins.KeyFilter;
            string sSql;
            string strWrk;
            string sFilterWrk;
            bool bUpdateRow;

            System.Collections.Specialized.OrderedDictionary RsRow = null;
            string sSqlWrk;
            System.Collections.Specialized.OrderedDictionary rsnew = new System.Collections.Specialized.OrderedDictionary();
            string sTmpMessage;

            // Check if duplicate user account
            if (ew_NotEmpty(Admins.AdminsUser.CurrentValue)) {
                // A non-empty user name must not belong to another row. For user ali the filter is
                // ([AdminsUser] = 'ali') AND NOT (key filter), so the record being edited is
                // excluded and only a different row with that name triggers the DupIndex message.
                sFilterWrk = "([AdminsUser] = '" + ew_AdjustSql(Admins.AdminsUser.CurrentValue) + "')";
                sFilterWrk += " AND NOT (" + sFilter + ")";
                // Setting CurrentFilter changes what Admins.SQL returns, which is why the key
                // filter is set back before the current record is loaded below.
                Admins.CurrentFilter = sFilterWrk;
                sSqlWrk = Admins.SQL;
                try {
                    DupRs = Conn.GetDataReader(sSqlWrk);
                    if (DupRs.Read()) {
                        // The DupIndex phrase has %f replaced by the column name and %v by the
                        // HTML-encoded user name.
                        sTmpMessage = Language.Phrase("DupIndex").Replace("%f", "AdminsUser");
                        sTmpMessage = sTmpMessage.Replace("%v", ew_HtmlEncode(Convert.ToString(Admins.AdminsUser.CurrentValue)));
                        Message = sTmpMessage;
                        return false;
                    }
                } catch (System.Exception ex) {
                    Message = ex.Message;
                    return false;
                } finally {
                    // The finally block closes and disposes the duplicate reader on every path,
                    // including the early returns for a duplicate or an error.
                    if (DupRs != null) {
                        DupRs.Close();
                        DupRs.Dispose();
                    }
                }
            }

            // Load db values from current record
            Admins.CurrentFilter = sFilter;
            // With the key filter restored, the query selects the record being edited, and its
            // current database values are read once into RsRow.
            sSql = Admins.SQL;
            try {
                drRow = Conn.GetDataReader(sSql);
            } catch (System.Exception ex) {
                Message = ex.Message;
                drRow.Close();
                return false;
            }
            // A key that no longer matches a row ends the update with false.
            if (!drRow.Read()) {
                drRow.Close();
                return false;
            }
            else {
                try {
                    // RsRow holds the old values for Row_Updating, Row_Updated and the audit.
                    // rsnew is then filled column by column: the two flags pass true when their
                    // value matches 1, AdminsName is upper-cased, and dates are unformatted with
                    // code 7. The third argument varies by column (false, 0, an empty string or
                    // DBNull). AdminsID is never added, so the key is not part of the update.
                    RsRow = Conn.GetRow(ref drRow);

                    // Field AdminsActive
                    Admins.AdminsActive.SetDbValue(ref rsnew, (ew_SameStr(Admins.AdminsActive.CurrentValue, 1)), false, false);

                    // Field AdminsCommission
                    Admins.AdminsCommission.SetDbValue(ref rsnew, (ew_SameStr(Admins.AdminsCommission.CurrentValue, 1)), false, false);

                    // Field AdminsLevel
                    if (Security.CanAdmin) { // Change by user level
                        // Only a user with the admin right changes the level. Otherwise rsnew has
                        // no AdminsLevel entry, and the audit loop, which walks rsnew, does not
                        // log it either.
                        Admins.AdminsLevel.SetDbValue(ref rsnew, Admins.AdminsLevel.CurrentValue, 0, false);
                    }

                    // Field AdminsCallcenter
                    Admins.AdminsCallcenter.SetDbValue(ref rsnew, Admins.AdminsCallcenter.CurrentValue, 0, false);

                    // Field AdminsName
                    Admins.AdminsName.SetDbValue(ref rsnew, Convert.ToString(Admins.AdminsName.CurrentValue).ToUpper(), "", false);

                    // Field AdminsNickname
                    Admins.AdminsNickname.SetDbValue(ref rsnew, Admins.AdminsNickname.CurrentValue, System.DBNull.Value, false);

                    // Field AdminsUser
                    Admins.AdminsUser.SetDbValue(ref rsnew, Admins.AdminsUser.CurrentValue, "", false);

                    // Field AdminsPass
                    Admins.AdminsPass.SetDbValue(ref rsnew, Admins.AdminsPass.CurrentValue, "", false);

                    // Field AdminsEmail
                    Admins.AdminsEmail.SetDbValue(ref rsnew, Admins.AdminsEmail.CurrentValue, System.DBNull.Value, false);

                    // Field AdminsBirthDate
                    Admins.AdminsBirthDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(Admins.AdminsBirthDate.CurrentValue, 7), 0, false);

                    // Field AdminsPhone
                    Admins.AdminsPhone.SetDbValue(ref rsnew, Admins.AdminsPhone.CurrentValue, System.DBNull.Value, false);

                    // Field AdminsHandy
                    Admins.AdminsHandy.SetDbValue(ref rsnew, Admins.AdminsHandy.CurrentValue, System.DBNull.Value, false);

                    // Field AdminsAddress
                    Admins.AdminsAddress.SetDbValue(ref rsnew, Admins.AdminsAddress.CurrentValue, System.DBNull.Value, false);

                    // Field AdminsDate
                    Admins.AdminsDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(Admins.AdminsDate.CurrentValue, 7), 0, false);

                    // Field AdminsBank
                    Admins.AdminsBank.SetDbValue(ref rsnew, Admins.AdminsBank.CurrentValue, System.DBNull.Value, false);

                    // Field AdminsBankCode
                    Admins.AdminsBankCode.SetDbValue(ref rsnew, Admins.AdminsBankCode.CurrentValue, System.DBNull.Value, false);

                    // Field AdminsAccount
                    Admins.AdminsAccount.SetDbValue(ref rsnew, Admins.AdminsAccount.CurrentValue, System.DBNull.Value, false);

                    // Field AdminsTCKimlik
                    Admins.AdminsTCKimlik.SetDbValue(ref rsnew, Admins.AdminsTCKimlik.CurrentValue, System.DBNull.Value, false);

                    // Field AdminsSSKNumber
                    Admins.AdminsSSKNumber.SetDbValue(ref rsnew, Admins.AdminsSSKNumber.CurrentValue, System.DBNull.Value, false);

                    // Field AdminsSSKStartDate
                    Admins.AdminsSSKStartDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(Admins.AdminsSSKStartDate.CurrentValue, 7), 0, false);

                    // Field AdminsSSKEndDate
                    Admins.AdminsSSKEndDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(Admins.AdminsSSKEndDate.CurrentValue, 7), 0, false);

                    // Field AdminsParentID
                    Admins.AdminsParentID.SetDbValue(ref rsnew, Admins.AdminsParentID.CurrentValue, 0, false);

                    // Field AdminsCallType
                    Admins.AdminsCallType.SetDbValue(ref rsnew, Admins.AdminsCallType.CurrentValue, 0, false);

                    // Field AdminsBranches
                    Admins.AdminsBranches.SetDbValue(ref rsnew, Admins.AdminsBranches.CurrentValue, "", false);

                    // Field AdminsProfile
                    Admins.AdminsProfile.SetDbValue(ref rsnew, Admins.AdminsProfile.CurrentValue, System.DBNull.Value, false);
                } catch (System.Exception ex) {
                    // An error while filling rsnew stops the update before Row_Updating, and its
                    // text becomes the message.
                    Message = ex.Message;
                    EditRow = false;
                    drRow.Close();
                    return false;
                }
                // The reader is closed before the update runs, so Update and the events work after
                // the row read has finished.
                drRow.Close();

                // Call Row Updating event
                bool bUpdate = Admins.Row_Updating(RsRow, ref rsnew);
                // Row_Updating receives the old row and may change rsnew through the ref argument;
                // returning false cancels the update without touching the database.
                if (bUpdate) {
                    try {
                        // An exception from Update is reported through Message, and EditRow is set
                        // to false, so neither Row_Updated nor the audit runs.
                        Admins.Update(ref rsnew); // Update
                        EditRow = true;
                    } catch (System.Exception ex) {
                        Message = ex.Message;
                        EditRow = false;
                    }
                } else {
                    // A cancel message left by the event is shown once and then cleared on the
                    // table object; without one, the generic UpdateCancelled phrase is used.
                    if (Admins.CancelMessage != "") {
                        Message = Admins.CancelMessage;
                        Admins.CancelMessage = "";
                    } else {
                        Message = Language.Phrase("UpdateCancelled");
                    }
                    EditRow = false;
                }
            }

            // Call Row_Updated event
            if (EditRow)
                Admins.Row_Updated(RsRow, rsnew);

            // Write audit trail
            if (EditRow)
                WriteAuditTrailOnEdit(RsRow, rsnew);
            // By this point Row_Updated and the audit trail have run only for a successful update.
            return EditRow;
        }

        //
        // Set up Master/Detail based on QueryString
        //
        public void SetUpMasterDetail() {

            // Only a showmaster value of Callcenters together with a numeric CallcentersID makes
            // the master link valid. For showmaster=Callcenters&CallcentersID=12, both filter
            // placeholders are replaced with 12 and SessionValue becomes 12, which RenderRow then
            // uses to lock the callcenter. An ID of 12a or a missing ID leaves validMaster false,
            // so no session value or filters are saved.
            bool validMaster = false;

            // Get the keys for master table
            string sMasterTblVar = ew_Get("showmaster");
            if (ew_Get("showmaster") != "") {
                sMasterTblVar = ew_Get("showmaster");
                if (sMasterTblVar == "") {
                    validMaster = true;
                    sDbMasterFilter = "";
                    sDbDetailFilter = "";
                }
                if (sMasterTblVar == "Callcenters") {
                    validMaster = true;
                    sDbMasterFilter = Admins.SqlMasterFilter_Callcenters;
                    sDbDetailFilter = Admins.SqlDetailFilter_Callcenters;
                    if (ew_Get("CallcentersID") != "") {
                        Callcenters.CallcentersID.QueryStringValue = ew_Get("CallcentersID");
                        Admins.AdminsCallcenter.QueryStringValue = Callcenters.CallcentersID.QueryStringValue;
                        // The numeric test uses the Visual Basic IsNumeric function. Only when it
                        // passes does the callcenter ID go into SessionValue, but the filter
                        // placeholders are replaced either way.
                        if (!Microsoft.VisualBasic.Information.IsNumeric(Callcenters.CallcentersID.QueryStringValue))
                            validMaster = false;
                        else
                            Admins.AdminsCallcenter.SessionValue = Admins.AdminsCallcenter.QueryStringValue;
                        sDbMasterFilter = sDbMasterFilter.Replace("@CallcentersID@", ew_AdjustSql(Callcenters.CallcentersID.QueryStringValue));
                        sDbDetailFilter = sDbDetailFilter.Replace("@AdminsCallcenter@", ew_AdjustSql(Callcenters.CallcentersID.QueryStringValue));
                    } else {
                        validMaster = false;
                    }
                }
            }
            // For a valid link the master table name and both filters are saved on the Admins
            // object; an invalid one leaves them as they were.
            if (validMaster) {

                // Save current master table
                Admins.CurrentMasterTable = sMasterTblVar;

                Admins.MasterFilter = sDbMasterFilter;
                Admins.DetailFilter = sDbDetailFilter;

                if (sMasterTblVar != "Callcenters" && Admins.AdminsCallcenter.QueryStringValue == "")
                    Admins.AdminsCallcenter.SessionValue = "";
            }
        }

        // Write Audit Trail dummy
        public void WriteAuditTrailDummy(string typ) {
            string table = "Admins";
            string action = "log";
            string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
            string scrpt = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string user = Convert.ToString(CurrentUserID());
            string curUser = typ;
            ew_WriteAuditTrail(action, dt, scrpt, user, curUser, table, ew_CurrentUserIP(), "", "", "");
        }

        // Write Audit Trail (edit page)
        public void WriteAuditTrailOnEdit(System.Collections.Specialized.OrderedDictionary RsOld, System.Collections.Specialized.OrderedDictionary RsNew) {
            // Writes one audit entry per changed column of rsnew. The key text is the old
            // AdminsID, and every entry is written with action log and type U.
            string table = "Admins";
            string sKey = "";
            if (sKey != "")
                sKey += ",";
            sKey += Convert.ToString(RsOld["AdminsID"]);
            string action = "log";
            string curUser = "U";
            object OldValue;
            object NewValue;
            // The time stamp is local time as a 14-digit string running from the year down to the
            // seconds; all entries from one update share it.
            string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
            string scrpt = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string user = Convert.ToString(CurrentUserID());
            string[] rsarr = new string[RsNew.Count];
            // The keys are copied to an array first, so the loop walks a stable list of column
            // names taken from rsnew. Columns absent from rsnew, such as AdminsID, are never
            // audited.
            RsNew.Keys.CopyTo(rsarr, 0);
            foreach (string fldname in rsarr) {
                cField fld = Admins.FieldByName(fldname);
                // Columns unknown to the table object and those of GUID or other type are skipped.
                if (fld != null && fld.FldDataType != EW_DATATYPE_GUID && fld.FldDataType != EW_DATATYPE_OTHER) {
                    OldValue = RsOld[fldname];
                    NewValue = RsNew[fldname];
                    bool bFld = false;
                    if (fld.FldDataType == XTR7_CallcentermaskeCY.EW_DATATYPE_DATE) { // DateTime field
                        // Date columns are compared by their text in format code 8, so two values
                        // count as unchanged whenever that format renders them alike; other
                        // columns are compared with ew_CompareValue.
                        bFld = !ew_SameStr(ew_FormatDateTime(OldValue, 8), ew_FormatDateTime(NewValue, 8));
                    } else {
                        bFld = !ew_CompareValue(OldValue, NewValue);
                    }
                    if (bFld) { // Changed
                        object oldvalue = sKey;
                        // The record key is passed after the column name, followed by the old and
                        // new values.
                        ew_WriteAuditTrail(action, dt, scrpt, user, curUser, table, fldname, oldvalue, OldValue, NewValue);
                    }
                }
            }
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

        // Form_CustomValidate event
        public bool Form_CustomValidate(ref string CustomError) {

            // Return error message in CustomError
            return true;
        }
    }
}
