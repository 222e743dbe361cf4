/*
 * Links this master page to the content page that hosts it when that page is an
 * XTR7_CallcentermaskeCY. Init stores the host page and records a start tick count on it, and Load
 * then makes sure the page has a language object.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class MasterPage : System.Web.UI.MasterPage {
	protected Literal Links;
	protected Panel ProjectCss;
	protected Panel ClientScript;
	protected Literal Header1;
	protected Literal MenuTop;
	protected ewmenu Menu;
	protected Literal MenuBottom;
	protected Panel Header2;
	protected ContentPlaceHolder Content;
	protected Panel Footer;
	protected Literal StartupScript;

	protected DefaultProfile Profile {
		get { return (DefaultProfile)(this.Context.Profile); }
	}

	protected HttpApplication ApplicationInstance {
		get { return this.Context.ApplicationInstance; }
	}

	public XTR7_CallcentermaskeCY ParentPage;

	protected void Page_Init(object sender, System.EventArgs e) {
		if (this.Page is XTR7_CallcentermaskeCY) {
			this.ParentPage = (XTR7_CallcentermaskeCY)this.Page;
		}
		// Environment.TickCount is milliseconds since system start, so it is only meaningful as
		// the start of a time difference.
		this.ParentPage.StartTimer = System.Environment.TickCount; // Page timer
	}

	protected void Page_Load(object sender, System.EventArgs e) {
		// A language object is created only when the page has none, and it is built from a new
		// XTR7Page, not from the current page.
		if (this.ParentPage.Language == null)
			this.ParentPage.Language = new XTR7_CallcentermaskeCY.cLanguage(new XTR7_CallcentermaskeCY.XTR7Page());
	}

	public string sExport = "";
}
