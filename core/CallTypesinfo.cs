/*
 * Maps CallTypes, an ID and a type name keyed by CallTypesID, and prepares its row for display.
 */
using System;
using System.Data.Odbc;

public partial class XTR7_CallcentermaskeCY
{
	public cCallTypes CallTypes;

	// Call types
	public class cCallTypes : cTable
	{
		public cField CallTypesID, CallTypesType;

		public cCallTypes(XTR7Page page) : base(page, "CallTypes", "[CallTypes]") {
			CallTypesID = AddField("CallTypesID", EW_DATATYPE_NUMBER, -1);
			CallTypesType = AddField("CallTypesType", EW_DATATYPE_STRING, -1);
			KeyFields.Add(CallTypesID);
		}

		// View values of the master row
		public void RenderListRow() {
			Row_Rendering();
			CallTypesID.ViewValue = CallTypesID.CurrentValue;
			// Convert.ToString turns null or DBNull into an empty string, so an empty type shows
			// blank instead of throwing.
			CallTypesType.ViewValue = Convert.ToString(CallTypesType.CurrentValue).ToUpper();
			Row_Rendered();
		}
	}
}
