<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Campaignsadd" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Campaigns_add; var t = p.Campaigns; %>
<h2><%= p.Language.Phrase("Add") %> <%= p.Language.TablePhrase("Campaigns", "TblCaption") %></h2>
<p><a href="Campaignslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="Campaignsadd.aspx">
<input type="hidden" name="t" value="Campaigns" />
<input type="hidden" name="a_add" value="A" />
<table class="ewTable">
<tr><td><%= t.CampaignsActive.FldCaption %></td><td><select name="x_CampaignsActive"><%= ew_SelectOptions(t.CampaignsActive.EditValue, t.CampaignsActive.CurrentValue) %></select></td></tr>
<tr><td><%= t.CampaignsName.FldCaption %></td><td><input type="text" name="x_CampaignsName" size="30" value="<%= t.CampaignsName.EditValue %>" /></td></tr>
<tr><td><%= t.CampaignsAdmin.FldCaption %></td><td><select name="x_CampaignsAdmin"><%= ew_SelectOptions(t.CampaignsAdmin.EditValue, t.CampaignsAdmin.CurrentValue) %></select></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("AddBtn") %>" />
</form>
</asp:Content>
