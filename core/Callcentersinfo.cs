using System;

public partial class XTR7_CallcentermaskeCY
{
	public cCallcenters Callcenters;

	// Call centres
	public class cCallcenters : cTable
	{
		public cField CallcentersID, CallcentersName, CallcentersCode, CallcentersActive, CallcentersAdmin, CallcentersParentID, CallcentersPerson, CallcentersPhone, CallcentersEmail, CallcentersAddress, CallcentersBank, CallcentersBankCode, CallcentersAccount, CallcentersDate;

		public cCallcenters(XTR7Page page) : base(page, "Callcenters", "[Callcenters]") {
			CallcentersID = AddField("CallcentersID", EW_DATATYPE_NUMBER, -1);
			CallcentersName = AddField("CallcentersName", EW_DATATYPE_STRING, -1);
			CallcentersCode = AddField("CallcentersCode", EW_DATATYPE_STRING, -1);
			CallcentersActive = AddField("CallcentersActive", EW_DATATYPE_BOOLEAN, -1);
			CallcentersAdmin = AddField("CallcentersAdmin", EW_DATATYPE_NUMBER, -1);
			CallcentersParentID = AddField("CallcentersParentID", EW_DATATYPE_NUMBER, -1);
			CallcentersPerson = AddField("CallcentersPerson", EW_DATATYPE_STRING, -1);
			CallcentersPhone = AddField("CallcentersPhone", EW_DATATYPE_STRING, -1);
			CallcentersEmail = AddField("CallcentersEmail", EW_DATATYPE_STRING, -1);
			CallcentersAddress = AddField("CallcentersAddress", EW_DATATYPE_STRING, -1);
			CallcentersBank = AddField("CallcentersBank", EW_DATATYPE_STRING, -1);
			CallcentersBankCode = AddField("CallcentersBankCode", EW_DATATYPE_STRING, -1);
			CallcentersAccount = AddField("CallcentersAccount", EW_DATATYPE_STRING, -1);
			CallcentersDate = AddField("CallcentersDate", EW_DATATYPE_DATE, 7);
			KeyFields.Add(CallcentersID);
		}
	}
}
