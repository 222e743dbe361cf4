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

		// Values of the row that the reader stands on (the master row of a detail list)
		public void LoadListRowValues(ref OdbcDataReader rs) {
			bool row = rs != null && !rs.IsClosed && rs.HasRows;
			foreach (cField f in Fields) {
				f.CurrentValue = row ? rs[f.FldName] : DBNull.Value;
				f.DbValue = f.CurrentValue;
			}
		}

		// View values of the master row
		public void RenderListRow() {
			Row_Rendering();
			CallTypesID.ViewValue = CallTypesID.CurrentValue;
			CallTypesType.ViewValue = Convert.ToString(CallTypesType.CurrentValue).ToUpper();
			Row_Rendered();
		}
	}
}
