using System;
using System.Xml;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Runtime.InteropServices;

namespace ALRINO.Scheduler {
	// Observation object Encapsulates the Observation table
    public class Observation  {
        /// <summary>
        /// Status is stored in the database and in exports as its integer value (Pending=0 through
        /// Disabled=5), so reordering or inserting members changes the meaning of rows already
        /// saved.
        /// </summary>
        public enum StatusValue { Pending, Running, Completed, Failed, Vetoed, Disabled }

        private Database m_DB;
		private OleDbCommand m_CMD;
        private int m_ID;                                 // observation ID
        private int m_PlanID;                             // plan of this observation
        private string m_Name;                            // observation name
        private string m_Type;                            // observation type
        private string m_Description;                     // observation description
        private short m_Sequence;                         // observation sequence number 
		private bool m_ImmediatelyAfterPrevious;          // will this image immediately follow execution of
        //   the previous image scheduled
        private int m_TimeFromPrevious;                   // minimum time between the end of the
        //   previous observation and the beginning of this one
        private int m_TimingTolerance;                    // permitted time difference between previous observation
        //   prior to this one
        private	int m_EstimatedTime;                      // Estimated times for script
        private	DateTime m_Earliest;                      // earliest time acceptable for command execution
        private	bool m_EarliestValid;                     // useability indicator for Earliest field
        private	DateTime m_Latest;                        // latest time acceptable for command execution
        private	bool m_LatestValid;                       // useability indicator for Latest field
	    private	StatusValue m_Status;                     // execution status
        private	DateTime m_StartTime;                     // time observation execution was started
        private	bool m_StartTimeValid;                    // useability indicator for StartTime field
        private	DateTime m_CompletionTime;                // time observation execution was finished
        private	bool m_CompletionTimeValid;               // useability indicator for CompletionTime field
        private	string m_FailureReason;                   // if unable to run, reason why
        private double m_RA;                              // right ascension 
        private double m_Dec;                             // declination
        private double m_PA;                              // position angle
        private string m_Elements;                        // if moving target, this is an ephemeris string accepted by xephem
        private string m_Planet;                          // if planet, this is the planet name used by xephem
        private bool m_OrbitalTracking;                   // should this observation track with camera's orbital tracking setting
        private bool m_FlatField;                         // should this observation track the sun with camera's orbital tracking setting
        private bool m_AutoFocus;                         // should this observation run the auto-focus procedure before starting
		private int m_SetCount;                           // total number of image sets to perform
		private int m_SetsCompleted;                      // number of image sets completed
        private bool m_AcquireNow;                        // This observations telescopes are to dome to this position immediately irrespective of given constraints
        private string m_lastSequencerLog;				// the log of the last run (error statement)

        private	bool m_Editing;                           // flag to indicate ui has user lock on field

		private Constraint[] m_Constraints;               // list of attached constraints

        public Observation(OleDbDataReader D, Database DB) {
            m_DB=DB;
            m_CMD=m_DB.Command;
            _load(D);
        }
        ~Observation() {
			m_CMD=null;
            m_DB=null;
        }

        /// <summary>
        /// Column ordinals 0 to 27 are fixed and must match the column order returned by
        /// SelectObservationByID and by the new-row query used in Duplicate; adding a column means
        /// shifting every index after it.
        /// </summary>
        private void _load(OleDbDataReader D) { // load object
            m_ID = D.GetInt32(0);
            m_PlanID = D.GetInt32(1);
            m_Name = D.GetString(2);
            m_Type = D.GetString(3);
            m_Description = D.GetString(4);
            m_Sequence = D.GetInt16(5);
            m_ImmediatelyAfterPrevious = D.GetBoolean(6);
            m_TimeFromPrevious = D.GetInt32(7);
            m_TimingTolerance = D.GetInt32(8);
            m_EstimatedTime    = D.GetInt32(9);
            // ReadDateTime reports whether the column held a usable date, and that result becomes
            // the matching Valid flag, so a missing date loads as Valid=false rather than
            // throwing.
            m_EarliestValid=m_DB.ReadDateTime(D,10,out m_Earliest);
            m_LatestValid=m_DB.ReadDateTime(D,11,out m_Latest);
            m_Status=(StatusValue)D.GetInt16(12);
            m_StartTimeValid=m_DB.ReadDateTime(D,13,out m_StartTime);
            m_CompletionTimeValid=m_DB.ReadDateTime(D,14,out m_CompletionTime);
            m_FailureReason=D.GetString(15);
            m_RA=D.GetDouble(16);
            m_Dec=D.GetDouble(17);
            m_PA=D.GetDouble(18);
            m_Elements=D.GetString(19);
            m_Planet=D.GetString(20);
            m_OrbitalTracking=D.GetBoolean(21);
            m_FlatField=D.GetBoolean(22);
            m_AutoFocus=D.GetBoolean(23);
            m_SetCount=D.GetInt32(24);
            m_SetsCompleted=D.GetInt32(25);
			// Added the following two lines to keep the sequencer log current
			m_lastSequencerLog = D.GetString(26);
			// The log is trimmed on load so that comparisons against an empty string in ExportXml
			// see whitespace-only logs as empty.
			m_lastSequencerLog = m_lastSequencerLog.Trim();
            m_AcquireNow=D.GetBoolean(27);
            m_Editing=false;
            // Dropping the cached constraints forces the next access to rebuild them for the
            // freshly loaded row.
            m_Constraints=null;
        }

