/*
 * Serves a paged, searchable and sortable list of product history rows, each tying a call center,
 * one or more products, a date, a customer and an admin together. Page_Load builds the nested
 * cProductHistory_list object, runs Page_Init for the profile, security checks and export mode,
 * then Page_Main, which turns query-string and session values into page size, sort order and a
 * WHERE filter saved on the table object. Page_Unload disposes the object, which closes the
 * connection and releases the table objects. SetUpStartRec needs lTotalRecs, which only
 * LoadRecordset sets, so paging has to follow loading. RenderRow fills view or search values for
 * whichever row type the table object currently holds.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Common;
using System.Data.Odbc;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Net.Mail;
using Microsoft.VisualBasic;

public partial class ProductHistorylist : XTR7_CallcentermaskeCY
{

  /// <summary>
  /// Created anew on every request in Page_Load; it stays null if Page_Load never ran, which is why
  /// Page_Unload checks it before disposing.
  /// </summary>
  public cProductHistory_list ProductHistory_list;

    // Profile
    protected new DefaultProfile Profile {
        // Hides the base Profile member with a typed view of the same context profile, so callers
        // get DefaultProfile members without casting.
        get { return (DefaultProfile)(this.Context.Profile);   }
    }

    // Application
    protected HttpApplication ApplicationInstance {
        get { return (HttpApplication)(this.Context.ApplicationInstance); }
    }

    // Page load
    protected void Page_Load(object sender, EventArgs e) {
        // The constructor creates the table objects, language object and connection, so it must
        // run before Page_Init, which relies on all of them.
        ProductHistory_list = new cProductHistory_list(this);
        ProductHistory_list.Page_Init();
        // Buffering lets Page_Terminate call Response.Clear to discard output already written
        // before it redirects; no-cache makes the browser fetch the list again, since search and
        // paging state live in the session.
        Response.Buffer = true;
        Response.Cache.SetCacheability(HttpCacheability.NoCache);
        // When Page_Init calls Page_Terminate with a URL, Response.Redirect ends the request, so
        // Page_Main runs only for users who passed every check.
        ProductHistory_list.Page_Main();
    }

    // Page unload
    protected void Page_Unload(object sender, EventArgs e) {
        // Dispose runs Page_Terminate with an empty URL, which releases the connection and table
        // objects without redirecting.
        if (ProductHistory_list != null)
            ProductHistory_list.Dispose();
    }

		/// <summary>
		/// Holds the list page's logic and per-request state: paging counters, action URLs and
		/// search clauses. The table objects are stored on the parent page through the forwarding
		/// properties below, so the page and this object share the same instances.
		/// </summary>
		public class cProductHistory_list : XTR7Page, IDisposable
		{
			/// <summary>
			/// Scratch fields for the lookup queries in RenderRow; each field's lookup overwrites
			/// them, so no value carries over from one field to the next.
			/// </summary>
			ArrayList RsWrk;
			DbDataReader drWrk;
			string sSqlWrk;
			string sWhereWrk;
			string sFilterWrk;
			string[] arwrk;
			ArrayList alwrk;
			OrderedDictionary odwrk;
			string[] armultiwrk;
      protected string m_DebugMsg = "";
      /// <summary>
      /// Setting appends rather than replaces: setting "a" and then "b" stores "a&lt;br /&gt;b",
      /// and the getter returns "&lt;p&gt;a&lt;br /&gt;b&lt;/p&gt;"; an empty message is returned
      /// bare, with no paragraph tags.
      /// </summary>
      public string DebugMsg {
          get {
              return (m_DebugMsg != "") ? "<p>" + m_DebugMsg + "</p>" : m_DebugMsg;
          }
          set {
              if (m_DebugMsg != "") {
                  m_DebugMsg = m_DebugMsg + "<br />" + value;
              } else {
                  m_DebugMsg = value;
              }
          }
      }
  
      // Message
      public string Message {
          // The message is kept in session so it survives a redirect; Convert.ToString turns a
          // missing entry into "".
          get { return Convert.ToString(ew_Session["CallcentermaskeCY_Message"]); }
          set {
              if (ew_NotEmpty(ew_Session["CallcentermaskeCY_Message"])) {
                  // Compares the whole stored text with the new value, not each part: with "Saved"
                  // stored, setting "Saved" changes nothing, while setting "Error" gives
                  // "Saved<br>Error", and setting "Saved" after that appends it again.
                  if (!ew_SameStr(ew_Session["CallcentermaskeCY_Message"], value))
                      ew_Session["CallcentermaskeCY_Message"] = ew_Session["CallcentermaskeCY_Message"] + "<br>" + value;
              } else {
                  ew_Session["CallcentermaskeCY_Message"] = value;
              }            
          }
      }
  
      /// <summary>
      /// Shows the session message once; Message_Showing may rewrite it first, and an empty result
      /// writes nothing.
      /// </summary>
      public void ShowMessage() {
          string sMessage = this.Message;
          Message_Showing(ref sMessage);
          if (sMessage != "") { // Message in Session, display
              ew_Write("<p><span class=\"ewMessage\">" + sMessage + "</span></p>");
          }
          // Cleared whether or not anything was written, so the same message never shows on a
          // second request.
          ew_Session["CallcentermaskeCY_Message"] = ""; // Clear message in Session
      }

      // Page URL
      public string PageUrl {
          get {
              // The result always ends in "?" or "&", so callers can append "name=value" directly;
              // with the token enabled it reads "<page>?t=<TableVar>&".
              string sUrl = ew_CurrentPage() + "?";
              if (ProductHistory.UseTokenInUrl) sUrl += "t=" + ProductHistory.TableVar + "&"; // Add page token
              return sUrl;
          }
      }

      // Is post back
      public bool IsPageRequest() {
          // Without the URL token every request counts as this page's own. With it, the posted
          // form's t is checked first and a non-empty query-string t replaces that result; if
          // neither matches TableVar, the request is treated as foreign.
          if (ProductHistory.UseTokenInUrl) {
            bool bPostBack = false;
            if (this.ObjForm != null) {
                bPostBack = (ProductHistory.TableVar == Convert.ToString(this.ObjForm.GetValue("t")));
            }
            if (ew_Get("t") != "")
                bPostBack = (ProductHistory.TableVar == ew_Get("t"));
            return bPostBack;
          }
          return true;
      }

      // Special property declarations
    #pragma warning disable 1591

    public ProductHistorylist AspNetPage { // To be used by Page property
        // m_ParentPage holds the ASP.NET page passed to the constructor; the cast fails if that
        // page is of another type.
        get { return (ProductHistorylist)m_ParentPage; }
    }
    /// <summary>
    /// These properties read and write through ParentPage, so each table object assigned in the
    /// constructor is stored on the page and shared with it.
    /// </summary>
    public cProductHistory ProductHistory {
        get { return ParentPage.ProductHistory; }
        set { ParentPage.ProductHistory = value; }
    }
    public cCallcenters Callcenters {
        get { return ParentPage.Callcenters; }
        set { ParentPage.Callcenters = value; }
    }

    public cAdmins Admins {
        get { return ParentPage.Admins; }
        set { ParentPage.Admins = value; }
    }

    #pragma warning restore 1591

        /// <summary>
        /// Paging counters: lDisplayRecs is the page size, with -1 meaning all records; lStartRec
        /// is the 1-based first record on the page; lTotalRecs is set by LoadRecordset and can stay
        /// -1 when counting fails.
        /// </summary>
        public int lDisplayRecs;
        public int lStartRec;
        public int lStopRec;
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
        public cListOptions ListOptions; // List options
        public string sMultiSelectKey;
        public bool RestoreSearch;
        public int x_ewPriv;
        public cNumericPager Pager;
        /// <summary>
        /// Action links for the list; the page-level ones are filled in the constructor and the
        /// per-row ones (view, edit, copy, delete) in RenderRow for each row.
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

			// Constructor
			public cProductHistory_list(XTR7_CallcentermaskeCY APage) {
				// m_Page points at this object rather than the ASP.NET page, while m_ParentPage
				// keeps the page itself.
				m_ParentPage = APage;
				m_Page = this;
				m_PageID = "list";
				m_PageObjName = "ProductHistory_list";
				m_PageObjTypeName = "cProductHistory_list";

        // Language object
        Language = new cLanguage(this);
				// Table name (for backward compatibility)
				
        m_TableName = "ProductHistory";

        // Table object
        ProductHistory = new cProductHistory(this);
        // Initialize URLs
        ExportPrintUrl = PageUrl + "export=print";
        // PageUrl reads ProductHistory.UseTokenInUrl, so the table object created above has to
        // exist before any of these URLs are built; each URL then adds its own parameter after the
        // "?" or "&".
        ExportExcelUrl = PageUrl + "export=excel";
        ExportWordUrl = PageUrl + "export=word";
        ExportHtmlUrl = PageUrl + "export=html";
        ExportXmlUrl = PageUrl + "export=xml";
        ExportCsvUrl = PageUrl + "export=csv";
        // AddUrl comes from the table object, while the inline and grid actions loop back to this
        // page with an "a" action parameter.
        AddUrl = ProductHistory.AddUrl;
        InlineAddUrl = PageUrl + "a=add";
        GridAddUrl = PageUrl + "a=gridadd";
        GridEditUrl = PageUrl + "a=gridedit";
        // Multi-row delete and update post to their own pages instead of back to this list.
        MultiDeleteUrl = "ProductHistorydelete.aspx";
        MultiUpdateUrl = "ProductHistoryupdate.aspx";

        // Table object
        Callcenters = new cCallcenters(this);

        // Table object (Admins)
        Admins = new cAdmins(this);

				// Connect to database
				Conn = new cConnection();

        // List options
        ListOptions = new cListOptions();
			}

        // Page init
        public void Page_Init() {

            // User profile
            UserProfile = new cUserProfile(this);
            // The profile is restored from a string kept in session, so it carries over between
            // requests of the same session.
            UserProfile.LoadProfile(Convert.ToString(ew_Session["CallcentermaskeCY_Status_UserProfile"]));
            // Security
            Security = new cAdvancedSecurity(this);
            // An expired password sends the user to the change-password page before any login or
            // permission check runs.
            if (Security.IsPasswordExpired()) {
                this.Page_Terminate("changepwd.aspx");
            }
            // An automatic login is tried before the user is treated as anonymous; only when that
            // also fails is the current URL saved and the user sent to the login page.
            if (!Security.IsLoggedIn())
                Security.AutoLogin();
            if (!Security.IsLoggedIn()) {
                Security.SaveLastUrl();
                this.Page_Terminate("login.aspx");
            }
            // The user level is loaded for this table's name between the loading and loaded hooks,
            // and CanList below reads the result.
            Security.TablePermission_Loading();
            Security.LoadCurrentUserLevel(this.TableName);
            Security.TablePermission_Loaded();
            // Saving the last URL lets the login page send the user back here once they hold list
            // permission.
            if (!Security.CanList) {
                Security.SaveLastUrl();
                this.Page_Terminate("login.aspx"); // Exit
            }
            // The user ID is loaded only for a logged-in user, but both hooks run either way.
            Security.UserID_Loading();
            if (Security.IsLoggedIn())
                Security.LoadUserID();
            Security.UserID_Loaded();

            // Get profile
            if (UserProfile.IsValidUser(HttpContext.Current.Session.SessionID)) {
                if (!Security.IsSysAdmin()) { // Non system admin
                    UserProfile.SaveProfileToDatabase(CurrentUserName());
                }
            } else {
                HttpContext.Current.Response.Write(Language.Phrase("UserProfileCorrupted"));
            }

            // Export
            if (ew_Get("export") != "") {
                ProductHistory.Export = ew_Get("export");
            } else if (ew_Post("exporttype") != "") {
                ProductHistory.Export = ew_Post("exporttype");
            } else {
                ProductHistory.ExportReturnUrl = ew_CurrentUrl();
            }
            // The header reads these parent-page values, so they must be set before Page_Loading
            // runs.
            ParentPage.gsExport = ProductHistory.Export; // Get export parameter, used in header
            ParentPage.gsExportFile = ProductHistory.TableVar; // Get export file, used in header
            ParentPage.Page_Loading();
            this.Page_Load();
        }

      // Page unload
      public void Dispose()
      {
          // Lets the page release everything through IDisposable, with no redirect.
          this.Page_Terminate("");
      }

			// Page terminate
			public void Page_Terminate(string url) {
				// Runs both for a redirect during Page_Init and at page unload; hooks run first,
				// then the connection closes and the table objects are released, so nothing may
				// use them after this returns.
				Page_Unload();

        // Page Unloaded
        ParentPage.Page_Unloaded();

				// Close connection
				Conn.Dispose();

        // Clean up security object
        Security = null;

        // Clean up table object
        ProductHistory.Dispose();

        // Clean up table object
        Callcenters.Dispose();

        // Clean up table object (Admins)
        Admins.Dispose();

        // Clean up list options
        ListOptions = null;

        // Reset form
        ObjForm = null;

        // Go to URL if specified
				string sRedirect = url;
        // The hook can change the target or blank it; an empty result means no redirect at all.
        Page_Redirecting(ref sRedirect);
				if (sRedirect != "") {
          // Drops any buffered output, which needs Response.Buffer set in Page_Load, so the
          // redirect response carries nothing else.
          HttpContext.Current.Response.Clear();
					HttpContext.Current.Response.Redirect(sRedirect);
				}
			}

      // Page main
			public void Page_Main() {
				// Defaults for this request: 20 rows per page and a pager range of 10 links.
				lDisplayRecs = 20;
				lRecRange = 10;
				lRecCnt = 0;
				string sFilter = "";
	      string sSrchBasic = "";
				string sSrchAdvanced = "";
				sSrchWhere = "";
	      sDbMasterFilter = "";
				sDbDetailFilter = "";
				// Request parameters are applied only when the request belongs to this page;
				// otherwise only values already saved on the table object shape the list.
				if (IsPageRequest()) { // Validate request

					// Set up records per page
					SetUpDisplayRecs();

					// Handle reset command
					ResetCmd();

					// Set up list options
					SetupListOptions();

					// Load Advanced Search
					LoadSearchValues(); // Get search values

					// Validate Search
					if (!ValidateSearch()) {
            // A validation error ends up in the session message, and the advanced search clause is
            // then skipped because gsSearchError is not empty.
            this.Message = ParentPage.gsSearchError;
          }

					// Restore Search Parms
					RestoreSearchParms();

					// Call Recordset SearchValidated event
					ProductHistory.Recordset_SearchValidated();

					// Set up sorting order
					SetUpSortOrder();

	        // Get search criteria for advanced search
	        if (ParentPage.gsSearchError == "") sSrchAdvanced = AdvancedSearchWhere();
        	SetUpSortOrder();

				}

				// Restore display records
	      if (ProductHistory.RecordsPerPage == -1 || ProductHistory.RecordsPerPage > 0) {
		      // Only -1 (all) or a positive size is kept. For example RecPerPage=0 is numeric, so
		      // SetUpDisplayRecs saves 0, and this check then falls back to 20.
		      lDisplayRecs = ProductHistory.RecordsPerPage; // Restore from Session
				} else {
					lDisplayRecs = 20; // Load default
				}

				// Load Sorting Order
				LoadSortOrder();

				// Build search criteria
				if (sSrchAdvanced != "") {
					// Each non-empty clause is wrapped in parentheses before being joined with
					// AND, so an OR inside one clause cannot widen the others.
					if (sSrchWhere != "")
						sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchAdvanced + ")";
					else
						sSrchWhere = sSrchAdvanced;
				}
				if (sSrchBasic != "") {
					if (sSrchWhere != "")
						sSrchWhere = "(" + sSrchWhere + ") AND (" + sSrchBasic + ")";
					else
						sSrchWhere = sSrchBasic;
				}

				// Call Recordset_Searching event
				ProductHistory.Recordset_Searching(ref sSrchWhere);

					// Save search criteria
					if (sSrchWhere != "") {
            // When the clause came only from the Recordset_Searching hook, the stored per-field
            // values are cleared, since they did not produce it.
            if (sSrchAdvanced == "")
              ResetAdvancedSearchParms();
						// Saved so later requests without search parameters reuse the same clause.
						ProductHistory.SearchWhere = sSrchWhere;
            // RestoreSearch is false when the query string carried new search values. This block
            // runs only for such a new search.
            if (!RestoreSearch) {
              // Reset start record counter (new search)
              lStartRec = 1;
              ProductHistory.StartRecordNumber = lStartRec;
            }
					} else {
						// With no new clause the saved one is reused; after cmd=reset,
						// ResetSearchParms has already emptied it, so the list is unfiltered.
						sSrchWhere = ProductHistory.SearchWhere;
					}

				// Build filter
				sFilter = "";
				// (0=1) is always false, so a user without list permission gets no rows.
				if (!Security.CanList)
					sFilter = "(0=1)"; // Filter all records

				// Restore master/detail filter from session
	      if (sDbDetailFilter != "") {
		      if (sFilter != "")
			      sFilter = "(" + sFilter + ") AND (" + sDbDetailFilter + ")";
   	      else
  	      	sFilter = sDbDetailFilter;
        }

				// Save search criteria
				if (sSrchWhere != "") {
					// The final filter is the permission or detail filter ANDed with the search
					// clause, each kept in its own parentheses.
					if (sFilter != "")
						sFilter = "(" + sFilter + ") AND (" + sSrchWhere + ")";
					else
						sFilter = sSrchWhere;
				}

	      // Save sql to session
				ProductHistory.SessionWhere = sFilter;
	      // The whole filter lives in SessionWhere; CurrentFilter is emptied so LoadRecordset
	      // starts without one, apart from what Recordset_Selecting adds.
	      ProductHistory.CurrentFilter = "";
			}
      // Set up number of records displayed per page
      // (never allow user to set Max Records Displayed, since only 1 row used if not gridedit/inline edit)
			public void SetUpDisplayRecs() {
				// Only a present RecPerPage changes anything: a number is used as given, "all"
				// becomes -1 and any other text becomes 20, and the result is saved on the table
				// object.
				string sWrk = ew_Get("RecPerPage");
        if (sWrk != "") {
          if (Information.IsNumeric(sWrk))
            lDisplayRecs = ew_ConvertToInt(sWrk);
          else if (ew_SameText(sWrk, "all")) // Display all records
            lDisplayRecs = -1;
          else
            lDisplayRecs = 20; // Non-numeric, load default
          ProductHistory.RecordsPerPage = lDisplayRecs; // Save to Session

          // Reset start position (reset command)
          lStartRec = 1;
          // The old start record may not sit on a page boundary of the new size, so paging
          // restarts at record 1.
          ProductHistory.StartRecordNumber = lStartRec;
        }
			}

		// Advanced search WHERE clause based on QueryString
		string AdvancedSearchWhere() {
			// Without search permission no clause is built and no field values are saved, even
			// when the query string carries some.
			if (!Security.CanSearch) return ""; // Search not allowed
			string sWhere = "";
			// Fields are added in this order and joined with AND; only Product is allowed several
			// values, and BuildSearchSql still drops that unless its operator is LIKE.
			BuildSearchSql(ref sWhere, ProductHistory.ProductHistoryCallcenter, false); // Field Callcenter
			BuildSearchSql(ref sWhere, ProductHistory.ProductHistoryProduct, true); // Field Product
			BuildSearchSql(ref sWhere, ProductHistory.ProductHistoryDate, false); // Field Date
			BuildSearchSql(ref sWhere, ProductHistory.ProductHistoryCustomer, false); // Field Customer
			// Set up search parm
			if (sWhere != "") {
        // Field values are saved only when some clause was built, so a search that yields nothing
        // leaves the previously stored values untouched.
        SetSearchParm(ProductHistory.ProductHistoryCallcenter); // Field Callcenter
        SetSearchParm(ProductHistory.ProductHistoryProduct); // Field Product
        SetSearchParm(ProductHistory.ProductHistoryDate); // Field Date
        SetSearchParm(ProductHistory.ProductHistoryCustomer); // Field Customer
      }
			return sWhere;
		}

		// Build search SQL
		public void BuildSearchSql(ref string Where, cField Fld, Boolean MultiValue) {
			// Drops the first two characters of FldVar; a FldVar shorter than two characters would
			// throw here.
			string sFldName = Fld.FldVar.Substring(2);
			string FldVal = Convert.ToString(Fld.AdvancedSearch.SearchValue); // Text to Search For
			string FldOpr = Fld.AdvancedSearch.SearchOperator; // Search Operator
			string FldCond = Fld.AdvancedSearch.SearchCondition; // AND/OR/NOT
			string FldVal2 = Convert.ToString(Fld.AdvancedSearch.SearchValue2); // Search value 2
			string FldOpr2 = Fld.AdvancedSearch.SearchOperator2; // Search Operator 2
			string sWrk = "";
			// Operators are trimmed and upper-cased so "like" and "LIKE" compare equal, and a
			// blank operator falls back to "=".
			FldOpr = FldOpr.Trim().ToUpper();
			if (FldOpr == "") {
				FldOpr = "=";
			}
			FldOpr2 = FldOpr2.Trim().ToUpper();
			if (FldOpr2 == "") {
				FldOpr2 = "=";
			}
			// The multi-value path needs LIKE for the first operator, and for the second as well
			// when a second value is given. For example, Product with z_=LIKE and no second value
			// stays multi-value, while z_== switches to the single-value path.
			if (FldOpr != "LIKE")
				MultiValue = false;
			if (FldOpr2 != "LIKE" && FldVal2 != "")
				MultiValue = false;
			if (MultiValue) {
				string Wrk1 = (FldVal != "") ? ew_GetMultiSearchSql(ref Fld, FldVal) : ""; // Field value 1
				// The second value is used only together with a non-empty condition such as AND or
				// OR, which then joins the two parts.
				string Wrk2 = (FldVal2 != "" && FldCond != "") ? ew_GetMultiSearchSql(ref Fld, FldVal2) : ""; // Field value 2
				sWrk = Wrk1; // Build final SQL
				if (Wrk2 != "")
					sWrk = (sWrk != "") ? "(" + sWrk + ") " + FldCond + " (" + Wrk2 + ")" : Wrk2;
			} else {
				// Single values are normalised by data type before ew_GetSearchSql builds the
				// comparison.
				FldVal = ConvertSearchValue(ref Fld, FldVal);
				FldVal2 = ConvertSearchValue(ref Fld, FldVal2);
				sWrk = ew_GetSearchSql(ref Fld, FldVal, FldOpr, FldCond, FldVal2, FldOpr2); // Build final SQL
			}
			if (sWrk != "") {
				// Each field's clause is parenthesised and ANDed onto the running WHERE passed in
				// by reference.
				if (Where != "") 
					Where += " AND ";
				Where += "(" + sWrk + ")";
			}
		}

		// Set up search parm
		public void SetSearchParm(cField Fld) {
      // Saves the five search parts under the same x_, z_, v_, y_ and w_ prefixes that
      // LoadSearchValues reads from the query string; GetSearchParm reads them back.
      string sFldName = Fld.FldVar.Substring(2);
			ProductHistory.SetAdvancedSearch("x_" + sFldName, Fld.AdvancedSearch.SearchValue);
			ProductHistory.SetAdvancedSearch("z_" + sFldName, Fld.AdvancedSearch.SearchOperator);
			ProductHistory.SetAdvancedSearch("v_" + sFldName, Fld.AdvancedSearch.SearchCondition);
			ProductHistory.SetAdvancedSearch("y_" + sFldName, Fld.AdvancedSearch.SearchValue2);
			ProductHistory.SetAdvancedSearch("w_" + sFldName, Fld.AdvancedSearch.SearchOperator2);
		}

		// Get search parm
		public void GetSearchParm(cField Fld) {
      string sFldName = Fld.FldVar.Substring(2);
			Fld.AdvancedSearch.SearchValue = ProductHistory.GetAdvancedSearch("x_" + sFldName);
			Fld.AdvancedSearch.SearchOperator = ProductHistory.GetAdvancedSearch("z_" + sFldName);
			Fld.AdvancedSearch.SearchCondition = ProductHistory.GetAdvancedSearch("v_" + sFldName);
			Fld.AdvancedSearch.SearchValue2 = ProductHistory.GetAdvancedSearch("y_" + sFldName);
			Fld.AdvancedSearch.SearchOperator2 = ProductHistory.GetAdvancedSearch("w_" + sFldName);
		}

    // Convert search value
    public string ConvertSearchValue(ref cField Fld, string FldVal) {
      // Boolean fields map "1" to "1" and any other non-empty text to "0"; dates are turned back
      // into the stored form using the field's display format; empty values and all other types
      // pass through unchanged.
      if (Fld.FldDataType == EW_DATATYPE_BOOLEAN) { // Boolean
        if (ew_NotEmpty(FldVal))
          return (FldVal == "1") ? "1" : "0";
      } else if (Fld.FldDataType == EW_DATATYPE_DATE) { // Date
        if (ew_NotEmpty(FldVal))
          return ew_UnFormatDateTime(FldVal, Fld.FldDateTimeFormat);
      }
      return FldVal;
    }

    // Reset search parameters
    public void ResetSearchParms() {

      // Clear search where
      sSrchWhere = "";
      // The saved clause is cleared before the field values, so the next Page_Main has nothing to
      // fall back on.
      ProductHistory.SearchWhere = sSrchWhere;
      ResetAdvancedSearchParms();
    }

    // Reset all search parameters
    public void ResetAdvancedSearchParms() {

      // Reset search values
      ProductHistory.SetAdvancedSearch("x_ProductHistoryCallcenter", "");
      // Only the value keys are cleared (x_, plus y_ for the Date range); saved operators and
      // conditions stay as they were.
      ProductHistory.SetAdvancedSearch("x_ProductHistoryProduct", "");
      ProductHistory.SetAdvancedSearch("x_ProductHistoryDate", "");
      ProductHistory.SetAdvancedSearch("y_ProductHistoryDate", "");
      ProductHistory.SetAdvancedSearch("x_ProductHistoryCustomer", "");
    }

    // Restore all search parameters
    public void RestoreSearchParms() {
      // Any non-empty value parameter marks a new search, which keeps the values LoadSearchValues
      // just read. Only value keys are checked, so a request carrying just z_ProductHistoryProduct
      // still restores, and GetSearchParm then replaces that operator with the saved one.
      bool bRestore = true;
      if (ew_Get("x_ProductHistoryCallcenter") != "") bRestore = false;
      if (ew_Get("x_ProductHistoryProduct") != "") bRestore = false;
      if (ew_Get("x_ProductHistoryDate") != "") bRestore = false;
      if (ew_Get("y_ProductHistoryDate") != "") bRestore = false;
      if (ew_Get("x_ProductHistoryCustomer") != "") bRestore = false;
      RestoreSearch = bRestore;
      if (bRestore) {

        // Restore advanced search values
        GetSearchParm(ProductHistory.ProductHistoryCallcenter);
        GetSearchParm(ProductHistory.ProductHistoryProduct);
        GetSearchParm(ProductHistory.ProductHistoryDate);
        GetSearchParm(ProductHistory.ProductHistoryCustomer);
      }
    }

			// Set up sort parameters
			public void SetUpSortOrder()
			{

				// Check for order
				if (ew_Get("order") != "") {
					// The chosen column and direction are recorded, and UpdateSort gets each
					// sortable field so it can adjust its own sort state.
					ProductHistory.CurrentOrder = ew_Get("order");
					ProductHistory.CurrentOrderType = ew_Get("ordertype");
					ProductHistory.UpdateSort(ProductHistory.ProductHistoryCallcenter); // Field Callcenter
					ProductHistory.UpdateSort(ProductHistory.ProductHistoryProduct); // Field Product
					ProductHistory.UpdateSort(ProductHistory.ProductHistoryDate); // Field Date
					ProductHistory.UpdateSort(ProductHistory.ProductHistoryCustomer); // Field Customer
					ProductHistory.UpdateSort(ProductHistory.ProductHistoryAdmin); // Field Admin
					// A new sort order starts the list again at the first record.
					ProductHistory.StartRecordNumber = 1; // Reset start position
				}
			}

    // Load sort order parameters
    public void LoadSortOrder() {
      // A saved sort order wins; otherwise the table's default ORDER BY is copied into session for
      // later requests.
      string sOrderBy = ProductHistory.SessionOrderBy; // Get ORDER BY from Session
      if (sOrderBy == "" && ProductHistory.SqlOrderBy != "") { // Get ORDER BY from table object
        sOrderBy = ProductHistory.SqlOrderBy;
        ProductHistory.SessionOrderBy = sOrderBy;
      }
    }

			// Reset command
			// - cmd=reset (Reset search parameters)
			// - cmd=resetsort (Reset sort parameters)
			public void ResetCmd() {
				// Any cmd value, even an unknown one, resets the start record to 1; "reset" or
				// "resetall" clears the search and "resetsort" clears the saved order and each
				// field's sort.
				if (ew_Get("cmd") != "") {
					string sCmd = ew_Get("cmd");
					if (ew_SameText(sCmd, "reset") || ew_SameText(sCmd, "resetall")) { // Reset search criteria
						ResetSearchParms();
					}
					if (ew_SameText(sCmd, "resetsort")) { // Reset sorting order
						string sOrderBy = "";
						ProductHistory.SessionOrderBy = sOrderBy;
            ProductHistory.ProductHistoryCallcenter.Sort = "";
            ProductHistory.ProductHistoryProduct.Sort = "";
            ProductHistory.ProductHistoryDate.Sort = "";
            ProductHistory.ProductHistoryCustomer.Sort = "";
            ProductHistory.ProductHistoryAdmin.Sort = "";
					}

					// Reset start position
					lStartRec = 1;
					ProductHistory.StartRecordNumber = lStartRec;
				}
			}

			// Set up list options
			public void SetupListOptions()
			{
        // The load hook runs first, so options it adds are hidden too when the page is exporting
        // or in a grid action.
        ListOptions_Load();

	      // If export, selected or grid edit, hide all options
	      if (ProductHistory.Export != "" ||
        	ProductHistory.CurrentAction == "gridadd" ||
					ProductHistory.CurrentAction == "gridedit") {
					ListOptions.HideAllOptions();
				}
			}

			// Render list options
			public void RenderListOptions()
			{
				// Rebuilds the default options for each row before the extension method and the
				// rendered hook adjust them.
				ListOptions.LoadDefault();
				RenderListOptionsExt();
        ListOptions_Rendered();
			}

      // Load list options extended
    public void RenderListOptionsExt() {
    }

      // Set up starting record parameters
			public void SetUpStartRec() {
				// Needs lTotalRecs from LoadRecordset. A "start" parameter wins over "pageno".
				// With 20 per page and 45 records, pageno=5 gives 81, which is past the last page
				// start ((45-1)/20)*20+1 = 41, so 41 is used; pageno=0 gives -19, which becomes 1.
				if (lDisplayRecs == 0)
					return;
				if (IsPageRequest()) { // Validate request
					if (ew_Get("start") != "" && Information.IsNumeric(ew_Get("start"))) {
						lStartRec = ew_ConvertToInt(ew_Get("start"));
						ProductHistory.StartRecordNumber = lStartRec;
					} else if (ew_Get("pageno") != "" && Information.IsNumeric(ew_Get("pageno"))) {
						int sPageNo = ew_ConvertToInt(ew_Get("pageno"));
						lStartRec = (sPageNo - 1) * lDisplayRecs + 1;
						if (lStartRec <= 0) {
							lStartRec = 1;
						} else if (lStartRec >= ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1) {
							lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1;
						}
						ProductHistory.StartRecordNumber = lStartRec;
					}
				}

				// Check if correct start record counter
				lStartRec = ProductHistory.StartRecordNumber;
				// The stored start is then normalised: 0 or below becomes 1, past the end moves to
				// the last page, and a start inside a page rounds down, so 27 with 20 per page
				// becomes ((27-1)/20)*20+1 = 21. With no records, start 1 exceeds 0 and becomes
				// ((0-1)/20)*20+1 = 1, since integer division truncates toward zero.
				if (lStartRec <= 0) { // Avoid invalid start record counter
					lStartRec = 1; // Reset start record counter
					ProductHistory.StartRecordNumber = lStartRec;
				} else if (lStartRec > lTotalRecs) { // Avoid starting record > total records
					lStartRec = ((lTotalRecs - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to last page first record
					ProductHistory.StartRecordNumber = lStartRec;
				} else if (((lStartRec - 1) % lDisplayRecs) != 0) {
					lStartRec = ((lStartRec - 1) / lDisplayRecs) * lDisplayRecs + 1; // Point to page boundary
					ProductHistory.StartRecordNumber = lStartRec;
				}
			}

			// Load default values
			public void LoadDefaultValues() {
			}

			// Load search values for validation
			public void LoadSearchValues() {

				// Check if Advanced Search only
				ProductHistory.ProductHistoryCallcenter.AdvancedSearch.SearchValue = ew_Get("x_ProductHistoryCallcenter"); // Callcenter
		    // Only Date reads a condition, second value and second operator, so it alone can form
		    // a two-value range from the query string; the other fields take a value and an
		    // operator.
		    ProductHistory.ProductHistoryCallcenter.AdvancedSearch.SearchOperator = ew_Get("z_ProductHistoryCallcenter");

				ProductHistory.ProductHistoryProduct.AdvancedSearch.SearchValue = ew_Get("x_ProductHistoryProduct"); // Product
		    ProductHistory.ProductHistoryProduct.AdvancedSearch.SearchOperator = ew_Get("z_ProductHistoryProduct");

				ProductHistory.ProductHistoryDate.AdvancedSearch.SearchValue = ew_Get("x_ProductHistoryDate"); // Date
		    ProductHistory.ProductHistoryDate.AdvancedSearch.SearchOperator = ew_Get("z_ProductHistoryDate");
		    ProductHistory.ProductHistoryDate.AdvancedSearch.SearchCondition = ew_Get("v_ProductHistoryDate");
				ProductHistory.ProductHistoryDate.AdvancedSearch.SearchValue2 = ew_Get("y_ProductHistoryDate"); // Date
		    ProductHistory.ProductHistoryDate.AdvancedSearch.SearchOperator2 = ew_Get("w_ProductHistoryDate");

				ProductHistory.ProductHistoryCustomer.AdvancedSearch.SearchValue = ew_Get("x_ProductHistoryCustomer"); // Customer
		    ProductHistory.ProductHistoryCustomer.AdvancedSearch.SearchOperator = ew_Get("z_ProductHistoryCustomer");
			}
			#pragma warning disable 162

    // Load recordset
    public OdbcDataReader LoadRecordset() {

      // Call Recordset Selecting event
      ProductHistory.Recordset_Selecting(ref ProductHistory.CurrentFilter);

      // Load list page SQL
      string sSql = ProductHistory.ListSQL;

      // Load total record count
      lTotalRecs = -1;
      // A failed count query is ignored and leaves lTotalRecs at -1, which sends the code below
      // into counting rows by hand.
      try {
        string sCntSql = ProductHistory.SelectCountSQL;
        lTotalRecs = Convert.ToInt32(Conn.ExecuteScalar(sCntSql));
      } catch {
      }

      // Get Recordset
      OdbcDataReader rs = Conn.GetDataReader(sSql);
      // The reader only moves forward, so counting the rows uses it up; it is closed and the query
      // run again to give the caller a fresh reader. If the count failed and there are no rows,
      // lTotalRecs stays -1.
      if (lTotalRecs < 0 && rs != null && rs.HasRows) {
        lTotalRecs = 0;
        while (rs.Read())
          lTotalRecs++;
        rs.Close();
        rs = Conn.GetDataReader(sSql);
      }

      // Call Recordset Selected event
      ProductHistory.Recordset_Selected(rs);
      // The caller owns the returned reader and has to close it.
      return rs;
    }

    // Load row based on key values
    public bool LoadRow() {
      OdbcDataReader rs = null;
      // Starts from the table's key filter; Row_Selecting may change it before it becomes the
      // current filter used to build SQL.
      string sFilter = ProductHistory.KeyFilter;

      // Call Row Selecting event
      ProductHistory.Row_Selecting(ref sFilter);

      // Set up filter in Current Filter
      ProductHistory.CurrentFilter = sFilter;

      // Load SQL based on filter
      string sSql = ProductHistory.SQL;
      try {
        // A temporary reader is used, and the finally block closes it even after an early return
        // or an exception.
        rs = Conn.GetTempDataReader(sSql);
        // A missing row returns false without touching the field values, so they keep whatever
        // they held before.
        if (!rs.Read()) return false;
        LoadRowValues(ref rs); // Load row values
        ProductHistory.Row_Selected(rs); // Call Row Selected event
        return true;
      } catch (Exception ex) {
        // Errors from the DBUtilityCS source return false without a debug entry; any other error
        // records its message together with the SQL.
        if (ex.Source != "DBUtilityCS") // Show SQL only if not system error
          this.DebugMsg = ex.Message + "<br/>SQL = " + sSql + "<br/>";
        return false;
      } finally {
        Conn.CloseTempDataReader();
      }
    }
		#pragma warning restore 162

	// Load row values from recordset
	public void LoadRowValues(ref OdbcDataReader RsRow)
	{
    // Copies every column by its exact name into the field's DbValue; a renamed column makes the
    // indexer throw.
    ProductHistory.ProductHistoryID.DbValue = RsRow["ProductHistoryID"];
    ProductHistory.ProductHistoryCallcenter.DbValue = RsRow["ProductHistoryCallcenter"];
    ProductHistory.ProductHistoryProduct.DbValue = RsRow["ProductHistoryProduct"];
    ProductHistory.ProductHistoryDate.DbValue = RsRow["ProductHistoryDate"];
    ProductHistory.ProductHistoryCustomer.DbValue = RsRow["ProductHistoryCustomer"];
    ProductHistory.ProductHistoryAdmin.DbValue = RsRow["ProductHistoryAdmin"];
	}

	// Render row values based on field settings
	public void RenderRow()
	{
    // Per-row action URLs are read from the table object before the Row_Rendering hook, so they
    // match the row now loaded.
    ViewUrl = ProductHistory.ViewUrl;
    EditUrl = ProductHistory.EditUrl;
    InlineEditUrl = ProductHistory.InlineEditUrl;
    CopyUrl = ProductHistory.CopyUrl;
    InlineCopyUrl = ProductHistory.InlineCopyUrl;
    DeleteUrl = ProductHistory.DeleteUrl;

		// Call Row_Rendering event
		ProductHistory.Row_Rendering();

		// Common render codes for all row types

		// Callcenter

		ProductHistory.ProductHistoryCallcenter.CellCssStyle = "width: 100px; white-space: nowrap;";
		// Styles and attribute lists are reset on every call because the same field objects are
		// reused for every rendered row.
		ProductHistory.ProductHistoryCallcenter.CellCssClass = "";
		ProductHistory.ProductHistoryCallcenter.CellAttrs.Clear();
		ProductHistory.ProductHistoryCallcenter.ViewAttrs.Clear();
		ProductHistory.ProductHistoryCallcenter.EditAttrs.Clear();

		// Product
		ProductHistory.ProductHistoryProduct.CellCssStyle = "width: 100px; white-space: nowrap;";
		ProductHistory.ProductHistoryProduct.CellCssClass = "";
		ProductHistory.ProductHistoryProduct.CellAttrs.Clear();
		ProductHistory.ProductHistoryProduct.ViewAttrs.Clear();
		ProductHistory.ProductHistoryProduct.EditAttrs.Clear();

		// Date
		ProductHistory.ProductHistoryDate.CellCssStyle = "width: 100px; white-space: nowrap;";
		ProductHistory.ProductHistoryDate.CellCssClass = "";
		ProductHistory.ProductHistoryDate.CellAttrs.Clear();
		ProductHistory.ProductHistoryDate.ViewAttrs.Clear();
		ProductHistory.ProductHistoryDate.EditAttrs.Clear();

		// Customer
		ProductHistory.ProductHistoryCustomer.CellCssStyle = "width: 100px; white-space: nowrap;";
		ProductHistory.ProductHistoryCustomer.CellCssClass = "";
		ProductHistory.ProductHistoryCustomer.CellAttrs.Clear();
		ProductHistory.ProductHistoryCustomer.ViewAttrs.Clear();
		ProductHistory.ProductHistoryCustomer.EditAttrs.Clear();

		// Admin
		ProductHistory.ProductHistoryAdmin.CellCssStyle = "width: 100px; white-space: nowrap;";
		ProductHistory.ProductHistoryAdmin.CellCssClass = "";
		ProductHistory.ProductHistoryAdmin.CellAttrs.Clear();
		ProductHistory.ProductHistoryAdmin.ViewAttrs.Clear();
		ProductHistory.ProductHistoryAdmin.EditAttrs.Clear();

		// View row
		if (ProductHistory.RowType == EW_ROWTYPE_VIEW) {

			// Callcenter
			if (!System.Convert.IsDBNull(ProductHistory.ProductHistoryCallcenter.CurrentValue) &&
				ew_NotEmpty(ProductHistory.ProductHistoryCallcenter.CurrentValue)) {
				// Shows the call center's name instead of its ID; when no row matches, the raw ID
				// is shown, and a null or empty value becomes DBNull, which Convert.ToString turns
				// into "" before upper-casing.
				sFilterWrk = "[CallcentersID] = " + ew_AdjustSql(ProductHistory.ProductHistoryCallcenter.CurrentValue);
			sSqlWrk = "SELECT [CallcentersName] FROM [Callcenters]";
			sWhereWrk = "";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			sSqlWrk = (sWhereWrk != "") ? sSqlWrk + " WHERE " + sWhereWrk : sSqlWrk;
			sSqlWrk += " ORDER BY [CallcentersName] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
					ProductHistory.ProductHistoryCallcenter.ViewValue = drWrk["CallcentersName"];
				} else {
					ProductHistory.ProductHistoryCallcenter.ViewValue = ProductHistory.ProductHistoryCallcenter.CurrentValue;
				}
				Conn.CloseTempDataReader();
			} else {
				ProductHistory.ProductHistoryCallcenter.ViewValue = System.DBNull.Value;
			}
			ProductHistory.ProductHistoryCallcenter.ViewValue = Convert.ToString(ProductHistory.ProductHistoryCallcenter.ViewValue).ToUpper();
			ProductHistory.ProductHistoryCallcenter.CssStyle = "";
			ProductHistory.ProductHistoryCallcenter.CssClass = "";
			ProductHistory.ProductHistoryCallcenter.ViewCustomAttributes = "";

			// Product
			if (!System.Convert.IsDBNull(ProductHistory.ProductHistoryProduct.CurrentValue) && 
				ew_NotEmpty(ProductHistory.ProductHistoryProduct.CurrentValue)) {
				// The product value holds comma-separated IDs, each trimmed and ORed into the
				// filter, so "3, 5" becomes [ProductsID] = 3 OR [ProductsID] = 5.
				arwrk = Convert.ToString(ProductHistory.ProductHistoryProduct.CurrentValue).Split(new Char[] {','});
				sFilterWrk = "";
				foreach (string sValue in arwrk) {
					if (sFilterWrk != "") sFilterWrk += " OR ";
					sFilterWrk += "[ProductsID] = " + ew_AdjustSql(sValue.Trim());
				}
			sSqlWrk = "SELECT [ProductsName], [ProductsPrice] FROM [Products]";
			sWhereWrk = "";
			if (sWhereWrk != "") sWhereWrk += " AND ";
			// Products list their call centers as comma-separated text; the four patterns match
			// the current call center in the middle, at the end, at the start or as the only
			// entry, so 7 matches "3,7,9", "3,7", "7,9" and "7" but not "17,9".
			sWhereWrk = sWhereWrk + "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(Convert.ToString(ProductHistory.ProductHistoryCallcenter.CurrentValue)) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(Convert.ToString(ProductHistory.ProductHistoryCallcenter.CurrentValue)) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(Convert.ToString(ProductHistory.ProductHistoryCallcenter.CurrentValue)) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(Convert.ToString(ProductHistory.ProductHistoryCallcenter.CurrentValue)) + "')";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			sSqlWrk = (sWhereWrk != "") ? sSqlWrk + " WHERE " + sWhereWrk : sSqlWrk;
			sSqlWrk += " ORDER BY [ProductsName] Asc";
				RsWrk = Conn.GetRows(sSqlWrk);
				ProductHistory.ProductHistoryProduct.ViewValue = "";
				// Each product adds its name, a value separator and its price, with an option
				// separator only between products, never after the last one.
				for (int iWrk = 0; iWrk < RsWrk.Count; iWrk++) {
					odwrk = (OrderedDictionary)RsWrk[iWrk];
					ProductHistory.ProductHistoryProduct.ViewValue = string.Concat(ProductHistory.ProductHistoryProduct.ViewValue, odwrk["ProductsName"]);
					ProductHistory.ProductHistoryProduct.ViewValue += ew_ValueSeparator(iWrk) + odwrk["ProductsPrice"];
					if (iWrk < RsWrk.Count-1) ProductHistory.ProductHistoryProduct.ViewValue += ew_ViewOptionSeparator(iWrk);
				}
			} else {
				ProductHistory.ProductHistoryProduct.ViewValue = System.DBNull.Value;
			}
			ProductHistory.ProductHistoryProduct.ViewValue = Convert.ToString(ProductHistory.ProductHistoryProduct.ViewValue).ToUpper();
			ProductHistory.ProductHistoryProduct.CssStyle = "";
			ProductHistory.ProductHistoryProduct.CssClass = "";
			ProductHistory.ProductHistoryProduct.ViewCustomAttributes = "";

			// Date
			ProductHistory.ProductHistoryDate.ViewValue = ProductHistory.ProductHistoryDate.CurrentValue;
			ProductHistory.ProductHistoryDate.ViewValue = ew_FormatDateTime(ProductHistory.ProductHistoryDate.ViewValue, 7);
			ProductHistory.ProductHistoryDate.CssStyle = "";
			ProductHistory.ProductHistoryDate.CssClass = "";
			ProductHistory.ProductHistoryDate.ViewCustomAttributes = "";

			// Customer
			ProductHistory.ProductHistoryCustomer.ViewValue = ProductHistory.ProductHistoryCustomer.CurrentValue;
			// Only the customer is shown in bold; the other fields clear their view styles.
			ProductHistory.ProductHistoryCustomer.CssStyle = "font-weight:bold;";
			ProductHistory.ProductHistoryCustomer.CssClass = "";
			ProductHistory.ProductHistoryCustomer.ViewCustomAttributes = "";

			// Admin
			if (!System.Convert.IsDBNull(ProductHistory.ProductHistoryAdmin.CurrentValue) &&
				ew_NotEmpty(ProductHistory.ProductHistoryAdmin.CurrentValue)) {
				// The Admins lookup ANDs a level condition onto the ID filter, so an admin whose
				// row fails it shows the raw ID instead of a name.
				sFilterWrk = "[AdminsID] = " + ew_AdjustSql(ProductHistory.ProductHistoryAdmin.CurrentValue);
			sSqlWrk = "SELECT [AdminsName] FROM [Admins]";
			sWhereWrk = "";
			if (sWhereWrk != "") sWhereWrk += " AND ";
			sWhereWrk += "([AdminsLevel] = 1)";
			if (sFilterWrk != "") {
				if (sWhereWrk != "") sWhereWrk += " AND ";
				sWhereWrk += "(" + sFilterWrk + ")";
			}
			sSqlWrk = (sWhereWrk != "") ? sSqlWrk + " WHERE " + sWhereWrk : sSqlWrk;
			sSqlWrk += " ORDER BY [AdminsName] Asc";
				drWrk = Conn.GetTempDataReader(sSqlWrk);
				if (drWrk.Read()) {
					ProductHistory.ProductHistoryAdmin.ViewValue = drWrk["AdminsName"];
				} else {
					ProductHistory.ProductHistoryAdmin.ViewValue = ProductHistory.ProductHistoryAdmin.CurrentValue;
				}
				Conn.CloseTempDataReader();
			} else {
				ProductHistory.ProductHistoryAdmin.ViewValue = System.DBNull.Value;
			}
			ProductHistory.ProductHistoryAdmin.ViewValue = Convert.ToString(ProductHistory.ProductHistoryAdmin.ViewValue).ToUpper();
			ProductHistory.ProductHistoryAdmin.CssStyle = "";
			ProductHistory.ProductHistoryAdmin.CssClass = "";
			ProductHistory.ProductHistoryAdmin.ViewCustomAttributes = "";

			// Callcenter
			ProductHistory.ProductHistoryCallcenter.HrefValue = "";
			ProductHistory.ProductHistoryCallcenter.TooltipValue = "";

			// Product
			ProductHistory.ProductHistoryProduct.HrefValue = "";
			ProductHistory.ProductHistoryProduct.TooltipValue = "";

			// Date
			ProductHistory.ProductHistoryDate.HrefValue = "";
			ProductHistory.ProductHistoryDate.TooltipValue = "";

			// Customer
			if (!System.Convert.IsDBNull(ProductHistory.ProductHistoryCustomer.CurrentValue)) {
				// The link uses the shown text when there is one, and the raw value otherwise;
				// exports turn it into a full URL so it still works outside the site.
				ProductHistory.ProductHistoryCustomer.HrefValue = (ew_NotEmpty(ProductHistory.ProductHistoryCustomer.ViewValue)) ? Convert.ToString(ProductHistory.ProductHistoryCustomer.ViewValue) : Convert.ToString(ProductHistory.ProductHistoryCustomer.CurrentValue); // Add prefix/suffix
				if (ProductHistory.Export != "")
					ProductHistory.ProductHistoryCustomer.HrefValue = ew_ConvertFullUrl(Convert.ToString(ProductHistory.ProductHistoryCustomer.HrefValue));
			} else {
				ProductHistory.ProductHistoryCustomer.HrefValue = "";
			}
			ProductHistory.ProductHistoryCustomer.TooltipValue = "";

			// Admin
			ProductHistory.ProductHistoryAdmin.HrefValue = "";
			ProductHistory.ProductHistoryAdmin.TooltipValue = "";

		// Search row
		} else if (ProductHistory.RowType == EW_ROWTYPE_SEARCH) { // Search row

		// Callcenter
		ProductHistory.ProductHistoryCallcenter.EditCustomAttributes = "";
		sFilterWrk = "";
		sSqlWrk = "SELECT [CallcentersID], [CallcentersName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Callcenters]";
		// The ID condition is applied first, then AddUserIDFilter can narrow the call center list
		// further for the current user.
		sWhereWrk = "([CallcentersID] > 1)";
		if (sFilterWrk != "") {
			if (sWhereWrk != "") sWhereWrk += " AND ";
			sWhereWrk += "(" + sFilterWrk + ")";
		}
		sWhereWrk = Callcenters.AddUserIDFilter(sWhereWrk);
		sSqlWrk = (sWhereWrk != "") ? sSqlWrk + " WHERE " + sWhereWrk : sSqlWrk;
		sSqlWrk += " ORDER BY [CallcentersName] Asc";
		alwrk = Conn.GetRows(sSqlWrk);
		// A blank first entry is added with key "0" empty and key "1" holding the please-select
		// phrase, in the same ID and name positions as the query's columns.
		alwrk.Insert(0, new OrderedDictionary());
		((OrderedDictionary)alwrk[0]).Add("0", "");
		((OrderedDictionary)alwrk[0]).Add("1", Language.Phrase("PleaseSelect"));
		// Set up for dropdown control
		ProductHistory.ProductHistoryCallcenter.EditValue = alwrk;

		// Product
		ProductHistory.ProductHistoryProduct.EditCustomAttributes = "";
		sFilterWrk = "";
		// Product choices are limited to the call center in the field's current value, and, unlike
		// the call center list, no blank first entry is added.
		sSqlWrk = "SELECT [ProductsID], [ProductsName], '' AS Disp2Fld, '' AS SelectFilterFld FROM [Products]";
		sWhereWrk = "";
		if (sWhereWrk != "") sWhereWrk += " AND ";
		sWhereWrk = sWhereWrk + "([ProductsCallcenters] LIKE '%," + ew_AdjustSql(Convert.ToString(ProductHistory.ProductHistoryCallcenter.CurrentValue)) + ",%' Or [ProductsCallcenters] LIKE '%," + ew_AdjustSql(Convert.ToString(ProductHistory.ProductHistoryCallcenter.CurrentValue)) + "' Or [ProductsCallcenters] LIKE '" + ew_AdjustSql(Convert.ToString(ProductHistory.ProductHistoryCallcenter.CurrentValue)) + ",%' Or [ProductsCallcenters] = '" + ew_AdjustSql(Convert.ToString(ProductHistory.ProductHistoryCallcenter.CurrentValue)) + "')";
		if (sFilterWrk != "") {
			if (sWhereWrk != "") sWhereWrk += " AND ";
			sWhereWrk += "(" + sFilterWrk + ")";
		}
		sSqlWrk = (sWhereWrk != "") ? sSqlWrk + " WHERE " + sWhereWrk : sSqlWrk;
		sSqlWrk += " ORDER BY [ProductsName] Asc";
		alwrk = Conn.GetRows(sSqlWrk);
		// Set up for dropdown control
		ProductHistory.ProductHistoryProduct.EditValue = alwrk;

		// Date
		ProductHistory.ProductHistoryDate.EditCustomAttributes = "";
		// Both ends of the date range are HTML-encoded so the text entered is shown back safely in
		// the inputs.
		ProductHistory.ProductHistoryDate.EditValue = ew_HtmlEncode(ProductHistory.ProductHistoryDate.AdvancedSearch.SearchValue);
		ProductHistory.ProductHistoryDate.EditCustomAttributes = "";
		ProductHistory.ProductHistoryDate.EditValue2 = ew_HtmlEncode(ProductHistory.ProductHistoryDate.AdvancedSearch.SearchValue2);

		// Customer
		ProductHistory.ProductHistoryCustomer.EditCustomAttributes = "";
		ProductHistory.ProductHistoryCustomer.EditValue = ew_HtmlEncode(ProductHistory.ProductHistoryCustomer.AdvancedSearch.SearchValue);

		// Admin
		ProductHistory.ProductHistoryAdmin.EditCustomAttributes = "";
		}
		// Aggregate-init rows skip Row_Rendered; every other row type calls it.
		if (ProductHistory.RowType != EW_ROWTYPE_AGGREGATEINIT) {
			ProductHistory.Row_Rendered();
		}
	}
		/// <summary>
		/// Clears gsSearchError and always returns true, so Page_Main's error message branch is not
		/// taken and the advanced search clause is always built.
		/// </summary>
		public bool ValidateSearch() {

			// Initialize
			ParentPage.gsSearchError = "";
			return true; // Return validate result
		}

		// Load advanced search
		public void LoadAdvancedSearch() {
			// Restores only the saved values from session, not operators or conditions, unlike
			// GetSearchParm.
			ProductHistory.ProductHistoryCallcenter.AdvancedSearch.SearchValue = ProductHistory.GetAdvancedSearch("x_ProductHistoryCallcenter");
			ProductHistory.ProductHistoryProduct.AdvancedSearch.SearchValue = ProductHistory.GetAdvancedSearch("x_ProductHistoryProduct");
			ProductHistory.ProductHistoryDate.AdvancedSearch.SearchValue = ProductHistory.GetAdvancedSearch("x_ProductHistoryDate");
			ProductHistory.ProductHistoryDate.AdvancedSearch.SearchValue2 = ProductHistory.GetAdvancedSearch("y_ProductHistoryDate");
			ProductHistory.ProductHistoryCustomer.AdvancedSearch.SearchValue = ProductHistory.GetAdvancedSearch("x_ProductHistoryCustomer");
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
			// Return error message in CustomError
			return true;
		}

		// ListOptions Load event
		public void ListOptions_Load() {

		}

		// ListOptions Rendered event
		public void ListOptions_Rendered() {

		}
  }
}
