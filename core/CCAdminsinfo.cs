using System;

public partial class XTR7_CallcentermaskeCY
{
	public cCCAdmins CCAdmins;

	// Call-centre administrators: the rows of Admins with level 1
	public class cCCAdmins : cAdmins
	{
		public cCCAdmins(XTR7Page page) : base(page, "CCAdmins", "[CCAdmins]") { }
	}
}
