/*
 * Shows one Callcenters record as a read-only detail page. Page_Load builds a cCallcenters_view
 * object. Its Page_Init checks password expiry, login, view permission and user ID. Page_Main then
 * takes the CallcentersID key from the query string, loads the matching row through LoadRow and
 * LoadRowValues, and RenderRow turns the loaded values into display values, resolving parent and
 * admin names with extra lookup queries. Whenever a check fails or no row is found, Page_Terminate
 * releases the connection and table objects and redirects, in most cases to Callcenterslist.aspx,
 * while user messages wait in session for the next page.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Web;
using System.Web.SessionState;
using Microsoft.VisualBasic;

/// <summary>
/// Implements IRequiresSessionState so the session is available; Message, the user profile and the
/// security checks all read it.
/// </summary>
public class Callcentersview : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState
{
	// Initialize Page object when page is loaded.
	public cCallcenters_view Callcenters_view;
	/// <summary>
	/// The view object must exist and finish Page_Init before Page_Main, because the constructor
	/// makes the table and connection objects that LoadRow and RenderRow use.
	/// </summary>
	protected void Page_Load(System.Object sender, System.EventArgs e)
	{
		// The view object keeps a reference back to this page, and its Callcenters and Admins
		// properties store the table objects on that parent page.
		Callcenters_view = new cCallcenters_view((XTR7_CallcentermaskeCY)this);
		Callcenters_view.Page_Init();

		// Page_Load server event
		Response.Buffer = true;
		// NoCache makes the browser fetch the record again on each visit instead of showing a
		// cached copy.
		Response.Cache.SetCacheability(HttpCacheability.NoCache);

		// Page Main processing
		Callcenters_view.Page_Main();
	}

	// Page_Unload server event
	protected void Page_Unload(System.Object sender, System.EventArgs e)
	{
			// Page_Unload server event
			if (Callcenters_view != null)
				Callcenters_view.Dispose();
	}

	/// <summary>
	/// Gets the current user's strongly typed <see cref="System.Web.Profile.DefaultProfile"/> object.
	/// </summary>
	/// <returns>
	/// A <see cref="System.Web.Profile.DefaultProfile"/> object that represents the current user's profile.
	/// </returns>
	protected new System.Web.Profile.DefaultProfile Profile {
		get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
	}

	// Get current HttpApplication
	protected HttpApplication ApplicationInstance {
		get { return this.Context.ApplicationInstance; }
	}

#region Callcenters_view Control

	/// <summary>
	/// The page object class of <see cref="Callcenters_view"/>.
	/// </summary>
	public class cCallcenters_view : XTR7Page, IDisposable
	{
		/// <summary>
		/// Each lookup in RenderRow opens this reader through Conn.GetTempDataReader and closes it
		/// through Conn.CloseTempDataReader.
		/// </summary>
		private DbDataReader drWrk; // DataReader used for lookup table
		private string sSqlWrk; // Sql used for lookup table
		private string sWhereWrk; // Where used for lookup table
		/// <summary>
		/// Each lookup branch in RenderRow rebuilds these three strings before it runs its query.
		/// </summary>
		private string sFilterWrk; // Filter used for lookup table
		/// <summary>
		/// SetUpStartRec reads lDisplayRecs and lTotalRecs and writes lStartRec; RenderRow and
		/// Page_Main do not read these paging fields.
		/// </summary>
		public int lDisplayRecs; // Number of display records
		public int lStartRec; // Start record
		public int lStopRec; // Stop record
		public int lTotalRecs; // Total records
		public int lRecRange; // Records per range (deprecated)
		public int lRecCnt; // Record count
		public string sSrchWhere; // Search where clause
		public cNumericPager Pager; // Paging object

		// Debug message
		public string DebugMsg {
			get {
				// The text is wrapped in a paragraph only when it is non-empty, so an empty debug
				// message renders nothing.
				return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
			}
			set {
				// The setter appends rather than replaces: setting "a" and then "b" stores "a<br
				// />b", and the getter then returns "<p>a<br />b</p>".
				if (m_DebugMsg != "")
					m_DebugMsg += "<br />" + value;
				else
					m_DebugMsg = value;
			}
		}

		// Message
		public string Message
		{
			get {
				// The message lives in session under CallcentermaskeCY_Message, so text set before
				// a redirect is still there on the page that follows.
				return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			set {
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"]))
				{
					// A new value is compared with the whole stored text. With "A" stored, setting
					// "A" keeps "A" and setting "B" gives "A<br>B". Setting "B" again gives
					// "A<br>B<br>B", because the stored text is now longer than the value.
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
						ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
				}
				else
				{
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show message
		public void ShowMessage() {
			string sMessage = Message;
			// Message_Showing gets the text by ref and may rewrite or blank it. An empty result
			// writes nothing.
			Message_Showing(ref sMessage);
			if (sMessage != "") // Message in Session, display
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			// The session copy is cleared even when nothing was written, so each message is shown
			// at most once.
			ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
		}

		// Page URL
		public string PageUrl
		{ 
			get { 
				// The URL always ends in "?" or "&", so callers can append "name=value" directly.
				// With the token on, the result is the current page + "?t=" + TableVar + "&".
				string PageUrlValue = ew_CurrentPage() + "?";
				if (Callcenters.UseTokenInUrl) PageUrlValue += "t=" + Callcenters.TableVar + "&"; // Add page token
				return PageUrlValue;
			}
		}

		// Check token
		public bool IsPageRequest()
		{
			// With the token on, a request counts only if its "t" value equals TableVar. With no
			// "t" anywhere the result is false, and Page_Main then returns the user to the list.
			if (Callcenters.UseTokenInUrl) {
				bool booCheckToken = false;
				if (ObjForm != null)
					booCheckToken = (Callcenters.TableVar == ObjForm.GetValue("t"));
				// The query string is checked second, so its token overrides a posted form token
				// when both are present.
				if (ew_Get("t") != "")
					booCheckToken = (Callcenters.TableVar == ew_Get("t"));
				return booCheckToken;
			} else {
				return true;
			}
		}

		// Page ID
		public Callcentersview AspNetPage {
			// This is an explicit cast of the stored parent, so it throws if the view object was
			// built for another page type.
			get { return (Callcentersview)m_ParentPage; }
		}

		// Table class (for backward compatibility only)
		public cCallcenters Callcenters {
			get {
				// The getters and setters go through ParentPage, so the page and its view object
				// share one table instance.
				return ParentPage.Callcenters;
			}
			set {
				ParentPage.Callcenters = value;
			}
		}

		// Table class (for backward compatibility only)
		public cAdmins Admins {
			get {
				return ParentPage.Admins;
			}
			set {
				ParentPage.Admins = value;
			}
		}

		// URLs
		public string AddUrl = "";
		public string EditUrl = "";
		public string CopyUrl = "";
		public string DeleteUrl = "";
		public string ViewUrl = "";
		public string ListUrl = "";
		/// <summary>
		/// RenderRow fills the export URLs from PageUrl and the record key, and copies AddUrl,
		/// EditUrl, CopyUrl, DeleteUrl and ListUrl from the table object.
		/// </summary>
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

		// Debug message text
		protected string m_DebugMsg = "";

		// Init variables
		public cCallcenters_view(XTR7_CallcentermaskeCY APage)
		{
			// The constructor runs before Page_Init. It creates the language, table and connection
			// objects that Page_Terminate later disposes, so Page_Terminate depends on them being
			// set.
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "view";
			m_PageObjName = "Callcenters_view";
			m_PageObjTypeName = "cCallcenters_view";

			// Language object
			Language = new cLanguage((XTR7Page)this);

			// Table
			m_TableName = "Callcenters";
			// Assigning through the Callcenters and Admins properties stores these objects on the
			// parent page, not on the view object.
			Callcenters = new cCallcenters((XTR7Page)this);
			Admins = new cAdmins((XTR7Page)this);

			// Connect to database
			Conn = new cConnection();
		}

		// Arrays for keys
		public Hashtable arRecKey = new Hashtable();

		//
		// Initialize or page request
		//
		public void Page_Init()
		{
			// The profile is restored from the session key CallcentermaskeCY_Status_UserProfile
			// before any security check runs.
			UserProfile = new cUserProfile((XTR7Page)this); // Init user profile obj
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_" + "UserProfile"]));

			// Security object
			Security = new cAdvancedSecurity((XTR7Page)this);
			// Each failed check calls Page_Terminate with a target page. Response.Redirect
			// normally ends the request there, so later checks run only when the earlier ones
			// pass.
			if (Security.IsPasswordExpired()) { // Force to change password (select parent page)
				Page_Terminate("changepwd.aspx");
			}
			if (!Security.IsLoggedIn()) {
				Security.AutoLogin(); // Auto login
			}
			// IsLoggedIn is tested again after AutoLogin, so only a failed auto login leads to
			// login.aspx.
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx"); // Terminate first
			}

			// Check table access permission
			Security.TablePermission_Loading();
			// The Loading and Loaded hooks bracket the level load for this table, and CanView is
			// read only after both have run.
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			if (!Security.CanView) {
				Security.SaveLastUrl();
				Page_Terminate("Callcenterslist.aspx");
			}

			// Load user ID
			Security.UserID_Loading();
			if (Security.IsLoggedIn())
				Security.LoadUserID();
			Security.UserID_Loaded();
			// A logged-in user whose user ID is empty goes back to the list with the NoPermission
			// phrase. The phrase survives the redirect because Message is stored in session.
			if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission");
				Page_Terminate("Callcenterslist.aspx");
			}
			// If the profile fails IsValidUser for this session ID, the code only writes the
			// UserProfileCorrupted phrase and the page carries on. A valid profile is saved to the
			// database under the user name unless the user is the system admin.
			if (UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID)) { // Save profile to Session
				if (!Security.IsSysAdmin()) {
					UserProfile.SaveProfileToDatabase(CurrentUserName());
				}
			} else {
				System.Web.HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}
			// The parent page's Page_Loading hook runs after all security checks, then the view
			// object's own Page_Load hook runs.
			ParentPage.Page_Loading();

			// Page Load event
			Page_Load();
		}

		//
		// Page Class Destructor
		//
		public void Dispose()
		{
			// An empty URL makes Page_Terminate release its resources without redirecting.
			// Page_Unload on the page relies on this.
			Page_Terminate(""); // Terminate page
		}

		//
		// Page_Terminate
		//
		public void Page_Terminate(string url)
		{

			// Page Unload event
			Page_Unload();
			ParentPage.Page_Unloaded();

			// Close connection and release objects
			Conn.Dispose();
			// All objects are released before the redirect step, so cleanup is finished even when
			// Response.Redirect ends the request.
			Security = null;
			Callcenters.Dispose();
			Admins.Dispose();
			ObjForm = null;

			// Page Redirecting event
			string sRedirectUrl = url;
			// Page_Redirecting gets the target by ref and may change or blank it. An empty result
			// means no redirect.
			Page_Redirecting(ref sRedirectUrl);

			// Go to URL if specified
			if (sRedirectUrl != "") {
				// This clears any buffered output so none of it is sent ahead of the redirect.
				HttpContext.Current.Response.Clear();

				// Redirect to url
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}
		//
		// Page Main
		//
		public void Page_Main()
		{
			// sReturnUrl stays empty only when the request passes IsPageRequest, a CallcentersID
			// is given and LoadRow finds the row. Every other path sends the user to the list.
			string sReturnUrl = "";
			if (IsPageRequest()) { // Validate request

				// Get action
				if (ew_Get("CallcentersID") != "") {
					// The key is set on the field object before LoadRow, which builds its query
					// from Callcenters.KeyFilter. arRecKey keeps a copy under the same name.
					Callcenters.CallcentersID.QueryStringValue = ew_Get("CallcentersID");
					arRecKey["CallcentersID"] = Callcenters.CallcentersID.QueryStringValue;
				} else {
					sReturnUrl = "Callcenterslist.aspx"; // Return to list
				}
				// The action is fixed to "I", so the switch always takes the display branch.
				Callcenters.CurrentAction = "I"; // Display form
				switch (Callcenters.CurrentAction) {
					case "I": // Get a record to display
						if (!LoadRow()) { // Load record based on key
							// Any message already in session is kept, and NoRecord is used only
							// when no message is set.
							if (ew_Empty(Message))
								Message = Language.Phrase("NoRecord"); // No record found
							sReturnUrl = "Callcenterslist.aspx"; // No matching record, return to list
						}
						break;
				}
			} else {
				sReturnUrl = "Callcenterslist.aspx"; // Not page request, return to list
			}
			// With a return URL, the redirect normally ends the request, so the rendering below
			// runs only for a loaded record.
			if (sReturnUrl != "")
				Page_Terminate(sReturnUrl);

			// Render row
			Callcenters.RowType = EW_ROWTYPE_VIEW;
			// RowType is set to view first, because RenderRow fills display values only for view
			// rows.
			RenderRow();
		}

		// Set up starting record parameters
		public void SetUpStartRec()
		{
			// This guard keeps the divisions and the modulo below from dividing by zero when no
			// page size is set.
			if (lDisplayRecs == 0) return;
			if (IsPageRequest()) { // Validate request
				// A numeric start-record parameter wins over pageno. Both branches write
				// Callcenters.StartRecordNumber, which the code below reads back.
				if (ew_Get(EW_TABLE_START_REC) != "" && Information.IsNumeric(ew_Get(EW_TABLE_START_REC))) {
					lStartRec = ew_ConvertToInt(ew_Get(EW_TABLE_START_REC));
					Callcenters.StartRecordNumber = lStartRec;
				} else if (ew_Get("pageno") != "" && Information.IsNumeric(ew_Get("pageno"))) {
					int pageNo = ew_ConvertToInt(ew_Get("pageno"));
					// This turns a page number into its first record: with 10 per page, pageno 3
					// gives (3-1)*10+1 = 21, and pageno 0 gives -9, which is clamped to 1.
					lStartRec = (pageNo - 1) * lDisplayRecs + 1;
					if (lStartRec <= 0) {
						lStartRec = 1;
					} else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1) {
						lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
					}
					Callcenters.StartRecordNumber = lStartRec;
				}
			}
			// The stored value is read back here, whether it came from the branches above or was
			// already held by Callcenters.StartRecordNumber.
			lStartRec = Callcenters.StartRecordNumber;
			if (lStartRec <= 0) {
				lStartRec = 1; // Reset start record counter
				Callcenters.StartRecordNumber = lStartRec;
			} else if (lStartRec > lTotalRecs) { // Avoid starting record > total records
				lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to last page first record
				Callcenters.StartRecordNumber = lStartRec;
			} else if ((lStartRec - 1) % lDisplayRecs != 0) {
				lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to page boundary
				Callcenters.StartRecordNumber = lStartRec;
			}
		}

		// Set default values
		public void LoadDefaultValues()
		{
		}

		// Load row based on key values
		public bool LoadRow()
		{
			// LoadRow returns true only when the query yields a row and its values load without an
			// exception. Any exception, including one from Row_Selected, gives false.
			OdbcDataReader dr = null;
			string sSql;
			string sFilter = Callcenters.KeyFilter;
			// Row_Selecting gets the key filter by ref, so it may change the filter before it is
			// stored as CurrentFilter and Callcenters.SQL is read.
			Callcenters.Row_Selecting(ref sFilter);
			Callcenters.CurrentFilter = sFilter;
			sSql = Callcenters.SQL;

			try {
				dr = Conn.GetTempDataReader(sSql);
				// Only the first matching row is used.
				if (!dr.Read())
					return false;		
				LoadRowValues(ref dr); // Load row values 
				Callcenters.Row_Selected(dr);
				return true;
			} catch {
				return false;
			} finally {
				// The finally block closes the temporary reader on every path, including the early
				// false return and any caught exception.
				Conn.CloseTempDataReader();
			}
		}

		// Load row values from recordset
		public void LoadRowValues(ref OdbcDataReader RsRow)
		{
			// Each column is copied by name into its field's DbValue. A column missing from the
			// result set throws, and LoadRow catches that and returns false.
			Callcenters.CallcentersID.DbValue = RsRow["CallcentersID"];
			// Active becomes the string "1" or "0", and RenderRow shows "+" only when the value
			// reads as "1".
			Callcenters.CallcentersActive.DbValue = (ew_ConvertToBool(RsRow["CallcentersActive"]) ? "1" : "0");
			Callcenters.CallcentersParentID.DbValue = RsRow["CallcentersParentID"];
			Callcenters.CallcentersCode.DbValue = RsRow["CallcentersCode"];
			Callcenters.CallcentersName.DbValue = RsRow["CallcentersName"];
			Callcenters.CallcentersDate.DbValue = RsRow["CallcentersDate"];
			Callcenters.CallcentersPerson.DbValue = RsRow["CallcentersPerson"];
			Callcenters.CallcentersPhone.DbValue = RsRow["CallcentersPhone"];
			Callcenters.CallcentersEmail.DbValue = RsRow["CallcentersEmail"];
			Callcenters.CallcentersAddress.DbValue = RsRow["CallcentersAddress"];
			Callcenters.CallcentersBank.DbValue = RsRow["CallcentersBank"];
			Callcenters.CallcentersBankCode.DbValue = RsRow["CallcentersBankCode"];
			Callcenters.CallcentersAccount.DbValue = RsRow["CallcentersAccount"];
			Callcenters.CallcentersAdmin.DbValue = RsRow["CallcentersAdmin"];
		}

		// Render row values based on field settings
		public void RenderRow()
		{

			// Export URLs
			ExportPrintUrl = PageUrl + "export=print&CallcentersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(Callcenters.CallcentersID.CurrentValue));
			// The key is URL-encoded so reserved characters in it cannot break the query string. A
			// null or DBNull key converts to "" and leaves the URL ending in "CallcentersID=".
			ExportHtmlUrl = PageUrl + "export=html&CallcentersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(Callcenters.CallcentersID.CurrentValue));
			ExportExcelUrl = PageUrl + "export=excel&CallcentersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(Callcenters.CallcentersID.CurrentValue));
			ExportWordUrl = PageUrl + "export=word&CallcentersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(Callcenters.CallcentersID.CurrentValue));
			ExportXmlUrl = PageUrl + "export=xml&CallcentersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(Callcenters.CallcentersID.CurrentValue));
			ExportCsvUrl = PageUrl + "export=csv&CallcentersID=" + HttpContext.Current.Server.UrlEncode(Convert.ToString(Callcenters.CallcentersID.CurrentValue));

			// View row
			AddUrl = Callcenters.AddUrl;
			EditUrl = Callcenters.EditUrl;
			CopyUrl = Callcenters.CopyUrl;
			DeleteUrl = Callcenters.DeleteUrl;
			ListUrl = Callcenters.ListUrl;
			// Row_Rendering runs after the link URLs are copied but before the per-field reset
			// below. Any cell styles or attributes it sets are therefore cleared.
			Callcenters.Row_Rendering();

			// Common render codes for all row types
			// CallcentersID
			Callcenters.CallcentersID.CellCssStyle = "";
			Callcenters.CallcentersID.CellCssClass = "";
			Callcenters.CallcentersID.CellAttrs.Clear();
			Callcenters.CallcentersID.ViewAttrs.Clear();
			Callcenters.CallcentersID.EditAttrs.Clear();

			// CallcentersActive
			Callcenters.CallcentersActive.CellCssStyle = "";
			Callcenters.CallcentersActive.CellCssClass = "";
			Callcenters.CallcentersActive.CellAttrs.Clear();
			Callcenters.CallcentersActive.ViewAttrs.Clear();
			Callcenters.CallcentersActive.EditAttrs.Clear();

			// CallcentersParentID
			Callcenters.CallcentersParentID.CellCssStyle = "";
			Callcenters.CallcentersParentID.CellCssClass = "";
			Callcenters.CallcentersParentID.CellAttrs.Clear();
			Callcenters.CallcentersParentID.ViewAttrs.Clear();
			Callcenters.CallcentersParentID.EditAttrs.Clear();

			// CallcentersCode
			Callcenters.CallcentersCode.CellCssStyle = "";
			Callcenters.CallcentersCode.CellCssClass = "";
			Callcenters.CallcentersCode.CellAttrs.Clear();
			Callcenters.CallcentersCode.ViewAttrs.Clear();
			Callcenters.CallcentersCode.EditAttrs.Clear();

			// CallcentersName
			Callcenters.CallcentersName.CellCssStyle = "";
			Callcenters.CallcentersName.CellCssClass = "";
			Callcenters.CallcentersName.CellAttrs.Clear();
			Callcenters.CallcentersName.ViewAttrs.Clear();
			Callcenters.CallcentersName.EditAttrs.Clear();

			// CallcentersDate
			Callcenters.CallcentersDate.CellCssStyle = "";
			Callcenters.CallcentersDate.CellCssClass = "";
			Callcenters.CallcentersDate.CellAttrs.Clear();
			Callcenters.CallcentersDate.ViewAttrs.Clear();
			Callcenters.CallcentersDate.EditAttrs.Clear();

			// CallcentersPerson
			Callcenters.CallcentersPerson.CellCssStyle = "";
			Callcenters.CallcentersPerson.CellCssClass = "";
			Callcenters.CallcentersPerson.CellAttrs.Clear();
			Callcenters.CallcentersPerson.ViewAttrs.Clear();
			Callcenters.CallcentersPerson.EditAttrs.Clear();

			// CallcentersPhone
			Callcenters.CallcentersPhone.CellCssStyle = "";
			Callcenters.CallcentersPhone.CellCssClass = "";
			Callcenters.CallcentersPhone.CellAttrs.Clear();
			Callcenters.CallcentersPhone.ViewAttrs.Clear();
			Callcenters.CallcentersPhone.EditAttrs.Clear();

			// CallcentersEmail
			Callcenters.CallcentersEmail.CellCssStyle = "";
			Callcenters.CallcentersEmail.CellCssClass = "";
			Callcenters.CallcentersEmail.CellAttrs.Clear();
			Callcenters.CallcentersEmail.ViewAttrs.Clear();
			Callcenters.CallcentersEmail.EditAttrs.Clear();

			// CallcentersAddress
			Callcenters.CallcentersAddress.CellCssStyle = "";
			Callcenters.CallcentersAddress.CellCssClass = "";
			Callcenters.CallcentersAddress.CellAttrs.Clear();
			Callcenters.CallcentersAddress.ViewAttrs.Clear();
			Callcenters.CallcentersAddress.EditAttrs.Clear();

			// CallcentersBank
			Callcenters.CallcentersBank.CellCssStyle = "";
			Callcenters.CallcentersBank.CellCssClass = "";
			Callcenters.CallcentersBank.CellAttrs.Clear();
			Callcenters.CallcentersBank.ViewAttrs.Clear();
			Callcenters.CallcentersBank.EditAttrs.Clear();

			// CallcentersBankCode
			Callcenters.CallcentersBankCode.CellCssStyle = "";
			Callcenters.CallcentersBankCode.CellCssClass = "";
			Callcenters.CallcentersBankCode.CellAttrs.Clear();
			Callcenters.CallcentersBankCode.ViewAttrs.Clear();
			Callcenters.CallcentersBankCode.EditAttrs.Clear();

			// CallcentersAccount
			Callcenters.CallcentersAccount.CellCssStyle = "";
			Callcenters.CallcentersAccount.CellCssClass = "";
			Callcenters.CallcentersAccount.CellAttrs.Clear();
			Callcenters.CallcentersAccount.ViewAttrs.Clear();
			Callcenters.CallcentersAccount.EditAttrs.Clear();

			// CallcentersAdmin
			Callcenters.CallcentersAdmin.CellCssStyle = "";
			Callcenters.CallcentersAdmin.CellCssClass = "";
			Callcenters.CallcentersAdmin.CellAttrs.Clear();
			Callcenters.CallcentersAdmin.ViewAttrs.Clear();
			Callcenters.CallcentersAdmin.EditAttrs.Clear();
			// Display values are filled only for view rows, and Page_Main always sets RowType to
			// view before it calls RenderRow.
			if (Callcenters.RowType == EW_ROWTYPE_VIEW) { // View row

				// CallcentersID
				Callcenters.CallcentersID.ViewValue = Callcenters.CallcentersID.CurrentValue;
				Callcenters.CallcentersID.CssStyle = "";
				Callcenters.CallcentersID.CssClass = "";
				Callcenters.CallcentersID.ViewCustomAttributes = "";

				// CallcentersActive
				if (Convert.ToString(Callcenters.CallcentersActive.CurrentValue) == "1") {
					// Any value other than "1", including null, shows as "-".
					Callcenters.CallcentersActive.ViewValue = "+";
				} else {
					Callcenters.CallcentersActive.ViewValue = "-";
				}
				Callcenters.CallcentersActive.CssStyle = "font-weight:bold;text-align:center;";
				Callcenters.CallcentersActive.CssClass = "";
				Callcenters.CallcentersActive.ViewCustomAttributes = "";

				// CallcentersParentID
				if (ew_NotEmpty(Callcenters.CallcentersParentID.CurrentValue)) {
					// The parent's name is looked up only among rows whose own CallcentersParentID
					// is below 2. The built condition is "WHERE ([CallcentersParentID] < 2) AND
					// ([CallcentersID] = <parent id>)". When no row matches, the raw parent ID is
					// shown instead.
					sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(Callcenters.CallcentersParentID.CurrentValue) + "";
				sSqlWrk = "SELECT [CallcentersName] FROM [dbo].[Callcenters]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([CallcentersParentID] < 2)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				// The reader is closed through the connection before the Admin lookup below opens
				// another one.
				drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						Callcenters.CallcentersParentID.ViewValue = drWrk["CallcentersName"];
					} else {
						Callcenters.CallcentersParentID.ViewValue = Callcenters.CallcentersParentID.CurrentValue ; // Look up not found
					}
					Conn.CloseTempDataReader();
				} else {
					// DBNull converts to an empty string in the ToUpper step below, so a record
					// with no parent shows a blank value.
					Callcenters.CallcentersParentID.ViewValue = System.DBNull.Value;
				}
				// Upper-casing applies both to the looked-up name and to the raw-ID fallback.
				Callcenters.CallcentersParentID.ViewValue = System.Convert.ToString(Callcenters.CallcentersParentID.ViewValue).ToUpper();
				Callcenters.CallcentersParentID.CssStyle = "";
				Callcenters.CallcentersParentID.CssClass = "";
				Callcenters.CallcentersParentID.ViewCustomAttributes = "";

				// CallcentersCode
				Callcenters.CallcentersCode.ViewValue = Callcenters.CallcentersCode.CurrentValue;
				Callcenters.CallcentersCode.ViewValue = System.Convert.ToString(Callcenters.CallcentersCode.ViewValue).ToUpper();
				Callcenters.CallcentersCode.CssStyle = "";
				Callcenters.CallcentersCode.CssClass = "";
				Callcenters.CallcentersCode.ViewCustomAttributes = "";

				// CallcentersName
				Callcenters.CallcentersName.ViewValue = Callcenters.CallcentersName.CurrentValue;
				Callcenters.CallcentersName.ViewValue = System.Convert.ToString(Callcenters.CallcentersName.ViewValue).ToUpper();
				Callcenters.CallcentersName.CssStyle = "";
				Callcenters.CallcentersName.CssClass = "";
				Callcenters.CallcentersName.ViewCustomAttributes = "";

				// CallcentersDate
				Callcenters.CallcentersDate.ViewValue = Callcenters.CallcentersDate.CurrentValue;
				Callcenters.CallcentersDate.ViewValue = ew_FormatDateTime(Callcenters.CallcentersDate.ViewValue, 7);
				Callcenters.CallcentersDate.CssStyle = "";
				Callcenters.CallcentersDate.CssClass = "";
				Callcenters.CallcentersDate.ViewCustomAttributes = "";

				// CallcentersPerson
				Callcenters.CallcentersPerson.ViewValue = Callcenters.CallcentersPerson.CurrentValue;
				Callcenters.CallcentersPerson.ViewValue = System.Convert.ToString(Callcenters.CallcentersPerson.ViewValue).ToUpper();
				Callcenters.CallcentersPerson.CssStyle = "";
				Callcenters.CallcentersPerson.CssClass = "";
				Callcenters.CallcentersPerson.ViewCustomAttributes = "";

				// CallcentersPhone
				Callcenters.CallcentersPhone.ViewValue = Callcenters.CallcentersPhone.CurrentValue;
				// Phone, address, bank code and account are only trimmed, email is lower-cased,
				// and the other text fields are upper-cased.
				Callcenters.CallcentersPhone.ViewValue = System.Convert.ToString(Callcenters.CallcentersPhone.ViewValue).Trim();
				Callcenters.CallcentersPhone.CssStyle = "";
				Callcenters.CallcentersPhone.CssClass = "";
				Callcenters.CallcentersPhone.ViewCustomAttributes = "";

				// CallcentersEmail
				Callcenters.CallcentersEmail.ViewValue = Callcenters.CallcentersEmail.CurrentValue;
				Callcenters.CallcentersEmail.ViewValue = System.Convert.ToString(Callcenters.CallcentersEmail.ViewValue).ToLower();
				Callcenters.CallcentersEmail.CssStyle = "";
				Callcenters.CallcentersEmail.CssClass = "";
				Callcenters.CallcentersEmail.ViewCustomAttributes = "";

				// CallcentersAddress
				Callcenters.CallcentersAddress.ViewValue = Callcenters.CallcentersAddress.CurrentValue;
				Callcenters.CallcentersAddress.ViewValue = System.Convert.ToString(Callcenters.CallcentersAddress.ViewValue).Trim();
				Callcenters.CallcentersAddress.CssStyle = "";
				Callcenters.CallcentersAddress.CssClass = "";
				Callcenters.CallcentersAddress.ViewCustomAttributes = "";

				// CallcentersBank
				Callcenters.CallcentersBank.ViewValue = Callcenters.CallcentersBank.CurrentValue;
				Callcenters.CallcentersBank.ViewValue = System.Convert.ToString(Callcenters.CallcentersBank.ViewValue).ToUpper();
				Callcenters.CallcentersBank.CssStyle = "";
				Callcenters.CallcentersBank.CssClass = "";
				Callcenters.CallcentersBank.ViewCustomAttributes = "";

				// CallcentersBankCode
				Callcenters.CallcentersBankCode.ViewValue = Callcenters.CallcentersBankCode.CurrentValue;
				Callcenters.CallcentersBankCode.ViewValue = System.Convert.ToString(Callcenters.CallcentersBankCode.ViewValue).Trim();
				Callcenters.CallcentersBankCode.CssStyle = "";
				Callcenters.CallcentersBankCode.CssClass = "";
				Callcenters.CallcentersBankCode.ViewCustomAttributes = "";

				// CallcentersAccount
				Callcenters.CallcentersAccount.ViewValue = Callcenters.CallcentersAccount.CurrentValue;
				Callcenters.CallcentersAccount.ViewValue = System.Convert.ToString(Callcenters.CallcentersAccount.ViewValue).Trim();
				Callcenters.CallcentersAccount.CssStyle = "";
				Callcenters.CallcentersAccount.CssClass = "";
				Callcenters.CallcentersAccount.ViewCustomAttributes = "";

				// CallcentersAdmin
				if (ew_NotEmpty(Callcenters.CallcentersAdmin.CurrentValue)) {
					// The admin lookup is narrowed by the viewer. User level "-1" may match any
					// admin with AdminsLevel below 2 and an AdminsID other than 0. Other users may
					// match only level-1 admins who are themselves or whose AdminsParentID is
					// their user ID. An admin outside that set shows as the raw ID.
					sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Callcenters.CallcentersAdmin.CurrentValue) + "";
				sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
					// For a viewer with user ID 5 and a level other than "-1", the condition reads
					// "([AdminsLevel] = 1 AND ([AdminsParentID] = 5 OR [AdminsID] = 5)) AND
					// ([AdminsID] = <admin id>)".
					sWhereWrk += (ew_SameStr(CurrentUserLevel(), "-1")) ? "([AdminsLevel] < 2 AND [AdminsID] <> 0)" : "([AdminsLevel] = 1 AND ([AdminsParentID] = " + CurrentUserID() + " OR [AdminsID] = " + CurrentUserID() + "))";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				// Only the first row is read, so this ordering decides the result if several rows
				// match.
				sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						Callcenters.CallcentersAdmin.ViewValue = drWrk["AdminsName"];
					} else {
						Callcenters.CallcentersAdmin.ViewValue = Callcenters.CallcentersAdmin.CurrentValue ; // Look up not found
					}
					Conn.CloseTempDataReader();
				} else {
					Callcenters.CallcentersAdmin.ViewValue = System.DBNull.Value;
				}
				Callcenters.CallcentersAdmin.ViewValue = System.Convert.ToString(Callcenters.CallcentersAdmin.ViewValue).ToUpper();
				Callcenters.CallcentersAdmin.CssStyle = "";
				Callcenters.CallcentersAdmin.CssClass = "";
				Callcenters.CallcentersAdmin.ViewCustomAttributes = "";

				// CallcentersID
				Callcenters.CallcentersID.HrefValue = "";
				Callcenters.CallcentersID.TooltipValue = "";

				// CallcentersActive
				Callcenters.CallcentersActive.HrefValue = "";
				Callcenters.CallcentersActive.TooltipValue = "";

				// CallcentersParentID
				Callcenters.CallcentersParentID.HrefValue = "";
				Callcenters.CallcentersParentID.TooltipValue = "";

				// CallcentersCode
				Callcenters.CallcentersCode.HrefValue = "";
				Callcenters.CallcentersCode.TooltipValue = "";

				// CallcentersName
				if (! Convert.IsDBNull(Callcenters.CallcentersID.CurrentValue)) {
					// The name links to the record ID, taken from the ID's view value when it is
					// non-empty and from its current value otherwise. During an export,
					// ew_ConvertFullUrl turns the link into a full URL.
					Callcenters.CallcentersName.HrefValue = ew_NotEmpty(Callcenters.CallcentersID.ViewValue) ? System.Convert.ToString(Callcenters.CallcentersID.ViewValue) : System.Convert.ToString(Callcenters.CallcentersID.CurrentValue);
					if (Callcenters.Export != "") Callcenters.CallcentersName.HrefValue = ew_ConvertFullUrl(System.Convert.ToString(Callcenters.CallcentersName.HrefValue));
				} else {
					Callcenters.CallcentersName.HrefValue = "";
				}
				Callcenters.CallcentersName.TooltipValue = "";

				// CallcentersDate
				Callcenters.CallcentersDate.HrefValue = "";
				Callcenters.CallcentersDate.TooltipValue = "";

				// CallcentersPerson
				Callcenters.CallcentersPerson.HrefValue = "";
				Callcenters.CallcentersPerson.TooltipValue = "";

				// CallcentersPhone
				Callcenters.CallcentersPhone.HrefValue = "";
				Callcenters.CallcentersPhone.TooltipValue = "";

				// CallcentersEmail
				Callcenters.CallcentersEmail.HrefValue = "";
				Callcenters.CallcentersEmail.TooltipValue = "";

				// CallcentersAddress
				Callcenters.CallcentersAddress.HrefValue = "";
				Callcenters.CallcentersAddress.TooltipValue = "";

				// CallcentersBank
				Callcenters.CallcentersBank.HrefValue = "";
				Callcenters.CallcentersBank.TooltipValue = "";

				// CallcentersBankCode
				Callcenters.CallcentersBankCode.HrefValue = "";
				Callcenters.CallcentersBankCode.TooltipValue = "";

				// CallcentersAccount
				Callcenters.CallcentersAccount.HrefValue = "";
				Callcenters.CallcentersAccount.TooltipValue = "";

				// CallcentersAdmin
				Callcenters.CallcentersAdmin.HrefValue = "";
				Callcenters.CallcentersAdmin.TooltipValue = "";
			}
			// Row_Rendered is skipped only for aggregate-init rows. For the view row this page
			// renders, it always runs.
			if (Callcenters.RowType != EW_ROWTYPE_AGGREGATEINIT)
				Callcenters.Row_Rendered();
		}

	// if user ID is in lookup table
	public bool ShowOptionLink() 
	{
		// The result is true when nobody is logged in, when the user is an admin, or when the
		// record's CallcentersAdmin value passes IsValidUserID. The checks short-circuit in that
		// order.
		return (!Security.IsLoggedIn() || 
			Security.IsAdmin() || 
			Security.IsValidUserID(Callcenters.CallcentersAdmin.CurrentValue));
	}
		// Page Load event
		public void Page_Load()
		{
		}

		// Page Unload event
		public void Page_Unload()
		{
		}

		// Page Redirecting event
		public void Page_Redirecting(ref string url)
		{
		}

		// Message Showing event
		public void Message_Showing(ref string msg)
		{
		}
	}
#endregion
}
