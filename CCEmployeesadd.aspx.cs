using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Web;
public partial class CCEmployeesadd : XTR7_CallcentermaskeCY
{

	// Page object
	public cCCEmployees_add CCEmployees_add;

	//
	// Page Load event
	//
	protected void Page_Load(System.Object sender, System.EventArgs e) {
		// The page object is built on every request, and its constructor creates the table objects
		// and connection that Page_Init and Page_Main use, so it must exist before either runs.
		CCEmployees_add = new cCCEmployees_add(this);
		// Page_Init may call Page_Terminate with the change-password, login or list URL, and
		// Response.Redirect ends the response there, so Page_Main below only runs for a logged-in
		// user who may add to this table.
		CCEmployees_add.Page_Init();
		// Buffering lets Page_Terminate clear anything already written before it redirects, and
		// the no-cache setting keeps a stale copy of the form from being served again.
		Response.Buffer = true;
		Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
		// Page_Main decides the action, may insert the record, and finishes by calling RenderRow
		// unless a redirect has already ended the response.
		CCEmployees_add.Page_Main();
	}
	//
	// Page Unload event
	//
	protected void Page_Unload(System.Object sender, System.EventArgs e) {
		// The null check covers a request in which Page_Load never got as far as creating the page
		// object; Dispose runs Page_Terminate with an empty URL, which releases resources without
		// redirecting.
		if ((CCEmployees_add != null))
			CCEmployees_add.Dispose();
	}
	#region class cCCEmployees_add
	//
	// Page class
	//
	public class cCCEmployees_add : XTR7Page, IDisposable {

		// Public variables
		public string sDbMasterFilter;
		public string sDbDetailFilter;

		// Private class variables
		ArrayList RsWrk;
		/// <summary>
		/// drWrk, sSqlWrk, sWhereWrk and sFilterWrk are scratch state shared by the lookup blocks
		/// in RenderRow, and each block overwrites them before use, so their values between calls
		/// mean nothing.
		/// </summary>
		OdbcDataReader drWrk;
		string sSqlWrk;
		string sWhereWrk;
		string sFilterWrk;
		string[] arwrk;
		/// <summary>
		/// alwrk holds the option list being built for a drop-down and odwrk holds one option in
		/// it; an option is an OrderedDictionary with key "0" for the stored value and "1" for the
		/// label, the same layout RenderRow gives to the blank first option it puts in front of
		/// rows from Conn.GetRows.
		/// </summary>
		ArrayList alwrk;
		OrderedDictionary odwrk;
		string[] armultiwrk;
		public int x_ewPriv = 0;

		//
		// Debug message
		//
		protected string m_DebugMsg = "";
		/// <summary>
		/// Setting DebugMsg appends rather than replaces: "a" followed by "b" stores "a&lt;br
		/// /&gt;b". Reading wraps any non-empty text in a paragraph, so "" stays "" and "a&lt;br
		/// /&gt;b" reads back as "&lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;".
		/// </summary>
		public string DebugMsg {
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

		//
		// Message
		//
		public string Message {
			get {
				// The message is kept in the session under one key instead of in this object, so
				// it outlives the object and the redirect that Page_Terminate issues.
				return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			set {
				// Messages accumulate: a new one is joined to the stored text with <br> unless it
				// equals the whole stored text, so setting "Saved" twice keeps one "Saved", "A"
				// then "B" gives "A<br>B", and a later "B" is appended again because only the full
				// string is compared.
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
						ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}
		/// <summary>
		/// Reads the accumulated session message, passes it through Message_Showing (empty here, so
		/// the text is unchanged), and writes it inside an ewMessage span only when it is
		/// non-empty.
		/// </summary>
		public void ShowMessage() {
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "") {
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			}
			// The session entry is cleared even when nothing was written, so a message is shown by
			// at most one ShowMessage call.
			ew_Session["CallcentermaskeCY_Message"] = "";
		}

		//
		// Page URL
		//
		public string PageUrl {
			get {
				// The URL always ends ready for more parameters: "<current page>?" or, when
				// UseTokenInUrl is on, "<current page>?t=<TableVar>&".
				string sUrl = ew_CurrentPage() + "?";
				if (CCEmployees.UseTokenInUrl) sUrl += "t=" + CCEmployees.TableVar + "&";
				return sUrl;
			}
		}

		//
		// Is page request
		//
		public bool IsPageRequest() {
			// With table tokens on, a request belongs to this page only if its t value equals the
			// table's TableVar; a non-empty t in the query string overrides the one in the posted
			// form. With tokens off, every request counts.
			if (CCEmployees.UseTokenInUrl) {
				bool IsPageRequest = false;
				if (ObjForm != null)
					IsPageRequest = CCEmployees.TableVar == ObjForm.GetValue("t");
				if (ew_Get("t") != "")
					IsPageRequest = CCEmployees.TableVar == ew_Get("t");
				return IsPageRequest;
			} else {
				return true;
			}
		}
		/// <summary>
		/// Casts the stored parent back to this concrete page type; the cast throws if the object
		/// was constructed with some other XTR7_CallcentermaskeCY page.
		/// </summary>
		public CCEmployeesadd AspNetPage {
			get { return (CCEmployeesadd)m_ParentPage; }
		}
		// Table object (CCEmployees)
		public cCCEmployees CCEmployees {
			// The table objects are stored on the parent page rather than here, so code that holds
			// that page sees the instances this object creates in its constructor and disposes in
			// Page_Terminate.
			get { return (cCCEmployees)ParentPage.CCEmployees; }
			set { ParentPage.CCEmployees = (cCCEmployees)value; }
		}

		// Table object (Callcenters)
		public cCallcenters Callcenters {
			get { return (cCallcenters)ParentPage.Callcenters; }
			set { ParentPage.Callcenters = (cCallcenters)value; }
		}

		// Table object (Admins)
		public cAdmins Admins {
			get { return (cAdmins)ParentPage.Admins; }
			set { ParentPage.Admins = (cAdmins)value; }
		}

		// Initialize URLs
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

		/// <summary>
		/// Records this page's identity ("add", "CCEmployees_add") for the base class, then creates
		/// the language object, three table objects and the connection that the rest of the class
		/// uses. Nothing here reads the request, so the security checks wait until Page_Init.
		/// </summary>
		public cCCEmployees_add(XTR7_CallcentermaskeCY APage) {
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "add";
			m_PageObjName = "CCEmployees_add";
			m_PageObjTypeName = "cCCEmployees_add";

			// Initialize language object
			Language = new cLanguage(this);

			// Initialize table object
			m_TableName = "CCEmployees";
			// Assigning through the CCEmployees property stores the object on the parent page.
			// Callcenters and Admins are created as well because RenderRow passes its callcenter
			// and parent lookup conditions through their AddUserIDFilter.
			CCEmployees = new cCCEmployees(this);

			// Initialize other table object
			Callcenters = new cCallcenters(this);

			// Initialize other table object
			Admins = new cAdmins(this);

			// Initialize connection
			Conn = new cConnection();
		}

		// Page Init
		public void Page_Init() {
			// The profile is loaded from its session copy before security runs, so the validity
			// check and save-back at the end of this method have data to work on.
			UserProfile = new cUserProfile(this);
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			// The checks run in a fixed order and each one redirects away on failure: expired
			// password, then login (AutoLogin is tried once first), then add permission on this
			// table, then a user ID.
			if (Security.IsPasswordExpired()) Page_Terminate("changepwd.aspx");
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				// The current URL is recorded before leaving for the login page.
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}

			// Table permission
			Security.TablePermission_Loading();
			// Permissions for this table are loaded by name between the Loading and Loaded hooks,
			// and CanAdd is read only after they are loaded.
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			if (!Security.CanAdd) {
				Security.SaveLastUrl();
				Page_Terminate("CCEmployeeslist.aspx");
			}

			// User ID
			Security.UserID_Loading();
			// The user ID is loaded only for a logged-in user. A logged-in user with an empty ID
			// is sent back to the list page, and the NoPermission message is set first so it
			// reaches the session before the redirect.
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission");
				Page_Terminate("CCEmployeeslist.aspx");
			}

			// Load user profile
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				if (!Security.IsSysAdmin()) UserProfile.SaveProfileToDatabase(CurrentUserName()); // Save user profile back
			} else {
				// For an invalid profile only a warning is written straight into the response, and
				// the page goes on loading.
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Create form object
			ObjForm = new cFormObj();

			// Page Loading event
			ParentPage.Page_Loading();

			// Page Load
			Page_Load();
		}

		// Dispose
		public void Dispose() {
			Page_Terminate("");
		}

