using System;
using System.Data.Odbc;

public partial class XTR7_CallcentermaskeCY
{
	public cQualityVorlagen QualityVorlagen;

	// Quality call-backs: customers with QC result 4 (view over Customers)
	public class cQualityVorlagen : cCustomers
	{
		public cQualityVorlagen(XTR7Page page) : base(page, "QualityVorlagen", "[QualityVorlagen]") { }
	}
}
