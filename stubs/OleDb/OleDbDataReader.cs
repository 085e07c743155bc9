// Replaces System.Data.OleDb.OleDbDataReader of the .NET Framework OleDb provider on a Jet
// database: a forward-only reader whose values come in Jet's types (Count(*) and Long as Int32,
// Short as Int16, Single, Double, Yes/No as Boolean, Date/Time as DateTime, Text as String), and
// whose typed getters cast as strictly as Jet's do.
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbDataReader
	{
		private SqliteCommand m_Command;
		private SqliteDataReader m_Reader;

		internal OleDbDataReader(SqliteCommand Command, SqliteDataReader Reader)
		{
			m_Command = Command;
			m_Reader = Reader;
		}

		public bool HasRows
		{
			get { return m_Reader.HasRows; }
		}

		public bool Read()
		{
			return m_Reader.Read();
		}

		public void Close()
		{
			m_Reader.Dispose();
			m_Command.Dispose();
		}

		/// <summary>
		/// The type of the column as declared in its table; for a computed column, as its value is.
		/// </summary>
		public Type GetFieldType(int Ordinal)
		{
			return Jet.FieldType(m_Reader.GetDataTypeName(Ordinal));
		}

		public object GetValue(int Ordinal)
		{
			return Jet.ToJet(m_Reader.GetValue(Ordinal), GetFieldType(Ordinal));
		}

		public bool IsDBNull(int Ordinal)
		{
			return m_Reader.IsDBNull(Ordinal);
		}

		public bool GetBoolean(int Ordinal)
		{
			return (bool)GetValue(Ordinal);
		}

		public short GetInt16(int Ordinal)
		{
			return (short)GetValue(Ordinal);
		}

		public int GetInt32(int Ordinal)
		{
			return (int)GetValue(Ordinal);
		}

		public float GetFloat(int Ordinal)
		{
			return (float)GetValue(Ordinal);
		}

		public double GetDouble(int Ordinal)
		{
			return (double)GetValue(Ordinal);
		}

		public string GetString(int Ordinal)
		{
			return (string)GetValue(Ordinal);
		}

		public DateTime GetDateTime(int Ordinal)
		{
			return (DateTime)GetValue(Ordinal);
		}
	}
}
