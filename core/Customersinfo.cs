/*
 * Maps the Customers table and is the base of the views over it, which inherit every field, the
 * key and the user ID field. Besides the master/detail links to call centres and call types, it
 * renders a master row and writes to the database directly. EditRowOnEnter and CloseOpenRecord set
 * and clear the CustomersOpenedBy mark, which cCCAgentsCalls.CloseAllOpenRecords also clears in
 * bulk. UpdateQCHistory appends a QCCall row, and CheckPresentOK counts other OK rows with the
 * same phone number and product.
 */
using System;
using System.Data.Odbc;

public partial class XTR7_CallcentermaskeCY
{
	public cCustomers Customers;

	// Customers: addresses, their calls and quality checks
	public class cCustomers : cTable
	{
		/// <summary>
		/// All these fields are assigned in the protected constructor, which each view reaches
		/// through its base call.
		/// </summary>
		public cField CustomersID, CustomersCallType, CustomersProduct, CustomersCampaign, CustomersOrigin, CustomersGender, CustomersTitle, CustomersFirstname, CustomersLastname, CustomersBirthDate, CustomersStreet, CustomersZipCode, CustomersState, CustomersCountry, CustomersAreaCode, CustomersPhone, CustomersPhoneNumber, CustomersEmail, CustomersPass, CustomersBankName, CustomersBankCode, CustomersAccountNumber, CustomersAccountOwner, CustomersIDNumber, CustomersIDCity, CustomersIDDate, CustomersHasDog, CustomersDogsName, CustomersLotto, CustomersIsLocked, CustomersArchive, CustomersWashed, CustomersAddedDate, CustomersLastIP, CustomersCallcenter, CustomersCCAdmin, CustomersAGAgent, CustomersAGResult, CustomersAGCallDate, CustomersAGCallTime, CustomersAGAgainDate, CustomersAGAgainTime, CustomersAGRemarks, CustomersQCAgent, CustomersQCResult, CustomersQCCallDate, CustomersQCCallTime, CustomersQCAgainDate, CustomersQCAgainTime, CustomersQCRemarks, CustomersVoiceFile, CustomersVoiceFile2, CustomersBookDate, CustomersCancelDate, CustomersPayAmount, CustomersPayMonthPeriod, CustomersBankOK, CustomersOpenedBy, CustomersOpenDateTime, CustomersModifiedBy, CustomersModifiedDateTime;

		/// <summary>
		/// The plain table passes Customers and [Customers] and shares the field setup below with
		/// the views.
		/// </summary>
		public cCustomers(XTR7Page page) : this(page, "Customers", "[Customers]") { }

