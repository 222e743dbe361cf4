using System;

public partial class XTR7_CallcentermaskeCY
{
	public cCustomersExport CustomersExport;

	// Customers for export (view over Customers)
	public class cCustomersExport : cTable
	{
		public cField CustomersID, CustomersCallType, CustomersProduct, CustomersCampaign, CustomersOrigin, CustomersGender, CustomersTitle, CustomersFirstname, CustomersLastname, CustomersBirthDate, CustomersStreet, CustomersZipCode, CustomersState, CustomersCountry, CustomersAreaCode, CustomersPhone, CustomersPhoneNumber, CustomersEmail, CustomersBankName, CustomersBankCode, CustomersAccountNumber, CustomersAccountOwner, CustomersHasDog, CustomersDogsName, CustomersLotto, CustomersCallcenter, CustomersCCAdmin, CustomersAGAgent, CustomersAGResult, CustomersAGCallDate, CustomersAGCallTime, CustomersAGAgainDate, CustomersAGAgainTime, CustomersAGRemarks, CustomersQCAgent, CustomersQCResult, CustomersQCCallDate, CustomersQCCallTime, CustomersQCAgainDate, CustomersQCAgainTime, CustomersQCRemarks, CustomersBookDate, CustomersCancelDate, CustomersPayAmount, CustomersPayMonthPeriod, CustomersBankOK;

		public cCustomersExport(XTR7Page page) : base(page, "CustomersExport", "[CustomersExport]") {
			CustomersID = AddField("CustomersID", EW_DATATYPE_NUMBER, -1);
			CustomersCallType = AddField("CustomersCallType", EW_DATATYPE_NUMBER, -1);
			CustomersProduct = AddField("CustomersProduct", EW_DATATYPE_STRING, -1);
			CustomersCampaign = AddField("CustomersCampaign", EW_DATATYPE_NUMBER, -1);
			CustomersOrigin = AddField("CustomersOrigin", EW_DATATYPE_STRING, -1);
			CustomersGender = AddField("CustomersGender", EW_DATATYPE_NUMBER, -1);
			CustomersTitle = AddField("CustomersTitle", EW_DATATYPE_STRING, -1);
			CustomersFirstname = AddField("CustomersFirstname", EW_DATATYPE_STRING, -1);
			CustomersLastname = AddField("CustomersLastname", EW_DATATYPE_STRING, -1);
			CustomersBirthDate = AddField("CustomersBirthDate", EW_DATATYPE_DATE, 7);
			CustomersStreet = AddField("CustomersStreet", EW_DATATYPE_STRING, -1);
			CustomersZipCode = AddField("CustomersZipCode", EW_DATATYPE_STRING, -1);
			CustomersState = AddField("CustomersState", EW_DATATYPE_STRING, -1);
			CustomersCountry = AddField("CustomersCountry", EW_DATATYPE_STRING, -1);
			CustomersAreaCode = AddField("CustomersAreaCode", EW_DATATYPE_STRING, -1);
			CustomersPhone = AddField("CustomersPhone", EW_DATATYPE_STRING, -1);
			CustomersPhoneNumber = AddField("CustomersPhoneNumber", EW_DATATYPE_STRING, -1);
			CustomersEmail = AddField("CustomersEmail", EW_DATATYPE_STRING, -1);
			CustomersBankName = AddField("CustomersBankName", EW_DATATYPE_STRING, -1);
			CustomersBankCode = AddField("CustomersBankCode", EW_DATATYPE_STRING, -1);
			CustomersAccountNumber = AddField("CustomersAccountNumber", EW_DATATYPE_STRING, -1);
			CustomersAccountOwner = AddField("CustomersAccountOwner", EW_DATATYPE_STRING, -1);
			CustomersHasDog = AddField("CustomersHasDog", EW_DATATYPE_BOOLEAN, -1);
			CustomersDogsName = AddField("CustomersDogsName", EW_DATATYPE_STRING, -1);
			CustomersLotto = AddField("CustomersLotto", EW_DATATYPE_STRING, -1);
			CustomersCallcenter = AddField("CustomersCallcenter", EW_DATATYPE_NUMBER, -1);
			CustomersCCAdmin = AddField("CustomersCCAdmin", EW_DATATYPE_NUMBER, -1);
			CustomersAGAgent = AddField("CustomersAGAgent", EW_DATATYPE_NUMBER, -1);
			CustomersAGResult = AddField("CustomersAGResult", EW_DATATYPE_NUMBER, -1);
			CustomersAGCallDate = AddField("CustomersAGCallDate", EW_DATATYPE_DATE, 7);
			CustomersAGCallTime = AddField("CustomersAGCallTime", EW_DATATYPE_TIME, 3);
			CustomersAGAgainDate = AddField("CustomersAGAgainDate", EW_DATATYPE_DATE, 7);
			CustomersAGAgainTime = AddField("CustomersAGAgainTime", EW_DATATYPE_TIME, 3);
			CustomersAGRemarks = AddField("CustomersAGRemarks", EW_DATATYPE_MEMO, -1);
			CustomersQCAgent = AddField("CustomersQCAgent", EW_DATATYPE_NUMBER, -1);
			CustomersQCResult = AddField("CustomersQCResult", EW_DATATYPE_NUMBER, -1);
			CustomersQCCallDate = AddField("CustomersQCCallDate", EW_DATATYPE_DATE, 7);
			CustomersQCCallTime = AddField("CustomersQCCallTime", EW_DATATYPE_TIME, 3);
			CustomersQCAgainDate = AddField("CustomersQCAgainDate", EW_DATATYPE_DATE, 7);
			CustomersQCAgainTime = AddField("CustomersQCAgainTime", EW_DATATYPE_TIME, 3);
			CustomersQCRemarks = AddField("CustomersQCRemarks", EW_DATATYPE_MEMO, -1);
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
