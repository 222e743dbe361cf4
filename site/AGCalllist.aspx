<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="AGCalllist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<%@ Register TagPrefix="ew" TagName="NeueVorlagenmaster" Src="NeueVorlagenmaster.ascx" %>
<%@ Register TagPrefix="ew" TagName="QualityVorlagenmaster" Src="QualityVorlagenmaster.ascx" %>
<%@ Register TagPrefix="ew" TagName="QualityCallmaster" Src="QualityCallmaster.ascx" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = AGCall_list; var t = p.AGCall;
	var cols = new XTR7_CallcentermaskeCY.cField[] { t.AGCallCallcenter, t.AGCallType, t.AGCallResult, t.AGCallDate, t.AGCallTime, t.AGCallAgent, t.AGCallRemarks, t.AGCallProduct, t.AGCallCampaign, t.AGCallCustomer, t.AGCallAdmin };
	if (t.Export != "") { OdbcDataReader ers = p.LoadRecordset(); XTR7_CallcentermaskeCY.ew_ExportList(t, cols, ers, r => { p.LoadRowValues(ref r); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); }); } %>
<h2><%= p.Language.TablePhrase("AGCall", "TblCaption") %></h2>
<% if (t.CurrentMasterTable != "" && t.MasterFilter != "") { %>
<p><%= p.Language.Phrase("MasterRecord") %> <%= p.Language.TablePhrase(t.CurrentMasterTable, "TblCaption") %>: <a href="<%= t.CurrentMasterTable %>list.aspx"><%= p.Language.Phrase("BackToMasterPage") %></a></p>
<% if (t.CurrentMasterTable == "NeueVorlagen") { %><ew:NeueVorlagenmaster ID="MasterTable_NeueVorlagen" runat="server" /><% } %>
<% if (t.CurrentMasterTable == "QualityVorlagen") { %><ew:QualityVorlagenmaster ID="MasterTable_QualityVorlagen" runat="server" /><% } %>
<% if (t.CurrentMasterTable == "QualityCall") { %><ew:QualityCallmaster ID="MasterTable_QualityCall" runat="server" /><% } %>
<% if (t.CurrentMasterTable == "Customers" || t.CurrentMasterTable == "AGOKKunden") { var m = (t.CurrentMasterTable == "Customers") ? (XTR7_CallcentermaskeCY.cTable)p.Customers : p.AGOKKunden; %>
<table class="ewTable"><tr><% foreach (string n in new[] { "CustomersID", "CustomersFirstname", "CustomersLastname", "CustomersPhoneNumber" }) { %><th><%= m.FieldByName(n).FldCaption %></th><% } %></tr>
<tr><% foreach (string n in new[] { "CustomersID", "CustomersFirstname", "CustomersLastname", "CustomersPhoneNumber" }) { %><td><%= m.FieldByName(n).ViewValue %></td><% } %></tr></table>
<% } } %>
<% p.ShowMessage(); %>
<form method="get" action="AGCalllist.aspx">
<table class="ewTable">
<tr><td><%= t.AGCallCallcenter.FldCaption %></td><td><input type="hidden" name="z_AGCallCallcenter" value="=" /><input type="text" name="x_AGCallCallcenter" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.AGCallCallcenter.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.AGCallType.FldCaption %></td><td><input type="hidden" name="z_AGCallType" value="=" /><input type="text" name="x_AGCallType" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.AGCallType.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.AGCallResult.FldCaption %></td><td><input type="hidden" name="z_AGCallResult" value="=" /><input type="text" name="x_AGCallResult" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.AGCallResult.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.AGCallDate.FldCaption %></td><td><input type="hidden" name="z_AGCallDate" value="BETWEEN" /><input type="text" name="x_AGCallDate" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.AGCallDate.AdvancedSearch.SearchValue) %>" /> - <input type="text" name="y_AGCallDate" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.AGCallDate.AdvancedSearch.SearchValue2) %>" /></td></tr>
<tr><td><%= t.AGCallAgent.FldCaption %></td><td><input type="hidden" name="z_AGCallAgent" value="=" /><input type="text" name="x_AGCallAgent" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.AGCallAgent.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.AGCallCampaign.FldCaption %></td><td><input type="hidden" name="z_AGCallCampaign" value="=" /><input type="text" name="x_AGCallCampaign" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.AGCallCampaign.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.AGCallCustomer.FldCaption %></td><td><input type="hidden" name="z_AGCallCustomer" value="=" /><input type="text" name="x_AGCallCustomer" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.AGCallCustomer.AdvancedSearch.SearchValue) %>" /></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" /> <a href="AGCalllist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<p><%= p.Language.Phrase("Export") %>: <a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a> <a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<% foreach (var c in cols) { %><th><a href="AGCalllist.aspx?order=<%= c.FldName %>"><%= c.FldCaption %></a></th><% } %>
<%= p.ListOptions.Render("header", false) %></tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.LoadRowValues(ref rs); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<% foreach (var c in cols) { %><td><%= XTR7_CallcentermaskeCY.ew_ListCell(c) %></td><% } %>
<%= p.ListOptions.Render("body", false) %></tr>
<% } if (rs != null) rs.Close(); %>
</table>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("AGCalllist.aspx") %>
</asp:Content>
