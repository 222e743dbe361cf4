/*
 * Maps the Banks table of IDs and names, with BanksID as its only key.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cBanks Banks;

	// Banks
	public class cBanks : cTable
	{
		public cField BanksID, BanksName;

		public cBanks(XTR7Page page) : base(page, "Banks", "[Banks]") {
			BanksID = AddField("BanksID", EW_DATATYPE_NUMBER, -1);
			BanksName = AddField("BanksName", EW_DATATYPE_STRING, -1);
			KeyFields.Add(BanksID);
		}
	}
}
