/*
 * Registers the PayAmounts table with the shared table code: four fields, keyed by PayAmountsID,
 * holding an active flag, a price and a call-types string.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cPayAmounts PayAmounts;

	// Amounts payable per call type
	public class cPayAmounts : cTable
	{
		public cField PayAmountsID, PayActive, PayPrice, PayCallTypes;

		public cPayAmounts(XTR7Page page) : base(page, "PayAmounts", "[PayAmounts]") {
			PayAmountsID = AddField("PayAmountsID", EW_DATATYPE_NUMBER, -1);
			PayActive = AddField("PayActive", EW_DATATYPE_BOOLEAN, -1);
			PayPrice = AddField("PayPrice", EW_DATATYPE_NUMBER, -1);
			PayCallTypes = AddField("PayCallTypes", EW_DATATYPE_STRING, -1);
			KeyFields.Add(PayAmountsID);
		}
	}
}
