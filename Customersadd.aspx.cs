/*
 * Serves the page that adds a Customers record, either blank or copied from an existing row named
 * by the CustomersID query value. The ASP.NET page creates a cCustomers_add object in Page_Load.
 * That object runs Page_Init for login, permission and user-ID checks, then Page_Main, which sets
 * up master/detail context from the query string and, on post back, reads uploads and form fields,
 * validates them and calls AddRow. AddRow checks the owner and master user IDs and the
 * phone-number key, writes uploaded files, inserts the row and logs one audit entry per column.
 * RenderRow then turns field values into display text or input values and option lists, and
 * Page_Terminate releases the connection and table objects and can redirect. The table objects
 * live on the parent page and the user message lives in session, so both outlast the object that
 * set them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using System.Collections.Specialized;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Customersadd : XTR7_CallcentermaskeCY
{

	// Customers_add class for Customersadd.aspx
	//

	public cCustomers_add Customers_add;
	/// <summary>
	/// Runs once per request. It builds the add-page object, lets Page_Init check login and rights,
	/// then processes and prepares the form through Page_Main. A redirect issued inside Page_Init
	/// goes through Response.Redirect, which ends the request, so the later steps here only run for
	/// a user who passed those checks.
	/// </summary>
	protected void Page_Load(object sender, System.EventArgs e)
	{
		// The new object is handed this page. Its table properties store into the parent, so this
		// page and the object share one set of table instances.
		this.Customers_add = new cCustomers_add(this);
		// Page_Init must come before Page_Main: it creates the security, profile and form objects
		// that Page_Main and its helpers read.
		this.Customers_add.Page_Init();
		// With buffering on, output stays on the server until the response completes, which lets
		// Page_Terminate clear it before redirecting.
		Response.Buffer = true;
        // No-cache headers make the browser request the form again instead of showing a stored
        // copy.
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
		this.Customers_add.Page_Main();
	}

	/// <summary>
	/// The null check covers a request in which Page_Load never assigned the object.
	/// </summary>
	protected void Page_Unload(object sender, System.EventArgs e)
	{
		// Dispose runs Page_Terminate with an empty URL, so teardown at unload does not redirect
		// by itself.
		if (this.Customers_add != null) 
			this.Customers_add.Dispose();
	}

	/// <summary>
	/// Holds the per-request logic of the add page. It inherits XTR7Page and implements IDisposable
	/// so the outer page can release the connection and the table objects when it unloads.
	/// </summary>
	public class cCustomers_add : XTR7Page, IDisposable
	{

		//
		//  Constructor
		//
		public cCustomers_add(XTR7_CallcentermaskeCY APage) {
			// m_ParentPage is assigned before the table objects because the Customers,
			// Callcenters, Admins, CallTypes and Campaigns setters below write through ParentPage.
			this.m_ParentPage = APage;
			this.m_Page = this;
			this.m_PageID = "add";
			this.m_PageObjName = "Customers_add";
			this.m_PageObjTypeName = "cCustomers_add";

			// Language object
			this.Language = new cLanguage(this);

			// Table name (for backward compatibility)
			this.m_TableName = "Customers";

			// Table objects
			this.Customers = new cCustomers(this);
			// These four tables serve RenderRow's option lists and user-ID filters and the master
			// checks in AddRow and SetUpMasterDetail. Page_Terminate disposes them together with
			// Customers.
			this.Callcenters = new cCallcenters(this);
			this.Admins = new cAdmins(this);
			this.CallTypes = new cCallTypes(this);
			this.Campaigns = new cCampaigns(this);

			// Open connection
			this.Conn = new cConnection();
		}

		//
		// Page_Init
		//
		public void Page_Init() {
			// The profile is restored from the string kept in session under
			// CallcentermaskeCY_Status_UserProfile before any security check, because the validity
			// check and the profile save further down depend on it.
			this.UserProfile = new cUserProfile(this);
			this.UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));


			// Security
			this.Security = new cAdvancedSecurity(this);
			// An expired password sends the user to changepwd.aspx before any other check.
			// Page_Terminate redirects with Response.Redirect, which ends the request whenever the
			// URL stays non-empty.
			if (this.Security.IsPasswordExpired()) 
				this.Page_Terminate("changepwd.aspx");
			// AutoLogin is tried only when the session has no login. The second IsLoggedIn test
			// sees whether that attempt succeeded.
			if (!this.Security.IsLoggedIn()) 
				this.Security.AutoLogin();
			if (!this.Security.IsLoggedIn()) {
				// The current URL is recorded before the user is sent to login.aspx.
				this.Security.SaveLastUrl();
				this.Page_Terminate("login.aspx");
			}
			// The Loading and Loaded events bracket LoadCurrentUserLevel, which loads the rights
			// for the Customers table name set in the constructor. CanAdd is read only after this
			// step.
			this.Security.TablePermission_Loading();
			this.Security.LoadCurrentUserLevel(this.TableName);
			this.Security.TablePermission_Loaded();
			if (!this.Security.CanAdd) {
				// A user without add rights is sent back to the list page, with the URL saved as
				// for the login redirect.
				this.Security.SaveLastUrl();
				this.Page_Terminate("Customerslist.aspx");
			}
			// User-ID handling follows the same pattern as the permission step: events around
			// LoadUserID, which runs only for a logged-in user.
			this.Security.UserID_Loading();
			if (this.Security.IsLoggedIn()) 
				this.Security.LoadUserID();
			this.Security.UserID_Loaded();
			// A logged-in user whose CurrentUserID is empty gets the NoPermission phrase. Message
			// is stored in session, so the text survives the redirect and can appear on the list
			// page.
			if (this.Security.IsLoggedIn() && ew_Empty(this.Security.CurrentUserID)) {
				Message = Language.Phrase("NoPermission");
				this.Page_Terminate("Customerslist.aspx");
			}

			// Check if valid user profile
			if (this.UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				// For a valid profile, the profile is written back to the database under
				// CurrentUserName() for everyone except the system administrator.
				if (!Security.IsSysAdmin())
					this.UserProfile.SaveProfileToDatabase((string)CurrentUserName());
			} else {
				// An invalid profile does not stop the page. The UserProfileCorrupted phrase is
				// written straight into the response and processing continues.
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Create form object
			this.ObjForm = new cFormObj();

			// Global Page Loading event
			this.ParentPage.Page_Loading();

			// Page Load event
			this.Page_Load();

		}

		/// <summary>
		/// Page_Redirecting in this class leaves the URL unchanged, so a Dispose triggers the full
		/// teardown with no redirect.
		/// </summary>
		public void Dispose() {
			Page_Terminate("");
		}

		// Properties
		// Debug message
		public string DebugMsg {
			// The getter wraps a non-empty message in a paragraph and returns an empty one
			// unchanged. For example, after setting "a" and then "b", it returns "<p>a<br
			// />b</p>".
			get {
				return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
			}
			// The setter appends instead of replacing: every value after the first is joined on
			// with <br />.
			set {
				if (m_DebugMsg != "")
					m_DebugMsg = m_DebugMsg + "<br />" + value;
				else
					m_DebugMsg = value;
			}
		}

		/// <summary>
		/// The message is kept in session under CallcentermaskeCY_Message, not in a field. Text set
		/// just before Page_Terminate redirects is therefore still there on the next page until
		/// ShowMessage clears it.
		/// </summary>
		public string Message {
			get {
				return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			set {
				// A new value is appended with <br> unless it equals the whole stored text. Stored
				// "A" plus "A" stays "A", and stored "A" plus "B" becomes "A<br>B". Only an exact
				// match of the full stored string is suppressed, so "A<br>B" plus "A" still grows
				// to "A<br>B<br>A".
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) 
						ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		//
		// ShowMessage
		//
		public void ShowMessage() {
			string html = Message;
			// Message_Showing receives the text by reference and may rewrite or blank it. An empty
			// result prints nothing.
			this.Message_Showing(ref html);
			if (html != "") {
				ew_Write("<p><span class=\"ewMessage\">" + html + "</span></p>");
			}
			// The session text is cleared even when nothing was printed, so a message is shown at
			// most once.
			ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message
		}

		// Page URL
		public string PageUrl {
			// Builds the page address ending in a separator so callers can append parameters:
			// "<current page>?", or "<current page>?t=<TableVar>&" when token URLs are on.
			get {
				string url = ew_CurrentPage() + "?";
				if (Customers.UseTokenInUrl)
					url += "t=" + Customers.TableVar + "&";
				return url;
			}
		}

		/// <summary>
		/// With token URLs on, the request belongs to this page only when its t value equals
		/// Customers.TableVar. The posted t is checked first and a non-empty t in the query string
		/// overrides it. With token URLs off, every request counts as a page request.
		/// </summary>
		public bool IsPageRequest() {
			if (Customers.UseTokenInUrl) {
				bool isPageRequest = false;
				if (this.ObjForm != null)
					isPageRequest = (Customers.TableVar == Convert.ToString(this.ObjForm.GetValue("t")));
				if (ew_Get("t") != "")
					isPageRequest = (Customers.TableVar == Convert.ToString(ew_Get("t")));
				return isPageRequest;
			} else {
				return true;
			}
		}

		// Properties
        public new Customersadd AspNetPage {
			// Casts the parent back to the concrete page class. Within this file the constructor
			// is only given the Customersadd instance.
			get { return (Customersadd)ParentPage; }
		}

		/// <summary>
		/// These table properties keep no state of their own. Reads and writes go to the parent
		/// page, so both objects see the same instance, and disposal in Page_Terminate affects the
		/// parent's object too.
		/// </summary>
		public cCustomers Customers {
			get { return this.ParentPage.Customers; }
			set { this.ParentPage.Customers = value; }
		}

		public cCallcenters Callcenters {
			get { return this.ParentPage.Callcenters; }
			set { this.ParentPage.Callcenters = value; }
		}

		public cAdmins Admins {
			get { return this.ParentPage.Admins; }
			set { this.ParentPage.Admins = value; }
		}

		public cCallTypes CallTypes {
			get { return this.ParentPage.CallTypes; }
			set { this.ParentPage.CallTypes = value; }
		}

		public cCampaigns Campaigns {
			get { return this.ParentPage.Campaigns; }
			set { this.ParentPage.Campaigns = value; }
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

		// Global debug message
		protected string m_DebugMsg = "";

		// Recordsets
		ArrayList RsWrk;
		/// <summary>
		/// Scratch state shared by RenderRow's lookups. drWrk holds the open reader from
		/// Conn.GetTempDataReader, RsWrk and alwrk hold GetRows results, arwrk holds split product
		/// IDs, and odwrk is the row or option entry being built. Each lookup overwrites them, so
		/// their contents mean something only within one field's block.
		/// </summary>
		DbDataReader drWrk;
		string[] arwrk;
		ArrayList alwrk;
		OrderedDictionary odwrk;
		/// <summary>
		/// The SQL, WHERE and filter strings are rebuilt from scratch for each lookup. A non-empty
		/// filter is wrapped in parentheses and ANDed onto the WHERE text, which is appended after
		/// " WHERE " only when it is non-empty.
		/// </summary>
		string sSqlWrk;
		string sWhereWrk;
		string sFilterWrk;
		string[] armultiwrk;

		// Master/detail filters
		public string sDbMasterFilter;
		/// <summary>
		/// SetUpMasterDetail fills these from the Customers master/detail templates after replacing
		/// their @...@ placeholders. Without a showmaster parameter they stay null.
		/// </summary>
		public string sDbDetailFilter;
		public int x_ewPriv;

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

		// Form Custom Validate event
		public bool Form_CustomValidate(ref string CustomError) {
			// Returning true leaves CustomError untouched and reports the form as valid.
			return true;
		}

		// Format an integer key value for SQL
		private string SqlIntValue(object value) {
			// Turns a key value into an integer literal for SQL text, so only digits and an
			// optional sign reach the query. Convert.ToString gives "" for null and DBNull, and ""
			// fails to parse.
			long n;
			// Examples: " 42 " gives "42", "+7" gives "7" and "-3" gives "-3". Input such as "4a",
			// "", "1.5", or a number beyond the long range fails TryParse.
			if (long.TryParse(Convert.ToString(value).Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out n))
				return n.ToString(System.Globalization.CultureInfo.InvariantCulture);
			// On failure the literal NULL is returned. A comparison such as [AdminsID] = NULL is
			// unknown in standard SQL, so the lookup finds no row and the caller falls back to
			// showing the raw value.
			return "NULL";
		}

		//
		// Page Terminate
		//
		public void Page_Terminate(string url) {
			// Teardown order: the page hook, the global unloaded event, closing the connection,
			// dropping security and the form object, and disposing the five table objects. Only
			// then is the redirect target passed to Page_Redirecting and followed.
			this.Page_Unload();

			// Global Page Unloaded event
			this.ParentPage.Page_Unloaded();

			// Close connection
			Conn.Dispose();

			// Destroy objects
			Security = null;
			Customers.Dispose();
			Callcenters.Dispose();
			Admins.Dispose();
			CallTypes.Dispose();
			Campaigns.Dispose();
			ObjForm = null;

			// Page Redirecting event
			this.Page_Redirecting(ref url);

			// Go to URL if specified
			if (url != "") {
				// Clear discards any buffered output before Redirect. Without it, part of the page
				// could be sent ahead of the redirect response.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(url);
			}
		}

		// 
		//  Page Main
		//
		public void Page_Main() {
			// bCopy starts true and is switched off when the query string has no CustomersID. When
			// present, the ID is stored as that field's query-string value before LoadRow runs.
			// SetUpMasterDetail runs next, before the form is read, so the master session values
			// it sets are in place for RenderRow and for AddRow's parent check.
			bool bCopy = true;
			if (ew_Get("CustomersID") != "")
				Customers.CustomersID.QueryStringValue = ew_Get("CustomersID");
			else 
				bCopy = false;

			// Set up master detail parameters
			SetUpMasterDetail();

			// Process form if post back
			if (this.ObjForm.GetValue("a_add") != "") {
				// A post back is recognised by a non-empty a_add form field, whose value becomes
				// the action code. The switch below handles "I", "C" and "A", and any other code
				// does nothing.
				Customers.CurrentAction = Convert.ToString(this.ObjForm.GetValue("a_add")); // Get form action
				// Uploads are processed before the other form values. If an upload fails,
				// GetUploadFiles writes its message and terminates without redirecting.
				GetUploadFiles(); // Get upload files
				LoadFormValues(); // Get form values

				// Validate form
				if (!ValidateForm()) {
					// A validation error turns the action into "I", so no insert is attempted. The
					// page re-renders with the parent's gsFormError text as the message.
					Customers.CurrentAction = "I"; // Form error, reset action
					this.Message = this.ParentPage.gsFormError;
				}
			} else { // Not post back
				// Without a post back, a CustomersID in the query selects copy mode "C". Otherwise
				// the mode is blank "I" and defaults are applied.
				if (bCopy) {
					Customers.CurrentAction = "C"; // Copy record
				} else {
					Customers.CurrentAction = "I"; // Display blank record
					LoadDefaultValues(); // Load default values
				}
			}

			// Perform action based on action code
			switch (Customers.CurrentAction) {

			   case "I": // Blank record, no action required
					break;
			   case "C": // Copy an existing record
					// Copy mode loads the existing row into the fields so the add form starts with
					// its values. The new row is inserted only on a later post back.
					if (!LoadRow()) { // Load record based on key
						this.Message = Language.Phrase("NoRecord"); // No record
						// A missing or unreadable source row sends the user to the list with the
						// NoRecord message, which reaches the list page through session.
						Page_Terminate("Customerslist.aspx"); // No matching record, return to list
					}
					break;
				case "A": // Add new record
					Customers.SendEmail = true; // Send email on add success
					if (AddRow()) { // Add successful
						this.Message = Language.Phrase("AddSuccess");
						
						// Get return urlstring
						string sReturnUrl = Customers.ReturnUrl;
						// Only a return to Customersview.aspx is rewritten, to Customers.ViewUrl.
						// Any other page keeps the stored ReturnUrl.
						if (ew_GetPageName(sReturnUrl) == "Customersview.aspx") {
							sReturnUrl = Customers.ViewUrl; // View paging, return to View page with keyurl directly
						}
						// After a successful add, a non-empty return URL ends the request here.
						// The rendering below then runs only when the add failed or no insert was
						// attempted.
						Page_Terminate(sReturnUrl); // Return to caller
					} else { // Add failed
						// The posted FormValues are copied into CurrentValues, so the form shows
						// the user's input again next to the failure message.
						RestoreFormValues(); // Restore form values
					}
					break;
			}

			// Render row based on row type
			Customers.RowType = EW_ROWTYPE_ADD; // Render add type

			// Render row
			RenderRow();
		}

		//
		//  Get upload files
		//
		public void GetUploadFiles() {

			// Get upload data
			Customers.CustomersVoiceFile.Upload.SetForm(this.ObjForm);
			// The upload field is bound to the posted form and processed. On failure the upload's
			// own message is written, Page_Terminate runs with no redirect target, and ew_End is
			// called.
			if (!Customers.CustomersVoiceFile.Upload.UploadFile()) {
				ew_Write(Customers.CustomersVoiceFile.Upload.Message);
				Page_Terminate("");
				ew_End();
			}
			// The second voice file goes through the same steps once the first has succeeded.
			Customers.CustomersVoiceFile2.Upload.SetForm(this.ObjForm);
			if (!Customers.CustomersVoiceFile2.Upload.UploadFile()) {
				ew_Write(Customers.CustomersVoiceFile2.Upload.Message);
				Page_Terminate("");
				ew_End();
			}
		}

		// Load default values
		public void LoadDefaultValues() {
			// Blank-record defaults: both voice files start as DBNull, and CustomersCCAdmin is
			// preset to the logged-in user's ID, which AddRow later tests with IsValidUserID.
			Customers.CustomersVoiceFile.CurrentValue = DBNull.Value;
			Customers.CustomersVoiceFile2.CurrentValue = DBNull.Value;
			Customers.CustomersCCAdmin.CurrentValue = Security.CurrentUserID;
		}

		// Load form values
		public void LoadFormValues() {
			// Each field takes its posted value from the x_<field> input and its previous value
			// from the o_<field> input. The voice files are read through their upload objects in
			// GetUploadFiles instead.
			Customers.CustomersCallType.FormValue = this.ObjForm.GetValue("x_CustomersCallType");
			Customers.CustomersCallType.OldValue = this.ObjForm.GetValue("o_CustomersCallType");
			Customers.CustomersCallcenter.FormValue = this.ObjForm.GetValue("x_CustomersCallcenter");
			Customers.CustomersCallcenter.OldValue = this.ObjForm.GetValue("o_CustomersCallcenter");
			Customers.CustomersProduct.FormValue = this.ObjForm.GetValue("x_CustomersProduct");
			Customers.CustomersProduct.OldValue = this.ObjForm.GetValue("o_CustomersProduct");
			Customers.CustomersCampaign.FormValue = this.ObjForm.GetValue("x_CustomersCampaign");
			Customers.CustomersCampaign.OldValue = this.ObjForm.GetValue("o_CustomersCampaign");
			Customers.CustomersOrigin.FormValue = this.ObjForm.GetValue("x_CustomersOrigin");
			Customers.CustomersOrigin.OldValue = this.ObjForm.GetValue("o_CustomersOrigin");
			Customers.CustomersAGAgent.FormValue = this.ObjForm.GetValue("x_CustomersAGAgent");
			Customers.CustomersAGAgent.OldValue = this.ObjForm.GetValue("o_CustomersAGAgent");
			Customers.CustomersAGCallDate.FormValue = this.ObjForm.GetValue("x_CustomersAGCallDate");
			Customers.CustomersAGCallDate.OldValue = this.ObjForm.GetValue("o_CustomersAGCallDate");
			Customers.CustomersAGCallTime.FormValue = this.ObjForm.GetValue("x_CustomersAGCallTime");
			Customers.CustomersAGCallTime.OldValue = this.ObjForm.GetValue("o_CustomersAGCallTime");
			Customers.CustomersAGResult.FormValue = this.ObjForm.GetValue("x_CustomersAGResult");
			Customers.CustomersAGResult.OldValue = this.ObjForm.GetValue("o_CustomersAGResult");
			Customers.CustomersAGAgainDate.FormValue = this.ObjForm.GetValue("x_CustomersAGAgainDate");
			Customers.CustomersAGAgainDate.OldValue = this.ObjForm.GetValue("o_CustomersAGAgainDate");
			Customers.CustomersAGAgainTime.FormValue = this.ObjForm.GetValue("x_CustomersAGAgainTime");
			Customers.CustomersAGAgainTime.OldValue = this.ObjForm.GetValue("o_CustomersAGAgainTime");
			Customers.CustomersAGRemarks.FormValue = this.ObjForm.GetValue("x_CustomersAGRemarks");
			Customers.CustomersAGRemarks.OldValue = this.ObjForm.GetValue("o_CustomersAGRemarks");
			Customers.CustomersQCAgent.FormValue = this.ObjForm.GetValue("x_CustomersQCAgent");
			Customers.CustomersQCAgent.OldValue = this.ObjForm.GetValue("o_CustomersQCAgent");
			Customers.CustomersQCCallDate.FormValue = this.ObjForm.GetValue("x_CustomersQCCallDate");
			Customers.CustomersQCCallDate.OldValue = this.ObjForm.GetValue("o_CustomersQCCallDate");
			Customers.CustomersQCCallTime.FormValue = this.ObjForm.GetValue("x_CustomersQCCallTime");
			Customers.CustomersQCCallTime.OldValue = this.ObjForm.GetValue("o_CustomersQCCallTime");
			Customers.CustomersQCResult.FormValue = this.ObjForm.GetValue("x_CustomersQCResult");
			Customers.CustomersQCResult.OldValue = this.ObjForm.GetValue("o_CustomersQCResult");
			Customers.CustomersQCAgainDate.FormValue = this.ObjForm.GetValue("x_CustomersQCAgainDate");
			Customers.CustomersQCAgainDate.OldValue = this.ObjForm.GetValue("o_CustomersQCAgainDate");
			Customers.CustomersQCAgainTime.FormValue = this.ObjForm.GetValue("x_CustomersQCAgainTime");
			Customers.CustomersQCAgainTime.OldValue = this.ObjForm.GetValue("o_CustomersQCAgainTime");
			Customers.CustomersQCRemarks.FormValue = this.ObjForm.GetValue("x_CustomersQCRemarks");
			Customers.CustomersQCRemarks.OldValue = this.ObjForm.GetValue("o_CustomersQCRemarks");
			Customers.CustomersBookDate.FormValue = this.ObjForm.GetValue("x_CustomersBookDate");
			Customers.CustomersBookDate.OldValue = this.ObjForm.GetValue("o_CustomersBookDate");
			Customers.CustomersPhoneNumber.FormValue = this.ObjForm.GetValue("x_CustomersPhoneNumber");
			Customers.CustomersPhoneNumber.OldValue = this.ObjForm.GetValue("o_CustomersPhoneNumber");
			Customers.CustomersGender.FormValue = this.ObjForm.GetValue("x_CustomersGender");
			Customers.CustomersGender.OldValue = this.ObjForm.GetValue("o_CustomersGender");
			Customers.CustomersTitle.FormValue = this.ObjForm.GetValue("x_CustomersTitle");
			Customers.CustomersTitle.OldValue = this.ObjForm.GetValue("o_CustomersTitle");
			Customers.CustomersFirstname.FormValue = this.ObjForm.GetValue("x_CustomersFirstname");
			Customers.CustomersFirstname.OldValue = this.ObjForm.GetValue("o_CustomersFirstname");
			Customers.CustomersLastname.FormValue = this.ObjForm.GetValue("x_CustomersLastname");
			Customers.CustomersLastname.OldValue = this.ObjForm.GetValue("o_CustomersLastname");
			Customers.CustomersBirthDate.FormValue = this.ObjForm.GetValue("x_CustomersBirthDate");
			Customers.CustomersBirthDate.OldValue = this.ObjForm.GetValue("o_CustomersBirthDate");
			Customers.CustomersStreet.FormValue = this.ObjForm.GetValue("x_CustomersStreet");
			Customers.CustomersStreet.OldValue = this.ObjForm.GetValue("o_CustomersStreet");
			Customers.CustomersZipCode.FormValue = this.ObjForm.GetValue("x_CustomersZipCode");
			Customers.CustomersZipCode.OldValue = this.ObjForm.GetValue("o_CustomersZipCode");
			Customers.CustomersState.FormValue = this.ObjForm.GetValue("x_CustomersState");
			Customers.CustomersState.OldValue = this.ObjForm.GetValue("o_CustomersState");
			Customers.CustomersCountry.FormValue = this.ObjForm.GetValue("x_CustomersCountry");
			Customers.CustomersCountry.OldValue = this.ObjForm.GetValue("o_CustomersCountry");
			Customers.CustomersAreaCode.FormValue = this.ObjForm.GetValue("x_CustomersAreaCode");
			Customers.CustomersAreaCode.OldValue = this.ObjForm.GetValue("o_CustomersAreaCode");
			Customers.CustomersPhone.FormValue = this.ObjForm.GetValue("x_CustomersPhone");
			Customers.CustomersPhone.OldValue = this.ObjForm.GetValue("o_CustomersPhone");
			Customers.CustomersLotto.FormValue = this.ObjForm.GetValue("x_CustomersLotto");
			Customers.CustomersLotto.OldValue = this.ObjForm.GetValue("o_CustomersLotto");
			Customers.CustomersEmail.FormValue = this.ObjForm.GetValue("x_CustomersEmail");
			Customers.CustomersEmail.OldValue = this.ObjForm.GetValue("o_CustomersEmail");
			Customers.CustomersPass.FormValue = this.ObjForm.GetValue("x_CustomersPass");
			Customers.CustomersPass.OldValue = this.ObjForm.GetValue("o_CustomersPass");
			Customers.CustomersBankName.FormValue = this.ObjForm.GetValue("x_CustomersBankName");
			Customers.CustomersBankName.OldValue = this.ObjForm.GetValue("o_CustomersBankName");
			Customers.CustomersBankCode.FormValue = this.ObjForm.GetValue("x_CustomersBankCode");
			Customers.CustomersBankCode.OldValue = this.ObjForm.GetValue("o_CustomersBankCode");
			Customers.CustomersAccountNumber.FormValue = this.ObjForm.GetValue("x_CustomersAccountNumber");
			Customers.CustomersAccountNumber.OldValue = this.ObjForm.GetValue("o_CustomersAccountNumber");
			Customers.CustomersAccountOwner.FormValue = this.ObjForm.GetValue("x_CustomersAccountOwner");
			Customers.CustomersAccountOwner.OldValue = this.ObjForm.GetValue("o_CustomersAccountOwner");
			Customers.CustomersPayAmount.FormValue = this.ObjForm.GetValue("x_CustomersPayAmount");
			Customers.CustomersPayAmount.OldValue = this.ObjForm.GetValue("o_CustomersPayAmount");
			Customers.CustomersPayMonthPeriod.FormValue = this.ObjForm.GetValue("x_CustomersPayMonthPeriod");
			Customers.CustomersPayMonthPeriod.OldValue = this.ObjForm.GetValue("o_CustomersPayMonthPeriod");
			Customers.CustomersIDNumber.FormValue = this.ObjForm.GetValue("x_CustomersIDNumber");
			Customers.CustomersIDNumber.OldValue = this.ObjForm.GetValue("o_CustomersIDNumber");
			Customers.CustomersIDCity.FormValue = this.ObjForm.GetValue("x_CustomersIDCity");
			Customers.CustomersIDCity.OldValue = this.ObjForm.GetValue("o_CustomersIDCity");
			Customers.CustomersIDDate.FormValue = this.ObjForm.GetValue("x_CustomersIDDate");
			Customers.CustomersIDDate.OldValue = this.ObjForm.GetValue("o_CustomersIDDate");
			Customers.CustomersHasDog.FormValue = this.ObjForm.GetValue("x_CustomersHasDog");
			Customers.CustomersHasDog.OldValue = this.ObjForm.GetValue("o_CustomersHasDog");
			Customers.CustomersDogsName.FormValue = this.ObjForm.GetValue("x_CustomersDogsName");
			Customers.CustomersDogsName.OldValue = this.ObjForm.GetValue("o_CustomersDogsName");
			Customers.CustomersCancelDate.FormValue = this.ObjForm.GetValue("x_CustomersCancelDate");
			Customers.CustomersCancelDate.OldValue = this.ObjForm.GetValue("o_CustomersCancelDate");
			Customers.CustomersBankOK.FormValue = this.ObjForm.GetValue("x_CustomersBankOK");
			Customers.CustomersBankOK.OldValue = this.ObjForm.GetValue("o_CustomersBankOK");
			Customers.CustomersAddedDate.FormValue = this.ObjForm.GetValue("x_CustomersAddedDate");
			Customers.CustomersAddedDate.OldValue = this.ObjForm.GetValue("o_CustomersAddedDate");
			Customers.CustomersLastIP.FormValue = this.ObjForm.GetValue("x_CustomersLastIP");
			Customers.CustomersLastIP.OldValue = this.ObjForm.GetValue("o_CustomersLastIP");
			Customers.CustomersIsLocked.FormValue = this.ObjForm.GetValue("x_CustomersIsLocked");
			Customers.CustomersIsLocked.OldValue = this.ObjForm.GetValue("o_CustomersIsLocked");
			Customers.CustomersArchive.FormValue = this.ObjForm.GetValue("x_CustomersArchive");
			Customers.CustomersArchive.OldValue = this.ObjForm.GetValue("o_CustomersArchive");
			Customers.CustomersWashed.FormValue = this.ObjForm.GetValue("x_CustomersWashed");
			Customers.CustomersWashed.OldValue = this.ObjForm.GetValue("o_CustomersWashed");
			Customers.CustomersCCAdmin.FormValue = this.ObjForm.GetValue("x_CustomersCCAdmin");
			Customers.CustomersCCAdmin.OldValue = this.ObjForm.GetValue("o_CustomersCCAdmin");
			// The key gets only a FormValue. No o_ input is read for it.
			Customers.CustomersID.FormValue = this.ObjForm.GetValue("x_CustomersID");
		}

		// Restore form values
		public void RestoreFormValues() {
			// Copies each posted FormValue into CurrentValue, over the same fields LoadFormValues
			// reads. Page_Main calls this after AddRow fails.
			Customers.CustomersCallType.CurrentValue = Customers.CustomersCallType.FormValue;
			Customers.CustomersCallcenter.CurrentValue = Customers.CustomersCallcenter.FormValue;
			Customers.CustomersProduct.CurrentValue = Customers.CustomersProduct.FormValue;
			Customers.CustomersCampaign.CurrentValue = Customers.CustomersCampaign.FormValue;
			Customers.CustomersOrigin.CurrentValue = Customers.CustomersOrigin.FormValue;
			Customers.CustomersAGAgent.CurrentValue = Customers.CustomersAGAgent.FormValue;
			Customers.CustomersAGCallDate.CurrentValue = Customers.CustomersAGCallDate.FormValue;
			Customers.CustomersAGCallTime.CurrentValue = Customers.CustomersAGCallTime.FormValue;
			Customers.CustomersAGResult.CurrentValue = Customers.CustomersAGResult.FormValue;
			Customers.CustomersAGAgainDate.CurrentValue = Customers.CustomersAGAgainDate.FormValue;
			Customers.CustomersAGAgainTime.CurrentValue = Customers.CustomersAGAgainTime.FormValue;
			Customers.CustomersAGRemarks.CurrentValue = Customers.CustomersAGRemarks.FormValue;
			Customers.CustomersQCAgent.CurrentValue = Customers.CustomersQCAgent.FormValue;
			Customers.CustomersQCCallDate.CurrentValue = Customers.CustomersQCCallDate.FormValue;
			Customers.CustomersQCCallTime.CurrentValue = Customers.CustomersQCCallTime.FormValue;
			Customers.CustomersQCResult.CurrentValue = Customers.CustomersQCResult.FormValue;
			Customers.CustomersQCAgainDate.CurrentValue = Customers.CustomersQCAgainDate.FormValue;
			Customers.CustomersQCAgainTime.CurrentValue = Customers.CustomersQCAgainTime.FormValue;
			Customers.CustomersQCRemarks.CurrentValue = Customers.CustomersQCRemarks.FormValue;
			Customers.CustomersBookDate.CurrentValue = Customers.CustomersBookDate.FormValue;
			Customers.CustomersPhoneNumber.CurrentValue = Customers.CustomersPhoneNumber.FormValue;
			Customers.CustomersGender.CurrentValue = Customers.CustomersGender.FormValue;
			Customers.CustomersTitle.CurrentValue = Customers.CustomersTitle.FormValue;
			Customers.CustomersFirstname.CurrentValue = Customers.CustomersFirstname.FormValue;
			Customers.CustomersLastname.CurrentValue = Customers.CustomersLastname.FormValue;
			Customers.CustomersBirthDate.CurrentValue = Customers.CustomersBirthDate.FormValue;
			Customers.CustomersStreet.CurrentValue = Customers.CustomersStreet.FormValue;
			Customers.CustomersZipCode.CurrentValue = Customers.CustomersZipCode.FormValue;
			Customers.CustomersState.CurrentValue = Customers.CustomersState.FormValue;
			Customers.CustomersCountry.CurrentValue = Customers.CustomersCountry.FormValue;
			Customers.CustomersAreaCode.CurrentValue = Customers.CustomersAreaCode.FormValue;
			Customers.CustomersPhone.CurrentValue = Customers.CustomersPhone.FormValue;
			Customers.CustomersLotto.CurrentValue = Customers.CustomersLotto.FormValue;
			Customers.CustomersEmail.CurrentValue = Customers.CustomersEmail.FormValue;
			Customers.CustomersPass.CurrentValue = Customers.CustomersPass.FormValue;
			Customers.CustomersBankName.CurrentValue = Customers.CustomersBankName.FormValue;
			Customers.CustomersBankCode.CurrentValue = Customers.CustomersBankCode.FormValue;
			Customers.CustomersAccountNumber.CurrentValue = Customers.CustomersAccountNumber.FormValue;
			Customers.CustomersAccountOwner.CurrentValue = Customers.CustomersAccountOwner.FormValue;
			Customers.CustomersPayAmount.CurrentValue = Customers.CustomersPayAmount.FormValue;
			Customers.CustomersPayMonthPeriod.CurrentValue = Customers.CustomersPayMonthPeriod.FormValue;
			Customers.CustomersIDNumber.CurrentValue = Customers.CustomersIDNumber.FormValue;
			Customers.CustomersIDCity.CurrentValue = Customers.CustomersIDCity.FormValue;
			Customers.CustomersIDDate.CurrentValue = Customers.CustomersIDDate.FormValue;
			Customers.CustomersHasDog.CurrentValue = Customers.CustomersHasDog.FormValue;
			Customers.CustomersDogsName.CurrentValue = Customers.CustomersDogsName.FormValue;
			Customers.CustomersCancelDate.CurrentValue = Customers.CustomersCancelDate.FormValue;
			Customers.CustomersBankOK.CurrentValue = Customers.CustomersBankOK.FormValue;
			Customers.CustomersAddedDate.CurrentValue = Customers.CustomersAddedDate.FormValue;
			Customers.CustomersLastIP.CurrentValue = Customers.CustomersLastIP.FormValue;
			Customers.CustomersIsLocked.CurrentValue = Customers.CustomersIsLocked.FormValue;
			Customers.CustomersArchive.CurrentValue = Customers.CustomersArchive.FormValue;
			Customers.CustomersWashed.CurrentValue = Customers.CustomersWashed.FormValue;
			Customers.CustomersCCAdmin.CurrentValue = Customers.CustomersCCAdmin.FormValue;
			Customers.CustomersID.CurrentValue = Customers.CustomersID.FormValue;
		}

		// Load row based on key values
		public bool LoadRow() {
			// Loads the row chosen by the key into the field objects. It returns false when no row
			// matches or any exception is thrown, and the finally block closes the temporary
			// reader on every path, including the early return.
			OdbcDataReader dr = null;
			// Row_Selecting receives the key filter by reference and may change it before it
			// becomes the table's CurrentFilter.
			string sFilter = Customers.KeyFilter;

			// Call Row Selecting event
			Customers.Row_Selecting(ref sFilter);

			// Set up filter in Customers Load SQL
			Customers.CurrentFilter = sFilter;
			string sql = Customers.SQL;

			// Load recordset
			try {
                dr = Conn.GetTempDataReader(sql);
				// Only the first row of the result is read.
				if (!dr.Read()) { 
					return false;
				} else { 
					LoadRowValues(ref dr); // Load row values
				}
				// Row_Selected runs only when a row was found, after its values are loaded.
				Customers.Row_Selected(dr);
				return true;
			} catch {
				return false;
			} finally {
                Conn.CloseTempDataReader();
			}
		}

		// Load row values from recordset
		public void LoadRowValues(ref OdbcDataReader RsRow) {
			// Copies the listed columns of the current reader row into the fields' DbValue,
			// including columns such as the opened and modified user and time, which the form does
			// not post.
			Customers.CustomersID.DbValue = RsRow["CustomersID"];
			Customers.CustomersCallType.DbValue = RsRow["CustomersCallType"];
			Customers.CustomersCallcenter.DbValue = RsRow["CustomersCallcenter"];
			Customers.CustomersProduct.DbValue = RsRow["CustomersProduct"];
			Customers.CustomersCampaign.DbValue = RsRow["CustomersCampaign"];
			Customers.CustomersOrigin.DbValue = RsRow["CustomersOrigin"];
			Customers.CustomersAGAgent.DbValue = RsRow["CustomersAGAgent"];
			Customers.CustomersAGCallDate.DbValue = RsRow["CustomersAGCallDate"];
			Customers.CustomersAGCallTime.DbValue = RsRow["CustomersAGCallTime"];
			Customers.CustomersAGResult.DbValue = RsRow["CustomersAGResult"];
			Customers.CustomersAGAgainDate.DbValue = RsRow["CustomersAGAgainDate"];
			Customers.CustomersAGAgainTime.DbValue = RsRow["CustomersAGAgainTime"];
			Customers.CustomersAGRemarks.DbValue = RsRow["CustomersAGRemarks"];
			Customers.CustomersQCAgent.DbValue = RsRow["CustomersQCAgent"];
			Customers.CustomersQCCallDate.DbValue = RsRow["CustomersQCCallDate"];
			Customers.CustomersQCCallTime.DbValue = RsRow["CustomersQCCallTime"];
			Customers.CustomersQCResult.DbValue = RsRow["CustomersQCResult"];
			Customers.CustomersQCAgainDate.DbValue = RsRow["CustomersQCAgainDate"];
			Customers.CustomersQCAgainTime.DbValue = RsRow["CustomersQCAgainTime"];
			Customers.CustomersQCRemarks.DbValue = RsRow["CustomersQCRemarks"];
			// The voice files go into the upload objects' DbValue, which RenderRow and AddRow
			// treat as the stored file name.
			Customers.CustomersVoiceFile.Upload.DbValue = RsRow["CustomersVoiceFile"];
			Customers.CustomersVoiceFile2.Upload.DbValue = RsRow["CustomersVoiceFile2"];
			Customers.CustomersBookDate.DbValue = RsRow["CustomersBookDate"];
			Customers.CustomersPhoneNumber.DbValue = RsRow["CustomersPhoneNumber"];
			Customers.CustomersGender.DbValue = RsRow["CustomersGender"];
			Customers.CustomersTitle.DbValue = RsRow["CustomersTitle"];
			Customers.CustomersFirstname.DbValue = RsRow["CustomersFirstname"];
			Customers.CustomersLastname.DbValue = RsRow["CustomersLastname"];
			Customers.CustomersBirthDate.DbValue = RsRow["CustomersBirthDate"];
			Customers.CustomersStreet.DbValue = RsRow["CustomersStreet"];
			Customers.CustomersZipCode.DbValue = RsRow["CustomersZipCode"];
			Customers.CustomersState.DbValue = RsRow["CustomersState"];
			Customers.CustomersCountry.DbValue = RsRow["CustomersCountry"];
			Customers.CustomersAreaCode.DbValue = RsRow["CustomersAreaCode"];
			Customers.CustomersPhone.DbValue = RsRow["CustomersPhone"];
			Customers.CustomersLotto.DbValue = RsRow["CustomersLotto"];
			Customers.CustomersEmail.DbValue = RsRow["CustomersEmail"];
			Customers.CustomersPass.DbValue = RsRow["CustomersPass"];
			Customers.CustomersBankName.DbValue = RsRow["CustomersBankName"];
			Customers.CustomersBankCode.DbValue = RsRow["CustomersBankCode"];
			Customers.CustomersAccountNumber.DbValue = RsRow["CustomersAccountNumber"];
			Customers.CustomersAccountOwner.DbValue = RsRow["CustomersAccountOwner"];
			Customers.CustomersPayAmount.DbValue = RsRow["CustomersPayAmount"];
			Customers.CustomersPayMonthPeriod.DbValue = RsRow["CustomersPayMonthPeriod"];
			Customers.CustomersIDNumber.DbValue = RsRow["CustomersIDNumber"];
			Customers.CustomersIDCity.DbValue = RsRow["CustomersIDCity"];
			Customers.CustomersIDDate.DbValue = RsRow["CustomersIDDate"];
			// Boolean columns are turned into "1" or "0" strings. These match the "1"/"0" codes of
			// the flag option lists built in RenderRow and the ew_SameStr(..., "1") tests in
			// AddRow.
			Customers.CustomersHasDog.DbValue = ew_ConvertToBool(RsRow["CustomersHasDog"]) ? "1" : "0";
			Customers.CustomersDogsName.DbValue = RsRow["CustomersDogsName"];
			Customers.CustomersCancelDate.DbValue = RsRow["CustomersCancelDate"];
			Customers.CustomersBankOK.DbValue = RsRow["CustomersBankOK"];
			Customers.CustomersAddedDate.DbValue = RsRow["CustomersAddedDate"];
			Customers.CustomersOpenedBy.DbValue = RsRow["CustomersOpenedBy"];
			Customers.CustomersOpenDateTime.DbValue = RsRow["CustomersOpenDateTime"];
			Customers.CustomersModifiedDateTime.DbValue = RsRow["CustomersModifiedDateTime"];
			Customers.CustomersModifiedBy.DbValue = RsRow["CustomersModifiedBy"];
			Customers.CustomersLastIP.DbValue = RsRow["CustomersLastIP"];
			Customers.CustomersIsLocked.DbValue = ew_ConvertToBool(RsRow["CustomersIsLocked"]) ? "1" : "0";
			Customers.CustomersArchive.DbValue = ew_ConvertToBool(RsRow["CustomersArchive"]) ? "1" : "0";
			Customers.CustomersWashed.DbValue = ew_ConvertToBool(RsRow["CustomersWashed"]) ? "1" : "0";
			Customers.CustomersCCAdmin.DbValue = RsRow["CustomersCCAdmin"];
		}

		//
		// Render row values based on field settings
		//
		public void RenderRow() {

			// Call Row Rendering event
			Customers.Row_Rendering();

			//
			// Common render codes for all row types
			//

			// CustomersCallType

			Customers.CustomersCallType.CellCssStyle = "";
			// Before either branch, each form field's cell style and class and its cell, view and
			// edit attribute sets are reset, so nothing from an earlier render of the same field
			// objects carries over.
			Customers.CustomersCallType.CellCssClass = "";
			Customers.CustomersCallType.CellAttrs.Clear();
			Customers.CustomersCallType.ViewAttrs.Clear();
			Customers.CustomersCallType.EditAttrs.Clear();

			// CustomersCallcenter
			Customers.CustomersCallcenter.CellCssStyle = "";
			Customers.CustomersCallcenter.CellCssClass = "";
			Customers.CustomersCallcenter.CellAttrs.Clear();
			Customers.CustomersCallcenter.ViewAttrs.Clear();
			Customers.CustomersCallcenter.EditAttrs.Clear();

			// CustomersProduct
			Customers.CustomersProduct.CellCssStyle = "";
			Customers.CustomersProduct.CellCssClass = "";
			Customers.CustomersProduct.CellAttrs.Clear();
			Customers.CustomersProduct.ViewAttrs.Clear();
			Customers.CustomersProduct.EditAttrs.Clear();

			// CustomersCampaign
			Customers.CustomersCampaign.CellCssStyle = "";
			Customers.CustomersCampaign.CellCssClass = "";
			Customers.CustomersCampaign.CellAttrs.Clear();
			Customers.CustomersCampaign.ViewAttrs.Clear();
			Customers.CustomersCampaign.EditAttrs.Clear();

			// CustomersOrigin
			Customers.CustomersOrigin.CellCssStyle = "";
			Customers.CustomersOrigin.CellCssClass = "";
			Customers.CustomersOrigin.CellAttrs.Clear();
			Customers.CustomersOrigin.ViewAttrs.Clear();
			Customers.CustomersOrigin.EditAttrs.Clear();

			// CustomersAGAgent
			Customers.CustomersAGAgent.CellCssStyle = "";
			Customers.CustomersAGAgent.CellCssClass = "";
			Customers.CustomersAGAgent.CellAttrs.Clear();
			Customers.CustomersAGAgent.ViewAttrs.Clear();
			Customers.CustomersAGAgent.EditAttrs.Clear();

			// CustomersAGCallDate
			Customers.CustomersAGCallDate.CellCssStyle = "";
			Customers.CustomersAGCallDate.CellCssClass = "";
			Customers.CustomersAGCallDate.CellAttrs.Clear();
			Customers.CustomersAGCallDate.ViewAttrs.Clear();
			Customers.CustomersAGCallDate.EditAttrs.Clear();

			// CustomersAGCallTime
			Customers.CustomersAGCallTime.CellCssStyle = "";
			Customers.CustomersAGCallTime.CellCssClass = "";
			Customers.CustomersAGCallTime.CellAttrs.Clear();
			Customers.CustomersAGCallTime.ViewAttrs.Clear();
			Customers.CustomersAGCallTime.EditAttrs.Clear();

			// CustomersAGResult
			Customers.CustomersAGResult.CellCssStyle = "";
			Customers.CustomersAGResult.CellCssClass = "";
			Customers.CustomersAGResult.CellAttrs.Clear();
			Customers.CustomersAGResult.ViewAttrs.Clear();
			Customers.CustomersAGResult.EditAttrs.Clear();

			// CustomersAGAgainDate
			Customers.CustomersAGAgainDate.CellCssStyle = "";
			Customers.CustomersAGAgainDate.CellCssClass = "";
			Customers.CustomersAGAgainDate.CellAttrs.Clear();
			Customers.CustomersAGAgainDate.ViewAttrs.Clear();
			Customers.CustomersAGAgainDate.EditAttrs.Clear();

			// CustomersAGAgainTime
			Customers.CustomersAGAgainTime.CellCssStyle = "";
			Customers.CustomersAGAgainTime.CellCssClass = "";
			Customers.CustomersAGAgainTime.CellAttrs.Clear();
			Customers.CustomersAGAgainTime.ViewAttrs.Clear();
			Customers.CustomersAGAgainTime.EditAttrs.Clear();

			// CustomersAGRemarks
			Customers.CustomersAGRemarks.CellCssStyle = "";
			Customers.CustomersAGRemarks.CellCssClass = "";
			Customers.CustomersAGRemarks.CellAttrs.Clear();
			Customers.CustomersAGRemarks.ViewAttrs.Clear();
			Customers.CustomersAGRemarks.EditAttrs.Clear();

			// CustomersQCAgent
			Customers.CustomersQCAgent.CellCssStyle = "";
			Customers.CustomersQCAgent.CellCssClass = "";
			Customers.CustomersQCAgent.CellAttrs.Clear();
			Customers.CustomersQCAgent.ViewAttrs.Clear();
			Customers.CustomersQCAgent.EditAttrs.Clear();

			// CustomersQCCallDate
			Customers.CustomersQCCallDate.CellCssStyle = "";
			Customers.CustomersQCCallDate.CellCssClass = "";
			Customers.CustomersQCCallDate.CellAttrs.Clear();
			Customers.CustomersQCCallDate.ViewAttrs.Clear();
			Customers.CustomersQCCallDate.EditAttrs.Clear();

			// CustomersQCCallTime
			Customers.CustomersQCCallTime.CellCssStyle = "";
			Customers.CustomersQCCallTime.CellCssClass = "";
			Customers.CustomersQCCallTime.CellAttrs.Clear();
			Customers.CustomersQCCallTime.ViewAttrs.Clear();
			Customers.CustomersQCCallTime.EditAttrs.Clear();

			// CustomersQCResult
			Customers.CustomersQCResult.CellCssStyle = "";
			Customers.CustomersQCResult.CellCssClass = "";
			Customers.CustomersQCResult.CellAttrs.Clear();
			Customers.CustomersQCResult.ViewAttrs.Clear();
			Customers.CustomersQCResult.EditAttrs.Clear();

			// CustomersQCAgainDate
			Customers.CustomersQCAgainDate.CellCssStyle = "";
			Customers.CustomersQCAgainDate.CellCssClass = "";
			Customers.CustomersQCAgainDate.CellAttrs.Clear();
			Customers.CustomersQCAgainDate.ViewAttrs.Clear();
			Customers.CustomersQCAgainDate.EditAttrs.Clear();

			// CustomersQCAgainTime
			Customers.CustomersQCAgainTime.CellCssStyle = "";
			Customers.CustomersQCAgainTime.CellCssClass = "";
			Customers.CustomersQCAgainTime.CellAttrs.Clear();
			Customers.CustomersQCAgainTime.ViewAttrs.Clear();
			Customers.CustomersQCAgainTime.EditAttrs.Clear();

			// CustomersQCRemarks
			Customers.CustomersQCRemarks.CellCssStyle = "";
			Customers.CustomersQCRemarks.CellCssClass = "";
			Customers.CustomersQCRemarks.CellAttrs.Clear();
			Customers.CustomersQCRemarks.ViewAttrs.Clear();
			Customers.CustomersQCRemarks.EditAttrs.Clear();

			// CustomersVoiceFile
			Customers.CustomersVoiceFile.CellCssStyle = "";
			Customers.CustomersVoiceFile.CellCssClass = "";
			Customers.CustomersVoiceFile.CellAttrs.Clear();
			Customers.CustomersVoiceFile.ViewAttrs.Clear();
			Customers.CustomersVoiceFile.EditAttrs.Clear();

			// CustomersVoiceFile2
			Customers.CustomersVoiceFile2.CellCssStyle = "";
			Customers.CustomersVoiceFile2.CellCssClass = "";
			Customers.CustomersVoiceFile2.CellAttrs.Clear();
			Customers.CustomersVoiceFile2.ViewAttrs.Clear();
			Customers.CustomersVoiceFile2.EditAttrs.Clear();

			// CustomersBookDate
			Customers.CustomersBookDate.CellCssStyle = "";
			Customers.CustomersBookDate.CellCssClass = "";
			Customers.CustomersBookDate.CellAttrs.Clear();
			Customers.CustomersBookDate.ViewAttrs.Clear();
			Customers.CustomersBookDate.EditAttrs.Clear();

			// CustomersPhoneNumber
			Customers.CustomersPhoneNumber.CellCssStyle = "";
			Customers.CustomersPhoneNumber.CellCssClass = "";
			Customers.CustomersPhoneNumber.CellAttrs.Clear();
			Customers.CustomersPhoneNumber.ViewAttrs.Clear();
			Customers.CustomersPhoneNumber.EditAttrs.Clear();

			// CustomersGender
			Customers.CustomersGender.CellCssStyle = "";
			Customers.CustomersGender.CellCssClass = "";
			Customers.CustomersGender.CellAttrs.Clear();
			Customers.CustomersGender.ViewAttrs.Clear();
			Customers.CustomersGender.EditAttrs.Clear();

			// CustomersTitle
			Customers.CustomersTitle.CellCssStyle = "";
			Customers.CustomersTitle.CellCssClass = "";
			Customers.CustomersTitle.CellAttrs.Clear();
			Customers.CustomersTitle.ViewAttrs.Clear();
			Customers.CustomersTitle.EditAttrs.Clear();

			// CustomersFirstname
			Customers.CustomersFirstname.CellCssStyle = "";
			Customers.CustomersFirstname.CellCssClass = "";
			Customers.CustomersFirstname.CellAttrs.Clear();
			Customers.CustomersFirstname.ViewAttrs.Clear();
			Customers.CustomersFirstname.EditAttrs.Clear();

			// CustomersLastname
			Customers.CustomersLastname.CellCssStyle = "";
			Customers.CustomersLastname.CellCssClass = "";
			Customers.CustomersLastname.CellAttrs.Clear();
			Customers.CustomersLastname.ViewAttrs.Clear();
			Customers.CustomersLastname.EditAttrs.Clear();

			// CustomersBirthDate
			Customers.CustomersBirthDate.CellCssStyle = "";
			Customers.CustomersBirthDate.CellCssClass = "";
			Customers.CustomersBirthDate.CellAttrs.Clear();
			Customers.CustomersBirthDate.ViewAttrs.Clear();
			Customers.CustomersBirthDate.EditAttrs.Clear();

			// CustomersStreet
			Customers.CustomersStreet.CellCssStyle = "";
			Customers.CustomersStreet.CellCssClass = "";
			Customers.CustomersStreet.CellAttrs.Clear();
			Customers.CustomersStreet.ViewAttrs.Clear();
			Customers.CustomersStreet.EditAttrs.Clear();

			// CustomersZipCode
			Customers.CustomersZipCode.CellCssStyle = "";
			Customers.CustomersZipCode.CellCssClass = "";
			Customers.CustomersZipCode.CellAttrs.Clear();
			Customers.CustomersZipCode.ViewAttrs.Clear();
			Customers.CustomersZipCode.EditAttrs.Clear();

			// CustomersState
			Customers.CustomersState.CellCssStyle = "";
			Customers.CustomersState.CellCssClass = "";
			Customers.CustomersState.CellAttrs.Clear();
			Customers.CustomersState.ViewAttrs.Clear();
			Customers.CustomersState.EditAttrs.Clear();

			// CustomersCountry
			Customers.CustomersCountry.CellCssStyle = "";
			Customers.CustomersCountry.CellCssClass = "";
			Customers.CustomersCountry.CellAttrs.Clear();
			Customers.CustomersCountry.ViewAttrs.Clear();
			Customers.CustomersCountry.EditAttrs.Clear();

			// CustomersAreaCode
			Customers.CustomersAreaCode.CellCssStyle = "";
			Customers.CustomersAreaCode.CellCssClass = "";
			Customers.CustomersAreaCode.CellAttrs.Clear();
			Customers.CustomersAreaCode.ViewAttrs.Clear();
			Customers.CustomersAreaCode.EditAttrs.Clear();

			// CustomersPhone
			Customers.CustomersPhone.CellCssStyle = "";
			Customers.CustomersPhone.CellCssClass = "";
			Customers.CustomersPhone.CellAttrs.Clear();
			Customers.CustomersPhone.ViewAttrs.Clear();
			Customers.CustomersPhone.EditAttrs.Clear();

			// CustomersLotto
			Customers.CustomersLotto.CellCssStyle = "";
			Customers.CustomersLotto.CellCssClass = "";
			Customers.CustomersLotto.CellAttrs.Clear();
			Customers.CustomersLotto.ViewAttrs.Clear();
			Customers.CustomersLotto.EditAttrs.Clear();

			// CustomersEmail
			Customers.CustomersEmail.CellCssStyle = "";
			Customers.CustomersEmail.CellCssClass = "";
			Customers.CustomersEmail.CellAttrs.Clear();
			Customers.CustomersEmail.ViewAttrs.Clear();
			Customers.CustomersEmail.EditAttrs.Clear();

			// CustomersPass
			Customers.CustomersPass.CellCssStyle = "";
			Customers.CustomersPass.CellCssClass = "";
			Customers.CustomersPass.CellAttrs.Clear();
			Customers.CustomersPass.ViewAttrs.Clear();
			Customers.CustomersPass.EditAttrs.Clear();

			// CustomersBankName
			Customers.CustomersBankName.CellCssStyle = "";
			Customers.CustomersBankName.CellCssClass = "";
			Customers.CustomersBankName.CellAttrs.Clear();
			Customers.CustomersBankName.ViewAttrs.Clear();
			Customers.CustomersBankName.EditAttrs.Clear();

			// CustomersBankCode
			Customers.CustomersBankCode.CellCssStyle = "";
			Customers.CustomersBankCode.CellCssClass = "";
			Customers.CustomersBankCode.CellAttrs.Clear();
			Customers.CustomersBankCode.ViewAttrs.Clear();
			Customers.CustomersBankCode.EditAttrs.Clear();

			// CustomersAccountNumber
			Customers.CustomersAccountNumber.CellCssStyle = "";
			Customers.CustomersAccountNumber.CellCssClass = "";
			Customers.CustomersAccountNumber.CellAttrs.Clear();
			Customers.CustomersAccountNumber.ViewAttrs.Clear();
			Customers.CustomersAccountNumber.EditAttrs.Clear();

			// CustomersAccountOwner
			Customers.CustomersAccountOwner.CellCssStyle = "";
			Customers.CustomersAccountOwner.CellCssClass = "";
			Customers.CustomersAccountOwner.CellAttrs.Clear();
			Customers.CustomersAccountOwner.ViewAttrs.Clear();
			Customers.CustomersAccountOwner.EditAttrs.Clear();

			// CustomersPayAmount
			Customers.CustomersPayAmount.CellCssStyle = "";
			Customers.CustomersPayAmount.CellCssClass = "";
			Customers.CustomersPayAmount.CellAttrs.Clear();
			Customers.CustomersPayAmount.ViewAttrs.Clear();
			Customers.CustomersPayAmount.EditAttrs.Clear();

			// CustomersPayMonthPeriod
			Customers.CustomersPayMonthPeriod.CellCssStyle = "";
			Customers.CustomersPayMonthPeriod.CellCssClass = "";
			Customers.CustomersPayMonthPeriod.CellAttrs.Clear();
			Customers.CustomersPayMonthPeriod.ViewAttrs.Clear();
			Customers.CustomersPayMonthPeriod.EditAttrs.Clear();

			// CustomersIDNumber
			Customers.CustomersIDNumber.CellCssStyle = "";
			Customers.CustomersIDNumber.CellCssClass = "";
			Customers.CustomersIDNumber.CellAttrs.Clear();
			Customers.CustomersIDNumber.ViewAttrs.Clear();
			Customers.CustomersIDNumber.EditAttrs.Clear();

			// CustomersIDCity
			Customers.CustomersIDCity.CellCssStyle = "";
			Customers.CustomersIDCity.CellCssClass = "";
			Customers.CustomersIDCity.CellAttrs.Clear();
			Customers.CustomersIDCity.ViewAttrs.Clear();
			Customers.CustomersIDCity.EditAttrs.Clear();

			// CustomersIDDate
			Customers.CustomersIDDate.CellCssStyle = "";
			Customers.CustomersIDDate.CellCssClass = "";
			Customers.CustomersIDDate.CellAttrs.Clear();
			Customers.CustomersIDDate.ViewAttrs.Clear();
			Customers.CustomersIDDate.EditAttrs.Clear();

			// CustomersHasDog
			Customers.CustomersHasDog.CellCssStyle = "";
			Customers.CustomersHasDog.CellCssClass = "";
			Customers.CustomersHasDog.CellAttrs.Clear();
			Customers.CustomersHasDog.ViewAttrs.Clear();
			Customers.CustomersHasDog.EditAttrs.Clear();

			// CustomersDogsName
			Customers.CustomersDogsName.CellCssStyle = "";
			Customers.CustomersDogsName.CellCssClass = "";
			Customers.CustomersDogsName.CellAttrs.Clear();
			Customers.CustomersDogsName.ViewAttrs.Clear();
			Customers.CustomersDogsName.EditAttrs.Clear();

			// CustomersCancelDate
			Customers.CustomersCancelDate.CellCssStyle = "";
			Customers.CustomersCancelDate.CellCssClass = "";
			Customers.CustomersCancelDate.CellAttrs.Clear();
			Customers.CustomersCancelDate.ViewAttrs.Clear();
			Customers.CustomersCancelDate.EditAttrs.Clear();

			// CustomersBankOK
			Customers.CustomersBankOK.CellCssStyle = "";
			Customers.CustomersBankOK.CellCssClass = "";
			Customers.CustomersBankOK.CellAttrs.Clear();
			Customers.CustomersBankOK.ViewAttrs.Clear();
			Customers.CustomersBankOK.EditAttrs.Clear();

			// CustomersAddedDate
			Customers.CustomersAddedDate.CellCssStyle = "";
			Customers.CustomersAddedDate.CellCssClass = "";
			Customers.CustomersAddedDate.CellAttrs.Clear();
			Customers.CustomersAddedDate.ViewAttrs.Clear();
			Customers.CustomersAddedDate.EditAttrs.Clear();

			// CustomersLastIP
			Customers.CustomersLastIP.CellCssStyle = "";
			Customers.CustomersLastIP.CellCssClass = "";
			Customers.CustomersLastIP.CellAttrs.Clear();
			Customers.CustomersLastIP.ViewAttrs.Clear();
			Customers.CustomersLastIP.EditAttrs.Clear();

			// CustomersIsLocked
			Customers.CustomersIsLocked.CellCssStyle = "";
			Customers.CustomersIsLocked.CellCssClass = "";
			Customers.CustomersIsLocked.CellAttrs.Clear();
			Customers.CustomersIsLocked.ViewAttrs.Clear();
			Customers.CustomersIsLocked.EditAttrs.Clear();

			// CustomersArchive
			Customers.CustomersArchive.CellCssStyle = "";
			Customers.CustomersArchive.CellCssClass = "";
			Customers.CustomersArchive.CellAttrs.Clear();
			Customers.CustomersArchive.ViewAttrs.Clear();
			Customers.CustomersArchive.EditAttrs.Clear();

			// CustomersWashed
			Customers.CustomersWashed.CellCssStyle = "";
			Customers.CustomersWashed.CellCssClass = "";
			Customers.CustomersWashed.CellAttrs.Clear();
			Customers.CustomersWashed.ViewAttrs.Clear();
			Customers.CustomersWashed.EditAttrs.Clear();

			// CustomersCCAdmin
			Customers.CustomersCCAdmin.CellCssStyle = "";
			Customers.CustomersCCAdmin.CellCssClass = "";
			Customers.CustomersCCAdmin.CellAttrs.Clear();
			Customers.CustomersCCAdmin.ViewAttrs.Clear();
			Customers.CustomersCCAdmin.EditAttrs.Clear();
			// The view branch turns stored values into display text. Lookups replace IDs with
			// names, coded values become labels or icon HTML, and dates, times and numbers are
			// formatted. The add branch below builds input values and option lists instead.
			if (Customers.RowType == EW_ROWTYPE_VIEW) { // View row

				//
				// Render view codes
				//

				// CustomersCallType
				if (ew_NotEmpty(Customers.CustomersCallType.CurrentValue)) {
					// Lookup pattern for single-ID fields. A call type of 3 yields SELECT
					// [CallTypesType] FROM [CallTypes] WHERE ([CallTypesID] = 3) ORDER BY
					// [CallTypesID] Asc. The first row's name is shown, and without a row the raw
					// ID is shown.
					sFilterWrk = "[CallTypesID] = " + SqlIntValue(Customers.CustomersCallType.CurrentValue) + "";
				sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallTypesID] Asc";
				this.drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (this.drWrk.Read()) {
						Customers.CustomersCallType.ViewValue = this.drWrk["CallTypesType"];
					} else {
						Customers.CustomersCallType.ViewValue = Customers.CustomersCallType.CurrentValue;
					}
					// Each lookup closes its temporary reader before the next field opens another
					// on the same connection.
					Conn.CloseTempDataReader();
				} else {
					// An empty value becomes DBNull, which the following Convert.ToString turns
					// into an empty string.
					Customers.CustomersCallType.ViewValue = DBNull.Value;
				}
				// Upper-casing follows the lookup, so it applies to the looked-up name and to the
				// fallback ID alike.
				Customers.CustomersCallType.ViewValue = Convert.ToString(Customers.CustomersCallType.ViewValue).ToUpper();
				Customers.CustomersCallType.CssStyle = "";
				Customers.CustomersCallType.CssClass = "";
				Customers.CustomersCallType.ViewCustomAttributes = "";

				// CustomersCallcenter
				if (ew_NotEmpty(Customers.CustomersCallcenter.CurrentValue)) {
					sFilterWrk = "[CallcentersID] = " + SqlIntValue(Customers.CustomersCallcenter.CurrentValue) + "";
				sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				this.drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (this.drWrk.Read()) {
						Customers.CustomersCallcenter.ViewValue = this.drWrk["CallcentersName"];
					} else {
						Customers.CustomersCallcenter.ViewValue = Customers.CustomersCallcenter.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersCallcenter.ViewValue = DBNull.Value;
				}
				Customers.CustomersCallcenter.ViewValue = Convert.ToString(Customers.CustomersCallcenter.ViewValue).ToUpper();
				Customers.CustomersCallcenter.CssStyle = "";
				Customers.CustomersCallcenter.CssClass = "";
				Customers.CustomersCallcenter.ViewCustomAttributes = "";

				// CustomersProduct
				if (ew_NotEmpty(Customers.CustomersProduct.CurrentValue)) {
					// The product field holds a comma-separated list of IDs. Each one is trimmed
					// and turned into an OR term, so "1, 3" gives [ProductsID] = 1 OR [ProductsID]
					// = 3.
					arwrk =  Convert.ToString(Customers.CustomersProduct.CurrentValue).Split(new char[] {','});
				sFilterWrk = "";
					foreach (string arwrkitem  in  arwrk) {
						if (sFilterWrk != "") sFilterWrk += " OR ";
						sFilterWrk += "[ProductsID] = " + SqlIntValue(arwrkitem.Trim()) + "";
					}
				sSqlWrk = "SELECT [ProductsName] FROM [Products]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				// This clause keeps products whose ProductsCallcenters list contains the
				// customer's call center as a whole element. For call center 4 it accepts "2,4,7",
				// "2,4", "4,7" and "4", but not "14,5". The value goes through ew_AdjustSql before
				// being placed inside quotes.
				sWhereWrk += "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(Convert.ToString(Customers.CustomersCallcenter.CurrentValue)) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(Convert.ToString(Customers.CustomersCallcenter.CurrentValue)) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(Convert.ToString(Customers.CustomersCallcenter.CurrentValue)) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(Convert.ToString(Customers.CustomersCallcenter.CurrentValue)) + "')";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					// The OR chain of IDs is wrapped in parentheses before being ANDed, so it does
					// not bind with the call-center clause.
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [ProductsName] Asc";
				// GetRows returns every matching product, ordered by name, and the loop
				// concatenates their names.
				this.RsWrk = Conn.GetRows(sSqlWrk);
					Customers.CustomersProduct.ViewValue = "";
					for (int rswrkid = 0; rswrkid <= RsWrk.Count - 1; rswrkid++) {
						odwrk =  (OrderedDictionary) RsWrk[rswrkid];
						Customers.CustomersProduct.ViewValue = string.Concat(Customers.CustomersProduct.ViewValue, odwrk["ProductsName"]);
						// The separator goes only between names. For three products,
						// ew_ViewOptionSeparator is added with index 0 after the first name and
						// index 1 after the second.
						if (rswrkid < RsWrk.Count - 1)
							Customers.CustomersProduct.ViewValue += ew_ViewOptionSeparator(rswrkid);
					}
				} else {
					Customers.CustomersProduct.ViewValue = DBNull.Value;
				}
				Customers.CustomersProduct.ViewValue = Convert.ToString(Customers.CustomersProduct.ViewValue).ToUpper();
				Customers.CustomersProduct.CssStyle = "";
				Customers.CustomersProduct.CssClass = "";
				Customers.CustomersProduct.ViewCustomAttributes = "";

				// CustomersCampaign
				if (ew_NotEmpty(Customers.CustomersCampaign.CurrentValue)) {
					sFilterWrk = "[CampaignsID] = " + SqlIntValue(Customers.CustomersCampaign.CurrentValue) + "";
				sSqlWrk = "SELECT [CampaignsName] FROM [Campaigns]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CampaignsName] Asc";
				this.drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (this.drWrk.Read()) {
						Customers.CustomersCampaign.ViewValue = this.drWrk["CampaignsName"];
					} else {
						Customers.CustomersCampaign.ViewValue = Customers.CustomersCampaign.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersCampaign.ViewValue = DBNull.Value;
				}
				// The campaign name is trimmed rather than upper-cased.
				Customers.CustomersCampaign.ViewValue = Convert.ToString(Customers.CustomersCampaign.ViewValue).Trim();
				Customers.CustomersCampaign.CssStyle = "";
				Customers.CustomersCampaign.CssClass = "";
				Customers.CustomersCampaign.ViewCustomAttributes = "";

				// CustomersOrigin
				Customers.CustomersOrigin.ViewValue = Customers.CustomersOrigin.CurrentValue;
				// Origin has no lookup. The stored text is shown trimmed.
				Customers.CustomersOrigin.ViewValue = Convert.ToString(Customers.CustomersOrigin.ViewValue).Trim();
				Customers.CustomersOrigin.CssStyle = "";
				Customers.CustomersOrigin.CssClass = "";
				Customers.CustomersOrigin.ViewCustomAttributes = "";

				// CustomersAGAgent
				if (ew_NotEmpty(Customers.CustomersAGAgent.CurrentValue)) {
					// The agent lookup accepts only admins of level 5 or 1 and shows the name,
					// then ew_ValueSeparator(0), then the nickname. An ID with no match, including
					// one at another level, falls back to the raw ID.
					sFilterWrk = "[AdminsID] = " + SqlIntValue(Customers.CustomersAGAgent.CurrentValue) + "";
				sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([AdminsLevel] = 5 OR [AdminsLevel] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
				this.drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (this.drWrk.Read()) {
						Customers.CustomersAGAgent.ViewValue = this.drWrk["AdminsName"];
						Customers.CustomersAGAgent.ViewValue += ew_ValueSeparator(0) + this.drWrk["AdminsNickname"];
					} else {
						Customers.CustomersAGAgent.ViewValue = Customers.CustomersAGAgent.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersAGAgent.ViewValue = DBNull.Value;
				}
				Customers.CustomersAGAgent.ViewValue = Convert.ToString(Customers.CustomersAGAgent.ViewValue).ToUpper();
				Customers.CustomersAGAgent.CssStyle = "";
				Customers.CustomersAGAgent.CssClass = "";
				Customers.CustomersAGAgent.ViewCustomAttributes = "";

				// CustomersAGCallDate
				Customers.CustomersAGCallDate.ViewValue = Customers.CustomersAGCallDate.CurrentValue;
				// Dates use format code 7 here and in the add branch. AddRow reverses them with
				// ew_UnFormatDateTime(..., 7), so the codes must stay in step.
				Customers.CustomersAGCallDate.ViewValue = ew_FormatDateTime(Customers.CustomersAGCallDate.ViewValue, 7);
				Customers.CustomersAGCallDate.CssStyle = "";
				Customers.CustomersAGCallDate.CssClass = "";
				Customers.CustomersAGCallDate.ViewCustomAttributes = "";

				// CustomersAGCallTime
				Customers.CustomersAGCallTime.ViewValue = Customers.CustomersAGCallTime.CurrentValue;
				// Times use format code 3, matched by ew_UnFormatTime(..., 3) in AddRow.
				Customers.CustomersAGCallTime.ViewValue = ew_FormatTime(Customers.CustomersAGCallTime.ViewValue, 3);
				Customers.CustomersAGCallTime.CssStyle = "";
				Customers.CustomersAGCallTime.CssClass = "";
				Customers.CustomersAGCallTime.ViewCustomAttributes = "";

				// CustomersAGResult
				if (!Convert.IsDBNull(Customers.CustomersAGResult.CurrentValue)) {
					// Agent result codes 0 to 5 map to a non-breaking space or an icon image. Any
					// other code shows as stored, and DBNull stays DBNull.
					switch (Convert.ToString(Customers.CustomersAGResult.CurrentValue)) {
					  case "0":
						Customers.CustomersAGResult.ViewValue = "&nbsp;";
						break;
					  case "1":
						Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-OK\">";
						// For agent code 1 the icon also reflects the QC result: QC 1 switches it
						// to the AGQC-OK image and QC 3 to AGQC-ST. Other QC values keep AG-OK.
						if (ew_SameStr(Customers.CustomersQCResult.CurrentValue, "1")) {
							Customers.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
						}
						if (ew_SameStr(Customers.CustomersQCResult.CurrentValue, "3")) {
							Customers.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
						}
						break;
					  case "2":
						Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-NE\">";
						break;
					  case "3":
						Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-KI.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-KI\">";
						break;
					  case "4":
						Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-FN.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-FN\">";
						break;
					  case "5":
						Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-WV\">";
						break;
					  default:
                        Customers.CustomersAGResult.ViewValue = Customers.CustomersAGResult.CurrentValue;
                        break;
					}
				} else {
					Customers.CustomersAGResult.ViewValue = DBNull.Value;
				}
				// The result column is bold and centred, as are the QC result, bank status, dog,
				// lock and archive columns below.
				Customers.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersAGResult.CssClass = "";
				Customers.CustomersAGResult.ViewCustomAttributes = "";

				// CustomersAGAgainDate
				Customers.CustomersAGAgainDate.ViewValue = Customers.CustomersAGAgainDate.CurrentValue;
				Customers.CustomersAGAgainDate.ViewValue = ew_FormatDateTime(Customers.CustomersAGAgainDate.ViewValue, 7);
				Customers.CustomersAGAgainDate.CssStyle = "";
				Customers.CustomersAGAgainDate.CssClass = "";
				Customers.CustomersAGAgainDate.ViewCustomAttributes = "";

				// CustomersAGAgainTime
				Customers.CustomersAGAgainTime.ViewValue = Customers.CustomersAGAgainTime.CurrentValue;
				Customers.CustomersAGAgainTime.ViewValue = ew_FormatTime(Customers.CustomersAGAgainTime.ViewValue, 3);
				Customers.CustomersAGAgainTime.CssStyle = "";
				Customers.CustomersAGAgainTime.CssClass = "";
				Customers.CustomersAGAgainTime.ViewCustomAttributes = "";

				// CustomersAGRemarks
				Customers.CustomersAGRemarks.ViewValue = Customers.CustomersAGRemarks.CurrentValue;
				Customers.CustomersAGRemarks.ViewValue = Convert.ToString(Customers.CustomersAGRemarks.ViewValue).Trim();
				Customers.CustomersAGRemarks.CssStyle = "";
				Customers.CustomersAGRemarks.CssClass = "";
				Customers.CustomersAGRemarks.ViewCustomAttributes = "";

				// CustomersQCAgent
				if (ew_NotEmpty(Customers.CustomersQCAgent.CurrentValue)) {
					sFilterWrk = "[AdminsID] = " + SqlIntValue(Customers.CustomersQCAgent.CurrentValue) + "";
				sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				// QC agents must be level 8 or 3 and active. Only the name is shown, whereas the
				// agent lookup above also appends the nickname.
				sWhereWrk += "(([AdminsLevel] = 8 OR [AdminsLevel] = 3) AND [AdminsActive] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
				this.drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (this.drWrk.Read()) {
						Customers.CustomersQCAgent.ViewValue = this.drWrk["AdminsName"];
					} else {
						Customers.CustomersQCAgent.ViewValue = Customers.CustomersQCAgent.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersQCAgent.ViewValue = DBNull.Value;
				}
				Customers.CustomersQCAgent.ViewValue = Convert.ToString(Customers.CustomersQCAgent.ViewValue).ToUpper();
				Customers.CustomersQCAgent.CssStyle = "";
				Customers.CustomersQCAgent.CssClass = "";
				Customers.CustomersQCAgent.ViewCustomAttributes = "";

				// CustomersQCCallDate
				Customers.CustomersQCCallDate.ViewValue = Customers.CustomersQCCallDate.CurrentValue;
				Customers.CustomersQCCallDate.ViewValue = ew_FormatDateTime(Customers.CustomersQCCallDate.ViewValue, 7);
				Customers.CustomersQCCallDate.CssStyle = "";
				Customers.CustomersQCCallDate.CssClass = "";
				Customers.CustomersQCCallDate.ViewCustomAttributes = "";

				// CustomersQCCallTime
				Customers.CustomersQCCallTime.ViewValue = Customers.CustomersQCCallTime.CurrentValue;
				Customers.CustomersQCCallTime.ViewValue = ew_FormatTime(Customers.CustomersQCCallTime.ViewValue, 3);
				Customers.CustomersQCCallTime.CssStyle = "";
				Customers.CustomersQCCallTime.CssClass = "";
				Customers.CustomersQCCallTime.ViewCustomAttributes = "";

				// CustomersQCResult
				if (!Convert.IsDBNull(Customers.CustomersQCResult.CurrentValue)) {
					switch (Convert.ToString(Customers.CustomersQCResult.CurrentValue)) {
					  case "0":
						Customers.CustomersQCResult.ViewValue = "&nbsp;";
						break;
					  case "1":
						Customers.CustomersQCResult.ViewValue = "<img src=\"images/QC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
						break;
					  case "2":
						Customers.CustomersQCResult.ViewValue = "<img src=\"images/QC-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-NE\">";
						break;
					  case "3":
						Customers.CustomersQCResult.ViewValue = "<img src=\"images/QC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
						break;
					  case "4":
						Customers.CustomersQCResult.ViewValue = "<img src=\"images/QC-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-WV\">";
						break;
					  case "5":
						Customers.CustomersQCResult.ViewValue = "<img src=\"images/QC-EV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-EV\">";
						break;
					  default:
						Customers.CustomersQCResult.ViewValue = Customers.CustomersQCResult.CurrentValue;
                        break;
					}
				} else {
					Customers.CustomersQCResult.ViewValue = DBNull.Value;
				}
				Customers.CustomersQCResult.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersQCResult.CssClass = "";
				Customers.CustomersQCResult.ViewCustomAttributes = "";

				// CustomersQCAgainDate
				Customers.CustomersQCAgainDate.ViewValue = Customers.CustomersQCAgainDate.CurrentValue;
				Customers.CustomersQCAgainDate.ViewValue = ew_FormatDateTime(Customers.CustomersQCAgainDate.ViewValue, 7);
				Customers.CustomersQCAgainDate.CssStyle = "";
				Customers.CustomersQCAgainDate.CssClass = "";
				Customers.CustomersQCAgainDate.ViewCustomAttributes = "";

				// CustomersQCAgainTime
				Customers.CustomersQCAgainTime.ViewValue = Customers.CustomersQCAgainTime.CurrentValue;
				Customers.CustomersQCAgainTime.ViewValue = ew_FormatTime(Customers.CustomersQCAgainTime.ViewValue, 3);
				Customers.CustomersQCAgainTime.CssStyle = "";
				Customers.CustomersQCAgainTime.CssClass = "";
				Customers.CustomersQCAgainTime.ViewCustomAttributes = "";

				// CustomersQCRemarks
				Customers.CustomersQCRemarks.ViewValue = Customers.CustomersQCRemarks.CurrentValue;
				Customers.CustomersQCRemarks.ViewValue = Convert.ToString(Customers.CustomersQCRemarks.ViewValue).Trim();
				Customers.CustomersQCRemarks.CssStyle = "";
				Customers.CustomersQCRemarks.CssClass = "";
				Customers.CustomersQCRemarks.ViewCustomAttributes = "";

				// CustomersVoiceFile
				if (!Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.DbValue)) {
					// A voice file shows its stored file name in lower case, or an empty string
					// when none is stored.
					Customers.CustomersVoiceFile.ViewValue = Customers.CustomersVoiceFile.Upload.DbValue;
				} else {
					Customers.CustomersVoiceFile.ViewValue = "";
				}
				Customers.CustomersVoiceFile.ViewValue = Convert.ToString(Customers.CustomersVoiceFile.ViewValue).ToLower();
				Customers.CustomersVoiceFile.CssStyle = "";
				Customers.CustomersVoiceFile.CssClass = "";
				Customers.CustomersVoiceFile.ViewCustomAttributes = "";

				// CustomersVoiceFile2
				if (!Convert.IsDBNull(Customers.CustomersVoiceFile2.Upload.DbValue)) {
					Customers.CustomersVoiceFile2.ViewValue = Customers.CustomersVoiceFile2.Upload.DbValue;
				} else {
					Customers.CustomersVoiceFile2.ViewValue = "";
				}
				Customers.CustomersVoiceFile2.ViewValue = Convert.ToString(Customers.CustomersVoiceFile2.ViewValue).ToLower();
				Customers.CustomersVoiceFile2.CssStyle = "";
				Customers.CustomersVoiceFile2.CssClass = "";
				Customers.CustomersVoiceFile2.ViewCustomAttributes = "";

				// CustomersBookDate
				Customers.CustomersBookDate.ViewValue = Customers.CustomersBookDate.CurrentValue;
				Customers.CustomersBookDate.ViewValue = ew_FormatDateTime(Customers.CustomersBookDate.ViewValue, 7);
				Customers.CustomersBookDate.CssStyle = "";
				Customers.CustomersBookDate.CssClass = "";
				Customers.CustomersBookDate.ViewCustomAttributes = "";

				// CustomersPhoneNumber
				Customers.CustomersPhoneNumber.ViewValue = Customers.CustomersPhoneNumber.CurrentValue;
				Customers.CustomersPhoneNumber.ViewValue = Convert.ToString(Customers.CustomersPhoneNumber.ViewValue).Trim();
				Customers.CustomersPhoneNumber.CssStyle = "";
				Customers.CustomersPhoneNumber.CssClass = "";
				Customers.CustomersPhoneNumber.ViewCustomAttributes = "";

				// CustomersGender
				if (!Convert.IsDBNull(Customers.CustomersGender.CurrentValue)) {
					// Gender codes 1 to 3 map to the same labels the add branch offers in its
					// option list. Other values show as stored, and DBNull stays DBNull.
					switch (Convert.ToString(Customers.CustomersGender.CurrentValue)) {
					  case "1":
						Customers.CustomersGender.ViewValue = "Herr";
						break;
					  case "2":
						Customers.CustomersGender.ViewValue = "Frau";
						break;
					  case "3":
						Customers.CustomersGender.ViewValue = "Firma";
						break;
					  default:
                        Customers.CustomersGender.ViewValue = Customers.CustomersGender.CurrentValue;
                        break;
					}
				} else {
					Customers.CustomersGender.ViewValue = DBNull.Value;
				}
				Customers.CustomersGender.CssStyle = "";
				Customers.CustomersGender.CssClass = "";
				Customers.CustomersGender.ViewCustomAttributes = "";

				// CustomersTitle
				Customers.CustomersTitle.ViewValue = Customers.CustomersTitle.CurrentValue;
				Customers.CustomersTitle.ViewValue = Convert.ToString(Customers.CustomersTitle.ViewValue).Trim();
				Customers.CustomersTitle.CssStyle = "";
				Customers.CustomersTitle.CssClass = "";
				Customers.CustomersTitle.ViewCustomAttributes = "";

				// CustomersFirstname
				Customers.CustomersFirstname.ViewValue = Customers.CustomersFirstname.CurrentValue;
				Customers.CustomersFirstname.ViewValue = Convert.ToString(Customers.CustomersFirstname.ViewValue).ToUpper();
				Customers.CustomersFirstname.CssStyle = "";
				Customers.CustomersFirstname.CssClass = "";
				Customers.CustomersFirstname.ViewCustomAttributes = "";

				// CustomersLastname
				Customers.CustomersLastname.ViewValue = Customers.CustomersLastname.CurrentValue;
				Customers.CustomersLastname.ViewValue = Convert.ToString(Customers.CustomersLastname.ViewValue).ToUpper();
				Customers.CustomersLastname.CssStyle = "";
				Customers.CustomersLastname.CssClass = "";
				Customers.CustomersLastname.ViewCustomAttributes = "";

				// CustomersBirthDate
				Customers.CustomersBirthDate.ViewValue = Customers.CustomersBirthDate.CurrentValue;
				Customers.CustomersBirthDate.ViewValue = ew_FormatDateTime(Customers.CustomersBirthDate.ViewValue, 7);
				Customers.CustomersBirthDate.CssStyle = "";
				Customers.CustomersBirthDate.CssClass = "";
				Customers.CustomersBirthDate.ViewCustomAttributes = "";

				// CustomersStreet
				Customers.CustomersStreet.ViewValue = Customers.CustomersStreet.CurrentValue;
				Customers.CustomersStreet.ViewValue = Convert.ToString(Customers.CustomersStreet.ViewValue).ToUpper();
				Customers.CustomersStreet.CssStyle = "";
				Customers.CustomersStreet.CssClass = "";
				Customers.CustomersStreet.ViewCustomAttributes = "";

				// CustomersZipCode
				Customers.CustomersZipCode.ViewValue = Customers.CustomersZipCode.CurrentValue;
				Customers.CustomersZipCode.ViewValue = Convert.ToString(Customers.CustomersZipCode.ViewValue).Trim();
				Customers.CustomersZipCode.CssStyle = "";
				Customers.CustomersZipCode.CssClass = "";
				Customers.CustomersZipCode.ViewCustomAttributes = "";

				// CustomersState
				Customers.CustomersState.ViewValue = Customers.CustomersState.CurrentValue;
				Customers.CustomersState.ViewValue = Convert.ToString(Customers.CustomersState.ViewValue).ToUpper();
				Customers.CustomersState.CssStyle = "";
				Customers.CustomersState.CssClass = "";
				Customers.CustomersState.ViewCustomAttributes = "";

				// CustomersCountry
				Customers.CustomersCountry.ViewValue = Customers.CustomersCountry.CurrentValue;
				Customers.CustomersCountry.ViewValue = Convert.ToString(Customers.CustomersCountry.ViewValue).ToUpper();
				Customers.CustomersCountry.CssStyle = "";
				Customers.CustomersCountry.CssClass = "";
				Customers.CustomersCountry.ViewCustomAttributes = "";

				// CustomersAreaCode
				Customers.CustomersAreaCode.ViewValue = Customers.CustomersAreaCode.CurrentValue;
				Customers.CustomersAreaCode.ViewValue = Convert.ToString(Customers.CustomersAreaCode.ViewValue).Trim();
				Customers.CustomersAreaCode.CssStyle = "";
				Customers.CustomersAreaCode.CssClass = "";
				Customers.CustomersAreaCode.ViewCustomAttributes = "";

				// CustomersPhone
				Customers.CustomersPhone.ViewValue = Customers.CustomersPhone.CurrentValue;
				Customers.CustomersPhone.ViewValue = Convert.ToString(Customers.CustomersPhone.ViewValue).Trim();
				Customers.CustomersPhone.CssStyle = "";
				Customers.CustomersPhone.CssClass = "";
				Customers.CustomersPhone.ViewCustomAttributes = "";

				// CustomersLotto
				Customers.CustomersLotto.ViewValue = Customers.CustomersLotto.CurrentValue;
				Customers.CustomersLotto.ViewValue = Convert.ToString(Customers.CustomersLotto.ViewValue).Trim();
				Customers.CustomersLotto.CssStyle = "";
				Customers.CustomersLotto.CssClass = "";
				Customers.CustomersLotto.ViewCustomAttributes = "";

				// CustomersEmail
				Customers.CustomersEmail.ViewValue = Customers.CustomersEmail.CurrentValue;
				Customers.CustomersEmail.ViewValue = Convert.ToString(Customers.CustomersEmail.ViewValue).ToLower();
				Customers.CustomersEmail.CssStyle = "";
				Customers.CustomersEmail.CssClass = "";
				Customers.CustomersEmail.ViewCustomAttributes = "";

				// CustomersPass
				Customers.CustomersPass.ViewValue = Customers.CustomersPass.CurrentValue;
				Customers.CustomersPass.ViewValue = Convert.ToString(Customers.CustomersPass.ViewValue).Trim();
				Customers.CustomersPass.CssStyle = "";
				Customers.CustomersPass.CssClass = "";
				Customers.CustomersPass.ViewCustomAttributes = "";

				// CustomersBankName
				Customers.CustomersBankName.ViewValue = Customers.CustomersBankName.CurrentValue;
				Customers.CustomersBankName.ViewValue = Convert.ToString(Customers.CustomersBankName.ViewValue).ToUpper();
				Customers.CustomersBankName.CssStyle = "";
				Customers.CustomersBankName.CssClass = "";
				Customers.CustomersBankName.ViewCustomAttributes = "";

				// CustomersBankCode
				Customers.CustomersBankCode.ViewValue = Customers.CustomersBankCode.CurrentValue;
				Customers.CustomersBankCode.ViewValue = Convert.ToString(Customers.CustomersBankCode.ViewValue).Trim();
				Customers.CustomersBankCode.CssStyle = "";
				Customers.CustomersBankCode.CssClass = "";
				Customers.CustomersBankCode.ViewCustomAttributes = "";

				// CustomersAccountNumber
				Customers.CustomersAccountNumber.ViewValue = Customers.CustomersAccountNumber.CurrentValue;
				Customers.CustomersAccountNumber.ViewValue = Convert.ToString(Customers.CustomersAccountNumber.ViewValue).Trim();
				Customers.CustomersAccountNumber.CssStyle = "";
				Customers.CustomersAccountNumber.CssClass = "";
				Customers.CustomersAccountNumber.ViewCustomAttributes = "";

				// CustomersAccountOwner
				Customers.CustomersAccountOwner.ViewValue = Customers.CustomersAccountOwner.CurrentValue;
				Customers.CustomersAccountOwner.ViewValue = Convert.ToString(Customers.CustomersAccountOwner.ViewValue).ToUpper();
				Customers.CustomersAccountOwner.CssStyle = "";
				Customers.CustomersAccountOwner.CssClass = "";
				Customers.CustomersAccountOwner.ViewCustomAttributes = "";

				// CustomersPayAmount
				Customers.CustomersPayAmount.ViewValue = Customers.CustomersPayAmount.CurrentValue;
				// The amount is shown with two decimals. The three TriState arguments are all
				// UseDefault.
				Customers.CustomersPayAmount.ViewValue = ew_FormatNumber(Customers.CustomersPayAmount.ViewValue, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
				Customers.CustomersPayAmount.CssStyle = "text-align:right;";
				Customers.CustomersPayAmount.CssClass = "";
				Customers.CustomersPayAmount.ViewCustomAttributes = "";

				// CustomersPayMonthPeriod
				if (!Convert.IsDBNull(Customers.CustomersPayMonthPeriod.CurrentValue)) {
					// Period codes 1 to 12 display as the same text. Values outside that range
					// show as stored.
					switch (Convert.ToString(Customers.CustomersPayMonthPeriod.CurrentValue)) {
					  case "1":
						Customers.CustomersPayMonthPeriod.ViewValue = "1";
						break;
					  case "2":
						Customers.CustomersPayMonthPeriod.ViewValue = "2";
						break;
					  case "3":
						Customers.CustomersPayMonthPeriod.ViewValue = "3";
						break;
					  case "4":
						Customers.CustomersPayMonthPeriod.ViewValue = "4";
						break;
					  case "5":
						Customers.CustomersPayMonthPeriod.ViewValue = "5";
						break;
					  case "6":
						Customers.CustomersPayMonthPeriod.ViewValue = "6";
						break;
					  case "7":
						Customers.CustomersPayMonthPeriod.ViewValue = "7";
						break;
					  case "8":
						Customers.CustomersPayMonthPeriod.ViewValue = "8";
						break;
					  case "9":
						Customers.CustomersPayMonthPeriod.ViewValue = "9";
						break;
					  case "10":
						Customers.CustomersPayMonthPeriod.ViewValue = "10";
						break;
					  case "11":
						Customers.CustomersPayMonthPeriod.ViewValue = "11";
						break;
					  case "12":
						Customers.CustomersPayMonthPeriod.ViewValue = "12";
						break;
					  default:
                        Customers.CustomersPayMonthPeriod.ViewValue = Customers.CustomersPayMonthPeriod.CurrentValue;
                        break;
					}
				} else {
					Customers.CustomersPayMonthPeriod.ViewValue = DBNull.Value;
				}
				Customers.CustomersPayMonthPeriod.CssStyle = "text-align:right;";
				Customers.CustomersPayMonthPeriod.CssClass = "";
				Customers.CustomersPayMonthPeriod.ViewCustomAttributes = "";

				// CustomersIDNumber
				Customers.CustomersIDNumber.ViewValue = Customers.CustomersIDNumber.CurrentValue;
				Customers.CustomersIDNumber.ViewValue = Convert.ToString(Customers.CustomersIDNumber.ViewValue).Trim();
				Customers.CustomersIDNumber.CssStyle = "";
				Customers.CustomersIDNumber.CssClass = "";
				Customers.CustomersIDNumber.ViewCustomAttributes = "";

				// CustomersIDCity
				Customers.CustomersIDCity.ViewValue = Customers.CustomersIDCity.CurrentValue;
				Customers.CustomersIDCity.ViewValue = Convert.ToString(Customers.CustomersIDCity.ViewValue).Trim();
				Customers.CustomersIDCity.CssStyle = "";
				Customers.CustomersIDCity.CssClass = "";
				Customers.CustomersIDCity.ViewCustomAttributes = "";

				// CustomersIDDate
				Customers.CustomersIDDate.ViewValue = Customers.CustomersIDDate.CurrentValue;
				Customers.CustomersIDDate.ViewValue = ew_FormatDateTime(Customers.CustomersIDDate.ViewValue, 7);
				Customers.CustomersIDDate.CssStyle = "";
				Customers.CustomersIDDate.CssClass = "";
				Customers.CustomersIDDate.ViewCustomAttributes = "";

				// CustomersHasDog
				if (Convert.ToString(Customers.CustomersHasDog.CurrentValue) == "1") {
					Customers.CustomersHasDog.ViewValue = "+";
				} else {
					Customers.CustomersHasDog.ViewValue = "-";
				}
				Customers.CustomersHasDog.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersHasDog.CssClass = "";
				Customers.CustomersHasDog.ViewCustomAttributes = "";

				// CustomersDogsName
				Customers.CustomersDogsName.ViewValue = Customers.CustomersDogsName.CurrentValue;
				Customers.CustomersDogsName.ViewValue = Convert.ToString(Customers.CustomersDogsName.ViewValue).ToUpper();
				Customers.CustomersDogsName.CssStyle = "";
				Customers.CustomersDogsName.CssClass = "";
				Customers.CustomersDogsName.ViewCustomAttributes = "";

				// CustomersCancelDate
				Customers.CustomersCancelDate.ViewValue = Customers.CustomersCancelDate.CurrentValue;
				Customers.CustomersCancelDate.ViewValue = ew_FormatDateTime(Customers.CustomersCancelDate.ViewValue, 7);
				Customers.CustomersCancelDate.CssStyle = "";
				Customers.CustomersCancelDate.CssClass = "";
				Customers.CustomersCancelDate.ViewCustomAttributes = "";

				// CustomersBankOK
				if (!Convert.IsDBNull(Customers.CustomersBankOK.CurrentValue)) {
					// Bank status codes 0 to 5 map to a non-breaking space or an icon, the same
					// scheme as the result fields.
					switch (Convert.ToString(Customers.CustomersBankOK.CurrentValue)) {
					  case "0":
						Customers.CustomersBankOK.ViewValue = "&nbsp;";
						break;
					  case "1":
						Customers.CustomersBankOK.ViewValue = "<img src=\"images/Bank-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-OK\">";
						break;
					  case "2":
						Customers.CustomersBankOK.ViewValue = "<img src=\"images/Post-WDR.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Post-WDR\">";
						break;
					  case "3":
						Customers.CustomersBankOK.ViewValue = "<img src=\"images/Bank-WDR.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-WDR\">";
						break;
					  case "4":
						Customers.CustomersBankOK.ViewValue = "<img src=\"images/Bank-RLS.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-RLS\">";
						break;
					  case "5":
						Customers.CustomersBankOK.ViewValue = "<img src=\"images/smileyblack.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Blacklist\">";
						break;
					  default:
                        Customers.CustomersBankOK.ViewValue = Customers.CustomersBankOK.CurrentValue;
                        break;
					}
				} else {
					Customers.CustomersBankOK.ViewValue = DBNull.Value;
				}
				Customers.CustomersBankOK.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersBankOK.CssClass = "";
				Customers.CustomersBankOK.ViewCustomAttributes = "";

				// CustomersAddedDate
				Customers.CustomersAddedDate.ViewValue = Customers.CustomersAddedDate.CurrentValue;
				Customers.CustomersAddedDate.ViewValue = ew_FormatDateTime(Customers.CustomersAddedDate.ViewValue, 7);
				Customers.CustomersAddedDate.CssStyle = "";
				Customers.CustomersAddedDate.CssClass = "";
				Customers.CustomersAddedDate.ViewCustomAttributes = "";

				// CustomersLastIP
				Customers.CustomersLastIP.ViewValue = Customers.CustomersLastIP.CurrentValue;
				Customers.CustomersLastIP.CssStyle = "";
				Customers.CustomersLastIP.CssClass = "";
				Customers.CustomersLastIP.ViewCustomAttributes = "";

				// CustomersIsLocked
				if (Convert.ToString(Customers.CustomersIsLocked.CurrentValue) == "1") {
					Customers.CustomersIsLocked.ViewValue = "+";
				} else {
					Customers.CustomersIsLocked.ViewValue = "-";
				}
				Customers.CustomersIsLocked.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersIsLocked.CssClass = "";
				Customers.CustomersIsLocked.ViewCustomAttributes = "";

				// CustomersArchive
				if (Convert.ToString(Customers.CustomersArchive.CurrentValue) == "1") {
					Customers.CustomersArchive.ViewValue = "+";
				} else {
					Customers.CustomersArchive.ViewValue = "-";
				}
				Customers.CustomersArchive.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersArchive.CssClass = "";
				Customers.CustomersArchive.ViewCustomAttributes = "";

				// CustomersWashed
				if (Convert.ToString(Customers.CustomersWashed.CurrentValue) == "1") {
					Customers.CustomersWashed.ViewValue = "+";
				} else {
					Customers.CustomersWashed.ViewValue = "-";
				}
				Customers.CustomersWashed.CssStyle = "";
				Customers.CustomersWashed.CssClass = "";
				Customers.CustomersWashed.ViewCustomAttributes = "";

				// CustomersCCAdmin
				if (ew_NotEmpty(Customers.CustomersCCAdmin.CurrentValue)) {
					sFilterWrk = "[AdminsID] = " + SqlIntValue(Customers.CustomersCCAdmin.CurrentValue) + "";
				sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				// The account admin lookup only names level-1 admins. Any other ID is shown raw
				// and upper-cased.
				sWhereWrk += "([AdminsLevel] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
				this.drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (this.drWrk.Read()) {
						Customers.CustomersCCAdmin.ViewValue = this.drWrk["AdminsName"];
					} else {
						Customers.CustomersCCAdmin.ViewValue = Customers.CustomersCCAdmin.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersCCAdmin.ViewValue = DBNull.Value;
				}
				Customers.CustomersCCAdmin.ViewValue = Convert.ToString(Customers.CustomersCCAdmin.ViewValue).ToUpper();
				Customers.CustomersCCAdmin.CssStyle = "";
				Customers.CustomersCCAdmin.CssClass = "";
				Customers.CustomersCCAdmin.ViewCustomAttributes = "";

				//
				// Render link tooltip
				//

				// CustomersCallType
				Customers.CustomersCallType.HrefValue = "";
				Customers.CustomersCallType.TooltipValue = "";

				// CustomersCallcenter
				Customers.CustomersCallcenter.HrefValue = "";
				Customers.CustomersCallcenter.TooltipValue = "";

				// CustomersProduct
				Customers.CustomersProduct.HrefValue = "";
				Customers.CustomersProduct.TooltipValue = "";

				// CustomersCampaign
				Customers.CustomersCampaign.HrefValue = "";
				Customers.CustomersCampaign.TooltipValue = "";

				// CustomersOrigin
				Customers.CustomersOrigin.HrefValue = "";
				Customers.CustomersOrigin.TooltipValue = "";

				// CustomersAGAgent
				Customers.CustomersAGAgent.HrefValue = "";
				Customers.CustomersAGAgent.TooltipValue = "";

				// CustomersAGCallDate
				Customers.CustomersAGCallDate.HrefValue = "";
				Customers.CustomersAGCallDate.TooltipValue = "";

				// CustomersAGCallTime
				Customers.CustomersAGCallTime.HrefValue = "";
				Customers.CustomersAGCallTime.TooltipValue = "";

				// CustomersAGResult
				Customers.CustomersAGResult.HrefValue = "";
				Customers.CustomersAGResult.TooltipValue = "";

				// CustomersAGAgainDate
				Customers.CustomersAGAgainDate.HrefValue = "";
				Customers.CustomersAGAgainDate.TooltipValue = "";

				// CustomersAGAgainTime
				Customers.CustomersAGAgainTime.HrefValue = "";
				Customers.CustomersAGAgainTime.TooltipValue = "";

				// CustomersAGRemarks
				Customers.CustomersAGRemarks.HrefValue = "";
				Customers.CustomersAGRemarks.TooltipValue = "";

				// CustomersQCAgent
				Customers.CustomersQCAgent.HrefValue = "";
				Customers.CustomersQCAgent.TooltipValue = "";

				// CustomersQCCallDate
				Customers.CustomersQCCallDate.HrefValue = "";
				Customers.CustomersQCCallDate.TooltipValue = "";

				// CustomersQCCallTime
				Customers.CustomersQCCallTime.HrefValue = "";
				Customers.CustomersQCCallTime.TooltipValue = "";

				// CustomersQCResult
				Customers.CustomersQCResult.HrefValue = "";
				Customers.CustomersQCResult.TooltipValue = "";

				// CustomersQCAgainDate
				Customers.CustomersQCAgainDate.HrefValue = "";
				Customers.CustomersQCAgainDate.TooltipValue = "";

				// CustomersQCAgainTime
				Customers.CustomersQCAgainTime.HrefValue = "";
				Customers.CustomersQCAgainTime.TooltipValue = "";

				// CustomersQCRemarks
				Customers.CustomersQCRemarks.HrefValue = "";
				Customers.CustomersQCRemarks.TooltipValue = "";

				// CustomersVoiceFile
				Customers.CustomersVoiceFile.Upload.RestoreFromSession();
				// After RestoreFromSession, a non-DBNull upload value gives HrefValue2 a link to
				// ewbv8.aspx carrying the table var, the field name and a value from ew_Random().
				// Otherwise HrefValue2 is empty.
				if (!Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.Value)) {
					Customers.CustomersVoiceFile.HrefValue2 = "ewbv8.aspx?tbl=" + Customers.TableVar + "&fld=x_CustomersVoiceFile&rnd=" + ew_Random();
				} else {
					Customers.CustomersVoiceFile.HrefValue2 = "";
				}
				if (!Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.DbValue)) {
					// The file link joins the upload path with the displayed, lower-cased name, or
					// with the current value when that name is empty. During an export it is
					// turned into a full URL.
					Customers.CustomersVoiceFile.HrefValue = ew_UploadPathEx(false, Customers.CustomersVoiceFile.UploadPath) + ((ew_NotEmpty(Customers.CustomersVoiceFile.ViewValue)) ? Convert.ToString(Customers.CustomersVoiceFile.ViewValue) : Convert.ToString(Customers.CustomersVoiceFile.CurrentValue));
					if ((Customers.Export != ""))
						Customers.CustomersVoiceFile.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersVoiceFile.HrefValue));
				} else {
					Customers.CustomersVoiceFile.HrefValue = "";
				}
				Customers.CustomersVoiceFile.TooltipValue = "";

				// CustomersVoiceFile2
				Customers.CustomersVoiceFile2.Upload.RestoreFromSession();
				if (!Convert.IsDBNull(Customers.CustomersVoiceFile2.Upload.Value)) {
					Customers.CustomersVoiceFile2.HrefValue2 = "ewbv8.aspx?tbl=" + Customers.TableVar + "&fld=x_CustomersVoiceFile2&rnd=" + ew_Random();
				} else {
					Customers.CustomersVoiceFile2.HrefValue2 = "";
				}
				if (!Convert.IsDBNull(Customers.CustomersVoiceFile2.Upload.DbValue)) {
					Customers.CustomersVoiceFile2.HrefValue = 
						ew_UploadPathEx(false, Customers.CustomersVoiceFile2.UploadPath) + 
						((ew_NotEmpty(Customers.CustomersVoiceFile2.ViewValue)) ? 
							Convert.ToString(Customers.CustomersVoiceFile2.ViewValue) : 
							Convert.ToString(Customers.CustomersVoiceFile2.CurrentValue));
					if ((Customers.Export != ""))
						Customers.CustomersVoiceFile2.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersVoiceFile2.HrefValue));
				} else {
					Customers.CustomersVoiceFile2.HrefValue = "";
				}
				Customers.CustomersVoiceFile2.TooltipValue = "";

				// CustomersBookDate
				Customers.CustomersBookDate.HrefValue = "";
				Customers.CustomersBookDate.TooltipValue = "";

				// CustomersPhoneNumber
				if (!Convert.IsDBNull(Customers.CustomersID.CurrentValue)) {
					// The phone link takes the customer ID text, preferring its view value, and is
					// empty when the ID is DBNull. The first and last name links below follow the
					// same rule.
					Customers.CustomersPhoneNumber.HrefValue = 
						((ew_NotEmpty(Customers.CustomersID.ViewValue)) ? 
							Convert.ToString(Customers.CustomersID.ViewValue) : 
							Convert.ToString(Customers.CustomersID.CurrentValue));
					if ((Customers.Export != ""))
						Customers.CustomersPhoneNumber.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersPhoneNumber.HrefValue));
				} else {
					Customers.CustomersPhoneNumber.HrefValue = "";
				}
				Customers.CustomersPhoneNumber.TooltipValue = "";

				// CustomersGender
				Customers.CustomersGender.HrefValue = "";
				Customers.CustomersGender.TooltipValue = "";

				// CustomersTitle
				Customers.CustomersTitle.HrefValue = "";
				Customers.CustomersTitle.TooltipValue = "";

				// CustomersFirstname
				if (!Convert.IsDBNull(Customers.CustomersID.CurrentValue)) {
					Customers.CustomersFirstname.HrefValue = 
						((ew_NotEmpty(Customers.CustomersID.ViewValue)) ? 
							Convert.ToString(Customers.CustomersID.ViewValue) : 
							Convert.ToString(Customers.CustomersID.CurrentValue));
					if ((Customers.Export != ""))
						Customers.CustomersFirstname.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersFirstname.HrefValue));
				} else {
					Customers.CustomersFirstname.HrefValue = "";
				}
				Customers.CustomersFirstname.TooltipValue = "";

				// CustomersLastname
				if (!Convert.IsDBNull(Customers.CustomersID.CurrentValue)) {
					Customers.CustomersLastname.HrefValue = 
						((ew_NotEmpty(Customers.CustomersID.ViewValue)) ? 
							Convert.ToString(Customers.CustomersID.ViewValue) : 
							Convert.ToString(Customers.CustomersID.CurrentValue));
					if ((Customers.Export != ""))
						Customers.CustomersLastname.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersLastname.HrefValue));
				} else {
					Customers.CustomersLastname.HrefValue = "";
				}
				Customers.CustomersLastname.TooltipValue = "";

				// CustomersBirthDate
				Customers.CustomersBirthDate.HrefValue = "";
				Customers.CustomersBirthDate.TooltipValue = "";

				// CustomersStreet
				Customers.CustomersStreet.HrefValue = "";
				Customers.CustomersStreet.TooltipValue = "";

				// CustomersZipCode
				Customers.CustomersZipCode.HrefValue = "";
				Customers.CustomersZipCode.TooltipValue = "";

				// CustomersState
				Customers.CustomersState.HrefValue = "";
				Customers.CustomersState.TooltipValue = "";

				// CustomersCountry
				Customers.CustomersCountry.HrefValue = "";
				Customers.CustomersCountry.TooltipValue = "";

				// CustomersAreaCode
				Customers.CustomersAreaCode.HrefValue = "";
				Customers.CustomersAreaCode.TooltipValue = "";

				// CustomersPhone
				Customers.CustomersPhone.HrefValue = "";
				Customers.CustomersPhone.TooltipValue = "";

				// CustomersLotto
				Customers.CustomersLotto.HrefValue = "";
				Customers.CustomersLotto.TooltipValue = "";

				// CustomersEmail
				Customers.CustomersEmail.HrefValue = "";
				Customers.CustomersEmail.TooltipValue = "";

				// CustomersPass
				Customers.CustomersPass.HrefValue = "";
				Customers.CustomersPass.TooltipValue = "";

				// CustomersBankName
				Customers.CustomersBankName.HrefValue = "";
				Customers.CustomersBankName.TooltipValue = "";

				// CustomersBankCode
				Customers.CustomersBankCode.HrefValue = "";
				Customers.CustomersBankCode.TooltipValue = "";

				// CustomersAccountNumber
				Customers.CustomersAccountNumber.HrefValue = "";
				Customers.CustomersAccountNumber.TooltipValue = "";

				// CustomersAccountOwner
				Customers.CustomersAccountOwner.HrefValue = "";
				Customers.CustomersAccountOwner.TooltipValue = "";

				// CustomersPayAmount
				Customers.CustomersPayAmount.HrefValue = "";
				Customers.CustomersPayAmount.TooltipValue = "";

				// CustomersPayMonthPeriod
				Customers.CustomersPayMonthPeriod.HrefValue = "";
				Customers.CustomersPayMonthPeriod.TooltipValue = "";

				// CustomersIDNumber
				Customers.CustomersIDNumber.HrefValue = "";
				Customers.CustomersIDNumber.TooltipValue = "";

				// CustomersIDCity
				Customers.CustomersIDCity.HrefValue = "";
				Customers.CustomersIDCity.TooltipValue = "";

				// CustomersIDDate
				Customers.CustomersIDDate.HrefValue = "";
				Customers.CustomersIDDate.TooltipValue = "";

				// CustomersHasDog
				Customers.CustomersHasDog.HrefValue = "";
				Customers.CustomersHasDog.TooltipValue = "";

				// CustomersDogsName
				Customers.CustomersDogsName.HrefValue = "";
				Customers.CustomersDogsName.TooltipValue = "";

				// CustomersCancelDate
				Customers.CustomersCancelDate.HrefValue = "";
				Customers.CustomersCancelDate.TooltipValue = "";

				// CustomersBankOK
				Customers.CustomersBankOK.HrefValue = "";
				Customers.CustomersBankOK.TooltipValue = "";

				// CustomersAddedDate
				Customers.CustomersAddedDate.HrefValue = "";
				Customers.CustomersAddedDate.TooltipValue = "";

				// CustomersLastIP
				Customers.CustomersLastIP.HrefValue = "";
				Customers.CustomersLastIP.TooltipValue = "";

				// CustomersIsLocked
				Customers.CustomersIsLocked.HrefValue = "";
				Customers.CustomersIsLocked.TooltipValue = "";

				// CustomersArchive
				Customers.CustomersArchive.HrefValue = "";
				Customers.CustomersArchive.TooltipValue = "";

				// CustomersWashed
				Customers.CustomersWashed.HrefValue = "";
				Customers.CustomersWashed.TooltipValue = "";

				// CustomersCCAdmin
				Customers.CustomersCCAdmin.HrefValue = "";
				Customers.CustomersCCAdmin.TooltipValue = "";
			} else if (Customers.RowType == EW_ROWTYPE_ADD) { // Add row

				//
				// Render add codes
				//

				// CustomersCallType
				Customers.CustomersCallType.EditCustomAttributes = "";
				// A call type fixed through the master/detail SessionValue is copied into
				// CurrentValue and resolved to display text, as in the view branch. Without it the
				// field gets the full CallTypes option list.
				if (ew_NotEmpty(Customers.CustomersCallType.SessionValue)) {
					Customers.CustomersCallType.CurrentValue = Customers.CustomersCallType.SessionValue;
					if (ew_NotEmpty(Customers.CustomersCallType.CurrentValue)) {
						sFilterWrk = "[CallTypesID] = " + SqlIntValue(Customers.CustomersCallType.CurrentValue) + "";
					sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
					sWhereWrk = "";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [CallTypesID] Asc";
					this.drWrk = Conn.GetTempDataReader(sSqlWrk);
						if (this.drWrk.Read()) {
							Customers.CustomersCallType.ViewValue = this.drWrk["CallTypesType"];
						} else {
							Customers.CustomersCallType.ViewValue = Customers.CustomersCallType.CurrentValue;
						}
						Conn.CloseTempDataReader();
					} else {
						Customers.CustomersCallType.ViewValue = DBNull.Value;
					}
					Customers.CustomersCallType.ViewValue = Convert.ToString(Customers.CustomersCallType.ViewValue).ToUpper();
					Customers.CustomersCallType.CssStyle = "";
					Customers.CustomersCallType.CssClass = "";
					Customers.CustomersCallType.ViewCustomAttributes = "";
				} else {
				sFilterWrk = "";
				// The query adds two empty columns, Disp2Fld and SelectFilterFld, next to the ID
				// and the type, and orders by ID.
				sSqlWrk = "SELECT [CallTypesID], [CallTypesType], '' AS Disp2Fld, '' AS SelectFilterFld FROM [CallTypes]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallTypesID] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
					// An entry with an empty value and the PleaseSelect phrase is inserted at
					// index 0, ahead of the database rows.
					alwrk.Insert(0, new OrderedDictionary());
					((OrderedDictionary) alwrk[0])["0"] = "";
					((OrderedDictionary) alwrk[0])["1"] = this.Language.Phrase("PleaseSelect");
					Customers.CustomersCallType.EditValue = alwrk;
				}

				// CustomersCallcenter
				Customers.CustomersCallcenter.EditCustomAttributes = "";
				// The call center follows the same rule as the call type: a master/detail
				// SessionValue fixes it, otherwise an option list is built.
				if (ew_NotEmpty(Customers.CustomersCallcenter.SessionValue)) {
					Customers.CustomersCallcenter.CurrentValue = Customers.CustomersCallcenter.SessionValue;
					if (ew_NotEmpty(Customers.CustomersCallcenter.CurrentValue)) {
						sFilterWrk = "[CallcentersID] = " + SqlIntValue(Customers.CustomersCallcenter.CurrentValue) + "";
					sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
					sWhereWrk = "";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [CallcentersName] Asc";
					this.drWrk = Conn.GetTempDataReader(sSqlWrk);
						if (this.drWrk.Read()) {
							Customers.CustomersCallcenter.ViewValue = this.drWrk["CallcentersName"];
						} else {
							Customers.CustomersCallcenter.ViewValue = Customers.CustomersCallcenter.CurrentValue;
						}
						Conn.CloseTempDataReader();
					} else {
						Customers.CustomersCallcenter.ViewValue = DBNull.Value;
					}
					Customers.CustomersCallcenter.ViewValue = Convert.ToString(Customers.CustomersCallcenter.ViewValue).ToUpper();
					Customers.CustomersCallcenter.CssStyle = "";
					Customers.CustomersCallcenter.CssClass = "";
					Customers.CustomersCallcenter.ViewCustomAttributes = "";
				} else {
				sFilterWrk = "";
				sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
				// The call-center options start from IDs above 1, and Callcenters.AddUserIDFilter
				// then receives and returns the WHERE text to narrow it further.
				sWhereWrk = "([CallcentersID] > 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
					alwrk.Insert(0, new OrderedDictionary());
					((OrderedDictionary) alwrk[0])["0"] = "";
					((OrderedDictionary) alwrk[0])["1"] = this.Language.Phrase("PleaseSelect");
					Customers.CustomersCallcenter.EditValue = alwrk;
				}

				// CustomersProduct
				Customers.CustomersProduct.EditCustomAttributes = "";
				sFilterWrk = "";
				// The product list has no PleaseSelect entry and carries ProductsPrice as a third
				// column. It uses the same call-center membership clause as the view branch.
				sSqlWrk = "SELECT [ProductsID], [ProductsName], [ProductsPrice], '' AS SelectFilterFld FROM [Products]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				// The clause filters on the customer's current call center, which may be the
				// SessionValue copied above. With no call center, the patterns become '%,,%',
				// '%,', ',%' and ''.
				sWhereWrk += "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(Convert.ToString(Customers.CustomersCallcenter.CurrentValue)) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(Convert.ToString(Customers.CustomersCallcenter.CurrentValue)) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(Convert.ToString(Customers.CustomersCallcenter.CurrentValue)) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(Convert.ToString(Customers.CustomersCallcenter.CurrentValue)) + "')";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [ProductsName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				Customers.CustomersProduct.EditValue = alwrk;

				// CustomersCampaign
				Customers.CustomersCampaign.EditCustomAttributes = "";
				sFilterWrk = "";
				sSqlWrk = "SELECT [CampaignsID], [CampaignsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Campaigns]";
				sWhereWrk = "";
				// For any user level other than "-1", campaigns are limited to those whose
				// CampaignsAdmin equals the current user ID or its parent user ID. Both IDs pass
				// through Convert.ToInt32 before entering the SQL text.
				if (!ew_SameStr(CurrentUserLevel(), "-1")) {
					sWhereWrk = "(CampaignsAdmin = " + Convert.ToString(Convert.ToInt32(CurrentUserID())) + " OR CampaignsAdmin = " + Convert.ToString(Convert.ToInt32(CurrentParentUserID())) + ")";
				}
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				// Campaigns.AddUserIDFilter is applied on top of that clause.
				sWhereWrk = Campaigns.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CampaignsName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
					alwrk.Insert(0, new OrderedDictionary());
					((OrderedDictionary) alwrk[0])["0"] = "";
					((OrderedDictionary) alwrk[0])["1"] = this.Language.Phrase("PleaseSelect");
					Customers.CustomersCampaign.EditValue = alwrk;

				// CustomersOrigin
				Customers.CustomersOrigin.EditCustomAttributes = "";
				Customers.CustomersOrigin.EditValue = ew_HtmlEncode(Customers.CustomersOrigin.CurrentValue);

				// CustomersAGAgent
				Customers.CustomersAGAgent.EditCustomAttributes = "";
				sFilterWrk = "";
				// The agent list selects four columns: ID, name, nickname and call center. Its
				// PleaseSelect entry therefore fills keys "0" to "3", with the phrase under "1"
				// and empty strings elsewhere.
				sSqlWrk = "SELECT [AdminsID], [AdminsName], [AdminsNickname], [AdminsCallcenter] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([AdminsLevel] = 5 OR [AdminsLevel] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				// The agent list is narrowed by Admins.AddUserIDFilter. The QC agent list below is
				// built without that call.
				sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
					alwrk.Insert(0, new OrderedDictionary());
					((OrderedDictionary) alwrk[0])["0"] = "";
					((OrderedDictionary) alwrk[0])["1"] = this.Language.Phrase("PleaseSelect");
					((OrderedDictionary) alwrk[0])["2"] = "";
					((OrderedDictionary) alwrk[0])["3"] = "";
				Customers.CustomersAGAgent.EditValue = alwrk;

				// CustomersAGCallDate
				Customers.CustomersAGCallDate.EditCustomAttributes = "";
				Customers.CustomersAGCallDate.EditValue = Customers.CustomersAGCallDate.CurrentValue;
				// Date inputs are prefilled in format 7, the form AddRow expects when it unformats
				// them.
				Customers.CustomersAGCallDate.EditValue = ew_FormatDateTime(Customers.CustomersAGCallDate.EditValue, 7);

				// CustomersAGCallTime
				Customers.CustomersAGCallTime.EditCustomAttributes = "";
				Customers.CustomersAGCallTime.EditValue = Customers.CustomersAGCallTime.CurrentValue;
				Customers.CustomersAGCallTime.EditValue = ew_FormatTime(Customers.CustomersAGCallTime.EditValue, 3);

				// CustomersAGResult
				Customers.CustomersAGResult.EditCustomAttributes = "";
				// Static option lists are built from OrderedDictionary entries, with key "0"
				// holding the stored code and key "1" the label. This result list has no
				// PleaseSelect entry, so code "0" is its first option.
				alwrk = new ArrayList();
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "0");
				odwrk.Add("1", "Frei");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "1");
				odwrk.Add("1", "AG-OK");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "2");
				odwrk.Add("1", "AG-NE");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "3");
				odwrk.Add("1", "AG-KI");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "4");
				odwrk.Add("1", "AG-FN");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "5");
				odwrk.Add("1", "AG-WV");
				alwrk.Add(odwrk);
				Customers.CustomersAGResult.EditValue = alwrk;

				// CustomersAGAgainDate
				Customers.CustomersAGAgainDate.EditCustomAttributes = "";
				Customers.CustomersAGAgainDate.EditValue = Customers.CustomersAGAgainDate.CurrentValue;
				Customers.CustomersAGAgainDate.EditValue = ew_FormatDateTime(Customers.CustomersAGAgainDate.EditValue, 7);

				// CustomersAGAgainTime
				Customers.CustomersAGAgainTime.EditCustomAttributes = "";
				Customers.CustomersAGAgainTime.EditValue = Customers.CustomersAGAgainTime.CurrentValue;
				Customers.CustomersAGAgainTime.EditValue = ew_FormatTime(Customers.CustomersAGAgainTime.EditValue, 3);

				// CustomersAGRemarks
				Customers.CustomersAGRemarks.EditCustomAttributes = "";
				// Free-text fields are HTML-encoded into EditValue, so quotes and angle brackets
				// in the text cannot break the input markup.
				Customers.CustomersAGRemarks.EditValue = ew_HtmlEncode(Customers.CustomersAGRemarks.CurrentValue);

				// CustomersQCAgent
				Customers.CustomersQCAgent.EditCustomAttributes = "";
				sFilterWrk = "";
				sSqlWrk = "SELECT [AdminsID], [AdminsName], [AdminsNickname], [AdminsCallcenter] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(([AdminsLevel] = 8 OR [AdminsLevel] = 3) AND [AdminsActive] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
					// The QC agent list gets a four-key PleaseSelect entry like the agent list,
					// matching its four selected columns.
					alwrk.Insert(0, new OrderedDictionary());
					((OrderedDictionary) alwrk[0])["0"] = "";
					((OrderedDictionary) alwrk[0])["1"] = this.Language.Phrase("PleaseSelect");
					((OrderedDictionary) alwrk[0])["2"] = "";
					((OrderedDictionary) alwrk[0])["3"] = "";
				Customers.CustomersQCAgent.EditValue = alwrk;

				// CustomersQCCallDate
				Customers.CustomersQCCallDate.EditCustomAttributes = "";
				Customers.CustomersQCCallDate.EditValue = Customers.CustomersQCCallDate.CurrentValue;
				Customers.CustomersQCCallDate.EditValue = ew_FormatDateTime(Customers.CustomersQCCallDate.EditValue, 7);

				// CustomersQCCallTime
				Customers.CustomersQCCallTime.EditCustomAttributes = "";
				Customers.CustomersQCCallTime.EditValue = Customers.CustomersQCCallTime.CurrentValue;
				Customers.CustomersQCCallTime.EditValue = ew_FormatTime(Customers.CustomersQCCallTime.EditValue, 3);

				// CustomersQCResult
				Customers.CustomersQCResult.EditCustomAttributes = "";
				// The QC result options mirror the codes 0 to 5 that the view branch renders as
				// icons.
				alwrk = new ArrayList();
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "0");
				odwrk.Add("1", "Frei");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "1");
				odwrk.Add("1", "QC-OK");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "2");
				odwrk.Add("1", "QC-NE");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "3");
				odwrk.Add("1", "QC-ST");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "4");
				odwrk.Add("1", "QC-WV");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "5");
				odwrk.Add("1", "QC-EV");
				alwrk.Add(odwrk);
				Customers.CustomersQCResult.EditValue = alwrk;

				// CustomersQCAgainDate
				Customers.CustomersQCAgainDate.EditCustomAttributes = "";
				Customers.CustomersQCAgainDate.EditValue = Customers.CustomersQCAgainDate.CurrentValue;
				Customers.CustomersQCAgainDate.EditValue = ew_FormatDateTime(Customers.CustomersQCAgainDate.EditValue, 7);

				// CustomersQCAgainTime
				Customers.CustomersQCAgainTime.EditCustomAttributes = "";
				Customers.CustomersQCAgainTime.EditValue = Customers.CustomersQCAgainTime.CurrentValue;
				Customers.CustomersQCAgainTime.EditValue = ew_FormatTime(Customers.CustomersQCAgainTime.EditValue, 3);

				// CustomersQCRemarks
				Customers.CustomersQCRemarks.EditCustomAttributes = "";
				Customers.CustomersQCRemarks.EditValue = ew_HtmlEncode(Customers.CustomersQCRemarks.CurrentValue);

				// CustomersVoiceFile
				Customers.CustomersVoiceFile.EditCustomAttributes = "";
				// Upload fields get no option list. Their edit value is the stored file name, or
				// an empty string.
				if (!Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.DbValue)) {
					Customers.CustomersVoiceFile.EditValue = Customers.CustomersVoiceFile.Upload.DbValue;
				} else {
					Customers.CustomersVoiceFile.EditValue = "";
				}

				// CustomersVoiceFile2
				Customers.CustomersVoiceFile2.EditCustomAttributes = "";
				if (!Convert.IsDBNull(Customers.CustomersVoiceFile2.Upload.DbValue)) {
					Customers.CustomersVoiceFile2.EditValue = Customers.CustomersVoiceFile2.Upload.DbValue;
				} else {
					Customers.CustomersVoiceFile2.EditValue = "";
				}

				// CustomersBookDate
				Customers.CustomersBookDate.EditCustomAttributes = "";
				Customers.CustomersBookDate.EditValue = Customers.CustomersBookDate.CurrentValue;
				Customers.CustomersBookDate.EditValue = ew_FormatDateTime(Customers.CustomersBookDate.EditValue, 7);

				// CustomersGender
				Customers.CustomersGender.EditCustomAttributes = "";
				alwrk = new ArrayList();
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "1");
				odwrk.Add("1", "Herr");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "2");
				odwrk.Add("1", "Frau");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "3");
				odwrk.Add("1", "Firma");
				alwrk.Add(odwrk);
				// PleaseSelect is inserted after the gender codes are added, so it comes first.
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary) alwrk[0])["0"] = "";
				((OrderedDictionary) alwrk[0])["1"] = this.Language.Phrase("PleaseSelect");
				Customers.CustomersGender.EditValue = alwrk;

				// CustomersTitle
				Customers.CustomersTitle.EditCustomAttributes = "";
				Customers.CustomersTitle.EditValue = ew_HtmlEncode(Customers.CustomersTitle.CurrentValue);

				// CustomersFirstname
				Customers.CustomersFirstname.EditCustomAttributes = "";
				Customers.CustomersFirstname.EditValue = ew_HtmlEncode(Customers.CustomersFirstname.CurrentValue);

				// CustomersLastname
				Customers.CustomersLastname.EditCustomAttributes = "";
				Customers.CustomersLastname.EditValue = ew_HtmlEncode(Customers.CustomersLastname.CurrentValue);

				// CustomersBirthDate
				Customers.CustomersBirthDate.EditCustomAttributes = "";
				Customers.CustomersBirthDate.EditValue = Customers.CustomersBirthDate.CurrentValue;
				Customers.CustomersBirthDate.EditValue = ew_FormatDateTime(Customers.CustomersBirthDate.EditValue, 7);

				// CustomersStreet
				Customers.CustomersStreet.EditCustomAttributes = "";
				Customers.CustomersStreet.EditValue = ew_HtmlEncode(Customers.CustomersStreet.CurrentValue);

				// CustomersZipCode
				Customers.CustomersZipCode.EditCustomAttributes = "";
				Customers.CustomersZipCode.EditValue = ew_HtmlEncode(Customers.CustomersZipCode.CurrentValue);

				// CustomersState
				Customers.CustomersState.EditCustomAttributes = "";
				Customers.CustomersState.EditValue = ew_HtmlEncode(Customers.CustomersState.CurrentValue);

				// CustomersCountry
				Customers.CustomersCountry.EditCustomAttributes = "";
				Customers.CustomersCountry.EditValue = ew_HtmlEncode(Customers.CustomersCountry.CurrentValue);

				// CustomersAreaCode
				Customers.CustomersAreaCode.EditCustomAttributes = "";
				Customers.CustomersAreaCode.EditValue = ew_HtmlEncode(Customers.CustomersAreaCode.CurrentValue);

				// CustomersPhone
				Customers.CustomersPhone.EditCustomAttributes = "";
				Customers.CustomersPhone.EditValue = ew_HtmlEncode(Customers.CustomersPhone.CurrentValue);

				// CustomersLotto
				Customers.CustomersLotto.EditCustomAttributes = "";
				Customers.CustomersLotto.EditValue = ew_HtmlEncode(Customers.CustomersLotto.CurrentValue);

				// CustomersEmail
				Customers.CustomersEmail.EditCustomAttributes = "";
				Customers.CustomersEmail.EditValue = ew_HtmlEncode(Customers.CustomersEmail.CurrentValue);

				// CustomersPass
				Customers.CustomersPass.EditCustomAttributes = "";
				Customers.CustomersPass.EditValue = ew_HtmlEncode(Customers.CustomersPass.CurrentValue);

				// CustomersBankName
				Customers.CustomersBankName.EditCustomAttributes = "";
				Customers.CustomersBankName.EditValue = ew_HtmlEncode(Customers.CustomersBankName.CurrentValue);

				// CustomersBankCode
				Customers.CustomersBankCode.EditCustomAttributes = "";
				Customers.CustomersBankCode.EditValue = ew_HtmlEncode(Customers.CustomersBankCode.CurrentValue);

				// CustomersAccountNumber
				Customers.CustomersAccountNumber.EditCustomAttributes = "";
				Customers.CustomersAccountNumber.EditValue = ew_HtmlEncode(Customers.CustomersAccountNumber.CurrentValue);

				// CustomersAccountOwner
				Customers.CustomersAccountOwner.EditCustomAttributes = "";
				Customers.CustomersAccountOwner.EditValue = ew_HtmlEncode(Customers.CustomersAccountOwner.CurrentValue);

				// CustomersPayAmount
				Customers.CustomersPayAmount.EditCustomAttributes = "";
				// The amount is encoded as held, without the two-decimal formatting the view
				// branch applies.
				Customers.CustomersPayAmount.EditValue = ew_HtmlEncode(Customers.CustomersPayAmount.CurrentValue);

				// CustomersPayMonthPeriod
				Customers.CustomersPayMonthPeriod.EditCustomAttributes = "";
				// Twelve period options, 1 to 12, are followed by a PleaseSelect entry that
				// Insert(0, ...) moves to the front.
				alwrk = new ArrayList();
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "1");
				odwrk.Add("1", "1");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "2");
				odwrk.Add("1", "2");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "3");
				odwrk.Add("1", "3");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "4");
				odwrk.Add("1", "4");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "5");
				odwrk.Add("1", "5");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "6");
				odwrk.Add("1", "6");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "7");
				odwrk.Add("1", "7");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "8");
				odwrk.Add("1", "8");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "9");
				odwrk.Add("1", "9");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "10");
				odwrk.Add("1", "10");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "11");
				odwrk.Add("1", "11");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "12");
				odwrk.Add("1", "12");
				alwrk.Add(odwrk);
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary) alwrk[0])["0"] = "";
				((OrderedDictionary) alwrk[0])["1"] = this.Language.Phrase("PleaseSelect");
				Customers.CustomersPayMonthPeriod.EditValue = alwrk;

				// CustomersIDNumber
				Customers.CustomersIDNumber.EditCustomAttributes = "";
				Customers.CustomersIDNumber.EditValue = ew_HtmlEncode(Customers.CustomersIDNumber.CurrentValue);

				// CustomersIDCity
				Customers.CustomersIDCity.EditCustomAttributes = "";
				Customers.CustomersIDCity.EditValue = ew_HtmlEncode(Customers.CustomersIDCity.CurrentValue);

				// CustomersIDDate
				Customers.CustomersIDDate.EditCustomAttributes = "";
				Customers.CustomersIDDate.EditValue = Customers.CustomersIDDate.CurrentValue;
				Customers.CustomersIDDate.EditValue = ew_FormatDateTime(Customers.CustomersIDDate.EditValue, 7);

				// CustomersHasDog
				Customers.CustomersHasDog.EditCustomAttributes = "";
				// Flag lists offer "1" as "+" before "0" as "-", the same codes LoadRowValues
				// produces from database booleans.
				alwrk = new ArrayList();
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "1");
				odwrk.Add("1", "+");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "0");
				odwrk.Add("1", "-");
				alwrk.Add(odwrk);
				Customers.CustomersHasDog.EditValue = alwrk;

				// CustomersDogsName
				Customers.CustomersDogsName.EditCustomAttributes = "";
				Customers.CustomersDogsName.EditValue = ew_HtmlEncode(Customers.CustomersDogsName.CurrentValue);

				// CustomersCancelDate
				Customers.CustomersCancelDate.EditCustomAttributes = "";
				Customers.CustomersCancelDate.EditValue = Customers.CustomersCancelDate.CurrentValue;
				Customers.CustomersCancelDate.EditValue = ew_FormatDateTime(Customers.CustomersCancelDate.EditValue, 7);

				// CustomersBankOK
				Customers.CustomersBankOK.EditCustomAttributes = "";
				// The bank status options mirror the codes 0 to 5 shown as icons in the view
				// branch.
				alwrk = new ArrayList();
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "0");
				odwrk.Add("1", "Frei");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "1");
				odwrk.Add("1", "Bank-OK");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "2");
				odwrk.Add("1", "Post-WDR");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "3");
				odwrk.Add("1", "Bank-WDR");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "4");
				odwrk.Add("1", "Bank-RLS");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "5");
				odwrk.Add("1", "Blacklist");
				alwrk.Add(odwrk);
				Customers.CustomersBankOK.EditValue = alwrk;

				// CustomersAddedDate
				Customers.CustomersAddedDate.EditCustomAttributes = "";
				Customers.CustomersAddedDate.EditValue = Customers.CustomersAddedDate.CurrentValue;
				Customers.CustomersAddedDate.EditValue = ew_FormatDateTime(Customers.CustomersAddedDate.EditValue, 7);

				// CustomersIsLocked
				Customers.CustomersIsLocked.EditCustomAttributes = "";
				alwrk = new ArrayList();
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "1");
				odwrk.Add("1", "+");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "0");
				odwrk.Add("1", "-");
				alwrk.Add(odwrk);
				Customers.CustomersIsLocked.EditValue = alwrk;

				// CustomersArchive
				Customers.CustomersArchive.EditCustomAttributes = "";
				alwrk = new ArrayList();
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "1");
				odwrk.Add("1", "+");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "0");
				odwrk.Add("1", "-");
				alwrk.Add(odwrk);
				Customers.CustomersArchive.EditValue = alwrk;

				// CustomersWashed
				Customers.CustomersWashed.EditCustomAttributes = "";
				alwrk = new ArrayList();
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "1");
				odwrk.Add("1", "+");
				alwrk.Add(odwrk);
				odwrk = new OrderedDictionary();
				odwrk.Add("0", "0");
				odwrk.Add("1", "-");
				alwrk.Add(odwrk);
				Customers.CustomersWashed.EditValue = alwrk;

				// CustomersCCAdmin
				Customers.CustomersCCAdmin.EditCustomAttributes = "";

				// A logged-in non-admin gets the plain list of level-1 admins, with no
				// PleaseSelect entry and no user-ID filter. An admin, or a request without login,
				// gets the list with a call-center column, Admins.AddUserIDFilter and a
				// PleaseSelect entry filling keys "0" to "2".
				if (!Security.IsAdmin() && Security.IsLoggedIn()) {
					sFilterWrk = "";
				sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([AdminsLevel] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
					Customers.CustomersCCAdmin.EditValue = Conn.GetRows(sSqlWrk);
				} else {
					sFilterWrk = "";
				sSqlWrk = "SELECT [AdminsID], [AdminsName], '' AS Disp2Fld, [AdminsCallcenter] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([AdminsLevel] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
					alwrk.Insert(0, new OrderedDictionary());
					((OrderedDictionary) alwrk[0])["0"] = "";
					((OrderedDictionary) alwrk[0])["1"] = this.Language.Phrase("PleaseSelect");
					((OrderedDictionary) alwrk[0])["2"] = "";
					Customers.CustomersCCAdmin.EditValue = alwrk;
				}

			}
			// Row_Rendered fires for every row type except aggregate init, after all field values
			// are set.
			if (Customers.RowType != EW_ROWTYPE_AGGREGATEINIT) // Not aggregate init
				Customers.Row_Rendered();
		}

		// Validate form
		public bool ValidateForm() {

			// Initialize form error message
			this.ParentPage.gsFormError = "";
			// Validation covers only the two uploads. Each file name must pass ew_CheckFileType,
			// and a type error is preceded by <br /> when error text already exists. A size above
			// 40000000 adds the MaxFileSize phrase, with %s replaced by that limit.
			if (!ew_CheckFileType(Customers.CustomersVoiceFile.Upload.FileName)) {
				this.ParentPage.gsFormError += (this.ParentPage.gsFormError != "") ? "<br />" : "";
				this.ParentPage.gsFormError += Language.Phrase("WrongFileType");
			}
			if (Customers.CustomersVoiceFile.Upload.FileSize > 0 && Customers.CustomersVoiceFile.Upload.FileSize > 40000000) {
				this.ParentPage.gsFormError += Language.Phrase("MaxFileSize").Replace("%s", Convert.ToString(40000000));
			}
			if (!ew_CheckFileType(Customers.CustomersVoiceFile2.Upload.FileName)) {
				this.ParentPage.gsFormError += (this.ParentPage.gsFormError != "") ? "<br />" : "";
				this.ParentPage.gsFormError += Language.Phrase("WrongFileType");
			}
			if (Customers.CustomersVoiceFile2.Upload.FileSize > 0 && Customers.CustomersVoiceFile2.Upload.FileSize > 40000000) {
				this.ParentPage.gsFormError += Language.Phrase("MaxFileSize").Replace("%s", Convert.ToString(40000000));
			}

			// Return validate result
			return (this.ParentPage.gsFormError == "");
		}

		//
		//  Add record
		//
		public bool AddRow() {
			// Returns true only when the row was inserted. Every failure path leaves its reason in
			// Message.
			bool AddRow = false;
			// RsNew collects column names and values for the insert. The SetDbValue calls receive
			// it by reference, each with the field's current value and a fallback (0, "0", "",
			// DBNull.Value or false). It is then handed to Row_Inserting, Insert, Row_Inserted and
			// the audit trail.
			OrderedDictionary RsNew = new OrderedDictionary();

			// Check permission and validate user id
			if (ew_NotEmpty(Security.CurrentUserID) && !Security.IsAdmin()) {
				// A non-admin with a user ID may only file the record under an owner that
				// IsValidUserID accepts. The CCAdmin value is tested, which LoadDefaultValues
				// preset to the current user for blank forms.
				bool bValidUserID = Security.IsValidUserID(Customers.CustomersCCAdmin.CurrentValue);
				if (!bValidUserID) {
					// The message fills %c with the current user ID and %u with the rejected owner
					// ID.
					string sUserIDMsg = Language.Phrase("UnAuthorizedUserID").Replace("%c", Convert.ToString(Security.CurrentUserID));
					sUserIDMsg = sUserIDMsg.Replace("%u", Convert.ToString(Customers.CustomersCCAdmin.CurrentValue));
					Message = sUserIDMsg;
					return false;
				}
			}

			// Check permission and validate parent user id
			if (ew_NotEmpty(Security.CurrentUserID) && !Security.IsAdmin()) {
				// The parent check applies only when the current master table is Callcenters and a
				// call center is set. The ID enters the master filter template through
				// SqlIntValue. A null result from Callcenters.LoadRs rejects the add with
				// UnAuthorizedMasterUserID, whose %f shows the filter.
				string sFilter = Customers.SqlMasterFilter_Callcenters;
				if (ew_NotEmpty(Customers.CustomersCallcenter.CurrentValue) && Customers.CurrentMasterTable == "Callcenters")
					sFilter = sFilter.Replace("@CallcentersID@", SqlIntValue(Customers.CustomersCallcenter.CurrentValue)); // Replace key value
				else
					sFilter = "";
				if (sFilter != "") {
					OdbcDataReader rsmaster = Callcenters.LoadRs(sFilter);
					if (rsmaster == null) {
						string sRelatedUserIDMsg = Language.Phrase("UnAuthorizedMasterUserID").Replace("%c", Convert.ToString(Security.CurrentUserID));
						sRelatedUserIDMsg = sRelatedUserIDMsg.Replace("%f", sFilter);
						Message = sRelatedUserIDMsg;
						return false;
					}
					// The master reader only proves that a row was found and is closed at once.
					rsmaster.Close(); rsmaster.Dispose();
				}
				// The same check runs for a CallTypes master, using the call type ID.
				sFilter = Customers.SqlMasterFilter_CallTypes;
				if (ew_NotEmpty(Customers.CustomersCallType.CurrentValue) && Customers.CurrentMasterTable == "CallTypes")
					sFilter = sFilter.Replace("@CallTypesID@", SqlIntValue(Customers.CustomersCallType.CurrentValue)); // Replace key value
				else
					sFilter = "";
				if (sFilter != "") {
					OdbcDataReader rsmaster = CallTypes.LoadRs(sFilter);
					if (rsmaster == null) {
						string sRelatedUserIDMsg = Language.Phrase("UnAuthorizedMasterUserID").Replace("%c", Convert.ToString(Security.CurrentUserID));
						sRelatedUserIDMsg = sRelatedUserIDMsg.Replace("%f", sFilter);
						Message = sRelatedUserIDMsg;
						return false;
					}
					rsmaster.Close(); rsmaster.Dispose();
				}
			}

			// Check for duplicate key
			Customers.CustomersPhoneNumber.CurrentValue = Customers.CustomersAreaCode.FormValue + Customers.CustomersPhone.FormValue;
			// The phone number is built from the posted area code and phone, so "030" plus
			// "1234567" gives "0301234567". The add is refused when a customer with that
			// CustomersPhoneNumber exists. When both parts are empty the check is skipped.
			if (ew_NotEmpty(Customers.CustomersPhoneNumber.CurrentValue)) {
				string sFilter = "([CustomersPhoneNumber] = '" + ew_AdjustSql(Customers.CustomersPhoneNumber.CurrentValue) + "')";
				string sKeyErrMsg;
				OdbcDataReader rsChk = Customers.LoadRs(sFilter);
				// A non-null reader means a match. The DupKey message names the field and the
				// HTML-encoded number, and the reader is closed before returning.
				if (rsChk != null) {
					sKeyErrMsg = Language.Phrase("DupKey").Replace("%f", "CustomersPhoneNumber");
					sKeyErrMsg = sKeyErrMsg.Replace("%v", ew_HtmlEncode(Convert.ToString(Customers.CustomersPhoneNumber.CurrentValue)));
					Message = sKeyErrMsg;
					rsChk.Close();
					rsChk.Dispose();
					return false;
				}
			}

			// Load db values
			// Field CustomersCallType

			Customers.CustomersCallType.SetDbValue(ref RsNew, Customers.CustomersCallType.CurrentValue, 0, false);

			// Field CustomersCallcenter
			Customers.CustomersCallcenter.SetDbValue(ref RsNew, Customers.CustomersCallcenter.CurrentValue, 0, false);

			// Field CustomersProduct
			Customers.CustomersProduct.SetDbValue(ref RsNew, Customers.CustomersProduct.CurrentValue, "0", false);

			// Field CustomersCampaign
			Customers.CustomersCampaign.SetDbValue(ref RsNew, Customers.CustomersCampaign.CurrentValue, 0, false);

			// Field CustomersOrigin
			Customers.CustomersOrigin.SetDbValue(ref RsNew, Customers.CustomersOrigin.CurrentValue, DBNull.Value, false);

			// Field CustomersAGAgent
			Customers.CustomersAGAgent.SetDbValue(ref RsNew, Customers.CustomersAGAgent.CurrentValue, 0, false);

			// Field CustomersAGCallDate
			Customers.CustomersAGCallDate.SetDbValue(ref RsNew, ew_UnFormatDateTime(Customers.CustomersAGCallDate.CurrentValue, 7), 0, false);

			// Field CustomersAGCallTime
			Customers.CustomersAGCallTime.SetDbValue(ref RsNew, ew_UnFormatTime(Customers.CustomersAGCallTime.CurrentValue, 3), 0, false);

			// Field CustomersAGResult
			Customers.CustomersAGResult.SetDbValue(ref RsNew, Customers.CustomersAGResult.CurrentValue, 0, false);

			// Field CustomersAGAgainDate
			Customers.CustomersAGAgainDate.SetDbValue(ref RsNew, ew_UnFormatDateTime(Customers.CustomersAGAgainDate.CurrentValue, 7), 0, false);

			// Field CustomersAGAgainTime
			if (!ew_SameStr(ew_UnFormatDateTime(Customers.CustomersAGAgainDate.CurrentValue, 7), "0"))  // check date to avoid date overflow
				Customers.CustomersAGAgainTime.SetDbValue(ref RsNew, ew_UnFormatTime(Customers.CustomersAGAgainTime.CurrentValue, 3), 0, false);

			// Field CustomersAGRemarks
			Customers.CustomersAGRemarks.SetDbValue(ref RsNew, Customers.CustomersAGRemarks.CurrentValue, DBNull.Value, false);

			// Field CustomersQCAgent
			Customers.CustomersQCAgent.SetDbValue(ref RsNew, Customers.CustomersQCAgent.CurrentValue, 0, false);

			// Field CustomersQCCallDate
			Customers.CustomersQCCallDate.SetDbValue(ref RsNew, ew_UnFormatDateTime(Customers.CustomersQCCallDate.CurrentValue, 7), 0, false);

			// Field CustomersQCCallTime
			Customers.CustomersQCCallTime.SetDbValue(ref RsNew, ew_UnFormatTime(Customers.CustomersQCCallTime.CurrentValue, 3), 0, false);

			// Field CustomersQCResult
			Customers.CustomersQCResult.SetDbValue(ref RsNew, Customers.CustomersQCResult.CurrentValue, 0, false);

			// Field CustomersQCAgainDate
			Customers.CustomersQCAgainDate.SetDbValue(ref RsNew, ew_UnFormatDateTime(Customers.CustomersQCAgainDate.CurrentValue, 7), 0, false);

			// Field CustomersQCAgainTime
			Customers.CustomersQCAgainTime.SetDbValue(ref RsNew, ew_UnFormatTime(Customers.CustomersQCAgainTime.CurrentValue, 3), 0, false);

			// Field CustomersQCRemarks
			Customers.CustomersQCRemarks.SetDbValue(ref RsNew, Customers.CustomersQCRemarks.CurrentValue, DBNull.Value, false);

			// Field CustomersVoiceFile
			Customers.CustomersVoiceFile.Upload.SaveToSession(); // Save file value to Session

			// Only the file name goes into RsNew at this point. DBNull is stored when there is no
			// uploaded data, otherwise the name from ew_UploadFileNameEx for the upload folder.
			// The file itself is written only after Row_Inserting approves.
			if (Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.Value)) {
				RsNew["CustomersVoiceFile"] = DBNull.Value;
			} else {
				RsNew["CustomersVoiceFile"] = ew_UploadFileNameEx(ew_UploadPathEx(true, Customers.CustomersVoiceFile.UploadPath), Customers.CustomersVoiceFile.Upload.FileName);
			}

			// Field CustomersVoiceFile2
			Customers.CustomersVoiceFile2.Upload.SaveToSession(); // Save file value to Session

			if (Convert.IsDBNull(Customers.CustomersVoiceFile2.Upload.Value)) {
				RsNew["CustomersVoiceFile2"] = DBNull.Value;
			} else {
				RsNew["CustomersVoiceFile2"] = ew_UploadFileNameEx(ew_UploadPathEx(true, Customers.CustomersVoiceFile2.UploadPath), Customers.CustomersVoiceFile2.Upload.FileName);
			}

			// Field CustomersBookDate
			Customers.CustomersBookDate.SetDbValue(ref RsNew, ew_UnFormatDateTime(Customers.CustomersBookDate.CurrentValue, 7), 0, false);

			// Field CustomersPhoneNumber
			Customers.CustomersPhoneNumber.DbValue = Customers.CustomersAreaCode.FormValue + Customers.CustomersPhone.FormValue;
			// The phone number is recomputed from the posted parts and written straight into
			// RsNew, bypassing SetDbValue, so the posted CustomersPhoneNumber value is not used.
			RsNew["CustomersPhoneNumber"] = Customers.CustomersPhoneNumber.DbValue;

			// Field CustomersGender
			Customers.CustomersGender.SetDbValue(ref RsNew, Customers.CustomersGender.CurrentValue, 0, false);

			// Field CustomersTitle
			Customers.CustomersTitle.SetDbValue(ref RsNew, Customers.CustomersTitle.CurrentValue, DBNull.Value, false);

			// Field CustomersFirstname
			Customers.CustomersFirstname.SetDbValue(ref RsNew, Customers.CustomersFirstname.CurrentValue, "", false);

			// Field CustomersLastname
			Customers.CustomersLastname.SetDbValue(ref RsNew, Customers.CustomersLastname.CurrentValue, "", false);

			// Field CustomersBirthDate
			Customers.CustomersBirthDate.SetDbValue(ref RsNew, ew_UnFormatDateTime(Customers.CustomersBirthDate.CurrentValue, 7), 0, false);

			// Field CustomersStreet
			Customers.CustomersStreet.SetDbValue(ref RsNew, Customers.CustomersStreet.CurrentValue, "", false);

			// Field CustomersZipCode
			Customers.CustomersZipCode.SetDbValue(ref RsNew, Customers.CustomersZipCode.CurrentValue, "", false);

			// Field CustomersState
			Customers.CustomersState.SetDbValue(ref RsNew, Customers.CustomersState.CurrentValue, "", false);

			// Field CustomersCountry
			Customers.CustomersCountry.SetDbValue(ref RsNew, Customers.CustomersCountry.CurrentValue, "", false);

			// Field CustomersAreaCode
			Customers.CustomersAreaCode.SetDbValue(ref RsNew, Customers.CustomersAreaCode.CurrentValue, "", false);

			// Field CustomersPhone
			Customers.CustomersPhone.SetDbValue(ref RsNew, Customers.CustomersPhone.CurrentValue, "", false);

			// Field CustomersLotto
			Customers.CustomersLotto.SetDbValue(ref RsNew, Customers.CustomersLotto.CurrentValue, DBNull.Value, false);

			// Field CustomersEmail
			Customers.CustomersEmail.SetDbValue(ref RsNew, Customers.CustomersEmail.CurrentValue, DBNull.Value, false);

			// Field CustomersPass
			Customers.CustomersPass.SetDbValue(ref RsNew, Customers.CustomersPass.CurrentValue, DBNull.Value, false);

			// Field CustomersBankName
			Customers.CustomersBankName.SetDbValue(ref RsNew, Customers.CustomersBankName.CurrentValue, DBNull.Value, false);

			// Field CustomersBankCode
			Customers.CustomersBankCode.SetDbValue(ref RsNew, Customers.CustomersBankCode.CurrentValue, DBNull.Value, false);

			// Field CustomersAccountNumber
			Customers.CustomersAccountNumber.SetDbValue(ref RsNew, Customers.CustomersAccountNumber.CurrentValue, DBNull.Value, false);

			// Field CustomersAccountOwner
			Customers.CustomersAccountOwner.SetDbValue(ref RsNew, Customers.CustomersAccountOwner.CurrentValue, DBNull.Value, false);

			// Field CustomersPayAmount
			Customers.CustomersPayAmount.SetDbValue(ref RsNew, Customers.CustomersPayAmount.CurrentValue, 0, false);

			// Field CustomersPayMonthPeriod
			Customers.CustomersPayMonthPeriod.SetDbValue(ref RsNew, Customers.CustomersPayMonthPeriod.CurrentValue, 0, false);

			// Field CustomersIDNumber
			Customers.CustomersIDNumber.SetDbValue(ref RsNew, Customers.CustomersIDNumber.CurrentValue, DBNull.Value, false);

			// Field CustomersIDCity
			Customers.CustomersIDCity.SetDbValue(ref RsNew, Customers.CustomersIDCity.CurrentValue, DBNull.Value, false);

			// Field CustomersIDDate
			Customers.CustomersIDDate.SetDbValue(ref RsNew, ew_UnFormatDateTime(Customers.CustomersIDDate.CurrentValue, 7), 0, false);

			// Field CustomersHasDog
			Customers.CustomersHasDog.SetDbValue(ref RsNew, ew_SameStr(Customers.CustomersHasDog.CurrentValue, "1"), false, false);

			// Field CustomersDogsName
			Customers.CustomersDogsName.SetDbValue(ref RsNew, Customers.CustomersDogsName.CurrentValue, DBNull.Value, false);

			// Field CustomersCancelDate
			Customers.CustomersCancelDate.SetDbValue(ref RsNew, ew_UnFormatDateTime(Customers.CustomersCancelDate.CurrentValue, 7), 0, false);

			// Field CustomersBankOK
			Customers.CustomersBankOK.SetDbValue(ref RsNew, Customers.CustomersBankOK.CurrentValue, 0, false);

			// Field CustomersAddedDate
			RsNew["CustomersAddedDate"] = ew_CurrentDate();

			// Field CustomersLastIP
			Customers.CustomersLastIP.DbValue = ew_CurrentUserIP();
			// The added date and the IP come from ew_CurrentDate and ew_CurrentUserIP rather than
			// from the posted form values.
			RsNew["CustomersLastIP"] = Customers.CustomersLastIP.DbValue;

			// Field CustomersIsLocked
			Customers.CustomersIsLocked.SetDbValue(ref RsNew, ew_SameStr(Customers.CustomersIsLocked.CurrentValue, "1"), false, false);

			// Field CustomersArchive
			Customers.CustomersArchive.SetDbValue(ref RsNew, ew_SameStr(Customers.CustomersArchive.CurrentValue, "1"), false, false);

			// Field CustomersWashed
			Customers.CustomersWashed.SetDbValue(ref RsNew, ew_SameStr(Customers.CustomersWashed.CurrentValue, "1"), false, false);

			// Field CustomersCCAdmin
			Customers.CustomersCCAdmin.SetDbValue(ref RsNew, Customers.CustomersCCAdmin.CurrentValue, 0, false);

			// Call Row Inserting event
			bool bInsertRow = Customers.Row_Inserting(ref RsNew);
			// Row_Inserting may edit RsNew or veto the insert. Files are written and the row
			// inserted only when it returns true.
			if (bInsertRow) {

				// Field CustomersVoiceFile
				if (!Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.Value)) {
					// When the uploaded name matches the stored name, the file is saved with the
					// last argument true, and DbValue is cleared so the delete step below skips
					// it. Otherwise the file is saved with false and the old name stays in
					// DbValue.
					if (ew_SameText(Customers.CustomersVoiceFile.Upload.FileName, Customers.CustomersVoiceFile.Upload.DbValue)) { // Keep current file (no change)
						Customers.CustomersVoiceFile.Upload.SaveToFile(Customers.CustomersVoiceFile.UploadPath, Convert.ToString(RsNew["CustomersVoiceFile"]), true);
						Customers.CustomersVoiceFile.Upload.DbValue = ""; // No need to delete any more
					} else { // Replace current file
						Customers.CustomersVoiceFile.Upload.SaveToFile(Customers.CustomersVoiceFile.UploadPath, Convert.ToString(RsNew["CustomersVoiceFile"]), false);
					}
				}

				// Delete file
				if (Customers.CustomersVoiceFile.Upload.Action == "2" || Customers.CustomersVoiceFile.Upload.Action == "3") { // Delete or replace
					// Upload actions "2" and "3" delete the previously stored file named by
					// DbValue from the physical upload folder. An empty DbValue skips the delete.
					if (ew_NotEmpty(Customers.CustomersVoiceFile.Upload.DbValue))
						ew_DeleteFile(ew_UploadPathEx(true, Customers.CustomersVoiceFile.UploadPath) + Customers.CustomersVoiceFile.Upload.DbValue);
				}

				// Field CustomersVoiceFile2
				if (!Convert.IsDBNull(Customers.CustomersVoiceFile2.Upload.Value)) {
					if (ew_SameText(Customers.CustomersVoiceFile2.Upload.FileName, Customers.CustomersVoiceFile2.Upload.DbValue)) { // Keep current file (no change)
						Customers.CustomersVoiceFile2.Upload.SaveToFile(Customers.CustomersVoiceFile2.UploadPath, Convert.ToString(RsNew["CustomersVoiceFile2"]), true);
						Customers.CustomersVoiceFile2.Upload.DbValue = ""; // No need to delete any more
					} else { // Replace current file
						Customers.CustomersVoiceFile2.Upload.SaveToFile(Customers.CustomersVoiceFile2.UploadPath, Convert.ToString(RsNew["CustomersVoiceFile2"]), false);
					}
				}

				// Delete file
				if (Customers.CustomersVoiceFile2.Upload.Action == "2" || Customers.CustomersVoiceFile2.Upload.Action == "3") { // Delete or replace
					if (ew_NotEmpty(Customers.CustomersVoiceFile2.Upload.DbValue))
						ew_DeleteFile(ew_UploadPathEx(true, Customers.CustomersVoiceFile2.UploadPath) + Customers.CustomersVoiceFile2.Upload.DbValue);
				}
				// The files are written before the insert runs. An exception from Insert is
				// caught, and its text becomes the message.
				try {
					Customers.Insert(ref RsNew);
					AddRow = true;
				} catch (Exception e) {
					Message = e.Message;
					AddRow = false;
				}
			} else {
				// A veto uses the table's CancelMessage when one was set, clearing it afterwards.
				// Otherwise the InsertCancelled phrase is used.
				if (Customers.CancelMessage != "") {
					Message = Customers.CancelMessage;
					Customers.CancelMessage = "";
				} else {
					Message = Language.Phrase("InsertCancelled");
				}
                AddRow = false;
			}
			// Right after the insert, the new key is read with GetLastInsertId on the same
			// connection and copied into RsNew, so Row_Inserted and the audit trail see the ID.
			if (AddRow) {

				// Get insert id if necessary
				Customers.CustomersID.DbValue = Conn.GetLastInsertId();
				RsNew["CustomersID"] = Customers.CustomersID.DbValue;

				// Call Row Inserted event
				Customers.Row_Inserted(RsNew);
				WriteAuditTrailOnAdd(RsNew);
			}
			// Upload session data is removed after both success and failure. The early returns
			// above exit before SaveToSession was called.
			Customers.CustomersVoiceFile.Upload.RemoveFromSession();
			Customers.CustomersVoiceFile2.Upload.RemoveFromSession();
			return AddRow;
		}

		//
		//  Setup up master/detail based on QueryString parameter
		//
		public void SetUpMasterDetail() {
			// Reads showmaster and the master key from the query string. A recognised master with
			// a numeric key is stored on the table as the current master, together with its
			// filters. The key also becomes the detail field's SessionValue, which RenderRow uses
			// to fix that field.
			bool bValidMaster = false;
			string sMasterTblVar = "";

			// Get the keys for master table
			if (ew_Get("showmaster") != "") {
				sMasterTblVar = ew_Get("showmaster");
				if (sMasterTblVar == "") {
					bValidMaster = true;
					sDbMasterFilter = "";
					sDbDetailFilter = "";
				}
				// Example: ?showmaster=Callcenters&CallcentersID=7 gives CustomersCallcenter a
				// SessionValue of "7" and replaces @CallcentersID@ in the master filter and
				// @CustomersCallcenter@ in the detail filter with "7".
				if (sMasterTblVar == "Callcenters") {
					bValidMaster = true;
					sDbMasterFilter = Customers.SqlMasterFilter_Callcenters;
					sDbDetailFilter = Customers.SqlDetailFilter_Callcenters;
					if (ew_Get("CallcentersID") != "") {
						Callcenters.CallcentersID.QueryStringValue = ew_Get("CallcentersID");
						Customers.CustomersCallcenter.QueryStringValue = Callcenters.CallcentersID.QueryStringValue;
						// A key that IsNumeric rejects marks the master invalid. The placeholders
						// are still replaced, but nothing is stored because bValidMaster is false.
						if (!Information.IsNumeric(Callcenters.CallcentersID.QueryStringValue))
							bValidMaster = false;
						else
							Customers.CustomersCallcenter.SessionValue = Customers.CustomersCallcenter.QueryStringValue;
						sDbMasterFilter = sDbMasterFilter.Replace("@CallcentersID@", ew_AdjustSql(Callcenters.CallcentersID.QueryStringValue));
						sDbDetailFilter = sDbDetailFilter.Replace("@CustomersCallcenter@", ew_AdjustSql(Callcenters.CallcentersID.QueryStringValue));
					} else {
						// A showmaster value without its key parameter leaves the master invalid,
						// and nothing is stored.
						bValidMaster = false;
					}
				}
				// A CallTypes master works the same way, with CallTypesID and the call type field.
				if (sMasterTblVar == "CallTypes") {
					bValidMaster = true;
					sDbMasterFilter = Customers.SqlMasterFilter_CallTypes;
					sDbDetailFilter = Customers.SqlDetailFilter_CallTypes;
					if (ew_Get("CallTypesID") != "") {
						CallTypes.CallTypesID.QueryStringValue = ew_Get("CallTypesID");
						Customers.CustomersCallType.QueryStringValue = CallTypes.CallTypesID.QueryStringValue;
						if (!Information.IsNumeric(CallTypes.CallTypesID.QueryStringValue))
							bValidMaster = false;
						else
							Customers.CustomersCallType.SessionValue = Customers.CustomersCallType.QueryStringValue;
						sDbMasterFilter = sDbMasterFilter.Replace("@CallTypesID@", ew_AdjustSql(CallTypes.CallTypesID.QueryStringValue));
						sDbDetailFilter = sDbDetailFilter.Replace("@CustomersCallType@", ew_AdjustSql(CallTypes.CallTypesID.QueryStringValue));
					} else {
						bValidMaster = false;
					}
				}
			}
			// Only a valid master updates the table's current master table and its filters.
			if (bValidMaster) {

				// Save current master table
				Customers.CurrentMasterTable = sMasterTblVar;
				Customers.MasterFilter = sDbMasterFilter;
				Customers.DetailFilter = sDbDetailFilter;

				// Clear previous master key from Session
				if (sMasterTblVar != "Callcenters") {
					// The other master's session key is cleared unless its own query value was
					// given, so a master chosen earlier no longer fixes that field.
					if (Customers.CustomersCallcenter.QueryStringValue == "") Customers.CustomersCallcenter.SessionValue = "";
				}
				if (sMasterTblVar != "CallTypes") {
					if (Customers.CustomersCallType.QueryStringValue == "") Customers.CustomersCallType.SessionValue = "";
				}
			}
		}

		// Write Audit Trail start/end for grid update
		public void WriteAuditTrailDummy(string typ) {
			// Writes one audit record with the given action text, the script name, the session
			// user name and the client IP, with empty field, key and value arguments.
			string table = "Customers";

			// Write Audit Trail (start)
			string sFolder = "log";
			// The timestamp is local server time as 14 digits, year first, down to seconds.
			string sDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
			string sScript = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string sUser = Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"]);
			string sAction = typ;
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, ew_CurrentUserIP(), "", "", "");
		}

		//
		// Write Audit Trail (add page)
		//
		public void WriteAuditTrailOnAdd(OrderedDictionary RsSrc) {
			// Writes one audit record per inserted column. All records share one timestamp,
			// script, user and key value.
			string table = "Customers";

			// Get key value
			string sKeyValue = "";
			if (sKeyValue != "") sKeyValue += ",";
			// The key value is the CustomersID that AddRow copied into RsSrc after
			// GetLastInsertId.
			sKeyValue += Convert.ToString(RsSrc["CustomersID"]);

			// Write Audit Trail (add)
			string sFolder = "log";
			string sAction = "A";
			Object curr = null;
			// The old value is an empty string for every column, and each new value comes straight
			// from RsSrc.
			Object old = "";
			string sDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
			string sScript = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			// The user here is CurrentUserID(), whereas WriteAuditTrailDummy logs the session user
			// name.
			string sUser = Convert.ToString(CurrentUserID());
			curr = sKeyValue;
			// A column missing from RsSrc, such as CustomersAGAgainTime when SetDbValue was
			// skipped for it, is logged as null, which the OrderedDictionary indexer returns for
			// an unknown key.
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersCallType", curr, old, RsSrc["CustomersCallType"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersCallcenter", curr, old, RsSrc["CustomersCallcenter"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersProduct", curr, old, RsSrc["CustomersProduct"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersCampaign", curr, old, RsSrc["CustomersCampaign"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersOrigin", curr, old, RsSrc["CustomersOrigin"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersAGAgent", curr, old, RsSrc["CustomersAGAgent"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersAGCallDate", curr, old, RsSrc["CustomersAGCallDate"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersAGCallTime", curr, old, RsSrc["CustomersAGCallTime"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersAGResult", curr, old, RsSrc["CustomersAGResult"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersAGAgainDate", curr, old, RsSrc["CustomersAGAgainDate"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersAGAgainTime", curr, old, RsSrc["CustomersAGAgainTime"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersAGRemarks", curr, old, RsSrc["CustomersAGRemarks"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersQCAgent", curr, old, RsSrc["CustomersQCAgent"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersQCCallDate", curr, old, RsSrc["CustomersQCCallDate"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersQCCallTime", curr, old, RsSrc["CustomersQCCallTime"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersQCResult", curr, old, RsSrc["CustomersQCResult"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersQCAgainDate", curr, old, RsSrc["CustomersQCAgainDate"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersQCAgainTime", curr, old, RsSrc["CustomersQCAgainTime"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersQCRemarks", curr, old, RsSrc["CustomersQCRemarks"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersVoiceFile", curr, old, RsSrc["CustomersVoiceFile"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersVoiceFile2", curr, old, RsSrc["CustomersVoiceFile2"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersBookDate", curr, old, RsSrc["CustomersBookDate"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersPhoneNumber", curr, old, RsSrc["CustomersPhoneNumber"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersGender", curr, old, RsSrc["CustomersGender"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersTitle", curr, old, RsSrc["CustomersTitle"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersFirstname", curr, old, RsSrc["CustomersFirstname"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersLastname", curr, old, RsSrc["CustomersLastname"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersBirthDate", curr, old, RsSrc["CustomersBirthDate"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersStreet", curr, old, RsSrc["CustomersStreet"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersZipCode", curr, old, RsSrc["CustomersZipCode"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersState", curr, old, RsSrc["CustomersState"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersCountry", curr, old, RsSrc["CustomersCountry"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersAreaCode", curr, old, RsSrc["CustomersAreaCode"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersPhone", curr, old, RsSrc["CustomersPhone"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersLotto", curr, old, RsSrc["CustomersLotto"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersEmail", curr, old, RsSrc["CustomersEmail"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersPass", curr, old, RsSrc["CustomersPass"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersBankName", curr, old, RsSrc["CustomersBankName"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersBankCode", curr, old, RsSrc["CustomersBankCode"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersAccountNumber", curr, old, RsSrc["CustomersAccountNumber"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersAccountOwner", curr, old, RsSrc["CustomersAccountOwner"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersPayAmount", curr, old, RsSrc["CustomersPayAmount"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersPayMonthPeriod", curr, old, RsSrc["CustomersPayMonthPeriod"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersIDNumber", curr, old, RsSrc["CustomersIDNumber"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersIDCity", curr, old, RsSrc["CustomersIDCity"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersIDDate", curr, old, RsSrc["CustomersIDDate"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersHasDog", curr, old, RsSrc["CustomersHasDog"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersDogsName", curr, old, RsSrc["CustomersDogsName"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersCancelDate", curr, old, RsSrc["CustomersCancelDate"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersBankOK", curr, old, RsSrc["CustomersBankOK"]);
			// The added date and IP are logged with the server values AddRow placed in RsNew.
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersAddedDate", curr, old, RsSrc["CustomersAddedDate"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersLastIP", curr, old, RsSrc["CustomersLastIP"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersIsLocked", curr, old, RsSrc["CustomersIsLocked"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersArchive", curr, old, RsSrc["CustomersArchive"]);
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersWashed", curr, old, RsSrc["CustomersWashed"]);
			// CustomersID is not logged as a field of its own. It appears as the key value of each
			// record.
			ew_WriteAuditTrail(sFolder, sDateTime, sScript, sUser, sAction, table, "CustomersCCAdmin", curr, old, RsSrc["CustomersCCAdmin"]);
		}
	}
}
