/*
 * Handles adding a Products record. The outer Productsadd page creates a cProducts_add helper on
 * each request, runs its Page_Init for profile, login and add-permission checks, and then its
 * Page_Main; on unload it disposes the helper. Page_Main picks an action from the posted a_add
 * value or the ProductsID query string: "I" shows a blank form with defaults, "C" copies an
 * existing row through LoadRow, and "A" inserts through AddRow and redirects. Field objects on the
 * shared Products table object carry each value through its FormValue, CurrentValue, DbValue and
 * EditValue, and RenderRow turns them into edit inputs and lookup lists. Page_Terminate is the
 * common exit that releases the connection and table objects and can redirect.
 */
using System;
using System.Web;
#region Namespaces
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Web.Security;
using System.Collections.Specialized;
using Microsoft.VisualBasic;
#endregion

public partial class Productsadd : XTR7_CallcentermaskeCY
{
	/// <summary>
	/// Created per request in Page_Load and null before that, which is why the unload handler
	/// checks it before disposing.
	/// </summary>
	public cProducts_add Products_add;

	//
	// Page load
	//
	protected void Page_Load(object sender, EventArgs e)
	{
		Products_add = new cProducts_add(this);
		// Page_Init must run before Page_Main because it creates ObjForm, which Page_Main reads. A
		// failed check calls Page_Terminate with a redirect, and Response.Redirect(url) ends the
		// response, so Page_Main is then not reached.
		Products_add.Page_Init();
		Response.Buffer = true;
		// Disables caching so that browsers request the add form fresh instead of replaying a
		// stored copy.
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		Products_add.Page_Main();
	}

	//
	// Page unload
	//
	protected void Page_Unload(object sender, EventArgs e)
	{
		// Covers requests in which Page_Load never got as far as creating the helper.
		if (Products_add != null) Products_add.Dispose();
	}

/// <summary>
/// Page class
/// </summary>
public class cProducts_add : XTR7Page, IDisposable
{

#region Page Class Constructor

	/// <summary>
	/// Sets the page identity strings and creates the language, table and connection objects. The
	/// table properties store into ParentPage, so the outer page and this helper share the same
	/// Products, Callcenters and Admins instances.
	/// </summary>
	public cProducts_add(XTR7_CallcentermaskeCY APage)
	{
		m_ParentPage = APage;
		m_Page = this;
		m_PageID = "add";
		m_PageObjName = "Products_add";
		m_PageObjTypeName = "cProducts_add";

		// Language object
		Language = new cLanguage(this);

		// Table object (Products)
		m_TableName = "Products";
		Products = new cProducts(this);

		// Table object (Callcenters)
		Callcenters = new cCallcenters(this);

		// Table object (Admins)
		Admins = new cAdmins(this);

		// Connect to database
		Conn = new cConnection();
	}

	public Productsadd AspNetPage { get {
		return (Productsadd)m_ParentPage;
	} }

	//
	// Properties
	//
	public cProducts Products {
		// Both accessors forward to ParentPage, so the value lives on the outer page rather than
		// in this object.
		get { return base.ParentPage.Products; }
		set { base.ParentPage.Products = value; }
	}

	public cCallcenters Callcenters {
		get { return base.ParentPage.Callcenters; }
		set { base.ParentPage.Callcenters = value; }
	}

