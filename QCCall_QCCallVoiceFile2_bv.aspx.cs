/*
 * Serves the voice recording stored for one QCCall record as the raw response body. Page_Load
 * builds the helper page object, whose constructor creates the table objects and the connection.
 * Page_Init then loads the user profile and checks password expiry, login and list permission,
 * redirecting or ending the response on failure. Page_Main finds the record by the QCCallID query
 * parameter, reads the file named in its QCCallVoiceFile2 column from the upload folder and writes
 * the bytes, resizing them first if a thumbnail was requested. Page_Unload disposes the helper,
 * which closes the connection and the table objects.
 */
using System;
using System.Data.Odbc;
using Microsoft.VisualBasic;

public partial class QCCall_QCCallVoiceFile2_bv : XTR7_CallcentermaskeCY
{

protected System.Web.Profile.DefaultProfile Profile {
  get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
}

protected global::System.Web.HttpApplication ApplicationInstance {
  get {
    return this.Context.ApplicationInstance;
  }
}

/// <summary>
/// The helper is held in a field so Page_Unload can dispose it after the response has been written.
/// </summary>
public cQCCall_QCCallVoiceFile2_blobview QCCall_QCCallVoiceFile2_blobview;

  // Page_Load
  protected void Page_Load(object sender, System.EventArgs e)
  {
    // The helper is constructed before Page_Init because its constructor creates the table objects
    // and the connection that the later steps use.
    QCCall_QCCallVoiceFile2_blobview = new cQCCall_QCCallVoiceFile2_blobview(this);

    // Page init processing
    QCCall_QCCallVoiceFile2_blobview.Page_Init();

    // Buffering is turned on before Page_Main writes the file, so a redirect or ending can still
    // clear the output, and the no-cache header keeps each request reading the current file.
    Response.Buffer = true;
    Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

    // Page main processing
    QCCall_QCCallVoiceFile2_blobview.Page_Main();
  }

  // Page_Unload
  protected void Page_Unload(object sender, System.EventArgs e)
  {
    // The null check covers an unload that runs before Page_Load has created the helper.
    if (QCCall_QCCallVoiceFile2_blobview != null) {
      QCCall_QCCallVoiceFile2_blobview.Dispose();
    }
  }

public class cQCCall_QCCallVoiceFile2_blobview : XTR7Page, System.IDisposable
{

  private System.Collections.ArrayList RsWrk;
  private System.Data.Common.DbDataReader drWrk;
  private string sSqlWrk;
  private string sWhereWrk;
  private string sFilterWrk;
  private string[] arwrk;
  private System.Collections.ArrayList alwrk;
  private System.Collections.Specialized.OrderedDictionary odwrk;
  private string[] armultiwrk;

  // Constructor
  public cQCCall_QCCallVoiceFile2_blobview(XTR7_CallcentermaskeCY APage)
  {
    // The page ID and object names identify this helper to the shared page base class.
    m_ParentPage = APage;
    m_Page = this;
    m_PageID = "blobview";
    m_PageObjName = "QCCall_QCCallVoiceFile2_blobview";
    m_PageObjTypeName = "cQCCall_QCCallVoiceFile2_blobview";

    // Language object
    Language = new cLanguage(this);

    // Table object (QCCall)
    QCCall = new cQCCall(this);
    // Table object (Callcenters)
    Callcenters = new cCallcenters(this);
    // Table object (Admins)
    Admins = new cAdmins(this);
    // Table object (Customers)
    Customers = new cCustomers(this);
    // Table object (QualityCall)
    QualityCall = new cQualityCall(this);
    // Table object (QualityVorlagen)
    QualityVorlagen = new cQualityVorlagen(this);

    // Connect to database
    Conn = new cConnection();
  }

  /// <summary>
  /// Casts the stored parent back to the concrete ASP.NET page type.
  /// </summary>
  public QCCall_QCCallVoiceFile2_bv AspNetPage {
    get {
      return (QCCall_QCCallVoiceFile2_bv)m_ParentPage;
    }
  }

  /// <summary>
  /// The table properties forward to the parent page, so the objects created in the constructor
  /// live on the hosting page and are disposed in Page_Terminate.
  /// </summary>
  public cQCCall QCCall {
    get { return ParentPage.QCCall; }
    set { ParentPage.QCCall = value; }
  }

