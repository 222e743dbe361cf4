/*
 * Imports phone numbers from an uploaded spreadsheet into the Sperrliste table and streams
 * progress as HTML. Page_Load builds a cindex object and runs its Page_Init and then its
 * Page_Main. Page_Unload disposes it, which runs Page_Terminate. When the user level allows
 * "BlacklistFiles", Page_Main reads the first column of sheet Tabelle1 in the file named by the
 * ExcelFile query value and strips each value to digits. It then locks matching customers and adds
 * the number to Sperrliste if it is absent. It ends with imported and passed counts and a script
 * that hides the parent page's progress bar.
 */
using System;

public partial class _importsperrliste : XTR7_CallcentermaskeCY
{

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
    // The object must exist before Page_Init and Page_Main run on it; Page_Unload disposes it only
    // when it is not null.
    index = new cindex(this);

    // Page init processing
    index.Page_Init();

    // With buffering off, each dot and row count that Page_Main writes reaches the browser while
    // the import is still running.
    Response.Buffer = false;
    Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);

    // Page main processing
    index.Page_Main();
  }

  // Page_Unload
  protected void Page_Unload(object sender, System.EventArgs e)
  {
    if (index != null) {
      index.Dispose();
    }
  }

/// <summary>
/// Set in Page_Load and disposed in Page_Unload, so it is null only if Page_Load never ran.
/// </summary>
public cindex index;

public class cindex : XTR7Page, System.IDisposable {

  // Constructor
  public cindex(XTR7_CallcentermaskeCY APage) {
    m_ParentPage = APage;
    m_Page = this;
    m_PageID = "index";
    m_PageObjName = "index";
    m_PageObjTypeName = "cindex";

    // Language object
    Language = new cLanguage(this);

    // Table object (Admins)
    Admins = new cAdmins(this);

    // Connect to database
    Conn = new cConnection();
  }

  // Table object (Admins)
  public cAdmins Admins {
    // Admins is stored on the parent page, so the object the constructor creates is shared with
    // it; Page_Terminate disposes it.
    get { return ParentPage.Admins; }
    set { ParentPage.Admins = value; }
  }

  protected string m_DebugMsg = "";
  /// <summary>
  /// Reading wraps the collected text in a paragraph, and empty text stays empty. Each value set
  /// after the first is appended after a &lt;br /&gt; separator.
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

