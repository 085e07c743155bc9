using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using LiquidTechnologies.Runtime.Net35;

namespace ALRINO.Scheduler.VOEvent2
{
	/// <summary>
	/// Represents the XML Schema &lt;element&gt; with name Value2 and type Value2
	/// </summary>
	[XmlObjectInfo (XmlObjectBase.XmlElementGroupType.All, XmlObjectBase.XmlElementType.Element, "Value2", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
	public class Value2 : ALRINO.Scheduler.VOEventParser.XmlCommonBase
	{
		/// <summary>
		/// Creates an instance of <see cref="Value2"/> ready for use
		/// </summary>
		public Value2() : base()
		{
			// The default element name matches the schema element; the other constructor lets a
			// parent write this object under a different tag.
			_elementName = @"Value2";
	 
			Init();
		}
 



		/// <summary>
		/// Creates an instance of <see cref="Value2"/> ready for use with the specified XML element/attribute name
		/// </summary>
		/// <param name="elementName">XML element name</param>
		public Value2(string elementName) : base()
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

			// Both coordinates start at 0 because C1 and C2 are mandatory floats with no "is
			// valid" flag, so an untouched instance still writes 0 for each.
			m_C1 = default(System.Single);
			m_C2 = default(System.Single);
		}


		/// <summary>
		/// Clones class instance with no children of any ancestor classes.
		/// </summary>
		/// <returns>A shallow copy of this instance</returns>
		public override object Clone()
		{
			// The clone keeps this instance's element name, so it serialises under the same tag
			// even when that tag is not "Value2".
			Value2 clone = new Value2(_elementName);
			// Only two floats are copied, so the clone shares no state with this instance.
			clone.m_C1 = this.m_C1;
			clone.m_C2 = this.m_C2;

			return clone;
		}
		/// <summary>
		/// [Read Only] Target namespace for this element (http://www.ivoa.net/xml/VOEvent/v2.0)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override string TargetNamespace { get { return @"http://www.ivoa.net/xml/VOEvent/v2.0"; } }

//===============================================================
//  C1 *************************************************
//===============================================================
#region Property C1
		[ElementInfoAllPrimMnd ("C1", "", null, Conversions.ConversionType.type_float, null , WhitespaceUtils.WhitespaceRule.Collapse, "", 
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
	
		public float C1   // getter
		{
			// No validity check here: the value is always readable, and a freshly built instance
			// returns 0.
			get { return m_C1; }
			set
			{
				m_C1 = value;
			}
		} // property
#endregion
//===============================================================
//  C2 *************************************************
//===============================================================
#region Property C2
		[ElementInfoAllPrimMnd ("C2", "", null, Conversions.ConversionType.type_float, null , WhitespaceUtils.WhitespaceRule.Collapse, "", 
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
	
		public float C2   // getter
		{
			// Like C1, this is always readable and defaults to 0.
			get { return m_C2; }
			set
			{
				m_C2 = value;
			}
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
		protected float m_C1;
		protected float m_C2;
		#endregion
	}
}
