/*
 * Serves the edit form for one Products record. The ASP.NET page's Page_Load creates a
 * cProducts_edit and calls Page_Init, which runs the security checks and can redirect, and then
 * Page_Main. Page_Main reads ProductsID from the query string and treats a posted a_edit value as
 * the action code. It then either loads the row for display ("I") or writes the posted values back
 * ("U"), and finally renders edit controls. The table objects live on the parent page. Messages
 * build up in session so they survive a redirect. Page_Terminate releases the connection and table
 * objects and optionally redirects.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Collections;
using System.Collections.Specialized;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Web;
using System.Web.SessionState;

public partial class Productsedit : XTR7_CallcentermaskeCY, IRequiresSessionState { // Class

	// Page object
	public cProducts_edit Products_edit;

	// Page_Load
	protected void Page_Load(object sender, EventArgs e)
	{
		// A new page object is built on each request; Page_Init runs before Page_Main so a failed
		// login or permission check can redirect first.
		Products_edit = new cProducts_edit(this);
		Products_edit.Page_Init();
		// Buffering the output lets Page_Terminate clear anything already written before it
		// redirects.
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		Products_edit.Page_Main();
	}

	// Page_Unload
	protected void Page_Unload(object sender, EventArgs e)
	{
		// Products_edit stays null when Page_Load did not get as far as creating it, so nothing is
		// disposed in that case.
		if (Products_edit != null)
			Products_edit.Dispose();
	}
}

public partial class Productsedit { // class Productsedit

#region cProducts_edit class

/// <summary>
/// Holds the per-request state of the edit page and the steps that load, update and render one
/// Products row; the working fields below are shared by the rendering code.
/// </summary>
public class cProducts_edit : XTR7Page, IDisposable {

// Table variables
public cProducts Products { // Data table object
	// The table objects are stored on the parent page rather than here, so the page and this
	// object see the same instances set in the constructor.
	get { return ParentPage.Products; }
	set { ParentPage.Products = value; }
}
public cCallcenters Callcenters { // Callcenters object, for Lookup and Auto-Fill
	get { return ParentPage.Callcenters; }
	set { ParentPage.Callcenters = value; }
}
public cAdmins Admins { // Admins object, for Lookup and Auto-Fill
	get { return ParentPage.Admins; }
	set { ParentPage.Admins = value; }
}

// Page URL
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

// Inline urls
public string InlineAddUrl = "";
public string InlineCopyUrl = "";
public string InlineEditUrl = "";

// Grid urls
public string GridAddUrl = "";
public string GridEditUrl = "";
public string MultiDeleteUrl = "";
public string MultiUpdateUrl = "";

// Debug message
protected string m_DebugMsg = "";
/// <summary>
/// The setter appends with "&lt;br /&gt;" and the getter wraps any non-empty text in a paragraph;
/// setting "a" then "b" reads back as "&lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;".
/// </summary>
public string DebugMsg
{
	get
	{
		return m_DebugMsg == "" ? m_DebugMsg : "<p>" + m_DebugMsg + "</p>";
	}
	set
	{
		if (m_DebugMsg != "") {
			m_DebugMsg += "<br />" + value;
		} else {
			m_DebugMsg = value;
		}
	}
}

// Message
public string Message
{
	get
	{
		// The message is kept in session so it survives the redirects done by Page_Terminate and
		// can be shown on the next page.
		return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
	}
	set
	{
		// A new value is appended with "<br>" unless it equals the stored text, so setting "Saved"
		// twice still yields just "Saved"; an empty store is simply replaced.
		if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
			if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
				ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
		} else {
			ew_Session["CallcentermaskeCY_Message"] = value;
		}
	}
}
/// <summary>
/// Message_Showing may change or blank the text; the session entry is cleared afterwards, so each
/// message is written only once.
/// </summary>
public void ShowMessage() {
	string sMessage = Message;
	Message_Showing(ref sMessage);
	if (sMessage != "")
		ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
	ew_Session["CallcentermaskeCY_Message"] = "";
}

// Filter for master/detail
public string sDbMasterFilter = "";
public string sDbDetailFilter = "";
// Page URL
public string PageUrl {
	// With the token enabled the URL ends in "?t=" plus TableVar and "&", otherwise in "?", so
	// callers can append further parameters directly.
	get {
		string sUrl = ew_CurrentPage() + "?";
		if (Products.UseTokenInUrl) sUrl += "t=" + Products.TableVar + "&";
		return sUrl;
	}
}

/// <summary>
/// Without the token every request counts as this page's; with it, the t value must equal TableVar,
/// and a query-string t overrides the posted one because it is checked second.
/// </summary>
public bool IsPageRequest() // Is current page request
{
	if (Products.UseTokenInUrl) {
		bool bRequest = false;
		if (ObjForm != null)
			bRequest = Products.TableVar == ObjForm.GetValue("t");
		if (ew_Get("t") != "")
			bRequest = Products.TableVar == ew_Get("t");
		return bRequest;
	} else {
		return true;
	}
}

	/// <summary>
	/// The cast holds only when the constructor received a Productsedit instance as its parent
	/// page.
	/// </summary>
	public new Productsedit AspNetPage { 
		get { return (Productsedit)m_ParentPage; }
	}

// Constructor
public cProducts_edit(XTR7_CallcentermaskeCY APage)
{
	// Each table object is created here and stored on the parent page, and the connection is
	// opened, before Page_Init or Page_Main run any query.
	m_ParentPage = APage;
	m_Page = this;
	m_PageID = "edit";
	m_PageObjName = "Products_edit";
	m_PageObjTypeName = "cProducts_edit";

	// Language object
	Language = new cLanguage(this);

	// Table name
	m_TableName = "Products";

	// Table object (Products)
	Products = new cProducts(this);

	// Table object (Callcenters)
	Callcenters = new cCallcenters(this);

	// Table object (Admins)
	Admins = new cAdmins(this);

	// Connect to database
	Conn = new cConnection();
}

// Arrays
private ArrayList RsWrk;
/// <summary>
/// Working variables reused by RenderRow to build lookup queries; they keep their last values
/// between renders until overwritten.
/// </summary>
private string sSqlWrk;
private string sWhereWrk;
private string sFilterWrk;
private string[] arwrk;
private ArrayList alwrk;
private OrderedDictionary odwrk;

// Page_Init
public void Page_Init()
{

	// Security
	UserProfile = new cUserProfile(this);
	// The user profile is rebuilt from the serialized string held in session.
	UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));
	Security = new cAdvancedSecurity(this);
	// The checks run in order: expired password, then login after an auto-login attempt, then
	// table edit permission; each failure ends the page with a redirect, and the latter two save
	// the current URL first.
	if (Security.IsPasswordExpired())
		this.Page_Terminate("changepwd.aspx");
	if (!Security.IsLoggedIn())
		Security.AutoLogin();
	if (!Security.IsLoggedIn())  {
		Security.SaveLastUrl();
		this.Page_Terminate("login.aspx");
	}
	Security.TablePermission_Loading();
	Security.LoadCurrentUserLevel(TableName);
	Security.TablePermission_Loaded();
	// CanEdit reflects the user level loaded just above for this table, so the permission loading
	// calls must come first.
	if (!Security.CanEdit) {
		Security.SaveLastUrl();
		this.Page_Terminate("Productslist.aspx"); // Exit and go to default page
	}
	Security.UserID_Loading();
	if (Security.IsLoggedIn()) Security.LoadUserID();
	Security.UserID_Loaded();

	// Update Last Accessed Time
	if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
		// The profile of a system administrator is not saved to the database; other valid users
		// have their profile stored.
		if (!Security.IsSysAdmin())
			UserProfile.SaveProfileToDatabase(CurrentUserName());
	} else {
		// An invalid profile only writes a phrase into the response; processing of the page
		// continues.
		HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
	}

	// Create form object
	ObjForm = new cFormObj();
	// The parent's Page_Loading hook and this page's Page_Load event run after the form object
	// exists, so both can read posted values.
	ParentPage.Page_Loading();
	this.Page_Load();
}

// Dispose
public void Dispose()
{
	// Passing an empty URL performs the cleanup without any redirect.
	Page_Terminate("");
}

// Page_Terminate
public void Page_Terminate(string url)
{
	// Unload hooks run first, then the connection and the table objects are disposed;
	// Page_Redirecting can alter or blank the target, and an empty target means no redirect.
	Page_Unload();
	ParentPage.Page_Unloaded();
	Conn.Dispose();
	Security = null;
	Products.Dispose();
	Callcenters.Dispose();
	Admins.Dispose();
	ObjForm = null;

	// Go to URL if specified
	string sRedirectUrl = url;
	Page_Redirecting(ref sRedirectUrl);
	if (sRedirectUrl != "") {
		// Clearing the buffered output before Response.Redirect keeps earlier page content out of
		// the redirect response.
		HttpContext.Current.Response.Clear();
		HttpContext.Current.Response.Redirect(sRedirectUrl);
	}
}
	// Page main
	public void Page_Main()
	{
		//Get key from QueryString first.
		if (ew_Get("ProductsID") != "")
			Products.ProductsID.QueryStringValue = ew_Get("ProductsID");
		// A posted a_edit value marks a form submission and becomes the action code; "U" triggers
		// the update in the switch below.
		if (ObjForm.GetValue("a_edit") != "") {
			Products.CurrentAction = ObjForm.GetValue("a_edit"); // Get action code
			LoadFormValues(); // Get form values
			// On a validation failure the action is reset to "" so the switch does nothing, the
			// row is reloaded and the posted values are laid over it so the user sees their own
			// input again.
			if (!ValidateForm()) {
				Products.CurrentAction = ""; // Form error, reset action
				Message = ParentPage.gsFormError;
				Products.EventCancelled = true;
				LoadRow();
				RestoreFormValues(); // Restore form values
			}
		} else {

			// Load key values from QueryString
			Products.CurrentAction = "I"; // Display blank record
		}
	// When no ProductsID value has been set, the request is sent back to the list page.
	if (ew_Empty(Products.ProductsID.CurrentValue)) // Check key
		this.Page_Terminate("Productslist.aspx"); // No key specified, return to list
		// "I" loads the stored record, "U" saves the posted one, and any other code, including ""
		// after failed validation, goes straight to rendering.
		switch (Products.CurrentAction) {
		case "I": // Get a record to display
			if (!LoadRow()) {  // Load Record based on key
				Message = Language.Phrase("NoRecord"); // No record found
				this.Page_Terminate("Productslist.aspx"); // No matching record, return to list
			}
			break;
		case "U": // Update
			// The email flag is set before the update runs.
			Products.SendEmail = true; // Send email on update success
			// On success the phrase is stored in session and the page redirects to ReturnUrl,
			// where the message can be shown.
			if (EditRow()) { // Update record based on key
				Message = Language.Phrase("UpdateSuccess"); // Update success
				
				// Edit success, go back
				this.Page_Terminate(Products.ReturnUrl);
			} else {
				// After a failed update the stored row is reloaded and the posted values are
				// restored over it, so the form shows what the user entered together with the
				// error message.
				Products.EventCancelled = true;
				LoadRow();
				RestoreFormValues(); // Restore form values if update failed
			}
			break;
		}
		// The row is always rendered in edit mode, whatever the action was.
		Products.RowType = EW_ROWTYPE_EDIT; // Render edit
		RenderRow();
	}

	// Get upload files
	public void GetUploadFiles()
	{
	}

	// Load default values
	public void LoadDefaultValues()
	{
	}

	// Load form values
	public void LoadFormValues()
	{
		// Each field is read twice: the x_ entry holds the submitted value and the o_ entry the
		// old value posted with the form.
		Products.ProductsID.FormValue = ObjForm.GetValue("x_ProductsID");
		Products.ProductsID.OldValue = ObjForm.GetValue("o_ProductsID");
		Products.ProductsActive.FormValue = ObjForm.GetValue("x_ProductsActive");
		Products.ProductsActive.OldValue = ObjForm.GetValue("o_ProductsActive");
		Products.ProductsCode.FormValue = ObjForm.GetValue("x_ProductsCode");
		Products.ProductsCode.OldValue = ObjForm.GetValue("o_ProductsCode");
		Products.ProductsName.FormValue = ObjForm.GetValue("x_ProductsName");
		Products.ProductsName.OldValue = ObjForm.GetValue("o_ProductsName");
		Products.ProductsPrice.FormValue = ObjForm.GetValue("x_ProductsPrice");
		Products.ProductsPrice.OldValue = ObjForm.GetValue("o_ProductsPrice");
		Products.ProductsCommission.FormValue = ObjForm.GetValue("x_ProductsCommission");
		Products.ProductsCommission.OldValue = ObjForm.GetValue("o_ProductsCommission");
		Products.ProductsCallcenters.FormValue = ObjForm.GetValue("x_ProductsCallcenters");
		Products.ProductsCallcenters.OldValue = ObjForm.GetValue("o_ProductsCallcenters");
	}

	// Restore form values
	public void RestoreFormValues() {
		// Copies the submitted values into CurrentValue; when called after LoadRow they replace
		// the database values for redisplay.
		Products.ProductsID.CurrentValue = Products.ProductsID.FormValue;
		Products.ProductsActive.CurrentValue = Products.ProductsActive.FormValue;
		Products.ProductsCode.CurrentValue = Products.ProductsCode.FormValue;
		Products.ProductsName.CurrentValue = Products.ProductsName.FormValue;
		Products.ProductsPrice.CurrentValue = Products.ProductsPrice.FormValue;
		Products.ProductsCommission.CurrentValue = Products.ProductsCommission.FormValue;
		Products.ProductsCallcenters.CurrentValue = Products.ProductsCallcenters.FormValue;
	}

	// Load row
	public bool LoadRow() {
		// Row_Selecting may rewrite the key filter before it becomes CurrentFilter, which
		// Products.SQL uses. The method returns false when no row matches or any exception occurs,
		// and the temporary reader is closed in every case.
		OdbcDataReader RsRow = null;

		// Call Row Selecting event
		string sFilter = Products.KeyFilter;
		Products.Row_Selecting(ref sFilter);
		Products.CurrentFilter = sFilter;
		string sSql = Products.SQL;

		// Get temp data reader
		try {
			RsRow = Conn.GetTempDataReader(sSql);
			if (RsRow.Read() == false)
				return false;

			// Call Row Selected event
			LoadRowValues(ref RsRow);
			Products.Row_Selected(RsRow);
			return true;
		} catch {
			return false;
		} finally {
			Conn.CloseTempDataReader();
		}
	}

	// Load row values from reader
	public void LoadRowValues(ref OdbcDataReader RsRow)  // DataReader = RsRow
	{
		// ProductsActive is stored as the string "1" or "0", which RenderRow and EditRow compare
		// against "1".
		Products.ProductsID.DbValue = RsRow["ProductsID"];
		Products.ProductsActive.DbValue = (ew_ConvertToBool(RsRow["ProductsActive"])) ? "1" : "0";
		Products.ProductsCode.DbValue = RsRow["ProductsCode"];
		Products.ProductsName.DbValue = RsRow["ProductsName"];
		Products.ProductsPrice.DbValue = RsRow["ProductsPrice"];
		Products.ProductsCommission.DbValue = RsRow["ProductsCommission"];
		Products.ProductsCallcenters.DbValue = RsRow["ProductsCallcenters"];
	}

	// Render row values based on field settings
	public void RenderRow()
	{

		//
		//  Common render codes
		//

		// Call Row Rendering event
		Products.Row_Rendering();

		// Common render codes for all row types
		// ProductsID
		Products.ProductsID.CellCssStyle = "";
		// Styles and attribute collections are reset on every render so settings from an earlier
		// render do not carry over.
		Products.ProductsID.CellCssClass = "";
		Products.ProductsID.CellAttrs.Clear();
		Products.ProductsID.ViewAttrs.Clear();
		Products.ProductsID.EditAttrs.Clear();

		// ProductsActive
		Products.ProductsActive.CellCssStyle = "";
		Products.ProductsActive.CellCssClass = "";
		Products.ProductsActive.CellAttrs.Clear();
		Products.ProductsActive.ViewAttrs.Clear();
		Products.ProductsActive.EditAttrs.Clear();

		// ProductsCode
		Products.ProductsCode.CellCssStyle = "";
		Products.ProductsCode.CellCssClass = "";
		Products.ProductsCode.CellAttrs.Clear();
		Products.ProductsCode.ViewAttrs.Clear();
		Products.ProductsCode.EditAttrs.Clear();

		// ProductsName
		Products.ProductsName.CellCssStyle = "";
		Products.ProductsName.CellCssClass = "";
		Products.ProductsName.CellAttrs.Clear();
		Products.ProductsName.ViewAttrs.Clear();
		Products.ProductsName.EditAttrs.Clear();

		// ProductsPrice
		Products.ProductsPrice.CellCssStyle = "";
		Products.ProductsPrice.CellCssClass = "";
		Products.ProductsPrice.CellAttrs.Clear();
		Products.ProductsPrice.ViewAttrs.Clear();
		Products.ProductsPrice.EditAttrs.Clear();

		// ProductsCommission
		Products.ProductsCommission.CellCssStyle = "";
		Products.ProductsCommission.CellCssClass = "";
		Products.ProductsCommission.CellAttrs.Clear();
		Products.ProductsCommission.ViewAttrs.Clear();
		Products.ProductsCommission.EditAttrs.Clear();

		// ProductsCallcenters
		Products.ProductsCallcenters.CellCssStyle = "";
		Products.ProductsCallcenters.CellCssClass = "";
		Products.ProductsCallcenters.CellAttrs.Clear();
		Products.ProductsCallcenters.ViewAttrs.Clear();
		Products.ProductsCallcenters.EditAttrs.Clear();

		//
		//  View  Row
		//

		if (Products.RowType == EW_ROWTYPE_VIEW) { // View row

			// ProductsID
			Products.ProductsID.ViewValue = Products.ProductsID.CurrentValue;
			Products.ProductsID.CssStyle = "";
			Products.ProductsID.CssClass = "";
			Products.ProductsID.ViewCustomAttributes = "";

			// ProductsActive
			if (Convert.ToString(Products.ProductsActive.CurrentValue) == "1") {
				// Only the value "1" shows as "+"; "0", empty or null show as "-".
				Products.ProductsActive.ViewValue = "+";
			} else {
				Products.ProductsActive.ViewValue = "-";
			}
			Products.ProductsActive.CssStyle = "font-weight:bold;text-align:center;";
			Products.ProductsActive.CssClass = "";
			Products.ProductsActive.ViewCustomAttributes = "";

			// ProductsCode
			Products.ProductsCode.ViewValue = Products.ProductsCode.CurrentValue;
			// Code and name are upper-cased only for display; the stored values are unchanged.
			Products.ProductsCode.ViewValue = Convert.ToString(Products.ProductsCode.ViewValue).ToUpper();
			Products.ProductsCode.CssStyle = "";
			Products.ProductsCode.CssClass = "";
			Products.ProductsCode.ViewCustomAttributes = "";

			// ProductsName
			Products.ProductsName.ViewValue = Products.ProductsName.CurrentValue;
			Products.ProductsName.ViewValue = Convert.ToString(Products.ProductsName.ViewValue).ToUpper();
			Products.ProductsName.CssStyle = "";
			Products.ProductsName.CssClass = "";
			Products.ProductsName.ViewCustomAttributes = "";

			// ProductsPrice
			Products.ProductsPrice.ViewValue = Products.ProductsPrice.CurrentValue;
			// Price and commission are displayed with two decimal places and aligned right.
			Products.ProductsPrice.ViewValue = ew_FormatNumber(Products.ProductsPrice.ViewValue, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
			Products.ProductsPrice.CssStyle = "text-align:right;";
			Products.ProductsPrice.CssClass = "";
			Products.ProductsPrice.ViewCustomAttributes = "";

			// ProductsCommission
			Products.ProductsCommission.ViewValue = Products.ProductsCommission.CurrentValue;
			Products.ProductsCommission.ViewValue = ew_FormatNumber(Products.ProductsCommission.ViewValue, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
			Products.ProductsCommission.CssStyle = "text-align:right;";
			Products.ProductsCommission.CssClass = "";
			Products.ProductsCommission.ViewCustomAttributes = "";

			//  ProductsCallcenters
			if (ew_NotEmpty(Products.ProductsCallcenters.CurrentValue)) {
				// ProductsCallcenters holds a comma-separated list of Callcenters IDs, split here
				// to look up their names.
				arwrk = Convert.ToString(Products.ProductsCallcenters.CurrentValue).Split(',');
				sFilterWrk = "";
				foreach (string arwrk_loopvar in arwrk) {
					if (sFilterWrk != "") sFilterWrk += " OR ";
					int iCallcentersID;
					// Each entry is trimmed and parsed as an integer; "3, 5,x" gives
					// "[CallcentersID] = 3 OR [CallcentersID] = 5 OR [CallcentersID] = NULL", and
					// the NULL comparison matches no row.
					sFilterWrk += "[CallcentersID] = " + (int.TryParse(arwrk_loopvar.Trim(), out iCallcentersID) ? iCallcentersID.ToString() : "NULL");
				}
				// Matching names are fetched in name order and joined with ew_ViewOptionSeparator
				// between entries, with none after the last.
				sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "")
					sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallcentersName] Asc";
				RsWrk = Conn.GetRows(sSqlWrk);
				Products.ProductsCallcenters.ViewValue = "";
				for (int rowcntwrk = 0; rowcntwrk < RsWrk.Count; rowcntwrk++) {
					odwrk = (OrderedDictionary) RsWrk[rowcntwrk];
					Products.ProductsCallcenters.ViewValue += Convert.ToString(odwrk["CallcentersName"]);
					if (rowcntwrk < RsWrk.Count-1) Products.ProductsCallcenters.ViewValue += ew_ViewOptionSeparator(rowcntwrk);
				}
			} else {
				Products.ProductsCallcenters.ViewValue = DBNull.Value;
			}
			// Upper-casing also turns the DBNull set for an empty list into an empty string.
			Products.ProductsCallcenters.ViewValue = Convert.ToString(Products.ProductsCallcenters.ViewValue).ToUpper();
			Products.ProductsCallcenters.CssStyle = "";
			Products.ProductsCallcenters.CssClass = "";
			Products.ProductsCallcenters.ViewCustomAttributes = "";

			// ProductsID
			Products.ProductsID.HrefValue = "";
			Products.ProductsID.TooltipValue = "";

			// ProductsActive
			Products.ProductsActive.HrefValue = "";
			Products.ProductsActive.TooltipValue = "";

			// ProductsCode
			Products.ProductsCode.HrefValue = "";
			Products.ProductsCode.TooltipValue = "";

			// ProductsName
			Products.ProductsName.HrefValue = "";
			Products.ProductsName.TooltipValue = "";

			// ProductsPrice
			Products.ProductsPrice.HrefValue = "";
			Products.ProductsPrice.TooltipValue = "";

			// ProductsCommission
			Products.ProductsCommission.HrefValue = "";
			Products.ProductsCommission.TooltipValue = "";

			// ProductsCallcenters
			Products.ProductsCallcenters.HrefValue = "";
			Products.ProductsCallcenters.TooltipValue = "";
		} else if (Products.RowType == EW_ROWTYPE_EDIT) { // Edit row

			// ProductsID
			Products.ProductsID.EditCustomAttributes = "";
			Products.ProductsID.EditValue = Products.ProductsID.CurrentValue;
			Products.ProductsID.CssStyle = "";
			Products.ProductsID.CssClass = "";
			Products.ProductsID.ViewCustomAttributes = "";

			// ProductsActive
			Products.ProductsActive.EditCustomAttributes = "";
			// Builds the two choices for ProductsActive; in each entry key "0" holds the stored
			// value and key "1" the label, matching the "+" and "-" of the view mode.
			alwrk = new ArrayList();
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "1");
			odwrk.Add("1", "+");
			alwrk.Add(odwrk);
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "0");
			odwrk.Add("1", "-");
			alwrk.Add(odwrk);
			Products.ProductsActive.EditValue = alwrk;

			// ProductsCode
			Products.ProductsCode.EditCustomAttributes = "";
			// The text and number fields are HTML-encoded before being placed in the edit inputs.
			Products.ProductsCode.EditValue = ew_HtmlEncode(Products.ProductsCode.CurrentValue);

			// ProductsName
			Products.ProductsName.EditCustomAttributes = "";
			Products.ProductsName.EditValue = ew_HtmlEncode(Products.ProductsName.CurrentValue);

			// ProductsPrice
			Products.ProductsPrice.EditCustomAttributes = "";
			Products.ProductsPrice.EditValue = ew_HtmlEncode(Products.ProductsPrice.CurrentValue);

			// ProductsCommission
			Products.ProductsCommission.EditCustomAttributes = "";
			Products.ProductsCommission.EditValue = ew_HtmlEncode(Products.ProductsCommission.CurrentValue);

			// ProductsCallcenters
			Products.ProductsCallcenters.EditCustomAttributes = "";
			sFilterWrk = "";
			// The option list covers callcenters with an ID above 1, further limited by
			// Callcenters.AddUserIDFilter and sorted by name; two empty constant columns named
			// Disp2Fld and SelectFilterFld complete each row.
			sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
			sWhereWrk = "(" + "[CallcentersID] > 1" + ")";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
			if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
			sSqlWrk += " ORDER BY [CallcentersName] Asc";
			alwrk = Conn.GetRows(sSqlWrk);
			Products.ProductsCallcenters.EditValue = alwrk;

			// Edit refer script
			// ProductsID

			Products.ProductsID.HrefValue = "";

			// ProductsActive
			Products.ProductsActive.HrefValue = "";

			// ProductsCode
			Products.ProductsCode.HrefValue = "";

			// ProductsName
			Products.ProductsName.HrefValue = "";

			// ProductsPrice
			Products.ProductsPrice.HrefValue = "";

			// ProductsCommission
			Products.ProductsCommission.HrefValue = "";

			// ProductsCallcenters
			Products.ProductsCallcenters.HrefValue = "";
		}

		// Call Row Rendered event
		if (Products.RowType != EW_ROWTYPE_AGGREGATEINIT) Products.Row_Rendered();
	}

	// Validate form
	public bool ValidateForm() {

		// Initialize form error message
		ParentPage.gsFormError = "";

		// Return validate result
		return ParentPage.gsFormError == "";
	}

	// Update record based on key values
	public bool EditRow()
	{
		// Runs a duplicate-name check, reloads the old row, builds the new values, lets
		// Row_Updating veto, then updates; the result is true only when Products.Update completes
		// without an exception.
		bool EditRow = false;
		OdbcDataReader RsOld = null;
		OdbcDataReader RsChk = null;
		string sSql;
		string sKeyFilter = Products.KeyFilter;

		// Check if duplicate (Add / Edit)
		if (ew_NotEmpty(Products.ProductsName.CurrentValue)) {
			// ProductsName must be unique among the other rows; for the name Tea and key filter K
			// the filter becomes "([ProductsName] = 'Tea') AND NOT (K)", and any match ends with
			// the DupIndex phrase, where %f and %v are replaced by the field name and the
			// HTML-encoded value.
			string sFilter = "([ProductsName] = '" + ew_AdjustSql(Products.ProductsName.CurrentValue) + "')";
			sFilter = sFilter + " AND NOT (" + sKeyFilter + ")";
			Products.CurrentFilter = sFilter;
			sSql = Products.SQL;
			try {
				// This changes CurrentFilter; it is set back to the key filter before the old row
				// is read.
				RsChk = Conn.GetDataReader(sSql);
				if (RsChk.Read()) {
					string sIdxErrMsg = Language.Phrase("DupIndex").Replace("%f", "ProductsName");
					sIdxErrMsg = sIdxErrMsg.Replace("%v", ew_HtmlEncode(Products.ProductsName.CurrentValue));
					Message = sIdxErrMsg;
					return false;
				}
			} catch (Exception e) {
				// Any query error becomes the user message and stops the update.
				Message = e.Message;
				return false;
			} finally {
				if (RsChk != null) {
					RsChk.Close();
					RsChk.Dispose();
				}
			}
		}

		// Get old recordset
		Products.CurrentFilter = sKeyFilter;
		// Reloads the stored row by key; a missing row returns false without setting a message.
		sSql = Products.SQL;
		try {
			RsOld = Conn.GetDataReader(sSql);
		} catch (Exception e) {
			Message = e.Message;
			return false;
		}
		if (RsOld.Read() == false) {
			RsOld.Close();
			return false;
		}
		// RsNew collects the values to write through SetDbValue, while RsOldRow keeps the previous
		// row for the Row_Updating hook and the audit trail.
		OrderedDictionary RsNew = new OrderedDictionary();
		OrderedDictionary RsOldRow = null;
		try {

			// Get old row
			RsOldRow = Conn.GetRow(ref RsOld);

			// Field ProductsActive
			Products.ProductsActive.SetDbValue(ref RsNew, ew_SameStr(Products.ProductsActive.CurrentValue, "1"), false, false);

			// Field ProductsCode
			Products.ProductsCode.SetDbValue(ref RsNew, Products.ProductsCode.CurrentValue, DBNull.Value, false);

			// Field ProductsName
			Products.ProductsName.SetDbValue(ref RsNew, Products.ProductsName.CurrentValue, "", false);

			// Field ProductsPrice
			Products.ProductsPrice.SetDbValue(ref RsNew, Products.ProductsPrice.CurrentValue, 0, false);

			// Field ProductsCommission
			Products.ProductsCommission.SetDbValue(ref RsNew, Products.ProductsCommission.CurrentValue, 0, false);

			// Field ProductsCallcenters
			Products.ProductsCallcenters.SetDbValue(ref RsNew, Products.ProductsCallcenters.CurrentValue, "", false);
		} catch (Exception e) {
			// If a field fails to convert, the message is set and the update is abandoned.
			Message = e.Message;
			// The reader is closed before returning so a failed conversion leaves no open reader.
			RsOld.Close();
			return false;
		}

		// Update current values
		RsOld.Close();
		// Row_Updating can veto the update; its CancelMessage is shown and then cleared, and the
		// UpdateCancelled phrase is used when it left none.
		bool UpdateRow = Products.Row_Updating(RsOldRow, ref RsNew);
		if (UpdateRow) {
			try {
				Products.Update(ref RsNew);
				EditRow = true;
			} catch (Exception e) {
				Message = e.Message;
				EditRow = false;
			}
		} else {
			if (Products.CancelMessage != "") {
				Message = Products.CancelMessage;
				Products.CancelMessage = "";
			} else {
				Message = Language.Phrase("UpdateCancelled");
			}
			EditRow = false;
		}
		if (EditRow) {
			// Row_Updated and the audit trail run only after a successful update.
			Products.Row_Updated(RsOldRow, RsNew);
		}

		// Write audit trail
		if (EditRow)
			WriteAuditTrailOnEdit(RsOldRow, RsNew);
		return EditRow;
	}

	// Write Audit Trail (add page)
	public void WriteAuditTrailDummy(string typ) {
		// Writes a single audit entry with the given action code, a 14-digit timestamp, the script
		// name and the current user ID, leaving the field and value arguments empty.
		string table = "Products";
		string sPfx = "log";
		string dt = DateTime.Now.ToString("yyyyMMddHHmmss"); // History Datetime
		string id = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"]; // Script Name
		string user = Convert.ToString(CurrentUserID()); // User ID
		string action = typ;
		ew_WriteAuditTrail(sPfx, dt, id, user, action, table, ew_CurrentUserIP(), "", "", "");
	}

	// Write Audit Trail (edit page)
	public void WriteAuditTrailOnEdit(OrderedDictionary RsOld, OrderedDictionary RsNew) {
		// Writes one audit entry per changed field in RsNew, keyed by the old ProductsID; fields
		// not found on the table and GUID or other-typed fields are skipped.
		string table = "Products";
		string sHdr = "";

		// Get key value
		if (sHdr != "") sHdr += ",";
		sHdr += Convert.ToString(RsOld["ProductsID"]);
		string sPfx = "log";
		string action = "U";
		string dt = DateTime.Now.ToString("yyyyMMddHHmmss"); // History Datetime
		string id = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"]; // Script Name
		string user = Convert.ToString(CurrentUserID()); // User ID
		object keyvalue, oldvalue, newvalue;
		bool bUpdate;
		// The keys are copied into an array first, so the loop iterates over a fixed list of field
		// names.
		string[] arFields = new string[RsNew.Count];
		RsNew.Keys.CopyTo(arFields, 0);
		foreach (string fldname in arFields) {
			cField fld = Products.FieldByName(fldname);
			if (fld == null)
				continue; // Unknown field
			if (fld.FldDataType == EW_DATATYPE_GUID)
				continue;
			if (fld.FldDataType == EW_DATATYPE_OTHER)
				continue;
			oldvalue = RsOld[fldname];
			newvalue = RsNew[fldname];
			if (fld.FldDataType == EW_DATATYPE_DATE) {
				// Dates are compared after being formatted the same way, so only differences that
				// survive that formatting count as a change; other types use ew_CompareValue.
				bUpdate = !ew_SameStr(ew_FormatDateTime(oldvalue, 8), ew_FormatDateTime(newvalue, 8));
			} else {
				bUpdate = !ew_CompareValue(oldvalue, newvalue);
			}
			if (bUpdate) {
				keyvalue = sHdr;
				ew_WriteAuditTrail(sPfx, dt, id, user, action, table, fldname, keyvalue, oldvalue, newvalue);
			}
		}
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

	// Form_CustomValidate event
	public bool Form_CustomValidate(ref string CustomError) {

		// Return error message in CustomError
		return true;
	}	
}

#endregion

}
