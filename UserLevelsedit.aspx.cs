/*
 * Handles the edit form for one user-level record. The ASP.NET page creates a cUserLevels_edit
 * helper on load. Its Page_Init checks password expiry, login and admin rights. Its Page_Main then
 * either loads the record named by the UserLevelID query-string value, or applies a posted update
 * to the UserLevels table object and writes the changed fields to the audit trail. User messages
 * are kept in session so they survive the redirect back to the list or the return URL.
 * Page_Terminate releases the connection and table objects and redirects only when it is given a
 * non-empty URL.
 */
using System;
using System.Collections.Specialized;
using System.Web;

public class UserLevelsedit : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Helper object for the current request. It is created in Page_Load and disposed in
    /// Page_Unload, so it is null until Page_Load has assigned it.
    /// </summary>
    public UserLevelsedit.cUserLevels_edit UserLevels_edit;
    protected void Page_Load(Object sender, EventArgs e)
    {
        // The order matters: Page_Init runs the security checks and creates the form object that
        // Page_Main reads. Buffering and the no-cache setting are applied before Page_Main renders
        // anything.
        UserLevels_edit = new cUserLevels_edit(this);
        UserLevels_edit.Page_Init();
        // Buffering keeps output unsent, so a later Page_Terminate can clear the response and
        // still issue a redirect.
        Response.Buffer = true;
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        UserLevels_edit.Page_Main();
    }
    protected void Page_Unload(Object sender, EventArgs e)
    {
        // Guard for requests where Page_Load never assigned the helper. Dispose calls
        // Page_Terminate with an empty URL, which releases resources without redirecting.
        if (UserLevels_edit != null)
            UserLevels_edit.Dispose();
    }
    protected System.Web.Profile.DefaultProfile Profile
    {
        // Casts the context profile. The cast throws InvalidCastException if the configured
        // profile is not a DefaultProfile.
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    /// <summary>
    /// Per-request logic for the edit page. Table, connection, language and security objects are
    /// created here or in Page_Init, and all of them are released in Page_Terminate.
    /// </summary>
    public class cUserLevels_edit : XTR7_CallcentermaskeCY.XTR7Page, System.IDisposable
    {
        private System.Collections.ArrayList RsWrk;
        private System.Data.Common.DbDataReader drWrk;
        private String sSqlWrk;
        private String sWhereWrk;
        private String sFilterWrk;
        private String[] arwrk;
        private System.Collections.ArrayList alwrk;
        private System.Collections.Specialized.OrderedDictionary odwrk;
        private String[] armultiwrk;
        public String DebugMsg
        {
            get
            {
                // Wraps the accumulated text in a paragraph only when there is text, so an empty
                // message renders as nothing.
                return m_DebugMsg != "" ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
            }
            set
            {
                // Appends rather than replaces. Setting "a" and then "b" stores "a<br />b", and
                // the getter then returns "<p>a<br />b</p>".
                m_DebugMsg = (m_DebugMsg != "") ? m_DebugMsg + "<br />" + value : value;
            }
        }

        public String Message
        {
            get
            {
                return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
            }
            set
            {
                // Messages accumulate in session, and an identical message is not added twice.
                // With "Saved" stored, setting "Saved" leaves it unchanged, while setting "Other"
                // gives "Saved<br>Other".
                if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"]))
                {
                    if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
                        ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
                }
                else
                {
                    ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }

        public void ShowMessage()
        {
            String sMessage = this.Message;
            // The Message_Showing hook may rewrite the text or blank it. A blank result suppresses
            // output, but the session message is still cleared below.
            this.Message_Showing(ref sMessage);
            if (sMessage != "") // Message in Session, display
            {
                XTR7_CallcentermaskeCY.ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
            }
            // Clearing after display means each queued message is shown at most once.
            ew_Session["CallcentermaskeCY_Message"] = "";
        }

        // -----------------
        //  Page Url
        // -----------------
        public String PageUrl
        {
            get
            {
                // With the token enabled and a TableVar of X, this yields the current page
                // followed by "?t=X&", ready for more parameters to be appended.
                String sUrl = ew_CurrentPage() + "?";
                if (this.UserLevels.UseTokenInUrl) sUrl += "t=" + this.UserLevels.TableVar + "&"; // Add page token
                return sUrl;
            }
        }

        public Boolean IsPageRequest()
        {
            // When tokens are used, the request counts as this page's only if its "t" value
            // matches TableVar.
            if (this.UserLevels.UseTokenInUrl)
            {
                bool bPageRequest = false;
                if (this.ObjForm != null)
                    bPageRequest = (this.UserLevels.TableVar == this.ObjForm.GetValue("t"));
                // The query-string "t" is checked after the form value, so when both are present
                // the query string decides.
                if (ew_Get("t") != "")
                    bPageRequest = (this.UserLevels.TableVar == ew_Get("t"));
                return bPageRequest;
            }else
            {
                return true;
            }
        }

        // Properties
        public UserLevelsedit AspNetPage { get { return (UserLevelsedit)this.m_ParentPage; } }
        public XTR7_CallcentermaskeCY.cUserLevels UserLevels
        {
            // The table objects are stored on ParentPage, so the outer page and this helper share
            // the same instances.
            get { return this.ParentPage.UserLevels; }
            set { this.ParentPage.UserLevels = value; }
        }
        public XTR7_CallcentermaskeCY.cAdmins Admins
        {
            get { return this.ParentPage.Admins; }
            set { this.ParentPage.Admins = value; }
        }

        public string AddUrl = "";
        public string EditUrl = "";
        public string CopyUrl = "";
        public string DeleteUrl = "";
        public string ViewUrl = "";
        public string ListUrl = "";
        public string ExportPrintUrl ="";
        public string ExportHtmlUrl ="";
        public string ExportExcelUrl ="";
        public string ExportWordUrl ="";
        public string ExportXmlUrl ="";
        public string ExportCsvUrl ="";
        public string InlineAddUrl ="";
        public string InlineCopyUrl ="";
        public string InlineEditUrl ="";
        public string GridAddUrl ="";
        public string GridEditUrl ="";
        public string MultiDeleteUrl ="";
        public string MultiUpdateUrl ="";

        protected String m_DebugMsg = "";
        public String sDbMasterFilter = "";
        public String sDbDetailFilter = "";

        /// <summary>
        /// The constructor only builds objects; no security check or database read happens until
        /// Page_Init and Page_Main are called.
        /// </summary>
        public cUserLevels_edit(XTR7_CallcentermaskeCY APage)
        {
            this.m_ParentPage = APage;
            this.m_Page = this;
            this.m_PageID = "edit";
            this.m_PageObjName = "UserLevels_edit";
            this.m_PageObjTypeName = "cUserLevels_edit";

            // Language object
            this.Language = new XTR7_CallcentermaskeCY.cLanguage(this);

            // Table object (UserLevels)
            this.m_TableName = "UserLevels";
            // Each table object receives this helper as its page, and m_TableName is set first
            // because Page_Init loads the user level by TableName.
            this.UserLevels = new XTR7_CallcentermaskeCY.cUserLevels(this);

            // Table object (Admins)
            this.Admins = new XTR7_CallcentermaskeCY.cAdmins(this);

            // Connect to database
            this.Conn = new XTR7_CallcentermaskeCY.cConnection();
        }

        public void Page_Init()
        {
            // Security

            // Create the UserProfile object
            this.UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
            // The profile is restored from the session before security runs, because the profile
            // validity check and save later in this method depend on it.
            this.UserProfile.LoadProfile(Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"]));
            this.Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
            if (this.Security.IsPasswordExpired())
            {
                // Response.Redirect without a second argument ends the response. So each non-empty
                // Page_Terminate call in this method stops the rest of initialisation.
                this.Page_Terminate("changepwd.aspx");
            }
  
            // An automatic login is tried once before the user is sent to the login page.
            // SaveLastUrl lets the user be returned here after logging in.
            if (!this.Security.IsLoggedIn()) this.Security.AutoLogin();
            if (!this.Security.IsLoggedIn())
            {
                this.Security.SaveLastUrl();
                this.Page_Terminate("login.aspx");
            }
            this.Security.TablePermission_Loading();
            // Permissions are loaded for this page's table, with the loading and loaded hooks
            // around the load. Admin rights are required to edit user levels; without them the
            // user is sent to login.
            this.Security.LoadCurrentUserLevel(this.TableName);            
            this.Security.TablePermission_Loaded();
            if (!this.Security.CanAdmin) // Edit allowed
            {
                this.Security.SaveLastUrl();
                this.Page_Terminate("login.aspx"); // Exit
            }
            this.Security.UserID_Loading();
            if (this.Security.IsLoggedIn()) this.Security.LoadUserID();
            this.Security.UserID_Loaded();
            
                        
            // The profile is checked against the current session ID. A valid profile is persisted
            // for users who are not the system administrator; an invalid one causes the corruption
            // phrase to be written into the response.
            if (this.UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID))
            {
                if (!this.Security.IsSysAdmin())
                {
                    this.UserProfile.SaveProfileToDatabase(CurrentUserName());
                }

            }else
            {
                System.Web.HttpContext.Current.Response.Write(this.Language.Phrase("UserProfileCorrupted"));
            }


            // Create form object
            this.ObjForm = new XTR7_CallcentermaskeCY.cFormObj();
            // The form object must exist before the Page_Loading and Page_Load hooks run and
            // before Page_Main reads posted values.
            this.ParentPage.Page_Loading();
            this.Page_Load();
        }

        public void Dispose()
        {
            // Page Unload event
            this.Page_Terminate("");
        }

        public void Page_Terminate(string url)
        {
            // Page Unload event
            this.Page_Unload();
            // The unload hooks run before the connection and tables are disposed, so they can
            // still use them.
            this.ParentPage.Page_Unloaded();
            
            this.Conn.Dispose();

            // Clean up Security object
            this.Security = null;

            // Clean up tables and report recordsets
            this.UserLevels.Dispose();
            this.Admins.Dispose();

            // Clean up other objects
            this.ObjForm = null;

            // Go to URL if specified
            String sRedirectUrl = url;
            // The Page_Redirecting hook may change the target URL; setting it to empty cancels the
            // redirect.
            this.Page_Redirecting(ref sRedirectUrl);
            if (sRedirectUrl != "") {
                // Output already buffered is discarded so only the redirect is sent.
                System.Web.HttpContext.Current.Response.Clear();
                System.Web.HttpContext.Current.Response.Redirect(sRedirectUrl);
            }
        }

        // Page Main
        public void Page_Main()
        {
            // The record key always comes from the query string, whether the request shows the
            // form or posts it back.
            if (ew_Get("UserLevelID") != "") // Check for specific key in query string
            {
                this.UserLevels.UserLevelID.QueryStringValue = ew_Get("UserLevelID"); // Get key from QueryString
            }
            // A posted a_edit value selects the action, normally "U" for update. Without it the
            // page displays the record, using "I".
            if (this.ObjForm.GetValue("a_edit") != "")
            {
                this.UserLevels.CurrentAction = this.ObjForm.GetValue("a_edit"); // Get action from form
                this.LoadFormValues(); // Load form values
                // On a validation failure the action is reset so no update happens. The record is
                // reloaded and the posted values are copied back over it, so the form redisplays
                // what the user typed together with the error.
                if (!this.ValidateForm())
                {
                    this.UserLevels.CurrentAction = ""; // Form error, reset action
                    this.Message = this.ParentPage.gsFormError;
                    this.UserLevels.EventCancelled = true;
                    this.LoadRow();
                    this.RestoreFormValues();
                }
            }else
            {
                    this.UserLevels.CurrentAction = "I"; // Display blank record
            }

            // Load key values from QueryString
            if (ew_Empty(this.UserLevels.UserLevelID.CurrentValue))
            {
                // With no key value there is nothing to edit, so the user is returned to the list.
                this.Page_Terminate("UserLevelslist.aspx"); // Invalid key, return to list
            }
            
            // Perform action based on action code
            switch (this.UserLevels.CurrentAction)
            {
                    case "I":  // Get a record to display
                        // LoadRow returns false both when no row matches and when the query fails.
                        // Either way the "NoRecord" message is queued and the list page is shown.
                        if (!this.LoadRow())  // Load record based on key
                        {
                            this.Message = this.Language.Phrase("NoRecord"); // No record found
                            this.Page_Terminate("UserLevelslist.aspx"); // No matching record, return to list
                        }
                        break;
                    case "U":  // Update
                        // SendEmail is set on the table object before the update runs.
                        this.UserLevels.SendEmail = true; // Send email on update success
                        if (this.EditRow()) // Update record based on key
                        {
                            this.Message = this.Language.Phrase("UpdateSuccess"); // Update success
                            string sReturnUrl = this.UserLevels.ReturnUrl;
                            // The success message stays in session, so the page reached through
                            // ReturnUrl can display it.
                            this.Page_Terminate(sReturnUrl); // Return to caller
                        }else
                        {
                            this.UserLevels.EventCancelled = true; // Event cancelled
                            // After a failed update the stored row is reloaded and then overlaid
                            // with the posted values, so the user's input is not lost.
                            this.LoadRow();
                            this.RestoreFormValues(); // Restore form values
                        }
                        break;
           }

           // Render the record
           this.UserLevels.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_EDIT; // Render as Edit
           // Rendering happens only when no redirect has ended the request, and it always uses the
           // edit row type.
           this.RenderRow();
        }
        
        // Get upload files
        public void GetUploadFiles()
        {}

        // Load default values
        public void LoadDefaultValues()
        {}

        // Load form values
        public void LoadFormValues()
        {
            // Load from form
            this.UserLevels.UserLevelID.FormValue = this.ObjForm.GetValue("x_UserLevelID");
            // The o_ fields carry the values the form was rendered with and are stored as OldValue
            // next to the submitted FormValue.
            this.UserLevels.UserLevelID.OldValue = this.ObjForm.GetValue("o_UserLevelID");
            this.UserLevels.UserLevelName.FormValue = this.ObjForm.GetValue("x_UserLevelName");
            this.UserLevels.UserLevelName.OldValue = this.ObjForm.GetValue("o_UserLevelName");
        }

        // Restore form values
        public void RestoreFormValues()
        {
            // Only CurrentValue is rendered, so this copy makes the posted input visible again
            // after a reload.
            this.UserLevels.UserLevelID.CurrentValue = this.UserLevels.UserLevelID.FormValue;
            this.UserLevels.UserLevelName.CurrentValue = this.UserLevels.UserLevelName.FormValue;
        }

        // Load row
        public bool LoadRow()
        {
            System.Data.Odbc.OdbcDataReader dr = null;
            // The Row_Selecting hook may change the key filter before it becomes the table's
            // current filter and shapes the generated SQL.
            string sFilter = this.UserLevels.KeyFilter;
            this.UserLevels.Row_Selecting(ref sFilter);

            // Call Row Selecting event
            this.UserLevels.CurrentFilter = sFilter;
            string sSql = this.UserLevels.SQL;
            try
            {
                dr = Conn.GetTempDataReader(sSql);
  
                // Only the first matching row is used; an empty result returns false.
                if (!dr.Read())
                {
                    return false;
                }            

                this.LoadRowValues(ref dr);
                this.UserLevels.Row_Selected(dr);
                return true;
            }catch {
                // Any exception while reading is reported as "no record" rather than propagated.
                return false;
            }finally
            {
                // The finally block closes the temporary reader on every path, including the early
                // returns.
                Conn.CloseTempDataReader();
            }
        }

        // Load row values
        public void LoadRowValues(ref System.Data.Odbc.OdbcDataReader RsRow)
        {
            this.UserLevels.UserLevelID.DbValue = RsRow["UserLevelID"];
            // The ID's current value is normalised to an integer after it is loaded from the row.
            this.UserLevels.UserLevelID.CurrentValue = ew_ConvertToInt(this.UserLevels.UserLevelID.CurrentValue);
            this.UserLevels.UserLevelName.DbValue = RsRow["UserLevelName"];
        }

        //  Render row values based on field settings

        public void RenderRow()
        {
            // Call Row Rendering event
            this.UserLevels.Row_Rendering();

            // UserLevelID
            this.UserLevels.UserLevelID.CellCssStyle = "";
            this.UserLevels.UserLevelID.CellCssClass = "";
            // Per-row styles and attributes are reset before every render, so values from a
            // previous render do not carry over.
            this.UserLevels.UserLevelID.CellAttrs.Clear(); this.UserLevels.UserLevelID.ViewAttrs.Clear(); this.UserLevels.UserLevelID.EditAttrs.Clear();

            // UserLevelName
            this.UserLevels.UserLevelName.CellCssStyle = "";
            this.UserLevels.UserLevelName.CellCssClass = "";
            this.UserLevels.UserLevelName.CellAttrs.Clear(); this.UserLevels.UserLevelName.ViewAttrs.Clear(); this.UserLevels.UserLevelName.EditAttrs.Clear();
            if (this.UserLevels.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW) // View row
            {

                // UserLevelID
                this.UserLevels.UserLevelID.ViewValue = this.UserLevels.UserLevelID.CurrentValue;
                this.UserLevels.UserLevelID.CssStyle = "";
                this.UserLevels.UserLevelID.CssClass = "";
                this.UserLevels.UserLevelID.ViewCustomAttributes = "";
                
                // UserLevelName
                this.UserLevels.UserLevelName.ViewValue = this.UserLevels.UserLevelName.CurrentValue;
                this.UserLevels.UserLevelName.CssStyle = "";
                this.UserLevels.UserLevelName.CssClass = "";
                this.UserLevels.UserLevelName.ViewCustomAttributes = "";

                // UserLevelID
                this.UserLevels.UserLevelID.HrefValue = "";
                this.UserLevels.UserLevelID.TooltipValue = "";
            
                // UserLevelName
                this.UserLevels.UserLevelName.HrefValue = "";
                this.UserLevels.UserLevelName.TooltipValue = "";
            }else if (this.UserLevels.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_EDIT) // Edit row
            {

                // UserLevelID
                this.UserLevels.UserLevelID.EditCustomAttributes = "";
                // In edit mode the name is HTML-encoded for its input value, while the ID is
                // passed through as it stands.
                this.UserLevels.UserLevelID.EditValue = this.UserLevels.UserLevelID.CurrentValue;
                this.UserLevels.UserLevelID.CssStyle = "";
                this.UserLevels.UserLevelID.CssClass = "";
                this.UserLevels.UserLevelID.ViewCustomAttributes = "";
                
                // UserLevelName
                this.UserLevels.UserLevelName.EditCustomAttributes = "";
                this.UserLevels.UserLevelName.EditValue = ew_HtmlEncode(this.UserLevels.UserLevelName.CurrentValue);

                // Edit refer script

                // UserLevelID
                this.UserLevels.UserLevelID.HrefValue = "";

                // UserLevelName
                this.UserLevels.UserLevelName.HrefValue = "";
            }
            // The Row_Rendered hook is skipped only for aggregate-initialisation rows.
            if (this.UserLevels.RowType != XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT)
                this.UserLevels.Row_Rendered();
        }

        // Validate form
        public Boolean ValidateForm()
        {
            // Initialize form error message
            this.ParentPage.gsFormError = "";

            // Return validate result
            return (this.ParentPage.gsFormError == "");
        }

        // Update record based on key values
        public Boolean EditRow()
        {
            bool EditRow = false;
            System.Data.Odbc.OdbcDataReader dr = null;
            string sSql;
            Boolean EditRowResult;
            // The record is re-read by key so the hooks and the audit trail get the stored values
            // as rsold. rsnew receives only UserLevelName, so the key column is never part of the
            // update.
            OrderedDictionary rsold = null;
            OrderedDictionary rsnew = new OrderedDictionary();

            // Load source data from key
            string sFilter = this.UserLevels.KeyFilter;
            this.UserLevels.CurrentFilter = sFilter;

            // Load SQL based on filter
            sSql = this.UserLevels.SQL;
            try
            {
                dr = Conn.GetDataReader(sSql);
            }catch(Exception e)
            {
                // A failed query is reported through the session message and counts as a failed
                // update.
                this.Message = e.Message;
                if (dr != null) dr.Close();
                return false;
            }

            // When no row matches the key, the update fails without a message.
            if (!dr.Read())
            {
                dr.Close();
                return false;
            }else
            {
                // Get old record
                try
                {
                    // The old row is copied into a dictionary before the reader is closed, because
                    // the reader's values are gone once it closes.
                    rsold = Conn.GetRow(ref dr);

                    // Field UserLevelName
                    this.UserLevels.UserLevelName.SetDbValue(ref rsnew, this.UserLevels.UserLevelName.CurrentValue, "", false);
                }catch(Exception e)
                {
                    this.Message = e.Message;
                    return false;
                }

                // Call Row Updating event
                dr.Close();
                // Row_Updating receives the old row and may change rsnew or veto the update by
                // returning false.
                EditRowResult = this.UserLevels.Row_Updating(rsold, ref rsnew);
                if (EditRowResult) // Update Begin
                {            
                    try
                    {
                        // A database error during Update is turned into a session message and a
                        // false result instead of an exception.
                        this.UserLevels.Update(ref rsnew);
                        EditRow = true; // Update Successful
                    }catch(Exception e)
                    {
                        this.Message = e.Message;
                        EditRow = false;
                    }
                }else
                {
                    // A cancel message set by the hook is shown once and then cleared; without
                    // one, a generic "UpdateCancelled" phrase is used.
                    if (this.UserLevels.CancelMessage != "")
                    {
                        this.Message = this.UserLevels.CancelMessage;
                        this.UserLevels.CancelMessage = "";
                    }else
                    {
                        this.Message = this.Language.Phrase("UpdateCancelled");
                    }
                    EditRow = false;
                }
            }

            // Call Row Updated event
            if(EditRow)
                this.UserLevels.Row_Updated(rsold, rsnew);
            if(EditRow)
            {
                this.WriteAuditTrailOnEdit(rsold, rsnew);
            }
            return EditRow;
        }

        // Write Audit Trail (add page)
        public void WriteAuditTrailDummy(string typ)
        {
            // Writes one audit entry that names only the table, action, script path, user and IP,
            // with no field values.
            string table = "UserLevels";

            // Write Audit Trail
            string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
            string id = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string curUser = Convert.ToString(CurrentUserID());
            string action = typ;
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", dt, id, curUser, action, table, XTR7_CallcentermaskeCY.ew_CurrentUserIP(), "", "", "");
        }

        // Write Audit Trail (edit page)
        public void WriteAuditTrailOnEdit(OrderedDictionary RsOld, OrderedDictionary RsNew)
        {
            string id = "UserLevels";

            // Get key value
            string sKey = "";
            if (sKey != "") sKey += XTR7_CallcentermaskeCY.EW_COMPOSITE_KEY_SEPARATOR;
            sKey +=  Convert.ToString(RsOld["UserLevelID"]);

            string table = "log";
            string action = "U";
            object oldvalue, newvalue;

            // Write Audit Trail (edit page)
            string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
            string id1 = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string curUser = Convert.ToString(CurrentUserID());
            string[] fldlist;
            fldlist = new string[RsNew.Count];
            // The keys are copied to an array first, so the loop works over a fixed list of the
            // fields that were sent to the update.
            RsNew.Keys.CopyTo(fldlist, 0);
            foreach(string fldname in fldlist)
            {
                XTR7_CallcentermaskeCY.cField fld = this.UserLevels.FieldByName(fldname);
            
                // Get old and new value
                if(fld != null)
                {
             
                    // Fields typed as GUID or other are not compared or logged.
                    if (fld.FldDataType != EW_DATATYPE_GUID && fld.FldDataType != EW_DATATYPE_OTHER) // Blob or Reference
                    {
                        oldvalue = RsOld[fldname];
                        newvalue = RsNew[fldname];
                        bool DataValueChanged;
                        if (fld.FldDataType == EW_DATATYPE_DATE) // DateTime
                        {
                            // Dates are compared as strings in format 8, so two values that give
                            // the same string count as unchanged.
                            DataValueChanged =  !ew_SameStr(ew_FormatDateTime(oldvalue, 8), ew_FormatDateTime(newvalue, 8));
                        }else
                        {
                            DataValueChanged =  !ew_CompareValue(oldvalue, newvalue);
                        }
                        // One audit row is written per changed field. Renaming a level from
                        // "Agent" to "Supervisor" writes one row with both values; saving the same
                        // name writes nothing.
                        if (DataValueChanged) // Begin if dr.DataValueChanged dr2
                            XTR7_CallcentermaskeCY.ew_WriteAuditTrail(table, dt, id1, curUser, action, id, fldname, sKey, oldvalue, newvalue);
                    } // End if Ole or Memo      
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

        // Form Custom Validate event
        public bool Form_CustomValidate(ref string CustomError)
        {
            // Return error message in CustomError
            return true;
        }
    }
}
