/*
 * Models a table's fields and builds its SQL, its list state and its parameterised writes. cField
 * holds one column's values during a request: setting DbValue, FormValue or QueryStringValue also
 * replaces CurrentValue, and SetDbValue converts a value into the row dictionary that Insert and
 * Update read. cTable composes select, count and list SQL from its fixed WHERE, the session search
 * filter and CurrentFilter. It keeps paging, sort, master/detail and search settings in session
 * keys built from the project name and TableVar. Key fields supply the key filter, the key URLs
 * and the delete condition, and the virtual Row_ and Recordset_ methods are overridable hooks
 * whose defaults allow every write.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Common;
using System.Data.Odbc;
using System.Text;
using System.Web;

public partial class XTR7_CallcentermaskeCY
{
	// HTML attributes of a field or cell
	public class cAttributes : Dictionary<string, string>
	{
		public override string ToString() {
			// Attributes with an empty value are left out, and the rest are HTML-encoded, each
			// preceded by a space so the result can follow a tag name: class a gives class="a".
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> a in this)
				if (a.Value != "") sb.Append(" " + a.Key + "=\"" + ew_HtmlEncode(a.Value) + "\"");
			return sb.ToString();
		}
	}

	// Search values of one field (x_, z_, v_, y_, w_ in the query string)
	public class cAdvancedSearch
	{
		/// <summary>
		/// The defaults amount to a plain equality search joined with AND.
		/// </summary>
		public string SearchValue = "", SearchOperator = "=", SearchCondition = "AND", SearchValue2 = "", SearchOperator2 = "=";
	}

	// A column of a table
	public class cField
	{
		public cTable Table;
		public string FldName, FldVar, FldExpression;
		public int FldDataType, FldDateTimeFormat;
		public bool FldIsVirtual;
		public bool Visible = true;
		public object CurrentValue, OldValue, EditValue, EditValue2, ViewValue, HrefValue = "", HrefValue2 = "", TooltipValue = "";
		public double Total; // sum of a report column
		public int Count;
		public string CssStyle = "", CssClass = "", CellCssStyle = "", CellCssClass = "", ViewCustomAttributes = "", EditCustomAttributes = "", CellStyles = "";
		public cAttributes ViewAttrs = new cAttributes(), EditAttrs = new cAttributes(), CellAttrs = new cAttributes();
		public cAdvancedSearch AdvancedSearch = new cAdvancedSearch();
		public string UploadPath = "";
		private cUpload m_Upload;
		private string m_FormValue = "", m_QueryStringValue = "";

		public cField(cTable table, string name, int dataType, int dateTimeFormat) {
			Table = table;
			FldName = name;
			// FldVar prefixes x_ for form names, and FldExpression brackets the name for SQL, so
			// field Phone gives x_Phone and [Phone].
			FldVar = "x_" + name;
			FldExpression = "[" + name + "]";
			FldDataType = dataType;
			FldDateTimeFormat = dateTimeFormat;
		}

		public cUpload Upload {
			get {
				// The upload object is created on first use from the table and field variables.
				if (m_Upload == null) m_Upload = new cUpload(Table.TableVar, FldVar);
				return m_Upload;
			}
		}

		public string FldCaption {
			get {
				// The caption is this field's FldCaption phrase for the table, falling back to the
				// field name when there is no language or no such phrase.
				string s = (Table.Language != null) ? Table.Language.FieldPhrase(Table.TableVar, FldName, "FldCaption") : "";
				return (s != "") ? s : FldName;
			}
		}
		public string ExportCaption { get { return FldCaption; } }

		// Value read from the database; it becomes the current value
		private object m_DbValue;
		public object DbValue {
			get { return m_DbValue; }
			// Setting DbValue also sets CurrentValue, so loading a row overwrites any value set
			// earlier.
			set { m_DbValue = value; CurrentValue = value; }
		}

		/// <summary>
		/// Form and query-string values also replace CurrentValue when set, so whichever of
		/// DbValue, FormValue and QueryStringValue is set last wins.
		/// </summary>
		public string FormValue {
			get { return m_FormValue; }
			set { m_FormValue = value; CurrentValue = value; }
		}
		public string QueryStringValue {
			get { return m_QueryStringValue; }
			set { m_QueryStringValue = value; CurrentValue = value; }
		}

		// Value kept in the session, e.g. a master key
		public string SessionValue {
			// The key combines project, table variable, field variable and a suffix, so each field
			// of each table keeps its own entry; a missing entry reads as an empty string.
			get { return Convert.ToString(ew_Session[EW_PROJECT_NAME + "_" + Table.TableVar + "_" + FldVar + "_SessionValue"]); }
			set { ew_Session[EW_PROJECT_NAME + "_" + Table.TableVar + "_" + FldVar + "_SessionValue"] = value; }
		}

		// Sort order in the session: "ASC", "DESC" or ""
		public string Sort {
			// Same per-field key scheme as SessionValue, with a _Sort suffix.
			get { return Convert.ToString(ew_Session[EW_PROJECT_NAME + "_" + Table.TableVar + "_" + FldVar + "_Sort"]); }
			set { ew_Session[EW_PROJECT_NAME + "_" + Table.TableVar + "_" + FldVar + "_Sort"] = value; }
		}

		/// <summary>
		/// original picks the raw CurrentValue over the formatted ViewValue.
		/// </summary>
		public object ExportValue(string export, bool original) { return original ? CurrentValue : ViewValue; }

		// Value for an insert or update, typed as the column
		public void SetDbValue(ref OrderedDictionary rs, object value, object def, bool skip) {
			// With skip set, rs is left untouched, so the column is not written at all.
			if (skip) return;
			object v = value;
			// For non-text columns an empty value takes def, or DBNull when def is empty too; text
			// columns keep an empty string as it is.
			if (ew_Empty(v) && FldDataType != EW_DATATYPE_STRING && FldDataType != EW_DATATYPE_MEMO) {
				v = ew_Empty(def) ? (object)DBNull.Value : def;
			} else if (FldDataType == EW_DATATYPE_BOOLEAN) {
				// Booleans are stored as 1 or 0.
				v = ew_ConvertToBool(v) ? 1 : 0;
			} else if (FldDataType == EW_DATATYPE_NUMBER && !(v is byte[])) {
				// Numbers are converted to double unless the value is a byte array, which is
				// passed through.
				v = ew_ConvertToDouble(v);
			} else if (v == null) {
				// A remaining null, as in a text column, becomes DBNull.
				v = DBNull.Value;
			}
			// Assigning by name adds the key, or replaces an earlier value for the same field.
			rs[FldName] = v;
		}
		public void SetDbValue(ref OrderedDictionary rs, object value, object def, bool skip, bool unused) { SetDbValue(ref rs, value, def, skip); }
	}

	// Base of the table classes: SQL, filters, list state and the row events
	public class cTable : IDisposable
	{
		public const int ROWTYPE_HEADER = 0, ROWTYPE_VIEW = 1, ROWTYPE_ADD = 2, ROWTYPE_EDIT = 3, ROWTYPE_SEARCH = 4, ROWTYPE_MASTER = 5, ROWTYPE_AGGREGATEINIT = 6, ROWTYPE_AGGREGATE = 7;
		public XTR7Page Page;
		public string TableVar, TableName, TableFrom;
		public List<cField> Fields = new List<cField>();
		public List<cField> KeyFields = new List<cField>();
		public cField UserIDField;
		public bool UseTokenInUrl = false;
		public string Export = "";
		public bool ExportAll = true, ExportOriginalValue = false, SendEmail, EventCancelled;
		public string CancelMessage = "", CurrentAction = "", CurrentFilter = "";
		public string CssClass = "", CssStyle = "", RowStyles = "";
		public cAttributes RowAttrs = new cAttributes();
		public int RowType, RowCnt;
		public string ExportReturnUrl = "";
		/// <summary>
		/// SqlSelect ends with a space because TableFrom is appended straight after it.
		/// </summary>
		public string SqlSelect = "SELECT * FROM ", SqlWhere = "", SqlGroupBy = "", SqlHaving = "", SqlOrderBy = "";

		public cTable(XTR7Page page, string tableVar, string tableFrom) {
			Page = page;
			TableVar = tableVar;
			// TableName starts as TableVar; Insert, Update and Delete use it as their target
			// exactly as written.
			TableName = tableVar;
			TableFrom = tableFrom;
		}

		public cLanguage Language { get { return (Page != null) ? Page.Language : null; } }

		protected cField AddField(string name, int dataType, int dateTimeFormat) {
			cField f = new cField(this, name, dataType, dateTimeFormat);
			Fields.Add(f);
			return f;
		}

		public cField FieldByName(string name) {
			// Names are compared ignoring case, and the first match wins.
			foreach (cField f in Fields) if (String.Equals(f.FldName, name, StringComparison.OrdinalIgnoreCase)) return f;
			return null;
		}

		/// <summary>
		/// Every session-backed property below shares the prefix project_TableVar_, so each table
		/// keeps its own list state.
		/// </summary>
		string Session(string name) { return EW_PROJECT_NAME + "_" + TableVar + "_" + name; }
		public string SessionWhere { get { return Convert.ToString(ew_Session[Session("Where")]); } set { ew_Session[Session("Where")] = value; } }
		public string SessionOrderBy { get { return Convert.ToString(ew_Session[Session("OrderBy")]); } set { ew_Session[Session("OrderBy")] = value; } }
		public string MasterFilter { get { return Convert.ToString(ew_Session[Session("MasterFilter")]); } set { ew_Session[Session("MasterFilter")] = value; } }
		public string DetailFilter { get { return Convert.ToString(ew_Session[Session("DetailFilter")]); } set { ew_Session[Session("DetailFilter")] = value; } }
		public string SearchWhere { get { return Convert.ToString(ew_Session[Session("SearchWhere")]); } set { ew_Session[Session("SearchWhere")] = value; } }
		public string CurrentMasterTable { get { return Convert.ToString(ew_Session[Session("MasterTable")]); } set { ew_Session[Session("MasterTable")] = value; } }
		/// <summary>
		/// Read through ew_ConvertToInt, so the result is an int whatever form the value was stored
		/// in.
		/// </summary>
		public int RecordsPerPage { get { return ew_ConvertToInt(ew_Session[Session(EW_TABLE_REC_PER_PAGE)]); } set { ew_Session[Session(EW_TABLE_REC_PER_PAGE)] = value; } }
		public int StartRecordNumber { get { return ew_ConvertToInt(ew_Session[Session(EW_TABLE_START_REC)]); } set { ew_Session[Session(EW_TABLE_START_REC)] = value; } }
		public string CurrentOrder = "", CurrentOrderType = "";
		public string GetAdvancedSearch(string name) { return Convert.ToString(ew_Session[Session("AdvSrch_" + name)]); }
		public void SetAdvancedSearch(string name, object value) { ew_Session[Session("AdvSrch_" + name)] = value; }

		// Return page after add, edit or delete
		public string ReturnUrl {
			get {
				string url = Convert.ToString(ew_Session[Session("ReturnUrl")]);
				// When nothing is stored, the return page is the table's list page, TableVar
				// followed by list.aspx.
				return (url != "") ? url : TableVar + "list.aspx";
			}
			set { ew_Session[Session("ReturnUrl")] = value; }
		}

		// Key of the current row as filter and as query string
		public string KeyFilter {
			get {
				StringBuilder sb = new StringBuilder();
				// All key fields are joined with AND, and with no key fields the filter is empty.
				// A number key that does not parse turns the whole filter into 0=1, matching no
				// row. Other keys are quoted after ew_AdjustSql, and number key Id 7 gives [Id] =
				// 7.
				foreach (cField f in KeyFields) {
					string v = Convert.ToString(f.CurrentValue);
					if (f.FldDataType == EW_DATATYPE_NUMBER) {
						double d;
						if (!Double.TryParse(v, out d)) return "0=1";
					} else {
						v = "'" + ew_AdjustSql(v) + "'";
					}
					sb.Append((sb.Length > 0 ? " AND " : "") + f.FldExpression + " = " + v);
				}
				return sb.ToString();
			}
		}
		public string KeyUrl(string url) {
			StringBuilder sb = new StringBuilder(url);
			// The URL is checked for ? before each key, so the first parameter gets ? and later
			// ones get &: edit.aspx with Id 7 gives edit.aspx?Id=7, and list.aspx?a=edit gives
			// list.aspx?a=edit&Id=7.
			foreach (cField f in KeyFields) sb.Append((sb.ToString().Contains("?") ? "&" : "?") + f.FldName + "=" + HttpUtility.UrlEncode(Convert.ToString(f.CurrentValue)));
			return sb.ToString();
		}
		public string ListUrl { get { return TableVar + "list.aspx"; } }
		public string AddUrl { get { return TableVar + "add.aspx"; } }
		public string EditUrl { get { return KeyUrl(TableVar + "edit.aspx"); } }
		public string ViewUrl { get { return KeyUrl(TableVar + "view.aspx"); } }
		public string CopyUrl { get { return KeyUrl(TableVar + "add.aspx"); } }
		public string DeleteUrl { get { return KeyUrl(TableVar + "delete.aspx"); } }
		public string InlineEditUrl { get { return KeyUrl(TableVar + "list.aspx?a=edit"); } }
		public string InlineCopyUrl { get { return KeyUrl(TableVar + "list.aspx?a=copy"); } }

		// SQL
		public static string ew_AddWhere(string where, string filter) {
			// Joins like ew_AddFilter but returns the result; an empty filter returns where
			// unchanged.
			if (ew_Empty(filter)) return where;
			return ew_Empty(where) ? filter : "(" + where + ") AND (" + filter + ")";
		}
		protected string BuildSql(string select, string where, string orderBy) {
			string sql = select;
			// Clauses are appended in SQL order: WHERE and ORDER BY come from the caller, while
			// GROUP BY and HAVING always come from the table.
			if (where != "") sql += " WHERE " + where;
			if (SqlGroupBy != "") sql += " GROUP BY " + SqlGroupBy;
			if (SqlHaving != "") sql += " HAVING " + SqlHaving;
			if (orderBy != "") sql += " ORDER BY " + orderBy;
			return sql;
		}
		/// <summary>
		/// Uses the fixed WHERE plus CurrentFilter and the table's default order, without the
		/// session search filter.
		/// </summary>
		public string SQL { get { return BuildSql(SqlSelect + TableFrom, ew_AddWhere(SqlWhere, CurrentFilter), SqlOrderBy); } }
		public string ListSQL {
			get {
				// The list adds the session search filter between the fixed WHERE and
				// CurrentFilter, and a stored sort overrides SqlOrderBy.
				string where = ew_AddWhere(SqlWhere, SessionWhere);
				where = ew_AddWhere(where, CurrentFilter);
				string orderBy = SessionOrderBy;
				return BuildSql(SqlSelect + TableFrom, where, orderBy != "" ? orderBy : SqlOrderBy);
			}
		}
		public string SelectCountSQL {
			get {
				string where = ew_AddWhere(ew_AddWhere(SqlWhere, SessionWhere), CurrentFilter);
				// The select is wrapped as a derived table, so WHERE and any grouping apply before
				// counting; ORDER BY is left out of the subquery.
				return "SELECT COUNT(*) FROM (" + BuildSql(SqlSelect + TableFrom, where, "") + ") CountTable";
			}
		}
		// Rows of the filter, or null when there are none
		public OdbcDataReader LoadRs(string filter) {
			// CurrentFilter is overwritten here, so SQL and Update use this filter afterwards as
			// well.
			CurrentFilter = filter;
			OdbcDataReader dr = Page.Conn.GetDataReader(SQL);
			// An empty result closes the reader and returns null, so the caller receives an open
			// reader only when there are rows, and that reader is then the caller's to close.
			if (dr.HasRows) return dr;
			dr.Close();
			return null;
		}

		// Values of the row that the reader stands on (the master row of a detail list); none leaves them empty
		public void LoadListRowValues(ref OdbcDataReader rs) {
			// rs[f.FldName] reads the current row, so the reader must already stand on a row after
			// Read; a null, closed or empty reader sets every field to DBNull.
			bool row = rs != null && !rs.IsClosed && rs.HasRows;
			foreach (cField f in Fields) f.DbValue = row ? rs[f.FldName] : DBNull.Value;
		}

		// Sort by a field: a click toggles the order once per request (the lists set up the sort twice), other fields are cleared
		private bool m_SortUpdated;
		public void UpdateSort(cField fld) {
			// Acts only for the field named in CurrentOrder, and only on the first call on this
			// instance, because m_SortUpdated is never reset.
			if (CurrentOrder != fld.FldName || m_SortUpdated) return;
			m_SortUpdated = true;
			// An explicit CurrentOrderType wins; otherwise the stored order flips, so "" gives
			// ASC, ASC gives DESC and DESC gives ASC.
			string sort = (CurrentOrderType != "") ? CurrentOrderType : (fld.Sort == "ASC" ? "DESC" : "ASC");
			// Clearing every field's Sort first leaves exactly one sorted column in the session.
			foreach (cField f in Fields) f.Sort = "";
			fld.Sort = sort;
			// The stored ORDER BY then feeds ListSQL.
			SessionOrderBy = fld.FldExpression + " " + sort;
		}

		// User ID security: filter on the owner field for users that are not administrators
		public string AddUserIDFilter(string filter) {
			cAdvancedSecurity sec = (Page != null) ? Page.Security : null;
			// No filter is added when there is no user ID field or no security object, for a user
			// who is not logged in, or for an administrator.
			if (UserIDField == null || sec == null || !sec.IsLoggedIn() || sec.IsAdmin()) return filter;
			// The user ID passes through an int conversion before it enters the SQL, so only
			// digits appear there.
			string id = Convert.ToString(ew_ConvertToInt(sec.CurrentUserID));
			// A row passes when its owner is the user or an entry whose AdminsParentID is the
			// user; user 5 gives ([Owner] = 5 OR [Owner] IN (... = 5)).
			return ew_AddWhere(filter, "(" + UserIDField.FldExpression + " = " + id + " OR " + UserIDField.FldExpression + " IN (SELECT [AdminsID] FROM [Admins] WHERE [AdminsParentID] = " + id + "))");
		}

		// Inserts, updates and deletes with parameters
		public int Insert(ref OrderedDictionary rs) {
			StringBuilder names = new StringBuilder(), marks = new StringBuilder();
			ArrayList values = new ArrayList();
			// Only entries naming a known, non-virtual field are written, and the others in rs are
			// ignored. Values go in as ? parameters in the same order as the column names.
			foreach (DictionaryEntry e in rs) {
				cField f = FieldByName(Convert.ToString(e.Key));
				if (f == null || f.FldIsVirtual) continue;
				names.Append((names.Length > 0 ? ", " : "") + f.FldExpression);
				marks.Append((marks.Length > 0 ? ", " : "") + "?");
				values.Add(e.Value);
			}
			return Page.Conn.ExecuteParams("INSERT INTO " + TableName + " (" + names + ") VALUES (" + marks + ")", values.ToArray());
		}

		public int Update(ref OrderedDictionary rs) {
			StringBuilder sets = new StringBuilder();
			ArrayList values = new ArrayList();
			foreach (DictionaryEntry e in rs) {
				cField f = FieldByName(Convert.ToString(e.Key));
				if (f == null || f.FldIsVirtual) continue;
				sets.Append((sets.Length > 0 ? ", " : "") + f.FldExpression + " = ?");
				values.Add(e.Value);
			}
			// With nothing to set, the method returns 0 without touching the database.
			if (sets.Length == 0) return 0;
			// The rows updated are those of the fixed WHERE and CurrentFilter; when both are empty
			// the statement has no WHERE and applies to every row.
			string where = ew_AddWhere(SqlWhere, CurrentFilter);
			return Page.Conn.ExecuteParams("UPDATE " + TableName + " SET " + sets + (where != "" ? " WHERE " + where : ""), values.ToArray());
		}

		public int Delete(OrderedDictionary rs) {
			StringBuilder where = new StringBuilder();
			ArrayList values = new ArrayList();
			// Matches on key fields only, reading each key's value from rs by field name and
			// passing it as a parameter.
			foreach (cField f in KeyFields) {
				where.Append((where.Length > 0 ? " AND " : "") + f.FldExpression + " = ?");
				values.Add(rs[f.FldName]);
			}
			return Page.Conn.ExecuteParams("DELETE FROM " + TableName + " WHERE " + where, values.ToArray());
		}

		// Events
		public virtual void Recordset_Selecting(ref string filter) { }
		public virtual void Recordset_Selected(DbDataReader rs) { }
		public virtual void Recordset_Searching(ref string filter) { }
		public virtual void Recordset_SearchValidated() { }
		public virtual void Row_Selecting(ref string filter) { }
		public virtual void Row_Selected(DbDataReader rs) { }
		public virtual void Row_Selected(OrderedDictionary rs) { }
		public virtual bool Row_Inserting(ref OrderedDictionary rsnew) { return true; }
		public virtual void Row_Inserted(OrderedDictionary rsnew) { }
		public virtual bool Row_Updating(OrderedDictionary rsold, ref OrderedDictionary rsnew) { return true; }
		public virtual void Row_Updated(OrderedDictionary rsold, OrderedDictionary rsnew) { }
		public virtual bool Row_Deleting(OrderedDictionary rs) { return true; }
		public virtual void Row_Deleted(OrderedDictionary rs) { }
		public virtual void Row_Rendering() { }
		public virtual void Row_Rendered() { }

		/// <summary>
		/// Nothing is held that needs releasing.
		/// </summary>
		public void Dispose() { }
	}
}
