using System;
using System.Data.Odbc;
using System.Web;
using Microsoft.VisualBasic;

public partial class _login : XTR7_CallcentermaskeCY
{
	public clogin login;

	// Page_Load
	protected void Page_Load(object sender, System.EventArgs e)
	{
		// Init must run before Main, because it creates the Security object that Main reads.
		login = new clogin(this);
		login.Page_Init();
		Response.Buffer = true;
		// Stops the login page from being served from cache, so each visit re-runs the login
		// checks.
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		login.Page_Main();
	}

	// Page_Unload
	protected void Page_Unload(object sender, System.EventArgs e)
	{
		// This can be null if Page_Load failed before the assignment.
		if (login != null) login.Dispose();
	}

	// Page Object
	public class clogin : XTR7Page, IDisposable
	{
	
		// Property: DebugMsg
		protected string m_DebugMsg = "";
		public string DebugMsg {
			// The text is wrapped in a paragraph only when not empty; the setter appends each
			// value after a line break.
			get { return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg; } 
			set { if (m_DebugMsg == "") { m_DebugMsg = value; } else { m_DebugMsg = m_DebugMsg + "<br />" + value; }}
		}

		// Property: CustomMessage
		public string Message {
			get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
			set
			{
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"]))
				{
					// The same text is not appended twice. For example, "A" then "B" gives
					// "A<br>B", but "A" then "A" stays "A".
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) { ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value; }
				}
				else
				{
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show Message
		public void ShowMessage()
		{
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "") ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			// Cleared after writing so each message is shown once.
			ew_Session["CallcentermaskeCY_Message"] = "";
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

		// Page URL
		public string PageUrl {
			get { 
				string sUrl = ew_CurrentPage() + "?";
				return sUrl;
			}
		}

		private System.Collections.ArrayList RsWrk;
		private System.Data.Common.DbDataReader drWrk;

		// Page object
		public _login AspNetPage {
			get { return (_login) m_ParentPage; }
		}
		private string sSqlWrk, sWhereWrk, sFilterWrk;
		public string sUsername = "";
		private string[] arwrk;
		private System.Collections.ArrayList alwrk;
		private System.Collections.Specialized.OrderedDictionary odwrk;
		private string[] armultiwrk;
		public bool IsPageRequest() { // Is page request
			  return true;
		}
		public cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}

		// Constructor
		public clogin(XTR7_CallcentermaskeCY APage) {
			this.m_ParentPage = APage;
			this.m_Page = this;
			this.m_PageID = "login";
			this.m_PageObjName = "login";
			this.m_PageObjTypeName = "clogin";

			// Language object
			Language = new cLanguage(this);

			// User table object (Admins)
			Admins = new cAdmins(this);

			// Connect to database
			Conn = new cConnection();
		}

		// Dispose
		public void Dispose() {
			// An empty URL means tear down without redirecting.
			Page_Terminate("");
		}

		// Terminate page
		public void Page_Terminate(string url) {
			Page_Unload();

			// Page Unloaded
			ParentPage.Page_Unloaded();

			// Close database connection
			Conn.Dispose();

			// Clean up security object
			Security = null;

			// Clean up user table object (Admins)
			Admins.Dispose();

			// Clean up form object
			ObjForm = null;

			 // Go to URL if specified
			 string sUrl = url;
			 // The event may change or blank the URL; an empty result skips the redirect.
			 Page_Redirecting(ref sUrl);
			if (sUrl != "") {
				// Output is buffered, so clearing it drops any partly written page before
				// redirecting.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sUrl);
			}
		}

		// Page_Init
		public void Page_Init() {

			// User profile object
			UserProfile = new cUserProfile(this);

			// Security object
			Security = new cAdvancedSecurity(this);

			// Global page loading event
			ParentPage.Page_Loading();

			// Page Load event
			Page_Load();
		}

		// Page main
		public string sLoginType;
		public void Page_Main() {

			// Return URL after login
			string sLoginReturnUrl = Security.LastUrl;
			if (ew_Empty(sLoginReturnUrl))
				sLoginReturnUrl = "default.aspx";
			string pwd = "";
			bool e;
			bool b;
			// Credentials come from the session here, not the form, and are cleared only after
			// they validate.
			if (Security.IsLoggingIn()) {
				sUsername = Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"]);
				pwd = Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile_Password"]);
				sLoginType = Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile_LoginType"]);
				b = Security.ValidateUser(sUsername, pwd, false);
				if (b) {
					ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"] = "";
					ew_Session["CallcentermaskeCY_Status_UserProfile_Password"] = "";
					ew_Session["CallcentermaskeCY_Status_UserProfile_LoginType"] = "";
				} // End if
			} else {
				if (!Security.IsLoggedIn()) Security.AutoLogin();
				Security.LoadUserLevel(); // Load User Level
				if (HttpContext.Current.Request.RequestType == "POST") {
					sUsername = ew_Post("Username");
					pwd = ew_Post("Password");
					// Lower-cased so it matches the "a" and "u" checks below.
					sLoginType = ew_Post("rememberme").ToLower();
					e = ValidateForm(sUsername, pwd);
					if (!e) Message = ParentPage.gsFormError; // Form Error
					ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"] = sUsername;
					ew_Session["CallcentermaskeCY_Status_UserProfile_LoginType"] = sLoginType;
				} else {
					// An already logged-in user with no pending message is sent straight to the
					// return URL.
					if (Security.IsLoggedIn() && Message == "")
						Page_Terminate(sLoginReturnUrl);
					// A GET never validates; it only restores the username and login type from
					// cookies.
					e = false;
					sUsername = ew_Cookie["username"];
					if (ew_Cookie["autologin"] == "autologin") { // Auto login
						sLoginType = "a";
					} else if (ew_Cookie["autologin"] == "rememberusername") { // Remember user name
						sLoginType = "u";
					} else {
						sLoginType = "";
					}
				}
				b = false;
				if (e) {
					b = false;
					e = User_LoggingIn(sUsername, pwd);
					if (e) {
						b = Security.ValidateUser(sUsername, pwd, false);
						if (!b) {
							if (Security.IsPasswordExpired()) {
								Message = Language.Phrase("PasswordExpired");
								// Response.Redirect ends the response, so the invalid-password
								// message below is set only when the password has not expired.
								Page_Terminate("changepwd.aspx");
							}
							if (Message == "") Message = Language.Phrase("InvalidUidPwd");
						} else if (UserProfile.EmptyPasswordChangedDate() && UserProfile.LoadProfileFromDatabase(sUsername)) {
							UserProfile.SetValue("LastPasswordChangedDate", DateTime.Today.ToString("yyyy/MM/dd"));
							UserProfile.SaveProfileToDatabase(sUsername);
							ew_Session["CallcentermaskeCY_Status_UserProfile"] = UserProfile.ProfileToString();
						}
					} else {
						if (Message == "")
							Message = Language.Phrase("LoginCancelled");
					}
				}
			} // End If
			if (b) { // Valid user
				if (sLoginType == "a") { // Auto Login
					ew_Cookie["autologin"] = "autologin";
					ew_Cookie["username"] = sUsername;
					ew_Cookie["password"] = cTEA.Encrypt(pwd, "YOUR_RANDOM_KEY");
					// The cookie lasts 365 days from today.
					HttpContext.Current.Response.Cookies["CallcentermaskeCY"].Expires = DateAndTime.DateAdd("d", 365, DateTime.Today);
				} else if (sLoginType == "u") { // Remember user name
					ew_Cookie["autologin"] = "rememberusername";
					ew_Cookie["username"] = sUsername;
					HttpContext.Current.Response.Cookies["CallcentermaskeCY"].Expires = DateAndTime.DateAdd("d", 365, DateTime.Today);
				} else { // Do not save user name/password info
					// On the next GET this leaves the login type empty.
					ew_Cookie["autologin"] = "";
				} // End if
				ew_Cookie["SessionID"] = HttpContext.Current.Session.SessionID; // Save Session ID to Cookie
				// User level "-1" skips this check. Any other user needs an active admin row
				// linked to an active call center, or is logged out.
				if (! ew_SameStr(CurrentUserLevel(), "-1")) {
				string sSql = "SELECT CallcentersActive FROM " +
							"Callcenters INNER JOIN Admins ON Admins.AdminsCallcenter " +
							"= Callcenters.CallcentersID WHERE Admins.AdminsID = " +
							 Convert.ToInt32(CurrentUserID()) +
							" And Admins.AdminsActive = 1 And Callcenters.CallcentersActive = 1";
				OdbcDataReader dr = Conn.GetDataReader(sSql);
				// Any returned row is enough; its value is not read.
				if (dr.Read()) {
					User_LoggedIn(sUsername);
					ew_WriteAuditTrailOnLogInOut("login", sUsername);
					Page_Terminate(sLoginReturnUrl); // Return to return url
				} else {
					Page_Terminate("logout.aspx"); // Log out user
				}
				dr.Close();
				dr.Dispose();
				return;
				} // End If
				User_LoggedIn(sUsername);
				ew_WriteAuditTrailOnLogInOut("login", sUsername);
				Page_Terminate(sLoginReturnUrl); // Return to return url
			} else {
				// The error event fires only when both username and password were supplied.
				if (sUsername != "" && pwd != "")
					User_LoginError(sUsername, pwd);
			}
		} // End Page Main

		// Validate form
		public bool ValidateForm(string usr, string pwd) {

			// Return validate result
			bool ValidateForm = true;

			// Check validation result
			if ((ValidateForm)) {
				ParentPage.gsFormError = ""; // Reset form error message
			}

			// Return validate result
			return ValidateForm;
		} // End ValidateForm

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

		// User LoggingIn event
		public bool User_LoggingIn(string usr, string pwd) {

			// To cancel, set return value to False
			return true;
		}

		// User LoggedIn event
		public void User_LoggedIn(string usr) {
		}

		// User Login Error event
		public void User_LoginError(string usr, string pwd) {
		}

		// Form_CustomValidate event
		public bool Form_CustomValidate(ref string CustomError) {

			// Return error message in CustomError
			return true;
		} // Form Custom Validate event
	}
}