		// Page Terminate
		public void Page_Terminate(string url) {

			// Page Unload event
			Page_Unload();

			// Global Page Unloaded event
			ParentPage.Page_Unloaded();

			// Close connection
			Conn.Dispose();
			// After the connection is disposed, the security and form objects are dropped and all
			// three table objects are disposed, so nothing on this page can reach the database or
			// the form after Page_Terminate returns.
			Security = null;
			CCEmployees.Dispose();
			Callcenters.Dispose();
			Admins.Dispose();
			ObjForm = null;

			// Go to URL if specified
			string sRedirectUrl = url;
			// Page_Redirecting may rewrite the target, but it is empty here, so an empty url (as
			// passed by Dispose) means no redirect and any other url redirects.
			Page_Redirecting(ref sRedirectUrl);
			if (sRedirectUrl != "") {
				// Clearing first discards buffered output, which the Response.Buffer setting in
				// Page_Load makes possible; Response.Redirect then ends the response, so a caller
				// does not continue past a redirecting Page_Terminate.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

		// Page main
		public void Page_Main() {
			// bCopy stays true only when the query string names an AdminsID, and that key is
			// handed to the table so that LoadRow can build its key filter from it in copy mode.
			bool bCopy = true;

			// Load key values from QueryString
			if (ew_Get("AdminsID") != "") {
				CCEmployees.AdminsID.QueryStringValue = ew_Get("AdminsID");
			} else {
				bCopy = false;
			}

			// Process form if post back
			if (ObjForm.GetValue("a_add") != "") {
				CCEmployees.CurrentAction = ObjForm.GetValue("a_add"); // Get form action
				LoadFormValues(); // Load form values

				// Validate form
				if (!ValidateForm()) {
					CCEmployees.CurrentAction = "I"; // Form error, reset action
					Message = ParentPage.gsFormError;
				}
			} else if (bCopy) {
				// Copy mode starts from an existing row, which the switch below loads by key so
				// the form opens already filled.
				CCEmployees.CurrentAction = "C"; // Copy record
			} else {
				// With neither a post nor a key, the form is blank apart from the values
				// LoadDefaultValues sets.
				CCEmployees.CurrentAction = "I"; // Display blank record
				LoadDefaultValues(); // Load default values
			}

			// Perform action based on action code
			switch (CCEmployees.CurrentAction) {
				// Nothing to do for I; the field values set earlier are rendered as they are.
				case "I": // Blank record, no action required
					break;
				case "C": // Copy an existing record
					// LoadRow returns false both when no row matches and when the query throws,
					// and both cases send the user back to the list page with the NoRecord
					// message.
					if (!LoadRow()) { // Load record based on key
						Message = Language.Phrase("NoRecord"); // No record found
						Page_Terminate("CCEmployeeslist.aspx"); // No matching record, return to list
					}
					break;
				case "A": // Add new record
					// SendEmail is set before AddRow so that the table object already has it
					// during the insert.
					CCEmployees.SendEmail = true; // Send email on add success
					if (AddRow()) { // Add successful
						Message = Language.Phrase("AddSuccess");
						// The return target is the table's ReturnUrl, and only its page name is
						// compared, so a query string on it does not change which branch is taken.
						string sReturnUrl = CCEmployees.ReturnUrl;
						if (ew_GetPageName(sReturnUrl) == "CCEmployeesview.aspx")
							sReturnUrl = CCEmployees.ViewUrl; // View page, return to view page with keyurl directly
						Page_Terminate(sReturnUrl); // Return to caller
					} else {
						// A failed insert keeps the user's input: each FormValue is copied into
						// CurrentValue so that RenderRow shows what was posted, next to the
						// message AddRow set.
						RestoreFormValues(); // Add failed, restore form values
					}
					break;
			}

			// Render row
			CCEmployees.RowType = EW_ROWTYPE_ADD; // Render add type
			RenderRow();
		}

		// Get upload files
		public void GetUploadFiles() {

			// Get upload data
		}	

		// Load default values
		public void LoadDefaultValues() {
			// Defaults apply only to a blank form: active 1, commission 0, today's date, call type
			// 0, and branches "0", which is a string unlike the numeric defaults.
			CCEmployees.AdminsActive.CurrentValue = 1;
			CCEmployees.AdminsCommission.CurrentValue = 0;
			CCEmployees.AdminsDate.CurrentValue = ew_CurrentDate();
			CCEmployees.AdminsCallType.CurrentValue = 0;
			CCEmployees.AdminsBranches.CurrentValue = "0";
		}	

		// Load form values
		public void LoadFormValues() {

			// Load from form
			CCEmployees.AdminsActive.FormValue = ObjForm.GetValue("x_AdminsActive");
			// Next to each x_ input read as FormValue, the matching o_ input is kept as OldValue;
			// AdminsID, the last field read, has only an x_ input.
			CCEmployees.AdminsActive.OldValue = ObjForm.GetValue("o_AdminsActive");
			CCEmployees.AdminsCommission.FormValue = ObjForm.GetValue("x_AdminsCommission");
			CCEmployees.AdminsCommission.OldValue = ObjForm.GetValue("o_AdminsCommission");
			CCEmployees.AdminsLevel.FormValue = ObjForm.GetValue("x_AdminsLevel");
			CCEmployees.AdminsLevel.OldValue = ObjForm.GetValue("o_AdminsLevel");
			CCEmployees.AdminsCallcenter.FormValue = ObjForm.GetValue("x_AdminsCallcenter");
			CCEmployees.AdminsCallcenter.OldValue = ObjForm.GetValue("o_AdminsCallcenter");
			CCEmployees.AdminsName.FormValue = ObjForm.GetValue("x_AdminsName");
			CCEmployees.AdminsName.OldValue = ObjForm.GetValue("o_AdminsName");
			CCEmployees.AdminsNickname.FormValue = ObjForm.GetValue("x_AdminsNickname");
			CCEmployees.AdminsNickname.OldValue = ObjForm.GetValue("o_AdminsNickname");
			CCEmployees.AdminsUser.FormValue = ObjForm.GetValue("x_AdminsUser");
			CCEmployees.AdminsUser.OldValue = ObjForm.GetValue("o_AdminsUser");
			CCEmployees.AdminsPass.FormValue = ObjForm.GetValue("x_AdminsPass");
			CCEmployees.AdminsPass.OldValue = ObjForm.GetValue("o_AdminsPass");
			CCEmployees.AdminsEmail.FormValue = ObjForm.GetValue("x_AdminsEmail");
			CCEmployees.AdminsEmail.OldValue = ObjForm.GetValue("o_AdminsEmail");
			CCEmployees.AdminsBirthDate.FormValue = ObjForm.GetValue("x_AdminsBirthDate");
			CCEmployees.AdminsBirthDate.OldValue = ObjForm.GetValue("o_AdminsBirthDate");
			CCEmployees.AdminsPhone.FormValue = ObjForm.GetValue("x_AdminsPhone");
			CCEmployees.AdminsPhone.OldValue = ObjForm.GetValue("o_AdminsPhone");
			CCEmployees.AdminsHandy.FormValue = ObjForm.GetValue("x_AdminsHandy");
			CCEmployees.AdminsHandy.OldValue = ObjForm.GetValue("o_AdminsHandy");
			CCEmployees.AdminsAddress.FormValue = ObjForm.GetValue("x_AdminsAddress");
			CCEmployees.AdminsAddress.OldValue = ObjForm.GetValue("o_AdminsAddress");
			CCEmployees.AdminsDate.FormValue = ObjForm.GetValue("x_AdminsDate");
			CCEmployees.AdminsDate.OldValue = ObjForm.GetValue("o_AdminsDate");
			CCEmployees.AdminsBank.FormValue = ObjForm.GetValue("x_AdminsBank");
			CCEmployees.AdminsBank.OldValue = ObjForm.GetValue("o_AdminsBank");
			CCEmployees.AdminsBankCode.FormValue = ObjForm.GetValue("x_AdminsBankCode");
			CCEmployees.AdminsBankCode.OldValue = ObjForm.GetValue("o_AdminsBankCode");
			CCEmployees.AdminsAccount.FormValue = ObjForm.GetValue("x_AdminsAccount");
			CCEmployees.AdminsAccount.OldValue = ObjForm.GetValue("o_AdminsAccount");
			CCEmployees.AdminsTCKimlik.FormValue = ObjForm.GetValue("x_AdminsTCKimlik");
			CCEmployees.AdminsTCKimlik.OldValue = ObjForm.GetValue("o_AdminsTCKimlik");
			CCEmployees.AdminsSSKNumber.FormValue = ObjForm.GetValue("x_AdminsSSKNumber");
			CCEmployees.AdminsSSKNumber.OldValue = ObjForm.GetValue("o_AdminsSSKNumber");
			CCEmployees.AdminsSSKStartDate.FormValue = ObjForm.GetValue("x_AdminsSSKStartDate");
			CCEmployees.AdminsSSKStartDate.OldValue = ObjForm.GetValue("o_AdminsSSKStartDate");
			CCEmployees.AdminsSSKEndDate.FormValue = ObjForm.GetValue("x_AdminsSSKEndDate");
			CCEmployees.AdminsSSKEndDate.OldValue = ObjForm.GetValue("o_AdminsSSKEndDate");
			CCEmployees.AdminsParentID.FormValue = ObjForm.GetValue("x_AdminsParentID");
			CCEmployees.AdminsParentID.OldValue = ObjForm.GetValue("o_AdminsParentID");
			CCEmployees.AdminsCallType.FormValue = ObjForm.GetValue("x_AdminsCallType");
			CCEmployees.AdminsCallType.OldValue = ObjForm.GetValue("o_AdminsCallType");
			CCEmployees.AdminsBranches.FormValue = ObjForm.GetValue("x_AdminsBranches");
			CCEmployees.AdminsBranches.OldValue = ObjForm.GetValue("o_AdminsBranches");
			CCEmployees.AdminsID.FormValue = ObjForm.GetValue("x_AdminsID");
		}	

		// Restore form values
		public void RestoreFormValues() {
			// Copies every posted FormValue into CurrentValue, AdminsID included, so that
			// RenderRow edits what the user typed rather than defaults or database values.
			CCEmployees.AdminsActive.CurrentValue = CCEmployees.AdminsActive.FormValue;
			CCEmployees.AdminsCommission.CurrentValue = CCEmployees.AdminsCommission.FormValue;
			CCEmployees.AdminsLevel.CurrentValue = CCEmployees.AdminsLevel.FormValue;
			CCEmployees.AdminsCallcenter.CurrentValue = CCEmployees.AdminsCallcenter.FormValue;
			CCEmployees.AdminsName.CurrentValue = CCEmployees.AdminsName.FormValue;
			CCEmployees.AdminsNickname.CurrentValue = CCEmployees.AdminsNickname.FormValue;
			CCEmployees.AdminsUser.CurrentValue = CCEmployees.AdminsUser.FormValue;
			CCEmployees.AdminsPass.CurrentValue = CCEmployees.AdminsPass.FormValue;
			CCEmployees.AdminsEmail.CurrentValue = CCEmployees.AdminsEmail.FormValue;
			CCEmployees.AdminsBirthDate.CurrentValue = CCEmployees.AdminsBirthDate.FormValue;
			CCEmployees.AdminsPhone.CurrentValue = CCEmployees.AdminsPhone.FormValue;
			CCEmployees.AdminsHandy.CurrentValue = CCEmployees.AdminsHandy.FormValue;
			CCEmployees.AdminsAddress.CurrentValue = CCEmployees.AdminsAddress.FormValue;
			CCEmployees.AdminsDate.CurrentValue = CCEmployees.AdminsDate.FormValue;
			CCEmployees.AdminsBank.CurrentValue = CCEmployees.AdminsBank.FormValue;
			CCEmployees.AdminsBankCode.CurrentValue = CCEmployees.AdminsBankCode.FormValue;
			CCEmployees.AdminsAccount.CurrentValue = CCEmployees.AdminsAccount.FormValue;
			CCEmployees.AdminsTCKimlik.CurrentValue = CCEmployees.AdminsTCKimlik.FormValue;
			CCEmployees.AdminsSSKNumber.CurrentValue = CCEmployees.AdminsSSKNumber.FormValue;
			CCEmployees.AdminsSSKStartDate.CurrentValue = CCEmployees.AdminsSSKStartDate.FormValue;
			CCEmployees.AdminsSSKEndDate.CurrentValue = CCEmployees.AdminsSSKEndDate.FormValue;
			CCEmployees.AdminsParentID.CurrentValue = CCEmployees.AdminsParentID.FormValue;
			CCEmployees.AdminsCallType.CurrentValue = CCEmployees.AdminsCallType.FormValue;
			CCEmployees.AdminsBranches.CurrentValue = CCEmployees.AdminsBranches.FormValue;
			CCEmployees.AdminsID.CurrentValue = CCEmployees.AdminsID.FormValue;
		}	

		// Load row based on key values
		public bool LoadRow() {
			// The finally block closes the connection's temporary reader on every path out of this
			// method, including the early false return and exceptions.
			OdbcDataReader RsRow = null;
			// KeyFilter is built from the AdminsID set in Page_Main. Row_Selecting may change it
			// before it becomes the CurrentFilter that the table's SQL property reads.
			string sFilter = CCEmployees.KeyFilter;
			CCEmployees.Row_Selecting(ref sFilter);

			// Load SQL based on filter
			CCEmployees.CurrentFilter = sFilter;
			string sSql = CCEmployees.SQL;
			try {
				RsRow = Conn.GetTempDataReader(sSql);
				// Only the first matching row is used; an empty result returns false without
				// filling fields or calling Row_Selected.
				if (!RsRow.Read()) return false;
				LoadRowValues(ref RsRow); // Load row values
				// Row_Selected receives the reader still positioned on the loaded row, after all
				// field values have been filled from it.
				CCEmployees.Row_Selected(RsRow);
				return true;
			} catch {
				return false;
			} finally {
				Conn.CloseTempDataReader();
			}
		}	

		// Load row values from recordset
		public void LoadRowValues(ref OdbcDataReader RsRow) {
			// The two flag columns are turned into "1" or "0" strings with ew_ConvertToBool, so a
			// database true becomes "1". That matches the "1"/"0" option keys RenderRow builds for
			// AdminsActive and the "1" comparison in AddRow; all other columns are copied as read.
			CCEmployees.AdminsID.DbValue = RsRow["AdminsID"];
			CCEmployees.AdminsActive.DbValue = ((ew_ConvertToBool(RsRow["AdminsActive"]))?"1":"0");
			CCEmployees.AdminsCommission.DbValue = ((ew_ConvertToBool(RsRow["AdminsCommission"]))?"1":"0");
			CCEmployees.AdminsLevel.DbValue = RsRow["AdminsLevel"];
			CCEmployees.AdminsCallcenter.DbValue = RsRow["AdminsCallcenter"];
			CCEmployees.AdminsName.DbValue = RsRow["AdminsName"];
			CCEmployees.AdminsNickname.DbValue = RsRow["AdminsNickname"];
			CCEmployees.AdminsUser.DbValue = RsRow["AdminsUser"];
			CCEmployees.AdminsPass.DbValue = RsRow["AdminsPass"];
			CCEmployees.AdminsEmail.DbValue = RsRow["AdminsEmail"];
			CCEmployees.AdminsBirthDate.DbValue = RsRow["AdminsBirthDate"];
			CCEmployees.AdminsPhone.DbValue = RsRow["AdminsPhone"];
			CCEmployees.AdminsHandy.DbValue = RsRow["AdminsHandy"];
			CCEmployees.AdminsAddress.DbValue = RsRow["AdminsAddress"];
			CCEmployees.AdminsDate.DbValue = RsRow["AdminsDate"];
			CCEmployees.AdminsBank.DbValue = RsRow["AdminsBank"];
			CCEmployees.AdminsBankCode.DbValue = RsRow["AdminsBankCode"];
			CCEmployees.AdminsAccount.DbValue = RsRow["AdminsAccount"];
			CCEmployees.AdminsTCKimlik.DbValue = RsRow["AdminsTCKimlik"];
			CCEmployees.AdminsSSKNumber.DbValue = RsRow["AdminsSSKNumber"];
			CCEmployees.AdminsSSKStartDate.DbValue = RsRow["AdminsSSKStartDate"];
			CCEmployees.AdminsSSKEndDate.DbValue = RsRow["AdminsSSKEndDate"];
			CCEmployees.AdminsParentID.DbValue = RsRow["AdminsParentID"];
			CCEmployees.AdminsCallType.DbValue = RsRow["AdminsCallType"];
			CCEmployees.AdminsBranches.DbValue = RsRow["AdminsBranches"];
		}

		// Render row values based on field settings
		public void RenderRow() {

			// Call Row_Rendering event
			CCEmployees.Row_Rendering();

			// Common render codes for all row types
			// AdminsActive

			CCEmployees.AdminsActive.CellCssStyle = "";
			// Every field's cell style, cell class and its cell, view and edit attribute
			// collections are reset on each render so that earlier settings do not carry over; the
			// same three steps repeat for every field below.
			CCEmployees.AdminsActive.CellCssClass = "";
			CCEmployees.AdminsActive.CellAttrs.Clear(); CCEmployees.AdminsActive.ViewAttrs.Clear(); CCEmployees.AdminsActive.EditAttrs.Clear();

			// AdminsCommission
			CCEmployees.AdminsCommission.CellCssStyle = "";
			CCEmployees.AdminsCommission.CellCssClass = "";
			CCEmployees.AdminsCommission.CellAttrs.Clear(); CCEmployees.AdminsCommission.ViewAttrs.Clear(); CCEmployees.AdminsCommission.EditAttrs.Clear();

			// AdminsLevel
			CCEmployees.AdminsLevel.CellCssStyle = "";
			CCEmployees.AdminsLevel.CellCssClass = "";
			CCEmployees.AdminsLevel.CellAttrs.Clear(); CCEmployees.AdminsLevel.ViewAttrs.Clear(); CCEmployees.AdminsLevel.EditAttrs.Clear();

			// AdminsCallcenter
			CCEmployees.AdminsCallcenter.CellCssStyle = "";
			CCEmployees.AdminsCallcenter.CellCssClass = "";
			CCEmployees.AdminsCallcenter.CellAttrs.Clear(); CCEmployees.AdminsCallcenter.ViewAttrs.Clear(); CCEmployees.AdminsCallcenter.EditAttrs.Clear();

			// AdminsName
			CCEmployees.AdminsName.CellCssStyle = "";
			CCEmployees.AdminsName.CellCssClass = "";
			CCEmployees.AdminsName.CellAttrs.Clear(); CCEmployees.AdminsName.ViewAttrs.Clear(); CCEmployees.AdminsName.EditAttrs.Clear();

			// AdminsNickname
			CCEmployees.AdminsNickname.CellCssStyle = "";
			CCEmployees.AdminsNickname.CellCssClass = "";
			CCEmployees.AdminsNickname.CellAttrs.Clear(); CCEmployees.AdminsNickname.ViewAttrs.Clear(); CCEmployees.AdminsNickname.EditAttrs.Clear();

			// AdminsUser
			CCEmployees.AdminsUser.CellCssStyle = "";
			CCEmployees.AdminsUser.CellCssClass = "";
			CCEmployees.AdminsUser.CellAttrs.Clear(); CCEmployees.AdminsUser.ViewAttrs.Clear(); CCEmployees.AdminsUser.EditAttrs.Clear();

			// AdminsPass
			CCEmployees.AdminsPass.CellCssStyle = "";
			CCEmployees.AdminsPass.CellCssClass = "";
			CCEmployees.AdminsPass.CellAttrs.Clear(); CCEmployees.AdminsPass.ViewAttrs.Clear(); CCEmployees.AdminsPass.EditAttrs.Clear();

			// AdminsEmail
			CCEmployees.AdminsEmail.CellCssStyle = "";
			CCEmployees.AdminsEmail.CellCssClass = "";
			CCEmployees.AdminsEmail.CellAttrs.Clear(); CCEmployees.AdminsEmail.ViewAttrs.Clear(); CCEmployees.AdminsEmail.EditAttrs.Clear();

			// AdminsBirthDate
			CCEmployees.AdminsBirthDate.CellCssStyle = "";
			CCEmployees.AdminsBirthDate.CellCssClass = "";
			CCEmployees.AdminsBirthDate.CellAttrs.Clear(); CCEmployees.AdminsBirthDate.ViewAttrs.Clear(); CCEmployees.AdminsBirthDate.EditAttrs.Clear();

			// AdminsPhone
			CCEmployees.AdminsPhone.CellCssStyle = "";
			CCEmployees.AdminsPhone.CellCssClass = "";
			CCEmployees.AdminsPhone.CellAttrs.Clear(); CCEmployees.AdminsPhone.ViewAttrs.Clear(); CCEmployees.AdminsPhone.EditAttrs.Clear();

			// AdminsHandy
			CCEmployees.AdminsHandy.CellCssStyle = "";
			CCEmployees.AdminsHandy.CellCssClass = "";
			CCEmployees.AdminsHandy.CellAttrs.Clear(); CCEmployees.AdminsHandy.ViewAttrs.Clear(); CCEmployees.AdminsHandy.EditAttrs.Clear();

			// AdminsAddress
			CCEmployees.AdminsAddress.CellCssStyle = "";
			CCEmployees.AdminsAddress.CellCssClass = "";
			CCEmployees.AdminsAddress.CellAttrs.Clear(); CCEmployees.AdminsAddress.ViewAttrs.Clear(); CCEmployees.AdminsAddress.EditAttrs.Clear();

			// AdminsDate
			CCEmployees.AdminsDate.CellCssStyle = "";
			CCEmployees.AdminsDate.CellCssClass = "";
			CCEmployees.AdminsDate.CellAttrs.Clear(); CCEmployees.AdminsDate.ViewAttrs.Clear(); CCEmployees.AdminsDate.EditAttrs.Clear();

			// AdminsBank
			CCEmployees.AdminsBank.CellCssStyle = "";
			CCEmployees.AdminsBank.CellCssClass = "";
			CCEmployees.AdminsBank.CellAttrs.Clear(); CCEmployees.AdminsBank.ViewAttrs.Clear(); CCEmployees.AdminsBank.EditAttrs.Clear();

			// AdminsBankCode
			CCEmployees.AdminsBankCode.CellCssStyle = "";
			CCEmployees.AdminsBankCode.CellCssClass = "";
			CCEmployees.AdminsBankCode.CellAttrs.Clear(); CCEmployees.AdminsBankCode.ViewAttrs.Clear(); CCEmployees.AdminsBankCode.EditAttrs.Clear();

			// AdminsAccount
			CCEmployees.AdminsAccount.CellCssStyle = "";
			CCEmployees.AdminsAccount.CellCssClass = "";
			CCEmployees.AdminsAccount.CellAttrs.Clear(); CCEmployees.AdminsAccount.ViewAttrs.Clear(); CCEmployees.AdminsAccount.EditAttrs.Clear();

			// AdminsTCKimlik
			CCEmployees.AdminsTCKimlik.CellCssStyle = "";
			CCEmployees.AdminsTCKimlik.CellCssClass = "";
			CCEmployees.AdminsTCKimlik.CellAttrs.Clear(); CCEmployees.AdminsTCKimlik.ViewAttrs.Clear(); CCEmployees.AdminsTCKimlik.EditAttrs.Clear();

			// AdminsSSKNumber
			CCEmployees.AdminsSSKNumber.CellCssStyle = "";
			CCEmployees.AdminsSSKNumber.CellCssClass = "";
			CCEmployees.AdminsSSKNumber.CellAttrs.Clear(); CCEmployees.AdminsSSKNumber.ViewAttrs.Clear(); CCEmployees.AdminsSSKNumber.EditAttrs.Clear();

			// AdminsSSKStartDate
			CCEmployees.AdminsSSKStartDate.CellCssStyle = "";
			CCEmployees.AdminsSSKStartDate.CellCssClass = "";
			CCEmployees.AdminsSSKStartDate.CellAttrs.Clear(); CCEmployees.AdminsSSKStartDate.ViewAttrs.Clear(); CCEmployees.AdminsSSKStartDate.EditAttrs.Clear();

			// AdminsSSKEndDate
			CCEmployees.AdminsSSKEndDate.CellCssStyle = "";
			CCEmployees.AdminsSSKEndDate.CellCssClass = "";
			CCEmployees.AdminsSSKEndDate.CellAttrs.Clear(); CCEmployees.AdminsSSKEndDate.ViewAttrs.Clear(); CCEmployees.AdminsSSKEndDate.EditAttrs.Clear();

			// AdminsParentID
			CCEmployees.AdminsParentID.CellCssStyle = "";
			CCEmployees.AdminsParentID.CellCssClass = "";
			CCEmployees.AdminsParentID.CellAttrs.Clear(); CCEmployees.AdminsParentID.ViewAttrs.Clear(); CCEmployees.AdminsParentID.EditAttrs.Clear();

			// AdminsCallType
			CCEmployees.AdminsCallType.CellCssStyle = "";
			CCEmployees.AdminsCallType.CellCssClass = "";
			CCEmployees.AdminsCallType.CellAttrs.Clear(); CCEmployees.AdminsCallType.ViewAttrs.Clear(); CCEmployees.AdminsCallType.EditAttrs.Clear();

			// AdminsBranches
			CCEmployees.AdminsBranches.CellCssStyle = "";
			CCEmployees.AdminsBranches.CellCssClass = "";
			CCEmployees.AdminsBranches.CellAttrs.Clear(); CCEmployees.AdminsBranches.ViewAttrs.Clear(); CCEmployees.AdminsBranches.EditAttrs.Clear();

			// View row
			if (CCEmployees.RowType == EW_ROWTYPE_VIEW) { // View row

				// AdminsActive
				if (Convert.ToString(CCEmployees.AdminsActive.CurrentValue) == "1") {
					// Only the exact text "1" shows as +; 0, an empty value or anything else shows
					// as -.
					CCEmployees.AdminsActive.ViewValue = "+";
				} else {
					CCEmployees.AdminsActive.ViewValue = "-";
				}
				CCEmployees.AdminsActive.CssStyle = "font-weight:bold;text-align:center;";
				CCEmployees.AdminsActive.CssClass = "";
				CCEmployees.AdminsActive.ViewCustomAttributes = "";

				// AdminsCommission
				CCEmployees.AdminsCommission.ViewValue = CCEmployees.AdminsCommission.CurrentValue;
				CCEmployees.AdminsCommission.CssStyle = "";
				CCEmployees.AdminsCommission.CssClass = "";
				CCEmployees.AdminsCommission.ViewCustomAttributes = "";

				// AdminsLevel
				if (ew_NotEmpty(CCEmployees.AdminsLevel.CurrentValue)) {
					// The label comes from UserLevels under the same excluded IDs as the add list.
					// A level outside that set, or one with no row, falls back to showing its raw
					// ID, and an empty level is shown as DBNull.
					sFilterWrk = "[UserLevelID] = " + ew_AdjustSql(CCEmployees.AdminsLevel.CurrentValue) + "";
					sSqlWrk = "SELECT [UserLevelName] FROM [UserLevels]";
					sWhereWrk = "";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "([UserLevelID] > 1 And [UserLevelID] <> 3 And [UserLevelID] <> 5 And [UserLevelID] <> 8 And [UserLevelID] <> 9)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					// The fixed condition and the key filter are joined with AND, so for level 4
					// the query reads SELECT [UserLevelName] FROM [UserLevels] WHERE
					// ([UserLevelID] > 1 And ... <> 9) AND ([UserLevelID] = 4) ORDER BY
					// [UserLevelID] Asc.
					if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [UserLevelID] Asc";
					// Each lookup closes its temporary reader before the next lookup in this
					// method opens another one through the same connection.
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						CCEmployees.AdminsLevel.ViewValue = drWrk["UserLevelName"];
					} else {
						CCEmployees.AdminsLevel.ViewValue = CCEmployees.AdminsLevel.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					CCEmployees.AdminsLevel.ViewValue = DBNull.Value;
				}
				CCEmployees.AdminsLevel.CssStyle = "";
				CCEmployees.AdminsLevel.CssClass = "";
				CCEmployees.AdminsLevel.ViewCustomAttributes = "";

				// AdminsCallcenter
				if (ew_NotEmpty(CCEmployees.AdminsCallcenter.CurrentValue)) {
					// The callcenter name is looked up only among callcenters with an ID above 1,
					// active set to 1 and a parent ID above 0; any other callcenter shows its raw
					// ID.
					sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(CCEmployees.AdminsCallcenter.CurrentValue) + "";
					sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
					sWhereWrk = "([CallcentersID] > 1)";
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
						CCEmployees.AdminsCallcenter.ViewValue = drWrk["CallcentersName"];
					} else {
						CCEmployees.AdminsCallcenter.ViewValue = CCEmployees.AdminsCallcenter.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					CCEmployees.AdminsCallcenter.ViewValue = DBNull.Value;
				}
				// Upper-casing runs on whatever the lookup produced, so DBNull becomes an empty
				// string through Convert.ToString and an unmatched ID is shown as its text.
				CCEmployees.AdminsCallcenter.ViewValue = Convert.ToString(CCEmployees.AdminsCallcenter.ViewValue).ToUpper();
				CCEmployees.AdminsCallcenter.CssStyle = "";
				CCEmployees.AdminsCallcenter.CssClass = "";
				CCEmployees.AdminsCallcenter.ViewCustomAttributes = "";

				// AdminsName
				CCEmployees.AdminsName.ViewValue = CCEmployees.AdminsName.CurrentValue;
				// Name, nickname, callcenter, parent, bank, call type and branches are shown in
				// upper case, and user and email in lower case; only the shown text changes, not
				// the stored value.
				CCEmployees.AdminsName.ViewValue = Convert.ToString(CCEmployees.AdminsName.ViewValue).ToUpper();
				CCEmployees.AdminsName.CssStyle = "font-weight:bold;";
				CCEmployees.AdminsName.CssClass = "";
				CCEmployees.AdminsName.ViewCustomAttributes = "";

				// AdminsNickname
				CCEmployees.AdminsNickname.ViewValue = CCEmployees.AdminsNickname.CurrentValue;
				CCEmployees.AdminsNickname.ViewValue = Convert.ToString(CCEmployees.AdminsNickname.ViewValue).ToUpper();
				CCEmployees.AdminsNickname.CssStyle = "";
				CCEmployees.AdminsNickname.CssClass = "";
				CCEmployees.AdminsNickname.ViewCustomAttributes = "";

				// AdminsUser
				CCEmployees.AdminsUser.ViewValue = CCEmployees.AdminsUser.CurrentValue;
				CCEmployees.AdminsUser.ViewValue = Convert.ToString(CCEmployees.AdminsUser.ViewValue).ToLower();
				CCEmployees.AdminsUser.CssStyle = "";
				CCEmployees.AdminsUser.CssClass = "";
				CCEmployees.AdminsUser.ViewCustomAttributes = "";

				// AdminsPass
				CCEmployees.AdminsPass.ViewValue = "********";
				// The stored password is never shown: a fixed mask replaces it, and trimming
				// leaves the mask unchanged.
				CCEmployees.AdminsPass.ViewValue = Convert.ToString(CCEmployees.AdminsPass.ViewValue).Trim();
				CCEmployees.AdminsPass.CssStyle = "";
				CCEmployees.AdminsPass.CssClass = "";
				CCEmployees.AdminsPass.ViewCustomAttributes = "";

				// AdminsEmail
				CCEmployees.AdminsEmail.ViewValue = CCEmployees.AdminsEmail.CurrentValue;
				CCEmployees.AdminsEmail.ViewValue = Convert.ToString(CCEmployees.AdminsEmail.ViewValue).ToLower();
				CCEmployees.AdminsEmail.CssStyle = "";
				CCEmployees.AdminsEmail.CssClass = "";
				CCEmployees.AdminsEmail.ViewCustomAttributes = "";

				// AdminsBirthDate
				CCEmployees.AdminsBirthDate.ViewValue = CCEmployees.AdminsBirthDate.CurrentValue;
				// View dates use format code 7, the same code the add inputs use.
				CCEmployees.AdminsBirthDate.ViewValue = ew_FormatDateTime(CCEmployees.AdminsBirthDate.ViewValue, 7);
				CCEmployees.AdminsBirthDate.CssStyle = "";
				CCEmployees.AdminsBirthDate.CssClass = "";
				CCEmployees.AdminsBirthDate.ViewCustomAttributes = "";

				// AdminsPhone
				CCEmployees.AdminsPhone.ViewValue = CCEmployees.AdminsPhone.CurrentValue;
				CCEmployees.AdminsPhone.CssStyle = "";
				CCEmployees.AdminsPhone.CssClass = "";
				CCEmployees.AdminsPhone.ViewCustomAttributes = "";

				// AdminsHandy
				CCEmployees.AdminsHandy.ViewValue = CCEmployees.AdminsHandy.CurrentValue;
				CCEmployees.AdminsHandy.CssStyle = "";
				CCEmployees.AdminsHandy.CssClass = "";
				CCEmployees.AdminsHandy.ViewCustomAttributes = "";

				// AdminsAddress
				CCEmployees.AdminsAddress.ViewValue = CCEmployees.AdminsAddress.CurrentValue;
				CCEmployees.AdminsAddress.CssStyle = "";
				CCEmployees.AdminsAddress.CssClass = "";
				CCEmployees.AdminsAddress.ViewCustomAttributes = "";

				// AdminsDate
				CCEmployees.AdminsDate.ViewValue = CCEmployees.AdminsDate.CurrentValue;
				CCEmployees.AdminsDate.ViewValue = ew_FormatDateTime(CCEmployees.AdminsDate.ViewValue, 7);
				CCEmployees.AdminsDate.CssStyle = "";
				CCEmployees.AdminsDate.CssClass = "";
				CCEmployees.AdminsDate.ViewCustomAttributes = "";

				// AdminsBank
				CCEmployees.AdminsBank.ViewValue = CCEmployees.AdminsBank.CurrentValue;
				CCEmployees.AdminsBank.ViewValue = Convert.ToString(CCEmployees.AdminsBank.ViewValue).ToUpper();
				CCEmployees.AdminsBank.CssStyle = "";
				CCEmployees.AdminsBank.CssClass = "";
				CCEmployees.AdminsBank.ViewCustomAttributes = "";

				// AdminsBankCode
				CCEmployees.AdminsBankCode.ViewValue = CCEmployees.AdminsBankCode.CurrentValue;
				// Bank code, account, TCKimlik and SSKNumber are trimmed for display but otherwise
				// shown as stored.
				CCEmployees.AdminsBankCode.ViewValue = Convert.ToString(CCEmployees.AdminsBankCode.ViewValue).Trim();
				CCEmployees.AdminsBankCode.CssStyle = "";
				CCEmployees.AdminsBankCode.CssClass = "";
				CCEmployees.AdminsBankCode.ViewCustomAttributes = "";

				// AdminsAccount
				CCEmployees.AdminsAccount.ViewValue = CCEmployees.AdminsAccount.CurrentValue;
				CCEmployees.AdminsAccount.ViewValue = Convert.ToString(CCEmployees.AdminsAccount.ViewValue).Trim();
				CCEmployees.AdminsAccount.CssStyle = "";
				CCEmployees.AdminsAccount.CssClass = "";
				CCEmployees.AdminsAccount.ViewCustomAttributes = "";

				// AdminsTCKimlik
				CCEmployees.AdminsTCKimlik.ViewValue = CCEmployees.AdminsTCKimlik.CurrentValue;
				CCEmployees.AdminsTCKimlik.ViewValue = Convert.ToString(CCEmployees.AdminsTCKimlik.ViewValue).Trim();
				CCEmployees.AdminsTCKimlik.CssStyle = "";
				CCEmployees.AdminsTCKimlik.CssClass = "";
				CCEmployees.AdminsTCKimlik.ViewCustomAttributes = "";

				// AdminsSSKNumber
				CCEmployees.AdminsSSKNumber.ViewValue = CCEmployees.AdminsSSKNumber.CurrentValue;
				CCEmployees.AdminsSSKNumber.ViewValue = Convert.ToString(CCEmployees.AdminsSSKNumber.ViewValue).Trim();
				CCEmployees.AdminsSSKNumber.CssStyle = "";
				CCEmployees.AdminsSSKNumber.CssClass = "";
				CCEmployees.AdminsSSKNumber.ViewCustomAttributes = "";

				// AdminsSSKStartDate
				CCEmployees.AdminsSSKStartDate.ViewValue = CCEmployees.AdminsSSKStartDate.CurrentValue;
				CCEmployees.AdminsSSKStartDate.ViewValue = ew_FormatDateTime(CCEmployees.AdminsSSKStartDate.ViewValue, 7);
				CCEmployees.AdminsSSKStartDate.CssStyle = "";
				CCEmployees.AdminsSSKStartDate.CssClass = "";
				CCEmployees.AdminsSSKStartDate.ViewCustomAttributes = "";

				// AdminsSSKEndDate
				CCEmployees.AdminsSSKEndDate.ViewValue = CCEmployees.AdminsSSKEndDate.CurrentValue;
				CCEmployees.AdminsSSKEndDate.ViewValue = ew_FormatDateTime(CCEmployees.AdminsSSKEndDate.ViewValue, 7);
				CCEmployees.AdminsSSKEndDate.CssStyle = "";
				CCEmployees.AdminsSSKEndDate.CssClass = "";
				CCEmployees.AdminsSSKEndDate.ViewCustomAttributes = "";

				// AdminsParentID
				if (ew_NotEmpty(CCEmployees.AdminsParentID.CurrentValue)) {
					// The parent must be an Admins row with AdminsLevel 1, and its AdminsName is
					// shown; otherwise the raw parent ID is shown, upper-cased below like the
					// callcenter.
					sFilterWrk = "[AdminsID] = " + ew_AdjustSql(CCEmployees.AdminsParentID.CurrentValue) + "";
					sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
					sWhereWrk = "";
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
						CCEmployees.AdminsParentID.ViewValue = drWrk["AdminsName"];
					} else {
						CCEmployees.AdminsParentID.ViewValue = CCEmployees.AdminsParentID.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					CCEmployees.AdminsParentID.ViewValue = DBNull.Value;
				}
				CCEmployees.AdminsParentID.ViewValue = Convert.ToString(CCEmployees.AdminsParentID.ViewValue).ToUpper();
				CCEmployees.AdminsParentID.CssStyle = "";
				CCEmployees.AdminsParentID.CssClass = "";
				CCEmployees.AdminsParentID.ViewCustomAttributes = "";

				// AdminsCallType
				CCEmployees.AdminsCallType.ViewValue = CCEmployees.AdminsCallType.CurrentValue;
				CCEmployees.AdminsCallType.ViewValue = Convert.ToString(CCEmployees.AdminsCallType.ViewValue).ToUpper();
				CCEmployees.AdminsCallType.CssStyle = "";
				CCEmployees.AdminsCallType.CssClass = "";
				CCEmployees.AdminsCallType.ViewCustomAttributes = "";

				// AdminsBranches
				CCEmployees.AdminsBranches.ViewValue = CCEmployees.AdminsBranches.CurrentValue;
				CCEmployees.AdminsBranches.ViewValue = Convert.ToString(CCEmployees.AdminsBranches.ViewValue).ToUpper();
				CCEmployees.AdminsBranches.CssStyle = "";
				CCEmployees.AdminsBranches.CssClass = "";
				CCEmployees.AdminsBranches.ViewCustomAttributes = "";

				// AdminsActive
				CCEmployees.AdminsActive.HrefValue = "";
				CCEmployees.AdminsActive.TooltipValue = "";

				// AdminsCommission
				CCEmployees.AdminsCommission.HrefValue = "";
				CCEmployees.AdminsCommission.TooltipValue = "";

				// AdminsLevel
				CCEmployees.AdminsLevel.HrefValue = "";
				CCEmployees.AdminsLevel.TooltipValue = "";

				// AdminsCallcenter
				CCEmployees.AdminsCallcenter.HrefValue = "";
				CCEmployees.AdminsCallcenter.TooltipValue = "";

				// AdminsName
				if (!Convert.IsDBNull(CCEmployees.AdminsID.CurrentValue)) {
					// The name links to AdminsID, using its view value when that is non-empty and
					// its current value otherwise. When exporting, the link is made absolute with
					// ew_ConvertFullUrl, and a null ID gives no link.
					CCEmployees.AdminsName.HrefValue = ew_NotEmpty(CCEmployees.AdminsID.ViewValue) ? Convert.ToString(CCEmployees.AdminsID.ViewValue) : Convert.ToString(CCEmployees.AdminsID.CurrentValue);
					if (CCEmployees.Export != "") CCEmployees.AdminsName.HrefValue = ew_ConvertFullUrl(Convert.ToString(CCEmployees.AdminsName.HrefValue));
				} else {
					CCEmployees.AdminsName.HrefValue = "";
				}
				CCEmployees.AdminsName.TooltipValue = "";

				// AdminsNickname
				CCEmployees.AdminsNickname.HrefValue = "";
				CCEmployees.AdminsNickname.TooltipValue = "";

				// AdminsUser
				CCEmployees.AdminsUser.HrefValue = "";
				CCEmployees.AdminsUser.TooltipValue = "";

				// AdminsPass
				CCEmployees.AdminsPass.HrefValue = "";
				CCEmployees.AdminsPass.TooltipValue = "";

				// AdminsEmail
				CCEmployees.AdminsEmail.HrefValue = "";
				CCEmployees.AdminsEmail.TooltipValue = "";

				// AdminsBirthDate
				CCEmployees.AdminsBirthDate.HrefValue = "";
				CCEmployees.AdminsBirthDate.TooltipValue = "";

				// AdminsPhone
				CCEmployees.AdminsPhone.HrefValue = "";
				CCEmployees.AdminsPhone.TooltipValue = "";

				// AdminsHandy
				CCEmployees.AdminsHandy.HrefValue = "";
				CCEmployees.AdminsHandy.TooltipValue = "";

				// AdminsAddress
				CCEmployees.AdminsAddress.HrefValue = "";
				CCEmployees.AdminsAddress.TooltipValue = "";

				// AdminsDate
				CCEmployees.AdminsDate.HrefValue = "";
				CCEmployees.AdminsDate.TooltipValue = "";

				// AdminsBank
				CCEmployees.AdminsBank.HrefValue = "";
				CCEmployees.AdminsBank.TooltipValue = "";

				// AdminsBankCode
				CCEmployees.AdminsBankCode.HrefValue = "";
				CCEmployees.AdminsBankCode.TooltipValue = "";

				// AdminsAccount
				CCEmployees.AdminsAccount.HrefValue = "";
				CCEmployees.AdminsAccount.TooltipValue = "";

				// AdminsTCKimlik
				CCEmployees.AdminsTCKimlik.HrefValue = "";
				CCEmployees.AdminsTCKimlik.TooltipValue = "";

				// AdminsSSKNumber
				CCEmployees.AdminsSSKNumber.HrefValue = "";
				CCEmployees.AdminsSSKNumber.TooltipValue = "";

				// AdminsSSKStartDate
				CCEmployees.AdminsSSKStartDate.HrefValue = "";
				CCEmployees.AdminsSSKStartDate.TooltipValue = "";

				// AdminsSSKEndDate
				CCEmployees.AdminsSSKEndDate.HrefValue = "";
				CCEmployees.AdminsSSKEndDate.TooltipValue = "";

				// AdminsParentID
				CCEmployees.AdminsParentID.HrefValue = "";
				CCEmployees.AdminsParentID.TooltipValue = "";

				// AdminsCallType
				CCEmployees.AdminsCallType.HrefValue = "";
				CCEmployees.AdminsCallType.TooltipValue = "";

				// AdminsBranches
				CCEmployees.AdminsBranches.HrefValue = "";
				CCEmployees.AdminsBranches.TooltipValue = "";

			//
			// Add row
			//
			} else if (CCEmployees.RowType == EW_ROWTYPE_ADD) { // Add row

				// AdminsActive
				CCEmployees.AdminsActive.EditCustomAttributes = "";
				// AdminsActive gets a fixed two-option list, with stored value "1" shown as + and
				// "0" shown as -, the same keys the view branch tests.
				alwrk = new ArrayList();
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "1");
				odwrk.Add("1", "+");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "0");
				odwrk.Add("1", "-");
				alwrk.Add(odwrk);
				CCEmployees.AdminsActive.EditValue = alwrk;

				// AdminsCommission
				CCEmployees.AdminsCommission.EditCustomAttributes = "";
				// This runs on every add render, after LoadDefaultValues, LoadRow or
				// RestoreFormValues, so commission is always redrawn as 0 and gets no edit value;
				// call type and branches are treated the same way at the end of this branch.
				CCEmployees.AdminsCommission.CurrentValue = 0;

				// AdminsLevel
				CCEmployees.AdminsLevel.EditCustomAttributes = "";
				sFilterWrk = "";
				// The option query returns the value and label columns plus two empty columns,
				// Disp2Fld and SelectFilterFld, so each row has four columns.
				sSqlWrk = "SELECT [UserLevelID], [UserLevelName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [UserLevels]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([UserLevelID] > 1 And [UserLevelID] <> 3 And [UserLevelID] <> 5 And [UserLevelID] <> 8 And [UserLevelID] <> 9)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [UserLevelID] Asc";
				// GetRows returns the matching rows, and a blank option labelled with the
				// PleaseSelect phrase is inserted at index 0 so the list starts with no level
				// chosen.
				alwrk = Conn.GetRows(sSqlWrk);
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary)alwrk[0]).Add("0", "");
				((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
				CCEmployees.AdminsLevel.EditValue = alwrk;

				// AdminsCallcenter
				CCEmployees.AdminsCallcenter.EditCustomAttributes = "";
				sFilterWrk = "";
				sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
				sWhereWrk = "([CallcentersID] > 1)";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				// The assembled condition passes through Callcenters.AddUserIDFilter before it is
				// attached, so the final WHERE clause is whatever that method returns, and an
				// empty return leaves the query with no WHERE at all.
				sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary)alwrk[0]).Add("0", "");
				((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
				CCEmployees.AdminsCallcenter.EditValue = alwrk;

				// AdminsName
				CCEmployees.AdminsName.EditCustomAttributes = "";
				// Text fields are HTML-encoded for use as input values; the four date fields are
				// formatted with ew_FormatDateTime instead.
				CCEmployees.AdminsName.EditValue = ew_HtmlEncode(CCEmployees.AdminsName.CurrentValue);

				// AdminsNickname
				CCEmployees.AdminsNickname.EditCustomAttributes = "";
				CCEmployees.AdminsNickname.EditValue = ew_HtmlEncode(CCEmployees.AdminsNickname.CurrentValue);

				// AdminsUser
				CCEmployees.AdminsUser.EditCustomAttributes = "";
				CCEmployees.AdminsUser.EditValue = ew_HtmlEncode(CCEmployees.AdminsUser.CurrentValue);

				// AdminsPass
				CCEmployees.AdminsPass.EditCustomAttributes = "";
				CCEmployees.AdminsPass.EditValue = ew_HtmlEncode(CCEmployees.AdminsPass.CurrentValue);

				// AdminsEmail
				CCEmployees.AdminsEmail.EditCustomAttributes = "";
				CCEmployees.AdminsEmail.EditValue = ew_HtmlEncode(CCEmployees.AdminsEmail.CurrentValue);

				// AdminsBirthDate
				CCEmployees.AdminsBirthDate.EditCustomAttributes = "";
				// Dates are shown with format code 7, the same code AddRow passes to
				// ew_UnFormatDateTime, so the text in the input can be parsed back on submit.
				CCEmployees.AdminsBirthDate.EditValue = ew_FormatDateTime(CCEmployees.AdminsBirthDate.CurrentValue, 7);

				// AdminsPhone
				CCEmployees.AdminsPhone.EditCustomAttributes = "";
				CCEmployees.AdminsPhone.EditValue = ew_HtmlEncode(CCEmployees.AdminsPhone.CurrentValue);

				// AdminsHandy
				CCEmployees.AdminsHandy.EditCustomAttributes = "";
				CCEmployees.AdminsHandy.EditValue = ew_HtmlEncode(CCEmployees.AdminsHandy.CurrentValue);

				// AdminsAddress
				CCEmployees.AdminsAddress.EditCustomAttributes = "";
				CCEmployees.AdminsAddress.EditValue = ew_HtmlEncode(CCEmployees.AdminsAddress.CurrentValue);

				// AdminsDate
				CCEmployees.AdminsDate.EditCustomAttributes = "";
				CCEmployees.AdminsDate.EditValue = ew_FormatDateTime(CCEmployees.AdminsDate.CurrentValue, 7);

				// AdminsBank
				CCEmployees.AdminsBank.EditCustomAttributes = "";
				CCEmployees.AdminsBank.EditValue = ew_HtmlEncode(CCEmployees.AdminsBank.CurrentValue);

				// AdminsBankCode
				CCEmployees.AdminsBankCode.EditCustomAttributes = "";
				CCEmployees.AdminsBankCode.EditValue = ew_HtmlEncode(CCEmployees.AdminsBankCode.CurrentValue);

				// AdminsAccount
				CCEmployees.AdminsAccount.EditCustomAttributes = "";
				CCEmployees.AdminsAccount.EditValue = ew_HtmlEncode(CCEmployees.AdminsAccount.CurrentValue);

				// AdminsTCKimlik
				CCEmployees.AdminsTCKimlik.EditCustomAttributes = "";
				CCEmployees.AdminsTCKimlik.EditValue = ew_HtmlEncode(CCEmployees.AdminsTCKimlik.CurrentValue);

				// AdminsSSKNumber
				CCEmployees.AdminsSSKNumber.EditCustomAttributes = "";
				CCEmployees.AdminsSSKNumber.EditValue = ew_HtmlEncode(CCEmployees.AdminsSSKNumber.CurrentValue);

				// AdminsSSKStartDate
				CCEmployees.AdminsSSKStartDate.EditCustomAttributes = "";
				CCEmployees.AdminsSSKStartDate.EditValue = ew_FormatDateTime(CCEmployees.AdminsSSKStartDate.CurrentValue, 7);

				// AdminsSSKEndDate
				CCEmployees.AdminsSSKEndDate.EditCustomAttributes = "";
				CCEmployees.AdminsSSKEndDate.EditValue = ew_FormatDateTime(CCEmployees.AdminsSSKEndDate.CurrentValue, 7);

				// AdminsParentID
				CCEmployees.AdminsParentID.EditCustomAttributes = "";
				sFilterWrk = "";
				// Parent candidates are admins with AdminsLevel 1. The fourth selected column is
				// AdminsCallcenter rather than an empty column, and the blank first option gets an
				// extra empty entry under key "2".
				sSqlWrk = "SELECT [AdminsID], [AdminsName], '' AS Disp2Fld, [AdminsCallcenter] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([AdminsLevel] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				// As with callcenters, the parent list's WHERE clause passes through
				// Admins.AddUserIDFilter before use.
				sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary)alwrk[0]).Add("0", "");
				((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
				((OrderedDictionary)alwrk[0]).Add("2", "");
				CCEmployees.AdminsParentID.EditValue = alwrk;

				// AdminsCallType
				CCEmployees.AdminsCallType.EditCustomAttributes = "";
				// Call type and branches are reset to 0 and "0" on every add render, whatever was
				// posted or copied, and they get no edit value.
				CCEmployees.AdminsCallType.CurrentValue = 0;

				// AdminsBranches
				CCEmployees.AdminsBranches.EditCustomAttributes = "";
				CCEmployees.AdminsBranches.CurrentValue = "0";
			}
			// Row_Rendered runs after the branch-specific settings for every row type except the
			// aggregate-init type.
			if (CCEmployees.RowType != EW_ROWTYPE_AGGREGATEINIT)
				CCEmployees.Row_Rendered(); // Render row
		}	

