// Replaces the reading and writing of the LiquidTechnologies.Runtime.Net35 XML data-binding
// runtime: FromXmlElement and ToXml of XmlObjectBase, driven by reflection over the XmlObjectInfo,
// ElementInfo*, AttributeInfo* and PrimitiveValueInfo attributes of the generated classes, in the
// order their properties are declared.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;

namespace LiquidTechnologies.Runtime.Net35
{
    public abstract partial class XmlObjectBase
    {
        /// <summary>One property of a generated class and the attribute that maps it.</summary>
        private sealed class Member
        {
            internal PropertyInfo Property;
            internal XmlMemberInfoAttribute Info;
            internal PropertyInfo IsValid;

            internal object Get(object target)
            {
                return Property.GetValue(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            }

            internal void Set(object target, object value)
            {
                Property.SetValue(target, value, BindingFlags.DoNotWrapExceptions, null, null, null);
            }

            /// <summary>Whether the part is there: its IsValid flag when it has one, else always.</summary>
            internal bool IsPresent(object target)
            {
                return IsValid == null || (bool)IsValid.GetValue(target);
            }

            internal void CheckValue(object value)
            {
                if (Info.Restrictions != null)
                    Info.Restrictions.Check(value, Info.Name);
            }

            internal bool IsElementAt(List<XmlElement> children, int pos)
            {
                return pos < children.Count && children[pos].LocalName == Info.Name && children[pos].NamespaceURI == (Info.Namespace ?? "");
            }

            internal object FromText(string text)
            {
                if (Info.MemberKind == XmlMemberInfoAttribute.Kind.EnumAttribute)
                    return Info.EnumClass.GetMethod(Info.FromStringMethod).Invoke(null, BindingFlags.DoNotWrapExceptions, null, new object[] { text }, null);
                object value = Conversions.FromText(Conversions.stringFromString(text, Info.Rule), Info.Conversion);
                CheckValue(value);
                return value;
            }

            internal string ToText(object target)
            {
                object value = Get(target);
                if (Info.MemberKind == XmlMemberInfoAttribute.Kind.EnumAttribute)
                    return (string)Info.EnumClass.GetMethod(Info.ToStringMethod).Invoke(null, BindingFlags.DoNotWrapExceptions, null, new[] { value }, null);
                return Conversions.ToText(value, Info.Conversion);
            }
        }

        /// <summary>The mapping of one generated class.</summary>
        private sealed class ClassMap
        {
            internal XmlObjectInfoAttribute Info;
            internal readonly List<Member> Elements = new List<Member>();
            internal readonly List<Member> Attributes = new List<Member>();
            internal Member Text;
            internal PropertyInfo ChoiceSelected;
        }

        private static readonly Dictionary<Type, ClassMap> _maps = new Dictionary<Type, ClassMap>();

        private static ClassMap Describe(Type type)
        {
            lock (_maps)
            {
                ClassMap map;
                if (_maps.TryGetValue(type, out map))
                    return map;
                // The ChoiceSelectedElement property is looked up by that fixed name. When it is
                // absent, WriteContent writes every element of a choice class.
                map = new ClassMap { Info = type.GetCustomAttribute<XmlObjectInfoAttribute>(), ChoiceSelected = type.GetProperty("ChoiceSelectedElement") };
                // MetadataToken order gives the declaration order. Reading and writing therefore
                // follow the order in which the generated class declares its properties, not the
                // order of any schema.
                foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).OrderBy(p => p.MetadataToken))
                {
                    XmlMemberInfoAttribute info = p.GetCustomAttribute<XmlMemberInfoAttribute>();
                    if (info == null)
                        continue;
                    Member m = new Member { Property = p, Info = info, IsValid = info.IsValidName == null ? null : type.GetProperty(info.IsValidName) };
                    if (info.IsElement)
                        map.Elements.Add(m);
                    else if (info.IsAttribute)
                        map.Attributes.Add(m);
                    else
                        map.Text = m;
                }
                _maps[type] = map;
                return map;
            }
        }

        private string ElementLabel()
        {
            return _elementName ?? GetType().Name;
        }

        // ---------------------------------------------------------------- reading

