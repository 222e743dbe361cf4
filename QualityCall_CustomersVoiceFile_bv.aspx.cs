/*
 * Serves the voice file referenced by a QualityCall record as a download. The page creates a
 * cQualityCall_CustomersVoiceFile_blobview helper and runs Page_Init, which handles password
 * expiry, login and QualityCall list permission. It then enables buffering and no-cache before
 * Page_Main selects the record by the CustomersID query value and streams the file from disk. The
 * QualityCall and Admins table objects and the connection are created in the constructor and
 * released in Page_Terminate. Dispose at page unload runs Page_Terminate again.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.Odbc;
using System.Collections.Specialized;

public partial class QualityCall_CustomersVoiceFile_bv : XTR7_CallcentermaskeCY {
  public cQualityCall_CustomersVoiceFile_blobview QualityCall_CustomersVoiceFile_blobview;

	// To access HTTP Profile properties
	protected System.Web.Profile.DefaultProfile Profile {
		get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
	}

	// To access HTTP ApplicationInstance properties
	protected System.Web.HttpApplication ApplicationInstance {
		get { return this.Context.ApplicationInstance; }
	}

	// Page lead
	protected void Page_Load(object sender, EventArgs e) {
// Page_Init must come first: it sets up Security, and its redirects end the response before
// Page_Main can write anything.
QualityCall_CustomersVoiceFile_blobview = new cQualityCall_CustomersVoiceFile_blobview(this);
QualityCall_CustomersVoiceFile_blobview.Page_Init();
		// With buffering on, a later Response.Clear can still discard output before a redirect.
		// NoCache keeps the downloaded file out of caches.
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
QualityCall_CustomersVoiceFile_blobview.Page_Main();
	}

	// Page unload event
	protected void Page_Unload(object sender, EventArgs e) {
// The null check guards against unload after the constructor failed and the field stayed null.
if (QualityCall_CustomersVoiceFile_blobview != null) QualityCall_CustomersVoiceFile_blobview.Dispose();
	}

	public class cQualityCall_CustomersVoiceFile_blobview : XTR7Page, IDisposable {
		private ArrayList RsWrk;
		private DbDataReader drWrk;
		private string sSqlWrk;
		private string sWhereWrk;
		private string sFilterWrk;
		private string[] arwrk;
		private ArrayList alwrk;
		private OrderedDictionary odwrk;
		private string[] armultiwrk;

		// Page Inline Debug Message
		protected string m_DebugMsg = "";
		/// <summary>
		/// Values accumulate with "&lt;br /&gt;" between them, and get wraps them in a paragraph.
		/// Example: setting "x" then "y" reads back as "&lt;p&gt;x&lt;br /&gt;y&lt;/p&gt;".
		/// </summary>
		public string DebugMsg {
			get {
				if (m_DebugMsg != "") {
					return "<p>" + m_DebugMsg + "</p>";
				} else {
					return m_DebugMsg;
				}
			}
			set {
				if (m_DebugMsg != "") {
					m_DebugMsg = m_DebugMsg + "<br />" + value;
				} else {
					m_DebugMsg = value;
				}
			}
		}

		// Message Property
		public string Message {
			get {
				return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			// The session key is the same one used by the Customers helper's Message. A repeated
			// identical value is not appended again, and a different one follows "<br>".
			set {
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) { // Append
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) {
						ew_Session["CallcentermaskeCY_Message"] = string.Concat(ew_Session["CallcentermaskeCY_Message"], "<br>", value);
					}
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show Message
		public void ShowMessage() {
			// Session is emptied after display, even when Message_Showing blanked the text.
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "") { // Message in Session, display
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			}
			ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
		}

		// Page URL
		public string PageUrl {
			get {
				string sUrl = ew_CurrentPage() + "?";
				return sUrl;
			}
		}

		// Validate page request
		public bool IsPageRequest() {
			return true;
		}

		public QualityCall_CustomersVoiceFile_bv AspNetPage {
			get { return (QualityCall_CustomersVoiceFile_bv)m_ParentPage; }
		}

		// Table object (QualityCall)
		public cQualityCall QualityCall {
			get { return ParentPage.QualityCall; }
			set { ParentPage.QualityCall = value; }
		}

		// Table object (Admins)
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

		/// <summary>
		/// Each object created here, the two table objects and the connection, has a matching
		/// Dispose in Page_Terminate.
		/// </summary>
		public cQualityCall_CustomersVoiceFile_blobview(XTR7_CallcentermaskeCY APage) {
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "blobview";
			m_PageObjName = "QualityCall_CustomersVoiceFile_blobview";
			m_PageObjTypeName = "cQualityCall_CustomersVoiceFile_blobview";

			// Language object
			Language = new cLanguage(this);

			// Table objects
			QualityCall = new cQualityCall(this);
			Admins = new cAdmins(this);

			// Open connection
			Conn = new cConnection();
		}

		//
		//  Page class trigger event
		//

		// Page Init
		public void Page_Init() {

			// User profile
			UserProfile = new cUserProfile(this);
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			// Each check in turn may redirect: expired password goes to changepwd.aspx, and a
			// failed auto-login saves the URL and goes to login.aspx.
			if (Security.IsPasswordExpired()) {
				Page_Terminate("changepwd.aspx");
			}
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel("QualityCall");
			Security.TablePermission_Loaded();

			// Table level security
			if (!Security.CanList) {
				Page_Terminate("");
				ew_End();
			}
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();

			// Call Page Load
			Page_Load();
		}

		public void Dispose() {
			Page_Terminate("");
		}

		// Page terminate
		public void Page_Terminate(string url) {

			// Page Unload event
			Page_Unload();

			// Close Connection
			Conn.Dispose();

			// Clean up security object
			Security = null;

			// Clean up table object (QualityCall)
			QualityCall.Dispose();
			Admins.Dispose();

			// Close form
			ObjForm = null;

			// Page Redirecting event
			string sRedirectUrl = url;
			Page_Redirecting(ref sRedirectUrl);

			// Go to URL if specified
			if (sRedirectUrl != "") {

				// Clean up and go
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

		// Page Main
		public void Page_Main() {
			// The CustomersID query value is set as the key on QualityCall's own CustomersID
			// field. Without it, the response ends empty.
			if (ew_Get("CustomersID") != "") {
				QualityCall.CustomersID.QueryStringValue = ew_Get("CustomersID");
			} else {
				Page_Terminate("");
				ew_End();
			}
			string sFilter;
			int iThumbnailWidth = 0;
			int iThumbnailHeight = 0;
			int iInterpolation;
			bool bResize = (ew_Get("showthumbnail") == "1");
			// Width and height stay 0 unless given, and negative values are reset to 0. Example:
			// thumbnailheight=-10 gives height 0.
			if (ew_Get("thumbnailwidth") == "" && ew_Get("thumbnailheight") == "") {
				iThumbnailWidth = 0;
				iThumbnailHeight = 0;
			} else {
				if (ew_Get("thumbnailwidth") != "") {
					iThumbnailWidth = Convert.ToInt32(ew_Get("thumbnailwidth"));
					if (!Microsoft.VisualBasic.Information.IsNumeric(iThumbnailWidth) || ew_ConvertToInt(iThumbnailWidth) < 0) iThumbnailWidth = 0;
				}
				if (ew_Get("thumbnailheight") != "") {
					iThumbnailHeight = Convert.ToInt32(ew_Get("thumbnailheight"));
					if (!Microsoft.VisualBasic.Information.IsNumeric(iThumbnailHeight) || ew_ConvertToInt(iThumbnailHeight) < 0) iThumbnailHeight = 0;
				}
			}
			// Interpolation must be between 0 and 2. Missing or out-of-range values default to 1,
			// so 3 becomes 1.
			if (ew_Get("interpolation") != "") {
				iInterpolation = Convert.ToInt32(ew_Get("interpolation"));
				if (!Microsoft.VisualBasic.Information.IsNumeric(iInterpolation) || ew_ConvertToInt(iInterpolation) < 0 || ew_ConvertToInt(iInterpolation) > 2) iInterpolation = 1;
			} else {
				iInterpolation = 1;
			}
			// CurrentFilter is assigned before SQL is read, and only the first row the reader
			// returns is used.
			sFilter = QualityCall.KeyFilter;
			QualityCall.CurrentFilter = sFilter;

			// Set up filter (SQL WHere Clause) and get return SQL
			string sBlobSql = QualityCall.SQL;
			OdbcDataReader rsblob = Conn.GetDataReader(sBlobSql);
			if (rsblob.Read() && !Convert.IsDBNull(rsblob["CustomersVoiceFile"])) {
				// The column stores a file name. Its extension decides the content type and it is
				// sent as the attachment name, while the file itself is loaded from the upload
				// path plus that name. An empty or null value leaves the body empty.
				HttpContext.Current.Response.ContentType = System.Web.MimeMapping.GetMimeMapping(Convert.ToString(rsblob["CustomersVoiceFile"]));
				if (ew_NotEmpty(rsblob["CustomersVoiceFile"])) {
					HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + Convert.ToString(rsblob["CustomersVoiceFile"]) + "\"");
				}
				byte[] data = System.IO.File.ReadAllBytes(ew_UploadPathEx(true, QualityCall.CustomersVoiceFile.UploadPath) + Convert.ToString(rsblob["CustomersVoiceFile"]));

				// Resize image
				if (bResize) {
					// The bytes are resized only when showthumbnail equals "1", using the sizes
					// and interpolation worked out above.
					ew_ResizeBinary(ref data, ref iThumbnailWidth, ref iThumbnailHeight, iInterpolation);
				}
				HttpContext.Current.Response.BinaryWrite(data);
			}
			// The reader is released whether a row was found or not.
			rsblob.Close();
			rsblob.Dispose();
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
