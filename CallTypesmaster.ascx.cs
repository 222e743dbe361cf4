using System;
using System.Data.SqlClient;
using System.Data.Common;

public partial class CallTypesmaster : System.Web.UI.UserControl {
	public XTR7_CallcentermaskeCY ParentPage;
	public XTR7_CallcentermaskeCY.cCallTypes CallTypes;

	// To access HTTP Profile properties
	protected System.Web.Profile.DefaultProfile Profile {
		get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
	}

	// To access HTTP ApplicationInstance properties
	protected System.Web.HttpApplication ApplicationInstance {
		get { return this.Context.ApplicationInstance; }
	}

	// Page lead
	protected void Page_Load(object sender, EventArgs e) {
		// On any other page type, ParentPage and CallTypes stay null, so markup using them must
		// only be hosted on XTR7_CallcentermaskeCY pages.
		if (Page is XTR7_CallcentermaskeCY) { // Check the page is our own page class
			ParentPage = (XTR7_CallcentermaskeCY)Page;
			// This is the parent page's own table object, so the control sees the same current
			// record state as that page.
			CallTypes = ParentPage.CallTypes;
		}
	}
}
