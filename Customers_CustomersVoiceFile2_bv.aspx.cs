/*
 * Serves the voice file stored for one Customers record as a binary download. The outer page's
 * Page_Load builds the nested page object and runs Page_Init, which does the login and permission
 * checks, then Page_Main. Page_Main reads the CustomersID query string, loads that record, reads
 * the named file from the upload folder and writes its bytes. The nested object reaches its table
 * objects through the parent page's properties, so both work on the same instances. Every exit
 * path goes through Page_Terminate, which releases the connection and tables and redirects only
 * when it is given a URL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Xml.XPath;
using Microsoft.VisualBasic;

/// <summary>
/// The parent page holds the table objects and connection that the nested blobview object uses and
/// releases.
/// </summary>
public class Customers_CustomersVoiceFile2_bv : XTR7_CallcentermaskeCY, IRequiresSessionState {

	/// <summary>
	/// Assigned in Page_Load and disposed in Page_Unload, so it stays null if construction fails.
	/// </summary>
	public Customers_CustomersVoiceFile2_bv.cCustomers_CustomersVoiceFile2_blobview Customers_CustomersVoiceFile2_blobview;

	// page properties
	protected System.Web.Profile.DefaultProfile Profile {
		get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
	}
	protected System.Web.HttpApplication ApplicationInstance {
		get { return Context.ApplicationInstance; }
	}

	// Page Load event
	protected void Page_Load(object sender, System.EventArgs e) {
		// The constructor only creates the language, table and connection objects. Page_Init must
		// run before Page_Main because it sets up UserProfile and Security and may redirect.
		Customers_CustomersVoiceFile2_blobview = new Customers_CustomersVoiceFile2_bv.cCustomers_CustomersVoiceFile2_blobview(this);
		Customers_CustomersVoiceFile2_blobview.Page_Init();
		// Buffering keeps output unsent, so a later Response.Clear in Page_Terminate can still
		// drop headers set here.
		Response.Buffer = true;
		// The file bytes are sent with caching disabled.
		Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
		// Runs only after Page_Init has passed every check, because each failing check redirects
		// or ends the request first.
		Customers_CustomersVoiceFile2_blobview.Page_Main();
	}

	// Page UnLoad event
	protected void Page_Unload(object sender, System.EventArgs e) {

		// Page Unload event
		if (Customers_CustomersVoiceFile2_blobview != null)
			Customers_CustomersVoiceFile2_blobview.Dispose();
	}

	/// <summary>
	/// Handles one blobview request. Its lifetime runs from the constructor through Page_Init and
	/// Page_Main to Dispose.
	/// </summary>
	public class cCustomers_CustomersVoiceFile2_blobview : XTR7Page, System.IDisposable {
		public string DebugMsg { // Debug message
			get {
				// The getter wraps the text in a paragraph and the setter appends to it. For
				// example, setting "x" and then "y" makes the getter return "<p>x<br />y</p>".
				if (m_DebugMsg != "")
					return "<p>" + m_DebugMsg + "</p>";
				else
					return m_DebugMsg;
			}
			set {
				if (m_DebugMsg != "")
					m_DebugMsg = m_DebugMsg + "<br />" + value;
				else
					m_DebugMsg = value;
			}
		}
		public string Message {
			get {
				return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			set {
				// The message is kept in session so it survives a redirect. With "A" stored,
				// setting "B" gives "A<br>B".
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) { // Append
					// Setting text equal to the stored message leaves the session unchanged, so
					// repeated identical messages do not pile up.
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
			// Cleared after writing, so each message is shown once.
			ew_Session["CallcentermaskeCY_Message"] = "";
		}
		ArrayList RsWrk;
		System.Data.Common.DbDataReader drWrk;
		string sSqlWrk;
		string sWhereWrk;
		string sFilterWrk;
		string[] arwrk;
		ArrayList alwrk;
		OrderedDictionary odwrk;
		string[] armultiwrk;

		// Page URL
		public string PageUrl {
			get {
				// Returns the current page name followed by "?", so callers can append query
				// parameters.
				string sUrl = ew_CurrentPage() + "?";
				return sUrl;
			}
		}

		public bool IsPageRequest() { // Check if Page Request
			return true;
		}
		/// <summary>
		/// Casts the stored parent back to this page type, and works only when the object was built
		/// by this page.
		/// </summary>
		public Customers_CustomersVoiceFile2_bv AspNetPage { get { return (Customers_CustomersVoiceFile2_bv)m_ParentPage; } }
		public XTR7_CallcentermaskeCY.cCustomers Customers { // Single table class
			// Getter and setter forward to the parent page, so assigning here replaces the
			// parent's instance too.
			get { return ParentPage.Customers; }
			set { ParentPage.Customers = value; } 
		}
		public XTR7_CallcentermaskeCY.cCallcenters Callcenters { // Single table class
			get { return ParentPage.Callcenters; }
			set { ParentPage.Callcenters = value; } 
		}
		public XTR7_CallcentermaskeCY.cAdmins Admins { // Single table class
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; } 
		}
		public XTR7_CallcentermaskeCY.cCallTypes CallTypes { // Single table class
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

		protected string m_DebugMsg = "";
		/// <summary>
		/// Only creates objects. Security and the user profile are set up later, in Page_Init.
		/// </summary>
		public cCustomers_CustomersVoiceFile2_blobview(XTR7_CallcentermaskeCY APage) {
			m_ParentPage = APage;
			m_Page = this;

			// Page ID
			m_PageID = "blobview";

			// Page object name
			m_PageObjName = "Customers_CustomersVoiceFile2_blobview";

			// Page object type name
			m_PageObjTypeName = "cCustomers_CustomersVoiceFile2_blobview";

			// Language object
			Language = new cLanguage(this);

			// Table object (Customers)
			Customers = new XTR7_CallcentermaskeCY.cCustomers(this);

			// Table object (Callcenters)
			Callcenters = new XTR7_CallcentermaskeCY.cCallcenters(this);

			// Table object (Admins)
			Admins = new XTR7_CallcentermaskeCY.cAdmins(this);

			// Table object (CallTypes)
			CallTypes = new XTR7_CallcentermaskeCY.cCallTypes(this);
			// Connect to database

			Conn = new XTR7_CallcentermaskeCY.cConnection();
		}
		/// <summary>
		/// The order is fixed: load the profile, then build Security, then check login, table
		/// rights and user ID.
		/// </summary>
		public void Page_Init() { // Setup variables

			// Security object
			UserProfile = new cUserProfile(this);
			// obtains user profile data from Session["CallcentermaskeCY_Status_UserProfile"]
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"])); // Load user profile
			Security = new cAdvancedSecurity(this);
			// An expired password is handled before any login check.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// Auto-login is tried before the user is treated as logged out.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				// The current URL is saved before the redirect to login.aspx.
				Security.SaveLastUrl();
				Page_Terminate("login.aspx"); // Redirect to login page
			}
			Security.TablePermission_Loading();
			// Rights are loaded for the Customers table, and CanList decides whether the file may
			// be served.
			Security.LoadCurrentUserLevel("Customers");
			Security.TablePermission_Loaded();
			if (!Security.CanList) { // Not allowed
				// An empty URL only releases resources, without redirecting, and ew_End follows.
				Page_Terminate("");
				ew_End();
			}
			Security.UserID_Loading();
			// The user ID is loaded only for a logged-in user.
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			// A logged-in user with no user ID gets the NoPermission phrase stored in the session
			// message and is sent to Customerslist.aspx.
			if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission");
				Page_Terminate("Customerslist.aspx");
			}
			Page_Load();
		}
		public void Dispose() { // Clean up
			// Dispose and Page_Terminate share one cleanup path with no redirect.
			Page_Terminate("");
		}
		/// <summary>
		/// The cleanup order is unload hook, connection, Security, the four table objects, then the
		/// form. Redirecting comes last so the hook can change the URL.
		/// </summary>
		public void Page_Terminate(string url) { // Clean up and terminate page

			// Unload page
			Page_Unload();

			// Close Connection
			Conn.Dispose();

			// Clean Security object
			Security = null;

			// Clean up tables
			Customers.Dispose();
			Callcenters.Dispose();
			Admins.Dispose();
			CallTypes.Dispose();

			// Clean up current form
			ObjForm = null;

			// Go to URL if specified
			string sUrl = url;
			// The hook receives the URL by ref and may replace it. An empty result means no
			// redirect.
			Page_Redirecting(ref sUrl);
			if (sUrl != "") {
				// Clearing the buffered output drops any content type or headers already set
				// before the redirect.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sUrl);
			}
		}

		// Page main
		public void Page_Main() {
			// Without CustomersID the page is torn down and no file is sent.
			if (ew_Get("CustomersID") != "") {
				Customers.CustomersID.QueryStringValue = ew_Get("CustomersID");
			} else {
				Page_Terminate(""); // Unable to load record, exit
				ew_End();
			}

			// Handle thumbnail resize
			int newwidth = 0, newheight = 0, intInterpolationMode;
			// Resizing is applied only when showthumbnail is exactly "1".
			bool resizethumb = (ew_Get("showthumbnail") == "1");
			// A size that is not given stays 0. For example, thumbnailwidth=120 with no height
			// gives 120 and 0.
			if (ew_Get("thumbnailwidth") == "" && ew_Get("thumbnailheight") == "") { // No thumbnail resizing
				newwidth = 0;
				newheight = 0;
			} else {
				if (ew_Get("thumbnailwidth") != "") {
					newwidth = Convert.ToInt32(ew_Get("thumbnailwidth"));
					if (!(Information.IsNumeric(newwidth) && ew_ConvertToInt(newwidth) >= 0))
						newwidth = 0;
				}
				if (ew_Get("thumbnailheight") != "") {
					newheight = Convert.ToInt32(ew_Get("thumbnailheight"));
					if (!(Information.IsNumeric(newheight) && ew_ConvertToInt(newheight) >= 0))
						newheight = 0;
				}
			}
			if (ew_Get("interpolation") != "") {
				intInterpolationMode = Convert.ToInt32(ew_Get("interpolation"));
				// Interpolation must be 0, 1 or 2, otherwise it becomes 1. For example,
				// interpolation=7 gives 1.
				if (!(Information.IsNumeric(intInterpolationMode) && ew_ConvertToInt(intInterpolationMode) >= 0 && ew_ConvertToInt(intInterpolationMode) <= 2))
					intInterpolationMode = 1;
			} else {
				intInterpolationMode = 1;
			}
			// The key filter comes from the CustomersID value set above, so the query targets that
			// one record.
			string sFilter = Customers.KeyFilter;
			Customers.CurrentFilter = sFilter;

			// Load SQL based on filter
			string sSql = Customers.SQL;
			System.Data.Odbc.OdbcDataReader rs = Conn.GetDataReader(sSql);
			// If no row matches or the field is null, the body stays empty.
			if (rs.Read() && !Convert.IsDBNull(rs["CustomersVoiceFile2"])) {
				// The field holds a file name, and the content type is chosen from its extension.
				// For example, call.mp3 gives audio/mpeg.
				HttpContext.Current.Response.ContentType = System.Web.MimeMapping.GetMimeMapping(Convert.ToString(rs["CustomersVoiceFile2"]));
				// The attachment header makes the browser save the file under the stored name
				// rather than display it.
				if (ew_NotEmpty(rs["CustomersVoiceFile2"]))
					HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + Convert.ToString(rs["CustomersVoiceFile2"]) + "\"");
				// The bytes are read from disk, from the upload folder joined with the stored file
				// name.
				byte[] filebytes = System.IO.File.ReadAllBytes(ew_UploadPathEx(true, Customers.CustomersVoiceFile2.UploadPath) + Convert.ToString(rs["CustomersVoiceFile2"]));
				if (resizethumb)
					ew_ResizeBinary(ref filebytes, ref newwidth, ref newheight, intInterpolationMode);
				HttpContext.Current.Response.BinaryWrite(filebytes);
			}
			// The reader is closed whether or not a row was found.
			rs.Close();
			rs.Dispose();
		}

		public void Page_Load() { // Page Load event
		}

		public void Page_Unload() { // Page Unload event
		}

		public void Page_Redirecting(ref string url) { // Page Redirecting event
		}

		public void Message_Showing(ref string msg) { // Message Showing event
		}
	}
}
