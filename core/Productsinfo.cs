/*
 * Registers the Products table with the shared table code: seven fields keyed by ProductsID, with
 * numeric price and commission, an active flag and the call centres kept as one string.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cProducts Products;

	// Products and the call centres that sell them
	public class cProducts : cTable
	{
		public cField ProductsID, ProductsName, ProductsCode, ProductsPrice, ProductsCommission, ProductsActive, ProductsCallcenters;

		public cProducts(XTR7Page page) : base(page, "Products", "[Products]") {
			ProductsID = AddField("ProductsID", EW_DATATYPE_NUMBER, -1);
			ProductsName = AddField("ProductsName", EW_DATATYPE_STRING, -1);
			ProductsCode = AddField("ProductsCode", EW_DATATYPE_STRING, -1);
			ProductsPrice = AddField("ProductsPrice", EW_DATATYPE_NUMBER, -1);
			ProductsCommission = AddField("ProductsCommission", EW_DATATYPE_NUMBER, -1);
			ProductsActive = AddField("ProductsActive", EW_DATATYPE_BOOLEAN, -1);
			ProductsCallcenters = AddField("ProductsCallcenters", EW_DATATYPE_STRING, -1);
			// Only the ID identifies a product; ProductsCode is not part of the key.
			KeyFields.Add(ProductsID);
		}
	}
}
