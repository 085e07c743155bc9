using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using LiquidTechnologies.Runtime.Net35;

namespace ALRINO.Scheduler.VOEvent2
{
	/// <summary>
	/// Represents the XML Schema &lt;group&gt; with name Time_Group
	/// </summary>
	[XmlObjectInfo (XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "Time_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", false, false, false)]
	public class Times : ALRINO.Scheduler.VOEventParser.XmlCommonBase
	{
		/// <summary>
		/// Creates an instance of <see cref="Times"/> ready for use
		/// </summary>
		public Times() : base()
		{
			// This is a schema group rather than an element, so the name is a pseudo-element name
			// and the class holds exactly one of TimeInstant or Error.
			_elementName = @"Time_Group";
	 
			Init();
		}
 



		/// <summary>
		/// Creates an instance of <see cref="Times"/> ready for use with the specified XML element/attribute name
		/// </summary>
		/// <param name="elementName">XML element name</param>
		public Times(string elementName) : base()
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

			// Nothing is chosen at first: no TimeInstant, Error marked invalid, and an empty
			// selected-element name.
			m_TimeInstant = null;
			m_Error = default(System.Single);
			m_IsValidError = false;
			_validElement="";
		}


		/// <summary>
		/// This method clears the 'choice' of which elements have been set and sets 
		/// the new value of the 'selected' element. The argument is one of the 'choice'
		/// elements.
		/// </summary>
		/// <param name="selectedElement"></param>
		protected void ClearChoice(string selectedElement)
		{
			// All choice members are reset before one is set, so at most one branch is ever
			// populated. The caller sets the chosen member after this returns.
			m_TimeInstant = null;
			m_Error = default(System.Single);
			m_IsValidError = false;
			_validElement=selectedElement;
		}

		/// <summary>
		/// Clones class instance with no children of any ancestor classes.
		/// </summary>
		/// <returns>A shallow copy of this instance</returns>
		public override object Clone()
		{
			Times clone = new Times(_elementName);
			// TimeInstant is cloned deeply, so editing the clone's instant does not change this
			// one. A null instant stays null.
			clone.m_TimeInstant = null;
			if(this.m_TimeInstant!=null)
			{
				clone.m_TimeInstant=(TimeInstant)m_TimeInstant.Clone();
			}
			clone.m_Error = this.m_Error;
			clone.m_IsValidError = this.m_IsValidError;
			// The selected-element name is copied as well, so the clone writes the same branch.
			clone._validElement = this._validElement;

			return clone;
		}
		/// <summary>
		/// [Read Only] Target namespace for this element (http://www.ivoa.net/xml/VOEvent/v2.0)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override string TargetNamespace { get { return @"http://www.ivoa.net/xml/VOEvent/v2.0"; } }

//===============================================================
//  TimeInstant ******************************************
//===============================================================
#region Property TimeInstant
		[ElementInfoChoiceClsOpt("TimeInstant", "", XmlElementType.Element, typeof(TimeInstant))]
		public TimeInstant TimeInstant   // getter
		{
			get { return m_TimeInstant; }
			set
			{
				// Assigning null clears the choice completely and leaves the selection empty. Any
				// other value selects TimeInstant and discards a previously set Error.
				ClearChoice((value==null) ?"":"TimeInstant");
								// contained and named element
				if(value==null)
				{
					m_TimeInstant=null;
					return;
				}
        // The child is renamed to "TimeInstant" so it serialises under the schema tag whatever
        // name it was created with.
        SetElementName(value, "TimeInstant");
				m_TimeInstant=value;
			}
		}
#endregion
//===============================================================
//  Error ********************************
//===============================================================
#region Property Error
		[ElementInfoChoicePrimOpt("Error", "", "IsValidError", null, Conversions.ConversionType.type_float, null , WhitespaceUtils.WhitespaceRule.Collapse, "", 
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
	
		public float Error   // getter
		{
			get
			{
				if (!m_IsValidError)
				{
					// Reading Error before it has been set throws rather than returning 0, so a
					// missing Error cannot be mistaken for a zero error.
					throw new LtInvalidStateException("The Property Error is not valid. Set ErrorValid = true");
				}
 				return m_Error;
			}
			set
			{
				// Setting Error discards any TimeInstant, because the group allows only one of the
				// two.
				ClearChoice("Error");
				m_IsValidError=true;
				m_Error = value;
			}
		}

		public bool IsValidError  // validserve
		{
			get
			{
				return (m_IsValidError);
			}
			set
			{
				// Changing the flag in either direction resets the stored value to 0. Setting the
				// flag to true therefore exposes 0, not an earlier value. This does not update the
				// selected-element name.
				if(value!=m_IsValidError)
				{
					m_Error=default(System.Single);
					m_IsValidError=value;
				}
			}
		} // property
#endregion
//===============================================================
//  Choice Information *************************************************
//===============================================================
		/// <summary>
		/// [Read Only] The valid element is the element that is ready for marshalling. If this object is read from XML,
		/// the valid element will be the XML element that was read from the stream,
		/// otherwise it will be one of the following:
		/// TimeInstant, Error
		/// .
		/// </summary>
		public string ChoiceSelectedElement { get{ return _validElement; } }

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
		protected TimeInstant m_TimeInstant;

		protected bool m_IsValidError;
		protected float m_Error;
		/// <summary>
		/// Internal member, ignore
		/// </summary>
		protected string _validElement;
		#endregion
	}
}
