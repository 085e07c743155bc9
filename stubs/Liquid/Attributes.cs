// Replaces the metadata attributes of the LiquidTechnologies.Runtime.Net35 XML data-binding
// runtime (XmlObjectInfo, ElementInfo{Seq,All,Choice}{Prim,Cls}{Mnd,Opt,Col}, AttributeInfoPrimitive,
// AttributeInfoEnum, PrimitiveValueInfo) with the constructor forms the generated classes use.
// The reader and writer in Serializer.cs work from them.
using System;
using CT = LiquidTechnologies.Runtime.Net35.Conversions.ConversionType;
using WS = LiquidTechnologies.Runtime.Net35.WhitespaceUtils.WhitespaceRule;
using ET = LiquidTechnologies.Runtime.Net35.XmlObjectBase.XmlElementType;

namespace LiquidTechnologies.Runtime.Net35
{
    /// <summary>Describes a generated class: its compositor, its kind, and its name and namespace.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class XmlObjectInfoAttribute : Attribute
    {
        internal readonly XmlObjectBase.XmlElementGroupType GroupType;
        internal readonly ET ElementType;
        internal readonly string Name, Namespace;

        /// <summary>
        /// isElement, isAbstract and isMixed are accepted and dropped in this stub. The serializer
        /// therefore reads and writes an abstract or mixed class exactly like any other class. Only
        /// the compositor, the element kind, the name and the namespace are kept.
        /// </summary>
        public XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType groupType, ET elementType, string elementName,
            string targetNamespace, bool isElement, bool isAbstract, bool isMixed)
        {
            GroupType = groupType;
            ElementType = elementType;
            Name = elementName;
            Namespace = targetNamespace;
        }
    }

    /// <summary>What every member attribute tells the serializer about one property.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class XmlMemberInfoAttribute : Attribute
    {
        internal enum Kind { PrimMnd, PrimOpt, PrimCol, ClsMnd, ClsOpt, ClsCol, Attribute, EnumAttribute, Text }

        internal Kind MemberKind;
        internal string Name, Namespace, IsValidName;
        internal ET ElementType;
        internal Type ClassType;
        internal CT Conversion;
        internal WS Rule;
        internal PrimitiveRestrictions Restrictions;
        internal Type EnumClass;
        internal string FromStringMethod, ToStringMethod, DefaultValue;

        internal XmlMemberInfoAttribute(Kind kind, string name, string ns, string isValidName)
        {
            MemberKind = kind;
            Name = name;
            Namespace = ns;
            IsValidName = isValidName;
        }

        internal XmlMemberInfoAttribute(Kind kind, string name, string ns, ET elementType, Type classType)
            : this(kind, name, ns, null)
        {
            ElementType = elementType;
            ClassType = classType;
        }

        internal XmlMemberInfoAttribute(Kind kind, string name, string ns, string isValidName, CT conversion, WS rule,
            string minInclusive, string maxInclusive, string minExclusive, string maxExclusive)
            : this(kind, name, ns, isValidName)
        {
            Conversion = conversion;
            Rule = rule;
            // Only the four numeric bounds are kept from the facets. The pattern becomes "" and
            // the digit and length facets become -1, so none of those are checked when a value is
            // read.
            Restrictions = new PrimitiveRestrictions("", -1, -1, minInclusive, maxInclusive, minExclusive, maxExclusive, -1, -1, -1);
        }

        internal bool IsElement
        {
            get { return MemberKind <= Kind.ClsCol; }
        }

        internal bool IsAttribute
        {
            get { return MemberKind == Kind.Attribute || MemberKind == Kind.EnumAttribute; }
        }

        /// <summary>Content that must be there: a mandatory element (collections say so by their minOccurs).</summary>
        internal bool Mandatory
        {
            get { return MemberKind == Kind.PrimMnd || MemberKind == Kind.ClsMnd; }
        }

        /// <summary>A class element that is a group read and written inline in its parent, not an element of its own.</summary>
        internal bool IsGroup
        {
            get { return ElementType == ET.PseudoElement; }
        }
    }

    // Primitive element, mandatory: (name, ns, defaultValue, type, format, whitespace, facets...)
    public abstract class ElementInfoPrimMndAttribute : XmlMemberInfoAttribute
    {
        internal ElementInfoPrimMndAttribute(string name, string ns, CT type, WS rule, string minInc, string maxInc, string minExc, string maxExc)
            : base(Kind.PrimMnd, name, ns, null, type, rule, minInc, maxInc, minExc, maxExc) { }
    }
    public sealed class ElementInfoSeqPrimMndAttribute : ElementInfoPrimMndAttribute
    {
        /// <summary>
        /// defaultValue, formatOverride, pattern, the digit and length facets and enumerations are
        /// accepted and dropped here, and in each sibling constructor of this shape. An absent
        /// element takes no default, and its text is neither formatted nor matched against those
        /// facets.
        /// </summary>
        public ElementInfoSeqPrimMndAttribute(string name, string ns, object defaultValue, CT type, string formatOverride, WS rule, string pattern, long totalDigits, long fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, long length, long minLength, long maxLength, object enumerations = null)
            : base(name, ns, type, rule, minInclusive, maxInclusive, minExclusive, maxExclusive) { }
    }
    public sealed class ElementInfoAllPrimMndAttribute : ElementInfoPrimMndAttribute
    {
        public ElementInfoAllPrimMndAttribute(string name, string ns, object defaultValue, CT type, string formatOverride, WS rule, string pattern, long totalDigits, long fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, long length, long minLength, long maxLength, object enumerations = null)
            : base(name, ns, type, rule, minInclusive, maxInclusive, minExclusive, maxExclusive) { }
    }

    // Primitive element, optional, present while the property named isValidName is true.
    public abstract class ElementInfoPrimOptAttribute : XmlMemberInfoAttribute
    {
        internal ElementInfoPrimOptAttribute(string name, string ns, string isValidName, CT type, WS rule, string minInc, string maxInc, string minExc, string maxExc)
            : base(Kind.PrimOpt, name, ns, isValidName, type, rule, minInc, maxInc, minExc, maxExc) { }
    }
    public sealed class ElementInfoSeqPrimOptAttribute : ElementInfoPrimOptAttribute
    {
        public ElementInfoSeqPrimOptAttribute(string name, string ns, string isValidName, object defaultValue, CT type, string formatOverride, WS rule, string pattern, long totalDigits, long fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, long length, long minLength, long maxLength, object enumerations = null)
            : base(name, ns, isValidName, type, rule, minInclusive, maxInclusive, minExclusive, maxExclusive) { }
    }
    public sealed class ElementInfoAllPrimOptAttribute : ElementInfoPrimOptAttribute
    {
        public ElementInfoAllPrimOptAttribute(string name, string ns, string isValidName, object defaultValue, CT type, string formatOverride, WS rule, string pattern, long totalDigits, long fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, long length, long minLength, long maxLength, object enumerations = null)
            : base(name, ns, isValidName, type, rule, minInclusive, maxInclusive, minExclusive, maxExclusive) { }
    }
    public sealed class ElementInfoChoicePrimOptAttribute : ElementInfoPrimOptAttribute
    {
        public ElementInfoChoicePrimOptAttribute(string name, string ns, string isValidName, object defaultValue, CT type, string formatOverride, WS rule, string pattern, long totalDigits, long fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, long length, long minLength, long maxLength, object enumerations = null)
            : base(name, ns, isValidName, type, rule, minInclusive, maxInclusive, minExclusive, maxExclusive) { }
    }

    // Primitive collection: the XmlTypeCollection itself holds the type, rule and occurrences.
    public abstract class ElementInfoPrimColAttribute : XmlMemberInfoAttribute
    {
        internal ElementInfoPrimColAttribute(string name, string ns) : base(Kind.PrimCol, name, ns, null) { }
    }
    public sealed class ElementInfoSeqPrimColAttribute : ElementInfoPrimColAttribute
    {
        public ElementInfoSeqPrimColAttribute(string name, string ns) : base(name, ns) { }
    }
    public sealed class ElementInfoChoicePrimColAttribute : ElementInfoPrimColAttribute
    {
        public ElementInfoChoicePrimColAttribute(string name, string ns) : base(name, ns) { }
    }

    // Class element (or inline group), mandatory.
    public abstract class ElementInfoClsMndAttribute : XmlMemberInfoAttribute
    {
        internal ElementInfoClsMndAttribute(string name, string ns, ET elementType, Type classType) : base(Kind.ClsMnd, name, ns, elementType, classType) { }
    }
    public sealed class ElementInfoAllClsMndAttribute : ElementInfoClsMndAttribute
    {
        /// <summary>
        /// The option argument is accepted and dropped in this stub.
        /// </summary>
        public ElementInfoAllClsMndAttribute(string name, string ns, ET elementType, Type classType, bool option) : base(name, ns, elementType, classType) { }
    }

    // Class element (or inline group), optional: present while the property is not null.
    public abstract class ElementInfoClsOptAttribute : XmlMemberInfoAttribute
    {
        internal ElementInfoClsOptAttribute(string name, string ns, ET elementType, Type classType) : base(Kind.ClsOpt, name, ns, elementType, classType) { }
    }
    public sealed class ElementInfoAllClsOptAttribute : ElementInfoClsOptAttribute
    {
        public ElementInfoAllClsOptAttribute(string name, string ns, ET elementType, Type classType) : base(name, ns, elementType, classType) { }
    }
    public sealed class ElementInfoChoiceClsOptAttribute : ElementInfoClsOptAttribute
    {
        public ElementInfoChoiceClsOptAttribute(string name, string ns, ET elementType, Type classType) : base(name, ns, elementType, classType) { }
    }

    // Collection of class elements (or of inline groups); the XmlCollection holds the occurrences.
    public abstract class ElementInfoClsColAttribute : XmlMemberInfoAttribute
    {
        internal ElementInfoClsColAttribute(string name, string ns, ET elementType) : base(Kind.ClsCol, name, ns, elementType, null) { }
    }
    public sealed class ElementInfoSeqClsColAttribute : ElementInfoClsColAttribute
    {
        public ElementInfoSeqClsColAttribute(string name, string ns, ET elementType) : base(name, ns, elementType) { }
    }
    public sealed class ElementInfoChoiceClsColAttribute : ElementInfoClsColAttribute
    {
        public ElementInfoChoiceClsColAttribute(string name, string ns, ET elementType) : base(name, ns, elementType) { }
    }

    /// <summary>A primitive attribute; without isValidName it is mandatory and always written.</summary>
    public sealed class AttributeInfoPrimitiveAttribute : XmlMemberInfoAttribute
    {
        /// <summary>
        /// formatOverride, pattern, the digit and length facets and enumerations are dropped, as
        /// for the element attributes. This form leaves IsValidName null, so FromXmlElement throws
        /// when the attribute is missing.
        /// </summary>
        public AttributeInfoPrimitiveAttribute(string name, string ns, CT type, string formatOverride, WS rule, string pattern, long totalDigits, long fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, long length, long minLength, long maxLength, object enumerations = null)
            : base(Kind.Attribute, name, ns, null, type, rule, minInclusive, maxInclusive, minExclusive, maxExclusive) { }

        public AttributeInfoPrimitiveAttribute(string name, string ns, string isValidName, CT type, string formatOverride, WS rule, string pattern, long totalDigits, long fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, long length, long minLength, long maxLength, object enumerations = null)
            : base(Kind.Attribute, name, ns, isValidName, type, rule, minInclusive, maxInclusive, minExclusive, maxExclusive) { }
    }

    /// <summary>An enumerated attribute, converted by the static fromString/toString methods of enumClass.</summary>
    public sealed class AttributeInfoEnumAttribute : XmlMemberInfoAttribute
    {
        public AttributeInfoEnumAttribute(string name, string ns, string isValidName, Type enumClass, string fromStringMethod, string toStringMethod, string defaultValue)
            : base(Kind.EnumAttribute, name, ns, isValidName)
        {
            EnumClass = enumClass;
            FromStringMethod = fromStringMethod;
            ToStringMethod = toStringMethod;
            DefaultValue = defaultValue;
        }
    }

    /// <summary>The text content of an element that has attributes.</summary>
    public sealed class PrimitiveValueInfoAttribute : XmlMemberInfoAttribute
    {
        /// <summary>
        /// Only the conversion, the whitespace rule and the numeric bounds are kept.
        /// formatOverride, pattern, the digit and length facets are dropped.
        /// </summary>
        public PrimitiveValueInfoAttribute(CT type, string formatOverride, WS rule, string pattern, long totalDigits, long fractionDigits, string minInclusive, string maxInclusive, string minExclusive, string maxExclusive, long length, long minLength, long maxLength)
            : base(Kind.Text, null, null, null, type, rule, minInclusive, maxInclusive, minExclusive, maxExclusive) { }
    }
}
