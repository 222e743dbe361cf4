using System;

public partial class XTR7_CallcentermaskeCY
{
	public cCustomersExport CustomersExport;

	// Customers for export (view over Customers)
	public class cCustomersExport : cCustomers
	{
		public cCustomersExport(XTR7Page page) : base(page, "CustomersExport", "[CustomersExport]") { }
	}
}
