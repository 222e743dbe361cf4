// Stand-in for OLE DB's Microsoft ACE/Jet providers for Excel, which Mono does not have.
// Only what the Excel import pages use is here: whatever sheet the query names, a command
// reads the first sheet of the workbook (.xls or .xlsx) through ExcelDataReader, skipping
// the header row unless the extended properties say HDR=NO.

using System;
using System.Data.Common;
using System.IO;
using ExcelDataReader;

namespace System.Data.OleDb
{
	public class OleDbConnectionStringBuilder : DbConnectionStringBuilder
	{
		public string Provider
		{
			get { return GetString("Provider"); }
			set { this["Provider"] = value; }
		}

		public string DataSource
		{
			get { return GetString("Data Source"); }
			set { this["Data Source"] = value; }
		}

		internal string GetString(string key)
		{
			object value;
			return TryGetValue(key, out value) ? Convert.ToString(value) : "";
		}
	}

	/// <summary>
	/// Unlike the real OleDbConnection, this class is not IDisposable and holds no open resource,
	/// so Close only forgets the file name.
	/// </summary>
	public class OleDbConnection
	{
		internal string FileName;
		internal bool HasHeader;

		public string ConnectionString { get; set; }

		/// <summary>
		/// Unlike the real provider, calling Open on a connection that is already open does not
		/// throw, and a missing workbook raises FileNotFoundException instead of OleDbException.
		/// </summary>
		public void Open()
		{
			OleDbConnectionStringBuilder csb = new OleDbConnectionStringBuilder();
			csb.ConnectionString = ConnectionString;
			string path = csb.DataSource.Replace('\\', Path.DirectorySeparatorChar);
			if (!File.Exists(path))
				throw new FileNotFoundException("Could not find file '" + path + "'.", path);
			HasHeader = true;
			foreach (string part in csb.GetString("Extended Properties").Split(';')) {
				string[] kv = part.Split('=');
				if (kv.Length == 2 && kv[0].Trim().ToUpperInvariant() == "HDR")
					HasHeader = kv[1].Trim().ToUpperInvariant() != "NO";
			}
			FileName = path;
		}

		public void Close()
		{
			FileName = null;
		}
	}

	public class OleDbCommand : IDisposable
	{
		OleDbConnection connection;

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			this.connection = connection;
		}

		public OleDbDataReader ExecuteReader()
		{
			if (connection == null || connection.FileName == null)
				throw new InvalidOperationException("ExecuteReader requires an open connection.");
			Stream stream = File.Open(connection.FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			try {
				IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream);
				if (connection.HasHeader)
					reader.Read();
				return new OleDbDataReader(reader, stream);
			} catch {
				stream.Dispose();
				throw;
			}
		}

		public void Dispose()
		{
			connection = null;
		}
	}

	/// <summary>
	/// Unlike the real OleDbDataReader, this reader is not IDisposable, so a using block cannot
	/// release it. Close must be called to free the workbook stream.
	/// </summary>
	public class OleDbDataReader
	{
		IExcelDataReader reader;
		Stream stream;

		internal OleDbDataReader(IExcelDataReader reader, Stream stream)
		{
			this.reader = reader;
			this.stream = stream;
		}

		public bool Read()
		{
			return reader.Read();
		}

		public object GetValue(int ordinal)
		{
			return reader.GetValue(ordinal) ?? DBNull.Value;
		}

		public void Close()
		{
			reader.Dispose();
			stream.Dispose();
		}
	}
}
