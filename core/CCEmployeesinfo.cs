using System;

public partial class XTR7_CallcentermaskeCY
{
	public cCCEmployees CCEmployees;

	// Employees of the call centres: the rows of Admins with the other staff levels
	public class cCCEmployees : cAdmins
	{
		public cCCEmployees(XTR7Page page) : base(page, "CCEmployees", "[CCEmployees]") { }
	}
}
