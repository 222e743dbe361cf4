/*
 * Serves an ASP.NET page that edits one CallTypes record. The outer page's Page_Load builds a
 * cCallTypes_edit helper, runs its login and permission checks in Page_Init, turns off response
 * caching and then runs Page_Main. Page_Main reads the key from the query string. On a first visit
 * it loads the row for display; on a post carrying a_edit it takes the posted values, rejects a
 * CallTypesType already used by another row, updates the record and writes one audit entry per
 * changed field. Status and error text is kept in session until ShowMessage prints and clears it,
 * and Page_Terminate releases the connection and table objects, redirecting when it is given a
 * URL.
 */
using System.Data.SqlTypes;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Collections;
using System.Net.Mail;
using System.Collections.Specialized;
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
public partial class CallTypesedit : XTR7_CallcentermaskeCY
{
	/// <summary>
	/// A new helper is created for every request in Page_Load, so it is null until then, which is
	/// why Page_Unload checks it before disposing.
	/// </summary>
	public cCallTypes_edit CallTypes_edit;

	//
	// Page Load event
	//
	protected void Page_Load(object sender, System.EventArgs e)
	{
		CallTypes_edit = new cCallTypes_edit(this);
		// Page_Init has to come before Page_Main because it creates the Security, UserProfile and
		// ObjForm objects that Page_Main and LoadFormValues read.
		CallTypes_edit.Page_Init();
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		CallTypes_edit.Page_Main();
	}

	//
	// Page Unload event
	//
	protected void Page_Unload(object sender, System.EventArgs e)
	{
		if (! (CallTypes_edit == null)) {
			CallTypes_edit.Dispose();
		}
	}


	public class cCallTypes_edit : XTR7Page, IDisposable
	{
		public string DebugMsg {
			// The getter wraps the collected text in a paragraph only when there is some, and the
			// setter appends instead of replacing: setting "a" and then "b" reads back as "<p>a<br
			// />b</p>".
			get { return (m_DebugMsg != "") ? ("<p>" + m_DebugMsg + "</p>") : m_DebugMsg; }
			set { m_DebugMsg = (m_DebugMsg != "")?(m_DebugMsg + "<br />" + value):value; }
		}

		ArrayList RsWrk;
		DbDataReader drWrk;
		string sSqlWrk = "";
		string sWhereWrk = "";
		string sFilterWrk = "";
		string[] armultiwrk;

		// Message
		public string Message { // Show Message
			get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
			// Messages pile up in session and an exact repeat is ignored: setting "x" twice leaves
			// "x", while "x" followed by "y" gives "x<br>y".
			set { if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
				if (ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) { // No action
				} else {
					ew_Session["CallcentermaskeCY_Message"] += "<br>" + (string)value; // Append
				}
			} else {
				ew_Session["CallcentermaskeCY_Message"] = value;
			} }
		}
		// Show message
		public void ShowMessage()
		{
			string sMessage = Message;
			// Message_Showing gets the text by reference, so it can change or blank it, and an
			// empty result prints nothing.
			Message_Showing(ref sMessage);
			if (sMessage != "") // Message in Session, display
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			// The message is cleared after display so it shows once, even when it was set before a
			// redirect.
			ew_Session["CallcentermaskeCY_Message"] = "";
		}

		// Page URL
		public string PageUrl {
			get {
				// The URL always ends in "?" or "&" so callers can append parameters directly, for
				// example "page?t=<TableVar>&".
				string PageUrl = ew_CurrentPage() + "?";
				if (CallTypes.UseTokenInUrl) PageUrl += "t=" + CallTypes.TableVar + "&"; // Add page token
				return PageUrl;
			}
		}

		// Is page request

		public bool IsPageRequest() {
			if (CallTypes.UseTokenInUrl) {
				bool IsPageRequestRet = false;
				if (ObjForm != null)
					IsPageRequestRet = CallTypes.TableVar == ObjForm.GetValue("t");
				// The query string is checked after the form, so when both carry a "t" value the
				// query string decides; with tokens off, every request counts as this page's.
				if (ew_Get("t") != "")
					IsPageRequestRet = CallTypes.TableVar == ew_Get("t");
				return IsPageRequestRet;
			} else {
				return true;
			}
		}
		public CallTypesedit AspNetPage { get { return (CallTypesedit)ParentPage; } }