		// Validate form
		public bool ValidateForm() {
			// The error text is cleared and then tested with nothing in between, so this returns
			// true on every call and Page_Main's error branch is not entered.
			ParentPage.gsFormError = "";
			return (ParentPage.gsFormError == "");
		}	

		// Form Custom Validate event
		public bool Form_CustomValidate(ref string CustomError) {
			// Returns true and leaves CustomError untouched.
			return true;
		}

		// Add record
		public bool AddRow() {
			// Builds RsSrc as a map from column name to value, lets Row_Inserting change or cancel
			// it, inserts it, then reads the generated key. The name is stored upper-cased and
			// AdminsDate is always set to the current date whatever was posted; the result is true
			// only when Insert completes without throwing.
			bool functionReturnValue = false, blnInsert;
			OrderedDictionary RsSrc = new OrderedDictionary();
			try {

				// AdminsActive
				CCEmployees.AdminsActive.SetDbValue(ref RsSrc, (ew_SameStr(CCEmployees.AdminsActive.CurrentValue, "1")), DBNull.Value, false);

				// AdminsCommission
				CCEmployees.AdminsCommission.SetDbValue(ref RsSrc, (ew_SameStr(CCEmployees.AdminsCommission.CurrentValue, "1")), false, false);

				// AdminsLevel
				if (!IsListedUserLevel(CCEmployees.AdminsLevel.CurrentValue)) {
					// The chosen level must be one that the level drop-down offers. The server
					// checks this again with IsListedUserLevel because a posted value need not
					// come from that list; an empty level passes the check.
					Message = Language.Phrase("NoPermission");
					return false;
				}
				CCEmployees.AdminsLevel.SetDbValue(ref RsSrc, CCEmployees.AdminsLevel.CurrentValue, 0, false);

				// AdminsCallcenter
				CCEmployees.AdminsCallcenter.SetDbValue(ref RsSrc, CCEmployees.AdminsCallcenter.CurrentValue, 0, false);

				// AdminsName
				CCEmployees.AdminsName.SetDbValue(ref RsSrc, Convert.ToString(CCEmployees.AdminsName.CurrentValue).ToUpper(), "", false);

				// AdminsNickname
				CCEmployees.AdminsNickname.SetDbValue(ref RsSrc, CCEmployees.AdminsNickname.CurrentValue, DBNull.Value, false);

				// AdminsUser
				CCEmployees.AdminsUser.SetDbValue(ref RsSrc, CCEmployees.AdminsUser.CurrentValue, "", false);

				// AdminsPass
				CCEmployees.AdminsPass.SetDbValue(ref RsSrc, CCEmployees.AdminsPass.CurrentValue, "", false);

				// AdminsEmail
				CCEmployees.AdminsEmail.SetDbValue(ref RsSrc, CCEmployees.AdminsEmail.CurrentValue, DBNull.Value, false);

				// AdminsBirthDate
				CCEmployees.AdminsBirthDate.SetDbValue(ref RsSrc, ew_UnFormatDateTime(CCEmployees.AdminsBirthDate.CurrentValue, 7), 0, false);

				// AdminsPhone
				CCEmployees.AdminsPhone.SetDbValue(ref RsSrc, CCEmployees.AdminsPhone.CurrentValue, DBNull.Value, false);

				// AdminsHandy
				CCEmployees.AdminsHandy.SetDbValue(ref RsSrc, CCEmployees.AdminsHandy.CurrentValue, DBNull.Value, false);

				// AdminsAddress
				CCEmployees.AdminsAddress.SetDbValue(ref RsSrc, CCEmployees.AdminsAddress.CurrentValue, DBNull.Value, false);

				// AdminsDate
				RsSrc["AdminsDate"] = ew_CurrentDate();

				// AdminsBank
				CCEmployees.AdminsBank.SetDbValue(ref RsSrc, CCEmployees.AdminsBank.CurrentValue, DBNull.Value, false);

				// AdminsBankCode
				CCEmployees.AdminsBankCode.SetDbValue(ref RsSrc, CCEmployees.AdminsBankCode.CurrentValue, DBNull.Value, false);

				// AdminsAccount
				CCEmployees.AdminsAccount.SetDbValue(ref RsSrc, CCEmployees.AdminsAccount.CurrentValue, DBNull.Value, false);

				// AdminsTCKimlik
				CCEmployees.AdminsTCKimlik.SetDbValue(ref RsSrc, CCEmployees.AdminsTCKimlik.CurrentValue, DBNull.Value, false);

				// AdminsSSKNumber
				CCEmployees.AdminsSSKNumber.SetDbValue(ref RsSrc, CCEmployees.AdminsSSKNumber.CurrentValue, DBNull.Value, false);

				// AdminsSSKStartDate
				CCEmployees.AdminsSSKStartDate.SetDbValue(ref RsSrc, ew_UnFormatDateTime(CCEmployees.AdminsSSKStartDate.CurrentValue, 7), 0, false);

				// AdminsSSKEndDate
				CCEmployees.AdminsSSKEndDate.SetDbValue(ref RsSrc, ew_UnFormatDateTime(CCEmployees.AdminsSSKEndDate.CurrentValue, 7), 0, false);

				// AdminsParentID
				CCEmployees.AdminsParentID.SetDbValue(ref RsSrc, CCEmployees.AdminsParentID.CurrentValue, DBNull.Value, false);

				// AdminsCallType
				CCEmployees.AdminsCallType.SetDbValue(ref RsSrc, CCEmployees.AdminsCallType.CurrentValue, 0, false);

				// AdminsBranches
				CCEmployees.AdminsBranches.SetDbValue(ref RsSrc, CCEmployees.AdminsBranches.CurrentValue, "", false);
				if (!Security.IsAdmin()) Security.IsLoggedIn();
			} catch (Exception e) {
				// Any exception while RsSrc is being filled becomes the page message and ends the
				// add before Row_Inserting runs.
				this.Message = e.Message;
				return false;
			}
			// Call Row Inserting event
			blnInsert = CCEmployees.Row_Inserting(ref RsSrc);
			// Row_Inserting can change RsSrc by reference or cancel the insert. A cancel with a
			// CancelMessage shows that text once and clears it, and a cancel without one shows the
			// InsertCancelled phrase.
			if (blnInsert) {
				try {
					CCEmployees.Insert(ref RsSrc);
					functionReturnValue = true;
				} catch (Exception e) {
					// An Insert failure puts the exception text into the page message and leaves
					// the result false, so Page_Main restores the posted form.
					this.Message = e.Message;
					functionReturnValue = false;
				}
			} else if (CCEmployees.CancelMessage != "") {
				Message = CCEmployees.CancelMessage;
				CCEmployees.CancelMessage = "";
				functionReturnValue = false;
			} else {
				Message = Language.Phrase("InsertCancelled");
				functionReturnValue = false;
			}
			if (functionReturnValue) {
				// The new key is read straight after Insert through the same connection object and
				// stored in RsSrc, so Row_Inserted and the audit trail see the full record
				// including AdminsID.
				CCEmployees.AdminsID.DbValue = Conn.GetLastInsertId();
				RsSrc["AdminsID"] = CCEmployees.AdminsID.DbValue;
				CCEmployees.Row_Inserted(RsSrc);

				// Write audit trail
				WriteAuditTrailOnAdd(RsSrc);
			}
			return functionReturnValue;

		}	

