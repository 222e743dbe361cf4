<%@ Page Language="C#" MasterPageFile="MasterBlank.master" Inherits="_loginblank" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<h2><%= loginblank.Language.Phrase("LoginPage") %></h2>
<% loginblank.ShowMessage(); %>
<form method="post" action="loginblank.aspx">
<table class="ewTable">
<tr><td><%= loginblank.Language.Phrase("Username") %></td><td><input type="text" name="Username" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(loginblank.sUsername) %>" /></td></tr>
<tr><td><%= loginblank.Language.Phrase("Password") %></td><td><input type="password" name="Password" /></td></tr>
<tr><td></td><td>
<label><input type="radio" name="rememberme" value="a"<%= loginblank.sLoginType == "a" ? " checked" : "" %> /><%= loginblank.Language.Phrase("AutoLogin") %></label><br />
<label><input type="radio" name="rememberme" value="u"<%= loginblank.sLoginType == "u" ? " checked" : "" %> /><%= loginblank.Language.Phrase("SaveUserName") %></label><br />
<label><input type="radio" name="rememberme" value=""<%= loginblank.sLoginType == "" ? " checked" : "" %> /><%= loginblank.Language.Phrase("AlwaysAsk") %></label>
</td></tr>
</table>
<input type="submit" value="<%= loginblank.Language.Phrase("Login") %>" />
</form>
</asp:Content>
