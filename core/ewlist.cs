/*
 * Turns search input into SQL WHERE fragments, formats export rows as CSV lines or HTML table
 * rows, collects rows into an XML document, and renders per-row list options and a numeric pager.
 * ew_GetSearchSql either builds a BETWEEN range or joins two single-operator filters from
 * ew_SearchFilter. ew_SearchFilter relies on ew_IsValidOpr and on ew_SearchValue, which yields a
 * quoted string or a checked number. Export callers build one line through repeated
 * ew_ExportAddValue calls on a shared ref string, wrap it with ew_ExportLine, and bracket all
 * lines with ew_ExportHeader and ew_ExportFooter. cListOptions keeps its options in list order,
 * and Render follows that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Xml;

public partial class XTR7_CallcentermaskeCY
{
	// Search SQL of one field: operators =, <>, <, <=, >, >=, LIKE, NOT LIKE, STARTS WITH, BETWEEN
	public static bool ew_IsValidOpr(string opr, int dataType) {
		// Comparison operators and BETWEEN pass for every data type, while the pattern operators
		// pass only for string and memo fields; any other text, including lowercase spellings,
		// gives false because the switch compares exactly.
		switch (opr) {
			case "=": case "<>": case "<": case "<=": case ">": case ">=": case "BETWEEN": return true;
			case "LIKE": case "NOT LIKE": case "STARTS WITH": return dataType == EW_DATATYPE_STRING || dataType == EW_DATATYPE_MEMO;
		}
		return false;
	}

	static string ew_SearchValue(cField fld, string value) {
		// Number, boolean, date and time values go into the SQL unquoted, so they must parse as a
		// double: "12.5" is returned as is, and text that is not a number gives null.
		if (fld.FldDataType == EW_DATATYPE_NUMBER || fld.FldDataType == EW_DATATYPE_BOOLEAN || fld.FldDataType == EW_DATATYPE_DATE || fld.FldDataType == EW_DATATYPE_TIME) {
			double d;
			return Double.TryParse(value, out d) ? value : null;
		}
		// Every other type is written as a quoted literal after passing through ew_AdjustSql.
		return "'" + ew_AdjustSql(value) + "'";
	}

	static string ew_SearchFilter(cField fld, string value, string opr) {
		// An empty value, or an operator not allowed for the field type, gives an empty filter,
		// which ew_GetSearchSql treats as no condition.
		if (value == "" || !ew_IsValidOpr(opr, fld.FldDataType)) return "";
		// LIKE and NOT LIKE match anywhere in the value: ab on field [Name] gives [Name] LIKE
		// '%ab%' when ew_AdjustSql leaves ab unchanged.
		if (opr == "LIKE" || opr == "NOT LIKE") return fld.FldExpression + " " + opr + " '%" + ew_AdjustSql(value) + "%'";
		if (opr == "STARTS WITH") return fld.FldExpression + " LIKE '" + ew_AdjustSql(value) + "%'";
		string v = ew_SearchValue(fld, value);
		// A value that fails the numeric check becomes 0=1, which matches no row, rather than
		// dropping the condition, so searching "abc" on a number field returns an empty list.
		return (v == null) ? "0=1" : fld.FldExpression + " " + opr + " " + v;
	}

	public static string ew_GetSearchSql(ref cField fld, string value, string opr, string cond, string value2, string opr2) {
		// BETWEEN takes value and value2 as the bounds and ignores opr2 and cond; if either bound
		// is empty, the whole search is dropped. Bounds 5 and 10 on [Qty] give [Qty] BETWEEN 5 AND
		// 10.
		if (opr == "BETWEEN") {
			if (value == "" || value2 == "") return "";
			string v1 = ew_SearchValue(fld, value), v2 = ew_SearchValue(fld, value2);
			return (v1 == null || v2 == null) ? "0=1" : fld.FldExpression + " BETWEEN " + v1 + " AND " + v2;
		}
		string s1 = ew_SearchFilter(fld, value, opr), s2 = ew_SearchFilter(fld, value2, opr2);
		// Two non-empty parts are joined with OR only when cond is exactly OR, and any other cond,
		// including an empty one, joins them with AND. When one part is empty the other is
		// returned alone, and two empty parts give an empty string.
		if (s1 != "" && s2 != "") return "(" + s1 + ") " + (cond == "OR" ? "OR" : "AND") + " (" + s2 + ")";
		return (s1 != "") ? s1 : s2;
	}

	// Comma-separated values matched each on their own
	public static string ew_GetMultiSearchSql(ref cField fld, string value) {
		StringBuilder sb = new StringBuilder();
		// Each comma-separated piece becomes a contains-match joined with OR. Blank pieces are
		// skipped, but a kept piece is used untrimmed, so "a, b" searches for "a" and for " b"
		// with its leading space.
		foreach (string v in value.Split(',')) {
			if (v.Trim() == "") continue;
			sb.Append((sb.Length > 0 ? " OR " : "") + fld.FldExpression + " LIKE '%" + ew_AdjustSql(v) + "%'");
		}
		return sb.ToString();
	}

	public static void ew_AddFilter(ref string where, string filter) {
		// An empty filter leaves where unchanged. Otherwise both sides are parenthesised before
		// AND, so an OR inside either side keeps its grouping.
		if (ew_Empty(filter)) return;
		where = ew_Empty(where) ? filter : "(" + where + ") AND (" + filter + ")";
	}

	// Export: csv, or an HTML table for html, excel and word
	public static string ew_ExportHeader(string export) { return (export == "csv") ? "" : "<table border=\"1\">"; }
	public static string ew_ExportFooter(string export) { return (export == "csv") ? "" : "</table>"; }
	public static void ew_ExportAddValue(ref string line, object value, string export, string styles) {
		string s = Convert.ToString(value);
		// CSV fields are always quoted, with inner quotes doubled and a comma before every field
		// but the first; a"b becomes "a""b".
		if (export == "csv") {
			line += (line != "" ? "," : "") + "\"" + s.Replace("\"", "\"\"") + "\"";
		} else {
			// Only xml export HTML-encodes the value; for html, excel and word the text is written
			// as given.
			line += "<td" + (styles != "" ? " style=\"" + styles + "\"" : "") + ">" + ((export == "xml") ? ew_HtmlEncode(s) : s) + "</td>";
		}
	}
	public static string ew_ExportLine(string line, string export, string styles) {
		// A CSV line ends with CRLF, while the other formats wrap the cells in a tr element.
		return (export == "csv") ? line + "\r\n" : "<tr" + (styles != "" ? " style=\"" + styles + "\"" : "") + ">" + line + "</tr>";
	}
	/// <summary>
	/// Builds a two-cell row of caption and value, with styles applied to the value cell only.
	/// </summary>
	public static string ew_ExportField(object caption, object value, string export, string styles) {
		string line = "";
		ew_ExportAddValue(ref line, caption, export, "");
		ew_ExportAddValue(ref line, value, export, styles);
		return ew_ExportLine(line, export, "");
	}

	// Rows written as an XML document
	public class cXMLDocument
	{
		/// <summary>
		/// Encoding is written only into the XML declaration; Output does not set the response
		/// encoding.
		/// </summary>
		public string Encoding = "utf-8";
		private XmlDocument Doc = new XmlDocument();
		private XmlElement Row;

		public cXMLDocument() { Doc.AppendChild(Doc.CreateElement("table")); }
		/// <summary>
		/// Row starts out null, so AddRow must come before the first AddField, and each AddRow
		/// redirects later fields to the new row element.
		/// </summary>
		public void AddRow() { Row = (XmlElement)Doc.DocumentElement.AppendChild(Doc.CreateElement("row")); }
		/// <summary>
		/// The field name becomes the element name and must therefore be a valid XML name;
		/// InnerText escapes the value.
		/// </summary>
		public void AddField(string name, object value) { Row.AppendChild(Doc.CreateElement(name)).InnerText = Convert.ToString(value); }
		public void Output() {
			HttpResponse r = HttpContext.Current.Response;
			r.ContentType = "text/xml";
			// The declaration is written by hand because OuterXml of a document without an
			// XmlDeclaration node does not contain one.
			r.Write("<?xml version=\"1.0\" encoding=\"" + Encoding + "\"?>" + Doc.OuterXml);
		}
	}

	// Options shown beside each row of a list (edit, delete, detail links, ...)
	public class cListOption
	{
		public string Name, Body = "", Header = "", CssStyle = "";
		public bool Visible = true, OnLeft = true;
		public cListOption(string name) { Name = name; }
	}

	public class cListOptions
	{
		public List<cListOption> Items = new List<cListOption>();
		public string CustomItem = "";

		public cListOption Add(string name) {
			cListOption o = new cListOption(name);
			Items.Add(o);
			return o;
		}
		/// <summary>
		/// Returns the first option with exactly this name, or null.
		/// </summary>
		public cListOption GetItem(string name) { return Items.Find(o => o.Name == name); }
		public void MoveItem(string name, int pos) {
			cListOption o = GetItem(name);
			if (o == null) return;
			Items.Remove(o);
			// pos is clamped against the list after the removal: MoveItem("edit", 99) with three
			// other items puts the option last, and a negative pos puts it first.
			Items.Insert(Math.Max(0, Math.Min(pos, Items.Count)), o);
		}
		public void LoadDefault() {
			// Clears every body and the custom item but keeps visibility, headers, styles and
			// order.
			CustomItem = "";
			foreach (cListOption o in Items) o.Body = "";
		}
		public void HideAllOptions() { foreach (cListOption o in Items) o.Visible = false; }

		// Cells of the visible options on one side of the row
		public string Render(string part, bool left) {
			StringBuilder sb = new StringBuilder();
			foreach (cListOption o in Items) {
				// Hidden options and options on the other side are skipped, so rendering once with
				// left true and once with false splits the options around the row's data cells.
				if (!o.Visible || o.OnLeft != left) continue;
				// The "header" part writes th cells holding Header; any other part writes td cells
				// holding Body.
				sb.Append((part == "header" ? "<th" : "<td") + (o.CssStyle != "" ? " style=\"" + o.CssStyle + "\"" : "") + ">" + (part == "header" ? o.Header : o.Body) + (part == "header" ? "</th>" : "</td>"));
			}
			return sb.ToString();
		}
	}

	// Pager with page numbers
	public class cNumericPager
	{
		public int FromIndex, ToIndex, RecordCount, PageSize, Range;
		public cNumericPager(int fromIndex, int pageSize, int recordCount, int range) {
			FromIndex = fromIndex;
			PageSize = pageSize;
			RecordCount = recordCount;
			Range = range;
			// ToIndex is the 1-based last record on the page, capped at the record count: from 21
			// with page size 10 and 25 records it is 25.
			ToIndex = (pageSize > 0) ? Math.Min(fromIndex + pageSize - 1, recordCount) : recordCount;
		}

		// Links to the pages around the current one, as start=N
		public string Render(string url) {
			// No pager is drawn when paging is off or when every record fits on one page.
			if (PageSize <= 0 || RecordCount <= PageSize) return "";
			StringBuilder sb = new StringBuilder("<div class=\"ewPager\">");
			// The page count rounds up, and current counts from 1: 25 records, size 10 and
			// FromIndex 21 give 3 pages with current page 3.
			int pages = (RecordCount + PageSize - 1) / PageSize, current = (FromIndex - 1) / PageSize + 1;
			// The window starts half a range before current and holds at most Range pages. It is
			// not shifted back near the end, so with 20 pages, current 19 and range 10 it shows
			// pages 14 to 20.
			int first = Math.Max(1, current - Range / 2), last = Math.Min(pages, first + Range - 1);
			for (int p = first; p <= last; p++) {
				// start is the first record of page p, so page 3 of size 10 links with start=21.
				int start = (p - 1) * PageSize + 1;
				sb.Append((p == current) ? " <b>" + p + "</b>" : " <a href=\"" + url + (url.Contains("?") ? "&" : "?") + "start=" + start + "\">" + p + "</a>");
			}
			return sb.Append("</div>").ToString();
		}
	}
}
