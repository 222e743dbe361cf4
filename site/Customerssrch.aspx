<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Customerssrch" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Customers_search; var t = p.Customers; %>
<h2><%= p.Language.Phrase("Search") %> <%= p.Language.TablePhrase("Customers", "TblCaption") %></h2>
<p><a href="Customerslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="Customerssrch.aspx">
<input type="hidden" name="t" value="Customers" />
<input type="hidden" name="a_search" value="S" />
<table class="ewTable">
<tr><td><%= t.CustomersID.FldCaption %></td><td>=<input type="hidden" name="z_CustomersID" value="=" /></td><td><input type="text" name="x_CustomersID" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersID.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersFirstname.FldCaption %></td><td>LIKE<input type="hidden" name="z_CustomersFirstname" value="LIKE" /></td><td><input type="text" name="x_CustomersFirstname" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersFirstname.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersLastname.FldCaption %></td><td>LIKE<input type="hidden" name="z_CustomersLastname" value="LIKE" /></td><td><input type="text" name="x_CustomersLastname" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersLastname.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersPhoneNumber.FldCaption %></td><td>LIKE<input type="hidden" name="z_CustomersPhoneNumber" value="LIKE" /></td><td><input type="text" name="x_CustomersPhoneNumber" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersPhoneNumber.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersCallcenter.FldCaption %></td><td>=<input type="hidden" name="z_CustomersCallcenter" value="=" /></td><td><input type="text" name="x_CustomersCallcenter" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersCallcenter.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersCallType.FldCaption %></td><td>=<input type="hidden" name="z_CustomersCallType" value="=" /></td><td><input type="text" name="x_CustomersCallType" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersCallType.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersCampaign.FldCaption %></td><td>=<input type="hidden" name="z_CustomersCampaign" value="=" /></td><td><input type="text" name="x_CustomersCampaign" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersCampaign.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersAGResult.FldCaption %></td><td>=<input type="hidden" name="z_CustomersAGResult" value="=" /></td><td><input type="text" name="x_CustomersAGResult" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersAGResult.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersQCResult.FldCaption %></td><td>=<input type="hidden" name="z_CustomersQCResult" value="=" /></td><td><input type="text" name="x_CustomersQCResult" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersQCResult.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersZipCode.FldCaption %></td><td>LIKE<input type="hidden" name="z_CustomersZipCode" value="LIKE" /></td><td><input type="text" name="x_CustomersZipCode" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersZipCode.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersState.FldCaption %></td><td>LIKE<input type="hidden" name="z_CustomersState" value="LIKE" /></td><td><input type="text" name="x_CustomersState" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersState.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersEmail.FldCaption %></td><td>LIKE<input type="hidden" name="z_CustomersEmail" value="LIKE" /></td><td><input type="text" name="x_CustomersEmail" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersEmail.AdvancedSearch.SearchValue) %>" /></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" />
</form>
</asp:Content>
