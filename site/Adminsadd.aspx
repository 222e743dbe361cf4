<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Adminsadd" %>
<!-- #include file="ewform.inc" -->
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Admins_add; var t = p.Admins; %>
<h2><%= p.Language.Phrase("Add") %> <%= p.Language.TablePhrase("Admins", "TblCaption") %></h2>
<p><a href="Adminslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="Adminsadd.aspx">
<input type="hidden" name="t" value="Admins" />
<input type="hidden" name="a_add" value="A" />
<%= Hidden(t.AdminsProfile) %>
<table class="ewTable">
<% foreach (XTR7_CallcentermaskeCY.cField f in new[] { t.AdminsActive, t.AdminsCommission, t.AdminsLevel, t.AdminsCallcenter, t.AdminsName, t.AdminsNickname, t.AdminsUser, t.AdminsPass, t.AdminsEmail, t.AdminsBirthDate, t.AdminsPhone, t.AdminsHandy, t.AdminsAddress, t.AdminsDate, t.AdminsBank, t.AdminsBankCode, t.AdminsAccount, t.AdminsTCKimlik, t.AdminsSSKNumber, t.AdminsSSKStartDate, t.AdminsSSKEndDate, t.AdminsCallType, t.AdminsBranches }) { %>
<tr><td><%= f.FldCaption %></td><td><%= Input(f) %></td></tr>
<% } %>
<tr><td><%= t.AdminsParentID.FldCaption %></td><td><select name="x_AdminsParentID"><%= XTR7_CallcentermaskeCY.ew_SelectOptions(t.AdminsParentID.EditValue, t.AdminsParentID.CurrentValue) %></select></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("AddBtn") %>" />
</form>
</asp:Content>
