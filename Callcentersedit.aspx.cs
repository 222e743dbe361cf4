/*
 * Serves the edit form for a single Callcenters record. On each load the outer page builds a
 * cCallcenters_edit object, runs its Page_Init (login, edit right and user ID checks), then its
 * Page_Main, and disposes it on unload. Page_Main reads the record key from the query string; when
 * the posted form carries a_edit with action "U", EditRow rejects a duplicate code or name, lets
 * Row_Updating veto, updates the row and audits each changed field it wrote. On first display, or
 * after a failed save, LoadRow reads the row and RenderRow builds the form's display and dropdown
 * values, while messages wait in session so they outlive the redirect Page_Terminate issues.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;

public partial class Callcentersedit : XTR7_CallcentermaskeCY
{

// Page object
public cCallcenters_edit Callcenters_edit;

//
// Page_Load
//
protected void Page_Load(object sender, EventArgs e)
{
	// The order matters: the page object must exist before Page_Init, and Page_Init may already
	// redirect (expired password, not logged in, no edit right) before any buffering or main
	// processing happens.
	Callcenters_edit = new cCallcenters_edit(this);
	Callcenters_edit.Page_Init();
	// Buffering is switched on before Page_Main writes anything, so that Page_Terminate's
	// Response.Clear can discard partial output before a redirect.
	Response.Buffer = true;
	Response.Cache.SetCacheability(HttpCacheability.NoCache);
	Callcenters_edit.Page_Main();
}

//
// Page_Unload
//
protected void Page_Unload(object sender, EventArgs e)
{
	// The null check covers requests where Page_Load never got as far as creating the page object;
	// Dispose runs Page_Terminate with an empty URL, so it tears down without redirecting.
	if (Callcenters_edit != null) Callcenters_edit.Dispose();
}

/// <summary>
/// Holds all per-request state for the edit page: the Callcenters and Admins table objects (stored
/// on the parent page), the connection, the security and user profile objects, and the posted form.
/// Its methods are called in a fixed order: constructor, Page_Init, Page_Main, and finally Dispose.
/// </summary>
public class cCallcenters_edit : XTR7_CallcentermaskeCY.XTR7Page, IDisposable {

	/// <summary>
	/// Scratch fields shared by the lookup blocks in RenderRow; each block overwrites sSqlWrk,
	/// sWhereWrk, sFilterWrk, drWrk and alwrk before use, so no block can rely on values left by an
	/// earlier one.
	/// </summary>
	private ArrayList RsWrk;
	private DbDataReader drWrk;
	private string sSqlWrk;
	private string sWhereWrk;
	private string sFilterWrk;
	private string[] arwrk;
	private ArrayList alwrk;
	private System.Collections.Specialized.OrderedDictionary odwrk;
	private string[] armultiwrk;

	public string DebugMsg {
		get {
			// The paragraph wrapper is added only when text exists, so an empty debug message
			// renders as nothing rather than an empty paragraph.
			return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
		}
		set {
			// Each assignment appends rather than replaces: setting "a" and then "b" stores "a<br
			// />b", which the getter returns as "<p>a<br />b</p>".
			if (m_DebugMsg != "")
				m_DebugMsg += "<br />" + value;
			else
				m_DebugMsg = value;
		}
	}

	// Message
	public string Message {
		get {
			// The message is kept in session, not in a field, so text set before a Page_Terminate
			// redirect is still there on the page that ShowMessage eventually displays.
			return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
		}
		set {
			// An assignment is appended only when it differs from the whole stored string. Setting
			// "X" twice leaves "X"; setting "Y" next gives "X<br>Y"; setting "X" again then
			// appends, because "X" no longer equals the full stored text.
			if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
				if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
					ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
			} else {
				ew_Session["CallcentermaskeCY_Message"] = value;
			}
		}
	}

	// Show Message
	public void ShowMessage() {
		// The message is copied into a local first so the Message_Showing hook can rewrite or
		// blank it; if the hook leaves an empty string, nothing is written.
		string sMessage = Message;
		Message_Showing(ref sMessage);
		if (sMessage != "") { // Message in Session, display
			ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
		}
		// The session slot is cleared whether or not anything was shown, so a message is displayed
		// at most once.
		ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
	}

	// Page URL
	public string PageUrl {
		get {
			// The result always ends in "?" or "&", so callers can append "name=value" pairs
			// directly; with the token enabled it reads like "page.aspx?t=<TableVar>&".
			string sPageUrlWrk = ew_CurrentPage() + "?";
			if (Callcenters.UseTokenInUrl)
				sPageUrlWrk += "t=" + Callcenters.TableVar + "&"; // add page token
			return sPageUrlWrk;
		}
	}

	// Validate page request
	public bool IsPageRequest() {
		// When tokens are in use, a request belongs to this page only if its "t" value matches
		// TableVar. A non-empty query string "t" is checked second and therefore overrides the
		// posted form value.
		if (Callcenters.UseTokenInUrl)  {
			bool ispost = false;
			if (ObjForm != null)
				ispost = Callcenters.TableVar == ObjForm.GetValue("t");
			if (ew_Get("t") != "")
				ispost = Callcenters.TableVar == ew_Get("t");
			return ispost;
		} else {
			// Without tokens, every request is treated as aimed at this page.
			return true;
		}
	}

	public Callcentersedit AspNetPage { // AspNetPage
		// Casts the stored parent page back to the concrete page class; it is valid only because
		// the outer page passes itself into the constructor.
		get { return (Callcentersedit)m_ParentPage; }
	}

	//Page Module name
	public cCallcenters Callcenters { // Callcenters
		// Both table properties read and write through ParentPage, so the objects created in the
		// constructor live on the parent page and are shared with it.
		get { return ParentPage.Callcenters; }
		set { ParentPage.Callcenters = value; }
	}
	public cAdmins Admins { // Admins
		get { return ParentPage.Admins; }
		set { ParentPage.Admins = value; }
	}
	/// <summary>
	/// Link targets start empty; nothing on this page assigns them.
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
	/// <summary>
	/// Backing store for DebugMsg; it must start as "" because the DebugMsg accessors compare it
	/// with "" rather than checking for null.
	/// </summary>
	protected string m_DebugMsg = "";
	public string sDbMasterFilter = "";
	public string sDbDetailFilter = "";

	// Page class constructor
	public cCallcenters_edit(XTR7_CallcentermaskeCY APage) { 
		// Identity values are set first; the language, table and connection objects created below
		// are handed this page object or reached through it.
		m_ParentPage = APage;
		m_Page = this;
		m_PageID = "edit";
		m_PageObjName = "Callcenters_edit";
		m_PageObjTypeName = "cCallcenters_edit";

		// Language object
		Language = new cLanguage((XTR7_CallcentermaskeCY.XTR7Page) this);

		// Table object (Callcenters)
		m_TableName = "Callcenters";

		// The assignment goes through the Callcenters property, so the new table object is stored
		// on ParentPage.
		Callcenters = new cCallcenters((XTR7_CallcentermaskeCY.XTR7Page) this);

		// Table object (Admins)
		Admins = new cAdmins((XTR7_CallcentermaskeCY.XTR7Page) this);

		// Connect to database
		Conn = new cConnection();
	}

	// Page Init
	public void Page_Init() { 
		// The profile is restored from the session string before security runs, so later steps can
		// validate and save it.
		UserProfile = new cUserProfile((XTR7_CallcentermaskeCY.XTR7Page) this); // Initialize user profile
		UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

		// Security
		Security = new cAdvancedSecurity((XTR7_CallcentermaskeCY.XTR7Page) this);

		// Check if Password Expired
		if (Security.IsPasswordExpired())
			Page_Terminate("changepwd.aspx");

		// NOTE: If you remove the next block, make sure you do not allow add/delete/edit.
		if (!Security.IsLoggedIn()) Security.AutoLogin();
		// A second login check follows AutoLogin because AutoLogin may have signed the user in;
		// SaveLastUrl records the current address before the user is sent to login.aspx.
		if (!Security.IsLoggedIn()) {
			Security.SaveLastUrl();
			Page_Terminate("login.aspx");
		}
		// The table permission events bracket the loading of the user level for this table, so
		// CanEdit below reflects whatever those events adjust.
		Security.TablePermission_Loading();
		Security.LoadCurrentUserLevel(TableName);
		Security.TablePermission_Loaded();
		// Without the edit right the user is returned to the list page; the last URL is saved
		// first, as for the login redirect.
		if (!Security.CanEdit) {
			Security.SaveLastUrl();
			Page_Terminate("Callcenterslist.aspx");
		}
		Security.UserID_Loading();
		if (Security.IsLoggedIn()) Security.LoadUserID();
		Security.UserID_Loaded();
		// A logged-in user whose user ID loads as empty is refused with a NoPermission message,
		// which survives the redirect because Message lives in session.
		if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
			Message = Language.Phrase("NoPermission");
			Page_Terminate("Callcenterslist.aspx");
		}
		// The profile is checked against the current session ID; a valid profile is saved for
		// every user except the system admin, while an invalid one only writes a notice and
		// processing continues.
		if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
			if (!Security.IsSysAdmin()) // No need to save for system admin
				UserProfile.SaveProfileToDatabase(CurrentUserName());
		} else {
			HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
		}
		// The form object is created only after all security checks, so posted values are read
		// only for a user who passed them.
		ObjForm = new cFormObj();

		// Page Loading event
		ParentPage.Page_Loading();

		// Page Load event
		Page_Load();
	}

	// Dispose
	public void Dispose() {
		// Dispose is a teardown with no redirect: the empty URL skips the redirect branch of
		// Page_Terminate.
		Page_Terminate("");
	}

	// Page_Terminate
	public void Page_Terminate(string url) { 

		// Page Unload event
		Page_Unload();

		// Page Unloaded event
		ParentPage.Page_Unloaded();

		// Destroy objects
		Conn.Dispose();
		Security = null;
		Callcenters.Dispose();
		Admins.Dispose();
		ObjForm = null;

		// Go to URL if specified
		string sRedirectUrl = url;
		// Page_Redirecting may change or blank the target; an empty string means no redirect at
		// all.
		Page_Redirecting(ref sRedirectUrl);
		if (sRedirectUrl != "") {
			// Clearing the buffered response drops any HTML already produced before the redirect
			// is sent.
			HttpContext.Current.Response.Clear();
			HttpContext.Current.Response.Redirect(sRedirectUrl);
		}
	}

	//
	// Page main process
	//
	public void Page_Main() {

		// The key is taken from the query string only when present; a post without it depends on
		// the key value loaded from the posted form.
		if (ew_Get("CallcentersID") != "") {
			Callcenters.CallcentersID.QueryStringValue = ew_Get("CallcentersID"); // Get primary key from QueryString

		}
		// A non-empty a_edit field marks a postback; its value becomes the action code that the
		// switch below acts on.
		if (ObjForm.GetValue("a_edit") != "") {
			Callcenters.CurrentAction = ObjForm.GetValue("a_edit"); // Get action code
			LoadFormValues(); // Get form values
			// On a validation failure the action is blanked so the switch does nothing, and the
			// stored row is loaded and then overlaid with the posted values, so the user sees
			// their own input alongside the error message.
			if (!ValidateForm()) {
				Callcenters.CurrentAction = ""; // Form error, reset action
				Message = ParentPage.gsFormError;
				Callcenters.EventCancelled = true; // Event cancelled
				LoadRow();
				RestoreFormValues(); // Restore form values
			}
		} else {
			// "I" (a first visit with no post) means: load and show the stored record.
			Callcenters.CurrentAction = "I"; // Display blank record
		}
		// With no current key value there is nothing to edit, so the user is sent back to the list
		// page.
		if (ew_Empty(Callcenters.CallcentersID.CurrentValue)) {
			Page_Terminate("Callcenterslist.aspx"); // Invalid key, return to list
		}

		// Perform action based on action code
		switch (Callcenters.CurrentAction) {
		// A missing row (or a failed read, since LoadRow returns false on any exception) sets a
		// NoRecord message and returns to the list.
		case "I": // Get a record to display
			if (!LoadRow()) { // Load record based on key
				Message = Language.Phrase("NoRecord"); // No record found
				Page_Terminate("Callcenterslist.aspx"); // No matching record, return to list
			}
			break;
		case "U": // Update
			// The flag is set before EditRow so that an email can be sent when the update
			// succeeds.
			Callcenters.SendEmail = true; // Send email on update success
			// On success the user goes to the table's return URL. On failure the row is reloaded
			// from the database and then overwritten with the posted values, in that order, so the
			// form keeps what the user typed.
			if (EditRow()) { // Update record based on key
				Message = Language.Phrase("UpdateSuccess"); // Update success
				string sReturnUrl = Callcenters.ReturnUrl;
				Page_Terminate(sReturnUrl); // Return to caller
			} else {
				Callcenters.EventCancelled = true; // Event cancelled
				LoadRow();
				RestoreFormValues(); // Restore form values if update failed
			}
			break;
		}

		// Render the record
		Callcenters.RowType = EW_ROWTYPE_EDIT; // Render as Edit
		// Every path that gets this far renders in edit mode, including the failure paths that
		// restored the posted values.
		RenderRow();
	}

	// Get upload files
	public void GetUploadFiles() {
	}

	// Load default values
	public void LoadDefaultValues() {
	}

	// Load form values
	public void LoadFormValues() {
		// Each field gets two posted values: the "x_" input as its form value and the "o_" input
		// as its old value.
		Callcenters.CallcentersID.FormValue = ObjForm.GetValue("x_CallcentersID");
		Callcenters.CallcentersID.OldValue = ObjForm.GetValue("o_CallcentersID");
		Callcenters.CallcentersActive.FormValue = ObjForm.GetValue("x_CallcentersActive");
		Callcenters.CallcentersActive.OldValue = ObjForm.GetValue("o_CallcentersActive");
		Callcenters.CallcentersParentID.FormValue = ObjForm.GetValue("x_CallcentersParentID");
		Callcenters.CallcentersParentID.OldValue = ObjForm.GetValue("o_CallcentersParentID");
		Callcenters.CallcentersCode.FormValue = ObjForm.GetValue("x_CallcentersCode");
		Callcenters.CallcentersCode.OldValue = ObjForm.GetValue("o_CallcentersCode");
		Callcenters.CallcentersName.FormValue = ObjForm.GetValue("x_CallcentersName");
		Callcenters.CallcentersName.OldValue = ObjForm.GetValue("o_CallcentersName");
		Callcenters.CallcentersDate.FormValue = ObjForm.GetValue("x_CallcentersDate");
		Callcenters.CallcentersDate.OldValue = ObjForm.GetValue("o_CallcentersDate");
		Callcenters.CallcentersPerson.FormValue = ObjForm.GetValue("x_CallcentersPerson");
		Callcenters.CallcentersPerson.OldValue = ObjForm.GetValue("o_CallcentersPerson");
		Callcenters.CallcentersPhone.FormValue = ObjForm.GetValue("x_CallcentersPhone");
		Callcenters.CallcentersPhone.OldValue = ObjForm.GetValue("o_CallcentersPhone");
		Callcenters.CallcentersEmail.FormValue = ObjForm.GetValue("x_CallcentersEmail");
		Callcenters.CallcentersEmail.OldValue = ObjForm.GetValue("o_CallcentersEmail");
		Callcenters.CallcentersAddress.FormValue = ObjForm.GetValue("x_CallcentersAddress");
		Callcenters.CallcentersAddress.OldValue = ObjForm.GetValue("o_CallcentersAddress");
		Callcenters.CallcentersBank.FormValue = ObjForm.GetValue("x_CallcentersBank");
		Callcenters.CallcentersBank.OldValue = ObjForm.GetValue("o_CallcentersBank");
		Callcenters.CallcentersBankCode.FormValue = ObjForm.GetValue("x_CallcentersBankCode");
		Callcenters.CallcentersBankCode.OldValue = ObjForm.GetValue("o_CallcentersBankCode");
		Callcenters.CallcentersAccount.FormValue = ObjForm.GetValue("x_CallcentersAccount");
		Callcenters.CallcentersAccount.OldValue = ObjForm.GetValue("o_CallcentersAccount");
		Callcenters.CallcentersAdmin.FormValue = ObjForm.GetValue("x_CallcentersAdmin");
		Callcenters.CallcentersAdmin.OldValue = ObjForm.GetValue("o_CallcentersAdmin");
	}

	// Restore form values
	public void RestoreFormValues() {
		// This copies posted values over current values; it must run after LoadRow, which
		// otherwise would replace them with database values.
		Callcenters.CallcentersID.CurrentValue = Callcenters.CallcentersID.FormValue;
		Callcenters.CallcentersActive.CurrentValue = Callcenters.CallcentersActive.FormValue;
		Callcenters.CallcentersParentID.CurrentValue = Callcenters.CallcentersParentID.FormValue;
		Callcenters.CallcentersCode.CurrentValue = Callcenters.CallcentersCode.FormValue;
		Callcenters.CallcentersName.CurrentValue = Callcenters.CallcentersName.FormValue;
		Callcenters.CallcentersDate.CurrentValue = Callcenters.CallcentersDate.FormValue;
		Callcenters.CallcentersPerson.CurrentValue = Callcenters.CallcentersPerson.FormValue;
		Callcenters.CallcentersPhone.CurrentValue = Callcenters.CallcentersPhone.FormValue;
		Callcenters.CallcentersEmail.CurrentValue = Callcenters.CallcentersEmail.FormValue;
		Callcenters.CallcentersAddress.CurrentValue = Callcenters.CallcentersAddress.FormValue;
		Callcenters.CallcentersBank.CurrentValue = Callcenters.CallcentersBank.FormValue;
		Callcenters.CallcentersBankCode.CurrentValue = Callcenters.CallcentersBankCode.FormValue;
		Callcenters.CallcentersAccount.CurrentValue = Callcenters.CallcentersAccount.FormValue;
		Callcenters.CallcentersAdmin.CurrentValue = Callcenters.CallcentersAdmin.FormValue;
	}

	// Load row based on key values
	public bool LoadRow() {
		OdbcDataReader odrRow = null;
		// Row_Selecting receives the key filter by reference and may narrow or replace it before
		// it becomes the table's current filter, from which the SQL is built.
		string sFilter = Callcenters.KeyFilter;

		// Call Row Selecting event
		Callcenters.Row_Selecting(ref sFilter);

		// Load SQL based on filter
		Callcenters.CurrentFilter = sFilter;
		string sSql = Callcenters.SQL;
		try {
			// Only the first matching row is read. The temporary reader is closed in finally on
			// every path, including the early return when there is no row.
			odrRow = Conn.GetTempDataReader(sSql);
			if (!odrRow.Read()) return false;
			LoadRowValues(ref odrRow); // Load row values
			Callcenters.Row_Selected(odrRow); // Call Row Selected event
			return true;
		} catch {
			// Any exception is reported the same way as a missing row: false, with no message set.
			return false;
		} finally {
			Conn.CloseTempDataReader();
		}
	}

	#pragma warning disable 219
	#pragma warning disable 168

	// Load row values from recordset
	public void LoadRowValues(ref System.Data.Odbc.OdbcDataReader RsRow) {
		Callcenters.CallcentersID.DbValue = RsRow["CallcentersID"];
		// The active flag is stored as the string "1" or "0", and RenderRow and EditRow compare
		// against "1".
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

	#pragma warning restore 219
	#pragma warning restore 168

	// Render row values based on field settings
	public void RenderRow() {

		// Call Row Rendering event
		Callcenters.Row_Rendering();

		// Common render codes for all row types
		// CallcentersID

		Callcenters.CallcentersID.CellCssStyle = "";
		// Cell, view and edit attributes of every field are reset before each render, so nothing
		// set during an earlier render carries over.
		Callcenters.CallcentersID.CellCssClass = "";
		Callcenters.CallcentersID.CellAttrs.Clear();
		Callcenters.CallcentersID.ViewAttrs.Clear(); // Clear view attributes
		Callcenters.CallcentersID.EditAttrs.Clear(); // Clear edit attributes
		// CallcentersActive

		Callcenters.CallcentersActive.CellCssStyle = "";
		Callcenters.CallcentersActive.CellCssClass = "";
		Callcenters.CallcentersActive.CellAttrs.Clear();
		Callcenters.CallcentersActive.ViewAttrs.Clear(); // Clear view attributes
		Callcenters.CallcentersActive.EditAttrs.Clear(); // Clear edit attributes
		// CallcentersParentID

		Callcenters.CallcentersParentID.CellCssStyle = "";
		Callcenters.CallcentersParentID.CellCssClass = "";
		Callcenters.CallcentersParentID.CellAttrs.Clear();
		Callcenters.CallcentersParentID.ViewAttrs.Clear(); // Clear view attributes
		Callcenters.CallcentersParentID.EditAttrs.Clear(); // Clear edit attributes
		// CallcentersCode

		Callcenters.CallcentersCode.CellCssStyle = "";
		Callcenters.CallcentersCode.CellCssClass = "";
		Callcenters.CallcentersCode.CellAttrs.Clear();
		Callcenters.CallcentersCode.ViewAttrs.Clear(); // Clear view attributes
		Callcenters.CallcentersCode.EditAttrs.Clear(); // Clear edit attributes
		// CallcentersName

		Callcenters.CallcentersName.CellCssStyle = "";
		Callcenters.CallcentersName.CellCssClass = "";
		Callcenters.CallcentersName.CellAttrs.Clear();
		Callcenters.CallcentersName.ViewAttrs.Clear(); // Clear view attributes
		Callcenters.CallcentersName.EditAttrs.Clear(); // Clear edit attributes
		// CallcentersDate

		Callcenters.CallcentersDate.CellCssStyle = "";
		Callcenters.CallcentersDate.CellCssClass = "";
		Callcenters.CallcentersDate.CellAttrs.Clear();
		Callcenters.CallcentersDate.ViewAttrs.Clear(); // Clear view attributes
		Callcenters.CallcentersDate.EditAttrs.Clear(); // Clear edit attributes
		// CallcentersPerson

		Callcenters.CallcentersPerson.CellCssStyle = "";
		Callcenters.CallcentersPerson.CellCssClass = "";
		Callcenters.CallcentersPerson.CellAttrs.Clear();
		Callcenters.CallcentersPerson.ViewAttrs.Clear(); // Clear view attributes
		Callcenters.CallcentersPerson.EditAttrs.Clear(); // Clear edit attributes
		// CallcentersPhone

		Callcenters.CallcentersPhone.CellCssStyle = "";
		Callcenters.CallcentersPhone.CellCssClass = "";
		Callcenters.CallcentersPhone.CellAttrs.Clear();
		Callcenters.CallcentersPhone.ViewAttrs.Clear(); // Clear view attributes
		Callcenters.CallcentersPhone.EditAttrs.Clear(); // Clear edit attributes
		// CallcentersEmail

		Callcenters.CallcentersEmail.CellCssStyle = "";
		Callcenters.CallcentersEmail.CellCssClass = "";
		Callcenters.CallcentersEmail.CellAttrs.Clear();
		Callcenters.CallcentersEmail.ViewAttrs.Clear(); // Clear view attributes
		Callcenters.CallcentersEmail.EditAttrs.Clear(); // Clear edit attributes
		// CallcentersAddress

		Callcenters.CallcentersAddress.CellCssStyle = "";
		Callcenters.CallcentersAddress.CellCssClass = "";
		Callcenters.CallcentersAddress.CellAttrs.Clear();
		Callcenters.CallcentersAddress.ViewAttrs.Clear(); // Clear view attributes
		Callcenters.CallcentersAddress.EditAttrs.Clear(); // Clear edit attributes
		// CallcentersBank

		Callcenters.CallcentersBank.CellCssStyle = "";
		Callcenters.CallcentersBank.CellCssClass = "";
		Callcenters.CallcentersBank.CellAttrs.Clear();
		Callcenters.CallcentersBank.ViewAttrs.Clear(); // Clear view attributes
		Callcenters.CallcentersBank.EditAttrs.Clear(); // Clear edit attributes
		// CallcentersBankCode

		Callcenters.CallcentersBankCode.CellCssStyle = "";
		Callcenters.CallcentersBankCode.CellCssClass = "";
		Callcenters.CallcentersBankCode.CellAttrs.Clear();
		Callcenters.CallcentersBankCode.ViewAttrs.Clear(); // Clear view attributes
		Callcenters.CallcentersBankCode.EditAttrs.Clear(); // Clear edit attributes
		// CallcentersAccount

		Callcenters.CallcentersAccount.CellCssStyle = "";
		Callcenters.CallcentersAccount.CellCssClass = "";
		Callcenters.CallcentersAccount.CellAttrs.Clear();
		Callcenters.CallcentersAccount.ViewAttrs.Clear(); // Clear view attributes
		Callcenters.CallcentersAccount.EditAttrs.Clear(); // Clear edit attributes
		// CallcentersAdmin

		Callcenters.CallcentersAdmin.CellCssStyle = "";
		Callcenters.CallcentersAdmin.CellCssClass = "";
		Callcenters.CallcentersAdmin.CellAttrs.Clear();
		Callcenters.CallcentersAdmin.ViewAttrs.Clear(); // Clear view attributes
		Callcenters.CallcentersAdmin.EditAttrs.Clear(); // Clear edit attributes

		//
		// Render view codes
		//

		if (Callcenters.RowType == EW_ROWTYPE_VIEW) { // View row

			// CallcentersID
			Callcenters.CallcentersID.ViewValue = Callcenters.CallcentersID.CurrentValue;
			Callcenters.CallcentersID.CssStyle = "";
			Callcenters.CallcentersID.CssClass = "";
			Callcenters.CallcentersID.ViewCustomAttributes = "";

			// CallcentersActive
			if (Convert.ToString(Callcenters.CallcentersActive.CurrentValue) == "1") {
				// In view mode the flag shows as "+" when the current value is the string "1" and
				// as "-" for anything else, including an empty value.
				Callcenters.CallcentersActive.ViewValue = "+";
			} else {
				Callcenters.CallcentersActive.ViewValue = "-";
			}
			Callcenters.CallcentersActive.CssStyle = "font-weight:bold;text-align:center;";
			Callcenters.CallcentersActive.CssClass = "";
			Callcenters.CallcentersActive.ViewCustomAttributes = "";

			// CallcentersParentID
			if (ew_NotEmpty(Callcenters.CallcentersParentID.CurrentValue)) {
				// The parent's name is looked up by its ID, e.g. a parent ID of 5 yields "SELECT
				// [CallcentersName] FROM [dbo].[Callcenters] WHERE ([CallcentersParentID] < 2 OR
				// [CallcentersID] = 1) AND ([CallcentersID] = 5) ORDER BY [CallcentersName] Asc".
				sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(Callcenters.CallcentersParentID.CurrentValue) + "";
			sSqlWrk = "SELECT [CallcentersName] FROM [dbo].[Callcenters]";
			sWhereWrk = "";
			// With sWhereWrk just reset to "", this guard adds nothing; the fixed condition always
			// opens the WHERE clause.
			if (sWhereWrk != "") sWhereWrk += " AND ";
			sWhereWrk += "([CallcentersParentID] < 2 OR [CallcentersID] = 1)";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [CallcentersName] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
					Callcenters.CallcentersParentID.ViewValue = drWrk["CallcentersName"];
				} else {
					// If the lookup finds no row, the raw parent ID is displayed instead of a
					// name.
					Callcenters.CallcentersParentID.ViewValue = Callcenters.CallcentersParentID.CurrentValue;
				}
				Conn.CloseTempDataReader();
			} else {
				Callcenters.CallcentersParentID.ViewValue = DBNull.Value;
			}
			// An empty parent leaves DBNull in the view value, which Convert.ToString turns into
			// "", so the uppercase step yields an empty string rather than failing.
			Callcenters.CallcentersParentID.ViewValue = Convert.ToString(Callcenters.CallcentersParentID.ViewValue).ToUpper(); // UCase
			Callcenters.CallcentersParentID.CssStyle = "";
			Callcenters.CallcentersParentID.CssClass = "";
			Callcenters.CallcentersParentID.ViewCustomAttributes = "";

			// CallcentersCode
			Callcenters.CallcentersCode.ViewValue = Callcenters.CallcentersCode.CurrentValue;
			Callcenters.CallcentersCode.ViewValue = Convert.ToString(Callcenters.CallcentersCode.ViewValue).ToUpper(); // UCase
			Callcenters.CallcentersCode.CssStyle = "";
			Callcenters.CallcentersCode.CssClass = "";
			Callcenters.CallcentersCode.ViewCustomAttributes = "";

			// CallcentersName
			Callcenters.CallcentersName.ViewValue = Callcenters.CallcentersName.CurrentValue;
			Callcenters.CallcentersName.ViewValue = Convert.ToString(Callcenters.CallcentersName.ViewValue).ToUpper(); // UCase
			Callcenters.CallcentersName.CssStyle = "";
			Callcenters.CallcentersName.CssClass = "";
			Callcenters.CallcentersName.ViewCustomAttributes = "";

			// CallcentersDate
			Callcenters.CallcentersDate.ViewValue = Callcenters.CallcentersDate.CurrentValue;
			// The date is shown through ew_FormatDateTime with format code 7, the same code the
			// edit branch uses.
			Callcenters.CallcentersDate.ViewValue = ew_FormatDateTime(Callcenters.CallcentersDate.ViewValue, 7);
			Callcenters.CallcentersDate.CssStyle = "";
			Callcenters.CallcentersDate.CssClass = "";
			Callcenters.CallcentersDate.ViewCustomAttributes = "";

			// CallcentersPerson
			Callcenters.CallcentersPerson.ViewValue = Callcenters.CallcentersPerson.CurrentValue;
			Callcenters.CallcentersPerson.ViewValue = Convert.ToString(Callcenters.CallcentersPerson.ViewValue).ToUpper(); // UCase
			Callcenters.CallcentersPerson.CssStyle = "";
			Callcenters.CallcentersPerson.CssClass = "";
			Callcenters.CallcentersPerson.ViewCustomAttributes = "";

			// CallcentersPhone
			Callcenters.CallcentersPhone.ViewValue = Callcenters.CallcentersPhone.CurrentValue;
			Callcenters.CallcentersPhone.ViewValue = Convert.ToString(Callcenters.CallcentersPhone.ViewValue).Trim(); // Trim
			Callcenters.CallcentersPhone.CssStyle = "";
			Callcenters.CallcentersPhone.CssClass = "";
			Callcenters.CallcentersPhone.ViewCustomAttributes = "";

			// CallcentersEmail
			Callcenters.CallcentersEmail.ViewValue = Callcenters.CallcentersEmail.CurrentValue;
			Callcenters.CallcentersEmail.ViewValue = Convert.ToString(Callcenters.CallcentersEmail.ViewValue).ToLower(); // LCase
			Callcenters.CallcentersEmail.CssStyle = "";
			Callcenters.CallcentersEmail.CssClass = "";
			Callcenters.CallcentersEmail.ViewCustomAttributes = "";

			// CallcentersAddress
			Callcenters.CallcentersAddress.ViewValue = Callcenters.CallcentersAddress.CurrentValue;
			Callcenters.CallcentersAddress.ViewValue = Convert.ToString(Callcenters.CallcentersAddress.ViewValue).Trim(); // Trim
			Callcenters.CallcentersAddress.CssStyle = "";
			Callcenters.CallcentersAddress.CssClass = "";
			Callcenters.CallcentersAddress.ViewCustomAttributes = "";

			// CallcentersBank
			Callcenters.CallcentersBank.ViewValue = Callcenters.CallcentersBank.CurrentValue;
			Callcenters.CallcentersBank.ViewValue = Convert.ToString(Callcenters.CallcentersBank.ViewValue).ToUpper(); // UCase
			Callcenters.CallcentersBank.CssStyle = "";
			Callcenters.CallcentersBank.CssClass = "";
			Callcenters.CallcentersBank.ViewCustomAttributes = "";

			// CallcentersBankCode
			Callcenters.CallcentersBankCode.ViewValue = Callcenters.CallcentersBankCode.CurrentValue;
			Callcenters.CallcentersBankCode.ViewValue = Convert.ToString(Callcenters.CallcentersBankCode.ViewValue).Trim(); // Trim
			Callcenters.CallcentersBankCode.CssStyle = "";
			Callcenters.CallcentersBankCode.CssClass = "";
			Callcenters.CallcentersBankCode.ViewCustomAttributes = "";

			// CallcentersAccount
			Callcenters.CallcentersAccount.ViewValue = Callcenters.CallcentersAccount.CurrentValue;
			Callcenters.CallcentersAccount.ViewValue = Convert.ToString(Callcenters.CallcentersAccount.ViewValue).Trim(); // Trim
			Callcenters.CallcentersAccount.CssStyle = "";
			Callcenters.CallcentersAccount.CssClass = "";
			Callcenters.CallcentersAccount.ViewCustomAttributes = "";

			// CallcentersAdmin
			if (ew_NotEmpty(Callcenters.CallcentersAdmin.CurrentValue)) {
				sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Callcenters.CallcentersAdmin.CurrentValue) + "";
			sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
			sWhereWrk = "";
			if (sWhereWrk != "") sWhereWrk += " AND ";
			// The admin lookup's WHERE clause depends on the user level: level "-1" gets a fixed
			// condition, any other level is limited to rows tied to CurrentUserID(), either by
			// parent or by its own ID.
			if (ew_SameStr(CurrentUserLevel(), "-1")) {
			sWhereWrk += "([AdminsLevel] < 2 AND [AdminsID] <> 0)";
			} else {
			sWhereWrk += "([AdminsLevel] = 1 AND ([AdminsParentID] = " + CurrentUserID() + " OR [AdminsID] = " + CurrentUserID() + "))";
			}
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
					Callcenters.CallcentersAdmin.ViewValue = drWrk["AdminsName"];
				} else {
					// As with the parent lookup, a missing admin row falls back to showing the raw
					// ID.
					Callcenters.CallcentersAdmin.ViewValue = Callcenters.CallcentersAdmin.CurrentValue;
				}
				Conn.CloseTempDataReader();
			} else {
				Callcenters.CallcentersAdmin.ViewValue = DBNull.Value;
			}
			Callcenters.CallcentersAdmin.ViewValue = Convert.ToString(Callcenters.CallcentersAdmin.ViewValue).ToUpper(); // UCase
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
			if (!Convert.IsDBNull(Callcenters.CallcentersID.CurrentValue)) {
				// The name links to the record ID, using the ID's view value if non-empty and its
				// current value otherwise; during an export it becomes a full URL.
				Callcenters.CallcentersName.HrefValue = ew_NotEmpty(Callcenters.CallcentersID.ViewValue) ? Convert.ToString(Callcenters.CallcentersID.ViewValue) : Convert.ToString(Callcenters.CallcentersID.CurrentValue); // Reload url
				if (Callcenters.Export != "") Callcenters.CallcentersName.HrefValue = ew_ConvertFullUrl(Convert.ToString(Callcenters.CallcentersName.HrefValue));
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
		} else if (Callcenters.RowType == EW_ROWTYPE_EDIT) { // Edit row

			// CallcentersID
			Callcenters.CallcentersID.EditCustomAttributes = "";
			Callcenters.CallcentersID.EditValue = Callcenters.CallcentersID.CurrentValue;
			Callcenters.CallcentersID.CssStyle = "";
			Callcenters.CallcentersID.CssClass = "";
			Callcenters.CallcentersID.ViewCustomAttributes = "";

			// CallcentersActive
			Callcenters.CallcentersActive.EditCustomAttributes = "";
		// The active dropdown gets two options, each an ordered dictionary with the stored value
		// under key "0" and the label under key "1": "1"/"+" and "0"/"-".
		alwrk = new ArrayList();
		odwrk = new System.Collections.Specialized.OrderedDictionary();
		odwrk.Add("0", "1");
		odwrk.Add("1", "+");
		alwrk.Add(odwrk);
		odwrk = new System.Collections.Specialized.OrderedDictionary();
		odwrk.Add("0", "0");
		odwrk.Add("1", "-");
		alwrk.Add(odwrk);
	Callcenters.CallcentersActive.EditValue = alwrk;

	// CallcentersParentID
		Callcenters.CallcentersParentID.EditCustomAttributes = "";
			sFilterWrk = "";
			// The parent dropdown selects the ID and name plus two empty placeholder columns; the
			// user ID filter is added to the WHERE clause before it is attached.
			sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [dbo].[Callcenters]";
			sWhereWrk = "";
			if (sWhereWrk != "") sWhereWrk += " AND ";
			sWhereWrk += "([CallcentersParentID] < 2)";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk); // Add user ID filter
			if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [CallcentersName] Asc";
			alwrk = Conn.GetRows(sSqlWrk);
			// A first option with value "" and the PleaseSelect label is inserted at index 0,
			// ahead of the database rows, so the list can show no choice.
			alwrk.Insert(0, new System.Collections.Specialized.OrderedDictionary());
	((System.Collections.Specialized.OrderedDictionary) alwrk[0]).Add("0", "");
	((System.Collections.Specialized.OrderedDictionary) alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
	Callcenters.CallcentersParentID.EditValue = alwrk;

	// CallcentersCode
		Callcenters.CallcentersCode.EditCustomAttributes = "";
		// Free-text values are HTML-encoded before they are placed in the edit inputs.
		Callcenters.CallcentersCode.EditValue = ew_HtmlEncode(Callcenters.CallcentersCode.CurrentValue);

	// CallcentersName
		Callcenters.CallcentersName.EditCustomAttributes = "";
		Callcenters.CallcentersName.EditValue = ew_HtmlEncode(Callcenters.CallcentersName.CurrentValue);

	// CallcentersDate
		Callcenters.CallcentersDate.EditCustomAttributes = "";
		// The date is formatted with code 7 to match the view branch, so a value redisplayed after
		// a failed save keeps the same layout.
		Callcenters.CallcentersDate.EditValue = ew_FormatDateTime(Callcenters.CallcentersDate.CurrentValue, 7);

	// CallcentersPerson
		Callcenters.CallcentersPerson.EditCustomAttributes = "";
		Callcenters.CallcentersPerson.EditValue = ew_HtmlEncode(Callcenters.CallcentersPerson.CurrentValue);

	// CallcentersPhone
		Callcenters.CallcentersPhone.EditCustomAttributes = "";
		Callcenters.CallcentersPhone.EditValue = ew_HtmlEncode(Callcenters.CallcentersPhone.CurrentValue);

	// CallcentersEmail
		Callcenters.CallcentersEmail.EditCustomAttributes = "";
		Callcenters.CallcentersEmail.EditValue = ew_HtmlEncode(Callcenters.CallcentersEmail.CurrentValue);

	// CallcentersAddress
		Callcenters.CallcentersAddress.EditCustomAttributes = "";
		Callcenters.CallcentersAddress.EditValue = ew_HtmlEncode(Callcenters.CallcentersAddress.CurrentValue);

	// CallcentersBank
		Callcenters.CallcentersBank.EditCustomAttributes = "";
		Callcenters.CallcentersBank.EditValue = ew_HtmlEncode(Callcenters.CallcentersBank.CurrentValue);

	// CallcentersBankCode
		Callcenters.CallcentersBankCode.EditCustomAttributes = "";
		Callcenters.CallcentersBankCode.EditValue = ew_HtmlEncode(Callcenters.CallcentersBankCode.CurrentValue);

	// CallcentersAccount
		Callcenters.CallcentersAccount.EditCustomAttributes = "";
		Callcenters.CallcentersAccount.EditValue = ew_HtmlEncode(Callcenters.CallcentersAccount.CurrentValue);

	// CallcentersAdmin
		Callcenters.CallcentersAdmin.EditCustomAttributes = "";

		// For a logged-in user who is not admin, the list holds only ID and name, with no
		// placeholder option and no Admins user ID filter. Otherwise the list is built with
		// placeholder columns, the Admins user ID filter and a PleaseSelect first option.
		if (!Security.IsAdmin() && Security.IsLoggedIn()) {
			sFilterWrk = "";
			sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [Admins]";
			sWhereWrk = "";
			if (sWhereWrk != "") sWhereWrk += " AND ";
			if (ew_SameStr(CurrentUserLevel(), "-1")) {
			sWhereWrk += "([AdminsLevel] < 2 AND [AdminsID] <> 0)";
			} else {
			sWhereWrk += "([AdminsLevel] = 1 AND ([AdminsParentID] = " + CurrentUserID() + " OR [AdminsID] = " + CurrentUserID() + "))";
			}
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
		Callcenters.CallcentersAdmin.EditValue = Conn.GetRows(sSqlWrk);
		} else {
			sFilterWrk = "";
			sSqlWrk = "SELECT [AdminsID], [AdminsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Admins]";
			sWhereWrk = "";
			if (sWhereWrk != "") sWhereWrk += " AND ";
			if (ew_SameStr(CurrentUserLevel(), "-1")) {
			sWhereWrk += "([AdminsLevel] < 2 AND [AdminsID] <> 0)";
			} else {
			sWhereWrk += "([AdminsLevel] = 1 AND ([AdminsParentID] = " + CurrentUserID() + " OR [AdminsID] = " + CurrentUserID() + "))";
			}
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			sWhereWrk = Admins.AddUserIDFilter(sWhereWrk); // Add user ID filter
			if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
			alwrk = Conn.GetRows(sSqlWrk);
			alwrk.Insert(0, new System.Collections.Specialized.OrderedDictionary());
	((System.Collections.Specialized.OrderedDictionary) alwrk[0]).Add("0", "");
	((System.Collections.Specialized.OrderedDictionary) alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
	Callcenters.CallcentersAdmin.EditValue = alwrk;
		}

			// CallcentersID
			Callcenters.CallcentersID.HrefValue = "";

			// CallcentersActive
			Callcenters.CallcentersActive.HrefValue = "";

			// CallcentersParentID
			Callcenters.CallcentersParentID.HrefValue = "";

			// CallcentersCode
			Callcenters.CallcentersCode.HrefValue = "";

			// CallcentersName
			if (!Convert.IsDBNull(Callcenters.CallcentersID.CurrentValue)) {
				// In edit mode the link uses the ID's edit value when non-empty, falling back to
				// its current value.
				Callcenters.CallcentersName.HrefValue = ew_NotEmpty(Callcenters.CallcentersID.EditValue) ? Convert.ToString(Callcenters.CallcentersID.EditValue) : Convert.ToString(Callcenters.CallcentersID.CurrentValue); // Reload url
				if (Callcenters.Export != "") Callcenters.CallcentersName.HrefValue = ew_ConvertFullUrl(Convert.ToString(Callcenters.CallcentersName.HrefValue));
			} else {
				Callcenters.CallcentersName.HrefValue = "";
			}

			// CallcentersDate
			Callcenters.CallcentersDate.HrefValue = "";

			// CallcentersPerson
			Callcenters.CallcentersPerson.HrefValue = "";

			// CallcentersPhone
			Callcenters.CallcentersPhone.HrefValue = "";

			// CallcentersEmail
			Callcenters.CallcentersEmail.HrefValue = "";

			// CallcentersAddress
			Callcenters.CallcentersAddress.HrefValue = "";

			// CallcentersBank
			Callcenters.CallcentersBank.HrefValue = "";

			// CallcentersBankCode
			Callcenters.CallcentersBankCode.HrefValue = "";

			// CallcentersAccount
			Callcenters.CallcentersAccount.HrefValue = "";

			// CallcentersAdmin
			Callcenters.CallcentersAdmin.HrefValue = "";
		}
		// Row_Rendered is skipped only for the aggregate-init row type; the view and edit rows
		// rendered here always trigger it.
		if (Callcenters.RowType != EW_ROWTYPE_AGGREGATEINIT)
			Callcenters.Row_Rendered();
	}

	// Validate form
	public bool ValidateForm() {

		// Initialize form error message
		ParentPage.gsFormError = "";

		// Return validate result
		return (ParentPage.gsFormError == "");
	}

	// Update record based on key values
	public bool EditRow()
	{
		bool EditRow = false;
		OdbcDataReader odrEdit = null;
		OdbcDataReader rsChk = null;
		OrderedDictionary rsOld = null;
		OrderedDictionary rsNew = new OrderedDictionary();
		// The key filter is kept here because CurrentFilter is overwritten by the duplicate checks
		// and has to be restored before the stored row is read.
		string sSql = Callcenters.KeyFilter;

		// Check for duplicate values on index field(s)
		string sFilterChk;
		// The duplicate check runs only for a non-empty code and excludes the record being edited:
		// if the key filter were "[CallcentersID] = 5", the filter reads "([CallcentersCode] =
		// 'AB') AND NOT ([CallcentersID] = 5)".
		if (ew_NotEmpty(Callcenters.CallcentersCode.CurrentValue)) {
			sFilterChk = "([CallcentersCode] = '" + ew_AdjustSql(Callcenters.CallcentersCode.CurrentValue) + "')";
			sFilterChk += " AND NOT (" + sSql + ")";
			Callcenters.CurrentFilter = sFilterChk;
			string sSqlChk = Callcenters.SQL;
			try {
				rsChk = Conn.GetDataReader(sSqlChk);
				if (rsChk.Read()) {
					// The DupIndex phrase gets the field name in place of %f and the HTML-encoded
					// value in place of %v.
					string sIdxErrMsg = Language.Phrase("DupIndex").Replace("%f", "CallcentersCode");
					sIdxErrMsg = sIdxErrMsg.Replace("%v", ew_HtmlEncode(Convert.ToString(Callcenters.CallcentersCode.CurrentValue)));
					Message = sIdxErrMsg;
					return false;
				}
			} catch (Exception ex) {
				// A failed query blocks the update and shows the exception text as the message;
				// the reader is still closed in finally.
				Message = ex.Message;
				return false;
			} finally {
				if (rsChk != null) {rsChk.Close(); rsChk.Dispose();}
			}
		}
		// The same exclusive duplicate check is repeated for the name; the code check runs first,
		// so when both collide only the code error is reported.
		if (ew_NotEmpty(Callcenters.CallcentersName.CurrentValue)) {
			sFilterChk = "([CallcentersName] = '" + ew_AdjustSql(Callcenters.CallcentersName.CurrentValue) + "')";
			sFilterChk += " AND NOT (" + sSql + ")";
			Callcenters.CurrentFilter = sFilterChk;
			string sSqlChk = Callcenters.SQL;
			try {
				rsChk = Conn.GetDataReader(sSqlChk);
				if (rsChk.Read()) {
					string sIdxErrMsg = Language.Phrase("DupIndex").Replace("%f", "CallcentersName");
					sIdxErrMsg = sIdxErrMsg.Replace("%v", ew_HtmlEncode(Convert.ToString(Callcenters.CallcentersName.CurrentValue)));
					Message = sIdxErrMsg;
					return false;
				}
			} catch (Exception ex) {
				Message = ex.Message;
				return false;
			} finally {
				if (rsChk != null) {rsChk.Close(); rsChk.Dispose();}
			}
		}

		// Load DbFields into rsEdit
		Callcenters.CurrentFilter = sSql;
		string sOldQuery = Callcenters.SQL;
		try {
			odrEdit = Conn.GetDataReader(sOldQuery);
		} catch (Exception e) {
			Message = e.Message;
			return false;
		}
		// If the key no longer matches a row, the method returns false with no message of its own.
		if (!odrEdit.Read()) {
			odrEdit.Close();
			return false; // Update Failed
		} else {
			try {

				// Save old values
				rsOld = Conn.GetRow(ref odrEdit);

				// Fields CallcentersActive and CallcentersCode - (disableAdd) Or (disableEdit And Not AllowDisabledFields)
				if (ew_SameStr(CurrentUserLevel(), "-1")) {
					Callcenters.CallcentersActive.SetDbValue(ref rsNew, ew_SameStr(Callcenters.CallcentersActive.CurrentValue, "1"), false, false);
					Callcenters.CallcentersCode.SetDbValue(ref rsNew, Callcenters.CallcentersCode.CurrentValue, DBNull.Value, false);
				}

				// Field CallcentersParentID


				// Field CallcentersName - (disableAdd) Or (disableEdit)


				// Field CallcentersDate - (((disableAdd) Or (disableEdit) Or (disableEdit)) And Not AllowDisabledFields)


				// Field CallcentersPerson
				Callcenters.CallcentersPerson.SetDbValue(ref rsNew, Callcenters.CallcentersPerson.CurrentValue, DBNull.Value, false);

				// Field CallcentersPhone
				Callcenters.CallcentersPhone.SetDbValue(ref rsNew, Callcenters.CallcentersPhone.CurrentValue, DBNull.Value, false);

				// Field CallcentersEmail
				Callcenters.CallcentersEmail.SetDbValue(ref rsNew, Callcenters.CallcentersEmail.CurrentValue, DBNull.Value, false);

				// Field CallcentersAddress
				Callcenters.CallcentersAddress.SetDbValue(ref rsNew, Callcenters.CallcentersAddress.CurrentValue, DBNull.Value, false);

				// Field CallcentersBank
				Callcenters.CallcentersBank.SetDbValue(ref rsNew, Callcenters.CallcentersBank.CurrentValue, DBNull.Value, false);

				// Field CallcentersBankCode
				Callcenters.CallcentersBankCode.SetDbValue(ref rsNew, Callcenters.CallcentersBankCode.CurrentValue, DBNull.Value, false);

				// Field CallcentersAccount
				Callcenters.CallcentersAccount.SetDbValue(ref rsNew, Callcenters.CallcentersAccount.CurrentValue, DBNull.Value, false);

				// Field CallcentersAdmin - (disableAdd) Or (disableEdit)

			} catch (Exception ex) {
				// A failure while copying values closes the reader and cancels the update, with
				// the exception text as the message.
				Message = ex.Message;
				odrEdit.Close(); // Close recordset
				return false;
			}
			odrEdit.Close(); // Close recordset

		// Call Row Updating event
		bool bUpdateRow = Callcenters.Row_Updating(rsOld, ref rsNew);
		if (bUpdateRow) {

			// Update current values
				try {
					Callcenters.Update(ref rsNew);
					EditRow = true; // Update Successful
				} catch (Exception ex) {
					Message = ex.Message;
					EditRow = false;
				}
			} else {
				// A cancel message set by the event is shown once and then cleared; without one,
				// the generic UpdateCancelled phrase is used.
				if (Callcenters.CancelMessage != "") {
					Message = Callcenters.CancelMessage;
					Callcenters.CancelMessage = "";
				} else {
					Message = Language.Phrase("UpdateCancelled");
				}
				EditRow = false;
			}
		}
		// The Row_Updated event and the audit trail run only after a successful update, both with
		// the old row and the values actually written.
		if (EditRow)
			Callcenters.Row_Updated(rsOld, rsNew); // Call Row_Updated event
		if (EditRow) // Write Audit Trail
			WriteAuditTrailOnEdit(rsOld, rsNew);
		return EditRow;
	}

	// Write Audit Trail (dummy(s) for add/update/delete)
	public void WriteAuditTrailDummy(string typ) {
		string table = "Callcenters";
		string usr = "log";
		DateTime dt = DateTime.Now;
		// The entry ID is the local time as a 14-digit string (year, month, day, hour, minute,
		// second), so entries written within the same second share an ID.
		string id = dt.ToString("yyyyMMddHHmmss");
		string scriptname = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
		string user = Convert.ToString(CurrentUserID());
		string action = typ;
		ew_WriteAuditTrail(usr, id, scriptname, user, action, table, ew_CurrentUserIP(), "","", "");
	}

	// Write Audit Trail (edit page)
	public void WriteAuditTrailOnEdit(OrderedDictionary RsOld, OrderedDictionary RsNew) {
		string table = "Callcenters";

		// Get key value
		string strkey = "";
		// The key string is built comma-separated; with the single key field here it is just the
		// old row's CallcentersID.
		if (strkey != "") strkey += ",";
		strkey += Convert.ToString(RsOld["CallcentersID"]);
		string usr = "log";
		string action = "U";
		DateTime dt = DateTime.Now;
		string id = dt.ToString("yyyyMMddHHmmss");
		string scriptname = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
		string user = Convert.ToString(CurrentUserID());
		// Only field names in rsNew are audited, i.e. those EditRow wrote, not every column of the
		// table.
		string[] keyarr = new string[RsNew.Count];   // Get new record key values
		RsNew.Keys.CopyTo(keyarr, 0);
		foreach (string fldname in keyarr) {
			cField fld = Callcenters.FieldByName(fldname);
			// Fields the table object doesn't know, and GUID or "other" typed fields, are skipped.
			if (fld != null && fld.FldDataType != EW_DATATYPE_GUID && fld.FldDataType != EW_DATATYPE_OTHER) {

				// Get old/new value
				object oldvalue = RsOld[fldname];
				object newvalue = RsNew[fldname];
				bool bValueChanged;   // Check if value changed
				if (fld.FldDataType == EW_DATATYPE_DATE) { // Date field
					// Dates are compared as strings formatted with code 8, so two values that
					// format the same count as unchanged.
					bValueChanged = !ew_SameStr(ew_FormatDateTime(oldvalue, 8), ew_FormatDateTime(newvalue, 8));
				} else {
					bValueChanged = !ew_CompareValue(oldvalue, newvalue);
				}
				if (bValueChanged) {
					object key = strkey;
					// One entry is written per changed field, all sharing the same timestamp ID,
					// user and key.
					ew_WriteAuditTrail(usr, id, scriptname, user, action, table, fldname, key, oldvalue, newvalue);
				}
			}
		}
	}
	/// <summary>
	/// Page_Load
	/// </summary>
	public void Page_Load() 
	{

	}

	/// <summary>
	/// Page_Unload
	/// </summary>
	public void Page_Unload() 
	{

	}

	/// <summary>
	/// Page_Redirecting
	/// </summary>
	public void Page_Redirecting(ref string url) 
	{

	}

	/// <summary>
	/// Message_Showing
	/// </summary>
	public void Message_Showing(ref string msg)
	{

	}

	/// <summary>
	/// Form_CustomValidate
	/// </summary>
	public bool Form_CustomValidate(ref string CustomError) 
	{

		// Return error message in Form, if any.
		// return true to keep processing, return false to terminate process.
		return true;
	}
}
}
