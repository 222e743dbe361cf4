<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="ExcelFilesedit" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = ExcelFiles_edit; var t = p.ExcelFiles; %>
<h2><%= p.Language.Phrase("Edit") %> <%= p.Language.TablePhrase("ExcelFiles", "TblCaption") %></h2>
<p><a href="ExcelFileslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="ExcelFilesedit.aspx" enctype="multipart/form-data">
<input type="hidden" name="t" value="ExcelFiles" />
<input type="hidden" name="a_edit" value="U" />
<input type="hidden" name="x_ExcelFilesID" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.ExcelFilesID.CurrentValue) %>" />
<input type="hidden" name="x_ExcelFilesDate" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.ExcelFilesDate.CurrentValue) %>" />
<table class="ewTable">
<tr><td><%= t.ExcelFilesDescription.FldCaption %></td><td><input type="text" name="x_ExcelFilesDescription" size="30" value="<%= t.ExcelFilesDescription.EditValue %>" /></td></tr>
<tr><td><%= t.ExcelFilesName.FldCaption %></td><td><%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.ExcelFilesName.EditValue) %>
<label><input type="radio" name="a<%= t.ExcelFilesName.FldVar %>" value="1" checked="checked" /><%= p.Language.Phrase("Keep") %></label>
<label><input type="radio" name="a<%= t.ExcelFilesName.FldVar %>" value="2" /><%= p.Language.Phrase("Remove") %></label>
<label><input type="radio" name="a<%= t.ExcelFilesName.FldVar %>" value="3" /><%= p.Language.Phrase("Replace") %></label>
<input type="file" name="x_ExcelFilesName" onchange="ew_SelectReplace(this)" /></td></tr>
<tr><td><%= t.ExcelFilesAdmin.FldCaption %></td><td><select name="x_ExcelFilesAdmin"><% foreach (System.Collections.Specialized.OrderedDictionary o in (t.ExcelFilesAdmin.EditValue as ArrayList) ?? new ArrayList()) { %><option value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(o["0"]) %>"<%= XTR7_CallcentermaskeCY.ew_SameStr(o["0"], t.ExcelFilesAdmin.CurrentValue) ? " selected=\"selected\"" : "" %>><%= XTR7_CallcentermaskeCY.ew_HtmlEncode(o["1"]) %></option><% } %></select></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("EditBtn") %>" />
</form>
</asp:Content>
