<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="TransferBackdelete" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = TransferBack_delete; var t = p.TransferBack; %>
<h2><%= p.Language.Phrase("Delete") %> <%= p.Language.TablePhrase("TransferBack", "TblCaption") %></h2>
<p><a href="TransferBacklist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="TransferBackdelete.aspx">
<input type="hidden" name="t" value="TransferBack" />
<input type="hidden" name="a_delete" value="D" />
<table class="ewTable">
<tr class="ewTableHeader"><th><%= t.CustomersID.FldCaption %></th><th><%= t.CustomersFirstname.FldCaption %></th><th><%= t.CustomersLastname.FldCaption %></th><th><%= t.CustomersPhoneNumber.FldCaption %></th></tr>
<% OdbcDataReader rs = p.LoadRecordset(); while (rs != null && rs.Read()) { p.LoadRowValues(ref rs); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); %>
<tr><td><input type="hidden" name="key_m" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersID.CurrentValue) %>" /><%= t.CustomersID.ViewValue %></td><td><%= t.CustomersFirstname.ViewValue %></td><td><%= t.CustomersLastname.ViewValue %></td><td><%= t.CustomersPhoneNumber.ViewValue %></td></tr>
<% } if (rs != null) rs.Close(); %>
</table>
<input type="submit" value="<%= p.Language.Phrase("DeleteBtn") %>" />
</form>
</asp:Content>
