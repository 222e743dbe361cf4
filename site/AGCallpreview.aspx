<%@ Page Language="C#" Inherits="AGCallpreview" %>
<% var p = AGCall_preview; var t = AGCall; %>
<table class="ewTable">
<tr><th><%= t.AGCallDate.FldCaption %></th><th><%= t.AGCallTime.FldCaption %></th><th><%= t.AGCallResult.FldCaption %></th><th><%= t.AGCallAgent.FldCaption %></th><th><%= t.AGCallRemarks.FldCaption %></th></tr>
<% while (Rs != null && Rs.Read()) { p.lRowCnt++; %>
<tr><td><%= ew_FormatDateTime(Rs["AGCallDate"], 7) %></td><td><%= ew_FormatTime(Rs["AGCallTime"], 3) %></td><td><%= Rs["AGCallResult"] %></td><td><%= Rs["AGCallAgent"] %></td><td><%= ew_HtmlEncode(Rs["AGCallRemarks"]) %></td></tr>
<% } %>
</table>
<p><%= p.lTotalRecs %> <%= p.Language.TablePhrase("AGCall", "TblCaption") %></p>
