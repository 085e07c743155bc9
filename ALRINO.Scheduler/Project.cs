using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// A project, loaded from a row of Project (ID, UserID, Name, Description, Dirty), and the
	/// plans that belong to it.
	/// </summary>
	public class Project
	{
		private Database m_DB;
		private OleDbCommand m_CMD;

		private int m_ID;
		private string m_Name;

		public Project(OleDbDataReader D, Database DB)
		{
			m_DB = DB;
			m_CMD = m_DB.Command;

			_load(D);
		}

		private void _load(OleDbDataReader D)
		{
			m_ID = D.GetInt32(0);
			m_Name = D.GetString(2);
		}

		public int ID
		{
			get { return m_ID; }
		}

		/// <summary>
		/// The plans of this project, in the order they were added. Each read queries again.
		/// </summary>
		public ArrayList Plans
		{
			get
			{
				m_CMD.CommandType = CommandType.Text;
				m_CMD.CommandText = "SELECT * FROM Plan WHERE ProjectID = ? ORDER BY ID;";
				m_CMD.Parameters.Add("ProjectID", OleDbType.Integer).Value = m_ID;
				ArrayList L = m_DB.SafeReadListPlan(m_CMD);
				m_CMD.Parameters.Clear();

				return L;
			}
		}

		public override string ToString()
		{
			return m_Name;
		}
	}
}
