/*
 * Serves a confirm-and-delete page for rows of the Customers table. The outer page creates the
 * nested cCustomers_delete object on load, initialises it, turns off caching, runs Page_Main, and
 * disposes the object on unload. Page_Init checks login, password expiry, delete permission and
 * user ID before Page_Main runs, and redirects through Page_Terminate when a check fails.
 * Page_Main turns a CustomersID query value or posted key_m values into an OR filter of numeric
 * keys and stores it as Customers.CurrentFilter; on a posted action of D it calls DeleteRows,
 * which deletes inside one transaction and then removes voice files and writes audit entries after
 * commit. LoadRecordset, LoadRow, LoadRowValues and RenderRow read rows under the current filter
 * and turn each column into display text, resolving foreign keys through separate lookup queries.
 */
using System;
using Microsoft.VisualBasic;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Web;
using System.Web.UI;

public partial class Customersdelete : XTR7_CallcentermaskeCY {
  /// <summary>
  /// Created anew in each Page_Load and disposed in Page_Unload. The null check there covers a
  /// request in which Page_Load never assigned it.
  /// </summary>
  public Customersdelete.cCustomers_delete Customers_delete;

  //
  // Page_Load
  //
  protected void Page_Load(Object sender, EventArgs e) {
	// The nested object receives this page as its parent. Its constructor stores the table objects
	// on that parent through the property setters, so both classes share the same table instances.
	Customers_delete = new cCustomers_delete(this);
	// Page_Init runs the login and permission checks. A failed check redirects, and
	// Response.Redirect with one argument ends the response, so Page_Main below is not reached in
	// that case.
	Customers_delete.Page_Init();
	// Buffering is on before Page_Main runs, so Page_Terminate can call Response.Clear and drop
	// output already written before it redirects. The no-cache setting asks browsers and proxies
	// not to store the page, so a reload fetches the rows again.
	Response.Buffer = true;
	Response.Cache.SetCacheability(HttpCacheability.NoCache);
	// Page_Main either performs the delete and redirects, or returns with the filter set so the
	// selected rows can be read for display.
	Customers_delete.Page_Main();
  }

  //
  // Page_Unload
  //
  protected void Page_Unload(Object sender, EventArgs e) {
	// Dispose calls Page_Terminate with an empty URL, which releases the connection and table
	// objects without redirecting.
	if (Customers_delete != null)
		Customers_delete.Dispose();
  }

	// System class for page
	public class cCustomers_delete : XTR7Page, IDisposable
	{
		/// <summary>
		/// These work fields are shared scratch state for the lookup queries in RenderRow. Each
		/// lookup overwrites them, so a value is only meaningful inside the block that set it.
		/// </summary>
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
		/// Set by LoadRecordset to one of three values: the count from SelectCountSQL, a manual
		/// count when that query fails, or -1 when neither yields a number.
		/// </summary>
		public int lTotalRecs;
		public int lRecCnt;
		/// <summary>
		/// Primary-key strings chosen in Page_Main. The array gets one entry from the CustomersID
		/// query value, or one entry per posted key_m value.
		/// </summary>
		public string[] arRecKeys;

		//
		// Debug_message property
		//
		public string DebugMsg {
			// Wraps any accumulated text in a paragraph for output, while an empty message stays
			// empty so nothing is written. For instance, after setting A and then B, the getter
			// returns <p>A<br />B</p>.
			get {
				if (m_DebugMsg != "") 
					return "<p>" + m_DebugMsg + "</p>";
				else
					return m_DebugMsg;
			}
			// Setting does not replace the text. Each new value is appended after a line break,
			// and only the first value is stored as given.
			set {
				if (m_DebugMsg != "")
					m_DebugMsg += "<br />" + value;
				else
					m_DebugMsg = value;
			}
		}
		/// <summary>
		/// Starts empty; the getter and the setter both rely on that to tell whether anything has
		/// been recorded yet.
		/// </summary>
		protected string m_DebugMsg = "";

		//
		// Message property
		//
		public new string Message
		{
			// Reads the session entry on every access, so a message set before a redirect is still
			// there when the next page renders it.
			get {
				return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			set {
				// Appending rather than replacing lets several steps of one request contribute
				// messages, for example a permission phrase followed by another notice.
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"]))
				{
					// The new value is compared with the whole stored text, not with its last
					// part. With A stored, setting A again changes nothing and setting B gives
					// A<br>B; setting B once more appends again, because the stored text is now
					// A<br>B and not B.
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
						ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
				}
				else
					ew_Session["CallcentermaskeCY_Message"] = value;
			}
		}

		//
		// Show message
		//
		public void ShowMessage() 
		{
			// Goes through the Message property, so it reads the same session entry that the
			// setter writes.
			string sMessage = Message;
			// Message_Showing receives the text by reference, so a handler can rewrite or blank it
			// before output. Its body in this class is empty, which leaves the text unchanged.
			Message_Showing(ref sMessage);
			// An empty message writes nothing, so this can be called on each request without
			// producing an empty element.
			if (sMessage != "") { // Message in Session, display
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			}
			// Cleared whether or not anything was written, so each message appears once and does
			// not carry over to later pages.
			ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
		}

		// -----------------------
		//  Page Main functions
		// -----------------------

		//
		// Page URL
		//
		public string PageUrl
		{
			get {
				// Builds the current page address with a trailing question mark, so callers can
				// append parameters directly.
				string pageUrl = ew_CurrentPage() + "?";
				// With the token option on, the table variable is added as parameter t followed by
				// an ampersand. If ew_CurrentPage returned P and TableVar were T, the result would
				// be P?t=T&; with the option off it is just P?.
				if (Customers.UseTokenInUrl) pageUrl += "t=" + Customers.TableVar + "&";
				return pageUrl;
			}
		}

		//
		// Is Page request
		//
		public bool IsPageRequest()
		{
			// Without the URL token, every request counts as meant for this page. With the token,
			// the request must carry a t value equal to the table variable.
			if (Customers.UseTokenInUrl) {
				bool result = false;
				// The posted form value is checked first and the query string second. A non-empty
				// query-string t overrides the form result because it is assigned last.
				if (ObjForm != null)
					result = (Customers.TableVar == ObjForm.GetValue("t"));
				if (ew_Get("t") != "")
					result = (Customers.TableVar == ew_Get("t"));
				// With the token option on and no t value in either place, the result stays false.
				return result;
			} else {
				return true;
			}
		}
		/// <summary>
		/// Gives markup access to the concrete page type. The cast holds when the object was built
		/// by Customersdelete.Page_Load, which passes itself as the parent.
		/// </summary>
		public Customersdelete AspNetPage {
			get { return (Customersdelete)m_ParentPage; }
		}
		/// <summary>
		/// The table objects live on the parent page. These properties read and write them through
		/// ParentPage, so the page and this object refer to the same instances; the four properties
		/// below follow the same pattern.
		/// </summary>
		public XTR7_CallcentermaskeCY.cCustomers Customers {
			get { return ParentPage.Customers; }
			set { ParentPage.Customers = value; }
		}
		public XTR7_CallcentermaskeCY.cCallcenters Callcenters {
			get { return ParentPage.Callcenters; }
			set { ParentPage.Callcenters = value; }
		}
		public XTR7_CallcentermaskeCY.cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}
		public XTR7_CallcentermaskeCY.cCallTypes CallTypes {
			get { return ParentPage.CallTypes; }
			set { ParentPage.CallTypes = value; }
		}
		public XTR7_CallcentermaskeCY.cCampaigns Campaigns {
			get { return ParentPage.Campaigns; }
			set { ParentPage.Campaigns = value; }
		}

		// Page URLs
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

		//
		// Constructor
		//
		public cCustomers_delete(XTR7_CallcentermaskeCY APage)
		{
			// The parent page and the identity values are stored first. The Customers and other
			// table properties set below store their objects on ParentPage, and this object is
			// passed to each of them.
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "delete";
			m_PageObjName = "Customers_delete";
			m_PageObjTypeName = "cCustomers_delete";

			// Initialize language object
			Language = new cLanguage(this);

			// Table name
			m_TableName = "Customers";

			// Initialize table objects
			Customers = new cCustomers(this);
			// Each table object is built with this page object. All five are disposed again in
			// Page_Terminate, and the connection opened next is disposed there as well.
			Callcenters = new cCallcenters(this);
			Admins = new cAdmins(this);
			CallTypes = new cCallTypes(this);
			Campaigns = new cCampaigns(this);

			// Open connection
			Conn = new cConnection();
		}

		//
		// Page_Init
		//
		public void Page_Init() 
		{

			// System object initialize
			UserProfile = new cUserProfile(this);
			// The saved profile string comes from session, so preferences persist between
			// requests. A missing entry converts to an empty string before loading.
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));
			// Security must exist before the checks below, and each check redirects through
			// Page_Terminate when it fails. The password-expiry check comes first and sends the
			// user to the change-password page.
			Security = new cAdvancedSecurity(this);

			// Check password expiration
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// An automatic login is tried only when no login exists yet. The second IsLoggedIn
			// test then decides whether to save the current address and leave for the login page.
			if (! Security.IsLoggedIn()) Security.AutoLogin();
			if (! Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}

			// Security
			Security.TablePermission_Loading();
			// Permissions are loaded for this page's table name, which the constructor sets to
			// Customers. The Loading and Loaded calls surround the load as event hooks.
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			// This check runs after the permission load above, so CanDelete is read for this
			// table. Without delete permission, the current address is saved and the user is sent
			// back to the list page.
			if (! Security.CanDelete) {
				Security.SaveLastUrl();
				Page_Terminate("Customerslist.aspx");
			}

