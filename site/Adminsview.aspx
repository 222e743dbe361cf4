<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Adminsview" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Admins_view; var t = p.Admins; %>
<h2><%= p.Language.Phrase("View") %> <%= p.Language.TablePhrase("Admins", "TblCaption") %></h2>
<p><a href="Adminslist.aspx"><%= p.Language.Phrase("BackToList") %></a>
<% if (p.Security.CanEdit) { %> <a href="<%= p.EditUrl %>"><%= p.Language.Phrase("EditLink") %></a><% } %></p>
<% p.ShowMessage(); %>
<table class="ewTable">
<% foreach (XTR7_CallcentermaskeCY.cField f in new[] { t.AdminsID, t.AdminsActive, t.AdminsCommission, t.AdminsLevel, t.AdminsCallcenter, t.AdminsName, t.AdminsNickname, t.AdminsUser, t.AdminsEmail, t.AdminsBirthDate, t.AdminsPhone, t.AdminsHandy, t.AdminsAddress, t.AdminsDate, t.AdminsBank, t.AdminsBankCode, t.AdminsAccount, t.AdminsTCKimlik, t.AdminsSSKNumber, t.AdminsSSKStartDate, t.AdminsSSKEndDate, t.AdminsParentID, t.AdminsCallType }) { %>
<tr><td><%= f.FldCaption %></td><td><%= f.ViewValue %></td></tr>
<% } %>
</table>
</asp:Content>
