/*
 * Serves the page that adds one record to the ExcelFiles table, with an optional uploaded file.
 * Page_Load builds a cExcelFiles_add object and then runs its Page_Init and Page_Main in that
 * order. Page_Init checks the login, the add permission and the user ID, then creates the form
 * object. Page_Main then shows a blank form, copies an existing row by key, or validates and
 * inserts the posted values. RenderRow fills the view and edit values, including the admin lookup
 * list. Page_Terminate releases the connection and table objects and may redirect; Dispose also
 * reaches it from Page_Unload, and messages pass between pages through a session key.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Odbc;

public partial class ExcelFilesadd : XTR7_CallcentermaskeCY {

  // page properties
  protected System.Web.Profile.DefaultProfile Profile {
    // Returns the request's profile cast to the default profile class; a profile of any other type
    // makes this cast throw.
    get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
  }
  protected System.Web.HttpApplication ApplicationInstance { get { return this.Context.ApplicationInstance; } }

  // Page Load event
  protected void Page_Load(object sender, System.EventArgs e) {
    // A new page object is built on every request. Its constructor creates the language, table and
    // connection objects, and Page_Init must then run before Page_Main, because Page_Init sets
    // Security and ObjForm, which Page_Main reads.
    ExcelFiles_add = new cExcelFiles_add(this);

    // page init
    ExcelFiles_add.Page_Init();

    // buffer output
    Response.Buffer = true;

    // no cache header
    Response.Cache.SetCacheability(HttpCacheability.NoCache);

    // page main
    ExcelFiles_add.Page_Main();
  }
  /// <summary>
  /// Cleanup runs here even when no redirect was issued, because Dispose calls Page_Terminate with
  /// an empty URL.
  /// </summary>
  protected void Page_Unload(object sender, System.EventArgs e) {
    // The null check covers an unload where Page_Load never assigned the page object.
    if (ExcelFiles_add != null) ExcelFiles_add.Dispose();
  }
  /// <summary>
  /// Holds the page object for this request; it is null until Page_Load runs.
  /// </summary>
  public cExcelFiles_add ExcelFiles_add;



  /// <summary>
  /// Holds the per-request state and logic of the add page: the table objects, the security state,
  /// the form object and the rendering of each field.
  /// </summary>
  public class cExcelFiles_add : XTR7Page, IDisposable {
    private ArrayList RsWrk;
    /// <summary>
    /// Reader used by RenderRow to look up an admin's name; each lookup closes it through
    /// Conn.CloseTempDataReader.
    /// </summary>
    private System.Data.Common.DbDataReader drWrk;
    /// <summary>
    /// sSqlWrk, sWhereWrk and sFilterWrk hold the pieces of the admin lookup query that RenderRow
    /// builds. They are fields, so each lookup overwrites the last one.
    /// </summary>
    private string sSqlWrk;
    private string sWhereWrk;
    private string sFilterWrk;
    private string[] arwrk;
    /// <summary>
    /// Holds the admin lookup rows after a placeholder entry is put at index 0.
    /// </summary>
    private ArrayList alwrk;
    private System.Collections.Specialized.OrderedDictionary odwrk;
    private string[] armultiwrk;
    public string sDbMasterFilter;
    public string sDbDetailFilter;
    public int x_ewPriv;

    #region Page Object to Field mapping
    /// <summary>
    /// Reading wraps the text in a paragraph only when something has been collected. Setting
    /// appends after a line break. For example, setting "a" and then "b" reads back as
    /// "&lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;".
    /// </summary>
    public string DebugMsg {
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

    // Control page message
    public string Message {
      // The message lives in session state, so it survives the redirects done by Page_Terminate. A
      // value equal to the stored one is skipped; any other value is appended after a line break,
      // so setting "x", "x" and then "y" stores "x<br>y".
      set {
        if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
          if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
            ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
        } else {
          ew_Session["CallcentermaskeCY_Message"] = value;
        }
      }
      get {
        return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
      }
    }
    /// <summary>
    /// Passes the message through the Message_Showing hook and writes it only if it is not empty.
    /// The session entry is then cleared, so each message is shown once.
    /// </summary>
    public void ShowMessage() {
      string sMsg = Message;
      Message_Showing(ref sMsg);
      if (sMsg != "") ew_Write("<p><span class=\"ewMessage\">" + sMsg + "</span></p>");
      ew_Session["CallcentermaskeCY_Message"] = "";
    }

    // Page URL
    public string PageUrl {
      // The URL always ends in "?" or "&", so callers can append more query parameters directly.
      get {
        string sUrl = ew_CurrentPage() + "?";
        if (ExcelFiles.UseTokenInUrl) {
          sUrl += "t=" + ExcelFiles.TableVar + "&";
        }
        return sUrl;
      }
    }
    /// <summary>
    /// With URL tokens on, the posted "t" is checked first and a non-empty query-string "t"
    /// overrides it. If neither is present the result is false. With tokens off, every request
    /// counts.
    /// </summary>
    public bool IsPageRequest() { // Is page request
      if (ExcelFiles.UseTokenInUrl) {
        bool bRequest = false;
        if (ObjForm != null) {
          bRequest = (ExcelFiles.TableVar == ObjForm.GetValue("t"));
        }
        if (ew_Get("t") != "") {
          bRequest = (ExcelFiles.TableVar == ew_Get("t"));
        }
        return bRequest;
      } else {
        return true;
      }
    }
    /// <summary>
    /// Casts back the page that the constructor stored in m_ParentPage.
    /// </summary>
    public ExcelFilesadd AspNetPage {
      get { return (ExcelFilesadd)m_ParentPage; }
    }
    /// <summary>
    /// The table object is kept on the parent page, so the page and this object share one instance.
    /// </summary>
    public cExcelFiles ExcelFiles { // Single table
      get  { return ParentPage.ExcelFiles; }
      set  { ParentPage.ExcelFiles = value; }
    }
    public cAdmins Admins {
      get  { return ParentPage.Admins; }
      set  { ParentPage.Admins = value; }
    }
    #endregion

    #region Page Main
    // urls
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
    /// Backing text for DebugMsg; an empty string means nothing has been collected yet.
    /// </summary>
    protected string m_DebugMsg = "";

    // Constructor
    public cExcelFiles_add(XTR7_CallcentermaskeCY APage) {
      // Stores the owning page, which AspNetPage later casts back to ExcelFilesadd.
      m_ParentPage = APage;
      m_Page = this;
      m_PageID = "add";
      m_PageObjName = "ExcelFiles_add";
      m_PageObjTypeName = "cExcelFiles_add";

      // Language object
      Language = new cLanguage((XTR7Page)this);

      // Table object (ExcelFiles)
      m_TableName = "ExcelFiles";

      // Table object (ExcelFiles)
      ExcelFiles = new cExcelFiles((XTR7Page)this);

      // Table object (Admins)
      Admins = new cAdmins((XTR7Page)this);

      // Connect to database
      Conn = new cConnection();
    }

    // Page object initialize
    public void Page_Init() {

      // User profile
      UserProfile = new cUserProfile((XTR7Page)this);
      // Restores the user profile from the string kept under this session key.
      UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

      // User object
      Security = new cAdvancedSecurity((XTR7Page)this);

      // Password Expired
      if (Security.IsPasswordExpired()) Page_Terminate("changepwd.aspx");

      // Auto login
      if (!Security.IsLoggedIn()) Security.AutoLogin();
      // Auto-login has been tried once by this point. If it failed, the current URL is saved so
      // the login page can come back to it. Response.Redirect in Page_Terminate ends the request,
      // so the checks below are not reached after a redirect.
      if (!Security.IsLoggedIn()) {
        Security.SaveLastUrl();
        Page_Terminate("login.aspx");
      }

      // Table permission
      Security.TablePermission_Loading();
      // Loads the current user's rights for this table between the Loading and Loaded hooks, and
      // CanAdd is read from those rights next.
      Security.LoadCurrentUserLevel(TableName); // Load user permission for this page/table
      Security.TablePermission_Loaded();
      // A user without the add right is sent back to the list page.
      if (!Security.CanAdd) {
        Security.SaveLastUrl();
        Page_Terminate("ExcelFileslist.aspx"); // Return to list
      }

      // User ID
      Security.UserID_Loading();
      // The user ID is loaded only for a logged-in user, between its two hooks.
      if (Security.IsLoggedIn()) Security.LoadUserID();
      Security.UserID_Loaded();
      // A logged-in user without a user ID gets the NoPermission message. It is set in the session
      // before the redirect, so the list page can show it.
      if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
        Message = Language.Phrase("NoPermission");
        Page_Terminate("ExcelFileslist.aspx");
      }

      // Save user profile
      if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
        // A valid profile is saved to the database unless the user is a system admin. An invalid
        // one writes the UserProfileCorrupted phrase to the response, and the page goes on.
        if (!Security.IsSysAdmin()) UserProfile.SaveProfileToDatabase(CurrentUserName());
      } else {
        HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
      }

      // Create Form Object
      ObjForm = new cFormObj();

      // Page Load event
      ParentPage.Page_Loading();
      // ObjForm exists before the Page_Load hook runs and before Page_Main reads "a_add" from it.
      Page_Load();
    }

    // Page object unload
    public void Dispose() {

      // Page Unload event
      Page_Terminate("");
    }
    #endregion

    #region Page Functions

    // Terminate page
    public void Page_Terminate(string url) {

      // Page Unload event
      Page_Unload();

      // Global page unloaded event (in userfn9.cs)
      ParentPage.Page_Unloaded();

      // Close connection
      Conn.Dispose();

      // clean up security object
      Security = null;

      // clean up table objects
      ExcelFiles.Dispose();
      // After this line the table objects are disposed, so nothing that follows may use ExcelFiles
      // or Admins unless the request has ended.
      Admins.Dispose();

      // clean up form object
      ObjForm = null;

      // Page Redirecting event
      Page_Redirecting(ref url);

      // Go to URL if specified
      if (url != "") {
        // Clearing the buffered output leaves only the redirect in the response.
        HttpContext.Current.Response.Clear();
        // Response.Redirect with one argument ends the request, so no code after a Page_Terminate
        // call with a URL runs.
        HttpContext.Current.Response.Redirect(url);
      }
    }

    // Page main
    public void Page_Main() {

      // Load key from QueryString
      bool bLoadCopy = true;
      // A copy can be loaded only when the query string carries ExcelFilesID; without it, a GET
      // shows a blank record with default values.
      if (ew_Get("ExcelFilesID") != "") {
        ExcelFiles.ExcelFilesID.QueryStringValue = ew_Get("ExcelFilesID");
      } else {
        bLoadCopy = false; // Unable to load key
      }

      // Process form if post back
      if (ObjForm.GetValue("a_add") != "") {
        // The posted action drives the switch below. "A" inserts the record, and a value that
        // matches no case only renders the row.
        ExcelFiles.CurrentAction = ObjForm.GetValue("a_add"); // Get form action

        // Get upload files
        GetUploadFiles(); // Get upload files
        // Upload data is read before the other form values, and GetUploadFiles ends the request if
        // the upload fails.
        LoadFormValues(); // Get form values

        // Validate Form
        if (!ValidateForm()) {
          // Failed validation redisplays the form as action "I", and the collected errors go into
          // the session message.
          ExcelFiles.CurrentAction = "I"; // Form error, reset action
          Message = ParentPage.gsFormError;
        }
      } else {  // Not post back form
        if (bLoadCopy) {
          // With a key and no post, the existing row is loaded into the form as a starting point.
          ExcelFiles.CurrentAction = "C"; // Copy record
        } else {
          ExcelFiles.CurrentAction = "I"; // Display blank record
          // The file starts empty, the date is set to today and the admin field to the current
          // user ID.
          LoadDefaultValues(); // Load default values
        }
      }

      // Process action
      switch (ExcelFiles.CurrentAction) {
        case "I": // Blank record, no action required
          break;
        case "C": // Copy an existing record
          // LoadRow also returns false on any database error, so that case shows NoRecord too.
          if (!LoadRow()) { // Load record based on key
            Message = Language.Phrase("NoRecord"); // No record found
            Page_Terminate("ExcelFileslist.aspx"); // No matching record, return to list
          }
          break;
        case "A": // Add new record
          // Sets the table's SendEmail flag before the insert is tried.
          ExcelFiles.SendEmail = true; // Send email on add success
          if (AddRow()) { // Add successful
            Message = Language.Phrase("AddSuccess"); // Set up success message
            string sReturnUrl = ExcelFiles.ReturnUrl;
            // Only a return URL that points at the view page is swapped for ViewUrl; any other URL
            // is used as it is.
            if (ew_GetPageName(sReturnUrl) == "ExcelFilesview.aspx")
              sReturnUrl = ExcelFiles.ViewUrl; // View paging, return to view page with keyurl directly
            Page_Terminate(sReturnUrl); // Clean up and return
          } else {
            // Copies the posted FormValue of each field into CurrentValue, so RenderRow shows what
            // the user entered.
            RestoreFormValues(); // Add failed, restore form values
          }
          break;
      }

      // Render row
      ExcelFiles.RowType = EW_ROWTYPE_ADD; // Render add type

      // Render row
      RenderRow();
    }

    // Get upload files
    public void GetUploadFiles() {

      // Get upload data
      ExcelFiles.ExcelFilesName.Upload.SetForm(ObjForm);
      // On an upload failure, its message is written, the page cleans up, and ew_End stops the
      // request before the form is processed.
      if (!ExcelFiles.ExcelFilesName.Upload.UploadFile()) {
        ew_Write(ExcelFiles.ExcelFilesName.Upload.Message);
        Page_Terminate("");
        ew_End();
      }
    }

    // Load default values
    public void LoadDefaultValues() {
      // A DBNull file name means no file is attached by default.
      ExcelFiles.ExcelFilesName.CurrentValue = System.DBNull.Value;
      ExcelFiles.ExcelFilesDate.CurrentValue = ew_CurrentDate();
      ExcelFiles.ExcelFilesAdmin.CurrentValue = Security.CurrentUserID;
    }

    // Load form values
    public void LoadFormValues() {

      // Get from form
      ExcelFiles.ExcelFilesDescription.FormValue = ObjForm.GetValue("x_ExcelFilesDescription");
      // Each field comes as a pair, with "x_" for the new value and "o_" for the old one;
      // ExcelFilesID is read without an old value.
      ExcelFiles.ExcelFilesDescription.OldValue = ObjForm.GetValue("o_ExcelFilesDescription");
      ExcelFiles.ExcelFilesDate.FormValue = ObjForm.GetValue("x_ExcelFilesDate");
      ExcelFiles.ExcelFilesDate.OldValue = ObjForm.GetValue("o_ExcelFilesDate");
      ExcelFiles.ExcelFilesAdmin.FormValue = ObjForm.GetValue("x_ExcelFilesAdmin");
      ExcelFiles.ExcelFilesAdmin.OldValue = ObjForm.GetValue("o_ExcelFilesAdmin");
      ExcelFiles.ExcelFilesID.FormValue = ObjForm.GetValue("x_ExcelFilesID");
    }

    // Restore form values
    public void RestoreFormValues() {
      // Called only after a failed insert, so the form shows the posted values again and not the
      // defaults.
      ExcelFiles.ExcelFilesDescription.CurrentValue = ExcelFiles.ExcelFilesDescription.FormValue;
      ExcelFiles.ExcelFilesDate.CurrentValue = ExcelFiles.ExcelFilesDate.FormValue;
      ExcelFiles.ExcelFilesAdmin.CurrentValue = ExcelFiles.ExcelFilesAdmin.FormValue;
      ExcelFiles.ExcelFilesID.CurrentValue = ExcelFiles.ExcelFilesID.FormValue;
    }

    // Load row
    public bool LoadRow() {
      // The reader starts as null, so the finally block can run even when GetTempDataReader
      // throws.
      OdbcDataReader drtemp = null;
      // The key filter is passed through Row_Selecting, which may change it before it becomes the
      // table's CurrentFilter and so shapes ExcelFiles.SQL.
      string sFilter = ExcelFiles.KeyFilter;

      // Call Row Selecting event
      ExcelFiles.Row_Selecting(ref sFilter);

      // Load SQL based on filter
      ExcelFiles.CurrentFilter = sFilter;
      string sSql = ExcelFiles.SQL;
      try {
        drtemp = Conn.GetTempDataReader(sSql);
        // An empty result returns false, and the finally block still closes the reader.
        if (!drtemp.Read())
          return false;
        LoadRowValues(ref drtemp); // Load row values

        // Call Row Selected event
        ExcelFiles.Row_Selected(drtemp);
        return true;
      } catch {
        return false;
      } finally {
        // Closes the connection's temporary reader on every path, including the early returns.
        Conn.CloseTempDataReader();
      }
    }

    // Load row values
    public void LoadRowValues(ref OdbcDataReader RsRow) {
      // The file name goes into Upload.DbValue and not the field's DbValue, so the upload logic
      // treats it as the file already stored.
      ExcelFiles.ExcelFilesID.DbValue = RsRow["ExcelFilesID"];
      ExcelFiles.ExcelFilesDescription.DbValue = RsRow["ExcelFilesDescription"];
      ExcelFiles.ExcelFilesName.Upload.DbValue = RsRow["ExcelFilesName"];
      ExcelFiles.ExcelFilesDate.DbValue = RsRow["ExcelFilesDate"];
      ExcelFiles.ExcelFilesAdmin.DbValue = RsRow["ExcelFilesAdmin"];
    }

    // Render row values based on field settings
    public void RenderRow() {

      // Call Row Rendering event
      ExcelFiles.Row_Rendering();

      // Common render codes for all row types
      // ExcelFilesDescription

      ExcelFiles.ExcelFilesDescription.CellCssStyle = "";
      // The styles and attribute sets of every field are reset before each render, so values from
      // an earlier render don't carry over.
      ExcelFiles.ExcelFilesDescription.CellCssClass = "";
      ExcelFiles.ExcelFilesDescription.CellAttrs.Clear();
      ExcelFiles.ExcelFilesDescription.ViewAttrs.Clear();
      ExcelFiles.ExcelFilesDescription.EditAttrs.Clear();

      // ExcelFilesName
      ExcelFiles.ExcelFilesName.CellCssStyle = "";
      ExcelFiles.ExcelFilesName.CellCssClass = "";
      ExcelFiles.ExcelFilesName.CellAttrs.Clear();
      ExcelFiles.ExcelFilesName.ViewAttrs.Clear();
      ExcelFiles.ExcelFilesName.EditAttrs.Clear();

      // ExcelFilesDate
      ExcelFiles.ExcelFilesDate.CellCssStyle = "";
      ExcelFiles.ExcelFilesDate.CellCssClass = "";
      ExcelFiles.ExcelFilesDate.CellAttrs.Clear();
      ExcelFiles.ExcelFilesDate.ViewAttrs.Clear();
      ExcelFiles.ExcelFilesDate.EditAttrs.Clear();

      // ExcelFilesAdmin
      ExcelFiles.ExcelFilesAdmin.CellCssStyle = "";
      ExcelFiles.ExcelFilesAdmin.CellCssClass = "";
      ExcelFiles.ExcelFilesAdmin.CellAttrs.Clear();
      ExcelFiles.ExcelFilesAdmin.ViewAttrs.Clear();
      ExcelFiles.ExcelFilesAdmin.EditAttrs.Clear();
      if (ExcelFiles.RowType == EW_ROWTYPE_VIEW) { // View row

        // ExcelFilesDescription
        ExcelFiles.ExcelFilesDescription.ViewValue = ExcelFiles.ExcelFilesDescription.CurrentValue;
        // Converts the description to a trimmed string for display.
        ExcelFiles.ExcelFilesDescription.ViewValue = Convert.ToString(ExcelFiles.ExcelFilesDescription.ViewValue).Trim();
        ExcelFiles.ExcelFilesDescription.CssStyle = "";
        ExcelFiles.ExcelFilesDescription.CssClass = "";
        ExcelFiles.ExcelFilesDescription.ViewCustomAttributes = "";

        // ExcelFilesName
        if (!Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.DbValue)) {
          ExcelFiles.ExcelFilesName.ViewValue = ExcelFiles.ExcelFilesName.Upload.DbValue;
        } else {
          ExcelFiles.ExcelFilesName.ViewValue = "";
        }
        // The file name is shown in lower case; a DBNull name becomes an empty string first.
        ExcelFiles.ExcelFilesName.ViewValue = Convert.ToString(ExcelFiles.ExcelFilesName.ViewValue).ToLower();
        ExcelFiles.ExcelFilesName.CssStyle = "";
        ExcelFiles.ExcelFilesName.CssClass = "";
        ExcelFiles.ExcelFilesName.ViewCustomAttributes = "";

        // ExcelFilesDate
        ExcelFiles.ExcelFilesDate.ViewValue = ExcelFiles.ExcelFilesDate.CurrentValue;
        // Formats the date with format code 7, the same code that AddRow passes to
        // ew_UnFormatDateTime.
        ExcelFiles.ExcelFilesDate.ViewValue = ew_FormatDateTime(ExcelFiles.ExcelFilesDate.ViewValue, 7);
        ExcelFiles.ExcelFilesDate.CssStyle = "";
        ExcelFiles.ExcelFilesDate.CssClass = "";
        ExcelFiles.ExcelFilesDate.ViewCustomAttributes = "";

        // ExcelFilesAdmin
        if (ew_NotEmpty(ExcelFiles.ExcelFilesAdmin.CurrentValue)) {
          // Looks up the admin's name by ID. With a user level other than "-1", current user 5 and
          // admin 3, the query is: SELECT [AdminsName] FROM [dbo].[Admins] WHERE ([AdminsLevel] =
          // 1 AND [AdminsID] = 5) AND ([AdminsID] = 3) ORDER BY [AdminsName] Asc.
          sFilterWrk = "[AdminsID] = " + ew_AdjustSql(ExcelFiles.ExcelFilesAdmin.CurrentValue) + "";
        sSqlWrk = "SELECT [AdminsName] FROM [dbo].[Admins]";
          sWhereWrk = "";
          // sWhereWrk was just set to empty, so the level clause goes in first, without AND.
          if (sWhereWrk != "") sWhereWrk += " AND ";
          sWhereWrk += (!ew_SameStr(CurrentUserLevel(), "-1")) ? "([AdminsLevel] = 1 AND [AdminsID] = " + CurrentUserID() + ")" : "([AdminsLevel] < 2 AND [AdminsID] <> 0)";
          if (sFilterWrk != "") {
            if (sWhereWrk != "") sWhereWrk += " AND ";
            sWhereWrk += "(" + sFilterWrk + ")";
          }
          if (sWhereWrk != "")
            sSqlWrk += " WHERE " + sWhereWrk;
          sSqlWrk += " ORDER BY [AdminsName] Asc";
          drWrk = Conn.GetTempDataReader(sSqlWrk);
          // The first matching name is shown; if no row matches, the raw admin ID is shown
          // instead.
          if (drWrk.Read()) {
            ExcelFiles.ExcelFilesAdmin.ViewValue = drWrk["AdminsName"];
          } else {
            ExcelFiles.ExcelFilesAdmin.ViewValue = ExcelFiles.ExcelFilesAdmin.CurrentValue;
          }
          Conn.CloseTempDataReader();
        } else {
          // An empty admin becomes DBNull, which Convert.ToString below turns into an empty string
          // before ToUpper.
          ExcelFiles.ExcelFilesAdmin.ViewValue = System.DBNull.Value;
        }
        ExcelFiles.ExcelFilesAdmin.ViewValue = Convert.ToString(ExcelFiles.ExcelFilesAdmin.ViewValue).ToUpper();
        ExcelFiles.ExcelFilesAdmin.CssStyle = "";
        ExcelFiles.ExcelFilesAdmin.CssClass = "";
        ExcelFiles.ExcelFilesAdmin.ViewCustomAttributes = "";

        // ExcelFilesDescription
        ExcelFiles.ExcelFilesDescription.HrefValue = "";
        ExcelFiles.ExcelFilesDescription.TooltipValue = "";

        // ExcelFilesName
        ExcelFiles.ExcelFilesName.Upload.RestoreFromSession();
        if (!Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.Value)) {
          // The random query value makes each link to the stored upload differ from request to
          // request.
          ExcelFiles.ExcelFilesName.HrefValue2 = "ewbv8.aspx?tbl=" + ExcelFiles.TableVar + "&fld=x_ExcelFilesName&rnd=" + ew_Random();
        } else {
          ExcelFiles.ExcelFilesName.HrefValue2 = "";
        }
        if (!Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.DbValue)) {
          // The link joins the upload path with the displayed name, or with the current value when
          // nothing is displayed; an export turns it into a full URL.
          ExcelFiles.ExcelFilesName.HrefValue = ew_UploadPathEx(false, ExcelFiles.ExcelFilesName.UploadPath) + ((ew_NotEmpty(ExcelFiles.ExcelFilesName.ViewValue)) ? Convert.ToString(ExcelFiles.ExcelFilesName.ViewValue) : Convert.ToString(ExcelFiles.ExcelFilesName.CurrentValue));
          if (ExcelFiles.Export != "") ExcelFiles.ExcelFilesName.HrefValue = ew_ConvertFullUrl(Convert.ToString(ExcelFiles.ExcelFilesName.HrefValue));
        } else {
          ExcelFiles.ExcelFilesName.HrefValue = "";
        }
        ExcelFiles.ExcelFilesName.TooltipValue = "";

        // ExcelFilesDate
        ExcelFiles.ExcelFilesDate.HrefValue = "";
        ExcelFiles.ExcelFilesDate.TooltipValue = "";

        // ExcelFilesAdmin
        ExcelFiles.ExcelFilesAdmin.HrefValue = "";
        ExcelFiles.ExcelFilesAdmin.TooltipValue = "";
      } else if (ExcelFiles.RowType == EW_ROWTYPE_ADD) { // Add row

        // ExcelFilesDescription
        ExcelFiles.ExcelFilesDescription.EditCustomAttributes = "";
        // The description is HTML-encoded before it goes into the edit box.
        ExcelFiles.ExcelFilesDescription.EditValue = ew_HtmlEncode(ExcelFiles.ExcelFilesDescription.CurrentValue);

        // ExcelFilesName
        ExcelFiles.ExcelFilesName.EditCustomAttributes = "";
        if (!Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.DbValue)) {
          ExcelFiles.ExcelFilesName.EditValue = ExcelFiles.ExcelFilesName.Upload.DbValue;
        } else {
          ExcelFiles.ExcelFilesName.EditValue = "";
        }

        // ExcelFilesDate
        ExcelFiles.ExcelFilesDate.EditCustomAttributes = "";
        // Every add render replaces the date's current value with today's date in format 7, so a
        // posted date is not shown again.
        ExcelFiles.ExcelFilesDate.CurrentValue = ew_FormatDateTime(ew_CurrentDate(), 7);

        // ExcelFilesAdmin
        ExcelFiles.ExcelFilesAdmin.EditCustomAttributes = "";
        // A logged-in user who is not an admin gets only rows filtered by user level, without a
        // placeholder entry.
        if (!Security.IsAdmin() && Security.IsLoggedIn()) { // Non system admin
          sFilterWrk = "";
          sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [dbo].[Admins]";

          sWhereWrk = "";
          if (sWhereWrk != "") sWhereWrk += " AND ";
          sWhereWrk += (!ew_SameStr(CurrentUserLevel(), "-1")) ? "([AdminsLevel] = 1 AND [AdminsID] = " + CurrentUserID() + ")" : "([AdminsLevel] < 2 AND [AdminsID] <> 0)";
          if (sFilterWrk != "") {
            if (sWhereWrk != "") sWhereWrk += " AND ";
            sWhereWrk += "(" + sFilterWrk + ")";
          }
          if (sWhereWrk != "")
            sSqlWrk += " WHERE " + sWhereWrk;
          sSqlWrk += " ORDER BY [AdminsName] Asc";
          // Conn.GetRows returns the list of matching admin rows that the edit control shows.
          ExcelFiles.ExcelFilesAdmin.EditValue = Conn.GetRows(sSqlWrk);
        } else {
          sFilterWrk = "";
          sSqlWrk = "SELECT [AdminsID], [AdminsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [dbo].[Admins]";
          sWhereWrk = "";
          if (sWhereWrk != "") sWhereWrk += " AND ";
          sWhereWrk += (!ew_SameStr(CurrentUserLevel(), "-1")) ? "([AdminsLevel] = 1 AND [AdminsID] = " + CurrentUserID() + ")" : "([AdminsLevel] < 2 AND [AdminsID] <> 0)";
          if (sFilterWrk != "") {
            if (sWhereWrk != "") sWhereWrk += " AND ";
            sWhereWrk += "(" + sFilterWrk + ")";
          }
          // In this branch the level filter is also passed through Admins.AddUserIDFilter before
          // it becomes the WHERE clause.
          sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
          if (sWhereWrk != "")
            sSqlWrk += " WHERE " + sWhereWrk;
          sSqlWrk += " ORDER BY [AdminsName] Asc";
          alwrk = Conn.GetRows(sSqlWrk);
          // Puts a placeholder row first, with an empty ID at position "0" and the PleaseSelect
          // phrase at position "1", so nothing is chosen at the start.
          alwrk.Insert(0, new System.Collections.Specialized.OrderedDictionary());
          ((System.Collections.Specialized.OrderedDictionary)alwrk[0]).Add("0", "");
          ((System.Collections.Specialized.OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
          ExcelFiles.ExcelFilesAdmin.EditValue = alwrk;
        }
      }
      // Row_Rendered is skipped only for rows of the aggregate-init type.
      if (ExcelFiles.RowType != EW_ROWTYPE_AGGREGATEINIT)
        ExcelFiles.Row_Rendered(); // Render row
    }

    // Validate form
    public bool ValidateForm() {
      // Errors gather in the parent page's gsFormError, so it is reset first; the form is valid
      // only if it is still empty at the end.
      ParentPage.gsFormError = "";

      // Validate upload
      if (!ew_CheckFileType(ExcelFiles.ExcelFilesName.Upload.FileName)) {
        // The separator goes in only when an earlier error already exists.
        if (ParentPage.gsFormError != "") ParentPage.gsFormError += "<br />";
        ParentPage.gsFormError += Language.Phrase("WrongFileType");
      }
      // Files larger than 40000000 fail the check: a FileSize of 50000000 adds the MaxFileSize
      // phrase with %s replaced by 40000000, while a FileSize of 0 skips the check.
      if (ExcelFiles.ExcelFilesName.Upload.FileSize > 0 && ExcelFiles.ExcelFilesName.Upload.FileSize > 40000000) {
          ParentPage.gsFormError += Language.Phrase("MaxFileSize").Replace("%s", Convert.ToString(40000000));
      }

      // Return validate result
      return (ParentPage.gsFormError == "");
    }

    // Add record
    public bool AddRow() {
      // Holds the result, and the insert-id and audit steps below run only when it is true.
      bool AddRow = false;

      // Create new record
      System.Collections.Specialized.OrderedDictionary rsnew = new System.Collections.Specialized.OrderedDictionary();

      // Check for userid
      bool bValidUser = false;
      // A user with a user ID who is not an admin may only add records whose admin field is a
      // valid user ID. For current user 5 and posted admin 9, %c becomes 5 and %u becomes 9, and
      // nothing is written.
      if (ew_NotEmpty(Security.CurrentUserID) && !Security.IsAdmin()) { // Non system admin
        bValidUser = Security.IsValidUserID(ExcelFiles.ExcelFilesAdmin.CurrentValue);
        if (!bValidUser) {
          string sUserIdMsg = Language.Phrase("UnAuthorizedUserID").Replace("%c", Convert.ToString(Security.CurrentUserID));
          sUserIdMsg = sUserIdMsg.Replace("%u", Convert.ToString(ExcelFiles.ExcelFilesAdmin.CurrentValue));
          Message = sUserIdMsg;
          return false;
        }
      }
      // Fields are converted into rsnew first; any exception here becomes the page message, and
      // nothing is saved.
      try {

        // Field ExcelFilesDescription
        ExcelFiles.ExcelFilesDescription.SetDbValue(ref rsnew, ExcelFiles.ExcelFilesDescription.CurrentValue, "", false);

        // Field ExcelFilesName
        ExcelFiles.ExcelFilesName.Upload.SaveToSession();
        // A DBNull upload value stores a DBNull name; otherwise the name comes from
        // ew_UploadFileNameEx on the physical upload path and the posted file name.
        if (Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.Value)) {
          rsnew["ExcelFilesName"] = System.DBNull.Value;
        } else {
            rsnew["ExcelFilesName"] = ew_UploadFileNameEx(ew_UploadPathEx(true, ExcelFiles.ExcelFilesName.UploadPath), ExcelFiles.ExcelFilesName.Upload.FileName);
        }

        // Field ExcelFilesDate
        ExcelFiles.ExcelFilesDate.SetDbValue(ref rsnew, ew_UnFormatDateTime(ExcelFiles.ExcelFilesDate.CurrentValue, 7), 0, false);

        // Field ExcelFilesAdmin
        ExcelFiles.ExcelFilesAdmin.SetDbValue(ref rsnew, ExcelFiles.ExcelFilesAdmin.CurrentValue, 0, false);
      } catch (Exception e) {
        Message = e.Message;
        return false;
      }

      // Call Row Inserting event
      bool bInsertRow = ExcelFiles.Row_Inserting(ref rsnew);
      // Row_Inserting can cancel the insert; in that case nothing is saved to disk or to the
      // database.
      if (bInsertRow) {
        // Field ExcelFilesName
        if (!Convert.IsDBNull(ExcelFiles.ExcelFilesName.Upload.Value)) {
          // When the posted name equals the stored one, the file is saved with overwrite on and
          // DbValue is cleared, so the delete step below leaves it alone. Otherwise it is saved
          // without overwriting.
          if (ew_SameText(ExcelFiles.ExcelFilesName.Upload.FileName, ExcelFiles.ExcelFilesName.Upload.DbValue)) {
            ExcelFiles.ExcelFilesName.Upload.SaveToFile(ExcelFiles.ExcelFilesName.UploadPath, Convert.ToString(rsnew["ExcelFilesName"]), true);
            ExcelFiles.ExcelFilesName.Upload.DbValue = ""; // No need to delete any more
          } else {
            ExcelFiles.ExcelFilesName.Upload.SaveToFile(ExcelFiles.ExcelFilesName.UploadPath, Convert.ToString(rsnew["ExcelFilesName"]), false);
          }
        }
        // For upload actions "2" and "3", the file named in DbValue is removed from the physical
        // upload path.
        if (ew_NotEmpty(ExcelFiles.ExcelFilesName.Upload.Action) &&
          (ExcelFiles.ExcelFilesName.Upload.Action == "2" || ExcelFiles.ExcelFilesName.Upload.Action == "3")) { // Resize or delete
          if (ew_NotEmpty(ExcelFiles.ExcelFilesName.Upload.DbValue))
            ew_DeleteFile(ew_UploadPathEx(true, ExcelFiles.ExcelFilesName.UploadPath) + Convert.ToString(ExcelFiles.ExcelFilesName.Upload.DbValue));
        }
        try {
          // An insert failure becomes the page message and the add fails; the file saved above
          // stays on disk.
          ExcelFiles.Insert(ref rsnew);
          AddRow = true;
        } catch (Exception e) {
          Message = e.Message;
          AddRow = false;
        }
      } else {

        // Set up error message
        if (ExcelFiles.CancelMessage != "") {
          // The cancel message is shown once and then cleared on the table object.
          Message = ExcelFiles.CancelMessage;
          ExcelFiles.CancelMessage = "";
        } else {
          Message = Language.Phrase("InsertCancelled");
        }
        AddRow = false;
      }

      // Get insert id if necessary
      if (AddRow) {
        // The new key is read from the connection right after the insert and copied into rsnew, so
        // Row_Inserted and the audit trail both see ExcelFilesID.
        ExcelFiles.ExcelFilesID.DbValue = Conn.GetLastInsertId();
        rsnew["ExcelFilesID"] = ExcelFiles.ExcelFilesID.DbValue;

        // Call Row Inserted event
        ExcelFiles.Row_Inserted(rsnew);
        // The audit entry is written only after a successful insert.
        WriteAuditTrailOnAdd(rsnew);
      }

      // Clean upload path if any
      ExcelFiles.ExcelFilesName.Upload.RemoveFromSession();
      // Upload session data is removed before this return, but not on the two earlier returns.
      return AddRow;
    }

    // Write Audit Trail dummy
    public void WriteAuditTrailDummy(string typ) {
      // Writes one log entry with the given action, a 14-digit local timestamp, the script path
      // and the current user ID, and leaves the field name and values empty.
      string sTable = "ExcelFiles";
      string sWrkDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
      string sScript = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
      string sUser = Convert.ToString(CurrentUserID());
      string sAction = typ;
      ew_WriteAuditTrail("log", sWrkDateTime, sScript, sUser, sAction, sTable, ew_CurrentUserIP(), "", "", "");
    }

    // Write Audit Trail (add page)
    public void WriteAuditTrailOnAdd(System.Collections.Specialized.OrderedDictionary RsSrc) {
      // Writes one audit entry per field of the new record; all four entries share one timestamp
      // and one key.
      string sTable = "ExcelFiles";
      string sKey = "";
      // The key starts out empty, so no separator is added, and the key is just ExcelFilesID.
      if (sKey != "") sKey += EW_COMPOSITE_KEY_SEPARATOR;
      sKey += Convert.ToString(RsSrc["ExcelFilesID"]);
      string sAudit = "log";
      string sAuditType = "A"; // Add
      // The old value is empty because the record did not exist before.
      object sOldValue = "";
      string sWrkDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
      string sScript = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
      string sUser = Convert.ToString(CurrentUserID());
      object sField = sKey;
      // Each entry records the field name, the key and the new value that was inserted from rsnew.
      ew_WriteAuditTrail(sAudit, sWrkDateTime, sScript, sUser, sAuditType, sTable, "ExcelFilesDescription", sField, sOldValue, RsSrc["ExcelFilesDescription"]);
      ew_WriteAuditTrail(sAudit, sWrkDateTime, sScript, sUser, sAuditType, sTable, "ExcelFilesName", sField, sOldValue, RsSrc["ExcelFilesName"]);
      ew_WriteAuditTrail(sAudit, sWrkDateTime, sScript, sUser, sAuditType, sTable, "ExcelFilesDate", sField, sOldValue, RsSrc["ExcelFilesDate"]);
      ew_WriteAuditTrail(sAudit, sWrkDateTime, sScript, sUser, sAuditType, sTable, "ExcelFilesAdmin", sField, sOldValue, RsSrc["ExcelFilesAdmin"]);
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
    #endregion
  }

}