			// User ID
			Security.UserID_Loading();
			// The user ID is loaded only for a logged-in user, between its own Loading and Loaded
			// hooks.
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			// A logged-in user whose ID came back empty gets the NoPermission phrase. The phrase
			// reaches the list page through the session-backed Message property, which survives
			// the redirect.
			if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission");
				Page_Terminate("Customerslist.aspx");
			}

			// User profile
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				if (! Security.IsSysAdmin())
					 UserProfile.SaveProfileToDatabase(CurrentUserName());
			} else {
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}
			// The parent page's loading hook runs once all checks have passed, followed by this
			// object's own Page_Load hook.
			ParentPage.Page_Loading();
		
			// Load Page
			Page_Load();
		}

		//
		// Class terminate
		//
		public void Dispose()
		{
			// Passing an empty URL makes Page_Terminate release resources without redirecting.
			Page_Terminate("");
		}

		//
		// Page_Terminate
		//
		public void Page_Terminate(string url)
		{
			// Cleanup runs before any redirect, so the connection and table objects are released
			// whether or not a redirect follows.
			Page_Unload();
			ParentPage.Page_Unloaded();

			// Close connection
			Conn.Dispose();

			// Clean up security object
			Security = null;

			// Clean up table objects
			Customers.Dispose();
			Callcenters.Dispose();
			Admins.Dispose();
			CallTypes.Dispose();
			Campaigns.Dispose();
			// After this point the object no longer holds its connection, security object, form
			// object or live table objects, so nothing that needs them may run after
			// Page_Terminate.
			ObjForm = null;

			// Go to URL if specified
			string sRedirectUrl = url;
			// Page_Redirecting can change or blank the target by reference. Its body in this class
			// is empty, so the target stays as given.
			Page_Redirecting(ref sRedirectUrl);
			// An empty URL means no redirect, which is how Dispose uses this method.
			if (sRedirectUrl != "") {
				// Clear discards buffered output so only the redirect reaches the browser.
				// Response.Redirect with one argument also ends the response, so code after the
				// caller's Page_Terminate does not run for this request.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

		//
		// Page Main
		//
		public void Page_Main() 
		{
			string sFilter = "";
			// Starts true and turns false when the query string has no CustomersID. That switches
			// key collection to the posted key_m values.
			bool bGotRow = true; // Check if single record / multi-select record 
			// Stays 0 unless a key was found; a count of 0 sends the user back to the list below.
			int nRecCnt = 0;
			string sKey = "";

			// Get primary key
			if (ew_Get("CustomersID") != "") {
				// A single-record request carries the key in the query string. A non-numeric value
				// sends the user back to the list before the value is used.
				Customers.CustomersID.QueryStringValue = ew_Get("CustomersID");
				if (! Information.IsNumeric(Customers.CustomersID.QueryStringValue)) {
					Page_Terminate("Customerslist.aspx");
				}
				// sKey starts empty, so after this line it holds just the query value.
				sKey += Customers.CustomersID.QueryStringValue;
			} else {
				bGotRow = false;
			}
			if (bGotRow) {
				// The one-key case is stored in the same array the multi-select case uses, so the
				// filter loop below handles both cases the same way.
				nRecCnt = 1;
				// Array.Resize creates a new one-element array when arRecKeys is still null.
				Array.Resize(ref arRecKeys, 1);
				arRecKeys[0] = sKey;
			} else {

				// Multiple records selected
				if (HttpContext.Current.Request.Form["key_m"] != null) {
					arRecKeys = HttpContext.Current.Request.Form.GetValues("key_m");
					nRecCnt = arRecKeys.Length;
				}
			}
			// If neither a query value nor posted values supplied a key, the user returns to the
			// list page.
			if (nRecCnt <= 0) Page_Terminate("Customerslist.aspx"); // No records selected, return to list

			// Build filter
			foreach (string rk in arRecKeys) {
				// Keys are trimmed first, so posted values with surrounding spaces still pass the
				// numeric test.
				sKey = rk.Trim();
				sFilter += "(";

				// Set up key field
				string sKeyFld = sKey;
				// Every key must be numeric, including the query value already checked above. Any
				// other value leaves for the list page before it reaches the filter.
				if (! Information.IsNumeric(sKeyFld)) {
					Page_Terminate("Customerslist.aspx");
				}
				sFilter += "[CustomersID]=" + ew_AdjustSql(sKeyFld) + " AND ";
				// The line above always adds the AND suffix, so this test is true on each pass.
				// Cutting its five characters and adding the closing parenthesis and OR prepares
				// the text for the next key.
				if (sFilter.EndsWith(" AND ")) sFilter = sFilter.Substring(0, sFilter.Length - 5) + ") OR "; // Append OR
			}
			// Removes the four-character OR left after the last key.
			if (sFilter.EndsWith(" OR ")) sFilter = sFilter.Substring(0, sFilter.Length - 4);

			// Set up filter
			Customers.CurrentFilter = sFilter;

			// Get action
			if (ew_Post("a_delete") != "") {
				// Any posted a_delete value becomes the current action; only D is acted on below.
				Customers.CurrentAction = ew_Post("a_delete"); // Delete action
			} else {
				Customers.CurrentAction = "I"; // Display record
			}
			switch (Customers.CurrentAction) {
				case "D": // Delete
					Customers.SendEmail = true;
					// On success, the DeleteSuccess phrase is stored in session and the user
					// returns to Customers.ReturnUrl. On failure, DeleteRows has already stored a
					// message, and the method falls through without redirecting.
					if (DeleteRows()) { // Delete rows
						Message = Language.Phrase("DeleteSuccess"); // Set up success message
						Page_Terminate(Customers.ReturnUrl); // Return to caller
					}
					break;
			} // Case
		}

		//
		// Delete records based on current filter
		//
		public bool DeleteRows()
		{
			// The local flag shares the method's name and carries the result through every stage.
			// A false from an event or a failed delete stops the later steps, leads to rollback
			// and is returned.
			bool DeleteRows = true;
			string sKey = "";
			string sThisKey;
			string sSql;
			OdbcDataReader RsDelete = null;
			string sWrkFilter = Customers.CurrentFilter;
			Customers.CurrentFilter = sWrkFilter;
			// The SQL comes from the table object, which holds the filter that Page_Main set.
			sSql = Customers.SQL;
			// The transaction opens before the rows are read, so the reads and all the Delete
			// calls below belong to it. Commit or rollback follows once every row has been
			// handled.
			Conn.BeginTrans();
			try {
				RsDelete = Conn.GetDataReader(sSql);
				// No matching row stores the NoRecord phrase, closes the reader and returns false
				// before any event runs.
				if (! RsDelete.HasRows) {
					Message = Language.Phrase("NoRecord"); // No record found
					RsDelete.Close();
					RsDelete.Dispose();
					return false;
				}
			} catch (Exception e) {
				// A failure while running the query is reported by its exception text, and the
				// method returns false.
				Message = e.Message;
				return false;
			}

			// Audit trail on batch delete begin
			WriteAuditTrailDummy(Language.Phrase("BatchDeleteBegin")); 

			// Clone Rs
			ArrayList arRecordset = Conn.GetRows(ref RsDelete);
			// Conn.GetRows has copied the reader into a list of OrderedDictionary rows before the
			// reader is closed here. From now on the copies are used for the deleting events, the
			// deletes, file removal, audit entries and deleted events.
			RsDelete.Close();
			RsDelete.Dispose();

			// Call row deleting event
			if (DeleteRows) {
				// Each row goes to Row_Deleting before anything is deleted. The first row that
				// returns false stops the loop, so a veto on any one row deletes none of them.
				foreach (OrderedDictionary row in arRecordset) {
					DeleteRows = Customers.Row_Deleting(row);
					if (! DeleteRows) break;
				}
			}
			if (DeleteRows) {
				// sKey collects the deleted IDs separated by a comma and a space; deleting rows 3
				// and 7 gives 3, 7.
				sKey = "";
				// Each row's voice files are removed only after the commit below, and only when the
				// column holds a file name.
				foreach (OrderedDictionary row in arRecordset) {
					// Each row's key text is its CustomersID converted to a string.
					sThisKey = "";
					if (sThisKey != "") sThisKey += ",";
					sThisKey += Convert.ToString(row["CustomersID"]);

					// Delete
					try {
						// A Delete that throws stores its exception text and stops the loop. Rows
						// deleted before it are undone by the rollback below, because they share
						// the transaction.
						Customers.Delete(row);
					} catch (Exception e) {
						Message = e.Message;
						DeleteRows = false;
						break;
					}
					if (sKey != "") sKey += ", ";
					sKey += sThisKey;
				}
			} else {

				// Set up error message
				if (Customers.CancelMessage != "") {
					Message = Customers.CancelMessage;
					Customers.CancelMessage = "";
				} else {
					Message = Language.Phrase("DeleteCancelled");
				}
			}
			if (DeleteRows) {
				Conn.CommitTrans(); // Commit the changes
				foreach (OrderedDictionary row in arRecordset) {
					// The file path is the directory from ew_UploadPathEx with true, followed by
					// the stored file name. RenderRow calls the same helper with false to build
					// the link for the cell.
					if (ew_NotEmpty(row["CustomersVoiceFile"])) {
						ew_DeleteFile(ew_UploadPathEx(true, Customers.CustomersVoiceFile.UploadPath) + row["CustomersVoiceFile"]);
					}
					if (ew_NotEmpty(row["CustomersVoiceFile2"])) {
						ew_DeleteFile(ew_UploadPathEx(true, Customers.CustomersVoiceFile2.UploadPath) + row["CustomersVoiceFile2"]);
					}
					// One delete audit entry per row is written only after the commit. Rolled-back
					// rows leave only the batch begin and rollback entries.
					WriteAuditTrailOnDelete(row);
				}
			} else {
				Conn.RollbackTrans(); // Rollback changes
			}

			// Audit trail on batch delete end
			if (DeleteRows) {
				// The batch outcome is logged after the per-row entries. Row_Deleted runs for each
				// row only when every row was committed.
				WriteAuditTrailDummy(Language.Phrase("BatchDeleteSuccess"));
				foreach (OrderedDictionary row in arRecordset) { // Call row deleted event
					Customers.Row_Deleted(row);
				}
			} else {
				WriteAuditTrailDummy(Language.Phrase("BatchDeleteRollback")); 
			}
			// True only when rows were found, no Row_Deleting event vetoed, and every Delete
			// succeeded.
			return DeleteRows;
		}

		//
		// Load initial values
		//
		public void LoadDefaultValues() 
		{
		}

		// -----------------------------
		// Query Recordset
		//
		public OdbcDataReader LoadRecordset()
		{

			// Call Recordset Selecting event
			Customers.Recordset_Selecting(ref Customers.CurrentFilter);

			// Set up SQL
			string strsql = Customers.ListSQL;

			// Get Total Count
			lTotalRecs = -1;
			// The count query is tried first. Any failure is caught and discarded, and lTotalRecs
			// keeps -1, which triggers the manual count below.
			try {
				string strSqlCnt = Customers.SelectCountSQL;
				// Convert.ToInt32 also throws when the scalar cannot be converted, and that case
				// lands in the same empty catch.
				lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(strSqlCnt));
			} catch {
			}

			// Get Recordset
			OdbcDataReader rs = Conn.GetDataReader(strsql);
			// A manual count reads the forward-only reader to its end, so the reader is closed and
			// the query run again to return one positioned before the first row. If the count
			// query failed and three rows exist, lTotalRecs becomes 3; with no rows it stays -1.
			if (lTotalRecs < 0 && rs != null && rs.HasRows) { // Manually count
				lTotalRecs = 0;
				while (rs.Read()) {
					lTotalRecs++;
				}
				rs.Close();
				rs = Conn.GetDataReader(strsql);
			}
			// Recordset_Selected receives the reader that is returned, after any second run of the
			// query.
			Customers.Recordset_Selected(rs); 
			return rs;
		}

		// Load row based on key values
		public bool LoadRow()
		{
			OdbcDataReader rs = null;

			// Set up filter and call Row Selecting event
			string sFilter = Customers.KeyFilter;
			// Row_Selecting may rewrite the key filter by reference before it becomes the current
			// filter. The SQL read next is built from the table object that holds that filter.
			Customers.Row_Selecting(ref sFilter);
			Customers.CurrentFilter = sFilter;

			// Get SQL
			string sSql = Customers.SQL;
			try {
				rs = Conn.GetTempDataReader(sSql);
				// An empty result returns false, and the finally block still closes the temporary
				// reader.
				if (! rs.Read()) return false;
				// Values are copied while the reader is still open and positioned by Read, before
				// finally closes it.
				LoadRowValues(ref rs); // Load row values
				Customers.Row_Selected(rs);
				return true;
			} catch {
				// Any exception during the read or the copy is turned into false instead of
				// reaching the caller.
				return false;
			} finally {
				Conn.CloseTempDataReader();
			}
		}

		//
		// Load row values from recordset
		//
		public void LoadRowValues(ref OdbcDataReader RsRow)
		{
			// Copies each column of the current reader row into its field's DbValue. The reader
			// must already be on a row, as LoadRow ensures with Read.
			Customers.CustomersID.DbValue = RsRow["CustomersID"];
			Customers.CustomersCallType.DbValue = RsRow["CustomersCallType"];
			Customers.CustomersCallcenter.DbValue = RsRow["CustomersCallcenter"];
			Customers.CustomersProduct.DbValue = RsRow["CustomersProduct"];
			Customers.CustomersCampaign.DbValue = RsRow["CustomersCampaign"];
			Customers.CustomersOrigin.DbValue = RsRow["CustomersOrigin"];
			Customers.CustomersAGAgent.DbValue = RsRow["CustomersAGAgent"];
			Customers.CustomersAGCallDate.DbValue = RsRow["CustomersAGCallDate"];
			Customers.CustomersAGCallTime.DbValue = RsRow["CustomersAGCallTime"];
			Customers.CustomersAGResult.DbValue = RsRow["CustomersAGResult"];
			Customers.CustomersAGAgainDate.DbValue = RsRow["CustomersAGAgainDate"];
			Customers.CustomersAGAgainTime.DbValue = RsRow["CustomersAGAgainTime"];
			Customers.CustomersAGRemarks.DbValue = RsRow["CustomersAGRemarks"];
			Customers.CustomersQCAgent.DbValue = RsRow["CustomersQCAgent"];
			Customers.CustomersQCCallDate.DbValue = RsRow["CustomersQCCallDate"];
			Customers.CustomersQCCallTime.DbValue = RsRow["CustomersQCCallTime"];
			Customers.CustomersQCResult.DbValue = RsRow["CustomersQCResult"];
			Customers.CustomersQCAgainDate.DbValue = RsRow["CustomersQCAgainDate"];
			Customers.CustomersQCAgainTime.DbValue = RsRow["CustomersQCAgainTime"];
			Customers.CustomersQCRemarks.DbValue = RsRow["CustomersQCRemarks"];
			// The two voice-file columns go to Upload.DbValue instead of DbValue. RenderRow reads
			// the file name from there for both display and link.
			Customers.CustomersVoiceFile.Upload.DbValue = RsRow["CustomersVoiceFile"];
			Customers.CustomersVoiceFile2.Upload.DbValue = RsRow["CustomersVoiceFile2"];
			Customers.CustomersBookDate.DbValue = RsRow["CustomersBookDate"];
			Customers.CustomersPhoneNumber.DbValue = RsRow["CustomersPhoneNumber"];
			Customers.CustomersGender.DbValue = RsRow["CustomersGender"];
			Customers.CustomersTitle.DbValue = RsRow["CustomersTitle"];
			Customers.CustomersFirstname.DbValue = RsRow["CustomersFirstname"];
			Customers.CustomersLastname.DbValue = RsRow["CustomersLastname"];
			Customers.CustomersBirthDate.DbValue = RsRow["CustomersBirthDate"];
			Customers.CustomersStreet.DbValue = RsRow["CustomersStreet"];
			Customers.CustomersZipCode.DbValue = RsRow["CustomersZipCode"];
			Customers.CustomersState.DbValue = RsRow["CustomersState"];
			Customers.CustomersCountry.DbValue = RsRow["CustomersCountry"];
			Customers.CustomersAreaCode.DbValue = RsRow["CustomersAreaCode"];
			Customers.CustomersPhone.DbValue = RsRow["CustomersPhone"];
			Customers.CustomersLotto.DbValue = RsRow["CustomersLotto"];
			Customers.CustomersEmail.DbValue = RsRow["CustomersEmail"];
			Customers.CustomersPass.DbValue = RsRow["CustomersPass"];
			Customers.CustomersBankName.DbValue = RsRow["CustomersBankName"];
			Customers.CustomersBankCode.DbValue = RsRow["CustomersBankCode"];
			Customers.CustomersAccountNumber.DbValue = RsRow["CustomersAccountNumber"];
			Customers.CustomersAccountOwner.DbValue = RsRow["CustomersAccountOwner"];
			Customers.CustomersPayAmount.DbValue = RsRow["CustomersPayAmount"];
			Customers.CustomersPayMonthPeriod.DbValue = RsRow["CustomersPayMonthPeriod"];
			Customers.CustomersIDNumber.DbValue = RsRow["CustomersIDNumber"];
			Customers.CustomersIDCity.DbValue = RsRow["CustomersIDCity"];
			Customers.CustomersIDDate.DbValue = RsRow["CustomersIDDate"];
			// Boolean columns are turned into the strings 1 and 0 through ew_ConvertToBool.
			// RenderRow compares that form with 1 to choose between + and -.
			Customers.CustomersHasDog.DbValue = (ew_ConvertToBool(RsRow["CustomersHasDog"]) ? "1" : "0");
			Customers.CustomersDogsName.DbValue = RsRow["CustomersDogsName"];
			Customers.CustomersCancelDate.DbValue = RsRow["CustomersCancelDate"];
			Customers.CustomersBankOK.DbValue = RsRow["CustomersBankOK"];
			Customers.CustomersAddedDate.DbValue = RsRow["CustomersAddedDate"];
			Customers.CustomersOpenedBy.DbValue = RsRow["CustomersOpenedBy"];
			Customers.CustomersOpenDateTime.DbValue = RsRow["CustomersOpenDateTime"];
			Customers.CustomersModifiedDateTime.DbValue = RsRow["CustomersModifiedDateTime"];
			Customers.CustomersModifiedBy.DbValue = RsRow["CustomersModifiedBy"];
			Customers.CustomersLastIP.DbValue = RsRow["CustomersLastIP"];
			// The locked, archive and washed flags get the same 1 or 0 conversion.
			Customers.CustomersIsLocked.DbValue = (ew_ConvertToBool(RsRow["CustomersIsLocked"]) ? "1" : "0");
			Customers.CustomersArchive.DbValue = (ew_ConvertToBool(RsRow["CustomersArchive"]) ? "1" : "0");
			Customers.CustomersWashed.DbValue = (ew_ConvertToBool(RsRow["CustomersWashed"]) ? "1" : "0");
			Customers.CustomersCCAdmin.DbValue = RsRow["CustomersCCAdmin"];
		}

		//
		// Render row values based on field settings
		//
		public void RenderRow()
		{

			// Call Row Rendering event
			Customers.Row_Rendering();

			// Common render codes for all row types
			// CustomersID

			Customers.CustomersID.CellCssStyle = "width: 100px; white-space: nowrap;";
			// Every field first gets the same cell style: a 100-pixel nowrap width, an empty cell
			// class, and cleared cell, view and edit attributes. This happens for every row type,
			// so nothing from an earlier RenderRow call carries over.
			Customers.CustomersID.CellCssClass = "";
			Customers.CustomersID.CellAttrs.Clear();
			Customers.CustomersID.ViewAttrs.Clear();
			Customers.CustomersID.EditAttrs.Clear();

			// CustomersCallType
			Customers.CustomersCallType.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersCallType.CellCssClass = "";
			Customers.CustomersCallType.CellAttrs.Clear();
			Customers.CustomersCallType.ViewAttrs.Clear();
			Customers.CustomersCallType.EditAttrs.Clear();

			// CustomersCallcenter
			Customers.CustomersCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersCallcenter.CellCssClass = "";
			Customers.CustomersCallcenter.CellAttrs.Clear();
			Customers.CustomersCallcenter.ViewAttrs.Clear();
			Customers.CustomersCallcenter.EditAttrs.Clear();

			// CustomersProduct
			Customers.CustomersProduct.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersProduct.CellCssClass = "";
			Customers.CustomersProduct.CellAttrs.Clear();
			Customers.CustomersProduct.ViewAttrs.Clear();
			Customers.CustomersProduct.EditAttrs.Clear();

			// CustomersCampaign
			Customers.CustomersCampaign.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersCampaign.CellCssClass = "";
			Customers.CustomersCampaign.CellAttrs.Clear();
			Customers.CustomersCampaign.ViewAttrs.Clear();
			Customers.CustomersCampaign.EditAttrs.Clear();

			// CustomersOrigin
			Customers.CustomersOrigin.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersOrigin.CellCssClass = "";
			Customers.CustomersOrigin.CellAttrs.Clear();
			Customers.CustomersOrigin.ViewAttrs.Clear();
			Customers.CustomersOrigin.EditAttrs.Clear();

			// CustomersAGAgent
			Customers.CustomersAGAgent.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersAGAgent.CellCssClass = "";
			Customers.CustomersAGAgent.CellAttrs.Clear();
			Customers.CustomersAGAgent.ViewAttrs.Clear();
			Customers.CustomersAGAgent.EditAttrs.Clear();

			// CustomersAGCallDate
			Customers.CustomersAGCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersAGCallDate.CellCssClass = "";
			Customers.CustomersAGCallDate.CellAttrs.Clear();
			Customers.CustomersAGCallDate.ViewAttrs.Clear();
			Customers.CustomersAGCallDate.EditAttrs.Clear();

			// CustomersAGCallTime
			Customers.CustomersAGCallTime.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersAGCallTime.CellCssClass = "";
			Customers.CustomersAGCallTime.CellAttrs.Clear();
			Customers.CustomersAGCallTime.ViewAttrs.Clear();
			Customers.CustomersAGCallTime.EditAttrs.Clear();

			// CustomersAGResult
			Customers.CustomersAGResult.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersAGResult.CellCssClass = "";
			Customers.CustomersAGResult.CellAttrs.Clear();
			Customers.CustomersAGResult.ViewAttrs.Clear();
			Customers.CustomersAGResult.EditAttrs.Clear();

			// CustomersAGAgainDate
			Customers.CustomersAGAgainDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersAGAgainDate.CellCssClass = "";
			Customers.CustomersAGAgainDate.CellAttrs.Clear();
			Customers.CustomersAGAgainDate.ViewAttrs.Clear();
			Customers.CustomersAGAgainDate.EditAttrs.Clear();

			// CustomersAGAgainTime
			Customers.CustomersAGAgainTime.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersAGAgainTime.CellCssClass = "";
			Customers.CustomersAGAgainTime.CellAttrs.Clear();
			Customers.CustomersAGAgainTime.ViewAttrs.Clear();
			Customers.CustomersAGAgainTime.EditAttrs.Clear();

			// CustomersAGRemarks
			Customers.CustomersAGRemarks.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersAGRemarks.CellCssClass = "";
			Customers.CustomersAGRemarks.CellAttrs.Clear();
			Customers.CustomersAGRemarks.ViewAttrs.Clear();
			Customers.CustomersAGRemarks.EditAttrs.Clear();

			// CustomersQCAgent
			Customers.CustomersQCAgent.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersQCAgent.CellCssClass = "";
			Customers.CustomersQCAgent.CellAttrs.Clear();
			Customers.CustomersQCAgent.ViewAttrs.Clear();
			Customers.CustomersQCAgent.EditAttrs.Clear();

			// CustomersQCCallDate
			Customers.CustomersQCCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersQCCallDate.CellCssClass = "";
			Customers.CustomersQCCallDate.CellAttrs.Clear();
			Customers.CustomersQCCallDate.ViewAttrs.Clear();
			Customers.CustomersQCCallDate.EditAttrs.Clear();

			// CustomersQCCallTime
			Customers.CustomersQCCallTime.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersQCCallTime.CellCssClass = "";
			Customers.CustomersQCCallTime.CellAttrs.Clear();
			Customers.CustomersQCCallTime.ViewAttrs.Clear();
			Customers.CustomersQCCallTime.EditAttrs.Clear();

			// CustomersQCResult
			Customers.CustomersQCResult.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersQCResult.CellCssClass = "";
			Customers.CustomersQCResult.CellAttrs.Clear();
			Customers.CustomersQCResult.ViewAttrs.Clear();
			Customers.CustomersQCResult.EditAttrs.Clear();

			// CustomersQCAgainDate
			Customers.CustomersQCAgainDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersQCAgainDate.CellCssClass = "";
			Customers.CustomersQCAgainDate.CellAttrs.Clear();
			Customers.CustomersQCAgainDate.ViewAttrs.Clear();
			Customers.CustomersQCAgainDate.EditAttrs.Clear();

			// CustomersQCAgainTime
			Customers.CustomersQCAgainTime.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersQCAgainTime.CellCssClass = "";
			Customers.CustomersQCAgainTime.CellAttrs.Clear();
			Customers.CustomersQCAgainTime.ViewAttrs.Clear();
			Customers.CustomersQCAgainTime.EditAttrs.Clear();

			// CustomersQCRemarks
			Customers.CustomersQCRemarks.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersQCRemarks.CellCssClass = "";
			Customers.CustomersQCRemarks.CellAttrs.Clear();
			Customers.CustomersQCRemarks.ViewAttrs.Clear();
			Customers.CustomersQCRemarks.EditAttrs.Clear();

			// CustomersVoiceFile
			Customers.CustomersVoiceFile.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersVoiceFile.CellCssClass = "";
			Customers.CustomersVoiceFile.CellAttrs.Clear();
			Customers.CustomersVoiceFile.ViewAttrs.Clear();
			Customers.CustomersVoiceFile.EditAttrs.Clear();

			// CustomersVoiceFile2
			Customers.CustomersVoiceFile2.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersVoiceFile2.CellCssClass = "";
			Customers.CustomersVoiceFile2.CellAttrs.Clear();
			Customers.CustomersVoiceFile2.ViewAttrs.Clear();
			Customers.CustomersVoiceFile2.EditAttrs.Clear();

			// CustomersBookDate
			Customers.CustomersBookDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersBookDate.CellCssClass = "";
			Customers.CustomersBookDate.CellAttrs.Clear();
			Customers.CustomersBookDate.ViewAttrs.Clear();
			Customers.CustomersBookDate.EditAttrs.Clear();

			// CustomersPhoneNumber
			Customers.CustomersPhoneNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersPhoneNumber.CellCssClass = "";
			Customers.CustomersPhoneNumber.CellAttrs.Clear();
			Customers.CustomersPhoneNumber.ViewAttrs.Clear();
			Customers.CustomersPhoneNumber.EditAttrs.Clear();

			// CustomersGender
			Customers.CustomersGender.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersGender.CellCssClass = "";
			Customers.CustomersGender.CellAttrs.Clear();
			Customers.CustomersGender.ViewAttrs.Clear();
			Customers.CustomersGender.EditAttrs.Clear();

			// CustomersTitle
			Customers.CustomersTitle.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersTitle.CellCssClass = "";
			Customers.CustomersTitle.CellAttrs.Clear();
			Customers.CustomersTitle.ViewAttrs.Clear();
			Customers.CustomersTitle.EditAttrs.Clear();

			// CustomersFirstname
			Customers.CustomersFirstname.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersFirstname.CellCssClass = "";
			Customers.CustomersFirstname.CellAttrs.Clear();
			Customers.CustomersFirstname.ViewAttrs.Clear();
			Customers.CustomersFirstname.EditAttrs.Clear();

			// CustomersLastname
			Customers.CustomersLastname.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersLastname.CellCssClass = "";
			Customers.CustomersLastname.CellAttrs.Clear();
			Customers.CustomersLastname.ViewAttrs.Clear();
			Customers.CustomersLastname.EditAttrs.Clear();

			// CustomersBirthDate
			Customers.CustomersBirthDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersBirthDate.CellCssClass = "";
			Customers.CustomersBirthDate.CellAttrs.Clear();
			Customers.CustomersBirthDate.ViewAttrs.Clear();
			Customers.CustomersBirthDate.EditAttrs.Clear();

			// CustomersStreet
			Customers.CustomersStreet.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersStreet.CellCssClass = "";
			Customers.CustomersStreet.CellAttrs.Clear();
			Customers.CustomersStreet.ViewAttrs.Clear();
			Customers.CustomersStreet.EditAttrs.Clear();

			// CustomersZipCode
			Customers.CustomersZipCode.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersZipCode.CellCssClass = "";
			Customers.CustomersZipCode.CellAttrs.Clear();
			Customers.CustomersZipCode.ViewAttrs.Clear();
			Customers.CustomersZipCode.EditAttrs.Clear();

			// CustomersState
			Customers.CustomersState.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersState.CellCssClass = "";
			Customers.CustomersState.CellAttrs.Clear();
			Customers.CustomersState.ViewAttrs.Clear();
			Customers.CustomersState.EditAttrs.Clear();

			// CustomersCountry
			Customers.CustomersCountry.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersCountry.CellCssClass = "";
			Customers.CustomersCountry.CellAttrs.Clear();
			Customers.CustomersCountry.ViewAttrs.Clear();
			Customers.CustomersCountry.EditAttrs.Clear();

			// CustomersAreaCode
			Customers.CustomersAreaCode.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersAreaCode.CellCssClass = "";
			Customers.CustomersAreaCode.CellAttrs.Clear();
			Customers.CustomersAreaCode.ViewAttrs.Clear();
			Customers.CustomersAreaCode.EditAttrs.Clear();

			// CustomersPhone
			Customers.CustomersPhone.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersPhone.CellCssClass = "";
			Customers.CustomersPhone.CellAttrs.Clear();
			Customers.CustomersPhone.ViewAttrs.Clear();
			Customers.CustomersPhone.EditAttrs.Clear();

			// CustomersLotto
			Customers.CustomersLotto.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersLotto.CellCssClass = "";
			Customers.CustomersLotto.CellAttrs.Clear();
			Customers.CustomersLotto.ViewAttrs.Clear();
			Customers.CustomersLotto.EditAttrs.Clear();

			// CustomersEmail
			Customers.CustomersEmail.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersEmail.CellCssClass = "";
			Customers.CustomersEmail.CellAttrs.Clear();
			Customers.CustomersEmail.ViewAttrs.Clear();
			Customers.CustomersEmail.EditAttrs.Clear();

			// CustomersPass
			Customers.CustomersPass.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersPass.CellCssClass = "";
			Customers.CustomersPass.CellAttrs.Clear();
			Customers.CustomersPass.ViewAttrs.Clear();
			Customers.CustomersPass.EditAttrs.Clear();

			// CustomersBankName
			Customers.CustomersBankName.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersBankName.CellCssClass = "";
			Customers.CustomersBankName.CellAttrs.Clear();
			Customers.CustomersBankName.ViewAttrs.Clear();
			Customers.CustomersBankName.EditAttrs.Clear();

			// CustomersBankCode
			Customers.CustomersBankCode.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersBankCode.CellCssClass = "";
			Customers.CustomersBankCode.CellAttrs.Clear();
			Customers.CustomersBankCode.ViewAttrs.Clear();
			Customers.CustomersBankCode.EditAttrs.Clear();

			// CustomersAccountNumber
			Customers.CustomersAccountNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersAccountNumber.CellCssClass = "";
			Customers.CustomersAccountNumber.CellAttrs.Clear();
			Customers.CustomersAccountNumber.ViewAttrs.Clear();
			Customers.CustomersAccountNumber.EditAttrs.Clear();

			// CustomersAccountOwner
			Customers.CustomersAccountOwner.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersAccountOwner.CellCssClass = "";
			Customers.CustomersAccountOwner.CellAttrs.Clear();
			Customers.CustomersAccountOwner.ViewAttrs.Clear();
			Customers.CustomersAccountOwner.EditAttrs.Clear();

			// CustomersPayAmount
			Customers.CustomersPayAmount.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersPayAmount.CellCssClass = "";
			Customers.CustomersPayAmount.CellAttrs.Clear();
			Customers.CustomersPayAmount.ViewAttrs.Clear();
			Customers.CustomersPayAmount.EditAttrs.Clear();

			// CustomersPayMonthPeriod
			Customers.CustomersPayMonthPeriod.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersPayMonthPeriod.CellCssClass = "";
			Customers.CustomersPayMonthPeriod.CellAttrs.Clear();
			Customers.CustomersPayMonthPeriod.ViewAttrs.Clear();
			Customers.CustomersPayMonthPeriod.EditAttrs.Clear();

			// CustomersIDNumber
			Customers.CustomersIDNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersIDNumber.CellCssClass = "";
			Customers.CustomersIDNumber.CellAttrs.Clear();
			Customers.CustomersIDNumber.ViewAttrs.Clear();
			Customers.CustomersIDNumber.EditAttrs.Clear();

			// CustomersIDCity
			Customers.CustomersIDCity.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersIDCity.CellCssClass = "";
			Customers.CustomersIDCity.CellAttrs.Clear();
			Customers.CustomersIDCity.ViewAttrs.Clear();
			Customers.CustomersIDCity.EditAttrs.Clear();

			// CustomersIDDate
			Customers.CustomersIDDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersIDDate.CellCssClass = "";
			Customers.CustomersIDDate.CellAttrs.Clear();
			Customers.CustomersIDDate.ViewAttrs.Clear();
			Customers.CustomersIDDate.EditAttrs.Clear();

			// CustomersHasDog
			Customers.CustomersHasDog.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersHasDog.CellCssClass = "";
			Customers.CustomersHasDog.CellAttrs.Clear();
			Customers.CustomersHasDog.ViewAttrs.Clear();
			Customers.CustomersHasDog.EditAttrs.Clear();

			// CustomersDogsName
			Customers.CustomersDogsName.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersDogsName.CellCssClass = "";
			Customers.CustomersDogsName.CellAttrs.Clear();
			Customers.CustomersDogsName.ViewAttrs.Clear();
			Customers.CustomersDogsName.EditAttrs.Clear();

			// CustomersCancelDate
			Customers.CustomersCancelDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersCancelDate.CellCssClass = "";
			Customers.CustomersCancelDate.CellAttrs.Clear();
			Customers.CustomersCancelDate.ViewAttrs.Clear();
			Customers.CustomersCancelDate.EditAttrs.Clear();

			// CustomersBankOK
			Customers.CustomersBankOK.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersBankOK.CellCssClass = "";
			Customers.CustomersBankOK.CellAttrs.Clear();
			Customers.CustomersBankOK.ViewAttrs.Clear();
			Customers.CustomersBankOK.EditAttrs.Clear();

			// CustomersAddedDate
			Customers.CustomersAddedDate.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersAddedDate.CellCssClass = "";
			Customers.CustomersAddedDate.CellAttrs.Clear();
			Customers.CustomersAddedDate.ViewAttrs.Clear();
			Customers.CustomersAddedDate.EditAttrs.Clear();

			// CustomersOpenedBy
			Customers.CustomersOpenedBy.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersOpenedBy.CellCssClass = "";
			Customers.CustomersOpenedBy.CellAttrs.Clear();
			Customers.CustomersOpenedBy.ViewAttrs.Clear();
			Customers.CustomersOpenedBy.EditAttrs.Clear();

			// CustomersOpenDateTime
			Customers.CustomersOpenDateTime.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersOpenDateTime.CellCssClass = "";
			Customers.CustomersOpenDateTime.CellAttrs.Clear();
			Customers.CustomersOpenDateTime.ViewAttrs.Clear();
			Customers.CustomersOpenDateTime.EditAttrs.Clear();

			// CustomersModifiedDateTime
			Customers.CustomersModifiedDateTime.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersModifiedDateTime.CellCssClass = "";
			Customers.CustomersModifiedDateTime.CellAttrs.Clear();
			Customers.CustomersModifiedDateTime.ViewAttrs.Clear();
			Customers.CustomersModifiedDateTime.EditAttrs.Clear();

			// CustomersModifiedBy
			Customers.CustomersModifiedBy.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersModifiedBy.CellCssClass = "";
			Customers.CustomersModifiedBy.CellAttrs.Clear();
			Customers.CustomersModifiedBy.ViewAttrs.Clear();
			Customers.CustomersModifiedBy.EditAttrs.Clear();

			// CustomersLastIP
			Customers.CustomersLastIP.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersLastIP.CellCssClass = "";
			Customers.CustomersLastIP.CellAttrs.Clear();
			Customers.CustomersLastIP.ViewAttrs.Clear();
			Customers.CustomersLastIP.EditAttrs.Clear();

			// CustomersIsLocked
			Customers.CustomersIsLocked.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersIsLocked.CellCssClass = "";
			Customers.CustomersIsLocked.CellAttrs.Clear();
			Customers.CustomersIsLocked.ViewAttrs.Clear();
			Customers.CustomersIsLocked.EditAttrs.Clear();

			// CustomersArchive
			Customers.CustomersArchive.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersArchive.CellCssClass = "";
			Customers.CustomersArchive.CellAttrs.Clear();
			Customers.CustomersArchive.ViewAttrs.Clear();
			Customers.CustomersArchive.EditAttrs.Clear();

			// CustomersWashed
			Customers.CustomersWashed.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersWashed.CellCssClass = "";
			Customers.CustomersWashed.CellAttrs.Clear();
			Customers.CustomersWashed.ViewAttrs.Clear();
			Customers.CustomersWashed.EditAttrs.Clear();

			// CustomersCCAdmin
			Customers.CustomersCCAdmin.CellCssStyle = "width: 100px; white-space: nowrap;";
			Customers.CustomersCCAdmin.CellCssClass = "";
			Customers.CustomersCCAdmin.CellAttrs.Clear();
			Customers.CustomersCCAdmin.ViewAttrs.Clear();
			Customers.CustomersCCAdmin.EditAttrs.Clear();
			// Only view rows get display values, links and tooltips. For any other row type, the
			// fields keep only the reset styling above before Row_Rendered runs.
			if (Customers.RowType == EW_ROWTYPE_VIEW) { // View row

				// CustomersID
				Customers.CustomersID.ViewValue = Customers.CustomersID.CurrentValue;
				// Style, class and custom attributes are reset next to each field's view value, so
				// view styling from a previous row does not remain.
				Customers.CustomersID.CssStyle = "";
				Customers.CustomersID.CssClass = "";
				Customers.CustomersID.ViewCustomAttributes = "";

				// CustomersCallType
				if (ew_NotEmpty(Customers.CustomersCallType.CurrentValue)) {
					 // Lookup pattern used for several foreign keys: the stored ID becomes a WHERE
					 // condition on the related table, the first returned row supplies the display
					 // name, and a missing row falls back to the raw ID. For ID 4, if ew_AdjustSql
					 // leaves digits unchanged, the query is SELECT [CallTypesType] FROM
					 // [CallTypes] WHERE ([CallTypesID] = 4) ORDER BY [CallTypesID] Asc.
					 sFilterWrk = "[CallTypesID] = " + ew_AdjustSql(Customers.CustomersCallType.CurrentValue) + "";
				sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallTypesID] Asc";
				 // The temporary reader is closed right after its single Read, before the next
				 // lookup opens another one.
				 drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						Customers.CustomersCallType.ViewValue = drWrk["CallTypesType"];
					} else {
						Customers.CustomersCallType.ViewValue = Customers.CustomersCallType.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					// An empty ID becomes DBNull. Convert.ToString turns DBNull into an empty
					// string before upper-casing, so the cell shows nothing.
					Customers.CustomersCallType.ViewValue = System.DBNull.Value;
				}
				// Upper-casing applies to the looked-up name and to the fallback ID alike.
				Customers.CustomersCallType.ViewValue = Convert.ToString(Customers.CustomersCallType.ViewValue).ToUpper();
				Customers.CustomersCallType.CssStyle = "";
				Customers.CustomersCallType.CssClass = "";
				Customers.CustomersCallType.ViewCustomAttributes = "";

				// CustomersCallcenter
				if (ew_NotEmpty(Customers.CustomersCallcenter.CurrentValue)) {
					 // Same single-row lookup against Callcenters, ordered by name; only the first
					 // row is read.
					 sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue) + "";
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
						Customers.CustomersCallcenter.ViewValue = drWrk["CallcentersName"];
					} else {
						Customers.CustomersCallcenter.ViewValue = Customers.CustomersCallcenter.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersCallcenter.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersCallcenter.ViewValue = Convert.ToString(Customers.CustomersCallcenter.ViewValue).ToUpper();
				Customers.CustomersCallcenter.CssStyle = "";
				Customers.CustomersCallcenter.CssClass = "";
				Customers.CustomersCallcenter.ViewCustomAttributes = "";

				// CustomersProduct
				if (ew_NotEmpty(Customers.CustomersProduct.CurrentValue)) {
					 // The product column can hold several IDs separated by commas. Each trimmed
					 // ID adds one equality joined by OR, so 3, 8 gives [ProductsID] = 3 OR
					 // [ProductsID] = 8.
					 arwrk = Convert.ToString(Customers.CustomersProduct.CurrentValue).Split(new char[] { ',' });
					sFilterWrk = "";
					foreach (string wrk in arwrk) {
						if (sFilterWrk != "") sFilterWrk += " OR ";
						sFilterWrk += "[ProductsID] = " + ew_AdjustSql(wrk.Trim()) + "";
					}
				sSqlWrk = "SELECT [ProductsName] FROM [Products]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				// Only products linked to this customer's call center pass. The four patterns
				// match the call-center ID as a whole element of the comma list in
				// ProductsCallcenters: in the middle, at the end, at the start, or as the only
				// value. With ID 5, the list 2,5,9 matches the first pattern and 5 alone matches
				// the last, while 15,25 matches none.
				sWhereWrk += "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(Convert.ToString(Customers.CustomersCallcenter.CurrentValue)) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(Convert.ToString(Customers.CustomersCallcenter.CurrentValue)) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(Convert.ToString(Customers.CustomersCallcenter.CurrentValue)) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(Convert.ToString(Customers.CustomersCallcenter.CurrentValue)) + "')";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					// The OR list is wrapped in parentheses before it is joined to the call-center
					// condition with AND, so the call-center condition applies to every listed ID.
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [ProductsName] Asc";
				// GetRows returns all matching products as a list of rows, unlike the single-row
				// temporary reader used by the other lookups.
				RsWrk = Conn.GetRows(sSqlWrk);
					// The view value starts as an empty string so names can be appended; if no
					// product matches, it stays empty.
					Customers.CustomersProduct.ViewValue = "";
					for (int i = 0; i < RsWrk.Count; i++) {
						// Each row comes back as an OrderedDictionary keyed by column name.
						odwrk = (OrderedDictionary)RsWrk[i];
						Customers.CustomersProduct.ViewValue = Convert.ToString(Customers.CustomersProduct.ViewValue) + odwrk["ProductsName"];
						// The separator goes only between names. Three names give name, separator
						// 0, name, separator 1, name, and no separator follows the last one.
						if (i < RsWrk.Count - 1)
							Customers.CustomersProduct.ViewValue += ew_ViewOptionSeparator(i);
					}
				} else {
					Customers.CustomersProduct.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersProduct.ViewValue = Convert.ToString(Customers.CustomersProduct.ViewValue).ToUpper();
				Customers.CustomersProduct.CssStyle = "";
				Customers.CustomersProduct.CssClass = "";
				Customers.CustomersProduct.ViewCustomAttributes = "";

				// CustomersCampaign
				if (ew_NotEmpty(Customers.CustomersCampaign.CurrentValue)) {
					 sFilterWrk = "[CampaignsID] = " + ew_AdjustSql(Customers.CustomersCampaign.CurrentValue) + "";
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
						Customers.CustomersCampaign.ViewValue = drWrk["CampaignsName"];
					} else {
						Customers.CustomersCampaign.ViewValue = Customers.CustomersCampaign.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersCampaign.ViewValue = System.DBNull.Value;
				}
				// Campaign names are trimmed instead of upper-cased.
				Customers.CustomersCampaign.ViewValue = Convert.ToString(Customers.CustomersCampaign.ViewValue).Trim();
				Customers.CustomersCampaign.CssStyle = "";
				Customers.CustomersCampaign.CssClass = "";
				Customers.CustomersCampaign.ViewCustomAttributes = "";

				// CustomersOrigin
				Customers.CustomersOrigin.ViewValue = Customers.CustomersOrigin.CurrentValue;
				// Free-text and code columns are shown as stored apart from a trim or a case
				// change; Origin is only trimmed.
				Customers.CustomersOrigin.ViewValue = Convert.ToString(Customers.CustomersOrigin.ViewValue).Trim();
				Customers.CustomersOrigin.CssStyle = "";
				Customers.CustomersOrigin.CssClass = "";
				Customers.CustomersOrigin.ViewCustomAttributes = "";

				// CustomersAGAgent
				if (ew_NotEmpty(Customers.CustomersAGAgent.CurrentValue)) {
					 sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Customers.CustomersAGAgent.CurrentValue) + "";
				sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				// Only admins with AdminsLevel 5 or 1 are looked up here. An agent ID that belongs
				// to another level finds no row and is shown as the raw ID.
				sWhereWrk += "([AdminsLevel] = 5 OR [AdminsLevel] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
				 drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						Customers.CustomersAGAgent.ViewValue = drWrk["AdminsName"];
						// The agent display joins name and nickname with ew_ValueSeparator(0), and
						// the whole string is then upper-cased below.
						Customers.CustomersAGAgent.ViewValue += ew_ValueSeparator(0) + drWrk["AdminsNickname"];
					} else {
						Customers.CustomersAGAgent.ViewValue = Customers.CustomersAGAgent.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersAGAgent.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersAGAgent.ViewValue = Convert.ToString(Customers.CustomersAGAgent.ViewValue).ToUpper();
				Customers.CustomersAGAgent.CssStyle = "";
				Customers.CustomersAGAgent.CssClass = "";
				Customers.CustomersAGAgent.ViewCustomAttributes = "";

				// CustomersAGCallDate
				Customers.CustomersAGCallDate.ViewValue = Customers.CustomersAGCallDate.CurrentValue;
				// Format code 7 is passed unchanged to ew_FormatDateTime. Every date-only column
				// on this page uses the same code.
				Customers.CustomersAGCallDate.ViewValue = ew_FormatDateTime(Customers.CustomersAGCallDate.ViewValue, 7);
				Customers.CustomersAGCallDate.CssStyle = "";
				Customers.CustomersAGCallDate.CssClass = "";
				Customers.CustomersAGCallDate.ViewCustomAttributes = "";

				// CustomersAGCallTime
				Customers.CustomersAGCallTime.ViewValue = Customers.CustomersAGCallTime.CurrentValue;
				// Times go through ew_FormatTime with code 3, which all four time columns share.
				Customers.CustomersAGCallTime.ViewValue = ew_FormatTime(Customers.CustomersAGCallTime.ViewValue, 3);
				Customers.CustomersAGCallTime.CssStyle = "";
				Customers.CustomersAGCallTime.CssClass = "";
				Customers.CustomersAGCallTime.ViewCustomAttributes = "";

				// CustomersAGResult
				if (! Convert.IsDBNull(Customers.CustomersAGResult.CurrentValue)) {
					// Result codes 0 to 5 map to fixed markup. Code 0 gives a non-breaking space,
					// and codes 1 to 5 each give a 20-pixel image tag. Any other non-null value is
					// shown as stored, and DBNull stays DBNull.
					switch (Convert.ToString(Customers.CustomersAGResult.CurrentValue)) {
						case "0":
							Customers.CustomersAGResult.ViewValue = "&nbsp;";
							break;
						case "1":
							Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-OK\">";
							// For result 1, the QC result can replace the image: a QC value of 1
							// or 3 picks a combined image instead of the plain one.
							if (ew_SameStr(Customers.CustomersQCResult.CurrentValue, "1")) Customers.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
							if (ew_SameStr(Customers.CustomersQCResult.CurrentValue, "3")) Customers.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
							break;
						case "2":
							Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-NE\">";
							break;
						case "3":
							Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-KI.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-KI\">";
							break;
						case "4":
							Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-FN.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-FN\">";
							break;
						case "5":
							Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-WV\">";
							break;
						default:
							Customers.CustomersAGResult.ViewValue = Customers.CustomersAGResult.CurrentValue;
							break;
					}
				} else {
					Customers.CustomersAGResult.ViewValue = System.DBNull.Value;
				}
				// The result cell is bold and centred whichever branch ran.
				Customers.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersAGResult.CssClass = "";
				Customers.CustomersAGResult.ViewCustomAttributes = "";

				// CustomersAGAgainDate
				Customers.CustomersAGAgainDate.ViewValue = Customers.CustomersAGAgainDate.CurrentValue;
				Customers.CustomersAGAgainDate.ViewValue = ew_FormatDateTime(Customers.CustomersAGAgainDate.ViewValue, 7);
				Customers.CustomersAGAgainDate.CssStyle = "";
				Customers.CustomersAGAgainDate.CssClass = "";
				Customers.CustomersAGAgainDate.ViewCustomAttributes = "";

				// CustomersAGAgainTime
				Customers.CustomersAGAgainTime.ViewValue = Customers.CustomersAGAgainTime.CurrentValue;
				Customers.CustomersAGAgainTime.ViewValue = ew_FormatTime(Customers.CustomersAGAgainTime.ViewValue, 3);
				Customers.CustomersAGAgainTime.CssStyle = "";
				Customers.CustomersAGAgainTime.CssClass = "";
				Customers.CustomersAGAgainTime.ViewCustomAttributes = "";

				// CustomersAGRemarks
				Customers.CustomersAGRemarks.ViewValue = Customers.CustomersAGRemarks.CurrentValue;
				Customers.CustomersAGRemarks.ViewValue = Convert.ToString(Customers.CustomersAGRemarks.ViewValue).Trim();
				Customers.CustomersAGRemarks.CssStyle = "";
				Customers.CustomersAGRemarks.CssClass = "";
				Customers.CustomersAGRemarks.ViewCustomAttributes = "";

				// CustomersQCAgent
				if (ew_NotEmpty(Customers.CustomersQCAgent.CurrentValue)) {
					 sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Customers.CustomersQCAgent.CurrentValue) + "";
				sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				// The QC agent lookup requires AdminsLevel 8 or 3 and AdminsActive 1, so an
				// inactive admin or one with another level falls back to the raw ID. Only
				// AdminsName is shown, although the nickname is selected too.
				sWhereWrk += "(([AdminsLevel] = 8 OR [AdminsLevel] = 3) AND [AdminsActive] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
				 drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						Customers.CustomersQCAgent.ViewValue = drWrk["AdminsName"];
					} else {
						Customers.CustomersQCAgent.ViewValue = Customers.CustomersQCAgent.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersQCAgent.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersQCAgent.ViewValue = Convert.ToString(Customers.CustomersQCAgent.ViewValue).ToUpper();
				Customers.CustomersQCAgent.CssStyle = "";
				Customers.CustomersQCAgent.CssClass = "";
				Customers.CustomersQCAgent.ViewCustomAttributes = "";

				// CustomersQCCallDate
				Customers.CustomersQCCallDate.ViewValue = Customers.CustomersQCCallDate.CurrentValue;
				Customers.CustomersQCCallDate.ViewValue = ew_FormatDateTime(Customers.CustomersQCCallDate.ViewValue, 7);
				Customers.CustomersQCCallDate.CssStyle = "";
				Customers.CustomersQCCallDate.CssClass = "";
				Customers.CustomersQCCallDate.ViewCustomAttributes = "";

				// CustomersQCCallTime
				Customers.CustomersQCCallTime.ViewValue = Customers.CustomersQCCallTime.CurrentValue;
				Customers.CustomersQCCallTime.ViewValue = ew_FormatTime(Customers.CustomersQCCallTime.ViewValue, 3);
				Customers.CustomersQCCallTime.CssStyle = "";
				Customers.CustomersQCCallTime.CssClass = "";
				Customers.CustomersQCCallTime.ViewCustomAttributes = "";

				// CustomersQCResult
				if (! Convert.IsDBNull(Customers.CustomersQCResult.CurrentValue)) {
					// QC result codes follow the same scheme as the agent result: 0 is a blank, 1
					// to 5 are image tags, and anything else shows as stored.
					switch (Convert.ToString(Customers.CustomersQCResult.CurrentValue)) {
						case "0":
							Customers.CustomersQCResult.ViewValue = "&nbsp;";
							break;
						case "1":
							Customers.CustomersQCResult.ViewValue = "<img src=\"images/QC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
							break;
						case "2":
							Customers.CustomersQCResult.ViewValue = "<img src=\"images/QC-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-NE\">";
							break;
						case "3":
							Customers.CustomersQCResult.ViewValue = "<img src=\"images/QC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
							break;
						case "4":
							Customers.CustomersQCResult.ViewValue = "<img src=\"images/QC-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-WV\">";
							break;
						case "5":
							Customers.CustomersQCResult.ViewValue = "<img src=\"images/QC-EV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-EV\">";
							break;
						default:
							Customers.CustomersQCResult.ViewValue = Customers.CustomersQCResult.CurrentValue;
							break;
					}
				} else {
					Customers.CustomersQCResult.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersQCResult.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersQCResult.CssClass = "";
				Customers.CustomersQCResult.ViewCustomAttributes = "";

				// CustomersQCAgainDate
				Customers.CustomersQCAgainDate.ViewValue = Customers.CustomersQCAgainDate.CurrentValue;
				Customers.CustomersQCAgainDate.ViewValue = ew_FormatDateTime(Customers.CustomersQCAgainDate.ViewValue, 7);
				Customers.CustomersQCAgainDate.CssStyle = "";
				Customers.CustomersQCAgainDate.CssClass = "";
				Customers.CustomersQCAgainDate.ViewCustomAttributes = "";

				// CustomersQCAgainTime
				Customers.CustomersQCAgainTime.ViewValue = Customers.CustomersQCAgainTime.CurrentValue;
				Customers.CustomersQCAgainTime.ViewValue = ew_FormatTime(Customers.CustomersQCAgainTime.ViewValue, 3);
				Customers.CustomersQCAgainTime.CssStyle = "";
				Customers.CustomersQCAgainTime.CssClass = "";
				Customers.CustomersQCAgainTime.ViewCustomAttributes = "";

				// CustomersQCRemarks
				Customers.CustomersQCRemarks.ViewValue = Customers.CustomersQCRemarks.CurrentValue;
				Customers.CustomersQCRemarks.ViewValue = Convert.ToString(Customers.CustomersQCRemarks.ViewValue).Trim();
				Customers.CustomersQCRemarks.CssStyle = "";
				Customers.CustomersQCRemarks.CssClass = "";
				Customers.CustomersQCRemarks.ViewCustomAttributes = "";

				// CustomersVoiceFile
				if (! Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.DbValue)) {
					Customers.CustomersVoiceFile.ViewValue = Customers.CustomersVoiceFile.Upload.DbValue;
				} else {
					Customers.CustomersVoiceFile.ViewValue = "";
				}
				Customers.CustomersVoiceFile.ViewValue = Convert.ToString(Customers.CustomersVoiceFile.ViewValue).ToLower();
				Customers.CustomersVoiceFile.CssStyle = "";
				Customers.CustomersVoiceFile.CssClass = "";
				Customers.CustomersVoiceFile.ViewCustomAttributes = "";

				// CustomersVoiceFile2
				if (! Convert.IsDBNull(Customers.CustomersVoiceFile2.Upload.DbValue)) {
					// The second voice file is handled the same way as the first, from its own
					// Upload.DbValue.
					Customers.CustomersVoiceFile2.ViewValue = Customers.CustomersVoiceFile2.Upload.DbValue;
				} else {
					Customers.CustomersVoiceFile2.ViewValue = "";
				}
				Customers.CustomersVoiceFile2.ViewValue = Convert.ToString(Customers.CustomersVoiceFile2.ViewValue).ToLower();
				Customers.CustomersVoiceFile2.CssStyle = "";
				Customers.CustomersVoiceFile2.CssClass = "";
				Customers.CustomersVoiceFile2.ViewCustomAttributes = "";

				// CustomersBookDate
				Customers.CustomersBookDate.ViewValue = Customers.CustomersBookDate.CurrentValue;
				Customers.CustomersBookDate.ViewValue = ew_FormatDateTime(Customers.CustomersBookDate.ViewValue, 7);
				Customers.CustomersBookDate.CssStyle = "";
				Customers.CustomersBookDate.CssClass = "";
				Customers.CustomersBookDate.ViewCustomAttributes = "";

				// CustomersPhoneNumber
				Customers.CustomersPhoneNumber.ViewValue = Customers.CustomersPhoneNumber.CurrentValue;
				Customers.CustomersPhoneNumber.ViewValue = Convert.ToString(Customers.CustomersPhoneNumber.ViewValue).Trim();
				Customers.CustomersPhoneNumber.CssStyle = "";
				Customers.CustomersPhoneNumber.CssClass = "";
				Customers.CustomersPhoneNumber.ViewCustomAttributes = "";

				// CustomersGender
				if (! Convert.IsDBNull(Customers.CustomersGender.CurrentValue)) {
					// Gender codes 1, 2 and 3 become the fixed words Herr, Frau and Firma. Other
					// non-null values show as stored.
					switch (Convert.ToString(Customers.CustomersGender.CurrentValue)) {
						case "1":
							Customers.CustomersGender.ViewValue = "Herr";
							break;
						case "2":
							Customers.CustomersGender.ViewValue = "Frau";
							break;
						case "3":
							Customers.CustomersGender.ViewValue = "Firma";
							break;
						default:
							Customers.CustomersGender.ViewValue = Customers.CustomersGender.CurrentValue;
							break;
					}
				} else {
					Customers.CustomersGender.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersGender.CssStyle = "";
				Customers.CustomersGender.CssClass = "";
				Customers.CustomersGender.ViewCustomAttributes = "";

				// CustomersTitle
				Customers.CustomersTitle.ViewValue = Customers.CustomersTitle.CurrentValue;
				Customers.CustomersTitle.ViewValue = Convert.ToString(Customers.CustomersTitle.ViewValue).Trim();
				Customers.CustomersTitle.CssStyle = "";
				Customers.CustomersTitle.CssClass = "";
				Customers.CustomersTitle.ViewCustomAttributes = "";

				// CustomersFirstname
				Customers.CustomersFirstname.ViewValue = Customers.CustomersFirstname.CurrentValue;
				// Names are upper-cased only in ViewValue; CurrentValue keeps the text as loaded.
				Customers.CustomersFirstname.ViewValue = Convert.ToString(Customers.CustomersFirstname.ViewValue).ToUpper();
				Customers.CustomersFirstname.CssStyle = "";
				Customers.CustomersFirstname.CssClass = "";
				Customers.CustomersFirstname.ViewCustomAttributes = "";

				// CustomersLastname
				Customers.CustomersLastname.ViewValue = Customers.CustomersLastname.CurrentValue;
				Customers.CustomersLastname.ViewValue = Convert.ToString(Customers.CustomersLastname.ViewValue).ToUpper();
				Customers.CustomersLastname.CssStyle = "";
				Customers.CustomersLastname.CssClass = "";
				Customers.CustomersLastname.ViewCustomAttributes = "";

				// CustomersBirthDate
				Customers.CustomersBirthDate.ViewValue = Customers.CustomersBirthDate.CurrentValue;
				Customers.CustomersBirthDate.ViewValue = ew_FormatDateTime(Customers.CustomersBirthDate.ViewValue, 7);
				Customers.CustomersBirthDate.CssStyle = "";
				Customers.CustomersBirthDate.CssClass = "";
				Customers.CustomersBirthDate.ViewCustomAttributes = "";

				// CustomersStreet
				Customers.CustomersStreet.ViewValue = Customers.CustomersStreet.CurrentValue;
				Customers.CustomersStreet.ViewValue = Convert.ToString(Customers.CustomersStreet.ViewValue).ToUpper();
				Customers.CustomersStreet.CssStyle = "";
				Customers.CustomersStreet.CssClass = "";
				Customers.CustomersStreet.ViewCustomAttributes = "";

				// CustomersZipCode
				Customers.CustomersZipCode.ViewValue = Customers.CustomersZipCode.CurrentValue;
				Customers.CustomersZipCode.ViewValue = Convert.ToString(Customers.CustomersZipCode.ViewValue).Trim();
				Customers.CustomersZipCode.CssStyle = "";
				Customers.CustomersZipCode.CssClass = "";
				Customers.CustomersZipCode.ViewCustomAttributes = "";

				// CustomersState
				Customers.CustomersState.ViewValue = Customers.CustomersState.CurrentValue;
				Customers.CustomersState.ViewValue = Convert.ToString(Customers.CustomersState.ViewValue).ToUpper();
				Customers.CustomersState.CssStyle = "";
				Customers.CustomersState.CssClass = "";
				Customers.CustomersState.ViewCustomAttributes = "";

				// CustomersCountry
				Customers.CustomersCountry.ViewValue = Customers.CustomersCountry.CurrentValue;
				Customers.CustomersCountry.ViewValue = Convert.ToString(Customers.CustomersCountry.ViewValue).ToUpper();
				Customers.CustomersCountry.CssStyle = "";
				Customers.CustomersCountry.CssClass = "";
				Customers.CustomersCountry.ViewCustomAttributes = "";

				// CustomersAreaCode
				Customers.CustomersAreaCode.ViewValue = Customers.CustomersAreaCode.CurrentValue;
				Customers.CustomersAreaCode.ViewValue = Convert.ToString(Customers.CustomersAreaCode.ViewValue).Trim();
				Customers.CustomersAreaCode.CssStyle = "";
				Customers.CustomersAreaCode.CssClass = "";
				Customers.CustomersAreaCode.ViewCustomAttributes = "";

				// CustomersPhone
				Customers.CustomersPhone.ViewValue = Customers.CustomersPhone.CurrentValue;
				Customers.CustomersPhone.ViewValue = Convert.ToString(Customers.CustomersPhone.ViewValue).Trim();
				Customers.CustomersPhone.CssStyle = "";
				Customers.CustomersPhone.CssClass = "";
				Customers.CustomersPhone.ViewCustomAttributes = "";

				// CustomersLotto
				Customers.CustomersLotto.ViewValue = Customers.CustomersLotto.CurrentValue;
				Customers.CustomersLotto.ViewValue = Convert.ToString(Customers.CustomersLotto.ViewValue).Trim();
				Customers.CustomersLotto.CssStyle = "";
				Customers.CustomersLotto.CssClass = "";
				Customers.CustomersLotto.ViewCustomAttributes = "";

				// CustomersEmail
				Customers.CustomersEmail.ViewValue = Customers.CustomersEmail.CurrentValue;
				// Email addresses are shown in lower case, unlike the upper-cased name and address
				// columns.
				Customers.CustomersEmail.ViewValue = Convert.ToString(Customers.CustomersEmail.ViewValue).ToLower();
				Customers.CustomersEmail.CssStyle = "";
				Customers.CustomersEmail.CssClass = "";
				Customers.CustomersEmail.ViewCustomAttributes = "";

				// CustomersPass
				Customers.CustomersPass.ViewValue = Customers.CustomersPass.CurrentValue;
				Customers.CustomersPass.ViewValue = Convert.ToString(Customers.CustomersPass.ViewValue).Trim();
				Customers.CustomersPass.CssStyle = "";
				Customers.CustomersPass.CssClass = "";
				Customers.CustomersPass.ViewCustomAttributes = "";

				// CustomersBankName
				Customers.CustomersBankName.ViewValue = Customers.CustomersBankName.CurrentValue;
				Customers.CustomersBankName.ViewValue = Convert.ToString(Customers.CustomersBankName.ViewValue).ToUpper();
				Customers.CustomersBankName.CssStyle = "";
				Customers.CustomersBankName.CssClass = "";
				Customers.CustomersBankName.ViewCustomAttributes = "";

				// CustomersBankCode
				Customers.CustomersBankCode.ViewValue = Customers.CustomersBankCode.CurrentValue;
				Customers.CustomersBankCode.ViewValue = Convert.ToString(Customers.CustomersBankCode.ViewValue).Trim();
				Customers.CustomersBankCode.CssStyle = "";
				Customers.CustomersBankCode.CssClass = "";
				Customers.CustomersBankCode.ViewCustomAttributes = "";

				// CustomersAccountNumber
				Customers.CustomersAccountNumber.ViewValue = Customers.CustomersAccountNumber.CurrentValue;
				Customers.CustomersAccountNumber.ViewValue = Convert.ToString(Customers.CustomersAccountNumber.ViewValue).Trim();
				Customers.CustomersAccountNumber.CssStyle = "";
				Customers.CustomersAccountNumber.CssClass = "";
				Customers.CustomersAccountNumber.ViewCustomAttributes = "";

				// CustomersAccountOwner
				Customers.CustomersAccountOwner.ViewValue = Customers.CustomersAccountOwner.CurrentValue;
				Customers.CustomersAccountOwner.ViewValue = Convert.ToString(Customers.CustomersAccountOwner.ViewValue).ToUpper();
				Customers.CustomersAccountOwner.CssStyle = "";
				Customers.CustomersAccountOwner.CssClass = "";
				Customers.CustomersAccountOwner.ViewCustomAttributes = "";

				// CustomersPayAmount
				Customers.CustomersPayAmount.ViewValue = Customers.CustomersPayAmount.CurrentValue;
				// The amount is formatted by ew_FormatNumber and right-aligned, as is the month
				// period below.
				Customers.CustomersPayAmount.ViewValue = ew_FormatNumber(Customers.CustomersPayAmount.ViewValue, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
				Customers.CustomersPayAmount.CssStyle = "text-align:right;";
				Customers.CustomersPayAmount.CssClass = "";
				Customers.CustomersPayAmount.ViewCustomAttributes = "";

				// CustomersPayMonthPeriod
				if (! Convert.IsDBNull(Customers.CustomersPayMonthPeriod.CurrentValue)) {
					// Each listed code from 1 to 12 maps to the same text, so the shown value
					// equals the stored one. Values outside that set also show as stored, and only
					// DBNull differs by staying DBNull.
					switch (Convert.ToString(Customers.CustomersPayMonthPeriod.CurrentValue)) {
						case "1":
							Customers.CustomersPayMonthPeriod.ViewValue = "1";
							break;
						case "2":
							Customers.CustomersPayMonthPeriod.ViewValue = "2";
							break;
						case "3":
							Customers.CustomersPayMonthPeriod.ViewValue = "3";
							break;
						case "4":
							Customers.CustomersPayMonthPeriod.ViewValue = "4";
							break;
						case "5":
							Customers.CustomersPayMonthPeriod.ViewValue = "5";
							break;
						case "6":
							Customers.CustomersPayMonthPeriod.ViewValue = "6";
							break;
						case "7":
							Customers.CustomersPayMonthPeriod.ViewValue = "7";
							break;
						case "8":
							Customers.CustomersPayMonthPeriod.ViewValue = "8";
							break;
						case "9":
							Customers.CustomersPayMonthPeriod.ViewValue = "9";
							break;
						case "10":
							Customers.CustomersPayMonthPeriod.ViewValue = "10";
							break;
						case "11":
							Customers.CustomersPayMonthPeriod.ViewValue = "11";
							break;
						case "12":
							Customers.CustomersPayMonthPeriod.ViewValue = "12";
							break;
						default:
							Customers.CustomersPayMonthPeriod.ViewValue = Customers.CustomersPayMonthPeriod.CurrentValue;
							break;
					}
				} else {
					Customers.CustomersPayMonthPeriod.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersPayMonthPeriod.CssStyle = "text-align:right;";
				Customers.CustomersPayMonthPeriod.CssClass = "";
				Customers.CustomersPayMonthPeriod.ViewCustomAttributes = "";

				// CustomersIDNumber
				Customers.CustomersIDNumber.ViewValue = Customers.CustomersIDNumber.CurrentValue;
				Customers.CustomersIDNumber.ViewValue = Convert.ToString(Customers.CustomersIDNumber.ViewValue).Trim();
				Customers.CustomersIDNumber.CssStyle = "";
				Customers.CustomersIDNumber.CssClass = "";
				Customers.CustomersIDNumber.ViewCustomAttributes = "";

				// CustomersIDCity
				Customers.CustomersIDCity.ViewValue = Customers.CustomersIDCity.CurrentValue;
				Customers.CustomersIDCity.ViewValue = Convert.ToString(Customers.CustomersIDCity.ViewValue).Trim();
				Customers.CustomersIDCity.CssStyle = "";
				Customers.CustomersIDCity.CssClass = "";
				Customers.CustomersIDCity.ViewCustomAttributes = "";

				// CustomersIDDate
				Customers.CustomersIDDate.ViewValue = Customers.CustomersIDDate.CurrentValue;
				Customers.CustomersIDDate.ViewValue = ew_FormatDateTime(Customers.CustomersIDDate.ViewValue, 7);
				Customers.CustomersIDDate.CssStyle = "";
				Customers.CustomersIDDate.CssClass = "";
				Customers.CustomersIDDate.ViewCustomAttributes = "";

				// CustomersHasDog
				if (Convert.ToString(Customers.CustomersHasDog.CurrentValue) == "1") {
					Customers.CustomersHasDog.ViewValue = "+";
				} else {
					Customers.CustomersHasDog.ViewValue = "-";
				}
				Customers.CustomersHasDog.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersHasDog.CssClass = "";
				Customers.CustomersHasDog.ViewCustomAttributes = "";

				// CustomersDogsName
				Customers.CustomersDogsName.ViewValue = Customers.CustomersDogsName.CurrentValue;
				Customers.CustomersDogsName.ViewValue = Convert.ToString(Customers.CustomersDogsName.ViewValue).ToUpper();
				Customers.CustomersDogsName.CssStyle = "";
				Customers.CustomersDogsName.CssClass = "";
				Customers.CustomersDogsName.ViewCustomAttributes = "";

				// CustomersCancelDate
				Customers.CustomersCancelDate.ViewValue = Customers.CustomersCancelDate.CurrentValue;
				Customers.CustomersCancelDate.ViewValue = ew_FormatDateTime(Customers.CustomersCancelDate.ViewValue, 7);
				Customers.CustomersCancelDate.CssStyle = "";
				Customers.CustomersCancelDate.CssClass = "";
				Customers.CustomersCancelDate.ViewCustomAttributes = "";

				// CustomersBankOK
				if (! Convert.IsDBNull(Customers.CustomersBankOK.CurrentValue)) {
					// Bank status codes use the same scheme: 0 is a blank, 1 to 5 are image tags,
					// and other values show as stored.
					switch (Convert.ToString(Customers.CustomersBankOK.CurrentValue)) {
						case "0":
							Customers.CustomersBankOK.ViewValue = "&nbsp;";
							break;
						case "1":
							Customers.CustomersBankOK.ViewValue = "<img src=\"images/Bank-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-OK\">";
							break;
						case "2":
							Customers.CustomersBankOK.ViewValue = "<img src=\"images/Post-WDR.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Post-WDR\">";
							break;
						case "3":
							Customers.CustomersBankOK.ViewValue = "<img src=\"images/Bank-WDR.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-WDR\">";
							break;
						case "4":
							Customers.CustomersBankOK.ViewValue = "<img src=\"images/Bank-RLS.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-RLS\">";
							break;
						case "5":
							Customers.CustomersBankOK.ViewValue = "<img src=\"images/smileyblack.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Blacklist\">";
							break;
						default:
							Customers.CustomersBankOK.ViewValue = Customers.CustomersBankOK.CurrentValue;
							break;
					}
				} else {
					Customers.CustomersBankOK.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersBankOK.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersBankOK.CssClass = "";
				Customers.CustomersBankOK.ViewCustomAttributes = "";

				// CustomersAddedDate
				Customers.CustomersAddedDate.ViewValue = Customers.CustomersAddedDate.CurrentValue;
				Customers.CustomersAddedDate.ViewValue = ew_FormatDateTime(Customers.CustomersAddedDate.ViewValue, 7);
				Customers.CustomersAddedDate.CssStyle = "";
				Customers.CustomersAddedDate.CssClass = "";
				Customers.CustomersAddedDate.ViewCustomAttributes = "";

				// CustomersOpenedBy
				if (ew_NotEmpty(Customers.CustomersOpenedBy.CurrentValue)) {
					 sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Customers.CustomersOpenedBy.CurrentValue) + "";
				sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				// The OpenedBy and ModifiedBy lookups accept any admin with a level above 0.
				sWhereWrk += "([AdminsLevel] > 0)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
				 drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						Customers.CustomersOpenedBy.ViewValue = drWrk["AdminsName"];
					} else {
						Customers.CustomersOpenedBy.ViewValue = Customers.CustomersOpenedBy.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersOpenedBy.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersOpenedBy.ViewValue = Convert.ToString(Customers.CustomersOpenedBy.ViewValue).ToUpper();
				Customers.CustomersOpenedBy.CssStyle = "";
				Customers.CustomersOpenedBy.CssClass = "";
				Customers.CustomersOpenedBy.ViewCustomAttributes = "";

				// CustomersOpenDateTime
				Customers.CustomersOpenDateTime.ViewValue = Customers.CustomersOpenDateTime.CurrentValue;
				// Date-time columns use format code 11 rather than the date-only code 7.
				Customers.CustomersOpenDateTime.ViewValue = ew_FormatDateTime(Customers.CustomersOpenDateTime.ViewValue, 11);
				Customers.CustomersOpenDateTime.CssStyle = "";
				Customers.CustomersOpenDateTime.CssClass = "";
				Customers.CustomersOpenDateTime.ViewCustomAttributes = "";

				// CustomersModifiedDateTime
				Customers.CustomersModifiedDateTime.ViewValue = Customers.CustomersModifiedDateTime.CurrentValue;
				Customers.CustomersModifiedDateTime.ViewValue = ew_FormatDateTime(Customers.CustomersModifiedDateTime.ViewValue, 11);
				Customers.CustomersModifiedDateTime.CssStyle = "";
				Customers.CustomersModifiedDateTime.CssClass = "";
				Customers.CustomersModifiedDateTime.ViewCustomAttributes = "";

				// CustomersModifiedBy
				if (ew_NotEmpty(Customers.CustomersModifiedBy.CurrentValue)) {
					 sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Customers.CustomersModifiedBy.CurrentValue) + "";
				sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([AdminsLevel] > 0)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
				 drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						Customers.CustomersModifiedBy.ViewValue = drWrk["AdminsName"];
					} else {
						Customers.CustomersModifiedBy.ViewValue = Customers.CustomersModifiedBy.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersModifiedBy.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersModifiedBy.ViewValue = Convert.ToString(Customers.CustomersModifiedBy.ViewValue).ToUpper();
				Customers.CustomersModifiedBy.CssStyle = "";
				Customers.CustomersModifiedBy.CssClass = "";
				Customers.CustomersModifiedBy.ViewCustomAttributes = "";

				// CustomersLastIP
				Customers.CustomersLastIP.ViewValue = Customers.CustomersLastIP.CurrentValue;
				// The IP address is shown as stored, with no trim or case change.
				Customers.CustomersLastIP.CssStyle = "";
				Customers.CustomersLastIP.CssClass = "";
				Customers.CustomersLastIP.ViewCustomAttributes = "";

				// CustomersIsLocked
				if (Convert.ToString(Customers.CustomersIsLocked.CurrentValue) == "1") {
					Customers.CustomersIsLocked.ViewValue = "+";
				} else {
					Customers.CustomersIsLocked.ViewValue = "-";
				}
				Customers.CustomersIsLocked.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersIsLocked.CssClass = "";
				Customers.CustomersIsLocked.ViewCustomAttributes = "";

				// CustomersArchive
				if (Convert.ToString(Customers.CustomersArchive.CurrentValue) == "1") {
					Customers.CustomersArchive.ViewValue = "+";
				} else {
					Customers.CustomersArchive.ViewValue = "-";
				}
				Customers.CustomersArchive.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersArchive.CssClass = "";
				Customers.CustomersArchive.ViewCustomAttributes = "";

				// CustomersWashed
				if (Convert.ToString(Customers.CustomersWashed.CurrentValue) == "1") {
					Customers.CustomersWashed.ViewValue = "+";
				} else {
					Customers.CustomersWashed.ViewValue = "-";
				}
				// Unlike the other flags, the washed flag gets no bold or centred style.
				Customers.CustomersWashed.CssStyle = "";
				Customers.CustomersWashed.CssClass = "";
				Customers.CustomersWashed.ViewCustomAttributes = "";

				// CustomersCCAdmin
				if (ew_NotEmpty(Customers.CustomersCCAdmin.CurrentValue)) {
					 sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Customers.CustomersCCAdmin.CurrentValue) + "";
				// The CCAdmin lookup has no level condition, so any admin ID with a matching row
				// resolves to its name.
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
						Customers.CustomersCCAdmin.ViewValue = drWrk["AdminsName"];
					} else {
						Customers.CustomersCCAdmin.ViewValue = Customers.CustomersCCAdmin.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersCCAdmin.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersCCAdmin.ViewValue = Convert.ToString(Customers.CustomersCCAdmin.ViewValue).ToUpper();
				Customers.CustomersCCAdmin.CssStyle = "";
				Customers.CustomersCCAdmin.CssClass = "";
				Customers.CustomersCCAdmin.ViewCustomAttributes = "";

				// CustomersID
				Customers.CustomersID.HrefValue = "";
				// After the view values, each field's link target and tooltip are set. Most are
				// empty, which leaves the cell without a link.
				Customers.CustomersID.TooltipValue = "";

				// CustomersCallType
				Customers.CustomersCallType.HrefValue = "";
				Customers.CustomersCallType.TooltipValue = "";

				// CustomersCallcenter
				Customers.CustomersCallcenter.HrefValue = "";
				Customers.CustomersCallcenter.TooltipValue = "";

				// CustomersProduct
				Customers.CustomersProduct.HrefValue = "";
				Customers.CustomersProduct.TooltipValue = "";

				// CustomersCampaign
				Customers.CustomersCampaign.HrefValue = "";
				Customers.CustomersCampaign.TooltipValue = "";

				// CustomersOrigin
				Customers.CustomersOrigin.HrefValue = "";
				Customers.CustomersOrigin.TooltipValue = "";

				// CustomersAGAgent
				Customers.CustomersAGAgent.HrefValue = "";
				Customers.CustomersAGAgent.TooltipValue = "";

				// CustomersAGCallDate
				Customers.CustomersAGCallDate.HrefValue = "";
				Customers.CustomersAGCallDate.TooltipValue = "";

				// CustomersAGCallTime
				Customers.CustomersAGCallTime.HrefValue = "";
				Customers.CustomersAGCallTime.TooltipValue = "";

				// CustomersAGResult
				Customers.CustomersAGResult.HrefValue = "";
				Customers.CustomersAGResult.TooltipValue = "";

				// CustomersAGAgainDate
				Customers.CustomersAGAgainDate.HrefValue = "";
				Customers.CustomersAGAgainDate.TooltipValue = "";

				// CustomersAGAgainTime
				Customers.CustomersAGAgainTime.HrefValue = "";
				Customers.CustomersAGAgainTime.TooltipValue = "";

				// CustomersAGRemarks
				Customers.CustomersAGRemarks.HrefValue = "";
				Customers.CustomersAGRemarks.TooltipValue = "";

				// CustomersQCAgent
				Customers.CustomersQCAgent.HrefValue = "";
				Customers.CustomersQCAgent.TooltipValue = "";

				// CustomersQCCallDate
				Customers.CustomersQCCallDate.HrefValue = "";
				Customers.CustomersQCCallDate.TooltipValue = "";

				// CustomersQCCallTime
				Customers.CustomersQCCallTime.HrefValue = "";
				Customers.CustomersQCCallTime.TooltipValue = "";

				// CustomersQCResult
				Customers.CustomersQCResult.HrefValue = "";
				Customers.CustomersQCResult.TooltipValue = "";

				// CustomersQCAgainDate
				Customers.CustomersQCAgainDate.HrefValue = "";
				Customers.CustomersQCAgainDate.TooltipValue = "";

				// CustomersQCAgainTime
				Customers.CustomersQCAgainTime.HrefValue = "";
				Customers.CustomersQCAgainTime.TooltipValue = "";

				// CustomersQCRemarks
				Customers.CustomersQCRemarks.HrefValue = "";
				Customers.CustomersQCRemarks.TooltipValue = "";

				// CustomersVoiceFile
				if (! Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.DbValue)) {
					// The link is the path from ew_UploadPathEx(false, ...) plus the lower-cased
					// view name, or plus the current value when the view value is empty.
					Customers.CustomersVoiceFile.HrefValue = ew_UploadPathEx(false, Customers.CustomersVoiceFile.UploadPath) + (ew_NotEmpty(Customers.CustomersVoiceFile.ViewValue) ? Convert.ToString(Customers.CustomersVoiceFile.ViewValue) : Convert.ToString(Customers.CustomersVoiceFile.CurrentValue));
				// During export the link is made absolute with ew_ConvertFullUrl, so exported
				// copies carry a full address.
				if (Customers.Export != "") Customers.CustomersVoiceFile.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersVoiceFile.HrefValue));
				} else {
					Customers.CustomersVoiceFile.HrefValue = "";
				}
				Customers.CustomersVoiceFile.TooltipValue = "";

				// CustomersVoiceFile2
				if (! Convert.IsDBNull(Customers.CustomersVoiceFile2.Upload.DbValue)) {
					Customers.CustomersVoiceFile2.HrefValue = ew_UploadPathEx(false, Customers.CustomersVoiceFile2.UploadPath) + (ew_NotEmpty(Customers.CustomersVoiceFile2.ViewValue) ? Convert.ToString(Customers.CustomersVoiceFile2.ViewValue) : Convert.ToString(Customers.CustomersVoiceFile2.CurrentValue));
				if (Customers.Export != "") Customers.CustomersVoiceFile2.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersVoiceFile2.HrefValue));
				} else {
					Customers.CustomersVoiceFile2.HrefValue = "";
				}
				Customers.CustomersVoiceFile2.TooltipValue = "";

				// CustomersBookDate
				Customers.CustomersBookDate.HrefValue = "";
				Customers.CustomersBookDate.TooltipValue = "";

				// CustomersPhoneNumber
				if (! Convert.IsDBNull(Customers.CustomersID.CurrentValue)) {
					// Phone number, first name and last name link to the customer's ID text; with
					// ID 42 the HrefValue is 42. The ID's view text is used when it is non-empty,
					// which is why the ID's ViewValue is set first.
					Customers.CustomersPhoneNumber.HrefValue = (ew_NotEmpty(Customers.CustomersID.ViewValue) ? Convert.ToString(Customers.CustomersID.ViewValue) : Convert.ToString(Customers.CustomersID.CurrentValue));
				if (Customers.Export != "") Customers.CustomersPhoneNumber.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersPhoneNumber.HrefValue));
				} else {
					Customers.CustomersPhoneNumber.HrefValue = "";
				}
				Customers.CustomersPhoneNumber.TooltipValue = "";

				// CustomersGender
				Customers.CustomersGender.HrefValue = "";
				Customers.CustomersGender.TooltipValue = "";

				// CustomersTitle
				Customers.CustomersTitle.HrefValue = "";
				Customers.CustomersTitle.TooltipValue = "";

				// CustomersFirstname
				if (! Convert.IsDBNull(Customers.CustomersID.CurrentValue)) {
					// Same ID-based link as the phone number, using the ViewValue set at the top
					// of the view block.
					Customers.CustomersFirstname.HrefValue = (ew_NotEmpty(Customers.CustomersID.ViewValue) ? Convert.ToString(Customers.CustomersID.ViewValue) : Convert.ToString(Customers.CustomersID.CurrentValue));
				if (Customers.Export != "") Customers.CustomersFirstname.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersFirstname.HrefValue));
				} else {
					Customers.CustomersFirstname.HrefValue = "";
				}
				Customers.CustomersFirstname.TooltipValue = "";

				// CustomersLastname
				if (! Convert.IsDBNull(Customers.CustomersID.CurrentValue)) {
					Customers.CustomersLastname.HrefValue = (ew_NotEmpty(Customers.CustomersID.ViewValue) ? Convert.ToString(Customers.CustomersID.ViewValue) : Convert.ToString(Customers.CustomersID.CurrentValue));
				if (Customers.Export != "") Customers.CustomersLastname.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersLastname.HrefValue));
				} else {
					Customers.CustomersLastname.HrefValue = "";
				}
				Customers.CustomersLastname.TooltipValue = "";

				// CustomersBirthDate
				Customers.CustomersBirthDate.HrefValue = "";
				Customers.CustomersBirthDate.TooltipValue = "";

				// CustomersStreet
				Customers.CustomersStreet.HrefValue = "";
				Customers.CustomersStreet.TooltipValue = "";

				// CustomersZipCode
				Customers.CustomersZipCode.HrefValue = "";
				Customers.CustomersZipCode.TooltipValue = "";

				// CustomersState
				Customers.CustomersState.HrefValue = "";
				Customers.CustomersState.TooltipValue = "";

				// CustomersCountry
				Customers.CustomersCountry.HrefValue = "";
				Customers.CustomersCountry.TooltipValue = "";

				// CustomersAreaCode
				Customers.CustomersAreaCode.HrefValue = "";
				Customers.CustomersAreaCode.TooltipValue = "";

				// CustomersPhone
				Customers.CustomersPhone.HrefValue = "";
				Customers.CustomersPhone.TooltipValue = "";

				// CustomersLotto
				Customers.CustomersLotto.HrefValue = "";
				Customers.CustomersLotto.TooltipValue = "";

				// CustomersEmail
				Customers.CustomersEmail.HrefValue = "";
				Customers.CustomersEmail.TooltipValue = "";

				// CustomersPass
				Customers.CustomersPass.HrefValue = "";
				Customers.CustomersPass.TooltipValue = "";

				// CustomersBankName
				Customers.CustomersBankName.HrefValue = "";
				Customers.CustomersBankName.TooltipValue = "";

				// CustomersBankCode
				Customers.CustomersBankCode.HrefValue = "";
				Customers.CustomersBankCode.TooltipValue = "";

				// CustomersAccountNumber
				Customers.CustomersAccountNumber.HrefValue = "";
				Customers.CustomersAccountNumber.TooltipValue = "";

				// CustomersAccountOwner
				Customers.CustomersAccountOwner.HrefValue = "";
				Customers.CustomersAccountOwner.TooltipValue = "";

				// CustomersPayAmount
				Customers.CustomersPayAmount.HrefValue = "";
				Customers.CustomersPayAmount.TooltipValue = "";

				// CustomersPayMonthPeriod
				Customers.CustomersPayMonthPeriod.HrefValue = "";
				Customers.CustomersPayMonthPeriod.TooltipValue = "";

				// CustomersIDNumber
				Customers.CustomersIDNumber.HrefValue = "";
				Customers.CustomersIDNumber.TooltipValue = "";

				// CustomersIDCity
				Customers.CustomersIDCity.HrefValue = "";
				Customers.CustomersIDCity.TooltipValue = "";

				// CustomersIDDate
				Customers.CustomersIDDate.HrefValue = "";
				Customers.CustomersIDDate.TooltipValue = "";

				// CustomersHasDog
				Customers.CustomersHasDog.HrefValue = "";
				Customers.CustomersHasDog.TooltipValue = "";

				// CustomersDogsName
				Customers.CustomersDogsName.HrefValue = "";
				Customers.CustomersDogsName.TooltipValue = "";

				// CustomersCancelDate
				Customers.CustomersCancelDate.HrefValue = "";
				Customers.CustomersCancelDate.TooltipValue = "";

				// CustomersBankOK
				Customers.CustomersBankOK.HrefValue = "";
				Customers.CustomersBankOK.TooltipValue = "";

				// CustomersAddedDate
				Customers.CustomersAddedDate.HrefValue = "";
				Customers.CustomersAddedDate.TooltipValue = "";

				// CustomersOpenedBy
				Customers.CustomersOpenedBy.HrefValue = "";
				Customers.CustomersOpenedBy.TooltipValue = "";

				// CustomersOpenDateTime
				Customers.CustomersOpenDateTime.HrefValue = "";
				Customers.CustomersOpenDateTime.TooltipValue = "";

				// CustomersModifiedDateTime
				Customers.CustomersModifiedDateTime.HrefValue = "";
				Customers.CustomersModifiedDateTime.TooltipValue = "";

				// CustomersModifiedBy
				Customers.CustomersModifiedBy.HrefValue = "";
				Customers.CustomersModifiedBy.TooltipValue = "";

				// CustomersLastIP
				Customers.CustomersLastIP.HrefValue = "";
				Customers.CustomersLastIP.TooltipValue = "";

				// CustomersIsLocked
				Customers.CustomersIsLocked.HrefValue = "";
				Customers.CustomersIsLocked.TooltipValue = "";

				// CustomersArchive
				Customers.CustomersArchive.HrefValue = "";
				Customers.CustomersArchive.TooltipValue = "";

				// CustomersWashed
				Customers.CustomersWashed.HrefValue = "";
				Customers.CustomersWashed.TooltipValue = "";

				// CustomersCCAdmin
				Customers.CustomersCCAdmin.HrefValue = "";
				Customers.CustomersCCAdmin.TooltipValue = "";
			}
			// Row_Rendered is skipped only for the aggregate-init row type; all other types reach
			// it, including non-view rows.
			if (Customers.RowType != EW_ROWTYPE_AGGREGATEINIT) 
				Customers.Row_Rendered();
		}

		//---------------
		// Write Audit Trail start/end for grid update
		public void WriteAuditTrailDummy(string typ)
		{
			string table = "Customers";
			// The timestamp is local time as 14 digits, from year through seconds, with no
			// separators.
			string datetime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
			// The action slot records the requesting script path from SCRIPT_NAME.
			string action = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string user = Convert.ToString(CurrentUserID());
			string action2 = typ;
			// Only the text passed in varies between calls: the batch begin, success and rollback
			// phrases. The user IP goes into the slot that holds the column name in
			// WriteAuditTrailOnDelete, and the last three arguments are empty.
			ew_WriteAuditTrail("log", datetime, action, user, action2, table, ew_CurrentUserIP(), "", "", "");
		}

		// Write Audit Trail (delete page)
		public void WriteAuditTrailOnDelete(OrderedDictionary RsSrc)
		{
			string table = "Customers";

			// Get key value
			string key = "";
			object keyvalue;
			if (key != "") key += ",";
			// The key is the row's CustomersID converted to text.
			key += Convert.ToString(RsSrc["CustomersID"]);
			// One timestamp is taken for the whole row, so every column entry of this row shares
			// it.
			string datetime = System.DateTime.Now.ToString("yyyyMMddHHmmss");
			string id = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string user = Convert.ToString(CurrentUserID());
			// Action D marks these entries as deletions.
			string action = "D"; // Delete
			keyvalue = key;
			// Writes one entry per column: 61 calls, matching the 61 columns copied in
			// LoadRowValues. Each entry carries the column name, the row key and the old value
			// from the copied row, and the last argument is empty.
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersID", keyvalue, RsSrc["CustomersID"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersCallType", keyvalue, RsSrc["CustomersCallType"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersCallcenter", keyvalue, RsSrc["CustomersCallcenter"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersProduct", keyvalue, RsSrc["CustomersProduct"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersCampaign", keyvalue, RsSrc["CustomersCampaign"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersOrigin", keyvalue, RsSrc["CustomersOrigin"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersAGAgent", keyvalue, RsSrc["CustomersAGAgent"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersAGCallDate", keyvalue, RsSrc["CustomersAGCallDate"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersAGCallTime", keyvalue, RsSrc["CustomersAGCallTime"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersAGResult", keyvalue, RsSrc["CustomersAGResult"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersAGAgainDate", keyvalue, RsSrc["CustomersAGAgainDate"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersAGAgainTime", keyvalue, RsSrc["CustomersAGAgainTime"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersAGRemarks", keyvalue, RsSrc["CustomersAGRemarks"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersQCAgent", keyvalue, RsSrc["CustomersQCAgent"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersQCCallDate", keyvalue, RsSrc["CustomersQCCallDate"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersQCCallTime", keyvalue, RsSrc["CustomersQCCallTime"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersQCResult", keyvalue, RsSrc["CustomersQCResult"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersQCAgainDate", keyvalue, RsSrc["CustomersQCAgainDate"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersQCAgainTime", keyvalue, RsSrc["CustomersQCAgainTime"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersQCRemarks", keyvalue, RsSrc["CustomersQCRemarks"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersVoiceFile", keyvalue, RsSrc["CustomersVoiceFile"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersVoiceFile2", keyvalue, RsSrc["CustomersVoiceFile2"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersBookDate", keyvalue, RsSrc["CustomersBookDate"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersPhoneNumber", keyvalue, RsSrc["CustomersPhoneNumber"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersGender", keyvalue, RsSrc["CustomersGender"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersTitle", keyvalue, RsSrc["CustomersTitle"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersFirstname", keyvalue, RsSrc["CustomersFirstname"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersLastname", keyvalue, RsSrc["CustomersLastname"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersBirthDate", keyvalue, RsSrc["CustomersBirthDate"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersStreet", keyvalue, RsSrc["CustomersStreet"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersZipCode", keyvalue, RsSrc["CustomersZipCode"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersState", keyvalue, RsSrc["CustomersState"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersCountry", keyvalue, RsSrc["CustomersCountry"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersAreaCode", keyvalue, RsSrc["CustomersAreaCode"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersPhone", keyvalue, RsSrc["CustomersPhone"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersLotto", keyvalue, RsSrc["CustomersLotto"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersEmail", keyvalue, RsSrc["CustomersEmail"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersPass", keyvalue, RsSrc["CustomersPass"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersBankName", keyvalue, RsSrc["CustomersBankName"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersBankCode", keyvalue, RsSrc["CustomersBankCode"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersAccountNumber", keyvalue, RsSrc["CustomersAccountNumber"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersAccountOwner", keyvalue, RsSrc["CustomersAccountOwner"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersPayAmount", keyvalue, RsSrc["CustomersPayAmount"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersPayMonthPeriod", keyvalue, RsSrc["CustomersPayMonthPeriod"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersIDNumber", keyvalue, RsSrc["CustomersIDNumber"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersIDCity", keyvalue, RsSrc["CustomersIDCity"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersIDDate", keyvalue, RsSrc["CustomersIDDate"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersHasDog", keyvalue, RsSrc["CustomersHasDog"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersDogsName", keyvalue, RsSrc["CustomersDogsName"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersCancelDate", keyvalue, RsSrc["CustomersCancelDate"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersBankOK", keyvalue, RsSrc["CustomersBankOK"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersAddedDate", keyvalue, RsSrc["CustomersAddedDate"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersOpenedBy", keyvalue, RsSrc["CustomersOpenedBy"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersOpenDateTime", keyvalue, RsSrc["CustomersOpenDateTime"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersModifiedDateTime", keyvalue, RsSrc["CustomersModifiedDateTime"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersModifiedBy", keyvalue, RsSrc["CustomersModifiedBy"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersLastIP", keyvalue, RsSrc["CustomersLastIP"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersIsLocked", keyvalue, RsSrc["CustomersIsLocked"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersArchive", keyvalue, RsSrc["CustomersArchive"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersWashed", keyvalue, RsSrc["CustomersWashed"], "");
			ew_WriteAuditTrail("log", datetime, id, user, action, table, "CustomersCCAdmin", keyvalue, RsSrc["CustomersCCAdmin"], "");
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
	}
}
