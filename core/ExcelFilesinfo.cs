/*
 * Describes the ExcelFiles table to the shared table code, with seven fields, ExcelFilesID as key
 * and ExcelFilesAdmin as user ID field. Before a row is inserted or updated, the bytes and content
 * type of the ExcelFilesName upload are copied into the content and type columns, so the file is
 * stored with the record.
 */
using System;
using System.Collections.Specialized;

public partial class XTR7_CallcentermaskeCY
{
	public cExcelFiles ExcelFiles;

	// Uploaded address files for the import
	public class cExcelFiles : cTable
	{
		public cField ExcelFilesID, ExcelFilesName, ExcelFilesType, ExcelFilesContent, ExcelFilesDescription, ExcelFilesDate, ExcelFilesAdmin;

		public cExcelFiles(XTR7Page page) : base(page, "ExcelFiles", "[ExcelFiles]") {
			ExcelFilesID = AddField("ExcelFilesID", EW_DATATYPE_NUMBER, -1);
			ExcelFilesName = AddField("ExcelFilesName", EW_DATATYPE_STRING, -1);
			ExcelFilesName.UploadPath = "App_Upload\\ExcelFiles";
			ExcelFilesType = AddField("ExcelFilesType", EW_DATATYPE_STRING, -1);
			ExcelFilesContent = AddField("ExcelFilesContent", EW_DATATYPE_BLOB, -1);
			ExcelFilesDescription = AddField("ExcelFilesDescription", EW_DATATYPE_STRING, -1);
			ExcelFilesDate = AddField("ExcelFilesDate", EW_DATATYPE_DATE, 7);
			ExcelFilesAdmin = AddField("ExcelFilesAdmin", EW_DATATYPE_NUMBER, -1);
			KeyFields.Add(ExcelFilesID);
			UserIDField = ExcelFilesAdmin;
		}

		// The uploaded file is kept in the row as well, for the content view; a removed file leaves none
		public override bool Row_Inserting(ref OrderedDictionary rsnew) {
			// Only a byte array counts as a new file; any other upload value leaves content and
			// type in rsnew as they were.
			if (ExcelFilesName.Upload.Value is byte[]) {
				rsnew["ExcelFilesContent"] = ExcelFilesName.Upload.Value;
				rsnew["ExcelFilesType"] = ExcelFilesName.Upload.ContentType;
			}
			return true;
		}
		public override bool Row_Updating(OrderedDictionary rsold, ref OrderedDictionary rsnew) {
			// Action "2" clears content and type first; the insert hook may then refill them from
			// new bytes, and its result, true in every case, is returned.
			if (ExcelFilesName.Upload.Action == "2") rsnew["ExcelFilesContent"] = rsnew["ExcelFilesType"] = DBNull.Value;
			return Row_Inserting(ref rsnew);
		}
	}
}
