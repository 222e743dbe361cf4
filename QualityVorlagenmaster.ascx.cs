/*
 * When hosted on an XTR7_CallcentermaskeCY page, this user control keeps that page and its
 * QualityVorlagen object in public fields; on any other page both stay null.
 */
#pragma warning disable 1591

/// <summary>
/// User control Class
/// </summary>
public partial class QualityVorlagenmaster : System.Web.UI.UserControl {

    public XTR7_CallcentermaskeCY ParentPage;
    public XTR7_CallcentermaskeCY.cQualityVorlagen QualityVorlagen;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        if (Page is XTR7_CallcentermaskeCY) {
            ParentPage = (XTR7_CallcentermaskeCY)Page;
            QualityVorlagen = ParentPage.QualityVorlagen;
        }
    }
} // end of class