  public cCallcenters Callcenters {
    get { return ParentPage.Callcenters; }
    set { ParentPage.Callcenters = value; }
  }

  public cAdmins Admins {
    get { return ParentPage.Admins; }
    set { ParentPage.Admins = value; }
  }

  public cCustomers Customers {
    get { return ParentPage.Customers; }
    set { ParentPage.Customers = value; }
  }

  public cQualityCall QualityCall {
    get { return ParentPage.QualityCall; }
    set { ParentPage.QualityCall = value; }
  }

  public cQualityVorlagen QualityVorlagen {
    get { return ParentPage.QualityVorlagen; }
    set { ParentPage.QualityVorlagen = value; }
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
  /// <summary>
  /// The getter wraps non-empty text in a paragraph tag, and the setter appends. For example,
  /// setting "a" and then "b" stores "a&lt;br /&gt;b", and the getter returns "&lt;p&gt;a&lt;br
  /// /&gt;b&lt;/p&gt;".
  /// </summary>
  public string DebugMsg {
    get {
      if (m_DebugMsg != "")
        return "<p>" + m_DebugMsg + "</p>";
      return m_DebugMsg;
    }
    set {
      if (m_DebugMsg != "")
        m_DebugMsg = m_DebugMsg + "<br />" + value;
      else
        m_DebugMsg = value;
    }
  }

  /// <summary>
  /// The message is kept in session state so it survives a redirect. The setter appends a new text
  /// after a "&lt;br&gt;" unless it equals the stored text exactly, so setting "x" twice keeps a
  /// single "x".
  /// </summary>
  public string Message {
    get {
      return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
    }
    set {
      if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
        if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
          ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
      } else {
        ew_Session["CallcentermaskeCY_Message"] = value;
      }
    }
  }

  public void ShowMessage() {
    string sMessage = Message;
    // Message_Showing may change or blank the text. The session message is cleared afterwards, so
    // each message is shown once.
    Message_Showing(ref sMessage);
    if (sMessage != "") { // Show message
      ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
    }
    ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message
  }

  public string PageUrl {
    get {
      // The trailing "?" lets callers append query parameters directly.
      string sUrl = ew_CurrentPage() + "?";
      return sUrl;
    }
  }

  // Check if request for page itself
  public bool IsPageRequest() {
    return true;
  }

  // Page init
  public void Page_Init() {

    // Load User Profile
    UserProfile = new cUserProfile(this);
    // The profile is restored from the string saved in the session under the user profile key.
    UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

    // Security
    Security = new cAdvancedSecurity(this);
    // An expired password sends the user to the change password page before any other check.
    if (Security.IsPasswordExpired())
      this.Page_Terminate("changepwd.aspx");
    if (!Security.IsLoggedIn()) Security.AutoLogin();
    if (!Security.IsLoggedIn()) {
      // The current URL is saved before redirecting to login so the user can come back here after
      // signing in.
      Security.SaveLastUrl();
      this.Page_Terminate("login.aspx");
    }
    Security.TablePermission_Loading();
    Security.LoadCurrentUserLevel("QCCall");
    Security.TablePermission_Loaded();
    // Without list permission on QCCall, the objects are cleaned up with no redirect and the
    // response ends.
    if (!Security.CanList) {
      this.Page_Terminate("");
      ew_End();
    }
    Security.UserID_Loading();
    // The user ID is loaded only for a signed-in user, between its loading and loaded hooks.
    if (Security.IsLoggedIn()) Security.LoadUserID();
    Security.UserID_Loaded();

    // Page load
    Page_Load();
  }

  // Page_Terminate

  // Page terminate (Default implementation)
  public void Dispose() {
    // Dispose passes an empty URL, so cleanup happens without a redirect.
    this.Page_Terminate("");
  }

