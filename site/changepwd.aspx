<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="_changepwd" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<h2><%= changepwd.Language.Phrase("ChangePwd") %></h2>
<% changepwd.ShowMessage(); %>
<form method="post" action="changepwd.aspx">
<table class="ewTable">
<tr><td><%= changepwd.Language.Phrase("OldPassword") %></td><td><input type="password" name="opwd" /></td></tr>
<tr><td><%= changepwd.Language.Phrase("NewPassword") %></td><td><input type="password" name="npwd" /></td></tr>
<tr><td><%= changepwd.Language.Phrase("ConfirmPassword") %></td><td><input type="password" name="cpwd" /></td></tr>
</table>
<input type="submit" value="<%= changepwd.Language.Phrase("ChangePwdBtn") %>" />
</form>
</asp:Content>
