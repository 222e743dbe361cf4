using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Specialized;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using System.Web.SessionState;

public partial class UserLevelsadd : XTR7_CallcentermaskeCY, IRequiresSessionState
{

// Page object
public cUserLevels_add UserLevels_add;

//
// Page Load event
//
protected void Page_Load(object sender, System.EventArgs e) {
     UserLevels_add = new cUserLevels_add(this);
     UserLevels_add.Page_Init();
    Response.Buffer = true;
    Response.Cache.SetCacheability(HttpCacheability.NoCache);
     UserLevels_add.Page_Main();
}

//
// Page Unload event
//
protected void Page_Unload(object sender, System.EventArgs e) {
    // The page object may be null if Page_Load failed early. Dispose calls Page_Terminate with an
    // empty URL, so nothing is redirected here.
    if ( UserLevels_add != null)
         UserLevels_add.Dispose();
}
public class cUserLevels_add : XTR7_CallcentermaskeCY.XTR7Page, IDisposable {


// Public variables
// page settings

public string sDbMasterFilter;
public string sDbDetailFilter;
public int x_ewPriv = 0;


// Debug message
public string DebugMsg {
    get {
        // The paragraph tags are added only when there is text, so an empty message renders
        // nothing.
        return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
    }
    set {
        if (m_DebugMsg != "") {
            this.m_DebugMsg += "<br />" + value;
        } else {
            this.m_DebugMsg = value;
        }
    }
}

// Message
public string Message {
    get {
        return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
    }
    set {
        // A new message is appended after a line break unless it equals the stored text, so
        // repeated messages are not duplicated.
        if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
            if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value)) {
                ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
            };
        } else {
            ew_Session["CallcentermaskeCY_Message"] = value;
        }
    }
}

public void ShowMessage() {
    string sMessage = Message;
    Message_Showing( ref sMessage);
    if (sMessage != "")
        ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
    // The message is cleared after it is written, so it is shown only once.
    ew_Session["CallcentermaskeCY_Message"] = ""; // clear message
}

// Show Page Action Url
public string PageUrl {
    get {
        string sUrl = ew_CurrentPage() + "?";
        if (UserLevels.UseTokenInUrl)
            sUrl += "t=" + UserLevels.TableVar + "&";
        return sUrl;
    }
}

// Page Url
public bool IsPageRequest() {
    if (UserLevels.UseTokenInUrl) {
        bool b = false;
        // When tokens are used, a "t" in the query string overrides the one in the form.
        if ( ObjForm != null)
            b = (UserLevels.TableVar == ObjForm.GetValue("t"));
        if (ew_Get("t") != "")
            b = (UserLevels.TableVar == ew_Get("t"));
        return b;
    } else {
        return true;
    }
}
// Get page object
public UserLevelsadd AspNetPage {
    get { return (UserLevelsadd)m_ParentPage; }
}

// Get current table object
public XTR7_CallcentermaskeCY.cUserLevels UserLevels {
get { return ParentPage.UserLevels; }
    set { ParentPage.UserLevels = value; }
}

// Get Admins table object
public XTR7_CallcentermaskeCY.cAdmins Admins {
    get { return ParentPage.Admins; }
    set { ParentPage.Admins = value; }
}

// Urls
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

// 
// Page class constructor
// 
public cUserLevels_add(XTR7_CallcentermaskeCY APage) {
    // Initialize
    this.m_ParentPage = APage;
    m_Page = this;
        this.m_PageID = "add";
        this.m_PageObjName = "UserLevels_add";
        this.m_PageObjTypeName = "cUserLevels_add";

        // Language object
        Language = new cLanguage(this);
        
    // Table object (UserLevels)
    this.m_TableName = "UserLevels";
    UserLevels = new XTR7_CallcentermaskeCY.cUserLevels(this);

        // Table object (Admins)
        Admins = new XTR7_CallcentermaskeCY.cAdmins(this);

        // Connect to database
        Conn = new XTR7_CallcentermaskeCY.cConnection();
    }

