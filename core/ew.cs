/*
 * Holds the state and helpers the pages share: project constants for row types, data types,
 * permission bits and uploads, the table list that user levels cover, and static wrappers over the
 * current request, response, session and project cookie. Value helpers turn loosely typed input
 * into strings, numbers, booleans and dates, and convert dates and times to and from the yyyymmdd
 * and hhmmss numbers the database keeps. The database shortcuts and the audit trail each open
 * their own cConnection and dispose of it before returning. Identity helpers read the signed-in
 * user from session keys built on EW_SESSION_STATUS.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Microsoft.VisualBasic;

// Base class of every page: shared state, constants and the ew_* helpers
public partial class XTR7_CallcentermaskeCY : System.Web.UI.Page
{
	public const string EW_PROJECT_NAME = "CallcentermaskeCY";
	/// <summary>
	/// The status itself sits under "CallcentermaskeCY_Status"; the user helpers below append
	/// "_UserID", "_UserLevel" and similar suffixes to it.
	/// </summary>
	public const string EW_SESSION_STATUS = EW_PROJECT_NAME + "_Status";
	public const int EW_ROWTYPE_HEADER = 0, EW_ROWTYPE_VIEW = 1, EW_ROWTYPE_ADD = 2, EW_ROWTYPE_EDIT = 3, EW_ROWTYPE_SEARCH = 4, EW_ROWTYPE_MASTER = 5, EW_ROWTYPE_AGGREGATEINIT = 6, EW_ROWTYPE_AGGREGATE = 7;
	/// <summary>
	/// These codes are what the table classes pass to AddField.
	/// </summary>
	public const int EW_DATATYPE_NUMBER = 1, EW_DATATYPE_DATE = 2, EW_DATATYPE_STRING = 3, EW_DATATYPE_BOOLEAN = 4, EW_DATATYPE_MEMO = 5, EW_DATATYPE_BLOB = 6, EW_DATATYPE_TIME = 7, EW_DATATYPE_GUID = 8, EW_DATATYPE_OTHER = 9;
	/// <summary>
	/// The rights are bits that combine with OR: add, edit and list together give 1|4|8 = 13.
	/// </summary>
	public const int EW_ALLOW_ADD = 1, EW_ALLOW_DELETE = 2, EW_ALLOW_EDIT = 4, EW_ALLOW_LIST = 8, EW_ALLOW_ADMIN = 16, EW_ALLOW_VIEW = 32, EW_ALLOW_SEARCH = 64;
	public const string EW_REPORT_TABLE_PREFIX = "||";
	public const string EW_COMPOSITE_KEY_SEPARATOR = ",";
	public const string EW_TABLE_START_REC = "start";
	public const string EW_TABLE_REC_PER_PAGE = "RecPerPage";
	public const string EW_UPLOAD_DEST_PATH = "App_Upload\\";
	public const string EW_UPLOAD_ALLOWED_FILE_EXT = "gif,jpg,jpeg,bmp,png,doc,xls,xlsx,csv,pdf,zip,wav,mp3,txt";
	public const int EW_MAX_FILE_SIZE = 20000000;

	// Tables whose rights the user levels hold: name as stored, and the name the phrase file uses
	public static readonly string[] EW_USER_LEVEL_TABLE_NAME = { "AGCall", "AGOKKunden", "AddressPool", "Admins", "AuditTrail", "BankHistory", "Banks", "BlacklistFiles", "CCAdmins", "CCAgentCampaigns", "CCAgents", "CCAgentsCalls", "CCEmployees", "CallTypes", "Callcenters", "CampaignReports", "Campaigns", "Customers", "CustomersExport", "ExcelFiles", "NeueKunden", "NeueVorlagen", "PayAmounts", "ProductHistory", "Products", "QCAgentCalls", "QCAgents", "QCCall", "QualityCall", "QualityVorlagen", "Sperrliste", "TransferBack", "UserLevelPermissions", "UserLevels" };
	/// <summary>
	/// Both names refer to one array object, so a change made through either shows through the
	/// other; GetTableNames hands out a copy instead.
	/// </summary>
	public static readonly string[] EW_USER_LEVEL_TABLE_VAR = EW_USER_LEVEL_TABLE_NAME;

	/// <summary>
	/// Returns the same separator for any index.
	/// </summary>
	public static string ew_ValueSeparator(int i) { return ", "; }
	public static string ew_ViewOptionSeparator(int i) { return ", "; }

	// Page state
	public string gsFormError = "";
	public string gsSearchError = "";
	public string gsExport = "";
	public string gsExportFile = "";
	public int StartTimer;
	public cLanguage Language;
	public System.Data.Odbc.OdbcDataReader Rs;

	// User levels that the pages name
	public enum UserLevel { adLevel09 = 9 }

	// Global events
	public void Page_Loading() { }
	public void Page_Unloaded() { }

	// Rights of the signed-in user, loaded once a request
	private cAdvancedSecurity m_Security;
	/// <summary>
	/// The security object is built on the first call and reused for later calls on this page
	/// object.
	/// </summary>
	public bool AllowList(string TableName) {
		if (m_Security == null) m_Security = new cAdvancedSecurity(null);
		return m_Security.AllowList(TableName);
	}

	/// <summary>
	/// Callers get a clone, so writing into the returned array leaves the shared list unchanged;
	/// captions come back as an empty array.
	/// </summary>
	public static void GetTableNames(ref string[] names) { names = (string[])EW_USER_LEVEL_TABLE_NAME.Clone(); }
	public static void GetTableCaptions(ref string[] captions) { captions = new string[0]; }

	// Request, response and session
	public static readonly cSession ew_Session = new cSession();
	/// <summary>
	/// Holds no state of its own and reads HttpContext.Current.Session, so it works only while a
	/// request with session state is being handled; one static instance serves all requests.
	/// </summary>
	public class cSession
	{
		public object this[string name] {
			get { return HttpContext.Current.Session[name]; }
			set { HttpContext.Current.Session[name] = value; }
		}
		public void Remove(string name) { HttpContext.Current.Session.Remove(name); }
	}
	public static readonly cCookie ew_Cookie = new cCookie();
	public class cCookie
	{
		public string this[string name] {
			get {
				HttpCookie c = HttpContext.Current.Request.Cookies[EW_PROJECT_NAME];
				// Returns "" when the browser sent no project cookie or the cookie lacks the key.
				return (c != null) ? c[name] ?? "" : "";
			}
			set { // Keeps the other keys the browser sent; a cookie that remembers a user keeps its expiry
				HttpContext ctx = HttpContext.Current;
				HttpCookie sent = ctx.Request.Cookies[EW_PROJECT_NAME], c = ctx.Response.Cookies[EW_PROJECT_NAME];
				// On the first write in a request the response cookie is empty, so the keys the
				// browser sent are copied in; without this the reply would carry only the keys set
				// here and the others would be lost.
				if (sent != null && sent != c && c.Values.Count == 0) c.Values.Add(sent.Values);
				// Scoping the cookie to the application path keeps one cookie for all pages of the
				// application.
				c.Path = ctx.Request.ApplicationPath;
				c[name] = value;
				// While an autologin value is present the cookie lasts 365 days from today;
				// otherwise its expiry is left as it is.
				if (ew_NotEmpty(c["autologin"])) c.Expires = DateTime.Today.AddDays(365);
			}
		}
	}

	/// <summary>
	/// Missing query and form values read as "", never null.
	/// </summary>
	public static string ew_Get(string name) { return HttpContext.Current.Request.QueryString[name] ?? ""; }
	public static string ew_Post(string name) { return HttpContext.Current.Request.Form[name] ?? ""; }
	public static void ew_Write(object value) { HttpContext.Current.Response.Write(value); }
	public static void ew_End() { HttpContext.Current.Response.End(); }
	public static string ew_CurrentPage() { return Path.GetFileName(HttpContext.Current.Request.Path); }
	public static string ew_CurrentUrl() { return HttpContext.Current.Request.RawUrl; }
	public static string ew_GetPageName(string url) {
		if (String.IsNullOrEmpty(url)) return "";
		int p = url.IndexOf("?");
		if (p >= 0) url = url.Substring(0, p);
		// "a/b/list.aspx?x=1" loses its query and then everything up to the last slash, giving
		// "list.aspx"; with no slash LastIndexOf gives -1 and the whole name is kept.
		return url.Substring(url.LastIndexOf("/") + 1);
	}
	public static string ew_ConvertFullUrl(string url) {
		// Empty values and URLs that already contain "://" come back unchanged; a relative one is
		// resolved against the current request URL, so "list.aspx" replaces the last segment of
		// the current page path.
		if (String.IsNullOrEmpty(url) || url.Contains("://")) return url;
		Uri u = HttpContext.Current.Request.Url;
		return new Uri(u, url).ToString();
	}
	public static string ew_CurrentUserIP() { return Convert.ToString(HttpContext.Current.Request.UserHostAddress); }

	// Values
	public static bool ew_Empty(object value) { return value == null || Convert.IsDBNull(value) || Convert.ToString(value).Trim() == ""; }
	/// <summary>
	/// Empty means null, DBNull or text that is blank after trimming, so "  " and DBNull.Value both
	/// count as empty.
	/// </summary>
	public static bool ew_NotEmpty(object value) { return !ew_Empty(value); }
	/// <summary>
	/// Both values become strings and are trimmed, then compared ordinally; a null object becomes
	/// "" and so equals "  ". ew_SameText ignores case, and ew_CompareValue is ew_SameStr.
	/// </summary>
	public static bool ew_SameStr(object v1, object v2) { return String.Equals(Convert.ToString(v1).Trim(), Convert.ToString(v2).Trim()); }
	public static bool ew_SameText(object v1, object v2) { return String.Equals(Convert.ToString(v1).Trim(), Convert.ToString(v2).Trim(), StringComparison.OrdinalIgnoreCase); }
	public static bool ew_CompareValue(object v1, object v2) { return ew_SameStr(v1, v2); }
	public static int ew_ConvertToInt(object value) {
		int i;
		// "12.0" parses as an integer, but "12.7" does not and falls back to the double 12.7, cast
		// to 12 because the fraction is cut rather than rounded; null and text that is neither
		// number give 0, and "1,234" reads as 1234.
		return Int32.TryParse(Convert.ToString(value).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out i) ? i : (int)ew_ConvertToDouble(value);
	}
	public static double ew_ConvertToDouble(object value) {
		double d;
		return Double.TryParse(Convert.ToString(value).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0;
	}
	public static bool ew_ConvertToBool(object value) {
		string s = Convert.ToString(value).Trim().ToLower();
		// Only 1, true, y, yes and on are true, in any case after trimming; everything else,
		// including null and "0", is false.
		return s == "1" || s == "true" || s == "y" || s == "yes" || s == "on";
	}
	public static string ew_HtmlEncode(object value) { return HttpUtility.HtmlEncode(Convert.ToString(value)); }
	public static string ew_AdjustSql(object value) { return Convert.ToString(value).Trim().Replace("'", "''"); }
	public static string ew_Random() { return new Random().Next().ToString(); }
	public static string ew_TruncateMemo(string value, int length, bool removeHtml) {
		string s = Convert.ToString(value);
		// Tags are stripped before the length is measured, so the cut counts only text characters.
		if (removeHtml) s = Regex.Replace(s, "<[^>]*>", "");
		return (s.Length > length) ? s.Substring(0, length) : s;
	}

	// Dates, times and numbers; format 7 is dd.mm.yyyy, 5 yyyy/mm/dd, 6 mm/dd/yyyy, 3 and 4 times
	static readonly string[] DateFormats = { "yyyy/MM/dd HH:mm:ss", "G", "D", "T", "t", "yyyy/MM/dd", "MM/dd/yyyy", "dd.MM.yyyy", "yyyy/MM/dd HH:mm:ss", "MM/dd/yyyy HH:mm:ss", "dd.MM.yyyy HH:mm:ss" };
	/// <summary>
	/// A DateTime passes through and blank text gives null; otherwise the fixed invariant patterns
	/// are tried first, including the stored yyyyMMdd and yyyyMMddHHmmss numbers, then a general
	/// invariant parse, and text that fits neither gives null.
	/// </summary>
	static DateTime? ew_ParseDate(object value) {
		if (value is DateTime) return (DateTime)value;
		string s = Convert.ToString(value).Trim();
		if (s == "") return null;
		DateTime d;
		if (DateTime.TryParseExact(s, new[] { "yyyyMMddHHmmss", "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss", "dd.MM.yyyy HH:mm", "yyyy/MM/dd", "yyyy/MM/dd HH:mm:ss", "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "MM/dd/yyyy", "MM/dd/yyyy HH:mm:ss", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
		if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
		return null;
	}
	public static string ew_FormatDateTime(object value, int format) {
		DateTime? d = ew_ParseDate(value);
		// Values that do not parse are shown as they came.
		if (d == null) return Convert.ToString(value);
		if (format == 3 || format == 4) return d.Value.ToString(format == 3 ? "HH:mm:ss" : "HH:mm");
		// Formats 3 and 4 were handled above; other numbers index DateFormats, so 7 gives
		// dd.MM.yyyy, and any number outside 0..10 falls back to "G".
		return d.Value.ToString(format >= 0 && format < DateFormats.Length ? DateFormats[format] : "G", CultureInfo.InvariantCulture);
	}
	public static string ew_UnFormatDateTime(object value, int format) {
		DateTime? d = ew_ParseDate(value);
		if (d == null) return Convert.ToString(value);
		// A value at midnight becomes the 8-digit yyyyMMdd form; a value with a time of day
		// becomes yyyy-MM-dd HH:mm:ss.
		return d.Value.ToString(d.Value.TimeOfDay.Ticks == 0 ? "yyyyMMdd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
	}
	/// <summary>
	/// A stored time of up to six digits is padded and split: 93005 becomes "093005" and then
	/// "09:30:05", which parses and prints as 09:30:05, or as 09:30 for format 4.
	/// </summary>
	public static string ew_FormatTime(object value, int format) {
		string s = Convert.ToString(value).Trim();
		if (Regex.IsMatch(s, "^[0-9]{1,6}$")) s = s.PadLeft(6, '0').Insert(4, ":").Insert(2, ":"); // stored as hhmmss
		DateTime? d = ew_ParseDate(s);
		TimeSpan t;
		// The TimeSpan path runs only when the text did not parse as a date; text that is neither
		// comes back trimmed.
		if (d == null && TimeSpan.TryParse(s, out t)) return t.ToString(format == 4 ? @"hh\:mm" : @"hh\:mm\:ss");
		return (d == null) ? s : d.Value.ToString(format == 4 ? "HH:mm" : "HH:mm:ss");
	}
	public static string ew_UnFormatTime(object value, int format) {
		TimeSpan t;
		string s = Convert.ToString(value).Trim();
		// This reverses ew_FormatTime: "09:30:05" gives "093005", and text that is not a time span
		// is returned trimmed.
		return TimeSpan.TryParse(s, out t) ? t.ToString(@"hhmmss") : s;
	}
	// Dates and times are stored as numbers: yyyymmdd and hhmmss
	public static string ew_CurrentDate() { return DateTime.Today.ToString("yyyyMMdd"); }
	/// <summary>
	/// Both numbers keep the digit order from the largest unit to the smallest, so once they pass
	/// through ew_ConvertToInt (as in CheckVorlagen) they compare like the moments they stand for:
	/// 09:30:05 gives 93005, which is below 101500 for 10:15:00.
	/// </summary>
	public static string ew_CurrentTime() { return DateTime.Now.ToString("HHmmss"); }
	public static DateTime ew_CurrentDateTime() { return DateTime.Now; }
	public static string ew_FormatNumber(object value, int digits, TriState leading, TriState parens, TriState group) {
		// Empty values give "" rather than a formatted 0; other values go through
		// ew_ConvertToDouble, so text that does not parse is formatted as 0.
		if (ew_Empty(value)) return "";
		return Strings.FormatNumber(ew_ConvertToDouble(value), digits, leading, parens, group);
	}

	// Database shortcuts on a connection of their own
	public static int ew_Execute(string sql) {
		// Each call opens a fresh connection, and using disposes it even when the statement
		// throws; so the statement runs outside any transaction that another cConnection has open.
		using (cConnection c = new cConnection()) return c.Execute(sql);
	}
	/// <summary>
	/// Same as ew_Execute.
	/// </summary>
	public static int ew_ExecuteUpdate(string sql) { return ew_Execute(sql); }

	// Current user, from the session that the security object keeps
	public static bool IsLoggedIn() { return ew_SameStr(ew_Session[EW_SESSION_STATUS], "login"); }
	public static bool IsPasswordExpired() { return ew_SameStr(ew_Session[EW_SESSION_STATUS], "passwordexpired"); }
	/// <summary>
	/// Only a stored value that converts to 1 counts; a missing key converts to 0.
	/// </summary>
	public static bool IsSysAdmin() { return ew_ConvertToInt(ew_Session[EW_SESSION_STATUS + "_SysAdmin"]) == 1; }
	public static string CurrentUserName() { return Convert.ToString(ew_Session[EW_SESSION_STATUS + "_UserName"]); }
	public static object CurrentUserID() { return ew_Session[EW_SESSION_STATUS + "_UserID"]; }
	public static object CurrentParentUserID() { return ew_Session[EW_SESSION_STATUS + "_ParentUserID"]; }
	/// <summary>
	/// A missing level reads as 0.
	/// </summary>
	public static int CurrentUserLevel() { return ew_ConvertToInt(ew_Session[EW_SESSION_STATUS + "_UserLevel"]); }

	// Audit trail
	public static void ew_WriteAuditTrailOnLogInOut(string action, string user) {
		// The arguments map by position: "log" as pfx, the page name as script, an empty table,
		// the client IP as the field value, so the IP is stored in xField, and empty key, old and
		// new values.
		ew_WriteAuditTrail("log", DateTime.Now, ew_CurrentPage(), user, action, "", ew_CurrentUserIP(), "", "", "");
	}
	public static void ew_WriteAuditTrail(string pfx, object dt, string script, string user, string action, string table, string field, object keyvalue, object oldvalue, object newvalue) {
		using (cConnection c = new cConnection()) {
			// The nine ? placeholders take the nine values in order; a date that does not parse is
			// replaced by the current time, and key, old and new values are stored as strings,
			// with null becoming "".
			c.ExecuteParams("INSERT INTO [AuditTrail] ([xDateTime], [xScript], [xUser], [xAction], [xTable], [xField], [xKeyValue], [xOldValue], [xNewValue]) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
				ew_ParseDate(dt) ?? DateTime.Now, script, user, action, table, field, Convert.ToString(keyvalue), Convert.ToString(oldvalue), Convert.ToString(newvalue));
		}
	}
}
