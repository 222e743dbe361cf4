<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Sperrlistedelete" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Sperrliste_delete; var t = p.Sperrliste; %>
<h2><%= p.Language.Phrase("Delete") %> <%= p.Language.TablePhrase("Sperrliste", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<p><a href="Sperrlistelist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<form method="post" action="Sperrlistedelete.aspx">
<input type="hidden" name="a_delete" value="D" />
<table class="ewTable">
<tr class="ewTableHeader"><th><%= t.Telefonnummer.FldCaption %></th></tr>
<% OdbcDataReader rs = p.LoadRecordset();
while (rs != null && rs.Read()) {
	p.lRecCnt++; p.LoadRowValues(ref rs); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); %>
<tr><td><input type="hidden" name="key_m" value="<%= ew_HtmlEncode(t.SperrlisteID.CurrentValue) %>" /><%= t.Telefonnummer.ViewValue %></td></tr>
<% } if (rs != null) rs.Close(); %>
</table>
<input type="submit" value="<%= p.Language.Phrase("DeleteBtn") %>" />
</form>
</asp:Content>
