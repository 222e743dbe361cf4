using System;

public partial class XTR7_CallcentermaskeCY
{
	public cCCEmployees CCEmployees;

	// Employees of the call centres: the rows of Admins with the other staff levels
	public class cCCEmployees : cTable
	{
		public cField AdminsID, AdminsUser, AdminsPass, AdminsLevel, AdminsName, AdminsNickname, AdminsActive, AdminsParentID, AdminsCallcenter, AdminsCallType, AdminsEmail, AdminsPhone, AdminsHandy, AdminsAddress, AdminsBirthDate, AdminsDate, AdminsBank, AdminsBankCode, AdminsAccount, AdminsBranches, AdminsCommission, AdminsTCKimlik, AdminsSSKNumber, AdminsSSKStartDate, AdminsSSKEndDate, AdminsProfile;

		public cCCEmployees(XTR7Page page) : base(page, "CCEmployees", "[CCEmployees]") {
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
	}
}