	public cAdmins Admins {
		get { return base.ParentPage.Admins; }
		set { base.ParentPage.Admins = value; }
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
	#endregion

#region Class Variables
	/// <summary>
	/// Scratch fields reused by RenderRow's Callcenters lookups: arwrk holds split IDs, sFilterWrk,
	/// sWhereWrk and sSqlWrk build the query, RsWrk and alwrk hold the fetched rows, and odwrk
	/// holds one row.
	/// </summary>
	private ArrayList RsWrk;
	private DbDataReader drWrk;
	private string sSqlWrk;
	private string sWhereWrk;
	private string sFilterWrk;
	private string[] arwrk;
	private ArrayList alwrk;
	private OrderedDictionary odwrk;
	private string[] armultiwrk;
	public string sDbMasterFilter;
	public string sDbDetailFilter;
	public int x_ewPriv;

	// Debug message
	protected string m_DebugMsg = "";
	/// <summary>
	/// The getter wraps the text in a paragraph only when it is non-empty. The setter appends
	/// instead of replacing: setting "a" and then "b" reads back as "&lt;p&gt;a&lt;br
	/// /&gt;b&lt;/p&gt;".
	/// </summary>
	public string DebugMsg
	{
		get {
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

	/// <summary>
	/// Kept in session so it survives the redirect to the list or return page. The setter skips a
	/// value equal to the whole stored text: setting "x" twice leaves "x", and a later "y" gives
	/// "x&lt;br&gt;y".
	/// </summary>
	public string Message {
		get {
			return System.Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); // Get from Session
		}
		set {
			if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) { // Append
				if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
					ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
			} else {
				ew_Session["CallcentermaskeCY_Message"] = value;
			}
		}
	}

	/// <summary>
	/// Message_Showing may rewrite or blank the text before it is written. The session entry is
	/// then cleared even when nothing was shown, so each message is displayed once.
	/// </summary>
	public void ShowMessage()
	{
		string msg = Message;
		this.Message_Showing(ref msg);
		if (msg != "") { // Message in Session, display
			ew_Write("<p><span class=\"ewMessage\">" + msg + "</span></p>");
		}
		ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
	}

	// Page URL
	public string PageUrl {
		get {
			// Always ends in "?" or "&" so that callers can append further parameters, for example
			// "Productsadd.aspx?t=<TableVar>&" when the token is in use.
			string s = ew_CurrentPage() + "?";
			if (Products.UseTokenInUrl) s += "t=" + Products.TableVar + "&";
			return s;
		}
	}

	// Validate page request
	public bool IsPageRequest()
	{
		// Only matters when the table token is used. The posted "t" value is checked first, and a
		// non-empty query-string "t" overrides it; if neither is present the result is false.
		if (Products.UseTokenInUrl) {
			bool isPageRequest = false;
			if (ObjForm != null)
				isPageRequest = (Products.TableVar == ObjForm.GetValue("t"));
			if (ew_Get("t") != "")
				isPageRequest = (Products.TableVar == ew_Get("t"));
			return isPageRequest;
		} else {
			return true;
		}
	}
#endregion

#region Page Class Page_Init
//
// Page Init
//
	public void Page_Init()
	{
		// User profile
		UserProfile = new cUserProfile(this);
		// The profile is rebuilt from the string stored in session for this user.
		UserProfile.LoadProfile(System.Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

		// Security
		Security = new cAdvancedSecurity(this);
		// The password-expiry check comes before the login checks, and AutoLogin gets one attempt
		// before the page gives up and goes to login.aspx.
		if (Security.IsPasswordExpired()) this.Page_Terminate("changepwd.aspx");
		if (!Security.IsLoggedIn()) Security.AutoLogin();
		if (!Security.IsLoggedIn()) {
			Security.SaveLastUrl();
			this.Page_Terminate("login.aspx");
		}

		// Table permission
		Security.TablePermission_Loading();
		// Permissions are loaded for TableName, which the constructor set to "Products", between
		// the Loading and Loaded events. Without add rights the user is sent to the list page.
		Security.LoadCurrentUserLevel(TableName);
		Security.TablePermission_Loaded();
		if (!Security.CanAdd) {
			Security.SaveLastUrl();
			this.Page_Terminate("Productslist.aspx");
		}

		// User ID
		Security.UserID_Loading();
		// The user ID is loaded only for a logged-in user; the two events around it fire in either
		// case.
		if (Security.IsLoggedIn()) Security.LoadUserID();
		Security.UserID_Loaded();

		// Update last accessed time
		if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
			// System administrators' profiles are not written back. An invalid profile only writes
			// the phrase into the response, and loading continues.
			if (!Security.IsSysAdmin()) {
				UserProfile.SaveProfileToDatabase(CurrentUserName());
			}
		} else {
			HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
		}
		// ObjForm must exist before Page_Main and IsPageRequest read posted values; Page_Terminate
		// sets it back to null.
		ObjForm = new cFormObj();
		ParentPage.Page_Loading(); // Page Loading event

		// Page Load event
		Page_Load();
	}
#endregion

#region Page Class Page_Terminate
	// Page terminate
	public void Dispose()
	{
		// Runs the same cleanup as every exit, but with an empty URL, so no redirect follows.
		this.Page_Terminate("");
	}

	/// <summary>
	/// Order of cleanup: unload events, connection, security, table objects, form object, and only
	/// then the redirect. Page_Redirecting can change the URL, and an empty result means no
	/// redirect.
	/// </summary>
	public void Page_Terminate(string url)
	{

		// Page Unload event
		Page_Unload();
		ParentPage.Page_Unloaded(); // Page Unloaded event

		// Clean up connection object
		Conn.Dispose();

		// Clean up security object
		Security = null;
		Products.Dispose();
		Callcenters.Dispose();
		Admins.Dispose();

		// Clean up form object
		ObjForm = null;
		string sRedirectUrl = url;
		this.Page_Redirecting(ref sRedirectUrl);
		if (sRedirectUrl != "") {
			// Discards the buffered output (Page_Load turned buffering on) so that no partial page
			// goes out with the redirect.
			HttpContext.Current.Response.Clear();
			HttpContext.Current.Response.Redirect(sRedirectUrl);
		}
	}
#endregion

#region Page Class Page_Main
	// Page main processing
	public void Page_Main()
	{
		// Despite the initial true, a row is loaded only when ProductsID is in the query string.
		bool bLoadRow = true; // Always load record
		if (ew_Get("ProductsID") != "") {
			Products.ProductsID.QueryStringValue = ew_Get("ProductsID");
		} else {
			bLoadRow = false;
		}

		// Get action
		if (ObjForm.GetValue("a_add") != "") {
			// Any non-empty posted a_add value becomes the action. If validation fails, the action
			// drops back to "I" so the form is shown again with the error in Message.
			Products.CurrentAction = ObjForm.GetValue("a_add");
			LoadFormValues(); // Get form values

			// Validate form
			if (!ValidateForm()) {

				// Reset form
				Products.CurrentAction = "I"; // Form error, reset action
				Message = ParentPage.gsFormError;
			}
		} else {
			// With no post, a ProductsID in the query string means copy that record ("C");
			// otherwise a blank form with default values is shown.
			if (bLoadRow) {
				Products.CurrentAction = "C"; // Copy record
			} else {
				Products.CurrentAction = "I"; // Display blank record
				LoadDefaultValues(); // Load default values
			}
		}
		// Only "I", "C" and "A" have cases; any other posted action goes straight to rendering.
		// Every path that does not redirect renders the row with the add row type.
		switch (Products.CurrentAction) {
			case "I": // Blank record, no action required
				break;
			case "C": // Copy an existing record
				// A missing key row or a failed read sends the user back to the list with a
				// "NoRecord" message.
				if (!LoadRow()) { // Load record based on key
					Message = Language.Phrase("NoRecord"); // No record found
					this.Page_Terminate("Productslist.aspx"); // No matching record, return to list
				}
				break;

			case "A": // Add new record
				// SendEmail is set before AddRow so that it is already in place while the insert
				// runs.
				Products.SendEmail = true; // Send email on add success
				// On success the user goes to Products.ReturnUrl with the success message. On
				// failure the posted values are copied back into CurrentValue, so the form is
				// shown again with what the user typed.
				if (AddRow()) { // Add successful
					Message = Language.Phrase("AddSuccess");
					string sReturnUrl = Products.ReturnUrl;
					this.Page_Terminate(sReturnUrl); // Return to caller
				} else {
					RestoreFormValues(); // Add failed, restore form values
				}
			break;
		}

		// Render row based on row type
		Products.RowType = EW_ROWTYPE_ADD;  // Render add type

		// Render row
		RenderRow();
	}
#endregion

	//
	// Get upload files
	//
	public void GetUploadFiles()
	{
	}

	//
	// Load default values
	//
	public void LoadDefaultValues()
	{
		// Used only for a blank form: Active starts at 1 and Commission at 10, and the other
		// fields stay unset.
		Products.ProductsActive.CurrentValue = 1;
		Products.ProductsCommission.CurrentValue = 10;
	}

	//
	// Load form values
	//
	public void LoadFormValues()
	{

		// Load from form
		Products.ProductsActive.FormValue = ObjForm.GetValue("x_ProductsActive");
		// Each field takes its x_ input as FormValue and its o_ input as OldValue; ProductsID
		// reads only an x_ value.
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
		Products.ProductsID.FormValue = ObjForm.GetValue("x_ProductsID");
	}

	//
	// Restore form values
	//
	public void RestoreFormValues()
	{
		// Makes FormValue the displayed value for every field, ProductsID included, ahead of
		// RenderRow.
		Products.ProductsActive.CurrentValue = Products.ProductsActive.FormValue;
		Products.ProductsCode.CurrentValue = Products.ProductsCode.FormValue;
		Products.ProductsName.CurrentValue = Products.ProductsName.FormValue;
		Products.ProductsPrice.CurrentValue = Products.ProductsPrice.FormValue;
		Products.ProductsCommission.CurrentValue = Products.ProductsCommission.FormValue;
		Products.ProductsCallcenters.CurrentValue = Products.ProductsCallcenters.FormValue;
		Products.ProductsID.CurrentValue = Products.ProductsID.FormValue;
	}

	//
	// Load row based on key values
	//
	public bool LoadRow()
	{
		OdbcDataReader RsRow;
		// KeyFilter is built from the ProductsID set in Page_Main. Row_Selecting may change the
		// filter before it becomes CurrentFilter and produces the SQL.
		string sFilter = Products.KeyFilter;

		// Call Row Selecting event
		Products.Row_Selecting(ref sFilter);

		// Load SQL based on filter
		Products.CurrentFilter = sFilter;
		string sSql = Products.SQL;
		try {
			RsRow = Conn.GetTempDataReader(sSql);
			// No row and any exception both return false. The finally block closes the temporary
			// reader on every path, including these early returns.
			if (!RsRow.Read())
				return false;
			this.LoadRowValues(ref RsRow); // Load row values
			Products.Row_Selected(RsRow); // Call Row Selected event
			return true;
		} catch {
			return false; 
		} finally { 
			Conn.CloseTempDataReader(); 
		} 
	}

	//
	// Load row values from record
	//
	public void LoadRowValues(ref OdbcDataReader RsRow)
	{
		// Values are copied raw except ProductsActive, which is normalised to the string "1" or
		// "0" so that it matches RenderRow's comparison and the "1"/"0" options of the edit list.
		Products.ProductsID.DbValue = RsRow["ProductsID"];
		Products.ProductsActive.DbValue = (ew_ConvertToBool(RsRow["ProductsActive"]) ? "1" : "0");
		Products.ProductsCode.DbValue = RsRow["ProductsCode"];
		Products.ProductsName.DbValue = RsRow["ProductsName"];
		Products.ProductsPrice.DbValue = RsRow["ProductsPrice"];
		Products.ProductsCommission.DbValue = RsRow["ProductsCommission"];
		Products.ProductsCallcenters.DbValue = RsRow["ProductsCallcenters"];
	}

	// Render row values based on field settings
	public void RenderRow()
	{

		// Call Row_Rendering event
		Products.Row_Rendering();

		// Common render codes for all row types
		// ProductsActive

		Products.ProductsActive.CellCssStyle = "";
		Products.ProductsActive.CellCssClass = "";
		// Each field's style and attribute collections are cleared first, so settings from an
		// earlier render do not carry over.
		Products.ProductsActive.CellAttrs.Clear(); Products.ProductsActive.ViewAttrs.Clear(); Products.ProductsActive.EditAttrs.Clear();

		// ProductsCode
		Products.ProductsCode.CellCssStyle = "";
		Products.ProductsCode.CellCssClass = "";
		Products.ProductsCode.CellAttrs.Clear(); Products.ProductsCode.ViewAttrs.Clear(); Products.ProductsCode.EditAttrs.Clear();

		// ProductsName
		Products.ProductsName.CellCssStyle = "";
		Products.ProductsName.CellCssClass = "";
		Products.ProductsName.CellAttrs.Clear(); Products.ProductsName.ViewAttrs.Clear(); Products.ProductsName.EditAttrs.Clear();

		// ProductsPrice
		Products.ProductsPrice.CellCssStyle = "";
		Products.ProductsPrice.CellCssClass = "";
		Products.ProductsPrice.CellAttrs.Clear(); Products.ProductsPrice.ViewAttrs.Clear(); Products.ProductsPrice.EditAttrs.Clear();

		// ProductsCommission
		Products.ProductsCommission.CellCssStyle = "";
		Products.ProductsCommission.CellCssClass = "";
		Products.ProductsCommission.CellAttrs.Clear(); Products.ProductsCommission.ViewAttrs.Clear(); Products.ProductsCommission.EditAttrs.Clear();

		// ProductsCallcenters
		Products.ProductsCallcenters.CellCssStyle = "";
		Products.ProductsCallcenters.CellCssClass = "";
		Products.ProductsCallcenters.CellAttrs.Clear(); Products.ProductsCallcenters.ViewAttrs.Clear(); Products.ProductsCallcenters.EditAttrs.Clear();
		// Page_Main sets the add row type before it calls RenderRow, so when called from there
		// this view branch is not taken.
		if (Products.RowType == EW_ROWTYPE_VIEW) { // View row

			// ProductsActive
			if (Convert.ToString(Products.ProductsActive.CurrentValue) == "1") {
				// A stored "1" shows as "+"; anything else, including empty, shows as "-".
				Products.ProductsActive.ViewValue = "+";
			} else {
				Products.ProductsActive.ViewValue = "-";
			}
			Products.ProductsActive.CssStyle = "font-weight:bold;text-align:center;";
			Products.ProductsActive.CssClass = "";
			Products.ProductsActive.ViewCustomAttributes = "";

			// ProductsCode
			Products.ProductsCode.ViewValue = Products.ProductsCode.CurrentValue;
			// Code, name and call-center names are shown in upper case; price and commission are
			// formatted to two decimals.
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

			// ProductsCallcenters
			if (ew_NotEmpty(Products.ProductsCallcenters.CurrentValue)) {
				// The field holds comma-separated IDs. Each trimmed piece is written as a number,
				// or as NULL if it does not parse, and the pieces are joined with OR: "3, 7,x"
				// becomes "[CallcentersID] = 3 OR [CallcentersID] = 7 OR [CallcentersID] = NULL".
				arwrk = Convert.ToString(Products.ProductsCallcenters.CurrentValue).Split(new char[] { ',' });
				sFilterWrk = "";
				foreach (var wrkitem in arwrk) {
					if (sFilterWrk != "") sFilterWrk += " OR ";
					long wrkid;
					sFilterWrk += "[CallcentersID] = " + (long.TryParse(wrkitem.Trim(), out wrkid) ? wrkid.ToString() : "NULL");
				}
			sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
			sWhereWrk = "";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
				sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
			}
			if (sWhereWrk != "")
				sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
			sSqlWrk = sSqlWrk + " ORDER BY [CallcentersName] Asc";
			RsWrk = Conn.GetRows(sSqlWrk);
				Products.ProductsCallcenters.ViewValue = "";
				// Names are joined with ew_ViewOptionSeparator between them and none after the
				// last. With no matching rows the value stays empty.
				for (int wrkcnt = 0; wrkcnt < RsWrk.Count; wrkcnt++) {
					odwrk = (OrderedDictionary)RsWrk[wrkcnt];
					Products.ProductsCallcenters.ViewValue = String.Concat(Products.ProductsCallcenters.ViewValue, odwrk["CallcentersName"]);
					if (wrkcnt < RsWrk.Count-1) Products.ProductsCallcenters.ViewValue += ew_ViewOptionSeparator(wrkcnt);
				}
			} else {
				// An empty field gives DBNull, which Convert.ToString turns into an empty string
				// before ToUpper.
				Products.ProductsCallcenters.ViewValue = DBNull.Value;
			}
			Products.ProductsCallcenters.ViewValue = System.Convert.ToString(Products.ProductsCallcenters.ViewValue).ToUpper();
			Products.ProductsCallcenters.CssStyle = "";
			Products.ProductsCallcenters.CssClass = "";
			Products.ProductsCallcenters.ViewCustomAttributes = "";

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
		} else if (Products.RowType == EW_ROWTYPE_ADD) { // Add row

			// ProductsActive
			Products.ProductsActive.EditCustomAttributes = "";
			// Edit list for Active: each entry stores the value under key "0" and its label under
			// key "1", giving "1" with "+" and "0" with "-".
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
			// The text inputs receive HTML-encoded values, so markup in stored or posted text is
			// shown as text.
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

			// Set up lookup SQL
			sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
			// Only call centers with an ID greater than 1 are offered. AddUserIDFilter may narrow
			// the list further before the ORDER BY by name is added.
			sWhereWrk = "([CallcentersID] > 1)";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk = sWhereWrk + " AND ";
				sWhereWrk = sWhereWrk + "(" + sFilterWrk + ")";
			}

			// Apply user ID filter
			sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
			if (sWhereWrk != "")
				sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
			sSqlWrk = sSqlWrk + " ORDER BY [CallcentersName] Asc";
			alwrk = Conn.GetRows(sSqlWrk);
			Products.ProductsCallcenters.EditValue = alwrk;
		}