// 
//  Page_Init
// 
public void Page_Init() {

    // User profile
    UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
    // Security
    UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));
    Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
    // An expired password sends the user to the change-password page before any login or
    // permission check runs.
    if (Security.IsPasswordExpired()) 
        this.Page_Terminate("changepwd.aspx");
    // An automatic login is tried once, and the user is sent to the login page only if still not
    // logged in afterwards.
    if (!Security.IsLoggedIn()) Security.AutoLogin();
    if (!Security.IsLoggedIn()) {
        Security.SaveLastUrl();
        this.Page_Terminate("login.aspx");
        }

    // Check permission
    Security.TablePermission_Loading();
    Security.LoadCurrentUserLevel(this.TableName);
    Security.TablePermission_Loaded();
    // This page needs admin rights on the table. Without them the current URL is saved so the user
    // can return after logging in.
    if (!Security.CanAdmin) {
        Security.SaveLastUrl();
        this.Page_Terminate("login.aspx"); // Invalid permission, redirect to login page
        }

    // Get Entity ID
    Security.UserID_Loading();
    if (Security.IsLoggedIn()) Security.LoadUserID();
    Security.UserID_Loaded();
    // The session profile must match this session ID. The profile is saved to the database only
    // for users who are not the system administrator.
    if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID))
    {
        if (!Security.IsSysAdmin()) {
            UserProfile.SaveProfileToDatabase(CurrentUserName()); // Save user profile
            }
        }
        else
        {
            HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
        }

    // Create form object
    ObjForm = new XTR7_CallcentermaskeCY.cFormObj();
         ParentPage.Page_Loading();

    // Page Load event
    Page_Load();
}

//
// Dispose
//
public void Dispose() {
    Page_Terminate("");
}
    
//
// Page_Terminate
//
public void Page_Terminate(string url) {

    // Page Unload event
    Page_Unload();

    // Global Page Unloaded event
    ParentPage.Page_Unloaded();
        
    // Close Connection
    Conn.Dispose();

    // Clean up Security object
    Security = null;

    // Clean up references to child tables
    UserLevels.Dispose();
    Admins.Dispose();

    // Clean up other references
    ObjForm = null;

    // Go to url if specified
    string sRedirectUrl = url;
    // Page_Redirecting may change or clear the URL, and an empty result means no redirect.
    Page_Redirecting(ref sRedirectUrl);
    if (sRedirectUrl != "") {
        // The buffered output is discarded before the redirect so that no partial page is sent.
        HttpContext.Current.Response.Clear();
        HttpContext.Current.Response.Redirect(sRedirectUrl);
    }
}

//
// Page main
//
public void Page_Main() {

    // Process form so far
    var bCopy = true;
    // A UserLevelID in the query string opens the page as a copy of that existing level.
    if (ew_Get("UserLevelID") != "") {
        UserLevels.UserLevelID.QueryStringValue = ew_Get("UserLevelID");
    } else {
        bCopy = false;
    }


    // Perform Add
    int iAllowAdd;
    int iAllowEdit;
    int iAllowDelete;
    int iAllowList;
    int iAllowView;
    int iAllowSearch;
    // A posted a_add takes priority over the copy request, so a submitted form is always processed
    // as an add.
    if (ObjForm.GetValue("a_add") != "") {
        UserLevels.CurrentAction = ObjForm.GetValue("a_add");
        LoadFormValues();
            iAllowAdd = ew_ConvertToInt(ObjForm.GetValue("x_ewAllowAdd"));
            iAllowEdit = ew_ConvertToInt(ObjForm.GetValue("x_ewAllowEdit"));
            iAllowDelete = ew_ConvertToInt(ObjForm.GetValue("x_ewAllowDelete"));
            iAllowList = ew_ConvertToInt(ObjForm.GetValue("x_ewAllowList"));
            iAllowView = ew_ConvertToInt(ObjForm.GetValue("x_ewAllowView"));
            iAllowSearch = ew_ConvertToInt(ObjForm.GetValue("x_ewAllowSearch"));
            // Each of the six posted permission values is added into one number, so 1, 2, 0, 0, 8
            // and 0 give 11. A total of 0 means no permission rows are written after the insert.
            x_ewPriv = iAllowAdd + iAllowEdit + iAllowDelete + iAllowList + iAllowView + iAllowSearch;
        if (!ValidateForm())
        {
            // Resetting to "I" makes the switch below skip the insert and re-render the form with
            // the posted values.
            UserLevels.CurrentAction = "I"; // Form error, reset action
                 Message = ParentPage.gsFormError;
        }
    } else if (bCopy) {
        UserLevels.CurrentAction = "C"; // Copy a record
        } else {
        UserLevels.CurrentAction = "I";
        LoadDefaultValues();
    }

    // Handle Page Valid
    string sReturnUrl;
    switch (UserLevels.CurrentAction) {
        case "I": // Blank Record
            break;
        case "C":// Copy an existing record
            if (!LoadRow()) {
                Message = Language.Phrase("NoRecord"); // No record found
                // Page_Terminate redirects to the list, which ends the request before anything is
                // rendered.
                this.Page_Terminate("UserLevelslist.aspx"); // Return to list
            }
            break;
        case "A": // ' Add new record
                 UserLevels.SendEmail = true; // Send email on add success
                 if (AddRow()) { // Add successful
                    Message = Language.Phrase("AddSuccess"); // Set up success message
                    sReturnUrl = UserLevels.ReturnUrl;
                    this.Page_Terminate(sReturnUrl); // Return to caller
                }
                else
                {
                    // Restore form values if add failed
                    RestoreFormValues();
                }
                break;
        }

    // Render row
    UserLevels.RowType = EW_ROWTYPE_ADD; // Render add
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
}

