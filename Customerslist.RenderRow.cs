/*
 * Fills in the display and search state of one customer record so the list page can emit it.
 * RenderRow first copies the table's action URLs onto the page, calls Customers.Row_Rendering, and
 * then resets cell styling and attribute collections on every field. For a view row it turns each
 * field's CurrentValue into a ViewValue in one of several ways: a database lookup through Conn for
 * key columns, a fixed code-to-label or code-to-image switch, or date, time and number formatting.
 * It then sets link targets. For a search row it loads AdvancedSearch values into EditValue and
 * builds option lists. Row_Rendered runs last unless the row type is EW_ROWTYPE_AGGREGATEINIT.
 */
using System;

public partial class Customerslist : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState {
    public partial class cCustomers_list : XTR7_CallcentermaskeCY.XTR7Page, IDisposable {
        /// <summary>
        /// Renders the row currently loaded into Customers, branching on Customers.RowType. Only
        /// EW_ROWTYPE_VIEW and EW_ROWTYPE_SEARCH have branches here. For any other row type, only
        /// the URL copies, Row_Rendering, the common styling resets and, unless the type is
        /// EW_ROWTYPE_AGGREGATEINIT, Row_Rendered take effect. The method reads CurrentValue,
        /// Upload.DbValue, SessionValue and AdvancedSearch values that must already be set on each
        /// field. It shares the work variables sFilterWrk, sSqlWrk, sWhereWrk, drWrk, RsWrk, odwrk
        /// and alwrk, and each block assigns them afresh before use.
        /// </summary>
        public void RenderRow() {
            // The six action URLs are read from Customers before Row_Rendering is called, so the
            // page receives whatever Customers exposes at this moment, before any event code runs
            // for the row.
            this.ViewUrl = this.Customers.ViewUrl;
            this.EditUrl = this.Customers.EditUrl;
            this.InlineEditUrl = this.Customers.InlineEditUrl;
            this.CopyUrl = this.Customers.CopyUrl;
            this.InlineCopyUrl = this.Customers.InlineCopyUrl;
            this.DeleteUrl = this.Customers.DeleteUrl;
            // Call Row_Rendering event
            Customers.Row_Rendering();

            // ************************ 
            // Common render codes for all row types
            // ************************ 

            this.Customers.CustomersID.CellCssStyle = "width: 100px; white-space: nowrap;";
            // These resets run after Customers.Row_Rendering has already been called. Any
            // CellCssStyle, CellCssClass or cell, view or edit attribute that Row_Rendering sets
            // on these fields is therefore overwritten here. Per-row styling only survives if it
            // is applied in Row_Rendered, which runs at the very end. Every field gets the same
            // fixed 100px no-wrap cell style and an empty cell class, whatever the row type.
            this.Customers.CustomersID.CellCssClass = "";
            // CellAttrs, ViewAttrs and EditAttrs are cleared at the start of every call. The field
            // objects belong to Customers and keep their state between calls, so without these
            // clears, attributes added while rendering one row would still be present when the
            // next row is rendered. The same three clears repeat for every field below, in column
            // order.
            this.Customers.CustomersID.CellAttrs.Clear(); this.Customers.CustomersID.ViewAttrs.Clear(); this.Customers.CustomersID.EditAttrs.Clear();
            this.Customers.CustomersCallType.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersCallType.CellCssClass = "";
            this.Customers.CustomersCallType.CellAttrs.Clear(); this.Customers.CustomersCallType.ViewAttrs.Clear(); this.Customers.CustomersCallType.EditAttrs.Clear();
            this.Customers.CustomersCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersCallcenter.CellCssClass = "";
            this.Customers.CustomersCallcenter.CellAttrs.Clear(); this.Customers.CustomersCallcenter.ViewAttrs.Clear(); this.Customers.CustomersCallcenter.EditAttrs.Clear();
            this.Customers.CustomersProduct.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersProduct.CellCssClass = "";
            this.Customers.CustomersProduct.CellAttrs.Clear(); this.Customers.CustomersProduct.ViewAttrs.Clear(); this.Customers.CustomersProduct.EditAttrs.Clear();
            this.Customers.CustomersCampaign.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersCampaign.CellCssClass = "";
            this.Customers.CustomersCampaign.CellAttrs.Clear(); this.Customers.CustomersCampaign.ViewAttrs.Clear(); this.Customers.CustomersCampaign.EditAttrs.Clear();
            this.Customers.CustomersOrigin.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersOrigin.CellCssClass = "";
            this.Customers.CustomersOrigin.CellAttrs.Clear(); this.Customers.CustomersOrigin.ViewAttrs.Clear(); this.Customers.CustomersOrigin.EditAttrs.Clear();
            this.Customers.CustomersAGAgent.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersAGAgent.CellCssClass = "";
            this.Customers.CustomersAGAgent.CellAttrs.Clear(); this.Customers.CustomersAGAgent.ViewAttrs.Clear(); this.Customers.CustomersAGAgent.EditAttrs.Clear();
            this.Customers.CustomersAGCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersAGCallDate.CellCssClass = "";
            this.Customers.CustomersAGCallDate.CellAttrs.Clear(); this.Customers.CustomersAGCallDate.ViewAttrs.Clear(); this.Customers.CustomersAGCallDate.EditAttrs.Clear();
            this.Customers.CustomersAGCallTime.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersAGCallTime.CellCssClass = "";
            this.Customers.CustomersAGCallTime.CellAttrs.Clear(); this.Customers.CustomersAGCallTime.ViewAttrs.Clear(); this.Customers.CustomersAGCallTime.EditAttrs.Clear();
            this.Customers.CustomersAGResult.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersAGResult.CellCssClass = "";
            this.Customers.CustomersAGResult.CellAttrs.Clear(); this.Customers.CustomersAGResult.ViewAttrs.Clear(); this.Customers.CustomersAGResult.EditAttrs.Clear();
            this.Customers.CustomersAGAgainDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersAGAgainDate.CellCssClass = "";
            this.Customers.CustomersAGAgainDate.CellAttrs.Clear(); this.Customers.CustomersAGAgainDate.ViewAttrs.Clear(); this.Customers.CustomersAGAgainDate.EditAttrs.Clear();
            this.Customers.CustomersAGAgainTime.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersAGAgainTime.CellCssClass = "";
            this.Customers.CustomersAGAgainTime.CellAttrs.Clear(); this.Customers.CustomersAGAgainTime.ViewAttrs.Clear(); this.Customers.CustomersAGAgainTime.EditAttrs.Clear();
            this.Customers.CustomersAGRemarks.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersAGRemarks.CellCssClass = "";
            this.Customers.CustomersAGRemarks.CellAttrs.Clear(); this.Customers.CustomersAGRemarks.ViewAttrs.Clear(); this.Customers.CustomersAGRemarks.EditAttrs.Clear();
            this.Customers.CustomersQCAgent.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersQCAgent.CellCssClass = "";
            this.Customers.CustomersQCAgent.CellAttrs.Clear(); this.Customers.CustomersQCAgent.ViewAttrs.Clear(); this.Customers.CustomersQCAgent.EditAttrs.Clear();
            this.Customers.CustomersQCCallDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersQCCallDate.CellCssClass = "";
            this.Customers.CustomersQCCallDate.CellAttrs.Clear(); this.Customers.CustomersQCCallDate.ViewAttrs.Clear(); this.Customers.CustomersQCCallDate.EditAttrs.Clear();
            this.Customers.CustomersQCCallTime.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersQCCallTime.CellCssClass = "";
            this.Customers.CustomersQCCallTime.CellAttrs.Clear(); this.Customers.CustomersQCCallTime.ViewAttrs.Clear(); this.Customers.CustomersQCCallTime.EditAttrs.Clear();
            this.Customers.CustomersQCResult.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersQCResult.CellCssClass = "";
            this.Customers.CustomersQCResult.CellAttrs.Clear(); this.Customers.CustomersQCResult.ViewAttrs.Clear(); this.Customers.CustomersQCResult.EditAttrs.Clear();
            this.Customers.CustomersQCAgainDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersQCAgainDate.CellCssClass = "";
            this.Customers.CustomersQCAgainDate.CellAttrs.Clear(); this.Customers.CustomersQCAgainDate.ViewAttrs.Clear(); this.Customers.CustomersQCAgainDate.EditAttrs.Clear();
            this.Customers.CustomersQCAgainTime.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersQCAgainTime.CellCssClass = "";
            this.Customers.CustomersQCAgainTime.CellAttrs.Clear(); this.Customers.CustomersQCAgainTime.ViewAttrs.Clear(); this.Customers.CustomersQCAgainTime.EditAttrs.Clear();
            this.Customers.CustomersQCRemarks.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersQCRemarks.CellCssClass = "";
            this.Customers.CustomersQCRemarks.CellAttrs.Clear(); this.Customers.CustomersQCRemarks.ViewAttrs.Clear(); this.Customers.CustomersQCRemarks.EditAttrs.Clear();
            this.Customers.CustomersVoiceFile.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersVoiceFile.CellCssClass = "";
            this.Customers.CustomersVoiceFile.CellAttrs.Clear(); this.Customers.CustomersVoiceFile.ViewAttrs.Clear(); this.Customers.CustomersVoiceFile.EditAttrs.Clear();
            this.Customers.CustomersVoiceFile2.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersVoiceFile2.CellCssClass = "";
            this.Customers.CustomersVoiceFile2.CellAttrs.Clear(); this.Customers.CustomersVoiceFile2.ViewAttrs.Clear(); this.Customers.CustomersVoiceFile2.EditAttrs.Clear();
            this.Customers.CustomersBookDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersBookDate.CellCssClass = "";
            this.Customers.CustomersBookDate.CellAttrs.Clear(); this.Customers.CustomersBookDate.ViewAttrs.Clear(); this.Customers.CustomersBookDate.EditAttrs.Clear();
            this.Customers.CustomersPhoneNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersPhoneNumber.CellCssClass = "";
            this.Customers.CustomersPhoneNumber.CellAttrs.Clear(); this.Customers.CustomersPhoneNumber.ViewAttrs.Clear(); this.Customers.CustomersPhoneNumber.EditAttrs.Clear();
            this.Customers.CustomersGender.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersGender.CellCssClass = "";
            this.Customers.CustomersGender.CellAttrs.Clear(); this.Customers.CustomersGender.ViewAttrs.Clear(); this.Customers.CustomersGender.EditAttrs.Clear();
            this.Customers.CustomersTitle.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersTitle.CellCssClass = "";
            this.Customers.CustomersTitle.CellAttrs.Clear(); this.Customers.CustomersTitle.ViewAttrs.Clear(); this.Customers.CustomersTitle.EditAttrs.Clear();
            this.Customers.CustomersFirstname.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersFirstname.CellCssClass = "";
            this.Customers.CustomersFirstname.CellAttrs.Clear(); this.Customers.CustomersFirstname.ViewAttrs.Clear(); this.Customers.CustomersFirstname.EditAttrs.Clear();
            this.Customers.CustomersLastname.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersLastname.CellCssClass = "";
            this.Customers.CustomersLastname.CellAttrs.Clear(); this.Customers.CustomersLastname.ViewAttrs.Clear(); this.Customers.CustomersLastname.EditAttrs.Clear();
            this.Customers.CustomersBirthDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersBirthDate.CellCssClass = "";
            this.Customers.CustomersBirthDate.CellAttrs.Clear(); this.Customers.CustomersBirthDate.ViewAttrs.Clear(); this.Customers.CustomersBirthDate.EditAttrs.Clear();
            this.Customers.CustomersStreet.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersStreet.CellCssClass = "";
            this.Customers.CustomersStreet.CellAttrs.Clear(); this.Customers.CustomersStreet.ViewAttrs.Clear(); this.Customers.CustomersStreet.EditAttrs.Clear();
            this.Customers.CustomersZipCode.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersZipCode.CellCssClass = "";
            this.Customers.CustomersZipCode.CellAttrs.Clear(); this.Customers.CustomersZipCode.ViewAttrs.Clear(); this.Customers.CustomersZipCode.EditAttrs.Clear();
            this.Customers.CustomersState.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersState.CellCssClass = "";
            this.Customers.CustomersState.CellAttrs.Clear(); this.Customers.CustomersState.ViewAttrs.Clear(); this.Customers.CustomersState.EditAttrs.Clear();
            this.Customers.CustomersCountry.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersCountry.CellCssClass = "";
            this.Customers.CustomersCountry.CellAttrs.Clear(); this.Customers.CustomersCountry.ViewAttrs.Clear(); this.Customers.CustomersCountry.EditAttrs.Clear();
            this.Customers.CustomersAreaCode.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersAreaCode.CellCssClass = "";
            this.Customers.CustomersAreaCode.CellAttrs.Clear(); this.Customers.CustomersAreaCode.ViewAttrs.Clear(); this.Customers.CustomersAreaCode.EditAttrs.Clear();
            this.Customers.CustomersPhone.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersPhone.CellCssClass = "";
            this.Customers.CustomersPhone.CellAttrs.Clear(); this.Customers.CustomersPhone.ViewAttrs.Clear(); this.Customers.CustomersPhone.EditAttrs.Clear();
            this.Customers.CustomersLotto.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersLotto.CellCssClass = "";
            this.Customers.CustomersLotto.CellAttrs.Clear(); this.Customers.CustomersLotto.ViewAttrs.Clear(); this.Customers.CustomersLotto.EditAttrs.Clear();
            this.Customers.CustomersEmail.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersEmail.CellCssClass = "";
            this.Customers.CustomersEmail.CellAttrs.Clear(); this.Customers.CustomersEmail.ViewAttrs.Clear(); this.Customers.CustomersEmail.EditAttrs.Clear();
            this.Customers.CustomersPass.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersPass.CellCssClass = "";
            this.Customers.CustomersPass.CellAttrs.Clear(); this.Customers.CustomersPass.ViewAttrs.Clear(); this.Customers.CustomersPass.EditAttrs.Clear();
            this.Customers.CustomersBankName.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersBankName.CellCssClass = "";
            this.Customers.CustomersBankName.CellAttrs.Clear(); this.Customers.CustomersBankName.ViewAttrs.Clear(); this.Customers.CustomersBankName.EditAttrs.Clear();
            this.Customers.CustomersBankCode.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersBankCode.CellCssClass = "";
            this.Customers.CustomersBankCode.CellAttrs.Clear(); this.Customers.CustomersBankCode.ViewAttrs.Clear(); this.Customers.CustomersBankCode.EditAttrs.Clear();
            this.Customers.CustomersAccountNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersAccountNumber.CellCssClass = "";
            this.Customers.CustomersAccountNumber.CellAttrs.Clear(); this.Customers.CustomersAccountNumber.ViewAttrs.Clear(); this.Customers.CustomersAccountNumber.EditAttrs.Clear();
            this.Customers.CustomersAccountOwner.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersAccountOwner.CellCssClass = "";
            this.Customers.CustomersAccountOwner.CellAttrs.Clear(); this.Customers.CustomersAccountOwner.ViewAttrs.Clear(); this.Customers.CustomersAccountOwner.EditAttrs.Clear();
            this.Customers.CustomersPayAmount.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersPayAmount.CellCssClass = "";
            this.Customers.CustomersPayAmount.CellAttrs.Clear(); this.Customers.CustomersPayAmount.ViewAttrs.Clear(); this.Customers.CustomersPayAmount.EditAttrs.Clear();
            this.Customers.CustomersPayMonthPeriod.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersPayMonthPeriod.CellCssClass = "";
            this.Customers.CustomersPayMonthPeriod.CellAttrs.Clear(); this.Customers.CustomersPayMonthPeriod.ViewAttrs.Clear(); this.Customers.CustomersPayMonthPeriod.EditAttrs.Clear();
            this.Customers.CustomersIDNumber.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersIDNumber.CellCssClass = "";
            this.Customers.CustomersIDNumber.CellAttrs.Clear(); this.Customers.CustomersIDNumber.ViewAttrs.Clear(); this.Customers.CustomersIDNumber.EditAttrs.Clear();
            this.Customers.CustomersIDCity.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersIDCity.CellCssClass = "";
            this.Customers.CustomersIDCity.CellAttrs.Clear(); this.Customers.CustomersIDCity.ViewAttrs.Clear(); this.Customers.CustomersIDCity.EditAttrs.Clear();
            this.Customers.CustomersIDDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersIDDate.CellCssClass = "";
            this.Customers.CustomersIDDate.CellAttrs.Clear(); this.Customers.CustomersIDDate.ViewAttrs.Clear(); this.Customers.CustomersIDDate.EditAttrs.Clear();
            this.Customers.CustomersHasDog.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersHasDog.CellCssClass = "";
            this.Customers.CustomersHasDog.CellAttrs.Clear(); this.Customers.CustomersHasDog.ViewAttrs.Clear(); this.Customers.CustomersHasDog.EditAttrs.Clear();
            this.Customers.CustomersDogsName.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersDogsName.CellCssClass = "";
            this.Customers.CustomersDogsName.CellAttrs.Clear(); this.Customers.CustomersDogsName.ViewAttrs.Clear(); this.Customers.CustomersDogsName.EditAttrs.Clear();
            this.Customers.CustomersCancelDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersCancelDate.CellCssClass = "";
            this.Customers.CustomersCancelDate.CellAttrs.Clear(); this.Customers.CustomersCancelDate.ViewAttrs.Clear(); this.Customers.CustomersCancelDate.EditAttrs.Clear();
            this.Customers.CustomersBankOK.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersBankOK.CellCssClass = "";
            this.Customers.CustomersBankOK.CellAttrs.Clear(); this.Customers.CustomersBankOK.ViewAttrs.Clear(); this.Customers.CustomersBankOK.EditAttrs.Clear();
            this.Customers.CustomersAddedDate.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersAddedDate.CellCssClass = "";
            this.Customers.CustomersAddedDate.CellAttrs.Clear(); this.Customers.CustomersAddedDate.ViewAttrs.Clear(); this.Customers.CustomersAddedDate.EditAttrs.Clear();
            this.Customers.CustomersOpenedBy.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersOpenedBy.CellCssClass = "";
            this.Customers.CustomersOpenedBy.CellAttrs.Clear(); this.Customers.CustomersOpenedBy.ViewAttrs.Clear(); this.Customers.CustomersOpenedBy.EditAttrs.Clear();
            this.Customers.CustomersOpenDateTime.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersOpenDateTime.CellCssClass = "";
            this.Customers.CustomersOpenDateTime.CellAttrs.Clear(); this.Customers.CustomersOpenDateTime.ViewAttrs.Clear(); this.Customers.CustomersOpenDateTime.EditAttrs.Clear();
            this.Customers.CustomersModifiedDateTime.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersModifiedDateTime.CellCssClass = "";
            this.Customers.CustomersModifiedDateTime.CellAttrs.Clear(); this.Customers.CustomersModifiedDateTime.ViewAttrs.Clear(); this.Customers.CustomersModifiedDateTime.EditAttrs.Clear();
            this.Customers.CustomersModifiedBy.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersModifiedBy.CellCssClass = "";
            this.Customers.CustomersModifiedBy.CellAttrs.Clear(); this.Customers.CustomersModifiedBy.ViewAttrs.Clear(); this.Customers.CustomersModifiedBy.EditAttrs.Clear();
            this.Customers.CustomersLastIP.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersLastIP.CellCssClass = "";
            this.Customers.CustomersLastIP.CellAttrs.Clear(); this.Customers.CustomersLastIP.ViewAttrs.Clear(); this.Customers.CustomersLastIP.EditAttrs.Clear();
            this.Customers.CustomersIsLocked.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersIsLocked.CellCssClass = "";
            this.Customers.CustomersIsLocked.CellAttrs.Clear(); this.Customers.CustomersIsLocked.ViewAttrs.Clear(); this.Customers.CustomersIsLocked.EditAttrs.Clear();
            this.Customers.CustomersArchive.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersArchive.CellCssClass = "";
            this.Customers.CustomersArchive.CellAttrs.Clear(); this.Customers.CustomersArchive.ViewAttrs.Clear(); this.Customers.CustomersArchive.EditAttrs.Clear();
            this.Customers.CustomersWashed.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersWashed.CellCssClass = "";
            this.Customers.CustomersWashed.CellAttrs.Clear(); this.Customers.CustomersWashed.ViewAttrs.Clear(); this.Customers.CustomersWashed.EditAttrs.Clear();
            this.Customers.CustomersCCAdmin.CellCssStyle = "width: 100px; white-space: nowrap;";
            this.Customers.CustomersCCAdmin.CellCssClass = "";
            // The fields reset in this block should match the columns rendered below. A column
            // that is rendered but not reset here keeps whatever cell style and attributes an
            // earlier row left on its field object.
            this.Customers.CustomersCCAdmin.CellAttrs.Clear(); this.Customers.CustomersCCAdmin.ViewAttrs.Clear(); this.Customers.CustomersCCAdmin.EditAttrs.Clear();

            // Render view codes

            if (this.Customers.RowType == EW_ROWTYPE_VIEW) { // View row
                // CustomersID

                this.Customers.CustomersID.ViewValue = this.Customers.CustomersID.CurrentValue;
                // The view branch builds a display value for every field from its CurrentValue.
                // CustomersID is shown unformatted. Its ViewValue is reused further down as the
                // link target for the phone number and name columns, so any formatting added here
                // would change those links as well. Each field also has CssStyle, CssClass and
                // ViewCustomAttributes reset, because the common block above only covers the
                // cell-level properties.
                this.Customers.CustomersID.CssStyle = "";
                this.Customers.CustomersID.CssClass = "";
                this.Customers.CustomersID.ViewCustomAttributes = "";

                // CustomersCallType
                if (ew_NotEmpty(this.Customers.CustomersCallType.CurrentValue)) {
                    // Key lookup: the stored call type ID, passed through ew_AdjustSql, becomes
                    // the filter on CallTypes. If ew_AdjustSql yields 4, the finished statement is
                    // SELECT [CallTypesType] FROM [CallTypes] WHERE ([CallTypesID] = 4) ORDER BY
                    // [CallTypesID] Asc. Every lookup below builds sWhereWrk the same way. An
                    // optional fixed condition comes first, then the parenthesised filter joined
                    // with AND, and WHERE is added only if something was collected.
                    sFilterWrk = "[CallTypesID] = " + ew_AdjustSql(this.Customers.CustomersCallType.CurrentValue);
                    sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
                    sWhereWrk = "";
                    if (!(string.IsNullOrEmpty(sFilterWrk))) {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (!(string.IsNullOrEmpty(sWhereWrk))) sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallTypesID] Asc";
                    // Conn.GetTempDataReader and Conn.CloseTempDataReader are used in pairs. The
                    // reader is closed on both the found and the not-found path before the next
                    // field's lookup opens another one. A lookup added to this method should keep
                    // the same open, read, close order.
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    // Only the first row is read. When a matching row exists, its CallTypesType
                    // becomes the display text. When none exists, the raw stored ID is shown
                    // instead, so an unknown call type appears as its number rather than as a
                    // blank.
                    if (drWrk.Read()) {
                        this.Customers.CustomersCallType.ViewValue = drWrk["CallTypesType"];
                    } else {
                        this.Customers.CustomersCallType.ViewValue = this.Customers.CustomersCallType.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    // Sets DBNull rather than an empty string. The next statement passes it
                    // through Convert.ToString, which turns DBNull into the empty string, so an
                    // empty call type finally displays as nothing.
                    this.Customers.CustomersCallType.ViewValue = System.DBNull.Value;
                }
                // Uppercasing applies to whichever value was chosen above: the looked-up name, the
                // raw ID fallback, or the empty string from DBNull. ToUpper without arguments uses
                // the current culture's casing rules.
                this.Customers.CustomersCallType.ViewValue = Convert.ToString(this.Customers.CustomersCallType.ViewValue).ToUpper();
                this.Customers.CustomersCallType.CssStyle = "";
                this.Customers.CustomersCallType.CssClass = "";
                this.Customers.CustomersCallType.ViewCustomAttributes = "";

                // CustomersCallcenter
                if (ew_NotEmpty(this.Customers.CustomersCallcenter.CurrentValue)) {
                    // The call center lookup follows the call type pattern but orders by
                    // CallcentersName. With a single-ID filter, the order only decides which row
                    // is read first if several match. The raw CurrentValue of this field is also
                    // reused unchanged in the product lookup below, so the product display depends
                    // on it.
                    sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(this.Customers.CustomersCallcenter.CurrentValue);
                    sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
                    sWhereWrk = "";
                    if (!(string.IsNullOrEmpty(sFilterWrk))) {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (!(string.IsNullOrEmpty(sWhereWrk))) sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CallcentersName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.Customers.CustomersCallcenter.ViewValue = drWrk["CallcentersName"];
                    } else {
                        this.Customers.CustomersCallcenter.ViewValue = this.Customers.CustomersCallcenter.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    this.Customers.CustomersCallcenter.ViewValue = System.DBNull.Value;
                }
                this.Customers.CustomersCallcenter.ViewValue = Convert.ToString(this.Customers.CustomersCallcenter.ViewValue).ToUpper();
                this.Customers.CustomersCallcenter.CssStyle = "";
                this.Customers.CustomersCallcenter.CssClass = "";
                this.Customers.CustomersCallcenter.ViewCustomAttributes = "";

                // CustomersProduct
                if (ew_NotEmpty(this.Customers.CustomersProduct.CurrentValue)) {
                    // CustomersProduct holds a comma-separated list of product IDs. Splitting "3,
                    // 7" gives "3" and " 7". Each piece is trimmed, passed through ew_AdjustSql
                    // and turned into an equality test. If ew_AdjustSql leaves digits as they are,
                    // the result is [ProductsID] = 3 OR [ProductsID] = 7.
                    arwrk = Convert.ToString(this.Customers.CustomersProduct.CurrentValue).Split(new Char[] {','});
                    sFilterWrk = "";
                    foreach (string arwrkitem in arwrk) {
                        if (sFilterWrk != "") sFilterWrk += " OR ";
                        // sFilterWrk starts empty and " OR " is inserted only between terms. One
                        // ID yields a single comparison; n IDs yield n comparisons joined by n
                        // minus one ORs.
                        sFilterWrk += "[ProductsID] = " + ew_AdjustSql(arwrkitem.Trim());
                    }
                    sSqlWrk = "SELECT [ProductsName] FROM [Products]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    // Keeps only products whose ProductsCallcenters list contains the row's call
                    // center ID as a whole comma-separated item. The four tests cover the ID in
                    // the middle (%,c,%), at the end (%,c), at the start (c,%) and as the only
                    // entry (= c). For call center 5 and a list of "2,5,9", the middle pattern
                    // matches. For a list of "15", none match, because every pattern needs a comma
                    // or exact equality around the 5.
                    sWhereWrk += "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(Customers.CustomersCallcenter.CurrentValue) + "')";
                    if (!(string.IsNullOrEmpty(sFilterWrk))) {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        // The product ID filter is appended after the call center condition with
                        // AND, giving (call center test) AND (ID1 OR ID2 ...). The parentheses
                        // keep the ORs from binding across the AND. A product stored on the
                        // customer but not linked to the customer's call center is therefore left
                        // out of the display.
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (!(string.IsNullOrEmpty(sWhereWrk))) sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [ProductsName] Asc";
                    // Conn.GetRows returns every matching row as a position-indexed collection
                    // whose items are cast to OrderedDictionary below. All matching products are
                    // shown, sorted by ProductsName rather than in the order their IDs were
                    // stored.
                    RsWrk = Conn.GetRows(sSqlWrk);
                    this.Customers.CustomersProduct.ViewValue = "";
                    // Builds the display by appending each ProductsName, calling
                    // ew_ViewOptionSeparator(iWrk) only when another row follows. For three rows
                    // A, B and C, the result is A + separator(0) + B + separator(1) + C. If no
                    // rows match, ViewValue stays the empty string set just above, so unlike the
                    // single-value lookups there is no fallback to the raw IDs.
                    for (int iWrk = 0; iWrk <= RsWrk.Count - 1; iWrk++) {
                        odwrk = (System.Collections.Specialized.OrderedDictionary) RsWrk[iWrk];
                        this.Customers.CustomersProduct.ViewValue = Convert.ToString(this.Customers.CustomersProduct.ViewValue) + odwrk["ProductsName"];
                        if (iWrk < RsWrk.Count - 1) {
                            this.Customers.CustomersProduct.ViewValue = Convert.ToString(this.Customers.CustomersProduct.ViewValue) + ew_ViewOptionSeparator(iWrk);
                        }
                    }
                } else {
                    // When no product IDs are stored, the branch sets DBNull and skips the query
                    // entirely, so no product lookup runs for such a row.
                    this.Customers.CustomersProduct.ViewValue = System.DBNull.Value;
                }
                // Uppercases the joined list. The DBNull set for an empty product field becomes
                // the empty string here.
                this.Customers.CustomersProduct.ViewValue = Convert.ToString(this.Customers.CustomersProduct.ViewValue).ToUpper();
                this.Customers.CustomersProduct.CssStyle = "";
                this.Customers.CustomersProduct.CssClass = "";
                this.Customers.CustomersProduct.ViewCustomAttributes = "";

                // CustomersCampaign
                if (ew_NotEmpty(this.Customers.CustomersCampaign.CurrentValue)) {
                    // The campaign lookup follows the same single-row pattern, ordering by
                    // CampaignsName and falling back to the raw ID when no row matches.
                    sFilterWrk = "[CampaignsID] = " + ew_AdjustSql(this.Customers.CustomersCampaign.CurrentValue);
                    sSqlWrk = "SELECT [CampaignsName] FROM [Campaigns]";
                    sWhereWrk = "";
                    if (!(string.IsNullOrEmpty(sFilterWrk))) {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (!(string.IsNullOrEmpty(sWhereWrk))) sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [CampaignsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.Customers.CustomersCampaign.ViewValue = drWrk["CampaignsName"];
                    } else {
                        this.Customers.CustomersCampaign.ViewValue = this.Customers.CustomersCampaign.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    this.Customers.CustomersCampaign.ViewValue = System.DBNull.Value;
                }
                // Campaign text is trimmed instead of uppercased, so looked-up names keep their
                // stored case. The DBNull for an empty campaign turns into the empty string.
                this.Customers.CustomersCampaign.ViewValue = Convert.ToString(this.Customers.CustomersCampaign.ViewValue).Trim();
                this.Customers.CustomersCampaign.CssStyle = "";
                this.Customers.CustomersCampaign.CssClass = "";
                this.Customers.CustomersCampaign.ViewCustomAttributes = "";

                // CustomersOrigin
                this.Customers.CustomersOrigin.ViewValue = this.Customers.CustomersOrigin.CurrentValue;
                // CustomersOrigin is plain text with no lookup. Convert.ToString turns DBNull into
                // the empty string before Trim, so a null origin displays as empty.
                this.Customers.CustomersOrigin.ViewValue = Convert.ToString(this.Customers.CustomersOrigin.ViewValue).Trim();
                this.Customers.CustomersOrigin.CssStyle = "";
                this.Customers.CustomersOrigin.CssClass = "";
                this.Customers.CustomersOrigin.ViewCustomAttributes = "";

                // CustomersAGAgent
                if (ew_NotEmpty(this.Customers.CustomersAGAgent.CurrentValue)) {
                    // Agent lookup on Admins that also fetches AdminsNickname. The fixed level
                    // condition comes first and the ID filter is ANDed after it. If ew_AdjustSql
                    // yields 12, the statement ends in WHERE ([AdminsLevel] = 5 OR [AdminsLevel] =
                    // 1) AND ([AdminsID] = 12) ORDER BY [AdminsLevel] Asc, [AdminsName] Asc.
                    sFilterWrk = "[AdminsID] = " + ew_AdjustSql(this.Customers.CustomersAGAgent.CurrentValue);
                    sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    // Because of this condition, an admin whose AdminsLevel is neither 5 nor 1 is
                    // not found, and the column falls back to showing the stored ID.
                    sWhereWrk += "([AdminsLevel] = 5 OR [AdminsLevel] = 1)";
                    if (!(string.IsNullOrEmpty(sFilterWrk))) {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (!(string.IsNullOrEmpty(sWhereWrk))) sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.Customers.CustomersAGAgent.ViewValue = drWrk["AdminsName"];
                        // The display is the name, then ew_ValueSeparator(0), then the nickname.
                        // It is assembled before the uppercasing below, so the whole combined
                        // string is uppercased. This is the only lookup in the method that appends
                        // a second column to the name.
                        this.Customers.CustomersAGAgent.ViewValue = Convert.ToString(this.Customers.CustomersAGAgent.ViewValue) + ew_ValueSeparator(0) + drWrk["AdminsNickname"];
                    } else {
                        this.Customers.CustomersAGAgent.ViewValue = this.Customers.CustomersAGAgent.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    this.Customers.CustomersAGAgent.ViewValue = System.DBNull.Value;
                }
                this.Customers.CustomersAGAgent.ViewValue = Convert.ToString(this.Customers.CustomersAGAgent.ViewValue).ToUpper();
                this.Customers.CustomersAGAgent.CssStyle = "";
                this.Customers.CustomersAGAgent.CssClass = "";
                this.Customers.CustomersAGAgent.ViewCustomAttributes = "";

                // CustomersAGCallDate
                this.Customers.CustomersAGCallDate.ViewValue = this.Customers.CustomersAGCallDate.CurrentValue;
                // Dates go through ew_FormatDateTime with format code 7, the same code used for
                // every date-only column in this branch. OpenDateTime and ModifiedDateTime use 11
                // instead. Changing the code here affects only this column.
                this.Customers.CustomersAGCallDate.ViewValue = ew_FormatDateTime(this.Customers.CustomersAGCallDate.ViewValue, 7);
                this.Customers.CustomersAGCallDate.CssStyle = "";
                this.Customers.CustomersAGCallDate.CssClass = "";
                this.Customers.CustomersAGCallDate.ViewCustomAttributes = "";

                // CustomersAGCallTime
                this.Customers.CustomersAGCallTime.ViewValue = this.Customers.CustomersAGCallTime.CurrentValue;
                // Times go through ew_FormatTime with code 3, the same code for all four call and
                // again time columns. Date and time are separate fields, each formatted
                // separately.
                this.Customers.CustomersAGCallTime.ViewValue = ew_FormatTime(this.Customers.CustomersAGCallTime.ViewValue, 3);
                this.Customers.CustomersAGCallTime.CssStyle = "";
                this.Customers.CustomersAGCallTime.CssClass = "";
                this.Customers.CustomersAGCallTime.ViewCustomAttributes = "";

                // CustomersAGResult
                if (!Convert.IsDBNull(this.Customers.CustomersAGResult.CurrentValue)) {
                    // Result codes are compared as strings, so the switch matches on
                    // Convert.ToString of the stored value. Code "0" maps to a non-breaking space
                    // entity, so the cell holds a space rather than nothing. Codes "1" to "5" map
                    // to fixed image tags whose file and alt text are part of the string. The
                    // search branch below builds an option list offering the same six codes.
                    switch (Convert.ToString(this.Customers.CustomersAGResult.CurrentValue)) {
                        case "0":
                            this.Customers.CustomersAGResult.ViewValue = "&nbsp;";
                            break;
                        case "1":
                            this.Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-OK\">";
                            // Code 1 is refined by the QC result of the same row. QC "1" swaps in
                            // the AGQC-OK image and QC "3" the AGQC-ST image; any other QC value
                            // keeps the plain AG-OK image. The test reads
                            // CustomersQCResult.CurrentValue rather than its ViewValue, so it does
                            // not depend on the QC column being rendered first. The two tests need
                            // different values, so at most one of them replaces the image.
                            if (ew_SameStr(this.Customers.CustomersQCResult.CurrentValue, "1")) {
                                this.Customers.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
                            }
                            if (ew_SameStr(this.Customers.CustomersQCResult.CurrentValue, "3")) {
                                this.Customers.CustomersAGResult.ViewValue = "<img src=\"images/AGQC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
                            }
                            break;
                        case "2":
                            this.Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-NE\">";
                            break;
                        case "3":
                            this.Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-KI.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-KI\">";
                            break;
                        case "4":
                            this.Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-FN.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-FN\">";
                            break;
                        case "5":
                            this.Customers.CustomersAGResult.ViewValue = "<img src=\"images/AG-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"AG-WV\">";
                            break;
                        default:
                            // Any code outside 0 to 5 is shown as the raw stored value rather than
                            // as an image or space entity.
                            this.Customers.CustomersAGResult.ViewValue = this.Customers.CustomersAGResult.CurrentValue;
                            break;
                    }
                } else {
                    // A null result stays DBNull. It is not turned into the "&nbsp;" used for code
                    // "0".
                    this.Customers.CustomersAGResult.ViewValue = System.DBNull.Value;
                }
                // Result cells are made bold and centred through CssStyle. This is separate from
                // the CellCssStyle the common block already set on the cell.
                this.Customers.CustomersAGResult.CssStyle = "font-weight:bold;text-align:center;";
                this.Customers.CustomersAGResult.CssClass = "";
                this.Customers.CustomersAGResult.ViewCustomAttributes = "";

                // CustomersAGAgainDate
                this.Customers.CustomersAGAgainDate.ViewValue = this.Customers.CustomersAGAgainDate.CurrentValue;
                this.Customers.CustomersAGAgainDate.ViewValue = ew_FormatDateTime(this.Customers.CustomersAGAgainDate.ViewValue, 7);
                this.Customers.CustomersAGAgainDate.CssStyle = "";
                this.Customers.CustomersAGAgainDate.CssClass = "";
                this.Customers.CustomersAGAgainDate.ViewCustomAttributes = "";

                // CustomersAGAgainTime
                this.Customers.CustomersAGAgainTime.ViewValue = this.Customers.CustomersAGAgainTime.CurrentValue;
                this.Customers.CustomersAGAgainTime.ViewValue = ew_FormatTime(this.Customers.CustomersAGAgainTime.ViewValue, 3);
                this.Customers.CustomersAGAgainTime.CssStyle = "";
                this.Customers.CustomersAGAgainTime.CssClass = "";
                this.Customers.CustomersAGAgainTime.ViewCustomAttributes = "";

                // CustomersAGRemarks
                this.Customers.CustomersAGRemarks.ViewValue = this.Customers.CustomersAGRemarks.CurrentValue;
                this.Customers.CustomersAGRemarks.ViewValue = Convert.ToString(this.Customers.CustomersAGRemarks.ViewValue).Trim();
                this.Customers.CustomersAGRemarks.CssStyle = "";
                this.Customers.CustomersAGRemarks.CssClass = "";
                this.Customers.CustomersAGRemarks.ViewCustomAttributes = "";

                // CustomersQCAgent
                if (ew_NotEmpty(this.Customers.CustomersQCAgent.CurrentValue)) {
                    // The QC agent lookup uses the same Admins query shape as the AG agent. It
                    // reads only AdminsName from the row, so unlike the AG agent column, no
                    // nickname is shown.
                    sFilterWrk = "[AdminsID] = " + ew_AdjustSql(this.Customers.CustomersQCAgent.CurrentValue);
                    sSqlWrk = "SELECT [AdminsName], [AdminsNickname] FROM [Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    // The QC condition requires level 8 or 3 and AdminsActive = 1. Once an agent
                    // is no longer active, the lookup finds no row, and records they handled show
                    // the stored ID instead of the name.
                    sWhereWrk += "(([AdminsLevel] = 8 OR [AdminsLevel] = 3) AND [AdminsActive] = 1)";
                    if (!(string.IsNullOrEmpty(sFilterWrk))) {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (!(string.IsNullOrEmpty(sWhereWrk))) sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.Customers.CustomersQCAgent.ViewValue = drWrk["AdminsName"];
                    } else {
                        this.Customers.CustomersQCAgent.ViewValue = this.Customers.CustomersQCAgent.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    this.Customers.CustomersQCAgent.ViewValue = System.DBNull.Value;
                }
                // The QC agent display is uppercased like the other Admins lookups. When the
                // fallback ID is shown, uppercasing leaves its digits unchanged.
                this.Customers.CustomersQCAgent.ViewValue = Convert.ToString(this.Customers.CustomersQCAgent.ViewValue).ToUpper();
                this.Customers.CustomersQCAgent.CssStyle = "";
                this.Customers.CustomersQCAgent.CssClass = "";
                this.Customers.CustomersQCAgent.ViewCustomAttributes = "";

                // CustomersQCCallDate
                this.Customers.CustomersQCCallDate.ViewValue = this.Customers.CustomersQCCallDate.CurrentValue;
                this.Customers.CustomersQCCallDate.ViewValue = ew_FormatDateTime(this.Customers.CustomersQCCallDate.ViewValue, 7);
                this.Customers.CustomersQCCallDate.CssStyle = "";
                this.Customers.CustomersQCCallDate.CssClass = "";
                this.Customers.CustomersQCCallDate.ViewCustomAttributes = "";

                // CustomersQCCallTime
                this.Customers.CustomersQCCallTime.ViewValue = this.Customers.CustomersQCCallTime.CurrentValue;
                this.Customers.CustomersQCCallTime.ViewValue = ew_FormatTime(this.Customers.CustomersQCCallTime.ViewValue, 3);
                this.Customers.CustomersQCCallTime.CssStyle = "";
                this.Customers.CustomersQCCallTime.CssClass = "";
                this.Customers.CustomersQCCallTime.ViewCustomAttributes = "";

                // CustomersQCResult
                if (!Convert.IsDBNull(this.Customers.CustomersQCResult.CurrentValue)) {
                    // QC result codes follow the AG switch with their own images, and "0" again
                    // becomes a non-breaking space entity. There is no cross-check against the AG
                    // result here; the combined images are chosen only in the AG column.
                    switch (Convert.ToString(this.Customers.CustomersQCResult.CurrentValue)) {
                        case "0":
                            this.Customers.CustomersQCResult.ViewValue = "&nbsp;";
                            break;
                        case "1":
                            this.Customers.CustomersQCResult.ViewValue = "<img src=\"images/QC-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-OK\">";
                            break;
                        case "2":
                            this.Customers.CustomersQCResult.ViewValue = "<img src=\"images/QC-NE.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-NE\">";
                            break;
                        case "3":
                            this.Customers.CustomersQCResult.ViewValue = "<img src=\"images/QC-ST.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-ST\">";
                            break;
                        case "4":
                            this.Customers.CustomersQCResult.ViewValue = "<img src=\"images/QC-WV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-WV\">";
                            break;
                        case "5":
                            this.Customers.CustomersQCResult.ViewValue = "<img src=\"images/QC-EV.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"QC-EV\">";
                            break;
                        default:
                            this.Customers.CustomersQCResult.ViewValue = this.Customers.CustomersQCResult.CurrentValue;
                            break;
                    }
                } else {
                    this.Customers.CustomersQCResult.ViewValue = System.DBNull.Value;
                }
                this.Customers.CustomersQCResult.CssStyle = "font-weight:bold;text-align:center;";
                this.Customers.CustomersQCResult.CssClass = "";
                this.Customers.CustomersQCResult.ViewCustomAttributes = "";

                // CustomersQCAgainDate
                this.Customers.CustomersQCAgainDate.ViewValue = this.Customers.CustomersQCAgainDate.CurrentValue;
                this.Customers.CustomersQCAgainDate.ViewValue = ew_FormatDateTime(this.Customers.CustomersQCAgainDate.ViewValue, 7);
                this.Customers.CustomersQCAgainDate.CssStyle = "";
                this.Customers.CustomersQCAgainDate.CssClass = "";
                this.Customers.CustomersQCAgainDate.ViewCustomAttributes = "";

                // CustomersQCAgainTime
                this.Customers.CustomersQCAgainTime.ViewValue = this.Customers.CustomersQCAgainTime.CurrentValue;
                this.Customers.CustomersQCAgainTime.ViewValue = ew_FormatTime(this.Customers.CustomersQCAgainTime.ViewValue, 3);
                this.Customers.CustomersQCAgainTime.CssStyle = "";
                this.Customers.CustomersQCAgainTime.CssClass = "";
                this.Customers.CustomersQCAgainTime.ViewCustomAttributes = "";

                // CustomersQCRemarks
                this.Customers.CustomersQCRemarks.ViewValue = this.Customers.CustomersQCRemarks.CurrentValue;
                this.Customers.CustomersQCRemarks.ViewValue = Convert.ToString(this.Customers.CustomersQCRemarks.ViewValue).Trim();
                this.Customers.CustomersQCRemarks.CssStyle = "";
                this.Customers.CustomersQCRemarks.CssClass = "";
                this.Customers.CustomersQCRemarks.ViewCustomAttributes = "";

                // CustomersVoiceFile
                if (!Convert.IsDBNull(this.Customers.CustomersVoiceFile.Upload.DbValue)) {
                    // Voice file columns read Upload.DbValue rather than CurrentValue. A DBNull is
                    // replaced by an empty string directly, so no DBNull reaches the lowercasing
                    // below.
                    this.Customers.CustomersVoiceFile.ViewValue = this.Customers.CustomersVoiceFile.Upload.DbValue;
                } else {
                    this.Customers.CustomersVoiceFile.ViewValue = "";
                }
                // The file name is lowercased for display. The link built further down takes this
                // same lowercased ViewValue, so the URL carries the lowercased name rather than
                // the stored one.
                this.Customers.CustomersVoiceFile.ViewValue = Convert.ToString(this.Customers.CustomersVoiceFile.ViewValue).ToLower();
                this.Customers.CustomersVoiceFile.CssStyle = "";
                this.Customers.CustomersVoiceFile.CssClass = "";
                this.Customers.CustomersVoiceFile.ViewCustomAttributes = "";

                // CustomersVoiceFile2
                if (!Convert.IsDBNull(this.Customers.CustomersVoiceFile2.Upload.DbValue)) {
                    // The second voice file column repeats the same steps against its own
                    // Upload.DbValue, and further down against its own UploadPath.
                    this.Customers.CustomersVoiceFile2.ViewValue = this.Customers.CustomersVoiceFile2.Upload.DbValue;
                } else {
                    this.Customers.CustomersVoiceFile2.ViewValue = "";
                }
                this.Customers.CustomersVoiceFile2.ViewValue = Convert.ToString(this.Customers.CustomersVoiceFile2.ViewValue).ToLower();
                this.Customers.CustomersVoiceFile2.CssStyle = "";
                this.Customers.CustomersVoiceFile2.CssClass = "";
                this.Customers.CustomersVoiceFile2.ViewCustomAttributes = "";

                // CustomersBookDate
                this.Customers.CustomersBookDate.ViewValue = this.Customers.CustomersBookDate.CurrentValue;
                this.Customers.CustomersBookDate.ViewValue = ew_FormatDateTime(this.Customers.CustomersBookDate.ViewValue, 7);
                this.Customers.CustomersBookDate.CssStyle = "";
                this.Customers.CustomersBookDate.CssClass = "";
                this.Customers.CustomersBookDate.ViewCustomAttributes = "";

                // CustomersPhoneNumber
                this.Customers.CustomersPhoneNumber.ViewValue = this.Customers.CustomersPhoneNumber.CurrentValue;
                // Phone and the other text fields that are only trimmed keep their stored case.
                // Convert.ToString yields the empty string for DBNull before Trim runs, so a null
                // column displays as empty.
                this.Customers.CustomersPhoneNumber.ViewValue = Convert.ToString(this.Customers.CustomersPhoneNumber.ViewValue).Trim();
                this.Customers.CustomersPhoneNumber.CssStyle = "";
                this.Customers.CustomersPhoneNumber.CssClass = "";
                this.Customers.CustomersPhoneNumber.ViewCustomAttributes = "";

                // CustomersGender
                if (!Convert.IsDBNull(this.Customers.CustomersGender.CurrentValue)) {
                    // Gender codes "1" to "3" map to the three labels shown. An unknown code shows
                    // raw, and DBNull stays DBNull because no Convert.ToString follows this
                    // switch. The search branch offers the same three codes after a leading blank
                    // entry.
                    switch (Convert.ToString(this.Customers.CustomersGender.CurrentValue)) {
                        case "1":
                            this.Customers.CustomersGender.ViewValue = "Herr";
                            break;
                        case "2":
                            this.Customers.CustomersGender.ViewValue = "Frau";
                            break;
                        case "3":
                            this.Customers.CustomersGender.ViewValue = "Firma";
                            break;
                        default:
                            this.Customers.CustomersGender.ViewValue = this.Customers.CustomersGender.CurrentValue;
                            break;
                    }
                } else {
                    this.Customers.CustomersGender.ViewValue = System.DBNull.Value;
                }
                this.Customers.CustomersGender.CssStyle = "";
                this.Customers.CustomersGender.CssClass = "";
                this.Customers.CustomersGender.ViewCustomAttributes = "";

                // CustomersTitle
                this.Customers.CustomersTitle.ViewValue = this.Customers.CustomersTitle.CurrentValue;
                this.Customers.CustomersTitle.ViewValue = Convert.ToString(this.Customers.CustomersTitle.ViewValue).Trim();
                this.Customers.CustomersTitle.CssStyle = "";
                this.Customers.CustomersTitle.CssClass = "";
                this.Customers.CustomersTitle.ViewCustomAttributes = "";

                // CustomersFirstname
                this.Customers.CustomersFirstname.ViewValue = this.Customers.CustomersFirstname.CurrentValue;
                // First name, last name, street, state, country, bank name, account owner and dog
                // name are uppercased for display. Title, zip code, area code, phone, the bank
                // code and account number, and the ID number and city are only trimmed.
                this.Customers.CustomersFirstname.ViewValue = Convert.ToString(this.Customers.CustomersFirstname.ViewValue).ToUpper();
                this.Customers.CustomersFirstname.CssStyle = "";
                this.Customers.CustomersFirstname.CssClass = "";
                this.Customers.CustomersFirstname.ViewCustomAttributes = "";

                // CustomersLastname
                this.Customers.CustomersLastname.ViewValue = this.Customers.CustomersLastname.CurrentValue;
                this.Customers.CustomersLastname.ViewValue = Convert.ToString(this.Customers.CustomersLastname.ViewValue).ToUpper();
                this.Customers.CustomersLastname.CssStyle = "";
                this.Customers.CustomersLastname.CssClass = "";
                this.Customers.CustomersLastname.ViewCustomAttributes = "";

                // CustomersBirthDate
                this.Customers.CustomersBirthDate.ViewValue = this.Customers.CustomersBirthDate.CurrentValue;
                this.Customers.CustomersBirthDate.ViewValue = ew_FormatDateTime(this.Customers.CustomersBirthDate.ViewValue, 7);
                this.Customers.CustomersBirthDate.CssStyle = "";
                this.Customers.CustomersBirthDate.CssClass = "";
                this.Customers.CustomersBirthDate.ViewCustomAttributes = "";

                // CustomersStreet
                this.Customers.CustomersStreet.ViewValue = this.Customers.CustomersStreet.CurrentValue;
                this.Customers.CustomersStreet.ViewValue = Convert.ToString(this.Customers.CustomersStreet.ViewValue).ToUpper();
                this.Customers.CustomersStreet.CssStyle = "";
                this.Customers.CustomersStreet.CssClass = "";
                this.Customers.CustomersStreet.ViewCustomAttributes = "";

                // CustomersZipCode
                this.Customers.CustomersZipCode.ViewValue = this.Customers.CustomersZipCode.CurrentValue;
                this.Customers.CustomersZipCode.ViewValue = Convert.ToString(this.Customers.CustomersZipCode.ViewValue).Trim();
                this.Customers.CustomersZipCode.CssStyle = "";
                this.Customers.CustomersZipCode.CssClass = "";
                this.Customers.CustomersZipCode.ViewCustomAttributes = "";

                // CustomersState
                this.Customers.CustomersState.ViewValue = this.Customers.CustomersState.CurrentValue;
                this.Customers.CustomersState.ViewValue = Convert.ToString(this.Customers.CustomersState.ViewValue).ToUpper();
                this.Customers.CustomersState.CssStyle = "";
                this.Customers.CustomersState.CssClass = "";
                this.Customers.CustomersState.ViewCustomAttributes = "";

                // CustomersCountry
                this.Customers.CustomersCountry.ViewValue = this.Customers.CustomersCountry.CurrentValue;
                this.Customers.CustomersCountry.ViewValue = Convert.ToString(this.Customers.CustomersCountry.ViewValue).ToUpper();
                this.Customers.CustomersCountry.CssStyle = "";
                this.Customers.CustomersCountry.CssClass = "";
                this.Customers.CustomersCountry.ViewCustomAttributes = "";

                // CustomersAreaCode
                this.Customers.CustomersAreaCode.ViewValue = this.Customers.CustomersAreaCode.CurrentValue;
                this.Customers.CustomersAreaCode.ViewValue = Convert.ToString(this.Customers.CustomersAreaCode.ViewValue).Trim();
                this.Customers.CustomersAreaCode.CssStyle = "";
                this.Customers.CustomersAreaCode.CssClass = "";
                this.Customers.CustomersAreaCode.ViewCustomAttributes = "";

                // CustomersPhone
                this.Customers.CustomersPhone.ViewValue = this.Customers.CustomersPhone.CurrentValue;
                this.Customers.CustomersPhone.ViewValue = Convert.ToString(this.Customers.CustomersPhone.ViewValue).Trim();
                this.Customers.CustomersPhone.CssStyle = "";
                this.Customers.CustomersPhone.CssClass = "";
                this.Customers.CustomersPhone.ViewCustomAttributes = "";

                // CustomersLotto
                this.Customers.CustomersLotto.ViewValue = this.Customers.CustomersLotto.CurrentValue;
                this.Customers.CustomersLotto.ViewValue = Convert.ToString(this.Customers.CustomersLotto.ViewValue).Trim();
                this.Customers.CustomersLotto.CssStyle = "";
                this.Customers.CustomersLotto.CssClass = "";
                this.Customers.CustomersLotto.ViewCustomAttributes = "";

                // CustomersEmail
                this.Customers.CustomersEmail.ViewValue = this.Customers.CustomersEmail.CurrentValue;
                // Email is the one plain text column that is lowercased. As with the others,
                // DBNull becomes the empty string first.
                this.Customers.CustomersEmail.ViewValue = Convert.ToString(this.Customers.CustomersEmail.ViewValue).ToLower();
                this.Customers.CustomersEmail.CssStyle = "";
                this.Customers.CustomersEmail.CssClass = "";
                this.Customers.CustomersEmail.ViewCustomAttributes = "";

                // CustomersPass
                this.Customers.CustomersPass.ViewValue = this.Customers.CustomersPass.CurrentValue;
                this.Customers.CustomersPass.ViewValue = Convert.ToString(this.Customers.CustomersPass.ViewValue).Trim();
                this.Customers.CustomersPass.CssStyle = "";
                this.Customers.CustomersPass.CssClass = "";
                this.Customers.CustomersPass.ViewCustomAttributes = "";

                // CustomersBankName
                this.Customers.CustomersBankName.ViewValue = this.Customers.CustomersBankName.CurrentValue;
                this.Customers.CustomersBankName.ViewValue = Convert.ToString(this.Customers.CustomersBankName.ViewValue).ToUpper();
                this.Customers.CustomersBankName.CssStyle = "";
                this.Customers.CustomersBankName.CssClass = "";
                this.Customers.CustomersBankName.ViewCustomAttributes = "";

                // CustomersBankCode
                this.Customers.CustomersBankCode.ViewValue = this.Customers.CustomersBankCode.CurrentValue;
                this.Customers.CustomersBankCode.ViewValue = Convert.ToString(this.Customers.CustomersBankCode.ViewValue).Trim();
                this.Customers.CustomersBankCode.CssStyle = "";
                this.Customers.CustomersBankCode.CssClass = "";
                this.Customers.CustomersBankCode.ViewCustomAttributes = "";

                // CustomersAccountNumber
                this.Customers.CustomersAccountNumber.ViewValue = this.Customers.CustomersAccountNumber.CurrentValue;
                this.Customers.CustomersAccountNumber.ViewValue = Convert.ToString(this.Customers.CustomersAccountNumber.ViewValue).Trim();
                this.Customers.CustomersAccountNumber.CssStyle = "";
                this.Customers.CustomersAccountNumber.CssClass = "";
                this.Customers.CustomersAccountNumber.ViewCustomAttributes = "";

                // CustomersAccountOwner
                this.Customers.CustomersAccountOwner.ViewValue = this.Customers.CustomersAccountOwner.CurrentValue;
                this.Customers.CustomersAccountOwner.ViewValue = Convert.ToString(this.Customers.CustomersAccountOwner.ViewValue).ToUpper();
                this.Customers.CustomersAccountOwner.CssStyle = "";
                this.Customers.CustomersAccountOwner.CssClass = "";
                this.Customers.CustomersAccountOwner.ViewCustomAttributes = "";

                // CustomersPayAmount
                this.Customers.CustomersPayAmount.ViewValue = this.Customers.CustomersPayAmount.CurrentValue;
                // The amount goes to ew_FormatNumber with 2 and three TriState.UseDefault
                // arguments and is right-aligned through CssStyle. Nothing converts it to a number
                // in this method first, so ew_FormatNumber receives CurrentValue as stored.
                this.Customers.CustomersPayAmount.ViewValue = ew_FormatNumber(this.Customers.CustomersPayAmount.ViewValue, 2, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault, Microsoft.VisualBasic.TriState.UseDefault);
                this.Customers.CustomersPayAmount.CssStyle = "text-align:right;";
                this.Customers.CustomersPayAmount.CssClass = "";
                this.Customers.CustomersPayAmount.ViewCustomAttributes = "";

                // CustomersPayMonthPeriod
                if (!Convert.IsDBNull(this.Customers.CustomersPayMonthPeriod.CurrentValue)) {
                    // Each period code from "1" to "12" maps to the identical string. The visible
                    // effect is that 1 to 12 show as themselves, any other value shows raw, and
                    // DBNull stays DBNull since nothing converts it afterwards. The cases match
                    // the twelve codes of the search list built below.
                    switch (Convert.ToString(this.Customers.CustomersPayMonthPeriod.CurrentValue)) {
                        case "1":
                            this.Customers.CustomersPayMonthPeriod.ViewValue = "1";
                            break;
                        case "2":
                            this.Customers.CustomersPayMonthPeriod.ViewValue = "2";
                            break;
                        case "3":
                            this.Customers.CustomersPayMonthPeriod.ViewValue = "3";
                            break;
                        case "4":
                            this.Customers.CustomersPayMonthPeriod.ViewValue = "4";
                            break;
                        case "5":
                            this.Customers.CustomersPayMonthPeriod.ViewValue = "5";
                            break;
                        case "6":
                            this.Customers.CustomersPayMonthPeriod.ViewValue = "6";
                            break;
                        case "7":
                            this.Customers.CustomersPayMonthPeriod.ViewValue = "7";
                            break;
                        case "8":
                            this.Customers.CustomersPayMonthPeriod.ViewValue = "8";
                            break;
                        case "9":
                            this.Customers.CustomersPayMonthPeriod.ViewValue = "9";
                            break;
                        case "10":
                            this.Customers.CustomersPayMonthPeriod.ViewValue = "10";
                            break;
                        case "11":
                            this.Customers.CustomersPayMonthPeriod.ViewValue = "11";
                            break;
                        case "12":
                            this.Customers.CustomersPayMonthPeriod.ViewValue = "12";
                            break;
                        default:
                            this.Customers.CustomersPayMonthPeriod.ViewValue = this.Customers.CustomersPayMonthPeriod.CurrentValue;
                            break;
                    }
                } else {
                    this.Customers.CustomersPayMonthPeriod.ViewValue = System.DBNull.Value;
                }
                this.Customers.CustomersPayMonthPeriod.CssStyle = "text-align:right;";
                this.Customers.CustomersPayMonthPeriod.CssClass = "";
                this.Customers.CustomersPayMonthPeriod.ViewCustomAttributes = "";

                // CustomersIDNumber
                this.Customers.CustomersIDNumber.ViewValue = this.Customers.CustomersIDNumber.CurrentValue;
                this.Customers.CustomersIDNumber.ViewValue = Convert.ToString(this.Customers.CustomersIDNumber.ViewValue).Trim();
                this.Customers.CustomersIDNumber.CssStyle = "";
                this.Customers.CustomersIDNumber.CssClass = "";
                this.Customers.CustomersIDNumber.ViewCustomAttributes = "";

                // CustomersIDCity
                this.Customers.CustomersIDCity.ViewValue = this.Customers.CustomersIDCity.CurrentValue;
                this.Customers.CustomersIDCity.ViewValue = Convert.ToString(this.Customers.CustomersIDCity.ViewValue).Trim();
                this.Customers.CustomersIDCity.CssStyle = "";
                this.Customers.CustomersIDCity.CssClass = "";
                this.Customers.CustomersIDCity.ViewCustomAttributes = "";

                // CustomersIDDate
                this.Customers.CustomersIDDate.ViewValue = this.Customers.CustomersIDDate.CurrentValue;
                this.Customers.CustomersIDDate.ViewValue = ew_FormatDateTime(this.Customers.CustomersIDDate.ViewValue, 7);
                this.Customers.CustomersIDDate.CssStyle = "";
                this.Customers.CustomersIDDate.CssClass = "";
                this.Customers.CustomersIDDate.ViewCustomAttributes = "";

                // CustomersHasDog
                if (Convert.ToString(this.Customers.CustomersHasDog.CurrentValue) == "1") {
                    this.Customers.CustomersHasDog.ViewValue = "+";
                } else {
                    this.Customers.CustomersHasDog.ViewValue = "-";
                }
                this.Customers.CustomersHasDog.CssStyle = "font-weight:bold;text-align:center;";
                this.Customers.CustomersHasDog.CssClass = "";
                this.Customers.CustomersHasDog.ViewCustomAttributes = "";

                // CustomersDogsName
                this.Customers.CustomersDogsName.ViewValue = this.Customers.CustomersDogsName.CurrentValue;
                this.Customers.CustomersDogsName.ViewValue = Convert.ToString(this.Customers.CustomersDogsName.ViewValue).ToUpper();
                this.Customers.CustomersDogsName.CssStyle = "";
                this.Customers.CustomersDogsName.CssClass = "";
                this.Customers.CustomersDogsName.ViewCustomAttributes = "";

                // CustomersCancelDate
                this.Customers.CustomersCancelDate.ViewValue = this.Customers.CustomersCancelDate.CurrentValue;
                this.Customers.CustomersCancelDate.ViewValue = ew_FormatDateTime(this.Customers.CustomersCancelDate.ViewValue, 7);
                this.Customers.CustomersCancelDate.CssStyle = "";
                this.Customers.CustomersCancelDate.CssClass = "";
                this.Customers.CustomersCancelDate.ViewCustomAttributes = "";

                // CustomersBankOK
                if (!Convert.IsDBNull(this.Customers.CustomersBankOK.CurrentValue)) {
                    // Bank status follows the same switch shape as the result columns: "0" becomes
                    // a space entity, "1" to "5" become fixed image tags, other codes show raw,
                    // and DBNull stays DBNull. The alt texts equal the labels of the search list
                    // for codes 1 to 5; code 0 is labelled Frei there.
                    switch (Convert.ToString(this.Customers.CustomersBankOK.CurrentValue)) {
                        case "0":
                            this.Customers.CustomersBankOK.ViewValue = "&nbsp;";
                            break;
                        case "1":
                            this.Customers.CustomersBankOK.ViewValue = "<img src=\"images/Bank-OK.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-OK\">";
                            break;
                        case "2":
                            this.Customers.CustomersBankOK.ViewValue = "<img src=\"images/Post-WDR.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Post-WDR\">";
                            break;
                        case "3":
                            this.Customers.CustomersBankOK.ViewValue = "<img src=\"images/Bank-WDR.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-WDR\">";
                            break;
                        case "4":
                            this.Customers.CustomersBankOK.ViewValue = "<img src=\"images/Bank-RLS.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Bank-RLS\">";
                            break;
                        case "5":
                            this.Customers.CustomersBankOK.ViewValue = "<img src=\"images/smileyblack.gif\" width=\"20\" height=\"20\" border=\"0\" align=\"absmiddle\" alt=\"Blacklist\">";
                            break;
                        default:
                            this.Customers.CustomersBankOK.ViewValue = this.Customers.CustomersBankOK.CurrentValue;
                            break;
                    }
                } else {
                    this.Customers.CustomersBankOK.ViewValue = System.DBNull.Value;
                }
                this.Customers.CustomersBankOK.CssStyle = "font-weight:bold;text-align:center;";
                this.Customers.CustomersBankOK.CssClass = "";
                this.Customers.CustomersBankOK.ViewCustomAttributes = "";

                // CustomersHasDog
                if (Convert.ToString(this.Customers.CustomersHasDog.CurrentValue) == "1") {
                    this.Customers.CustomersHasDog.ViewValue = "+";
                } else {
                    this.Customers.CustomersHasDog.ViewValue = "-";
                }
                this.Customers.CustomersHasDog.CssStyle = "font-weight:bold;text-align:center;";
                this.Customers.CustomersHasDog.CssClass = "";
                this.Customers.CustomersHasDog.ViewCustomAttributes = "";

                // CustomersDogsName
                this.Customers.CustomersDogsName.ViewValue = this.Customers.CustomersDogsName.CurrentValue;
                this.Customers.CustomersDogsName.ViewValue = Convert.ToString(this.Customers.CustomersDogsName.ViewValue).ToUpper();
                this.Customers.CustomersDogsName.CssStyle = "";
                this.Customers.CustomersDogsName.CssClass = "";
                this.Customers.CustomersDogsName.ViewCustomAttributes = "";

                // CustomersAddedDate
                this.Customers.CustomersAddedDate.ViewValue = this.Customers.CustomersAddedDate.CurrentValue;
                this.Customers.CustomersAddedDate.ViewValue = ew_FormatDateTime(this.Customers.CustomersAddedDate.ViewValue, 7);
                this.Customers.CustomersAddedDate.CssStyle = "";
                this.Customers.CustomersAddedDate.CssClass = "";
                this.Customers.CustomersAddedDate.ViewCustomAttributes = "";

                // CustomersOpenedBy
                if (ew_NotEmpty(this.Customers.CustomersOpenedBy.CurrentValue)) {
                    // The creator lookup accepts any admin with AdminsLevel above 0 and shows only
                    // AdminsName. An ID that matches no such row, including an admin with level 0
                    // or below, falls back to the stored ID, uppercased.
                    sFilterWrk = "[AdminsID] = " + ew_AdjustSql(this.Customers.CustomersOpenedBy.CurrentValue);
                    sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "([AdminsLevel] > 0)";
                    if (!(string.IsNullOrEmpty(sFilterWrk))) {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (!(string.IsNullOrEmpty(sWhereWrk))) sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.Customers.CustomersOpenedBy.ViewValue = drWrk["AdminsName"];
                    } else {
                        this.Customers.CustomersOpenedBy.ViewValue = this.Customers.CustomersOpenedBy.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    this.Customers.CustomersOpenedBy.ViewValue = System.DBNull.Value;
                }
                this.Customers.CustomersOpenedBy.ViewValue = Convert.ToString(this.Customers.CustomersOpenedBy.ViewValue).ToUpper();
                this.Customers.CustomersOpenedBy.CssStyle = "";
                this.Customers.CustomersOpenedBy.CssClass = "";
                this.Customers.CustomersOpenedBy.ViewCustomAttributes = "";

                // CustomersOpenDateTime
                this.Customers.CustomersOpenDateTime.ViewValue = this.Customers.CustomersOpenDateTime.CurrentValue;
                // Open and modified timestamps use format code 11 with ew_FormatDateTime, unlike
                // the date-only columns, which use 7.
                this.Customers.CustomersOpenDateTime.ViewValue = ew_FormatDateTime(this.Customers.CustomersOpenDateTime.ViewValue, 11);
                this.Customers.CustomersOpenDateTime.CssStyle = "";
                this.Customers.CustomersOpenDateTime.CssClass = "";
                this.Customers.CustomersOpenDateTime.ViewCustomAttributes = "";

                // CustomersModifiedDateTime
                this.Customers.CustomersModifiedDateTime.ViewValue = this.Customers.CustomersModifiedDateTime.CurrentValue;
                this.Customers.CustomersModifiedDateTime.ViewValue = ew_FormatDateTime(this.Customers.CustomersModifiedDateTime.ViewValue, 11);
                this.Customers.CustomersModifiedDateTime.CssStyle = "";
                this.Customers.CustomersModifiedDateTime.CssClass = "";
                this.Customers.CustomersModifiedDateTime.ViewCustomAttributes = "";

                // CustomersModifiedBy
                if (ew_NotEmpty(this.Customers.CustomersModifiedBy.CurrentValue)) {
                    // The modifier lookup has the same shape as the creator lookup above,
                    // including the AdminsLevel > 0 condition and the fallback to the stored ID.
                    sFilterWrk = "[AdminsID] = " + ew_AdjustSql(this.Customers.CustomersModifiedBy.CurrentValue);
                    sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
                    sWhereWrk = "";
                    if (sWhereWrk != "") sWhereWrk += " AND ";
                    sWhereWrk += "([AdminsLevel] > 0)";
                    if (!(string.IsNullOrEmpty(sFilterWrk))) {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (!(string.IsNullOrEmpty(sWhereWrk))) sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.Customers.CustomersModifiedBy.ViewValue = drWrk["AdminsName"];
                    } else {
                        this.Customers.CustomersModifiedBy.ViewValue = this.Customers.CustomersModifiedBy.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    this.Customers.CustomersModifiedBy.ViewValue = System.DBNull.Value;
                }
                this.Customers.CustomersModifiedBy.ViewValue = Convert.ToString(this.Customers.CustomersModifiedBy.ViewValue).ToUpper();
                this.Customers.CustomersModifiedBy.CssStyle = "";
                this.Customers.CustomersModifiedBy.CssClass = "";
                this.Customers.CustomersModifiedBy.ViewCustomAttributes = "";

                // CustomersLastIP
                this.Customers.CustomersLastIP.ViewValue = this.Customers.CustomersLastIP.CurrentValue;
                this.Customers.CustomersLastIP.CssStyle = "";
                this.Customers.CustomersLastIP.CssClass = "";
                this.Customers.CustomersLastIP.ViewCustomAttributes = "";

                // CustomersIsLocked
                if (Convert.ToString(this.Customers.CustomersIsLocked.CurrentValue) == "1") {
                    this.Customers.CustomersIsLocked.ViewValue = "+";
                } else {
                    this.Customers.CustomersIsLocked.ViewValue = "-";
                }
                this.Customers.CustomersIsLocked.CssStyle = "font-weight:bold;text-align:center;";
                this.Customers.CustomersIsLocked.CssClass = "";
                this.Customers.CustomersIsLocked.ViewCustomAttributes = "";

                // CustomersArchive
                if (Convert.ToString(this.Customers.CustomersArchive.CurrentValue) == "1") {
                    this.Customers.CustomersArchive.ViewValue = "+";
                } else {
                    this.Customers.CustomersArchive.ViewValue = "-";
                }
                this.Customers.CustomersArchive.CssStyle = "font-weight:bold;text-align:center;";
                this.Customers.CustomersArchive.CssClass = "";
                this.Customers.CustomersArchive.ViewCustomAttributes = "";

                // CustomersWashed
                if (Convert.ToString(this.Customers.CustomersWashed.CurrentValue) == "1") {
                    this.Customers.CustomersWashed.ViewValue = "+";
                } else {
                    this.Customers.CustomersWashed.ViewValue = "-";
                }
                this.Customers.CustomersWashed.CssStyle = "";
                this.Customers.CustomersWashed.CssClass = "";
                this.Customers.CustomersWashed.ViewCustomAttributes = "";

                // CustomersCCAdmin
                if (ew_NotEmpty(this.Customers.CustomersCCAdmin.CurrentValue)) {
                    // The call center admin lookup has no fixed condition, so only the ID filter
                    // applies and any AdminsLevel is accepted. The ordering only matters if
                    // several rows match the ID.
                    sFilterWrk = "[AdminsID] = " + ew_AdjustSql(this.Customers.CustomersCCAdmin.CurrentValue);
                    sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
                    sWhereWrk = "";
                    if (!(string.IsNullOrEmpty(sFilterWrk))) {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (!(string.IsNullOrEmpty(sWhereWrk))) sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
                    drWrk = Conn.GetTempDataReader(sSqlWrk);
                    if (drWrk.Read()) {
                        this.Customers.CustomersCCAdmin.ViewValue = drWrk["AdminsName"];
                    } else {
                        this.Customers.CustomersCCAdmin.ViewValue = this.Customers.CustomersCCAdmin.CurrentValue;
                    }
                    Conn.CloseTempDataReader();
                } else {
                    this.Customers.CustomersCCAdmin.ViewValue = System.DBNull.Value;
                }
                this.Customers.CustomersCCAdmin.ViewValue = Convert.ToString(this.Customers.CustomersCCAdmin.ViewValue).ToUpper();
                this.Customers.CustomersCCAdmin.CssStyle = "";
                this.Customers.CustomersCCAdmin.CssClass = "";
                this.Customers.CustomersCCAdmin.ViewCustomAttributes = "";

                // CustomersID
                this.Customers.CustomersID.HrefValue = "";
                // From here on, each field's HrefValue and TooltipValue are set. Most are cleared
                // to empty strings, which also removes any value a previous row left on the shared
                // field object. Only the two voice file columns and the phone and name columns
                // receive a link.
                this.Customers.CustomersID.TooltipValue = "";

                // CustomersCallType
                this.Customers.CustomersCallType.HrefValue = "";
                this.Customers.CustomersCallType.TooltipValue = "";

                // CustomersCallcenter
                this.Customers.CustomersCallcenter.HrefValue = "";
                this.Customers.CustomersCallcenter.TooltipValue = "";

                // CustomersProduct
                this.Customers.CustomersProduct.HrefValue = "";
                this.Customers.CustomersProduct.TooltipValue = "";

                // CustomersCampaign
                this.Customers.CustomersCampaign.HrefValue = "";
                this.Customers.CustomersCampaign.TooltipValue = "";

                // CustomersOrigin
                this.Customers.CustomersOrigin.HrefValue = "";
                this.Customers.CustomersOrigin.TooltipValue = "";

                // CustomersAGAgent
                this.Customers.CustomersAGAgent.HrefValue = "";
                this.Customers.CustomersAGAgent.TooltipValue = "";

                // CustomersAGCallDate
                this.Customers.CustomersAGCallDate.HrefValue = "";
                this.Customers.CustomersAGCallDate.TooltipValue = "";

                // CustomersAGCallTime
                this.Customers.CustomersAGCallTime.HrefValue = "";
                this.Customers.CustomersAGCallTime.TooltipValue = "";

                // CustomersAGResult
                this.Customers.CustomersAGResult.HrefValue = "";
                this.Customers.CustomersAGResult.TooltipValue = "";

                // CustomersAGAgainDate
                this.Customers.CustomersAGAgainDate.HrefValue = "";
                this.Customers.CustomersAGAgainDate.TooltipValue = "";

                // CustomersAGAgainTime
                this.Customers.CustomersAGAgainTime.HrefValue = "";
                this.Customers.CustomersAGAgainTime.TooltipValue = "";

                // CustomersAGRemarks
                this.Customers.CustomersAGRemarks.HrefValue = "";
                this.Customers.CustomersAGRemarks.TooltipValue = "";

                // CustomersQCAgent
                this.Customers.CustomersQCAgent.HrefValue = "";
                this.Customers.CustomersQCAgent.TooltipValue = "";

                // CustomersQCCallDate
                this.Customers.CustomersQCCallDate.HrefValue = "";
                this.Customers.CustomersQCCallDate.TooltipValue = "";

                // CustomersQCCallTime
                this.Customers.CustomersQCCallTime.HrefValue = "";
                this.Customers.CustomersQCCallTime.TooltipValue = "";

                // CustomersQCResult
                this.Customers.CustomersQCResult.HrefValue = "";
                this.Customers.CustomersQCResult.TooltipValue = "";

                // CustomersQCAgainDate
                this.Customers.CustomersQCAgainDate.HrefValue = "";
                this.Customers.CustomersQCAgainDate.TooltipValue = "";

                // CustomersQCAgainTime
                this.Customers.CustomersQCAgainTime.HrefValue = "";
                this.Customers.CustomersQCAgainTime.TooltipValue = "";

                // CustomersQCRemarks
                this.Customers.CustomersQCRemarks.HrefValue = "";
                this.Customers.CustomersQCRemarks.TooltipValue = "";

                // CustomersVoiceFile
                if (!Convert.IsDBNull(this.Customers.CustomersVoiceFile.Upload.DbValue)) {
                    // The link is ew_UploadPathEx(false, UploadPath) followed by the file name.
                    // The name comes from ViewValue when ew_NotEmpty accepts it and otherwise from
                    // CurrentValue. ViewValue here is the lowercased Upload.DbValue, so with a
                    // non-empty stored name the link carries the lowercased name.
                    this.Customers.CustomersVoiceFile.HrefValue = ew_UploadPathEx(false, this.Customers.CustomersVoiceFile.UploadPath) + ((ew_NotEmpty(this.Customers.CustomersVoiceFile.ViewValue)) ? Convert.ToString(this.Customers.CustomersVoiceFile.ViewValue) : Convert.ToString(this.Customers.CustomersVoiceFile.CurrentValue));
                    // When Customers.Export is non-empty, the link is passed through
                    // ew_ConvertFullUrl. During normal page display it stays as built above.
                    if (Customers.Export != "")
                        this.Customers.CustomersVoiceFile.HrefValue = ew_ConvertFullUrl(Convert.ToString(this.Customers.CustomersVoiceFile.HrefValue));
                } else {
                    this.Customers.CustomersVoiceFile.HrefValue = "";
                }
                this.Customers.CustomersVoiceFile.TooltipValue = "";

                // CustomersVoiceFile2
                if (!Convert.IsDBNull(this.Customers.CustomersVoiceFile2.Upload.DbValue)) {
                    // Same link construction for the second voice file, using its own UploadPath,
                    // ViewValue and CurrentValue.
                    this.Customers.CustomersVoiceFile2.HrefValue = ew_UploadPathEx(false, this.Customers.CustomersVoiceFile2.UploadPath) + ((ew_NotEmpty(this.Customers.CustomersVoiceFile2.ViewValue)) ? Convert.ToString(this.Customers.CustomersVoiceFile2.ViewValue) : Convert.ToString(this.Customers.CustomersVoiceFile2.CurrentValue));
                    if (Customers.Export != "")
                        this.Customers.CustomersVoiceFile2.HrefValue = ew_ConvertFullUrl(Convert.ToString(this.Customers.CustomersVoiceFile2.HrefValue));
                } else {
                    this.Customers.CustomersVoiceFile2.HrefValue = "";
                }
                this.Customers.CustomersVoiceFile2.TooltipValue = "";

                // CustomersBookDate
                this.Customers.CustomersBookDate.HrefValue = "";
                this.Customers.CustomersBookDate.TooltipValue = "";

                // CustomersPhoneNumber
                if (!Convert.IsDBNull(this.Customers.CustomersID.CurrentValue)) {
                    // The phone number's link target is the record's ID as text: the ID's
                    // ViewValue when ew_NotEmpty accepts it, otherwise its CurrentValue. For ID
                    // 42, HrefValue becomes "42". The guard tests CustomersID.CurrentValue, so a
                    // row without an ID gets no link even when the phone number is filled.
                    this.Customers.CustomersPhoneNumber.HrefValue = (ew_NotEmpty(this.Customers.CustomersID.ViewValue)) ? Convert.ToString(this.Customers.CustomersID.ViewValue) : Convert.ToString(this.Customers.CustomersID.CurrentValue);
                    if (Customers.Export != "")
                        this.Customers.CustomersPhoneNumber.HrefValue = ew_ConvertFullUrl(Convert.ToString(this.Customers.CustomersPhoneNumber.HrefValue));
                } else {
                    this.Customers.CustomersPhoneNumber.HrefValue = "";
                }
                this.Customers.CustomersPhoneNumber.TooltipValue = "";

                // CustomersGender
                this.Customers.CustomersGender.HrefValue = "";
                this.Customers.CustomersGender.TooltipValue = "";

                // CustomersTitle
                this.Customers.CustomersTitle.HrefValue = "";
                this.Customers.CustomersTitle.TooltipValue = "";

                // CustomersFirstname
                if (!Convert.IsDBNull(this.Customers.CustomersID.CurrentValue)) {
                    // First and last name get the same ID-based link as the phone number, with the
                    // same export conversion. The three blocks differ only in the field they write
                    // to.
                    this.Customers.CustomersFirstname.HrefValue = (ew_NotEmpty(this.Customers.CustomersID.ViewValue)) ? Convert.ToString(this.Customers.CustomersID.ViewValue) : Convert.ToString(this.Customers.CustomersID.CurrentValue);
                    if (Customers.Export != "")
                        this.Customers.CustomersFirstname.HrefValue = ew_ConvertFullUrl(Convert.ToString(this.Customers.CustomersFirstname.HrefValue));
                } else {
                    this.Customers.CustomersFirstname.HrefValue = "";
                }
                this.Customers.CustomersFirstname.TooltipValue = "";

                // CustomersLastname
                if (!Convert.IsDBNull(this.Customers.CustomersID.CurrentValue)) {
                    this.Customers.CustomersLastname.HrefValue = (ew_NotEmpty(this.Customers.CustomersID.ViewValue)) ? Convert.ToString(this.Customers.CustomersID.ViewValue) : Convert.ToString(this.Customers.CustomersID.CurrentValue);
                    if (Customers.Export != "")
                        this.Customers.CustomersLastname.HrefValue = ew_ConvertFullUrl(Convert.ToString(this.Customers.CustomersLastname.HrefValue));
                } else {
                    this.Customers.CustomersLastname.HrefValue = "";
                }
                this.Customers.CustomersLastname.TooltipValue = "";

                // CustomersBirthDate
                this.Customers.CustomersBirthDate.HrefValue = "";
                this.Customers.CustomersBirthDate.TooltipValue = "";

                // CustomersStreet
                this.Customers.CustomersStreet.HrefValue = "";
                this.Customers.CustomersStreet.TooltipValue = "";

                // CustomersZipCode
                this.Customers.CustomersZipCode.HrefValue = "";
                this.Customers.CustomersZipCode.TooltipValue = "";

                // CustomersState
                this.Customers.CustomersState.HrefValue = "";
                this.Customers.CustomersState.TooltipValue = "";

                // CustomersCountry
                this.Customers.CustomersCountry.HrefValue = "";
                this.Customers.CustomersCountry.TooltipValue = "";

                // CustomersAreaCode
                this.Customers.CustomersAreaCode.HrefValue = "";
                this.Customers.CustomersAreaCode.TooltipValue = "";

                // CustomersPhone
                this.Customers.CustomersPhone.HrefValue = "";
                this.Customers.CustomersPhone.TooltipValue = "";

                // CustomersLotto
                this.Customers.CustomersLotto.HrefValue = "";
                this.Customers.CustomersLotto.TooltipValue = "";

                // CustomersEmail
                this.Customers.CustomersEmail.HrefValue = "";
                this.Customers.CustomersEmail.TooltipValue = "";

                // CustomersPass
                this.Customers.CustomersPass.HrefValue = "";
                this.Customers.CustomersPass.TooltipValue = "";

                // CustomersBankName
                this.Customers.CustomersBankName.HrefValue = "";
                this.Customers.CustomersBankName.TooltipValue = "";

                // CustomersBankCode
                this.Customers.CustomersBankCode.HrefValue = "";
                this.Customers.CustomersBankCode.TooltipValue = "";

                // CustomersAccountNumber
                this.Customers.CustomersAccountNumber.HrefValue = "";
                this.Customers.CustomersAccountNumber.TooltipValue = "";

                // CustomersAccountOwner
                this.Customers.CustomersAccountOwner.HrefValue = "";
                this.Customers.CustomersAccountOwner.TooltipValue = "";

                // CustomersPayAmount
                this.Customers.CustomersPayAmount.HrefValue = "";
                this.Customers.CustomersPayAmount.TooltipValue = "";

                // CustomersPayMonthPeriod
                this.Customers.CustomersPayMonthPeriod.HrefValue = "";
                this.Customers.CustomersPayMonthPeriod.TooltipValue = "";

                // CustomersIDNumber
                this.Customers.CustomersIDNumber.HrefValue = "";
                this.Customers.CustomersIDNumber.TooltipValue = "";

                // CustomersIDCity
                this.Customers.CustomersIDCity.HrefValue = "";
                this.Customers.CustomersIDCity.TooltipValue = "";

                // CustomersIDDate
                this.Customers.CustomersIDDate.HrefValue = "";
                this.Customers.CustomersIDDate.TooltipValue = "";

                // CustomersHasDog
                this.Customers.CustomersHasDog.HrefValue = "";
                this.Customers.CustomersHasDog.TooltipValue = "";

                // CustomersDogsName
                this.Customers.CustomersDogsName.HrefValue = "";
                this.Customers.CustomersDogsName.TooltipValue = "";

                // CustomersCancelDate
                this.Customers.CustomersCancelDate.HrefValue = "";
                this.Customers.CustomersCancelDate.TooltipValue = "";

                // CustomersBankOK
                this.Customers.CustomersBankOK.HrefValue = "";
                this.Customers.CustomersBankOK.TooltipValue = "";

                // CustomersAddedDate
                this.Customers.CustomersAddedDate.HrefValue = "";
                this.Customers.CustomersAddedDate.TooltipValue = "";

                // CustomersOpenedBy
                this.Customers.CustomersOpenedBy.HrefValue = "";
                this.Customers.CustomersOpenedBy.TooltipValue = "";

                // CustomersOpenDateTime
                this.Customers.CustomersOpenDateTime.HrefValue = "";
                this.Customers.CustomersOpenDateTime.TooltipValue = "";

                // CustomersModifiedDateTime
                this.Customers.CustomersModifiedDateTime.HrefValue = "";
                this.Customers.CustomersModifiedDateTime.TooltipValue = "";

                // CustomersModifiedBy
                this.Customers.CustomersModifiedBy.HrefValue = "";
                this.Customers.CustomersModifiedBy.TooltipValue = "";

                // CustomersLastIP
                this.Customers.CustomersLastIP.HrefValue = "";
                this.Customers.CustomersLastIP.TooltipValue = "";

                // CustomersIsLocked
                this.Customers.CustomersIsLocked.HrefValue = "";
                this.Customers.CustomersIsLocked.TooltipValue = "";

                // CustomersArchive
                this.Customers.CustomersArchive.HrefValue = "";
                this.Customers.CustomersArchive.TooltipValue = "";

                // CustomersWashed
                this.Customers.CustomersWashed.HrefValue = "";
                this.Customers.CustomersWashed.TooltipValue = "";

                // CustomersCCAdmin
                this.Customers.CustomersCCAdmin.HrefValue = "";
                this.Customers.CustomersCCAdmin.TooltipValue = "";
            } else if (Customers.RowType == EW_ROWTYPE_SEARCH) { // Search row
                // CustomersID

                Customers.CustomersID.EditCustomAttributes = "";
                // The search branch prepares form input values rather than display values.
                // Text-like fields get their AdvancedSearch.SearchValue HTML-encoded through
                // ew_HtmlEncode into EditValue. Code fields get a fixed option list instead.
                // Product, campaign, both agent fields, creator and modifier only have
                // EditCustomAttributes cleared, so this method leaves their EditValue as it was.
                Customers.CustomersID.EditValue = ew_HtmlEncode(Customers.CustomersID.AdvancedSearch.SearchValue);

                // CustomersCallType
                this.Customers.CustomersCallType.EditCustomAttributes = "";
                // When the call type has a SessionValue, it overwrites the field's
                // AdvancedSearch.SearchValue. The label is then looked up from CurrentValue rather
                // than from SessionValue, using the same CallTypes query and raw-ID fallback as
                // the view branch.
                if (ew_NotEmpty(this.Customers.CustomersCallType.SessionValue)) {
                    this.Customers.CustomersCallType.AdvancedSearch.SearchValue = this.Customers.CustomersCallType.SessionValue;
                    // If CurrentValue is empty while SessionValue is set, ViewValue becomes DBNull
                    // and then the empty string after uppercasing. When SessionValue is empty,
                    // none of this runs, and SearchValue and ViewValue keep whatever they already
                    // held.
                    if (ew_NotEmpty(this.Customers.CustomersCallType.CurrentValue)) {
                        sFilterWrk = "[CallTypesID] = " + ew_AdjustSql(this.Customers.CustomersCallType.CurrentValue);
                        sSqlWrk = "SELECT [CallTypesType] FROM [CallTypes]";
                        sWhereWrk = "";
                        if (!(string.IsNullOrEmpty(sFilterWrk))) {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (!(string.IsNullOrEmpty(sWhereWrk))) sSqlWrk += " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [CallTypesID] Asc";
                        // As in the view branch, the reader opened here is closed on both the
                        // found and the not-found path before the call center block opens its own.
                        drWrk = Conn.GetTempDataReader(sSqlWrk);
                        if (drWrk.Read()) {
                            this.Customers.CustomersCallType.ViewValue = drWrk["CallTypesType"];
                        } else {
                            this.Customers.CustomersCallType.ViewValue = this.Customers.CustomersCallType.CurrentValue;
                        }
                        Conn.CloseTempDataReader();
                    } else {
                        this.Customers.CustomersCallType.ViewValue = System.DBNull.Value;
                    }
                    this.Customers.CustomersCallType.ViewValue = Convert.ToString(this.Customers.CustomersCallType.ViewValue).ToUpper();
                    this.Customers.CustomersCallType.CssStyle = "";
                    this.Customers.CustomersCallType.CssClass = "";
                    this.Customers.CustomersCallType.ViewCustomAttributes = "";
                }

                // CustomersCallcenter
                this.Customers.CustomersCallcenter.EditCustomAttributes = "";
                if (ew_NotEmpty(this.Customers.CustomersCallcenter.SessionValue)) {
                    // The call center follows the same SessionValue override and CurrentValue
                    // lookup as the call type, against the Callcenters table and ordered by name.
                    this.Customers.CustomersCallcenter.AdvancedSearch.SearchValue = this.Customers.CustomersCallcenter.SessionValue;
                    if (ew_NotEmpty(this.Customers.CustomersCallcenter.CurrentValue)) {
                        sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(this.Customers.CustomersCallcenter.CurrentValue);
                        sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
                        sWhereWrk = "";
                        if (!(string.IsNullOrEmpty(sFilterWrk))) {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (!(string.IsNullOrEmpty(sWhereWrk))) sSqlWrk += " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [CallcentersName] Asc";
                        drWrk = Conn.GetTempDataReader(sSqlWrk);
                        if (drWrk.Read()) {
                            this.Customers.CustomersCallcenter.ViewValue = drWrk["CallcentersName"];
                        } else {
                            this.Customers.CustomersCallcenter.ViewValue = this.Customers.CustomersCallcenter.CurrentValue;
                        }
                        Conn.CloseTempDataReader();
                    } else {
                        this.Customers.CustomersCallcenter.ViewValue = System.DBNull.Value;
                    }
                    this.Customers.CustomersCallcenter.ViewValue = Convert.ToString(this.Customers.CustomersCallcenter.ViewValue).ToUpper();
                    this.Customers.CustomersCallcenter.CssStyle = "";
                    this.Customers.CustomersCallcenter.CssClass = "";
                    this.Customers.CustomersCallcenter.ViewCustomAttributes = "";
                }

                // CustomersProduct
                this.Customers.CustomersProduct.EditCustomAttributes = "";

                // CustomersCampaign
                this.Customers.CustomersCampaign.EditCustomAttributes = "";

                // CustomersOrigin
                this.Customers.CustomersOrigin.EditCustomAttributes = "";
                // Origin is a free-text search input encoded from SearchValue; no lookup is done
                // for it in either branch.
                Customers.CustomersOrigin.EditValue = ew_HtmlEncode(Customers.CustomersOrigin.AdvancedSearch.SearchValue);

                // CustomersAGAgent
                this.Customers.CustomersAGAgent.EditCustomAttributes = "";

                // CustomersAGCallDate
                this.Customers.CustomersAGCallDate.EditCustomAttributes = "";
                // Date and time columns take two search inputs. EditValue comes from SearchValue
                // and EditValue2 from SearchValue2, each encoded separately. Every date and time
                // column below assigns this pair in the same order.
                Customers.CustomersAGCallDate.EditValue = ew_HtmlEncode(Customers.CustomersAGCallDate.AdvancedSearch.SearchValue);
                this.Customers.CustomersAGCallDate.EditCustomAttributes = "";
                Customers.CustomersAGCallDate.EditValue2 = ew_HtmlEncode(Customers.CustomersAGCallDate.AdvancedSearch.SearchValue2);

                // CustomersAGCallTime
                this.Customers.CustomersAGCallTime.EditCustomAttributes = "";
                Customers.CustomersAGCallTime.EditValue = ew_HtmlEncode(Customers.CustomersAGCallTime.AdvancedSearch.SearchValue);
                this.Customers.CustomersAGCallTime.EditCustomAttributes = "";
                Customers.CustomersAGCallTime.EditValue2 = ew_HtmlEncode(Customers.CustomersAGCallTime.AdvancedSearch.SearchValue2);

                // CustomersAGResult
                this.Customers.CustomersAGResult.EditCustomAttributes = "";
                // Code fields get an option list: an ArrayList whose entries are OrderedDictionary
                // objects, with key "0" holding the stored code and key "1" the label. A fresh
                // OrderedDictionary is created for each entry, because adding "0" a second time to
                // the same one would throw; OrderedDictionary rejects duplicate keys. The finished
                // list replaces EditValue.
                alwrk = new System.Collections.ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                // The AG list offers codes 0 to 5 in order. Code 0 is labelled Frei here, while
                // the view branch renders it as a space entity. A code added to the view switch is
                // not offered in this list unless an entry is added here too.
                odwrk.Add("0", "0");
                odwrk.Add("1", "Frei");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "AG-OK");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "2");
                odwrk.Add("1", "AG-NE");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "3");
                odwrk.Add("1", "AG-KI");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "4");
                odwrk.Add("1", "AG-FN");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "5");
                odwrk.Add("1", "AG-WV");
                alwrk.Add(odwrk);
                this.Customers.CustomersAGResult.EditValue = alwrk;

                // CustomersAGAgainDate
                this.Customers.CustomersAGAgainDate.EditCustomAttributes = "";
                Customers.CustomersAGAgainDate.EditValue = ew_HtmlEncode(Customers.CustomersAGAgainDate.AdvancedSearch.SearchValue);
                this.Customers.CustomersAGAgainDate.EditCustomAttributes = "";
                Customers.CustomersAGAgainDate.EditValue2 = ew_HtmlEncode(Customers.CustomersAGAgainDate.AdvancedSearch.SearchValue2);

                // CustomersAGAgainTime
                this.Customers.CustomersAGAgainTime.EditCustomAttributes = "";
                Customers.CustomersAGAgainTime.EditValue = ew_HtmlEncode(Customers.CustomersAGAgainTime.AdvancedSearch.SearchValue);
                this.Customers.CustomersAGAgainTime.EditCustomAttributes = "";
                Customers.CustomersAGAgainTime.EditValue2 = ew_HtmlEncode(Customers.CustomersAGAgainTime.AdvancedSearch.SearchValue2);

                // CustomersAGRemarks
                this.Customers.CustomersAGRemarks.EditCustomAttributes = "";
                // Remarks search inputs are encoded from SearchValue only; the text columns have
                // no second search value, unlike the date and time columns.
                Customers.CustomersAGRemarks.EditValue = ew_HtmlEncode(Customers.CustomersAGRemarks.AdvancedSearch.SearchValue);

                // CustomersQCAgent
                this.Customers.CustomersQCAgent.EditCustomAttributes = "";

                // CustomersQCCallDate
                this.Customers.CustomersQCCallDate.EditCustomAttributes = "";
                Customers.CustomersQCCallDate.EditValue = ew_HtmlEncode(Customers.CustomersQCCallDate.AdvancedSearch.SearchValue);
                this.Customers.CustomersQCCallDate.EditCustomAttributes = "";
                Customers.CustomersQCCallDate.EditValue2 = ew_HtmlEncode(Customers.CustomersQCCallDate.AdvancedSearch.SearchValue2);

                // CustomersQCCallTime
                this.Customers.CustomersQCCallTime.EditCustomAttributes = "";
                Customers.CustomersQCCallTime.EditValue = ew_HtmlEncode(Customers.CustomersQCCallTime.AdvancedSearch.SearchValue);
                this.Customers.CustomersQCCallTime.EditCustomAttributes = "";
                Customers.CustomersQCCallTime.EditValue2 = ew_HtmlEncode(Customers.CustomersQCCallTime.AdvancedSearch.SearchValue2);

                // CustomersQCResult
                this.Customers.CustomersQCResult.EditCustomAttributes = "";
                // The QC list has the same six codes as the QC view switch. Its labels for codes 1
                // to 5 equal the alt texts of the matching images.
                alwrk = new System.Collections.ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "0");
                odwrk.Add("1", "Frei");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "QC-OK");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "2");
                odwrk.Add("1", "QC-NE");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "3");
                odwrk.Add("1", "QC-ST");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "4");
                odwrk.Add("1", "QC-WV");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "5");
                odwrk.Add("1", "QC-EV");
                alwrk.Add(odwrk);
                this.Customers.CustomersQCResult.EditValue = alwrk;

                // CustomersQCAgainDate
                this.Customers.CustomersQCAgainDate.EditCustomAttributes = "";
                Customers.CustomersQCAgainDate.EditValue = ew_HtmlEncode(Customers.CustomersQCAgainDate.AdvancedSearch.SearchValue);
                this.Customers.CustomersQCAgainDate.EditCustomAttributes = "";
                Customers.CustomersQCAgainDate.EditValue2 = ew_HtmlEncode(Customers.CustomersQCAgainDate.AdvancedSearch.SearchValue2);

                // CustomersQCAgainTime
                this.Customers.CustomersQCAgainTime.EditCustomAttributes = "";
                Customers.CustomersQCAgainTime.EditValue = ew_HtmlEncode(Customers.CustomersQCAgainTime.AdvancedSearch.SearchValue);
                this.Customers.CustomersQCAgainTime.EditCustomAttributes = "";
                Customers.CustomersQCAgainTime.EditValue2 = ew_HtmlEncode(Customers.CustomersQCAgainTime.AdvancedSearch.SearchValue2);

                // CustomersQCRemarks
                this.Customers.CustomersQCRemarks.EditCustomAttributes = "";
                Customers.CustomersQCRemarks.EditValue = ew_HtmlEncode(Customers.CustomersQCRemarks.AdvancedSearch.SearchValue);

                // CustomersVoiceFile
                this.Customers.CustomersVoiceFile.EditCustomAttributes = "";
                // In a search row, the voice file columns take EditValue from Upload.DbValue, with
                // DBNull replaced by an empty string, rather than from an AdvancedSearch value.
                if (!Convert.IsDBNull(this.Customers.CustomersVoiceFile.Upload.DbValue)) {
                    this.Customers.CustomersVoiceFile.EditValue = this.Customers.CustomersVoiceFile.Upload.DbValue;
                } else {
                    this.Customers.CustomersVoiceFile.EditValue = "";
                }

                // CustomersVoiceFile2
                this.Customers.CustomersVoiceFile2.EditCustomAttributes = "";
                if (!Convert.IsDBNull(this.Customers.CustomersVoiceFile2.Upload.DbValue)) {
                    this.Customers.CustomersVoiceFile2.EditValue = this.Customers.CustomersVoiceFile2.Upload.DbValue;
                } else {
                    this.Customers.CustomersVoiceFile2.EditValue = "";
                }

                // CustomersBookDate
                this.Customers.CustomersBookDate.EditCustomAttributes = "";
                Customers.CustomersBookDate.EditValue = ew_HtmlEncode(Customers.CustomersBookDate.AdvancedSearch.SearchValue);
                this.Customers.CustomersBookDate.EditCustomAttributes = "";
                Customers.CustomersBookDate.EditValue2 = ew_HtmlEncode(Customers.CustomersBookDate.AdvancedSearch.SearchValue2);

                // CustomersPhoneNumber
                this.Customers.CustomersPhoneNumber.EditCustomAttributes = "";
                // The phone number search input is encoded from SearchValue like the other plain
                // text columns; the ID-based link from the view branch plays no part here.
                Customers.CustomersPhoneNumber.EditValue = ew_HtmlEncode(Customers.CustomersPhoneNumber.AdvancedSearch.SearchValue);

                // CustomersGender
                this.Customers.CustomersGender.EditCustomAttributes = "";
                // The gender list is built with the three codes first, and the blank entry is
                // inserted at index 0 afterwards. That gives four entries: "" with
                // Language.Phrase("PleaseSelect"), then 1 Herr, 2 Frau, 3 Firma. Insert shifts the
                // existing entries along, so their relative order is unchanged.
                alwrk = new System.Collections.ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "Herr");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "2");
                odwrk.Add("1", "Frau");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "3");
                odwrk.Add("1", "Firma");
                alwrk.Add(odwrk);
                ((System.Collections.ArrayList) alwrk).Insert(0, new System.Collections.Specialized.OrderedDictionary());
                ((System.Collections.Specialized.OrderedDictionary) ((System.Collections.ArrayList) alwrk)[0]).Add("0", "");
                ((System.Collections.Specialized.OrderedDictionary) ((System.Collections.ArrayList) alwrk)[0]).Add("1", Language.Phrase("PleaseSelect"));
                // Only the gender and month period lists get a leading blank entry. The result,
                // status and flag lists start directly with their first code.
                this.Customers.CustomersGender.EditValue = alwrk;

