/*
 * Renders a paged, searchable list of per-agent call statistics for an ASP.NET page, with column
 * totals and chart data. Page_Load builds the nested page object, whose constructor creates the
 * table objects, export and action URLs and a connection. Page_Init then checks password expiry,
 * login and list permission, redirecting through Page_Terminate when a check fails, and settles
 * the export mode. Page_Main turns query-string commands, page size, sort and advanced-search
 * input into one WHERE filter stored on the table object in session. LoadRecordset, SetUpStartRec
 * and RenderRow work on that state, and RenderRow adds up totals across view rows. Page_Unload
 * disposes the page object, which closes the connection.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.Data.Common;

public partial class CCAgentsCallslist : XTR7_CallcentermaskeCY {
     /// <summary>
     /// The page object for this request. Page_Unload checks it for null because construction may
     /// not have finished when unloading starts.
     /// </summary>
     public cCCAgentsCalls_list CCAgentsCalls_list;

     protected void Page_Load(object sender, EventArgs e) {
          // The constructor must run before Page_Init, since it creates the table objects, the
          // connection and the URLs that Page_Init and Page_Main read.
          CCAgentsCalls_list = new cCCAgentsCalls_list(this);
          // Page Init
          CCAgentsCalls_list.Page_Init();
          // Page Load.
          Response.Buffer = true;
          // Buffering lets Page_Terminate clear the output before it redirects, even when
          // something was already written. No-cache keeps browsers from reusing an old list after
          // search or sort settings change.
          Response.Cache.SetCacheability(HttpCacheability.NoCache);
          // When Page_Init fails a check, Page_Terminate calls Response.Redirect with one
          // argument, which ends the response, so this line is not reached.
          CCAgentsCalls_list.Page_Main();
          }
	
	/// <summary>
	/// This is the normal path by which the connection and table objects are released at the end of
	/// a request.
	/// </summary>
	protected void Page_Unload(object sender, EventArgs e) {
          // Dispose calls Page_Terminate with an empty URL, which releases everything without
          // redirecting.
          if (CCAgentsCalls_list != null)
               CCAgentsCalls_list.Dispose();
          }

     //
     // Page class
     //
     public class cCCAgentsCalls_list : XTR7_CallcentermaskeCY.XTR7Page, IDisposable {

          private ArrayList RsWrk;
          /// <summary>
          /// Shared work fields for the lookups in RenderRow. Each lookup rebuilds sSqlWrk,
          /// sWhereWrk and sFilterWrk from scratch and opens drWrk as a temporary reader; alwrk
          /// receives the dropdown rows for search rows. The values left here belong to whichever
          /// lookup ran last.
          /// </summary>
          private DbDataReader drWrk;
          private string sSqlWrk;
          private string sWhereWrk;
          private string sFilterWrk;
          private string[] arwrk;
          private ArrayList alwrk;
          private OrderedDictionary odwrk;
          private string[] armultiwrk;

// ReSharper disable InconsistentNaming

          public int lDisplayRecs;
          /// <summary>
          /// lStartRec counts from 1, the first record of the filtered result, and page boundaries
          /// fall at 1, 1+lDisplayRecs, 1+2*lDisplayRecs and so on. lDisplayRecs, above, holds
          /// records per page, and -1 means all records.
          /// </summary>
          public int lStartRec;
          public int lStopRec;
          /// <summary>
          /// lTotalRecs is set to -1 by LoadRecordset and is replaced by a real count only when the
          /// query returns a reader with rows.
          /// </summary>
          public int lTotalRecs;
          public int lRecRange;
          public string sSrchWhere;
          public int lRecCnt;
          public int lEditRowCnt;
          public int lRowCnt;
          public int lRowIndex;
          public int lRecPerRow;
          public int lColCnt;	
          public string sDbMasterFilter;
          public string sDbDetailFilter;
          public bool bMasterRecordExists;
          public cListOptions ListOptions;
          public string sMultiSelectKey;

          /// <summary>
          /// Set by RestoreSearchParms. True means no new search value came in the query string and
          /// the saved criteria were loaded from session; Page_Main then keeps the stored start
          /// record.
          /// </summary>
          public bool RestoreSearch;
          public int x_ewPriv;
          public cNumericPager Pager;

// ReSharper restore InconsistentNaming

          // Debug message
          public string DebugMsg {
               // A non-empty message is wrapped in a paragraph and an empty one is returned as is,
               // so callers can write the result without checking it first.
               get { return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg; }
               // Each set appends with a line break instead of replacing. Setting "a" then "b"
               // stores "a<br />b", and the getter then returns "<p>a<br />b</p>".
               set {
                    if (m_DebugMsg != "")
                         m_DebugMsg = m_DebugMsg + "<br />" + value;
                    else
                         m_DebugMsg = value;
                    }
               }

          // Message
          public string Message {
               // The message lives in session rather than in this object, so it survives the
               // redirect that Page_Terminate performs. For example, the "AllRecordsClosed" text
               // set in ResetCmd can still be shown by ShowMessage on the next request.
               get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
               set {
                    // A new value is appended with "<br>" when a message is already stored. A
                    // value that ew_SameStr finds equal to the whole stored text is dropped.
                    // Stored "A" plus "B" becomes "A<br>B", and setting "A<br>B" again leaves it
                    // unchanged.
                    if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
                         if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
                              ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
                    } else {
                         ew_Session["CallcentermaskeCY_Message"] = value;
                         }
                    }
               }

          // Show message
          public void ShowMessage() {
               // Reads the stored message and lets Message_Showing change or blank it. The text is
               // written only when non-empty, and the session entry is then cleared so each
               // message appears once.
               string sMessage = Message;
               Message_Showing(ref sMessage);
               if (sMessage != "")
                    ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
               // The entry is cleared even when Message_Showing emptied the text, so a suppressed
               // message is discarded, not kept for a later page.
               ew_Session["CallcentermaskeCY_Message"] = "";
          }

          // Page URL
          public string PageUrl {
               get {
                    // The result always ends in "?" or "&", so the export and inline URLs built in
                    // the constructor can append "name=value" directly. With the token setting on,
                    // "t=" plus the table variable comes first.
                    string sUrl = ew_CurrentPage() + "?";
                    if (CCAgentsCalls.UseTokenInUrl)
                         sUrl = sUrl + "t=" + CCAgentsCalls.TableVar + "&";
                    return sUrl;
                    }
               }

          // Validate page request
          public bool IsPageRequest() {
               // Without the token setting every request counts as meant for this page. With it, a
               // posted "t" decides first, and a non-empty "t" in the query string then overrides
               // that result. With neither, the result is false.
               if (CCAgentsCalls.UseTokenInUrl) {
                    bool bResult = false;
                    if (ObjForm != null)
                         bResult = (CCAgentsCalls.TableVar == ObjForm.GetValue("t"));
                    if (ew_Get("t") != "")
                         bResult = (CCAgentsCalls.TableVar == ew_Get("t"));
                    return bResult;
                    }
               return true;
          }

          // ASP.NET page
          public CCAgentsCallslist AspNetPage {
               // m_ParentPage comes from the constructor argument, so this cast works only when
               // the object was built for a CCAgentsCallslist page, as Page_Load does.
               get { return (CCAgentsCallslist)m_ParentPage; }
               }

          // Table object (CCAgentsCalls)
          public cCCAgentsCalls CCAgentsCalls {
               // These table objects are read and written through ParentPage, not kept on this
               // object, so code holding the ASP.NET page sees the same instances the constructor
               // creates.
               get { return ParentPage.CCAgentsCalls; }
               set { ParentPage.CCAgentsCalls = value; }
               }

          // Table object (Callcenters)
          public cCallcenters Callcenters {
               get { return ParentPage.Callcenters; }
               set { ParentPage.Callcenters = value; }
               }

          // Table object (Admins)
          public cAdmins Admins {
               get { return ParentPage.Admins; }
               set { ParentPage.Admins = value; }
               }

          // Table object (Campaigns)
          public cCampaigns Campaigns {
               get { return ParentPage.Campaigns; }
               set { ParentPage.Campaigns = value; }
               }

          // Urls
          public string AddUrl = "";
          public string EditUrl = "";
          public string CopyUrl = "";
          public string DeleteUrl = "";
          public string ViewUrl = "";
          public string ListUrl = "";
          public string ExportPrintUrl = "";
          public string ExportHtmlUrl = "";
          public string ExportExcelUrl = "";
          public string ExportWordUrl = "";
          public string ExportXmlUrl = "";
          public string ExportCsvUrl = "";
          public string InlineAddUrl = "";
          public string InlineCopyUrl = "";
          public string InlineEditUrl = "";
          public string GridAddUrl = "";
          public string GridEditUrl = "";
          public string MultiDeleteUrl = "";
          public string MultiUpdateUrl = "";

          // Chart data
          public string strCatXML = "";
          /// <summary>
          /// strCatXML and the three value strings start empty and grow by one element per view row
          /// in RenderRow. The category list and the three series therefore stay the same length
          /// and in the same row order.
          /// </summary>
          public string strAGOKXML = "";
          public string strQCOKXML = "";
          public string strQCSTXML = "";

          /// <summary>
          /// Backing field for DebugMsg. Both accessors test it against the empty string to decide
          /// whether text exists yet.
          /// </summary>
          protected string m_DebugMsg = "";
          
          // Constructor
          public cCCAgentsCalls_list(XTR7_CallcentermaskeCY APage) {
               // Order matters here. The table objects must exist before PageUrl is read, because
               // PageUrl consults CCAgentsCalls.UseTokenInUrl, and AddUrl is copied from the table
               // object.
               m_ParentPage = APage;		
               m_Page = this;
               m_PageID = "list";		                
               m_PageObjName = "CCAgentsCalls_list";
               m_PageObjTypeName = "cCCAgentsCalls_list";

               // Language object
               Language = new cLanguage(this);

               // Table name (for backward compatibility)
               m_TableName = "CCAgentsCalls";

               // Table object (CCAgentsCalls)
               CCAgentsCalls = new cCCAgentsCalls(this);

               // Table object (Callcenters)
               Callcenters = new cCallcenters(this);

               // Table object (Admins)
               Admins = new cAdmins(this);

               // Table object (Campaigns)
               Campaigns = new cCampaigns(this);

               // Export urls
               ExportPrintUrl = PageUrl + "export=print";
               ExportExcelUrl = PageUrl + "export=excel";
               ExportWordUrl = PageUrl + "export=word";
               ExportHtmlUrl = PageUrl + "export=html";
               ExportXmlUrl = PageUrl + "export=xml";
               ExportCsvUrl = PageUrl + "export=csv";

               // Set up list action add/delete url
               AddUrl = CCAgentsCalls.AddUrl;
               InlineAddUrl = PageUrl + "a=add";
               GridAddUrl = PageUrl + "a=gridadd";
               GridEditUrl = PageUrl + "a=gridedit";
               // The multi-row delete and update actions use fixed page names with no query
               // string, unlike the inline and grid actions, which add an "a=" value to PageUrl.
               MultiDeleteUrl = "CCAgentsCallsdelete.aspx";
               MultiUpdateUrl = "CCAgentsCallsupdate.aspx";                        

               // Open connection
               Conn = new cConnection();

               // List options
               ListOptions = new cListOptions();
               }

          // Initialize page object
          public void Page_Init() {

               // User profile
               UserProfile = new cUserProfile(this);
               // The profile is restored from a session string before security runs. When the
               // session key is missing, Convert.ToString yields an empty string, and that is what
               // LoadProfile receives.
               UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));
				
               // Security
               Security = new cAdvancedSecurity(this);
               // Checks run in a fixed order: expired password first, then login with one
               // automatic login attempt, then list permission. Each failure goes through
               // Page_Terminate, whose redirect ends the response, so later checks do not run.
               if (Security.IsPasswordExpired())
                    Page_Terminate("changepwd.aspx");
               if (!Security.IsLoggedIn()) Security.AutoLogin();
               // AutoLogin is tried only once; if it does not log the user in, the current address
               // is saved with SaveLastUrl before the redirect to the login page.
               if (!Security.IsLoggedIn()) {
                    Security.SaveLastUrl();
                    Page_Terminate("login.aspx");
                    }
               // CanList is read only after LoadCurrentUserLevel has filled the permissions for
               // TableName, between the loading and loaded events.
               Security.TablePermission_Loading();
               Security.LoadCurrentUserLevel(TableName);
               Security.TablePermission_Loaded();
               if (!Security.CanList) {
                    Security.SaveLastUrl();
                    Page_Terminate("login.aspx");
                    }
               // The user ID is loaded only for a logged-in user. Anyone else was already
               // redirected above.
               Security.UserID_Loading();
               if (Security.IsLoggedIn()) Security.LoadUserID();
               Security.UserID_Loaded();
               // The profile is validated against the current session ID. A valid profile is saved
               // to the database for users who are not system administrators. An invalid one only
               // writes the "UserProfileCorrupted" phrase to the response, and the method goes on.
               if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {	// Non system admin
                    if (!Security.IsSysAdmin()) 
                         UserProfile.SaveProfileToDatabase(CurrentUserName());
                    }
               else {
                    HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
                    }

               // Get export parameters				
               if (ew_Get("export") != "") {
                    // A non-empty "export" in the query string wins over a posted "exporttype".
                    // When neither is given, the current URL is stored as ExportReturnUrl instead,
                    // so this method sets only one of the two.
                    CCAgentsCalls.Export = ew_Get("export");
                    }
               else if (ew_Post("exporttype") != "") {
                    CCAgentsCalls.Export = ew_Post("exporttype");
                    }
               else {
                    CCAgentsCalls.ExportReturnUrl = ew_CurrentUrl();
                    }
               ParentPage.gsExport = CCAgentsCalls.Export; // Get export parameters, used in header
               ParentPage.gsExportFile = CCAgentsCalls.TableVar; // Get export parameters, used in header
		          // The parent's loading event and this object's Page_Load hook run last, after
		          // security and export mode are settled.
		          ParentPage.Page_Loading();
		          Page_Load();

               }

          // Dispose
          public void Dispose() {
               // Dispose and Page_Terminate share one cleanup path. The empty URL means no
               // redirect.
               Page_Terminate("");
          }

          // Page terminate
          public void Page_Terminate(string url) {
               // Cleanup order: the unload hooks run first, while the connection and table objects
               // are still usable. Then the connection and each table object are disposed, and the
               // security, list-option and form references are dropped.
               Page_Unload();
               ParentPage.Page_Unloaded();
               
               // Close Connection
               Conn.Dispose();
               
               // Clean up security object
               Security = null;

               // Clean up Table object (CCAgentsCalls)
               CCAgentsCalls.Dispose();

               // Clean up Table object (Callcenters)
			   Callcenters.Dispose();

               // Clean up Table object (Admins)
			   Admins.Dispose();

               // Clean up Table object (Campaigns)
			   Campaigns.Dispose();
               
               // Clean up List Options object
               ListOptions = null;

               // Clean up form object
               ObjForm = null;
			      
			      // The URL is copied so Page_Redirecting can change it. An empty result, as when
			      // Dispose calls this method, skips the redirect.
			      string xurl = url;
               // Page Redirect

               Page_Redirecting(ref xurl);
			
			      if(xurl != "") {
                    // Clear discards any buffered output, so only the redirect reaches the
                    // browser. Response.Redirect with one argument also ends the response, so
                    // nothing after a redirecting Page_Terminate runs.
                    HttpContext.Current.Response.Clear();
                    HttpContext.Current.Response.Redirect(xurl);
               }
		     }
				
          //
          // Page main
          //
          public void Page_Main() {

               // Paging variables
               lDisplayRecs = 50;
               // Defaults for each request: 50 records per page and a pager range of 10. The page
               // size may be replaced below from the query string or from session.
               lRecRange = 10;             
               lRecCnt = 0;

               // Search filters
               string sSrchAdvanced = "";
               string sSrchBasic = "";
               string sFilter = "";

               // Master/detail
               sSrchWhere = "";
               sDbMasterFilter = "";
               sDbDetailFilter = "";

               // Order matters here. SetUpDisplayRecs and ResetCmd run before the search values
               // are loaded, so a reset command clears the session criteria before
               // RestoreSearchParms would read them. When IsPageRequest rejects the request, all
               // query-string handling is skipped and only session state shapes the filter.
               if (IsPageRequest()) {

                    // Set up Dispaly Records
                    SetUpDisplayRecs();

                    // Reset command
                    ResetCmd();

                    // Setup list options
                    SetupListOptions();

                    // Load search values on postback
                    LoadSearchValues();

                    // Validate search
                    if (!ValidateSearch()) {

                         // Nothing to do
                         Message = ParentPage.gsSearchError;
                         }

                    // Restore search settings from Session
                    RestoreSearchParms();

                    // Call Recordset SearchValidated event
                    CCAgentsCalls.Recordset_SearchValidated();

                    // Set up sorting order
                    SetUpSortOrder();

                    // Get search criteria for advanced search
                    if (ParentPage.gsSearchError == "") {
                         // The advanced-search clause is built only when validation left no error.
                         // When AdvancedSearchWhere produces a clause, it also saves the
                         // parameters to session.
                         sSrchAdvanced = AdvancedSearchWhere();
                         }

                    SetUpSortOrder();
               }

               // Restore display records
               if (CCAgentsCalls.RecordsPerPage == -1 || CCAgentsCalls.RecordsPerPage > 0)
                    lDisplayRecs = CCAgentsCalls.RecordsPerPage;  // Restore from Session
               else
                    lDisplayRecs = 50; // Load default

               // Load Sorting Order
               LoadSortOrder();

               // Build search criteria
               if (sSrchAdvanced != "") {
                    // By this point lDisplayRecs holds the session page size when that is -1 or
                    // positive, or else 50, and LoadSortOrder has applied a default sort if none
                    // was stored. Criteria are joined with AND and each side is parenthesized: a
                    // stored clause "A" and an advanced clause "B" give "(A) AND (B)".
                    if (sSrchWhere != "") sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchAdvanced + ")";
                    else sSrchWhere = sSrchAdvanced;
               }
               if (sSrchBasic != "") {
                    if (sSrchWhere != "") sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchBasic + ")";
                    else sSrchWhere = sSrchBasic;
               }

               // Call Recordset_Searching event
               CCAgentsCalls.Recordset_Searching(ref sSrchWhere);

               // Save search criteria
               if (sSrchWhere != "") {
                    // When a WHERE came only from Recordset_Searching, with no basic or advanced
                    // search text, the saved advanced-search values are cleared. The event's
                    // clause is then the only stored criteria.
                    if (sSrchBasic == "" && sSrchAdvanced == "") {
                         ResetAdvancedSearchParms();
                         }
                    CCAgentsCalls.SearchWhere = sSrchWhere;
                    // A new criteria set from the query string sends the list back to record 1,
                    // because the old start position may lie beyond the filtered result.
                    if (!RestoreSearch) {
                         lStartRec = 1;
                         CCAgentsCalls.StartRecordNumber = lStartRec;
                         }
                    }
               else {
                    // With no new criteria, the WHERE saved by an earlier request is reused, so a
                    // search persists across paging and sorting until a reset command clears it.
                    sSrchWhere = CCAgentsCalls.SearchWhere;
                    }

               // Build filter
               sFilter = "";
               // "(0=1)" is never true, so a user without list permission gets an empty list even
               // though the query still runs.
               if (!Security.CanList)
                    sFilter = "(0=1)"; // Filter all records
               if (sDbDetailFilter != "") {
                    if (sFilter != "") sFilter = "(" + sFilter + ") AND (" + sDbDetailFilter + ")";
                    else sFilter = sDbDetailFilter;
                    }
               // Example: with list permission, no detail filter and search "X", sFilter is just
               // "X". Without permission it becomes "((0=1)) AND (X)".
               if (sSrchWhere != "") {
                    if (sFilter != "") sFilter = "(" + sFilter + ") AND (" + sSrchWhere + ")";
                    else sFilter = sSrchWhere;
                    }

               // Set up filter in session
               CCAgentsCalls.SessionWhere = sFilter;
               // The combined filter is kept in session through SessionWhere. CurrentFilter is
               // emptied here; it is the value LoadRecordset later passes to Recordset_Selecting.
               CCAgentsCalls.CurrentFilter = "";
          }

          // Set up number of records displayed per page
          public void SetUpDisplayRecs() {
               // RecPerPage examples: "25" gives 25, "all" gives -1 for every record, and "abc"
               // falls back to 50. When the parameter is absent, lDisplayRecs and the session
               // value stay as they were.
               string sWrk = ew_Get("RecPerPage");

               if (sWrk != "") {
                    if (Microsoft.VisualBasic.Information.IsNumeric(sWrk)) {
                         lDisplayRecs = ew_ConvertToInt(sWrk);
                    } else {
                         if (ew_SameText(sWrk, "all")) // Display all records
                              lDisplayRecs = -1;
                         else
                              lDisplayRecs = 50; // Non-numeric, load default
                         }
                    // A new page size is saved to session, and the start goes back to record 1,
                    // because the old start may not lie on a boundary of the new size.
                    CCAgentsCalls.RecordsPerPage = lDisplayRecs; // Save to Session

                    // Reset Start Position
                    lStartRec = 1;
                    CCAgentsCalls.StartRecordNumber = lStartRec;
               }
          }

          // Build advanced search
          private string AdvancedSearchWhere() {

               // Without search permission no clause is built and nothing is saved, so Page_Main
               // falls back to the stored WHERE.
               if (!Security.CanSearch) return ""; // Search not allowed

               // Init search string
               string sWhere = "";

               // Field AdminsCallcenter
               BuildSearchSql(ref sWhere, CCAgentsCalls.AdminsCallcenter, false);

               // Field AGCallDate
               BuildSearchSql(ref sWhere, CCAgentsCalls.AGCallDate, false);

               // Field AGCallCampaign
               BuildSearchSql(ref sWhere, CCAgentsCalls.AGCallCampaign, false);

               // Save parms to Session
               if (sWhere != "") {
                    // Parameters go to session only when at least one field produced a clause. An
                    // empty search leaves the earlier session values in place.
                    SetSearchParm(CCAgentsCalls.AdminsCallcenter);
                    SetSearchParm(CCAgentsCalls.AGCallDate);
                    SetSearchParm(CCAgentsCalls.AGCallCampaign);
               }
               return sWhere;
          }
		
          // Build search SQL
          public void BuildSearchSql(ref string Where, cField Fld, bool MultiValue) {
               // Reads both value/operator pairs, and the condition that joins them, from the
               // field's AdvancedSearch state. That state was filled by LoadSearchValues or
               // GetSearchParm.
               string sFldValue = Convert.ToString(Fld.AdvancedSearch.SearchValue); // Field value 1
               string sFldOpr = Fld.AdvancedSearch.SearchOperator; // Field operator 1
               string sFldCond = Fld.AdvancedSearch.SearchCondition;
               string sFldValue2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2);
               string sFldOpr2 = Fld.AdvancedSearch.SearchOperator2; // Field operator 2
               string sSql = "";

               // Operators are trimmed and upper-cased, and an empty one becomes "=". So "like "
               // arrives as "LIKE" and "" arrives as "=".
               sFldOpr = sFldOpr.Trim().ToUpper();
               if (sFldOpr == "") sFldOpr = "=";
               sFldOpr2 = sFldOpr2.Trim().ToUpper();
               if (sFldOpr2 == "") sFldOpr2 = "=";
               // Multi-value matching needs LIKE as the first operator, and also as the second
               // whenever a second value is given. For example, first "LIKE" with second "=" and
               // value2 "x" turns it off.
               if (sFldOpr != "LIKE") MultiValue = false;
               if (sFldOpr2 != "LIKE" && sFldValue2 != "") MultiValue = false;
               if (MultiValue) {
                    // Each non-empty value becomes its own multi-value clause. The second value is
                    // used only when a condition word is present to join it to the first.
                    sSql = (sFldValue != "") ? ew_GetMultiSearchSql(ref Fld, sFldValue) : ""; // Field value 1
                    string sWrk = (sFldValue2 != "" && sFldCond != "") ? ew_GetMultiSearchSql(ref Fld, sFldValue2) : ""; // Field value 2
                    if (sWrk != "") {
                         // With both clauses the result is "(first) cond (second)", for example
                         // "(a) OR (b)" for condition "OR". With only the second clause, it stands
                         // alone.
                         if (sSql != "") sSql = "(" + sSql + ") " + sFldCond + " (" + sWrk + ")";
                         else sSql = sWrk;
                         }
                    }
               else {
                    // Both values are converted to database form before ew_GetSearchSql builds one
                    // clause from the two pairs and the condition.
                    sFldValue = ConvertSearchValue(ref Fld, sFldValue); // Field value 1
                    sFldValue2 = ConvertSearchValue(ref Fld, sFldValue2); // Field value 2
                    sSql = ew_GetSearchSql(ref Fld, sFldValue, sFldOpr, sFldCond, sFldValue2, sFldOpr2);
                    }
               // An empty clause leaves Where untouched. Otherwise the clause is parenthesized and
               // joined with AND, so three fields give "(f1) AND (f2) AND (f3)".
               if (sSql != "") {
                    if (Where != "") Where += " AND ";
                    Where += "(" + sSql + ")";
                    }
          }

          // Save search preferences
          public void SetSearchParm(cField Fld) {
               // FldParm drops the first two characters of FldVar. If FldVar were "x_AGCallDate",
               // the keys become "x_AGCallDate", "z_AGCallDate" and so on. Substring(2) throws
               // when FldVar is shorter than two characters.
               string FldParm = Fld.FldVar.Substring(2);
               
               // The prefixes x, z, v, y and w hold the value, operator, condition, second value
               // and second operator. GetSearchParm reads the same keys back.
               CCAgentsCalls.SetAdvancedSearch("x_" + FldParm, (object)Fld.AdvancedSearch.SearchValue);
               CCAgentsCalls.SetAdvancedSearch("z_" + FldParm, (object)Fld.AdvancedSearch.SearchOperator);
               CCAgentsCalls.SetAdvancedSearch("v_" + FldParm, (object)Fld.AdvancedSearch.SearchCondition);
               CCAgentsCalls.SetAdvancedSearch("y_" + FldParm, (object)Fld.AdvancedSearch.SearchValue2);
               CCAgentsCalls.SetAdvancedSearch("w_" + FldParm, (object)Fld.AdvancedSearch.SearchOperator2);
          }

          // Get search preferences
          public void GetSearchParm(cField Fld) {
               string FldParm = Fld.FldVar.Substring(2);
               
               // Mirrors SetSearchParm. All five search settings on the field are overwritten,
               // including any read from the query string earlier.
               Fld.AdvancedSearch.SearchValue = CCAgentsCalls.GetAdvancedSearch("x_" + FldParm);
               Fld.AdvancedSearch.SearchOperator = CCAgentsCalls.GetAdvancedSearch("z_" + FldParm);
               Fld.AdvancedSearch.SearchCondition = CCAgentsCalls.GetAdvancedSearch("v_" + FldParm);
               Fld.AdvancedSearch.SearchValue2 = CCAgentsCalls.GetAdvancedSearch("y_" + FldParm);
               Fld.AdvancedSearch.SearchOperator2 = CCAgentsCalls.GetAdvancedSearch("w_" + FldParm);
          }

          // Convert search value
          public string ConvertSearchValue(ref cField Fld, string FldVal) {
               // Boolean fields normalize any value ew_NotEmpty accepts: "1" stays "1", and
               // anything else, such as "yes", becomes "0".
               if (Fld.FldDataType == XTR7_CallcentermaskeCY.EW_DATATYPE_BOOLEAN) {
                    if (ew_NotEmpty(FldVal))
                         return (FldVal == "1") ? "1" : "0";
               } else if (Fld.FldDataType == XTR7_CallcentermaskeCY.EW_DATATYPE_DATE) {
                    // Date fields are converted back from display form using the field's own date
                    // format. Empty values and all other data types pass through unchanged.
                    if (ew_NotEmpty(FldVal))
                         return ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
               }
               return FldVal;
          }
	
          // Clear all search parameters
          public void ResetSearchParms() {

               // Clear search WHERE clause
               sSrchWhere = "";
               // Clearing SearchWhere in session means Page_Main's fallback finds no stored WHERE
               // on this request.
               CCAgentsCalls.SearchWhere = sSrchWhere;

               // Clear advanced search parameters
               ResetAdvancedSearchParms();
          }

          // Clear all advanced search parameters
          public void ResetAdvancedSearchParms() {

               // Clear advanced search parameters
               CCAgentsCalls.SetAdvancedSearch("x_AdminsCallcenter", "");
               // Only the value keys are cleared: x_ for each field, plus y_ for the second date
               // value. Operators and conditions stay in session.
               CCAgentsCalls.SetAdvancedSearch("x_AGCallDate", "");
               CCAgentsCalls.SetAdvancedSearch("y_AGCallDate", "");
               CCAgentsCalls.SetAdvancedSearch("x_AGCallCampaign", "");
          }
		
          // Restore all search parameters
          public void RestoreSearchParms() {
               // Any one of the four value keys in the query string counts as a new search and
               // blocks restoring. An operator alone, such as z_AGCallDate, does not count.
               RestoreSearch = true;

               // Restore advanced search values
               if (ew_Get("x_AdminsCallcenter") != "" ||
                    ew_Get("x_AGCallDate") != "" ||
                    ew_Get("y_AGCallDate") != "" ||
                    ew_Get("x_AGCallCampaign") != "") RestoreSearch = false;
               // When restoring, the three fields get all five settings back from session,
               // replacing what LoadSearchValues read from the query string.
               if (RestoreSearch) {
                    GetSearchParm(CCAgentsCalls.AdminsCallcenter);
                    GetSearchParm(CCAgentsCalls.AGCallDate);
                    GetSearchParm(CCAgentsCalls.AGCallCampaign);
               }
          }
		
          // Set up sort parameters
          public void SetUpSortOrder() {

                    // Check order
                    if (ew_Get("order") != "") {
                        // Runs only when the query string has "order". CurrentOrder and
                        // CurrentOrderType are set first, and then each sortable field is passed
                        // to UpdateSort.
                        CCAgentsCalls.CurrentOrder = ew_Get("order");
                        CCAgentsCalls.CurrentOrderType = ew_Get("ordertype");
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.AdminsCallcenter);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.AdminsName);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.TotalCalls);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.OKCalls);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.NECalls);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.KICalls);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.FNCalls);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.WVCalls);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.QCOK);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.QCNE);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.QCST);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.QCWV);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.QCEV);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.BankOK);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.WDR);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.RLS);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.AGCallDate);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.AdminsParentID);
                        CCAgentsCalls.UpdateSort(CCAgentsCalls.AGCallCampaign);
                        // A new sort sends the list back to the first record.
                        CCAgentsCalls.StartRecordNumber = 1; // Reset start position
                    }
          }
		
          // Load sort order parameters
          public void LoadSortOrder() {
               string sOrderBy = CCAgentsCalls.SessionOrderBy;
               // When no sort is stored in session and the table has a default ORDER BY, that
               // default is adopted and saved, and AdminsCallcenter is marked ascending.
               if (sOrderBy == "" && CCAgentsCalls.SqlOrderBy != "") {
                    sOrderBy = CCAgentsCalls.SqlOrderBy;
                    CCAgentsCalls.SessionOrderBy = sOrderBy;
                    CCAgentsCalls.AdminsCallcenter.Sort = "ASC";
               }
          }

          // Reset command
          // - cmd=close (Close all open records)
          // - cmd=reset (Reset search parameters)
          // - cmd=resetall (Reset search and master/detail parameters)
          // - cmd=resetsort (Reset sort parameters)            
          public void ResetCmd() {

               // Check if reset command
               if (ew_Get("cmd") != "") {

                    // Get reset cmd
                    string sCmd = ew_Get("cmd");

                        // Reset Close All Entry
                        if (ew_SameText(sCmd, "close") && ew_SameText(CurrentUserLevel(), "-1")) {
                            // Only a user whose CurrentUserLevel text equals "-1" can use
                            // cmd=close. For anyone else the command falls through to the start
                            // reset below.
                            CCAgentsCalls.CloseAllOpenRecords();
                            // The message is stored in session before Page_Terminate redirects to
                            // the current page, so it survives the redirect. The redirect ends the
                            // response, so the branches below do not run for close.
                            this.Message = this.Language.Phrase("AllRecordsClosed");
                            Page_Terminate(ew_CurrentPage());
                        }

                    // Reset search criteria
                    if (ew_SameText(sCmd, "reset") || ew_SameText(sCmd, "resetall")) {
                        // "reset" and "resetall" act the same here: both clear the stored WHERE
                        // and the advanced-search values.
                        ResetSearchParms();

                    // Reset sorting order
                    } else if (ew_SameText(sCmd, "resetsort")) {
                         // Clears the stored ORDER BY and the sort marker on every listed field.
                         string sOrderBy = "";
                         CCAgentsCalls.SessionOrderBy = sOrderBy;
                         CCAgentsCalls.AdminsCallcenter.Sort = "";
                         CCAgentsCalls.AdminsName.Sort = "";
                         CCAgentsCalls.TotalCalls.Sort = "";
                         CCAgentsCalls.OKCalls.Sort = "";
                         CCAgentsCalls.NECalls.Sort = "";
                         CCAgentsCalls.KICalls.Sort = "";
                         CCAgentsCalls.FNCalls.Sort = "";
                         CCAgentsCalls.WVCalls.Sort = "";
                         CCAgentsCalls.QCOK.Sort = "";
                         CCAgentsCalls.QCNE.Sort = "";
                         CCAgentsCalls.QCST.Sort = "";
                         CCAgentsCalls.QCWV.Sort = "";
                         CCAgentsCalls.QCEV.Sort = "";
                         CCAgentsCalls.BankOK.Sort = "";
                         CCAgentsCalls.WDR.Sort = "";
                         CCAgentsCalls.RLS.Sort = "";
                         CCAgentsCalls.AGCallDate.Sort = "";
                         CCAgentsCalls.AdminsParentID.Sort = "";
                         CCAgentsCalls.AGCallCampaign.Sort = "";
                    }

                    // Reset start position
                    lStartRec = 1;
                    // Any non-empty cmd, recognized or not, returns the list to record 1.
                    CCAgentsCalls.StartRecordNumber = lStartRec;
               }
          }

          // Setup list options
          public void SetupListOptions() {

               // Call ListOptions_Load event
               ListOptions_Load();

               // All row options are hidden while exporting, or when the current action is grid
               // add or grid edit.
               if (CCAgentsCalls.Export != "" ||
                    CCAgentsCalls.CurrentAction == "gridadd" || CCAgentsCalls.CurrentAction == "gridedit") {
                    ListOptions.HideAllOptions();
               }
          }
		
          // Render list options
          public void RenderListOptions() {
               // Defaults are loaded first. The custom and event hooks run after that, on the
               // loaded defaults.
               ListOptions.LoadDefault();

               // Call ListOptions_Rendered event
               RenderListOptionsExt();
               ListOptions_Rendered();
          }
          // Render list options (custom)
          public void RenderListOptionsExt() {
          }

          // Set up starting record parameters
          public void SetUpStartRec() {

               // Exit if DisplayRecs = 0
               if (lDisplayRecs == 0)
                    return;
               // A page size of 0 returns before this point, since every formula below divides by
               // lDisplayRecs. Query values are read only for requests meant for this page.
               // "start" takes priority over "pageno", and a numeric "start" is stored as given
               // and aligned by the checks below.
               if (IsPageRequest()) { // Validate request

                    // Check for a START parameter
                    if (ew_Get("start") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("start"))) {
                         lStartRec = ew_ConvertToInt(ew_Get("start"));
                         CCAgentsCalls.StartRecordNumber = lStartRec;
						 
                    } else if (ew_Get("pageno") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("pageno"))) {

                         // Check for Page No
                         int iPageNo = ew_ConvertToInt(ew_Get("pageno"));
                         // Page number to start record: with 50 per page, pageno 3 gives
                         // (3-1)*50+1 = 101. Pageno 0 gives -49, which the next check raises to 1.
                         lStartRec = (iPageNo-1) * lDisplayRecs + 1;
                         if (lStartRec <= 0) {
                              lStartRec = 1;
                         }
                         else if (lStartRec >= ((lTotalRecs-1) / lDisplayRecs) * lDisplayRecs + 1) {
                              // This is the last page's first record. With 120 records and 50 per
                              // page it is (119/50)*50+1 = 101, so pageno 5, with start 201, is
                              // lowered to 101.
                              lStartRec = ((lTotalRecs-1) / lDisplayRecs) * lDisplayRecs + 1;
                         }
                         CCAgentsCalls.StartRecordNumber = lStartRec;
                    }
               }

               // Check if correct start record counter
               lStartRec = CCAgentsCalls.StartRecordNumber; // Get start position
               // The stored start is checked again whatever its source. A start of 0 or less
               // becomes 1, a start beyond lTotalRecs moves to the last page, and a start off a
               // page boundary is moved back: 73 with 50 per page becomes (72/50)*50+1 = 51.
               if (lStartRec <= 0) { // Avoid invalid start record counter
                    lStartRec = 1; // Reset start record counter
                    CCAgentsCalls.StartRecordNumber = lStartRec;
               } else if (lStartRec > lTotalRecs) { // Avoid starting record > total
                    // This relies on lTotalRecs already holding the row count, as LoadRecordset
                    // sets it. Integer division truncates toward zero, so with lTotalRecs 0 and
                    // start 5 this gives (-1/50)*50+1 = 1.
                    lStartRec = ((lTotalRecs-1) / lDisplayRecs) * lDisplayRecs + 1; // Point to last page first record
                    CCAgentsCalls.StartRecordNumber = lStartRec;
               } else if ((lStartRec-1) % lDisplayRecs != 0) {
                    lStartRec = ((lStartRec-1) / lDisplayRecs) * lDisplayRecs + 1; // Point to page boundary
                    CCAgentsCalls.StartRecordNumber = lStartRec;
               }
          }

          // Load default values
          public void LoadDefaultValues() {
          }

          // Load search values for validation
          public void LoadSearchValues() {

               // Load search values
			CCAgentsCalls.AdminsCallcenter.AdvancedSearch.SearchValue = ew_Get("x_AdminsCallcenter");
			// Values and operators come straight from the query string. Only AGCallDate also reads
			// a condition and a second value/operator pair.
			CCAgentsCalls.AdminsCallcenter.AdvancedSearch.SearchOperator = ew_Get("z_AdminsCallcenter");
            CCAgentsCalls.AGCallDate.AdvancedSearch.SearchValue = ew_Get("x_AGCallDate");
            CCAgentsCalls.AGCallDate.AdvancedSearch.SearchOperator = ew_Get("z_AGCallDate");
            CCAgentsCalls.AGCallDate.AdvancedSearch.SearchCondition = ew_Get("v_AGCallDate");
            CCAgentsCalls.AGCallDate.AdvancedSearch.SearchValue2 = ew_Get("y_AGCallDate");
            CCAgentsCalls.AGCallDate.AdvancedSearch.SearchOperator2 = ew_Get("w_AGCallDate");
			CCAgentsCalls.AGCallCampaign.AdvancedSearch.SearchValue = ew_Get("x_AGCallCampaign");
            CCAgentsCalls.AGCallCampaign.AdvancedSearch.SearchOperator = ew_Get("z_AGCallCampaign");
          }

          // Load recordset
          public OdbcDataReader LoadRecordset() {
          // Call Recordset Selecting event
               CCAgentsCalls.Recordset_Selecting(ref CCAgentsCalls.CurrentFilter);

               // Load list page SQL
               string sSql = CCAgentsCalls.ListSQL;

               // Load recordset
               lTotalRecs = -1;
               // Recordset_Selecting receives CurrentFilter by reference before ListSQL is read.
               // The count starts at -1 so the block below can tell whether counting happened.
               OdbcDataReader dr = Conn.GetDataReader(sSql);
               // Rows are counted by reading the whole result once. The reader is then closed and
               // the same SQL runs again, so the caller gets a reader positioned before the first
               // row. The query therefore runs twice.
               if (lTotalRecs < 0 && dr != null && dr.HasRows) {
                    lTotalRecs = 0;
                    while(dr.Read()) { lTotalRecs++; }
                    dr.Close();
                    dr = Conn.GetDataReader(sSql);
               }

               // Call Recordset Selected event
               CCAgentsCalls.Recordset_Selected((DbDataReader)dr);
               // The reader is returned still open. The code above allows for a null reader, and a
               // null or empty result leaves lTotalRecs at -1.
               return dr;
          }
          // Load record by key
          public bool LoadRow() {
               // Loads the one record matching the table's key filter into the field values. It
               // returns false when no row matches or when any exception is thrown, and the
               // temporary reader is closed in every case.
               OdbcDataReader RsRow = null;

               // Call Row Selecting event
               string sFilter = CCAgentsCalls.KeyFilter;
               // Row_Selecting can rewrite the key filter before it becomes CurrentFilter and the
               // SQL is read.
               CCAgentsCalls.Row_Selecting(ref sFilter);

               // Load sql based on filter
               CCAgentsCalls.CurrentFilter = sFilter;
               string sSql = CCAgentsCalls.SQL;
               try {
                    RsRow = Conn.GetTempDataReader(sSql);
					// A return from inside the try still runs the finally block, so the temporary
					// reader is closed on the no-row path too.
					if (!RsRow.Read())
						return false;
                    LoadRowValues(ref RsRow); // Load row values

                    // Call Row Selected event
                    CCAgentsCalls.Row_Selected((DbDataReader)RsRow);
                    return true;
               } catch {
                    // The bare catch also covers errors from LoadRowValues, such as a missing
                    // column, so callers see only false.
                    return false; // Execute query error 
               } finally {
                    Conn.CloseTempDataReader();
               }
          }

          // Load row values from recordset
          public void LoadRowValues(ref OdbcDataReader RsRow) {
               // Columns are read by name. A name missing from the result makes the reader's
               // indexer throw, which LoadRow turns into false. Database nulls arrive as
               // DBNull.Value, not null.
               CCAgentsCalls.AdminsID.DbValue = RsRow["AdminsID"];
               CCAgentsCalls.AdminsCallcenter.DbValue = RsRow["AdminsCallcenter"];
               CCAgentsCalls.AdminsName.DbValue = RsRow["AdminsName"];
               CCAgentsCalls.TotalCalls.DbValue = RsRow["TotalCalls"];
               CCAgentsCalls.OKCalls.DbValue = RsRow["OKCalls"];
               CCAgentsCalls.NECalls.DbValue = RsRow["NECalls"];
               CCAgentsCalls.KICalls.DbValue = RsRow["KICalls"];
               CCAgentsCalls.FNCalls.DbValue = RsRow["FNCalls"];
               CCAgentsCalls.WVCalls.DbValue = RsRow["WVCalls"];
               CCAgentsCalls.QCOK.DbValue = RsRow["QCOK"];
               CCAgentsCalls.QCNE.DbValue = RsRow["QCNE"];
               CCAgentsCalls.QCST.DbValue = RsRow["QCST"];
               CCAgentsCalls.QCWV.DbValue = RsRow["QCWV"];
               CCAgentsCalls.QCEV.DbValue = RsRow["QCEV"];
               CCAgentsCalls.BankOK.DbValue = RsRow["BankOK"];
               CCAgentsCalls.WDR.DbValue = RsRow["WDR"];
               CCAgentsCalls.RLS.DbValue = RsRow["RLS"];
               CCAgentsCalls.AdminsParentID.DbValue = RsRow["AdminsParentID"];
          }

          // Render row values based on field settings
          public void RenderRow() {

               // Call Row_Rendering event
               ViewUrl = CCAgentsCalls.ViewUrl;
               // Per-record URLs are copied from the table object before Row_Rendering, so they
               // describe the record currently loaded into the fields.
               EditUrl = CCAgentsCalls.EditUrl;
               InlineEditUrl = CCAgentsCalls.InlineEditUrl;
               CopyUrl = CCAgentsCalls.CopyUrl;
               InlineCopyUrl = CCAgentsCalls.InlineCopyUrl;
               DeleteUrl = CCAgentsCalls.DeleteUrl;
               CCAgentsCalls.Row_Rendering();

               // Common render codes for all row types
               // AdminsCallcenter

               CCAgentsCalls.AdminsCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
               // These resets run for every row type, so cell classes and attribute collections
               // from the previous row never carry over.
               CCAgentsCalls.AdminsCallcenter.CellCssClass = "";
               CCAgentsCalls.AdminsCallcenter.CellAttrs.Clear();
               CCAgentsCalls.AdminsCallcenter.ViewAttrs.Clear();
               CCAgentsCalls.AdminsCallcenter.EditAttrs.Clear();

               // AdminsName
               CCAgentsCalls.AdminsName.CellCssStyle = "width: 100px; white-space: nowrap;";
               CCAgentsCalls.AdminsName.CellCssClass = "";
               CCAgentsCalls.AdminsName.CellAttrs.Clear();
               CCAgentsCalls.AdminsName.ViewAttrs.Clear();
               CCAgentsCalls.AdminsName.EditAttrs.Clear();

               // TotalCalls
               CCAgentsCalls.TotalCalls.CellCssStyle = "width: 80px; white-space: nowrap;";
               CCAgentsCalls.TotalCalls.CellCssClass = "";
               CCAgentsCalls.TotalCalls.CellAttrs.Clear();
               CCAgentsCalls.TotalCalls.ViewAttrs.Clear();
               CCAgentsCalls.TotalCalls.EditAttrs.Clear();

               // OKCalls
               CCAgentsCalls.OKCalls.CellCssStyle = "width: 60px; white-space: nowrap;";
               CCAgentsCalls.OKCalls.CellCssClass = "";
               CCAgentsCalls.OKCalls.CellAttrs.Clear();
               CCAgentsCalls.OKCalls.ViewAttrs.Clear();
               CCAgentsCalls.OKCalls.EditAttrs.Clear();

               // NECalls
               CCAgentsCalls.NECalls.CellCssStyle = "width: 60px; white-space: nowrap;";
               CCAgentsCalls.NECalls.CellCssClass = "";
               CCAgentsCalls.NECalls.CellAttrs.Clear();
               CCAgentsCalls.NECalls.ViewAttrs.Clear();
               CCAgentsCalls.NECalls.EditAttrs.Clear();

               // KICalls
               CCAgentsCalls.KICalls.CellCssStyle = "width: 60px; white-space: nowrap;";
               CCAgentsCalls.KICalls.CellCssClass = "";
               CCAgentsCalls.KICalls.CellAttrs.Clear();
               CCAgentsCalls.KICalls.ViewAttrs.Clear();
               CCAgentsCalls.KICalls.EditAttrs.Clear();

               // FNCalls
               CCAgentsCalls.FNCalls.CellCssStyle = "width: 60px; white-space: nowrap;";
               CCAgentsCalls.FNCalls.CellCssClass = "";
               CCAgentsCalls.FNCalls.CellAttrs.Clear();
               CCAgentsCalls.FNCalls.ViewAttrs.Clear();
               CCAgentsCalls.FNCalls.EditAttrs.Clear();

               // WVCalls
               CCAgentsCalls.WVCalls.CellCssStyle = "width: 60px; white-space: nowrap;";
               CCAgentsCalls.WVCalls.CellCssClass = "";
               CCAgentsCalls.WVCalls.CellAttrs.Clear();
               CCAgentsCalls.WVCalls.ViewAttrs.Clear();
               CCAgentsCalls.WVCalls.EditAttrs.Clear();

               // QCOK
               CCAgentsCalls.QCOK.CellCssStyle = "width: 60px; white-space: nowrap;";
               CCAgentsCalls.QCOK.CellCssClass = "";
               CCAgentsCalls.QCOK.CellAttrs.Clear();
               CCAgentsCalls.QCOK.ViewAttrs.Clear();
               CCAgentsCalls.QCOK.EditAttrs.Clear();

               // QCNE
               CCAgentsCalls.QCNE.CellCssStyle = "width: 60px; white-space: nowrap;";
               CCAgentsCalls.QCNE.CellCssClass = "";
               CCAgentsCalls.QCNE.CellAttrs.Clear();
               CCAgentsCalls.QCNE.ViewAttrs.Clear();
               CCAgentsCalls.QCNE.EditAttrs.Clear();

               // QCST
               CCAgentsCalls.QCST.CellCssStyle = "width: 60px; white-space: nowrap;";
               CCAgentsCalls.QCST.CellCssClass = "";
               CCAgentsCalls.QCST.CellAttrs.Clear();
               CCAgentsCalls.QCST.ViewAttrs.Clear();
               CCAgentsCalls.QCST.EditAttrs.Clear();

               // QCWV
               CCAgentsCalls.QCWV.CellCssStyle = "width: 60px; white-space: nowrap;";
               CCAgentsCalls.QCWV.CellCssClass = "";
               CCAgentsCalls.QCWV.CellAttrs.Clear();
               CCAgentsCalls.QCWV.ViewAttrs.Clear();
               CCAgentsCalls.QCWV.EditAttrs.Clear();

               // QCEV
               CCAgentsCalls.QCEV.CellCssStyle = "width: 60px; white-space: nowrap;";
               CCAgentsCalls.QCEV.CellCssClass = "";
               CCAgentsCalls.QCEV.CellAttrs.Clear();
               CCAgentsCalls.QCEV.ViewAttrs.Clear();
               CCAgentsCalls.QCEV.EditAttrs.Clear();

               // BankOK
               CCAgentsCalls.BankOK.CellCssStyle = "white-space: nowrap;";
               CCAgentsCalls.BankOK.CellCssClass = "";
               CCAgentsCalls.BankOK.CellAttrs.Clear();
               CCAgentsCalls.BankOK.ViewAttrs.Clear();
               CCAgentsCalls.BankOK.EditAttrs.Clear();

               // WDR
               CCAgentsCalls.WDR.CellCssStyle = "width: 60px; white-space: nowrap;";
               CCAgentsCalls.WDR.CellCssClass = "";
               CCAgentsCalls.WDR.CellAttrs.Clear();
               CCAgentsCalls.WDR.ViewAttrs.Clear();
               CCAgentsCalls.WDR.EditAttrs.Clear();

               // RLS
               CCAgentsCalls.RLS.CellCssStyle = "width: 60px; white-space: nowrap;";
               CCAgentsCalls.RLS.CellCssClass = "";
               CCAgentsCalls.RLS.CellAttrs.Clear();
               CCAgentsCalls.RLS.ViewAttrs.Clear();
               CCAgentsCalls.RLS.EditAttrs.Clear();

               // AGCallDate
               CCAgentsCalls.AGCallDate.CellCssStyle = "white-space: nowrap;";
               CCAgentsCalls.AGCallDate.CellCssClass = "";
               CCAgentsCalls.AGCallDate.CellAttrs.Clear();
               CCAgentsCalls.AGCallDate.ViewAttrs.Clear();
               CCAgentsCalls.AGCallDate.EditAttrs.Clear();

               // AdminsParentID
               CCAgentsCalls.AdminsParentID.CellCssStyle = "white-space: nowrap;";
               CCAgentsCalls.AdminsParentID.CellCssClass = "";
               CCAgentsCalls.AdminsParentID.CellAttrs.Clear();
               CCAgentsCalls.AdminsParentID.ViewAttrs.Clear();
               CCAgentsCalls.AdminsParentID.EditAttrs.Clear();

               // AGCallCampaign
               CCAgentsCalls.AGCallCampaign.CellCssStyle = "white-space: nowrap;";
               CCAgentsCalls.AGCallCampaign.CellCssClass = "";
               CCAgentsCalls.AGCallCampaign.CellAttrs.Clear();
               CCAgentsCalls.AGCallCampaign.ViewAttrs.Clear();
               CCAgentsCalls.AGCallCampaign.EditAttrs.Clear();
               // Every row type except the two aggregate types adds each numeric CurrentValue to
               // its field's Total. Values that IsNumeric rejects, such as DBNull or text, are
               // skipped. TotalCalls values of 12, 8 and DBNull across three rows give a Total of
               // 20.
               if (CCAgentsCalls.RowType != EW_ROWTYPE_AGGREGATEINIT && CCAgentsCalls.RowType != EW_ROWTYPE_AGGREGATE) { // Skip summary row

                    // Accumulate aggregate value
                    if (Microsoft.VisualBasic.Information.IsNumeric(CCAgentsCalls.TotalCalls.CurrentValue)) CCAgentsCalls.TotalCalls.Total += ew_ConvertToDouble(CCAgentsCalls.TotalCalls.CurrentValue); // Accumulate total
                    if (Microsoft.VisualBasic.Information.IsNumeric(CCAgentsCalls.OKCalls.CurrentValue)) CCAgentsCalls.OKCalls.Total += ew_ConvertToDouble(CCAgentsCalls.OKCalls.CurrentValue); // Accumulate total
                    if (Microsoft.VisualBasic.Information.IsNumeric(CCAgentsCalls.NECalls.CurrentValue)) CCAgentsCalls.NECalls.Total += ew_ConvertToDouble(CCAgentsCalls.NECalls.CurrentValue); // Accumulate total
                    if (Microsoft.VisualBasic.Information.IsNumeric(CCAgentsCalls.KICalls.CurrentValue)) CCAgentsCalls.KICalls.Total += ew_ConvertToDouble(CCAgentsCalls.KICalls.CurrentValue); // Accumulate total
                    if (Microsoft.VisualBasic.Information.IsNumeric(CCAgentsCalls.FNCalls.CurrentValue)) CCAgentsCalls.FNCalls.Total += ew_ConvertToDouble(CCAgentsCalls.FNCalls.CurrentValue); // Accumulate total
                    if (Microsoft.VisualBasic.Information.IsNumeric(CCAgentsCalls.WVCalls.CurrentValue)) CCAgentsCalls.WVCalls.Total += ew_ConvertToDouble(CCAgentsCalls.WVCalls.CurrentValue); // Accumulate total
                    if (Microsoft.VisualBasic.Information.IsNumeric(CCAgentsCalls.QCOK.CurrentValue)) CCAgentsCalls.QCOK.Total += ew_ConvertToDouble(CCAgentsCalls.QCOK.CurrentValue); // Accumulate total
                    if (Microsoft.VisualBasic.Information.IsNumeric(CCAgentsCalls.QCNE.CurrentValue)) CCAgentsCalls.QCNE.Total += ew_ConvertToDouble(CCAgentsCalls.QCNE.CurrentValue); // Accumulate total
                    if (Microsoft.VisualBasic.Information.IsNumeric(CCAgentsCalls.QCST.CurrentValue)) CCAgentsCalls.QCST.Total += ew_ConvertToDouble(CCAgentsCalls.QCST.CurrentValue); // Accumulate total
                    if (Microsoft.VisualBasic.Information.IsNumeric(CCAgentsCalls.QCWV.CurrentValue)) CCAgentsCalls.QCWV.Total += ew_ConvertToDouble(CCAgentsCalls.QCWV.CurrentValue); // Accumulate total
                    if (Microsoft.VisualBasic.Information.IsNumeric(CCAgentsCalls.QCEV.CurrentValue)) CCAgentsCalls.QCEV.Total += ew_ConvertToDouble(CCAgentsCalls.QCEV.CurrentValue); // Accumulate total
                    if (Microsoft.VisualBasic.Information.IsNumeric(CCAgentsCalls.BankOK.CurrentValue)) CCAgentsCalls.BankOK.Total += ew_ConvertToDouble(CCAgentsCalls.BankOK.CurrentValue); // Accumulate total
                    if (Microsoft.VisualBasic.Information.IsNumeric(CCAgentsCalls.WDR.CurrentValue)) CCAgentsCalls.WDR.Total += ew_ConvertToDouble(CCAgentsCalls.WDR.CurrentValue); // Accumulate total
                    if (Microsoft.VisualBasic.Information.IsNumeric(CCAgentsCalls.RLS.CurrentValue)) CCAgentsCalls.RLS.Total += ew_ConvertToDouble(CCAgentsCalls.RLS.CurrentValue); // Accumulate total
               }
               // View rows turn raw values into display values. Four fields are looked up in other
               // tables, the counts are shown as stored, and the call date is formatted.
               if (CCAgentsCalls.RowType == EW_ROWTYPE_VIEW) { // View row

                    // AdminsCallcenter
                    if(ew_NotEmpty(CCAgentsCalls.AdminsCallcenter.CurrentValue)) {

                        //Lookup Sql
                        sFilterWrk = ("[CallcentersID] = " + ew_AdjustSql(CCAgentsCalls.AdminsCallcenter.CurrentValue));
                        // The lookup WHERE is built by appending with AND. If ew_AdjustSql leaves
                        // a value of 7 unchanged, the query reads SELECT [CallcentersName] FROM
                        // [Callcenters] WHERE ([CallcentersID] > 1) AND ([CallcentersActive] = 1
                        // AND [CallcentersParentID] > 0) AND ([CallcentersID] = 7) ORDER BY
                        // [CallcentersName] Asc.
                        sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
                        sWhereWrk = "([CallcentersID] > 1)";
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
                        if (sFilterWrk != "") {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (sWhereWrk != "") sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [CallcentersName] Asc";
                        drWrk = Conn.GetTempDataReader(sSqlWrk);
                        // The first matching name is used. When nothing matches, including
                        // callcenters excluded by the fixed conditions, the raw ID is shown
                        // instead.
                        if (drWrk.Read()) {
                            CCAgentsCalls.AdminsCallcenter.ViewValue = drWrk["CallcentersName"];
                        } else {
                            CCAgentsCalls.AdminsCallcenter.ViewValue = CCAgentsCalls.AdminsCallcenter.CurrentValue;
                        }
                        // The temporary reader is closed after each lookup, before the next lookup
                        // opens one through the same connection.
                        Conn.CloseTempDataReader();
                    } else {
                        // An empty value becomes DBNull, which Convert.ToString below turns into
                        // an empty string before upper-casing.
                        CCAgentsCalls.AdminsCallcenter.ViewValue = System.DBNull.Value; //  DbNullValue
                    }
                    CCAgentsCalls.AdminsCallcenter.ViewValue = Convert.ToString(CCAgentsCalls.AdminsCallcenter.ViewValue).ToUpper(); // Convert To Upper Case
                    CCAgentsCalls.AdminsCallcenter.CssStyle = "";
                    CCAgentsCalls.AdminsCallcenter.CssClass = "";
                    CCAgentsCalls.AdminsCallcenter.ViewCustomAttributes = "";

                    // AdminsName
                    if(ew_NotEmpty(CCAgentsCalls.AdminsName.CurrentValue)) {

                        //Lookup Sql
                        sFilterWrk = ("[AdminsName] = '" + ew_AdjustSql(CCAgentsCalls.AdminsName.CurrentValue) + "'");
                        // AdminsName is looked up by the name itself, quoted as text, and limited
                        // to rows with AdminsLevel 5 and AdminsActive 1. A match re-reads the same
                        // name and no match keeps the raw one, so the shown text is the stored
                        // name either way, upper-cased below.
                        sSqlWrk = "SELECT DISTINCT [AdminsName] FROM [Admins]";
                        sWhereWrk = "";
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "([AdminsLevel] = 5 And [AdminsActive] = 1)";
                        if (sFilterWrk != "") {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (sWhereWrk != "") sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [AdminsName] Asc";
                        drWrk = Conn.GetTempDataReader(sSqlWrk);
                        if (drWrk.Read()) {
                            CCAgentsCalls.AdminsName.ViewValue = drWrk["AdminsName"];
                        } else {
                            CCAgentsCalls.AdminsName.ViewValue = CCAgentsCalls.AdminsName.CurrentValue;
                        }
                        Conn.CloseTempDataReader();
                    } else {
                        CCAgentsCalls.AdminsName.ViewValue = System.DBNull.Value; //  DbNullValue
                    }
                    CCAgentsCalls.AdminsName.ViewValue = Convert.ToString(CCAgentsCalls.AdminsName.ViewValue).ToUpper(); // Convert To Upper Case
                    CCAgentsCalls.AdminsName.CssStyle = "font-weight:bold;";
                    CCAgentsCalls.AdminsName.CssClass = "";
                    CCAgentsCalls.AdminsName.ViewCustomAttributes = "";

                    // Set up catagory for chart
                    string sCatName = ew_HtmlEncode(CCAgentsCalls.AdminsName.ViewValue);
                    // Each view row adds one category named by the HTML-encoded display name. The
                    // OKCalls, QCOK and QCST sections below each add one <set> with the raw
                    // CurrentValue, so the categories and the three series line up row by row.
                    strCatXML = strCatXML + "<category name='"  +  sCatName  +  "' hoverText='"  +  sCatName  +  "'/>";

                    // TotalCalls
                    CCAgentsCalls.TotalCalls.ViewValue = CCAgentsCalls.TotalCalls.CurrentValue;
                    CCAgentsCalls.TotalCalls.CssStyle = "font-weight:bold;text-align:right;";
                    CCAgentsCalls.TotalCalls.CssClass = "";
                    CCAgentsCalls.TotalCalls.ViewCustomAttributes = "";

                    // OKCalls
                    CCAgentsCalls.OKCalls.ViewValue = CCAgentsCalls.OKCalls.CurrentValue;
                    CCAgentsCalls.OKCalls.CssStyle = "font-weight:bold;text-align:right;color:#ff4500;";
                    CCAgentsCalls.OKCalls.CssClass = "";
                    CCAgentsCalls.OKCalls.ViewCustomAttributes = "";

                    // Set up data for chart
                    strAGOKXML = strAGOKXML + "<set value='"  +  CCAgentsCalls.OKCalls.CurrentValue  +  "' />";

                    // NECalls
                    CCAgentsCalls.NECalls.ViewValue = CCAgentsCalls.NECalls.CurrentValue;
                    CCAgentsCalls.NECalls.CssStyle = "text-align:right;";
                    CCAgentsCalls.NECalls.CssClass = "";
                    CCAgentsCalls.NECalls.ViewCustomAttributes = "";

                    // KICalls
                    CCAgentsCalls.KICalls.ViewValue = CCAgentsCalls.KICalls.CurrentValue;
                    CCAgentsCalls.KICalls.CssStyle = "text-align:right;";
                    CCAgentsCalls.KICalls.CssClass = "";
                    CCAgentsCalls.KICalls.ViewCustomAttributes = "";

                    // FNCalls
                    CCAgentsCalls.FNCalls.ViewValue = CCAgentsCalls.FNCalls.CurrentValue;
                    CCAgentsCalls.FNCalls.CssStyle = "text-align:right;";
                    CCAgentsCalls.FNCalls.CssClass = "";
                    CCAgentsCalls.FNCalls.ViewCustomAttributes = "";

                    // WVCalls
                    CCAgentsCalls.WVCalls.ViewValue = CCAgentsCalls.WVCalls.CurrentValue;
                    CCAgentsCalls.WVCalls.CssStyle = "text-align:right;";
                    CCAgentsCalls.WVCalls.CssClass = "";
                    CCAgentsCalls.WVCalls.ViewCustomAttributes = "";

                    // QCOK
                    CCAgentsCalls.QCOK.ViewValue = CCAgentsCalls.QCOK.CurrentValue;
                    CCAgentsCalls.QCOK.CssStyle = "font-weight:bold;text-align:right;color:#0000ff;";
                    CCAgentsCalls.QCOK.CssClass = "";
                    CCAgentsCalls.QCOK.ViewCustomAttributes = "";

                    // Set up data for chart
                    strQCOKXML = strQCOKXML + "<set value='"  +  CCAgentsCalls.QCOK.CurrentValue  +  "' />";

                    // QCNE
                    CCAgentsCalls.QCNE.ViewValue = CCAgentsCalls.QCNE.CurrentValue;
                    CCAgentsCalls.QCNE.CssStyle = "text-align:right;";
                    CCAgentsCalls.QCNE.CssClass = "";
                    CCAgentsCalls.QCNE.ViewCustomAttributes = "";

                    // QCST
                    CCAgentsCalls.QCST.ViewValue = CCAgentsCalls.QCST.CurrentValue;
                    CCAgentsCalls.QCST.CssStyle = "font-weight:bold;text-align:right;color:#cc0000;";
                    CCAgentsCalls.QCST.CssClass = "";
                    CCAgentsCalls.QCST.ViewCustomAttributes = "";

                    // Set up data for chart
                    strQCSTXML = strQCSTXML + "<set value='"  +  CCAgentsCalls.QCST.CurrentValue  +  "' />";

                    // QCWV
                    CCAgentsCalls.QCWV.ViewValue = CCAgentsCalls.QCWV.CurrentValue;
                    CCAgentsCalls.QCWV.CssStyle = "text-align:right;";
                    CCAgentsCalls.QCWV.CssClass = "";
                    CCAgentsCalls.QCWV.ViewCustomAttributes = "";

                    // QCEV
                    CCAgentsCalls.QCEV.ViewValue = CCAgentsCalls.QCEV.CurrentValue;
                    CCAgentsCalls.QCEV.CssStyle = "text-align:right;";
                    CCAgentsCalls.QCEV.CssClass = "";
                    CCAgentsCalls.QCEV.ViewCustomAttributes = "";

                    // BankOK
                    CCAgentsCalls.BankOK.ViewValue = CCAgentsCalls.BankOK.CurrentValue;
                    CCAgentsCalls.BankOK.CssStyle = "text-align:right;";
                    CCAgentsCalls.BankOK.CssClass = "";
                    CCAgentsCalls.BankOK.ViewCustomAttributes = "";

                    // WDR
                    CCAgentsCalls.WDR.ViewValue = CCAgentsCalls.WDR.CurrentValue;
                    CCAgentsCalls.WDR.CssStyle = "text-align:right;";
                    CCAgentsCalls.WDR.CssClass = "";
                    CCAgentsCalls.WDR.ViewCustomAttributes = "";

                    // RLS
                    CCAgentsCalls.RLS.ViewValue = CCAgentsCalls.RLS.CurrentValue;
                    CCAgentsCalls.RLS.CssStyle = "text-align:right;";
                    CCAgentsCalls.RLS.CssClass = "";
                    CCAgentsCalls.RLS.ViewCustomAttributes = "";

                    // AGCallDate
                    CCAgentsCalls.AGCallDate.ViewValue = CCAgentsCalls.AGCallDate.CurrentValue;
                    // The display value starts as the raw date and is then replaced by the text
                    // that ew_FormatDateTime produces with the format code given here.
                    CCAgentsCalls.AGCallDate.ViewValue = ew_FormatDateTime(CCAgentsCalls.AGCallDate.ViewValue, 7);
                    CCAgentsCalls.AGCallDate.CssStyle = "";
                    CCAgentsCalls.AGCallDate.CssClass = "";
                    CCAgentsCalls.AGCallDate.ViewCustomAttributes = "";

                    // AdminsParentID
                    if(ew_NotEmpty(CCAgentsCalls.AdminsParentID.CurrentValue)) {

                        //Lookup Sql
                        sFilterWrk = ("[AdminsID] = " + ew_AdjustSql(CCAgentsCalls.AdminsParentID.CurrentValue));
                        // The parent admin ID is resolved to that admin's name with no extra
                        // conditions. Unmatched IDs show the raw ID, and the result is
                        // upper-cased.
                        sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
                        sWhereWrk = "";
                        if (sFilterWrk != "") {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (sWhereWrk != "") sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [AdminsName] Asc";
                        drWrk = Conn.GetTempDataReader(sSqlWrk);
                        if (drWrk.Read()) {
                            CCAgentsCalls.AdminsParentID.ViewValue = drWrk["AdminsName"];
                        } else {
                            CCAgentsCalls.AdminsParentID.ViewValue = CCAgentsCalls.AdminsParentID.CurrentValue;
                        }
                        Conn.CloseTempDataReader();
                    } else {
                        CCAgentsCalls.AdminsParentID.ViewValue = System.DBNull.Value; //  DbNullValue
                    }
                    CCAgentsCalls.AdminsParentID.ViewValue = Convert.ToString(CCAgentsCalls.AdminsParentID.ViewValue).ToUpper(); // Convert To Upper Case
                    CCAgentsCalls.AdminsParentID.CssStyle = "";
                    CCAgentsCalls.AdminsParentID.CssClass = "";
                    CCAgentsCalls.AdminsParentID.ViewCustomAttributes = "";

                    // AGCallCampaign
                    if(ew_NotEmpty(CCAgentsCalls.AGCallCampaign.CurrentValue)) {

                        //Lookup Sql
                        sFilterWrk = ("[CampaignsID] = " + ew_AdjustSql(CCAgentsCalls.AGCallCampaign.CurrentValue));
                        // Campaign IDs resolve to campaign names. Unlike the other three lookups,
                        // this display value is not upper-cased.
                        sSqlWrk = "SELECT [CampaignsName] FROM [dbo].[Campaigns]";
                        sWhereWrk = "";
                        if (sFilterWrk != "") {
                            if (sWhereWrk != "") sWhereWrk += " AND ";
                            sWhereWrk += "(" + sFilterWrk + ")";
                        }
                        if (sWhereWrk != "") sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [CampaignsName] Asc";
                        drWrk = Conn.GetTempDataReader(sSqlWrk);
                        if (drWrk.Read()) {
                            CCAgentsCalls.AGCallCampaign.ViewValue = drWrk["CampaignsName"];
                        } else {
                            CCAgentsCalls.AGCallCampaign.ViewValue = CCAgentsCalls.AGCallCampaign.CurrentValue;
                        }
                        Conn.CloseTempDataReader();
                    } else {
                        CCAgentsCalls.AGCallCampaign.ViewValue = System.DBNull.Value; //  DbNullValue
                    }
                    CCAgentsCalls.AGCallCampaign.CssStyle = "";
                    CCAgentsCalls.AGCallCampaign.CssClass = "";
                    CCAgentsCalls.AGCallCampaign.ViewCustomAttributes = "";

                    // AdminsCallcenter
                    CCAgentsCalls.AdminsCallcenter.HrefValue = "";
                    CCAgentsCalls.AdminsCallcenter.TooltipValue = "";

                    // AdminsName
                    CCAgentsCalls.AdminsName.HrefValue = "";
                    CCAgentsCalls.AdminsName.TooltipValue = "";

                    // TotalCalls
                    CCAgentsCalls.TotalCalls.HrefValue = "";
                    CCAgentsCalls.TotalCalls.TooltipValue = "";

                    // OKCalls
                    CCAgentsCalls.OKCalls.HrefValue = "";
                    CCAgentsCalls.OKCalls.TooltipValue = "";

                    // NECalls
                    CCAgentsCalls.NECalls.HrefValue = "";
                    CCAgentsCalls.NECalls.TooltipValue = "";

                    // KICalls
                    CCAgentsCalls.KICalls.HrefValue = "";
                    CCAgentsCalls.KICalls.TooltipValue = "";

                    // FNCalls
                    CCAgentsCalls.FNCalls.HrefValue = "";
                    CCAgentsCalls.FNCalls.TooltipValue = "";

                    // WVCalls
                    CCAgentsCalls.WVCalls.HrefValue = "";
                    CCAgentsCalls.WVCalls.TooltipValue = "";

                    // QCOK
                    CCAgentsCalls.QCOK.HrefValue = "";
                    CCAgentsCalls.QCOK.TooltipValue = "";

                    // QCNE
                    CCAgentsCalls.QCNE.HrefValue = "";
                    CCAgentsCalls.QCNE.TooltipValue = "";

                    // QCST
                    CCAgentsCalls.QCST.HrefValue = "";
                    CCAgentsCalls.QCST.TooltipValue = "";

                    // QCWV
                    CCAgentsCalls.QCWV.HrefValue = "";
                    CCAgentsCalls.QCWV.TooltipValue = "";

                    // QCEV
                    CCAgentsCalls.QCEV.HrefValue = "";
                    CCAgentsCalls.QCEV.TooltipValue = "";

                    // BankOK
                    CCAgentsCalls.BankOK.HrefValue = "";
                    CCAgentsCalls.BankOK.TooltipValue = "";

                    // WDR
                    CCAgentsCalls.WDR.HrefValue = "";
                    CCAgentsCalls.WDR.TooltipValue = "";

                    // RLS
                    CCAgentsCalls.RLS.HrefValue = "";
                    CCAgentsCalls.RLS.TooltipValue = "";

                    // AGCallDate
                    CCAgentsCalls.AGCallDate.HrefValue = "";
                    CCAgentsCalls.AGCallDate.TooltipValue = "";

                    // AdminsParentID
                    CCAgentsCalls.AdminsParentID.HrefValue = "";
                    CCAgentsCalls.AdminsParentID.TooltipValue = "";

                    // AGCallCampaign
                    CCAgentsCalls.AGCallCampaign.HrefValue = "";
                    CCAgentsCalls.AGCallCampaign.TooltipValue = "";
               } else if (CCAgentsCalls.RowType == EW_ROWTYPE_SEARCH) { // Search row

                    // AdminsCallcenter
                    CCAgentsCalls.AdminsCallcenter.EditCustomAttributes = "";
					// Search rows build dropdown data instead of display values. The callcenter
					// list uses the same fixed conditions as the view lookup, narrowed further by
					// Callcenters.AddUserIDFilter.
					sFilterWrk = "";
					
						//Lookup Sql
						sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
						sWhereWrk = "([CallcentersID] > 1)";
                        if (sWhereWrk != "") sWhereWrk += " AND ";
                        sWhereWrk += "([CallcentersActive] = 1 AND [CallcentersParentID] > 0)";
                            if (sFilterWrk != "") {
                                if (sWhereWrk != "") sWhereWrk += " AND ";
                                sWhereWrk += "(" + sFilterWrk + ")";
                            }
                            sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
                        if (sWhereWrk != "") sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [CallcentersName] Asc";
                        alwrk = Conn.GetRows(sSqlWrk);

						// A placeholder entry is inserted at index 0 of the rows from GetRows,
						// with an empty first value and the "PleaseSelect" phrase as its text, so
						// the first option carries no ID.
						alwrk.Insert(0, new OrderedDictionary());
						((OrderedDictionary)alwrk[0]).Add("0", "");
						((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
						CCAgentsCalls.AdminsCallcenter.EditValue = alwrk;

                    // AdminsName
                    CCAgentsCalls.AdminsName.EditCustomAttributes = "";

                    // TotalCalls
                    CCAgentsCalls.TotalCalls.EditCustomAttributes = "";
                    // Numeric columns get their current search value, HTML-encoded, as the
                    // text-box content. AdminsName and AdminsParentID get attributes only, with no
                    // edit value.
                    CCAgentsCalls.TotalCalls.EditValue = ew_HtmlEncode(CCAgentsCalls.TotalCalls.AdvancedSearch.SearchValue);

                    // OKCalls
                    CCAgentsCalls.OKCalls.EditCustomAttributes = "";
                    CCAgentsCalls.OKCalls.EditValue = ew_HtmlEncode(CCAgentsCalls.OKCalls.AdvancedSearch.SearchValue);

                    // NECalls
                    CCAgentsCalls.NECalls.EditCustomAttributes = "";
                    CCAgentsCalls.NECalls.EditValue = ew_HtmlEncode(CCAgentsCalls.NECalls.AdvancedSearch.SearchValue);

                    // KICalls
                    CCAgentsCalls.KICalls.EditCustomAttributes = "";
                    CCAgentsCalls.KICalls.EditValue = ew_HtmlEncode(CCAgentsCalls.KICalls.AdvancedSearch.SearchValue);

                    // FNCalls
                    CCAgentsCalls.FNCalls.EditCustomAttributes = "";
                    CCAgentsCalls.FNCalls.EditValue = ew_HtmlEncode(CCAgentsCalls.FNCalls.AdvancedSearch.SearchValue);

                    // WVCalls
                    CCAgentsCalls.WVCalls.EditCustomAttributes = "";
                    CCAgentsCalls.WVCalls.EditValue = ew_HtmlEncode(CCAgentsCalls.WVCalls.AdvancedSearch.SearchValue);

                    // QCOK
                    CCAgentsCalls.QCOK.EditCustomAttributes = "";
                    CCAgentsCalls.QCOK.EditValue = ew_HtmlEncode(CCAgentsCalls.QCOK.AdvancedSearch.SearchValue);

                    // QCNE
                    CCAgentsCalls.QCNE.EditCustomAttributes = "";
                    CCAgentsCalls.QCNE.EditValue = ew_HtmlEncode(CCAgentsCalls.QCNE.AdvancedSearch.SearchValue);

                    // QCST
                    CCAgentsCalls.QCST.EditCustomAttributes = "";
                    CCAgentsCalls.QCST.EditValue = ew_HtmlEncode(CCAgentsCalls.QCST.AdvancedSearch.SearchValue);

                    // QCWV
                    CCAgentsCalls.QCWV.EditCustomAttributes = "";
                    CCAgentsCalls.QCWV.EditValue = ew_HtmlEncode(CCAgentsCalls.QCWV.AdvancedSearch.SearchValue);

                    // QCEV
                    CCAgentsCalls.QCEV.EditCustomAttributes = "";
                    CCAgentsCalls.QCEV.EditValue = ew_HtmlEncode(CCAgentsCalls.QCEV.AdvancedSearch.SearchValue);

                    // BankOK
                    CCAgentsCalls.BankOK.EditCustomAttributes = "";
                    CCAgentsCalls.BankOK.EditValue = ew_HtmlEncode(CCAgentsCalls.BankOK.AdvancedSearch.SearchValue);

                    // WDR
                    CCAgentsCalls.WDR.EditCustomAttributes = "";
                    CCAgentsCalls.WDR.EditValue = ew_HtmlEncode(CCAgentsCalls.WDR.AdvancedSearch.SearchValue);

                    // RLS
                    CCAgentsCalls.RLS.EditCustomAttributes = "";
                    CCAgentsCalls.RLS.EditValue = ew_HtmlEncode(CCAgentsCalls.RLS.AdvancedSearch.SearchValue);

                    // AGCallDate
                    CCAgentsCalls.AGCallDate.EditCustomAttributes = "";
                    // AGCallDate fills two boxes: EditValue from SearchValue and EditValue2 from
                    // SearchValue2, which is the y_ key in session.
                    CCAgentsCalls.AGCallDate.EditValue = ew_HtmlEncode(CCAgentsCalls.AGCallDate.AdvancedSearch.SearchValue);
                    CCAgentsCalls.AGCallDate.EditCustomAttributes = "";
                    CCAgentsCalls.AGCallDate.EditValue2 = ew_HtmlEncode(CCAgentsCalls.AGCallDate.AdvancedSearch.SearchValue2);

                    // AdminsParentID
                    CCAgentsCalls.AdminsParentID.EditCustomAttributes = "";

                    // AGCallCampaign
                    CCAgentsCalls.AGCallCampaign.EditCustomAttributes = "";
					sFilterWrk = "";
						//Lookup Sql
                        sSqlWrk = "SELECT [CampaignsID], [CampaignsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [dbo].[Campaigns]";
                        sWhereWrk = "";
                            if (sFilterWrk != "") {
                                if (sWhereWrk != "") sWhereWrk += " AND ";
                                sWhereWrk += "(" + sFilterWrk + ")";
                            }
                            // The campaign list has no fixed conditions. Only the user-ID filter
                            // from Campaigns.AddUserIDFilter narrows it.
                            sWhereWrk = Campaigns.AddUserIDFilter(sWhereWrk);
                        if (sWhereWrk != "") sSqlWrk = sSqlWrk + " WHERE " + sWhereWrk;
                        sSqlWrk += " ORDER BY [CampaignsName] Asc";
                        alwrk = Conn.GetRows(sSqlWrk);

						// The same placeholder entry as for callcenters is inserted at index 0, so
						// this dropdown also starts with an option that has an empty value.
						alwrk.Insert(0, new OrderedDictionary());
						((OrderedDictionary)alwrk[0]).Add("0", "");
						((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
						CCAgentsCalls.AGCallCampaign.EditValue = alwrk;
               } else if (CCAgentsCalls.RowType == EW_ROWTYPE_AGGREGATEINIT) { // Initialize aggregate
                    // The aggregate-init row sets all fourteen totals to 0 before view rows add
                    // into them. Without this, totals would continue from whatever values the
                    // field objects already held.
                    CCAgentsCalls.TotalCalls.Total = 0; // Initialize total
                    CCAgentsCalls.OKCalls.Total = 0; // Initialize total
                    CCAgentsCalls.NECalls.Total = 0; // Initialize total
                    CCAgentsCalls.KICalls.Total = 0; // Initialize total
                    CCAgentsCalls.FNCalls.Total = 0; // Initialize total
                    CCAgentsCalls.WVCalls.Total = 0; // Initialize total
                    CCAgentsCalls.QCOK.Total = 0; // Initialize total
                    CCAgentsCalls.QCNE.Total = 0; // Initialize total
                    CCAgentsCalls.QCST.Total = 0; // Initialize total
                    CCAgentsCalls.QCWV.Total = 0; // Initialize total
                    CCAgentsCalls.QCEV.Total = 0; // Initialize total
                    CCAgentsCalls.BankOK.Total = 0; // Initialize total
                    CCAgentsCalls.WDR.Total = 0; // Initialize total
                    CCAgentsCalls.RLS.Total = 0; // Initialize total
               } else if (CCAgentsCalls.RowType == EW_ROWTYPE_AGGREGATE) { // Aggregate row
                    // The aggregate row writes each Total into CurrentValue and shows it with the
                    // same styling as the view row, and links are cleared. After rows of 12 and 8,
                    // TotalCalls shows 20.
                    CCAgentsCalls.TotalCalls.CurrentValue = CCAgentsCalls.TotalCalls.Total;
                    CCAgentsCalls.TotalCalls.ViewValue = CCAgentsCalls.TotalCalls.CurrentValue;
                    CCAgentsCalls.TotalCalls.CssStyle = "font-weight:bold;text-align:right;";
                    CCAgentsCalls.TotalCalls.CssClass = "";
                    CCAgentsCalls.TotalCalls.ViewCustomAttributes = "";
                    CCAgentsCalls.TotalCalls.HrefValue = ""; // Clear href value
                    CCAgentsCalls.OKCalls.CurrentValue = CCAgentsCalls.OKCalls.Total;
                    CCAgentsCalls.OKCalls.ViewValue = CCAgentsCalls.OKCalls.CurrentValue;
                    CCAgentsCalls.OKCalls.CssStyle = "font-weight:bold;text-align:right;color:#ff4500;";
                    CCAgentsCalls.OKCalls.CssClass = "";
                    CCAgentsCalls.OKCalls.ViewCustomAttributes = "";
                    CCAgentsCalls.OKCalls.HrefValue = ""; // Clear href value
                    CCAgentsCalls.NECalls.CurrentValue = CCAgentsCalls.NECalls.Total;
                    CCAgentsCalls.NECalls.ViewValue = CCAgentsCalls.NECalls.CurrentValue;
                    CCAgentsCalls.NECalls.CssStyle = "text-align:right;";
                    CCAgentsCalls.NECalls.CssClass = "";
                    CCAgentsCalls.NECalls.ViewCustomAttributes = "";
                    CCAgentsCalls.NECalls.HrefValue = ""; // Clear href value
                    CCAgentsCalls.KICalls.CurrentValue = CCAgentsCalls.KICalls.Total;
                    CCAgentsCalls.KICalls.ViewValue = CCAgentsCalls.KICalls.CurrentValue;
                    CCAgentsCalls.KICalls.CssStyle = "text-align:right;";
                    CCAgentsCalls.KICalls.CssClass = "";
                    CCAgentsCalls.KICalls.ViewCustomAttributes = "";
                    CCAgentsCalls.KICalls.HrefValue = ""; // Clear href value
                    CCAgentsCalls.FNCalls.CurrentValue = CCAgentsCalls.FNCalls.Total;
                    CCAgentsCalls.FNCalls.ViewValue = CCAgentsCalls.FNCalls.CurrentValue;
                    CCAgentsCalls.FNCalls.CssStyle = "text-align:right;";
                    CCAgentsCalls.FNCalls.CssClass = "";
                    CCAgentsCalls.FNCalls.ViewCustomAttributes = "";
                    CCAgentsCalls.FNCalls.HrefValue = ""; // Clear href value
                    CCAgentsCalls.WVCalls.CurrentValue = CCAgentsCalls.WVCalls.Total;
                    CCAgentsCalls.WVCalls.ViewValue = CCAgentsCalls.WVCalls.CurrentValue;
                    CCAgentsCalls.WVCalls.CssStyle = "text-align:right;";
                    CCAgentsCalls.WVCalls.CssClass = "";
                    CCAgentsCalls.WVCalls.ViewCustomAttributes = "";
                    CCAgentsCalls.WVCalls.HrefValue = ""; // Clear href value
                    CCAgentsCalls.QCOK.CurrentValue = CCAgentsCalls.QCOK.Total;
                    CCAgentsCalls.QCOK.ViewValue = CCAgentsCalls.QCOK.CurrentValue;
                    CCAgentsCalls.QCOK.CssStyle = "font-weight:bold;text-align:right;color:#0000ff;";
                    CCAgentsCalls.QCOK.CssClass = "";
                    CCAgentsCalls.QCOK.ViewCustomAttributes = "";
                    CCAgentsCalls.QCOK.HrefValue = ""; // Clear href value
                    CCAgentsCalls.QCNE.CurrentValue = CCAgentsCalls.QCNE.Total;
                    CCAgentsCalls.QCNE.ViewValue = CCAgentsCalls.QCNE.CurrentValue;
                    CCAgentsCalls.QCNE.CssStyle = "text-align:right;";
                    CCAgentsCalls.QCNE.CssClass = "";
                    CCAgentsCalls.QCNE.ViewCustomAttributes = "";
                    CCAgentsCalls.QCNE.HrefValue = ""; // Clear href value
                    CCAgentsCalls.QCST.CurrentValue = CCAgentsCalls.QCST.Total;
                    CCAgentsCalls.QCST.ViewValue = CCAgentsCalls.QCST.CurrentValue;
                    CCAgentsCalls.QCST.CssStyle = "font-weight:bold;text-align:right;color:#cc0000;";
                    CCAgentsCalls.QCST.CssClass = "";
                    CCAgentsCalls.QCST.ViewCustomAttributes = "";
                    CCAgentsCalls.QCST.HrefValue = ""; // Clear href value
                    CCAgentsCalls.QCWV.CurrentValue = CCAgentsCalls.QCWV.Total;
                    CCAgentsCalls.QCWV.ViewValue = CCAgentsCalls.QCWV.CurrentValue;
                    CCAgentsCalls.QCWV.CssStyle = "text-align:right;";
                    CCAgentsCalls.QCWV.CssClass = "";
                    CCAgentsCalls.QCWV.ViewCustomAttributes = "";
                    CCAgentsCalls.QCWV.HrefValue = ""; // Clear href value
                    CCAgentsCalls.QCEV.CurrentValue = CCAgentsCalls.QCEV.Total;
                    CCAgentsCalls.QCEV.ViewValue = CCAgentsCalls.QCEV.CurrentValue;
                    CCAgentsCalls.QCEV.CssStyle = "text-align:right;";
                    CCAgentsCalls.QCEV.CssClass = "";
                    CCAgentsCalls.QCEV.ViewCustomAttributes = "";
                    CCAgentsCalls.QCEV.HrefValue = ""; // Clear href value
                    CCAgentsCalls.BankOK.CurrentValue = CCAgentsCalls.BankOK.Total;
                    CCAgentsCalls.BankOK.ViewValue = CCAgentsCalls.BankOK.CurrentValue;
                    CCAgentsCalls.BankOK.CssStyle = "text-align:right;";
                    CCAgentsCalls.BankOK.CssClass = "";
                    CCAgentsCalls.BankOK.ViewCustomAttributes = "";
                    CCAgentsCalls.BankOK.HrefValue = ""; // Clear href value
                    CCAgentsCalls.WDR.CurrentValue = CCAgentsCalls.WDR.Total;
                    CCAgentsCalls.WDR.ViewValue = CCAgentsCalls.WDR.CurrentValue;
                    CCAgentsCalls.WDR.CssStyle = "text-align:right;";
                    CCAgentsCalls.WDR.CssClass = "";
                    CCAgentsCalls.WDR.ViewCustomAttributes = "";
                    CCAgentsCalls.WDR.HrefValue = ""; // Clear href value
                    CCAgentsCalls.RLS.CurrentValue = CCAgentsCalls.RLS.Total;
                    CCAgentsCalls.RLS.ViewValue = CCAgentsCalls.RLS.CurrentValue;
                    CCAgentsCalls.RLS.CssStyle = "text-align:right;";
                    CCAgentsCalls.RLS.CssClass = "";
                    CCAgentsCalls.RLS.ViewCustomAttributes = "";
                    CCAgentsCalls.RLS.HrefValue = ""; // Clear href value
               }
               // Row_Rendered runs for every row type except the aggregate-init row.
               if(CCAgentsCalls.RowType != EW_ROWTYPE_AGGREGATEINIT) { // Not initial row

                    // Call Row Rendered event
                    CCAgentsCalls.Row_Rendered();
				}
          }

          // Validate search
          public bool ValidateSearch() {

               // Initialize
               ParentPage.gsSearchError = "";
			// Accepts every search and clears gsSearchError, so Page_Main always goes on to build
			// the advanced-search clause.
			return true;
          }

          // Load advanced search
          public void LoadAdvancedSearch() {
				// Restores only the search values from session, not operators or conditions,
				// unlike GetSearchParm, which restores all five settings.
				CCAgentsCalls.AdminsCallcenter.AdvancedSearch.SearchValue = CCAgentsCalls.GetAdvancedSearch("x_AdminsCallcenter");
            	CCAgentsCalls.AGCallDate.AdvancedSearch.SearchValue = CCAgentsCalls.GetAdvancedSearch("x_AGCallDate");
            	CCAgentsCalls.AGCallDate.AdvancedSearch.SearchValue2 = CCAgentsCalls.GetAdvancedSearch("y_AGCallDate");
            	CCAgentsCalls.AGCallCampaign.AdvancedSearch.SearchValue = CCAgentsCalls.GetAdvancedSearch("x_AGCallCampaign");
          }

          // Page Load event
          public void Page_Load() {
          }

          // Page Unload event
          public void Page_Unload() {
          }

          // Page Redirecting event
          public void Page_Redirecting(ref string url) {
          }

          // Message Showing event
          public void Message_Showing(ref string msg) {
          }

          // Form Custom Validate event
          public bool Form_CustomValidate(ref string CustomError) {
               // Always succeeds, and the error text passed by reference is left as given.
               return true;
          }

          // ListOptions Load event
          public void ListOptions_Load() {
         }

          // ListOptions Rendered event

		  public void ListOptions_Rendered(){
		  
		  }
     }
}
