/*
 * Registers the UserLevels table with the shared table code, and keeps the key fields of the row
 * in inline edit in the session between requests.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cUserLevels UserLevels;

	// User levels
	public class cUserLevels : cTable
	{
		public cField UserLevelID, UserLevelName;

		public cUserLevels(XTR7Page page) : base(page, "UserLevels", "[UserLevels]") {
			UserLevelID = AddField("UserLevelID", EW_DATATYPE_NUMBER, -1);
			UserLevelName = AddField("UserLevelName", EW_DATATYPE_STRING, -1);
			KeyFields.Add(UserLevelID);
		}

		// Key of the row in inline edit, kept in the session
		public string GetKey(string fld) { return Convert.ToString(ew_Session[EW_PROJECT_NAME + "_" + TableVar + "_Key_" + fld]); }
		/// <summary>
		/// For field UserLevelID the key is "CallcentermaskeCY_" + TableVar + "_Key_UserLevelID";
		/// values are stored as strings, and GetKey returns "" when nothing was stored.
		/// </summary>
		public void SetKey(string fld, object value) { ew_Session[EW_PROJECT_NAME + "_" + TableVar + "_Key_" + fld] = Convert.ToString(value); }
	}
}