                // CustomersTitle
                this.Customers.CustomersTitle.EditCustomAttributes = "";
                Customers.CustomersTitle.EditValue = ew_HtmlEncode(Customers.CustomersTitle.AdvancedSearch.SearchValue);

                // CustomersFirstname
                this.Customers.CustomersFirstname.EditCustomAttributes = "";
                Customers.CustomersFirstname.EditValue = ew_HtmlEncode(Customers.CustomersFirstname.AdvancedSearch.SearchValue);

                // CustomersLastname
                this.Customers.CustomersLastname.EditCustomAttributes = "";
                Customers.CustomersLastname.EditValue = ew_HtmlEncode(Customers.CustomersLastname.AdvancedSearch.SearchValue);

                // CustomersBirthDate
                this.Customers.CustomersBirthDate.EditCustomAttributes = "";
                Customers.CustomersBirthDate.EditValue = ew_HtmlEncode(Customers.CustomersBirthDate.AdvancedSearch.SearchValue);
                this.Customers.CustomersBirthDate.EditCustomAttributes = "";
                Customers.CustomersBirthDate.EditValue2 = ew_HtmlEncode(Customers.CustomersBirthDate.AdvancedSearch.SearchValue2);

                // CustomersStreet
                this.Customers.CustomersStreet.EditCustomAttributes = "";
                Customers.CustomersStreet.EditValue = ew_HtmlEncode(Customers.CustomersStreet.AdvancedSearch.SearchValue);

