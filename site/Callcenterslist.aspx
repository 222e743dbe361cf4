<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Callcenterslist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Callcenters_list; var t = p.Callcenters;
if (t.Export != "") ew_ExportList(t, new[] { t.CallcentersID, t.CallcentersActive, t.CallcentersParentID, t.CallcentersCode, t.CallcentersName, t.CallcentersDate, t.CallcentersPerson, t.CallcentersPhone, t.CallcentersEmail, t.CallcentersAdmin },
	p.LoadRecordset(), r => { p.LoadRowValues(ref r); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); });
t.RowType = EW_ROWTYPE_SEARCH; p.RenderRow(); %>
<h2><%= p.Language.TablePhrase("Callcenters", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<form method="get" action="Callcenterslist.aspx">
<%= t.CallcentersActive.FldCaption %> <input type="hidden" name="z_CallcentersActive" value="=" /><select name="x_CallcentersActive"><option value=""></option><%= ew_SelectOptions(t.CallcentersActive.EditValue, t.CallcentersActive.AdvancedSearch.SearchValue) %></select>
<%= t.CallcentersParentID.FldCaption %> <input type="hidden" name="z_CallcentersParentID" value="=" /><select name="x_CallcentersParentID"><%= ew_SelectOptions(t.CallcentersParentID.EditValue, t.CallcentersParentID.AdvancedSearch.SearchValue) %></select>
<%= t.CallcentersName.FldCaption %> <input type="hidden" name="z_CallcentersName" value="LIKE" /><input type="text" name="x_CallcentersName" value="<%= t.CallcentersName.EditValue %>" />
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" /> <a href="Callcenterslist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<p><% if (p.Security.CanAdd) { %><a href="<%= p.AddUrl %>"><%= p.Language.Phrase("AddLink") %></a> <% } %>
<a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<th><%= t.CallcentersID.FldCaption %></th>
<th><%= t.CallcentersActive.FldCaption %></th>
<th><%= t.CallcentersParentID.FldCaption %></th>
<th><%= t.CallcentersCode.FldCaption %></th>
<th><%= t.CallcentersName.FldCaption %></th>
<th><%= t.CallcentersDate.FldCaption %></th>
<th><%= t.CallcentersPerson.FldCaption %></th>
<th><%= t.CallcentersPhone.FldCaption %></th>
<th><%= t.CallcentersEmail.FldCaption %></th>
<th><%= t.CallcentersAdmin.FldCaption %></th>
</tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.LoadRowValues(ref rs); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<td><%= t.CallcentersID.ViewValue %></td>
<td><%= t.CallcentersActive.ViewValue %></td>
<td><%= t.CallcentersParentID.ViewValue %></td>
<td><%= t.CallcentersCode.ViewValue %></td>
<td><a href="<%= p.ViewUrl %>"><%= t.CallcentersName.ViewValue %></a></td>
<td><%= t.CallcentersDate.ViewValue %></td>
<td><%= t.CallcentersPerson.ViewValue %></td>
<td><%= t.CallcentersPhone.ViewValue %></td>
<td><%= t.CallcentersEmail.ViewValue %></td>
<td><%= t.CallcentersAdmin.ViewValue %></td>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("Callcenterslist.aspx") %>
</asp:Content>
