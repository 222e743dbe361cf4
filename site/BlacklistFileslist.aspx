<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="BlacklistFileslist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = BlacklistFiles_list; var t = p.BlacklistFiles; var fields = new[] { t.BlacklistFilesDescription, t.BlacklistFilesName, t.BlacklistFilesDate, t.BlacklistFilesAdmin };
if (t.Export != "") XTR7_CallcentermaskeCY.ew_ExportList(t, fields, p.LoadRecordset(), r => { p.LoadRowValues(ref r); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); }); %>
<h2><%= p.Language.TablePhrase("BlacklistFiles", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<% if (p.Security.CanAdd) { %><p><a href="<%= p.AddUrl %>"><%= p.Language.Phrase("AddLink") %></a></p><% } %>
<form method="get" action="BlacklistFileslist.aspx">
<%= t.BlacklistFilesDescription.FldCaption %> <input type="hidden" name="z_BlacklistFilesDescription" value="LIKE" /><input type="text" name="x_BlacklistFilesDescription" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.BlacklistFilesDescription.AdvancedSearch.SearchValue) %>" />
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" /> <a href="BlacklistFileslist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<p><a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a> <a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<% foreach (var f in fields) { %><th><a href="BlacklistFileslist.aspx?order=<%= f.FldName %>"><%= f.FldCaption %></a></th><% } %>
<th></th>
</tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.LoadRowValues(ref rs); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<td><%= t.BlacklistFilesDescription.ViewValue %></td>
<td><a href="<%= t.BlacklistFilesName.HrefValue %>"><%= t.BlacklistFilesName.ViewValue %></a> <a href="BlacklistFiles_BlacklistFilesName_bv.aspx?BlacklistFilesID=<%= t.BlacklistFilesID.CurrentValue %>"><%= p.Language.Phrase("View") %></a></td>
<td><%= t.BlacklistFilesDate.ViewValue %></td>
<td><%= t.BlacklistFilesAdmin.ViewValue %></td>
<td><form method="get" action="importsperrliste.aspx" target="_blank">
<input type="hidden" name="ExcelFile" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.BlacklistFilesName.Upload.DbValue) %>" />
<input type="submit" value="<%= p.Language.TablePhrase("BlacklistFiles", "ImportBtn") %>" />
</form></td>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("BlacklistFileslist.aspx") %>
</asp:Content>