		// Check that a user level is one of the levels offered in the lookup list
		private bool IsListedUserLevel(object level) {
			// Compares the trimmed level text with each UserLevelID that the drop-down's filter
			// allows, so " 4 " matches a listed ID 4, while an excluded ID such as 3 never comes
			// back from the query and returns false. An empty or null level returns true without
			// querying.
			string sLevel = Convert.ToString(level).Trim();
			if (sLevel == "") return true;
			string sSql = "SELECT [UserLevelID] FROM [UserLevels] WHERE ([UserLevelID] > 1 And [UserLevelID] <> 3 And [UserLevelID] <> 5 And [UserLevelID] <> 8 And [UserLevelID] <> 9)";
			// Each row is read by position, so UserLevelID must stay the first and only selected
			// column.
			foreach (OrderedDictionary row in Conn.GetRows(sSql)) {
				if (ew_SameStr(row[0], sLevel)) return true;
			}
			return false;
		}

		// Write Audit Trail (add page)
		public void WriteAuditTrailDummy(string typ) {
			// Writes one log entry for the given action, with the field, key and value arguments
			// empty. The entry ID is the local time to the second, the user slot carries the
			// request's SCRIPT_NAME path, and the user ID goes in the next argument.
			string table = "CCEmployees";
			DateTime dt = DateTime.Now;
			string id = dt.ToString("yyyyMMddHHmmss");
			string curUser = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string action = typ;
			ew_WriteAuditTrail("log", id, curUser, Convert.ToString(CurrentUserID()), action, table, ew_CurrentUserIP(), "", "", "");
		}	

