/*
 * Produces the paged, searchable list page for the audit trail table. The ASP.NET page's Page_Load
 * creates a cAuditTrail_list, runs Page_Init and then Page_Main, and Page_Unload disposes it.
 * Page_Init handles login, table permission, the user profile and export mode. Page_Main applies
 * request commands, search and sort, and leaves the combined WHERE filter in
 * AuditTrail.SessionWhere. Search values move from the request into each field's AdvancedSearch,
 * become SQL in BuildSearchSql and are saved under x_/z_/v_/y_/w_ keys, so a later request with no
 * search values gets them back. LoadRecordset, SetUpStartRec, LoadRow and RenderRow then count,
 * page, read and format the rows.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Web.Profile;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using Microsoft.VisualBasic.CompilerServices;

public partial class AuditTraillist : XTR7_CallcentermaskeCY
{

#pragma warning disable 109
	/// <summary>
	/// The new modifier hides a base-page member of the same name. A fresh instance is created on
	/// every Page_Load and disposed in Page_Unload.
	/// </summary>
	new public cAuditTrail_list AuditTrail_list;
#pragma warning restore 109

	// Page Load event
	protected void Page_Load(Object sender, System.EventArgs e)
	{
		// Created before anything else because Page_Init and Page_Main share its state, including
		// the table objects and the connection that its constructor sets up.
		AuditTrail_list = new cAuditTrail_list(this);

		// Page Init
		AuditTrail_list.Page_Init();

		// With buffering on, Page_Terminate's Response.Clear can discard output already written
		// before it redirects. The cache setting keeps the list from being served from a browser
		// cache.
		Response.Buffer = true;
		Response.Cache.SetCacheability(HttpCacheability.NoCache);

		// Page main processing
		AuditTrail_list.Page_Main();
	}

	// Page Unload event
	protected void Page_Unload(Object sender, System.EventArgs e)
	{
		// If the constructor threw in Page_Load, the field was never assigned and stays null, so
		// there is nothing to dispose.
		if (AuditTrail_list != null)
		{
			// Dispose runs Page_Terminate with an empty URL, which only does the cleanup steps and
			// never redirects.
			AuditTrail_list.Dispose();
		}
	}

	//
	// Page class
	//
	public class cAuditTrail_list : XTR7_CallcentermaskeCY.XTR7Page, IDisposable
	{

		// Table
		private DbDataReader drWrk;
		/// <summary>
		/// Scratch SQL parts and results used by the xUser lookups in RenderRow. They are
		/// overwritten for every row rendered and carry nothing between rows.
		/// </summary>
		private string sSqlWrk;
		private string sWhereWrk;
		private string sFilterWrk;
		private ArrayList alwrk;

		// Paging and search variables
		public int lDisplayRecs;
		/// <summary>
		/// lStartRec is a 1-based record number kept on a page boundary. With lDisplayRecs at 20
		/// the valid starts are 1, 21, 41 and so on. An lDisplayRecs of -1 means all records.
		/// </summary>
		public int lStartRec;
		public int lStopRec;
		/// <summary>
		/// LoadRecordset sets this to -1 and then to the counted total. SetUpStartRec uses it to
		/// clamp the start, so it must be loaded before that runs.
		/// </summary>
		public int lTotalRecs;
		public int lRecRange;
		/// <summary>
		/// The search WHERE that Page_Main assembles. It is either newly built, or taken from
		/// AuditTrail.SearchWhere when the request produced none.
		/// </summary>
		public string sSrchWhere;
		public int lRecCnt;
		public int lEditRowCnt;
		public int lRowCnt;
		public int lRowIndex;
		public int lRecPerRow;
		public int lColCnt;
		/// <summary>
		/// Page_Main sets both to empty. When sDbDetailFilter is non-empty, it is ANDed in front of
		/// the search filter.
		/// </summary>
		public string sDbMasterFilter;
		public string sDbDetailFilter;
		public bool bMasterRecordExists;
		public cListOptions ListOptions;
		public string sMultiSelectKey;
		/// <summary>
		/// Set by RestoreSearchParms. It is true when the request carried no x_ or y_ search
		/// values. While true, Page_Main keeps the saved start position instead of going back to
		/// record 1.
		/// </summary>
		public bool RestoreSearch;
		public int x_ewPriv;
		public cNumericPager Pager;

		/// <summary>
		/// Appends each value after a &lt;br /&gt; separator and wraps the whole text in &lt;p&gt;
		/// on read. For example, setting "a" and then "b" reads back as "&lt;p&gt;a&lt;br
		/// /&gt;b&lt;/p&gt;", and an empty message reads back as empty.
		/// </summary>
		public string DebugMsg
		{
			get
			{
				return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
			}
			set
			{
				if (m_DebugMsg != "")
				{
					m_DebugMsg += "<br />" + value;
				}
				else
				{
					m_DebugMsg = value;
				}
			}
		}

		/// <summary>
		/// Kept in session so the message survives a redirect. A new value is appended after
		/// &lt;br&gt; unless ew_SameStr finds it equal to the stored text. For example, "Saved"
		/// followed by "Saved" stays "Saved".
		/// </summary>
		public string Message
		{
			get
			{
				return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			set
			{
				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"]))
				{
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
					{
						ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
					}
				}
				else
				{
					ew_Session["CallcentermaskeCY_Message"] = value;
				}
			}
		}

		// Show message
		public void ShowMessage()
		{
			// Reads the session message and lets Message_Showing change it. It writes only
			// non-empty text, then clears the session key so the message shows only once.
			string h = Message;
			Message_Showing(ref h);
			if (h != "")
			{
				ew_Write("<p><span class=\"ewMessage\">" + h + "</span></p>");
			}
			ew_Session["CallcentermaskeCY_Message"] = "";
		}

		/// <summary>
		/// The result always ends in "?" or "&amp;", so callers can append "name=value" directly.
		/// With tokens on, it becomes the current page + "?t=" + TableVar + "&amp;".
		/// </summary>
		public string PageUrl
		{
			get
			{
				string PageUrl = ew_CurrentPage() + "?";
				if (AuditTrail.UseTokenInUrl)
					PageUrl += "t=" + AuditTrail.TableVar + "&";
				return PageUrl;
			}
		}

		/// <summary>
		/// With tokens on, the request belongs to this page only if "t" equals TableVar. The
		/// query-string value is checked last, so it overrides the form value. If neither is
		/// present, the result is false. With tokens off, the result is always true.
		/// </summary>
		public bool IsPageRequest()
		{
			if (AuditTrail.UseTokenInUrl) {
				bool IsPageRequest = false;
				if (ObjForm != null)
					IsPageRequest = (AuditTrail.TableVar == ObjForm.GetValue("t"));
				if (ew_Get("t") != "")
					IsPageRequest = AuditTrail.TableVar == ew_Get("t");
				return IsPageRequest;
			} else {
				return true;
			}
		}
#pragma warning disable 109
		/// <summary>
		/// Casts the parent page to AuditTraillist. The cast throws InvalidCastException if the
		/// page was built with a different parent.
		/// </summary>
		public AuditTraillist AspNetPage
		{
			get
			{
				return (AuditTraillist)m_ParentPage;
			}
		}

#pragma warning restore 109
		// Table variable
		public cAuditTrail AuditTrail
		{
			get
			{
				// The table object lives on the parent page rather than here, so the instance the
				// constructor assigns is the same one the parent page sees.
				return ParentPage.AuditTrail;
			}
			set
			{
				ParentPage.AuditTrail = value;
			}
		}

		// Table variable
		public cAdmins Admins
		{
			get
			{
				// Like AuditTrail, Admins is stored on and read from the parent page.
				return ParentPage.Admins;
			}
			set
			{
				ParentPage.Admins = value;
			}
		}
		/// <summary>
		/// These URL fields are filled in the constructor and refreshed for each row in RenderRow.
		/// </summary>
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
		/// <summary>
		/// Starts empty, so the first DebugMsg assignment replaces it instead of appending.
		/// </summary>
		protected string m_DebugMsg = "";

		//
		// Page main
		//
		public cAuditTrail_list(XTR7_CallcentermaskeCY APage)
		{
			// Must be set first, because the AuditTrail and Admins setters below write through
			// ParentPage.
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "list";
			m_PageObjName = "AuditTrail_list";
			m_PageObjTypeName = "cAuditTrail_list";

			// Language object
			Language = new cLanguage(this);

			// Table object (AuditTrail)
			m_TableName = "AuditTrail";
			// Must exist before the export URLs just below, because PageUrl reads
			// AuditTrail.UseTokenInUrl and AuditTrail.TableVar.
			AuditTrail = new cAuditTrail(this);

			// Table object (Admins)
			Admins = new cAdmins(this);

			// Export options
			ExportPrintUrl = PageUrl + "export=print";
			// Each export URL is PageUrl plus an export value. With tokens off, this one is the
			// current page + "?export=excel".
			ExportExcelUrl = PageUrl + "export=excel";
			ExportWordUrl = PageUrl + "export=word";
			ExportHtmlUrl = PageUrl + "export=html";
			ExportXmlUrl = PageUrl + "export=xml";
			ExportCsvUrl = PageUrl + "export=csv";

			// Table URLs
			AddUrl = AuditTrail.AddUrl;
			InlineAddUrl = PageUrl + "a=add";
			GridAddUrl = PageUrl + "a=gridadd";
			GridEditUrl = PageUrl + "a=gridedit";
			// Multi-delete and multi-update are plain page names without the PageUrl prefix, so no
			// token is added.
			MultiDeleteUrl = "AuditTraildelete.aspx";
			MultiUpdateUrl = "AuditTrailupdate.aspx";

			// Connect to database
			Conn = new cConnection();

			// List options
			ListOptions = new cListOptions();
		}
		// Page Init
		public void Page_Init()
		{

			// User profile
			UserProfile = new cUserProfile(this);
			// Security
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));
			// Checks run in order: password expiry, then login with one auto-login attempt, then
			// table permission. Each failure calls Page_Terminate with a URL, which redirects
			// through Response.Redirect(url), and that call ends the response.
			Security = new cAdvancedSecurity(this);
			if (Security.IsPasswordExpired())
				this.Page_Terminate("changepwd.aspx");
			// AutoLogin is tried only when not already logged in. The second IsLoggedIn check
			// decides whether to send the user to login.aspx.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn())
			{
				// Records the current URL before redirecting to login.aspx.
				Security.SaveLastUrl();
				this.Page_Terminate("login.aspx");
			}
			// The Loading and Loaded events surround the load of this table's permissions, and
			// CanList below is read from that load.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(this.TableName);
			Security.TablePermission_Loaded();
			// Without list permission the user is also sent to login.aspx, after the current URL
			// is saved.
			if (!Security.CanList)
			{
				Security.SaveLastUrl();
				this.Page_Terminate("login.aspx"); // Not logged in
			}
			// The user ID is loaded only for a logged-in user, between the UserID_Loading and
			// UserID_Loaded events.
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();

			// Update last accessed time
			if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID))
			{
				// A valid profile is saved to the database for every user except the system
				// administrator. An invalid one gets the UserProfileCorrupted phrase written
				// straight into the response.
				if (!Security.IsSysAdmin())
				{
					UserProfile.SaveProfileToDatabase(CurrentUserName());
				}
			}
			else
			{
				HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Export
			if (ew_Get("export") != "")
				AuditTrail.Export = ew_Get("export");
			else if (ew_Post("exporttype") != "") // Post form for export
				AuditTrail.Export = ew_Post("exporttype");
			else
				AuditTrail.ExportReturnUrl = ew_CurrentUrl();
			// The export value comes from the "export" query value first, then from the posted
			// "exporttype". With neither, the current URL is kept as ExportReturnUrl. Both the
			// mode and the table name are copied to the parent page for its header.
			ParentPage.gsExport = AuditTrail.Export; // Get export parameter, used in header
			ParentPage.gsExportFile = AuditTrail.TableVar; // Get export file, used in header

			// Aditional Page Code
			ParentPage.Page_Loading();

			// Load Page
			Page_Load();
		}

		// Page terminate
		public void Dispose()
		{
			// Passes an empty URL, so Page_Terminate cleans up without redirecting.
			Page_Terminate("");
		}
		
		public void Page_Terminate(string url)
		{
			// Cleanup runs first: the unload events, closing the connection, disposing both table
			// objects and dropping references. The redirect comes last because Response.Redirect
			// ends the request.
			Page_Unload();

			// Aditional Page Code
			ParentPage.Page_Unloaded();

			// Close connection
			Conn.Dispose();

			// Clean up security
			Security = null;

			// Clean up table
			AuditTrail.Dispose();

			// Clean up table
			Admins.Dispose();

			// Clean up list options
			ListOptions = null;

			// Clean up form values
			ObjForm = null;

			// Go to URL if specified
			Page_Redirecting(ref url);
			// An empty URL after Page_Redirecting means no redirect. Otherwise, Clear drops
			// buffered output so only the redirect is sent.
			if (url != "") {
				HttpContext.Current.Response.Clear();
				HttpContext.Current.Response.Redirect(url);
			}
		}

		/// <summary>
		/// Steps in order: paging from RecPerPage, the cmd actions, list options, search values
		/// from the request or the session, sort order, and the advanced WHERE. The search is then
		/// combined with the detail and permission filters into AuditTrail.SessionWhere.
		/// </summary>
		public void Page_Main()
		{

			// Paging variables
			lDisplayRecs = 20;
			lRecRange = 10;
			lRecCnt = 0;

			// Search variables
			string sSrchAdvanced = "";
			string sSrchBasic = "";

			// Set up Search SQL
			sSrchWhere = "";
			sDbMasterFilter = "";
			sDbDetailFilter = "";

			// Check pager request
			if (IsPageRequest()) {

				// Setup pager
				SetUpDisplayRecs();

				// Reset start position (reset command)
				ResetCmd();

				// Setup list options
				SetupListOptions();

				// Get search values
				LoadSearchValues();

				// Validate search
				if (!ValidateSearch()) {

					// Non-validate search, show if any message
					Message = ParentPage.gsSearchError;
				}
				// Runs after LoadSearchValues. If the request had no search values, the empty
				// values just loaded are replaced by the ones saved in session.
				RestoreSearchParms();

				// Build search criteria
				AuditTrail.Recordset_SearchValidated();

				// Set up sorting order
				SetUpSortOrder();

				// Search options
				if (ParentPage.gsSearchError == "") {
					// Built only when ValidateSearch left no error text. ValidateSearch always
					// clears the error, so this branch is always taken.
					sSrchAdvanced = AdvancedSearchWhere();
				}

				// Set up sorting order
				SetUpSortOrder();
			}

			// Restore display records
			if (AuditTrail.RecordsPerPage == -1 || AuditTrail.RecordsPerPage > 0) { // Restore from Session
				// RecordsPerPage comes from session. -1 (all) or a positive count is used as is,
				// while 0 or any other negative value falls back to 20.
				lDisplayRecs = AuditTrail.RecordsPerPage;
			} else {
				lDisplayRecs = 20; // Load default
			}

			// Load Sorting Order
			LoadSortOrder();

			// Build advanced search criteria
			if (sSrchAdvanced != "")
			{
				// Each side is wrapped in parentheses so its own ORs stay grouped. For example, "A
				// OR B" and "C" become "(A OR B) AND (C)".
				if (sSrchWhere != "")
				{
					sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchAdvanced + ")";
				}
				else
				{
					sSrchWhere = sSrchAdvanced;
				}
			}

			// Build basic search criteria
			if (sSrchBasic != "")
			{
				if (sSrchWhere != "")
				{
					sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchBasic + ")";
				}
				else
				{
					sSrchWhere = sSrchBasic;
				}
			}

			// Build search criteria
			AuditTrail.Recordset_Searching(ref sSrchWhere);

			// Save search criteria
			if (sSrchWhere != "") {
				// A non-empty WHERE is saved to session. If the request brought new search values,
				// the start goes back to record 1. An empty WHERE takes the one saved earlier in
				// session, so the filter persists across pages.
				if (sSrchAdvanced == "")
					ResetAdvancedSearchParms();
				AuditTrail.SearchWhere = sSrchWhere;
				if (!RestoreSearch)
				{

					// Reset list start position
					lStartRec = 1;
					AuditTrail.StartRecordNumber = lStartRec;
				}
			} else {
				sSrchWhere = AuditTrail.SearchWhere;
			}

			// Build filter
			string sFilter = "";
			if (!Security.CanList)
			{
				// "(0=1)" matches no rows, so without list permission the list is empty whatever
				// the search is.
				sFilter = "(0=1)"; // Filter all records
			}

			// Restore master/detail filter
			if (sDbDetailFilter != "")
			{
				if (sFilter != "")
				{
					sFilter = "(" + sFilter + ") AND (" + sDbDetailFilter + ")";
				}
				else
				{
					sFilter = sDbDetailFilter;
				}
			}

			// Restore search settings from Session
			if (sSrchWhere != "")
			{
				if (sFilter != "")
				{
					// For example, a detail filter D and a search S give "(D) AND (S)". Only the
					// search gives just S.
					sFilter = "(" + sFilter + ") AND (" + sSrchWhere + ")";
				}
				else
				{
					sFilter = sSrchWhere;
				}
			}

			// Set up filter in session
			AuditTrail.SessionWhere = sFilter;
			// Cleared so that the list filter is held only in SessionWhere once Page_Main returns.
			AuditTrail.CurrentFilter = "";
		}
		// Set up number of records displayed per page
		public void SetUpDisplayRecs()
		{
			// A numeric value sets the page size, "all" (any case) sets -1, and anything else sets
			// 20. For example, "RecPerPage=0" stores 0, and Page_Main then falls back to 20. Any
			// RecPerPage value also resets the start to record 1.
			string sWrk = ew_Get("RecPerPage");
			if (sWrk != "")
			{
				if (Microsoft.VisualBasic.Information.IsNumeric(sWrk))
				{
					lDisplayRecs = ew_ConvertToInt(sWrk);
				}
				else
				{
					if (ew_SameText(sWrk, "all")) // Display all records
					{
						lDisplayRecs = -1;
					}
					else
					{
						lDisplayRecs = 20;
					}
				}
				AuditTrail.RecordsPerPage = lDisplayRecs; // Save to Session

				// Reset start position
				lStartRec = 1;
				AuditTrail.StartRecordNumber = lStartRec;
			}
		}

		// Advanced search WHERE clause based on QueryString
		// values from Search page (return SQL)

		private string AdvancedSearchWhere()
		{


			// Check Security
			if (!Security.CanSearch)
			{
				// Without search permission no advanced filter is built and no search values are
				// saved.
				return "";
			}
			string sWhere = "";

			// Field xDateTime
			BuildSearchSql(ref sWhere, AuditTrail.xDateTime, false);

			// Field xScript
			BuildSearchSql(ref sWhere, AuditTrail.xScript, false);

			// Field xUser
			BuildSearchSql(ref sWhere, AuditTrail.xUser, false);

			// Field xAction
			BuildSearchSql(ref sWhere, AuditTrail.xAction, false);

			// Field xTable
			BuildSearchSql(ref sWhere, AuditTrail.xTable, false);

			// Field xField
			BuildSearchSql(ref sWhere, AuditTrail.xField, false);

			// Field xKeyValue
			BuildSearchSql(ref sWhere, AuditTrail.xKeyValue, false);

			// Field xOldValue
			BuildSearchSql(ref sWhere, AuditTrail.xOldValue, false);

			// Field xNewValue
			BuildSearchSql(ref sWhere, AuditTrail.xNewValue, false);
			// The nine fields are saved to session only when at least one produced SQL, so a
			// request with no usable criteria leaves earlier saved values in place.
			if (sWhere != "") {
				SetSearchParm(AuditTrail.xDateTime);
				SetSearchParm(AuditTrail.xScript);
				SetSearchParm(AuditTrail.xUser);
				SetSearchParm(AuditTrail.xAction);
				SetSearchParm(AuditTrail.xTable);
				SetSearchParm(AuditTrail.xField);
				SetSearchParm(AuditTrail.xKeyValue);
				SetSearchParm(AuditTrail.xOldValue);
				SetSearchParm(AuditTrail.xNewValue);
			}
			return sWhere;
		}

		// Build search sql
		public void BuildSearchSql(ref string Where, cField Fld, bool MultiValue)
		{
			// Removes the first two characters of FldVar. The keys built from the result, such as
			// "x_" + FldParm, line up with names like x_xUser used elsewhere on this page.
			string FldParm = Fld.FldVar.Substring(2);
			string FldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue); // Get search value
			string FldOpr = Fld.AdvancedSearch.SearchOperator; // Get search operator
			string FldCond = Fld.AdvancedSearch.SearchCondition; // Get search condition
			string FldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2); // Get search value 2
			string FldOpr2 = Fld.AdvancedSearch.SearchOperator2; // Get search operator 2
			string sWrk = "";

			// "Like" do not support multi value
			FldOpr = FldOpr.Trim().ToUpper();
			// An empty operator is treated as "=", for both the first and the second value.
			if (FldOpr == "") FldOpr = "=";
			FldOpr2 = FldOpr2.Trim().ToUpper();
			if (FldOpr2 == "") FldOpr2 = "=";
			// Multi-value matching applies only to LIKE, and only when a given second value also
			// uses LIKE. AdvancedSearchWhere passes false for every field, so the single-value
			// branch runs.
			if (FldOpr != "LIKE")
				MultiValue = false;
			if (FldOpr2 != "LIKE" && FldVal2 != "")
				MultiValue = false;
			if (MultiValue)
			{
				// The second value counts only when a condition is given. Two parts are joined by
				// that condition, for example "(p1) OR (p2)".
				string sWrk1 = (FldVal != "") ? ew_GetMultiSearchSql(ref Fld, FldVal) : ""; // Field value 1
				string sWrk2 = (FldVal2 != "" && FldCond != "") ? ew_GetMultiSearchSql(ref Fld, FldVal2) : ""; // Field value 2
				sWrk = sWrk1;
				if (sWrk2 != "") {
					if (sWrk != "") {
						sWrk = "(" + sWrk + ") " + FldCond + " (" + sWrk2 + ")";
					} else {
						sWrk = sWrk2;
					}
				}
			} else {
				// Both values are converted for the field's type before ew_GetSearchSql builds the
				// clause from values, operators and condition.
				FldVal = ConvertSearchValue(ref Fld, FldVal);
				FldVal2 = ConvertSearchValue(ref Fld, FldVal2);
				sWrk = ew_GetSearchSql(ref Fld, FldVal, FldOpr, FldCond, FldVal2, FldOpr2);
			}
			// Each field's clause is wrapped and joined with AND. Two fields give "(A) AND (B)",
			// and an empty clause adds nothing.
			if (sWrk != "") {
				if (Where != "") Where += " AND ";
				Where += "(" + sWrk + ")";
			}
		}

		// Set search parameters
		public void SetSearchParm(cField Fld)
		{
			string FldParm = Fld.FldVar.Substring(2);
			// The five parts are stored under these prefixes: x_ value, z_ operator, v_ condition,
			// y_ second value, w_ second operator. GetSearchParm and LoadSearchValues use the same
			// prefixes, so all three must stay in step.
			AuditTrail.SetAdvancedSearch("x_" + FldParm, Fld.AdvancedSearch.SearchValue);
			AuditTrail.SetAdvancedSearch("z_" + FldParm, Fld.AdvancedSearch.SearchOperator);
			AuditTrail.SetAdvancedSearch("v_" + FldParm, Fld.AdvancedSearch.SearchCondition);
			AuditTrail.SetAdvancedSearch("y_" + FldParm, Fld.AdvancedSearch.SearchValue2);
			AuditTrail.SetAdvancedSearch("w_" + FldParm, Fld.AdvancedSearch.SearchOperator2);
		}

		// Get search parameters
		public void GetSearchParm(cField Fld)
		{
			string FldParm = Fld.FldVar.Substring(2);
			// Reads back the same five keys that SetSearchParm writes, into the field's
			// AdvancedSearch.
			Fld.AdvancedSearch.SearchValue = AuditTrail.GetAdvancedSearch("x_" + FldParm);
			Fld.AdvancedSearch.SearchOperator = AuditTrail.GetAdvancedSearch("z_" + FldParm);
			Fld.AdvancedSearch.SearchCondition = AuditTrail.GetAdvancedSearch("v_" + FldParm);
			Fld.AdvancedSearch.SearchValue2 = AuditTrail.GetAdvancedSearch("y_" + FldParm);
			Fld.AdvancedSearch.SearchOperator2 = AuditTrail.GetAdvancedSearch("w_" + FldParm);
		}

		// Convert search value
		public string ConvertSearchValue(ref cField Fld, string FldVal)
		{
			// For a boolean field, "1" stays "1" and any other non-empty value becomes "0", so
			// "true" gives "0". An empty value falls through unchanged. A non-empty date is
			// unformatted using the field's own date format.
			if (Fld.FldDataType == EW_DATATYPE_BOOLEAN) { // Boolean
				if (ew_NotEmpty(FldVal))
				{
					if (FldVal == "1")
					{
						return "1";
					}
					else
					{
						return "0";
					}
				}
			} else if (Fld.FldDataType == EW_DATATYPE_DATE && ew_NotEmpty(FldVal)) { // Date and Time type
				return ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
			}
			return FldVal;
		}

		// Restore all search parameters
		public void ResetSearchParms()
		{

			// Clear search where
			sSrchWhere = "";
			// Clears both the working and the saved search WHERE, then the saved per-field values.
			AuditTrail.SearchWhere = sSrchWhere;
			ResetAdvancedSearchParms();
		}

		// Load default value for filters
		public void ResetAdvancedSearchParms()
		{

			// Field xDateTime
			AuditTrail.SetAdvancedSearch("x_xDateTime", "");
			// Only xDateTime has a saved second value to clear. Saved operators and conditions are
			// not cleared here.
			AuditTrail.SetAdvancedSearch("y_xDateTime", "");

			// Field xScript
			AuditTrail.SetAdvancedSearch("x_xScript", "");

			// Field xUser
			AuditTrail.SetAdvancedSearch("x_xUser", "");

			// Field xAction
			AuditTrail.SetAdvancedSearch("x_xAction", "");

			// Field xTable
			AuditTrail.SetAdvancedSearch("x_xTable", "");

			// Field xField
			AuditTrail.SetAdvancedSearch("x_xField", "");

			// Field xKeyValue
			AuditTrail.SetAdvancedSearch("x_xKeyValue", "");

			// Field xOldValue
			AuditTrail.SetAdvancedSearch("x_xOldValue", "");

			// Field xNewValue
			AuditTrail.SetAdvancedSearch("x_xNewValue", "");
		}

		// Restore search parameters
		public void RestoreSearchParms()
		{
			// This local shadows the RestoreSearch field and is copied into it below.
			bool RestoreSearch = true;

			// Field xDateTime
			if (ew_Get("x_xDateTime") != "") RestoreSearch = false;
			// Any x_ or y_ search value in the query string marks a new search. An operator alone
			// (z_) does not.
			if (ew_Get("y_xDateTime") != "") RestoreSearch = false;

			// Field xScript
			if (ew_Get("x_xScript") != "") RestoreSearch = false;

			// Field xUser
			if (ew_Get("x_xUser") != "") RestoreSearch = false;

			// Field xAction
			if (ew_Get("x_xAction") != "") RestoreSearch = false;

			// Field xTable
			if (ew_Get("x_xTable") != "") RestoreSearch = false;

			// Field xField
			if (ew_Get("x_xField") != "") RestoreSearch = false;

			// Field xKeyValue
			if (ew_Get("x_xKeyValue") != "") RestoreSearch = false;

			// Field xOldValue
			if (ew_Get("x_xOldValue") != "") RestoreSearch = false;

			// Field xNewValue
			if (ew_Get("x_xNewValue") != "") RestoreSearch = false;
			this.RestoreSearch = RestoreSearch;
			if (RestoreSearch) {

				// Field xDateTime
				GetSearchParm(AuditTrail.xDateTime);

				// Field xScript
				GetSearchParm(AuditTrail.xScript);

				// Field xUser
				GetSearchParm(AuditTrail.xUser);

				// Field xAction
				GetSearchParm(AuditTrail.xAction);

				// Field xTable
				GetSearchParm(AuditTrail.xTable);

				// Field xField
				GetSearchParm(AuditTrail.xField);

				// Field xKeyValue
				GetSearchParm(AuditTrail.xKeyValue);

				// Field xOldValue
				GetSearchParm(AuditTrail.xOldValue);

				// Field xNewValue
				GetSearchParm(AuditTrail.xNewValue);
			}
		}

		// Set up Sort parameters
		public void SetUpSortOrder()
		{

			// Check for order field
			if (ew_Get("order") != "") {
				// A new order value from the query string is passed to each field's UpdateSort,
				// and the start goes back to record 1 so the first page of the new order is shown.
				AuditTrail.CurrentOrder = ew_Get("order");
				AuditTrail.CurrentOrderType = ew_Get("ordertype");

				// Field xDateTime
				AuditTrail.UpdateSort(AuditTrail.xDateTime);

				// Field xScript
				AuditTrail.UpdateSort(AuditTrail.xScript);

				// Field xUser
				AuditTrail.UpdateSort(AuditTrail.xUser);

				// Field xAction
				AuditTrail.UpdateSort(AuditTrail.xAction);

				// Field xTable
				AuditTrail.UpdateSort(AuditTrail.xTable);

				// Field xField
				AuditTrail.UpdateSort(AuditTrail.xField);

				// Field xKeyValue
				AuditTrail.UpdateSort(AuditTrail.xKeyValue);

				// Field xOldValue
				AuditTrail.UpdateSort(AuditTrail.xOldValue);

				// Field xNewValue
				AuditTrail.UpdateSort(AuditTrail.xNewValue);

				// Reset start position
				AuditTrail.StartRecordNumber = 1;
			}
		}
		// Load Sorting Order
		public void LoadSortOrder()
		{
			// Falls back to the table's default SqlOrderBy only when session holds no order, and
			// saves that default to session.
			string sSortFld = AuditTrail.SessionOrderBy;
			if (sSortFld == "" && AuditTrail.SqlOrderBy != "")
			{
				sSortFld = AuditTrail.SqlOrderBy;
				AuditTrail.SessionOrderBy = sSortFld;
			}
		}

		//  Reset command
		public void ResetCmd()
		{

			// Check reset command
			if (ew_Get("cmd") != "") {
				// Handles deletelogs (only with delete permission), reset or resetall (clears the
				// search) and resetsort (clears the sort). Any non-empty cmd, even an unknown one,
				// resets the start to record 1.
				string sCmd = ew_Get("cmd");

				// Delete logs command
				if (ew_SameText(sCmd, "deletelogs") && Security.CanDelete)
				{
					// After the logs are deleted, Page_Terminate redirects to the current page
					// name, which ends this request.
					AuditTrail.DeleteLogs();

					// Redirect to success page directly
					Page_Terminate(ew_CurrentPage());
				}

				// Reset search command
				if (ew_SameText(sCmd, "reset") || ew_SameText(sCmd, "resetall"))
					ResetSearchParms();

				// Reset sorting order
				if (ew_SameText(sCmd, "resetsort")) {
					string sOrderBy = "";
					AuditTrail.SessionOrderBy = sOrderBy;
					AuditTrail.xDateTime.Sort = "";
					AuditTrail.xScript.Sort = "";
					AuditTrail.xUser.Sort = "";
					AuditTrail.xAction.Sort = "";
					AuditTrail.xTable.Sort = "";
					AuditTrail.xField.Sort = "";
					AuditTrail.xKeyValue.Sort = "";
					AuditTrail.xOldValue.Sort = "";
					AuditTrail.xNewValue.Sort = "";
				}

				// Reset start position
				lStartRec = 1;
				AuditTrail.StartRecordNumber = lStartRec;
			}
		}
		// Set up list options
		public void SetupListOptions()
		{

			// Load list page specific options
			ListOptions_Load();

			// Hide list options
			if (AuditTrail.Export != "" || AuditTrail.CurrentAction == "gridadd" || AuditTrail.CurrentAction == "gridedit")
			{
				// List options are hidden while exporting and in the gridadd and gridedit actions.
				ListOptions.HideAllOptions();
			}
		}

		// Render list options
		public void RenderListOptions()
		{
			// Defaults load first, then the extension hook, then the Rendered event.
			ListOptions.LoadDefault();
			RenderListOptionsExt();
			ListOptions_Rendered();
		}

		// Render list options (extended codes)
		public void RenderListOptionsExt()
		{
		}
		// Set up starting record parameters
		public void SetUpStartRec()
		{
			// A page size of 0 leaves the start untouched.
			if (lDisplayRecs == 0) {
				return;
			}
			if (IsPageRequest()) // Validate request
			{

				// Check for a START parameter
				if (ew_Get("start") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("start")))
				{
					// The "start" value is taken as given and snapped to a valid start by the
					// checks below.
					lStartRec = ew_ConvertToInt(ew_Get("start"));
					AuditTrail.StartRecordNumber = lStartRec;
				} else if (ew_Get("pageno") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("pageno"))) {
					int nPageNo = ew_ConvertToInt(ew_Get("pageno"));
					// For example, with 20 per page, pageno 3 gives 41. With 45 records the last
					// page starts at ((45-1)/20)*20+1 = 41, so pageno 5 (81) is clamped to 41, and
					// pageno 0 (-19) becomes 1.
					lStartRec = (nPageNo - 1) * lDisplayRecs + 1;
					if (lStartRec <= 0) {
						lStartRec = 1;
					} else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1) { 
						lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
					}
					AuditTrail.StartRecordNumber = lStartRec;
				}
			}
			// The value is always read back from the table's saved start, so with no start or
			// pageno the start saved earlier applies.
			lStartRec = AuditTrail.StartRecordNumber;

			// Check if correct start record counter
			if (lStartRec <= 0) { // Avoid invalid start record counter
				// 0 or less becomes 1. A start past the total moves to the first record of the
				// last page, and with 0 records integer division gives (-1/20)*20+1 = 1. An
				// off-boundary start snaps down, so 27 with 20 per page becomes 21.
				lStartRec = 1; // Reset start record counter
				AuditTrail.StartRecordNumber = lStartRec;
			} else if (lStartRec > lTotalRecs) { // Avoid starting record > total records
				lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to last page first record
				AuditTrail.StartRecordNumber = lStartRec;
			} else if (((lStartRec - 1) % lDisplayRecs) != 0) {
				lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to page boundary
				AuditTrail.StartRecordNumber = lStartRec;
			}
		}

		// Load default values
		public void LoadDefaultValues()
		{
		}

		// Load search values for validation
		public void LoadSearchValues()
		{

			// Load search values
			// xDateTime

			AuditTrail.xDateTime.AdvancedSearch.SearchValue = ew_Get("x_xDateTime");
			// Every field gets its value and operator from the request. Only xDateTime also reads
			// a condition and a second value and operator.
			AuditTrail.xDateTime.AdvancedSearch.SearchOperator = ew_Get("z_xDateTime");
			AuditTrail.xDateTime.AdvancedSearch.SearchCondition = ew_Get("v_xDateTime");
			AuditTrail.xDateTime.AdvancedSearch.SearchValue2 = ew_Get("y_xDateTime");
			AuditTrail.xDateTime.AdvancedSearch.SearchOperator2 = ew_Get("w_xDateTime");

			// xScript
			AuditTrail.xScript.AdvancedSearch.SearchValue = ew_Get("x_xScript");
			AuditTrail.xScript.AdvancedSearch.SearchOperator = ew_Get("z_xScript");

			// xUser
			AuditTrail.xUser.AdvancedSearch.SearchValue = ew_Get("x_xUser");
			AuditTrail.xUser.AdvancedSearch.SearchOperator = ew_Get("z_xUser");

			// xAction
			AuditTrail.xAction.AdvancedSearch.SearchValue = ew_Get("x_xAction");
			AuditTrail.xAction.AdvancedSearch.SearchOperator = ew_Get("z_xAction");

			// xTable
			AuditTrail.xTable.AdvancedSearch.SearchValue = ew_Get("x_xTable");
			AuditTrail.xTable.AdvancedSearch.SearchOperator = ew_Get("z_xTable");

			// xField
			AuditTrail.xField.AdvancedSearch.SearchValue = ew_Get("x_xField");
			AuditTrail.xField.AdvancedSearch.SearchOperator = ew_Get("z_xField");

			// xKeyValue
			AuditTrail.xKeyValue.AdvancedSearch.SearchValue = ew_Get("x_xKeyValue");
			AuditTrail.xKeyValue.AdvancedSearch.SearchOperator = ew_Get("z_xKeyValue");

			// xOldValue
			AuditTrail.xOldValue.AdvancedSearch.SearchValue = ew_Get("x_xOldValue");
			AuditTrail.xOldValue.AdvancedSearch.SearchOperator = ew_Get("z_xOldValue");

			// xNewValue
			AuditTrail.xNewValue.AdvancedSearch.SearchValue = ew_Get("x_xNewValue");
			AuditTrail.xNewValue.AdvancedSearch.SearchOperator = ew_Get("z_xNewValue");
		}

		// Load recordset
		public OdbcDataReader LoadRecordset()
		{

			// Call Recordset Selecting event
			AuditTrail.Recordset_Selecting(ref AuditTrail.CurrentFilter);

			// Load list page sql
			string sSql = AuditTrail.ListSQL;

			// Load recordcount
			lTotalRecs = -1;
			try
			{
				// Tries a count query first. Any failure is swallowed and leaves lTotalRecs at -1.
				string sCnt = AuditTrail.SelectCountSQL;

				// Get record count from SQL view, e.g. SELECT COUNT(*) FROM (table) AS COUNT
				lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sCnt));
			}
			catch
			{
			}
			OdbcDataReader RsWrk = Conn.GetDataReader(sSql);

			// Get record count from recordset
			if (lTotalRecs < 0 && RsWrk != null)
			{
				// If the count failed, the rows are counted by reading through the reader, which
				// is then reopened because it cannot go back. With no rows, lTotalRecs stays -1.
				if (RsWrk.HasRows)
				{
					lTotalRecs = 0;
					while (RsWrk.Read())
					{
						lTotalRecs += 1;
					}

					// Close recordset
					RsWrk.Close();
					RsWrk = Conn.GetDataReader(sSql);
				}
			}

			// Call Recordset Selected event
			AuditTrail.Recordset_Selected(RsWrk);
			// The caller receives the open reader and is responsible for it.
			return RsWrk;
		}

		// Load row
		public bool LoadRow()
		{
			OdbcDataReader dr = null;
			// Row_Selecting may change the key filter before it becomes CurrentFilter, and
			// CurrentFilter then shapes AuditTrail.SQL. Any exception returns false, and the temp
			// reader is closed on every path.
			string sSql = AuditTrail.KeyFilter;
			AuditTrail.Row_Selecting(ref sSql);
			AuditTrail.CurrentFilter = sSql;
			string sGetRowSql = AuditTrail.SQL;
			try {
				dr = Conn.GetTempDataReader(sGetRowSql);
				if (dr.Read()) {
					LoadRowValues(ref dr);
					AuditTrail.Row_Selected(dr);
					return true;
				} else {
					return false;
				}
			} catch {
				return false;
			} finally {
				Conn.CloseTempDataReader();
			}
		}

		// Load row values from recordset
		public void LoadRowValues(ref OdbcDataReader RsRow)
		{
			// The column names must match the query's select list. The reader's name indexer
			// throws IndexOutOfRangeException for a missing column.
			AuditTrail.xId.DbValue = RsRow["xId"];
			AuditTrail.xDateTime.DbValue = RsRow["xDateTime"];
			AuditTrail.xScript.DbValue = RsRow["xScript"];
			AuditTrail.xUser.DbValue = RsRow["xUser"];
			AuditTrail.xAction.DbValue = RsRow["xAction"];
			AuditTrail.xTable.DbValue = RsRow["xTable"];
			AuditTrail.xField.DbValue = RsRow["xField"];
			AuditTrail.xKeyValue.DbValue = RsRow["xKeyValue"];
			AuditTrail.xOldValue.DbValue = RsRow["xOldValue"];
			AuditTrail.xNewValue.DbValue = RsRow["xNewValue"];
		}
		// Render row values based on field settings
		public void RenderRow()
		{
			// The row URLs are copied from the table before Row_Rendering, so that event sees the
			// current row's links.
			ViewUrl = AuditTrail.ViewUrl;
			EditUrl = AuditTrail.EditUrl;
			InlineEditUrl = AuditTrail.InlineEditUrl;
			CopyUrl = AuditTrail.CopyUrl;
			InlineCopyUrl = AuditTrail.InlineCopyUrl;
			DeleteUrl = AuditTrail.DeleteUrl;

			// Call Row_Rendering event
			AuditTrail.Row_Rendering();

			//
			// Common render codes for all row types
			//

			// xDateTime
			AuditTrail.xDateTime.CellCssStyle = "width: 100px; white-space: nowrap;";
			// Styles and attribute sets are reset on every render so values from an earlier row do
			// not carry over.
			AuditTrail.xDateTime.CellCssClass = "";
			AuditTrail.xDateTime.CellAttrs.Clear();
			AuditTrail.xDateTime.ViewAttrs.Clear();
			AuditTrail.xDateTime.EditAttrs.Clear();

			// xScript
			AuditTrail.xScript.CellCssStyle = "width: 100px; white-space: nowrap;";
			AuditTrail.xScript.CellCssClass = "";
			AuditTrail.xScript.CellAttrs.Clear();
			AuditTrail.xScript.ViewAttrs.Clear();
			AuditTrail.xScript.EditAttrs.Clear();

			// xUser
			AuditTrail.xUser.CellCssStyle = "width: 100px; white-space: nowrap;";
			AuditTrail.xUser.CellCssClass = "";
			AuditTrail.xUser.CellAttrs.Clear();
			AuditTrail.xUser.ViewAttrs.Clear();
			AuditTrail.xUser.EditAttrs.Clear();

			// xAction
			AuditTrail.xAction.CellCssStyle = "width: 100px; white-space: nowrap;";
			AuditTrail.xAction.CellCssClass = "";
			AuditTrail.xAction.CellAttrs.Clear();
			AuditTrail.xAction.ViewAttrs.Clear();
			AuditTrail.xAction.EditAttrs.Clear();

			// xTable
			AuditTrail.xTable.CellCssStyle = "width: 100px; white-space: nowrap;";
			AuditTrail.xTable.CellCssClass = "";
			AuditTrail.xTable.CellAttrs.Clear();
			AuditTrail.xTable.ViewAttrs.Clear();
			AuditTrail.xTable.EditAttrs.Clear();

			// xField
			AuditTrail.xField.CellCssStyle = "width: 100px; white-space: nowrap;";
			AuditTrail.xField.CellCssClass = "";
			AuditTrail.xField.CellAttrs.Clear();
			AuditTrail.xField.ViewAttrs.Clear();
			AuditTrail.xField.EditAttrs.Clear();

			// xKeyValue
			AuditTrail.xKeyValue.CellCssStyle = "width: 100px; white-space: nowrap;";
			AuditTrail.xKeyValue.CellCssClass = "";
			AuditTrail.xKeyValue.CellAttrs.Clear();
			AuditTrail.xKeyValue.ViewAttrs.Clear();
			AuditTrail.xKeyValue.EditAttrs.Clear();

			// xOldValue
			AuditTrail.xOldValue.CellCssStyle = "width: 100px; white-space: nowrap;";
			AuditTrail.xOldValue.CellCssClass = "";
			AuditTrail.xOldValue.CellAttrs.Clear();
			AuditTrail.xOldValue.ViewAttrs.Clear();
			AuditTrail.xOldValue.EditAttrs.Clear();

			// xNewValue
			AuditTrail.xNewValue.CellCssStyle = "width: 100px; white-space: nowrap;";
			AuditTrail.xNewValue.CellCssClass = "";
			AuditTrail.xNewValue.CellAttrs.Clear();
			AuditTrail.xNewValue.ViewAttrs.Clear();
			AuditTrail.xNewValue.EditAttrs.Clear();

			//
			// Render view codes
			//

			if (AuditTrail.RowType == EW_ROWTYPE_VIEW) { // View row

				// xDateTime
				AuditTrail.xDateTime.ViewValue = AuditTrail.xDateTime.CurrentValue;
				// The date is formatted by ew_FormatDateTime with format code 11.
				AuditTrail.xDateTime.ViewValue = ew_FormatDateTime(AuditTrail.xDateTime.ViewValue, 11);
				AuditTrail.xDateTime.CssStyle = "";
				AuditTrail.xDateTime.CssClass = "";
				AuditTrail.xDateTime.ViewCustomAttributes = "";

				// xScript
				AuditTrail.xScript.ViewValue = AuditTrail.xScript.CurrentValue;
				AuditTrail.xScript.ViewValue = Convert.ToString(AuditTrail.xScript.ViewValue).Trim();
				AuditTrail.xScript.CssStyle = "";
				AuditTrail.xScript.CssClass = "";
				AuditTrail.xScript.ViewCustomAttributes = "";

				// xUser
				if (ew_NotEmpty(AuditTrail.xUser.CurrentValue)) {
					// Looks up a matching AdminsName and shows it, or shows the stored value if
					// there is no match. An empty user becomes DBNull, which Convert.ToString
					// turns into "". The result is upper-cased either way, and the temp reader is
					// closed after the single read.
					sFilterWrk = "[AdminsName] = '" + ew_AdjustSql(AuditTrail.xUser.CurrentValue) + "'";
					sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
					sWhereWrk = "";
					if (sFilterWrk != "") {
						if (sWhereWrk != "") sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "")
						sSqlWrk += " WHERE " + sWhereWrk;
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						AuditTrail.xUser.ViewValue = drWrk["AdminsName"];
					} else {
						AuditTrail.xUser.ViewValue = AuditTrail.xUser.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					AuditTrail.xUser.ViewValue = System.DBNull.Value;
				}
				AuditTrail.xUser.ViewValue = Convert.ToString(AuditTrail.xUser.ViewValue).ToUpper();
				AuditTrail.xUser.CssStyle = "";
				AuditTrail.xUser.CssClass = "";
				AuditTrail.xUser.ViewCustomAttributes = "";

				// xAction
				AuditTrail.xAction.ViewValue = AuditTrail.xAction.CurrentValue;
				// Action, table and field are shown upper-cased, while script, key value, old
				// value and new value are only trimmed.
				AuditTrail.xAction.ViewValue = Convert.ToString(AuditTrail.xAction.ViewValue).ToUpper();
				AuditTrail.xAction.CssStyle = "";
				AuditTrail.xAction.CssClass = "";
				AuditTrail.xAction.ViewCustomAttributes = "";

				// xTable
				AuditTrail.xTable.ViewValue = AuditTrail.xTable.CurrentValue;
				AuditTrail.xTable.ViewValue = Convert.ToString(AuditTrail.xTable.ViewValue).ToUpper();
				AuditTrail.xTable.CssStyle = "";
				AuditTrail.xTable.CssClass = "";
				AuditTrail.xTable.ViewCustomAttributes = "";

				// xField
				AuditTrail.xField.ViewValue = AuditTrail.xField.CurrentValue;
				AuditTrail.xField.ViewValue = Convert.ToString(AuditTrail.xField.ViewValue).ToUpper();
				AuditTrail.xField.CssStyle = "";
				AuditTrail.xField.CssClass = "";
				AuditTrail.xField.ViewCustomAttributes = "";

				// xKeyValue
				AuditTrail.xKeyValue.ViewValue = AuditTrail.xKeyValue.CurrentValue;
				AuditTrail.xKeyValue.ViewValue = Convert.ToString(AuditTrail.xKeyValue.ViewValue).Trim();
				AuditTrail.xKeyValue.CssStyle = "";
				AuditTrail.xKeyValue.CssClass = "";
				AuditTrail.xKeyValue.ViewCustomAttributes = "";

				// xOldValue
				AuditTrail.xOldValue.ViewValue = AuditTrail.xOldValue.CurrentValue;
				AuditTrail.xOldValue.ViewValue = Convert.ToString(AuditTrail.xOldValue.ViewValue).Trim();
				AuditTrail.xOldValue.CssStyle = "";
				AuditTrail.xOldValue.CssClass = "";
				AuditTrail.xOldValue.ViewCustomAttributes = "";

				// xNewValue
				AuditTrail.xNewValue.ViewValue = AuditTrail.xNewValue.CurrentValue;
				AuditTrail.xNewValue.ViewValue = Convert.ToString(AuditTrail.xNewValue.ViewValue).Trim();
				AuditTrail.xNewValue.CssStyle = "";
				AuditTrail.xNewValue.CssClass = "";
				AuditTrail.xNewValue.ViewCustomAttributes = "";

				// xDateTime
				AuditTrail.xDateTime.HrefValue = "";
				// No links or tooltips are set for any column.
				AuditTrail.xDateTime.TooltipValue = "";

				// xScript
				AuditTrail.xScript.HrefValue = "";
				AuditTrail.xScript.TooltipValue = "";

				// xUser
				AuditTrail.xUser.HrefValue = "";
				AuditTrail.xUser.TooltipValue = "";

				// xAction
				AuditTrail.xAction.HrefValue = "";
				AuditTrail.xAction.TooltipValue = "";

				// xTable
				AuditTrail.xTable.HrefValue = "";
				AuditTrail.xTable.TooltipValue = "";

				// xField
				AuditTrail.xField.HrefValue = "";
				AuditTrail.xField.TooltipValue = "";

				// xKeyValue
				AuditTrail.xKeyValue.HrefValue = "";
				AuditTrail.xKeyValue.TooltipValue = "";

				// xOldValue
				AuditTrail.xOldValue.HrefValue = "";
				AuditTrail.xOldValue.TooltipValue = "";

				// xNewValue
				AuditTrail.xNewValue.HrefValue = "";
				AuditTrail.xNewValue.TooltipValue = "";
			} else if (AuditTrail.RowType == EW_ROWTYPE_SEARCH) { // Search row

				// xDateTime
				AuditTrail.xDateTime.EditCustomAttributes = "";
				// Search rows show the current search values HTML-encoded, including xDateTime's
				// second value.
				AuditTrail.xDateTime.EditValue = ew_HtmlEncode(AuditTrail.xDateTime.AdvancedSearch.SearchValue);

				// xDateTime
				AuditTrail.xDateTime.EditCustomAttributes = "";
				AuditTrail.xDateTime.EditValue2 = ew_HtmlEncode(AuditTrail.xDateTime.AdvancedSearch.SearchValue2);

				// xScript
				AuditTrail.xScript.EditCustomAttributes = "";
				AuditTrail.xScript.EditValue = ew_HtmlEncode(AuditTrail.xScript.AdvancedSearch.SearchValue);

				// xUser
				AuditTrail.xUser.EditCustomAttributes = "";

				// Lookup filter
				sFilterWrk = "";
				// Builds the xUser dropdown from Admins, restricted by Admins.AddUserIDFilter and
				// sorted by name.
				sSqlWrk = "SELECT [AdminsID], [AdminsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Admins]";
				sWhereWrk = "";
				if (sFilterWrk != "") {
					if (sWhereWrk != "") sWhereWrk += " AND ";
					sWhereWrk += "(" + sFilterWrk + ")";
				}
				sWhereWrk = Admins.AddUserIDFilter(sWhereWrk); // Add User ID filter
				if (sWhereWrk != "")
					sSqlWrk += " WHERE " + sWhereWrk;
				sSqlWrk += " ORDER BY [AdminsName] Asc";
				alwrk = Conn.GetRows(sSqlWrk);
				// A placeholder entry is put first, with "0" as an empty value and "1" as the
				// PleaseSelect phrase.
				alwrk.Insert(0, new OrderedDictionary());
				((OrderedDictionary)alwrk[0]).Add("0", "");
				((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
				AuditTrail.xUser.EditValue = alwrk;

				// xAction
				AuditTrail.xAction.EditCustomAttributes = "";
				AuditTrail.xAction.EditValue = ew_HtmlEncode(AuditTrail.xAction.AdvancedSearch.SearchValue);

				// xTable
				AuditTrail.xTable.EditCustomAttributes = "";
				AuditTrail.xTable.EditValue = ew_HtmlEncode(AuditTrail.xTable.AdvancedSearch.SearchValue);

				// xField
				AuditTrail.xField.EditCustomAttributes = "";
				AuditTrail.xField.EditValue = ew_HtmlEncode(AuditTrail.xField.AdvancedSearch.SearchValue);

				// xKeyValue
				AuditTrail.xKeyValue.EditCustomAttributes = "";
				AuditTrail.xKeyValue.EditValue = ew_HtmlEncode(AuditTrail.xKeyValue.AdvancedSearch.SearchValue);

				// xOldValue
				AuditTrail.xOldValue.EditCustomAttributes = "";
				AuditTrail.xOldValue.EditValue = ew_HtmlEncode(AuditTrail.xOldValue.AdvancedSearch.SearchValue);

				// xNewValue
				AuditTrail.xNewValue.EditCustomAttributes = "";
				AuditTrail.xNewValue.EditValue = ew_HtmlEncode(AuditTrail.xNewValue.AdvancedSearch.SearchValue);
			}
			// Row_Rendered fires for every row type except aggregate-init rows.
			if (AuditTrail.RowType != EW_ROWTYPE_AGGREGATEINIT) // Don't render aggregate
				AuditTrail.Row_Rendered();
		}
		public bool ValidateSearch()
		{

			// Initialize
			ParentPage.gsSearchError = "";
			// Always clears the search error and returns true, so Page_Main never shows a
			// validation message from it.
			return true;
		}

		// Load advanced search
		public void LoadAdvancedSearch()
		{
			// xDateTime
			AuditTrail.xDateTime.AdvancedSearch.SearchValue = AuditTrail.GetAdvancedSearch("x_xDateTime");
			// Reads back the saved x_ values, plus y_ for xDateTime, without operators.
			AuditTrail.xDateTime.AdvancedSearch.SearchValue2 = AuditTrail.GetAdvancedSearch("y_xDateTime");

			// xScript
			AuditTrail.xScript.AdvancedSearch.SearchValue = AuditTrail.GetAdvancedSearch("x_xScript");

			// xUser
			AuditTrail.xUser.AdvancedSearch.SearchValue = AuditTrail.GetAdvancedSearch("x_xUser");

			// xAction
			AuditTrail.xAction.AdvancedSearch.SearchValue = AuditTrail.GetAdvancedSearch("x_xAction");

			// xTable
			AuditTrail.xTable.AdvancedSearch.SearchValue = AuditTrail.GetAdvancedSearch("x_xTable");

			// xField
			AuditTrail.xField.AdvancedSearch.SearchValue = AuditTrail.GetAdvancedSearch("x_xField");

			// xKeyValue
			AuditTrail.xKeyValue.AdvancedSearch.SearchValue = AuditTrail.GetAdvancedSearch("x_xKeyValue");

			// xOldValue
			AuditTrail.xOldValue.AdvancedSearch.SearchValue = AuditTrail.GetAdvancedSearch("x_xOldValue");

			// xNewValue
			AuditTrail.xNewValue.AdvancedSearch.SearchValue = AuditTrail.GetAdvancedSearch("x_xNewValue");
		}

		// Page Load event
		public void Page_Load()
		{
		}

		// Page Unload event
		public void Page_Unload()
		{
		}

		// Page Redirecting event
		public void Page_Redirecting(ref string url)
		{
		}

		// Message Showing event
		public void Message_Showing(ref string msg)
		{
		}

		// Form Custom Validate event
		public bool Form_CustomValidate(ref string CustomError)
		{

			// Return error message in CustomError
			return true;
		}

		// ListOptions Load event
		public void ListOptions_Load()
		{
		}

		// ListOptions Rendered event
		public void ListOptions_Rendered()
		{
		}

	}
}
