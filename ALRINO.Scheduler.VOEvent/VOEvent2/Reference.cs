/*
 * Defines three element classes for the VOEvent 2.0 namespace, which the runtime binds through
 * their attributes. Each constructor stores the element name and calls Init. Init first touches
 * Registration so its static setup has run, then resets every field. Clone builds the copy through
 * that same constructor and copies the fields, cloning each child held in a collection. Optional
 * values pair a string with an IsValid flag: the setter turns the flag on, the getter throws while
 * it is off, and changing the flag clears the string.
 */
namespace ALRINO.Scheduler.VOEvent2
{
	using System;
	using System.Xml.Schema;
	using LiquidTechnologies.Runtime.Net35;
	using ALRINO.Scheduler.VOEventParser;

	/// <summary>
	/// Holds a uri attribute and three optional attributes: type, mimetype and meaning. Only uri
	/// has no validity flag, so its getter never throws.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Reference", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
	public class Reference : XmlCommonBase
	{
		protected string m_Uri;

		/// <summary>
		/// The properties below keep this flag and m_Type in step: while the flag is false, m_Type
		/// is "" and Type cannot be read.
		/// </summary>
		protected bool m_IsValidType;
		protected string m_Type;

		protected bool m_IsValidMimetype;
		protected string m_Mimetype;

		protected bool m_IsValidMeaning;
		protected string m_Meaning;

		public Reference()
		{
			_elementName = "Reference";
			Init();
		}

		/// <summary>
		/// This named overload lets the type serve under another element name. Clone uses it so a
		/// copy keeps that name.
		/// </summary>
		public Reference(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		// Resets the class to its default state
		protected override void Init()
		{
			// Assigning a static field of Registration makes its static initializer run first.
			// That initializer calls XmlObjectBase.Register and sets SerializationContext.Default
			// to XSD with an "xs" namespace alias. The 0 written here has no other use.
			Registration.iRegistrationIndicator = 0;

			// After reset, a fresh Reference reads Uri as "" and throws when Type, Mimetype or
			// Meaning is read.
			m_Uri = "";

			m_Type = "";
			m_IsValidType = false;
			m_Mimetype = "";
			m_IsValidMimetype = false;
			m_Meaning = "";
			m_IsValidMeaning = false;
		}

		// Returns a copy of this element
		public override object Clone()
		{
			// Going through the constructor runs Init, so the copy starts at defaults before these
			// fields are copied. Strings are immutable, so sharing them between the two objects is
			// enough.
			Reference copy = new Reference(_elementName);

			copy.m_Uri = m_Uri;
			
			copy.m_Type = m_Type;
			copy.m_IsValidType = m_IsValidType;
			copy.m_Mimetype = m_Mimetype;
			copy.m_IsValidMimetype = m_IsValidMimetype;
			copy.m_Meaning = m_Meaning;
			copy.m_IsValidMeaning = m_IsValidMeaning;
			return copy;
		}

		// The namespace of the schema
		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
		}

