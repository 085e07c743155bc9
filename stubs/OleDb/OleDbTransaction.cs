// Replaces System.Data.OleDb.OleDbTransaction of the .NET Framework OleDb provider: a
// transaction on a Jet database, here an SQLite transaction.
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbTransaction
	{
		private SqliteTransaction m_Sqlite;

		internal OleDbTransaction(SqliteTransaction T)
		{
			m_Sqlite = T;
		}

		internal SqliteTransaction Sqlite
		{
			get { return m_Sqlite; }
		}

		public void Commit()
		{
			m_Sqlite.Commit();
		}

		public void Rollback()
		{
			m_Sqlite.Rollback();
		}
	}
}
