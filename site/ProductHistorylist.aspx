<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="ProductHistorylist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = ProductHistory_list; var t = p.ProductHistory;
if (t.Export != "") ew_ExportList(t, new[] { t.ProductHistoryCallcenter, t.ProductHistoryProduct, t.ProductHistoryDate, t.ProductHistoryCustomer, t.ProductHistoryAdmin },
	p.LoadRecordset(), r => { p.LoadRowValues(ref r); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); });
t.RowType = EW_ROWTYPE_SEARCH; p.RenderRow(); %>
<h2><%= p.Language.TablePhrase("ProductHistory", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<form method="get" action="ProductHistorylist.aspx">
<%= t.ProductHistoryCallcenter.FldCaption %> <input type="hidden" name="z_ProductHistoryCallcenter" value="=" /><select name="x_ProductHistoryCallcenter"><option value=""></option><%= ew_SelectOptions(t.ProductHistoryCallcenter.EditValue, t.ProductHistoryCallcenter.AdvancedSearch.SearchValue) %></select>
<%= t.ProductHistoryProduct.FldCaption %> <input type="hidden" name="z_ProductHistoryProduct" value="=" /><select name="x_ProductHistoryProduct"><option value=""></option><%= ew_SelectOptions(t.ProductHistoryProduct.EditValue, t.ProductHistoryProduct.AdvancedSearch.SearchValue) %></select>
<%= t.ProductHistoryDate.FldCaption %> <input type="hidden" name="z_ProductHistoryDate" value="BETWEEN" /><input type="text" name="x_ProductHistoryDate" value="<%= t.ProductHistoryDate.EditValue %>" /> - <input type="text" name="y_ProductHistoryDate" value="<%= t.ProductHistoryDate.EditValue2 %>" />
<%= t.ProductHistoryCustomer.FldCaption %> <input type="hidden" name="z_ProductHistoryCustomer" value="=" /><input type="text" name="x_ProductHistoryCustomer" value="<%= t.ProductHistoryCustomer.EditValue %>" />
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" /> <a href="ProductHistorylist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<p>
<a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<th><a href="ProductHistorylist.aspx?order=ProductHistoryCallcenter"><%= t.ProductHistoryCallcenter.FldCaption %></a></th>
<th><a href="ProductHistorylist.aspx?order=ProductHistoryProduct"><%= t.ProductHistoryProduct.FldCaption %></a></th>
<th><a href="ProductHistorylist.aspx?order=ProductHistoryDate"><%= t.ProductHistoryDate.FldCaption %></a></th>
<th><a href="ProductHistorylist.aspx?order=ProductHistoryCustomer"><%= t.ProductHistoryCustomer.FldCaption %></a></th>
<th><a href="ProductHistorylist.aspx?order=ProductHistoryAdmin"><%= t.ProductHistoryAdmin.FldCaption %></a></th>
</tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.LoadRowValues(ref rs); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<td><%= t.ProductHistoryCallcenter.ViewValue %></td>
<td><%= t.ProductHistoryProduct.ViewValue %></td>
<td><%= t.ProductHistoryDate.ViewValue %></td>
<td><%= t.ProductHistoryCustomer.ViewValue %></td>
<td><%= t.ProductHistoryAdmin.ViewValue %></td>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("ProductHistorylist.aspx") %>
</asp:Content>
