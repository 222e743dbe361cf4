/*
 * Page_Load creates cforbidden and runs Page_Init, which may redirect to login.aspx, before
 * Page_Main writes output. Page_Unload disposes the object, which ends through Page_Terminate
 * without a redirect.
 */
#pragma warning disable 1591

/// <summary>
/// Page class
/// </summary>
public partial class _forbidden : XTR7_CallcentermaskeCY
{
    public cforbidden forbidden;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        forbidden = new cforbidden(this);
        forbidden.Page_Init();
        Response.Buffer = true;
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        forbidden.Page_Main();
    }

    protected void Page_Unload(object sender, System.EventArgs e)
    {
        if (forbidden != null)
            forbidden.Dispose();
    }
} // end of class
