/*
 * Serves the edit form for one QCAgents record, picked by AdminsID. The outer page creates a
 * cQCAgents_edit worker on load, runs its Page_Init and then its Page_Main, and disposes it on
 * unload. Page_Init checks login, password expiry, edit permission and user ID, and redirects away
 * on any failure. Page_Main reads the key, chooses to display ("I") or update ("U") from the
 * posted a_edit value, and always ends by rendering the row in edit mode. Messages are kept in one
 * session entry so they survive redirects, and the table objects live on the parent page, where
 * all methods here share them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Common;
using System.Data.Odbc;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using System.Globalization;
using System.Web.Configuration;

public partial class QCAgentsedit : XTR7_CallcentermaskeCY {

	#region " Page class"
	
	/// <summary>
	/// Worker for this request, created in Page_Load. It stays null if Page_Load never ran, which
	/// is why Page_Unload checks it before calling Dispose.
	/// </summary>
	public cQCAgents_edit QCAgents_edit;

	/// <summary>
	/// Page_Init must run before Page_Main because it creates ObjForm, Security and the user
	/// profile that Page_Main relies on. Any redirect in Page_Init goes through Response.Redirect,
	/// which ends the request, so Page_Main is not reached.
	/// </summary>
	protected void Page_Load(object sender, System.EventArgs e) {
		QCAgents_edit = new cQCAgents_edit(this);
		QCAgents_edit.Page_Init();
		// Output is buffered so that Page_Terminate can clear whatever was written before it
		// redirects. No-cache stops the browser from showing a stale copy of the form after an
		// update.
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		QCAgents_edit.Page_Main();
	}
	
	/// <summary>
	/// Dispose runs Page_Terminate with an empty URL. This releases the connection and table
	/// objects without redirecting.
	/// </summary>
	protected void Page_Unload(object sender, System.EventArgs e) {
		if (QCAgents_edit != null) QCAgents_edit.Dispose();
	}
			
	#endregion

	#region " Page class for QCAgents"
	/// <summary>
	/// Page worker for the edit form. It holds the work fields for the lookup queries, the message
	/// plumbing and the load, validate, update and render steps, while the table objects themselves
	/// live on the parent page.
	/// </summary>
	public class cQCAgents_edit : XTR7Page, IDisposable {

		/// <summary>
		/// Scratch fields shared by the lookup blocks in RenderRow. Each block assigns these again
		/// before it uses them, so no value carries over from one field's lookup to the next.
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
		/// Casts the stored parent back to the concrete page type. The cast works only when the
		/// worker was built with a QCAgentsedit instance, as Page_Load does, and throws otherwise.
		/// </summary>
		public QCAgentsedit AspNetPage { get { return (QCAgentsedit) m_ParentPage; } }
		
		#region " Table class for QCAgents"
		
		/// <summary>
		/// Reads and writes through ParentPage, so the QCAgents table object belongs to the page
		/// and is shared with page-level code. ParentPage must therefore be set before the first
		/// assignment, which is why the constructor sets m_ParentPage first.
		/// </summary>
		public cQCAgents QCAgents {
			get { return ParentPage.QCAgents; }
			set { ParentPage.QCAgents = value; }
		}
		#endregion 
		
		#region " Table class for Callcenters"
		
		/// <summary>
		/// Forwarded to ParentPage in the same way. Its AddUserIDFilter narrows the call-center
		/// option lists in RenderRow.
		/// </summary>
		public cCallcenters Callcenters {
			get { return ParentPage.Callcenters; }
			set { ParentPage.Callcenters = value; }
		}
		#endregion

		#region " Table class for Admins"
		
		/// <summary>
		/// Forwarded to ParentPage. Its AddUserIDFilter narrows the AdminsParentID option list in
		/// RenderRow.
		/// </summary>
		public cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}
		#endregion
		
		#region " Page Message"
		
		/// <summary>
		/// The getter wraps the text in a paragraph only when there is some; an empty message comes
		/// back as "". The setter appends each new value after a line break. Example: setting "a"
		/// and then "b" stores "a&lt;br /&gt;b", and the getter returns "&lt;p&gt;a&lt;br
		/// /&gt;b&lt;/p&gt;".
		/// </summary>
		public string DebugMsg {
			get {
				return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
			}
			set {
				if (m_DebugMsg != "") {
					m_DebugMsg += "<br />" + value;
				} else {
					m_DebugMsg = value;
				}
			}
		}

		/// <summary>
		/// Backed by a session entry, so a message set before a redirect is shown on the next page
		/// that calls ShowMessage.
		/// </summary>
		public string Message {
			get {
				return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			set {
				// The first message is assigned directly; each later one is appended with "<br>"
				// unless it equals the whole stored text. Example: "a", then "a", then "b" stores
				// "a<br>b". A further "a" is still appended, because it is compared with all of
				// "a<br>b", not with each part.
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
		            if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) // Message not same, append
		            	ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
		        } else { // No previous message, assign new
		        	ew_Session["CallcentermaskeCY_Message"] = value;
		        }
			}
		}

		/// <summary>
		/// Lets the Message_Showing hook rewrite the text, writes it only if the result is not
		/// empty, and then clears the session entry so each message is shown once.
		/// </summary>
		public void ShowMessage() {
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "") {
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			}
			// Cleared even when the hook blanked the text, so a suppressed message does not come
			// back on a later page.
			ew_Session["CallcentermaskeCY_Message"] = "";
		}
		#endregion

		#region "Page Event"
		/// <summary>
		/// Always ends in "?" or "&amp;", so callers can append name=value pairs directly. The
		/// table token is included only when UseTokenInUrl is set.
		/// </summary>
		public string PageUrl {
			get {
				string PageUrl = ew_CurrentPage() + "?";
				if (QCAgents.UseTokenInUrl) PageUrl += "t=" + QCAgents.TableVar + "&";
				return PageUrl;
				}
		}

		/// <summary>
		/// Without URL tokens every request counts as meant for this table. With tokens, a form
		/// field "t" is checked first, and a non-empty query-string "t" overrides it. The result is
		/// false when neither is present.
		/// </summary>
		public bool IsPageRequest()	{
			if (!QCAgents.UseTokenInUrl) return true;
			bool bPostBack = false;
			if (ObjForm != null) {
				bPostBack = QCAgents.TableVar == ObjForm.GetValue("t");
			}
			if (ew_Get("t") != "") bPostBack = QCAgents.TableVar == ew_Get("t");
			return bPostBack;
		}
		#endregion

		// Page URLs
		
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
		
		// Ajax / Modal
		
		public string InlineAddUrl = "";
		public string InlineCopyUrl = "";
		public string InlineEditUrl = "";
		
		// Grid
		public string GridAddUrl = "";
		public string GridEditUrl = "";
		
		// Multi action
		public string MultiDeleteUrl = "";
		public string MultiUpdateUrl = "";

		/// <summary>
		/// Backing store for DebugMsg. It starts empty so that the first set assigns rather than
		/// appends.
		/// </summary>
		protected string m_DebugMsg = "";
		public string sDbMasterFilter = "";
		public string sDbDetailFilter = "";		

		/// <summary>
		/// Builds the worker for the given page: it records identity values used elsewhere (page id
		/// "edit", table name "QCAgents"), creates the language object, the three table objects and
		/// the connection.
		/// </summary>
		public cQCAgents_edit(XTR7_CallcentermaskeCY APage)
		{
			// Must come first, because the QCAgents, Callcenters and Admins setters below write
			// through ParentPage.
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "edit";
			m_PageObjName = "QCAgents_edit";
			m_PageObjTypeName = "cQCAgents_edit";
			// Created before the table objects and before Page_Init, since later code reads
			// phrases such as "NoPermission" and "PleaseSelect" from it.
			Language = new cLanguage(this);
			m_TableName = "QCAgents";
 			// Each table object is constructed with this worker, and the setter stores it on the
 			// parent page for the rest of the request.
 			QCAgents = new cQCAgents(this);
			// Callcenters
			Callcenters = new cCallcenters(this);
			// Admins
			Admins = new cAdmins(this);
			// Connection shared by LoadRow, EditRow and the RenderRow lookups. It is disposed in
			// Page_Terminate.
			Conn = new cConnection();
		}

		// 
		//  Page Init
		//
		public void Page_Init()
		{
			// UserProfile
			UserProfile = new cUserProfile(this);
			// Restores the profile from the text stored in session. UserProfile is checked against
			// the session ID further down before it is saved.
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));
			// Security
			Security = new cAdvancedSecurity(this);
			// An expired password sends the user to change it. Page_Terminate's redirect ends the
			// request, so none of the checks below run.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// A silent login is tried before the next check, so a user who can be logged in
			// automatically is not sent to the login page.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				// The current URL is saved before each redirect to login or to the list, so the
				// user can be returned here later.
				Security.SaveLastUrl();
				Page_Terminate("login.aspx"); 
			}
			// The user level is loaded for this page's table name ("QCAgents"), between the
			// loading and loaded events, so that handlers can adjust permissions around it.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			// Users without edit rights on this table are sent to the list page.
			if (!Security.CanEdit) {
				Security.SaveLastUrl();
				Page_Terminate("QCAgentslist.aspx");
			}
			// The user ID is loaded only for a logged-in user. A logged-in user whose ID comes
			// back empty gets a "NoPermission" message and is sent to the list.
			Security.UserID_Loading();
			if (Security.IsLoggedIn())  Security.LoadUserID();
			Security.UserID_Loaded();
			if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission");
				Page_Terminate("QCAgentslist.aspx");
			}
			// A profile that matches this session is saved to the database under the current user
			// name, except for a system administrator. Otherwise a corruption notice is written
			// straight into the buffered response.
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
			 	if (!Security.IsSysAdmin())
				 	UserProfile.SaveProfileToDatabase(CurrentUserName());
			} else {
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted")); // Show corrupted message
			}
			// Posted values are read through ObjForm from here on. Page_Main calls
			// ObjForm.GetValue, so it depends on this line having run.
			ObjForm = new cFormObj();
			// Parent page hook, run after all security checks have passed.
			ParentPage.Page_Loading();

			// Page Load event
			Page_Load();
		}

		// 
		//  Page Unload
		//
		public void Dispose()
		{
			// An empty URL makes Page_Terminate skip the redirect and only release resources.
			Page_Terminate("");
		}

		// 
		//  Page Terminate
		//	
		public void Page_Terminate(string url)
		{
			// Teardown order: the page hooks run first, then the connection and table objects are
			// disposed and the security and form objects are dropped. Page_Redirecting sees the
			// URL last and can change or blank it. An empty result means no redirect.
			Page_Unload();
			ParentPage.Page_Unloaded();
			Conn.Dispose();
			Security = null;
			QCAgents.Dispose();
			Callcenters.Dispose();
			Admins.Dispose();
			ObjForm = null;
			string sRedirectUrl = url;
			Page_Redirecting(ref sRedirectUrl);
			if (sRedirectUrl != "") { 
				// Drops output already buffered (Response.Buffer is set in Page_Load) so that only
				// the redirect goes to the client. Response.Redirect then ends the request.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

		// 
		//  Page Main 
		//
		public void Page_Main() {

			// Load key from QueryString
			if (ew_Get("AdminsID") != "") {
				// The key can come from the query string here or from the posted x_AdminsID field
				// in LoadFormValues. The check further down looks only at the resulting
				// CurrentValue.
				QCAgents.AdminsID.QueryStringValue = ew_Get("AdminsID");
			}
			// A non-empty a_edit field marks a posted form. Its value becomes the action, and the
			// posted fields are copied onto the table's fields.
			if (ObjForm.GetValue("a_edit") != "") {
				QCAgents.CurrentAction = ObjForm.GetValue("a_edit"); // Get action
				LoadFormValues(); // Get form values

				// Validate form
				if (!ValidateForm()) {
					// On failed validation the action is cleared, so the switch below matches
					// neither case. The record is reloaded from the database, and the posted
					// values are put back over it, so the user sees the edits they entered
					// together with the error message.
					QCAgents.CurrentAction = ""; // Form error, reset action
					Message = ParentPage.gsFormError;
					QCAgents.EventCancelled = true;
					LoadRow();
					RestoreFormValues();
				}
			} else {
				// A plain GET with no a_edit shows the stored record.
				QCAgents.CurrentAction = "I"; // Display record
			}
			// With no key there is nothing to edit. Page_Terminate's redirect ends the request
			// here.
			if (ew_Empty(QCAgents.AdminsID.CurrentValue))
				Page_Terminate("QCAgentslist.aspx"); // Invalid key, return to list
			 
			// Perform current action
			switch (QCAgents.CurrentAction) {
				case "I": // Get a record to display
					// A key with no matching row, or a failed query (LoadRow returns false in both
					// cases), leads back to the list with a "NoRecord" message.
					if (!LoadRow()) { // Load Row based on key
						Message = Language.Phrase("NoRecord");
						Page_Terminate("QCAgentslist.aspx"); // No matching record, return to list
					}
					break;
				case "U": // Update
					// Set before EditRow so the table object knows an update is in progress. The
					// success message is set before the redirect so the next page can show it.
					QCAgents.SendEmail = true; // Send email on update success
					if (EditRow()) { // Update Record based on key
						Message = Language.Phrase("UpdateSuccess");
							// The caller's URL is used as the target, except that a return to the
							// view page is replaced by the table's ViewUrl, which points at this
							// record.
							string sReturnUrl = QCAgents.ReturnUrl;
							if (ew_GetPageName(sReturnUrl) == "QCAgentsview.aspx")
								sReturnUrl = QCAgents.ViewUrl; // View paging, return to view page with keyurl directly
							Page_Terminate(sReturnUrl); // Return to caller
					} else {
						// On a failed or cancelled update the row is reloaded and the posted
						// values are laid over it again, so the user's edits stay on screen.
						// EditRow has already put the reason in Message.
						QCAgents.EventCancelled = true;
						LoadRow(); // Restore form values
						RestoreFormValues();
					}
					break;
			}

			// Render row
			QCAgents.RowType = EW_ROWTYPE_EDIT; // Render as Edit
			RenderRow();
		}

		// Get upload files
		public void GetUploadFiles() {
		}

		// Load default values
		public void LoadDefaultValues() {
		}
		
		// Load form values
		public void LoadFormValues() {
			// Each field's posted "x_" value goes to FormValue and its "o_" value to OldValue. The
			// field list here decides which columns a posted form can carry into RestoreFormValues
			// and EditRow.
			QCAgents.AdminsID.FormValue = ObjForm.GetValue("x_AdminsID");
			QCAgents.AdminsID.OldValue = ObjForm.GetValue("o_AdminsID");
			QCAgents.AdminsActive.FormValue = ObjForm.GetValue("x_AdminsActive");
			QCAgents.AdminsActive.OldValue = ObjForm.GetValue("o_AdminsActive");
			QCAgents.AdminsLevel.FormValue = ObjForm.GetValue("x_AdminsLevel");
			QCAgents.AdminsLevel.OldValue = ObjForm.GetValue("o_AdminsLevel");
			QCAgents.AdminsCallcenter.FormValue = ObjForm.GetValue("x_AdminsCallcenter");
			QCAgents.AdminsCallcenter.OldValue = ObjForm.GetValue("o_AdminsCallcenter");
			QCAgents.AdminsName.FormValue = ObjForm.GetValue("x_AdminsName");
			QCAgents.AdminsName.OldValue = ObjForm.GetValue("o_AdminsName");
			QCAgents.AdminsNickname.FormValue = ObjForm.GetValue("x_AdminsNickname");
			QCAgents.AdminsNickname.OldValue = ObjForm.GetValue("o_AdminsNickname");
			QCAgents.AdminsUser.FormValue = ObjForm.GetValue("x_AdminsUser");
			QCAgents.AdminsUser.OldValue = ObjForm.GetValue("o_AdminsUser");
			QCAgents.AdminsPass.FormValue = ObjForm.GetValue("x_AdminsPass");
			QCAgents.AdminsPass.OldValue = ObjForm.GetValue("o_AdminsPass");
			QCAgents.AdminsEmail.FormValue = ObjForm.GetValue("x_AdminsEmail");
			QCAgents.AdminsEmail.OldValue = ObjForm.GetValue("o_AdminsEmail");
			QCAgents.AdminsBirthDate.FormValue = ObjForm.GetValue("x_AdminsBirthDate");
			QCAgents.AdminsBirthDate.OldValue = ObjForm.GetValue("o_AdminsBirthDate");
			QCAgents.AdminsPhone.FormValue = ObjForm.GetValue("x_AdminsPhone");
			QCAgents.AdminsPhone.OldValue = ObjForm.GetValue("o_AdminsPhone");
			QCAgents.AdminsHandy.FormValue = ObjForm.GetValue("x_AdminsHandy");
			QCAgents.AdminsHandy.OldValue = ObjForm.GetValue("o_AdminsHandy");
			QCAgents.AdminsAddress.FormValue = ObjForm.GetValue("x_AdminsAddress");
			QCAgents.AdminsAddress.OldValue = ObjForm.GetValue("o_AdminsAddress");
			QCAgents.AdminsDate.FormValue = ObjForm.GetValue("x_AdminsDate");
			QCAgents.AdminsDate.OldValue = ObjForm.GetValue("o_AdminsDate");
			QCAgents.AdminsBank.FormValue = ObjForm.GetValue("x_AdminsBank");
			QCAgents.AdminsBank.OldValue = ObjForm.GetValue("o_AdminsBank");
			QCAgents.AdminsBankCode.FormValue = ObjForm.GetValue("x_AdminsBankCode");
			QCAgents.AdminsBankCode.OldValue = ObjForm.GetValue("o_AdminsBankCode");
			QCAgents.AdminsAccount.FormValue = ObjForm.GetValue("x_AdminsAccount");
			QCAgents.AdminsAccount.OldValue = ObjForm.GetValue("o_AdminsAccount");
			QCAgents.AdminsTCKimlik.FormValue = ObjForm.GetValue("x_AdminsTCKimlik");
			QCAgents.AdminsTCKimlik.OldValue = ObjForm.GetValue("o_AdminsTCKimlik");
			QCAgents.AdminsSSKNumber.FormValue = ObjForm.GetValue("x_AdminsSSKNumber");
			QCAgents.AdminsSSKNumber.OldValue = ObjForm.GetValue("o_AdminsSSKNumber");
			QCAgents.AdminsSSKStartDate.FormValue = ObjForm.GetValue("x_AdminsSSKStartDate");
			QCAgents.AdminsSSKStartDate.OldValue = ObjForm.GetValue("o_AdminsSSKStartDate");
			QCAgents.AdminsSSKEndDate.FormValue = ObjForm.GetValue("x_AdminsSSKEndDate");
			QCAgents.AdminsSSKEndDate.OldValue = ObjForm.GetValue("o_AdminsSSKEndDate");
			QCAgents.AdminsParentID.FormValue = ObjForm.GetValue("x_AdminsParentID");
			QCAgents.AdminsParentID.OldValue = ObjForm.GetValue("o_AdminsParentID");
			QCAgents.AdminsBranches.FormValue = ObjForm.GetValue("x_AdminsBranches");
			QCAgents.AdminsBranches.OldValue = ObjForm.GetValue("o_AdminsBranches");
			QCAgents.AdminsCallType.FormValue = ObjForm.GetValue("x_AdminsCallType");
			QCAgents.AdminsCallType.OldValue = ObjForm.GetValue("o_AdminsCallType");
		}
		
		// Restore form values
		public void RestoreFormValues() {
	
			// Copies every posted FormValue into CurrentValue. Page_Main calls it after LoadRow,
			// so posted values override the values just read from the database.
			QCAgents.AdminsID.CurrentValue = QCAgents.AdminsID.FormValue;
			QCAgents.AdminsActive.CurrentValue = QCAgents.AdminsActive.FormValue;
			QCAgents.AdminsLevel.CurrentValue = QCAgents.AdminsLevel.FormValue;
			QCAgents.AdminsCallcenter.CurrentValue = QCAgents.AdminsCallcenter.FormValue;
			QCAgents.AdminsName.CurrentValue = QCAgents.AdminsName.FormValue;
			QCAgents.AdminsNickname.CurrentValue = QCAgents.AdminsNickname.FormValue;
			QCAgents.AdminsUser.CurrentValue = QCAgents.AdminsUser.FormValue;
			QCAgents.AdminsPass.CurrentValue = QCAgents.AdminsPass.FormValue;
			QCAgents.AdminsEmail.CurrentValue = QCAgents.AdminsEmail.FormValue;
			QCAgents.AdminsBirthDate.CurrentValue = QCAgents.AdminsBirthDate.FormValue;
			QCAgents.AdminsPhone.CurrentValue = QCAgents.AdminsPhone.FormValue;
			QCAgents.AdminsHandy.CurrentValue = QCAgents.AdminsHandy.FormValue;
			QCAgents.AdminsAddress.CurrentValue = QCAgents.AdminsAddress.FormValue;
			QCAgents.AdminsDate.CurrentValue = QCAgents.AdminsDate.FormValue;
			QCAgents.AdminsBank.CurrentValue = QCAgents.AdminsBank.FormValue;
			QCAgents.AdminsBankCode.CurrentValue = QCAgents.AdminsBankCode.FormValue;
			QCAgents.AdminsAccount.CurrentValue = QCAgents.AdminsAccount.FormValue;
			QCAgents.AdminsTCKimlik.CurrentValue = QCAgents.AdminsTCKimlik.FormValue;
			QCAgents.AdminsSSKNumber.CurrentValue = QCAgents.AdminsSSKNumber.FormValue;
			QCAgents.AdminsSSKStartDate.CurrentValue = QCAgents.AdminsSSKStartDate.FormValue;
			QCAgents.AdminsSSKEndDate.CurrentValue = QCAgents.AdminsSSKEndDate.FormValue;
			QCAgents.AdminsParentID.CurrentValue = QCAgents.AdminsParentID.FormValue;
			QCAgents.AdminsBranches.CurrentValue = QCAgents.AdminsBranches.FormValue;
			QCAgents.AdminsCallType.CurrentValue = QCAgents.AdminsCallType.FormValue;
		}

		// Load row
		public bool LoadRow() {
			// Builds the key filter, lets Row_Selecting change it, and stores it as CurrentFilter
			// so that QCAgents.SQL selects with it. Only the first row returned is used. Any
			// exception, including one from the event handlers, turns into a false return.
			OdbcDataReader RsRow = null;
			string sFilter = QCAgents.KeyFilter;

			// Call Row Selecting event
			QCAgents.Row_Selecting(ref sFilter);

			// Load sql based on filter
			QCAgents.CurrentFilter = sFilter;
			string sSql = QCAgents.SQL;
			try {
				RsRow = Conn.GetTempDataReader(sSql);
				// No matching row gives false. The finally block still closes the temporary
				// reader, on this early return and on every other path.
				if (!RsRow.Read()) return false;
				LoadRowValues(ref RsRow); // Load row values
				QCAgents.Row_Selected(RsRow);
				return true;
			}
			catch {
				return false;
			}
			finally {
				Conn.CloseTempDataReader();
			}
		}
		
		// Load row values
		public void LoadRowValues(ref OdbcDataReader RsRow) {
			// Copies the current reader row onto each field's DbValue.
			QCAgents.AdminsID.DbValue = RsRow["AdminsID"];
			// Boolean columns are stored as the strings "1" and "0", the same keys the
			// AdminsActive radio options and the "+"/"-" view mapping in RenderRow expect.
			QCAgents.AdminsActive.DbValue = (ew_ConvertToBool(RsRow["AdminsActive"])) ? "1" : "0";
			QCAgents.AdminsCommission.DbValue = (ew_ConvertToBool(RsRow["AdminsCommission"])) ? "1" : "0";
			QCAgents.AdminsLevel.DbValue = RsRow["AdminsLevel"];
			QCAgents.AdminsCallcenter.DbValue = RsRow["AdminsCallcenter"];
			QCAgents.AdminsName.DbValue = RsRow["AdminsName"];
			QCAgents.AdminsNickname.DbValue = RsRow["AdminsNickname"];
			QCAgents.AdminsUser.DbValue = RsRow["AdminsUser"];
			QCAgents.AdminsPass.DbValue = RsRow["AdminsPass"];
			QCAgents.AdminsEmail.DbValue = RsRow["AdminsEmail"];
			QCAgents.AdminsBirthDate.DbValue = RsRow["AdminsBirthDate"];
			QCAgents.AdminsPhone.DbValue = RsRow["AdminsPhone"];
			QCAgents.AdminsHandy.DbValue = RsRow["AdminsHandy"];
			QCAgents.AdminsAddress.DbValue = RsRow["AdminsAddress"];
			QCAgents.AdminsDate.DbValue = RsRow["AdminsDate"];
			QCAgents.AdminsBank.DbValue = RsRow["AdminsBank"];
			QCAgents.AdminsBankCode.DbValue = RsRow["AdminsBankCode"];
			QCAgents.AdminsAccount.DbValue = RsRow["AdminsAccount"];
			QCAgents.AdminsTCKimlik.DbValue = RsRow["AdminsTCKimlik"];
			QCAgents.AdminsSSKNumber.DbValue = RsRow["AdminsSSKNumber"];
			QCAgents.AdminsSSKStartDate.DbValue = RsRow["AdminsSSKStartDate"];
			QCAgents.AdminsSSKEndDate.DbValue = RsRow["AdminsSSKEndDate"];
			QCAgents.AdminsParentID.DbValue = RsRow["AdminsParentID"];
			QCAgents.AdminsBranches.DbValue = RsRow["AdminsBranches"];
			QCAgents.AdminsCallType.DbValue = RsRow["AdminsCallType"];
		}

		// Integer key value for lookup filters
		private string SqlIntValue(object value) {
			long n;
			// Parsing uses the invariant culture, so the digits do not depend on the server's
			// locale settings.
			return long.TryParse(Convert.ToString(value).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n.ToString(CultureInfo.InvariantCulture) : "NULL";
		}

		// Render row values based on field settings
		public void RenderRow() {

			// Call Row Rendering event
			QCAgents.Row_Rendering();

			// Common render codes for all row types
			// AdminsID

			QCAgents.AdminsID.CellCssStyle = "";
			// The cell style, class and attribute collections of every field are reset before each
			// render, so nothing set during an earlier render carries over.
			QCAgents.AdminsID.CellCssClass = "";
			QCAgents.AdminsID.CellAttrs.Clear(); QCAgents.AdminsID.ViewAttrs.Clear(); QCAgents.AdminsID.EditAttrs.Clear();

			// AdminsActive
			QCAgents.AdminsActive.CellCssStyle = "";
			QCAgents.AdminsActive.CellCssClass = "";
			QCAgents.AdminsActive.CellAttrs.Clear(); QCAgents.AdminsActive.ViewAttrs.Clear(); QCAgents.AdminsActive.EditAttrs.Clear();

			// AdminsLevel
			QCAgents.AdminsLevel.CellCssStyle = "";
			QCAgents.AdminsLevel.CellCssClass = "";
			QCAgents.AdminsLevel.CellAttrs.Clear(); QCAgents.AdminsLevel.ViewAttrs.Clear(); QCAgents.AdminsLevel.EditAttrs.Clear();

			// AdminsCallcenter
			QCAgents.AdminsCallcenter.CellCssStyle = "";
			QCAgents.AdminsCallcenter.CellCssClass = "";
			QCAgents.AdminsCallcenter.CellAttrs.Clear(); QCAgents.AdminsCallcenter.ViewAttrs.Clear(); QCAgents.AdminsCallcenter.EditAttrs.Clear();

			// AdminsName
			QCAgents.AdminsName.CellCssStyle = "";
			QCAgents.AdminsName.CellCssClass = "";
			QCAgents.AdminsName.CellAttrs.Clear(); QCAgents.AdminsName.ViewAttrs.Clear(); QCAgents.AdminsName.EditAttrs.Clear();

			// AdminsNickname
			QCAgents.AdminsNickname.CellCssStyle = "";
			QCAgents.AdminsNickname.CellCssClass = "";
			QCAgents.AdminsNickname.CellAttrs.Clear(); QCAgents.AdminsNickname.ViewAttrs.Clear(); QCAgents.AdminsNickname.EditAttrs.Clear();

			// AdminsUser
			QCAgents.AdminsUser.CellCssStyle = "";
			QCAgents.AdminsUser.CellCssClass = "";
			QCAgents.AdminsUser.CellAttrs.Clear(); QCAgents.AdminsUser.ViewAttrs.Clear(); QCAgents.AdminsUser.EditAttrs.Clear();

			// AdminsPass
			QCAgents.AdminsPass.CellCssStyle = "";
			QCAgents.AdminsPass.CellCssClass = "";
			QCAgents.AdminsPass.CellAttrs.Clear(); QCAgents.AdminsPass.ViewAttrs.Clear(); QCAgents.AdminsPass.EditAttrs.Clear();

			// AdminsEmail
			QCAgents.AdminsEmail.CellCssStyle = "";
			QCAgents.AdminsEmail.CellCssClass = "";
			QCAgents.AdminsEmail.CellAttrs.Clear(); QCAgents.AdminsEmail.ViewAttrs.Clear(); QCAgents.AdminsEmail.EditAttrs.Clear();

			// AdminsBirthDate
			QCAgents.AdminsBirthDate.CellCssStyle = "";
			QCAgents.AdminsBirthDate.CellCssClass = "";
			QCAgents.AdminsBirthDate.CellAttrs.Clear(); QCAgents.AdminsBirthDate.ViewAttrs.Clear(); QCAgents.AdminsBirthDate.EditAttrs.Clear();

			// AdminsPhone
			QCAgents.AdminsPhone.CellCssStyle = "";
			QCAgents.AdminsPhone.CellCssClass = "";
			QCAgents.AdminsPhone.CellAttrs.Clear(); QCAgents.AdminsPhone.ViewAttrs.Clear(); QCAgents.AdminsPhone.EditAttrs.Clear();

			// AdminsHandy
			QCAgents.AdminsHandy.CellCssStyle = "";
			QCAgents.AdminsHandy.CellCssClass = "";
			QCAgents.AdminsHandy.CellAttrs.Clear(); QCAgents.AdminsHandy.ViewAttrs.Clear(); QCAgents.AdminsHandy.EditAttrs.Clear();

			// AdminsAddress
			QCAgents.AdminsAddress.CellCssStyle = "";
			QCAgents.AdminsAddress.CellCssClass = "";
			QCAgents.AdminsAddress.CellAttrs.Clear(); QCAgents.AdminsAddress.ViewAttrs.Clear(); QCAgents.AdminsAddress.EditAttrs.Clear();

			// AdminsDate
			QCAgents.AdminsDate.CellCssStyle = "";
			QCAgents.AdminsDate.CellCssClass = "";
			QCAgents.AdminsDate.CellAttrs.Clear(); QCAgents.AdminsDate.ViewAttrs.Clear(); QCAgents.AdminsDate.EditAttrs.Clear();

			// AdminsBank
			QCAgents.AdminsBank.CellCssStyle = "";
			QCAgents.AdminsBank.CellCssClass = "";
			QCAgents.AdminsBank.CellAttrs.Clear(); QCAgents.AdminsBank.ViewAttrs.Clear(); QCAgents.AdminsBank.EditAttrs.Clear();

			// AdminsBankCode
			QCAgents.AdminsBankCode.CellCssStyle = "";
			QCAgents.AdminsBankCode.CellCssClass = "";
			QCAgents.AdminsBankCode.CellAttrs.Clear(); QCAgents.AdminsBankCode.ViewAttrs.Clear(); QCAgents.AdminsBankCode.EditAttrs.Clear();

			// AdminsAccount
			QCAgents.AdminsAccount.CellCssStyle = "";
			QCAgents.AdminsAccount.CellCssClass = "";
			QCAgents.AdminsAccount.CellAttrs.Clear(); QCAgents.AdminsAccount.ViewAttrs.Clear(); QCAgents.AdminsAccount.EditAttrs.Clear();

			// AdminsTCKimlik
			QCAgents.AdminsTCKimlik.CellCssStyle = "";
			QCAgents.AdminsTCKimlik.CellCssClass = "";
			QCAgents.AdminsTCKimlik.CellAttrs.Clear(); QCAgents.AdminsTCKimlik.ViewAttrs.Clear(); QCAgents.AdminsTCKimlik.EditAttrs.Clear();

			// AdminsSSKNumber
			QCAgents.AdminsSSKNumber.CellCssStyle = "";
			QCAgents.AdminsSSKNumber.CellCssClass = "";
			QCAgents.AdminsSSKNumber.CellAttrs.Clear(); QCAgents.AdminsSSKNumber.ViewAttrs.Clear(); QCAgents.AdminsSSKNumber.EditAttrs.Clear();

			// AdminsSSKStartDate
			QCAgents.AdminsSSKStartDate.CellCssStyle = "";
			QCAgents.AdminsSSKStartDate.CellCssClass = "";
			QCAgents.AdminsSSKStartDate.CellAttrs.Clear(); QCAgents.AdminsSSKStartDate.ViewAttrs.Clear(); QCAgents.AdminsSSKStartDate.EditAttrs.Clear();

			// AdminsSSKEndDate
			QCAgents.AdminsSSKEndDate.CellCssStyle = "";
			QCAgents.AdminsSSKEndDate.CellCssClass = "";
			QCAgents.AdminsSSKEndDate.CellAttrs.Clear(); QCAgents.AdminsSSKEndDate.ViewAttrs.Clear(); QCAgents.AdminsSSKEndDate.EditAttrs.Clear();

			// AdminsParentID
			QCAgents.AdminsParentID.CellCssStyle = "";
			QCAgents.AdminsParentID.CellCssClass = "";
			QCAgents.AdminsParentID.CellAttrs.Clear(); QCAgents.AdminsParentID.ViewAttrs.Clear(); QCAgents.AdminsParentID.EditAttrs.Clear();

			// AdminsBranches
			QCAgents.AdminsBranches.CellCssStyle = "";
			QCAgents.AdminsBranches.CellCssClass = "";
			QCAgents.AdminsBranches.CellAttrs.Clear(); QCAgents.AdminsBranches.ViewAttrs.Clear(); QCAgents.AdminsBranches.EditAttrs.Clear();

			// AdminsCallType
			QCAgents.AdminsCallType.CellCssStyle = "";
			QCAgents.AdminsCallType.CellCssClass = "";
			QCAgents.AdminsCallType.CellAttrs.Clear(); QCAgents.AdminsCallType.ViewAttrs.Clear(); QCAgents.AdminsCallType.EditAttrs.Clear();
			// The view branch fills ViewValue for display. The edit branch below fills EditValue
			// and the option lists for the form.
			if (QCAgents.RowType == EW_ROWTYPE_VIEW) { // View row

				// AdminsID
				QCAgents.AdminsID.ViewValue = QCAgents.AdminsID.CurrentValue;
				QCAgents.AdminsID.CssStyle = "";
				QCAgents.AdminsID.CssClass = "";
				QCAgents.AdminsID.ViewCustomAttributes = "";

				// AdminsActive
				if (Convert.ToString(QCAgents.AdminsActive.CurrentValue) == "1") {
					// Stored "1" is shown as "+", and any other value, including empty, as "-".
					QCAgents.AdminsActive.ViewValue = "+";
				} else {
					QCAgents.AdminsActive.ViewValue = "-";
				}
				QCAgents.AdminsActive.CssStyle = "font-weight:bold;text-align:center;";
				QCAgents.AdminsActive.CssClass = "";
				QCAgents.AdminsActive.ViewCustomAttributes = "";

				// AdminsLevel
				if (ew_NotEmpty(QCAgents.AdminsLevel.CurrentValue)) {
					// Looks up the level's name. The filter is ANDed with a fixed restriction to
					// two level IDs. Example: CurrentValue 5 builds "... WHERE ([UserLevelID] = 3
					// OR [UserLevelID] = 8) AND ([UserLevelID] = 5) ORDER BY [UserLevelID] Asc".
					// That returns no row, so the raw value 5 is shown instead.
					sFilterWrk = "[UserLevelID] = " + SqlIntValue(QCAgents.AdminsLevel.CurrentValue) + "";
					sSqlWrk = "SELECT [UserLevelName] FROM [UserLevels]";
					sWhereWrk = "";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "([UserLevelID] = 3 OR [UserLevelID] = 8)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [UserLevelID] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					// Only the first row is read. A missing or filtered-out level shows the raw
					// stored value rather than an empty cell.
					if (drWrk.Read()) {
						QCAgents.AdminsLevel.ViewValue = drWrk["UserLevelName"];
					} else {
						QCAgents.AdminsLevel.ViewValue = QCAgents.AdminsLevel.CurrentValue;
					}
					// Each GetTempDataReader is closed before the next lookup opens another one on
					// the same connection.
					Conn.CloseTempDataReader();
				} else {
					// An empty value becomes DBNull. Where ToUpper follows, Convert.ToString turns
					// DBNull into an empty string.
					QCAgents.AdminsLevel.ViewValue = DBNull.Value;
				}
				QCAgents.AdminsLevel.CssStyle = "";
				QCAgents.AdminsLevel.CssClass = "";
				QCAgents.AdminsLevel.ViewCustomAttributes = "";

				// AdminsCallcenter
				if (ew_NotEmpty(QCAgents.AdminsCallcenter.CurrentValue)) {
					// Same lookup pattern, restricted to call centers with CallcentersActive = 1.
					// An inactive call center is therefore shown by its raw ID.
					sFilterWrk = "[CallcentersID] = " + SqlIntValue(QCAgents.AdminsCallcenter.CurrentValue) + "";
					sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
					sWhereWrk = "";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "([CallcentersActive] = 1)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [CallcentersName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						QCAgents.AdminsCallcenter.ViewValue = drWrk["CallcentersName"];
					} else {
						QCAgents.AdminsCallcenter.ViewValue = QCAgents.AdminsCallcenter.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					QCAgents.AdminsCallcenter.ViewValue = DBNull.Value;
				}
				// The resolved name, or the raw ID fallback, is shown in upper case.
				QCAgents.AdminsCallcenter.ViewValue = Convert.ToString(QCAgents.AdminsCallcenter.ViewValue).ToUpper();
				QCAgents.AdminsCallcenter.CssStyle = "";
				QCAgents.AdminsCallcenter.CssClass = "";
				QCAgents.AdminsCallcenter.ViewCustomAttributes = "";

				// AdminsName
				QCAgents.AdminsName.ViewValue = QCAgents.AdminsName.CurrentValue;
				QCAgents.AdminsName.ViewValue = Convert.ToString(QCAgents.AdminsName.ViewValue).ToUpper();
				QCAgents.AdminsName.CssStyle = "font-weight:bold;";
				QCAgents.AdminsName.CssClass = "";
				QCAgents.AdminsName.ViewCustomAttributes = "";

				// AdminsNickname
				QCAgents.AdminsNickname.ViewValue = QCAgents.AdminsNickname.CurrentValue;
				QCAgents.AdminsNickname.ViewValue = Convert.ToString(QCAgents.AdminsNickname.ViewValue).ToUpper();
				QCAgents.AdminsNickname.CssStyle = "";
				QCAgents.AdminsNickname.CssClass = "";
				QCAgents.AdminsNickname.ViewCustomAttributes = "";

				// AdminsUser
				QCAgents.AdminsUser.ViewValue = QCAgents.AdminsUser.CurrentValue;
				// User and email are shown in lower case. Name, nickname, bank and the lookups are
				// shown in upper case.
				QCAgents.AdminsUser.ViewValue = Convert.ToString(QCAgents.AdminsUser.ViewValue).ToLower();
				QCAgents.AdminsUser.CssStyle = "";
				QCAgents.AdminsUser.CssClass = "";
				QCAgents.AdminsUser.ViewCustomAttributes = "";

				// AdminsPass
				QCAgents.AdminsPass.ViewValue = "********";
				QCAgents.AdminsPass.ViewValue = Convert.ToString(QCAgents.AdminsPass.ViewValue).Trim();
				QCAgents.AdminsPass.CssStyle = "";
				QCAgents.AdminsPass.CssClass = "";
				QCAgents.AdminsPass.ViewCustomAttributes = "";

				// AdminsEmail
				QCAgents.AdminsEmail.ViewValue = QCAgents.AdminsEmail.CurrentValue;
				QCAgents.AdminsEmail.ViewValue = Convert.ToString(QCAgents.AdminsEmail.ViewValue).ToLower();
				QCAgents.AdminsEmail.CssStyle = "";
				QCAgents.AdminsEmail.CssClass = "";
				QCAgents.AdminsEmail.ViewCustomAttributes = "";

				// AdminsBirthDate
				QCAgents.AdminsBirthDate.ViewValue = QCAgents.AdminsBirthDate.CurrentValue;
				// Date fields are formatted with date format 7 for display. The edit branch uses
				// the same format, and EditRow reverses it with ew_UnFormatDateTime.
				QCAgents.AdminsBirthDate.ViewValue = ew_FormatDateTime(QCAgents.AdminsBirthDate.ViewValue, 7);
				QCAgents.AdminsBirthDate.CssStyle = "";
				QCAgents.AdminsBirthDate.CssClass = "";
				QCAgents.AdminsBirthDate.ViewCustomAttributes = "";

				// AdminsPhone
				QCAgents.AdminsPhone.ViewValue = QCAgents.AdminsPhone.CurrentValue;
				QCAgents.AdminsPhone.CssStyle = "";
				QCAgents.AdminsPhone.CssClass = "";
				QCAgents.AdminsPhone.ViewCustomAttributes = "";

				// AdminsHandy
				QCAgents.AdminsHandy.ViewValue = QCAgents.AdminsHandy.CurrentValue;
				QCAgents.AdminsHandy.CssStyle = "";
				QCAgents.AdminsHandy.CssClass = "";
				QCAgents.AdminsHandy.ViewCustomAttributes = "";

				// AdminsAddress
				QCAgents.AdminsAddress.ViewValue = QCAgents.AdminsAddress.CurrentValue;
				QCAgents.AdminsAddress.CssStyle = "";
				QCAgents.AdminsAddress.CssClass = "";
				QCAgents.AdminsAddress.ViewCustomAttributes = "";

				// AdminsDate
				QCAgents.AdminsDate.ViewValue = QCAgents.AdminsDate.CurrentValue;
				QCAgents.AdminsDate.ViewValue = ew_FormatDateTime(QCAgents.AdminsDate.ViewValue, 7);
				QCAgents.AdminsDate.CssStyle = "";
				QCAgents.AdminsDate.CssClass = "";
				QCAgents.AdminsDate.ViewCustomAttributes = "";

				// AdminsBank
				QCAgents.AdminsBank.ViewValue = QCAgents.AdminsBank.CurrentValue;
				QCAgents.AdminsBank.ViewValue = Convert.ToString(QCAgents.AdminsBank.ViewValue).ToUpper();
				QCAgents.AdminsBank.CssStyle = "";
				QCAgents.AdminsBank.CssClass = "";
				QCAgents.AdminsBank.ViewCustomAttributes = "";

				// AdminsBankCode
				QCAgents.AdminsBankCode.ViewValue = QCAgents.AdminsBankCode.CurrentValue;
				QCAgents.AdminsBankCode.ViewValue = Convert.ToString(QCAgents.AdminsBankCode.ViewValue).Trim();
				QCAgents.AdminsBankCode.CssStyle = "";
				QCAgents.AdminsBankCode.CssClass = "";
				QCAgents.AdminsBankCode.ViewCustomAttributes = "";

				// AdminsAccount
				QCAgents.AdminsAccount.ViewValue = QCAgents.AdminsAccount.CurrentValue;
				QCAgents.AdminsAccount.ViewValue = Convert.ToString(QCAgents.AdminsAccount.ViewValue).Trim();
				QCAgents.AdminsAccount.CssStyle = "";
				QCAgents.AdminsAccount.CssClass = "";
				QCAgents.AdminsAccount.ViewCustomAttributes = "";

				// AdminsTCKimlik
				QCAgents.AdminsTCKimlik.ViewValue = QCAgents.AdminsTCKimlik.CurrentValue;
				QCAgents.AdminsTCKimlik.ViewValue = Convert.ToString(QCAgents.AdminsTCKimlik.ViewValue).Trim();
				QCAgents.AdminsTCKimlik.CssStyle = "";
				QCAgents.AdminsTCKimlik.CssClass = "";
				QCAgents.AdminsTCKimlik.ViewCustomAttributes = "";

				// AdminsSSKNumber
				QCAgents.AdminsSSKNumber.ViewValue = QCAgents.AdminsSSKNumber.CurrentValue;
				QCAgents.AdminsSSKNumber.ViewValue = Convert.ToString(QCAgents.AdminsSSKNumber.ViewValue).Trim();
				QCAgents.AdminsSSKNumber.CssStyle = "";
				QCAgents.AdminsSSKNumber.CssClass = "";
				QCAgents.AdminsSSKNumber.ViewCustomAttributes = "";

				// AdminsSSKStartDate
				QCAgents.AdminsSSKStartDate.ViewValue = QCAgents.AdminsSSKStartDate.CurrentValue;
				QCAgents.AdminsSSKStartDate.ViewValue = ew_FormatDateTime(QCAgents.AdminsSSKStartDate.ViewValue, 7);
				QCAgents.AdminsSSKStartDate.CssStyle = "";
				QCAgents.AdminsSSKStartDate.CssClass = "";
				QCAgents.AdminsSSKStartDate.ViewCustomAttributes = "";

				// AdminsSSKEndDate
				QCAgents.AdminsSSKEndDate.ViewValue = QCAgents.AdminsSSKEndDate.CurrentValue;
				QCAgents.AdminsSSKEndDate.ViewValue = ew_FormatDateTime(QCAgents.AdminsSSKEndDate.ViewValue, 7);
				QCAgents.AdminsSSKEndDate.CssStyle = "";
				QCAgents.AdminsSSKEndDate.CssClass = "";
				QCAgents.AdminsSSKEndDate.ViewCustomAttributes = "";

				// AdminsParentID
				if (ew_NotEmpty(QCAgents.AdminsParentID.CurrentValue)) {
					// The parent is looked up by AdminsID in the Admins table, restricted to rows
					// with AdminsLevel 1 or AdminsID 1. A parent outside that set is shown by its
					// raw ID.
					sFilterWrk = "[AdminsID] = " + SqlIntValue(QCAgents.AdminsParentID.CurrentValue) + "";
					sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
					sWhereWrk = "";
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "([AdminsLevel] = 1 OR [AdminsID] = 1)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						QCAgents.AdminsParentID.ViewValue = drWrk["AdminsName"];
					} else {
						QCAgents.AdminsParentID.ViewValue = QCAgents.AdminsParentID.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					QCAgents.AdminsParentID.ViewValue = DBNull.Value;
				}
				QCAgents.AdminsParentID.ViewValue = Convert.ToString(QCAgents.AdminsParentID.ViewValue).ToUpper();
				QCAgents.AdminsParentID.CssStyle = "";
				QCAgents.AdminsParentID.CssClass = "";
				QCAgents.AdminsParentID.ViewCustomAttributes = "";

				// AdminsBranches
				if (ew_NotEmpty(QCAgents.AdminsBranches.CurrentValue)) {
					// The stored value is a comma-separated ID list, turned into an OR filter.
					// Example: "2, 5" builds "[CallcentersID] = 2 OR [CallcentersID] = 5". The
					// names come back sorted by name, not in list order. Unlike AdminsCallcenter,
					// inactive call centers are not excluded.
					arwrk = Convert.ToString(QCAgents.AdminsBranches.CurrentValue).Split(Convert.ToChar(","));
					sFilterWrk = "";
					foreach (string arwrkitem in arwrk) {
						if (sFilterWrk != "") sFilterWrk += " OR ";
						sFilterWrk += "[CallcentersID] = " + SqlIntValue(arwrkitem.Trim()) + "";
					}
					sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
					sWhereWrk = "";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [CallcentersName] Asc";
					RsWrk = Conn.GetRows(sSqlWrk);
					// The view value is reset to "" before names are appended. A list whose IDs
					// all fail to parse or match anything therefore shows an empty cell.
					QCAgents.AdminsBranches.ViewValue = "";
					// A separator from ew_ViewOptionSeparator goes between names, never after the
					// last one. For three names the separator is added with index 0 and index 1.
					for (int iWrk = 0; iWrk <= RsWrk.Count - 1; iWrk++) {
						odwrk = (OrderedDictionary) RsWrk[iWrk];
						QCAgents.AdminsBranches.ViewValue = Convert.ToString(QCAgents.AdminsBranches.ViewValue) + odwrk["CallcentersName"];
						if (iWrk < RsWrk.Count - 1)
							QCAgents.AdminsBranches.ViewValue += ew_ViewOptionSeparator(iWrk);
					}
				} else {
					QCAgents.AdminsBranches.ViewValue = DBNull.Value;
				}
				QCAgents.AdminsBranches.ViewValue = Convert.ToString(QCAgents.AdminsBranches.ViewValue).ToUpper();
				QCAgents.AdminsBranches.CssStyle = "";
				QCAgents.AdminsBranches.CssClass = "";
				QCAgents.AdminsBranches.ViewCustomAttributes = "";

				// AdminsCallType
				QCAgents.AdminsCallType.ViewValue = QCAgents.AdminsCallType.CurrentValue;
				QCAgents.AdminsCallType.CssStyle = "";
				QCAgents.AdminsCallType.CssClass = "";
				QCAgents.AdminsCallType.ViewCustomAttributes = "";

				// AdminsID
				QCAgents.AdminsID.HrefValue = "";
				QCAgents.AdminsID.TooltipValue = "";

				// AdminsActive
				QCAgents.AdminsActive.HrefValue = "";
				QCAgents.AdminsActive.TooltipValue = "";

				// AdminsLevel
				QCAgents.AdminsLevel.HrefValue = "";
				QCAgents.AdminsLevel.TooltipValue = "";

				// AdminsCallcenter
				QCAgents.AdminsCallcenter.HrefValue = "";
				QCAgents.AdminsCallcenter.TooltipValue = "";

				// AdminsName
				if (!Convert.IsDBNull(QCAgents.AdminsID.CurrentValue)) {
					QCAgents.AdminsName.HrefValue = (ew_NotEmpty(QCAgents.AdminsID.ViewValue)) ? Convert.ToString(QCAgents.AdminsID.ViewValue) : Convert.ToString(QCAgents.AdminsID.CurrentValue); // Add prefix/suffix
					if (QCAgents.Export != "") QCAgents.AdminsName.HrefValue = ew_ConvertFullUrl(Convert.ToString(QCAgents.AdminsName.HrefValue)); // Convert to full URL
				} else {
					QCAgents.AdminsName.HrefValue = "";
				}
				QCAgents.AdminsName.TooltipValue = "";

				// AdminsNickname
				QCAgents.AdminsNickname.HrefValue = "";
				QCAgents.AdminsNickname.TooltipValue = "";

				// AdminsUser
				QCAgents.AdminsUser.HrefValue = "";
				QCAgents.AdminsUser.TooltipValue = "";

				// AdminsPass
				QCAgents.AdminsPass.HrefValue = "";
				QCAgents.AdminsPass.TooltipValue = "";

				// AdminsEmail
				QCAgents.AdminsEmail.HrefValue = "";
				QCAgents.AdminsEmail.TooltipValue = "";

				// AdminsBirthDate
				QCAgents.AdminsBirthDate.HrefValue = "";
				QCAgents.AdminsBirthDate.TooltipValue = "";

				// AdminsPhone
				QCAgents.AdminsPhone.HrefValue = "";
				QCAgents.AdminsPhone.TooltipValue = "";

				// AdminsHandy
				QCAgents.AdminsHandy.HrefValue = "";
				QCAgents.AdminsHandy.TooltipValue = "";

				// AdminsAddress
				QCAgents.AdminsAddress.HrefValue = "";
				QCAgents.AdminsAddress.TooltipValue = "";

				// AdminsDate
				QCAgents.AdminsDate.HrefValue = "";
				QCAgents.AdminsDate.TooltipValue = "";

				// AdminsBank
				QCAgents.AdminsBank.HrefValue = "";
				QCAgents.AdminsBank.TooltipValue = "";

				// AdminsBankCode
				QCAgents.AdminsBankCode.HrefValue = "";
				QCAgents.AdminsBankCode.TooltipValue = "";

				// AdminsAccount
				QCAgents.AdminsAccount.HrefValue = "";
				QCAgents.AdminsAccount.TooltipValue = "";

				// AdminsTCKimlik
				QCAgents.AdminsTCKimlik.HrefValue = "";
				QCAgents.AdminsTCKimlik.TooltipValue = "";

				// AdminsSSKNumber
				QCAgents.AdminsSSKNumber.HrefValue = "";
				QCAgents.AdminsSSKNumber.TooltipValue = "";

				// AdminsSSKStartDate
				QCAgents.AdminsSSKStartDate.HrefValue = "";
				QCAgents.AdminsSSKStartDate.TooltipValue = "";

				// AdminsSSKEndDate
				QCAgents.AdminsSSKEndDate.HrefValue = "";
				QCAgents.AdminsSSKEndDate.TooltipValue = "";

				// AdminsParentID
				QCAgents.AdminsParentID.HrefValue = "";
				QCAgents.AdminsParentID.TooltipValue = "";

				// AdminsBranches
				QCAgents.AdminsBranches.HrefValue = "";
				QCAgents.AdminsBranches.TooltipValue = "";

				// AdminsCallType
				QCAgents.AdminsCallType.HrefValue = "";
				QCAgents.AdminsCallType.TooltipValue = "";
			} else if (QCAgents.RowType == EW_ROWTYPE_EDIT) { // Edit row

				// AdminsID
				QCAgents.AdminsID.EditCustomAttributes = "";
				// The key is passed through as it is, with no HTML encoding, unlike the text
				// fields below.
				QCAgents.AdminsID.EditValue = QCAgents.AdminsID.CurrentValue;
				QCAgents.AdminsID.CssStyle = "";
				QCAgents.AdminsID.CssClass = "";
				QCAgents.AdminsID.ViewCustomAttributes = "";

				// AdminsActive
				QCAgents.AdminsActive.EditCustomAttributes = "";
				// Radio options as a list of dictionaries, with key "0" holding the stored value
				// and key "1" the label. That gives "1" → "+" and "0" → "-", matching the view
				// branch.
				alwrk = new ArrayList();
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "1");
				odwrk.Add("1", "+");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "0");
				odwrk.Add("1", "-");
				alwrk.Add(odwrk);
				QCAgents.AdminsActive.EditValue = alwrk;

				// AdminsLevel
				QCAgents.AdminsLevel.EditCustomAttributes = "";
				sFilterWrk = "";
				// The two empty columns pad each option row to the same four-column shape as the
				// other lookups. The rows use the same level restriction as the view lookup.
				sSqlWrk = "SELECT [UserLevelID], [UserLevelName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [UserLevels]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([UserLevelID] = 3 OR [UserLevelID] = 8)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [UserLevelID] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
					// An empty-valued "PleaseSelect" entry is put at index 0 so the list can show
					// no choice.
					alwrk.Insert(0, new OrderedDictionary());
					((OrderedDictionary) alwrk[0]).Add("0", "");
					((OrderedDictionary) alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
				QCAgents.AdminsLevel.EditValue = alwrk;

				// AdminsCallcenter
				QCAgents.AdminsCallcenter.EditCustomAttributes = "";
				sFilterWrk = "";
				sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([CallcentersActive] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				// The call-center options are further narrowed by the current user's ID filter, so
				// a user is offered only the call centers that filter allows.
				sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk); // Call User ID Filter
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
					alwrk.Insert(0, new OrderedDictionary());
					((OrderedDictionary) alwrk[0]).Add("0", "");
					((OrderedDictionary) alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
				QCAgents.AdminsCallcenter.EditValue = alwrk;

				// AdminsName
				QCAgents.AdminsName.EditCustomAttributes = "";
				QCAgents.AdminsName.EditValue = ew_HtmlEncode(QCAgents.AdminsName.CurrentValue);

				// AdminsNickname
				QCAgents.AdminsNickname.EditCustomAttributes = "";
				QCAgents.AdminsNickname.EditValue = ew_HtmlEncode(QCAgents.AdminsNickname.CurrentValue);

				// AdminsUser
				QCAgents.AdminsUser.EditCustomAttributes = "";
				QCAgents.AdminsUser.EditValue = ew_HtmlEncode(QCAgents.AdminsUser.CurrentValue);

				// AdminsPass
				QCAgents.AdminsPass.EditCustomAttributes = "";
				QCAgents.AdminsPass.EditValue = ew_HtmlEncode(QCAgents.AdminsPass.CurrentValue);

				// AdminsEmail
				QCAgents.AdminsEmail.EditCustomAttributes = "";
				QCAgents.AdminsEmail.EditValue = ew_HtmlEncode(QCAgents.AdminsEmail.CurrentValue);

				// AdminsBirthDate
				QCAgents.AdminsBirthDate.EditCustomAttributes = "";
				QCAgents.AdminsBirthDate.EditValue = ew_FormatDateTime(QCAgents.AdminsBirthDate.CurrentValue, 7);

				// AdminsPhone
				QCAgents.AdminsPhone.EditCustomAttributes = "";
				QCAgents.AdminsPhone.EditValue = ew_HtmlEncode(QCAgents.AdminsPhone.CurrentValue);

				// AdminsHandy
				QCAgents.AdminsHandy.EditCustomAttributes = "";
				QCAgents.AdminsHandy.EditValue = ew_HtmlEncode(QCAgents.AdminsHandy.CurrentValue);

				// AdminsAddress
				QCAgents.AdminsAddress.EditCustomAttributes = "";
				QCAgents.AdminsAddress.EditValue = ew_HtmlEncode(QCAgents.AdminsAddress.CurrentValue);

				// AdminsDate
				QCAgents.AdminsDate.EditCustomAttributes = "";
				QCAgents.AdminsDate.EditValue = ew_FormatDateTime(QCAgents.AdminsDate.CurrentValue, 7);

				// AdminsBank
				QCAgents.AdminsBank.EditCustomAttributes = "";
				QCAgents.AdminsBank.EditValue = ew_HtmlEncode(QCAgents.AdminsBank.CurrentValue);

				// AdminsBankCode
				QCAgents.AdminsBankCode.EditCustomAttributes = "";
				QCAgents.AdminsBankCode.EditValue = ew_HtmlEncode(QCAgents.AdminsBankCode.CurrentValue);

				// AdminsAccount
				QCAgents.AdminsAccount.EditCustomAttributes = "";
				QCAgents.AdminsAccount.EditValue = ew_HtmlEncode(QCAgents.AdminsAccount.CurrentValue);

				// AdminsTCKimlik
				QCAgents.AdminsTCKimlik.EditCustomAttributes = "";
				QCAgents.AdminsTCKimlik.EditValue = ew_HtmlEncode(QCAgents.AdminsTCKimlik.CurrentValue);

				// AdminsSSKNumber
				QCAgents.AdminsSSKNumber.EditCustomAttributes = "";
				QCAgents.AdminsSSKNumber.EditValue = ew_HtmlEncode(QCAgents.AdminsSSKNumber.CurrentValue);

				// AdminsSSKStartDate
				QCAgents.AdminsSSKStartDate.EditCustomAttributes = "";
				QCAgents.AdminsSSKStartDate.EditValue = ew_FormatDateTime(QCAgents.AdminsSSKStartDate.CurrentValue, 7);

				// AdminsSSKEndDate
				QCAgents.AdminsSSKEndDate.EditCustomAttributes = "";
				QCAgents.AdminsSSKEndDate.EditValue = ew_FormatDateTime(QCAgents.AdminsSSKEndDate.CurrentValue, 7);

				// AdminsParentID
				QCAgents.AdminsParentID.EditCustomAttributes = "";
				sFilterWrk = "";
				// The fourth column here is AdminsCallcenter, not a placeholder. The parent
				// options carry each admin's call center alongside the ID and name.
				sSqlWrk = "SELECT [AdminsID], [AdminsName], '' AS Disp2Fld, [AdminsCallcenter] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([AdminsLevel] = 1 OR [AdminsID] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				sWhereWrk = Admins.AddUserIDFilter(sWhereWrk); // Call User ID Filter
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
					// The placeholder gets a third entry under key "2", so that it has a value in
					// the position where the other rows carry AdminsCallcenter.
					alwrk.Insert(0, new OrderedDictionary());
					((OrderedDictionary) alwrk[0]).Add("0", "");
					((OrderedDictionary) alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
					((OrderedDictionary) alwrk[0]).Add("2", ""); // cascade relatetion
				QCAgents.AdminsParentID.EditValue = alwrk;

				// AdminsBranches
				QCAgents.AdminsBranches.EditCustomAttributes = "";
				sFilterWrk = "";
				sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
				// The where clause starts with the ID > 1 restriction before the user filter is
				// added. No "PleaseSelect" entry is inserted into this list.
				sWhereWrk = "([CallcentersID] > 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk); // Call User ID Filter
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				QCAgents.AdminsBranches.EditValue = alwrk;

				// AdminsCallType
				QCAgents.AdminsCallType.EditCustomAttributes = "";
				// CurrentValue is set to 0 here, after any database or posted value was loaded.
				// The edit form is therefore rendered with 0 for this field.
				QCAgents.AdminsCallType.CurrentValue = 0;

				// Edit refer script
				// AdminsID

				QCAgents.AdminsID.HrefValue = "";

				// AdminsActive
				QCAgents.AdminsActive.HrefValue = "";

				// AdminsLevel
				QCAgents.AdminsLevel.HrefValue = "";

				// AdminsCallcenter
				QCAgents.AdminsCallcenter.HrefValue = "";

				// AdminsName
				if (!Convert.IsDBNull(QCAgents.AdminsID.CurrentValue)) {
					// Same link rule as the view branch, except that AdminsID's EditValue is used
					// in place of its ViewValue.
					QCAgents.AdminsName.HrefValue = (ew_NotEmpty(QCAgents.AdminsID.EditValue)) ? Convert.ToString(QCAgents.AdminsID.EditValue) : Convert.ToString(QCAgents.AdminsID.CurrentValue); // Add prefix/suffix
		            if (QCAgents.Export != "") QCAgents.AdminsName.HrefValue = ew_ConvertFullUrl(Convert.ToString(QCAgents.AdminsName.HrefValue)); // Convert to full URL
				} else {
					QCAgents.AdminsName.HrefValue = "";
				}

				// AdminsNickname
				QCAgents.AdminsNickname.HrefValue = "";

				// AdminsUser
				QCAgents.AdminsUser.HrefValue = "";

				// AdminsPass
				QCAgents.AdminsPass.HrefValue = "";

				// AdminsEmail
				QCAgents.AdminsEmail.HrefValue = "";

				// AdminsBirthDate
				QCAgents.AdminsBirthDate.HrefValue = "";

				// AdminsPhone
				QCAgents.AdminsPhone.HrefValue = "";

				// AdminsHandy
				QCAgents.AdminsHandy.HrefValue = "";

				// AdminsAddress
				QCAgents.AdminsAddress.HrefValue = "";

				// AdminsDate
				QCAgents.AdminsDate.HrefValue = "";

				// AdminsBank
				QCAgents.AdminsBank.HrefValue = "";

				// AdminsBankCode
				QCAgents.AdminsBankCode.HrefValue = "";

				// AdminsAccount
				QCAgents.AdminsAccount.HrefValue = "";

				// AdminsTCKimlik
				QCAgents.AdminsTCKimlik.HrefValue = "";

				// AdminsSSKNumber
				QCAgents.AdminsSSKNumber.HrefValue = "";

				// AdminsSSKStartDate
				QCAgents.AdminsSSKStartDate.HrefValue = "";

				// AdminsSSKEndDate
				QCAgents.AdminsSSKEndDate.HrefValue = "";

				// AdminsParentID
				QCAgents.AdminsParentID.HrefValue = "";

				// AdminsBranches
				QCAgents.AdminsBranches.HrefValue = "";

				// AdminsCallType
				QCAgents.AdminsCallType.HrefValue = "";
			}
			// Row_Rendered is called for every row type except aggregate initialisation.
			if (QCAgents.RowType != EW_ROWTYPE_AGGREGATEINIT) {
				QCAgents.Row_Rendered();
			}
		}

		// Validate form
		public bool ValidateForm() {

			// Return validate result
			ParentPage.gsFormError = "";
			return (ParentPage.gsFormError == ""); 
		}
		
		// Update record based on key values
		public bool EditRow() {
			// Returns true only when a matching row was read, RsNew was built, Row_Updating
			// allowed the change and Update did not throw. Each failure puts its reason in
			// Message, except for a missing row.
			bool EditRow = false;
			OdbcDataReader RsEdit = null;
			string sSql;
			bool bUpdateRow;
			OrderedDictionary RsOld = null;
			OrderedDictionary RsNew = new OrderedDictionary();
			// The same key filter as LoadRow, but Row_Selecting is not called here.
			string sFilter = QCAgents.KeyFilter;
			QCAgents.CurrentFilter = sFilter;
			sSql = QCAgents.SQL;
			try {
				// A regular reader is used rather than the temporary one, so every path below
				// closes it explicitly with RsEdit.Close.
				RsEdit = Conn.GetDataReader(sSql);
			}
			catch(Exception ex) {
				Message = ex.Message;
				RsEdit.Close();
				return false;
			}
			// A key with no row returns false without setting a message.
			if (!RsEdit.Read()) {
				RsEdit.Close();
				return false;
			} else {
				try {

					// Load old record / default values
					RsOld = Conn.GetRow(ref RsEdit);
					// Each SetDbValue call adds that field's converted current value to RsNew.
					// AdminsActive goes in as a bool from comparing CurrentValue with "1".
					// AdminsID and AdminsDate are never added to RsNew.
					QCAgents.AdminsActive.SetDbValue(ref RsNew, ew_SameStr(QCAgents.AdminsActive.CurrentValue, "1"), false, false); // Convert Value

					// Field AdminsLevel
					if (ew_SameStr(CurrentUserLevel(), "-1")) // User Level
						QCAgents.AdminsLevel.SetDbValue(ref RsNew, QCAgents.AdminsLevel.CurrentValue, 0, false);
					QCAgents.AdminsCallcenter.SetDbValue(ref RsNew, QCAgents.AdminsCallcenter.CurrentValue, 0, false);
					// The name is stored in upper case, matching how the view branch shows it.
					QCAgents.AdminsName.SetDbValue(ref RsNew, Convert.ToString(QCAgents.AdminsName.CurrentValue).ToUpper(), "", false);
					QCAgents.AdminsNickname.SetDbValue(ref RsNew, QCAgents.AdminsNickname.CurrentValue, DBNull.Value, false);
					QCAgents.AdminsUser.SetDbValue(ref RsNew, QCAgents.AdminsUser.CurrentValue, "", false);
					QCAgents.AdminsPass.SetDbValue(ref RsNew, QCAgents.AdminsPass.CurrentValue, "", false);
					QCAgents.AdminsEmail.SetDbValue(ref RsNew, QCAgents.AdminsEmail.CurrentValue, DBNull.Value, false);
					// Dates come back from the form in format 7 and are converted back with the
					// same format code before being stored.
					QCAgents.AdminsBirthDate.SetDbValue(ref RsNew, ew_UnFormatDateTime(QCAgents.AdminsBirthDate.CurrentValue, 7), 0, false);
					QCAgents.AdminsPhone.SetDbValue(ref RsNew, QCAgents.AdminsPhone.CurrentValue, DBNull.Value, false);
					QCAgents.AdminsHandy.SetDbValue(ref RsNew, QCAgents.AdminsHandy.CurrentValue, DBNull.Value, false);
					QCAgents.AdminsAddress.SetDbValue(ref RsNew, QCAgents.AdminsAddress.CurrentValue, DBNull.Value, false);
					QCAgents.AdminsBank.SetDbValue(ref RsNew, QCAgents.AdminsBank.CurrentValue, DBNull.Value, false);
					QCAgents.AdminsBankCode.SetDbValue(ref RsNew, QCAgents.AdminsBankCode.CurrentValue, DBNull.Value, false);
					QCAgents.AdminsAccount.SetDbValue(ref RsNew, QCAgents.AdminsAccount.CurrentValue, DBNull.Value, false);
					QCAgents.AdminsTCKimlik.SetDbValue(ref RsNew, QCAgents.AdminsTCKimlik.CurrentValue, DBNull.Value, false);
					QCAgents.AdminsSSKNumber.SetDbValue(ref RsNew, QCAgents.AdminsSSKNumber.CurrentValue, DBNull.Value, false);
					QCAgents.AdminsSSKStartDate.SetDbValue(ref RsNew, ew_UnFormatDateTime(QCAgents.AdminsSSKStartDate.CurrentValue, 7), 0, false);
					QCAgents.AdminsSSKEndDate.SetDbValue(ref RsNew, ew_UnFormatDateTime(QCAgents.AdminsSSKEndDate.CurrentValue, 7), 0, false);
					// Parent and branch list follow the same rule as AdminsLevel and are written
					// only when CurrentUserLevel() is "-1".
					if (ew_SameStr(CurrentUserLevel(), "-1")) { // User Level
						QCAgents.AdminsParentID.SetDbValue(ref RsNew, QCAgents.AdminsParentID.CurrentValue, 0, false);
						QCAgents.AdminsBranches.SetDbValue(ref RsNew, QCAgents.AdminsBranches.CurrentValue, "", false);
					}
					QCAgents.AdminsCallType.SetDbValue(ref RsNew, QCAgents.AdminsCallType.CurrentValue, 0, false);
				} catch (Exception ex) {
					Message = ex.Message;
					EditRow = false;
					RsEdit.Close(); // Close recordset
					return EditRow;
				}
				// The reader is closed before Row_Updating and Update run, so the update does not
				// share the connection with an open reader.
				RsEdit.Close(); // Close recordset

				// Call Row Updating event
				bUpdateRow = QCAgents.Row_Updating(RsOld, ref RsNew);
				if (bUpdateRow) {
					try {
						// On an exception only the message is kept. EditRow stays false, so
						// Row_Updated and the audit trail are skipped.
						QCAgents.Update(ref RsNew); // Update
						EditRow = true; // Update success
					} catch (Exception ex) {
						Message = ex.Message;
						EditRow = false; // Update failed
					}
				} else {
					if (QCAgents.CancelMessage != "") {
						Message = QCAgents.CancelMessage;
						QCAgents.CancelMessage = "";
					} else {
						Message = Language.Phrase("UpdateCancelled");
					}
					EditRow = false;
				}
			}

			// Call Row Updated event
			if (EditRow)
				QCAgents.Row_Updated(RsOld, RsNew);
			// Audit entries are written only after a successful update, and after Row_Updated, so
			// changes that handler makes to RsNew are the ones recorded.
			if (EditRow) // Write audit trail
				WriteAuditTrailOnEdit(RsOld, RsNew);
			return EditRow;
		}
	
		// Write Audit Trail dummy
		public void WriteAuditTrailDummy(string typ) {
			// Writes a single audit entry whose action is the given type, with no field, key or
			// values. The id is the current time down to the second, and usr holds the script
			// path, not a user name.
			string table = "QCAgents";			
			string dt = "log";
			string id = "";
			DateTime dtwrk = DateTime.Now;
			id = dtwrk.ToString("yyyyMMddHHmmss");
			string usr = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string usrwrk = Convert.ToString(CurrentUserID());
			string action = typ;
			ew_WriteAuditTrail(dt, id, usr, usrwrk, action, table, ew_CurrentUserIP(), "", "", "");
		}
		
		// Write Audit Trail (edit page)
		public void WriteAuditTrailOnEdit(OrderedDictionary RsOld, OrderedDictionary RsNew) {
			// Writes one audit entry for each field in RsNew whose value differs from RsOld. All
			// entries from one save share the same second-resolution id and action "U".
			string table = "QCAgents";
			string key = "";
			// key starts empty, so no comma is added, and with the single key field it ends up as
			// the old AdminsID alone.
			key += key != "" ? "," : "";
			key += Convert.ToString(RsOld["AdminsID"]);
			string dt = "log";
			string action = "U";
			DateTime dtwrk = DateTime.Now;
			string id = dtwrk.ToString("yyyyMMddHHmmss");
			string usr = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string usrwrk = Convert.ToString(CurrentUserID());
			object fldvalue, fldorgvalue;
			bool hidewrkfld;
			cField fld;
			string[] arKeys = new String[RsNew.Count];
			// The keys are copied into an array first, and the loop then walks that array.
			RsNew.Keys.CopyTo(arKeys, 0);
			foreach (string dfkey in arKeys) {
				fld = QCAgents.FieldByName(dfkey);
				// Fields the table does not know, and GUID or "other" typed fields, are skipped
				// and never logged.
				hidewrkfld = (fld == null || fld.FldDataType == EW_DATATYPE_GUID || fld.FldDataType == EW_DATATYPE_OTHER);
				if (!hidewrkfld) {
					fldorgvalue = RsOld[dfkey];
					fldvalue = RsNew[dfkey];
					bool bIsChanged;
					// Dates are compared after formatting both with format 8, so differences that
					// format does not show are not logged as changes. Other types are compared
					// with ew_CompareValue. Example: a name stored as "A" and saved as "B" writes
					// one entry with "A" as the old value and "B" as the new one.
					if (fld.FldDataType == EW_DATATYPE_DATE) { // DateTime field
						bIsChanged = !ew_SameStr(ew_FormatDateTime(fldorgvalue, 8), ew_FormatDateTime(fldvalue, 8));
					} else {			
						bIsChanged = !ew_CompareValue(fldorgvalue, fldvalue);
					}
					if (bIsChanged) {				
						object keyvalue = key;
						ew_WriteAuditTrail(dt, id, usr, usrwrk, action, table, dfkey, keyvalue, fldorgvalue, fldvalue);
					}
				}
			}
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
		
		// Form Custom Validate event
		public bool Form_CustomValidate(ref string CustomError) {

			// Return error message in CustomError
			return true;
		}
	}
	#endregion
}
