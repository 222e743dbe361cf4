/*
 * Sends a Customers record's voice file to the browser as a download. The ASP.NET page builds a
 * cCustomers_CustomersVoiceFile_blobview helper and runs its Page_Init, which checks the password,
 * login and list permission. It then turns on buffering and no-cache and runs Page_Main, which
 * finds the row by the CustomersID query value, reads the named file from the upload folder and
 * writes its bytes. The helper's constructor creates the table objects and the connection.
 * Page_Terminate releases them, and it runs again through Dispose when the page unloads.
 */
using System;
using System.Collections;
using System.Web;
using System.Data.SqlClient;
using System.Data.Common;
using System.Data.Odbc;
using System.Collections.Specialized;

public partial class Customers_CustomersVoiceFile_bv : XTR7_CallcentermaskeCY {
	public cCustomers_CustomersVoiceFile_blobview Customers_CustomersVoiceFile_blobview;

	// To access HTTP Profile properties
	protected System.Web.Profile.DefaultProfile Profile {
		get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
	}

	// To access HTTP ApplicationInstance properties
	protected System.Web.HttpApplication ApplicationInstance {
		get { return this.Context.ApplicationInstance; }
	}

	// Page load
	protected void Page_Load(object sender, EventArgs e) {
		// Page_Init must run before Page_Main because it creates Security and may redirect to the
		// login or password page. Response.Redirect(string) ends the response, so Page_Main is
		// then never reached.
		Customers_CustomersVoiceFile_blobview = new cCustomers_CustomersVoiceFile_blobview(this);
		Customers_CustomersVoiceFile_blobview.Page_Init();
		// Buffering holds output on the server, so Page_Terminate can still Clear it and redirect.
		// NoCache stops browsers and proxies from reusing a file served earlier.
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		Customers_CustomersVoiceFile_blobview.Page_Main();
	}

	// Page unload event
	protected void Page_Unload(object sender, EventArgs e) {
		// The null check covers the case where the constructor threw before the field was
		// assigned.
		if (Customers_CustomersVoiceFile_blobview != null) Customers_CustomersVoiceFile_blobview.Dispose();
	}

	public class cCustomers_CustomersVoiceFile_blobview : XTR7Page, IDisposable {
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
		/// After the first value, each set appends with "&lt;br /&gt;", and get wraps the text in a
		/// paragraph. Example: setting "a" then "b" gives "&lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;"; if
		/// nothing was set, get returns "".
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
			// The message is kept in session so it survives a redirect. A new value is appended
			// after "<br>" unless ew_SameStr reports it equal to the stored text, so setting the
			// same text twice keeps a single copy.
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
			// Message_Showing may rewrite the text. Session is cleared whether or not anything was
			// written, so each message is shown at most once.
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

		public Customers_CustomersVoiceFile_bv AspNetPage {
			get { return (Customers_CustomersVoiceFile_bv)m_ParentPage; }
		}

		// Table object (Customers)
		public cCustomers Customers {
			get { return ParentPage.Customers; }
			set { ParentPage.Customers = value; }
		}

		// Table object (Callcenters)
		public cCallcenters Callcenters {
			get { return ParentPage.Callcenters; }
			set { ParentPage.Callcenters = value; }
		}

		// Table object (Admins)
		public cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}

		// Table object (CallTypes)
		public cCallTypes CallTypes {
			get { return ParentPage.CallTypes; }
			set { ParentPage.CallTypes = value; }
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
		/// Creates the language object, four table objects and the connection. Page_Terminate
		/// disposes the connection and every table object, so anything added here needs a matching
		/// release there.
		/// </summary>
		public cCustomers_CustomersVoiceFile_blobview(XTR7_CallcentermaskeCY APage) {
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "blobview";
			m_PageObjName = "Customers_CustomersVoiceFile_blobview";
			m_PageObjTypeName = "cCustomers_CustomersVoiceFile_blobview";

			// Language object
			Language = new cLanguage(this);

			// Table objects
			Customers = new cCustomers(this);
			Callcenters = new cCallcenters(this);
			Admins = new cAdmins(this);
			CallTypes = new cCallTypes(this);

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
			// Checks run in order: expired password, then auto-login, then a redirect to login
			// that first saves the current URL.
			if (Security.IsPasswordExpired()) {
				Page_Terminate("changepwd.aspx");
			}
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel("Customers");
			Security.TablePermission_Loaded();

			// Table level security
			if (!Security.CanList) {
				Page_Terminate("");
				ew_End();
			}
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			// A logged-in user whose loaded user ID is empty gets the NoPermission phrase queued
			// in session and is sent to Customerslist.aspx.
			if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission");
				Page_Terminate("Customerslist.aspx");
			}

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

			// Clean up table objects
			Customers.Dispose();
			Callcenters.Dispose();
			Admins.Dispose();
			CallTypes.Dispose();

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
			// A request without CustomersID ends here with an empty response.
			if (ew_Get("CustomersID") != "") {
				Customers.CustomersID.QueryStringValue = ew_Get("CustomersID");
			} else {
				Page_Terminate("");
				ew_End();
			}
			string sFilter;
			int iThumbnailWidth = 0;
			int iThumbnailHeight = 0;
			int iInterpolation;
			bool bResize = (ew_Get("showthumbnail") == "1");
			// If both sizes are absent, the result is 0 × 0, and negative values fall back to 0.
			// Example: thumbnailwidth=-40 with no height gives width 0 and height 0.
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
			// Interpolation accepts 0 to 2, and absent or out-of-range values become 1. Example:
			// interpolation=5 gives 1.
			if (ew_Get("interpolation") != "") {
				iInterpolation = Convert.ToInt32(ew_Get("interpolation"));
				if (!Microsoft.VisualBasic.Information.IsNumeric(iInterpolation) || ew_ConvertToInt(iInterpolation) < 0 || ew_ConvertToInt(iInterpolation) > 2) iInterpolation = 1;
			} else {
				iInterpolation = 1;
			}
			// CurrentFilter is assigned before SQL is read, and only the first returned row is
			// used.
			sFilter = Customers.KeyFilter;
			Customers.CurrentFilter = sFilter;

			// Set up filter (SQL WHere Clause) and get return SQL
			string sBlobSql = Customers.SQL;
			OdbcDataReader rsblob = Conn.GetDataReader(sBlobSql);
			// If no row matches, or the value is null, the response body stays empty.
			if (rsblob.Read() && !Convert.IsDBNull(rsblob["CustomersVoiceFile"])) {
				// The column holds a file name, not the bytes. Its extension picks the MIME type
				// (GetMimeMapping gives application/octet-stream for unknown extensions), and it
				// becomes the download name. The bytes are read from the upload path joined with
				// that name.
				HttpContext.Current.Response.ContentType = System.Web.MimeMapping.GetMimeMapping(Convert.ToString(rsblob["CustomersVoiceFile"]));
				if (ew_NotEmpty(rsblob["CustomersVoiceFile"])) {
					HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + Convert.ToString(rsblob["CustomersVoiceFile"]) + "\"");
				}
				byte[] data = System.IO.File.ReadAllBytes(ew_UploadPathEx(true, Customers.CustomersVoiceFile.UploadPath) + Convert.ToString(rsblob["CustomersVoiceFile"]));

				// Resize image
				if (bResize) {
					// Resizing happens only when showthumbnail is exactly "1". Width and height
					// are passed by ref, so the call may change them.
					ew_ResizeBinary(ref data, ref iThumbnailWidth, ref iThumbnailHeight, iInterpolation);
				}
				HttpContext.Current.Response.BinaryWrite(data);
			}
			// The reader is closed whether or not a row matched.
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
