/*
 * Shows a preview of Admins records chosen by an encrypted filter in the query string. Page_Load
 * first runs the nested page object's Page_Main, which opens the connection, puts new Admins and
 * Callcenters table objects on the parent page and runs the login and permission checks. Only
 * after that step are Admins and LoadRs usable. Page_Unload closes the reader and disposes the
 * page object, which in turn disposes the table objects and the connection.
 */
using System;
using System.Data.Odbc;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Mail;

public class Adminspreview : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState {

	public cAdmins_preview Admins_preview;
	
	// Profile
	protected new System.Web.Profile.DefaultProfile Profile {
		get {
			return ((System.Web.Profile.DefaultProfile)this.Context.Profile);
		}
	}

	// Applaction
	protected System.Web.HttpApplication ApplicationInstance {
		get {
			return this.Context.ApplicationInstance;
		}		
	}
	
	// Page Load event
	protected void Page_Load(object sender, EventArgs e) {
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		Admins_preview = new cAdmins_preview(this);
		Admins_preview.Page_Main();

		// Get Query String parameters and filter

		string sFilter = ew_Get("f");
		// A blank "f" parameter skips cTEA.Decrypt, and an empty decrypt result falls through to
		// the default below.
		if (sFilter.Trim() != "")
			sFilter = cTEA.Decrypt(sFilter.Trim(), "");
		// "0=1" is never true, so a request with no usable filter matches no rows and lTotalRecs
		// stays 0.
		if (sFilter == "")
			sFilter = "0=1";

		// Calling Recordset_Selecting event
		Admins.Recordset_Selecting(ref sFilter);

		//Load rs (sql select statement)
		Rs = Admins.LoadRs(sFilter);

		// Get total count of records
		Admins_preview.lTotalRecs = 0;
		// A data reader only moves forward, so it is read to the end to count rows, then closed
		// and reopened with the same filter. For example, three matching rows give lTotalRecs 3
		// and a fresh reader positioned before the first row.
		if (Rs != null) {
			while (Rs.Read()) {
				Admins_preview.lTotalRecs++;
			}
			Rs.Close();
			Rs = Admins.LoadRs(sFilter);
		}
	}

	// Page Unload event
	protected void Page_Unload(object sender, EventArgs e) {
		if (Rs != null) {
			Rs.Close();
			Rs.Dispose();
		}
		Admins_preview.Dispose();
	}

	// Page class
	public class cAdmins_preview : XTR7Page, IDisposable {
		public int lTotalRecs = 0;
		public int lRowCnt = 0;

		public cAdmins_preview(XTR7_CallcentermaskeCY APage) {
			m_ParentPage = APage;
			m_Page = this;

			// Initialize language object
			Language = new cLanguage(this);
		}

		// Table object (Admins)
		public new cAdmins Admins {
			// Reads and writes the parent page's field, so the object created in Page_Main is the
			// same one Page_Load queries.
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}

		// Table object (Callcenters)
		public new cCallcenters Callcenters {
			get { return ParentPage.Callcenters; }
			set { ParentPage.Callcenters = value; }
		}

		// Page_Main
		public void Page_Main() {
			Conn = new cConnection();
			Admins = new cAdmins(Page);
			Callcenters = new cCallcenters(Page);

			// Security
			Security = new cAdvancedSecurity(Page);
			// AutoLogin is tried only when no one is logged in, and the second check catches the
			// case where it fails.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn()) {
				ew_Write(Language.Phrase("NoPermission"));
				ew_End();
			}
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel("Admins");
			Security.TablePermission_Loaded();
			if (!Security.CanList) {
				ew_Write(Language.Phrase("NoPermission"));
				ew_End();
			}
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID)) {
				ew_Write(Language.Phrase("NoPermission"));
				ew_End();
			}
		}

		// Page Terminate
		public void Page_Terminate() {
			Security = null;
			Admins.Dispose();
			Callcenters.Dispose();
			Conn.Dispose();
		}

		// Page Dispose
		public void Dispose() {
			Page_Terminate();
		}
	}

}
