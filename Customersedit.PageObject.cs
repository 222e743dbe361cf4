/*
 * Handles the edit form for one Customers record. The page object checks login and edit rights,
 * then reads the record key from the query string. On a post back it binds the two voice file
 * uploads, copies the posted fields, validates the uploads and writes the row through EditRow.
 * Page_Init must run before Page_Main, because Page_Main reads every posted value through the form
 * object that Page_Init creates, and Page_Main ends in RenderRow, which fills each field's view or
 * edit values and select lists. The table objects are kept on the parent page, messages travel
 * between requests in the session, and Page_Terminate releases the connection and table objects
 * and redirects when given a URL.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Odbc;
using System.Web;
using System.Web.UI;
using Microsoft.VisualBasic;

public partial class Customersedit : XTR7_CallcentermaskeCY
{

//
// Page class
//

// Page class for Customers
	public class cCustomers_edit : XTR7_CallcentermaskeCY.XTR7Page, IDisposable {

		//
		// Page Init
		//
		public void Page_Init() {

			// User profile
			UserProfile = new cUserProfile(this);
			// The saved profile is read from the session before any security work starts, because
			// the profile checks further down ask UserProfile whether it is valid for this session
			// and may write it back to the database.
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			// The gate runs in a fixed order. An expired password goes to changepwd.aspx first.
			// Only then is an automatic login tried for a visitor who is not logged in, and a
			// visitor who is still not logged in has the current URL saved and is sent to
			// login.aspx.
			if (Security.IsPasswordExpired()) this.Page_Terminate("changepwd.aspx");
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				this.Page_Terminate("login.aspx");
			}
			// Table permissions are loaded between the Loading and Loaded hooks for m_TableName,
			// which the constructor sets to Customers, so CanEdit below reflects the current
			// user's level on this table.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(this.TableName);
			Security.TablePermission_Loaded();
			// A user without edit rights has the current URL saved, as in the login case, and goes
			// back to the list page.
			if (!Security.CanEdit) {
				Security.SaveLastUrl();
				this.Page_Terminate("Customerslist.aspx"); // Return to list
			}
			// The user ID is loaded only for a logged-in user. A logged-in user whose
			// CurrentUserID comes back empty gets the NoPermission phrase through the
			// session-backed Message property and is returned to the list.
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
				this.Message = Language.Phrase("NoPermission"); // Show no permission
				this.Page_Terminate("Customerslist.aspx");
			}

			// Create form object
			if (UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID)) {
			// Reached when the profile is valid for this session ID. Every user except the system
			// administrator has the profile saved back to the database under the current user
			// name.
			if (!Security.IsSysAdmin())
				UserProfile.SaveProfileToDatabase(CurrentUserName()); // Auto save login user profile to DB
			} else {
			    // An invalid profile does not stop the page. The UserProfileCorrupted phrase is
			    // written straight into the response and loading carries on.
			    HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}
			// ObjForm has to exist before Page_Main runs, because Page_Main reads a_edit and every
			// x_ and o_ field through it. Page_Terminate sets it back to null.
			ObjForm = new cFormObj();
			// The parent page's Page_Loading hook runs before this class's own Page_Load hook,
			// which is empty here.
			ParentPage.Page_Loading();
			Page_Load();
		}

		//
		// Page Dispose
		//
		public void Dispose() {
			// Dispose passes an empty URL, so Page_Terminate releases everything but never
			// redirects. The ASP.NET Page_Unload handler relies on this.
			Page_Terminate("");
		}

		//
		// Page_Terminate
		//
		public void Page_Terminate(string url) {
			// Teardown runs in this order: this class's unload hook, the parent's Page_Unloaded,
			// then the connection, the security object and the table objects. The hooks therefore
			// still see live objects when they run.
			Page_Unload();

			// Page unloaded
			ParentPage.Page_Unloaded();

			// Clean up connection object
			Conn.Dispose();

			// Clean up security object
			Security = null;
			// The table objects are disposed through the pass-through properties, so the instances
			// released are the ones held on ParentPage.
			Customers.Dispose();

			// Clean up objects
			Callcenters.Dispose();
			Admins.Dispose();
			CallTypes.Dispose();
			Campaigns.Dispose();
			ObjForm = null;
			// The URL is copied into a local so that Page_Redirecting can replace or blank it by
			// reference before the code decides whether to redirect.
			string _sRedirectUrl = url;	

			// Page Redirecting
			Page_Redirecting(ref _sRedirectUrl);

			// Redirect
			if (_sRedirectUrl != "") {
				// Buffered output is discarded so that only the redirect reaches the browser.
				// Response.Redirect with one argument ends the request, so code after a
				// Page_Terminate call with a non-empty URL never runs. With an empty URL the
				// method simply returns.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(_sRedirectUrl);
			}
		}

	// Class variables
	public cCustomers Customers { get { return ParentPage.Customers; } set { ParentPage.Customers = value; } }
	/// <summary>
	/// Like Customers, each table property reads and writes the field on ParentPage. The
	/// constructor's assignments and Page_Terminate's Dispose calls therefore act on objects that
	/// are shared with the parent page class.
	/// </summary>
	public cCallcenters Callcenters { get { return ParentPage.Callcenters; } set { ParentPage.Callcenters = value; } }
	public cAdmins Admins { get { return ParentPage.Admins; } set { ParentPage.Admins = value; } }
	public cCallTypes CallTypes { get { return ParentPage.CallTypes; } set { ParentPage.CallTypes = value; } }
	public cCampaigns Campaigns { get { return ParentPage.Campaigns; } set { ParentPage.Campaigns = value; } }
	/// <summary>
	/// Link targets for record actions, inline and grid actions and the export formats. Each starts
	/// as an empty string.
	/// </summary>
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

	// Master/detail filters
	public string sDbMasterFilter = "";
	/// <summary>
	/// Both filters start empty. SetUpMasterDetail fills them from the filter templates on
	/// Customers when the query string names a known master table.
	/// </summary>
	public string sDbDetailFilter = "";

		// Debug message
		protected string m_DebugMsg = "";
		public string DebugMsg {
			get {
				// The getter wraps a non-empty message in a paragraph and returns an empty string
				// unchanged.
				return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
			}
			set {
				// Each set appends the new text after "<br />" once something is stored. Setting
				// "a" and then "b" stores "a<br />b", which the getter returns as "<p>a<br
				// />b</p>".
				m_DebugMsg = (m_DebugMsg != "") ? m_DebugMsg + "<br />" + value : value;
			}
		}

		// Message
		public string Message {
			// The message lives in the session under CallcentermaskeCY_Message. It survives the
			// redirects made by Page_Terminate and stays there until ShowMessage clears it.
			get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
			// Setting appends instead of replacing. With "A" stored, setting "B" gives "A<br>B",
			// while setting "A" again leaves the text unchanged. With nothing stored, the new
			// value is simply written.
			set { if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"]))  {
				// ew_SameStr compares the stored text with the new value, so repeating the same
				// message does not add it a second time.
				if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) 
					ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
				} else
					ew_Session["CallcentermaskeCY_Message"] = value;
				 }
		}

		// Show message
		public void ShowMessage() {
			// The message is read from the session once and passed to Message_Showing by
			// reference, so the hook can rewrite or blank it before anything is written.
			string _sMessage = Message;

			// Message Showing event
			Message_Showing(ref _sMessage);
			// An empty message writes nothing, but the session entry is cleared either way, so a
			// message is shown at most once.
			if (_sMessage != "")
				ew_Write("<p><span class=\"ewMessage\">" + _sMessage + "</span></p>");

			// Clear message in Session
			ew_Session["CallcentermaskeCY_Message"] = "";
		}

		// Page Url
		public string PageUrl {
			get {
				// The URL is the current page name followed by "?". When Customers uses a token in
				// URLs, "t=", the table variable and "&" are added, so callers can append further
				// parameters directly.
				string _PageUrl = ew_CurrentPage() + "?";
				if (Customers.UseTokenInUrl) _PageUrl += "t=" + Customers.TableVar + "&";
				return _PageUrl;
			}
		}

		// Is page request
		public bool IsPageRequest() {
			// Without the URL token, every request counts as meant for this page.
			if (Customers.UseTokenInUrl) {
				bool _isPageRequest = false;
				if (ObjForm != null) {
					// With the token, the posted "t" value is compared with the table variable
					// first. When ObjForm is null this step is skipped and the result stays false.
					_isPageRequest = (Customers.TableVar == ObjForm.GetValue("t"));
				}
				// A non-empty "t" in the query string overrides the posted result. With neither
				// present, the answer is false.
				if (ew_Get("t") != "")
					_isPageRequest = (Customers.TableVar == ew_Get("t"));
				return _isPageRequest;
			} else {
				return true;
			}
		}
	/// <summary>
	/// The constructor only wires objects together: the parent page, fixed page identifiers, the
	/// language object, the five table objects stored through the ParentPage properties, and a new
	/// connection. Security and the form object are created later, in Page_Init.
	/// </summary>
	public cCustomers_edit(XTR7_CallcentermaskeCY APage) {
		m_ParentPage = APage;
		m_Page = this;
		m_PageID = "edit"; // Page ID
		m_PageObjName = "Customers_edit"; // Page object name
		m_PageObjTypeName = "cCustomers_edit"; // Page object type name

		// Language object
		Language = new cLanguage(this);
	// Page_Init passes this name to LoadCurrentUserLevel, so permissions are looked up for
	// Customers.
	m_TableName = "Customers"; // Table name

	// Table object (Customers)
	Customers = new cCustomers(this);

	// Table object (Callcenters)
	Callcenters = new cCallcenters(this);

	// Table object (Admins)
	Admins = new cAdmins(this);

	// Table object (CallTypes)
	CallTypes = new cCallTypes(this);

	// Table object (Campaigns)
	Campaigns = new cCampaigns(this);

		// Connect to database
		Conn = new cConnection();

			}

	/// <summary>
	/// Typed view of the parent page. The cast throws InvalidCastException if the parent is not a
	/// Customersedit.
	/// </summary>
	public Customersedit AspNetPage {
		get { return (Customersedit) m_ParentPage; }
	}

	//
	// GetUploadFiles
	//
	public void GetUploadFiles() {
		// Each voice file upload is bound to the posted form before UploadFile runs. ValidateForm
		// later reads FileName and FileSize from these upload objects, and EditRow reads Value,
		// Action and FileName.
		Customers.CustomersVoiceFile.Upload.SetForm(ObjForm);
		if (!Customers.CustomersVoiceFile.Upload.UploadFile()) {
			// When an upload fails, its message is written, the page is torn down without a
			// redirect and the response is ended. ew_End is needed because Page_Terminate with an
			// empty URL returns normally.
			ew_Write(Customers.CustomersVoiceFile.Upload.Message);
			this.Page_Terminate("") ;
			ew_End();
		}
		// The second voice file goes through the same steps, so a failure on either file stops the
		// request before any other form values are loaded.
		Customers.CustomersVoiceFile2.Upload.SetForm(ObjForm);
		if (!Customers.CustomersVoiceFile2.Upload.UploadFile()) {
			ew_Write(Customers.CustomersVoiceFile2.Upload.Message);
			this.Page_Terminate("") ;
			ew_End();
		}
	}

	//
	// Page_Main
	//
	public void Page_Main() {

		// Load key from QueryString
		if (ew_Get("CustomersID") != "")
		    Customers.CustomersID.QueryStringValue = ew_Get("CustomersID");

		// Set up master/detail parameters
		SetUpMasterDetail();

		// Process form if post back
		if (ObjForm.GetValue("a_edit") != "") {
			// A post back is recognised by a non-empty a_edit field. Its value becomes
			// CurrentAction, and the switch below acts only on "I" and "U".
			Customers.CurrentAction = ObjForm.GetValue("a_edit"); // Get form action
			// Uploads are bound before validation because ValidateForm checks their file names and
			// sizes. An upload failure ends the request inside GetUploadFiles.
			GetUploadFiles(); // Get upload files

			// Posted values go into FormValue and OldValue. The o_ values are captured but are not
			// compared anywhere else in this class.
			LoadFormValues(); // Get form values
			// When validation fails, the action is cleared so neither switch case runs, and the
			// collected error text becomes the session message. The stored row is then loaded and
			// the posted values are laid over it, so the form shows what the user typed rather
			// than the database values.
			if (!ValidateForm()) {
				Customers.CurrentAction = ""; // Form error, reset action
				this.Message = ParentPage.gsFormError;
				Customers.EventCancelled = true;
				LoadRow();
				RestoreFormValues();
			}

		// Load current record
		} else {
			// Without a post back, the page loads the record and shows it for editing.
			Customers.CurrentAction = "I"; // Display mode
		}

		// Load current row values
		if (ew_Empty(Customers.CustomersID.CurrentValue)) { // Load record based on key
			// With no key value there is nothing to edit, so the user goes back to the list. The
			// redirect ends the request.
			this.Page_Terminate("Customerslist.aspx"); // No matching record, return to list
		}
		// Only "I" and "U" are handled. Any other action, including the empty one left by a failed
		// validation, goes straight to rendering.
		switch (Customers.CurrentAction) {
			case "I": // Get a record to display
				// Display mode loads the row by key. A missing row sets NoRecord and returns to
				// the list. A found row is passed to EditRowOnEnter with the key converted to
				// Int32.
				if (!LoadRow()) {
					this.Message = Language.Phrase("NoRecord"); // Set no record message
					this.Page_Terminate("Customerslist.aspx"); // No matching record, return to list
				} else {
					Customers.EditRowOnEnter(Convert.ToInt32(Customers.CustomersID.CurrentValue));
				}
				break;
			case "U": // Edit
				// SendEmail is set on the table object before EditRow builds and writes the row.
				Customers.SendEmail = true; // Send email on update success
				// After a successful update the page normally returns to the caller. It stays on
				// the edit form only when AGResult is "1" and CheckPresentOK still reports true
				// for the phone number, ID and product; in that case EditRow has already left
				// AGResult out of the update and stored its warning message. For example, AGResult
				// "2" always redirects, and AGResult "1" with CheckPresentOK false also redirects.
				if (EditRow()) { // Update record based on key

					// Stay on the page if the record is already OK in another call center
					if(!Customers.CheckPresentOK(Convert.ToString(Customers.CustomersPhoneNumber.CurrentValue), Convert.ToInt32(Customers.CustomersID.CurrentValue), Convert.ToString(Customers.CustomersProduct.CurrentValue)) || !ew_SameStr(Customers.CustomersAGResult.CurrentValue, "1")) {
				// The success message goes into the session before the redirect, so it outlives
				// the request.
				this.Message = Language.Phrase("UpdateSuccess"); // Update success
				// ReturnUrl is whatever Customers holds as the caller. Only its page name is
				// inspected below.
				string sReturnUrl = Customers.ReturnUrl;
				if (ew_GetPageName(sReturnUrl) == "Customersview.aspx")
					sReturnUrl = Customers.ViewUrl; // View paging, return to view page with keyurl directly
				// Page_Terminate with a non-empty return URL redirects and ends the request, so
				// the rendering below runs only when the page stays.
				this.Page_Terminate(sReturnUrl); // Return to caller
					}
				}
				else
				{
					// A failed or vetoed update keeps the user on the form. EventCancelled is set,
					// the stored row is reloaded and the posted values are restored over it. The
					// reason is already in Message, put there by EditRow.
					Customers.EventCancelled = true; // Event cancelled					
					this.LoadRow();
				    this.RestoreFormValues(); // Restore form values
				}
				break;
		}
		// Every path that reaches this point renders the record as an edit row. RenderRow then
		// fills the EditValue of each field and builds the select lists.
		Customers.RowType = EW_ROWTYPE_EDIT; // Render as Edit
		RenderRow();
		// Render row
	}

	//
	// Load default values
	//
	public void LoadDefaultValues() {
	}

	//
	// Load form values
	//
	public void LoadFormValues() {
		// Each field takes its posted "x_" input into FormValue and its "o_" input into OldValue.
		// The voice file fields are not read here because GetUploadFiles handles them, but the key
		// is read from the form like any other field.
		Customers.CustomersID.FormValue = ObjForm.GetValue("x_CustomersID");
		Customers.CustomersID.OldValue = ObjForm.GetValue("o_CustomersID");
		// Lookup fields arrive as the posted ID strings from the select lists that RenderRow
		// builds in edit mode.
		Customers.CustomersCallType.FormValue = ObjForm.GetValue("x_CustomersCallType");
		Customers.CustomersCallType.OldValue = ObjForm.GetValue("o_CustomersCallType");
		Customers.CustomersCallcenter.FormValue = ObjForm.GetValue("x_CustomersCallcenter");
		Customers.CustomersCallcenter.OldValue = ObjForm.GetValue("o_CustomersCallcenter");
		// The product value can hold several comma-separated IDs. RenderRow splits it on commas in
		// view mode.
		Customers.CustomersProduct.FormValue = ObjForm.GetValue("x_CustomersProduct");
		Customers.CustomersProduct.OldValue = ObjForm.GetValue("o_CustomersProduct");
		Customers.CustomersCampaign.FormValue = ObjForm.GetValue("x_CustomersCampaign");
		Customers.CustomersCampaign.OldValue = ObjForm.GetValue("o_CustomersCampaign");
		Customers.CustomersOrigin.FormValue = ObjForm.GetValue("x_CustomersOrigin");
		Customers.CustomersOrigin.OldValue = ObjForm.GetValue("o_CustomersOrigin");
		Customers.CustomersAGAgent.FormValue = ObjForm.GetValue("x_CustomersAGAgent");
		Customers.CustomersAGAgent.OldValue = ObjForm.GetValue("o_CustomersAGAgent");
		// Dates and times arrive as formatted text. EditRow converts them back with
		// ew_UnFormatDateTime and ew_UnFormatTime before storing them.
		Customers.CustomersAGCallDate.FormValue = ObjForm.GetValue("x_CustomersAGCallDate");
		Customers.CustomersAGCallDate.OldValue = ObjForm.GetValue("o_CustomersAGCallDate");
		Customers.CustomersAGCallTime.FormValue = ObjForm.GetValue("x_CustomersAGCallTime");
		Customers.CustomersAGCallTime.OldValue = ObjForm.GetValue("o_CustomersAGCallTime");
		// The posted AGResult decides, in both EditRow and Page_Main, whether the check against OK
		// entries elsewhere takes part.
		Customers.CustomersAGResult.FormValue = ObjForm.GetValue("x_CustomersAGResult");
		Customers.CustomersAGResult.OldValue = ObjForm.GetValue("o_CustomersAGResult");
		Customers.CustomersAGAgainDate.FormValue = ObjForm.GetValue("x_CustomersAGAgainDate");
		Customers.CustomersAGAgainDate.OldValue = ObjForm.GetValue("o_CustomersAGAgainDate");
		Customers.CustomersAGAgainTime.FormValue = ObjForm.GetValue("x_CustomersAGAgainTime");
		Customers.CustomersAGAgainTime.OldValue = ObjForm.GetValue("o_CustomersAGAgainTime");
		Customers.CustomersAGRemarks.FormValue = ObjForm.GetValue("x_CustomersAGRemarks");
		Customers.CustomersAGRemarks.OldValue = ObjForm.GetValue("o_CustomersAGRemarks");
		Customers.CustomersQCAgent.FormValue = ObjForm.GetValue("x_CustomersQCAgent");
		Customers.CustomersQCAgent.OldValue = ObjForm.GetValue("o_CustomersQCAgent");
		Customers.CustomersQCCallDate.FormValue = ObjForm.GetValue("x_CustomersQCCallDate");
		Customers.CustomersQCCallDate.OldValue = ObjForm.GetValue("o_CustomersQCCallDate");
		Customers.CustomersQCCallTime.FormValue = ObjForm.GetValue("x_CustomersQCCallTime");
		Customers.CustomersQCCallTime.OldValue = ObjForm.GetValue("o_CustomersQCCallTime");
		// QC values are read for every user, but EditRow stores them only for user level "-1".
		Customers.CustomersQCResult.FormValue = ObjForm.GetValue("x_CustomersQCResult");
		Customers.CustomersQCResult.OldValue = ObjForm.GetValue("o_CustomersQCResult");
		Customers.CustomersQCAgainDate.FormValue = ObjForm.GetValue("x_CustomersQCAgainDate");
		Customers.CustomersQCAgainDate.OldValue = ObjForm.GetValue("o_CustomersQCAgainDate");
		Customers.CustomersQCAgainTime.FormValue = ObjForm.GetValue("x_CustomersQCAgainTime");
		Customers.CustomersQCAgainTime.OldValue = ObjForm.GetValue("o_CustomersQCAgainTime");
		Customers.CustomersQCRemarks.FormValue = ObjForm.GetValue("x_CustomersQCRemarks");
		Customers.CustomersQCRemarks.OldValue = ObjForm.GetValue("o_CustomersQCRemarks");
		Customers.CustomersBookDate.FormValue = ObjForm.GetValue("x_CustomersBookDate");
		Customers.CustomersBookDate.OldValue = ObjForm.GetValue("o_CustomersBookDate");
		// The posted phone number is read like any other field, but EditRow stores the area code
		// and phone form values joined together in this column instead.
		Customers.CustomersPhoneNumber.FormValue = ObjForm.GetValue("x_CustomersPhoneNumber");
		Customers.CustomersPhoneNumber.OldValue = ObjForm.GetValue("o_CustomersPhoneNumber");
		Customers.CustomersGender.FormValue = ObjForm.GetValue("x_CustomersGender");
		Customers.CustomersGender.OldValue = ObjForm.GetValue("o_CustomersGender");
		Customers.CustomersTitle.FormValue = ObjForm.GetValue("x_CustomersTitle");
		Customers.CustomersTitle.OldValue = ObjForm.GetValue("o_CustomersTitle");
		Customers.CustomersFirstname.FormValue = ObjForm.GetValue("x_CustomersFirstname");
		Customers.CustomersFirstname.OldValue = ObjForm.GetValue("o_CustomersFirstname");
		Customers.CustomersLastname.FormValue = ObjForm.GetValue("x_CustomersLastname");
		Customers.CustomersLastname.OldValue = ObjForm.GetValue("o_CustomersLastname");
		Customers.CustomersBirthDate.FormValue = ObjForm.GetValue("x_CustomersBirthDate");
		Customers.CustomersBirthDate.OldValue = ObjForm.GetValue("o_CustomersBirthDate");
		Customers.CustomersStreet.FormValue = ObjForm.GetValue("x_CustomersStreet");
		Customers.CustomersStreet.OldValue = ObjForm.GetValue("o_CustomersStreet");
		Customers.CustomersZipCode.FormValue = ObjForm.GetValue("x_CustomersZipCode");
		Customers.CustomersZipCode.OldValue = ObjForm.GetValue("o_CustomersZipCode");
		Customers.CustomersState.FormValue = ObjForm.GetValue("x_CustomersState");
		Customers.CustomersState.OldValue = ObjForm.GetValue("o_CustomersState");
		Customers.CustomersCountry.FormValue = ObjForm.GetValue("x_CustomersCountry");
		Customers.CustomersCountry.OldValue = ObjForm.GetValue("o_CustomersCountry");
		// Area code and phone are the two parts EditRow concatenates into CustomersPhoneNumber, in
		// this order.
		Customers.CustomersAreaCode.FormValue = ObjForm.GetValue("x_CustomersAreaCode");
		Customers.CustomersAreaCode.OldValue = ObjForm.GetValue("o_CustomersAreaCode");
		Customers.CustomersPhone.FormValue = ObjForm.GetValue("x_CustomersPhone");
		Customers.CustomersPhone.OldValue = ObjForm.GetValue("o_CustomersPhone");
		Customers.CustomersLotto.FormValue = ObjForm.GetValue("x_CustomersLotto");
		Customers.CustomersLotto.OldValue = ObjForm.GetValue("o_CustomersLotto");
		Customers.CustomersEmail.FormValue = ObjForm.GetValue("x_CustomersEmail");
		Customers.CustomersEmail.OldValue = ObjForm.GetValue("o_CustomersEmail");
		Customers.CustomersPass.FormValue = ObjForm.GetValue("x_CustomersPass");
		Customers.CustomersPass.OldValue = ObjForm.GetValue("o_CustomersPass");
		Customers.CustomersBankName.FormValue = ObjForm.GetValue("x_CustomersBankName");
		Customers.CustomersBankName.OldValue = ObjForm.GetValue("o_CustomersBankName");
		Customers.CustomersBankCode.FormValue = ObjForm.GetValue("x_CustomersBankCode");
		Customers.CustomersBankCode.OldValue = ObjForm.GetValue("o_CustomersBankCode");
		Customers.CustomersAccountNumber.FormValue = ObjForm.GetValue("x_CustomersAccountNumber");
		Customers.CustomersAccountNumber.OldValue = ObjForm.GetValue("o_CustomersAccountNumber");
		Customers.CustomersAccountOwner.FormValue = ObjForm.GetValue("x_CustomersAccountOwner");
		Customers.CustomersAccountOwner.OldValue = ObjForm.GetValue("o_CustomersAccountOwner");
		Customers.CustomersPayAmount.FormValue = ObjForm.GetValue("x_CustomersPayAmount");
		Customers.CustomersPayAmount.OldValue = ObjForm.GetValue("o_CustomersPayAmount");
		Customers.CustomersPayMonthPeriod.FormValue = ObjForm.GetValue("x_CustomersPayMonthPeriod");
		Customers.CustomersPayMonthPeriod.OldValue = ObjForm.GetValue("o_CustomersPayMonthPeriod");
		Customers.CustomersIDNumber.FormValue = ObjForm.GetValue("x_CustomersIDNumber");
		Customers.CustomersIDNumber.OldValue = ObjForm.GetValue("o_CustomersIDNumber");
		Customers.CustomersIDCity.FormValue = ObjForm.GetValue("x_CustomersIDCity");
		Customers.CustomersIDCity.OldValue = ObjForm.GetValue("o_CustomersIDCity");
		Customers.CustomersIDDate.FormValue = ObjForm.GetValue("x_CustomersIDDate");
		Customers.CustomersIDDate.OldValue = ObjForm.GetValue("o_CustomersIDDate");
		// Flag fields arrive as the "1" or "0" strings offered by the edit-mode lists. EditRow
		// turns each one into a boolean by comparing it with "1".
		Customers.CustomersHasDog.FormValue = ObjForm.GetValue("x_CustomersHasDog");
		Customers.CustomersHasDog.OldValue = ObjForm.GetValue("o_CustomersHasDog");
		Customers.CustomersDogsName.FormValue = ObjForm.GetValue("x_CustomersDogsName");
		Customers.CustomersDogsName.OldValue = ObjForm.GetValue("o_CustomersDogsName");
		Customers.CustomersCancelDate.FormValue = ObjForm.GetValue("x_CustomersCancelDate");
		Customers.CustomersCancelDate.OldValue = ObjForm.GetValue("o_CustomersCancelDate");
		// BankOK, IsLocked and Archive are read for every user, but EditRow writes them only for
		// user level "-1".
		Customers.CustomersBankOK.FormValue = ObjForm.GetValue("x_CustomersBankOK");
		Customers.CustomersBankOK.OldValue = ObjForm.GetValue("o_CustomersBankOK");
		Customers.CustomersIsLocked.FormValue = ObjForm.GetValue("x_CustomersIsLocked");
		Customers.CustomersIsLocked.OldValue = ObjForm.GetValue("o_CustomersIsLocked");
		// Washed is read and restored like the other flags. EditRow does not add it to the updated
		// values.
		Customers.CustomersArchive.FormValue = ObjForm.GetValue("x_CustomersArchive");
		Customers.CustomersArchive.OldValue = ObjForm.GetValue("o_CustomersArchive");
		Customers.CustomersWashed.FormValue = ObjForm.GetValue("x_CustomersWashed");
		Customers.CustomersWashed.OldValue = ObjForm.GetValue("o_CustomersWashed");
		// The CC admin choice comes from one of the two lists RenderRow builds, depending on
		// whether the user is an administrator.
		Customers.CustomersCCAdmin.FormValue = ObjForm.GetValue("x_CustomersCCAdmin");
		Customers.CustomersCCAdmin.OldValue = ObjForm.GetValue("o_CustomersCCAdmin");
	}

	//
	// Restore form values
	//
	public void RestoreFormValues()
	{
		// Copies every posted FormValue into CurrentValue. Callers run this after LoadRow, so the
		// posted values win over the stored ones, while the voice files and the audit columns keep
		// their database values. For example, with a stored last name "A" and a posted "B",
		// calling LoadRow and then this method leaves the form showing "B".
		Customers.CustomersID.CurrentValue = Customers.CustomersID.FormValue;
		Customers.CustomersCallType.CurrentValue = Customers.CustomersCallType.FormValue;
		Customers.CustomersCallcenter.CurrentValue = Customers.CustomersCallcenter.FormValue;
		Customers.CustomersProduct.CurrentValue = Customers.CustomersProduct.FormValue;
		Customers.CustomersCampaign.CurrentValue = Customers.CustomersCampaign.FormValue;
		Customers.CustomersOrigin.CurrentValue = Customers.CustomersOrigin.FormValue;
		Customers.CustomersAGAgent.CurrentValue = Customers.CustomersAGAgent.FormValue;
		Customers.CustomersAGCallDate.CurrentValue = Customers.CustomersAGCallDate.FormValue;
		Customers.CustomersAGCallTime.CurrentValue = Customers.CustomersAGCallTime.FormValue;
		// Restoring AGResult from the form means the form re-renders with the posted result, even
		// when EditRow kept it out of the update.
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
		// After a failure the form shows the posted phone number, not the area code and phone
		// combination that EditRow would have stored.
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
		// Restored flags stay as the posted "1" or "0" strings, which the edit-mode lists expect.
		Customers.CustomersBankOK.CurrentValue = Customers.CustomersBankOK.FormValue;
		Customers.CustomersIsLocked.CurrentValue = Customers.CustomersIsLocked.FormValue;
		Customers.CustomersArchive.CurrentValue = Customers.CustomersArchive.FormValue;
		Customers.CustomersWashed.CurrentValue = Customers.CustomersWashed.FormValue;
		Customers.CustomersCCAdmin.CurrentValue = Customers.CustomersCCAdmin.FormValue;
	}

	//
	// Load row based on key values
	//
	public bool LoadRow() {
		// The reader starts as null. The finally block closes it through the connection rather
		// than through this variable.
		OdbcDataReader _drRs = null;
		// The filter starts as the key filter, and Row_Selecting may change it by reference before
		// it becomes CurrentFilter.
		string _sFilter = Customers.KeyFilter;

		// Call Row Selecting event
		Customers.Row_Selecting(ref _sFilter);

		// Load SQL based on filter
		Customers.CurrentFilter = _sFilter;
		// Customers.SQL is read after CurrentFilter is set, so the statement carries the key
		// filter as the hook left it.
		string _sSql = Customers.SQL;

		try {
			// Only the first row is read. Both a missing row and any exception produce false, and
			// the finally block closes the temporary reader on every path, including the early
			// returns.
			_drRs = Conn.GetTempDataReader(_sSql);
			if (!_drRs.Read()) {
				return false;
			} else {
				// Column values are copied into the field objects before Row_Selected is called
				// with the same reader.
				LoadRowValues(ref _drRs); // Load row values

				// Call Row Selected event
				Customers.Row_Selected(_drRs);
				return true;
			}
		} catch {
			// The catch has no exception type, so every failure, including a missing column in
			// LoadRowValues, is reported simply as false.
			return false;
		} finally {
			Conn.CloseTempDataReader();
		}
	}

	//
	// Load row values from database
	//
	public void LoadRowValues(ref OdbcDataReader RsRow) {
		// Copies each column by name into the field's DbValue. The OdbcDataReader indexer throws
		// for an unknown column name, and LoadRow turns that into false.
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
		// The voice file names go into the upload objects' DbValue. RenderRow shows them from
		// there, and EditRow compares new file names against them.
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
		// Bit columns are turned into the strings "1" or "0" through ew_ConvertToBool. The "1"
		// comparisons in RenderRow and the "1"/"0" edit lists match these strings.
		Customers.CustomersHasDog.DbValue = (ew_ConvertToBool(RsRow["CustomersHasDog"]) ? "1" : "0");
		Customers.CustomersDogsName.DbValue = RsRow["CustomersDogsName"];
		Customers.CustomersCancelDate.DbValue = RsRow["CustomersCancelDate"];
		Customers.CustomersBankOK.DbValue = RsRow["CustomersBankOK"];
		// The added, opened, modified and IP columns are loaded but have no input on the form.
		// EditRow overwrites the opened-by, modified and IP values on every update.
		Customers.CustomersAddedDate.DbValue = RsRow["CustomersAddedDate"];
		Customers.CustomersOpenedBy.DbValue = RsRow["CustomersOpenedBy"];
		Customers.CustomersOpenDateTime.DbValue = RsRow["CustomersOpenDateTime"];
		Customers.CustomersModifiedDateTime.DbValue = RsRow["CustomersModifiedDateTime"];
		Customers.CustomersModifiedBy.DbValue = RsRow["CustomersModifiedBy"];
		Customers.CustomersLastIP.DbValue = RsRow["CustomersLastIP"];
		// IsLocked, Archive and Washed use the same "1"/"0" conversion as HasDog.
		Customers.CustomersIsLocked.DbValue = (ew_ConvertToBool(RsRow["CustomersIsLocked"]) ? "1" : "0");
		Customers.CustomersArchive.DbValue = (ew_ConvertToBool(RsRow["CustomersArchive"]) ? "1" : "0");
		Customers.CustomersWashed.DbValue = (ew_ConvertToBool(RsRow["CustomersWashed"]) ? "1" : "0");
		// CCAdmin holds an admin ID. RenderRow resolves it to a name among the AdminsLevel 1
		// admins.
		Customers.CustomersCCAdmin.DbValue = RsRow["CustomersCCAdmin"];
	}

	//
	// Render row values based on field settings
	//
	public void RenderRow() {
		// Work variables shared by the lookup blocks below. Each block rebuilds its filter, WHERE
		// text and SQL from scratch.
		OdbcDataReader _drWrk;
		string sSqlWrk, sFilterWrk, sWhereWrk;
			// _listwrk receives lookup rows, or a hand-built list, for a select box.
			ArrayList _listwrk;
			// RsWrk and rswrk are used only when joining several product names in view mode.
			ArrayList RsWrk;
			OrderedDictionary rswrk;
		// arwrk holds the product IDs split from the comma-separated value.
		string[] arwrk;

		// Call Row_Rendering event
		Customers.Row_Rendering();

		// Common render codes for all row types
		// CustomersID

		Customers.CustomersID.CellCssStyle = "";
		// Every field first has its cell style and class emptied and its cell, view and edit
		// attribute collections cleared, so nothing from an earlier render of the same field
		// objects carries over.
		Customers.CustomersID.CellCssClass = "";
		Customers.CustomersID.CellAttrs.Clear(); Customers.CustomersID.ViewAttrs.Clear(); Customers.CustomersID.EditAttrs.Clear();

		// CustomersCallType
		Customers.CustomersCallType.CellCssStyle = "";
		Customers.CustomersCallType.CellCssClass = "";
		Customers.CustomersCallType.CellAttrs.Clear(); Customers.CustomersCallType.ViewAttrs.Clear(); Customers.CustomersCallType.EditAttrs.Clear();

		// CustomersCallcenter
		Customers.CustomersCallcenter.CellCssStyle = "";
		Customers.CustomersCallcenter.CellCssClass = "";
		Customers.CustomersCallcenter.CellAttrs.Clear(); Customers.CustomersCallcenter.ViewAttrs.Clear(); Customers.CustomersCallcenter.EditAttrs.Clear();

		// CustomersProduct
		Customers.CustomersProduct.CellCssStyle = "";
		Customers.CustomersProduct.CellCssClass = "";
		Customers.CustomersProduct.CellAttrs.Clear(); Customers.CustomersProduct.ViewAttrs.Clear(); Customers.CustomersProduct.EditAttrs.Clear();

		// CustomersCampaign
		Customers.CustomersCampaign.CellCssStyle = "";
		Customers.CustomersCampaign.CellCssClass = "";
		Customers.CustomersCampaign.CellAttrs.Clear(); Customers.CustomersCampaign.ViewAttrs.Clear(); Customers.CustomersCampaign.EditAttrs.Clear();

		// CustomersOrigin
		Customers.CustomersOrigin.CellCssStyle = "";
		Customers.CustomersOrigin.CellCssClass = "";
		Customers.CustomersOrigin.CellAttrs.Clear(); Customers.CustomersOrigin.ViewAttrs.Clear(); Customers.CustomersOrigin.EditAttrs.Clear();

		// CustomersAGAgent
		Customers.CustomersAGAgent.CellCssStyle = "";
		Customers.CustomersAGAgent.CellCssClass = "";
		Customers.CustomersAGAgent.CellAttrs.Clear(); Customers.CustomersAGAgent.ViewAttrs.Clear(); Customers.CustomersAGAgent.EditAttrs.Clear();

		// CustomersAGCallDate
		Customers.CustomersAGCallDate.CellCssStyle = "";
		Customers.CustomersAGCallDate.CellCssClass = "";
		Customers.CustomersAGCallDate.CellAttrs.Clear(); Customers.CustomersAGCallDate.ViewAttrs.Clear(); Customers.CustomersAGCallDate.EditAttrs.Clear();

		// CustomersAGCallTime
		Customers.CustomersAGCallTime.CellCssStyle = "";
		Customers.CustomersAGCallTime.CellCssClass = "";
		Customers.CustomersAGCallTime.CellAttrs.Clear(); Customers.CustomersAGCallTime.ViewAttrs.Clear(); Customers.CustomersAGCallTime.EditAttrs.Clear();

		// CustomersAGResult
		Customers.CustomersAGResult.CellCssStyle = "";
		Customers.CustomersAGResult.CellCssClass = "";
		Customers.CustomersAGResult.CellAttrs.Clear(); Customers.CustomersAGResult.ViewAttrs.Clear(); Customers.CustomersAGResult.EditAttrs.Clear();

		// CustomersAGAgainDate
		Customers.CustomersAGAgainDate.CellCssStyle = "";
		Customers.CustomersAGAgainDate.CellCssClass = "";
		Customers.CustomersAGAgainDate.CellAttrs.Clear(); Customers.CustomersAGAgainDate.ViewAttrs.Clear(); Customers.CustomersAGAgainDate.EditAttrs.Clear();

		// CustomersAGAgainTime
		Customers.CustomersAGAgainTime.CellCssStyle = "";
		Customers.CustomersAGAgainTime.CellCssClass = "";
		Customers.CustomersAGAgainTime.CellAttrs.Clear(); Customers.CustomersAGAgainTime.ViewAttrs.Clear(); Customers.CustomersAGAgainTime.EditAttrs.Clear();

		// CustomersAGRemarks
		Customers.CustomersAGRemarks.CellCssStyle = "";
		Customers.CustomersAGRemarks.CellCssClass = "";
		Customers.CustomersAGRemarks.CellAttrs.Clear(); Customers.CustomersAGRemarks.ViewAttrs.Clear(); Customers.CustomersAGRemarks.EditAttrs.Clear();

		// CustomersQCAgent
		Customers.CustomersQCAgent.CellCssStyle = "";
		Customers.CustomersQCAgent.CellCssClass = "";
		Customers.CustomersQCAgent.CellAttrs.Clear(); Customers.CustomersQCAgent.ViewAttrs.Clear(); Customers.CustomersQCAgent.EditAttrs.Clear();

		// CustomersQCCallDate
		Customers.CustomersQCCallDate.CellCssStyle = "";
		Customers.CustomersQCCallDate.CellCssClass = "";
		Customers.CustomersQCCallDate.CellAttrs.Clear(); Customers.CustomersQCCallDate.ViewAttrs.Clear(); Customers.CustomersQCCallDate.EditAttrs.Clear();

		// CustomersQCCallTime
		Customers.CustomersQCCallTime.CellCssStyle = "";
		Customers.CustomersQCCallTime.CellCssClass = "";
		Customers.CustomersQCCallTime.CellAttrs.Clear(); Customers.CustomersQCCallTime.ViewAttrs.Clear(); Customers.CustomersQCCallTime.EditAttrs.Clear();

		// CustomersQCResult
		Customers.CustomersQCResult.CellCssStyle = "";
		Customers.CustomersQCResult.CellCssClass = "";
		Customers.CustomersQCResult.CellAttrs.Clear(); Customers.CustomersQCResult.ViewAttrs.Clear(); Customers.CustomersQCResult.EditAttrs.Clear();

		// CustomersQCAgainDate
		Customers.CustomersQCAgainDate.CellCssStyle = "";
		Customers.CustomersQCAgainDate.CellCssClass = "";
		Customers.CustomersQCAgainDate.CellAttrs.Clear(); Customers.CustomersQCAgainDate.ViewAttrs.Clear(); Customers.CustomersQCAgainDate.EditAttrs.Clear();

		// CustomersQCAgainTime
		Customers.CustomersQCAgainTime.CellCssStyle = "";
		Customers.CustomersQCAgainTime.CellCssClass = "";
		Customers.CustomersQCAgainTime.CellAttrs.Clear(); Customers.CustomersQCAgainTime.ViewAttrs.Clear(); Customers.CustomersQCAgainTime.EditAttrs.Clear();

		// CustomersQCRemarks
		Customers.CustomersQCRemarks.CellCssStyle = "";
		Customers.CustomersQCRemarks.CellCssClass = "";
		Customers.CustomersQCRemarks.CellAttrs.Clear(); Customers.CustomersQCRemarks.ViewAttrs.Clear(); Customers.CustomersQCRemarks.EditAttrs.Clear();

		// CustomersVoiceFile
		Customers.CustomersVoiceFile.CellCssStyle = "";
		Customers.CustomersVoiceFile.CellCssClass = "";
		// The voice file fields are reset as well, even though their values come from the upload
		// objects rather than from CurrentValue.
		Customers.CustomersVoiceFile.CellAttrs.Clear(); Customers.CustomersVoiceFile.ViewAttrs.Clear(); Customers.CustomersVoiceFile.EditAttrs.Clear();

		// CustomersVoiceFile2
		Customers.CustomersVoiceFile2.CellCssStyle = "";
		Customers.CustomersVoiceFile2.CellCssClass = "";
		Customers.CustomersVoiceFile2.CellAttrs.Clear(); Customers.CustomersVoiceFile2.ViewAttrs.Clear(); Customers.CustomersVoiceFile2.EditAttrs.Clear();

		// CustomersBookDate
		Customers.CustomersBookDate.CellCssStyle = "";
		Customers.CustomersBookDate.CellCssClass = "";
		Customers.CustomersBookDate.CellAttrs.Clear(); Customers.CustomersBookDate.ViewAttrs.Clear(); Customers.CustomersBookDate.EditAttrs.Clear();

		// CustomersPhoneNumber
		Customers.CustomersPhoneNumber.CellCssStyle = "";
		Customers.CustomersPhoneNumber.CellCssClass = "";
		Customers.CustomersPhoneNumber.CellAttrs.Clear(); Customers.CustomersPhoneNumber.ViewAttrs.Clear(); Customers.CustomersPhoneNumber.EditAttrs.Clear();

		// CustomersGender
		Customers.CustomersGender.CellCssStyle = "";
		Customers.CustomersGender.CellCssClass = "";
		Customers.CustomersGender.CellAttrs.Clear(); Customers.CustomersGender.ViewAttrs.Clear(); Customers.CustomersGender.EditAttrs.Clear();

		// CustomersTitle
		Customers.CustomersTitle.CellCssStyle = "";
		Customers.CustomersTitle.CellCssClass = "";
		Customers.CustomersTitle.CellAttrs.Clear(); Customers.CustomersTitle.ViewAttrs.Clear(); Customers.CustomersTitle.EditAttrs.Clear();

		// CustomersFirstname
		Customers.CustomersFirstname.CellCssStyle = "";
		Customers.CustomersFirstname.CellCssClass = "";
		Customers.CustomersFirstname.CellAttrs.Clear(); Customers.CustomersFirstname.ViewAttrs.Clear(); Customers.CustomersFirstname.EditAttrs.Clear();

		// CustomersLastname
		Customers.CustomersLastname.CellCssStyle = "";
		Customers.CustomersLastname.CellCssClass = "";
		Customers.CustomersLastname.CellAttrs.Clear(); Customers.CustomersLastname.ViewAttrs.Clear(); Customers.CustomersLastname.EditAttrs.Clear();

		// CustomersBirthDate
		Customers.CustomersBirthDate.CellCssStyle = "";
		Customers.CustomersBirthDate.CellCssClass = "";
		Customers.CustomersBirthDate.CellAttrs.Clear(); Customers.CustomersBirthDate.ViewAttrs.Clear(); Customers.CustomersBirthDate.EditAttrs.Clear();

		// CustomersStreet
		Customers.CustomersStreet.CellCssStyle = "";
		Customers.CustomersStreet.CellCssClass = "";
		Customers.CustomersStreet.CellAttrs.Clear(); Customers.CustomersStreet.ViewAttrs.Clear(); Customers.CustomersStreet.EditAttrs.Clear();

		// CustomersZipCode
		Customers.CustomersZipCode.CellCssStyle = "";
		Customers.CustomersZipCode.CellCssClass = "";
		Customers.CustomersZipCode.CellAttrs.Clear(); Customers.CustomersZipCode.ViewAttrs.Clear(); Customers.CustomersZipCode.EditAttrs.Clear();

		// CustomersState
		Customers.CustomersState.CellCssStyle = "";
		Customers.CustomersState.CellCssClass = "";
		Customers.CustomersState.CellAttrs.Clear(); Customers.CustomersState.ViewAttrs.Clear(); Customers.CustomersState.EditAttrs.Clear();

		// CustomersCountry
		Customers.CustomersCountry.CellCssStyle = "";
		Customers.CustomersCountry.CellCssClass = "";
		Customers.CustomersCountry.CellAttrs.Clear(); Customers.CustomersCountry.ViewAttrs.Clear(); Customers.CustomersCountry.EditAttrs.Clear();

		// CustomersAreaCode
		Customers.CustomersAreaCode.CellCssStyle = "";
		Customers.CustomersAreaCode.CellCssClass = "";
		Customers.CustomersAreaCode.CellAttrs.Clear(); Customers.CustomersAreaCode.ViewAttrs.Clear(); Customers.CustomersAreaCode.EditAttrs.Clear();

		// CustomersPhone
		Customers.CustomersPhone.CellCssStyle = "";
		Customers.CustomersPhone.CellCssClass = "";
		Customers.CustomersPhone.CellAttrs.Clear(); Customers.CustomersPhone.ViewAttrs.Clear(); Customers.CustomersPhone.EditAttrs.Clear();

		// CustomersLotto
		Customers.CustomersLotto.CellCssStyle = "";
		Customers.CustomersLotto.CellCssClass = "";
		Customers.CustomersLotto.CellAttrs.Clear(); Customers.CustomersLotto.ViewAttrs.Clear(); Customers.CustomersLotto.EditAttrs.Clear();

		// CustomersEmail
		Customers.CustomersEmail.CellCssStyle = "";
		Customers.CustomersEmail.CellCssClass = "";
		Customers.CustomersEmail.CellAttrs.Clear(); Customers.CustomersEmail.ViewAttrs.Clear(); Customers.CustomersEmail.EditAttrs.Clear();

		// CustomersPass
		Customers.CustomersPass.CellCssStyle = "";
		Customers.CustomersPass.CellCssClass = "";
		Customers.CustomersPass.CellAttrs.Clear(); Customers.CustomersPass.ViewAttrs.Clear(); Customers.CustomersPass.EditAttrs.Clear();

		// CustomersBankName
		Customers.CustomersBankName.CellCssStyle = "";
		Customers.CustomersBankName.CellCssClass = "";
		Customers.CustomersBankName.CellAttrs.Clear(); Customers.CustomersBankName.ViewAttrs.Clear(); Customers.CustomersBankName.EditAttrs.Clear();

		// CustomersBankCode
		Customers.CustomersBankCode.CellCssStyle = "";
		Customers.CustomersBankCode.CellCssClass = "";
		Customers.CustomersBankCode.CellAttrs.Clear(); Customers.CustomersBankCode.ViewAttrs.Clear(); Customers.CustomersBankCode.EditAttrs.Clear();

		// CustomersAccountNumber
		Customers.CustomersAccountNumber.CellCssStyle = "";
		Customers.CustomersAccountNumber.CellCssClass = "";
		Customers.CustomersAccountNumber.CellAttrs.Clear(); Customers.CustomersAccountNumber.ViewAttrs.Clear(); Customers.CustomersAccountNumber.EditAttrs.Clear();

		// CustomersAccountOwner
		Customers.CustomersAccountOwner.CellCssStyle = "";
		Customers.CustomersAccountOwner.CellCssClass = "";
		Customers.CustomersAccountOwner.CellAttrs.Clear(); Customers.CustomersAccountOwner.ViewAttrs.Clear(); Customers.CustomersAccountOwner.EditAttrs.Clear();

		// CustomersPayAmount
		Customers.CustomersPayAmount.CellCssStyle = "";
		Customers.CustomersPayAmount.CellCssClass = "";
		Customers.CustomersPayAmount.CellAttrs.Clear(); Customers.CustomersPayAmount.ViewAttrs.Clear(); Customers.CustomersPayAmount.EditAttrs.Clear();

		// CustomersPayMonthPeriod
		Customers.CustomersPayMonthPeriod.CellCssStyle = "";
		Customers.CustomersPayMonthPeriod.CellCssClass = "";
		Customers.CustomersPayMonthPeriod.CellAttrs.Clear(); Customers.CustomersPayMonthPeriod.ViewAttrs.Clear(); Customers.CustomersPayMonthPeriod.EditAttrs.Clear();

		// CustomersIDNumber
		Customers.CustomersIDNumber.CellCssStyle = "";
		Customers.CustomersIDNumber.CellCssClass = "";
		Customers.CustomersIDNumber.CellAttrs.Clear(); Customers.CustomersIDNumber.ViewAttrs.Clear(); Customers.CustomersIDNumber.EditAttrs.Clear();

		// CustomersIDCity
		Customers.CustomersIDCity.CellCssStyle = "";
		Customers.CustomersIDCity.CellCssClass = "";
		Customers.CustomersIDCity.CellAttrs.Clear(); Customers.CustomersIDCity.ViewAttrs.Clear(); Customers.CustomersIDCity.EditAttrs.Clear();

		// CustomersIDDate
		Customers.CustomersIDDate.CellCssStyle = "";
		Customers.CustomersIDDate.CellCssClass = "";
		Customers.CustomersIDDate.CellAttrs.Clear(); Customers.CustomersIDDate.ViewAttrs.Clear(); Customers.CustomersIDDate.EditAttrs.Clear();

		// CustomersHasDog
		Customers.CustomersHasDog.CellCssStyle = "";
		Customers.CustomersHasDog.CellCssClass = "";
		Customers.CustomersHasDog.CellAttrs.Clear(); Customers.CustomersHasDog.ViewAttrs.Clear(); Customers.CustomersHasDog.EditAttrs.Clear();

		// CustomersDogsName
		Customers.CustomersDogsName.CellCssStyle = "";
		Customers.CustomersDogsName.CellCssClass = "";
		Customers.CustomersDogsName.CellAttrs.Clear(); Customers.CustomersDogsName.ViewAttrs.Clear(); Customers.CustomersDogsName.EditAttrs.Clear();

		// CustomersCancelDate
		Customers.CustomersCancelDate.CellCssStyle = "";
		Customers.CustomersCancelDate.CellCssClass = "";
		Customers.CustomersCancelDate.CellAttrs.Clear(); Customers.CustomersCancelDate.ViewAttrs.Clear(); Customers.CustomersCancelDate.EditAttrs.Clear();

		// CustomersBankOK
		Customers.CustomersBankOK.CellCssStyle = "";
		Customers.CustomersBankOK.CellCssClass = "";
		Customers.CustomersBankOK.CellAttrs.Clear(); Customers.CustomersBankOK.ViewAttrs.Clear(); Customers.CustomersBankOK.EditAttrs.Clear();

		// CustomersIsLocked
		Customers.CustomersIsLocked.CellCssStyle = "";
		Customers.CustomersIsLocked.CellCssClass = "";
		Customers.CustomersIsLocked.CellAttrs.Clear(); Customers.CustomersIsLocked.ViewAttrs.Clear(); Customers.CustomersIsLocked.EditAttrs.Clear();

		// CustomersArchive
		Customers.CustomersArchive.CellCssStyle = "";
		Customers.CustomersArchive.CellCssClass = "";
		Customers.CustomersArchive.CellAttrs.Clear(); Customers.CustomersArchive.ViewAttrs.Clear(); Customers.CustomersArchive.EditAttrs.Clear();

		// CustomersWashed
		Customers.CustomersWashed.CellCssStyle = "";
		Customers.CustomersWashed.CellCssClass = "";
		Customers.CustomersWashed.CellAttrs.Clear(); Customers.CustomersWashed.ViewAttrs.Clear(); Customers.CustomersWashed.EditAttrs.Clear();

		// CustomersCCAdmin
		Customers.CustomersCCAdmin.CellCssStyle = "";
		Customers.CustomersCCAdmin.CellCssClass = "";
		// The reset covers the editable fields and the voice files. The audit columns loaded by
		// LoadRowValues are not touched.
		Customers.CustomersCCAdmin.CellAttrs.Clear(); Customers.CustomersCCAdmin.ViewAttrs.Clear(); Customers.CustomersCCAdmin.EditAttrs.Clear();

		// View row
		if (Customers.RowType == EW_ROWTYPE_VIEW) {

			// CustomersID
			Customers.CustomersID.ViewValue = Customers.CustomersID.CurrentValue;
			// In view mode each field gets a ViewValue plus empty style and attribute strings.
			// Plain text is copied and trimmed or upper-cased, dates and times use the same format
			// codes as edit mode, and foreign keys are looked up by ID.
			Customers.CustomersID.CssStyle = "";
			Customers.CustomersID.CssClass = "";
			Customers.CustomersID.ViewCustomAttributes = "";

			// CustomersCallType
			if (ew_NotEmpty(Customers.CustomersCallType.CurrentValue)) {
				// All lookups follow one pattern. The key filter is wrapped in parentheses and
				// ANDed onto any existing WHERE text, the ORDER BY is added, and the first column
				// of the first row becomes ViewValue.
				sFilterWrk = "[CallTypesID] = " + ew_AdjustSql(Customers.CustomersCallType.CurrentValue);
			sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
			sWhereWrk = "";
			if (sFilterWrk  != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [CallTypesID] Asc";
			// The temporary reader is closed right after the single Read, before the next lookup
			// opens another one.
			_drWrk = Conn.GetTempDataReader(sSqlWrk);
			if (_drWrk.Read()) {
				Customers.CustomersCallType.ViewValue = _drWrk[0];
			} else { // Lookup values not found
				// An ID with no matching row shows the raw ID instead of a name.
				Customers.CustomersCallType.ViewValue = Customers.CustomersCallType.CurrentValue;
			}
				Conn.CloseTempDataReader();
			} else {
				// An empty ID gives DBNull, and the ToUpper step below turns it into an empty
				// string.
				Customers.CustomersCallType.ViewValue = DBNull.Value;
			}
			// Convert.ToString maps DBNull to an empty string, so upper-casing also works for
			// missing values.
			Customers.CustomersCallType.ViewValue = Convert.ToString(Customers.CustomersCallType.ViewValue).ToUpper();
			Customers.CustomersCallType.CssStyle = "";
			Customers.CustomersCallType.CssClass = "";
			Customers.CustomersCallType.ViewCustomAttributes = "";

			// CustomersCallcenter
			if (ew_NotEmpty(Customers.CustomersCallcenter.CurrentValue)) {
				// Same lookup as the call type, against Callcenters, and likewise upper-cased.
				sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue);
			sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
			sWhereWrk = "";
			if (sFilterWrk  != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [CallcentersName] Asc";
			_drWrk = Conn.GetTempDataReader(sSqlWrk);
			if (_drWrk.Read()) {
				Customers.CustomersCallcenter.ViewValue = _drWrk[0];
			} else { // Lookup values not found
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
				// The product field holds comma-separated IDs. For "3,7" the loop builds
				// "[ProductsID] = 3 OR [ProductsID] = 7", with each part trimmed and passed
				// through ew_AdjustSql.
				arwrk = Convert.ToString(Customers.CustomersProduct.CurrentValue).Split(Convert.ToChar(","));
				sFilterWrk = "";
			int varrwcnt = 0;
			for(varrwcnt = 0; varrwcnt < arwrk.Length; varrwcnt++) {
				if (sFilterWrk != "") sFilterWrk += " OR ";
				sFilterWrk += "[ProductsID] = " + ew_AdjustSql(arwrk[varrwcnt].Trim());
			}
			sSqlWrk = "SELECT [ProductsName] FROM [Products]";
			sWhereWrk = "";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
			// Products are also limited to those whose comma-separated ProductsCallcenters list
			// contains the record's call center. The four tests match the ID in the middle, at the
			// end, at the start, or as the whole value; for call center 4 they are '%,4,%', '%,4',
			// '4,%' and '4'.
			sWhereWrk += "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue) + "')";
			}
			if (sFilterWrk  != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				// The OR list of product IDs is parenthesised before being ANDed, so it cannot
				// widen the call center condition.
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [ProductsName] Asc";
				// Every matching name is joined in name order, with ew_ViewOptionSeparator between
				// neighbours and none after the last. When nothing matches, ViewValue stays an
				// empty string.
				RsWrk = Conn.GetRows(sSqlWrk);
				int rswrkcnt = 0;
				Customers.CustomersProduct.ViewValue = "";
				for (; rswrkcnt < RsWrk.Count; rswrkcnt++)
				{
				rswrk = (OrderedDictionary)RsWrk[rswrkcnt];
				Customers.CustomersProduct.ViewValue = string.Concat(Customers.CustomersProduct.ViewValue, rswrk[0]);
					if (rswrkcnt < RsWrk.Count - 1)
					Customers.CustomersProduct.ViewValue += ew_ViewOptionSeparator(rswrkcnt);				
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
				// Same single-row lookup against Campaigns.
				sFilterWrk = "[CampaignsID] = " + ew_AdjustSql(Customers.CustomersCampaign.CurrentValue);
			sSqlWrk = "SELECT [CampaignsName] FROM [Campaigns]";
			sWhereWrk = "";
			if (sFilterWrk  != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [CampaignsName] Asc";
			_drWrk = Conn.GetTempDataReader(sSqlWrk);
			if (_drWrk.Read()) {
				Customers.CustomersCampaign.ViewValue = _drWrk[0];
			} else { // Lookup values not found
				Customers.CustomersCampaign.ViewValue = Customers.CustomersCampaign.CurrentValue;
			}
				Conn.CloseTempDataReader();
			} else {
				Customers.CustomersCampaign.ViewValue = DBNull.Value;
			}
			// Unlike the other lookups, the campaign name is trimmed rather than upper-cased.
			Customers.CustomersCampaign.ViewValue = Convert.ToString(Customers.CustomersCampaign.ViewValue).Trim();
			Customers.CustomersCampaign.CssStyle = "";
			Customers.CustomersCampaign.CssClass = "";
			Customers.CustomersCampaign.ViewCustomAttributes = "";

			// CustomersOrigin
			Customers.CustomersOrigin.ViewValue = Customers.CustomersOrigin.CurrentValue;
			// Origin has no lookup. The stored text is only trimmed.
			Customers.CustomersOrigin.ViewValue = Convert.ToString(Customers.CustomersOrigin.ViewValue).Trim();
			Customers.CustomersOrigin.CssStyle = "";
			Customers.CustomersOrigin.CssClass = "";
			Customers.CustomersOrigin.ViewCustomAttributes = "";

			// CustomersAGAgent
			if (ew_NotEmpty(Customers.CustomersAGAgent.CurrentValue)) {
				sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Customers.CustomersAGAgent.CurrentValue);
			// The AG agent lookup selects both name and nickname and is restricted by AdminsLevel,
			// so an agent at another level shows the raw ID.
			sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
			sWhereWrk = "";
			{if (sWhereWrk != "") sWhereWrk += " AND ";
			sWhereWrk += "([AdminsLevel] = 5 OR [AdminsLevel] = 1)";
			}
			if (sFilterWrk  != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
			_drWrk = Conn.GetTempDataReader(sSqlWrk);
			if (_drWrk.Read()) {
				Customers.CustomersAGAgent.ViewValue = _drWrk[0];
				// The nickname follows ew_ValueSeparator(0), so name, separator and nickname end
				// up in one string that is then upper-cased.
				Customers.CustomersAGAgent.ViewValue += ew_ValueSeparator(0) + _drWrk[1];
			} else { // Lookup values not found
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
			// Dates are displayed with format code 7. EditRow reads them back with
			// ew_UnFormatDateTime using the same code.
			Customers.CustomersAGCallDate.ViewValue = ew_FormatDateTime(Customers.CustomersAGCallDate.ViewValue,7);
			Customers.CustomersAGCallDate.CssStyle = "";
			Customers.CustomersAGCallDate.CssClass = "";
			Customers.CustomersAGCallDate.ViewCustomAttributes = "";

			// CustomersAGCallTime
			Customers.CustomersAGCallTime.ViewValue = Customers.CustomersAGCallTime.CurrentValue;
			// Times use format code 3, both here and in EditRow's ew_UnFormatTime.
			Customers.CustomersAGCallTime.ViewValue = ew_FormatTime(Customers.CustomersAGCallTime.ViewValue,3);
			Customers.CustomersAGCallTime.CssStyle = "";
			Customers.CustomersAGCallTime.CssClass = "";
			Customers.CustomersAGCallTime.ViewCustomAttributes = "";

			// CustomersAGResult
			if (!Convert.IsDBNull(Customers.CustomersAGResult.CurrentValue)) {
				// AGResult codes "0" to "5" become a blank cell or an image tag. DBNull stays
				// DBNull, and any other code is shown as stored.
				switch (Convert.ToString(Customers.CustomersAGResult.CurrentValue)) {
					case "0":
						Customers.CustomersAGResult.ViewValue = "&nbsp;";
						break;
					case "1":
						Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-OK\">";
						// For code "1" the image depends on QCResult: QC "1" and QC "3" each
						// replace the AG image, and any other QC value keeps it. For example, AG
						// "1" with QC "3" shows AGQC-ST.gif.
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
			// Status columns get a bold, centred inline style in view mode.
			Customers.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
			Customers.CustomersAGResult.CssClass = "";
			Customers.CustomersAGResult.ViewCustomAttributes = "";

			// CustomersAGAgainDate
			Customers.CustomersAGAgainDate.ViewValue = Customers.CustomersAGAgainDate.CurrentValue;
			Customers.CustomersAGAgainDate.ViewValue = ew_FormatDateTime(Customers.CustomersAGAgainDate.ViewValue,7);
			Customers.CustomersAGAgainDate.CssStyle = "";
			Customers.CustomersAGAgainDate.CssClass = "";
			Customers.CustomersAGAgainDate.ViewCustomAttributes = "";

			// CustomersAGAgainTime
			Customers.CustomersAGAgainTime.ViewValue = Customers.CustomersAGAgainTime.CurrentValue;
			Customers.CustomersAGAgainTime.ViewValue = ew_FormatTime(Customers.CustomersAGAgainTime.ViewValue,3);
			Customers.CustomersAGAgainTime.CssStyle = "";
			Customers.CustomersAGAgainTime.CssClass = "";
			Customers.CustomersAGAgainTime.ViewCustomAttributes = "";

			// CustomersAGRemarks
			Customers.CustomersAGRemarks.ViewValue = Customers.CustomersAGRemarks.CurrentValue;
			// Remarks are only trimmed, keeping their original case.
			Customers.CustomersAGRemarks.ViewValue = Convert.ToString(Customers.CustomersAGRemarks.ViewValue).Trim();
			Customers.CustomersAGRemarks.CssStyle = "";
			Customers.CustomersAGRemarks.CssClass = "";
			Customers.CustomersAGRemarks.ViewCustomAttributes = "";

			// CustomersQCAgent
			if (ew_NotEmpty(Customers.CustomersQCAgent.CurrentValue)) {
				// The QC agent lookup also requires AdminsActive = 1, so a record whose QC agent
				// is inactive shows the raw ID instead of a name.
				sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Customers.CustomersQCAgent.CurrentValue);
			sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
			sWhereWrk = "";
			{if (sWhereWrk != "") sWhereWrk += " AND ";
			sWhereWrk += "(([AdminsLevel] = 8 OR [AdminsLevel] = 3) AND [AdminsActive] = 1)";
			}
			if (sFilterWrk  != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
			_drWrk = Conn.GetTempDataReader(sSqlWrk);
			if (_drWrk.Read()) {
				// Only the name column is used here, even though the nickname is selected too.
				Customers.CustomersQCAgent.ViewValue = _drWrk[0];
			} else { // Lookup values not found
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
			Customers.CustomersQCCallDate.ViewValue = ew_FormatDateTime(Customers.CustomersQCCallDate.ViewValue,7);
			Customers.CustomersQCCallDate.CssStyle = "";
			Customers.CustomersQCCallDate.CssClass = "";
			Customers.CustomersQCCallDate.ViewCustomAttributes = "";

			// CustomersQCCallTime
			Customers.CustomersQCCallTime.ViewValue = Customers.CustomersQCCallTime.CurrentValue;
			Customers.CustomersQCCallTime.ViewValue = ew_FormatTime(Customers.CustomersQCCallTime.ViewValue,3);
			Customers.CustomersQCCallTime.CssStyle = "";
			Customers.CustomersQCCallTime.CssClass = "";
			Customers.CustomersQCCallTime.ViewCustomAttributes = "";

			// CustomersQCResult
			if (!Convert.IsDBNull(Customers.CustomersQCResult.CurrentValue)) {
				// QCResult maps codes "0" to "5" to a blank cell or images in the same way as
				// AGResult, without depending on any other field.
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
			Customers.CustomersQCAgainDate.ViewValue = ew_FormatDateTime(Customers.CustomersQCAgainDate.ViewValue,7);
			Customers.CustomersQCAgainDate.CssStyle = "";
			Customers.CustomersQCAgainDate.CssClass = "";
			Customers.CustomersQCAgainDate.ViewCustomAttributes = "";

			// CustomersQCAgainTime
			Customers.CustomersQCAgainTime.ViewValue = Customers.CustomersQCAgainTime.CurrentValue;
			Customers.CustomersQCAgainTime.ViewValue = ew_FormatTime(Customers.CustomersQCAgainTime.ViewValue,3);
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
				// The stored voice file name is shown in lower case. A DBNull name becomes an
				// empty string.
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
			Customers.CustomersBookDate.ViewValue = ew_FormatDateTime(Customers.CustomersBookDate.ViewValue,7);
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
				// Gender codes "1", "2" and "3" map to fixed labels that match the select list
				// built in edit mode. Other codes show as stored.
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
			// Names, street, state, country, bank name, account owner and the dog's name are
			// upper-cased for display. Most other text fields are only trimmed, and the e-mail
			// address is lower-cased.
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
			Customers.CustomersBirthDate.ViewValue = ew_FormatDateTime(Customers.CustomersBirthDate.ViewValue,7);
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
			// E-mail addresses are lower-cased, like the voice file names.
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
			// The pay amount goes through ew_FormatNumber with 2 and the default TriState options,
			// and is right-aligned.
			Customers.CustomersPayAmount.ViewValue = ew_FormatNumber(Customers.CustomersPayAmount.ViewValue,2,TriState.UseDefault,TriState.UseDefault,TriState.UseDefault);
			Customers.CustomersPayAmount.CssStyle = "text-align:right;";
			Customers.CustomersPayAmount.CssClass = "";
			Customers.CustomersPayAmount.ViewCustomAttributes = "";

			// CustomersPayMonthPeriod
			if (!Convert.IsDBNull(Customers.CustomersPayMonthPeriod.CurrentValue)) {
				// Month period codes "1" to "12" map to the same text, so every non-null value is
				// displayed as stored, and DBNull stays DBNull.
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
			Customers.CustomersIDDate.ViewValue = ew_FormatDateTime(Customers.CustomersIDDate.ViewValue,7);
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
			Customers.CustomersCancelDate.ViewValue = ew_FormatDateTime(Customers.CustomersCancelDate.ViewValue,7);
			Customers.CustomersCancelDate.CssStyle = "";
			Customers.CustomersCancelDate.CssClass = "";
			Customers.CustomersCancelDate.ViewCustomAttributes = "";

			// CustomersBankOK
			if (!Convert.IsDBNull(Customers.CustomersBankOK.CurrentValue)) {
				// BankOK codes "0" to "5" become a blank cell or an image tag, in the same pattern
				// as the result columns.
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
			// Unlike the other flags, Washed gets no inline style.
			Customers.CustomersWashed.CssStyle = "";
			Customers.CustomersWashed.CssClass = "";
			Customers.CustomersWashed.ViewCustomAttributes = "";

			// CustomersCCAdmin
			if (ew_NotEmpty(Customers.CustomersCCAdmin.CurrentValue)) {
				sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Customers.CustomersCCAdmin.CurrentValue);
			sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
			sWhereWrk = "";
			{if (sWhereWrk != "") sWhereWrk += " AND ";
			sWhereWrk += "([AdminsLevel] = 1)";
			}
			if (sFilterWrk  != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
			_drWrk = Conn.GetTempDataReader(sSqlWrk);
			if (_drWrk.Read()) {
				Customers.CustomersCCAdmin.ViewValue = _drWrk[0];
			} else { // Lookup values not found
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

			// CustomersID
			Customers.CustomersID.HrefValue = "";
			// In view mode, links and tooltips are empty for most fields. Only the voice files and
			// the phone number and name fields get link targets.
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
			// After the upload state is restored from the session, HrefValue2 points to ewbv8.aspx
			// with the table variable, the field name and a random value, so each render produces
			// a distinct URL. It stays empty when the upload has no value.
			if (!Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.Value)) {
				Customers.CustomersVoiceFile.HrefValue2 = "ewbv8.aspx?tbl=" + Customers.TableVar + "&fld=x_CustomersVoiceFile&rnd=" + ew_Random();
			} else {
				Customers.CustomersVoiceFile.HrefValue2 = "";
			}
			if (!Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.DbValue)) {
				// HrefValue is the upload folder from ew_UploadPathEx(false, ...) followed by the
				// stored file name, taken from ViewValue when that is set and from CurrentValue
				// otherwise. During an export, ew_ConvertFullUrl makes it absolute.
				Customers.CustomersVoiceFile.HrefValue = ew_UploadPathEx(false, Customers.CustomersVoiceFile.UploadPath) + ((ew_NotEmpty(Customers.CustomersVoiceFile.ViewValue)) ? Convert.ToString(Customers.CustomersVoiceFile.ViewValue) : Convert.ToString(Customers.CustomersVoiceFile.CurrentValue)); 
				if (Customers.Export != "")
					Customers.CustomersVoiceFile.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersVoiceFile.HrefValue));
			} else {
				Customers.CustomersVoiceFile.HrefValue = "";
			}
			Customers.CustomersVoiceFile.TooltipValue = "";

			// CustomersVoiceFile2
			Customers.CustomersVoiceFile2.Upload.RestoreFromSession();
			if (!Convert.IsDBNull(Customers.CustomersVoiceFile2.Upload.Value)) {
				// The second voice file builds the same two link targets under its own field name.
				Customers.CustomersVoiceFile2.HrefValue2 = "ewbv8.aspx?tbl=" + Customers.TableVar + "&fld=x_CustomersVoiceFile2&rnd=" + ew_Random();
			} else {
				Customers.CustomersVoiceFile2.HrefValue2 = "";
			}
			if (!Convert.IsDBNull(Customers.CustomersVoiceFile2.Upload.DbValue)) {
				Customers.CustomersVoiceFile2.HrefValue = ew_UploadPathEx(false, Customers.CustomersVoiceFile2.UploadPath) + ((ew_NotEmpty(Customers.CustomersVoiceFile2.ViewValue)) ? Convert.ToString(Customers.CustomersVoiceFile2.ViewValue) : Convert.ToString(Customers.CustomersVoiceFile2.CurrentValue)); 
				if (Customers.Export != "")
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
				// The phone number's link target is the record ID itself, using the ID's ViewValue
				// when set and its CurrentValue otherwise. A DBNull ID leaves the link empty.
				Customers.CustomersPhoneNumber.HrefValue = ((ew_NotEmpty(Customers.CustomersID.ViewValue)) ? Convert.ToString(Customers.CustomersID.ViewValue) : Convert.ToString(Customers.CustomersID.CurrentValue));
				if (Customers.Export != "")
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
				// First and last name link to the same record ID target as the phone number.
				Customers.CustomersFirstname.HrefValue = ((ew_NotEmpty(Customers.CustomersID.ViewValue)) ? Convert.ToString(Customers.CustomersID.ViewValue) : Convert.ToString(Customers.CustomersID.CurrentValue));
				if (Customers.Export != "")
					Customers.CustomersFirstname.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersFirstname.HrefValue));
			} else {
				Customers.CustomersFirstname.HrefValue = "";
			}
			Customers.CustomersFirstname.TooltipValue = "";

			// CustomersLastname
			if (!Convert.IsDBNull(Customers.CustomersID.CurrentValue)) {
				Customers.CustomersLastname.HrefValue = ((ew_NotEmpty(Customers.CustomersID.ViewValue)) ? Convert.ToString(Customers.CustomersID.ViewValue) : Convert.ToString(Customers.CustomersID.CurrentValue));
				if (Customers.Export != "")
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

		// Edit row
		} else if (Customers.RowType == EW_ROWTYPE_EDIT) {

			// CustomersID
			Customers.CustomersID.EditCustomAttributes = "";
			// CustomersID is shown rather than edited. Its EditValue is the current key, and its
			// style is cleared like a view field's.
			Customers.CustomersID.EditValue = Customers.CustomersID.CurrentValue;
			Customers.CustomersID.CssStyle = "";
			Customers.CustomersID.CssClass = "";
			Customers.CustomersID.ViewCustomAttributes = "";

			// CustomersCallType
			Customers.CustomersCallType.EditCustomAttributes = "";
			// A non-empty SessionValue comes from SetUpMasterDetail when the page is opened under
			// a CallTypes master. The call type is then fixed to that value and rendered as a
			// read-only looked-up name; otherwise a select list of every call type is built.
			if (ew_NotEmpty(Customers.CustomersCallType.SessionValue)) {
				Customers.CustomersCallType.CurrentValue = Customers.CustomersCallType.SessionValue;
				if (ew_NotEmpty(Customers.CustomersCallType.CurrentValue)) {
					sFilterWrk = "[CallTypesID] = " + ew_AdjustSql(Customers.CustomersCallType.CurrentValue);
				sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
				sWhereWrk = "";
				if (sFilterWrk  != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallTypesID] Asc";
				_drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (_drWrk.Read()) {
					Customers.CustomersCallType.ViewValue = _drWrk[0];
				} else { // Lookup values not found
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
			// Select lists take the ID and display column plus two empty placeholders named
			// Disp2Fld and SelectFilterFld. GetRows returns one OrderedDictionary per row.
			sSqlWrk = "SELECT [CallTypesID], [CallTypesType], '' AS Disp2Fld, '' AS SelectFilterFld FROM [CallTypes]";
			sWhereWrk = "";
			if (sFilterWrk  != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [CallTypesID] Asc";
				_listwrk = Conn.GetRows(sSqlWrk); 
				// A blank entry goes in at index 0, with key "0" empty and key "1" the
				// PleaseSelect phrase, so the list can open with no call type chosen.
				_listwrk.Insert(0, new OrderedDictionary()); ((OrderedDictionary)_listwrk[0]).Add("0", ""); ((OrderedDictionary)_listwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
					Customers.CustomersCallType.EditValue = _listwrk;
			}

			// CustomersCallcenter
			Customers.CustomersCallcenter.EditCustomAttributes = "";
			// The call center field works the same way under a Callcenters master. Without one, a
			// select list is built.
			if (ew_NotEmpty(Customers.CustomersCallcenter.SessionValue)) {
				Customers.CustomersCallcenter.CurrentValue = Customers.CustomersCallcenter.SessionValue;
				if (ew_NotEmpty(Customers.CustomersCallcenter.CurrentValue)) {
					sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue);
				sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
				sWhereWrk = "";
				if (sFilterWrk  != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				_drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (_drWrk.Read()) {
					Customers.CustomersCallcenter.ViewValue = _drWrk[0];
				} else { // Lookup values not found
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
			// The list starts from CallcentersID > 1 and is then passed to
			// Callcenters.AddUserIDFilter, whose result replaces the WHERE text.
			sWhereWrk = "([CallcentersID] > 1)";
			if (sFilterWrk  != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
				sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [CallcentersName] Asc";
				_listwrk = Conn.GetRows(sSqlWrk); 
				_listwrk.Insert(0, new OrderedDictionary()); ((OrderedDictionary)_listwrk[0]).Add("0", ""); ((OrderedDictionary)_listwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
					Customers.CustomersCallcenter.EditValue = _listwrk;
			}

			// CustomersProduct
			Customers.CustomersProduct.EditCustomAttributes = "";
				sFilterWrk = "";
			sSqlWrk = "SELECT [ProductsID], [ProductsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Products]";
			sWhereWrk = "";
			if (sWhereWrk != "") sWhereWrk += " AND ";
			// The product list has no master shortcut and no blank entry. It offers only products
			// whose ProductsCallcenters list contains the record's current call center, using the
			// same four-way match as the view branch.
			sWhereWrk += "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue) + "')";
			if (sFilterWrk  != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [ProductsName] Asc";
				_listwrk = Conn.GetRows(sSqlWrk); 
					Customers.CustomersProduct.EditValue = _listwrk;

			// CustomersCampaign
			Customers.CustomersCampaign.EditCustomAttributes = "";
				sFilterWrk = "";
			sSqlWrk = "SELECT [CampaignsID], [CampaignsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Campaigns]";
			sWhereWrk = "";
			// Unless the user level is "-1", the WHERE text is replaced outright by a restriction
			// to campaigns whose CampaignsAdmin is the current user ID or the parent user ID, both
			// converted to Int32. The result then goes through Campaigns.AddUserIDFilter.
			if (ew_SameStr(CurrentUserLevel(), "-1") == false)
				sWhereWrk = "(CampaignsAdmin = " + Convert.ToInt32(CurrentUserID())  + " OR CampaignsAdmin = " + Convert.ToInt32(CurrentParentUserID()) + ")";
			if (sFilterWrk  != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
				sWhereWrk = Campaigns.AddUserIDFilter(sWhereWrk);
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [CampaignsName] Asc";
				_listwrk = Conn.GetRows(sSqlWrk); 
				_listwrk.Insert(0, new OrderedDictionary()); ((OrderedDictionary)_listwrk[0]).Add("0", ""); ((OrderedDictionary)_listwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
					Customers.CustomersCampaign.EditValue = _listwrk;

			// CustomersOrigin
			Customers.CustomersOrigin.EditCustomAttributes = "";
			// Free text is HTML-encoded into EditValue so that stored markup appears as text
			// inside the input.
			Customers.CustomersOrigin.EditValue = ew_HtmlEncode(Customers.CustomersOrigin.CurrentValue);

			// CustomersAGAgent
			Customers.CustomersAGAgent.EditCustomAttributes = "";
				sFilterWrk = "";
			sSqlWrk = "SELECT [AdminsID], [AdminsName], [AdminsNickname], [AdminsCallcenter] FROM [Admins]";
			sWhereWrk = "";
			if (sWhereWrk != "") sWhereWrk += " AND ";
				// The AG agent list offers only AdminsLevel 5 and goes through
				// Admins.AddUserIDFilter. The view lookup also accepts level 1, so a level 1 agent
				// can be displayed but not picked here.
				sWhereWrk += "([AdminsLevel] = 5)";
			if (sFilterWrk  != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
				sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
				_listwrk = Conn.GetRows(sSqlWrk); 
				// The blank first entry carries four keys, one for each of the four selected
				// columns.
				_listwrk.Insert(0, new OrderedDictionary()); ((OrderedDictionary)_listwrk[0]).Add("0", ""); ((OrderedDictionary)_listwrk[0]).Add("1", Language.Phrase("PleaseSelect")); ((OrderedDictionary)_listwrk[0]).Add("2", ""); ((OrderedDictionary)_listwrk[0]).Add("3", "");
					Customers.CustomersAGAgent.EditValue = _listwrk;

			// CustomersAGCallDate
			Customers.CustomersAGCallDate.EditCustomAttributes = "";
			// Dates and times are formatted with the same codes as in view mode, so the text
			// posted back matches what ew_UnFormatDateTime and ew_UnFormatTime expect in EditRow.
			Customers.CustomersAGCallDate.EditValue = ew_FormatDateTime(Customers.CustomersAGCallDate.CurrentValue, 7);

			// CustomersAGCallTime
			Customers.CustomersAGCallTime.EditCustomAttributes = "";
			Customers.CustomersAGCallTime.EditValue = ew_FormatTime(Customers.CustomersAGCallTime.CurrentValue, 3);

			// CustomersAGResult
			Customers.CustomersAGResult.EditCustomAttributes = "";
				// AGResult uses a fixed list of codes "0" to "5" with no blank entry, so code "0",
				// labelled Frei, is the first choice.
				_listwrk = new ArrayList();
				OrderedDictionary odWrk = new OrderedDictionary();
				odWrk.Add("0", "0");
				odWrk.Add("1", "Frei");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "1");
				odWrk.Add("1", "AG-OK");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "2");
				odWrk.Add("1", "AG-NE");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "3");
				odWrk.Add("1", "AG-KI");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "4");
				odWrk.Add("1", "AG-FN");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "5");
				odWrk.Add("1", "AG-WV");
				_listwrk.Add(odWrk);
					Customers.CustomersAGResult.EditValue = _listwrk;

			// CustomersAGAgainDate
			Customers.CustomersAGAgainDate.EditCustomAttributes = "";
			Customers.CustomersAGAgainDate.EditValue = ew_FormatDateTime(Customers.CustomersAGAgainDate.CurrentValue, 7);

			// CustomersAGAgainTime
			Customers.CustomersAGAgainTime.EditCustomAttributes = "";
			Customers.CustomersAGAgainTime.EditValue = ew_FormatTime(Customers.CustomersAGAgainTime.CurrentValue, 3);

			// CustomersAGRemarks
			Customers.CustomersAGRemarks.EditCustomAttributes = "";
			Customers.CustomersAGRemarks.EditValue = ew_HtmlEncode(Customers.CustomersAGRemarks.CurrentValue);

			// CustomersQCAgent
			Customers.CustomersQCAgent.EditCustomAttributes = "";
				sFilterWrk = "";
			sSqlWrk = "SELECT [AdminsID], [AdminsName], [AdminsNickname], [AdminsCallcenter] FROM [Admins]";
			sWhereWrk = "";
			if (sWhereWrk != "") sWhereWrk += " AND ";
				// The QC agent list uses the same level and active filter as its view lookup and,
				// unlike the AG agent list, no user ID filter.
				sWhereWrk += "(([AdminsLevel] = 8 OR [AdminsLevel] = 3) AND [AdminsActive] = 1)";
			if (sFilterWrk  != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
				_listwrk = Conn.GetRows(sSqlWrk); 
				_listwrk.Insert(0, new OrderedDictionary()); ((OrderedDictionary)_listwrk[0]).Add("0", ""); ((OrderedDictionary)_listwrk[0]).Add("1", Language.Phrase("PleaseSelect")); ((OrderedDictionary)_listwrk[0]).Add("2", ""); ((OrderedDictionary)_listwrk[0]).Add("3", "");
					Customers.CustomersQCAgent.EditValue = _listwrk;

			// CustomersQCCallDate
			Customers.CustomersQCCallDate.EditCustomAttributes = "";
			Customers.CustomersQCCallDate.EditValue = ew_FormatDateTime(Customers.CustomersQCCallDate.CurrentValue, 7);

			// CustomersQCCallTime
			Customers.CustomersQCCallTime.EditCustomAttributes = "";
			Customers.CustomersQCCallTime.EditValue = ew_FormatTime(Customers.CustomersQCCallTime.CurrentValue, 3);

			// CustomersQCResult
			Customers.CustomersQCResult.EditCustomAttributes = "";
				// odWrk, declared in the AGResult block, is reused for each later fixed list.
				_listwrk = new ArrayList();
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "0");
				odWrk.Add("1", "Frei");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "1");
				odWrk.Add("1", "QC-OK");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "2");
				odWrk.Add("1", "QC-NE");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "3");
				odWrk.Add("1", "QC-ST");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "4");
				odWrk.Add("1", "QC-WV");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "5");
				odWrk.Add("1", "QC-EV");
				_listwrk.Add(odWrk);
					Customers.CustomersQCResult.EditValue = _listwrk;

			// CustomersQCAgainDate
			Customers.CustomersQCAgainDate.EditCustomAttributes = "";
			Customers.CustomersQCAgainDate.EditValue = ew_FormatDateTime(Customers.CustomersQCAgainDate.CurrentValue, 7);

			// CustomersQCAgainTime
			Customers.CustomersQCAgainTime.EditCustomAttributes = "";
			Customers.CustomersQCAgainTime.EditValue = ew_FormatTime(Customers.CustomersQCAgainTime.CurrentValue, 3);

			// CustomersQCRemarks
			Customers.CustomersQCRemarks.EditCustomAttributes = "";
			Customers.CustomersQCRemarks.EditValue = ew_HtmlEncode(Customers.CustomersQCRemarks.CurrentValue);

			// CustomersVoiceFile
			Customers.CustomersVoiceFile.EditCustomAttributes = "";
			if (!Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.DbValue)) {
				// Voice files show the stored file name, or an empty string when the column is
				// DBNull.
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
			Customers.CustomersBookDate.EditValue = ew_FormatDateTime(Customers.CustomersBookDate.CurrentValue, 7);

			// CustomersGender
			Customers.CustomersGender.EditCustomAttributes = "";
				// The gender codes match the labels used in view mode, with a blank PleaseSelect
				// entry added at the front.
				_listwrk = new ArrayList();
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "1");
				odWrk.Add("1", "Herr");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "2");
				odWrk.Add("1", "Frau");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "3");
				odWrk.Add("1", "Firma");
				_listwrk.Add(odWrk);
				_listwrk.Insert(0, new OrderedDictionary()); ((OrderedDictionary)_listwrk[0]).Add("0", ""); ((OrderedDictionary)_listwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
					Customers.CustomersGender.EditValue = _listwrk;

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
			Customers.CustomersBirthDate.EditValue = ew_FormatDateTime(Customers.CustomersBirthDate.CurrentValue, 7);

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
			// The pay amount is HTML-encoded as raw text, without the number formatting used in
			// view mode.
			Customers.CustomersPayAmount.EditValue = ew_HtmlEncode(Customers.CustomersPayAmount.CurrentValue);

			// CustomersPayMonthPeriod
			Customers.CustomersPayMonthPeriod.EditCustomAttributes = "";
				// Month period offers 1 to 12 with value and label equal, plus a blank entry in
				// front.
				_listwrk = new ArrayList();
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "1");
				odWrk.Add("1", "1");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "2");
				odWrk.Add("1", "2");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "3");
				odWrk.Add("1", "3");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "4");
				odWrk.Add("1", "4");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "5");
				odWrk.Add("1", "5");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "6");
				odWrk.Add("1", "6");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "7");
				odWrk.Add("1", "7");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "8");
				odWrk.Add("1", "8");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "9");
				odWrk.Add("1", "9");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "10");
				odWrk.Add("1", "10");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "11");
				odWrk.Add("1", "11");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "12");
				odWrk.Add("1", "12");
				_listwrk.Add(odWrk);
				_listwrk.Insert(0, new OrderedDictionary()); ((OrderedDictionary)_listwrk[0]).Add("0", ""); ((OrderedDictionary)_listwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
					Customers.CustomersPayMonthPeriod.EditValue = _listwrk;

			// CustomersIDNumber
			Customers.CustomersIDNumber.EditCustomAttributes = "";
			Customers.CustomersIDNumber.EditValue = ew_HtmlEncode(Customers.CustomersIDNumber.CurrentValue);

			// CustomersIDCity
			Customers.CustomersIDCity.EditCustomAttributes = "";
			Customers.CustomersIDCity.EditValue = ew_HtmlEncode(Customers.CustomersIDCity.CurrentValue);

			// CustomersIDDate
			Customers.CustomersIDDate.EditCustomAttributes = "";
			Customers.CustomersIDDate.EditValue = ew_FormatDateTime(Customers.CustomersIDDate.CurrentValue, 7);

			// CustomersHasDog
			Customers.CustomersHasDog.EditCustomAttributes = "";
				// Flag lists offer "1" labelled "+" and "0" labelled "-", matching the "1"/"0"
				// strings that LoadRowValues makes from the bit columns.
				_listwrk = new ArrayList();
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "1");
				odWrk.Add("1", "+");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "0");
				odWrk.Add("1", "-");
				_listwrk.Add(odWrk);
					Customers.CustomersHasDog.EditValue = _listwrk;

			// CustomersDogsName
			Customers.CustomersDogsName.EditCustomAttributes = "";
			Customers.CustomersDogsName.EditValue = ew_HtmlEncode(Customers.CustomersDogsName.CurrentValue);

			// CustomersCancelDate
			Customers.CustomersCancelDate.EditCustomAttributes = "";
			Customers.CustomersCancelDate.EditValue = ew_FormatDateTime(Customers.CustomersCancelDate.CurrentValue, 7);

			// CustomersBankOK
			Customers.CustomersBankOK.EditCustomAttributes = "";
				// BankOK offers codes "0" to "5" with no blank entry, the same codes the view
				// switch turns into images.
				_listwrk = new ArrayList();
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "0");
				odWrk.Add("1", "Frei");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "1");
				odWrk.Add("1", "Bank-OK");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "2");
				odWrk.Add("1", "Post-WDR");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "3");
				odWrk.Add("1", "Bank-WDR");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "4");
				odWrk.Add("1", "Bank-RLS");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "5");
				odWrk.Add("1", "Blacklist");
				_listwrk.Add(odWrk);
					Customers.CustomersBankOK.EditValue = _listwrk;

			// CustomersIsLocked
			Customers.CustomersIsLocked.EditCustomAttributes = "";
				_listwrk = new ArrayList();
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "1");
				odWrk.Add("1", "+");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "0");
				odWrk.Add("1", "-");
				_listwrk.Add(odWrk);
					Customers.CustomersIsLocked.EditValue = _listwrk;

			// CustomersArchive
			Customers.CustomersArchive.EditCustomAttributes = "";
				_listwrk = new ArrayList();
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "1");
				odWrk.Add("1", "+");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "0");
				odWrk.Add("1", "-");
				_listwrk.Add(odWrk);
					Customers.CustomersArchive.EditValue = _listwrk;

			// CustomersWashed
			Customers.CustomersWashed.EditCustomAttributes = "";
				_listwrk = new ArrayList();
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "1");
				odWrk.Add("1", "+");
				_listwrk.Add(odWrk);
				odWrk = new OrderedDictionary();
				odWrk.Add("0", "0");
				odWrk.Add("1", "-");
				_listwrk.Add(odWrk);
					Customers.CustomersWashed.EditValue = _listwrk;

			// CustomersCCAdmin
			Customers.CustomersCCAdmin.EditCustomAttributes = "";
			// The CC admin list depends on the user. A logged-in non-administrator gets every
			// AdminsLevel 1 admin with ID and name only and no blank entry. An administrator, or a
			// visitor who is not logged in, gets a list that also carries AdminsCallcenter, goes
			// through Admins.AddUserIDFilter and starts with a blank entry.
			if (!Security.IsAdmin() && Security.IsLoggedIn()) {
				sFilterWrk = "";
			sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [Admins]";
			sWhereWrk = "";
			{if (sWhereWrk != "") sWhereWrk += " AND ";
			sWhereWrk += "([AdminsLevel] = 1)";
			}
			if (sFilterWrk  != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
				Customers.CustomersCCAdmin.EditValue = Conn.GetRows(sSqlWrk); 
			} else {
				sFilterWrk = "";
			sSqlWrk = "SELECT [AdminsID], [AdminsName], '' AS Disp2Fld, [AdminsCallcenter] FROM [Admins]";
			sWhereWrk = "";
			if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([AdminsLevel] = 1)";
			if (sFilterWrk  != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
				sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
			if (sWhereWrk != "")
				sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
				_listwrk = Conn.GetRows(sSqlWrk); 
				_listwrk.Insert(0, new OrderedDictionary()); ((OrderedDictionary)_listwrk[0]).Add("0", ""); ((OrderedDictionary)_listwrk[0]).Add("1", Language.Phrase("PleaseSelect")); ((OrderedDictionary)_listwrk[0]).Add("2", "");
					Customers.CustomersCCAdmin.EditValue = _listwrk;
			}

			// CustomersID
			Customers.CustomersID.HrefValue = "";

			// CustomersCallType
			Customers.CustomersCallType.HrefValue = "";

			// CustomersCallcenter
			Customers.CustomersCallcenter.HrefValue = "";

			// CustomersProduct
			Customers.CustomersProduct.HrefValue = "";

			// CustomersCampaign
			Customers.CustomersCampaign.HrefValue = "";

			// CustomersOrigin
			Customers.CustomersOrigin.HrefValue = "";

			// CustomersAGAgent
			Customers.CustomersAGAgent.HrefValue = "";

			// CustomersAGCallDate
			Customers.CustomersAGCallDate.HrefValue = "";

			// CustomersAGCallTime
			Customers.CustomersAGCallTime.HrefValue = "";

			// CustomersAGResult
			Customers.CustomersAGResult.HrefValue = "";

			// CustomersAGAgainDate
			Customers.CustomersAGAgainDate.HrefValue = "";

			// CustomersAGAgainTime
			Customers.CustomersAGAgainTime.HrefValue = "";

			// CustomersAGRemarks
			Customers.CustomersAGRemarks.HrefValue = "";

			// CustomersQCAgent
			Customers.CustomersQCAgent.HrefValue = "";

			// CustomersQCCallDate
			Customers.CustomersQCCallDate.HrefValue = "";

			// CustomersQCCallTime
			Customers.CustomersQCCallTime.HrefValue = "";

			// CustomersQCResult
			Customers.CustomersQCResult.HrefValue = "";

			// CustomersQCAgainDate
			Customers.CustomersQCAgainDate.HrefValue = "";

			// CustomersQCAgainTime
			Customers.CustomersQCAgainTime.HrefValue = "";

			// CustomersQCRemarks
			Customers.CustomersQCRemarks.HrefValue = "";

			// CustomersVoiceFile
			Customers.CustomersVoiceFile.Upload.RestoreFromSession();
			// Edit-mode link targets for the voice files follow the view-mode rules, except that
			// the file name comes from EditValue.
			if (!Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.Value)) {
				Customers.CustomersVoiceFile.HrefValue2 = "ewbv8.aspx?tbl=" + Customers.TableVar + "&fld=x_CustomersVoiceFile&rnd=" + ew_Random();
			} else {
				Customers.CustomersVoiceFile.HrefValue2 = "";
			}
			if (!Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.DbValue)) {
				Customers.CustomersVoiceFile.HrefValue = ew_UploadPathEx(false, Customers.CustomersVoiceFile.UploadPath) + ((ew_NotEmpty(Customers.CustomersVoiceFile.EditValue)) ? Convert.ToString(Customers.CustomersVoiceFile.EditValue) : Convert.ToString(Customers.CustomersVoiceFile.CurrentValue)); 
				if (Customers.Export != "")
					Customers.CustomersVoiceFile.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersVoiceFile.HrefValue));
			} else {
				Customers.CustomersVoiceFile.HrefValue = "";
			}

			// CustomersVoiceFile2
			Customers.CustomersVoiceFile2.Upload.RestoreFromSession();
			if (!Convert.IsDBNull(Customers.CustomersVoiceFile2.Upload.Value)) {
				Customers.CustomersVoiceFile2.HrefValue2 = "ewbv8.aspx?tbl=" + Customers.TableVar + "&fld=x_CustomersVoiceFile2&rnd=" + ew_Random();
			} else {
				Customers.CustomersVoiceFile2.HrefValue2 = "";
			}
			if (!Convert.IsDBNull(Customers.CustomersVoiceFile2.Upload.DbValue)) {
				Customers.CustomersVoiceFile2.HrefValue = ew_UploadPathEx(false, Customers.CustomersVoiceFile2.UploadPath) + ((ew_NotEmpty(Customers.CustomersVoiceFile2.EditValue)) ? Convert.ToString(Customers.CustomersVoiceFile2.EditValue) : Convert.ToString(Customers.CustomersVoiceFile2.CurrentValue)); 
				if (Customers.Export != "")
					Customers.CustomersVoiceFile2.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersVoiceFile2.HrefValue));
			} else {
				Customers.CustomersVoiceFile2.HrefValue = "";
			}

			// CustomersBookDate
			Customers.CustomersBookDate.HrefValue = "";

			// CustomersPhoneNumber
			if (!Convert.IsDBNull(Customers.CustomersID.CurrentValue)) {
				// The phone number and name links again point at the record ID, now taken from the
				// ID's EditValue when it is set.
				Customers.CustomersPhoneNumber.HrefValue = ((ew_NotEmpty(Customers.CustomersID.EditValue)) ? Convert.ToString(Customers.CustomersID.EditValue) : Convert.ToString(Customers.CustomersID.CurrentValue));
				if (Customers.Export != "")
					Customers.CustomersPhoneNumber.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersPhoneNumber.HrefValue));
			} else {
				Customers.CustomersPhoneNumber.HrefValue = "";
			}

			// CustomersGender
			Customers.CustomersGender.HrefValue = "";

			// CustomersTitle
			Customers.CustomersTitle.HrefValue = "";

			// CustomersFirstname
			if (!Convert.IsDBNull(Customers.CustomersID.CurrentValue)) {
				Customers.CustomersFirstname.HrefValue = ((ew_NotEmpty(Customers.CustomersID.EditValue)) ? Convert.ToString(Customers.CustomersID.EditValue) : Convert.ToString(Customers.CustomersID.CurrentValue));
				if (Customers.Export != "")
					Customers.CustomersFirstname.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersFirstname.HrefValue));
			} else {
				Customers.CustomersFirstname.HrefValue = "";
			}

			// CustomersLastname
			if (!Convert.IsDBNull(Customers.CustomersID.CurrentValue)) {
				Customers.CustomersLastname.HrefValue = ((ew_NotEmpty(Customers.CustomersID.EditValue)) ? Convert.ToString(Customers.CustomersID.EditValue) : Convert.ToString(Customers.CustomersID.CurrentValue));
				if (Customers.Export != "")
					Customers.CustomersLastname.HrefValue = ew_ConvertFullUrl(Convert.ToString(Customers.CustomersLastname.HrefValue));
			} else {
				Customers.CustomersLastname.HrefValue = "";
			}

			// CustomersBirthDate
			Customers.CustomersBirthDate.HrefValue = "";

			// CustomersStreet
			Customers.CustomersStreet.HrefValue = "";

			// CustomersZipCode
			Customers.CustomersZipCode.HrefValue = "";

			// CustomersState
			Customers.CustomersState.HrefValue = "";

			// CustomersCountry
			Customers.CustomersCountry.HrefValue = "";

			// CustomersAreaCode
			Customers.CustomersAreaCode.HrefValue = "";

			// CustomersPhone
			Customers.CustomersPhone.HrefValue = "";

			// CustomersLotto
			Customers.CustomersLotto.HrefValue = "";

			// CustomersEmail
			Customers.CustomersEmail.HrefValue = "";

			// CustomersPass
			Customers.CustomersPass.HrefValue = "";

			// CustomersBankName
			Customers.CustomersBankName.HrefValue = "";

			// CustomersBankCode
			Customers.CustomersBankCode.HrefValue = "";

			// CustomersAccountNumber
			Customers.CustomersAccountNumber.HrefValue = "";

			// CustomersAccountOwner
			Customers.CustomersAccountOwner.HrefValue = "";

			// CustomersPayAmount
			Customers.CustomersPayAmount.HrefValue = "";

			// CustomersPayMonthPeriod
			Customers.CustomersPayMonthPeriod.HrefValue = "";

			// CustomersIDNumber
			Customers.CustomersIDNumber.HrefValue = "";

			// CustomersIDCity
			Customers.CustomersIDCity.HrefValue = "";

			// CustomersIDDate
			Customers.CustomersIDDate.HrefValue = "";

			// CustomersHasDog
			Customers.CustomersHasDog.HrefValue = "";

			// CustomersDogsName
			Customers.CustomersDogsName.HrefValue = "";

			// CustomersCancelDate
			Customers.CustomersCancelDate.HrefValue = "";

			// CustomersBankOK
			Customers.CustomersBankOK.HrefValue = "";

			// CustomersIsLocked
			Customers.CustomersIsLocked.HrefValue = "";

			// CustomersArchive
			Customers.CustomersArchive.HrefValue = "";

			// CustomersWashed
			Customers.CustomersWashed.HrefValue = "";

			// CustomersCCAdmin
			Customers.CustomersCCAdmin.HrefValue = "";
		}
		// Row_Rendered runs for every row type except EW_ROWTYPE_AGGREGATEINIT.
		if (Customers.RowType != EW_ROWTYPE_AGGREGATEINIT)
			Customers.Row_Rendered(); 
	}

	//
	// Validate form
	//
	public bool ValidateForm() {

		// Initialize form error message
		ParentPage.gsFormError = "";
		// Only the two uploads are checked. Each adds WrongFileType when ew_CheckFileType rejects
		// its file name, and MaxFileSize, with %s replaced by the limit, when its size exceeds
		// 40000000. All messages collect in the parent page's gsFormError, which Page_Main turns
		// into the session message when validation fails.
		if (!ew_CheckFileType(Customers.CustomersVoiceFile.Upload.FileName)) {
			// "<br />" is added before the file type message only when some text is already
			// stored.
			if (ParentPage.gsFormError != "")
				ParentPage.gsFormError += "<br />";
			ParentPage.gsFormError += Language.Phrase("WrongFileType");
		}
		if (Customers.CustomersVoiceFile.Upload.FileSize > 0)
		{
			// A size of exactly 40000000 passes. Only larger sizes add the message.
			if (Customers.CustomersVoiceFile.Upload.FileSize > 40000000) {
				ParentPage.gsFormError += Language.Phrase("MaxFileSize").Replace("%s", Convert.ToString(40000000));
			}
		}
		// The second voice file gets the same type and size checks.
		if (!ew_CheckFileType(Customers.CustomersVoiceFile2.Upload.FileName)) {
			if (ParentPage.gsFormError != "")
				ParentPage.gsFormError += "<br />";
			ParentPage.gsFormError += Language.Phrase("WrongFileType");
		}
		if (Customers.CustomersVoiceFile2.Upload.FileSize > 0)
		{
			if (Customers.CustomersVoiceFile2.Upload.FileSize > 40000000) {
				ParentPage.gsFormError += Language.Phrase("MaxFileSize").Replace("%s", Convert.ToString(40000000));
			}
		}

		// Return validate result
		return (ParentPage.gsFormError == "");
	}

	//
	// Update record based on key values
	//
	public bool EditRow() {
		// _bEditRow stays false until Customers.Update succeeds, and every early return also
		// reports false with the reason in Message. Each field is put into _rsnew through
		// SetDbValue with a per-field default of 0, "0", "", DBNull or false. The phone number,
		// the result override and the audit columns are written into _rsnew directly.
		bool _bEditRow = false;
		OdbcDataReader _drRs = null, _drRsChk = null;
		OrderedDictionary _rsold;
		string _sFilter = Customers.KeyFilter;
		OrderedDictionary _rsnew = new OrderedDictionary();
		string _sSql, _sSqlChk, _sFilterChk = "";

		// Check PhoneNumber
		if (ew_NotEmpty(Customers.CustomersPhoneNumber.CurrentValue)) {
			// The duplicate check looks for another row with the same phone number. The phone
			// filter is combined with NOT of this record's key filter, so the record being edited
			// never counts as its own duplicate. The check uses CustomersPhoneNumber.CurrentValue,
			// and an empty value skips it.
			_sFilterChk = "([CustomersPhoneNumber] = '" + ew_AdjustSql(Customers.CustomersPhoneNumber.CurrentValue) + "')";
			_sFilterChk += " AND NOT (" + _sFilter + ")";
			Customers.CurrentFilter = _sFilterChk;
			_sSqlChk = Customers.SQL;
			try {
				// Any matching row is enough. The DupIndex phrase gets the field name in place of
				// %f and the HTML-encoded phone number in place of %v.
				_drRsChk = Conn.GetDataReader(_sSqlChk);
				if (_drRsChk.Read()) {
					string _sIdxErrMsg = Language.Phrase("DupIndex").Replace("%f", "CustomersPhoneNumber");
					_sIdxErrMsg = _sIdxErrMsg.Replace("%v", ew_HtmlEncode(Convert.ToString(Customers.CustomersPhoneNumber.CurrentValue)));
					Message = _sIdxErrMsg;
					return false;
				}
			} catch (Exception e) {
				// A database error becomes the message through the appending setter and ends the
				// edit.
				Message = e.Message;
				return false;
			} finally {
				// The check reader is closed and disposed in finally, on the duplicate path and
				// the exception path alike.
				if (_drRsChk != null) {
					_drRsChk.Close();
					_drRsChk.Dispose();
				}
			}
		}

		// Load db values from rs
		Customers.CurrentFilter = _sFilter;
		// CurrentFilter is set back to the key filter, which the duplicate check had replaced,
		// before the row to update is read.
		_sSql = Customers.SQL;
		try {
			_drRs = Conn.GetDataReader(_sSql);
		} catch (Exception e) {
			Message = e.Message;
			if (_drRs != null) _drRs.Close();
			return false;
		}
		// A key that no longer matches a row ends the edit with NoRecord.
		if (!_drRs.Read()) {
			_drRs.Close();
			this.Message = Language.Phrase("NoRecord"); // Set no record message
			return false;
		}

		// Load old record (for audit trail)
		_rsold = Conn.GetRow(ref _drRs);

		// Field CustomersCallType
		Customers.CustomersCallType.SetDbValue(ref _rsnew, Customers.CustomersCallType.CurrentValue, 0, false);

		// Field CustomersCallcenter
		Customers.CustomersCallcenter.SetDbValue(ref _rsnew, Customers.CustomersCallcenter.CurrentValue, 0, false);

		// Field CustomersProduct
		Customers.CustomersProduct.SetDbValue(ref _rsnew, Customers.CustomersProduct.CurrentValue, "0", false);

		// Field CustomersCampaign
		Customers.CustomersCampaign.SetDbValue(ref _rsnew, Customers.CustomersCampaign.CurrentValue, 0, false);

		// Field CustomersOrigin
		Customers.CustomersOrigin.SetDbValue(ref _rsnew, Customers.CustomersOrigin.CurrentValue, DBNull.Value, false);

		// Field CustomersAGAgent
		Customers.CustomersAGAgent.SetDbValue(ref _rsnew, Customers.CustomersAGAgent.CurrentValue, 0, false);

		// Field CustomersAGCallDate
		Customers.CustomersAGCallDate.SetDbValue(ref _rsnew, ew_UnFormatDateTime(Customers.CustomersAGCallDate.CurrentValue, 7), 0, false);

		// Field CustomersAGCallTime
		Customers.CustomersAGCallTime.SetDbValue(ref _rsnew, ew_UnFormatTime(Customers.CustomersAGCallTime.CurrentValue, 3), 0, false);

		// Field CustomersPhoneNumber
		Customers.CustomersPhoneNumber.DbValue = Customers.CustomersAreaCode.FormValue + Customers.CustomersPhone.FormValue;
		// The stored phone number is not taken from the posted phone number field. It is the area
		// code form value followed by the phone form value, so area code "12" and phone "345" give
		// "12345", and that string also becomes the field's DbValue.
		_rsnew["CustomersPhoneNumber"] = Customers.CustomersPhoneNumber.DbValue;

		// Field CustomersAGResult
		if (!ew_SameStr(Customers.CustomersAGResult.CurrentValue, "1"))
		{
				// Any result other than "1" is written as posted.
				Customers.CustomersAGResult.SetDbValue(ref _rsnew, Customers.CustomersAGResult.CurrentValue, 0, false);
		} else {
			// Result "1" is written only when CheckPresentOK returns false for this phone number,
			// ID and product. Otherwise AGResult stays out of _rsnew, the warning is stored and
			// the rest of the update goes ahead; Page_Main then repeats the same check to keep the
			// user on the form.
			if (!Customers.CheckPresentOK(Convert.ToString(Customers.CustomersPhoneNumber.CurrentValue), Convert.ToInt32(Customers.CustomersID.CurrentValue), Convert.ToString(Customers.CustomersProduct.CurrentValue))) {
				Customers.CustomersAGResult.SetDbValue(ref _rsnew, Customers.CustomersAGResult.CurrentValue, 0, false);
			} else {
				// Through the Message setter, this fixed German warning with an attention image is
				// appended to any message already in the session.
				Message = "<font size=\"2\"><b>Dieser Datensatz ist in einem anderen Callcenter bereits als OK eingetragen.</b></font>&nbsp;&nbsp;&nbsp;<img src=\"images/attention.gif\" width=\"48\" height=\"48\" border=\"0\" align=\"absmiddle\" alt=\"Achtung\"><br><br>";	
			}
		}

		// Field CustomersAGAgainDate
		Customers.CustomersAGAgainDate.SetDbValue(ref _rsnew, ew_UnFormatDateTime(Customers.CustomersAGAgainDate.CurrentValue, 7), 0, false);

		// Field CustomersAGAgainTime
		Customers.CustomersAGAgainTime.SetDbValue(ref _rsnew, ew_UnFormatTime(Customers.CustomersAGAgainTime.CurrentValue, 3), 0, false);

		// Field CustomersAGRemarks
		Customers.CustomersAGRemarks.SetDbValue(ref _rsnew, Customers.CustomersAGRemarks.CurrentValue, DBNull.Value, false);
		// QC date, time, result, repeat date and time, and remarks are written only for user level
		// "-1". For other users their keys are absent from _rsnew.
		if (ew_SameStr(CurrentUserLevel(), "-1")) { // Is system administrator
			// Field CustomersQCCallDate
			Customers.CustomersQCCallDate.SetDbValue(ref _rsnew, ew_UnFormatDateTime(Customers.CustomersQCCallDate.CurrentValue, 7), 0, false);

			// Field CustomersQCCallTime
			Customers.CustomersQCCallTime.SetDbValue(ref _rsnew, ew_UnFormatTime(Customers.CustomersQCCallTime.CurrentValue, 3), 0, false);

			// Field CustomersQCResult
			Customers.CustomersQCResult.SetDbValue(ref _rsnew, Customers.CustomersQCResult.CurrentValue, 0, false);
			// QCResult "5" forces AGResult to 5, overriding whatever the AGResult step put in
			// _rsnew or left out. For example, AG posted "2" with QC posted "5" stores 5 in both
			// columns.
			if (ew_SameStr(Customers.CustomersQCResult.CurrentValue, "5")) {
				_rsnew["CustomersAGResult"] = 5;
			}

			// Field CustomersQCAgainDate
			Customers.CustomersQCAgainDate.SetDbValue(ref _rsnew, ew_UnFormatDateTime(Customers.CustomersQCAgainDate.CurrentValue, 7), 0, false);

			// Field CustomersQCAgainTime
			Customers.CustomersQCAgainTime.SetDbValue(ref _rsnew, ew_UnFormatTime(Customers.CustomersQCAgainTime.CurrentValue, 3), 0, false);

			// Field CustomersQCRemarks
			Customers.CustomersQCRemarks.SetDbValue(ref _rsnew, Customers.CustomersQCRemarks.CurrentValue, DBNull.Value, false);
		}

		// Field CustomersVoiceFile
		Customers.CustomersVoiceFile.Upload.SaveToSession();
		// For upload actions "2" and "3", the old file name is read from _rsold into
		// Upload.DbValue. No uploaded value writes NULL. A name equal to the old one is kept. A
		// different name is stored as the result of ew_UploadFileNameEx for the physical upload
		// path. Any other action leaves the column out of _rsnew.
		if (ew_SameText(Customers.CustomersVoiceFile.Upload.Action, "2") || ew_SameText(Customers.CustomersVoiceFile.Upload.Action, "3")) {
			Customers.CustomersVoiceFile.Upload.DbValue = _rsold["CustomersVoiceFile"];
			if (Customers.CustomersVoiceFile.Upload.Value == DBNull.Value) {
				_rsnew["CustomersVoiceFile"] = DBNull.Value;
			} else {
				// The comparison is between the uploaded file name and the old stored name. Its
				// outcome decides both the stored name here and the SaveToFile call after
				// Row_Updating.
				if (ew_SameText(Customers.CustomersVoiceFile.Upload.FileName, Customers.CustomersVoiceFile.Upload.DbValue)) {
					_rsnew["CustomersVoiceFile"] = Customers.CustomersVoiceFile.Upload.FileName;
				} else {
					_rsnew["CustomersVoiceFile"] = ew_UploadFileNameEx(ew_UploadPathEx(true, Customers.CustomersVoiceFile.UploadPath), Customers.CustomersVoiceFile.Upload.FileName);
				}
			}
		}

		// Field CustomersVoiceFile2
		Customers.CustomersVoiceFile2.Upload.SaveToSession();
		// The second voice file follows the same action rules against its own column.
		if (ew_SameText(Customers.CustomersVoiceFile2.Upload.Action, "2") || ew_SameText(Customers.CustomersVoiceFile2.Upload.Action, "3")) {
			Customers.CustomersVoiceFile2.Upload.DbValue = _rsold["CustomersVoiceFile2"];
			if (Customers.CustomersVoiceFile2.Upload.Value == DBNull.Value) {
				_rsnew["CustomersVoiceFile2"] = DBNull.Value;
			} else {
				if (ew_SameText(Customers.CustomersVoiceFile2.Upload.FileName, Customers.CustomersVoiceFile2.Upload.DbValue)) {
					_rsnew["CustomersVoiceFile2"] = Customers.CustomersVoiceFile2.Upload.FileName;
				} else {
					_rsnew["CustomersVoiceFile2"] = ew_UploadFileNameEx(ew_UploadPathEx(true, Customers.CustomersVoiceFile2.UploadPath), Customers.CustomersVoiceFile2.Upload.FileName);
				}
			}
		}

		// Field CustomersBookDate
		Customers.CustomersBookDate.SetDbValue(ref _rsnew, ew_UnFormatDateTime(Customers.CustomersBookDate.CurrentValue, 7), 0, false);

		// Field CustomersGender
		Customers.CustomersGender.SetDbValue(ref _rsnew, Customers.CustomersGender.CurrentValue, 0, false);

		// Field CustomersTitle
		Customers.CustomersTitle.SetDbValue(ref _rsnew, Customers.CustomersTitle.CurrentValue, DBNull.Value, false);

		// Field CustomersFirstname
		Customers.CustomersFirstname.SetDbValue(ref _rsnew, Customers.CustomersFirstname.CurrentValue, "", false);

		// Field CustomersLastname
		Customers.CustomersLastname.SetDbValue(ref _rsnew, Customers.CustomersLastname.CurrentValue, "", false);

		// Field CustomersBirthDate
		Customers.CustomersBirthDate.SetDbValue(ref _rsnew, ew_UnFormatDateTime(Customers.CustomersBirthDate.CurrentValue, 7), 0, false);

		// Field CustomersStreet
		Customers.CustomersStreet.SetDbValue(ref _rsnew, Customers.CustomersStreet.CurrentValue, "", false);

		// Field CustomersZipCode
		Customers.CustomersZipCode.SetDbValue(ref _rsnew, Customers.CustomersZipCode.CurrentValue, "", false);

		// Field CustomersState
		Customers.CustomersState.SetDbValue(ref _rsnew, Customers.CustomersState.CurrentValue, "", false);

		// Field CustomersCountry
		Customers.CustomersCountry.SetDbValue(ref _rsnew, Customers.CustomersCountry.CurrentValue, "", false);

		// Field CustomersAreaCode
		Customers.CustomersAreaCode.SetDbValue(ref _rsnew, Customers.CustomersAreaCode.CurrentValue, "", false);

		// Field CustomersPhone
		Customers.CustomersPhone.SetDbValue(ref _rsnew, Customers.CustomersPhone.CurrentValue, "", false);

		// Field CustomersLotto
		Customers.CustomersLotto.SetDbValue(ref _rsnew, Customers.CustomersLotto.CurrentValue, DBNull.Value, false);

		// Field CustomersEmail
		Customers.CustomersEmail.SetDbValue(ref _rsnew, Customers.CustomersEmail.CurrentValue, DBNull.Value, false);

		// Field CustomersPass
		Customers.CustomersPass.SetDbValue(ref _rsnew, Customers.CustomersPass.CurrentValue, DBNull.Value, false);

		// Field CustomersBankName
		Customers.CustomersBankName.SetDbValue(ref _rsnew, Customers.CustomersBankName.CurrentValue, DBNull.Value, false);

		// Field CustomersBankCode
		Customers.CustomersBankCode.SetDbValue(ref _rsnew, Customers.CustomersBankCode.CurrentValue, DBNull.Value, false);

		// Field CustomersAccountNumber
		Customers.CustomersAccountNumber.SetDbValue(ref _rsnew, Customers.CustomersAccountNumber.CurrentValue, DBNull.Value, false);

		// Field CustomersAccountOwner
		Customers.CustomersAccountOwner.SetDbValue(ref _rsnew, Customers.CustomersAccountOwner.CurrentValue, DBNull.Value, false);

		// Field CustomersPayAmount
		Customers.CustomersPayAmount.SetDbValue(ref _rsnew, Customers.CustomersPayAmount.CurrentValue, 0, false);

		// Field CustomersPayMonthPeriod
		Customers.CustomersPayMonthPeriod.SetDbValue(ref _rsnew, Customers.CustomersPayMonthPeriod.CurrentValue, 0, false);

		// Field CustomersIDNumber
		Customers.CustomersIDNumber.SetDbValue(ref _rsnew, Customers.CustomersIDNumber.CurrentValue, DBNull.Value, false);

		// Field CustomersIDCity
		Customers.CustomersIDCity.SetDbValue(ref _rsnew, Customers.CustomersIDCity.CurrentValue, DBNull.Value, false);

		// Field CustomersIDDate
		Customers.CustomersIDDate.SetDbValue(ref _rsnew, ew_UnFormatDateTime(Customers.CustomersIDDate.CurrentValue, 7), 0, false);

		// Field CustomersHasDog
		Customers.CustomersHasDog.SetDbValue(ref _rsnew, (ew_SameStr(Customers.CustomersHasDog.CurrentValue, "1")), false, false);

		// Field CustomersDogsName
		Customers.CustomersDogsName.SetDbValue(ref _rsnew, Customers.CustomersDogsName.CurrentValue, DBNull.Value, false);

		// Field CustomersCancelDate
		Customers.CustomersCancelDate.SetDbValue(ref _rsnew, ew_UnFormatDateTime(Customers.CustomersCancelDate.CurrentValue, 7), 0, false);
		// BankOK, IsLocked and Archive are likewise written only for user level "-1". The two
		// flags are stored as booleans from a comparison with "1".
		if (ew_SameStr(CurrentUserLevel(), "-1")) { // Is system administrator
			// Field CustomersBankOK
			Customers.CustomersBankOK.SetDbValue(ref _rsnew, Customers.CustomersBankOK.CurrentValue, 0, false);

			// Field CustomersIsLocked
			Customers.CustomersIsLocked.SetDbValue(ref _rsnew, (ew_SameStr(Customers.CustomersIsLocked.CurrentValue, "1")), false, false);

			// Field CustomersArchive
			Customers.CustomersArchive.SetDbValue(ref _rsnew, (ew_SameStr(Customers.CustomersArchive.CurrentValue, "1")), false, false);
		}

		// Field CustomersCCAdmin
		Customers.CustomersCCAdmin.SetDbValue(ref _rsnew, Customers.CustomersCCAdmin.CurrentValue, 0, false);

		// Update current values
		_rsnew["CustomersOpenedBy"] = 0;
		// CustomersOpenedBy has just been reset to 0. Every update also stamps the modification
		// time, the current user ID and the client IP.
		_rsnew["CustomersModifiedDateTime"] = ew_CurrentDateTime();
		_rsnew["CustomersModifiedBy"] = CurrentUserID();
			_rsnew["CustomersLastIP"] = ew_CurrentUserIP();
		// The reader is closed only after both _rsold and _rsnew are complete, and before
		// Row_Updating and the update run.
		_drRs.Close();

		// Call Row Updating event
		bool _bUpdateRow = Customers.Row_Updating(_rsold, ref _rsnew);
		// Row_Updating may change _rsnew by reference or veto the update by returning false. Files
		// are written only when it returns true.
		if (_bUpdateRow) { 
			// When an uploaded value is present and its name equals the old stored name,
			// SaveToFile is called with true and Upload.DbValue is cleared, so the delete step
			// below does not remove the file just written. A different name is saved with false,
			// under the name placed in _rsnew. For example, old "a.wav" with new "b.wav" under
			// action "2" saves "b.wav" and deletes "a.wav".
			if (!Convert.IsDBNull(Customers.CustomersVoiceFile.Upload.Value)) {
				if (ew_SameText(Customers.CustomersVoiceFile.Upload.FileName, Customers.CustomersVoiceFile.Upload.DbValue)) {
					Customers.CustomersVoiceFile.Upload.SaveToFile(Customers.CustomersVoiceFile.UploadPath, Convert.ToString(_rsnew["CustomersVoiceFile"]), true);
					Customers.CustomersVoiceFile.Upload.DbValue = "";
				} else {
					Customers.CustomersVoiceFile.Upload.SaveToFile(Customers.CustomersVoiceFile.UploadPath, Convert.ToString(_rsnew["CustomersVoiceFile"]), false);
				}
			}
			// For actions "2" and "3", the old file named in Upload.DbValue is deleted from the
			// physical upload path when that name is not empty.
			if (ew_SameText(Customers.CustomersVoiceFile.Upload.Action, "2") || ew_SameText(Customers.CustomersVoiceFile.Upload.Action, "3")) {
				if (ew_NotEmpty(Customers.CustomersVoiceFile.Upload.DbValue))
					ew_DeleteFile(ew_UploadPathEx(true, Customers.CustomersVoiceFile.UploadPath) + Customers.CustomersVoiceFile.Upload.DbValue);
			}
			// The same save and delete steps repeat for the second voice file.
			if (!Convert.IsDBNull(Customers.CustomersVoiceFile2.Upload.Value)) {
				if (ew_SameText(Customers.CustomersVoiceFile2.Upload.FileName, Customers.CustomersVoiceFile2.Upload.DbValue)) {
					Customers.CustomersVoiceFile2.Upload.SaveToFile(Customers.CustomersVoiceFile2.UploadPath, Convert.ToString(_rsnew["CustomersVoiceFile2"]), true);
					Customers.CustomersVoiceFile2.Upload.DbValue = "";
				} else {
					Customers.CustomersVoiceFile2.Upload.SaveToFile(Customers.CustomersVoiceFile2.UploadPath, Convert.ToString(_rsnew["CustomersVoiceFile2"]), false);
				}
			}
			if (ew_SameText(Customers.CustomersVoiceFile2.Upload.Action, "2") || ew_SameText(Customers.CustomersVoiceFile2.Upload.Action, "3")) {
				if (ew_NotEmpty(Customers.CustomersVoiceFile2.Upload.DbValue))
					ew_DeleteFile(ew_UploadPathEx(true, Customers.CustomersVoiceFile2.UploadPath) + Customers.CustomersVoiceFile2.Upload.DbValue);
			}
		// Files are already written when Customers.Update runs. An exception from the update
		// becomes the message and the result stays false.
		try {
			Customers.Update(ref _rsnew);
			_bEditRow = true;
			} catch (Exception e) {
				Message = e.Message;
				_bEditRow = false;
			}
		} else {
			// A veto shows the table's CancelMessage once and then clears it, or shows
			// UpdateCancelled when no cancel message was set.
			if (Customers.CancelMessage != "") {
				Message = Customers.CancelMessage;
				Customers.CancelMessage = "";
			} else {
				Message = Language.Phrase("UpdateCancelled");
			}
			_bEditRow = false;
		}

		// Call Row_Updated event
		if (_bEditRow)
			Customers.Row_Updated(_rsold, _rsnew);

		// Write audit trail
		if (_bEditRow) WriteAuditTrailOnEdit(_rsold, _rsnew);
		// Row_Updated and the per-field audit trail run only after a successful update. The upload
		// state is removed from the session whenever this point is reached, success or not.
		Customers.CustomersVoiceFile.Upload.RemoveFromSession();
		Customers.CustomersVoiceFile2.Upload.RemoveFromSession();

		// Return
		return _bEditRow;
	}


	//
	// Set up master/detail based on QueryString
	//
	public void SetUpMasterDetail() {
		// Reads showmaster from the query string. A known master name with a numeric key sets a
		// SessionValue on the linked Customers field, which RenderRow then uses to lock that
		// field. Without a usable master, nothing on Customers is changed.
		bool _bValidMaster = false;
		string _sMasterTblVar = "";

		// Check for Master (Current Table) QueryString
		if (ew_Get("showmaster") != "") {

			// Get Master (Current Table) name
			_sMasterTblVar = ew_Get("showmaster");

			// Cleanup prevoius Master table if required
			if (_sMasterTblVar == "") {
				_bValidMaster = true;
				sDbMasterFilter = "";
				sDbDetailFilter = "";
			}

			// CallcentersList
			if (_sMasterTblVar == "Callcenters") {
				// For Callcenters, the master and detail filter templates come from Customers, and
				// their @CallcentersID@ and @CustomersCallcenter@ placeholders are replaced with
				// the adjusted query string ID. CallcentersID=4 turns both placeholders into 4.
				_bValidMaster = true;
				sDbMasterFilter = Customers.SqlMasterFilter_Callcenters;
				sDbDetailFilter = Customers.SqlDetailFilter_Callcenters;

				// QueryString / Session
			if (ew_Get("CallcentersID") != "") {
						Callcenters.CallcentersID.QueryStringValue = ew_Get("CallcentersID");
						Customers.CustomersCallcenter.QueryStringValue = Callcenters.CallcentersID.QueryStringValue;
					// A non-numeric ID marks the master invalid and leaves SessionValue unset. The
					// placeholders are still replaced, but the filters are never handed to
					// Customers. A missing ID also makes the master invalid.
					if (!Information.IsNumeric(Callcenters.CallcentersID.QueryStringValue)) _bValidMaster = false;
					else Customers.CustomersCallcenter.SessionValue = Customers.CustomersCallcenter.QueryStringValue;
		 			sDbMasterFilter = sDbMasterFilter.Replace("@CallcentersID@", ew_AdjustSql(Callcenters.CallcentersID.QueryStringValue));
					sDbDetailFilter = sDbDetailFilter.Replace("@CustomersCallcenter@", ew_AdjustSql(Callcenters.CallcentersID.QueryStringValue));
			} else {
				_bValidMaster = false;
			}
			}

			// CallTypesList
			if (_sMasterTblVar == "CallTypes") {
				// CallTypes works the same way, with CallTypesID and the call type field.
				_bValidMaster = true;
				sDbMasterFilter = Customers.SqlMasterFilter_CallTypes;
				sDbDetailFilter = Customers.SqlDetailFilter_CallTypes;

				// QueryString / Session
			if (ew_Get("CallTypesID") != "") {
						CallTypes.CallTypesID.QueryStringValue = ew_Get("CallTypesID");
						Customers.CustomersCallType.QueryStringValue = CallTypes.CallTypesID.QueryStringValue;
					if (!Information.IsNumeric(CallTypes.CallTypesID.QueryStringValue)) _bValidMaster = false;
					else Customers.CustomersCallType.SessionValue = Customers.CustomersCallType.QueryStringValue;
		 			sDbMasterFilter = sDbMasterFilter.Replace("@CallTypesID@", ew_AdjustSql(CallTypes.CallTypesID.QueryStringValue));
					sDbDetailFilter = sDbDetailFilter.Replace("@CustomersCallType@", ew_AdjustSql(CallTypes.CallTypesID.QueryStringValue));
			} else {
				_bValidMaster = false;
			}
			}
		}

		// Load master/detail parameters
		if (_bValidMaster) {

			// Load master table parameters
			Customers.CurrentMasterTable = _sMasterTblVar;

			// Update Master Filter
			Customers.MasterFilter = sDbMasterFilter;

			// Update Detail Filter
			Customers.DetailFilter = sDbDetailFilter;

			// Master filter
			if (_sMasterTblVar != "Callcenters" && Customers.CustomersCallcenter.QueryStringValue == "")
				Customers.CustomersCallcenter.SessionValue = "";

			// Master filter
			if (_sMasterTblVar != "CallTypes" && Customers.CustomersCallType.QueryStringValue == "")
				Customers.CustomersCallType.SessionValue = "";
		}
	}
	//
	// Write Audit Trail (add page)
	//
	public void WriteAuditTrailDummy(string typ) {
		// Writes one audit row for the Customers table with the given type, the current time as a
		// 14-digit yyyyMMddHHmmss string, the page's SCRIPT_NAME, the user name from the session
		// profile and the client IP. The remaining values are left empty.
		string _sTable = "Customers";
		string _sAuditTrail = "log";
		string _sAuditTrailDateTime = "";
		System.DateTime _dt = System.DateTime.Now;
		_sAuditTrailDateTime = _dt.ToString("yyyyMMddHHmmss");
		string _sScript = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
		string _sCurUser = Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"]);
		string _sWrkTyp = typ;

		// Aduit trail
		ew_WriteAuditTrail(_sAuditTrail, _sAuditTrailDateTime, _sScript, _sCurUser, _sWrkTyp, _sTable, ew_CurrentUserIP(), "", "", "");
	}

	//
	// Write Audit Trail (edit page)
	//
	public void WriteAuditTrailOnEdit(OrderedDictionary RsOld, OrderedDictionary RsNew) {
		// Logs one audit row per changed field of an update, keyed by the old CustomersID with
		// type "U" and the current user ID as the user. Only keys present in RsNew are examined,
		// so columns that EditRow left out are never logged.
		string _sTable = "Customers";
		string _sKeyValue = "";
		_sKeyValue = System.Convert.ToString(RsOld["CustomersID"]);
		string _sAuditTrail = "log";
		string _sWrkTyp = "U";
		object _sOldValue, _sNewValue;
		string _sAuditTrailDateTime = "";
		System.DateTime _dt = System.DateTime.Now;
		_sAuditTrailDateTime = _dt.ToString("yyyyMMddHHmmss");
		string _sScript = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
		string _sCurUser = Convert.ToString(CurrentUserID());
		// The keys are copied into an array before the loop. Fields unknown to Customers, and
		// fields with GUID or OTHER data types, are skipped.
		string[] _arKeys = new string[RsNew.Count]; 
		RsNew.Keys.CopyTo(_arKeys, 0);
		for (int i = 0; i <= _arKeys.GetUpperBound(0); i++) {
			string _sFldname = _arKeys[i];
		cField _wrkfld = Customers.FieldByName(_sFldname); 

		// Skip unknown fields and fields not to be logged
		if (_wrkfld == null) continue;
		if (_wrkfld.FldDataType == EW_DATATYPE_GUID) continue;
		if (_wrkfld.FldDataType == EW_DATATYPE_OTHER) continue;
			_sOldValue = RsOld[_sFldname];
			_sNewValue = RsNew[_sFldname];
			bool _bChanged;
			// Dates are compared as ew_FormatDateTime format 8 strings, so values that format the
			// same count as unchanged. Other types use ew_CompareValue.
			if (_wrkfld.FldDataType == EW_DATATYPE_DATE) { // DateTime field
				_bChanged = !ew_SameStr(ew_FormatDateTime(_sOldValue, 8), ew_FormatDateTime(_sNewValue, 8));
			} else {
				_bChanged = !ew_CompareValue(_sOldValue, _sNewValue);
			}
			if (_bChanged) {
				object _sKey = _sKeyValue;
				// Each changed field writes its old and new values together, under one timestamp
				// shared by the whole update.
				ew_WriteAuditTrail(_sAuditTrail, _sAuditTrailDateTime, _sScript, _sCurUser, _sWrkTyp, _sTable, _sFldname, _sKey, _sOldValue, _sNewValue);
			}
		}
	}

	//
	// Page Load event
	//
	public void Page_Load() {
	}

	//
	// Page Unload event
	//
	public void Page_Unload() {
	}

	//
	// Page Redirecting event
	//
	public void Page_Redirecting(ref string url) {
	}

	//
	// Message Showing event
	//
	public void Message_Showing(ref string msg) {
	}


	// Form_CustomValidate event
	public bool Form_CustomValidate(ref string CustomError) {

		// Return error message in CustomError
		return true;
	}
}
}
