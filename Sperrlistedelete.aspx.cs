/*
 * Lets a logged-in user with delete permission remove one or more rows of the Sperrliste table,
 * either confirming a single key from the query string or handling several keys posted as key_m.
 * Page_Load creates the inner cSperrliste_delete object, whose Page_Init checks login and
 * permissions, and then calls Page_Main. Page_Main turns the keys into an OR-joined WHERE filter
 * and, when the form posts a_delete=D, calls DeleteRows. DeleteRows runs the table's Row_Deleting,
 * Delete and Row_Deleted hooks inside one connection transaction. Status text is kept in the
 * session key CallcentermaskeCY_Message until ShowMessage writes and clears it, and Page_Unload
 * disposes the object, which runs Page_Terminate("").
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Web;
using Microsoft.VisualBasic;
using System.Web.Security;
using System.Web.SessionState;
using System.Net.Mail;
using System.Security.Cryptography;
// Begin Implements Partial Class
using System.Web.Profile;
public partial class Sperrlistedelete : XTR7_CallcentermaskeCY, IRequiresSessionState
{
    /// <summary>
    /// Created fresh on each request in Page_Load; Page_Unload checks it for null before disposing
    /// it.
    /// </summary>
    public cSperrliste_delete Sperrliste_delete;

    //
    // Page Load event
    //
    protected void Page_Load(object sender, EventArgs e)
    {
        // The constructor builds the language, table and connection objects, so it must run before
        // Page_Init and Page_Main use them.
        Sperrliste_delete = new cSperrliste_delete(this);
        // Page Init
        Sperrliste_delete.Page_Init();
        // Update Http Header
        Response.Buffer = true;
        // Sets the response to no-cache, so the browser asks the server again for the confirmation
        // page rather than reusing a stored copy.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        Sperrliste_delete.Page_Main();
    }

    //
    // Page Unload event
    //
    protected void Page_Unload(object sender, EventArgs e)
    {
        // Dispose calls Page_Terminate with an empty URL, which releases the connection and table
        // objects without redirecting.
        if (Sperrliste_delete != null) Sperrliste_delete.Dispose();
    }

#region cSperrliste_delete class
    //
    // Class for Page
    //
    public class cSperrliste_delete : XTR7Page, IDisposable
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
        /// Filled by LoadRecordset: -1 until a count is known, otherwise the number of rows
        /// matching the current filter.
        /// </summary>
        public int lTotalRecs;
        public int lRecCnt;
        /// <summary>
        /// Holds the SperrlisteID values to delete: a single query-string key or all posted key_m
        /// values, set by Page_Main.
        /// </summary>
        public string[] arRecKeys;

        public string DebugMsg
        {
            get
            {
                // An empty message is returned as it is, so no empty paragraph tags are written.
                if (ew_Empty(m_DebugMsg))
                    return m_DebugMsg;
                else
                    return "<p>" + m_DebugMsg + "</p>";
            }
            set
            {
                // Each new value is appended after a <br /> break instead of replacing the stored
                // text, so several debug lines collect over one request.
                if (!ew_Empty(m_DebugMsg))
                    m_DebugMsg = m_DebugMsg + "<br />" + value;
                else
                    m_DebugMsg = value;
            }
        }

        // Message
        public string Message
        {
            get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
            set
            {
                // Appends to the session message with <br> but skips a value equal to the one
                // already stored, so setting "DeleteSuccess" twice shows it once.
                if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"]))
                {
                    if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
                        ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
                }
                else
                    ew_Session["CallcentermaskeCY_Message"] = value;
            }
        }

        // Show message
        public void ShowMessage()
        {
            string sMessage = Message;
            // Message_Showing receives a copy and may change it before it is written.
            Message_Showing(ref sMessage);
            if (!ew_Empty(sMessage))
            { // Message in Session, display
                ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
            }
            // Clearing the session entry makes each message show only once, on the next page that
            // calls ShowMessage.
            ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
        }

        public string PageUrl // Page URL
        {
            get
            {
                // For example, with the token setting on, the result is the current page name
                // followed by "?t=" plus the table variable and a trailing "&", ready for more
                // parameters.
                string PageUrl = ew_CurrentPage() + "?";
                if (Sperrliste.UseTokenInUrl) PageUrl += "t=" + Sperrliste.TableVar + "&"; // Add page token
                return PageUrl;
            }
        }

        // Is authorized page request
        public bool IsPageRequest()
        {
            if (Sperrliste.UseTokenInUrl)
            {
                bool bValidRequest = false;
                // A query-string t, when present, overrides the result from the posted form t, so
                // the request is valid only if the last value checked matches the table variable.
                if (ObjForm != null)
                    bValidRequest = (Sperrliste.TableVar == ObjForm.GetValue("t"));
                if (!ew_Empty(ew_Get("t")))
                    bValidRequest = (Sperrliste.TableVar == ew_Get("t"));
                return bValidRequest;
            }
            else
                return true;
        }
        /// <summary>
        /// Casts the base class's parent page back to the concrete page type.
        /// </summary>
        public Sperrlistedelete AspNetPage
        {
            get
            {
                return (Sperrlistedelete)m_ParentPage;
            }
        }
        /// <summary>
        /// Stored on the parent page rather than here, so the page and this object share one table
        /// instance.
        /// </summary>
        public cSperrliste Sperrliste
        {
            get { return ParentPage.Sperrliste; }
            set { ParentPage.Sperrliste = value; }
        }
        public cAdmins Admins
        {
            get { return ParentPage.Admins; }
            set { ParentPage.Admins = value; }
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
        protected string m_DebugMsg = "";

        //
        // Page class constructor
        //
        public cSperrliste_delete(XTR7_CallcentermaskeCY APage)
            : base()
        {
            // Initialize
            m_ParentPage = APage;
            // Registers this object as the current page and names it "delete"; the objects created
            // below are released again in Page_Terminate.
            m_Page = this; // Set Page object
            m_PageID = "delete"; // Page ID
            m_PageObjName = "Sperrliste_delete"; // Page object name
            m_PageObjTypeName = "cSperrliste_delete"; // Page object type name
            // Language object
            Language = new cLanguage(this);
            // Table name (for backward compatibility only)
            m_TableName = "Sperrliste";
            // Table object (Sperrliste)
            Sperrliste = new cSperrliste(this);
            // Table object (Admins)
            Admins = new cAdmins(this);
            // Connect to database
            Conn = new cConnection();
        }

        //
        //  Page_Init event (initialize page, check permission and redirect if need to login)
        //
        public void Page_Init()
        {
            // User profile
            UserProfile = new cUserProfile(this);
            // Load User Profile
            UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));
            // Security
            Security = new cAdvancedSecurity(this);
            // An expired password sends the user to the password-change page before any other
            // check.
            if (Security.IsPasswordExpired())
                Page_Terminate("changepwd.aspx"); // ASPXMAKER7
            // Tries an automatic login first; only if that also fails is the current URL saved and
            // the user sent to login.aspx.
            if (!Security.IsLoggedIn()) Security.AutoLogin();
            if (!Security.IsLoggedIn())
            {
                Security.SaveLastUrl();
                Page_Terminate("login.aspx");
            }
            // The loading and loaded events run around the permission load so that custom code can
            // adjust the user level of this table.
            Security.TablePermission_Loading();
            Security.LoadCurrentUserLevel(TableName);
            Security.TablePermission_Loaded();
            // Without delete rights the URL is saved and the user goes back to the list page.
            if (!Security.CanDelete)
            {
                Security.SaveLastUrl();
                Page_Terminate("Sperrlistelist.aspx"); // No delete permission, return to list
            }
            // Load User ID
            Security.UserID_Loading();
            if (Security.IsLoggedIn()) Security.LoadUserID();
            Security.UserID_Loaded();
            // Save profile to Session
            if (UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID))
            {
                // A valid profile is written back to the database for every user except the system
                // administrator.
                if (!Security.IsSysAdmin())
                {
                    UserProfile.SaveProfileToDatabase(CurrentUserName());
                }
            }
            else
            {
                // A profile that fails the session check is not saved; a corrupted-profile text is
                // written to the response instead.
                System.Web.HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted")); // Show corrupted message
            }
            // The global loading event runs before the page's own Page_Load hook.
            ParentPage.Page_Loading();
            Page_Load();
        }

        //
        // Page_Terminate
        //
        public void Dispose() // ASPXMAKER7
        {
            // Page Unload event
            Page_Terminate(""); // ASPXMAKER7
        }
        /// <summary>
        /// Runs the unload hooks, disposes the connection and both table objects, and then
        /// redirects if a URL remains after Page_Redirecting.
        /// </summary>
        public void Page_Terminate(string url)
        {
            //
            // Page Unload event
            //

            Page_Unload();

            // Global Page Unloaded event (in userfn.aspx)
            ParentPage.Page_Unloaded();

            // Connection
            Conn.Dispose();

            // Security (Nothing to do)
            Security = null;

            // Table object (Sperrliste)
            Sperrliste.Dispose();

            // Table object (Admins)
            Admins.Dispose();

            ObjForm = null;

            // Go to URL if specified
            string sUrl = url;
            // Page_Redirecting gets the URL by reference and may change it or clear it to cancel
            // the redirect.
            Page_Redirecting(ref sUrl);
            if (!ew_Empty(sUrl))
            {
                HttpContext.Current.Response.Clear();
                // Response.Redirect with one argument ends the response, so code after a call that
                // redirects here does not run for that request.
                HttpContext.Current.Response.Redirect(sUrl);
            }
        }

        //
        // Page Main
        //
        public void Page_Main()
        {
            // sFilter first holds the raw key text and later each trimmed key in turn.
            string sFilter = "";
            bool bSingleDelete = true;
            int lRecCount = 0;

            // Get action
            if (!ew_Empty(ew_Get("SperrlisteID")))
            {
                Sperrliste.SperrlisteID.QueryStringValue = ew_Get("SperrlisteID");
                // A non-numeric single key returns the user to the list page before any SQL is
                // built.
                if (!Information.IsNumeric(Sperrliste.SperrlisteID.QueryStringValue))
                {
                    // Invalid key
                    Page_Terminate("Sperrlistelist.aspx");
                }
                sFilter = sFilter + Sperrliste.SperrlisteID.QueryStringValue;
            }
            else
            {
                // No SperrlisteID in the query string means the keys have to come from posted
                // key_m fields.
                bSingleDelete = false;
            }
            if (bSingleDelete)
            {
                lRecCount = 1;
                // Array.Resize on a null array creates a new one-element array for the single key.
                Array.Resize<string>(ref arRecKeys, 1);
                arRecKeys[0] = sFilter;
            }
            else
                if (HttpContext.Current.Request.Form["key_m"] != null) // aspxmaker7
            {
                // GetValues returns one entry for each posted key_m field, such as one per checked
                // row in the list.
                arRecKeys = HttpContext.Current.Request.Form.GetValues("key_m");
                lRecCount = arRecKeys.Length;
            }
            // With no key from either source the page goes back to the list.
            if (lRecCount <= 0)
                Page_Terminate("Sperrlistelist.aspx"); // No records selected, return to list

            // Build filter
            string sWrkFilter = "";
            // Each key becomes a bracketed "[SperrlisteID]=key" term joined by OR; for keys 3 and
            // 7, with ew_AdjustSql leaving the numbers unchanged, the loop ends with
            // "([SperrlisteID]=3) OR ([SperrlisteID]=7) OR ".
            for (int i = 0; i <= arRecKeys.GetUpperBound(0); i++)
            {
                sFilter = arRecKeys[i].Trim();
                sWrkFilter = sWrkFilter + "(";
                string sThisKey = sFilter;
                // Every key is checked to be numeric before it is put into the filter text.
                if (!Information.IsNumeric(sThisKey))
                {
                    Page_Terminate("Sperrlistelist.aspx");
                }
                sWrkFilter += "[SperrlisteID]=" + ew_AdjustSql(sThisKey) + " AND ";
                // Strips the trailing " AND " (5 characters) and closes the bracket, then appends
                // " OR " for the next key.
                if (sWrkFilter.EndsWith(" AND "))
                    sWrkFilter = sWrkFilter.Substring(0, sWrkFilter.Length - 5) + ") OR ";
            }
            // Removes the last " OR " (4 characters), leaving a complete WHERE condition.
            if (sWrkFilter.EndsWith(" OR "))
                sWrkFilter = sWrkFilter.Substring(0, sWrkFilter.Length - 4);

            // Set up filter (WHERE Clause)
            Sperrliste.CurrentFilter = sWrkFilter;

            // Get action
            if (!ew_Empty(ew_Post("a_delete")))
                Sperrliste.CurrentAction = ew_Post("a_delete");
            else
                Sperrliste.CurrentAction = "I"; // Display record
            // Only "D" triggers work; the default "I", set when nothing is posted, falls through
            // so the page just shows the rows for confirmation.
            switch (Sperrliste.CurrentAction)
            {
                case "D": // Delete
                    // Setting this flag before DeleteRows lets the table's delete hooks send mail
                    // once the delete succeeds.
                    Sperrliste.SendEmail = true; // Send email on delete success
                    if (DeleteRows()) // Delete rows
                    {
                        Message = Language.Phrase("DeleteSuccess"); // Set up success message
                        // On success the message is saved in the session and the user is
                        // redirected; on failure DeleteRows has already set the message, and the
                        // page is shown again.
                        Page_Terminate(Sperrliste.ReturnUrl); // Return to caller
                    }
                    break;
            }
        }

        //
        // Delete records based on current filter
        //
        public bool DeleteRows()
        {
            // Reads the rows matching the filter, asks Row_Deleting about each one, deletes them
            // one after another, and commits only if every step succeeded; otherwise it rolls
            // back.
            bool DeleteRows = true;
            string sKey = "";
            string sSql = Sperrliste.CurrentFilter;
            OdbcDataReader cRs = null;
            Sperrliste.CurrentFilter = sSql;
            // The table's SQL is read after the filter is set, so the select covers only the
            // chosen keys.
            sSql = Sperrliste.SQL;
            // Begin transaction
            Conn.BeginTrans();

            // Clone old rows
            try
            {
                cRs = Conn.GetDataReader(sSql);
                // With no matching rows it reports "NoRecord" and returns false.
                if (!cRs.HasRows)
                {
                    Message = Language.Phrase("NoRecord"); // No record found
                    cRs.Close(); // ASPXMAKER7
                    cRs.Dispose();
                    return false;
                }
            }
            catch (Exception ex)
            {
                // A failing select puts the exception text into Message and returns false.
                Message = ex.Message;
                return false;
            }
            // Copies the rows into a list of OrderedDictionary, so the reader can be closed before
            // the delete statements run.
            ArrayList rsold = Conn.GetRows(ref cRs);
            cRs.Close(); // ASPXMAKER7
            cRs.Dispose();

            // Call row deleting event
            if (DeleteRows)
            {
                foreach (OrderedDictionary oRow in rsold)
                {
                    // Any row for which Row_Deleting returns false cancels the whole batch, and no
                    // row is deleted.
                    DeleteRows = Sperrliste.Row_Deleting(oRow);
                    if (!DeleteRows) break;
                }
            }
            if (DeleteRows)
            {
                // Set up keys for deleted rows
                string sDelKeyList = "";
                foreach (OrderedDictionary oRow in rsold)
                {
                    // sKey is reset for every row, so it holds just that row's SperrlisteID.
                    sKey = "";
                    if (!ew_Empty(sKey))
                        sKey += ",";
                    sKey += Convert.ToString(oRow["SperrlisteID"]);
                    // Delete
                    try
                    {
                        // The first exception stops the loop and leaves DeleteRows false, so the
                        // rows deleted before it are undone by the rollback.
                        Sperrliste.Delete(oRow);
                    }
                    catch (Exception ex)
                    {
                        Message = ex.Message;
                        DeleteRows = false;
                        break;
                    }
                    if (!ew_Empty(sDelKeyList))
                        sDelKeyList += ", ";
                    // For keys 3 and 7 the list becomes "3, 7".
                    sDelKeyList += sKey;
                }
            }
            else if (!ew_Empty(Sperrliste.CancelMessage))
            {
                // A cancel message from the table's hooks is shown once and then cleared; without
                // one the generic "DeleteCancelled" text is used.
                Message = Sperrliste.CancelMessage;
                Sperrliste.CancelMessage = "";
            }
            else {
                Message = Language.Phrase("DeleteCancelled");
            }
            if (DeleteRows)
            {
                // Commit transaction
                Conn.CommitTrans();
                // Row_Deleted runs only after the commit, once for each row that was read.
                foreach (OrderedDictionary oRow in rsold)
                    Sperrliste.Row_Deleted(oRow);
            }
            else
            {
                // Rollback transaction
                Conn.RollbackTrans();
            }
            return DeleteRows;
        }

        // Load default values
        public void LoadDefaultValues()
        {
        }

        // Load result set
        public OdbcDataReader LoadRecordset()
        {
            // Call Recordset Selecting event
            Sperrliste.Recordset_Selecting(ref Sperrliste.CurrentFilter);

            // Load list page SQL
            string sSql = Sperrliste.ListSQL;

            // Load recordset
            lTotalRecs = -1;

            // Row count
            try
            {
                // Row count
                string sCntSql = Sperrliste.SelectCountSQL;
                // If the count query fails, lTotalRecs stays -1 and the rows are counted from the
                // reader below.
                lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sCntSql));
            }
            catch
            {
            }

            // Load recordset
            OdbcDataReader cRs = Conn.GetDataReader(sSql);

            // Get row count
            if (lTotalRecs < 0 && cRs != null && cRs.HasRows)
            {
                // The reader can only be read forward, so after counting it is closed and the
                // query is run again to return a reader positioned at the start.
                lTotalRecs = 0;
                while (cRs.Read())
                    lTotalRecs += 1;
                cRs.Close(); // ASPXMAKER7
                cRs = Conn.GetDataReader(sSql);
            }

            // Call Recordset Selected event
            Sperrliste.Recordset_Selected(cRs);
            return cRs;
        }

        // Load row based on key values
        public bool LoadRow()
        {
            // Builds a filter from the current key values, which Row_Selecting may change, and
            // loads at most one row.
            string sFilter = Sperrliste.KeyFilter;
            OdbcDataReader cRs = null;

            // Call Row Selecting event
            Sperrliste.Row_Selecting(ref sFilter);

            // Set up Filter
            Sperrliste.CurrentFilter = sFilter;

            // Load row
            string sSql = Sperrliste.SQL;
            try
            {
                // A missing row or any exception gives false; the temporary reader is closed in
                // the finally block on every path.
                cRs = Conn.GetTempDataReader(sSql);
                if (!cRs.Read())
                    return false;

                // Load row values
                LoadRowValues(ref cRs);

                // Call Row Selected event
                Sperrliste.Row_Selected(cRs);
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

        //
        // Load row values from recordset
        //
        public void LoadRowValues(ref OdbcDataReader RsRow)
        {
            // Copies only the two columns this page uses into the field objects.
            Sperrliste.SperrlisteID.DbValue = RsRow["SperrlisteID"];
            Sperrliste.Telefonnummer.DbValue = RsRow["Telefonnummer"];
        }

        // Render row
        public void RenderRow()
        {
            // Resets the Telefonnummer cell style and attributes on every call before filling the
            // view value.
            Sperrliste.Row_Rendering();

            // Telefonnummer
            Sperrliste.Telefonnummer.CellCssStyle = "width: 400px; white-space: nowrap;";
            Sperrliste.Telefonnummer.CellCssClass = "";
            Sperrliste.Telefonnummer.CellAttrs.Clear();
            Sperrliste.Telefonnummer.ViewAttrs.Clear();
            Sperrliste.Telefonnummer.EditAttrs.Clear();


            // Only view rows get a display value: the current value as a trimmed string, with no
            // link and no tooltip.
            if (Sperrliste.RowType == EW_ROWTYPE_VIEW)
            {
                // Telefonnummer
                Sperrliste.Telefonnummer.ViewValue = Sperrliste.Telefonnummer.CurrentValue;
                Sperrliste.Telefonnummer.ViewValue = Convert.ToString(Sperrliste.Telefonnummer.ViewValue).Trim();
                Sperrliste.Telefonnummer.CssStyle = "";
                Sperrliste.Telefonnummer.CssClass = "";
                Sperrliste.Telefonnummer.ViewCustomAttributes = "";

                // Telefonnummer
                Sperrliste.Telefonnummer.HrefValue = "";
                Sperrliste.Telefonnummer.TooltipValue = "";
            }
            // Row_Rendered is skipped for aggregate-init rows only.
            if (Sperrliste.RowType != EW_ROWTYPE_AGGREGATEINIT)
                Sperrliste.Row_Rendered();
        }
        #region "Page Event"

        //
        // Loading event
        //
        public void Page_Load() {

        }

        //
        // Unloaded event
        //
        public void Page_Unload() {

        }

        //
        // Redirecting event
        //
        public void Page_Redirecting(ref string url) {

        }

        //
        // Message Showing event
        //
        public void Message_Showing(ref string msg) {

        }
        #endregion

    }
#endregion
}
