/*
 * Deletes one or more BlacklistFiles records through a web page, together with each record's
 * uploaded file and an audit trail. Page_Load builds the nested cBlacklistFiles_delete object and
 * runs Page_Init, which loads the user profile and checks login, delete permission and user ID,
 * and any failed check redirects. It then disables caching and runs Page_Main, which turns the
 * requested keys into an OR filter on BlacklistFilesID. When the posted action is "D", DeleteRows
 * removes the rows in one transaction, stores a result message for the next page and returns to
 * the list. Page_Unload disposes the object, and that releases the connection and table objects
 * through Page_Terminate.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Common;
using System.Data.Odbc;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using Microsoft.VisualBasic;

/// <summary>
/// IRequiresSessionState marks the handler as needing read/write session state, which Page_Init
/// reads through HttpContext.Current.Session.SessionID.
/// </summary>
public class BlacklistFilesdelete :  XTR7_CallcentermaskeCY, IRequiresSessionState  
{
	// <summary>
 // Page main
 // </summary>
 public cBlacklistFiles_delete BlacklistFiles_delete;
 // <summary>
 // Profile
 // </summary>
 protected new DefaultProfile Profile
 {
 	get {
 		// Hides the base Profile with a DefaultProfile-typed view of the same context profile; the
 		// cast throws if the configured profile is of another type.
 		return (DefaultProfile)base.Context.Profile;
 	}
 
 }
 
 // <summary>
 // Application instance
 // </summary>
 protected new HttpApplication ApplicationInstance
 {
 	get {
 		return base.Context.ApplicationInstance;
 	}
 
 }
 
 protected void Page_Load(object sender, EventArgs e)
 {
 	// Page_Init must come first: it creates UserProfile and Security and may redirect before
 	// Page_Main ever runs.
 	BlacklistFiles_delete = new cBlacklistFiles_delete(this);
 	BlacklistFiles_delete.Page_Init();
 	// Buffering lets Page_Terminate call Response.Clear before a redirect, discarding anything
 	// already written, such as the profile-corrupted text from Page_Init.
 	Response.Buffer = true;
 	Response.Cache.SetCacheability(HttpCacheability.NoCache);
 	BlacklistFiles_delete.Page_Main();
 }
 
 /// <summary>
 /// The null check covers an unload where Page_Load never got as far as creating the page object.
 /// </summary>
 protected void Page_Unload(object sender, EventArgs e)
 {
 	if (BlacklistFiles_delete != null)
 		BlacklistFiles_delete.Dispose();
 }
 
 // <summary>
 // Page class
 // </summary>
 public class cBlacklistFiles_delete : XTR7Page, IDisposable
 {
 	ArrayList RsWrk;
 	/// <summary>
 	/// drWrk, sSqlWrk, sWhereWrk and sFilterWrk hold the admin-name lookup built by RenderRow; as
 	/// fields they keep their last values between calls.
 	/// </summary>
 	DbDataReader drWrk;
 	string sSqlWrk;
 	string sWhereWrk;
 	string sFilterWrk;
 	string[] arwrk;
 	ArrayList alwrk;
 	OrderedDictionary odwrk;
 	string[] armultiwrk;
 	/// <summary>
 	/// Set by LoadRecordset; stays -1 when neither the count query nor the row scan produced a
 	/// count.
 	/// </summary>
 	public int lTotalRecs;
 	public int lRecCnt;
 	/// <summary>
 	/// Keys to delete, filled by Page_Main from the query string or from the posted key_m values.
 	/// </summary>
 	public string[] arRecKeys;
	public void ShowMessage()
	{
		// Message_Showing may rewrite the text before output; the session entry is then cleared,
		// so a message appears only once.
		string sMessage = Message;
		Message_Showing(ref sMessage);
		if (sMessage != "") // Message in Session, display
			ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
		ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
	}
 
 	public string DebugMsg
 	{
 		get {
 			// Wraps in a paragraph only when something was recorded; the setter joins entries with
 			// "<br />", so setting "a" then "b" yields "<p>a<br />b</p>".
 			return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
 		}
 		set {
 			if (m_DebugMsg != "")
 				m_DebugMsg = m_DebugMsg + "<br />" + value;
 			else
 				m_DebugMsg = value;
 		}
 	}
 	protected string m_DebugMsg = "";

 	public string Message
 	{
 		get {
 			// Kept in session rather than on the object so that a message set just before a
 			// redirect in Page_Terminate survives to the next request.
 			return System.Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
 		}
 		set {
 			// A new value is appended unless it equals the whole stored text: "A" then "B" gives
 			// "A<br>B", and "A" then "A" stays "A". After "A<br>B", setting "B" appends again,
 			// since the comparison covers the whole string.
 			if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
 				if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
 					ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
 			} else {
 				ew_Session["CallcentermaskeCY_Message"] = value;
 			}
 		}
 	}

 	public string PageUrl
 	{
 		get {
 			// Always ends in "?" or "&", so callers can append parameters directly, as in
 			// "page.aspx?t=X&" when the token is on.
 			string sUrl = ew_CurrentPage() + "?";
			if (BlacklistFiles.UseTokenInUrl)
			    sUrl += "t=" + BlacklistFiles.TableVar + "&"; // Add page token
	 		return sUrl;
 		}
 	}
 
 	// To validate Page request
 	public bool IsPageRequest()
 	{
 		// With the token on, a query-string "t" overrides the form value. With neither present,
 		// the result is false. Without the token, every request counts.
 		if (BlacklistFiles.UseTokenInUrl) {
 			bool result = false;
 			if (ObjForm != null)
  				result = (BlacklistFiles.TableVar == ObjForm.GetValue("t"));
 			if (ew_Get("t") != "")
 				result = (BlacklistFiles.TableVar == ew_Get("t"));
 			return result;
 		} else {
 			return true;
 		}
 	}
 
 	public BlacklistFilesdelete AspNetPage
 	{
		get {
 			// The cast only holds when the parent passed to the constructor is a
 			// BlacklistFilesdelete, as Page_Load passes.
 			return (BlacklistFilesdelete)m_ParentPage;
		}
	}
 	
 	public XTR7_CallcentermaskeCY.cBlacklistFiles BlacklistFiles
 	{
 		// BlacklistFiles and Admins are stored on ParentPage, so the parent and this nested object
 		// work on the same table instances.
 		get { return ParentPage.BlacklistFiles; }
 		set { ParentPage.BlacklistFiles = value; }
 	}
 
 	public XTR7_CallcentermaskeCY.cAdmins Admins
 	{
 		get { return ParentPage.Admins; }
 		set { ParentPage.Admins = value; }
 	}

	// Urls for export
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
 	
 	// <summary>
 	// Page class constructor
 	// </summary>
 	public cBlacklistFiles_delete(XTR7_CallcentermaskeCY APage)
 	{
 		m_ParentPage = APage;
 		m_Page = this;
 		// The page ID and table name set here feed Security.LoadCurrentUserLevel(TableName) in
 		// Page_Init.
 		m_PageID = "delete";
 		m_PageObjName = "BlacklistFiles_delete";
 		m_PageObjTypeName = "cBlacklistFiles_delete";
 		Language = new cLanguage(this);
 		m_TableName = "BlacklistFiles";
 		// Table Object
 		BlacklistFiles = new XTR7_CallcentermaskeCY.cBlacklistFiles(this);
 		Admins = new XTR7_CallcentermaskeCY.cAdmins(this);
 		Conn = new cConnection();
 		
 	}
//Page_Init()

 	public void Page_Init()
 	{
 		// User profile
 		UserProfile = new cUserProfile(this);
 		// Load Profile
 		UserProfile.LoadProfile(System.Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

 		// Security
 		Security = new cAdvancedSecurity(this);
 		// Response.Redirect with its default arguments ends the request, so a redirect here stops
 		// the checks that follow.
 		if (Security.IsPasswordExpired())
 			Page_Terminate("changepwd.aspx");
 		// Auto-login is tried before login is required. SaveLastUrl records this page so that
 		// login can return to it.
 		if (!Security.IsLoggedIn()) Security.AutoLogin();
 		if (!Security.IsLoggedIn()) {
 			Security.SaveLastUrl();
 			Page_Terminate("login.aspx");
 		}
 		// Permissions are loaded between the two table events; a user without delete rights goes
 		// back to the list page.
 		Security.TablePermission_Loading();
 		Security.LoadCurrentUserLevel(TableName);
 		Security.TablePermission_Loaded();
		if (!Security.CanDelete) {
			Security.SaveLastUrl();
			Page_Terminate("BlacklistFileslist.aspx");
		}
 
 		// Security detail
 		Security.UserID_Loading();
		// The user ID loads only for a logged-in user. A logged-in user whose ID comes back empty
		// gets a NoPermission message in session, shown on the list page.
		if (Security.IsLoggedIn()) Security.LoadUserID();
 		Security.UserID_Loaded();
		if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
			Message = Language.Phrase("NoPermission"); // Show no permission
			Page_Terminate("BlacklistFileslist.aspx");
		}
 
		// Update last accessed time
		if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
			// The profile save, which records last access, is skipped for the system
			// administrator. An invalid profile only writes a phrase to the response, which
			// buffering lets a later redirect discard.
			if (!Security.IsSysAdmin())
				UserProfile.SaveProfileToDatabase(CurrentUserName());
		} else {
			HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
		}

 		// Both load hooks run only after every check has passed.
 		ParentPage.Page_Loading();
 		Page_Load();
 
 	}
//Page_Init
 	public void Dispose()
 	{
 		// An empty URL makes Page_Terminate clean up without redirecting.
 		Page_Terminate("");
 	}
 	public void Page_Terminate(string url)
 	{
 
 		// Page Unload event
 		Page_Unload();
 		// Unload hooks run first, while the connection and table objects are still alive, and only
 		// then are those objects released.
 		ParentPage.Page_Unloaded();
 
 		// Close connection
 		Conn.Dispose();

 		// Clean up security object
 		Security = null;
 
 		// Clean up table object
 		BlacklistFiles.Dispose();
 		Admins.Dispose();
 
 		// Clean up objects
 		ObjForm = null;
 
 		// Go to URL if specified
 		string sRedirectUrl = url;
 		// Page_Redirecting may replace the URL; an empty result means no redirect.
 		Page_Redirecting(ref sRedirectUrl);
 		if (sRedirectUrl != "") {
 			// Clear drops buffered output so that only the redirect reaches the browser.
 			HttpContext.Current.Response.Clear();
 			HttpContext.Current.Response.Redirect(sRedirectUrl);
 		}
 	}
 
 	public void Page_Main()
 	{
 		string sKey = "";
 		bool bSingleDelete = true;
 		int i = 0;
 		string sKeyFilter;
 		string sSql;
 
 		// Get key
 		if (ew_Get("BlacklistFilesID") != "") {
 			// Single-key mode: "?BlacklistFilesID=42" gives arRecKeys = {"42"} and i = 1. A
 			// non-numeric value goes back to the list page.
 			BlacklistFiles.BlacklistFilesID.QueryStringValue = ew_Get("BlacklistFilesID");
	 		if (!Information.IsNumeric(BlacklistFiles.BlacklistFilesID.QueryStringValue))
 				Page_Terminate("BlacklistFileslist.aspx"); // Prevent sql injection, exit
 			sKey += BlacklistFiles.BlacklistFilesID.QueryStringValue;
 		} else {
 			bSingleDelete = false;
 		}
 		if (bSingleDelete) {
 			i = 1; // Single delete
 			Array.Resize<string>(ref arRecKeys, 1);
 			arRecKeys[0] = sKey;
 		} else {
 			// Multi-key mode reads every posted key_m value. Posting "3" and "7" gives i = 2, and
 			// with no key_m, i stays 0 and the page exits below.
 			if (HttpContext.Current.Request.Form["key_m"] != null) { // Check delete
 				arRecKeys = HttpContext.Current.Request.Form.GetValues("key_m");
 				i = arRecKeys.Length;
 			}
 		}
 		if (i <= 0)
 			Page_Terminate("BlacklistFileslist.aspx"); // No records to delete, exit
 
 		// Build filter for all keys
		sSql = "";
 		// Each key is trimmed, checked as numeric and wrapped. For key 3, "(" plus
 		// "[BlacklistFilesID]=3 AND " loses its 5-character " AND " and gains ") OR ". Keys 3 and
 		// 7 end, after the 4-character trailing " OR " is cut, as "([BlacklistFilesID]=3) OR
 		// ([BlacklistFilesID]=7)".
 		for (int iKey = 0; iKey <= arRecKeys.GetUpperBound(0); iKey++) {
 			sKey = arRecKeys[iKey].Trim();
 
 			// Build key SQL based on individual key
 			sKeyFilter = "(";
 			string sTempKey = sKey;
 			if (!Information.IsNumeric(sTempKey))
 				Page_Terminate("BlacklistFileslist.aspx"); // Prevent sql injection, exit
 			sKeyFilter += "[BlacklistFilesID]=" + ew_AdjustSql(sTempKey) + " AND ";
			if (sKeyFilter.EndsWith(" AND "))
				sKeyFilter = sKeyFilter.Substring(0, sKeyFilter.Length - 5) + ") OR ";
 			sSql += sKeyFilter;
 		}
		if (sSql.EndsWith(" OR "))
 			sSql = sSql.Substring(0, sSql.Length - 4);
 
 		// DeleteRows reads this filter back through BlacklistFiles.SQL.
 		BlacklistFiles.CurrentFilter = sSql;
 
 		// Get action
 		if (ew_Post("a_delete") != "")
 			BlacklistFiles.CurrentAction = ew_Post("a_delete");
 		else
 			BlacklistFiles.CurrentAction = "I"; // Display record
 
 		// Delete rows
		switch (BlacklistFiles.CurrentAction) {
			// Only "D" deletes; the default "I" and any other action leave the records untouched.
			case "D": // Delete
				// On success the message goes to session and the page redirects to ReturnUrl. On
				// failure DeleteRows has already set Message and the page stays.
				BlacklistFiles.SendEmail = true;
				if (DeleteRows()) {// Delete rows

					// Set up success message
					Message = Language.Phrase("DeleteSuccess"); // Delete success

					// Go back to list
					Page_Terminate(BlacklistFiles.ReturnUrl);
				}
				break;
		}
 	}
 
 
 // -----------------------------------------------------------------
 // Function DeleteRows
 // - Delete Records
 // -----------------------------------------------------------------
 	public bool DeleteRows()
 	{
 		bool bDeleteRows = true;
 		// Begin transaction
 		Conn.BeginTrans();
 
		string sFilter = BlacklistFiles.CurrentFilter;
		BlacklistFiles.CurrentFilter = sFilter;

		// Load recordset
		string sSql = BlacklistFiles.SQL;
 		OdbcDataReader dr = null;
 		ArrayList rsold;
 		try {
 			// All matching rows are read before anything is deleted, because the events, file
 			// removal and audit entries need their old values. An empty result or a query
 			// exception sets Message and returns false.
 			dr = Conn.GetDataReader(sSql);
			if (!dr.HasRows) {
				Message = Language.Phrase("NoRecord"); // No record found
				dr.Close();
				dr.Dispose();
				return false;
			}
 		} catch (Exception e) {
			Message = e.Message;
 			return false;
 		}
 		// GetRows materializes the rows, each as an OrderedDictionary keyed by column name, so the
 		// reader can be closed before the deletes run.
 		rsold = Conn.GetRows(ref dr);
		dr.Close();
		dr.Dispose();

		// Call row deleting event
		if (bDeleteRows) {
			// Row_Deleting runs for every row before any delete; the first false cancels the whole
			// batch.
			foreach (OrderedDictionary rsdelete in rsold) {
				bDeleteRows = BlacklistFiles.Row_Deleting(rsdelete);
				if (!bDeleteRows) break;
			}
		}
		if (bDeleteRows) {
			string sKey = "";
			foreach (OrderedDictionary rsdelete in rsold) {

				// Get primary key
				string sThisKey = "";
				if (sThisKey != "") sThisKey += ",";
				sThisKey += System.Convert.ToString(rsdelete["BlacklistFilesID"]);

				// Delete
				try {
					// Rows are deleted one at a time. The first exception stops the loop, and the
					// rollback below undoes earlier deletes in the same transaction.
					BlacklistFiles.Delete(rsdelete);
				} catch (Exception e) {
					Message = e.Message;
					bDeleteRows = false;
					break;
				}
				if (sKey != "") sKey += ", ";
				sKey += sThisKey;
			}
 		} else {
			// A handler's CancelMessage takes priority and is reset after use so that it does not
			// leak into a later request on the same table object.
			if (BlacklistFiles.CancelMessage != "") {
				Message = BlacklistFiles.CancelMessage;
				BlacklistFiles.CancelMessage = "";
			} else {
				Message = Language.Phrase("DeleteCancelled");
			}
		}
 		if (bDeleteRows) {
 			// The commit comes before the files are removed, so a rolled-back delete never loses
 			// its uploaded file. The file path is the physical upload path plus the stored name,
 			// and rows with an empty name are skipped.
 			Conn.CommitTrans(); // Commit transaction
			foreach (OrderedDictionary rsdelete in rsold) {
				if (ew_NotEmpty(rsdelete["BlacklistFilesName"])) ew_DeleteFile(ew_UploadPathEx(true, BlacklistFiles.BlacklistFilesName.UploadPath) + rsdelete["BlacklistFilesName"]);
				WriteAuditTrailOnDelete(rsdelete); // Write history
			}
 		} else {
 			Conn.RollbackTrans(); // Rollback transaction		
 		}
		// Row_Deleted fires only after a commit, once per deleted row.
		if (bDeleteRows) {

			// Call Row Deleted event
			foreach (OrderedDictionary rsdelete in rsold)
				BlacklistFiles.Row_Deleted(rsdelete);
		}
 		return bDeleteRows;
 	}
 
 
 // -----------------------------------------------------------------
 // Function LoadDefaultValues
 // - Load default values
 // -----------------------------------------------------------------
 	public void LoadDefaultValues()
 	{
 	}
 
 
 // -----------------------------------------------------------------
 // Function LoadResultSet
 // - Load result set
 // -----------------------------------------------------------------
 public OdbcDataReader LoadRecordset()
 {
 
 	// Call Recordset Selecting event
	BlacklistFiles.Recordset_Selecting(ref BlacklistFiles.CurrentFilter);
 
 	// Load List page SQL
 	string sSql = BlacklistFiles.ListSQL;

	// Get Total Records
	lTotalRecs = -1;
	// If the count query fails, the exception is swallowed and lTotalRecs stays -1, which triggers
	// the row-scan fallback below.
	try {

		// Call Recordset SQL selecting event (for count sql)
		string scountSql = BlacklistFiles.SelectCountSQL;
		lTotalRecs = System.Convert.ToInt32(Conn.ExecuteScalar(scountSql));
	} catch {
	}
 
	// Load recordset
	OdbcDataReader dr = Conn.GetDataReader(sSql);

	// Get Total Records (sql server only, bad performance for others)
	if (lTotalRecs < 0 && dr != null && dr.HasRows) {
		// The reader is forward-only, so counting consumes it and a fresh reader is opened for the
		// caller. On an empty result the count stays -1.
		lTotalRecs = 0;
		while (dr.Read()) { lTotalRecs++; }
		dr.Close();
		dr = Conn.GetDataReader(sSql);
	}

	// Call Recordset Selected event
	BlacklistFiles.Recordset_Selected(dr);

	return dr;
}

 // -----------------------------------------------------------------
 // Function LoadRow
 // - Load row based on key values
 // -----------------------------------------------------------------
 	public bool LoadRow()
 	{
 		OdbcDataReader dr = null;

 		// Row selecting event
		string sFilter = BlacklistFiles.KeyFilter;
 		// Row_Selecting may replace the key filter before it becomes CurrentFilter.
 		BlacklistFiles.Row_Selecting(ref sFilter);

 		// Call Row Selecting event
		BlacklistFiles.CurrentFilter = sFilter;

		// Load sql based on filter
		string sSql = BlacklistFiles.SQL;
 		try {
			// The temporary reader is closed in finally on every path. LoadRow returns false for
			// both a missing row and an exception.
			dr = Conn.GetTempDataReader(sSql);
			if (!dr.Read()) return false;

				// Load row values
				LoadRowValues(ref dr);	
	
				// Row Selected event
				BlacklistFiles.Row_Selected(dr);
	 		return true;
	 	} catch {
	 		return false;
		} finally {
			Conn.CloseTempDataReader();
		}
 	}
 
// Load row values from recordset
 public void LoadRowValues(ref OdbcDataReader RsRow)
 {
  	BlacklistFiles.BlacklistFilesID.DbValue = RsRow["BlacklistFilesID"];
  	BlacklistFiles.BlacklistFilesDescription.DbValue = RsRow["BlacklistFilesDescription"];
  	// The file name goes into the upload sub-object's DbValue, which RenderRow reads for both the
  	// display value and the link.
  	BlacklistFiles.BlacklistFilesName.Upload.DbValue = RsRow["BlacklistFilesName"];
  	BlacklistFiles.BlacklistFilesDate.DbValue = RsRow["BlacklistFilesDate"];
  	BlacklistFiles.BlacklistFilesAdmin.DbValue = RsRow["BlacklistFilesAdmin"];
 }
 
// Render row values based on field settings
 public void RenderRow()
 {
 
 	// Call Row Rendering event
	BlacklistFiles.Row_Rendering();
 
 	// Common render codes for all row types
 
 	// BlacklistFilesDescription
 	BlacklistFiles.BlacklistFilesDescription.CellCssStyle = "width: 300px; white-space: nowrap;";
 	// Styles and attribute collections are reset on every call, so nothing carries over from a
 	// previously rendered row.
 	BlacklistFiles.BlacklistFilesDescription.CellCssClass = "";
 	BlacklistFiles.BlacklistFilesDescription.CellAttrs.Clear(); BlacklistFiles.BlacklistFilesDescription.ViewAttrs.Clear(); BlacklistFiles.BlacklistFilesDescription.EditAttrs.Clear();
 
 	// BlacklistFilesName
 	BlacklistFiles.BlacklistFilesName.CellCssStyle = "width: 300px; white-space: nowrap;";
 	BlacklistFiles.BlacklistFilesName.CellCssClass = "";
 	BlacklistFiles.BlacklistFilesName.CellAttrs.Clear(); BlacklistFiles.BlacklistFilesName.ViewAttrs.Clear(); BlacklistFiles.BlacklistFilesName.EditAttrs.Clear();
 
 	// BlacklistFilesDate
 	BlacklistFiles.BlacklistFilesDate.CellCssStyle = "width: 120px; white-space: nowrap;";
 	BlacklistFiles.BlacklistFilesDate.CellCssClass = "";
 	BlacklistFiles.BlacklistFilesDate.CellAttrs.Clear(); BlacklistFiles.BlacklistFilesDate.ViewAttrs.Clear(); BlacklistFiles.BlacklistFilesDate.EditAttrs.Clear();
 
 	// BlacklistFilesAdmin
 	BlacklistFiles.BlacklistFilesAdmin.CellCssStyle = "width: 150px; white-space: nowrap;";
 	BlacklistFiles.BlacklistFilesAdmin.CellCssClass = "";
 	BlacklistFiles.BlacklistFilesAdmin.CellAttrs.Clear(); BlacklistFiles.BlacklistFilesAdmin.ViewAttrs.Clear(); BlacklistFiles.BlacklistFilesAdmin.EditAttrs.Clear();
 
  	//
  	// Render view codes
  	//

 	if (BlacklistFiles.RowType == EW_ROWTYPE_VIEW) { // View row
  		// BlacklistFilesDescription
  		BlacklistFiles.BlacklistFilesDescription.ViewValue = BlacklistFiles.BlacklistFilesDescription.CurrentValue;
 						// In view mode the description is trimmed, the file name is lowercased and
 						// the date is formatted with format code 7.
 						BlacklistFiles.BlacklistFilesDescription.ViewValue = Convert.ToString(BlacklistFiles.BlacklistFilesDescription.ViewValue).Trim();
 						BlacklistFiles.BlacklistFilesDescription.CssStyle = "";
 						BlacklistFiles.BlacklistFilesDescription.CssClass = "";
 						BlacklistFiles.BlacklistFilesDescription.ViewCustomAttributes = "";
  		// BlacklistFilesName
 						if (!Convert.IsDBNull(BlacklistFiles.BlacklistFilesName.Upload.DbValue)) {
 						    BlacklistFiles.BlacklistFilesName.ViewValue = BlacklistFiles.BlacklistFilesName.Upload.DbValue;
 						} else {
 						    BlacklistFiles.BlacklistFilesName.ViewValue = "";
 						}
 						BlacklistFiles.BlacklistFilesName.ViewValue = Convert.ToString(BlacklistFiles.BlacklistFilesName.ViewValue).ToLower();
 						BlacklistFiles.BlacklistFilesName.CssStyle = "";
 						BlacklistFiles.BlacklistFilesName.CssClass = "";
 						BlacklistFiles.BlacklistFilesName.ViewCustomAttributes = "";
  		// BlacklistFilesDate
  		BlacklistFiles.BlacklistFilesDate.ViewValue = BlacklistFiles.BlacklistFilesDate.CurrentValue;
  		BlacklistFiles.BlacklistFilesDate.ViewValue = ew_FormatDateTime(BlacklistFiles.BlacklistFilesDate.ViewValue, 7);
 						BlacklistFiles.BlacklistFilesDate.CssStyle = "";
 						BlacklistFiles.BlacklistFilesDate.CssClass = "";
 						BlacklistFiles.BlacklistFilesDate.ViewCustomAttributes = "";
   		// BlacklistFilesAdmin
			if (ew_NotEmpty((BlacklistFiles.BlacklistFilesAdmin.CurrentValue))) {
				// The admin ID is resolved to AdminsName in Admins. With no match the raw ID is
				// shown, and an empty ID becomes DBNull, which Convert.ToString turns into "". An
				// admin named "ops" is displayed as "OPS".
				sFilterWrk = "[AdminsID] = " + ew_AdjustSql(BlacklistFiles.BlacklistFilesAdmin.CurrentValue);
			        sSqlWrk = "SELECT [AdminsName] FROM [dbo].[Admins]";
			        sWhereWrk = "";
			        if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read())
					BlacklistFiles.BlacklistFilesAdmin.ViewValue = drWrk["AdminsName"];
				else
					BlacklistFiles.BlacklistFilesAdmin.ViewValue = BlacklistFiles.BlacklistFilesAdmin.CurrentValue;
				Conn.CloseTempDataReader();
			} else {
				BlacklistFiles.BlacklistFilesAdmin.ViewValue = DBNull.Value;
			}
   		BlacklistFiles.BlacklistFilesAdmin.ViewValue = Convert.ToString(BlacklistFiles.BlacklistFilesAdmin.ViewValue).ToUpper();
 						BlacklistFiles.BlacklistFilesAdmin.CssStyle = "";
 						BlacklistFiles.BlacklistFilesAdmin.CssClass = "";
 						BlacklistFiles.BlacklistFilesAdmin.ViewCustomAttributes = "";
  		// BlacklistFilesDescription
 						BlacklistFiles.BlacklistFilesDescription.HrefValue = "";
 						BlacklistFiles.BlacklistFilesDescription.TooltipValue = "";
  		// BlacklistFilesName
 						if (!Convert.IsDBNull(BlacklistFiles.BlacklistFilesName.Upload.DbValue)) {
 							// The link joins the URL form of the upload path (false here, where
 							// file deletion passes true) with the lowercased view value, falling
 							// back to CurrentValue. During an export it becomes a full URL.
 							BlacklistFiles.BlacklistFilesName.HrefValue = ew_UploadPathEx(false, BlacklistFiles.BlacklistFilesName.UploadPath) + (ew_NotEmpty(BlacklistFiles.BlacklistFilesName.ViewValue) ? Convert.ToString(BlacklistFiles.BlacklistFilesName.ViewValue) : Convert.ToString(BlacklistFiles.BlacklistFilesName.CurrentValue));
 							if (BlacklistFiles.Export != "")
 								BlacklistFiles.BlacklistFilesName.HrefValue = ew_ConvertFullUrl(Convert.ToString(BlacklistFiles.BlacklistFilesName.HrefValue));
 						} else {
 							BlacklistFiles.BlacklistFilesName.HrefValue = "";
 						}
 						BlacklistFiles.BlacklistFilesName.TooltipValue = "";
  		// BlacklistFilesDate
 						BlacklistFiles.BlacklistFilesDate.HrefValue = "";
 						BlacklistFiles.BlacklistFilesDate.TooltipValue = "";
  		// BlacklistFilesAdmin
 						BlacklistFiles.BlacklistFilesAdmin.HrefValue = "";
 						BlacklistFiles.BlacklistFilesAdmin.TooltipValue = "";

  	}
 
 	// Row Rendered event
	if (BlacklistFiles.RowType != EW_ROWTYPE_AGGREGATEINIT) // Don't call event if row type is 6 (add preview)
		BlacklistFiles.Row_Rendered();
 
 }

/// <summary>
/// Writes a single audit entry with the given action, the fixed user "log", a yyyyMMddHHmmss
/// timestamp as the audit key, and empty field and value arguments.
/// </summary>
public void WriteAuditTrailDummy(string typ) {
    string table = "BlacklistFiles";
    string usr = "log";
    DateTime dt = System.DateTime.Now;
    string key = dt.ToString("yyyyMMddHHmmss");
    string scrptnm = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
    string id = Convert.ToString(CurrentUserID());
    string action = typ;
    ew_WriteAuditTrail(usr, key, scrptnm, id, action, table, ew_CurrentUserIP(), "", "", "");
}

/* table, user(all-anonymous), audit key, script name, user id, action, table, key value, old value, new value */
public void WriteAuditTrailOnDelete(OrderedDictionary RsSrc) {

    // Get key value
		    string BlacklistFilesID = "";
		    if (BlacklistFilesID != "") BlacklistFilesID += ",";
		    // The key value is the record's BlacklistFilesID as a string.
		    BlacklistFilesID += System.Convert.ToString(RsSrc["BlacklistFilesID"]);

		string table = "BlacklistFiles";
		string usr = "log";
		string action = "D";
		object key_value = BlacklistFilesID;
		object old_value = "";
        // All five entries share one timestamp key, so they can be grouped as a single delete.
        DateTime dt = System.DateTime.Now;
        string key = dt.ToString("yyyyMMddHHmmss");
        string scrptnm = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
        string id = Convert.ToString(CurrentUserID());
    		// One entry per column: the deleted column value goes in the argument before the empty
    		// old_value.
    		ew_WriteAuditTrail(usr, key, scrptnm, id, action, table, "BlacklistFilesID", key_value, RsSrc["BlacklistFilesID"], old_value); // blacklistfilesid 
    		ew_WriteAuditTrail(usr, key, scrptnm, id, action, table, "BlacklistFilesDescription", key_value, RsSrc["BlacklistFilesDescription"], old_value); // blacklistfilesdescription 
    		ew_WriteAuditTrail(usr, key, scrptnm, id, action, table, "BlacklistFilesName", key_value, RsSrc["BlacklistFilesName"], old_value); // blacklistfilesname 
    		ew_WriteAuditTrail(usr, key, scrptnm, id, action, table, "BlacklistFilesDate", key_value, RsSrc["BlacklistFilesDate"], old_value); // blacklistfilesdate 
    		ew_WriteAuditTrail(usr, key, scrptnm, id, action, table, "BlacklistFilesAdmin", key_value, RsSrc["BlacklistFilesAdmin"], old_value); // blacklistfilesadmin 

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
 
 	public void Message_Showing(ref string msg) {
 	}
 
 }	// End page class
}
