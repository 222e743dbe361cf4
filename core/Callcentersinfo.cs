/*
 * Maps the Callcenters table and formats one of its rows for display. RenderListRow sets a view
 * value for each shown field between Row_Rendering and Row_Rendered. For the parent centre and
 * admin columns it calls Lookup, which queries Callcenters or Admins through the page's
 * connection. Rows are owned through CallcentersAdmin.
 */
using System;
using System.Data.Odbc;

public partial class XTR7_CallcentermaskeCY
{
	public cCallcenters Callcenters;

	// Call centres
	public class cCallcenters : cTable
	{
		public cField CallcentersID, CallcentersName, CallcentersCode, CallcentersActive, CallcentersAdmin, CallcentersParentID, CallcentersPerson, CallcentersPhone, CallcentersEmail, CallcentersAddress, CallcentersBank, CallcentersBankCode, CallcentersAccount, CallcentersDate;

		public cCallcenters(XTR7Page page) : base(page, "Callcenters", "[Callcenters]") {
			CallcentersID = AddField("CallcentersID", EW_DATATYPE_NUMBER, -1);
			CallcentersName = AddField("CallcentersName", EW_DATATYPE_STRING, -1);
			CallcentersCode = AddField("CallcentersCode", EW_DATATYPE_STRING, -1);
			CallcentersActive = AddField("CallcentersActive", EW_DATATYPE_BOOLEAN, -1);
			CallcentersAdmin = AddField("CallcentersAdmin", EW_DATATYPE_NUMBER, -1);
			CallcentersParentID = AddField("CallcentersParentID", EW_DATATYPE_NUMBER, -1);
			CallcentersPerson = AddField("CallcentersPerson", EW_DATATYPE_STRING, -1);
			CallcentersPhone = AddField("CallcentersPhone", EW_DATATYPE_STRING, -1);
			CallcentersEmail = AddField("CallcentersEmail", EW_DATATYPE_STRING, -1);
			CallcentersAddress = AddField("CallcentersAddress", EW_DATATYPE_STRING, -1);
			CallcentersBank = AddField("CallcentersBank", EW_DATATYPE_STRING, -1);
			CallcentersBankCode = AddField("CallcentersBankCode", EW_DATATYPE_STRING, -1);
			CallcentersAccount = AddField("CallcentersAccount", EW_DATATYPE_STRING, -1);
			CallcentersDate = AddField("CallcentersDate", EW_DATATYPE_DATE, 7);
			KeyFields.Add(CallcentersID);
			UserIDField = CallcentersAdmin;
		}

		// View values of the master row
		public void RenderListRow() {
			Row_Rendering();
			CallcentersID.ViewValue = CallcentersID.CurrentValue;
			CallcentersName.ViewValue = Convert.ToString(CallcentersName.CurrentValue).ToUpper();
			CallcentersCode.ViewValue = Convert.ToString(CallcentersCode.CurrentValue).ToUpper();
			// Active shows as + or -; anything that ew_ConvertToBool reads as false gives -.
			CallcentersActive.ViewValue = ew_ConvertToBool(CallcentersActive.CurrentValue) ? "+" : "-";
			// Lookup returns a name or the raw ID, which is then upper-cased; e.g. parent 5 with
			// no row 5 in Callcenters shows as 5.
			CallcentersParentID.ViewValue = Lookup("SELECT [CallcentersName] FROM [Callcenters] WHERE [CallcentersID] = ?", CallcentersParentID.CurrentValue).ToUpper();
			CallcentersAdmin.ViewValue = Lookup("SELECT [AdminsName] FROM [Admins] WHERE [AdminsID] = ?", CallcentersAdmin.CurrentValue).ToUpper();
			CallcentersPerson.ViewValue = Convert.ToString(CallcentersPerson.CurrentValue).ToUpper();
			CallcentersPhone.ViewValue = Convert.ToString(CallcentersPhone.CurrentValue).Trim();
			// Only the email is lower-cased; phone, address, bank code and account are just
			// trimmed.
			CallcentersEmail.ViewValue = Convert.ToString(CallcentersEmail.CurrentValue).ToLower();
			CallcentersAddress.ViewValue = Convert.ToString(CallcentersAddress.CurrentValue).Trim();
			CallcentersBank.ViewValue = Convert.ToString(CallcentersBank.CurrentValue).ToUpper();
			CallcentersBankCode.ViewValue = Convert.ToString(CallcentersBankCode.CurrentValue).Trim();
			CallcentersAccount.ViewValue = Convert.ToString(CallcentersAccount.CurrentValue).Trim();
			CallcentersDate.ViewValue = ew_FormatDateTime(CallcentersDate.CurrentValue, 7);
			Row_Rendered();
		}

		// Name of a referenced row, or the ID itself when there is none
		string Lookup(string sql, object id) {
			// An empty ID, or a missing page or connection, returns the ID as text without running
			// a query.
			if (ew_Empty(id) || Page == null || Page.Conn == null) return Convert.ToString(id);
			OdbcCommand cmd = Page.Conn.GetCommand(sql);
			// ODBC binds the single ? by position, so the parameter name does not matter; the ID
			// is converted to an int first.
			cmd.Parameters.AddWithValue("id", ew_ConvertToInt(id));
			object v = cmd.ExecuteScalar();
			// ExecuteScalar gives null when no row matches and DBNull when the name column is
			// NULL; both fall back to the ID as text.
			return (v == null || Convert.IsDBNull(v)) ? Convert.ToString(id) : Convert.ToString(v);
		}
	}
}
