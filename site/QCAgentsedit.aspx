<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="QCAgentsedit" %>
<!-- #include file="ewform.inc" -->
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = QCAgents_edit; var t = p.QCAgents; %>
<h2><%= p.Language.Phrase("Edit") %> <%= p.Language.TablePhrase("QCAgents", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<form method="post" action="QCAgentsedit.aspx">
<input type="hidden" name="t" value="QCAgents" />
<input type="hidden" name="a_edit" value="U" />
<input type="hidden" name="x_AdminsID" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.AdminsID.CurrentValue) %>" />
<input type="hidden" name="x_AdminsCallType" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.AdminsCallType.CurrentValue) %>" />
<table class="ewTable">
<% foreach (XTR7_CallcentermaskeCY.cField f in new[] { t.AdminsLevel, t.AdminsActive, t.AdminsCallcenter, t.AdminsName, t.AdminsNickname, t.AdminsUser, t.AdminsPass, t.AdminsEmail, t.AdminsBirthDate, t.AdminsPhone, t.AdminsHandy, t.AdminsAddress, t.AdminsDate, t.AdminsBank, t.AdminsBankCode, t.AdminsAccount, t.AdminsTCKimlik, t.AdminsSSKNumber, t.AdminsSSKStartDate, t.AdminsSSKEndDate, t.AdminsParentID, t.AdminsBranches }) { %>
<tr><td><%= f.FldCaption %></td><td><%= Input(f) %></td></tr>
<% } %>
</table>
<input type="submit" value="<%= p.Language.Phrase("EditBtn") %>" />
</form>
</asp:Content>
