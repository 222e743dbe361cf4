/*
 * Registers the QCAgentCalls report view with the shared table code: per admin and call date it
 * carries the name, call centre, parent ID, a waiting count, a total and counts by result.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cQCAgentCalls QCAgentCalls;

	// Quality checks of the QC agents per day (report view)
	public class cQCAgentCalls : cTable
	{
		public cField AdminsID, AdminsName, AdminsCallcenter, AdminsParentID, QCCallDate, WaitingQC, TotalCalls, OKCalls, NECalls, STCalls, WVCalls, EVCalls;

		public cQCAgentCalls(XTR7Page page) : base(page, "QCAgentCalls", "[QCAgentCalls]") {
			AdminsID = AddField("AdminsID", EW_DATATYPE_NUMBER, -1);
			AdminsName = AddField("AdminsName", EW_DATATYPE_STRING, -1);
			AdminsCallcenter = AddField("AdminsCallcenter", EW_DATATYPE_NUMBER, -1);
			AdminsParentID = AddField("AdminsParentID", EW_DATATYPE_NUMBER, -1);
			QCCallDate = AddField("QCCallDate", EW_DATATYPE_DATE, 7);
			WaitingQC = AddField("WaitingQC", EW_DATATYPE_NUMBER, -1);
			TotalCalls = AddField("TotalCalls", EW_DATATYPE_NUMBER, -1);
			OKCalls = AddField("OKCalls", EW_DATATYPE_NUMBER, -1);
			NECalls = AddField("NECalls", EW_DATATYPE_NUMBER, -1);
			STCalls = AddField("STCalls", EW_DATATYPE_NUMBER, -1);
			WVCalls = AddField("WVCalls", EW_DATATYPE_NUMBER, -1);
			EVCalls = AddField("EVCalls", EW_DATATYPE_NUMBER, -1);
			// The key is composite; with the next line a row needs both the admin ID and the call
			// date, one row per admin per day.
			KeyFields.Add(AdminsID);
			KeyFields.Add(QCCallDate);
		}
	}
}