        /// <summary>Reads this object from the element: attributes, text and child elements.</summary>
        public virtual void FromXmlElement(XmlElement xmlElement, SerializationContext context)
        {
            Init();
            _elementName = xmlElement.LocalName;
            ClassMap map = Describe(GetType());
            foreach (Member m in map.Attributes)
            {
                XmlAttribute attribute = xmlElement.GetAttributeNode(m.Info.Name, m.Info.Namespace ?? "");
                // DefaultValue is set only by AttributeInfoEnum. A missing primitive attribute
                // therefore throws when mandatory, or is left unset when it has an IsValid flag.
                string text = attribute == null ? m.Info.DefaultValue : attribute.Value;
                if (text != null)
                    m.Set(this, m.FromText(text));
                else if (m.IsValid == null)
                    throw new LtException("The mandatory attribute '" + m.Info.Name + "' is missing from the element '" + xmlElement.Name + "'");
            }
            if (map.Text != null)
                map.Text.Set(this, map.Text.FromText(xmlElement.InnerText));

            List<XmlElement> children = xmlElement.ChildNodes.OfType<XmlElement>().ToList();
            int pos = 0;
            ReadContent(children, ref pos, false, context);
            if (pos < children.Count)
                throw new LtException("The element '" + children[pos].Name + "' is not expected in the element '" + xmlElement.Name + "'");
        }

