/*
 * Builds the add-record page for the Admins table. The outer page creates a cAdmins_add worker on
 * load and disposes it on unload. In Page_Init the worker checks the password state, login, table
 * permission and user ID. Page_Main then chooses a blank form, a copy of the row keyed by the
 * AdminsID query value, or an insert of posted values, and RenderRow fills the edit controls from
 * CurrentValue. Table objects live on the parent page and are shared through forwarding
 * properties; status text survives redirects in a session message that ShowMessage prints once and
 * clears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Profile;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Collections.Specialized;

public partial class Adminsadd : XTR7_CallcentermaskeCY {

	//
	// Page class
	//
	public cAdmins_add Admins_add;
	/// <summary>
	/// The worker runs in a fixed order. The constructor wires the table and connection objects,
	/// Page_Init applies the security checks and may redirect away, and only then does Page_Main
	/// process the request. Buffering and NoCache are set between the two, so the form is not
	/// served from a cache and a later redirect in Page_Main can clear buffered output.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e)
	{
		Admins_add = new cAdmins_add(this);
		Admins_add.Page_Init();
		Response.Buffer = true;
		Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
		Admins_add.Page_Main();
	}

	// Page Unload event
	protected void Page_Unload(object sender, EventArgs e)
	{
		// Dispose calls Page_Terminate with an empty URL, so the connection and table objects are
		// released at the end of a request that never redirected. The null check covers a failure
		// before the worker was assigned.
		if (Admins_add != null) Admins_add.Dispose();
	}

	// class for Admins add page
	public class cAdmins_add : XTR7Page, IDisposable {
		/// <summary>
		/// Scratch state for RenderRow's lookups: RsWrk holds a multi-row result, drWrk a
		/// single-row reader, and the string fields hold the pieces of the SQL being assembled.
		/// Each field's lookup overwrites them, so no value is meant to carry over from one field
		/// to the next.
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
		/// Set by SetUpMasterDetail when a Callcenters master is requested. By the time they are
		/// stored on Admins, their placeholders have been replaced with the query-string key.
		/// </summary>
		public string sDbMasterFilter;
		public string sDbDetailFilter;
		public int x_ewPriv;
		public string DebugMsg {
			get {
				// Returns the accumulated text wrapped in a paragraph. The empty string is
				// returned unchanged, so callers can test it against "" directly.
				return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
			}
			set {
				// Appends rather than replaces: setting "a" and then "b" yields "a<br />b", which
				// the getter returns as "<p>a<br />b</p>".
				if (m_DebugMsg != "")
					m_DebugMsg += "<br />" + value;
				else
					m_DebugMsg = value;
			}
		}

		// Message
		public string Message {
			// The message lives in session, so it survives the redirects that Page_Main and
			// Page_Init make after setting it.
			get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
			set {
				// A new message is appended unless it equals the whole stored text. After "A",
				// setting "B" stores "A<br>B", while setting "A" again leaves "A". Setting "A"
				// after "A<br>B" still appends, because the comparison is against the full
				// accumulated string.
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
						ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
				}
				else
					ew_Session["CallcentermaskeCY_Message"] = value;
			}
		}

		// Show message
		public void ShowMessage() {
			// Message_Showing receives the text by reference and may rewrite or blank it before
			// output; an empty result prints nothing.
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "")
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			// The session message is cleared after showing, so each message is printed at most
			// once.
			ew_Session["CallcentermaskeCY_Message"] = "";
		}

		// Page Url

		public string PageUrl {
			get {
				// With token URLs on, this yields "<current page>?t=<TableVar>&"; otherwise it
				// yields "<current page>?". The trailing "?" or "&" lets callers append parameters
				// directly.
				string sUrl = ew_CurrentPage() + "?";
				if (Admins.UseTokenInUrl) sUrl += "t=" + Admins.TableVar + "&"; // add page token
				return sUrl;
			}
		}

		// Validate page request
		public bool IsPageRequest() {
			// With tokens on, a request belongs to this page only if its "t" value matches
			// Admins.TableVar. The query-string check runs after the form check, so a non-empty
			// "t" in the query string decides the result even when the form held a different
			// value. Otherwise the form comparison stands, and that starts as false when there is
			// no form object.
			if (Admins.UseTokenInUrl) {
				bool IsPageRequestResult = false;
				if (ObjForm != null)
					IsPageRequestResult = (Admins.TableVar == ObjForm.GetValue("t"));
				if (ew_Get("t") != "")
					IsPageRequestResult = (Admins.TableVar == ew_Get("t"));
				return IsPageRequestResult;
			} else {
				// Without tokens, every request is accepted as this page's own.
				return true;
			}
		}

	#region "Page class constructor"

		public Adminsadd AspNetPage {
			// Casts the stored parent, set on the constructor's first line, to the concrete page
			// type.
			get { return (Adminsadd)m_ParentPage; }
		}

		// Admins table object
		public cAdmins Admins {
			// Both accessors go through ParentPage, so the worker and the parent share one table
			// object; the constructor's assignment replaces whatever the parent held.
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}

		// Callcenters table object
		public cCallcenters Callcenters {
			get { return ParentPage.Callcenters; }
			set { ParentPage.Callcenters = value; }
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
		// Constructor
		//
		public cAdmins_add(XTR7_CallcentermaskeCY APage) {
			// The parent is stored first because the Admins and Callcenters setters below write
			// through to it. The page identity fields follow, then the language object, both table
			// objects and the connection used by every query on this page.
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "add";
			m_PageObjName = "Admins_add";
			m_PageObjTypeName = "cAdmins_add";

			// Initialize language object
			Language = new cLanguage(this);

			// Initialize table object
			m_TableName = "Admins";

			// Initialize table object
			Admins = new cAdmins(this);
			// Callcenters is used for the master key in SetUpMasterDetail, for the callcenter and
			// branch lists and their user-ID filter in RenderRow, and for the master record check
			// in AddRow.
			Callcenters = new cCallcenters(this);

			// Initialize connection object
			Conn = new cConnection();
		}

	#endregion

	#region "Page_Init"

		// Init
		public void Page_Init() {

			// User profile
			UserProfile = new cUserProfile(this);
			// Load user profile
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			// The checks run in a fixed order, and each failure calls Page_Terminate with a target
			// page. Response.Redirect(url) ends the request in ASP.NET, so the steps below a
			// failed check do not run.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// An automatic login is tried once before the user is treated as anonymous. Only when
			// the user is still not logged in is the current URL saved and the browser sent to
			// login.aspx.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			// Permissions for the Admins table are loaded between the Loading and Loaded hooks.
			// CanAdd is read only after this, and a user without it is sent back to the list page
			// after the current URL is saved.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			if (!Security.CanAdd) {
				Security.SaveLastUrl();
				Page_Terminate("Adminslist.aspx"); // Return to list
			}
			// The user ID is loaded only for a logged-in session. A logged-in user who ends up
			// with an empty CurrentUserID gets the NoPermission message and is sent to the list
			// page.
			Security.UserID_Loading();
			if (Security.IsLoggedIn())
				Security.LoadUserID();
			Security.UserID_Loaded();
			if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission");
				Page_Terminate("Adminslist.aspx");
			}
			// The profile is checked against the session ID. A valid profile is saved to the
			// database for every user except the system admin. An invalid one only writes the
			// UserProfileCorrupted phrase to the response, and the page goes on.
			if (UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID)) {
				if (!Security.IsSysAdmin())
					UserProfile.SaveProfileToDatabase(CurrentUserName());
			} else {
				System.Web.HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Create form object
			ObjForm = new cFormObj();

			// Page Loading event
			ParentPage.Page_Loading();

			// Page Load event
			Page_Load();

		}

		// Dispose
		public void Dispose() {
			// Runs termination with an empty URL, which performs all of the cleanup but skips the
			// redirect.
			Page_Terminate("");
		}

		// Page_Terminate
		public void Page_Terminate(string url) {

			// Page Unload event
			Page_Unload();

			// Global Page Unloaded event (in userfn.cs)
			ParentPage.Page_Unloaded();

			// Close connection to the database

			Conn.Dispose();

			// Clean up security object
			Security = null;

			// Clean up table objects
			Admins.Dispose();
			// From here on the connection, the security object and both table objects are
			// released. Nothing that queries the database can follow a Page_Terminate call that
			// returns without redirecting.
			Callcenters.Dispose();

			// Clean up form object setting
			ObjForm = null;

			// Modify the redirect url
			Page_Redirecting(ref url);

			// Go to URL if specified
			if (url != "") {
				// Page_Redirecting may change or blank the URL by reference. When it stays
				// non-empty, buffered output is discarded first, so nothing already rendered goes
				// out with the redirect.
				System.Web.HttpContext.Current.Response.Clear();
				System.Web.HttpContext.Current.Response.Redirect(url);
			}
		}

	#endregion

	#region "Page_Main"

		//
		// Page Main
		//
		public void Page_Main() {
			// bCopy is true only when the query string carries AdminsID. That value is stored as
			// the key's QueryStringValue before any branch runs, so LoadRow can find the source
			// row when a copy is requested.
			bool bCopy = true;
			if (ew_Get("AdminsID") != "") {
				Admins.AdminsID.QueryStringValue = ew_Get("AdminsID");
			} else {
				bCopy = false;
			}
			// Master/detail keys are read before the form. A Callcenters master from the query
			// string can then set the callcenter session value that RenderRow consults.
			SetUpMasterDetail();

			// Process form if post back
			if (ObjForm.GetValue("a_add") != "") {
				// A post back is recognised by a non-empty a_add form value, which becomes the
				// action. If ValidateForm reports an error, the action switches to "I" and
				// ParentPage.gsFormError becomes the message, so no insert is attempted.
				Admins.CurrentAction = ObjForm.GetValue("a_add"); // Get form action
				LoadFormValues(); // Get form values
				// Validate form
				if (!ValidateForm()) {
					Admins.CurrentAction = "I"; // Form error, reset action
					Message = ParentPage.gsFormError;
				}
			} else { // Not post back
				// Without a post back, an AdminsID in the query string means copy ("C"); otherwise
				// the page shows a blank form ("I") with defaults.
				if (bCopy) // Load key values from QueryString
					Admins.CurrentAction = "C"; // Copy record
				else {
					Admins.CurrentAction = "I"; // Display blank record
					LoadDefaultValues(); // Load default values
				}
			}

			// Perform action based on action code
			switch(Admins.CurrentAction) {
				case "I": // Blank record, no action required
					break;
				case "C": // Copy an existing record
					// A copy whose key matches no row stores NoRecord and redirects to the list
					// page. The redirect ends the request, so the form is not rendered.
					if (!LoadRow()) { // Load record based on key
						Message = Language.Phrase("NoRecord"); // No record found
						Page_Terminate("Adminslist.aspx"); // No matching record, return to list
					}
					break;
				case "A": // Add new record
					Admins.SendEmail = true; // Send email on add success
					if (AddRow()) { // Add successful
						Message = Language.Phrase("AddSuccess"); // Set up success message
						string sReturnUrl = Admins.ReturnUrl;
						// On success, the message is set before the redirect so it survives in
						// session. The target is Admins.ReturnUrl, except that a return to
						// Adminsview.aspx is replaced by Admins.ViewUrl, read after AddRow has set
						// the new AdminsID.
						if (ew_GetPageName(sReturnUrl) == "Adminsview.aspx")
							sReturnUrl = Admins.ViewUrl; // View paging, return to view page with keyurl directly
						Page_Terminate(sReturnUrl); // Clean up and return
					} else {
						// A failed insert keeps the action "A" but copies the posted values into
						// CurrentValue. The form is then shown again with the user's input and the
						// message AddRow stored.
						RestoreFormValues(); // Add failed, restore form values
					}
					break;
			}

			// Render row based on row type
			Admins.RowType = EW_ROWTYPE_ADD;  // Render add type
			// Every path that reaches this line renders as an add row: a blank form, a copy whose
			// values came from LoadRow, and a failed insert or validation.
			RenderRow();
		}

		// Get upload files
		public void GetUploadFiles() {
		}

		// Load default values
		public void LoadDefaultValues() {
			// Only AdminsDate gets a default, the current date. RenderRow formats it with the same
			// format code 7 that AddRow uses to unformat it.
			Admins.AdminsDate.CurrentValue = ew_CurrentDate();
		}

		// Load form values
		public void LoadFormValues() {
			// Each field takes its new value from the "x_" form input and its previous value from
			// the matching "o_" input. AdminsID reads only its "x_" value and gets no old value.
			Admins.AdminsActive.FormValue = ObjForm.GetValue("x_AdminsActive");
			Admins.AdminsActive.OldValue = ObjForm.GetValue("o_AdminsActive");
			Admins.AdminsCommission.FormValue = ObjForm.GetValue("x_AdminsCommission");
			Admins.AdminsCommission.OldValue = ObjForm.GetValue("o_AdminsCommission");
			Admins.AdminsLevel.FormValue = ObjForm.GetValue("x_AdminsLevel");
			Admins.AdminsLevel.OldValue = ObjForm.GetValue("o_AdminsLevel");
			Admins.AdminsCallcenter.FormValue = ObjForm.GetValue("x_AdminsCallcenter");
			Admins.AdminsCallcenter.OldValue = ObjForm.GetValue("o_AdminsCallcenter");
			Admins.AdminsName.FormValue = ObjForm.GetValue("x_AdminsName");
			Admins.AdminsName.OldValue = ObjForm.GetValue("o_AdminsName");
			Admins.AdminsNickname.FormValue = ObjForm.GetValue("x_AdminsNickname");
			Admins.AdminsNickname.OldValue = ObjForm.GetValue("o_AdminsNickname");
			Admins.AdminsUser.FormValue = ObjForm.GetValue("x_AdminsUser");
			Admins.AdminsUser.OldValue = ObjForm.GetValue("o_AdminsUser");
			Admins.AdminsPass.FormValue = ObjForm.GetValue("x_AdminsPass");
			Admins.AdminsPass.OldValue = ObjForm.GetValue("o_AdminsPass");
			Admins.AdminsEmail.FormValue = ObjForm.GetValue("x_AdminsEmail");
			Admins.AdminsEmail.OldValue = ObjForm.GetValue("o_AdminsEmail");
			Admins.AdminsBirthDate.FormValue = ObjForm.GetValue("x_AdminsBirthDate");
			Admins.AdminsBirthDate.OldValue = ObjForm.GetValue("o_AdminsBirthDate");
			Admins.AdminsPhone.FormValue = ObjForm.GetValue("x_AdminsPhone");
			Admins.AdminsPhone.OldValue = ObjForm.GetValue("o_AdminsPhone");
			Admins.AdminsHandy.FormValue = ObjForm.GetValue("x_AdminsHandy");
			Admins.AdminsHandy.OldValue = ObjForm.GetValue("o_AdminsHandy");
			Admins.AdminsAddress.FormValue = ObjForm.GetValue("x_AdminsAddress");
			Admins.AdminsAddress.OldValue = ObjForm.GetValue("o_AdminsAddress");
			Admins.AdminsDate.FormValue = ObjForm.GetValue("x_AdminsDate");
			Admins.AdminsDate.OldValue = ObjForm.GetValue("o_AdminsDate");
			Admins.AdminsBank.FormValue = ObjForm.GetValue("x_AdminsBank");
			Admins.AdminsBank.OldValue = ObjForm.GetValue("o_AdminsBank");
			Admins.AdminsBankCode.FormValue = ObjForm.GetValue("x_AdminsBankCode");
			Admins.AdminsBankCode.OldValue = ObjForm.GetValue("o_AdminsBankCode");
			Admins.AdminsAccount.FormValue = ObjForm.GetValue("x_AdminsAccount");
			Admins.AdminsAccount.OldValue = ObjForm.GetValue("o_AdminsAccount");
			Admins.AdminsTCKimlik.FormValue = ObjForm.GetValue("x_AdminsTCKimlik");
			Admins.AdminsTCKimlik.OldValue = ObjForm.GetValue("o_AdminsTCKimlik");
			Admins.AdminsSSKNumber.FormValue = ObjForm.GetValue("x_AdminsSSKNumber");
			Admins.AdminsSSKNumber.OldValue = ObjForm.GetValue("o_AdminsSSKNumber");
			Admins.AdminsSSKStartDate.FormValue = ObjForm.GetValue("x_AdminsSSKStartDate");
			Admins.AdminsSSKStartDate.OldValue = ObjForm.GetValue("o_AdminsSSKStartDate");
			Admins.AdminsSSKEndDate.FormValue = ObjForm.GetValue("x_AdminsSSKEndDate");
			Admins.AdminsSSKEndDate.OldValue = ObjForm.GetValue("o_AdminsSSKEndDate");
			Admins.AdminsParentID.FormValue = ObjForm.GetValue("x_AdminsParentID");
			Admins.AdminsParentID.OldValue = ObjForm.GetValue("o_AdminsParentID");
			Admins.AdminsCallType.FormValue = ObjForm.GetValue("x_AdminsCallType");
			Admins.AdminsCallType.OldValue = ObjForm.GetValue("o_AdminsCallType");
			Admins.AdminsBranches.FormValue = ObjForm.GetValue("x_AdminsBranches");
			Admins.AdminsBranches.OldValue = ObjForm.GetValue("o_AdminsBranches");
			Admins.AdminsProfile.FormValue = ObjForm.GetValue("x_AdminsProfile");
			Admins.AdminsProfile.OldValue = ObjForm.GetValue("o_AdminsProfile");
			Admins.AdminsID.FormValue = ObjForm.GetValue("x_AdminsID");
		}

		// Restore form values
		public void RestoreFormValues() {
			// Copies each posted FormValue into CurrentValue. RenderRow's add branch builds the
			// edit values from CurrentValue, so this step puts the user's input back on the form.
			Admins.AdminsActive.CurrentValue = Admins.AdminsActive.FormValue;
			Admins.AdminsCommission.CurrentValue = Admins.AdminsCommission.FormValue;
			Admins.AdminsLevel.CurrentValue = Admins.AdminsLevel.FormValue;
			Admins.AdminsCallcenter.CurrentValue = Admins.AdminsCallcenter.FormValue;
			Admins.AdminsName.CurrentValue = Admins.AdminsName.FormValue;
			Admins.AdminsNickname.CurrentValue = Admins.AdminsNickname.FormValue;
			Admins.AdminsUser.CurrentValue = Admins.AdminsUser.FormValue;
			Admins.AdminsPass.CurrentValue = Admins.AdminsPass.FormValue;
			Admins.AdminsEmail.CurrentValue = Admins.AdminsEmail.FormValue;
			Admins.AdminsBirthDate.CurrentValue = Admins.AdminsBirthDate.FormValue;
			Admins.AdminsPhone.CurrentValue = Admins.AdminsPhone.FormValue;
			Admins.AdminsHandy.CurrentValue = Admins.AdminsHandy.FormValue;
			Admins.AdminsAddress.CurrentValue = Admins.AdminsAddress.FormValue;
			Admins.AdminsDate.CurrentValue = Admins.AdminsDate.FormValue;
			Admins.AdminsBank.CurrentValue = Admins.AdminsBank.FormValue;
			Admins.AdminsBankCode.CurrentValue = Admins.AdminsBankCode.FormValue;
			Admins.AdminsAccount.CurrentValue = Admins.AdminsAccount.FormValue;
			Admins.AdminsTCKimlik.CurrentValue = Admins.AdminsTCKimlik.FormValue;
			Admins.AdminsSSKNumber.CurrentValue = Admins.AdminsSSKNumber.FormValue;
			Admins.AdminsSSKStartDate.CurrentValue = Admins.AdminsSSKStartDate.FormValue;
			Admins.AdminsSSKEndDate.CurrentValue = Admins.AdminsSSKEndDate.FormValue;
			Admins.AdminsParentID.CurrentValue = Admins.AdminsParentID.FormValue;
			Admins.AdminsCallType.CurrentValue = Admins.AdminsCallType.FormValue;
			Admins.AdminsBranches.CurrentValue = Admins.AdminsBranches.FormValue;
			Admins.AdminsProfile.CurrentValue = Admins.AdminsProfile.FormValue;
			Admins.AdminsID.CurrentValue = Admins.AdminsID.FormValue;
		}

		// Load row based on key values
		public bool LoadRow() {
			// The key filter is built first, and Row_Selecting may rewrite it by reference. Only
			// the first row of Admins.SQL is read. No row, or any exception while querying or
			// loading, returns false. The finally block closes the temporary reader, including on
			// the early returns.
			OdbcDataReader RsRow = null;
			string sFilter = Admins.KeyFilter;

			// Call Row Selecting event
			Admins.Row_Selecting(ref sFilter);

			// Load SQL based on filter
			Admins.CurrentFilter = sFilter;
			string sSql = Admins.SQL;
			try {
				RsRow = Conn.GetTempDataReader(sSql);
				if (!RsRow.Read()) {
					return false;
				} else {
					// Row_Selected runs only after the values are loaded, so it sees a populated
					// table object.
					this.LoadRowValues(ref RsRow); // Load row values
					Admins.Row_Selected((DbDataReader)RsRow);
					return true;
				}
			}
			catch {
				return false;
			}
			finally {
				Conn.CloseTempDataReader();
			}
		}

		// Load row values from recordset
		public void LoadRowValues(ref OdbcDataReader RsRow) {
			// AdminsID is loaded along with the edited fields, so the source key stays on the
			// table object during a copy.
			Admins.AdminsID.DbValue = RsRow["AdminsID"];
			// The two flag columns are turned into the strings "1" and "0", the same values
			// RenderRow uses for their options and compares in view mode. AddRow turns them back
			// into booleans.
			Admins.AdminsActive.DbValue = (ew_ConvertToBool(RsRow["AdminsActive"]) ? "1" : "0"); // Set stage 1
			Admins.AdminsCommission.DbValue = (ew_ConvertToBool(RsRow["AdminsCommission"]) ? "1" : "0"); // Set stage 1
			Admins.AdminsLevel.DbValue = RsRow["AdminsLevel"];
			Admins.AdminsCallcenter.DbValue = RsRow["AdminsCallcenter"];
			Admins.AdminsName.DbValue = RsRow["AdminsName"];
			Admins.AdminsNickname.DbValue = RsRow["AdminsNickname"];
			Admins.AdminsUser.DbValue = RsRow["AdminsUser"];
			Admins.AdminsPass.DbValue = RsRow["AdminsPass"];
			Admins.AdminsEmail.DbValue = RsRow["AdminsEmail"];
			Admins.AdminsBirthDate.DbValue = RsRow["AdminsBirthDate"];
			Admins.AdminsPhone.DbValue = RsRow["AdminsPhone"];
			Admins.AdminsHandy.DbValue = RsRow["AdminsHandy"];
			Admins.AdminsAddress.DbValue = RsRow["AdminsAddress"];
			Admins.AdminsDate.DbValue = RsRow["AdminsDate"];
			Admins.AdminsBank.DbValue = RsRow["AdminsBank"];
			Admins.AdminsBankCode.DbValue = RsRow["AdminsBankCode"];
			Admins.AdminsAccount.DbValue = RsRow["AdminsAccount"];
			Admins.AdminsTCKimlik.DbValue = RsRow["AdminsTCKimlik"];
			Admins.AdminsSSKNumber.DbValue = RsRow["AdminsSSKNumber"];
			Admins.AdminsSSKStartDate.DbValue = RsRow["AdminsSSKStartDate"];
			Admins.AdminsSSKEndDate.DbValue = RsRow["AdminsSSKEndDate"];
			Admins.AdminsParentID.DbValue = RsRow["AdminsParentID"];
			Admins.AdminsCallType.DbValue = RsRow["AdminsCallType"];
			Admins.AdminsBranches.DbValue = RsRow["AdminsBranches"];
			Admins.AdminsProfile.DbValue = RsRow["AdminsProfile"];
		}

	#endregion

	#region "Render row values based on field settings"

		// Render row values based on field settings
		public void RenderRow() {

			// Call Row Rendering event
			Admins.Row_Rendering();

			// Common render codes for all row types
			// AdminsActive
			Admins.AdminsActive.CellCssStyle = "";
			// Every field's cell style, class and attribute collections are reset before either
			// branch runs, so nothing set in an earlier render carries over.
			Admins.AdminsActive.CellCssClass = "";
			Admins.AdminsActive.CellAttrs.Clear();
			Admins.AdminsActive.ViewAttrs.Clear();
			Admins.AdminsActive.EditAttrs.Clear();

			// AdminsCommission
			Admins.AdminsCommission.CellCssStyle = "";
			Admins.AdminsCommission.CellCssClass = "";
			Admins.AdminsCommission.CellAttrs.Clear();
			Admins.AdminsCommission.ViewAttrs.Clear();
			Admins.AdminsCommission.EditAttrs.Clear();

			// AdminsLevel
			Admins.AdminsLevel.CellCssStyle = "";
			Admins.AdminsLevel.CellCssClass = "";
			Admins.AdminsLevel.CellAttrs.Clear();
			Admins.AdminsLevel.ViewAttrs.Clear();
			Admins.AdminsLevel.EditAttrs.Clear();

			// AdminsCallcenter
			Admins.AdminsCallcenter.CellCssStyle = "";
			Admins.AdminsCallcenter.CellCssClass = "";
			Admins.AdminsCallcenter.CellAttrs.Clear();
			Admins.AdminsCallcenter.ViewAttrs.Clear();
			Admins.AdminsCallcenter.EditAttrs.Clear();

			// AdminsName
			Admins.AdminsName.CellCssStyle = "";
			Admins.AdminsName.CellCssClass = "";
			Admins.AdminsName.CellAttrs.Clear();
			Admins.AdminsName.ViewAttrs.Clear();
			Admins.AdminsName.EditAttrs.Clear();

			// AdminsNickname
			Admins.AdminsNickname.CellCssStyle = "";
			Admins.AdminsNickname.CellCssClass = "";
			Admins.AdminsNickname.CellAttrs.Clear();
			Admins.AdminsNickname.ViewAttrs.Clear();
			Admins.AdminsNickname.EditAttrs.Clear();

			// AdminsUser
			Admins.AdminsUser.CellCssStyle = "";
			Admins.AdminsUser.CellCssClass = "";
			Admins.AdminsUser.CellAttrs.Clear();
			Admins.AdminsUser.ViewAttrs.Clear();
			Admins.AdminsUser.EditAttrs.Clear();

			// AdminsPass
			Admins.AdminsPass.CellCssStyle = "";
			Admins.AdminsPass.CellCssClass = "";
			Admins.AdminsPass.CellAttrs.Clear();
			Admins.AdminsPass.ViewAttrs.Clear();
			Admins.AdminsPass.EditAttrs.Clear();

			// AdminsEmail
			Admins.AdminsEmail.CellCssStyle = "";
			Admins.AdminsEmail.CellCssClass = "";
			Admins.AdminsEmail.CellAttrs.Clear();
			Admins.AdminsEmail.ViewAttrs.Clear();
			Admins.AdminsEmail.EditAttrs.Clear();

			// AdminsBirthDate
			Admins.AdminsBirthDate.CellCssStyle = "";
			Admins.AdminsBirthDate.CellCssClass = "";
			Admins.AdminsBirthDate.CellAttrs.Clear();
			Admins.AdminsBirthDate.ViewAttrs.Clear();
			Admins.AdminsBirthDate.EditAttrs.Clear();

			// AdminsPhone
			Admins.AdminsPhone.CellCssStyle = "";
			Admins.AdminsPhone.CellCssClass = "";
			Admins.AdminsPhone.CellAttrs.Clear();
			Admins.AdminsPhone.ViewAttrs.Clear();
			Admins.AdminsPhone.EditAttrs.Clear();

			// AdminsHandy
			Admins.AdminsHandy.CellCssStyle = "";
			Admins.AdminsHandy.CellCssClass = "";
			Admins.AdminsHandy.CellAttrs.Clear();
			Admins.AdminsHandy.ViewAttrs.Clear();
			Admins.AdminsHandy.EditAttrs.Clear();

			// AdminsAddress
			Admins.AdminsAddress.CellCssStyle = "";
			Admins.AdminsAddress.CellCssClass = "";
			Admins.AdminsAddress.CellAttrs.Clear();
			Admins.AdminsAddress.ViewAttrs.Clear();
			Admins.AdminsAddress.EditAttrs.Clear();

			// AdminsDate
			Admins.AdminsDate.CellCssStyle = "";
			Admins.AdminsDate.CellCssClass = "";
			Admins.AdminsDate.CellAttrs.Clear();
			Admins.AdminsDate.ViewAttrs.Clear();
			Admins.AdminsDate.EditAttrs.Clear();

			// AdminsBank
			Admins.AdminsBank.CellCssStyle = "";
			Admins.AdminsBank.CellCssClass = "";
			Admins.AdminsBank.CellAttrs.Clear();
			Admins.AdminsBank.ViewAttrs.Clear();
			Admins.AdminsBank.EditAttrs.Clear();

			// AdminsBankCode
			Admins.AdminsBankCode.CellCssStyle = "";
			Admins.AdminsBankCode.CellCssClass = "";
			Admins.AdminsBankCode.CellAttrs.Clear();
			Admins.AdminsBankCode.ViewAttrs.Clear();
			Admins.AdminsBankCode.EditAttrs.Clear();

			// AdminsAccount
			Admins.AdminsAccount.CellCssStyle = "";
			Admins.AdminsAccount.CellCssClass = "";
			Admins.AdminsAccount.CellAttrs.Clear();
			Admins.AdminsAccount.ViewAttrs.Clear();
			Admins.AdminsAccount.EditAttrs.Clear();

			// AdminsTCKimlik
			Admins.AdminsTCKimlik.CellCssStyle = "";
			Admins.AdminsTCKimlik.CellCssClass = "";
			Admins.AdminsTCKimlik.CellAttrs.Clear();
			Admins.AdminsTCKimlik.ViewAttrs.Clear();
			Admins.AdminsTCKimlik.EditAttrs.Clear();

			// AdminsSSKNumber
			Admins.AdminsSSKNumber.CellCssStyle = "";
			Admins.AdminsSSKNumber.CellCssClass = "";
			Admins.AdminsSSKNumber.CellAttrs.Clear();
			Admins.AdminsSSKNumber.ViewAttrs.Clear();
			Admins.AdminsSSKNumber.EditAttrs.Clear();

			// AdminsSSKStartDate
			Admins.AdminsSSKStartDate.CellCssStyle = "";
			Admins.AdminsSSKStartDate.CellCssClass = "";
			Admins.AdminsSSKStartDate.CellAttrs.Clear();
			Admins.AdminsSSKStartDate.ViewAttrs.Clear();
			Admins.AdminsSSKStartDate.EditAttrs.Clear();

			// AdminsSSKEndDate
			Admins.AdminsSSKEndDate.CellCssStyle = "";
			Admins.AdminsSSKEndDate.CellCssClass = "";
			Admins.AdminsSSKEndDate.CellAttrs.Clear();
			Admins.AdminsSSKEndDate.ViewAttrs.Clear();
			Admins.AdminsSSKEndDate.EditAttrs.Clear();

			// AdminsParentID
			Admins.AdminsParentID.CellCssStyle = "";
			Admins.AdminsParentID.CellCssClass = "";
			Admins.AdminsParentID.CellAttrs.Clear();
			Admins.AdminsParentID.ViewAttrs.Clear();
			Admins.AdminsParentID.EditAttrs.Clear();

			// AdminsCallType
			Admins.AdminsCallType.CellCssStyle = "";
			Admins.AdminsCallType.CellCssClass = "";
			Admins.AdminsCallType.CellAttrs.Clear();
			Admins.AdminsCallType.ViewAttrs.Clear();
			Admins.AdminsCallType.EditAttrs.Clear();

			// AdminsBranches
			Admins.AdminsBranches.CellCssStyle = "";
			Admins.AdminsBranches.CellCssClass = "";
			Admins.AdminsBranches.CellAttrs.Clear();
			Admins.AdminsBranches.ViewAttrs.Clear();
			Admins.AdminsBranches.EditAttrs.Clear();

			// AdminsProfile
			Admins.AdminsProfile.CellCssStyle = "";
			Admins.AdminsProfile.CellCssClass = "";
			Admins.AdminsProfile.CellAttrs.Clear();
			Admins.AdminsProfile.ViewAttrs.Clear();
			Admins.AdminsProfile.EditAttrs.Clear();
			// The view branch builds display text for each field. Page_Main sets RowType to add
			// before calling RenderRow, so this page takes the add branch unless Row_Rendering
			// changes RowType.
			if (Admins.RowType == EW_ROWTYPE_VIEW) {  // View row

				// AdminsActive
				if (Convert.ToString(Admins.AdminsActive.CurrentValue) == "1") {
					// A stored "1" shows as "+", and any other value shows as "-".
					Admins.AdminsActive.ViewValue = "+";
				} else {
					Admins.AdminsActive.ViewValue = "-";
				}
				Admins.AdminsActive.CssStyle = "font-weight:bold;text-align:center;";
				Admins.AdminsActive.CssClass = "";
				Admins.AdminsActive.ViewCustomAttributes = "";

				// AdminsCommission
				if (Convert.ToString(Admins.AdminsCommission.CurrentValue) == "1") {
					// A "1" shows the first label and any other value the second. These are the
					// same two labels offered as options in the add branch.
					Admins.AdminsCommission.ViewValue = "Komission";
				} else {
					Admins.AdminsCommission.ViewValue = "Festlohn";
				}
				Admins.AdminsCommission.CssStyle = "";
				Admins.AdminsCommission.CssClass = "";
				Admins.AdminsCommission.ViewCustomAttributes = "";

				// AdminsLevel
				if ((Security.CurrentUserLevel & EW_ALLOW_ADMIN) == EW_ALLOW_ADMIN) {
					if (ew_NotEmpty(Admins.AdminsLevel.CurrentValue)) {
						// Trace for a level of 3: the query becomes SELECT [UserLevelName] FROM
						// [UserLevels] WHERE ([UserLevelID] > 0) AND ([UserLevelID] = 3) ORDER BY
						// [UserLevelID] Asc. A level of 0 or below is excluded by the first
						// condition, so its raw value is shown instead of a name.
						sFilterWrk = "[UserLevelID] = " + ew_AdjustSql(Admins.AdminsLevel.CurrentValue);
					sSqlWrk = "SELECT [UserLevelName] FROM [UserLevels]";
					sWhereWrk = "";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "([UserLevelID] > 0)";
					if (sFilterWrk != "") {
				         if (sWhereWrk != "") sWhereWrk += " AND ";
						   sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [UserLevelID] Asc";
						drWrk = Conn.GetTempDataReader(sSqlWrk);
						if (drWrk.Read()) {
						Admins.AdminsLevel.ViewValue = drWrk["UserLevelName"]; // Display Text Value
						} else {
						// When no matching name is found, the raw stored value is shown.
						Admins.AdminsLevel.ViewValue = Admins.AdminsLevel.CurrentValue;
						}
						Conn.CloseTempDataReader();
					} else {
						Admins.AdminsLevel.ViewValue = DBNull.Value;
					}
				} else {
					Admins.AdminsLevel.ViewValue = "********";
				}
				Admins.AdminsLevel.CssStyle = "";
				Admins.AdminsLevel.CssClass = "";
				Admins.AdminsLevel.ViewCustomAttributes = "";

				// AdminsCallcenter
				if (ew_NotEmpty(Admins.AdminsCallcenter.CurrentValue)) {
					// The callcenter, parent and call type fields follow the same lookup pattern.
					// A non-empty ID is resolved to a name by a query whose first row is used, and
					// an unknown ID falls back to the ID itself. An empty value becomes DBNull,
					// which Convert.ToString turns into "" before upper-casing.
					sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(Admins.AdminsCallcenter.CurrentValue);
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
						Admins.AdminsCallcenter.ViewValue = drWrk["CallcentersName"]; // Display Text Value
					} else {
						Admins.AdminsCallcenter.ViewValue = Admins.AdminsCallcenter.CurrentValue;
					}
					// Each lookup closes its temporary reader before the next field's lookup opens
					// another.
					Conn.CloseTempDataReader();
				} else {
					Admins.AdminsCallcenter.ViewValue = DBNull.Value;
				}
				Admins.AdminsCallcenter.ViewValue = Convert.ToString(Admins.AdminsCallcenter.ViewValue).ToUpper();
				Admins.AdminsCallcenter.CssStyle = "";
				Admins.AdminsCallcenter.CssClass = "";
				Admins.AdminsCallcenter.ViewCustomAttributes = "";

				// AdminsName
				Admins.AdminsName.ViewValue = Admins.AdminsName.CurrentValue;
				// Names and nicknames display in upper case, and user names and e-mail addresses
				// in lower case. Only the display text changes, not CurrentValue.
				Admins.AdminsName.ViewValue = Convert.ToString(Admins.AdminsName.ViewValue).ToUpper();
				Admins.AdminsName.CssStyle = "font-weight:bold;";
				Admins.AdminsName.CssClass = "";
				Admins.AdminsName.ViewCustomAttributes = "";

				// AdminsNickname
				Admins.AdminsNickname.ViewValue = Admins.AdminsNickname.CurrentValue;
				Admins.AdminsNickname.ViewValue = Convert.ToString(Admins.AdminsNickname.ViewValue).ToUpper();
				Admins.AdminsNickname.CssStyle = "";
				Admins.AdminsNickname.CssClass = "";
				Admins.AdminsNickname.ViewCustomAttributes = "";

				// AdminsUser
				Admins.AdminsUser.ViewValue = Admins.AdminsUser.CurrentValue;
				Admins.AdminsUser.ViewValue = Convert.ToString(Admins.AdminsUser.ViewValue).ToLower();
				Admins.AdminsUser.CssStyle = "";
				Admins.AdminsUser.CssClass = "";
				Admins.AdminsUser.ViewCustomAttributes = "";

				// AdminsPass
				Admins.AdminsPass.ViewValue = "********";
				Admins.AdminsPass.ViewValue = Convert.ToString(Admins.AdminsPass.ViewValue).Trim();
				Admins.AdminsPass.CssStyle = "";
				Admins.AdminsPass.CssClass = "";
				Admins.AdminsPass.ViewCustomAttributes = "";

				// AdminsEmail
				Admins.AdminsEmail.ViewValue = Admins.AdminsEmail.CurrentValue;
				Admins.AdminsEmail.ViewValue = Convert.ToString(Admins.AdminsEmail.ViewValue).ToLower();
				Admins.AdminsEmail.CssStyle = "";
				Admins.AdminsEmail.CssClass = "";
				Admins.AdminsEmail.ViewCustomAttributes = "";

				// AdminsBirthDate
				Admins.AdminsBirthDate.ViewValue = Admins.AdminsBirthDate.CurrentValue;
				// Date fields are formatted with format code 7, the same code used for their edit
				// values and for unformatting in AddRow.
				Admins.AdminsBirthDate.ViewValue = ew_FormatDateTime(Admins.AdminsBirthDate.ViewValue, 7);
				Admins.AdminsBirthDate.CssStyle = "";
				Admins.AdminsBirthDate.CssClass = "";
				Admins.AdminsBirthDate.ViewCustomAttributes = "";

				// AdminsPhone
				Admins.AdminsPhone.ViewValue = Admins.AdminsPhone.CurrentValue;
				Admins.AdminsPhone.CssStyle = "";
				Admins.AdminsPhone.CssClass = "";
				Admins.AdminsPhone.ViewCustomAttributes = "";

				// AdminsHandy
				Admins.AdminsHandy.ViewValue = Admins.AdminsHandy.CurrentValue;
				Admins.AdminsHandy.CssStyle = "";
				Admins.AdminsHandy.CssClass = "";
				Admins.AdminsHandy.ViewCustomAttributes = "";

				// AdminsAddress
				Admins.AdminsAddress.ViewValue = Admins.AdminsAddress.CurrentValue;
				Admins.AdminsAddress.CssStyle = "";
				Admins.AdminsAddress.CssClass = "";
				Admins.AdminsAddress.ViewCustomAttributes = "";

				// AdminsDate
				Admins.AdminsDate.ViewValue = Admins.AdminsDate.CurrentValue;
				Admins.AdminsDate.ViewValue = ew_FormatDateTime(Admins.AdminsDate.ViewValue, 7);
				Admins.AdminsDate.CssStyle = "";
				Admins.AdminsDate.CssClass = "";
				Admins.AdminsDate.ViewCustomAttributes = "";

				// AdminsBank
				Admins.AdminsBank.ViewValue = Admins.AdminsBank.CurrentValue;
				Admins.AdminsBank.ViewValue = Convert.ToString(Admins.AdminsBank.ViewValue).ToUpper();
				Admins.AdminsBank.CssStyle = "";
				Admins.AdminsBank.CssClass = "";
				Admins.AdminsBank.ViewCustomAttributes = "";

				// AdminsBankCode
				Admins.AdminsBankCode.ViewValue = Admins.AdminsBankCode.CurrentValue;
				// BankCode, Account, TCKimlik, SSKNumber and Profile are only trimmed and keep
				// their case.
				Admins.AdminsBankCode.ViewValue = Convert.ToString(Admins.AdminsBankCode.ViewValue).Trim();
				Admins.AdminsBankCode.CssStyle = "";
				Admins.AdminsBankCode.CssClass = "";
				Admins.AdminsBankCode.ViewCustomAttributes = "";

				// AdminsAccount
				Admins.AdminsAccount.ViewValue = Admins.AdminsAccount.CurrentValue;
				Admins.AdminsAccount.ViewValue = Convert.ToString(Admins.AdminsAccount.ViewValue).Trim();
				Admins.AdminsAccount.CssStyle = "";
				Admins.AdminsAccount.CssClass = "";
				Admins.AdminsAccount.ViewCustomAttributes = "";

				// AdminsTCKimlik
				Admins.AdminsTCKimlik.ViewValue = Admins.AdminsTCKimlik.CurrentValue;
				Admins.AdminsTCKimlik.ViewValue = Convert.ToString(Admins.AdminsTCKimlik.ViewValue).Trim();
				Admins.AdminsTCKimlik.CssStyle = "";
				Admins.AdminsTCKimlik.CssClass = "";
				Admins.AdminsTCKimlik.ViewCustomAttributes = "";

				// AdminsSSKNumber
				Admins.AdminsSSKNumber.ViewValue = Admins.AdminsSSKNumber.CurrentValue;
				Admins.AdminsSSKNumber.ViewValue = Convert.ToString(Admins.AdminsSSKNumber.ViewValue).Trim();
				Admins.AdminsSSKNumber.CssStyle = "";
				Admins.AdminsSSKNumber.CssClass = "";
				Admins.AdminsSSKNumber.ViewCustomAttributes = "";

				// AdminsSSKStartDate
				Admins.AdminsSSKStartDate.ViewValue = Admins.AdminsSSKStartDate.CurrentValue;
				Admins.AdminsSSKStartDate.ViewValue = ew_FormatDateTime(Admins.AdminsSSKStartDate.ViewValue, 7);
				Admins.AdminsSSKStartDate.CssStyle = "";
				Admins.AdminsSSKStartDate.CssClass = "";
				Admins.AdminsSSKStartDate.ViewCustomAttributes = "";

				// AdminsSSKEndDate
				Admins.AdminsSSKEndDate.ViewValue = Admins.AdminsSSKEndDate.CurrentValue;
				Admins.AdminsSSKEndDate.ViewValue = ew_FormatDateTime(Admins.AdminsSSKEndDate.ViewValue, 7);
				Admins.AdminsSSKEndDate.CssStyle = "";
				Admins.AdminsSSKEndDate.CssClass = "";
				Admins.AdminsSSKEndDate.ViewCustomAttributes = "";

				// AdminsParentID
				if (ew_NotEmpty(Admins.AdminsParentID.CurrentValue)) {
					sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Admins.AdminsParentID.CurrentValue);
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
						Admins.AdminsParentID.ViewValue = drWrk["AdminsName"]; // Display Text Value
					} else {
						Admins.AdminsParentID.ViewValue = Admins.AdminsParentID.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Admins.AdminsParentID.ViewValue = DBNull.Value;
				}
				Admins.AdminsParentID.ViewValue = Convert.ToString(Admins.AdminsParentID.ViewValue).ToUpper();
				Admins.AdminsParentID.CssStyle = "";
				Admins.AdminsParentID.CssClass = "";
				Admins.AdminsParentID.ViewCustomAttributes = "";

				// AdminsCallType
				if (ew_NotEmpty(Admins.AdminsCallType.CurrentValue)) {
					sFilterWrk = "[CallTypesID] = " + ew_AdjustSql(Admins.AdminsCallType.CurrentValue);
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
						Admins.AdminsCallType.ViewValue = drWrk["CallTypesType"]; // Display Text Value
					} else {
						Admins.AdminsCallType.ViewValue = Admins.AdminsCallType.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Admins.AdminsCallType.ViewValue = DBNull.Value;
				}
				Admins.AdminsCallType.ViewValue = Convert.ToString(Admins.AdminsCallType.ViewValue).ToUpper();
				Admins.AdminsCallType.CssStyle = "";
				Admins.AdminsCallType.CssClass = "";
				Admins.AdminsCallType.ViewCustomAttributes = "";

				// AdminsBranches
				if (ew_NotEmpty(Admins.AdminsBranches.CurrentValue)) {
					// AdminsBranches holds a comma-separated list of callcenter IDs. Trace for "2,
					// 5": each piece is trimmed, and the filter becomes [CallcentersID] = 2 OR
					// [CallcentersID] = 5, wrapped in parentheses in the WHERE clause.
					arwrk = Convert.ToString(Admins.AdminsBranches.CurrentValue).Split(',');
					sFilterWrk = "";
					foreach (string ariwrk in arwrk) {
						if (sFilterWrk != "") sFilterWrk += " OR ";
						sFilterWrk += "[CallcentersID] = " + ew_AdjustSql(ariwrk.Trim());
					}
					sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
					sWhereWrk = "";
					if (sFilterWrk != "") {
				         if (sWhereWrk != "") sWhereWrk += " AND ";
						   sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [CallcentersName] Asc";
					// The matching names are joined in name order, with
					// ew_ViewOptionSeparator(index) between entries and none after the last. IDs
					// without a matching row simply drop out of the display. Example: names "B"
					// and "A" give "A", separator, "B", and the whole text is then upper-cased.
					RsWrk = Conn.GetRows(sSqlWrk);
					Admins.AdminsBranches.ViewValue = "";
					for (int iwrk = 0; iwrk < RsWrk.Count; iwrk++) {
						odwrk = (OrderedDictionary)RsWrk[iwrk];
						Admins.AdminsBranches.ViewValue = Convert.ToString(Admins.AdminsBranches.ViewValue) + odwrk["CallcentersName"];
						if (iwrk < RsWrk.Count - 1)
							Admins.AdminsBranches.ViewValue += ew_ViewOptionSeparator(iwrk);
					}
				} else {
					Admins.AdminsBranches.ViewValue = DBNull.Value;
				}
				Admins.AdminsBranches.ViewValue = Convert.ToString(Admins.AdminsBranches.ViewValue).ToUpper();
				Admins.AdminsBranches.CssStyle = "";
				Admins.AdminsBranches.CssClass = "";
				Admins.AdminsBranches.ViewCustomAttributes = "";

				// AdminsProfile
				Admins.AdminsProfile.ViewValue = Admins.AdminsProfile.CurrentValue;
				Admins.AdminsProfile.ViewValue = Convert.ToString(Admins.AdminsProfile.ViewValue).Trim();
				Admins.AdminsProfile.CssStyle = "";
				Admins.AdminsProfile.CssClass = "";
				Admins.AdminsProfile.ViewCustomAttributes = "";

				// AdminsActive
				Admins.AdminsActive.HrefValue = "";
				Admins.AdminsActive.TooltipValue = "";

				// AdminsCommission
				Admins.AdminsCommission.HrefValue = "";
				Admins.AdminsCommission.TooltipValue = "";

				// AdminsLevel
				Admins.AdminsLevel.HrefValue = "";
				Admins.AdminsLevel.TooltipValue = "";

				// AdminsCallcenter
				Admins.AdminsCallcenter.HrefValue = "";
				Admins.AdminsCallcenter.TooltipValue = "";

				// AdminsName
				if (!Convert.IsDBNull(Admins.AdminsID.CurrentValue)) {
					// The name links to the AdminsID text, preferring its ViewValue when that is
					// non-empty. During export the link is turned into a full URL, and without a
					// key there is no link.
					Admins.AdminsName.HrefValue = (ew_NotEmpty(Admins.AdminsID.ViewValue)) ? Convert.ToString(Admins.AdminsID.ViewValue) : Convert.ToString(Admins.AdminsID.CurrentValue); // Add prefix/suffix
					if (Admins.Export != "") Admins.AdminsName.HrefValue = ew_ConvertFullUrl(Convert.ToString(Admins.AdminsName.HrefValue)); // Convert to full URL
				} else {
					Admins.AdminsName.HrefValue = "";
				}
				Admins.AdminsName.TooltipValue = "";

				// AdminsNickname
				Admins.AdminsNickname.HrefValue = "";
				Admins.AdminsNickname.TooltipValue = "";

				// AdminsUser
				Admins.AdminsUser.HrefValue = "";
				Admins.AdminsUser.TooltipValue = "";

				// AdminsPass
				Admins.AdminsPass.HrefValue = "";
				Admins.AdminsPass.TooltipValue = "";

				// AdminsEmail
				Admins.AdminsEmail.HrefValue = "";
				Admins.AdminsEmail.TooltipValue = "";

				// AdminsBirthDate
				Admins.AdminsBirthDate.HrefValue = "";
				Admins.AdminsBirthDate.TooltipValue = "";

				// AdminsPhone
				Admins.AdminsPhone.HrefValue = "";
				Admins.AdminsPhone.TooltipValue = "";

				// AdminsHandy
				Admins.AdminsHandy.HrefValue = "";
				Admins.AdminsHandy.TooltipValue = "";

				// AdminsAddress
				Admins.AdminsAddress.HrefValue = "";
				Admins.AdminsAddress.TooltipValue = "";

				// AdminsDate
				Admins.AdminsDate.HrefValue = "";
				Admins.AdminsDate.TooltipValue = "";

				// AdminsBank
				Admins.AdminsBank.HrefValue = "";
				Admins.AdminsBank.TooltipValue = "";

				// AdminsBankCode
				Admins.AdminsBankCode.HrefValue = "";
				Admins.AdminsBankCode.TooltipValue = "";

				// AdminsAccount
				Admins.AdminsAccount.HrefValue = "";
				Admins.AdminsAccount.TooltipValue = "";

				// AdminsTCKimlik
				Admins.AdminsTCKimlik.HrefValue = "";
				Admins.AdminsTCKimlik.TooltipValue = "";

				// AdminsSSKNumber
				Admins.AdminsSSKNumber.HrefValue = "";
				Admins.AdminsSSKNumber.TooltipValue = "";

				// AdminsSSKStartDate
				Admins.AdminsSSKStartDate.HrefValue = "";
				Admins.AdminsSSKStartDate.TooltipValue = "";

				// AdminsSSKEndDate
				Admins.AdminsSSKEndDate.HrefValue = "";
				Admins.AdminsSSKEndDate.TooltipValue = "";

				// AdminsParentID
				Admins.AdminsParentID.HrefValue = "";
				Admins.AdminsParentID.TooltipValue = "";

				// AdminsCallType
				Admins.AdminsCallType.HrefValue = "";
				Admins.AdminsCallType.TooltipValue = "";

				// AdminsBranches
				Admins.AdminsBranches.HrefValue = "";
				Admins.AdminsBranches.TooltipValue = "";

				// AdminsProfile
				Admins.AdminsProfile.HrefValue = "";
				Admins.AdminsProfile.TooltipValue = "";
			} else if (Admins.RowType == EW_ROWTYPE_ADD) { // Add row

				// AdminsActive
				Admins.AdminsActive.EditCustomAttributes = "";
				// Each choice list in the add branch is an ArrayList of OrderedDictionary rows,
				// with key "0" as the stored value and key "1" as the display text. Here "1"
				// displays "+" and "0" displays "-", matching the view branch.
				alwrk = new ArrayList();
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "1");
				odwrk.Add("1", "+");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "0");
				odwrk.Add("1", "-");
				alwrk.Add(odwrk);
				Admins.AdminsActive.EditValue = alwrk;

				// AdminsCommission
				Admins.AdminsCommission.EditCustomAttributes = "";
				// The commission flag uses the same two-row layout: "1" and "0", with the two
				// labels used in view mode.
				alwrk = new ArrayList();
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "1");
				odwrk.Add("1", "Komission");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "0");
				odwrk.Add("1", "Festlohn");
				alwrk.Add(odwrk);
				Admins.AdminsCommission.EditValue = alwrk;

				// AdminsLevel
				Admins.AdminsLevel.EditCustomAttributes = "";
				// The level list is built only when Security.CanAdmin is true; otherwise the edit
				// value is a mask. AddRow likewise writes AdminsLevel only when CanAdmin is true.
				if (!Security.CanAdmin) { // System admin
					Admins.AdminsLevel.EditValue = "********";
				} else {
					sFilterWrk = "";
				// The choices are levels above 0 in ID order. Disp2Fld and SelectFilterFld are
				// selected as empty strings after the ID and name columns.
				sSqlWrk = "SELECT [UserLevelID], [UserLevelName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [UserLevels]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([UserLevelID] > 0)";
				if (sFilterWrk != "") {
			         if (sWhereWrk != "") sWhereWrk += " AND ";
					   sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [UserLevelID] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				// An empty choice labelled with the PleaseSelect phrase is inserted at index 0,
				// ahead of the database rows.
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary)alwrk[0]).Add("0", "");
				((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
					Admins.AdminsLevel.EditValue = alwrk;
				}

				// AdminsCallcenter
				Admins.AdminsCallcenter.EditCustomAttributes = "";
				// A callcenter fixed in session by SetUpMasterDetail is copied into CurrentValue
				// and shown as its upper-cased name instead of a list. Without one, the user picks
				// from the callcenters list below.
				if (ew_NotEmpty(Admins.AdminsCallcenter.SessionValue)) {
					Admins.AdminsCallcenter.CurrentValue = Admins.AdminsCallcenter.SessionValue;
					if (ew_NotEmpty(Admins.AdminsCallcenter.CurrentValue)) {
						sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(Admins.AdminsCallcenter.CurrentValue);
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
						Admins.AdminsCallcenter.ViewValue = drWrk["CallcentersName"]; // Display Text Value
						} else {
						Admins.AdminsCallcenter.ViewValue = Admins.AdminsCallcenter.CurrentValue;
						}
						Conn.CloseTempDataReader();
					} else {
						Admins.AdminsCallcenter.ViewValue = DBNull.Value;
					}
					Admins.AdminsCallcenter.ViewValue = Convert.ToString(Admins.AdminsCallcenter.ViewValue).ToUpper();
					Admins.AdminsCallcenter.CssStyle = "";
					Admins.AdminsCallcenter.CssClass = "";
					Admins.AdminsCallcenter.ViewCustomAttributes = "";
				} else {
					sFilterWrk = "";
				sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
				// Only callcenters with an ID above 1 are offered. Callcenters.AddUserIDFilter
				// then receives the WHERE text and returns the version that is attached to the
				// query.
				sWhereWrk = "([CallcentersID] > 1)";
				if (sFilterWrk != "") {
			         if (sWhereWrk != "") sWhereWrk += " AND ";
					   sWhereWrk += "(" + sFilterWrk + ")";
				}
				sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary)alwrk[0]).Add("0", "");
				((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
					Admins.AdminsCallcenter.EditValue = alwrk;
				}

				// AdminsName
				Admins.AdminsName.EditCustomAttributes = "";
				// Text fields get HTML-encoded current values, while the date fields go through
				// ew_FormatDateTime with code 7 instead.
				Admins.AdminsName.EditValue = ew_HtmlEncode(Admins.AdminsName.CurrentValue);

				// AdminsNickname
				Admins.AdminsNickname.EditCustomAttributes = "";
				Admins.AdminsNickname.EditValue = ew_HtmlEncode(Admins.AdminsNickname.CurrentValue);

				// AdminsUser
				Admins.AdminsUser.EditCustomAttributes = "";
				Admins.AdminsUser.EditValue = ew_HtmlEncode(Admins.AdminsUser.CurrentValue);

				// AdminsPass
				Admins.AdminsPass.EditCustomAttributes = "";
				Admins.AdminsPass.EditValue = ew_HtmlEncode(Admins.AdminsPass.CurrentValue);

				// AdminsEmail
				Admins.AdminsEmail.EditCustomAttributes = "";
				Admins.AdminsEmail.EditValue = ew_HtmlEncode(Admins.AdminsEmail.CurrentValue);

				// AdminsBirthDate
				Admins.AdminsBirthDate.EditCustomAttributes = "";
				Admins.AdminsBirthDate.EditValue = ew_FormatDateTime(Admins.AdminsBirthDate.CurrentValue, 7);

				// AdminsPhone
				Admins.AdminsPhone.EditCustomAttributes = "";
				Admins.AdminsPhone.EditValue = ew_HtmlEncode(Admins.AdminsPhone.CurrentValue);

				// AdminsHandy
				Admins.AdminsHandy.EditCustomAttributes = "";
				Admins.AdminsHandy.EditValue = ew_HtmlEncode(Admins.AdminsHandy.CurrentValue);

				// AdminsAddress
				Admins.AdminsAddress.EditCustomAttributes = "";
				Admins.AdminsAddress.EditValue = ew_HtmlEncode(Admins.AdminsAddress.CurrentValue);

				// AdminsDate
				Admins.AdminsDate.EditCustomAttributes = "";
				Admins.AdminsDate.EditValue = ew_FormatDateTime(Admins.AdminsDate.CurrentValue, 7);

				// AdminsBank
				Admins.AdminsBank.EditCustomAttributes = "";
				Admins.AdminsBank.EditValue = ew_HtmlEncode(Admins.AdminsBank.CurrentValue);

				// AdminsBankCode
				Admins.AdminsBankCode.EditCustomAttributes = "";
				Admins.AdminsBankCode.EditValue = ew_HtmlEncode(Admins.AdminsBankCode.CurrentValue);

				// AdminsAccount
				Admins.AdminsAccount.EditCustomAttributes = "";
				Admins.AdminsAccount.EditValue = ew_HtmlEncode(Admins.AdminsAccount.CurrentValue);

				// AdminsTCKimlik
				Admins.AdminsTCKimlik.EditCustomAttributes = "";
				Admins.AdminsTCKimlik.EditValue = ew_HtmlEncode(Admins.AdminsTCKimlik.CurrentValue);

				// AdminsSSKNumber
				Admins.AdminsSSKNumber.EditCustomAttributes = "";
				Admins.AdminsSSKNumber.EditValue = ew_HtmlEncode(Admins.AdminsSSKNumber.CurrentValue);

				// AdminsSSKStartDate
				Admins.AdminsSSKStartDate.EditCustomAttributes = "";
				Admins.AdminsSSKStartDate.EditValue = ew_FormatDateTime(Admins.AdminsSSKStartDate.CurrentValue, 7);

				// AdminsSSKEndDate
				Admins.AdminsSSKEndDate.EditCustomAttributes = "";
				Admins.AdminsSSKEndDate.EditValue = ew_FormatDateTime(Admins.AdminsSSKEndDate.CurrentValue, 7);

				// AdminsParentID
				Admins.AdminsParentID.EditCustomAttributes = "";
				// A logged-in user who is not IsAdmin picks a parent from the rows allowed by
				// Admins.AddParentUserIDFilter, with no empty first choice. Everyone else picks
				// among admins whose AdminsLevel is 1, filtered through Admins.AddUserIDFilter.
				if (!Security.IsAdmin() && Security.IsLoggedIn()) { // Non system admin
				sFilterWrk = "";
				sFilterWrk = Admins.AddParentUserIDFilter("", "");
				sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [Admins]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
			         if (sWhereWrk != "") sWhereWrk += " AND ";
					   sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
				Admins.AdminsParentID.EditValue = Conn.GetRows(sSqlWrk);
				} else {
				sFilterWrk = "";
				// This query puts AdminsCallcenter in the fourth column, where the other lists
				// carry an empty SelectFilterFld. Its PleaseSelect row gets an extra empty entry
				// under key "2".
				sSqlWrk = "SELECT [AdminsID], [AdminsName], '' AS Disp2Fld, [AdminsCallcenter] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([AdminsLevel] = 1)";
				if (sFilterWrk != "") {
			         if (sWhereWrk != "") sWhereWrk += " AND ";
					   sWhereWrk += "(" + sFilterWrk + ")";
				}
				sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary)alwrk[0]).Add("0", "");
				((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
				((OrderedDictionary)alwrk[0]).Add("2", "");
				Admins.AdminsParentID.EditValue = alwrk;
				}

				// AdminsCallType
				Admins.AdminsCallType.EditCustomAttributes = "";
				// Call types are listed unfiltered in ID order. Neither this list nor the branches
				// list gets an empty first choice.
				sFilterWrk = "";
				sSqlWrk = "SELECT [CallTypesID], [CallTypesType], '' AS Disp2Fld, '' AS SelectFilterFld FROM [CallTypes]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
			         if (sWhereWrk != "") sWhereWrk += " AND ";
					   sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallTypesID] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				Admins.AdminsCallType.EditValue = alwrk;

				// AdminsBranches
				Admins.AdminsBranches.EditCustomAttributes = "";
				// The branches list uses the same ID-above-1 condition and user-ID filter as the
				// callcenter list. The view branch reads the stored value back as comma-separated
				// IDs.
				sFilterWrk = "";
				sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
				sWhereWrk = "([CallcentersID] > 1)";
				if (sFilterWrk != "") {
			         if (sWhereWrk != "") sWhereWrk += " AND ";
					   sWhereWrk += "(" + sFilterWrk + ")";
				}
				sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				Admins.AdminsBranches.EditValue = alwrk;

				// AdminsProfile
				Admins.AdminsProfile.EditCustomAttributes = "";
				Admins.AdminsProfile.EditValue = ew_HtmlEncode(Admins.AdminsProfile.CurrentValue);
			}
			// Row_Rendered runs for every row type except aggregate initialisation.
			if (Admins.RowType != EW_ROWTYPE_AGGREGATEINIT) Admins.Row_Rendered();
		}

		// Validate form
		public bool ValidateForm() {

			// Initialize form error message
			ParentPage.gsFormError = "";

			// Return validate result
			return (ParentPage.gsFormError == "");
		}

	#endregion

		// Add record
		public bool AddRow() {
			// Four gates run before any insert: the parent user ID, the master record, a duplicate
			// user name, and field conversion. Each failure stores a message and returns false.
			// Row_Inserting may then cancel. After a successful insert, the new AdminsID is
			// fetched and the row goes to Row_Inserted and the audit trail.
			bool AddRowResult = false;
			OrderedDictionary rsnew = new OrderedDictionary();
			string sFilter;
			string dbwrk;
			OdbcDataReader RsChk = null;
			string sKeyErrMsg;
			string sField1ErrMsg;

			// Check if valid User ID
			bool bValidUser = false;
			// The parent check applies only to users who have a user ID and are not IsAdmin:
			// Security.IsValidUserID must accept the chosen AdminsParentID. The
			// UnAuthorizedParentUserID phrase gets %c replaced by the user's ID and %p by the
			// chosen parent.
			if (ew_NotEmpty(Security.CurrentUserID) && !Security.IsAdmin()) { // Non system admin
				bValidUser = Security.IsValidUserID(Admins.AdminsParentID.CurrentValue);
				if (!bValidUser) {
					string sUserIdMsg = Language.Phrase("UnAuthorizedParentUserID").Replace("%c", Convert.ToString(Security.CurrentUserID));
					sUserIdMsg = sUserIdMsg.Replace("%p", Convert.ToString(Admins.AdminsParentID.CurrentValue));
					Message = sUserIdMsg;
					return false;
				}
			}

			// Check if valid Master User by Filter (By Working Table)
			if (ew_NotEmpty(Security.CurrentUserID) && !Security.IsAdmin()) { // Non system admin
				// The master check fills the @CallcentersID@ placeholder of the master filter with
				// the chosen callcenter. It runs only when Callcenters is the current master table
				// and a callcenter is set; otherwise dbwrk is emptied and the check is skipped. A
				// non-numeric callcenter is refused before it reaches the filter text.
				dbwrk = Admins.SqlMasterFilter_Callcenters;
				if (ew_NotEmpty(Admins.AdminsCallcenter.CurrentValue) && Admins.CurrentMasterTable == "Callcenters") {
					if (!Microsoft.VisualBasic.Information.IsNumeric(Admins.AdminsCallcenter.CurrentValue)) {
						Message = Language.Phrase("UnAuthorizedMasterUserID").Replace("%c", Convert.ToString(Security.CurrentUserID)).Replace("%f", dbwrk);
						return false;
					}
					dbwrk = dbwrk.Replace("@CallcentersID@", ew_AdjustSql(Admins.AdminsCallcenter.CurrentValue));
				} else {
					dbwrk = "";
				}
				if (dbwrk != "") {
					// A null result from Callcenters.LoadRs is treated as no matching master and
					// refused. A reader that is found is closed and disposed at once, because only
					// its existence matters.
					OdbcDataReader rsmaster = Callcenters.LoadRs(dbwrk);
					if (rsmaster == null) {
						string sMasterMsg = Language.Phrase("UnAuthorizedMasterUserID").Replace("%c", Convert.ToString(Security.CurrentUserID));
						sMasterMsg = sMasterMsg.Replace("%f", dbwrk);
						Message = sMasterMsg;
						return false;
					}
					rsmaster.Close();
					rsmaster.Dispose();
				}
			}

			// Check for duplicate key when key changed
			if (ew_NotEmpty(Admins.AdminsUser.CurrentValue)) {
				// Trace for user name "abc": the filter is ([AdminsUser] = 'abc'), and any
				// non-null result counts as a duplicate. The message takes DupKey with %f replaced
				// by the field caption, appends DupField1, then replaces %v in the combined text
				// with the HTML-encoded name. An empty user name skips this check.
				sFilter = "(" + "[AdminsUser]" + " = '" + ew_AdjustSql(Admins.AdminsUser.CurrentValue) + "')";
				RsChk = Admins.LoadRs(sFilter);
				if (RsChk != null) {
					sKeyErrMsg = Language.Phrase("DupKey");
					sField1ErrMsg = Language.Phrase("DupField1");
					sKeyErrMsg = sKeyErrMsg.Replace("%f", Admins.AdminsUser.FldCaption) + " " + sField1ErrMsg;
					sKeyErrMsg = sKeyErrMsg.Replace("%v", ew_HtmlEncode(Convert.ToString(Admins.AdminsUser.CurrentValue)));
					Message = sKeyErrMsg;
					RsChk.Close();
					RsChk.Dispose();
					return false;
				}
			}
			// Values are copied into rsnew field by field. Any exception stores its text as the
			// message and returns false before Row_Inserting runs. The flags become booleans that
			// are true only for "1", AdminsName is upper-cased, and the dates are unformatted with
			// code 7.
			try {

				// Field AdminsActive
				Admins.AdminsActive.SetDbValue(ref rsnew, (ew_SameStr(Admins.AdminsActive.CurrentValue, "1")), false, false);

				// Field AdminsCommission
				Admins.AdminsCommission.SetDbValue(ref rsnew, (ew_SameStr(Admins.AdminsCommission.CurrentValue, "1")), false, false);

				// Field AdminsLevel
				if (Security.CanAdmin) { // System admin
					// AdminsLevel enters rsnew only when Security.CanAdmin is true, so other users
					// cannot set it from a posted value.
					Admins.AdminsLevel.SetDbValue(ref rsnew, Admins.AdminsLevel.CurrentValue, 0, false);
				}

				// Field AdminsCallcenter
				Admins.AdminsCallcenter.SetDbValue(ref rsnew, Admins.AdminsCallcenter.CurrentValue, 0, false);

				// Field AdminsName
				Admins.AdminsName.SetDbValue(ref rsnew, Convert.ToString(Admins.AdminsName.CurrentValue).ToUpper(), "", false);

				// Field AdminsNickname
				Admins.AdminsNickname.SetDbValue(ref rsnew, Admins.AdminsNickname.CurrentValue, System.DBNull.Value, false);

				// Field AdminsUser
				Admins.AdminsUser.SetDbValue(ref rsnew, Admins.AdminsUser.CurrentValue, "", false);

				// Field AdminsPass
				Admins.AdminsPass.SetDbValue(ref rsnew, Admins.AdminsPass.CurrentValue, "", false);

				// Field AdminsEmail
				Admins.AdminsEmail.SetDbValue(ref rsnew, Admins.AdminsEmail.CurrentValue, System.DBNull.Value, false);

				// Field AdminsBirthDate
				Admins.AdminsBirthDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(Admins.AdminsBirthDate.CurrentValue, 7), 0, false);

				// Field AdminsPhone
				Admins.AdminsPhone.SetDbValue(ref rsnew, Admins.AdminsPhone.CurrentValue, System.DBNull.Value, false);

				// Field AdminsHandy
				Admins.AdminsHandy.SetDbValue(ref rsnew, Admins.AdminsHandy.CurrentValue, System.DBNull.Value, false);

				// Field AdminsAddress
				Admins.AdminsAddress.SetDbValue(ref rsnew, Admins.AdminsAddress.CurrentValue, System.DBNull.Value, false);

				// Field AdminsDate
				Admins.AdminsDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(Admins.AdminsDate.CurrentValue, 7), 0, false);

				// Field AdminsBank
				Admins.AdminsBank.SetDbValue(ref rsnew, Admins.AdminsBank.CurrentValue, System.DBNull.Value, false);

				// Field AdminsBankCode
				Admins.AdminsBankCode.SetDbValue(ref rsnew, Admins.AdminsBankCode.CurrentValue, System.DBNull.Value, false);

				// Field AdminsAccount
				Admins.AdminsAccount.SetDbValue(ref rsnew, Admins.AdminsAccount.CurrentValue, System.DBNull.Value, false);

				// Field AdminsTCKimlik
				Admins.AdminsTCKimlik.SetDbValue(ref rsnew, Admins.AdminsTCKimlik.CurrentValue, System.DBNull.Value, false);

				// Field AdminsSSKNumber
				Admins.AdminsSSKNumber.SetDbValue(ref rsnew, Admins.AdminsSSKNumber.CurrentValue, System.DBNull.Value, false);

				// Field AdminsSSKStartDate
				Admins.AdminsSSKStartDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(Admins.AdminsSSKStartDate.CurrentValue, 7), 0, false);

				// Field AdminsSSKEndDate
				Admins.AdminsSSKEndDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(Admins.AdminsSSKEndDate.CurrentValue, 7), 0, false);

				// Field AdminsParentID
				Admins.AdminsParentID.SetDbValue(ref rsnew, Admins.AdminsParentID.CurrentValue, 0, false);

				// Field AdminsCallType
				Admins.AdminsCallType.SetDbValue(ref rsnew, Admins.AdminsCallType.CurrentValue, 0, false);

				// Field AdminsBranches
				Admins.AdminsBranches.SetDbValue(ref rsnew, Admins.AdminsBranches.CurrentValue, "", false);

				// Field AdminsProfile
				Admins.AdminsProfile.SetDbValue(ref rsnew, Admins.AdminsProfile.CurrentValue, System.DBNull.Value, false);
			}
			catch (Exception e)
			{
				Message = e.Message;
				return false;
			}

			// Call Row Inserting event
			bool bInsertRow = Admins.Row_Inserting(ref rsnew);
			// Row_Inserting receives rsnew by reference and can change it, or return false to
			// cancel. A cancel shows Admins.CancelMessage when one is set, and clears it
			// afterwards; otherwise it shows the InsertCancelled phrase.
			if (bInsertRow) {

				// Insert
				try
				{
					// An exception from Insert becomes the page message, AddRowResult stays false,
					// and no ID is fetched.
					Admins.Insert(ref rsnew);
					AddRowResult = true;
				}
				catch (Exception e)
				{

					// Set up error message
					Message = e.Message;
					AddRowResult = false;
				}
			} else {
				if (Admins.CancelMessage != "") {
					Message = Admins.CancelMessage;
					Admins.CancelMessage = "";
				} else {
					Message = Language.Phrase("InsertCancelled");
				}
				AddRowResult = false;
			}
			if (AddRowResult) {

				// Get insert id if necessary
			Admins.AdminsID.DbValue = Conn.GetLastInsertId();
			// The new ID from the connection is also written into rsnew under the key field's
			// name, so Row_Inserted and the audit trail see the row with its key.
			rsnew[Admins.AdminsID.FldName] = Admins.AdminsID.DbValue;

				// Call Row Inserted event
				Admins.Row_Inserted(rsnew);
				// Audit entries are written only after an insert that succeeded.
				WriteAuditTrailOnAdd(rsnew);
			}
			return AddRowResult;
		}

		// Setup multi pages
		public void SetUpMasterDetail() {
			// Reads the master table name from the showmaster query value; only "Callcenters" is
			// handled. A numeric CallcentersID is kept as the callcenter's session value, and both
			// filter templates get their placeholders replaced. A missing or non-numeric ID leaves
			// the master invalid, so nothing is stored.
			bool bValidMaster = false;
			string sMasterTblVar = "";

			// Get the keys for master table
			if (ew_Get("showmaster") != "") {
				sMasterTblVar = ew_Get("showmaster");
				if (sMasterTblVar == "") {
					bValidMaster = true;
					sDbMasterFilter = "";
					sDbDetailFilter = "";
				}
				if (sMasterTblVar == "Callcenters") {
					bValidMaster = true;
					sDbMasterFilter = Admins.SqlMasterFilter_Callcenters;
					sDbDetailFilter = Admins.SqlDetailFilter_Callcenters;
					// Trace for showmaster=Callcenters&CallcentersID=4: AdminsCallcenter's query
					// and session values become "4", and both "@CallcentersID@" in the master
					// filter and "@AdminsCallcenter@" in the detail filter become 4.
					if (ew_Get("CallcentersID") != "") {
						Callcenters.CallcentersID.QueryStringValue = ew_Get("CallcentersID");
						Admins.AdminsCallcenter.QueryStringValue = Callcenters.CallcentersID.QueryStringValue;
						if (!Microsoft.VisualBasic.Information.IsNumeric(Callcenters.CallcentersID.QueryStringValue))
							bValidMaster = false;
						else
							Admins.AdminsCallcenter.SessionValue = Admins.AdminsCallcenter.QueryStringValue;
						sDbMasterFilter = sDbMasterFilter.Replace("@CallcentersID@", ew_AdjustSql(Callcenters.CallcentersID.QueryStringValue));
						sDbDetailFilter = sDbDetailFilter.Replace("@AdminsCallcenter@", ew_AdjustSql(Callcenters.CallcentersID.QueryStringValue));
					} else {
						bValidMaster = false;
					}
				}
			}
			// Only a valid master updates the table object's current master table and both
			// filters; an invalid or absent one leaves them as they were.
			if (bValidMaster) {

				// Save current master table
				Admins.CurrentMasterTable = sMasterTblVar;
				Admins.MasterFilter = sDbMasterFilter;
				// When the master is not Callcenters and no callcenter came from the query string,
				// the session callcenter is cleared, so RenderRow offers the full callcenter list
				// again.
				Admins.DetailFilter = sDbDetailFilter;

				// Reset master/detail keys
				if (sMasterTblVar != "Callcenters" && Admins.AdminsCallcenter.QueryStringValue == "")
					Admins.AdminsCallcenter.SessionValue = "";
			}
		}

	#region "Audit trail functions"

		// Write Audit Trail start/end for grid update
		public void WriteAuditTrailDummy(string typ) {
			// Writes one log line for the Admins table with action typ and no field values. The ID
			// is the current local time as 14 digits, year through second, and the user is
			// CurrentUserID.
			string table = "Admins";
			DateTime dt = DateTime.Now;
			string id = dt.ToString("yyyyMMddHHmmss");
			string scrpt = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string user = Convert.ToString(CurrentUserID());
			string action = typ;
			ew_WriteAuditTrail("log", id, scrpt, user, action, table, ew_CurrentUserIP(), "", "", "");
		}

		// Write Audit Trail (add page)
		public void WriteAuditTrailOnAdd(OrderedDictionary RsSrc) {

			// Get Primary Key First
			string table = "Admins";
			// The key text is built as a comma-joined list of key parts; with AdminsID as the only
			// part, it is just the new ID.
			string sKey = "";
			if (sKey != "") sKey += ",";
			sKey += Convert.ToString(RsSrc["AdminsID"]);
			string log = "log";
			string action = "A";
			// The old value stays empty because the row did not exist before the add.
			string oldvalue = "";
			DateTime dt = DateTime.Now;
			// Every entry of one insert carries the same timestamp ID, script name, user, action
			// "A" and key.
			string id = dt.ToString("yyyyMMddHHmmss");
			string scrpt = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string user = Convert.ToString(CurrentUserID());
			string keyvalue = sKey;
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsActive", keyvalue, oldvalue, RsSrc["AdminsActive"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsCommission", keyvalue, oldvalue, RsSrc["AdminsCommission"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsLevel", keyvalue, oldvalue, RsSrc["AdminsLevel"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsCallcenter", keyvalue, oldvalue, RsSrc["AdminsCallcenter"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsName", keyvalue, oldvalue, RsSrc["AdminsName"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsNickname", keyvalue, oldvalue, RsSrc["AdminsNickname"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsUser", keyvalue, oldvalue, RsSrc["AdminsUser"]);
			// The password is logged as a fixed mask rather than its value.
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsPass", keyvalue, oldvalue, "********");
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsEmail", keyvalue, oldvalue, RsSrc["AdminsEmail"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsBirthDate", keyvalue, oldvalue, RsSrc["AdminsBirthDate"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsPhone", keyvalue, oldvalue, RsSrc["AdminsPhone"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsHandy", keyvalue, oldvalue, RsSrc["AdminsHandy"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsAddress", keyvalue, oldvalue, RsSrc["AdminsAddress"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsDate", keyvalue, oldvalue, RsSrc["AdminsDate"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsBank", keyvalue, oldvalue, RsSrc["AdminsBank"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsBankCode", keyvalue, oldvalue, RsSrc["AdminsBankCode"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsAccount", keyvalue, oldvalue, RsSrc["AdminsAccount"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsTCKimlik", keyvalue, oldvalue, RsSrc["AdminsTCKimlik"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsSSKNumber", keyvalue, oldvalue, RsSrc["AdminsSSKNumber"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsSSKStartDate", keyvalue, oldvalue, RsSrc["AdminsSSKStartDate"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsSSKEndDate", keyvalue, oldvalue, RsSrc["AdminsSSKEndDate"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsParentID", keyvalue, oldvalue, RsSrc["AdminsParentID"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsCallType", keyvalue, oldvalue, RsSrc["AdminsCallType"]);
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsBranches", keyvalue, oldvalue, RsSrc["AdminsBranches"]);
			// AdminsProfile is logged as the text "<MEMO>" rather than its contents.
			ew_WriteAuditTrail(log, id, scrpt, user, action, table, "AdminsProfile", keyvalue, oldvalue, "<MEMO>");
		}

	#endregion

	#region "Page Load/Unload event"

		// Page Load event
		public void Page_Load() {
		}

		// Page Unload event
		public void Page_Unload() {
		}

	#endregion

	#region "Page Redirecting event"

		// Page Redirecting event
		public void Page_Redirecting(ref string url) {
		}

	#endregion

	#region "Message Showing event"

		// Message Showing event
		public void Message_Showing(ref string msg) {
		}

	#endregion

	#region "Form Custom validate event"

		// Form Custom validate event
		public bool Form_CustomValidate(ref string CustomError) {

			//Return error message in CustomError
			return true;
		}

	#endregion

	}
}
