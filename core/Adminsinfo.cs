using System;

public partial class XTR7_CallcentermaskeCY
{
	public cAdmins Admins;

	// Users: agents, administrators and employees of the call centres
	public class cAdmins : cTable
	{
		public cField AdminsID, AdminsUser, AdminsPass, AdminsLevel, AdminsName, AdminsNickname, AdminsActive, AdminsParentID, AdminsCallcenter, AdminsCallType, AdminsEmail, AdminsPhone, AdminsHandy, AdminsAddress, AdminsBirthDate, AdminsDate, AdminsBank, AdminsBankCode, AdminsAccount, AdminsBranches, AdminsCommission, AdminsTCKimlik, AdminsSSKNumber, AdminsSSKStartDate, AdminsSSKEndDate, AdminsProfile;

		public cAdmins(XTR7Page page) : this(page, "Admins", "[Admins]") { }

		// The views over Admins show its rows under their own names
		protected cAdmins(XTR7Page page, string tableVar, string tableFrom) : base(page, tableVar, tableFrom) {
			AdminsID = AddField("AdminsID", EW_DATATYPE_NUMBER, -1);
			AdminsUser = AddField("AdminsUser", EW_DATATYPE_STRING, -1);
			AdminsPass = AddField("AdminsPass", EW_DATATYPE_STRING, -1);
			AdminsLevel = AddField("AdminsLevel", EW_DATATYPE_NUMBER, -1);
			AdminsName = AddField("AdminsName", EW_DATATYPE_STRING, -1);
			AdminsNickname = AddField("AdminsNickname", EW_DATATYPE_STRING, -1);
			AdminsActive = AddField("AdminsActive", EW_DATATYPE_BOOLEAN, -1);
			AdminsParentID = AddField("AdminsParentID", EW_DATATYPE_NUMBER, -1);
			AdminsCallcenter = AddField("AdminsCallcenter", EW_DATATYPE_NUMBER, -1);
			AdminsCallType = AddField("AdminsCallType", EW_DATATYPE_NUMBER, -1);
			AdminsEmail = AddField("AdminsEmail", EW_DATATYPE_STRING, -1);
			AdminsPhone = AddField("AdminsPhone", EW_DATATYPE_STRING, -1);
			AdminsHandy = AddField("AdminsHandy", EW_DATATYPE_STRING, -1);
			AdminsAddress = AddField("AdminsAddress", EW_DATATYPE_STRING, -1);
			AdminsBirthDate = AddField("AdminsBirthDate", EW_DATATYPE_DATE, 7);
			AdminsDate = AddField("AdminsDate", EW_DATATYPE_DATE, 7);
			AdminsBank = AddField("AdminsBank", EW_DATATYPE_STRING, -1);
			AdminsBankCode = AddField("AdminsBankCode", EW_DATATYPE_STRING, -1);
			AdminsAccount = AddField("AdminsAccount", EW_DATATYPE_STRING, -1);
			AdminsBranches = AddField("AdminsBranches", EW_DATATYPE_STRING, -1);
			AdminsCommission = AddField("AdminsCommission", EW_DATATYPE_BOOLEAN, -1);
			AdminsTCKimlik = AddField("AdminsTCKimlik", EW_DATATYPE_STRING, -1);
			AdminsSSKNumber = AddField("AdminsSSKNumber", EW_DATATYPE_STRING, -1);
			AdminsSSKStartDate = AddField("AdminsSSKStartDate", EW_DATATYPE_DATE, 7);
			AdminsSSKEndDate = AddField("AdminsSSKEndDate", EW_DATATYPE_DATE, 7);
			AdminsProfile = AddField("AdminsProfile", EW_DATATYPE_MEMO, -1);
			KeyFields.Add(AdminsID);
			UserIDField = AdminsID;
		}

		// Master/detail with Callcenters: templates whose @...@ placeholders the pages fill in with the key
		public string SqlMasterFilter_Callcenters { get { return "[CallcentersID] = '@CallcentersID@'"; } }
		public string SqlDetailFilter_Callcenters { get { return "[AdminsCallcenter] = '@AdminsCallcenter@'"; } }

		// User ID filter of the master table, so that a user opens only his own master rows
		public string AddMasterUserIDFilter(string filter, string masterTable) {
			if (masterTable == "Callcenters") return new cCallcenters(Page).AddUserIDFilter(filter);
			return filter;
		}

		// Users that may be the parent of user userId: the current user and his own users (not userId itself);
		// a user's own row keeps its parent
		public string AddParentUserIDFilter(string filter, object userId) {
			cAdvancedSecurity sec = (Page != null && Page.Security != null) ? Page.Security : new cAdvancedSecurity(Page);
			if (!sec.IsLoggedIn() || sec.IsAdmin()) return filter;
			int id = ew_ConvertToInt(sec.CurrentUserID);
			string wrk;
			if (ew_NotEmpty(userId) && ew_ConvertToInt(userId) == id) {
				wrk = ew_NotEmpty(CurrentParentUserID()) ? "[AdminsID] = " + ew_ConvertToInt(CurrentParentUserID()) : "0=1";
			} else {
				wrk = "[AdminsID] = " + id + " OR [AdminsParentID] = " + id;
				if (ew_NotEmpty(userId)) wrk = "(" + wrk + ") AND [AdminsID] <> " + ew_ConvertToInt(userId);
			}
			return ew_AddWhere(filter, wrk);
		}
	}
}
