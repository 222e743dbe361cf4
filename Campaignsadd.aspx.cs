public partial class Campaignsadd: XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState {
  public cCampaigns_add Campaigns_add;

  protected System.Web.Profile.DefaultProfile Profile {
    get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
  }

  protected System.Web.HttpApplication ApplicationInstance {
    get { return (System.Web.HttpApplication)(this.Context.ApplicationInstance); }
  }
  /// <summary>
  /// Page_Init runs the security checks and may redirect before Page_Main builds the form, and the
  /// response is buffered and marked no-cache before any output is produced.
  /// </summary>
  protected void Page_Load(object sender, System.EventArgs e) {
    Campaigns_add = new cCampaigns_add(this);
    Campaigns_add.Page_Init();
    Response.Buffer = true;
    Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
    Campaigns_add.Page_Main();
  }
  /// <summary>
  /// Dispose calls Page_Terminate with an empty URL, which releases the connection and table
  /// objects without redirecting.
  /// </summary>
  protected void Page_Unload(object sender, System.EventArgs e) {
    if (Campaigns_add != null) {
      Campaigns_add.Dispose();
    }
  }
}
