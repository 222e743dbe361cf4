<%@ Control Language="C#" Inherits="Callcentersmaster" %>
<% if (Callcenters != null) { var t = Callcenters; %>
<p><%= ParentPage.Language.TablePhrase("Callcenters", "TblCaption") %></p>
<table class="ewTable">
<tr><th><%= t.CallcentersName.FldCaption %></th><th><%= t.CallcentersCode.FldCaption %></th><th><%= t.CallcentersActive.FldCaption %></th><th><%= t.CallcentersPerson.FldCaption %></th><th><%= t.CallcentersPhone.FldCaption %></th></tr>
<tr><td><%= t.CallcentersName.ViewValue %></td><td><%= t.CallcentersCode.ViewValue %></td><td><%= t.CallcentersActive.ViewValue %></td><td><%= t.CallcentersPerson.ViewValue %></td><td><%= t.CallcentersPhone.ViewValue %></td></tr>
</table>
<% } %>
