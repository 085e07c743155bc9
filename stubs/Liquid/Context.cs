// Replaces SerializationContext, SchemaType and ClassFactoryHelper of the
// LiquidTechnologies.Runtime.Net35 XML data-binding runtime, as the generated ClassFactory and
// Registration of the VOEvent library use them.
using System;
using System.Collections.Generic;
using System.Xml;

namespace LiquidTechnologies.Runtime.Net35
{
    public enum SchemaType
    {
        XSD,
    }

    /// <summary>Settings for reading and writing; ToXml declares the NamespaceAliases of Default on the root element.</summary>
    public class SerializationContext
    {
        private static readonly SerializationContext _default = new SerializationContext();
        private readonly Dictionary<string, string> _namespaceAliases = new Dictionary<string, string>();

        public static SerializationContext Default
        {
            get { return _default; }
        }

        public SchemaType SchemaType { get; set; }

        /// <summary>Prefix to namespace URI.</summary>
        public Dictionary<string, string> NamespaceAliases
        {
            get { return _namespaceAliases; }
        }
    }

    public static class ClassFactoryHelper
    {
        private const string XsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>The local name of the element's xsi:type, or "" when it has none.</summary>
        public static string GetElementType(XmlElement element)
        {
            string type = element.GetAttribute("type", XsiNamespace);
            return type.Substring(type.IndexOf(':') + 1);
        }

        /// <summary>The namespace URI that the prefix of the element's xsi:type stands for.</summary>
        public static string GetElementTypeNamespaceUri(XmlElement element)
        {
            string type = element.GetAttribute("type", XsiNamespace);
            int colon = type.IndexOf(':');
            return element.GetNamespaceOfPrefix(colon < 0 ? "" : type.Substring(0, colon));
        }

        /// <summary>A new object of the class mapped to the name in the namespace, or null when there is none.</summary>
        public static XmlObjectBase CreateObject(Dictionary<string, Dictionary<string, Type>> nsMap, string elementName, string elementNamespace, SerializationContext context)
        {
            Dictionary<string, Type> map;
            Type type;
            if (nsMap.TryGetValue(elementNamespace ?? "", out map) && map.TryGetValue(elementName, out type))
                return (XmlObjectBase)Activator.CreateInstance(type);
            return null;
        }
    }
}
