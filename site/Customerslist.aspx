<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Customerslist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<%@ Register TagPrefix="ew" TagName="Callcentersmaster" Src="Callcentersmaster.ascx" %>
<%@ Register TagPrefix="ew" TagName="CallTypesmaster" Src="CallTypesmaster.ascx" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Customers_list; var t = p.Customers;
if (t.Export != "") ew_ExportList(t, new[] { t.CustomersID, t.CustomersFirstname, t.CustomersLastname, t.CustomersPhoneNumber, t.CustomersProduct, t.CustomersCallcenter, t.CustomersAGResult, t.CustomersAddedDate },
	p.LoadRecordset(), r => { p.LoadRowValues(ref r); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); });
%>
<h2><%= p.Language.TablePhrase("Customers", "TblCaption") %></h2>
<% if (t.CurrentMasterTable == "Callcenters") { %><ew:Callcentersmaster ID="MasterTable_Callcenters" runat="server" /><% } %>
<% if (t.CurrentMasterTable == "CallTypes") { %><ew:CallTypesmaster ID="MasterTable_CallTypes" runat="server" /><% } %>
<% p.ShowMessage(); %>
<form method="get" action="Customerslist.aspx">
<%= t.CustomersFirstname.FldCaption %> <input type="hidden" name="z_CustomersFirstname" value="LIKE" /><input type="text" name="x_CustomersFirstname" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersFirstname.AdvancedSearch.SearchValue) %>" />
<%= t.CustomersLastname.FldCaption %> <input type="hidden" name="z_CustomersLastname" value="LIKE" /><input type="text" name="x_CustomersLastname" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersLastname.AdvancedSearch.SearchValue) %>" />
<%= t.CustomersPhoneNumber.FldCaption %> <input type="hidden" name="z_CustomersPhoneNumber" value="LIKE" /><input type="text" name="x_CustomersPhoneNumber" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersPhoneNumber.AdvancedSearch.SearchValue) %>" />
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" />
<a href="Customerslist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
<a href="Customerssrch.aspx"><%= p.Language.Phrase("Search") %></a>
</form>
<p><% if (p.Security.CanAdd) { %><a href="<%= p.AddUrl %>"><%= p.Language.Phrase("AddLink") %></a> <% } %>
<a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<form method="post" action="<%= p.MultiDeleteUrl %>">
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<th><a href="Customerslist.aspx?order=CustomersID"><%= t.CustomersID.FldCaption %></a></th>
<th><a href="Customerslist.aspx?order=CustomersFirstname"><%= t.CustomersFirstname.FldCaption %></a></th>
<th><a href="Customerslist.aspx?order=CustomersLastname"><%= t.CustomersLastname.FldCaption %></a></th>
<th><a href="Customerslist.aspx?order=CustomersPhoneNumber"><%= t.CustomersPhoneNumber.FldCaption %></a></th>
<th><a href="Customerslist.aspx?order=CustomersProduct"><%= t.CustomersProduct.FldCaption %></a></th>
<th><a href="Customerslist.aspx?order=CustomersCallcenter"><%= t.CustomersCallcenter.FldCaption %></a></th>
<th><a href="Customerslist.aspx?order=CustomersAGResult"><%= t.CustomersAGResult.FldCaption %></a></th>
<th><a href="Customerslist.aspx?order=CustomersAddedDate"><%= t.CustomersAddedDate.FldCaption %></a></th>
<th><%= t.CustomersVoiceFile.FldCaption %></th>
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
<td><%= t.CustomersProduct.ViewValue %></td>
<td><%= t.CustomersCallcenter.ViewValue %></td>
<td><%= t.CustomersAGResult.ViewValue %></td>
<td><%= t.CustomersAddedDate.ViewValue %></td>
<td><% if (!Convert.IsDBNull(t.CustomersVoiceFile.Upload.DbValue) && t.CustomersVoiceFile.Upload.DbValue != null) { %><a href="Customers_CustomersVoiceFile_bv.aspx?CustomersID=<%= t.CustomersID.CurrentValue %>"><%= t.CustomersVoiceFile.FldCaption %></a><% } %></td>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<% if (p.Security.CanDelete) { %><input type="submit" value="<%= p.Language.Phrase("DeleteBtn") %>" /><% } %>
</form>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("Customerslist.aspx") %>
</asp:Content>
