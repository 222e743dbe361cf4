<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Adminslist" %>
<%@ Register TagPrefix="ew" TagName="Callcentersmaster" Src="Callcentersmaster.ascx" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Admins_list; var t = p.Admins;
	XTR7_CallcentermaskeCY.cField[] ef = { t.AdminsID, t.AdminsActive, t.AdminsLevel, t.AdminsCallcenter, t.AdminsName, t.AdminsNickname, t.AdminsUser, t.AdminsEmail, t.AdminsPhone };
	if (t.Export == "csv" || t.Export == "excel" || t.Export == "word" || t.Export == "html" || t.Export == "xml")
		XTR7_CallcentermaskeCY.ew_ExportList(t, ef, p.LoadRecordset(), r => { p.LoadRowValues(ref r); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); }); %>
<% if (t.CurrentMasterTable == "Callcenters" && p.bMasterRecordExists) { %><ew:Callcentersmaster ID="MasterTable_Callcenters" runat="server" /><% } %>
<h2><%= p.Language.TablePhrase("Admins", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<% if (p.Security.CanSearch) { %>
<form method="get" action="Adminslist.aspx">
<%= t.AdminsName.FldCaption %> <input type="hidden" name="z_AdminsName" value="LIKE" /><input type="text" name="x_AdminsName" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.AdminsName.AdvancedSearch.SearchValue) %>" />
<%= t.AdminsLevel.FldCaption %> <input type="text" name="x_AdminsLevel" size="4" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.AdminsLevel.AdvancedSearch.SearchValue) %>" />
<%= t.AdminsCallcenter.FldCaption %> <input type="text" name="x_AdminsCallcenter" size="4" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.AdminsCallcenter.AdvancedSearch.SearchValue) %>" />
<%= t.AdminsActive.FldCaption %> <select name="x_AdminsActive"><option value=""></option><option value="1"<%= t.AdminsActive.AdvancedSearch.SearchValue == "1" ? " selected" : "" %>>+</option><option value="0"<%= t.AdminsActive.AdvancedSearch.SearchValue == "0" ? " selected" : "" %>>-</option></select>
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" /> <a href="Adminslist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<% } %>
<p><% if (p.Security.CanAdd) { %><a href="<%= p.AddUrl %>"><%= p.Language.Phrase("AddLink") %></a> <% } %>
<a href="<%= p.ExportCsvUrl %>">CSV</a> <a href="<%= p.ExportExcelUrl %>">Excel</a> <a href="<%= p.ExportWordUrl %>">Word</a> <a href="<%= p.ExportHtmlUrl %>">HTML</a> <a href="<%= p.ExportXmlUrl %>">XML</a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<% foreach (XTR7_CallcentermaskeCY.cField f in ef) { %><th><a href="Adminslist.aspx?order=<%= f.FldName %>"><%= f.FldCaption %></a></th><% } %>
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
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("Adminslist.aspx") %>
</asp:Content>