		// Call Row Rendered event
		if (Products.RowType != EW_ROWTYPE_AGGREGATEINIT)
			Products.Row_Rendered();
	}

	//
	// Validate form
	//
	public bool ValidateForm()
	{

		// Initialize form error message
		ParentPage.gsFormError = "";

		// Return validate result
		return (ParentPage.gsFormError == "");
	}

	//
	// Add record
	//
	public bool AddRow()
	{
		// Returns true only when the insert ran without an exception. Every other outcome leaves
		// its reason in Message.
		bool functionReturnValue = false, bInsertRow;
		OrderedDictionary rsnew = new OrderedDictionary();

		// Check for duplicate key
		string sFilter = "";
		OdbcDataReader RsChk;
		// The duplicate check runs only when a name is given. For "Widget" the filter is
		// "([ProductsName] = 'Widget')", and any non-null reader from LoadRs counts as a
		// duplicate.
		if (ew_NotEmpty(Products.ProductsName.CurrentValue)) {
			sFilter = "([ProductsName] = '" + ew_AdjustSql(Products.ProductsName.CurrentValue) + "')";
			RsChk = Products.LoadRs(sFilter);
			if (RsChk != null) {
				// "%f" is replaced with the field name and "%v" with the encoded value. The reader
				// is closed before returning, so the duplicate path leaves nothing open.
				string sKeyErrMsg = Language.Phrase("DupKey").Replace("%f", "ProductsName");
				sKeyErrMsg = sKeyErrMsg.Replace("%v", ew_HtmlEncode(Products.ProductsName.CurrentValue));
				this.Message = sKeyErrMsg;
				RsChk.Close();
				RsChk.Dispose();
				return false;
			}
		}

		// Load db values from form
		try {
			// ProductsActive is stored as a boolean that is true only when the current value
			// equals "1". An exception while building rsnew becomes the message, and nothing is
			// inserted.
			Products.ProductsActive.SetDbValue(ref rsnew, ew_SameStr(Products.ProductsActive.CurrentValue, "1"), false, false);
			Products.ProductsCode.SetDbValue(ref rsnew, Products.ProductsCode.CurrentValue, System.DBNull.Value, false);
			Products.ProductsName.SetDbValue(ref rsnew, Products.ProductsName.CurrentValue, "", false);
			Products.ProductsPrice.SetDbValue(ref rsnew, Products.ProductsPrice.CurrentValue, 0, false);
			Products.ProductsCommission.SetDbValue(ref rsnew, Products.ProductsCommission.CurrentValue, 0, false);
			Products.ProductsCallcenters.SetDbValue(ref rsnew, Products.ProductsCallcenters.CurrentValue, "", false);
		} catch (Exception e) {
			Message = e.Message;
			return false;
		}

		// Call Row Inserting event
		bInsertRow = Products.Row_Inserting(ref rsnew);
		// Row_Inserting can veto the insert. Its CancelMessage is shown and then cleared so it is
		// not reused; without one, the "InsertCancelled" phrase is shown.
		if (bInsertRow) {
			try {
				Products.Insert(ref rsnew);
				functionReturnValue = true;
			} catch (Exception e) {
				Message = e.Message;
				functionReturnValue = false;
			}
		} else {
			if (Products.CancelMessage != "") {
				Message = Products.CancelMessage;
				Products.CancelMessage = "";
			} else {
				Message = Language.Phrase("InsertCancelled");
			}
			functionReturnValue = false;
		}
		if (functionReturnValue) {
			// The new key is taken from the connection right after the insert and put into rsnew,
			// so that Row_Inserted and the audit trail see the ProductsID.
			Products.ProductsID.DbValue = Conn.GetLastInsertId();
			rsnew["ProductsID"] = Products.ProductsID.DbValue;

			// Call Row Inserted event
			Products.Row_Inserted(rsnew);

			// Write audit trail
			WriteAuditTrailOnAdd(rsnew);
		}
		return functionReturnValue;
	}

