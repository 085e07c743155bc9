/*
 * Holds one Field element with five optional attributes (name, ucd, unit, dataType, utype) and a
 * child collection of Fields groups. Each attribute pairs a stored value with a validity flag. Its
 * setter stores the value and raises the flag, its getter throws LtInvalidStateException while the
 * flag is down, and its IsValid setter resets the value to the default whenever the flag changes.
 * Clone copies every attribute pair and adds a clone of each child in Field_Groups, so the copy's
 * collection holds clones rather than the original children.
 */
using System;
using LiquidTechnologies.Runtime.Net35;
using System.Xml;
namespace ALRINO.Scheduler.VOEvent2
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Field", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
	public class Field : ALRINO.Scheduler.VOEventParser.XmlCommonBase

	{
		#region implementation
		protected bool m_IsValidName;
		protected string m_Name;
		protected bool m_IsValidUcd;
		protected string m_Ucd;
		protected bool m_IsValidUnit;
		protected string m_Unit;
		protected Enumerations.DataType m_DataType;
		protected bool m_IsValidDataType;
		protected bool m_IsValidUtype;
		protected string m_Utype;
		/// <summary>
		/// Created in Init; Field_Groups exposes it without a setter, so callers change its
		/// contents rather than the reference.
		/// </summary>
		protected VOEventParser.XmlObjectCollection<Fields> m_Field_Groups; 
		#endregion
		
		#region constructors
		public Field()
		{
			_elementName = "Field";
			Init();
		}

		public Field(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		
		#endregion

		#region Init and Copy
		/// <summary>
		/// Runs from both constructors, so each new Field, clones included, writes 0 to the shared
		/// static Registration.iRegistrationIndicator and gets a fresh, empty Field_Groups.
		/// </summary>
		protected override void Init()
		{ 
			VOEventParser.Registration.iRegistrationIndicator = 0;
			m_Name = "";
			m_IsValidName = false;
			m_Ucd = "";
			m_IsValidUcd = false;
			m_Unit = "";
			m_IsValidUnit = false;
			m_DataType = Enumerations.DataType.string_;
			// Unlike the other attributes, dataType starts valid with string_, so DataType can be
			// read on a new Field without throwing; this matches the "string" default given in the
			// attribute on DataType.
			m_IsValidDataType = true;
			m_Utype = "";
			m_IsValidUtype = false;
			// Starts empty with a minimum of zero entries, so a Field with no groups is allowed.
			m_Field_Groups = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Fields>("Field_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", 0, -1, true);
		}

		public override object Clone()
		{
			Field c = new Field(_elementName);
			c.m_Name = m_Name;
			c.m_IsValidName = m_IsValidName;
			c.m_Ucd = m_Ucd;
			c.m_IsValidUcd = m_IsValidUcd;
			c.m_Unit = m_Unit;
			c.m_IsValidUnit = m_IsValidUnit;
			c.m_DataType = m_DataType;
			c.m_IsValidDataType = m_IsValidDataType;
			c.m_Utype = m_Utype;
			c.m_IsValidUtype = m_IsValidUtype;
			// Each child is cloned before it is added, so the two collections do not hold the same
			// Fields references.
			foreach ( Fields it in m_Field_Groups)
			{
				c.m_Field_Groups.Add((Fields)it.Clone());
			}

			return c; 
		}
		
		#endregion
		
		#region XML Properties

		protected override string TargetNamespace
		{
			get
			{
				return "http://www.ivoa.net/xml/VOEvent/v2.0";
			}
		}

		/// <summary>
		/// The attribute refers to IsValidName by string, so the compiler does not catch a rename
		/// of that property; the same holds for the other attribute declarations here.
		/// </summary>
		[AttributeInfoPrimitive("name", "", "IsValidName", Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net35.WhitespaceUtils.WhitespaceRule.Preserve, "", -1L, -1L, "", "", "", "", -1L, -1L, -1L, null)]
		public string Name
		{
			set
			{
				// Any value that gets through Preserve marks the name as present, including an
				// empty string.
				value = WhitespaceUtils.Preserve(value);
				m_IsValidName = true;
				m_Name = value;
			}
			get
			{
				if( !m_IsValidName)
				{
					throw new LtInvalidStateException("The Property name is not valid. Set nameValid = true");
				}
				return m_Name;
			}
		}

		public bool IsValidName
		{
			set
			{
				// Only a change of state clears m_Name. For example, Name = "a" then IsValidName =
				// true keeps "a", while IsValidName = false empties it and makes the getter throw.
				if ( value != m_IsValidName)
				{
					m_Name = "";
					m_IsValidName = value;
				}
			}
			get
			{
				return m_IsValidName;
			}
		}

		[AttributeInfoPrimitive("ucd", "", "IsValidUcd", Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net35.WhitespaceUtils.WhitespaceRule.Preserve, "", -1L, -1L, "", "", "", "", -1L, -1L, -1L, null)]
		public string Ucd
		{
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidUcd = true;
				m_Ucd = value;
			}
			get
			{
				if( !m_IsValidUcd)
				{
					throw new LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
				}
				return m_Ucd;
			}
		}

		public bool IsValidUcd
		{
			set
			{
				if ( value != m_IsValidUcd)
				{
					m_Ucd = "";
					m_IsValidUcd = value;
				}
			}
			get
			{
				return m_IsValidUcd;
			}
		}

		[AttributeInfoPrimitive("unit", "", "IsValidUnit", Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net35.WhitespaceUtils.WhitespaceRule.Preserve, "", -1L, -1L, "", "", "", "", -1L, -1L, -1L, null)]
		public string Unit
		{
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidUnit = true;
				m_Unit = value;
			}
			get
			{
				if( !m_IsValidUnit)
				{
					throw new LtInvalidStateException("The Property unit is not valid. Set unitValid = true");
				}
				return m_Unit;
			}
		}

		public bool IsValidUnit
		{
			set
			{
				if ( value != m_IsValidUnit)
				{
					m_Unit = "";
					m_IsValidUnit = value;
				}
			}
			get
			{
				return m_IsValidUnit;
			}
		}

		[AttributeInfoEnum("dataType", "", "IsValidDataType", typeof(Enumerations), "DataTypeFromString", "DataTypeToString", "string")]

		public Enumerations.DataType DataType
		{
			set
			{
				m_DataType = value;
				m_IsValidDataType = true;
			}
			get
			{
				if( !m_IsValidDataType)
				{
					throw new LtInvalidStateException("The Property dataType is not valid. Set dataTypeValid = true");
				}
				return m_DataType;
			}
		}

		public bool IsValidDataType
		{
			set
			{
				if ( value != m_IsValidDataType)
				{
					// Setting the flag back to true after false gives string_ again, not whatever
					// DataType held before.
					m_DataType = Enumerations.DataType.string_;
					m_IsValidDataType = value;
				}
			}
			get
			{
				return m_IsValidDataType;
			}
		}

		[AttributeInfoPrimitive("utype", "", "IsValidUtype", Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net35.WhitespaceUtils.WhitespaceRule.Preserve, "", -1L, -1L, "", "", "", "", -1L, -1L, -1L, null)]
		public string Utype
		{
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidUtype = true;
				m_Utype = value;
			}
			get
			{
				if( !m_IsValidUtype)
				{
					throw new LtInvalidStateException("The Property utype is not valid. Set utypeValid = true");
				}
				return m_Utype;
			}
		}

		public bool IsValidUtype
		{
			set
			{
				if ( value != m_IsValidUtype)
				{
					m_Utype = "";
					m_IsValidUtype = value;
				}
			}
			get
			{
				return m_IsValidUtype;
			}
		}

		[ElementInfoSeqClsCol("Field_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", XmlObjectBase.XmlElementType.PseudoElement)]
		public VOEventParser.XmlObjectCollection<Fields> Field_Groups
		{
			get 
			{
				return m_Field_Groups;
			}
			
		}

		
		#endregion
		
		#region XmlObjectInterface Implementation
		public override string Namespace
		{
			get 
			{
				return("http://www.ivoa.net/xml/VOEvent/v2.0");
			}
			
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}

		#endregion
	}
}
