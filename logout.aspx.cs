/*
 * Logs the current user out. The page creates a clogout helper, whose Page_Init loads the user
 * profile and security object without any login check. Page_Main asks User_LoggingOut whether to
 * proceed; if it refuses, the user goes back to the last URL or default.aspx. Otherwise Page_Main
 * clears the stored credentials and session ID, saves the profile, abandons the session, runs
 * User_LoggedOut and the audit trail, and redirects to login.aspx.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Odbc;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class _logout : XTR7_CallcentermaskeCY {
	public clogout logout;
	/// <summary>
	/// A redirect from Page_Main ends the response through Response.Redirect, and Page_Unload still
	/// disposes the helper.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e) {
		logout = new clogout(this);
		logout.Page_Init();
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		logout.Page_Main();
	}
	protected void Page_Unload(object sender, EventArgs e) {
		if (logout != null) logout.Dispose();
	}

	public class clogout : XTR7Page, IDisposable {
		private ArrayList RsWrk;
		private DbDataReader drWrk;
		private string sSqlWrk;
		private string sWhereWrk;
		private string sFilterWrk;
		private string[] arwrk;
		private ArrayList alwrk;
		private OrderedDictionary odwrk;
		private string[] armultiwrk;

		public string DebugMsg {
			get {
				if (m_DebugMsg != "")
					return "<p>" + m_DebugMsg + "</p>";
				return m_DebugMsg;
			}
			set {
				if (m_DebugMsg != "") {
					m_DebugMsg = m_DebugMsg + "<br />" + value;
				} else {
					m_DebugMsg = value;
				}
			}
		}

		public string Message {
			get {
				return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			set {
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
						ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		public void ShowMessage() {
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "")
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			ew_Session["CallcentermaskeCY_Message"] = "";
		}

		public string PageUrl {
			get {
				string sUrl = ew_CurrentPage() + "?";
				return sUrl;
			}
		}

		/// <summary>
		/// No URL token is used here, so every request counts as this page's.
		/// </summary>
		public bool IsPageRequest() {
			return true;
		}

		public _logout AspNetPage {
			get { return (_logout)m_ParentPage; }
		}

		public cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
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

		public clogout(XTR7_CallcentermaskeCY APage) {
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "logout";
			m_PageObjName = "logout";
			m_PageObjTypeName = "clogout";
			Language = new cLanguage(this);
			Admins = new cAdmins(this);
			Conn = new cConnection();
		}

		/// <summary>
		/// No login or permission check is made, so the page runs for anonymous requests as well.
		/// </summary>
		public void Page_Init() {
			UserProfile = new cUserProfile(this);
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));
			Security = new cAdvancedSecurity(this);
			ParentPage.Page_Loading();
			Page_Load();
		}

		public void Dispose() {
			Page_Terminate("");
		}

		public void Page_Terminate(string url) {
			Page_Unload();
			ParentPage.Page_Unloaded();
			Conn.Dispose();
			Security = null;
			Admins.Dispose();
			ObjForm = null;
			string sRedirectUrl = url;
			Page_Redirecting(ref sRedirectUrl);
			if (sRedirectUrl != "") {
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

		public void Page_Main() {
			bool bValidate = true;
			string sLastUrl;
			// The user name is captured before anything is cleared, and is reused for the profile
			// save, both hooks and the audit entry.
			string sUsername = Security.CurrentUserName;
			bValidate = User_LoggingOut(sUsername);
			// A false result from User_LoggingOut cancels the logout and returns to the last URL,
			// or to default.aspx when none is stored.
			if (!bValidate) {
				sLastUrl = Security.LastUrl;
				if (sLastUrl == "")
					sLastUrl = "default.aspx";
				Page_Terminate(sLastUrl);
				return;
			}
			// The cookie entries are cleared only if the cookie came with the request. The
			// username is kept when the autologin entry is non-empty.
			if (HttpContext.Current.Request.Cookies["CallcentermaskeCY"] != null) {
				ew_Cookie["password"] = "";
				ew_Cookie["lasturl"] = "";
				if (ew_Cookie["autologin"] == "")
					ew_Cookie["username"] = "";
			}
			// The session ID is emptied in both the cookie and the profile before the profile is
			// saved, so the saved profile carries the empty value.
			ew_Cookie["SessionID"] = "";
			UserProfile.SetValue("SessionID", "");
			if (!Security.IsSysAdmin())
				UserProfile.SaveProfileToDatabase(sUsername);
			HttpContext.Current.Session.Abandon();
			User_LoggedOut(sUsername);
			ew_WriteAuditTrailOnLogInOut(Language.Phrase("AuditTrailLogout"), sUsername);
			Page_Terminate("login.aspx");
		}

		public void Page_Load() {
		}

		public void Page_Unload() {
		}

		public void Page_Redirecting(ref string url) {
		}

		public void Message_Showing(ref string msg) {
		}

		/// <summary>
		/// Returning false vetoes the logout.
		/// </summary>
		public bool User_LoggingOut(string usr) {
			return true;
		}

		public void User_LoggedOut(string usr) {
		}
	}
}
