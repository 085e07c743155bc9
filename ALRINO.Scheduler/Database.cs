using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Threading;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// One open scheduler database file: the connection, the command that the scheduler objects
	/// share, the constraint definitions, the reading and writing calls that retry on failure, and
	/// the change events.
	/// </summary>
	public class Database
	{
		public enum ObjectTypeValue {Plan, Observation, Image};

		public enum ChangeTypeValue {Addition, Modification};

		/// <summary>
		/// Which object changed, how, and its ID.
		/// </summary>
		public class ChangeEventArgs : EventArgs
		{
			private ObjectTypeValue m_ObjectType;
			private ChangeTypeValue m_ChangeType;
			private int m_ID;

			public ChangeEventArgs(ObjectTypeValue ObjectType, ChangeTypeValue ChangeType, int ID)
			{
				m_ObjectType = ObjectType;
				m_ChangeType = ChangeType;
				m_ID = ID;
			}

			public ObjectTypeValue ObjectType
			{
				get { return m_ObjectType; }
			}

			public ChangeTypeValue ChangeType
			{
				get { return m_ChangeType; }
			}

			public int ID
			{
				get { return m_ID; }
			}
		}

		public delegate void ChangeEventHandler(object sender, ChangeEventArgs e);

		// Raised for every addition or modification of a plan, observation or image
		public event ChangeEventHandler ChangeEvent;

		// Raised after the ChangeEvent of a plan saved as Completed or Failed
		public event ChangeEventHandler PlanCompletionEvent;

		// A failed database call is tried this many times, this many milliseconds apart
		private const int Attempts = 10;
		private const int RetryDelay = 500;

		private OleDbConnection m_Connection;
		private OleDbTransaction m_Transaction;
		private OleDbCommand m_Command;

		private string[] m_ConstraintNames;
		private short[] m_ConstraintParamCounts;
		private string[][] m_ConstraintParamNames;
		private Type[][] m_ConstraintParamTypes;
		private string[][] m_ConstraintParamTypeStrings;

		/// <summary>
		/// Opens the database file. A file that does not exist yet is created from the schema.
		/// </summary>
		public Database(string FileName)
		{
			bool IsNew = !File.Exists(FileName);

			m_Connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + FileName);
			m_Connection.Open();
			m_Command = NewCommand();

			if (IsNew)
			{
				OleDbCommand Cmd = NewCommand();
				using (Stream S = typeof(Database).Assembly.GetManifestResourceStream("ALRINO.Scheduler.Schema.sql"))
				using (StreamReader Reader = new StreamReader(S))
				{
					Cmd.CommandText = Reader.ReadToEnd();
				}
				Cmd.ExecuteNonQuery();
			}

			_loadConstraints();
		}

		/// <summary>
		/// Reads the constraint definitions: names and parameters from ConstraintType and
		/// ConstraintParam, parameter types from the columns of each &lt;Name&gt;_Constraint table.
		/// </summary>
		private void _loadConstraints()
		{
			OleDbCommand Cmd = NewCommand();
			List<int> IDs = new List<int>();
			List<string> Names = new List<string>();
			OleDbDataReader R;

			Cmd.CommandText = "SELECT ID, Name FROM ConstraintType ORDER BY ID;";
			R = Cmd.ExecuteReader();
			while (R.Read())
			{
				IDs.Add(R.GetInt32(0));
				Names.Add(R.GetString(1));
			}
			R.Close();

			m_ConstraintNames = Names.ToArray();
			m_ConstraintParamCounts = new short[Names.Count];
			m_ConstraintParamNames = new string[Names.Count][];
			m_ConstraintParamTypes = new Type[Names.Count][];
			m_ConstraintParamTypeStrings = new string[Names.Count][];

			for (int i = 0; i < Names.Count; i++)
			{
				List<string> ParamNames = new List<string>();
				List<string> TypeStrings = new List<string>();

				Cmd.CommandText = "SELECT Name, TypeString FROM ConstraintParam WHERE ConstraintID = ? ORDER BY Position;";
				Cmd.Parameters.Add("ConstraintID", OleDbType.Integer).Value = IDs[i];
				R = Cmd.ExecuteReader();
				while (R.Read())
				{
					ParamNames.Add(R.GetString(0));
					TypeStrings.Add(R.GetString(1));
				}
				R.Close();
				Cmd.Parameters.Clear();

				m_ConstraintParamCounts[i] = (short)ParamNames.Count;
				m_ConstraintParamNames[i] = ParamNames.ToArray();
				m_ConstraintParamTypeStrings[i] = TypeStrings.ToArray();
				m_ConstraintParamTypes[i] = new Type[ParamNames.Count];

				Cmd.CommandText = "SELECT * FROM " + Names[i] + "_Constraint WHERE False;";
				R = Cmd.ExecuteReader();
				for (int j = 0; j < ParamNames.Count; j++)
				{
					m_ConstraintParamTypes[i][j] = R.GetFieldType(j + 1);
				}
				R.Close();
			}
		}

		#region Connection

		public OleDbConnection Connection
		{
			get { return m_Connection; }
		}

		/// <summary>
		/// The transaction that every command of the scheduler objects joins; null for none.
		/// </summary>
		public OleDbTransaction Transaction
		{
			get { return m_Transaction; }
			set
			{
				m_Transaction = value;
				m_Command.Transaction = value;
			}
		}

		/// <summary>
		/// The command that the scheduler objects share. Whoever uses it clears its parameters and
		/// leaves it as CommandType.Text.
		/// </summary>
		public OleDbCommand Command
		{
			get { return m_Command; }
		}

		private OleDbCommand NewCommand()
		{
			OleDbCommand Cmd = new OleDbCommand();
			Cmd.Connection = m_Connection;
			Cmd.Transaction = m_Transaction;
			return Cmd;
		}

		#endregion

		#region Constraint definitions

		public int NumConstraints
		{
			get { return m_ConstraintNames.Length; }
		}

		public string[] ConstraintNames
		{
			get { return m_ConstraintNames; }
		}

		public short[] ConstraintParamCounts
		{
			get { return m_ConstraintParamCounts; }
		}

		public string[][] ConstraintParamNames
		{
			get { return m_ConstraintParamNames; }
		}

		public Type[][] ConstraintParamTypes
		{
			get { return m_ConstraintParamTypes; }
		}

		public string[][] ConstraintParamTypeStrings
		{
			get { return m_ConstraintParamTypeStrings; }
		}

		#endregion

		#region Safe database calls

		/// <summary>
		/// Runs a database call, retrying it the way Constraint's constructor does: up to 10
		/// attempts, 500 ms apart, then an exception.
		/// </summary>
		private object Retry(Func<object> Call, string What)
		{
			Exception Last = null;

			for (int attempt = 0; attempt < Attempts; attempt++)
			{
				try
				{
					return Call();
				}
				catch (Exception E)
				{
					Last = E;
					Thread.Sleep(RetryDelay);
				}
			}
			throw new Exception("Database " + What + " failed", Last);
		}

		public int SafeExecuteNonQuery(OleDbCommand Cmd)
		{
			return (int)Retry(() => Cmd.ExecuteNonQuery(), "writing");
		}

		public object SafeExecuteScalar(OleDbCommand Cmd)
		{
			return Retry(() => Cmd.ExecuteScalar(), "reading");
		}

		/// <summary>
		/// Returns a reader positioned on the first row, which must exist. The caller closes it.
		/// </summary>
		public OleDbDataReader SafeReadOneRow(OleDbCommand Cmd)
		{
			return (OleDbDataReader)Retry(() =>
			{
				OleDbDataReader R = Cmd.ExecuteReader();
				if (!R.Read())
				{
					R.Close();
					throw new Exception("No row found");
				}
				return R;
			}, "reading");
		}

		public ArrayList SafeReadListPlan(OleDbCommand Cmd)
		{
			return SafeReadList(Cmd, R => new Plan(R, this));
		}

		public ArrayList SafeReadListObservation(OleDbCommand Cmd)
		{
			return SafeReadList(Cmd, R => new Observation(R, this));
		}

		public ArrayList SafeReadListImage(OleDbCommand Cmd)
		{
			return SafeReadList(Cmd, R => new Image(R, this));
		}

		/// <summary>
		/// The observation of the first row, or null when there is no row.
		/// </summary>
		public Observation SafeReadOptionalObservation(OleDbCommand Cmd)
		{
			return (Observation)SafeReadOptional(Cmd, R => new Observation(R, this));
		}

		public Image SafeReadOptionalImage(OleDbCommand Cmd)
		{
			return (Image)SafeReadOptional(Cmd, R => new Image(R, this));
		}

		private ArrayList SafeReadList(OleDbCommand Cmd, Func<OleDbDataReader, object> Make)
		{
			return (ArrayList)Retry(() =>
			{
				ArrayList L = new ArrayList();
				OleDbDataReader R = Cmd.ExecuteReader();
				try
				{
					while (R.Read())
						L.Add(Make(R));
				}
				finally
				{
					R.Close();
				}
				return L;
			}, "reading");
		}

		private object SafeReadOptional(OleDbCommand Cmd, Func<OleDbDataReader, object> Make)
		{
			return Retry(() =>
			{
				OleDbDataReader R = Cmd.ExecuteReader();
				try
				{
					return R.Read() ? Make(R) : null;
				}
				finally
				{
					R.Close();
				}
			}, "reading");
		}

		#endregion

		#region Values and rows

		/// <summary>
		/// Reads a Date/Time column. Returns false, with DateTime.MinValue, for a NULL date.
		/// </summary>
		public bool ReadDateTime(OleDbDataReader D, int Column, out DateTime T)
		{
			if (D.IsDBNull(Column))
			{
				T = DateTime.MinValue;
				return false;
			}
			T = D.GetDateTime(Column);
			return true;
		}

		/// <summary>
		/// A date as a Jet SQL literal (#2020-01-31 22:15:00#), or NULL when not valid.
		/// </summary>
		public string GetSqlDateTime(DateTime T, bool Valid)
		{
			if (!Valid)
				return "NULL";
			return "#" + T.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
		}

		/// <summary>
		/// The Sequence that follows the highest one among the rows of Table under the given
		/// parent (column Parent + "ID"); 1 for the first row.
		/// </summary>
		public short GetNextSequence(string Table, string Parent, int ParentID)
		{
			OleDbCommand Cmd = NewCommand();
			Cmd.CommandText = "SELECT Max(Sequence) FROM " + Table + " WHERE " + Parent + "ID = ?;";
			Cmd.Parameters.Add(Parent + "ID", OleDbType.Integer).Value = ParentID;
			object Max = SafeExecuteScalar(Cmd);
			if (Max == null || Max == DBNull.Value)
				return 1;
			return (short)(Convert.ToInt16(Max) + 1);
		}

		/// <summary>
		/// A reader on the row just inserted into Table on this connection. The caller closes it.
		/// </summary>
		public OleDbDataReader GetNewRow(string Table)
		{
			OleDbCommand Cmd = NewCommand();
			Cmd.CommandText = "SELECT * FROM " + Table + " WHERE ID = @@IDENTITY;";
			return SafeReadOneRow(Cmd);
		}

		/// <summary>
		/// Inserts a row with the given columns, the values bound in order, and returns a reader
		/// on it. The other columns take their defaults.
		/// </summary>
		private OleDbDataReader AddNewRow(string Table, string[] Columns, params object[] Values)
		{
			OleDbCommand Cmd = NewCommand();
			Cmd.CommandText = "INSERT INTO " + Table + " (" + string.Join(", ", Columns) + ") VALUES (" +
				string.Join(", ", Array.ConvertAll(Columns, C => "?")) + ");";
			for (int i = 0; i < Columns.Length; i++)
				Cmd.Parameters.AddWithValue(Columns[i], Values[i]);
			SafeExecuteNonQuery(Cmd);
			return GetNewRow(Table);
		}

		/// <summary>
		/// A new user with the given name and email.
		/// </summary>
		public User AddNewUser(string Name, string Email)
		{
			OleDbDataReader D = AddNewRow("User_", new string[] {"Name", "Email"}, Name, Email);
			User U = new User(D, this);
			D.Close();
			return U;
		}

		/// <summary>
		/// A new project of the user.
		/// </summary>
		public Project AddNewProject(int UserID, string Name)
		{
			OleDbDataReader D = AddNewRow("Project", new string[] {"UserID", "Name"}, UserID, Name);
			Project R = new Project(D, this);
			D.Close();
			return R;
		}

		/// <summary>
		/// A new plan of the project.
		/// </summary>
		public Plan AddNewPlan(int ProjectID, string Name)
		{
			OleDbDataReader D = AddNewRow("Plan", new string[] {"ProjectID", "Name"}, ProjectID, Name);
			Plan P = new Plan(D, this);
			D.Close();
			FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Plan, ChangeTypeValue.Addition, P.ID));
			return P;
		}

		/// <summary>
		/// A new, empty observation at the end of the plan's sequence.
		/// </summary>
		public Observation AddNewObservation(int PlanID)
		{
			OleDbDataReader D = AddNewRow("Observation", new string[] {"PlanID", "Sequence"},
				PlanID, GetNextSequence("Observation", "Plan", PlanID));
			Observation O = new Observation(D, this);
			D.Close();
			FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Observation, ChangeTypeValue.Addition, O.ID));
			return O;
		}

		/// <summary>
		/// A new, empty image set at the end of the observation's sequence.
		/// </summary>
		public Image AddNewImage(int ObservationID)
		{
			OleDbDataReader D = AddNewRow("Image_", new string[] {"ObservationID", "Sequence"},
				ObservationID, GetNextSequence("Image_", "Observation", ObservationID));
			Image I = new Image(D, this);
			D.Close();
			FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Image, ChangeTypeValue.Addition, I.ID));
			return I;
		}

		#endregion

		#region Events

		public void FireChangeEvent(ChangeEventArgs E)
		{
			if (ChangeEvent != null)
				ChangeEvent(this, E);
		}

		public void FirePlanCompletionEvent(ChangeEventArgs E)
		{
			if (PlanCompletionEvent != null)
				PlanCompletionEvent(this, E);
		}

		#endregion
	}
}
