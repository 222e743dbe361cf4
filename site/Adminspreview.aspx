<%@ Page Language="C#" Inherits="Adminspreview" %>
<% var t = Admins; %>
<table class="ewTable">
<tr><th><%= t.AdminsName.FldCaption %></th><th><%= t.AdminsUser.FldCaption %></th><th><%= t.AdminsLevel.FldCaption %></th><th><%= t.AdminsActive.FldCaption %></th></tr>
<% while (Rs != null && Rs.Read()) { Admins_preview.lRowCnt++; %>
<tr><td><%= ew_HtmlEncode(Rs["AdminsName"]) %></td><td><%= ew_HtmlEncode(Rs["AdminsUser"]) %></td><td><%= ew_HtmlEncode(Rs["AdminsLevel"]) %></td><td><%= ew_HtmlEncode(Rs["AdminsActive"]) %></td></tr>
<% } %>
</table>
<p><%= Admins_preview.lTotalRecs %></p>
