/*
 * Streams the stored binary content of one ExcelFiles record, chosen by the ExcelFilesID query
 * value, back to the browser. Page_Load builds the inner page object, whose constructor creates
 * the language, table and connection objects. Page_Init then runs the password-expiry, login and
 * list-permission checks, any of which can end the request. Page_Main reads the record and writes
 * its bytes, shrunk to a thumbnail on request. Page_Unload calls Dispose, which runs
 * Page_Terminate with no redirect to close the connection and release the table objects.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Odbc;
using System.Collections;
using System.Collections.Specialized;
using System.Web;

// ExcelFiles_ExcelFilesContent_blobview
public partial class ExcelFiles_ExcelFilesContent_bv : XTR7_CallcentermaskeCY
{
	// Page object
	public cExcelFiles_ExcelFilesContent_blobview ExcelFiles_ExcelFilesContent_blobview;

	// Page Load
	protected void Page_Load(object sender, System.EventArgs e) {

		// Page init
		ExcelFiles_ExcelFilesContent_blobview = new cExcelFiles_ExcelFilesContent_blobview(this);
		// Page_Init runs before buffering and caching are set, and it can already end the request
		// by redirecting to changepwd.aspx or login.aspx.
		ExcelFiles_ExcelFilesContent_blobview.Page_Init();
		Response.Buffer = true;
		// With no caching, each fetch of the content returns to the server and passes the security
		// checks in Page_Init again.
		Response.Cache.SetCacheability(HttpCacheability.NoCache);

		// Page main processing
		ExcelFiles_ExcelFilesContent_blobview.Page_Main();
	}

	// Page Unload
	protected void Page_Unload(object sender, System.EventArgs e) {
		// Dispose closes the connection and table objects through Page_Terminate and redirects
		// nowhere.
		if (ExcelFiles_ExcelFilesContent_blobview != null)
			ExcelFiles_ExcelFilesContent_blobview.Dispose();
	}

	// Page class
	public class cExcelFiles_ExcelFilesContent_blobview : XTR7Page, IDisposable
	{
		// Work variables
		private ArrayList RsWrk;
		private DbDataReader drWrk;
		private string sSqlWrk;
		private string sWhereWrk;
		private string sFilterWrk;
		private string[] arwrk;
		private ArrayList alwrk;
		private OrderedDictionary odwrk;
		private string[] armultiwrk;

		// Message
		public string DebugMsg {
			get {
				// Markup is added only around a non-empty message, so an empty one reads back as
				// "" with no empty paragraph.
				return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
			}
			set {
				// Setting appends instead of replacing: setting "a" and then "b" stores "a<br
				// />b", which reads back as "<p>a<br />b</p>".
				if (m_DebugMsg != "")
					m_DebugMsg = m_DebugMsg + "<br />" + value;
				else
					m_DebugMsg = value;
			}
		}

		// Message
		public string Message {
			get {
				// The message is kept in session, so it outlives the request that set it; a
				// missing key reads back as an empty string.
				return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			set {
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) { // Append
					// A new value is dropped only when it equals the whole stored text: with "A"
					// stored, setting "A" changes nothing and setting "B" gives "A<br>B".
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
						ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show message
		public void ShowMessage() {
			string sMessage = Message;
			// The Message_Showing hook may rewrite the text before output; here it is empty.
			Message_Showing(ref sMessage);
			if (sMessage != "")
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			// The session copy is cleared even when nothing was written, so each message is shown
			// at most once.
			ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
		}

		// Page Url
		public string PageUrl {
			get {
				// The trailing "?" lets callers append query parameters straight onto the current
				// page name.
				string sUrl = ew_CurrentPage() + "?";
				return sUrl;
			}
		}

		// Validate page request
		public bool IsPageRequest() {
			return true;
		}

		// ASP.NET page object
		public ExcelFiles_ExcelFilesContent_bv AspNetPage {
			// m_ParentPage is set to the hosting page in the constructor, so this cast matches the
			// page that created the object.
			get { return (ExcelFiles_ExcelFilesContent_bv)m_ParentPage; }
		}

		// Table objects
		public XTR7_CallcentermaskeCY.cExcelFiles ExcelFiles {
			// Table objects are read and stored on the parent page, so the page and this object
			// share the same instances.
			get { return ParentPage.ExcelFiles; }
			set { ParentPage.ExcelFiles = value; }
		}

		public XTR7_CallcentermaskeCY.cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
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

		/// <summary>
		/// Starting empty lets the first DebugMsg assignment store its value with no leading
		/// separator.
		/// </summary>
		protected string m_DebugMsg = "";

		// Constructor
		public cExcelFiles_ExcelFilesContent_blobview(XTR7_CallcentermaskeCY APage) {
			m_ParentPage = APage;
			m_Page = this;
			// These identity fields are set before the language and table objects are built, which
			// receive this object.
			m_PageID = "blobview";
			m_PageObjName = "ExcelFiles_ExcelFilesContent_blobview";
			m_PageObjTypeName = "cExcelFiles_ExcelFilesContent_blobview";

			// Initialize language object
			Language = new XTR7_CallcentermaskeCY.cLanguage(this);

			// Initialize table objects
			ExcelFiles = new XTR7_CallcentermaskeCY.cExcelFiles(this);
			Admins = new XTR7_CallcentermaskeCY.cAdmins(this);

			// Open connection
			Conn = new XTR7_CallcentermaskeCY.cConnection();
		}

		// Page init
		public void Page_Init() {

			// User profile
			UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
			// The profile is restored from a string kept in session.
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// User security object
			Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
			// Password expiry is checked before login state, so an expired user goes to
			// changepwd.aspx rather than login.aspx.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// AutoLogin is tried once, and only a user who is still not logged in is sent to
			// login.aspx.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}

			// Check permission
			Security.TablePermission_Loading();
			// Permissions come from the "ExcelFiles" table, and reading content needs list
			// permission.
			Security.LoadCurrentUserLevel("ExcelFiles");
			Security.TablePermission_Loaded();
			if (!Security.CanList) {
				// Without list permission the request ends with no redirect and no output.
				Page_Terminate("");
				ew_End();
			}
			Security.UserID_Loading();
			// The user ID is loaded only for a logged-in user.
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();

			// Page Load event
			Page_Load();
		}

		public void Dispose() {
			Page_Terminate("");
		}

		// Page_Terminate
		public void Page_Terminate(string url) {

			// Page Unload event
			Page_Unload();

			// Close connection
			Conn.Dispose();
			Security = null;
			ExcelFiles.Dispose();
			Admins.Dispose();
			ObjForm = null;

			// Go to url if specified
			string sRedirectUrl = url;
			// The Page_Redirecting hook may change or clear the target, and only a non-empty
			// result is followed.
			Page_Redirecting(ref sRedirectUrl);
			if (sRedirectUrl != "") {
				// Buffered output is cleared first so that nothing written earlier goes out with
				// the redirect.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

		// Page main
		public void Page_Main() {

			// Get key
			if (ew_Get("ExcelFilesID") != "") {
				// The key comes only from the query string; without it the request ends with an
				// empty response.
				ExcelFiles.ExcelFilesID.QueryStringValue = ew_Get("ExcelFilesID");
			} else {
				Page_Terminate(""); // Exit
				ew_End();
			}
			string sFilter;
			int nWidth = 0;
			int nHeight = 0;
			int nInterpolation;
			// Only the exact value "1" asks for a thumbnail.
			bool bShowThumbnail = (ew_Get("showthumbnail") == "1");
			if (ew_Get("thumbnailwidth") == "" && ew_Get("thumbnailheight") == "") {
				nWidth = 0;
				nHeight = 0;
			} else {
				if (ew_Get("thumbnailwidth") != "") {
					// A value that will not parse or is negative becomes 0: "120" gives 120, while
					// "abc" and "-5" give 0.
					if (!int.TryParse(ew_Get("thumbnailwidth"), out nWidth) || nWidth < 0)
						nWidth = 0;
				}
				if (ew_Get("thumbnailheight") != "") {
					if (!int.TryParse(ew_Get("thumbnailheight"), out nHeight) || nHeight < 0)
						nHeight = 0;
				}
			}
			if (ew_Get("interpolation") != "") {
				// Interpolation must lie in 0 to 2, so "3" or "x" falls back to 1, as does a
				// missing value.
				if (!int.TryParse(ew_Get("interpolation"), out nInterpolation) || nInterpolation < 0 || nInterpolation > 2)
					nInterpolation = 1; // Set to default
			} else {
				nInterpolation = 1;
			}

			// Get record
			sFilter = ExcelFiles.KeyFilter;
			ExcelFiles.CurrentFilter = sFilter;
			string sSql = ExcelFiles.SQL;
			OdbcDataReader dr = Conn.GetDataReader(sSql);
			// Only the first row is used, and a missing row or a NULL content column leaves the
			// response body empty.
			if (dr.Read() && !Convert.IsDBNull(dr["ExcelFilesContent"])) {
				// Without a stored type the content is sent as "image/bmp".
				if (ew_NotEmpty(dr["ExcelFilesType"]))
					HttpContext.Current.Response.ContentType = Convert.ToString(dr["ExcelFilesType"]);
				else
					HttpContext.Current.Response.ContentType = "image/bmp";
				// The attachment header, which makes the browser offer a download, is added only
				// when a file name is stored.
				if (ew_NotEmpty(dr["ExcelFilesName"]))
					HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + Convert.ToString(dr["ExcelFilesName"]) + "\"");
				byte[] bytes = (byte[])dr["ExcelFilesContent"];
				if (bShowThumbnail)
					ew_ResizeBinary(ref bytes, ref nWidth, ref nHeight, nInterpolation);
				HttpContext.Current.Response.BinaryWrite(bytes);
			}
			// The reader is closed whether or not a row was written.
			dr.Close();
			dr.Dispose();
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
