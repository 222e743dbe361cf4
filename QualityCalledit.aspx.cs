/*
 * Serves an edit form for one QualityCall record, identified by CustomersID from the query string
 * or the posted form. The page creates a cQualityCall_edit worker in Page_Load and calls
 * Page_Init, which checks password expiry, login, edit permission and the user profile. It then
 * calls Page_Main, which either loads the record for display or, on post back, reads uploads and
 * form values, validates them and saves them. Values are held in field objects on QualityCall:
 * LoadRowValues fills DbValue, LoadFormValues fills FormValue, and RenderRow derives ViewValue or
 * EditValue from CurrentValue. Page_Terminate releases the connection and table objects and
 * redirects when given a URL.
 */
using System;
using System.Collections;
using Microsoft.VisualBasic;

/// <summary>
/// Page class for QualityCall
/// </summary>
public partial class QualityCalledit : XTR7_CallcentermaskeCY {

    /// <summary>
    /// Created afresh in every Page_Load and left null if that creation fails, which is why
    /// Page_Unload tests it before disposing. The page and the worker share the table objects
    /// through the QualityCall, Callcenters and Admins properties, which keep them on the parent
    /// page.
    /// </summary>
    public cQualityCall_edit QualityCall_edit;

    // Page load
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The constructor must run first. It stores the parent page, sets the table name used by
        // the permission check, creates the QualityCall, Callcenters and Admins objects and opens
        // the connection that Page_Init and Page_Main use. If a check in Page_Init fails it
        // redirects, and Response.Redirect with a single argument ends the request, so Page_Main
        // is then not reached.
        QualityCall_edit = new cQualityCall_edit(this);
        QualityCall_edit.Page_Init();
        // Buffering keeps written output on the server until the request ends. That lets
        // Page_Terminate call Response.Clear before a redirect and drop anything already written
        // by ShowMessage, an upload error or other code; output that has already been flushed
        // cannot be cleared.
        Response.Buffer = true;
        // No-cache makes the browser fetch the form again rather than reuse a stored copy, so the
        // page shown after an update is built from the current record.
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        // Page_Main reads the key, handles a post back and leaves the record rendered in the field
        // objects of QualityCall; it runs only after the headers above are set.
        QualityCall_edit.Page_Main();
    }

    // Page unload
    protected void Page_Unload(object sender, System.EventArgs e)
    {
        // The null test covers a Page_Load that threw before the worker was assigned. Dispose
        // calls Page_Terminate with an empty URL, which runs the unload hooks and releases the
        // connection and table objects without redirecting.
        if (QualityCall_edit != null)
            QualityCall_edit.Dispose();
    }

    // ----------------------------------------------------------------------
    // Page class for QualityCall edit
    // ----------------------------------------------------------------------
    public class cQualityCall_edit : XTR7_CallcentermaskeCY.XTR7Page, IDisposable
    {

        // Debug message buffer
        protected string m_DebugMsg = "";

        /// <summary>
        /// Debug message
        /// </summary>
        public string DebugMsg
        {
            // Wraps the collected debug text in a paragraph only when some exists; an empty buffer
            // is returned as the empty string, so nothing is written. For example, after setting
            // "x" and then "y" the getter returns "<p>x<br />y</p>".
            get
            {
                return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
            }
            set
            {
                // Assignment appends rather than replaces: the first value is stored as is and
                // each later one is joined with a line break, so the buffer grows for the life of
                // this object.
                if (m_DebugMsg != "")
                    m_DebugMsg = m_DebugMsg + "<br />" + value;
                else
                    m_DebugMsg = value;
            }
        }

        // Message
        public string Message
        {
            get
            {
                // Reads the shared message from session rather than from a field, so a message set
                // just before a redirect in Page_Terminate is still available on the next request.
                // Convert.ToString turns a null entry into an empty string.
                return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
            }
            set
            {
                // Appends to a non-empty message unless the new text equals the whole stored text.
                // Example: "A" then "B" stores "A<br>B"; "A" then "A" keeps "A"; but "A<br>B" then
                // "A" stores "A<br>B<br>A", because only the complete stored string is compared.
                if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"]))
                {
                    if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
                        ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
                }
                else
                {
                    // With no stored message the value replaces it directly, so the first message
                    // carries no leading break.
                    ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }

        // Show message
        public void ShowMessage()
        {
            // The text is copied into a local so Message_Showing can rewrite or blank it by
            // reference before output; an empty result writes nothing.
            string sMessage = Message;
            Message_Showing(ref sMessage);
            if (sMessage != "")
                ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
            // The session entry is cleared even when nothing was written, so each message is shown
            // at most once and later Message assignments start a new list.
            ew_Session["CallcentermaskeCY_Message"] = "";
        }

        // -----------------------
        //  Page Urls
        // -----------------------

        // Page URL
        public string PageUrl
        {
            get
            {
                // Returns the current page name with a trailing question mark and, in token mode,
                // "t=" plus the table variable and an ampersand, so a caller can append further
                // query pairs directly. For a table variable QualityCall the token part is
                // "t=QualityCall&".
                string sUrl = ew_CurrentPage() + "?";
                if (QualityCall.UseTokenInUrl)
                    sUrl += "t=" + QualityCall.TableVar + "&";
                return sUrl;
            }
        }

        // Show Page Requested
        public bool IsPageRequest()
        {
            // With tokens off every request belongs to this page. With tokens on, the posted "t"
            // value is checked first and a non-empty "t" in the query string then overrides it; if
            // neither is present the result is false. Example: form t=Other and query
            // t=QualityCall with TableVar QualityCall gives true, since the query string wins. The
            // null test allows a call before Page_Init has created ObjForm.
            if (QualityCall.UseTokenInUrl)
            {
                bool bPageRequest = false;
                if (ObjForm != null)
                    bPageRequest = (QualityCall.TableVar == ObjForm.GetValue("t"));
                if (ew_Get("t") != "")
                    bPageRequest = (QualityCall.TableVar == ew_Get("t"));
                return bPageRequest;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Hides the base AspNetPage with a version typed as this page class; the cast throws
        /// InvalidCastException if the worker was built with a different page type.
        /// </summary>
        public new QualityCalledit AspNetPage
        {
            get { return ((QualityCalledit)m_ParentPage); }
        }

        /// <summary>
        /// Table objects live on the parent page rather than in this class, so the page and the
        /// worker see the same instance; the constructor's assignments therefore need the parent
        /// page already stored.
        /// </summary>
        public cQualityCall QualityCall
        {
            get { return ParentPage.QualityCall; }
            set { ParentPage.QualityCall = value; }
        }

        /// <summary>
        /// Same pass-through pattern for the Callcenters table object, created in the constructor
        /// and disposed in Page_Terminate.
        /// </summary>
        public cCallcenters Callcenters
        {
            get { return ParentPage.Callcenters; }
            set { ParentPage.Callcenters = value; }
        }

        /// <summary>
        /// Same pass-through pattern for the Admins table object; like the other two, it is
        /// disposed in Page_Terminate and must not be used afterwards.
        /// </summary>
        public cAdmins Admins
        {
            get { return ParentPage.Admins; }
            set { ParentPage.Admins = value; }
        }
        /// <summary>
        /// The work fields below are scratch state shared by the lookups in RenderRow. Each field's
        /// lookup overwrites the SQL text, filter, reader and row lists left by the previous one,
        /// so their values only mean something inside a single lookup block.
        /// </summary>
        private ArrayList RsWrk;
        /// <summary>
        /// Holds the temporary reader from Conn.GetTempDataReader; every lookup closes it with
        /// Conn.CloseTempDataReader before the next one opens a new reader.
        /// </summary>
        private System.Data.Common.DbDataReader drWrk;
        private string sSqlWrk;
        private string sWhereWrk;
        private string sFilterWrk;
        private string[] arwrk;
        /// <summary>
        /// For hand-built option lists each OrderedDictionary uses key "0" for the stored value and
        /// key "1" for the label; rows returned by Conn.GetRows are keyed by column name instead.
        /// </summary>
        private ArrayList alwrk;
        private System.Collections.Specialized.OrderedDictionary odwrk;
        private string[] armultiwrk;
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
        public string sDbMasterFilter = "";
        public string sDbDetailFilter = "";

        // 
        //  Page class constructor
        // 
        public cQualityCall_edit(XTR7_CallcentermaskeCY APage)
        {
            // m_ParentPage is stored before anything else, because AspNetPage casts it and the
            // table-object properties assigned below read and write through the parent page.
            m_ParentPage = APage;
            // m_Page points at this worker; the assignments that follow set the page identity, the
            // language object and the table name that Page_Init later passes to
            // LoadCurrentUserLevel.
            m_Page = this;

            // Page ID
            m_PageID = "edit";

            // Page object name
            m_PageObjName = "QualityCall_edit";

            // Page object type name
            m_PageObjTypeName = "cQualityCall_edit";

            // Language object
            Language = new cLanguage(this);

            // Table name (for backward compatibility)
            m_TableName = "QualityCall";

            // Initialize table object
            QualityCall = new cQualityCall(this);

            // Initialize other table object
            Callcenters = new cCallcenters(this);

            // Initialize other table object
            Admins = new cAdmins(this);

            // Open connection
            Conn = new cConnection();
        }

        // 
        //   Initialize page
        // 
        public void Page_Init()
        {

            // User profile
            UserProfile = new cUserProfile(this);

            // Load user profile
            UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

            // Security
            Security = new cAdvancedSecurity(this);
            // An expired password sends the user to changepwd.aspx before the login check; the
            // redirect ends the request, so no later check runs on the released objects.
            if (Security.IsPasswordExpired())
                this.Page_Terminate("changepwd.aspx");

            // Check if user logged in

            if (!Security.IsLoggedIn()) Security.AutoLogin();
            // AutoLogin is tried first for a visitor who is not logged in; only if that still
            // leaves no login does the page give up.
            if (!Security.IsLoggedIn())
            {
                // SaveLastUrl must come before Page_Terminate, because the redirect ends the
                // request; in the reverse order the URL would never be saved.
                Security.SaveLastUrl();
                this.Page_Terminate("login.aspx");
            }

            // Load table permission
            Security.TablePermission_Loading();
            // Permissions are loaded for the table name set in the constructor. The Loading and
            // Loaded calls bracket the lookup, so anything they do has happened before CanEdit is
            // tested.
            Security.LoadCurrentUserLevel(this.TableName);
            Security.TablePermission_Loaded();
            // A user who may not edit this table goes back to QualityCalllist.aspx, with the
            // current URL saved first, as on the login path.
            if (!Security.CanEdit)
            {
                Security.SaveLastUrl();
                this.Page_Terminate("QualityCalllist.aspx");
            }

            // Get user ID
            Security.UserID_Loading();
            // The user ID is loaded only for a logged-in user, while UserID_Loading and
            // UserID_Loaded run either way; a user who is not logged in has already been
            // redirected by this point, so the test normally passes.
            if (Security.IsLoggedIn())
                Security.LoadUserID();
            // After the user ID step the profile is checked against the session ID: a corrupted
            // profile only writes a warning phrase and processing continues, and for users who are
            // not system administrators the profile is saved to the database. ObjForm is created
            // only after these steps, so GetUploadFiles and Page_Main must not run before
            // Page_Init.
            Security.UserID_Loaded();

            // Set up last accessed time and user profile
            if (!UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID))
                System.Web.HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
            else if (!Security.IsSysAdmin())
                UserProfile.SaveProfileToDatabase(CurrentUserName());

            // Create form object
            ObjForm = new cFormObj();

            // Call Page Loading event
            ParentPage.Page_Loading();

            // Page load event, used in current page
            Page_Load();

        }

        // 
        //  Page clean up
        // 
        public void Dispose()
        {
            // Passing an empty URL releases resources without redirecting; the outer page calls
            // this from Page_Unload.
            this.Page_Terminate("");
        }

        // 
        //  Page terminate
        // 
        public void Page_Terminate(string url)
        {
            // The unload hooks run before anything is released, so they can still use the
            // connection and table objects.
            Page_Unload();
            ParentPage.Page_Unloaded();

            // Clean up connection object
            Conn.Dispose();

            // Clean up security object
            Security = null;
            // Disposing the table objects ends their use for this request; nothing should touch
            // QualityCall, Callcenters, Admins or ObjForm after Page_Terminate returns.
            QualityCall.Dispose();
            Callcenters.Dispose();
            Admins.Dispose();
            ObjForm = null;

            // Go to URL if specified
            string sRedirectUrl = url;
            // Page_Redirecting receives the target by reference and may change it; an empty string
            // after the hook means no redirect.
            Page_Redirecting(ref sRedirectUrl);
            if (sRedirectUrl != "")
            {
                // Clearing the buffered response drops any HTML already written. Response.Redirect
                // with one argument then sends the redirect and ends the request, so statements
                // after a redirecting Page_Terminate call do not execute.
                System.Web.HttpContext.Current.Response.Clear();
                System.Web.HttpContext.Current.Response.Redirect(sRedirectUrl);
            }
         }

        // 
        //  Page main processing
        // 
        public void Page_Main()
        {

            // Process Urls
            if (ew_Get("CustomersID") != "")
            {
                // A CustomersID in the query string is the record key on the first visit; on a
                // post back the x_CustomersID form value read by LoadFormValues carries it.
                QualityCall.CustomersID.QueryStringValue = ew_Get("CustomersID");
            }

            // Process form if post back
            if (ObjForm.GetValue("a_edit") != "")
            {
                // A non-empty a_edit form field marks a post back, and its text becomes the
                // current action; the switch below acts on "U", and any other text leads straight
                // to rendering.
                QualityCall.CurrentAction = ObjForm.GetValue("a_edit"); // Get form action
                // Uploads are read before the form values; if either upload fails its message is
                // written and the request is ended, so validation never runs on a partly read
                // upload.
                GetUploadFiles(); // Get upload files
                // Fills FormValue and OldValue for every editable field; validation below checks
                // only the two uploads.
                LoadFormValues(); // Load form values

                // Validate form
                if (!ValidateForm())
                {
                    // Clearing the action makes the switch below match neither case, so a form
                    // that fails validation is never written. The stored record is reloaded and
                    // then overlaid with the posted values, which keeps the user's input on screen
                    // next to the error text from gsFormError.
                    QualityCall.CurrentAction = ""; // Form error, reset action
                    this.Message = ParentPage.gsFormError;
                    QualityCall.EventCancelled = true; // Event cancelled
                    LoadRow();
                    RestoreFormValues(); // Restore form values
                }
            }
            else  // Not post back
            {

                // A first visit uses action "I" to load and display the stored record.
                QualityCall.CurrentAction = "I"; // Display blank record

            }
            // Without a key there is nothing to edit, so the page returns to the list; the
            // redirect ends the request and the switch is not reached.
            if (ew_Empty(QualityCall.CustomersID.CurrentValue)) // Invalid key, return to list

                this.Page_Terminate("QualityCalllist.aspx"); // Invalid key, return to list
            // Only "I" and "U" have cases; an empty action, as set after a failed validation, goes
            // straight to rendering with whatever values are loaded.
            switch (QualityCall.CurrentAction) //Perform current action
            {
                case "I":  // Get a record to display

                    // No matching row, or any error while reading it, sets the NoRecord message
                    // and returns to the list. Otherwise EditRowOnEnter gets the key as an int, so
                    // a key that Convert.ToInt32 cannot convert throws here.
                    if (!LoadRow()) // Load record based on key
                    {
                        Message = Language.Phrase("NoRecord"); // Set no record message
                        this.Page_Terminate("QualityCalllist.aspx"); // No matching record, return to list
                    }
                    else
                        QualityCall.EditRowOnEnter(Convert.ToInt32(QualityCall.CustomersID.CurrentValue));
                    break;
                case "U":  // Update

                    // SendEmail is raised before EditRow runs, and this code does not reset it
                    // when the update fails.
                    QualityCall.SendEmail = true; // Send email on update success

                    // On success the message goes into session before the redirect, so it survives
                    // into the next request. When ew_GetPageName of the return URL is
                    // QualityCallview.aspx, ViewUrl is used instead; any other return URL is
                    // passed on as given.
                    if (EditRow()) // Update record based on key
                    {
                        this.Message = Language.Phrase("UpdateSuccess"); // Update success
                        string sReturnUrl = QualityCall.ReturnUrl; // Return to return url
                        if (ew_GetPageName(sReturnUrl) == "QualityCallview.aspx")
                            sReturnUrl = QualityCall.ViewUrl; // View paging, return to view page with keyurl directly
                        this.Page_Terminate(sReturnUrl);
                    }
                    else
                    {
                        // A failed or vetoed update keeps the user's input: the row is reloaded
                        // from the database and the posted values are laid over it, while the
                        // message set inside EditRow explains the failure.
                        QualityCall.EventCancelled = true; // Event cancelled
                        LoadRow();
                        RestoreFormValues(); // Restore form values if update failed
                    }
                    break;
            }

            // Render the record
            QualityCall.RowType = EW_ROWTYPE_EDIT; // Render as Edit
            // Rendering runs in edit mode after the key check and the action; on the redirecting
            // paths above the request has already ended.
            RenderRow();
        }

        // 
        // Methods for Page_Main
        // 

        // Get upload data
        public void GetUploadFiles()
        {

            // Get upload data
            QualityCall.CustomersVoiceFile.Upload.SetForm(ObjForm);
            // Each upload object is bound to the posted form before UploadFile reads it. A false
            // result writes the upload's own message, releases resources without a redirect and
            // ends the response with ew_End. The first file is handled before the second, so a
            // failure there stops the second from being read.
            if (!QualityCall.CustomersVoiceFile.Upload.UploadFile())
            {
                ew_Write(QualityCall.CustomersVoiceFile.Upload.Message);
                this.Page_Terminate("");
                ew_End();
            }
            // The second upload follows the same binding and failure handling as the first.
            QualityCall.CustomersVoiceFile2.Upload.SetForm(ObjForm);
            if (!QualityCall.CustomersVoiceFile2.Upload.UploadFile())
            {
                ew_Write(QualityCall.CustomersVoiceFile2.Upload.Message);
                this.Page_Terminate("");
                ew_End();
            }
        }

        // Load default values
        public void LoadDefaultValues()
        {
        }

        // Load form values
        public void LoadFormValues()
        {

            // Every editable field reads two posted inputs, x_ plus the field name into FormValue
            // and o_ plus the field name into OldValue. The two voice-file fields are not in this
            // list because their values come from the upload objects in GetUploadFiles.
            QualityCall.CustomersID.FormValue = ObjForm.GetValue("x_CustomersID");
            QualityCall.CustomersID.OldValue = ObjForm.GetValue("o_CustomersID");
            QualityCall.CustomersCallType.FormValue = ObjForm.GetValue("x_CustomersCallType");
            QualityCall.CustomersCallType.OldValue = ObjForm.GetValue("o_CustomersCallType");
            QualityCall.CustomersPhoneNumber.FormValue = ObjForm.GetValue("x_CustomersPhoneNumber");
            QualityCall.CustomersPhoneNumber.OldValue = ObjForm.GetValue("o_CustomersPhoneNumber");
            QualityCall.CustomersCallcenter.FormValue = ObjForm.GetValue("x_CustomersCallcenter");
            QualityCall.CustomersCallcenter.OldValue = ObjForm.GetValue("o_CustomersCallcenter");
            QualityCall.CustomersProduct.FormValue = ObjForm.GetValue("x_CustomersProduct");
            QualityCall.CustomersProduct.OldValue = ObjForm.GetValue("o_CustomersProduct");
            QualityCall.CustomersCampaign.FormValue = ObjForm.GetValue("x_CustomersCampaign");
            QualityCall.CustomersCampaign.OldValue = ObjForm.GetValue("o_CustomersCampaign");
            QualityCall.CustomersAGResult.FormValue = ObjForm.GetValue("x_CustomersAGResult");
            QualityCall.CustomersAGResult.OldValue = ObjForm.GetValue("o_CustomersAGResult");
            QualityCall.CustomersAGAgent.FormValue = ObjForm.GetValue("x_CustomersAGAgent");
            QualityCall.CustomersAGAgent.OldValue = ObjForm.GetValue("o_CustomersAGAgent");
            QualityCall.CustomersAGCallDate.FormValue = ObjForm.GetValue("x_CustomersAGCallDate");
            QualityCall.CustomersAGCallDate.OldValue = ObjForm.GetValue("o_CustomersAGCallDate");
            QualityCall.CustomersAGCallTime.FormValue = ObjForm.GetValue("x_CustomersAGCallTime");
            QualityCall.CustomersAGCallTime.OldValue = ObjForm.GetValue("o_CustomersAGCallTime");
            QualityCall.CustomersAGRemarks.FormValue = ObjForm.GetValue("x_CustomersAGRemarks");
            QualityCall.CustomersAGRemarks.OldValue = ObjForm.GetValue("o_CustomersAGRemarks");
            QualityCall.CustomersQCResult.FormValue = ObjForm.GetValue("x_CustomersQCResult");
            QualityCall.CustomersQCResult.OldValue = ObjForm.GetValue("o_CustomersQCResult");
            QualityCall.CustomersQCAgent.FormValue = ObjForm.GetValue("x_CustomersQCAgent");
            QualityCall.CustomersQCAgent.OldValue = ObjForm.GetValue("o_CustomersQCAgent");
            QualityCall.CustomersQCCallDate.FormValue = ObjForm.GetValue("x_CustomersQCCallDate");
            QualityCall.CustomersQCCallDate.OldValue = ObjForm.GetValue("o_CustomersQCCallDate");
            QualityCall.CustomersQCCallTime.FormValue = ObjForm.GetValue("x_CustomersQCCallTime");
            QualityCall.CustomersQCCallTime.OldValue = ObjForm.GetValue("o_CustomersQCCallTime");
            QualityCall.CustomersQCAgainDate.FormValue = ObjForm.GetValue("x_CustomersQCAgainDate");
            QualityCall.CustomersQCAgainDate.OldValue = ObjForm.GetValue("o_CustomersQCAgainDate");
            QualityCall.CustomersQCAgainTime.FormValue = ObjForm.GetValue("x_CustomersQCAgainTime");
            QualityCall.CustomersQCAgainTime.OldValue = ObjForm.GetValue("o_CustomersQCAgainTime");
            QualityCall.CustomersQCRemarks.FormValue = ObjForm.GetValue("x_CustomersQCRemarks");
            QualityCall.CustomersQCRemarks.OldValue = ObjForm.GetValue("o_CustomersQCRemarks");
            QualityCall.CustomersBookDate.FormValue = ObjForm.GetValue("x_CustomersBookDate");
            QualityCall.CustomersBookDate.OldValue = ObjForm.GetValue("o_CustomersBookDate");
            QualityCall.CustomersGender.FormValue = ObjForm.GetValue("x_CustomersGender");
            QualityCall.CustomersGender.OldValue = ObjForm.GetValue("o_CustomersGender");
            QualityCall.CustomersTitle.FormValue = ObjForm.GetValue("x_CustomersTitle");
            QualityCall.CustomersTitle.OldValue = ObjForm.GetValue("o_CustomersTitle");
            QualityCall.CustomersFirstname.FormValue = ObjForm.GetValue("x_CustomersFirstname");
            QualityCall.CustomersFirstname.OldValue = ObjForm.GetValue("o_CustomersFirstname");
            QualityCall.CustomersLastname.FormValue = ObjForm.GetValue("x_CustomersLastname");
            QualityCall.CustomersLastname.OldValue = ObjForm.GetValue("o_CustomersLastname");
            QualityCall.CustomersStreet.FormValue = ObjForm.GetValue("x_CustomersStreet");
            QualityCall.CustomersStreet.OldValue = ObjForm.GetValue("o_CustomersStreet");
            QualityCall.CustomersZipCode.FormValue = ObjForm.GetValue("x_CustomersZipCode");
            QualityCall.CustomersZipCode.OldValue = ObjForm.GetValue("o_CustomersZipCode");
            QualityCall.CustomersState.FormValue = ObjForm.GetValue("x_CustomersState");
            QualityCall.CustomersState.OldValue = ObjForm.GetValue("o_CustomersState");
            QualityCall.CustomersBirthDate.FormValue = ObjForm.GetValue("x_CustomersBirthDate");
            QualityCall.CustomersBirthDate.OldValue = ObjForm.GetValue("o_CustomersBirthDate");
            QualityCall.CustomersEmail.FormValue = ObjForm.GetValue("x_CustomersEmail");
            QualityCall.CustomersEmail.OldValue = ObjForm.GetValue("o_CustomersEmail");
            QualityCall.CustomersLotto.FormValue = ObjForm.GetValue("x_CustomersLotto");
            QualityCall.CustomersLotto.OldValue = ObjForm.GetValue("o_CustomersLotto");
            QualityCall.CustomersPass.FormValue = ObjForm.GetValue("x_CustomersPass");
            QualityCall.CustomersPass.OldValue = ObjForm.GetValue("o_CustomersPass");
            QualityCall.CustomersBankName.FormValue = ObjForm.GetValue("x_CustomersBankName");
            QualityCall.CustomersBankName.OldValue = ObjForm.GetValue("o_CustomersBankName");
            QualityCall.CustomersBankCode.FormValue = ObjForm.GetValue("x_CustomersBankCode");
            QualityCall.CustomersBankCode.OldValue = ObjForm.GetValue("o_CustomersBankCode");
            QualityCall.CustomersAccountNumber.FormValue = ObjForm.GetValue("x_CustomersAccountNumber");
            QualityCall.CustomersAccountNumber.OldValue = ObjForm.GetValue("o_CustomersAccountNumber");
            QualityCall.CustomersAccountOwner.FormValue = ObjForm.GetValue("x_CustomersAccountOwner");
            QualityCall.CustomersAccountOwner.OldValue = ObjForm.GetValue("o_CustomersAccountOwner");
            QualityCall.CustomersPayAmount.FormValue = ObjForm.GetValue("x_CustomersPayAmount");
            QualityCall.CustomersPayAmount.OldValue = ObjForm.GetValue("o_CustomersPayAmount");
            QualityCall.CustomersPayMonthPeriod.FormValue = ObjForm.GetValue("x_CustomersPayMonthPeriod");
            QualityCall.CustomersPayMonthPeriod.OldValue = ObjForm.GetValue("o_CustomersPayMonthPeriod");
            QualityCall.CustomersIDNumber.FormValue = ObjForm.GetValue("x_CustomersIDNumber");
            QualityCall.CustomersIDNumber.OldValue = ObjForm.GetValue("o_CustomersIDNumber");
            QualityCall.CustomersIDCity.FormValue = ObjForm.GetValue("x_CustomersIDCity");
            QualityCall.CustomersIDCity.OldValue = ObjForm.GetValue("o_CustomersIDCity");
            QualityCall.CustomersIDDate.FormValue = ObjForm.GetValue("x_CustomersIDDate");
            QualityCall.CustomersIDDate.OldValue = ObjForm.GetValue("o_CustomersIDDate");
            QualityCall.CustomersHasDog.FormValue = ObjForm.GetValue("x_CustomersHasDog");
            QualityCall.CustomersHasDog.OldValue = ObjForm.GetValue("o_CustomersHasDog");
            QualityCall.CustomersDogsName.FormValue = ObjForm.GetValue("x_CustomersDogsName");
            QualityCall.CustomersDogsName.OldValue = ObjForm.GetValue("o_CustomersDogsName");
            QualityCall.CustomersOpenDateTime.FormValue = ObjForm.GetValue("x_CustomersOpenDateTime");
            QualityCall.CustomersOpenDateTime.OldValue = ObjForm.GetValue("o_CustomersOpenDateTime");
            QualityCall.CustomersOpenedBy.FormValue = ObjForm.GetValue("x_CustomersOpenedBy");
            QualityCall.CustomersOpenedBy.OldValue = ObjForm.GetValue("o_CustomersOpenedBy");
            QualityCall.CustomersModifiedDateTime.FormValue = ObjForm.GetValue("x_CustomersModifiedDateTime");
            QualityCall.CustomersModifiedDateTime.OldValue = ObjForm.GetValue("o_CustomersModifiedDateTime");
            QualityCall.CustomersModifiedBy.FormValue = ObjForm.GetValue("x_CustomersModifiedBy");
            QualityCall.CustomersModifiedBy.OldValue = ObjForm.GetValue("o_CustomersModifiedBy");
            QualityCall.CustomersLastIP.FormValue = ObjForm.GetValue("x_CustomersLastIP");
            QualityCall.CustomersLastIP.OldValue = ObjForm.GetValue("o_CustomersLastIP");
            QualityCall.CustomersCCAdmin.FormValue = ObjForm.GetValue("x_CustomersCCAdmin");
            QualityCall.CustomersCCAdmin.OldValue = ObjForm.GetValue("o_CustomersCCAdmin");
        }

        // Restore form values
        public void RestoreFormValues()
        {
            // Copies each FormValue into CurrentValue. Page_Main calls this after LoadRow, so the
            // posted values are the last ones written to CurrentValue before rendering; calling it
            // before LoadRow would let the stored record replace the user's input. The voice files
            // are left out, as they are held on their upload objects.
            QualityCall.CustomersID.CurrentValue = QualityCall.CustomersID.FormValue;
            QualityCall.CustomersCallType.CurrentValue = QualityCall.CustomersCallType.FormValue;
            QualityCall.CustomersPhoneNumber.CurrentValue = QualityCall.CustomersPhoneNumber.FormValue;
            QualityCall.CustomersCallcenter.CurrentValue = QualityCall.CustomersCallcenter.FormValue;
            QualityCall.CustomersProduct.CurrentValue = QualityCall.CustomersProduct.FormValue;
            QualityCall.CustomersCampaign.CurrentValue = QualityCall.CustomersCampaign.FormValue;
            QualityCall.CustomersAGResult.CurrentValue = QualityCall.CustomersAGResult.FormValue;
            QualityCall.CustomersAGAgent.CurrentValue = QualityCall.CustomersAGAgent.FormValue;
            QualityCall.CustomersAGCallDate.CurrentValue = QualityCall.CustomersAGCallDate.FormValue;
            QualityCall.CustomersAGCallTime.CurrentValue = QualityCall.CustomersAGCallTime.FormValue;
            QualityCall.CustomersAGRemarks.CurrentValue = QualityCall.CustomersAGRemarks.FormValue;
            QualityCall.CustomersQCResult.CurrentValue = QualityCall.CustomersQCResult.FormValue;
            QualityCall.CustomersQCAgent.CurrentValue = QualityCall.CustomersQCAgent.FormValue;
            QualityCall.CustomersQCCallDate.CurrentValue = QualityCall.CustomersQCCallDate.FormValue;
            QualityCall.CustomersQCCallTime.CurrentValue = QualityCall.CustomersQCCallTime.FormValue;
            QualityCall.CustomersQCAgainDate.CurrentValue = QualityCall.CustomersQCAgainDate.FormValue;
            QualityCall.CustomersQCAgainTime.CurrentValue = QualityCall.CustomersQCAgainTime.FormValue;
            QualityCall.CustomersQCRemarks.CurrentValue = QualityCall.CustomersQCRemarks.FormValue;
            QualityCall.CustomersBookDate.CurrentValue = QualityCall.CustomersBookDate.FormValue;
            QualityCall.CustomersGender.CurrentValue = QualityCall.CustomersGender.FormValue;
            QualityCall.CustomersTitle.CurrentValue = QualityCall.CustomersTitle.FormValue;
            QualityCall.CustomersFirstname.CurrentValue = QualityCall.CustomersFirstname.FormValue;
            QualityCall.CustomersLastname.CurrentValue = QualityCall.CustomersLastname.FormValue;
            QualityCall.CustomersStreet.CurrentValue = QualityCall.CustomersStreet.FormValue;
            QualityCall.CustomersZipCode.CurrentValue = QualityCall.CustomersZipCode.FormValue;
            QualityCall.CustomersState.CurrentValue = QualityCall.CustomersState.FormValue;
            QualityCall.CustomersBirthDate.CurrentValue = QualityCall.CustomersBirthDate.FormValue;
            QualityCall.CustomersEmail.CurrentValue = QualityCall.CustomersEmail.FormValue;
            QualityCall.CustomersLotto.CurrentValue = QualityCall.CustomersLotto.FormValue;
            QualityCall.CustomersPass.CurrentValue = QualityCall.CustomersPass.FormValue;
            QualityCall.CustomersBankName.CurrentValue = QualityCall.CustomersBankName.FormValue;
            QualityCall.CustomersBankCode.CurrentValue = QualityCall.CustomersBankCode.FormValue;
            QualityCall.CustomersAccountNumber.CurrentValue = QualityCall.CustomersAccountNumber.FormValue;
            QualityCall.CustomersAccountOwner.CurrentValue = QualityCall.CustomersAccountOwner.FormValue;
            QualityCall.CustomersPayAmount.CurrentValue = QualityCall.CustomersPayAmount.FormValue;
            QualityCall.CustomersPayMonthPeriod.CurrentValue = QualityCall.CustomersPayMonthPeriod.FormValue;
            QualityCall.CustomersIDNumber.CurrentValue = QualityCall.CustomersIDNumber.FormValue;
            QualityCall.CustomersIDCity.CurrentValue = QualityCall.CustomersIDCity.FormValue;
            QualityCall.CustomersIDDate.CurrentValue = QualityCall.CustomersIDDate.FormValue;
            QualityCall.CustomersHasDog.CurrentValue = QualityCall.CustomersHasDog.FormValue;
            QualityCall.CustomersDogsName.CurrentValue = QualityCall.CustomersDogsName.FormValue;
            QualityCall.CustomersOpenDateTime.CurrentValue = QualityCall.CustomersOpenDateTime.FormValue;
            QualityCall.CustomersOpenedBy.CurrentValue = QualityCall.CustomersOpenedBy.FormValue;
            QualityCall.CustomersModifiedDateTime.CurrentValue = QualityCall.CustomersModifiedDateTime.FormValue;
            QualityCall.CustomersModifiedBy.CurrentValue = QualityCall.CustomersModifiedBy.FormValue;
            QualityCall.CustomersLastIP.CurrentValue = QualityCall.CustomersLastIP.FormValue;
            QualityCall.CustomersCCAdmin.CurrentValue = QualityCall.CustomersCCAdmin.FormValue;
        }

        // Load row values from recordset
        public bool LoadRow()
        {
            // The key filter may be changed by reference in Row_Selecting and is then set as the
            // table's current filter; CurrentFilter is assigned before SQL is read, which is the
            // order the following query depends on.
            System.Data.Odbc.OdbcDataReader rs = null;
            string sSql = QualityCall.KeyFilter;
            QualityCall.Row_Selecting(ref sSql);
            QualityCall.CurrentFilter = sSql;
            string sSqlWrk = QualityCall.SQL;
            try
            {
                // Only the first row is used; if none exists the method returns false. Any
                // exception, including an unknown column inside LoadRowValues, is swallowed and
                // also returns false, and the finally block closes the temporary reader on every
                // path.
                rs = Conn.GetTempDataReader(sSqlWrk);
                if (!rs.Read())
                    return false;
                LoadRowValues(ref rs); // Load row values
                // Row_Selected runs after the field values are loaded, so it sees the record
                // already copied into the field objects.
                QualityCall.Row_Selected(rs);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                Conn.CloseTempDataReader();
            }
        }

        // Load row values from recordset
        public void LoadRowValues(ref System.Data.Odbc.OdbcDataReader RsRow)
        {
            // Copies each column into the field's DbValue by name; the OdbcDataReader indexer
            // throws IndexOutOfRangeException for a column the query does not return, which
            // LoadRow turns into a false result.
            QualityCall.CustomersID.DbValue = RsRow["CustomersID"];
            QualityCall.CustomersCallType.DbValue = RsRow["CustomersCallType"];
            QualityCall.CustomersPhoneNumber.DbValue = RsRow["CustomersPhoneNumber"];
            QualityCall.CustomersCallcenter.DbValue = RsRow["CustomersCallcenter"];
            QualityCall.CustomersProduct.DbValue = RsRow["CustomersProduct"];
            QualityCall.CustomersCampaign.DbValue = RsRow["CustomersCampaign"];
            QualityCall.CustomersAGResult.DbValue = RsRow["CustomersAGResult"];
            QualityCall.CustomersAGAgent.DbValue = RsRow["CustomersAGAgent"];
            QualityCall.CustomersAGCallDate.DbValue = RsRow["CustomersAGCallDate"];
            QualityCall.CustomersAGCallTime.DbValue = RsRow["CustomersAGCallTime"];
            QualityCall.CustomersAGRemarks.DbValue = RsRow["CustomersAGRemarks"];
            QualityCall.CustomersQCResult.DbValue = RsRow["CustomersQCResult"];
            QualityCall.CustomersQCAgent.DbValue = RsRow["CustomersQCAgent"];
            QualityCall.CustomersQCCallDate.DbValue = RsRow["CustomersQCCallDate"];
            QualityCall.CustomersQCCallTime.DbValue = RsRow["CustomersQCCallTime"];
            QualityCall.CustomersQCAgainDate.DbValue = RsRow["CustomersQCAgainDate"];
            QualityCall.CustomersQCAgainTime.DbValue = RsRow["CustomersQCAgainTime"];
            QualityCall.CustomersQCRemarks.DbValue = RsRow["CustomersQCRemarks"];
            // The two voice-file columns go into the upload objects' DbValue, not the fields' own,
            // because RenderRow and EditRow read the stored file names from there.
            QualityCall.CustomersVoiceFile.Upload.DbValue = RsRow["CustomersVoiceFile"];
            QualityCall.CustomersVoiceFile2.Upload.DbValue = RsRow["CustomersVoiceFile2"];
            QualityCall.CustomersBookDate.DbValue = RsRow["CustomersBookDate"];
            QualityCall.CustomersGender.DbValue = RsRow["CustomersGender"];
            QualityCall.CustomersTitle.DbValue = RsRow["CustomersTitle"];
            QualityCall.CustomersFirstname.DbValue = RsRow["CustomersFirstname"];
            QualityCall.CustomersLastname.DbValue = RsRow["CustomersLastname"];
            QualityCall.CustomersStreet.DbValue = RsRow["CustomersStreet"];
            QualityCall.CustomersZipCode.DbValue = RsRow["CustomersZipCode"];
            QualityCall.CustomersState.DbValue = RsRow["CustomersState"];
            QualityCall.CustomersBirthDate.DbValue = RsRow["CustomersBirthDate"];
            QualityCall.CustomersEmail.DbValue = RsRow["CustomersEmail"];
            QualityCall.CustomersLotto.DbValue = RsRow["CustomersLotto"];
            QualityCall.CustomersPass.DbValue = RsRow["CustomersPass"];
            QualityCall.CustomersBankName.DbValue = RsRow["CustomersBankName"];
            QualityCall.CustomersBankCode.DbValue = RsRow["CustomersBankCode"];
            QualityCall.CustomersAccountNumber.DbValue = RsRow["CustomersAccountNumber"];
            QualityCall.CustomersAccountOwner.DbValue = RsRow["CustomersAccountOwner"];
            QualityCall.CustomersPayAmount.DbValue = RsRow["CustomersPayAmount"];
            QualityCall.CustomersPayMonthPeriod.DbValue = RsRow["CustomersPayMonthPeriod"];
            QualityCall.CustomersIDNumber.DbValue = RsRow["CustomersIDNumber"];
            QualityCall.CustomersIDCity.DbValue = RsRow["CustomersIDCity"];
            QualityCall.CustomersIDDate.DbValue = RsRow["CustomersIDDate"];
            // HasDog is normalized to the strings "1" and "0" through ew_ConvertToBool, matching
            // the "1"/"0" option values built in RenderRow and the comparison with "1" in EditRow.
            QualityCall.CustomersHasDog.DbValue = (ew_ConvertToBool(RsRow["CustomersHasDog"]) ? "1" : "0");
            QualityCall.CustomersDogsName.DbValue = RsRow["CustomersDogsName"];
            QualityCall.CustomersOpenDateTime.DbValue = RsRow["CustomersOpenDateTime"];
            QualityCall.CustomersOpenedBy.DbValue = RsRow["CustomersOpenedBy"];
            QualityCall.CustomersModifiedDateTime.DbValue = RsRow["CustomersModifiedDateTime"];
            QualityCall.CustomersModifiedBy.DbValue = RsRow["CustomersModifiedBy"];
            QualityCall.CustomersLastIP.DbValue = RsRow["CustomersLastIP"];
            QualityCall.CustomersCCAdmin.DbValue = RsRow["CustomersCCAdmin"];
        }

        // Render row values based on field settings
        public void RenderRow()
        {
            // Row_Rendering runs before any field is touched. Every field's cell styles and
            // attribute collections are then reset, after which RowType picks the view branch or
            // the edit branch. Page_Main sets the edit type before calling, so from there the view
            // branch is taken only if Row_Rendering changes RowType.
            QualityCall.Row_Rendering();

            // Common render codes for all row types
            // CustomersID

            QualityCall.CustomersID.CellCssStyle = "";
            QualityCall.CustomersID.CellCssClass = "";
            // Clearing the three attribute collections keeps attributes from an earlier render off
            // this one; the same style reset and three clears repeat for every field below, the
            // upload fields included.
            QualityCall.CustomersID.CellAttrs.Clear(); QualityCall.CustomersID.ViewAttrs.Clear(); QualityCall.CustomersID.EditAttrs.Clear();

            // CustomersCallType
            QualityCall.CustomersCallType.CellCssStyle = "";
            QualityCall.CustomersCallType.CellCssClass = "";
            QualityCall.CustomersCallType.CellAttrs.Clear(); QualityCall.CustomersCallType.ViewAttrs.Clear(); QualityCall.CustomersCallType.EditAttrs.Clear();

            // CustomersPhoneNumber
            QualityCall.CustomersPhoneNumber.CellCssStyle = "";
            QualityCall.CustomersPhoneNumber.CellCssClass = "";
            QualityCall.CustomersPhoneNumber.CellAttrs.Clear(); QualityCall.CustomersPhoneNumber.ViewAttrs.Clear(); QualityCall.CustomersPhoneNumber.EditAttrs.Clear();

            // CustomersCallcenter
            QualityCall.CustomersCallcenter.CellCssStyle = "";
            QualityCall.CustomersCallcenter.CellCssClass = "";
            QualityCall.CustomersCallcenter.CellAttrs.Clear(); QualityCall.CustomersCallcenter.ViewAttrs.Clear(); QualityCall.CustomersCallcenter.EditAttrs.Clear();

            // CustomersProduct
            QualityCall.CustomersProduct.CellCssStyle = "";
            QualityCall.CustomersProduct.CellCssClass = "";
            QualityCall.CustomersProduct.CellAttrs.Clear(); QualityCall.CustomersProduct.ViewAttrs.Clear(); QualityCall.CustomersProduct.EditAttrs.Clear();

            // CustomersCampaign
            QualityCall.CustomersCampaign.CellCssStyle = "";
            QualityCall.CustomersCampaign.CellCssClass = "";
            QualityCall.CustomersCampaign.CellAttrs.Clear(); QualityCall.CustomersCampaign.ViewAttrs.Clear(); QualityCall.CustomersCampaign.EditAttrs.Clear();

            // CustomersAGResult
            QualityCall.CustomersAGResult.CellCssStyle = "";
            QualityCall.CustomersAGResult.CellCssClass = "";
            QualityCall.CustomersAGResult.CellAttrs.Clear(); QualityCall.CustomersAGResult.ViewAttrs.Clear(); QualityCall.CustomersAGResult.EditAttrs.Clear();

            // CustomersAGAgent
            QualityCall.CustomersAGAgent.CellCssStyle = "";
            QualityCall.CustomersAGAgent.CellCssClass = "";
            QualityCall.CustomersAGAgent.CellAttrs.Clear(); QualityCall.CustomersAGAgent.ViewAttrs.Clear(); QualityCall.CustomersAGAgent.EditAttrs.Clear();

            // CustomersAGCallDate
            QualityCall.CustomersAGCallDate.CellCssStyle = "";
            QualityCall.CustomersAGCallDate.CellCssClass = "";
            QualityCall.CustomersAGCallDate.CellAttrs.Clear(); QualityCall.CustomersAGCallDate.ViewAttrs.Clear(); QualityCall.CustomersAGCallDate.EditAttrs.Clear();

            // CustomersAGCallTime
            QualityCall.CustomersAGCallTime.CellCssStyle = "";
            QualityCall.CustomersAGCallTime.CellCssClass = "";
            QualityCall.CustomersAGCallTime.CellAttrs.Clear(); QualityCall.CustomersAGCallTime.ViewAttrs.Clear(); QualityCall.CustomersAGCallTime.EditAttrs.Clear();

            // CustomersAGRemarks
            QualityCall.CustomersAGRemarks.CellCssStyle = "";
            QualityCall.CustomersAGRemarks.CellCssClass = "";
            QualityCall.CustomersAGRemarks.CellAttrs.Clear(); QualityCall.CustomersAGRemarks.ViewAttrs.Clear(); QualityCall.CustomersAGRemarks.EditAttrs.Clear();

            // CustomersQCResult
            QualityCall.CustomersQCResult.CellCssStyle = "";
            QualityCall.CustomersQCResult.CellCssClass = "";
            QualityCall.CustomersQCResult.CellAttrs.Clear(); QualityCall.CustomersQCResult.ViewAttrs.Clear(); QualityCall.CustomersQCResult.EditAttrs.Clear();

            // CustomersQCAgent
            QualityCall.CustomersQCAgent.CellCssStyle = "";
            QualityCall.CustomersQCAgent.CellCssClass = "";
            QualityCall.CustomersQCAgent.CellAttrs.Clear(); QualityCall.CustomersQCAgent.ViewAttrs.Clear(); QualityCall.CustomersQCAgent.EditAttrs.Clear();

            // CustomersQCCallDate
            QualityCall.CustomersQCCallDate.CellCssStyle = "";
            QualityCall.CustomersQCCallDate.CellCssClass = "";
            QualityCall.CustomersQCCallDate.CellAttrs.Clear(); QualityCall.CustomersQCCallDate.ViewAttrs.Clear(); QualityCall.CustomersQCCallDate.EditAttrs.Clear();

            // CustomersQCCallTime
            QualityCall.CustomersQCCallTime.CellCssStyle = "";
            QualityCall.CustomersQCCallTime.CellCssClass = "";
            QualityCall.CustomersQCCallTime.CellAttrs.Clear(); QualityCall.CustomersQCCallTime.ViewAttrs.Clear(); QualityCall.CustomersQCCallTime.EditAttrs.Clear();

            // CustomersQCAgainDate
            QualityCall.CustomersQCAgainDate.CellCssStyle = "";
            QualityCall.CustomersQCAgainDate.CellCssClass = "";
            QualityCall.CustomersQCAgainDate.CellAttrs.Clear(); QualityCall.CustomersQCAgainDate.ViewAttrs.Clear(); QualityCall.CustomersQCAgainDate.EditAttrs.Clear();

            // CustomersQCAgainTime
            QualityCall.CustomersQCAgainTime.CellCssStyle = "";
            QualityCall.CustomersQCAgainTime.CellCssClass = "";
            QualityCall.CustomersQCAgainTime.CellAttrs.Clear(); QualityCall.CustomersQCAgainTime.ViewAttrs.Clear(); QualityCall.CustomersQCAgainTime.EditAttrs.Clear();

            // CustomersQCRemarks
            QualityCall.CustomersQCRemarks.CellCssStyle = "";
            QualityCall.CustomersQCRemarks.CellCssClass = "";
            QualityCall.CustomersQCRemarks.CellAttrs.Clear(); QualityCall.CustomersQCRemarks.ViewAttrs.Clear(); QualityCall.CustomersQCRemarks.EditAttrs.Clear();

            // CustomersVoiceFile
            QualityCall.CustomersVoiceFile.CellCssStyle = "";
            QualityCall.CustomersVoiceFile.CellCssClass = "";
            QualityCall.CustomersVoiceFile.CellAttrs.Clear(); QualityCall.CustomersVoiceFile.ViewAttrs.Clear(); QualityCall.CustomersVoiceFile.EditAttrs.Clear();

            // CustomersVoiceFile2
            QualityCall.CustomersVoiceFile2.CellCssStyle = "";
            QualityCall.CustomersVoiceFile2.CellCssClass = "";
            QualityCall.CustomersVoiceFile2.CellAttrs.Clear(); QualityCall.CustomersVoiceFile2.ViewAttrs.Clear(); QualityCall.CustomersVoiceFile2.EditAttrs.Clear();

            // CustomersBookDate
            QualityCall.CustomersBookDate.CellCssStyle = "";
            QualityCall.CustomersBookDate.CellCssClass = "";
            QualityCall.CustomersBookDate.CellAttrs.Clear(); QualityCall.CustomersBookDate.ViewAttrs.Clear(); QualityCall.CustomersBookDate.EditAttrs.Clear();

            // CustomersGender
            QualityCall.CustomersGender.CellCssStyle = "";
            QualityCall.CustomersGender.CellCssClass = "";
            QualityCall.CustomersGender.CellAttrs.Clear(); QualityCall.CustomersGender.ViewAttrs.Clear(); QualityCall.CustomersGender.EditAttrs.Clear();

            // CustomersTitle
            QualityCall.CustomersTitle.CellCssStyle = "";
            QualityCall.CustomersTitle.CellCssClass = "";
            QualityCall.CustomersTitle.CellAttrs.Clear(); QualityCall.CustomersTitle.ViewAttrs.Clear(); QualityCall.CustomersTitle.EditAttrs.Clear();

            // CustomersFirstname
            QualityCall.CustomersFirstname.CellCssStyle = "";
            QualityCall.CustomersFirstname.CellCssClass = "";
            QualityCall.CustomersFirstname.CellAttrs.Clear(); QualityCall.CustomersFirstname.ViewAttrs.Clear(); QualityCall.CustomersFirstname.EditAttrs.Clear();

            // CustomersLastname
            QualityCall.CustomersLastname.CellCssStyle = "";
            QualityCall.CustomersLastname.CellCssClass = "";
            QualityCall.CustomersLastname.CellAttrs.Clear(); QualityCall.CustomersLastname.ViewAttrs.Clear(); QualityCall.CustomersLastname.EditAttrs.Clear();

            // CustomersStreet
            QualityCall.CustomersStreet.CellCssStyle = "";
            QualityCall.CustomersStreet.CellCssClass = "";
            QualityCall.CustomersStreet.CellAttrs.Clear(); QualityCall.CustomersStreet.ViewAttrs.Clear(); QualityCall.CustomersStreet.EditAttrs.Clear();

            // CustomersZipCode
            QualityCall.CustomersZipCode.CellCssStyle = "";
            QualityCall.CustomersZipCode.CellCssClass = "";
            QualityCall.CustomersZipCode.CellAttrs.Clear(); QualityCall.CustomersZipCode.ViewAttrs.Clear(); QualityCall.CustomersZipCode.EditAttrs.Clear();

            // CustomersState
            QualityCall.CustomersState.CellCssStyle = "";
            QualityCall.CustomersState.CellCssClass = "";
            QualityCall.CustomersState.CellAttrs.Clear(); QualityCall.CustomersState.ViewAttrs.Clear(); QualityCall.CustomersState.EditAttrs.Clear();

            // CustomersBirthDate
            QualityCall.CustomersBirthDate.CellCssStyle = "";
            QualityCall.CustomersBirthDate.CellCssClass = "";
            QualityCall.CustomersBirthDate.CellAttrs.Clear(); QualityCall.CustomersBirthDate.ViewAttrs.Clear(); QualityCall.CustomersBirthDate.EditAttrs.Clear();

            // CustomersEmail
            QualityCall.CustomersEmail.CellCssStyle = "";
            QualityCall.CustomersEmail.CellCssClass = "";
            QualityCall.CustomersEmail.CellAttrs.Clear(); QualityCall.CustomersEmail.ViewAttrs.Clear(); QualityCall.CustomersEmail.EditAttrs.Clear();

            // CustomersLotto
            QualityCall.CustomersLotto.CellCssStyle = "";
            QualityCall.CustomersLotto.CellCssClass = "";
            QualityCall.CustomersLotto.CellAttrs.Clear(); QualityCall.CustomersLotto.ViewAttrs.Clear(); QualityCall.CustomersLotto.EditAttrs.Clear();

            // CustomersPass
            QualityCall.CustomersPass.CellCssStyle = "";
            QualityCall.CustomersPass.CellCssClass = "";
            QualityCall.CustomersPass.CellAttrs.Clear(); QualityCall.CustomersPass.ViewAttrs.Clear(); QualityCall.CustomersPass.EditAttrs.Clear();

            // CustomersBankName
            QualityCall.CustomersBankName.CellCssStyle = "";
            QualityCall.CustomersBankName.CellCssClass = "";
            QualityCall.CustomersBankName.CellAttrs.Clear(); QualityCall.CustomersBankName.ViewAttrs.Clear(); QualityCall.CustomersBankName.EditAttrs.Clear();

            // CustomersBankCode
            QualityCall.CustomersBankCode.CellCssStyle = "";
            QualityCall.CustomersBankCode.CellCssClass = "";
            QualityCall.CustomersBankCode.CellAttrs.Clear(); QualityCall.CustomersBankCode.ViewAttrs.Clear(); QualityCall.CustomersBankCode.EditAttrs.Clear();

            // CustomersAccountNumber
            QualityCall.CustomersAccountNumber.CellCssStyle = "";
            QualityCall.CustomersAccountNumber.CellCssClass = "";
            QualityCall.CustomersAccountNumber.CellAttrs.Clear(); QualityCall.CustomersAccountNumber.ViewAttrs.Clear(); QualityCall.CustomersAccountNumber.EditAttrs.Clear();

            // CustomersAccountOwner
            QualityCall.CustomersAccountOwner.CellCssStyle = "";
            QualityCall.CustomersAccountOwner.CellCssClass = "";
            QualityCall.CustomersAccountOwner.CellAttrs.Clear(); QualityCall.CustomersAccountOwner.ViewAttrs.Clear(); QualityCall.CustomersAccountOwner.EditAttrs.Clear();

            // CustomersPayAmount
            QualityCall.CustomersPayAmount.CellCssStyle = "";
            QualityCall.CustomersPayAmount.CellCssClass = "";
            QualityCall.CustomersPayAmount.CellAttrs.Clear(); QualityCall.CustomersPayAmount.ViewAttrs.Clear(); QualityCall.CustomersPayAmount.EditAttrs.Clear();

            // CustomersPayMonthPeriod
            QualityCall.CustomersPayMonthPeriod.CellCssStyle = "";
            QualityCall.CustomersPayMonthPeriod.CellCssClass = "";
            QualityCall.CustomersPayMonthPeriod.CellAttrs.Clear(); QualityCall.CustomersPayMonthPeriod.ViewAttrs.Clear(); QualityCall.CustomersPayMonthPeriod.EditAttrs.Clear();

            // CustomersIDNumber
            QualityCall.CustomersIDNumber.CellCssStyle = "";
            QualityCall.CustomersIDNumber.CellCssClass = "";
            QualityCall.CustomersIDNumber.CellAttrs.Clear(); QualityCall.CustomersIDNumber.ViewAttrs.Clear(); QualityCall.CustomersIDNumber.EditAttrs.Clear();

            // CustomersIDCity
            QualityCall.CustomersIDCity.CellCssStyle = "";
            QualityCall.CustomersIDCity.CellCssClass = "";
            QualityCall.CustomersIDCity.CellAttrs.Clear(); QualityCall.CustomersIDCity.ViewAttrs.Clear(); QualityCall.CustomersIDCity.EditAttrs.Clear();

            // CustomersIDDate
            QualityCall.CustomersIDDate.CellCssStyle = "";
            QualityCall.CustomersIDDate.CellCssClass = "";
            QualityCall.CustomersIDDate.CellAttrs.Clear(); QualityCall.CustomersIDDate.ViewAttrs.Clear(); QualityCall.CustomersIDDate.EditAttrs.Clear();

            // CustomersHasDog
            QualityCall.CustomersHasDog.CellCssStyle = "";
            QualityCall.CustomersHasDog.CellCssClass = "";
            QualityCall.CustomersHasDog.CellAttrs.Clear(); QualityCall.CustomersHasDog.ViewAttrs.Clear(); QualityCall.CustomersHasDog.EditAttrs.Clear();

            // CustomersDogsName
            QualityCall.CustomersDogsName.CellCssStyle = "";
            QualityCall.CustomersDogsName.CellCssClass = "";
            QualityCall.CustomersDogsName.CellAttrs.Clear(); QualityCall.CustomersDogsName.ViewAttrs.Clear(); QualityCall.CustomersDogsName.EditAttrs.Clear();

            // CustomersOpenDateTime
            QualityCall.CustomersOpenDateTime.CellCssStyle = "";
            QualityCall.CustomersOpenDateTime.CellCssClass = "";
            QualityCall.CustomersOpenDateTime.CellAttrs.Clear(); QualityCall.CustomersOpenDateTime.ViewAttrs.Clear(); QualityCall.CustomersOpenDateTime.EditAttrs.Clear();

            // CustomersOpenedBy
            QualityCall.CustomersOpenedBy.CellCssStyle = "";
            QualityCall.CustomersOpenedBy.CellCssClass = "";
            QualityCall.CustomersOpenedBy.CellAttrs.Clear(); QualityCall.CustomersOpenedBy.ViewAttrs.Clear(); QualityCall.CustomersOpenedBy.EditAttrs.Clear();

            // CustomersModifiedDateTime
            QualityCall.CustomersModifiedDateTime.CellCssStyle = "";
            QualityCall.CustomersModifiedDateTime.CellCssClass = "";
            QualityCall.CustomersModifiedDateTime.CellAttrs.Clear(); QualityCall.CustomersModifiedDateTime.ViewAttrs.Clear(); QualityCall.CustomersModifiedDateTime.EditAttrs.Clear();

            // CustomersModifiedBy
            QualityCall.CustomersModifiedBy.CellCssStyle = "";
            QualityCall.CustomersModifiedBy.CellCssClass = "";
            QualityCall.CustomersModifiedBy.CellAttrs.Clear(); QualityCall.CustomersModifiedBy.ViewAttrs.Clear(); QualityCall.CustomersModifiedBy.EditAttrs.Clear();

            // CustomersLastIP
            QualityCall.CustomersLastIP.CellCssStyle = "";
            QualityCall.CustomersLastIP.CellCssClass = "";
            QualityCall.CustomersLastIP.CellAttrs.Clear(); QualityCall.CustomersLastIP.ViewAttrs.Clear(); QualityCall.CustomersLastIP.EditAttrs.Clear();

            // CustomersCCAdmin
            QualityCall.CustomersCCAdmin.CellCssStyle = "";
            QualityCall.CustomersCCAdmin.CellCssClass = "";
            QualityCall.CustomersCCAdmin.CellAttrs.Clear(); QualityCall.CustomersCCAdmin.ViewAttrs.Clear(); QualityCall.CustomersCCAdmin.EditAttrs.Clear();
            // View rendering turns each CurrentValue into a display ViewValue: lookups replace IDs
            // with names, coded values become labels or images, dates and times are formatted, and
            // most text is trimmed or changes case. Links and tooltips are set after all view
            // values, so a link can use a ViewValue already computed.
            if (QualityCall.RowType == EW_ROWTYPE_VIEW) // View Row
            {

                // CustomersID
                QualityCall.CustomersID.ViewValue = QualityCall.CustomersID.CurrentValue;
                QualityCall.CustomersID.CssStyle = "";
                QualityCall.CustomersID.CssClass = "";
                QualityCall.CustomersID.ViewCustomAttributes = "";

                // CustomersCallType
                if (ew_NotEmpty(QualityCall.CustomersCallType.CurrentValue))
                {
                    // Looks up the call type name for the stored ID, sorted by ID, and reads only
                    // the first row. When no row matches, the raw ID is shown instead, so an ID
                    // without a call type row still displays as its number.
                    sFilterWrk = "[CallTypesID] = " + ew_AdjustSql(QualityCall.CustomersCallType.CurrentValue) + "";
                    sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
                    sWhereWrk = "";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallTypesID] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        QualityCall.CustomersCallType.ViewValue = drWrk["CallTypesType"];
                    }
                    else
                    {
                        QualityCall.CustomersCallType.ViewValue = QualityCall.CustomersCallType.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    // An empty ID yields DBNull, which Convert.ToString turns into an empty string
                    // on the following line before upper-casing.
                    QualityCall.CustomersCallType.ViewValue = System.DBNull.Value;
                }
                QualityCall.CustomersCallType.ViewValue = Convert.ToString(QualityCall.CustomersCallType.ViewValue).ToUpper();
                QualityCall.CustomersCallType.CssStyle = "";
                QualityCall.CustomersCallType.CssClass = "";
                QualityCall.CustomersCallType.ViewCustomAttributes = "";

                // CustomersPhoneNumber
                QualityCall.CustomersPhoneNumber.ViewValue = QualityCall.CustomersPhoneNumber.CurrentValue;
                QualityCall.CustomersPhoneNumber.ViewValue = Convert.ToString(QualityCall.CustomersPhoneNumber.ViewValue).Trim();
                QualityCall.CustomersPhoneNumber.CssStyle = "";
                QualityCall.CustomersPhoneNumber.CssClass = "";
                QualityCall.CustomersPhoneNumber.ViewCustomAttributes = "";

                // CustomersCallcenter
                if (ew_NotEmpty(QualityCall.CustomersCallcenter.CurrentValue))
                {
                    // Callcenter names come only from rows meeting three fixed conditions, an ID
                    // above 1, active, and a parent ID above 0, plus the ID match. A stored ID of
                    // 1, or an inactive callcenter, finds no row and is therefore shown as its raw
                    // number.
                    sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(QualityCall.CustomersCallcenter.CurrentValue) + "";
                    sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
                    sWhereWrk = "([CallcentersID] > 1)";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallcentersName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        QualityCall.CustomersCallcenter.ViewValue = drWrk["CallcentersName"];
                    }
                    else
                    {
                        QualityCall.CustomersCallcenter.ViewValue = QualityCall.CustomersCallcenter.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    QualityCall.CustomersCallcenter.ViewValue = System.DBNull.Value;
                }
                QualityCall.CustomersCallcenter.ViewValue = Convert.ToString(QualityCall.CustomersCallcenter.ViewValue).ToUpper();
                QualityCall.CustomersCallcenter.CssStyle = "";
                QualityCall.CustomersCallcenter.CssClass = "";
                QualityCall.CustomersCallcenter.ViewCustomAttributes = "";

                // CustomersProduct
                if (ew_NotEmpty(QualityCall.CustomersProduct.CurrentValue))
                {
                    // The product value is a comma-separated ID list. Each part is trimmed and
                    // becomes one ID test, and the tests are joined with OR, so "3, 7" produces
                    // two terms. The OR group is wrapped in parentheses before it is added, which
                    // keeps it from mixing with the AND conditions.
                    arwrk = Convert.ToString(QualityCall.CustomersProduct.CurrentValue).Split(',');
                    sFilterWrk = "";
                    foreach (string barwrk in arwrk)
                    {
                        if (sFilterWrk != "")
                            sFilterWrk += " OR ";
                        sFilterWrk += "[ProductsID] = " + ew_AdjustSql(barwrk.Trim()) + "";
                    }
                    sSqlWrk = "SELECT [ProductsName], [ProductsPrice] FROM [Products]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    // A product qualifies only if its comma-separated ProductsCallcenters column
                    // contains the record's callcenter ID: the four tests match it in the middle,
                    // at the end, at the start, or as the whole value. With ID 12, "5,12,30" and
                    // "12" match, while "112,5" does not, because each LIKE pattern puts a comma
                    // next to the ID.
                    sWhereWrk += "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(QualityCall.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(QualityCall.CustomersCallcenter.CurrentValue) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(QualityCall.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(QualityCall.CustomersCallcenter.CurrentValue) + "') AND ([ProductsActive] = 1)";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [ProductsName] Asc";
                    // GetRows returns every matching row as an OrderedDictionary keyed by column
                    // name, so the loop below reads ProductsName and ProductsPrice by name.
                    RsWrk = Conn.GetRows(sSqlWrk);
                    QualityCall.CustomersProduct.ViewValue = "";
                    // Each product adds its name, ew_ValueSeparator for its index, and its price;
                    // ew_ViewOptionSeparator goes between products but not after the last. If no
                    // product matches, the view value stays the empty string rather than falling
                    // back to the raw IDs as the single-value lookups do.
                    for (int iwrk = 0; iwrk < RsWrk.Count; iwrk++)
                    {
                        odwrk = (System.Collections.Specialized.OrderedDictionary)RsWrk[iwrk];
                        QualityCall.CustomersProduct.ViewValue = QualityCall.CustomersProduct.ViewValue + "" + odwrk["ProductsName"];
                        QualityCall.CustomersProduct.ViewValue = QualityCall.CustomersProduct.ViewValue + ew_ValueSeparator(iwrk) + odwrk["ProductsPrice"];
                        if (iwrk < RsWrk.Count - 1)
                            QualityCall.CustomersProduct.ViewValue = QualityCall.CustomersProduct.ViewValue + ew_ViewOptionSeparator(iwrk);
                    }
                }
                else
                {
                    QualityCall.CustomersProduct.ViewValue = System.DBNull.Value;
                }
                QualityCall.CustomersProduct.ViewValue = Convert.ToString(QualityCall.CustomersProduct.ViewValue).ToUpper();
                QualityCall.CustomersProduct.CssStyle = "";
                QualityCall.CustomersProduct.CssClass = "";
                QualityCall.CustomersProduct.ViewCustomAttributes = "";

                // CustomersCampaign
                if (ew_NotEmpty(QualityCall.CustomersCampaign.CurrentValue))
                {
                    // The campaign lookup has no condition beyond the ID; unlike most lookups the
                    // result is trimmed rather than upper-cased.
                    sFilterWrk = "[CampaignsID] = " + ew_AdjustSql(QualityCall.CustomersCampaign.CurrentValue) + "";
                    sSqlWrk = "SELECT [CampaignsName] FROM [Campaigns]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk = sWhereWrk ?? "";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CampaignsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        QualityCall.CustomersCampaign.ViewValue = drWrk["CampaignsName"];
                    }
                    else
                    {
                        QualityCall.CustomersCampaign.ViewValue = QualityCall.CustomersCampaign.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    QualityCall.CustomersCampaign.ViewValue = System.DBNull.Value;
                }
                QualityCall.CustomersCampaign.ViewValue = Convert.ToString(QualityCall.CustomersCampaign.ViewValue).Trim();
                QualityCall.CustomersCampaign.CssStyle = "";
                QualityCall.CustomersCampaign.CssClass = "";
                QualityCall.CustomersCampaign.ViewCustomAttributes = "";

                // CustomersAGResult
                if (!Convert.IsDBNull(QualityCall.CustomersAGResult.CurrentValue))
                {
                    // Codes "1" to "5" become status images. Code "1" first gets the AG-OK image,
                    // then the AGQC-OK image when the QC result is "1" or the AGQC-ST image when
                    // it is "3", so the quality result shows in the agent column. Other codes show
                    // the raw value; only DBNull gives DBNull, so an empty string reaches the
                    // default branch.
                    switch (Convert.ToString(QualityCall.CustomersAGResult.CurrentValue))
                    {
                        case "1":
                            QualityCall.CustomersAGResult.ViewValue = "<img src=\"images/AG-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-OK\">";
                            if (ew_SameStr(QualityCall.CustomersQCResult.CurrentValue, "1"))
                                QualityCall.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
                            if (ew_SameStr(QualityCall.CustomersQCResult.CurrentValue, "3"))
                                QualityCall.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
                            break;
                        case "2":
                            QualityCall.CustomersAGResult.ViewValue = "<img src=\"images/AG-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-NE\">";
                            break;
                        case "3":
                            QualityCall.CustomersAGResult.ViewValue = "<img src=\"images/AG-KI.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-KI\">";
                            break;
                        case "4":
                            QualityCall.CustomersAGResult.ViewValue = "<img src=\"images/AG-FN.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-FN\">";
                            break;
                        case "5":
                            QualityCall.CustomersAGResult.ViewValue = "<img src=\"images/AG-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-WV\">";
                            break;
                        default:
                            QualityCall.CustomersAGResult.ViewValue = QualityCall.CustomersAGResult.CurrentValue;
                            break;
                    }
                }
                else
                {
                    QualityCall.CustomersAGResult.ViewValue = System.DBNull.Value;
                }
                // The agent result is bold and centred, here and in edit mode.
                QualityCall.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
                QualityCall.CustomersAGResult.CssClass = "";
                QualityCall.CustomersAGResult.ViewCustomAttributes = "";

                // CustomersAGAgent
                if (ew_NotEmpty(QualityCall.CustomersAGAgent.CurrentValue))
                {
                    // Agent names are looked up only among admins whose level is 5 or 1. A match
                    // shows the name, ew_ValueSeparator(0) and the nickname, then upper-cased; an
                    // ID outside those levels shows as its raw number.
                    sFilterWrk = "[AdminsID] = " + ew_AdjustSql(QualityCall.CustomersAGAgent.CurrentValue) + "";
                    sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "([AdminsLevel] = 5 OR [AdminsLevel] = 1)";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        QualityCall.CustomersAGAgent.ViewValue = drWrk["AdminsName"];
                        QualityCall.CustomersAGAgent.ViewValue = QualityCall.CustomersAGAgent.ViewValue + ew_ValueSeparator(0) + drWrk["AdminsNickname"];
                    }
                    else
                    {
                        QualityCall.CustomersAGAgent.ViewValue = QualityCall.CustomersAGAgent.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    QualityCall.CustomersAGAgent.ViewValue = System.DBNull.Value;
                }
                QualityCall.CustomersAGAgent.ViewValue = Convert.ToString(QualityCall.CustomersAGAgent.ViewValue).ToUpper();
                QualityCall.CustomersAGAgent.CssStyle = "";
                QualityCall.CustomersAGAgent.CssClass = "";
                QualityCall.CustomersAGAgent.ViewCustomAttributes = "";

                // CustomersAGCallDate
                QualityCall.CustomersAGCallDate.ViewValue = QualityCall.CustomersAGCallDate.CurrentValue;
                // Dates use format code 7 here and in the edit branch, and EditRow parses edited
                // dates with ew_UnFormatDateTime using the same code, so the display format and
                // the parser must stay matched.
                QualityCall.CustomersAGCallDate.ViewValue = ew_FormatDateTime(QualityCall.CustomersAGCallDate.ViewValue, 7);
                QualityCall.CustomersAGCallDate.CssStyle = "";
                QualityCall.CustomersAGCallDate.CssClass = "";
                QualityCall.CustomersAGCallDate.ViewCustomAttributes = "";

                // CustomersAGCallTime
                QualityCall.CustomersAGCallTime.ViewValue = QualityCall.CustomersAGCallTime.CurrentValue;
                // Times use code 3, the same code EditRow passes to ew_UnFormatTime for the QC
                // follow-up time.
                QualityCall.CustomersAGCallTime.ViewValue = ew_FormatTime(QualityCall.CustomersAGCallTime.ViewValue, 3);
                QualityCall.CustomersAGCallTime.CssStyle = "";
                QualityCall.CustomersAGCallTime.CssClass = "";
                QualityCall.CustomersAGCallTime.ViewCustomAttributes = "";

                // CustomersAGRemarks
                QualityCall.CustomersAGRemarks.ViewValue = QualityCall.CustomersAGRemarks.CurrentValue;
                QualityCall.CustomersAGRemarks.ViewValue = Convert.ToString(QualityCall.CustomersAGRemarks.ViewValue).Trim();
                QualityCall.CustomersAGRemarks.CssStyle = "";
                QualityCall.CustomersAGRemarks.CssClass = "";
                QualityCall.CustomersAGRemarks.ViewCustomAttributes = "";

                // CustomersQCResult
                if (!Convert.IsDBNull(QualityCall.CustomersQCResult.CurrentValue))
                {
                    // QC result codes "1" to "5" map to their own images; any other non-null value
                    // renders as a non-breaking space rather than the raw code, unlike the agent
                    // result.
                    switch (Convert.ToString(QualityCall.CustomersQCResult.CurrentValue))
                    {
                        case "1":
                            QualityCall.CustomersQCResult.ViewValue = "<img src=\"images/QC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
                            break;
                        case "2":
                            QualityCall.CustomersQCResult.ViewValue = "<img src=\"images/QC-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-NE\">";
                            break;
                        case "3":
                            QualityCall.CustomersQCResult.ViewValue = "<img src=\"images/QC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
                            break;
                        case "4":
                            QualityCall.CustomersQCResult.ViewValue = "<img src=\"images/QC-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-WV\">";
                            break;
                        case "5":
                            QualityCall.CustomersQCResult.ViewValue = "<img src=\"images/QC-EV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-EV\">";
                            break;
                        default:
                            QualityCall.CustomersQCResult.ViewValue = "&nbsp;";
                            break;
                    }
                }
                else
                {
                    QualityCall.CustomersQCResult.ViewValue = System.DBNull.Value;
                }
                QualityCall.CustomersQCResult.CssStyle = "font-weight:bold;text-align:center;";
                QualityCall.CustomersQCResult.CssClass = "";
                QualityCall.CustomersQCResult.ViewCustomAttributes = "";

                // CustomersQCAgent
                if (ew_NotEmpty(QualityCall.CustomersQCAgent.CurrentValue))
                {
                    sFilterWrk = "[AdminsID] = " + ew_AdjustSql(QualityCall.CustomersQCAgent.CurrentValue) + "";
                    sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    // QC agents are looked up among admins at level 8 or 3 who are also active, so
                    // an inactive QC agent is displayed by raw ID.
                    sWhereWrk += "(([AdminsLevel] = 8 OR [AdminsLevel] = 3) AND [AdminsActive] = 1)";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        QualityCall.CustomersQCAgent.ViewValue = drWrk["AdminsName"];
                        QualityCall.CustomersQCAgent.ViewValue = QualityCall.CustomersQCAgent.ViewValue + ew_ValueSeparator(0) + drWrk["AdminsNickname"];
                    }
                    else
                    {
                        QualityCall.CustomersQCAgent.ViewValue = QualityCall.CustomersQCAgent.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    QualityCall.CustomersQCAgent.ViewValue = System.DBNull.Value;
                }
                QualityCall.CustomersQCAgent.ViewValue = Convert.ToString(QualityCall.CustomersQCAgent.ViewValue).ToUpper();
                QualityCall.CustomersQCAgent.CssStyle = "";
                QualityCall.CustomersQCAgent.CssClass = "";
                QualityCall.CustomersQCAgent.ViewCustomAttributes = "";

                // CustomersQCCallDate
                QualityCall.CustomersQCCallDate.ViewValue = QualityCall.CustomersQCCallDate.CurrentValue;
                QualityCall.CustomersQCCallDate.ViewValue = ew_FormatDateTime(QualityCall.CustomersQCCallDate.ViewValue, 7);
                QualityCall.CustomersQCCallDate.CssStyle = "";
                QualityCall.CustomersQCCallDate.CssClass = "";
                QualityCall.CustomersQCCallDate.ViewCustomAttributes = "";

                // CustomersQCCallTime
                QualityCall.CustomersQCCallTime.ViewValue = QualityCall.CustomersQCCallTime.CurrentValue;
                QualityCall.CustomersQCCallTime.ViewValue = ew_FormatTime(QualityCall.CustomersQCCallTime.ViewValue, 3);
                QualityCall.CustomersQCCallTime.CssStyle = "";
                QualityCall.CustomersQCCallTime.CssClass = "";
                QualityCall.CustomersQCCallTime.ViewCustomAttributes = "";

                // CustomersQCAgainDate
                QualityCall.CustomersQCAgainDate.ViewValue = QualityCall.CustomersQCAgainDate.CurrentValue;
                QualityCall.CustomersQCAgainDate.ViewValue = ew_FormatDateTime(QualityCall.CustomersQCAgainDate.ViewValue, 7);
                QualityCall.CustomersQCAgainDate.CssStyle = "";
                QualityCall.CustomersQCAgainDate.CssClass = "";
                QualityCall.CustomersQCAgainDate.ViewCustomAttributes = "";

                // CustomersQCAgainTime
                QualityCall.CustomersQCAgainTime.ViewValue = QualityCall.CustomersQCAgainTime.CurrentValue;
                QualityCall.CustomersQCAgainTime.ViewValue = ew_FormatTime(QualityCall.CustomersQCAgainTime.ViewValue, 3);
                QualityCall.CustomersQCAgainTime.CssStyle = "";
                QualityCall.CustomersQCAgainTime.CssClass = "";
                QualityCall.CustomersQCAgainTime.ViewCustomAttributes = "";

                // CustomersQCRemarks
                QualityCall.CustomersQCRemarks.ViewValue = QualityCall.CustomersQCRemarks.CurrentValue;
                QualityCall.CustomersQCRemarks.ViewValue = Convert.ToString(QualityCall.CustomersQCRemarks.ViewValue).Trim();
                QualityCall.CustomersQCRemarks.CssStyle = "";
                QualityCall.CustomersQCRemarks.CssClass = "";
                QualityCall.CustomersQCRemarks.ViewCustomAttributes = "";

                // CustomersVoiceFile
                if (!Convert.IsDBNull(QualityCall.CustomersVoiceFile.Upload.DbValue)) {
                    // The file name stored in the database is shown lower-cased; a DBNull name
                    // becomes an empty string.
                    QualityCall.CustomersVoiceFile.ViewValue = QualityCall.CustomersVoiceFile.Upload.DbValue;
                } else
                {
                    QualityCall.CustomersVoiceFile.ViewValue = "";
                }
                QualityCall.CustomersVoiceFile.ViewValue = Convert.ToString(QualityCall.CustomersVoiceFile.ViewValue).ToLower();
                QualityCall.CustomersVoiceFile.CssStyle = "";
                QualityCall.CustomersVoiceFile.CssClass = "";
                QualityCall.CustomersVoiceFile.ViewCustomAttributes = "";

                // CustomersVoiceFile2
                if (!Convert.IsDBNull(QualityCall.CustomersVoiceFile2.Upload.DbValue)) {
                    QualityCall.CustomersVoiceFile2.ViewValue = QualityCall.CustomersVoiceFile2.Upload.DbValue;
                } else
                {
                    QualityCall.CustomersVoiceFile2.ViewValue = "";
                }
                QualityCall.CustomersVoiceFile2.ViewValue = Convert.ToString(QualityCall.CustomersVoiceFile2.ViewValue).ToLower();
                QualityCall.CustomersVoiceFile2.CssStyle = "";
                QualityCall.CustomersVoiceFile2.CssClass = "";
                QualityCall.CustomersVoiceFile2.ViewCustomAttributes = "";

                // CustomersBookDate
                QualityCall.CustomersBookDate.ViewValue = QualityCall.CustomersBookDate.CurrentValue;
                QualityCall.CustomersBookDate.ViewValue = ew_FormatDateTime(QualityCall.CustomersBookDate.ViewValue, 7);
                QualityCall.CustomersBookDate.CssStyle = "";
                QualityCall.CustomersBookDate.CssClass = "";
                QualityCall.CustomersBookDate.ViewCustomAttributes = "";

                // CustomersGender
                if (!Convert.IsDBNull(QualityCall.CustomersGender.CurrentValue))
                {
                    // Gender codes map to the labels Herr, Frau and Firma, the same labels the
                    // edit list offers; other codes show as stored.
                    switch (Convert.ToString(QualityCall.CustomersGender.CurrentValue))
                    {
                        case "1":
                            QualityCall.CustomersGender.ViewValue = "Herr";
                            break;
                        case "2":
                            QualityCall.CustomersGender.ViewValue = "Frau";
                            break;
                        case "3":
                            QualityCall.CustomersGender.ViewValue = "Firma";
                            break;
                        default:
                            QualityCall.CustomersGender.ViewValue = QualityCall.CustomersGender.CurrentValue;
                            break;
                    }
                }
                else
                {
                    QualityCall.CustomersGender.ViewValue = System.DBNull.Value;
                }
                QualityCall.CustomersGender.CssStyle = "";
                QualityCall.CustomersGender.CssClass = "";
                QualityCall.CustomersGender.ViewCustomAttributes = "";

                // CustomersTitle
                QualityCall.CustomersTitle.ViewValue = QualityCall.CustomersTitle.CurrentValue;
                QualityCall.CustomersTitle.ViewValue = Convert.ToString(QualityCall.CustomersTitle.ViewValue).Trim();
                QualityCall.CustomersTitle.CssStyle = "";
                QualityCall.CustomersTitle.CssClass = "";
                QualityCall.CustomersTitle.ViewCustomAttributes = "";

                // CustomersFirstname
                QualityCall.CustomersFirstname.ViewValue = QualityCall.CustomersFirstname.CurrentValue;
                // Names, street, state, bank name, account owner, dog name and the opened-by and
                // modified-by values are shown upper-cased, while ZIP, bank code, account number,
                // ID number and similar codes are only trimmed and keep their stored case.
                QualityCall.CustomersFirstname.ViewValue = Convert.ToString(QualityCall.CustomersFirstname.ViewValue).ToUpper();
                QualityCall.CustomersFirstname.CssStyle = "";
                QualityCall.CustomersFirstname.CssClass = "";
                QualityCall.CustomersFirstname.ViewCustomAttributes = "";

                // CustomersLastname
                QualityCall.CustomersLastname.ViewValue = QualityCall.CustomersLastname.CurrentValue;
                QualityCall.CustomersLastname.ViewValue = Convert.ToString(QualityCall.CustomersLastname.ViewValue).ToUpper();
                QualityCall.CustomersLastname.CssStyle = "";
                QualityCall.CustomersLastname.CssClass = "";
                QualityCall.CustomersLastname.ViewCustomAttributes = "";

                // CustomersStreet
                QualityCall.CustomersStreet.ViewValue = QualityCall.CustomersStreet.CurrentValue;
                QualityCall.CustomersStreet.ViewValue = Convert.ToString(QualityCall.CustomersStreet.ViewValue).ToUpper();
                QualityCall.CustomersStreet.CssStyle = "";
                QualityCall.CustomersStreet.CssClass = "";
                QualityCall.CustomersStreet.ViewCustomAttributes = "";

                // CustomersZipCode
                QualityCall.CustomersZipCode.ViewValue = QualityCall.CustomersZipCode.CurrentValue;
                QualityCall.CustomersZipCode.ViewValue = Convert.ToString(QualityCall.CustomersZipCode.ViewValue).Trim();
                QualityCall.CustomersZipCode.CssStyle = "";
                QualityCall.CustomersZipCode.CssClass = "";
                QualityCall.CustomersZipCode.ViewCustomAttributes = "";

                // CustomersState
                QualityCall.CustomersState.ViewValue = QualityCall.CustomersState.CurrentValue;
                QualityCall.CustomersState.ViewValue = Convert.ToString(QualityCall.CustomersState.ViewValue).ToUpper();
                QualityCall.CustomersState.CssStyle = "";
                QualityCall.CustomersState.CssClass = "";
                QualityCall.CustomersState.ViewCustomAttributes = "";

                // CustomersBirthDate
                QualityCall.CustomersBirthDate.ViewValue = QualityCall.CustomersBirthDate.CurrentValue;
                QualityCall.CustomersBirthDate.ViewValue = ew_FormatDateTime(QualityCall.CustomersBirthDate.ViewValue, 7);
                QualityCall.CustomersBirthDate.CssStyle = "";
                QualityCall.CustomersBirthDate.CssClass = "";
                QualityCall.CustomersBirthDate.ViewCustomAttributes = "";

                // CustomersEmail
                QualityCall.CustomersEmail.ViewValue = QualityCall.CustomersEmail.CurrentValue;
                // Email is lower-cased for display, as are the voice-file names.
                QualityCall.CustomersEmail.ViewValue = Convert.ToString(QualityCall.CustomersEmail.ViewValue).ToLower();
                QualityCall.CustomersEmail.CssStyle = "";
                QualityCall.CustomersEmail.CssClass = "";
                QualityCall.CustomersEmail.ViewCustomAttributes = "";

                // CustomersLotto
                QualityCall.CustomersLotto.ViewValue = QualityCall.CustomersLotto.CurrentValue;
                QualityCall.CustomersLotto.ViewValue = Convert.ToString(QualityCall.CustomersLotto.ViewValue).Trim();
                QualityCall.CustomersLotto.CssStyle = "";
                QualityCall.CustomersLotto.CssClass = "";
                QualityCall.CustomersLotto.ViewCustomAttributes = "";

                // CustomersPass
                QualityCall.CustomersPass.ViewValue = QualityCall.CustomersPass.CurrentValue;
                QualityCall.CustomersPass.ViewValue = Convert.ToString(QualityCall.CustomersPass.ViewValue).Trim();
                QualityCall.CustomersPass.CssStyle = "";
                QualityCall.CustomersPass.CssClass = "";
                QualityCall.CustomersPass.ViewCustomAttributes = "";

                // CustomersBankName
                QualityCall.CustomersBankName.ViewValue = QualityCall.CustomersBankName.CurrentValue;
                QualityCall.CustomersBankName.ViewValue = Convert.ToString(QualityCall.CustomersBankName.ViewValue).ToUpper();
                QualityCall.CustomersBankName.CssStyle = "";
                QualityCall.CustomersBankName.CssClass = "";
                QualityCall.CustomersBankName.ViewCustomAttributes = "";

                // CustomersBankCode
                QualityCall.CustomersBankCode.ViewValue = QualityCall.CustomersBankCode.CurrentValue;
                QualityCall.CustomersBankCode.ViewValue = Convert.ToString(QualityCall.CustomersBankCode.ViewValue).Trim();
                QualityCall.CustomersBankCode.CssStyle = "";
                QualityCall.CustomersBankCode.CssClass = "";
                QualityCall.CustomersBankCode.ViewCustomAttributes = "";

                // CustomersAccountNumber
                QualityCall.CustomersAccountNumber.ViewValue = QualityCall.CustomersAccountNumber.CurrentValue;
                QualityCall.CustomersAccountNumber.ViewValue = Convert.ToString(QualityCall.CustomersAccountNumber.ViewValue).Trim();
                QualityCall.CustomersAccountNumber.CssStyle = "";
                QualityCall.CustomersAccountNumber.CssClass = "";
                QualityCall.CustomersAccountNumber.ViewCustomAttributes = "";

                // CustomersAccountOwner
                QualityCall.CustomersAccountOwner.ViewValue = QualityCall.CustomersAccountOwner.CurrentValue;
                QualityCall.CustomersAccountOwner.ViewValue = Convert.ToString(QualityCall.CustomersAccountOwner.ViewValue).ToUpper();
                QualityCall.CustomersAccountOwner.CssStyle = "";
                QualityCall.CustomersAccountOwner.CssClass = "";
                QualityCall.CustomersAccountOwner.ViewCustomAttributes = "";

                // CustomersPayAmount
                QualityCall.CustomersPayAmount.ViewValue = QualityCall.CustomersPayAmount.CurrentValue;
                // The amount is formatted with two decimal places and right-aligned; the
                // TriState.UseDefault arguments leave the remaining formatting options at their
                // defaults.
                QualityCall.CustomersPayAmount.ViewValue = ew_FormatNumber(QualityCall.CustomersPayAmount.ViewValue, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
                QualityCall.CustomersPayAmount.CssStyle = "text-align:right;";
                QualityCall.CustomersPayAmount.CssClass = "";
                QualityCall.CustomersPayAmount.ViewCustomAttributes = "";

                // CustomersPayMonthPeriod
                if (!Convert.IsDBNull(QualityCall.CustomersPayMonthPeriod.CurrentValue))
                {
                    // Period codes 1 to 12 map to identical text and any other value also shows as
                    // stored, so apart from DBNull staying DBNull the value is unchanged; it is
                    // right-aligned like the amount.
                    switch (Convert.ToString(QualityCall.CustomersPayMonthPeriod.CurrentValue))
                    {
                        case "1":
                            QualityCall.CustomersPayMonthPeriod.ViewValue = "1";
                            break;
                        case "2":
                            QualityCall.CustomersPayMonthPeriod.ViewValue = "2";
                            break;
                        case "3":
                            QualityCall.CustomersPayMonthPeriod.ViewValue = "3";
                            break;
                        case "4":
                            QualityCall.CustomersPayMonthPeriod.ViewValue = "4";
                            break;
                        case "5":
                            QualityCall.CustomersPayMonthPeriod.ViewValue = "5";
                            break;
                        case "6":
                            QualityCall.CustomersPayMonthPeriod.ViewValue = "6";
                            break;
                        case "7":
                            QualityCall.CustomersPayMonthPeriod.ViewValue = "7";
                            break;
                        case "8":
                            QualityCall.CustomersPayMonthPeriod.ViewValue = "8";
                            break;
                        case "9":
                            QualityCall.CustomersPayMonthPeriod.ViewValue = "9";
                            break;
                        case "10":
                            QualityCall.CustomersPayMonthPeriod.ViewValue = "10";
                            break;
                        case "11":
                            QualityCall.CustomersPayMonthPeriod.ViewValue = "11";
                            break;
                        case "12":
                            QualityCall.CustomersPayMonthPeriod.ViewValue = "12";
                            break;
                        default:
                            QualityCall.CustomersPayMonthPeriod.ViewValue = QualityCall.CustomersPayMonthPeriod.CurrentValue;
                            break;
                    }
                } else
                {
                    QualityCall.CustomersPayMonthPeriod.ViewValue = System.DBNull.Value;
                }
                QualityCall.CustomersPayMonthPeriod.CssStyle = "text-align:right;";
                QualityCall.CustomersPayMonthPeriod.CssClass = "";
                QualityCall.CustomersPayMonthPeriod.ViewCustomAttributes = "";

                // CustomersIDNumber
                QualityCall.CustomersIDNumber.ViewValue = QualityCall.CustomersIDNumber.CurrentValue;
                QualityCall.CustomersIDNumber.ViewValue = Convert.ToString(QualityCall.CustomersIDNumber.ViewValue).Trim();
                QualityCall.CustomersIDNumber.CssStyle = "";
                QualityCall.CustomersIDNumber.CssClass = "";
                QualityCall.CustomersIDNumber.ViewCustomAttributes = "";

                // CustomersIDCity
                QualityCall.CustomersIDCity.ViewValue = QualityCall.CustomersIDCity.CurrentValue;
                QualityCall.CustomersIDCity.ViewValue = Convert.ToString(QualityCall.CustomersIDCity.ViewValue).Trim();
                QualityCall.CustomersIDCity.CssStyle = "";
                QualityCall.CustomersIDCity.CssClass = "";
                QualityCall.CustomersIDCity.ViewCustomAttributes = "";

                // CustomersIDDate
                QualityCall.CustomersIDDate.ViewValue = QualityCall.CustomersIDDate.CurrentValue;
                QualityCall.CustomersIDDate.ViewValue = ew_FormatDateTime(QualityCall.CustomersIDDate.ViewValue, 7);
                QualityCall.CustomersIDDate.CssStyle = "";
                QualityCall.CustomersIDDate.CssClass = "";
                QualityCall.CustomersIDDate.ViewCustomAttributes = "";

                // CustomersHasDog
                if (Convert.ToString(QualityCall.CustomersHasDog.CurrentValue) == "1")
                {
                    QualityCall.CustomersHasDog.ViewValue = "+";
                }
                else
                {
                    QualityCall.CustomersHasDog.ViewValue = "-";
                }
                QualityCall.CustomersHasDog.CssStyle = "font-weight:bold;text-align:center;";
                QualityCall.CustomersHasDog.CssClass = "";
                QualityCall.CustomersHasDog.ViewCustomAttributes = "";

                // CustomersDogsName
                QualityCall.CustomersDogsName.ViewValue = QualityCall.CustomersDogsName.CurrentValue;
                QualityCall.CustomersDogsName.ViewValue = Convert.ToString(QualityCall.CustomersDogsName.ViewValue).ToUpper();
                QualityCall.CustomersDogsName.CssStyle = "";
                QualityCall.CustomersDogsName.CssClass = "";
                QualityCall.CustomersDogsName.ViewCustomAttributes = "";

                // CustomersOpenDateTime
                QualityCall.CustomersOpenDateTime.ViewValue = QualityCall.CustomersOpenDateTime.CurrentValue;
                // Opening and modification times use format code 11, not the code 7 used for plain
                // dates.
                QualityCall.CustomersOpenDateTime.ViewValue = ew_FormatDateTime(QualityCall.CustomersOpenDateTime.ViewValue, 11);
                QualityCall.CustomersOpenDateTime.CssStyle = "";
                QualityCall.CustomersOpenDateTime.CssClass = "";
                QualityCall.CustomersOpenDateTime.ViewCustomAttributes = "";

                // CustomersOpenedBy
                QualityCall.CustomersOpenedBy.ViewValue = QualityCall.CustomersOpenedBy.CurrentValue;
                QualityCall.CustomersOpenedBy.ViewValue = Convert.ToString(QualityCall.CustomersOpenedBy.ViewValue).ToUpper();
                QualityCall.CustomersOpenedBy.CssStyle = "";
                QualityCall.CustomersOpenedBy.CssClass = "";
                QualityCall.CustomersOpenedBy.ViewCustomAttributes = "";

                // CustomersModifiedDateTime
                QualityCall.CustomersModifiedDateTime.ViewValue = QualityCall.CustomersModifiedDateTime.CurrentValue;
                QualityCall.CustomersModifiedDateTime.ViewValue = ew_FormatDateTime(QualityCall.CustomersModifiedDateTime.ViewValue, 11);
                QualityCall.CustomersModifiedDateTime.CssStyle = "";
                QualityCall.CustomersModifiedDateTime.CssClass = "";
                QualityCall.CustomersModifiedDateTime.ViewCustomAttributes = "";

                // CustomersModifiedBy
                QualityCall.CustomersModifiedBy.ViewValue = QualityCall.CustomersModifiedBy.CurrentValue;
                QualityCall.CustomersModifiedBy.ViewValue = Convert.ToString(QualityCall.CustomersModifiedBy.ViewValue).ToUpper();
                QualityCall.CustomersModifiedBy.CssStyle = "";
                QualityCall.CustomersModifiedBy.CssClass = "";
                QualityCall.CustomersModifiedBy.ViewCustomAttributes = "";

                // CustomersLastIP
                QualityCall.CustomersLastIP.ViewValue = QualityCall.CustomersLastIP.CurrentValue;
                QualityCall.CustomersLastIP.ViewValue = Convert.ToString(QualityCall.CustomersLastIP.ViewValue).Trim();
                QualityCall.CustomersLastIP.CssStyle = "";
                QualityCall.CustomersLastIP.CssClass = "";
                QualityCall.CustomersLastIP.ViewCustomAttributes = "";

                // CustomersCCAdmin
                QualityCall.CustomersCCAdmin.ViewValue = QualityCall.CustomersCCAdmin.CurrentValue;
                // CCAdmin is shown as stored, with no lookup or formatting.
                QualityCall.CustomersCCAdmin.CssStyle = "";
                QualityCall.CustomersCCAdmin.CssClass = "";
                QualityCall.CustomersCCAdmin.ViewCustomAttributes = "";

                // CustomersID
                QualityCall.CustomersID.HrefValue = "";
                QualityCall.CustomersID.TooltipValue = "";

                // CustomersCallType
                QualityCall.CustomersCallType.HrefValue = "";
                QualityCall.CustomersCallType.TooltipValue = "";

                // CustomersPhoneNumber
                if (!Convert.IsDBNull(QualityCall.CustomersID.CurrentValue))
                {
                    // The phone number links to the record's ID: the ViewValue of CustomersID,
                    // which equals its CurrentValue here, or the CurrentValue itself, so ID 42
                    // gives the link "42". For an export the link becomes a full URL through
                    // ew_ConvertFullUrl; a DBNull ID gives no link.
                    QualityCall.CustomersPhoneNumber.HrefValue = ew_NotEmpty(QualityCall.CustomersID.ViewValue) ? Convert.ToString(QualityCall.CustomersID.ViewValue) : Convert.ToString(QualityCall.CustomersID.CurrentValue);
                    if (QualityCall.Export != "")
                        QualityCall.CustomersPhoneNumber.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityCall.CustomersPhoneNumber.HrefValue));
                }
                else
                {
                    QualityCall.CustomersPhoneNumber.HrefValue = "";
                }
                QualityCall.CustomersPhoneNumber.TooltipValue = "";

                // CustomersCallcenter
                QualityCall.CustomersCallcenter.HrefValue = "";
                QualityCall.CustomersCallcenter.TooltipValue = "";

                // CustomersProduct
                QualityCall.CustomersProduct.HrefValue = "";
                QualityCall.CustomersProduct.TooltipValue = "";

                // CustomersCampaign
                QualityCall.CustomersCampaign.HrefValue = "";
                QualityCall.CustomersCampaign.TooltipValue = "";

                // CustomersAGResult
                QualityCall.CustomersAGResult.HrefValue = "";
                QualityCall.CustomersAGResult.TooltipValue = "";

                // CustomersAGAgent
                QualityCall.CustomersAGAgent.HrefValue = "";
                QualityCall.CustomersAGAgent.TooltipValue = "";

                // CustomersAGCallDate
                QualityCall.CustomersAGCallDate.HrefValue = "";
                QualityCall.CustomersAGCallDate.TooltipValue = "";

                // CustomersAGCallTime
                QualityCall.CustomersAGCallTime.HrefValue = "";
                QualityCall.CustomersAGCallTime.TooltipValue = "";

                // CustomersAGRemarks
                QualityCall.CustomersAGRemarks.HrefValue = "";
                QualityCall.CustomersAGRemarks.TooltipValue = "";

                // CustomersQCResult
                QualityCall.CustomersQCResult.HrefValue = "";
                QualityCall.CustomersQCResult.TooltipValue = "";

                // CustomersQCAgent
                QualityCall.CustomersQCAgent.HrefValue = "";
                QualityCall.CustomersQCAgent.TooltipValue = "";

                // CustomersQCCallDate
                QualityCall.CustomersQCCallDate.HrefValue = "";
                QualityCall.CustomersQCCallDate.TooltipValue = "";

                // CustomersQCCallTime
                QualityCall.CustomersQCCallTime.HrefValue = "";
                QualityCall.CustomersQCCallTime.TooltipValue = "";

                // CustomersQCAgainDate
                QualityCall.CustomersQCAgainDate.HrefValue = "";
                QualityCall.CustomersQCAgainDate.TooltipValue = "";

                // CustomersQCAgainTime
                QualityCall.CustomersQCAgainTime.HrefValue = "";
                QualityCall.CustomersQCAgainTime.TooltipValue = "";

                // CustomersQCRemarks
                QualityCall.CustomersQCRemarks.HrefValue = "";
                QualityCall.CustomersQCRemarks.TooltipValue = "";

                // CustomersVoiceFile
                QualityCall.CustomersVoiceFile.Upload.RestoreFromSession();
                // Once the upload is restored from session, data in Upload.Value makes HrefValue2
                // point to ewbv8.aspx with the table variable, the field name and an ew_Random rnd
                // value. HrefValue is the path from ew_UploadPathEx(false, UploadPath) followed by
                // the stored file name, made absolute for exports, and empty when no name is
                // stored.
                if (!Convert.IsDBNull(QualityCall.CustomersVoiceFile.Upload.Value)) {
                    QualityCall.CustomersVoiceFile.HrefValue2 = "ewbv8.aspx?tbl=" + QualityCall.TableVar + "&fld=x_CustomersVoiceFile&rnd=" + ew_Random();
                } else
                {
                    QualityCall.CustomersVoiceFile.HrefValue2 = "";
                }
                if (!Convert.IsDBNull(QualityCall.CustomersVoiceFile.Upload.DbValue))
                {
                    QualityCall.CustomersVoiceFile.HrefValue = ew_UploadPathEx(false, QualityCall.CustomersVoiceFile.UploadPath) + (ew_NotEmpty(QualityCall.CustomersVoiceFile.ViewValue) ? Convert.ToString(QualityCall.CustomersVoiceFile.ViewValue) : Convert.ToString(QualityCall.CustomersVoiceFile.CurrentValue));
                    if (QualityCall.Export != "")
                        QualityCall.CustomersVoiceFile.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityCall.CustomersVoiceFile.HrefValue));
                } else
                {
                    QualityCall.CustomersVoiceFile.HrefValue = "";
                }
                QualityCall.CustomersVoiceFile.TooltipValue = "";

                // CustomersVoiceFile2
                QualityCall.CustomersVoiceFile2.Upload.RestoreFromSession();
                // The second voice file gets its links by the same rules as the first.
                if (!Convert.IsDBNull(QualityCall.CustomersVoiceFile2.Upload.Value)) {
                    QualityCall.CustomersVoiceFile2.HrefValue2 = "ewbv8.aspx?tbl=" + QualityCall.TableVar + "&fld=x_CustomersVoiceFile2&rnd=" + ew_Random();
                } else
                {
                    QualityCall.CustomersVoiceFile2.HrefValue2 = "";
                }
                if (!Convert.IsDBNull(QualityCall.CustomersVoiceFile2.Upload.DbValue))
                {
                    QualityCall.CustomersVoiceFile2.HrefValue = ew_UploadPathEx(false, QualityCall.CustomersVoiceFile2.UploadPath) + (ew_NotEmpty(QualityCall.CustomersVoiceFile2.ViewValue) ? Convert.ToString(QualityCall.CustomersVoiceFile2.ViewValue) : Convert.ToString(QualityCall.CustomersVoiceFile2.CurrentValue));
                    if (QualityCall.Export != "")
                        QualityCall.CustomersVoiceFile2.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityCall.CustomersVoiceFile2.HrefValue));
                } else
                {
                    QualityCall.CustomersVoiceFile2.HrefValue = "";
                }
                QualityCall.CustomersVoiceFile2.TooltipValue = "";

                // CustomersBookDate
                QualityCall.CustomersBookDate.HrefValue = "";
                QualityCall.CustomersBookDate.TooltipValue = "";

                // CustomersGender
                QualityCall.CustomersGender.HrefValue = "";
                QualityCall.CustomersGender.TooltipValue = "";

                // CustomersTitle
                QualityCall.CustomersTitle.HrefValue = "";
                QualityCall.CustomersTitle.TooltipValue = "";

                // CustomersFirstname
                if (!Convert.IsDBNull(QualityCall.CustomersID.CurrentValue))
                {
                    // First name, and last name below, link to the record ID exactly as the phone
                    // number does.
                    QualityCall.CustomersFirstname.HrefValue = ew_NotEmpty(QualityCall.CustomersID.ViewValue) ? Convert.ToString(QualityCall.CustomersID.ViewValue) : Convert.ToString(QualityCall.CustomersID.CurrentValue);
                    if (QualityCall.Export != "")
                        QualityCall.CustomersFirstname.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityCall.CustomersFirstname.HrefValue));
                }
                else
                {
                    QualityCall.CustomersFirstname.HrefValue = "";
                }
                QualityCall.CustomersFirstname.TooltipValue = "";

                // CustomersLastname
                if (!Convert.IsDBNull(QualityCall.CustomersID.CurrentValue))
                {
                    QualityCall.CustomersLastname.HrefValue = ew_NotEmpty(QualityCall.CustomersID.ViewValue) ? Convert.ToString(QualityCall.CustomersID.ViewValue) : Convert.ToString(QualityCall.CustomersID.CurrentValue);
                    if (QualityCall.Export != "")
                        QualityCall.CustomersLastname.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityCall.CustomersLastname.HrefValue));
                }
                else
                {
                    QualityCall.CustomersLastname.HrefValue = "";
                }
                QualityCall.CustomersLastname.TooltipValue = "";

                // CustomersStreet
                QualityCall.CustomersStreet.HrefValue = "";
                QualityCall.CustomersStreet.TooltipValue = "";

                // CustomersZipCode
                QualityCall.CustomersZipCode.HrefValue = "";
                QualityCall.CustomersZipCode.TooltipValue = "";

                // CustomersState
                QualityCall.CustomersState.HrefValue = "";
                QualityCall.CustomersState.TooltipValue = "";

                // CustomersBirthDate
                QualityCall.CustomersBirthDate.HrefValue = "";
                QualityCall.CustomersBirthDate.TooltipValue = "";

                // CustomersEmail
                QualityCall.CustomersEmail.HrefValue = "";
                QualityCall.CustomersEmail.TooltipValue = "";

                // CustomersLotto
                QualityCall.CustomersLotto.HrefValue = "";
                QualityCall.CustomersLotto.TooltipValue = "";

                // CustomersPass
                QualityCall.CustomersPass.HrefValue = "";
                QualityCall.CustomersPass.TooltipValue = "";

                // CustomersBankName
                QualityCall.CustomersBankName.HrefValue = "";
                QualityCall.CustomersBankName.TooltipValue = "";

                // CustomersBankCode
                QualityCall.CustomersBankCode.HrefValue = "";
                QualityCall.CustomersBankCode.TooltipValue = "";

                // CustomersAccountNumber
                QualityCall.CustomersAccountNumber.HrefValue = "";
                QualityCall.CustomersAccountNumber.TooltipValue = "";

                // CustomersAccountOwner
                QualityCall.CustomersAccountOwner.HrefValue = "";
                QualityCall.CustomersAccountOwner.TooltipValue = "";

                // CustomersPayAmount
                QualityCall.CustomersPayAmount.HrefValue = "";
                QualityCall.CustomersPayAmount.TooltipValue = "";

                // CustomersPayMonthPeriod
                QualityCall.CustomersPayMonthPeriod.HrefValue = "";
                QualityCall.CustomersPayMonthPeriod.TooltipValue = "";

                // CustomersIDNumber
                QualityCall.CustomersIDNumber.HrefValue = "";
                QualityCall.CustomersIDNumber.TooltipValue = "";

                // CustomersIDCity
                QualityCall.CustomersIDCity.HrefValue = "";
                QualityCall.CustomersIDCity.TooltipValue = "";

                // CustomersIDDate
                QualityCall.CustomersIDDate.HrefValue = "";
                QualityCall.CustomersIDDate.TooltipValue = "";

                // CustomersHasDog
                QualityCall.CustomersHasDog.HrefValue = "";
                QualityCall.CustomersHasDog.TooltipValue = "";

                // CustomersDogsName
                QualityCall.CustomersDogsName.HrefValue = "";
                QualityCall.CustomersDogsName.TooltipValue = "";

                // CustomersOpenDateTime
                QualityCall.CustomersOpenDateTime.HrefValue = "";
                QualityCall.CustomersOpenDateTime.TooltipValue = "";

                // CustomersOpenedBy
                QualityCall.CustomersOpenedBy.HrefValue = "";
                QualityCall.CustomersOpenedBy.TooltipValue = "";

                // CustomersModifiedDateTime
                QualityCall.CustomersModifiedDateTime.HrefValue = "";
                QualityCall.CustomersModifiedDateTime.TooltipValue = "";

                // CustomersModifiedBy
                QualityCall.CustomersModifiedBy.HrefValue = "";
                QualityCall.CustomersModifiedBy.TooltipValue = "";

                // CustomersLastIP
                QualityCall.CustomersLastIP.HrefValue = "";
                QualityCall.CustomersLastIP.TooltipValue = "";

                // CustomersCCAdmin
                QualityCall.CustomersCCAdmin.HrefValue = "";
                QualityCall.CustomersCCAdmin.TooltipValue = "";
            }
            else if (QualityCall.RowType == EW_ROWTYPE_EDIT)
            { // Edit Row

                // CustomersID
                QualityCall.CustomersID.EditCustomAttributes = "";
                // The key is shown, not edited: EditValue is the current ID, and EditRow never
                // writes CustomersID into the new values.
                QualityCall.CustomersID.EditValue = QualityCall.CustomersID.CurrentValue;
                QualityCall.CustomersID.CssStyle = "";
                QualityCall.CustomersID.CssClass = "";
                QualityCall.CustomersID.ViewCustomAttributes = "";

                // CustomersCallType
                QualityCall.CustomersCallType.EditCustomAttributes = "";
                if (ew_NotEmpty(QualityCall.CustomersCallType.CurrentValue))
                {
                    // Edit lookups build the ID term with NumericSql instead of ew_AdjustSql. A
                    // value of " 4 " becomes "[CallTypesID] = 4"; a value such as "abc" becomes
                    // "[CallTypesID] = NULL", which in SQL matches no row, so the raw text is
                    // shown.
                    sFilterWrk = "[CallTypesID] = " + NumericSql(QualityCall.CustomersCallType.CurrentValue) + "";
                    sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
                    sWhereWrk = "";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallTypesID] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        QualityCall.CustomersCallType.EditValue = drWrk["CallTypesType"];
                    }
                    else
                    {
                        QualityCall.CustomersCallType.EditValue = QualityCall.CustomersCallType.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    QualityCall.CustomersCallType.EditValue = System.DBNull.Value;
                }
                // EditRow puts no call type into the new values, so the field gets only
                // upper-cased display text; the same holds for phone number, callcenter, campaign
                // and the agent fields below.
                QualityCall.CustomersCallType.EditValue = Convert.ToString(QualityCall.CustomersCallType.EditValue).ToUpper();
                QualityCall.CustomersCallType.CssStyle = "";
                QualityCall.CustomersCallType.CssClass = "";
                QualityCall.CustomersCallType.ViewCustomAttributes = "";

                // CustomersPhoneNumber
                QualityCall.CustomersPhoneNumber.EditCustomAttributes = "";
                QualityCall.CustomersPhoneNumber.EditValue = QualityCall.CustomersPhoneNumber.CurrentValue;
                QualityCall.CustomersPhoneNumber.EditValue = Convert.ToString(QualityCall.CustomersPhoneNumber.EditValue).Trim();
                QualityCall.CustomersPhoneNumber.CssStyle = "";
                QualityCall.CustomersPhoneNumber.CssClass = "";
                QualityCall.CustomersPhoneNumber.ViewCustomAttributes = "";

                // CustomersCallcenter
                QualityCall.CustomersCallcenter.EditCustomAttributes = "";
                if (ew_NotEmpty(QualityCall.CustomersCallcenter.CurrentValue))
                {
                    // Callcenter text in edit mode uses the same three fixed conditions as view
                    // mode, with the ID passed through NumericSql.
                    sFilterWrk = "[CallcentersID] = " + NumericSql(QualityCall.CustomersCallcenter.CurrentValue) + "";
                    sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
                    sWhereWrk = "([CallcentersID] > 1)";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallcentersName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        QualityCall.CustomersCallcenter.EditValue = drWrk["CallcentersName"];
                    }
                    else
                    {
                        QualityCall.CustomersCallcenter.EditValue = QualityCall.CustomersCallcenter.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    QualityCall.CustomersCallcenter.EditValue = System.DBNull.Value;
                }
                QualityCall.CustomersCallcenter.EditValue = Convert.ToString(QualityCall.CustomersCallcenter.EditValue).ToUpper();
                QualityCall.CustomersCallcenter.CssStyle = "";
                QualityCall.CustomersCallcenter.CssClass = "";
                QualityCall.CustomersCallcenter.ViewCustomAttributes = "";

                // CustomersProduct
                QualityCall.CustomersProduct.EditCustomAttributes = "";
                sFilterWrk = "";
                // Edit mode lists every active product tied to the record's callcenter, with no ID
                // filter, so all of them can be chosen; each row carries ProductsID, name, price
                // and an always-empty SelectFilterFld column. EditRow writes the chosen value back
                // through CustomersProduct.
                sSqlWrk = "SELECT [ProductsID], [ProductsName], [ProductsPrice], '' AS SelectFilterFld FROM [Products]";
                sWhereWrk = "";
                if (sWhereWrk != "") sWhereWrk += " AND ";
                sWhereWrk += "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(QualityCall.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(QualityCall.CustomersCallcenter.CurrentValue) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(QualityCall.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(QualityCall.CustomersCallcenter.CurrentValue) + "') AND ([ProductsActive] = 1)";
                if (sFilterWrk != "")
                {
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [ProductsName] Asc";
                alwrk = Conn.GetRows(sSqlWrk);
                QualityCall.CustomersProduct.EditValue = alwrk;

                // CustomersCampaign
                QualityCall.CustomersCampaign.EditCustomAttributes = "";
                if (ew_NotEmpty(QualityCall.CustomersCampaign.CurrentValue))
                {
                    // Campaign lookup as in view mode, with NumericSql producing the ID term and
                    // the name trimmed afterwards.
                    sFilterWrk = "[CampaignsID] = " + NumericSql(QualityCall.CustomersCampaign.CurrentValue) + "";
                    sSqlWrk = "SELECT [CampaignsName] FROM [Campaigns]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk = sWhereWrk ?? "";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CampaignsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        QualityCall.CustomersCampaign.EditValue = drWrk["CampaignsName"];
                    }
                    else
                    {
                        QualityCall.CustomersCampaign.EditValue = QualityCall.CustomersCampaign.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    QualityCall.CustomersCampaign.EditValue = System.DBNull.Value;
                }
                QualityCall.CustomersCampaign.EditValue = Convert.ToString(QualityCall.CustomersCampaign.EditValue).Trim();
                QualityCall.CustomersCampaign.CssStyle = "";
                QualityCall.CustomersCampaign.CssClass = "";
                QualityCall.CustomersCampaign.ViewCustomAttributes = "";

                // CustomersAGResult
                QualityCall.CustomersAGResult.EditCustomAttributes = "";
                if (!Convert.IsDBNull(QualityCall.CustomersAGResult.CurrentValue))
                {
                    switch (Convert.ToString(QualityCall.CustomersAGResult.CurrentValue))
                    {
                        case "1":
                            // Edit mode shows the agent result as a text label instead of an
                            // image; values other than "1" to "5" show as stored.
                            QualityCall.CustomersAGResult.EditValue = "AG-OK";
                            break;
                        case "2":
                            QualityCall.CustomersAGResult.EditValue = "AG-NE";
                            break;
                        case "3":
                            QualityCall.CustomersAGResult.EditValue = "AG-KI";
                            break;
                        case "4":
                            QualityCall.CustomersAGResult.EditValue = "AG-FN";
                            break;
                        case "5":
                            QualityCall.CustomersAGResult.EditValue = "AG-WV";
                            break;
                        default:
                            QualityCall.CustomersAGResult.EditValue = QualityCall.CustomersAGResult.CurrentValue;
                            break;
                    }
                }
                else
                {
                    QualityCall.CustomersAGResult.EditValue = System.DBNull.Value;
                }
                QualityCall.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
                QualityCall.CustomersAGResult.CssClass = "";
                QualityCall.CustomersAGResult.ViewCustomAttributes = "";

                // CustomersAGAgent
                QualityCall.CustomersAGAgent.EditCustomAttributes = "";
                if (ew_NotEmpty(QualityCall.CustomersAGAgent.CurrentValue))
                {
                    // Agent lookup limited to levels 5 or 1 as in view mode; the result is display
                    // text only, since EditRow does not write the agent.
                    sFilterWrk = "[AdminsID] = " + NumericSql(QualityCall.CustomersAGAgent.CurrentValue) + "";
                    sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "([AdminsLevel] = 5 OR [AdminsLevel] = 1)";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        QualityCall.CustomersAGAgent.EditValue = drWrk["AdminsName"];
                        QualityCall.CustomersAGAgent.EditValue = QualityCall.CustomersAGAgent.EditValue + ew_ValueSeparator(0) + drWrk["AdminsNickname"];
                    }
                    else
                    {
                        QualityCall.CustomersAGAgent.EditValue = QualityCall.CustomersAGAgent.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    QualityCall.CustomersAGAgent.EditValue = System.DBNull.Value;
                }
                QualityCall.CustomersAGAgent.EditValue = Convert.ToString(QualityCall.CustomersAGAgent.EditValue).ToUpper();
                QualityCall.CustomersAGAgent.CssStyle = "";
                QualityCall.CustomersAGAgent.CssClass = "";
                QualityCall.CustomersAGAgent.ViewCustomAttributes = "";

                // CustomersAGCallDate
                QualityCall.CustomersAGCallDate.EditCustomAttributes = "";
                QualityCall.CustomersAGCallDate.EditValue = QualityCall.CustomersAGCallDate.CurrentValue;
                QualityCall.CustomersAGCallDate.EditValue = ew_FormatDateTime(QualityCall.CustomersAGCallDate.EditValue, 7);
                QualityCall.CustomersAGCallDate.CssStyle = "";
                QualityCall.CustomersAGCallDate.CssClass = "";
                QualityCall.CustomersAGCallDate.ViewCustomAttributes = "";

                // CustomersAGCallTime
                QualityCall.CustomersAGCallTime.EditCustomAttributes = "";
                QualityCall.CustomersAGCallTime.EditValue = QualityCall.CustomersAGCallTime.CurrentValue;
                QualityCall.CustomersAGCallTime.EditValue = ew_FormatTime(QualityCall.CustomersAGCallTime.EditValue, 3);
                QualityCall.CustomersAGCallTime.CssStyle = "";
                QualityCall.CustomersAGCallTime.CssClass = "";
                QualityCall.CustomersAGCallTime.ViewCustomAttributes = "";

                // CustomersAGRemarks
                QualityCall.CustomersAGRemarks.EditCustomAttributes = "";
                QualityCall.CustomersAGRemarks.EditValue = QualityCall.CustomersAGRemarks.CurrentValue;
                QualityCall.CustomersAGRemarks.EditValue = Convert.ToString(QualityCall.CustomersAGRemarks.EditValue).Trim();
                QualityCall.CustomersAGRemarks.CssStyle = "";
                QualityCall.CustomersAGRemarks.CssClass = "";
                QualityCall.CustomersAGRemarks.ViewCustomAttributes = "";

                // CustomersQCResult
                QualityCall.CustomersQCResult.EditCustomAttributes = "";
                // QC result options are built by hand, each holding the stored value under key "0"
                // and the label under key "1": five options with no empty "please select" entry,
                // unlike gender and payment period.
                alwrk = new ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "QC-OK");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "2");
                odwrk.Add("1", "QC-NE");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "3");
                odwrk.Add("1", "QC-ST");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "4");
                odwrk.Add("1", "QC-WV");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "5");
                odwrk.Add("1", "QC-EV");
                alwrk.Add(odwrk);
                QualityCall.CustomersQCResult.EditValue = alwrk;

                // CustomersQCAgainDate
                QualityCall.CustomersQCAgainDate.EditCustomAttributes = "";
                // QC follow-up date and time are editable and formatted with codes 7 and 3, which
                // EditRow reverses with the same codes before saving.
                QualityCall.CustomersQCAgainDate.EditValue = ew_FormatDateTime(QualityCall.CustomersQCAgainDate.CurrentValue, 7);

                // CustomersQCAgainTime
                QualityCall.CustomersQCAgainTime.EditCustomAttributes = "";
                QualityCall.CustomersQCAgainTime.EditValue = ew_FormatTime(QualityCall.CustomersQCAgainTime.CurrentValue, 3);

                // CustomersQCRemarks
                QualityCall.CustomersQCRemarks.EditCustomAttributes = "";
                // Text inputs get HTML-encoded current values, so quotes and angle brackets in
                // stored text cannot break the input markup.
                QualityCall.CustomersQCRemarks.EditValue = ew_HtmlEncode(QualityCall.CustomersQCRemarks.CurrentValue);

                // CustomersVoiceFile
                QualityCall.CustomersVoiceFile.EditCustomAttributes = "";
                if (!Convert.IsDBNull(QualityCall.CustomersVoiceFile.Upload.DbValue)) {
                    // The edit value is the stored file name, or empty when the column is DBNull.
                    QualityCall.CustomersVoiceFile.EditValue = QualityCall.CustomersVoiceFile.Upload.DbValue;
                } else
                {
                    QualityCall.CustomersVoiceFile.EditValue = "";
                }

                // CustomersVoiceFile2
                QualityCall.CustomersVoiceFile2.EditCustomAttributes = "";
                if (!Convert.IsDBNull(QualityCall.CustomersVoiceFile2.Upload.DbValue)) {
                    QualityCall.CustomersVoiceFile2.EditValue = QualityCall.CustomersVoiceFile2.Upload.DbValue;
                } else
                {
                    QualityCall.CustomersVoiceFile2.EditValue = "";
                }

                // CustomersBookDate
                QualityCall.CustomersBookDate.EditCustomAttributes = "";
                // Booking, birth and ID dates are editable and formatted with code 7; EditRow
                // parses each back with the same code.
                QualityCall.CustomersBookDate.EditValue = ew_FormatDateTime(QualityCall.CustomersBookDate.CurrentValue, 7);

                // CustomersGender
                QualityCall.CustomersGender.EditCustomAttributes = "";
                alwrk = new ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "Herr");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "2");
                odwrk.Add("1", "Frau");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "3");
                odwrk.Add("1", "Firma");
                alwrk.Add(odwrk);
                // A blank option with an empty value and the PleaseSelect phrase is inserted at
                // the front, giving four entries whose first selects nothing.
                alwrk.Insert(0, new System.Collections.Specialized.OrderedDictionary());
                ((System.Collections.Specialized.OrderedDictionary)alwrk[0]).Add("0", "");
                ((System.Collections.Specialized.OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                QualityCall.CustomersGender.EditValue = alwrk;

                // CustomersTitle
                QualityCall.CustomersTitle.EditCustomAttributes = "";
                QualityCall.CustomersTitle.EditValue = ew_HtmlEncode(QualityCall.CustomersTitle.CurrentValue);

                // CustomersFirstname
                QualityCall.CustomersFirstname.EditCustomAttributes = "";
                QualityCall.CustomersFirstname.EditValue = ew_HtmlEncode(QualityCall.CustomersFirstname.CurrentValue);

                // CustomersLastname
                QualityCall.CustomersLastname.EditCustomAttributes = "";
                QualityCall.CustomersLastname.EditValue = ew_HtmlEncode(QualityCall.CustomersLastname.CurrentValue);

                // CustomersStreet
                QualityCall.CustomersStreet.EditCustomAttributes = "";
                QualityCall.CustomersStreet.EditValue = ew_HtmlEncode(QualityCall.CustomersStreet.CurrentValue);

                // CustomersZipCode
                QualityCall.CustomersZipCode.EditCustomAttributes = "";
                QualityCall.CustomersZipCode.EditValue = ew_HtmlEncode(QualityCall.CustomersZipCode.CurrentValue);

                // CustomersState
                QualityCall.CustomersState.EditCustomAttributes = "";
                QualityCall.CustomersState.EditValue = ew_HtmlEncode(QualityCall.CustomersState.CurrentValue);

                // CustomersBirthDate
                QualityCall.CustomersBirthDate.EditCustomAttributes = "";
                QualityCall.CustomersBirthDate.EditValue = ew_FormatDateTime(QualityCall.CustomersBirthDate.CurrentValue, 7);

                // CustomersEmail
                QualityCall.CustomersEmail.EditCustomAttributes = "";
                QualityCall.CustomersEmail.EditValue = ew_HtmlEncode(QualityCall.CustomersEmail.CurrentValue);

                // CustomersLotto
                QualityCall.CustomersLotto.EditCustomAttributes = "";
                QualityCall.CustomersLotto.EditValue = ew_HtmlEncode(QualityCall.CustomersLotto.CurrentValue);

                // CustomersPass
                QualityCall.CustomersPass.EditCustomAttributes = "";
                QualityCall.CustomersPass.EditValue = ew_HtmlEncode(QualityCall.CustomersPass.CurrentValue);

                // CustomersBankName
                QualityCall.CustomersBankName.EditCustomAttributes = "";
                QualityCall.CustomersBankName.EditValue = ew_HtmlEncode(QualityCall.CustomersBankName.CurrentValue);

                // CustomersBankCode
                QualityCall.CustomersBankCode.EditCustomAttributes = "";
                QualityCall.CustomersBankCode.EditValue = ew_HtmlEncode(QualityCall.CustomersBankCode.CurrentValue);

                // CustomersAccountNumber
                QualityCall.CustomersAccountNumber.EditCustomAttributes = "";
                QualityCall.CustomersAccountNumber.EditValue = ew_HtmlEncode(QualityCall.CustomersAccountNumber.CurrentValue);

                // CustomersAccountOwner
                QualityCall.CustomersAccountOwner.EditCustomAttributes = "";
                QualityCall.CustomersAccountOwner.EditValue = ew_HtmlEncode(QualityCall.CustomersAccountOwner.CurrentValue);

                // CustomersPayAmount
                QualityCall.CustomersPayAmount.EditCustomAttributes = "";
                QualityCall.CustomersPayAmount.EditValue = ew_HtmlEncode(QualityCall.CustomersPayAmount.CurrentValue);

                // CustomersPayMonthPeriod
                QualityCall.CustomersPayMonthPeriod.EditCustomAttributes = "";
                // Twelve options whose value and label are both the month count, plus the blank
                // first entry inserted below, giving thirteen entries.
                alwrk = new ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "1");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "2");
                odwrk.Add("1", "2");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "3");
                odwrk.Add("1", "3");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "4");
                odwrk.Add("1", "4");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "5");
                odwrk.Add("1", "5");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "6");
                odwrk.Add("1", "6");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "7");
                odwrk.Add("1", "7");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "8");
                odwrk.Add("1", "8");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "9");
                odwrk.Add("1", "9");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "10");
                odwrk.Add("1", "10");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "11");
                odwrk.Add("1", "11");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "12");
                odwrk.Add("1", "12");
                alwrk.Add(odwrk);
                alwrk.Insert(0, new System.Collections.Specialized.OrderedDictionary());
                ((System.Collections.Specialized.OrderedDictionary)alwrk[0]).Add("0", "");
                ((System.Collections.Specialized.OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                QualityCall.CustomersPayMonthPeriod.EditValue = alwrk;

                // CustomersIDNumber
                QualityCall.CustomersIDNumber.EditCustomAttributes = "";
                QualityCall.CustomersIDNumber.EditValue = ew_HtmlEncode(QualityCall.CustomersIDNumber.CurrentValue);

                // CustomersIDCity
                QualityCall.CustomersIDCity.EditCustomAttributes = "";
                QualityCall.CustomersIDCity.EditValue = ew_HtmlEncode(QualityCall.CustomersIDCity.CurrentValue);

                // CustomersIDDate
                QualityCall.CustomersIDDate.EditCustomAttributes = "";
                QualityCall.CustomersIDDate.EditValue = ew_FormatDateTime(QualityCall.CustomersIDDate.CurrentValue, 7);

                // CustomersHasDog
                QualityCall.CustomersHasDog.EditCustomAttributes = "";
                // Two options with no blank entry: "1" labelled "+" and "0" labelled "-", the same
                // strings LoadRowValues stores for the flag.
                alwrk = new ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "+");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "0");
                odwrk.Add("1", "-");
                alwrk.Add(odwrk);
                QualityCall.CustomersHasDog.EditValue = alwrk;

                // CustomersDogsName
                QualityCall.CustomersDogsName.EditCustomAttributes = "";
                QualityCall.CustomersDogsName.EditValue = ew_HtmlEncode(QualityCall.CustomersDogsName.CurrentValue);

                // CustomersOpenedBy
                QualityCall.CustomersOpenedBy.EditCustomAttributes = "";
                // These assign CurrentValue, not an edit value: OpenedBy gets the current user ID
                // and, below, CCAdmin the parent user ID. Page_Main calls RenderRow after EditRow,
                // so they affect what is rendered, not the update made earlier in the same
                // request.
                QualityCall.CustomersOpenedBy.CurrentValue = CurrentUserID();

                // CustomersCCAdmin
                QualityCall.CustomersCCAdmin.EditCustomAttributes = "";
                QualityCall.CustomersCCAdmin.CurrentValue = CurrentParentUserID();

                // Edit refer script
                // CustomersID

                QualityCall.CustomersID.HrefValue = "";

                // CustomersCallType
                QualityCall.CustomersCallType.HrefValue = "";

                // CustomersPhoneNumber
                if (!Convert.IsDBNull(QualityCall.CustomersID.CurrentValue))
                {
                    // Same linking rule as in view mode, but the ID text comes from EditValue,
                    // which was set to the current ID above.
                    QualityCall.CustomersPhoneNumber.HrefValue = ew_NotEmpty(QualityCall.CustomersID.EditValue) ? Convert.ToString(QualityCall.CustomersID.EditValue) : Convert.ToString(QualityCall.CustomersID.CurrentValue);
                    if (QualityCall.Export != "")
                        QualityCall.CustomersPhoneNumber.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityCall.CustomersPhoneNumber.HrefValue));
                }
                else
                {
                    QualityCall.CustomersPhoneNumber.HrefValue = "";
                }

                // CustomersCallcenter
                QualityCall.CustomersCallcenter.HrefValue = "";

                // CustomersProduct
                QualityCall.CustomersProduct.HrefValue = "";

                // CustomersCampaign
                QualityCall.CustomersCampaign.HrefValue = "";

                // CustomersAGResult
                QualityCall.CustomersAGResult.HrefValue = "";

                // CustomersAGAgent
                QualityCall.CustomersAGAgent.HrefValue = "";

                // CustomersAGCallDate
                QualityCall.CustomersAGCallDate.HrefValue = "";

                // CustomersAGCallTime
                QualityCall.CustomersAGCallTime.HrefValue = "";

                // CustomersAGRemarks
                QualityCall.CustomersAGRemarks.HrefValue = "";

                // CustomersQCResult
                QualityCall.CustomersQCResult.HrefValue = "";

                // CustomersQCAgent
                QualityCall.CustomersQCAgent.HrefValue = "";

                // CustomersQCCallDate
                QualityCall.CustomersQCCallDate.HrefValue = "";

                // CustomersQCCallTime
                QualityCall.CustomersQCCallTime.HrefValue = "";

                // CustomersQCAgainDate
                QualityCall.CustomersQCAgainDate.HrefValue = "";

                // CustomersQCAgainTime
                QualityCall.CustomersQCAgainTime.HrefValue = "";

                // CustomersQCRemarks
                QualityCall.CustomersQCRemarks.HrefValue = "";

                // CustomersVoiceFile
                QualityCall.CustomersVoiceFile.Upload.RestoreFromSession();
                // Upload links are built as in view mode, except that the file name is taken from
                // EditValue before falling back to CurrentValue.
                if (!Convert.IsDBNull(QualityCall.CustomersVoiceFile.Upload.Value)) {
                    QualityCall.CustomersVoiceFile.HrefValue2 = "ewbv8.aspx?tbl=" + QualityCall.TableVar + "&fld=x_CustomersVoiceFile&rnd=" + ew_Random();
                } else
                {
                    QualityCall.CustomersVoiceFile.HrefValue2 = "";
                }
                if (!Convert.IsDBNull(QualityCall.CustomersVoiceFile.Upload.DbValue))
                {
                    QualityCall.CustomersVoiceFile.HrefValue = ew_UploadPathEx(false, QualityCall.CustomersVoiceFile.UploadPath) + (ew_NotEmpty(QualityCall.CustomersVoiceFile.EditValue) ? Convert.ToString(QualityCall.CustomersVoiceFile.EditValue) : Convert.ToString(QualityCall.CustomersVoiceFile.CurrentValue));
                    if (QualityCall.Export != "")
                        QualityCall.CustomersVoiceFile.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityCall.CustomersVoiceFile.HrefValue));
                } else
                {
                    QualityCall.CustomersVoiceFile.HrefValue = "";
                }

                // CustomersVoiceFile2
                QualityCall.CustomersVoiceFile2.Upload.RestoreFromSession();
                if (!Convert.IsDBNull(QualityCall.CustomersVoiceFile2.Upload.Value)) {
                    QualityCall.CustomersVoiceFile2.HrefValue2 = "ewbv8.aspx?tbl=" + QualityCall.TableVar + "&fld=x_CustomersVoiceFile2&rnd=" + ew_Random();
                } else
                {
                    QualityCall.CustomersVoiceFile2.HrefValue2 = "";
                }
                if (!Convert.IsDBNull(QualityCall.CustomersVoiceFile2.Upload.DbValue))
                {
                    QualityCall.CustomersVoiceFile2.HrefValue = ew_UploadPathEx(false, QualityCall.CustomersVoiceFile2.UploadPath) + (ew_NotEmpty(QualityCall.CustomersVoiceFile2.EditValue) ? Convert.ToString(QualityCall.CustomersVoiceFile2.EditValue) : Convert.ToString(QualityCall.CustomersVoiceFile2.CurrentValue));
                    if (QualityCall.Export != "")
                        QualityCall.CustomersVoiceFile2.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityCall.CustomersVoiceFile2.HrefValue));
                } else
                {
                    QualityCall.CustomersVoiceFile2.HrefValue = "";
                }

                // CustomersBookDate
                QualityCall.CustomersBookDate.HrefValue = "";

                // CustomersGender
                QualityCall.CustomersGender.HrefValue = "";

                // CustomersTitle
                QualityCall.CustomersTitle.HrefValue = "";

                // CustomersFirstname
                if (!Convert.IsDBNull(QualityCall.CustomersID.CurrentValue))
                {
                    QualityCall.CustomersFirstname.HrefValue = ew_NotEmpty(QualityCall.CustomersID.EditValue) ? Convert.ToString(QualityCall.CustomersID.EditValue) : Convert.ToString(QualityCall.CustomersID.CurrentValue);
                    if (QualityCall.Export != "")
                        QualityCall.CustomersFirstname.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityCall.CustomersFirstname.HrefValue));
                }
                else
                {
                    QualityCall.CustomersFirstname.HrefValue = "";
                }

                // CustomersLastname
                if (!Convert.IsDBNull(QualityCall.CustomersID.CurrentValue))
                {
                    QualityCall.CustomersLastname.HrefValue = ew_NotEmpty(QualityCall.CustomersID.EditValue) ? Convert.ToString(QualityCall.CustomersID.EditValue) : Convert.ToString(QualityCall.CustomersID.CurrentValue);
                    if (QualityCall.Export != "")
                        QualityCall.CustomersLastname.HrefValue = ew_ConvertFullUrl(Convert.ToString(QualityCall.CustomersLastname.HrefValue));
                }
                else
                {
                    QualityCall.CustomersLastname.HrefValue = "";
                }

                // CustomersStreet
                QualityCall.CustomersStreet.HrefValue = "";

                // CustomersZipCode
                QualityCall.CustomersZipCode.HrefValue = "";

                // CustomersState
                QualityCall.CustomersState.HrefValue = "";

                // CustomersBirthDate
                QualityCall.CustomersBirthDate.HrefValue = "";

                // CustomersEmail
                QualityCall.CustomersEmail.HrefValue = "";

                // CustomersLotto
                QualityCall.CustomersLotto.HrefValue = "";

                // CustomersPass
                QualityCall.CustomersPass.HrefValue = "";

                // CustomersBankName
                QualityCall.CustomersBankName.HrefValue = "";

                // CustomersBankCode
                QualityCall.CustomersBankCode.HrefValue = "";

                // CustomersAccountNumber
                QualityCall.CustomersAccountNumber.HrefValue = "";

                // CustomersAccountOwner
                QualityCall.CustomersAccountOwner.HrefValue = "";

                // CustomersPayAmount
                QualityCall.CustomersPayAmount.HrefValue = "";

                // CustomersPayMonthPeriod
                QualityCall.CustomersPayMonthPeriod.HrefValue = "";

                // CustomersIDNumber
                QualityCall.CustomersIDNumber.HrefValue = "";

                // CustomersIDCity
                QualityCall.CustomersIDCity.HrefValue = "";

                // CustomersIDDate
                QualityCall.CustomersIDDate.HrefValue = "";

                // CustomersHasDog
                QualityCall.CustomersHasDog.HrefValue = "";

                // CustomersDogsName
                QualityCall.CustomersDogsName.HrefValue = "";

                // CustomersOpenDateTime
                QualityCall.CustomersOpenDateTime.HrefValue = "";

                // CustomersOpenedBy
                QualityCall.CustomersOpenedBy.HrefValue = "";

                // CustomersModifiedDateTime
                QualityCall.CustomersModifiedDateTime.HrefValue = "";

                // CustomersModifiedBy
                QualityCall.CustomersModifiedBy.HrefValue = "";

                // CustomersLastIP
                QualityCall.CustomersLastIP.HrefValue = "";

                // CustomersCCAdmin
                QualityCall.CustomersCCAdmin.HrefValue = "";
            }
            // Row_Rendered fires last, for every row type except aggregate initialization, so it
            // sees the finished view or edit values.
            if (QualityCall.RowType != EW_ROWTYPE_AGGREGATEINIT) { // Not an aggregate row
                // Call Row Rendered event
                QualityCall.Row_Rendered();
            }
        }

        // Integer id as SQL text, or NULL when the value is not an integer
        private string NumericSql(object value)
        {
            // Turns a lookup ID into SQL text that is either a whole number or NULL. The value is
            // converted to a string, trimmed and parsed as a long: " 12 " gives "12" and "-3"
            // gives "-3", while "1,5", "abc", an empty or null value, or a number beyond the long
            // range all give "NULL".
            long n;
            return long.TryParse(Convert.ToString(value).Trim(), out n) ? n.ToString() : "NULL";
        }

        //  Validate form
        public bool ValidateForm()
        {

            // Initialize form error message
            ParentPage.gsFormError = "";

            // Validate file extension
            if (!ew_CheckFileType(QualityCall.CustomersVoiceFile.Upload.FileName)) {
                // Errors collect in the page-wide gsFormError, which starts empty; a second
                // message is separated by a line break. Whether the uploaded file name is allowed
                // is decided by ew_CheckFileType.
                if (ParentPage.gsFormError != "") ParentPage.gsFormError += "<br />";
                ParentPage.gsFormError += Language.Phrase("WrongFileType");
            }

            // Validate file size
            if (QualityCall.CustomersVoiceFile.Upload.FileSize > 0 && QualityCall.CustomersVoiceFile.Upload.FileSize > 40000000) {
                // A file larger than 40000000 adds the MaxFileSize phrase with its %s placeholder
                // replaced by 40000000.
                ParentPage.gsFormError += Language.Phrase("MaxFileSize").Replace("%s", Convert.ToString(40000000));
            }

            // Validate file extension
            if (!ew_CheckFileType(QualityCall.CustomersVoiceFile2.Upload.FileName)) {
                // The second voice file passes the same type and size checks; the method returns
                // true only when gsFormError is still empty after all four checks.
                if (ParentPage.gsFormError != "") ParentPage.gsFormError += "<br />";
                ParentPage.gsFormError += Language.Phrase("WrongFileType");
            }

            // Validate file size
            if (QualityCall.CustomersVoiceFile2.Upload.FileSize > 0 && QualityCall.CustomersVoiceFile2.Upload.FileSize > 40000000) {
                ParentPage.gsFormError += Language.Phrase("MaxFileSize").Replace("%s", Convert.ToString(40000000));
            }

            // Return validate result
            return ParentPage.gsFormError == "";
        }

        // Update record based on key values
        public bool EditRow()
        {
            // Returns true only when the row was found, Row_Updating allowed the change and both
            // the table update and the QC history call succeeded. Every failure after the reader
            // is opened leaves a false result, and most set Message on the way.
            bool EditRow = false;
            System.Data.Odbc.OdbcDataReader rs = null;
            string sSqlWrk;
            // Snapshots taken from CurrentValue before rsNew is built and later passed to
            // UpdateQCHistory: product, QC remarks and file names are HTML-encoded or empty, and
            // dates are parsed with code 7 into strings, using "0" for an empty date so the later
            // Convert.ToInt32 gets a number.
            string sProductOld = !ew_SameStr(QualityCall.CustomersProduct.CurrentValue, string.Empty) ? ew_HtmlEncode(QualityCall.CustomersProduct.CurrentValue) : string.Empty;
            string sAGCallDateOld = !ew_SameStr(QualityCall.CustomersAGCallDate.CurrentValue, string.Empty) ? Convert.ToString(ew_UnFormatDateTime(QualityCall.CustomersAGCallDate.CurrentValue, 7)) : "0";
            string sQCRemarksOld = !ew_SameStr(QualityCall.CustomersQCRemarks.CurrentValue, string.Empty) ? ew_HtmlEncode(QualityCall.CustomersQCRemarks.CurrentValue) : string.Empty;
            string sBookDateOld = !ew_SameStr(QualityCall.CustomersBookDate.CurrentValue, string.Empty) ? Convert.ToString(ew_UnFormatDateTime(QualityCall.CustomersBookDate.CurrentValue, 7)) : "0";
            string sVoiceFileOld = !ew_SameStr(QualityCall.CustomersVoiceFile.CurrentValue, string.Empty) ? ew_HtmlEncode(QualityCall.CustomersVoiceFile.CurrentValue) : string.Empty;
            string sVoiceFile2Old = !ew_SameStr(QualityCall.CustomersVoiceFile2.CurrentValue, string.Empty) ? ew_HtmlEncode(QualityCall.CustomersVoiceFile2.CurrentValue) : string.Empty;
            System.Collections.Specialized.OrderedDictionary rsOld = null;
            System.Collections.Specialized.OrderedDictionary rsNew = new System.Collections.Specialized.OrderedDictionary();

            // Load key from rsold
            string sFilter = QualityCall.KeyFilter;
            // The key filter selects the record to change. GetDataReader returns a reader that
            // this method closes itself on each path, unlike the temporary readers used in LoadRow
            // and RenderRow.
            QualityCall.CurrentFilter = sFilter;
            sSqlWrk = QualityCall.SQL;
            try
            {
                rs = Conn.GetDataReader(sSqlWrk);
            }
            catch(Exception ex)
            {
                Message = ex.Message;
                if (rs != null)
                    rs.Close();
                return false;
            }
            // A key with no row ends as a failed update without a message from this method.
            if (!rs.Read())
            {
                rs.Close();
                EditRow = false; // Update Failed
            }
            else
            {

                // Save old values
                try
                {
                    // rsOld captures the stored row for Row_Updating, the file handling and the
                    // audit trail. Each SetDbValue call receives rsNew by reference, the field's
                    // current value and a per-field fallback of 0, an empty string, DBNull or
                    // false; rsNew holds only the columns named in this block.
                    rsOld = Conn.GetRow(ref rs);
                    QualityCall.CustomersProduct.SetDbValue(ref rsNew, QualityCall.CustomersProduct.CurrentValue, "0", false);
                    QualityCall.CustomersQCResult.SetDbValue(ref rsNew, QualityCall.CustomersQCResult.CurrentValue, 0, false);
                    // QC agent, date and time come from the signed-in user and the current clock,
                    // not from the form, so every saved edit restamps them.
                    QualityCall.CustomersQCAgent.DbValue = CurrentUserID();
                    rsNew["CustomersQCAgent"] = QualityCall.CustomersQCAgent.DbValue;
                    QualityCall.CustomersQCCallDate.DbValue = ew_CurrentDate();
                    rsNew["CustomersQCCallDate"] = QualityCall.CustomersQCCallDate.DbValue;
                    QualityCall.CustomersQCCallTime.DbValue = ew_CurrentTime();
                    rsNew["CustomersQCCallTime"] = QualityCall.CustomersQCCallTime.DbValue;
                    // Follow-up date and time are parsed back with codes 7 and 3, the codes
                    // RenderRow used to format them.
                    QualityCall.CustomersQCAgainDate.SetDbValue(ref rsNew, ew_UnFormatDateTime(QualityCall.CustomersQCAgainDate.CurrentValue, 7), 0, false);
                    QualityCall.CustomersQCAgainTime.SetDbValue(ref rsNew, ew_UnFormatTime(QualityCall.CustomersQCAgainTime.CurrentValue, 3), 0, false);
                    QualityCall.CustomersQCRemarks.SetDbValue(ref rsNew, QualityCall.CustomersQCRemarks.CurrentValue, System.DBNull.Value, false);
                    // The upload state is saved to session first. Only actions "2" and "3" change
                    // the file column: the old name is read from rsOld; no uploaded data sets the
                    // column to DBNull; an upload named like the old file keeps that name; any
                    // other name goes through ew_UploadFileNameEx on the physical upload path, and
                    // its result is stored.
                    QualityCall.CustomersVoiceFile.Upload.SaveToSession();
                    if (QualityCall.CustomersVoiceFile.Upload.Action == "2" || QualityCall.CustomersVoiceFile.Upload.Action == "3") {
                        QualityCall.CustomersVoiceFile.Upload.DbValue = rsOld["CustomersVoiceFile"];
                        if (Convert.IsDBNull(QualityCall.CustomersVoiceFile.Upload.Value)) {
                            rsNew["CustomersVoiceFile"] = System.DBNull.Value;
                        } else {
                            if (ew_SameText(QualityCall.CustomersVoiceFile.Upload.FileName, QualityCall.CustomersVoiceFile.Upload.DbValue)) {
                                rsNew["CustomersVoiceFile"] = QualityCall.CustomersVoiceFile.Upload.FileName;
                            } else {
                                rsNew["CustomersVoiceFile"] = ew_UploadFileNameEx(ew_UploadPathEx(true, QualityCall.CustomersVoiceFile.UploadPath), QualityCall.CustomersVoiceFile.Upload.FileName); // Get new file name
                            }
                        }
                    }
                    // The second voice file follows the same rules, reading its old name from the
                    // CustomersVoiceFile2 column of rsOld.
                    QualityCall.CustomersVoiceFile2.Upload.SaveToSession();
                    if (QualityCall.CustomersVoiceFile2.Upload.Action == "2" || QualityCall.CustomersVoiceFile2.Upload.Action == "3") {
                        QualityCall.CustomersVoiceFile2.Upload.DbValue = rsOld["CustomersVoiceFile2"];
                        if (Convert.IsDBNull(QualityCall.CustomersVoiceFile2.Upload.Value)) {
                            rsNew["CustomersVoiceFile2"] = System.DBNull.Value;
                        } else {
                            if (ew_SameText(QualityCall.CustomersVoiceFile2.Upload.FileName, QualityCall.CustomersVoiceFile2.Upload.DbValue)) {
                                rsNew["CustomersVoiceFile2"] = QualityCall.CustomersVoiceFile2.Upload.FileName;
                            } else {
                                rsNew["CustomersVoiceFile2"] = ew_UploadFileNameEx(ew_UploadPathEx(true, QualityCall.CustomersVoiceFile2.UploadPath), QualityCall.CustomersVoiceFile2.Upload.FileName); // Get new file name
                            }
                        }
                    }
                    QualityCall.CustomersBookDate.SetDbValue(ref rsNew, ew_UnFormatDateTime(QualityCall.CustomersBookDate.CurrentValue, 7), 0, false);
                    QualityCall.CustomersGender.SetDbValue(ref rsNew, QualityCall.CustomersGender.CurrentValue, 0, false);
                    QualityCall.CustomersTitle.SetDbValue(ref rsNew, QualityCall.CustomersTitle.CurrentValue, System.DBNull.Value, false);
                    QualityCall.CustomersFirstname.SetDbValue(ref rsNew, QualityCall.CustomersFirstname.CurrentValue, "", false);
                    QualityCall.CustomersLastname.SetDbValue(ref rsNew, QualityCall.CustomersLastname.CurrentValue, "", false);
                    QualityCall.CustomersStreet.SetDbValue(ref rsNew, QualityCall.CustomersStreet.CurrentValue, "", false);
                    QualityCall.CustomersZipCode.SetDbValue(ref rsNew, QualityCall.CustomersZipCode.CurrentValue, "", false);
                    QualityCall.CustomersState.SetDbValue(ref rsNew, QualityCall.CustomersState.CurrentValue, "", false);
                    QualityCall.CustomersBirthDate.SetDbValue(ref rsNew, ew_UnFormatDateTime(QualityCall.CustomersBirthDate.CurrentValue, 7), 0, false);
                    QualityCall.CustomersEmail.SetDbValue(ref rsNew, QualityCall.CustomersEmail.CurrentValue, System.DBNull.Value, false);
                    QualityCall.CustomersLotto.SetDbValue(ref rsNew, QualityCall.CustomersLotto.CurrentValue, System.DBNull.Value, false);
                    QualityCall.CustomersPass.SetDbValue(ref rsNew, QualityCall.CustomersPass.CurrentValue, System.DBNull.Value, false);
                    QualityCall.CustomersBankName.SetDbValue(ref rsNew, QualityCall.CustomersBankName.CurrentValue, System.DBNull.Value, false);
                    QualityCall.CustomersBankCode.SetDbValue(ref rsNew, QualityCall.CustomersBankCode.CurrentValue, System.DBNull.Value, false);
                    QualityCall.CustomersAccountNumber.SetDbValue(ref rsNew, QualityCall.CustomersAccountNumber.CurrentValue, System.DBNull.Value, false);
                    QualityCall.CustomersAccountOwner.SetDbValue(ref rsNew, QualityCall.CustomersAccountOwner.CurrentValue, System.DBNull.Value, false);
                    QualityCall.CustomersPayAmount.SetDbValue(ref rsNew, QualityCall.CustomersPayAmount.CurrentValue, 0, false);
                    QualityCall.CustomersPayMonthPeriod.SetDbValue(ref rsNew, QualityCall.CustomersPayMonthPeriod.CurrentValue, 0, false);
                    QualityCall.CustomersIDNumber.SetDbValue(ref rsNew, QualityCall.CustomersIDNumber.CurrentValue, System.DBNull.Value, false);
                    QualityCall.CustomersIDCity.SetDbValue(ref rsNew, QualityCall.CustomersIDCity.CurrentValue, System.DBNull.Value, false);
                    QualityCall.CustomersIDDate.SetDbValue(ref rsNew, ew_UnFormatDateTime(QualityCall.CustomersIDDate.CurrentValue, 7), 0, false);
                    // The flag is stored as a boolean: true only when the posted value is the
                    // string "1".
                    QualityCall.CustomersHasDog.SetDbValue(ref rsNew, ew_SameStr(QualityCall.CustomersHasDog.CurrentValue, "1"), false, false);
                    QualityCall.CustomersDogsName.SetDbValue(ref rsNew, QualityCall.CustomersDogsName.CurrentValue, System.DBNull.Value, false);
                    rsNew["CustomersOpenedBy"] = 0;
                    // Modification time, modifying user and client IP are stamped on every update,
                    // independent of the form.
                    rsNew["CustomersModifiedDateTime"] = ew_CurrentDateTime();
                    rsNew["CustomersModifiedBy"] = CurrentUserID();
                    rsNew["CustomersLastIP"] = ew_CurrentUserIP();
                }
                catch(Exception ex)
                {
                    // A failure while building the new values leaves the database untouched: the
                    // reader is closed, the upload state is dropped from session and the exception
                    // text becomes the message.
                    Message = ex.Message;
                    rs.Close();
                    QualityCall.CustomersVoiceFile.Upload.RemoveFromSession();
                    QualityCall.CustomersVoiceFile2.Upload.RemoveFromSession();
                    return false;
                }
                rs.Close();

                // Call Row Updating event
                bool updateRow = QualityCall.Row_Updating(rsOld, ref rsNew);
                // Row_Updating sees the old row and may change rsNew by reference; a false result
                // cancels the update before any file is written.
                if (updateRow)
                {
                    // Files are written only after Row_Updating allows the update. An upload named
                    // like the stored file is saved with overwrite and DbValue is cleared so the
                    // delete step skips it; another name is saved under the rsNew name without
                    // overwrite. Example: stored "a.wav" and upload "a.wav" is overwritten in
                    // place; upload "b.wav" is saved and then "a.wav" is deleted.
                    if (!Convert.IsDBNull(QualityCall.CustomersVoiceFile.Upload.Value)) {
                        if (ew_SameText(QualityCall.CustomersVoiceFile.Upload.FileName, QualityCall.CustomersVoiceFile.Upload.DbValue)) {
                            QualityCall.CustomersVoiceFile.Upload.SaveToFile(QualityCall.CustomersVoiceFile.UploadPath, Convert.ToString(rsNew["CustomersVoiceFile"]), true);
                            QualityCall.CustomersVoiceFile.Upload.DbValue = "";
                        } else {
                            QualityCall.CustomersVoiceFile.Upload.SaveToFile(QualityCall.CustomersVoiceFile.UploadPath, Convert.ToString(rsNew["CustomersVoiceFile"]), false);
                        }
                    }
                    // For actions "2" and "3" the old file named in DbValue is deleted from the
                    // physical path; this also happens when no new data was uploaded, matching the
                    // DBNull written to the column.
                    if (QualityCall.CustomersVoiceFile.Upload.Action == "2" || QualityCall.CustomersVoiceFile.Upload.Action == "3") {
                        if (ew_NotEmpty(QualityCall.CustomersVoiceFile.Upload.DbValue)) 
                            ew_DeleteFile(ew_UploadPathEx(true, QualityCall.CustomersVoiceFile.UploadPath) + QualityCall.CustomersVoiceFile.Upload.DbValue);
                    }
                    // The second voice file is saved and its old file deleted by the same rules.
                    if (!Convert.IsDBNull(QualityCall.CustomersVoiceFile2.Upload.Value)) {
                        if (ew_SameText(QualityCall.CustomersVoiceFile2.Upload.FileName, QualityCall.CustomersVoiceFile2.Upload.DbValue)) {
                            QualityCall.CustomersVoiceFile2.Upload.SaveToFile(QualityCall.CustomersVoiceFile2.UploadPath, Convert.ToString(rsNew["CustomersVoiceFile2"]), true);
                            QualityCall.CustomersVoiceFile2.Upload.DbValue = "";
                        } else {
                            QualityCall.CustomersVoiceFile2.Upload.SaveToFile(QualityCall.CustomersVoiceFile2.UploadPath, Convert.ToString(rsNew["CustomersVoiceFile2"]), false);
                        }
                    }
                    if (QualityCall.CustomersVoiceFile2.Upload.Action == "2" || QualityCall.CustomersVoiceFile2.Upload.Action == "3") {
                        if (ew_NotEmpty(QualityCall.CustomersVoiceFile2.Upload.DbValue)) 
                            ew_DeleteFile(ew_UploadPathEx(true, QualityCall.CustomersVoiceFile2.UploadPath) + QualityCall.CustomersVoiceFile2.Upload.DbValue);
                    }
                    try
                    {
                        // The record update runs before the QC history call, both in one try
                        // block, so an exception in either sets Message and reports failure.
                        // UpdateQCHistory receives IDs converted with Convert.ToInt32 from
                        // CurrentValue plus the snapshots taken at the start; a value that cannot
                        // be converted throws into the same catch.
                        QualityCall.Update(ref rsNew);
                        QualityCall.UpdateQCHistory(Convert.ToInt32(QualityCall.CustomersCallcenter.CurrentValue),
                        Convert.ToInt32(QualityCall.CustomersQCResult.CurrentValue),
                        sProductOld,
                        Convert.ToInt32(QualityCall.CustomersCampaign.CurrentValue),
                        Convert.ToInt32(QualityCall.CustomersAGAgent.CurrentValue), 
                        Convert.ToInt32(sAGCallDateOld), 
                        Convert.ToInt32(CurrentUserID()), 
                        Convert.ToInt32(QualityCall.CustomersID.CurrentValue),
                        Convert.ToInt32(QualityCall.CustomersCCAdmin.CurrentValue),
                        sQCRemarksOld,
                        Convert.ToInt32(sBookDateOld),
                        sVoiceFileOld,
                        sVoiceFile2Old);
                        EditRow = true;
                    }
                    catch(Exception ex)
                    {
                        Message = ex.Message;
                        EditRow = false;
                    }
                }
                else
                {
                    // A vetoed update uses the table's CancelMessage when set, clearing it so it
                    // does not reappear, and otherwise the UpdateCancelled phrase.
                    if (QualityCall.CancelMessage != "")
                    {
                        Message = QualityCall.CancelMessage;
                        QualityCall.CancelMessage = "";
                    }
                    else
                    {
                        Message = Language.Phrase("UpdateCancelled");
                    }
                    EditRow = false;
                }
            }

            // Call Row_Updated event
            if (EditRow)
                QualityCall.Row_Updated(rsOld, rsNew);
            // The audit trail is written only for a successful update, after Row_Updated,
            // comparing rsOld with the rsNew that was finally saved.
            if (EditRow)
                WriteAuditTrailOnEdit(rsOld, rsNew);

            // Remove upload object from session
            QualityCall.CustomersVoiceFile.Upload.RemoveFromSession();
            // Both uploads' state is dropped from session once processing reaches this point,
            // whether the update succeeded or failed.
            QualityCall.CustomersVoiceFile2.Upload.RemoveFromSession();
            return EditRow;
        }

        // Write Audit Trail (generic action)
        public void WriteAuditTrailDummy(string typ)
        {
            // Writes one log entry with the time as a fourteen-digit yyyyMMddHHmmss string, the
            // script name, the user ID, the given action and the table name; the field, key and
            // value arguments are passed empty.
            string table = "QualityCall";
            string logtable = "log";
            System.DateTime dt = System.DateTime.Now;
            string curDateTime = dt.ToString("yyyyMMddHHmmss");
            string scriptName = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string userid = Convert.ToString(CurrentUserID());
            string action = typ;
            ew_WriteAuditTrail(logtable, curDateTime, scriptName, userid, action, table, ew_CurrentUserIP(), "", "", "");
        }

        // Write Audit Trail (edit page)
        public void WriteAuditTrailOnEdit(System.Collections.Specialized.OrderedDictionary RsOld, System.Collections.Specialized.OrderedDictionary RsNew)
        {
            // The key written with every entry is the CustomersID from the old row, as text.
            string table = "QualityCall";
            string sKey = "";
            if (sKey != "")
                sKey += ",";
            sKey += Convert.ToString(RsOld["CustomersID"]);

            string logtable = "log";
            string action = "U";
            object keyvalue, fldorg, fldnew;
            System.DateTime dt = System.DateTime.Now;
            XTR7_CallcentermaskeCY.cField fld;
            bool bCompare;
            string curDateTime = dt.ToString("yyyyMMddHHmmss");
            string scriptName = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string userid = Convert.ToString(CurrentUserID());

            // Set up field name / old value / new value / key value
            string[] arrKey = new string[RsNew.Count];
            // Only the columns present in rsNew are compared, so fields this page never writes are
            // not audited. Columns with no field object, and fields typed GUID or other, are
            // skipped.
            RsNew.Keys.CopyTo(arrKey, 0);
            foreach (string keyname in arrKey) {
                fld = QualityCall.FieldByName(keyname);
                if (fld != null && fld.FldDataType != EW_DATATYPE_GUID && fld.FldDataType != EW_DATATYPE_OTHER) { // Ignore BLOB/Guid field
                    fldorg = RsOld[keyname];
                    fldnew = RsNew[keyname];
                    // Dates are compared after formatting both sides with code 8, so two values
                    // that format alike count as equal; other types use ew_CompareValue. Each
                    // changed column writes its own entry, and all entries of one save share the
                    // same timestamp, action "U" and key.
                    if (fld.FldDataType == EW_DATATYPE_DATE) { // DateTime field
                        bCompare = !ew_SameStr(ew_FormatDateTime(fldorg, 8), ew_FormatDateTime(fldnew, 8));
                    } else {
                        bCompare = !ew_CompareValue(fldorg, fldnew);
                    }
                    if (bCompare)
                    {
                        keyvalue = sKey;
                        ew_WriteAuditTrail(
                            logtable,
                            curDateTime, // Date/Time
                            scriptName, // Script name
                            userid, // User ID
                            action, // Action
                            table, // Table name
                            keyname, // Field name
                            keyvalue, // Key value
                            fldorg, // Old value
                            fldnew  // New value
                        ); 
                    }
                }
            }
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

        // Form_CustomValidate event
        public bool Form_CustomValidate(ref string CustomError)
        {
            // Accepts every form and leaves CustomError unchanged.
            return true;
        }
    }
}
