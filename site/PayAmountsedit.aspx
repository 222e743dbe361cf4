<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="PayAmountsedit" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = PayAmounts_edit; var t = p.PayAmounts; %>
<h2><%= p.Language.Phrase("Edit") %> <%= p.Language.TablePhrase("PayAmounts", "TblCaption") %></h2>
<p><a href="PayAmountslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="PayAmountsedit.aspx">
<input type="hidden" name="t" value="PayAmounts" />
<input type="hidden" name="a_edit" value="U" />
<input type="hidden" name="x_PayAmountsID" value="<%= ew_HtmlEncode(t.PayAmountsID.CurrentValue) %>" />
<table class="ewTable">
<tr><td><%= t.PayActive.FldCaption %></td><td><select name="x_PayActive"><%= ew_SelectOptions(t.PayActive.EditValue, t.PayActive.CurrentValue) %></select></td></tr>
<tr><td><%= t.PayPrice.FldCaption %></td><td><input type="text" name="x_PayPrice" size="30" value="<%= t.PayPrice.EditValue %>" /></td></tr>
<tr><td><%= t.PayCallTypes.FldCaption %></td><td><%= ew_CheckOptions("x_PayCallTypes", t.PayCallTypes.EditValue, t.PayCallTypes.CurrentValue) %></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("EditBtn") %>" />
</form>
</asp:Content>