		// Write Audit Trail (add page)
		public void WriteAuditTrailOnAdd(OrderedDictionary RsSrc) {
			string table = "CCEmployees";
			// sKeyValue is still empty at the separator step, so no comma is added and the key is
			// simply AdminsID as text, for example "57".
			string sKeyValue = "";
			sKeyValue += (sKeyValue != "") ? "," : "";
			sKeyValue += Convert.ToString(RsSrc["AdminsID"]);
			DateTime dt = DateTime.Now;
			// The ID is a 14-digit local timestamp (yyyyMMddHHmmss) shared by every entry of this
			// add, so two adds within the same second share an ID.
			string id = dt.ToString("yyyyMMddHHmmss");
			string curUser = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string oldTable = "log";
			string action = "A";
			// One entry is written per column, each with an empty old value.
			object oldvalue = "";
			object keyvalue = sKeyValue;
			object newvalue;
			// Values are read from RsSrc after the insert, so they are the stored values, such as
			// the upper-cased name and the server date, rather than the raw posted text.
			newvalue = RsSrc["AdminsActive"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsActive", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsCommission"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsCommission", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsLevel"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsLevel", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsCallcenter"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsCallcenter", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsName"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsName", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsNickname"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsNickname", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsUser"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsUser", keyvalue, oldvalue, newvalue);
			newvalue = "********"; // Password is not written to the audit trail
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsPass", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsEmail"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsEmail", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsBirthDate"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsBirthDate", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsPhone"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsPhone", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsHandy"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsHandy", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsAddress"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsAddress", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsDate"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsDate", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsBank"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsBank", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsBankCode"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsBankCode", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsAccount"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsAccount", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsTCKimlik"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsTCKimlik", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsSSKNumber"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsSSKNumber", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsSSKStartDate"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsSSKStartDate", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsSSKEndDate"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsSSKEndDate", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsParentID"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsParentID", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsCallType"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsCallType", keyvalue, oldvalue, newvalue);
			newvalue = RsSrc["AdminsBranches"];
			ew_WriteAuditTrail(oldTable, id, curUser, Convert.ToString(CurrentUserID()), action, table, "AdminsBranches", keyvalue, oldvalue, newvalue);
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
	#endregion
}
