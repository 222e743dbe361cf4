using System;

public partial class XTR7_CallcentermaskeCY
{
	public cAddressPool AddressPool;

	// Address pool: customers not given to a call centre (view over Customers)
	public class cAddressPool : cTable
	{
		public cField CustomersID, CustomersCallType, CustomersProduct, CustomersCampaign, CustomersGender, CustomersTitle, CustomersFirstname, CustomersLastname, CustomersBirthDate, CustomersStreet, CustomersZipCode, CustomersState, CustomersCountry, CustomersAreaCode, CustomersPhone, CustomersPhoneNumber, CustomersEmail, CustomersBankName, CustomersBankCode, CustomersAccountNumber, CustomersAccountOwner, CustomersAddedDate, CustomersCallcenter, CustomersCCAdmin, CustomersAGResult, CustomersAGCallDate, CustomersQCResult, CustomersQCCallDate, CustomersBankOK;

		// The pages name the rows as Customers.Field, so the view is read under that name
		public cAddressPool(XTR7Page page) : base(page, "AddressPool", "[AddressPool] Customers") {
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
			CustomersCountry = AddField("CustomersCountry", EW_DATATYPE_STRING, -1);
			CustomersAreaCode = AddField("CustomersAreaCode", EW_DATATYPE_STRING, -1);
			CustomersPhone = AddField("CustomersPhone", EW_DATATYPE_STRING, -1);
			CustomersPhoneNumber = AddField("CustomersPhoneNumber", EW_DATATYPE_STRING, -1);
			CustomersEmail = AddField("CustomersEmail", EW_DATATYPE_STRING, -1);
			CustomersBankName = AddField("CustomersBankName", EW_DATATYPE_STRING, -1);
			CustomersBankCode = AddField("CustomersBankCode", EW_DATATYPE_STRING, -1);
			CustomersAccountNumber = AddField("CustomersAccountNumber", EW_DATATYPE_STRING, -1);
			CustomersAccountOwner = AddField("CustomersAccountOwner", EW_DATATYPE_STRING, -1);
			CustomersAddedDate = AddField("CustomersAddedDate", EW_DATATYPE_DATE, 7);
			CustomersCallcenter = AddField("CustomersCallcenter", EW_DATATYPE_NUMBER, -1);
			CustomersCCAdmin = AddField("CustomersCCAdmin", EW_DATATYPE_NUMBER, -1);
			CustomersAGResult = AddField("CustomersAGResult", EW_DATATYPE_NUMBER, -1);
			CustomersAGCallDate = AddField("CustomersAGCallDate", EW_DATATYPE_DATE, 7);
			CustomersQCResult = AddField("CustomersQCResult", EW_DATATYPE_NUMBER, -1);
			CustomersQCCallDate = AddField("CustomersQCCallDate", EW_DATATYPE_DATE, 7);
			CustomersBankOK = AddField("CustomersBankOK", EW_DATATYPE_NUMBER, -1);
			KeyFields.Add(CustomersID);
			UserIDField = CustomersCCAdmin;
			SqlOrderBy = "[CustomersID] DESC";
		}

		// Number of rows of the pool, with an optional filter
		public int LoadRecordCount(string filter) {
			string where = ew_AddWhere(SqlWhere, filter);
			return ew_ConvertToInt(Page.Conn.ExecuteScalar("SELECT COUNT(*) FROM " + TableFrom + ((where != "") ? " WHERE " + where : "")));
		}
	}
}
