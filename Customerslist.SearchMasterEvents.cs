/*
 * Customer list page helpers that turn request data into search values, export filters and
 * master/detail filters on the shared Customers table object. LoadAdvancedSearch copies stored
 * advanced-search entries into each Customers field. BuildExportSelectedFilter turns the posted
 * record keys into an OR-joined key filter for export. SetUpMasterDetail reads the showmaster
 * query string and uses the page fields sDbMasterFilter, sDbDetailFilter and lStartRec to point
 * the list at one call centre or call type. The remaining methods write audit entries, decide link
 * visibility, or are event hooks that leave their inputs untouched.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.VisualBasic;

public partial class Customerslist : XTR7_CallcentermaskeCY, IRequiresSessionState
{

    //
    // Page class
    //
    public partial class cCustomers_list : XTR7_CallcentermaskeCY.XTR7Page, IDisposable {

        //
        // ValidateSearch
        //
        public bool ValidateSearch() {
            // No rule is checked here: the error text is cleared and any search input passes.
            ParentPage.gsSearchError = "";
            return true;
		}

        //
        // LoadAdvancedSearch
        //
        public void LoadAdvancedSearch() {


            // Each field's SearchValue is filled from the entry named "x_" plus the field name, so
            // those key names must match the ones the search form uses.
            Customers.CustomersID.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersID");
            Customers.CustomersCallType.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersCallType");
            Customers.CustomersCallcenter.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersCallcenter");
            Customers.CustomersProduct.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersProduct");
            Customers.CustomersCampaign.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersCampaign");
            Customers.CustomersOrigin.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersOrigin");
            Customers.CustomersAGAgent.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersAGAgent");
            // Date fields also get SearchValue2 from the matching "y_" entry, giving each date a
            // pair of values, for example x_CustomersBookDate and y_CustomersBookDate.
            Customers.CustomersAGCallDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersAGCallDate");
            Customers.CustomersAGCallDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersAGCallDate");
            Customers.CustomersAGResult.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersAGResult");
            Customers.CustomersAGAgainDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersAGAgainDate");
            Customers.CustomersAGAgainDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersAGAgainDate");
            Customers.CustomersQCAgent.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersQCAgent");
            Customers.CustomersQCCallDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersQCCallDate");
            Customers.CustomersQCCallDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersQCCallDate");
            Customers.CustomersQCResult.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersQCResult");
            Customers.CustomersQCAgainDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersQCAgainDate");
            Customers.CustomersQCAgainDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersQCAgainDate");
            Customers.CustomersBookDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersBookDate");
            Customers.CustomersBookDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersBookDate");
            Customers.CustomersPhoneNumber.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersPhoneNumber");
            Customers.CustomersGender.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersGender");
            Customers.CustomersTitle.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersTitle");
            Customers.CustomersFirstname.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersFirstname");
            Customers.CustomersLastname.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersLastname");
            Customers.CustomersBirthDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersBirthDate");
            Customers.CustomersBirthDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersBirthDate");
            Customers.CustomersStreet.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersStreet");
            Customers.CustomersZipCode.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersZipCode");
            Customers.CustomersState.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersState");
            Customers.CustomersEmail.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersEmail");
            Customers.CustomersBankName.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersBankName");
            Customers.CustomersBankCode.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersBankCode");
            Customers.CustomersAccountNumber.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersAccountNumber");
            Customers.CustomersPayAmount.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersPayAmount");
            Customers.CustomersPayMonthPeriod.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersPayMonthPeriod");
            Customers.CustomersIDNumber.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersIDNumber");
            Customers.CustomersHasDog.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersHasDog");
            Customers.CustomersCancelDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersCancelDate");
            Customers.CustomersCancelDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersCancelDate");
            Customers.CustomersBankOK.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersBankOK");
            Customers.CustomersAddedDate.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersAddedDate");
            Customers.CustomersAddedDate.AdvancedSearch.SearchValue2 = Customers.GetAdvancedSearch("y_CustomersAddedDate");
            Customers.CustomersIsLocked.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersIsLocked");
            // The fields with a y_ entry here are all dates: the call and again dates, book,
            // birth, cancel and added dates.
            Customers.CustomersArchive.AdvancedSearch.SearchValue = Customers.GetAdvancedSearch("x_CustomersArchive");
        }

        //
        // Build export selected filter
        //
        public string BuildExportSelectedFilter() {
            // i stays 0 when no key_m value arrives, so the loop is skipped and an empty filter is
            // returned.
            int i = 0;
            string[] wrk = new string[0];
            string sKeyIndex = "";
            string sKey = "";
            string sWrkFilter = "";
            // Selected keys matter only while an export is requested, so outside export this
            // returns an empty string.
            if (Customers.Export != "") {
                // Posted form values win over the query string; GetValues returns every repeated
                // key_m value, one per selected row.
                if (HttpContext.Current.Request.Form["key_m"] != null) {
                    wrk = HttpContext.Current.Request.Form.GetValues("key_m");
                    i = wrk.Length;
                } else if (HttpContext.Current.Request.QueryString["key_m"] != null) {
                    wrk = HttpContext.Current.Request.QueryString.GetValues("key_m");
                    i = wrk.Length;
                }
                for (int iKeyIndex = 0; iKeyIndex < i; iKeyIndex++) {
                    sKeyIndex = wrk[iKeyIndex];
                    sKey = sKeyIndex;
                    // A single non-numeric key drops the whole selection and returns an empty
                    // string, rather than skipping only that key.
                    if (!Information.IsNumeric(sKey))
                        return "";
                    // CustomersID.CurrentValue is set before KeyFilter is read on each pass, so
                    // keep this assignment ahead of the append.
                    Customers.CustomersID.CurrentValue = sKey;
                    // With keys 3 and 7 this builds "filter3 OR filter7 OR ".
                    sWrkFilter += Customers.KeyFilter + " OR ";
                }
                // The last four characters are the trailing " OR ", so the example above becomes
                // "(filter3 OR filter7)".
                if (sWrkFilter != "")
                    sWrkFilter = "(" + sWrkFilter.Substring(0, sWrkFilter.Length - 4) + ")";
            }
            return sWrkFilter;
        }

        //
        // Show link optionally based on User ID
        //
        public bool ShowOptionLink() {
            // The link is shown when nobody is logged in, when the user is an admin, or when the
            // record's CustomersCCAdmin value is a valid user ID for the current user; the checks
            // short-circuit in that order.
            return !Security.IsLoggedIn() || Security.IsAdmin() || Security.IsValidUserID(Customers.CustomersCCAdmin.CurrentValue);
        }

        //
        // Set up Master/Detail based on QueryString parameter
        //
        public void SetUpMasterDetail() {
            // bValidMaster stays false unless a known master table with a numeric key is found,
            // and then nothing below changes Customers.
            bool bValidMaster = false;
            string sMasterTblVar = "";

                        // Process Master Key
            if (XTR7_CallcentermaskeCY.ew_Get("showmaster") != "") {
                sMasterTblVar = ew_Get("showmaster");
                if (sMasterTblVar == "") {
                    bValidMaster = true;
                     sDbMasterFilter = "";
                     sDbDetailFilter = "";
                }
                // For Callcenters, the filter templates come from Customers and their placeholders
                // are replaced by the escaped CallcentersID from the query string.
                if (sMasterTblVar == "Callcenters") {
                    bValidMaster = true;
                    sDbMasterFilter = Customers.SqlMasterFilter_Callcenters;
                    sDbDetailFilter = Customers.SqlDetailFilter_Callcenters;
                    if (ew_Get("CallcentersID") != "") {
                        Callcenters.CallcentersID.QueryStringValue = ew_Get("CallcentersID");
                        Customers.CustomersCallcenter.QueryStringValue = Callcenters.CallcentersID.QueryStringValue;
                        // The call centre id is stored in the session only when it is numeric.
                        if (!Information.IsNumeric(Callcenters.CallcentersID.QueryStringValue))
                            bValidMaster = false;
                        else
                            Customers.CustomersCallcenter.SessionValue = Customers.CustomersCallcenter.QueryStringValue;
                        // The replacement runs even when the id failed the numeric check, but in
                        // that case the filters are never handed to Customers, because
                        // bValidMaster is false.
                        sDbMasterFilter = sDbMasterFilter.Replace("@CallcentersID@", ew_AdjustSql(Callcenters.CallcentersID.QueryStringValue));
                        sDbDetailFilter = sDbDetailFilter.Replace("@CustomersCallcenter@", ew_AdjustSql(Callcenters.CallcentersID.QueryStringValue));
                    } else {
                        // A Callcenters master without a CallcentersID value is rejected.
                        bValidMaster = false;
                    }
               }
                // CallTypes follows the same steps: showmaster=CallTypes&CallTypesID=5 replaces
                // @CallTypesID@ and @CustomersCallType@ with 5 and stores "5" as the
                // CustomersCallType session value.
                if (sMasterTblVar == "CallTypes") {
                    bValidMaster = true;
                    sDbMasterFilter = Customers.SqlMasterFilter_CallTypes;
                    sDbDetailFilter = Customers.SqlDetailFilter_CallTypes;
                    if (ew_Get("CallTypesID") != "") {
                        CallTypes.CallTypesID.QueryStringValue = ew_Get("CallTypesID");
                        Customers.CustomersCallType.QueryStringValue = CallTypes.CallTypesID.QueryStringValue;
                        if (!Information.IsNumeric(CallTypes.CallTypesID.QueryStringValue))
                            bValidMaster = false;
                        else
                            Customers.CustomersCallType.SessionValue = Customers.CustomersCallType.QueryStringValue;
                        // ew_AdjustSql is applied before the id is placed into the SQL text.
                        sDbMasterFilter = sDbMasterFilter.Replace("@CallTypesID@", ew_AdjustSql(CallTypes.CallTypesID.QueryStringValue));
                        sDbDetailFilter = sDbDetailFilter.Replace("@CustomersCallType@", ew_AdjustSql(CallTypes.CallTypesID.QueryStringValue));
                    } else {
                        // A CallTypes master without a CallTypesID value is rejected.
                        bValidMaster = false;
                    }
               }
            }
            // Only an accepted master key is saved; a bad or missing key leaves the previous
            // master table and filters on Customers as they were.
            if (bValidMaster) {

                // Save current master table
                Customers.CurrentMasterTable = sMasterTblVar;

                // Reset start record counter (new master key)
                lStartRec = 1;
                // Paging restarts at record 1 because the old position refers to the previous
                // master's rows.
                Customers.StartRecordNumber = lStartRec;

                // Change master/detail keys
                Customers.MasterFilter = sDbMasterFilter;
                // MasterFilter selects the parent row; DetailFilter limits customers to that
                // parent.
                Customers.DetailFilter = sDbDetailFilter;

                             // Hide child link if not querystring and any foreign key is empty
                 if (sMasterTblVar != "Callcenters" && Customers.CustomersCallcenter.QueryStringValue == "")
                     Customers.CustomersCallcenter.SessionValue = "";
                 // A foreign key that does not belong to the active master and was not given in
                 // the query string has its session value cleared, so a key left in the session by
                 // the other master is dropped.
                 if (sMasterTblVar != "CallTypes" && Customers.CustomersCallType.QueryStringValue == "")
                     Customers.CustomersCallType.SessionValue = "";
            }
        }

		// ----------------------------------------------------
		// Function  WriteAuditTrailDummy
		// ----------------------------------------------------
		// Write audit trail

		public void WriteAuditTrailDummy(string typ) {
			// The table name is fixed, so every entry written here is filed under Customers.
			string table = "Customers";

			// Local server time is used for the entry id.
			DateTime dt = DateTime.Now;
            // The id has one-second resolution, so two entries written in the same second share an
            // id, for example 20240101120000.
            string id = dt.ToString("yyyyMMddHHmmss");
			// SCRIPT_NAME gives the path of the requested page.
			string curpage = HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			// Convert.ToString turns a missing session entry into an empty string, so the audit
			// entry then has a blank user.
			string user = Convert.ToString(XTR7_CallcentermaskeCY.ew_Session["CallcentermaskeCY_Status_UserProfile_UserName"]);
			// The caller's text is written as the action unchanged.
			string action = typ;
            // The entry is written as a "log" record with the client IP, and its last three values
            // are empty strings.
            XTR7_CallcentermaskeCY.ew_WriteAuditTrail("log", id, curpage, user, action, table, XTR7_CallcentermaskeCY.ew_CurrentUserIP(), "", "", "");
		}

        //
        // Page Load event
        //
        public void Page_Load() {
        }

        //
        // Page Unload event
        //
        public void Page_Unload() {
        }

        //
        // Page Redirecting event
        //
        public void Page_Redirecting(ref string url) {
        }

        //
        // Message Showing event
        //
        public void Message_Showing(ref string msg) {
            // msg is left unchanged, so the message is shown exactly as passed in.
            return;
        }

        //
        // Form_CustomValidate event
        //
        public bool Form_CustomValidate(ref string CustomError) { 

            // Return error message in CustomError
            return true;
        }

        //
        // ListOptions_Load event
        //
        public void ListOptions_Load() {
        }

        //
        // ListOptions_Rendered event
        //
        public void ListOptions_Rendered() {
        }
    }

}