// 
// Load form values
// 
public void LoadFormValues() {

    // Load from form
     UserLevels.UserLevelID.FormValue = ObjForm.GetValue("x_UserLevelID");
     UserLevels.UserLevelID.OldValue = ObjForm.GetValue("o_UserLevelID");
     UserLevels.UserLevelName.FormValue = ObjForm.GetValue("x_UserLevelName");
     UserLevels.UserLevelName.OldValue = ObjForm.GetValue("o_UserLevelName");
}

// 
// Restore form values
// 
public void RestoreFormValues() {
     UserLevels.UserLevelID.CurrentValue =  UserLevels.UserLevelID.FormValue;
     UserLevels.UserLevelName.CurrentValue =  UserLevels.UserLevelName.FormValue;
}

// 
// Load row based on key values
// 
public bool LoadRow() {
    OdbcDataReader RsRow = null;
    string sFilter = UserLevels.KeyFilter;

    // Call Row Selecting event
    UserLevels.Row_Selecting(ref sFilter);

    // Load SQL based on filter
    UserLevels.CurrentFilter = sFilter;
        string sSql = UserLevels.SQL;
    try {
        RsRow = Conn.GetTempDataReader(sSql);
        // An empty result returns false, and so does any exception. The reader is closed in every
        // case.
        if (!RsRow.Read()) {
            return false;
            } else {
        LoadRowValues(ref RsRow); // Load row values
        // Call Row Selected event
        UserLevels.Row_Selected(RsRow);
        return true;
        }
    } catch(Exception) {
        return false;
    } finally {
                    Conn.CloseTempDataReader();

    }

}

// 
// Load row values from recordset
// 
public void LoadRowValues(ref OdbcDataReader RsRow) {
     UserLevels.UserLevelID.DbValue = RsRow["UserLevelID"];
     // The ID is normalised to an integer after loading.
     UserLevels.UserLevelID.CurrentValue = ew_ConvertToInt(UserLevels.UserLevelID.CurrentValue);
     UserLevels.UserLevelName.DbValue = RsRow["UserLevelName"];
}

