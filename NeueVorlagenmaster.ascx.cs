/*
 * Gives a user control typed access to its hosting page and to that page's NeueVorlagen object.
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
using Microsoft.VisualBasic;

public class NeueVorlagenmaster : System.Web.UI.UserControl {
	public XTR7_CallcentermaskeCY ParentPage;
	public XTR7_CallcentermaskeCY.cNeueVorlagen NeueVorlagen;

	// Applaction
	protected System.Web.HttpApplication ApplicationInstance {
		get {
			return this.Context.ApplicationInstance;
		}		
	}
	
	// Profile
	protected new System.Web.Profile.DefaultProfile Profile {
		get {
			return ((System.Web.Profile.DefaultProfile)this.Context.Profile);
		}
	}
	/// <summary>
	/// ParentPage and NeueVorlagen are set only when the hosting page is an XTR7_CallcentermaskeCY;
	/// on any other page both stay null.
	/// </summary>
	protected void Page_Load(object sender, EventArgs e) {
		if (this.Page is XTR7_CallcentermaskeCY) {
			ParentPage = (XTR7_CallcentermaskeCY)this.Page;
			NeueVorlagen = ParentPage.NeueVorlagen;
		}
	}
}
