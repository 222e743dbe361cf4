/*
 * Checks a phone number from the query string against the Sperrliste table and the Customers
 * table, then writes a status line. The constructor sets page identity, language, the Admins table
 * object and a connection. Page_Init checks login and add permission, sending failures to
 * login.aspx, and Page_Main runs the lookups. Page_Terminate releases resources and redirects only
 * when given a URL.
 */
#pragma warning disable 1591

using System;

/// <summary>
/// Page class for forbidden
/// </summary>
public partial class _forbidden : XTR7_CallcentermaskeCY {
public partial class cforbidden : XTR7Page, IDisposable {

    #region "Private declarations"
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
        // Empty text is returned as is; any other text comes wrapped in a paragraph.
        get {
            return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
        }
        set {
            // Each new value is appended after a line break rather than replacing earlier text, so
            // debug lines accumulate.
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
            // A new message is appended after a line break only when the session already holds a
            // different one, so an identical message is not added twice.
            if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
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
        // Clearing the session key after writing makes each message show only once.
        ew_Session["CallcentermaskeCY_Message"] = "";
    }

    // URL Path
    public string PageUrl {
        get {
            // Ends with '?' so query parameters can be appended directly.
            string sUrl = ew_CurrentPage() + "?";
            return sUrl;
        }
    }

    public bool IsPageRequest() {
        return true;
    }
    protected string m_DebugMsg = "";

    // Main page object
    public new _forbidden AspNetPage {
        get { return (_forbidden)m_ParentPage; }
    }

    // Table object (Admins)
    public cAdmins Admins {
        get { return base.ParentPage.Admins; }
        set { base.ParentPage.Admins = value; }
    }

    // Constructor
    public cforbidden(XTR7_CallcentermaskeCY APage) {
        m_ParentPage = APage;
        m_Page = this;
        m_PageID = "forbidden";
        m_PageObjName = "forbidden";
        m_PageObjTypeName = "cforbidden";

        // Language object
        Language = new cLanguage(this);

        // Table object (Admins)
        Admins = new cAdmins(this); 

        // Connect to database
        Conn = new cConnection();
    }

    // Page_Init
    public void Page_Init() {

        // Security
        Security = new cAdvancedSecurity(this);
        // Auto-login is tried first; only if the user is still not logged in is the last URL saved
        // and the request sent to login.aspx.
        if (!Security.IsLoggedIn()) {
            Security.AutoLogin();
        }
        if (!Security.IsLoggedIn()) {
            Security.SaveLastUrl();
            this.Page_Terminate("login.aspx");
        }
        Security.TablePermission_Loading();
        Security.LoadCurrentUserLevel(this.TableName);
        Security.TablePermission_Loaded();
        // Lacking add permission on this table also leads to login.aspx, with the current URL
        // saved first.
        if (!Security.CanAdd) {
            Security.SaveLastUrl();
            this.Page_Terminate("login.aspx");
        }
        Security.UserID_Loading();
        if (Security.IsLoggedIn()) Security.LoadUserID();
        Security.UserID_Loaded();
        ParentPage.Page_Loading();
        Page_Load();
    }

    // 
    //  Page class trigger
    // 
    public void Dispose() {
        this.Page_Terminate("");
    }

    // 
    //  Page Class Terminate
    // 
    public void Page_Terminate(string url) {
        // 
        // Page Unload event
        // 
        Page_Unload();

        // 
        // Global Page Unloaded event
        // 
        ParentPage.Page_Unloaded();
        Conn.Dispose();
        Security = null;
        Admins.Dispose();
        ObjForm = null;
        string sRedirectUrl = url;
        Page_Redirecting(ref sRedirectUrl);
        // An empty URL, as passed by Dispose, means no redirect; otherwise the response is cleared
        // so earlier output does not precede the redirect.
        if (sRedirectUrl != "") {
            System.Web.HttpContext.Current.Response.Clear();
            System.Web.HttpContext.Current.Response.Redirect(sRedirectUrl);
        }
    }

    // Page main
    public void Page_Main() {
        if (!Security.IsLoggedIn()) {
            Security.AutoLogin();
        }
        Security.LoadUserLevel(); // Load User Level

        // The number comes from the id query parameter; when it is empty nothing is looked up and
        // an empty string is written.
        string vorgabe = Convert.ToString(ew_Get("id"));

        string NeueNummer = "";
        if (!ew_Empty(vorgabe)) {
           // Doubles single quotes so the value fits inside the quoted SQL literal.
           string vorgabeSql = vorgabe.Replace("'", "''");
           NeueNummer = "<B><FONT COLOR=blue>Nummer ist OK</FONT></B>";
           System.Data.Odbc.OdbcDataReader drsp = Conn.GetTempDataReader("SELECT Telefonnummer FROM Sperrliste WHERE Telefonnummer = '" + vorgabeSql + "'");
           if (drsp.Read())
              NeueNummer = "<B><FONT COLOR=red>Sperrliste Nummer</FONT></B>";
           Conn.CloseTempDataReader();
           // The Customers lookup runs only when the Sperrliste table had no match, so a number
           // found in both tables reports only the Sperrliste message.
           if (NeueNummer == "<B><FONT COLOR=blue>Nummer ist OK</FONT></B>") {
              System.Data.Odbc.OdbcDataReader dr = Conn.GetTempDataReader("SELECT CustomersID FROM Customers WHERE CustomersPhoneNumber = '" + vorgabeSql + "'");
              if (dr.Read())
                 NeueNummer = "<B><FONT COLOR=red>Duplikat Nummer</FONT></B>";
              Conn.CloseTempDataReader();
           }

        }
        ew_Write(NeueNummer);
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

} // end of cforbidden class
} // end of _forbidden class