		/// <summary>
		/// this instances Observation id
		/// </summary>
		public int ID {
            get {return m_ID;}
        }
		/// <summary>
		/// the PlanID that this instance is a part of
		/// </summary>
		public int PlanID {
            get {return m_PlanID;}
        }
		/// <summary>
		/// human readable name for this observation
		/// </summary>
		public string Name {
            get {return m_Name;}
            set {m_Name=value;}
        }
		/// <summary>
		/// type of target associated with this observation.  Values are determined by the strings stored within the data base.  Consult GMOnlineMigrationTool or ObservationEditor for specifics
		/// </summary>
		public string Type {
            get {return m_Type;}
            set {m_Type=value;}
        }
		/// <summary>
		/// a free text description of this observation usually used for notes about who, when, and what should be done during the observation
		/// </summary>
		public string Description {
            get {return m_Description;}
            set {m_Description=value;}
        }
		/// <summary>
		/// I30 sequence that this observation is a part of
		/// </summary>
		public short Sequence {
            get {return m_Sequence;}
            set {m_Sequence=value;}
        }
		/// <summary>
		/// is there a need for this observation to be immediately after the previous?  Can be used as a flag in a sequencer.
		/// </summary>
		public bool ImmediatelyAfterPrevious {
            get {return m_ImmediatelyAfterPrevious;}
            set {m_ImmediatelyAfterPrevious=value;}
        }
		/// <summary>
		/// Amount of time in seconds between the start of the previous observation and this one.  Note that this not the constraint written in  I30 "Observation.I30" file which is an exact time specification.  Instead this is a "minimum time between constraint" - so time between observation start time = (observation 1y estimated execution time + observation 1 cool down time + observation 2 time from previous) 
		/// </summary>
		public int TimeFromPrevious {
            get {return m_TimeFromPrevious;}
            set {m_TimeFromPrevious=value;}
        }
		/// <summary>
		/// In seconds, the amount of time before or after the time from previous that the observation must/can be exectued.  This is used in conjunction with "ImmediatetlyAfterPrevious" to make sure that the current observation falls within the "time from previous"-"tollerance", "time from previous"+"tollerance" range.  
		/// </summary>
		public int TimingTolerance {
            get {return m_TimingTolerance;}
            set {m_TimingTolerance=value;}
        }
		/// <summary>
		/// this is the estimated time needed to complete the observation.  it is used to help calculate the amount of time that will pase between observations
		/// </summary>
		public int EstimatedTime {
            get {return m_EstimatedTime;}
            set {m_EstimatedTime=value;}
        }
		/// <summary>
		/// if there is an absolute constraint for the earliest time this observation can begin, it can be stored here
		/// </summary>
		public DateTime Earliest {
            get {return m_Earliest;}
            set {
                    m_Earliest=value;
                    // Assigning a time marks it valid; to remove the limit, set EarliestValid to
                    // false, since the stored time is kept but ignored.
                    m_EarliestValid=true;
                }
        }
		/// <summary>
		/// check to see if Earliest has a value.  There can be no constraints for the earliest the observation can run.
		/// </summary>
        public bool EarliestValid {
            get {return m_EarliestValid;}
            set {m_EarliestValid=value;}
        }
		/// <summary>
		/// if there is an absolute constraint for the latest time this observation can end, it can be stored here
		/// </summary>
		public DateTime Latest {
            get {return m_Latest;}
            set {
                    m_Latest=value;
                    // Assigning a time marks it valid; clear LatestValid to drop the limit.
                    m_LatestValid=true;
                }
        }
		/// <summary>
		/// check to see if Latest has a value.  There can be no constraints for the latest the observation should end.
		/// </summary>
        public bool LatestValid {
            get {return m_LatestValid;}
            set {m_LatestValid=value;}
        }
		/// <summary>
		/// Obs status or phase {pending, running, completed, failed}.  When new, it will be in pending, and through the course of scripting and scheduling it will be moved to some other phase to indicate the level of execution.
		/// </summary>
        public StatusValue Status {
            get {return m_Status;}
            set {m_Status=value;}
        }
		/// <summary>
		/// this is only stored if the status is running or completed
		/// </summary>
		public DateTime StartTime {
            get {return m_StartTime;}
            set {
                m_StartTime=value;
                m_StartTimeValid=true;
            }
        }
        public bool StartTimeValid {
            get {return m_StartTimeValid;}
            set {m_StartTimeValid=value;}
        }
		/// <summary>
		/// only stored if the status of the observation is completed or failed
		/// </summary>
        public DateTime CompletionTime {
            get {return m_CompletionTime;}
            set {
                m_CompletionTime=value;
                m_CompletionTimeValid=true;
            }
        }
        public bool CompletionTimeValid {
            get {return m_CompletionTimeValid;}
            set {m_CompletionTimeValid=value;}
        }
		/// <summary>
		/// this field is only used when the status is failed.  It is the error that was produced when the obs failed and the seqeuncer did not fail (the network went down).
		/// </summary>
        public string FailureReason {
            get {return m_FailureReason;}
            set {m_FailureReason=value;}
        }
		/// <summary>
		/// For targeting, but astrometry, on the sky, or planets, this is the right ascencion of the target
		/// </summary>
        public double RA {
            get {return m_RA;}
            set {m_RA=value;}
        }
		/// <summary>
		/// For targeting, but astrometry, on the sky, or planets, this is the declination of the target
		/// </summary>
        public double Dec {
            get {return m_Dec;}
            set {m_Dec=value;}
        }
		/// <summary>
		/// The position angle of the rotator at the time of the acquisition.  Note that the actual position angle of the image will vary based on the direction of motion paralactic to the target.  This is only used for acquisition.
		/// </summary>
        public double PA {
            get {return m_PA;}
            set {m_PA=value;}
        }
		/// <summary>
		/// When acquiring an orbital target, this field provides an acquisition for services like jpl horizons or xephyr. (see: http://en.wikipedia.org/wiki/Orbital_Elements).  These orbital alements are used to acquire the target in the field and provide drift acquim tracking of the target during the image sets.  Note that recomputing an observation / plan on a set schecule will use the tracking prediction table supplied by horizons instead of this string
		/// </summary>
        public string Elements {
            get {return m_Elements;}
            set {m_Elements=value;}
        }
		/// <summary>
		/// when acquiring a planet, this field is used to determine the target planet.  This mus t match a list provide by XEphem.
		/// </summary>
        public string Planet {
            get {return m_Planet;}
            set {m_Planet=value;}
        }
		/// <summary>
		/// boolean to determine if the flat field target needed to be acquired as a part of this observation.
		/// </summary>
        public bool FlatField {
            get {return m_FlatField;}
            set {m_FlatField=value;}
        }
		/// <summary>
		/// boolean to determine if orbital tracking is to be performed in between image sets.  This flag controles if the orbital drift is recaculated for small moving objects.
		/// </summary>
        public bool OrbitalTracking {
            get {return m_OrbitalTracking;}
            set {m_OrbitalTracking=value;}
        }
		/// <summary>
		/// boolean for if a set should perform autofocus as a part of the sequence.  the autofocus portion is performed after metrology but before the first image.
		/// </summary>
        public bool AutoFocus {
            get {return m_AutoFocus;}
            set {m_AutoFocus=value;}
        }
        /// <summary>
        /// Indicates that this observation must be acquired instantly
        /// </summary>
        public bool AcquireNow {
            get {return m_AcquireNow;}
            set {m_AcquireNow=value;}
        }
		/// <summary>
		/// this is the number of image sets that are to be performed during this observation
		/// </summary>
		public int SetCount {
            get {return m_SetCount;}
            set {m_SetCount=value;}
        }
		/// <summary>
		/// this field is used after the telescope aquires the target for the first time, it is used to keep track so that the observation can not be re-computer before it has been completed.
		/// </summary>
		public int SetsCompleted {
            get {return m_SetsCompleted;}
            set {m_SetsCompleted=value;}
        }
		/// <summary>
		/// this is the log that was produce by the sequencer when the run was last attempted.
		/// </summary>
		public string LastSequencerLog
		{
			get {return m_lastSequencerLog.Trim();}
			set {m_lastSequencerLog = value.Trim();}
		}

