<%@ Control Language="C#" Inherits="AGOKKundenmaster" %>
<% var t = AGOKKunden; if (t != null) { %>
<p><%= ParentPage.Language.TablePhrase("AGOKKunden", "TblCaption") %></p>
<table class="ewTable">
<tr><td><%= t.CustomersID.FldCaption %></td><td><%= t.CustomersID.ViewValue %></td></tr>
<tr><td><%= t.CustomersFirstname.FldCaption %></td><td><%= t.CustomersFirstname.ViewValue %></td></tr>
<tr><td><%= t.CustomersLastname.FldCaption %></td><td><%= t.CustomersLastname.ViewValue %></td></tr>
<tr><td><%= t.CustomersPhoneNumber.FldCaption %></td><td><%= t.CustomersPhoneNumber.ViewValue %></td></tr>
</table>
<% } %>
