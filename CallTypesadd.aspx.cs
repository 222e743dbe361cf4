using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Profile;
using System.Web.SessionState;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;

public partial class CallTypesadd : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState
{
	public cCallTypes_add CallTypes_add;
  protected DefaultProfile Profile {
		get { return (DefaultProfile)this.Context.Profile;}
	}
  protected HttpApplication ApplicationInstance {
		get { return (HttpApplication)this.Context.ApplicationInstance;}
	}
	// Page_Load
	protected void Page_Load(object sender, System.EventArgs e) {
		CallTypes_add = new cCallTypes_add(this);
		CallTypes_add.Page_Init();
		// Buffering must be on before Page_Main so Page_Terminate can clear output and redirect.
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		CallTypes_add.Page_Main();
	}

	// Page_Unload
	protected void Page_Unload(object sender, System.EventArgs e) {
		// Null check covers a failure in the constructor before the field was assigned.
		if (CallTypes_add != null) CallTypes_add.Dispose();
	}
public class cCallTypes_add : XTR7_CallcentermaskeCY.XTR7Page, IDisposable {

		// Work recordset
		private System.Collections.ArrayList RsWrk;
		private DbDataReader drWrk;

		// Stores SQL for query
		private string sSqlWrk;
		private string sWhereWrk;
		private string sFilterWrk;
		private string[] arwrk = null;
		private System.Collections.ArrayList alwrk;

		// Stores data for creating record
		private OrderedDictionary odwrk;

		// Stores action/multiple values for common update
		private string[] armultiwrk = null;

		// Extended filters
		public string sDbMasterFilter; // Master filter
		public string sDbDetailFilter; // Detail filter

		// Debug message
		protected string m_DebugMsg = "";
		public string DebugMsg
		{
			get	{
				// Each appended debug line is joined with a break, and the whole text is wrapped
				// in a paragraph only when non-empty.
				if (m_DebugMsg != "")
					return "<p>" + m_DebugMsg + "</p>";
				return m_DebugMsg;
			} 
			set {
				if (m_DebugMsg != "")
					m_DebugMsg += "<br />" + value;
				else
					m_DebugMsg = value;
			}
		}

		// Message
		public string Message
		{
			get	{
				return Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]);
			}
			set {
				// The setter appends to the session message with a break instead of replacing it,
				// and skips a value equal to the current text, so the same message is not
				// repeated.
				if (XTR7_CallcentermaskeCY.ew_NotEmpty(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]))
				{ 
					if (! XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], value))
						XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
				}
				else
					XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;
			}
		}

		// Show Message
		public void ShowMessage() {
			string sMessage = Message;
			Message_Showing(ref sMessage);
			if (sMessage != "")
				XTR7_CallcentermaskeCY.ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			// The message is cleared after display so it shows only once, including after a
			// redirect.
			XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = "";
		}

		// Page URL
		public string PageUrl
		{
			get {
				string sUrl = XTR7_CallcentermaskeCY.ew_CurrentPage() + "?";
				if (CallTypes.UseTokenInUrl) sUrl += "t=" + CallTypes.TableVar + "&";
				return sUrl;
			}
		}

		public bool IsPageRequest()	{
			// With tokens in URLs, the query-string "t" overrides the form value; if neither is
			// present the request is not treated as this page's.
			if (CallTypes.UseTokenInUrl)
			{
				bool bPageRequest = false;
				if (ObjForm != null)
					bPageRequest = (CallTypes.TableVar == ObjForm.GetValue("t"));
				if (XTR7_CallcentermaskeCY.ew_Get("t") != "")
					bPageRequest = (CallTypes.TableVar == XTR7_CallcentermaskeCY.ew_Get("t"));
				return bPageRequest;
			}
			else
				return true;
		}

		// Properties
		public CallTypesadd AspNetPage {
			get {return (CallTypesadd) m_ParentPage;}
		}

		public XTR7_CallcentermaskeCY.cCallTypes CallTypes {
			get {return ParentPage.CallTypes;}
			set { ParentPage.CallTypes = value; }
		}

		public XTR7_CallcentermaskeCY.cAdmins Admins {
			get {return ParentPage.Admins;}
			set { ParentPage.Admins = value; }
		}
