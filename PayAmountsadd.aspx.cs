/*
 * Adds one PayAmounts record through a form page. The ASP.NET Page_Load builds a cPayAmounts_add
 * object and calls Page_Init and then Page_Main; this order matters because Page_Init sets up the
 * user profile, security and form objects that Page_Main reads. Page_Init redirects on an expired
 * password, on a missing login or on a missing add permission. Page_Main then picks an action: "I"
 * for a blank form, "C" to copy the row named by PayAmountsID, or "A" to insert the posted values
 * through AddRow. Any path that does not redirect ends in RenderRow, which fills the field values
 * and option lists. Messages are kept in the session so they survive the redirect back to the
 * list.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.Odbc;
using System.Data.Common;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;

public partial class PayAmountsadd : XTR7_CallcentermaskeCY {

	//
	// Page class
	//
	public cPayAmounts_add PayAmounts_add;

	// Page Load event
	protected void Page_Load(object sender, System.EventArgs e) {
		// A new inner page object is built on every request, and Page_Init must run before
		// Page_Main.
		PayAmounts_add = new cPayAmounts_add(this);
		PayAmounts_add.Page_Init();
		// Buffered output lets Page_Terminate clear anything already written before it redirects,
		// and NoCache stops the browser from reusing an old copy of the form.
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		PayAmounts_add.Page_Main();
	}

	// Page Unload event
	protected void Page_Unload(object sender, System.EventArgs e) {
		// The field stays null if Page_Load failed before the assignment. Dispose runs
		// Page_Terminate with an empty URL, so it cleans up without redirecting.
		if (PayAmounts_add != null) {
			PayAmounts_add.Dispose();
		}
	}

	// cPayAmounts_add page class
	public class cPayAmounts_add : XTR7Page, IDisposable {

		// Private variables
		private ArrayList RsWrk;
		private DbDataReader drWrk;
		private string sSqlWrk;
		private string sWhereWrk;
		private string sFilterWrk;
		/// <summary>
		/// These are scratch fields that RenderRow overwrites each time it builds view text or
		/// option lists; they hold no state between calls.
		/// </summary>
		private string[] arwrk;
		private ArrayList alwrk;
		private OrderedDictionary odwrk;
		private string[] armultiwrk;

		// Public variables
		public string sDbMasterFilter;
		public string sDbDetailFilter;
		public int x_ewPriv;

		// Debug message
		public string DebugMsg {
			// The getter wraps a non-empty text in a paragraph, and the setter appends with a line
			// break. Setting "a" and then "b" makes the getter return "<p>a<br />b</p>".
			get {
				if (m_DebugMsg != "")
					return "<p>" + m_DebugMsg + "</p>";
				return m_DebugMsg;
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
			// The text lives in the session so it can still be shown after a redirect. A new value
			// is appended after "<br>" unless ew_SameStr matches it to the stored text. For
			// example, stored "X" plus "Y" gives "X<br>Y", while setting "X" again leaves "X".
			get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
			set {
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) // Append message
						ew_Session["CallcentermaskeCY_Message"] = Convert.ToString(ew_Session["CallcentermaskeCY_Message"]) + "<br>" + value;
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show message
		public void ShowMessage() {
			// Message_Showing may change the text before it is written. The session entry is then
			// cleared so each message appears only once.
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "") // Message in Session, display
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
		}

		// Page URL
		public string PageUrl {
			get {
				// The result always ends in "?" or "&", so callers can append "name=value" pairs
				// directly.
				string sUrl = ew_CurrentPage() + "?";
				if (PayAmounts.UseTokenInUrl)
					sUrl += "t=" + PayAmounts.TableVar + "&"; // Add page token
				return sUrl;
			}
		}

		// Validate page request
		public bool IsPageRequest() {
			// When tokens are used, a "t" in the query string is checked after the form value and
			// overrides it. Without tokens, every request counts as a page request.
			if (PayAmounts.UseTokenInUrl) {
				bool bResult = false;
				if (ObjForm != null)
					bResult = (PayAmounts.TableVar == ObjForm.GetValue("t"));
				if (ew_Get("t") != "")
					bResult = (PayAmounts.TableVar == ew_Get("t"));
				return bResult;
			}
			return true;
		}

		// ASP.NET page object
		public PayAmountsadd AspNetPage {
			get { return (PayAmountsadd)m_ParentPage; }
		}

		// PayAmounts
		public cPayAmounts PayAmounts {
			// The table objects are stored on the parent page, so the ASP.NET page and this class
			// share the same instances.
			get { return ParentPage.PayAmounts; }
			set { ParentPage.PayAmounts = value; }
		}

		// Admins
		public cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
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
		/// This starts empty, so the first DebugMsg assignment replaces it instead of appending.
		/// </summary>
		protected string m_DebugMsg = "";

		// Constructor
		public cPayAmounts_add(XTR7_CallcentermaskeCY APage) {
			// The connection opened here is disposed in Page_Terminate, along with the table
			// objects created below.
			this.m_ParentPage = APage;
			this.m_Page = this;

			// Table name
			this.m_PageID = "add"; // Page id

			// Page object name
			this.m_PageObjName = "PayAmounts_add";
			this.m_PageObjTypeName = "cPayAmounts_add";

			// Initialize language (do not remove)
			this.Language = new cLanguage(this); // Language object

			// Table name (for backward compatibility only)
			this.m_TableName = "PayAmounts";

			// Table object (PayAmounts)
			this.PayAmounts = new cPayAmounts(this);

			// Table object (Admins)
			this.Admins = new cAdmins(this);

			// Open connection
			this.Conn = new cConnection();
		}

		// Page_Init
		public void Page_Init() {
			// The profile is restored from its session entry before the security checks, which may
			// save it back to the database.
			this.UserProfile = new cUserProfile(this); // Common objects
			this.UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			this.Security = new cAdvancedSecurity(this);
			// Response.Redirect(string) ends the request, so the checks below are not reached
			// after a redirect.
			if (this.Security.IsPasswordExpired()) {
				Page_Terminate("changepwd.aspx");
			}
			// Automatic login is tried before the login redirect. SaveLastUrl records this page so
			// the user can come back after logging in.
			if (!this.Security.IsLoggedIn()) this.Security.AutoLogin();
			if (!this.Security.IsLoggedIn()) {
				this.Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			// The user level for the PayAmounts table is loaded between its two hooks, and CanAdd
			// is read from that level.
			this.Security.TablePermission_Loading();
			this.Security.LoadCurrentUserLevel(this.TableName);
			this.Security.TablePermission_Loaded();
			if (!this.Security.CanAdd) {
				this.Security.SaveLastUrl();
				Page_Terminate("PayAmountslist.aspx");
			}
			this.Security.UserID_Loading();
			if (this.Security.IsLoggedIn()) this.Security.LoadUserID();
			this.Security.UserID_Loaded();
			// The profile is checked against the current session id. For users who are not system
			// admins, a valid profile is written back to the database.
			if (this.UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				if (!this.Security.IsSysAdmin())
					this.UserProfile.SaveProfileToDatabase(CurrentUserName()); // Save profile to database
			} else {
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Create form object
			this.ObjForm = new cFormObj();
			this.ParentPage.Page_Loading();
			this.Page_Load();
		}
		#region  Dispose

		public void Dispose() {
			Page_Terminate("");
		}

		//
		// Page_Terminate
		//
		public void Page_Terminate(string url) {

			// Page Unload event
			Page_Unload();
			// Hooks run first, then the connection is closed and the table objects disposed, so
			// nothing may use them after this call.
			this.ParentPage.Page_Unloaded();

			// Close Connection
			this.Conn.Dispose();

			// Clean up security base (do not remove)
			this.Security = null;

			// Clean up objects
			this.PayAmounts.Dispose();
			this.Admins.Dispose();
			this.ObjForm = null;

			// Go to URL if specified
			string url2 = url;
			// Page_Redirecting may replace or blank the target. An empty URL means no redirect,
			// and Response.Clear discards buffered output before the redirect.
			Page_Redirecting(ref url2);
			if (url2 != "") {
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(url2);
			}
		}
		#endregion

		// Page main
		public void Page_Main() {

			// Get key values for copy
			bool bCopy = true;
			if (ew_Get("PayAmountsID") != "") {
				PayAmounts.PayAmountsID.QueryStringValue = ew_Get("PayAmountsID");
			} else {
				bCopy = false;
			}
			// A posted a_add value means the form was submitted, and that value becomes the
			// action, for example "A". If validation fails, the action is reset to "I" so the
			// switch below does nothing.
			if (ObjForm.GetValue("a_add") != "") {
				PayAmounts.CurrentAction = ObjForm.GetValue("a_add"); // Get form action
				this.LoadFormValues(); // Load form values

				// Validate form
				if (!ValidateForm()) {
					PayAmounts.CurrentAction = "I";  // Form error, reset action
					this.Message = this.ParentPage.gsFormError;
				}
			} else if (bCopy) {
				PayAmounts.CurrentAction = "C"; // Copy record
			} else {
				PayAmounts.CurrentAction = "I"; // Default action
				this.LoadDefaultValues(); // Load default values
			}

			// Check action
			switch (PayAmounts.CurrentAction) {
				case "I": // Blank record, no action required
					break;
				case "C": // Copy an existing record
					// The "NoRecord" message is set before the redirect because the session keeps
					// it for the list page.
					if (!LoadRow()) { // Load record based on key
						Message = Language.Phrase("NoRecord"); // No record
						Page_Terminate("PayAmountslist.aspx"); // No matching record, return to list
					}
					break;
				case "A": // Add new record
					// If the insert succeeds, the user goes to ReturnUrl. If it fails,
					// RestoreFormValues copies the posted values into CurrentValue so the form
					// comes back with the user's input and AddRow's message.
					PayAmounts.SendEmail = true; // Send email on add success
					if (AddRow()) { // Add successful
						Message = Language.Phrase("AddSuccess"); // Set up success message
						string sReturnUrl = PayAmounts.ReturnUrl;
						Page_Terminate(sReturnUrl); // Return to caller
					} else {
						this.RestoreFormValues(); // Restore form values
					}
					break;
			}

			// Render row
			PayAmounts.RowType = EW_ROWTYPE_ADD; // Render add
			RenderRow();
		}

		// Function to Set Up Upload Parameters
		public void GetUploadFiles() {
		}

		// Load default values
		public void LoadDefaultValues() {
			// A new form starts with PayActive at "1", which matches the "+" option built in
			// RenderRow, and with PayCallTypes at 0.
			PayAmounts.PayActive.CurrentValue = 1;
			PayAmounts.PayCallTypes.CurrentValue = 0;
		}

		// Load form values
		public void LoadFormValues() {
			// Names beginning "x_" carry the posted values and names beginning "o_" carry the old
			// values; PayAmountsID has no old value.
			PayAmounts.PayActive.FormValue = ObjForm.GetValue("x_PayActive");
			PayAmounts.PayActive.OldValue = ObjForm.GetValue("o_PayActive");
			PayAmounts.PayPrice.FormValue = ObjForm.GetValue("x_PayPrice");
			PayAmounts.PayPrice.OldValue = ObjForm.GetValue("o_PayPrice");
			PayAmounts.PayCallTypes.FormValue = ObjForm.GetValue("x_PayCallTypes");
			PayAmounts.PayCallTypes.OldValue = ObjForm.GetValue("o_PayCallTypes");
			PayAmounts.PayAmountsID.FormValue = ObjForm.GetValue("x_PayAmountsID");
		}

		// Restore form values
		public void RestoreFormValues() {
			PayAmounts.PayActive.CurrentValue = PayAmounts.PayActive.FormValue;
			PayAmounts.PayPrice.CurrentValue = PayAmounts.PayPrice.FormValue;
			PayAmounts.PayCallTypes.CurrentValue = PayAmounts.PayCallTypes.FormValue;
			PayAmounts.PayAmountsID.CurrentValue = PayAmounts.PayAmountsID.FormValue;
		}

		// Load row based on key values
		public bool LoadRow() {
			// The filter comes from KeyFilter, which Row_Selecting may change, and becomes
			// CurrentFilter for PayAmounts.SQL. A missing row or any exception returns false, and
			// finally closes the temporary reader on every path.
			OdbcDataReader RsRow = null;
			string sFilter = PayAmounts.KeyFilter;

			// Call Row Selecting event
			PayAmounts.Row_Selecting(ref sFilter);

			// Load SQL based on filter
			PayAmounts.CurrentFilter = sFilter;
			string sSql = PayAmounts.SQL;
			try {
				RsRow = Conn.GetTempDataReader(sSql);
				if (!RsRow.Read()) {
					return false;
				} else {

					// Load row values
					LoadRowValues(ref RsRow);

					// Call Row Selected event
					PayAmounts.Row_Selected(RsRow);
					return true;
				}
			} catch {
				return false;
			} finally {
				Conn.CloseTempDataReader();
			}
		}

		// Load row values from recordset
		public void LoadRowValues(ref OdbcDataReader RsRow) {
			// PayActive is turned into "1" or "0" so it matches the option keys and the view
			// switch in RenderRow.
			PayAmounts.PayAmountsID.DbValue = RsRow["PayAmountsID"];
			PayAmounts.PayActive.DbValue = (ew_ConvertToBool(RsRow["PayActive"]) ? "1" : "0");
			PayAmounts.PayPrice.DbValue = RsRow["PayPrice"];
			PayAmounts.PayCallTypes.DbValue = RsRow["PayCallTypes"];
		}

		// Render row values based on field settings
		public void RenderRow() {

			// Call Row Rendering event
			PayAmounts.Row_Rendering();

			// Common render codes
			// PayActive

			PayAmounts.PayActive.CellCssStyle = "";
			PayAmounts.PayActive.CellCssClass = "";
			PayAmounts.PayActive.CellAttrs.Clear();
			PayAmounts.PayActive.ViewAttrs.Clear();
			PayAmounts.PayActive.EditAttrs.Clear();

			// PayPrice
			PayAmounts.PayPrice.CellCssStyle = "";
			PayAmounts.PayPrice.CellCssClass = "";
			PayAmounts.PayPrice.CellAttrs.Clear();
			PayAmounts.PayPrice.ViewAttrs.Clear();
			PayAmounts.PayPrice.EditAttrs.Clear();

			// PayCallTypes
			PayAmounts.PayCallTypes.CellCssStyle = "";
			PayAmounts.PayCallTypes.CellCssClass = "";
			PayAmounts.PayCallTypes.CellAttrs.Clear();
			PayAmounts.PayCallTypes.ViewAttrs.Clear();
			PayAmounts.PayCallTypes.EditAttrs.Clear();

			//
			//  Render view codes
			//

			if (PayAmounts.RowType == EW_ROWTYPE_VIEW) { // View row

			// PayActive

			switch (Convert.ToString(PayAmounts.PayActive.CurrentValue)) {
				// Only "1" shows as "+"; any other value, including empty, shows as "-".
				case "1":
					PayAmounts.PayActive.ViewValue = "+";
					break;
				default:
					PayAmounts.PayActive.ViewValue = "-";
					break;
			}
			PayAmounts.PayActive.CssStyle = "font-weight:bold;text-align:center;";
			PayAmounts.PayActive.CssClass = "";
			PayAmounts.PayActive.ViewCustomAttributes = "";

			// PayPrice
			PayAmounts.PayPrice.ViewValue = PayAmounts.PayPrice.CurrentValue;
			// The price is formatted with two decimal places.
			PayAmounts.PayPrice.ViewValue = ew_FormatNumber(PayAmounts.PayPrice.ViewValue, 2, TriState.UseDefault, TriState.UseDefault, TriState.UseDefault);
			PayAmounts.PayPrice.CssStyle = "font-weight:bold;text-align:right;";
			PayAmounts.PayPrice.CssClass = "";
			PayAmounts.PayPrice.ViewCustomAttributes = "";

			// PayCallTypes
			if (ew_NotEmpty(PayAmounts.PayCallTypes.CurrentValue)) {
				this.arwrk = Convert.ToString(PayAmounts.PayCallTypes.CurrentValue).Split(',');
				sFilterWrk = "";
				for (int ari = 0; ari < arwrk.Length; ari++) {
					if (sFilterWrk != "")
						sFilterWrk += " OR ";
					long lCallTypesID;
					sFilterWrk += "[CallTypesID] = " + (long.TryParse(arwrk[ari].Trim(), out lCallTypesID) ? lCallTypesID.ToString(CultureInfo.InvariantCulture) : "NULL");
				}
				sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallTypesID] Asc";
				// The matching type names are joined with ew_ViewOptionSeparator between them but
				// not after the last one. They are ordered by CallTypesID, not by the stored
				// order.
				RsWrk = Conn.GetRows(sSqlWrk);
				PayAmounts.PayCallTypes.ViewValue = "";
				for (int iiw = 0; iiw <= RsWrk.Count-1; iiw++) {
					odwrk = (OrderedDictionary)RsWrk[iiw];
					PayAmounts.PayCallTypes.ViewValue = string.Concat(PayAmounts.PayCallTypes.ViewValue, odwrk["CallTypesType"]);
					if (iiw < RsWrk.Count-1) PayAmounts.PayCallTypes.ViewValue = string.Concat(PayAmounts.PayCallTypes.ViewValue, ew_ViewOptionSeparator(iiw));
				}
			} else {
				// A DBNull view value turns into an empty string at the ToUpper step below.
				PayAmounts.PayCallTypes.ViewValue = DBNull.Value;
			}
			PayAmounts.PayCallTypes.ViewValue = Convert.ToString(PayAmounts.PayCallTypes.ViewValue).ToUpper();
			PayAmounts.PayCallTypes.CssStyle = "";
			PayAmounts.PayCallTypes.CssClass = "";
			PayAmounts.PayCallTypes.ViewCustomAttributes = "";

			// PayActive
			PayAmounts.PayActive.HrefValue = "";
			PayAmounts.PayActive.TooltipValue = "";

			// PayPrice
			PayAmounts.PayPrice.HrefValue = "";
			PayAmounts.PayPrice.TooltipValue = "";

			// PayCallTypes
			PayAmounts.PayCallTypes.HrefValue = "";
			PayAmounts.PayCallTypes.TooltipValue = "";
			}

			//
			//  Render edit codes
			//

			if (PayAmounts.RowType == EW_ROWTYPE_ADD) { // Edit row

			// PayActive
			PayAmounts.PayActive.EditCustomAttributes = "";
			// The PayActive options are a list of ordered dictionaries, where key "0" holds the
			// stored value and key "1" the label: "1" shows as "+", "0" as "-".
			alwrk = new ArrayList();
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "1");
			odwrk.Add("1", "+");
			alwrk.Add(odwrk);
			odwrk = new OrderedDictionary();
			odwrk.Add("0", "0");
			odwrk.Add("1", "-");
			alwrk.Add(odwrk);
			PayAmounts.PayActive.EditValue = alwrk;

			// PayPrice
			PayAmounts.PayPrice.EditCustomAttributes = "";
			// The price goes into the edit box HTML-encoded.
			PayAmounts.PayPrice.EditValue = ew_HtmlEncode(PayAmounts.PayPrice.CurrentValue);

			// PayCallTypes
			PayAmounts.PayCallTypes.EditCustomAttributes = "";
				sFilterWrk = "";
				// Both filter strings stay empty, so no WHERE is added and every call type becomes
				// an option. The two empty alias columns give each row the extra fields the option
				// list expects.
				sSqlWrk = "SELECT [CallTypesID], [CallTypesType], '' AS Disp2Fld, '' AS SelectFilterFld FROM [CallTypes]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				if (sWhereWrk != "") sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [CallTypesID] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				PayAmounts.PayCallTypes.EditValue = alwrk;
			}
			// The Row_Rendered hook is skipped only for the aggregate-init row type.
			if (PayAmounts.RowType != EW_ROWTYPE_AGGREGATEINIT) // Don't render if Page_Selecting set to True
				PayAmounts.Row_Rendered();
		}

		// Validate form
		public bool ValidateForm() {

			// Initialize form error message
			this.ParentPage.gsFormError = "";

			// Return validate result
			return (this.ParentPage.gsFormError == "");
		}

		// Add record
		public bool AddRow() {
			// The method returns false on a duplicate price, a value conversion error, a cancel
			// from Row_Inserting or an insert exception, and each case leaves its reason in
			// Message.
			bool AddRow = false;

			// Initialize
			OrderedDictionary rsnew = new OrderedDictionary();

			// Check for duplicate key
			string sFilter = "";
			decimal dPayPrice;
			// PayPrice works as a unique key. The text is parsed in invariant culture, allowing a
			// sign, a decimal point and whitespace, so " 12.50 " gives "([PayPrice] = 12.50)".
			// Values that fail to parse, such as "1,000", skip the check. A non-null reader is
			// taken to mean a row with that price already exists.
			if (ew_NotEmpty(PayAmounts.PayPrice.CurrentValue) && decimal.TryParse(Convert.ToString(PayAmounts.PayPrice.CurrentValue), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out dPayPrice)) {
				sFilter = "([PayPrice] = " + dPayPrice.ToString(CultureInfo.InvariantCulture) + ")";
				OdbcDataReader RsChk = PayAmounts.LoadRs(sFilter);
				if (RsChk != null) {
					// The "%f" placeholder is replaced with the field name and "%v" with the
					// entered value.
					string sIdxErrMsg0 = Language.Phrase("DupKey").Replace("%f", "PayPrice");
					sIdxErrMsg0 = sIdxErrMsg0.Replace("%v", Convert.ToString(PayAmounts.PayPrice.CurrentValue));
					Message = sIdxErrMsg0;
					RsChk.Close();
					RsChk.Dispose();
					return false;
				}
			}

			// Field PayActive
			// Field PayPrice
			// Field PayCallTypes
			try {
			// PayActive is stored as a boolean that is true only when the value equals "1".
			// Conversion errors from any of the three fields end the add with the exception text
			// as the message.
			PayAmounts.PayActive.SetDbValue(ref rsnew, ew_SameStr(PayAmounts.PayActive.CurrentValue, "1"), false, false);
			PayAmounts.PayPrice.SetDbValue(ref rsnew, PayAmounts.PayPrice.CurrentValue, 0, false);
			PayAmounts.PayCallTypes.SetDbValue(ref rsnew, PayAmounts.PayCallTypes.CurrentValue, "", false);
			}catch (Exception e){
				Message=e.Message;
				return false;
			}

			// Call Row Inserting event
			bool rsInserting = PayAmounts.Row_Inserting(ref rsnew);
			if (rsInserting) {

			// Insert
				try{
			PayAmounts.Insert(ref rsnew);
			AddRow = true;
				}catch(Exception e){
					Message = e.Message;
					AddRow = false;
				}
			} else {
				if (PayAmounts.CancelMessage != "") {
					Message = PayAmounts.CancelMessage;
					PayAmounts.CancelMessage = "";
				} else {
					Message = Language.Phrase("InsertCancelled");
				}
				AddRow = false;
			}
			if (AddRow) {
				// The new key is read from the connection right after the insert and copied into
				// rsnew, so Row_Inserted and the audit trail both see it.
				PayAmounts.PayAmountsID.DbValue = Conn.GetLastInsertId();
				rsnew["PayAmountsID"] = PayAmounts.PayAmountsID.DbValue;

				// Call Row Inserted event
				PayAmounts.Row_Inserted(rsnew);

				// Write audit trail
				this.WriteAuditTrailOnAdd(rsnew);
			}
			return AddRow;
		}

		// Write Audit Trail start/end for grid update
		public void WriteAuditTrailDummy(string typ) {
			// Writes one audit entry stamped with 14-digit local time, with no field or values,
			// using the given type as the action.
			string table = "PayAmounts";
			string usr = "log";
			string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
			string sScriptName = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string sUser = Convert.ToString(CurrentUserID());
			string action = typ;
			ew_WriteAuditTrail(usr, dt, sScriptName, sUser, action, table, ew_CurrentUserIP(), "", "", "");
		}

		// Write Audit Trail (add page)
		public void WriteAuditTrailOnAdd(OrderedDictionary RsSrc) {
			// Writes one audit entry per inserted field, each keyed by the new PayAmountsID and
			// with an empty old value, under action "A".
			string table = "PayAmounts";

			// Get key value
			string sKey = "";
			if (sKey != "") sKey += ",";
			sKey += Convert.ToString(RsSrc["PayAmountsID"]);

			// Write Audit Trail
			string usr = "log";
			string action = "A";
			object oldvalue = "";
			string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
			string sScriptName = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string sUser = Convert.ToString(CurrentUserID());
			object keyvalue = sKey;
			ew_WriteAuditTrail(usr, dt, sScriptName, sUser, action, table, "PayActive", keyvalue, oldvalue, RsSrc["PayActive"]);
			ew_WriteAuditTrail(usr, dt, sScriptName, sUser, action, table, "PayPrice", keyvalue, oldvalue, RsSrc["PayPrice"]);
			ew_WriteAuditTrail(usr, dt, sScriptName, sUser, action, table, "PayCallTypes", keyvalue, oldvalue, RsSrc["PayCallTypes"]);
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
