using System;

using LiquidTechnologies.Runtime.Net35;

// Contains implementation for XmlEnumTypeCollection class
// XmlEnumTypeCollection is used to store array of enumerations

namespace ALRINO.Scheduler.VOEventParser
{
    /// <summary>
    /// Collection of enumeration values, converted to and from text by the named methods on
    /// enumClass.
    /// </summary>
    public class XmlEnumTypeCollection<T>: LiquidTechnologies.Runtime.Net35.XmlEnumCollection<T>
    {
        public XmlEnumTypeCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs, System.Type enumClass,
            string fromStringMethod, string toStringMethod)
            : base(elementName, targetNamespace, minOccurs, maxOccurs, enumClass, fromStringMethod, toStringMethod){ }
    }
}
