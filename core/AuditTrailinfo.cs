/*
 * Maps the AuditTrail log table, keyed by xId, and lets a permitted user clear it. DeleteLogs
 * checks the page's security before it removes every row.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cAuditTrail AuditTrail;

	// Sign-ins, sign-outs and changes
	public class cAuditTrail : cTable
	{
		public cField xId, xDateTime, xScript, xUser, xAction, xTable, xField, xKeyValue, xOldValue, xNewValue;

		public cAuditTrail(XTR7Page page) : base(page, "AuditTrail", "[AuditTrail]") {
			xId = AddField("xId", EW_DATATYPE_NUMBER, -1);
			xDateTime = AddField("xDateTime", EW_DATATYPE_DATE, 7);
			xScript = AddField("xScript", EW_DATATYPE_STRING, -1);
			xUser = AddField("xUser", EW_DATATYPE_STRING, -1);
			xAction = AddField("xAction", EW_DATATYPE_STRING, -1);
			xTable = AddField("xTable", EW_DATATYPE_STRING, -1);
			xField = AddField("xField", EW_DATATYPE_STRING, -1);
			xKeyValue = AddField("xKeyValue", EW_DATATYPE_MEMO, -1);
			xOldValue = AddField("xOldValue", EW_DATATYPE_MEMO, -1);
			xNewValue = AddField("xNewValue", EW_DATATYPE_MEMO, -1);
			KeyFields.Add(xId);
		}

		// Deletes all entries, for a user that may delete them
		public void DeleteLogs() {
			cAdvancedSecurity sec = Page.Security;
			// With no Security object, or with a permission mask whose EW_ALLOW_DELETE bit is
			// clear (so the AND gives 0), the method returns without deleting anything and without
			// reporting it.
			if (sec == null || (sec.GetPermission(TableVar) & EW_ALLOW_DELETE) == 0) return;
			Page.Conn.Execute("DELETE FROM [AuditTrail]");
		}
	}
}
