<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="AddressPoollist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = AddressPool_list; var t = p.AddressPool; %>
<h2><%= p.Language.TablePhrase("AddressPool", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<form method="get" action="AddressPoollist.aspx">
<%= t.CustomersCallType.FldCaption %> <input type="hidden" name="z_CustomersCallType" value="=" /><input type="text" name="x_CustomersCallType" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersCallType.AdvancedSearch.SearchValue) %>" />
<%= t.CustomersProduct.FldCaption %> <input type="hidden" name="z_CustomersProduct" value="LIKE" /><input type="text" name="x_CustomersProduct" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersProduct.AdvancedSearch.SearchValue) %>" />
<%= t.CustomersCampaign.FldCaption %> <input type="hidden" name="z_CustomersCampaign" value="=" /><input type="text" name="x_CustomersCampaign" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersCampaign.AdvancedSearch.SearchValue) %>" />
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" />
<a href="AddressPoollist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<% if (p.Security.CanEdit && t.SessionWhere != "") { %>
<form method="get" action="AddressPoollist.aspx">
<input type="hidden" name="Transfer" value="1" />
<%= t.CustomersCallcenter.FldCaption %> <input type="text" name="c_CustomersCallcenter" />
<%= t.CustomersCallType.FldCaption %> <input type="text" name="c_CustomersCallType" />
<%= p.Language.TablePhrase("AddressPool", "TransferCount") %> <input type="text" name="x_TransferCount" value="<%= p.lTotalRecs %>" />
<input type="submit" value="<%= p.Language.TablePhrase("AddressPool", "TransferBtn") %>" />
</form>
<% } %>
<form method="post" action="AddressPooldelete.aspx">
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<th><a href="AddressPoollist.aspx?order=CustomersID"><%= t.CustomersID.FldCaption %></a></th>
<th><a href="AddressPoollist.aspx?order=CustomersFirstname"><%= t.CustomersFirstname.FldCaption %></a></th>
<th><a href="AddressPoollist.aspx?order=CustomersLastname"><%= t.CustomersLastname.FldCaption %></a></th>
<th><a href="AddressPoollist.aspx?order=CustomersPhoneNumber"><%= t.CustomersPhoneNumber.FldCaption %></a></th>
<th><a href="AddressPoollist.aspx?order=CustomersCallType"><%= t.CustomersCallType.FldCaption %></a></th>
<th><a href="AddressPoollist.aspx?order=CustomersProduct"><%= t.CustomersProduct.FldCaption %></a></th>
<th><a href="AddressPoollist.aspx?order=CustomersCampaign"><%= t.CustomersCampaign.FldCaption %></a></th>
<th><a href="AddressPoollist.aspx?order=CustomersAddedDate"><%= t.CustomersAddedDate.FldCaption %></a></th>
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
<td><%= t.CustomersAddedDate.ViewValue %></td>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<% if (p.Security.CanDelete) { %><input type="submit" value="<%= p.Language.Phrase("DeleteBtn") %>" /><% } %>
</form>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("AddressPoollist.aspx") %>
</asp:Content>
