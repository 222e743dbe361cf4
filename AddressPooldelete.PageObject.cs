/*
 * Lets a signed-in user delete one or more customer rows of the AddressPool table and renders
 * those rows read-only before the delete is confirmed. The constructor creates the table objects,
 * the language object and a database connection. Page_Init then checks the password, the login,
 * delete permission and the user ID, and redirects away on any failure. Page_Main collects keys
 * from the query string or the posted form and turns them into a filter stored in
 * AddressPool.CurrentFilter. It calls DeleteRows only when the posted action is "D". DeleteRows,
 * LoadRow and LoadRecordset all read that shared filter. RenderRow turns loaded field values into
 * display text. Page_Terminate releases everything and can redirect; messages meant for the next
 * page travel in a session entry.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Collections.Specialized;
using System.Collections;
using System.Web;
using Microsoft.VisualBasic;

public partial class AddressPooldelete
{

/// <summary>
/// Page object for a single request. The table objects it reaches through the properties below live
/// on the parent page. This object creates them in its constructor and disposes them in
/// Page_Terminate, so the class must not be used after Dispose.
/// </summary>
public class cAddressPool_delete : XTR7Page, IDisposable
{

	// Property for Debug Message
	public string DebugMsg {
		// Wraps the text in a paragraph only when there is text, so an empty debug message renders
		// as nothing at all.
		get {
			if (m_DebugMsg != "") {
				return "<p>" + m_DebugMsg + "</p>";
			} else {
				return m_DebugMsg;
			}
		}
		// Each assignment appends rather than replaces: setting "a" and then "b" stores "a<br
		// />b", which the getter returns as "<p>a<br />b</p>".
		set {
			if (m_DebugMsg != "")
				m_DebugMsg += "<br />" + value;
			else
				m_DebugMsg = value;
		}
	}

	// Page Message
	public string Message {
		get {
			// The message is kept in session, not in a field, so it survives the redirect to the
			// list page and can be shown there; Convert.ToString turns a missing entry into an
			// empty string.
			return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
		}
		set {
			// Appends new text with a <br> separator unless it equals the whole stored text. "A"
			// set twice stays "A", but "A", "B", "A" gives "A<br>B<br>A", because the comparison
			// is against the joined string and not each part.
			if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"]))
			{
			    if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
				    ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
			}
			else
				ew_Session["CallcentermaskeCY_Message"] = value;
		}
	}

	// Show message
	public void ShowMessage() {
		// Message_Showing may rewrite or blank the text before it is written; an empty result
		// writes nothing.
		string sMessage = Message;
		Message_Showing(ref sMessage);
		if (sMessage != "") { // Message in Session, display
			ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
		}
		// The session entry is cleared whether or not anything was shown, so each message is
		// displayed at most once.
		ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
	}
	public string AddUrl = "";
	public string EditUrl = "";
	public string CopyUrl = "";
	public string DeleteUrl = "";
	public string ViewUrl = "";
	public string ListUrl = "";

	// Export
	public string ExportPrintUrl = "";
	public string ExportHtmlUrl = "";
	public string ExportExcelUrl = "";
	public string ExportWordUrl = "";
	public string ExportXmlUrl = "";
	public string ExportCsvUrl = "";

	// Inline urls
	public string InlineAddUrl = "";
	public string InlineCopyUrl = "";
	public string InlineEditUrl = "";
	public string GridAddUrl = "";
	public string GridEditUrl = "";
	public string MultiDeleteUrl = "";
	public string MultiUpdateUrl = "";

	// Page URL
	public string PageUrl {
		get {
			// Builds the page's own URL ending in "?" or "&", so callers can append further
			// parameters directly. When the table uses a URL token, "t=" plus the table variable
			// comes first.
			string sUrl = ew_CurrentPage() + "?";
			if (AddressPool.UseTokenInUrl) sUrl += "t=" + AddressPool.TableVar + "&";
			return sUrl;
		}
	}

	/// <summary>
	/// With tokens off, every request counts as this page's. With tokens on, a non-empty "t" in the
	/// query string is checked last, so it overrides the posted form value when both are present.
	/// </summary>
	public bool IsPageRequest() { // Check if Page Request
		if (AddressPool.UseTokenInUrl) {
			bool IsPageRequest = false;
			if (ObjForm != null)
				IsPageRequest = (AddressPool.TableVar == ObjForm.GetValue("t"));
			if (ew_Get("t") != "")
				IsPageRequest = (AddressPool.TableVar == ew_Get("t"));
			return IsPageRequest;
		} else {
			return true;
		}
	}

	// Private methods
	private ArrayList RsWrk;
	/// <summary>
	/// Working state that RenderRow reuses for each lookup query; drWrk holds the current temporary
	/// reader until Conn.CloseTempDataReader releases it.
	/// </summary>
	private System.Data.Common.DbDataReader drWrk;
	private string sSqlWrk;
	private string sWhereWrk;
	private string sFilterWrk;
	private string[] arwrk;
	private ArrayList alwrk;
	private OrderedDictionary odwrk;
	/// <summary>
	/// Set by LoadRecordset: -1 until rows are counted, otherwise the number of rows the list SQL
	/// returned.
	/// </summary>
	public int lTotalRecs;
	public int lRecCnt;
	/// <summary>
	/// Keys to act on, filled by Page_Main from the query string (one key) or from posted key_m
	/// values (any number).
	/// </summary>
	public string[] arRecKeys;
	private string[] armultiwrk;
	protected string m_DebugMsg = "";

	// AspNetPage object
	public AddressPooldelete AspNetPage {
		// Casts the parent page back to its concrete type; the cast throws InvalidCastException if
		// the page that built this object is of another type.
		get { return ((AddressPooldelete)m_ParentPage); }
	}

	// AddressPool
	public cAddressPool AddressPool {
		// The table objects are stored on the parent page, so this object and the page share one
		// instance. Assigning here replaces the instance on the parent.
		get { return (cAddressPool)ParentPage.AddressPool; }
		set { ParentPage.AddressPool = (cAddressPool)value; }
	}

	// Callcenters
	public cCallcenters Callcenters {
		get { return (cCallcenters)ParentPage.Callcenters; }
		set { ParentPage.Callcenters = (cCallcenters)value; }
	}

	// Admins
	public cAdmins Admins {
		get { return (cAdmins)ParentPage.Admins; }
		set { ParentPage.Admins = (cAdmins)value; }
	}

	// Campaigns
	public cCampaigns Campaigns {
		get { return (cCampaigns)ParentPage.Campaigns; }
		set { ParentPage.Campaigns = (cCampaigns)value; }
	}

	// Page Constructor
	public cAddressPool_delete(XTR7_CallcentermaskeCY APage) {
		// Page identity is recorded first, before the language and table objects below are
		// constructed with this page passed to them.
		m_ParentPage = APage;
		m_Page = this;
		m_PageID = "delete"; // Page ID
        m_PageObjName = "AddressPool_delete"; // Page object name
        m_PageObjTypeName =  GetType().Name; // Page object type name

		// Language object
		Language = new cLanguage(this);

		// Table object (AddressPool)
		m_TableName = "AddressPool";

		// Initialize other table object
		AddressPool = new cAddressPool(this);
		// The related tables are created next to AddressPool, and Page_Terminate disposes each of
		// them.
		Callcenters = new cCallcenters(this);
		Admins = new cAdmins(this);
		Campaigns = new cCampaigns(this);

		// Connect to database
		Conn = new cConnection();
	}

	// Initialize page object when first modal displayed
	public void Page_Init() {

		// Create user profile
		UserProfile = new cUserProfile(this);

		// Load user profile
		UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

		// Security
		Security = new cAdvancedSecurity(this);

		// Check If Password Expired
		if (Security.IsPasswordExpired())
			Page_Terminate("changepwd.aspx");

		// Check if Login Required
		if (!Security.IsLoggedIn()) Security.AutoLogin();
		// Checked a second time because AutoLogin above may have signed the user in. Saving the
		// last URL before leaving lets the login page send the user back here.
		if (!Security.IsLoggedIn()) {
			Security.SaveLastUrl();
			// Response.Redirect inside Page_Terminate ends the response, so nothing after a
			// terminate with a non-empty URL runs in this request.
			Page_Terminate("login.aspx");
		}

		// Table permission
		Security.TablePermission_Loading();
		// Loads the user level for this page's table name, bracketed by the Loading and Loaded
		// hooks so they can adjust permissions around it.
		Security.LoadCurrentUserLevel(this.TableName);
		Security.TablePermission_Loaded();
		// A user without delete permission is sent back to the list page rather than shown an
		// error here.
		if (!Security.CanDelete) {
			Security.SaveLastUrl();
			Page_Terminate("AddressPoollist.aspx");
		}
		Security.UserID_Loading();
		// The user ID is loaded only for a signed-in user; the hooks around it run either way.
		if (Security.IsLoggedIn()) Security.LoadUserID();
		Security.UserID_Loaded();
		// A signed-in user without a user ID gets the NoPermission phrase, stored in the session
		// message so the list page can display it.
		if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
			Message = Language.Phrase("NoPermission");
			Page_Terminate("AddressPoollist.aspx");
		}
		// The profile is matched against the current session ID. When it is valid it is saved for
		// every user except the system administrator.
		if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID))
		{
			if (!Security.IsSysAdmin()) // No need to save for system admin
			UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
		}
		else
		{
			// A corrupted profile only writes a notice to the response; the request carries on to
			// Page_Load and Page_Main.
			HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
		}

		// Page Page_Loading event
		ParentPage.Page_Loading();
		// The parent's Page_Loading hook runs before this object's own Page_Load.
		this.Page_Load();
	}

	// Page clean up
	public void Dispose() {
	    // Cleanup with an empty URL releases resources without redirecting; the ASP.NET page calls
	    // this from its unload handler.
	    Page_Terminate("");
	}

    // Page Terminate
    public void Page_Terminate(string url)
    {
        // Order matters: the unload hooks run while the connection and table objects still exist,
        // and those are then disposed. Page_Redirecting may change the URL only after that.
        Page_Unload();
		ParentPage.Page_Unloaded();

		// Close connection
		Conn.Dispose();

		// Clean up objects
		Security = null;

		// Close recordset and connection
		AddressPool.Dispose();
		Callcenters.Dispose();
		Admins.Dispose();
		Campaigns.Dispose();

		// Dropping the form reference means IsPageRequest treats the form as absent from now on.
		ObjForm = null;

		// Page Redirecting event
		Page_Redirecting(ref url);
		// An empty URL, as used by Dispose, skips the redirect entirely.
		if (url != "") {
			// Clearing first discards output already buffered (the ASP.NET page turns buffering
			// on), so the redirect response carries no partial page.
			HttpContext.Current.Response.Clear();
			HttpContext.Current.Response.Redirect(url);
		}
    }

	/// <summary>
	/// Collects the keys, builds the filter and runs the requested action. When no delete is
	/// posted, it returns with the filter set so the page can render the selected rows for
	/// confirmation.
	/// </summary>
	public void Page_Main() {
		string sKey = "";
		bool bSingleDelete = true;
		int i = 0;
		string sKeyDt = "";
		string sKeyWrk;

		// Process request
		if (ew_Get("CustomersID") != "") {
			// A CustomersID in the query string means a single-record delete; anything
			// Information.IsNumeric rejects sends the user back to the list.
			AddressPool.CustomersID.QueryStringValue = ew_Get("CustomersID"); // CustomersID
			if (!Information.IsNumeric(AddressPool.CustomersID.QueryStringValue)) // Non-numeric, return to list
				Page_Terminate("AddressPoollist.aspx");
			sKey += AddressPool.CustomersID.QueryStringValue;
		} else {
			// Without a query-string key, the keys must come from posted key_m form values.
			bSingleDelete = false;
		}

		// Build action
		if (bSingleDelete) {
			// i counts the selected keys and is tested below; a single delete always has exactly
			// one.
			i = 1;
			Array.Resize(ref arRecKeys, 1);
			arRecKeys[0] = sKey; // Single delete
		} else { // Get key from Form

			// Handle Multiple Records
			if (HttpContext.Current.Request.Form["key_m"] != null) {
				// GetValues returns every posted key_m value, so two ticked rows with values "5"
				// and "9" give arRecKeys {"5","9"} and i = 2.
				arRecKeys = HttpContext.Current.Request.Form.GetValues("key_m");
				i = arRecKeys.Length;
			}
		}
		// When no key arrived from either source, i is still 0 and the user is returned to the
		// list.
		if (i <= 0) // No records selected, return to list
			Page_Terminate("AddressPoollist.aspx");

		// Build query
		for (i = 0;i <= Information.UBound(arRecKeys, 1);i++) {
			sKey = arRecKeys[i].Trim();
			sKeyDt += "(";
			sKeyWrk = sKey;
			// Every key is checked with Information.IsNumeric after trimming, including form keys
			// that skipped the single-delete check.
			if (!Information.IsNumeric(sKeyWrk)) // Non-numeric, return to list
				Page_Terminate("AddressPoollist.aspx");
			// The key goes through ew_AdjustSql before being concatenated into the filter text.
			sKeyDt += "Customers.CustomersID=" + ew_AdjustSql(sKeyWrk) + " AND ";
			if (sKeyDt.EndsWith(" AND ")) {
				sKeyDt = sKeyDt.Substring(0, sKeyDt.Length-5) + ") OR ";
			}
		}
		// Removes the final " OR " (4 characters) left by the last key.
		if (sKeyDt.EndsWith(" OR "))
			sKeyDt = sKeyDt.Substring(0, sKeyDt.Length-4);

		// Set up filter (Sql Where Clause)
		AddressPool.CurrentFilter = sKeyDt;

		// The action defaults to "I", so a request that carries keys only displays the records
		// until a_delete is posted.
		if (ew_Post("a_delete") != "") { // Get action
			// Only "D" is handled in the switch below; any other posted value behaves like "I" and
			// just leaves the records to be displayed.
			AddressPool.CurrentAction = ew_Post("a_delete");
		} else {
			AddressPool.CurrentAction = "I"; // Display record
		}
		switch (AddressPool.CurrentAction) {
			case "D": // Delete
				// Set before DeleteRows so that deletes made by the table object run with
				// SendEmail on.
				AddressPool.SendEmail = true; // Send email on delete success
				if (DeleteRows()) { // Delete rows
					Message = Language.Phrase("DeleteSuccess"); // Set up success message
					// On success the message is stored in session and the user is redirected to
					// the table's ReturnUrl. On failure DeleteRows has already set an error
					// message and the page renders again.
					Page_Terminate(AddressPool.ReturnUrl); // Return to caller
				}
				break;
		}
	}

	// Delete records based on current filter
	public bool DeleteRows() {
		// Reads every row matching AddressPool.CurrentFilter inside a transaction and lets
		// Row_Deleting veto the batch. It then deletes the rows one by one, committing only if all
		// succeed. It returns true only on commit, and sets Message on every failure path.
		bool DeleteRows = true;
		string sKey = "";
		string sThisKey;
		OdbcDataReader RsDel = null;
		string sSql;
		string sFilter = AddressPool.CurrentFilter;
		AddressPool.CurrentFilter = sFilter;
		// The SQL is built from CurrentFilter, so Page_Main must set the filter before this method
		// runs.
		sSql = AddressPool.SQL;
		Conn.BeginTrans();

		// Clone old rows
		ArrayList rsold;
		try {
			RsDel = Conn.GetDataReader(sSql);
			// No matching rows counts as a failure, with the NoRecord phrase as the message.
			if (!RsDel.HasRows) {  // No record found
				Message = Language.Phrase("NoRecord"); // No record found
				RsDel.Close(); RsDel.Dispose();
				return false;
			}
		} catch (Exception e) {
			// A failing query puts the exception text into the session message shown to the user.
			Message = e.Message;
			return false;
		}
		// The batch-begin audit entry is written only once there are rows to delete.
		WriteAuditTrailDummy(Language.Phrase("BatchDeleteBegin")); // Batch delete begin
		// The rows are copied into a list of OrderedDictionary and the reader is closed before any
		// delete runs. This keeps the old values available for the audit trail and for Row_Deleted
		// after the rows are gone.
		rsold = Conn.GetRows(ref RsDel);
		RsDel.Close(); RsDel.Dispose();

		// Call row deleting event
		if (DeleteRows) {
			// Every row is offered to Row_Deleting first; the first false stops the loop and
			// cancels the whole batch before anything is deleted.
			foreach (OrderedDictionary row in rsold) {
				DeleteRows = AddressPool.Row_Deleting(row);
				if (!DeleteRows) break;
			}
		}
		if (DeleteRows) {
			sKey = "";
			foreach (OrderedDictionary row in rsold) {
				// sThisKey is reset for each row, so it holds just that row's CustomersID, while
				// sKey grows as "5, 9" over successful deletes.
				sThisKey = "";
				if (sThisKey != "") sThisKey += ",";
				sThisKey += Convert.ToString(row["CustomersID"]);
				try {
					// An exception on any row stops the loop and leaves DeleteRows false, so
					// deletes already made for earlier rows are rolled back below.
					AddressPool.Delete(row); // Delete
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
			if (AddressPool.CancelMessage != "") {
				Message = AddressPool.CancelMessage;
				AddressPool.CancelMessage = "";
			} else {
				Message = Language.Phrase("DeleteCancelled");
			}
		}
		if (DeleteRows) {
			// Per-row audit entries, the success marker and the Row_Deleted events all run only
			// after the commit, and only in this order.
			Conn.CommitTrans(); // Commit the changes
			foreach (OrderedDictionary row in rsold)
				WriteAuditTrailOnDelete(row);
			WriteAuditTrailDummy(Language.Phrase("BatchDeleteSuccess")); // Batch delete success

			// Call Row Deleted event
			foreach (OrderedDictionary row in rsold)
				AddressPool.Row_Deleted(row);
		} else {
			// The rollback undoes every delete made in this call, and the audit trail records the
			// rollback marker.
			Conn.RollbackTrans(); // Rollback changes
			WriteAuditTrailDummy(Language.Phrase("BatchDeleteRollback")); // Batch delete rollback
		}
		return DeleteRows;
	}

	// Load data
	public void LoadDefaultValues() {
	}

	// Load recordset
	public OdbcDataReader LoadRecordset() {

		// Call Recordset Selecting event
		AddressPool.Recordset_Selecting(ref AddressPool.CurrentFilter);

		// Load list page SQL
		string sSql = AddressPool.ListSQL;

		// Load recordset
	    // Get record count first
		lTotalRecs = -1;
		// lTotalRecs is always -1 at this point, so the count is done by reading every row. If
		// three rows come back, lTotalRecs becomes 3. If there are no rows, it stays -1 and the
		// unread reader is returned.
		OdbcDataReader RsCnt = Conn.GetDataReader(sSql);
		if (lTotalRecs < 0 && RsCnt != null && RsCnt.HasRows) { // Unable to get Record Count, Count Manually
			lTotalRecs = 0;
			while (RsCnt.Read())
				lTotalRecs++;
			RsCnt.Close();
			// Counting consumes the forward-only reader, so the query is run again to hand back a
			// reader positioned before the first row.
			RsCnt = Conn.GetDataReader(sSql); // ReOpen datareader (SQL Server)
		}
		OdbcDataReader RsLst = RsCnt;

		// Call Recordset Selected event
		AddressPool.Recordset_Selected(RsLst);
		// The caller receives an open reader and owns closing it.
		return RsLst;
	}

	// Load row based on key values
	public bool LoadRow() {
		// Loads the one row selected by the table's key filter into the field objects. It returns
		// false when no row matches or any exception occurs, and the temporary reader is closed on
		// every path.
		OdbcDataReader RsRow = null;
		// The key filter may be changed by Row_Selecting and then replaces
		// AddressPool.CurrentFilter, so any filter set earlier by Page_Main is overwritten.
		sFilterWrk = AddressPool.KeyFilter;

		// Call Row Selecting event
		AddressPool.Row_Selecting(ref sFilterWrk);

		// Set up filter (Sql Where Clause) and get Return Sql
		AddressPool.CurrentFilter = sFilterWrk;
		string sSql = AddressPool.SQL;
		try {
			RsRow = Conn.GetTempDataReader(sSql);
			// Read() advances to the first result row; a query returning nothing yields false
			// without loading any values.
			if (!RsRow.Read()) return false; // load result row
			LoadRowValues(ref RsRow); // Load row values
			AddressPool.Row_Selected(RsRow);
			return true;
		} catch (Exception) {
			return false;
		} finally {
			Conn.CloseTempDataReader();
		}
	}

	// Load row values from rs
	public void LoadRowValues(ref OdbcDataReader RsRow) {
		// Each column is looked up by name; a name missing from the query result makes the
		// reader's indexer throw, which LoadRow turns into a false result.
		AddressPool.CustomersID.DbValue = RsRow["CustomersID"];
		AddressPool.CustomersCallType.DbValue = RsRow["CustomersCallType"];
		AddressPool.CustomersCallcenter.DbValue = RsRow["CustomersCallcenter"];
		AddressPool.CustomersProduct.DbValue = RsRow["CustomersProduct"];
		AddressPool.CustomersCampaign.DbValue = RsRow["CustomersCampaign"];
		AddressPool.CustomersAGResult.DbValue = RsRow["CustomersAGResult"];
		AddressPool.CustomersAGCallDate.DbValue = RsRow["CustomersAGCallDate"];
		AddressPool.CustomersQCResult.DbValue = RsRow["CustomersQCResult"];
		AddressPool.CustomersQCCallDate.DbValue = RsRow["CustomersQCCallDate"];
		AddressPool.CustomersBankOK.DbValue = RsRow["CustomersBankOK"];
		AddressPool.CustomersPhoneNumber.DbValue = RsRow["CustomersPhoneNumber"];
		AddressPool.CustomersGender.DbValue = RsRow["CustomersGender"];
		AddressPool.CustomersTitle.DbValue = RsRow["CustomersTitle"];
		AddressPool.CustomersFirstname.DbValue = RsRow["CustomersFirstname"];
		AddressPool.CustomersLastname.DbValue = RsRow["CustomersLastname"];
		AddressPool.CustomersBirthDate.DbValue = RsRow["CustomersBirthDate"];
		AddressPool.CustomersStreet.DbValue = RsRow["CustomersStreet"];
		AddressPool.CustomersZipCode.DbValue = RsRow["CustomersZipCode"];
		AddressPool.CustomersState.DbValue = RsRow["CustomersState"];
		AddressPool.CustomersCountry.DbValue = RsRow["CustomersCountry"];
		AddressPool.CustomersAreaCode.DbValue = RsRow["CustomersAreaCode"];
		AddressPool.CustomersPhone.DbValue = RsRow["CustomersPhone"];
		AddressPool.CustomersBankName.DbValue = RsRow["CustomersBankName"];
		AddressPool.CustomersBankCode.DbValue = RsRow["CustomersBankCode"];
		AddressPool.CustomersAccountNumber.DbValue = RsRow["CustomersAccountNumber"];
		AddressPool.CustomersAccountOwner.DbValue = RsRow["CustomersAccountOwner"];
		AddressPool.CustomersEmail.DbValue = RsRow["CustomersEmail"];
		AddressPool.CustomersAddedDate.DbValue = RsRow["CustomersAddedDate"];
		AddressPool.CustomersCCAdmin.DbValue = RsRow["CustomersCCAdmin"];
	}

	// Render row values based on field settings
	public void RenderRow() {
		// Row_Rendering runs before any field is touched, so it sees the values as loaded. Every
		// field's cell style and attribute collections are then reset, and display values are
		// built only for view rows.
		AddressPool.Row_Rendering();

		// Common render codes for all row types
		// CustomersID

		AddressPool.CustomersID.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersID.CellCssClass = "";
		// Clearing the three attribute collections keeps attributes from a previous render from
		// carrying over to this row.
		AddressPool.CustomersID.CellAttrs.Clear(); AddressPool.CustomersID.ViewAttrs.Clear(); AddressPool.CustomersID.EditAttrs.Clear();

		// CustomersCallType

		AddressPool.CustomersCallType.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersCallType.CellCssClass = "";
		AddressPool.CustomersCallType.CellAttrs.Clear(); AddressPool.CustomersCallType.ViewAttrs.Clear(); AddressPool.CustomersCallType.EditAttrs.Clear();

		// CustomersCallcenter

		AddressPool.CustomersCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersCallcenter.CellCssClass = "";
		AddressPool.CustomersCallcenter.CellAttrs.Clear(); AddressPool.CustomersCallcenter.ViewAttrs.Clear(); AddressPool.CustomersCallcenter.EditAttrs.Clear();

		// CustomersProduct

		AddressPool.CustomersProduct.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersProduct.CellCssClass = "";
		AddressPool.CustomersProduct.CellAttrs.Clear(); AddressPool.CustomersProduct.ViewAttrs.Clear(); AddressPool.CustomersProduct.EditAttrs.Clear();

		// CustomersCampaign

		AddressPool.CustomersCampaign.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersCampaign.CellCssClass = "";
		AddressPool.CustomersCampaign.CellAttrs.Clear(); AddressPool.CustomersCampaign.ViewAttrs.Clear(); AddressPool.CustomersCampaign.EditAttrs.Clear();

		// CustomersAGResult

		AddressPool.CustomersAGResult.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersAGResult.CellCssClass = "";
		AddressPool.CustomersAGResult.CellAttrs.Clear(); AddressPool.CustomersAGResult.ViewAttrs.Clear(); AddressPool.CustomersAGResult.EditAttrs.Clear();

		// CustomersAGCallDate

		AddressPool.CustomersAGCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersAGCallDate.CellCssClass = "";
		AddressPool.CustomersAGCallDate.CellAttrs.Clear(); AddressPool.CustomersAGCallDate.ViewAttrs.Clear(); AddressPool.CustomersAGCallDate.EditAttrs.Clear();

		// CustomersQCResult

		AddressPool.CustomersQCResult.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersQCResult.CellCssClass = "";
		AddressPool.CustomersQCResult.CellAttrs.Clear(); AddressPool.CustomersQCResult.ViewAttrs.Clear(); AddressPool.CustomersQCResult.EditAttrs.Clear();

		// CustomersQCCallDate

		AddressPool.CustomersQCCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersQCCallDate.CellCssClass = "";
		AddressPool.CustomersQCCallDate.CellAttrs.Clear(); AddressPool.CustomersQCCallDate.ViewAttrs.Clear(); AddressPool.CustomersQCCallDate.EditAttrs.Clear();

		// CustomersBankOK

		AddressPool.CustomersBankOK.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersBankOK.CellCssClass = "";
		AddressPool.CustomersBankOK.CellAttrs.Clear(); AddressPool.CustomersBankOK.ViewAttrs.Clear(); AddressPool.CustomersBankOK.EditAttrs.Clear();

		// CustomersPhoneNumber

		AddressPool.CustomersPhoneNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersPhoneNumber.CellCssClass = "";
		AddressPool.CustomersPhoneNumber.CellAttrs.Clear(); AddressPool.CustomersPhoneNumber.ViewAttrs.Clear(); AddressPool.CustomersPhoneNumber.EditAttrs.Clear();

		// CustomersGender

		AddressPool.CustomersGender.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersGender.CellCssClass = "";
		AddressPool.CustomersGender.CellAttrs.Clear(); AddressPool.CustomersGender.ViewAttrs.Clear(); AddressPool.CustomersGender.EditAttrs.Clear();

		// CustomersTitle

		AddressPool.CustomersTitle.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersTitle.CellCssClass = "";
		AddressPool.CustomersTitle.CellAttrs.Clear(); AddressPool.CustomersTitle.ViewAttrs.Clear(); AddressPool.CustomersTitle.EditAttrs.Clear();

		// CustomersFirstname

		AddressPool.CustomersFirstname.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersFirstname.CellCssClass = "";
		AddressPool.CustomersFirstname.CellAttrs.Clear(); AddressPool.CustomersFirstname.ViewAttrs.Clear(); AddressPool.CustomersFirstname.EditAttrs.Clear();

		// CustomersLastname

		AddressPool.CustomersLastname.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersLastname.CellCssClass = "";
		AddressPool.CustomersLastname.CellAttrs.Clear(); AddressPool.CustomersLastname.ViewAttrs.Clear(); AddressPool.CustomersLastname.EditAttrs.Clear();

		// CustomersBirthDate

		AddressPool.CustomersBirthDate.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersBirthDate.CellCssClass = "";
		AddressPool.CustomersBirthDate.CellAttrs.Clear(); AddressPool.CustomersBirthDate.ViewAttrs.Clear(); AddressPool.CustomersBirthDate.EditAttrs.Clear();

		// CustomersStreet

		AddressPool.CustomersStreet.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersStreet.CellCssClass = "";
		AddressPool.CustomersStreet.CellAttrs.Clear(); AddressPool.CustomersStreet.ViewAttrs.Clear(); AddressPool.CustomersStreet.EditAttrs.Clear();

		// CustomersZipCode

		AddressPool.CustomersZipCode.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersZipCode.CellCssClass = "";
		AddressPool.CustomersZipCode.CellAttrs.Clear(); AddressPool.CustomersZipCode.ViewAttrs.Clear(); AddressPool.CustomersZipCode.EditAttrs.Clear();

		// CustomersState

		AddressPool.CustomersState.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersState.CellCssClass = "";
		AddressPool.CustomersState.CellAttrs.Clear(); AddressPool.CustomersState.ViewAttrs.Clear(); AddressPool.CustomersState.EditAttrs.Clear();

		// CustomersCountry

		AddressPool.CustomersCountry.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersCountry.CellCssClass = "";
		AddressPool.CustomersCountry.CellAttrs.Clear(); AddressPool.CustomersCountry.ViewAttrs.Clear(); AddressPool.CustomersCountry.EditAttrs.Clear();

		// CustomersAreaCode

		AddressPool.CustomersAreaCode.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersAreaCode.CellCssClass = "";
		AddressPool.CustomersAreaCode.CellAttrs.Clear(); AddressPool.CustomersAreaCode.ViewAttrs.Clear(); AddressPool.CustomersAreaCode.EditAttrs.Clear();

		// CustomersPhone

		AddressPool.CustomersPhone.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersPhone.CellCssClass = "";
		AddressPool.CustomersPhone.CellAttrs.Clear(); AddressPool.CustomersPhone.ViewAttrs.Clear(); AddressPool.CustomersPhone.EditAttrs.Clear();

		// CustomersBankName

		AddressPool.CustomersBankName.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersBankName.CellCssClass = "";
		AddressPool.CustomersBankName.CellAttrs.Clear(); AddressPool.CustomersBankName.ViewAttrs.Clear(); AddressPool.CustomersBankName.EditAttrs.Clear();

		// CustomersBankCode

		AddressPool.CustomersBankCode.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersBankCode.CellCssClass = "";
		AddressPool.CustomersBankCode.CellAttrs.Clear(); AddressPool.CustomersBankCode.ViewAttrs.Clear(); AddressPool.CustomersBankCode.EditAttrs.Clear();

		// CustomersAccountNumber

		AddressPool.CustomersAccountNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersAccountNumber.CellCssClass = "";
		AddressPool.CustomersAccountNumber.CellAttrs.Clear(); AddressPool.CustomersAccountNumber.ViewAttrs.Clear(); AddressPool.CustomersAccountNumber.EditAttrs.Clear();

		// CustomersAccountOwner

		AddressPool.CustomersAccountOwner.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersAccountOwner.CellCssClass = "";
		AddressPool.CustomersAccountOwner.CellAttrs.Clear(); AddressPool.CustomersAccountOwner.ViewAttrs.Clear(); AddressPool.CustomersAccountOwner.EditAttrs.Clear();

		// CustomersEmail

		AddressPool.CustomersEmail.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersEmail.CellCssClass = "";
		AddressPool.CustomersEmail.CellAttrs.Clear(); AddressPool.CustomersEmail.ViewAttrs.Clear(); AddressPool.CustomersEmail.EditAttrs.Clear();

		// CustomersAddedDate

		AddressPool.CustomersAddedDate.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersAddedDate.CellCssClass = "";
		AddressPool.CustomersAddedDate.CellAttrs.Clear(); AddressPool.CustomersAddedDate.ViewAttrs.Clear(); AddressPool.CustomersAddedDate.EditAttrs.Clear();

		// CustomersCCAdmin

		AddressPool.CustomersCCAdmin.CellCssStyle = "width: 100px; white-space: nowrap;";
		AddressPool.CustomersCCAdmin.CellCssClass = "";
		AddressPool.CustomersCCAdmin.CellAttrs.Clear(); AddressPool.CustomersCCAdmin.ViewAttrs.Clear(); AddressPool.CustomersCCAdmin.EditAttrs.Clear();
		// Display values below are computed only when the table is in view mode; other row types
		// keep just the reset styles.
		if (AddressPool.RowType == EW_ROWTYPE_VIEW) { // View row

			// CustomersID
			AddressPool.CustomersID.ViewValue = AddressPool.CustomersID.CurrentValue;
			AddressPool.CustomersID.CssStyle = "";
			AddressPool.CustomersID.CssClass = "";
			AddressPool.CustomersID.ViewCustomAttributes = "";

			// CustomersCallType
			if (ew_NotEmpty(AddressPool.CustomersCallType.CurrentValue)) {
				// Looks up the call type's name by its ID and uses the first row returned. With no
				// match the raw ID is shown, so ID 2 with no CallTypes row displays "2".
				sFilterWrk = "[CallTypesID] = " + ew_AdjustSql(AddressPool.CustomersCallType.CurrentValue);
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
	                AddressPool.CustomersCallType.ViewValue = drWrk["CallTypesType"];
				} else {
					AddressPool.CustomersCallType.ViewValue = AddressPool.CustomersCallType.CurrentValue;
				}
				// The temporary reader must be closed before the next lookup opens another one.
				Conn.CloseTempDataReader();
			} else {
				// DBNull becomes an empty string in the Convert.ToString call below.
				AddressPool.CustomersCallType.ViewValue = DBNull.Value;
			}
			// The looked-up name, or raw ID, is shown in upper case.
			AddressPool.CustomersCallType.ViewValue = Convert.ToString(AddressPool.CustomersCallType.ViewValue).ToUpper();
			AddressPool.CustomersCallType.CssStyle = "";
			AddressPool.CustomersCallType.CssClass = "";
			AddressPool.CustomersCallType.ViewCustomAttributes = "";

			// CustomersCallcenter
			if (ew_NotEmpty(AddressPool.CustomersCallcenter.CurrentValue)) {
				// The call-centre lookup only matches centres with ID above 1 that are active and
				// have a parent ID above 0; a customer whose centre fails these tests shows the
				// raw ID instead of a name.
				sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(AddressPool.CustomersCallcenter.CurrentValue);
	            sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
	            sWhereWrk = "([CallcentersID] > 1)";
				// Conditions are joined with AND, each in its own brackets, giving "WHERE
				// ([CallcentersID] > 1) AND (...) AND ([CallcentersID] = x)".
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
	            sSqlWrk += " ORDER BY [CallcentersName] Asc";
	            drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
	                AddressPool.CustomersCallcenter.ViewValue = drWrk["CallcentersName"];
				} else {
					AddressPool.CustomersCallcenter.ViewValue = AddressPool.CustomersCallcenter.CurrentValue;
				}
				Conn.CloseTempDataReader();
			} else {
				AddressPool.CustomersCallcenter.ViewValue = DBNull.Value;
			}
			AddressPool.CustomersCallcenter.ViewValue = Convert.ToString(AddressPool.CustomersCallcenter.ViewValue).ToUpper();
			AddressPool.CustomersCallcenter.CssStyle = "";
			AddressPool.CustomersCallcenter.CssClass = "";
			AddressPool.CustomersCallcenter.ViewCustomAttributes = "";

			// CustomersProduct
			if (ew_NotEmpty(AddressPool.CustomersProduct.CurrentValue)) {
				// The product field holds a comma list of IDs, each trimmed and ORed: "3, 7" gives
				// "[ProductsID] = 3 OR [ProductsID] = 7".
				arwrk = Convert.ToString(AddressPool.CustomersProduct.CurrentValue).Split(',');
				sFilterWrk = "";
				foreach (string arwrk_loopVar in arwrk) {
					string arwrk_item = arwrk_loopVar;
					if (sFilterWrk != "") sFilterWrk += " OR ";
					sFilterWrk += "[ProductsID] = " + ew_AdjustSql(arwrk_item.Trim());
				}
	            sSqlWrk = "SELECT [ProductsName], [ProductsPrice] FROM [Products]";
	            sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([ProductsActive] = 1)";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				// The customer's call centre is matched against ProductsCallcenters as a comma list:
				// in the middle, at the end, at the start, or as the only entry.
				sWhereWrk += "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(AddressPool.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(AddressPool.CustomersCallcenter.CurrentValue) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(AddressPool.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(AddressPool.CustomersCallcenter.CurrentValue) + "')";
				// The ORed ID list is wrapped in brackets before being ANDed on, so the active and
				// call-centre conditions apply to every listed ID.
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
	            sSqlWrk += " ORDER BY [ProductsName] Asc";
	            // All matching products are read at once; IDs with no matching product simply drop
	            // out. If none match, the display is empty rather than the raw IDs.
	            RsWrk = Conn.GetRows(sSqlWrk);
				AddressPool.CustomersProduct.ViewValue = "";
				// Names are joined with ew_ViewOptionSeparator(i) between them and none after the
				// last: two products give name0 + separator(0) + name1.
				for (int i = 0;i < RsWrk.Count;i++) {
					odwrk = (OrderedDictionary)RsWrk[i];
					AddressPool.CustomersProduct.ViewValue += "" + odwrk["ProductsName"];
	                if (i < RsWrk.Count - 1)
						AddressPool.CustomersProduct.ViewValue += ew_ViewOptionSeparator(i);
				}
			} else {
				AddressPool.CustomersProduct.ViewValue = DBNull.Value;
			}
			AddressPool.CustomersProduct.ViewValue = Convert.ToString(AddressPool.CustomersProduct.ViewValue).ToUpper();
			AddressPool.CustomersProduct.CssStyle = "";
			AddressPool.CustomersProduct.CssClass = "";
			AddressPool.CustomersProduct.ViewCustomAttributes = "";

			// CustomersCampaign
			if (ew_NotEmpty(AddressPool.CustomersCampaign.CurrentValue)) {
				// The campaign's name is looked up by ID; with no match the raw ID is shown.
				sFilterWrk = "[CampaignsID] = " + ew_AdjustSql(AddressPool.CustomersCampaign.CurrentValue);
	            sSqlWrk = "SELECT [CampaignsName] FROM [Campaigns]";
	            sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk = sWhereWrk;
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
	            sSqlWrk += " ORDER BY [CampaignsName] Asc";
	            drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
	                AddressPool.CustomersCampaign.ViewValue = drWrk["CampaignsName"];
				} else {
					AddressPool.CustomersCampaign.ViewValue = AddressPool.CustomersCampaign.CurrentValue;
				}
				Conn.CloseTempDataReader();
			} else {
				AddressPool.CustomersCampaign.ViewValue = DBNull.Value;
			}
			// Unlike the other lookups, the campaign text is only trimmed, not changed to upper
			// case.
			AddressPool.CustomersCampaign.ViewValue = Convert.ToString(AddressPool.CustomersCampaign.ViewValue).Trim();
			AddressPool.CustomersCampaign.CssStyle = "";
			AddressPool.CustomersCampaign.CssClass = "";
			AddressPool.CustomersCampaign.ViewCustomAttributes = "";

			// CustomersAGResult
			if (!Convert.IsDBNull(AddressPool.CustomersAGResult.CurrentValue)) {
				// Result codes "0" to "5" map to fixed display output: "0" becomes a non-breaking
				// space and the others become 20×20 icons. Any other code shows the stored value,
				// and DBNull stays DBNull.
				switch (Convert.ToString(AddressPool.CustomersAGResult.CurrentValue)) {
					case "0":
						AddressPool.CustomersAGResult.ViewValue = "&nbsp;";
						break;
					case "1":
						AddressPool.CustomersAGResult.ViewValue = "<img src=\"images/AG-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-OK\">";
						break;
					case "2":
						AddressPool.CustomersAGResult.ViewValue = "<img src=\"images/AG-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-NE\">";
						break;
					case "3":
						AddressPool.CustomersAGResult.ViewValue = "<img src=\"images/AG-KI.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-KI\">";
						break;
					case "4":
						AddressPool.CustomersAGResult.ViewValue = "<img src=\"images/AG-FN.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-FN\">";
						break;
					case "5":
						AddressPool.CustomersAGResult.ViewValue = "<img src=\"images/AG-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-WV\">";
						break;
					default:
						AddressPool.CustomersAGResult.ViewValue = AddressPool.CustomersAGResult.CurrentValue;
						break;
				}
			} else {
				AddressPool.CustomersAGResult.ViewValue = DBNull.Value;
			}
			// Result columns are drawn bold and centred so the icons line up.
			AddressPool.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
			AddressPool.CustomersAGResult.CssClass = "";
			AddressPool.CustomersAGResult.ViewCustomAttributes = "";

			// CustomersAGCallDate
			AddressPool.CustomersAGCallDate.ViewValue = AddressPool.CustomersAGCallDate.CurrentValue;
			// The stored date is formatted with ew_FormatDateTime using format number 7, the
			// format used for every date on this page.
			AddressPool.CustomersAGCallDate.ViewValue = ew_FormatDateTime(AddressPool.CustomersAGCallDate.ViewValue, 7);
			AddressPool.CustomersAGCallDate.CssStyle = "";
			AddressPool.CustomersAGCallDate.CssClass = "";
			AddressPool.CustomersAGCallDate.ViewCustomAttributes = "";

			// CustomersQCResult
			if (!Convert.IsDBNull(AddressPool.CustomersQCResult.CurrentValue)) {
				// Same scheme as the other result column: "0" is blank, codes "1" to "5" become
				// icons and anything else is shown raw.
				switch (Convert.ToString(AddressPool.CustomersQCResult.CurrentValue)) {
					case "0":
						AddressPool.CustomersQCResult.ViewValue = "&nbsp;";
						break;
					case "1":
						AddressPool.CustomersQCResult.ViewValue = "<img src=\"images/QC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
						break;
					case "2":
						AddressPool.CustomersQCResult.ViewValue = "<img src=\"images/QC-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-NE\">";
						break;
					case "3":
						AddressPool.CustomersQCResult.ViewValue = "<img src=\"images/QC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
						break;
					case "4":
						AddressPool.CustomersQCResult.ViewValue = "<img src=\"images/QC-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-WV\">";
						break;
					case "5":
						AddressPool.CustomersQCResult.ViewValue = "<img src=\"images/QC-EV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-EV\">";
						break;
					default:
						AddressPool.CustomersQCResult.ViewValue = AddressPool.CustomersQCResult.CurrentValue;
						break;
				}
			} else {
				AddressPool.CustomersQCResult.ViewValue = DBNull.Value;
			}
			AddressPool.CustomersQCResult.CssStyle = "font-weight:bold;text-align:center;";
			AddressPool.CustomersQCResult.CssClass = "";
			AddressPool.CustomersQCResult.ViewCustomAttributes = "";

			// CustomersQCCallDate
			AddressPool.CustomersQCCallDate.ViewValue = AddressPool.CustomersQCCallDate.CurrentValue;
			AddressPool.CustomersQCCallDate.ViewValue = ew_FormatDateTime(AddressPool.CustomersQCCallDate.ViewValue, 7);
			AddressPool.CustomersQCCallDate.CssStyle = "";
			AddressPool.CustomersQCCallDate.CssClass = "";
			AddressPool.CustomersQCCallDate.ViewCustomAttributes = "";

			// CustomersBankOK
			if (!Convert.IsDBNull(AddressPool.CustomersBankOK.CurrentValue)) {
				// Bank status codes "0" to "4": "0" is blank, "1" to "4" become icons and any
				// other value is shown as stored.
				switch (Convert.ToString(AddressPool.CustomersBankOK.CurrentValue)) {
					case "0":
						AddressPool.CustomersBankOK.ViewValue = "&nbsp;";
						break;
					case "1":
						AddressPool.CustomersBankOK.ViewValue = "<img src=\"images/Bank-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-OK\">";
						break;
					case "2":
						AddressPool.CustomersBankOK.ViewValue = "<img src=\"images/Post-WDR.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Post-WDR\">";
						break;
					case "3":
						AddressPool.CustomersBankOK.ViewValue = "<img src=\"images/Bank-WDR.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-WDR\">";
						break;
					case "4":
						AddressPool.CustomersBankOK.ViewValue = "<img src=\"images/Bank-RLS.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-RLS\">";
						break;
					default:
						AddressPool.CustomersBankOK.ViewValue = AddressPool.CustomersBankOK.CurrentValue;
						break;
				}
			} else {
				AddressPool.CustomersBankOK.ViewValue = DBNull.Value;
			}
			AddressPool.CustomersBankOK.CssStyle = "font-weight:bold;text-align:center;";
			AddressPool.CustomersBankOK.CssClass = "";
			AddressPool.CustomersBankOK.ViewCustomAttributes = "";

			// CustomersPhoneNumber
			AddressPool.CustomersPhoneNumber.ViewValue = AddressPool.CustomersPhoneNumber.CurrentValue;
			// Phone number, title, zip code, area code, phone and bank fields are trimmed only,
			// never case-changed.
			AddressPool.CustomersPhoneNumber.ViewValue = Convert.ToString(AddressPool.CustomersPhoneNumber.ViewValue).Trim();
			AddressPool.CustomersPhoneNumber.CssStyle = "";
			AddressPool.CustomersPhoneNumber.CssClass = "";
			AddressPool.CustomersPhoneNumber.ViewCustomAttributes = "";

			// CustomersGender
			if (!Convert.IsDBNull(AddressPool.CustomersGender.CurrentValue)) {
				// Codes "1" to "3" map to fixed salutation words; other values are shown as stored
				// and DBNull stays DBNull.
				switch (Convert.ToString(AddressPool.CustomersGender.CurrentValue)) {
					case "1":
						AddressPool.CustomersGender.ViewValue = "Herr";
						break;
					case "2":
						AddressPool.CustomersGender.ViewValue = "Frau";
						break;
					case "3":
						AddressPool.CustomersGender.ViewValue = "Firma";
						break;
					default:
						AddressPool.CustomersGender.ViewValue = AddressPool.CustomersGender.CurrentValue;
						break;
				}
			} else {
				AddressPool.CustomersGender.ViewValue = DBNull.Value;
			}
			AddressPool.CustomersGender.CssStyle = "";
			AddressPool.CustomersGender.CssClass = "";
			AddressPool.CustomersGender.ViewCustomAttributes = "";

			// CustomersTitle
			AddressPool.CustomersTitle.ViewValue = AddressPool.CustomersTitle.CurrentValue;
			AddressPool.CustomersTitle.ViewValue = Convert.ToString(AddressPool.CustomersTitle.ViewValue).Trim();
			AddressPool.CustomersTitle.CssStyle = "";
			AddressPool.CustomersTitle.CssClass = "";
			AddressPool.CustomersTitle.ViewCustomAttributes = "";

			// CustomersFirstname
			AddressPool.CustomersFirstname.ViewValue = AddressPool.CustomersFirstname.CurrentValue;
			// Names, street, state, country, bank name and account owner are shown in upper case.
			AddressPool.CustomersFirstname.ViewValue = Convert.ToString(AddressPool.CustomersFirstname.ViewValue).ToUpper();
			AddressPool.CustomersFirstname.CssStyle = "";
			AddressPool.CustomersFirstname.CssClass = "";
			AddressPool.CustomersFirstname.ViewCustomAttributes = "";

			// CustomersLastname
			AddressPool.CustomersLastname.ViewValue = AddressPool.CustomersLastname.CurrentValue;
			AddressPool.CustomersLastname.ViewValue = Convert.ToString(AddressPool.CustomersLastname.ViewValue).ToUpper();
			AddressPool.CustomersLastname.CssStyle = "";
			AddressPool.CustomersLastname.CssClass = "";
			AddressPool.CustomersLastname.ViewCustomAttributes = "";

			// CustomersBirthDate
			AddressPool.CustomersBirthDate.ViewValue = AddressPool.CustomersBirthDate.CurrentValue;
			AddressPool.CustomersBirthDate.ViewValue = ew_FormatDateTime(AddressPool.CustomersBirthDate.ViewValue, 7);
			AddressPool.CustomersBirthDate.CssStyle = "";
			AddressPool.CustomersBirthDate.CssClass = "";
			AddressPool.CustomersBirthDate.ViewCustomAttributes = "";

			// CustomersStreet
			AddressPool.CustomersStreet.ViewValue = AddressPool.CustomersStreet.CurrentValue;
			AddressPool.CustomersStreet.ViewValue = Convert.ToString(AddressPool.CustomersStreet.ViewValue).ToUpper();
			AddressPool.CustomersStreet.CssStyle = "";
			AddressPool.CustomersStreet.CssClass = "";
			AddressPool.CustomersStreet.ViewCustomAttributes = "";

			// CustomersZipCode
			AddressPool.CustomersZipCode.ViewValue = AddressPool.CustomersZipCode.CurrentValue;
			AddressPool.CustomersZipCode.ViewValue = Convert.ToString(AddressPool.CustomersZipCode.ViewValue).Trim();
			AddressPool.CustomersZipCode.CssStyle = "";
			AddressPool.CustomersZipCode.CssClass = "";
			AddressPool.CustomersZipCode.ViewCustomAttributes = "";

			// CustomersState
			AddressPool.CustomersState.ViewValue = AddressPool.CustomersState.CurrentValue;
			AddressPool.CustomersState.ViewValue = Convert.ToString(AddressPool.CustomersState.ViewValue).ToUpper();
			AddressPool.CustomersState.CssStyle = "";
			AddressPool.CustomersState.CssClass = "";
			AddressPool.CustomersState.ViewCustomAttributes = "";

			// CustomersCountry
			AddressPool.CustomersCountry.ViewValue = AddressPool.CustomersCountry.CurrentValue;
			AddressPool.CustomersCountry.ViewValue = Convert.ToString(AddressPool.CustomersCountry.ViewValue).ToUpper();
			AddressPool.CustomersCountry.CssStyle = "";
			AddressPool.CustomersCountry.CssClass = "";
			AddressPool.CustomersCountry.ViewCustomAttributes = "";

			// CustomersAreaCode
			AddressPool.CustomersAreaCode.ViewValue = AddressPool.CustomersAreaCode.CurrentValue;
			AddressPool.CustomersAreaCode.ViewValue = Convert.ToString(AddressPool.CustomersAreaCode.ViewValue).Trim();
			AddressPool.CustomersAreaCode.CssStyle = "";
			AddressPool.CustomersAreaCode.CssClass = "";
			AddressPool.CustomersAreaCode.ViewCustomAttributes = "";

			// CustomersPhone
			AddressPool.CustomersPhone.ViewValue = AddressPool.CustomersPhone.CurrentValue;
			AddressPool.CustomersPhone.ViewValue = Convert.ToString(AddressPool.CustomersPhone.ViewValue).Trim();
			AddressPool.CustomersPhone.CssStyle = "";
			AddressPool.CustomersPhone.CssClass = "";
			AddressPool.CustomersPhone.ViewCustomAttributes = "";

			// CustomersBankName
			AddressPool.CustomersBankName.ViewValue = AddressPool.CustomersBankName.CurrentValue;
			AddressPool.CustomersBankName.ViewValue = Convert.ToString(AddressPool.CustomersBankName.ViewValue).ToUpper();
			AddressPool.CustomersBankName.CssStyle = "";
			AddressPool.CustomersBankName.CssClass = "";
			AddressPool.CustomersBankName.ViewCustomAttributes = "";

			// CustomersBankCode
			AddressPool.CustomersBankCode.ViewValue = AddressPool.CustomersBankCode.CurrentValue;
			AddressPool.CustomersBankCode.ViewValue = Convert.ToString(AddressPool.CustomersBankCode.ViewValue).Trim();
			AddressPool.CustomersBankCode.CssStyle = "";
			AddressPool.CustomersBankCode.CssClass = "";
			AddressPool.CustomersBankCode.ViewCustomAttributes = "";

			// CustomersAccountNumber
			AddressPool.CustomersAccountNumber.ViewValue = AddressPool.CustomersAccountNumber.CurrentValue;
			AddressPool.CustomersAccountNumber.ViewValue = Convert.ToString(AddressPool.CustomersAccountNumber.ViewValue).Trim();
			AddressPool.CustomersAccountNumber.CssStyle = "";
			AddressPool.CustomersAccountNumber.CssClass = "";
			AddressPool.CustomersAccountNumber.ViewCustomAttributes = "";

			// CustomersAccountOwner
			AddressPool.CustomersAccountOwner.ViewValue = AddressPool.CustomersAccountOwner.CurrentValue;
			AddressPool.CustomersAccountOwner.ViewValue = Convert.ToString(AddressPool.CustomersAccountOwner.ViewValue).ToUpper();
			AddressPool.CustomersAccountOwner.CssStyle = "";
			AddressPool.CustomersAccountOwner.CssClass = "";
			AddressPool.CustomersAccountOwner.ViewCustomAttributes = "";

			// CustomersEmail
			AddressPool.CustomersEmail.ViewValue = AddressPool.CustomersEmail.CurrentValue;
			// E-mail is the one text field forced to lower case.
			AddressPool.CustomersEmail.ViewValue = Convert.ToString(AddressPool.CustomersEmail.ViewValue).ToLower();
			AddressPool.CustomersEmail.CssStyle = "";
			AddressPool.CustomersEmail.CssClass = "";
			AddressPool.CustomersEmail.ViewCustomAttributes = "";

			// CustomersAddedDate
			AddressPool.CustomersAddedDate.ViewValue = AddressPool.CustomersAddedDate.CurrentValue;
			AddressPool.CustomersAddedDate.ViewValue = ew_FormatDateTime(AddressPool.CustomersAddedDate.ViewValue, 7);
			AddressPool.CustomersAddedDate.CssStyle = "";
			AddressPool.CustomersAddedDate.CssClass = "";
			AddressPool.CustomersAddedDate.ViewCustomAttributes = "";

			// CustomersCCAdmin
			if (ew_NotEmpty(AddressPool.CustomersCCAdmin.CurrentValue)) {
				// The admin's name comes from dbo.Admins by ID; with no match the raw ID is shown,
				// and the result is upper-cased.
				sFilterWrk = "[AdminsID] = " + ew_AdjustSql(AddressPool.CustomersCCAdmin.CurrentValue);
	            sSqlWrk = "SELECT [AdminsName] FROM [dbo].[Admins]";
	            sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
	            sSqlWrk += " ORDER BY [AdminsName] Asc";
	            drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
	                AddressPool.CustomersCCAdmin.ViewValue = drWrk["AdminsName"];
				} else {
					AddressPool.CustomersCCAdmin.ViewValue = AddressPool.CustomersCCAdmin.CurrentValue;
				}
				Conn.CloseTempDataReader();
			} else {
				AddressPool.CustomersCCAdmin.ViewValue = DBNull.Value;
			}
			AddressPool.CustomersCCAdmin.ViewValue = Convert.ToString(AddressPool.CustomersCCAdmin.ViewValue).ToUpper();
			AddressPool.CustomersCCAdmin.CssStyle = "";
			AddressPool.CustomersCCAdmin.CssClass = "";
			AddressPool.CustomersCCAdmin.ViewCustomAttributes = "";

			// CustomersID
			AddressPool.CustomersID.HrefValue = "";
			AddressPool.CustomersID.TooltipValue = "";

			// CustomersCallType
			AddressPool.CustomersCallType.HrefValue = "";
			AddressPool.CustomersCallType.TooltipValue = "";

			// CustomersCallcenter
			AddressPool.CustomersCallcenter.HrefValue = "";
			AddressPool.CustomersCallcenter.TooltipValue = "";

			// CustomersProduct
			AddressPool.CustomersProduct.HrefValue = "";
			AddressPool.CustomersProduct.TooltipValue = "";

			// CustomersCampaign
			AddressPool.CustomersCampaign.HrefValue = "";
			AddressPool.CustomersCampaign.TooltipValue = "";

			// CustomersAGResult
			AddressPool.CustomersAGResult.HrefValue = "";
			AddressPool.CustomersAGResult.TooltipValue = "";

			// CustomersAGCallDate
			AddressPool.CustomersAGCallDate.HrefValue = "";
			AddressPool.CustomersAGCallDate.TooltipValue = "";

			// CustomersQCResult
			AddressPool.CustomersQCResult.HrefValue = "";
			AddressPool.CustomersQCResult.TooltipValue = "";

			// CustomersQCCallDate
			AddressPool.CustomersQCCallDate.HrefValue = "";
			AddressPool.CustomersQCCallDate.TooltipValue = "";

			// CustomersBankOK
			AddressPool.CustomersBankOK.HrefValue = "";
			AddressPool.CustomersBankOK.TooltipValue = "";

			// CustomersPhoneNumber
			AddressPool.CustomersPhoneNumber.HrefValue = "";
			AddressPool.CustomersPhoneNumber.TooltipValue = "";

			// CustomersGender
			AddressPool.CustomersGender.HrefValue = "";
			AddressPool.CustomersGender.TooltipValue = "";

			// CustomersTitle
			AddressPool.CustomersTitle.HrefValue = "";
			AddressPool.CustomersTitle.TooltipValue = "";

			// CustomersFirstname
			AddressPool.CustomersFirstname.HrefValue = "";
			AddressPool.CustomersFirstname.TooltipValue = "";

			// CustomersLastname
			AddressPool.CustomersLastname.HrefValue = "";
			AddressPool.CustomersLastname.TooltipValue = "";

			// CustomersBirthDate
			AddressPool.CustomersBirthDate.HrefValue = "";
			AddressPool.CustomersBirthDate.TooltipValue = "";

			// CustomersStreet
			AddressPool.CustomersStreet.HrefValue = "";
			AddressPool.CustomersStreet.TooltipValue = "";

			// CustomersZipCode
			AddressPool.CustomersZipCode.HrefValue = "";
			AddressPool.CustomersZipCode.TooltipValue = "";

			// CustomersState
			AddressPool.CustomersState.HrefValue = "";
			AddressPool.CustomersState.TooltipValue = "";

			// CustomersCountry
			AddressPool.CustomersCountry.HrefValue = "";
			AddressPool.CustomersCountry.TooltipValue = "";

			// CustomersAreaCode
			AddressPool.CustomersAreaCode.HrefValue = "";
			AddressPool.CustomersAreaCode.TooltipValue = "";

			// CustomersPhone
			AddressPool.CustomersPhone.HrefValue = "";
			AddressPool.CustomersPhone.TooltipValue = "";

			// CustomersBankName
			AddressPool.CustomersBankName.HrefValue = "";
			AddressPool.CustomersBankName.TooltipValue = "";

			// CustomersBankCode
			AddressPool.CustomersBankCode.HrefValue = "";
			AddressPool.CustomersBankCode.TooltipValue = "";

			// CustomersAccountNumber
			AddressPool.CustomersAccountNumber.HrefValue = "";
			AddressPool.CustomersAccountNumber.TooltipValue = "";

			// CustomersAccountOwner
			AddressPool.CustomersAccountOwner.HrefValue = "";
			AddressPool.CustomersAccountOwner.TooltipValue = "";

			// CustomersEmail
			AddressPool.CustomersEmail.HrefValue = "";
			AddressPool.CustomersEmail.TooltipValue = "";

			// CustomersAddedDate
			AddressPool.CustomersAddedDate.HrefValue = "";
			AddressPool.CustomersAddedDate.TooltipValue = "";

			// CustomersCCAdmin
			AddressPool.CustomersCCAdmin.HrefValue = "";
			AddressPool.CustomersCCAdmin.TooltipValue = "";
		}
		// Row_Rendered runs for every row type except aggregate init, including non-view rows that
		// skipped the display-value block.
		if (AddressPool.RowType != EW_ROWTYPE_AGGREGATEINIT)
		  AddressPool.Row_Rendered();
	}

	// Write Audit Trail start/end for grid update
	public void WriteAuditTrailDummy(string typ) {
		// Writes one batch marker entry (begin, success or rollback) with empty field, key and
		// value slots, so it shows up in the audit trail apart from per-field entries.
		string table = "AddressPool";
		string sFolder = "log";
		DateTime ts = DateTime.Now;
		// Timestamp as a 14-digit local date-time string, year first down to seconds.
		string sDt = ts.ToString("yyyyMMddHHmmss");
		// SCRIPT_NAME is the server-reported path of the running page, recorded as the source of
		// the change.
		string sScriptName = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
		string sUser = Convert.ToString(CurrentUserID());
		string action = typ;
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, ew_CurrentUserIP(), "", "", "");
	}

	// Write Audit Trail (delete page)
	public void WriteAuditTrailOnDelete(OrderedDictionary RsSrc) {
		string table = "AddressPool";
		string sFolder = "log";
		string action = "D";
		object oldvalue = "";
		DateTime ts = DateTime.Now;
		string sDt = ts.ToString("yyyyMMddHHmmss");
		string sScriptName = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
		string sUser = Convert.ToString(CurrentUserID());
		// sKey starts empty, so the comma branch never runs and the key is just the ID text, e.g.
		// "42".
		string sKey = "";
		if (sKey != "")
			sKey += ",";
		sKey += Convert.ToString(RsSrc["CustomersID"]);
		// Boxed once and reused, so every field entry of this row carries the same key object.
		object key = sKey;
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersID", key, RsSrc["CustomersID"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersCallType", key, RsSrc["CustomersCallType"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersCallcenter", key, RsSrc["CustomersCallcenter"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersProduct", key, RsSrc["CustomersProduct"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersCampaign", key, RsSrc["CustomersCampaign"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersAGResult", key, RsSrc["CustomersAGResult"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersAGCallDate", key, RsSrc["CustomersAGCallDate"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersQCResult", key, RsSrc["CustomersQCResult"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersQCCallDate", key, RsSrc["CustomersQCCallDate"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersBankOK", key, RsSrc["CustomersBankOK"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersPhoneNumber", key, RsSrc["CustomersPhoneNumber"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersGender", key, RsSrc["CustomersGender"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersTitle", key, RsSrc["CustomersTitle"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersFirstname", key, RsSrc["CustomersFirstname"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersLastname", key, RsSrc["CustomersLastname"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersBirthDate", key, RsSrc["CustomersBirthDate"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersStreet", key, RsSrc["CustomersStreet"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersZipCode", key, RsSrc["CustomersZipCode"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersState", key, RsSrc["CustomersState"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersCountry", key, RsSrc["CustomersCountry"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersAreaCode", key, RsSrc["CustomersAreaCode"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersPhone", key, RsSrc["CustomersPhone"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersBankName", key, RsSrc["CustomersBankName"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersBankCode", key, RsSrc["CustomersBankCode"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersAccountNumber", key, RsSrc["CustomersAccountNumber"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersAccountOwner", key, RsSrc["CustomersAccountOwner"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersEmail", key, RsSrc["CustomersEmail"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersAddedDate", key, RsSrc["CustomersAddedDate"], oldvalue);
		ew_WriteAuditTrail(sFolder, sDt, sScriptName, sUser, action, table, "CustomersCCAdmin", key, RsSrc["CustomersCCAdmin"], oldvalue);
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
}

}
