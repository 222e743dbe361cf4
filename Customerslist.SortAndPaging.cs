/*
 * Reads query-string parameters for the customer list page: it restores stored search criteria
 * when the request carries none, applies a new sort column and direction, handles "cmd" commands,
 * and works out which record a page starts at. It also builds each row's option links: edit, two
 * detail lists with hover previews, and a multi-select checkbox. State is shared through the
 * Customers table object (StartRecordNumber, SessionOrderBy, the Sort and SessionValue of each
 * field) and through the page fields lStartRec, lDisplayRecs, lTotalRecs and lRowCnt.
 * SetUpStartRec reads lTotalRecs, so the record total must be known first, and the row-rendering
 * methods read the current row's values from the Customers fields.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.ComponentModel.Design;
using System.Resources;

public partial class Customerslist : XTR7_CallcentermaskeCY, System.Web.SessionState.IRequiresSessionState
{
	public partial class cCustomers_list : XTR7_CallcentermaskeCY.XTR7Page, IDisposable
	{
		// Restore all search parameters
		public void RestoreSearchParms()
		{
			// bRestore starts true, and any non-empty search parameter in the query string turns
			// it false, so stored criteria come back only when the request carries none of them.
			bool bRestore = true;
			// Date fields appear twice, with x_ and y_ prefixes, and a value under either name
			// stops the restore.
			string[] arSearchParms = {
				"x_CustomersID", "x_CustomersCallType", "x_CustomersCallcenter", "x_CustomersProduct",
				"x_CustomersCampaign", "x_CustomersOrigin", "x_CustomersAGAgent", "x_CustomersAGCallDate",
				"y_CustomersAGCallDate", "x_CustomersAGResult", "x_CustomersAGAgainDate", "y_CustomersAGAgainDate",
				"x_CustomersQCAgent", "x_CustomersQCCallDate", "y_CustomersQCCallDate", "x_CustomersQCResult",
				"x_CustomersQCAgainDate", "y_CustomersQCAgainDate", "x_CustomersBookDate", "y_CustomersBookDate",
				"x_CustomersPhoneNumber", "x_CustomersGender", "x_CustomersTitle", "x_CustomersFirstname",
				"x_CustomersLastname", "x_CustomersBirthDate", "y_CustomersBirthDate", "x_CustomersStreet",
				"x_CustomersZipCode", "x_CustomersState", "x_CustomersEmail", "x_CustomersBankName",
				"x_CustomersBankCode", "x_CustomersAccountNumber", "x_CustomersPayAmount", "x_CustomersPayMonthPeriod",
				"x_CustomersIDNumber", "x_CustomersHasDog", "x_CustomersCancelDate", "y_CustomersCancelDate",
				"x_CustomersBankOK", "x_CustomersAddedDate", "y_CustomersAddedDate", "x_CustomersIsLocked",
				"x_CustomersArchive"
			};
			foreach (string sParm in arSearchParms)
			{
				if (XTR7_CallcentermaskeCY.ew_Get(sParm) != "") bRestore = false;
			}
			// The decision is kept in RestoreSearch so later code can see whether the criteria
			// came from storage rather than from this request.
			RestoreSearch = bRestore;
			if (bRestore)
			{
				// Restore advanced search values
				GetSearchParm(Customers.CustomersID);
				GetSearchParm(Customers.CustomersCallType);
				GetSearchParm(Customers.CustomersCallcenter);
				GetSearchParm(Customers.CustomersProduct);
				GetSearchParm(Customers.CustomersCampaign);
				GetSearchParm(Customers.CustomersOrigin);
				GetSearchParm(Customers.CustomersAGAgent);
				GetSearchParm(Customers.CustomersAGCallDate);
				GetSearchParm(Customers.CustomersAGResult);
				GetSearchParm(Customers.CustomersAGAgainDate);
				GetSearchParm(Customers.CustomersQCAgent);
				GetSearchParm(Customers.CustomersQCCallDate);
				GetSearchParm(Customers.CustomersQCResult);
				GetSearchParm(Customers.CustomersQCAgainDate);
				GetSearchParm(Customers.CustomersBookDate);
				GetSearchParm(Customers.CustomersPhoneNumber);
				GetSearchParm(Customers.CustomersGender);
				GetSearchParm(Customers.CustomersTitle);
				GetSearchParm(Customers.CustomersFirstname);
				GetSearchParm(Customers.CustomersLastname);
				GetSearchParm(Customers.CustomersBirthDate);
				GetSearchParm(Customers.CustomersStreet);
				GetSearchParm(Customers.CustomersZipCode);
				GetSearchParm(Customers.CustomersState);
				GetSearchParm(Customers.CustomersEmail);
				GetSearchParm(Customers.CustomersBankName);
				GetSearchParm(Customers.CustomersBankCode);
				GetSearchParm(Customers.CustomersAccountNumber);
				GetSearchParm(Customers.CustomersPayAmount);
				GetSearchParm(Customers.CustomersPayMonthPeriod);
				GetSearchParm(Customers.CustomersIDNumber);
				GetSearchParm(Customers.CustomersHasDog);
				GetSearchParm(Customers.CustomersCancelDate);
				GetSearchParm(Customers.CustomersBankOK);
				GetSearchParm(Customers.CustomersAddedDate);
				GetSearchParm(Customers.CustomersIsLocked);
				GetSearchParm(Customers.CustomersArchive);
			}
		}

		// Set up sort parameters
		public void SetUpSortOrder()
		{
			// Sorting changes only when "order" is present; "ordertype" is read along with it and
			// may be empty.
			if (XTR7_CallcentermaskeCY.ew_Get("order") != "")
			{
				Customers.CurrentOrder = XTR7_CallcentermaskeCY.ew_Get("order");
				Customers.CurrentOrderType = XTR7_CallcentermaskeCY.ew_Get("ordertype");
				// CurrentOrder and CurrentOrderType must be assigned before these calls, because
				// each field is passed to UpdateSort after they are set.
				Customers.UpdateSort(Customers.CustomersID);
				Customers.UpdateSort(Customers.CustomersCallType);
				Customers.UpdateSort(Customers.CustomersCallcenter);
				Customers.UpdateSort(Customers.CustomersProduct);
				Customers.UpdateSort(Customers.CustomersCampaign);
				Customers.UpdateSort(Customers.CustomersOrigin);
				Customers.UpdateSort(Customers.CustomersAGAgent);
				Customers.UpdateSort(Customers.CustomersAGCallDate);
				Customers.UpdateSort(Customers.CustomersAGCallTime);
				Customers.UpdateSort(Customers.CustomersAGResult);
				Customers.UpdateSort(Customers.CustomersAGAgainDate);
				Customers.UpdateSort(Customers.CustomersAGAgainTime);
				Customers.UpdateSort(Customers.CustomersAGRemarks);
				Customers.UpdateSort(Customers.CustomersQCAgent);
				Customers.UpdateSort(Customers.CustomersQCCallDate);
				Customers.UpdateSort(Customers.CustomersQCCallTime);
				Customers.UpdateSort(Customers.CustomersQCResult);
				Customers.UpdateSort(Customers.CustomersQCAgainDate);
				Customers.UpdateSort(Customers.CustomersQCAgainTime);
				Customers.UpdateSort(Customers.CustomersQCRemarks);
				Customers.UpdateSort(Customers.CustomersVoiceFile);
				Customers.UpdateSort(Customers.CustomersVoiceFile2);
				Customers.UpdateSort(Customers.CustomersBookDate);
				Customers.UpdateSort(Customers.CustomersPhoneNumber);
				Customers.UpdateSort(Customers.CustomersGender);
				Customers.UpdateSort(Customers.CustomersTitle);
				Customers.UpdateSort(Customers.CustomersFirstname);
				Customers.UpdateSort(Customers.CustomersLastname);
				Customers.UpdateSort(Customers.CustomersBirthDate);
				Customers.UpdateSort(Customers.CustomersStreet);
				Customers.UpdateSort(Customers.CustomersZipCode);
				Customers.UpdateSort(Customers.CustomersState);
				Customers.UpdateSort(Customers.CustomersCountry);
				Customers.UpdateSort(Customers.CustomersAreaCode);
				Customers.UpdateSort(Customers.CustomersPhone);
				Customers.UpdateSort(Customers.CustomersLotto);
				Customers.UpdateSort(Customers.CustomersEmail);
				Customers.UpdateSort(Customers.CustomersPass);
				Customers.UpdateSort(Customers.CustomersBankName);
				Customers.UpdateSort(Customers.CustomersBankCode);
				Customers.UpdateSort(Customers.CustomersAccountNumber);
				Customers.UpdateSort(Customers.CustomersAccountOwner);
				Customers.UpdateSort(Customers.CustomersPayAmount);
				Customers.UpdateSort(Customers.CustomersPayMonthPeriod);
				Customers.UpdateSort(Customers.CustomersCancelDate);
				Customers.UpdateSort(Customers.CustomersBankOK);
				Customers.UpdateSort(Customers.CustomersHasDog);
				Customers.UpdateSort(Customers.CustomersDogsName);
				Customers.UpdateSort(Customers.CustomersAddedDate);
				Customers.UpdateSort(Customers.CustomersOpenedBy);
				Customers.UpdateSort(Customers.CustomersOpenDateTime);
				Customers.UpdateSort(Customers.CustomersModifiedDateTime);
				Customers.UpdateSort(Customers.CustomersModifiedBy);
				Customers.UpdateSort(Customers.CustomersLastIP);
				Customers.UpdateSort(Customers.CustomersIsLocked);
				Customers.UpdateSort(Customers.CustomersArchive);
				Customers.UpdateSort(Customers.CustomersCCAdmin);
				// A new sort sends the list back to record 1, since an old page offset does not
				// carry over to reordered rows.
				Customers.StartRecordNumber = 1; // Reset start position
			}
		}

		// Load sort order parameters
		public void LoadSortOrder()
		{
			// The order stored in the session wins; the table's SqlOrderBy is copied into the
			// session only when the session holds none.
			string sOrderBy = Customers.SessionOrderBy;
			if (sOrderBy == "" && Customers.SqlOrderBy != "")
			{
				sOrderBy = Customers.SqlOrderBy;
				Customers.SessionOrderBy = sOrderBy;
				// CustomersID.Sort is set to DESC only in this first-time case, when the default
				// order is adopted.
				Customers.CustomersID.Sort = "DESC";
			}
		}

		// Reset command
		public void ResetCmd()
		{
			// The checks below are separate ifs, so "resetall" runs both the search reset and the
			// master/detail reset.
			if (XTR7_CallcentermaskeCY.ew_Get("cmd") != "")
			{
				string sCmd = XTR7_CallcentermaskeCY.ew_Get("cmd");

				// Close open records
				if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "close"))
				{
					// An empty CustomersID takes the all-records message. Otherwise the value goes
					// through Convert.ToInt32, which throws on non-numeric text, and then to
					// CloseOpenRecord.
					if (XTR7_CallcentermaskeCY.ew_Get("CustomersID") == "")
					{
						Message = Language.Phrase("YourRecordsClosed");
						// Both branches set Message before calling Page_Terminate with the current
						// page as the target.
						Page_Terminate(XTR7_CallcentermaskeCY.ew_CurrentPage());
					} else {
						Customers.CloseOpenRecord(Convert.ToInt32(XTR7_CallcentermaskeCY.ew_Get("CustomersID")));
						Message = Language.Phrase("SingleRecordsClosed");
						Page_Terminate(XTR7_CallcentermaskeCY.ew_CurrentPage());
					}
				}

				// Reset search criteria
				if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "reset") || XTR7_CallcentermaskeCY.ew_SameText(sCmd, "resetall"))
				{
					ResetSearchParms();
				}

				// Reset master/detail keys
				if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "resetall"))
				{
					// The master and detail filters are cleared both on the table object and in
					// the page's sDb copies, along with the session values of the Callcenter and
					// CallType fields.
					Customers.CurrentMasterTable = ""; // Clear master table
					Customers.MasterFilter = ""; // Clear master filter
					sDbMasterFilter = "";
					Customers.DetailFilter = ""; // Clear detail filter
					sDbDetailFilter = "";
					Customers.CustomersCallcenter.SessionValue = "";
					Customers.CustomersCallType.SessionValue = "";
				}

				// Reset sorting order
				if (XTR7_CallcentermaskeCY.ew_SameText(sCmd, "resetsort"))
				{
					// "resetsort" empties the session order and every field's Sort. This set
					// includes IDNumber, IDCity, IDDate and Washed, which SetUpSortOrder does not
					// pass to UpdateSort.
					string sOrderBy = "";
					Customers.SessionOrderBy = sOrderBy;
					Customers.CustomersID.Sort = "";
					Customers.CustomersCallType.Sort = "";
					Customers.CustomersCallcenter.Sort = "";
					Customers.CustomersProduct.Sort = "";
					Customers.CustomersCampaign.Sort = "";
					Customers.CustomersOrigin.Sort = "";
					Customers.CustomersAGAgent.Sort = "";
					Customers.CustomersAGCallDate.Sort = "";
					Customers.CustomersAGCallTime.Sort = "";
					Customers.CustomersAGResult.Sort = "";
					Customers.CustomersAGAgainDate.Sort = "";
					Customers.CustomersAGAgainTime.Sort = "";
					Customers.CustomersAGRemarks.Sort = "";
					Customers.CustomersQCAgent.Sort = "";
					Customers.CustomersQCCallDate.Sort = "";
					Customers.CustomersQCCallTime.Sort = "";
					Customers.CustomersQCResult.Sort = "";
					Customers.CustomersQCAgainDate.Sort = "";
					Customers.CustomersQCAgainTime.Sort = "";
					Customers.CustomersQCRemarks.Sort = "";
					Customers.CustomersVoiceFile.Sort = "";
					Customers.CustomersVoiceFile2.Sort = "";
					Customers.CustomersBookDate.Sort = "";
					Customers.CustomersPhoneNumber.Sort = "";
					Customers.CustomersGender.Sort = "";
					Customers.CustomersTitle.Sort = "";
					Customers.CustomersFirstname.Sort = "";
					Customers.CustomersLastname.Sort = "";
					Customers.CustomersBirthDate.Sort = "";
					Customers.CustomersStreet.Sort = "";
					Customers.CustomersZipCode.Sort = "";
					Customers.CustomersState.Sort = "";
					Customers.CustomersCountry.Sort = "";
					Customers.CustomersAreaCode.Sort = "";
					Customers.CustomersPhone.Sort = "";
					Customers.CustomersLotto.Sort = "";
					Customers.CustomersEmail.Sort = "";
					Customers.CustomersPass.Sort = "";
					Customers.CustomersBankName.Sort = "";
					Customers.CustomersBankCode.Sort = "";
					Customers.CustomersAccountNumber.Sort = "";
					Customers.CustomersAccountOwner.Sort = "";
					Customers.CustomersPayAmount.Sort = "";
					Customers.CustomersPayMonthPeriod.Sort = "";
					Customers.CustomersIDNumber.Sort = "";
					Customers.CustomersIDCity.Sort = "";
					Customers.CustomersIDDate.Sort = "";
					Customers.CustomersHasDog.Sort = "";
					Customers.CustomersDogsName.Sort = "";
					Customers.CustomersCancelDate.Sort = "";
					Customers.CustomersBankOK.Sort = "";
					Customers.CustomersAddedDate.Sort = "";
					Customers.CustomersOpenedBy.Sort = "";
					Customers.CustomersOpenDateTime.Sort = "";
					Customers.CustomersModifiedDateTime.Sort = "";
					Customers.CustomersModifiedBy.Sort = "";
					Customers.CustomersLastIP.Sort = "";
					Customers.CustomersIsLocked.Sort = "";
					Customers.CustomersArchive.Sort = "";
					Customers.CustomersWashed.Sort = "";
					Customers.CustomersCCAdmin.Sort = "";
				}

				// Reset start position
				lStartRec = 1;
				Customers.StartRecordNumber = lStartRec;
			}
		}

		// Set up list options
		public void SetupListOptions()
		{
			// Each option is added with nowrap styling, shown according to a permission, and
			// placed on the left.
			ListOptions.Add("edit");
			ListOptions.GetItem("edit").CssStyle = "white-space: nowrap;";
			ListOptions.GetItem("edit").Visible = Security.CanEdit;
			ListOptions.GetItem("edit").OnLeft = true;
			ListOptions.Add("detail_AGCall");
			ListOptions.GetItem("detail_AGCall").CssStyle = "white-space: nowrap;";
			ListOptions.GetItem("detail_AGCall").Visible = Security.AllowList("Customers");
			ListOptions.GetItem("detail_AGCall").OnLeft = true;
			ListOptions.Add("detail_QCCall");
			ListOptions.GetItem("detail_QCCall").CssStyle = "white-space: nowrap;";
			ListOptions.GetItem("detail_QCCall").Visible = Security.AllowList("Customers");
			ListOptions.GetItem("detail_QCCall").OnLeft = true;
			ListOptions.Add("checkbox");
			ListOptions.GetItem("checkbox").CssStyle = "white-space: nowrap;";
			ListOptions.GetItem("checkbox").Visible = Security.CanDelete;
			ListOptions.GetItem("checkbox").OnLeft = true;
			// The checkbox is added last but moved to index 0, so it ends up as the first column.
			ListOptions.MoveItem("checkbox", 0); // Move to first column
			// The header checkbox calls SelectAllKey, which pairs with the per-row key_m boxes
			// built in RenderListOptions.
			ListOptions.GetItem("checkbox").Header = "<input type=\"checkbox\" name=\"key\" id=\"key\" class=\"cyx\" onclick=\"Customers_list.SelectAllKey(this);\" />";
			// ListOptions_Load runs after the defaults above, so it can change them.
			ListOptions_Load();
			// During export, grid add or grid edit, every option is hidden, overriding whatever
			// ListOptions_Load set.
			if (Customers.Export != "" || Customers.CurrentAction == "gridadd" || Customers.CurrentAction == "gridedit")
			{
				ListOptions.HideAllOptions();
			}
		}

		// Render list options
		public void RenderListOptions()
		{
			// LoadDefault runs for each row before any body is filled, so a row that fails a check
			// below keeps the default body rather than the previous row's link.
			ListOptions.LoadDefault();
			XTR7_CallcentermaskeCY.cListOption oListOpt;

			// Edit link
			if (Security.CanEdit && ShowOptionLink() && ListOptions.GetItem("edit").Visible)
			{
				// The edit link is withheld when CustomersQCResult is "1", "3" or "4", unless the
				// current user level is "-1" or "1".
				bool bQCClosed = XTR7_CallcentermaskeCY.ew_SameStr(Customers.CustomersQCResult.CurrentValue, "1") ||
					XTR7_CallcentermaskeCY.ew_SameStr(Customers.CustomersQCResult.CurrentValue, "3") ||
					XTR7_CallcentermaskeCY.ew_SameStr(Customers.CustomersQCResult.CurrentValue, "4");
				bool bAdmin = XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.CurrentUserLevel(), "-1") ||
					XTR7_CallcentermaskeCY.ew_SameStr(XTR7_CallcentermaskeCY.CurrentUserLevel(), "1");
				if (!bQCClosed || bAdmin)
				{
					// The record must also have OpenedBy "0" or equal to the current user's id.
					// For example, OpenedBy "7" shows the link to user 7 but not to user 9.
					if (XTR7_CallcentermaskeCY.ew_SameStr(Customers.CustomersOpenedBy.CurrentValue, "0") ||
						XTR7_CallcentermaskeCY.ew_SameStr(Customers.CustomersOpenedBy.CurrentValue, Convert.ToString(XTR7_CallcentermaskeCY.CurrentUserID())))
					{
						oListOpt = ListOptions.GetItem("edit");
						string sEditCaption = XTR7_CallcentermaskeCY.ew_HtmlEncode(Language.Phrase("EditLink"));
						oListOpt.Body = "<a href=\"" + EditUrl + "\"><img src=\"images/edit.gif\" alt=\"" + sEditCaption +
							"\" title=\"" + sEditCaption + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";
					}
				}
			}

			// Detail link (AGCall)
			if (Security.AllowList("AGCall") && ShowOptionLink())
			{
				oListOpt = ListOptions.GetItem("detail_AGCall");
				// A null caption becomes an empty string, then it is wrapped in a link carrying
				// the URL-encoded CustomersID.
				oListOpt.Body = Language.TablePhrase("AGCall", "TblCaption") ?? "";
				oListOpt.Body = "<a href=\"AGCalllist.aspx?showmaster=Customers&CustomersID=" +
					HttpContext.Current.Server.UrlEncode(Convert.ToString(Customers.CustomersID.CurrentValue)) + "\">" + oListOpt.Body + "</a>";
			}

			// Detail link (QCCall)
			if (Security.AllowList("QCCall") && ShowOptionLink())
			{
				oListOpt = ListOptions.GetItem("detail_QCCall");
				oListOpt.Body = Language.TablePhrase("QCCall", "TblCaption") ?? "";
				oListOpt.Body = "<a href=\"QCCalllist.aspx?showmaster=Customers&CustomersID=" +
					HttpContext.Current.Server.UrlEncode(Convert.ToString(Customers.CustomersID.CurrentValue)) + "\">" + oListOpt.Body + "</a>";
			}

			// Multi-select checkbox
			if (Security.CanDelete && ShowOptionLink() && ListOptions.GetItem("checkbox").Visible)
			{
				// Every row's box shares the name key_m, so the form posts all checked ids under
				// one name. The value is HTML-encoded because it sits inside an attribute.
				ListOptions.GetItem("checkbox").Body = "<input type=\"checkbox\" name=\"key_m\" id=\"key_m\" value=\"" +
					HttpContext.Current.Server.HtmlEncode(Convert.ToString(Customers.CustomersID.CurrentValue)) +
					"\" class=\"cyx\" onclick='ew_ClickMultiCheckbox(this);' />";
			}
			// RenderListOptionsExt runs after the checks above and rewrites both detail bodies
			// without any permission test, so what it produces is what the row shows.
			// ListOptions_Rendered comes last so it sees the final bodies.
			RenderListOptionsExt();
			ListOptions_Rendered();
		}

		// Render detail preview links
		public void RenderListOptionsExt()
		{
			// sLink is a template: %i is replaced by the row counter and %s by the encrypted
			// filter.
			string sLink = "";
			XTR7_CallcentermaskeCY.cListOption oListOpt;

			// Detail preview (AGCall)
			sSqlWrk = "[AGCallCustomer]=" + XTR7_CallcentermaskeCY.ew_AdjustSql(Customers.CustomersID.CurrentValue);
			sSqlWrk = XTR7_CallcentermaskeCY.cTEA.Encrypt(sSqlWrk, "TEA_KEY_PLACEHOLDER");
			sSqlWrk = sSqlWrk.Replace("'", "'");
			oListOpt = ListOptions.GetItem("detail_AGCall");
			oListOpt.Body = Language.TablePhrase("AGCall", "TblCaption") ?? "";
			sLink = " href=\"AGCalllist.aspx?showmaster=Customers&CustomersID=" +
				HttpContext.Current.Server.UrlEncode(Convert.ToString(Customers.CustomersID.CurrentValue)) +
				"\" name=\"ew_Customers_AGCall_DetailLink%i\" id=\"ew_Customers_AGCall_DetailLink%i\" onmouseover=\"ew_AjaxShowDetails(this, 'AGCallpreview.aspx?f=%s')\" onmouseout=\"ew_AjaxHideDetails(this);\"";
			// The row counter makes each anchor's name and id unique. For example, row 3 gives
			// ew_Customers_AGCall_DetailLink3.
			sLink = sLink.Replace("%i", Convert.ToString(lRowCnt));
			sLink = sLink.Replace("%s", sSqlWrk);
			oListOpt.Body = "<a" + sLink + ">" + oListOpt.Body + "</a>";

			// Detail preview (QCCall)
			sSqlWrk = "[QCCallCustomer]=" + XTR7_CallcentermaskeCY.ew_AdjustSql(Customers.CustomersID.CurrentValue);
			sSqlWrk = XTR7_CallcentermaskeCY.cTEA.Encrypt(sSqlWrk, "TEA_KEY_PLACEHOLDER");
			sSqlWrk = sSqlWrk.Replace("'", "'");
			oListOpt = ListOptions.GetItem("detail_QCCall");
			oListOpt.Body = Language.TablePhrase("QCCall", "TblCaption") ?? "";
			sLink = " href=\"QCCalllist.aspx?showmaster=Customers&CustomersID=" +
				HttpContext.Current.Server.UrlEncode(Convert.ToString(Customers.CustomersID.CurrentValue)) +
				"\" name=\"ew_Customers_QCCall_DetailLink%i\" id=\"ew_Customers_QCCall_DetailLink%i\" onmouseover=\"ew_AjaxShowDetails(this, 'QCCallpreview.aspx?f=%s')\" onmouseout=\"ew_AjaxHideDetails(this);\"";
			sLink = sLink.Replace("%i", Convert.ToString(lRowCnt));
			sLink = sLink.Replace("%s", sSqlWrk);
			oListOpt.Body = "<a" + sLink + ">" + oListOpt.Body + "</a>";
		}

		// Set up starting record parameters
		public void SetUpStartRec()
		{
			// A page size of zero returns at once, which also keeps the divisions below from
			// dividing by zero.
			if (lDisplayRecs == 0) return;
			// When both are given, "start" takes precedence over "pageno"; non-numeric values are
			// ignored.
			if (IsPageRequest()) // Validate request
			{
				string sStart = XTR7_CallcentermaskeCY.ew_Get("start");
				string sPageNo = XTR7_CallcentermaskeCY.ew_Get("pageno");
				if (sStart != "" && Microsoft.VisualBasic.Information.IsNumeric(sStart))
				{
					lStartRec = XTR7_CallcentermaskeCY.ew_ConvertToInt(sStart);
					Customers.StartRecordNumber = lStartRec;
				}
				else if (sPageNo != "" && Microsoft.VisualBasic.Information.IsNumeric(sPageNo))
				{
					int nPageNo = XTR7_CallcentermaskeCY.ew_ConvertToInt(sPageNo);
					// pageno 3 with 20 rows per page gives (3-1)*20+1 = 41; pageno 0 or below
					// gives 1 or less and is reset to 1.
					lStartRec = (nPageNo - 1) * lDisplayRecs + 1;
					if (lStartRec <= 0)
					{
						lStartRec = 1;
					}
					else if (lStartRec >= (lTotalRecs - 1) / lDisplayRecs * lDisplayRecs + 1)
					{
						lStartRec = (lTotalRecs - 1) / lDisplayRecs * lDisplayRecs + 1;
					}
					Customers.StartRecordNumber = lStartRec;
				}
			}
			// The stored value is read back here, so when no usable parameter arrived, or
			// IsPageRequest is false, the previous position from StartRecordNumber is used.
			lStartRec = Customers.StartRecordNumber;

			// Check if correct start record counter
			if (lStartRec <= 0) // Avoid invalid start record counter
			{
				lStartRec = 1; // Reset start record counter
				Customers.StartRecordNumber = lStartRec;
			}
			else if (lStartRec > lTotalRecs) // Avoid starting record > total records
			{
				// A start of 200 with 95 records and 20 per page moves to 81. With 0 records,
				// (0-1)/20 is 0, giving 1.
				lStartRec = (lTotalRecs - 1) / lDisplayRecs * lDisplayRecs + 1; // Point to last page first record
				Customers.StartRecordNumber = lStartRec;
			}
			else if ((lStartRec - 1) % lDisplayRecs != 0)
			{
				// A start that does not fall on a page boundary is moved down to one. For example,
				// 45 with 20 per page gives 44/20*20+1 = 41.
				lStartRec = (lStartRec - 1) / lDisplayRecs * lDisplayRecs + 1; // Point to page boundary
				Customers.StartRecordNumber = lStartRec;
			}
		}

		// Load default values
		public void LoadDefaultValues()
		{
			// A new record's CCAdmin defaults to the id of the user who creates it.
			Customers.CustomersCCAdmin.CurrentValue = Security.CurrentUserID;
		}
	}
}
