// Replaces System.Data.OleDb.OleDbCommand of the .NET Framework OleDb provider on a Jet
// database. CommandType.Text runs the Jet SQL of CommandText; CommandType.StoredProcedure runs
// the stored query named by CommandText. Stored queries are kept in the database's table
// StoredQuery (Name, SQL) as Jet SQL. Either way the "?" marks take the command's parameters by
// position.
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbCommand
	{
		private OleDbParameterCollection m_Parameters = new OleDbParameterCollection();
		private CommandType m_CommandType = CommandType.Text;
		private string m_CommandText = "";

		public OleDbConnection Connection { get; set; }

		public OleDbTransaction Transaction { get; set; }

		public CommandType CommandType
		{
			get { return m_CommandType; }
			set { m_CommandType = value; }
		}

		public string CommandText
		{
			get { return m_CommandText; }
			set { m_CommandText = value; }
		}

		public OleDbParameterCollection Parameters
		{
			get { return m_Parameters; }
		}

		public OleDbDataReader ExecuteReader()
		{
			SqliteCommand C = Prepare();
			try
			{
				return new OleDbDataReader(C, C.ExecuteReader());
			}
			catch
			{
				C.Dispose();
				throw;
			}
		}

		/// <summary>
		/// The first column of the first row, or null when there is no row.
		/// </summary>
		public object ExecuteScalar()
		{
			OleDbDataReader R = ExecuteReader();
			try
			{
				return R.Read() ? R.GetValue(0) : null;
			}
			finally
			{
				R.Close();
			}
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand C = Prepare())
			{
				return C.ExecuteNonQuery();
			}
		}

		private SqliteCommand Prepare()
		{
			string Sql = m_CommandText;
			int Count;

			if (m_CommandType == CommandType.StoredProcedure)
				Sql = StoredQuery(m_CommandText);
			string Text = Jet.Translate(Sql, out Count);
			if (m_Parameters.Count < Count)
				throw new InvalidOperationException("No value given for one or more required parameters.");

			SqliteCommand C = NewSqliteCommand(Text);
			for (int i = 0; i < Count; i++)
				C.Parameters.AddWithValue("@p" + i, m_Parameters[i].SqliteValue);
			return C;
		}

		private string StoredQuery(string Name)
		{
			using (SqliteCommand C = NewSqliteCommand("SELECT SQL FROM StoredQuery WHERE Name = @Name"))
			{
				C.Parameters.AddWithValue("@Name", Name);
				object Sql = C.ExecuteScalar();
				if (Sql == null)
					throw new InvalidOperationException("The database engine cannot find the input table or query '" + Name + "'.");
				return (string)Sql;
			}
		}

		private SqliteCommand NewSqliteCommand(string Text)
		{
			SqliteCommand C = Connection.Sqlite.CreateCommand();
			C.CommandText = Text;
			if (Transaction != null)
				C.Transaction = Transaction.Sqlite;
			return C;
		}
	}
}
