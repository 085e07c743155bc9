/*
 * Converts four schema enumerations between C# enums and their schema text. Each enum has three
 * methods that work together. A ToString method switches on the value and returns the text. A
 * FromString method collapses whitespace in the input and switches on the result. A Names method
 * runs every declared value through ToString. The three methods for an enum must cover the same
 * members, or one of them ends in LtInvalidValueException.
 */
namespace ALRINO.Scheduler.VOEvent2
{
	using System;
	using System.Xml.Schema;
	using System.Collections.Specialized;
	using LiquidTechnologies.Runtime.Net35;

	public class Enumerations
	{
		/// <summary>
		/// Each member has a trailing underscore because string, float and int are C# keywords; the
		/// schema text drops the underscore, so float_ is written as "float".
		/// </summary>
		public enum DataType
		{
			string_,
			float_,
			int_,
		}

		public static string DataTypeToString(DataType enumValue)
		{
			// The default branch is reached only by a value cast from an integer outside the
			// declared members, such as (DataType)7.
			switch (enumValue)
			{
			case DataType.string_:
				return "string";
			case DataType.float_:
				return "float";
			case DataType.int_:
				return "int";
			default:
				throw new LtInvalidValueException("Unknown enumeration value for ALRINO.Scheduler.VOEvent2.Enumerations.DataType [" + enumValue + "]");
			}
		}

		public static DataType DataTypeFromString(string enumValue)
		{
			// The input is collapsed by the XML Schema rule before matching, so " int " yields
			// int_. The string switch is ordinal and case-sensitive, so "Int" falls through to the
			// throw.
			switch (WhitespaceUtils.Collapse(enumValue))
			{
			case "string":
				return DataType.string_;
			case "float":
				return DataType.float_;
			case "int":
				return DataType.int_;
			}
			// The message quotes the input as passed in, not the collapsed text that was matched.
			throw new LtInvalidValueException("Unknown enumeration value for ALRINO.Scheduler.VOEvent2.Enumerations.DataType [" + enumValue + "]");
		}

		public static StringCollection DataTypeNames()
		{
			StringCollection names = new StringCollection();
			
	 		// Enum.GetValues returns members in ascending order of their underlying values, which
	 		// here is declaration order, so the list is string, float, int. Each entry round-trips
	 		// through DataTypeFromString.
	 		foreach(DataType value in Enum.GetValues(typeof(DataType)))
			{ 
				names.Add(DataTypeToString(value));
			}
			return names;
		}

		/// <summary>
		/// A hyphen cannot appear in a C# identifier, so every hyphen in the schema text is spelled
		/// Minus in the member name; IdValuesToString turns TTMinusICRSMinusTOPO back into
		/// "TT-ICRS-TOPO".
		/// </summary>
		public enum IdValues
		{
			TTMinusICRSMinusTOPO,
			UTCMinusICRSMinusTOPO,
			TTMinusFK5MinusTOPO,
			UTCMinusFK5MinusTOPO,
			GPSMinusICRSMinusTOPO,
			GPSMinusFK5MinusTOPO,
			TTMinusICRSMinusGEO,
			UTCMinusICRSMinusGEO,
			TTMinusFK5MinusGEO,
			UTCMinusFK5MinusGEO,
			GPSMinusICRSMinusGEO,
			TDBMinusICRSMinusBARY,
			TDBMinusFK5MinusBARY,
			UTCMinusGEODMinusTOPO,
		}

		public static string IdValuesToString(IdValues enumValue)
		{
			switch (enumValue)
			{
			case IdValues.TTMinusICRSMinusTOPO:
				return "TT-ICRS-TOPO";
			case IdValues.UTCMinusICRSMinusTOPO:
				return "UTC-ICRS-TOPO";
			case IdValues.TTMinusFK5MinusTOPO:
				return "TT-FK5-TOPO";
			case IdValues.UTCMinusFK5MinusTOPO:
				return "UTC-FK5-TOPO";
			case IdValues.GPSMinusICRSMinusTOPO:
				return "GPS-ICRS-TOPO";
			case IdValues.GPSMinusFK5MinusTOPO:
				return "GPS-FK5-TOPO";
			case IdValues.TTMinusICRSMinusGEO:
				return "TT-ICRS-GEO";
			case IdValues.UTCMinusICRSMinusGEO:
				return "UTC-ICRS-GEO";
			case IdValues.TTMinusFK5MinusGEO:
				return "TT-FK5-GEO";
			case IdValues.UTCMinusFK5MinusGEO:
				return "UTC-FK5-GEO";
			case IdValues.GPSMinusICRSMinusGEO:
				return "GPS-ICRS-GEO";
			case IdValues.TDBMinusICRSMinusBARY:
				return "TDB-ICRS-BARY";
			case IdValues.TDBMinusFK5MinusBARY:
				return "TDB-FK5-BARY";
			case IdValues.UTCMinusGEODMinusTOPO:
				return "UTC-GEOD-TOPO";
			default:
				throw new LtInvalidValueException("Unknown enumeration value for ALRINO.Scheduler.VOEvent2.Enumerations.IdValues [" + enumValue + "]");
			}
		}

