/*
 * Sends the voice file stored for one QualityVorlagen record, chosen by the CustomersID query
 * parameter, to the browser as an attachment. Page_Load creates the nested page object, whose
 * constructor puts QualityVorlagen and Admins table objects on the parent page and opens a
 * connection. Page_Init then applies password-expiry, login and list-permission checks, and any of
 * these may redirect or end the request. Page_Main turns CustomersID into a key filter, reads that
 * row and streams the named file from the upload folder, resizing it first if a thumbnail is
 * requested.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Odbc;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Mail;
using System.Drawing.Imaging;
using System.Drawing.Text;
using Microsoft.VisualBasic;

public class QualityVorlagen_CustomersVoiceFile_bv : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState {

	public cQualityVorlagen_CustomersVoiceFile_blobview QualityVorlagen_CustomersVoiceFile_blobview;
	
	// Profile
	protected new System.Web.Profile.DefaultProfile Profile {
		get {
			return ((System.Web.Profile.DefaultProfile)this.Context.Profile);
		}
	}

	// Applaction
	protected System.Web.HttpApplication ApplicationInstance {
		get {
			return this.Context.ApplicationInstance;
		}		
	}
	
	// Page Load event
	protected void Page_Load(object sender, EventArgs e) {
		// Page_Init does its security checks and redirects through this object and its table
		// objects, so the object must be constructed first.
		QualityVorlagen_CustomersVoiceFile_blobview = new cQualityVorlagen_CustomersVoiceFile_blobview(this); // Initialize page object first
		QualityVorlagen_CustomersVoiceFile_blobview.Page_Init();
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		QualityVorlagen_CustomersVoiceFile_blobview.Page_Main();
	}

	// Page Unload event
	protected void Page_Unload(object sender, EventArgs e) {
		if (QualityVorlagen_CustomersVoiceFile_blobview != null) {
			QualityVorlagen_CustomersVoiceFile_blobview.Dispose();
		}
	}

	//=========================================================================
	// Page class
	//
	public class cQualityVorlagen_CustomersVoiceFile_blobview : XTR7Page, IDisposable {
	
		// Debug message
		public string DebugMsg {
			get {
				return (m_DebugMsg != "")
					? "<p>" + m_DebugMsg + "</p>"
					: m_DebugMsg;
			}
			// A new value is added after a "<br />" break instead of replacing the old one. For
			// example, "x" followed by "y" stores "x<br />y", and the getter returns "<p>x<br
			// />y</p>".
			set {
				if (m_DebugMsg != "")
					m_DebugMsg = m_DebugMsg + "<br />" + value;
				else
					m_DebugMsg = value;
			}
		}

		// Message
		public string Message {
			get {
				return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			// The message is held in session so it survives a redirect. A value is appended after
			// "<br>" unless ew_SameStr matches it to the stored text. For example, "Saved" then
			// "Failed" yields "Saved<br>Failed", while "Saved" twice keeps a single copy.
			set {
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
						ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}
	
		// Show message
		public void ShowMessage() {	
			// Message_Showing may rewrite the text. A non-empty result is written in an ewMessage
			// span, and the session entry is then emptied so it shows only once.
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "")
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session	
		}		

		private System.Collections.ArrayList RsWrk;
		private System.Data.Common.DbDataReader drWrk;
		private new string sSqlWrk;
		private new string sWhereWrk;
		private string sFilterWrk;
		private string[] arwrk;
		private System.Collections.ArrayList alwrk;
		private new System.Collections.Specialized.OrderedDictionary odwrk;
		private string[] armultiwrk;

		// Page URL
		public string PageUrl {
			get {
				string PageUrl = ew_CurrentPage() + "?";
				return PageUrl;
			}
		}

		public new bool IsPageRequest() {
			return true;
		}
		
		// AspNetPage object
		public new QualityVorlagen_CustomersVoiceFile_bv AspNetPage {
			get {
				// Casts the stored parent to this page's concrete type, so it throws
				// InvalidCastException if the page object was made for another page class.
				return (QualityVorlagen_CustomersVoiceFile_bv)m_ParentPage;
			}
		}

		// Table object (QualityVorlagen)
		public new cQualityVorlagen QualityVorlagen {
			// These properties read and write the parent page's fields, so the ASP.NET page and
			// this object share the table objects made in the constructor.
			get { return ParentPage.QualityVorlagen; }
			set { ParentPage.QualityVorlagen = value; }
		}

		// Table object (Admins)
		public new cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}

		// Debug message
		protected string m_DebugMsg = "";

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
		public cQualityVorlagen_CustomersVoiceFile_blobview(XTR7_CallcentermaskeCY APage) {
			m_ParentPage = APage;
			m_Page = this;

			// Initialize
			m_PageID = "blobview";
			m_PageObjName = "QualityVorlagen_CustomersVoiceFile_blobview";
			m_PageObjTypeName = "cQualityVorlagen_CustomersVoiceFile_blobview";

			// Initialize language object
			Language = new cLanguage(this);

			// Initialize table object
			QualityVorlagen = new cQualityVorlagen(this);
			Admins = new cAdmins(this);
			Conn = new cConnection();
		}
		
		// Page_Init
		public void Page_Init() {

			// Create user profile
			UserProfile = new cUserProfile(this);
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			// An expired password leads to changepwd.aspx by way of Page_Terminate, which frees
			// the connection and tables before redirecting.
			if (Security.IsPasswordExpired()) {
				Page_Terminate("changepwd.aspx");
			}
			if (!Security.IsLoggedIn())
				Security.AutoLogin();
			// This check is reached when AutoLogin did not log anyone in. The current URL is saved
			// before the redirect to login.aspx.
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel("QualityVorlagen");
			Security.TablePermission_Loaded();
			// Without list permission on QualityVorlagen, the request ends with no redirect,
			// because Page_Terminate receives an empty URL.
			if (!Security.CanList) { // List permission
				Page_Terminate(""); // Exit
				ew_End();
			}
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) // Load user ID
				Security.LoadUserID();
			Security.UserID_Loaded();
			Page_Load();
		}

		// Page Dispose
		public void Dispose() {
			Page_Terminate("");
		}

		// Page Terminate
		public void Page_Terminate(string url) {
			// Cleanup runs before any redirect, because Response.Redirect ends the request by
			// default and code after it would not run.
			Page_Unload();
			Conn.Dispose();
			Security = null;
			QualityVorlagen.Dispose();
			Admins.Dispose();
			ObjForm = null;

			// Go to URL if specified
			string sRedirectURL = url;
			// Page_Redirecting can change or clear the target URL. Only a non-empty result clears
			// the buffered output and redirects.
			Page_Redirecting(ref sRedirectURL);
			if (sRedirectURL != "") {
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectURL);
			}
		}

		//
		// Page Main
		//
		public void Page_Main() {

			// Process key
			if (ew_Get("CustomersID") != "") {
				// The query value becomes the record key. If it is missing, the request ends,
				// because no record can be selected.
				QualityVorlagen.CustomersID.QueryStringValue = ew_Get("CustomersID");
			} else {
				Page_Terminate(""); // Exit
				ew_End();
			}

			// Process "blobview" request
			string ax;
			int iWidth = 0;
			int iHeight = 0;
			int iInterpolation;
			// Only the exact value "1" asks for a resized image. Any other value sends the file
			// bytes unchanged.
			bool bShowThumbnail = ew_Get("showthumbnail") == "1";
			// A size that is not given stays 0. For example, thumbnailheight=80 alone gives width
			// 0 and height 80.
			if (ew_Get("thumbnailwidth") == "" && ew_Get("thumbnailheight") == "") {
				iWidth = 0;
				iHeight = 0;
			} else {
				if (ew_Get("thumbnailwidth") != "") {
					iWidth = Convert.ToInt32(ew_Get("thumbnailwidth"));
					if (!Information.IsNumeric(iWidth) || ew_ConvertToInt(iWidth) < 0)
						iWidth = 0; // Auto calculate to keep aspect ratio
				}
				if (ew_Get("thumbnailheight") != "") {
					iHeight = Convert.ToInt32(ew_Get("thumbnailheight"));
					if (!Information.IsNumeric(iHeight) || ew_ConvertToInt(iHeight) < 0)
						iHeight = 0; // Auto calculate to keep aspect ratio
				}
			}
			// A missing interpolation value becomes 1, and any value outside 0 to 2 is reset to 1,
			// so both 3 and -2 give 1.
			if (ew_Get("interpolation") != "") {
				iInterpolation = Convert.ToInt32(ew_Get("interpolation"));
				if (!Information.IsNumeric(iInterpolation) || ew_ConvertToInt(iInterpolation) < 0 || ew_ConvertToInt(iInterpolation) > 2)
					iInterpolation = 1;
			} else {
				iInterpolation = 1;
			}

			// Set up filter (SQL WHERE clause) and get return SQL
			ax = QualityVorlagen.KeyFilter;
			// KeyFilter is built from the CustomersID set above. Storing it in CurrentFilter
			// limits SQL to that one record.
			QualityVorlagen.CurrentFilter = ax;
			string sSql = QualityVorlagen.SQL;
			OdbcDataReader rsax = Conn.GetDataReader(sSql);
			if (rsax.Read() && !Convert.IsDBNull(rsax["CustomersVoiceFile"])) {
				// The column holds a file name, not file data. Its extension sets the content
				// type, it names the download, and it is appended to the upload path to find the
				// file on disk. When no row matches or the column is null, no file is written.
				HttpContext.Current.Response.ContentType = System.Web.MimeMapping.GetMimeMapping(Convert.ToString(rsax["CustomersVoiceFile"]));
				if (ew_NotEmpty(rsax["CustomersVoiceFile"]))
					HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + Convert.ToString(rsax["CustomersVoiceFile"]) + "\"" );
				// For a thumbnail, the bytes, width and height are passed by reference to
				// ew_ResizeBinary with the interpolation mode, and the resized bytes are written
				// instead of the original.
				if (bShowThumbnail) {
					byte[] imagedata = System.IO.File.ReadAllBytes(ew_UploadPathEx(true, QualityVorlagen.CustomersVoiceFile.UploadPath) + Convert.ToString(rsax["CustomersVoiceFile"]));
					ew_ResizeBinary(ref imagedata, ref iWidth, ref iHeight, iInterpolation);
					HttpContext.Current.Response.BinaryWrite((Byte[])imagedata);
				}
				else
					HttpContext.Current.Response.BinaryWrite(System.IO.File.ReadAllBytes(ew_UploadPathEx(true, QualityVorlagen.CustomersVoiceFile.UploadPath) + Convert.ToString(rsax["CustomersVoiceFile"])));
			}
			rsax.Close();
			rsax.Dispose();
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
}
