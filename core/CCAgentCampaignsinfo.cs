/*
 * Maps CCAgentCampaigns, rows of agents with their call centre and campaign.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cCCAgentCampaigns CCAgentCampaigns;

	// The campaign each agent works on (agents of the Admins table)
	public class cCCAgentCampaigns : cTable
	{
		public cField AdminsID, AdminsName, AdminsCallcenter, AdminsCampaign;

		public cCCAgentCampaigns(XTR7Page page) : base(page, "CCAgentCampaigns", "[CCAgentCampaigns]") {
			AdminsID = AddField("AdminsID", EW_DATATYPE_NUMBER, -1);
			AdminsName = AddField("AdminsName", EW_DATATYPE_STRING, -1);
			AdminsCallcenter = AddField("AdminsCallcenter", EW_DATATYPE_NUMBER, -1);
			AdminsCampaign = AddField("AdminsCampaign", EW_DATATYPE_NUMBER, -1);
			// AdminsID alone is the key, so each row is addressed by agent.
			KeyFields.Add(AdminsID);
		}
	}
}
