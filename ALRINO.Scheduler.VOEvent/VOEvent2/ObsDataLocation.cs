using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using LiquidTechnologies.Runtime.Net35;

namespace ALRINO.Scheduler.VOEvent2
{
	/// <summary>
	/// Represents the XML Schema &lt;element&gt; with name ObsDataLocation and type ObsDataLocation
	/// </summary>
	[XmlObjectInfo (XmlObjectBase.XmlElementGroupType.All, XmlObjectBase.XmlElementType.Element, "ObsDataLocation", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
	public class ObsDataLocation : ALRINO.Scheduler.VOEventParser.XmlCommonBase
	{
		/// <summary>
		/// Creates an instance of <see cref="ObsDataLocation"/> ready for use
		/// </summary>
		public ObsDataLocation() : base()
		{
			_elementName = @"ObsDataLocation";
	 
			Init();
		}
 



		/// <summary>
		/// Creates an instance of <see cref="ObsDataLocation"/> ready for use with the specified XML element/attribute name
		/// </summary>
		/// <param name="elementName">XML element name</param>
		public ObsDataLocation(string elementName) : base()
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

			// Both children exist from the start because both are mandatory, so a new
			// ObsDataLocation already has empty, correctly named locations.
			m_ObservatoryLocation = new ObservatoryLocation(@"ObservatoryLocation");
			m_ObservationLocation = new ObservationLocation(@"ObservationLocation");
		}


		/// <summary>
		/// Clones class instance with no children of any ancestor classes.
		/// </summary>
		/// <returns>A shallow copy of this instance</returns>
		public override object Clone()
		{
			ObsDataLocation clone = new ObsDataLocation(_elementName);
			// The fields are nulled first because the constructor has just created fresh children;
			// each is then replaced with a deep clone of this instance's child.
			clone.m_ObservatoryLocation = null;
			if(this.m_ObservatoryLocation!=null)
			{
				clone.m_ObservatoryLocation=(ObservatoryLocation)m_ObservatoryLocation.Clone();
			}
			clone.m_ObservationLocation = null;
			if(this.m_ObservationLocation!=null)
			{
				clone.m_ObservationLocation=(ObservationLocation)m_ObservationLocation.Clone();
			}

			return clone;
		}
		/// <summary>
		/// [Read Only] Target namespace for this element (http://www.ivoa.net/xml/VOEvent/v2.0)
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected override string TargetNamespace { get { return @"http://www.ivoa.net/xml/VOEvent/v2.0"; } }

//===============================================================
//  ObservatoryLocation ******************************************
//===============================================================
#region Property ObservatoryLocation
		[ElementInfoAllClsMnd("ObservatoryLocation", "", XmlElementType.Element, typeof(ObservatoryLocation), false)]
	
		public ObservatoryLocation ObservatoryLocation   // getter
		{
			get { return m_ObservatoryLocation; }
			set
			{
				// A null value throws here, so the null check below never skips naming a value
				// that is actually stored.
				Throw_IfPropertyIsNull(value,"ObservatoryLocation");
				// contained and named element
				if(value!=null)
				{
          // The child is renamed so it is written as "ObservatoryLocation" regardless of the name
          // it was constructed with.
          SetElementName(value, "ObservatoryLocation");
				}
				m_ObservatoryLocation=value;
			}
		} // property
#endregion
//===============================================================
//  ObservationLocation ******************************************
//===============================================================
#region Property ObservationLocation
		[ElementInfoAllClsMnd("ObservationLocation", "", XmlElementType.Element, typeof(ObservationLocation), true)]
	
		public ObservationLocation ObservationLocation   // getter
		{
			get { return m_ObservationLocation; }
			set
			{
				// Null is rejected, keeping this mandatory child always present.
				Throw_IfPropertyIsNull(value,"ObservationLocation");
				// contained and named element
				if(value!=null)
				{
          // The child is renamed so it is written as "ObservationLocation".
          SetElementName(value, "ObservationLocation");
				}
				m_ObservationLocation=value;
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
		protected ObservatoryLocation m_ObservatoryLocation;

		protected ObservationLocation m_ObservationLocation;
		#endregion
	}
}
