/*
 * Runs Jet SQL through Database's OleDb command and checks both the values and the .NET types
 * returned. It also checks how failed parameter binding, stored queries and reads surface, and
 * that an existing file reopens with its rows.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using ALRINO.Scheduler;
using Xunit;

namespace Scheduler.Tests
{
	// The Jet SQL and types that the OleDb replacement handles, and Database's file and retry rules.
	public class JetEngineTests
	{
		/// <summary>
		/// Row 1 (ID 1 in a fresh file) uses only literals. Its name holds a doubled quote, a ? and
		/// the word True, all of which must stay text and not become a parameter or a boolean. Row
		/// 2 gets its name through a ? parameter.
		/// </summary>
		static Database WithTwoPlans()
		{
			Database DB = Fixture.NewDatabase();
			Fixture.Exec(DB, "INSERT INTO Plan (Name, BasePriority, Priority, EarliestTime, RunAtTime) " +
				"VALUES ('It''s ? True', 3, 2.5, #1/31/2020 10:15:00 PM#, True);");
			Fixture.Exec(DB, "INSERT INTO Plan (Name, RunAtTime) VALUES (?, False);", "B");
			return DB;
		}

		/// <summary>
		/// The date case matches the stored #1/31/2020 10:15:00 PM# with an ISO literal for the
		/// same instant. The TOP case keeps only row 1 in the inner query, so the outer TOP 2
		/// returns its name.
		/// </summary>
		[Theory]
		[InlineData("SELECT Count(*) FROM Plan WHERE RunAtTime = True", typeof(int), "1")]
		[InlineData("SELECT BasePriority FROM Plan WHERE ID = 1", typeof(short), "3")]
		[InlineData("SELECT Priority FROM Plan WHERE ID = 1", typeof(double), "2.5")]
		[InlineData("SELECT RunAtTime FROM Plan WHERE ID = 2", typeof(bool), "False")]
		[InlineData("SELECT EarliestTime FROM Plan WHERE EarliestTime = #2020-01-31 22:15:00#", typeof(DateTime), "01/31/2020 22:15:00")]
		[InlineData("SELECT ID FROM Plan WHERE Name = 'It''s ? True'", typeof(int), "1")]
		[InlineData("SELECT TOP 2 Name FROM (SELECT TOP 1 Name FROM Plan ORDER BY ID) AS T ORDER BY Name", typeof(string), "It's ? True")]
		public void JetSqlRunsAndReturnsJetTypes(string Sql, Type Expected, string Value)
		{
			Database DB = WithTwoPlans();
			DB.Command.CommandText = Sql;
			object V = DB.Command.ExecuteScalar();
			Assert.IsType(Expected, V);
			Assert.Equal(Value, Convert.ToString(V, CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Either two ? markers with only one value bound, or a stored query name that does not
		/// exist, must throw InvalidOperationException.
		/// </summary>
		[Theory]
		[InlineData(CommandType.Text, "SELECT Name FROM Plan WHERE ID = ? AND Name = ?")]
		[InlineData(CommandType.StoredProcedure, "SelectNoSuchQuery")]
		public void MissingParameterOrStoredQueryFails(CommandType Type, string Text)
		{
			Database DB = WithTwoPlans();
			OleDbCommand C = DB.Command;
			C.CommandType = Type;
			C.CommandText = Text;
			C.Parameters.Add("ID", OleDbType.Integer).Value = 1;
			Assert.Throws<InvalidOperationException>(() => C.ExecuteReader());
		}

		[Fact]
		public void SafeCallRetriesThenFails()
		{
			Database DB = Fixture.NewDatabase();
			Plan P = Fixture.NewPlan(DB, Fixture.NewProject(DB, "Survey"), "Gone");
			Fixture.Exec(DB, "DELETE * FROM Plan WHERE ID = ?;", P.ID);
			// The plan's row was deleted, so reloading it ends in a plain Exception with this
			// message.
			Exception E = Assert.Throws<Exception>(() => P.Refresh());
			Assert.Equal("Database reading failed", E.Message);
		}

		[Fact]
		public void ExistingFileOpensWithItsRows()
		{
			string File = Fixture.NewFile();
			Database DB = new Database(File);
			Fixture.NewProject(DB, "Survey");
			DB.Connection.Close();

			DB = new Database(File);
			// Six is the number of constraint kinds, the same six names SchedulerTests reads from
			// ConstraintArray.
			Assert.Equal(6, DB.NumConstraints);
			DB.Command.CommandText = "SELECT Name FROM Project;";
			Assert.Equal("Survey", DB.Command.ExecuteScalar());
		}
	}
}
