<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="UserLevelsadd" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = UserLevels_add; var t = p.UserLevels; %>
<h2><%= p.Language.Phrase("Add") %> <%= p.Language.TablePhrase("UserLevels", "TblCaption") %></h2>
<p><a href="UserLevelslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="UserLevelsadd.aspx">
<input type="hidden" name="t" value="UserLevels" />
<input type="hidden" name="a_add" value="A" />
<table class="ewTable">
<tr><td><%= t.UserLevelID.FldCaption %></td><td><input type="text" name="x_UserLevelID" size="10" value="<%= t.UserLevelID.EditValue %>" /></td></tr>
<tr><td><%= t.UserLevelName.FldCaption %></td><td><input type="text" name="x_UserLevelName" size="30" value="<%= t.UserLevelName.EditValue %>" /></td></tr>
<tr><td></td><td>
<label><input type="checkbox" name="x_ewAllowAdd" value="1" /><%= p.Language.Phrase("Add") %></label>
<label><input type="checkbox" name="x_ewAllowDelete" value="2" /><%= p.Language.Phrase("Delete") %></label>
<label><input type="checkbox" name="x_ewAllowEdit" value="4" /><%= p.Language.Phrase("Edit") %></label>
<label><input type="checkbox" name="x_ewAllowList" value="8" /><%= p.Language.Phrase("List") %></label>
<label><input type="checkbox" name="x_ewAllowView" value="32" /><%= p.Language.Phrase("View") %></label>
<label><input type="checkbox" name="x_ewAllowSearch" value="64" /><%= p.Language.Phrase("Search") %></label>
</td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("AddBtn") %>" />
</form>
</asp:Content>
