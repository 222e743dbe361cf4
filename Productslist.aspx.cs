/*
 * Handles each request by building the list object, running its security checks, buffering output,
 * turning off caching and running Page_Main; Page_Unload disposes it only if Page_Load created it.
 */
#pragma warning disable 1591

/// <summary>
/// Page class for Products
/// </summary>
public partial class Productslist : XTR7_CallcentermaskeCY
{
	public cProducts_list Products_list;

	// 
	//  Page Load event
	// 
	protected void Page_Load(object sender, System.EventArgs e)
	{
		Products_list = new cProducts_list(this);
		Products_list.Page_Init();
		Response.Buffer = true;
		Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
		Products_list.Page_Main();
	}

	//
	//  Page Unload event
	//
	protected void Page_Unload(object sender, System.EventArgs e)
	{
		if (Products_list != null) {
			Products_list.Dispose();
		}
	}
}
#pragma warning restore 1591
