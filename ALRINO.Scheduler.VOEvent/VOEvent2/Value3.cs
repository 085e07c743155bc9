/*
 * Holds three float components, C1 to C3, of a Value3 element in the VOEvent v2.0 namespace.
 * Unlike the flagged members elsewhere, these components have no validity flags. Their metadata
 * marks them mandatory, they start at 0, and they can always be read or written. Clone copies the
 * three values into a new instance with the same element name.
 */
using LiquidTechnologies.Runtime.Net35;
namespace ALRINO.Scheduler.VOEvent2
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Value3", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
	public class Value3 : ALRINO.Scheduler.VOEventParser.XmlCommonBase

	{
		#region implementation
		protected float m_C1;
		protected float m_C2;
		protected float m_C3; 
		#endregion
		
		#region constructors
		public Value3()
		{
			_elementName = "Value3";
			Init();
		}

		public Value3(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		
		#endregion

		#region Init and Copy
		/// <summary>
		/// Runs from both constructors, including the one Clone uses, and also writes 0 to the
		/// shared static Registration.iRegistrationIndicator.
		/// </summary>
		protected override void Init()
		{ 
			VOEventParser.Registration.iRegistrationIndicator = 0;
			m_C1 = 0.0F;
			m_C2 = 0.0F;
			m_C3 = 0.0F;
		}

		public override object Clone()
		{
			// Passing _elementName keeps a renamed element's name on the copy.
			Value3 c = new Value3(_elementName);
			c.m_C1 = m_C1;
			c.m_C2 = m_C2;
			c.m_C3 = m_C3;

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

		[ElementInfoAllPrimMnd("C1", "", null, Conversions.ConversionType.type_float, null, LiquidTechnologies.Runtime.Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1L, -1L, "", "", "", "", -1L, -1L, -1L, null)]

		public float C1
		{
			// No check or flag: any float, including 0, NaN or infinity, is stored as is.
			set
			{
				m_C1 = value;
			}
			get
			{
				return m_C1;
			}
		}

		[ElementInfoAllPrimMnd("C2", "", null, Conversions.ConversionType.type_float, null, LiquidTechnologies.Runtime.Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1L, -1L, "", "", "", "", -1L, -1L, -1L, null)]

		public float C2
		{
			set
			{
				m_C2 = value;
			}
			get
			{
				return m_C2;
			}
		}

		[ElementInfoAllPrimMnd("C3", "", null, Conversions.ConversionType.type_float, null, LiquidTechnologies.Runtime.Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1L, -1L, "", "", "", "", -1L, -1L, -1L, null)]

		public float C3
		{
			set
			{
				m_C3 = value;
			}
			get
			{
				return m_C3;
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
