<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="CCAgentsCallslist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<%@ Import Namespace="System.Collections.Specialized" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = CCAgentsCalls_list; var t = p.CCAgentsCalls; string x = t.Export;
var cols = new[] { t.AdminsCallcenter, t.AdminsName, t.TotalCalls, t.OKCalls, t.NECalls, t.KICalls, t.FNCalls, t.WVCalls, t.QCOK, t.QCNE, t.QCST, t.QCWV, t.QCEV, t.BankOK, t.WDR, t.RLS, t.AGCallDate, t.AdminsParentID, t.AGCallCampaign };
var sums = new[] { t.TotalCalls, t.OKCalls, t.NECalls, t.KICalls, t.FNCalls, t.WVCalls, t.QCOK, t.QCNE, t.QCST, t.QCWV, t.QCEV, t.BankOK, t.WDR, t.RLS };
// a row as the page renders it, with the columns that its LoadRowValues leaves out
Action<OdbcDataReader> row = r => { p.LoadRowValues(ref r); t.AGCallDate.DbValue = r["AGCallDate"]; t.AGCallCampaign.DbValue = r["AGCallCampaign"]; t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); };
if (x == "csv" || x == "excel" || x == "word" || x == "html" || x == "xml")
	XTR7_CallcentermaskeCY.ew_ExportList(t, cols, p.LoadRecordset(), row); %>
<h2><%= p.Language.TablePhrase("CCAgentsCalls", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<% if (XTR7_CallcentermaskeCY.CurrentUserLevel() == -1) { %><p><a href="CCAgentsCallslist.aspx?cmd=close"><%= p.Language.TablePhrase("CCAgentsCalls", "CloseAll") %></a></p><% } %>
<% if (p.Security.CanSearch) { p.LoadAdvancedSearch(); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_SEARCH; p.RenderRow(); %>
<form name="fCCAgentsCallslistsrch" action="CCAgentsCallslist.aspx" method="get">
<table class="ewSearch">
<tr><td><%= t.AdminsCallcenter.FldCaption %></td><td><input type="hidden" name="z_AdminsCallcenter" value="=" /><select name="x_AdminsCallcenter">
<% foreach (OrderedDictionary o in (System.Collections.ArrayList)t.AdminsCallcenter.EditValue) { %><option value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(o[0]) %>"<%= XTR7_CallcentermaskeCY.ew_SameStr(o[0], t.AdminsCallcenter.AdvancedSearch.SearchValue) ? " selected=\"selected\"" : "" %>><%= o[1] %></option><% } %>
</select></td></tr>
<tr><td><%= t.AGCallDate.FldCaption %></td><td><input type="hidden" name="z_AGCallDate" value="BETWEEN" /><input type="text" name="x_AGCallDate" value="<%= t.AGCallDate.EditValue %>" /> - <input type="text" name="y_AGCallDate" value="<%= t.AGCallDate.EditValue2 %>" /></td></tr>
<tr><td><%= t.AGCallCampaign.FldCaption %></td><td><input type="hidden" name="z_AGCallCampaign" value="=" /><select name="x_AGCallCampaign">
<% foreach (OrderedDictionary o in (System.Collections.ArrayList)t.AGCallCampaign.EditValue) { %><option value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(o[0]) %>"<%= XTR7_CallcentermaskeCY.ew_SameStr(o[0], t.AGCallCampaign.AdvancedSearch.SearchValue) ? " selected=\"selected\"" : "" %>><%= o[1] %></option><% } %>
</select></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" /> <a href="CCAgentsCallslist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<% } %>
<p><a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a> <a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_AGGREGATEINIT; p.RenderRow(); %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<% foreach (var f in cols) { %><th><a href="CCAgentsCallslist.aspx?order=<%= f.FldName %>"><%= f.FldCaption %></a></th><% } %>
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
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("CCAgentsCallslist.aspx") %>
</asp:Content>
