using System;
using System.Data.Common;

public partial class Customersmaster : System.Web.UI.UserControl {
	public XTR7_CallcentermaskeCY ParentPage;
	public XTR7_CallcentermaskeCY.cCustomers Customers;

	// To access HTTP Profile properties
	protected System.Web.Profile.DefaultProfile Profile {
		get { return (System.Web.Profile.DefaultProfile) this.Context.Profile; }
	}

	// To access HTTP ApplicationInstance properties
	protected System.Web.HttpApplication ApplicationInstance {
		get { return this.Context.ApplicationInstance; }
	}

	// Page load
	protected void Page_Load(object sender, EventArgs e) {
		// The control shows the master record of its page: it takes the page's own table object
		if (Page is XTR7_CallcentermaskeCY) {
			ParentPage = (XTR7_CallcentermaskeCY)Page;
			Customers = ParentPage.Customers;
		}
	}
}