		/// <summary>
		/// this is a semaphore that keeps two users fromm modifying the same field at the sametime
		/// </summary>
        public bool Editing {
            get {return m_Editing;}
            set {m_Editing=value;}
        }
		
		/// <summary>
		/// this is a generation of all of the constraints that were translated from I30.  Index into these constraints like: "myObservation.Constraints.Fast" and an object is returned.  From the object, you can determine if the constraint is active, and what values are attached to this constraint.
		/// </summary>
		public ConstraintIndexer Constraints {
            get {
                    // Constraints are built lazily, once, with one entry per constraint known to
                    // the database; the same cached array is shared with ConstraintArray and
                    // GetConstraint until Refresh resets it.
                    if (m_Constraints==null) {
                        // Constraints, ConstraintArray and GetConstraint each carry this same
                        // build step, so a change to how constraints are created has to be made in
                        // all three.
                        m_Constraints=new Constraint[m_DB.NumConstraints];
						for (int i=0;i<m_DB.NumConstraints;i++)
						{
                            m_Constraints[i]=new Constraint(i,this,m_DB);
                        }
                    }
                    return new ConstraintIndexer(m_Constraints);
                }
        }
		/// <summary>
		/// get an array of constraints instead of resolving a constraint by an indexer
		/// </summary>
		public Constraint[] ConstraintArray {
            get {
                    if (m_Constraints==null) {
                        m_Constraints=new Constraint[m_DB.NumConstraints];
						for (int i=0;i<m_DB.NumConstraints;i++)
						{
                            m_Constraints[i]=new Constraint(i,this,m_DB);
                        }
                    }
				return m_Constraints;
            }
        }
		/// <summary>
		/// access a constraint by an integer inde into the set of constraints
		/// </summary>
        public Constraint GetConstraint(int Index) {
            if (m_Constraints==null) {
                m_Constraints=new Constraint[m_DB.NumConstraints];
				for (int i=0;i<m_DB.NumConstraints;i++)
				{
                    m_Constraints[i]=new Constraint(i,this,m_DB);
                }
            }
			// Index must lie between 0 and NumConstraints - 1, or the array access throws.
			return m_Constraints[Index];
        }
		/// <summary>
		/// a list of image sets, one set for each filter, that take place durring an individual observation
		/// </summary>
        public ArrayList Images {
            get {
					// Every query here borrows the database's shared command, so parameters are
					// cleared and CommandType is set back to Text afterwards, leaving it ready for
					// the next caller.
					m_CMD.CommandType=CommandType.StoredProcedure;
					m_CMD.CommandText="SelectImagesByObservationID";
					m_CMD.Parameters.Add("ObservationID",OleDbType.Integer).Value=m_ID;
					// Each read of Images queries the database again and returns a new list, so
					// adding to the returned list does not store anything.
					ArrayList	R=m_DB.SafeReadListImage(m_CMD);
					m_CMD.Parameters.Clear();
					m_CMD.CommandType=CommandType.Text;
					return R;
                }
        }
        