		// The views over Customers show its rows under their own names
		protected cCustomers(XTR7Page page, string tableVar, string tableFrom) : base(page, tableVar, tableFrom) {
			CustomersID = AddField("CustomersID", EW_DATATYPE_NUMBER, -1);
			CustomersCallType = AddField("CustomersCallType", EW_DATATYPE_NUMBER, -1);
			CustomersProduct = AddField("CustomersProduct", EW_DATATYPE_STRING, -1);
			CustomersCampaign = AddField("CustomersCampaign", EW_DATATYPE_NUMBER, -1);
			CustomersOrigin = AddField("CustomersOrigin", EW_DATATYPE_STRING, -1);
			CustomersGender = AddField("CustomersGender", EW_DATATYPE_NUMBER, -1);
			CustomersTitle = AddField("CustomersTitle", EW_DATATYPE_STRING, -1);
			CustomersFirstname = AddField("CustomersFirstname", EW_DATATYPE_STRING, -1);
			CustomersLastname = AddField("CustomersLastname", EW_DATATYPE_STRING, -1);
			CustomersBirthDate = AddField("CustomersBirthDate", EW_DATATYPE_DATE, 7);
			CustomersStreet = AddField("CustomersStreet", EW_DATATYPE_STRING, -1);
			CustomersZipCode = AddField("CustomersZipCode", EW_DATATYPE_STRING, -1);
			CustomersState = AddField("CustomersState", EW_DATATYPE_STRING, -1);
			CustomersCountry = AddField("CustomersCountry", EW_DATATYPE_STRING, -1);
			CustomersAreaCode = AddField("CustomersAreaCode", EW_DATATYPE_STRING, -1);
			CustomersPhone = AddField("CustomersPhone", EW_DATATYPE_STRING, -1);
			CustomersPhoneNumber = AddField("CustomersPhoneNumber", EW_DATATYPE_STRING, -1);
			CustomersEmail = AddField("CustomersEmail", EW_DATATYPE_STRING, -1);
			CustomersPass = AddField("CustomersPass", EW_DATATYPE_STRING, -1);
			CustomersBankName = AddField("CustomersBankName", EW_DATATYPE_STRING, -1);
			CustomersBankCode = AddField("CustomersBankCode", EW_DATATYPE_STRING, -1);
			CustomersAccountNumber = AddField("CustomersAccountNumber", EW_DATATYPE_STRING, -1);
			CustomersAccountOwner = AddField("CustomersAccountOwner", EW_DATATYPE_STRING, -1);
			CustomersIDNumber = AddField("CustomersIDNumber", EW_DATATYPE_STRING, -1);
			CustomersIDCity = AddField("CustomersIDCity", EW_DATATYPE_STRING, -1);
			CustomersIDDate = AddField("CustomersIDDate", EW_DATATYPE_DATE, 7);
			CustomersHasDog = AddField("CustomersHasDog", EW_DATATYPE_BOOLEAN, -1);
			CustomersDogsName = AddField("CustomersDogsName", EW_DATATYPE_STRING, -1);
			CustomersLotto = AddField("CustomersLotto", EW_DATATYPE_STRING, -1);
			CustomersIsLocked = AddField("CustomersIsLocked", EW_DATATYPE_BOOLEAN, -1);
			CustomersArchive = AddField("CustomersArchive", EW_DATATYPE_BOOLEAN, -1);
			CustomersWashed = AddField("CustomersWashed", EW_DATATYPE_BOOLEAN, -1);
			CustomersAddedDate = AddField("CustomersAddedDate", EW_DATATYPE_DATE, 7);
			CustomersLastIP = AddField("CustomersLastIP", EW_DATATYPE_STRING, -1);
			CustomersCallcenter = AddField("CustomersCallcenter", EW_DATATYPE_NUMBER, -1);
			CustomersCCAdmin = AddField("CustomersCCAdmin", EW_DATATYPE_NUMBER, -1);
			CustomersAGAgent = AddField("CustomersAGAgent", EW_DATATYPE_NUMBER, -1);
			CustomersAGResult = AddField("CustomersAGResult", EW_DATATYPE_NUMBER, -1);
			CustomersAGCallDate = AddField("CustomersAGCallDate", EW_DATATYPE_DATE, 7);
			CustomersAGCallTime = AddField("CustomersAGCallTime", EW_DATATYPE_TIME, 3);
			CustomersAGAgainDate = AddField("CustomersAGAgainDate", EW_DATATYPE_DATE, 7);
			CustomersAGAgainTime = AddField("CustomersAGAgainTime", EW_DATATYPE_TIME, 3);
			CustomersAGRemarks = AddField("CustomersAGRemarks", EW_DATATYPE_MEMO, -1);
			CustomersQCAgent = AddField("CustomersQCAgent", EW_DATATYPE_NUMBER, -1);
			CustomersQCResult = AddField("CustomersQCResult", EW_DATATYPE_NUMBER, -1);
			CustomersQCCallDate = AddField("CustomersQCCallDate", EW_DATATYPE_DATE, 7);
			CustomersQCCallTime = AddField("CustomersQCCallTime", EW_DATATYPE_TIME, 3);
			CustomersQCAgainDate = AddField("CustomersQCAgainDate", EW_DATATYPE_DATE, 7);
			CustomersQCAgainTime = AddField("CustomersQCAgainTime", EW_DATATYPE_TIME, 3);
			CustomersQCRemarks = AddField("CustomersQCRemarks", EW_DATATYPE_MEMO, -1);
			// The two voice files are BLOB fields whose content RenderListRow never shows.
			CustomersVoiceFile = AddField("CustomersVoiceFile", EW_DATATYPE_BLOB, -1);
			CustomersVoiceFile2 = AddField("CustomersVoiceFile2", EW_DATATYPE_BLOB, -1);
			CustomersBookDate = AddField("CustomersBookDate", EW_DATATYPE_DATE, 7);
			CustomersCancelDate = AddField("CustomersCancelDate", EW_DATATYPE_DATE, 7);
			CustomersPayAmount = AddField("CustomersPayAmount", EW_DATATYPE_NUMBER, -1);
			CustomersPayMonthPeriod = AddField("CustomersPayMonthPeriod", EW_DATATYPE_NUMBER, -1);
			CustomersBankOK = AddField("CustomersBankOK", EW_DATATYPE_NUMBER, -1);
			CustomersOpenedBy = AddField("CustomersOpenedBy", EW_DATATYPE_NUMBER, -1);
			CustomersOpenDateTime = AddField("CustomersOpenDateTime", EW_DATATYPE_DATE, 11);
			CustomersModifiedBy = AddField("CustomersModifiedBy", EW_DATATYPE_NUMBER, -1);
			CustomersModifiedDateTime = AddField("CustomersModifiedDateTime", EW_DATATYPE_DATE, 11);
			// Both voice fields upload into the same folder, App_Upload\VoiceFiles.
			CustomersVoiceFile.UploadPath = "App_Upload\\VoiceFiles";
			CustomersVoiceFile2.UploadPath = "App_Upload\\VoiceFiles";
			KeyFields.Add(CustomersID);
			// Ownership goes by CustomersCCAdmin, not by the agent columns, and the views inherit
			// this.
			UserIDField = CustomersCCAdmin;
		}

