using System;
using System.Data.Odbc;

public partial class XTR7_CallcentermaskeCY
{
	public cNeueVorlagen NeueVorlagen;

	// Agent call-backs: customers with AG result 5 (view over Customers)
	public class cNeueVorlagen : cTable
	{
		public cField CustomersID, CustomersCallType, CustomersProduct, CustomersFirstname, CustomersLastname, CustomersPhoneNumber, CustomersCallcenter, CustomersCCAdmin, CustomersAGAgent, CustomersAGResult, CustomersAGCallDate, CustomersAGAgainDate, CustomersAGAgainTime;

		public cNeueVorlagen(XTR7Page page) : base(page, "NeueVorlagen", "[NeueVorlagen]") {
			CustomersID = AddField("CustomersID", EW_DATATYPE_NUMBER, -1);
			CustomersCallType = AddField("CustomersCallType", EW_DATATYPE_NUMBER, -1);
			CustomersProduct = AddField("CustomersProduct", EW_DATATYPE_STRING, -1);
			CustomersFirstname = AddField("CustomersFirstname", EW_DATATYPE_STRING, -1);
			CustomersLastname = AddField("CustomersLastname", EW_DATATYPE_STRING, -1);
			CustomersPhoneNumber = AddField("CustomersPhoneNumber", EW_DATATYPE_STRING, -1);
			CustomersCallcenter = AddField("CustomersCallcenter", EW_DATATYPE_NUMBER, -1);
			CustomersCCAdmin = AddField("CustomersCCAdmin", EW_DATATYPE_NUMBER, -1);
			CustomersAGAgent = AddField("CustomersAGAgent", EW_DATATYPE_NUMBER, -1);
			CustomersAGResult = AddField("CustomersAGResult", EW_DATATYPE_NUMBER, -1);
			CustomersAGCallDate = AddField("CustomersAGCallDate", EW_DATATYPE_DATE, 7);
			CustomersAGAgainDate = AddField("CustomersAGAgainDate", EW_DATATYPE_DATE, 7);
			CustomersAGAgainTime = AddField("CustomersAGAgainTime", EW_DATATYPE_TIME, 3);
			KeyFields.Add(CustomersID);
			UserIDField = CustomersCCAdmin;
		}

		// Master row: values of the row read and their display
		public void LoadListRowValues(ref OdbcDataReader rs) { TableLoadRow(this, rs); }
		public void RenderListRow() { TableRenderRow(this); }
	}
}
