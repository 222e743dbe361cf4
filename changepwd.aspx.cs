/*
 * Lets a logged-in user, or one whose password has expired, change their password through a form
 * posting the old, new and confirm fields. The outer page builds a cchangepwd object, runs
 * Page_Init for the profile and login checks, turns off response caching, then runs Page_Main. On
 * unload it disposes the object, which tears down through Page_Terminate. Page_Main reads the
 * stored password for the user name from the Admins table, compares it with the old password,
 * writes the new one back, records the change date in the profile and session, and redirects.
 * Messages carry over to the next page through a shared session key.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Odbc;
using System.Web;

public partial class _changepwd : XTR7_CallcentermaskeCY
{
	public cchangepwd changepwd;

	protected void Page_Load(object sender, System.EventArgs e)
	{
		changepwd = new cchangepwd(this);
		changepwd.Page_Init();
		// Buffering is switched on before Page_Main so that Page_Terminate can clear any output
		// already written there before it redirects.
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		changepwd.Page_Main();
	}

	protected void Page_Unload(object sender, System.EventArgs e)
	{
		// Page Unload event
		if (changepwd != null) {
			// Dispose calls Page_Terminate with an empty url, so unloading releases the connection
			// and table objects without redirecting.
			changepwd.Dispose();
		}

	}
	public class cchangepwd : XTR7Page, IDisposable {
		private OrderedDictionary odwrk;

		// To view the message
		public string DebugMsg {
			get { return m_DebugMsg != "" ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg; }
			// Each set appends to the text already held; for example, setting "a" and then "b"
			// gives "a<br />b".
			set { if (m_DebugMsg != "") { m_DebugMsg = m_DebugMsg + "<br />" + value; } else { m_DebugMsg = value; } }
		}

		public string Message {
			get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
			// A new value is appended after a <br> unless it equals the whole stored text. With
			// "X" stored, setting "X" keeps "X", while setting "Y" gives "X<br>Y".
			set { if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
				if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) {
						ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value; 
					} 
				} else { 
					ew_Session["CallcentermaskeCY_Message"] = value; 
				} 
	
			}
		}
		// Show message
		public void ShowMessage() {
			string sMessage = Message;
			Message_Showing(ref sMessage);  // Message Showing event, can modify the message.
			if (sMessage != "") {
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			}
			// The session key is cleared after writing, so a message is shown once.
			ew_Session["CallcentermaskeCY_Message"] = "";
		}

		// -------------------------------------------------------------------------------
		// Functions

		/// Get url of current page
		public string PageUrl {
			get {
				var PageUrl = ew_CurrentPage() + "?";
				return PageUrl;
			}
		}

		public bool IsPageRequest() {
				// No table token is checked, so every request counts as a request for this page.
				return true;
		}

		public _changepwd AspNetPage { 
			get { return (_changepwd)m_ParentPage;}
		}
		//Properties

		public cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}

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

		// Message Showing event
        public void Message_Showing (ref string msg)
        {
        } 

		/// <summary>
		/// The language object, the Admins and Callcenters table objects and the connection created
		/// here are all disposed again in Page_Terminate.
		/// </summary>
		public cchangepwd(XTR7_CallcentermaskeCY APage) {
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "changepwd";
			m_PageObjName = "changepwd";
			m_PageObjTypeName = "cchangepwd";

			// Language object
			Language = new cLanguage(this);

			// Table object (Admins)
			Admins = new cAdmins(this);

			// Table object (Callcenters)
			Callcenters = new cCallcenters(this);
			// Connect to database
			Conn = new cConnection();
		}
		// Page_Init
		public void Page_Init() {
			// User profile
			UserProfile = new cUserProfile(this);
			// Security
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));
			Security = new cAdvancedSecurity(this);
			// When IsPasswordExpired is true, the login and user-level checks are skipped.
			// Page_Main then takes the user name from the session instead of from Security.
			if (!IsPasswordExpired()) { // Password not expired
				if (Security.IsLoggedIn()) { }
				else {
					Security.AutoLogin();
				}
	
				// Both users who are still not logged in after AutoLogin and system admins are
				// redirected to login.aspx.
				if (!Security.IsLoggedIn() || Security.IsSysAdmin()) {
					Page_Terminate("login.aspx");
				}
				Security.LoadCurrentUserLevel("Admins");
			}
			if (!UserProfile.IsValidUser(HttpContext.Current.Session.SessionID))
            {
                HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
            } else {
                if (!(Security.IsSysAdmin())) {
					UserProfile.SaveProfileToDatabase(CurrentUserName());
				}
			}

			ParentPage.Page_Loading();
			Page_Load();
		}

		// Dispose objects
		public void Dispose() {
			Page_Terminate("");
		}

		// Terminate Page
		public void Page_Terminate(string url) {
			Page_Unload();
			ParentPage.Page_Unloaded();
			// Close connection to database
			Conn.Dispose();
			Security = null;
			Admins.Dispose();
			Callcenters.Dispose();
			ObjForm = null;

			// Go to URL if specified
			string sRedirectUrl = url;
			Page_Redirecting(ref sRedirectUrl);
			// Page_Redirecting may change the url. An empty result means no redirect.
			if (sRedirectUrl != "") {
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

		/// Page main
		public void Page_Main() {
			// Only a POST is processed. Any other request does nothing here.
			if (HttpContext.Current.Request.RequestType == "POST") { // Handle form submit
					bool bEdited = false;
					bool bPwdUpdated;
					string sUserName;
					if (IsPasswordExpired()) {
						sUserName = Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"]); // Get username from Session
					} else {
						sUserName = Security.CurrentUserName; 
					} 
					string opwd = ew_Post("opwd");
					string npwd = ew_Post("npwd");
					string cpwd = ew_Post("cpwd");
					if (ValidateForm(opwd, npwd, cpwd)) {
						// The %u placeholder is replaced with the adjusted user name, so a user
						// "bob" gives ([AdminsUser] = 'bob').
						string sFilter = "([AdminsUser] = '%u')".Replace("%u", ew_AdjustSql(sUserName));
						Admins.CurrentFilter = sFilter;
						string sSql = Admins.SQL;
						OdbcDataReader rs = Conn.GetTempDataReader(sSql); //this has a more limited forward only access to the results
						OrderedDictionary rsold = new OrderedDictionary();
						if (rs.Read()) {
							// The lowercased old password is compared with the stored AdminsPass.
							// Only when they match is the new password lowercased as well, so the
							// lowercased value is what gets stored.
							bPwdUpdated = ew_SameText(opwd.ToLower(), rs["AdminsPass"]);
							if (bPwdUpdated) 
								 npwd = npwd.ToLower();
						} else {
							bPwdUpdated = false;
						}
						// The temporary reader is closed before Admins.Update runs. If no row is
						// found, bPwdUpdated is false and an InvalidPassword message is set.
						Conn.CloseTempDataReader();
						if (bPwdUpdated) {
							// rsold holds only the AdminsPass column, so this is the only column
							// passed to Update.
							rsold.Add("AdminsPass", npwd);
							Admins.Update(ref rsold);
							bEdited = true;
						} else {
							Message = Language.Phrase("InvalidPassword");
						}
	
						if (bEdited) {
							Message = Language.Phrase("PasswordChanged");
							UserProfile.SetValue("LastPasswordChangedDate", DateTime.Today.ToString("yyyy/MM/dd"));
							UserProfile.SaveProfileToDatabase(sUserName);
							// The profile, which now holds the new change date, is serialized back
							// into the session. Later IsPasswordExpired checks then read the
							// updated date.
							ew_Session["CallcentermaskeCY_Status_UserProfile"] = UserProfile.ProfileToString(); // Update Password Expired
							// If the password still counts as expired, the new password and a
							// "loggingin" status go into the session and the user is sent to
							// login.aspx. Otherwise the user is sent to default.aspx.
							if (IsPasswordExpired()) {
								ew_Session["CallcentermaskeCY_Status_UserProfile_Password"] = npwd; // Save New Password
								ew_Session["CallcentermaskeCY_Status"] = "loggingin";
								Page_Terminate("login.aspx");
							}
							Page_Terminate("default.aspx"); // Return to default page
							return;
						}
					} else {
						Message = ParentPage.gsFormError;
					}
			}
		}
		// Validate form
		public bool ValidateForm( string opwd, string npwd, string cpwd) {
			// Initialize form error message
			ParentPage.gsFormError = "";

			// Only gsFormError is cleared before this returns true, so every post goes on to the
			// database check.
			return true;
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

		// Email Sending event
		public bool Email_Sending(ref cEmail Email, Hashtable Args)
        {
            // Return True if email processed, otherwise, do default email processing
            return true;
        } 

		// Form Custom Validate event
		public bool Form_CustomValidate(ref string CustomError)
        {
            // Return error message in CustomError
            return true;
        } 
	}
}
