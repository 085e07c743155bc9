using LiquidTechnologies.Runtime.Net35;

// Contains implementation for XmlSimpleTypeCollection class
// XmlSimpleTypeCollection is used to store array of primitive types

namespace ALRINO.Scheduler.VOEventParser
{
	/// <summary>
	/// Collection of primitive values, converted with dataType, formatOverride and the given
	/// whitespace rule.
	/// </summary>
	public class XmlSimpleTypeCollection<T>: LiquidTechnologies.Runtime.Net35.XmlTypeCollection<T>
	{
        public XmlSimpleTypeCollection(string elementName, string targetNamespace, Conversions.ConversionType dataType,
            int minOccurs, int maxOccurs, string formatOverride, WhitespaceUtils.WhitespaceRule wsRule, PrimitiveRestrictions primValues)
            : base(elementName, targetNamespace, dataType, minOccurs, maxOccurs, formatOverride, wsRule, primValues){}
	}
}
