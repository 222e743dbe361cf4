/*
 * Acts as a landing page that sends each visitor to the first list page their permissions allow.
 * The outer page's Page_Load builds a cindex object, runs Page_Init (user profile from session,
 * then security) and then Page_Main, which tries auto login, loads the user level and checks
 * tables in a fixed order. The first allowed table wins through Page_Terminate's redirect. If no
 * table matches, a logged-in user sees a no-permission note and anyone else goes to login.aspx.
 * Page_Unload disposes the object, which runs Page_Terminate again with an empty URL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.SqlClient;

public partial class _default : XTR7_CallcentermaskeCY
{
    /// <summary>
    /// Stays null until Page_Load assigns it, which is why Page_Unload checks it before disposing.
    /// </summary>
    public cindex index; // Area object

    // Page Load event
    protected void Page_Load(object sender, EventArgs e)
    {
        index = new cindex(this); // Initialize page object first
        index.Page_Init();
        // Buffering keeps output on the server, so Response.Clear in Page_Terminate can still
        // discard it before redirecting.
        Response.Buffer = true;
        // No caching, so the redirect decision is made again on every request for the current
        // user.
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        index.Page_Main();
    }

    // Page Unload event
    protected void Page_Unload(object sender, EventArgs e)
    {
        if (index != null) index.Dispose();
    }

    // Class for Area
    public class cindex : XTR7Page, IDisposable
    {
        public string Message
        {
            get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
            set
            {
                // Appends with "<br>" only when the new text differs from the whole stored string.
                // Example: stored "A", set "B" gives "A<br>B"; setting "B" again compares "A<br>B"
                // with "B", so it appends once more.
                if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"]))
                {
                    if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
                        ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
                }
                else
                {
                    ew_Session["CallcentermaskeCY_Message"] = value;
                }
            }
        }

        /// <summary>
        /// Writes the accumulated session message inside an ewMessage span, after the
        /// Message_Showing hook has had a chance to change it. The session entry is emptied
        /// afterwards so the message shows only once.
        /// </summary>
        public void ShowMessage()
        {
            string msg = Message;
            Message_Showing(ref msg);
            if (msg != "")
                ew_Write("<p><span class=\"ewMessage\">" + msg + "</span></p>");

            // Clear message for next request
            ew_Session["CallcentermaskeCY_Message"] = "";
        }

        public string DebugMsg
        {
            // Wraps the text in a paragraph only when some exists, so an empty message adds no
            // markup.
            get { return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg; }
            set
            {
                if (m_DebugMsg != "")
                    m_DebugMsg += "<br />" + value;
                else
                    m_DebugMsg = value;
            }
        }

        public string PageUrl
        {
            get
            {
                // Ends with "?" so callers can append query parameters directly.
                string str = ew_CurrentPage() + "?";
                return str;
            }
        }

        public bool IsPageRequest() { return true; } // Area

        /// <summary>
        /// Casts the stored parent back to the concrete page type; this holds because the outer
        /// Page_Load passes itself in.
        /// </summary>
        public _default AspNetPage { get { return (_default)m_ParentPage; } }

        // Page object
        public cindex(XTR7_CallcentermaskeCY APage)
        {
            // Must be set before Admins is assigned below, because the Admins property stores its
            // value on ParentPage.
            m_ParentPage = APage;
            m_Page = this;

            m_PageID = "index";
            m_PageObjName = "index";
            m_PageObjTypeName = "cindex";

            // Language object
            Language = new cLanguage(this);
            // Admins object
            Admins = new cAdmins(this);

            // Connect to database
            Conn = new cConnection();
        }

        // Page_Init
        public void Page_Init()
        {

            // User profile
            UserProfile = new cUserProfile(this);
            // Loads the profile from a string kept in session, so it carries over between
            // requests.
            UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

            // Security
            Security = new cAdvancedSecurity(this);

            // The parent's Page_Loading hook runs before this object's own Page_Load.
            ParentPage.Page_Loading(); // Page loading
            Page_Load(); // Page load
        }

        // Page_Terminate
        public void Page_Terminate(string url)
        {
            Page_Unload(); // Page unload
            ParentPage.Page_Unloaded();

            Conn.Dispose(); // Close connection
            Security = null; // Close security

            Admins.Dispose(); // Close Admins object

            ObjForm = null; // Close form object

            // Page_Redirecting receives a copy and may change or blank it; an empty result skips
            // the redirect.
            string sUrl = url;
            Page_Redirecting(ref sUrl); // Page redirecting

            if (sUrl != "")
            {
                // Discards buffered output so only the redirect reaches the client.
                // Response.Redirect(string) also ends the response.
                HttpContext.Current.Response.Clear();
                HttpContext.Current.Response.Redirect(sUrl);
            }
        }

        public void Dispose()
        {
            // Passes an empty URL so disposal only runs the cleanup and never redirects.
            Page_Terminate("");
        }

        // Page Main
        public void Page_Main()
        {

            // Page action
            if (!Security.IsLoggedIn())
            {
                // Auto login
                Security.AutoLogin();

            }

            // User levels must be loaded before any AllowList or CurrentUserLevel check below.
            Security.LoadUserLevel(); // Load User Level

            // The order of these checks sets priority: the first table the user may list triggers
            // a redirect, and that ends the request. These first two also require a specific user
            // level.
            if (Security.AllowList("NeueKunden") && CurrentUserLevel() == 5) { Page_Terminate("NeueKundenlist.aspx"); }
            if (Security.AllowList("CustomersExport") && CurrentUserLevel() == 9) { Page_Terminate("CustomersExportlist.aspx"); }
            // The same current date, formatted with format 7, fills both ends of a BETWEEN filter
            // on AGCallDate, so the list opens limited to today.
            if (Security.AllowList("CCAgentsCalls")) { Page_Terminate("CCAgentsCallslist.aspx?t=AGAgentCalls&z_AGCallDate=BETWEEN&x_AGCallDate=" + ew_FormatDateTime(ew_CurrentDate(), 7) + "&y_AGCallDate=" + ew_FormatDateTime(ew_CurrentDate(), 7)); }
            if (Security.AllowList("NeueVorlagen")) { Page_Terminate("NeueVorlagenlist.aspx"); }
            if (Security.AllowList("QualityCall")) { Page_Terminate("QualityCalllist.aspx"); }
            if (Security.AllowList("QualityVorlagen")) { Page_Terminate("QualityVorlagenlist.aspx"); }
            if (Security.AllowList("Customers")) { Page_Terminate("Customerslist.aspx"); }
            if (Security.AllowList("Callcenters")) { Page_Terminate("Callcenterslist.aspx"); }
            if (Security.AllowList("AGCall")) { Page_Terminate("AGCalllist.aspx"); }
            if (Security.AllowList("QCCall")) { Page_Terminate("QCCalllist.aspx"); }
            if (Security.AllowList("Admins")) { Page_Terminate("Adminslist.aspx"); }
            if (Security.AllowList("CallTypes")) { Page_Terminate("CallTypeslist.aspx"); }
            if (Security.AllowList("Products")) { Page_Terminate("Productslist.aspx"); }
            if (Security.AllowList("Campaigns")) { Page_Terminate("Campaignslist.aspx"); }
            if (Security.AllowList("Banks")) { Page_Terminate("Bankslist.aspx"); }
            if (Security.AllowList("PayAmounts")) { Page_Terminate("PayAmountslist.aspx"); }
            if (Security.AllowList("ExcelFiles")) { Page_Terminate("ExcelFileslist.aspx"); }
            if (Security.AllowList("BlacklistFiles")) { Page_Terminate("BlacklistFileslist.aspx"); }
            if (Security.AllowList("ProductHistory")) { Page_Terminate("ProductHistorylist.aspx"); }
            if (Security.AllowList("BankHistory")) { Page_Terminate("BankHistorylist.aspx"); }
            if (Security.AllowList("BookingHistory")) { Page_Terminate("BookingHistorylist.aspx"); }
            if (Security.AllowList("UserLevelPermissions")) { Page_Terminate("UserLevelPermissionslist.aspx"); }
            if (Security.AllowList("UserLevels")) { Page_Terminate("UserLevelslist.aspx"); }
            if (Security.AllowList("AddressPool")) { Page_Terminate("AddressPoollist.aspx"); }
            if (Security.AllowList("TransferBack")) { Page_Terminate("TransferBacklist.aspx"); }
            if (Security.AllowList("CCAgents")) { Page_Terminate("CCAgentslist.aspx"); }
            if (Security.AllowList("QCAgents")) { Page_Terminate("QCAgentslist.aspx"); }
            if (Security.AllowList("CCAdmins")) { Page_Terminate("CCAdminslist.aspx"); }
            if (Security.AllowList("CCEmployees")) { Page_Terminate("CCEmployeeslist.aspx"); }
            if (Security.AllowList("CampaignReports")) { Page_Terminate("CampaignReportslist.aspx"); }
            if (Security.AllowList("AuditTrail")) { Page_Terminate("AuditTraillist.aspx"); }
            // Reached only when no table above allowed listing.
            if (Security.IsLoggedIn())
            {
                ew_Write(Language.Phrase("NoPermission"));
                ew_Write("<br /><a href=\"logout.aspx\">" + Language.Phrase("BackToLogin") + "</a>");
            }
            else
            {
                // Not logged in even after the AutoLogin attempt, so the user is sent to sign in.
                Page_Terminate("login.aspx"); // Exit and go to login page
            }
        } // Page_Main


        // Page_Load event
        public void Page_Load()
        {
        }

        // Page_Unload event
        public void Page_Unload()
        {
        }

        /// <summary>
        /// Reads and writes the parent page's Admins, so the object created in the constructor is
        /// shared with the outer page.
        /// </summary>
        public cAdmins Admins
        {
            get { return ParentPage.Admins; }
            set { ParentPage.Admins = value; }
        }

        // Page_Redirecting event
        public void Page_Redirecting(ref string url)
        {
        }

        // Message_Showing event
        public void Message_Showing(ref string msg)
        {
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

        /// <summary>
        /// Backing store for DebugMsg; it starts empty, so the getter returns "" until something is
        /// added.
        /// </summary>
        protected string m_DebugMsg = "";

    } // Area Class
}
