<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="CCAdminsadd" %>
<!-- #include file="ewform.inc" -->
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = CCAdmins_add; var t = p.CCAdmins; %>
<h2><%= p.Language.Phrase("Add") %> <%= p.Language.TablePhrase("CCAdmins", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<form method="post" action="CCAdminsadd.aspx">
<input type="hidden" name="t" value="CCAdmins" />
<input type="hidden" name="a_add" value="A" />
<%= Hidden(t.AdminsLevel) + Hidden(t.AdminsCommission) + Hidden(t.AdminsCallType) + Hidden(t.AdminsBranches) %>
<table class="ewTable">
<% foreach (XTR7_CallcentermaskeCY.cField f in new[] { t.AdminsActive, t.AdminsCallcenter, t.AdminsName, t.AdminsNickname, t.AdminsUser, t.AdminsPass, t.AdminsEmail, t.AdminsBirthDate, t.AdminsPhone, t.AdminsHandy, t.AdminsAddress, t.AdminsDate, t.AdminsBank, t.AdminsBankCode, t.AdminsAccount, t.AdminsTCKimlik, t.AdminsSSKNumber, t.AdminsSSKStartDate, t.AdminsSSKEndDate, t.AdminsParentID }) { %>
<tr><td><%= f.FldCaption %></td><td><%= Input(f) %></td></tr>
<% } %>
</table>
<input type="submit" value="<%= p.Language.Phrase("AddBtn") %>" />
</form>
</asp:Content>