  // Page terminate
  public void Page_Terminate(string url) {

    // Page Unload event
    Page_Unload();

    // Close connection
    Conn.Dispose();

    // Clean up security object
    Security = null;

    // Clean up table objects
    QCCall.Dispose();
    Callcenters.Dispose();
    Admins.Dispose();
    Customers.Dispose();
    QualityCall.Dispose();
    QualityVorlagen.Dispose();

    // Clean up form object <- dispose
    ObjForm = null;

    // Go to URL if specified
    string sWrk = url;
    // Page_Redirecting may replace the target. An empty result means only cleanup and no redirect.
    Page_Redirecting(ref sWrk);
    if (sWrk != "") {
      // Buffered output is cleared so that no partial content goes out with the redirect.
      System.Web.HttpContext.Current.Response.Clear();
      System.Web.HttpContext.Current.Response.Redirect(sWrk);
    }
  }

  //
  // Page main processing
  //
  public void Page_Main()
  {

    //Get QCCallID
    if (ew_Get("QCCallID") != "") {
      // Storing QCCallID on the field is what KeyFilter later builds the record condition from.
      // Without the parameter, the request ends with nothing written.
      QCCall.QCCallID.QueryStringValue = ew_Get("QCCallID"); // AddFilter
    } else {
      this.Page_Terminate("");
      ew_End();
    }

    // Get showthumbnail
    bool bThumb = (ew_Get("showthumbnail") == "1");

    // Get thumbsize
    int iWidth = 0;
    int iHeight = 0;
    // When both size parameters are missing, the width and height stay 0. Negative values given
    // for either are also reset to 0.
    if (ew_Get("thumbnailwidth") == "" && ew_Get("thumbnailheight") == "") {
      iWidth = 0;
      iHeight = 0;
    } else {
      if (ew_Get("thumbnailwidth") != "") {
        iWidth = Convert.ToInt32(ew_Get("thumbnailwidth"));
        if (!Information.IsNumeric(iWidth) || ew_ConvertToInt(iWidth) < 0)
          iWidth = 0;
      }
      if (ew_Get("thumbnailheight") != "") {
        iHeight = Convert.ToInt32(ew_Get("thumbnailheight"));
        if (!Information.IsNumeric(iHeight) || ew_ConvertToInt(iHeight) < 0)
          iHeight = 0;
      }
    }
    // The interpolation mode must lie between 0 and 2. A missing or out-of-range value becomes 1,
    // so "5" gives 1 and "2" stays 2.
    int iInterpolation;
    if (ew_Get("interpolation") != "") {
      iInterpolation = Convert.ToInt32(ew_Get("interpolation"));
      if (!Information.IsNumeric(iInterpolation) || ew_ConvertToInt(iInterpolation) < 0 || ew_ConvertToInt(iInterpolation) > 2)
        iInterpolation = 1; // Default
    } else {
      iInterpolation = 1; // Default
    }

    // Get SQL
    string sFilter = QCCall.KeyFilter;
    QCCall.CurrentFilter = sFilter;
    string sSql = QCCall.SQL;

    OdbcDataReader dr = Conn.GetDataReader(sSql);
    // Only the first row is used. If no row matches or the column is null, no body is written and
    // the response stays empty.
    if (dr.Read() && !Convert.IsDBNull(dr["QCCallVoiceFile2"])) {
      // The column holds a file name, and the content type is chosen from that name's extension.
      System.Web.HttpContext.Current.Response.ContentType = System.Web.MimeMapping.GetMimeMapping(Convert.ToString(dr["QCCallVoiceFile2"]));
      // The bytes are read from disk by joining the physical upload path of the QCCallVoiceFile2
      // field with the stored file name.
      byte[] _LocalRawData = System.IO.File.ReadAllBytes(ew_UploadPathEx(true, QCCall.QCCallVoiceFile2.UploadPath) + Convert.ToString(dr["QCCallVoiceFile2"]));
      // Resizing happens only for thumbnail requests. The width and height are passed by
      // reference, so ew_ResizeBinary can change them.
      if (bThumb)
        ew_ResizeBinary(ref _LocalRawData, ref iWidth, ref iHeight, iInterpolation);
      System.Web.HttpContext.Current.Response.BinaryWrite(_LocalRawData);
    }
    // The reader is closed whether or not a file was sent.
    dr.Close();
    dr.Dispose();
  }

  // Page Load event
  public void Page_Load()
  {
  }

  // Page Unload event
  public void Page_Unload()
  {
  }

  // Page Redirecting event
  public void Page_Redirecting(ref string url)
  {
  }

  // Message Showing event
  public void Message_Showing(ref string msg)
  {
  }
}
}