		/// <summary>
		/// CallTypes and Admins live on the parent page, so the helper and the outer page share one
		/// instance; the constructor assigns both.
		/// </summary>
		public XTR7_CallcentermaskeCY.cCallTypes CallTypes {
			get { return ParentPage.CallTypes; }
			set { ParentPage.CallTypes = value; }
		}
		public XTR7_CallcentermaskeCY.cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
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
		protected string m_DebugMsg = "";
		public string sDbMasterFilter = "";
		public string sDbDetailFilter = "";

		//
		// Page class constructor
		//
		public cCallTypes_edit(XTR7_CallcentermaskeCY APage)
		{

			//
			// Table Level Constants
			//
			m_ParentPage = APage;
			// These fields identify this helper to the base page; m_TableName is later used by
			// LoadCurrentUserLevel to pick the permissions checked in Page_Init.
			m_Page = (cCallTypes_edit)this;
			m_PageID = "edit";
			m_PageObjName = "CallTypes_edit";
			m_PageObjTypeName = "cCallTypes_edit";

			// Language object
			Language = new XTR7_CallcentermaskeCY.cLanguage(this);
			m_TableName = "CallTypes";

			// CallTypes
			CallTypes = new XTR7_CallcentermaskeCY.cCallTypes(this);

			// Admins
			Admins = new XTR7_CallcentermaskeCY.cAdmins(this);
			// Open Connection

			Conn = new XTR7_CallcentermaskeCY.cConnection();
		}

