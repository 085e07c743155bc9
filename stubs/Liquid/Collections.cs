// Replaces the collection classes of the LiquidTechnologies.Runtime.Net35 XML data-binding runtime
// (XmlCollectionBase, XmlCollection<T>, XmlTypeCollection<T>, XmlEnumCollection<T>,
// XmlAbstractCollection<T>), as the generated collection wrappers of the VOEvent library use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace LiquidTechnologies.Runtime.Net35
{
    /// <summary>
    /// The items of one repeated element (or group) with its minOccurs and maxOccurs (-1: unbounded).
    /// OnCollectionChange is raised after each change; clearing an empty collection changes nothing.
    /// </summary>
    public abstract class XmlCollectionBase : IEnumerable
    {
        public delegate void OnCollectionChangeEvent(object o, EventArgs args);

        public event OnCollectionChangeEvent OnCollectionChange;

        internal readonly List<object> Items = new List<object>();
        internal readonly string ElementName, TargetNamespace;
        internal readonly int MinOccurs, MaxOccurs;
        internal readonly Type ItemType;

        internal XmlCollectionBase(string elementName, string targetNamespace, int minOccurs, int maxOccurs, Type itemType)
        {
            ElementName = elementName;
            TargetNamespace = targetNamespace;
            MinOccurs = minOccurs;
            MaxOccurs = maxOccurs;
            ItemType = itemType;
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public void Clear()
        {
            if (Items.Count == 0)
                return;
            Items.Clear();
            Changed();
        }

        internal void AddItem(object item)
        {
            Items.Add(item);
            Changed();
        }

        /// <summary>The value of one item's XML text (primitive collections).</summary>
        internal virtual object ItemFromText(string text)
        {
            throw new NotSupportedException();
        }

        internal virtual string ItemToText(object item)
        {
            throw new NotSupportedException();
        }

        private void Changed()
        {
            if (OnCollectionChange != null)
                OnCollectionChange(this, EventArgs.Empty);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    public class XmlCollection<T> : XmlCollectionBase, IEnumerable<T>
    {
        /// <summary>isPseudoElement: the items are groups whose elements stand inline in the parent.</summary>
        public XmlCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs, bool isPseudoElement)
            : base(elementName, targetNamespace, minOccurs, maxOccurs, typeof(T)) { }

        internal XmlCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs)
            : base(elementName, targetNamespace, minOccurs, maxOccurs, typeof(T)) { }

        public T this[int index]
        {
            get { return (T)Items[index]; }
        }

        public void Add(T item)
        {
            AddItem(item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (object item in Items)
                yield return (T)item;
        }
    }

    /// <summary>Primitive values, converted with dataType, the whitespace rule and the restrictions.</summary>
    public class XmlTypeCollection<T> : XmlCollection<T>
    {
        private readonly Conversions.ConversionType _dataType;
        private readonly WhitespaceUtils.WhitespaceRule _wsRule;
        private readonly PrimitiveRestrictions _restrictions;

        /// <summary>
        /// formatOverride is dropped. Items are written by Conversions.ToText with no format
        /// applied.
        /// </summary>
        public XmlTypeCollection(string elementName, string targetNamespace, Conversions.ConversionType dataType, int minOccurs, int maxOccurs,
            string formatOverride, WhitespaceUtils.WhitespaceRule wsRule, PrimitiveRestrictions primValues)
            : base(elementName, targetNamespace, minOccurs, maxOccurs)
        {
            _dataType = dataType;
            _wsRule = wsRule;
            _restrictions = primValues;
        }

        internal override object ItemFromText(string text)
        {
            object value = Conversions.FromText(Conversions.stringFromString(text, _wsRule), _dataType);
            if (_restrictions != null)
                _restrictions.Check(value, ElementName);
            return value;
        }

        internal override string ItemToText(object item)
        {
            return Conversions.ToText(item, _dataType);
        }
    }

    /// <summary>Enumeration values, converted by the static fromString/toString methods of enumClass.</summary>
    public class XmlEnumCollection<T> : XmlCollection<T>
    {
        private readonly MethodInfo _fromString, _toString;

        public XmlEnumCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs, Type enumClass,
            string fromStringMethod, string toStringMethod)
            : base(elementName, targetNamespace, minOccurs, maxOccurs)
        {
            // Each method is looked up by name only, once per collection. A name that enumClass
            // lacks leaves the field null.
            _fromString = enumClass.GetMethod(fromStringMethod);
            _toString = enumClass.GetMethod(toStringMethod);
        }

        internal override object ItemFromText(string text)
        {
            return _fromString.Invoke(null, BindingFlags.DoNotWrapExceptions, null, new object[] { text }, null);
        }

        internal override string ItemToText(object item)
        {
            return (string)_toString.Invoke(null, BindingFlags.DoNotWrapExceptions, null, new[] { item }, null);
        }
    }

    /// <summary>Items typed by a shared interface; the factory arguments are kept, items are added by the caller.</summary>
    public class XmlAbstractCollection<T> : XmlCollection<T> where T : XmlObjectInterface
    {
        private readonly Type _classFactoryType;
        private readonly string _createObjectMethod;

        /// <summary>
        /// classFactoryType and createObjectMethod are stored but never called in this stub. Items
        /// come only through Add or through the serializer's creation of ItemType.
        /// </summary>
        public XmlAbstractCollection(string elementName, string targetNamespace, int minOccurs, int maxOccurs, Type classFactoryType, string createObjectMethod)
            : base(elementName, targetNamespace, minOccurs, maxOccurs)
        {
            _classFactoryType = classFactoryType;
            _createObjectMethod = createObjectMethod;
        }
    }
}
