<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="UserLevelPermissionslist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = UserLevelPermissions_list; var t = p.UserLevelPermissions;
	XTR7_CallcentermaskeCY.cField[] ef = { t.UserLevelID, t.UserLevelTableName, t.UserLevelPermission };
	if (t.Export == "csv" || t.Export == "excel" || t.Export == "word" || t.Export == "html" || t.Export == "xml")
		XTR7_CallcentermaskeCY.ew_ExportList(t, ef, p.LoadRecordset(), r => { p.LoadRowValues(ref r); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); }); %>
<h2><%= p.Language.TablePhrase("UserLevelPermissions", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<p><% if (p.Security.CanAdd) { %><a href="<%= p.AddUrl %>"><%= p.Language.Phrase("AddLink") %></a> <% } %>
<a href="<%= p.ExportCsvUrl %>">CSV</a> <a href="<%= p.ExportExcelUrl %>">Excel</a> <a href="<%= p.ExportWordUrl %>">Word</a> <a href="<%= p.ExportHtmlUrl %>">HTML</a> <a href="<%= p.ExportXmlUrl %>">XML</a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<% foreach (XTR7_CallcentermaskeCY.cField f in ef) { %><th><%= f.FldCaption %></th><% } %>
</tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.LoadRowValues(ref rs); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<% foreach (XTR7_CallcentermaskeCY.cField f in ef) { %><td><%= f.ViewValue %></td><% } %>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("UserLevelPermissionslist.aspx") %>
</asp:Content>
