<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Campaignslist" %>
<%@ Import Namespace="System.Data.Odbc" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Campaigns_list; var t = p.Campaigns;
if (t.Export != "") ew_ExportList(t, new[] { t.CampaignsID, t.CampaignsActive, t.CampaignsName, t.CampaignsAdmin },
	p.LoadRecordset(), r => { p.LoadRowValues(ref r); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); });
t.RowType = EW_ROWTYPE_SEARCH; p.RenderRow(); %>
<h2><%= p.Language.TablePhrase("Campaigns", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<form method="get" action="Campaignslist.aspx">
<%= t.CampaignsActive.FldCaption %> <input type="hidden" name="z_CampaignsActive" value="=" /><select name="x_CampaignsActive"><option value=""></option><%= ew_SelectOptions(t.CampaignsActive.EditValue, t.CampaignsActive.AdvancedSearch.SearchValue) %></select>
<%= t.CampaignsName.FldCaption %> <input type="hidden" name="z_CampaignsName" value="LIKE" /><input type="text" name="x_CampaignsName" value="<%= t.CampaignsName.EditValue %>" />
<input type="submit" value="<%= p.Language.Phrase("SearchBtn") %>" /> <a href="Campaignslist.aspx?cmd=reset"><%= p.Language.Phrase("ShowAll") %></a>
</form>
<p><% if (p.Security.CanAdd) { %><a href="<%= p.AddUrl %>"><%= p.Language.Phrase("AddLink") %></a> <% } %>
<a href="<%= p.ExportCsvUrl %>"><%= p.Language.Phrase("ExportToCsv") %></a> <a href="<%= p.ExportExcelUrl %>"><%= p.Language.Phrase("ExportToExcel") %></a> <a href="<%= p.ExportWordUrl %>"><%= p.Language.Phrase("ExportToWord") %></a> <a href="<%= p.ExportHtmlUrl %>"><%= p.Language.Phrase("ExportToHtml") %></a> <a href="<%= p.ExportXmlUrl %>"><%= p.Language.Phrase("ExportToXml") %></a></p>
<% OdbcDataReader rs = p.LoadRecordset(); p.SetUpStartRec(); %>
<table class="ewTable">
<tr class="ewTableHeader"><%= p.ListOptions.Render("header", true) %>
<th><a href="Campaignslist.aspx?order=CampaignsID"><%= t.CampaignsID.FldCaption %></a></th>
<th><a href="Campaignslist.aspx?order=CampaignsActive"><%= t.CampaignsActive.FldCaption %></a></th>
<th><a href="Campaignslist.aspx?order=CampaignsName"><%= t.CampaignsName.FldCaption %></a></th>
<th><a href="Campaignslist.aspx?order=CampaignsAdmin"><%= t.CampaignsAdmin.FldCaption %></a></th>
</tr>
<% for (int n = 1; rs != null && rs.Read(); n++) {
	if (n < p.lStartRec) continue;
	if (p.lDisplayRecs > 0 && n >= p.lStartRec + p.lDisplayRecs) break;
	p.lRowCnt++; p.LoadRowValues(ref rs); t.RowType = EW_ROWTYPE_VIEW; p.RenderRow(); p.RenderListOptions(); %>
<tr><%= p.ListOptions.Render("body", true) %>
<td><%= t.CampaignsID.ViewValue %></td>
<td><%= t.CampaignsActive.ViewValue %></td>
<td><%= t.CampaignsName.ViewValue %></td>
<td><%= t.CampaignsAdmin.ViewValue %></td>
</tr>
<% } if (rs != null) rs.Close(); %>
</table>
<p><% if (p.FreeOnly) { %><a href="Campaignslist.aspx?AllowedNe=0"><%= p.Language.Phrase("FreeOnlyOn") %></a><% } else { %><a href="Campaignslist.aspx?AllowedNe=1"><%= p.Language.Phrase("FreeOnlyOff") %></a><% } %></p>
<%= new XTR7_CallcentermaskeCY.cNumericPager(p.lStartRec, p.lDisplayRecs, p.lTotalRecs, p.lRecRange).Render("Campaignslist.aspx") %>
</asp:Content>
