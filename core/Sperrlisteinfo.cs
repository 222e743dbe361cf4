/*
 * Registers the Sperrliste table with the shared table code: an ID key and one phone number string
 * per row.
 */
using System;

public partial class XTR7_CallcentermaskeCY
{
	public cSperrliste Sperrliste;

	// Blocked phone numbers
	public class cSperrliste : cTable
	{
		public cField SperrlisteID, Telefonnummer;

		public cSperrliste(XTR7Page page) : base(page, "Sperrliste", "[Sperrliste]") {
			SperrlisteID = AddField("SperrlisteID", EW_DATATYPE_NUMBER, -1);
			Telefonnummer = AddField("Telefonnummer", EW_DATATYPE_STRING, -1);
			KeyFields.Add(SperrlisteID);
		}
	}
}
