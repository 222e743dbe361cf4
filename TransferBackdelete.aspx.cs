/*
 * Runs a delete page for TransferBack records. The ASP.NET page builds a cTransferBack_delete
 * object and runs its Page_Init, which checks login, password expiry, delete rights and user ID,
 * and then its Page_Main. Page_Main takes one key from the query string or several posted keys and
 * turns them into a filter; when the post carries action "D" it calls DeleteRows. DeleteRows reads
 * the matching rows, lets TransferBack.Row_Deleting veto them, and deletes each one in a single
 * transaction, then commits and audits or rolls back. Messages reach the next request through the
 * session, and Page_Terminate disposes shared objects and redirects when given a URL.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Microsoft.VisualBasic;
using System.Web;
using System.Web.UI;

using System.Data;
using System.Data.Odbc;
using System.Collections;
using System.Collections.Specialized;


public partial class TransferBackdelete : XTR7_CallcentermaskeCY
{

// Page object
public cTransferBack_delete TransferBack_delete;

//
// Page_Load event
//
protected void Page_Load(object sender, EventArgs e) {
	// The page object is built and initialised before the response settings and Page_Main;
	// Page_Init can already redirect to the login, password-change or list page when the user may
	// not be here.
	TransferBack_delete = new cTransferBack_delete(this);
	TransferBack_delete.Page_Init();
	// Buffering holds output on the server so Page_Terminate can clear it before a redirect, and
	// the no-cache setting marks the confirmation page as not reusable from a cache.
	Response.Buffer = true;
	Response.Cache.SetCacheability(HttpCacheability.NoCache);
	// Page_Main reads the keys and, only for a posted "D" action, performs the delete; otherwise
	// the rows stay filtered for display.
	TransferBack_delete.Page_Main();
}

//
// Page_Unload event
//
protected void Page_Unload(object sender, EventArgs e) {
	// The field stays null if Page_Load never assigned it, for example when the constructor threw,
	// so disposal is skipped then; Dispose calls Page_Terminate with an empty URL, which releases
	// resources without redirecting.
	if (TransferBack_delete != null)
		TransferBack_delete.Dispose();
}
	
//
// Page class
//
public class cTransferBack_delete : XTR7_CallcentermaskeCY.XTR7Page, IDisposable
{

        // Working variables
        private ArrayList RsWrk;
        /// <summary>
        /// The fields from here down to odwrk are scratch state for RenderRow's lookups and are
        /// shared between them, so each lookup overwrites what the previous one left; drWrk holds
        /// the reader for a single-value lookup and is released through Conn.CloseTempDataReader.
        /// </summary>
        private DbDataReader drWrk;
        /// <summary>
        /// Holds the lookup SELECT text while it is being assembled from table, WHERE and ORDER BY
        /// parts.
        /// </summary>
        private string sSqlWrk;
        /// <summary>
        /// Collects WHERE conditions joined with " AND " before they are added to sSqlWrk.
        /// </summary>
        private string sWhereWrk;
        /// <summary>
        /// Also used by Page_Main to build the delete key filter; it starts null, which C# string
        /// concatenation treats as empty, so the first "+=" simply yields "(". Page_Main copies the
        /// finished filter into CurrentFilter at once, because RenderRow later overwrites this
        /// field.
        /// </summary>
        private string sFilterWrk;
        /// <summary>
        /// Receives the product IDs split from the comma-separated CustomersProduct value.
        /// </summary>
        private string[] arwrk;
        private ArrayList alwrk;
        /// <summary>
        /// Holds one product row from Conn.GetRows, read by column name for name and price.
        /// </summary>
        private OrderedDictionary odwrk;
        private string[] armultiwrk;
        /// <summary>
        /// LoadRecordset sets this to the row count; -1 means not counted, which is also what an
        /// empty result or null reader leaves.
        /// </summary>
        public int lTotalRecs;
        public int lRecCnt;
        /// <summary>
        /// Keys of the records to delete, trimmed in place by Page_Main: one element for a
        /// query-string delete, or every posted "key_m" value for a multi delete.
        /// </summary>
        public string[] arRecKeys;

        // Debug message
        protected string m_DebugMsg = "";
        /// <summary>
        /// Debug text accumulates across assignments; the getter wraps it in a paragraph only when
        /// something has been added.
        /// </summary>
        public string DebugMsg {
            get
            {
                // Example: after setting "a" and then "b" the getter returns "<p>a<br />b</p>";
                // with nothing set it returns an empty string with no markup.
                if (m_DebugMsg != "")
                    return "<p>" + m_DebugMsg + "</p>";
                else
                    return m_DebugMsg;
            }
  	        set
            {
                // Each assignment appends rather than replaces, separating entries with "<br />".
                if (m_DebugMsg != "")
                    m_DebugMsg = m_DebugMsg  + "<br />" + value;
                else
                    m_DebugMsg = value;
            }
        }

        //
        // Style sheet messages
        //
        public string Message
        {
            // The message lives in the session under "CallcentermaskeCY_Message", so it survives
            // the redirect in Page_Terminate and can be shown by the page reached next.
            get
            {
                // Convert.ToString turns a missing (null) session entry into an empty string, so
                // callers get "" rather than null.
                return Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]);
            }
            set
            {
                // Setting appends to a pending message with "<br>" instead of overwriting it; for
                // example "NoRecord" text followed by a second message leaves both, one per line.
                if (XTR7_CallcentermaskeCY.ew_NotEmpty(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"])) {
                    // A value that ew_SameStr reports as equal to the whole stored message is not
                    // appended, so setting the same text twice does not show it twice.
                    if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], value))
                        XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
                } else {
                    // With no pending message the value is stored as given.
                    XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }

        //
        // Show messsage
        //
        public void ShowMessage()
        {
            // Message_Showing can rewrite or blank the text before output; an empty result writes
            // nothing.
            string sMessage = Message;
            Message_Showing(ref sMessage);
            if (sMessage != "")
                XTR7_CallcentermaskeCY.ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
            // The session entry is cleared whether or not anything was written, so a message is
            // displayed through this method only once.
            XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = "";
        }

        //
        // Page Url
        //
        public string PageUrl
        {
            get
            {
                // The result is the current page followed by "?", plus "t=<TableVar>&" when tokens
                // are in use; the trailing "?" or "&" lets callers append "name=value" pairs
                // directly.
                string PageUrl = XTR7_CallcentermaskeCY.ew_CurrentPage() + "?";
                if (TransferBack.UseTokenInUrl)
                    PageUrl += "t=" + TransferBack.TableVar + "&";
                // Without tokens the URL ends in a bare "?".
                return PageUrl;
            }
        }

        //
        // Page URLs
        //
        public string AddUrl = "";
        /// <summary>
        /// These URL fields start empty and nothing in this class assigns them; they are public so
        /// other code can set and read them.
        /// </summary>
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

        //
        // Token
        //
        public bool IsPageRequest()
        {
            // With URL tokens enabled, a request counts as aimed at this page only when its "t"
            // value equals TransferBack.TableVar.
            if (TransferBack.UseTokenInUrl) {
                bool bPageRequest = false;
                // ObjForm may be null (Page_Terminate sets it so), and the form value is compared
                // only when a form object exists.
                if (ObjForm != null)
                    bPageRequest = (TransferBack.TableVar == ObjForm.GetValue("t"));
                // A non-empty query-string "t" is compared after the form value and replaces its
                // result; for example form t matching TableVar but query t of another table gives
                // false.
                if (XTR7_CallcentermaskeCY.ew_Get("t") != "")
                    bPageRequest = (TransferBack.TableVar == XTR7_CallcentermaskeCY.ew_Get("t"));
                return bPageRequest;
            } else {
                // Without tokens every request is treated as meant for this page.
                return true;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if this object was constructed with a parent page
        /// of another type.
        /// </summary>
        public TransferBackdelete AspNetPage {
            get { return (TransferBackdelete) m_ParentPage; }
        }

    /// <summary>
    /// The table objects are kept on ParentPage, so this object and its parent use the same
    /// instances; the constructor assigns them through these setters.
    /// </summary>
    public XTR7_CallcentermaskeCY.cTransferBack TransferBack {
        get {
            return ParentPage.TransferBack;
        }
        set {
            ParentPage.TransferBack = value;
        }
    }
    /// <summary>
    /// Reads and writes through ParentPage exactly as TransferBack does; Page_Terminate disposes
    /// this object with the others.
    /// </summary>
    public XTR7_CallcentermaskeCY.cCallcenters Callcenters {
        get {
            return ParentPage.Callcenters;
        }
        set {
            ParentPage.Callcenters = value;
        }
    }
    /// <summary>
    /// Same pass-through to ParentPage as the other table objects; created in the constructor and
    /// disposed in Page_Terminate.
    /// </summary>
    public XTR7_CallcentermaskeCY.cAdmins Admins {
        get {
            return ParentPage.Admins;
        }
        set {
            ParentPage.Admins = value;
        }
    }
    /// <summary>
    /// Same pass-through to ParentPage; created in the constructor and disposed in Page_Terminate.
    /// </summary>
    public XTR7_CallcentermaskeCY.cCampaigns Campaigns {
        get {
            return ParentPage.Campaigns;
        }
        set {
            ParentPage.Campaigns = value;
        }
    }

		// Constructor
		public cTransferBack_delete(XTR7_CallcentermaskeCY APage) {
			// The parent and page references are set first, before any of the objects below are
			// created and given this object.
			m_ParentPage = APage;
			m_Page = this;

			// Page ID
			m_PageID = "delete";

			// Table object (TransferBack)
			m_PageObjName = "TransferBack_delete";
			m_PageObjTypeName = "cTransferBack_delete";

			// Language object
            Language = new XTR7_CallcentermaskeCY.cLanguage(this);

			// Table
			m_TableName = "TransferBack";
            // Each table object receives this page object; all four, together with the connection,
            // are disposed by Page_Terminate.
            TransferBack = new XTR7_CallcentermaskeCY.cTransferBack(this);
            Callcenters = new XTR7_CallcentermaskeCY.cCallcenters(this);
            Admins = new XTR7_CallcentermaskeCY.cAdmins(this);
            Campaigns = new XTR7_CallcentermaskeCY.cCampaigns(this);
            // One connection serves the request: DeleteRows' transaction and each lookup in
            // RenderRow run through it.
            Conn = new XTR7_CallcentermaskeCY.cConnection();
		}

		//
		// Page_Init
		//
		public void Page_Init() {
			// The profile is loaded from its session text before security is set up, because the
			// validity check and database save further down use it.
			UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
			UserProfile.LoadProfile(Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"])); // Load user profile
			Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
			// An expired password sends the user to changepwd.aspx before any login or permission
			// check.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// Auto-login is tried only when not logged in; if the user is still not logged in, the
			// current URL is saved so login can return here, then the page redirects.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			// Permissions are loaded between the Loading and Loaded hooks for TableName, set to
			// "TransferBack" in the constructor, so the rights checked are those of this table.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(this.TableName);
			Security.TablePermission_Loaded();
			// Only users with delete rights go on; the others have the URL saved and are sent back
			// to TransferBacklist.aspx.
			if (Security.CanDelete) {
			} else {
				Security.SaveLastUrl();
				Page_Terminate("TransferBacklist.aspx");
			}
			// The user ID is loaded only for logged-in users, wrapped by its own Loading and
			// Loaded hooks.
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			// A logged-in user without a user ID gets the "NoPermission" phrase as the session
			// message and is sent to the list page, where it can be shown.
			if (Security.IsLoggedIn() && XTR7_CallcentermaskeCY.ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission"); // Set no permission
				Page_Terminate("TransferBacklist.aspx");
			}
			// A profile valid for this session ID is saved to the database for users who are not
			// system admins; an invalid one writes "UserProfileCorrupted" straight into the
			// response and processing continues.
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				if (!Security.IsSysAdmin()) {
					UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
				}
			} else {
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}
			// The parent's Page_Loading and then this class's Page_Load hook run last, once all
			// checks have passed.
			ParentPage.Page_Loading();

            // Page Load event.
            Page_Load();

		}

		//
		// Page_Terminate
		//
		public void Dispose() {
			// Disposal is a termination with an empty URL: the same clean-up, but no redirect.
			Page_Terminate("");
		}
		public void Page_Terminate(string url) {
			// The unload hooks run first, while the connection and table objects are still open,
			// so code placed there can still use them.
			Page_Unload();
			ParentPage.Page_Unloaded();
			// Afterwards Security and ObjForm are null and the connection and table objects have
			// been disposed, so nothing after a Page_Terminate call in this request should touch
			// them.
			Conn.Dispose();
			Security = null;
			TransferBack.Dispose();
            Callcenters.Dispose();
            Admins.Dispose();
            Campaigns.Dispose();
			ObjForm = null;
            string sRedirectUrl = url;
			// Page_Redirecting can change or blank the target; an empty target means no redirect
			// at all.
			Page_Redirecting(ref sRedirectUrl);
			if (sRedirectUrl != "") {
				// Clearing drops output already buffered so only the redirect is sent;
				// Response.Redirect with one argument ends the response, so code after a
				// redirecting Page_Terminate does not run.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		} 

		//
		// Page main
		//
		public void Page_Main() {
			// sKey collects the query-string key, bSingleDelete records where the keys come from,
			// and nKeySelected counts them.
			string sKey = "";
			bool bSingleDelete = true;
			int nKeySelected = 0;

			// Get action
			if (XTR7_CallcentermaskeCY.ew_Get("CustomersID") != "") {
				// A CustomersID in the query string selects a single delete; a non-numeric value
				// redirects to the list before it is used anywhere.
				TransferBack.CustomersID.QueryStringValue = XTR7_CallcentermaskeCY.ew_Get("CustomersID");
				if (!Information.IsNumeric(TransferBack.CustomersID.QueryStringValue)) Page_Terminate("TransferBacklist.aspx"); // Prevent sql injection
				// The raw value is kept here; trimming happens in the filter loop below.
				sKey += TransferBack.CustomersID.QueryStringValue;
			} else {
				// Without a CustomersID query value the keys must come from the posted "key_m"
				// fields.
				bSingleDelete = false;
			}
			if (bSingleDelete) {
				nKeySelected = 1;
				// Array.Resize on a null array creates a new one-element array to hold the single
				// key.
				Array.Resize(ref arRecKeys, 1);
				arRecKeys[0] = sKey;
			} else { // Multi delete
				// GetValues returns every posted "key_m" value, for example two ticked rows 5 and
				// 7 give ["5","7"] and a count of 2.
				if (HttpContext.Current.Request.Form["key_m"] != null) {
					arRecKeys = HttpContext.Current.Request.Form.GetValues("key_m");
					nKeySelected = arRecKeys.Length;
				}
			}
			// With no key the page leaves for the list; because that redirect ends the response,
			// the loop below is not reached with a null arRecKeys.
			if (nKeySelected <= 0)
				Page_Terminate("TransferBacklist.aspx"); // No key specified, exit
			// Each key is trimmed, written back into arRecKeys and checked before its group is
			// added to the filter.
			for (int i = 0; i <= arRecKeys.GetUpperBound(0); i++) {
				sKey = arRecKeys[i].Trim();
				arRecKeys[i] = sKey;

				// Build filter
				sFilterWrk += "(";
                {
                    string sKeyWrk = sKey;
                    // A non-numeric key sends the user to the list page before the filter is used.
                    if (!Information.IsNumeric(sKeyWrk)) Page_Terminate("TransferBacklist.aspx"); // Prevent SQL injection
                    // Each key becomes a group "Customers.CustomersID=<key>" followed by " AND ",
                    // with the key as returned by ew_AdjustSql.
                    sFilterWrk += "Customers.CustomersID=" + XTR7_CallcentermaskeCY.ew_AdjustSql(sKeyWrk) + " AND ";
                }
                // The trailing " AND " (5 characters) is swapped for ") OR "; with keys 5 and 7
                // the first pass leaves "(Customers.CustomersID=5) OR " and the second appends
                // "(Customers.CustomersID=7) OR ".
                if (sFilterWrk.EndsWith(" AND ")) sFilterWrk = sFilterWrk.Substring(0, sFilterWrk.Length - 5) + ") OR ";
			}
            // The final " OR " (4 characters) is removed, giving "(Customers.CustomersID=5) OR
            // (Customers.CustomersID=7)".
            if (sFilterWrk.EndsWith(" OR ")) sFilterWrk = sFilterWrk.Substring(0, sFilterWrk.Length - 4);
			// The filter is stored on the table object, where DeleteRows reads it.
			TransferBack.CurrentFilter = sFilterWrk;
			// A posted a_delete value becomes the action; without one the action is "I", which
			// shows the rows for confirmation.
			if (XTR7_CallcentermaskeCY.ew_Post("a_delete") != "") {
				TransferBack.CurrentAction = XTR7_CallcentermaskeCY.ew_Post("a_delete"); // Delete record directly
			} else {
				TransferBack.CurrentAction = "I"; // Display record
			}
			// Only "D" does work here; any other action, and a delete that fails, falls through,
			// leaving the rows displayed with whatever message DeleteRows set.
			switch (TransferBack.CurrentAction) {
				case "D": // Delete
					// SendEmail is set on the table object only on this delete path, before
					// DeleteRows runs.
					TransferBack.SendEmail = true; // Send email on delete success
					if (DeleteRows()) { // Delete rows
						Message = Language.Phrase("DeleteSuccess"); // Set up success message
						// On success the message is stored in the session and the page redirects
						// to ReturnUrl, where the message can be shown.
						Page_Terminate(TransferBack.ReturnUrl); // Return to caller
					}
					break;
			}
		}

		//
		// Delete records
		//
		public bool DeleteRows() {
			// Returns true only if rows matched, no Row_Deleting call vetoed, every delete
			// succeeded and the transaction was committed; otherwise it sets Message and returns
			// false.
			bool functionReturnValue = false;
			string sSql;
			OdbcDataReader RsDelete = null;
			// This local shadows the method's name and serves as the running success flag for each
			// stage below.
			bool DeleteRows = true;
			string sFilter = TransferBack.CurrentFilter;
			TransferBack.CurrentFilter = sFilter;
			// The statement comes from the table object after CurrentFilter is assigned on the
			// line above.
			sSql = TransferBack.SQL;
			// The transaction opens before reading, so the read, the deletes and the commit or
			// rollback below share the connection's transaction.
			Conn.BeginTrans();

			// Clone old rows
            try {
                // An empty result sets the "NoRecord" message, closes the reader and returns
                // false.
                RsDelete = Conn.GetDataReader(sSql);
                if (!RsDelete.HasRows) {
                    Message = Language.Phrase("NoRecord"); // No record found
                    RsDelete.Close();
                    RsDelete.Dispose();
                    return false;
                }
            } catch (Exception e) {
                // A failing read puts the exception text into Message and returns false.
                Message = e.Message;
                return false;
            }
            // The batch-begin audit entry is written only once rows were found.
            WriteAuditTrailDummy(Language.Phrase("BatchDeleteBegin")); // Batch delete begin

            // The rows are collected as an ArrayList with one OrderedDictionary per row, read by
            // column name; the reader is closed straight after, so the later steps work from
            // rsold.
            ArrayList rsold = Conn.GetRows(ref RsDelete);
			RsDelete.Close();
			RsDelete.Dispose();

			// Call row deleting event
			if (DeleteRows) {
                // Row_Deleting sees each row before any delete; the first false stops the loop and
                // cancels the whole batch, so no row is deleted.
                foreach (OrderedDictionary rsdelete in rsold) {
                    DeleteRows = TransferBack.Row_Deleting(rsdelete);
                    if (!DeleteRows) break;
                }
			}
			if (DeleteRows) {
                string sKeyWrk;
                string sThisKey = "";
                // Rows are deleted one at a time; the first exception sets Message and stops the
                // loop, and the rollback below undoes rows already deleted in this transaction.
                foreach (OrderedDictionary rsdelete in rsold) {
                    sKeyWrk = "";
                    if (sKeyWrk != "")
                        sKeyWrk += ",";
                    // sKeyWrk is reset for each row, so it holds just that row's CustomersID text.
                    sKeyWrk += Convert.ToString(rsdelete["CustomersID"]);
                    try {
                        TransferBack.Delete(rsdelete);
                    } catch (Exception e) {
                        Message = e.Message;
                        DeleteRows = false;
                        break;
                    }
                    if (sThisKey != "") sThisKey += ", ";
                    // sThisKey gathers the keys of rows deleted so far, separated by ", ", for
                    // example "5, 7".
                    sThisKey += sKeyWrk;
                }
			} else if (TransferBack.CancelMessage != "") {
				// A veto with a CancelMessage shows that text and clears it so it does not carry
				// into a later delete; a veto without one shows the "DeleteCancelled" phrase.
				Message = TransferBack.CancelMessage;
				TransferBack.CancelMessage = "";
			} else {
				Message = Language.Phrase("DeleteCancelled");
			}
			if (DeleteRows) {
				// The commit comes before the audit entries and Row_Deleted, so those run only
				// after the changes are saved.
				Conn.CommitTrans(); // Commit the changes

				// Audit trail on delete
                foreach (OrderedDictionary rsdelete in rsold) {
                    // One set of per-field audit entries is written for each deleted row, then the
                    // batch-success marker, then Row_Deleted for each row.
                    WriteAuditTrailOnDelete(rsdelete);
                }
                    

                WriteAuditTrailDummy(Language.Phrase("BatchDeleteSuccess")); // Batch delete success

                // Call row deleted event
                foreach (OrderedDictionary rsdelete in rsold) {
                    TransferBack.Row_Deleted(rsdelete);
                }
			} else {
				// A veto or a failed delete rolls back everything in the transaction and logs the
				// "BatchDeleteRollback" marker.
				Conn.RollbackTrans(); // Rollback changes

                WriteAuditTrailDummy(Language.Phrase("BatchDeleteRollback")); // Batch delete rollback
            }

			// Return deleted rows
			functionReturnValue = DeleteRows;
			// The flag holds the combined outcome of finding, vetoing, deleting and committing.
			return functionReturnValue;
		}

		//
		// Load default values
		//
		public void LoadDefaultValues() {
		}

		//
		// Load recordset
		//
        public OdbcDataReader LoadRecordset()
        {

            // Call Recordset Selecting event
            TransferBack.Recordset_Selecting(ref TransferBack.CurrentFilter);
            // Recordset_Selecting, called just above, can change CurrentFilter by reference before
            // the list statement is read.
            string strsql = TransferBack.ListSQL;
            lTotalRecs = -1;
            OdbcDataReader reader = Conn.GetDataReader(strsql);
            // Since & binds tighter than &&, the test is (lTotalRecs < 0 & reader != null) &&
            // reader.HasRows, so HasRows is never read on a null reader.
            if (lTotalRecs < 0 & reader != null && reader.HasRows) {
                // The reader only moves forward, so rows are counted by reading to the end, then
                // the reader is closed and the query run again; with 3 rows lTotalRecs becomes 3
                // and the caller still gets a reader at the first row.
                lTotalRecs = 0;
                while (reader.Read()) lTotalRecs++;
                reader.Close();
                reader = Conn.GetDataReader(strsql);
            }
            // Call Recordset Selected event
            TransferBack.Recordset_Selected(reader);
            // The reader is returned open after Recordset_Selected has seen it; closing it is left
            // to the caller.
            return reader;
        }

		//
		// Load row based on key values
		//
		public bool LoadRow() {
			// Loads one row selected by TransferBack.KeyFilter into the field values;
			// Row_Selecting can rewrite that filter before it is used.
			OdbcDataReader RsRow = null;

			// Call Row Selecting event
			string sFilter = TransferBack.KeyFilter;
			TransferBack.Row_Selecting(ref sFilter);
			// The possibly rewritten filter is stored on the table object before its SQL is read.
			TransferBack.CurrentFilter = sFilter;
			string sSql = TransferBack.SQL;

            try
            {
                // When no row comes back the method returns false and the field values are left as
                // they were.
                RsRow = Conn.GetTempDataReader(sSql);
                if (!RsRow.Read())
                {
                    return false;
                }
                else
                {
                    // Get the field contents
                    LoadRowValues(ref RsRow);

                    // Call Row Selected event
                    TransferBack.Row_Selected(RsRow);
                    return true;
                }
            }
            catch
            {
                // Any exception, including one from a missing column in LoadRowValues, becomes a
                // false return instead of propagating.
                return false;
            }
            finally
            {
                // The finally block runs on every return path, so the temporary reader is closed
                // in each case.
                Conn.CloseTempDataReader();
            }
        }

		//
		// Load row values from recordset
		//
        public void LoadRowValues(ref OdbcDataReader RsRow)
        {
            // Copies 20 columns by name into the fields' DbValue; the reader must already be on a
            // row, and OdbcDataReader's indexer throws IndexOutOfRangeException for a column name
            // the query did not return.
            TransferBack.CustomersID.DbValue = RsRow["CustomersID"];
            TransferBack.CustomersCallType.DbValue = RsRow["CustomersCallType"];
            TransferBack.CustomersCallcenter.DbValue = RsRow["CustomersCallcenter"];
            TransferBack.CustomersProduct.DbValue = RsRow["CustomersProduct"];
            TransferBack.CustomersCampaign.DbValue = RsRow["CustomersCampaign"];
            TransferBack.CustomersOrigin.DbValue = RsRow["CustomersOrigin"];
            TransferBack.CustomersAGCallDate.DbValue = RsRow["CustomersAGCallDate"];
            TransferBack.CustomersAGResult.DbValue = RsRow["CustomersAGResult"];
            TransferBack.CustomersQCCallDate.DbValue = RsRow["CustomersQCCallDate"];
            TransferBack.CustomersQCResult.DbValue = RsRow["CustomersQCResult"];
            TransferBack.CustomersBookDate.DbValue = RsRow["CustomersBookDate"];
            TransferBack.CustomersPhoneNumber.DbValue = RsRow["CustomersPhoneNumber"];
            TransferBack.CustomersFirstname.DbValue = RsRow["CustomersFirstname"];
            TransferBack.CustomersLastname.DbValue = RsRow["CustomersLastname"];
            TransferBack.CustomersPayAmount.DbValue = RsRow["CustomersPayAmount"];
            TransferBack.CustomersPayMonthPeriod.DbValue = RsRow["CustomersPayMonthPeriod"];
            TransferBack.CustomersBankOK.DbValue = RsRow["CustomersBankOK"];
            TransferBack.CustomersCancelDate.DbValue = RsRow["CustomersCancelDate"];
            TransferBack.CustomersAddedDate.DbValue = RsRow["CustomersAddedDate"];
            TransferBack.CustomersCCAdmin.DbValue = RsRow["CustomersCCAdmin"];
        }

		// Render row values based on field settings
		public void RenderRow() {

            // Call Row_Rendering event
            TransferBack.Row_Rendering();
            // common render codes for all row types

            // CustomersID

            TransferBack.CustomersID.CellCssStyle = "width: 100px; white-space: nowrap;";
            // Every field has its cell style, CSS class and attribute collections reset on each
            // call, so styling from a previously rendered row does not carry over; view text is
            // built only for view rows.
            TransferBack.CustomersID.CellCssClass = "";
            TransferBack.CustomersID.CellAttrs.Clear();  TransferBack.CustomersID.ViewAttrs.Clear();  TransferBack.CustomersID.EditAttrs.Clear();

            // CustomersCallType
            TransferBack.CustomersCallType.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersCallType.CellCssClass = "";
            TransferBack.CustomersCallType.CellAttrs.Clear();  TransferBack.CustomersCallType.ViewAttrs.Clear();  TransferBack.CustomersCallType.EditAttrs.Clear();

            // CustomersCallcenter
            TransferBack.CustomersCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersCallcenter.CellCssClass = "";
            TransferBack.CustomersCallcenter.CellAttrs.Clear();  TransferBack.CustomersCallcenter.ViewAttrs.Clear();  TransferBack.CustomersCallcenter.EditAttrs.Clear();

            // CustomersProduct
            TransferBack.CustomersProduct.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersProduct.CellCssClass = "";
            TransferBack.CustomersProduct.CellAttrs.Clear();  TransferBack.CustomersProduct.ViewAttrs.Clear();  TransferBack.CustomersProduct.EditAttrs.Clear();

            // CustomersCampaign
            TransferBack.CustomersCampaign.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersCampaign.CellCssClass = "";
            TransferBack.CustomersCampaign.CellAttrs.Clear();  TransferBack.CustomersCampaign.ViewAttrs.Clear();  TransferBack.CustomersCampaign.EditAttrs.Clear();

            // CustomersOrigin
            TransferBack.CustomersOrigin.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersOrigin.CellCssClass = "";
            TransferBack.CustomersOrigin.CellAttrs.Clear();  TransferBack.CustomersOrigin.ViewAttrs.Clear();  TransferBack.CustomersOrigin.EditAttrs.Clear();

            // CustomersAGCallDate
            TransferBack.CustomersAGCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersAGCallDate.CellCssClass = "";
            TransferBack.CustomersAGCallDate.CellAttrs.Clear();  TransferBack.CustomersAGCallDate.ViewAttrs.Clear();  TransferBack.CustomersAGCallDate.EditAttrs.Clear();

            // CustomersAGResult
            TransferBack.CustomersAGResult.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersAGResult.CellCssClass = "";
            TransferBack.CustomersAGResult.CellAttrs.Clear();  TransferBack.CustomersAGResult.ViewAttrs.Clear();  TransferBack.CustomersAGResult.EditAttrs.Clear();

            // CustomersQCCallDate
            TransferBack.CustomersQCCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersQCCallDate.CellCssClass = "";
            TransferBack.CustomersQCCallDate.CellAttrs.Clear();  TransferBack.CustomersQCCallDate.ViewAttrs.Clear();  TransferBack.CustomersQCCallDate.EditAttrs.Clear();

            // CustomersQCResult
            TransferBack.CustomersQCResult.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersQCResult.CellCssClass = "";
            TransferBack.CustomersQCResult.CellAttrs.Clear();  TransferBack.CustomersQCResult.ViewAttrs.Clear();  TransferBack.CustomersQCResult.EditAttrs.Clear();

            // CustomersBookDate
            TransferBack.CustomersBookDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersBookDate.CellCssClass = "";
            TransferBack.CustomersBookDate.CellAttrs.Clear();  TransferBack.CustomersBookDate.ViewAttrs.Clear();  TransferBack.CustomersBookDate.EditAttrs.Clear();

            // CustomersPhoneNumber
            TransferBack.CustomersPhoneNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersPhoneNumber.CellCssClass = "";
            TransferBack.CustomersPhoneNumber.CellAttrs.Clear();  TransferBack.CustomersPhoneNumber.ViewAttrs.Clear();  TransferBack.CustomersPhoneNumber.EditAttrs.Clear();

            // CustomersFirstname
            TransferBack.CustomersFirstname.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersFirstname.CellCssClass = "";
            TransferBack.CustomersFirstname.CellAttrs.Clear();  TransferBack.CustomersFirstname.ViewAttrs.Clear();  TransferBack.CustomersFirstname.EditAttrs.Clear();

            // CustomersLastname
            TransferBack.CustomersLastname.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersLastname.CellCssClass = "";
            TransferBack.CustomersLastname.CellAttrs.Clear();  TransferBack.CustomersLastname.ViewAttrs.Clear();  TransferBack.CustomersLastname.EditAttrs.Clear();

            // CustomersPayAmount
            TransferBack.CustomersPayAmount.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersPayAmount.CellCssClass = "";
            TransferBack.CustomersPayAmount.CellAttrs.Clear();  TransferBack.CustomersPayAmount.ViewAttrs.Clear();  TransferBack.CustomersPayAmount.EditAttrs.Clear();

            // CustomersPayMonthPeriod
            TransferBack.CustomersPayMonthPeriod.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersPayMonthPeriod.CellCssClass = "";
            TransferBack.CustomersPayMonthPeriod.CellAttrs.Clear();  TransferBack.CustomersPayMonthPeriod.ViewAttrs.Clear();  TransferBack.CustomersPayMonthPeriod.EditAttrs.Clear();

            // CustomersBankOK
            TransferBack.CustomersBankOK.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersBankOK.CellCssClass = "";
            TransferBack.CustomersBankOK.CellAttrs.Clear();  TransferBack.CustomersBankOK.ViewAttrs.Clear();  TransferBack.CustomersBankOK.EditAttrs.Clear();

            // CustomersCancelDate
            TransferBack.CustomersCancelDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersCancelDate.CellCssClass = "";
            TransferBack.CustomersCancelDate.CellAttrs.Clear();  TransferBack.CustomersCancelDate.ViewAttrs.Clear();  TransferBack.CustomersCancelDate.EditAttrs.Clear();

            // CustomersAddedDate
            TransferBack.CustomersAddedDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersAddedDate.CellCssClass = "";
            TransferBack.CustomersAddedDate.CellAttrs.Clear();  TransferBack.CustomersAddedDate.ViewAttrs.Clear();  TransferBack.CustomersAddedDate.EditAttrs.Clear();

            // CustomersCCAdmin
            TransferBack.CustomersCCAdmin.CellCssStyle = "width: 100px; white-space: nowrap;";
            TransferBack.CustomersCCAdmin.CellCssClass = "";
            TransferBack.CustomersCCAdmin.CellAttrs.Clear();  TransferBack.CustomersCCAdmin.ViewAttrs.Clear();  TransferBack.CustomersCCAdmin.EditAttrs.Clear();
            // For view rows each of the 20 fields gets a ViewValue, a style and empty custom
            // attributes.
            if (TransferBack.RowType == EW_ROWTYPE_VIEW) { // View row

                // CustomersID
                TransferBack.CustomersID.ViewValue = TransferBack.CustomersID.CurrentValue;
                TransferBack.CustomersID.CssStyle = "";
                TransferBack.CustomersID.CssClass = "";
                TransferBack.CustomersID.ViewCustomAttributes = "";

                // CustomersCallType
                if (!XTR7_CallcentermaskeCY.ew_NotEmpty(TransferBack.CustomersCallType.CurrentValue)) {
                    TransferBack.CustomersCallType.ViewValue = DBNull.Value;
                } else {
                // With a call type of 4 the statement becomes "SELECT [CallTypesType] FROM
                // [CallTypes] WHERE ([CallTypesID] = 4) ORDER BY [CallTypesID] Asc", the value as
                // returned by ew_AdjustSql.
                sFilterWrk = "[CallTypesID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(TransferBack.CustomersCallType.CurrentValue);
                sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
                sWhereWrk = "";
                if (sFilterWrk != "") {
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CallTypesID] Asc";
                drWrk = Conn.GetTempDataReader(sSqlWrk);
                // Only the first row is read; with no match the raw ID is shown instead of a name.
                if (drWrk.Read()) {
                    TransferBack.CustomersCallType.ViewValue = drWrk["CallTypesType"];
                } else {
                    TransferBack.CustomersCallType.ViewValue = TransferBack.CustomersCallType.CurrentValue;
                }
                // The temporary reader is closed before the next lookup opens another.
                Conn.CloseTempDataReader();
                }
                // The name or raw ID is shown upper-cased.
                TransferBack.CustomersCallType.ViewValue = Convert.ToString(TransferBack.CustomersCallType.ViewValue).ToUpper();
                TransferBack.CustomersCallType.CssStyle = "";
                TransferBack.CustomersCallType.CssClass = "";
                TransferBack.CustomersCallType.ViewCustomAttributes = "";

                // CustomersCallcenter
                if (!XTR7_CallcentermaskeCY.ew_NotEmpty(TransferBack.CustomersCallcenter.CurrentValue)) {
                    TransferBack.CustomersCallcenter.ViewValue = DBNull.Value;
                } else {
                // The call-center lookup also requires an ID above 1, an active record and a
                // parent ID above 0; a call center outside those conditions finds no row and shows
                // its raw ID.
                sFilterWrk = "[CallcentersID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(TransferBack.CustomersCallcenter.CurrentValue);
                sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
                sWhereWrk = "([CallcentersID] > 1)";
                if (sWhereWrk != "") sWhereWrk += " AND ";
                // The assembled clause reads "([CallcentersID] > 1) AND ([CallcentersActive] = 1
                // AND [CallcentersParentID] > 0) AND ([CallcentersID] = n)".
                sWhereWrk += "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
                if (sFilterWrk != "") {
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CallcentersName] Asc";
                drWrk = Conn.GetTempDataReader(sSqlWrk);
                if (drWrk.Read()) {
                    TransferBack.CustomersCallcenter.ViewValue = drWrk["CallcentersName"];
                } else {
                    TransferBack.CustomersCallcenter.ViewValue = TransferBack.CustomersCallcenter.CurrentValue;
                }
                Conn.CloseTempDataReader();
                }
                TransferBack.CustomersCallcenter.ViewValue = Convert.ToString(TransferBack.CustomersCallcenter.ViewValue).ToUpper();
                TransferBack.CustomersCallcenter.CssStyle = "";
                TransferBack.CustomersCallcenter.CssClass = "";
                TransferBack.CustomersCallcenter.ViewCustomAttributes = "";

                // CustomersProduct
                if (!XTR7_CallcentermaskeCY.ew_NotEmpty(TransferBack.CustomersProduct.CurrentValue)) {
                    TransferBack.CustomersProduct.ViewValue = DBNull.Value;
                } else {
                // The product field holds comma-separated IDs; each is trimmed, non-numeric items
                // are skipped and the rest are joined with OR, so "3, x, 9" gives "[ProductsID] =
                // 3 OR [ProductsID] = 9".
                arwrk = Convert.ToString(TransferBack.CustomersProduct.CurrentValue).Split(new char[] {','});
                sFilterWrk = "";
                foreach (string wrkitem in arwrk) {
                	if (!Information.IsNumeric(wrkitem.Trim())) continue; // Prevent SQL injection
                	if (sFilterWrk != "") sFilterWrk += " OR ";
				    sFilterWrk += "[ProductsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(wrkitem.Trim()); // Use trimmed parameters
                }
                sSqlWrk = "SELECT [ProductsName], [ProductsPrice] FROM [Products]";
                sWhereWrk = "";
                if (sFilterWrk != "") {
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [ProductsName] Asc";
                // Unlike the single-value lookups, every matching product row is used, ordered by
                // name.
                RsWrk = Conn.GetRows(sSqlWrk);
                TransferBack.CustomersProduct.ViewValue = "";
                for (int i = 0; i < RsWrk.Count; i++) {
                	odwrk = (OrderedDictionary) RsWrk[i];
                	// Each product adds its name, ew_ValueSeparator(i) and its price;
                	// ew_ViewOptionSeparator goes between products but not after the last.
                	TransferBack.CustomersProduct.ViewValue = string.Concat(TransferBack.CustomersProduct.ViewValue, odwrk["ProductsName"]);
                    TransferBack.CustomersProduct.ViewValue += XTR7_CallcentermaskeCY.ew_ValueSeparator(i) + odwrk["ProductsPrice"];
              	if (i < RsWrk.Count-1)
                  TransferBack.CustomersProduct.ViewValue += XTR7_CallcentermaskeCY.ew_ViewOptionSeparator(i);
                }
                }
                // The combined product text is shown upper-cased.
                TransferBack.CustomersProduct.ViewValue = Convert.ToString(TransferBack.CustomersProduct.ViewValue).ToUpper();
                TransferBack.CustomersProduct.CssStyle = "";
                TransferBack.CustomersProduct.CssClass = "";
                TransferBack.CustomersProduct.ViewCustomAttributes = "";

                // CustomersCampaign
                if (!XTR7_CallcentermaskeCY.ew_NotEmpty(TransferBack.CustomersCampaign.CurrentValue)) {
                    TransferBack.CustomersCampaign.ViewValue = DBNull.Value;
                } else {
                // The campaign lookup works like the call-type one, but its result is trimmed
                // rather than upper-cased.
                sFilterWrk = "[CampaignsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(TransferBack.CustomersCampaign.CurrentValue);
                sSqlWrk = "SELECT [CampaignsName] FROM [Campaigns]";
                sWhereWrk = "";
                if (sFilterWrk != "") {
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [CampaignsName] Asc";
                drWrk = Conn.GetTempDataReader(sSqlWrk);
                if (drWrk.Read()) {
                    TransferBack.CustomersCampaign.ViewValue = drWrk["CampaignsName"];
                } else {
                    TransferBack.CustomersCampaign.ViewValue = TransferBack.CustomersCampaign.CurrentValue;
                }
                Conn.CloseTempDataReader();
                }
                TransferBack.CustomersCampaign.ViewValue = Convert.ToString(TransferBack.CustomersCampaign.ViewValue).Trim();
                TransferBack.CustomersCampaign.CssStyle = "";
                TransferBack.CustomersCampaign.CssClass = "";
                TransferBack.CustomersCampaign.ViewCustomAttributes = "";

                // CustomersOrigin
                TransferBack.CustomersOrigin.ViewValue = TransferBack.CustomersOrigin.CurrentValue;
                TransferBack.CustomersOrigin.ViewValue = Convert.ToString(TransferBack.CustomersOrigin.ViewValue).Trim();
                TransferBack.CustomersOrigin.CssStyle = "";
                TransferBack.CustomersOrigin.CssClass = "";
                TransferBack.CustomersOrigin.ViewCustomAttributes = "";

                // CustomersAGCallDate
                TransferBack.CustomersAGCallDate.ViewValue = TransferBack.CustomersAGCallDate.CurrentValue;
                // Each of the five date fields is formatted by ew_FormatDateTime with the same
                // format argument.
                TransferBack.CustomersAGCallDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(TransferBack.CustomersAGCallDate.ViewValue, 7);
                TransferBack.CustomersAGCallDate.CssStyle = "";
                TransferBack.CustomersAGCallDate.CssClass = "";
                TransferBack.CustomersAGCallDate.ViewCustomAttributes = "";

                // CustomersAGResult
                if ((!Convert.IsDBNull(TransferBack.CustomersAGResult.CurrentValue))) {
                    switch (Convert.ToString(TransferBack.CustomersAGResult.CurrentValue)) {
                        case "0":
                            TransferBack.CustomersAGResult.ViewValue = "&nbsp;";
                            break;
                        case "1":
                            TransferBack.CustomersAGResult.ViewValue = "<img src=\"images/AG-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-OK\">";
                            // For code 1 the QC result overrides the image: QC 1 gives AGQC-OK and
                            // QC 3 gives AGQC-ST; any other QC value keeps AG-OK.
                            if (XTR7_CallcentermaskeCY.ew_SameStr(TransferBack.CustomersQCResult.CurrentValue, "1"))
                                TransferBack.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
                            if (XTR7_CallcentermaskeCY.ew_SameStr(TransferBack.CustomersQCResult.CurrentValue, "3"))
                                TransferBack.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
                            break;
                        case "2":
                            TransferBack.CustomersAGResult.ViewValue = "<img src=\"images/AG-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-NE\">";
                            break;
                        case "3":
                            TransferBack.CustomersAGResult.ViewValue = "<img src=\"images/AG-KI.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-KI\">";
                            break;
                        case "4":
                            TransferBack.CustomersAGResult.ViewValue = "<img src=\"images/AG-FN.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-FN\">";
                            break;
                        case "5":
                            TransferBack.CustomersAGResult.ViewValue = "<img src=\"images/AG-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-WV\">";
                            break;
                        default:
                            TransferBack.CustomersAGResult.ViewValue = TransferBack.CustomersAGResult.CurrentValue;
                            break;
                    }
                } else {
                    TransferBack.CustomersAGResult.ViewValue = DBNull.Value;
                }
                // The result columns shown as images are bold and centred.
                TransferBack.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
                TransferBack.CustomersAGResult.CssClass = "";
                TransferBack.CustomersAGResult.ViewCustomAttributes = "";

                // CustomersQCCallDate
                TransferBack.CustomersQCCallDate.ViewValue = TransferBack.CustomersQCCallDate.CurrentValue;
                TransferBack.CustomersQCCallDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(TransferBack.CustomersQCCallDate.ViewValue, 7);
                TransferBack.CustomersQCCallDate.CssStyle = "";
                TransferBack.CustomersQCCallDate.CssClass = "";
                TransferBack.CustomersQCCallDate.ViewCustomAttributes = "";

                // CustomersQCResult
                if ((!Convert.IsDBNull(TransferBack.CustomersQCResult.CurrentValue))) {
                    // QC codes map 0 to blank, 1 to 4 to images and 5 to the plain text "QC-EV";
                    // other values are shown raw.
                    switch (Convert.ToString(TransferBack.CustomersQCResult.CurrentValue)) {
                        case "0":
                            TransferBack.CustomersQCResult.ViewValue = "&nbsp;";
                            break;
                        case "1":
                            TransferBack.CustomersQCResult.ViewValue = "<img src=\"images/QC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
                            break;
                        case "2":
                            TransferBack.CustomersQCResult.ViewValue = "<img src=\"images/QC-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-NE\">";
                            break;
                        case "3":
                            TransferBack.CustomersQCResult.ViewValue = "<img src=\"images/QC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
                            break;
                        case "4":
                            TransferBack.CustomersQCResult.ViewValue = "<img src=\"images/QC-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-WV\">";
                            break;
                        case "5":
                            TransferBack.CustomersQCResult.ViewValue = "QC-EV";
                            break;
                        default:
                            TransferBack.CustomersQCResult.ViewValue = TransferBack.CustomersQCResult.CurrentValue;
                            break;
                    }
                } else {
                    TransferBack.CustomersQCResult.ViewValue = DBNull.Value;
                }
                TransferBack.CustomersQCResult.CssStyle = "font-weight:bold;text-align:center;";
                TransferBack.CustomersQCResult.CssClass = "";
                TransferBack.CustomersQCResult.ViewCustomAttributes = "";

                // CustomersBookDate
                TransferBack.CustomersBookDate.ViewValue = TransferBack.CustomersBookDate.CurrentValue;
                TransferBack.CustomersBookDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(TransferBack.CustomersBookDate.ViewValue, 7);
                TransferBack.CustomersBookDate.CssStyle = "";
                TransferBack.CustomersBookDate.CssClass = "";
                TransferBack.CustomersBookDate.ViewCustomAttributes = "";

                // CustomersPhoneNumber
                TransferBack.CustomersPhoneNumber.ViewValue = TransferBack.CustomersPhoneNumber.CurrentValue;
                TransferBack.CustomersPhoneNumber.ViewValue = Convert.ToString(TransferBack.CustomersPhoneNumber.ViewValue).Trim();
                TransferBack.CustomersPhoneNumber.CssStyle = "";
                TransferBack.CustomersPhoneNumber.CssClass = "";
                TransferBack.CustomersPhoneNumber.ViewCustomAttributes = "";

                // CustomersFirstname
                TransferBack.CustomersFirstname.ViewValue = TransferBack.CustomersFirstname.CurrentValue;
                TransferBack.CustomersFirstname.ViewValue = Convert.ToString(TransferBack.CustomersFirstname.ViewValue).ToUpper();
                TransferBack.CustomersFirstname.CssStyle = "";
                TransferBack.CustomersFirstname.CssClass = "";
                TransferBack.CustomersFirstname.ViewCustomAttributes = "";

                // CustomersLastname
                TransferBack.CustomersLastname.ViewValue = TransferBack.CustomersLastname.CurrentValue;
                TransferBack.CustomersLastname.ViewValue = Convert.ToString(TransferBack.CustomersLastname.ViewValue).ToUpper();
                TransferBack.CustomersLastname.CssStyle = "";
                TransferBack.CustomersLastname.CssClass = "";
                TransferBack.CustomersLastname.ViewCustomAttributes = "";

                // CustomersPayAmount
                TransferBack.CustomersPayAmount.ViewValue = TransferBack.CustomersPayAmount.CurrentValue;
                // The amount is formatted by ew_FormatNumber with 2 and default settings for the
                // three TriState options, then right-aligned.
                TransferBack.CustomersPayAmount.ViewValue = XTR7_CallcentermaskeCY.ew_FormatNumber(TransferBack.CustomersPayAmount.ViewValue, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
                TransferBack.CustomersPayAmount.CssStyle = "text-align:right;";
                TransferBack.CustomersPayAmount.CssClass = "";
                TransferBack.CustomersPayAmount.ViewCustomAttributes = "";

                // CustomersPayMonthPeriod
                if ((!Convert.IsDBNull(TransferBack.CustomersPayMonthPeriod.CurrentValue))) {
                    switch (Convert.ToString(TransferBack.CustomersPayMonthPeriod.CurrentValue)) {
                        case "1":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "1";
                            break;
                        case "2":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "2";
                            break;
                        case "3":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "3";
                            break;
                        case "4":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "4";
                            break;
                        case "5":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "5";
                            break;
                        case "6":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "6";
                            break;
                        case "7":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "7";
                            break;
                        case "8":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "8";
                            break;
                        case "9":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "9";
                            break;
                        case "10":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "10";
                            break;
                        case "11":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "11";
                            break;
                        case "12":
                            TransferBack.CustomersPayMonthPeriod.ViewValue = "12";
                            break;
                        default:
                            TransferBack.CustomersPayMonthPeriod.ViewValue = TransferBack.CustomersPayMonthPeriod.CurrentValue;
                            break;
                    }
                } else {
                    TransferBack.CustomersPayMonthPeriod.ViewValue = DBNull.Value;
                }
                TransferBack.CustomersPayMonthPeriod.CssStyle = "text-align:right;";
                TransferBack.CustomersPayMonthPeriod.CssClass = "";
                TransferBack.CustomersPayMonthPeriod.ViewCustomAttributes = "";

                // CustomersBankOK
                if ((!Convert.IsDBNull(TransferBack.CustomersBankOK.CurrentValue))) {
                    // Bank status 0 shows a blank cell and 1 to 4 show images; other values are
                    // shown raw.
                    switch (Convert.ToString(TransferBack.CustomersBankOK.CurrentValue)) {
                        case "0":
                            TransferBack.CustomersBankOK.ViewValue = "&nbsp;";
                            break;
                        case "1":
                            TransferBack.CustomersBankOK.ViewValue = "<img src=\"images/Bank-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-OK\">";
                            break;
                        case "2":
                            TransferBack.CustomersBankOK.ViewValue = "<img src=\"images/Post-WDR.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Post-WDR\">";
                            break;
                        case "3":
                            TransferBack.CustomersBankOK.ViewValue = "<img src=\"images/Bank-WDR.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-WDR\">";
                            break;
                        case "4":
                            TransferBack.CustomersBankOK.ViewValue = "<img src=\"images/Bank-RLS.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-RLS\">";
                            break;
                        default:
                            TransferBack.CustomersBankOK.ViewValue = TransferBack.CustomersBankOK.CurrentValue;
                            break;
                    }
                } else {
                    TransferBack.CustomersBankOK.ViewValue = DBNull.Value;
                }
                TransferBack.CustomersBankOK.CssStyle = "font-weight:bold;text-align:center;";
                TransferBack.CustomersBankOK.CssClass = "";
                TransferBack.CustomersBankOK.ViewCustomAttributes = "";

                // CustomersCancelDate
                TransferBack.CustomersCancelDate.ViewValue = TransferBack.CustomersCancelDate.CurrentValue;
                TransferBack.CustomersCancelDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(TransferBack.CustomersCancelDate.ViewValue, 7);
                TransferBack.CustomersCancelDate.CssStyle = "";
                TransferBack.CustomersCancelDate.CssClass = "";
                TransferBack.CustomersCancelDate.ViewCustomAttributes = "";

                // CustomersAddedDate
                TransferBack.CustomersAddedDate.ViewValue = TransferBack.CustomersAddedDate.CurrentValue;
                TransferBack.CustomersAddedDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(TransferBack.CustomersAddedDate.ViewValue, 7);
                TransferBack.CustomersAddedDate.CssStyle = "";
                TransferBack.CustomersAddedDate.CssClass = "";
                TransferBack.CustomersAddedDate.ViewCustomAttributes = "";

                // CustomersCCAdmin
                if (!XTR7_CallcentermaskeCY.ew_NotEmpty(TransferBack.CustomersCCAdmin.CurrentValue)) {
                    TransferBack.CustomersCCAdmin.ViewValue = DBNull.Value;
                } else {
                // The admin lookup only matches admins whose level is 1; any other admin finds no
                // row and shows the raw ID.
                sFilterWrk = "[AdminsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(TransferBack.CustomersCCAdmin.CurrentValue);
                sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
                sWhereWrk = "";
                // sWhereWrk was just cleared, so the level condition starts the clause:
                // "([AdminsLevel] = 1) AND ([AdminsID] = n)".
                if (sWhereWrk != "") sWhereWrk += " AND ";
                sWhereWrk += "([AdminsLevel] = 1)";
                if (sFilterWrk != "") {
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "(" + sFilterWrk + ")";
                }
                if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
                sSqlWrk += " ORDER BY [AdminsName] Asc";
                drWrk = Conn.GetTempDataReader(sSqlWrk);
                if (drWrk.Read()) {
                    TransferBack.CustomersCCAdmin.ViewValue = drWrk["AdminsName"];
                } else {
                    TransferBack.CustomersCCAdmin.ViewValue = TransferBack.CustomersCCAdmin.CurrentValue;
                }
                Conn.CloseTempDataReader();
                }
                // The admin name or raw ID is shown upper-cased.
                TransferBack.CustomersCCAdmin.ViewValue = Convert.ToString(TransferBack.CustomersCCAdmin.ViewValue).ToUpper();
                TransferBack.CustomersCCAdmin.CssStyle = "";
                TransferBack.CustomersCCAdmin.CssClass = "";
                TransferBack.CustomersCCAdmin.ViewCustomAttributes = "";

                // CustomersID
                TransferBack.CustomersID.HrefValue = "";
                TransferBack.CustomersID.TooltipValue = "";

                // CustomersCallType
                TransferBack.CustomersCallType.HrefValue = "";
                TransferBack.CustomersCallType.TooltipValue = "";

                // CustomersCallcenter
                TransferBack.CustomersCallcenter.HrefValue = "";
                TransferBack.CustomersCallcenter.TooltipValue = "";

                // CustomersProduct
                TransferBack.CustomersProduct.HrefValue = "";
                TransferBack.CustomersProduct.TooltipValue = "";

                // CustomersCampaign
                TransferBack.CustomersCampaign.HrefValue = "";
                TransferBack.CustomersCampaign.TooltipValue = "";

                // CustomersOrigin
                TransferBack.CustomersOrigin.HrefValue = "";
                TransferBack.CustomersOrigin.TooltipValue = "";

                // CustomersAGCallDate
                TransferBack.CustomersAGCallDate.HrefValue = "";
                TransferBack.CustomersAGCallDate.TooltipValue = "";

                // CustomersAGResult
                TransferBack.CustomersAGResult.HrefValue = "";
                TransferBack.CustomersAGResult.TooltipValue = "";

                // CustomersQCCallDate
                TransferBack.CustomersQCCallDate.HrefValue = "";
                TransferBack.CustomersQCCallDate.TooltipValue = "";

                // CustomersQCResult
                TransferBack.CustomersQCResult.HrefValue = "";
                TransferBack.CustomersQCResult.TooltipValue = "";

                // CustomersBookDate
                TransferBack.CustomersBookDate.HrefValue = "";
                TransferBack.CustomersBookDate.TooltipValue = "";

                // CustomersPhoneNumber
                TransferBack.CustomersPhoneNumber.HrefValue = "";
                TransferBack.CustomersPhoneNumber.TooltipValue = "";

                // CustomersFirstname
                TransferBack.CustomersFirstname.HrefValue = "";
                TransferBack.CustomersFirstname.TooltipValue = "";

                // CustomersLastname
                TransferBack.CustomersLastname.HrefValue = "";
                TransferBack.CustomersLastname.TooltipValue = "";

                // CustomersPayAmount
                TransferBack.CustomersPayAmount.HrefValue = "";
                TransferBack.CustomersPayAmount.TooltipValue = "";

                // CustomersPayMonthPeriod
                TransferBack.CustomersPayMonthPeriod.HrefValue = "";
                TransferBack.CustomersPayMonthPeriod.TooltipValue = "";

                // CustomersBankOK
                TransferBack.CustomersBankOK.HrefValue = "";
                TransferBack.CustomersBankOK.TooltipValue = "";

                // CustomersCancelDate
                TransferBack.CustomersCancelDate.HrefValue = "";
                TransferBack.CustomersCancelDate.TooltipValue = "";

                // CustomersAddedDate
                TransferBack.CustomersAddedDate.HrefValue = "";
                TransferBack.CustomersAddedDate.TooltipValue = "";

                // CustomersCCAdmin
                TransferBack.CustomersCCAdmin.HrefValue = "";
                TransferBack.CustomersCCAdmin.TooltipValue = "";
            }
            // Row_Rendered runs for every row type except the aggregate-init row.
            if (TransferBack.RowType != EW_ROWTYPE_AGGREGATEINIT) // Aggregate row not initial
                TransferBack.Row_Rendered();
        } // End of RenderRow

        //
        // Write Audit Trail start/end for grid update
        //
        public void WriteAuditTrailDummy(string typ)
        {
            // Writes one batch marker entry with a time-based ID, the script path, the current
            // user, the action text, the table name and the client IP; the field, key and value
            // columns are left empty.
            string table = "TransferBack";
            DateTime dt = System.DateTime.Now;
            // The ID is 14 digits of local time (year, month, day, 24-hour hour, minute, second),
            // so markers written within the same second share it.
            string id = dt.ToString("yyyyMMddHHmmss");
            // SCRIPT_NAME is the virtual path of the requested page.
            string scrpt = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string curUser = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
            string action = typ;
            // The action is the phrase passed in, such as the batch begin, success or rollback
            // text.
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, XTR7_CallcentermaskeCY.ew_CurrentUserIP(), "", "", "");
        }

        //
        // Write Audit Trail
        //
        public void WriteAuditTrailOnDelete(OrderedDictionary RsSrc)
        {

            // Get key value
            string table = "TransferBack";
            // Writes one audit entry per field of a deleted row, 20 in all, each carrying the same
            // ID, user and key.
            string key = "";
            string action = "D"; // Deleted

            DateTime dt = System.DateTime.Now;
            // The ID is computed once, so all 20 entries for this row share it.
            string id = dt.ToString("yyyyMMddHHmmss");
            string scrpt = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
            string curUser = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
            // key starts empty, so the separator branch is skipped and the key is just the row's
            // CustomersID text.
            if (key != "")
                key += ",";
            // The key identifies the deleted record in every entry written below.
            key += Convert.ToString(RsSrc["CustomersID"]);
            object oldvalue;

            oldvalue = RsSrc["CustomersID"];
            // Each entry records the field name and its old value; the new value is empty because
            // the row no longer exists.
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersID", key, oldvalue, "");
            oldvalue = RsSrc["CustomersCallType"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersCallType", key, oldvalue, "");
            oldvalue = RsSrc["CustomersCallcenter"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersCallcenter", key, oldvalue, "");
            oldvalue = RsSrc["CustomersProduct"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersProduct", key, oldvalue, "");
            oldvalue = RsSrc["CustomersCampaign"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersCampaign", key, oldvalue, "");
            oldvalue = RsSrc["CustomersOrigin"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersOrigin", key, oldvalue, "");
            oldvalue = RsSrc["CustomersAGCallDate"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersAGCallDate", key, oldvalue, "");
            oldvalue = RsSrc["CustomersAGResult"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersAGResult", key, oldvalue, "");
            oldvalue = RsSrc["CustomersQCCallDate"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersQCCallDate", key, oldvalue, "");
            oldvalue = RsSrc["CustomersQCResult"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersQCResult", key, oldvalue, "");
            oldvalue = RsSrc["CustomersBookDate"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersBookDate", key, oldvalue, "");
            oldvalue = RsSrc["CustomersPhoneNumber"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersPhoneNumber", key, oldvalue, "");
            oldvalue = RsSrc["CustomersFirstname"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersFirstname", key, oldvalue, "");
            oldvalue = RsSrc["CustomersLastname"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersLastname", key, oldvalue, "");
            oldvalue = RsSrc["CustomersPayAmount"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersPayAmount", key, oldvalue, "");
            oldvalue = RsSrc["CustomersPayMonthPeriod"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersPayMonthPeriod", key, oldvalue, "");
            oldvalue = RsSrc["CustomersBankOK"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersBankOK", key, oldvalue, "");
            oldvalue = RsSrc["CustomersCancelDate"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersCancelDate", key, oldvalue, "");
            oldvalue = RsSrc["CustomersAddedDate"];
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersAddedDate", key, oldvalue, "");
            oldvalue = RsSrc["CustomersCCAdmin"];
            // CustomersCCAdmin is the last of the 20 fields logged, matching the order used in
            // LoadRowValues.
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, curUser, action, table, "CustomersCCAdmin", key, oldvalue, "");
        }

		// Page Load event
		public void Page_Load() {

            // Enter your code here
		}

		// Page Unload event
		public void Page_Unload() {

            // Enter your code here
		}

        //
        // Page Redirecting event
        //
        public void Page_Redirecting(ref string url) {
        }

        //
        // Message Showing event
        //
        public void Message_Showing(ref string msg) {
        }
    }
}
