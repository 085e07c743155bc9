// Replaces the base classes of the LiquidTechnologies.Runtime.Net35 XML data-binding runtime
// (XmlObjectInterface, XmlObjectBase, XmlGeneratedClass) with the members the generated VOEvent
// and RTML classes override and call. Reading and writing are in Serializer.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace LiquidTechnologies.Runtime.Net35
{
    public interface XmlObjectInterface
    {
        string Namespace { get; }

        XmlObjectBase GetBase();
    }

    public abstract partial class XmlObjectBase : XmlObjectInterface, ICloneable
    {
        /// <summary>The compositor of a class's elements.</summary>
        public enum XmlElementGroupType
        {
            Sequence = 0,
            All = 1,
            Choice = 2,
        }

        /// <summary>An element of its own, or a group whose elements stand inline in the parent.</summary>
        public enum XmlElementType
        {
            Element = 0,
            PseudoElement = 1,
        }

        private static readonly List<string[]> _registrations = new List<string[]>();

        /// <summary>The name this object is written under.</summary>
        protected string _elementName;

        protected abstract void Init();

        public abstract object Clone();

        protected abstract string TargetNamespace { get; }

        public abstract string Namespace { get; }

        public abstract XmlObjectBase GetBase();

        /// <summary>Keeps the licence registration as given; nothing is checked.</summary>
        public static void Register(string licensee, string schema, string key)
        {
            lock (_registrations)
            {
                _registrations.Add(new[] { licensee, schema, key });
            }
        }

        public static XmlDocument LoadXmlDocument(string xmlIn, SerializationContext context)
        {
            XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(xmlIn);
            return doc;
        }

        public static XmlDocument LoadXmlDocument(Stream stream, SerializationContext context)
        {
            XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
            doc.Load(stream);
            return doc;
        }

        protected static void SetElementName(XmlObjectBase element, string elementName)
        {
            element._elementName = elementName;
        }

        protected static void Throw_IfPropertyIsNull(object value, string propertyName)
        {
            if (value == null)
                throw new LtInvalidValueException("The Property " + propertyName + " is mandatory and may not be null");
        }

        /// <summary>Checks a value against the restriction of this class's element number index (in declaration order).</summary>
        protected void CheckElementRestriction(int index, object value)
        {
            Describe(GetType()).Elements[index].CheckValue(value);
        }

        /// <summary>Checks a value against the restriction of this class's attribute number index (in declaration order).</summary>
        protected void CheckAttributeRestriction(int index, object value)
        {
            Describe(GetType()).Attributes[index].CheckValue(value);
        }
    }

    /// <summary>The base of every generated class.</summary>
    public abstract class XmlGeneratedClass : XmlObjectBase
    {
    }
}
