<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="_login" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<h2><%= login.Language.Phrase("LoginPage") %></h2>
<% login.ShowMessage(); %>
<form method="post" action="login.aspx">
<table class="ewTable">
<tr><td><%= login.Language.Phrase("Username") %></td><td><input type="text" name="Username" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(login.sUsername) %>" /></td></tr>
<tr><td><%= login.Language.Phrase("Password") %></td><td><input type="password" name="Password" /></td></tr>
<tr><td></td><td>
<label><input type="radio" name="rememberme" value="a"<%= login.sLoginType == "a" ? " checked" : "" %> /><%= login.Language.Phrase("AutoLogin") %></label><br />
<label><input type="radio" name="rememberme" value="u"<%= login.sLoginType == "u" ? " checked" : "" %> /><%= login.Language.Phrase("SaveUserName") %></label><br />
<label><input type="radio" name="rememberme" value=""<%= login.sLoginType == "" ? " checked" : "" %> /><%= login.Language.Phrase("AlwaysAsk") %></label>
</td></tr>
</table>
<input type="submit" value="<%= login.Language.Phrase("Login") %>" />
</form>
</asp:Content>
