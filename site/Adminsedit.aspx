<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Adminsedit" %>
<!-- #include file="ewform.inc" -->
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Admins_edit; var t = p.Admins; %>
<h2><%= p.Language.Phrase("Edit") %> <%= p.Language.TablePhrase("Admins", "TblCaption") %></h2>
<p><a href="Adminslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="Adminsedit.aspx">
<input type="hidden" name="t" value="Admins" />
<input type="hidden" name="a_edit" value="U" />
<input type="hidden" name="x_AdminsID" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.AdminsID.CurrentValue) %>" />
<%= Hidden(t.AdminsProfile) %>
<table class="ewTable">
<tr><td><%= t.AdminsID.FldCaption %></td><td><%= t.AdminsID.CurrentValue %></td></tr>
<% foreach (XTR7_CallcentermaskeCY.cField f in new[] { t.AdminsActive, t.AdminsCommission, t.AdminsLevel, t.AdminsCallcenter, t.AdminsName, t.AdminsNickname, t.AdminsUser, t.AdminsPass, t.AdminsEmail, t.AdminsBirthDate, t.AdminsPhone, t.AdminsHandy, t.AdminsAddress, t.AdminsDate, t.AdminsBank, t.AdminsBankCode, t.AdminsAccount, t.AdminsTCKimlik, t.AdminsSSKNumber, t.AdminsSSKStartDate, t.AdminsSSKEndDate, t.AdminsParentID, t.AdminsCallType, t.AdminsBranches }) { %>
<tr><td><%= f.FldCaption %></td><td><%= Input(f) %></td></tr>
<% } %>
</table>
<input type="submit" value="<%= p.Language.Phrase("EditBtn") %>" />
</form>
</asp:Content>
