/*
 * Registers the UserLevelPermissions table with the shared table code: one permission number for
 * each pair of user level and table name.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cUserLevelPermissions UserLevelPermissions;

	// Rights of a user level on a table
	public class cUserLevelPermissions : cTable
	{
		public cField UserLevelID, UserLevelTableName, UserLevelPermission;

		public cUserLevelPermissions(XTR7Page page) : base(page, "UserLevelPermissions", "[UserLevelPermissions]") {
			UserLevelID = AddField("UserLevelID", EW_DATATYPE_NUMBER, -1);
			UserLevelTableName = AddField("UserLevelTableName", EW_DATATYPE_STRING, -1);
			UserLevelPermission = AddField("UserLevelPermission", EW_DATATYPE_NUMBER, -1);
			KeyFields.Add(UserLevelID);
			// With the previous line the key is the pair (level, table name), so a level has at
			// most one row per table.
			KeyFields.Add(UserLevelTableName);
		}
	}
}