                // CustomersZipCode
                this.Customers.CustomersZipCode.EditCustomAttributes = "";
                Customers.CustomersZipCode.EditValue = ew_HtmlEncode(Customers.CustomersZipCode.AdvancedSearch.SearchValue);

                // CustomersState
                this.Customers.CustomersState.EditCustomAttributes = "";
                Customers.CustomersState.EditValue = ew_HtmlEncode(Customers.CustomersState.AdvancedSearch.SearchValue);

                // CustomersCountry
                this.Customers.CustomersCountry.EditCustomAttributes = "";
                Customers.CustomersCountry.EditValue = ew_HtmlEncode(Customers.CustomersCountry.AdvancedSearch.SearchValue);

                // CustomersAreaCode
                this.Customers.CustomersAreaCode.EditCustomAttributes = "";
                Customers.CustomersAreaCode.EditValue = ew_HtmlEncode(Customers.CustomersAreaCode.AdvancedSearch.SearchValue);

                // CustomersPhone
                this.Customers.CustomersPhone.EditCustomAttributes = "";
                Customers.CustomersPhone.EditValue = ew_HtmlEncode(Customers.CustomersPhone.AdvancedSearch.SearchValue);

                // CustomersLotto
                this.Customers.CustomersLotto.EditCustomAttributes = "";
                Customers.CustomersLotto.EditValue = ew_HtmlEncode(Customers.CustomersLotto.AdvancedSearch.SearchValue);

