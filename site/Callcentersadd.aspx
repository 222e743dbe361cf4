<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Callcentersadd" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Callcenters_add; var t = p.Callcenters; %>
<h2><%= p.Language.Phrase("Add") %> <%= p.Language.TablePhrase("Callcenters", "TblCaption") %></h2>
<p><a href="Callcenterslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="Callcentersadd.aspx">
<input type="hidden" name="t" value="Callcenters" />
<input type="hidden" name="a_add" value="A" />
<table class="ewTable">
<tr><td><%= t.CallcentersActive.FldCaption %></td><td><select name="x_CallcentersActive"><%= ew_SelectOptions(t.CallcentersActive.EditValue, t.CallcentersActive.CurrentValue) %></select></td></tr>
<tr><td><%= t.CallcentersParentID.FldCaption %></td><td><select name="x_CallcentersParentID"><%= ew_SelectOptions(t.CallcentersParentID.EditValue, t.CallcentersParentID.CurrentValue) %></select></td></tr>
<tr><td><%= t.CallcentersCode.FldCaption %></td><td><input type="text" name="x_CallcentersCode" size="30" value="<%= t.CallcentersCode.EditValue %>" /></td></tr>
<tr><td><%= t.CallcentersName.FldCaption %></td><td><input type="text" name="x_CallcentersName" size="30" value="<%= t.CallcentersName.EditValue %>" /></td></tr>
<tr><td><%= t.CallcentersPerson.FldCaption %></td><td><input type="text" name="x_CallcentersPerson" size="30" value="<%= t.CallcentersPerson.EditValue %>" /></td></tr>
<tr><td><%= t.CallcentersPhone.FldCaption %></td><td><input type="text" name="x_CallcentersPhone" size="30" value="<%= t.CallcentersPhone.EditValue %>" /></td></tr>
<tr><td><%= t.CallcentersEmail.FldCaption %></td><td><input type="text" name="x_CallcentersEmail" size="30" value="<%= t.CallcentersEmail.EditValue %>" /></td></tr>
<tr><td><%= t.CallcentersAddress.FldCaption %></td><td><input type="text" name="x_CallcentersAddress" size="30" value="<%= t.CallcentersAddress.EditValue %>" /></td></tr>
<tr><td><%= t.CallcentersBank.FldCaption %></td><td><input type="text" name="x_CallcentersBank" size="30" value="<%= t.CallcentersBank.EditValue %>" /></td></tr>
<tr><td><%= t.CallcentersBankCode.FldCaption %></td><td><input type="text" name="x_CallcentersBankCode" size="30" value="<%= t.CallcentersBankCode.EditValue %>" /></td></tr>
<tr><td><%= t.CallcentersAccount.FldCaption %></td><td><input type="text" name="x_CallcentersAccount" size="30" value="<%= t.CallcentersAccount.EditValue %>" /></td></tr>
<tr><td><%= t.CallcentersAdmin.FldCaption %></td><td><select name="x_CallcentersAdmin"><%= ew_SelectOptions(t.CallcentersAdmin.EditValue, t.CallcentersAdmin.CurrentValue) %></select></td></tr>
<tr><td><%= p.Language.TablePhrase("Products", "TblCaption") %></td><td><% foreach (System.Collections.Specialized.OrderedDictionary o in p.CallcentersProductEditValue) { %><label><input type="checkbox" name="x_CallcentersProduct" value="<%= ew_HtmlEncode(o[0]) %>" /><%= ew_HtmlEncode(o[1]) %></label> <% } %></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("AddBtn") %>" />
</form>
</asp:Content>
