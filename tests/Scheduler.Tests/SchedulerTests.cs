/*
 * Exercises the scheduler object model on fresh Fixture databases. It covers navigation from
 * project to plans, observations and images; saving with Update and UpdateStatus and reloading
 * with Refresh; the change and plan-completion events; Duplicate; XML export and import of a plan;
 * storage of constraint values; and Disable/Resubmit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using ALRINO.Scheduler;
using Xunit;

namespace Scheduler.Tests
{
	public class SchedulerTests
	{
		/// <summary>
		/// Lists the ToString of each item, which these tests compare with plan, observation and
		/// image names.
		/// </summary>
		static string[] Names(ArrayList L)
		{
			return L.Cast<object>().Select(O => O.ToString()).ToArray();
		}

		[Fact]
		public void WalkProjectPlansObservationsAndImages()
		{
			Database DB = Fixture.NewDatabase();
			Project Proj = Fixture.NewProject(DB, "Survey");
			// Another project's plan, so Proj.Plans must keep only its own project's plans.
			Fixture.NewPlan(DB, Fixture.NewProject(DB, "Other"), "Elsewhere");
			Plan P = Fixture.NewPlan(DB, Proj, "Andromeda");
			Plan Empty = Fixture.NewPlan(DB, Proj, "Empty");

			Observation A = Fixture.NewObservation(DB, P, "A");
			// A is Completed with 2 of 4 sets done. The tests below expect it left out of
			// RemainingObservations and skipped by NextObservation.
			A.SetCount = 4;
			A.SetsCompleted = 2;
			A.Status = Observation.StatusValue.Completed;
			A.Update(false);
			Observation B = Fixture.NewObservation(DB, P, "B");
			// Only B is flagged as following its predecessor. That links A to B, while B has no
			// next link and C has no previous link.
			B.ImmediatelyAfterPrevious = true;
			B.TimeFromPrevious = 10;
			B.Update(false);
			Observation C = Fixture.NewObservation(DB, P, "C");
			Image I1 = Fixture.NewImage(DB, A, "R", 100, 2);
			Image I2 = Fixture.NewImage(DB, A, "V", 50.5f, 2);
			// Saving I2 as Running makes it A's RunningImage.
			I2.Status = Image.StatusValue.Running;
			I2.UpdateStatus();

			Assert.Equal(new[] {"Andromeda", "Empty"}, Names(Proj.Plans));
			Assert.Equal(Proj.ID, P.Project.ID);
			Assert.Equal(new[] {"A", "B", "C"}, Names(P.Observations));
			Assert.Equal(new[] {"B", "C"}, Names(P.RemainingObservations));
			Assert.Equal("A", P.FirstObservation.Name);
			Assert.Equal("B", P.NextObservation.Name);
			Assert.Equal(3, P.ObservationCount);
			Assert.Equal(4, P.FirstObservationSetCount);

			Assert.Equal(P.ID, A.Plan.ID);
			Assert.Equal(new[] {"R", "V"}, Names(A.Images));
			Assert.Equal(I2.ID, A.RunningImage.ID);
			// Per set the images take 100×2 + 50.5×2 = 301. Times SetCount 4 gives 1204, and times
			// SetsCompleted 2 gives 602.
			Assert.Equal(301 * 4, A.TotalImageTime);
			Assert.Equal(301 * 2, A.CompletedImageTime);
			Assert.Equal("B", A.NextImmediate.Name);
			Assert.Null(B.NextImmediate);
			Assert.Equal("A", B.PreviousImmediate.Name);
			Assert.Null(C.PreviousImmediate);
			Assert.Equal(A.ID, I1.Observation.ID);

			// Empty ends: no rows, no images
			Assert.Null(B.RunningImage);
			Assert.Equal(0, B.TotalImageTime);
			Assert.Null(Empty.FirstObservation);
			Assert.Null(Empty.NextObservation);
			Assert.Equal(0, Empty.ObservationCount);
			Assert.Equal(0, Empty.FirstObservationSetCount);
		}

		[Fact]
		public void UpdateUpdateStatusAndRefreshSaveAndRaiseEvents()
		{
			Database DB = Fixture.NewDatabase();
			Plan P = Fixture.NewPlan(DB, Fixture.NewProject(DB, "Survey"), "Andromeda");
			Observation O = Fixture.NewObservation(DB, P, "M31");
			Image I = Fixture.NewImage(DB, O, "R", 10, 1);
			List<string> Events = new List<string>();
			// Handlers are attached after the Fixture rows, so only the saves below are recorded,
			// in order.
			DB.ChangeEvent += (s, e) => Events.Add(e.ObjectType + " " + e.ChangeType + " " + e.ID);
			DB.PlanCompletionEvent += (s, e) => Events.Add("Completed " + e.ID);
			DateTime Earliest = new DateTime(2021, 3, 4, 5, 6, 7);

			// The apostrophe, ? and True in the name must be stored as literal text.
			P.Name = "Andromeda's? True";
			P.Priority = 2.5;
			P.BasePriority = 3;
			P.Earliest = Earliest;
			P.RunAtTime = true;
			P.Status = Plan.StatusValue.Completed;
			P.Update(true);
			// P2 is loaded afresh through O.Plan, so the checks read what was stored, not the
			// in-memory P.
			Plan P2 = O.Plan;
			Assert.Equal("Andromeda's? True", P2.Name);
			Assert.Equal(2.5, P2.Priority);
			Assert.Equal((short)3, P2.BasePriority);
			Assert.True(P2.EarliestValid);
			Assert.Equal(Earliest, P2.Earliest);
			// Only Earliest was set, so Latest stays invalid.
			Assert.False(P2.LatestValid);
			Assert.True(P2.RunAtTime);
			Assert.Equal(Plan.StatusValue.Completed, P2.Status);

			P.Status = Plan.StatusValue.Running;
			P.FailureReason = "clouds";
			// UpdateStatus stores the status and failure reason. Refresh then drops P2's unsaved
			// name and reloads those values.
			P.UpdateStatus();
			P2.Name = "unsaved";
			P2.Refresh();
			Assert.Equal(Plan.StatusValue.Running, P2.Status);
			Assert.Equal("clouds", P2.FailureReason);
			Assert.Equal("Andromeda's? True", P2.Name);

			O.RA = 10.6847;
			O.Dec = -41.26875;
			O.LatestValid = false;
			O.StartTime = Earliest;
			O.Planet = "Mars";
			O.Update(true);
			O.Status = Observation.StatusValue.Running;
			O.SetsCompleted = 1;
			O.UpdateStatus();
			Observation O2 = I.Observation;
			Assert.Equal(10.6847, O2.RA);
			Assert.Equal(-41.26875, O2.Dec);
			Assert.Equal(Earliest, O2.StartTime);
			Assert.False(O2.LatestValid);
			Assert.Equal("Mars", O2.Planet);
			Assert.Equal(Observation.StatusValue.Running, O2.Status);
			Assert.Equal(1, O2.SetsCompleted);

			I.Dither = 0.25f;
			I.Bias = true;
			I.Update(true);
			I.Status = Image.StatusValue.Failed;
			I.FailureReason = "shutter";
			I.UpdateStatus();
			// The unsaved Dither 9 is overwritten by Refresh with the stored 0.25.
			I.Dither = 9;
			I.Refresh();
			Assert.Equal(0.25f, I.Dither);
			Assert.True(I.Bias);
			Assert.Equal(Image.StatusValue.Failed, I.Status);
			Assert.Equal("shutter", I.FailureReason);

			// Update(true) with Completed raised a Modification and then a completion event. Each
			// UpdateStatus raised one more Modification.
			Assert.Equal(new[] {
				"Plan Modification " + P.ID, "Completed " + P.ID, "Plan Modification " + P.ID,
				"Observation Modification " + O.ID, "Observation Modification " + O.ID,
				"Image Modification " + I.ID, "Image Modification " + I.ID}, Events);
		}

		[Fact]
		public void DuplicatePlanObservationAndImage()
		{
			Database DB = Fixture.NewDatabase();
			Plan P = Fixture.NewPlan(DB, Fixture.NewProject(DB, "Survey"), "Andromeda");
			Observation O = Fixture.NewObservation(DB, P, "M31");
			O.Constraints["Airmass"].ParamValue[0] = 1.5;
			O.Constraints["Sky"].ParamValue[0] = 2;
			O.SetCount = 3;
			O.Update(false);
			Image I = Fixture.NewImage(DB, O, "R", 30, 2);
			int Additions = 0;
			// Only Addition changes made from here on are counted, so rows made above by Fixture
			// are left out.
			DB.ChangeEvent += (s, e) => { if (e.ChangeType == Database.ChangeTypeValue.Addition) Additions++; };

			// Copies are numbered by the copies already present, so the second becomes "(2)". Each
			// copy and its children start Disabled.
			Plan P1 = P.Duplicate();
			Plan P2 = P.Duplicate();
			Assert.Equal("Andromeda (1)", P1.Name);
			Assert.Equal("Andromeda (2)", P2.Name);
			Assert.Equal(Plan.StatusValue.Disabled, P1.Status);
			Observation Copy = (Observation)P1.Observations[0];
			Assert.Equal("M31", Copy.Name);
			Assert.Equal(3, Copy.SetCount);
			Assert.Equal(Observation.StatusValue.Disabled, Copy.Status);
			Assert.Equal(1.5, Copy.Constraints["Airmass"].ParamValue[0]);
			Assert.Equal(2, Copy.Constraints["Sky"].ParamValue[0]);
			// To1Am was never set on the original and stays inactive in the copy.
			Assert.False(Copy.Constraints["To1Am"].Active);
			Image ICopy = (Image)Copy.Images[0];
			Assert.Equal("R", ICopy.Name);
			Assert.Equal(30f, ICopy.ExposureInterval);
			Assert.Equal(Image.StatusValue.Disabled, ICopy.Status);

			Observation O1 = O.Duplicate();
			Assert.Equal("M31 (1)", O1.Name);
			// The observation copy takes sequence 2, after the original in the plan.
			Assert.Equal((short)2, O1.Sequence);
			Assert.Equal(Observation.StatusValue.Disabled, O1.Status);
			Assert.Equal(1.5, O1.Constraints["Airmass"].ParamValue[0]);
			Assert.Equal(new[] {"R"}, Names(O1.Images));
			// Duplicating the copy "M31 (1)" gives "M31 (2)", not "M31 (1) (1)". The number
			// follows the original name; images below follow the same rule.
			Assert.Equal("M31 (2)", O1.Duplicate().Name);

			Image I1 = I.Duplicate();
			Assert.Equal("R (1)", I1.Name);
			Assert.Equal((short)2, I1.Sequence);
			Assert.Equal(Image.StatusValue.Disabled, I1.Status);
			Assert.Equal("R (2)", I1.Duplicate().Name);

			// 2 plans with 1 observation and 1 image each, 2 observations with 1 image each, 2 images
			Assert.Equal(12, Additions);
		}

		[Fact]
		public void ExportPlanXmlAndImportItIntoAnotherPlan()
		{
			Database DB = Fixture.NewDatabase();
			Project Proj = Fixture.NewProject(DB, "Survey");
			Plan P = Fixture.NewPlan(DB, Proj, "Andromeda");
			P.Description = "Deep field";
			P.Priority = 1.25;
			P.Earliest = new DateTime(2021, 3, 4, 5, 6, 7);
			P.BestEfforts = true;
			P.MonitorInterval = 15;
			P.Update(false);
			Observation O = Fixture.NewObservation(DB, P, "M31");
			O.Type = "Sky";
			O.RA = 10.5;
			O.Dec = -41.25;
			O.SetCount = 3;
			O.Constraints["Airmass"].ParamValue[0] = 1.5;
			O.Constraints["Sky"].ParamValue[0] = 2;
			O.Constraints["To1Am"].ParamValue[0] = true;
			O.Constraints["To1Am"].ParamValue[1] = true;
			O.Update(false);
			Image I = Fixture.NewImage(DB, O, "V", 120, 3);
			I.Binning = 2;
			I.Dither = 0.5f;
			I.Bias = true;
			I.Update(false);
			Fixture.NewObservation(DB, P, "M33");

			StringWriter S = new StringWriter();
			XmlTextWriter W = new XmlTextWriter(S);
			// The plan is written to a string and read back. MoveToContent places the reader on
			// the root element before ImportXml.
			P.ExportXml(W);
			W.Flush();
			// Target starts with its own name, but the import overwrites it and its other fields
			// with the exported plan's.
			Plan Target = Fixture.NewPlan(DB, Proj, "Target");
			XmlTextReader R = new XmlTextReader(new StringReader(S.ToString()));
			R.MoveToContent();
			Target.ImportXml(R);

			// Refresh reloads Target from the database, so the checks below test what the import
			// stored.
			Target.Refresh();
			Assert.Equal("Andromeda", Target.Name);
			Assert.Equal("Deep field", Target.Description);
			Assert.Equal(1.25, Target.Priority);
			Assert.Equal(P.Earliest, Target.Earliest);
			Assert.True(Target.BestEfforts);
			Assert.Equal((short)15, Target.MonitorInterval);
			Assert.Equal(Plan.StatusValue.Disabled, Target.Status);
			// M33 comes across too, even though it has no images.
			Assert.Equal(new[] {"M31", "M33"}, Names(Target.Observations));
			Observation O2 = Target.FirstObservation;
			Assert.Equal("Sky", O2.Type);
			Assert.Equal(10.5, O2.RA);
			Assert.Equal(-41.25, O2.Dec);
			Assert.Equal(3, O2.SetCount);
			Assert.Equal(Observation.StatusValue.Disabled, O2.Status);
			Assert.Equal(1.5, O2.Constraints["Airmass"].ParamValue[0]);
			Assert.Equal(2, O2.Constraints["Sky"].ParamValue[0]);
			Assert.Equal(new object[] {true, true}, O2.Constraints["To1Am"].ParamValue);
			Image I2 = (Image)O2.Images[0];
			Assert.Equal("V", I2.Name);
			Assert.Equal(120f, I2.ExposureInterval);
			Assert.Equal((short)3, I2.RepeatCount);
			Assert.Equal((short)2, I2.Binning);
			Assert.Equal(0.5f, I2.Dither);
			Assert.True(I2.Bias);
			Assert.Equal(Image.StatusValue.Disabled, I2.Status);
		}

		[Fact]
		public void ConstraintValuesWrittenReadByNameAndNumberAndDeletedWhenCleared()
		{
			Database DB = Fixture.NewDatabase();
			Plan P = Fixture.NewPlan(DB, Fixture.NewProject(DB, "Survey"), "Andromeda");
			Observation O = Fixture.NewObservation(DB, P, "M31");

			O.Constraints["Airmass"].SetParamValue(0, 1.8);
			O.Constraints["Sky"].SetParamValue(0, 3);
			O.Constraints["To1Am"].SetParamValue(0, true);
			O.Constraints["To1Am"].SetParamValue(1, false);
			O.Update(false);
			O.Refresh();
			// ConstraintArray has a fixed order, so index 0 is Airmass and index 1 is Sky for
			// GetConstraint.
			Assert.Equal(new[] {"Airmass", "Sky", "To1Am", "MoonDown", "MoonPhase", "MoonAvoidance"}, O.ConstraintArray.Select(C => C.Name).ToArray());
			Assert.Equal(1.8, O.Constraints[0].GetParamValue(0));
			Assert.Equal(3, O.GetConstraint(1).GetParamValue(0));
			Assert.Equal(new object[] {true, false}, O.Constraints["To1Am"].ParamValue);
			// Boolean parameters are described as "True/False".
			Assert.Equal("True/False", O.Constraints["To1Am"].GetParamTypeString(1));
			Assert.Equal(typeof(double), O.Constraints["Airmass"].ParamType[0]);

			O.Constraints["Airmass"].SetParamValue(0, 2.25);
			// Setting Sky to DBNull clears it. After saving it reads as inactive, and its row is
			// gone from Sky_Constraint.
			O.Constraints["Sky"].SetParamValue(0, DBNull.Value);
			O.Update(false);
			O.Refresh();
			Assert.Equal(2.25, O.Constraints["Airmass"].GetParamValue(0));
			Assert.False(O.Constraints["Sky"].Active);
			DB.Command.CommandText = "SELECT Count(*) FROM Sky_Constraint;";
			Assert.Equal(0, DB.SafeExecuteScalar(DB.Command));

			// Under a comma-decimal culture fractions still insert and update as numbers
			CultureInfo Saved = CultureInfo.CurrentCulture;
			// A copy of the invariant culture with a comma decimal separator, so 1.75 would print
			// as 1,75 if formatted with the current culture.
			CultureInfo Comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
			Comma.NumberFormat.NumberDecimalSeparator = ",";
			CultureInfo.CurrentCulture = Comma;
			try
			{
				O.Constraints["Airmass"].SetParamValue(0, 1.75);
				O.Constraints["MoonAvoidance"].SetParamValue(0, 15.5);
				O.Constraints["MoonAvoidance"].SetParamValue(1, 6.5);
				O.Update(false);
			}
			finally
			{
				// Restored in finally so a failed update cannot leave this thread's culture
				// changed for later tests.
				CultureInfo.CurrentCulture = Saved;
			}
			O.Refresh();
			Assert.Equal(1.75, O.Constraints["Airmass"].GetParamValue(0));
			Assert.Equal(new object[] {15.5, 6.5}, O.Constraints["MoonAvoidance"].ParamValue);
		}

		[Fact]
		public void DisableAndResubmitPlan()
		{
			Database DB = Fixture.NewDatabase();
			Plan P = Fixture.NewPlan(DB, Fixture.NewProject(DB, "Survey"), "Andromeda");
			int Events = 0;
			DB.ChangeEvent += (s, e) => Events++;

			// The name is changed but never saved. After Disable it reads as the stored
			// "Andromeda" again.
			P.Name = "unsaved";
			P.Disable();
			Assert.Equal(Plan.StatusValue.Disabled, P.Status);
			Assert.Equal("Andromeda", P.Name);
			P.Resubmit();
			Assert.Equal(Plan.StatusValue.Pending, P.Status);
			// Disable and Resubmit each raised one change event.
			Assert.Equal(2, Events);
		}
	}
}
