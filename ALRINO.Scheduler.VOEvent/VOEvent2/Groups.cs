using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using LiquidTechnologies.Runtime.Net35;

namespace ALRINO.Scheduler.VOEvent2
{
	/// <summary>
	/// Represents the XML Schema &lt;group&gt; with name Group_Group
	/// </summary>
	[XmlObjectInfo (XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "Group_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", false, false, false)]
	public class Groups : ALRINO.Scheduler.VOEventParser.XmlCommonBase
	{
		/// <summary>
		/// Creates an instance of <see cref="Groups"/> ready for use
		/// </summary>
		public Groups() : base()
		{
			_elementName = @"Group_Group";
	 
			Init();
		}
 



		/// <summary>
		/// Creates an instance of <see cref="Groups"/> ready for use with the specified XML element/attribute name
		/// </summary>
		/// <param name="elementName">XML element name</param>
		public Groups(string elementName) : base()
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

			// This collection requires at least one Param and has no upper bound. Any change to it
			// is routed through params__OnChange so that the choice selection stays in step with
			// its contents.
			m_Params=new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Param>("Param", "",1, -1, false);
			m_Params.OnCollectionChange += new LiquidTechnologies.Runtime.Net35.XmlCollectionBase.OnCollectionChangeEvent(params__OnChange);

			m_Description = "";
			m_IsValidDescription = false;
			m_Reference = null;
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
	 		// Params are kept when the params branch itself is being selected, so the collection
	 		// is not emptied while it is being filled. Selecting Description or Reference empties
	 		// it.
	 		if(m_Params!=null && selectedElement!="params_")
	 		{
			    m_Params.Clear();
			}
			m_Description = "";
			m_IsValidDescription = false;
			m_Reference = null;
			_validElement=selectedElement;
		}

		/// <summary>
		/// Clones class instance with no children of any ancestor classes.
		/// </summary>
		/// <returns>A shallow copy of this instance</returns>
		public override object Clone()
		{
			Groups clone = new Groups(_elementName);
			// Adding each Param to the clone's collection fires the change handler and selects the
			// params branch there. For that reason Description, Reference and the selected name
			// are copied only after this loop, so they overwrite what the handler set.
			foreach(Param t in m_Params)
			{
				clone.m_Params.Add((Param)t.Clone());
			}
			clone.m_Description = this.m_Description;
			clone.m_IsValidDescription = this.m_IsValidDescription;
			// Reference is cloned deeply, or left null when this instance has none.
			clone.m_Reference = null;
			if(this.m_Reference!=null)
			{
				clone.m_Reference=(Reference)m_Reference.Clone();
			}
			clone._validElement = this._validElement;

			return clone;
		}
		/// <summary>
		/// [Read Only] Target namespace for this element (http://www.ivoa.net/xml/VOEvent/v2.0)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override string TargetNamespace { get { return @"http://www.ivoa.net/xml/VOEvent/v2.0"; } }

//===============================================================
//  params_ ******************************************
//===============================================================
#region Property params_
		[ElementInfoChoiceClsCol("Param", "", XmlElementType.Element)]
	
		public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Param> params_   // getter
		{
			get
			{
				return m_Params;
 			}
		} // property

		/// <summary>
		/// Once params are already selected, further additions change nothing. Otherwise the choice
		/// is reset: it selects params when the collection has items, or clears the selection when
		/// it has become empty.
		/// </summary>
		void	params__OnChange(object o, EventArgs args)
		{

			if(_validElement!="params_")
			{
				ClearChoice((m_Params.Count==0) ? "" : "params_");
			}
		}
#endregion
//===============================================================
//  Description ********************************
//===============================================================
#region Property Description
		[ElementInfoChoicePrimOpt("Description", "", "IsValidDescription", null, Conversions.ConversionType.type_string, null , WhitespaceUtils.WhitespaceRule.Preserve, "", 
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
	
		public string Description   // getter
		{
			get
			{
				if (!m_IsValidDescription)
				{
					// Reading Description before it has been set throws, so an empty string here
					// never means "unset".
					throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
				}
 				return m_Description;
			}
			set
			{
				// The text is kept as given, because this property uses the Preserve whitespace
				// rule. Setting it discards any params and Reference.
				value=WhitespaceUtils.Preserve(value);
				ClearChoice("Description");
				m_IsValidDescription=true;
				m_Description = value;
			}
		}

		public bool IsValidDescription  // validserve
		{
			get
			{
				return (m_IsValidDescription);
			}
			set
			{
				// Toggling the flag either way resets the text to "". The selected-element name is
				// left untouched.
				if(value!=m_IsValidDescription)
				{
					m_Description="";
					m_IsValidDescription=value;
				}
			}
		} // property
#endregion
//===============================================================
//  Reference ******************************************
//===============================================================
#region Property Reference
		[ElementInfoChoiceClsOpt("Reference", "", XmlElementType.Element, typeof(Reference))]
		public Reference Reference   // getter
		{
			get { return m_Reference; }
			set
			{
				// Null clears every branch and the selection. A non-null value selects Reference
				// and empties params and Description.
				ClearChoice((value==null) ?"":"Reference");
								// contained and named element
				if(value==null)
				{
					m_Reference=null;
					return;
				}
        // The child is renamed so it is written as "Reference".
        SetElementName(value, "Reference");
				m_Reference=value;
			}
		}
#endregion
//===============================================================
//  Choice Information *************************************************
//===============================================================
		/// <summary>
		/// [Read Only] The valid element is the element that is ready for marshalling. If this object is read from XML,
		/// the valid element will be the XML element that was read from the stream,
		/// otherwise it will be one of the following:
		/// params_, Description, Reference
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
		protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Param> m_Params;

		protected bool m_IsValidDescription;
		protected string m_Description;

		protected Reference m_Reference;
		/// <summary>
		/// Internal member, ignore
		/// </summary>
		protected string _validElement;
		#endregion
	}
}
