using System;
using System.Data.Odbc;

public partial class XTR7_CallcentermaskeCY
{
	public cAGOKKunden AGOKKunden;

	// Customers with AG result OK (view over Customers)
	public class cAGOKKunden : cCustomers
	{
		public cAGOKKunden(XTR7Page page) : base(page, "AGOKKunden", "[AGOKKunden]") { }

		// Call history: one AGCall row for the call, dated now
		public void UpdateAGHistory(int callType, int callcenter, int result, string product, int campaign, int agent, int customer, int admin, string remarks) {
			Page.Conn.ExecuteParams("INSERT INTO [AGCall] ([AGCallCustomer], [AGCallType], [AGCallCallcenter], [AGCallCampaign], [AGCallProduct], [AGCallAgent], [AGCallAdmin], [AGCallResult], [AGCallDate], [AGCallTime], [AGCallRemarks]) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
				customer, callType, callcenter, campaign, product ?? "", agent, admin, result, ew_ConvertToInt(ew_CurrentDate()), ew_ConvertToInt(ew_CurrentTime()), remarks ?? "");
		}
	}
}
