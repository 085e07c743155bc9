using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using LiquidTechnologies.Runtime.Net35;

namespace ALRINO.Scheduler.VOEvent2
{
	/// <summary>
	/// Represents the XML Schema &lt;element&gt; with name WhereWhen and type WhereWhen
	/// </summary>
	[XmlObjectInfo (XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "WhereWhen", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
	public class WhereWhen : ALRINO.Scheduler.VOEventParser.XmlCommonBase
	{
		/// <summary>
		/// Creates an instance of <see cref="WhereWhen"/> ready for use
		/// </summary>
		public WhereWhen() : base()
		{
			_elementName = @"WhereWhen";
	 
			Init();
		}
 



		/// <summary>
		/// Creates an instance of <see cref="WhereWhen"/> ready for use with the specified XML element/attribute name
		/// </summary>
		/// <param name="elementName">XML element name</param>
		public WhereWhen(string elementName) : base()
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

			m_Id = "";
			m_IsValidId = false;
			// A WhereWhen may contain no groups at all (minimum 0, no maximum).
			m_WhereWhen_Groups=new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<WhereWhens>("WhereWhen_Group", "http://www.ivoa.net/xml/VOEvent/v2.0",0, -1, true);
		}


		/// <summary>
		/// Clones class instance with no children of any ancestor classes.
		/// </summary>
		/// <returns>A shallow copy of this instance</returns>
		public override object Clone()
		{
			WhereWhen clone = new WhereWhen(_elementName);
			clone.m_Id = this.m_Id;
			clone.m_IsValidId = this.m_IsValidId;
			// Each group is deep-cloned, so the clone's collection shares no entries with this
			// one.
			foreach(WhereWhens t in m_WhereWhen_Groups)
			{
				clone.m_WhereWhen_Groups.Add((WhereWhens)t.Clone());
			}

			return clone;
		}
		/// <summary>
		/// [Read Only] Target namespace for this element (http://www.ivoa.net/xml/VOEvent/v2.0)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override string TargetNamespace { get { return @"http://www.ivoa.net/xml/VOEvent/v2.0"; } }

//===============================================================
//  id ********************************
//===============================================================
#region Property Id
		[AttributeInfoPrimitive("id", "", "IsValidId", Conversions.ConversionType.type_string, null , WhitespaceUtils.WhitespaceRule.Collapse, "", 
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
	
		public string Id   // getter
		{
			get
			{
				if (!m_IsValidId)
				{
					// Reading id before it has been set throws, so an empty id is distinct from a
					// missing one.
					throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");
				}
 				return m_Id;
			}
			set
			{
				// Whitespace is collapsed before storing. For example, "  a   b " becomes "a b",
				// so the stored id can differ from the assigned string.
				value=WhitespaceUtils.Collapse(value);
				m_IsValidId=true;
				m_Id = value;
			}
		}

		public bool IsValidId  // validserve
		{
			get
			{
				return (m_IsValidId);
			}
			set
			{
				// Toggling the flag resets the id to "".
				if(value!=m_IsValidId)
				{
					m_Id="";
					m_IsValidId=value;
				}
			}
		} // property
#endregion
//===============================================================
//  WhereWhen_Group ******************************************
//===============================================================
#region Property WhereWhen_Groups
		[ElementInfoSeqClsCol("WhereWhen_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", XmlElementType.PseudoElement)]
	
		public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<WhereWhens> WhereWhen_Groups   // getter
		{
			get { return m_WhereWhen_Groups; }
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
		protected bool m_IsValidId;
		protected string m_Id;

		protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<WhereWhens> m_WhereWhen_Groups;
		#endregion
	}
}
