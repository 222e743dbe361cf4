/*
 * Runs the QualityCall list page object for each request: Page_Load builds it, runs Page_Init and
 * then Page_Main with output buffered and uncached, and logs a Browse audit entry; Page_Unload
 * disposes it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

public partial class QualityCalllist : XTR7_CallcentermaskeCY
{

	// Page load event
	protected void Page_Load(object sender, EventArgs e)
	{
		QualityCall_list = new cQualityCall_list(this);
		QualityCall_list.Page_Init();
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		QualityCall_list.Page_Main();
		QualityCall_list.WriteAuditTrailDummy("Browse"); // Write list audit trail
	}

	// Page unload event
	protected void Page_Unload(object sender, EventArgs e)
	{
		if (QualityCall_list != null)
			QualityCall_list.Dispose(); 
	}
}
