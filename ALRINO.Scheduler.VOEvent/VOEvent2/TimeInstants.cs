/*
 * Represents a choice group of time values in which ISOTime, TimeOffset and TimeScale are
 * alternatives. Each value setter first calls ClearChoice, which drops all three values and flags
 * and records the chosen element name. The setter then stores its own value and raises its flag.
 * ChoiceSelectedElement reports the recorded name, while the IsValid setters adjust only their own
 * pair. Clone copies all three pairs and the recorded name.
 */
using System;
using LiquidTechnologies.Runtime.Net35;
namespace ALRINO.Scheduler.VOEvent2
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "TimeInstant_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", false, false, false)]
	public class TimeInstants : ALRINO.Scheduler.VOEventParser.XmlCommonBase

	{
		#region implementation
		protected bool m_IsValidISOTime;
		protected string m_ISOTime;
		protected bool m_IsValidTimeOffset;
		protected float m_TimeOffset;
		protected bool m_IsValidTimeScale;
		protected string m_TimeScale;
		/// <summary>
		/// Name of the last member chosen through a value setter; empty until one is set.
		/// </summary>
		protected string _validElement; 
		#endregion
		
		#region constructors
		public TimeInstants()
		{
			_elementName = "TimeInstant_Group";
			Init();
		}

		public TimeInstants(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		
		#endregion

		#region Init and Copy
		protected override void Init()
		{ 
			VOEventParser.Registration.iRegistrationIndicator = 0;
			m_ISOTime = "";
			m_IsValidISOTime = false;
			m_TimeOffset = 0F;
			m_IsValidTimeOffset = false;
			m_TimeScale = "";
			m_IsValidTimeScale = false;
			_validElement = "";
		}

		/// <summary>
		/// Wipes every member before one is set, so at most one value setter's result survives. For
		/// example, ISOTime = "t" then TimeOffset = 2.5 leaves IsValidISOTime false and
		/// ChoiceSelectedElement set to "TimeOffset".
		/// </summary>
		protected void ClearChoice(string selectedElement)

		{
			m_ISOTime = "";
			m_IsValidISOTime = false;
			m_TimeOffset = 0F;
			m_IsValidTimeOffset = false;
			m_TimeScale = "";
			m_IsValidTimeScale = false;
			_validElement = selectedElement;

		}

		public override object Clone()
		{
			TimeInstants c = new TimeInstants(_elementName);
			c.m_ISOTime = m_ISOTime;
			c.m_IsValidISOTime = m_IsValidISOTime;
			c.m_TimeOffset = m_TimeOffset;
			c.m_IsValidTimeOffset = m_IsValidTimeOffset;
			c.m_TimeScale = m_TimeScale;
			c.m_IsValidTimeScale = m_IsValidTimeScale;
			c._validElement = _validElement;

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

		[ElementInfoChoicePrimOpt("ISOTime", "", "IsValidISOTime", null, Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net35.WhitespaceUtils.WhitespaceRule.Preserve, "", -1L, -1L, "", "", "", "", -1L, -1L, -1L, null)]

		public string ISOTime
		{
			set
			{
				value = WhitespaceUtils.Preserve(value);
				// ClearChoice must come before the assignment, because it empties m_ISOTime and
				// would otherwise wipe the value just stored.
				ClearChoice("ISOTime");
				m_IsValidISOTime = true;
				m_ISOTime = value;
			}
			get
			{
				if( !m_IsValidISOTime)
				{
					throw new LtInvalidStateException("The Property ISOTime is not valid. Set ISOTimeValid = true");
				}
				return m_ISOTime;
			}
		}

		public bool IsValidISOTime
		{
			set
			{
				// Does not call ClearChoice, so it neither clears the other members nor changes
				// ChoiceSelectedElement; turning this flag off leaves any recorded name unchanged.
				if ( value != m_IsValidISOTime)
				{
					m_ISOTime = "";
					m_IsValidISOTime = value;
				}
			}
			get
			{
				return m_IsValidISOTime;
			}
		}

		/// <summary>
		/// The metadata gives TimeOffset the Collapse whitespace rule, while the string members use
		/// Preserve and also pass their values through WhitespaceUtils.Preserve in the setter.
		/// </summary>
		[ElementInfoChoicePrimOpt("TimeOffset", "", "IsValidTimeOffset", null, Conversions.ConversionType.type_float, null, LiquidTechnologies.Runtime.Net35.WhitespaceUtils.WhitespaceRule.Collapse, "", -1L, -1L, "", "", "", "", -1L, -1L, -1L, null)]

		public float TimeOffset
		{
			set
			{
				ClearChoice("TimeOffset");
				m_IsValidTimeOffset = true;
				m_TimeOffset = value;
			}
			get
			{
				if( !m_IsValidTimeOffset)
				{
					throw new LtInvalidStateException("The Property TimeOffset is not valid. Set TimeOffsetValid = true");
				}
				return m_TimeOffset;
			}
		}

		public bool IsValidTimeOffset
		{
			set
			{
				if ( value != m_IsValidTimeOffset)
				{
					// Any change of the flag resets the offset to 0, so re-enabling it reads 0.0
					// rather than the earlier value.
					m_TimeOffset = 0.0F;
					m_IsValidTimeOffset = value;
				}
			}
			get
			{
				return m_IsValidTimeOffset;
			}
		}

		[ElementInfoChoicePrimOpt("TimeScale", "", "IsValidTimeScale", null, Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net35.WhitespaceUtils.WhitespaceRule.Preserve, "", -1L, -1L, "", "", "", "", -1L, -1L, -1L, null)]

		public string TimeScale
		{
			set
			{
				value = WhitespaceUtils.Preserve(value);
				ClearChoice("TimeScale");
				m_IsValidTimeScale = true;
				m_TimeScale = value;
			}
			get
			{
				if( !m_IsValidTimeScale)
				{
					throw new LtInvalidStateException("The Property TimeScale is not valid. Set TimeScaleValid = true");
				}
				return m_TimeScale;
			}
		}

		public bool IsValidTimeScale
		{
			set
			{
				if ( value != m_IsValidTimeScale)
				{
					m_TimeScale = "";
					m_IsValidTimeScale = value;
				}
			}
			get
			{
				return m_IsValidTimeScale;
			}
		}

		/// <summary>
		/// Read-only; it changes through the value setters and ClearChoice, and Clone copies it.
		/// </summary>
		public string ChoiceSelectedElement
		{
			get
			{
				return(_validElement);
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