		// Master and detail filters; the page puts the escaped key in place of @Name@, inside quotes
		public string SqlMasterFilter_Callcenters { get { return "[CallcentersID] = '@CallcentersID@'"; } }
		/// <summary>
		/// The detail side of both links is a Customers column: CustomersCallcenter for Callcenters
		/// and CustomersCallType for CallTypes.
		/// </summary>
		public string SqlDetailFilter_Callcenters { get { return "[CustomersCallcenter] = '@CustomersCallcenter@'"; } }
		public string SqlMasterFilter_CallTypes { get { return "[CallTypesID] = '@CallTypesID@'"; } }
		public string SqlDetailFilter_CallTypes { get { return "[CustomersCallType] = '@CustomersCallType@'"; } }

		// User ID filter of the master table (call types have no owner)
		public string AddMasterUserIDFilter(string filter, string masterTable) {
			cTable master = null;
			// Only Callcenters builds a master object; CallTypes, null or any other name returns
			// filter unchanged.
			if (masterTable == "Callcenters") master = new cCallcenters(Page);
			return (master != null) ? master.AddUserIDFilter(filter) : filter;
		}

		// Query string of a link to the list, with the table token where used
		public string UrlParm(string parm) {
			// With tokens off, parm comes back as it is. With them on, UrlParm("cmd=reset") gives
			// t=Customers&cmd=reset and UrlParm("") gives t=Customers. In a view, TableVar carries
			// the view's name, e.g. t=AddressPool.
			if (!UseTokenInUrl) return parm;
			return "t=" + TableVar + ((parm != "") ? "&" + parm : "");
		}

		// Display of the master row: dates yyyymmdd and times hhmmss formatted, 0 shown empty
		public void RenderListRow() {
			Row_Rendering();
			// Every field registered in the constructor gets a view value chosen by its data type
			// and a cleared link.
			foreach (cField f in Fields) {
				object v = f.CurrentValue;
				if (f.FldDataType == EW_DATATYPE_DATE) {
					// An empty date or a stored 0 shows as blank instead of being formatted; other
					// values use the field's own date format.
					f.ViewValue = (ew_Empty(v) || ew_SameStr(v, "0")) ? "" : ew_FormatDateTime(v, f.FldDateTimeFormat);
				} else if (f.FldDataType == EW_DATATYPE_TIME) {
					// Times are only checked for empty, so a time value of 0 is still formatted.
					f.ViewValue = ew_Empty(v) ? "" : ew_FormatTime(v, f.FldDateTimeFormat);
				} else if (f.FldDataType == EW_DATATYPE_BOOLEAN) {
					string s = ew_ConvertToBool(v) ? "Yes" : "No";
					// The Yes or No phrase goes through Language when one exists; otherwise the
					// English word is shown.
					f.ViewValue = (Language != null) ? Language.Phrase(s) : s;
				} else if (f.FldDataType == EW_DATATYPE_BLOB) {
					// BLOB content is never placed in the view.
					f.ViewValue = "";
				} else {
					// Numbers, strings and memos are shown as stored.
					f.ViewValue = v;
				}
				f.HrefValue = "";
			}
			Row_Rendered();
		}

