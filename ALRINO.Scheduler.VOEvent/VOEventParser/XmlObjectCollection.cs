using LiquidTechnologies.Runtime.Net35;

// Contains implementation for XmlObjectCollection class
// XmlObjectCollection is used to store array of generated complex types

namespace ALRINO.Scheduler.VOEventParser
{
    /// <summary>
    /// Collection of generated element classes; T needs a parameterless constructor so the base can
    /// create items while reading.
    /// </summary>
    public class XmlObjectCollection<T> : LiquidTechnologies.Runtime.Net35.XmlCollection<T> where T: LiquidTechnologies.Runtime.Net35.XmlObjectBase, new()
    {
        public XmlObjectCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs, bool isPseudoElement) : base(elementName, targetNamespace, minOccurs, maxOccurs, isPseudoElement) {}
    }
}
