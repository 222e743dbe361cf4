/*
 * Adds a row to the CCAdmins table, either from a blank form or by copying an existing row named
 * by the AdminsID query-string value. Page_Load builds the nested cCCAdmins_add object and calls
 * Page_Init, which checks login, permission and the user profile. It then calls Page_Main, which
 * picks an action code: "I" for blank, "C" for copy, or "A" to insert the posted form. Posted
 * values pass from the form into each field's FormValue, then into CurrentValue, then into an
 * OrderedDictionary that CCAdmins.Insert receives; a successful insert writes one audit line per
 * field. Page_Terminate disposes the connection and table objects and optionally redirects, and
 * the ASP.NET Page_Unload reaches it again through Dispose. User messages are kept in session so
 * they survive those redirects.
 */
#pragma warning disable 1591
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography; 
using System.Web.Configuration;
using System.Collections.Generic;
using System.Net.Mail;
using System.Web.SessionState;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Diagnostics;
using System.Web.Profile;
using HttpContext = System.Web.HttpContext;

/// <summary>
/// ASP.NET page class for the add form; IRequiresSessionState gives it read/write session access,
/// which Message and the user profile rely on.
/// </summary>
public class CCAdminsadd : XTR7_CallcentermaskeCY, IRequiresSessionState
{
	/// <summary>
	/// Per-request page object; it is created in Page_Load and released in Page_Unload, and stays
	/// null if Page_Load never assigned it.
	/// </summary>
	public cCCAdmins_add CCAdmins_add;

	#region Profile

	/// <summary>
	/// Casts the context profile to DefaultProfile, so a profile of any other type makes this
	/// getter throw InvalidCastException.
	/// </summary>
	protected DefaultProfile Profile
	{
		get { return (DefaultProfile)this.Context.Profile; }
	}

	#endregion

	#region ApplicationInstance

	protected HttpApplication ApplicationInstance
	{
		get { return this.Context.ApplicationInstance; }
	}

	#endregion

	#region Page_Load
	/// <summary>
	/// The order matters: Page_Init creates Security, ObjForm and the profile that Page_Main reads.
	/// Buffering and cache headers are set before Page_Main writes any output.
	/// </summary>
	protected void Page_Load(System.Object sender, EventArgs e)
	{
		CCAdmins_add = new cCCAdmins_add(this);
		CCAdmins_add.Page_Init();
		// Buffering keeps written output on the server, so the Response.Clear in Page_Terminate
		// can drop it before a redirect.
		Response.Buffer = true;
		// No-cache makes browsers and proxies request the form again instead of replaying a page
		// that may show an old message or old field values.
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		CCAdmins_add.Page_Main();
	}
	#endregion

	#region Page_Unload
	protected void Page_Unload(Object sender, EventArgs e)
	{
		// Page Unload
		if (CCAdmins_add != null) {
			// Dispose calls Page_Terminate with an empty URL, which releases the connection and
			// table objects without redirecting.
			CCAdmins_add.Dispose();
		}	
	}
	#endregion

	/// <summary>
	/// Per-request worker for the add page. Its table objects live on the parent page through the
	/// forwarding properties below, so both objects see the same CCAdmins, Callcenters and Admins
	/// instances. IDisposable lets the ASP.NET page release them on unload.
	/// </summary>
	public class cCCAdmins_add : XTR7_CallcentermaskeCY.XTR7Page, IDisposable
	{
		#region Declarations
		/// <summary>
		/// Scratch state shared by the lookup blocks in RenderRow; each block overwrites these
		/// values before it uses them, so no value carries from one field to the next.
		/// </summary>
		DbDataReader drWrk;
		string sSqlWrk, sWhereWrk, sFilterWrk;
		ArrayList alwrk;
		OrderedDictionary odwrk;
		public string sDbMasterFilter;
		public string sDbDetailFilter;
		public int x_ewPriv = 0;
		#endregion

		#region DebugMsg
		protected string m_DebugMsg = "";
		public string DebugMsg
		{
			// Wraps the accumulated text in a paragraph only when there is some; for example "a<br
			// />b" is returned as "<p>a<br />b</p>", and an empty value stays "".
			get
			{ 
				return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
			}
			// Each assignment appends to the text after a "<br />" rather than replacing it, so
			// setting "x" and then "y" yields "x<br />y"; the setter offers no way to clear the
			// text.
			set
			{
				m_DebugMsg = (m_DebugMsg != "") ? m_DebugMsg + "<br />" + value : value;
			}
		}
		#endregion

		#region Message

