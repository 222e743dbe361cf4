<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="ASP.CustomersExportlist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = CustomersExport_list; var t = p.CustomersExport; %>
<h2><%= p.Language.TablePhrase("CustomersExport", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<form method="get" action="CustomersExportlist.aspx">
<%= t.CustomersCallcenter.FldCaption %> <input type="hidden" name="z_CustomersCallcenter" value="=" /><input type="text" name="x_CustomersCallcenter" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersCallcenter.AdvancedSearch.SearchValue) %>" />
<%= t.CustomersCampaign.FldCaption %> <input type="hidden" name="z_CustomersCampaign" value="=" /><input type="text" name="x_CustomersCampaign" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersCampaign.AdvancedSearch.SearchValue) %>" />
<%= t.CustomersLastname.FldCaption %> <input type="hidden" name="z_CustomersLastname" value="LIKE" /><input type="text" name="x_CustomersLastname" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersLastname.AdvancedSearch.SearchValue) %>" />
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" />
<a href="CustomersExportlist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<p><a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a></p>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<th><a href="CustomersExportlist.aspx?order=CustomersID"><%= t.CustomersID.FldCaption %></a></th>
<th><a href="CustomersExportlist.aspx?order=CustomersFirstname"><%= t.CustomersFirstname.FldCaption %></a></th>
<th><a href="CustomersExportlist.aspx?order=CustomersLastname"><%= t.CustomersLastname.FldCaption %></a></th>
<th><a href="CustomersExportlist.aspx?order=CustomersPhoneNumber"><%= t.CustomersPhoneNumber.FldCaption %></a></th>
<th><a href="CustomersExportlist.aspx?order=CustomersCallType"><%= t.CustomersCallType.FldCaption %></a></th>
<th><a href="CustomersExportlist.aspx?order=CustomersProduct"><%= t.CustomersProduct.FldCaption %></a></th>
<th><a href="CustomersExportlist.aspx?order=CustomersCampaign"><%= t.CustomersCampaign.FldCaption %></a></th>
<th><a href="CustomersExportlist.aspx?order=CustomersCallcenter"><%= t.CustomersCallcenter.FldCaption %></a></th>
</tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.LoadRowValues(ref rs); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<td><%= t.CustomersID.ViewValue %></td>
<td><%= t.CustomersFirstname.ViewValue %></td>
<td><%= t.CustomersLastname.ViewValue %></td>
<td><%= t.CustomersPhoneNumber.ViewValue %></td>
<td><%= t.CustomersCallType.ViewValue %></td>
<td><%= t.CustomersProduct.ViewValue %></td>
<td><%= t.CustomersCampaign.ViewValue %></td>
<td><%= t.CustomersCallcenter.ViewValue %></td>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("CustomersExportlist.aspx") %>
</asp:Content>
