/*
 * Wraps one ODBC connection, opened in the constructor and closed by Dispose, which the helpers in
 * ew.cs call through using. Every statement is built by GetCommand, which passes the SQL through
 * SqlServerDialect.ToMariaDb and enlists it in any transaction opened by BeginTrans, until
 * CommitTrans or RollbackTrans clears it. Readers are returned open to the caller, except in the
 * GetRow and GetRows overloads that take SQL, which close their own. At most one temp reader is
 * held, and it is closed when replaced or on disposal.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Data.Odbc;

public partial class XTR7_CallcentermaskeCY
{
	// Database connection (ODBC, connection string "CallcentermaskeCY" in web.config)
	public class cConnection : IDisposable
	{
		public OdbcConnection Conn;
		private OdbcTransaction Trans;
		private OdbcDataReader TempReader;

		public cConnection() {
			Conn = new OdbcConnection(ConfigurationManager.ConnectionStrings[EW_PROJECT_NAME].ConnectionString);
			Conn.Open();
		}

		// Command in the database's dialect, inside the open transaction if any
		public OdbcCommand GetCommand(string sql) {
			OdbcCommand cmd = new OdbcCommand(SqlServerDialect.ToMariaDb(sql), Conn);
			// Trans is null outside a transaction, which leaves the command unenlisted.
			cmd.Transaction = Trans;
			return cmd;
		}

		public OdbcDataReader GetDataReader(string sql) { return GetCommand(sql).ExecuteReader(); }

		public OdbcDataReader GetTempDataReader(string sql) {
			// Opening a new temp reader closes the previous one first, so a reader obtained
			// earlier from this method stops working.
			CloseTempDataReader();
			TempReader = GetDataReader(sql);
			return TempReader;
		}

		public void CloseTempDataReader() {
			if (TempReader != null) {
				TempReader.Close();
				TempReader = null;
			}
		}

		public object ExecuteScalar(string sql) { return GetCommand(sql).ExecuteScalar(); }

		public int Execute(string sql) { return GetCommand(sql).ExecuteNonQuery(); }

		// Statement with ? placeholders and their values
		public int ExecuteParams(string sql, params object[] values) {
			OdbcCommand cmd = GetCommand(sql);
			foreach (object v in values)
				cmd.Parameters.AddWithValue("p" + cmd.Parameters.Count, v ?? DBNull.Value);
			return cmd.ExecuteNonQuery();
		}

		/// <summary>
		/// LAST_INSERT_ID is kept per connection, so this sees only an insert made on this same
		/// cConnection.
		/// </summary>
		public object GetLastInsertId() { return ExecuteScalar("SELECT LAST_INSERT_ID()"); }

		// Current row of the reader as a dictionary of column name to value
		public OrderedDictionary GetRow(ref OdbcDataReader dr) {
			OrderedDictionary row = new OrderedDictionary(StringComparer.OrdinalIgnoreCase);
			for (int i = 0; i < dr.FieldCount; i++)
				row[dr.GetName(i)] = dr.GetValue(i);
			return row;
		}

		public OrderedDictionary GetRow(string sql) {
			OdbcDataReader dr = GetDataReader(sql);
			// Returns null when the query yields no row; the reader is closed whether or not the
			// read succeeds.
			try { return dr.Read() ? GetRow(ref dr) : null; } finally { dr.Close(); }
		}

		// All rows; each holds its values by position ("0", "1", ...), then by column name
		public ArrayList GetRows(ref OdbcDataReader dr) {
			ArrayList rows = new ArrayList();
			while (dr.Read()) {
				OrderedDictionary row = new OrderedDictionary(StringComparer.OrdinalIgnoreCase);
				for (int i = 0; i < dr.FieldCount; i++)
					row[i.ToString()] = dr.GetValue(i);
				for (int i = 0; i < dr.FieldCount; i++)
					if (!row.Contains(dr.GetName(i))) row[dr.GetName(i)] = dr.GetValue(i);
				rows.Add(row);
			}
			return rows;
		}

		public ArrayList GetRows(string sql) {
			OdbcDataReader dr = GetDataReader(sql);
			try { return GetRows(ref dr); } finally { dr.Close(); }
		}

		public void BeginTrans() { Trans = Conn.BeginTransaction(); }

		public void CommitTrans() {
			if (Trans != null) Trans.Commit();
			// Clearing Trans lets later commands run outside the finished transaction; with no
			// transaction open the call does nothing.
			Trans = null;
		}

		public void RollbackTrans() {
			if (Trans != null) Trans.Rollback();
			Trans = null;
		}

		public void Dispose() {
			CloseTempDataReader();
			if (Conn != null) Conn.Dispose();
			Conn = null;
		}
	}
}
