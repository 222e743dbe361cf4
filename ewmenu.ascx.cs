/*
 * Builds the navigation menu tree when the control sits on an XTR7_CallcentermaskeCY page. Each
 * AddMenuItem call passes an item id, its text from the language object, a URL, a parent id and a
 * visibility flag. Items with parent -1 are top-level, and header items with no URL group children
 * that name their id as parent. List entries are visible when ParentPage.AllowList allows the
 * matching table, while header items are always visible. Report links carry a date filter built
 * from the current date.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class ewmenu : System.Web.UI.UserControl
{
	/// <summary>
	/// This field stays null on any other page type, and then no menu is built.
	/// </summary>
	public new XTR7_CallcentermaskeCY ParentPage;
	public XTR7_CallcentermaskeCY.cMenu RootMenu;

	public ewmenu() {
	}

	// Page Load
	protected void Page_Load(object sender, System.EventArgs e) {

		// Get parent page
		if (this.Page is XTR7_CallcentermaskeCY) {
			ParentPage = (XTR7_CallcentermaskeCY) this.Page;
			// The parent page is set on the menu right after it is created, before any items are
			// added.
			RootMenu = new XTR7_CallcentermaskeCY.cMenu("RootMenu", true);
			RootMenu.ParentPage = ParentPage;

			// Set up language object
			if (ParentPage.Language == null)
				ParentPage.Language = new XTR7_CallcentermaskeCY.cLanguage(new XTR7_CallcentermaskeCY.XTR7Page());

			// Generate all menu items
			RootMenu.AddMenuItem(4, ParentPage.Language.MenuPhrase("4", "MenuText"), "", -1, "", "", ParentPage.AllowList("Callcenters"));
			// Id 4 is added a second time, now with the Callcenters list URL and with 4 itself as
			// parent id; both calls use the same AllowList flag.
			RootMenu.AddMenuItem(4, ParentPage.Language.MenuPhrase("4", "MenuText"), "Callcenterslist.aspx", 4, "", "", ParentPage.AllowList("Callcenters"));
			// Headers 47, 35 and 33 sit under item 4 and are always visible; the items that follow
			// name one of these ids as parent.
			RootMenu.AddMenuItem(47, ParentPage.Language.MenuPhrase("47", "MenuText"), "", 4, "", "", true);
			RootMenu.AddMenuItem(48, ParentPage.Language.MenuPhrase("48", "MenuText"), "AddressPoollist.aspx", 47, "", "", ParentPage.AllowList("AddressPool"));
			RootMenu.AddMenuItem(51, ParentPage.Language.MenuPhrase("51", "MenuText"), "TransferBacklist.aspx", 47, "", "", ParentPage.AllowList("TransferBack"));
			RootMenu.AddMenuItem(35, ParentPage.Language.MenuPhrase("35", "MenuText"), "", 4, "", "", true);
			RootMenu.AddMenuItem(5, ParentPage.Language.MenuPhrase("5", "MenuText"), "Campaignslist.aspx", 35, "", "", ParentPage.AllowList("Campaigns"));
			RootMenu.AddMenuItem(8, ParentPage.Language.MenuPhrase("8", "MenuText"), "Productslist.aspx", 35, "", "", ParentPage.AllowList("Products"));
			RootMenu.AddMenuItem(33, ParentPage.Language.MenuPhrase("33", "MenuText"), "", 4, "", "", true);
			RootMenu.AddMenuItem(7, ParentPage.Language.MenuPhrase("7", "MenuText"), "ExcelFileslist.aspx", 33, "", "", ParentPage.AllowList("ExcelFiles"));
			RootMenu.AddMenuItem(3, ParentPage.Language.MenuPhrase("3", "MenuText"), "BlacklistFileslist.aspx", 33, "", "", ParentPage.AllowList("BlacklistFiles"));
			RootMenu.AddMenuItem(61, ParentPage.Language.MenuPhrase("61", "MenuText"), "Sperrlistelist.aspx", 33, "", "", ParentPage.AllowList("Sperrliste"));
			// Headers 30, 42, 37, 36 and 32 are top-level and always visible.
			RootMenu.AddMenuItem(30, ParentPage.Language.MenuPhrase("30", "MenuText"), "", -1, "", "", true);
			RootMenu.AddMenuItem(27, ParentPage.Language.MenuPhrase("27", "MenuText"), "CCAgentslist.aspx", 30, "", "", ParentPage.AllowList("CCAgents"));
			RootMenu.AddMenuItem(62, ParentPage.Language.MenuPhrase("62", "MenuText"), "CCAgentCampaignslist.aspx", 30, "", "", ParentPage.AllowList("CCAgentCampaigns"));
			RootMenu.AddMenuItem(28, ParentPage.Language.MenuPhrase("28", "MenuText"), "QCAgentslist.aspx", 30, "", "", ParentPage.AllowList("QCAgents"));
			RootMenu.AddMenuItem(29, ParentPage.Language.MenuPhrase("29", "MenuText"), "CCAdminslist.aspx", 30, "", "", ParentPage.AllowList("CCAdmins"));
			RootMenu.AddMenuItem(42, ParentPage.Language.MenuPhrase("42", "MenuText"), "", -1, "", "", true);
			RootMenu.AddMenuItem(6, ParentPage.Language.MenuPhrase("6", "MenuText"), "Customerslist.aspx", 42, "", "", ParentPage.AllowList("Customers"));
			RootMenu.AddMenuItem(56, ParentPage.Language.MenuPhrase("56", "MenuText"), "CustomersExportlist.aspx", 42, "", "", ParentPage.AllowList("CustomersExport"));
			RootMenu.AddMenuItem(37, ParentPage.Language.MenuPhrase("37", "MenuText"), "", -1, "", "", true);
			// Item 19 is left out only while the current page is NeueKundenedit.aspx.
			if (!XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.ew_CurrentPage(), "NeueKundenedit.aspx"))
				RootMenu.AddMenuItem(19, ParentPage.Language.MenuPhrase("19", "MenuText"), "NeueKundenlist.aspx", 37, "", "", ParentPage.AllowList("NeueKunden"));
			RootMenu.AddMenuItem(38, ParentPage.Language.MenuPhrase("38", "MenuText"), "NeueVorlagenlist.aspx", 37, "", "", ParentPage.AllowList("NeueVorlagen"));
			RootMenu.AddMenuItem(59, ParentPage.Language.MenuPhrase("59", "MenuText"), "AGOKKundenlist.aspx", 37, "", "", ParentPage.AllowList("AGOKKunden"));
			RootMenu.AddMenuItem(16, ParentPage.Language.MenuPhrase("16", "MenuText"), "AGCalllist.aspx", 37, "", "", ParentPage.AllowList("AGCall"));
			RootMenu.AddMenuItem(36, ParentPage.Language.MenuPhrase("36", "MenuText"), "", -1, "", "", true);
			RootMenu.AddMenuItem(44, ParentPage.Language.MenuPhrase("44", "MenuText"), "QualityCalllist.aspx", 36, "", "", ParentPage.AllowList("QualityCall"));
			RootMenu.AddMenuItem(45, ParentPage.Language.MenuPhrase("45", "MenuText"), "QualityVorlagenlist.aspx", 36, "", "", ParentPage.AllowList("QualityVorlagen"));
			RootMenu.AddMenuItem(12, ParentPage.Language.MenuPhrase("12", "MenuText"), "QCCalllist.aspx", 36, "", "", ParentPage.AllowList("QCCall"));
			RootMenu.AddMenuItem(32, ParentPage.Language.MenuPhrase("32", "MenuText"), "", -1, "", "", true);
			// The link opens the list with a BETWEEN filter whose lower and upper bounds are both
			// the current date formatted with ew_FormatDateTime(..., 7), so a single day is
			// selected; items 58 and 53 do the same on their own date fields.
			RootMenu.AddMenuItem(52, ParentPage.Language.MenuPhrase("52", "MenuText"), "CCAgentsCallslist.aspx?t=AGAgentCalls&z_AGCallDate=BETWEEN&x_AGCallDate=" + XTR7_CallcentermaskeCY.ew_FormatDateTime(XTR7_CallcentermaskeCY.ew_CurrentDate(), 7) + "&y_AGCallDate=" + XTR7_CallcentermaskeCY.ew_FormatDateTime(XTR7_CallcentermaskeCY.ew_CurrentDate(), 7), 32, "", "", ParentPage.AllowList("CCAgentsCalls"));
			RootMenu.AddMenuItem(58, ParentPage.Language.MenuPhrase("58", "MenuText"), "QCAgentCallslist.aspx?t=QCAgentCalls&z_QCCallDate=BETWEEN&x_QCCallDate=" + XTR7_CallcentermaskeCY.ew_FormatDateTime(XTR7_CallcentermaskeCY.ew_CurrentDate(), 7) + "&y_QCCallDate=" + XTR7_CallcentermaskeCY.ew_FormatDateTime(XTR7_CallcentermaskeCY.ew_CurrentDate(), 7), 32, "", "", ParentPage.AllowList("QCAgentCalls"));
			RootMenu.AddMenuItem(53, ParentPage.Language.MenuPhrase("53", "MenuText"), "CampaignReportslist.aspx?t=CampaignReports&z_AGCallDate=BETWEEN&x_AGCallDate=" + XTR7_CallcentermaskeCY.ew_FormatDateTime(XTR7_CallcentermaskeCY.ew_CurrentDate(), 7) + "&y_AGCallDate=" + XTR7_CallcentermaskeCY.ew_FormatDateTime(XTR7_CallcentermaskeCY.ew_CurrentDate(), 7), 32, "", "", ParentPage.AllowList("CampaignReports"));
			// The audit trail entry is top-level and not under a header.
			RootMenu.AddMenuItem(54, ParentPage.Language.MenuPhrase("54", "MenuText"), "AuditTraillist.aspx", -1, "", "", ParentPage.AllowList("AuditTrail"));
			// Change-password shows only for a logged-in user who is not the system administrator.
			RootMenu.AddMenuItem(-2, ParentPage.Language.Phrase("ChangePwd"), "changepwd.aspx", -1, "", "", (XTR7_CallcentermaskeCY.IsLoggedIn() && ! XTR7_CallcentermaskeCY.IsSysAdmin()));
			// Logout and Login share id -1, and login state decides which is visible.
			RootMenu.AddMenuItem(-1, ParentPage.Language.Phrase("Logout"), "logout.aspx", -1, "", "", XTR7_CallcentermaskeCY.IsLoggedIn());
			// Login is also hidden when the request URL ends with "/login.aspx", so the login page
			// does not link to itself.
			RootMenu.AddMenuItem(-1, ParentPage.Language.Phrase("Login"), "login.aspx", -1, "", "", (!XTR7_CallcentermaskeCY.IsLoggedIn() && !Request.ServerVariables["URL"].EndsWith("/login.aspx")));
		}
	}
}