		/// <summary>
		/// The message lives in session rather than in a field, so it survives the
		/// Response.Redirect in Page_Terminate and is shown by whichever page calls ShowMessage
		/// next.
		/// </summary>
		public string Message
		{
			get
			{
				return Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]);
			}
			set
			{
				// A non-empty stored message is extended with "<br>" and the new text. If
				// ew_SameStr reports the new text equal to the whole stored text, nothing is
				// added. For example, stored "A" plus "B" becomes "A<br>B", and setting "A<br>B"
				// again leaves it unchanged.
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"])) {
					if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], value)) {
						XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
					}
				} else {
					// With nothing stored, the value replaces the session entry outright.
					XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		/// <summary>
		/// Reads the session message, lets the Message_Showing hook rewrite it, writes it inside an
		/// ewMessage span if anything is left, and then empties the session key. This way each
		/// message is shown once, even when the hook blanked it.
		/// </summary>
		public void ShowMessage() 
		{
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "") {
				XTR7_CallcentermaskeCY.ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			}
			XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = ""; // clear message
		}
		#endregion

		#region PageUrl

		/// <summary>
		/// Builds the current page name followed by "?", adding "t=" plus the table variable and
		/// "&amp;" when token URLs are on, so the result always ends in "?" or "&amp;" and callers
		/// can append parameters directly.
		/// </summary>
		public string PageUrl
		{
			get
			{
				string sUrl = XTR7_CallcentermaskeCY.ew_CurrentPage() + "?";
				if (CCAdmins.UseTokenInUrl) sUrl += "t=" + CCAdmins.TableVar + "&";
				return sUrl;
			}
		}

		/// <summary>
		/// With token URLs off, every request counts as this page's request. With them on, a form
		/// value "t" is compared first, and a non-empty query-string "t" then overrides that
		/// result.
		/// </summary>
		public bool IsPageRequest()
		{
			if (CCAdmins.UseTokenInUrl) {
				bool isPageRequest = false;
				if (ObjForm != null) 
					isPageRequest = CCAdmins.TableVar == ObjForm.GetValue("t");
				if (XTR7_CallcentermaskeCY.ew_Get("t") != "")
					isPageRequest = CCAdmins.TableVar == XTR7_CallcentermaskeCY.ew_Get("t");
				return isPageRequest;
			} else {
				return true;
			}
		}
		#endregion

		/// <summary>
		/// Casts the stored parent back to CCAdminsadd; the cast throws if the object was built
		/// with a different parent page type.
		/// </summary>
		public new CCAdminsadd AspNetPage
		{
			get { return (CCAdminsadd) m_ParentPage; }
		}

		/// <summary>
		/// Reads and writes go straight to the parent page, so the assignment in the constructor
		/// and the Dispose in Page_Terminate act on the parent's CCAdmins instance.
		/// </summary>
		public new XTR7_CallcentermaskeCY.cCCAdmins CCAdmins
		{
			get { return base.ParentPage.CCAdmins; }
			set { base.ParentPage.CCAdmins = value; }
		}

		public new XTR7_CallcentermaskeCY.cCallcenters Callcenters
		{
			get { return base.ParentPage.Callcenters; }
			set { base.ParentPage.Callcenters = value; }
		}

		public new XTR7_CallcentermaskeCY.cAdmins Admins
		{
			get { return base.ParentPage.Admins; }
			set { base.ParentPage.Admins = value; }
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

		#region Constructor
		/// <summary>
		/// Sets the page identity used by the base class, then creates the language, table and
		/// connection objects. The table objects are stored on the parent page through the
		/// forwarding properties, and Conn is disposed in Page_Terminate.
		/// </summary>
		public cCCAdmins_add(XTR7_CallcentermaskeCY APage)
		{
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "add";
			m_PageObjName = "CCAdmins_add";
			m_PageObjTypeName = "cCCAdmins_add";

			// Language object
			Language = new XTR7_CallcentermaskeCY.cLanguage(this);

			// Table objects
			m_TableName = "CCAdmins";
			// Assigning through the property replaces the parent's table object, so this page
			// object and the parent share the new instance.
			CCAdmins = new XTR7_CallcentermaskeCY.cCCAdmins(this);
			Callcenters = new XTR7_CallcentermaskeCY.cCallcenters(this);
			Admins = new XTR7_CallcentermaskeCY.cAdmins(this);

			// Connection
			Conn = new XTR7_CallcentermaskeCY.cConnection();
		}
		#endregion

		#region Page_Init

		/// <summary>
		/// Runs the access checks in a fixed order: profile, password expiry, login, table
		/// permission, user ID and profile validity. Only then does it create the form object and
		/// raise the loading events. Each Page_Terminate with a URL calls Response.Redirect, which
		/// ends the request, so later steps never run for a rejected user.
		/// </summary>
		public void Page_Init()
		{

			// User profile
			this.UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
			// The profile is restored from a string kept in session, so an empty or missing
			// session value reaches LoadProfile as "".
			this.UserProfile.LoadProfile(Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			this.Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
			// An expired password sends the user to the change-password page before any other
			// check.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// An automatic login is tried once; the next line re-reads the login state, because
			// AutoLogin may or may not succeed.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				// The current URL is saved before going to the login page.
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			// Permissions for this page's table name ("CCAdmins") are loaded between the two hook
			// events, so code in the hooks can adjust them.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(this.TableName);
			Security.TablePermission_Loaded();
			// && binds tighter than ||, so the page redirects when Add is not granted, or when the
			// parent user ID is not "1" and the user level is not "-1". For example: CanAdd true
			// with parent "1" stays; parent "5" with level "-1" stays; parent "5" with level "2"
			// goes to the list page.
			if (!Security.CanAdd || !XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.CurrentParentUserID(), "1") && !XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.CurrentUserLevel(), "-1")) { // Add not allowed
				Security.SaveLastUrl();
				Page_Terminate("CCAdminslist.aspx");
			}
			Security.UserID_Loading();
			// The user ID is loaded only for a logged-in user; the hook events run either way.
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			// A logged-in user with an empty user ID gets the NoPermission message and is sent
			// back to the list page.
			if (Security.IsLoggedIn() && XTR7_CallcentermaskeCY.ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission");
				Page_Terminate("CCAdminslist.aspx");
			}
			// The profile is checked against the session ID. For a valid user who is not the
			// system admin it is saved to the database under the current user name. An invalid
			// profile only writes a notice into the response, and the page carries on.
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				if (!Security.IsSysAdmin()) {
					UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
				}
			} else {
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Create Form object
			ObjForm = new XTR7_CallcentermaskeCY.cFormObj();

			// Call Page Loading event
			ParentPage.Page_Loading();

			// Page Load event
			Page_Load();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Called by the ASP.NET page on unload; an empty URL means cleanup only, with no redirect.
		/// </summary>
		public void Dispose()
		{
			Page_Terminate("");
		}
		#endregion

		#region Page_Terminate
		/// <summary>
		/// Raises the unload hooks, disposes the connection and all three table objects, and drops
		/// Security and ObjForm. The object must not touch the database afterwards.
		/// Page_Redirecting may change the target, and only a non-empty result causes a redirect.
		/// </summary>
		public void Page_Terminate(string url) 
		{

			// Page Unload event
			Page_Unload();

			// Call Page Unloaded event
			ParentPage.Page_Unloaded();

			Conn.Dispose();
			Security = null;
			this.CCAdmins.Dispose();
			this.Callcenters.Dispose();
			this.Admins.Dispose();
			ObjForm = null;

			// Go to URL if specified
			string sRedirectUrl = url;
			Page_Redirecting(ref sRedirectUrl);
			if (sRedirectUrl != "") {
				// Clearing discards buffered page output, so the redirect response carries no
				// partial form.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}

		}
		#endregion		

		#region Page_Main
		/// <summary>
		/// Chooses the action from the request and performs it, then always renders the row as an
		/// add row, whether the data came from defaults, a copied record or a failed post.
		/// </summary>
		public void Page_Main()
		{

			// Load key from QueryString
			bool bCopy = true;
			// A non-empty AdminsID in the query string marks a copy request. The key is stored on
			// the table's AdminsID field before LoadRow reads CCAdmins.KeyFilter.
			if (XTR7_CallcentermaskeCY.ew_Get("AdminsID") != "") {
				CCAdmins.AdminsID.QueryStringValue = XTR7_CallcentermaskeCY.ew_Get("AdminsID");
			} else {
				bCopy = false;
			}

			// Process form if post back
			if (ObjForm.GetValue("a_add") != "") {
				// A non-empty a_add form field marks a postback, and its value becomes the action
				// code; the form's own script decides which code it posts.
				CCAdmins.CurrentAction = ObjForm.GetValue("a_add"); // Get form action
				LoadFormValues(); // Get form values

				// Validate form
				if (!ValidateForm()) {
					// A validation failure falls back to "I", so nothing is inserted. The form
					// error text from the parent page becomes the message.
					CCAdmins.CurrentAction = "I"; // Form error, reset action
					Message = ParentPage.gsFormError;
				}
			} else {
				if (bCopy) {
					// A first visit with a key copies that record; without a key, a blank record
					// with defaults is shown.
					CCAdmins.CurrentAction = "C"; // Copy record
				} else {
					CCAdmins.CurrentAction = "I"; // Display blank record
					LoadDefaultValues(); // Load default values
				}
			}

			// Perform action based on action code
			switch (CCAdmins.CurrentAction) {
				// Action codes other than "I", "C" and "A" match no case and go straight to
				// rendering.
				case "I": // Blank record, no action required
					break;
				case "C": // Copy an existing record
					// The key names no row, or the read throws: the NoRecord message is stored in
					// session and the user is sent back to the list page.
					if (!LoadRow()) { // Load record based on key
						Message = Language.Phrase("NoRecord");
						Page_Terminate("CCAdminslist.aspx"); // No matching record, return to list		
					}
					break;
				case "A": // Add new record
					// SendEmail is set before AddRow so that the table's insert path sees it.
					CCAdmins.SendEmail = true; // Send email on add success
					if (AddRow()) { // Add successful
						Message = Language.Phrase("AddSuccess");
						string sReturnUrl = CCAdmins.ReturnUrl;
						// When the return URL points at the view page, the table's ViewUrl is used
						// instead, so the user lands on the new record's view.
						if (XTR7_CallcentermaskeCY.ew_GetPageName(sReturnUrl) == "CCAdminsview.aspx") 
							sReturnUrl = CCAdmins.ViewUrl; // View paging, return to view page with keyurl directly
						Page_Terminate(sReturnUrl); // Return to caller
					} else { // Add failed
						// After a failed insert the posted FormValues are copied back into
						// CurrentValue, so the redisplayed form keeps what the user typed.
						RestoreFormValues(); // Restore form values
					}
					break;
			}

			// Render row
			CCAdmins.RowType = EW_ROWTYPE_ADD; // Render add type
			RenderRow();

		}
		#endregion

		#region Get upload files
		public void GetUploadFiles()
		{
		}
		#endregion

		#region LoadDefaultValues
		// Load default values
		public void LoadDefaultValues() 
		{
			// Defaults for a blank form. Active is 1 and Level is 1; Commission and CallType are
			// 0. AdminsBranches is the string "0", not a number. Other fields keep whatever the
			// table object holds.
			CCAdmins.AdminsActive.CurrentValue = 1;
			CCAdmins.AdminsCommission.CurrentValue = 0;
			CCAdmins.AdminsLevel.CurrentValue = 1;
			CCAdmins.AdminsCallType.CurrentValue = 0;
			CCAdmins.AdminsBranches.CurrentValue = "0";
		}
		#endregion

		#region LoadFormValues
		// Load form values
		public void LoadFormValues()
		{
			// Each field's FormValue comes from its "x_" input and its OldValue from the matching
			// "o_" input. An input missing from the post arrives as whatever ObjForm.GetValue
			// returns for it.
			CCAdmins.AdminsActive.FormValue = ObjForm.GetValue("x_AdminsActive");
			CCAdmins.AdminsActive.OldValue = ObjForm.GetValue("o_AdminsActive");
			CCAdmins.AdminsCommission.FormValue = ObjForm.GetValue("x_AdminsCommission");
			CCAdmins.AdminsCommission.OldValue = ObjForm.GetValue("o_AdminsCommission");
			CCAdmins.AdminsLevel.FormValue = ObjForm.GetValue("x_AdminsLevel");
			CCAdmins.AdminsLevel.OldValue = ObjForm.GetValue("o_AdminsLevel");
			CCAdmins.AdminsCallcenter.FormValue = ObjForm.GetValue("x_AdminsCallcenter");
			CCAdmins.AdminsCallcenter.OldValue = ObjForm.GetValue("o_AdminsCallcenter");
			CCAdmins.AdminsName.FormValue = ObjForm.GetValue("x_AdminsName");
			CCAdmins.AdminsName.OldValue = ObjForm.GetValue("o_AdminsName");
			CCAdmins.AdminsNickname.FormValue = ObjForm.GetValue("x_AdminsNickname");
			CCAdmins.AdminsNickname.OldValue = ObjForm.GetValue("o_AdminsNickname");
			CCAdmins.AdminsUser.FormValue = ObjForm.GetValue("x_AdminsUser");
			CCAdmins.AdminsUser.OldValue = ObjForm.GetValue("o_AdminsUser");
			CCAdmins.AdminsPass.FormValue = ObjForm.GetValue("x_AdminsPass");
			CCAdmins.AdminsPass.OldValue = ObjForm.GetValue("o_AdminsPass");
			CCAdmins.AdminsEmail.FormValue = ObjForm.GetValue("x_AdminsEmail");
			CCAdmins.AdminsEmail.OldValue = ObjForm.GetValue("o_AdminsEmail");
			CCAdmins.AdminsBirthDate.FormValue = ObjForm.GetValue("x_AdminsBirthDate");
			CCAdmins.AdminsBirthDate.OldValue = ObjForm.GetValue("o_AdminsBirthDate");
			CCAdmins.AdminsPhone.FormValue = ObjForm.GetValue("x_AdminsPhone");
			CCAdmins.AdminsPhone.OldValue = ObjForm.GetValue("o_AdminsPhone");
			CCAdmins.AdminsHandy.FormValue = ObjForm.GetValue("x_AdminsHandy");
			CCAdmins.AdminsHandy.OldValue = ObjForm.GetValue("o_AdminsHandy");
			CCAdmins.AdminsAddress.FormValue = ObjForm.GetValue("x_AdminsAddress");
			CCAdmins.AdminsAddress.OldValue = ObjForm.GetValue("o_AdminsAddress");
			CCAdmins.AdminsDate.FormValue = ObjForm.GetValue("x_AdminsDate");
			CCAdmins.AdminsDate.OldValue = ObjForm.GetValue("o_AdminsDate");
			CCAdmins.AdminsBank.FormValue = ObjForm.GetValue("x_AdminsBank");
			CCAdmins.AdminsBank.OldValue = ObjForm.GetValue("o_AdminsBank");
			CCAdmins.AdminsBankCode.FormValue = ObjForm.GetValue("x_AdminsBankCode");
			CCAdmins.AdminsBankCode.OldValue = ObjForm.GetValue("o_AdminsBankCode");
			CCAdmins.AdminsAccount.FormValue = ObjForm.GetValue("x_AdminsAccount");
			CCAdmins.AdminsAccount.OldValue = ObjForm.GetValue("o_AdminsAccount");
			CCAdmins.AdminsTCKimlik.FormValue = ObjForm.GetValue("x_AdminsTCKimlik");
			CCAdmins.AdminsTCKimlik.OldValue = ObjForm.GetValue("o_AdminsTCKimlik");
			CCAdmins.AdminsSSKNumber.FormValue = ObjForm.GetValue("x_AdminsSSKNumber");
			CCAdmins.AdminsSSKNumber.OldValue = ObjForm.GetValue("o_AdminsSSKNumber");
			CCAdmins.AdminsSSKStartDate.FormValue = ObjForm.GetValue("x_AdminsSSKStartDate");
			CCAdmins.AdminsSSKStartDate.OldValue = ObjForm.GetValue("o_AdminsSSKStartDate");
			CCAdmins.AdminsSSKEndDate.FormValue = ObjForm.GetValue("x_AdminsSSKEndDate");
			CCAdmins.AdminsSSKEndDate.OldValue = ObjForm.GetValue("o_AdminsSSKEndDate");
			CCAdmins.AdminsParentID.FormValue = ObjForm.GetValue("x_AdminsParentID");
			CCAdmins.AdminsParentID.OldValue = ObjForm.GetValue("o_AdminsParentID");
			CCAdmins.AdminsCallType.FormValue = ObjForm.GetValue("x_AdminsCallType");
			CCAdmins.AdminsCallType.OldValue = ObjForm.GetValue("o_AdminsCallType");
			CCAdmins.AdminsBranches.FormValue = ObjForm.GetValue("x_AdminsBranches");
			CCAdmins.AdminsBranches.OldValue = ObjForm.GetValue("o_AdminsBranches");
			// AdminsID is read without an old value, and AddRow later overwrites it with the
			// database's new ID.
			CCAdmins.AdminsID.FormValue = ObjForm.GetValue("x_AdminsID");
		}
		#endregion

		#region RestoreFormValues
		// Restore form values
		public void RestoreFormValues()
		{
			// Copies each field's FormValue into CurrentValue, which RenderRow reads to fill the
			// inputs; it covers the same fields as LoadFormValues.
			CCAdmins.AdminsActive.CurrentValue = CCAdmins.AdminsActive.FormValue;
			CCAdmins.AdminsCommission.CurrentValue = CCAdmins.AdminsCommission.FormValue;
			CCAdmins.AdminsLevel.CurrentValue = CCAdmins.AdminsLevel.FormValue;
			CCAdmins.AdminsCallcenter.CurrentValue = CCAdmins.AdminsCallcenter.FormValue;
			CCAdmins.AdminsName.CurrentValue = CCAdmins.AdminsName.FormValue;
			CCAdmins.AdminsNickname.CurrentValue = CCAdmins.AdminsNickname.FormValue;
			CCAdmins.AdminsUser.CurrentValue = CCAdmins.AdminsUser.FormValue;
			CCAdmins.AdminsPass.CurrentValue = CCAdmins.AdminsPass.FormValue;
			CCAdmins.AdminsEmail.CurrentValue = CCAdmins.AdminsEmail.FormValue;
			CCAdmins.AdminsBirthDate.CurrentValue = CCAdmins.AdminsBirthDate.FormValue;
			CCAdmins.AdminsPhone.CurrentValue = CCAdmins.AdminsPhone.FormValue;
			CCAdmins.AdminsHandy.CurrentValue = CCAdmins.AdminsHandy.FormValue;
			CCAdmins.AdminsAddress.CurrentValue = CCAdmins.AdminsAddress.FormValue;
			CCAdmins.AdminsDate.CurrentValue = CCAdmins.AdminsDate.FormValue;
			CCAdmins.AdminsBank.CurrentValue = CCAdmins.AdminsBank.FormValue;
			CCAdmins.AdminsBankCode.CurrentValue = CCAdmins.AdminsBankCode.FormValue;
			CCAdmins.AdminsAccount.CurrentValue = CCAdmins.AdminsAccount.FormValue;
			CCAdmins.AdminsTCKimlik.CurrentValue = CCAdmins.AdminsTCKimlik.FormValue;
			CCAdmins.AdminsSSKNumber.CurrentValue = CCAdmins.AdminsSSKNumber.FormValue;
			CCAdmins.AdminsSSKStartDate.CurrentValue = CCAdmins.AdminsSSKStartDate.FormValue;
			CCAdmins.AdminsSSKEndDate.CurrentValue = CCAdmins.AdminsSSKEndDate.FormValue;
			CCAdmins.AdminsParentID.CurrentValue = CCAdmins.AdminsParentID.FormValue;
			CCAdmins.AdminsCallType.CurrentValue = CCAdmins.AdminsCallType.FormValue;
			CCAdmins.AdminsBranches.CurrentValue = CCAdmins.AdminsBranches.FormValue;
			CCAdmins.AdminsID.CurrentValue = CCAdmins.AdminsID.FormValue;
		}
		#endregion

		#region LoadRow
		// Load row based on key values
		public bool LoadRow()
		{
			// Builds the filter from CCAdmins.KeyFilter and lets the Row_Selecting hook change it.
			// The table's SQL then uses it as CurrentFilter, and only the first returned row is
			// read. No row, or any exception, yields false. The finally block closes the temp
			// reader on every path, including the early returns.
			OdbcDataReader rs = null;
			string sFilter = CCAdmins.KeyFilter;
			CCAdmins.Row_Selecting(ref sFilter);
			CCAdmins.CurrentFilter = sFilter;
			string sSql = CCAdmins.SQL;
			try {
				rs = Conn.GetTempDataReader(sSql);
				if (!rs.Read()) {
					return false;
				} else {
					LoadRowValues(ref rs); // Load row values
					CCAdmins.Row_Selected(rs);
					return true;
					}
			} catch {
				return false;
			} finally {
				Conn.CloseTempDataReader();
			}
		}
		#endregion

		#region LoadRowValues
		// Load row values from recordset
		public void LoadRowValues(ref OdbcDataReader RsRow) 
		{
			// Copies one reader row into the fields' DbValue by column name; a column missing from
			// the select makes the indexer throw, which LoadRow turns into false.
			CCAdmins.AdminsID.DbValue = RsRow["AdminsID"];
			// Boolean columns are stored as the strings "1" or "0", the same values the radio list
			// in RenderRow offers and the values AddRow compares with "1"; a true bit becomes "1".
			CCAdmins.AdminsActive.DbValue = (ew_ConvertToBool(RsRow["AdminsActive"])) ? "1" : "0";
			CCAdmins.AdminsCommission.DbValue = (ew_ConvertToBool(RsRow["AdminsCommission"])) ? "1" : "0";
			CCAdmins.AdminsLevel.DbValue = RsRow["AdminsLevel"];
			CCAdmins.AdminsCallcenter.DbValue = RsRow["AdminsCallcenter"];
			CCAdmins.AdminsName.DbValue = RsRow["AdminsName"];
			CCAdmins.AdminsNickname.DbValue = RsRow["AdminsNickname"];
			CCAdmins.AdminsUser.DbValue = RsRow["AdminsUser"];
			CCAdmins.AdminsPass.DbValue = RsRow["AdminsPass"];
			CCAdmins.AdminsEmail.DbValue = RsRow["AdminsEmail"];
			CCAdmins.AdminsBirthDate.DbValue = RsRow["AdminsBirthDate"];
			CCAdmins.AdminsPhone.DbValue = RsRow["AdminsPhone"];
			CCAdmins.AdminsHandy.DbValue = RsRow["AdminsHandy"];
			CCAdmins.AdminsAddress.DbValue = RsRow["AdminsAddress"];
			CCAdmins.AdminsDate.DbValue = RsRow["AdminsDate"];
			CCAdmins.AdminsBank.DbValue = RsRow["AdminsBank"];
			CCAdmins.AdminsBankCode.DbValue = RsRow["AdminsBankCode"];
			CCAdmins.AdminsAccount.DbValue = RsRow["AdminsAccount"];
			CCAdmins.AdminsTCKimlik.DbValue = RsRow["AdminsTCKimlik"];
			CCAdmins.AdminsSSKNumber.DbValue = RsRow["AdminsSSKNumber"];
			CCAdmins.AdminsSSKStartDate.DbValue = RsRow["AdminsSSKStartDate"];
			CCAdmins.AdminsSSKEndDate.DbValue = RsRow["AdminsSSKEndDate"];
			CCAdmins.AdminsParentID.DbValue = RsRow["AdminsParentID"];
			CCAdmins.AdminsCallType.DbValue = RsRow["AdminsCallType"];
			CCAdmins.AdminsBranches.DbValue = RsRow["AdminsBranches"];
		}
		#endregion

		#region RenderRow
		// Render row values based on field settings
		public void RenderRow()
		{
			// The Row_Rendering hook runs first. Every field's cell style, class and attribute
			// collections are then reset, so nothing from an earlier render or hook carries into
			// this one.
			CCAdmins.Row_Rendering();

			//
			// Common render codes
			//

			// AdminsActive
			CCAdmins.AdminsActive.CellCssStyle = "";
			CCAdmins.AdminsActive.CellCssClass = "";
			CCAdmins.AdminsActive.CellAttrs.Clear();
			CCAdmins.AdminsActive.ViewAttrs.Clear();
			CCAdmins.AdminsActive.EditAttrs.Clear();

			// AdminsCommission
			CCAdmins.AdminsCommission.CellCssStyle = "";
			CCAdmins.AdminsCommission.CellCssClass = "";
			CCAdmins.AdminsCommission.CellAttrs.Clear();
			CCAdmins.AdminsCommission.ViewAttrs.Clear();
			CCAdmins.AdminsCommission.EditAttrs.Clear();

			// AdminsLevel
			CCAdmins.AdminsLevel.CellCssStyle = "";
			CCAdmins.AdminsLevel.CellCssClass = "";
			CCAdmins.AdminsLevel.CellAttrs.Clear();
			CCAdmins.AdminsLevel.ViewAttrs.Clear();
			CCAdmins.AdminsLevel.EditAttrs.Clear();

			// AdminsCallcenter
			CCAdmins.AdminsCallcenter.CellCssStyle = "";
			CCAdmins.AdminsCallcenter.CellCssClass = "";
			CCAdmins.AdminsCallcenter.CellAttrs.Clear();
			CCAdmins.AdminsCallcenter.ViewAttrs.Clear();
			CCAdmins.AdminsCallcenter.EditAttrs.Clear();

			// AdminsName
			CCAdmins.AdminsName.CellCssStyle = "";
			CCAdmins.AdminsName.CellCssClass = "";
			CCAdmins.AdminsName.CellAttrs.Clear();
			CCAdmins.AdminsName.ViewAttrs.Clear();
			CCAdmins.AdminsName.EditAttrs.Clear();

			// AdminsNickname
			CCAdmins.AdminsNickname.CellCssStyle = "";
			CCAdmins.AdminsNickname.CellCssClass = "";
			CCAdmins.AdminsNickname.CellAttrs.Clear();
			CCAdmins.AdminsNickname.ViewAttrs.Clear();
			CCAdmins.AdminsNickname.EditAttrs.Clear();

			// AdminsUser
			CCAdmins.AdminsUser.CellCssStyle = "";
			CCAdmins.AdminsUser.CellCssClass = "";
			CCAdmins.AdminsUser.CellAttrs.Clear();
			CCAdmins.AdminsUser.ViewAttrs.Clear();
			CCAdmins.AdminsUser.EditAttrs.Clear();

			// AdminsPass
			CCAdmins.AdminsPass.CellCssStyle = "";
			CCAdmins.AdminsPass.CellCssClass = "";
			CCAdmins.AdminsPass.CellAttrs.Clear();
			CCAdmins.AdminsPass.ViewAttrs.Clear();
			CCAdmins.AdminsPass.EditAttrs.Clear();

			// AdminsEmail
			CCAdmins.AdminsEmail.CellCssStyle = "";
			CCAdmins.AdminsEmail.CellCssClass = "";
			CCAdmins.AdminsEmail.CellAttrs.Clear();
			CCAdmins.AdminsEmail.ViewAttrs.Clear();
			CCAdmins.AdminsEmail.EditAttrs.Clear();

			// AdminsBirthDate
			CCAdmins.AdminsBirthDate.CellCssStyle = "";
			CCAdmins.AdminsBirthDate.CellCssClass = "";
			CCAdmins.AdminsBirthDate.CellAttrs.Clear();
			CCAdmins.AdminsBirthDate.ViewAttrs.Clear();
			CCAdmins.AdminsBirthDate.EditAttrs.Clear();

			// AdminsPhone
			CCAdmins.AdminsPhone.CellCssStyle = "";
			CCAdmins.AdminsPhone.CellCssClass = "";
			CCAdmins.AdminsPhone.CellAttrs.Clear();
			CCAdmins.AdminsPhone.ViewAttrs.Clear();
			CCAdmins.AdminsPhone.EditAttrs.Clear();

			// AdminsHandy
			CCAdmins.AdminsHandy.CellCssStyle = "";
			CCAdmins.AdminsHandy.CellCssClass = "";
			CCAdmins.AdminsHandy.CellAttrs.Clear();
			CCAdmins.AdminsHandy.ViewAttrs.Clear();
			CCAdmins.AdminsHandy.EditAttrs.Clear();

			// AdminsAddress
			CCAdmins.AdminsAddress.CellCssStyle = "";
			CCAdmins.AdminsAddress.CellCssClass = "";
			CCAdmins.AdminsAddress.CellAttrs.Clear();
			CCAdmins.AdminsAddress.ViewAttrs.Clear();
			CCAdmins.AdminsAddress.EditAttrs.Clear();

			// AdminsDate
			CCAdmins.AdminsDate.CellCssStyle = "";
			CCAdmins.AdminsDate.CellCssClass = "";
			CCAdmins.AdminsDate.CellAttrs.Clear();
			CCAdmins.AdminsDate.ViewAttrs.Clear();
			CCAdmins.AdminsDate.EditAttrs.Clear();

			// AdminsBank
			CCAdmins.AdminsBank.CellCssStyle = "";
			CCAdmins.AdminsBank.CellCssClass = "";
			CCAdmins.AdminsBank.CellAttrs.Clear();
			CCAdmins.AdminsBank.ViewAttrs.Clear();
			CCAdmins.AdminsBank.EditAttrs.Clear();

			// AdminsBankCode
			CCAdmins.AdminsBankCode.CellCssStyle = "";
			CCAdmins.AdminsBankCode.CellCssClass = "";
			CCAdmins.AdminsBankCode.CellAttrs.Clear();
			CCAdmins.AdminsBankCode.ViewAttrs.Clear();
			CCAdmins.AdminsBankCode.EditAttrs.Clear();

			// AdminsAccount
			CCAdmins.AdminsAccount.CellCssStyle = "";
			CCAdmins.AdminsAccount.CellCssClass = "";
			CCAdmins.AdminsAccount.CellAttrs.Clear();
			CCAdmins.AdminsAccount.ViewAttrs.Clear();
			CCAdmins.AdminsAccount.EditAttrs.Clear();

			// AdminsTCKimlik
			CCAdmins.AdminsTCKimlik.CellCssStyle = "";
			CCAdmins.AdminsTCKimlik.CellCssClass = "";
			CCAdmins.AdminsTCKimlik.CellAttrs.Clear();
			CCAdmins.AdminsTCKimlik.ViewAttrs.Clear();
			CCAdmins.AdminsTCKimlik.EditAttrs.Clear();

			// AdminsSSKNumber
			CCAdmins.AdminsSSKNumber.CellCssStyle = "";
			CCAdmins.AdminsSSKNumber.CellCssClass = "";
			CCAdmins.AdminsSSKNumber.CellAttrs.Clear();
			CCAdmins.AdminsSSKNumber.ViewAttrs.Clear();
			CCAdmins.AdminsSSKNumber.EditAttrs.Clear();

			// AdminsSSKStartDate
			CCAdmins.AdminsSSKStartDate.CellCssStyle = "";
			CCAdmins.AdminsSSKStartDate.CellCssClass = "";
			CCAdmins.AdminsSSKStartDate.CellAttrs.Clear();
			CCAdmins.AdminsSSKStartDate.ViewAttrs.Clear();
			CCAdmins.AdminsSSKStartDate.EditAttrs.Clear();

			// AdminsSSKEndDate
			CCAdmins.AdminsSSKEndDate.CellCssStyle = "";
			CCAdmins.AdminsSSKEndDate.CellCssClass = "";
			CCAdmins.AdminsSSKEndDate.CellAttrs.Clear();
			CCAdmins.AdminsSSKEndDate.ViewAttrs.Clear();
			CCAdmins.AdminsSSKEndDate.EditAttrs.Clear();

			// AdminsParentID
			CCAdmins.AdminsParentID.CellCssStyle = "";
			CCAdmins.AdminsParentID.CellCssClass = "";
			CCAdmins.AdminsParentID.CellAttrs.Clear();
			CCAdmins.AdminsParentID.ViewAttrs.Clear();
			CCAdmins.AdminsParentID.EditAttrs.Clear();

			// AdminsCallType
			CCAdmins.AdminsCallType.CellCssStyle = "";
			CCAdmins.AdminsCallType.CellCssClass = "";
			CCAdmins.AdminsCallType.CellAttrs.Clear();
			CCAdmins.AdminsCallType.ViewAttrs.Clear();
			CCAdmins.AdminsCallType.EditAttrs.Clear();

			// AdminsBranches
			CCAdmins.AdminsBranches.CellCssStyle = "";
			CCAdmins.AdminsBranches.CellCssClass = "";
			CCAdmins.AdminsBranches.CellAttrs.Clear();
			CCAdmins.AdminsBranches.ViewAttrs.Clear();
			CCAdmins.AdminsBranches.EditAttrs.Clear();

			//
			// Render view codes
			//

			if (CCAdmins.RowType == EW_ROWTYPE_VIEW) { // View row

			// AdminsActive
			if (Convert.ToString(CCAdmins.AdminsActive.CurrentValue) == "1") {
				// In the view branch Active shows "+" for the string "1" and "-" for anything
				// else, including a boolean true that was not turned into "1".
				CCAdmins.AdminsActive.ViewValue = "+";
			} else {
				CCAdmins.AdminsActive.ViewValue = "-";
			}
			CCAdmins.AdminsActive.CssStyle = "font-weight:bold;text-align:center;";
			CCAdmins.AdminsActive.CssClass = "";
			CCAdmins.AdminsActive.ViewCustomAttributes = "";

			// AdminsCommission
			CCAdmins.AdminsCommission.ViewValue = CCAdmins.AdminsCommission.CurrentValue;
			CCAdmins.AdminsCommission.CssStyle = "";
			CCAdmins.AdminsCommission.CssClass = "";
			CCAdmins.AdminsCommission.ViewCustomAttributes = "";

			// AdminsLevel
			CCAdmins.AdminsLevel.ViewValue = CCAdmins.AdminsLevel.CurrentValue;
			CCAdmins.AdminsLevel.CssStyle = "";
			CCAdmins.AdminsLevel.CssClass = "";
			CCAdmins.AdminsLevel.ViewCustomAttributes = "";

			// AdminsCallcenter
			if (XTR7_CallcentermaskeCY.ew_NotEmpty(CCAdmins.AdminsCallcenter.CurrentValue)) {
				// The callcenter ID goes through ew_AdjustSql into the filter. With
				// AdminsCallcenter 7 the query is: SELECT [CallcentersName] FROM [Callcenters]
				// WHERE ([CallcentersID] > 1) AND ([CallcentersParentID] > 0) AND ([CallcentersID]
				// = 7) ORDER BY [CallcentersName] Asc.
				sFilterWrk = "[CallcentersID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(CCAdmins.AdminsCallcenter.CurrentValue) + "";
			sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
			sWhereWrk = "([CallcentersID] > 1)";
			// The where clause already holds the ID condition, so " AND " is always added before
			// the parent condition.
			if (sWhereWrk != "") sWhereWrk += " AND ";
			sWhereWrk += "([CallcentersParentID] > 0)";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "") {
				sSqlWrk += " WHERE " + sWhereWrk;
			}
			sSqlWrk += " ORDER BY [CallcentersName] Asc";
			drWrk = Conn.GetTempDataReader(sSqlWrk);
			// The first matching name becomes the view value. With no match, for example an ID of
			// 1 that the "> 1" rule excludes, the raw ID is shown instead.
			if (drWrk.Read()) {
				CCAdmins.AdminsCallcenter.ViewValue = drWrk["CallcentersName"];
			} else { // Lookup values not found
				CCAdmins.AdminsCallcenter.ViewValue = CCAdmins.AdminsCallcenter.CurrentValue;
			}
			// Each temp reader is closed before the next lookup opens one on the same connection.
			Conn.CloseTempDataReader();
			} else {
				// An empty callcenter gets DBNull, which Convert.ToString turns into "" before the
				// upper-casing below.
				CCAdmins.AdminsCallcenter.ViewValue = DBNull.Value;
			}
			CCAdmins.AdminsCallcenter.ViewValue =Convert.ToString( CCAdmins.AdminsCallcenter.ViewValue).ToUpper();
			CCAdmins.AdminsCallcenter.CssStyle = "";
			CCAdmins.AdminsCallcenter.CssClass = "";
			CCAdmins.AdminsCallcenter.ViewCustomAttributes = "";

			// AdminsName
			CCAdmins.AdminsName.ViewValue = CCAdmins.AdminsName.CurrentValue;
			// Name is shown upper-cased, while User and Email below are lower-cased and Pass and
			// the bank and number fields are trimmed; only the display text changes, not
			// CurrentValue.
			CCAdmins.AdminsName.ViewValue =Convert.ToString( CCAdmins.AdminsName.ViewValue).ToUpper();
			CCAdmins.AdminsName.CssStyle = "font-weight:bold;";
			CCAdmins.AdminsName.CssClass = "";
			CCAdmins.AdminsName.ViewCustomAttributes = "";

			// AdminsNickname
			CCAdmins.AdminsNickname.ViewValue = CCAdmins.AdminsNickname.CurrentValue;
			CCAdmins.AdminsNickname.ViewValue =Convert.ToString( CCAdmins.AdminsNickname.ViewValue).ToUpper();
			CCAdmins.AdminsNickname.CssStyle = "";
			CCAdmins.AdminsNickname.CssClass = "";
			CCAdmins.AdminsNickname.ViewCustomAttributes = "";

			// AdminsUser
			CCAdmins.AdminsUser.ViewValue = CCAdmins.AdminsUser.CurrentValue;
			CCAdmins.AdminsUser.ViewValue =Convert.ToString( CCAdmins.AdminsUser.ViewValue).ToLower();
			CCAdmins.AdminsUser.CssStyle = "";
			CCAdmins.AdminsUser.CssClass = "";
			CCAdmins.AdminsUser.ViewCustomAttributes = "";

			// AdminsPass
			CCAdmins.AdminsPass.ViewValue = CCAdmins.AdminsPass.CurrentValue;
			CCAdmins.AdminsPass.ViewValue =Convert.ToString( CCAdmins.AdminsPass.ViewValue).Trim();
			CCAdmins.AdminsPass.CssStyle = "";
			CCAdmins.AdminsPass.CssClass = "";
			CCAdmins.AdminsPass.ViewCustomAttributes = "";

			// AdminsEmail
			CCAdmins.AdminsEmail.ViewValue = CCAdmins.AdminsEmail.CurrentValue;
			CCAdmins.AdminsEmail.ViewValue =Convert.ToString( CCAdmins.AdminsEmail.ViewValue).ToLower();
			CCAdmins.AdminsEmail.CssStyle = "";
			CCAdmins.AdminsEmail.CssClass = "";
			CCAdmins.AdminsEmail.ViewCustomAttributes = "";

			// AdminsBirthDate
			CCAdmins.AdminsBirthDate.ViewValue = CCAdmins.AdminsBirthDate.CurrentValue;
			// The same date format code 7 is used here, in the edit branch and in
			// ew_UnFormatDateTime in AddRow, so a date shown on the form parses back the same way.
			CCAdmins.AdminsBirthDate.ViewValue = ew_FormatDateTime(CCAdmins.AdminsBirthDate.ViewValue, 7);
			CCAdmins.AdminsBirthDate.CssStyle = "";
			CCAdmins.AdminsBirthDate.CssClass = "";
			CCAdmins.AdminsBirthDate.ViewCustomAttributes = "";

			// AdminsPhone
			CCAdmins.AdminsPhone.ViewValue = CCAdmins.AdminsPhone.CurrentValue;
			CCAdmins.AdminsPhone.CssStyle = "";
			CCAdmins.AdminsPhone.CssClass = "";
			CCAdmins.AdminsPhone.ViewCustomAttributes = "";

			// AdminsHandy
			CCAdmins.AdminsHandy.ViewValue = CCAdmins.AdminsHandy.CurrentValue;
			CCAdmins.AdminsHandy.CssStyle = "";
			CCAdmins.AdminsHandy.CssClass = "";
			CCAdmins.AdminsHandy.ViewCustomAttributes = "";

			// AdminsAddress
			CCAdmins.AdminsAddress.ViewValue = CCAdmins.AdminsAddress.CurrentValue;
			CCAdmins.AdminsAddress.CssStyle = "";
			CCAdmins.AdminsAddress.CssClass = "";
			CCAdmins.AdminsAddress.ViewCustomAttributes = "";

			// AdminsDate
			CCAdmins.AdminsDate.ViewValue = CCAdmins.AdminsDate.CurrentValue;
			CCAdmins.AdminsDate.ViewValue = ew_FormatDateTime(CCAdmins.AdminsDate.ViewValue, 7);
			CCAdmins.AdminsDate.CssStyle = "";
			CCAdmins.AdminsDate.CssClass = "";
			CCAdmins.AdminsDate.ViewCustomAttributes = "";

			// AdminsBank
			CCAdmins.AdminsBank.ViewValue = CCAdmins.AdminsBank.CurrentValue;
			CCAdmins.AdminsBank.ViewValue =Convert.ToString( CCAdmins.AdminsBank.ViewValue).ToUpper();
			CCAdmins.AdminsBank.CssStyle = "";
			CCAdmins.AdminsBank.CssClass = "";
			CCAdmins.AdminsBank.ViewCustomAttributes = "";

			// AdminsBankCode
			CCAdmins.AdminsBankCode.ViewValue = CCAdmins.AdminsBankCode.CurrentValue;
			CCAdmins.AdminsBankCode.ViewValue =Convert.ToString( CCAdmins.AdminsBankCode.ViewValue).Trim();
			CCAdmins.AdminsBankCode.CssStyle = "";
			CCAdmins.AdminsBankCode.CssClass = "";
			CCAdmins.AdminsBankCode.ViewCustomAttributes = "";

			// AdminsAccount
			CCAdmins.AdminsAccount.ViewValue = CCAdmins.AdminsAccount.CurrentValue;
			CCAdmins.AdminsAccount.ViewValue =Convert.ToString( CCAdmins.AdminsAccount.ViewValue).Trim();
			CCAdmins.AdminsAccount.CssStyle = "";
			CCAdmins.AdminsAccount.CssClass = "";
			CCAdmins.AdminsAccount.ViewCustomAttributes = "";

			// AdminsTCKimlik
			CCAdmins.AdminsTCKimlik.ViewValue = CCAdmins.AdminsTCKimlik.CurrentValue;
			CCAdmins.AdminsTCKimlik.ViewValue =Convert.ToString( CCAdmins.AdminsTCKimlik.ViewValue).Trim();
			CCAdmins.AdminsTCKimlik.CssStyle = "";
			CCAdmins.AdminsTCKimlik.CssClass = "";
			CCAdmins.AdminsTCKimlik.ViewCustomAttributes = "";

			// AdminsSSKNumber
			CCAdmins.AdminsSSKNumber.ViewValue = CCAdmins.AdminsSSKNumber.CurrentValue;
			CCAdmins.AdminsSSKNumber.ViewValue =Convert.ToString( CCAdmins.AdminsSSKNumber.ViewValue).Trim();
			CCAdmins.AdminsSSKNumber.CssStyle = "";
			CCAdmins.AdminsSSKNumber.CssClass = "";
			CCAdmins.AdminsSSKNumber.ViewCustomAttributes = "";

			// AdminsSSKStartDate
			CCAdmins.AdminsSSKStartDate.ViewValue = CCAdmins.AdminsSSKStartDate.CurrentValue;
			CCAdmins.AdminsSSKStartDate.ViewValue = ew_FormatDateTime(CCAdmins.AdminsSSKStartDate.ViewValue, 7);
			CCAdmins.AdminsSSKStartDate.CssStyle = "";
			CCAdmins.AdminsSSKStartDate.CssClass = "";
			CCAdmins.AdminsSSKStartDate.ViewCustomAttributes = "";

			// AdminsSSKEndDate
			CCAdmins.AdminsSSKEndDate.ViewValue = CCAdmins.AdminsSSKEndDate.CurrentValue;
			CCAdmins.AdminsSSKEndDate.ViewValue = ew_FormatDateTime(CCAdmins.AdminsSSKEndDate.ViewValue, 7);
			CCAdmins.AdminsSSKEndDate.CssStyle = "";
			CCAdmins.AdminsSSKEndDate.CssClass = "";
			CCAdmins.AdminsSSKEndDate.ViewCustomAttributes = "";

			// AdminsParentID
			if (XTR7_CallcentermaskeCY.ew_NotEmpty(CCAdmins.AdminsParentID.CurrentValue)) {
				// The parent ID goes through ew_AdjustSql into the filter against [AdminsID].
				sFilterWrk = "[AdminsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(CCAdmins.AdminsParentID.CurrentValue) + "";
			sSqlWrk = "SELECT [AdminsName] FROM [dbo].[Admins]";
			sWhereWrk = "";
			// The where clause is empty at this point, so no leading " AND " is added.
			if (sWhereWrk != "") sWhereWrk += " AND ";
			// A user whose level is not "-1" may only match a level-1 row whose ID equals the
			// current user ID. For example, user 12 with parent 12 yields WHERE ([AdminsLevel] = 1
			// AND [AdminsID] = 12) AND ([AdminsID] = 12). For level "-1" any row below level 2
			// with an ID other than 0 may match.
			sWhereWrk += (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.CurrentUserLevel(), "-1")) ? "([AdminsLevel] = 1 AND [AdminsID] = " + XTR7_CallcentermaskeCY.CurrentUserID() + ")" : "([AdminsLevel] < 2 AND [AdminsID] <> 0)";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "") {
				sSqlWrk += " WHERE " + sWhereWrk;
			}
			sSqlWrk += " ORDER BY [AdminsName] Asc";
			drWrk = Conn.GetTempDataReader(sSqlWrk);
			if (drWrk.Read()) {
				CCAdmins.AdminsParentID.ViewValue = drWrk["AdminsName"];
			} else { // Lookup values not found
				// When the level rule hides the parent row, the raw parent ID is shown in place of
				// a name.
				CCAdmins.AdminsParentID.ViewValue = CCAdmins.AdminsParentID.CurrentValue;
			}
			Conn.CloseTempDataReader();
			} else {
				CCAdmins.AdminsParentID.ViewValue = DBNull.Value;
			}
			CCAdmins.AdminsParentID.ViewValue =Convert.ToString( CCAdmins.AdminsParentID.ViewValue).ToUpper();
			CCAdmins.AdminsParentID.CssStyle = "";
			CCAdmins.AdminsParentID.CssClass = "";
			CCAdmins.AdminsParentID.ViewCustomAttributes = "";

			// AdminsCallType
			CCAdmins.AdminsCallType.ViewValue = CCAdmins.AdminsCallType.CurrentValue;
			CCAdmins.AdminsCallType.CssStyle = "";
			CCAdmins.AdminsCallType.CssClass = "";
			CCAdmins.AdminsCallType.ViewCustomAttributes = "";

			// AdminsBranches
			CCAdmins.AdminsBranches.ViewValue = CCAdmins.AdminsBranches.CurrentValue;
			CCAdmins.AdminsBranches.CssStyle = "";
			CCAdmins.AdminsBranches.CssClass = "";
			CCAdmins.AdminsBranches.ViewCustomAttributes = "";
				// AdminsActive

				CCAdmins.AdminsActive.HrefValue = "";
				CCAdmins.AdminsActive.TooltipValue = "";

				// AdminsCommission
				CCAdmins.AdminsCommission.HrefValue = "";
				CCAdmins.AdminsCommission.TooltipValue = "";

				// AdminsLevel
				CCAdmins.AdminsLevel.HrefValue = "";
				CCAdmins.AdminsLevel.TooltipValue = "";

				// AdminsCallcenter
				CCAdmins.AdminsCallcenter.HrefValue = "";
				CCAdmins.AdminsCallcenter.TooltipValue = "";

				// AdminsName
				if (!Convert.IsDBNull(CCAdmins.AdminsID.CurrentValue)) {
					// The name links to the AdminsID view value, or to its current value when the
					// view value is empty. The link is made absolute only when exporting, and a
					// DBNull ID gives no link.
					CCAdmins.AdminsName.HrefValue = XTR7_CallcentermaskeCY.ew_NotEmpty(CCAdmins.AdminsID.ViewValue) ? Convert.ToString(CCAdmins.AdminsID.ViewValue) : Convert.ToString(CCAdmins.AdminsID.CurrentValue);
					if (CCAdmins.Export != "") 
						CCAdmins.AdminsName.HrefValue = ew_ConvertFullUrl(Convert.ToString(CCAdmins.AdminsName.HrefValue));
				} else {
					CCAdmins.AdminsName.HrefValue = "";
				}
				CCAdmins.AdminsName.TooltipValue = "";

				// AdminsNickname
				CCAdmins.AdminsNickname.HrefValue = "";
				CCAdmins.AdminsNickname.TooltipValue = "";

				// AdminsUser
				CCAdmins.AdminsUser.HrefValue = "";
				CCAdmins.AdminsUser.TooltipValue = "";

				// AdminsPass
				CCAdmins.AdminsPass.HrefValue = "";
				CCAdmins.AdminsPass.TooltipValue = "";

				// AdminsEmail
				CCAdmins.AdminsEmail.HrefValue = "";
				CCAdmins.AdminsEmail.TooltipValue = "";

				// AdminsBirthDate
				CCAdmins.AdminsBirthDate.HrefValue = "";
				CCAdmins.AdminsBirthDate.TooltipValue = "";

				// AdminsPhone
				CCAdmins.AdminsPhone.HrefValue = "";
				CCAdmins.AdminsPhone.TooltipValue = "";

				// AdminsHandy
				CCAdmins.AdminsHandy.HrefValue = "";
				CCAdmins.AdminsHandy.TooltipValue = "";

				// AdminsAddress
				CCAdmins.AdminsAddress.HrefValue = "";
				CCAdmins.AdminsAddress.TooltipValue = "";

				// AdminsDate
				CCAdmins.AdminsDate.HrefValue = "";
				CCAdmins.AdminsDate.TooltipValue = "";

				// AdminsBank
				CCAdmins.AdminsBank.HrefValue = "";
				CCAdmins.AdminsBank.TooltipValue = "";

				// AdminsBankCode
				CCAdmins.AdminsBankCode.HrefValue = "";
				CCAdmins.AdminsBankCode.TooltipValue = "";

				// AdminsAccount
				CCAdmins.AdminsAccount.HrefValue = "";
				CCAdmins.AdminsAccount.TooltipValue = "";

				// AdminsTCKimlik
				CCAdmins.AdminsTCKimlik.HrefValue = "";
				CCAdmins.AdminsTCKimlik.TooltipValue = "";

				// AdminsSSKNumber
				CCAdmins.AdminsSSKNumber.HrefValue = "";
				CCAdmins.AdminsSSKNumber.TooltipValue = "";

				// AdminsSSKStartDate
				CCAdmins.AdminsSSKStartDate.HrefValue = "";
				CCAdmins.AdminsSSKStartDate.TooltipValue = "";

				// AdminsSSKEndDate
				CCAdmins.AdminsSSKEndDate.HrefValue = "";
				CCAdmins.AdminsSSKEndDate.TooltipValue = "";

				// AdminsParentID
				CCAdmins.AdminsParentID.HrefValue = "";
				CCAdmins.AdminsParentID.TooltipValue = "";

				// AdminsCallType
				CCAdmins.AdminsCallType.HrefValue = "";
				CCAdmins.AdminsCallType.TooltipValue = "";

				// AdminsBranches
				CCAdmins.AdminsBranches.HrefValue = "";
				CCAdmins.AdminsBranches.TooltipValue = "";
			//
			// Render edit codes
			//

			} else if (CCAdmins.RowType == EW_ROWTYPE_ADD) { // Add row

			// AdminsActive
			CCAdmins.AdminsActive.EditCustomAttributes = "";
			// Active becomes a two-entry option list in which each OrderedDictionary holds the
			// stored value under key "0" and the label under key "1": "1" shown as "+", and "0"
			// shown as "-".
			alwrk = new ArrayList();
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "1");
			odwrk.Add("1", "+");
			alwrk.Add(odwrk);
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "0");
			odwrk.Add("1", "-");
			alwrk.Add(odwrk);
			CCAdmins.AdminsActive.EditValue = alwrk;

			// AdminsCommission
			CCAdmins.AdminsCommission.EditCustomAttributes = "";
			// In the add branch Commission is reset to 0 and Level to 1, and CallType and Branches
			// below are likewise reset, so a copied or posted value for these four fields is
			// replaced before the form is drawn.
			CCAdmins.AdminsCommission.CurrentValue = 0;

			// AdminsLevel
			CCAdmins.AdminsLevel.EditCustomAttributes = "";
			CCAdmins.AdminsLevel.CurrentValue = 1;

			// AdminsCallcenter
			CCAdmins.AdminsCallcenter.EditCustomAttributes = "";
			sFilterWrk = "";
			// The two empty aliased columns give every option row four columns. Rows are filtered
			// with the same callcenter rules used in the view branch.
			sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
			sWhereWrk = "([CallcentersID] > 1)";
			if (sWhereWrk != "") sWhereWrk += " AND ";
			sWhereWrk += "([CallcentersParentID] > 0)";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			// The assembled condition passes through Callcenters.AddUserIDFilter, and its result
			// replaces the where clause.
			sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
			if (sWhereWrk != "") {
				sSqlWrk += " WHERE " + sWhereWrk;
			}
			sSqlWrk += " ORDER BY [CallcentersName] Asc";
			alwrk = Conn.GetRows(sSqlWrk);
			// A placeholder option with an empty value and the PleaseSelect phrase is put at index
			// 0, so the list starts with no callcenter chosen.
			alwrk.Insert(0, new OrderedDictionary());
			((OrderedDictionary)alwrk[0]).Add("0", "");
			((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
			CCAdmins.AdminsCallcenter.EditValue = alwrk;

			// AdminsName
			CCAdmins.AdminsName.EditCustomAttributes = "";
			// Text inputs receive HTML-encoded values, so quotes and angle brackets in stored data
			// appear as text inside the input.
			CCAdmins.AdminsName.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CCAdmins.AdminsName.CurrentValue);

			// AdminsNickname
			CCAdmins.AdminsNickname.EditCustomAttributes = "";
			CCAdmins.AdminsNickname.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CCAdmins.AdminsNickname.CurrentValue);

			// AdminsUser
			CCAdmins.AdminsUser.EditCustomAttributes = "";
			CCAdmins.AdminsUser.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CCAdmins.AdminsUser.CurrentValue);

			// AdminsPass
			CCAdmins.AdminsPass.EditCustomAttributes = "";
			CCAdmins.AdminsPass.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CCAdmins.AdminsPass.CurrentValue);

			// AdminsEmail
			CCAdmins.AdminsEmail.EditCustomAttributes = "";
			CCAdmins.AdminsEmail.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CCAdmins.AdminsEmail.CurrentValue);

			// AdminsBirthDate
			CCAdmins.AdminsBirthDate.EditCustomAttributes = "";
			CCAdmins.AdminsBirthDate.EditValue = ew_FormatDateTime(CCAdmins.AdminsBirthDate.CurrentValue, 7);

			// AdminsPhone
			CCAdmins.AdminsPhone.EditCustomAttributes = "";
			CCAdmins.AdminsPhone.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CCAdmins.AdminsPhone.CurrentValue);

			// AdminsHandy
			CCAdmins.AdminsHandy.EditCustomAttributes = "";
			CCAdmins.AdminsHandy.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CCAdmins.AdminsHandy.CurrentValue);

			// AdminsAddress
			CCAdmins.AdminsAddress.EditCustomAttributes = "";
			CCAdmins.AdminsAddress.EditValue = ew_HtmlEncode(CCAdmins.AdminsAddress.CurrentValue);

			// AdminsDate
			CCAdmins.AdminsDate.EditCustomAttributes = "";
			CCAdmins.AdminsDate.EditValue = ew_FormatDateTime(CCAdmins.AdminsDate.CurrentValue, 7);

			// AdminsBank
			CCAdmins.AdminsBank.EditCustomAttributes = "";
			CCAdmins.AdminsBank.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CCAdmins.AdminsBank.CurrentValue);

			// AdminsBankCode
			CCAdmins.AdminsBankCode.EditCustomAttributes = "";
			CCAdmins.AdminsBankCode.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CCAdmins.AdminsBankCode.CurrentValue);

			// AdminsAccount
			CCAdmins.AdminsAccount.EditCustomAttributes = "";
			CCAdmins.AdminsAccount.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CCAdmins.AdminsAccount.CurrentValue);

			// AdminsTCKimlik
			CCAdmins.AdminsTCKimlik.EditCustomAttributes = "";
			CCAdmins.AdminsTCKimlik.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CCAdmins.AdminsTCKimlik.CurrentValue);

			// AdminsSSKNumber
			CCAdmins.AdminsSSKNumber.EditCustomAttributes = "";
			CCAdmins.AdminsSSKNumber.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CCAdmins.AdminsSSKNumber.CurrentValue);

			// AdminsSSKStartDate
			CCAdmins.AdminsSSKStartDate.EditCustomAttributes = "";
			CCAdmins.AdminsSSKStartDate.EditValue = ew_FormatDateTime(CCAdmins.AdminsSSKStartDate.CurrentValue, 7);

			// AdminsSSKEndDate
			CCAdmins.AdminsSSKEndDate.EditCustomAttributes = "";
			CCAdmins.AdminsSSKEndDate.EditValue = ew_FormatDateTime(CCAdmins.AdminsSSKEndDate.CurrentValue, 7);

			// AdminsParentID
			CCAdmins.AdminsParentID.EditCustomAttributes = "";
			sFilterWrk = "";
			sSqlWrk = "SELECT [AdminsID], [AdminsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [dbo].[Admins]";
			sWhereWrk = "";
			if (sWhereWrk != "") sWhereWrk += " AND ";
			// The parent list applies the same user-level rule as the parent lookup in the view
			// branch. For a non-"-1" user it offers at most their own level-1 row, plus the empty
			// placeholder.
			sWhereWrk += (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.CurrentUserLevel(), "-1")) ? "([AdminsLevel] = 1 AND [AdminsID] = " + XTR7_CallcentermaskeCY.CurrentUserID() + ")" : "([AdminsLevel] < 2 AND [AdminsID] <> 0)";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			// Admins.AddUserIDFilter gets the assembled condition, and its result replaces the
			// where clause.
			sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
			if (sWhereWrk != "") {
				sSqlWrk += " WHERE " + sWhereWrk;
			}
			sSqlWrk += " ORDER BY [AdminsName] Asc";
			alwrk = Conn.GetRows(sSqlWrk);
			alwrk.Insert(0, new OrderedDictionary());
			((OrderedDictionary)alwrk[0]).Add("0", "");
			((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
			CCAdmins.AdminsParentID.EditValue = alwrk;

			// AdminsCallType
			CCAdmins.AdminsCallType.EditCustomAttributes = "";
			CCAdmins.AdminsCallType.CurrentValue = 0;

			// AdminsBranches
			CCAdmins.AdminsBranches.EditCustomAttributes = "";
			CCAdmins.AdminsBranches.CurrentValue = "0";
			}
			// Row_Rendered runs for every row type except aggregate-init, so it also runs after
			// the add branch.
			if (CCAdmins.RowType != EW_ROWTYPE_AGGREGATEINIT) 
				CCAdmins.Row_Rendered();
		}
		#endregion

		#region ValidateForm
		// Validate form
		public bool ValidateForm()
		{

			// Initialize
			ParentPage.gsFormError = "";
			// gsFormError is cleared and then tested, with no checks in between, so the result is
			// true here; Page_Main treats a false result as a form error.
			return (ParentPage.gsFormError == "");
		}
		#endregion

		#region AddRow
		// Add record
		public bool AddRow()
		{
			// Builds RsNew field by field through SetDbValue from each CurrentValue, and lets the
			// Row_Inserting hook cancel. It then inserts, fetches the new ID and raises
			// Row_Inserted before writing the audit trail. Any failure stores a message in session
			// and returns false, which Page_Main answers by restoring the form.
			bool bInsertRow = false;
			OrderedDictionary RsNew = new OrderedDictionary();
			try {

			// Field AdminsActive
			CCAdmins.AdminsActive.SetDbValue(ref RsNew, XTR7_CallcentermaskeCY.ew_SameStr(CCAdmins.AdminsActive.CurrentValue, "1"), false, false);

			// Field AdminsCommission
			CCAdmins.AdminsCommission.SetDbValue(ref RsNew, XTR7_CallcentermaskeCY.ew_SameStr(CCAdmins.AdminsCommission.CurrentValue, "1"), false, false);

			// Field AdminsLevel
			CCAdmins.AdminsLevel.SetDbValue(ref RsNew, CCAdmins.AdminsLevel.CurrentValue, 0, false);

			// Field AdminsCallcenter
			CCAdmins.AdminsCallcenter.SetDbValue(ref RsNew, CCAdmins.AdminsCallcenter.CurrentValue, 0, false);

			// Field AdminsName
			CCAdmins.AdminsName.SetDbValue(ref RsNew, Convert.ToString(CCAdmins.AdminsName.CurrentValue).ToUpper(), "", false);

			// Field AdminsNickname
			CCAdmins.AdminsNickname.SetDbValue(ref RsNew, CCAdmins.AdminsNickname.CurrentValue, System.DBNull.Value, false);

			// Field AdminsUser
			CCAdmins.AdminsUser.SetDbValue(ref RsNew, CCAdmins.AdminsUser.CurrentValue, "", false);

			// Field AdminsPass
			CCAdmins.AdminsPass.SetDbValue(ref RsNew, CCAdmins.AdminsPass.CurrentValue, "", false);

			// Field AdminsEmail
			CCAdmins.AdminsEmail.SetDbValue(ref RsNew, CCAdmins.AdminsEmail.CurrentValue, System.DBNull.Value, false);

			// Field AdminsBirthDate
			CCAdmins.AdminsBirthDate.SetDbValue(ref RsNew, ew_UnFormatDateTime(CCAdmins.AdminsBirthDate.CurrentValue, 7), 0, false);

			// Field AdminsPhone
			CCAdmins.AdminsPhone.SetDbValue(ref RsNew, CCAdmins.AdminsPhone.CurrentValue, System.DBNull.Value, false);

			// Field AdminsHandy
			CCAdmins.AdminsHandy.SetDbValue(ref RsNew, CCAdmins.AdminsHandy.CurrentValue, System.DBNull.Value, false);

			// Field AdminsAddress
			CCAdmins.AdminsAddress.SetDbValue(ref RsNew, CCAdmins.AdminsAddress.CurrentValue, System.DBNull.Value, false);

			// Field AdminsDate
			RsNew["AdminsDate"] = ew_CurrentDate();

			// Field AdminsBank
			CCAdmins.AdminsBank.SetDbValue(ref RsNew, CCAdmins.AdminsBank.CurrentValue, System.DBNull.Value, false);

			// Field AdminsBankCode
			CCAdmins.AdminsBankCode.SetDbValue(ref RsNew, CCAdmins.AdminsBankCode.CurrentValue, System.DBNull.Value, false);

			// Field AdminsAccount
			CCAdmins.AdminsAccount.SetDbValue(ref RsNew, CCAdmins.AdminsAccount.CurrentValue, System.DBNull.Value, false);

			// Field AdminsTCKimlik
			CCAdmins.AdminsTCKimlik.SetDbValue(ref RsNew, CCAdmins.AdminsTCKimlik.CurrentValue, System.DBNull.Value, false);

			// Field AdminsSSKNumber
			CCAdmins.AdminsSSKNumber.SetDbValue(ref RsNew, CCAdmins.AdminsSSKNumber.CurrentValue, System.DBNull.Value, false);

			// Field AdminsSSKStartDate
			CCAdmins.AdminsSSKStartDate.SetDbValue(ref RsNew, ew_UnFormatDateTime(CCAdmins.AdminsSSKStartDate.CurrentValue, 7), 0, false);

			// Field AdminsSSKEndDate
			CCAdmins.AdminsSSKEndDate.SetDbValue(ref RsNew, ew_UnFormatDateTime(CCAdmins.AdminsSSKEndDate.CurrentValue, 7), 0, false);

			// Field AdminsParentID
			CCAdmins.AdminsParentID.SetDbValue(ref RsNew, CCAdmins.AdminsParentID.CurrentValue, XTR7_CallcentermaskeCY.CurrentUserID(), false);

			// Field AdminsCallType
			CCAdmins.AdminsCallType.SetDbValue(ref RsNew, CCAdmins.AdminsCallType.CurrentValue, 0, false);

			// Field AdminsBranches
			CCAdmins.AdminsBranches.SetDbValue(ref RsNew, CCAdmins.AdminsBranches.CurrentValue, "", false);
			// A logged-in user who is not an admin always gets their own user ID as
			// AdminsParentID, whatever the form posted.
			if (!Security.IsAdmin() && Security.IsLoggedIn()) {
				RsNew["AdminsParentID"] = XTR7_CallcentermaskeCY.CurrentUserID();
			}
			} catch (Exception e) {
				// An exception while building RsNew stops before Row_Inserting, and its text
				// becomes the message.
				Message = e.Message; // set up message
				return false;
			}

			// Call Row Inserting event
			bInsertRow = CCAdmins.Row_Inserting(ref RsNew);
			if (bInsertRow) {
				try {
					// Insert failures such as database errors become the message, and the method
					// reports false instead of throwing.
					CCAdmins.Insert(ref RsNew);
				} catch (Exception e) {
					Message = e.Message; // set up error message
					bInsertRow = false;
				}
			} else {
				if (CCAdmins.CancelMessage != "") {
					Message = CCAdmins.CancelMessage;
					CCAdmins.CancelMessage = "";
				} else {
					Message = Language.Phrase("InsertCancelled");
				}
				bInsertRow = false;
			}
			if (bInsertRow) {
				// The new identity is read from the same connection right after the insert and put
				// into both the field and RsNew, so Row_Inserted and the audit lines carry the
				// key.
				CCAdmins.AdminsID.DbValue = Conn.GetLastInsertId();
				RsNew["AdminsID"] = CCAdmins.AdminsID.DbValue;
			}

			// Row Inserted event
			if (bInsertRow) {
				CCAdmins.Row_Inserted(RsNew);
				// Audit lines are written only after a successful insert and after the
				// Row_Inserted hook.
				WriteAuditTrailOnAdd(RsNew);
			}
			return bInsertRow;
		}
		#endregion

		#region WriteAuditTrailDummy
		// Write Audit Trail (Add page)
		public void WriteAuditTrailDummy(string typ)
		{
			// Writes one audit line whose action is the typ argument. It uses the same file name,
			// timestamp format, script name and user ID as the add trail, and fills the remaining
			// slots with the user's IP address and empty strings.
			String table = "CCAdmins";
			String sFilerName = "log";
			DateTime dt = DateTime.Now;
			// The timestamp is fourteen digits, from year down to seconds, taken from local server
			// time.
			String sYear = dt.ToString("yyyyMMddHHmmss");
			String sScriptName = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			String curUser = Convert.ToString(CurrentUserID());
			String key = typ;
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, key, table, ew_CurrentUserIP(), "", "", "");
		}
		#endregion

		#region WriteAuditTrailOnAdd
		// Write Audit Trail (add page)
		public void WriteAuditTrailOnAdd(OrderedDictionary RsSrc)
		{
			// Writes one audit line per field under action "A", each keyed by the new AdminsID,
			// with an empty old value and the inserted value as the new value. All lines share one
			// timestamp, taken once before the first write.
			String table = "CCAdmins";

			// Get key value
			String sKey = "";
			// sKey starts empty, so no comma is added and the key is just the AdminsID text.
			if (sKey != "") sKey += ",";
			sKey += Convert.ToString(RsSrc["AdminsID"]);
			String sFilerName = "log";
			String sAction = "A";
			object OldValue = "";

			// Get new value
			DateTime dt = DateTime.Now;
			String sYear = dt.ToString("yyyyMMddHHmmss");
			String sScriptName = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			String curUser = Convert.ToString(CurrentUserID());

			// AdminsActive
			object NewValue = RsSrc["AdminsActive"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsActive", sKey, OldValue, NewValue);

			// AdminsCommission
			NewValue = RsSrc["AdminsCommission"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsCommission", sKey, OldValue, NewValue);

			// AdminsLevel
			NewValue = RsSrc["AdminsLevel"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsLevel", sKey, OldValue, NewValue);

			// AdminsCallcenter
			NewValue = RsSrc["AdminsCallcenter"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsCallcenter", sKey, OldValue, NewValue);

			// AdminsName
			NewValue = RsSrc["AdminsName"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsName", sKey, OldValue, NewValue);

			// AdminsNickname
			NewValue = RsSrc["AdminsNickname"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsNickname", sKey, OldValue, NewValue);

			// AdminsUser
			NewValue = RsSrc["AdminsUser"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsUser", sKey, OldValue, NewValue);

			// AdminsPass
			NewValue = "********";
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsPass", sKey, OldValue, NewValue);

			// AdminsEmail
			NewValue = RsSrc["AdminsEmail"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsEmail", sKey, OldValue, NewValue);

			// AdminsBirthDate
			NewValue = RsSrc["AdminsBirthDate"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsBirthDate", sKey, OldValue, NewValue);

			// AdminsPhone
			NewValue = RsSrc["AdminsPhone"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsPhone", sKey, OldValue, NewValue);

			// AdminsHandy
			NewValue = RsSrc["AdminsHandy"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsHandy", sKey, OldValue, NewValue);

			// AdminsAddress
			NewValue = RsSrc["AdminsAddress"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsAddress", sKey, OldValue, NewValue);

			// AdminsDate
			NewValue = RsSrc["AdminsDate"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsDate", sKey, OldValue, NewValue);

			// AdminsBank
			NewValue = RsSrc["AdminsBank"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsBank", sKey, OldValue, NewValue);

			// AdminsBankCode
			NewValue = RsSrc["AdminsBankCode"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsBankCode", sKey, OldValue, NewValue);

			// AdminsAccount
			NewValue = RsSrc["AdminsAccount"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsAccount", sKey, OldValue, NewValue);

			// AdminsTCKimlik
			NewValue = RsSrc["AdminsTCKimlik"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsTCKimlik", sKey, OldValue, NewValue);

			// AdminsSSKNumber
			NewValue = RsSrc["AdminsSSKNumber"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsSSKNumber", sKey, OldValue, NewValue);

			// AdminsSSKStartDate
			NewValue = RsSrc["AdminsSSKStartDate"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsSSKStartDate", sKey, OldValue, NewValue);

			// AdminsSSKEndDate
			NewValue = RsSrc["AdminsSSKEndDate"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsSSKEndDate", sKey, OldValue, NewValue);

			// AdminsParentID
			NewValue = RsSrc["AdminsParentID"];
			// This is the stored parent ID, which for a logged-in non-admin is always the current
			// user ID set in AddRow.
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsParentID", sKey, OldValue, NewValue);

			// AdminsCallType
			NewValue = RsSrc["AdminsCallType"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsCallType", sKey, OldValue, NewValue);

			// AdminsBranches
			NewValue = RsSrc["AdminsBranches"];
			ew_WriteAuditTrail(sFilerName, sYear, sScriptName, curUser, sAction, table, "AdminsBranches", sKey, OldValue, NewValue);
		}
		#endregion

		#region Page_Load
		// Page Load event
		public void Page_Load()
		{
		}
		#endregion

		#region Page_Unload
		// Page Unload event
		public void Page_Unload()
		{
		}
		#endregion

		#region Page_Redirecting
		// Page Redirecting event
		public void Page_Redirecting(ref string url) 
		{
		}
		#endregion

		#region Message_Showing
		// Message Showing event
		public void Message_Showing(ref string msg)
		{
		}
		#endregion

		#region Form_CustomValidate event
		// Form Custom Validate event
		public bool Form_CustomValidate(ref string CustomError) 
		{

			// Return error message in CustomError
			return true;
		}
		#endregion
	}
}
