/*
 * Maps the CCAgentsCalls report rows of call, quality check and bank counts per agent. It also
 * holds one bulk action that frees every customer record marked as opened.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cCCAgentsCalls CCAgentsCalls;

	// Calls of the agents per day and campaign, with the results of quality checks and banks (report view)
	public class cCCAgentsCalls : cTable
	{
		public cField AdminsID, AdminsName, AdminsCallcenter, AdminsParentID, AGCallDate, AGCallCampaign, TotalCalls, OKCalls, NECalls, KICalls, FNCalls, WVCalls, QCOK, QCNE, QCST, QCWV, QCEV, BankOK, WDR, RLS;

		public cCCAgentsCalls(XTR7Page page) : base(page, "CCAgentsCalls", "[CCAgentsCalls]") {
			AdminsID = AddField("AdminsID", EW_DATATYPE_NUMBER, -1);
			AdminsName = AddField("AdminsName", EW_DATATYPE_STRING, -1);
			AdminsCallcenter = AddField("AdminsCallcenter", EW_DATATYPE_NUMBER, -1);
			AdminsParentID = AddField("AdminsParentID", EW_DATATYPE_NUMBER, -1);
			AGCallDate = AddField("AGCallDate", EW_DATATYPE_DATE, 7);
			AGCallCampaign = AddField("AGCallCampaign", EW_DATATYPE_NUMBER, -1);
			TotalCalls = AddField("TotalCalls", EW_DATATYPE_NUMBER, -1);
			OKCalls = AddField("OKCalls", EW_DATATYPE_NUMBER, -1);
			NECalls = AddField("NECalls", EW_DATATYPE_NUMBER, -1);
			KICalls = AddField("KICalls", EW_DATATYPE_NUMBER, -1);
			FNCalls = AddField("FNCalls", EW_DATATYPE_NUMBER, -1);
			WVCalls = AddField("WVCalls", EW_DATATYPE_NUMBER, -1);
			QCOK = AddField("QCOK", EW_DATATYPE_NUMBER, -1);
			QCNE = AddField("QCNE", EW_DATATYPE_NUMBER, -1);
			QCST = AddField("QCST", EW_DATATYPE_NUMBER, -1);
			QCWV = AddField("QCWV", EW_DATATYPE_NUMBER, -1);
			QCEV = AddField("QCEV", EW_DATATYPE_NUMBER, -1);
			BankOK = AddField("BankOK", EW_DATATYPE_NUMBER, -1);
			WDR = AddField("WDR", EW_DATATYPE_NUMBER, -1);
			RLS = AddField("RLS", EW_DATATYPE_NUMBER, -1);
			// The key is agent, date and campaign together, so one agent has a separate row for
			// each day and campaign.
			KeyFields.Add(AdminsID);
			KeyFields.Add(AGCallDate);
			KeyFields.Add(AGCallCampaign);
		}

		// Release every customer that an agent holds open
		public void CloseAllOpenRecords() {
			// Sets CustomersOpenedBy to 0, the value CloseOpenRecord also writes, on every row
			// where it is not already 0. Rows with NULL there do not match the <> test. Unlike
			// CloseOpenRecord, this leaves CustomersOpenDateTime as it is.
			Page.Conn.ExecuteParams("UPDATE [Customers] SET [CustomersOpenedBy] = ? WHERE [CustomersOpenedBy] <> ?", 0, 0);
		}
	}
}
