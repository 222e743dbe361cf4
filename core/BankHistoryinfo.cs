/*
 * Maps the BankHistory table: one row per bank result of a customer, with its call centre,
 * campaign, call type, product, agent, admin, bank and status. It only registers the fields and
 * the key; it sets no user ID field.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cBankHistory BankHistory;

	// Bank results of customers
	public class cBankHistory : cTable
	{
		/// <summary>
		/// The constructor binds each name to its column; BankHistoryReason is a memo, and the AG
		/// and end dates are date fields.
		/// </summary>
		public cField BankHistoryID, BankHistoryCustomer, BankHistoryCallcenter, BankHistoryCampaign, BankHistoryCallType, BankHistoryProduct, BankHistoryAgent, BankHistoryAdmin, BankHistoryBank, BankHistoryStatus, BankHistoryReason, BankHistoryAGDate, BankHistoryEndDate;

		public cBankHistory(XTR7Page page) : base(page, "BankHistory", "[BankHistory]") {
			BankHistoryID = AddField("BankHistoryID", EW_DATATYPE_NUMBER, -1);
			BankHistoryCustomer = AddField("BankHistoryCustomer", EW_DATATYPE_NUMBER, -1);
			BankHistoryCallcenter = AddField("BankHistoryCallcenter", EW_DATATYPE_NUMBER, -1);
			BankHistoryCampaign = AddField("BankHistoryCampaign", EW_DATATYPE_NUMBER, -1);
			BankHistoryCallType = AddField("BankHistoryCallType", EW_DATATYPE_NUMBER, -1);
			BankHistoryProduct = AddField("BankHistoryProduct", EW_DATATYPE_STRING, -1);
			BankHistoryAgent = AddField("BankHistoryAgent", EW_DATATYPE_NUMBER, -1);
			BankHistoryAdmin = AddField("BankHistoryAdmin", EW_DATATYPE_NUMBER, -1);
			BankHistoryBank = AddField("BankHistoryBank", EW_DATATYPE_NUMBER, -1);
			BankHistoryStatus = AddField("BankHistoryStatus", EW_DATATYPE_NUMBER, -1);
			BankHistoryReason = AddField("BankHistoryReason", EW_DATATYPE_MEMO, -1);
			BankHistoryAGDate = AddField("BankHistoryAGDate", EW_DATATYPE_DATE, 7);
			BankHistoryEndDate = AddField("BankHistoryEndDate", EW_DATATYPE_DATE, 7);
			// BankHistoryID alone is the key, so one ID addresses one bank result.
			KeyFields.Add(BankHistoryID);
		}
	}
}
