/*
 * Maps the Campaigns table of names and active flags, keyed by CampaignsID.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cCampaigns Campaigns;

	// Campaigns
	public class cCampaigns : cTable
	{
		public cField CampaignsID, CampaignsName, CampaignsActive, CampaignsAdmin;

		public cCampaigns(XTR7Page page) : base(page, "Campaigns", "[Campaigns]") {
			CampaignsID = AddField("CampaignsID", EW_DATATYPE_NUMBER, -1);
			CampaignsName = AddField("CampaignsName", EW_DATATYPE_STRING, -1);
			CampaignsActive = AddField("CampaignsActive", EW_DATATYPE_BOOLEAN, -1);
			CampaignsAdmin = AddField("CampaignsAdmin", EW_DATATYPE_NUMBER, -1);
			KeyFields.Add(CampaignsID);
			// Row ownership goes through CampaignsAdmin.
			UserIDField = CampaignsAdmin;
		}
	}
}
