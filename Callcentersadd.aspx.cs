/*
 * Serves the add form for the Callcenters table. On load, the ASP.NET page builds a
 * cCallcenters_add object and calls Page_Init, which runs the login and permission gate. Page_Main
 * then picks an action: a blank form, a copy of an existing row, or an insert of the posted
 * values. RenderRow then fills the view or edit values that the markup reads. An insert checks
 * code and name for duplicates and writes the row. It then creates or links an admin account for
 * the new call center, attaches it to the products chosen on the form, and writes one audit entry
 * per field. Messages cross requests through a session key that ShowMessage prints and clears.
 * Page_Terminate disposes the connection and table objects, redirects where a URL is given, and
 * runs again at unload through Dispose.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Common;
using System.Data.Odbc;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.SessionState;

/// <summary>
/// The ASP.NET page itself holds only the cCallcenters_add worker. IRequiresSessionState gives it
/// read and write access to session state, which the Message property and the user profile loading
/// in Page_Init depend on.
/// </summary>
public class Callcentersadd : XTR7_CallcentermaskeCY, IRequiresSessionState
{
    /// <summary>
    /// Created anew on each request in Page_Load. If construction throws, the field stays null,
    /// which is why Page_Unload tests it before disposing.
    /// </summary>
    public Callcentersadd.cCallcenters_add Callcenters_add;

    /// <summary>
    /// The order matters. Page_Init runs the login and permission checks, which may redirect,
    /// before any output setting. Buffering and no-cache are set before Page_Main, so that
    /// Page_Terminate can still clear the response and redirect after a successful add, and the
    /// browser is told not to cache the form.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Callcenters_add = new Callcentersadd.cCallcenters_add(this);
        Callcenters_add.Page_Init();
        Response.Buffer = true;
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        Callcenters_add.Page_Main();
    }

    /// <summary>
    /// Dispose runs Page_Terminate with an empty URL, so the connection and table objects are
    /// released at the end of every request that built the worker, with no redirect.
    /// </summary>
    protected void Page_Unload(object sender, EventArgs e)
    {
        if (Callcenters_add != null)
        {
            Callcenters_add.Dispose();
        }
    }

    // Page class for table Callcenters
    public class cCallcenters_add : XTR7_CallcentermaskeCY.XTR7Page, IDisposable
    {
        private ArrayList RsWrk;
        /// <summary>
        /// drWrk, sSqlWrk, sWhereWrk and sFilterWrk are scratch state shared by every lookup query
        /// in RenderRow. Each block overwrites them, so their values carry from one field block
        /// into the next.
        /// </summary>
        private DbDataReader drWrk;
        private string sSqlWrk;
        private string sWhereWrk;
        private string sFilterWrk;
        private string[] arwrk;
        private ArrayList alwrk;
        private OrderedDictionary odwrk;
        private string[] armultiwrk;
        /// <summary>
        /// Option rows for the product picker, filled only when an add row renders, from the
        /// active-products query. The user's selection comes back as the comma list
        /// x_CallcentersProduct, which AddRow reads directly from the form.
        /// </summary>
        public ArrayList CallcentersProductEditValue;
        public string sDbMasterFilter;
        public string sDbDetailFilter;
        public int x_ewPriv;

        /// <summary>
        /// Accumulates debug text. Each set after the first appends behind a &lt;br /&gt;
        /// separator, and the getter wraps non-empty text in a paragraph. Setting "a" then "b"
        /// stores "a&lt;br /&gt;b", which reads back as "&lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;". With
        /// nothing set, the getter returns the empty string unchanged.
        /// </summary>
        public string DebugMsg
        {
            get
            {
                if (m_DebugMsg == "")
                {
                    return m_DebugMsg;
                }
                else
                {
                    return "<p>" + m_DebugMsg + "</p>";
                }
            }
            set
            {
                if (m_DebugMsg == "")
                {
                    m_DebugMsg = value;
                }
                else
                {
                    m_DebugMsg += "<br />" + value;
                }
            }
        }

        // Message
        public string Message
        {
            get
            {
                // Backed by a session entry, so a message set just before a redirect, such as the
                // success text after an add, is still there on the next page that calls
                // ShowMessage.
                return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
            }
            set
            {
                // Appends rather than replaces, and skips only an exact repeat of the whole stored
                // text. Setting "A" then "B" gives "A<br>B", and setting "A" right after "A"
                // leaves it as is. But setting "B" after "A<br>B" appends again, because the
                // comparison is against the combined string, not each part.
                if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"]))
                {
                    if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) // Append
                    {
                        ew_Session["CallcentermaskeCY_Message"] = string.Concat(ew_Session["CallcentermaskeCY_Message"], "<br>", value);
                    }
                }
                else
                {
                    ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }

        // Show message
        public void ShowMessage()
        {
            // Reads the pending session message and lets the Message_Showing hook rewrite it. It
            // writes the message inside an ewMessage span only when the result is non-empty, then
            // blanks the session entry, so each message is printed once.
            string sMessage = Message;

            Message_Showing(ref sMessage); // Forward to derived class for changing message
            if (sMessage != "")
            {
                ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
            }
            ew_Session["CallcentermaskeCY_Message"] = "";
        }

        // Page Url
        public string PageUrl
        {
            get
            {
                // Produces the current page followed by "?" and, when URL tokens are on,
                // "t=<TableVar>&". The result always ends in "?" or "&", so callers can append
                // further parameters directly, as in PageUrl + "a=x".
                string sUrl = ew_CurrentPage() + "?";
                if (Callcenters.UseTokenInUrl)
                {
                    sUrl += "t=" + Callcenters.TableVar + "&"; // Add page token
                }
                return sUrl;
            }
        }

        /// <summary>
        /// Without URL tokens, every request counts as belonging to this page. With tokens, the
        /// posted form field "t" is checked first, and a non-empty query-string "t" then overrides
        /// that result. If neither is present, or the deciding one does not equal TableVar, the
        /// answer is false.
        /// </summary>
        public bool IsPageRequest() // Check if Page Request
        {
            if (Callcenters.UseTokenInUrl)
            {
                bool bPageRequest = false;
                if (ObjForm != null)
                {
                    bPageRequest = (Callcenters.TableVar == ObjForm.GetValue("t"));
                }
                if (ew_Get("t") != "")
                {
                    bPageRequest = (Callcenters.TableVar == ew_Get("t"));
                }
                return bPageRequest;
            }
            else
            {
                return true;
            }
        }

        // Page Object Name
        public Callcentersadd AspNetPage
        {
            get
            {
                // Casts the parent stored by the constructor back to the concrete page type.
                // Page_Load passes the Callcentersadd page itself, so the cast holds for objects
                // built there.
                return (Callcentersadd)m_ParentPage;
            }
        }

        /// <summary>
        /// The table object is stored on the parent page, not on this worker. The getter and setter
        /// both go through ParentPage, so the page and this object always work on the same
        /// instance.
        /// </summary>
        public XTR7_CallcentermaskeCY.cCallcenters Callcenters
        {
            get
            {
                return ParentPage.Callcenters;
            }
            set
            {
                ParentPage.Callcenters = value;
            }
        }

        /// <summary>
        /// Stored on the parent page in the same way as Callcenters. Here it is used for the user
        /// ID filter that RenderRow applies to the admin option list.
        /// </summary>
        public XTR7_CallcentermaskeCY.cAdmins Admins
        {
            get
            {
                return ParentPage.Admins;
            }
            set
            {
                ParentPage.Admins = value;
            }
        }

        public string AddUrl = ""; // Add URL
        public string EditUrl = ""; // Edit URL
        public string CopyUrl = ""; // Copy URL
        public string DeleteUrl = ""; // Delete URL
        public string ViewUrl = ""; // View URL
        public string ListUrl = ""; // List URL
        public string ExportPrintUrl = ""; // Export to printer URL
        public string ExportHtmlUrl = ""; // Export to HTML URL
        public string ExportExcelUrl = ""; // Export to Excel URL
        public string ExportWordUrl = ""; // Export to Word URL
        public string ExportXmlUrl = ""; // Export to XML URL
        public string ExportCsvUrl = ""; // Export to CSV URL
        public string InlineAddUrl = ""; // Inline add URL
        public string InlineCopyUrl = ""; // Inline copy URL
        public string InlineEditUrl = ""; // Inline edit URL
        public string GridAddUrl = ""; // Grid Add URL
        public string GridEditUrl = ""; // Grid Edit URL
        public string MultiDeleteUrl = ""; // Multi delete URL
        public string MultiUpdateUrl = ""; // Multi update URL
        /// <summary>
        /// Raw storage behind DebugMsg. It starts as the empty string because both accessors
        /// compare against "" to choose between storing a first value and appending.
        /// </summary>
        protected string m_DebugMsg = "";

        // Class constructor
        public cCallcenters_add(XTR7_CallcentermaskeCY APage)
        {
            // Sets the identity fields (parent page, page ID "add", object and type names) and
            // then only builds objects: the language phrases, the Callcenters and Admins table
            // objects (stored on the parent page through the properties) and a new connection. No
            // security or request handling happens until Page_Init.
            m_ParentPage = APage;
            m_Page = this;
            m_PageID = "add";
            m_PageObjName = "Callcenters_add";
            m_PageObjTypeName = "cCallcenters_add";

            // Language object
            Language = new XTR7_CallcentermaskeCY.cLanguage(this);

            // Table Name
            m_TableName = "Callcenters";

            // Table Object
            Callcenters = new XTR7_CallcentermaskeCY.cCallcenters(this);
            Admins = new XTR7_CallcentermaskeCY.cAdmins(this);

            // Open connection
            Conn = new XTR7_CallcentermaskeCY.cConnection();
        }

        // Initialize page object
        public void Page_Init()
        {
            // User table object (Status)
            UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
            // Restores the user profile from its session string before any security object exists,
            // so the profile validation further down has data to check.
            UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

            // User status level object
            Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);

            // Security
            if (Security.IsPasswordExpired())
            {
                // Each failed check ends in Page_Terminate with a URL, and
                // Response.Redirect(string) ends the request, so a later check runs only when the
                // earlier ones passed. That holds unless Page_Redirecting blanks the URL. The
                // order is: expired password first, then an automatic login attempt, then a hard
                // login requirement.
                Page_Terminate("changepwd.aspx");
            }
            if (!Security.IsLoggedIn())
            {
                Security.AutoLogin();
            }
            if (!Security.IsLoggedIn())
            {
                Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }

            // Security
            Security.TablePermission_Loading();
            // Permissions for this page's table are loaded between the Loading and Loaded hooks.
            // The CanAdd test on the next line depends on this call having run.
            Security.LoadCurrentUserLevel(TableName);
            Security.TablePermission_Loaded();
            // Adding needs the table's add permission plus either a parent user ID of "1" or a
            // user level of "-1". For example, a level-1 user with add permission whose parent
            // user ID is 5 fails the second part, has the URL saved and is sent to the list page.
            if (!(Security.CanAdd && (ew_SameStr(CurrentParentUserID(), "1") || ew_SameStr(CurrentUserLevel(), "-1"))))
            {
                Security.SaveLastUrl();
                Page_Terminate("Callcenterslist.aspx");
            }
            Security.UserID_Loading();
            // User IDs load only for a logged-in session. A logged-in user whose current user ID
            // still comes back empty gets the NoPermission message and is returned to the list
            // page. LoadDefaultValues relies on that ID for the admin default.
            if (Security.IsLoggedIn())
            {
                Security.LoadUserID();
            }
            Security.UserID_Loaded();
            if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID))
            {
                Message = Language.Phrase("NoPermission");
                Page_Terminate("Callcenterslist.aspx");
            }

            // Validate user profile
            if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID))
            {
                if (!Security.IsSysAdmin())
                {
                    UserProfile.SaveProfileToDatabase(CurrentUserName());
                }
            }
            else
            {
                HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
            }

            // Create form object
            ObjForm = new XTR7_CallcentermaskeCY.cFormObj();
            // The form object must exist before Page_Main, which reads a_add and the x_ and o_
            // fields from it. The parent's Page_Loading hook and the local Page_Load hook run
            // last, after all checks have passed.
            ParentPage.Page_Loading(); // Page Loading event
            Page_Load(); // Page load
        }

        // Page class dispose code
        public void Dispose()
        {
            // The IDisposable entry point used by the page's Page_Unload. It terminates with an
            // empty URL, so it only cleans up and never redirects.
            Page_Terminate(""); // Clean up
        }

        // Terminate page
        public void Page_Terminate(string url)
        {
            // Runs the unload hooks first, then disposes the connection and the table objects, and
            // only then redirects. Anything that needs the database must happen before this call,
            // so every caller in Page_Main invokes it as its last step on that path.
            Page_Unload();
            ParentPage.Page_Unloaded();

            // Close connection
            Conn.Dispose();

            Security = null;
            Callcenters.Dispose();
            Admins.Dispose();

            // Clean up objects
            ObjForm = null;

            // Go to URL if specified
            string sRedirectUrl = url;
            // Page_Redirecting may change or blank the target. An empty result means no redirect,
            // and control returns to the caller, which continues with its own code.
            Page_Redirecting(ref sRedirectUrl);
            if (sRedirectUrl != "")
            {
                // Because Response.Buffer is on, clearing first drops anything already buffered,
                // so the redirect response carries no partial page.
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.Redirect(sRedirectUrl);
            }
        }

        // Load records based on key
        public void Page_Main()
        {
            // A CallcentersID in the query string selects copy mode. The value is stored on the
            // key field, so the key filter that LoadRow builds finds the source row. Without it,
            // bCopy turns false.
            bool bCopy = true;

            // Process form if post back
            if (ew_Get("CallcentersID") != "")
            {
                Callcenters.CallcentersID.QueryStringValue = ew_Get("CallcentersID");
            }
            else
            {
                bCopy = false;
            }
            // A posted a_add decides the action, and its value is taken from the form as sent, so
            // a posted "A" leads to an insert. If validation fails, the action falls back to "I"
            // and the form error becomes the message. With no post, a key gives copy ("C") and no
            // key gives a blank form with defaults.
            if (ObjForm.GetValue("a_add") != "") // Check add action
            {
                Callcenters.CurrentAction = ObjForm.GetValue("a_add"); // Get form action
                LoadFormValues(); // Get form values
                if (!ValidateForm())
                {
                    Callcenters.CurrentAction = "I"; // Form error, reset action
                    Message = ParentPage.gsFormError;
                }
            }
            else if (bCopy)
            {
                Callcenters.CurrentAction = "C"; // Copy record
            }
            else
            {
                Callcenters.CurrentAction = "I"; // Display blank record
                LoadDefaultValues(); // Load default values
            }

            // Perform action based on action code
            switch (Callcenters.CurrentAction)
            {
                case "I": // Blank record, no action required
                    break;
                case "C": // Copy an existing record
                    // Copy loads the source row into the field values, so the add form opens
                    // pre-filled. A missing row returns to the list with the NoRecord message, and
                    // so does a failed query, which LoadRow also reports as false.
                    if (!LoadRow()) // Load record based on key
                    {
                        Message = Language.Phrase("NoRecord"); // No record found
                        Page_Terminate("Callcenterslist.aspx"); // Clean up and return
                    }
                    break;
                case "A": // Add new record
                    Callcenters.SendEmail = true; // Send email on add success
                    // On success, the message joins the success phrase and the current
                    // CallcentersAdmin value with <br>, and Page_Terminate redirects to the
                    // table's return URL. On failure, the posted values are copied back, so
                    // RenderRow shows what the user typed next to the message AddRow set.
                    if (AddRow()) // Add successful
                    {
                        Message = string.Concat(Language.Phrase("CallcenterAddSuccess"), "<br>", Callcenters.CallcentersAdmin.CurrentValue);
                        string sReturnUrl = Callcenters.ReturnUrl;
                        Page_Terminate(sReturnUrl); // Return to caller
                    }
                    else
                    {
                        RestoreFormValues(); // Restore form values
                    }
                    break;
            }

            // Render row
            Callcenters.RowType = EW_ROWTYPE_ADD; // Render add type
            // RowType was set to the add type just above, so RenderRow takes its add branch here
            // and builds the option lists, whichever action ran before.
            RenderRow();
        }

        // Get upload files
        public void GetUploadFiles()
        {
        }

        // Load default values
        public void LoadDefaultValues()
        {
            // Defaults for a blank form: active on, parent 1 and the current date.
            // CallcentersAdmin is assigned twice, and the later assignment wins, so the default
            // admin is the logged-in user's ID, not 1.
            Callcenters.CallcentersActive.CurrentValue = 1;
            Callcenters.CallcentersParentID.CurrentValue = 1;
            Callcenters.CallcentersAdmin.CurrentValue = 1;
            Callcenters.CallcentersDate.CurrentValue = ew_CurrentDate();
            Callcenters.CallcentersAdmin.CurrentValue = Security.CurrentUserID;
        }

        // Load form values
        public void LoadFormValues()
        {
            // Load from form
            Callcenters.CallcentersActive.FormValue = ObjForm.GetValue("x_CallcentersActive");
            // Each field reads two posted inputs: x_<name> holds the edited value and o_<name> the
            // value the form was rendered with. CallcentersID has no o_ input and is read only as
            // a form value.
            Callcenters.CallcentersActive.OldValue = ObjForm.GetValue("o_CallcentersActive");
            Callcenters.CallcentersParentID.FormValue = ObjForm.GetValue("x_CallcentersParentID");
            Callcenters.CallcentersParentID.OldValue = ObjForm.GetValue("o_CallcentersParentID");
            Callcenters.CallcentersCode.FormValue = ObjForm.GetValue("x_CallcentersCode");
            Callcenters.CallcentersCode.OldValue = ObjForm.GetValue("o_CallcentersCode");
            Callcenters.CallcentersName.FormValue = ObjForm.GetValue("x_CallcentersName");
            Callcenters.CallcentersName.OldValue = ObjForm.GetValue("o_CallcentersName");
            Callcenters.CallcentersDate.FormValue = ObjForm.GetValue("x_CallcentersDate");
            Callcenters.CallcentersDate.OldValue = ObjForm.GetValue("o_CallcentersDate");
            Callcenters.CallcentersPerson.FormValue = ObjForm.GetValue("x_CallcentersPerson");
            Callcenters.CallcentersPerson.OldValue = ObjForm.GetValue("o_CallcentersPerson");
            Callcenters.CallcentersPhone.FormValue = ObjForm.GetValue("x_CallcentersPhone");
            Callcenters.CallcentersPhone.OldValue = ObjForm.GetValue("o_CallcentersPhone");
            Callcenters.CallcentersEmail.FormValue = ObjForm.GetValue("x_CallcentersEmail");
            Callcenters.CallcentersEmail.OldValue = ObjForm.GetValue("o_CallcentersEmail");
            Callcenters.CallcentersAddress.FormValue = ObjForm.GetValue("x_CallcentersAddress");
            Callcenters.CallcentersAddress.OldValue = ObjForm.GetValue("o_CallcentersAddress");
            Callcenters.CallcentersBank.FormValue = ObjForm.GetValue("x_CallcentersBank");
            Callcenters.CallcentersBank.OldValue = ObjForm.GetValue("o_CallcentersBank");
            Callcenters.CallcentersBankCode.FormValue = ObjForm.GetValue("x_CallcentersBankCode");
            Callcenters.CallcentersBankCode.OldValue = ObjForm.GetValue("o_CallcentersBankCode");
            Callcenters.CallcentersAccount.FormValue = ObjForm.GetValue("x_CallcentersAccount");
            Callcenters.CallcentersAccount.OldValue = ObjForm.GetValue("o_CallcentersAccount");
            Callcenters.CallcentersAdmin.FormValue = ObjForm.GetValue("x_CallcentersAdmin");
            Callcenters.CallcentersAdmin.OldValue = ObjForm.GetValue("o_CallcentersAdmin");
            Callcenters.CallcentersID.FormValue = ObjForm.GetValue("x_CallcentersID");
        }

        // Restore form values
        public void RestoreFormValues()
        {
            // Copies each posted value into the current value, which the add branch of RenderRow
            // reads, so a failed insert redisplays the user's entries instead of the defaults. The
            // product selection is not part of this copy.
            Callcenters.CallcentersActive.CurrentValue = Callcenters.CallcentersActive.FormValue;
            Callcenters.CallcentersParentID.CurrentValue = Callcenters.CallcentersParentID.FormValue;
            Callcenters.CallcentersCode.CurrentValue = Callcenters.CallcentersCode.FormValue;
            Callcenters.CallcentersName.CurrentValue = Callcenters.CallcentersName.FormValue;
            Callcenters.CallcentersDate.CurrentValue = Callcenters.CallcentersDate.FormValue;
            Callcenters.CallcentersPerson.CurrentValue = Callcenters.CallcentersPerson.FormValue;
            Callcenters.CallcentersPhone.CurrentValue = Callcenters.CallcentersPhone.FormValue;
            Callcenters.CallcentersEmail.CurrentValue = Callcenters.CallcentersEmail.FormValue;
            Callcenters.CallcentersAddress.CurrentValue = Callcenters.CallcentersAddress.FormValue;
            Callcenters.CallcentersBank.CurrentValue = Callcenters.CallcentersBank.FormValue;
            Callcenters.CallcentersBankCode.CurrentValue = Callcenters.CallcentersBankCode.FormValue;
            Callcenters.CallcentersAccount.CurrentValue = Callcenters.CallcentersAccount.FormValue;
            Callcenters.CallcentersAdmin.CurrentValue = Callcenters.CallcentersAdmin.FormValue;
            Callcenters.CallcentersID.CurrentValue = Callcenters.CallcentersID.FormValue;
        }

        // Load row based on key values
        public bool LoadRow()
        {
            OdbcDataReader rs = null;
            // The SQL comes from the key filter built on the CallcentersID value that Page_Main
            // stored. Row_Selecting may rewrite the filter before it becomes the table's
            // CurrentFilter and the SQL is built from it.
            string sFilter = Callcenters.KeyFilter;

            // Call Row Selecting event
            Callcenters.Row_Selecting(ref sFilter);

            // Load SQL based on filter
            Callcenters.CurrentFilter = sFilter;
            string sSql = Callcenters.SQL;
            // Any exception, such as a key value the query cannot use, becomes false, which
            // Page_Main treats the same as a missing row. The finally block closes the temporary
            // reader on every exit, including the early return when no row is found.
            try
            {
                rs = Conn.GetTempDataReader(sSql);
                if (rs.Read())
                {
                    LoadRowValues(ref rs); // Load row values
                }
                else
                {
                    return false;
                }
                // Row_Selected receives the reader while it is still open and positioned on the
                // loaded row. The finally block closes it afterwards.
                Callcenters.Row_Selected(rs); // Call Row Selected event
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
        public void LoadRowValues(ref OdbcDataReader rsRow)
        {
            Callcenters.CallcentersID.DbValue = rsRow["CallcentersID"];
            // The active flag is normalised to "1" or "0", so it matches the option keys built in
            // the add branch and the "1" test in the view branch. The other columns are stored as
            // read.
            Callcenters.CallcentersActive.DbValue = ew_ConvertToBool(rsRow["CallcentersActive"]) ? "1" : "0";
            Callcenters.CallcentersParentID.DbValue = rsRow["CallcentersParentID"];
            Callcenters.CallcentersCode.DbValue = rsRow["CallcentersCode"];
            Callcenters.CallcentersName.DbValue = rsRow["CallcentersName"];
            Callcenters.CallcentersDate.DbValue = rsRow["CallcentersDate"];
            Callcenters.CallcentersPerson.DbValue = rsRow["CallcentersPerson"];
            Callcenters.CallcentersPhone.DbValue = rsRow["CallcentersPhone"];
            Callcenters.CallcentersEmail.DbValue = rsRow["CallcentersEmail"];
            Callcenters.CallcentersAddress.DbValue = rsRow["CallcentersAddress"];
            Callcenters.CallcentersBank.DbValue = rsRow["CallcentersBank"];
            Callcenters.CallcentersBankCode.DbValue = rsRow["CallcentersBankCode"];
            Callcenters.CallcentersAccount.DbValue = rsRow["CallcentersAccount"];
            Callcenters.CallcentersAdmin.DbValue = rsRow["CallcentersAdmin"];
        }

        // Render row values based on field settings
        public void RenderRow()
        {
            // First clears the style and attribute state of every field, so nothing from an
            // earlier render of the same table object carries over. Then exactly one branch fills
            // either view values or edit values, chosen by RowType.
            Callcenters.Row_Rendering();

            // Common render codes for all row types
            // CallcentersActive
            Callcenters.CallcentersActive.CellCssStyle = "";
            Callcenters.CallcentersActive.CellCssClass = "";
            Callcenters.CallcentersActive.CellAttrs.Clear(); Callcenters.CallcentersActive.ViewAttrs.Clear(); Callcenters.CallcentersActive.EditAttrs.Clear();

            // CallcentersParentID
            Callcenters.CallcentersParentID.CellCssStyle = "";
            Callcenters.CallcentersParentID.CellCssClass = "";
            Callcenters.CallcentersParentID.CellAttrs.Clear(); Callcenters.CallcentersParentID.ViewAttrs.Clear(); Callcenters.CallcentersParentID.EditAttrs.Clear();

            // CallcentersCode
            Callcenters.CallcentersCode.CellCssStyle = "";
            Callcenters.CallcentersCode.CellCssClass = "";
            Callcenters.CallcentersCode.CellAttrs.Clear(); Callcenters.CallcentersCode.ViewAttrs.Clear(); Callcenters.CallcentersCode.EditAttrs.Clear();

            // CallcentersName
            Callcenters.CallcentersName.CellCssStyle = "";
            Callcenters.CallcentersName.CellCssClass = "";
            Callcenters.CallcentersName.CellAttrs.Clear(); Callcenters.CallcentersName.ViewAttrs.Clear(); Callcenters.CallcentersName.EditAttrs.Clear();

            // CallcentersDate
            Callcenters.CallcentersDate.CellCssStyle = "";
            Callcenters.CallcentersDate.CellCssClass = "";
            Callcenters.CallcentersDate.CellAttrs.Clear(); Callcenters.CallcentersDate.ViewAttrs.Clear(); Callcenters.CallcentersDate.EditAttrs.Clear();

            // CallcentersPerson
            Callcenters.CallcentersPerson.CellCssStyle = "";
            Callcenters.CallcentersPerson.CellCssClass = "";
            Callcenters.CallcentersPerson.CellAttrs.Clear(); Callcenters.CallcentersPerson.ViewAttrs.Clear(); Callcenters.CallcentersPerson.EditAttrs.Clear();

            // CallcentersPhone
            Callcenters.CallcentersPhone.CellCssStyle = "";
            Callcenters.CallcentersPhone.CellCssClass = "";
            Callcenters.CallcentersPhone.CellAttrs.Clear(); Callcenters.CallcentersPhone.ViewAttrs.Clear(); Callcenters.CallcentersPhone.EditAttrs.Clear();

            // CallcentersEmail
            Callcenters.CallcentersEmail.CellCssStyle = "";
            Callcenters.CallcentersEmail.CellCssClass = "";
            Callcenters.CallcentersEmail.CellAttrs.Clear(); Callcenters.CallcentersEmail.ViewAttrs.Clear(); Callcenters.CallcentersEmail.EditAttrs.Clear();

            // CallcentersAddress
            Callcenters.CallcentersAddress.CellCssStyle = "";
            Callcenters.CallcentersAddress.CellCssClass = "";
            Callcenters.CallcentersAddress.CellAttrs.Clear(); Callcenters.CallcentersAddress.ViewAttrs.Clear(); Callcenters.CallcentersAddress.EditAttrs.Clear();

            // CallcentersBank
            Callcenters.CallcentersBank.CellCssStyle = "";
            Callcenters.CallcentersBank.CellCssClass = "";
            Callcenters.CallcentersBank.CellAttrs.Clear(); Callcenters.CallcentersBank.ViewAttrs.Clear(); Callcenters.CallcentersBank.EditAttrs.Clear();

            // CallcentersBankCode
            Callcenters.CallcentersBankCode.CellCssStyle = "";
            Callcenters.CallcentersBankCode.CellCssClass = "";
            Callcenters.CallcentersBankCode.CellAttrs.Clear(); Callcenters.CallcentersBankCode.ViewAttrs.Clear(); Callcenters.CallcentersBankCode.EditAttrs.Clear();

            // CallcentersAccount
            Callcenters.CallcentersAccount.CellCssStyle = "";
            Callcenters.CallcentersAccount.CellCssClass = "";
            Callcenters.CallcentersAccount.CellAttrs.Clear(); Callcenters.CallcentersAccount.ViewAttrs.Clear(); Callcenters.CallcentersAccount.EditAttrs.Clear();

            // CallcentersAdmin
            Callcenters.CallcentersAdmin.CellCssStyle = "";
            Callcenters.CallcentersAdmin.CellCssClass = "";
            Callcenters.CallcentersAdmin.CellAttrs.Clear(); Callcenters.CallcentersAdmin.ViewAttrs.Clear(); Callcenters.CallcentersAdmin.EditAttrs.Clear();
            if (Callcenters.RowType == EW_ROWTYPE_VIEW) // View row
            {
                // CallcentersActive
                if (Convert.ToString(Callcenters.CallcentersActive.CurrentValue) == "1")
                {
                    Callcenters.CallcentersActive.ViewValue = "+";
                }
                else
                {
                    Callcenters.CallcentersActive.ViewValue = "-";
                }
                Callcenters.CallcentersActive.CssStyle = "font-weight:bold;text-align:center;";
                Callcenters.CallcentersActive.CssClass = "";
                Callcenters.CallcentersActive.ViewCustomAttributes = "";

                // CallcentersParentID
                if (ew_NotEmpty(Callcenters.CallcentersParentID.CurrentValue))
                {
                    // The parent ID is turned into that call center's name, searched only among
                    // rows that meet the same restriction as the add list. For parent 5 the query
                    // reads SELECT [CallcentersName] FROM [dbo].[Callcenters] WHERE
                    // ([CallcentersParentID] < 2 OR [CallcentersID] = 1) AND ([CallcentersID] = 5)
                    // ORDER BY [CallcentersName] Asc. If no row matches, the raw ID is shown
                    // instead.
                    sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(Callcenters.CallcentersParentID.CurrentValue);
                    sSqlWrk = "SELECT [CallcentersName] FROM [dbo].[Callcenters]";
                    sWhereWrk = "";
                    if (sWhereWrk != "")
                    {
                        sWhereWrk += " AND ";
                    }
                    sWhereWrk += "([CallcentersParentID] < 2 OR [CallcentersID] = 1)";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "")
                        {
                            sWhereWrk += " AND ";
                        }
                        sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                    {
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    }
                    sSqlWrk += " ORDER BY [CallcentersName] Asc";
                    // Only the first row is read, and the temporary reader is closed right after,
                    // before the admin lookup further down opens its own on the same connection.
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        Callcenters.CallcentersParentID.ViewValue = drWrk["CallcentersName"];
                    }
                    else
                    {
                        Callcenters.CallcentersParentID.ViewValue = Callcenters.CallcentersParentID.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    // DBNull turns into the empty string in the Convert.ToString call of the
                    // ToUpper step below, so an empty parent displays as blank.
                    Callcenters.CallcentersParentID.ViewValue = DBNull.Value;
                }
                Callcenters.CallcentersParentID.ViewValue = Convert.ToString(Callcenters.CallcentersParentID.ViewValue).ToUpper();
                Callcenters.CallcentersParentID.CssStyle = "";
                Callcenters.CallcentersParentID.CssClass = "";
                Callcenters.CallcentersParentID.ViewCustomAttributes = "";

                // CallcentersCode
                Callcenters.CallcentersCode.ViewValue = Callcenters.CallcentersCode.CurrentValue;
                // Text fields are shown upper-cased (code, name, person, bank) or trimmed (phone,
                // address, bank code, account), and email is lower-cased. These changes touch only
                // the view value; the current value is left as loaded.
                Callcenters.CallcentersCode.ViewValue = Convert.ToString(Callcenters.CallcentersCode.ViewValue).ToUpper();
                Callcenters.CallcentersCode.CssStyle = "";
                Callcenters.CallcentersCode.CssClass = "";
                Callcenters.CallcentersCode.ViewCustomAttributes = "";

                // CallcentersName
                Callcenters.CallcentersName.ViewValue = Callcenters.CallcentersName.CurrentValue;
                Callcenters.CallcentersName.ViewValue = Convert.ToString(Callcenters.CallcentersName.ViewValue).ToUpper();
                Callcenters.CallcentersName.CssStyle = "";
                Callcenters.CallcentersName.CssClass = "";
                Callcenters.CallcentersName.ViewCustomAttributes = "";

                // CallcentersDate
                Callcenters.CallcentersDate.ViewValue = Callcenters.CallcentersDate.CurrentValue;
                // Formatted by ew_FormatDateTime with format code 7. The add branch uses the same
                // code for the edit value, so both show the date the same way.
                Callcenters.CallcentersDate.ViewValue = ew_FormatDateTime(Callcenters.CallcentersDate.ViewValue, 7);
                Callcenters.CallcentersDate.CssStyle = "";
                Callcenters.CallcentersDate.CssClass = "";
                Callcenters.CallcentersDate.ViewCustomAttributes = "";

                // CallcentersPerson
                Callcenters.CallcentersPerson.ViewValue = Callcenters.CallcentersPerson.CurrentValue;
                Callcenters.CallcentersPerson.ViewValue = Convert.ToString(Callcenters.CallcentersPerson.ViewValue).ToUpper();
                Callcenters.CallcentersPerson.CssStyle = "";
                Callcenters.CallcentersPerson.CssClass = "";
                Callcenters.CallcentersPerson.ViewCustomAttributes = "";

                // CallcentersPhone
                Callcenters.CallcentersPhone.ViewValue = Callcenters.CallcentersPhone.CurrentValue;
                Callcenters.CallcentersPhone.ViewValue = Convert.ToString(Callcenters.CallcentersPhone.ViewValue).Trim();
                Callcenters.CallcentersPhone.CssStyle = "";
                Callcenters.CallcentersPhone.CssClass = "";
                Callcenters.CallcentersPhone.ViewCustomAttributes = "";

                // CallcentersEmail
                Callcenters.CallcentersEmail.ViewValue = Callcenters.CallcentersEmail.CurrentValue;
                Callcenters.CallcentersEmail.ViewValue = Convert.ToString(Callcenters.CallcentersEmail.ViewValue).ToLower();
                Callcenters.CallcentersEmail.CssStyle = "";
                Callcenters.CallcentersEmail.CssClass = "";
                Callcenters.CallcentersEmail.ViewCustomAttributes = "";

                // CallcentersAddress
                Callcenters.CallcentersAddress.ViewValue = Callcenters.CallcentersAddress.CurrentValue;
                Callcenters.CallcentersAddress.ViewValue = Convert.ToString(Callcenters.CallcentersAddress.ViewValue).Trim();
                Callcenters.CallcentersAddress.CssStyle = "";
                Callcenters.CallcentersAddress.CssClass = "";
                Callcenters.CallcentersAddress.ViewCustomAttributes = "";

                // CallcentersBank
                Callcenters.CallcentersBank.ViewValue = Callcenters.CallcentersBank.CurrentValue;
                Callcenters.CallcentersBank.ViewValue = Convert.ToString(Callcenters.CallcentersBank.ViewValue).ToUpper();
                Callcenters.CallcentersBank.CssStyle = "";
                Callcenters.CallcentersBank.CssClass = "";
                Callcenters.CallcentersBank.ViewCustomAttributes = "";

                // CallcentersBankCode
                Callcenters.CallcentersBankCode.ViewValue = Callcenters.CallcentersBankCode.CurrentValue;
                Callcenters.CallcentersBankCode.ViewValue = Convert.ToString(Callcenters.CallcentersBankCode.ViewValue).Trim();
                Callcenters.CallcentersBankCode.CssStyle = "";
                Callcenters.CallcentersBankCode.CssClass = "";
                Callcenters.CallcentersBankCode.ViewCustomAttributes = "";

                // CallcentersAccount
                Callcenters.CallcentersAccount.ViewValue = Callcenters.CallcentersAccount.CurrentValue;
                Callcenters.CallcentersAccount.ViewValue = Convert.ToString(Callcenters.CallcentersAccount.ViewValue).Trim();
                Callcenters.CallcentersAccount.CssStyle = "";
                Callcenters.CallcentersAccount.CssClass = "";
                Callcenters.CallcentersAccount.ViewCustomAttributes = "";

                // CallcentersAdmin
                if (ew_NotEmpty(Callcenters.CallcentersAdmin.CurrentValue))
                {
                    // The admin name is looked up through a filter that depends on the viewer.
                    // User level "-1" sees any admin below level 2 except ID 0. Everyone else sees
                    // only level-1 admins whose parent is the current user, or who are the current
                    // user. With user 12 and admin 40, the WHERE reads ([AdminsLevel] = 1 AND
                    // ([AdminsParentID] = 12 OR [AdminsID] = 12)) AND ([AdminsID] = 40). With no
                    // match, the raw ID is shown, upper-cased.
                    sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Callcenters.CallcentersAdmin.CurrentValue);
                    sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "")
                    {
                        sWhereWrk += " AND ";
                    }
                    sWhereWrk += ew_SameStr(CurrentUserLevel(), "-1") ? "([AdminsLevel] < 2 AND [AdminsID] <> 0)" : "([AdminsLevel] = 1 AND ([AdminsParentID] = " + CurrentUserID() + " OR [AdminsID] = " + CurrentUserID() + "))";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "")
                        {
                            sWhereWrk += " AND ";
                        }
                        sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                    {
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    }
                    sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read())
                    {
                        Callcenters.CallcentersAdmin.ViewValue = drWrk["AdminsName"];
                    }
                    else
                    {
                        Callcenters.CallcentersAdmin.ViewValue = Callcenters.CallcentersAdmin.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                }
                else
                {
                    Callcenters.CallcentersAdmin.ViewValue = DBNull.Value;
                }
                Callcenters.CallcentersAdmin.ViewValue = Convert.ToString(Callcenters.CallcentersAdmin.ViewValue).ToUpper();
                Callcenters.CallcentersAdmin.CssStyle = "";
                Callcenters.CallcentersAdmin.CssClass = "";
                Callcenters.CallcentersAdmin.ViewCustomAttributes = "";

                // CallcentersActive
                Callcenters.CallcentersActive.HrefValue = "";
                Callcenters.CallcentersActive.TooltipValue = "";

                // CallcentersParentID
                Callcenters.CallcentersParentID.HrefValue = "";
                Callcenters.CallcentersParentID.TooltipValue = "";

                // CallcentersCode
                Callcenters.CallcentersCode.HrefValue = "";
                Callcenters.CallcentersCode.TooltipValue = "";

                // CallcentersName
                if (!Convert.IsDBNull(Callcenters.CallcentersID.CurrentValue))
                {
                    // The name links to the record's ID, taken from the view value when set and
                    // otherwise from the current value. When an export is active, the link is
                    // converted to a full URL. A DBNull ID leaves the link empty.
                    Callcenters.CallcentersName.HrefValue = ew_NotEmpty(Callcenters.CallcentersID.ViewValue) ? Convert.ToString(Callcenters.CallcentersID.ViewValue) : Convert.ToString(Callcenters.CallcentersID.CurrentValue);
                    if (Callcenters.Export != "") Callcenters.CallcentersName.HrefValue = ew_ConvertFullUrl(Convert.ToString(Callcenters.CallcentersName.HrefValue));
                }
                else
                {
                    Callcenters.CallcentersName.HrefValue = "";
                }
                Callcenters.CallcentersName.TooltipValue = "";

                // CallcentersDate
                Callcenters.CallcentersDate.HrefValue = "";
                Callcenters.CallcentersDate.TooltipValue = "";

                // CallcentersPerson
                Callcenters.CallcentersPerson.HrefValue = "";
                Callcenters.CallcentersPerson.TooltipValue = "";

                // CallcentersPhone
                Callcenters.CallcentersPhone.HrefValue = "";
                Callcenters.CallcentersPhone.TooltipValue = "";

                // CallcentersEmail
                Callcenters.CallcentersEmail.HrefValue = "";
                Callcenters.CallcentersEmail.TooltipValue = "";

                // CallcentersAddress
                Callcenters.CallcentersAddress.HrefValue = "";
                Callcenters.CallcentersAddress.TooltipValue = "";

                // CallcentersBank
                Callcenters.CallcentersBank.HrefValue = "";
                Callcenters.CallcentersBank.TooltipValue = "";

                // CallcentersBankCode
                Callcenters.CallcentersBankCode.HrefValue = "";
                Callcenters.CallcentersBankCode.TooltipValue = "";

                // CallcentersAccount
                Callcenters.CallcentersAccount.HrefValue = "";
                Callcenters.CallcentersAccount.TooltipValue = "";

                // CallcentersAdmin
                Callcenters.CallcentersAdmin.HrefValue = "";
                Callcenters.CallcentersAdmin.TooltipValue = "";
            }
            else if (Callcenters.RowType == EW_ROWTYPE_ADD) // Add row
            {
                // CallcentersActive
                Callcenters.CallcentersActive.EditCustomAttributes = "";
                // In the add branch, each option is an OrderedDictionary whose key "0" holds the
                // stored value and key "1" the label. Active is therefore offered as value "1"
                // shown as "+" and value "0" shown as "-".
                alwrk = new ArrayList();

                odwrk = new OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "+");
                alwrk.Add(odwrk);
                odwrk = new OrderedDictionary();
                odwrk.Add("0", "0");
                odwrk.Add("1", "-");
                alwrk.Add(odwrk);
                Callcenters.CallcentersActive.EditValue = alwrk;

                // CallcentersParentID
                Callcenters.CallcentersParentID.EditCustomAttributes = "";
                sFilterWrk = "";
                // The parent choices use the same restriction as the view lookup, and the table's
                // user ID filter is then added onto that WHERE text, before ordering by name.
                sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [dbo].[Callcenters]";
                sWhereWrk = "";
                if (sWhereWrk != "")
                {
                    sWhereWrk += " AND ";
                }
                sWhereWrk += "([CallcentersParentID] < 2 OR [CallcentersID] = 1)";
                if (sFilterWrk != "")
                {
                    if (sWhereWrk != "")
                    {
                        sWhereWrk += " AND ";
                    }
                    sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                }
                sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
                if (sWhereWrk != "")
                {
                    sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                }
                sSqlWrk += " ORDER BY [CallcentersName] Asc";
                alwrk = Conn.GetRows(sSqlWrk);
                // The blank entry is inserted at index 0, so the first choice has an empty value
                // and the PleaseSelect label, ahead of the sorted call centers.
                alwrk.Insert(0, new OrderedDictionary());
                ((OrderedDictionary)alwrk[0]).Add("0", "");
                ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                Callcenters.CallcentersParentID.EditValue = alwrk;

                // CallcentersCode
                Callcenters.CallcentersCode.EditCustomAttributes = "";
                // Text inputs get HTML-encoded current values, because they are written into input
                // markup. The date goes through the date formatter instead.
                Callcenters.CallcentersCode.EditValue = ew_HtmlEncode(Callcenters.CallcentersCode.CurrentValue);

                // CallcentersName
                Callcenters.CallcentersName.EditCustomAttributes = "";
                Callcenters.CallcentersName.EditValue = ew_HtmlEncode(Callcenters.CallcentersName.CurrentValue);

                // CallcentersDate
                Callcenters.CallcentersDate.EditCustomAttributes = "";
                Callcenters.CallcentersDate.EditValue = ew_FormatDateTime(Callcenters.CallcentersDate.CurrentValue, 7);

                // CallcentersPerson
                Callcenters.CallcentersPerson.EditCustomAttributes = "";
                Callcenters.CallcentersPerson.EditValue = ew_HtmlEncode(Callcenters.CallcentersPerson.CurrentValue);

                // CallcentersPhone
                Callcenters.CallcentersPhone.EditCustomAttributes = "";
                Callcenters.CallcentersPhone.EditValue = ew_HtmlEncode(Callcenters.CallcentersPhone.CurrentValue);

                // CallcentersEmail
                Callcenters.CallcentersEmail.EditCustomAttributes = "";
                Callcenters.CallcentersEmail.EditValue = ew_HtmlEncode(Callcenters.CallcentersEmail.CurrentValue);

                // CallcentersAddress
                Callcenters.CallcentersAddress.EditCustomAttributes = "";
                Callcenters.CallcentersAddress.EditValue = ew_HtmlEncode(Callcenters.CallcentersAddress.CurrentValue);

                // CallcentersBank
                Callcenters.CallcentersBank.EditCustomAttributes = "";
                Callcenters.CallcentersBank.EditValue = ew_HtmlEncode(Callcenters.CallcentersBank.CurrentValue);

                // CallcentersBankCode
                Callcenters.CallcentersBankCode.EditCustomAttributes = "";
                Callcenters.CallcentersBankCode.EditValue = ew_HtmlEncode(Callcenters.CallcentersBankCode.CurrentValue);

                // CallcentersAccount
                Callcenters.CallcentersAccount.EditCustomAttributes = "";
                Callcenters.CallcentersAccount.EditValue = ew_HtmlEncode(Callcenters.CallcentersAccount.CurrentValue);

                // CallcentersAdmin
                Callcenters.CallcentersAdmin.EditCustomAttributes = "";
                // There are two admin lists. A logged-in user who is not an admin gets the query
                // rows as they are, with no user ID filter and no blank first entry. In every
                // other case the Admins user ID filter is applied and a PleaseSelect entry is put
                // at the top. Both lists use the same level rule as the view branch.
                if (!Security.IsAdmin() && Security.IsLoggedIn())
                {
                    sFilterWrk = "";
                    sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "")
                    {
                        sWhereWrk += " AND ";
                    }
                    sWhereWrk += ew_SameStr(CurrentUserLevel(), "-1") ? "([AdminsLevel] < 2 AND [AdminsID] <> 0)" : "([AdminsLevel] = 1 AND ([AdminsParentID] = " + CurrentUserID() + " OR [AdminsID] = " + CurrentUserID() + "))";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "")
                        {
                            sWhereWrk += " AND ";
                        }
                        sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                    }
                    if (sWhereWrk != "")
                    {
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    }
                    sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
                    Callcenters.CallcentersAdmin.EditValue = Conn.GetRows(sSqlWrk);
                }
                else
                {
                    sFilterWrk = "";
                    sSqlWrk = "SELECT [AdminsID], [AdminsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "")
                    {
                        sWhereWrk += " AND ";
                    }
                    sWhereWrk += ew_SameStr(CurrentUserLevel(), "-1") ? "([AdminsLevel] < 2 AND [AdminsID] <> 0)" : "([AdminsLevel] = 1 AND ([AdminsParentID] = " + CurrentUserID() + " OR [AdminsID] = " + CurrentUserID() + "))";
                    if (sFilterWrk != "")
                    {
                        if (sWhereWrk != "")
                        {
                            sWhereWrk += " AND ";
                        }
                        sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                    }
                    sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
                    if (sWhereWrk != "")
                    {
                        sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                    }
                    sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
                    alwrk = Conn.GetRows(sSqlWrk);
                    alwrk.Insert(0, new OrderedDictionary());
                    ((OrderedDictionary)alwrk[0]).Add("0", "");
                    ((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
                    Callcenters.CallcentersAdmin.EditValue = alwrk;
                }

                // CallcentersProduct
                sSqlWrk = "SELECT [ProductsID], [ProductsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Products]";
                // Lists all active products, with no user filter. sFilterWrk still holds what the
                // admin block set, which is empty, so the WHERE is just [ProductsActive] = 1. The
                // rows go to CallcentersProductEditValue, not to a field's EditValue.
                sWhereWrk = "[ProductsActive] = 1";
                if (sFilterWrk != "")
                {
                    if (sWhereWrk != "")
                    {
                        sWhereWrk += " AND ";
                    }
                    sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "")
                {
                    sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                }
                sSqlWrk += " ORDER BY [ProductsName] Asc";
                alwrk = Conn.GetRows(sSqlWrk);
                CallcentersProductEditValue = alwrk;
            }
            // Row_Rendered runs for every row type except the aggregate-init type, while
            // Row_Rendering at the top of the method runs for all of them.
            if (Callcenters.RowType != EW_ROWTYPE_AGGREGATEINIT)
            {
                Callcenters.Row_Rendered();
            }
        }

        // Validate form
        public bool ValidateForm()
        {
            // Initialize form error message
            ParentPage.gsFormError = "";

            // Return validate result
            return ParentPage.gsFormError == "";
        }

        // Create random password
        private static string CreateRandomPassword(int passwordLength)
        {
            // The alphabet has 35 characters: the lowercase letters without "l", plus the ten
            // digits. For each position, four fresh bytes from the cryptographic generator are
            // read as an unsigned 32-bit number and reduced modulo 35. A draw of 100 gives index
            // 30, which is "5". A length of 0 returns the empty string.
            string allowedChars = "abcdefghijkmnopqrstuvwxyz0123456789";
            char[] chars = new char[passwordLength];

            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < passwordLength; i++)
                {
                    random.GetBytes(buffer);
                    chars[i] = allowedChars[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)allowedChars.Length)];
                }
            }

            return new string(chars);
        }

        // Add record
        public bool AddRow()
        {
            // Initialize
            bool blnAddRow = false;
            // rsnew collects column-name and value pairs for the new row. The same dictionary goes
            // to Row_Inserting (which may alter it or cancel), to Insert, to Row_Inserted and to
            // the audit trail, so all of them see the same values.
            OrderedDictionary rsnew = new OrderedDictionary();

            // Check if key value entered
            string sFilter = "";
            string DupKeyMessage;
            OdbcDataReader rs = null;
            // Code and name must each be unique. A non-empty value is looked up with an equality
            // filter, and any non-null reader from LoadRs counts as an existing row. The DupKey
            // phrase then gets %f replaced by the column name and %v by the encoded value, so code
            // NH1 yields the phrase with CallcentersCode and NH1 filled in. AddRow returns false
            // before anything is written. Empty values skip the check.
            if (ew_NotEmpty(Callcenters.CallcentersCode.CurrentValue))
            {
                sFilter = "([CallcentersCode] = '" + ew_AdjustSql(Callcenters.CallcentersCode.CurrentValue) + "')";
                rs = Callcenters.LoadRs(sFilter);
                if (rs != null)
                {
                    DupKeyMessage = Language.Phrase("DupKey").Replace("%f", "CallcentersCode");
                    DupKeyMessage = DupKeyMessage.Replace("%v", ew_HtmlEncode(Convert.ToString(Callcenters.CallcentersCode.CurrentValue)));
                    Message = DupKeyMessage;
                    rs.Close();
                    rs.Dispose();
                    return false;
                }
            }
            if (ew_NotEmpty(Callcenters.CallcentersName.CurrentValue))
            {
                sFilter = "([CallcentersName] = '" + ew_AdjustSql(Callcenters.CallcentersName.CurrentValue) + "')";
                rs = Callcenters.LoadRs(sFilter);
                if (rs != null)
                {
                    DupKeyMessage = Language.Phrase("DupKey").Replace("%f", "CallcentersName");
                    DupKeyMessage = DupKeyMessage.Replace("%v", ew_HtmlEncode(Convert.ToString(Callcenters.CallcentersName.CurrentValue)));
                    Message = DupKeyMessage;
                    rs.Close();
                    rs.Dispose();
                    return false;
                }
            }

            // Load db values
            try
            {
                // CallcentersActive
                Callcenters.CallcentersActive.SetDbValue(ref rsnew, ew_SameStr(Callcenters.CallcentersActive.CurrentValue, "1"), false, false);

                // CallcentersParentID
                Callcenters.CallcentersParentID.SetDbValue(ref rsnew, Callcenters.CallcentersParentID.CurrentValue, 1, false);

                // CallcentersCode
                Callcenters.CallcentersCode.SetDbValue(ref rsnew, Callcenters.CallcentersCode.CurrentValue, DBNull.Value, false);

                // CallcentersName
                Callcenters.CallcentersName.SetDbValue(ref rsnew, Convert.ToString(Callcenters.CallcentersName.CurrentValue).ToUpper(), "", false);

                // CallcentersDate
                rsnew["CallcentersDate"] = ew_CurrentDate();

                // CallcentersPerson
                Callcenters.CallcentersPerson.SetDbValue(ref rsnew, Callcenters.CallcentersPerson.CurrentValue, DBNull.Value, false);

                // CallcentersPhone
                Callcenters.CallcentersPhone.SetDbValue(ref rsnew, Callcenters.CallcentersPhone.CurrentValue, DBNull.Value, false);

                // CallcentersEmail
                Callcenters.CallcentersEmail.SetDbValue(ref rsnew, Callcenters.CallcentersEmail.CurrentValue, DBNull.Value, false);

                // CallcentersAddress
                Callcenters.CallcentersAddress.SetDbValue(ref rsnew, Callcenters.CallcentersAddress.CurrentValue, DBNull.Value, false);

                // CallcentersBank
                Callcenters.CallcentersBank.SetDbValue(ref rsnew, Callcenters.CallcentersBank.CurrentValue, DBNull.Value, false);

                // CallcentersBankCode
                Callcenters.CallcentersBankCode.SetDbValue(ref rsnew, Callcenters.CallcentersBankCode.CurrentValue, DBNull.Value, false);

                // CallcentersAccount
                Callcenters.CallcentersAccount.SetDbValue(ref rsnew, Callcenters.CallcentersAccount.CurrentValue, DBNull.Value, false);

                // CallcentersAdmin
                rsnew["CallcentersAdmin"] = CurrentUserID();
            }
            catch (Exception ex)
            {
                // Staging rules in the block above: the active flag is stored as the result of
                // comparing it with "1", and the name is upper-cased. The date is always the
                // current date, whatever was posted, and the admin column is the current user ID,
                // not the form value. A failure while staging becomes the message, and nothing is
                // inserted.
                Message = ex.Message;
                return false;
            }

            // Call Row Inserting event
            bool bInsertRow = Callcenters.Row_Inserting(ref rsnew);
            // Row_Inserting can cancel the insert. Its CancelMessage is shown once and then
            // cleared; without one, the generic InsertCancelled phrase is used. An exception from
            // Insert is also turned into the message, and false is returned.
            if (bInsertRow)
            {
                try
                {
                    Callcenters.Insert(ref rsnew);
                    blnAddRow = true;
                }
                catch (Exception ex)
                {
                    Message = ex.Message;
                    blnAddRow = false;
                }
            }
            else
            {
                if (Callcenters.CancelMessage != "")
                {
                    Message = Callcenters.CancelMessage;
                    Callcenters.CancelMessage = "";
                }
                else
                {
                    Message = Language.Phrase("InsertCancelled");
                }
                blnAddRow = false;
            }

            // Get insert id if necessary
            if (blnAddRow)
            {
                // The new key is read back and stored both on the field and in rsnew, so
                // Row_Inserted and the audit trail receive the CallcentersID along with the other
                // values.
                Callcenters.CallcentersID.DbValue = Conn.GetLastInsertId();
                rsnew["CallcentersID"] = Callcenters.CallcentersID.DbValue;

                // Both IDs stay 0 if their query returns no row, and a 0 then flows into the admin
                // and product statements below.
                int myCallCenterParent = 0;
                int myCallCenter = 0;

                // myCallCenter is taken as the highest CallcentersID in the table. Every statement
                // that follows attaches the admin account and the products to that ID, not to the
                // value from GetLastInsertId.
                OdbcDataReader drParent = Conn.GetDataReader("SELECT Top 1 CallcentersID FROM Callcenters ORDER BY CallcentersID DESC");
                if (drParent.Read())
                {
                    myCallCenter = Convert.ToInt32(drParent["CallcentersID"]);
                }
                drParent.Close();
                drParent.Dispose();

                // The parent call center's admin becomes the parent of the admin account created
                // next. The parent ID is read from rsnew, so a change made by Row_Inserting
                // carries through to this query.
                OdbcDataReader drCallcenterAdmin = Conn.GetDataReader("SELECT Top 1 CallcentersAdmin FROM Callcenters WHERE CallcentersID = " + Convert.ToInt32(rsnew["CallcentersParentID"]));
                if (drCallcenterAdmin.Read())
                {
                    myCallCenterParent = Convert.ToInt32(drCallcenterAdmin["CallcentersAdmin"]);
                }
                drCallcenterAdmin.Close();
                drCallcenterAdmin.Dispose();

                // Creates one admin account per call center name, unless that login already
                // exists. The login is the name lower-cased with spaces removed, plus "admin". The
                // display name is the upper-cased name plus " ADMIN", and the password is eight
                // random characters. Level and active are 1, and the call type is 0. For "North
                // Hub" the login is "northhubadmin" and the name "NORTH HUB ADMIN".
                ew_Execute("IF NOT EXISTS(SELECT Top 1 AdminsUser FROM Admins WHERE (AdminsUser = '" + ew_AdjustSql(Convert.ToString(Callcenters.CallcentersName.CurrentValue).ToLower().Replace(" ", "")) + "admin')) INSERT INTO Admins (AdminsCallType, AdminsName, AdminsUser, AdminsPass, AdminsDate, AdminsParentID, AdminsLevel, AdminsActive) VALUES (0, '" + ew_AdjustSql(Convert.ToString(Callcenters.CallcentersName.CurrentValue).ToUpper()) + " ADMIN', '" + ew_AdjustSql(Convert.ToString(Callcenters.CallcentersName.CurrentValue).ToLower().Replace(" ", "")) + "admin', '" + CreateRandomPassword(8) + "', " + ew_CurrentDate() + ", " + myCallCenterParent + ", 1, 1)");

                // The newest admin with that login, whether created just now or already present,
                // is bound to the new call center. The call center's CallcentersAdmin is then set
                // to that admin's ID. rsnew still holds the current user ID for that column, so
                // the audit trail records that value, not this one.
                ew_Execute("UPDATE Admins SET AdminsCallcenter = " + myCallCenter + " WHERE AdminsID = (SELECT Top 1 AdminsID FROM Admins WHERE AdminsUser = '" + ew_AdjustSql(Convert.ToString(Callcenters.CallcentersName.CurrentValue).ToLower().Replace(" ", "")) + "admin' ORDER BY AdminsID DESC)");
                ew_Execute("UPDATE Callcenters SET CallcentersAdmin = (SELECT Top 1 AdminsID FROM Admins WHERE AdminsUser = '" + ew_AdjustSql(Convert.ToString(Callcenters.CallcentersName.CurrentValue).ToLower().Replace(" ", "")) + "admin' ORDER BY AdminsID DESC) WHERE CallcentersID = " + myCallCenter);

                int myProductID = 0;
                string myProductCallcenters = "";
                // Posted product IDs arrive as one comma list. Each part is trimmed, and only
                // parts that parse as integers are kept before they go into the IN list. " 3, x,7"
                // becomes "3,7", and a list with no valid number skips the product update
                // entirely.
                string sProductIds = string.Join(",", (ObjForm.GetValue("x_CallcentersProduct") ?? "").Split(',').Select(id => id.Trim()).Where(id => { int n; return int.TryParse(id, out n); }).ToArray());
                if (sProductIds != "")
                {
                    OdbcDataReader drCallcenter = Conn.GetDataReader("SELECT ProductsID, ProductsCallcenters FROM Products WHERE ProductsID IN(" + sProductIds + ")");
                    while (drCallcenter.Read())
                    {
                        myProductID = Convert.ToInt32(drCallcenter["ProductsID"]);
                        myProductCallcenters = Convert.ToString(drCallcenter["ProductsCallcenters"]);
                        // Each selected product gets the new call center ID appended to its
                        // ProductsCallcenters text, with a comma only when the value read had
                        // text. "4,9" plus 12 becomes "4,9,12", and an empty value becomes "12".
                        ew_Execute("UPDATE Products SET ProductsCallcenters = [ProductsCallcenters]+'" + (myProductCallcenters != "" ? "," : "") + myCallCenter + "' WHERE ProductsID = " + myProductID);
                    }
                    drCallcenter.Close();
                    drCallcenter.Dispose();
                }

                // Call Row Inserted event
                Callcenters.Row_Inserted(rsnew);
                // The audit trail is written only after a successful insert, after the
                // Row_Inserted hook and all the admin and product statements have run.
                WriteAuditTrailOnAdd(rsnew);
            }
            return blnAddRow;
        }

        // Write Audit Trail (add page)
        public void WriteAuditTrailDummy(string typ)
        {
            // Writes a single audit entry of the given type for this table. It uses the current
            // time as key, the script path and the current user, and passes the client IP in the
            // slot where WriteAuditTrailOnAdd passes the field name. The last three arguments are
            // empty.
            string table = "Callcenters";
            string stat = "log";

            // Get key value
            string key = DateTime.Now.ToString("yyyyMMddHHmmss");
            // The key above is local time formatted as yyyyMMddHHmmss, fourteen digits, so entries
            // written within the same second share it.
            string mysql = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string usr = Convert.ToString(CurrentUserID());
            ew_WriteAuditTrail(stat, key, mysql, usr, typ, table, ew_CurrentUserIP(), "", "", "");
        }

        // Write Audit Trail (add page)
        public void WriteAuditTrailOnAdd(OrderedDictionary RsSrc)
        {
            // Logs the insert field by field. Every call shares the same timestamp, script path,
            // user, action code "A" and record key, with an empty old value and the staged value
            // from rsnew as the new value.
            string table = "Callcenters";

            // Get key value
            string sKeyValue = "";
            // The key uses the comma-join pattern for keys made of several columns. With the
            // single CallcentersID key, an ID of 57 gives "57", and an absent ID gives the empty
            // string.
            if (sKeyValue != "")
            {
                sKeyValue += ",";
            }
            sKeyValue += Convert.ToString(RsSrc["CallcentersID"]);
            string stat = "log";
            string id = "A";
            object oldvalue = "";

            // Get new value
            string nowStr = DateTime.Now.ToString("yyyyMMddHHmmss");
            string mysql = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string usr = Convert.ToString(CurrentUserID());
            object key = sKeyValue;

            // CallcentersActive
            ew_WriteAuditTrail(stat, nowStr, mysql, usr, id, table, "CallcentersActive", key, oldvalue, RsSrc["CallcentersActive"]);

            // CallcentersParentID
            ew_WriteAuditTrail(stat, nowStr, mysql, usr, id, table, "CallcentersParentID", key, oldvalue, RsSrc["CallcentersParentID"]);

            // CallcentersCode
            ew_WriteAuditTrail(stat, nowStr, mysql, usr, id, table, "CallcentersCode", key, oldvalue, RsSrc["CallcentersCode"]);

            // CallcentersName
            ew_WriteAuditTrail(stat, nowStr, mysql, usr, id, table, "CallcentersName", key, oldvalue, RsSrc["CallcentersName"]);

            // CallcentersDate
            ew_WriteAuditTrail(stat, nowStr, mysql, usr, id, table, "CallcentersDate", key, oldvalue, RsSrc["CallcentersDate"]);

            // CallcentersPerson
            ew_WriteAuditTrail(stat, nowStr, mysql, usr, id, table, "CallcentersPerson", key, oldvalue, RsSrc["CallcentersPerson"]);

            // CallcentersPhone
            ew_WriteAuditTrail(stat, nowStr, mysql, usr, id, table, "CallcentersPhone", key, oldvalue, RsSrc["CallcentersPhone"]);

            // CallcentersEmail
            ew_WriteAuditTrail(stat, nowStr, mysql, usr, id, table, "CallcentersEmail", key, oldvalue, RsSrc["CallcentersEmail"]);

            // CallcentersAddress
            ew_WriteAuditTrail(stat, nowStr, mysql, usr, id, table, "CallcentersAddress", key, oldvalue, RsSrc["CallcentersAddress"]);

            // CallcentersBank
            ew_WriteAuditTrail(stat, nowStr, mysql, usr, id, table, "CallcentersBank", key, oldvalue, RsSrc["CallcentersBank"]);

            // CallcentersBankCode
            ew_WriteAuditTrail(stat, nowStr, mysql, usr, id, table, "CallcentersBankCode", key, oldvalue, RsSrc["CallcentersBankCode"]);

            // CallcentersAccount
            ew_WriteAuditTrail(stat, nowStr, mysql, usr, id, table, "CallcentersAccount", key, oldvalue, RsSrc["CallcentersAccount"]);

            // CallcentersAdmin
            ew_WriteAuditTrail(stat, nowStr, mysql, usr, id, table, "CallcentersAdmin", key, oldvalue, RsSrc["CallcentersAdmin"]);
        }

        // Page Load event
        public void Page_Load()
        {
        }

        // Page UnLoad event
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
            // Return error message in CustomError
            return true;
        }
    }
}