	//
	// Write Audit Trail
	//
	public void WriteAuditTrailDummy(string typ)
	{
		string table = "Products";
		DateTime dt = DateTime.Now;
		// The timestamp serves as the entry's identifier with second precision, so a time of
		// 14:05:09 ends in "140509".
		string id = dt.ToString("yyyyMMddHHmmss");
		string usr = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
		string user = Convert.ToString(CurrentUserID());
		string action = typ;

		// Write Audit Trail (SQL only, no parameters)
		ew_WriteAuditTrail("log", id, usr, user, action, table, ew_CurrentUserIP(), "", "", "");
	}

	// Write Audit Trail (add page) (realtime)
	public void WriteAuditTrailOnAdd(OrderedDictionary RsSrc)
	{
		string table = "Products";
		string key = "";
		// Key of the new row, taken from rsnew after AddRow has added the ProductsID.
		key += Convert.ToString(RsSrc["ProductsID"]);
		string filePfx = "log";
		string action = "A"; // Add
		// An added record has no previous value, so each entry records an empty old value.
		object oldvalue = "";
		System.DateTime dtwrk = System.DateTime.Now;
		string dt = dtwrk.ToString("yyyyMMddHHmmss");
		string usr = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
		string user = Convert.ToString(CurrentUserID());
		// One entry per stored field, all sharing the same timestamp string, user, action "A" and
		// key.
		ew_WriteAuditTrail(filePfx, dt, usr, user, action, table, "ProductsActive", key, oldvalue, RsSrc["ProductsActive"]);
		ew_WriteAuditTrail(filePfx, dt, usr, user, action, table, "ProductsCode", key, oldvalue, RsSrc["ProductsCode"]);
		ew_WriteAuditTrail(filePfx, dt, usr, user, action, table, "ProductsName", key, oldvalue, RsSrc["ProductsName"]);
		ew_WriteAuditTrail(filePfx, dt, usr, user, action, table, "ProductsPrice", key, oldvalue, RsSrc["ProductsPrice"]);
		ew_WriteAuditTrail(filePfx, dt, usr, user, action, table, "ProductsCommission", key, oldvalue, RsSrc["ProductsCommission"]);
		ew_WriteAuditTrail(filePfx, dt, usr, user, action, table, "ProductsCallcenters", key, oldvalue, RsSrc["ProductsCallcenters"]);
	}

	// Page Load event
	//
	public void Page_Load()
	{
	}

	// Page Unload Event
	//
	public void Page_Unload()
	{
	}

	// Page Redirecting event
	//
	public void Page_Redirecting(ref string url)
	{
	}

	// Message Showing event
	//
	public void Message_Showing(ref string msg)
	{
	}

	// Form_CustomValidate event
	public bool Form_CustomValidate(ref string CustomError)
	{

		// Return error message in CustomError
		return true;
	}
}
}
