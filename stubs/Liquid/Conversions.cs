// Replaces the value side of the LiquidTechnologies.Runtime.Net35 XML data-binding runtime:
// Conversions, WhitespaceUtils, PrimitiveRestrictions and XmlDateTime, as the generated VOEvent
// and RTML classes use them.
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;

namespace LiquidTechnologies.Runtime.Net35
{
    /// <summary>Text conversion of the primitive XML Schema types.</summary>
    public static class Conversions
    {
        public enum ConversionType
        {
            type_string = 0,
            type_float = 1,
            type_double = 2,
            type_boolean = 3,
            type_dateTime = 4,
        }

        /// <summary>The string with the whitespace rule applied.</summary>
        public static string stringFromString(string value, WhitespaceUtils.WhitespaceRule rule)
        {
            return rule == WhitespaceUtils.WhitespaceRule.Collapse ? WhitespaceUtils.Collapse(value) : value;
        }

        /// <summary>The value of the XML text, or LtInvalidValueException when the type refuses it.</summary>
        internal static object FromText(string text, ConversionType type)
        {
            try
            {
                switch (type)
                {
                    case ConversionType.type_float: return XmlConvert.ToSingle(text);
                    case ConversionType.type_double: return XmlConvert.ToDouble(text);
                    case ConversionType.type_boolean: return XmlConvert.ToBoolean(text);
                    case ConversionType.type_dateTime: return XmlDateTime.Parse(text);
                    default: return text;
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException)
            {
                throw new LtInvalidValueException("The text '" + text + "' is not a valid " + type);
            }
        }

        internal static string ToText(object value, ConversionType type)
        {
            switch (type)
            {
                case ConversionType.type_float: return XmlConvert.ToString((float)value);
                case ConversionType.type_double: return XmlConvert.ToString((double)value);
                case ConversionType.type_boolean: return XmlConvert.ToString((bool)value);
                case ConversionType.type_dateTime: return value.ToString();
                default: return (string)value ?? "";
            }
        }
    }

    public static class WhitespaceUtils
    {
        public enum WhitespaceRule
        {
            Preserve = 0,
            Collapse = 1,
        }

        /// <summary>The XML Schema whitespace rule "preserve": the text as it is.</summary>
        public static string Preserve(string value)
        {
            return value;
        }

        /// <summary>The XML Schema whitespace rule "collapse": runs of whitespace become one space, ends trimmed.</summary>
        public static string Collapse(string value)
        {
            return value == null ? null : Regex.Replace(value, "[ \t\r\n]+", " ").Trim(' ');
        }
    }

    /// <summary>
    /// The facets of a primitive type. The generated classes only ever bound numbers
    /// (min/max inclusive/exclusive); the other facets are taken and not checked.
    /// </summary>
    public class PrimitiveRestrictions
    {
        private readonly string _minInclusive, _maxInclusive, _minExclusive, _maxExclusive;

        public PrimitiveRestrictions(string pattern, long totalDigits, long fractionDigits,
            string minInclusive, string maxInclusive, string minExclusive, string maxExclusive,
            long length, long minLength, long maxLength)
        {
            _minInclusive = minInclusive;
            _maxInclusive = maxInclusive;
            _minExclusive = minExclusive;
            _maxExclusive = maxExclusive;
        }

        /// <summary>Throws LtInvalidValueException when the value lies outside the bounds.</summary>
        internal void Check(object value, string name)
        {
            if (value == null || (Empty(_minInclusive) && Empty(_maxInclusive) && Empty(_minExclusive) && Empty(_maxExclusive)))
                return;
            double v = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if ((!Empty(_minInclusive) && v < Bound(_minInclusive)) || (!Empty(_maxInclusive) && v > Bound(_maxInclusive))
                || (!Empty(_minExclusive) && v <= Bound(_minExclusive)) || (!Empty(_maxExclusive) && v >= Bound(_maxExclusive)))
                throw new LtInvalidValueException("The value " + Convert.ToString(value, CultureInfo.InvariantCulture) + " is outside the range allowed for " + name);
        }

        private static bool Empty(string facet) { return string.IsNullOrEmpty(facet); }
        private static double Bound(string facet) { return XmlConvert.ToDouble(facet); }
    }

    /// <summary>An xs:dateTime value, written back in the form it was read (with or without a zone).</summary>
    public class XmlDateTime : ICloneable
    {
        public enum DateType { DateTime = 0 }

        private DateTime _value;
        private TimeSpan? _offset;
        private DateType _type;

        public XmlDateTime(DateType type)
        {
            _type = type;
        }

        public DateType Type
        {
            get { return _type; }
        }

        /// <summary>Copies the value of another XmlDateTime into this one, with the given type.</summary>
        public void SetDateTime(XmlDateTime value, DateType type)
        {
            _value = value._value;
            _offset = value._offset;
            _type = type;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>The xs:dateTime text, e.g. 2012-02-15T12:30:00.5Z.</summary>
        public override string ToString()
        {
            string s = _value.ToString("yyyy-MM-dd'T'HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
            if (_offset == null) return s;
            if (_offset.Value == TimeSpan.Zero) return s + "Z";
            return s + (_offset.Value < TimeSpan.Zero ? "-" : "+") + _offset.Value.ToString(@"hh\:mm", CultureInfo.InvariantCulture);
        }

        internal static XmlDateTime Parse(string text)
        {
            Match m = Regex.Match(text ?? "", @"^(\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d(?:\.\d{1,7})?)(Z|[+-]\d\d:\d\d)?$");
            if (!m.Success) throw new FormatException();
            XmlDateTime d = new XmlDateTime(DateType.DateTime);
            d._value = DateTime.ParseExact(m.Groups[1].Value, "yyyy-MM-dd'T'HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);
            string zone = m.Groups[2].Value;
            if (zone == "Z") d._offset = TimeSpan.Zero;
            else if (zone != "") d._offset = TimeSpan.ParseExact(zone.Substring(1), @"hh\:mm", CultureInfo.InvariantCulture) * (zone[0] == '-' ? -1 : 1);
            return d;
        }
    }
}
