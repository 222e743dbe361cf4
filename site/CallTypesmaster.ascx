<%@ Control Language="C#" Inherits="CallTypesmaster" %>
<% var t = CallTypes; if (t != null) { %>
<p><%= ParentPage.Language.TablePhrase("CallTypes", "TblCaption") %></p>
<table class="ewTable">
<tr><td><%= t.CallTypesID.FldCaption %></td><td><%= t.CallTypesID.ViewValue %></td></tr>
<tr><td><%= t.CallTypesType.FldCaption %></td><td><%= t.CallTypesType.ViewValue %></td></tr>
</table>
<% } %>
