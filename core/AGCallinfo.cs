/*
 * Maps the AGCall table of agent calls. The constructor registers each column with its data type,
 * keys rows by AGCallID and sets AGCallAdmin as the user ID field. The filter pairs link AGCall as
 * the detail of customer-based masters. AddMasterUserIDFilter applies the chosen master's own user
 * ID filter.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cAGCall AGCall;

	// Calls of the agents (AG history)
	public class cAGCall : cTable
	{
		public cField AGCallID, AGCallCustomer, AGCallType, AGCallCallcenter, AGCallCampaign, AGCallProduct, AGCallAgent, AGCallAdmin, AGCallResult, AGCallDate, AGCallTime, AGCallRemarks;

		public cAGCall(XTR7Page page) : base(page, "AGCall", "[AGCall]") {
			AGCallID = AddField("AGCallID", EW_DATATYPE_NUMBER, -1);
			AGCallCustomer = AddField("AGCallCustomer", EW_DATATYPE_NUMBER, -1);
			AGCallType = AddField("AGCallType", EW_DATATYPE_NUMBER, -1);
			AGCallCallcenter = AddField("AGCallCallcenter", EW_DATATYPE_NUMBER, -1);
			AGCallCampaign = AddField("AGCallCampaign", EW_DATATYPE_NUMBER, -1);
			AGCallProduct = AddField("AGCallProduct", EW_DATATYPE_STRING, -1);
			AGCallAgent = AddField("AGCallAgent", EW_DATATYPE_NUMBER, -1);
			AGCallAdmin = AddField("AGCallAdmin", EW_DATATYPE_NUMBER, -1);
			AGCallResult = AddField("AGCallResult", EW_DATATYPE_NUMBER, -1);
			AGCallDate = AddField("AGCallDate", EW_DATATYPE_DATE, 7);
			AGCallTime = AddField("AGCallTime", EW_DATATYPE_TIME, 3);
			AGCallRemarks = AddField("AGCallRemarks", EW_DATATYPE_MEMO, -1);
			KeyFields.Add(AGCallID);
			// Ownership goes by AGCallAdmin, not by AGCallAgent.
			UserIDField = AGCallAdmin;
		}

		// Master and detail filters; the page puts the escaped key in place of @Name@, inside quotes
		public string SqlMasterFilter_AGOKKunden { get { return "[CustomersID] = '@CustomersID@'"; } }
		/// <summary>
		/// Each of the five pairs matches CustomersID on the master side to AGCallCustomer on this
		/// side; they differ only in the master name.
		/// </summary>
		public string SqlDetailFilter_AGOKKunden { get { return "[AGCallCustomer] = '@AGCallCustomer@'"; } }
		public string SqlMasterFilter_NeueVorlagen { get { return "[CustomersID] = '@CustomersID@'"; } }
		public string SqlDetailFilter_NeueVorlagen { get { return "[AGCallCustomer] = '@AGCallCustomer@'"; } }
		public string SqlMasterFilter_QualityVorlagen { get { return "[CustomersID] = '@CustomersID@'"; } }
		public string SqlDetailFilter_QualityVorlagen { get { return "[AGCallCustomer] = '@AGCallCustomer@'"; } }
		public string SqlMasterFilter_QualityCall { get { return "[CustomersID] = '@CustomersID@'"; } }
		public string SqlDetailFilter_QualityCall { get { return "[AGCallCustomer] = '@AGCallCustomer@'"; } }
		public string SqlMasterFilter_Customers { get { return "[CustomersID] = '@CustomersID@'"; } }
		public string SqlDetailFilter_Customers { get { return "[AGCallCustomer] = '@AGCallCustomer@'"; } }

		// User ID filter of the master table
		public string AddMasterUserIDFilter(string filter, string masterTable) {
			// Stays null for any other master name, null included, so filter is returned
			// unchanged.
			cTable master = null;
			// Names are compared exactly, case included, and a new master object is built on every
			// call.
			if (masterTable == "AGOKKunden") master = new cAGOKKunden(Page);
			if (masterTable == "NeueVorlagen") master = new cNeueVorlagen(Page);
			if (masterTable == "QualityVorlagen") master = new cQualityVorlagen(Page);
			if (masterTable == "QualityCall") master = new cQualityCall(Page);
			if (masterTable == "Customers") master = new cCustomers(Page);
			// Only the master's user ID filter is added; AGCall's own user ID field plays no part
			// here.
			return (master != null) ? master.AddUserIDFilter(filter) : filter;
		}
	}
}
