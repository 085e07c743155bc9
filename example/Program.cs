// Uses the libraries the way a caller does: imports an RTML request into a scheduler database,
// reads the plans back and exports one as XML, then parses a VOEvent and reads it.
// Usage: dotnet run --project example -- <database file> <RTML file> <VOEvent file>
using System;
using System.Xml;
using ALRINO.RTML23;
using ALRINO.Scheduler;
using ALRINO.Scheduler.VOEvent2;
using ClassFactory = ALRINO.Scheduler.VOEventParser.ClassFactory;

class Example
{
	static void Main(string[] args)
	{
		Database DB = new Database(args[0]);
		Importer I = new Importer();
		I.DB = DB;
		I.Import(args[1]);

		foreach (Plan P in I.Plans)
		{
			Console.WriteLine("Plan " + P.Name + " (" + P.Status + ")");
			foreach (Observation O in P.Observations)
			{
				Console.WriteLine("  Observation " + O.Name + " RA " + O.RA + " Dec " + O.Dec);
				foreach (Image Set in O.Images)
					Console.WriteLine("    Image set " + Set.Name + ": " + Set.RepeatCount + " x " + Set.ExposureInterval + " s, filter " + Set.Filter + ", binning " + Set.Binning);
			}
		}

		XmlTextWriter X = new XmlTextWriter(Console.Out);
		X.Formatting = Formatting.Indented;
		((Plan)I.Plans[0]).ExportXml(X);
		X.Flush();
		Console.WriteLine();

		VOEvent E = (VOEvent)ClassFactory.FromXmlFile(args[2]);
		Console.WriteLine("VOEvent " + E.Ivorn + ", role " + Enumerations.RoleValuesToString(E.Role));
		foreach (Whats W in E.What.What_Groups)
			if (W.ChoiceSelectedElement == "params_")
				foreach (Param Par in W.params_)
					Console.WriteLine("  " + Par.Name + " = " + Par.Value);
	}
}
