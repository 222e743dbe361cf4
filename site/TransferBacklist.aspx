<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="TransferBacklist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = TransferBack_list; var t = p.TransferBack; %>
<h2><%= p.Language.TablePhrase("TransferBack", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<form method="get" action="TransferBacklist.aspx">
<%= t.CustomersCallcenter.FldCaption %> <input type="hidden" name="z_CustomersCallcenter" value="=" /><input type="text" name="x_CustomersCallcenter" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersCallcenter.AdvancedSearch.SearchValue) %>" />
<%= t.CustomersCampaign.FldCaption %> <input type="hidden" name="z_CustomersCampaign" value="=" /><input type="text" name="x_CustomersCampaign" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersCampaign.AdvancedSearch.SearchValue) %>" />
<%= t.CustomersLastname.FldCaption %> <input type="hidden" name="z_CustomersLastname" value="LIKE" /><input type="text" name="x_CustomersLastname" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersLastname.AdvancedSearch.SearchValue) %>" />
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" />
<a href="TransferBacklist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<% if (p.Security.CanEdit && t.SessionWhere != "") { %>
<form method="get" action="TransferBacklist.aspx">
<input type="hidden" name="Transfer" value="1" />
<input type="hidden" name="z_CustomersCallcenter" value="=" />
<input type="hidden" name="z_CustomersCampaign" value="=" /><input type="hidden" name="x_CustomersCampaign" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersCampaign.AdvancedSearch.SearchValue) %>" />
<input type="hidden" name="z_CustomersLastname" value="LIKE" /><input type="hidden" name="x_CustomersLastname" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersLastname.AdvancedSearch.SearchValue) %>" />
<%= t.CustomersCallcenter.FldCaption %> <input type="text" name="x_CustomersCallcenter" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersCallcenter.AdvancedSearch.SearchValue) %>" />
<%= p.Language.TablePhrase("AddressPool", "TransferCount") %> <input type="text" name="x_TransferCount" value="<%= p.lTotalRecs %>" />
<input type="submit" value="<%= p.Language.TablePhrase("TransferBack", "TblCaption") %>" />
</form>
<% } %>
<form method="post" action="TransferBackdelete.aspx">
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<th><a href="TransferBacklist.aspx?order=CustomersID"><%= t.CustomersID.FldCaption %></a></th>
<th><a href="TransferBacklist.aspx?order=CustomersFirstname"><%= t.CustomersFirstname.FldCaption %></a></th>
<th><a href="TransferBacklist.aspx?order=CustomersLastname"><%= t.CustomersLastname.FldCaption %></a></th>
<th><a href="TransferBacklist.aspx?order=CustomersPhoneNumber"><%= t.CustomersPhoneNumber.FldCaption %></a></th>
<th><a href="TransferBacklist.aspx?order=CustomersCallType"><%= t.CustomersCallType.FldCaption %></a></th>
<th><a href="TransferBacklist.aspx?order=CustomersProduct"><%= t.CustomersProduct.FldCaption %></a></th>
<th><a href="TransferBacklist.aspx?order=CustomersCampaign"><%= t.CustomersCampaign.FldCaption %></a></th>
<th><a href="TransferBacklist.aspx?order=CustomersCallcenter"><%= t.CustomersCallcenter.FldCaption %></a></th>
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
<% if (p.Security.CanDelete) { %><input type="submit" value="<%= p.Language.Phrase("DeleteBtn") %>" /><% } %>
</form>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("TransferBacklist.aspx") %>
</asp:Content>