		[AttributeInfoPrimitive("uri", "", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public string Uri
		{
			get { return m_Uri; }
			// Uri is collapsed when set, so "  a   b " is stored as "a b". Type and Mimetype keep
			// their whitespace as given.
			set { value = WhitespaceUtils.Collapse(value); m_Uri = value; }
		}

		[AttributeInfoPrimitive("type", "", "IsValidType", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public string Type
		{
			get
			{
				// Reading an unset optional value throws LtInvalidStateException instead of
				// returning "". Callers should check IsValidType first.
				if( !m_IsValidType ) { throw new LtInvalidStateException("The Property type is not valid. Set typeValid = true"); }
				return m_Type;
			}
			// Assigning any value, even an empty one, marks the attribute as present.
			set { value = WhitespaceUtils.Preserve(value); m_IsValidType = true; m_Type = value; }
		}

		public bool IsValidType
		{
			get {return m_IsValidType;}
			set
			{
				// Only a change of state clears the value. Setting true when already true keeps
				// m_Type. Going from false to true yields a present but empty attribute.
				if( value != m_IsValidType ) { m_Type = ""; m_IsValidType = value; }
			}
		}

		[AttributeInfoPrimitive("mimetype", "", "IsValidMimetype", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public string Mimetype
		{
			get
			{
				if( !m_IsValidMimetype ) { throw new LtInvalidStateException("The Property mimetype is not valid. Set mimetypeValid = true"); }
				return m_Mimetype;
			}
			set { value = WhitespaceUtils.Preserve(value); m_IsValidMimetype = true; m_Mimetype = value; }
		}

		public bool IsValidMimetype
		{
			get {return m_IsValidMimetype;}
			set
			{
				if( value != m_IsValidMimetype ) { m_Mimetype = ""; m_IsValidMimetype = value; }
			}
		}

		[AttributeInfoPrimitive("meaning", "", "IsValidMeaning", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public string Meaning
		{
			get
			{
				if( !m_IsValidMeaning ) { throw new LtInvalidStateException("The Property meaning is not valid. Set meaningValid = true"); }
				return m_Meaning;
			}
			// Meaning collapses whitespace like Uri, unlike Type and Mimetype.
			set { value = WhitespaceUtils.Collapse(value); m_IsValidMeaning = true; m_Meaning = value; }
		}

		public bool IsValidMeaning
		{
			get {return m_IsValidMeaning;}
			set
			{
				if( value != m_IsValidMeaning ) { m_Meaning = ""; m_IsValidMeaning = value; }
			}
		}

		public override string Namespace
		{
			get
			{
				return "http://www.ivoa.net/xml/VOEvent/v2.0";
			}
		}

		// This function returns the XmlObjectBase for this element, allowing easy copying and cloning to any other element
		public override XmlObjectBase GetBase()
		{
			// The class reaches XmlObjectBase through XmlCommonBase, so the instance itself is
			// returned.
			return this;
		}
	}

	/// <summary>
	/// Holds a collection of EventIVORN children plus optional Description text.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Citations", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
	public class Citations : XmlCommonBase
	{
		protected XmlObjectCollection<EventIVORN> m_EventIVORNs;

		protected bool m_IsValidDescription;
		protected string m_Description;

		public Citations()
		{
			_elementName = "Citations";
			Init();
		}

		public Citations(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		// Resets the class to its default state
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

			// The collection is created in Init, so EventIVORNs never returns null on a
			// constructed instance.
			m_EventIVORNs = new XmlObjectCollection<EventIVORN>("EventIVORN", "", 1, -1, false);
			
			m_Description = "";
			m_IsValidDescription = false;
		}

		// Returns a copy of this element
		public override object Clone()
		{
			Citations copy = new Citations(_elementName);

			// Each child is cloned, so the copy shares no EventIVORN objects with the original.
			// Add fills the empty collection that the new instance's Init created.
			foreach(EventIVORN iObject in m_EventIVORNs)
			{
				copy.m_EventIVORNs.Add((EventIVORN)iObject.Clone());
			}

			copy.m_Description = m_Description;
			copy.m_IsValidDescription = m_IsValidDescription;
			return copy;
		}

		// The namespace of the schema
		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
		}

		[ElementInfoSeqClsCol("EventIVORN", "", XmlObjectBase.XmlElementType.Element)]
		public XmlObjectCollection<EventIVORN> EventIVORNs
		{
			// This property is get-only: callers add or remove children through the returned
			// collection instead of replacing it.
			get { return m_EventIVORNs; }
		}

		[ElementInfoSeqPrimOpt("Description", "", "IsValidDescription", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public string Description
		{
			get
			{
				if( !m_IsValidDescription ) { throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true"); }
				return m_Description;
			}
			// Unlike the collapsed attributes on Reference, Description keeps its whitespace as
			// given.
			set { value = WhitespaceUtils.Preserve(value); m_IsValidDescription = true; m_Description = value; }
		}

		public bool IsValidDescription
		{
			get {return m_IsValidDescription;}
			set
			{
				if( value != m_IsValidDescription ) { m_Description = ""; m_IsValidDescription = value; }
			}
		}

		public override string Namespace
		{
			get
			{
				return "http://www.ivoa.net/xml/VOEvent/v2.0";
			}
		}

		// This function returns the XmlObjectBase for this element, allowing easy copying and cloning to any other element
		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}

	/// <summary>
	/// Holds optional name and type attributes and a collection of Tables groups, using the same
	/// flag pattern as Reference.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Table", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
	public class Table : XmlCommonBase
	{
		protected bool m_IsValidName;
		protected string m_Name;

		protected bool m_IsValidType;
		protected string m_Type;

		protected XmlObjectCollection<Tables> m_Table_Groups;

		public Table()
		{
			_elementName = "Table";
			Init();
		}

		public Table(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		// Resets the class to its default state
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

			m_Name = "";
			m_IsValidName = false;
			m_Type = "";
			m_IsValidType = false;
			// As with Citations, the collection exists from construction on and is rebuilt empty
			// by each Init.
			m_Table_Groups = new XmlObjectCollection<Tables>("Table_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", 0, -1, true);
		}

		// Returns a copy of this element
		public override object Clone()
		{
			Table copy = new Table(_elementName);

			copy.m_Name = m_Name;
			copy.m_IsValidName = m_IsValidName;
			copy.m_Type = m_Type;
			copy.m_IsValidType = m_IsValidType;

			// The scalar fields are copied first, then each group is cloned into the copy's own
			// collection, so edits to one Table's groups never reach the other.
			foreach(Tables iObject in m_Table_Groups)
			{
				copy.m_Table_Groups.Add((Tables)iObject.Clone());
			}

			return copy;
		}

		// The namespace of the schema
		protected override string TargetNamespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
		}

		[AttributeInfoPrimitive("name", "", "IsValidName", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public string Name
		{
			get
			{
				if( !m_IsValidName ) { throw new LtInvalidStateException("The Property name is not valid. Set nameValid = true"); }
				return m_Name;
			}
			set { value = WhitespaceUtils.Preserve(value); m_IsValidName = true; m_Name = value; }
		}

		public bool IsValidName
		{
			get {return m_IsValidName;}
			set
			{
				// As in Reference, a change of state clears the value. Turning IsValidName off and
				// back on leaves Name as "" rather than the earlier name.
				if( value != m_IsValidName ) { m_Name = ""; m_IsValidName = value; }
			}
		}

		[AttributeInfoPrimitive("type", "", "IsValidType", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public string Type
		{
			get
			{
				if( !m_IsValidType ) { throw new LtInvalidStateException("The Property type is not valid. Set typeValid = true"); }
				return m_Type;
			}
			set { value = WhitespaceUtils.Preserve(value); m_IsValidType = true; m_Type = value; }
		}

		public bool IsValidType
		{
			get {return m_IsValidType;}
			set
			{
				if( value != m_IsValidType ) { m_Type = ""; m_IsValidType = value; }
			}
		}

		[ElementInfoSeqClsCol("Table_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", XmlObjectBase.XmlElementType.PseudoElement)]
		public XmlObjectCollection<Tables> Table_Groups
		{
			// This property is get-only, like Citations.EventIVORNs, so the collection object
			// lasts as long as the Table.
			get { return m_Table_Groups; }
		}

		public override string Namespace
		{
			get
			{
				return "http://www.ivoa.net/xml/VOEvent/v2.0";
			}
		}

		// This function returns the XmlObjectBase for this element, allowing easy copying and cloning to any other element
		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}

}