		// A record shown for editing is marked as opened by the current user
		public void EditRowOnEnter(int id) {
			// Records the current user as opener, with the server's local DateTime.Now. The update
			// has no condition on an existing opener, so the ID of the last caller is the one that
			// stays.
			Page.Conn.ExecuteParams("UPDATE [Customers] SET [CustomersOpenedBy] = ?, [CustomersOpenDateTime] = ? WHERE [CustomersID] = ?", ew_ConvertToInt(CurrentUserID()), DateTime.Now, id);
		}

		// The record is free again for editing
		public void CloseOpenRecord(int id) {
			// Clears both the opener, to 0, and the open time, to NULL, for this one ID; an ID
			// with no row changes nothing.
			Page.Conn.ExecuteParams("UPDATE [Customers] SET [CustomersOpenedBy] = 0, [CustomersOpenDateTime] = NULL WHERE [CustomersID] = ?", id);
		}

		// Quality history: one QCCall row for the check, dated now
		public void UpdateQCHistory(int callcenter, int result, string product, int campaign, int agAgent, int agDate, int agent, int customer, int admin, string remarks, int bookDate, string voiceFile, string voiceFile2) {
			// The call type is not a parameter: a subquery reads it from the customer's own row.
			// That is why customer is passed twice, first for QCCallCustomer and then for the
			// subquery. The arguments follow the ? placeholders in order, so a new column needs
			// its value at the same position. A null product or null remarks are stored as empty
			// strings, empty voice file names as NULL, and the current date and time as integers.
			Page.Conn.ExecuteParams("INSERT INTO [QCCall] ([QCCallCustomer], [QCCallCallType], [QCCallCallcenter], [QCCallCampaign], [QCCallProduct], [QCCallAGAgent], [QCCallAGDate], [QCCallAgent], [QCCallAdmin], [QCCallResult], [QCCallDate], [QCCallTime], [QCCallBookDate], [QCCallRemarks], [QCCallVoiceFile], [QCCallVoiceFile2]) VALUES (?, (SELECT [CustomersCallType] FROM [Customers] WHERE [CustomersID] = ?), ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
				customer, customer, callcenter, campaign, product ?? "", agAgent, agDate, agent, admin, result, ew_ConvertToInt(ew_CurrentDate()), ew_ConvertToInt(ew_CurrentTime()), bookDate, remarks ?? "",
				ew_Empty(voiceFile) ? (object)DBNull.Value : voiceFile, ew_Empty(voiceFile2) ? (object)DBNull.Value : voiceFile2);
		}

		// Whether another record with this phone number and product is already OK (AG result 1)
		public bool CheckPresentOK(string phoneNumber, int id, string product) {
			// Counts other rows (CustomersID <> id) with the same phone number and product whose
			// AG result is 1. For example, checking record 10 while record 12 has that phone,
			// product and result 1 gives a count of 1, so true. A null product is compared as an
			// empty string.
			OdbcCommand cmd = Page.Conn.GetCommand("SELECT COUNT(*) FROM [Customers] WHERE [CustomersPhoneNumber] = ? AND [CustomersProduct] = ? AND [CustomersAGResult] = 1 AND [CustomersID] <> ?");
			cmd.Parameters.AddWithValue("p1", phoneNumber);
			cmd.Parameters.AddWithValue("p2", product ?? "");
			// ODBC binds the ? marks by position, so p1, p2 and p3 must be added in this order;
			// their names are ignored.
			cmd.Parameters.AddWithValue("p3", id);
			return ew_ConvertToInt(cmd.ExecuteScalar()) > 0;
		}
	}
}
