<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="QualityCalllist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = QualityCall_list; var t = p.QualityCall;
	var cols = new XTR7_CallcentermaskeCY.cField[] { t.CustomersCallType, t.CustomersPhoneNumber, t.CustomersCallcenter, t.CustomersProduct, t.CustomersAGResult, t.CustomersAGAgent, t.CustomersAGCallDate, t.CustomersAGCallTime, t.CustomersQCResult, t.CustomersQCAgent, t.CustomersQCCallDate, t.CustomersQCCallTime, t.CustomersQCAgainDate, t.CustomersQCAgainTime, t.CustomersQCRemarks, t.CustomersFirstname, t.CustomersLastname };
	if (t.Export != "") { OdbcDataReader ers = p.LoadRecordset(); XTR7_CallcentermaskeCY.ew_ExportList(t, cols, ers, r => { p.LoadRowValues(ref r); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); }); } %>
<h2><%= p.Language.TablePhrase("QualityCall", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<form method="get" action="QualityCalllist.aspx">
<table class="ewTable">
<tr><td><%= t.CustomersCallType.FldCaption %></td><td><input type="hidden" name="z_CustomersCallType" value="=" /><input type="text" name="x_CustomersCallType" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersCallType.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersPhoneNumber.FldCaption %></td><td><input type="hidden" name="z_CustomersPhoneNumber" value="LIKE" /><input type="text" name="x_CustomersPhoneNumber" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersPhoneNumber.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersCallcenter.FldCaption %></td><td><input type="hidden" name="z_CustomersCallcenter" value="=" /><input type="text" name="x_CustomersCallcenter" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersCallcenter.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersProduct.FldCaption %></td><td><input type="hidden" name="z_CustomersProduct" value="=" /><input type="text" name="x_CustomersProduct" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersProduct.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersAGCallDate.FldCaption %></td><td><input type="hidden" name="z_CustomersAGCallDate" value="&gt;=" /><input type="hidden" name="v_CustomersAGCallDate" value="AND" /><input type="hidden" name="w_CustomersAGCallDate" value="&lt;=" /><input type="text" name="x_CustomersAGCallDate" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersAGCallDate.AdvancedSearch.SearchValue) %>" /> - <input type="text" name="y_CustomersAGCallDate" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersAGCallDate.AdvancedSearch.SearchValue2) %>" /></td></tr>
<tr><td><%= t.CustomersQCResult.FldCaption %></td><td><input type="hidden" name="z_CustomersQCResult" value="=" /><input type="text" name="x_CustomersQCResult" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersQCResult.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersQCAgent.FldCaption %></td><td><input type="hidden" name="z_CustomersQCAgent" value="=" /><input type="text" name="x_CustomersQCAgent" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersQCAgent.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersQCCallDate.FldCaption %></td><td><input type="hidden" name="z_CustomersQCCallDate" value="&gt;=" /><input type="hidden" name="v_CustomersQCCallDate" value="AND" /><input type="hidden" name="w_CustomersQCCallDate" value="&lt;=" /><input type="text" name="x_CustomersQCCallDate" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersQCCallDate.AdvancedSearch.SearchValue) %>" /> - <input type="text" name="y_CustomersQCCallDate" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersQCCallDate.AdvancedSearch.SearchValue2) %>" /></td></tr>
<tr><td><%= t.CustomersFirstname.FldCaption %></td><td><input type="hidden" name="z_CustomersFirstname" value="LIKE" /><input type="text" name="x_CustomersFirstname" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersFirstname.AdvancedSearch.SearchValue) %>" /></td></tr>
<tr><td><%= t.CustomersLastname.FldCaption %></td><td><input type="hidden" name="z_CustomersLastname" value="LIKE" /><input type="text" name="x_CustomersLastname" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersLastname.AdvancedSearch.SearchValue) %>" /></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" /> <a href="QualityCalllist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<p><%= p.Language.Phrase("Export") %>: <a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a> <a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<% foreach (var c in cols) { %><th><a href="QualityCalllist.aspx?order=<%= c.FldName %>"><%= c.FldCaption %></a></th><% } %>
<th><%= t.CustomersVoiceFile.FldCaption %></th>
<th><%= t.CustomersVoiceFile2.FldCaption %></th>
<%= p.ListOptions.Render("header", false) %></tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.LoadRowValues(ref rs); t.RowType = XTR7_CallcentermaskeCY.EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<% foreach (var c in cols) { %><td><%= XTR7_CallcentermaskeCY.ew_ListCell(c) %></td><% } %>
<td><% if (!Convert.IsDBNull(t.CustomersVoiceFile.Upload.DbValue) && t.CustomersVoiceFile.Upload.DbValue != null) { %><a href="QualityCall_CustomersVoiceFile_bv.aspx?CustomersID=<%= t.CustomersID.CurrentValue %>"><%= p.Language.Phrase("VoiceFile") %></a><% } %></td>
<td><% if (!Convert.IsDBNull(t.CustomersVoiceFile2.Upload.DbValue) && t.CustomersVoiceFile2.Upload.DbValue != null) { %><a href="QualityCall_CustomersVoiceFile2_bv.aspx?CustomersID=<%= t.CustomersID.CurrentValue %>"><%= p.Language.Phrase("VoiceFile") %></a><% } %></td>
<%= p.ListOptions.Render("body", false) %></tr>
<% } if (rs != null) rs.Close(); %>
</table>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("QualityCalllist.aspx") %>
</asp:Content>
