// Replaces System.Data.OleDb.OleDbParameter, OleDbParameterCollection and OleDbType of the .NET
// Framework OleDb provider. Jet binds parameters by position, so names are only labels.
using System.Collections.Generic;
using System.Globalization;

namespace System.Data.OleDb
{
	public enum OleDbType
	{
		Empty,		// not given: AddWithValue
		Integer,
		VarWChar
	}

	public class OleDbParameter
	{
		private string m_Name;
		private OleDbType m_Type;

		internal OleDbParameter(string Name, OleDbType Type)
		{
			m_Name = Name;
			m_Type = Type;
		}

		public string ParameterName
		{
			get { return m_Name; }
		}

		public object Value { get; set; }

		/// <summary>
		/// The value converted to the parameter's type, in the form it is stored.
		/// </summary>
		internal object SqliteValue
		{
			get
			{
				object V = Value;
				if (V == null || V == DBNull.Value)
					return DBNull.Value;
				if (m_Type == OleDbType.Integer)
					V = Convert.ToInt32(V);
				else if (m_Type == OleDbType.VarWChar)
					V = Convert.ToString(V, CultureInfo.InvariantCulture);
				return Jet.ToSqlite(V);
			}
		}
	}

	public class OleDbParameterCollection
	{
		private List<OleDbParameter> m_List = new List<OleDbParameter>();

		public OleDbParameter Add(string Name, OleDbType Type)
		{
			OleDbParameter P = new OleDbParameter(Name, Type);
			m_List.Add(P);
			return P;
		}

		public OleDbParameter AddWithValue(string Name, object Value)
		{
			OleDbParameter P = Add(Name, OleDbType.Empty);
			P.Value = Value;
			return P;
		}

		public void Clear()
		{
			m_List.Clear();
		}

		public int Count
		{
			get { return m_List.Count; }
		}

		public OleDbParameter this[int Index]
		{
			get { return m_List[Index]; }
		}
	}
}
