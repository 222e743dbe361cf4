<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="CampaignReportslist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<%@ Import Namespace="System.Collections.Specialized" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = CampaignReports_list; var t = p.CampaignReports; string x = t.Export;
var cols = new[] { t.AGCallCallcenter, t.CampaignsName, t.OKCount, t.NECount, t.KICount, t.FNCount, t.WVCount, t.QCCount, t.UnbeCount, t.FreiCount, t.PoolCount, t.VertCount, t.TotalCount, t.AGCallAgent, t.AGCallDate, t.CampaignsAdmin };
var sums = new[] { t.OKCount, t.NECount, t.KICount, t.FNCount, t.WVCount, t.QCCount };
// a row as the page renders it
Action<OdbcDataReader> row = r => { p.LoadRowValues(ref r); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); };
if (x == "csv" || x == "excel" || x == "word" || x == "html" || x == "xml")
	XTR7_CallcentermaskeCY.ew_ExportList(t, cols, p.LoadRecordset(), row); %>
<h2><%= p.Language.TablePhrase("CampaignReports", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<% if (p.Security.CanSearch) { p.LoadAdvancedSearch(); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_SEARCH; p.RenderRow(); %>
<form name="fCampaignReportslistsrch" action="CampaignReportslist.aspx" method="get">
<table class="ewSearch">
<tr><td><%= t.AGCallCallcenter.FldCaption %></td><td><input type="hidden" name="z_AGCallCallcenter" value="=" /><select name="x_AGCallCallcenter">
<% foreach (OrderedDictionary o in (System.Collections.ArrayList)t.AGCallCallcenter.EditValue) { %><option value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(o[0]) %>"<%= XTR7_CallcentermaskeCY.ew_SameStr(o[0], t.AGCallCallcenter.AdvancedSearch.SearchValue) ? " selected=\"selected\"" : "" %>><%= o[1] %></option><% } %>
</select></td></tr>
<tr><td><%= t.CampaignsName.FldCaption %></td><td><input type="hidden" name="z_CampaignsName" value="=" /><select name="x_CampaignsName">
<% foreach (OrderedDictionary o in (System.Collections.ArrayList)t.CampaignsName.EditValue) { %><option value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(o[0]) %>"<%= XTR7_CallcentermaskeCY.ew_SameStr(o[0], t.CampaignsName.AdvancedSearch.SearchValue) ? " selected=\"selected\"" : "" %>><%= o[1] %></option><% } %>
</select></td></tr>
<tr><td><%= t.AGCallAgent.FldCaption %></td><td><input type="hidden" name="z_AGCallAgent" value="=" /><select name="x_AGCallAgent">
<% foreach (OrderedDictionary o in (System.Collections.ArrayList)t.AGCallAgent.EditValue) { %><option value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(o[0]) %>"<%= XTR7_CallcentermaskeCY.ew_SameStr(o[0], t.AGCallAgent.AdvancedSearch.SearchValue) ? " selected=\"selected\"" : "" %>><%= o[1] %></option><% } %>
</select></td></tr>
<tr><td><%= t.AGCallDate.FldCaption %></td><td><input type="hidden" name="z_AGCallDate" value="BETWEEN" /><input type="text" name="x_AGCallDate" value="<%= t.AGCallDate.EditValue %>" /> - <input type="text" name="y_AGCallDate" value="<%= t.AGCallDate.EditValue2 %>" /></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" /> <a href="CampaignReportslist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<% } %>
<p><a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a> <a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT; p.RenderRow(); %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<% foreach (var f in cols) { %><th><a href="CampaignReportslist.aspx?order=<%= f.FldName %>"><%= f.FldCaption %></a></th><% } %>
</tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; row(rs); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<% foreach (var f in cols) { %><td><%= f.ViewValue %></td><% } %>
</tr>
<% } if (rs != null) rs.Close(); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATE; p.RenderRow(); %>
<tr class="ewTableFooter"><%= p.ListOptions.Render("body", true) %>
<% foreach (var f in cols) { %><td><%= f == cols[0] ? p.Language.Phrase("Total") : System.Array.IndexOf(sums, f) >= 0 ? f.ViewValue : "" %></td><% } %>
</tr>
</table>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("CampaignReportslist.aspx") %>
</asp:Content>
