/*
 * Builds fresh scheduler databases under random temp names and adds Project, Plan, Observation and
 * Image rows through Database's own Add methods, so tests start from rows made as the program
 * makes them. Exec runs raw SQL on the database's shared command with positional values.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using ALRINO.Scheduler;

namespace Scheduler.Tests
{
	// A new database file made from the schema, with rows added the way the program adds them.
	static class Fixture
	{
		public static string NewFile()
		{
			return Path.Combine(Path.GetTempPath(), "sched-" + Guid.NewGuid().ToString("N") + ".mdb");
		}

		public static Database NewDatabase()
		{
			return new Database(NewFile());
		}

		/// <summary>
		/// Each value is bound in order to a ? marker. The name "p" is repeated because OleDb
		/// matches text parameters by position. Parameters are cleared afterwards so the shared
		/// DB.Command starts empty for its next user.
		/// </summary>
		public static void Exec(Database DB, string Sql, params object[] Values)
		{
			OleDbCommand C = DB.Command;
			C.CommandType = CommandType.Text;
			C.CommandText = Sql;
			foreach (object V in Values)
				C.Parameters.AddWithValue("p", V);
			DB.SafeExecuteNonQuery(C);
			C.Parameters.Clear();
		}

		public static Project NewProject(Database DB, string Name)
		{
			return DB.AddNewProject(0, Name);
		}

		public static Plan NewPlan(Database DB, Project P, string Name)
		{
			return DB.AddNewPlan(P.ID, Name);
		}

		/// <summary>
		/// AddNewObservation returns the new row's object. The name is set on it and saved with
		/// Update(false). NewImage does the same, also using Name as the filter.
		/// </summary>
		public static Observation NewObservation(Database DB, Plan P, string Name)
		{
			Observation O = DB.AddNewObservation(P.ID);
			O.Name = Name;
			O.Update(false);
			return O;
		}

		public static Image NewImage(Database DB, Observation O, string Name, float Exposure, short Repeat)
		{
			Image I = DB.AddNewImage(O.ID);
			I.Name = Name;
			I.Filter = Name;
			I.ExposureInterval = Exposure;
			I.RepeatCount = Repeat;
			I.Update(false);
			return I;
		}
	}
}