public int x_ewPriv;
		// Other properties
		public string AddUrl = "";
		public string EditUrl = "";
		public string CopyUrl = "";
		public string DeleteUrl = "";
		public string ViewUrl = "";
		public string ListUrl = "";

		// Export url
		public string ExportPrintUrl = "";
		public string ExportHtmlUrl = "";
		public string ExportExcelUrl = "";
		public string ExportWordUrl = "";
		public string ExportXmlUrl = "";
		public string ExportCsvUrl = "";

		// Inline / grid urls
		public string InlineAddUrl = "";
		public string InlineCopyUrl = "";
		public string InlineEditUrl = "";
		public string GridAddUrl = "";
		public string GridEditUrl = "";
		public string MultiDeleteUrl = "";
		public string MultiUpdateUrl = "";

		// Class constructor
		public cCallTypes_add(XTR7_CallcentermaskeCY APage) {

			// Initialize page object first
			m_ParentPage = APage;

			// Initialize
			m_Page = this;
			m_PageID = "add";
			m_PageObjName = "CallTypes_add";
			m_PageObjTypeName = "cCallTypes_add";

			// Language object
			Language = new XTR7_CallcentermaskeCY.cLanguage(this);

			// Table object (CallTypes)
			m_TableName = "CallTypes";
			CallTypes = new XTR7_CallcentermaskeCY.cCallTypes(this);
			Admins = new XTR7_CallcentermaskeCY.cAdmins(this);

			// Connect to database
			Conn = new XTR7_CallcentermaskeCY.cConnection();
		}

		// Page_Init
		public void Page_Init() {
			UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
			UserProfile.LoadProfile(Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);

			// Check for password expired
			if (Security.IsPasswordExpired()) Page_Terminate("changepwd.aspx");

			// Check if logged in
			if (! Security.IsLoggedIn()) Security.AutoLogin();
			if (! Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}

			// Check table level permission
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			// Users without add permission on this table go back to the list; the URL is saved
			// first.
			if (!Security.CanAdd) {
				Security.SaveLastUrl();
				Page_Terminate("CallTypeslist.aspx");
			}

			// User ID
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			// A valid profile is written back to the database for all users except the system
			// administrator; an invalid one only writes a message to the response.
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID))
			{
				if (! Security.IsSysAdmin())
					UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
			}
			else
			{
				// Corrupted user profile
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Create form object
			ObjForm = new XTR7_CallcentermaskeCY.cFormObj();

			// Page Load event
			ParentPage.Page_Loading();
			Page_Load();
		}

		// Terminate page
		public void Dispose() {
			Page_Terminate("");
		}
		/// <summary>
		/// Releases the connection, security and table objects, then redirects when url is
		/// non-empty; Dispose calls it with "" so cleanup runs without a redirect.
		/// </summary>
		public void Page_Terminate(string url) {

			// Page Unload event
			Page_Unload();
			ParentPage.Page_Unloaded();

			// Close connection
			Conn.Dispose();

			// Clean up security object
			Security = null;

			// Clean up tables
			CallTypes.Dispose();
			Admins.Dispose();
			ObjForm = null;
			Page_Redirecting(ref url);

			// Go to URL if specified
			if (url != "") {
				// Clearing discards buffered output so only the redirect is sent; this relies on
				// Response.Buffer being set in Page_Load.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(url);
			}
		}

		//
		// Page main processing
		//
		public void Page_Main() {

			// Check for copy key
			bool bCopy = true;
			// A CallTypesID in the query string switches the page into copy mode, prefilling the
			// form from that record.
			if (XTR7_CallcentermaskeCY.ew_Get("CallTypesID") != "") {
				CallTypes.CallTypesID.QueryStringValue = XTR7_CallcentermaskeCY.ew_Get("CallTypesID");
			} else {
				bCopy = false;
			}

			// Load form values
			if (ObjForm.GetValue("a_add") != "") {
				CallTypes.CurrentAction = ObjForm.GetValue("a_add"); // Get form action
				LoadFormValues(); // Load form values

				// Validate form
				if (!ValidateForm()) {
					// On validation failure the action becomes "I" so the switch skips AddRow and
					// the posted values are shown again.
					CallTypes.CurrentAction = "I"; // Form error, reset action
					Message = ParentPage.gsFormError;
				}
			} else {

				// Load key values from QueryString
				if (bCopy) {
					CallTypes.CurrentAction = "C"; // Copy record
				} else {
					CallTypes.CurrentAction = "I"; // Display blank record
					LoadDefaultValues(); // Load default values
				}
			}

			// Perform action
			switch (CallTypes.CurrentAction) {
				case "I": // Blank record, no action required
					break;
				case "C": // Copy an existing record
					// LoadRow returns false both for no match and for any database error, so
					// either case ends at the list page.
					if (! LoadRow()) { // Load record based on key
						Message = Language.Phrase("NoRecord"); // No record
						Page_Terminate("CallTypeslist.aspx"); // No matching record, return to list
					}
					break;
				case "A": // Add new record
					CallTypes.SendEmail = true; // Send email on add success
					if (AddRow()) { // Add successful
						Message = Language.Phrase("AddSuccess"); // Set up success message
						string sReturnUrl = CallTypes.ReturnUrl;
						// Page_Terminate redirects, so RenderRow below is reached only when the
						// add failed or was not attempted.
						Page_Terminate(sReturnUrl); // Return to caller
					} else {
						// Copies FormValue back into CurrentValue so the rejected input is
						// redisplayed in the form.
						RestoreFormValues(); // Add failed, restore form values
					}
					break;
			}

			// Render row
			CallTypes.RowType = EW_ROWTYPE_ADD; // Render add
			RenderRow();
		}

