using System;

public partial class XTR7_CallcentermaskeCY
{
	public cAddressPool AddressPool;

	// Address pool: customers not given to a call centre (view over Customers)
	public class cAddressPool : cCustomers
	{
		public cAddressPool(XTR7Page page) : base(page, "AddressPool", "[AddressPool] Customers") {
			SqlOrderBy = "[CustomersID] DESC";
		}

		// Number of rows of the pool, with an optional filter
		public int LoadRecordCount(string filter) {
			string where = ew_AddWhere(SqlWhere, filter);
			return ew_ConvertToInt(Page.Conn.ExecuteScalar("SELECT COUNT(*) FROM " + TableFrom + ((where != "") ? " WHERE " + where : "")));
		}
	}
}
