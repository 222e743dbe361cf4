/*
 * Lets an administrator view and save the per-table permission values of one user level. Page_Load
 * builds a cuserpriv and calls Page_Init, which loads the profile, requires a login and admin
 * rights, and then loads the user ID. Page_Main then runs in one of two ways. On first display it
 * shows the permissions of the level named in the query string. On postback it adds up the posted
 * checkbox values into arPriv and writes one row per table. Page_Terminate is shared by every exit
 * path: it releases the connection and the user-level objects and may redirect. The status message
 * is kept in session, so it survives the redirect to the list page.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Data.Common;
using Microsoft.VisualBasic;
public partial class _userpriv : XTR7_CallcentermaskeCY {

// Public variables
public _userpriv.cuserpriv userpriv;

// Page_Load
protected void Page_Load(object sender, System.EventArgs e) {
	// Page_Init must run before Page_Main because it creates Security and may redirect to the
	// login or password page.
	userpriv = new _userpriv.cuserpriv(this);
	userpriv.Page_Init();
	Response.Buffer = true;
	Response.Cache.SetCacheability(HttpCacheability.NoCache);
	userpriv.Page_Main();
}

// Page_Unload
protected void Page_Unload(object sender, System.EventArgs e) {
	// userpriv is only assigned inside Page_Load, so this check keeps unload from failing when
	// that did not happen.
	if ((object)userpriv != null)
		userpriv.Dispose();
}
#region Page class

public class cuserpriv : XTR7_CallcentermaskeCY.XTR7Page, IDisposable {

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

	public int TempPriv;

	public string sDisabled;

	/// <summary>
	/// Holds one permission value per entry of TableNames, at the same index; Page_Main sizes it.
	/// </summary>
	public int[] arPriv;

	public string[] TableNames;

	public string[] TableCaptions;

	// Debug message
	public string DebugMsg {
		get {
			// Wraps the collected debug text in a paragraph only when there is some; the setter
			// joins each new value with a line break.
			return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
		}
		set {
			if (m_DebugMsg != "") {
				m_DebugMsg += "<br />" + value;
			} else {
				m_DebugMsg = value;
			}
		}
	}

	// Message
	public string Message {
		get {
			return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
		}
		set {
			// A new message is appended after a break unless it equals the stored text, so
			// repeating the same message does not duplicate it.
			if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
				if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) // Append
					ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
			} else {
				ew_Session["CallcentermaskeCY_Message"] = value;
			}
		}
	}

	// Show message
	public void ShowMessage() {
		string sMessage = Message;
		Message_Showing(ref sMessage);
		if (sMessage != "") // Message in Session, display
			ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
		// Clearing the message after writing it means it is shown only once.
		ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
	}

	// Page URL
	public string PageUrl {
		get {
			string PageUrl = ew_CurrentPage() + "?";
			return PageUrl;
		}
	}

	// Validate page request
	public bool IsPageRequest() {
		return true;
	}

	// ASP.NET page
	public _userpriv AspNetPage {
		get { return (_userpriv)m_ParentPage; }
	}

	// UserLevels
	public cUserLevels UserLevels {
		get { return ParentPage.UserLevels; }
		set { ParentPage.UserLevels = value; }
	}

	// Admins
	public cAdmins Admins {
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

	protected string m_DebugMsg = "";

	/// <summary>
	/// These objects are released again in Page_Terminate, so both must stay paired.
	/// </summary>
	public cuserpriv(XTR7_CallcentermaskeCY APage) {
		m_ParentPage = APage;
		m_Page = this;

		// Page ID
		m_PageID = "userpriv";

		// Page object name
		m_PageObjName = "userpriv";

		// Page object type name
		m_PageObjTypeName = "cuserpriv";

		// Language object
		Language = new cLanguage(this);

		// UserLevels
		UserLevels = new cUserLevels(this);

		// Admins
		Admins = new cAdmins(this);

		// Connect to database
		Conn = new cConnection();
	}

	// Init
	public void Page_Init() {

		// User profile
		UserProfile = new cUserProfile(this);
		UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

		// Security
		Security = new cAdvancedSecurity(this);
		// Checks run in order: an expired password goes to the change page, then an auto login is
		// tried, and only then is a user who is still not logged in sent to login.
		if (Security.IsPasswordExpired())
			this.Page_Terminate("changepwd.aspx");
		if (!Security.IsLoggedIn())
			Security.AutoLogin();
		if (!Security.IsLoggedIn()) {
			Security.SaveLastUrl();
			this.Page_Terminate("login.aspx");
		}

		// Load user level permissions
		Security.TablePermission_Loading();
		// Permissions are loaded between the Loading and Loaded hooks, so CanAdmin below reads the
		// freshly loaded rights.
		Security.LoadCurrentUserLevel("UserLevels");
		Security.TablePermission_Loaded();
		if (!Security.CanAdmin) { // No permission
			Security.SaveLastUrl();
			this.Page_Terminate("login.aspx");
		}

		// User ID
		Security.UserID_Loading();
		if (Security.IsLoggedIn())
			Security.LoadUserID();
		Security.UserID_Loaded();

		// Page Loading event
		ParentPage.Page_Loading();
		this.Page_Load();
	}

	// Dispose
	public void Dispose() {
		// An empty URL gives the full cleanup without any redirect.
		this.Page_Terminate("");
	}

	// Terminate page
	public void Page_Terminate(string url) {

		// Page Unload event
		this.Page_Unload();
		ParentPage.Page_Unloaded();

		// Clean up connection
		Conn.Dispose();

		// Clean up
		Security = null;
		UserLevels.Dispose();
		Admins.Dispose();
		ObjForm = null;

		// Go to URL if specified
		string sRedirectUrl = url;
		// The hook may change or blank the URL, and a blank one cancels the redirect.
		this.Page_Redirecting(ref sRedirectUrl);
		if (sRedirectUrl != "") {
			HttpContext.Current.Response.Clear();
			HttpContext.Current.Response.Redirect(sRedirectUrl);
		}
	} 
	#region "Page_Main"

	// Page main
	public void Page_Main() {

		// Page init processing
		GetTableNames(ref TableNames);
		GetTableCaptions(ref TableCaptions);
		if (!Information.IsArray(TableNames)) {
			Message = Language.Phrase("NoTableGenerated");
			this.Page_Terminate("UserLevelslist.aspx");
		}
		// Array.Resize creates a new array when arPriv is still null, giving one slot per table.
		Array.Resize<int>(ref arPriv, TableNames.Length);
		int i;
		// No a_edit field means first display; otherwise the posted action decides what happens.
		if (ew_Post("a_edit") == "") {
			UserLevels.CurrentAction = "I"; // Display with input box

			// Load key from QueryString
			if (ew_Get("UserLevelID") != "") {
				UserLevels.UserLevelID.QueryStringValue = (string) ew_Get("UserLevelID");
			} else {
				this.Page_Terminate("UserLevelslist.aspx"); // Invalid key, exit
			}

			// Set up permission disable
			if (UserLevels.UserLevelID.QueryStringValue == "-1")
				sDisabled = " disabled=\"disabled\"";
			else
				sDisabled = "";
		} else {
			UserLevels.CurrentAction = (string) ew_Post("a_edit"); // Edit form

			// Get key from Form
			UserLevels.UserLevelID.FormValue = (string) ew_Post("x_UserLevelID");

			// Re-assign security value from Form
			for (i = 0; i < TableNames.Length; i++)
				arPriv[i] = ew_ConvertToInt(ew_Post("Add_" + i)) +
					ew_ConvertToInt(ew_Post("Delete_" + i)) +
					ew_ConvertToInt(ew_Post("Edit_" + i)) +
					ew_ConvertToInt(ew_Post("List_" + i)) +
					ew_ConvertToInt(ew_Post("View_" + i)) +
					ew_ConvertToInt(ew_Post("Search_" + i));
		}
		switch (UserLevels.CurrentAction) {
			case "I": // Get a record to display
				// "I" loads the stored permissions of the level for display.
				Security.SetUpUserLevelEx();
				break;
			case "U": // Update
				// After a successful save the message is set and the user returns to the list
				// page.
				if (EditRow()) { // Update Successful
					Message = Language.Phrase("UpdateSuccess");
					this.Page_Terminate("UserLevelslist.aspx"); // Return to caller
				}
				break;
		}
	}
	#endregion

	//
	// Update record based on key values
	//
	public bool EditRow() {
		string sSqlWrk;
		int irows;
		// For each table an UPDATE is tried first. If no row changed, an INSERT adds the row, so
		// each table ends with a row for this level.
		int iUserLevelID = ew_ConvertToInt(UserLevels.UserLevelID.CurrentValue);
		for (int i = 0; i < TableNames.Length; i++) {
			sSqlWrk = "UPDATE [UserLevelPermissions] SET [UserLevelPermission] = " + arPriv[i] +
				" WHERE [UserLevelTableName] = '" + ew_AdjustSql(TableNames[i]) + 
				"' AND [UserLevelID] = " + iUserLevelID;
			irows = Conn.Execute(sSqlWrk);
			if (irows == 0) {
				sSqlWrk = "INSERT INTO [UserLevelPermissions] ([UserLevelTableName], [UserLevelID], [UserLevelPermission]) VALUES ('" +
					ew_AdjustSql(TableNames[i]) + "', " + iUserLevelID + ", " + arPriv[i] + ")";
				irows = Conn.Execute(sSqlWrk);
			}
		}
		return true;
	}

	// Get Table Caption
	public string GetTableCaption(int i) {
		string str = "";
		// The caption is chosen in order: the language phrase for the table at this index, then
		// TableCaptions, then the table name with the report prefix removed. Any index past
		// TableNames gives an empty string.
		if (i < TableNames.GetLength(0)) {
			if (i < EW_USER_LEVEL_TABLE_VAR.GetLength(0))
				str = Language.TablePhrase(EW_USER_LEVEL_TABLE_VAR[i], "TblCaption"); // Get caption from Language file
			if (str == "" && i < TableCaptions.GetLength(0)) // Get table caption
				str = TableCaptions[i];
			if (str == "") { // Get default table name
				str = TableNames[i];
				if (str.Length >= EW_REPORT_TABLE_PREFIX.Length && str.StartsWith(EW_REPORT_TABLE_PREFIX))
					str = str.Substring(EW_REPORT_TABLE_PREFIX.Length);
			}
			// Report tables also get a localized "Report" suffix, whichever source gave the
			// caption.
			if (TableNames[i].Length >= EW_REPORT_TABLE_PREFIX.Length &&
				TableNames[i].StartsWith(EW_REPORT_TABLE_PREFIX)) // Report
				str += "&nbsp;(" + Language.Phrase("Report") + ")";
		} else {
			str = "";
		}
		return str;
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
#endregion
}
