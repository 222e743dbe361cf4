<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="BlacklistFilesadd" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = BlacklistFiles_add; var t = p.BlacklistFiles; %>
<h2><%= p.Language.Phrase("Add") %> <%= p.Language.TablePhrase("BlacklistFiles", "TblCaption") %></h2>
<p><a href="BlacklistFileslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="BlacklistFilesadd.aspx" enctype="multipart/form-data">
<input type="hidden" name="t" value="BlacklistFiles" />
<input type="hidden" name="a_add" value="A" />
<input type="hidden" name="x_BlacklistFilesDate" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.BlacklistFilesDate.CurrentValue) %>" />
<table class="ewTable">
<tr><td><%= t.BlacklistFilesDescription.FldCaption %></td><td><input type="text" name="x_BlacklistFilesDescription" size="30" value="<%= t.BlacklistFilesDescription.EditValue %>" /></td></tr>
<tr><td><%= t.BlacklistFilesName.FldCaption %></td><td><input type="file" name="x_BlacklistFilesName" /></td></tr>
<tr><td><%= t.BlacklistFilesAdmin.FldCaption %></td><td><select name="x_BlacklistFilesAdmin"><% foreach (System.Collections.Specialized.OrderedDictionary o in (t.BlacklistFilesAdmin.EditValue as ArrayList) ?? new ArrayList()) { %><option value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(o["0"]) %>"<%= XTR7_CallcentermaskeCY.ew_SameStr(o["0"], t.BlacklistFilesAdmin.CurrentValue) ? " selected=\"selected\"" : "" %>><%= XTR7_CallcentermaskeCY.ew_HtmlEncode(o["1"]) %></option><% } %></select></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("AddBtn") %>" />
</form>
</asp:Content>
