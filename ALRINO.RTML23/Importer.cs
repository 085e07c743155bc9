namespace ALRINO.RTML23 
{
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using LiquidTechnologies.Runtime.Net35;
using ALRINO.Scheduler;

	/// <summary>
	/// Imports an RTML 2.3 request into the scheduler database: its Contact as a user, its
	/// Project, one plan per Request, one observation per Target and one image set per Picture.
	/// The Schedule's TimeRange gives the plan's earliest and latest times, and its Moon the
	/// matching moon constraint of each observation.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class Importer : _Importer
	{
		private Database m_DB;
		private ArrayList m_Users = new ArrayList();
		private ArrayList m_Projects = new ArrayList();
		private ArrayList m_Plans = new ArrayList();

		public Database DB
		{
			get { return m_DB; }
			set { m_DB = value; }
		}

		public ArrayList Users
		{
			get { return m_Users; }
		}

		public ArrayList Projects
		{
			get { return m_Projects; }
		}

		public ArrayList Plans
		{
			get { return m_Plans; }
		}

		public void Import(string RtmlFile)
		{
			using (Stream S = new FileStream(RtmlFile, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				_import(XmlObjectBase.LoadXmlDocument(S, SerializationContext.Default));
			}
		}

		public void ImportString(string XML)
		{
			_import(XmlObjectBase.LoadXmlDocument(XML, SerializationContext.Default));
		}

		private void _import(XmlDocument Doc)
		{
			XmlElement RTML = Doc.DocumentElement;

			User U = m_DB.AddNewUser(_text(RTML, "Contact/Name"), _text(RTML, "Contact/Email"));
			m_Users.Add(U);
			Project R = m_DB.AddNewProject(U.ID, _text(RTML, "Project"));
			m_Projects.Add(R);

			foreach (XmlElement Request in RTML.SelectNodes("Request"))
			{
				Plan P = m_DB.AddNewPlan(R.ID, _text(Request, "ID"));
				P.Description = _text(Request, "Description");

				Moon M = null;
				XmlElement Schedule = (XmlElement)Request.SelectSingleNode("Schedule");
				if (Schedule != null)
				{
					TimeRange T = (TimeRange)_read(new TimeRange(), Schedule);
					if (T != null)
					{
						P.Earliest = _dateTime(T.Earliest);
						P.Latest = _dateTime(T.Latest);
					}
					M = (Moon)_read(new Moon(), Schedule);
				}

				foreach (XmlElement Target in Request.SelectNodes("Target"))
				{
					Observation O = m_DB.AddNewObservation(P.ID);
					Coordinates C = (Coordinates)_read(new Coordinates(), Target);
					O.Name = _text(Target, "Name");
					O.RA = C.RightAscension;
					O.Dec = C.Declination;
					O.SetCount = 1;
					if (M != null)
					{
						_setMoon(O, M);
					}

					foreach (XmlElement Picture in Target.SelectNodes("Picture"))
					{
						Image I = m_DB.AddNewImage(O.ID);
						I.Name = _text(Picture, "Name");
						I.RepeatCount = short.Parse(_text(Picture, "@count", "1"), CultureInfo.InvariantCulture);
						I.ExposureInterval = float.Parse(_text(Picture, "ExposureTime"), CultureInfo.InvariantCulture);
						I.Binning = short.Parse(_text(Picture, "Binning", "1"), CultureInfo.InvariantCulture);
						I.Filter = _text(Picture, "Filter");
						XmlNode Dither = Picture.SelectSingleNode("Dither");
						if (Dither != null)
						{
							// Read through the Picture's ExposureOption choice, which checks its range
							ExposureOption E = new ExposureOption();
							E.Dither = XmlConvert.ToSingle(Dither.InnerText.Trim());
							I.Dither = E.Dither;
						}
						I.Update(true);
					}
					O.Update(true);
				}
				P.Update(true);
				m_Plans.Add(P);
			}
		}

		/// <summary>
		/// Sets the moon constraint that the Moon's selected choice names.
		/// </summary>
		private void _setMoon(Observation O, Moon M)
		{
			switch (M.ChoiceSelectedElement)
			{
				case "Down":
					O.Constraints["MoonDown"].ParamValue[0] = M.Down;
					break;
				case "Phase":
					O.Constraints["MoonPhase"].ParamValue[0] = M.Phase;
					break;
				case "Lorentzian":
					O.Constraints["MoonAvoidance"].ParamValue[0] = M.Lorentzian.Distance;
					O.Constraints["MoonAvoidance"].ParamValue[1] = M.Lorentzian.Width;
					break;
			}
		}

		/// <summary>
		/// Reads the child of Parent that the element class is named for into it; null when there is none.
		/// </summary>
		private static XmlObjectBase _read(XmlObjectBase Element, XmlElement Parent)
		{
			XmlElement E = (XmlElement)Parent.SelectSingleNode(Element.GetType().Name);
			if (E == null)
			{
				return null;
			}
			Element.FromXmlElement(E, SerializationContext.Default);
			return Element;
		}

		private static string _text(XmlElement Parent, string Path, string Default = "")
		{
			XmlNode N = Parent.SelectSingleNode(Path);
			return N == null ? Default : N.InnerText.Trim();
		}

		private static DateTime _dateTime(XmlDateTime T)
		{
			return XmlConvert.ToDateTime(T.ToString(), XmlDateTimeSerializationMode.RoundtripKind);
		}
	}
}
