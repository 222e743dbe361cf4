<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="Customersedit" %>
<!-- #include file="ewform.inc" -->
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = Customers_edit; var t = p.Customers; %>
<h2><%= p.Language.Phrase("Edit") %> <%= p.Language.TablePhrase("Customers", "TblCaption") %></h2>
<p><a href="Customerslist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="Customersedit.aspx" enctype="multipart/form-data">
<input type="hidden" name="t" value="Customers" />
<input type="hidden" name="a_edit" value="U" />
<input type="hidden" name="x_CustomersID" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersID.CurrentValue) %>" />
<table class="ewTable">
<tr><td><%= t.CustomersID.FldCaption %></td><td><%= t.CustomersID.CurrentValue %></td></tr>
<tr><td><%= t.CustomersPhoneNumber.FldCaption %></td><td><%= t.CustomersPhoneNumber.CurrentValue %><%= Hidden(t.CustomersPhoneNumber) %></td></tr>
<tr><td><%= t.CustomersCallType.FldCaption %></td><td><%= Input(t.CustomersCallType) %></td></tr>
<tr><td><%= t.CustomersCallcenter.FldCaption %></td><td><%= Input(t.CustomersCallcenter) %></td></tr>
<tr><td><%= t.CustomersProduct.FldCaption %></td><td><%= Input(t.CustomersProduct) %></td></tr>
<tr><td><%= t.CustomersCampaign.FldCaption %></td><td><%= Input(t.CustomersCampaign) %></td></tr>
<tr><td><%= t.CustomersOrigin.FldCaption %></td><td><%= Input(t.CustomersOrigin) %></td></tr>
<tr><td><%= t.CustomersAGAgent.FldCaption %></td><td><%= Input(t.CustomersAGAgent) %></td></tr>
<tr><td><%= t.CustomersAGCallDate.FldCaption %></td><td><%= Input(t.CustomersAGCallDate) %></td></tr>
<tr><td><%= t.CustomersAGCallTime.FldCaption %></td><td><%= Input(t.CustomersAGCallTime) %></td></tr>
<tr><td><%= t.CustomersAGResult.FldCaption %></td><td><%= Input(t.CustomersAGResult) %></td></tr>
<tr><td><%= t.CustomersAGAgainDate.FldCaption %></td><td><%= Input(t.CustomersAGAgainDate) %></td></tr>
<tr><td><%= t.CustomersAGAgainTime.FldCaption %></td><td><%= Input(t.CustomersAGAgainTime) %></td></tr>
<tr><td><%= t.CustomersAGRemarks.FldCaption %></td><td><%= Input(t.CustomersAGRemarks) %></td></tr>
<tr><td><%= t.CustomersQCAgent.FldCaption %></td><td><%= Input(t.CustomersQCAgent) %></td></tr>
<tr><td><%= t.CustomersQCCallDate.FldCaption %></td><td><%= Input(t.CustomersQCCallDate) %></td></tr>
<tr><td><%= t.CustomersQCCallTime.FldCaption %></td><td><%= Input(t.CustomersQCCallTime) %></td></tr>
<tr><td><%= t.CustomersQCResult.FldCaption %></td><td><%= Input(t.CustomersQCResult) %></td></tr>
<tr><td><%= t.CustomersQCAgainDate.FldCaption %></td><td><%= Input(t.CustomersQCAgainDate) %></td></tr>
<tr><td><%= t.CustomersQCAgainTime.FldCaption %></td><td><%= Input(t.CustomersQCAgainTime) %></td></tr>
<tr><td><%= t.CustomersQCRemarks.FldCaption %></td><td><%= Input(t.CustomersQCRemarks) %></td></tr>
<tr><td><%= t.CustomersBookDate.FldCaption %></td><td><%= Input(t.CustomersBookDate) %></td></tr>
<tr><td><%= t.CustomersGender.FldCaption %></td><td><%= Input(t.CustomersGender) %></td></tr>
<tr><td><%= t.CustomersTitle.FldCaption %></td><td><%= Input(t.CustomersTitle) %></td></tr>
<tr><td><%= t.CustomersFirstname.FldCaption %></td><td><%= Input(t.CustomersFirstname) %></td></tr>
<tr><td><%= t.CustomersLastname.FldCaption %></td><td><%= Input(t.CustomersLastname) %></td></tr>
<tr><td><%= t.CustomersBirthDate.FldCaption %></td><td><%= Input(t.CustomersBirthDate) %></td></tr>
<tr><td><%= t.CustomersStreet.FldCaption %></td><td><%= Input(t.CustomersStreet) %></td></tr>
<tr><td><%= t.CustomersZipCode.FldCaption %></td><td><%= Input(t.CustomersZipCode) %></td></tr>
<tr><td><%= t.CustomersState.FldCaption %></td><td><%= Input(t.CustomersState) %></td></tr>
<tr><td><%= t.CustomersCountry.FldCaption %></td><td><%= Input(t.CustomersCountry) %></td></tr>
<tr><td><%= t.CustomersAreaCode.FldCaption %></td><td><%= Input(t.CustomersAreaCode) %></td></tr>
<tr><td><%= t.CustomersPhone.FldCaption %></td><td><%= Input(t.CustomersPhone) %></td></tr>
<tr><td><%= t.CustomersLotto.FldCaption %></td><td><%= Input(t.CustomersLotto) %></td></tr>
<tr><td><%= t.CustomersEmail.FldCaption %></td><td><%= Input(t.CustomersEmail) %></td></tr>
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
<tr><td><%= t.CustomersBankOK.FldCaption %></td><td><%= Input(t.CustomersBankOK) %></td></tr>
<tr><td><%= t.CustomersCancelDate.FldCaption %></td><td><%= Input(t.CustomersCancelDate) %></td></tr>
<tr><td><%= t.CustomersIsLocked.FldCaption %></td><td><%= Input(t.CustomersIsLocked) %></td></tr>
<tr><td><%= t.CustomersArchive.FldCaption %></td><td><%= Input(t.CustomersArchive) %></td></tr>
<tr><td><%= t.CustomersWashed.FldCaption %></td><td><%= Input(t.CustomersWashed) %></td></tr>
<tr><td><%= t.CustomersCCAdmin.FldCaption %></td><td><%= Input(t.CustomersCCAdmin) %></td></tr>
<tr><td><%= t.CustomersVoiceFile.FldCaption %></td><td><% if (XTR7_CallcentermaskeCY.ew_NotEmpty(t.CustomersVoiceFile.Upload.DbValue)) { %><a href="Customers_CustomersVoiceFile_bv.aspx?CustomersID=<%= t.CustomersID.CurrentValue %>"><%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersVoiceFile.Upload.DbValue) %></a>
<label><input type="radio" name="ax_CustomersVoiceFile" value="1" checked="checked" /><%= p.Language.Phrase("Keep") %></label> <label><input type="radio" name="ax_CustomersVoiceFile" value="2" /><%= p.Language.Phrase("Remove") %></label> <label><input type="radio" name="ax_CustomersVoiceFile" value="3" /><%= p.Language.Phrase("Replace") %></label>
<% } else { %><input type="hidden" name="ax_CustomersVoiceFile" value="3" /><% } %><input type="file" name="x_CustomersVoiceFile" onchange="ew_SelectReplace(this)" /></td></tr>
<tr><td><%= t.CustomersVoiceFile2.FldCaption %></td><td><% if (XTR7_CallcentermaskeCY.ew_NotEmpty(t.CustomersVoiceFile2.Upload.DbValue)) { %><a href="Customers_CustomersVoiceFile2_bv.aspx?CustomersID=<%= t.CustomersID.CurrentValue %>"><%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersVoiceFile2.Upload.DbValue) %></a>
<label><input type="radio" name="ax_CustomersVoiceFile2" value="1" checked="checked" /><%= p.Language.Phrase("Keep") %></label> <label><input type="radio" name="ax_CustomersVoiceFile2" value="2" /><%= p.Language.Phrase("Remove") %></label> <label><input type="radio" name="ax_CustomersVoiceFile2" value="3" /><%= p.Language.Phrase("Replace") %></label>
<% } else { %><input type="hidden" name="ax_CustomersVoiceFile2" value="3" /><% } %><input type="file" name="x_CustomersVoiceFile2" onchange="ew_SelectReplace(this)" /></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("EditBtn") %>" />
</form>
</asp:Content>
