<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="ExcelFilesdelete" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = ExcelFiles_delete; var t = p.ExcelFiles; %>
<h2><%= p.Language.Phrase("Delete") %> <%= p.Language.TablePhrase("ExcelFiles", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<p><a href="ExcelFileslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<form method="post" action="ExcelFilesdelete.aspx">
<input type="hidden" name="a_delete" value="D" />
<table class="ewTable">
<tr class="ewTableHeader"><th><%= t.ExcelFilesDescription.FldCaption %></th><th><%= t.ExcelFilesName.FldCaption %></th><th><%= t.ExcelFilesDate.FldCaption %></th><th><%= t.ExcelFilesAdmin.FldCaption %></th></tr>
<% OdbcDataReader rs = p.LoadRecordset();
while (rs != null && rs.Read()) {
	p.lRecCnt++; p.LoadRowValues(ref rs); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); %>
<tr><td><input type="hidden" name="key_m" value="<%= ew_HtmlEncode(t.ExcelFilesID.CurrentValue) %>" /><%= t.ExcelFilesDescription.ViewValue %></td><td><%= t.ExcelFilesName.ViewValue %></td><td><%= t.ExcelFilesDate.ViewValue %></td><td><%= t.ExcelFilesAdmin.ViewValue %></td></tr>
<% } if (rs != null) rs.Close(); %>
</table>
<input type="submit" value="<%= p.Language.Phrase("DeleteBtn") %>" />
</form>
</asp:Content>
