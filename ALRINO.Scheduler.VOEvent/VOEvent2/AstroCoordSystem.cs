/*
 * Holds one AstroCoordSystem element of the VOEvent v2.0 namespace, whose only data is an optional
 * id attribute kept as an enum value plus a validity flag. Setting Id marks it valid, and reading
 * it before that throws; IsValidId resets the value whenever the flag changes. Clone copies both
 * fields into a new instance with the same element name.
 */
using LiquidTechnologies.Runtime.Net35;
using System.Xml;
namespace ALRINO.Scheduler.VOEvent2
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "AstroCoordSystem", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
	public class AstroCoordSystem : ALRINO.Scheduler.VOEventParser.XmlCommonBase

	{
		#region implementation
		protected Enumerations.IdValues m_Id;
		protected bool m_IsValidId; 
		#endregion
		
		#region constructors
		public AstroCoordSystem()
		{
			_elementName = "AstroCoordSystem";
			Init();
		}

		public AstroCoordSystem(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		
		#endregion

		#region Init and Copy
		/// <summary>
		/// Runs from both constructors, so every new instance, clones included, also writes 0 to
		/// the shared static Registration.iRegistrationIndicator.
		/// </summary>
		protected override void Init()
		{ 
			VOEventParser.Registration.iRegistrationIndicator = 0;
			m_Id = Enumerations.IdValues.TTMinusICRSMinusTOPO;
			m_IsValidId = false;
		}

		public override object Clone()
		{
			AstroCoordSystem c = new AstroCoordSystem(_elementName);
			c.m_Id = m_Id;
			c.m_IsValidId = m_IsValidId;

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

		[AttributeInfoEnum("id", "", "IsValidId", typeof(Enumerations), "IdValuesFromString", "IdValuesToString", null)]

		public Enumerations.IdValues Id
		{
			set
			{
				m_Id = value;
				m_IsValidId = true;
			}
			get
			{
				if( !m_IsValidId)
				{
					throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");
				}
				return m_Id;
			}
		}

		public bool IsValidId
		{
			set
			{
				// Only a real change resets m_Id, so toggling the flag false then true leaves Id
				// at TTMinusICRSMinusTOPO rather than the earlier value.
				if ( value != m_IsValidId)
				{
					m_Id = Enumerations.IdValues.TTMinusICRSMinusTOPO;
					m_IsValidId = value;
				}
			}
			get
			{
				return m_IsValidId;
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
