<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Campaignsdelete" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Campaigns_delete; var t = p.Campaigns; %>
<h2><%= p.Language.Phrase("Delete") %> <%= p.Language.TablePhrase("Campaigns", "TblCaption") %></h2>
<p><a href="Campaignslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="Campaignsdelete.aspx">
<input type="hidden" name="t" value="Campaigns" />
<input type="hidden" name="a_delete" value="D" />
<table class="ewTable">
<tr class="ewTableHeader"><th><%= t.CampaignsID.FldCaption %></th><th><%= t.CampaignsActive.FldCaption %></th><th><%= t.CampaignsName.FldCaption %></th><th><%= t.CampaignsAdmin.FldCaption %></th></tr>
<% OdbcDataReader rs = p.LoadRecordset();
while (rs != null && rs.Read()) {
	p.lRecCnt++; p.LoadRowValues(ref rs); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); %>
<tr><td><input type="hidden" name="key_m" value="<%= ew_HtmlEncode(t.CampaignsID.CurrentValue) %>" /><%= t.CampaignsID.ViewValue %></td>
<td><%= t.CampaignsActive.ViewValue %></td>
<td><%= t.CampaignsName.ViewValue %></td>
<td><%= t.CampaignsAdmin.ViewValue %></td>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<input type="submit" value="<%= p.Language.Phrase("DeleteBtn") %>" />
</form>
</asp:Content>
