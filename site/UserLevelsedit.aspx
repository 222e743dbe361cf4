<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="UserLevelsedit" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = UserLevels_edit; var t = p.UserLevels; %>
<h2><%= p.Language.Phrase("Edit") %> <%= p.Language.TablePhrase("UserLevels", "TblCaption") %></h2>
<p><a href="UserLevelslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="UserLevelsedit.aspx">
<input type="hidden" name="t" value="UserLevels" />
<input type="hidden" name="a_edit" value="U" />
<input type="hidden" name="x_UserLevelID" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.UserLevelID.CurrentValue) %>" />
<table class="ewTable">
<tr><td><%= t.UserLevelID.FldCaption %></td><td><%= t.UserLevelID.EditValue %></td></tr>
<tr><td><%= t.UserLevelName.FldCaption %></td><td><input type="text" name="x_UserLevelName" size="30" value="<%= t.UserLevelName.EditValue %>" /></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("EditBtn") %>" />
</form>
</asp:Content>
