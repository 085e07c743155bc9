/*
 * Checks that Importer turns an RTML 2.3 request into scheduler rows, and that the RTML element
 * classes read, write and restrict their XML. The shared Request text is imported straight from a
 * string or through a temp file, each time into its own fresh database. The resulting Project,
 * Plan, Observation and Image objects are then walked and their values compared with the text. The
 * element tests load small fragments through Read and feed ToXml output back through it, checking
 * values, choices and range rules.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using ALRINO.RTML23;
using ALRINO.Scheduler;
using LiquidTechnologies.Runtime.Net35;
using Xunit;

namespace RTML23.Tests
{
	public class RTMLTests
	{
		/// <summary>
		/// Two requests. SN-1 has a moon distance and width, a time range, and two targets with 3+2
		/// and 1 pictures. SN-2 has only Moon Down and no time range. Tests derive variants with
		/// string Replace, so the exact substrings "&lt;Down&gt;true&lt;/Down&gt;" and
		/// "&lt;Declination&gt;54.35&lt;/Declination&gt;" must stay as written.
		/// </summary>
		const string Request = @"<RTML version='2.3' mode='request'>
  <Contact><Name>Jane Observer</Name><Email>jane@example.org</Email></Contact>
  <Project>Supernova follow-up</Project>
  <Request>
    <ID>SN-1</ID>
    <Description>Light curve</Description>
    <Schedule>
      <Moon><Distance>15</Distance><Width>6</Width></Moon>
      <TimeRange><Earliest>2012-03-01T20:00:00</Earliest><Latest>2012-03-02T04:30:00</Latest></TimeRange>
    </Schedule>
    <Target>
      <Name>SN 2012aw</Name>
      <Coordinates><RightAscension>160.97</RightAscension><Declination>11.67</Declination></Coordinates>
      <Picture count='3'><Name>V</Name><ExposureTime>120</ExposureTime><Binning>2</Binning><Filter>V</Filter><Dither>0.5</Dither></Picture>
      <Picture count='2'><Name>R</Name><ExposureTime>60</ExposureTime><Binning>1</Binning><Filter>R</Filter></Picture>
    </Target>
    <Target>
      <Name>Comparison</Name>
      <Coordinates><RightAscension>161.5</RightAscension><Declination>-12.25</Declination></Coordinates>
      <Picture count='1'><Name>B</Name><ExposureTime>30</ExposureTime><Binning>1</Binning><Filter>B</Filter></Picture>
    </Target>
  </Request>
  <Request>
    <ID>SN-2</ID>
    <Schedule><Moon><Down>true</Down></Moon></Schedule>
    <Target>
      <Name>M101</Name>
      <Coordinates><RightAscension>210.8</RightAscension><Declination>54.35</Declination></Coordinates>
      <Picture count='4'><Name>Clear</Name><ExposureTime>300</ExposureTime><Binning>1</Binning><Filter>Clear</Filter></Picture>
    </Target>
  </Request>
</RTML>";

		/// <summary>
		/// A GUID in the file name gives each call its own .mdb path under the temp folder, so no
		/// test sees another's rows.
		/// </summary>
		static Database NewDatabase()
		{
			return new Database(Path.Combine(Path.GetTempPath(), "rtml-" + Guid.NewGuid().ToString("N") + ".mdb"));
		}

		/// <summary>
		/// Parses the text and fills the given element from the document's root element. It returns
		/// that same instance, so Read(new X(), x.ToXml()) is a one-line round trip.
		/// </summary>
		static T Read<T>(T Element, string Xml) where T : XmlObjectBase
		{
			XmlDocument D = new XmlDocument();
			D.LoadXml(Xml);
			Element.FromXmlElement(D.DocumentElement, SerializationContext.Default);
			return Element;
		}

		[Fact]
		public void ImportStringMakesPlansObservationsImageSetsAndConstraints()
		{
			Importer I = new Importer();
			I.DB = NewDatabase();
			I.ImportString(Request);

			Assert.Equal("Jane Observer", ((User)Assert.Single(I.Users)).Name);
			Project R = (Project)Assert.Single(I.Projects);
			Assert.Equal("Supernova follow-up", R.ToString());
			// Plans keep the order of the Request elements, and the project's list and the
			// importer's list both hold the two plans.
			Assert.Equal(new[] {"SN-1", "SN-2"}, R.Plans.Cast<Plan>().Select(P => P.Name));
			Assert.Equal(2, I.Plans.Count);

			Plan P1 = (Plan)R.Plans[0];
			Assert.Equal("Light curve", P1.Description);
			Assert.Equal(new DateTime(2012, 3, 1, 20, 0, 0), P1.Earliest);
			Assert.Equal(new DateTime(2012, 3, 2, 4, 30, 0), P1.Latest);
			Observation[] Obs = P1.Observations.Cast<Observation>().ToArray();
			Assert.Equal(new[] {"SN 2012aw", "Comparison"}, Obs.Select(O => O.Name));
			Assert.Equal(160.97, Obs[0].RA);
			Assert.Equal(-12.25, Obs[1].Dec);
			// SN-1's Distance 15 and Width 6 arrive as MoonAvoidance parameters 15.0 and 6.0. This
			// is checked on the second target, so the request's schedule reaches every target, not
			// only the first.
			Assert.Equal(new object[] {15.0, 6.0}, Obs[1].Constraints["MoonAvoidance"].ParamValue);
			// A Distance/Width moon leaves MoonDown inactive.
			Assert.False(Obs[1].Constraints["MoonDown"].Active);

			Image[] Sets = Obs[0].Images.Cast<Image>().ToArray();
			Assert.Equal(new[] {"V", "R"}, Sets.Select(S => S.Name));
			Assert.Equal((short)3, Sets[0].RepeatCount);
			Assert.Equal(120f, Sets[0].ExposureInterval);
			Assert.Equal((short)2, Sets[0].Binning);
			Assert.Equal("V", Sets[0].Filter);
			Assert.Equal(0.5f, Sets[0].Dither);
			// The R picture has no Dither element, and its Dither reads as 0.
			Assert.Equal(0f, Sets[1].Dither);

			Observation M101 = ((Plan)R.Plans[1]).FirstObservation;
			// SN-2's <Down>true</Down> becomes MoonDown's first parameter.
			Assert.Equal(true, M101.Constraints["MoonDown"].ParamValue[0]);
			// SN-2 has no TimeRange, so its plan has no valid earliest time.
			Assert.False(((Plan)R.Plans[1]).EarliestValid);
			Assert.Equal((short)4, ((Image)Assert.Single(M101.Images)).RepeatCount);
		}

		[Fact]
		public void ImportFileSetsMoonPhaseAndRefusesMissingDeclination()
		{
			string File = Path.GetTempFileName();
			// Swaps SN-2's Down for Phase 0.25, which should land as MoonPhase's first parameter
			// on that plan's observation.
			System.IO.File.WriteAllText(File, Request.Replace("<Down>true</Down>", "<Phase>0.25</Phase>"));
			Importer I = new Importer();
			I.DB = NewDatabase();
			I.Import(File);
			Assert.Equal(0.25, ((Plan)I.Plans[1]).FirstObservation.Constraints["MoonPhase"].ParamValue[0]);

			// A separate importer and database are used, so the failed import below cannot touch
			// the rows checked above.
			Importer Bad = new Importer();
			Bad.DB = NewDatabase();
			// With M101's declination removed, the import is expected to throw LtException instead
			// of making rows.
			Assert.Throws<LtException>(() => Bad.ImportString(Request.Replace("<Declination>54.35</Declination>", "")));
		}

		[Fact]
		public void ElementClassesReadAndWriteTheirXml()
		{
			Coordinates C = Read(new Coordinates(), "<Coordinates><RightAscension>10.5</RightAscension><Declination>-20</Declination><DateTime>2012-03-01T20:00:00Z</DateTime></Coordinates>");
			Assert.Equal(-20.0, C.Declination);
			Coordinates C2 = Read(new Coordinates(), C.ToXml());
			Assert.Equal(10.5, C2.RightAscension);
			// The DateTime's text, including its trailing Z, survives the write and read.
			Assert.Equal("2012-03-01T20:00:00Z", C2.DateTime.ToString());
			C2.IsValidDateTime = false;
			// Clearing IsValidDateTime drops the element from the output while RightAscension and
			// Declination remain.
			Assert.DoesNotContain("DateTime", C2.ToXml());

			TimeRange T = Read(new TimeRange(), "<TimeRange><Earliest>2012-03-01T20:00:00</Earliest><Latest>2012-03-02T04:00:00</Latest></TimeRange>");
			Assert.Contains("<Latest>2012-03-02T04:00:00</Latest>", T.ToXml());

			Moon M = Read(new Moon(), "<Moon><Distance>15</Distance><Width>6</Width></Moon>");
			// Distance with Width selects the choice named "Lorentzian", and Width is then read
			// back under that member.
			Assert.Equal("Lorentzian", M.ChoiceSelectedElement);
			Assert.Equal(6.0, Read(new Moon(), M.ToXml()).Lorentzian.Width);

			ExposureOption E = new ExposureOption();
			E.Offset = new Offset();
			E.Offset.RightAscension = 1.5;
			Assert.Contains("<RightAscension>1.5</RightAscension>", E.ToXml());
		}

		[Fact]
		public void RestrictionsAndChoicesAreEnforced()
		{
			Coordinates C = new Coordinates();
			// Range rules are checked on assignment: RA 360 and Dec 90.5 are refused, while Dec
			// -90 below shows the lower end is accepted.
			Assert.Throws<LtInvalidValueException>(() => C.RightAscension = 360.0);
			Assert.Throws<LtInvalidValueException>(() => C.Declination = 90.5);
			C.Declination = -90.0;
			// DateTime was never set, so reading it throws rather than returning a default.
			Assert.Throws<LtInvalidStateException>(() => C.DateTime);
			// The same range rule applies when parsing: RA 400 in the text fails in Read.
			Assert.Throws<LtInvalidValueException>(() => Read(new Coordinates(), "<Coordinates><RightAscension>400</RightAscension><Declination>0</Declination></Coordinates>"));

			Moon M = new Moon();
			M.Down = true;
			// A refused Phase leaves the choice unchanged, still Down.
			Assert.Throws<LtInvalidValueException>(() => M.Phase = 1.5f);
			Assert.Equal("Down", M.ChoiceSelectedElement);
			// A valid Phase switches the choice: Down becomes invalid and is no longer written.
			M.Phase = 0.5f;
			Assert.False(M.IsValidDown);
			Assert.Contains("<Phase>0.5</Phase>", M.ToXml());
			Assert.DoesNotContain("Down", M.ToXml());

			ExposureOption E = new ExposureOption();
			E.Offset = new Offset();
			// Dither 0 is refused and Offset stays selected. The valid 2.0 then replaces Offset,
			// which reads as null.
			Assert.Throws<LtInvalidValueException>(() => E.Dither = 0.0f);
			E.Dither = 2.0f;
			Assert.Null(E.Offset);
			Assert.Equal("Dither", E.ChoiceSelectedElement);
			E.Offset = new Offset();
			// Setting IsValidDither to true also selects Dither and clears an Offset set just
			// before.
			E.IsValidDither = true;
			Assert.Null(E.Offset);
			Assert.Equal("Dither", E.ChoiceSelectedElement);
		}
	}
}
