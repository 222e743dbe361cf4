/*
 * Maps the table of uploaded blacklist files, keyed by BlacklistFilesID and owned through
 * BlacklistFilesAdmin.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cBlacklistFiles BlacklistFiles;

	// Uploaded files of blocked phone numbers
	public class cBlacklistFiles : cTable
	{
		public cField BlacklistFilesID, BlacklistFilesName, BlacklistFilesDescription, BlacklistFilesDate, BlacklistFilesAdmin;

		public cBlacklistFiles(XTR7Page page) : base(page, "BlacklistFiles", "[BlacklistFiles]") {
			BlacklistFilesID = AddField("BlacklistFilesID", EW_DATATYPE_NUMBER, -1);
			BlacklistFilesName = AddField("BlacklistFilesName", EW_DATATYPE_STRING, -1);
			// The escaped backslash gives the relative folder App_Upload\BlacklistFiles for files
			// uploaded through this field; it is set right after the field is created.
			BlacklistFilesName.UploadPath = "App_Upload\\BlacklistFiles";
			BlacklistFilesDescription = AddField("BlacklistFilesDescription", EW_DATATYPE_STRING, -1);
			BlacklistFilesDate = AddField("BlacklistFilesDate", EW_DATATYPE_DATE, 7);
			BlacklistFilesAdmin = AddField("BlacklistFilesAdmin", EW_DATATYPE_NUMBER, -1);
			KeyFields.Add(BlacklistFilesID);
			UserIDField = BlacklistFilesAdmin;
		}
	}
}
