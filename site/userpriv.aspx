<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="_userpriv" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = userpriv; var lvl = p.UserLevels.UserLevelID.CurrentValue;
	string[] names = { "Add", "Delete", "Edit", "List", "View", "Search" }; int[] bits = { 1, 2, 4, 8, 32, 64 }; %>
<h2><%= p.Language.TablePhrase("UserLevelPermissions", "TblCaption") %>: <%= XTR7_CallcentermaskeCY.ew_HtmlEncode(lvl) %></h2>
<p><a href="UserLevelslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="userpriv.aspx">
<input type="hidden" name="a_edit" value="U" />
<input type="hidden" name="x_UserLevelID" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(lvl) %>" />
<table class="ewTable">
<tr><th></th><% foreach (string n in names) { %><th><%= p.Language.Phrase(n) %></th><% } %></tr>
<% for (int i = 0; i < p.TableNames.Length; i++) { int priv = p.Security.GetUserLevelPrivEx(p.TableNames[i], lvl); %>
<tr><td><%= p.GetTableCaption(i) %></td>
<% for (int k = 0; k < names.Length; k++) { %><td><input type="checkbox" name="<%= names[k] %>_<%= i %>" value="<%= bits[k] %>"<%= (priv & bits[k]) != 0 ? " checked" : "" %><%= p.sDisabled %> /></td><% } %>
</tr>
<% } %>
</table>
<input type="submit" value="<%= p.Language.Phrase("EditBtn") %>" />
</form>
</asp:Content>
