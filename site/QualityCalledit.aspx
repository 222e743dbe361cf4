<%@ Page Language="C#" MasterPageFile="MasterPage.master" Inherits="QualityCalledit" %>
<asp:Content ContentPlaceHolderID="Content" runat="server">
<% var p = QualityCall_edit; var t = p.QualityCall; %>
<h2><%= p.Language.Phrase("Edit") %> <%= p.Language.TablePhrase("QualityCall", "TblCaption") %></h2>
<p><a href="QualityCalllist.aspx"><%= p.Language.Phrase("BackToList") %></a></p>
<% p.ShowMessage(); %>
<form method="post" action="QualityCalledit.aspx" enctype="multipart/form-data">
<input type="hidden" name="t" value="QualityCall" />
<input type="hidden" name="a_edit" value="U" />
<input type="hidden" name="x_CustomersID" value="<%= XTR7_CallcentermaskeCY.ew_ConvertToInt(t.CustomersID.CurrentValue) %>" />
<input type="hidden" name="x_CustomersCallType" value="<%= XTR7_CallcentermaskeCY.ew_ConvertToInt(t.CustomersCallType.CurrentValue) %>" />
<input type="hidden" name="x_CustomersCallcenter" value="<%= XTR7_CallcentermaskeCY.ew_ConvertToInt(t.CustomersCallcenter.CurrentValue) %>" />
<input type="hidden" name="x_CustomersCampaign" value="<%= XTR7_CallcentermaskeCY.ew_ConvertToInt(t.CustomersCampaign.CurrentValue) %>" />
<input type="hidden" name="x_CustomersAGResult" value="<%= XTR7_CallcentermaskeCY.ew_ConvertToInt(t.CustomersAGResult.CurrentValue) %>" />
<input type="hidden" name="x_CustomersAGAgent" value="<%= XTR7_CallcentermaskeCY.ew_ConvertToInt(t.CustomersAGAgent.CurrentValue) %>" />
<input type="hidden" name="x_CustomersCCAdmin" value="<%= XTR7_CallcentermaskeCY.ew_ConvertToInt(t.CustomersCCAdmin.CurrentValue) %>" />
<input type="hidden" name="x_CustomersAGCallDate" value="<%= XTR7_CallcentermaskeCY.ew_HtmlEncode(t.CustomersAGCallDate.EditValue) %>" />
<table class="ewTable">
<tr><td><%= t.CustomersID.FldCaption %></td><td><%= t.CustomersID.CurrentValue %></td></tr>
<tr><td><%= t.CustomersPhoneNumber.FldCaption %></td><td><%= t.CustomersPhoneNumber.EditValue %></td></tr>
<tr><td><%= t.CustomersAGAgent.FldCaption %></td><td><%= t.CustomersAGAgent.EditValue %></td></tr>
<tr><td><%= t.CustomersAGCallDate.FldCaption %></td><td><%= t.CustomersAGCallDate.EditValue %></td></tr>
<tr><td><%= t.CustomersAGCallTime.FldCaption %></td><td><%= t.CustomersAGCallTime.EditValue %></td></tr>
<tr><td><%= t.CustomersAGRemarks.FldCaption %></td><td><%= t.CustomersAGRemarks.EditValue %></td></tr>
<tr><td><%= t.CustomersProduct.FldCaption %></td><td><select name="x_CustomersProduct"><%= XTR7_CallcentermaskeCY.ew_SelectOptions(t.CustomersProduct.EditValue, t.CustomersProduct.CurrentValue) %></select></td></tr>
<tr><td><%= t.CustomersQCResult.FldCaption %></td><td><select name="x_CustomersQCResult"><%= XTR7_CallcentermaskeCY.ew_SelectOptions(t.CustomersQCResult.EditValue, t.CustomersQCResult.CurrentValue) %></select></td></tr>
<tr><td><%= t.CustomersGender.FldCaption %></td><td><select name="x_CustomersGender"><%= XTR7_CallcentermaskeCY.ew_SelectOptions(t.CustomersGender.EditValue, t.CustomersGender.CurrentValue) %></select></td></tr>
<tr><td><%= t.CustomersPayMonthPeriod.FldCaption %></td><td><select name="x_CustomersPayMonthPeriod"><%= XTR7_CallcentermaskeCY.ew_SelectOptions(t.CustomersPayMonthPeriod.EditValue, t.CustomersPayMonthPeriod.CurrentValue) %></select></td></tr>
<tr><td><%= t.CustomersHasDog.FldCaption %></td><td><select name="x_CustomersHasDog"><%= XTR7_CallcentermaskeCY.ew_SelectOptions(t.CustomersHasDog.EditValue, t.CustomersHasDog.CurrentValue) %></select></td></tr>
<tr><td><%= t.CustomersQCAgainDate.FldCaption %></td><td><input type="text" name="x_CustomersQCAgainDate" size="30" value="<%= t.CustomersQCAgainDate.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersQCAgainTime.FldCaption %></td><td><input type="text" name="x_CustomersQCAgainTime" size="30" value="<%= t.CustomersQCAgainTime.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersQCRemarks.FldCaption %></td><td><textarea name="x_CustomersQCRemarks" cols="40" rows="4"><%= t.CustomersQCRemarks.EditValue %></textarea></td></tr>
<tr><td><%= t.CustomersBookDate.FldCaption %></td><td><input type="text" name="x_CustomersBookDate" size="30" value="<%= t.CustomersBookDate.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersTitle.FldCaption %></td><td><input type="text" name="x_CustomersTitle" size="30" value="<%= t.CustomersTitle.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersFirstname.FldCaption %></td><td><input type="text" name="x_CustomersFirstname" size="30" value="<%= t.CustomersFirstname.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersLastname.FldCaption %></td><td><input type="text" name="x_CustomersLastname" size="30" value="<%= t.CustomersLastname.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersStreet.FldCaption %></td><td><input type="text" name="x_CustomersStreet" size="30" value="<%= t.CustomersStreet.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersZipCode.FldCaption %></td><td><input type="text" name="x_CustomersZipCode" size="30" value="<%= t.CustomersZipCode.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersState.FldCaption %></td><td><input type="text" name="x_CustomersState" size="30" value="<%= t.CustomersState.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersBirthDate.FldCaption %></td><td><input type="text" name="x_CustomersBirthDate" size="30" value="<%= t.CustomersBirthDate.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersEmail.FldCaption %></td><td><input type="text" name="x_CustomersEmail" size="30" value="<%= t.CustomersEmail.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersLotto.FldCaption %></td><td><input type="text" name="x_CustomersLotto" size="30" value="<%= t.CustomersLotto.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersPass.FldCaption %></td><td><input type="text" name="x_CustomersPass" size="30" value="<%= t.CustomersPass.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersBankName.FldCaption %></td><td><input type="text" name="x_CustomersBankName" size="30" value="<%= t.CustomersBankName.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersBankCode.FldCaption %></td><td><input type="text" name="x_CustomersBankCode" size="30" value="<%= t.CustomersBankCode.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersAccountNumber.FldCaption %></td><td><input type="text" name="x_CustomersAccountNumber" size="30" value="<%= t.CustomersAccountNumber.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersAccountOwner.FldCaption %></td><td><input type="text" name="x_CustomersAccountOwner" size="30" value="<%= t.CustomersAccountOwner.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersPayAmount.FldCaption %></td><td><input type="text" name="x_CustomersPayAmount" size="30" value="<%= t.CustomersPayAmount.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersIDNumber.FldCaption %></td><td><input type="text" name="x_CustomersIDNumber" size="30" value="<%= t.CustomersIDNumber.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersIDCity.FldCaption %></td><td><input type="text" name="x_CustomersIDCity" size="30" value="<%= t.CustomersIDCity.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersIDDate.FldCaption %></td><td><input type="text" name="x_CustomersIDDate" size="30" value="<%= t.CustomersIDDate.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersDogsName.FldCaption %></td><td><input type="text" name="x_CustomersDogsName" size="30" value="<%= t.CustomersDogsName.EditValue %>" /></td></tr>
<tr><td><%= t.CustomersVoiceFile.FldCaption %></td><td><% if (XTR7_CallcentermaskeCY.ew_NotEmpty(t.CustomersVoiceFile.Upload.DbValue)) { %><a href="QualityCall_CustomersVoiceFile_bv.aspx?CustomersID=<%= t.CustomersID.CurrentValue %>"><%= p.Language.Phrase("VoiceFile") %></a><br /><% } %><label><input type="radio" name="ax_CustomersVoiceFile" value="1" checked /><%= p.Language.Phrase("Keep") %></label> <label><input type="radio" name="ax_CustomersVoiceFile" value="2" /><%= p.Language.Phrase("Remove") %></label> <label><input type="radio" name="ax_CustomersVoiceFile" value="3" /><%= p.Language.Phrase("Replace") %></label> <input type="file" name="x_CustomersVoiceFile" onchange="ew_SelectReplace(this)" /></td></tr>
<tr><td><%= t.CustomersVoiceFile2.FldCaption %></td><td><% if (XTR7_CallcentermaskeCY.ew_NotEmpty(t.CustomersVoiceFile2.Upload.DbValue)) { %><a href="QualityCall_CustomersVoiceFile2_bv.aspx?CustomersID=<%= t.CustomersID.CurrentValue %>"><%= p.Language.Phrase("VoiceFile") %></a><br /><% } %><label><input type="radio" name="ax_CustomersVoiceFile2" value="1" checked /><%= p.Language.Phrase("Keep") %></label> <label><input type="radio" name="ax_CustomersVoiceFile2" value="2" /><%= p.Language.Phrase("Remove") %></label> <label><input type="radio" name="ax_CustomersVoiceFile2" value="3" /><%= p.Language.Phrase("Replace") %></label> <input type="file" name="x_CustomersVoiceFile2" onchange="ew_SelectReplace(this)" /></td></tr>
</table>
<input type="submit" value="<%= p.Language.Phrase("EditBtn") %>" />
</form>
</asp:Content>
