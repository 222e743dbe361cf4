/*
 * Streams a file attached to one QualityVorlagen record back to the browser, with the record
 * chosen by the CustomersID query value. The ASP.NET page's Page_Load builds an inner page object
 * and runs its Page_Init for the login and list-permission checks. It then turns on buffering and
 * no-cache and calls Page_Main. Page_Main loads the record, takes the file name stored in the
 * CustomersVoiceFile2 column, reads that file from the upload folder and writes its bytes, resized
 * if asked. Page_Unload disposes the inner object, whose Page_Terminate releases the connection
 * and table objects.
 */
using System;
using System.Runtime.CompilerServices;

public class QualityVorlagen_CustomersVoiceFile2_bv : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Set in Page_Load and disposed in Page_Unload; the null check there covers a request where
    /// Page_Load never assigned it.
    /// </summary>
    public cQualityVorlagen_CustomersVoiceFile2_blobview QualityVorlagen_CustomersVoiceFile2_blobview;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Order matters: the constructor creates the table and connection objects, Page_Init may
        // redirect on failed security, and only then are buffering and no-cache set before
        // Page_Main writes the file.
        this.QualityVorlagen_CustomersVoiceFile2_blobview = new cQualityVorlagen_CustomersVoiceFile2_blobview(this);
        this.QualityVorlagen_CustomersVoiceFile2_blobview.Page_Init();
        Response.Buffer = true;
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        this.QualityVorlagen_CustomersVoiceFile2_blobview.Page_Main();
    }

    protected void Page_Unload(object sender, System.EventArgs e)
    {
        if ((this.QualityVorlagen_CustomersVoiceFile2_blobview != null))
            this.QualityVorlagen_CustomersVoiceFile2_blobview.Dispose();
    }
    public class cQualityVorlagen_CustomersVoiceFile2_blobview : XTR7_CallcentermaskeCY.XTR7Page, IDisposable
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
        protected string m_DebugMsg = "";
        public string DebugMsg
        {
            // Messages accumulate, and the getter wraps the result in a paragraph only when
            // something was set: setting "a" then "b" gives "<p>a<br />b</p>", while nothing set
            // gives "".
            get { return ((m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg); }
            set
            {
                if (m_DebugMsg != "")
                {
                    m_DebugMsg = m_DebugMsg + "<br />" + value;
                }
                else
                {
                    m_DebugMsg = value;
                }
            }
        }

        public string Message
        {
            get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
            set
            {
                // A new message is appended after "<br>" unless it equals the stored one, so
                // setting the same text twice keeps a single copy in the session.
                if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"]))
                {
                    if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
                        ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
                }
                else
                {
                    ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }

        public void ShowMessage()
        {
            string message = Message;
            this.Message_Showing(ref message);
            if ((message != ""))
                ew_Write("<p><span class=\"ewMessage\">" + message + "</span></p>");
            // The session message is cleared after writing, so each queued message is shown once.
            ew_Session["CallcentermaskeCY_Message"] = "";
        }

        public string PageUrl
        {
            get
            {
                // Always the current page followed by "?", with no parameters of this page carried
                // over.
                string PageUrl = ew_CurrentPage() + "?";
                return PageUrl;
            }
        }

        public bool IsPageRequest()
        {
            return true;
        }

        public new QualityVorlagen_CustomersVoiceFile2_bv AspNetPage
        {
            get { return (QualityVorlagen_CustomersVoiceFile2_bv)m_ParentPage; }
        }

        public new cQualityVorlagen QualityVorlagen
        {
            get { return this.ParentPage.QualityVorlagen; }
            set { this.ParentPage.QualityVorlagen = value; }
        }

        public new cAdmins Admins
        {
            get { return this.ParentPage.Admins; }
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

        public cQualityVorlagen_CustomersVoiceFile2_blobview(XTR7_CallcentermaskeCY APage)
        {
            // The parent page, language, table objects and connection made here are the ones
            // Page_Terminate later disposes.
            m_ParentPage = APage;
            this.m_Page = this;
            this.m_PageID = "blobview";
            this.m_PageObjName = "QualityVorlagen_CustomersVoiceFile2_blobview";
            this.m_PageObjTypeName = "cQualityVorlagen_CustomersVoiceFile2_blobview";
            this.Language = new XTR7_CallcentermaskeCY.cLanguage(this);
            this.QualityVorlagen = new XTR7_CallcentermaskeCY.cQualityVorlagen(this);
            this.Admins = new XTR7_CallcentermaskeCY.cAdmins(this);
            this.Conn = new XTR7_CallcentermaskeCY.cConnection();
        }

        public void Page_Init()
        {
            this.UserProfile = new XTR7_CallcentermaskeCY.cUserProfile(this);
            // The user profile is restored from session state before security runs.
            this.UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));
            this.Security = new XTR7_CallcentermaskeCY.cAdvancedSecurity(this);
            // An expired password sends the user to changepwd.aspx; otherwise one auto-login
            // attempt is made, and if the user is still not logged in, the current URL is saved
            // before redirecting to login.aspx.
            if ((this.Security.IsPasswordExpired())) this.Page_Terminate("changepwd.aspx");
            if ((!this.Security.IsLoggedIn())) { this.Security.AutoLogin(); }
            if ((!this.Security.IsLoggedIn())) { this.Security.SaveLastUrl(); this.Page_Terminate("login.aspx"); }
            this.Security.TablePermission_Loading();
            this.Security.LoadCurrentUserLevel("QualityVorlagen");
            this.Security.TablePermission_Loaded();
            // Without list permission, the page terminates with an empty URL, so Page_Terminate
            // itself issues no redirect here.
            if ((!this.Security.CanList))
            {
                this.Page_Terminate("");
                ew_End();
            }
            this.Security.UserID_Loading();
            // The user ID is loaded only for a logged-in user, between its loading and loaded
            // hooks.
            if ((this.Security.IsLoggedIn())) this.Security.LoadUserID();
            this.Security.UserID_Loaded();
            this.Page_Load();
        }

        public void Dispose()
        {
            // Disposing terminates with an empty URL: resources are released but no redirect
            // happens.
            this.Page_Terminate("");
        }

        public void Page_Terminate(string url)
        {
            // Runs the unload hook first, then disposes the connection and table objects and drops
            // the security and form references.
            this.Page_Unload();
            this.Conn.Dispose();
            this.Security = (XTR7_CallcentermaskeCY.cAdvancedSecurity)null;
            this.QualityVorlagen.Dispose();
            this.Admins.Dispose();
            this.ObjForm = (XTR7_CallcentermaskeCY.cFormObj)null;
            string sUrl = url;
            // The redirecting hook may replace the URL; a redirect happens only when the resulting
            // string is non-empty.
            this.Page_Redirecting(ref sUrl);
            if ((sUrl != ""))
            {
                // Clearing the buffered response discards any output already written before
                // redirecting.
                System.Web.HttpContext.Current.Response.Clear();
                System.Web.HttpContext.Current.Response.Redirect(sUrl);
            }
        }

        //
        // Page main
        //
        public void Page_Main()
        {
            // CustomersID is required; without it the page terminates with no redirect.
            if ((ew_Get("CustomersID") != ""))
            {
                this.QualityVorlagen.CustomersID.QueryStringValue = ew_Get("CustomersID");
            }
            else
            {
                this.Page_Terminate("");
                ew_End();
            }
            int w = 0;
            int h = 0;
            // Both sizes default to 0. A value that fails to parse leaves 0 and a negative one is
            // reset: "abc" gives 0, "-5" gives 0, and "120" gives 120.
            if ((ew_Get("thumbnailwidth") == "" && ew_Get("thumbnailheight") == ""))
            {
                w = 0;
                h = 0;
            }
            else
            {
                if (ew_Get("thumbnailwidth") != "")
                {
                    int.TryParse(ew_Get("thumbnailwidth"), out w);
                    if ((!Microsoft.VisualBasic.Information.IsNumeric(w) || w < 0))
                        w = 0;
                }
                if (ew_Get("thumbnailheight") != "")
                {
                    int.TryParse(ew_Get("thumbnailheight"), out h);
                    if ((!Microsoft.VisualBasic.Information.IsNumeric(h) || h < 0))
                        h = 0;
                }
            }
            // Resizing happens only when showthumbnail is exactly "1"; the sizes alone do not
            // trigger it.
            System.Boolean bResize = ew_Get("showthumbnail") == "1";
            int intInterpolation;
            if (ew_Get("interpolation") != "")
            {
                // The interpolation mode must parse and lie in 0 to 2, otherwise 1 is used: "2"
                // stays 2, while "3", "x" and a missing value all give 1.
                if ((!int.TryParse(ew_Get("interpolation"), out intInterpolation) || !Microsoft.VisualBasic.Information.IsNumeric(intInterpolation) || intInterpolation < 0 || intInterpolation > 2))
                    intInterpolation = 1;
            }
            else
            {
                intInterpolation = 1;
            }
            // The key filter becomes the current filter before SQL is read, and the query is built
            // from that filter.
            string sFilter = this.QualityVorlagen.KeyFilter;
            this.QualityVorlagen.CurrentFilter = sFilter;
            string sSql = this.QualityVorlagen.SQL;
            System.Data.Odbc.OdbcDataReader rs = (System.Data.Odbc.OdbcDataReader)this.Conn.GetDataReader(sSql);
            // Only the first row is used; when there is no row or the column is NULL, nothing is
            // written and the response stays empty.
            if (rs.Read() && !Convert.IsDBNull(rs["CustomersVoiceFile2"]))
            {
                // The content type comes from the stored file name's extension through the
                // framework's MIME mapping.
                System.Web.HttpContext.Current.Response.ContentType = System.Web.MimeMapping.GetMimeMapping(Convert.ToString(rs["CustomersVoiceFile2"]));
                // The file name header is set only when the column holds a value; the same column
                // names the stored file whose bytes are sent.
                if (ew_NotEmpty(rs["CustomersVoiceFile2"]))
                    System.Web.HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + Convert.ToString(rs["CustomersVoiceFile2"]) + "\"");
                // The full path is the upload folder returned by ew_UploadPathEx followed directly
                // by the stored file name.
                byte[] content = System.IO.File.ReadAllBytes(ew_UploadPathEx(true, this.QualityVorlagen.CustomersVoiceFile2.UploadPath) + Convert.ToString(rs["CustomersVoiceFile2"]));
                if (bResize)
                {
                    // Width and height are passed by reference along with the chosen interpolation
                    // mode, and the byte array is replaced in place before it is written.
                    ew_ResizeBinary(ref content, ref w, ref h, intInterpolation);
                }
                System.Web.HttpContext.Current.Response.BinaryWrite(content);
            }
            // The reader is closed and disposed whether or not a file was sent.
            rs.Close();
            rs.Dispose();
        }

        //
        // Page Load event
        //
        public void Page_Load()
        {
        }

        //
        // Page Unload event
        //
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
