<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="PayAmountslist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = PayAmounts_list; var t = p.PayAmounts;
if (t.Export != "") ew_ExportList(t, new[] { t.PayActive, t.PayPrice, t.PayCallTypes },
	p.LoadRecordset(), r => { p.LoadRowValues(ref r); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); });
%>
<h2><%= p.Language.TablePhrase("PayAmounts", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<p><% if (p.Security.CanAdd) { %><a href="<%= p.AddUrl %>"><%= p.Language.Phrase("AddLink") %></a> <% } %>
<a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<th><a href="PayAmountslist.aspx?order=PayActive"><%= t.PayActive.FldCaption %></a></th>
<th><a href="PayAmountslist.aspx?order=PayPrice"><%= t.PayPrice.FldCaption %></a></th>
<th><a href="PayAmountslist.aspx?order=PayCallTypes"><%= t.PayCallTypes.FldCaption %></a></th>
</tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.LoadRowValues(ref rs); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<td><%= t.PayActive.ViewValue %></td>
<td><%= t.PayPrice.ViewValue %></td>
<td><%= t.PayCallTypes.ViewValue %></td>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("PayAmountslist.aspx") %>
</asp:Content>
