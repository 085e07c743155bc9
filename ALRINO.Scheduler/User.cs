using System;
using System.Data.OleDb;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// A user, loaded from a row of User_ (ID, Name, Email, Dirty): the contact whose projects
	/// the RTML importer adds.
	/// </summary>
	public class User
	{
		private int m_ID;
		private string m_Name;
		private string m_Email;

		public User(OleDbDataReader D, Database DB)
		{
			m_ID = D.GetInt32(0);
			m_Name = D.GetString(1);
			m_Email = D.GetString(2);
		}

		public int ID
		{
			get { return m_ID; }
		}

		public string Name
		{
			get { return m_Name; }
		}

		public string Email
		{
			get { return m_Email; }
		}

		public override string ToString()
		{
			return m_Name;
		}
	}
}
