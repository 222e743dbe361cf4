using System;

public partial class XTR7_CallcentermaskeCY
{
	public cQCAgents QCAgents;

	// Quality-check agents: the rows of Admins with level 3 or 8
	public class cQCAgents : cAdmins
	{
		public cQCAgents(XTR7Page page) : base(page, "QCAgents", "[QCAgents]") { }
	}
}
