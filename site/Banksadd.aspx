<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Banksadd" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Banks_add; var t = p.Banks; %>
<h2><%= p.Language.Phrase("Add") %> <%= p.Language.TablePhrase("Banks", "TblCaption") %></h2>
<p><a href="Bankslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="Banksadd.aspx">
<input type="hidden" name="t" value="Banks" />
<input type="hidden" name="a_add" value="A" />
<table class="ewTable">
<tr><td><%= t.BanksName.FldCaption %></td><td><input type="text" name="x_BanksName" size="30" value="<%= t.BanksName.EditValue %>" /></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("AddBtn") %>" />
</form>
</asp:Content>
