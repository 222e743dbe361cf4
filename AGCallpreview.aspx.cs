public partial class AGCallpreview : XTR7_CallcentermaskeCY
{

/// <summary>
/// Casts the context profile to DefaultProfile, so the cast fails if the context holds a different
/// profile type.
/// </summary>
protected System.Web.Profile.DefaultProfile Profile {
  get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
}

protected global::System.Web.HttpApplication ApplicationInstance {
  get {
    return this.Context.ApplicationInstance;
  }
}

  // Page_Load
  protected void Page_Load(object sender, System.EventArgs e)
  {
    // Output is buffered and marked not cacheable, so a stale preview is not served from a cache
    // and headers can still change later in the request.
    Response.Buffer = true;
    Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

    // The helper must be created and Page_Main run before the filter code below, because Page_Main
    // creates the AGCall table object and ends the response when the user is not logged in or may
    // not list.
    AGCall_preview = new cAGCall_preview(this);

    // Page main processing
    AGCall_preview.Page_Main();

    // Get filter
    string sFilter;
    // The filter comes from the "f" query parameter in encrypted form and is decrypted only when
    // it is not blank after trimming.
    sFilter = ew_Get("f");
    if (sFilter.Trim() != "") {
      sFilter = cTEA.Decrypt(sFilter.Trim(), ""); // Decrypt
    }
    // A missing filter becomes "0=1", a condition no row meets, so the preview shows no rows
    // instead of the whole table.
    if (sFilter == "") {
      sFilter = "0=1";
    }
    // Recordset_Selecting takes the filter by reference and may change it before any rows are
    // loaded.
    AGCall.Recordset_Selecting(ref sFilter);

    // Get Total Records
    Rs = AGCall.LoadRs(sFilter);
    // Rows are counted by reading the whole result. The reader is then closed and the same query
    // loaded again, because counting used up the first reader and the page still needs the rows
    // from the start. If LoadRs returns null, lTotalRecs stays 0.
    AGCall_preview.lTotalRecs = 0;
    if (Rs != null) {
      while (Rs.Read())
        AGCall_preview.lTotalRecs += 1;
      Rs.Close();
      Rs = AGCall.LoadRs(sFilter);
    }
  }

  // Page_Unload
  protected void Page_Unload(object sender, System.EventArgs e)
  {
    // Rs stays open until unload because the page reads it while rendering. Disposing the helper
    // afterwards runs Page_Terminate, which disposes the table objects and the connection.
    if (Rs != null) {
      Rs.Close();
      Rs.Dispose();
    }
    AGCall_preview.Dispose();
  }

public cAGCall_preview AGCall_preview;
public class cAGCall_preview : XTR7Page, System.IDisposable {

  // Constructor
  public cAGCall_preview(XTR7_CallcentermaskeCY APage) {
    // Keeping the parent page lets the table properties below store their objects on the hosting
    // page, so the page and the helper share one AGCall instance.
    m_ParentPage = APage;
    m_Page = this;

    // Language object
    Language = new cLanguage(this);
  }

  // Table object (AGCall)
  public cAGCall AGCall {
    // Each table property only forwards to the parent page, so setting it here replaces the object
    // the hosting page sees.
    get { return ParentPage.AGCall; }
    set { ParentPage.AGCall = value; }
  }

  // Table object (Admins)
  public cAdmins Admins {
    get { return ParentPage.Admins; }
    set { ParentPage.Admins = value; }
  }

  // Table object (Customers)
  public cCustomers Customers {
    get { return ParentPage.Customers; }
    set { ParentPage.Customers = value; }
  }

  // Table object (NeueVorlagen)
  public cNeueVorlagen NeueVorlagen {
    get { return ParentPage.NeueVorlagen; }
    set { ParentPage.NeueVorlagen = value; }
  }

  // Table object (QualityCall)
  public cQualityCall QualityCall {
    get { return ParentPage.QualityCall; }
    set { ParentPage.QualityCall = value; }
  }

  // Table object (QualityVorlagen)
  public cQualityVorlagen QualityVorlagen {
    get { return ParentPage.QualityVorlagen; }
    set { ParentPage.QualityVorlagen = value; }
  }
  /// <summary>
  /// lTotalRecs is filled by the counting loop in the hosting page's Page_Load.
  /// </summary>
  public int lTotalRecs;
  public int lRowCnt;
  public void Page_Main() {

  // Connect to database
  Conn = new cConnection();

  // Add objects
  AGCall = new cAGCall(this.Page);
  Admins = new cAdmins(this.Page);
  Customers = new cCustomers(this.Page);
  NeueVorlagen = new cNeueVorlagen(this.Page);
  QualityCall = new cQualityCall(this.Page);
  QualityVorlagen = new cQualityVorlagen(this.Page);

  // Security
  Security = new cAdvancedSecurity(this.Page);
  // Auto login is tried only when no user is signed in. If that also fails, the NoPermission
  // phrase is written and the response ends.
  if (!Security.IsLoggedIn()) Security.AutoLogin();
  if (!Security.IsLoggedIn()) {
    ew_Write(Language.Phrase("NoPermission"));
    ew_End();
  }
  // Permissions for the AGCall table are loaded between the loading and loaded hooks. Without list
  // permission the request ends the same way as a failed login.
  Security.TablePermission_Loading();
  Security.LoadCurrentUserLevel("AGCall");
  Security.TablePermission_Loaded();
  if (!Security.CanList) {
    ew_Write(Language.Phrase("NoPermission"));
    ew_End();
  }
  Security.UserID_Loading();
  if (Security.IsLoggedIn()) Security.LoadUserID();
  Security.UserID_Loaded();
}

  // Page_Terminate
  public void Page_Terminate() {

  // Clean up security object
  Security = null;

  // Clean up objects
  AGCall.Dispose();
  // Page_Terminate expects Page_Main to have created every table object and the connection,
  // because it calls Dispose on each without a null check.
  Admins.Dispose();
  Customers.Dispose();
  NeueVorlagen.Dispose();
  QualityCall.Dispose();
  QualityVorlagen.Dispose();

  // Close connection
  Conn.Dispose();
  }

  // Page Dispose
  public void Dispose() {
    this.Page_Terminate();
  }
}
}
