using System;
using System.Data.Odbc;

public partial class XTR7_CallcentermaskeCY
{
	public cNeueVorlagen NeueVorlagen;

	// Agent call-backs: customers with AG result 5 (view over Customers)
	public class cNeueVorlagen : cCustomers
	{
		public cNeueVorlagen(XTR7Page page) : base(page, "NeueVorlagen", "[NeueVorlagen]") { }
	}
}
