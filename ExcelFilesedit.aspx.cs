/*
 * Edits one ExcelFiles record. The ASP.NET page's Page_Load creates a cExcelFiles_edit object,
 * runs Page_Init for the profile, login and permission checks, which redirect away on failure,
 * turns off caching and then runs Page_Main. Page_Main takes the ExcelFilesID key from the query
 * string. On a post back with a_edit set, it loads the uploaded file and the posted fields,
 * validates them and, for action "U", calls EditRow, which saves or deletes upload files, updates
 * the row and writes audit entries. If nothing is posted or a step fails, the row is reloaded, the
 * posted values are laid back over it and RenderRow prepares the edit values. Page_Terminate
 * disposes the connection and table objects and redirects, and Page_Unload runs it again through
 * Dispose; status messages carry across redirects in a session entry.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Sql;
using System.Data.Odbc;

/// <summary>
/// Page class for Excel Files edit
/// </summary>
/// <remarks>
/// This class represents the page class for the Excel Files edit page.
/// </remarks>
public partial class ExcelFilesedit : XTR7_CallcentermaskeCY {

	// Page object
	public cExcelFiles_edit ExcelFiles_edit;

	//
	// Page main
	//
	protected void Page_Load(object sender, System.EventArgs e)
	{
		// Created for each request before Page_Init, because Page_Init and Page_Main read the
		// security, table and form state this object holds.
		ExcelFiles_edit = new cExcelFiles_edit(this);
		ExcelFiles_edit.Page_Init();
		// Buffering lets Page_Terminate clear any written output before it redirects.
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		ExcelFiles_edit.Page_Main();
	}

	//
	// Page unload
	//
	protected void Page_Unload(object sender, System.EventArgs e)
	{
		// Dispose calls Page_Terminate with an empty URL, so it fires the unload events and
		// disposes the connection and table objects without redirecting; the null check covers
		// requests where the object was never assigned.
		if ((object) ExcelFiles_edit != null)
			ExcelFiles_edit.Dispose();
	}

	//
	// Page class
	//
	public class cExcelFiles_edit : XTR7Page, IDisposable {

		// Work variables
		private ArrayList RsWrk;
		/// <summary>
		/// drWrk reads the admin-name lookup in RenderRow; sSqlWrk, sWhereWrk and sFilterWrk hold
		/// the pieces of that query and of the admin option-list query.
		/// </summary>
		private DbDataReader drWrk;
		private string sSqlWrk;
		private string sWhereWrk;
		private string sFilterWrk;
		private string[] arwrk;
		/// <summary>
		/// Holds the admin option rows for the edit form, with an inserted placeholder row first.
		/// </summary>
		private ArrayList alwrk;
		private OrderedDictionary odwrk;
		private string[] armultiwrk;

		// Debug message
		public string DebugMsg {
			get {
				// An empty message stays empty so nothing is emitted; otherwise the accumulated
				// text is wrapped in one paragraph.
				if (m_DebugMsg != "")
					return "<p>" + m_DebugMsg + "</p>";
				return m_DebugMsg;
			}
			set {
				// Assignment appends rather than replaces, e.g. setting "a" and then "b" yields
				// "a<br />b".
				if (m_DebugMsg != "")
					m_DebugMsg = m_DebugMsg + "<br />" + value;
				else
					m_DebugMsg = value;
			}
		}

		// Message
		public string Message {
			// Kept in session so that a message set just before a Page_Terminate redirect is still
			// there on the next page.
			get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
			set {
				// A value equal to the whole stored text is not added again, so setting "Saved"
				// twice keeps one copy, while "A" then "B" gives "A<br>B"; the comparison is
				// against the whole string, so "A" after "A<br>B" is appended.
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
						ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show message
		public void ShowMessage()
		{
			// Message_Showing may rewrite or blank the text before it is written.
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "")
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			// Clearing the session entry makes each message show once.
			ew_Session["CallcentermaskeCY_Message"] = "";
		}

		// Page URL
		public string PageUrl {
			get {
				// The URL always ends in "?" or "&", so callers can append parameters directly.
				string sUrl = ew_CurrentPage() + "?";
				if (ExcelFiles.UseTokenInUrl)
					sUrl = sUrl + "t=" + ExcelFiles.TableVar + "&";
				return sUrl;
			}
		}

		// Validate page request
		public bool IsPageRequest()
		{
			// With tokens in URLs, the request belongs to this table only if "t" equals TableVar;
			// a non-empty query-string "t" overrides the form value, and if neither is present the
			// result is false.
			if (ExcelFiles.UseTokenInUrl) {
				bool bResult = false;
				if (ObjForm != null)
					bResult = (ExcelFiles.TableVar == ObjForm.GetValue("t"));
				if (ew_Get("t") != "")
					bResult = (ExcelFiles.TableVar == ew_Get("t"));
				return bResult;
			}
			return true;
		}

		// ASP.NET page
		public ExcelFilesedit AspNetPage {
			// The cast expects the page passed to the constructor to be an ExcelFilesedit.
			get { return (ExcelFilesedit)m_ParentPage; }
		}

		// ExcelFiles
		public cExcelFiles ExcelFiles {
			// The table objects are stored on the parent page, so the page markup and this class
			// share the same instances.
			get { return ParentPage.ExcelFiles; }
			set { ParentPage.ExcelFiles = value; }
		}

		// Admins
		public cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}

		// Common URLs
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

		public string sDbMasterFilter = "";
		public string sDbDetailFilter = "";

		//
		// Page class constructor
		//
		public cExcelFiles_edit(XTR7_CallcentermaskeCY APage)
		{
			// Everything created here (language, both table objects, connection) is disposed or
			// cleared in Page_Terminate.
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "edit";
			m_PageObjName = "ExcelFiles_edit";
			m_PageObjTypeName = "cExcelFiles_edit";

			// Language object
			Language = new cLanguage(this);

			// Table name
			m_TableName = "ExcelFiles";

			// Table objects
			ExcelFiles = new cExcelFiles(this);
			Admins = new cAdmins(this);

			// Open connection
			Conn = new cConnection();
		}

		//
		// Page init
		//
		public void Page_Init()
		{
			// User profile
			UserProfile = new cUserProfile(this);
			// The profile is restored from its session string before the security checks so that
			// it can be validated and saved below.
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			// Page_Terminate with a URL calls Response.Redirect, which by default ends the
			// request, so the checks after a failed one do not run.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// Auto-login is tried only for a user who is not yet logged in; if that also fails,
			// the current URL is saved before sending the user to the login page.
			if (!Security.IsLoggedIn())
				Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			// Table permissions for this table name are loaded between the two events, and CanEdit
			// below depends on them.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			if (!Security.CanEdit) {
				Security.SaveLastUrl();
				Page_Terminate("ExcelFileslist.aspx");
			}
			// A logged-in user whose user ID is still empty after loading gets a NoPermission
			// message and is sent to the list page.
			Security.UserID_Loading();
			if (Security.IsLoggedIn())
				Security.LoadUserID();
			Security.UserID_Loaded();
			if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission");
				Page_Terminate("ExcelFileslist.aspx");
			}

			// Update last accessed time
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				if (!Security.IsSysAdmin())
					UserProfile.SaveProfileToDatabase(CurrentUserName());
			} else {
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Create form object
			ObjForm = new cFormObj();

			// Global page loading event
			ParentPage.Page_Loading();

			// Page load event
			Page_Load();
		}

		//
		// Class terminate
		//
		public void Dispose()
		{
			Page_Terminate("");
		}

		//
		// Page terminate
		//
		public void Page_Terminate(string url)
		{
			// Page unload event
			Page_Unload();

			// Global page unloaded event
			ParentPage.Page_Unloaded();

			// Close connection
			Conn.Dispose();
			Security = null;
			ExcelFiles.Dispose();
			Admins.Dispose();
			ObjForm = null;

			// Go to URL if specified
			string sRedirectUrl = url;
			// Page_Redirecting may change or blank the target; an empty URL means no redirect.
			Page_Redirecting(ref sRedirectUrl);
			if (sRedirectUrl != "") {
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

		//
		// Page main
		//
		public void Page_Main()
		{
			// Load key from query string
			if (ew_Get("ExcelFilesID") != "")
				ExcelFiles.ExcelFilesID.QueryStringValue = ew_Get("ExcelFilesID");

			// Process form if post back
			if (ObjForm.GetValue("a_edit") != "") {
				// Only "U" triggers an update; any other non-empty value matches neither case and
				// just renders.
				ExcelFiles.CurrentAction = ObjForm.GetValue("a_edit");
				// The upload must be read before the form values, and a failed upload ends the
				// request here.
				GetUploadFiles();
				LoadFormValues();

				// Validate form
				if (!ValidateForm()) {
					// Clearing the action makes the switch skip the update; LoadRow then reloads
					// the stored values and RestoreFormValues lays the posted ones over them, so
					// the user sees their own input together with the error message.
					ExcelFiles.CurrentAction = "";
					Message = ParentPage.gsFormError;
					ExcelFiles.EventCancelled = true;
					LoadRow();
					RestoreFormValues();
				}
			} else {
				// With no post back, the record is only loaded for display.
				ExcelFiles.CurrentAction = "I";
			}

			// Check if valid key
			if (ew_Empty(ExcelFiles.ExcelFilesID.CurrentValue))
				Page_Terminate("ExcelFileslist.aspx");

			switch (ExcelFiles.CurrentAction) {
				case "I": // Get a record to display
					if (!LoadRow()) {
						Message = Language.Phrase("NoRecord");
						Page_Terminate("ExcelFileslist.aspx");
					}
					break;
				case "U": // Update
					// Set before EditRow so the table object's update can act on it.
					ExcelFiles.SendEmail = true;
					if (EditRow()) {
						Message = Language.Phrase("UpdateSuccess");
						string sReturnUrl = ExcelFiles.ReturnUrl;
						// A return to the view page is replaced by the table's ViewUrl.
						if (ew_GetPageName(sReturnUrl) == "ExcelFilesview.aspx")
							sReturnUrl = ExcelFiles.ViewUrl;
						Page_Terminate(sReturnUrl);
					} else {
						// Same restore order as a failed validation: stored row first, then the
						// posted values on top.
						ExcelFiles.EventCancelled = true;
						LoadRow();
						RestoreFormValues();
					}
					break;
			}

			// Render the record
			ExcelFiles.RowType = EW_ROWTYPE_EDIT;
			RenderRow();
		}

		//
		// Get upload files
		//
		public void GetUploadFiles()
		{
			ExcelFiles.ExcelFilesName.Upload.SetForm(ObjForm);
			// On failure the upload's message is written, the page is cleaned up without a
			// redirect, and the response is ended.
			if (!ExcelFiles.ExcelFilesName.Upload.UploadFile()) {
				ew_Write(ExcelFiles.ExcelFilesName.Upload.Message);
				Page_Terminate("");
				ew_End();
			}
		}

		//
		// Load default values
		//
		public void LoadDefaultValues()
		{
		}

		//
		// Load form values
		//
		public void LoadFormValues()
		{
			// x_ fields carry the edited values and o_ fields the values the form was first shown
			// with; ExcelFilesName is absent because the upload object handles it, and the key has
			// no old value.
			ExcelFiles.ExcelFilesDescription.FormValue = ObjForm.GetValue("x_ExcelFilesDescription");
			ExcelFiles.ExcelFilesDescription.OldValue = ObjForm.GetValue("o_ExcelFilesDescription");
			ExcelFiles.ExcelFilesDate.FormValue = ObjForm.GetValue("x_ExcelFilesDate");
			ExcelFiles.ExcelFilesDate.OldValue = ObjForm.GetValue("o_ExcelFilesDate");
			ExcelFiles.ExcelFilesAdmin.FormValue = ObjForm.GetValue("x_ExcelFilesAdmin");
			ExcelFiles.ExcelFilesAdmin.OldValue = ObjForm.GetValue("o_ExcelFilesAdmin");
			ExcelFiles.ExcelFilesID.FormValue = ObjForm.GetValue("x_ExcelFilesID");
		}

		//
		// Restore form values
		//
		public void RestoreFormValues()
		{
			// RenderRow and EditRow read CurrentValue, so posted values take effect only once they
			// are copied here.
			ExcelFiles.ExcelFilesDescription.CurrentValue = ExcelFiles.ExcelFilesDescription.FormValue;
			ExcelFiles.ExcelFilesDate.CurrentValue = ExcelFiles.ExcelFilesDate.FormValue;
			ExcelFiles.ExcelFilesAdmin.CurrentValue = ExcelFiles.ExcelFilesAdmin.FormValue;
			ExcelFiles.ExcelFilesID.CurrentValue = ExcelFiles.ExcelFilesID.FormValue;
		}

		//
		// Load row based on key values
		//
		public bool LoadRow()
		{
			OdbcDataReader RsRow = null;
			// KeyFilter is built from the ExcelFilesID value, and Row_Selecting may rewrite it
			// before it becomes the table's current filter.
			string sFilter = ExcelFiles.KeyFilter;

			// Row Selecting event
			ExcelFiles.Row_Selecting(ref sFilter);

			// Load SQL based on filter
			ExcelFiles.CurrentFilter = sFilter;
			string sSql = ExcelFiles.SQL;
			// Returns false both when no row matches and when any exception is raised, and the
			// temporary reader is closed in every case.
			try {
				RsRow = Conn.GetTempDataReader(sSql);
				if (!RsRow.Read())
					return false;
				LoadRowValues(ref RsRow);

				// Row Selected event
				ExcelFiles.Row_Selected(RsRow);
				return true;
			} catch {
				return false;
			} finally {
				Conn.CloseTempDataReader();
			}
		}

		//
		// Load row values from data reader
		//
		public void LoadRowValues(ref OdbcDataReader RsRow)
		{
			// The column names must match the columns selected by ExcelFiles.SQL; the file name
			// goes to the upload object, not to the field value.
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
			// Row Rendering event
			ExcelFiles.Row_Rendering();

			// Common render codes for all row types
			ExcelFiles.ExcelFilesDescription.CellCssStyle = "";
			// Styles and attribute collections are reset on every render so that nothing from an
			// earlier render carries over.
			ExcelFiles.ExcelFilesDescription.CellCssClass = "";
			ExcelFiles.ExcelFilesDescription.CellAttrs.Clear();
			ExcelFiles.ExcelFilesDescription.ViewAttrs.Clear();
			ExcelFiles.ExcelFilesDescription.EditAttrs.Clear();
			ExcelFiles.ExcelFilesName.CellCssStyle = "";
			ExcelFiles.ExcelFilesName.CellCssClass = "";
			ExcelFiles.ExcelFilesName.CellAttrs.Clear();
			ExcelFiles.ExcelFilesName.ViewAttrs.Clear();
			ExcelFiles.ExcelFilesName.EditAttrs.Clear();
			ExcelFiles.ExcelFilesDate.CellCssStyle = "";
			ExcelFiles.ExcelFilesDate.CellCssClass = "";
			ExcelFiles.ExcelFilesDate.CellAttrs.Clear();
			ExcelFiles.ExcelFilesDate.ViewAttrs.Clear();
			ExcelFiles.ExcelFilesDate.EditAttrs.Clear();
			ExcelFiles.ExcelFilesAdmin.CellCssStyle = "";
			ExcelFiles.ExcelFilesAdmin.CellCssClass = "";
			ExcelFiles.ExcelFilesAdmin.CellAttrs.Clear();
			ExcelFiles.ExcelFilesAdmin.ViewAttrs.Clear();
			ExcelFiles.ExcelFilesAdmin.EditAttrs.Clear();

			if (ExcelFiles.RowType == EW_ROWTYPE_VIEW) { // View row

				// ExcelFilesDescription
				ExcelFiles.ExcelFilesDescription.ViewValue = ExcelFiles.ExcelFilesDescription.CurrentValue;
				// In view mode the description is trimmed, the file name is lower-cased and the
				// admin name is upper-cased for display.
				ExcelFiles.ExcelFilesDescription.ViewValue = Convert.ToString(ExcelFiles.ExcelFilesDescription.ViewValue).Trim();
				ExcelFiles.ExcelFilesDescription.CssStyle = "";
				ExcelFiles.ExcelFilesDescription.CssClass = "";
				ExcelFiles.ExcelFilesDescription.ViewCustomAttributes = "";

				// ExcelFilesName
				if (!Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.DbValue))
					ExcelFiles.ExcelFilesName.ViewValue = ExcelFiles.ExcelFilesName.Upload.DbValue;
				else
					ExcelFiles.ExcelFilesName.ViewValue = "";
				ExcelFiles.ExcelFilesName.ViewValue = Convert.ToString(ExcelFiles.ExcelFilesName.ViewValue).ToLower();
				ExcelFiles.ExcelFilesName.CssStyle = "";
				ExcelFiles.ExcelFilesName.CssClass = "";
				ExcelFiles.ExcelFilesName.ViewCustomAttributes = "";

				// ExcelFilesDate
				ExcelFiles.ExcelFilesDate.ViewValue = ExcelFiles.ExcelFilesDate.CurrentValue;
				ExcelFiles.ExcelFilesDate.ViewValue = ew_FormatDateTime(ExcelFiles.ExcelFilesDate.ViewValue, 7);
				ExcelFiles.ExcelFilesDate.CssStyle = "";
				ExcelFiles.ExcelFilesDate.CssClass = "";
				ExcelFiles.ExcelFilesDate.ViewCustomAttributes = "";

				// ExcelFilesAdmin
				if (ew_NotEmpty(ExcelFiles.ExcelFilesAdmin.CurrentValue)) {
					// Looks up the admin's name by ID inside a user-level scope. For example, with
					// a level other than "-1", user ID 5 and admin 3, the WHERE clause is
					// "([AdminsLevel] = 1 AND [AdminsID] = 5) AND ([AdminsID] = 3)"; no row is
					// found, so the raw value 3 is shown.
					sFilterWrk = "[AdminsID] = " + ew_AdjustSql(ExcelFiles.ExcelFilesAdmin.CurrentValue);
					sSqlWrk = "SELECT [AdminsName] FROM [dbo].[Admins]";
					if (ew_SameStr(CurrentUserLevel(), "-1"))
						sWhereWrk = "([AdminsLevel] < 2 AND [AdminsID] <> 0)";
					else
						sWhereWrk = "([AdminsLevel] = 1 AND [AdminsID] = " + CurrentUserID() + ")";
					if (sFilterWrk != "")
						sWhereWrk = sWhereWrk + " AND (" + sFilterWrk + ")";
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read())
						ExcelFiles.ExcelFilesAdmin.ViewValue = drWrk["AdminsName"];
					else
						ExcelFiles.ExcelFilesAdmin.ViewValue = ExcelFiles.ExcelFilesAdmin.CurrentValue;
					Conn.CloseTempDataReader();
				} else {
					// DBNull converts to an empty string in the ToUpper step below.
					ExcelFiles.ExcelFilesAdmin.ViewValue = DBNull.Value;
				}
				ExcelFiles.ExcelFilesAdmin.ViewValue = Convert.ToString(ExcelFiles.ExcelFilesAdmin.ViewValue).ToUpper();
				ExcelFiles.ExcelFilesAdmin.CssStyle = "";
				ExcelFiles.ExcelFilesAdmin.CssClass = "";
				ExcelFiles.ExcelFilesAdmin.ViewCustomAttributes = "";

				// ExcelFilesDescription
				ExcelFiles.ExcelFilesDescription.HrefValue = "";
				ExcelFiles.ExcelFilesDescription.TooltipValue = "";

				// ExcelFilesName
				ExcelFiles.ExcelFilesName.Upload.RestoreFromSession();
				// The session-restored upload value decides HrefValue2, while the stored file name
				// decides HrefValue: the upload path plus that name, or a full URL when exporting.
				if (!Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.Value))
					ExcelFiles.ExcelFilesName.HrefValue2 = "ewbv8.aspx?tbl=" + ExcelFiles.TableVar + "&fld=x_ExcelFilesName&rnd=" + ew_Random();
				else
					ExcelFiles.ExcelFilesName.HrefValue2 = "";
				if (!Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.DbValue)) {
					ExcelFiles.ExcelFilesName.HrefValue = ew_UploadPathEx(false, ExcelFiles.ExcelFilesName.UploadPath) + (ew_NotEmpty(ExcelFiles.ExcelFilesName.ViewValue) ? Convert.ToString(ExcelFiles.ExcelFilesName.ViewValue) : Convert.ToString(ExcelFiles.ExcelFilesName.CurrentValue));
					if (ExcelFiles.Export != "")
						ExcelFiles.ExcelFilesName.HrefValue = ew_ConvertFullUrl(Convert.ToString(ExcelFiles.ExcelFilesName.HrefValue));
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

			} else if (ExcelFiles.RowType == EW_ROWTYPE_EDIT) { // Edit row

				// ExcelFilesDescription
				ExcelFiles.ExcelFilesDescription.EditCustomAttributes = "";
				// HTML-encoded because it is written into an input value.
				ExcelFiles.ExcelFilesDescription.EditValue = ew_HtmlEncode(ExcelFiles.ExcelFilesDescription.CurrentValue);

				// ExcelFilesName
				ExcelFiles.ExcelFilesName.EditCustomAttributes = "";
				if (!Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.DbValue))
					ExcelFiles.ExcelFilesName.EditValue = ExcelFiles.ExcelFilesName.Upload.DbValue;
				else
					ExcelFiles.ExcelFilesName.EditValue = "";

				// ExcelFilesDate
				ExcelFiles.ExcelFilesDate.EditCustomAttributes = "";
				// Whatever the row holds, the date is replaced by today's date, formatted with the
				// same code 7 that EditRow passes to ew_UnFormatDateTime.
				ExcelFiles.ExcelFilesDate.CurrentValue = ew_FormatDateTime(ew_CurrentDate(), 7);

				// ExcelFilesAdmin
				ExcelFiles.ExcelFilesAdmin.EditCustomAttributes = "";
				// A logged-in user who is not an admin gets the scoped admin list without a
				// placeholder; other users get the list filtered again by AddUserIDFilter, with a
				// placeholder first.
				if (!Security.IsAdmin() && Security.IsLoggedIn()) { // Non system admin
					sFilterWrk = "";
					sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [dbo].[Admins]";
					if (ew_SameStr(CurrentUserLevel(), "-1"))
						sWhereWrk = "([AdminsLevel] < 2 AND [AdminsID] <> 0)";
					else
						sWhereWrk = "([AdminsLevel] = 1 AND [AdminsID] = " + CurrentUserID() + ")";
					sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					ExcelFiles.ExcelFilesAdmin.EditValue = Conn.GetRows(sSqlWrk);
				} else {
					sFilterWrk = "";
					sSqlWrk = "SELECT [AdminsID], [AdminsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [dbo].[Admins]";
					if (ew_SameStr(CurrentUserLevel(), "-1"))
						sWhereWrk = "([AdminsLevel] < 2 AND [AdminsID] <> 0)";
					else
						sWhereWrk = "([AdminsLevel] = 1 AND [AdminsID] = " + CurrentUserID() + ")";
					sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
					if (sWhereWrk != "")
						sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					alwrk = Conn.GetRows(sSqlWrk);
					// The placeholder uses keys "0" and "1" in the same shape as the query rows,
					// giving an empty value with the PleaseSelect caption.
					alwrk.Insert(0, new OrderedDictionary());
					((OrderedDictionary)alwrk[0]).Add("0", "");
					((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
					ExcelFiles.ExcelFilesAdmin.EditValue = alwrk;
				}

				// ExcelFilesDescription
				ExcelFiles.ExcelFilesDescription.HrefValue = "";

				// ExcelFilesName
				ExcelFiles.ExcelFilesName.Upload.RestoreFromSession();
				if (!Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.Value))
					ExcelFiles.ExcelFilesName.HrefValue2 = "ewbv8.aspx?tbl=" + ExcelFiles.TableVar + "&fld=x_ExcelFilesName&rnd=" + ew_Random();
				else
					ExcelFiles.ExcelFilesName.HrefValue2 = "";
				if (!Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.DbValue)) {
					// Same as the view branch, except that the link name comes from EditValue.
					ExcelFiles.ExcelFilesName.HrefValue = ew_UploadPathEx(false, ExcelFiles.ExcelFilesName.UploadPath) + (ew_NotEmpty(ExcelFiles.ExcelFilesName.EditValue) ? Convert.ToString(ExcelFiles.ExcelFilesName.EditValue) : Convert.ToString(ExcelFiles.ExcelFilesName.CurrentValue));
					if (ExcelFiles.Export != "")
						ExcelFiles.ExcelFilesName.HrefValue = ew_ConvertFullUrl(Convert.ToString(ExcelFiles.ExcelFilesName.HrefValue));
				} else {
					ExcelFiles.ExcelFilesName.HrefValue = "";
				}

				// ExcelFilesDate
				ExcelFiles.ExcelFilesDate.HrefValue = "";

				// ExcelFilesAdmin
				ExcelFiles.ExcelFilesAdmin.HrefValue = "";
			}

			// Row Rendered event
			if (ExcelFiles.RowType != EW_ROWTYPE_AGGREGATEINIT)
				ExcelFiles.Row_Rendered();
		}

		//
		// Validate form
		//
		public bool ValidateForm()
		{
			// Initialize
			ParentPage.gsFormError = "";
			// Errors are collected in ParentPage.gsFormError, and an empty result means the form
			// is valid; Page_Main copies this text to Message on failure.
			if (!ew_CheckFileType(ExcelFiles.ExcelFilesName.Upload.FileName)) {
				if (ParentPage.gsFormError != "")
					ParentPage.gsFormError += "<br />";
				ParentPage.gsFormError += Language.Phrase("WrongFileType");
			}
			// The limit 40000000 is compared with FileSize, and the "%s" placeholder in the phrase
			// is filled with that limit.
			if (ExcelFiles.ExcelFilesName.Upload.FileSize > 0 && ExcelFiles.ExcelFilesName.Upload.FileSize > 40000000)
				ParentPage.gsFormError += Language.Phrase("MaxFileSize").Replace("%s", Convert.ToString(40000000));

			// Return validate result
			return ParentPage.gsFormError == "";
		}

		//
		// Update record based on key values
		//
		public bool EditRow()
		{
			// Reads the current row as RsOld, builds Rs with only the fields to write, lets
			// Row_Updating veto, writes the upload file, updates the table, and then fires
			// Row_Updated and the audit trail on success.
			bool result = false;
			OdbcDataReader RsEdit = null;
			string sSql;
			bool bUpdateRow;
			OrderedDictionary RsOld = null;
			OrderedDictionary Rs = new OrderedDictionary();
			string sFilter = ExcelFiles.KeyFilter;
			ExcelFiles.CurrentFilter = sFilter;
			sSql = ExcelFiles.SQL;
			try {
				// A failure to open the reader becomes the message and the method returns false.
				RsEdit = Conn.GetDataReader(sSql);
			} catch (Exception e) {
				Message = e.Message;
				if (RsEdit != null)
					RsEdit.Close();
				result = false;
				return result;
			}
			// If GetDataReader threw above, the method has already returned false, so RsEdit is
			// set here.
			if (!RsEdit.Read()) {
				// A missing row still reaches the session cleanup at the end.
				RsEdit.Close();
				result = false; // Update Failed
			} else {
				try {
					// RsOld supplies the original file name, the event arguments and the audit
					// comparison.
					RsOld = Conn.GetRow(ref RsEdit);

					// ExcelFilesDescription
					ExcelFiles.ExcelFilesDescription.SetDbValue(ref Rs, ExcelFiles.ExcelFilesDescription.CurrentValue, "", false);

					// ExcelFilesName
					ExcelFiles.ExcelFilesName.Upload.SaveToSession();
					// The file column is written only for actions "2" and "3": DBNull when there
					// is no upload value, the same name when it matches the stored name, and
					// otherwise a name that ew_UploadFileNameEx derives from the physical upload
					// path and the uploaded name.
					if (ExcelFiles.ExcelFilesName.Upload.Action == "2" || ExcelFiles.ExcelFilesName.Upload.Action == "3") { // Update/Remove
						// DbValue now holds the stored name, which the file steps after
						// Row_Updating use to overwrite or delete.
						ExcelFiles.ExcelFilesName.Upload.DbValue = RsOld["ExcelFilesName"]; // Get original value
						if (Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.Value))
							Rs["ExcelFilesName"] = DBNull.Value;
						else if (ew_SameText(ExcelFiles.ExcelFilesName.Upload.FileName, ExcelFiles.ExcelFilesName.Upload.DbValue))
							Rs["ExcelFilesName"] = ExcelFiles.ExcelFilesName.Upload.FileName;
						else
							Rs["ExcelFilesName"] = ew_UploadFileNameEx(ew_UploadPathEx(true, ExcelFiles.ExcelFilesName.UploadPath), ExcelFiles.ExcelFilesName.Upload.FileName);
					}

					// ExcelFilesDate
					ExcelFiles.ExcelFilesDate.SetDbValue(ref Rs, ew_UnFormatDateTime(ExcelFiles.ExcelFilesDate.CurrentValue, 7), 0, false);

					// ExcelFilesAdmin
					ExcelFiles.ExcelFilesAdmin.SetDbValue(ref Rs, ExcelFiles.ExcelFilesAdmin.CurrentValue, 0, false);
				} catch (Exception e) {
					// Any error while building Rs closes the reader, drops the session upload and
					// returns false.
					Message = e.Message;
					result = false;
					RsEdit.Close();
					ExcelFiles.ExcelFilesName.Upload.RemoveFromSession(); // Remove file value from Session
					return result;
				}
				// Closed before the update so that the table write does not run while this reader
				// is still open.
				RsEdit.Close();

				// Row Updating event
				bUpdateRow = ExcelFiles.Row_Updating(RsOld, ref Rs);
				// When Row_Updating vetoes, its CancelMessage is used once and cleared, or the
				// generic UpdateCancelled phrase is used instead.
				if (bUpdateRow) {
					// Example: stored "a.xlsx" and uploaded "a.xlsx" are saved over the same file
					// and DbValue is cleared, so nothing is deleted; an upload of "b.xlsx" is
					// saved under the name in Rs and "a.xlsx" is deleted below.
					if (!Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.Value)) {
						if (ew_SameText(ExcelFiles.ExcelFilesName.Upload.FileName, ExcelFiles.ExcelFilesName.Upload.DbValue)) { // Overwrite if same file name
							ExcelFiles.ExcelFilesName.Upload.SaveToFile(ExcelFiles.ExcelFilesName.UploadPath, Convert.ToString(Rs["ExcelFilesName"]), true);
							ExcelFiles.ExcelFilesName.Upload.DbValue = ""; // No need to delete any more
						} else {
							ExcelFiles.ExcelFilesName.Upload.SaveToFile(ExcelFiles.ExcelFilesName.UploadPath, Convert.ToString(Rs["ExcelFilesName"]), false);
						}
					}
					if (ExcelFiles.ExcelFilesName.Upload.Action == "2" || ExcelFiles.ExcelFilesName.Upload.Action == "3") { // Update/Remove
						if (ew_NotEmpty(ExcelFiles.ExcelFilesName.Upload.DbValue))
							ew_DeleteFile(ew_UploadPathEx(true, ExcelFiles.ExcelFilesName.UploadPath) + ExcelFiles.ExcelFilesName.Upload.DbValue);
					}
					try {
						// The file is already on disk before this update; an update error only
						// sets the message and returns false.
						ExcelFiles.Update(ref Rs);
						result = true;
					} catch (Exception e) {
						Message = e.Message;
						result = false;
					}
				} else {
					if (ExcelFiles.CancelMessage != "") {
						Message = ExcelFiles.CancelMessage;
						ExcelFiles.CancelMessage = "";
					} else {
						Message = Language.Phrase("UpdateCancelled");
					}
					result = false;
				}
			}

			// Row Updated event
			if (result)
				ExcelFiles.Row_Updated(RsOld, Rs);
			// Audit entries are written only after a successful update, using the same RsOld and
			// Rs that Row_Updated saw.
			if (result)
				WriteAuditTrailOnEdit(RsOld, Rs);
			// Runs on every path except the early returns above, each of which does its own
			// cleanup.
			ExcelFiles.ExcelFilesName.Upload.RemoveFromSession(); // Remove file value from Session
			return result;
		}

		//
		// Write Audit Trail start/end for grid update
		//
		public void WriteAuditTrailDummy(string typ)
		{
			// Writes one entry for the whole operation with action typ and empty field, old and
			// new values, stamped in yyyyMMddHHmmss form.
			string table = "ExcelFiles";
			string filePfx = "log";
			string curDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
			string id = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string user = Convert.ToString(CurrentUserID());
			string action = typ;
			ew_WriteAuditTrail(filePfx, curDateTime, id, user, action, table, ew_CurrentUserIP(), "", "", "");
		}

		//
		// Write Audit Trail (edit page)
		//
		public void WriteAuditTrailOnEdit(OrderedDictionary RsOld, OrderedDictionary RsNew)
		{
			string table = "ExcelFiles";

			// Get key value
			string key = Convert.ToString(RsOld["ExcelFilesID"]);

			// Write Audit Trail
			string filePfx = "log";
			string action = "U";
			object keyvalue, oldvalue, newvalue;
			cField fld;
			bool modified;
			string curDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
			string id = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string user = Convert.ToString(CurrentUserID());
			// Only the fields placed in Rs are compared, iterating over a copy of its keys.
			string[] keys = new string[RsNew.Count];
			RsNew.Keys.CopyTo(keys, 0);
			foreach (string fldname in keys) {
				fld = ExcelFiles.FieldByName(fldname);
				// Fields not found on the table and GUID or "other" type fields are skipped.
				if (fld != null && fld.FldDataType != EW_DATATYPE_GUID && fld.FldDataType != EW_DATATYPE_OTHER) { // Ignore BLOB fields
					oldvalue = RsOld[fldname];
					newvalue = RsNew[fldname];
					// Dates are compared as strings in format 8, so two values that format the
					// same count as unchanged; other types use ew_CompareValue.
					if (fld.FldDataType == EW_DATATYPE_DATE) // DateTime field
						modified = !ew_SameStr(ew_FormatDateTime(oldvalue, 8), ew_FormatDateTime(newvalue, 8));
					else
						modified = !ew_CompareValue(oldvalue, newvalue);
					if (modified) {
						// One entry is written for each changed field, e.g. an admin changed from
						// 3 to 5 gives a single entry with old value 3 and new value 5.
						keyvalue = key;
						ew_WriteAuditTrail(filePfx, curDateTime, id, user, action, table, fldname, keyvalue, oldvalue, newvalue);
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

		// Form Custom Validate event
		public bool Form_CustomValidate(ref string CustomError)
		{
			return true;
		}
	}
}
