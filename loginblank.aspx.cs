using System;
using System.Collections;
using System.Data.Common;
using System.Web;
using Microsoft.VisualBasic;

public class _loginblank : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState {
	public cloginblank loginblank;

	new protected System.Web.Profile.DefaultProfile Profile {
		get { return (System.Web.Profile.DefaultProfile)(this.Context.Profile); }
	}

	new protected HttpApplication ApplicationInstance {
		get { return this.Context.ApplicationInstance; }
	}

#region Page Load event
	protected void Page_Load(object sender, System.EventArgs e) {
		this.loginblank = new cloginblank(this);
		this.loginblank.Page_Init();
		this.Response.Buffer = true;
		this.Response.Cache.SetCacheability(HttpCacheability.NoCache);
		this.loginblank.Page_Main();
	}
#endregion

#region Page Unload event
	protected void Page_Unload(object sender, System.EventArgs e) {
		if (this.loginblank != null) { // Check if instance exists
			this.loginblank.Dispose();
		}
	}
#endregion

	public class cloginblank: XTR7Page, IDisposable {

		// Recordset
		private ArrayList RsWrk;
		private DbDataReader drWrk;

		private string sSqlWrk;
		private string sWhereWrk;
		private string sFilterWrk;
		private string[] arwrk;
		private ArrayList alwrk;
		private System.Collections.Specialized.OrderedDictionary odwrk;
		private string[] armultiwrk;

		// Login type
		public string sLoginType;

		// Page URLs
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
		public string DebugMsg {
			get {
				return (this.m_DebugMsg != "") ? "<p>" + this.m_DebugMsg + "</p>" : this.m_DebugMsg;
			}
			set {
				if (this.m_DebugMsg != "") {
					this.m_DebugMsg = this.m_DebugMsg + "<br />" + value;
				} else {
					this.m_DebugMsg = value;
				}
			}
		}

		// Message
		public string Message {
			get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
			set {
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) {
						cSession dumm = ew_Session;
						cSession sess = dumm;
						dumm["CallcentermaskeCY_Message"] = sess["CallcentermaskeCY_Message"] + "<br>" + value;
					}
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show message
		public void ShowMessage() {
			string sMessage = this.Message;
			this.Message_Showing(ref sMessage);
			if (sMessage != "") // Message in Session, display
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			ew_Session["CallcentermaskeCY_Message"] = "";
		}

		public string sUsername = "";
		public string PageUrl {
			get {
				string PageUrl = ew_CurrentPage() + "?";
				return PageUrl;
			}
		}
		public bool IsPageRequest() { // Is Page Request
				return true;
		}

		// ASP.NET page object
		public _loginblank AspNetPage {
			get { return (_loginblank)m_ParentPage; }
		}

		// Admins object
		public cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}

		//
		// Constructor
		//
		public cloginblank(XTR7_CallcentermaskeCY APage) {
			this.m_ParentPage = APage;
			this.m_Page = this;
			this.m_PageID = "loginblank";
			this.m_PageObjName = "loginblank";
			this.m_PageObjTypeName = "cloginblank";

			// Language object
			this.Language = new cLanguage(this);

			// Admins object
			this.Admins = new cAdmins(this);

			// Connect to DB
			this.Conn = new cConnection();
		}

		// Page init
		public void Page_Init() {

			// User profile
			this.UserProfile = new cUserProfile(this);

			// Security object
			this.Security = new cAdvancedSecurity(this);

			// Global page loading event
			ParentPage.Page_Loading();

			// Page Load event
			this.Page_Load();
		}

		// Dispose
		public void Dispose() {
			this.Page_Terminate("");
		}

		// Terminate page
		public void Page_Terminate(string url) {

			// Page Unload event
			this.Page_Unload();

			// Global page unloaded event
			ParentPage.Page_Unloaded();

			// Close connection
			this.Conn.Dispose();

			// Clean up security object
			this.Security = null;

			// Clean up Admins object
			this.Admins.Dispose();

			// Clean up form object
			this.ObjForm = null;

			// Go to URL if specified
			string sPageRedirecting = url;
			this.Page_Redirecting(ref sPageRedirecting);
			if (sPageRedirecting != "") {
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sPageRedirecting);
			}
		}

