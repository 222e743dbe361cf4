<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Productsedit" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Products_edit; var t = p.Products; %>
<h2><%= p.Language.Phrase("Edit") %> <%= p.Language.TablePhrase("Products", "TblCaption") %></h2>
<p><a href="Productslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="Productsedit.aspx">
<input type="hidden" name="t" value="Products" />
<input type="hidden" name="a_edit" value="U" />
<input type="hidden" name="x_ProductsID" value="<%= ew_HtmlEncode(t.ProductsID.CurrentValue) %>" />
<table class="ewTable">
<tr><td><%= t.ProductsID.FldCaption %></td><td><%= t.ProductsID.EditValue %></td></tr>
<tr><td><%= t.ProductsActive.FldCaption %></td><td><select name="x_ProductsActive"><%= ew_SelectOptions(t.ProductsActive.EditValue, t.ProductsActive.CurrentValue) %></select></td></tr>
<tr><td><%= t.ProductsCode.FldCaption %></td><td><input type="text" name="x_ProductsCode" size="30" value="<%= t.ProductsCode.EditValue %>" /></td></tr>
<tr><td><%= t.ProductsName.FldCaption %></td><td><input type="text" name="x_ProductsName" size="30" value="<%= t.ProductsName.EditValue %>" /></td></tr>
<tr><td><%= t.ProductsPrice.FldCaption %></td><td><input type="text" name="x_ProductsPrice" size="30" value="<%= t.ProductsPrice.EditValue %>" /></td></tr>
<tr><td><%= t.ProductsCommission.FldCaption %></td><td><input type="text" name="x_ProductsCommission" size="30" value="<%= t.ProductsCommission.EditValue %>" /></td></tr>
<tr><td><%= t.ProductsCallcenters.FldCaption %></td><td><%= ew_CheckOptions("x_ProductsCallcenters", t.ProductsCallcenters.EditValue, t.ProductsCallcenters.CurrentValue) %></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("EditBtn") %>" />
</form>
</asp:Content>
