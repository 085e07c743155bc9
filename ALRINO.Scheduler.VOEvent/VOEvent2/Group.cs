/*
 * Holds one Group element with optional name and type attributes and a child collection of Groups.
 * Both attributes use the same value-plus-flag pattern. The setter stores the value and raises the
 * flag, the getter throws LtInvalidStateException while the flag is down, and the IsValid setter
 * resets the value to an empty string on any change of state. Clone copies both attribute pairs
 * and adds a clone of each child group to the new instance's collection.
 */
using System;
using LiquidTechnologies.Runtime.Net35;
using System.Xml;
namespace ALRINO.Scheduler.VOEvent2
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Group", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
	public class Group : ALRINO.Scheduler.VOEventParser.XmlCommonBase

	{
		#region implementation
		protected bool m_IsValidName;
		protected string m_Name;
		protected bool m_IsValidType;
		protected string m_Type;
		protected VOEventParser.XmlObjectCollection<Groups> m_Group_Groups; 
		#endregion
		
		#region constructors
		public Group()
		{
			_elementName = "Group";
			Init();
		}

		public Group(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		
		#endregion

		#region Init and Copy
		protected override void Init()
		{ 
			// Called by both constructors, so every Group, including those made by Clone, resets
			// the shared static Registration.iRegistrationIndicator to 0.
			VOEventParser.Registration.iRegistrationIndicator = 0;
			m_Name = "";
			m_IsValidName = false;
			m_Type = "";
			m_IsValidType = false;
			// Starts empty with a minimum of zero entries; Group_Groups has no setter, so this
			// instance stays in place and only its contents change.
			m_Group_Groups = new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Groups>("Group_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", 0, -1, true);
		}

		public override object Clone()
		{
			Group c = new Group(_elementName);
			c.m_Name = m_Name;
			c.m_IsValidName = m_IsValidName;
			c.m_Type = m_Type;
			c.m_IsValidType = m_IsValidType;
			// The clone's collection is already empty from Init, so adding here yields exactly the
			// source's children, each as a separate clone.
			foreach ( Groups it in m_Group_Groups)
			{
				c.m_Group_Groups.Add((Groups)it.Clone());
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

		[AttributeInfoPrimitive("name", "", "IsValidName", Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net35.WhitespaceUtils.WhitespaceRule.Preserve, "", -1L, -1L, "", "", "", "", -1L, -1L, -1L, null)]
		public string Name
		{
			set
			{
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

		[AttributeInfoPrimitive("type", "", "IsValidType", Conversions.ConversionType.type_string, null, LiquidTechnologies.Runtime.Net35.WhitespaceUtils.WhitespaceRule.Preserve, "", -1L, -1L, "", "", "", "", -1L, -1L, -1L, null)]
		public string Type
		{
			set
			{
				value = WhitespaceUtils.Preserve(value);
				m_IsValidType = true;
				m_Type = value;
			}
			get
			{
				if( !m_IsValidType)
				{
					throw new LtInvalidStateException("The Property type is not valid. Set typeValid = true");
				}
				return m_Type;
			}
		}

		public bool IsValidType
		{
			set
			{
				// Example: Type = "x" then IsValidType = false empties m_Type and makes the getter
				// throw; setting the flag to true again yields "" rather than "x".
				if ( value != m_IsValidType)
				{
					m_Type = "";
					m_IsValidType = value;
				}
			}
			get
			{
				return m_IsValidType;
			}
		}

		[ElementInfoSeqClsCol("Group_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", XmlObjectBase.XmlElementType.PseudoElement)]
		public VOEventParser.XmlObjectCollection<Groups> Group_Groups
		{
			get 
			{
				return m_Group_Groups;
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
