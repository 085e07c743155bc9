// Replaces System.Data.OleDb.OleDbConnection of the .NET Framework OleDb provider, opened on a
// Jet database file from a Jet connection string ("Provider=...;Data Source=<file>"). The file
// is an SQLite database reached through Microsoft.Data.Sqlite; a missing file is created empty.
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		private SqliteConnection m_Sqlite;

		public OleDbConnection(string ConnectionString)
		{
			string File = null;

			foreach (string Part in ConnectionString.Split(';'))
			{
				int Eq = Part.IndexOf('=');
				if (Eq > 0 && Part.Substring(0, Eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
					File = Part.Substring(Eq + 1).Trim();
			}
			if (File == null)
				throw new ArgumentException("The connection string names no Data Source.");

			// No pooling, so that Close lets go of the file as Jet does.
			SqliteConnectionStringBuilder B = new SqliteConnectionStringBuilder();
			B.DataSource = File;
			B.Pooling = false;
			m_Sqlite = new SqliteConnection(B.ToString());
		}

		internal SqliteConnection Sqlite
		{
			get { return m_Sqlite; }
		}

		public void Open()
		{
			m_Sqlite.Open();
		}

		public void Close()
		{
			m_Sqlite.Close();
		}

		public OleDbTransaction BeginTransaction()
		{
			return new OleDbTransaction(m_Sqlite.BeginTransaction());
		}
	}
}