        public Image RunningImage {
            get {
					m_CMD.CommandType=CommandType.StoredProcedure;
					m_CMD.CommandText="SelectRunningImageByObservationID";
					m_CMD.Parameters.Add("ObservationID",OleDbType.Integer).Value=m_ID;
					// Returns null when no image of this observation is running.
					Image R=m_DB.SafeReadOptionalImage(m_CMD);
					m_CMD.Parameters.Clear();
					m_CMD.CommandType=CommandType.Text;
					return R;
                }
        }

        public int TotalImageTime {
            get {
					m_CMD.CommandType=CommandType.StoredProcedure;
					m_CMD.CommandText="SelectTotalImageTimeByObservationID";
					m_CMD.Parameters.Add("ObservationID",OleDbType.Integer).Value=m_ID;
					// The stored procedure gives the image time of one set; the total scales it by
					// SetCount, e.g. 300 s per set with 4 sets gives 1200 s.
					int R=Convert.ToInt32(m_DB.SafeExecuteScalar(m_CMD));
					m_CMD.Parameters.Clear();
					m_CMD.CommandType=CommandType.Text;
                    return R*m_SetCount;
                }
        }

        public int CompletedImageTime {
            get {
					m_CMD.CommandType=CommandType.StoredProcedure;
					m_CMD.CommandText="SelectTotalImageTimeByObservationID";
					m_CMD.Parameters.Add("ObservationID",OleDbType.Integer).Value=m_ID;
					// Same per-set time as TotalImageTime, scaled by sets done, e.g. 300 s per set
					// after 2 of 4 sets gives 600 s.
					int R=Convert.ToInt32(m_DB.SafeExecuteScalar(m_CMD));
					m_CMD.Parameters.Clear();
					m_CMD.CommandType=CommandType.Text;
                    return R*m_SetsCompleted;
                }
        }

		/// <summary>
		/// indexer into the database to get the plan that is the "parent" to this observation
		/// </summary>
        public Plan Plan {
            get {
					m_CMD.CommandType=CommandType.StoredProcedure;
					m_CMD.CommandText="SelectPlanByID";
					m_CMD.Parameters.Add("PlanID",OleDbType.Integer).Value=m_PlanID;
					OleDbDataReader R=m_DB.SafeReadOneRow(m_CMD);
                    // The Plan is built from the reader before the reader is closed, so the
                    // constructor must finish reading the row here.
                    Plan P=new Plan(R,m_DB);
                    R.Close();
					m_CMD.Parameters.Clear();
					m_CMD.CommandType=CommandType.Text;
					return P;
                }
        }

		/// <summary>
		/// if the observation following this one is withing 30 seconds of this one, this will return the next
		/// </summary>
        public Observation NextImmediate {
            get {
					m_CMD.CommandType=CommandType.StoredProcedure;
					m_CMD.CommandText="SelectNextImmediateObservation";
					m_CMD.Parameters.Add("PlanID",OleDbType.Integer).Value=m_PlanID;
					m_CMD.Parameters.Add("Sequence",OleDbType.Integer).Value=m_Sequence;
					Observation R=m_DB.SafeReadOptionalObservation(m_CMD);
					m_CMD.Parameters.Clear();
					m_CMD.CommandType=CommandType.Text;
                    return R;
                }
        }
		/// <summary>
		/// if this observation is to run immediately after the previous one, this will return the previous observation.
		/// </summary>
		public Observation PreviousImmediate {
            get {
                    // Returns null without querying when this observation is not flagged to follow
                    // the previous one.
                    if (!m_ImmediatelyAfterPrevious) return null;
					m_CMD.CommandType=CommandType.StoredProcedure;
					m_CMD.CommandText="SelectPreviousObservation";
					m_CMD.Parameters.Add("PlanID",OleDbType.Integer).Value=m_PlanID;
					m_CMD.Parameters.Add("Sequence",OleDbType.Integer).Value=m_Sequence;
					Observation R=m_DB.SafeReadOptionalObservation(m_CMD);
					m_CMD.Parameters.Clear();
					m_CMD.CommandType=CommandType.Text;
					return R;
                }
        }
        
