<%@ Control Language="C#" Inherits="QualityVorlagenmaster" %>
<% var t = QualityVorlagen; %>
<table class="ewTable">
<tr><th><%= t.CustomersID.FldCaption %></th><th><%= t.CustomersFirstname.FldCaption %></th><th><%= t.CustomersLastname.FldCaption %></th><th><%= t.CustomersPhoneNumber.FldCaption %></th><th><%= t.CustomersAGCallDate.FldCaption %></th><th><%= t.CustomersQCResult.FldCaption %></th></tr>
<tr><td><%= t.CustomersID.ViewValue %></td><td><%= t.CustomersFirstname.ViewValue %></td><td><%= t.CustomersLastname.ViewValue %></td><td><%= t.CustomersPhoneNumber.ViewValue %></td><td><%= t.CustomersAGCallDate.ViewValue %></td><td><%= t.CustomersQCResult.ViewValue %></td></tr>
</table>