                // CustomersEmail
                this.Customers.CustomersEmail.EditCustomAttributes = "";
                Customers.CustomersEmail.EditValue = ew_HtmlEncode(Customers.CustomersEmail.AdvancedSearch.SearchValue);

                // CustomersPass
                this.Customers.CustomersPass.EditCustomAttributes = "";
                Customers.CustomersPass.EditValue = ew_HtmlEncode(Customers.CustomersPass.AdvancedSearch.SearchValue);

                // CustomersBankName
                this.Customers.CustomersBankName.EditCustomAttributes = "";
                Customers.CustomersBankName.EditValue = ew_HtmlEncode(Customers.CustomersBankName.AdvancedSearch.SearchValue);

                // CustomersBankCode
                this.Customers.CustomersBankCode.EditCustomAttributes = "";
                Customers.CustomersBankCode.EditValue = ew_HtmlEncode(Customers.CustomersBankCode.AdvancedSearch.SearchValue);

                // CustomersAccountNumber
                this.Customers.CustomersAccountNumber.EditCustomAttributes = "";
                Customers.CustomersAccountNumber.EditValue = ew_HtmlEncode(Customers.CustomersAccountNumber.AdvancedSearch.SearchValue);

                // CustomersAccountOwner
                this.Customers.CustomersAccountOwner.EditCustomAttributes = "";
                Customers.CustomersAccountOwner.EditValue = ew_HtmlEncode(Customers.CustomersAccountOwner.AdvancedSearch.SearchValue);

