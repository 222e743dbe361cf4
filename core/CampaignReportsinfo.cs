/*
 * Maps the CampaignReports rows of result counts per campaign, call centre, agent and day; it only
 * registers the fields and the key.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cCampaignReports CampaignReports;

	// Results of the campaigns per call centre, agent and day (report view)
	public class cCampaignReports : cTable
	{
		/// <summary>
		/// CallcentersID and AGCallCallcenter are separate fields, and only CallcentersID is part
		/// of the key.
		/// </summary>
		public cField CampaignsID, CampaignsName, CampaignsAdmin, CallcentersID, AGCallCallcenter, AGCallAgent, AGCallDate, OKCount, NECount, KICount, FNCount, WVCount, QCCount, UnbeCount, FreiCount, PoolCount, VertCount, TotalCount;

		public cCampaignReports(XTR7Page page) : base(page, "CampaignReports", "[CampaignReports]") {
			CampaignsID = AddField("CampaignsID", EW_DATATYPE_NUMBER, -1);
			CampaignsName = AddField("CampaignsName", EW_DATATYPE_STRING, -1);
			CampaignsAdmin = AddField("CampaignsAdmin", EW_DATATYPE_NUMBER, -1);
			CallcentersID = AddField("CallcentersID", EW_DATATYPE_NUMBER, -1);
			AGCallCallcenter = AddField("AGCallCallcenter", EW_DATATYPE_NUMBER, -1);
			AGCallAgent = AddField("AGCallAgent", EW_DATATYPE_NUMBER, -1);
			AGCallDate = AddField("AGCallDate", EW_DATATYPE_DATE, 7);
			OKCount = AddField("OKCount", EW_DATATYPE_NUMBER, -1);
			NECount = AddField("NECount", EW_DATATYPE_NUMBER, -1);
			KICount = AddField("KICount", EW_DATATYPE_NUMBER, -1);
			FNCount = AddField("FNCount", EW_DATATYPE_NUMBER, -1);
			WVCount = AddField("WVCount", EW_DATATYPE_NUMBER, -1);
			QCCount = AddField("QCCount", EW_DATATYPE_NUMBER, -1);
			UnbeCount = AddField("UnbeCount", EW_DATATYPE_NUMBER, -1);
			FreiCount = AddField("FreiCount", EW_DATATYPE_NUMBER, -1);
			PoolCount = AddField("PoolCount", EW_DATATYPE_NUMBER, -1);
			VertCount = AddField("VertCount", EW_DATATYPE_NUMBER, -1);
			TotalCount = AddField("TotalCount", EW_DATATYPE_NUMBER, -1);
			// The four key fields together address one row: campaign, call centre, agent and date.
			// No UserIDField is assigned here, unlike cCampaigns, which uses CampaignsAdmin.
			KeyFields.Add(CampaignsID);
			KeyFields.Add(CallcentersID);
			KeyFields.Add(AGCallAgent);
			KeyFields.Add(AGCallDate);
		}
	}
}
