public partial class Customersedit : XTR7_CallcentermaskeCY
{
// Page object
public cCustomers_edit Customers_edit;

//
// Page_Load
//
protected void Page_Load(object sender, System.EventArgs e)
{
	// Page_Init runs the login and permission checks, which may redirect, before any caching or
	// record work.
	Customers_edit = new cCustomers_edit(this);
	Customers_edit.Page_Init();
	Response.Buffer = true;
	Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache); // No cache
	Customers_edit.Page_Main();
}
//
// Page_Unload
//

protected void Page_Unload(object sender, System.EventArgs e)
{
	// Dispose tears the page object down without a redirect.
	if (Customers_edit != null) Customers_edit.Dispose();
}
}
