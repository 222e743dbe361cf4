using System;
public partial class Campaignsadd {

  public class cCampaigns_add: XTR7_CallcentermaskeCY.XTR7Page, IDisposable {
    /// <summary>
    /// RenderRow sets sFilterWrk, sSqlWrk, sWhereWrk, drWrk, alwrk and odwrk afresh before it uses
    /// them, so no value is carried from one lookup to the next.
    /// </summary>
    private System.Collections.ArrayList RsWrk;
    private System.Data.Common.DbDataReader drWrk;
    private string sSqlWrk;
    private string sWhereWrk;
    private string sFilterWrk;
    private string[] arwrk;
    private System.Collections.ArrayList alwrk;
    private System.Collections.Specialized.OrderedDictionary odwrk;
    private string[] armultiwrk;
    public string sDbMasterFilter;
    public string sDbDetailFilter;
    public int x_ewPriv;

    /// <summary>
    /// The getter wraps a non-empty message in a paragraph and returns an empty one unchanged. The
    /// setter appends with a line break, so setting "a" and then "b" reads back as
    /// "&lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;".
    /// </summary>
    public string DebugMsg {
        get { if (m_DebugMsg != "") return "<p>" + m_DebugMsg + "</p>"; else return m_DebugMsg;  }
        set { if (m_DebugMsg != "") m_DebugMsg += "<br />" + value; else m_DebugMsg = value; }
    }

