/*
 * Serves a page that adds one record to the BlacklistFiles table with an attached uploaded file,
 * optionally pre-filled by copying an existing row. The outer page class builds a
 * cBlacklistFiles_add for each request, runs its Page_Init (login, permission and user-profile
 * checks, form object) and then Page_Main, and disposes it on unload. Page_Main picks an action
 * code: "I" for a blank form, "C" for a copy loaded by LoadRow, or the posted "a_add" value, where
 * "A" goes through upload, form loading, validation and AddRow. RenderRow then prepares the add
 * form's edit values. Messages survive redirects in a session entry, and Page_Terminate closes the
 * connection and table objects and can redirect.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// Page class for BlacklistFiles add
/// </summary>
public partial class BlacklistFilesadd : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState
{
	/// <summary>
	/// Created anew in every Page_Load and stays null until then, which is why Page_Unload checks
	/// it before disposing.
	/// </summary>
	public cBlacklistFiles_add BlacklistFiles_add;

	// Page profile
	protected new System.Web.Profile.DefaultProfile Profile
	{
		get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
	}

	// Current application instance
	protected System.Web.HttpApplication ApplicationInstance
	{
		get { return Context.ApplicationInstance; }
	}

	//
	// Page Load event
	//
	protected void Page_Load(object sender, System.EventArgs e)
	{
		// Server events

		BlacklistFiles_add = new cBlacklistFiles_add(this);
		// Page_Init must run before Page_Main: it performs the security redirects and creates
		// ObjForm, which Page_Main reads straight away.
		BlacklistFiles_add.Page_Init();
		// Buffering keeps output on the server, so the Response.Clear in Page_Terminate can throw
		// away anything written so far before it redirects.
		Response.Buffer = true;
		Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
		// Runs the add workflow and the rendering. Any redirect chosen there is issued through
		// Page_Terminate.
		BlacklistFiles_add.Page_Main();

	}

	//
	// Page Unload event
	//
	protected void Page_Unload(object sender, System.EventArgs e)
	{
		// Server events

		if (BlacklistFiles_add != null) {
			// Dispose calls Page_Terminate with an empty URL, so this cleanup closes the
			// connection and table objects without redirecting.
			BlacklistFiles_add.Dispose();
		}
	}


	/// <summary>
	/// Page class
	/// </summary>
	public class cBlacklistFiles_add : XTR7_CallcentermaskeCY.XTR7Page, System.IDisposable
	{

		// Recordset
		private ArrayList RsWrk;

		// Data reader
		private System.Data.Common.DbDataReader drWrk;

		// SQL
		private string sSqlWrk;

		// WHERE clause
		private string sWhereWrk;

		// Filter clause
		private string sFilterWrk;

		// Arrays
		private string[] arwrk;
		/// <summary>
		/// Work variables shared by RenderRow's lookup queries. They are overwritten on each use
		/// and carry no state between rows.
		/// </summary>
		private ArrayList alwrk;
		private System.Collections.Specialized.OrderedDictionary odwrk;
		private string[] armultiwrk;

		// Note: extra filtering by Detail/Master table
		// "sDbMasterFilter" is the extra filter set by master table page for details records (for internal security)
		// "sDbDetailFilter" is the extra filter set by detail table page for master records (for internal security)
		public string sDbMasterFilter;
		public string sDbDetailFilter;

		// Access control
		public int x_ewPriv = 0;

		//
		// Debug message
		//
		protected string m_DebugMsg = "";

		/// <summary>
		/// Getter and setter hold the text differently: the setter appends with "&lt;br /&gt;", the
		/// getter wraps the whole text in a paragraph. Setting "a" and then "b" stores "a&lt;br
		/// /&gt;b" and reads back "&lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;". An empty message reads back
		/// as "".
		/// </summary>
		public string DebugMsg
		{
			get {
				return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
			}
			set {
				if (m_DebugMsg != "")
					m_DebugMsg += "<br />" + value;
				else
					m_DebugMsg = value;
			}
		}

		// Message
		public string Message
		{
			// Stored in the session rather than in a field, so a message set before a redirect is
			// still there on the next page.
			get {
				return Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]);
			}
			// Appends rather than replaces, and skips a value equal to what is already stored.
			// With "X" stored, setting "Y" gives "X<br>Y", and setting "X" again leaves it
			// unchanged.
			set {
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"])) {
					if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], value))
						XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
				} else {
					XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show message
		public void ShowMessage()
		{
			// Message_Showing can change or blank the text before it is written. The session entry
			// is cleared afterwards either way, so each message is shown at most once.
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "") {
				XTR7_CallcentermaskeCY.ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			}
			XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = "";
		}

		// Page URL
		public string PageUrl
		{
			get {
				// Yields the current page name followed by "?", plus "t=<table var>&" when tokens
				// are used, so callers can append further parameters directly.
				string PageUrl = XTR7_CallcentermaskeCY.ew_CurrentPage() + "?";
				if (BlacklistFiles.UseTokenInUrl)
					PageUrl += "t=" + BlacklistFiles.TableVar + "&";
				return PageUrl;
			}
		}

		// Check token
		public bool IsPageRequest()
		{
			// With tokens on, a "t" in the query string takes precedence over one in the posted
			// form. If neither is present the request is not treated as this page's.
			if (BlacklistFiles.UseTokenInUrl) {
				bool bCheckToken = false;
				if (this.ObjForm != null)
					bCheckToken = (BlacklistFiles.TableVar == this.ObjForm.GetValue("t"));
				if (XTR7_CallcentermaskeCY.ew_Get("t") != "")
					bCheckToken = (BlacklistFiles.TableVar == XTR7_CallcentermaskeCY.ew_Get("t"));
				return bCheckToken;
			} else {
				return true;
			}
		}

		// Parent XTR7Page
		public BlacklistFilesadd AspNetPage
		{
			// The ASP.NET page that constructed this object, cast back to its concrete type.
			get { return (BlacklistFilesadd)m_ParentPage; }
		}

		// Table class (for backward compatibility only)
		public XTR7_CallcentermaskeCY.cBlacklistFiles BlacklistFiles
		{
			// Both table properties forward to the parent page, so the table objects created in
			// the constructor are the ones the parent page sees.
			get { return ParentPage.BlacklistFiles; }
			set { ParentPage.BlacklistFiles = value; }
		}
		public XTR7_CallcentermaskeCY.cAdmins Admins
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

		// Export URLs
		public string ExportPrintUrl = "";
		public string ExportHtmlUrl = "";
		public string ExportExcelUrl = "";
		public string ExportWordUrl = "";
		public string ExportXmlUrl = "";
		public string ExportCsvUrl = "";

		// Ajax/Modal URLs
		public string InlineAddUrl = "";
		public string InlineCopyUrl = "";
		public string InlineEditUrl = "";
		public string GridAddUrl = "";
		public string GridEditUrl = "";
		public string MultiDeleteUrl = "";
		public string MultiUpdateUrl = "";

		//
		// Page class constructor
		//
		public cBlacklistFiles_add(XTR7_CallcentermaskeCY APage)
		{
			// Identifies this object as the "add" page for the BlacklistFiles table. The language,
			// both table objects and the database connection are all created here, before
			// Page_Init runs.
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "add";
			m_PageObjName = "BlacklistFiles_add";
			m_PageObjTypeName = "cBlacklistFiles_add";

			// Language object
			Language = new XTR7_CallcentermaskeCY.cLanguage(this);

			// Table object (BlacklistFiles)
			m_TableName = "BlacklistFiles";
			BlacklistFiles = new XTR7_CallcentermaskeCY.cBlacklistFiles(this);

			// Table object (Admins)
			Admins = new XTR7_CallcentermaskeCY.cAdmins(this);

			// Connect to database
			Conn = new XTR7_CallcentermaskeCY.cConnection();
		}

		// Page_Init
		public void Page_Init()
		{
			// User profile
			UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
			// Loads the profile from its session entry before any security check, so that the
			// later IsValidUser and SaveProfileToDatabase calls work on this user's data.
			UserProfile.LoadProfile(Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"]));
			Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this); // Initialize Security object

			// Check security for current user
			if (Security.IsPasswordExpired()) { // Password expired
				// Response.Redirect(string) also ends the response, so once a check fails here the
				// rest of Page_Init and Page_Main do not run for this request.
				Page_Terminate("changepwd.aspx"); // Exit and redirect to change password page
			}
			// Auto login is tried once before the logged-in test that sends the user to the login
			// page. The current URL is saved first so the user can return here after logging in.
			if (!Security.IsLoggedIn()) Security.AutoLogin(); // Auto login
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl(); // Save last URL
				Page_Terminate("login.aspx"); // Exit and redirect to login page
			}

			Security.TablePermission_Loading();
			// Loads the current user's rights for this table between the two permission events. A
			// user without add rights is sent to the list page.
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			if (!Security.CanAdd) {
				Security.SaveLastUrl();
				Page_Terminate("BlacklistFileslist.aspx"); // Exit and go to default page
			}
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			// A logged-in user who resolves to no user ID is refused with the NoPermission message
			// and sent back to the list.
			if (Security.IsLoggedIn() && XTR7_CallcentermaskeCY.ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission"); // Set message
				Page_Terminate("BlacklistFileslist.aspx"); // Return to list
			}

			// Check if valid user id
			if (UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID)) {
				// Only a valid profile is written back, and only for users who are not system
				// admins. A profile that fails the session check gets a corrupted-profile message
				// instead.
				if (!Security.IsSysAdmin())
					UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
			} else {
				System.Web.HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted")); // Output for corrupted user profile
			}

			// Create form object
			ObjForm = new XTR7_CallcentermaskeCY.cFormObj();
			// The form object has to exist before the parent's Page_Loading and this page's
			// Page_Load hooks run.
			ParentPage.Page_Loading();
			Page_Load();
		}

		// Dispose
		public void Dispose()
		{
			// Releases everything through Page_Terminate with no redirect target.
			Page_Terminate("");
		}

		// Page_Terminate
		// - called when exit page
		//   Page is Terminated after ending server processing
		public void Page_Terminate(string url)
		{

			// Page unload event
			Page_Unload();
			// Cleanup order matters: the unload hooks run first, then the connection and table
			// objects are disposed. The redirect comes last, after Page_Redirecting has had the
			// chance to change or clear the URL.
			ParentPage.Page_Unloaded();

			// Close connection
			Conn.Dispose();

			// Clean up objects
			Security = null;
			BlacklistFiles.Dispose();
			Admins.Dispose();
			ObjForm = null;

			// Go to URL if specified
			string sRedirectUrl = url;
			Page_Redirecting(ref sRedirectUrl);
			if (sRedirectUrl != "") {
				// Clearing the buffered output first means only the redirect reaches the browser.
				System.Web.HttpContext.Current.Response.Clear();
				System.Web.HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

		//
		// Page main
		//
		public void Page_Main()
		{
			// A BlacklistFilesID in the query string means "copy that record". It is stored on the
			// key field before LoadRow reads the table's KeyFilter.
			bool bCopy = true;
			if (XTR7_CallcentermaskeCY.ew_Get("BlacklistFilesID") != "") {
				BlacklistFiles.BlacklistFilesID.QueryStringValue = XTR7_CallcentermaskeCY.ew_Get("BlacklistFilesID");
			} else {
				bCopy = false;
			}

			// Process form if post back
			if (ObjForm.GetValue("a_add") != "") {
				BlacklistFiles.CurrentAction = ObjForm.GetValue("a_add"); // Get form action
				GetUploadFiles(); // Get upload files
				LoadFormValues(); // Get form values

				// Validate Form
				if (!ValidateForm()) {
					// A failed validation drops the action back to "I", so the switch adds nothing
					// and the form is shown again with the error message.
					BlacklistFiles.CurrentAction = "I"; // Form error, reset action
					Message = ParentPage.gsFormError;
				}
			} else { // Not post back form

				// Without a post back, a copy starts from the stored row. A fresh form instead
				// gets default values: empty file, current date and the current user as admin.
				if (bCopy) {
					BlacklistFiles.CurrentAction = "C"; // Copy record
				} else {
					BlacklistFiles.CurrentAction = "I"; // Display blank record
					LoadDefaultValues(); // Load default values
				}
			}

			// Perform action based on action code
			switch (BlacklistFiles.CurrentAction) {
			case "I": // Blank record, no action required
			  break;
			case "C":
			  // A copy source that cannot be read, whether missing or failing, sends the user back
			  // to the list with the NoRecord message.
			  if (LoadRow()) { // Load record based on key
			  } else {
				Message = Language.Phrase("NoRecord");
				Page_Terminate("BlacklistFileslist.aspx"); // No matching record, return to list
			  }
			  break;
			case "A": // Add new record
			  // The add flow decides where to go next. View-page return URLs are replaced by the
			  // table's ViewUrl so the user lands on the new record. On failure the posted values
			  // are put back so the user does not lose what was typed.
			  BlacklistFiles.SendEmail = true; // Send email on add success
			  if (AddRow()) { // Add successful
				Message = Language.Phrase("AddSuccess");
				string sReturnUrl = BlacklistFiles.ReturnUrl; // Save return URL
				if (XTR7_CallcentermaskeCY.ew_GetPageName(sReturnUrl) == "BlacklistFilesview.aspx")
					sReturnUrl = BlacklistFiles.ViewUrl; // View paging, return to view page with keyurl directly
				Page_Terminate(sReturnUrl); // Return to caller
			  } else { // Add failed
				RestoreFormValues(); // Restore form values
			  }
			  break;
			}

			// Render row
			BlacklistFiles.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_ADD; // Render add type
			// RowType is always set to the add type here, so the render call below takes its add
			// branch.
			RenderRow();
		}

		//
		// Get upload files
		//
		public void GetUploadFiles()
		{
			// A failed upload ends the request at once: the upload's message is written, resources
			// are released, and the response is ended.
			BlacklistFiles.BlacklistFilesName.Upload.SetForm(ObjForm);
			if (!BlacklistFiles.BlacklistFilesName.Upload.UploadFile()) {
				XTR7_CallcentermaskeCY.ew_Write(BlacklistFiles.BlacklistFilesName.Upload.Message);
				Page_Terminate("");
				XTR7_CallcentermaskeCY.ew_End();
			}
		}

		// Load default values
		public void LoadDefaultValues()
		{
			// Defaults for a blank form: no stored file, today's date, and the logged-in user's ID
			// as admin.
			BlacklistFiles.BlacklistFilesName.CurrentValue = DBNull.Value;
			BlacklistFiles.BlacklistFilesDate.CurrentValue = XTR7_CallcentermaskeCY.ew_CurrentDate();
			BlacklistFiles.BlacklistFilesAdmin.CurrentValue = Security.CurrentUserID;
		}

		// Load form values
		public void LoadFormValues() {
			// Fields prefixed "x_" carry the submitted values and fields prefixed "o_" carry the
			// values the form was rendered with. The key field has no "o_" counterpart, and the
			// file name comes from the upload rather than from a form field.
			BlacklistFiles.BlacklistFilesDescription.FormValue = ObjForm.GetValue("x_BlacklistFilesDescription");
			BlacklistFiles.BlacklistFilesDescription.OldValue = ObjForm.GetValue("o_BlacklistFilesDescription");
			BlacklistFiles.BlacklistFilesDate.FormValue = ObjForm.GetValue("x_BlacklistFilesDate");
			BlacklistFiles.BlacklistFilesDate.OldValue = ObjForm.GetValue("o_BlacklistFilesDate");
			BlacklistFiles.BlacklistFilesAdmin.FormValue = ObjForm.GetValue("x_BlacklistFilesAdmin");
			BlacklistFiles.BlacklistFilesAdmin.OldValue = ObjForm.GetValue("o_BlacklistFilesAdmin");
			BlacklistFiles.BlacklistFilesID.FormValue = ObjForm.GetValue("x_BlacklistFilesID");
		}

		// Restore form values
		public void RestoreFormValues() {
			// Copies the submitted values into the current values, so a failed add re-renders what
			// the user entered.
			BlacklistFiles.BlacklistFilesDescription.CurrentValue = BlacklistFiles.BlacklistFilesDescription.FormValue;
			BlacklistFiles.BlacklistFilesDate.CurrentValue = BlacklistFiles.BlacklistFilesDate.FormValue;
			BlacklistFiles.BlacklistFilesAdmin.CurrentValue = BlacklistFiles.BlacklistFilesAdmin.FormValue;
			BlacklistFiles.BlacklistFilesID.CurrentValue = BlacklistFiles.BlacklistFilesID.FormValue;
		}

		// Load row
		public bool LoadRow()
		{

			// Call Row Selecting event
			string sFilter = BlacklistFiles.KeyFilter;
			// Row_Selecting may change the filter before it becomes the table's CurrentFilter,
			// which in turn shapes the SQL read on the next line.
			BlacklistFiles.Row_Selecting(ref sFilter);

			// Load SQL based on filter
			BlacklistFiles.CurrentFilter = sFilter;
			string sSql = BlacklistFiles.SQL;
			OdbcDataReader RsWrk = null;
			try {
				RsWrk = Conn.GetTempDataReader(sSql);
				// No matching row, and any exception while reading, both give false. The temporary
				// reader is closed in every case.
				if (!RsWrk.Read())
					return false;
				LoadRowValues(ref RsWrk); // Load row values
				BlacklistFiles.Row_Selected(RsWrk);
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
			// The stored file name goes into the upload object's DbValue, not into a field value.
			// AddRow compares against it and uses it to find an old file to delete.
			BlacklistFiles.BlacklistFilesID.DbValue = RsRow["BlacklistFilesID"];
			BlacklistFiles.BlacklistFilesDescription.DbValue = RsRow["BlacklistFilesDescription"];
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
			// BlacklistFilesName
			// BlacklistFilesDate
			// BlacklistFilesAdmin

			BlacklistFiles.BlacklistFilesDescription.CellCssStyle = "";
			BlacklistFiles.BlacklistFilesDescription.CellCssClass = "";
			BlacklistFiles.BlacklistFilesDescription.CellAttrs.Clear();
			BlacklistFiles.BlacklistFilesDescription.ViewAttrs.Clear();
			BlacklistFiles.BlacklistFilesDescription.EditAttrs.Clear();
			BlacklistFiles.BlacklistFilesName.CellCssStyle = "";
			BlacklistFiles.BlacklistFilesName.CellCssClass = "";
			BlacklistFiles.BlacklistFilesName.CellAttrs.Clear();
			BlacklistFiles.BlacklistFilesName.ViewAttrs.Clear();
			BlacklistFiles.BlacklistFilesName.EditAttrs.Clear();
			BlacklistFiles.BlacklistFilesDate.CellCssStyle = "";
			BlacklistFiles.BlacklistFilesDate.CellCssClass = "";
			BlacklistFiles.BlacklistFilesDate.CellAttrs.Clear();
			BlacklistFiles.BlacklistFilesDate.ViewAttrs.Clear();
			BlacklistFiles.BlacklistFilesDate.EditAttrs.Clear();
			BlacklistFiles.BlacklistFilesAdmin.CellCssStyle = "";
			BlacklistFiles.BlacklistFilesAdmin.CellCssClass = "";
			BlacklistFiles.BlacklistFilesAdmin.CellAttrs.Clear();
			BlacklistFiles.BlacklistFilesAdmin.ViewAttrs.Clear();
			BlacklistFiles.BlacklistFilesAdmin.EditAttrs.Clear();
			if (BlacklistFiles.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW) { // View row

				// BlacklistFilesDescription
				BlacklistFiles.BlacklistFilesDescription.ViewValue = BlacklistFiles.BlacklistFilesDescription.CurrentValue;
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
				// In view mode the file name is shown in lower case, and a null DbValue shows as
				// an empty string.
				BlacklistFiles.BlacklistFilesName.ViewValue = Convert.ToString(BlacklistFiles.BlacklistFilesName.ViewValue).ToLower();
				BlacklistFiles.BlacklistFilesName.CssStyle = "";
				BlacklistFiles.BlacklistFilesName.CssClass = "";
				BlacklistFiles.BlacklistFilesName.ViewCustomAttributes = "";

				// BlacklistFilesDate
				BlacklistFiles.BlacklistFilesDate.ViewValue = BlacklistFiles.BlacklistFilesDate.CurrentValue;
				BlacklistFiles.BlacklistFilesDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(BlacklistFiles.BlacklistFilesDate.ViewValue, 7);
				BlacklistFiles.BlacklistFilesDate.CssStyle = "";
				BlacklistFiles.BlacklistFilesDate.CssClass = "";
				BlacklistFiles.BlacklistFilesDate.ViewCustomAttributes = "";

				// BlacklistFilesAdmin
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(BlacklistFiles.BlacklistFilesAdmin.CurrentValue)) {
					// Looks up the admin's display name. When the current user level is anything
					// other than "-1", the lookup only matches level-1 admins with the current
					// user's ID. Otherwise it matches any admin below level 2 whose ID is not 0.
					// The selected ID is then ANDed on. The result is "SELECT [AdminsName] FROM
					// [dbo].[Admins] WHERE (level clause) AND ([AdminsID] = value) ORDER BY
					// [AdminsName] Asc".
					sFilterWrk = "[AdminsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(BlacklistFiles.BlacklistFilesAdmin.CurrentValue);
				sSqlWrk = "SELECT [AdminsName] FROM [dbo].[Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.CurrentUserLevel(), "-1")) ? // System admin
				"([AdminsLevel] = 1 AND [AdminsID] = " + XTR7_CallcentermaskeCY.CurrentUserID() + ")" : "([AdminsLevel] < 2 AND [AdminsID] <> 0)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					// When no admin row matches, the raw stored ID is shown instead. The result is
					// upper-cased.
					if (drWrk.Read()) {
						BlacklistFiles.BlacklistFilesAdmin.ViewValue = drWrk["AdminsName"];
					} else {
						BlacklistFiles.BlacklistFilesAdmin.ViewValue = BlacklistFiles.BlacklistFilesAdmin.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					BlacklistFiles.BlacklistFilesAdmin.ViewValue = DBNull.Value;
				}
				BlacklistFiles.BlacklistFilesAdmin.ViewValue = Convert.ToString(BlacklistFiles.BlacklistFilesAdmin.ViewValue).ToUpper();
				BlacklistFiles.BlacklistFilesAdmin.CssStyle = "";
				BlacklistFiles.BlacklistFilesAdmin.CssClass = "";
				BlacklistFiles.BlacklistFilesAdmin.ViewCustomAttributes = "";

				// View refer script
				// BlacklistFilesDescription

				BlacklistFiles.BlacklistFilesDescription.HrefValue = "";
				BlacklistFiles.BlacklistFilesDescription.TooltipValue = "";

				// BlacklistFilesName
				BlacklistFiles.BlacklistFilesName.Upload.RestoreFromSession();
				if (!Convert.IsDBNull(BlacklistFiles.BlacklistFilesName.Upload.Value)) {
					// The random parameter makes each generated link URL different. No link is
					// produced when the upload holds no value after RestoreFromSession.
					BlacklistFiles.BlacklistFilesName.HrefValue2 = "ewbv8.aspx?tbl=" + BlacklistFiles.TableVar + "&fld=x_BlacklistFilesName&rnd=" + XTR7_CallcentermaskeCY.ew_Random();
				} else {
					BlacklistFiles.BlacklistFilesName.HrefValue2 = "";
				}
				if (!Convert.IsDBNull(BlacklistFiles.BlacklistFilesName.Upload.DbValue)) {
					// The link is the web upload path plus the view value, falling back to the
					// current value when the view value is empty. It is widened to a full URL only
					// when an export is running.
					BlacklistFiles.BlacklistFilesName.HrefValue = XTR7_CallcentermaskeCY.ew_UploadPathEx(false, BlacklistFiles.BlacklistFilesName.UploadPath) + (XTR7_CallcentermaskeCY.ew_NotEmpty(BlacklistFiles.BlacklistFilesName.ViewValue) ? Convert.ToString(BlacklistFiles.BlacklistFilesName.ViewValue) : Convert.ToString(BlacklistFiles.BlacklistFilesName.CurrentValue)); // Add prefix/suffix
					if (BlacklistFiles.Export != "") BlacklistFiles.BlacklistFilesName.HrefValue = XTR7_CallcentermaskeCY.ew_ConvertFullUrl(Convert.ToString(BlacklistFiles.BlacklistFilesName.HrefValue)); // Convert to full URL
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

			} else if (BlacklistFiles.RowType == XTR7_CallcentermaskeCY.EW_ROWTYPE_ADD) { // Add row

				// BlacklistFilesDescription
				BlacklistFiles.BlacklistFilesDescription.EditCustomAttributes = "";
				// The description is HTML-encoded so that text the user typed is written safely
				// into the input.
				BlacklistFiles.BlacklistFilesDescription.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(BlacklistFiles.BlacklistFilesDescription.CurrentValue);

				// BlacklistFilesName
				BlacklistFiles.BlacklistFilesName.EditCustomAttributes = "";
				if (!Convert.IsDBNull(BlacklistFiles.BlacklistFilesName.Upload.DbValue)) {
					BlacklistFiles.BlacklistFilesName.EditValue = BlacklistFiles.BlacklistFilesName.Upload.DbValue;
				} else {
					BlacklistFiles.BlacklistFilesName.EditValue = "";
				}

				// BlacklistFilesDate
				BlacklistFiles.BlacklistFilesDate.EditCustomAttributes = "";
				// The date shown on the add form is always reset to today's date, so a date the
				// user posted is replaced when the form is shown again after a failed add.
				BlacklistFiles.BlacklistFilesDate.CurrentValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(XTR7_CallcentermaskeCY.ew_CurrentDate(), 7);

				// BlacklistFilesAdmin
				BlacklistFiles.BlacklistFilesAdmin.EditCustomAttributes = "";
				// Logged-in users who are not admins get a plain list of (ID, name) rows from the
				// same level filter used for the view lookup.
				if (!Security.IsAdmin() && Security.IsLoggedIn()) { // Non system admin
					sFilterWrk = "";
				sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [dbo].[Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.CurrentUserLevel(), "-1")) ? // System admin
				"([AdminsLevel] = 1 AND [AdminsID] = " + XTR7_CallcentermaskeCY.CurrentUserID() + ")" : "([AdminsLevel] < 2 AND [AdminsID] <> 0)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
					BlacklistFiles.BlacklistFilesAdmin.EditValue = Conn.GetRows(sSqlWrk);
				} else {
					sFilterWrk = "";
				// Admins, and users who are not logged in, get four columns. The filter is also
				// passed through Admins.AddUserIDFilter.
				sSqlWrk = "SELECT [AdminsID], [AdminsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [dbo].[Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.CurrentUserLevel(), "-1")) ? // System admin
				"([AdminsLevel] = 1 AND [AdminsID] = " + XTR7_CallcentermaskeCY.CurrentUserID() + ")" : "([AdminsLevel] < 2 AND [AdminsID] <> 0)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
					sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
					// A blank entry is put at index 0 under keys "0" (value "") and "1" (the
					// PleaseSelect phrase). The dropdown therefore starts with an empty choice
					// ahead of the sorted names.
					alwrk = Conn.GetRows(sSqlWrk);

					// Append SELECT option
					alwrk.Insert(0, new System.Collections.Specialized.OrderedDictionary());
					((System.Collections.Specialized.OrderedDictionary)alwrk[0])["0"] = "";
					((System.Collections.Specialized.OrderedDictionary)alwrk[0])["1"] = Language.Phrase("PleaseSelect");
					BlacklistFiles.BlacklistFilesAdmin.EditValue = alwrk;
				}
			}
			// Row_Rendered is skipped for aggregate-init rows. Here the row type is always the add
			// type, so it is always called.
			if (BlacklistFiles.RowType != XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT) // Do not refresh twice
				BlacklistFiles.Row_Rendered();
		}

		// Validate form
		public bool ValidateForm()
		{

			// Initialize
			ParentPage.gsFormError = "";

			// Check if valid file
			if (!XTR7_CallcentermaskeCY.ew_CheckFileType(BlacklistFiles.BlacklistFilesName.Upload.FileName)) {
				if (ParentPage.gsFormError != "")
					ParentPage.gsFormError += "<br />";
				ParentPage.gsFormError += Language.Phrase("WrongFileType");
			}
			// Uploads larger than 40000000 are rejected. The same number replaces "%s" in the
			// MaxFileSize message.
			if (BlacklistFiles.BlacklistFilesName.Upload.FileSize > 0 && BlacklistFiles.BlacklistFilesName.Upload.FileSize > 40000000) {
				ParentPage.gsFormError += Language.Phrase("MaxFileSize").Replace("%s", Convert.ToString(40000000));
			}

			// Return validate result
			return (ParentPage.gsFormError == "");
		}

		// Add record
		public bool AddRow()
		{
			bool bAddRow = false;
			System.Collections.Specialized.OrderedDictionary rsnew = new System.Collections.Specialized.OrderedDictionary();
			bool bInsertRow;

			// Get new row
			if (XTR7_CallcentermaskeCY.ew_NotEmpty(Security.CurrentUserID) && !Security.IsAdmin()) {
				bool Allow = Security.IsValidUserID(BlacklistFiles.BlacklistFilesAdmin.CurrentValue);
				if (!Allow) {
					string sUserIdMsg = Language.Phrase("UnAuthorizedUserID").Replace("%c", Convert.ToString(Security.CurrentUserID)).Replace("%u", Convert.ToString(BlacklistFiles.BlacklistFilesAdmin.CurrentValue));
					Message = sUserIdMsg;
					return false;
				}
			}
			try {
				BlacklistFiles.BlacklistFilesDescription.SetDbValue(ref rsnew, BlacklistFiles.BlacklistFilesDescription.CurrentValue, "", false);
				// The upload is saved to the session before the record is built, and is removed
				// again at the end of this method on every path that reaches there.
				BlacklistFiles.BlacklistFilesName.Upload.SaveToSession(); // Save upload files to session
				if (Convert.IsDBNull(BlacklistFiles.BlacklistFilesName.Upload.Value)) {
					rsnew["BlacklistFilesName"] = DBNull.Value;
				} else {
					// The stored name is built from the physical upload directory and the uploaded
					// file name. A null upload value stores DBNull instead.
					rsnew["BlacklistFilesName"] = XTR7_CallcentermaskeCY.ew_UploadFileNameEx(XTR7_CallcentermaskeCY.ew_UploadPathEx(true, BlacklistFiles.BlacklistFilesName.UploadPath), BlacklistFiles.BlacklistFilesName.Upload.FileName);
				}
			 	// The date is converted back from the display form before storing. Any conversion
			 	// or assignment error stops the add, and its text becomes the message.
			 	BlacklistFiles.BlacklistFilesDate.SetDbValue(ref rsnew, XTR7_CallcentermaskeCY.ew_UnFormatDateTime(BlacklistFiles.BlacklistFilesDate.CurrentValue, 7), 0, false);
				BlacklistFiles.BlacklistFilesAdmin.SetDbValue(ref rsnew, BlacklistFiles.BlacklistFilesAdmin.CurrentValue, 0, false);
			} catch (Exception ex) {
				Message = ex.Message;
				return false;
			}

			// Call Row Inserting event
			bInsertRow = BlacklistFiles.Row_Inserting(ref rsnew);
			if (bInsertRow) {
				if (!Convert.IsDBNull(BlacklistFiles.BlacklistFilesName.Upload.Value)) {
					// When the uploaded name equals the stored DbValue, the file is saved with the
					// true flag and DbValue is cleared. That keeps the old-file deletion below
					// from removing the file just written.
					if (XTR7_CallcentermaskeCY.ew_SameText(BlacklistFiles.BlacklistFilesName.Upload.FileName, BlacklistFiles.BlacklistFilesName.Upload.DbValue)) { // Resume mode
						BlacklistFiles.BlacklistFilesName.Upload.SaveToFile(BlacklistFiles.BlacklistFilesName.UploadPath, Convert.ToString(rsnew["BlacklistFilesName"]), true); // Resize image if necessary
						BlacklistFiles.BlacklistFilesName.Upload.DbValue = ""; // No need to delete any more
					} else {
						BlacklistFiles.BlacklistFilesName.Upload.SaveToFile(BlacklistFiles.BlacklistFilesName.UploadPath, Convert.ToString(rsnew["BlacklistFilesName"]), false); // Resize image if necessary
					}
				}
				// Upload actions "2" and "3" remove the previously stored file from the physical
				// upload path, if one is recorded.
				if (BlacklistFiles.BlacklistFilesName.Upload.Action == "2" || BlacklistFiles.BlacklistFilesName.Upload.Action == "3") {
					if (XTR7_CallcentermaskeCY.ew_NotEmpty(BlacklistFiles.BlacklistFilesName.Upload.DbValue))
						XTR7_CallcentermaskeCY.ew_DeleteFile(XTR7_CallcentermaskeCY.ew_UploadPathEx(true, BlacklistFiles.BlacklistFilesName.UploadPath) + BlacklistFiles.BlacklistFilesName.Upload.DbValue); // Delete old file
				}

				// Insert record
				try {
					// An insert exception does not propagate: its text becomes the message and the
					// add reports failure.
					BlacklistFiles.Insert(ref rsnew);
					bAddRow = true;
				} catch (Exception ex) {
					Message = ex.Message;
					bAddRow = false;
				}
			} else {
				if (BlacklistFiles.CancelMessage != "") {
					Message = BlacklistFiles.CancelMessage;
					BlacklistFiles.CancelMessage = "";
				} else {
					Message = Language.Phrase("InsertCancelled");
				}
				bAddRow = false;
			}
			if (bAddRow) {

				// Get insert id if necessary
				BlacklistFiles.BlacklistFilesID.DbValue = Conn.GetLastInsertId();
				rsnew["BlacklistFilesID"] = BlacklistFiles.BlacklistFilesID.DbValue;

				// Call Row Inserted event
				BlacklistFiles.Row_Inserted(rsnew);

				// Write audit trail for add
				WriteAuditTrailOnAdd(rsnew);
			}
			BlacklistFiles.BlacklistFilesName.Upload.RemoveFromSession(); // Remove upload files from session
			return bAddRow;
		}

		// Write Audit Trail start/end for grid update
		public void WriteAuditTrailDummy(string typ)
		{
			string table = "BlacklistFiles";
			string usr = "log";
			System.DateTime dt = System.DateTime.Now;
			// The id is the current time as a 14-digit yyyyMMddHHmmss string. The caller's typ is
			// written as the action, and the client IP fills the field-name slot, with the
			// remaining values empty.
			string id = dt.ToString("yyyyMMddHHmmss");
			string scrpt = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string user = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
			string action = typ;
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, id, scrpt, user, action, table, XTR7_CallcentermaskeCY.ew_CurrentUserIP(), "", "", "");
		}

		// Write Audit Trail (add page)
		public void WriteAuditTrailOnAdd(System.Collections.Specialized.OrderedDictionary RsSrc)
		{
			string table = "BlacklistFiles";

			// Get key value
			string key = "";
			if (key != "")
				key += ",";
			// The key is just the new BlacklistFilesID, so the check above for a non-empty key
			// never adds a comma here.
			key += Convert.ToString(RsSrc["BlacklistFilesID"]);
			System.DateTime dt = System.DateTime.Now;
			string id = dt.ToString("yyyyMMddHHmmss");
			string usr = "log";
			string action = "A";
			object oldvalue = ""; // No old value for add
			string scrpt = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string user = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
			string keyvalue = key;
			// One audit entry is written per field. All four share the same id, key and action
			// "A", and each has an empty old value.
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, id, scrpt, user, action, table, "BlacklistFilesDescription", keyvalue, oldvalue, RsSrc["BlacklistFilesDescription"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, id, scrpt, user, action, table, "BlacklistFilesName", keyvalue, oldvalue, RsSrc["BlacklistFilesName"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, id, scrpt, user, action, table, "BlacklistFilesDate", keyvalue, oldvalue, RsSrc["BlacklistFilesDate"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, id, scrpt, user, action, table, "BlacklistFilesAdmin", keyvalue, oldvalue, RsSrc["BlacklistFilesAdmin"]);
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
		// - return True if validate form ok
		// - return False if error
		// - CustomError - return error message for client validation (MUST BE javascript alert format), apply for client only
		public bool Form_CustomValidate(ref string CustomError)
		{
			// Return error message in CustomError
			return true;
		}
	}
}
