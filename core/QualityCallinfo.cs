using System;
using System.Data.Odbc;

public partial class XTR7_CallcentermaskeCY
{
	public cQualityCall QualityCall;

	// Customers with AG result OK, for the quality check (view over Customers)
	public class cQualityCall : cCustomers
	{
		public cQualityCall(XTR7Page page) : base(page, "QualityCall", "[QualityCall]") { }

		// Whether the current quality agent has call-backs (QC result 4) that are due
		public bool CheckVorlagen() {
			OdbcCommand cmd = Page.Conn.GetCommand("SELECT COUNT(*) FROM [Customers] WHERE [CustomersQCResult] = 4 AND [CustomersQCAgent] = ? AND [CustomersQCAgainDate] <> 0 AND ([CustomersQCAgainDate] < ? OR ([CustomersQCAgainDate] = ? AND [CustomersQCAgainTime] <= ?))");
			int today = ew_ConvertToInt(ew_CurrentDate());
			cmd.Parameters.AddWithValue("p1", ew_ConvertToInt(CurrentUserID()));
			cmd.Parameters.AddWithValue("p2", today);
			cmd.Parameters.AddWithValue("p3", today);
			cmd.Parameters.AddWithValue("p4", ew_ConvertToInt(ew_CurrentTime()));
			return ew_ConvertToInt(cmd.ExecuteScalar()) > 0;
		}
	}
}
