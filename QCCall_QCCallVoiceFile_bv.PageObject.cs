/*
 * Serves the voice file of one QCCall record, chosen by the QCCallID query string, as raw bytes
 * with a content type taken from the stored file name. The object reaches six table objects
 * through the parent page's properties, so it and the parent share them. Page_Init checks password
 * expiry, login and list rights on QCCall before Page_Main runs the keyed query. Page_Terminate is
 * the single teardown path: it disposes the connection and every table object, then redirects only
 * when given a URL. No Content-Disposition header is added, so the browser decides whether to show
 * or save the file.
 */
#pragma warning disable 1591

using System;

/// <summary>
/// Page class for blobview
/// </summary>
public partial class QCCall_QCCallVoiceFile_bv : XTR7_CallcentermaskeCY {
public partial class cQCCall_QCCallVoiceFile_blobview : XTR7Page, IDisposable {

    #region "Private declarations"
    /// <summary>
    /// These work variables are private to this object and are not used by the methods shown.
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
    #endregion

    // To hold debug message
    public string DebugMsg {
        get {
            // Returns the text wrapped in a paragraph, or the empty string when nothing has been
            // set.
            return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
        }
        set {
            // Later messages are joined with a line break. For example, setting "a" and then "b"
            // stores "a<br />b".
            if (m_DebugMsg != "") {
                m_DebugMsg += "<br />" + value;
            } else {
                m_DebugMsg = value;
            }
        }
    }

    // To access message fields
    public string Message {
        get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
        set {
            // The message lives in session, so it survives a redirect to another page.
            if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
                // Text identical to the stored message is not appended again.
                if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
                    ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
            } else {
                ew_Session["CallcentermaskeCY_Message"] = value;
            }
        }
    }

    // Show message
    public void ShowMessage() {
        string sMessage = this.Message;
        Message_Showing(ref sMessage);
        if (sMessage != "")
            ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
        // Cleared after output, so each message appears once.
        ew_Session["CallcentermaskeCY_Message"] = "";
    }

    // URL Path
    public string PageUrl {
        get {
            // Gives the page name ending in "?", ready for query parameters to be appended.
            string sUrl = ew_CurrentPage() + "?";
            return sUrl;
        }
    }

    public bool IsPageRequest() {
        return true;
    }

    // Main page object
    public new QCCall_QCCallVoiceFile_bv AspNetPage {
        // The cast works only when the parent is this page type.
        get { return (QCCall_QCCallVoiceFile_bv)m_ParentPage; }
    }

    // Table object (QCCall)
    public cQCCall QCCall {
        // Reads and writes go to the parent page's property, so both objects see the same
        // instance.
        get { return base.ParentPage.QCCall; }
        set { base.ParentPage.QCCall = value; }
    }

    // Table object (Callcenters)
    public cCallcenters Callcenters {
        get { return base.ParentPage.Callcenters; }
        set { base.ParentPage.Callcenters = value; }
    }

    // Table object (Admins)
    public cAdmins Admins {
        get { return base.ParentPage.Admins; }
        set { base.ParentPage.Admins = value; }
    }

    // Table object (Customers)
    public cCustomers Customers {
        get { return base.ParentPage.Customers; }
        set { base.ParentPage.Customers = value; }
    }

    // Table object (QualityCall)
    public cQualityCall QualityCall {
        get { return base.ParentPage.QualityCall; }
        set { base.ParentPage.QualityCall = value; }
    }

    // Table object (QualityVorlagen)
    public cQualityVorlagen QualityVorlagen {
        get { return base.ParentPage.QualityVorlagen; }
        set { base.ParentPage.QualityVorlagen = value; }
    }
    /// <summary>
    /// These URL fields start empty and are not set by the methods shown.
    /// </summary>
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

