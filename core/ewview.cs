using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Odbc;
using System.Text;
using System.Web;

// Helpers that the views call

public partial class XTR7_CallcentermaskeCY
{
	// Export of a list whose page has no ExportData of its own: every row of the recordset,
	// rendered by the page, sent alone as csv, excel, word, html or xml; the response ends here
	public static void ew_ExportList(cTable table, cField[] cols, OdbcDataReader rs, Action<OdbcDataReader> renderRow) {
		HttpResponse r = HttpContext.Current.Response;
		string export = table.Export, file = table.TableVar;
		r.Clear();
		if (export == "xml") {
			cXMLDocument doc = new cXMLDocument();
			while (rs != null && rs.Read()) {
				renderRow(rs);
				doc.AddRow();
				foreach (cField f in cols) doc.AddField(f.FldName, f.ExportValue(export, table.ExportOriginalValue));
			}
			doc.Output();
		} else {
			if (export == "csv") {
				r.ContentType = "application/csv";
				r.AddHeader("Content-Disposition", "attachment; filename=" + file + ".csv");
			} else if (export == "excel") {
				r.ContentType = "application/vnd.ms-excel";
				r.AddHeader("Content-Disposition", "attachment; filename=" + file + ".xls");
			} else if (export == "word") {
				r.ContentType = "application/vnd.ms-word";
				r.AddHeader("Content-Disposition", "attachment; filename=" + file + ".doc");
			}
			if (export != "csv") r.Write("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
			r.Write(ew_ExportHeader(export));
			string line = "";
			foreach (cField f in cols) ew_ExportAddValue(ref line, f.ExportCaption, export, "");
			r.Write(ew_ExportLine(line, export, ""));
			while (rs != null && rs.Read()) {
				renderRow(rs);
				line = "";
				foreach (cField f in cols) ew_ExportAddValue(ref line, f.ExportValue(export, table.ExportOriginalValue), export, "");
				r.Write(ew_ExportLine(line, export, ""));
			}
			r.Write(ew_ExportFooter(export));
		}
		if (rs != null) rs.Close();
		ew_End();
	}

	// A list cell: the view value, linked where the row gave the field a link
	public static string ew_ListCell(cField fld) {
		string v = Convert.ToString(fld.ViewValue), href = Convert.ToString(fld.HrefValue);
		return (href != "") ? "<a href=\"" + ew_HtmlEncode(href) + "\">" + v + "</a>" : v;
	}

	// Options of a select whose edit value is a list of (value "0", label "1") pairs; the current
	// value is kept as an option when the list does not hold it
	public static string ew_SelectOptions(cField fld) {
		StringBuilder sb = new StringBuilder();
		string cur = Convert.ToString(fld.CurrentValue);
		bool found = false;
		ArrayList list = fld.EditValue as ArrayList;
		if (list != null) {
			foreach (OrderedDictionary o in list) {
				string v = (o.Count > 0) ? Convert.ToString(o[0]) : "";
				bool sel = ew_SameStr(v, cur);
				found |= sel;
				sb.Append("<option value=\"" + ew_HtmlEncode(v) + "\"" + (sel ? " selected" : "") + ">" + ew_HtmlEncode((o.Count > 1) ? o[1] : v) + "</option>");
			}
		}
		if (!found && cur != "") sb.Append("<option value=\"" + ew_HtmlEncode(cur) + "\" selected>" + ew_HtmlEncode(cur) + "</option>");
		return sb.ToString();
	}
}
