/*
 * Loads, holds and saves the parameter values of one named constraint attached to one observation.
 * The values live in a table whose name is the constraint name plus "_Constraint", with one row
 * per ObservationID. The name, the parameter count and the parameter names and types all come from
 * arrays on Database looked up by m_Index, so the Database must already hold those arrays for this
 * index. The constructor reads the row with retries, callers change values through SetParamValue,
 * and Update writes them back. A null first value means the constraint is unset: Active is false
 * and Update deletes the row instead of writing it.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace ALRINO.Scheduler
{
	public class Constraint
	{
        #region Private data

        /// <summary>
        /// Observation whose ID keys this constraint's row in every query.
        /// </summary>
        Observation m_Parent;
        Database m_DB;
        /// <summary>
        /// Position of this constraint in the Database's per-constraint arrays; every metadata
        /// lookup uses it.
        /// </summary>
        int m_Index;
        string m_Name;
        short m_NumParams;
        /// <summary>
        /// One slot per parameter, in column order after ObservationID; null marks a value that is
        /// absent in the database.
        /// </summary>
        object[] m_ParamValue;

        #endregion

        #region Constructors/destructors

        /// <summary>
        /// Reads the row for the parent observation, taking column 0 as ObservationID and columns 1
        /// to m_NumParams as the parameter values. A read that throws is retried up to 10 times
        /// with a 500 ms pause after each failure, so a lasting failure costs about five seconds
        /// before the exception.
        /// </summary>
        public Constraint(int Index, Observation Parent, Database DB)
        {
            m_Index = Index;
            m_Name = DB.ConstraintNames[Index];
            m_NumParams = DB.ConstraintParamCounts[Index];
            m_Parent = Parent;
            m_DB = DB;

            OleDbCommand Cmd = new OleDbCommand();
            Cmd.Connection = DB.Connection;
            Cmd.Transaction = DB.Transaction;

            // Allocated before the zero-parameter return, so Active, which tests Length == 0,
            // reports such constraints as active and Update skips them.
            m_ParamValue = new object[m_NumParams];

            // These constraints have zero parameters

            if (m_NumParams == 0)
            {
                return;
            }

            OleDbDataReader D = null;

            Cmd.CommandType = CommandType.Text;
            // The parent ID is written into the text, so the same query is rerun unchanged on each
            // attempt.
            Cmd.CommandText = "SELECT * FROM " + m_Name + "_Constraint WHERE ObservationID = " + m_Parent.ID;

            int attempt;
            // attempt stays below 10 only when the break is reached; ten failures in a row leave
            // it at 10 for the check after the loop.
            for (attempt = 0; attempt < 10; attempt++)
            {
                try
                {
                    D = Cmd.ExecuteReader();
                    if (D.HasRows)
                    {
                        D.Read();

                        for (int i = 0; i < m_NumParams; i++)
                        {
                            // GetValue(i + 1) skips column 0; for parameters A and B, A comes from
                            // column 1 and B from column 2.
                            m_ParamValue[i] = D.GetValue(i + 1);
                        }
                    }
                    else
                    {
                        // No row for this observation: every slot is null, so Active returns
                        // false.
                        for (int i = 0; i < m_NumParams; i++)
                        {
                            m_ParamValue[i] = null;
                        }
                    }
                    D.Close();

                    break;
                }
                catch (Exception)
                {
                    // Closes a reader left open when a failure happens after ExecuteReader, so the
                    // retry can open a new one on the same connection.
                    if (D != null)
                    {
                        D.Close();
                    }
                    D = null;

                    System.Threading.Thread.Sleep(500);
                }
            }

            if (attempt >= 10)
            {
                throw new Exception("Database reading failed");
            }
        }

		/// <summary>
		/// Only drops the Database reference; no connection or command is closed here.
		/// </summary>
		~Constraint()
		{
            m_DB = null;
		}

        #endregion

        #region Public accessors

        public string Name
        {
            get { return m_Name;  }
        }

        public int Index
        {
            get { return m_Index; }
        }

        public bool Active
        {
            // True for constraints without parameters; otherwise true just when the first value is
            // non-null, the same test Update uses to choose the delete.
            get { return (m_ParamValue.Length == 0 || m_ParamValue[0] != null); }
        }

        public int ParamCount
        {
            get { return m_NumParams; }
        }

        public object[] ParamValue
        {
            get { return m_ParamValue; }
        }

        public string[] ParamName
        {
            get { return m_DB.ConstraintParamNames[m_Index]; }
        }

        public Type[] ParamType
        {
            get { return m_DB.ConstraintParamTypes[m_Index]; }
        }

        public string[] ParamTypeString
        {
            get { return m_DB.ConstraintParamTypeStrings[m_Index]; }
        }

        public Observation Observation
        {
            get { return m_Parent; }
        }

        public object GetParamValue(int Index)
        {
            return m_ParamValue[Index];
        }

        /// <summary>
        /// DBNull from a data source is stored as null so Active and Update treat it as an unset
        /// value.
        /// </summary>
        public void SetParamValue(int Index, object NewVal)
        {
            if (NewVal == System.DBNull.Value)
            {
                m_ParamValue[Index] = null;
            }
            else
            {
                m_ParamValue[Index] = NewVal;
            }
        }

        public string GetParamName(int Index)
        {
            return m_DB.ConstraintParamNames[m_Index][Index];
        }

        public string GetParamTypeString(int Index)
        {
            return m_DB.ConstraintParamTypeStrings[m_Index][Index];
        }

        #endregion

        #region Public methods

        public override string ToString()
        {
            return m_Name;
        }

        /// <summary>
        /// Writes the current constraint to the database.
        /// </summary>
        public void Update()
        {
            // Constraints without parameters have no table row to maintain.
            if (m_ParamValue.Length == 0)
            {
                return;
            }

            OleDbCommand Cmd = new OleDbCommand();
            Cmd.Connection = m_DB.Connection;
            Cmd.Transaction = m_DB.Transaction;
            Cmd.CommandType = CommandType.Text;

            // First figure out if we're updating an existing value, or inserting a new one.

            Cmd.CommandText = "SELECT Count(*) FROM " + m_Name + "_Constraint WHERE ObservationID = "
                        + m_Parent.ID + ";";
            // A count above zero means a row exists, so the row is updated; otherwise it is
            // inserted.
            bool Exists = ((int)m_DB.SafeExecuteScalar(Cmd)) > 0;

            // If the value is instantiated, write or rewrite it.

            if (m_ParamValue[0] == null)
            {
                // Value isn't set, so delete any existing value

                if (Exists)
                {
                    Cmd.CommandType = CommandType.Text;
                    // Removes the row so an unset constraint leaves nothing in the table; when no
                    // row exists there is nothing to do.
                    Cmd.CommandText = "DELETE * FROM " + m_Name + "_Constraint WHERE ObservationID = "
                        + m_Parent.ID;
                    m_DB.SafeExecuteNonQuery(Cmd);
                }
                return;
            }
            else if (Exists)
            {
                Cmd.CommandType = CommandType.Text;
                // Builds one assignment per parameter, in the order of ParamName, binding one "?"
                // for each non-null value.
                Cmd.CommandText = "UPDATE " + m_Name + "_Constraint SET ";

                for (int i = 0; i < m_NumParams; i++)
                {
                    if (i > 0)
                    {
                        Cmd.CommandText += ", ";
                    }

                    Cmd.CommandText += ParamName[i] + " = ";

                    // Values are bound as "?" parameters in the same order as they appear, so
                    // numbers and dates do not depend on the current culture.
                    if (m_ParamValue[i] == null)
                    {
                        // A null value is written as literal NULL with no parameter added, so the
                        // parameter list holds only non-null values and stays in step with the "?"
                        // marks.
                        Cmd.CommandText += "NULL";
                    }
                    else if (ParamType[i] == typeof(string))
                    {
                        // String-typed parameters are bound as their ToString text; other values
                        // are bound as stored.
                        Cmd.CommandText += "?";
                        Cmd.Parameters.AddWithValue(ParamName[i], m_ParamValue[i].ToString());
                    }
                    else
                    {
                        Cmd.CommandText += "?";
                        Cmd.Parameters.AddWithValue(ParamName[i], m_ParamValue[i]);
                    }
                }

                Cmd.CommandText += " WHERE ObservationID=" + m_Parent.ID + ";";
            }
            else
            {
                Cmd.CommandType = CommandType.Text;
                // The column list starts with ObservationID, then each ParamName entry, and the
                // VALUES list below follows the same order. For parameters A and B holding 5 and
                // null on observation 12, the text becomes INSERT INTO X_Constraint
                // (ObservationID, A, B) VALUES (12, ?, NULL); with one bound parameter.
                Cmd.CommandText = "INSERT INTO " + m_Name + "_Constraint (ObservationID, ";
                for (int i = 0; i < m_NumParams; i++)
                {
                    if (i > 0)
                    {
                        Cmd.CommandText += ", ";
                    }
                    Cmd.CommandText += ParamName[i];
                }
                Cmd.CommandText += ") VALUES (" + m_Parent.ID;
                for (int i = 0; i < m_NumParams; i++)
				{
                    Cmd.CommandText += ", ";

                    if (m_ParamValue[i] == null)
                    {
                        Cmd.CommandText += "NULL";
                    }
                    else if (ParamType[i] == typeof(string))
                    {
                        Cmd.CommandText += "?";
                        Cmd.Parameters.AddWithValue(ParamName[i], m_ParamValue[i].ToString());
                    }
                    else
                    {
                        Cmd.CommandText += "?";
                        Cmd.Parameters.AddWithValue(ParamName[i], m_ParamValue[i]);
                    }
                }
                Cmd.CommandText += ");";
            }

            // Runs whichever UPDATE or INSERT was built; the delete path has already returned.
            m_DB.SafeExecuteNonQuery(Cmd);
        }

        #endregion
    }
}
