/*
 * Signs users in, works out their table rights and keeps a per-user profile and an encrypted
 * remembered-password cookie. cAdvancedSecurity writes the login state into session keys under
 * EW_SESSION_STATUS, reads it back through the shared static helpers, and loads rights lazily from
 * UserLevelPermissions. A page calls LoadCurrentUserLevel for its table before reading the Can
 * properties. cTEA turns text into hex ciphertext and back with one key file, which AutoLogin uses
 * to read the password cookie.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data.Odbc;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;

public partial class XTR7_CallcentermaskeCY
{
	// Sign-in, user levels and table rights
	public class cAdvancedSecurity
	{
		private XTR7Page Page;
		private int m_Permission;
		private Dictionary<string, int> Rights;

		public cAdvancedSecurity(XTR7Page APage) { Page = APage; }

		public bool IsLoggedIn() { return XTR7_CallcentermaskeCY.IsLoggedIn(); }
		public bool IsSysAdmin() { return XTR7_CallcentermaskeCY.IsSysAdmin(); }
		public bool IsAdmin() { return IsSysAdmin() || CurrentUserLevel == -1; }
		public bool IsLoggingIn() { return ew_SameStr(ew_Session[EW_SESSION_STATUS], "loggingin"); }
		public bool IsPasswordExpired() { return XTR7_CallcentermaskeCY.IsPasswordExpired(); }
		public string CurrentUserName { get { return XTR7_CallcentermaskeCY.CurrentUserName(); } }
		public object CurrentUserID { get { return XTR7_CallcentermaskeCY.CurrentUserID(); } }
		public int CurrentUserLevel { get { return XTR7_CallcentermaskeCY.CurrentUserLevel(); } }

		// Last page asked for before the sign-in; a signed-in user sent away has none, so the
		// sign-in page sends it home instead of back
		public string LastUrl { get { return ew_Cookie["lasturl"]; } }
		public void SaveLastUrl() {
			string url = ew_CurrentUrl();
			// A signed-in user or a request for the login page itself stores an empty URL, so it
			// overwrites any older target.
			if (IsLoggedIn() || ew_GetPageName(url).ToLower() == "login.aspx") url = "";
			ew_Cookie["lasturl"] = url;
		}

		public void AutoLogin() {
			// A password cookie that fails to decrypt comes back as an empty string, and
			// ValidateUser then rejects it.
			if (ew_Cookie["autologin"] == "autologin" && ew_Cookie["username"] != "")
				ValidateUser(ew_Cookie["username"], cTEA.Decrypt(ew_Cookie["password"], "YOUR_RANDOM_KEY"), true);
		}

		// Built-in administrator from web.config, else a row of Admins
		public bool ValidateUser(string usr, string pwd, bool autologin) {
			// An empty name or password is refused before the configured administrator or the
			// database is tried.
			if (usr == "" || pwd == "") return false;
			if (usr == ConfigurationManager.AppSettings["AdminUserName"] && pwd == ConfigurationManager.AppSettings["AdminPassword"]) {
				// The configured administrator gets level -1, which IsAdmin treats as full admin,
				// and no ID or parent.
				SetSession(usr, -1, null, -1, true);
				return true;
			}
			using (cConnection c = new cConnection()) {
				OdbcCommand cmd = c.GetCommand("SELECT [AdminsID], [AdminsPass], [AdminsLevel], [AdminsParentID] FROM [Admins] WHERE [AdminsUser] = ?");
				cmd.Parameters.AddWithValue("u", usr);
				using (OdbcDataReader dr = cmd.ExecuteReader()) {
					// A missing user and a wrong password give the same false result.
					if (!dr.Read() || !ew_SameText(pwd, dr["AdminsPass"])) return false;
					SetSession(usr, dr["AdminsID"], dr["AdminsParentID"], ew_ConvertToInt(dr["AdminsLevel"]), false);
					return true;
				}
			}
		}

		private void SetSession(string usr, object id, object parentId, int level, bool sysAdmin) {
			// The status is set to "login", which IsLoggedIn reads; it is not the "loggingin"
			// value that IsLoggingIn checks.
			ew_Session[EW_SESSION_STATUS] = "login";
			ew_Session[EW_SESSION_STATUS + "_UserName"] = usr;
			ew_Session[EW_SESSION_STATUS + "_UserID"] = id;
			ew_Session[EW_SESSION_STATUS + "_ParentUserID"] = parentId;
			ew_Session[EW_SESSION_STATUS + "_UserLevel"] = level;
			ew_Session[EW_SESSION_STATUS + "_SysAdmin"] = sysAdmin ? 1 : 0;
		}

		// Rights of the current level, by table
		public void LoadUserLevel() {
			// The dictionary is created before the early return, so GetPermission does not query
			// again for logged-out users or admins. Table names match without regard to case, and
			// a duplicate row for a table overwrites the earlier one.
			Rights = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			if (!IsLoggedIn() || IsAdmin()) return;
			using (cConnection c = new cConnection()) {
				OdbcCommand cmd = c.GetCommand("SELECT [UserLevelTableName], [UserLevelPermission] FROM [UserLevelPermissions] WHERE [UserLevelID] = ?");
				cmd.Parameters.AddWithValue("l", CurrentUserLevel);
				using (OdbcDataReader dr = cmd.ExecuteReader())
					while (dr.Read()) Rights[Convert.ToString(dr[0])] = ew_ConvertToInt(dr[1]);
			}
		}

		public int GetPermission(string table) {
			// Admins get 0x7F without any lookup, and logged-out users get 0.
			if (IsAdmin()) return 0x7F;
			if (!IsLoggedIn()) return 0;
			// Rights load once per security object; a table with no row gets 0, so every Can
			// property is false.
			if (Rights == null) LoadUserLevel();
			int p;
			return Rights.TryGetValue(table, out p) ? p : 0;
		}

		/// <summary>
		/// The Can properties below read only this stored value, so this call must come first, as
		/// Page_Init does.
		/// </summary>
		public void LoadCurrentUserLevel(string table) { m_Permission = GetPermission(table); }
		/// <summary>
		/// Unlike CanList, this checks any table and does not touch the stored permission.
		/// </summary>
		public bool AllowList(string table) { return (GetPermission(table) & EW_ALLOW_LIST) != 0; }
		public bool CanAdd { get { return (m_Permission & EW_ALLOW_ADD) != 0; } }
		public bool CanDelete { get { return (m_Permission & EW_ALLOW_DELETE) != 0; } }
		public bool CanEdit { get { return (m_Permission & EW_ALLOW_EDIT) != 0; } }
		public bool CanList { get { return (m_Permission & EW_ALLOW_LIST) != 0; } }
		public bool CanAdmin { get { return (m_Permission & EW_ALLOW_ADMIN) != 0; } }
		public bool CanView { get { return (m_Permission & EW_ALLOW_VIEW) != 0; } }
		public bool CanSearch { get { return (m_Permission & EW_ALLOW_SEARCH) != 0; } }

		// Rights of every level for every table, for the rights page: [level][table]
		public Dictionary<string, int> UserLevelPriv;
		public void SetUpUserLevelEx() {
			UserLevelPriv = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			using (cConnection c = new cConnection()) {
				OdbcDataReader dr = c.GetDataReader("SELECT [UserLevelID], [UserLevelTableName], [UserLevelPermission] FROM [UserLevelPermissions]");
				while (dr.Read()) UserLevelPriv[dr[0] + "|" + dr[1]] = ew_ConvertToInt(dr[2]);
				dr.Close();
			}
		}
		public int GetUserLevelPrivEx(string table, object level) {
			int p;
			// Before SetUpUserLevelEx has run, every lookup returns 0.
			return (UserLevelPriv != null && UserLevelPriv.TryGetValue(level + "|" + table, out p)) ? p : 0;
		}

		// User ID security: a user sees the rows it owns and those of the users it is parent of
		public void LoadUserID() { }
		public bool IsValidUserID(object id) {
			// An admin or the user's own ID passes at once; otherwise only a user whose parent is
			// the current user counts.
			if (IsAdmin() || ew_SameStr(id, CurrentUserID)) return true;
			if (ew_Empty(id)) return false;
			using (cConnection c = new cConnection()) {
				OdbcCommand cmd = c.GetCommand("SELECT COUNT(*) FROM [Admins] WHERE [AdminsID] = ? AND [AdminsParentID] = ?");
				cmd.Parameters.AddWithValue("i", ew_ConvertToInt(id));
				cmd.Parameters.AddWithValue("p", ew_ConvertToInt(CurrentUserID));
				return ew_ConvertToInt(cmd.ExecuteScalar()) > 0;
			}
		}

		// Events
		public void TablePermission_Loading() { }
		public void TablePermission_Loaded() { }
		public void UserID_Loading() { }
		public void UserID_Loaded() { }
	}

	// Profile of a signed-in user, kept in Admins.AdminsProfile
	public class cUserProfile
	{
		private NameValueCollection Values = new NameValueCollection();
		public cUserProfile(XTR7Page APage) { }

		public void SetValue(string name, string value) { Values[name] = value; }
		public bool EmptyPasswordChangedDate() { return ew_Empty(Values["LastPasswordChangedDate"]); }
		public bool IsValidUser(string sessionId) { return true; }
		public string ProfileToString() {
			StringBuilder sb = new StringBuilder();
			// Pairs are URL-encoded and joined with "&", the form LoadProfile parses back; a value
			// "x y" under key "a" becomes "a=x+y".
			foreach (string k in Values.AllKeys) sb.Append((sb.Length > 0 ? "&" : "") + HttpUtility.UrlEncode(k) + "=" + HttpUtility.UrlEncode(Values[k]));
			return sb.ToString();
		}
		public void LoadProfile(string profile) {
			Values = HttpUtility.ParseQueryString(Convert.ToString(profile));
		}
		public bool LoadProfileFromDatabase(string usr) {
			using (cConnection c = new cConnection()) {
				OdbcCommand cmd = c.GetCommand("SELECT [AdminsProfile] FROM [Admins] WHERE [AdminsUser] = ?");
				cmd.Parameters.AddWithValue("u", usr);
				object o = cmd.ExecuteScalar();
				// No matching user returns false; a NULL profile column converts to an empty
				// string and loads an empty profile.
				if (o == null) return false;
				LoadProfile(Convert.ToString(o));
				return true;
			}
		}
		public void SaveProfileToDatabase(string usr) {
			// An empty user name writes nothing.
			if (ew_Empty(usr)) return;
			using (cConnection c = new cConnection())
				c.ExecuteParams("UPDATE [Admins] SET [AdminsProfile] = ? WHERE [AdminsUser] = ?", ProfileToString(), usr);
		}
	}

	// TEA block cipher for the remembered password cookie and the preview filters; the text is
	// hex-encoded. The pages name the key each in their own words: one project key serves them all,
	// made at random on the first use and kept in App_Data, outside the code
	public static class cTEA
	{
		/// <summary>
		/// Set on the first use of cTEA; every Encrypt and Decrypt shares this one key.
		/// </summary>
		private static readonly uint[] ProjectKey = Key();
		private static uint[] Key() {
			string path = Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "tea.key");
			// The file is created only once, with 16 random bytes; later runs read it back, and a
			// file shorter than 16 bytes makes the read throw.
			if (!File.Exists(path)) {
				byte[] r = new byte[16];
				using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(r);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllBytes(path, r);
			}
			byte[] b = File.ReadAllBytes(path);
			uint[] k = new uint[4];
			for (int i = 0; i < 4; i++) k[i] = BitConverter.ToUInt32(b, i * 4);
			return k;
		}

		private static void Block(uint[] v, int i, uint[] k, bool encrypt) {
			uint v0 = v[i], v1 = v[i + 1], delta = 0x9E3779B9, sum = encrypt ? 0 : 0xC6EF3720;
			// Each call runs 32 rounds on one pair of 32-bit words in place; decryption undoes the
			// steps in reverse order, stepping sum back down.
			for (int n = 0; n < 32; n++) {
				if (encrypt) {
					sum += delta;
					v0 += ((v1 << 4) + k[0]) ^ (v1 + sum) ^ ((v1 >> 5) + k[1]);
					v1 += ((v0 << 4) + k[2]) ^ (v0 + sum) ^ ((v0 >> 5) + k[3]);
				} else {
					v1 -= ((v0 << 4) + k[2]) ^ (v0 + sum) ^ ((v0 >> 5) + k[3]);
					v0 -= ((v1 << 4) + k[0]) ^ (v1 + sum) ^ ((v1 >> 5) + k[1]);
					sum -= delta;
				}
			}
			v[i] = v0; v[i + 1] = v1;
		}

		public static string Encrypt(string data, string key) {
			byte[] b = Encoding.UTF8.GetBytes(data ?? "");
			// Padding always adds 1 to 8 bytes and rounds up to a multiple of 8, and the last byte
			// holds how many were added. For example "abc" is 3 bytes, pads to 8 with last byte 5,
			// and gives 16 hex digits; empty text gives 8 bytes with last byte 8.
			byte[] p = new byte[(b.Length / 8 + 1) * 8];
			b.CopyTo(p, 0);
			p[p.Length - 1] = (byte)(p.Length - b.Length);
			uint[] v = new uint[p.Length / 4];
			System.Buffer.BlockCopy(p, 0, v, 0, p.Length);
			uint[] k = ProjectKey;
			for (int i = 0; i < v.Length; i += 2) Block(v, i, k, true);
			System.Buffer.BlockCopy(v, 0, p, 0, p.Length);
			// Each byte becomes two uppercase hex digits with the dashes removed.
			return BitConverter.ToString(p).Replace("-", "");
		}

		public static string Decrypt(string data, string key) {
			try {
				// An odd trailing hex digit is dropped by the halving here.
				byte[] p = new byte[data.Length / 2];
				for (int i = 0; i < p.Length; i++) p[i] = Convert.ToByte(data.Substring(i * 2, 2), 16);
				uint[] v = new uint[p.Length / 4];
				System.Buffer.BlockCopy(p, 0, v, 0, p.Length);
				uint[] k = ProjectKey;
				for (int i = 0; i < v.Length; i += 2) Block(v, i, k, false);
				System.Buffer.BlockCopy(v, 0, p, 0, p.Length);
				// The count in the last byte is cut off again; a count larger than the data throws
				// and is caught below.
				return Encoding.UTF8.GetString(p, 0, p.Length - p[p.Length - 1]);
			} catch (Exception) {
				return "";
			}
		}
	}
}
