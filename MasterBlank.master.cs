using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MasterBlank : System.Web.UI.MasterPage
{
	// Parent page
	public new XTR7_CallcentermaskeCY ParentPage;

	// Page Init
	protected void Page_Init(object sender, System.EventArgs e) {

		// Get parent page
		if (this.Page is XTR7_CallcentermaskeCY)
			ParentPage = (XTR7_CallcentermaskeCY) this.Page;
		ParentPage.StartTimer = Environment.TickCount; // Start timer
	}

	// import / export
	public string sExport = "";	

	// Page Load
	protected void Page_Load(object sender, System.EventArgs e) {

		// Set up language object
		if (ParentPage.Language == null)
			ParentPage.Language = new XTR7_CallcentermaskeCY.cLanguage(new XTR7_CallcentermaskeCY.XTR7Page());
	}
}
