<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Sperrlistelist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Sperrliste_list; var t = p.Sperrliste; var fields = new[] { t.Telefonnummer };
if (t.Export != "") XTR7_CallcentermaskeCY.ew_ExportList(t, fields, p.LoadRecordset(), r => { p.LoadRowValues(ref r); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); }); %>
<h2><%= p.Language.TablePhrase("Sperrliste", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<form method="get" action="Sperrlistelist.aspx">
<%= t.Telefonnummer.FldCaption %> <input type="hidden" name="z_Telefonnummer" value="LIKE" /><input type="text" name="x_Telefonnummer" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.Telefonnummer.AdvancedSearch.SearchValue) %>" />
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" /> <a href="Sperrlistelist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<p><a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a> <a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<form method="post" action="Sperrlistedelete.aspx">
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<th><a href="Sperrlistelist.aspx?order=Telefonnummer"><%= t.Telefonnummer.FldCaption %></a></th>
</tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.LoadRowValues(ref rs); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<td><%= t.Telefonnummer.ViewValue %></td>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<% if (p.Security.CanDelete) { %><input type="submit" value="<%= p.Language.Phrase("DeleteBtn") %>" /><% } %>
</form>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("Sperrlistelist.aspx") %>
</asp:Content>