        public override string ToString() {
            return m_Name;
        }
		/// <summary>
		/// committs the instance, updateing the database
		/// </summary>
        public void Update(bool SetDirty) {

            // we need to make sure the time conversion is set to the default ','
            System.Globalization.CultureInfo oldCI=System.Threading.Thread.CurrentThread.CurrentCulture;
            // The SQL below embeds doubles and booleans as text, so the invariant culture is used
            // while building it to get '.' decimals (e.g. 12.5, not 12,5) whatever the user's
            // locale.
            System.Threading.Thread.CurrentThread.CurrentCulture=System.Globalization.CultureInfo.InvariantCulture;

			m_CMD.CommandType=CommandType.Text;
            // Booleans concatenate as True or False and numbers are written inline; only the
            // free-text fields go through '?' placeholders.
            m_CMD.CommandText=
                "UPDATE Observation SET "+
                "Name = ?, "+
                "Type = ?, "+
                "Description = ?, "+
                "Sequence = "+m_Sequence+", "+
                "ImmediatelyAfterPrevious = "+m_ImmediatelyAfterPrevious+", "+
                "TimeFromPrevious = "+m_TimeFromPrevious+", "+
                "TimingTolerance = "+m_TimingTolerance+", "+
                "EstimatedTime = "+m_EstimatedTime+", "+
                "EarliestTime = "+m_DB.GetSqlDateTime(m_Earliest,m_EarliestValid)+", "+
                "LatestTime = "+m_DB.GetSqlDateTime(m_Latest,m_LatestValid)+", "+
                "Status = "+(short)m_Status+", "+
                "StartTime = "+m_DB.GetSqlDateTime(m_StartTime,m_StartTimeValid)+", "+
                "CompletionTime = "+m_DB.GetSqlDateTime(m_CompletionTime,m_CompletionTimeValid)+", "+
                "FailureReason = ?, "+
                "RightAscension = "+m_RA+", "+
                "Declination = "+m_Dec+", "+
                "PositionAngle = "+m_PA+", "+
                "OrbitalElements = ?, "+
                "Planet = ?, "+
                "FlatField = "+m_FlatField+", "+
                "OrbitalTracking = "+m_OrbitalTracking+", "+
                "AutoFocus = "+m_AutoFocus+", "+
                "SetCount = "+m_SetCount+", "+
                "SetsCompleted = "+m_SetsCompleted+", "+
				"LastSequencerLog = ?, "+
                "AcquireNow = "+m_AcquireNow+", "+
                "Dirty = "+SetDirty+
                " WHERE ID="+m_ID+";";
            // OLE DB placeholders are positional, so these Add calls must stay in the same order
            // as the '?' marks in the SQL: Name, Type, Description, FailureReason,
            // OrbitalElements, Planet, LastSequencerLog.
            m_CMD.Parameters.Add("Name",OleDbType.VarWChar).Value=m_Name ?? "";
            m_CMD.Parameters.Add("Type",OleDbType.VarWChar).Value=m_Type ?? "";
            m_CMD.Parameters.Add("Description",OleDbType.VarWChar).Value=m_Description ?? "";
            m_CMD.Parameters.Add("FailureReason",OleDbType.VarWChar).Value=m_FailureReason ?? "";
            m_CMD.Parameters.Add("OrbitalElements",OleDbType.VarWChar).Value=m_Elements ?? "";
            m_CMD.Parameters.Add("Planet",OleDbType.VarWChar).Value=m_Planet ?? "";
            // A null string field is stored as an empty string rather than as a database null.
            m_CMD.Parameters.Add("LastSequencerLog",OleDbType.VarWChar).Value=m_lastSequencerLog.Trim();
            // commit the query
            System.Threading.Thread.CurrentThread.CurrentCulture=oldCI;
            try {
                m_DB.SafeExecuteNonQuery(m_CMD);
            }
            finally {
                // Parameters are cleared even when the execute throws, so the shared command never
                // keeps stale placeholders.
                m_CMD.Parameters.Clear();
            }
            // update constraints
            foreach (Constraint C in ConstraintArray) {
                // Constraints are saved only after the row itself, and through ConstraintArray, so
                // they are built from the database first if they were never read.
                C.Update();
            }
            m_Editing=false;
            // Listeners are told about the change only after the row and its constraints are
            // written.
            m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Observation, Database.ChangeTypeValue.Modification, ID));
        }
        /// <summary>
        /// Writes only the fields the sequencer changes while running, always marks the row dirty,
        /// and leaves the Editing flag and constraints untouched.
        /// </summary>
        public void UpdateStatus() {
            // we need to make sure the time conversion is set to the default ','
            System.Globalization.CultureInfo oldCI=System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture=System.Globalization.CultureInfo.InvariantCulture;

			m_CMD.CommandType=CommandType.Text;
			m_CMD.CommandText="UPDATE Observation SET "+
                "Status = "+(short)m_Status+", "+
                "SetsCompleted = "+m_SetsCompleted+", "+
                "AcquireNow = "+m_AcquireNow+", "+
                "FailureReason = ?, "+
                "Dirty = True WHERE ID="+m_ID+";";
            // The single '?' in the SQL is FailureReason.
            m_CMD.Parameters.Add("FailureReason",OleDbType.VarWChar).Value=m_FailureReason ?? "";
            // commit the query
            System.Threading.Thread.CurrentThread.CurrentCulture=oldCI;
            try {
                m_DB.SafeExecuteNonQuery(m_CMD);
            }
            finally {
                m_CMD.Parameters.Clear();
            }
            m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Observation, Database.ChangeTypeValue.Modification, ID));
        }
		/// <summary>
		/// refresh state within the instance from the database (overwetting what has been updated locally).
		/// </summary>
		public void Refresh() {
			m_CMD.CommandType=CommandType.StoredProcedure;
			m_CMD.CommandText="SelectObservationByID";
			m_CMD.Parameters.Add("ObservationID",OleDbType.Integer).Value=m_ID;
			OleDbDataReader D=m_DB.SafeReadOneRow(m_CMD);
			try {
				// Any unsaved local edits are overwritten by the stored row.
				_load(D);
			} finally {
				D.Close();
				m_CMD.Parameters.Clear();
				m_CMD.CommandType=CommandType.Text;
			}
            m_Constraints=null;
		}

        public Observation Duplicate() { // make a copy of ourselves
			// Duplicates into this observation's own plan, which costs one extra query to load
			// that plan.
			return Duplicate(Plan);
        }
        [ComVisible(false)]
        public Observation Duplicate(Plan P) {
            // Matches names ending in a number in brackets, e.g. "M31 (2)" gives base "M31" and
            // number 2.
            Regex matchPattern=new Regex(@"(.+)\s+\((\d+)\)$");
            Match matchResult;
            matchResult=matchPattern.Match(Name);
            string BaseName="";
            if (matchResult.Success) {
                BaseName=matchResult.Groups[1].Value.Trim();
            }
            else {
                BaseName=Name;
            }
            // -1 means no observation in the target plan shares the base name, so the copy keeps
            // that base name unchanged.
            int HighestNumericalSuffix=-1;
            foreach (Observation O in P.Observations) {
                // Any name starting with the base counts: one without a bracketed number counts as
                // 0, so "M31" alone makes the copy "M31 (1)", and "M31" with "M31 (5)" makes it
                // "M31 (6)".
                if (O.Name.StartsWith(BaseName)) {
                    matchResult=matchPattern.Match(O.Name);
                    if (matchResult.Success) {
                        HighestNumericalSuffix=Math.Max(HighestNumericalSuffix,int.Parse(matchResult.Groups[2].Value));
                    }
                    else {
                        HighestNumericalSuffix=Math.Max(HighestNumericalSuffix,0);
                    }
                }
            }
            string NewName;
            if (HighestNumericalSuffix < 0) {
                NewName = BaseName;
            }
            else {
                // The new name is one past the highest number found in the target plan.
                NewName = BaseName+" ("+(HighestNumericalSuffix+1)+")";
            }
            // we need to make sure the time format is the database acceptable format.
            System.Globalization.CultureInfo oldCI=System.Threading.Thread.CurrentThread.CurrentCulture;
            // Invariant culture keeps RA, Dec and PA written with '.' decimals in the INSERT text.
            System.Threading.Thread.CurrentThread.CurrentCulture=System.Globalization.CultureInfo.InvariantCulture;
			m_CMD.CommandType=CommandType.Text;
			// The copy goes to the end of the target plan's sequence and always starts Disabled;
			// times, status history, completed sets, log and AcquireNow are not copied.
			m_CMD.CommandText="INSERT INTO Observation (PlanID, Sequence, Name, Description, Type, ImmediatelyAfterPrevious, TimeFromPrevious, TimingTolerance, RightAscension, Declination, PositionAngle, OrbitalElements, Planet, OrbitalTracking, FlatField, AutoFocus, SetCount, Status)"+
				" VALUES ("+P.ID+","+m_DB.GetNextSequence("Observation","Plan",P.ID)+",?,?,?,"+m_ImmediatelyAfterPrevious+","+m_TimeFromPrevious+","+m_TimingTolerance+","+m_RA+","+m_Dec+","+m_PA+",?,?,"+m_OrbitalTracking+","+m_FlatField+","+m_AutoFocus+","+m_SetCount+","+(int)StatusValue.Disabled+");";
            // The order of these Add calls must match the '?' marks: Name, Description, Type,
            // OrbitalElements, Planet.
            m_CMD.Parameters.Add("Name",OleDbType.VarWChar).Value=NewName ?? "";
            m_CMD.Parameters.Add("Description",OleDbType.VarWChar).Value=m_Description ?? "";
            m_CMD.Parameters.Add("Type",OleDbType.VarWChar).Value=m_Type ?? "";
            m_CMD.Parameters.Add("OrbitalElements",OleDbType.VarWChar).Value=m_Elements ?? "";
            m_CMD.Parameters.Add("Planet",OleDbType.VarWChar).Value=m_Planet ?? "";
            // commit the query
            System.Threading.Thread.CurrentThread.CurrentCulture=oldCI;
            try {
                m_DB.SafeExecuteNonQuery(m_CMD);
            }
            finally {
                m_CMD.Parameters.Clear();
            }
            // now get the one we just entered.
			OleDbDataReader Row=m_DB.GetNewRow("Observation");
            Observation NewOne=new Observation(Row, m_DB);
            Row.Close();
            // copy constraints
            foreach (Constraint C in ConstraintArray) {
                // Only active constraints are copied, one parameter at a time, into the new
                // observation's cached constraints.
                if (C.Active) {
                    for(int i = 0; i < C.ParamCount; i++)
                    {
                        NewOne.Constraints[C.Name].ParamValue[i]=C.ParamValue[i];
                    }
                }
            }
            // dup images
            foreach (Image I in Images) {
                // Each image set is duplicated under the new observation.
                Image NewI=I.Duplicate(NewOne);
                NewOne.Images.Add(NewI);
            }
            // make sure all the changes have made it to the database.
            NewOne.Update(true);
            m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Observation, Database.ChangeTypeValue.Addition, NewOne.ID));
            return NewOne;
        }
        /// <summary>
        /// dump an xml representation of this object
        /// </summary>
        /// <param name="X"></param>
        public void ExportXml(System.Xml.XmlTextWriter X) {
            // we need to make sure the time conversion is set to the default ','
            System.Globalization.CultureInfo oldCI=System.Threading.Thread.CurrentThread.CurrentCulture;
            // Invariant culture makes numbers and dates in the XML independent of the writer's
            // locale, so ImportXml can parse them back.
            System.Threading.Thread.CurrentThread.CurrentCulture=System.Globalization.CultureInfo.InvariantCulture;
            //
            X.WriteStartElement("Observation");
            X.WriteElementString("Name", m_Name);
            if (m_Type != "")
                X.WriteElementString("Type", m_Type);
            if (m_Description.Trim() != "")
                X.WriteElementString("Description", m_Description.Trim());
            X.WriteElementString("Sequence", m_Sequence.ToString());
            X.WriteElementString("ImmediatelyAfterPrevious", m_ImmediatelyAfterPrevious.ToString());
            X.WriteElementString("TimeFromPrevious",m_TimeFromPrevious.ToString());
            X.WriteElementString("TimingTolerance",m_TimingTolerance.ToString());
            X.WriteElementString("EstimatedTime", m_EstimatedTime.ToString());
            if (m_EarliestValid)
                X.WriteElementString("EarliestTime", m_Earliest.ToString("s"));
            if (m_LatestValid)
                X.WriteElementString("LatestTime", m_Latest.ToString("s"));
            // Exports always carry Disabled, so an imported observation never starts running by
            // itself.
            X.WriteElementString("Status", ((int)StatusValue.Disabled).ToString()); // always disabled in exports
            if (m_StartTimeValid)
                X.WriteElementString("StartTime", m_StartTime.ToString("s"));
            if (m_CompletionTimeValid)
                X.WriteElementString("CompletionTime", m_CompletionTime.ToString("s"));
            if (m_FailureReason.Trim() != "")
                X.WriteElementString("FailureReason", m_FailureReason.Trim());
            X.WriteElementString("RightAscension", m_RA.ToString());
            X.WriteElementString("Declination", m_Dec.ToString());
            X.WriteElementString("PositionAngle",m_PA.ToString());
            if (m_Elements.Trim() != "")
                X.WriteElementString("OrbitalElements", m_Elements.Trim());
            if (m_Planet.Trim() != "")
                X.WriteElementString("Planet", m_Planet.Trim());
            X.WriteElementString("FlatField",m_FlatField.ToString());
            X.WriteElementString("OrbitalTracking",m_OrbitalTracking.ToString());
            X.WriteElementString("AutoFocus",m_AutoFocus.ToString());
            X.WriteElementString("SetCount",m_SetCount.ToString());
            X.WriteElementString("SetsCompleted",m_SetsCompleted.ToString());
			if (m_lastSequencerLog.Trim() != "")
                X.WriteElementString("LastSequencerLog", m_lastSequencerLog.Trim());
            // Note that the AcquireNow element is removed from the export.

            bool CAct=false;
            // The Constraints element is written only when at least one constraint is active.
            for (int i=0;i<ConstraintArray.Length;i++) {
                if (Constraints[i].Active) {
                    CAct=true;
                    break;
                }
            }
            if (CAct) {
                X.WriteStartElement("Constraints");
                for (int i=0;i<ConstraintArray.Length;i++) {
                    Constraint C=Constraints[i];
                    if (C.Active) {
                        X.WriteStartElement(C.Name);
                        for (int j=0;j<C.ParamName.Length;j++) {
                            X.WriteStartElement(C.ParamName[j]);
                            // The column attribute is 1-based; ImportXml subtracts one to get the
                            // parameter index.
                            X.WriteAttributeString("type",C.ParamTypeString[j]);
                            X.WriteAttributeString("column",(j+1).ToString());
                            switch(C.ParamTypeString[j]) {
                                // A True/False parameter of an active constraint is always written
                                // as true, and import sets it to true from its mere presence.
                                case "True/False" : X.WriteString("true");break;
                                default: X.WriteString(C.ParamValue[j].ToString());break;
                            }
                            X.WriteEndElement();
                        }
                        X.WriteEndElement();
                    }
                }
                X.WriteEndElement();
            }
            // images.
            foreach (Image I in Images) {
                I.ExportXml(X);
            }

            X.WriteEndElement();
            // restore the CI
            System.Threading.Thread.CurrentThread.CurrentCulture=oldCI;
        }

        /// <summary>
        /// Import an observation from an xml confilguration (should be used by an object factory)
        /// </summary>
        /// <param name="X"></param>
        public void ImportXml(System.Xml.XmlTextReader X) {
            // Throws when the reader is not on an Observation start element.
            if (X.NodeType !=XmlNodeType.Element || X.Name != "Observation")
                throw new Exception("Import sync error - Node not <Observation>");
            // we need to make sure the time conversion is set to the default ','
            System.Globalization.CultureInfo oldCI=System.Threading.Thread.CurrentThread.CurrentCulture;
            // Parsing below relies on invariant culture so '.' decimals and "s" dates from
            // ExportXml read back correctly.
            System.Threading.Thread.CurrentThread.CurrentCulture=System.Globalization.CultureInfo.InvariantCulture;
            //
            try {
                while (X.Read()) {
                    if ((X.NodeType == XmlNodeType.EndElement) && (X.Name == "Observation")) break;
                    string XCName=X.Name;
                    switch(XCName) {
                    case "ImageSet":
                        // get the set of images for this observation...
                        // like this:
                        // <ImageSet>
                        //      <Name>GI Vir</Name>
                        //      <Filter>Clear</Filter>
                        //      <ExposureCount>5</ExposureCount>
                        //      <ExposureTime>150</ExposureTime>
                        // </ImageSet>
                        Image I=m_DB.AddNewImage(m_ID);
                        I.ImportXml(X);
                        break;
                    case "Constraints" :
                        // get the constraints
                        // like this...
                        // <Constraints>
                        //      <To1Am>
    					//          <Day type="True/False" column="1">True</Day>
    					//          <Night type="True/False" column="2">True</Night>
                        //      <To1Am>
                        // </Constraints>

                        if (X.IsEmptyElement) break;
                        // Walks each constraint element until the closing Constraints tag; each
                        // parameter is read as start tag, text, end tag, so an empty parameter element
                        // would shift the reading.
                        do {
                            if (!X.Read()) break;
                            if ((X.NodeType == XmlNodeType.EndElement) && (X.Name == XCName)) break;
                            // this is a specific constraint.
                            Constraint C=Constraints[X.Name];
                            for (int i=0;i<C.ParamName.Length;i++) {
                                // name
                                if (!X.Read()) break;
                                // column
                                int Col=int.Parse(X.GetAttribute("column"))-1;
                                // type
                                string T=X.GetAttribute("type");
    							// text
    							if (!X.Read()) break;
                                // value
    							string ParamText=X.Value;
    							// close
    							if (!X.Read()) break;
                                //
                                switch(T) {
                                // Presence of the parameter means it is set, so the text is not
                                // parsed.
                                case "True/False": C.ParamValue[Col]=true;break;
                                case "Sky": C.ParamValue[Col]=int.Parse(ParamText);break;
                                // Other types are converted from text to the parameter's declared type
                                // under the invariant culture.
                                default: C.ParamValue[Col]=Convert.ChangeType(ParamText,C.ParamType[Col]);break;
                                }
                            }
                        } while (X.Read());
                        break;
                    default:
                        // these are just values.
                        // like this
                        //      <Value>...</Value>, or <Value /> for ""
                        bool Empty=X.IsEmptyElement;
                        if (!Empty && !X.Read())break;
                        string Value=Empty ? "" : X.Value;
                        if (!Empty && !X.Read())break;
                        switch(XCName) {
                        case "Name":m_Name=Value;break;
                        case "Type":m_Type=Value;break;
                        case "Description":m_Description=Value;break;
                        case "Sequence":m_Sequence=short.Parse(Value);break;
                        case "ImmediatelyAfterPrevious":m_ImmediatelyAfterPrevious=bool.Parse(Value);break;
                        case "TimeFromPrevious":m_TimeFromPrevious=int.Parse(Value);break;
                        case "TimingTolerance":m_TimingTolerance=int.Parse(Value);break;
                        case "EstimatedTime":m_EstimatedTime=int.Parse(Value);break;
                        case "EarliestTime":m_Earliest=DateTime.Parse(Value);m_EarliestValid=true;break;
                        case "LatestTime":m_Latest=DateTime.Parse(Value);m_LatestValid=true;break;
                        case "StartTime":m_StartTime=DateTime.Parse(Value);m_StartTimeValid=true;break;
                        case "CompletionTime":m_CompletionTime=DateTime.Parse(Value);m_CompletionTimeValid=true;break;
                        case "FailureReason":m_FailureReason=Value;break;
                        case "RightAscension":m_RA=double.Parse(Value);break;
                        case "Declination":m_Dec=double.Parse(Value);break;
                        case "PositionAngle":m_PA=double.Parse(Value);break;
                        case "OrbitalElements":m_Elements=Value;break;
                        case "Planet":m_Planet=Value;break;
                        case "FlatField":m_FlatField=bool.Parse(Value);break;
                        case "OrbitalTracking":m_OrbitalTracking=bool.Parse(Value);break;
                        case "AutoFocus":m_AutoFocus=bool.Parse(Value);break;
                        case "SetCount":m_SetCount=int.Parse(Value);break;
                        case "SetsCompleted": m_SetsCompleted	= int.Parse(Value); break;
                        case "LastSequencerLog": m_lastSequencerLog= Value.Trim(); break;
                        // Unknown elements, including Status and AcquireNow, are skipped.
                        default:break;
                        }
    					break;
                    }
                }
            } finally {
                // The culture is restored before Update, which sets invariant culture again for its
                // own SQL.
                System.Threading.Thread.CurrentThread.CurrentCulture=oldCI;
            }
            // Status is forced to Disabled whatever the file holds, matching what ExportXml
            // writes.
            m_Status=StatusValue.Disabled;
            // Saves the imported fields and constraints and marks the row dirty.
            Update(true);
        }
    }
}
