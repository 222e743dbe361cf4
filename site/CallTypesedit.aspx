<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="CallTypesedit" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = CallTypes_edit; var t = p.CallTypes; %>
<h2><%= p.Language.Phrase("Edit") %> <%= p.Language.TablePhrase("CallTypes", "TblCaption") %></h2>
<p><a href="CallTypeslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="CallTypesedit.aspx">
<input type="hidden" name="t" value="CallTypes" />
<input type="hidden" name="a_edit" value="U" />
<input type="hidden" name="x_CallTypesID" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CallTypesID.CurrentValue) %>" />
<table class="ewTable">
<tr><td><%= t.CallTypesID.FldCaption %></td><td><%= t.CallTypesID.CurrentValue %></td></tr>
<tr><td><%= t.CallTypesType.FldCaption %></td><td><input type="text" name="x_CallTypesType" size="30" value="<%= t.CallTypesType.EditValue %>" /></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("EditBtn") %>" />
</form>
</asp:Content>