		// Page_Init
		public void Page_Init()
		{
			UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));
			Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
			// Each Page_Terminate with a URL tears down this helper and redirects, so the checks
			// run in order: password expiry, then login, with one AutoLogin attempt before going
			// to the login page.
			if (Security.IsPasswordExpired())
				this.Page_Terminate("changepwd.aspx");
			if (!Security.IsLoggedIn()) 
				Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				this.Page_Terminate("login.aspx");
			}
			Security.TablePermission_Loading();
			// The user level for the "CallTypes" table must be loaded before CanEdit is read, with
			// the Loading and Loaded hooks around it.
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			if (!Security.CanEdit) {
				Security.SaveLastUrl();
				this.Page_Terminate("CallTypeslist.aspx");
			}
			Security.UserID_Loading();
			if (Security.IsLoggedIn())
				Security.LoadUserID();
			Security.UserID_Loaded();

			// Check user profile
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				if (!Security.IsSysAdmin())
					UserProfile.SaveProfileToDatabase(CurrentUserName());
			} else {
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Create form object
			ObjForm = new XTR7_CallcentermaskeCY.cFormObj();
			// ParentPage.Page_Loading and then the helper's own Page_Load hook run only after all
			// security checks and after ObjForm exists.
			ParentPage.Page_Loading();
			this.Page_Load();
		}

		// Dispose
		public void Dispose()
		{
			this.Page_Terminate("");
		}

		// Page_Terminate
		public void Page_Terminate(string url)
		{
			// The unload hooks run first, while the connection and table objects still exist, and
			// then those objects are released before any redirect.
			this.Page_Unload();
			ParentPage.Page_Unloaded();

			// Close connection
			Conn.Dispose();

			// Clean up security object
			Security = null;

			// Clean up CallTypes object
			CallTypes.Dispose();

			// Clean up Admins object
			Admins.Dispose();
			ObjForm = null;
			Page_Redirecting(ref url);

			// Redirect
			if (url != "") {
				// Clearing the response drops anything already buffered, so only the redirect goes
				// to the browser.
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(url);
			}
		}

		//
		// Page main
		//
		public void Page_Main()
		{
			string sReturnUrl = "";
			if (ew_Get("CallTypesID") != "")
				CallTypes.CallTypesID.QueryStringValue = ew_Get("CallTypesID"); // Get primary key

			// Process form if post back

			if (ObjForm.GetValue("a_edit") != "") {
				CallTypes.CurrentAction = ObjForm.GetValue("a_edit"); // Get form action
				LoadFormValues(); // Get form values

				// Validate form
				if (!ValidateForm()) {
					// Resetting the action to "" means neither case of the switch below runs, so
					// the page is shown again with the posted values and nothing is saved.
					CallTypes.CurrentAction = ""; // Form error, reset action
					Message = ParentPage.gsFormError;
					CallTypes.EventCancelled = true;
					this.LoadRow(); // Load row
					RestoreFormValues();
				}
			} else {
				CallTypes.CurrentAction = "I"; // Display blank record
			}

			// Handle Key manipulation
			if (ew_Empty(CallTypes.CallTypesID.CurrentValue))
				this.Page_Terminate("CallTypeslist.aspx");
			switch (CallTypes.CurrentAction) {
				case "I":
					if (!this.LoadRow()) { // Load record based on key
						Message = Language.Phrase("NoRecord"); // Set no record message
						this.Page_Terminate("CallTypeslist.aspx");
					}
					break;
				case "U":
					// A successful update redirects to CallTypes.ReturnUrl, so RenderRow below
					// runs only when the update failed or on display.
					CallTypes.SendEmail = true; // Send email on update success
					if (this.EditRow()) { // Update record based on key
						Message = Language.Phrase("UpdateSuccess"); // Update success
						sReturnUrl = CallTypes.ReturnUrl;
						this.Page_Terminate(sReturnUrl);
					} else {
						CallTypes.EventCancelled = true; // Event cancelled
						// The row is reloaded from the database and the posted values are then
						// laid over it, so the user sees their own input again.
						this.LoadRow(); // Restore form values
						RestoreFormValues();
					}
					break;
			}

			// Render the record
			CallTypes.RowType = EW_ROWTYPE_EDIT; // Render Edit type
			this.RenderRow();
		}

		// Get upload files
		public void GetUploadFiles()
		{
		}

		// Load default values
		public void LoadDefaultValues() { ;
		}

		// Load form values
		public void LoadFormValues()
		{

			// Load from form
			CallTypes.CallTypesType.FormValue = ObjForm.GetValue("x_CallTypesType");
			// OldValue comes from the o_ field posted with the form, separate from the x_ field
			// that holds the new value.
			CallTypes.CallTypesType.OldValue = ObjForm.GetValue("o_CallTypesType");
			CallTypes.CallTypesID.FormValue = ObjForm.GetValue("x_CallTypesID");
		}

		// Restore form values
		public void RestoreFormValues()
		{
			CallTypes.CallTypesType.CurrentValue = CallTypes.CallTypesType.FormValue;
			CallTypes.CallTypesID.CurrentValue = CallTypes.CallTypesID.FormValue;
		}

		// Load row
		public bool LoadRow()
		{
			OdbcDataReader drRow = null;
			// Row_Selecting may change the key filter before it becomes CurrentFilter, which
			// CallTypes.SQL then uses.
			string sFilter = CallTypes.KeyFilter;
			CallTypes.Row_Selecting(ref sFilter);
			CallTypes.CurrentFilter = sFilter;
			string sql = CallTypes.SQL;
			// LoadRow returns false both when no row matches and when any exception is thrown, and
			// the temporary reader is closed in every case.
			try {
				drRow = Conn.GetTempDataReader(sql);
				if (drRow.Read() == false)
					return false;
				this.LoadRowValues(ref drRow); // Load row values
				CallTypes.Row_Selected(drRow);
				return true;
			} catch {
				return false;
			} finally {
				Conn.CloseTempDataReader();
			}
		}

		// Load row values
		public void LoadRowValues(ref OdbcDataReader RsRow)
		{
			CallTypes.CallTypesID.DbValue = RsRow["CallTypesID"];
			CallTypes.CallTypesType.DbValue = RsRow["CallTypesType"];
		}

		// Render row values based on field settings
		public void RenderRow()
		{

			// Call Row_Rendering event
			CallTypes.Row_Rendering();

			// Common render codes for all row types
			// CallTypesType

			CallTypes.CallTypesType.CellCssStyle = "";
			CallTypes.CallTypesType.CellCssClass = "";
			CallTypes.CallTypesType.CellAttrs.Clear();
			CallTypes.CallTypesType.ViewAttrs.Clear();
			CallTypes.CallTypesType.EditAttrs.Clear();
			// In the view case the value is shown upper-cased; in the edit case it is HTML-encoded
			// into EditValue. Page_Main always sets the edit row type here.
			switch (CallTypes.RowType) 
			{
				case 1: // View record
					// CallTypesType

					CallTypes.CallTypesType.ViewValue = CallTypes.CallTypesType.CurrentValue;
					CallTypes.CallTypesType.ViewValue = Convert.ToString(CallTypes.CallTypesType.ViewValue).ToUpper();
					CallTypes.CallTypesType.CssStyle = "";
					CallTypes.CallTypesType.CssClass = "";
					CallTypes.CallTypesType.ViewCustomAttributes = "";

					// CallTypesType
					CallTypes.CallTypesType.HrefValue = "";
					CallTypes.CallTypesType.TooltipValue = "";
					break;
				case 3: // Edit record
					CallTypes.CallTypesType.EditCustomAttributes = "";
					CallTypes.CallTypesType.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(CallTypes.CallTypesType.CurrentValue);

					// CallTypesType

					CallTypes.CallTypesType.HrefValue = "";
					break;
			}
			if (CallTypes.RowType != EW_ROWTYPE_AGGREGATEINIT) // Don't render after upload
				CallTypes.Row_Rendered();
		}

		// Validate form
		public bool ValidateForm()
		{

			// Initialize form error message
			ParentPage.gsFormError = "";

			// Return validate result
			return (ParentPage.gsFormError == "");
		}

		// Update record based on key values
		public bool EditRow()
		{
			// EditRow checks the unique value, reads the current row by key, builds RsNew, lets
			// Row_Updating veto, updates, and on success fires Row_Updated and writes the audit
			// trail. Every failure returns false with a reason in Message.
			bool EditRowRet = false;
			OdbcDataReader RsOld = null;
			OdbcDataReader RsChk = null;
			string sSql;
			string sFilter;
			bool Updated;
			OrderedDictionary RsOrg = null;
			string sChkErrMsg;
			OrderedDictionary RsNew = new OrderedDictionary();

			// Load old recordset
			string sKeyFilter = CallTypes.KeyFilter;

			// Check for duplicate key
			if (ew_NotEmpty(CallTypes.CallTypesType.CurrentValue)) { // Check field with unique index
				// The filter looks for another row with the same value and excludes the row being
				// edited: for "Sales" it becomes "([CallTypesType] = 'Sales') AND NOT (<key
				// filter>)", and any hit stops the update.
				sFilter = "([CallTypesType] = '" + XTR7_CallcentermaskeCY.ew_AdjustSql(CallTypes.CallTypesType.CurrentValue) + "')";
				sFilter += " AND NOT (" + sKeyFilter + ")";
				CallTypes.CurrentFilter = sFilter;
				sSql = CallTypes.SQL;
				try {
					RsChk = Conn.GetDataReader(sSql);
					if (RsChk.Read()) {
						// The DupIndex phrase's %f and %v placeholders are filled with the field
						// name and the encoded value.
						sChkErrMsg = Language.Phrase("DupIndex").Replace("%f", "CallTypesType");
						sChkErrMsg = sChkErrMsg.Replace("%v", XTR7_CallcentermaskeCY.ew_HtmlEncode(CallTypes.CallTypesType.CurrentValue));
						Message = sChkErrMsg;
						return EditRowRet;
					}
				} catch(Exception e) {
					Message = e.Message;
					return EditRowRet;
				} finally {
					if (RsChk != null) { RsChk.Close(); RsChk.Dispose(); }
				}
			}
			// The duplicate check overwrote CurrentFilter, so the key filter must be put back
			// before reading the old row.
			CallTypes.CurrentFilter = sKeyFilter;
			sSql = CallTypes.SQL;
			try {
				RsOld = Conn.GetDataReader(sSql);
			} catch(Exception e) {
				Message = e.Message;
				if (RsOld != null) RsOld.Close();
				return false;
			}
			if (!(RsOld.Read())) {
				RsOld.Close();
				return false; // Update Failed
			} else {

				// Save old values
				try {
					RsOrg = Conn.GetRow(ref RsOld);
					// RsOrg holds the old row and RsNew holds only CallTypesType, so the key
					// itself is never part of the update.
					CallTypes.CallTypesType.SetDbValue(ref RsNew, CallTypes.CallTypesType.CurrentValue, "", false);
				} catch(Exception e) {
					Message = e.Message;
					return false;
				}
				RsOld.Close();

				// Call Row Updating event
				Updated = CallTypes.Row_Updating(RsOrg, ref RsNew);

				// Check if any rows affected
				if (Updated) {
					try {
						CallTypes.Update(ref RsNew); // Update
						EditRowRet = true;
					} catch(Exception e) {
						Message = e.Message;
						EditRowRet = false;
					}
				} else {
					// A cancel message set by the event is shown once and cleared; otherwise the
					// generic UpdateCancelled phrase is used.
					if (CallTypes.CancelMessage != "") {
						Message = CallTypes.CancelMessage;
						CallTypes.CancelMessage = "";
					} else {
						Message = Language.Phrase("UpdateCancelled");
					}
					EditRowRet = false;
				}
			}

			// Call Row_Updated event
			if (EditRowRet)
				CallTypes.Row_Updated(RsOrg, RsNew);

			// Write audit trail
			if (EditRowRet)
				WriteAuditTrailOnEdit(RsOrg, RsNew);
			return EditRowRet;
		}

		// Write Audit Trail start/end for grid update
		public void WriteAuditTrailDummy(string typ)
		{
			// Writes one entry with no field values, using typ as the action; the id is the
			// current time down to the second.
			string table = "CallTypes";

			// Write Audit Trail (start)
			string usr = "log";
			DateTime dt = DateTime.Now;
			string id = dt.ToString("yyyyMMddHHmmss");
			string scrpt = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string curUser = Convert.ToString(CurrentUserID());
			string action = typ;
			XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, id, scrpt, curUser, action, table, XTR7_CallcentermaskeCY.ew_CurrentUserIP(), "", "", "");
		}

		// Write Audit Trail (edit page)
		public void WriteAuditTrailOnEdit(OrderedDictionary RsOld, OrderedDictionary RsNew)
		{
			string table = "CallTypes";

			// Get key value
			string key = "";
			if (key != "")
				key += ",";
			// The audit key is the CallTypesID from the old row.
			key += Convert.ToString(RsOld["CallTypesID"]);

			// Write Audit Trail
			string usr = "log";
			string action = "U";
			object oldvalue;
			object newvalue;
			DateTime dt = DateTime.Now;
			string id = dt.ToString("yyyyMMddHHmmss");
			string scrpt = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string curUser = Convert.ToString(CurrentUserID());
			// Only fields present in RsNew are compared, so only fields this page wrote can be
			// logged; GUID and OTHER types and names that FieldByName does not resolve are
			// skipped.
			string[] keys = new string[RsNew.Count];
			RsNew.Keys.CopyTo(keys, 0);
			foreach (string fldname in keys) {
				XTR7_CallcentermaskeCY.cField fld = CallTypes.FieldByName(fldname);
				if (fld != null && fld.FldDataType != EW_DATATYPE_GUID && fld.FldDataType != EW_DATATYPE_OTHER) {
					oldvalue = RsOld[fldname];
					newvalue = RsNew[fldname];
					bool modified;
					if (fld.FldDataType == EW_DATATYPE_DATE) { // DateTime
						// Date values are compared as formatted strings, so a difference that the
						// format does not show is not counted as a change.
						modified = !XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_FormatDateTime(oldvalue, 8), XTR7_CallcentermaskeCY.ew_FormatDateTime(newvalue, 8)); // Compare YMD
					} else {
						modified = !XTR7_CallcentermaskeCY.ew_CompareValue(oldvalue, newvalue);
					}
					if (modified) {
						// Each changed field gets its own entry, and all entries from one edit
						// share the same id and key.
						XTR7_CallcentermaskeCY.ew_WriteAuditTrail(usr, id, scrpt, curUser, action, table, fldname, key, oldvalue, newvalue);
					}
				}
			}
		}

		// Page Load event
		public void Page_Load() { ;
		}

		// Page Unload event
		public void Page_Unload() { ;
		}

		// Page Redirecting event
		public void Page_Redirecting(ref string url) { ;
		}

		// Message Showing event
		// Parameters:
		// $msg
		public void Message_Showing(ref string msg) { ;
		}

		// Form Custom Validate event
		// Return error message
		// Parameters:
		// CustomError - var parameter for error list, separated by <p> or <br /> tag
		public bool Form_CustomValidate(ref string CustomError)
		{

			// Return error message in CustomError
			return true;
		}
	}
}
