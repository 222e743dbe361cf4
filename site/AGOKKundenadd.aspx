<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="AGOKKundenadd" %>
<script runat="server">
	// An input for a field: a list when the page gives one (ArrayList of value/text rows), else a text box
	string Input(XTR7_CallcentermaskeCY.cField f) {
		var list = f.EditValue as System.Collections.ArrayList;
		if (list == null) return "<input type=\"text\" name=\"" + f.FldVar + "\" value=\"" + Convert.ToString(f.EditValue) + "\" />";
		var sb = new System.Text.StringBuilder("<select name=\"" + f.FldVar + "\">");
		foreach (System.Collections.Specialized.OrderedDictionary o in list) {
			string v = Convert.ToString(o["0"]);
			sb.Append("<option value=\"" + XTR7_CallcentermaskeCY.ew_HtmlEncode(v) + "\"" + (XTR7_CallcentermaskeCY.ew_SameStr(v, f.CurrentValue) ? " selected=\"selected\"" : "") + ">" + XTR7_CallcentermaskeCY.ew_HtmlEncode(o["1"]) + "</option>");
		}
		return sb.Append("</select>").ToString();
	}
</script>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = AGOKKunden_add; var t = p.AGOKKunden; %>
<h2><%= p.Language.Phrase("Add") %> <%= p.Language.TablePhrase("AGOKKunden", "TblCaption") %></h2>
<% p.ShowMessage(); %>
<form method="post" action="AGOKKundenadd.aspx">
<input type="hidden" name="t" value="AGOKKunden" />
<input type="hidden" name="a_add" value="A" />
<table class="ewTable">
<tr><td><%= t.CustomersCallType.FldCaption %></td><td><%= Input(t.CustomersCallType) %></td></tr>
<tr><td><%= t.CustomersCallcenter.FldCaption %></td><td><%= t.CustomersCallcenter.EditValue %><input type="hidden" name="x_CustomersCallcenter" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersCallcenter.CurrentValue) %>" /></td></tr>
<tr><td><%= t.CustomersProduct.FldCaption %></td><td><%= Input(t.CustomersProduct) %></td></tr>
<tr><td><%= t.CustomersAGResult.FldCaption %></td><td><%= Input(t.CustomersAGResult) %></td></tr>
<tr><td><%= t.CustomersAGAgainDate.FldCaption %></td><td><%= Input(t.CustomersAGAgainDate) %></td></tr>
<tr><td><%= t.CustomersAGAgainTime.FldCaption %></td><td><%= Input(t.CustomersAGAgainTime) %></td></tr>
<tr><td><%= t.CustomersAGRemarks.FldCaption %></td><td><%= Input(t.CustomersAGRemarks) %></td></tr>
<tr><td><%= t.CustomersGender.FldCaption %></td><td><%= Input(t.CustomersGender) %></td></tr>
<tr><td><%= t.CustomersTitle.FldCaption %></td><td><%= Input(t.CustomersTitle) %></td></tr>
<tr><td><%= t.CustomersFirstname.FldCaption %></td><td><%= Input(t.CustomersFirstname) %></td></tr>
<tr><td><%= t.CustomersLastname.FldCaption %></td><td><%= Input(t.CustomersLastname) %></td></tr>
<tr><td><%= t.CustomersStreet.FldCaption %></td><td><%= Input(t.CustomersStreet) %></td></tr>
<tr><td><%= t.CustomersZipCode.FldCaption %></td><td><%= Input(t.CustomersZipCode) %></td></tr>
<tr><td><%= t.CustomersState.FldCaption %></td><td><%= Input(t.CustomersState) %></td></tr>
<tr><td><%= t.CustomersBirthDate.FldCaption %></td><td><%= Input(t.CustomersBirthDate) %></td></tr>
<tr><td><%= t.CustomersAreaCode.FldCaption %></td><td><%= Input(t.CustomersAreaCode) %></td></tr>
<tr><td><%= t.CustomersPhone.FldCaption %></td><td><%= Input(t.CustomersPhone) %></td></tr>
<tr><td><%= t.CustomersEmail.FldCaption %></td><td><%= Input(t.CustomersEmail) %></td></tr>
<tr><td><%= t.CustomersLotto.FldCaption %></td><td><%= Input(t.CustomersLotto) %></td></tr>
<tr><td><%= t.CustomersPass.FldCaption %></td><td><%= Input(t.CustomersPass) %></td></tr>
<tr><td><%= t.CustomersBankName.FldCaption %></td><td><%= Input(t.CustomersBankName) %></td></tr>
<tr><td><%= t.CustomersBankCode.FldCaption %></td><td><%= Input(t.CustomersBankCode) %></td></tr>
<tr><td><%= t.CustomersAccountNumber.FldCaption %></td><td><%= Input(t.CustomersAccountNumber) %></td></tr>
<tr><td><%= t.CustomersAccountOwner.FldCaption %></td><td><%= Input(t.CustomersAccountOwner) %></td></tr>
<tr><td><%= t.CustomersPayAmount.FldCaption %></td><td><%= Input(t.CustomersPayAmount) %></td></tr>
<tr><td><%= t.CustomersPayMonthPeriod.FldCaption %></td><td><%= Input(t.CustomersPayMonthPeriod) %></td></tr>
<tr><td><%= t.CustomersIDNumber.FldCaption %></td><td><%= Input(t.CustomersIDNumber) %></td></tr>
<tr><td><%= t.CustomersIDCity.FldCaption %></td><td><%= Input(t.CustomersIDCity) %></td></tr>
<tr><td><%= t.CustomersIDDate.FldCaption %></td><td><%= Input(t.CustomersIDDate) %></td></tr>
<tr><td><%= t.CustomersHasDog.FldCaption %></td><td><%= Input(t.CustomersHasDog) %></td></tr>
<tr><td><%= t.CustomersDogsName.FldCaption %></td><td><%= Input(t.CustomersDogsName) %></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("AddBtn") %>" />
</form>
</asp:Content>
