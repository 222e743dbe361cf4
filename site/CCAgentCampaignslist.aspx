<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="CCAgentCampaignslist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<%@ Import Namespace="System.Collections.Specialized" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = CCAgentCampaigns_list; var t = p.CCAgentCampaigns; string x = t.Export;
var cols = new[] { t.AdminsCallcenter, t.AdminsName, t.AdminsCampaign };
if (x == "csv" || x == "excel" || x == "word" || x == "html" || x == "xml")
	XTR7_CallcentermaskeCY.ew_ExportList(t, cols, p.LoadRecordset(), r => { p.LoadRowValues(ref r); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); });
bool grid = t.CurrentAction == "gridedit"; %>
<h2><%= p.Language.TablePhrase("CCAgentCampaigns", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<% if (!grid && p.Security.CanSearch) { p.LoadAdvancedSearch(); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_SEARCH; p.RenderRow(); %>
<form name="fCCAgentCampaignslistsrch" action="CCAgentCampaignslist.aspx" method="get">
<table class="ewSearch">
<% foreach (var f in new[] { t.AdminsCallcenter, t.AdminsCampaign }) { %>
<tr><td><%= f.FldCaption %></td><td><input type="hidden" name="z_<%= f.FldName %>" value="=" /><select name="x_<%= f.FldName %>">
<% foreach (OrderedDictionary o in (System.Collections.ArrayList)f.EditValue) { %><option value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(o[0]) %>"<%= XTR7_CallcentermaskeCY.ew_SameStr(o[0], f.AdvancedSearch.SearchValue) ? " selected=\"selected\"" : "" %>><%= o[1] %></option><% } %>
</select></td></tr>
<% } %>
</table>
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" /> <a href="CCAgentCampaignslist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<% } %>
<% if (!grid) { %>
<p><a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a> <a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a></p>
<% if (p.Security.CanEdit) { %><p><a href="<%= p.GridEditUrl %>"><%= p.Language.Phrase("EditLink") %></a></p><% } %>
<% } %>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<form name="fCCAgentCampaignslist" action="CCAgentCampaignslist.aspx" method="post">
<% if (grid) { %><input type="hidden" name="a_list" value="gridupdate" /><% } %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<% foreach (var f in cols) { %><th><a href="CCAgentCampaignslist.aspx?order=<%= f.FldName %>"><%= f.FldCaption %></a></th><% } %>
</tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.lRowIndex = p.lRowCnt; p.LoadRowValues(ref rs); t.RowType = grid ? XTR7_CallcentermaskeCY.EW_ROWTYPE_EDIT : XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<% if (grid) { %>
<td><%= t.AdminsCallcenter.EditValue %></td><td><%= t.AdminsName.EditValue %></td>
<td><select name="x<%= p.lRowIndex %>_AdminsCampaign">
<% foreach (OrderedDictionary o in (System.Collections.ArrayList)t.AdminsCampaign.EditValue) { %><option value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(o[0]) %>"<%= XTR7_CallcentermaskeCY.ew_SameStr(o[0], t.AdminsCampaign.CurrentValue) ? " selected=\"selected\"" : "" %>><%= o[1] %></option><% } %>
</select></td>
<% } else { foreach (var f in cols) { %><td><%= f.ViewValue %></td><% } } %>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<% if (grid) { %><%= p.sMultiSelectKey %>
<input type="submit" value="<%= p.Language.Phrase("UpdateLink") %>" /> <a href="CCAgentCampaignslist.aspx?a=cancel"><%= p.Language.Phrase("CancelLink") %></a><% } %>
</form>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("CCAgentCampaignslist.aspx") %>
</asp:Content>