                // CustomersPayAmount
                this.Customers.CustomersPayAmount.EditCustomAttributes = "";
                Customers.CustomersPayAmount.EditValue = ew_HtmlEncode(Customers.CustomersPayAmount.AdvancedSearch.SearchValue);

                // CustomersPayMonthPeriod
                this.Customers.CustomersPayMonthPeriod.EditCustomAttributes = "";
                // Month period offers codes 1 to 12 with identical labels, matching the view
                // switch. After the blank entry is inserted at index 0, the list holds 13 entries,
                // so the entry for code n sits at index n.
                alwrk = new System.Collections.ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "1");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "2");
                odwrk.Add("1", "2");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "3");
                odwrk.Add("1", "3");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "4");
                odwrk.Add("1", "4");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "5");
                odwrk.Add("1", "5");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "6");
                odwrk.Add("1", "6");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "7");
                odwrk.Add("1", "7");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "8");
                odwrk.Add("1", "8");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "9");
                odwrk.Add("1", "9");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "10");
                odwrk.Add("1", "10");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "11");
                odwrk.Add("1", "11");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "12");
                odwrk.Add("1", "12");
                alwrk.Add(odwrk);
                ((System.Collections.ArrayList) alwrk).Insert(0, new System.Collections.Specialized.OrderedDictionary());
                ((System.Collections.Specialized.OrderedDictionary) ((System.Collections.ArrayList) alwrk)[0]).Add("0", "");
                ((System.Collections.Specialized.OrderedDictionary) ((System.Collections.ArrayList) alwrk)[0]).Add("1", Language.Phrase("PleaseSelect"));
                this.Customers.CustomersPayMonthPeriod.EditValue = alwrk;

                // CustomersIDNumber
                this.Customers.CustomersIDNumber.EditCustomAttributes = "";
                Customers.CustomersIDNumber.EditValue = ew_HtmlEncode(Customers.CustomersIDNumber.AdvancedSearch.SearchValue);

                // CustomersIDCity
                this.Customers.CustomersIDCity.EditCustomAttributes = "";
                Customers.CustomersIDCity.EditValue = ew_HtmlEncode(Customers.CustomersIDCity.AdvancedSearch.SearchValue);

                // CustomersIDDate
                this.Customers.CustomersIDDate.EditCustomAttributes = "";
                Customers.CustomersIDDate.EditValue = ew_HtmlEncode(Customers.CustomersIDDate.AdvancedSearch.SearchValue);
                this.Customers.CustomersIDDate.EditCustomAttributes = "";
                Customers.CustomersIDDate.EditValue2 = ew_HtmlEncode(Customers.CustomersIDDate.AdvancedSearch.SearchValue2);

                // CustomersHasDog
                this.Customers.CustomersHasDog.EditCustomAttributes = "";
                // Flag lists put "1" with "+" before "0" with "-" and have no blank entry. A row
                // whose flag is DBNull shows "-" in the view branch, while this list offers only
                // the codes 1 and 0.
                alwrk = new System.Collections.ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "+");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "0");
                odwrk.Add("1", "-");
                alwrk.Add(odwrk);
                this.Customers.CustomersHasDog.EditValue = alwrk;

                // CustomersDogsName
                this.Customers.CustomersDogsName.EditCustomAttributes = "";
                Customers.CustomersDogsName.EditValue = ew_HtmlEncode(Customers.CustomersDogsName.AdvancedSearch.SearchValue);

                // CustomersCancelDate
                this.Customers.CustomersCancelDate.EditCustomAttributes = "";
                Customers.CustomersCancelDate.EditValue = ew_HtmlEncode(Customers.CustomersCancelDate.AdvancedSearch.SearchValue);
                this.Customers.CustomersCancelDate.EditCustomAttributes = "";
                Customers.CustomersCancelDate.EditValue2 = ew_HtmlEncode(Customers.CustomersCancelDate.AdvancedSearch.SearchValue2);

                // CustomersBankOK
                this.Customers.CustomersBankOK.EditCustomAttributes = "";
                // Bank status offers codes 0 to 5. Code 0 is labelled Frei, the same label code 0
                // carries in the AG and QC result lists.
                alwrk = new System.Collections.ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "0");
                odwrk.Add("1", "Frei");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "Bank-OK");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "2");
                odwrk.Add("1", "Post-WDR");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "3");
                odwrk.Add("1", "Bank-WDR");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "4");
                odwrk.Add("1", "Bank-RLS");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "5");
                odwrk.Add("1", "Blacklist");
                alwrk.Add(odwrk);
                this.Customers.CustomersBankOK.EditValue = alwrk;

                // CustomersAddedDate
                this.Customers.CustomersAddedDate.EditCustomAttributes = "";
                Customers.CustomersAddedDate.EditValue = ew_HtmlEncode(Customers.CustomersAddedDate.AdvancedSearch.SearchValue);
                this.Customers.CustomersAddedDate.EditCustomAttributes = "";
                Customers.CustomersAddedDate.EditValue2 = ew_HtmlEncode(Customers.CustomersAddedDate.AdvancedSearch.SearchValue2);

                // CustomersOpenedBy
                this.Customers.CustomersOpenedBy.EditCustomAttributes = "";

                // CustomersOpenDateTime
                this.Customers.CustomersOpenDateTime.EditCustomAttributes = "";
                Customers.CustomersOpenDateTime.EditValue = ew_HtmlEncode(Customers.CustomersOpenDateTime.AdvancedSearch.SearchValue);
                this.Customers.CustomersOpenDateTime.EditCustomAttributes = "";
                Customers.CustomersOpenDateTime.EditValue2 = ew_HtmlEncode(Customers.CustomersOpenDateTime.AdvancedSearch.SearchValue2);

                // CustomersModifiedDateTime
                this.Customers.CustomersModifiedDateTime.EditCustomAttributes = "";
                Customers.CustomersModifiedDateTime.EditValue = ew_HtmlEncode(Customers.CustomersModifiedDateTime.AdvancedSearch.SearchValue);
                this.Customers.CustomersModifiedDateTime.EditCustomAttributes = "";
                Customers.CustomersModifiedDateTime.EditValue2 = ew_HtmlEncode(Customers.CustomersModifiedDateTime.AdvancedSearch.SearchValue2);

                // CustomersModifiedBy
                this.Customers.CustomersModifiedBy.EditCustomAttributes = "";

                // CustomersLastIP
                this.Customers.CustomersLastIP.EditCustomAttributes = "";
                Customers.CustomersLastIP.EditValue = ew_HtmlEncode(Customers.CustomersLastIP.AdvancedSearch.SearchValue);

                // CustomersIsLocked
                this.Customers.CustomersIsLocked.EditCustomAttributes = "";
                alwrk = new System.Collections.ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "+");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "0");
                odwrk.Add("1", "-");
                alwrk.Add(odwrk);
                this.Customers.CustomersIsLocked.EditValue = alwrk;

                // CustomersArchive
                this.Customers.CustomersArchive.EditCustomAttributes = "";
                alwrk = new System.Collections.ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "+");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "0");
                odwrk.Add("1", "-");
                alwrk.Add(odwrk);
                this.Customers.CustomersArchive.EditValue = alwrk;

                // CustomersWashed
                this.Customers.CustomersWashed.EditCustomAttributes = "";
                alwrk = new System.Collections.ArrayList();
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "1");
                odwrk.Add("1", "+");
                alwrk.Add(odwrk);
                odwrk = new System.Collections.Specialized.OrderedDictionary();
                odwrk.Add("0", "0");
                odwrk.Add("1", "-");
                alwrk.Add(odwrk);
                this.Customers.CustomersWashed.EditValue = alwrk;

                // CustomersCCAdmin
                this.Customers.CustomersCCAdmin.EditCustomAttributes = "";
                // The call center admin list is loaded only when the user is logged in and
                // Security.IsAdmin() returns false. For admins and for users who are not logged
                // in, this method does not set EditValue at all.
                if (!Security.IsAdmin() && Security.IsLoggedIn()) {
                    sFilterWrk = "";
                    // sFilterWrk is left empty, so no WHERE is added. The statement becomes SELECT
                    // [AdminsID], [AdminsName] FROM [Admins] ORDER BY [AdminsLevel] Asc,
                    // [AdminsName] Asc and returns every Admins row, each carrying both the ID and
                    // the name.
                    sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [Admins]";
                    sWhereWrk = "";
                    if (!(string.IsNullOrEmpty(sFilterWrk))) {
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "(" + sFilterWrk + ")";
                    }
                    if (!(string.IsNullOrEmpty(sWhereWrk))) sSqlWrk += " WHERE " + sWhereWrk;
                    sSqlWrk += " ORDER BY [AdminsLevel] Asc, [AdminsName] Asc";
                    // The Conn.GetRows result itself becomes EditValue, unlike the fixed lists
                    // above, which are built by hand as ArrayLists. No blank entry is added to it.
                    this.Customers.CustomersCCAdmin.EditValue = Conn.GetRows(sSqlWrk);
                }
            }
            // Row_Rendered runs after all values are set, for every row type except
            // EW_ROWTYPE_AGGREGATEINIT. Changes it makes to styling or values are not overwritten
            // later in this method, unlike changes made in Row_Rendering.
            if (Customers.RowType != EW_ROWTYPE_AGGREGATEINIT) 
                Customers.Row_Rendered();
        }
    }
}
