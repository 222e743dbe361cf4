/*
 * Serves the blob view page: on load it builds the blob view object, runs its Page_Init, turns on
 * buffering with no caching, then runs Page_Main. On unload it disposes that object if it was
 * created.
 */
#pragma warning disable 1591

/// <summary>
/// blobview
/// </summary>
public partial class QCCall_QCCallVoiceFile_bv : XTR7_CallcentermaskeCY
{
    public cQCCall_QCCallVoiceFile_blobview QCCall_QCCallVoiceFile_blobview;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        QCCall_QCCallVoiceFile_blobview = new cQCCall_QCCallVoiceFile_blobview(this);
        QCCall_QCCallVoiceFile_blobview.Page_Init();
        Response.Buffer = true;
        Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
        QCCall_QCCallVoiceFile_blobview.Page_Main();
    }

    protected void Page_Unload(object sender, System.EventArgs e)
    {
        if (QCCall_QCCallVoiceFile_blobview != null)
            QCCall_QCCallVoiceFile_blobview.Dispose();
    }
} // end of class
