<%@ Page Language="C#" Inherits="QCCallpreview" %>
<% var p = QCCall_preview; var t = QCCall; %>
<table class="ewTable">
<tr><th><%= t.QCCallDate.FldCaption %></th><th><%= t.QCCallTime.FldCaption %></th><th><%= t.QCCallResult.FldCaption %></th><th><%= t.QCCallAgent.FldCaption %></th><th><%= t.QCCallBookDate.FldCaption %></th><th><%= t.QCCallRemarks.FldCaption %></th></tr>
<% while (Rs != null && Rs.Read()) { p.lRowCnt++; %>
<tr><td><%= ew_FormatDateTime(Rs["QCCallDate"], 7) %></td><td><%= ew_FormatTime(Rs["QCCallTime"], 3) %></td><td><%= Rs["QCCallResult"] %></td><td><%= Rs["QCCallAgent"] %></td><td><%= ew_FormatDateTime(Rs["QCCallBookDate"], 7) %></td><td><%= Rs["QCCallRemarks"] %></td></tr>
<% } %>
</table>
<p><%= p.lTotalRecs %> <%= p.Language.TablePhrase("QCCall", "TblCaption") %></p>
