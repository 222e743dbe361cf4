/*
 * Renders a preview of QCCall records picked by an encrypted filter taken from the "f" query
 * value. Page_Load disables caching and runs Page_Main, which opens the connection, creates the
 * table objects and checks login and QCCall list permission, ending the request with a
 * NoPermission phrase on failure. The filter is decrypted, the records are counted into
 * lTotalRecs, and the recordset is loaded again for display. Page_Unload closes that recordset and
 * disposes the preview object, which releases the tables and the connection.
 */
using System;
using System.Data.Odbc;
using System.Web;

public partial class QCCallpreview : XTR7_CallcentermaskeCY
{

	// Page object
	public cQCCall_preview QCCall_preview;

	protected void Page_Load(object sender, System.EventArgs e)
	{
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);

		// Page init
		QCCall_preview = new cQCCall_preview(this);		

		// Page main processing
		QCCall_preview.Page_Main();

		// Restore master/detail filter
		string sFilter = ew_Get("f");
		if (sFilter.Trim() != "") {
			// The trimmed value is decrypted with cTEA.Decrypt using an empty second argument.
			sFilter = cTEA.Decrypt(sFilter.Trim(), "");
		}
		if (sFilter == "") {
			// An absent value or an empty decrypted result becomes "0=1", a condition no row
			// meets, so the preview lists nothing.
			sFilter = "0=1"; // Show no records
		}

		// Load recordset
		QCCall.Recordset_Selecting(ref sFilter);
		Rs = QCCall.LoadRs(sFilter);
		QCCall_preview.lTotalRecs = 0;

		// Get preview records
		if (Rs != null) {
			// Counting reads the recordset to its end, so it is closed and loaded again with the
			// same filter, leaving a reader positioned before the first row for display.
			while (Rs.Read()) {
				QCCall_preview.lTotalRecs++;
			}
			Rs.Close();
			Rs = QCCall.LoadRs(sFilter);
		}
	}

	protected void Page_Unload(object sender, System.EventArgs e) {

		// Dispose records
		if (Rs != null) {
			// The reader closed here is the second one, loaded after counting.
			Rs.Close();
			Rs.Dispose();
		}		

		// Page Unload
		QCCall_preview.Dispose();
	}

	// --> Begin Preview Class
	public class cQCCall_preview : XTR7Page, IDisposable {

		// Page Variables
		public int lTotalRecs;
		public int lRowCnt;

		/// <summary>
		/// The constructor creates no connection or table objects, so Page_Main must run before
		/// Dispose, which disposes them.
		/// </summary>
		public cQCCall_preview(XTR7_CallcentermaskeCY APage) {
			m_ParentPage = APage;
			m_Page = this;
			Language = new cLanguage(this);
		}

		// Table object (for backward compatibility)
		new public XTR7_CallcentermaskeCY.cQCCall QCCall {
			// Each table property reads and writes the parent page's field, so the objects created
			// in Page_Main are the ones the page uses in Page_Load.
			get { return ParentPage.QCCall; }
			set { ParentPage.QCCall = value; }
		}
		new public XTR7_CallcentermaskeCY.cAdmins Admins {
			get { return ParentPage.Admins; }
			set { ParentPage.Admins = value; }
		}
		new public XTR7_CallcentermaskeCY.cCustomers Customers {
			get { return ParentPage.Customers; }
			set { ParentPage.Customers = value; }
		}
		new public XTR7_CallcentermaskeCY.cQualityCall QualityCall {
			get { return ParentPage.QualityCall; }
			set { ParentPage.QualityCall = value; }
		}
		new public XTR7_CallcentermaskeCY.cQualityVorlagen QualityVorlagen {
			get { return ParentPage.QualityVorlagen; }
			set { ParentPage.QualityVorlagen = value; }
		}

		// Page Main
		public void Page_Main() {

			// Initialize
			Conn = new cConnection(); // Init connection

			// Open connection
			QCCall = new XTR7_CallcentermaskeCY.cQCCall(Page);
			Admins = new XTR7_CallcentermaskeCY.cAdmins(Page);
			Customers = new XTR7_CallcentermaskeCY.cCustomers(Page);
			QualityCall = new XTR7_CallcentermaskeCY.cQualityCall(Page);
			QualityVorlagen = new XTR7_CallcentermaskeCY.cQualityVorlagen(Page);

			// User security object
			Security = new cAdvancedSecurity(Page);

			// Check security for navbar
			if (! Security.IsLoggedIn()) Security.AutoLogin();
			if (! Security.IsLoggedIn()) {
				// A user who is still not logged in after AutoLogin gets the NoPermission phrase
				// and no redirect.
				ew_Write(Language.Phrase("NoPermission"));
				ew_End();
			}

			// Check permission
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel("QCCall");
			Security.TablePermission_Loaded();
			// List permission on "QCCall" is required, and it fails the same way as a missing
			// login.
			if (! Security.CanList) {
				ew_Write(Language.Phrase("NoPermission")); // No permission
				ew_End();
			}
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
		}

		// Page_Terminate
		public void Page_Terminate() {
			// The table objects are disposed before the connection.
			Security = null; // Clean up security object

			// Close connection
			QCCall.Dispose();
			Admins.Dispose();
			Customers.Dispose();
			QualityCall.Dispose();
			QualityVorlagen.Dispose();
			Conn.Dispose();
		}

		public void Dispose() {
			Page_Terminate();
		}
	} // <-- End Preview Class
}
