<%@ Control Language="C#" Inherits="Callcentersmaster" %>
<% var t = Callcenters; if (t != null) { %>
<p><%= ParentPage.Language.TablePhrase("Callcenters", "TblCaption") %></p>
<table class="ewTable">
<tr><td><%= t.CallcentersID.FldCaption %></td><td><%= t.CallcentersID.ViewValue %></td></tr>
<tr><td><%= t.CallcentersName.FldCaption %></td><td><%= t.CallcentersName.ViewValue %></td></tr>
</table>
<% } %>
