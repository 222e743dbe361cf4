public partial class _ewemail : System.Web.UI.UserControl
{

/// <summary>
/// ParentPage is set only when the hosting page derives from XTR7_CallcentermaskeCY. Under any
/// other page it stays null.
/// </summary>
public XTR7_CallcentermaskeCY ParentPage;

protected System.Web.Profile.DefaultProfile Profile {
  get { return (System.Web.Profile.DefaultProfile)base.Context.Profile; }
}

protected global::System.Web.HttpApplication ApplicationInstance {
  get {
    return this.Context.ApplicationInstance;
  }
}

  protected void Page_Load(object sender, System.EventArgs e)
  {
    if (this.Page is XTR7_CallcentermaskeCY) {
      ParentPage = (XTR7_CallcentermaskeCY)this.Page;
    }
  }
}
