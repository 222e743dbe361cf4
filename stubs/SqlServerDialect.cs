// Stand-in for SQL Server's T-SQL dialect on MariaDB.
// The session runs with sql_mode MSSQL,NO_BACKSLASH_ESCAPES, so [names] and '' quoting
// already work; only the forms MariaDB lacks are rewritten here:
//   SELECT TOP n ...                       -> SELECT ... LIMIT n
//   [Column]+'text' (string concatenation) -> CONCAT([Column], 'text')
//   IF [NOT] EXISTS(...) stmt [ELSE stmt]  -> BEGIN NOT ATOMIC IF [NOT] EXISTS(...) THEN stmt; [ELSE stmt;] END IF; END
// Anything else is passed on unchanged.

using System;
using System.Text.RegularExpressions;

public static class SqlServerDialect
{
	static readonly Regex TopRegex = new Regex(@"\GSELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
	static readonly Regex IfRegex = new Regex(@"^\s*IF\s+(NOT\s+)?EXISTS\s*\(", RegexOptions.IgnoreCase);
	static readonly Regex WordRegex = new Regex(@"\G[A-Za-z_]+");
	static readonly Regex ConcatRegex = new Regex(@"(\[\w+\])\s*\+\s*('(?:[^']|'')*')");

	public static string ToMariaDb(string sql)
	{
		if (string.IsNullOrEmpty(sql))
			return sql;
		return ConcatRegex.Replace(RewriteTop(RewriteIf(sql)), "CONCAT($1, $2)");
	}

	// SELECT TOP n ... -> SELECT ... LIMIT n (LIMIT goes before the closing parenthesis of a subquery,
	// before a ';' or at the end of the text)
	static string RewriteTop(string sql)
	{
		int i = 0;
		while (i < sql.Length) {
			int skip = SkipQuoted(sql, i);
			if (skip != i) {
				i = skip;
				continue;
			}
			Match m = (i == 0 || !IsWordChar(sql[i - 1])) ? TopRegex.Match(sql, i) : Match.Empty;
			if (!m.Success) {
				i++;
				continue;
			}
			string select = sql.Substring(i, 6) + " ";
			int end = FindStatementEnd(sql, m.Index + m.Length);
			while (end > m.Index + m.Length && char.IsWhiteSpace(sql[end - 1]))
				end--;
			string body = sql.Substring(m.Index + m.Length, end - m.Index - m.Length);
			sql = sql.Substring(0, i) + select + body + " LIMIT " + m.Groups[1].Value + sql.Substring(end);
			i += select.Length;
		}
		return sql;
	}

	// IF [NOT] EXISTS(subquery) stmt [ELSE stmt] -> MariaDB compound statement
	static string RewriteIf(string sql)
	{
		Match m = IfRegex.Match(sql);
		if (!m.Success)
			return sql;
		int close = FindStatementEnd(sql, m.Index + m.Length);
		if (close >= sql.Length || sql[close] != ')')
			return sql;
		string cond = sql.Substring(0, close + 1).Trim();
		string rest = sql.Substring(close + 1).Trim().TrimEnd(';');
		string elsePart = null;
		int depth = 0;
		int i = 0;
		while (i < rest.Length) {
			int skip = SkipQuoted(rest, i);
			if (skip != i) {
				i = skip;
				continue;
			}
			char c = rest[i];
			if (c == '(')
				depth++;
			else if (c == ')')
				depth--;
			Match w = (i == 0 || !IsWordChar(rest[i - 1])) ? WordRegex.Match(rest, i) : Match.Empty;
			if (w.Success) {
				string word = w.Value.ToUpperInvariant();
				if (word == "BEGIN" || word == "CASE")
					depth++;
				else if (word == "END")
					depth--;
				else if (word == "ELSE" && depth == 0) {
					elsePart = rest.Substring(i + 4);
					rest = rest.Substring(0, i);
					break;
				}
				i += w.Length;
				continue;
			}
			i++;
		}
		string result = "BEGIN NOT ATOMIC " + cond + " THEN " + Block(rest) + "; ";
		if (elsePart != null)
			result += "ELSE " + Block(elsePart) + "; ";
		return result + "END IF; END";
	}

	// strips an outer BEGIN ... END and trailing semicolons
	static string Block(string s)
	{
		s = s.Trim().TrimEnd(';').Trim();
		Match m = Regex.Match(s, @"^BEGIN\b(.*)\bEND$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		if (m.Success)
			s = m.Groups[1].Value.Trim().TrimEnd(';').Trim();
		return s;
	}

	// index of the ')' closing the current level, of a ';' at this level, or the end of the text
	static int FindStatementEnd(string sql, int start)
	{
		int depth = 0;
		int i = start;
		while (i < sql.Length) {
			int skip = SkipQuoted(sql, i);
			if (skip != i) {
				i = skip;
				continue;
			}
			char c = sql[i];
			if (c == '(')
				depth++;
			else if (c == ')') {
				if (depth == 0)
					return i;
				depth--;
			} else if (c == ';' && depth == 0)
				return i;
			i++;
		}
		return sql.Length;
	}

	// if a '...' string, "..." or [...] name starts at i, returns the index after it; else i
	static int SkipQuoted(string sql, int i)
	{
		char c = sql[i];
		char close = c == '[' ? ']' : c;
		if (c != '\'' && c != '"' && c != '[')
			return i;
		int end = sql.IndexOf(close, i + 1);
		return end < 0 ? sql.Length : end + 1;
	}

	static bool IsWordChar(char c)
	{
		return char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$';
	}
}
