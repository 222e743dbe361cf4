<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Callcentersview" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Callcenters_view; var t = p.Callcenters; %>
<h2><%= p.Language.Phrase("View") %> <%= p.Language.TablePhrase("Callcenters", "TblCaption") %></h2>
<p><a href="Callcenterslist.aspx"><%= p.Language.Phrase("BackToList") %></a>
<% if (p.Security.CanEdit) { %> <a href="<%= t.EditUrl %>"><%= p.Language.Phrase("EditLink") %></a><% } %></p>
<% p.ShowMessage(); %>
<table class="ewTable">
<tr><td><%= t.CallcentersID.FldCaption %></td><td><%= t.CallcentersID.ViewValue %></td></tr>
<tr><td><%= t.CallcentersActive.FldCaption %></td><td><%= t.CallcentersActive.ViewValue %></td></tr>
<tr><td><%= t.CallcentersParentID.FldCaption %></td><td><%= t.CallcentersParentID.ViewValue %></td></tr>
<tr><td><%= t.CallcentersCode.FldCaption %></td><td><%= t.CallcentersCode.ViewValue %></td></tr>
<tr><td><%= t.CallcentersName.FldCaption %></td><td><%= t.CallcentersName.ViewValue %></td></tr>
<tr><td><%= t.CallcentersDate.FldCaption %></td><td><%= t.CallcentersDate.ViewValue %></td></tr>
<tr><td><%= t.CallcentersPerson.FldCaption %></td><td><%= t.CallcentersPerson.ViewValue %></td></tr>
<tr><td><%= t.CallcentersPhone.FldCaption %></td><td><%= t.CallcentersPhone.ViewValue %></td></tr>
<tr><td><%= t.CallcentersEmail.FldCaption %></td><td><%= t.CallcentersEmail.ViewValue %></td></tr>
<tr><td><%= t.CallcentersAddress.FldCaption %></td><td><%= t.CallcentersAddress.ViewValue %></td></tr>
<tr><td><%= t.CallcentersBank.FldCaption %></td><td><%= t.CallcentersBank.ViewValue %></td></tr>
<tr><td><%= t.CallcentersBankCode.FldCaption %></td><td><%= t.CallcentersBankCode.ViewValue %></td></tr>
<tr><td><%= t.CallcentersAccount.FldCaption %></td><td><%= t.CallcentersAccount.ViewValue %></td></tr>
<tr><td><%= t.CallcentersAdmin.FldCaption %></td><td><%= t.CallcentersAdmin.ViewValue %></td></tr>
</table>
</asp:Content>