  public string Message {
    get {
      return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
    }
    set {
      // The session message accumulates: a value equal to the stored one is dropped, and a
      // different one is appended after <br>. For example, "A" and then "B" gives "A<br>B".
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
    Message_Showing(ref sMessage);
    // Clearing the message after the Message_Showing hook means each collected message is handed
    // on only once.
    ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message
  }

  public string PageUrl {
    get {
      string sUrl = ew_CurrentPage() + "?";
      return sUrl;
    }
  }

  // Check if request for page itself
  public bool IsPageRequest() {
    return true;
  }

  public _importsperrliste AspNetPage {
    get {
      return (_importsperrliste)m_ParentPage;
    }
  }

  // Page init
  public void Page_Init() {

    // Load User Profile
    UserProfile = new cUserProfile(this);
    UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

    // Security
    Security = new cAdvancedSecurity(this);

    // Page loading event of the parent page
    ParentPage.Page_Loading();

    // Page load
    Page_Load();
  }

  // Page_Terminate

  // Page terminate (Default implementation)
  public void Dispose() {
    // Passing an empty URL to Page_Terminate runs the cleanup without any redirect.
    this.Page_Terminate("");
  }

  // Page terminate
  public void Page_Terminate(string url) {

    // Page Unload event
    Page_Unload();

    // Page unloaded event of the parent page
    ParentPage.Page_Unloaded();

    // Close connection
    Conn.Dispose();

    // Clean up security object
    Security = null;

    // Clean up table objects
    Admins.Dispose();

    // Clean up form object <- dispose
    ObjForm = null;

    // Go to URL if specified
    string sWrk = url;
    // Page_Redirecting may replace the target, and an empty result skips the redirect.
    Page_Redirecting(ref sWrk);
    if (sWrk != "") {
      System.Web.HttpContext.Current.Response.Clear();
      System.Web.HttpContext.Current.Response.Redirect(sWrk);
    }
  }
  /// <summary>
  /// Keeps only the characters that Char.IsNumber accepts, in their order. For example, "+49 (0)
  /// 123-45" gives "49012345", and empty input returns "".
  /// </summary>
  public string ExtractToNumber(string theString) {
    string Nummber = "";
    int myLength = theString.Length;
    char myChar;
    if (myLength > 0) {

    for (int i = 0; i < myLength; i++)
    {
    myChar = theString[i];
    if (Char.IsNumber(theString[i])) {
    Nummber = Nummber + myChar;
    }
    }
    }
    return Nummber.ToString();
  }

  //
  // Page main processing
  //
  public void Page_Main() {
  // The user level must be loaded before AllowList checks it; without the right, the page writes
  // nothing.
  Security.LoadUserLevel();
  if (Security.AllowList("BlacklistFiles"))
  {
  // The inline timer scrolls to the bottom every second while rows stream in, and onload stops it
  // once the whole response has arrived.
  ew_Write("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"><html><head><title>Import Blacklist</title><link rel=\"stylesheet\" type=\"text/css\" href=\"CallcentermaskeCY.css\" /><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /><script type=\"text/javascript\">var lockit=setInterval(\"window.scrollTo(0,10000)\",1000);</script></head><body style=\"margin:10px;\" onload=\"clearInterval(lockit);window.scrollTo(0,10000)\">");
  int sRow  = 0;
  int cnt  = 0;
  int cntm  = 0;
  string sValues  = "";
  System.Data.OleDb.OleDbConnection conn  = new System.Data.OleDb.OleDbConnection();
  System.Data.OleDb.OleDbConnectionStringBuilder csb = new System.Data.OleDb.OleDbConnectionStringBuilder();
  // The ExcelFile query value is resolved against the App_Upload\BlacklistFiles folder by the
  // helper of the Excel import page.
  csb.DataSource = _importfromexcel.cindex.ResolveUploadPath(System.Web.HttpContext.Current.Request.PhysicalApplicationPath + "App_Upload\\BlacklistFiles", ew_Get("ExcelFile"));
  // A name containing ".xlsx" anywhere selects the ACE provider with Excel 12.0; any other name
  // uses the Jet provider with Excel 8.0.
  if (Convert.ToString(ew_Get("ExcelFile")).IndexOf(".xlsx") != -1)
  {
  csb.Provider = "Microsoft.ACE.OLEDB.12.0";
  csb["Extended Properties"] = "Excel 12.0";
  }
  else
  {
  csb.Provider = "Microsoft.Jet.OLEDB.4.0";
  csb["Extended Properties"] = "Excel 8.0";
  }
  conn.ConnectionString = csb.ConnectionString;
  ew_Write("<font style=\"font-size:8pt;\">");
  // Only the sheet named Tabelle1 is read; a workbook without it ends in the outer catch, which
  // writes the error.
  string query  = "SELECT * FROM [Tabelle1$]";
  System.Data.OleDb.OleDbCommand cmd  = new System.Data.OleDb.OleDbCommand(query, conn);
  try
  {
  conn.Open();
  System.Data.OleDb.OleDbDataReader odr  = cmd.ExecuteReader();
  while (odr.Read())
  {
  string sStr  = "";
  // Only column 0 is used. Blank cells still count toward sRow but are never imported, so they
  // show up as passed.
  sValues = Convert.ToString(odr.GetValue(0)).Trim();
  if (sValues != "")
  {
  sValues = ExtractToNumber(sValues);
  sStr = "UPDATE Customers SET CustomersIsLocked = 1, CustomersCallType = 4 WHERE [CustomersPhoneNumber] = '" + sValues + "'";
  try
  {
  ew_Execute(sStr);
  // IF NOT EXISTS keeps a number that is already in Sperrliste from getting a second row.
  ew_Execute("IF NOT EXISTS(SELECT Top 1 SperrlisteID FROM Sperrliste WHERE [Telefonnummer] = '" + sValues + "') INSERT INTO Sperrliste (Telefonnummer) VALUES ('" + sValues +  "')"); 
  ew_Write(". ");
  // cntm counts only rows where both statements ran without exception; a failing row writes its
  // number and error, and the loop goes on.
  cntm += 1;

  }
  catch (Exception ex)
  {
  ew_Write(sValues + ": ");
  ew_Write(ex.Message + "<br>");

  }

  }

  sRow += 1;
  // Every 100th row read, blank or not, prints the running count in bold.
  if (sRow % 100 == 0 && sRow != 0)
  {
  ew_Write("<b>" + sRow + "</b>\n<br>\n");
  }
  }
  // cnt reaches 1 only if the read loop finished without exception; if opening or reading fails,
  // it stays 0.
  cnt += 1;
  odr.Close();
  cmd.Dispose();
  conn.Close();
  }
  catch (Exception ex)
  {
  ew_Write(ex.Message);

  }
  finally
  {
  string sMessage1  = "";
  // This runs even after an error. The passed count is sRow minus cntm: for example, 250 rows with
  // 240 imported shows 10 passed, which covers blank cells and failed rows.
  sMessage1 = "<hr><div align=\"center\" style=\"padding-bottom:10px;\"><b><font color=\"#006060\">" + cntm + " " + Language.Phrase("AddressImported") + "</font><br><br><font color=\"#cc0000\">" + (sRow - cntm) + " " + Language.Phrase("AddressPassed") + "</font></b></div><script type=\"text/javascript\">parent.document.getElementById(\"progbar\").style.display = \"none\";parent.document.getElementById(\"closeicon\").style.display = \"block\";</script>";
  ew_Write(sMessage1);
  }
  if (cnt < 1)
  {
  // After a failed import, the bottom-scrolling timer is cleared and replaced by one that keeps
  // the page at the top.
  ew_Write("<script type=\"text/javascript\">clearInterval(lockit);setInterval(\"window.scrollTo(0,0)\",10);</script>");
  }
  ew_Write("</font></body></html>");
  }
  if (!Security.IsLoggedIn()) {
    this.Page_Terminate("loginblank.aspx");
  }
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