		public static IdValues IdValuesFromString(string enumValue)
		{
			// This uses the same collapse-then-match rule as DataTypeFromString. All fourteen
			// strings are upper case and must match exactly, so "tt-icrs-topo" throws.
			switch (WhitespaceUtils.Collapse(enumValue))
			{
			case "TT-ICRS-TOPO":
				return IdValues.TTMinusICRSMinusTOPO;
			case "UTC-ICRS-TOPO":
				return IdValues.UTCMinusICRSMinusTOPO;
			case "TT-FK5-TOPO":
				return IdValues.TTMinusFK5MinusTOPO;
			case "UTC-FK5-TOPO":
				return IdValues.UTCMinusFK5MinusTOPO;
			case "GPS-ICRS-TOPO":
				return IdValues.GPSMinusICRSMinusTOPO;
			case "GPS-FK5-TOPO":
				return IdValues.GPSMinusFK5MinusTOPO;
			case "TT-ICRS-GEO":
				return IdValues.TTMinusICRSMinusGEO;
			case "UTC-ICRS-GEO":
				return IdValues.UTCMinusICRSMinusGEO;
			case "TT-FK5-GEO":
				return IdValues.TTMinusFK5MinusGEO;
			case "UTC-FK5-GEO":
				return IdValues.UTCMinusFK5MinusGEO;
			case "GPS-ICRS-GEO":
				return IdValues.GPSMinusICRSMinusGEO;
			case "TDB-ICRS-BARY":
				return IdValues.TDBMinusICRSMinusBARY;
			case "TDB-FK5-BARY":
				return IdValues.TDBMinusFK5MinusBARY;
			case "UTC-GEOD-TOPO":
				return IdValues.UTCMinusGEODMinusTOPO;
			}
			throw new LtInvalidValueException("Unknown enumeration value for ALRINO.Scheduler.VOEvent2.Enumerations.IdValues [" + enumValue + "]");
		}

		public static StringCollection IdValuesNames()
		{
			StringCollection names = new StringCollection();
			
	 		// This yields fourteen entries in declaration order, each in hyphenated form.
	 		foreach(IdValues value in Enum.GetValues(typeof(IdValues)))
			{ 
				names.Add(IdValuesToString(value));
			}
			return names;
		}

		public enum RoleValues
		{
			Observation,
			Prediction,
			Utility,
			Test,
		}

		public static string RoleValuesToString(RoleValues enumValue)
		{
			// The members are capitalised but the schema text is lower case.
			// RoleValuesFromString("observation") returns Observation, while "Observation" throws.
			switch (enumValue)
			{
			case RoleValues.Observation:
				return "observation";
			case RoleValues.Prediction:
				return "prediction";
			case RoleValues.Utility:
				return "utility";
			case RoleValues.Test:
				return "test";
			default:
				throw new LtInvalidValueException("Unknown enumeration value for ALRINO.Scheduler.VOEvent2.Enumerations.RoleValues [" + enumValue + "]");
			}
		}

		public static RoleValues RoleValuesFromString(string enumValue)
		{
			switch (WhitespaceUtils.Collapse(enumValue))
			{
			case "observation":
				return RoleValues.Observation;
			case "prediction":
				return RoleValues.Prediction;
			case "utility":
				return RoleValues.Utility;
			case "test":
				return RoleValues.Test;
			}
			throw new LtInvalidValueException("Unknown enumeration value for ALRINO.Scheduler.VOEvent2.Enumerations.RoleValues [" + enumValue + "]");
		}

		public static StringCollection RoleValuesNames()
		{
			StringCollection names = new StringCollection();
			
	 		// The result is observation, prediction, utility, test, in that order.
	 		foreach(RoleValues value in Enum.GetValues(typeof(RoleValues)))
			{ 
				names.Add(RoleValuesToString(value));
			}
			return names;
		}

		public enum CiteValues
		{
			Followup,
			Supersedes,
			Retraction,
		}

		public static string CiteValuesToString(CiteValues enumValue)
		{
			// The members are capitalised, but the text written out is lower case to match
			// CiteValuesFromString.
			switch (enumValue)
			{
			case CiteValues.Followup:
				return "followup";
			case CiteValues.Supersedes:
				return "supersedes";
			case CiteValues.Retraction:
				return "retraction";
			default:
				throw new LtInvalidValueException("Unknown enumeration value for ALRINO.Scheduler.VOEvent2.Enumerations.CiteValues [" + enumValue + "]");
			}
		}

		public static CiteValues CiteValuesFromString(string enumValue)
		{
			// An unknown string such as "follow-up" matches no case and ends at the throw below
			// the switch.
			switch (WhitespaceUtils.Collapse(enumValue))
			{
			case "followup":
				return CiteValues.Followup;
			case "supersedes":
				return CiteValues.Supersedes;
			case "retraction":
				return CiteValues.Retraction;
			}
			throw new LtInvalidValueException("Unknown enumeration value for ALRINO.Scheduler.VOEvent2.Enumerations.CiteValues [" + enumValue + "]");
		}

		public static StringCollection CiteValuesNames()
		{
			StringCollection names = new StringCollection();
			
	 		// The result is followup, supersedes, retraction, in that order.
	 		foreach(CiteValues value in Enum.GetValues(typeof(CiteValues)))
			{ 
				names.Add(CiteValuesToString(value));
			}
			return names;
		}

	}

}