    // Constructor
    public cQCCall_QCCallVoiceFile_blobview(XTR7_CallcentermaskeCY APage) {
        // The parent page must be set first, because the table property setters below write
        // through ParentPage.
        m_ParentPage = APage;
        m_Page = this;
        // Identifies this object as a blobview page to the base class.
        m_PageID = "blobview";
        m_PageObjName = "QCCall_QCCallVoiceFile_blobview";
        m_PageObjTypeName = "cQCCall_QCCallVoiceFile_blobview";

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

    // Page_Init
    public void Page_Init() {
        // The user profile is loaded from session before Security is created.
        UserProfile = new cUserProfile(this);
        UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

        // Security
        Security = new cAdvancedSecurity(this);
        // An expired password redirects to changepwd.aspx before any login test.
        if (Security.IsPasswordExpired())
            this.Page_Terminate("changepwd.aspx");
        // Auto-login is tried once before the user counts as logged out.
        if (!Security.IsLoggedIn()) {
            Security.AutoLogin();
        }
        if (!Security.IsLoggedIn()) {
            // The current URL is stored so login can return here.
            Security.SaveLastUrl();
            this.Page_Terminate("login.aspx");
        }
        Security.TablePermission_Loading();
        // Rights come from the QCCall table, and its CanList right gates this page.
        Security.LoadCurrentUserLevel("QCCall");
        Security.TablePermission_Loaded();
        if (!Security.CanList) {
            // Cleanup without a redirect, followed by ew_End.
            this.Page_Terminate("");
            ew_End();
        }
        Security.UserID_Loading();
        // The user ID is loaded only for a logged-in user. No empty-ID check follows in this
        // object.
        if (Security.IsLoggedIn()) Security.LoadUserID();
        Security.UserID_Loaded();
        // The empty Page_Load hook runs only after every check above has passed.
        Page_Load();
    }

    // 
    //  Page class trigger
    // 
    public void Dispose() {
        // Shares the teardown path with an empty URL, so disposing never redirects.
        this.Page_Terminate("");
    }

    // Terminate page
    public void Page_Terminate(string url) {
        // 
        // Page Unload event
        // 
        Page_Unload();

        // The connection is closed before the table objects are disposed.
        Conn.Dispose();
        Security = null;
        // All six table objects created in the constructor are disposed here.
        QCCall.Dispose();
        Callcenters.Dispose();
        Admins.Dispose();
        Customers.Dispose();
        QualityCall.Dispose();
        QualityVorlagen.Dispose();
        ObjForm = null;
        string sRedirectUrl = url;
        // The hook may change or clear the target URL by ref.
        Page_Redirecting(ref sRedirectUrl);
        if (sRedirectUrl != "") {
            System.Web.HttpContext.Current.Response.Clear();
            // The buffered output is cleared first, so headers already set do not go out with the
            // redirect.
            System.Web.HttpContext.Current.Response.Redirect(sRedirectUrl);
        }
    }

    // Page main
    public void Page_Main() {
        // The key value must be present. Otherwise the page is torn down and nothing is written.
        if (ew_Get("QCCallID") != "") {
            QCCall.QCCallID.QueryStringValue = ew_Get("QCCallID");
        } else {
            this.Page_Terminate("");
            ew_End();
        }

        // Show image
        string sSql = ""; 
        // Width and height stay 0 unless a non-negative value is given.
        int thumbnailwidth = 0;
        int thumbnailheight = 0;
        // Only the exact value "1" turns on resizing.
        bool bThumbnail = (ew_Get("showthumbnail") == "1");
        // With neither size given, both stay 0. For example, thumbnailheight=80 alone gives width
        // 0 and height 80.
        if (ew_Get("thumbnailwidth") == "" && ew_Get("thumbnailheight") == "") {
            thumbnailwidth = 0;
            thumbnailheight = 0;
        } else {
            if (ew_Get("thumbnailwidth") != "") {
                // A negative width is reset to 0. For example, -10 gives 0.
                thumbnailwidth = Convert.ToInt32(ew_Get("thumbnailwidth"));
                if (!Microsoft.VisualBasic.Information.IsNumeric(thumbnailwidth) || ew_ConvertToInt(thumbnailwidth) < 0) thumbnailwidth = 0;
            }
            if (ew_Get("thumbnailheight") != "") {
                thumbnailheight = Convert.ToInt32(ew_Get("thumbnailheight"));
                if (!Microsoft.VisualBasic.Information.IsNumeric(thumbnailheight) || ew_ConvertToInt(thumbnailheight) < 0) thumbnailheight = 0;
            }
        }
        int interpolation;
        // With no interpolation value given, the mode is 1.
        if (ew_Get("interpolation") != "") {
            // Values outside 0 to 2 fall back to 1. For example, 4 gives 1.
            interpolation = Convert.ToInt32(ew_Get("interpolation"));
            if (!Microsoft.VisualBasic.Information.IsNumeric(interpolation) || ew_ConvertToInt(interpolation) < 0 || ew_ConvertToInt(interpolation) > 2) interpolation = 1; // Default (BILINEAR)
        } else {
            interpolation = 1; // Default (BILINEAR)
        }
        // The key filter is built from the QCCallID set above and becomes the table's current
        // filter before its SQL is read.
        sSql = QCCall.KeyFilter;
        QCCall.CurrentFilter = sSql;
        // SQL is read after CurrentFilter is set, so the query includes the key filter.
        sSql = QCCall.SQL;
        System.Data.Odbc.OdbcDataReader dr = Conn.GetDataReader(sSql);
        // If no row is found or the field is null, the body stays empty.
        if (dr.Read() && !Convert.IsDBNull(dr["QCCallVoiceFile"])) {
            // The field stores a file name, and its extension picks the MIME type. For example,
            // rec.wav gives an audio type.
            System.Web.HttpContext.Current.Response.ContentType = System.Web.MimeMapping.GetMimeMapping(Convert.ToString(dr["QCCallVoiceFile"]));
            // The upload folder path is joined with the stored name, and the whole file is read
            // into memory.
            byte[] image = System.IO.File.ReadAllBytes(ew_UploadPathEx(true, QCCall.QCCallVoiceFile.UploadPath) + Convert.ToString(dr["QCCallVoiceFile"]));
            // The array and sizes are passed by ref, so the resize may replace the bytes.
            if (bThumbnail) ew_ResizeBinary(ref image, ref thumbnailwidth, ref thumbnailheight, interpolation);
            System.Web.HttpContext.Current.Response.BinaryWrite(image);
        }
        // The reader is closed and disposed on both the found and the not-found path.
        dr.Close();
        dr.Dispose();
    }

    #region "Other Functions"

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
    //  --> Change message class here if necessary (msg, sMsgClass)
    public void Message_Showing(ref string msg) {
    }
    #endregion

} // end of cQCCall_QCCallVoiceFile_blobview class
} // end of QCCall_QCCallVoiceFile_bv class
