using System;

public partial class XTR7_CallcentermaskeCY
{
	public cTransferBack TransferBack;

	// Customers given to a call centre, to take back (view over Customers)
	public class cTransferBack : cCustomers
	{
		public cTransferBack(XTR7Page page) : base(page, "TransferBack", "[TransferBack] Customers") { }
	}
}
