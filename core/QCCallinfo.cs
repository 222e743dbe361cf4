/*
 * Registers the QCCall table with the shared table code: seventeen fields keyed by QCCallID,
 * QCCallAdmin as user ID field, and two voice-file blobs that upload into App_Upload\VoiceFiles.
 * The filter properties give, for each of three masters, the condition on the master's CustomersID
 * and the matching condition on this table's QCCallCustomer. AddMasterUserIDFilter picks the
 * master by name and passes the filter through that master's user ID filter.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cQCCall QCCall;

	// Quality checks (QC history)
	public class cQCCall : cTable
	{
		public cField QCCallID, QCCallCustomer, QCCallCallType, QCCallCallcenter, QCCallCampaign, QCCallProduct, QCCallAGAgent, QCCallAGDate, QCCallAgent, QCCallAdmin, QCCallResult, QCCallDate, QCCallTime, QCCallBookDate, QCCallRemarks, QCCallVoiceFile, QCCallVoiceFile2;

		public cQCCall(XTR7Page page) : base(page, "QCCall", "[QCCall]") {
			QCCallID = AddField("QCCallID", EW_DATATYPE_NUMBER, -1);
			QCCallCustomer = AddField("QCCallCustomer", EW_DATATYPE_NUMBER, -1);
			QCCallCallType = AddField("QCCallCallType", EW_DATATYPE_NUMBER, -1);
			QCCallCallcenter = AddField("QCCallCallcenter", EW_DATATYPE_NUMBER, -1);
			QCCallCampaign = AddField("QCCallCampaign", EW_DATATYPE_NUMBER, -1);
			QCCallProduct = AddField("QCCallProduct", EW_DATATYPE_STRING, -1);
			QCCallAGAgent = AddField("QCCallAGAgent", EW_DATATYPE_NUMBER, -1);
			QCCallAGDate = AddField("QCCallAGDate", EW_DATATYPE_DATE, 7);
			QCCallAgent = AddField("QCCallAgent", EW_DATATYPE_NUMBER, -1);
			QCCallAdmin = AddField("QCCallAdmin", EW_DATATYPE_NUMBER, -1);
			QCCallResult = AddField("QCCallResult", EW_DATATYPE_NUMBER, -1);
			QCCallDate = AddField("QCCallDate", EW_DATATYPE_DATE, 7);
			// Format 3 is the time format; ew_FormatDateTime prints it as HH:mm:ss.
			QCCallTime = AddField("QCCallTime", EW_DATATYPE_TIME, 3);
			QCCallBookDate = AddField("QCCallBookDate", EW_DATATYPE_DATE, 7);
			QCCallRemarks = AddField("QCCallRemarks", EW_DATATYPE_MEMO, -1);
			QCCallVoiceFile = AddField("QCCallVoiceFile", EW_DATATYPE_BLOB, -1);
			QCCallVoiceFile2 = AddField("QCCallVoiceFile2", EW_DATATYPE_BLOB, -1);
			// Both voice files share one upload folder under the App_Upload root that
			// EW_UPLOAD_DEST_PATH also names.
			QCCallVoiceFile.UploadPath = "App_Upload\\VoiceFiles";
			QCCallVoiceFile2.UploadPath = "App_Upload\\VoiceFiles";
			KeyFields.Add(QCCallID);
			UserIDField = QCCallAdmin;
		}

		// Master and detail filters; the page puts the escaped key in place of @Name@, inside quotes
		public string SqlMasterFilter_QualityVorlagen { get { return "[CustomersID] = '@CustomersID@'"; } }
		/// <summary>
		/// Every detail filter ties QCCallCustomer to the key of the master customer view.
		/// </summary>
		public string SqlDetailFilter_QualityVorlagen { get { return "[QCCallCustomer] = '@QCCallCustomer@'"; } }
		public string SqlMasterFilter_QualityCall { get { return "[CustomersID] = '@CustomersID@'"; } }
		public string SqlDetailFilter_QualityCall { get { return "[QCCallCustomer] = '@QCCallCustomer@'"; } }
		public string SqlMasterFilter_Customers { get { return "[CustomersID] = '@CustomersID@'"; } }
		public string SqlDetailFilter_Customers { get { return "[QCCallCustomer] = '@QCCallCustomer@'"; } }

		// User ID filter of the master table
		public string AddMasterUserIDFilter(string filter, string masterTable) {
			// A new master object is built on every call; the three known names are all views over
			// Customers.
			cTable master = null;
			if (masterTable == "QualityVorlagen") master = new cQualityVorlagen(Page);
			if (masterTable == "QualityCall") master = new cQualityCall(Page);
			if (masterTable == "Customers") master = new cCustomers(Page);
			// An unknown master name returns the filter unchanged; otherwise the result is
			// whatever that master's AddUserIDFilter returns.
			return (master != null) ? master.AddUserIDFilter(filter) : filter;
		}
	}
}