//
// Render row values based on field settings
//
public void RenderRow() {
     UserLevels.Row_Rendering(); // Call Row Rendering event

    // Common render codes for all row types
    // UserLevelID

     UserLevels.UserLevelID.CellCssStyle = ""; 
     UserLevels.UserLevelID.CellCssClass = "";
     UserLevels.UserLevelID.CellAttrs.Clear(); UserLevels.UserLevelID.ViewAttrs.Clear(); UserLevels.UserLevelID.EditAttrs.Clear();

    // UserLevelName
     UserLevels.UserLevelName.CellCssStyle = ""; 
     UserLevels.UserLevelName.CellCssClass = "";
     UserLevels.UserLevelName.CellAttrs.Clear(); UserLevels.UserLevelName.ViewAttrs.Clear(); UserLevels.UserLevelName.EditAttrs.Clear();

    if ( UserLevels.RowType == EW_ROWTYPE_VIEW) { // View row

        // UserLevelID
         UserLevels.UserLevelID.ViewValue =  UserLevels.UserLevelID.CurrentValue;
         UserLevels.UserLevelID.CssStyle = "";
         UserLevels.UserLevelID.CssClass = "";
         UserLevels.UserLevelID.ViewCustomAttributes = "";

        // UserLevelName
         UserLevels.UserLevelName.ViewValue =  UserLevels.UserLevelName.CurrentValue;
         UserLevels.UserLevelName.CssStyle = "";
         UserLevels.UserLevelName.CssClass = "";
         UserLevels.UserLevelName.ViewCustomAttributes = "";

        // UserLevelID
         UserLevels.UserLevelID.HrefValue = "";
         UserLevels.UserLevelID.TooltipValue = "";

        // UserLevelName
         UserLevels.UserLevelName.HrefValue = "";
         UserLevels.UserLevelName.TooltipValue = "";
    } else if ( UserLevels.RowType == EW_ROWTYPE_ADD) { // Add row

        // UserLevelID
         UserLevels.UserLevelID.EditCustomAttributes = "";
         // The values are HTML-encoded before they are written into the input boxes.
         UserLevels.UserLevelID.EditValue = ew_HtmlEncode( UserLevels.UserLevelID.CurrentValue);

        // UserLevelName
         UserLevels.UserLevelName.EditCustomAttributes = "";
         UserLevels.UserLevelName.EditValue = ew_HtmlEncode( UserLevels.UserLevelName.CurrentValue);

    }
     // The Row_Rendered event is skipped only for aggregate-init rows.
     if ( UserLevels.RowType !=  EW_ROWTYPE_AGGREGATEINIT)
         UserLevels.Row_Rendered(); // Call Row Rendered event
}

// 
// Validate form
// 
public bool ValidateForm() {

    // Initialize form error message
                     ParentPage.gsFormError = "";

    // Return validate result
             return ParentPage.gsFormError == "";
}

