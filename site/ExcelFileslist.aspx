<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="ExcelFileslist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = ExcelFiles_list; var t = p.ExcelFiles; var fields = new[] { t.ExcelFilesDescription, t.ExcelFilesName, t.ExcelFilesDate, t.ExcelFilesAdmin };
// Export: its table comes first, without the meta line
if (t.Export != "") XTR7_CallcentermaskeCY.ew_ExportList(t, fields, p.LoadRecordset(), r => { p.LoadRowValues(ref r); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); }, metaLine: false); %>
<h2><%= p.Language.TablePhrase("ExcelFiles", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<% if (p.Security.CanAdd) { %><p><a href="<%= p.AddUrl %>"><%= p.Language.Phrase("AddLink") %></a></p><% } %>
<form method="get" action="ExcelFileslist.aspx">
<%= t.ExcelFilesDescription.FldCaption %> <input type="hidden" name="z_ExcelFilesDescription" value="LIKE" /><input type="text" name="x_ExcelFilesDescription" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.ExcelFilesDescription.AdvancedSearch.SearchValue) %>" />
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" /> <a href="ExcelFileslist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<p><a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a> <a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec();
ArrayList ccs = p.Security.IsAdmin() ? p.Conn.GetRows("SELECT [CallcentersAdmin], [CallcentersName] FROM [Callcenters] WHERE [CallcentersAdmin] <> 0 ORDER BY [CallcentersName]") : null; %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<% foreach (var f in fields) { %><th><a href="ExcelFileslist.aspx?order=<%= f.FldName %>"><%= f.FldCaption %></a></th><% } %>
<th></th>
</tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.LoadRowValues(ref rs); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<td><%= t.ExcelFilesDescription.ViewValue %></td>
<td><a href="<%= t.ExcelFilesName.HrefValue %>"><%= t.ExcelFilesName.ViewValue %></a> <% if (XTR7_CallcentermaskeCY.ew_NotEmpty(t.ExcelFilesName.CurrentValue)) { %><a href="ExcelFiles_ExcelFilesContent_bv.aspx?ExcelFilesID=<%= t.ExcelFilesID.CurrentValue %>"><%= p.Language.TablePhrase("ExcelFiles", "ContentLink") %></a><% } %></td>
<td><%= t.ExcelFilesDate.ViewValue %></td>
<td><%= t.ExcelFilesAdmin.ViewValue %></td>
<td><form method="get" action="importfromexcel.aspx" target="_blank">
<input type="hidden" name="ExcelFile" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.ExcelFilesName.Upload.DbValue) %>" />
<input type="text" name="CampaignsName" size="15" />
<% if (ccs != null) { %><select name="ccadmin"><% foreach (System.Collections.Specialized.OrderedDictionary cc in ccs) { %><option value="<%= cc["0"] %>"><%= XTR7_CallcentermaskeCY.ew_HtmlEncode(cc["1"]) %></option><% } %></select>
<% } else { %><input type="hidden" name="ccadmin" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(p.Security.CurrentUserID) %>" /><% } %>
<label><input type="checkbox" name="blacklist" value="1" checked="checked" /><%= p.Language.TablePhrase("Sperrliste", "TblCaption") %></label>
<input type="submit" value="<%= p.Language.TablePhrase("ExcelFiles", "ImportBtn") %>" />
</form></td>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("ExcelFileslist.aspx") %>
</asp:Content>
