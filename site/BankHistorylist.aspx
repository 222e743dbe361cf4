<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="BankHistorylist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = BankHistory_list; var t = p.BankHistory;
if (t.Export != "") ew_ExportList(t, new[] { t.BankHistoryCallcenter, t.BankHistoryBank, t.BankHistoryStatus, t.BankHistoryCallType, t.BankHistoryAGDate, t.BankHistoryEndDate, t.BankHistoryReason, t.BankHistoryProduct, t.BankHistoryCampaign, t.BankHistoryAgent, t.BankHistoryCustomer, t.BankHistoryAdmin },
	p.LoadRecordset(), r => { p.LoadRowValues(ref r); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); });
t.RowType = EW_ROWTYPE_SEARCH; p.RenderRow(); %>
<h2><%= p.Language.TablePhrase("BankHistory", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<form method="get" action="BankHistorylist.aspx">
<%= t.BankHistoryCallcenter.FldCaption %> <input type="hidden" name="z_BankHistoryCallcenter" value="=" /><select name="x_BankHistoryCallcenter"><option value=""></option><%= ew_SelectOptions(t.BankHistoryCallcenter.EditValue, t.BankHistoryCallcenter.AdvancedSearch.SearchValue) %></select>
<%= t.BankHistoryBank.FldCaption %> <input type="hidden" name="z_BankHistoryBank" value="=" /><select name="x_BankHistoryBank"><option value=""></option><%= ew_SelectOptions(t.BankHistoryBank.EditValue, t.BankHistoryBank.AdvancedSearch.SearchValue) %></select>
<%= t.BankHistoryStatus.FldCaption %> <input type="hidden" name="z_BankHistoryStatus" value="=" /><select name="x_BankHistoryStatus"><option value=""></option><%= ew_SelectOptions(t.BankHistoryStatus.EditValue, t.BankHistoryStatus.AdvancedSearch.SearchValue) %></select>
<%= t.BankHistoryCallType.FldCaption %> <input type="hidden" name="z_BankHistoryCallType" value="=" /><select name="x_BankHistoryCallType"><option value=""></option><%= ew_SelectOptions(t.BankHistoryCallType.EditValue, t.BankHistoryCallType.AdvancedSearch.SearchValue) %></select>
<%= t.BankHistoryAGDate.FldCaption %> <input type="hidden" name="z_BankHistoryAGDate" value="BETWEEN" /><input type="text" name="x_BankHistoryAGDate" value="<%= t.BankHistoryAGDate.EditValue %>" /> - <input type="text" name="y_BankHistoryAGDate" value="<%= t.BankHistoryAGDate.EditValue2 %>" />
<%= t.BankHistoryEndDate.FldCaption %> <input type="hidden" name="z_BankHistoryEndDate" value="=" /><input type="text" name="x_BankHistoryEndDate" value="<%= t.BankHistoryEndDate.EditValue %>" />
<%= t.BankHistoryReason.FldCaption %> <input type="hidden" name="z_BankHistoryReason" value="LIKE" /><input type="text" name="x_BankHistoryReason" value="<%= t.BankHistoryReason.EditValue %>" />
<%= t.BankHistoryProduct.FldCaption %> <input type="hidden" name="z_BankHistoryProduct" value="=" /><select name="x_BankHistoryProduct"><option value=""></option><%= ew_SelectOptions(t.BankHistoryProduct.EditValue, t.BankHistoryProduct.AdvancedSearch.SearchValue) %></select>
<%= t.BankHistoryCampaign.FldCaption %> <input type="hidden" name="z_BankHistoryCampaign" value="=" /><select name="x_BankHistoryCampaign"><option value=""></option><%= ew_SelectOptions(t.BankHistoryCampaign.EditValue, t.BankHistoryCampaign.AdvancedSearch.SearchValue) %></select>
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" /> <a href="BankHistorylist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<p>
<a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<th><a href="BankHistorylist.aspx?order=BankHistoryCallcenter"><%= t.BankHistoryCallcenter.FldCaption %></a></th>
<th><a href="BankHistorylist.aspx?order=BankHistoryBank"><%= t.BankHistoryBank.FldCaption %></a></th>
<th><a href="BankHistorylist.aspx?order=BankHistoryStatus"><%= t.BankHistoryStatus.FldCaption %></a></th>
<th><a href="BankHistorylist.aspx?order=BankHistoryCallType"><%= t.BankHistoryCallType.FldCaption %></a></th>
<th><a href="BankHistorylist.aspx?order=BankHistoryAGDate"><%= t.BankHistoryAGDate.FldCaption %></a></th>
<th><a href="BankHistorylist.aspx?order=BankHistoryEndDate"><%= t.BankHistoryEndDate.FldCaption %></a></th>
<th><a href="BankHistorylist.aspx?order=BankHistoryReason"><%= t.BankHistoryReason.FldCaption %></a></th>
<th><a href="BankHistorylist.aspx?order=BankHistoryProduct"><%= t.BankHistoryProduct.FldCaption %></a></th>
<th><a href="BankHistorylist.aspx?order=BankHistoryCampaign"><%= t.BankHistoryCampaign.FldCaption %></a></th>
<th><a href="BankHistorylist.aspx?order=BankHistoryAgent"><%= t.BankHistoryAgent.FldCaption %></a></th>
<th><%= t.BankHistoryCustomer.FldCaption %></th>
<th><%= t.BankHistoryAdmin.FldCaption %></th>
</tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.LoadRowValues(ref rs); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<td><%= t.BankHistoryCallcenter.ViewValue %></td>
<td><%= t.BankHistoryBank.ViewValue %></td>
<td><%= t.BankHistoryStatus.ViewValue %></td>
<td><%= t.BankHistoryCallType.ViewValue %></td>
<td><%= t.BankHistoryAGDate.ViewValue %></td>
<td><%= t.BankHistoryEndDate.ViewValue %></td>
<td><%= t.BankHistoryReason.ViewValue %></td>
<td><%= t.BankHistoryProduct.ViewValue %></td>
<td><%= t.BankHistoryCampaign.ViewValue %></td>
<td><%= t.BankHistoryAgent.ViewValue %></td>
<td><%= t.BankHistoryCustomer.ViewValue %></td>
<td><%= t.BankHistoryAdmin.ViewValue %></td>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("BankHistorylist.aspx") %>
</asp:Content>