//
// Function GetUploadFiles
// - get uploaded files from client side
//
public void GetUploadFiles(){
}

		// Load default values
		public void LoadDefaultValues() {
		}

		// Load form values
		public void LoadFormValues() {

			// Load from form
			CallTypes.CallTypesType.FormValue = ObjForm.GetValue("x_CallTypesType");
			CallTypes.CallTypesType.OldValue = ObjForm.GetValue("o_CallTypesType");
			CallTypes.CallTypesID.FormValue = ObjForm.GetValue("x_CallTypesID");
		}

		// Restore form values
		public void RestoreFormValues() {
			CallTypes.CallTypesType.CurrentValue = CallTypes.CallTypesType.FormValue;
			CallTypes.CallTypesID.CurrentValue = CallTypes.CallTypesID.FormValue;
		}

		// Load row based on key values
		public bool LoadRow() {
			OdbcDataReader RsRow = null;
			// KeyFilter is built from the CallTypesID set from the query string in Page_Main.
			string sFilter = CallTypes.KeyFilter;

			// Call Row Selecting event
			CallTypes.Row_Selecting(ref sFilter);

			// Load SQL based on filter
			CallTypes.CurrentFilter = sFilter;
			string sSql = CallTypes.SQL;
			try {
				RsRow = Conn.GetTempDataReader(sSql);
				if (!RsRow.Read())
					return false;
				LoadRowValues(ref RsRow); // Load row values
				CallTypes.Row_Selected(RsRow); // Call Row Selected event
				return true;
			} catch(Exception) {
				return false;
			} finally {
				// The temporary reader is closed in every path, including the early return when no
				// row is found.
				Conn.CloseTempDataReader();
			}
		}

		// Load row values from recordset
		public void LoadRowValues(ref OdbcDataReader RsRow) {
			CallTypes.CallTypesID.DbValue = RsRow["CallTypesID"];
			CallTypes.CallTypesType.DbValue = RsRow["CallTypesType"];
		}

		//
		// Render row values based on field settings
		//
		public void RenderRow() {

			// Call Row_Rendering event
			CallTypes.Row_Rendering();

			// Common render codes for all row types

			// CallTypesType
			CallTypes.CallTypesType.CellCssStyle = "";
			CallTypes.CallTypesType.CellCssClass = "";
			CallTypes.CallTypesType.CellAttrs.Clear();
			CallTypes.CallTypesType.ViewAttrs.Clear();
			CallTypes.CallTypesType.EditAttrs.Clear();
			if (CallTypes.RowType == EW_ROWTYPE_VIEW) { // View row

				// CallTypesType
				CallTypes.CallTypesType.ViewValue = CallTypes.CallTypesType.CurrentValue;
				// The view row shows the type name upper-cased; the edit row keeps the stored case
				// and HTML-encodes it.
				CallTypes.CallTypesType.ViewValue = Convert.ToString(CallTypes.CallTypesType.ViewValue).ToUpper();
				CallTypes.CallTypesType.CssStyle = "";
				CallTypes.CallTypesType.CssClass = "";
				CallTypes.CallTypesType.ViewCustomAttributes = "";

				// CallTypesType
				CallTypes.CallTypesType.HrefValue = "";
				CallTypes.CallTypesType.TooltipValue = "";
			} else if (CallTypes.RowType == EW_ROWTYPE_ADD) { // Edit row

				// CallTypesType
				CallTypes.CallTypesType.EditCustomAttributes = "";
				CallTypes.CallTypesType.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CallTypes.CallTypesType.CurrentValue);
			}
			if (CallTypes.RowType != EW_ROWTYPE_AGGREGATEINIT) { // Not aggregate init
				CallTypes.Row_Rendered();
			}
		}

		// Validate form
		public bool ValidateForm() {
			// No field rules exist, so the error text is reset and validation always passes.
			ParentPage.gsFormError = "";
			return (ParentPage.gsFormError == "");
		}

		// Add record
		public bool AddRow() {
			bool functionReturnValue = false;
			OrderedDictionary rsnew = new OrderedDictionary();
			string sFilter = "";
			bool insertRow;
			OdbcDataReader rsChk = null;

			// Check for duplicate key
			if (XTR7_CallcentermaskeCY.ew_NotEmpty(CallTypes.CallTypesType.CurrentValue)) {
				// The duplicate check runs only when the type name is non-empty, so an empty name
				// goes straight to insert; ew_AdjustSql is applied because the value is
				// concatenated into the filter text.
				sFilter = "([CallTypesType] = '" + XTR7_CallcentermaskeCY.ew_AdjustSql(CallTypes.CallTypesType.CurrentValue) + "')";
				rsChk = CallTypes.LoadRs(sFilter);
				// A non-null reader from LoadRs counts as a duplicate; the reader is closed here
				// because this path returns before insert.
				if (! (rsChk == null)) {
					string sIdxErrMsg = Language.Phrase("DupKey").Replace("%f", "CallTypesType");
					sIdxErrMsg = sIdxErrMsg.Replace("%v", XTR7_CallcentermaskeCY.ew_HtmlEncode(CallTypes.CallTypesType.CurrentValue));
					Message = sIdxErrMsg;
					rsChk.Close();
					rsChk.Dispose();
					return false;
				}
			}

			// Field CallTypesType
			try {
				CallTypes.CallTypesType.SetDbValue(ref rsnew, CallTypes.CallTypesType.CurrentValue, "", false);
			} catch(Exception ex) {
				Message = ex.Message;
				return false;
			}

			// Call Row Inserting event
			insertRow = CallTypes.Row_Inserting(ref rsnew);
			if (insertRow) {
				try {
				CallTypes.Insert(ref rsnew);
				functionReturnValue = true;
				} catch(Exception ex) {
					Message = ex.Message;
					functionReturnValue = false;
				}
			} else {
				if (CallTypes.CancelMessage != "") {
					Message = CallTypes.CancelMessage;
					CallTypes.CancelMessage = "";
				} else {
					Message = Language.Phrase("InsertCancelled");
				}
				functionReturnValue = false;
			}
			if (functionReturnValue) {
				// The new key is read from the connection right after Insert and copied into
				// rsnew, so Row_Inserted and the audit entry see the generated CallTypesID; the
				// Insert values themselves carry no ID.
				CallTypes.CallTypesID.DbValue = Conn.GetLastInsertId();
				rsnew["CallTypesID"] = CallTypes.CallTypesID.DbValue;
				CallTypes.Row_Inserted(rsnew);

				// Write audit trail
				WriteAuditTrailOnAdd(rsnew);
			}
			return functionReturnValue;
		}

		 // Write audit trail start/end entry without individual records
		 public void WriteAuditTrailDummy(string typ) {
			 string table = "CallTypes";
			 string usr = "log";
			 DateTime now = DateTime.Now;
		   // Timestamp format gives 14 digits, e.g. 2:05:09 PM on 3 March 2024 becomes
		   // 20240303140509.
		   string dt = now.ToString("yyyyMMddHHmmss");
			 string scrpt = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			 string user = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
			 string action = typ;
			 XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrpt, user, action, table, XTR7_CallcentermaskeCY.ew_CurrentUserIP(), "", "", "");
		 }

		// Write Audit Trail (add page)
		public void WriteAuditTrailOnAdd(OrderedDictionary RsSrc) {
			string table = "CallTypes";

			// Get key value
			string key = "";
			// key starts empty, so this separator never applies and the key is just the
			// CallTypesID.
			if (key != "")
				key += ",";
			key += Convert.ToString(RsSrc["CallTypesID"]);
			string usr = "log";
			string action = "A";
			object keyvalue = key;
			object oldvalue = "";
			DateTime now = DateTime.Now;
			string dt = now.ToString("yyyyMMddHHmmss");
			string scrpt = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string user = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
			// One audit row is written for the single field CallTypesType, with an empty old value
			// since this is an add.
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, dt, scrpt, user, action, table, "CallTypesType", keyvalue, oldvalue, RsSrc["CallTypesType"]);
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

		// Message_Showing event
		public void Message_Showing(ref string msg) {
		}

		// Form CustomValidate event
		public bool Form_CustomValidate(ref string CustomError) {

			// Return error message in CustomError
			return true;
		}
	}

}