    /// <summary>
    /// The message is kept in session so it survives the redirects that Page_Terminate issues. The
    /// setter appends a different text after a &lt;br&gt; and ignores a repeat: "Saved" followed by
    /// "Saved" stays "Saved", while "Saved" followed by "Done" becomes "Saved&lt;br&gt;Done".
    /// </summary>
    public string Message {
        get {
            return Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"]);
        }
        set {
            if (XTR7_CallcentermaskeCY.ew_NotEmpty(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"])) {
                if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"], value))
                   XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
            } else {
                XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = value;
            }
        }
    }

    /// <summary>
    /// Message_Showing may rewrite or blank the text before it is written. The session value is
    /// cleared whether or not anything was shown, so each message appears on one page only.
    /// </summary>
    public void ShowMessage() {
        string sMessage = Message;
        Message_Showing(ref sMessage);
        if (sMessage != "")
            XTR7_CallcentermaskeCY.ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
        XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Message"] = "";
    }
    /// <summary>
    /// The result always ends in "?" or "&amp;", so callers can append further query parameters
    /// directly. The table token is added only when UseTokenInUrl is set.
    /// </summary>
    public string PageUrl {
        get {
            string PageUrl = XTR7_CallcentermaskeCY.ew_CurrentPage() + "?";
            if (this.Campaigns.UseTokenInUrl) PageUrl += "t=" + this.Campaigns.TableVar + "&"; // add page token
            return PageUrl;
        }
    }
    /// <summary>
    /// Without tokens every request counts as this page's. With tokens, a "t" in the query string
    /// is checked after the form value and overrides it, and if neither is present the result is
    /// false.
    /// </summary>
    public bool IsPageRequest() { // Check if Page Request
        if (this.Campaigns.UseTokenInUrl) {
            bool IsPage = false;
            if (ObjForm != null)
                IsPage = (this.Campaigns.TableVar == ObjForm.GetValue("t"));
            if (XTR7_CallcentermaskeCY.ew_Get("t") != "")
                IsPage = (this.Campaigns.TableVar == XTR7_CallcentermaskeCY.ew_Get("t"));
            return IsPage;
        } else {
            return true;
        }
    }
    public Campaignsadd AspNetPage {
        get { return (Campaignsadd)this.ParentPage; }
    }
    /// <summary>
    /// The table object is stored on the parent page rather than in this class, so the parent page
    /// and this page object work with the same instance.
    /// </summary>
    public XTR7_CallcentermaskeCY.cCampaigns Campaigns {
        get { return (XTR7_CallcentermaskeCY.cCampaigns)this.ParentPage.Campaigns; }
        set { this.ParentPage.Campaigns = value; }
    }
    public XTR7_CallcentermaskeCY.cAdmins Admins {
        get { return (XTR7_CallcentermaskeCY.cAdmins)this.ParentPage.Admins; }
        set { this.ParentPage.Admins = value; }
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

    // <summary>
    // Class constructor
    // </summary>
    public cCampaigns_add(XTR7_CallcentermaskeCY APage) {
      // The parent page is assigned first because the Campaigns and Admins setters below write
      // through ParentPage.
      m_ParentPage = APage;
      m_Page = this;
      m_PageID = "add";
      m_PageObjName = "Campaigns_add";
      m_PageObjTypeName = "cCampaigns_add";

      // Language object
      Language = new XTR7_CallcentermaskeCY.cLanguage(this);

      // Table object (Campaigns)
      m_TableName = "Campaigns";
      // m_TableName is what Page_Init passes to LoadCurrentUserLevel to load this table's
      // permissions.
      Campaigns = new XTR7_CallcentermaskeCY.cCampaigns(this);

      // Table object (Admins)
      Admins = new XTR7_CallcentermaskeCY.cAdmins(this);

      // Connect to database
      Conn = new XTR7_CallcentermaskeCY.cConnection();
    }

    // 
    // Page_Init
    // 
    public void Page_Init() {

      // User profile
      UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
      // The profile is rebuilt on each request from the serialized text kept in session.
      UserProfile.LoadProfile(Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile"]));

      // Security
      Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
      // Response.Redirect with a single argument ends the response, so after any Page_Terminate
      // with a URL in this method the later checks are not reached.
      if (Security.IsPasswordExpired()) {
        this.Page_Terminate("changepwd.aspx");
      }
      // An automatic login is attempted only when there is no session login, and the state is
      // checked again afterwards because that attempt may fail.
      if (!Security.IsLoggedIn()) Security.AutoLogin();
      if (!Security.IsLoggedIn()) {
        Security.SaveLastUrl();
        this.Page_Terminate("login.aspx");
      }
        // Permissions must be loaded before CanAdd is read; with nothing loaded the add check
        // below has nothing to go on.
        Security.TablePermission_Loading();
        Security.LoadCurrentUserLevel(this.TableName);
        Security.TablePermission_Loaded();
      if (!Security.CanAdd) {
        Message = Language.Phrase("NoPermission"); // No permission
        this.Page_Terminate("Campaignslist.aspx"); // Return to list
      }

      // User levels (use admin IDs for current login status)
      Security.UserID_Loading();
      if (Security.IsLoggedIn()) Security.LoadUserID();
      Security.UserID_Loaded();
      // A logged-in user whose user ID resolves to empty is sent back to the list with the
      // no-permission message.
      if (Security.IsLoggedIn() && XTR7_CallcentermaskeCY.ew_Empty(Security.CurrentUserID)){
        Message=Language.Phrase("NoPermission");
        this.Page_Terminate("Campaignslist.aspx"); // Return to list
      }
      // The profile is checked against the current session ID. A valid profile is saved for any
      // user who is not the system admin, while an invalid one only writes a notice and the page
      // goes on loading.
      if (UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID)) { 
         if (!Security.IsSysAdmin()) { // Non system admin
            UserProfile.SaveProfileToDatabase(XTR7_CallcentermaskeCY.CurrentUserName());
         }
      } else {
         System.Web.HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
      }

      // Create form object
      ObjForm = new XTR7_CallcentermaskeCY.cFormObj();

      // Global Page Loading event (in userfn*.cs)
      ParentPage.Page_Loading();

      // The form object and the global loading hook must be in place before the page-level
      // Page_Load hook runs.
      Page_Load();
    }

    // Dispose
    public void Dispose() {

      // Page Unload event
      this.Page_Terminate("");
    }

    // Page_Terminate
    public void Page_Terminate(string url) {

      // Page Unload event
      Page_Unload();

      // Global Page Unloaded event (in userfn*.cs)
      ParentPage.Page_Unloaded();

      // Close connection
      Conn.Dispose();

      // Clean up Security object
      Security = null;

      // Clean up table object (Campaigns)
      Campaigns.Dispose();

      // Clean up table object (Admins)
      Admins.Dispose();

      // Clean up other objects
      ObjForm = null; 

      // Page Redirect event
      string sRedirectUrl = url;
      // The hook may change or blank the target, and a blank URL means the cleanup above runs
      // without a redirect, which is how Dispose uses it.
      Page_Redirecting(ref sRedirectUrl);

      // Go to URL if specified
      if (sRedirectUrl != "") {
         // Buffered output is discarded so that nothing already written goes out with the
         // redirect.
         System.Web.HttpContext.Current.Response.Clear();
         System.Web.HttpContext.Current.Response.Redirect(sRedirectUrl);
      }
    }

    // 
    // Page main processing
    // 
    public void Page_Main() {

      // Check action
      bool bCopy = true;
      // A CampaignsID in the query string selects copy mode and becomes the key that LoadRow looks
      // up.
      if (XTR7_CallcentermaskeCY.ew_Get("CampaignsID") != "") {
        Campaigns.CampaignsID.QueryStringValue = XTR7_CallcentermaskeCY.ew_Get("CampaignsID");
      } else {
        bCopy = false;
      }

      // Load action
      if (ObjForm.GetValue("a_add") != "") {
        // A posted a_add value wins over copy mode; the submitted values are loaded before
        // validation so that a failed form can show them again.
        Campaigns.CurrentAction = ObjForm.GetValue("a_add");
        LoadFormValues(); // Get form values

        // Validate form
        if (!ValidateForm()) {
          Campaigns.CurrentAction = "I"; // Form error, reset action
          Message = ParentPage.gsFormError;
        }
      } else {
        if (bCopy) {
          Campaigns.CurrentAction = "C"; // Copy record
        } else {
          Campaigns.CurrentAction = "I"; // Display blank record
          LoadDefaultValues(); // Load default values
        }
      }

      // Perform action based on action code
      switch (Campaigns.CurrentAction) {
        // Any other posted action code matches no case and also ends up just rendering the form.
        case "I": // Blank record, no action required
          break;
        case "C": // Copy an existing record
          // LoadRow filters by Campaigns.KeyFilter, which is read after the query-string
          // CampaignsID has been assigned above.
          if (!LoadRow()) { // Load record based on key
            Message = Language.Phrase("NoRecord"); // No record
            this.Page_Terminate("Campaignslist.aspx"); // No matching record, return to list
          }
          break;
        case "A": // Add new record
          // The flag is set before AddRow so that the insert runs with email sending switched on.
          Campaigns.SendEmail = true; // Send email on add success
          if (AddRow()) { // Add successful
            Message = Language.Phrase("AddSuccess");
            string sReturnUrl = Campaigns.ReturnUrl;
            // A return to the view page goes to the table's ViewUrl instead, so it opens on the
            // new record's key.
            if (XTR7_CallcentermaskeCY.ew_GetPageName(sReturnUrl) == "Campaignsview.aspx")
              sReturnUrl = this.Campaigns.ViewUrl; // View paging, return to view page with keyurl directly
            this.Page_Terminate(sReturnUrl); // Return to caller
          } else { // Add failed, restore form values
            // Copying FormValue into CurrentValue lets RenderRow show what the user typed instead
            // of an empty form.
            RestoreFormValues();
          }
          break;
      }

      // The row type decides which RenderRow branch runs; this page always takes the add branch.
      Campaigns.RowType = EW_ROWTYPE_ADD; // Render add type

      // Render row
      RenderRow();
    }

    //
    // Get upload files
    //
    public void GetUploadFiles() {
    }

    // 
    //  Load default values
    // 
    public void LoadDefaultValues() {
      // An active value of 1 preselects the "+" option built in RenderRow, and the admin field
      // defaults to the current user's ID.
      Campaigns.CampaignsActive.CurrentValue = 1;
      Campaigns.CampaignsAdmin.CurrentValue = Security.CurrentUserID;
    }

    // 
    //  Load form values
    // 
    public void LoadFormValues() {
      // Each x_ field holds the submitted value and the matching o_ field the value first
      // rendered; CampaignsID is read without an old value.
      Campaigns.CampaignsActive.FormValue = ObjForm.GetValue("x_CampaignsActive");
      Campaigns.CampaignsActive.OldValue = ObjForm.GetValue("o_CampaignsActive");
      Campaigns.CampaignsName.FormValue = ObjForm.GetValue("x_CampaignsName");
      Campaigns.CampaignsName.OldValue = ObjForm.GetValue("o_CampaignsName");
      Campaigns.CampaignsAdmin.FormValue = ObjForm.GetValue("x_CampaignsAdmin");
      Campaigns.CampaignsAdmin.OldValue = ObjForm.GetValue("o_CampaignsAdmin");
      Campaigns.CampaignsID.FormValue = ObjForm.GetValue("x_CampaignsID");
    }

    //  Restore form values if update failed
    public void RestoreFormValues() { // Restore form values
      // Only the posted values are restored; the old values read in LoadFormValues are left as
      // they are.
      Campaigns.CampaignsActive.CurrentValue = Campaigns.CampaignsActive.FormValue;
      Campaigns.CampaignsName.CurrentValue = Campaigns.CampaignsName.FormValue;
      Campaigns.CampaignsAdmin.CurrentValue = Campaigns.CampaignsAdmin.FormValue;
      Campaigns.CampaignsID.CurrentValue = Campaigns.CampaignsID.FormValue;
    }

    // 
    //  Load row based on key values
    // 
    public bool LoadRow() {
      System.Data.Odbc.OdbcDataReader RsRow;

      // Call Row Selecting event
      string sFilter = Campaigns.KeyFilter;
      // The Row_Selecting hook may narrow or replace the key filter before it is applied.
      Campaigns.Row_Selecting(ref sFilter);

      // Set up filter in Load SQL
      Campaigns.CurrentFilter = sFilter;
      // The SQL is read after CurrentFilter is set so that it already contains the filter.
      string sSql = Campaigns.SQL;

      // Any failure while reading counts as "no record", and the finally block closes the
      // temporary reader on every path, including the early returns.
      try {
        RsRow = Conn.GetTempDataReader(sSql);
        if (!RsRow.Read()) {
          return false;
        } else {
          LoadRowValues(ref RsRow);
          Campaigns.Row_Selected(RsRow);
          return true;
        }
      }
      catch {
        return false;
      }
      finally {
        Conn.CloseTempDataReader();
      }
    }

    // 
    // Load row values from recordset
    // 
    public void LoadRowValues(ref System.Data.Odbc.OdbcDataReader RsRow) {
      Campaigns.CampaignsID.DbValue = RsRow["CampaignsID"];
      // The stored value is reduced to "1" or "0" so that it matches the keys of the active
      // options built in RenderRow.
      Campaigns.CampaignsActive.DbValue = (XTR7_CallcentermaskeCY.ew_ConvertToBool(RsRow["CampaignsActive"]) ? "1" : "0");
      Campaigns.CampaignsName.DbValue = RsRow["CampaignsName"];
      Campaigns.CampaignsAdmin.DbValue = RsRow["CampaignsAdmin"];
    }

    // 
    // Render row values based on field settings
    // 
    public void RenderRow() {

      // Call Row_Rendering event
      Campaigns.Row_Rendering();

      //
      // Render common cell attributes
      //

      Campaigns.CampaignsActive.CellCssStyle = "";
      // Attributes are cleared on every render so that values from an earlier render of the same
      // field objects do not carry over.
      Campaigns.CampaignsActive.CellCssClass = "";
      Campaigns.CampaignsActive.CellAttrs.Clear(); // Clear
      Campaigns.CampaignsActive.ViewAttrs.Clear(); // Clear
      Campaigns.CampaignsActive.EditAttrs.Clear(); // Clear

      Campaigns.CampaignsName.CellCssStyle = "";
      Campaigns.CampaignsName.CellCssClass = "";
      Campaigns.CampaignsName.CellAttrs.Clear(); // Clear
      Campaigns.CampaignsName.ViewAttrs.Clear(); // Clear
      Campaigns.CampaignsName.EditAttrs.Clear(); // Clear

      Campaigns.CampaignsAdmin.CellCssStyle = "";
      Campaigns.CampaignsAdmin.CellCssClass = "";
      Campaigns.CampaignsAdmin.CellAttrs.Clear(); // Clear
      Campaigns.CampaignsAdmin.ViewAttrs.Clear(); // Clear
      Campaigns.CampaignsAdmin.EditAttrs.Clear(); // Clear

      //
      //  Render view codes
      // 

      if (Campaigns.RowType == EW_ROWTYPE_VIEW) { // View row

        //
        // Render view data
        //

        // CampaignsActive
        if (Convert.ToString(Campaigns.CampaignsActive.CurrentValue) == "1") {
          // A current value of "1" shows as "+" and anything else, including empty, shows as "-".
          Campaigns.CampaignsActive.ViewValue = "+";
        } else {
          Campaigns.CampaignsActive.ViewValue = "-";
        }
        Campaigns.CampaignsActive.CssStyle = "font-weight:bold;text-align:center;";
        Campaigns.CampaignsActive.CssClass = "";
        Campaigns.CampaignsActive.ViewCustomAttributes = "";

        // CampaignsName
        Campaigns.CampaignsName.ViewValue = Campaigns.CampaignsName.CurrentValue;
        // The name is shown without leading or trailing spaces; the stored value is left
        // unchanged.
        Campaigns.CampaignsName.ViewValue = Convert.ToString(Campaigns.CampaignsName.ViewValue).Trim();
        Campaigns.CampaignsName.CssStyle = "";
        Campaigns.CampaignsName.CssClass = "";
        Campaigns.CampaignsName.ViewCustomAttributes = "";

        // CampaignsAdmin
        if (XTR7_CallcentermaskeCY.ew_NotEmpty(Campaigns.CampaignsAdmin.CurrentValue)) {
          // For an admin ID of 7 the finished query reads SELECT [AdminsName] FROM [dbo].[Admins]
          // WHERE ([AdminsActive] = 1 AND [AdminsID] > 0 AND [AdminsLevel] < 2) AND ([AdminsID] =
          // 7) ORDER BY [AdminsLevel] Asc, [AdminsName] Asc.
          sFilterWrk = "[AdminsID] = " + XTR7_CallcentermaskeCY.ew_AdjustSql(Campaigns.CampaignsAdmin.CurrentValue);
        sSqlWrk = "SELECT [AdminsName] FROM [dbo].[Admins]";
        sWhereWrk = "";
        if (sWhereWrk != "") sWhereWrk += " AND ";
        // Only active admins with a positive ID and a level below 2 can be looked up, so an ID
        // outside that set falls back to the raw value.
        sWhereWrk += "([AdminsActive] = 1 AND [AdminsID] > 0 AND [AdminsLevel] < 2)";
        if (sFilterWrk != "") {
          if (sWhereWrk != "") sWhereWrk += " AND ";
          sWhereWrk += "(" + sFilterWrk + ")";
        }

        if (sWhereWrk != "")
          sSqlWrk += " WHERE " + sWhereWrk;
        sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
          // Only the first matching row is read, and the temporary reader is closed before the
          // method continues.
          drWrk = Conn.GetTempDataReader(sSqlWrk);
        if (drWrk.Read()) {
        Campaigns.CampaignsAdmin.ViewValue = drWrk["AdminsName"];
        } else {
        // An admin ID with no matching row is shown as the bare ID.
        Campaigns.CampaignsAdmin.ViewValue = Campaigns.CampaignsAdmin.CurrentValue;
        }
          Conn.CloseTempDataReader();
        } else {
          // DBNull converts to an empty string in the upper-casing step below, so an empty admin
          // shows as blank.
          Campaigns.CampaignsAdmin.ViewValue = System.DBNull.Value;
        }
        // The resolved name, or the fallback ID, is displayed in upper case.
        Campaigns.CampaignsAdmin.ViewValue = Convert.ToString(Campaigns.CampaignsAdmin.ViewValue).ToUpper();
        Campaigns.CampaignsAdmin.CssStyle = "";
        Campaigns.CampaignsAdmin.CssClass = "";
        Campaigns.CampaignsAdmin.ViewCustomAttributes = "";

        //
        // Render link
        //

        // CampaignsActive
        Campaigns.CampaignsActive.HrefValue = "";
        Campaigns.CampaignsActive.TooltipValue = "";

        // CampaignsName
        Campaigns.CampaignsName.HrefValue = "";
        Campaigns.CampaignsName.TooltipValue = "";

        // CampaignsAdmin
        Campaigns.CampaignsAdmin.HrefValue = "";
        Campaigns.CampaignsAdmin.TooltipValue = "";

      // Add row
      } else if (Campaigns.RowType == EW_ROWTYPE_ADD) {

        // CampaignsActive
        Campaigns.CampaignsActive.EditCustomAttributes = "";
        // Each option is an ordered pair with key "0" holding the stored value and key "1" the
        // label: "1" shows as "+" and "0" as "-".
        alwrk = new System.Collections.ArrayList();
        odwrk = new System.Collections.Specialized.OrderedDictionary();
        odwrk.Add("0", "1");
        odwrk.Add("1", "+");
        alwrk.Add(odwrk);
        odwrk = new System.Collections.Specialized.OrderedDictionary();
        odwrk.Add("0", "0");
        odwrk.Add("1", "-");
        alwrk.Add(odwrk);
        Campaigns.CampaignsActive.EditValue = alwrk;

        // CampaignsName
        Campaigns.CampaignsName.EditCustomAttributes = "";
        Campaigns.CampaignsName.EditValue = XTR7_CallcentermaskeCY.ew_HtmlEncode(Campaigns.CampaignsName.CurrentValue);

        // CampaignsAdmin
        Campaigns.CampaignsAdmin.EditCustomAttributes = "";
        // The first branch runs for a logged-in user who is not an admin and lists the admins
        // under the fixed filter alone. Every other user gets the list narrowed by the user ID
        // filter, with a leading "Please select" entry.
        if (! Security.IsAdmin() && Security.IsLoggedIn()) {
          sFilterWrk = "";
        sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [dbo].[Admins]";
        sWhereWrk = "";
        if (sWhereWrk != "") sWhereWrk += " AND ";
        sWhereWrk += "([AdminsActive] = 1 AND [AdminsID] > 0 AND [AdminsLevel] < 2)";
        if (sFilterWrk != "") {
          if (sWhereWrk != "") sWhereWrk += " AND ";
          sWhereWrk += "(" + sFilterWrk + ")";
        }

        if (sWhereWrk != "")
          sSqlWrk += " WHERE " + sWhereWrk;
        sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
          // The rows go to the field unchanged, so this list has no empty first entry.
          Campaigns.CampaignsAdmin.EditValue = Conn.GetRows(sSqlWrk);
        } else {
          sFilterWrk = "";
        // The two empty columns Disp2Fld and SelectFilterFld give each row the same shape as the
        // other lookup columns.
        sSqlWrk = "SELECT [AdminsID], [AdminsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [dbo].[Admins]";
        sWhereWrk = "";
        if (sWhereWrk != "") sWhereWrk += " AND ";
        sWhereWrk += "([AdminsActive] = 1 AND [AdminsID] > 0 AND [AdminsLevel] < 2)";
        if (sFilterWrk != "") {
          if (sWhereWrk != "") sWhereWrk += " AND ";
          sWhereWrk += "(" + sFilterWrk + ")";
        }

        // Add user ID filter
        sWhereWrk = Admins.AddUserIDFilter(sWhereWrk);
        // The user ID filter is applied before WHERE is attached, and the fixed filter stays in
        // front of anything it adds.
        if (sWhereWrk != "")
          sSqlWrk += " WHERE " + sWhereWrk;
        sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
          alwrk = Conn.GetRows(sSqlWrk);
        // The placeholder is put at index 0 with an empty value so that it is listed first and
        // selects no admin.
        alwrk.Insert(0, new System.Collections.Specialized.OrderedDictionary());
        ((System.Collections.Specialized.OrderedDictionary)alwrk[0]).Add("0", "");
        ((System.Collections.Specialized.OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));

        Campaigns.CampaignsAdmin.EditValue = alwrk;
        }
      }

      //
      //  Render row
      //

      if (Campaigns.RowType != EW_ROWTYPE_AGGREGATEINIT) // Not aggregate init
        Campaigns.Row_Rendered();
    }

    // 
    //  Validate form
    // 
    public bool ValidateForm() {

      // Initialize form error message
      ParentPage.gsFormError = "";

      // Return validate result
      return (ParentPage.gsFormError == "");
    }

    // 
    // Add record
    // 
    public bool AddRow() {
      // Checks run in this order: the user ID, then the duplicate name, then the building of the
      // new values, the Row_Inserting veto and the insert. Any failure puts its reason in Message
      // and returns false. Only a completed insert fetches the new key, fires Row_Inserted and
      // writes the audit trail.
      bool functionReturnValue;
      var RsNew = new System.Collections.Specialized.OrderedDictionary();

      // Add new row
      bool AddRow = false;

      // Get new row values
      System.Data.Odbc.OdbcDataReader RsChk;
      // A user with a user ID who is not an admin may only add campaigns whose admin passes
      // IsValidUserID; the message fills %c with the user's ID and %u with the chosen admin.
      if (XTR7_CallcentermaskeCY.ew_NotEmpty(Security.CurrentUserID) && !Security.IsAdmin()) {
        if (! Security.IsValidUserID(Campaigns.CampaignsAdmin.CurrentValue)) {
          string sUserIdMsg;
          sUserIdMsg = Language.Phrase("UnAuthorizedUserID").Replace("%c", Convert.ToString(Security.CurrentUserID));
          sUserIdMsg = sUserIdMsg.Replace("%u", XTR7_CallcentermaskeCY.ew_HtmlEncode(Convert.ToString(Campaigns.CampaignsAdmin.CurrentValue)));
          Message = sUserIdMsg;
          return false;
        }
      }

      // Check for duplicate key
      string sFilter = "";
      // The name check is skipped when the name is empty, so empty names are never compared for
      // duplicates.
      if (XTR7_CallcentermaskeCY.ew_NotEmpty(Campaigns.CampaignsName.CurrentValue)) {
        sFilter = "([CampaignsName] = '" + XTR7_CallcentermaskeCY.ew_AdjustSql(Campaigns.CampaignsName.CurrentValue) + "')";
        RsChk = Campaigns.LoadRs(sFilter);
        // A non-null reader from LoadRs is taken to mean that the name already exists; %f and %v
        // in the phrase become the field name and the HTML-encoded value.
        if (RsChk != null) {
          string sKeyErrMsg = Language.Phrase("DupKey").Replace("%f", "CampaignsName");
          sKeyErrMsg = sKeyErrMsg.Replace("%v", XTR7_CallcentermaskeCY.ew_HtmlEncode(Convert.ToString(Campaigns.CampaignsName.CurrentValue)));
          Message = sKeyErrMsg;
          RsChk.Close();
          RsChk.Dispose();
          return false;
        }
      }

      // Field CampaignsActive
      try {
        // CampaignsActive is stored as a boolean, true only when the current value equals "1".
        Campaigns.CampaignsActive.SetDbValue(ref RsNew, XTR7_CallcentermaskeCY.ew_SameStr(Campaigns.CampaignsActive.CurrentValue, "1"), false, false);

        // Field CampaignsName
        Campaigns.CampaignsName.SetDbValue(ref RsNew, Campaigns.CampaignsName.CurrentValue, "", false);

        // Field CampaignsAdmin
        Campaigns.CampaignsAdmin.SetDbValue(ref RsNew, Campaigns.CampaignsAdmin.CurrentValue, 0, false);
      }
      catch (Exception ex) {
        // A conversion error from any of the three fields cancels the add, with the exception text
        // as the message.
        Message = ex.Message;
        return false;
      }

      // Insert new row
      bool bInsertRow = Campaigns.Row_Inserting(ref RsNew);
      // The Row_Inserting hook may change RsNew or return false to cancel; a cancel shows
      // CancelMessage once, because it is cleared after use, or else the generic InsertCancelled
      // phrase.
      if (bInsertRow) {
        try {
          Campaigns.Insert(ref RsNew);
          AddRow = true;
        }
        catch (Exception ex) {
          Message = ex.Message;
          AddRow = false;
        }
      } else {
        if (Campaigns.CancelMessage != "") {
          Message = Campaigns.CancelMessage;
          Campaigns.CancelMessage = "";
        } else {
          Message = Language.Phrase("InsertCancelled");
        }
        AddRow = false;
      }
      if (AddRow) {
        // Get insert id if necessary
        Campaigns.CampaignsID.DbValue = Conn.GetLastInsertId();
        // The new key is copied into RsNew so that Row_Inserted and the audit entries receive it
        // along with the field values.
        RsNew["CampaignsID"] = Campaigns.CampaignsID.DbValue;

        // Call Row Inserted event
        Campaigns.Row_Inserted(RsNew);

        // Write Audit Trail
        WriteAuditTrailOnAdd(RsNew);
        // The result is true only on this path, after the key, the hook and the audit trail have
        // all been handled.
        functionReturnValue = true;
      } else {
        functionReturnValue = false;
      }

      // Return
      return functionReturnValue;
    }

    // 
    // Write Audit Trail dummy procedure
    // 
    public void WriteAuditTrailDummy(string typ) {
      // Writes one entry to the log table with the action code in typ and empty field, old and new
      // values.
      string table = "Campaigns";
      // The timestamp has 14 digits, year to seconds, for example 20240131235959.
      string curDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");

      // path including script name
      string sAppPath = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
      string id = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
      string action = typ;
      XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", curDateTime, sAppPath, id, action, table, XTR7_CallcentermaskeCY.ew_CurrentUserIP(), "", "", "");
    }

    // 
    // Write Audit Trail (add page)
    // 
    public void WriteAuditTrailOnAdd(System.Collections.Specialized.OrderedDictionary RsSrc) {
      // Writes one audit entry for each of the three inserted fields, all sharing the same
      // timestamp, user, action "A" and key.
      string table = "Campaigns";

      // Get key value
      string sKey = "";
      if (sKey != "")
        sKey += ",";
      // The key is the text of the new CampaignsID taken from RsSrc, so AddRow must set it before
      // calling this.
      sKey += Convert.ToString(RsSrc["CampaignsID"]);

      // Write Audit Trail
      string dtable = "log";
      string sAppPath = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];

      // path including script name
      string dcurDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
      string did = Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID());
      string daction = "A";
      // A new record has no previous value, so each entry records an empty old value beside the
      // inserted value.
      Object oldvalue = "";
      Object key = sKey;
      XTR7_CallcentermaskeCY.ew_WriteAuditTrail(dtable, dcurDateTime, sAppPath, did, daction, table, "CampaignsActive", key, oldvalue, RsSrc["CampaignsActive"]);
      XTR7_CallcentermaskeCY.ew_WriteAuditTrail(dtable, dcurDateTime, sAppPath, did, daction, table, "CampaignsName", key, oldvalue, RsSrc["CampaignsName"]);
      XTR7_CallcentermaskeCY.ew_WriteAuditTrail(dtable, dcurDateTime, sAppPath, did, daction, table, "CampaignsAdmin", key, oldvalue, RsSrc["CampaignsAdmin"]);
    }

    // Page Load event
    public void Page_Load() {
    }

    // Page Unload event
    public void Page_Unload() {
    }

    // Page Redirect event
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
