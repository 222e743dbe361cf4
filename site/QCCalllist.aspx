<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="QCCalllist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<%@ Register TagPrefix="ew" TagName="QualityVorlagenmaster" Src="QualityVorlagenmaster.ascx" %>
<%@ Register TagPrefix="ew" TagName="QualityCallmaster" Src="QualityCallmaster.ascx" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = QCCall_list; var t = p.QCCall;
	var cols = new XTR7_CallcentermaskeCY.cField[] { t.QCCallCallcenter, t.QCCallCallType, t.QCCallResult, t.QCCallAgent, t.QCCallDate, t.QCCallTime, t.QCCallBookDate, t.QCCallRemarks, t.QCCallAGAgent, t.QCCallAGDate, t.QCCallProduct, t.QCCallCampaign, t.QCCallCustomer, t.QCCallAdmin };
	if (t.Export != "") { OdbcDataReader ers = p.LoadRecordset(); XTR7_CallcentermaskeCY.ew_ExportList(t, cols, ers, r => { p.LoadRowValues(ref r); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); }); } %>
<h2><%= p.Language.TablePhrase("QCCall", "TblCaption") %></h2>
<% if (t.CurrentMasterTable != "" && t.MasterFilter != "") { %>
<p><%= p.Language.Phrase("MasterRecord") %> <%= p.Language.TablePhrase(t.CurrentMasterTable, "TblCaption") %>: <a href="<%= t.CurrentMasterTable %>list.aspx"><%= p.Language.Phrase("BackToMasterPage") %></a></p>
<% if (t.CurrentMasterTable == "QualityVorlagen") { %><ew:QualityVorlagenmaster ID="MasterTable_QualityVorlagen" runat="server" /><% } %>
<% if (t.CurrentMasterTable == "QualityCall") { %><ew:QualityCallmaster ID="MasterTable_QualityCall" runat="server" /><% } %>
<% if (t.CurrentMasterTable == "Customers") { var m = p.Customers; %>
<table class="ewTable"><tr><th><%= m.CustomersID.FldCaption %></th><th><%= m.CustomersFirstname.FldCaption %></th><th><%= m.CustomersLastname.FldCaption %></th><th><%= m.CustomersPhoneNumber.FldCaption %></th></tr>
<tr><td><%= m.CustomersID.ViewValue %></td><td><%= m.CustomersFirstname.ViewValue %></td><td><%= m.CustomersLastname.ViewValue %></td><td><%= m.CustomersPhoneNumber.ViewValue %></td></tr></table>
<% } } %>
<% p.ShowMessage(); %>
<form method="get" action="QCCalllist.aspx">
<table class="ewTable">
<tr><td><%= t.QCCallCallcenter.FldCaption %></td><td><input type="hidden" name="z_QCCallCallcenter" value="=" /><input type="text" name="x_QCCallCallcenter" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.QCCallCallcenter.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.QCCallCallType.FldCaption %></td><td><input type="hidden" name="z_QCCallCallType" value="=" /><input type="text" name="x_QCCallCallType" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.QCCallCallType.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.QCCallResult.FldCaption %></td><td><input type="hidden" name="z_QCCallResult" value="=" /><input type="text" name="x_QCCallResult" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.QCCallResult.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.QCCallAgent.FldCaption %></td><td><input type="hidden" name="z_QCCallAgent" value="=" /><input type="text" name="x_QCCallAgent" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.QCCallAgent.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.QCCallDate.FldCaption %></td><td><input type="hidden" name="z_QCCallDate" value="&gt;=" /><input type="hidden" name="v_QCCallDate" value="AND" /><input type="hidden" name="w_QCCallDate" value="&lt;=" /><input type="text" name="x_QCCallDate" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.QCCallDate.AdvancedSearch.SearchValue) %>" /> - <input type="text" name="y_QCCallDate" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.QCCallDate.AdvancedSearch.SearchValue2) %>" /></td></tr>
<tr><td><%= t.QCCallBookDate.FldCaption %></td><td><input type="hidden" name="z_QCCallBookDate" value="&gt;=" /><input type="hidden" name="v_QCCallBookDate" value="AND" /><input type="hidden" name="w_QCCallBookDate" value="&lt;=" /><input type="text" name="x_QCCallBookDate" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.QCCallBookDate.AdvancedSearch.SearchValue) %>" /> - <input type="text" name="y_QCCallBookDate" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.QCCallBookDate.AdvancedSearch.SearchValue2) %>" /></td></tr>
<tr><td><%= t.QCCallCampaign.FldCaption %></td><td><input type="hidden" name="z_QCCallCampaign" value="=" /><input type="text" name="x_QCCallCampaign" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.QCCallCampaign.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.QCCallCustomer.FldCaption %></td><td><input type="hidden" name="z_QCCallCustomer" value="=" /><input type="text" name="x_QCCallCustomer" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.QCCallCustomer.AdvancedSearch.SearchValue) %>" /></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" /> <a href="QCCalllist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<p><%= p.Language.Phrase("Export") %>: <a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a> <a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<% foreach (var c in cols) { %><th><a href="QCCalllist.aspx?order=<%= c.FldName %>"><%= c.FldCaption %></a></th><% } %>
<th><%= t.QCCallVoiceFile.FldCaption %></th>
<th><%= t.QCCallVoiceFile2.FldCaption %></th>
<%= p.ListOptions.Render("header", false) %></tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.LoadRowValues(ref rs); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<% foreach (var c in cols) { %><td><%= XTR7_CallcentermaskeCY.ew_ListCell(c) %></td><% } %>
<td><% if (!Convert.IsDBNull(t.QCCallVoiceFile.Upload.DbValue) && t.QCCallVoiceFile.Upload.DbValue != null) { %><a href="QCCall_QCCallVoiceFile_bv.aspx?QCCallID=<%= t.QCCallID.CurrentValue %>"><%= p.Language.Phrase("VoiceFile") %></a><% } %></td>
<td><% if (!Convert.IsDBNull(t.QCCallVoiceFile2.Upload.DbValue) && t.QCCallVoiceFile2.Upload.DbValue != null) { %><a href="QCCall_QCCallVoiceFile2_bv.aspx?QCCallID=<%= t.QCCallID.CurrentValue %>"><%= p.Language.Phrase("VoiceFile") %></a><% } %></td>
<%= p.ListOptions.Render("body", false) %></tr>
<% } if (rs != null) rs.Close(); %>
</table>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("QCCalllist.aspx") %>
</asp:Content>
