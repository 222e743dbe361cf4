using System;
using System.Data.Odbc;

public partial class XTR7_CallcentermaskeCY
{
	public cQualityVorlagen QualityVorlagen;

	// Quality call-backs: customers with QC result 4 (view over Customers)
	public class cQualityVorlagen : cTable
	{
		public cField CustomersID, CustomersCallType, CustomersProduct, CustomersCampaign, CustomersGender, CustomersTitle, CustomersFirstname, CustomersLastname, CustomersBirthDate, CustomersStreet, CustomersZipCode, CustomersState, CustomersPhoneNumber, CustomersEmail, CustomersPass, CustomersBankName, CustomersBankCode, CustomersAccountNumber, CustomersAccountOwner, CustomersIDNumber, CustomersIDCity, CustomersIDDate, CustomersHasDog, CustomersDogsName, CustomersLotto, CustomersLastIP, CustomersCallcenter, CustomersCCAdmin, CustomersAGAgent, CustomersAGResult, CustomersAGCallDate, CustomersAGCallTime, CustomersAGRemarks, CustomersQCAgent, CustomersQCResult, CustomersQCCallDate, CustomersQCCallTime, CustomersQCAgainDate, CustomersQCAgainTime, CustomersQCRemarks, CustomersVoiceFile, CustomersVoiceFile2, CustomersBookDate, CustomersPayAmount, CustomersPayMonthPeriod, CustomersOpenedBy, CustomersOpenDateTime, CustomersModifiedBy, CustomersModifiedDateTime;

		public cQualityVorlagen(XTR7Page page) : base(page, "QualityVorlagen", "[QualityVorlagen]") {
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
			CustomersLastIP = AddField("CustomersLastIP", EW_DATATYPE_STRING, -1);
			CustomersCallcenter = AddField("CustomersCallcenter", EW_DATATYPE_NUMBER, -1);
			CustomersCCAdmin = AddField("CustomersCCAdmin", EW_DATATYPE_NUMBER, -1);
			CustomersAGAgent = AddField("CustomersAGAgent", EW_DATATYPE_NUMBER, -1);
			CustomersAGResult = AddField("CustomersAGResult", EW_DATATYPE_NUMBER, -1);
			CustomersAGCallDate = AddField("CustomersAGCallDate", EW_DATATYPE_DATE, 7);
			CustomersAGCallTime = AddField("CustomersAGCallTime", EW_DATATYPE_TIME, 3);
			CustomersAGRemarks = AddField("CustomersAGRemarks", EW_DATATYPE_MEMO, -1);
			CustomersQCAgent = AddField("CustomersQCAgent", EW_DATATYPE_NUMBER, -1);
			CustomersQCResult = AddField("CustomersQCResult", EW_DATATYPE_NUMBER, -1);
			CustomersQCCallDate = AddField("CustomersQCCallDate", EW_DATATYPE_DATE, 7);
			CustomersQCCallTime = AddField("CustomersQCCallTime", EW_DATATYPE_TIME, 3);
			CustomersQCAgainDate = AddField("CustomersQCAgainDate", EW_DATATYPE_DATE, 7);
			CustomersQCAgainTime = AddField("CustomersQCAgainTime", EW_DATATYPE_TIME, 3);
			CustomersQCRemarks = AddField("CustomersQCRemarks", EW_DATATYPE_MEMO, -1);
			CustomersVoiceFile = AddField("CustomersVoiceFile", EW_DATATYPE_BLOB, -1);
			CustomersVoiceFile2 = AddField("CustomersVoiceFile2", EW_DATATYPE_BLOB, -1);
			CustomersBookDate = AddField("CustomersBookDate", EW_DATATYPE_DATE, 7);
			CustomersPayAmount = AddField("CustomersPayAmount", EW_DATATYPE_NUMBER, -1);
			CustomersPayMonthPeriod = AddField("CustomersPayMonthPeriod", EW_DATATYPE_NUMBER, -1);
			CustomersOpenedBy = AddField("CustomersOpenedBy", EW_DATATYPE_NUMBER, -1);
			CustomersOpenDateTime = AddField("CustomersOpenDateTime", EW_DATATYPE_DATE, 11);
			CustomersModifiedBy = AddField("CustomersModifiedBy", EW_DATATYPE_NUMBER, -1);
			CustomersModifiedDateTime = AddField("CustomersModifiedDateTime", EW_DATATYPE_DATE, 11);
			CustomersVoiceFile.UploadPath = "App_Upload\\VoiceFiles";
			CustomersVoiceFile2.UploadPath = "App_Upload\\VoiceFiles";
			KeyFields.Add(CustomersID);
			UserIDField = CustomersCCAdmin;
		}

		// Master row: values of the row read and their display
		public void LoadListRowValues(ref OdbcDataReader rs) { TableLoadRow(this, rs); }
		public void RenderListRow() { TableRenderRow(this); }

		// A record shown for editing is marked as opened by the current user
		public void EditRowOnEnter(int id) {
			Page.Conn.ExecuteParams("UPDATE [Customers] SET [CustomersOpenedBy] = ?, [CustomersOpenDateTime] = ? WHERE [CustomersID] = ?", ew_ConvertToInt(CurrentUserID()), DateTime.Now, id);
		}

		// Quality history: one QCCall row for the check, dated now
		public void UpdateQCHistory(int callcenter, int result, string product, int campaign, int agAgent, int agDate, int agent, int customer, int admin, string remarks, int bookDate, string voiceFile, string voiceFile2) {
			Page.Conn.ExecuteParams("INSERT INTO [QCCall] ([QCCallCustomer], [QCCallCallType], [QCCallCallcenter], [QCCallCampaign], [QCCallProduct], [QCCallAGAgent], [QCCallAGDate], [QCCallAgent], [QCCallAdmin], [QCCallResult], [QCCallDate], [QCCallTime], [QCCallBookDate], [QCCallRemarks], [QCCallVoiceFile], [QCCallVoiceFile2]) VALUES (?, (SELECT [CustomersCallType] FROM [Customers] WHERE [CustomersID] = ?), ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
				customer, customer, callcenter, campaign, product ?? "", agAgent, agDate, agent, admin, result, ew_ConvertToInt(ew_CurrentDate()), ew_ConvertToInt(ew_CurrentTime()), bookDate, remarks ?? "",
				ew_Empty(voiceFile) ? (object)DBNull.Value : voiceFile, ew_Empty(voiceFile2) ? (object)DBNull.Value : voiceFile2);
		}
	}
}
