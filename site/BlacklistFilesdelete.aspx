<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="BlacklistFilesdelete" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = BlacklistFiles_delete; var t = p.BlacklistFiles; %>
<h2><%= p.Language.Phrase("Delete") %> <%= p.Language.TablePhrase("BlacklistFiles", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<p><a href="BlacklistFileslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<form method="post" action="BlacklistFilesdelete.aspx">
<input type="hidden" name="a_delete" value="D" />
<table class="ewTable">
<tr class="ewTableHeader"><th><%= t.BlacklistFilesDescription.FldCaption %></th><th><%= t.BlacklistFilesName.FldCaption %></th><th><%= t.BlacklistFilesDate.FldCaption %></th><th><%= t.BlacklistFilesAdmin.FldCaption %></th></tr>
<% OdbcDataReader rs = p.LoadRecordset();
while (rs != null && rs.Read()) {
	p.lRecCnt++; p.LoadRowValues(ref rs); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); %>
<tr><td><input type="hidden" name="key_m" value="<%= ew_HtmlEncode(t.BlacklistFilesID.CurrentValue) %>" /><%= t.BlacklistFilesDescription.ViewValue %></td><td><%= t.BlacklistFilesName.ViewValue %></td><td><%= t.BlacklistFilesDate.ViewValue %></td><td><%= t.BlacklistFilesAdmin.ViewValue %></td></tr>
<% } if (rs != null) rs.Close(); %>
</table>
<input type="submit" value="<%= p.Language.Phrase("DeleteBtn") %>" />
</form>
</asp:Content>
