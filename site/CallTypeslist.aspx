<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="CallTypeslist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = CallTypes_list; var t = p.CallTypes;
if (t.Export != "") ew_ExportList(t, new[] { t.CallTypesID, t.CallTypesType }, p.LoadRecordset(), r => { p.LoadRowValues(ref r); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); }); %>
<h2><%= p.Language.TablePhrase("CallTypes", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<p><% if (p.Security.CanAdd) { %><a href="<%= t.AddUrl %>"><%= p.Language.Phrase("AddLink") %></a> <% } %>
<a href="CallTypeslist.aspx?export=csv"><%= p.Language.Phrase("ExportToCsv") %></a> <a href="CallTypeslist.aspx?export=excel"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="CallTypeslist.aspx?export=word"><%= p.Language.Phrase("ExportToWord") %></a> <a href="CallTypeslist.aspx?export=html"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="CallTypeslist.aspx?export=xml"><%= p.Language.Phrase("ExportToXml") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<th><a href="CallTypeslist.aspx?order=CallTypesID"><%= t.CallTypesID.FldCaption %></a></th>
<th><a href="CallTypeslist.aspx?order=CallTypesType"><%= t.CallTypesType.FldCaption %></a></th>
</tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.LoadRowValues(ref rs); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<td><%= t.CallTypesID.ViewValue %></td>
<td><%= t.CallTypesType.ViewValue %></td>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("CallTypeslist.aspx") %>
</asp:Content>
