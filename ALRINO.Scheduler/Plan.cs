/*
 * Each Plan object mirrors one row of the Plan table. The constructor and Refresh load every field
 * from a data reader by column position, and the properties change those fields only in memory
 * until Update or UpdateStatus writes them back. The Observation, count and Project properties
 * each run a stored procedure through the command taken from the Database. Each one sets the
 * command up, adds a PlanID or ProjectID parameter, then clears the parameters and returns the
 * command to Text. Duplicate, ExportXml and ImportXml copy a plan and its observations, and every
 * write raises a change event through the Database.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Globalization;
using System.Threading;
using System.Xml;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace ALRINO.Scheduler
{
	public class Plan
	{
		/// <summary>
		/// Values are cast to and from short when stored, so the member order is the stored number:
		/// Pending is 0, Running is 2, Disabled is 5.
		/// </summary>
		public enum StatusValue {Pending, Deferred, Running, Completed, Failed, Disabled};

		// Reference to parent database
		private Database m_DB;
		/// <summary>
		/// The command object taken from the Database. Every method here sets its type, text and
		/// parameters and clears the parameters afterwards, so two of these calls must not run on
		/// it at the same time.
		/// </summary>
		private OleDbCommand m_CMD;

		protected int m_ID;
		private int m_ProjectID;
		private string m_Name;
		private string m_Description;
		private short m_BasePriority;
		private double m_Priority;
		private bool m_BestEfforts;
		private short m_MonitorInterval;
		/// <summary>
		/// Each optional DateTime field is paired with a Valid flag. When the flag is false the
		/// date value is ignored: Update passes the flag to GetSqlDateTime, and ExportXml leaves
		/// the element out.
		/// </summary>
		private DateTime m_TimeStamp;
		private bool m_TimeStampValid;
		private int m_TimeSpan;
		private DateTime m_Earliest;
		private bool m_EarliestValid;
		private DateTime m_Latest;
		private bool m_LatestValid;
		private bool m_RunAtTime;
		private short m_RetryCount;
		private StatusValue m_Status;
		private DateTime m_StartTime;
		private bool m_StartTimeValid;
		private DateTime m_CompletionTime;
		private bool m_CompletionTimeValid;
		private string m_FailureReason;
		private DateTime m_DeferralExpires;
		private bool m_DeferralExpiresValid;
		private DateTime m_AllowExpires;
		private bool m_AllowExpiresValid;
		private bool m_Considered;

		/// <summary>
		/// Cleared by _load and by Update; otherwise it changes only through the Editing property.
		/// </summary>
		private bool m_Editing;
		
		// Constructor
		public Plan(OleDbDataReader D, Database DB)
		{
			m_DB = DB;
			m_CMD = m_DB.Command;

			// The reader must already be positioned on a row, because _load reads it without
			// advancing.
			_load(D);
		}

		// Destructor
		~Plan()
		{
			// Explicit dereferencing might help with table queries?
			m_CMD = null;
			m_DB = null;
		}

		/// <summary>
		/// Fields are read by ordinal 0 to 20, so any query that feeds this reader must return
		/// columns in exactly this order. That order differs from the field declarations:
		/// Considered is 17, AllowExpires 18, BestEfforts 19 and MonitorInterval 20. ReadDateTime
		/// reports whether the date column held a value.
		/// </summary>
		private void _load(OleDbDataReader D)
		{
			m_ID = D.GetInt32(0);
			m_ProjectID = D.GetInt32(1);
			m_Name = D.GetString(2);
			m_Description = D.GetString(3);
			m_BasePriority = D.GetInt16(4);
			m_Priority = D.GetDouble(5);
			m_TimeStampValid = m_DB.ReadDateTime(D, 6, out m_TimeStamp);
			m_TimeSpan = D.GetInt32(7);
			m_EarliestValid = m_DB.ReadDateTime(D, 8, out m_Earliest);
			m_LatestValid = m_DB.ReadDateTime(D, 9, out m_Latest);
			m_RunAtTime = D.GetBoolean(10);
			m_RetryCount = D.GetInt16(11);
			// The stored short maps straight onto the StatusValue order.
			m_Status = (StatusValue)D.GetInt16(12);
			m_StartTimeValid = m_DB.ReadDateTime(D, 13, out m_StartTime);
			m_CompletionTimeValid = m_DB.ReadDateTime(D, 14, out m_CompletionTime);
			m_FailureReason = D.GetString(15);
			m_DeferralExpiresValid = m_DB.ReadDateTime(D, 16, out m_DeferralExpires);
			m_Considered = D.GetBoolean(17);
			m_AllowExpiresValid = m_DB.ReadDateTime(D, 18, out m_AllowExpires);
			m_BestEfforts = D.GetBoolean(19);
			m_MonitorInterval = D.GetInt16(20);

			// Because Refresh also calls _load, reloading from the database clears the editing
			// mark as well.
			m_Editing = false;
		}

		// ID Property - Read-only
		public int ID
		{
			get
			{
				return m_ID;
			}
		}

		public int ProjectID
		{
			get
			{
				return m_ProjectID;
			}
		}

		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}

		public string Description
		{
			get
			{
				return m_Description;
			}
			set
			{
				m_Description = value;
			}
		}

		// BasePriority Property
		public short BasePriority
		{
			get
			{
				return m_BasePriority;
			}
			set
			{
				m_BasePriority = value;
			}
		}

		// Priority Property
		public double Priority
		{
			get
			{
				return m_Priority;
			}
			set
			{
				m_Priority = value;
			}
		}

		public bool BestEfforts
		{
			get
			{
				return m_BestEfforts;
			}
			set
			{
				m_BestEfforts = value;
			}
		}

		public short MonitorInterval
		{
			get
			{
				return m_MonitorInterval;
			}
			set
			{
				m_MonitorInterval = value;
			}
		}

		// TimeStamp Property
		public DateTime TimeStamp
		{
			get
			{
				return m_TimeStamp;
			}
			set
			{
				m_TimeStamp = value;
				// Assigning a date marks it valid. To clear it, set TimeStampValid to false; the
				// old date value stays in the field but is no longer written.
				m_TimeStampValid = true;
			}
		}

		/// <summary>
		/// The same pattern holds for Earliest, Latest, StartTime, CompletionTime, DeferralExpires
		/// and AllowExpires.
		/// </summary>
		public bool TimeStampValid
		{
			get
			{
				return m_TimeStampValid;
			}
			set
			{
				m_TimeStampValid = value;
			}
		}

		// TimeSpan Property
		public int TimeSpan
		{
			get
			{
				return m_TimeSpan;
			}
			set
			{
				m_TimeSpan = value;
			}
		}

		public DateTime Earliest
		{
			get
			{
				return m_Earliest;
			}
			set
			{
				m_Earliest = value;
				m_EarliestValid = true;
			}
		}

		public bool EarliestValid
		{
			get
			{
				return m_EarliestValid;
			}
			set
			{
				m_EarliestValid = value;
			}
		}

		public DateTime Latest
		{
			get
			{
				return m_Latest;
			}
			set
			{
				m_Latest = value;
				m_LatestValid = true;
			}
		}

		public bool LatestValid
		{
			get
			{
				return m_LatestValid;
			}
			set
			{
				m_LatestValid = value;
			}
		}

		public bool RunAtTime
		{
			get
			{
				return m_RunAtTime;
			}
			set
			{
				m_RunAtTime = value;
			}
		}

		public short RetryCount
		{
			get
			{
				return m_RetryCount;
			}

			set
			{
				m_RetryCount = value;
			}
		}

		public StatusValue Status
		{
			get
			{
				return m_Status;
			}
			set
			{
				m_Status = value;
			}
		}

		public DateTime StartTime
		{
			get
			{
				return m_StartTime;
			}
			set
			{
				m_StartTime = value;
				m_StartTimeValid = true;
			}
		}

		public bool StartTimeValid
		{
			get
			{
				return m_StartTimeValid;
			}
			set
			{
				m_StartTimeValid = value;
			}
		}

		public DateTime CompletionTime
		{
			get
			{
				return m_CompletionTime;
			}
			set
			{
				m_CompletionTime = value;
				m_CompletionTimeValid = true;
			}
		}

		public bool CompletionTimeValid
		{
			get
			{
				return m_CompletionTimeValid;
			}
			set
			{
				m_CompletionTimeValid = value;
			}
		}

		public string FailureReason
		{
			get
			{
				return m_FailureReason;
			}
			set
			{
				m_FailureReason = value;
			}
		}

		public DateTime DeferralExpires
		{
			get
			{
				return m_DeferralExpires;
			}
			set
			{
				m_DeferralExpires = value;
				m_DeferralExpiresValid = true;
			}
		}

		public bool DeferralExpiresValid
		{
			get
			{
				return m_DeferralExpiresValid;
			}
			set
			{
				m_DeferralExpiresValid = value;
			}
		}

		public DateTime AllowExpires
		{
			get
			{
				return m_AllowExpires;
			}
			set
			{
				m_AllowExpires = value;
				m_AllowExpiresValid = true;
			}
		}

		public bool AllowExpiresValid
		{
			get
			{
				return m_AllowExpiresValid;
			}
			set
			{
				m_AllowExpiresValid = value;
			}
		}

		public bool Considered
		{
			get
			{
				return m_Considered;
			}
			set
			{
				m_Considered = value;
			}
		}

		public bool Editing
		{
			get
			{
				return m_Editing;
			}
			set
			{
				m_Editing = value;
			}
		}

		/// <summary>
		/// Every get runs the query again and returns a new list, so a caller that loops over the
		/// result should keep the list instead of reading the property repeatedly.
		/// </summary>
		public ArrayList Observations
		{
			get
			{
				// Find observations for this Plan
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectObservationsForPlan";
				m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
				ArrayList L = m_DB.SafeReadListObservation(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				return L;
			}
		}

		public ArrayList RemainingObservations
		{
			get
			{
				// Find remaining observations for this Plan
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectRemainingObservationsForPlan";
				m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
				ArrayList L = m_DB.SafeReadListObservation(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				return L;
			}
		}

		public Observation FirstObservation
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectFirstObservation";
				m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
				Observation O = m_DB.SafeReadOptionalObservation(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				return O;
			}
		}

		/// <summary>
		/// Any exception from SafeExecuteScalar or from the cast to int gives 0. A null or DBNull
		/// result fails the cast and lands here, and the parameters are still cleared afterwards.
		/// </summary>
		public int FirstObservationSetCount
		{
			get
			{
				int Count;

				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectFirstObservationSetCount";
				m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
				try
				{
					Count = (int)m_DB.SafeExecuteScalar(m_CMD);
				}
				catch(Exception)
				{
					Count = 0;
				}
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				return Count;
			}
		}

		public Observation NextObservation
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectNextObservation";
				m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
				Observation O = m_DB.SafeReadOptionalObservation(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				return O;
			}
		}

		/// <summary>
		/// Unlike FirstObservationSetCount, this has no catch, so a failure in SafeExecuteScalar or
		/// in the cast reaches the caller.
		/// </summary>
		public int ObservationCount
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "CountObservationsForPlan";
				m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
				int C = (int)m_DB.SafeExecuteScalar(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				return C;
			}
		}

		/// <summary>
		/// A new Project is built on every get. The reader is closed right after the constructor,
		/// so Project must read everything it needs during construction.
		/// </summary>
		public Project Project
		{
			get
			{
				Project P;
				OleDbDataReader R;

				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectProjectByID";
				m_CMD.Parameters.Add("ProjectID", OleDbType.Integer).Value = m_ProjectID;
				R = m_DB.SafeReadOneRow(m_CMD);
				P = new Project(R, m_DB);
				R.Close();
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				return P;
			}
		}

		public override string ToString()
		{
			return m_Name;
		}

		/// <summary>
		/// Numbers, booleans and dates are joined directly into the SQL text, so the culture is
		/// switched to invariant first. For example, a Priority of 2.5 is written as 2.5 rather
		/// than 2,5, and booleans as True or False. The three text columns use ? placeholders.
		/// OleDb matches these by position, so the Add calls below must follow the order Name,
		/// Description, FailureReason.
		/// </summary>
		public void Update(bool SetDirty)
		{
			CultureInfo SaveCI;

			SaveCI = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			m_CMD.CommandType = CommandType.Text;
			m_CMD.CommandText = 
				"UPDATE Plan SET " + 
				"Name = ?, " +
				"Description = ?, " +
				"BasePriority = " + m_BasePriority + ", " +
				"Priority = " + m_Priority + ", " +"BestEfforts = " + m_BestEfforts + ", " +"MonitorInterval = " + m_MonitorInterval + ", " +
				"TimeStamp_ = " + m_DB.GetSqlDateTime(m_TimeStamp, m_TimeStampValid) + ", " +
				"TimeSpan = " + m_TimeSpan + ", " +
				"EarliestTime = " + m_DB.GetSqlDateTime(m_Earliest, m_EarliestValid) + ", " +
				"LatestTime = " + m_DB.GetSqlDateTime(m_Latest, m_LatestValid) + ", " +
				"RunAtTime = " + m_RunAtTime + ", " +
				"RetryCount = " + m_RetryCount + ", " +
				"Status = " + (short)m_Status + ", " +
				"StartTime = " + m_DB.GetSqlDateTime(m_StartTime, m_StartTimeValid) + ", " +
				"CompletionTime = " + m_DB.GetSqlDateTime(m_CompletionTime, m_CompletionTimeValid) + ", " +
				"FailureReason = ?, " +
				"DeferralExpires = " + m_DB.GetSqlDateTime(m_DeferralExpires, m_DeferralExpiresValid) + ", " +
				"AllowExpires = " + m_DB.GetSqlDateTime(m_AllowExpires, m_AllowExpiresValid) + ", " +
				"Dirty = " + SetDirty + ", " +
				"Considered = " + m_Considered + " WHERE ID=" + 
				m_ID + ";";
			// A null string is stored as an empty string.
			m_CMD.Parameters.Add("Name", OleDbType.VarWChar).Value = m_Name ?? "";
			m_CMD.Parameters.Add("Description", OleDbType.VarWChar).Value = m_Description ?? "";
			m_CMD.Parameters.Add("FailureReason", OleDbType.VarWChar).Value = m_FailureReason ?? "";
			// The culture is restored once the text is built; execution itself does not depend on
			// it.
			Thread.CurrentThread.CurrentCulture = SaveCI;
			m_DB.SafeExecuteNonQuery(m_CMD);
			m_CMD.Parameters.Clear();
			m_Editing = false;

			// A modification event is raised after every update, whatever the status.
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Plan,
				Database.ChangeTypeValue.Modification, this.ID));

			// A completion event is raised as well, but only when the status is Completed or
			// Failed.
			if ((m_Status == StatusValue.Completed) || (m_Status == StatusValue.Failed))
				m_DB.FirePlanCompletionEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Plan,
					Database.ChangeTypeValue.Modification, this.ID));
		}

		/// <summary>
		/// Writes only the status-related columns and always sets Dirty to True. It does not clear
		/// m_Editing, so changes to other fields stay unsaved until Update runs.
		/// </summary>
		public void UpdateStatus()
		{
			CultureInfo SaveCI;

			SaveCI = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			m_CMD.CommandType = CommandType.Text;
			m_CMD.CommandText = 
				"UPDATE Plan SET " +
				"Status = " + (short)m_Status + ", " +
				"FailureReason = ?, " +
				"DeferralExpires = " + m_DB.GetSqlDateTime(m_DeferralExpires, m_DeferralExpiresValid) + ", " +
				"AllowExpires = " + m_DB.GetSqlDateTime(m_AllowExpires, m_AllowExpiresValid) + ", " +
				"Dirty = True, " +
				"Considered = " + m_Considered + " WHERE ID=" + 
				m_ID + ";";
			m_CMD.Parameters.Add("FailureReason", OleDbType.VarWChar).Value = m_FailureReason ?? "";
			Thread.CurrentThread.CurrentCulture = SaveCI;
			m_DB.SafeExecuteNonQuery(m_CMD);
			m_CMD.Parameters.Clear();

			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Plan,
				Database.ChangeTypeValue.Modification, this.ID));

			if ((m_Status == StatusValue.Completed) || (m_Status == StatusValue.Failed))
				m_DB.FirePlanCompletionEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Plan,
					Database.ChangeTypeValue.Modification, this.ID));
		}

		/// <summary>
		/// The finally block closes the reader, clears the parameters and resets the command type
		/// even when _load throws partway through. In that case some fields may already hold new
		/// values.
		/// </summary>
		public void Refresh()
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectPlanByID";
			m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
			OleDbDataReader R = m_DB.SafeReadOneRow(m_CMD);
			try
			{
				_load(R);
			}
			finally
			{
				R.Close();
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;
			}
		}

		/// <summary>
		/// Copies into this plan's own project, which costs an extra query to load that Project.
		/// </summary>
		public Plan Duplicate()
		{
			return Duplicate(this.Project);
		}

		/// <summary>
		/// Takes the name without any " (n)" suffix and scans R.Plans for names starting with it.
		/// Example: this plan is "Survey (2)" and R holds "Survey", "Survey (2)" and "Survey
		/// extra". The core name is "Survey"; "Survey extra" and "Survey" count as 0 and "Survey
		/// (2)" as 2, so the copy becomes "Survey (3)". The regex needs whitespace before the
		/// parenthesis. If no plan name starts with the core name, the suffix stays -1 and the copy
		/// keeps the bare core name.
		/// </summary>
		[ComVisible(false)]
		public Plan Duplicate(Project R)
		{
			CultureInfo SaveCI;
			OleDbDataReader D;
			Plan NewPlan;
			Observation Obs;
			int DupSuffix = -1;
			Regex DupSuffixRegEx = new Regex(@"(.+)\s+\((\d+)\)$");
			Match DupSuffixMatch = DupSuffixRegEx.Match(Name);
			string CoreName = "";

			// Get the Core name without any duplication suffix
			if(DupSuffixMatch.Success)
			{
				// Parenthetical id included ... trim off any whitespace
				CoreName = DupSuffixMatch.Groups[1].Value.Trim();
			}
			else
			{
				// No parenthesis ... original plan name
				CoreName = Name;
			}

			// Find the highest duplication suffix assigned if any
			foreach(Plan P in R.Plans)
			{
				// StartsWith is a plain prefix test, so a longer name such as "Survey extra" also
				// raises the count to at least 0.
				if(P.Name.StartsWith(CoreName))
				{
					// Matches ... check these names for the highest duplication suffix
					DupSuffixMatch = DupSuffixRegEx.Match(P.Name);
					if(DupSuffixMatch.Success)
					{
						// Parenthetical id included
						DupSuffix = Math.Max(DupSuffix, int.Parse(DupSuffixMatch.Groups[2].Value));
					}
					else
					{
						// No parenthetical id ... original name gets id of 0
						DupSuffix = Math.Max(DupSuffix, 0);
					}
				}
			}

			// Create a new copy of the Plan in the current database
			string PlanName = CoreName;
			if(DupSuffix >= 0)
			{
				// Modify the plan name for easy identification
				PlanName += " (" + (DupSuffix + 1) + ")";
			}
			// The copy is inserted as Disabled, with TimeStamp_ set to the current UTC time.
			// Columns not listed, such as RetryCount, take whatever values the table supplies.
			SaveCI = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			m_CMD.CommandType = CommandType.Text;
			m_CMD.CommandText = 
				"INSERT INTO Plan (" +
				"ProjectID, Name, Description, BasePriority, Priority, " +
				"BestEfforts, MonitorInterval, TimeStamp_, " +
				"EarliestTime, LatestTime, RunAtTime, Status) VALUES (" + 
				R.ID + ",?,?," + m_BasePriority + "," + m_Priority + "," +
				m_BestEfforts + "," + m_MonitorInterval + "," + m_DB.GetSqlDateTime(DateTime.UtcNow, true) + "," +
				m_DB.GetSqlDateTime(m_Earliest, m_EarliestValid) + "," + m_DB.GetSqlDateTime(m_Latest, m_LatestValid) + "," + 
				m_RunAtTime + "," + (short)Plan.StatusValue.Disabled + ");";
			m_CMD.Parameters.Add("Name", OleDbType.VarWChar).Value = PlanName ?? "";
			m_CMD.Parameters.Add("Description", OleDbType.VarWChar).Value = m_Description ?? "";
			Thread.CurrentThread.CurrentCulture = SaveCI;
			m_DB.SafeExecuteNonQuery(m_CMD);
			m_CMD.Parameters.Clear();

			// Read back plan to get an ID for linking to observations
			D = m_DB.GetNewRow("Plan");
			NewPlan = new Plan(D, m_DB);
			D.Close();

			// Create a copy of each observation in the original plan
			foreach(Observation O in Observations)
			{
				// Each copy is linked to NewPlan and is also added to the source observation's
				// Images collection.
				Obs = O.Duplicate(NewPlan);
				O.Images.Add(Obs);
			}

			// Update plan to force calculations
			NewPlan.Update(true);

			// Send an event indicating an added Plan
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Plan,
				Database.ChangeTypeValue.Addition, NewPlan.ID));

			return NewPlan;
		}

		/// <summary>
		/// Under the invariant culture, numbers and the "s" date format (for example
		/// 2024-01-31T08:00:00) can be parsed back by ImportXml. Status is always written as
		/// Disabled, whatever the plan's real status. Priority is rounded to two decimals, so 1.234
		/// exports as 1.23. Empty Description and FailureReason are left out, and nested
		/// Observation elements follow the plain fields.
		/// </summary>
		public void ExportXml(XmlTextWriter X)
		{
			CultureInfo SaveCI;

			SaveCI = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			X.WriteStartElement("Plan");
			X.WriteElementString("Name", m_Name);
			// Description is trimmed, while FailureReason below is only tested trimmed and written
			// as it is.
			if(m_Description.Trim() != "")
				X.WriteElementString("Description", m_Description.Trim());
			X.WriteElementString("BasePriority", m_BasePriority.ToString());
			X.WriteElementString("Priority", m_Priority.ToString("0.00"));
			if(m_TimeStampValid)
				X.WriteElementString("TimeStamp", m_TimeStamp.ToString("s"));
			X.WriteElementString("TimeSpan", m_TimeSpan.ToString());
			if(m_EarliestValid)
				X.WriteElementString("EarliestTime", m_Earliest.ToString("s"));
			if(m_LatestValid)
				X.WriteElementString("LatestTime", m_Latest.ToString("s"));
			X.WriteElementString("RunAtTime", m_RunAtTime.ToString());
			X.WriteElementString("RetryCount", m_RetryCount.ToString());
			X.WriteElementString("Status", ((int)StatusValue.Disabled).ToString());
			if(m_StartTimeValid)
				X.WriteElementString("StartTime", m_StartTime.ToString("s"));
			if(m_CompletionTimeValid)
				X.WriteElementString("CompletionTime", m_CompletionTime.ToString("s"));
			if(m_FailureReason.Trim() != "")
				X.WriteElementString("FailureReason", m_FailureReason);
			if(m_DeferralExpiresValid)
				X.WriteElementString("DeferralExpires", m_DeferralExpires.ToString("s"));
			if(m_AllowExpiresValid)
				X.WriteElementString("AllowExpires", m_AllowExpires.ToString("s"));
			X.WriteElementString("BestEfforts", m_BestEfforts.ToString());
			X.WriteElementString("MonitorInterval", m_MonitorInterval.ToString());
			foreach(Observation O in Observations)
			{
				O.ExportXml(X);
			}
			X.WriteEndElement();
			Thread.CurrentThread.CurrentCulture = SaveCI;
		}
		/// <summary>
		/// The reader must sit on the &lt;Plan&gt; start tag. Elements are read until &lt;/Plan&gt;
		/// or the end of input, and values are written into this existing instance. Observations
		/// are created under m_ID, so this plan must already be in the database. Each Observation
		/// element hands the reader to Observation.ImportXml, which reads that whole subtree.
		/// </summary>
		public void ImportXml(XmlTextReader X)
		{
			CultureInfo SaveCI;
			Observation O;
			string E;
			string V;

			if((X.NodeType != XmlNodeType.Element) || (X.Name != "Plan"))
				throw new Exception("Import sync error - Node not <Plan>");
			SaveCI = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			try
			{
				while(true)
				{
					// Stopping at the end of input still falls through to the final status reset
					// and Update.
					if(!X.Read()) break;	// Read the XML
					if((X.NodeType == XmlNodeType.EndElement) && (X.Name == "Plan"))
						break;
					// Process current XML Node
					if(X.Name == "Observation")
					{
						O = m_DB.AddNewObservation(m_ID);
						O.ImportXml(X);
					}
					else
					{
						E = X.Name;
						// Assumes each simple element is start tag, text and end tag, or one empty
						// element such as <Name />, which reads as "".
						bool Empty = X.IsEmptyElement;
						if(!Empty && !X.Read()) break;
						V = Empty ? "" : X.Value;
						// After the second Read the reader is on the element's end tag, and the
						// loop's next Read moves past it. Element names not in the switch, Status
						// among them, are read and ignored, and any field with no element keeps
						// its current value.
						if(!Empty && !X.Read()) break;
						switch(E)
						{
							case "Name": m_Name = V; break;
							case "Description": m_Description = V; break;
							case "BasePriority": m_BasePriority = short.Parse(V); break;
							case "Priority": m_Priority = double.Parse(V); break;
							case "BestEfforts": m_BestEfforts = bool.Parse(V); break;
							case "MonitorInterval": m_MonitorInterval = short.Parse(V); break;
							case "TimeStamp": m_TimeStamp = DateTime.Parse(V); m_TimeStampValid = true; break;
							case "TimeSpan": m_TimeSpan = int.Parse(V); break;
							case "EarliestTime": m_Earliest = DateTime.Parse(V); m_EarliestValid = true; break;
							case "LatestTime": m_Latest = DateTime.Parse(V); m_LatestValid = true; break;
							case "RunAtTime": m_RunAtTime = bool.Parse(V); break;
							case "RetryCount": m_RetryCount = short.Parse(V); break;
							case "StartTime": m_StartTime = DateTime.Parse(V); m_StartTimeValid = true; break;
							case "CompletionTime": m_CompletionTime = DateTime.Parse(V); m_CompletionTimeValid = true; break;
							case "FailureReason": m_FailureReason = V; break;
							case "DeferralExpires": m_DeferralExpires = DateTime.Parse(V); m_DeferralExpiresValid = true; break;
							case "AllowExpires": m_AllowExpires = DateTime.Parse(V); m_AllowExpiresValid = true; break;
						}
					}
				}
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = SaveCI;
			}
			// Because the status is Disabled, the Update below raises only the modification event,
			// never the completion event.
			m_Status = StatusValue.Disabled;	//	Insure that no imported plan begins running immediately
			Update(true);	//	Calculate plan status
		}

		/// <summary>
		/// The stored procedure changes the row directly. Refresh then reloads every field from the
		/// database, so any unsaved in-memory edits on this object are lost.
		/// </summary>
		public void Disable()
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SetPlanDisabledByID";
			m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
			m_DB.SafeExecuteNonQuery(m_CMD);
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;

			// Refresh this instance of the plan
			Refresh();

			// Send a notification event of the modification to the plan
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Plan,
				Database.ChangeTypeValue.Modification, this.ID));
		}
		/// <summary>
		/// Works the same way as Disable, but sets the row to pending. It also reloads every field,
		/// replacing unsaved edits.
		/// </summary>
		public void Resubmit()
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SetPlanPendingByID";
			m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
			m_DB.SafeExecuteNonQuery(m_CMD);
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;

			// Refresh this instance of the plan
			Refresh();

			// Send a notification event of the modification to the plan
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Plan,
				Database.ChangeTypeValue.Modification, this.ID));
		}
	}
}
