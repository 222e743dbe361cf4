/*
 * Serves a paged list of campaign records with search, sorting and per-row edit and delete links.
 * Page_Load builds the nested page object, whose constructor prepares export and action URLs and
 * opens a connection. Page_Init then checks password expiry, login, list permission and user ID,
 * redirecting to changepwd.aspx or login.aspx when a check fails, and records the export mode.
 * Page_Main reads query-string commands in a fixed order: records per page, reset, list options,
 * search values, restored search and sort. It then combines the search and permission filters and
 * stores the resulting WHERE text in Campaigns.SessionWhere. LoadRecordset, SetUpStartRec,
 * RenderRow and RenderListOptions work from the filter, paging and row state left on the Campaigns
 * object.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Specialized;
public partial class Campaignslist : XTR7_CallcentermaskeCY
{
	/// <summary>
	/// Created anew for each request in Page_Load and null until then, which is why Page_Unload
	/// checks it before disposing.
	/// </summary>
	public cCampaigns_list Campaigns_list;

	// Page Load event
	protected void Page_Load(object sender, EventArgs e)
	{
		// The constructor must run before Page_Init because Page_Init reads Campaigns and Conn. A
		// one-argument Response.Redirect inside Page_Init ends the response, so Page_Main is not
		// reached after a failed security check.
		Campaigns_list = new cCampaigns_list(this);
		Campaigns_list.Page_Init();
		Response.Buffer = true;

		// Clear cache
		Response.Cache.SetCacheability(HttpCacheability.NoCache);
		Campaigns_list.Page_Main();
	}

	// Page Unload event
	protected void Page_Unload(object sender, EventArgs e)
	{
		// Guards against the case where Page_Load never assigned the page object.
		if (Campaigns_list != null)
			Campaigns_list.Dispose();
	}

	#region Page class
	// Page class
	public class cCampaigns_list : XTR7_CallcentermaskeCY.XTR7Page, System.IDisposable
	{
		/// <summary>
		/// Scratch fields. RenderRow reuses sSqlWrk, sWhereWrk, sFilterWrk, drWrk, alwrk and odwrk
		/// to build lookup queries and option lists, so their values only hold within one RenderRow
		/// call.
		/// </summary>
		System.Collections.ArrayList	RsWrk;
		System.Data.Common.DbDataReader drWrk;
		string							sSqlWrk;
		string							sWhereWrk;
		string							sFilterWrk;
		string							[] arwrk;
		ArrayList						alwrk;
		System.Collections.Specialized.OrderedDictionary odwrk;
		string							[] armultiwrk;
		/// <summary>
		/// Set to true by LoadRecordset when FreePlusNe has a row with FreeOnly = 1; nothing here
		/// sets it back to false.
		/// </summary>
		public bool	FreeOnly;
		/// <summary>
		/// Page size: -1 means all records, and 0 makes SetUpStartRec return without doing
		/// anything.
		/// </summary>
		public int	lDisplayRecs;
		/// <summary>
		/// One-based index of the first record on the current page; SetUpStartRec moves it onto a
		/// page boundary.
		/// </summary>
		public int	lStartRec;
		public int	lStopRec;
		/// <summary>
		/// Stays -1 until LoadRecordset obtains a count; SetUpStartRec depends on it for clamping.
		/// </summary>
		public int	lTotalRecs;
		public int	lRecRange;
		public string sSrchWhere;
		public int	lRecCnt;
		public int	lEditRowCnt;
		public int	lRowCnt;
		public int	lRowIndex;
		public int	lRecPerRow;
		public int	lColCnt;
		public string sDbMasterFilter;
		public string sDbDetailFilter;
		public bool	bMasterRecordExists;
		/// <summary>
		/// EditUrl, DeleteUrl, ViewUrl and the copy URLs are overwritten for each row by RenderRow.
		/// The export and add URLs are fixed in the constructor.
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
		public cListOptions ListOptions; // List options
		public string sMultiSelectKey;
		/// <summary>
		/// Collects debug text across several assignments to DebugMsg.
		/// </summary>
		protected string m_DebugMsg = "";
		public bool RestoreSearch;
		public int x_ewPriv;
		public cNumericPager Pager;

		// Page properties

		public string DebugMsg
		{
			get
			{
				// Wraps the text in a paragraph only when something was collected, so an empty
				// message produces no markup.
				return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
			}
			set
			{
				// Each new value after the first is appended on a new line rather than replacing
				// the earlier text.
				if (m_DebugMsg != "")
					m_DebugMsg += "<br />" + value;
				else
					m_DebugMsg = value;
			}
		}

		public string Message
		{
			// Kept in Session so that a message set just before a redirect, such as NoPermission
			// in Page_Init, survives until the next page shows it.
			get
			{return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]);
			}
			set
			{				if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) 
				{
					// Identical text is not appended twice. For example, setting "A", then "A",
					// then "B" leaves "A<br>B".
					if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
						ew_Session["CallcentermaskeCY_Message"] += "<br>" + value;
				}
				else 
					ew_Session["CallcentermaskeCY_Message"] = value;
			}
		}

		public void ShowMessage()
		{
			string sMessage = Message;
			// The hook may rewrite or blank the message before it is written.
			Message_Showing(ref sMessage);
			if (sMessage != "") // ew_Write message
				ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
			// Cleared after display so each message is shown once.
			ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
		}

		public string PageUrl
		{
			get { 
				// Always ends in "?" or "&" so callers can append "key=value" directly. For a
				// current page P with tokens off, ExportCsvUrl becomes "P?export=csv".
				string sUrl = ew_CurrentPage() + "?";
				if (Campaigns.UseTokenInUrl) sUrl += "t=" + Campaigns.TableVar + "&"; 
				return sUrl;
			}
		}
		/// <summary>
		/// Without URL tokens every request counts as this page's request. With tokens, the "t"
		/// value must equal TableVar; a query-string "t" overrides a posted one because it is
		/// checked second.
		/// </summary>
		public bool IsPageRequest()
		{
			if (Campaigns.UseTokenInUrl)
			{
				bool bPostBack = false;
				if (ObjForm != null)
					bPostBack = Campaigns.TableVar == ObjForm.GetValue("t");
				if (ew_Get("t") != "")
					bPostBack = Campaigns.TableVar == ew_Get("t");
				return bPostBack;
			} else {
				return true;
			}
		}
		public Campaignslist AspNetPage
		{
			// The outer ASP.NET page this object was built for, cast to its concrete type.
			get { return (Campaignslist)m_ParentPage; }
		}
		public cCampaigns Campaigns
		{
			get
			{
				// Both table objects are held on the parent page, so they are shared with anything
				// else that reads them through ParentPage.
				return ParentPage.Campaigns;
			}
			set
			{
				ParentPage.Campaigns = value;
			}
		}
		public cAdmins Admins
		{
			get
			{
				return ParentPage.Admins;
			}
			set
			{
				ParentPage.Admins = value;
			}
		}

		// 
		//  Page class constructor
		// 
		public cCampaigns_list(XTR7_CallcentermaskeCY APage)
		{
			m_ParentPage = APage;
			m_Page = this;
			m_PageID = "list";
			m_PageObjName = "Campaigns_list";
			m_PageObjTypeName = "cCampaigns_list";

			// Initialize language object
			Language = new cLanguage(this);

			// Initialize table object
			m_TableName = "Campaigns";
			// Campaigns is created before any URL is built, because PageUrl reads
			// Campaigns.UseTokenInUrl and TableVar and AddUrl is copied from Campaigns.
			Campaigns = new cCampaigns(this);
			Admins = new cAdmins(this);
			ExportPrintUrl = PageUrl + "export=print";
			ExportExcelUrl = PageUrl + "export=excel";
			ExportWordUrl = PageUrl + "export=word";
			ExportHtmlUrl = PageUrl + "export=html";
			ExportXmlUrl = PageUrl + "export=xml";
			ExportCsvUrl = PageUrl + "export=csv";
			AddUrl = Campaigns.AddUrl;
			InlineAddUrl = PageUrl + "a=add";
			GridAddUrl = PageUrl + "a=gridadd";
			GridEditUrl = PageUrl + "a=gridedit";
			// The multi-row delete and update targets are fixed page names and are not built from
			// PageUrl.
			MultiDeleteUrl = "Campaignsdelete.aspx";
			MultiUpdateUrl = "Campaignsupdate.aspx";

			// Open connection
			Conn = new cConnection();

			// List options
			ListOptions = new cListOptions();
		}

		// 
		//  Page_Init
		//
		public void Page_Init()
		{
			UserProfile = new cUserProfile(this);
			// The profile is restored from a string kept in Session.
			UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));

			// Security
			Security = new cAdvancedSecurity(this);
			// Password expiry is checked before login state, so an expired password always leads
			// to changepwd.aspx.
			if (Security.IsPasswordExpired())
				Page_Terminate("changepwd.aspx");
			// One automatic login attempt is made before the user is sent to the login page.
			if (!Security.IsLoggedIn()) Security.AutoLogin();
			if (!Security.IsLoggedIn())
			{
				// The current URL is recorded before the redirect to login.aspx.
				Security.SaveLastUrl();
				Page_Terminate("login.aspx");
			}
			// The Loading and Loaded hooks surround the permission load for this table, so they
			// can adjust the permissions it produces.
			Security.TablePermission_Loading();
			Security.LoadCurrentUserLevel(this.TableName);
			Security.TablePermission_Loaded();
			if (!Security.CanList)
			{
				Security.SaveLastUrl();
				Page_Terminate("login.aspx"); // Redirect to login page
			}
			Security.UserID_Loading();
			if (Security.IsLoggedIn()) Security.LoadUserID();
			Security.UserID_Loaded();
			// A logged-in user without a user ID is refused. The message goes to Session so that
			// it survives the redirect.
			if (Security.IsLoggedIn() && ew_Empty(Security.CurrentUserID))
			{
				Message = Language.Phrase("NoPermission");
				Page_Terminate("login.aspx");
			}
			// Profile validity is tied to the ASP.NET session ID. An invalid profile only writes a
			// warning and does not stop the page.
			if (UserProfile.IsValidUser(System.Web.HttpContext.Current.Session.SessionID))
			{
				if (!Security.IsSysAdmin())
				{
						UserProfile.SaveProfileToDatabase(CurrentUserName());
				}
			}
			else
			{
				System.Web.HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
			}

			// Get export parameters
			if (ew_Get("export") != "")
			{
				Campaigns.Export = ew_Get("export");
			}
			else if (ew_Post("exporttype") != "")
			{
				Campaigns.Export = ew_Post("exporttype");
			}
			else
			{
				Campaigns.ExportReturnUrl = ew_CurrentUrl();
			}
			// The export mode and file name are published on the parent page for use by the shared
			// page header.
			ParentPage.gsExport = Campaigns.Export;
			ParentPage.gsExportFile = Campaigns.TableVar; // Get export file, used in header
			ParentPage.Page_Loading();
			// The page-level hook runs last, after the security and export settings are in place.
			Page_Load();
		}

		public void Dispose()
		{
			// Cleans up without redirecting, because an empty URL skips the redirect step in
			// Page_Terminate.
			Page_Terminate("");
		}

		// 
		//  Page_Terminate
		//
		public void Page_Terminate(string url)
		{

			// Page unload
			Page_Unload();

			// Global page unloaded event (in userfn.cs)
			ParentPage.Page_Unloaded();

			// Close connection
			Conn.Dispose();
			// After this point the Security, ListOptions and ObjForm members are null, and the
			// connection and table objects have been disposed.
			Security = null;
			Campaigns.Dispose();
			Admins.Dispose();
			ListOptions = null;
			ObjForm = null;

			// Go to URL if specified
			string sRedirectUrl = url;
			// The hook may change or blank the target; an empty result means no redirect.
			Page_Redirecting(ref sRedirectUrl);
			if (sRedirectUrl != "")
			{
				// Discards any buffered output so that only the redirect reaches the browser.
				System.Web.HttpContext.Current.Response.Clear();
				System.Web.HttpContext.Current.Response.Redirect(sRedirectUrl);
			}
		}
		// 
		//  Page_Main
		//
		public void Page_Main()
		{

			// Paging variables
			lDisplayRecs = 20; // Display
			lRecRange = 10;
			lRecCnt = 0;

			// Search filters
			string sSrchAdvanced = "";
			string sSrchBasic = "";
			string sFilter = "";
			sSrchWhere = "";
			sDbMasterFilter = "";
			sDbDetailFilter = "";

			// Get command
			if (IsPageRequest()) // Validate request
			{

				// Set up records per page
				SetUpDisplayRecs();

				// Reset command
				ResetCmd();

				// Set up list options
				SetupListOptions();

				// Get basic search values
				LoadSearchValues();

				// Validate search
				if (!ValidateSearch())
				{
					// The search error produced by ValidateSearch is shown through the Session
					// message.
					Message = ParentPage.gsSearchError;
				}

				// Restore search parms from Session if not searching / reset
				RestoreSearchParms();

				// Call Recordset SearchValidated event
				Campaigns.Recordset_SearchValidated();

				// Set up sorting order
				SetUpSortOrder();

				// Get search criteria for advanced search
				if (ParentPage.gsSearchError == "")
					sSrchAdvanced = AdvancedSearchWhere();
				SetUpSortOrder();
			}
			// A Session value of -1 (all) or any positive number is used as it stands. A value of
			// 0 or any other negative number falls back to 20.
			if (Campaigns.RecordsPerPage == -1 || Campaigns.RecordsPerPage > 0)
				lDisplayRecs = Campaigns.RecordsPerPage;
			else
				lDisplayRecs = 20;

			// Restore sorting order
			LoadSortOrder();

			// Build search criteria
			if (sSrchAdvanced != "")
			{
				// Clauses are joined with their own parentheses. An existing X and an advanced Y
				// give "(X) AND (Y)".
				if (sSrchWhere != "")
					sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchAdvanced + ")";
				else
					sSrchWhere = sSrchAdvanced;
			}
			if (sSrchBasic != "")
			{
				if (sSrchWhere != "")
					sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchBasic + ")";
				else
					sSrchWhere = sSrchBasic;
			}

			// Call Recordset_Searching event
			Campaigns.Recordset_Searching(ref sSrchWhere);
			// A non-empty search is saved to Session. If it did not come from advanced search, the
			// stored advanced values are cleared.
			if (sSrchWhere != "")
			{
				if (sSrchAdvanced == "") ResetAdvancedSearchParms();
				Campaigns.SearchWhere = sSrchWhere; // Save to Session
				// Reset start position

				if (!RestoreSearch)
				{
					// The start position goes back to 1 only for a new search from the query
					// string. A search restored from Session keeps the current page.
					lStartRec = 1;
					Campaigns.StartRecordNumber = lStartRec;
				}
			}
			else
			{
				// With no new criteria, the filter saved by an earlier request is reused, so
				// paging keeps the previous search.
				sSrchWhere = Campaigns.SearchWhere;
			}

			// Build filter
			sFilter = "";
			// "(0=1)" is a predicate that no row satisfies, so a user without list permission sees
			// an empty list.
			if (!Security.CanList)
				sFilter = "(0=1)"; // Filter all records

			// Restore master/detail filter
			if (sDbDetailFilter != "")
			{
				if (sFilter != "")
					sFilter = "(" + sFilter + ") AND (" + sDbDetailFilter + ")";
				else
					sFilter = sDbDetailFilter;
			}

			// Add search criteria
			if (sSrchWhere != "")
			{
				// With a permission filter F and search S the result is "((0=1)) AND (S)"; with no
				// permission filter it is just S.
				if (sFilter != "")
					sFilter = "(" + sFilter + ") AND (" + sSrchWhere + ")";
				else
					sFilter = sSrchWhere;
			}

			// Set up filter (Sql Where Clause)
			Campaigns.SessionWhere = sFilter;
			// The full filter lives in SessionWhere. CurrentFilter is emptied here and is later
			// passed by reference to Recordset_Selecting in LoadRecordset.
			Campaigns.CurrentFilter = "";
		}

		// Set up number of records displayed per page
		public void SetUpDisplayRecs()
		{
			// RecPerPage values: "50" gives 50, "all" (compared with ew_SameText) gives -1, and
			// any other text gives 20.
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
						lDisplayRecs = 20; // Non-numeric, load default
					}
				}
				// A new page size invalidates the old page boundaries, so the size is saved and
				// the list restarts at record 1.
				Campaigns.RecordsPerPage = lDisplayRecs; // Save to Session

				// Reset start position
				lStartRec = 1;
				Campaigns.StartRecordNumber = lStartRec;
			}
		}

		// Advanced search WHERE clause based on QueryString
		private string AdvancedSearchWhere()
		{

			// Set security to Campaigns
			if (!Security.CanSearch) return "";
			// Clauses for Active and Name are added to the same WHERE text, joined with AND.
			string sWhere = "";
			this.BuildSearchSql(ref sWhere, Campaigns.CampaignsActive, false);
			this.BuildSearchSql(ref sWhere, Campaigns.CampaignsName, false);

			// Save parms to Session
			if (sWhere != "")
			{
				// Parameters are written to Session only when at least one clause was built.
				this.SetSearchParm(Campaigns.CampaignsActive);
				this.SetSearchParm(Campaigns.CampaignsName);
			}
			return sWhere;
		}

		// Build search sql
		public void BuildSearchSql(ref string Where, cField Fld, bool MultiValue)
		{
			// Drops the first two characters of FldVar; for example, a FldVar of x_CampaignsName
			// gives CampaignsName.
			string FldParm = Fld.FldVar.Substring(2); // "x_" + FldVar
			string FldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue);
			string FldOpr = Fld.AdvancedSearch.SearchOperator;
			string FldCond = Fld.AdvancedSearch.SearchCondition;
			string FldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2);
			string FldOpr2 = Fld.AdvancedSearch.SearchOperator2;
			string sWrk = "";

			// Fix Search operator
			FldOpr = FldOpr.Trim().ToUpper();
			// Operators are trimmed and upper-cased, so " like " matches "LIKE", and a blank
			// operator becomes "=".
			if (FldOpr == "")
				FldOpr = "=";
			FldOpr2 = FldOpr2.Trim().ToUpper();
			if (FldOpr2 == "")
				FldOpr2 = "=";
			// Multi-value search applies only to LIKE. A second value with a non-LIKE operator
			// also turns it off.
			if (FldOpr != "LIKE")
				MultiValue = false;
			if (FldOpr2 != "LIKE" && FldVal2 != "")
				MultiValue = false;
			if (MultiValue)
			{
				string sWrk1; // Multi value
				if (FldVal != "")
					sWrk1 = ew_GetMultiSearchSql(ref Fld, FldVal);
				else
					sWrk1 = "";
				string sWrk2; // Multi value
				// The second multi-value part is built only when both a second value and a joining
				// condition are given.
				if (FldVal2 != "" && FldCond != "")
					sWrk2 = ew_GetMultiSearchSql(ref Fld, FldVal2);
				else
					sWrk2 = "";
				sWrk = sWrk1;
				if (sWrk2 != "")
				{
					// Two parts are joined with the condition, for example "(A) OR (B)"; a lone
					// second part is used as it is.
					if (sWrk != "")
						sWrk = "(" + sWrk + ") " + FldCond + " (" + sWrk2 + ")";
					else
						sWrk = sWrk2;
				}
			}
			else
			{
				// Booleans and dates are normalised before ew_GetSearchSql builds the single-value
				// clause.
				FldVal = ConvertSearchValue(ref Fld, FldVal);
				FldVal2 = ConvertSearchValue(ref Fld, FldVal2);
				sWrk = ew_GetSearchSql(ref Fld, FldVal, FldOpr, FldCond, FldVal2, FldOpr2);
			}
			// Each field's clause is parenthesised and ANDed onto the existing text. For example,
			// "(a)" plus "b" gives "(a) AND (b)".
			if (sWrk != "")
			{
				if (Where != "")
					Where += " AND ";
				Where += "(" + sWrk + ")";
			}
		}

		// Save advanced search criteria
		public void SetSearchParm(cField Fld)
		{
			// The prefixes x, z, v, y and w hold the value, operator, condition, second value and
			// second operator. GetSearchParm reads the same keys, so the two methods must stay in
			// step.
			string FldParm = Fld.FldVar.Substring(2);
			Campaigns.SetAdvancedSearch("x_" + FldParm, Fld.AdvancedSearch.SearchValue);
			Campaigns.SetAdvancedSearch("z_" + FldParm, Fld.AdvancedSearch.SearchOperator);
			Campaigns.SetAdvancedSearch("v_" + FldParm, Fld.AdvancedSearch.SearchCondition);
			Campaigns.SetAdvancedSearch("y_" + FldParm, Fld.AdvancedSearch.SearchValue2);
			Campaigns.SetAdvancedSearch("w_" + FldParm, Fld.AdvancedSearch.SearchOperator2);
		}

		// Get advanced search criteria
		public void GetSearchParm(cField Fld)
		{
			string FldParm = Fld.FldVar.Substring(2);
			Fld.AdvancedSearch.SearchValue = Campaigns.GetAdvancedSearch("x_" + FldParm);
			Fld.AdvancedSearch.SearchOperator = Campaigns.GetAdvancedSearch("z_" + FldParm);
			Fld.AdvancedSearch.SearchCondition = Campaigns.GetAdvancedSearch("v_" + FldParm);
			Fld.AdvancedSearch.SearchValue2 = Campaigns.GetAdvancedSearch("y_" + FldParm);
			Fld.AdvancedSearch.SearchOperator2 = Campaigns.GetAdvancedSearch("w_" + FldParm);
		}

		// Convert search value
		public String ConvertSearchValue(ref cField Fld, string FldVal)
		{
			// Any non-empty boolean text other than "1" becomes "0", so "true" becomes "0".
			// Non-empty dates are unformatted with the field's date format, and empty values are
			// returned unchanged.
			if (Fld.FldDataType == EW_DATATYPE_BOOLEAN)
			{
				if (ew_NotEmpty(FldVal))
				{
					return (FldVal == "1") ? "1" : "0";
				}
			}
			else if (Fld.FldDataType == EW_DATATYPE_DATE)
			{
				if (ew_NotEmpty(FldVal))
				{
					return ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
				}
			}
			return FldVal;
		}

		// Restore all search parameters
		public void ResetSearchParms()
		{

			// Clear search WHERE clause
			sSrchWhere = "";
			// Saving the empty string clears the search that Page_Main would otherwise restore.
			Campaigns.SearchWhere = sSrchWhere;

			// Clear advanced search parameters
			ResetAdvancedSearchParms();
		}

		// Clear all advanced search parameters
		public void ResetAdvancedSearchParms()
		{
			// Only the value keys are cleared; the z_, v_, y_ and w_ entries written by
			// SetSearchParm are left as they are.
			Campaigns.SetAdvancedSearch("x_CampaignsActive", "");
			Campaigns.SetAdvancedSearch("x_CampaignsName", "");
		}

		// Restore all search parameters
		public void RestoreSearchParms()
		{
			// The decision is made locally and copied to the field at the end. Any x_ value in the
			// query string means a new search, so the Session values are not loaded.
			bool RestoreSearch = true;

			// Get search parameters
			if (ew_Get("x_CampaignsActive") != "")
				RestoreSearch = false;
			if (ew_Get("x_CampaignsName") != "")
				RestoreSearch = false;
			this.RestoreSearch = RestoreSearch;
			// The restored values overwrite what LoadSearchValues read from the query string.
			if (RestoreSearch)
			{
				GetSearchParm(Campaigns.CampaignsActive);
				GetSearchParm(Campaigns.CampaignsName);
			}
		}

		// Set up sort parameters
		public void SetUpSortOrder()
		{

			// Check for Order parameter
			if (ew_Get("order") != "")
			{
				// Each of the four sortable fields is passed to UpdateSort, and the list goes back
				// to the first page.
				Campaigns.CurrentOrder = ew_Get("order");
				Campaigns.CurrentOrderType = ew_Get("ordertype");
				Campaigns.UpdateSort(Campaigns.CampaignsID);
				Campaigns.UpdateSort(Campaigns.CampaignsActive);
				Campaigns.UpdateSort(Campaigns.CampaignsName);
				Campaigns.UpdateSort(Campaigns.CampaignsAdmin);
				Campaigns.StartRecordNumber = 1; // Reset start position
			}
		}

		// Load sort order parameters
		public void LoadSortOrder()

		{
			// A default order is applied only when Session holds none. In that case, CampaignsName
			// is also marked ascending.
			string sOrderBy = Campaigns.SessionOrderBy;
			if (sOrderBy == "")
			{
				if (true && Campaigns.SqlOrderBy != "")
				{
					sOrderBy = Campaigns.SqlOrderBy;
					Campaigns.SessionOrderBy = sOrderBy;
					Campaigns.CampaignsName.Sort = "ASC";
				}
			}

		}

		// Reset command
		// - cmd=reset (Reset search parameters)
		// - cmd=resetall (Reset search and master/detail parameters)
		// - cmd=resetsort (Reset sort parameters)
		public void ResetCmd()
		{

			// Check for reset command
			if (ew_Get("cmd") != "")
			{
				// Any non-empty cmd resets the start position, even an unknown one. "reset" and
				// "resetall" behave the same here.
				string sCmd = ew_Get("cmd");

				// Reset search criteria
				if (ew_SameText(sCmd,"reset") || ew_SameText(sCmd,"resetall")) {
					this.ResetSearchParms();
				}

				// Reset sort criteria
				if (ew_SameText(sCmd,"resetsort")) {
					// Clears both the saved ORDER BY and each field's sort marker, so no column
					// shows as sorted.
					string sOrderBy = "";
					Campaigns.SessionOrderBy = sOrderBy;
					Campaigns.CampaignsID.Sort = "";
					Campaigns.CampaignsActive.Sort = "";
					Campaigns.CampaignsName.Sort = "";
					Campaigns.CampaignsAdmin.Sort = "";
				}

				// Reset start position
				lStartRec = 1;
				Campaigns.StartRecordNumber = lStartRec;
			}
		}

		// Set up list options
		public void SetupListOptions()
		{

			// "edit"
			ListOptions.Add("edit");
			// Each option is shown only when the user holds the matching permission, and it is
			// placed to the left of the row.
			ListOptions.GetItem("edit").CssStyle = "white-space: nowrap;";
			ListOptions.GetItem("edit").Visible = Security.CanEdit;
			ListOptions.GetItem("edit").OnLeft = true;

			// "delete"
			ListOptions.Add("delete");
			ListOptions.GetItem("delete").CssStyle = "white-space: nowrap;";
			ListOptions.GetItem("delete").Visible = Security.CanDelete;
			ListOptions.GetItem("delete").OnLeft = true;

			// Call ListOptions_Load event
			ListOptions_Load();
			// All options are hidden during an export or a gridadd or gridedit action. For
			// example, export=csv hides both links.
			if (!(Campaigns.Export == "" && Campaigns.CurrentAction != "gridadd" && Campaigns.CurrentAction != "gridedit"))
			{
				ListOptions.HideAllOptions();
			}
		}

		// Render list options
		public void RenderListOptions()
		{
			// Uses EditUrl, DeleteUrl and the current field values, so RenderRow must run for the
			// same row first.
			ListOptions.LoadDefault();

			// "edit"
			cListOption oListOption = ListOptions.GetItem("edit");
			if (Security.CanEdit && ShowOptionLink() && oListOption.Visible) {
					oListOption.Body = "<a href=\"" + EditUrl +
						"\"><img src=\"images/edit.gif\" alt=\"" + ew_HtmlEncode(Language.Phrase("EditLink")) + "\" title=\"" +
						ew_HtmlEncode(Language.Phrase("EditLink")) + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";				
			}

			// "delete"
			oListOption = ListOptions.GetItem("delete");
			// A row whose CampaignsID is "-1" never gets a delete link.
			if (Security.CanDelete && ShowOptionLink() && oListOption.Visible && !ew_SameStr(Campaigns.CampaignsID.CurrentValue, "-1")) {
					oListOption.Body = "<a href=\"" + DeleteUrl +
						"\"><img src=\"images/delete.gif\" alt=\"" + ew_HtmlEncode(Language.Phrase("DeleteLink")) + "\" title=\"" +
						 ew_HtmlEncode(Language.Phrase("DeleteLink")) + "\" width=\"16\" height=\"16\" border=\"0\" /></a>";				
			}

			// Call ListOptions_Rendered event
			RenderListOptionsExt();
			// The extension method runs before the Rendered hook, so the hook sees the final
			// option bodies.
			ListOptions_Rendered();
		}

		public void RenderListOptionsExt() {
		}

		// Set up starting record parameters
		public void SetUpStartRec()
		{
			// A page size of 0 would divide by zero in the boundary arithmetic below.
			if (lDisplayRecs == 0)
				return;
			if (IsPageRequest()) // Validate request
			{
				// "start" takes precedence over "pageno", and each is used only when numeric.
				if (ew_Get("start") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("start")))
				{
					lStartRec = ew_ConvertToInt(ew_Get("start"));
					Campaigns.StartRecordNumber = lStartRec;
				}
				else if (ew_Get("pageno") != "" && Microsoft.VisualBasic.Information.IsNumeric(ew_Get("pageno")))
				{
					int nPageNo = ew_ConvertToInt(ew_Get("pageno"));
					// Example: pageno 3 with 20 per page gives 41. With 45 records, the last page
					// starts at (44/20)*20+1 = 41, so pageno 5 (start 81) is clamped to 41. This
					// needs lTotalRecs, which LoadRecordset sets.
					lStartRec = (nPageNo - 1) * lDisplayRecs + 1;
				if (lStartRec <= 0)
					lStartRec = 1;
				else if (lStartRec >= (lTotalRecs - 1) / lDisplayRecs * lDisplayRecs + 1)
					lStartRec = (lTotalRecs - 1) / lDisplayRecs * lDisplayRecs + 1;
					Campaigns.StartRecordNumber = lStartRec;
				}
			}
			// The Session value is always the final source, including when no request parameter
			// was given.
			lStartRec = Campaigns.StartRecordNumber;

			// Check if correct start record counter
			if (lStartRec <= 0)
			{ // Avoid invalid start record counter
				lStartRec = 1; // Reset start record counter
				Campaigns.StartRecordNumber = lStartRec;
			}
			else if (lStartRec > lTotalRecs)
			{ // Avoid starting record > total records
				// With 45 records and 20 per page this points to 41. With 0 records, (-1)/20
				// truncates to 0, giving 1.
				lStartRec = (lTotalRecs - 1) / lDisplayRecs * lDisplayRecs + 1; // Point to last page first record
				Campaigns.StartRecordNumber = lStartRec;
			}
			else if ((lStartRec - 1) % lDisplayRecs != 0)
			{
				// Aligns a start within a page to that page's first record. For example, 47
				// becomes (46/20)*20+1 = 41.
				lStartRec = (lStartRec - 1) / lDisplayRecs * lDisplayRecs + 1; // Point to page boundary
				Campaigns.StartRecordNumber = lStartRec;
			}
		}
    
    //
		// Load Default Values
		//
		public void LoadDefaultValues()
		{
			// A new campaign defaults to active and to the current user as its admin.
			Campaigns.CampaignsActive.CurrentValue = 1;
			Campaigns.CampaignsAdmin.CurrentValue = Security.CurrentUserID;
		}

		// Load basic search values
		public void LoadSearchValues()
		{

			// Load search values
			// Campaigns
			Campaigns.CampaignsActive.AdvancedSearch.SearchValue = ew_Get("x_CampaignsActive");
			// Only the value and operator are read from the query string; condition and second
			// values come only from Session.
			Campaigns.CampaignsActive.AdvancedSearch.SearchOperator = ew_Get("z_CampaignsActive");
			Campaigns.CampaignsName.AdvancedSearch.SearchValue = ew_Get("x_CampaignsName");
			Campaigns.CampaignsName.AdvancedSearch.SearchOperator = ew_Get("z_CampaignsName");
		}

		// Load recordset
		public OdbcDataReader LoadRecordset()
		{
			int iAllowedNe;
			// An admin can pass an integer AllowedNe to set FreeOnly on every FreePlusNe row.
			// Non-integer text is ignored.
			if (ew_Get("AllowedNe") != "" && Security.IsAdmin() && int.TryParse(ew_Get("AllowedNe"), out iAllowedNe)) {

				ew_Execute("UPDATE FreePlusNe SET FreeOnly = " + iAllowedNe);
			}
			// FreeOnly becomes true if any row has the value 1. The temporary reader is closed
			// right after the check.
			OdbcDataReader isfree = Conn.GetTempDataReader("SELECT FreeOnly FROM FreePlusNe WHERE FreeOnly = 1");
			if (isfree.Read())
				FreeOnly = true;
			Conn.CloseTempDataReader();

			// Call Recordset Selecting event
			Campaigns.Recordset_Selecting(ref Campaigns.CurrentFilter);

			// Load list page SQL
			string sSql = Campaigns.ListSQL;
			// Load recordset
			lTotalRecs = -1;
			// A failed count query is ignored, leaving -1. If rows exist, the count is then taken
			// by reading every row. The query is run again because a data reader can only be read
			// forward once. With no rows, lTotalRecs stays -1.
			string sSqlCnt = "";
			try
			{
				sSqlCnt = Campaigns.SelectCountSQL;
				lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sSqlCnt));
			}
			catch {}
			OdbcDataReader rs = Conn.GetDataReader(sSql);
			if (lTotalRecs < 0 && rs != null && rs.HasRows) 
			{
				lTotalRecs = 0;
				while (rs.Read()) { lTotalRecs++; }
				rs.Close();
				rs = Conn.GetDataReader(sSql);
			}
			// Call Recordset Selected event
			Campaigns.Recordset_Selected(rs);
			// The reader is returned open, and the caller must close it.
			return rs;
		}

		// Load row based on key values
		public Boolean LoadRow()
		{
			OdbcDataReader rs = null;
			// The key filter can be rewritten by Row_Selecting, and it is stored in CurrentFilter
			// before Campaigns.SQL is read.
			string sFilter = Campaigns.KeyFilter;

			// Call Row Selecting event
			Campaigns.Row_Selecting(ref sFilter);

			// Load SQL based on filter
			Campaigns.CurrentFilter = sFilter;
			string sSql = Campaigns.SQL;
			// Any exception yields false. The finally block closes the temporary reader on every
			// path, including both returns.
			try
			{
				rs = Conn.GetTempDataReader(sSql);
				if (!rs.Read())
				{ // No record found
					return false;
				}
				else
				{
					LoadRowValues(ref rs); // Load row values
					// Call Row Selected event
					Campaigns.Row_Selected(rs);
					return true;
				}
			}
			catch
			{
				return false;
			}
			finally
			{
				Conn.CloseTempDataReader();
			}
		}

		// Load row values from recordset
		public void LoadRowValues(ref OdbcDataReader RsRow)
		{
			Campaigns.CampaignsID.DbValue = RsRow["CampaignsID"];
			// Active is stored as the string "1" or "0", which matches the "1" test in RenderRow
			// and ConvertSearchValue.
			Campaigns.CampaignsActive.DbValue = (ew_ConvertToBool(RsRow["CampaignsActive"])) ? "1" : "0";
			Campaigns.CampaignsName.DbValue = RsRow["CampaignsName"];
			Campaigns.CampaignsAdmin.DbValue = RsRow["CampaignsAdmin"];
		}

		// Render row values based on field settings
		public void RenderRow()
		{
			// The per-row URLs are captured here for RenderListOptions to use.
			ViewUrl = Campaigns.ViewUrl;
			EditUrl = Campaigns.EditUrl;
			InlineEditUrl = Campaigns.InlineEditUrl;
			CopyUrl = Campaigns.CopyUrl;
			InlineCopyUrl = Campaigns.InlineCopyUrl;
			DeleteUrl = Campaigns.DeleteUrl;

			// Call Row_Rendering event
			Campaigns.Row_Rendering();

			// Common render codes for all row types
			// CampaignsID

			Campaigns.CampaignsID.CellCssStyle = "white-space: nowrap;";
			Campaigns.CampaignsID.CellCssClass = "";
			// Attributes are cleared for each row so that values set for the previous row do not
			// carry over.
			Campaigns.CampaignsID.CellAttrs.Clear();
			Campaigns.CampaignsID.ViewAttrs.Clear();
			Campaigns.CampaignsID.EditAttrs.Clear();
			// CampaignsActive

			Campaigns.CampaignsActive.CellCssStyle = "width: 100px; white-space: nowrap;";
			Campaigns.CampaignsActive.CellCssClass = "";
			Campaigns.CampaignsActive.CellAttrs.Clear();
			Campaigns.CampaignsActive.ViewAttrs.Clear();
			Campaigns.CampaignsActive.EditAttrs.Clear();
			// CampaignsName

			Campaigns.CampaignsName.CellCssStyle = "width: 200px; white-space: nowrap;";
			Campaigns.CampaignsName.CellCssClass = "";
			Campaigns.CampaignsName.CellAttrs.Clear();
			Campaigns.CampaignsName.ViewAttrs.Clear();
			Campaigns.CampaignsName.EditAttrs.Clear();
			// CampaignsAdmin

			Campaigns.CampaignsAdmin.CellCssStyle = "width: 200px; white-space: nowrap;";
			Campaigns.CampaignsAdmin.CellCssClass = "";
			Campaigns.CampaignsAdmin.CellAttrs.Clear();
			Campaigns.CampaignsAdmin.ViewAttrs.Clear();
			Campaigns.CampaignsAdmin.EditAttrs.Clear();
			//
			// Render view codes
			//

			if (Campaigns.RowType == EW_ROWTYPE_VIEW) // View row
			{

				// CampaignsID
				Campaigns.CampaignsID.ViewValue = Campaigns.CampaignsID.CurrentValue;
				Campaigns.CampaignsID.CssStyle = "";
				Campaigns.CampaignsID.CssClass = "";
				Campaigns.CampaignsID.ViewCustomAttributes = "";

				// CampaignsActive
				if (Convert.ToString(Campaigns.CampaignsActive.CurrentValue) == "1") {
					// Only "1" shows "+"; every other value, including null, shows "-".
					Campaigns.CampaignsActive.ViewValue = "+";
				}else{
					Campaigns.CampaignsActive.ViewValue = "-"; 
				}
				Campaigns.CampaignsActive.CssStyle = "font-weight:bold;text-align:center;";
				Campaigns.CampaignsActive.CssClass = "";
				Campaigns.CampaignsActive.ViewCustomAttributes = "";

				// CampaignsName
				Campaigns.CampaignsName.ViewValue = Campaigns.CampaignsName.CurrentValue;
				// Trimmed so that padding stored with the name is not displayed.
				Campaigns.CampaignsName.ViewValue = Convert.ToString(Campaigns.CampaignsName.ViewValue).Trim();
				Campaigns.CampaignsName.CssStyle = "";
				Campaigns.CampaignsName.CssClass = "";
				Campaigns.CampaignsName.ViewCustomAttributes = "";

				// CampaignsAdmin
				if (ew_NotEmpty(Campaigns.CampaignsAdmin.CurrentValue)) {
					// Looks up the name of the admin whose ID matches and whose level is below 2,
					// taking the first by name. With no match, the raw ID is shown; for example, 5
					// shows "5".
					sFilterWrk = "[AdminsID] = " + ew_AdjustSql(Campaigns.CampaignsAdmin.CurrentValue);
					sSqlWrk = "SELECT [AdminsName] FROM [dbo].[Admins]";
					sWhereWrk = "";
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "([AdminsLevel] < 2)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "")
							sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") {
						sSqlWrk += " WHERE " + sWhereWrk;
					}
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					drWrk = Conn.GetTempDataReader(sSqlWrk);
					if (drWrk.Read()) {
						Campaigns.CampaignsAdmin.ViewValue = drWrk["AdminsName"];
					} else {
						Campaigns.CampaignsAdmin.ViewValue = Campaigns.CampaignsAdmin.CurrentValue;
					}
					Conn.CloseTempDataReader();
				} else {
					Campaigns.CampaignsAdmin.ViewValue = System.DBNull.Value;
				}
				// An empty admin becomes DBNull, which Convert.ToString turns into "". Names are
				// shown upper-cased.
				Campaigns.CampaignsAdmin.ViewValue = Convert.ToString(Campaigns.CampaignsAdmin.ViewValue).ToUpper();
				Campaigns.CampaignsAdmin.CssStyle = "";
				Campaigns.CampaignsAdmin.CssClass = "";
				Campaigns.CampaignsAdmin.ViewCustomAttributes = "";

				// View refer script
				// CampaignsID

				Campaigns.CampaignsID.HrefValue = "";
				Campaigns.CampaignsID.TooltipValue = "";

				// CampaignsActive
				Campaigns.CampaignsActive.HrefValue = "";
				Campaigns.CampaignsActive.TooltipValue = "";

				// CampaignsName
				Campaigns.CampaignsName.HrefValue = "";
				Campaigns.CampaignsName.TooltipValue = "";

				// CampaignsAdmin
				Campaigns.CampaignsAdmin.HrefValue = "";
				Campaigns.CampaignsAdmin.TooltipValue = "";
			}
			else if (Campaigns.RowType == EW_ROWTYPE_SEARCH) // Search row
			{

				// CampaignsID
				Campaigns.CampaignsID.EditCustomAttributes = "";
				Campaigns.CampaignsID.EditValue = ew_HtmlEncode(Campaigns.CampaignsID.AdvancedSearch.SearchValue);
				// CampaignsActive
				Campaigns.CampaignsActive.EditCustomAttributes = "";
				// The search choices are ordered pairs with key "0" as the value and key "1" as
				// the label: "1" is shown as "+" and "0" as "-".
				alwrk = new System.Collections.ArrayList();
				odwrk = new System.Collections.Specialized.OrderedDictionary();
				odwrk.Add("0", "1");
				odwrk.Add("1", "+");
				alwrk.Add(odwrk);
				odwrk = new System.Collections.Specialized.OrderedDictionary();
				odwrk.Add("0", "0");
				odwrk.Add("1", "-");
				alwrk.Add(odwrk);
				Campaigns.CampaignsActive.EditValue = alwrk;

				// CampaignsName
				Campaigns.CampaignsName.EditCustomAttributes = "";
				Campaigns.CampaignsName.EditValue = ew_HtmlEncode(Campaigns.CampaignsName.AdvancedSearch.SearchValue);

				// CampaignsAdmin
				Campaigns.CampaignsAdmin.EditCustomAttributes = "";
			// The admin choice list is built only for logged-in non-admins: active admins with ID
			// above 0 and level below 2, ordered by name. Otherwise EditValue is left unchanged.
			if (!Security.IsAdmin() && Security.IsLoggedIn()) { // Non system admin
					sFilterWrk = "";
					sSqlWrk = "SELECT [AdminsID], [AdminsName] FROM [dbo].[Admins]";
					sWhereWrk = "";
					if (sWhereWrk != "")
						sWhereWrk += " AND ";
					sWhereWrk += "([AdminsActive] = 1 AND [AdminsID] > 0 AND [AdminsLevel] < 2)";
					if (sFilterWrk != "") {
						if (sWhereWrk != "")
							sWhereWrk += " AND ";
						sWhereWrk += "(" + sFilterWrk + ")";
					}
					if (sWhereWrk != "") {
						sSqlWrk += " WHERE " + sWhereWrk;
					}
					sSqlWrk += " ORDER BY [AdminsName] Asc";
					Campaigns.CampaignsAdmin.EditValue = Conn.GetRows(sSqlWrk);
				}
			}
			// Aggregate-initialisation rows skip the Rendered hook.
			if (Campaigns.RowType != EW_ROWTYPE_AGGREGATEINIT)
				Campaigns.Row_Rendered();
		}

		// Validate search
		public bool ValidateSearch()
		{
			// Always succeeds and clears any earlier search error.
			ParentPage.gsSearchError = "";
			return true;
		}

		// Load advanced search
		public void LoadAdvancedSearch()
		{
			// Restores only the search values from Session, not the operators.
			Campaigns.CampaignsActive.AdvancedSearch.SearchValue = Campaigns.GetAdvancedSearch("x_CampaignsActive");
			Campaigns.CampaignsName.AdvancedSearch.SearchValue = Campaigns.GetAdvancedSearch("x_CampaignsName");
		}

		// Check if show option link
		public bool ShowOptionLink()
		{

			// Non system admin
			return !Security.IsLoggedIn() || Security.IsAdmin() || Security.IsValidUserID(Campaigns.CampaignsAdmin.CurrentValue);
		}


		//
		// Write Audit Trail dummy
		//
		public void WriteAuditTrailDummy(string typ) {
			// The timestamp is 14 digits of local time, and the request's script name serves as
			// the record ID. The last three fields are always empty.
			string table = "Campaigns";
			string file = "log";
			DateTime dt = DateTime.Now;
			string datetime = dt.ToString("yyyyMMddHHmmss");
			string id = System.Web.HttpContext.Current.Request.ServerVariables["SCRIPT_NAME"];
			string user = Convert.ToString(CurrentUserID());
			string action = typ;
			ew_WriteAuditTrail(file, datetime, id, user, action, table, ew_CurrentUserIP(), "", "", "");
		}

		// Page Load event
		public void Page_Load()
		{

			// Write your page load codes here
		}

		// Page Unload event
		public void Page_Unload()
		{

			// Write your page unload codes here
		}

		// Page Redirecting event
		public void Page_Redirecting(ref string url)
		{
		}

		// Message Showing event
		public void Message_Showing(ref string msg)
		{
		}
		// Functions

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

	#endregion

}
