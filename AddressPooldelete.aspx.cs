/*
 * Code-behind for the delete page. On load it creates the page object, runs its security setup,
 * turns on output buffering and disables caching, then runs the delete logic. On unload it
 * disposes the page object.
 */
using System;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Web;
using Microsoft.VisualBasic;

public partial class AddressPooldelete : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState
{
    public cAddressPool_delete AddressPool_delete;

    protected void Page_Load(object sender, System.EventArgs e) {
        AddressPool_delete = new cAddressPool_delete(this);
        // Page_Init runs before Page_Main, so the login and permission redirects happen before any
        // key is read or any row deleted.
        AddressPool_delete.Page_Init();
        Response.Buffer = true;
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        AddressPool_delete.Page_Main();
    }

    protected void Page_Unload(object sender, System.EventArgs e) {
        // Null when construction did not complete, so the disposing Page_Terminate is skipped
        // then.
        if ((AddressPool_delete != null))
            AddressPool_delete.Dispose();
    }

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile) Context.Profile); }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return Context.ApplicationInstance; }
    }
}
