using System;
using System.Data.Odbc;

public partial class XTR7_CallcentermaskeCY
{
	public cAGOKKunden AGOKKunden;

	// Customers with AG result OK (view over Customers)
	public class cAGOKKunden : cTable
	{
		public cField CustomersID, CustomersCallType, CustomersProduct, CustomersCampaign, CustomersGender, CustomersTitle, CustomersFirstname, CustomersLastname, CustomersBirthDate, CustomersStreet, CustomersZipCode, CustomersState, CustomersAreaCode, CustomersPhone, CustomersPhoneNumber, CustomersEmail, CustomersPass, CustomersBankName, CustomersBankCode, CustomersAccountNumber, CustomersAccountOwner, CustomersIDNumber, CustomersIDCity, CustomersIDDate, CustomersHasDog, CustomersDogsName, CustomersLotto, CustomersIsLocked, CustomersAddedDate, CustomersLastIP, CustomersCallcenter, CustomersCCAdmin, CustomersAGAgent, CustomersAGResult, CustomersAGCallDate, CustomersAGCallTime, CustomersAGAgainDate, CustomersAGAgainTime, CustomersAGRemarks, CustomersQCAgent, CustomersQCResult, CustomersQCCallDate, CustomersQCCallTime, CustomersQCRemarks, CustomersCancelDate, CustomersPayAmount, CustomersPayMonthPeriod, CustomersBankOK, CustomersOpenedBy, CustomersOpenDateTime, CustomersModifiedBy, CustomersModifiedDateTime;

		public cAGOKKunden(XTR7Page page) : base(page, "AGOKKunden", "[AGOKKunden]") {
			CustomersID = AddField("CustomersID", EW_DATATYPE_NUMBER, -1);
			CustomersCallType = AddField("CustomersCallType", EW_DATATYPE_NUMBER, -1);
			CustomersProduct = AddField("CustomersProduct", EW_DATATYPE_STRING, -1);
			CustomersCampaign = AddField("CustomersCampaign", EW_DATATYPE_NUMBER, -1);
			CustomersGender = AddField("CustomersGender", EW_DATATYPE_NUMBER, -1);
			CustomersTitle = AddField("CustomersTitle", EW_DATATYPE_STRING, -1);
			CustomersFirstname = AddField("CustomersFirstname", EW_DATATYPE_STRING, -1);
			CustomersLastname = AddField("CustomersLastname", EW_DATATYPE_STRING, -1);
			CustomersBirthDate = AddField("CustomersBirthDate", EW_DATATYPE_DATE, 7);
			CustomersStreet = AddField("CustomersStreet", EW_DATATYPE_STRING, -1);
			CustomersZipCode = AddField("CustomersZipCode", EW_DATATYPE_STRING, -1);
			CustomersState = AddField("CustomersState", EW_DATATYPE_STRING, -1);
			CustomersAreaCode = AddField("CustomersAreaCode", EW_DATATYPE_STRING, -1);
			CustomersPhone = AddField("CustomersPhone", EW_DATATYPE_STRING, -1);
			CustomersPhoneNumber = AddField("CustomersPhoneNumber", EW_DATATYPE_STRING, -1);
			CustomersEmail = AddField("CustomersEmail", EW_DATATYPE_STRING, -1);
			CustomersPass = AddField("CustomersPass", EW_DATATYPE_STRING, -1);
			CustomersBankName = AddField("CustomersBankName", EW_DATATYPE_STRING, -1);
			CustomersBankCode = AddField("CustomersBankCode", EW_DATATYPE_STRING, -1);
			CustomersAccountNumber = AddField("CustomersAccountNumber", EW_DATATYPE_STRING, -1);
			CustomersAccountOwner = AddField("CustomersAccountOwner", EW_DATATYPE_STRING, -1);
			CustomersIDNumber = AddField("CustomersIDNumber", EW_DATATYPE_STRING, -1);
			CustomersIDCity = AddField("CustomersIDCity", EW_DATATYPE_STRING, -1);
			CustomersIDDate = AddField("CustomersIDDate", EW_DATATYPE_DATE, 7);
			CustomersHasDog = AddField("CustomersHasDog", EW_DATATYPE_BOOLEAN, -1);
			CustomersDogsName = AddField("CustomersDogsName", EW_DATATYPE_STRING, -1);
			CustomersLotto = AddField("CustomersLotto", EW_DATATYPE_STRING, -1);
			CustomersIsLocked = AddField("CustomersIsLocked", EW_DATATYPE_BOOLEAN, -1);
			CustomersAddedDate = AddField("CustomersAddedDate", EW_DATATYPE_DATE, 7);
			CustomersLastIP = AddField("CustomersLastIP", EW_DATATYPE_STRING, -1);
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
			CustomersQCRemarks = AddField("CustomersQCRemarks", EW_DATATYPE_MEMO, -1);
			CustomersCancelDate = AddField("CustomersCancelDate", EW_DATATYPE_DATE, 7);
			CustomersPayAmount = AddField("CustomersPayAmount", EW_DATATYPE_NUMBER, -1);
			CustomersPayMonthPeriod = AddField("CustomersPayMonthPeriod", EW_DATATYPE_NUMBER, -1);
			CustomersBankOK = AddField("CustomersBankOK", EW_DATATYPE_NUMBER, -1);
			CustomersOpenedBy = AddField("CustomersOpenedBy", EW_DATATYPE_NUMBER, -1);
			CustomersOpenDateTime = AddField("CustomersOpenDateTime", EW_DATATYPE_DATE, 11);
			CustomersModifiedBy = AddField("CustomersModifiedBy", EW_DATATYPE_NUMBER, -1);
			CustomersModifiedDateTime = AddField("CustomersModifiedDateTime", EW_DATATYPE_DATE, 11);
			KeyFields.Add(CustomersID);
			UserIDField = CustomersCCAdmin;
		}

		// Master row: values of the row read and their display
		public void LoadListRowValues(ref OdbcDataReader rs) { TableLoadRow(this, rs); }
		public void RenderListRow() { TableRenderRow(this); }

		// Call history: one AGCall row for the call, dated now
		public void UpdateAGHistory(int callType, int callcenter, int result, string product, int campaign, int agent, int customer, int admin, string remarks) {
			Page.Conn.ExecuteParams("INSERT INTO [AGCall] ([AGCallCustomer], [AGCallType], [AGCallCallcenter], [AGCallCampaign], [AGCallProduct], [AGCallAgent], [AGCallAdmin], [AGCallResult], [AGCallDate], [AGCallTime], [AGCallRemarks]) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
				customer, callType, callcenter, campaign, product ?? "", agent, admin, result, ew_ConvertToInt(ew_CurrentDate()), ew_ConvertToInt(ew_CurrentTime()), remarks ?? "");
		}
	}
}
