using System;

using LiquidTechnologies.Runtime.Net35;

// Contains implementation for XmlAbstractObjectCollection class
// XmlAbstractObjectCollection is used to store array of a common base class (useful in the case of inheritance)

namespace ALRINO.Scheduler.VOEventParser
{
    /// <summary>
    /// Collection typed by a shared interface; items are built through the named factory method on
    /// classFactoryType.
    /// </summary>
    public class XmlAbstractObjectCollection<T> : LiquidTechnologies.Runtime.Net35.XmlAbstractCollection<T> where T : LiquidTechnologies.Runtime.Net35.XmlObjectInterface
    {
        public XmlAbstractObjectCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs, System.Type classFactoryType, string createObjectMethod) : 
            base(elementName, targetNamespace, minOccurs, maxOccurs, classFactoryType, createObjectMethod) { }
    }
}