		// Page main processing
		public void Page_Main() {
			bool blogin;
			string password2 = "";
			bool bValidUser = false;

			string sLastUrl = this.Security.LastUrl; // Get last URL
			if (ew_Empty(sLastUrl))
				sLastUrl = "default.aspx";
			if (this.Security.IsLoggingIn()) { // First time login from Login page
				this.sUsername = Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"]);
				password2 = Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile_Password"]);			
				this.sLoginType = Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile_LoginType"]);
				bValidUser = this.Security.ValidateUser(this.sUsername, password2, false); // Manual login
				if (bValidUser) {
					ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"] = "";
					ew_Session["CallcentermaskeCY_Status_UserProfile_Password"] = "";
					ew_Session["CallcentermaskeCY_Status_UserProfile_LoginType"] = "";
				}
			} else { // Normal login / Submit from login page / Auto login
				if (!this.Security.IsLoggedIn())
					this.Security.AutoLogin(); // Auto login
				this.Security.LoadUserLevel(); // Load User Level

				// Check posted values
				if (HttpContext.Current.Request.RequestType == "POST") {
					this.sUsername = ew_Post("Username");
					password2 = ew_Post("Password");
					this.sLoginType = ew_Post("rememberme").ToLower();
					blogin = ValidateForm(this.sUsername, password2);
					if (!blogin) {
						this.Message = this.ParentPage.gsFormError;
					}
					ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"] = this.sUsername;
					ew_Session["CallcentermaskeCY_Status_UserProfile_LoginType"] = this.sLoginType;
				} else {
					if (this.Security.IsLoggedIn() && this.Message == "") {
						this.Page_Terminate(sLastUrl);
					}
					blogin = false;
					this.sUsername = ew_Cookie["username"]; // Cookies
					if (ew_Cookie["autologin"] == "autologin") {
						this.sLoginType = "a";
					} else if (ew_Cookie["autologin"] == "rememberusername") {
						this.sLoginType = "u";
					} else {
						this.sLoginType = "";
					}
				}

				// Initialize variables
				bValidUser = false;
				if (blogin) {
					bValidUser = false;

					// Call User Logining event
					blogin = this.User_LoggingIn(this.sUsername, password2);
					if (!blogin) { // User name / Password invalid
						if (this.Message == "")
							this.Message = this.Language.Phrase("LoginCancelled");
					} else { // User name / Password valid
						bValidUser = this.Security.ValidateUser(this.sUsername, password2, false);
						if (!bValidUser) {
							if (this.Security.IsPasswordExpired()) {
								this.Message = this.Language.Phrase("PasswordExpired");
								this.Page_Terminate("changepwd.aspx");
							}
							if (this.Message == "")
								this.Message = this.Language.Phrase("InvalidUidPwd");
						} else if (this.UserProfile.EmptyPasswordChangedDate()) {
							 // Set LastPasswordChangedDate value if not yet done
							if (this.UserProfile.LoadProfileFromDatabase(this.sUsername)) {
								this.UserProfile.SetValue("LastPasswordChangedDate", DateTime.Today.ToString("yyyy/MM/dd"));
								this.UserProfile.SaveProfileToDatabase(this.sUsername);
								ew_Session["CallcentermaskeCY_Status_UserProfile"] = this.UserProfile.ProfileToString();
							}
						}
					}
				}
			}

			// After login, update the cookie
			if (bValidUser) {
				if (this.sLoginType == "a") { // Always auto login
					ew_Cookie["autologin"] = "autologin";
					ew_Cookie["username"] = this.sUsername;
					ew_Cookie["password"] = cTEA.Encrypt(password2, "RANDOM_KEY_PLACEHOLDER"); // get user password and encrypt
					HttpContext.Current.Response.Cookies["CallcentermaskeCY"].Expires = DateAndTime.DateAdd("d", 365, DateTime.Today);
				} else if (this.sLoginType == "u") { // Remember user name only
					ew_Cookie["autologin"] = "rememberusername";
					ew_Cookie["username"] = this.sUsername;
					HttpContext.Current.Response.Cookies["CallcentermaskeCY"].Expires = DateAndTime.DateAdd("d", 365, DateTime.Today);
				} else {
					ew_Cookie["autologin"] = "";
				}

				// Log in
				ew_Cookie["SessionID"] = HttpContext.Current.Session.SessionID; // Save SessionID
				this.User_LoggedIn(this.sUsername);
				ew_WriteAuditTrailOnLogInOut("loginblank", this.sUsername);
				this.Page_Terminate(sLastUrl); // Return to last accessed URL
			} else { // Show failed message
				if (this.sUsername != "" && password2 != "") this.User_LoginError(this.sUsername, password2);
			}
		}

		// Validate form
		public bool ValidateForm(string usr, string pwd) {

			// Return validate result
			bool ValidateForm = true;
			this.ParentPage.gsFormError = "";
			return ValidateForm;
		}
		//
		// Page class event functions
		//

		// Page Load event
		public void Page_Load() {
		}

		// Page Unload event
		public void Page_Unload() {
		}

		// Page_Redirecting event
		public void Page_Redirecting(ref string url) {
		}

		// Message Showing event
		public void Message_Showing(ref string msg) {
		}
		//
		//  Page Event Functions
		//

		// User Logging in event
		public bool User_LoggingIn(string usr, string pwd) {

			// Return value
			bool User_LoggingIn = true;
			return User_LoggingIn;
		}

		// User Logged In event
		public void User_LoggedIn(string usr) {
		}

		// User Login Error event
		public void User_LoginError(string usr, string pwd) {
		}
		// Form Custom Validate event
		public bool Form_CustomValidate(ref string CustomError) {

			// Return error message in CustomError
			return true;
		}
	}
}
