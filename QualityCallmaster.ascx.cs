/*
 * User control that, on load, takes the QualityCall table object from its host page when that page
 * is an XTR7_CallcentermaskeCY, so its markup shares the page's table instance. On any other host
 * both ParentPage and QualityCall stay null.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;

public class QualityCallmaster : System.Web.UI.UserControl {
	public XTR7_CallcentermaskeCY ParentPage;

	// Table object
	public XTR7_CallcentermaskeCY.cQualityCall QualityCall;

	// page properties
	protected System.Web.Profile.DefaultProfile Profile {
		get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
	}
	protected System.Web.HttpApplication ApplicationInstance {
		get { return Context.ApplicationInstance; }
	}

	// Page load
	protected void Page_Load(object sender, System.EventArgs e) {
		if (Page is XTR7_CallcentermaskeCY) {
			ParentPage = (XTR7_CallcentermaskeCY)Page;
			this.QualityCall = ParentPage.QualityCall;
		}
	}
}
