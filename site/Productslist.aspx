<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Productslist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Products_list; var t = p.Products;
if (t.Export != "") ew_ExportList(t, new[] { t.ProductsID, t.ProductsActive, t.ProductsCode, t.ProductsName, t.ProductsPrice, t.ProductsCommission, t.ProductsCallcenters },
	p.LoadRecordset(), r => { p.LoadRowValues(ref r); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); });
%>
<h2><%= p.Language.TablePhrase("Products", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<p><% if (p.Security.CanAdd) { %><a href="<%= p.AddUrl %>"><%= p.Language.Phrase("AddLink") %></a> <% } %>
<a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<th><a href="Productslist.aspx?order=ProductsID"><%= t.ProductsID.FldCaption %></a></th>
<th><a href="Productslist.aspx?order=ProductsActive"><%= t.ProductsActive.FldCaption %></a></th>
<th><a href="Productslist.aspx?order=ProductsCode"><%= t.ProductsCode.FldCaption %></a></th>
<th><a href="Productslist.aspx?order=ProductsName"><%= t.ProductsName.FldCaption %></a></th>
<th><a href="Productslist.aspx?order=ProductsPrice"><%= t.ProductsPrice.FldCaption %></a></th>
<th><a href="Productslist.aspx?order=ProductsCommission"><%= t.ProductsCommission.FldCaption %></a></th>
<th><a href="Productslist.aspx?order=ProductsCallcenters"><%= t.ProductsCallcenters.FldCaption %></a></th>
</tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.LoadRowValues(ref rs); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<td><%= t.ProductsID.ViewValue %></td>
<td><%= t.ProductsActive.ViewValue %></td>
<td><%= t.ProductsCode.ViewValue %></td>
<td><%= t.ProductsName.ViewValue %></td>
<td><%= t.ProductsPrice.ViewValue %></td>
<td><%= t.ProductsCommission.ViewValue %></td>
<td><%= t.ProductsCallcenters.ViewValue %></td>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("Productslist.aspx") %>
</asp:Content>
