using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Odbc;
using System.Text;
using System.Web;

// Helpers that the views call

public partial class XTR7_CallcentermaskeCY
{
	// Export of a list whose page has no ExportData of its own: every row of the recordset,
	// rendered by the page, sent alone as csv, excel, word, html or xml; the response ends here.
	// csv, excel and word are utf-8 attachments named after the table and start with a byte order
	// mark; excel, word and html start with a meta line naming utf-8, unless metaLine is false
	public static void ew_ExportList(cTable table, cField[] cols, OdbcDataReader rs, Action<OdbcDataReader> renderRow, bool metaLine = true) {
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
			string ext = (export == "csv") ? "csv" : (export == "excel") ? "xls" : (export == "word") ? "doc" : "";
			if (ext != "") {
				r.ContentType = ((export == "csv") ? "application/csv" : (export == "excel") ? "application/vnd.ms-excel" : "application/vnd.ms-word") + ";charset=utf-8";
				r.AddHeader("Content-Disposition", "attachment; filename=" + file + "." + ext);
				r.BinaryWrite(new byte[] { 0xEF, 0xBB, 0xBF });
			}
			if (export != "csv" && metaLine) r.Write("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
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

	// <option>s of a lookup edit value (rows of value "0", label "1") with the current value selected;
	// the current value is kept as an option when the list does not hold it
	public static string ew_SelectOptions(object editValue, object current) {
		StringBuilder sb = new StringBuilder();
		string cur = Convert.ToString(current);
		bool found = false;
		ArrayList list = editValue as ArrayList;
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

	// Check boxes of a lookup edit value, those in the comma-separated current value checked
	public static string ew_CheckOptions(string name, object editValue, object current) {
		StringBuilder sb = new StringBuilder();
		List<string> cur = new List<string>(Convert.ToString(current).Split(','));
		if (editValue is ArrayList)
			foreach (OrderedDictionary o in (ArrayList)editValue)
				sb.Append("<label><input type=\"checkbox\" name=\"" + name + "\" value=\"" + ew_HtmlEncode(o[0]) + "\"" + (cur.Contains(Convert.ToString(o[0])) ? " checked" : "") + " />" + ew_HtmlEncode(o[1]) + "</label> ");
		return sb.ToString();
	}
}
