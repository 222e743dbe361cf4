using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Common;
using System.Data.Odbc;
using System.Web;

public partial class Banksadd : XTR7_CallcentermaskeCY {
	// User table object
	public cBanks_add Banks_add;

	protected void Page_Load(object sender, System.EventArgs e) {
		Banks_add = new cBanks_add(this);
		Banks_add.Page_Init();
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		Banks_add.Page_Main();
	}

	protected void Page_Unload(object sender, System.EventArgs e) {

		// Page Unload event
		if (Banks_add != null)
			Banks_add.Dispose();
	}
	//
	// Page class
	//

	public class cBanks_add: XTR7Page, IDisposable {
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

		// To view the message
		public string DebugMsg {
			get { return m_DebugMsg != "" ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg; }
			set {
				if (m_DebugMsg != "")
					m_DebugMsg = m_DebugMsg + "<br />" + value;
				else
					m_DebugMsg = value;
			}
		}

		// Message
		public string Message {
			get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
			set {
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
						ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
				} else {
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show message
		public void ShowMessage() {
			string sMsg = Message;
			Message_Showing(ref sMsg);
			if (sMsg != "")
				ew_Write("<p><span class=\"ewMessage\">" + sMsg + "</span></p>");
			ew_Session["CallcentermaskeCY_Message"] = "";
		}

		// Page URL
		public string PageUrl {
			get {
				string sUrl = ew_CurrentPage() + "?";
				if (Banks.UseTokenInUrl)
					sUrl = sUrl + "t=" + Banks.TableVar + "&";
				return sUrl;
			}
		}

		// Validate page request
		public bool IsPageRequest() {
			if (Banks.UseTokenInUrl) {
				bool bResult = false;
				if (ObjForm != null)
					bResult = Banks.TableVar == ObjForm.GetValue("t");
				if (ew_Get("t") != "")
					bResult = Banks.TableVar == ew_Get("t");
				return bResult;
			}
			return true;
		}

		public Banksadd AspNetPage {
			get { return (Banksadd)m_ParentPage; }
		}

		// Banks
		public cBanks Banks {
			get { return ParentPage.Banks; }
			set { ParentPage.Banks = value; }
		}

		// Admins
		public cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}

		// URLs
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

		public cBanks_add(XTR7_CallcentermaskeCY APage) {
			m_ParentPage = APage;
			m_Page = this;

			// Page ID
			m_PageID = "add";

			// Page object name
			m_PageObjName = "Banks_add";

			// Page object name
			m_PageObjTypeName = "cBanks_add";

			// Language object
			Language = new cLanguage(this);

			// Table
			m_TableName = "Banks";

			//  Table object (Banks)
			Banks = new cBanks(this);

			// Table object (Admins)
			Admins = new cAdmins(this);

			// Connect to database
			Conn = new cConnection();
		}

		// Page Init
		public void Page_Init() {
			// User profile
			UserProfile = new cUserProfile(this);
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			if (!Security.IsLoggedIn())
				Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(TableName);
			Security.TablePermission_Loaded();
			if (!Security.CanAdd) {
				Security.SaveLastUrl();
				Page_Terminate("Bankslist.aspx"); // Invalid permission, redirect to Bankslist.aspx
			}
			Security.UserID_Loading();
			if (Security.IsLoggedIn())
				Security.LoadUserID();
			Security.UserID_Loaded();

			if (!UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}else {
				if (!(Security.IsSysAdmin()))
					UserProfile.SaveProfileToDatabase(CurrentUserName());
			}

			// Create form object
			ObjForm = new cFormObj();

			ParentPage.Page_Loading();
			Page_Load();
		}

		// Dispose objects
		public void Dispose() {
			Page_Terminate("");
		}

		// Terminate Page
		public void Page_Terminate(string url) {
			Page_Unload();
			ParentPage.Page_Unloaded();
			// Close connection to database
			Conn.Dispose();
			Security = null;
			Banks.Dispose();
			Admins.Dispose();
			ObjForm = null;

			// Go to URL if specified
			string sRedirectUrl = url;
			Page_Redirecting(ref sRedirectUrl);
			if (sRedirectUrl != "") {
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}

		/// Page main
		public void Page_Main() {
			bool bCopy = true;
			if (ew_Get("BanksID") != "") {
				Banks.BanksID.QueryStringValue = ew_Get("BanksID");
			} else {
				bCopy = false;
			}

			// Process form if post back
			if (ObjForm.GetValue("a_add") != "") {
				Banks.CurrentAction = ObjForm.GetValue("a_add");
				LoadFormValues(); // Get form values
				// Validate form
				if (!ValidateForm()) {
					Banks.CurrentAction = "I"; // Form error, reset action
					Message = ParentPage.gsFormError;
				}
			} else if (bCopy) {
				Banks.CurrentAction = "C";
			} else { // continue to inserting brand new record.

				//Empty values
				Banks.CurrentAction = "I"; // Use Process Values
				LoadDefaultValues(); // Load default values
			}

			// Perform current action
			switch (Banks.CurrentAction) {
				case "I": // Blank record
					break;
				case "C": // Copy an existing record
					if (LoadRow()) { } else {
						Message = Language.Phrase("NoRecord");
						Page_Terminate("Bankslist.aspx"); // Return to list page
					}
					break;
				case "A": // Add new record 
					Banks.SendEmail = true; // Send email on add success
					if (AddRow()) { // Add success
						Message = Language.Phrase("AddSuccess");
						// Return to caller
						string rlUrl = Banks.ReturnUrl;
						Page_Terminate(rlUrl);
					} else {
						RestoreFormValues(); // Add failed, restore form values 

					}
					break;
				default:
					break;
			}
			Banks.RowType = EW_ROWTYPE_ADD;
			// Render the record
			RenderRow();
		}

		public void GetUploadFiles() {

		}

		/// Load default values
		public void LoadDefaultValues() {
		}

		// Load form values
		public void LoadFormValues() {
			Banks.BanksName.FormValue = ObjForm.GetValue("x_BanksName");

			Banks.BanksName.OldValue = ObjForm.GetValue("o_BanksName"); ;
			// For Key fields
			Banks.BanksID.FormValue = ObjForm.GetValue("x_BanksID");
		}

		// Restore form values
		public void RestoreFormValues() {
			Banks.BanksName.CurrentValue = Banks.BanksName.FormValue;
			Banks.BanksID.CurrentValue = Banks.BanksID.FormValue;
		}
		// Load row
		public bool LoadRow() {
		OdbcDataReader rs = null;
			string sFilter = Banks.KeyFilter;

			// Call Row Selecting event
			Banks.Row_Selecting(ref sFilter);

			// Load SQL based on filter
			Banks.CurrentFilter = sFilter;
			string sSql = Banks.SQL;

			try {
				rs = Conn.GetTempDataReader(sSql);
				if (!rs.Read()) { // No record found
					return false;
				}
				LoadRowValues(ref rs);

				// Call Row Selected event
				Banks.Row_Selected(rs);
				return true;
			} catch {
				return false;
			}finally {
				Conn.CloseTempDataReader();
			}
		}

		// Load row values
		public void LoadRowValues(ref OdbcDataReader RsRow) {
			Banks.BanksID.DbValue = RsRow["BanksID"];
			Banks.BanksName.DbValue = RsRow["BanksName"];
		}

		// Render row
		public void RenderRow() {
			// Call Row Rendering event
			Banks.Row_Rendering();

			// Common render codes
			// BanksName

			Banks.BanksName.CellCssStyle = "";
			Banks.BanksName.CellCssClass = "";
			Banks.BanksName.CellAttrs.Clear(); // Clear
			Banks.BanksName.ViewAttrs.Clear(); // Clear
			Banks.BanksName.EditAttrs.Clear(); // Clear
			if (Banks.RowType == EW_ROWTYPE_VIEW) {
				// BanksName

				Banks.BanksName.ViewValue = Banks.BanksName.CurrentValue;
				Banks.BanksName.ViewValue = Convert.ToString(Banks.BanksName.CurrentValue).ToUpper();
				Banks.BanksName.CssStyle = "";
				Banks.BanksName.CssClass = "";
				Banks.BanksName.ViewCustomAttributes = "";
				Banks.BanksName.HrefValue = ""; // Not linked
				Banks.BanksName.TooltipValue = "";
			} else if (Banks.RowType == EW_ROWTYPE_ADD) {
				// BanksName
				Banks.BanksName.EditCustomAttributes = "";
				Banks.BanksName.EditValue = ew_HtmlEncode(Banks.BanksName.CurrentValue);

			}
			if (Banks.RowType != EW_ROWTYPE_AGGREGATEINIT)
				// Call Row Rendered event
				Banks.Row_Rendered();
		}

		/// Validate form
		public bool ValidateForm() {
			// Initialize form error message
			ParentPage.gsFormError = "";

			// Return validate result
			return ParentPage.gsFormError == "";
		}

		// Add record
		public bool AddRow() {
			bool AddRow = false;
			OrderedDictionary rsnew = new OrderedDictionary();

			// Check field with unique index
			string sFilter = "";
			bool bValidAdd;
			OdbcDataReader rsChk = null;
			if (ew_NotEmpty(Banks.BanksName.CurrentValue)) {
				sFilter = "([BanksName] = '" + ew_AdjustSql(Banks.BanksName.CurrentValue) + "')";
				rsChk = Banks.LoadRs(sFilter);
				if (rsChk != null) {
					string sIdxErrMsg = Language.Phrase("DupKey").Replace("%f","BanksName");
					sIdxErrMsg = sIdxErrMsg.Replace("%v", ew_HtmlEncode(Convert.ToString(Banks.BanksName.CurrentValue)));
					Message = sIdxErrMsg;
					rsChk.Close();
					rsChk.Dispose();
					return false;
				}
			}
			// Field BanksName
			try {
				Banks.BanksName.SetDbValue(ref rsnew, Banks.BanksName.CurrentValue, "", false);
			} catch (Exception e) {
				Message = e.Message;
				return false;
			}

			// Call Row Inserting event
			bValidAdd = Banks.Row_Inserting(ref rsnew);

			if (bValidAdd) {
				try {
					Banks.Insert(ref rsnew);
					AddRow = true;
				} catch (Exception e) {
					Message = e.Message;
					AddRow = false;
				}
			} else {
				if (Banks.CancelMessage != "") {
					Message = Banks.CancelMessage;
					Banks.CancelMessage = "";
				} else {
					Message = Language.Phrase("InsertCancelled");
				}
				AddRow = false;
			}
			if (AddRow) {
				Banks.BanksID.DbValue = Conn.GetLastInsertId();
				rsnew["BanksID"] = Banks.BanksID.DbValue;

				// Call Row Inserted event
				Banks.Row_Inserted( rsnew)  ;
				WriteAuditTrailOnAdd(rsnew);
			}
			return AddRow;
		}

		// Write Audit Trail (generic)
		public void WriteAuditTrailDummy ( string typ )  {
			// get table name
			string table = "Banks";

			// get current time
			DateTime wrk = DateTime.Now;
			string dt = wrk.ToString("yyyyMMddHHmmss");

			// get script name
			string curpage = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];

			// user id
			string user = Convert.ToString(CurrentUserID());

			// action/edit/delete/view etc
			string action = typ;

			ew_WriteAuditTrail("log", @dt, @curpage, user, action, table, ew_CurrentUserIP(), "", "", "");
		}

		// Write Audit Trail (add page)
		public void WriteAuditTrailOnAdd(OrderedDictionary rsSrc) {
			// Get Table Name
			string table = "Banks";

			// Get Key Values
			string sKeyName = "";
			if (sKeyName != "") sKeyName += ",";
			sKeyName += Convert.ToString(rsSrc["BanksID"]);

			// Get New Values
			string nkey = "log";

			// Write Audit Trail
			DateTime wrk = DateTime.Now;
			string dt = wrk.ToString("yyyyMMddHHmmss");
			string curpage = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string user = Convert.ToString(CurrentUserID());
			
			object name = sKeyName;
			object empty = "";
			ew_WriteAuditTrail(nkey, @dt, curpage, user, "A", table, "BanksName", name, empty, rsSrc["BanksName"]);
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
