/*
 * Serves the advanced search form for the Customers table. Page_Load builds a cCustomers_search
 * object, runs its Page_Init security and profile checks and then Page_Main; Page_Unload disposes
 * the object. When the form posts a_search=S, Page_Main copies the posted values into each field's
 * AdvancedSearch and checks them with ValidateSearch. It then turns them into a query string with
 * BuildAdvancedSearch and BuildSearchUrl and redirects to Customerslist.aspx with that string.
 * Otherwise it reloads earlier criteria through Customers.GetAdvancedSearch, and RenderRow fills
 * each field's EditValue with encoded text or with option lists read from the database. The table
 * objects live on the parent page and are reached through delegating properties, while
 * Page_Terminate releases the connection and tables and redirects when given a URL.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Collections.Specialized;
using Microsoft.VisualBasic;

public partial class Customerssrch : XTR7_CallcentermaskeCY
{
	/// <summary>
	/// Created anew in each Page_Load. It stays null if that call never runs or if the constructor
	/// throws, which is why Page_Unload checks it before disposing.
	/// </summary>
	public cCustomers_search Customers_search;

	//
	// Page_Load
	//
	protected void Page_Load(object sender, EventArgs e) {
		// The constructor creates the table objects and the connection, so it must run before
		// Page_Init. Page_Init's checks and Page_Terminate's clean-up both rely on those objects.
		Customers_search = new cCustomers_search(this);
		// Page_Init runs the password, login and permission checks, and any of them may call
		// Page_Terminate with a target page. Response.Redirect with a single argument ends the
		// request, so Page_Main below is reached only when no check redirects.
		Customers_search.Page_Init();

		// Page main processing
		Response.Buffer = true;
		// These settings are applied after Page_Init. Buffering lets the Response.Clear in
		// Page_Terminate drop anything written before a redirect, and no-cache makes the browser
		// fetch the form again on each visit.
		Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
		// Either redirects a posted search to the list page or renders the search form row.
		Customers_search.Page_Main();
	}

	//
	// Page_Unload
	//
	protected void Page_Unload(object sender, EventArgs e) {
		// Guards against a Page_Load that ended before the object was assigned.
		if (Customers_search != null)
			Customers_search.Dispose();
	}

	//
	// Page class
	//
	public class cCustomers_search : XTR7_CallcentermaskeCY.XTR7Page, IDisposable {

		// Used by system generated functions
		private ArrayList RsWrk;
		/// <summary>
		/// Reader for the single-row lookups in RenderRow's view branch. Each reader comes from
		/// Conn.GetTempDataReader and is released with Conn.CloseTempDataReader before the next
		/// field opens another.
		/// </summary>
		private DbDataReader drWrk;
		/// <summary>
		/// SQL text of the current lookup. RenderRow reassigns it for every field, so its value
		/// matters only between its assignment and the Conn call that follows.
		/// </summary>
		private string sSqlWrk;
		/// <summary>
		/// WHERE clause being assembled. Fixed conditions go in first, then the field filter is
		/// ANDed on in parentheses, and for some lists a user-ID filter is applied last.
		/// </summary>
		private string sWhereWrk;
		/// <summary>
		/// Key condition for a lookup, such as [CallTypesID] = value, or an OR chain for the
		/// product list. It is empty in the search branch, where whole tables are listed.
		/// </summary>
		private string sFilterWrk;
		/// <summary>
		/// Holds the comma-split pieces of CustomersProduct while its OR filter is built.
		/// </summary>
		private string[] arwrk;
		/// <summary>
		/// Option list handed to a field's EditValue in the search branch. It is an ArrayList of
		/// OrderedDictionary rows whose key "0" holds the stored value and key "1" the label.
		/// </summary>
		private ArrayList alwrk;
		/// <summary>
		/// One option row being built, or one row read back from Conn.GetRows in the product
		/// lookup.
		/// </summary>
		private OrderedDictionary odwrk;
		private string[] armultiwrk;

		// Debug message
		public string DebugMsg {
			// Wraps the collected text in a paragraph only when something was collected. An empty
			// message stays empty, so callers can print it without checking.
			get {
				return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
			}
			// Each assignment appends rather than replaces. Setting "a" then "b" stores "a<br
			// />b", which the getter returns as "<p>a<br />b</p>".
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
			// Read from session on every access. A missing entry comes back as an empty string,
			// because Convert.ToString turns a null object into one.
			get {
				return Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]);
			}
			// A new text is appended after a <br> unless it equals the whole stored text. So "x"
			// set twice stays "x", but "x", "y", "y" gives "x<br>y<br>y", because the last "y" is
			// compared with "x<br>y".
			set {
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"])) {
					if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], value)) // Append
						XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]) + "<br>" + value;
				} else {
					XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show message
		public void ShowMessage() {
			// Takes the pending session message, lets Message_Showing change it, and prints it
			// inside an ewMessage span when it is not empty. It then empties the session entry so
			// the same text is not shown on the next page.
			string sMessage = Message;
			// Message_Showing receives the text by reference; the version in this class leaves it
			// unchanged.
			Message_Showing(ref sMessage);
			if (sMessage != "") // Message in Session, display
				XTR7_CallcentermaskeCY.ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
		}

		// Page URL
		public string PageUrl {
			// Starts from the current page name plus a trailing "?". In token mode it adds the "t"
			// pair ending in "&", so callers can append further name=value pairs directly. If
			// TableVar were "Customers", the result would end in "?t=Customers&".
			get {
				string PageUrl = XTR7_CallcentermaskeCY.ew_CurrentPage() + "?";
				if (Customers.UseTokenInUrl)
					PageUrl += "t=" + Customers.TableVar + "&"; // Add page token
				return PageUrl;
			}
		}

		// Validate page request
		public bool IsPageRequest() {
			// In token mode the request counts only when a "t" value equals Customers.TableVar.
			// The form value is checked first, and a non-empty query-string value overrides it.
			// With neither present the result stays false.
			if (Customers.UseTokenInUrl) {
				bool result = false;
				if (ObjForm != null)
					result = (Customers.TableVar == ObjForm.GetValue("t"));
				if (XTR7_CallcentermaskeCY.ew_Get("t") != "")
					result = (Customers.TableVar == XTR7_CallcentermaskeCY.ew_Get("t"));
				return result;
			}
			// Without token mode every request is accepted.
			return true;
		}

		// ASP.NET page object
		public Customerssrch AspNetPage {
			// Casts the stored parent to the concrete Customerssrch page. The cast throws if this
			// object was built with a different page type.
			get {
				return (Customerssrch)m_ParentPage;
			}
		}

		/// <summary>
		/// The table object is stored on the parent page rather than here, so this object and the
		/// parent share one instance. The constructor's assignments go through this setter.
		/// </summary>
		public XTR7_CallcentermaskeCY.cCustomers Customers {
			get {
				return ParentPage.Customers;
			}
			set {
				ParentPage.Customers = value;
			}
		}
		/// <summary>
		/// Same delegation as Customers. RenderRow uses Callcenters.AddUserIDFilter for the
		/// call-center option list.
		/// </summary>
		public XTR7_CallcentermaskeCY.cCallcenters Callcenters {
			get {
				return ParentPage.Callcenters;
			}
			set {
				ParentPage.Callcenters = value;
			}
		}
		/// <summary>
		/// Same delegation. RenderRow uses Admins.AddUserIDFilter for both agent option lists.
		/// </summary>
		public XTR7_CallcentermaskeCY.cAdmins Admins {
			get {
				return ParentPage.Admins;
			}
			set {
				ParentPage.Admins = value;
			}
		}
		/// <summary>
		/// Same delegation. The call-type lookups in RenderRow query the CallTypes table with their
		/// own SQL text.
		/// </summary>
		public XTR7_CallcentermaskeCY.cCallTypes CallTypes {
			get {
				return ParentPage.CallTypes;
			}
			set {
				ParentPage.CallTypes = value;
			}
		}
		/// <summary>
		/// Same delegation. RenderRow applies Campaigns.AddUserIDFilter to the campaign option
		/// list.
		/// </summary>
		public XTR7_CallcentermaskeCY.cCampaigns Campaigns {
			get {
				return ParentPage.Campaigns;
			}
			set {
				ParentPage.Campaigns = value;
			}
		}

		// Common urls
		public string AddUrl = "";
		public string EditUrl = "";
		public string CopyUrl = "";
		public string DeleteUrl = "";
		public string ViewUrl = "";
		public string ListUrl = "";

		// Export urls
		public string ExportPrintUrl = "";
		public string ExportHtmlUrl = "";
		public string ExportExcelUrl = "";
		public string ExportWordUrl = "";
		public string ExportXmlUrl = "";
		public string ExportCsvUrl = "";

		// Inline urls
		public string InlineAddUrl = "";
		public string InlineCopyUrl = "";
		public string InlineEditUrl = "";
		public string GridAddUrl = "";
		public string GridEditUrl = "";
		public string MultiDeleteUrl = "";
		public string MultiUpdateUrl = "";

		/// <summary>
		/// Backing text for DebugMsg. It starts empty, so the first assignment replaces instead of
		/// appending.
		/// </summary>
		protected string m_DebugMsg = "";

		//
		// Page class constructor
		//
		public cCustomers_search(XTR7_CallcentermaskeCY APage) {
			// The parent page is stored first. The identifiers that follow name this object as the
			// search page of the Customers table.
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "search";
			m_PageObjName = "Customers_search";
			m_PageObjTypeName = "cCustomers_search";

			// Language object
			Language = new XTR7_CallcentermaskeCY.cLanguage(this);
			// TableName is read back in Page_Init to choose which table's permissions
			// LoadCurrentUserLevel loads.
			m_TableName = "Customers";

			// Table object (Customers)
			Customers = new XTR7_CallcentermaskeCY.cCustomers(this);

			// Table object (Callcenters)
			Callcenters = new XTR7_CallcentermaskeCY.cCallcenters(this);

			// Table object (Admins)
			Admins = new XTR7_CallcentermaskeCY.cAdmins(this);

			// Table object (CallTypes)
			CallTypes = new XTR7_CallcentermaskeCY.cCallTypes(this);

			// Table object (Campaigns)
			Campaigns = new XTR7_CallcentermaskeCY.cCampaigns(this);

			// Connect to database
			Conn = new XTR7_CallcentermaskeCY.cConnection();
		}

		//
		// Page_Init
		//
		public void Page_Init() {
			// The profile is rebuilt on each request from the string kept under the session key.
			UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
			UserProfile.LoadProfile(Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
			// The checks run in a fixed order: expired password, then login, then table
			// permission, then user ID. Each failing check ends in Page_Terminate with its own
			// target page.
			if (Security.IsPasswordExpired())
				this.Page_Terminate("changepwd.aspx");
			// An automatic login is tried before the user is treated as logged out.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			// SaveLastUrl records the current address before the redirect to login.aspx.
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				this.Page_Terminate("login.aspx");
			}
			// The Loading and Loaded calls bracket LoadCurrentUserLevel, so their event code can
			// act before and after the permissions for TableName are read.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			// Without search permission the user is sent back to the list page. The current
			// address is saved first, as in the login case.
			if (!Security.CanSearch) {
				Security.SaveLastUrl();
				this.Page_Terminate("Customerslist.aspx"); // Return to list
			}
			// The user ID is loaded only for a logged-in user, between its own Loading and Loaded
			// events.
			Security.UserID_Loading();
			if (Security.IsLoggedIn())
				Security.LoadUserID();
			Security.UserID_Loaded();

			// No permission without user ID
			if (Security.IsLoggedIn() && XTR7_CallcentermaskeCY.ew_Empty(Security.CurrentUserID)) {
				// The message is stored in session before the redirect, so it is still there when
				// the list page runs.
				Message = Language.Phrase("NoPermission");
				Page_Terminate("Customerslist.aspx");
			}

			// Validate and save user profile
			if (UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID)) {
				// Only users who are not system administrators have their profile saved back under
				// CurrentUserName.
				if (!Security.IsSysAdmin())
					UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
			} else {
				// A profile that fails IsValidUser only writes a notice into the response.
				// Processing continues, and that profile is not saved.
				System.Web.HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Create form object
			ObjForm = new XTR7_CallcentermaskeCY.cFormObj();

			// Global page loading event
			ParentPage.Page_Loading();
			// ObjForm is created just above, so both the global Page_Loading hook and this page's
			// Page_Load run with the form object ready. Page_Main later reads the search action
			// and values from it.
			Page_Load();
		}

		//
		// Dispose
		//
		public void Dispose() {
			// Ending through Dispose passes an empty URL, so Page_Terminate skips the redirect
			// unless Page_Redirecting supplies one; the version here does not.
			Page_Terminate("");
		}

		//
		// Page_Terminate
		//
		public void Page_Terminate(string url) {

			// Page Unload event
			this.Page_Unload();

			// Global page unloaded event
			ParentPage.Page_Unloaded();
			// Resources are released only after both unload hooks have run, so hook code can still
			// use them. Any later use of Conn or the table objects in the same request would find
			// them disposed.
			Conn.Dispose();
			Security = null;
			Customers.Dispose();
			Callcenters.Dispose();
			Admins.Dispose();
			CallTypes.Dispose();
			Campaigns.Dispose();
			ObjForm = null;

			// Go to URL if specified
			string rurl = url;
			// The Page_Redirecting hook may rewrite the target by reference; here it leaves it
			// unchanged.
			Page_Redirecting(ref rurl);
			if (rurl != "") {
				// Buffered output is discarded so that only the redirect reaches the browser.
				System.Web.HttpContext.Current.Response.Clear();
				System.Web.HttpContext.Current.Response.Redirect(rurl);
			}
		}

		//
		// Page_Main
		//
		public void Page_Main() {
			// Only a request that passes IsPageRequest is checked for a posted search action. Any
			// other request goes straight to restoring and rendering the form.
			if (IsPageRequest()) { // Validate request
				// The a_search form value selects the action. "S" is the one value handled; any
				// other value, including an empty one, falls through to rendering.
				Customers.CurrentAction = ObjForm.GetValue("a_search"); // Get action
				switch (Customers.CurrentAction) {
					case "S": // Get search criteria

						// (1) Get values from form
						LoadSearchValues();

						// (2) Validate request
						string sql;
						// When validation passes, the query string is built from the form.
						// Otherwise the shared gsSearchError becomes the session message and the
						// form is shown again.
						if (ValidateSearch()) {

							// (3) Build SQL and parameters based on search values
							sql = BuildAdvancedSearch();
						}
						else {
							sql = "";
							// The error is copied into Message, where it stays in session until
							// ShowMessage prints and clears it.
							Message = ParentPage.gsSearchError;
						}

						// (4) Redirect to result page
						if (sql != "") {
							// The built query string is passed through Customers.UrlParm before
							// being appended to the list page address.
							sql = Customers.UrlParm(sql);
							// For a first-name search for abc with operator "=", the query before
							// UrlParm is x_CustomersFirstname=abc&z_CustomersFirstname=%3d.
							Page_Terminate("Customerslist.aspx?" + sql);
						}
						// If the query is empty, no field had usable criteria. No redirect
						// happens, and the break leads on to rendering the form again.
						break;
				}
			}

			// Restore search settings from Session
			if (ParentPage.gsSearchError == "")
				LoadAdvancedSearch();

			// Render row for search
			Customers.RowType = EW_ROWTYPE_SEARCH;
			// RowType was just set to the search type, so RenderRow resets styles and takes its
			// search branch. That branch builds edit values and option lists instead of view
			// values.
			RenderRow();
		}

		// Build advanced search
		public string BuildAdvancedSearch() {
			// Collects the criteria of each listed field into one query string, in the order
			// shown. CustomersVoiceFile, which RenderRow does render, is not among them, and
			// fields without usable criteria add nothing.
			string sUrl = "";

			// Field CustomersID
			BuildSearchUrl(ref sUrl, Customers.CustomersID);

			// Field CustomersCallType
			BuildSearchUrl(ref sUrl, Customers.CustomersCallType);

			// Field CustomersCallcenter
			BuildSearchUrl(ref sUrl, Customers.CustomersCallcenter);

			// Field CustomersProduct
			BuildSearchUrl(ref sUrl, Customers.CustomersProduct);

			// Field CustomersCampaign
			BuildSearchUrl(ref sUrl, Customers.CustomersCampaign);

			// Field CustomersOrigin
			BuildSearchUrl(ref sUrl, Customers.CustomersOrigin);

			// Field CustomersAGAgent
			BuildSearchUrl(ref sUrl, Customers.CustomersAGAgent);

			// Field CustomersAGCallDate
			BuildSearchUrl(ref sUrl, Customers.CustomersAGCallDate);

			// Field CustomersAGResult
			BuildSearchUrl(ref sUrl, Customers.CustomersAGResult);

			// Field CustomersAGAgainDate
			BuildSearchUrl(ref sUrl, Customers.CustomersAGAgainDate);

			// Field CustomersQCAgent
			BuildSearchUrl(ref sUrl, Customers.CustomersQCAgent);

			// Field CustomersQCCallDate
			BuildSearchUrl(ref sUrl, Customers.CustomersQCCallDate);

			// Field CustomersQCResult
			BuildSearchUrl(ref sUrl, Customers.CustomersQCResult);

			// Field CustomersQCAgainDate
			BuildSearchUrl(ref sUrl, Customers.CustomersQCAgainDate);

			// Field CustomersBookDate
			BuildSearchUrl(ref sUrl, Customers.CustomersBookDate);

			// Field CustomersPhoneNumber
			BuildSearchUrl(ref sUrl, Customers.CustomersPhoneNumber);

			// Field CustomersGender
			BuildSearchUrl(ref sUrl, Customers.CustomersGender);

			// Field CustomersTitle
			BuildSearchUrl(ref sUrl, Customers.CustomersTitle);

			// Field CustomersFirstname
			BuildSearchUrl(ref sUrl, Customers.CustomersFirstname);

			// Field CustomersLastname
			BuildSearchUrl(ref sUrl, Customers.CustomersLastname);

			// Field CustomersBirthDate
			BuildSearchUrl(ref sUrl, Customers.CustomersBirthDate);

			// Field CustomersStreet
			BuildSearchUrl(ref sUrl, Customers.CustomersStreet);

			// Field CustomersZipCode
			BuildSearchUrl(ref sUrl, Customers.CustomersZipCode);

			// Field CustomersState
			BuildSearchUrl(ref sUrl, Customers.CustomersState);

			// Field CustomersEmail
			BuildSearchUrl(ref sUrl, Customers.CustomersEmail);

			// Field CustomersBankName
			BuildSearchUrl(ref sUrl, Customers.CustomersBankName);

			// Field CustomersBankCode
			BuildSearchUrl(ref sUrl, Customers.CustomersBankCode);

			// Field CustomersAccountNumber
			BuildSearchUrl(ref sUrl, Customers.CustomersAccountNumber);

			// Field CustomersPayAmount
			BuildSearchUrl(ref sUrl, Customers.CustomersPayAmount);

			// Field CustomersPayMonthPeriod
			BuildSearchUrl(ref sUrl, Customers.CustomersPayMonthPeriod);

			// Field CustomersIDNumber
			BuildSearchUrl(ref sUrl, Customers.CustomersIDNumber);

			// Field CustomersHasDog
			BuildSearchUrl(ref sUrl, Customers.CustomersHasDog);

			// Field CustomersCancelDate
			BuildSearchUrl(ref sUrl, Customers.CustomersCancelDate);

			// Field CustomersBankOK
			BuildSearchUrl(ref sUrl, Customers.CustomersBankOK);

			// Field CustomersAddedDate
			BuildSearchUrl(ref sUrl, Customers.CustomersAddedDate);

			// Field CustomersIsLocked
			BuildSearchUrl(ref sUrl, Customers.CustomersIsLocked);

			// Field CustomersArchive
			BuildSearchUrl(ref sUrl, Customers.CustomersArchive);

		// Returns an empty string when no field produced a pair, which Page_Main treats as nothing
		// to search.
		return sUrl;
		}

		// Build search URL
		public void BuildSearchUrl(ref string Url, XTR7_CallcentermaskeCY.cField Fld) {
			// Removing the two-character prefix gives the base name from which all five form keys
			// are built. For example, "x_CustomersEmail" gives "CustomersEmail", which then yields
			// "x_CustomersEmail", "z_CustomersEmail", "v_CustomersEmail", "y_CustomersEmail" and
			// "w_CustomersEmail".
			string FldParm = Fld.FldVar.Substring(2);// Remove the first 2 characters ('x_', 'y_', 'z_', 'w_')
			// Values are read straight from the posted form rather than from AdvancedSearch. x_
			// and z_ hold the first value and operator, y_ and w_ the second, and v_ the condition
			// joining them.
			string FldVal = ObjForm.GetValue("x_" + FldParm);
			string FldOpr = ObjForm.GetValue("z_" + FldParm);
			string FldCond = ObjForm.GetValue("v_" + FldParm);
			string FldVal2 = ObjForm.GetValue("y_" + FldParm);
			string FldOpr2 = ObjForm.GetValue("w_" + FldParm);
			// Virtual fields are checked as data type 3 instead of their declared type. This
			// affects both the numeric test and the operator test below.
			int FldDataType = Fld.FldIsVirtual ? 3 : Fld.FldDataType;
			bool IsValidValue;
			string sWrk = "";

			// "Between" for number / date field
			if (XTR7_CallcentermaskeCY.ew_SameText(FldOpr, "BETWEEN")) {
				// Only number fields need numeric input, and for them both bounds must pass
				// IsNumeric. Fields of other types, including dates, accept any text here.
				IsValidValue = (FldDataType != EW_DATATYPE_NUMBER) ||
					(FldDataType == EW_DATATYPE_NUMBER && (Microsoft.VisualBasic.Information.IsNumeric(FldVal) && Microsoft.VisualBasic.Information.IsNumeric(FldVal2)));
				// A BETWEEN range is kept only when both bounds are non-empty; a single bound
				// drops the whole field. For bounds 10 and 20 the text is
				// x_F=10&y_F=20&z_F=BETWEEN.
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal) && XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal2) && IsValidValue) {
					sWrk = "x_" + FldParm + "=" + System.Web.HttpContext.Current.Server.UrlEncode(FldVal) +
						"&y_" + FldParm + "=" + System.Web.HttpContext.Current.Server.UrlEncode(FldVal2) +
						"&z_" + FldParm + "=" + System.Web.HttpContext.Current.Server.UrlEncode(FldOpr);
				}
			} else if (XTR7_CallcentermaskeCY.ew_SameText(FldOpr, "IS NULL") || XTR7_CallcentermaskeCY.ew_SameText(FldOpr, "IS NOT NULL")) {
				// IS NULL and IS NOT NULL need no value, so the pair is written even when FldVal
				// is empty, for example x_F=&z_F=IS+NULL.
				sWrk = "x_" + FldParm + "=" + System.Web.HttpContext.Current.Server.UrlEncode(FldVal) +
					"&z_" + FldParm + "=" + System.Web.HttpContext.Current.Server.UrlEncode(FldOpr);
			} else {
				// For every other operator, the first and second conditions are judged separately.
				// For number fields each value must pass IsNumeric.
				IsValidValue = (FldDataType != EW_DATATYPE_NUMBER) ||
					(FldDataType == EW_DATATYPE_NUMBER && Microsoft.VisualBasic.Information.IsNumeric(FldVal));
				// A first condition is written only with a non-empty value and an operator that
				// ew_IsValidOpr accepts for the data type.
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal) && IsValidValue && XTR7_CallcentermaskeCY.ew_IsValidOpr(FldOpr, FldDataType)) {
					sWrk = "x_" + FldParm + "=" + System.Web.HttpContext.Current.Server.UrlEncode(FldVal) +
						"&z_" + FldParm + "=" + System.Web.HttpContext.Current.Server.UrlEncode(FldOpr);
				}
				// The second condition is judged on FldVal2 and FldOpr2 whether or not the first
				// one was kept.
				IsValidValue = (FldDataType != EW_DATATYPE_NUMBER) ||
					(FldDataType == EW_DATATYPE_NUMBER && Microsoft.VisualBasic.Information.IsNumeric(FldVal2));
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(FldVal2) && IsValidValue && XTR7_CallcentermaskeCY.ew_IsValidOpr(FldOpr2, FldDataType)) {
					// The v_ joiner is added only when a first condition exists, and it ends with
					// "&" so the y_ pair follows directly. For example:
					// x_F=5&z_F=%3e&v_F=AND&y_F=9&w_F=%3c. A second condition on its own gives
					// just y_F=9&w_F=%3c.
					if (sWrk != "") sWrk += "&v_" + FldParm + "=" + FldCond + "&";
					sWrk += "y_" + FldParm + "=" + System.Web.HttpContext.Current.Server.UrlEncode(FldVal2) +
						"&w_" + FldParm + "=" + System.Web.HttpContext.Current.Server.UrlEncode(FldOpr2);
				}
			}
			// This field's pairs are appended, with a separating "&" only when the accumulated
			// text is non-empty. The result therefore never starts with "&", and a field with no
			// pairs changes nothing.
			if (sWrk != "") {
				if (Url != "") Url += "&";
				Url += sWrk;
			}
		}

		// Load default values
		public void LoadDefaultValues() {
		}

		// Load search values for validation
		public void LoadSearchValues() {

			// Load search values

			// CustomersID
			Customers.CustomersID.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersID");
			// Copies each field's first value and operator from the posted form into its
			// AdvancedSearch object. When validation fails, these loaded values are what RenderRow
			// shows again, because Page_Main then skips LoadAdvancedSearch.
			Customers.CustomersID.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersID");

			// CustomersCallType
			Customers.CustomersCallType.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersCallType");
			Customers.CustomersCallType.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersCallType");

			// CustomersCallcenter
			Customers.CustomersCallcenter.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersCallcenter");
			Customers.CustomersCallcenter.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersCallcenter");

			// CustomersProduct
			Customers.CustomersProduct.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersProduct");
			Customers.CustomersProduct.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersProduct");

			// CustomersCampaign
			Customers.CustomersCampaign.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersCampaign");
			Customers.CustomersCampaign.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersCampaign");

			// CustomersOrigin
			Customers.CustomersOrigin.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersOrigin");
			Customers.CustomersOrigin.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersOrigin");

			// CustomersAGAgent
			Customers.CustomersAGAgent.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersAGAgent");
			Customers.CustomersAGAgent.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersAGAgent");

			// CustomersAGCallDate
			Customers.CustomersAGCallDate.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersAGCallDate");
			Customers.CustomersAGCallDate.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersAGCallDate");
			// Date range fields also load the condition, second value and second operator, so both
			// halves of a range survive a re-rendered form.
			Customers.CustomersAGCallDate.AdvancedSearch.SearchCondition = ObjForm.GetValue("v_CustomersAGCallDate");
			Customers.CustomersAGCallDate.AdvancedSearch.SearchValue2 = ObjForm.GetValue("y_CustomersAGCallDate");
			Customers.CustomersAGCallDate.AdvancedSearch.SearchOperator2 = ObjForm.GetValue("w_CustomersAGCallDate");

			// CustomersAGResult
			Customers.CustomersAGResult.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersAGResult");
			Customers.CustomersAGResult.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersAGResult");

			// CustomersAGAgainDate
			Customers.CustomersAGAgainDate.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersAGAgainDate");
			Customers.CustomersAGAgainDate.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersAGAgainDate");
			Customers.CustomersAGAgainDate.AdvancedSearch.SearchCondition = ObjForm.GetValue("v_CustomersAGAgainDate");
			Customers.CustomersAGAgainDate.AdvancedSearch.SearchValue2 = ObjForm.GetValue("y_CustomersAGAgainDate");
			Customers.CustomersAGAgainDate.AdvancedSearch.SearchOperator2 = ObjForm.GetValue("w_CustomersAGAgainDate");

			// CustomersQCAgent
			Customers.CustomersQCAgent.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersQCAgent");
			Customers.CustomersQCAgent.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersQCAgent");

			// CustomersQCCallDate
			Customers.CustomersQCCallDate.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersQCCallDate");
			Customers.CustomersQCCallDate.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersQCCallDate");
			Customers.CustomersQCCallDate.AdvancedSearch.SearchCondition = ObjForm.GetValue("v_CustomersQCCallDate");
			Customers.CustomersQCCallDate.AdvancedSearch.SearchValue2 = ObjForm.GetValue("y_CustomersQCCallDate");
			Customers.CustomersQCCallDate.AdvancedSearch.SearchOperator2 = ObjForm.GetValue("w_CustomersQCCallDate");

			// CustomersQCResult
			Customers.CustomersQCResult.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersQCResult");
			Customers.CustomersQCResult.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersQCResult");

			// CustomersQCAgainDate
			Customers.CustomersQCAgainDate.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersQCAgainDate");
			Customers.CustomersQCAgainDate.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersQCAgainDate");
			Customers.CustomersQCAgainDate.AdvancedSearch.SearchCondition = ObjForm.GetValue("v_CustomersQCAgainDate");
			Customers.CustomersQCAgainDate.AdvancedSearch.SearchValue2 = ObjForm.GetValue("y_CustomersQCAgainDate");
			Customers.CustomersQCAgainDate.AdvancedSearch.SearchOperator2 = ObjForm.GetValue("w_CustomersQCAgainDate");

			// CustomersBookDate
			Customers.CustomersBookDate.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersBookDate");
			Customers.CustomersBookDate.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersBookDate");
			Customers.CustomersBookDate.AdvancedSearch.SearchCondition = ObjForm.GetValue("v_CustomersBookDate");
			Customers.CustomersBookDate.AdvancedSearch.SearchValue2 = ObjForm.GetValue("y_CustomersBookDate");
			Customers.CustomersBookDate.AdvancedSearch.SearchOperator2 = ObjForm.GetValue("w_CustomersBookDate");

			// CustomersPhoneNumber
			Customers.CustomersPhoneNumber.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersPhoneNumber");
			Customers.CustomersPhoneNumber.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersPhoneNumber");

			// CustomersGender
			Customers.CustomersGender.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersGender");
			Customers.CustomersGender.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersGender");

			// CustomersTitle
			Customers.CustomersTitle.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersTitle");
			Customers.CustomersTitle.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersTitle");

			// CustomersFirstname
			Customers.CustomersFirstname.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersFirstname");
			Customers.CustomersFirstname.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersFirstname");

			// CustomersLastname
			Customers.CustomersLastname.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersLastname");
			Customers.CustomersLastname.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersLastname");

			// CustomersBirthDate
			Customers.CustomersBirthDate.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersBirthDate");
			Customers.CustomersBirthDate.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersBirthDate");
			Customers.CustomersBirthDate.AdvancedSearch.SearchCondition = ObjForm.GetValue("v_CustomersBirthDate");
			Customers.CustomersBirthDate.AdvancedSearch.SearchValue2 = ObjForm.GetValue("y_CustomersBirthDate");
			Customers.CustomersBirthDate.AdvancedSearch.SearchOperator2 = ObjForm.GetValue("w_CustomersBirthDate");

			// CustomersStreet
			Customers.CustomersStreet.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersStreet");
			Customers.CustomersStreet.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersStreet");

			// CustomersZipCode
			Customers.CustomersZipCode.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersZipCode");
			Customers.CustomersZipCode.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersZipCode");

			// CustomersState
			Customers.CustomersState.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersState");
			Customers.CustomersState.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersState");

			// CustomersEmail
			Customers.CustomersEmail.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersEmail");
			Customers.CustomersEmail.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersEmail");

			// CustomersBankName
			Customers.CustomersBankName.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersBankName");
			Customers.CustomersBankName.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersBankName");

			// CustomersBankCode
			Customers.CustomersBankCode.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersBankCode");
			Customers.CustomersBankCode.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersBankCode");

			// CustomersAccountNumber
			Customers.CustomersAccountNumber.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersAccountNumber");
			Customers.CustomersAccountNumber.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersAccountNumber");

			// CustomersPayAmount
			Customers.CustomersPayAmount.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersPayAmount");
			Customers.CustomersPayAmount.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersPayAmount");

			// CustomersPayMonthPeriod
			Customers.CustomersPayMonthPeriod.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersPayMonthPeriod");
			Customers.CustomersPayMonthPeriod.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersPayMonthPeriod");

			// CustomersIDNumber
			Customers.CustomersIDNumber.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersIDNumber");
			Customers.CustomersIDNumber.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersIDNumber");

			// CustomersHasDog
			Customers.CustomersHasDog.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersHasDog");
			Customers.CustomersHasDog.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersHasDog");

			// CustomersCancelDate
			Customers.CustomersCancelDate.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersCancelDate");
			Customers.CustomersCancelDate.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersCancelDate");
			Customers.CustomersCancelDate.AdvancedSearch.SearchCondition = ObjForm.GetValue("v_CustomersCancelDate");
			Customers.CustomersCancelDate.AdvancedSearch.SearchValue2 = ObjForm.GetValue("y_CustomersCancelDate");
			Customers.CustomersCancelDate.AdvancedSearch.SearchOperator2 = ObjForm.GetValue("w_CustomersCancelDate");

			// CustomersBankOK
			Customers.CustomersBankOK.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersBankOK");
			Customers.CustomersBankOK.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersBankOK");

			// CustomersAddedDate
			Customers.CustomersAddedDate.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersAddedDate");
			Customers.CustomersAddedDate.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersAddedDate");
			Customers.CustomersAddedDate.AdvancedSearch.SearchCondition = ObjForm.GetValue("v_CustomersAddedDate");
			Customers.CustomersAddedDate.AdvancedSearch.SearchValue2 = ObjForm.GetValue("y_CustomersAddedDate");
			Customers.CustomersAddedDate.AdvancedSearch.SearchOperator2 = ObjForm.GetValue("w_CustomersAddedDate");

			// CustomersIsLocked
			Customers.CustomersIsLocked.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersIsLocked");
			Customers.CustomersIsLocked.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersIsLocked");

			// CustomersArchive
			Customers.CustomersArchive.AdvancedSearch.SearchValue = ObjForm.GetValue("x_CustomersArchive");
			Customers.CustomersArchive.AdvancedSearch.SearchOperator = ObjForm.GetValue("z_CustomersArchive");
		}

		// Render row values based on field settings
		public void RenderRow() {
			// Row_Rendering runs before any field is reset, so its event code sees the field
			// settings as earlier processing left them.
			Customers.Row_Rendering();

			// Common render codes for all row types
			// CustomersID

			Customers.CustomersID.CellCssStyle = "";
			// Every field's cell style, class and attribute sets are emptied first, whatever the
			// row type, so settings from an earlier render do not carry over.
			Customers.CustomersID.CellCssClass = "";
			Customers.CustomersID.CellAttrs.Clear();
			Customers.CustomersID.ViewAttrs.Clear();
			Customers.CustomersID.EditAttrs.Clear();

			// CustomersCallType
			Customers.CustomersCallType.CellCssStyle = "";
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

			// CustomersVoiceFile
			Customers.CustomersVoiceFile.CellCssStyle = "";
			// CustomersVoiceFile is reset and rendered like the other fields, although the search
			// methods do not handle it.
			Customers.CustomersVoiceFile.CellCssClass = "";
			Customers.CustomersVoiceFile.CellAttrs.Clear();
			Customers.CustomersVoiceFile.ViewAttrs.Clear();
			Customers.CustomersVoiceFile.EditAttrs.Clear();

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

			// CustomersEmail
			Customers.CustomersEmail.CellCssStyle = "";
			Customers.CustomersEmail.CellCssClass = "";
			Customers.CustomersEmail.CellAttrs.Clear();
			Customers.CustomersEmail.ViewAttrs.Clear();
			Customers.CustomersEmail.EditAttrs.Clear();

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

			// CustomersHasDog
			Customers.CustomersHasDog.CellCssStyle = "";
			Customers.CustomersHasDog.CellCssClass = "";
			Customers.CustomersHasDog.CellAttrs.Clear();
			Customers.CustomersHasDog.ViewAttrs.Clear();
			Customers.CustomersHasDog.EditAttrs.Clear();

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
			// The view branch turns stored CurrentValue data into display text, links and styles.
			// It runs only when RowType is the view type; Page_Main in this class sets the search
			// type instead.
			if (Customers.RowType == EW_ROWTYPE_VIEW) { // View row

				// CustomersID
				Customers.CustomersID.ViewValue = Customers.CustomersID.CurrentValue;
				Customers.CustomersID.CssStyle = "";
				Customers.CustomersID.CssClass = "";
				Customers.CustomersID.ViewCustomAttributes = "";

				// CustomersCallType
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(Customers.CustomersCallType.CurrentValue)) {
					// The stored call-type ID goes through ew_AdjustSql into the filter, and the
					// query fetches the matching CallTypesType.
					sFilterWrk = "[CallTypesID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(Customers.CustomersCallType.CurrentValue);
				sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
				sWhereWrk = "";
					// With the WHERE text starting empty, the clause becomes only the
					// parenthesised filter, for example WHERE ([CallTypesID] = 4).
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "")
						sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [CallTypesID] Asc";
				// Only the first row read is used. If no row matches, the raw ID is shown instead.
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
					Customers.CustomersCallType.ViewValue = drWrk["CallTypesType"];
						}
				else {
					Customers.CustomersCallType.ViewValue = Customers.CustomersCallType.CurrentValue;
					}
					// The temporary reader is closed inside the non-empty branch, so each lookup
					// that opens a reader also closes it before the next field.
					Conn.CloseTempDataReader();
				} else {
					// An empty ID skips the query and leaves DBNull, which the next line turns
					// into an empty string.
					Customers.CustomersCallType.ViewValue = System.DBNull.Value;
				}
				// Convert.ToString renders DBNull as an empty string, so ToUpper always has a
				// string to work on. The shown name is upper-cased.
				Customers.CustomersCallType.ViewValue = Convert.ToString(Customers.CustomersCallType.ViewValue).ToUpper();
				Customers.CustomersCallType.CssStyle = "";
				Customers.CustomersCallType.CssClass = "";
				Customers.CustomersCallType.ViewCustomAttributes = "";

				// CustomersCallcenter
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(Customers.CustomersCallcenter.CurrentValue)) {
					// Same lookup pattern for the call center: it matches on CallcentersID and
					// shows CallcentersName upper-cased.
					sFilterWrk = "[CallcentersID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue);
				sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
				sWhereWrk = "";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "")
						sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [CallcentersName] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
					Customers.CustomersCallcenter.ViewValue = drWrk["CallcentersName"];
						}
				else {
					Customers.CustomersCallcenter.ViewValue = Customers.CustomersCallcenter.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersCallcenter.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersCallcenter.ViewValue = Convert.ToString(Customers.CustomersCallcenter.ViewValue).ToUpper();
				Customers.CustomersCallcenter.CssStyle = "";
				Customers.CustomersCallcenter.CssClass = "";
				Customers.CustomersCallcenter.ViewCustomAttributes = "";

				// CustomersProduct
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(Customers.CustomersProduct.CurrentValue)) {
					// CustomersProduct may hold several IDs separated by commas. Each trimmed
					// piece becomes one [ProductsID] term, and the terms are joined by OR, so "3,
					// 7" gives two terms.
					arwrk = Convert.ToString(Customers.CustomersProduct.CurrentValue).Split(',');
					sFilterWrk = "";
					foreach (string wrkitem in arwrk) {
						if (sFilterWrk != "") sFilterWrk += " OR ";
						sFilterWrk += "[ProductsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(wrkitem.Trim());
					}
				sSqlWrk = "SELECT [ProductsName] FROM [Products]";
				sWhereWrk = "";
				// sWhereWrk was just emptied, so this check adds nothing.
				if (sWhereWrk != "") sWhereWrk += " AND ";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "")
						sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [ProductsName] Asc";
				// Unlike the single-value lookups, every matching row is read into a list, one
				// OrderedDictionary per row.
				RsWrk = Conn.GetRows(sSqlWrk);
				Customers.CustomersProduct.ViewValue = "";
					for (int rowcntwrk = 0; rowcntwrk < RsWrk.Count; rowcntwrk++) {
						odwrk = (OrderedDictionary) RsWrk[rowcntwrk];
						// Names are joined in ProductsName order, with ew_ViewOptionSeparator
						// between them but not after the last. Three rows give name, separator,
						// name, separator, name. IDs with no matching row simply do not appear.
						Customers.CustomersProduct.ViewValue = Convert.ToString(Customers.CustomersProduct.ViewValue) + odwrk["ProductsName"];
						if (rowcntwrk < RsWrk.Count - 1)
							Customers.CustomersProduct.ViewValue += XTR7_CallcentermaskeCY.ew_ViewOptionSeparator(rowcntwrk);
					}
				} else {
					// With no product IDs the view value is DBNull, which becomes an empty string
					// below.
					Customers.CustomersProduct.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersProduct.ViewValue = Convert.ToString(Customers.CustomersProduct.ViewValue).ToUpper();
				Customers.CustomersProduct.CssStyle = "";
				Customers.CustomersProduct.CssClass = "";
				Customers.CustomersProduct.ViewCustomAttributes = "";

				// CustomersCampaign
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(Customers.CustomersCampaign.CurrentValue)) {
					// The campaign lookup works the same way, but the shown name is only trimmed,
					// not upper-cased.
					sFilterWrk = "[CampaignsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(Customers.CustomersCampaign.CurrentValue);
				sSqlWrk = "SELECT [CampaignsName] FROM [Campaigns]";
				sWhereWrk = "";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "")
						sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [CampaignsName] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
					Customers.CustomersCampaign.ViewValue = drWrk["CampaignsName"];
						}
				else {
					Customers.CustomersCampaign.ViewValue = Customers.CustomersCampaign.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersCampaign.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersCampaign.ViewValue = Convert.ToString(Customers.CustomersCampaign.ViewValue).Trim();
				Customers.CustomersCampaign.CssStyle = "";
				Customers.CustomersCampaign.CssClass = "";
				Customers.CustomersCampaign.ViewCustomAttributes = "";

				// CustomersOrigin
				Customers.CustomersOrigin.ViewValue = Customers.CustomersOrigin.CurrentValue;
				// Origin is shown as stored but trimmed; DBNull becomes an empty string.
				Customers.CustomersOrigin.ViewValue = Convert.ToString(Customers.CustomersOrigin.ViewValue).Trim();
				Customers.CustomersOrigin.CssStyle = "";
				Customers.CustomersOrigin.CssClass = "";
				Customers.CustomersOrigin.ViewCustomAttributes = "";

				// CustomersAGAgent
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(Customers.CustomersAGAgent.CurrentValue)) {
					// The agent lookup matches AdminsID only among admins whose AdminsLevel is 5
					// or 1. An ID outside those levels finds no row, so the raw ID is shown.
					sFilterWrk = "[AdminsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(Customers.CustomersAGAgent.CurrentValue);
				sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([AdminsLevel] = 5 OR [AdminsLevel] = 1)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "")
						sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [AdminsName] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
					Customers.CustomersAGAgent.ViewValue = drWrk["AdminsName"];
					// The display joins AdminsName and AdminsNickname with ew_ValueSeparator(0),
					// and the combined text is upper-cased afterwards.
					Customers.CustomersAGAgent.ViewValue = Convert.ToString(Customers.CustomersAGAgent.ViewValue) + XTR7_CallcentermaskeCY.ew_ValueSeparator(0) + drWrk["AdminsNickname"];
						}
				else {
					Customers.CustomersAGAgent.ViewValue = Customers.CustomersAGAgent.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersAGAgent.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersAGAgent.ViewValue = Convert.ToString(Customers.CustomersAGAgent.ViewValue).ToUpper();
				Customers.CustomersAGAgent.CssStyle = "";
				Customers.CustomersAGAgent.CssClass = "";
				Customers.CustomersAGAgent.ViewCustomAttributes = "";

				// CustomersAGCallDate
				Customers.CustomersAGCallDate.ViewValue = Customers.CustomersAGCallDate.CurrentValue;
				// Date fields copy the stored value and format it with ew_FormatDateTime using
				// code 7. Every date shown in this branch uses the same code.
				Customers.CustomersAGCallDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(Customers.CustomersAGCallDate.ViewValue, 7);
				Customers.CustomersAGCallDate.CssStyle = "";
				Customers.CustomersAGCallDate.CssClass = "";
				Customers.CustomersAGCallDate.ViewCustomAttributes = "";

				// CustomersAGResult
				if (!Convert.IsDBNull(Customers.CustomersAGResult.CurrentValue)) {
					// Result codes "0" to "5" map to fixed HTML: "0" to a non-breaking space and
					// the others to an image tag. Any other value is shown as stored, and DBNull
					// stays DBNull.
					switch (Convert.ToString(Customers.CustomersAGResult.CurrentValue)) {
						case "0":
							Customers.CustomersAGResult.ViewValue = "&nbsp;";
							break;
						// Code "1" also depends on CustomersQCResult. A QC value of "1" swaps in
						// the AGQC-OK image and "3" the AGQC-ST image, while any other QC value
						// keeps AG-OK. So AG "1" with QC "3" shows AGQC-ST.gif.
						case "1":
							Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-OK\">";

							// Check other options
							if (XTR7_CallcentermaskeCY.ew_SameStr(Customers.CustomersQCResult.CurrentValue, "1"))
								Customers.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
							if (XTR7_CallcentermaskeCY.ew_SameStr(Customers.CustomersQCResult.CurrentValue, "3"))
								Customers.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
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
					Customers.CustomersAGResult.ViewValue = System.DBNull.Value;
				}
				// Result cells are bold and centred whatever their value.
				Customers.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersAGResult.CssClass = "";
				Customers.CustomersAGResult.ViewCustomAttributes = "";

				// CustomersAGAgainDate
				Customers.CustomersAGAgainDate.ViewValue = Customers.CustomersAGAgainDate.CurrentValue;
				Customers.CustomersAGAgainDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(Customers.CustomersAGAgainDate.ViewValue, 7);
				Customers.CustomersAGAgainDate.CssStyle = "";
				Customers.CustomersAGAgainDate.CssClass = "";
				Customers.CustomersAGAgainDate.ViewCustomAttributes = "";

				// CustomersQCAgent
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(Customers.CustomersQCAgent.CurrentValue)) {
					// The QC agent lookup allows only AdminsLevel 8 or 3 with AdminsActive = 1. It
					// shows AdminsName alone, without the nickname the first agent field adds.
					sFilterWrk = "[AdminsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(Customers.CustomersQCAgent.CurrentValue);
				sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(([AdminsLevel] = 8 OR [AdminsLevel] = 3) AND [AdminsActive] = 1)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "")
						sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [AdminsName] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
					Customers.CustomersQCAgent.ViewValue = drWrk["AdminsName"];
						}
				else {
					Customers.CustomersQCAgent.ViewValue = Customers.CustomersQCAgent.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Customers.CustomersQCAgent.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersQCAgent.ViewValue = Convert.ToString(Customers.CustomersQCAgent.ViewValue).ToUpper();
				Customers.CustomersQCAgent.CssStyle = "";
				Customers.CustomersQCAgent.CssClass = "";
				Customers.CustomersQCAgent.ViewCustomAttributes = "";

				// CustomersQCCallDate
				Customers.CustomersQCCallDate.ViewValue = Customers.CustomersQCCallDate.CurrentValue;
				Customers.CustomersQCCallDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(Customers.CustomersQCCallDate.ViewValue, 7);
				Customers.CustomersQCCallDate.CssStyle = "";
				Customers.CustomersQCCallDate.CssClass = "";
				Customers.CustomersQCCallDate.ViewCustomAttributes = "";

				// CustomersQCResult
				if (!Convert.IsDBNull(Customers.CustomersQCResult.CurrentValue)) {
					// Uses the same mapping scheme as the first result field, with its own image
					// set and without reference to other fields.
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
					Customers.CustomersQCResult.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersQCResult.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersQCResult.CssClass = "";
				Customers.CustomersQCResult.ViewCustomAttributes = "";

				// CustomersQCAgainDate
				Customers.CustomersQCAgainDate.ViewValue = Customers.CustomersQCAgainDate.CurrentValue;
				Customers.CustomersQCAgainDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(Customers.CustomersQCAgainDate.ViewValue, 7);
				Customers.CustomersQCAgainDate.CssStyle = "";
				Customers.CustomersQCAgainDate.CssClass = "";
				Customers.CustomersQCAgainDate.ViewCustomAttributes = "";

				// CustomersVoiceFile
				if (!Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.DbValue)) {
					// The file name comes from Upload.DbValue rather than CurrentValue. DBNull
					// gives an empty string, and the name is lower-cased both for display and for
					// the link built later.
					Customers.CustomersVoiceFile.ViewValue = Customers.CustomersVoiceFile.Upload.DbValue;
				} else {
					Customers.CustomersVoiceFile.ViewValue = "";
				}
				Customers.CustomersVoiceFile.ViewValue = Convert.ToString(Customers.CustomersVoiceFile.ViewValue).ToLower();
				Customers.CustomersVoiceFile.CssStyle = "";
				Customers.CustomersVoiceFile.CssClass = "";
				Customers.CustomersVoiceFile.ViewCustomAttributes = "";

				// CustomersBookDate
				Customers.CustomersBookDate.ViewValue = Customers.CustomersBookDate.CurrentValue;
				Customers.CustomersBookDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(Customers.CustomersBookDate.ViewValue, 7);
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
					// Gender codes "1", "2" and "3" show "Herr", "Frau" and "Firma"; any other
					// code is shown as stored.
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
					Customers.CustomersGender.ViewValue = System.DBNull.Value;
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
				// Names, street, state and bank name are upper-cased for display. Title, zip code,
				// bank code, account number and ID number are only trimmed.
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
				Customers.CustomersBirthDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(Customers.CustomersBirthDate.ViewValue, 7);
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

				// CustomersEmail
				Customers.CustomersEmail.ViewValue = Customers.CustomersEmail.CurrentValue;
				// E-mail addresses are shown lower-cased.
				Customers.CustomersEmail.ViewValue = Convert.ToString(Customers.CustomersEmail.ViewValue).ToLower();
				Customers.CustomersEmail.CssStyle = "";
				Customers.CustomersEmail.CssClass = "";
				Customers.CustomersEmail.ViewCustomAttributes = "";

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

				// CustomersPayAmount
				Customers.CustomersPayAmount.ViewValue = Customers.CustomersPayAmount.CurrentValue;
				// The amount is formatted with two decimals, passing UseDefault for the three
				// remaining options, and right-aligned below.
				Customers.CustomersPayAmount.ViewValue = XTR7_CallcentermaskeCY.ew_FormatNumber(Customers.CustomersPayAmount.ViewValue, 2, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault);
				Customers.CustomersPayAmount.CssStyle = "text-align:right;";
				Customers.CustomersPayAmount.CssClass = "";
				Customers.CustomersPayAmount.ViewCustomAttributes = "";

				// CustomersPayMonthPeriod
				if (!Convert.IsDBNull(Customers.CustomersPayMonthPeriod.CurrentValue)) {
					// Codes "1" to "12" each map to the same text, and other values fall through
					// unchanged. A non-null value is therefore shown as its own text, and only
					// DBNull is kept as DBNull.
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
					Customers.CustomersPayMonthPeriod.ViewValue = System.DBNull.Value;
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

				// CustomersHasDog
				if (Convert.ToString(Customers.CustomersHasDog.CurrentValue) == "1") {
					// Flags show "+" only for "1"; every other value, including "0" and DBNull,
					// shows "-". CustomersIsLocked and CustomersArchive below follow the same
					// rule.
					Customers.CustomersHasDog.ViewValue = "+";
				} else {
					Customers.CustomersHasDog.ViewValue = "-";
				}
				Customers.CustomersHasDog.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersHasDog.CssClass = "";
				Customers.CustomersHasDog.ViewCustomAttributes = "";

				// CustomersCancelDate
				Customers.CustomersCancelDate.ViewValue = Customers.CustomersCancelDate.CurrentValue;
				Customers.CustomersCancelDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(Customers.CustomersCancelDate.ViewValue, 7);
				Customers.CustomersCancelDate.CssStyle = "";
				Customers.CustomersCancelDate.CssClass = "";
				Customers.CustomersCancelDate.ViewCustomAttributes = "";

				// CustomersBankOK
				if (!Convert.IsDBNull(Customers.CustomersBankOK.CurrentValue)) {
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
					Customers.CustomersBankOK.ViewValue = System.DBNull.Value;
				}
				Customers.CustomersBankOK.CssStyle = "font-weight:bold;text-align:center;";
				Customers.CustomersBankOK.CssClass = "";
				Customers.CustomersBankOK.ViewCustomAttributes = "";

				// CustomersAddedDate
				Customers.CustomersAddedDate.ViewValue = Customers.CustomersAddedDate.CurrentValue;
				Customers.CustomersAddedDate.ViewValue = XTR7_CallcentermaskeCY.ew_FormatDateTime(Customers.CustomersAddedDate.ViewValue, 7);
				Customers.CustomersAddedDate.CssStyle = "";
				Customers.CustomersAddedDate.CssClass = "";
				Customers.CustomersAddedDate.ViewCustomAttributes = "";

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

			// CustomersID
			Customers.CustomersID.HrefValue = "";
			// Most fields get no link and no tooltip.
			Customers.CustomersID.TooltipValue = "";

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

			// CustomersAGResult
			Customers.CustomersAGResult.HrefValue = "";
			Customers.CustomersAGResult.TooltipValue = "";

			// CustomersAGAgainDate
			Customers.CustomersAGAgainDate.HrefValue = "";
			Customers.CustomersAGAgainDate.TooltipValue = "";

			// CustomersQCAgent
			Customers.CustomersQCAgent.HrefValue = "";
			Customers.CustomersQCAgent.TooltipValue = "";

			// CustomersQCCallDate
			Customers.CustomersQCCallDate.HrefValue = "";
			Customers.CustomersQCCallDate.TooltipValue = "";

			// CustomersQCResult
			Customers.CustomersQCResult.HrefValue = "";
			Customers.CustomersQCResult.TooltipValue = "";

			// CustomersQCAgainDate
			Customers.CustomersQCAgainDate.HrefValue = "";
			Customers.CustomersQCAgainDate.TooltipValue = "";

			// CustomersVoiceFile
			if (!Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.DbValue)) {
				// The link is the folder from ew_UploadPathEx plus the lower-cased file name, or
				// CurrentValue when that name is empty. A stored "Call1.WAV" therefore links to
				// the upload folder followed by "call1.wav".
				Customers.CustomersVoiceFile.HrefValue = XTR7_CallcentermaskeCY.ew_UploadPathEx(false, Customers.CustomersVoiceFile.UploadPath) + (XTR7_CallcentermaskeCY.ew_NotEmpty(Customers.CustomersVoiceFile.ViewValue) ? Convert.ToString(Customers.CustomersVoiceFile.ViewValue) : Convert.ToString(Customers.CustomersVoiceFile.CurrentValue));
				// During an export the link is turned into a full URL with ew_ConvertFullUrl.
				if (Customers.Export != "") Customers.CustomersVoiceFile.HrefValue = XTR7_CallcentermaskeCY.ew_ConvertFullUrl(Convert.ToString(Customers.CustomersVoiceFile.HrefValue));
			} else {
				Customers.CustomersVoiceFile.HrefValue = "";
			}
			Customers.CustomersVoiceFile.TooltipValue = "";

			// CustomersBookDate
			Customers.CustomersBookDate.HrefValue = "";
			Customers.CustomersBookDate.TooltipValue = "";

			// CustomersPhoneNumber
			if (!Convert.IsDBNull(Customers.CustomersID.CurrentValue)) {
				// Phone number, first name and last name all link to the customer's ID text, using
				// the view value or CurrentValue when that is empty. The link is made a full URL
				// when exporting, and a DBNull ID gives no link.
				Customers.CustomersPhoneNumber.HrefValue = XTR7_CallcentermaskeCY.ew_NotEmpty(Customers.CustomersID.ViewValue) ? Convert.ToString(Customers.CustomersID.ViewValue) : Convert.ToString(Customers.CustomersID.CurrentValue);
				if (Customers.Export != "") Customers.CustomersPhoneNumber.HrefValue = XTR7_CallcentermaskeCY.ew_ConvertFullUrl(Convert.ToString(Customers.CustomersPhoneNumber.HrefValue));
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
				// Same ID-based link as the phone number.
				Customers.CustomersFirstname.HrefValue = XTR7_CallcentermaskeCY.ew_NotEmpty(Customers.CustomersID.ViewValue) ? Convert.ToString(Customers.CustomersID.ViewValue) : Convert.ToString(Customers.CustomersID.CurrentValue);
				if (Customers.Export != "") Customers.CustomersFirstname.HrefValue = XTR7_CallcentermaskeCY.ew_ConvertFullUrl(Convert.ToString(Customers.CustomersFirstname.HrefValue));
			} else {
				Customers.CustomersFirstname.HrefValue = "";
			}
			Customers.CustomersFirstname.TooltipValue = "";

			// CustomersLastname
			if (!Convert.IsDBNull(Customers.CustomersID.CurrentValue)) {
				Customers.CustomersLastname.HrefValue = XTR7_CallcentermaskeCY.ew_NotEmpty(Customers.CustomersID.ViewValue) ? Convert.ToString(Customers.CustomersID.ViewValue) : Convert.ToString(Customers.CustomersID.CurrentValue);
				if (Customers.Export != "") Customers.CustomersLastname.HrefValue = XTR7_CallcentermaskeCY.ew_ConvertFullUrl(Convert.ToString(Customers.CustomersLastname.HrefValue));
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

			// CustomersEmail
			Customers.CustomersEmail.HrefValue = "";
			Customers.CustomersEmail.TooltipValue = "";

			// CustomersBankName
			Customers.CustomersBankName.HrefValue = "";
			Customers.CustomersBankName.TooltipValue = "";

			// CustomersBankCode
			Customers.CustomersBankCode.HrefValue = "";
			Customers.CustomersBankCode.TooltipValue = "";

			// CustomersAccountNumber
			Customers.CustomersAccountNumber.HrefValue = "";
			Customers.CustomersAccountNumber.TooltipValue = "";

			// CustomersPayAmount
			Customers.CustomersPayAmount.HrefValue = "";
			Customers.CustomersPayAmount.TooltipValue = "";

			// CustomersPayMonthPeriod
			Customers.CustomersPayMonthPeriod.HrefValue = "";
			Customers.CustomersPayMonthPeriod.TooltipValue = "";

			// CustomersIDNumber
			Customers.CustomersIDNumber.HrefValue = "";
			Customers.CustomersIDNumber.TooltipValue = "";

			// CustomersHasDog
			Customers.CustomersHasDog.HrefValue = "";
			Customers.CustomersHasDog.TooltipValue = "";

			// CustomersCancelDate
			Customers.CustomersCancelDate.HrefValue = "";
			Customers.CustomersCancelDate.TooltipValue = "";

			// CustomersBankOK
			Customers.CustomersBankOK.HrefValue = "";
			Customers.CustomersBankOK.TooltipValue = "";

			// CustomersAddedDate
			Customers.CustomersAddedDate.HrefValue = "";
			Customers.CustomersAddedDate.TooltipValue = "";

			// CustomersIsLocked
			Customers.CustomersIsLocked.HrefValue = "";
			Customers.CustomersIsLocked.TooltipValue = "";

			// CustomersArchive
			Customers.CustomersArchive.HrefValue = "";
			Customers.CustomersArchive.TooltipValue = "";
			} else if (Customers.RowType == EW_ROWTYPE_SEARCH) { // Search row

			// CustomersID
			Customers.CustomersID.EditCustomAttributes = "";
			// In the search branch, text inputs show their current search value passed through
			// ew_HtmlEncode.
			Customers.CustomersID.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersID.AdvancedSearch.SearchValue);

			// CustomersCallType
			Customers.CustomersCallType.EditCustomAttributes = "";
			sFilterWrk = "";
		// The query selects the ID, the label and two empty columns aliased Disp2Fld and
		// SelectFilterFld.
		sSqlWrk = "SELECT [CallTypesID], [CallTypesType], '' AS Disp2Fld, '' AS SelectFilterFld FROM [CallTypes]";
		sWhereWrk = "";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [CallTypesID] Asc";
		alwrk = Conn.GetRows(sSqlWrk);
		// A placeholder row goes in at position 0, with an empty value under key "0" and the
		// PleaseSelect phrase under key "1". The list therefore opens with that entry ahead of the
		// database rows.
		alwrk.Insert(0, new OrderedDictionary());
		((OrderedDictionary)alwrk[0]).Add("0", "");
		((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
			Customers.CustomersCallType.EditValue = alwrk;

			// CustomersCallcenter
			Customers.CustomersCallcenter.EditCustomAttributes = "";
			sFilterWrk = "";
		sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
		// Call centers with CallcentersID of 1 or lower are left out before
		// Callcenters.AddUserIDFilter adds its own restriction.
		sWhereWrk = "([CallcentersID] > 1)";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			// AddUserIDFilter receives the combined clause and returns the clause to use, so it
			// runs after the field filter and before WHERE is attached.
			sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [CallcentersName] Asc";
		alwrk = Conn.GetRows(sSqlWrk);
		alwrk.Insert(0, new OrderedDictionary());
		((OrderedDictionary)alwrk[0]).Add("0", "");
		((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
			Customers.CustomersCallcenter.EditValue = alwrk;

			// CustomersProduct
			Customers.CustomersProduct.EditCustomAttributes = "";
			sFilterWrk = "";
		sSqlWrk = "SELECT [ProductsID], [ProductsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Products]";
		sWhereWrk = "";
		if (sWhereWrk != "") sWhereWrk += " AND ";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [ProductsName] Asc";
		// The product list gets no placeholder row, unlike the other database lists.
		alwrk = Conn.GetRows(sSqlWrk);
			Customers.CustomersProduct.EditValue = alwrk;

			// CustomersCampaign
			Customers.CustomersCampaign.EditCustomAttributes = "";
			sFilterWrk = "";
		sSqlWrk = "SELECT [CampaignsID], [CampaignsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Campaigns]";
		sWhereWrk = "";
		// Unless CurrentUserLevel is "-1", campaigns are limited to those whose CampaignsAdmin
		// equals the current user ID or the parent user ID. Each ID is converted with
		// Convert.ToInt32 before being placed in the SQL text, and Campaigns.AddUserIDFilter is
		// then applied on top.
		if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.CurrentUserLevel(), "-1"))
		sWhereWrk = "(CampaignsAdmin = " + Convert.ToInt32(XTR7_CallcentermaskeCY.CurrentUserID()) + " OR CampaignsAdmin = " + Convert.ToInt32(XTR7_CallcentermaskeCY.CurrentParentUserID()) + ")";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			sWhereWrk = Campaigns.AddUserIDFilter(sWhereWrk);
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [CampaignsName] Asc";
		alwrk = Conn.GetRows(sSqlWrk);
		alwrk.Insert(0, new OrderedDictionary());
		((OrderedDictionary)alwrk[0]).Add("0", "");
		((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
			Customers.CustomersCampaign.EditValue = alwrk;

			// CustomersOrigin
			Customers.CustomersOrigin.EditCustomAttributes = "";
			Customers.CustomersOrigin.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersOrigin.AdvancedSearch.SearchValue);

			// CustomersAGAgent
			Customers.CustomersAGAgent.EditCustomAttributes = "";
			sFilterWrk = "";
		// Agent lists read four columns, so the placeholder row below gets four keys, "0" to "3",
		// with only key "1" non-empty.
		sSqlWrk = "SELECT [AdminsID], [AdminsName], [AdminsNickname], [AdminsCallcenter] FROM [Admins]";
		sWhereWrk = "";
		if (sWhereWrk != "") sWhereWrk += " AND ";
		// The search list offers only AdminsLevel 5, while the view lookup accepts 5 or 1.
		sWhereWrk += "([AdminsLevel] = 5)";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [AdminsName] Asc";
		alwrk = Conn.GetRows(sSqlWrk);
		alwrk.Insert(0, new OrderedDictionary());
		((OrderedDictionary)alwrk[0]).Add("0", "");
		((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
		((OrderedDictionary)alwrk[0]).Add("2", "");
		((OrderedDictionary)alwrk[0]).Add("3", "");
			Customers.CustomersAGAgent.EditValue = alwrk;

			// CustomersAGCallDate
			Customers.CustomersAGCallDate.EditCustomAttributes = "";
			// Range fields fill EditValue from the first search value and EditValue2 from the
			// second.
			Customers.CustomersAGCallDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersAGCallDate.AdvancedSearch.SearchValue);
			Customers.CustomersAGCallDate.EditCustomAttributes = "";
			Customers.CustomersAGCallDate.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersAGCallDate.AdvancedSearch.SearchValue2);

			// CustomersAGResult
			Customers.CustomersAGResult.EditCustomAttributes = "";
			// Fixed option lists are built in code, with the code under key "0" and the label
			// under key "1". This result list has no placeholder, so its first entry is code "0"
			// labelled Frei.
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
			Customers.CustomersAGAgainDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersAGAgainDate.AdvancedSearch.SearchValue);
			Customers.CustomersAGAgainDate.EditCustomAttributes = "";
			Customers.CustomersAGAgainDate.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersAGAgainDate.AdvancedSearch.SearchValue2);

			// CustomersQCAgent
			Customers.CustomersQCAgent.EditCustomAttributes = "";
			sFilterWrk = "";
		sSqlWrk = "SELECT [AdminsID], [AdminsName], [AdminsNickname], [AdminsCallcenter] FROM [Admins]";
		sWhereWrk = "";
		if (sWhereWrk != "") sWhereWrk += " AND ";
		// The QC agent list uses the same level and active filter as the QC view lookup.
		sWhereWrk += "(([AdminsLevel] = 8 OR [AdminsLevel] = 3) AND [AdminsActive] = 1)";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [AdminsName] Asc";
		alwrk = Conn.GetRows(sSqlWrk);
		alwrk.Insert(0, new OrderedDictionary());
		((OrderedDictionary)alwrk[0]).Add("0", "");
		((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
		((OrderedDictionary)alwrk[0]).Add("2", "");
		((OrderedDictionary)alwrk[0]).Add("3", "");
			Customers.CustomersQCAgent.EditValue = alwrk;

			// CustomersQCCallDate
			Customers.CustomersQCCallDate.EditCustomAttributes = "";
			Customers.CustomersQCCallDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersQCCallDate.AdvancedSearch.SearchValue);
			Customers.CustomersQCCallDate.EditCustomAttributes = "";
			Customers.CustomersQCCallDate.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersQCCallDate.AdvancedSearch.SearchValue2);

			// CustomersQCResult
			Customers.CustomersQCResult.EditCustomAttributes = "";
			// Same layout as the first result list, with QC labels.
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
			Customers.CustomersQCAgainDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersQCAgainDate.AdvancedSearch.SearchValue);
			Customers.CustomersQCAgainDate.EditCustomAttributes = "";
			Customers.CustomersQCAgainDate.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersQCAgainDate.AdvancedSearch.SearchValue2);

			// CustomersVoiceFile
			Customers.CustomersVoiceFile.EditCustomAttributes = "";
			// The voice file has no search input; its edit value only mirrors Upload.DbValue, or
			// is empty when that is DBNull.
			if (!Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.DbValue)) {
				Customers.CustomersVoiceFile.EditValue = Customers.CustomersVoiceFile.Upload.DbValue;
			} else {
				Customers.CustomersVoiceFile.EditValue = "";
			}

			// CustomersBookDate
			Customers.CustomersBookDate.EditCustomAttributes = "";
			Customers.CustomersBookDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersBookDate.AdvancedSearch.SearchValue);
			Customers.CustomersBookDate.EditCustomAttributes = "";
			Customers.CustomersBookDate.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersBookDate.AdvancedSearch.SearchValue2);

			// CustomersPhoneNumber
			Customers.CustomersPhoneNumber.EditCustomAttributes = "";
			Customers.CustomersPhoneNumber.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersPhoneNumber.AdvancedSearch.SearchValue);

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
			// The placeholder is inserted after the three options are added, so it still ends up
			// first, followed by codes 1, 2 and 3.
			alwrk.Insert(0, new OrderedDictionary());
			((OrderedDictionary)alwrk[0]).Add("0", "");
			((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
			Customers.CustomersGender.EditValue = alwrk;

			// CustomersTitle
			Customers.CustomersTitle.EditCustomAttributes = "";
			Customers.CustomersTitle.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersTitle.AdvancedSearch.SearchValue);

			// CustomersFirstname
			Customers.CustomersFirstname.EditCustomAttributes = "";
			Customers.CustomersFirstname.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersFirstname.AdvancedSearch.SearchValue);

			// CustomersLastname
			Customers.CustomersLastname.EditCustomAttributes = "";
			Customers.CustomersLastname.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersLastname.AdvancedSearch.SearchValue);

			// CustomersBirthDate
			Customers.CustomersBirthDate.EditCustomAttributes = "";
			Customers.CustomersBirthDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersBirthDate.AdvancedSearch.SearchValue);
			Customers.CustomersBirthDate.EditCustomAttributes = "";
			Customers.CustomersBirthDate.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersBirthDate.AdvancedSearch.SearchValue2);

			// CustomersStreet
			Customers.CustomersStreet.EditCustomAttributes = "";
			Customers.CustomersStreet.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersStreet.AdvancedSearch.SearchValue);

			// CustomersZipCode
			Customers.CustomersZipCode.EditCustomAttributes = "";
			Customers.CustomersZipCode.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersZipCode.AdvancedSearch.SearchValue);

			// CustomersState
			Customers.CustomersState.EditCustomAttributes = "";
			Customers.CustomersState.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersState.AdvancedSearch.SearchValue);

			// CustomersEmail
			Customers.CustomersEmail.EditCustomAttributes = "";
			Customers.CustomersEmail.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersEmail.AdvancedSearch.SearchValue);

			// CustomersBankName
			Customers.CustomersBankName.EditCustomAttributes = "";
			Customers.CustomersBankName.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersBankName.AdvancedSearch.SearchValue);

			// CustomersBankCode
			Customers.CustomersBankCode.EditCustomAttributes = "";
			Customers.CustomersBankCode.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersBankCode.AdvancedSearch.SearchValue);

			// CustomersAccountNumber
			Customers.CustomersAccountNumber.EditCustomAttributes = "";
			Customers.CustomersAccountNumber.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersAccountNumber.AdvancedSearch.SearchValue);

			// CustomersPayAmount
			Customers.CustomersPayAmount.EditCustomAttributes = "";
			Customers.CustomersPayAmount.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersPayAmount.AdvancedSearch.SearchValue);

			// CustomersPayMonthPeriod
			Customers.CustomersPayMonthPeriod.EditCustomAttributes = "";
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
			// As with gender, the placeholder goes first and is followed by codes 1 to 12, each
			// labelled with its own value.
			alwrk.Insert(0, new OrderedDictionary());
			((OrderedDictionary)alwrk[0]).Add("0", "");
			((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
			Customers.CustomersPayMonthPeriod.EditValue = alwrk;

			// CustomersIDNumber
			Customers.CustomersIDNumber.EditCustomAttributes = "";
			Customers.CustomersIDNumber.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersIDNumber.AdvancedSearch.SearchValue);

			// CustomersHasDog
			Customers.CustomersHasDog.EditCustomAttributes = "";
			// Flag lists offer "1" shown as "+" and then "0" shown as "-", without a placeholder.
			// CustomersIsLocked and CustomersArchive use the same pair.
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

			// CustomersCancelDate
			Customers.CustomersCancelDate.EditCustomAttributes = "";
			Customers.CustomersCancelDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersCancelDate.AdvancedSearch.SearchValue);
			Customers.CustomersCancelDate.EditCustomAttributes = "";
			Customers.CustomersCancelDate.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersCancelDate.AdvancedSearch.SearchValue2);

			// CustomersBankOK
			Customers.CustomersBankOK.EditCustomAttributes = "";
			// The bank status list uses the codes "0" to "5" from the view branch, labelled with
			// text instead of images.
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
			Customers.CustomersAddedDate.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersAddedDate.AdvancedSearch.SearchValue);
			Customers.CustomersAddedDate.EditCustomAttributes = "";
			Customers.CustomersAddedDate.EditValue2 = XTR7_CallcentermaskeCY.ew_HtmlEncode(Customers.CustomersAddedDate.AdvancedSearch.SearchValue2);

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
			}
			// Row_Rendered fires for every row type except the aggregate-init type, after all
			// field values are set.
			if (Customers.RowType != EW_ROWTYPE_AGGREGATEINIT)
				Customers.Row_Rendered();
		}

		// Validate search
		public bool ValidateSearch() {

			// Initialize
			ParentPage.gsSearchError = "";

			// Return validate result
			bool ValidateSearch = (ParentPage.gsSearchError == "");
			// gsSearchError is emptied just before the comparison, so the method returns true
			// whenever it is reached. Page_Main therefore always goes on to build the search URL.
			return ValidateSearch;
		}

		// Load advanced search
		public void LoadAdvancedSearch() {
			// Restores only the first and second search values of each field through
			// Customers.GetAdvancedSearch. Operators and conditions are not read here.
			Customers.CustomersID.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersID");
			Customers.CustomersCallType.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersCallType");
			Customers.CustomersCallcenter.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersCallcenter");
			Customers.CustomersProduct.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersProduct");
			Customers.CustomersCampaign.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersCampaign");
			Customers.CustomersOrigin.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersOrigin");
			Customers.CustomersAGAgent.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersAGAgent");
			Customers.CustomersAGCallDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersAGCallDate");
			// Range fields restore their second value from the y_ key.
			Customers.CustomersAGCallDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersAGCallDate");
			Customers.CustomersAGResult.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersAGResult");
			Customers.CustomersAGAgainDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersAGAgainDate");
			Customers.CustomersAGAgainDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersAGAgainDate");
			Customers.CustomersQCAgent.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersQCAgent");
			Customers.CustomersQCCallDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersQCCallDate");
			Customers.CustomersQCCallDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersQCCallDate");
			Customers.CustomersQCResult.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersQCResult");
			Customers.CustomersQCAgainDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersQCAgainDate");
			Customers.CustomersQCAgainDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersQCAgainDate");
			Customers.CustomersBookDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersBookDate");
			Customers.CustomersBookDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersBookDate");
			Customers.CustomersPhoneNumber.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersPhoneNumber");
			Customers.CustomersGender.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersGender");
			Customers.CustomersTitle.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersTitle");
			Customers.CustomersFirstname.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersFirstname");
			Customers.CustomersLastname.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersLastname");
			Customers.CustomersBirthDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersBirthDate");
			Customers.CustomersBirthDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersBirthDate");
			Customers.CustomersStreet.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersStreet");
			Customers.CustomersZipCode.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersZipCode");
			Customers.CustomersState.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersState");
			Customers.CustomersEmail.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersEmail");
			Customers.CustomersBankName.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersBankName");
			Customers.CustomersBankCode.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersBankCode");
			Customers.CustomersAccountNumber.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersAccountNumber");
			Customers.CustomersPayAmount.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersPayAmount");
			Customers.CustomersPayMonthPeriod.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersPayMonthPeriod");
			Customers.CustomersIDNumber.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersIDNumber");
			Customers.CustomersHasDog.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersHasDog");
			Customers.CustomersCancelDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersCancelDate");
			Customers.CustomersCancelDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersCancelDate");
			Customers.CustomersBankOK.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersBankOK");
			Customers.CustomersAddedDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersAddedDate");
			Customers.CustomersAddedDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersAddedDate");
			Customers.CustomersIsLocked.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersIsLocked");
			Customers.CustomersArchive.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersArchive");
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
		// Form Custom Validate event
		public bool Form_CustomValidate(ref string CustomError) {

			// Return error message in CustomError
			return true;
		}
	}
}
