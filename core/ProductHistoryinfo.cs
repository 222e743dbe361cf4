/*
 * Registers the ProductHistory table with the shared table code, so pages can list and edit the
 * sale records that link a customer, a call centre and a product string with a date and an admin.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cProductHistory ProductHistory;

	// Products sold to customers
	public class cProductHistory : cTable
	{
		public cField ProductHistoryID, ProductHistoryCustomer, ProductHistoryCallcenter, ProductHistoryProduct, ProductHistoryDate, ProductHistoryAdmin;

		public cProductHistory(XTR7Page page) : base(page, "ProductHistory", "[ProductHistory]") {
			ProductHistoryID = AddField("ProductHistoryID", EW_DATATYPE_NUMBER, -1);
			ProductHistoryCustomer = AddField("ProductHistoryCustomer", EW_DATATYPE_NUMBER, -1);
			ProductHistoryCallcenter = AddField("ProductHistoryCallcenter", EW_DATATYPE_NUMBER, -1);
			ProductHistoryProduct = AddField("ProductHistoryProduct", EW_DATATYPE_STRING, -1);
			// The 7 is the same number that ew_FormatDateTime maps to dd.MM.yyyy.
			ProductHistoryDate = AddField("ProductHistoryDate", EW_DATATYPE_DATE, 7);
			ProductHistoryAdmin = AddField("ProductHistoryAdmin", EW_DATATYPE_NUMBER, -1);
			// A row is addressed by its ID alone.
			KeyFields.Add(ProductHistoryID);
		}
	}
}
