/*
 * Deletes one or more rows of the ExcelFiles table after login, password and delete-permission
 * checks. Page_Load builds the nested page object, runs Page_Init for the security checks, then
 * runs Page_Main. Page_Main takes keys from the ExcelFilesID query value or the posted key_m
 * values, builds an OR'ed WHERE filter on ExcelFilesID, and calls DeleteRows only when the posted
 * a_delete action is "D". DeleteRows deletes the matching rows in one transaction; after the
 * commit it removes uploaded files, writes audit entries and raises Row_Deleted. Messages pass
 * between requests through one session entry that ShowMessage prints and then clears.
 */
using System;
using System.Web;

public partial class ExcelFilesdelete : XTR7_CallcentermaskeCY
{
	public cExcelFiles_delete ExcelFiles_delete;

	/// <summary>
	/// Page_Init can redirect through Page_Terminate before Page_Main runs. Buffering lets
	/// Page_Terminate's Response.Clear drop any output written so far before it redirects. NoCache
	/// keeps browsers from reusing a stale confirmation page.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e) {
		ExcelFiles_delete = new cExcelFiles_delete(this);
		ExcelFiles_delete.Page_Init();
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		ExcelFiles_delete.Page_Main();
	}

	/// <summary>
	/// Dispose calls Page_Terminate with an empty URL, so this path only releases the connection
	/// and table objects and never redirects.
	/// </summary>
	protected void Page_Unload(object sender, EventArgs e) {
		if (ExcelFiles_delete != null)
			ExcelFiles_delete.Dispose();
	}

	//
	// Page class
	//
	public class cExcelFiles_delete : XTR7_CallcentermaskeCY.XTR7Page, IDisposable { // Class for ExcelFiles_delete

		private System.Collections.ArrayList RsWrk; // Recordsets array
		private System.Data.Common.DbDataReader drWrk;
		private string sSqlWrk;
		private string sWhereWrk;
		private string sFilterWrk;
		private string[] arwrk;
		private System.Collections.ArrayList alwrk;
		private System.Collections.Specialized.OrderedDictionary odwrk;
		private string[] armultiwrk;
		/// <summary>
		/// The getter wraps a non-empty message in a paragraph. The setter appends with a line
		/// break, so setting "a" and then "b" reads back as "&lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;".
		/// </summary>
		public string DebugMsg {
			get {
				return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
			}
			set {
				if (m_DebugMsg != "")
					m_DebugMsg = m_DebugMsg + "<br />" + value;
				else
					m_DebugMsg = value;
			}
		}
		public int lTotalRecs = 0; // Total # records
		public int lRecCnt = 0; // Record count
		public string[] arRecKeys;

		/// <summary>
		/// Kept in session so the text survives the redirect to the list page. A value equal to the
		/// stored one is not appended again. Setting "x" and then "y" stores "x&lt;br&gt;y";
		/// setting "x" twice stores "x".
		/// </summary>
		public string Message {
			get {
				return Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]);
			}
			set {
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"])) {
					if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], value))
					{
						XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
					}
				}
				else {
					XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		/// <summary>
		/// Message_Showing may change the text before output. An empty result prints nothing. The
		/// session entry is cleared afterwards, so each message is shown only once.
		/// </summary>
		public void ShowMessage()
		{
			var msg = Message;
			Message_Showing(ref msg);
			if (msg != "")
				XTR7_CallcentermaskeCY.ew_Write("<p><span class=\"ewMessage\">" + msg + "</span></p>");
			XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message
		}

		/// <summary>
		/// The result ends in "?" or "&amp;", so callers can append "name=value" pairs directly.
		/// The t token is added only when the table uses URL tokens.
		/// </summary>
		public string PageUrl {
			get {
				string u = XTR7_CallcentermaskeCY.ew_CurrentPage() + "?";
				if (ExcelFiles.UseTokenInUrl)
					u += "t=" + ExcelFiles.TableVar + "&"; // Add page token
				return u;
			}
		}

		/// <summary>
		/// With URL tokens, a non-empty t in the query string overrides the posted t. If neither
		/// matches TableVar, the result is false. Without tokens, every request counts as this
		/// page's request.
		/// </summary>
		public bool IsPageRequest() { // Is page request
			if (ExcelFiles.UseTokenInUrl) {
				bool res = false;
				if (this.ObjForm != null)
					res = (ExcelFiles.TableVar == this.ObjForm.GetValue("t"));
				if (XTR7_CallcentermaskeCY.ew_Get("t") != "")
					res = (ExcelFiles.TableVar == XTR7_CallcentermaskeCY.ew_Get("t"));
				return res;
			} else {
				return true;
			}
		}

		/// <summary>
		/// The cast throws if the parent page is not an ExcelFilesdelete.
		/// </summary>
		public ExcelFilesdelete AspNetPage {
			get { return (ExcelFilesdelete) m_ParentPage; }
		}

		/// <summary>
		/// Kept on the parent page, so the page object and the parent share one table object;
		/// Admins below works the same way.
		/// </summary>
		public XTR7_CallcentermaskeCY.cExcelFiles ExcelFiles {
			get {
				return ParentPage.ExcelFiles;
			}
			set {
				ParentPage.ExcelFiles = value;
			}
		}

		public XTR7_CallcentermaskeCY.cAdmins Admins {
			get {
				return ParentPage.Admins;
			}
			set {
				ParentPage.Admins = value;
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
		protected string m_DebugMsg = "";

		/// <summary>
		/// Sets the identifiers the base page uses and creates the language, table and connection
		/// objects. Page_Terminate later disposes the connection and the table objects.
		/// </summary>
		public cExcelFiles_delete(XTR7_CallcentermaskeCY APage) {
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "delete";
			m_PageObjName = "ExcelFiles_delete";
			m_PageObjTypeName = "cExcelFiles_delete";

			// Language object
			Language = new XTR7_CallcentermaskeCY.cLanguage(this);

			// Table object (ExcelFiles)
			m_TableName = "ExcelFiles";
			ExcelFiles = new XTR7_CallcentermaskeCY.cExcelFiles(this);

			// Table object (Admins)
			Admins = new XTR7_CallcentermaskeCY.cAdmins(this);

			// Connect to database
			Conn = new XTR7_CallcentermaskeCY.cConnection();
		}

		//
		// Page_Init
		//
		public void Page_Init() {

		  // User profile
			UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
			// Restores the profile saved in session by earlier requests.
			UserProfile.LoadProfile(Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"])); // Load user profile

			// Security
			Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
			// An expired password sends the user to the change-password page before any other
			// check.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// AutoLogin is tried only when the user is not already logged in. The next check
			// decides whether to go to the login page, after saving the current URL.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			// CanDelete depends on the user level loaded here for this table. The Loading and
			// Loaded events wrap the load so handlers can adjust permissions.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			// Without delete permission the user is sent back to the list page, and the URL is
			// saved first.
			if (!Security.CanDelete) {
				Security.SaveLastUrl();
				Page_Terminate("ExcelFileslist.aspx"); // Exit
			}
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			// A logged-in user with an empty user ID gets the NoPermission message. It is stored
			// in session before the redirect so the list page can show it.
			if (Security.IsLoggedIn() && XTR7_CallcentermaskeCY.ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission");
				Page_Terminate("ExcelFileslist.aspx");
			}

			// The profile is checked against the current session ID. Valid profiles are saved for
			// every user except the system administrator. An invalid one writes the
			// corrupted-profile text straight into the response and the request continues.
			if (UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID))
			{	if (!Security.IsSysAdmin())
					UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
			} else {

				System.Web.HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Call Page Loading event
			ParentPage.Page_Loading();

			// Page Load event
			Page_Load();
		}

		// Dispose method
		public void Dispose() {
			// An empty URL means cleanup only, with no redirect.
			Page_Terminate("");
		}

		// Page_Terminate
		public void Page_Terminate(string url)
		{
			// Order matters: the unload hooks run while the objects still exist, then the
			// connection and table objects are released.
			Page_Unload();

			// Call Page Unloaded event
			ParentPage.Page_Unloaded();

			// Close Connection
			Conn.Dispose();

			// Clean up security object
			Security = null;

			// Clean up table object (ExcelFiles)
			ExcelFiles.Dispose();

			// Clean up table object (Admins)
			Admins.Dispose();

			// Clean up page object
			this.ObjForm = null;
			// Page_Redirecting can change or blank the target; a blank result skips the redirect.
			string url2 = url;
			Page_Redirecting(ref url2);

			// Redirect
			if (url2 != "") {
				// Clearing the buffered output first means the response carries only the redirect.
				System.Web.HttpContext.Current.Response.Clear();
				System.Web.HttpContext.Current.Response.Redirect(url2);
			}
		}

		// Page main
		public void Page_Main()
		{
			// bDelete marks a single key taken from the query string; otherwise the keys come from
			// posted key_m values.
			bool bDelete = true;
			int nDeleteRows = 0;
			string sKey = "";
			string sThisKey;
			string sFilter = "";

			// Get key
			if (XTR7_CallcentermaskeCY.ew_Get("ExcelFilesID") != "") {
				ExcelFiles.ExcelFilesID.QueryStringValue = XTR7_CallcentermaskeCY.ew_Get("ExcelFilesID");
				// A non-numeric key ends the request at the list page.
				if (!Microsoft.VisualBasic.Information.IsNumeric(ExcelFiles.ExcelFilesID.QueryStringValue)) Page_Terminate("ExcelFileslist.aspx");
				sKey += ExcelFiles.ExcelFilesID.QueryStringValue;
			}
			else {
				bDelete = false;
			}
			if (bDelete) {
				nDeleteRows = 1; // Single record
				System.Array.Resize(ref arRecKeys, 1);
				arRecKeys[0] = sKey;
			} else if (HttpContext.Current.Request.Form["key_m"] != null) {
				arRecKeys = HttpContext.Current.Request.Form.GetValues("key_m");
				nDeleteRows = arRecKeys.Length;
			}
			// No keys from either source means there is nothing to delete.
			if (nDeleteRows <= 0)
				Page_Terminate("ExcelFileslist.aspx"); // No records found, exit

			// Set up filter (SQL WHERE clause)
			for (int i = 0; i <= arRecKeys.GetUpperBound(0); i++) {
				// Each key is trimmed and wrapped in parentheses. For keys "3" and "7" the loop
				// yields "([ExcelFilesID]=3) OR ([ExcelFilesID]=7) OR ", and the trailing " OR "
				// is cut after the loop.
				sKey = arRecKeys[i].Trim();
				sFilter += "(";
				sThisKey = sKey;
				// Every key must be numeric before it is placed in the SQL text.
				if (!Microsoft.VisualBasic.Information.IsNumeric(sThisKey)) Page_Terminate("ExcelFileslist.aspx");
				sFilter = sFilter + "[ExcelFilesID]=" + XTR7_CallcentermaskeCY.ew_AdjustSql(sThisKey) + " AND ";
				// Swaps the trailing " AND " for the closing parenthesis and an " OR " joining the
				// next key.
				if (sFilter.EndsWith(" AND ")) sFilter = sFilter.Substring(0, sFilter.Length - 5) + ") OR ";
			}
			if (sFilter.EndsWith(" OR ")) sFilter = sFilter.Substring(0, sFilter.Length - 4);
			ExcelFiles.CurrentFilter = sFilter;
			// The posted a_delete value picks the action. Only "D" deletes; "I", or any other
			// value, falls through the switch and the page just displays the records.
			if (XTR7_CallcentermaskeCY.ew_Post("a_delete") != "") {
				ExcelFiles.CurrentAction = XTR7_CallcentermaskeCY.ew_Post("a_delete");
			} else {
				ExcelFiles.CurrentAction = "I"; // Display record
			}
			switch (ExcelFiles.CurrentAction) {
				case "D":
					ExcelFiles.SendEmail = true; // Send email on delete success
					// On success the message is stored and the user is sent to ReturnUrl. On
					// failure the message set by DeleteRows stays and the page renders again.
					if (DeleteRows()) { // Delete rows
						Message = Language.Phrase("DeleteSuccess"); // Set up success message
						Page_Terminate(ExcelFiles.ReturnUrl); // Return to caller
					}
					break;
			}
		}

		// Delete records based on current filter
		public bool DeleteRows()
		{
			// Local flag with the method's name. It turns false on a veto or a failed delete and
			// decides between commit and rollback.
			bool DeleteRows = true;
			string sKey = "";

			// Set up filter (SQL WHERE clause) and get return SQL
			string sOldFilter = ExcelFiles.CurrentFilter;
			ExcelFiles.CurrentFilter = sOldFilter;
			// The select SQL reads the same rows that Page_Main's filter selects.
			string sSql = ExcelFiles.SQL;
			// The transaction starts before the read so that every delete below commits or rolls
			// back together.
			Conn.BeginTrans();
			System.Data.Odbc.OdbcDataReader dr = null;
			try {
				dr = Conn.GetDataReader(sSql);
				// When no row matches the filter, the NoRecord message is set and nothing is
				// deleted.
				if (!dr.HasRows) {
					Message = Language.Phrase("NoRecord");
					dr.Close(); dr.Dispose();
					return false;
				}
			} catch (Exception e) {
				// A failed read reports the exception text as the message.
				Message = e.Message;
				return false;
			}
			// The rows are copied into dictionaries so the reader can be closed before the delete
			// statements run on the same connection.
			var rsold = Conn.GetRows(ref dr);
			dr.Close(); dr.Dispose();

			// Call row deleting event
			if (DeleteRows) {
				foreach (System.Collections.Specialized.OrderedDictionary row in rsold) {
					// Any handler returning false cancels the whole batch, not just that row.
					DeleteRows = ExcelFiles.Row_Deleting(row);
					if (!DeleteRows) break;
				}
			}
			if (DeleteRows) {
				string sKeyWrk = "";

				foreach (System.Collections.Specialized.OrderedDictionary row in rsold) {
					sKeyWrk = "";
					if (sKeyWrk != "") sKeyWrk += ",";
					// sKeyWrk holds one row's key. sKey collects the deleted keys, such as "3, 7".
					sKeyWrk += Convert.ToString(row["ExcelFilesID"]);
					try {
						// The first failed delete stops the loop. Its exception text becomes the
						// message, and the rollback below undoes the rows already deleted.
						ExcelFiles.Delete(row);
					} catch (Exception e) {
						Message = e.Message;
						DeleteRows = false;
						break;
					}
					if (sKey != "")
						sKey += ", ";
					sKey += sKeyWrk;
				}
			} else {
				// A cancel reason set by a Row_Deleting handler wins over the generic text. It is
				// cleared so it does not leak into a later message.
				if (ExcelFiles.CancelMessage != "") {
					Message = ExcelFiles.CancelMessage;
					ExcelFiles.CancelMessage = "";
				} else {
					Message = Language.Phrase("DeleteCancelled");
				}
			}
			if (DeleteRows) {
				// Files, audit entries and Row_Deleted run only after the commit, because a
				// rollback could not restore a removed file.
				Conn.CommitTrans();

				// Delete files and call Audit Trail event
				foreach (System.Collections.Specialized.OrderedDictionary row in rsold) {
					if (XTR7_CallcentermaskeCY.ew_NotEmpty(row["ExcelFilesName"])) {
						// The file path is the physical upload folder plus the stored name. Rows
						// with an empty name have no file to remove.
						XTR7_CallcentermaskeCY.ew_DeleteFile(XTR7_CallcentermaskeCY.ew_UploadPathEx(true, ExcelFiles.ExcelFilesName.UploadPath) + row["ExcelFilesName"]);
					}
					// One audit entry is written for each deleted row.
					WriteAuditTrailOnDelete(row);
				}

				// Call row deleted event
				foreach (System.Collections.Specialized.OrderedDictionary row in rsold) {
					ExcelFiles.Row_Deleted(row);
				}
			} else { // Delete failed
				// The rollback undoes every delete made in this transaction.
				Conn.RollbackTrans(); // Rollback delete
			}
			return DeleteRows;
		}

		public void LoadDefaultValues() {
		}
		/// <summary>
		/// Recordset_Selecting can rewrite CurrentFilter by reference before the list SQL is built.
		/// </summary>
		public System.Data.Odbc.OdbcDataReader LoadRecordset()
		{

			// Call Recordset Selecting event
			ExcelFiles.Recordset_Selecting(ref ExcelFiles.CurrentFilter);

			// Load list page SQL
			string sSql = ExcelFiles.ListSQL;

			// Load result set
			lTotalRecs = -1;
			// lTotalRecs is -1 until a count is known. A failing count query is ignored, and the
			// rows are then counted by hand below.
			try {
				string sCntSql = ExcelFiles.SelectCountSQL;
				lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sCntSql));
			}
			catch {}
			System.Data.Odbc.OdbcDataReader dr = Conn.GetDataReader(sSql);
			// A forward-only reader cannot rewind, so after counting it is closed and the query
			// runs again. With no rows and a failed count, lTotalRecs stays -1.
			if (lTotalRecs < 0 && dr != null && dr.HasRows) {
				lTotalRecs = 0;
				while (dr.Read()) {
					lTotalRecs++;
				}
				dr.Close();
				dr = Conn.GetDataReader(sSql);
			}

			// Call Recordset Selected event
			ExcelFiles.Recordset_Selected(dr);
			return dr;
		}
		public bool LoadRow() {
			System.Data.Odbc.OdbcDataReader RsRow = null;

			// Set up filter (SQL WHERE clause) and get Select SQL
			string sOldFilter = ExcelFiles.KeyFilter;
			// Row_Selecting may rewrite the key filter before it becomes CurrentFilter.
			ExcelFiles.Row_Selecting(ref sOldFilter);
			ExcelFiles.CurrentFilter = sOldFilter;
			string sSql = ExcelFiles.SQL;
			try {
				RsRow = Conn.GetTempDataReader(sSql);
				if (!RsRow.Read())
					return false;
				LoadRowValues(ref RsRow); // Load row values

				// Call Row Selected Event
				ExcelFiles.Row_Selected(RsRow);
				return true;
			}
			catch {
				return false;
			} finally {
				// The temporary reader is closed on every exit, including the false returns and
				// the caught exceptions.
				Conn.CloseTempDataReader();
			}
		}

		// Load row values from recordset
		public void LoadRowValues(ref System.Data.Odbc.OdbcDataReader RsRow) {
			// The stored file name goes into the upload helper's DbValue; the other columns go
			// straight to their fields.
			ExcelFiles.ExcelFilesID.DbValue = RsRow["ExcelFilesID"];
			ExcelFiles.ExcelFilesDescription.DbValue = RsRow["ExcelFilesDescription"];
			ExcelFiles.ExcelFilesName.Upload.DbValue = RsRow["ExcelFilesName"];
			ExcelFiles.ExcelFilesDate.DbValue = RsRow["ExcelFilesDate"];
			ExcelFiles.ExcelFilesAdmin.DbValue = RsRow["ExcelFilesAdmin"];
		}

		//
		// Render row values based on field settings
		//
		public void RenderRow()
		{

			// Call Row_Rendering event
			ExcelFiles.Row_Rendering();

			// Common render codes for all row types
			// ExcelFilesDescription

			ExcelFiles.ExcelFilesDescription.CellCssStyle = "width: 300px; white-space: nowrap;";
			// Styles and attribute collections are reset on each render so settings from an
			// earlier row do not carry over.
			ExcelFiles.ExcelFilesDescription.CellCssClass = "";
			ExcelFiles.ExcelFilesDescription.CellAttrs.Clear();
			ExcelFiles.ExcelFilesDescription.ViewAttrs.Clear();
			ExcelFiles.ExcelFilesDescription.EditAttrs.Clear();

			// ExcelFilesName
			ExcelFiles.ExcelFilesName.CellCssStyle = "width: 300px; white-space: nowrap;";
			ExcelFiles.ExcelFilesName.CellCssClass = "";
			ExcelFiles.ExcelFilesName.CellAttrs.Clear();
			ExcelFiles.ExcelFilesName.ViewAttrs.Clear();
			ExcelFiles.ExcelFilesName.EditAttrs.Clear();

			// ExcelFilesDate
			ExcelFiles.ExcelFilesDate.CellCssStyle = "width: 120px; white-space: nowrap;";
			ExcelFiles.ExcelFilesDate.CellCssClass = "";
			ExcelFiles.ExcelFilesDate.CellAttrs.Clear();
			ExcelFiles.ExcelFilesDate.ViewAttrs.Clear();
			ExcelFiles.ExcelFilesDate.EditAttrs.Clear();

			// ExcelFilesAdmin
			ExcelFiles.ExcelFilesAdmin.CellCssStyle = "width: 150px; white-space: nowrap;";
			ExcelFiles.ExcelFilesAdmin.CellCssClass = "";
			ExcelFiles.ExcelFilesAdmin.CellAttrs.Clear();
			ExcelFiles.ExcelFilesAdmin.ViewAttrs.Clear();
			ExcelFiles.ExcelFilesAdmin.EditAttrs.Clear();
			if (ExcelFiles.RowType == EW_ROWTYPE_VIEW) { // View row

				// ExcelFilesDescription
				ExcelFiles.ExcelFilesDescription.ViewValue = ExcelFiles.ExcelFilesDescription.CurrentValue;
				ExcelFiles.ExcelFilesDescription.ViewValue = Convert.ToString(ExcelFiles.ExcelFilesDescription.ViewValue).Trim();
				ExcelFiles.ExcelFilesDescription.CssStyle = "";
				ExcelFiles.ExcelFilesDescription.CssClass = "";
				ExcelFiles.ExcelFilesDescription.ViewCustomAttributes = "";

				// ExcelFilesName
				if (!Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.DbValue)) {
					// A NULL file name shows as an empty string; the value is then lower-cased for
					// display.
					ExcelFiles.ExcelFilesName.ViewValue = ExcelFiles.ExcelFilesName.Upload.DbValue;
				} else {
					ExcelFiles.ExcelFilesName.ViewValue = "";
				}
				ExcelFiles.ExcelFilesName.ViewValue = Convert.ToString(ExcelFiles.ExcelFilesName.ViewValue).ToLower();
				ExcelFiles.ExcelFilesName.CssStyle = "";
				ExcelFiles.ExcelFilesName.CssClass = "";
				ExcelFiles.ExcelFilesName.ViewCustomAttributes = "";

				// ExcelFilesDate
				ExcelFiles.ExcelFilesDate.ViewValue = ExcelFiles.ExcelFilesDate.CurrentValue;
				// The date is formatted with the helper's format code 7.
				ExcelFiles.ExcelFilesDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(ExcelFiles.ExcelFilesDate.ViewValue, 7);
				ExcelFiles.ExcelFilesDate.CssStyle = "";
				ExcelFiles.ExcelFilesDate.CssClass = "";
				ExcelFiles.ExcelFilesDate.ViewCustomAttributes = "";

				// ExcelFilesAdmin
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(ExcelFiles.ExcelFilesAdmin.CurrentValue)) {
					// The admin ID is shown as the admin's name. If no Admins row matches, the raw
					// ID is shown; an empty ID becomes DBNull, which the ToUpper line turns into
					// "".
					sFilterWrk = "[AdminsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(ExcelFiles.ExcelFilesAdmin.CurrentValue);
				sSqlWrk = "SELECT [AdminsName] FROM [dbo].[Admins]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
					sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
				}
				// With a single filter the query reads "SELECT [AdminsName] FROM [dbo].[Admins]
				// WHERE ([AdminsID] = n) ORDER BY [AdminsName] Asc".
				if (sWhereWrk != "") sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						ExcelFiles.ExcelFilesAdmin.ViewValue = drWrk["AdminsName"];
					} else {
						ExcelFiles.ExcelFilesAdmin.ViewValue = ExcelFiles.ExcelFilesAdmin.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					ExcelFiles.ExcelFilesAdmin.ViewValue = System.DBNull.Value;
				}
				// The admin name is upper-cased for display.
				ExcelFiles.ExcelFilesAdmin.ViewValue = Convert.ToString(ExcelFiles.ExcelFilesAdmin.ViewValue).ToUpper();
				ExcelFiles.ExcelFilesAdmin.CssStyle = "";
				ExcelFiles.ExcelFilesAdmin.CssClass = "";
				ExcelFiles.ExcelFilesAdmin.ViewCustomAttributes = "";

				// ExcelFilesDescription
				ExcelFiles.ExcelFilesDescription.HrefValue = "";
				ExcelFiles.ExcelFilesDescription.TooltipValue = "";

				// ExcelFilesName
				if (!Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.DbValue)) {
					// The link is the web upload path plus the display name, or the current value
					// when the display name is empty. During an export it is made a full URL so it
					// still works outside the site.
					ExcelFiles.ExcelFilesName.HrefValue = XTR7_CallcentermaskeCY.ew_UploadPathEx(false, ExcelFiles.ExcelFilesName.UploadPath) + (XTR7_CallcentermaskeCY.ew_NotEmpty(ExcelFiles.ExcelFilesName.ViewValue) ? Convert.ToString(ExcelFiles.ExcelFilesName.ViewValue) : Convert.ToString(ExcelFiles.ExcelFilesName.CurrentValue)); // Add prefix/suffix
					if (ExcelFiles.Export != "") ExcelFiles.ExcelFilesName.HrefValue = XTR7_CallcentermaskeCY.ew_ConvertFullUrl(Convert.ToString(ExcelFiles.ExcelFilesName.HrefValue));
				} else {
					ExcelFiles.ExcelFilesName.HrefValue = "";
				}
				ExcelFiles.ExcelFilesName.TooltipValue = "";

				// ExcelFilesDate
				ExcelFiles.ExcelFilesDate.HrefValue = "";
				ExcelFiles.ExcelFilesDate.TooltipValue = "";

				// ExcelFilesAdmin
				ExcelFiles.ExcelFilesAdmin.HrefValue = "";
				ExcelFiles.ExcelFilesAdmin.TooltipValue = "";
			}

			// Call Row Rendered event
			if (ExcelFiles.RowType != XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT)
				ExcelFiles.Row_Rendered();
		}

		public void WriteAuditTrailDummy(string typ) {
			string table = "ExcelFiles";
			string usr;
			DateTime dt = DateTime.Now;
			// The timestamp serves as the entry's ID. This entry records only the action type and
			// no field values.
			string id = dt.ToString("yyyyMMddHHmmss");
			string scrpt = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			usr = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
			string action = typ;
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, scrpt, usr, action, table, XTR7_CallcentermaskeCY.ew_CurrentUserIP(), "", "", "");
		}

		// Audit Trail delete
		public void WriteAuditTrailOnDelete(System.Collections.Specialized.OrderedDictionary RsSrc)
		{
			string table = "ExcelFiles";

			// Get key value
			string sKey = "";
			// sKey holds a single row's ID.
			if (sKey != "") sKey += ",";
			sKey += Convert.ToString(RsSrc["ExcelFilesID"]);

			// Write Audit Trail
			string id = "log";
			string usr;
			DateTime dt = DateTime.Now;
			string curDateTime = dt.ToString("yyyyMMddHHmmss");
			usr = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
			string action = "D";
			string scrpt = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			object key = sKey;
			// One entry is written per column, all sharing the same timestamp and key. The old
			// value comes from the deleted row and the new value is empty.
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(id, curDateTime, scrpt, usr, action, table, "ExcelFilesID", key, RsSrc["ExcelFilesID"], "");
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(id, curDateTime, scrpt, usr, action, table, "ExcelFilesDescription", key, RsSrc["ExcelFilesDescription"], "");
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(id, curDateTime, scrpt, usr, action, table, "ExcelFilesName", key, RsSrc["ExcelFilesName"], "");
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(id, curDateTime, scrpt, usr, action, table, "ExcelFilesDate", key, RsSrc["ExcelFilesDate"], "");
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(id, curDateTime, scrpt, usr, action, table, "ExcelFilesAdmin", key, RsSrc["ExcelFilesAdmin"], "");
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
