/*
 * Serves the add form for the AGOKKunden table as an ASP.NET Web Forms page. On each load the
 * outer page class builds a cAGOKKunden_add object, runs its Page_Init (profile, login, add
 * permission, user ID) and then its Page_Main, and disposes it on unload. Page_Main picks an
 * action from the posted a_add field or a CustomersID query value: show a blank form with
 * defaults, copy an existing record through LoadRow, or insert through LoadFormValues,
 * ValidateForm and AddRow. AddRow builds a column dictionary, inserts it, writes a call-history
 * entry and an audit entry per column, and RenderRow turns field values into display or edit
 * values. Messages travel through session state, and Page_Terminate releases the connection and
 * table objects before any redirect.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Specialized;
using System.Web.Profile;

/// <summary>
/// ASP.NET entry page for the add form. Implementing IRequiresSessionState makes ASP.NET load
/// session state for the request, which the Message property and the stored user profile depend on.
/// All request work is handed to the nested cAGOKKunden_add object held in AGOKKunden_add.
/// </summary>
public class AGOKKundenadd : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState {
    /// <summary>
    /// A new object is created in every Page_Load and released in Page_Unload. It stays null when
    /// Page_Load did not get as far as assigning it.
    /// </summary>
    public cAGOKKunden_add AGOKKunden_add;

    //
    // Page all scripts
    //
    protected void Page_Load(object sender, System.EventArgs e) {
        // The outer page passes itself in. The nested object keeps it as m_ParentPage and reaches
        // the shared table objects through it.
        AGOKKunden_add = new cAGOKKunden_add(this);
        // Page_Init must run before Page_Main because it creates UserProfile, Security and
        // ObjForm, which Page_Main and its helpers read. When a login, password or permission
        // check fails it redirects. HttpResponse.Redirect with one argument ends the request, so
        // the lines below do not run in that case.
        AGOKKunden_add.Page_Init();
        // Buffering holds output on the server until the end of the request. This lets
        // Page_Terminate call Response.Clear and drop anything already written before it
        // redirects.
        Response.Buffer = true;
        // Marks the response as not cacheable, so a browser requests the form again instead of
        // showing a stored copy that may carry an old message or old values.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // Chooses the action, performs it and renders the row. It may end in a redirect, either
        // after a failed copy lookup or after a record is added.
        AGOKKunden_add.Page_Main();
    }

    //
    // Page clean up
    //
    protected void Page_Unload(object sender, System.EventArgs e) {
        // The null check covers requests where Page_Load failed before the assignment. Dispose
        // calls Page_Terminate with an empty URL, so unloading only releases objects and never
        // redirects.
        if (null != AGOKKunden_add)
            AGOKKunden_add.Dispose();
    }

    /// <summary>
    /// Casts Context.Profile to DefaultProfile. The cast throws InvalidCastException if the
    /// configured profile object is of another type.
    /// </summary>
    protected DefaultProfile Profile {
        get { return (DefaultProfile) Context.Profile; }
    }

    protected HttpApplication ApplicationInstance {
        get { return Context.ApplicationInstance; }
    }

	//
	// Page class
	//
	public class cAGOKKunden_add : XTR7Page, IDisposable {

	#region " Private class variables "
		/// <summary>
		/// Scratch fields for RenderRow's lookup queries. Each lookup rebuilds sFilterWrk, sSqlWrk
		/// and sWhereWrk from scratch and reuses drWrk, al, od and arw, so values left over from
		/// one field never feed into the next field's query.
		/// </summary>
		private ArrayList RsWrk;
		private DbDataReader drWrk;
		private string sSqlWrk;
		private string sWhereWrk;
		private string sFilterWrk;
		private string[] arw;
		private ArrayList al;
		private OrderedDictionary od;
		private string[]  arMultiWrk;
		public string sDbMasterFilter;
		public string sDbDetailFilter;
	#endregion

		//
        // Others ...
        //
		public int x_ewPriv;
		/// <summary>
		/// Backing text for DebugMsg. The empty string means there is no debug output, and the
		/// getter relies on that to return nothing.
		/// </summary>
		protected string m_DebugMsg = "";
		public string DebugMsg {
			get {
				// Wraps the collected text in a paragraph only when there is some. For example,
				// stored "a<br />b" comes back as "<p>a<br />b</p>", while an empty value stays
				// empty.
				return (m_DebugMsg != "" ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg);
			}
			set {
				// Assignments add to the text instead of replacing it: setting "a" and then "b"
				// stores "a<br />b". The property cannot reset the text; only assigning m_DebugMsg
				// directly clears it.
				if (m_DebugMsg != "") {
					m_DebugMsg = m_DebugMsg + "<br />" + value;
				} else {
					m_DebugMsg = value;
				}
			}
		}

		// Message
		public string Message {
			get {
				// The message is kept in session state under CallcentermaskeCY_Message rather than
				// in a field. It therefore survives the redirect that Page_Terminate performs and
				// is shown by the next page that calls ShowMessage.
				return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			set {
				// When a message is already waiting, a new one is appended after a <br> tag unless
				// ew_SameStr reports the stored text and the new value as the same. For example,
				// stored "A" plus a new "B" gives "A<br>B".
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
                    if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
                        ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
				} else {
					// When nothing is stored, including right after ShowMessage has cleared the
					// slot, the value fills the slot instead of being appended.
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show message
		public void ShowMessage() {
			// Reads the pending session message and lets Message_Showing change it through its ref
			// parameter. The text is written only when non-empty, and the session slot is then
			// cleared so the message is shown once.
			string sMessage = Message;
			Message_Showing(ref sMessage);
			// An empty message writes nothing, but the session slot below is cleared in every
			// case.
			if (sMessage != "") { // Message in Session, display
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			}

			// Clear message in Session
			ew_Session["CallcentermaskeCY_Message"] = "";
		}

		// Page URL
		public string PageUrl {
			get {
				// Builds a base URL that callers extend with more parameters, so it always ends in
				// ? or &. For table variable T with token use the result is page?t=T&; without
				// token use it is page?.
				string sUrl = ew_CurrentPage() + "?";
				if (AGOKKunden.UseTokenInUrl)
					sUrl = sUrl + "t=" + AGOKKunden.TableVar + "&";
				return sUrl;
			}
		}

		// Validate page request
		public bool IsPageRequest() {
			// Without token use, every request counts as belonging to this page. With token use,
			// the result is true only when a posted or query value t equals TableVar.
			if (AGOKKunden.UseTokenInUrl) {
				bool bResult = false;
				// ObjForm is created in Page_Init, so before that call only the query string can
				// make the result true.
				if (ObjForm != null)
					bResult = (AGOKKunden.TableVar == ObjForm.GetValue("t"));
				// This check runs after the form check, so a non-empty query t overrides the
				// posted one. For example, posted t=A with query t=B and TableVar B yields true.
				if (ew_Get("t") != "")
					bResult = (AGOKKunden.TableVar == ew_Get("t"));
				return bResult;
			}
			return true;
		}

		// ASP.NET page object
		public AGOKKundenadd AspNetPage {
			get {
				// Casts the stored parent page back to the concrete page type. The only
				// construction shown passes an AGOKKundenadd; a different XTR7_CallcentermaskeCY
				// subclass would make this cast throw.
				return (AGOKKundenadd) m_ParentPage;
			}
		}

		// AGOKKunden
		public cAGOKKunden AGOKKunden {
			get {
				// The table object is stored on ParentPage, not here, so the parent page and this
				// object work on the same instance. The constructor assigns it through this
				// setter.
				return ParentPage.AGOKKunden;
			}
			set {
				ParentPage.AGOKKunden = value;
			}
		}

		// Callcenters
		public cCallcenters Callcenters {
			get {
				// Works like the AGOKKunden property: the Callcenters table object lives on
				// ParentPage and is disposed in Page_Terminate.
				return ParentPage.Callcenters;
			}
			set {
				ParentPage.Callcenters = value;
			}
		}

		// Admins
		public cAdmins Admins {
			get {
				// Held on ParentPage like the other table objects. It is created in the
				// constructor and released in Page_Terminate.
				return ParentPage.Admins;
			}
			set {
				ParentPage.Admins = value;
			}
		}

		// Campaigns
		public cCampaigns Campaigns {
			get {
				return ParentPage.Campaigns;
			}
			set {
				ParentPage.Campaigns = value;
			}
		}

		// Page URLs
		public string AddUrl = "";
		public string EditUrl = "";
		public string CopyUrl = "";
		public string DeleteUrl = "";
		public string ViewUrl = "";
		public string ListUrl = "";

		// Export URLs
		public string ExportPrintUrl = "";
		public string ExportHtmlUrl = "";
		public string ExportExcelUrl = "";
		public string ExportWordUrl = "";
		public string ExportXmlUrl = "";
		public string ExportCsvUrl = "";

		// Inline URLs
		public string InlineAddUrl = "";
		public string InlineCopyUrl = "";
		public string InlineEditUrl = "";
		public string GridAddUrl = "";
		public string GridEditUrl = "";
		public string MultiDeleteUrl = "";
		public string MultiUpdateUrl = "";

		// -----------
		//  Constructor
		//
		public cAGOKKunden_add(XTR7_CallcentermaskeCY APage) {
			// Records the parent page and identifies this object as the add page of AGOKKunden.
			// m_PageID and the object names are set before any table object is built.
			m_ParentPage = APage;
			// m_Page points at this object itself, so base-class code that goes through m_Page,
			// such as the ObjForm assignment in Page_Init, works on this instance.
			m_Page = this;
			m_PageID = "add";
			m_PageObjName = "AGOKKunden_add";
			m_PageObjTypeName = "cAGOKKunden_add";

			// Language object
			Language = new cLanguage(this);

			// Table object (AGOKKunden)
			m_TableName = "AGOKKunden";
			// Each table object receives this page object. The four table objects and the
			// connection created here are released again in Page_Terminate, which runs both on a
			// redirect and on unload.
			AGOKKunden = new cAGOKKunden(this);

			// Table object (Callcenters)
			Callcenters = new cCallcenters(this);

			// Table object (Admins)
			Admins = new cAdmins(this);

			// Table object (Campaigns)
			Campaigns = new cCampaigns(this);

            // Connect to database
			Conn = new cConnection();
		}

		// ----------
		//  Page init
		//
		public void Page_Init() {

			// Get user profile object
			UserProfile = new cUserProfile(this);
			// The profile is restored from a string kept in session under
			// CallcentermaskeCY_Status_UserProfile. Convert.ToString turns an absent entry into an
			// empty string instead of null.
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			// The checks run in a fixed order, and each failing one redirects. Because a
			// one-argument redirect ends the request, a user with an expired password goes to
			// changepwd.aspx before the login and permission checks run.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// AutoLogin is tried only when no login is present. Only if the user is still not
			// logged in afterwards is the current URL saved and the request sent to login.aspx.
			if (!Security.IsLoggedIn())
				Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				// The current URL is saved before the redirect because the request ends inside
				// Page_Terminate, and no later step could store it.
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}

			// Table permission
			Security.TablePermission_Loading();
            // Loads the current user's level for TableName, which the constructor set to
            // AGOKKunden. This happens between the Loading and Loaded hooks, so both hooks run
            // before CanAdd is tested.
            Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			// A user without add permission is sent back to AGOKKundenlist.aspx, again after the
			// current URL is saved.
			if (!Security.CanAdd) {
				Security.SaveLastUrl();
				Page_Terminate("AGOKKundenlist.aspx");
			}

			// Load user ID
			Security.UserID_Loading();
			// The user ID is loaded only for a logged-in user, while UserID_Loading and
			// UserID_Loaded run either way.
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
            // The profile is checked against the ASP.NET session ID. A valid profile is written to
            // the database under the current user name unless the user is a system admin. An
            // invalid profile only writes the UserProfileCorrupted phrase into the response, and
            // the request carries on.
            if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
                if (!Security.IsSysAdmin()) { // Non system admin
                    UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
                }
            } else {
                HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
            }
			// The form reader is created at the end of initialisation. Page_Main, LoadFormValues
			// and IsPageRequest read posted values from it.
			m_Page.ObjForm = new cFormObj();

			// Page Load event
			m_ParentPage.Page_Loading();
			// Page_Loading on the parent runs first, then this object's own Page_Load hook, which
			// is empty here.
			Page_Load();
		}

		// ----------
		//  Destructor
		//
		public void Dispose() {
			// Cleans up through Page_Terminate with an empty URL, which releases the connection
			// and tables but never redirects.
			Page_Terminate("");
		}

		// ----------
		//  Page terminate
		//
		public void Page_Terminate(string url) {

			// Page Unload event
			Page_Unload();
			// The unload hooks run first, while everything is still alive. Then the connection,
			// the security object, the four table objects and the form reader are released, and
			// only after that is the redirect issued.
			m_ParentPage.Page_Unloaded();

			// Clean up connection
			Conn.Dispose();

			// Clean up security object
			Security = null;

			// Clean up tables
			AGOKKunden.Dispose();
			Callcenters.Dispose();
			Admins.Dispose();
			Campaigns.Dispose();

			// Clean up other objects
			ObjForm = null;

            // Go to URL if specified
			string sRedirectUrl = url;
			// Page_Redirecting may change the target through its ref parameter. An empty result
			// means cleanup only, which is how Dispose uses this method.
			Page_Redirecting(ref sRedirectUrl);
			if (sRedirectUrl != "") {
                // Clearing discards the output buffered so far (the outer Page_Load turns
                // buffering on), so the redirect response carries no partial page.
                HttpContext.Current.Response.Clear();
                // HttpResponse.Redirect with one argument ends the response, so the caller's
                // remaining code does not run. For example, after a failed copy lookup RenderRow
                // is never reached.
                HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

		//
	    // Page main
		//
		public void Page_Main() {
			// A non-empty CustomersID in the query string means copy mode. The value is stored as
			// the key field's QueryStringValue before LoadRow builds its key filter. Without it,
			// bCopy is false and the blank form is used.
			bool bCopy = true;
			if (XTR7_CallcentermaskeCY.ew_Get("CustomersID") != "") {
                AGOKKunden.CustomersID.QueryStringValue = XTR7_CallcentermaskeCY.ew_Get("CustomersID");
			} else {
				bCopy = false;
			}

			// Process form if post back
            if (ObjForm.GetValue("a_add") != "") {
                // A non-empty posted a_add marks a postback, and its value becomes the action
                // code. For example, the form posting a_add=A leads to the insert branch, after
                // LoadFormValues has read every posted field.
                AGOKKunden.CurrentAction = ObjForm.GetValue("a_add");
				LoadFormValues(); // Get form values

				// Validate form
				if (!ValidateForm()) {
					// A failed validation falls back to action I. The switch below then does
					// nothing, and the form is rendered again with the error text from gsFormError
					// placed in Message.
					AGOKKunden.CurrentAction = "I"; // Form error, reset action
                    Message = ParentPage.gsFormError;
				}
			} else {
				if (bCopy) {
					// On a first request with CustomersID, the existing record is loaded in the
					// switch below; default values are not applied in this case.
					AGOKKunden.CurrentAction = "C"; // Copy Record
				} else {
					AGOKKunden.CurrentAction = "I"; // Display blank record
					// Defaults are applied only for a blank form, never for a copy or a postback.
					LoadDefaultValues(); // Load default values
				}
			}
		
		    // Perform action based on action code
			switch (AGOKKunden.CurrentAction) {
                // The action codes are I (show form), C (copy) and A (add). Any other code posted
                // in a_add matches no case, and the form is simply rendered.
                case "I": // Blank record, no action required
                    break;
				case "C": // Copy an existing record
					// LoadRow returns false both when the query throws and when no row matches.
					// The NoRecord message is kept in session and shown after the redirect to the
					// list.
					if (!LoadRow()) { // Load record based on key
                        Message = Language.Phrase("NoRecord"); // No record found
                        Page_Terminate("AGOKKundenlist.aspx"); // Return to list
                    }
                    break;
				case "A": // Add new record
                    AGOKKunden.SendEmail = true; // Send email on add success
                    // On success the AddSuccess text is queued in session and the request ends in
                    // a redirect. The insert, the call history and the audit trail all happen
                    // inside AddRow.
                    if (AddRow()) { // Add successful
                        Message = Language.Phrase("AddSuccess");
						string sReturnUrl = AGOKKunden.ReturnUrl;
						// When ew_GetPageName gives AGOKKundenview.aspx for the return URL, the
						// table's ViewUrl is used instead. A return URL with any other page name
						// is kept as it is.
						if (ew_GetPageName(sReturnUrl) == "AGOKKundenview.aspx")
							sReturnUrl = AGOKKunden.ViewUrl; // View paging, return to view page with keyurl directly
						Page_Terminate(sReturnUrl); // Clean up and return
                    } else {
                        // After a failed add, the posted values are copied back into CurrentValue
                        // so the re-rendered form shows what the user entered. Message already
                        // holds the reason set by AddRow.
                        RestoreFormValues(); // Add failed, restore form values
                    }
					break;
            }

            // Render row based on row type
			AGOKKunden.RowType = EW_ROWTYPE_ADD; // Render add type

			// Render row
			RenderRow();
		}

		//
    	// Get upload files
		//
		public void GetUploadFiles() {
		}

        //
        // Load default values
        //
		public void LoadDefaultValues() {
            // The default area code is "0049". The combined number uses whatever CustomersPhone
            // holds, and Convert.ToString turns a null or DBNull phone into "", so an empty phone
            // gives "0049".
            AGOKKunden.CustomersAreaCode.CurrentValue = "0049";
            // This is the same concatenation AddRow uses for CustomersPhoneNumber; for example,
            // "0049" and "301234" give "0049301234".
            AGOKKunden.CustomersPhoneNumber.CurrentValue = Convert.ToString(AGOKKunden.CustomersAreaCode.CurrentValue) + Convert.ToString(AGOKKunden.CustomersPhone.CurrentValue);
        }

		// Load form values
		public void LoadFormValues() {

			// Load from form
			AGOKKunden.CustomersCallType.FormValue = ObjForm.GetValue("x_CustomersCallType");
            // Each posted field fills FormValue from its x_ input and OldValue from its o_ input.
            // The QC fields, CustomersBankOK, CustomersCancelDate and CustomersIsLocked are not
            // read from the form.
            AGOKKunden.CustomersCallType.OldValue = ObjForm.GetValue("o_CustomersCallType");
			AGOKKunden.CustomersAreaCode.FormValue = ObjForm.GetValue("x_CustomersAreaCode");
            AGOKKunden.CustomersAreaCode.OldValue = ObjForm.GetValue("o_CustomersAreaCode");
			AGOKKunden.CustomersPhone.FormValue = ObjForm.GetValue("x_CustomersPhone");
            AGOKKunden.CustomersPhone.OldValue = ObjForm.GetValue("o_CustomersPhone");
			AGOKKunden.CustomersPhoneNumber.FormValue = ObjForm.GetValue("x_CustomersPhoneNumber");
            AGOKKunden.CustomersPhoneNumber.OldValue = ObjForm.GetValue("o_CustomersPhoneNumber");
			AGOKKunden.CustomersCallcenter.FormValue = ObjForm.GetValue("x_CustomersCallcenter");
            AGOKKunden.CustomersCallcenter.OldValue = ObjForm.GetValue("o_CustomersCallcenter");
			AGOKKunden.CustomersProduct.FormValue = ObjForm.GetValue("x_CustomersProduct");
            AGOKKunden.CustomersProduct.OldValue = ObjForm.GetValue("o_CustomersProduct");
            AGOKKunden.CustomersCampaign.FormValue = ObjForm.GetValue("x_CustomersCampaign");
            AGOKKunden.CustomersCampaign.OldValue = ObjForm.GetValue("o_CustomersCampaign");
			AGOKKunden.CustomersAGResult.FormValue = ObjForm.GetValue("x_CustomersAGResult");
            AGOKKunden.CustomersAGResult.OldValue = ObjForm.GetValue("o_CustomersAGResult");
            // Date and time fields arrive here as formatted text. AddRow converts the again-date,
            // again-time, birth date and ID date with ew_UnFormatDateTime or ew_UnFormatTime
            // before storing them.
            AGOKKunden.CustomersAGCallDate.FormValue = ObjForm.GetValue("x_CustomersAGCallDate");
            AGOKKunden.CustomersAGCallDate.OldValue = ObjForm.GetValue("o_CustomersAGCallDate");
            AGOKKunden.CustomersAGCallTime.FormValue = ObjForm.GetValue("x_CustomersAGCallTime");
            AGOKKunden.CustomersAGCallTime.OldValue = ObjForm.GetValue("o_CustomersAGCallTime");
            AGOKKunden.CustomersAGAgent.FormValue = ObjForm.GetValue("x_CustomersAGAgent");
            AGOKKunden.CustomersAGAgent.OldValue = ObjForm.GetValue("o_CustomersAGAgent");
            AGOKKunden.CustomersAGAgainDate.FormValue = ObjForm.GetValue("x_CustomersAGAgainDate");
            AGOKKunden.CustomersAGAgainDate.OldValue = ObjForm.GetValue("o_CustomersAGAgainDate");
            AGOKKunden.CustomersAGAgainTime.FormValue = ObjForm.GetValue("x_CustomersAGAgainTime");
            AGOKKunden.CustomersAGAgainTime.OldValue = ObjForm.GetValue("o_CustomersAGAgainTime");
			AGOKKunden.CustomersAGRemarks.FormValue = ObjForm.GetValue("x_CustomersAGRemarks");
            AGOKKunden.CustomersAGRemarks.OldValue = ObjForm.GetValue("o_CustomersAGRemarks");
			AGOKKunden.CustomersGender.FormValue = ObjForm.GetValue("x_CustomersGender");
            AGOKKunden.CustomersGender.OldValue = ObjForm.GetValue("o_CustomersGender");
			AGOKKunden.CustomersTitle.FormValue = ObjForm.GetValue("x_CustomersTitle");
            AGOKKunden.CustomersTitle.OldValue = ObjForm.GetValue("o_CustomersTitle");
			AGOKKunden.CustomersFirstname.FormValue = ObjForm.GetValue("x_CustomersFirstname");
            AGOKKunden.CustomersFirstname.OldValue = ObjForm.GetValue("o_CustomersFirstname");
			AGOKKunden.CustomersLastname.FormValue = ObjForm.GetValue("x_CustomersLastname");
            AGOKKunden.CustomersLastname.OldValue = ObjForm.GetValue("o_CustomersLastname");
			AGOKKunden.CustomersStreet.FormValue = ObjForm.GetValue("x_CustomersStreet");
            AGOKKunden.CustomersStreet.OldValue = ObjForm.GetValue("o_CustomersStreet");
			AGOKKunden.CustomersZipCode.FormValue = ObjForm.GetValue("x_CustomersZipCode");
            AGOKKunden.CustomersZipCode.OldValue = ObjForm.GetValue("o_CustomersZipCode");
			AGOKKunden.CustomersState.FormValue = ObjForm.GetValue("x_CustomersState");
            AGOKKunden.CustomersState.OldValue = ObjForm.GetValue("o_CustomersState");
            AGOKKunden.CustomersBirthDate.FormValue = ObjForm.GetValue("x_CustomersBirthDate");
            AGOKKunden.CustomersBirthDate.OldValue = ObjForm.GetValue("o_CustomersBirthDate");
			AGOKKunden.CustomersEmail.FormValue = ObjForm.GetValue("x_CustomersEmail");
            AGOKKunden.CustomersEmail.OldValue = ObjForm.GetValue("o_CustomersEmail");
			AGOKKunden.CustomersLotto.FormValue = ObjForm.GetValue("x_CustomersLotto");
            AGOKKunden.CustomersLotto.OldValue = ObjForm.GetValue("o_CustomersLotto");
			AGOKKunden.CustomersPass.FormValue = ObjForm.GetValue("x_CustomersPass");
            AGOKKunden.CustomersPass.OldValue = ObjForm.GetValue("o_CustomersPass");
			AGOKKunden.CustomersBankName.FormValue = ObjForm.GetValue("x_CustomersBankName");
            AGOKKunden.CustomersBankName.OldValue = ObjForm.GetValue("o_CustomersBankName");
			AGOKKunden.CustomersBankCode.FormValue = ObjForm.GetValue("x_CustomersBankCode");
            AGOKKunden.CustomersBankCode.OldValue = ObjForm.GetValue("o_CustomersBankCode");
			AGOKKunden.CustomersAccountNumber.FormValue = ObjForm.GetValue("x_CustomersAccountNumber");
            AGOKKunden.CustomersAccountNumber.OldValue = ObjForm.GetValue("o_CustomersAccountNumber");
			AGOKKunden.CustomersAccountOwner.FormValue = ObjForm.GetValue("x_CustomersAccountOwner");
            AGOKKunden.CustomersAccountOwner.OldValue = ObjForm.GetValue("o_CustomersAccountOwner");
			// The amount and month period stay as posted text until AddRow hands them to
			// SetDbValue with 0 as the third argument.
			AGOKKunden.CustomersPayAmount.FormValue = ObjForm.GetValue("x_CustomersPayAmount");
            AGOKKunden.CustomersPayAmount.OldValue = ObjForm.GetValue("o_CustomersPayAmount");
			AGOKKunden.CustomersPayMonthPeriod.FormValue = ObjForm.GetValue("x_CustomersPayMonthPeriod");
            AGOKKunden.CustomersPayMonthPeriod.OldValue = ObjForm.GetValue("o_CustomersPayMonthPeriod");
			AGOKKunden.CustomersIDNumber.FormValue = ObjForm.GetValue("x_CustomersIDNumber");
            AGOKKunden.CustomersIDNumber.OldValue = ObjForm.GetValue("o_CustomersIDNumber");
			AGOKKunden.CustomersIDCity.FormValue = ObjForm.GetValue("x_CustomersIDCity");
            AGOKKunden.CustomersIDCity.OldValue = ObjForm.GetValue("o_CustomersIDCity");
			AGOKKunden.CustomersIDDate.FormValue = ObjForm.GetValue("x_CustomersIDDate");
            AGOKKunden.CustomersIDDate.OldValue = ObjForm.GetValue("o_CustomersIDDate");
			AGOKKunden.CustomersHasDog.FormValue = ObjForm.GetValue("x_CustomersHasDog");
            AGOKKunden.CustomersHasDog.OldValue = ObjForm.GetValue("o_CustomersHasDog");
			AGOKKunden.CustomersDogsName.FormValue = ObjForm.GetValue("x_CustomersDogsName");
            AGOKKunden.CustomersDogsName.OldValue = ObjForm.GetValue("o_CustomersDogsName");
			// Opening and modification data, the last IP and CCAdmin are read like any other
			// field. AddRow does not copy these posted values into the insert: it sets its own
			// values for the columns it fills and none for CustomersOpenDateTime.
			AGOKKunden.CustomersOpenDateTime.FormValue = ObjForm.GetValue("x_CustomersOpenDateTime");
            AGOKKunden.CustomersOpenDateTime.OldValue = ObjForm.GetValue("o_CustomersOpenDateTime");
			AGOKKunden.CustomersOpenedBy.FormValue = ObjForm.GetValue("x_CustomersOpenedBy");
            AGOKKunden.CustomersOpenedBy.OldValue = ObjForm.GetValue("o_CustomersOpenedBy");
			AGOKKunden.CustomersModifiedDateTime.FormValue = ObjForm.GetValue("x_CustomersModifiedDateTime");
            AGOKKunden.CustomersModifiedDateTime.OldValue = ObjForm.GetValue("o_CustomersModifiedDateTime");
			AGOKKunden.CustomersModifiedBy.FormValue = ObjForm.GetValue("x_CustomersModifiedBy");
            AGOKKunden.CustomersModifiedBy.OldValue = ObjForm.GetValue("o_CustomersModifiedBy");
			AGOKKunden.CustomersLastIP.FormValue = ObjForm.GetValue("x_CustomersLastIP");
            AGOKKunden.CustomersLastIP.OldValue = ObjForm.GetValue("o_CustomersLastIP");
			AGOKKunden.CustomersCCAdmin.FormValue = ObjForm.GetValue("x_CustomersCCAdmin");
            AGOKKunden.CustomersCCAdmin.OldValue = ObjForm.GetValue("o_CustomersCCAdmin");
			AGOKKunden.CustomersAddedDate.FormValue = ObjForm.GetValue("x_CustomersAddedDate");
            AGOKKunden.CustomersAddedDate.OldValue = ObjForm.GetValue("o_CustomersAddedDate");
			// The key field gets only a FormValue, because there is no o_CustomersID input to
			// read.
			AGOKKunden.CustomersID.FormValue = ObjForm.GetValue("x_CustomersID");
		}

		// Restore form values
		public void RestoreFormValues() {
			// Copies each posted FormValue back into CurrentValue, covering the same fields
			// LoadFormValues reads. RenderRow's add branch encodes CurrentValue, so after a failed
			// insert the user's input is displayed again.
			AGOKKunden.CustomersCallType.CurrentValue = AGOKKunden.CustomersCallType.FormValue;
			AGOKKunden.CustomersAreaCode.CurrentValue = AGOKKunden.CustomersAreaCode.FormValue;
			AGOKKunden.CustomersPhone.CurrentValue = AGOKKunden.CustomersPhone.FormValue;
			AGOKKunden.CustomersPhoneNumber.CurrentValue = AGOKKunden.CustomersPhoneNumber.FormValue;
			AGOKKunden.CustomersCallcenter.CurrentValue = AGOKKunden.CustomersCallcenter.FormValue;
			AGOKKunden.CustomersProduct.CurrentValue = AGOKKunden.CustomersProduct.FormValue;
            AGOKKunden.CustomersCampaign.CurrentValue = AGOKKunden.CustomersCampaign.FormValue;
			AGOKKunden.CustomersAGResult.CurrentValue = AGOKKunden.CustomersAGResult.FormValue;
			AGOKKunden.CustomersAGCallDate.CurrentValue = AGOKKunden.CustomersAGCallDate.FormValue;
			AGOKKunden.CustomersAGCallTime.CurrentValue = AGOKKunden.CustomersAGCallTime.FormValue;
			AGOKKunden.CustomersAGAgent.CurrentValue = AGOKKunden.CustomersAGAgent.FormValue;
			AGOKKunden.CustomersAGAgainDate.CurrentValue = AGOKKunden.CustomersAGAgainDate.FormValue;
			AGOKKunden.CustomersAGAgainTime.CurrentValue = AGOKKunden.CustomersAGAgainTime.FormValue;
			AGOKKunden.CustomersAGRemarks.CurrentValue = AGOKKunden.CustomersAGRemarks.FormValue;
			AGOKKunden.CustomersGender.CurrentValue = AGOKKunden.CustomersGender.FormValue;
			AGOKKunden.CustomersTitle.CurrentValue = AGOKKunden.CustomersTitle.FormValue;
			AGOKKunden.CustomersFirstname.CurrentValue = AGOKKunden.CustomersFirstname.FormValue;
			AGOKKunden.CustomersLastname.CurrentValue = AGOKKunden.CustomersLastname.FormValue;
			AGOKKunden.CustomersStreet.CurrentValue = AGOKKunden.CustomersStreet.FormValue;
			AGOKKunden.CustomersZipCode.CurrentValue = AGOKKunden.CustomersZipCode.FormValue;
			AGOKKunden.CustomersState.CurrentValue = AGOKKunden.CustomersState.FormValue;
			AGOKKunden.CustomersBirthDate.CurrentValue = AGOKKunden.CustomersBirthDate.FormValue;
			AGOKKunden.CustomersEmail.CurrentValue = AGOKKunden.CustomersEmail.FormValue;
			AGOKKunden.CustomersLotto.CurrentValue = AGOKKunden.CustomersLotto.FormValue;
			AGOKKunden.CustomersPass.CurrentValue = AGOKKunden.CustomersPass.FormValue;
			AGOKKunden.CustomersBankName.CurrentValue = AGOKKunden.CustomersBankName.FormValue;
			AGOKKunden.CustomersBankCode.CurrentValue = AGOKKunden.CustomersBankCode.FormValue;
			AGOKKunden.CustomersAccountNumber.CurrentValue = AGOKKunden.CustomersAccountNumber.FormValue;
			AGOKKunden.CustomersAccountOwner.CurrentValue = AGOKKunden.CustomersAccountOwner.FormValue;
			AGOKKunden.CustomersPayAmount.CurrentValue = AGOKKunden.CustomersPayAmount.FormValue;
			AGOKKunden.CustomersPayMonthPeriod.CurrentValue = AGOKKunden.CustomersPayMonthPeriod.FormValue;
			AGOKKunden.CustomersIDNumber.CurrentValue = AGOKKunden.CustomersIDNumber.FormValue;
			AGOKKunden.CustomersIDCity.CurrentValue = AGOKKunden.CustomersIDCity.FormValue;
			AGOKKunden.CustomersIDDate.CurrentValue = AGOKKunden.CustomersIDDate.FormValue;
			AGOKKunden.CustomersHasDog.CurrentValue = AGOKKunden.CustomersHasDog.FormValue;
			AGOKKunden.CustomersDogsName.CurrentValue = AGOKKunden.CustomersDogsName.FormValue;
			AGOKKunden.CustomersOpenDateTime.CurrentValue = AGOKKunden.CustomersOpenDateTime.FormValue;
			AGOKKunden.CustomersOpenedBy.CurrentValue = AGOKKunden.CustomersOpenedBy.FormValue;
			AGOKKunden.CustomersModifiedDateTime.CurrentValue = AGOKKunden.CustomersModifiedDateTime.FormValue;
			AGOKKunden.CustomersModifiedBy.CurrentValue = AGOKKunden.CustomersModifiedBy.FormValue;
			AGOKKunden.CustomersLastIP.CurrentValue = AGOKKunden.CustomersLastIP.FormValue;
			AGOKKunden.CustomersCCAdmin.CurrentValue = AGOKKunden.CustomersCCAdmin.FormValue;
			AGOKKunden.CustomersAddedDate.CurrentValue = AGOKKunden.CustomersAddedDate.FormValue;
			AGOKKunden.CustomersID.CurrentValue = AGOKKunden.CustomersID.FormValue;
		}

		// Load row based on key values
		public bool LoadRow() {
            // Fetches the record named by AGOKKunden.KeyFilter into the field objects and reports
            // whether one was found.
            OdbcDataReader RsRow = null;
			string sFilter = AGOKKunden.KeyFilter;
			// Row_Selecting can rewrite the filter through its ref parameter before it becomes
			// CurrentFilter, and AGOKKunden.SQL is read after that.
			AGOKKunden.Row_Selecting(ref sFilter);
			AGOKKunden.CurrentFilter = sFilter;
            string sSql = AGOKKunden.SQL;
            try {
                // Any exception while opening the reader, such as a query error, is swallowed and
                // turned into false. Page_Main treats this the same as a record that does not
                // exist.
                RsRow = Conn.GetTempDataReader(sSql);
            } catch {
                return false;
            }
            // When no row matches, the method also returns false, after first closing the temp
            // reader.
            if (RsRow.Read() == false) {
                Conn.CloseTempDataReader();
                return false;
            }
			// Values are copied while the reader is still open, and CloseTempDataReader follows
			// only afterwards.
			LoadRowValues(ref RsRow); // Load row values
            Conn.CloseTempDataReader();
			// Row_Selected is reached only when a row was found and loaded.
			AGOKKunden.Row_Selected(((OdbcDataReader) RsRow));
			return true;
		}

		// Load row values
		public void LoadRowValues(ref OdbcDataReader RsRow) {
			// Copies each column by name into the field's DbValue. This includes the QC, bank
			// check, cancel and lock columns, which the add form neither shows nor posts.
			AGOKKunden.CustomersID.DbValue = RsRow["CustomersID"];
			AGOKKunden.CustomersCallType.DbValue = RsRow["CustomersCallType"];
			AGOKKunden.CustomersAreaCode.DbValue = RsRow["CustomersAreaCode"];
			AGOKKunden.CustomersPhone.DbValue = RsRow["CustomersPhone"];
			AGOKKunden.CustomersPhoneNumber.DbValue = RsRow["CustomersPhoneNumber"];
			AGOKKunden.CustomersCallcenter.DbValue = RsRow["CustomersCallcenter"];
			AGOKKunden.CustomersProduct.DbValue = RsRow["CustomersProduct"];
			AGOKKunden.CustomersCampaign.DbValue = RsRow["CustomersCampaign"];
			AGOKKunden.CustomersAGResult.DbValue = RsRow["CustomersAGResult"];
			AGOKKunden.CustomersAGCallDate.DbValue = RsRow["CustomersAGCallDate"];
			AGOKKunden.CustomersAGCallTime.DbValue = RsRow["CustomersAGCallTime"];
			AGOKKunden.CustomersAGAgent.DbValue = RsRow["CustomersAGAgent"];
			AGOKKunden.CustomersAGAgainDate.DbValue = RsRow["CustomersAGAgainDate"];
			AGOKKunden.CustomersAGAgainTime.DbValue = RsRow["CustomersAGAgainTime"];
			AGOKKunden.CustomersAGRemarks.DbValue = RsRow["CustomersAGRemarks"];
			AGOKKunden.CustomersQCAgent.DbValue = RsRow["CustomersQCAgent"];
			AGOKKunden.CustomersQCCallDate.DbValue = RsRow["CustomersQCCallDate"];
			AGOKKunden.CustomersQCCallTime.DbValue = RsRow["CustomersQCCallTime"];
			AGOKKunden.CustomersQCResult.DbValue = RsRow["CustomersQCResult"];
			AGOKKunden.CustomersQCRemarks.DbValue = RsRow["CustomersQCRemarks"];
			AGOKKunden.CustomersBankOK.DbValue = RsRow["CustomersBankOK"];
			AGOKKunden.CustomersCancelDate.DbValue = RsRow["CustomersCancelDate"];
			// Flag columns are normalised through ew_ConvertToBool to the strings "1" and "0".
			// These are the same codes that RenderRow tests for CustomersHasDog and that the add
			// form's two HasDog options use.
			AGOKKunden.CustomersIsLocked.DbValue = (ew_ConvertToBool(RsRow["CustomersIsLocked"])? "1" : "0");
			AGOKKunden.CustomersGender.DbValue = RsRow["CustomersGender"];
			AGOKKunden.CustomersTitle.DbValue = RsRow["CustomersTitle"];
			AGOKKunden.CustomersFirstname.DbValue = RsRow["CustomersFirstname"];
			AGOKKunden.CustomersLastname.DbValue = RsRow["CustomersLastname"];
			AGOKKunden.CustomersStreet.DbValue = RsRow["CustomersStreet"];
			AGOKKunden.CustomersZipCode.DbValue = RsRow["CustomersZipCode"];
			AGOKKunden.CustomersState.DbValue = RsRow["CustomersState"];
			AGOKKunden.CustomersBirthDate.DbValue = RsRow["CustomersBirthDate"];
			AGOKKunden.CustomersEmail.DbValue = RsRow["CustomersEmail"];
			AGOKKunden.CustomersLotto.DbValue = RsRow["CustomersLotto"];
			AGOKKunden.CustomersPass.DbValue = RsRow["CustomersPass"];
			AGOKKunden.CustomersBankName.DbValue = RsRow["CustomersBankName"];
			AGOKKunden.CustomersBankCode.DbValue = RsRow["CustomersBankCode"];
			AGOKKunden.CustomersAccountNumber.DbValue = RsRow["CustomersAccountNumber"];
			AGOKKunden.CustomersAccountOwner.DbValue = RsRow["CustomersAccountOwner"];
			AGOKKunden.CustomersPayAmount.DbValue = RsRow["CustomersPayAmount"];
			AGOKKunden.CustomersPayMonthPeriod.DbValue = RsRow["CustomersPayMonthPeriod"];
			AGOKKunden.CustomersIDNumber.DbValue = RsRow["CustomersIDNumber"];
			AGOKKunden.CustomersIDCity.DbValue = RsRow["CustomersIDCity"];
			AGOKKunden.CustomersIDDate.DbValue = RsRow["CustomersIDDate"];
			AGOKKunden.CustomersHasDog.DbValue = (ew_ConvertToBool(RsRow["CustomersHasDog"])? "1" : "0");
			AGOKKunden.CustomersDogsName.DbValue = RsRow["CustomersDogsName"];
			AGOKKunden.CustomersOpenDateTime.DbValue = RsRow["CustomersOpenDateTime"];
			AGOKKunden.CustomersOpenedBy.DbValue = RsRow["CustomersOpenedBy"];
			AGOKKunden.CustomersModifiedDateTime.DbValue = RsRow["CustomersModifiedDateTime"];
			AGOKKunden.CustomersModifiedBy.DbValue = RsRow["CustomersModifiedBy"];
			AGOKKunden.CustomersLastIP.DbValue = RsRow["CustomersLastIP"];
			AGOKKunden.CustomersCCAdmin.DbValue = RsRow["CustomersCCAdmin"];
			AGOKKunden.CustomersAddedDate.DbValue = RsRow["CustomersAddedDate"];
		}

		// Render row values based on field settings
		public void RenderRow() {
			// Row_Rendering runs first. Then every field's cell style, cell class and cell, view
			// and edit attribute collections are reset, so nothing set during an earlier render of
			// the same field objects carries into this one.
			AGOKKunden.Row_Rendering();

			// Common render codes for all row types
			// CustomersCallType
			AGOKKunden.CustomersCallType.CellCssStyle = "";
			AGOKKunden.CustomersCallType.CellCssClass = "";
			AGOKKunden.CustomersCallType.CellAttrs.Clear();
			AGOKKunden.CustomersCallType.ViewAttrs.Clear();
			AGOKKunden.CustomersCallType.EditAttrs.Clear();

			// CustomersAreaCode
			AGOKKunden.CustomersAreaCode.CellCssStyle = "";
			AGOKKunden.CustomersAreaCode.CellCssClass = "";
			AGOKKunden.CustomersAreaCode.CellAttrs.Clear();
			AGOKKunden.CustomersAreaCode.ViewAttrs.Clear();
			AGOKKunden.CustomersAreaCode.EditAttrs.Clear();

			// CustomersPhone
			AGOKKunden.CustomersPhone.CellCssStyle = "";
			AGOKKunden.CustomersPhone.CellCssClass = "";
			AGOKKunden.CustomersPhone.CellAttrs.Clear();
			AGOKKunden.CustomersPhone.ViewAttrs.Clear();
			AGOKKunden.CustomersPhone.EditAttrs.Clear();

			// CustomersPhoneNumber
			AGOKKunden.CustomersPhoneNumber.CellCssStyle = "";
			AGOKKunden.CustomersPhoneNumber.CellCssClass = "";
			AGOKKunden.CustomersPhoneNumber.CellAttrs.Clear();
			AGOKKunden.CustomersPhoneNumber.ViewAttrs.Clear();
			AGOKKunden.CustomersPhoneNumber.EditAttrs.Clear();

			// CustomersCallcenter
			AGOKKunden.CustomersCallcenter.CellCssStyle = "";
			AGOKKunden.CustomersCallcenter.CellCssClass = "";
			AGOKKunden.CustomersCallcenter.CellAttrs.Clear();
			AGOKKunden.CustomersCallcenter.ViewAttrs.Clear();
			AGOKKunden.CustomersCallcenter.EditAttrs.Clear();

			// CustomersProduct
			AGOKKunden.CustomersProduct.CellCssStyle = "";
			AGOKKunden.CustomersProduct.CellCssClass = "";
			AGOKKunden.CustomersProduct.CellAttrs.Clear();
			AGOKKunden.CustomersProduct.ViewAttrs.Clear();
			AGOKKunden.CustomersProduct.EditAttrs.Clear();

			// CustomersCampaign
			AGOKKunden.CustomersCampaign.CellCssStyle = "";
			AGOKKunden.CustomersCampaign.CellCssClass = "";
			AGOKKunden.CustomersCampaign.CellAttrs.Clear();
			AGOKKunden.CustomersCampaign.ViewAttrs.Clear();
			AGOKKunden.CustomersCampaign.EditAttrs.Clear();

			// CustomersAGResult
			AGOKKunden.CustomersAGResult.CellCssStyle = "";
			AGOKKunden.CustomersAGResult.CellCssClass = "";
			AGOKKunden.CustomersAGResult.CellAttrs.Clear();
			AGOKKunden.CustomersAGResult.ViewAttrs.Clear();
			AGOKKunden.CustomersAGResult.EditAttrs.Clear();

			// CustomersAGCallDate
			AGOKKunden.CustomersAGCallDate.CellCssStyle = "";
			AGOKKunden.CustomersAGCallDate.CellCssClass = "";
			AGOKKunden.CustomersAGCallDate.CellAttrs.Clear();
			AGOKKunden.CustomersAGCallDate.ViewAttrs.Clear();
			AGOKKunden.CustomersAGCallDate.EditAttrs.Clear();

			// CustomersAGCallTime
			AGOKKunden.CustomersAGCallTime.CellCssStyle = "";
			AGOKKunden.CustomersAGCallTime.CellCssClass = "";
			AGOKKunden.CustomersAGCallTime.CellAttrs.Clear();
			AGOKKunden.CustomersAGCallTime.ViewAttrs.Clear();
			AGOKKunden.CustomersAGCallTime.EditAttrs.Clear();

			// CustomersAGAgent
			AGOKKunden.CustomersAGAgent.CellCssStyle = "";
			AGOKKunden.CustomersAGAgent.CellCssClass = "";
			AGOKKunden.CustomersAGAgent.CellAttrs.Clear();
			AGOKKunden.CustomersAGAgent.ViewAttrs.Clear();
			AGOKKunden.CustomersAGAgent.EditAttrs.Clear();

			// CustomersAGAgainDate
			AGOKKunden.CustomersAGAgainDate.CellCssStyle = "";
			AGOKKunden.CustomersAGAgainDate.CellCssClass = "";
			AGOKKunden.CustomersAGAgainDate.CellAttrs.Clear();
			AGOKKunden.CustomersAGAgainDate.ViewAttrs.Clear();
			AGOKKunden.CustomersAGAgainDate.EditAttrs.Clear();

			// CustomersAGAgainTime
			AGOKKunden.CustomersAGAgainTime.CellCssStyle = "";
			AGOKKunden.CustomersAGAgainTime.CellCssClass = "";
			AGOKKunden.CustomersAGAgainTime.CellAttrs.Clear();
			AGOKKunden.CustomersAGAgainTime.ViewAttrs.Clear();
			AGOKKunden.CustomersAGAgainTime.EditAttrs.Clear();

			// CustomersAGRemarks
			AGOKKunden.CustomersAGRemarks.CellCssStyle = "";
			AGOKKunden.CustomersAGRemarks.CellCssClass = "";
			AGOKKunden.CustomersAGRemarks.CellAttrs.Clear();
			AGOKKunden.CustomersAGRemarks.ViewAttrs.Clear();
			AGOKKunden.CustomersAGRemarks.EditAttrs.Clear();

			// CustomersGender
			AGOKKunden.CustomersGender.CellCssStyle = "";
			AGOKKunden.CustomersGender.CellCssClass = "";
			AGOKKunden.CustomersGender.CellAttrs.Clear();
			AGOKKunden.CustomersGender.ViewAttrs.Clear();
			AGOKKunden.CustomersGender.EditAttrs.Clear();

			// CustomersTitle
			AGOKKunden.CustomersTitle.CellCssStyle = "";
			AGOKKunden.CustomersTitle.CellCssClass = "";
			AGOKKunden.CustomersTitle.CellAttrs.Clear();
			AGOKKunden.CustomersTitle.ViewAttrs.Clear();
			AGOKKunden.CustomersTitle.EditAttrs.Clear();

			// CustomersFirstname
			AGOKKunden.CustomersFirstname.CellCssStyle = "";
			AGOKKunden.CustomersFirstname.CellCssClass = "";
			AGOKKunden.CustomersFirstname.CellAttrs.Clear();
			AGOKKunden.CustomersFirstname.ViewAttrs.Clear();
			AGOKKunden.CustomersFirstname.EditAttrs.Clear();

			// CustomersLastname
			AGOKKunden.CustomersLastname.CellCssStyle = "";
			AGOKKunden.CustomersLastname.CellCssClass = "";
			AGOKKunden.CustomersLastname.CellAttrs.Clear();
			AGOKKunden.CustomersLastname.ViewAttrs.Clear();
			AGOKKunden.CustomersLastname.EditAttrs.Clear();

			// CustomersStreet
			AGOKKunden.CustomersStreet.CellCssStyle = "";
			AGOKKunden.CustomersStreet.CellCssClass = "";
			AGOKKunden.CustomersStreet.CellAttrs.Clear();
			AGOKKunden.CustomersStreet.ViewAttrs.Clear();
			AGOKKunden.CustomersStreet.EditAttrs.Clear();

			// CustomersZipCode
			AGOKKunden.CustomersZipCode.CellCssStyle = "";
			AGOKKunden.CustomersZipCode.CellCssClass = "";
			AGOKKunden.CustomersZipCode.CellAttrs.Clear();
			AGOKKunden.CustomersZipCode.ViewAttrs.Clear();
			AGOKKunden.CustomersZipCode.EditAttrs.Clear();

			// CustomersState
			AGOKKunden.CustomersState.CellCssStyle = "";
			AGOKKunden.CustomersState.CellCssClass = "";
			AGOKKunden.CustomersState.CellAttrs.Clear();
			AGOKKunden.CustomersState.ViewAttrs.Clear();
			AGOKKunden.CustomersState.EditAttrs.Clear();

			// CustomersBirthDate
			AGOKKunden.CustomersBirthDate.CellCssStyle = "";
			AGOKKunden.CustomersBirthDate.CellCssClass = "";
			AGOKKunden.CustomersBirthDate.CellAttrs.Clear();
			AGOKKunden.CustomersBirthDate.ViewAttrs.Clear();
			AGOKKunden.CustomersBirthDate.EditAttrs.Clear();

			// CustomersEmail
			AGOKKunden.CustomersEmail.CellCssStyle = "";
			AGOKKunden.CustomersEmail.CellCssClass = "";
			AGOKKunden.CustomersEmail.CellAttrs.Clear();
			AGOKKunden.CustomersEmail.ViewAttrs.Clear();
			AGOKKunden.CustomersEmail.EditAttrs.Clear();

			// CustomersLotto
			AGOKKunden.CustomersLotto.CellCssStyle = "";
			AGOKKunden.CustomersLotto.CellCssClass = "";
			AGOKKunden.CustomersLotto.CellAttrs.Clear();
			AGOKKunden.CustomersLotto.ViewAttrs.Clear();
			AGOKKunden.CustomersLotto.EditAttrs.Clear();

			// CustomersPass
			AGOKKunden.CustomersPass.CellCssStyle = "";
			AGOKKunden.CustomersPass.CellCssClass = "";
			AGOKKunden.CustomersPass.CellAttrs.Clear();
			AGOKKunden.CustomersPass.ViewAttrs.Clear();
			AGOKKunden.CustomersPass.EditAttrs.Clear();

			// CustomersBankName
			AGOKKunden.CustomersBankName.CellCssStyle = "";
			AGOKKunden.CustomersBankName.CellCssClass = "";
			AGOKKunden.CustomersBankName.CellAttrs.Clear();
			AGOKKunden.CustomersBankName.ViewAttrs.Clear();
			AGOKKunden.CustomersBankName.EditAttrs.Clear();

			// CustomersBankCode
			AGOKKunden.CustomersBankCode.CellCssStyle = "";
			AGOKKunden.CustomersBankCode.CellCssClass = "";
			AGOKKunden.CustomersBankCode.CellAttrs.Clear();
			AGOKKunden.CustomersBankCode.ViewAttrs.Clear();
			AGOKKunden.CustomersBankCode.EditAttrs.Clear();

			// CustomersAccountNumber
			AGOKKunden.CustomersAccountNumber.CellCssStyle = "";
			AGOKKunden.CustomersAccountNumber.CellCssClass = "";
			AGOKKunden.CustomersAccountNumber.CellAttrs.Clear();
			AGOKKunden.CustomersAccountNumber.ViewAttrs.Clear();
			AGOKKunden.CustomersAccountNumber.EditAttrs.Clear();

			// CustomersAccountOwner
			AGOKKunden.CustomersAccountOwner.CellCssStyle = "";
			AGOKKunden.CustomersAccountOwner.CellCssClass = "";
			AGOKKunden.CustomersAccountOwner.CellAttrs.Clear();
			AGOKKunden.CustomersAccountOwner.ViewAttrs.Clear();
			AGOKKunden.CustomersAccountOwner.EditAttrs.Clear();

			// CustomersPayAmount
			AGOKKunden.CustomersPayAmount.CellCssStyle = "";
			AGOKKunden.CustomersPayAmount.CellCssClass = "";
			AGOKKunden.CustomersPayAmount.CellAttrs.Clear();
			AGOKKunden.CustomersPayAmount.ViewAttrs.Clear();
			AGOKKunden.CustomersPayAmount.EditAttrs.Clear();

			// CustomersPayMonthPeriod
			AGOKKunden.CustomersPayMonthPeriod.CellCssStyle = "";
			AGOKKunden.CustomersPayMonthPeriod.CellCssClass = "";
			AGOKKunden.CustomersPayMonthPeriod.CellAttrs.Clear();
			AGOKKunden.CustomersPayMonthPeriod.ViewAttrs.Clear();
			AGOKKunden.CustomersPayMonthPeriod.EditAttrs.Clear();

			// CustomersIDNumber
			AGOKKunden.CustomersIDNumber.CellCssStyle = "";
			AGOKKunden.CustomersIDNumber.CellCssClass = "";
			AGOKKunden.CustomersIDNumber.CellAttrs.Clear();
			AGOKKunden.CustomersIDNumber.ViewAttrs.Clear();
			AGOKKunden.CustomersIDNumber.EditAttrs.Clear();

			// CustomersIDCity
			AGOKKunden.CustomersIDCity.CellCssStyle = "";
			AGOKKunden.CustomersIDCity.CellCssClass = "";
			AGOKKunden.CustomersIDCity.CellAttrs.Clear();
			AGOKKunden.CustomersIDCity.ViewAttrs.Clear();
			AGOKKunden.CustomersIDCity.EditAttrs.Clear();

			// CustomersIDDate
			AGOKKunden.CustomersIDDate.CellCssStyle = "";
			AGOKKunden.CustomersIDDate.CellCssClass = "";
			AGOKKunden.CustomersIDDate.CellAttrs.Clear();
			AGOKKunden.CustomersIDDate.ViewAttrs.Clear();
			AGOKKunden.CustomersIDDate.EditAttrs.Clear();

			// CustomersHasDog
			AGOKKunden.CustomersHasDog.CellCssStyle = "";
			AGOKKunden.CustomersHasDog.CellCssClass = "";
			AGOKKunden.CustomersHasDog.CellAttrs.Clear();
			AGOKKunden.CustomersHasDog.ViewAttrs.Clear();
			AGOKKunden.CustomersHasDog.EditAttrs.Clear();

			// CustomersDogsName
			AGOKKunden.CustomersDogsName.CellCssStyle = "";
			AGOKKunden.CustomersDogsName.CellCssClass = "";
			AGOKKunden.CustomersDogsName.CellAttrs.Clear();
			AGOKKunden.CustomersDogsName.ViewAttrs.Clear();
			AGOKKunden.CustomersDogsName.EditAttrs.Clear();

			// CustomersOpenDateTime
			AGOKKunden.CustomersOpenDateTime.CellCssStyle = "";
			AGOKKunden.CustomersOpenDateTime.CellCssClass = "";
			AGOKKunden.CustomersOpenDateTime.CellAttrs.Clear();
			AGOKKunden.CustomersOpenDateTime.ViewAttrs.Clear();
			AGOKKunden.CustomersOpenDateTime.EditAttrs.Clear();

			// CustomersOpenedBy
			AGOKKunden.CustomersOpenedBy.CellCssStyle = "";
			AGOKKunden.CustomersOpenedBy.CellCssClass = "";
			AGOKKunden.CustomersOpenedBy.CellAttrs.Clear();
			AGOKKunden.CustomersOpenedBy.ViewAttrs.Clear();
			AGOKKunden.CustomersOpenedBy.EditAttrs.Clear();

			// CustomersModifiedDateTime
			AGOKKunden.CustomersModifiedDateTime.CellCssStyle = "";
			AGOKKunden.CustomersModifiedDateTime.CellCssClass = "";
			AGOKKunden.CustomersModifiedDateTime.CellAttrs.Clear();
			AGOKKunden.CustomersModifiedDateTime.ViewAttrs.Clear();
			AGOKKunden.CustomersModifiedDateTime.EditAttrs.Clear();

			// CustomersModifiedBy
			AGOKKunden.CustomersModifiedBy.CellCssStyle = "";
			AGOKKunden.CustomersModifiedBy.CellCssClass = "";
			AGOKKunden.CustomersModifiedBy.CellAttrs.Clear();
			AGOKKunden.CustomersModifiedBy.ViewAttrs.Clear();
			AGOKKunden.CustomersModifiedBy.EditAttrs.Clear();

			// CustomersLastIP
			AGOKKunden.CustomersLastIP.CellCssStyle = "";
			AGOKKunden.CustomersLastIP.CellCssClass = "";
			AGOKKunden.CustomersLastIP.CellAttrs.Clear();
			AGOKKunden.CustomersLastIP.ViewAttrs.Clear();
			AGOKKunden.CustomersLastIP.EditAttrs.Clear();

			// CustomersCCAdmin
			AGOKKunden.CustomersCCAdmin.CellCssStyle = "";
			AGOKKunden.CustomersCCAdmin.CellCssClass = "";
			AGOKKunden.CustomersCCAdmin.CellAttrs.Clear();
			AGOKKunden.CustomersCCAdmin.ViewAttrs.Clear();
			AGOKKunden.CustomersCCAdmin.EditAttrs.Clear();

			// CustomersAddedDate
			AGOKKunden.CustomersAddedDate.CellCssStyle = "";
			AGOKKunden.CustomersAddedDate.CellCssClass = "";
			AGOKKunden.CustomersAddedDate.CellAttrs.Clear();
			AGOKKunden.CustomersAddedDate.ViewAttrs.Clear();
			AGOKKunden.CustomersAddedDate.EditAttrs.Clear();

			// --
			// View Row
			// --

			if (AGOKKunden.RowType == EW_ROWTYPE_VIEW) {
			// View rendering works field by field. Lookup fields with a non-empty value query the
			// related table for a display name, fall back to the raw value when no row matches,
			// and become DBNull when empty. Plain fields are trimmed, upper-cased, lower-cased or
			// date-formatted.
			if (ew_NotEmpty(AGOKKunden.CustomersCallType.CurrentValue)) {
				// The filter compares the key column with the value returned by ew_AdjustSql; for
				// example, value 2 gives [CallTypesID] = 2.
				sFilterWrk = "[CallTypesID] = " + ew_AdjustSql(AGOKKunden.CustomersCallType.CurrentValue);
				sSqlWrk = "SELECT [CallTypesType] FROM [dbo].[CallTypes]";
				sWhereWrk = "";
				// sWhereWrk was just reset to empty, so it becomes only the parenthesised filter.
				// For value 2 the query is SELECT [CallTypesType] FROM [dbo].[CallTypes] WHERE
				// ([CallTypesID] = 2) ORDER BY [CallTypesID] Asc.
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallTypesID] Asc";
                // Only the first row is read. The temp reader is closed again before the next
                // lookup opens one with the shared drWrk.
                drWrk = Conn.GetTempDataReader(sSqlWrk);
                if (drWrk.Read()) {
                    AGOKKunden.CustomersCallType.ViewValue = drWrk["CallTypesType"];
                } else {
                    AGOKKunden.CustomersCallType.ViewValue = AGOKKunden.CustomersCallType.CurrentValue;
                }
                Conn.CloseTempDataReader();
			} else {
				// An empty call type becomes DBNull here. Convert.ToString on DBNull yields "", so
				// it renders as an empty string after the ToUpper below.
				AGOKKunden.CustomersCallType.ViewValue = DBNull.Value;
			}
			// The upper-casing applies both to the looked-up name and to the raw fallback.
			AGOKKunden.CustomersCallType.ViewValue = Convert.ToString(AGOKKunden.CustomersCallType.ViewValue).ToUpper();
			AGOKKunden.CustomersCallType.CssStyle = "";
			AGOKKunden.CustomersCallType.CssClass = "";
			AGOKKunden.CustomersCallType.ViewCustomAttributes = "";

			// CustomersAreaCode
			AGOKKunden.CustomersAreaCode.ViewValue = AGOKKunden.CustomersAreaCode.CurrentValue;
			AGOKKunden.CustomersAreaCode.ViewValue = Convert.ToString(AGOKKunden.CustomersAreaCode.ViewValue).Trim();
			AGOKKunden.CustomersAreaCode.CssStyle = "";
			AGOKKunden.CustomersAreaCode.CssClass = "";
			AGOKKunden.CustomersAreaCode.ViewCustomAttributes = "";

			// CustomersPhone
			AGOKKunden.CustomersPhone.ViewValue = AGOKKunden.CustomersPhone.CurrentValue;
			AGOKKunden.CustomersPhone.ViewValue = Convert.ToString(AGOKKunden.CustomersPhone.ViewValue).Trim();
			AGOKKunden.CustomersPhone.CssStyle = "";
			AGOKKunden.CustomersPhone.CssClass = "";
			AGOKKunden.CustomersPhone.ViewCustomAttributes = "";

			// CustomersPhoneNumber
			AGOKKunden.CustomersPhoneNumber.ViewValue = AGOKKunden.CustomersPhoneNumber.CurrentValue;
			AGOKKunden.CustomersPhoneNumber.ViewValue = Convert.ToString(AGOKKunden.CustomersPhoneNumber.ViewValue).Trim();
			AGOKKunden.CustomersPhoneNumber.CssStyle = "";
			AGOKKunden.CustomersPhoneNumber.CssClass = "";
			AGOKKunden.CustomersPhoneNumber.ViewCustomAttributes = "";

			// CustomersCallcenter
			if (ew_NotEmpty(AGOKKunden.CustomersCallcenter.CurrentValue)) {
				// Here a fixed active condition comes first, so for callcenter 4 the WHERE clause
				// is ([CallcentersActive] = 1) AND ([CallcentersID] = 4). An inactive callcenter
				// finds no row and shows its raw ID.
				sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(AGOKKunden.CustomersCallcenter.CurrentValue);
				sSqlWrk = "SELECT [CallcentersName] FROM [dbo].[Callcenters]";
				sWhereWrk = "";
				// sWhereWrk is empty at this point, so no leading AND is added before the active
				// condition.
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([CallcentersActive] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
                drWrk = Conn.GetTempDataReader(sSqlWrk);
                if (drWrk.Read()) {
                    AGOKKunden.CustomersCallcenter.ViewValue = drWrk["CallcentersName"];
                } else {
                    AGOKKunden.CustomersCallcenter.ViewValue = AGOKKunden.CustomersCallcenter.CurrentValue;
                }
                Conn.CloseTempDataReader();
			} else {
				AGOKKunden.CustomersCallcenter.ViewValue = DBNull.Value;
			}
			AGOKKunden.CustomersCallcenter.ViewValue = Convert.ToString(AGOKKunden.CustomersCallcenter.ViewValue).ToUpper();
			AGOKKunden.CustomersCallcenter.CssStyle = "";
			AGOKKunden.CustomersCallcenter.CssClass = "";
			AGOKKunden.CustomersCallcenter.ViewCustomAttributes = "";

			// CustomersProduct
			if (ew_NotEmpty(AGOKKunden.CustomersProduct.CurrentValue)) {
				sFilterWrk = "[ProductsID] = " + ew_AdjustSql(AGOKKunden.CustomersProduct.CurrentValue);
				// Both the product name and the price are selected because the display joins them.
				sSqlWrk = "SELECT [ProductsName], [ProductsPrice] FROM [dbo].[Products]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([ProductsActive] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [ProductsName] Asc";
                drWrk = Conn.GetTempDataReader(sSqlWrk);
                if (drWrk.Read()) {
                    AGOKKunden.CustomersProduct.ViewValue = drWrk["ProductsName"];
                    // The name and price are joined with ew_ValueSeparator(0), and the whole text
                    // is upper-cased below. When there is no active product with that ID, the raw
                    // ID is shown.
                    AGOKKunden.CustomersProduct.ViewValue += ew_ValueSeparator(0) + drWrk["ProductsPrice"];
                } else {
                    AGOKKunden.CustomersProduct.ViewValue = AGOKKunden.CustomersProduct.CurrentValue;
                }
                Conn.CloseTempDataReader();
			} else {
				AGOKKunden.CustomersProduct.ViewValue = DBNull.Value;
			}
			AGOKKunden.CustomersProduct.ViewValue = Convert.ToString(AGOKKunden.CustomersProduct.ViewValue).ToUpper();
			AGOKKunden.CustomersProduct.CssStyle = "";
			AGOKKunden.CustomersProduct.CssClass = "";
			AGOKKunden.CustomersProduct.ViewCustomAttributes = "";

			// CustomersCampaign
			if (ew_NotEmpty(AGOKKunden.CustomersCampaign.CurrentValue)) {
				sFilterWrk = "[CampaignsID] = " + ew_AdjustSql(AGOKKunden.CustomersCampaign.CurrentValue);
				sSqlWrk = "SELECT [CampaignsName] FROM [dbo].[Campaigns]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([CampaignsActive] = 1)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CampaignsName] Asc";
                drWrk = Conn.GetTempDataReader(sSqlWrk);
                if (drWrk.Read()) {
                    AGOKKunden.CustomersCampaign.ViewValue = drWrk["CampaignsName"];
                } else {
                    AGOKKunden.CustomersCampaign.ViewValue = AGOKKunden.CustomersCampaign.CurrentValue;
                }
                Conn.CloseTempDataReader();
			} else {
				AGOKKunden.CustomersCampaign.ViewValue = DBNull.Value;
			}
			// Unlike the other lookups, the campaign name is only trimmed, not upper-cased.
			AGOKKunden.CustomersCampaign.ViewValue = Convert.ToString(AGOKKunden.CustomersCampaign.ViewValue).Trim();
			AGOKKunden.CustomersCampaign.CssStyle = "";
			AGOKKunden.CustomersCampaign.CssClass = "";
			AGOKKunden.CustomersCampaign.ViewCustomAttributes = "";

			// CustomersAGResult
			if (!Convert.IsDBNull(AGOKKunden.CustomersAGResult.CurrentValue)) {
				AGOKKunden.CustomersAGResult.ViewValue = "";
				// The result column may hold several comma-separated codes, and each piece is
				// trimmed and mapped on its own. For example, "1, 4" becomes AG-OK, a separator
				// and AG-FN.
				arw = (Convert.ToString(AGOKKunden.CustomersAGResult.CurrentValue)).Split(Convert.ToChar(","));
                for (int iwrk = 0; iwrk <= arw.GetUpperBound(0); iwrk++) {
					// Codes 1 to 5 map to fixed labels. Any other piece, including an empty one
					// left by a trailing comma, is appended as its trimmed text.
					switch (arw[iwrk].Trim()) {
						case "1":
							AGOKKunden.CustomersAGResult.ViewValue = AGOKKunden.CustomersAGResult.ViewValue + "AG-OK"; break;
						case "2":
							AGOKKunden.CustomersAGResult.ViewValue = AGOKKunden.CustomersAGResult.ViewValue + "AG-NE"; break;
						case "3":
							AGOKKunden.CustomersAGResult.ViewValue = AGOKKunden.CustomersAGResult.ViewValue + "AG-KI"; break;
						case "4":
							AGOKKunden.CustomersAGResult.ViewValue = AGOKKunden.CustomersAGResult.ViewValue + "AG-FN"; break;
						case "5":
							AGOKKunden.CustomersAGResult.ViewValue = AGOKKunden.CustomersAGResult.ViewValue + "AG-WV"; break;
						default:
							AGOKKunden.CustomersAGResult.ViewValue = AGOKKunden.CustomersAGResult.ViewValue + arw[iwrk].Trim(); break;
					}
					// The separator from ew_ViewOptionSeparator goes only between pieces, never
					// after the last one; GetUpperBound(0) is the last index of arw.
					if (iwrk < arw.GetUpperBound(0))
						AGOKKunden.CustomersAGResult.ViewValue += ew_ViewOptionSeparator(iwrk);
				}
			} else {
				AGOKKunden.CustomersAGResult.ViewValue = DBNull.Value;
			}
			AGOKKunden.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
			AGOKKunden.CustomersAGResult.CssClass = "";
			AGOKKunden.CustomersAGResult.ViewCustomAttributes = "";

			// CustomersAGCallDate
			AGOKKunden.CustomersAGCallDate.ViewValue = AGOKKunden.CustomersAGCallDate.CurrentValue;
			// Date fields use ew_FormatDateTime format 7 and the two time fields use format 3.
			// AddRow converts back with the same codes through ew_UnFormatDateTime and
			// ew_UnFormatTime.
			AGOKKunden.CustomersAGCallDate.ViewValue = ew_FormatDateTime(AGOKKunden.CustomersAGCallDate.ViewValue, 7);
			AGOKKunden.CustomersAGCallDate.CssStyle = "";
			AGOKKunden.CustomersAGCallDate.CssClass = "";
			AGOKKunden.CustomersAGCallDate.ViewCustomAttributes = "";

			// CustomersAGCallTime
			AGOKKunden.CustomersAGCallTime.ViewValue = AGOKKunden.CustomersAGCallTime.CurrentValue;
			AGOKKunden.CustomersAGCallTime.ViewValue = ew_FormatDateTime(AGOKKunden.CustomersAGCallTime.ViewValue, 3);
			AGOKKunden.CustomersAGCallTime.CssStyle = "";
			AGOKKunden.CustomersAGCallTime.CssClass = "";
			AGOKKunden.CustomersAGCallTime.ViewCustomAttributes = "";

			// CustomersAGAgent
			if (ew_NotEmpty(AGOKKunden.CustomersAGAgent.CurrentValue)) {
				// The agent lookup is restricted to Admins rows with AdminsLevel 5. A matching
				// agent shows as name, separator and nickname; otherwise the raw ID is shown.
				sFilterWrk = "[AdminsID] = " + ew_AdjustSql(AGOKKunden.CustomersAGAgent.CurrentValue);
				sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [dbo].[Admins]";
				sWhereWrk = "";
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "([AdminsLevel] = 5)";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
                drWrk = Conn.GetTempDataReader(sSqlWrk);
                if (drWrk.Read()) {
                    AGOKKunden.CustomersAGAgent.ViewValue = drWrk["AdminsName"];
                    AGOKKunden.CustomersAGAgent.ViewValue += ew_ValueSeparator(0) + drWrk["AdminsNickname"];
                } else {
                    AGOKKunden.CustomersAGAgent.ViewValue = AGOKKunden.CustomersAGAgent.CurrentValue;
                }
                Conn.CloseTempDataReader();
			} else {
				AGOKKunden.CustomersAGAgent.ViewValue = DBNull.Value;
			}
			AGOKKunden.CustomersAGAgent.ViewValue = Convert.ToString(AGOKKunden.CustomersAGAgent.ViewValue).ToUpper();
			AGOKKunden.CustomersAGAgent.CssStyle = "";
			AGOKKunden.CustomersAGAgent.CssClass = "";
			AGOKKunden.CustomersAGAgent.ViewCustomAttributes = "";

			// CustomersAGAgainDate
			AGOKKunden.CustomersAGAgainDate.ViewValue = AGOKKunden.CustomersAGAgainDate.CurrentValue;
			AGOKKunden.CustomersAGAgainDate.ViewValue = ew_FormatDateTime(AGOKKunden.CustomersAGAgainDate.ViewValue, 7);
			AGOKKunden.CustomersAGAgainDate.CssStyle = "";
			AGOKKunden.CustomersAGAgainDate.CssClass = "";
			AGOKKunden.CustomersAGAgainDate.ViewCustomAttributes = "";

			// CustomersAGAgainTime
			AGOKKunden.CustomersAGAgainTime.ViewValue = AGOKKunden.CustomersAGAgainTime.CurrentValue;
			AGOKKunden.CustomersAGAgainTime.ViewValue = ew_FormatDateTime(AGOKKunden.CustomersAGAgainTime.ViewValue, 3);
			AGOKKunden.CustomersAGAgainTime.CssStyle = "";
			AGOKKunden.CustomersAGAgainTime.CssClass = "";
			AGOKKunden.CustomersAGAgainTime.ViewCustomAttributes = "";

			// CustomersAGRemarks
			AGOKKunden.CustomersAGRemarks.ViewValue = AGOKKunden.CustomersAGRemarks.CurrentValue;
			AGOKKunden.CustomersAGRemarks.ViewValue = Convert.ToString(AGOKKunden.CustomersAGRemarks.ViewValue).Trim();
			AGOKKunden.CustomersAGRemarks.CssStyle = "";
			AGOKKunden.CustomersAGRemarks.CssClass = "";
			AGOKKunden.CustomersAGRemarks.ViewCustomAttributes = "";

			// CustomersGender
			if (!Convert.IsDBNull(AGOKKunden.CustomersGender.CurrentValue)) {
                // Gender codes 1, 2 and 3 show as Herr, Frau and Firma, matching the add form's
                // option list. Other values show unchanged, and DBNull stays DBNull.
                switch (Convert.ToString(AGOKKunden.CustomersGender.CurrentValue)) {
                    case "1":
						AGOKKunden.CustomersGender.ViewValue = "Herr";
                        break;
                    case "2":
						AGOKKunden.CustomersGender.ViewValue = "Frau";
                        break;
                    case "3":
						AGOKKunden.CustomersGender.ViewValue = "Firma";
                        break;
					default:
						AGOKKunden.CustomersGender.ViewValue = AGOKKunden.CustomersGender.CurrentValue;
                        break;
				}
			} else {
				AGOKKunden.CustomersGender.ViewValue = DBNull.Value;
			}
			AGOKKunden.CustomersGender.CssStyle = "";
			AGOKKunden.CustomersGender.CssClass = "";
			AGOKKunden.CustomersGender.ViewCustomAttributes = "";

			// CustomersTitle
			AGOKKunden.CustomersTitle.ViewValue = AGOKKunden.CustomersTitle.CurrentValue;
			AGOKKunden.CustomersTitle.ViewValue = Convert.ToString(AGOKKunden.CustomersTitle.ViewValue).Trim();
			AGOKKunden.CustomersTitle.CssStyle = "";
			AGOKKunden.CustomersTitle.CssClass = "";
			AGOKKunden.CustomersTitle.ViewCustomAttributes = "";

			// CustomersFirstname
			AGOKKunden.CustomersFirstname.ViewValue = AGOKKunden.CustomersFirstname.CurrentValue;
			AGOKKunden.CustomersFirstname.ViewValue = Convert.ToString(AGOKKunden.CustomersFirstname.ViewValue).ToUpper();
			AGOKKunden.CustomersFirstname.CssStyle = "";
			AGOKKunden.CustomersFirstname.CssClass = "";
			AGOKKunden.CustomersFirstname.ViewCustomAttributes = "";

			// CustomersLastname
			AGOKKunden.CustomersLastname.ViewValue = AGOKKunden.CustomersLastname.CurrentValue;
			AGOKKunden.CustomersLastname.ViewValue = Convert.ToString(AGOKKunden.CustomersLastname.ViewValue).ToUpper();
			AGOKKunden.CustomersLastname.CssStyle = "";
			AGOKKunden.CustomersLastname.CssClass = "";
			AGOKKunden.CustomersLastname.ViewCustomAttributes = "";

			// CustomersStreet
			AGOKKunden.CustomersStreet.ViewValue = AGOKKunden.CustomersStreet.CurrentValue;
			AGOKKunden.CustomersStreet.ViewValue = Convert.ToString(AGOKKunden.CustomersStreet.ViewValue).Trim();
			AGOKKunden.CustomersStreet.CssStyle = "";
			AGOKKunden.CustomersStreet.CssClass = "";
			AGOKKunden.CustomersStreet.ViewCustomAttributes = "";

			// CustomersZipCode
			AGOKKunden.CustomersZipCode.ViewValue = AGOKKunden.CustomersZipCode.CurrentValue;
			AGOKKunden.CustomersZipCode.ViewValue = Convert.ToString(AGOKKunden.CustomersZipCode.ViewValue).Trim();
			AGOKKunden.CustomersZipCode.CssStyle = "";
			AGOKKunden.CustomersZipCode.CssClass = "";
			AGOKKunden.CustomersZipCode.ViewCustomAttributes = "";

			// CustomersState
			AGOKKunden.CustomersState.ViewValue = AGOKKunden.CustomersState.CurrentValue;
			AGOKKunden.CustomersState.ViewValue = Convert.ToString(AGOKKunden.CustomersState.ViewValue).ToUpper();
			AGOKKunden.CustomersState.CssStyle = "";
			AGOKKunden.CustomersState.CssClass = "";
			AGOKKunden.CustomersState.ViewCustomAttributes = "";

			// CustomersBirthDate
			AGOKKunden.CustomersBirthDate.ViewValue = AGOKKunden.CustomersBirthDate.CurrentValue;
			AGOKKunden.CustomersBirthDate.ViewValue = ew_FormatDateTime(AGOKKunden.CustomersBirthDate.ViewValue, 7);
			AGOKKunden.CustomersBirthDate.CssStyle = "";
			AGOKKunden.CustomersBirthDate.CssClass = "";
			AGOKKunden.CustomersBirthDate.ViewCustomAttributes = "";

			// CustomersEmail
			AGOKKunden.CustomersEmail.ViewValue = AGOKKunden.CustomersEmail.CurrentValue;
			// The e-mail address is shown in lower case. Names, state, bank name, account owner,
			// dog name and the by-user fields are shown in upper case.
			AGOKKunden.CustomersEmail.ViewValue = Convert.ToString(AGOKKunden.CustomersEmail.ViewValue).ToLower();
			AGOKKunden.CustomersEmail.CssStyle = "";
			AGOKKunden.CustomersEmail.CssClass = "";
			AGOKKunden.CustomersEmail.ViewCustomAttributes = "";

			// CustomersLotto
			AGOKKunden.CustomersLotto.ViewValue = AGOKKunden.CustomersLotto.CurrentValue;
			AGOKKunden.CustomersLotto.ViewValue = Convert.ToString(AGOKKunden.CustomersLotto.ViewValue).Trim();
			AGOKKunden.CustomersLotto.CssStyle = "";
			AGOKKunden.CustomersLotto.CssClass = "";
			AGOKKunden.CustomersLotto.ViewCustomAttributes = "";

			// CustomersPass
			AGOKKunden.CustomersPass.ViewValue = AGOKKunden.CustomersPass.CurrentValue;
			AGOKKunden.CustomersPass.ViewValue = Convert.ToString(AGOKKunden.CustomersPass.ViewValue).Trim();
			AGOKKunden.CustomersPass.CssStyle = "";
			AGOKKunden.CustomersPass.CssClass = "";
			AGOKKunden.CustomersPass.ViewCustomAttributes = "";

			// CustomersBankName
			AGOKKunden.CustomersBankName.ViewValue = AGOKKunden.CustomersBankName.CurrentValue;
			AGOKKunden.CustomersBankName.ViewValue = Convert.ToString(AGOKKunden.CustomersBankName.ViewValue).ToUpper();
			AGOKKunden.CustomersBankName.CssStyle = "";
			AGOKKunden.CustomersBankName.CssClass = "";
			AGOKKunden.CustomersBankName.ViewCustomAttributes = "";

			// CustomersBankCode
			AGOKKunden.CustomersBankCode.ViewValue = AGOKKunden.CustomersBankCode.CurrentValue;
			AGOKKunden.CustomersBankCode.ViewValue = Convert.ToString(AGOKKunden.CustomersBankCode.ViewValue).Trim();
			AGOKKunden.CustomersBankCode.CssStyle = "";
			AGOKKunden.CustomersBankCode.CssClass = "";
			AGOKKunden.CustomersBankCode.ViewCustomAttributes = "";

			// CustomersAccountNumber
			AGOKKunden.CustomersAccountNumber.ViewValue = AGOKKunden.CustomersAccountNumber.CurrentValue;
			AGOKKunden.CustomersAccountNumber.ViewValue = Convert.ToString(AGOKKunden.CustomersAccountNumber.ViewValue).Trim();
			AGOKKunden.CustomersAccountNumber.CssStyle = "";
			AGOKKunden.CustomersAccountNumber.CssClass = "";
			AGOKKunden.CustomersAccountNumber.ViewCustomAttributes = "";

			// CustomersAccountOwner
			AGOKKunden.CustomersAccountOwner.ViewValue = AGOKKunden.CustomersAccountOwner.CurrentValue;
			AGOKKunden.CustomersAccountOwner.ViewValue = Convert.ToString(AGOKKunden.CustomersAccountOwner.ViewValue).ToUpper();
			AGOKKunden.CustomersAccountOwner.CssStyle = "";
			AGOKKunden.CustomersAccountOwner.CssClass = "";
			AGOKKunden.CustomersAccountOwner.ViewCustomAttributes = "";

			// CustomersPayAmount
			AGOKKunden.CustomersPayAmount.ViewValue = AGOKKunden.CustomersPayAmount.CurrentValue;
			// The amount is passed to ew_FormatNumber with 2 decimal places and the remaining
			// options left at TriState.UseDefault, then right-aligned.
			AGOKKunden.CustomersPayAmount.ViewValue = ew_FormatNumber(AGOKKunden.CustomersPayAmount.ViewValue, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
			AGOKKunden.CustomersPayAmount.CssStyle = "text-align:right;";
			AGOKKunden.CustomersPayAmount.CssClass = "";
			AGOKKunden.CustomersPayAmount.ViewCustomAttributes = "";

			// CustomersPayMonthPeriod
			if (!Convert.IsDBNull(AGOKKunden.CustomersPayMonthPeriod.CurrentValue)) {
                // Periods 1 to 12 show as the same digits that the add form's month options use.
                // Anything else shows unchanged, and DBNull stays DBNull.
                switch (Convert.ToString(AGOKKunden.CustomersPayMonthPeriod.CurrentValue)) {
					case "1":
						AGOKKunden.CustomersPayMonthPeriod.ViewValue = "1";
                        break;
					case "2":
						AGOKKunden.CustomersPayMonthPeriod.ViewValue = "2";
                        break;
					case "3":
						AGOKKunden.CustomersPayMonthPeriod.ViewValue = "3";
                        break;
					case "4":
						AGOKKunden.CustomersPayMonthPeriod.ViewValue = "4";
                        break;
					case "5":
						AGOKKunden.CustomersPayMonthPeriod.ViewValue = "5";
                        break;
					case "6":
						AGOKKunden.CustomersPayMonthPeriod.ViewValue = "6";
                        break;
					case "7":
						AGOKKunden.CustomersPayMonthPeriod.ViewValue = "7";
                        break;
					case "8":
						AGOKKunden.CustomersPayMonthPeriod.ViewValue = "8";
                        break;
					case "9":
						AGOKKunden.CustomersPayMonthPeriod.ViewValue = "9";
                        break;
					case "10":
						AGOKKunden.CustomersPayMonthPeriod.ViewValue = "10";
                        break;
					case "11":
						AGOKKunden.CustomersPayMonthPeriod.ViewValue = "11";
                        break;
					case "12":
						AGOKKunden.CustomersPayMonthPeriod.ViewValue = "12";
                        break;
					default:
						AGOKKunden.CustomersPayMonthPeriod.ViewValue = AGOKKunden.CustomersPayMonthPeriod.CurrentValue;
                        break;
				}
			} else {
				AGOKKunden.CustomersPayMonthPeriod.ViewValue = DBNull.Value;
			}
			AGOKKunden.CustomersPayMonthPeriod.CssStyle = "text-align:right;";
			AGOKKunden.CustomersPayMonthPeriod.CssClass = "";
			AGOKKunden.CustomersPayMonthPeriod.ViewCustomAttributes = "";

			// CustomersIDNumber
			AGOKKunden.CustomersIDNumber.ViewValue = AGOKKunden.CustomersIDNumber.CurrentValue;
			AGOKKunden.CustomersIDNumber.ViewValue = Convert.ToString(AGOKKunden.CustomersIDNumber.ViewValue).Trim();
			AGOKKunden.CustomersIDNumber.CssStyle = "";
			AGOKKunden.CustomersIDNumber.CssClass = "";
			AGOKKunden.CustomersIDNumber.ViewCustomAttributes = "";

			// CustomersIDCity
			AGOKKunden.CustomersIDCity.ViewValue = AGOKKunden.CustomersIDCity.CurrentValue;
			AGOKKunden.CustomersIDCity.ViewValue = Convert.ToString(AGOKKunden.CustomersIDCity.ViewValue).Trim();
			AGOKKunden.CustomersIDCity.CssStyle = "";
			AGOKKunden.CustomersIDCity.CssClass = "";
			AGOKKunden.CustomersIDCity.ViewCustomAttributes = "";

			// CustomersIDDate
			AGOKKunden.CustomersIDDate.ViewValue = AGOKKunden.CustomersIDDate.CurrentValue;
			AGOKKunden.CustomersIDDate.ViewValue = ew_FormatDateTime(AGOKKunden.CustomersIDDate.ViewValue, 7);
			AGOKKunden.CustomersIDDate.CssStyle = "";
			AGOKKunden.CustomersIDDate.CssClass = "";
			AGOKKunden.CustomersIDDate.ViewCustomAttributes = "";

			// CustomersHasDog
			if (Convert.ToString(AGOKKunden.CustomersHasDog.CurrentValue) == "1") {
				AGOKKunden.CustomersHasDog.ViewValue = "+";
			} else {
				AGOKKunden.CustomersHasDog.ViewValue = "-";
			}
			AGOKKunden.CustomersHasDog.CssStyle = "font-weight:bold;text-align:center;";
			AGOKKunden.CustomersHasDog.CssClass = "";
			AGOKKunden.CustomersHasDog.ViewCustomAttributes = "";

			// CustomersDogsName
			AGOKKunden.CustomersDogsName.ViewValue = AGOKKunden.CustomersDogsName.CurrentValue;
			AGOKKunden.CustomersDogsName.ViewValue = Convert.ToString(AGOKKunden.CustomersDogsName.ViewValue).ToUpper();
			AGOKKunden.CustomersDogsName.CssStyle = "";
			AGOKKunden.CustomersDogsName.CssClass = "";
			AGOKKunden.CustomersDogsName.ViewCustomAttributes = "";

			// CustomersOpenDateTime
			AGOKKunden.CustomersOpenDateTime.ViewValue = AGOKKunden.CustomersOpenDateTime.CurrentValue;
			AGOKKunden.CustomersOpenDateTime.ViewValue = ew_FormatDateTime(AGOKKunden.CustomersOpenDateTime.ViewValue, 7);
			AGOKKunden.CustomersOpenDateTime.CssStyle = "";
			AGOKKunden.CustomersOpenDateTime.CssClass = "";
			AGOKKunden.CustomersOpenDateTime.ViewCustomAttributes = "";

			// CustomersOpenedBy
			AGOKKunden.CustomersOpenedBy.ViewValue = AGOKKunden.CustomersOpenedBy.CurrentValue;
			AGOKKunden.CustomersOpenedBy.ViewValue = Convert.ToString(AGOKKunden.CustomersOpenedBy.ViewValue).ToUpper();
			AGOKKunden.CustomersOpenedBy.CssStyle = "";
			AGOKKunden.CustomersOpenedBy.CssClass = "";
			AGOKKunden.CustomersOpenedBy.ViewCustomAttributes = "";

			// CustomersModifiedDateTime
			AGOKKunden.CustomersModifiedDateTime.ViewValue = AGOKKunden.CustomersModifiedDateTime.CurrentValue;
			AGOKKunden.CustomersModifiedDateTime.ViewValue = ew_FormatDateTime(AGOKKunden.CustomersModifiedDateTime.ViewValue, 7);
			AGOKKunden.CustomersModifiedDateTime.CssStyle = "";
			AGOKKunden.CustomersModifiedDateTime.CssClass = "";
			AGOKKunden.CustomersModifiedDateTime.ViewCustomAttributes = "";

			// CustomersModifiedBy
			AGOKKunden.CustomersModifiedBy.ViewValue = AGOKKunden.CustomersModifiedBy.CurrentValue;
			AGOKKunden.CustomersModifiedBy.ViewValue = Convert.ToString(AGOKKunden.CustomersModifiedBy.ViewValue).ToUpper();
			AGOKKunden.CustomersModifiedBy.CssStyle = "";
			AGOKKunden.CustomersModifiedBy.CssClass = "";
			AGOKKunden.CustomersModifiedBy.ViewCustomAttributes = "";

			// CustomersLastIP
			AGOKKunden.CustomersLastIP.ViewValue = AGOKKunden.CustomersLastIP.CurrentValue;
			AGOKKunden.CustomersLastIP.ViewValue = Convert.ToString(AGOKKunden.CustomersLastIP.ViewValue).Trim();
			AGOKKunden.CustomersLastIP.CssStyle = "";
			AGOKKunden.CustomersLastIP.CssClass = "";
			AGOKKunden.CustomersLastIP.ViewCustomAttributes = "";

			// CustomersCCAdmin
			AGOKKunden.CustomersCCAdmin.ViewValue = AGOKKunden.CustomersCCAdmin.CurrentValue;
			// CCAdmin is shown as stored, with no lookup or formatting.
			AGOKKunden.CustomersCCAdmin.CssStyle = "";
			AGOKKunden.CustomersCCAdmin.CssClass = "";
			AGOKKunden.CustomersCCAdmin.ViewCustomAttributes = "";

			// CustomersAddedDate
			AGOKKunden.CustomersAddedDate.ViewValue = AGOKKunden.CustomersAddedDate.CurrentValue;
			AGOKKunden.CustomersAddedDate.ViewValue = ew_FormatDateTime(AGOKKunden.CustomersAddedDate.ViewValue, 7);
			AGOKKunden.CustomersAddedDate.CssStyle = "";
			AGOKKunden.CustomersAddedDate.CssClass = "";
			AGOKKunden.CustomersAddedDate.ViewCustomAttributes = "";

			// CustomersCallType
			AGOKKunden.CustomersCallType.HrefValue = "";
			AGOKKunden.CustomersCallType.TooltipValue = "";

			// CustomersAreaCode
			AGOKKunden.CustomersAreaCode.HrefValue = "";
			AGOKKunden.CustomersAreaCode.TooltipValue = "";

			// CustomersPhone
			AGOKKunden.CustomersPhone.HrefValue = "";
			AGOKKunden.CustomersPhone.TooltipValue = "";

			// CustomersPhoneNumber
			AGOKKunden.CustomersPhoneNumber.HrefValue = "";
			AGOKKunden.CustomersPhoneNumber.TooltipValue = "";

			// CustomersCallcenter
			AGOKKunden.CustomersCallcenter.HrefValue = "";
			AGOKKunden.CustomersCallcenter.TooltipValue = "";

			// CustomersProduct
			AGOKKunden.CustomersProduct.HrefValue = "";
			AGOKKunden.CustomersProduct.TooltipValue = "";

			// CustomersCampaign
			AGOKKunden.CustomersCampaign.HrefValue = "";
			AGOKKunden.CustomersCampaign.TooltipValue = "";

			// CustomersAGResult
			AGOKKunden.CustomersAGResult.HrefValue = "";
			AGOKKunden.CustomersAGResult.TooltipValue = "";

			// CustomersAGCallDate
			AGOKKunden.CustomersAGCallDate.HrefValue = "";
			AGOKKunden.CustomersAGCallDate.TooltipValue = "";

			// CustomersAGCallTime
			AGOKKunden.CustomersAGCallTime.HrefValue = "";
			AGOKKunden.CustomersAGCallTime.TooltipValue = "";

			// CustomersAGAgent
			AGOKKunden.CustomersAGAgent.HrefValue = "";
			AGOKKunden.CustomersAGAgent.TooltipValue = "";

			// CustomersAGAgainDate
			AGOKKunden.CustomersAGAgainDate.HrefValue = "";
			AGOKKunden.CustomersAGAgainDate.TooltipValue = "";

			// CustomersAGAgainTime
			AGOKKunden.CustomersAGAgainTime.HrefValue = "";
			AGOKKunden.CustomersAGAgainTime.TooltipValue = "";

			// CustomersAGRemarks
			AGOKKunden.CustomersAGRemarks.HrefValue = "";
			AGOKKunden.CustomersAGRemarks.TooltipValue = "";

			// CustomersGender
			AGOKKunden.CustomersGender.HrefValue = "";
			AGOKKunden.CustomersGender.TooltipValue = "";

			// CustomersTitle
			AGOKKunden.CustomersTitle.HrefValue = "";
			AGOKKunden.CustomersTitle.TooltipValue = "";

			// CustomersFirstname
			if (!Convert.IsDBNull(AGOKKunden.CustomersID.CurrentValue)) {
				// Both name fields link to the record ID, using its ViewValue when that is
				// non-empty and its CurrentValue otherwise. For an export the link is expanded
				// with ew_ConvertFullUrl, and a DBNull ID gives no link.
				AGOKKunden.CustomersFirstname.HrefValue = (ew_NotEmpty(AGOKKunden.CustomersID.ViewValue) ? Convert.ToString(AGOKKunden.CustomersID.ViewValue) : Convert.ToString(AGOKKunden.CustomersID.CurrentValue)); // Add prefix/suffix
				if (AGOKKunden.Export != "") AGOKKunden.CustomersFirstname.HrefValue = ew_ConvertFullUrl(Convert.ToString(AGOKKunden.CustomersFirstname.HrefValue));
			} else {
				AGOKKunden.CustomersFirstname.HrefValue = "";
			}
			AGOKKunden.CustomersFirstname.TooltipValue = "";

			// CustomersLastname
			if (!Convert.IsDBNull(AGOKKunden.CustomersID.CurrentValue)) {
				AGOKKunden.CustomersLastname.HrefValue = (ew_NotEmpty(AGOKKunden.CustomersID.ViewValue) ? Convert.ToString(AGOKKunden.CustomersID.ViewValue) : Convert.ToString(AGOKKunden.CustomersID.CurrentValue)); // Add prefix/suffix
				if (AGOKKunden.Export != "") AGOKKunden.CustomersLastname.HrefValue = ew_ConvertFullUrl(Convert.ToString(AGOKKunden.CustomersLastname.HrefValue));
			} else {
				AGOKKunden.CustomersLastname.HrefValue = "";
			}
			AGOKKunden.CustomersLastname.TooltipValue = "";

			// CustomersStreet
			AGOKKunden.CustomersStreet.HrefValue = "";
			AGOKKunden.CustomersStreet.TooltipValue = "";

			// CustomersZipCode
			AGOKKunden.CustomersZipCode.HrefValue = "";
			AGOKKunden.CustomersZipCode.TooltipValue = "";

			// CustomersState
			AGOKKunden.CustomersState.HrefValue = "";
			AGOKKunden.CustomersState.TooltipValue = "";

			// CustomersBirthDate
			AGOKKunden.CustomersBirthDate.HrefValue = "";
			AGOKKunden.CustomersBirthDate.TooltipValue = "";

			// CustomersEmail
			AGOKKunden.CustomersEmail.HrefValue = "";
			AGOKKunden.CustomersEmail.TooltipValue = "";

			// CustomersLotto
			AGOKKunden.CustomersLotto.HrefValue = "";
			AGOKKunden.CustomersLotto.TooltipValue = "";

			// CustomersPass
			AGOKKunden.CustomersPass.HrefValue = "";
			AGOKKunden.CustomersPass.TooltipValue = "";

			// CustomersBankName
			AGOKKunden.CustomersBankName.HrefValue = "";
			AGOKKunden.CustomersBankName.TooltipValue = "";

			// CustomersBankCode
			AGOKKunden.CustomersBankCode.HrefValue = "";
			AGOKKunden.CustomersBankCode.TooltipValue = "";

			// CustomersAccountNumber
			AGOKKunden.CustomersAccountNumber.HrefValue = "";
			AGOKKunden.CustomersAccountNumber.TooltipValue = "";

			// CustomersAccountOwner
			AGOKKunden.CustomersAccountOwner.HrefValue = "";
			AGOKKunden.CustomersAccountOwner.TooltipValue = "";

			// CustomersPayAmount
			AGOKKunden.CustomersPayAmount.HrefValue = "";
			AGOKKunden.CustomersPayAmount.TooltipValue = "";

			// CustomersPayMonthPeriod
			AGOKKunden.CustomersPayMonthPeriod.HrefValue = "";
			AGOKKunden.CustomersPayMonthPeriod.TooltipValue = "";

			// CustomersIDNumber
			AGOKKunden.CustomersIDNumber.HrefValue = "";
			AGOKKunden.CustomersIDNumber.TooltipValue = "";

			// CustomersIDCity
			AGOKKunden.CustomersIDCity.HrefValue = "";
			AGOKKunden.CustomersIDCity.TooltipValue = "";

			// CustomersIDDate
			AGOKKunden.CustomersIDDate.HrefValue = "";
			AGOKKunden.CustomersIDDate.TooltipValue = "";

			// CustomersHasDog
			AGOKKunden.CustomersHasDog.HrefValue = "";
			AGOKKunden.CustomersHasDog.TooltipValue = "";

			// CustomersDogsName
			AGOKKunden.CustomersDogsName.HrefValue = "";
			AGOKKunden.CustomersDogsName.TooltipValue = "";

			// CustomersOpenDateTime
			AGOKKunden.CustomersOpenDateTime.HrefValue = "";
			AGOKKunden.CustomersOpenDateTime.TooltipValue = "";

			// CustomersOpenedBy
			AGOKKunden.CustomersOpenedBy.HrefValue = "";
			AGOKKunden.CustomersOpenedBy.TooltipValue = "";

			// CustomersModifiedDateTime
			AGOKKunden.CustomersModifiedDateTime.HrefValue = "";
			AGOKKunden.CustomersModifiedDateTime.TooltipValue = "";

			// CustomersModifiedBy
			AGOKKunden.CustomersModifiedBy.HrefValue = "";
			AGOKKunden.CustomersModifiedBy.TooltipValue = "";

			// CustomersLastIP
			AGOKKunden.CustomersLastIP.HrefValue = "";
			AGOKKunden.CustomersLastIP.TooltipValue = "";

			// CustomersCCAdmin
			AGOKKunden.CustomersCCAdmin.HrefValue = "";
			AGOKKunden.CustomersCCAdmin.TooltipValue = "";

			// CustomersAddedDate
			AGOKKunden.CustomersAddedDate.HrefValue = "";
			AGOKKunden.CustomersAddedDate.TooltipValue = "";
			} else if (AGOKKunden.RowType == EW_ROWTYPE_ADD) { // Add row

			// CustomersCallType
			AGOKKunden.CustomersCallType.EditCustomAttributes = "";
			// Add rendering starts with the call type, taken from the AdminsCallType of the
			// current user. For user ID 8 the query ends WHERE (AdminsID = 8), and the result
			// becomes the field's EditValue.
			sFilterWrk = "AdminsID = " + XTR7_CallcentermaskeCY.CurrentUserID();
			sSqlWrk = "SELECT [AdminsCallType] FROM [dbo].[Admins]";
			sWhereWrk = "";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
            drWrk = Conn.GetTempDataReader(sSqlWrk);
            if (drWrk.Read()) {
                AGOKKunden.CustomersCallType.EditValue = drWrk["AdminsCallType"];
            } else {
                // Without a matching Admins row the call type defaults to 1, the same value AddRow
                // passes with CustomersCallType to SetDbValue.
                AGOKKunden.CustomersCallType.EditValue = 1;
            }
            Conn.CloseTempDataReader();

			// CustomersAreaCode
			AGOKKunden.CustomersAreaCode.EditCustomAttributes = "";
			// Text inputs get their CurrentValue HTML-encoded as EditValue. After a failed add
			// these are the posted values restored by RestoreFormValues; in blank mode they are
			// the defaults, such as the area code "0049".
			AGOKKunden.CustomersAreaCode.EditValue = ew_HtmlEncode(AGOKKunden.CustomersAreaCode.CurrentValue);

			// CustomersPhone
			AGOKKunden.CustomersPhone.EditCustomAttributes = "";
			AGOKKunden.CustomersPhone.EditValue = ew_HtmlEncode(AGOKKunden.CustomersPhone.CurrentValue);

			// CustomersPhoneNumber
			AGOKKunden.CustomersPhoneNumber.EditCustomAttributes = "";
			AGOKKunden.CustomersPhoneNumber.EditValue = ew_HtmlEncode(AGOKKunden.CustomersPhoneNumber.CurrentValue);

			// CustomersCallcenter
			AGOKKunden.CustomersCallcenter.EditCustomAttributes = "";
			// Users whose level is "5" see only callcenters whose CallcentersAdmin equals their
			// parent user ID. For other levels the filter is empty, and only the active condition
			// applies.
			sFilterWrk = (ew_SameStr(XTR7_CallcentermaskeCY.CurrentUserLevel(), "5") ? "Callcenters.CallcentersAdmin = " + XTR7_CallcentermaskeCY.CurrentParentUserID() + "" : "");
			// The join with Admins keeps only callcenters that have at least one admin assigned.
			// Distinct removes the duplicates the join produces for callcenters with several
			// admins.
			sSqlWrk = "SELECT Distinct [CallcentersID], [CallcentersName] FROM [Callcenters] INNER JOIN [Admins] ON Admins.AdminsCallcenter = Callcenters.CallcentersID";
			sWhereWrk = "";
			if (sWhereWrk != "") sWhereWrk += " AND ";
			sWhereWrk += "([CallcentersActive] = 1)";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [CallcentersName] Asc";
            // Only the first row, the alphabetically first active callcenter name, is used: its ID
            // becomes the field's CurrentValue and its name the EditValue. When no row is found,
            // EditValue is 0 and CurrentValue keeps its previous value.
            drWrk = Conn.GetTempDataReader(sSqlWrk);
            if (drWrk.Read()) {
                AGOKKunden.CustomersCallcenter.CurrentValue = drWrk["CallcentersID"];
                AGOKKunden.CustomersCallcenter.EditValue = drWrk["CallcentersName"];
            } else {
                AGOKKunden.CustomersCallcenter.EditValue = 0;
            }
            Conn.CloseTempDataReader();

			// CustomersProduct
			AGOKKunden.CustomersProduct.EditCustomAttributes = "";
			sFilterWrk = "";
			// Lists active products by name, with ID, name and price plus an empty SelectFilterFld
			// column.
			sSqlWrk = "SELECT [ProductsID], [ProductsName], [ProductsPrice], '' AS SelectFilterFld FROM [dbo].[Products]";
			sWhereWrk = "";
			if (sWhereWrk != "") sWhereWrk += " AND ";
			sWhereWrk += "([ProductsActive] = 1)";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [ProductsName] Asc";
			al = Conn.GetRows(sSqlWrk);
			// A placeholder entry is put first, with "0" as its value, the PleaseSelect phrase as
			// its label and an empty third item, so the first option carries value 0.
			al.Insert(0, new OrderedDictionary());
			((OrderedDictionary) al[0]).Add("0", "0");
			((OrderedDictionary) al[0]).Add("1", Language.Phrase("PleaseSelect"));
			((OrderedDictionary) al[0]).Add("2", "");
			AGOKKunden.CustomersProduct.EditValue = al;

			// CustomersCampaign
			AGOKKunden.CustomersCampaign.EditValue = 0;

			// CustomersAGResult
			AGOKKunden.CustomersAGResult.EditCustomAttributes = "";
			// The result list offers codes 0 (Frei), 1, 3 and 5; codes 2 and 4, which the view
			// mapping knows, are not offered here. Each option is an OrderedDictionary with key
			// "0" for the stored value and key "1" for the label.
			al = new ArrayList();
			od = new OrderedDictionary();
			od.Add("0", "0");
			od.Add("1", "Frei");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "1");
			od.Add("1", "AG-OK");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "3");
			od.Add("1", "AG-KI");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "5");
			od.Add("1", "AG-WV");
			al.Add(od);
			AGOKKunden.CustomersAGResult.EditValue = al;

			// CustomersAGAgainDate
			AGOKKunden.CustomersAGAgainDate.EditCustomAttributes = "";
			AGOKKunden.CustomersAGAgainDate.EditValue = ew_HtmlEncode(AGOKKunden.CustomersAGAgainDate.CurrentValue);

			// CustomersAGAgainTime
			AGOKKunden.CustomersAGAgainTime.EditCustomAttributes = "";
			AGOKKunden.CustomersAGAgainTime.EditValue = ew_HtmlEncode(AGOKKunden.CustomersAGAgainTime.CurrentValue);

			// CustomersAGRemarks
			AGOKKunden.CustomersAGRemarks.EditCustomAttributes = "";
			AGOKKunden.CustomersAGRemarks.EditValue = ew_HtmlEncode(AGOKKunden.CustomersAGRemarks.CurrentValue);

			// CustomersGender
			AGOKKunden.CustomersGender.EditCustomAttributes = "";
			al = new ArrayList();
			od = new OrderedDictionary();
			od.Add("0", "1");
			od.Add("1", "Herr");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "2");
			od.Add("1", "Frau");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "3");
			od.Add("1", "Firma");
			al.Add(od);
			// The placeholder with an empty value is inserted at index 0 after the three real
			// options were added, so it still appears first.
			al.Insert(0, new OrderedDictionary());
			((OrderedDictionary) al[0]).Add("0", "");
			((OrderedDictionary) al[0]).Add("1", Language.Phrase("PleaseSelect"));
			AGOKKunden.CustomersGender.EditValue = al;

			// CustomersTitle
			AGOKKunden.CustomersTitle.EditCustomAttributes = "";
			AGOKKunden.CustomersTitle.EditValue = ew_HtmlEncode(AGOKKunden.CustomersTitle.CurrentValue);

			// CustomersFirstname
			AGOKKunden.CustomersFirstname.EditCustomAttributes = "";
			AGOKKunden.CustomersFirstname.EditValue = ew_HtmlEncode(AGOKKunden.CustomersFirstname.CurrentValue);

			// CustomersLastname
			AGOKKunden.CustomersLastname.EditCustomAttributes = "";
			AGOKKunden.CustomersLastname.EditValue = ew_HtmlEncode(AGOKKunden.CustomersLastname.CurrentValue);

			// CustomersStreet
			AGOKKunden.CustomersStreet.EditCustomAttributes = "";
			AGOKKunden.CustomersStreet.EditValue = ew_HtmlEncode(AGOKKunden.CustomersStreet.CurrentValue);

			// CustomersZipCode
			AGOKKunden.CustomersZipCode.EditCustomAttributes = "";
			AGOKKunden.CustomersZipCode.EditValue = ew_HtmlEncode(AGOKKunden.CustomersZipCode.CurrentValue);

			// CustomersState
			AGOKKunden.CustomersState.EditCustomAttributes = "";
			AGOKKunden.CustomersState.EditValue = ew_HtmlEncode(AGOKKunden.CustomersState.CurrentValue);

			// CustomersBirthDate
			AGOKKunden.CustomersBirthDate.EditCustomAttributes = "";
			AGOKKunden.CustomersBirthDate.EditValue = ew_HtmlEncode(AGOKKunden.CustomersBirthDate.CurrentValue);

			// CustomersEmail
			AGOKKunden.CustomersEmail.EditCustomAttributes = "";
			AGOKKunden.CustomersEmail.EditValue = ew_HtmlEncode(AGOKKunden.CustomersEmail.CurrentValue);

			// CustomersLotto
			AGOKKunden.CustomersLotto.EditCustomAttributes = "";
			AGOKKunden.CustomersLotto.EditValue = ew_HtmlEncode(AGOKKunden.CustomersLotto.CurrentValue);

			// CustomersPass
			AGOKKunden.CustomersPass.EditCustomAttributes = "";
			AGOKKunden.CustomersPass.EditValue = ew_HtmlEncode(AGOKKunden.CustomersPass.CurrentValue);

			// CustomersBankName
			AGOKKunden.CustomersBankName.EditCustomAttributes = "";
			AGOKKunden.CustomersBankName.EditValue = ew_HtmlEncode(AGOKKunden.CustomersBankName.CurrentValue);

			// CustomersBankCode
			AGOKKunden.CustomersBankCode.EditCustomAttributes = "";
			AGOKKunden.CustomersBankCode.EditValue = ew_HtmlEncode(AGOKKunden.CustomersBankCode.CurrentValue);

			// CustomersAccountNumber
			AGOKKunden.CustomersAccountNumber.EditCustomAttributes = "";
			AGOKKunden.CustomersAccountNumber.EditValue = ew_HtmlEncode(AGOKKunden.CustomersAccountNumber.CurrentValue);

			// CustomersAccountOwner
			AGOKKunden.CustomersAccountOwner.EditCustomAttributes = "";
			AGOKKunden.CustomersAccountOwner.EditValue = ew_HtmlEncode(AGOKKunden.CustomersAccountOwner.CurrentValue);

			// CustomersPayAmount
			AGOKKunden.CustomersPayAmount.EditCustomAttributes = "";
			AGOKKunden.CustomersPayAmount.EditValue = ew_HtmlEncode(AGOKKunden.CustomersPayAmount.CurrentValue);

			// CustomersPayMonthPeriod
			AGOKKunden.CustomersPayMonthPeriod.EditCustomAttributes = "";
			// Months 1 to 12 use the same text as value and label, and the empty placeholder is
			// inserted in front afterwards.
			al = new ArrayList();
			od = new OrderedDictionary();
			od.Add("0", "1");
			od.Add("1", "1");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "2");
			od.Add("1", "2");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "3");
			od.Add("1", "3");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "4");
			od.Add("1", "4");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "5");
			od.Add("1", "5");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "6");
			od.Add("1", "6");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "7");
			od.Add("1", "7");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "8");
			od.Add("1", "8");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "9");
			od.Add("1", "9");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "10");
			od.Add("1", "10");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "11");
			od.Add("1", "11");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "12");
			od.Add("1", "12");
			al.Add(od);
			al.Insert(0, new OrderedDictionary());
			((OrderedDictionary) al[0]).Add("0", "");
			((OrderedDictionary) al[0]).Add("1", Language.Phrase("PleaseSelect"));
			AGOKKunden.CustomersPayMonthPeriod.EditValue = al;

			// CustomersIDNumber
			AGOKKunden.CustomersIDNumber.EditCustomAttributes = "";
			AGOKKunden.CustomersIDNumber.EditValue = ew_HtmlEncode(AGOKKunden.CustomersIDNumber.CurrentValue);

			// CustomersIDCity
			AGOKKunden.CustomersIDCity.EditCustomAttributes = "";
			AGOKKunden.CustomersIDCity.EditValue = ew_HtmlEncode(AGOKKunden.CustomersIDCity.CurrentValue);

			// CustomersIDDate
			AGOKKunden.CustomersIDDate.EditCustomAttributes = "";
			AGOKKunden.CustomersIDDate.EditValue = ew_HtmlEncode(AGOKKunden.CustomersIDDate.CurrentValue);

			// CustomersHasDog
			AGOKKunden.CustomersHasDog.EditCustomAttributes = "";
			// HasDog offers "1" (+) and "0" (-) with no placeholder. AddRow passes true to
			// SetDbValue only when ew_SameStr matches the value with "1".
			al = new ArrayList();
			od = new OrderedDictionary();
			od.Add("0", "1");
			od.Add("1", "+");
			al.Add(od);
			od = new OrderedDictionary();
			od.Add("0", "0");
			od.Add("1", "-");
			al.Add(od);
			AGOKKunden.CustomersHasDog.EditValue = al;

			// CustomersDogsName
			AGOKKunden.CustomersDogsName.EditCustomAttributes = "";
			AGOKKunden.CustomersDogsName.EditValue = ew_HtmlEncode(AGOKKunden.CustomersDogsName.CurrentValue);
			}
			// Row_Rendered runs for every row type except the aggregate-init row.
			if (AGOKKunden.RowType != EW_ROWTYPE_AGGREGATEINIT) // Skip aggregate init row
				AGOKKunden.Row_Rendered();
		}

		// Validate form
		public bool ValidateForm() {
		
			// Initialize form error message
			ParentPage.gsFormError = "";
			// The result is true exactly when gsFormError on the parent page is empty at return.
			// Page_Main copies that text into Message when it is not empty.
			return (ParentPage.gsFormError == "");
		}

		// Empty or DBNull values count as 0
		private static int ToIntOrZero(object v) {
			// Convert.ToInt32 on a non-numeric string throws FormatException. For example, "7"
			// gives 7, "" gives 0 and "x" throws.
			return ew_NotEmpty(v) ? Convert.ToInt32(v) : 0;
		}

		// Add record
		public bool AddRow() {
			// Becomes true only after every step of the insert try block finishes without an
			// exception, including reading the new ID and writing the history entry. The
			// post-insert block at the end runs only in that case.
			bool functionReturnValue = false;
			// Maps column names to values for the insert. It is filled from the field objects and
			// then given server-side values for the campaign (-1), AG call date and time, agent,
			// added date, opened-by (0), last IP, modification time and user, and CCAdmin. Posted
			// values for these columns therefore never reach the insert.
			OrderedDictionary rsnew = new OrderedDictionary();
            // The product and remarks for the call history are taken before the try and passed
            // through ew_HtmlEncode. Each is replaced by an empty string when ew_SameStr matches
            // the value with string.Empty.
            string sPrimaryProduct = (!ew_SameStr(AGOKKunden.CustomersProduct.CurrentValue, string.Empty)) ? ew_HtmlEncode(AGOKKunden.CustomersProduct.CurrentValue) : string.Empty;
			// This encoded text goes only to UpdateAGHistory; the record itself receives the
			// unencoded remarks through SetDbValue.
			string sRemarks = (!ew_SameStr(AGOKKunden.CustomersAGRemarks.CurrentValue, string.Empty)) ? ew_HtmlEncode(AGOKKunden.CustomersAGRemarks.CurrentValue) : string.Empty;
			// Each SetDbValue call passes the field's CurrentValue and a third argument: 1 for the
			// call type, 0 for numeric, code and date fields, DBNull.Value for text fields, and
			// false for HasDog. The phone number is rebuilt as area code plus phone, dates and
			// times are unformatted with codes 7 and 3, and HasDog becomes a boolean.
			try {

				// CustomersCallType
                AGOKKunden.CustomersCallType.SetDbValue(ref rsnew, AGOKKunden.CustomersCallType.CurrentValue, 1, false);

				// CustomersAreaCode
                AGOKKunden.CustomersAreaCode.SetDbValue(ref rsnew, AGOKKunden.CustomersAreaCode.CurrentValue, DBNull.Value, false);

				// CustomersPhone
                AGOKKunden.CustomersPhone.SetDbValue(ref rsnew, AGOKKunden.CustomersPhone.CurrentValue, DBNull.Value, false);

				// CustomersPhoneNumber
                AGOKKunden.CustomersPhoneNumber.SetDbValue(ref rsnew, Convert.ToString(AGOKKunden.CustomersAreaCode.CurrentValue) + Convert.ToString(AGOKKunden.CustomersPhone.CurrentValue), DBNull.Value, false);

				// CustomersCallcenter
				AGOKKunden.CustomersCallcenter.SetDbValue(ref rsnew, AGOKKunden.CustomersCallcenter.CurrentValue, 0, false);

				// CustomersProduct
				AGOKKunden.CustomersProduct.SetDbValue(ref rsnew, AGOKKunden.CustomersProduct.CurrentValue, DBNull.Value, false);

				// CustomersAGResult
				AGOKKunden.CustomersAGResult.SetDbValue(ref rsnew, AGOKKunden.CustomersAGResult.CurrentValue, 0, false);

				// CustomersAGAgainDate
				AGOKKunden.CustomersAGAgainDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(AGOKKunden.CustomersAGAgainDate.CurrentValue, 7), 0, false);

				// CustomersAGAgainTime
				AGOKKunden.CustomersAGAgainTime.SetDbValue(ref rsnew, ew_UnFormatTime(AGOKKunden.CustomersAGAgainTime.CurrentValue, 3), 0, false);

				// CustomersAGRemarks
				AGOKKunden.CustomersAGRemarks.SetDbValue(ref rsnew, AGOKKunden.CustomersAGRemarks.CurrentValue, DBNull.Value, false);

				// CustomersGender
				AGOKKunden.CustomersGender.SetDbValue(ref rsnew, AGOKKunden.CustomersGender.CurrentValue, 0, false);

				// CustomersTitle
				AGOKKunden.CustomersTitle.SetDbValue(ref rsnew, AGOKKunden.CustomersTitle.CurrentValue, DBNull.Value, false);

				// CustomersFirstname
				AGOKKunden.CustomersFirstname.SetDbValue(ref rsnew, AGOKKunden.CustomersFirstname.CurrentValue, DBNull.Value, false);

				// CustomersLastname
				AGOKKunden.CustomersLastname.SetDbValue(ref rsnew, AGOKKunden.CustomersLastname.CurrentValue, DBNull.Value, false);

				// CustomersStreet
				AGOKKunden.CustomersStreet.SetDbValue(ref rsnew, AGOKKunden.CustomersStreet.CurrentValue, DBNull.Value, false);

				// CustomersZipCode
				AGOKKunden.CustomersZipCode.SetDbValue(ref rsnew, AGOKKunden.CustomersZipCode.CurrentValue, DBNull.Value, false);

				// CustomersState
				AGOKKunden.CustomersState.SetDbValue(ref rsnew, AGOKKunden.CustomersState.CurrentValue, DBNull.Value, false);

				// CustomersBirthDate
				AGOKKunden.CustomersBirthDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(AGOKKunden.CustomersBirthDate.CurrentValue, 7), 0, false);

				// CustomersEmail
				AGOKKunden.CustomersEmail.SetDbValue(ref rsnew, AGOKKunden.CustomersEmail.CurrentValue, DBNull.Value, false);

				// CustomersLotto
				AGOKKunden.CustomersLotto.SetDbValue(ref rsnew, AGOKKunden.CustomersLotto.CurrentValue, DBNull.Value, false);

				// CustomersPass
				AGOKKunden.CustomersPass.SetDbValue(ref rsnew, AGOKKunden.CustomersPass.CurrentValue, DBNull.Value, false);

				// CustomersBankName
				AGOKKunden.CustomersBankName.SetDbValue(ref rsnew, AGOKKunden.CustomersBankName.CurrentValue, DBNull.Value, false);

				// CustomersBankCode
				AGOKKunden.CustomersBankCode.SetDbValue(ref rsnew, AGOKKunden.CustomersBankCode.CurrentValue, DBNull.Value, false);

				// CustomersAccountNumber
				AGOKKunden.CustomersAccountNumber.SetDbValue(ref rsnew, AGOKKunden.CustomersAccountNumber.CurrentValue, DBNull.Value, false);

				// CustomersAccountOwner
				AGOKKunden.CustomersAccountOwner.SetDbValue(ref rsnew, AGOKKunden.CustomersAccountOwner.CurrentValue, DBNull.Value, false);

				// CustomersPayAmount
				AGOKKunden.CustomersPayAmount.SetDbValue(ref rsnew, AGOKKunden.CustomersPayAmount.CurrentValue, 0, false);

				// CustomersPayMonthPeriod
				AGOKKunden.CustomersPayMonthPeriod.SetDbValue(ref rsnew, AGOKKunden.CustomersPayMonthPeriod.CurrentValue, 0, false);

				// CustomersIDNumber
				AGOKKunden.CustomersIDNumber.SetDbValue(ref rsnew, AGOKKunden.CustomersIDNumber.CurrentValue, DBNull.Value, false);

				// CustomersIDCity
				AGOKKunden.CustomersIDCity.SetDbValue(ref rsnew, AGOKKunden.CustomersIDCity.CurrentValue, DBNull.Value, false);

				// CustomersIDDate
				AGOKKunden.CustomersIDDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(AGOKKunden.CustomersIDDate.CurrentValue, 7), 0, false);

				// CustomersHasDog
				AGOKKunden.CustomersHasDog.SetDbValue(ref rsnew, ew_SameStr(AGOKKunden.CustomersHasDog.CurrentValue, "1"), false, false);

				// CustomersDogsName
				AGOKKunden.CustomersDogsName.SetDbValue(ref rsnew, AGOKKunden.CustomersDogsName.CurrentValue, DBNull.Value, false);

				// CustomersCampaign
				rsnew["CustomersCampaign"] = -1;

				// CustomersAGCallDate
				rsnew["CustomersAGCallDate"] = ew_CurrentDate();

				// CustomersAGCallTime
				rsnew["CustomersAGCallTime"] = ew_CurrentTime();

				// CustomersAGAgent
				rsnew["CustomersAGAgent"] = XTR7_CallcentermaskeCY.CurrentUserID();

				// CustomersAddedDate
				rsnew["CustomersAddedDate"] = ew_CurrentDate();

				// CustomersOpenedBy
				rsnew["CustomersOpenedBy"] = 0;

				// CustomersLastIP
				rsnew["CustomersLastIP"] = ew_CurrentUserIP();

				// CustomersModifiedDateTime
				rsnew["CustomersModifiedDateTime"] = ew_CurrentDateTime();

				// CustomersModifiedBy
				rsnew["CustomersModifiedBy"] = XTR7_CallcentermaskeCY.CurrentUserID();

				// CustomersCCAdmin
				rsnew["CustomersCCAdmin"] = XTR7_CallcentermaskeCY.CurrentParentUserID();
			} catch (Exception ex) {
				// An exception while building rsnew ends the add before Row_Inserting or Insert
				// runs. The exception text is shown through Message, and Page_Main restores the
				// posted values.
				Message = ex.Message;
				return false;
			}

			// Call Row Inserting event
			bool bInsertRow = AGOKKunden.Row_Inserting(ref rsnew);
			// Row_Inserting can veto the insert by returning false, and it may change rsnew
			// through its ref parameter before Insert sees it.
			if (bInsertRow) {
				try {
					// If Insert or any later step in this try throws, the exception text goes to
					// Message and the method returns false. Nothing here reverses an Insert that
					// already went through.
					AGOKKunden.Insert(ref rsnew);
			
					int lCustId = 0;
                    // The id passed to the call history is the identity of this insert, read on
                    // the same connection right after it. That value is used only for
                    // UpdateAGHistory; CustomersID itself is set later from GetLastInsertId.
                    lCustId = Convert.ToInt32(Conn.GetLastInsertId());

                    // The history entry needs the callcenter, AG result, agent and parent user ID
                    // as integers. Convert.ToInt32 throws on a non-numeric value, the catch below
                    // then turns the add into a failure and shows the exception text. An empty or
                    // DBNull callcenter or AG result counts as 0, the same default the record uses.
                    AGOKKunden.UpdateAGHistory(1, ToIntOrZero(AGOKKunden.CustomersCallcenter.CurrentValue), ToIntOrZero(AGOKKunden.CustomersAGResult.CurrentValue), sPrimaryProduct, -1, Convert.ToInt32(XTR7_CallcentermaskeCY.CurrentUserID()), lCustId, Convert.ToInt32(XTR7_CallcentermaskeCY.CurrentParentUserID()), sRemarks);

                    functionReturnValue = true;
				}
				catch (Exception ex) {
					Message = ex.Message;
					functionReturnValue = false;
				}
			} else {
				// A veto shows the table's CancelMessage when one was set and clears it so it is
				// used only once; otherwise the generic InsertCancelled phrase is shown.
				if (AGOKKunden.CancelMessage != "") {
					Message = AGOKKunden.CancelMessage;
					AGOKKunden.CancelMessage = "";
				} else {
					Message = Language.Phrase("InsertCancelled");
				}
				functionReturnValue = false;
			}
			// After success the new ID is read from GetLastInsertId again and stored in the key
			// field and in rsnew. Only then is the row handed to Row_Inserted and the audit trail,
			// which both use CustomersID.
			if (functionReturnValue) {
				AGOKKunden.CustomersID.DbValue = Conn.GetLastInsertId();
				rsnew["CustomersID"] = AGOKKunden.CustomersID.DbValue;
				AGOKKunden.Row_Inserted(rsnew);
				WriteAuditTrailOnAdd(rsnew);
			}
			// The result is false in three cases: an exception while building rsnew, a veto from
			// Row_Inserting, or an exception during the insert or the history entry.
			return functionReturnValue;
		}

		// Audit Trail insert
		public void WriteAuditTrailDummy(string typ) {
			// Writes one audit entry that carries only the action code typ, with empty field, key,
			// old and new values. The user is the fixed text log, and the timestamp is formatted
			// yyyyMMddHHmmss, 14 digits from year down to second.
			string table = "AGOKKunden";
			string usr = "log";
			string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
			string scrptnm = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string usrwrk = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
			string action = typ;
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "", "", "", "");
		}

        // Audit Trail insert
        public void WriteAuditTrailOnAdd(OrderedDictionary RsSrc)
        {
            // Writes one audit entry per column of the new record. All entries share the same
            // user, timestamp, script name, user ID, action A and key; the old value is always
            // empty and the new value is read from RsSrc by column name.
            string table = "AGOKKunden";

			// Get key value
			String sKey = "";
			// With a single key column the comma step never applies, so the key is just the
			// CustomersID text, for example "17".
			if (sKey != "") sKey += ",";
			sKey += Convert.ToString(RsSrc["CustomersID"]);
			string usr = "log";
			string action = "A";
			// All entries of one add share this timestamp, taken once from local server time.
			string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
			// SCRIPT_NAME is the virtual path of the running page, read from the request's server
			// variables.
			string scrptnm = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string usrwrk = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
            object key = sKey;
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersCallType", key, "", RsSrc["CustomersCallType"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersAreaCode", key, "", RsSrc["CustomersAreaCode"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersPhone", key, "", RsSrc["CustomersPhone"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersPhoneNumber", key, "", RsSrc["CustomersPhoneNumber"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersCallcenter", key, "", RsSrc["CustomersCallcenter"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersProduct", key, "", RsSrc["CustomersProduct"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersCampaign", key, "", RsSrc["CustomersCampaign"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersAGResult", key, "", RsSrc["CustomersAGResult"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersAGCallDate", key, "", RsSrc["CustomersAGCallDate"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersAGCallTime", key, "", RsSrc["CustomersAGCallTime"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersAGAgent", key, "", RsSrc["CustomersAGAgent"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersAGAgainDate", key, "", RsSrc["CustomersAGAgainDate"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersAGAgainTime", key, "", RsSrc["CustomersAGAgainTime"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersAGRemarks", key, "", RsSrc["CustomersAGRemarks"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersGender", key, "", RsSrc["CustomersGender"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersTitle", key, "", RsSrc["CustomersTitle"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersFirstname", key, "", RsSrc["CustomersFirstname"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersLastname", key, "", RsSrc["CustomersLastname"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersStreet", key, "", RsSrc["CustomersStreet"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersZipCode", key, "", RsSrc["CustomersZipCode"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersState", key, "", RsSrc["CustomersState"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersBirthDate", key, "", RsSrc["CustomersBirthDate"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersEmail", key, "", RsSrc["CustomersEmail"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersLotto", key, "", RsSrc["CustomersLotto"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersPass", key, "", RsSrc["CustomersPass"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersBankName", key, "", RsSrc["CustomersBankName"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersBankCode", key, "", RsSrc["CustomersBankCode"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersAccountNumber", key, "", RsSrc["CustomersAccountNumber"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersAccountOwner", key, "", RsSrc["CustomersAccountOwner"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersPayAmount", key, "", RsSrc["CustomersPayAmount"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersPayMonthPeriod", key, "", RsSrc["CustomersPayMonthPeriod"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersIDNumber", key, "", RsSrc["CustomersIDNumber"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersIDCity", key, "", RsSrc["CustomersIDCity"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersIDDate", key, "", RsSrc["CustomersIDDate"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersHasDog", key, "", RsSrc["CustomersHasDog"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersDogsName", key, "", RsSrc["CustomersDogsName"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersOpenDateTime", key, "", RsSrc["CustomersOpenDateTime"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersOpenedBy", key, "", RsSrc["CustomersOpenedBy"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersModifiedDateTime", key, "", RsSrc["CustomersModifiedDateTime"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersModifiedBy", key, "", RsSrc["CustomersModifiedBy"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersLastIP", key, "", RsSrc["CustomersLastIP"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersCCAdmin", key, "", RsSrc["CustomersCCAdmin"]);
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrptnm, usrwrk, action, table, "CustomersAddedDate", key, "", RsSrc["CustomersAddedDate"]);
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

		//
        // Form Custom Validate event
        // Return error message in CustomError
        //
		public bool Form_CustomValidate(ref string CustomError) {
			// Returns true and leaves CustomError unchanged.
			return true;
        }
	} // End page class
}