        /// <summary>
        /// Reads this object's elements from children, starting at pos. Returns whether anything was
        /// read. When optional, a group that finds nothing of its own is absent; otherwise missing
        /// mandatory content fails.
        /// </summary>
        private bool ReadContent(List<XmlElement> children, ref int pos, bool optional, SerializationContext context)
        {
            ClassMap map = Describe(GetType());
            int start = pos;
            XmlElementGroupType groupType = map.Info == null ? XmlElementGroupType.Sequence : map.Info.GroupType;
            if (groupType == XmlElementGroupType.Choice)
            {
                foreach (Member m in map.Elements)
                {
                    // Choices are tried in declaration order, and the first member that matches at
                    // pos wins. A later choice that starts with the same element is never reached.
                    if (ReadParticle(m, children, ref pos, context))
                        return true;
                }
                if (optional || map.Elements.Count == 0)
                    return false;
                throw new LtException("The element '" + ElementLabel() + "' holds none of its choices" + (pos < children.Count ? ", but '" + children[pos].Name + "'" : ""));
            }

            HashSet<Member> read = new HashSet<Member>();
            if (groupType == XmlElementGroupType.All)
            {
                // The All loop restarts from the first member after each match, so the children
                // may come in any order. Each member is read at most once, and the loop ends on
                // the first pass that matches nothing.
                for (bool found = true; found; )
                {
                    found = false;
                    foreach (Member m in map.Elements)
                    {
                        if (!read.Contains(m) && ReadParticle(m, children, ref pos, context))
                        {
                            read.Add(m);
                            found = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (Member m in map.Elements)
                {
                    if (ReadParticle(m, children, ref pos, context))
                        read.Add(m);
                }
            }
            foreach (Member m in map.Elements)
            {
                if (read.Contains(m) || !IsRequired(m))
                    continue;
                if (optional && pos == start)
                    return false;
                throw new LtException("The mandatory element '" + m.Info.Name + "' is missing from the element '" + ElementLabel() + "'");
            }
            return pos > start;
        }

        private bool IsRequired(Member m)
        {
            if (m.Info.MemberKind == XmlMemberInfoAttribute.Kind.PrimCol || m.Info.MemberKind == XmlMemberInfoAttribute.Kind.ClsCol)
                return ((XmlCollectionBase)m.Get(this)).MinOccurs > 0;
            return m.Info.Mandatory;
        }

        /// <summary>Reads one element, group or run of collection items at pos; returns whether any was there.</summary>
        private bool ReadParticle(Member m, List<XmlElement> children, ref int pos, SerializationContext context)
        {
            switch (m.Info.MemberKind)
            {
                case XmlMemberInfoAttribute.Kind.PrimMnd:
                case XmlMemberInfoAttribute.Kind.PrimOpt:
                    if (!m.IsElementAt(children, pos))
                        return false;
                    m.Set(this, m.FromText(children[pos++].InnerText));
                    return true;

                case XmlMemberInfoAttribute.Kind.ClsMnd:
                case XmlMemberInfoAttribute.Kind.ClsOpt:
                {
                    XmlObjectBase item = ReadItem(m, m.Info.ClassType, children, ref pos, context);
                    if (item == null)
                        return false;
                    m.Set(this, item);
                    return true;
                }

                default:
                {
                    XmlCollectionBase collection = (XmlCollectionBase)m.Get(this);
                    int count = 0;
                    // The loop stops at MaxOccurs. For example, with MaxOccurs 2 and three
                    // matching children, only two are taken, and FromXmlElement then throws on the
                    // third as unexpected.
                    for (; collection.MaxOccurs < 0 || collection.Count < collection.MaxOccurs; count++)
                    {
                        if (m.Info.MemberKind == XmlMemberInfoAttribute.Kind.PrimCol)
                        {
                            if (!m.IsElementAt(children, pos))
                                break;
                            collection.AddItem(collection.ItemFromText(children[pos++].InnerText));
                            continue;
                        }
                        XmlObjectBase item = ReadItem(m, collection.ItemType, children, ref pos, context);
                        if (item == null)
                            break;
                        collection.AddItem(item);
                    }
                    return count > 0;
                }
            }
        }

        /// <summary>A new object of the class read from the element at pos, or for a group from the elements inline; null when absent.</summary>
        private static XmlObjectBase ReadItem(Member m, Type type, List<XmlElement> children, ref int pos, SerializationContext context)
        {
            if (m.Info.IsGroup)
            {
                XmlObjectBase group = (XmlObjectBase)Activator.CreateInstance(type);
                return group.ReadContent(children, ref pos, true, context) ? group : null;
            }
            if (!m.IsElementAt(children, pos))
                return null;
            XmlObjectBase item = (XmlObjectBase)Activator.CreateInstance(type);
            item.FromXmlElement(children[pos++], context);
            return item;
        }

        // ---------------------------------------------------------------- writing

        /// <summary>
        /// This object as an XML document. An optional part is written only while its IsValid flag
        /// is set (or its object is not null), a mandatory one always, a choice writes its selected
        /// branch.
        /// </summary>
        public string ToXml()
        {
            MemoryStream stream = new MemoryStream();
            // This stub offers only this parameterless form. The output is always indented UTF-8
            // without a byte-order mark, and its namespace aliases come from
            // SerializationContext.Default, not from a context argument.
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) }))
            {
                // The root name is the _elementName recorded by FromXmlElement.
                writer.WriteStartElement(_elementName, TargetNamespace ?? "");
                foreach (KeyValuePair<string, string> alias in SerializationContext.Default.NamespaceAliases)
                    writer.WriteAttributeString("xmlns", alias.Key, "http://www.w3.org/2000/xmlns/", alias.Value);
                WriteInner(writer);
                writer.WriteEndElement();
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        private void WriteInner(XmlWriter writer)
        {
            ClassMap map = Describe(GetType());
            foreach (Member m in map.Attributes)
            {
                if (m.IsPresent(this))
                    writer.WriteAttributeString(m.Info.Name, m.Info.Namespace ?? "", m.ToText(this));
            }
            if (map.Text != null)
                writer.WriteString(map.Text.ToText(this));
            WriteContent(writer);
        }

        private void WriteContent(XmlWriter writer)
        {
            ClassMap map = Describe(GetType());
            IEnumerable<Member> members = map.Elements;
            if (map.Info != null && map.Info.GroupType == XmlElementGroupType.Choice && map.ChoiceSelected != null)
            {
                string selected = (string)map.ChoiceSelected.GetValue(this);
                // If the selected name matches no member, nothing of the choice is written.
                members = members.Where(m => m.Property.Name == selected);
            }
            foreach (Member m in members)
            {
                switch (m.Info.MemberKind)
                {
                    case XmlMemberInfoAttribute.Kind.PrimMnd:
                    case XmlMemberInfoAttribute.Kind.PrimOpt:
                        if (m.IsPresent(this))
                            writer.WriteElementString(m.Info.Name, m.Info.Namespace ?? "", m.ToText(this));
                        break;

                    case XmlMemberInfoAttribute.Kind.ClsMnd:
                    case XmlMemberInfoAttribute.Kind.ClsOpt:
                    {
                        XmlObjectBase item = (XmlObjectBase)m.Get(this);
                        if (item != null)
                            WriteItem(writer, m, item);
                        else if (m.Info.Mandatory)
                            throw new LtInvalidStateException("The mandatory element '" + m.Info.Name + "' of '" + ElementLabel() + "' is not set");
                        break;
                    }

                    default:
                    {
                        XmlCollectionBase collection = (XmlCollectionBase)m.Get(this);
                        if (collection.Count < collection.MinOccurs)
                            throw new LtInvalidStateException("The element '" + ElementLabel() + "' needs at least " + collection.MinOccurs + " '" + m.Info.Name + "'");
                        foreach (object item in collection.Items)
                        {
                            if (m.Info.MemberKind == XmlMemberInfoAttribute.Kind.PrimCol)
                                writer.WriteElementString(m.Info.Name, m.Info.Namespace ?? "", collection.ItemToText(item));
                            else
                                WriteItem(writer, m, (XmlObjectBase)item);
                        }
                        break;
                    }
                }
            }
        }

        private static void WriteItem(XmlWriter writer, Member m, XmlObjectBase item)
        {
            if (m.Info.IsGroup)
            {
                item.WriteContent(writer);
                return;
            }
            writer.WriteStartElement(m.Info.Name, m.Info.Namespace ?? "");
            item.WriteInner(writer);
            writer.WriteEndElement();
        }
    }
}
