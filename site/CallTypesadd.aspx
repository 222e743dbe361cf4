<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="CallTypesadd" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = CallTypes_add; var t = p.CallTypes; %>
<h2><%= p.Language.Phrase("Add") %> <%= p.Language.TablePhrase("CallTypes", "TblCaption") %></h2>
<p><a href="CallTypeslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="CallTypesadd.aspx">
<input type="hidden" name="t" value="CallTypes" />
<input type="hidden" name="a_add" value="A" />
<table class="ewTable">
<tr><td><%= t.CallTypesType.FldCaption %></td><td><input type="text" name="x_CallTypesType" size="30" value="<%= t.CallTypesType.EditValue %>" /></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("AddBtn") %>" />
</form>
</asp:Content>
