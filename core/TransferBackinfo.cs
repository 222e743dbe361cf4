using System;

public partial class XTR7_CallcentermaskeCY
{
	public cTransferBack TransferBack;

	// Customers given to a call centre, to take back (view over Customers)
	public class cTransferBack : cTable
	{
		public cField CustomersID, CustomersCallType, CustomersProduct, CustomersCampaign, CustomersOrigin, CustomersFirstname, CustomersLastname, CustomersPhoneNumber, CustomersAddedDate, CustomersCallcenter, CustomersCCAdmin, CustomersAGResult, CustomersAGCallDate, CustomersQCResult, CustomersQCCallDate, CustomersBookDate, CustomersCancelDate, CustomersPayAmount, CustomersPayMonthPeriod, CustomersBankOK;

		// The pages name the rows as Customers.Field, so the view is read under that name
		public cTransferBack(XTR7Page page) : base(page, "TransferBack", "[TransferBack] Customers") {
			CustomersID = AddField("CustomersID", EW_DATATYPE_NUMBER, -1);
			CustomersCallType = AddField("CustomersCallType", EW_DATATYPE_NUMBER, -1);
			CustomersProduct = AddField("CustomersProduct", EW_DATATYPE_STRING, -1);
			CustomersCampaign = AddField("CustomersCampaign", EW_DATATYPE_NUMBER, -1);
			CustomersOrigin = AddField("CustomersOrigin", EW_DATATYPE_STRING, -1);
			CustomersFirstname = AddField("CustomersFirstname", EW_DATATYPE_STRING, -1);
			CustomersLastname = AddField("CustomersLastname", EW_DATATYPE_STRING, -1);
			CustomersPhoneNumber = AddField("CustomersPhoneNumber", EW_DATATYPE_STRING, -1);
			CustomersAddedDate = AddField("CustomersAddedDate", EW_DATATYPE_DATE, 7);
			CustomersCallcenter = AddField("CustomersCallcenter", EW_DATATYPE_NUMBER, -1);
			CustomersCCAdmin = AddField("CustomersCCAdmin", EW_DATATYPE_NUMBER, -1);
			CustomersAGResult = AddField("CustomersAGResult", EW_DATATYPE_NUMBER, -1);
			CustomersAGCallDate = AddField("CustomersAGCallDate", EW_DATATYPE_DATE, 7);
			CustomersQCResult = AddField("CustomersQCResult", EW_DATATYPE_NUMBER, -1);
			CustomersQCCallDate = AddField("CustomersQCCallDate", EW_DATATYPE_DATE, 7);
			CustomersBookDate = AddField("CustomersBookDate", EW_DATATYPE_DATE, 7);
			CustomersCancelDate = AddField("CustomersCancelDate", EW_DATATYPE_DATE, 7);
			CustomersPayAmount = AddField("CustomersPayAmount", EW_DATATYPE_NUMBER, -1);
			CustomersPayMonthPeriod = AddField("CustomersPayMonthPeriod", EW_DATATYPE_NUMBER, -1);
			CustomersBankOK = AddField("CustomersBankOK", EW_DATATYPE_NUMBER, -1);
			KeyFields.Add(CustomersID);
			UserIDField = CustomersCCAdmin;
		}

	}
}
