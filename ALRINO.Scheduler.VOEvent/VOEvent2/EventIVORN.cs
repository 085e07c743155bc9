/*
 * Holds one EventIVORN element: its text content in PrimitiveValue and an optional cite attribute
 * stored as an enum plus a validity flag. Cite follows a set-then-read rule: the setter raises the
 * flag, and the getter throws LtInvalidStateException while the flag is down. PrimitiveValue
 * starts as an empty string and can always be read. Clone copies all three fields into a fresh
 * instance built with the same element name.
 */
using System;
using LiquidTechnologies.Runtime.Net35;
using System.Xml;
namespace ALRINO.Scheduler.VOEvent2
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "EventIVORN", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
	public class EventIVORN : ALRINO.Scheduler.VOEventParser.XmlCommonBase

	{
		#region implementation
		protected Enumerations.CiteValues m_Cite;
		protected bool m_IsValidCite;
		protected string _primitiveValue; 
		#endregion
		
		#region constructors
		public EventIVORN()
		{
			_elementName = "EventIVORN";
			Init();
		}

		public EventIVORN(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		
		#endregion

		#region Init and Copy
		protected override void Init()
		{ 
			VOEventParser.Registration.iRegistrationIndicator = 0;
			m_Cite = Enumerations.CiteValues.Followup;
			m_IsValidCite = false;
			_primitiveValue = "";
		}

		public override object Clone()
		{
			EventIVORN c = new EventIVORN(_elementName);
			c.m_Cite = m_Cite;
			c.m_IsValidCite = m_IsValidCite;
			c._primitiveValue = _primitiveValue;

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
		/// The attribute names IsValidCite and the Enumerations conversion methods as strings, so
		/// the compiler does not check a rename of any of them.
		/// </summary>
		[AttributeInfoEnum("cite", "", "IsValidCite", typeof(Enumerations), "CiteValuesFromString", "CiteValuesToString", null)]

		public Enumerations.CiteValues Cite
		{
			set
			{
				m_Cite = value;
				m_IsValidCite = true;
			}
			get
			{
				if( !m_IsValidCite)
				{
					throw new LtInvalidStateException("The Property cite is not valid. Set citeValid = true");
				}
				return m_Cite;
			}
		}

		public bool IsValidCite
		{
			set
			{
				// Setting the flag to its current value does nothing; any change puts Cite back to
				// Followup, so a later true exposes Followup, not the old value.
				if ( value != m_IsValidCite)
				{
					m_Cite = Enumerations.CiteValues.Followup;
					m_IsValidCite = value;
				}
			}
			get
			{
				return m_IsValidCite;
			}
		}

		[PrimitiveValueInfo(Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net35.WhitespaceUtils.WhitespaceRule.Preserve, "", -1L, -1L, "", "", "", "", -1L, -1L, -1L)]
		public string PrimitiveValue
		{
			set
			{
				value = WhitespaceUtils.Preserve(value);
				_primitiveValue = value;
			}
			get
			{
				return(_primitiveValue);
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
