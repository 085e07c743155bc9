using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using LiquidTechnologies.Runtime.Net35;

namespace ALRINO.Scheduler.VOEvent2
{
	/// <summary>
	/// Represents the XML Schema &lt;element&gt; with name Why and type Why
	/// </summary>
	[XmlObjectInfo (XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "Why", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
	public class Why : ALRINO.Scheduler.VOEventParser.XmlCommonBase
	{
		/// <summary>
		/// Creates an instance of <see cref="Why"/> ready for use
		/// </summary>
		public Why() : base()
		{
			_elementName = @"Why";
	 
			Init();
		}
 



		/// <summary>
		/// Creates an instance of <see cref="Why"/> ready for use with the specified XML element/attribute name
		/// </summary>
		/// <param name="elementName">XML element name</param>
		public Why(string elementName) : base()
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Internal initialisation of the class instance, called by the constructor
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override void Init()
		{
			ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;

			m_Importance = default(System.Single);
			m_IsValidImportance = false;
			// Expires starts as an empty dateTime-typed value, so the object is never null even
			// while it is flagged invalid.
			m_Expires = new XmlDateTime(XmlDateTime.DateType.DateTime);
			m_IsValidExpires = false;
			// At least one Why_Group is required, with no upper limit. The entries are written
			// under the VOEvent namespace.
			m_Why_Groups=new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Whys>("Why_Group", "http://www.ivoa.net/xml/VOEvent/v2.0",1, -1, true);
		}


		/// <summary>
		/// Clones class instance with no children of any ancestor classes.
		/// </summary>
		/// <returns>A shallow copy of this instance</returns>
		public override object Clone()
		{
			Why clone = new Why(_elementName);
			clone.m_Importance = this.m_Importance;
			clone.m_IsValidImportance = this.m_IsValidImportance;
			// Expires is cloned rather than shared, because its setter changes the existing object
			// in place; sharing it would let edits to one instance show in the other.
			clone.m_Expires = (XmlDateTime)this.m_Expires.Clone();
			clone.m_IsValidExpires = this.m_IsValidExpires;
			foreach(Whys t in m_Why_Groups)
			{
				clone.m_Why_Groups.Add((Whys)t.Clone());
			}

			return clone;
		}
		/// <summary>
		/// [Read Only] Target namespace for this element (http://www.ivoa.net/xml/VOEvent/v2.0)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override string TargetNamespace { get { return @"http://www.ivoa.net/xml/VOEvent/v2.0"; } }

//===============================================================
//  importance ********************************
//===============================================================
#region Property Importance
		[AttributeInfoPrimitive("importance", "", "IsValidImportance", Conversions.ConversionType.type_float, null , WhitespaceUtils.WhitespaceRule.Collapse, "", 
			-1,    // minOccurs
			-1,    // maxOccurs
			"",    //dotnet
			"",    // type_namespace
			"",    // type_name
			"",    // documentation 
			-1,       // group_compositor_minOccurs
			-1,       // group_compositor_maxOccurs
			-1,        // group_compositor_ClassChoiceIndex
			null)]  // group_compositor_Iterator
	
		public float Importance   // getter
		{
			get
			{
				if (!m_IsValidImportance)
				{
					// Reading importance before it has been set throws instead of returning 0.
					throw new LtInvalidStateException("The Property importance is not valid. Set importanceValid = true");
				}
 				return m_Importance;
			}
			set
			{
				// Setting importance marks it valid. It is written as an optional attribute only
				// while the flag is true.
				m_IsValidImportance=true;
				m_Importance = value;
			}
		}

		public bool IsValidImportance  // validserve
		{
			get
			{
				return (m_IsValidImportance);
			}
			set
			{
				if(value!=m_IsValidImportance)
				{
					// Toggling the flag resets importance to 0, so turning it back on never
					// exposes an old value.
					m_Importance=default(System.Single);
					m_IsValidImportance=value;
				}
			}
		} // property
#endregion
//===============================================================
//  expires ********************************
//===============================================================
#region Property Expires
		[AttributeInfoPrimitive("expires", "", "IsValidExpires", Conversions.ConversionType.type_dateTime, null , WhitespaceUtils.WhitespaceRule.Collapse, "", 
			-1,    // minOccurs
			-1,    // maxOccurs
			"",    //dotnet
			"",    // type_namespace
			"",    // type_name
			"",    // documentation 
			-1,       // group_compositor_minOccurs
			-1,       // group_compositor_maxOccurs
			-1,        // group_compositor_ClassChoiceIndex
			null)]  // group_compositor_Iterator
	
		public XmlDateTime Expires   // getter
		{
			get
			{
				if (!m_IsValidExpires)
				{
					// Reading expires before it has been set throws.
					throw new LtInvalidStateException("The Property expires is not valid. Set expiresValid = true");
				}
 				return m_Expires;
			}
			set
			{
				m_IsValidExpires=true;
				// The incoming value is copied into the existing object while keeping its current
				// dateTime type. The caller's object is not stored, so later changes the caller
				// makes to it have no effect here.
				m_Expires.SetDateTime(value, m_Expires.Type);
			}
		}
		public bool IsValidExpires  // validserve
		{
			get
			{
				return (m_IsValidExpires);
			}
			set
			{
				if(value!=m_IsValidExpires)
				{
					// Toggling the flag replaces Expires with a new empty dateTime, which discards
					// the previous value.
					m_Expires = new XmlDateTime(XmlDateTime.DateType.DateTime);
					m_IsValidExpires=value;
				}
			}
		} // property
#endregion
//===============================================================
//  Why_Group ******************************************
//===============================================================
#region Property Why_Groups
		[ElementInfoSeqClsCol("Why_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", XmlElementType.PseudoElement)]
	
		public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Whys> Why_Groups   // getter
		{
			get { return m_Why_Groups; }
		} // property
#endregion
//===============================================================
//  Atributes *************************************************
//===============================================================
		/// <summary>
		/// [Read Only] Attribute namespace for this element. Attributes are always unqualified.
		/// </summary>
		public override string Namespace 
		{
			get { return @"http://www.ivoa.net/xml/VOEvent/v2.0"; } 
		}

		/// <summary>
		/// Internal method, do not use.
		/// </summary>
		/// <returns>Do not use.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override XmlObjectBase GetBase()
		{
			return this;
		}

//===============================================================
//  Data Members *************************************************
//===============================================================
		#region Data Members
		protected bool m_IsValidImportance;
		protected float m_Importance;

		protected bool m_IsValidExpires;
		protected LiquidTechnologies.Runtime.Net35.XmlDateTime m_Expires;

		protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Whys> m_Why_Groups;
		#endregion
	}
}