// 
// Add record
// 
public bool AddRow() {
    bool functionReturnValue = false;
    OrderedDictionary rsnew = new OrderedDictionary();
    string sFilter;
    string sSql;
    bool bInsertRow;
    OdbcDataReader RsChk = null;

    // Check User Level ID and name
    if (ew_Empty(UserLevels.UserLevelID.CurrentValue)) {
        Message = Language.Phrase("MissingUserLevelID");
    } else if (ew_Empty(UserLevels.UserLevelName.CurrentValue)) {
        Message = Language.Phrase("MissingUserLevelName");
    } else if (!Information.IsNumeric(UserLevels.UserLevelID.CurrentValue)) {
        Message = Language.Phrase("UserLevelIDInteger");
    } else if (ew_ConvertToInt(UserLevels.UserLevelID.CurrentValue) < -1) {
        Message = Language.Phrase("UserLevelIDIncorrect");
    } else if (ew_ConvertToInt(UserLevels.UserLevelID.CurrentValue) == 0 && !ew_SameText(UserLevels.UserLevelName.CurrentValue, "default")) {
        Message = Language.Phrase("UserLevelDefaultName");
    } else if (ew_ConvertToInt(UserLevels.UserLevelID.CurrentValue) == -1 && !ew_SameText(UserLevels.UserLevelName.CurrentValue, "administrator")) {
        Message = Language.Phrase("UserLevelAdministratorName");
    } else if (ew_ConvertToInt(UserLevels.UserLevelID.CurrentValue) > 0) {
        // A positive ID may not take either reserved name.
        if (ew_SameText(UserLevels.UserLevelName.CurrentValue, "administrator") || ew_SameText(UserLevels.UserLevelName.CurrentValue, "default")) {
            Message = Language.Phrase("UserLevelNameIncorrect");
        }
    }
    // Message is read from the session, so any message still held there, not only one set above,
    // stops the add.
    if (Message != "")
        return false;

    // Check key value
    if (ew_Empty(UserLevels.UserLevelID.CurrentValue)) {
        Message = Language.Phrase("InvalidKeyValue");
        return false;
    }

    // Check for duplicate key
    sFilter = UserLevels.KeyFilter;
    // A non-null reader means a row already matches the key filter, so the insert is refused.
    RsChk = UserLevels.LoadRs(sFilter);
    if (RsChk != null) {
        Message = Language.Phrase("DupKey").Replace("%f", sFilter);
        RsChk.Close(); RsChk.Dispose();
        return false;
    }

    // Check for duplicate UserLevelID
    if (ew_NotEmpty( UserLevels.UserLevelID.CurrentValue)) {
        // This is a second duplicate check made directly on the UserLevelID column. Its message
        // names the field and the value instead of the raw filter.
        sFilter = "([UserLevelID] = " + ew_AdjustSql( UserLevels.UserLevelID.CurrentValue) + ")";
        RsChk = UserLevels.LoadRs(sFilter);
        if (RsChk != null) {
            string sIdxErrMsg = Language.Phrase("DupKey").Replace("%f", "UserLevelID");
            sIdxErrMsg = sIdxErrMsg.Replace("%v", Convert.ToString(UserLevels.UserLevelID.CurrentValue));
            Message = sIdxErrMsg;
            RsChk.Close(); RsChk.Dispose();
            return false;
        }
    }

    try {

        // Field UserLevelID
         UserLevels.UserLevelID.SetDbValue(ref rsnew, UserLevels.UserLevelID.CurrentValue, 0, false);

        // Field UserLevelName
         UserLevels.UserLevelName.SetDbValue(ref rsnew, UserLevels.UserLevelName.CurrentValue, "", false);
    } catch(Exception ex) {
        Message = ex.Message;
        return false;
    }

    // Call Row Inserting event
    bInsertRow =  UserLevels.Row_Inserting(ref rsnew);
    if (bInsertRow) {
        try {
             UserLevels.Insert(ref rsnew);
            functionReturnValue = true;
        } catch(Exception ex) {
            Message = ex.Message;
            functionReturnValue = false;
        }
    } else {
        if ( UserLevels.CancelMessage != "") {
            this.Message = UserLevels.CancelMessage;
            UserLevels.CancelMessage = "";
        } else {
            this.Message = Language.Phrase("InsertCancelled");
        }
        functionReturnValue = false;
    }

    // Call Row Inserted event
    if (functionReturnValue) {
         UserLevels.Row_Inserted(rsnew);

        // Write audit trail
        WriteAuditTrailOnAdd(rsnew);
    }

    // Add user level permissions
    string[] Tables = {};
    GetTableNames(ref Tables);
    // One permission row is inserted per table name, all with the same summed value. Nothing is
    // inserted when the level was not added, the sum is 0 or no table names come back.
    if (functionReturnValue && x_ewPriv > 0 && Information.IsArray(Tables)) {
        var loopTo = Tables.Length - 1;
        for (int i = 0; i <= loopTo; i++) {
            sSql = "INSERT INTO [UserLevelPermissions] ([UserLevelTableName], [UserLevelID], [UserLevelPermission]) VALUES ('" + ew_AdjustSql(Tables[i]) + "', " + UserLevels.UserLevelID.CurrentValue + ", " + x_ewPriv + ")";
            Conn.Execute(sSql);
        }
    }
    return functionReturnValue;
}

//
// Write Audit Trail (dummy)
//
public void WriteAuditTrailDummy(string typ) {
    string table = "UserLevels";
    // Write Audit Trail

    string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
    string scriptname = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
     string user = Convert.ToString(CurrentUserID());
    string action = typ;
    ew_WriteAuditTrail("log", dt, scriptname, user, action, table, ew_CurrentUserIP(), "", "", "");
}

//
// Write audit trail on add
//
public void WriteAuditTrailOnAdd(OrderedDictionary RsSrc) {

    // Get key value
    string table = "UserLevels";
    string key = "";
    key += (key != "") ? "," : "";
    key += Convert.ToString(RsSrc["UserLevelID"]);
    string usr = "log";
    string action = "A";
    object oldvalue = "";

    // Write Audit Trail
    string dt = DateTime.Now.ToString("yyyyMMddHHmmss");

    string scriptname = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
     string user = Convert.ToString(CurrentUserID());
    object keyvalue = key;
    // One audit entry is written per field. The old value is empty because the record is new, and
    // the key is the ID as text.
    ew_WriteAuditTrail(usr, dt, scriptname, user, action, table, "UserLevelID", keyvalue, oldvalue, RsSrc["UserLevelID"]);
    ew_WriteAuditTrail(usr, dt, scriptname, user, action, table, "UserLevelName", keyvalue, oldvalue, RsSrc["UserLevelName"]);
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

 // Form Custom Validate event
public bool Form_CustomValidate(ref string CustomError) {

        // Return error message in CustomError
        return true;
}

// End of Form Custom Validate event

}
}
