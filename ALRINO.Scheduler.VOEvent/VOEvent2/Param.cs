namespace ALRINO.Scheduler.VOEvent2
{
    using System;
    using System.Xml.XPath;

    using LiquidTechnologies.Runtime.Net35;
	using Conversions=LiquidTechnologies.Runtime.Net35.Conversions;


[XmlObjectInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Param", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
public class Param :    ALRINO.Scheduler.VOEventParser.XmlCommonBase
{


	protected bool 	m_IsValidName;
	protected string 	m_Name;
	protected bool 	m_IsValidUcd;
	protected string 	m_Ucd;
	protected bool 	m_IsValidValue;
	protected string 	m_Value;
	protected bool 	m_IsValidUnit;
	protected string 	m_Unit;
	protected Enumerations.DataType 	m_DataType;
	protected bool 	m_IsValidDataType;
	protected bool 	m_IsValidUtype;
	protected string 	m_Utype;
	protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Params>  	m_Param_Groups;





	public Param() 
	{
		_elementName = "Param";
		// Init supplies every field default; Clone relies on this by building a fresh instance and
		// then overwriting each field.
		Init();
	}
	public Param(string elementName)
	{
		_elementName = elementName;
		Init();
	} // end method









	protected override void Init()
	{
		// Every Init sets this registration indicator to 0, so constructing any class in this file
		// has that effect on shared state.
		ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;

		m_Name 		= "";
		m_IsValidName 		= false;
		m_Ucd 		= "";
		m_IsValidUcd 		= false;
		m_Value 		= "";
		m_IsValidValue 		= false;
		m_Unit 		= "";
		m_IsValidUnit 		= false;
		m_DataType = Enumerations.DataType.string_;	// Init Enumerated data type
		// Unlike the other attributes, dataType starts out valid with the value string_, so it
		// reads without an exception and is treated as set from construction.
		m_IsValidDataType = true;
		m_Utype 		= "";
		m_IsValidUtype 		= false;
		// The collection allows zero or more Param_Group elements, -1 meaning no upper limit; it
		// is created here and never replaced, so Param_Groups is never null.
		m_Param_Groups 		= new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Params> ("Param_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", 0, -1, true);








	} // end method
	public override object Clone()
	{
		// The copy keeps this object's element name, so a Param read under a different tag
		// serialises under that same tag.
		Param c = new Param(_elementName);


		// Copy the attributes
		c.m_Name = m_Name;
		c.m_IsValidName = m_IsValidName;
		c.m_Ucd = m_Ucd;
		c.m_IsValidUcd = m_IsValidUcd;
		c.m_Value = m_Value;
		c.m_IsValidValue = m_IsValidValue;
		c.m_Unit = m_Unit;
		c.m_IsValidUnit = m_IsValidUnit;
		c.m_DataType = m_DataType;	// Copy Enumerated Datatype
		c.m_IsValidDataType = m_IsValidDataType;
		c.m_Utype = m_Utype;
		c.m_IsValidUtype = m_IsValidUtype;





		// Copy class collections
		foreach (Params d in m_Param_Groups)
		c.m_Param_Groups.Add((Params)d.Clone());	// Copy the class object


		return c;
	} // end method










	protected override string TargetNamespace
	{
		get { return "http://www.ivoa.net/xml/VOEvent/v2.0";}
	} // end method





	/// <summary>
	/// Exception: Property Name is not valid.
	/// </summary>
	[AttributeInfoPrimitive("name", "", "IsValidName", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1)]
	public string Name
	{
		get
		{
			// Reading an attribute that was never set, or was cleared through IsValidName, throws
			// LtInvalidStateException instead of returning the empty default.
			if(m_IsValidName == false)
				throw new LtInvalidStateException("The Property name is not valid. Set nameValid = true");
			return m_Name;
		}

		set
		{
			// The value goes through WhitespaceUtils.Preserve, the same rule the attribute
			// metadata declares, so reading it back gives the text exactly as it will be written
			// to XML.
			value = WhitespaceUtils.Preserve(value);

			m_IsValidName = true;
			m_Name = value;
			return;
		}
	} // end method

	/// <summary>
	/// Flags whether the attribute can be set, or returned without an exception
	/// </summary>
	public bool IsValidName
	{
		get {return m_IsValidName;}

		set
		{
			// The value is cleared only when the flag actually changes, so setting IsValidName =
			// true on an unset name gives an empty string, and setting it to its current value
			// keeps the stored name.
			if(value != m_IsValidName)
			{
				m_Name = "";
				m_IsValidName = value;
			}
		}
	}



	/// <summary>
	/// Exception: Property Ucd is not valid.
	/// </summary>
	[AttributeInfoPrimitive("ucd", "", "IsValidUcd", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1)]
	public string Ucd
	{
		get
		{
			if(m_IsValidUcd == false)
				throw new LtInvalidStateException("The Property ucd is not valid. Set ucdValid = true");
			return m_Ucd;
		}

		set
		{
			value = WhitespaceUtils.Preserve(value);

			m_IsValidUcd = true;
			m_Ucd = value;
			return;
		}
	} // end method

	/// <summary>
	/// Flags whether the attribute can be set, or returned without an exception
	/// </summary>
	public bool IsValidUcd
	{
		get {return m_IsValidUcd;}

		set
		{
			if(value != m_IsValidUcd)
			{
				m_Ucd = "";
				m_IsValidUcd = value;
			}
		}
	}



	/// <summary>
	/// Exception: Property Value is not valid.
	/// </summary>
	[AttributeInfoPrimitive("value", "", "IsValidValue", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1)]
	public string Value
	{
		get
		{
			if(m_IsValidValue == false)
				throw new LtInvalidStateException("The Property value is not valid. Set valueValid = true");
			return m_Value;
		}

		set
		{
			value = WhitespaceUtils.Preserve(value);

			m_IsValidValue = true;
			m_Value = value;
			return;
		}
	} // end method

	/// <summary>
	/// Flags whether the attribute can be set, or returned without an exception
	/// </summary>
	public bool IsValidValue
	{
		get {return m_IsValidValue;}

		set
		{
			if(value != m_IsValidValue)
			{
				m_Value = "";
				m_IsValidValue = value;
			}
		}
	}



	/// <summary>
	/// Exception: Property Unit is not valid.
	/// </summary>
	[AttributeInfoPrimitive("unit", "", "IsValidUnit", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1)]
	public string Unit
	{
		get
		{
			if(m_IsValidUnit == false)
				throw new LtInvalidStateException("The Property unit is not valid. Set unitValid = true");
			return m_Unit;
		}

		set
		{
			value = WhitespaceUtils.Preserve(value);

			m_IsValidUnit = true;
			m_Unit = value;
			return;
		}
	} // end method

	/// <summary>
	/// Flags whether the attribute can be set, or returned without an exception
	/// </summary>
	public bool IsValidUnit
	{
		get {return m_IsValidUnit;}

		set
		{
			if(value != m_IsValidUnit)
			{
				m_Unit = "";
				m_IsValidUnit = value;
			}
		}
	}










	/// <summary>
	/// Exception: Property DataType is not valid.
	/// </summary>
	[AttributeInfoEnum("dataType", "", "IsValidDataType", typeof(Enumerations), "DataTypeFromString", "DataTypeToString", "string")]
	public Enumerations.DataType DataType
	{
		get
		{
			        if (m_IsValidDataType == false)
                	throw new LtInvalidStateException("The Property dataType is not valid. Set dataTypeValid = true");
       		    return m_DataType;
		}
		set
		{
			m_DataType    = value;	// Set Enumerated Data Type
			m_IsValidDataType = true;
			return;
		}
	} // end method

	/// <summary>
	/// Flags whether the attribute can be set, or returned without an exception.
	/// m_IsValidDataType is a flag to Liquid XML that indicates if the attribute requires validation.
	/// </summary>
	public bool IsValidDataType
	{
		get {return m_IsValidDataType;}

		set
		{
			if(value != m_IsValidDataType)
			{
				// Turning the flag on or off puts the value back to string_, the same default Init
				// uses; setting the flag to its current value changes nothing.
				m_DataType    =Enumerations.DataType.string_;	// Reset Enumerated Data Type
				m_IsValidDataType = value;
			}
		}
	}











	/// <summary>
	/// Exception: Property Utype is not valid.
	/// </summary>
	[AttributeInfoPrimitive("utype", "", "IsValidUtype", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1)]
	public string Utype
	{
		get
		{
			if(m_IsValidUtype == false)
				throw new LtInvalidStateException("The Property utype is not valid. Set utypeValid = true");
			return m_Utype;
		}

		set
		{
			value = WhitespaceUtils.Preserve(value);

			m_IsValidUtype = true;
			m_Utype = value;
			return;
		}
	} // end method

	/// <summary>
	/// Flags whether the attribute can be set, or returned without an exception
	/// </summary>
	public bool IsValidUtype
	{
		get {return m_IsValidUtype;}

		set
		{
			if(value != m_IsValidUtype)
			{
				m_Utype = "";
				m_IsValidUtype = value;
			}
		}
	}










	[ElementInfoSeqClsCol("Param_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", XmlElementType.PseudoElement)]
	public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Params>  Param_Groups
	{
		get {return m_Param_Groups;	}	// Element corresponds to a collection object
	}











	/// <summary>
	/// Get the XML Namespace of the current object.
	/// </summary>
	public override string Namespace
	{
		get
		{
			return "http://www.ivoa.net/xml/VOEvent/v2.0";
		} // end get
	} // end property



	/// <summary>
	/// Returns the object as an XmlObjectBase.
	/// </summary>
	/// <returns>XmlObjectBase</returns>
	public override XmlObjectBase GetBase()
	{
		return this;
	}






} // end class



[XmlObjectInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Inference", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
public class Inference :    ALRINO.Scheduler.VOEventParser.XmlCommonBase
{


	protected bool 	m_IsValidProbability;
	protected float 	m_Probability;
	protected bool 	m_IsValidRelation;
	protected string 	m_Relation;
	protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Inferences>  	m_Inference_Groups;





	public Inference() 
	{
		_elementName = "Inference";
		Init();
	}
	public Inference(string elementName)
	{
		_elementName = elementName;
		Init();
	} // end method











	protected override void Init()
	{
		ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;

		m_Probability 		= (float) 0.0;
		m_IsValidProbability 		= false;
		m_Relation 		= "";
		m_IsValidRelation 		= false;
		// The minimum of 1 marks at least one Inference_Group as required, while Param_Groups and
		// TimeInstant_Groups allow zero; -1 means no upper limit.
		m_Inference_Groups 		= new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Inferences> ("Inference_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", 1, -1, true);








	} // end method
	public override object Clone()
	{
		Inference c = new Inference(_elementName);


		// Copy the attributes
		c.m_Probability = m_Probability;
		c.m_IsValidProbability = m_IsValidProbability;
		c.m_Relation = m_Relation;
		c.m_IsValidRelation = m_IsValidRelation;





		// Copy class collections
		foreach (Inferences d in m_Inference_Groups)
		c.m_Inference_Groups.Add((Inferences)d.Clone());	// Copy the class object


		return c;
	} // end method










	protected override string TargetNamespace
	{
		get { return "http://www.ivoa.net/xml/VOEvent/v2.0";}
	} // end method





	/// <summary>
	/// Exception: Property Probability is not valid.
	/// </summary>
	[AttributeInfoPrimitive("probability", "", "IsValidProbability", Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "0.0", "1.0", "", "", -1, -1, -1)]
	public float Probability
	{
		get
		{
			if(m_IsValidProbability == false)
				throw new LtInvalidStateException("The Property probability is not valid. Set probabilityValid = true");
			return m_Probability;
		}

		set
		{
			// Checks the value against attribute restriction 0, whose metadata bounds probability
			// to 0.0 to 1.0; the flag and value change only after the check passes, so a rejected
			// value leaves the previous state untouched.
			CheckAttributeRestriction(0, value);
			m_IsValidProbability = true;
			m_Probability = value;
			return;
		}
	} // end method

	/// <summary>
	/// Flags whether the attribute can be set, or returned without an exception
	/// </summary>
	public bool IsValidProbability
	{
		get {return m_IsValidProbability;}

		set
		{
			if(value != m_IsValidProbability)
			{
				m_Probability = (float) 0.0;
				m_IsValidProbability = value;
			}
		}
	}



	/// <summary>
	/// Exception: Property Relation is not valid.
	/// </summary>
	[AttributeInfoPrimitive("relation", "", "IsValidRelation", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1)]
	public string Relation
	{
		get
		{
			if(m_IsValidRelation == false)
				throw new LtInvalidStateException("The Property relation is not valid. Set relationValid = true");
			return m_Relation;
		}

		set
		{
			value = WhitespaceUtils.Preserve(value);

			m_IsValidRelation = true;
			m_Relation = value;
			return;
		}
	} // end method

	/// <summary>
	/// Flags whether the attribute can be set, or returned without an exception
	/// </summary>
	public bool IsValidRelation
	{
		get {return m_IsValidRelation;}

		set
		{
			if(value != m_IsValidRelation)
			{
				m_Relation = "";
				m_IsValidRelation = value;
			}
		}
	}







	[ElementInfoSeqClsCol("Inference_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", XmlElementType.PseudoElement)]
	public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<Inferences>  Inference_Groups
	{
		get {return m_Inference_Groups;	}	// Element corresponds to a collection object
	}









	/// <summary>
	/// Get the XML Namespace of the current object.
	/// </summary>
	public override string Namespace
	{
		get
		{
			return "http://www.ivoa.net/xml/VOEvent/v2.0";
		} // end get
	} // end property



	/// <summary>
	/// Returns the object as an XmlObjectBase.
	/// </summary>
	/// <returns>XmlObjectBase</returns>
	public override XmlObjectBase GetBase()
	{
		return this;
	}






} // end class



[XmlObjectInfo(XmlElementGroupType.All, XmlElementType.Element, "ObservatoryLocation", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
public class ObservatoryLocation :    ALRINO.Scheduler.VOEventParser.XmlCommonBase
{


	protected bool 	m_IsValidId;
	protected string 	m_Id;
	protected AstroCoordSystem 	m_AstroCoordSystem;
	protected AstroCoords 	m_AstroCoords;





	public ObservatoryLocation() 
	{
		_elementName = "ObservatoryLocation";
		Init();
	}
	public ObservatoryLocation(string elementName)
	{
		_elementName = elementName;
		Init();
	} // end method








	protected override void Init()
	{
		ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;

		m_Id 		= "";
		m_IsValidId 		= false;
		// Both child elements are optional and start as null; ObservatoryLocation uses an All
		// group, so its child elements may appear in any order.
		m_AstroCoordSystem 	= null;	// Initialise items that can be null as well
		m_AstroCoords 	= null;	// Initialise items that can be null as well








	} // end method
	public override object Clone()
	{
		ObservatoryLocation c = new ObservatoryLocation(_elementName);


		// Copy the attributes
		c.m_Id = m_Id;
		c.m_IsValidId = m_IsValidId;





 		// Copy class elements
		c.m_AstroCoordSystem = null;
		if(m_AstroCoordSystem != null)
		c.m_AstroCoordSystem = (AstroCoordSystem)m_AstroCoordSystem.Clone();	// Copy the class object
		c.m_AstroCoords = null;
		if(m_AstroCoords != null)
		c.m_AstroCoords = (AstroCoords)m_AstroCoords.Clone();	// Copy the class object


		return c;
	} // end method










	protected override string TargetNamespace
	{
		get { return "http://www.ivoa.net/xml/VOEvent/v2.0";}
	} // end method





	/// <summary>
	/// Exception: Property Id is not valid.
	/// </summary>
	[AttributeInfoPrimitive("id", "", "IsValidId", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1)]
	public string Id
	{
		get
		{
			if(m_IsValidId == false)
				throw new LtInvalidStateException("The Property id is not valid. Set idValid = true");
			return m_Id;
		}

		set
		{
			value = WhitespaceUtils.Preserve(value);

			m_IsValidId = true;
			m_Id = value;
			return;
		}
	} // end method

	/// <summary>
	/// Flags whether the attribute can be set, or returned without an exception
	/// </summary>
	public bool IsValidId
	{
		get {return m_IsValidId;}

		set
		{
			if(value != m_IsValidId)
			{
				m_Id = "";
				m_IsValidId = value;
			}
		}
	}



	[ElementInfoAllClsOpt("AstroCoordSystem", "", XmlElementType.Element, typeof(AstroCoordSystem))]
	public AstroCoordSystem AstroCoordSystem
	{
		get {return m_AstroCoordSystem;	}	// Element corresponds to a class object

		set
		{
		   	// Setting null removes the optional element; a non-null value is renamed to
		   	// "AstroCoordSystem" so it serialises under this tag whatever name it was built with.
		   	if(value == null)
			{
				m_AstroCoordSystem = null;	// Set the inner to NULL
				return;
			} // end if
         	SetElementName(value, "AstroCoordSystem");
         	m_AstroCoordSystem	= value;
		} // end set
	}






	[ElementInfoAllClsOpt("AstroCoords", "", XmlElementType.Element, typeof(AstroCoords))]
	public AstroCoords AstroCoords
	{
		get {return m_AstroCoords;	}	// Element corresponds to a class object

		set
		{
		   	// Setting null removes the optional element; a non-null value is renamed to
		   	// "AstroCoords" before it is stored.
		   	if(value == null)
			{
				m_AstroCoords = null;	// Set the inner to NULL
				return;
			} // end if
         	SetElementName(value, "AstroCoords");
         	m_AstroCoords	= value;
		} // end set
	}




	/// <summary>
	/// Get the XML Namespace of the current object.
	/// </summary>
	public override string Namespace
	{
		get
		{
			return "http://www.ivoa.net/xml/VOEvent/v2.0";
		} // end get
	} // end property



	/// <summary>
	/// Returns the object as an XmlObjectBase.
	/// </summary>
	/// <returns>XmlObjectBase</returns>
	public override XmlObjectBase GetBase()
	{
		return this;
	}



} // end class



[XmlObjectInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "TimeInstant", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
public class TimeInstant :    ALRINO.Scheduler.VOEventParser.XmlCommonBase
{


	protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<TimeInstants>  	m_TimeInstant_Groups;





	public TimeInstant() 
	{
		_elementName = "TimeInstant";
		Init();
	}
	public TimeInstant(string elementName)
	{
		_elementName = elementName;
		Init();
	} // end method






	protected override void Init()
	{
		ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;


		m_TimeInstant_Groups 		= new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<TimeInstants> ("TimeInstant_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", 0, -1, true);





	} // end method
	public override object Clone()
	{
		TimeInstant c = new TimeInstant(_elementName);





		// Copy class collections
		foreach (TimeInstants d in m_TimeInstant_Groups)
		c.m_TimeInstant_Groups.Add((TimeInstants)d.Clone());	// Copy the class object


		return c;
	} // end method










	protected override string TargetNamespace
	{
		get { return "http://www.ivoa.net/xml/VOEvent/v2.0";}
	} // end method




	[ElementInfoSeqClsCol("TimeInstant_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", XmlElementType.PseudoElement)]
	public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<TimeInstants>  TimeInstant_Groups
	{
		get {return m_TimeInstant_Groups;	}	// Element corresponds to a collection object
	}









	/// <summary>
	/// Get the XML Namespace of the current object.
	/// </summary>
	public override string Namespace
	{
		get
		{
			return "http://www.ivoa.net/xml/VOEvent/v2.0";
		} // end get
	} // end property



	/// <summary>
	/// Returns the object as an XmlObjectBase.
	/// </summary>
	/// <returns>XmlObjectBase</returns>
	public override XmlObjectBase GetBase()
	{
		return this;
	}



} // end class



[XmlObjectInfo(XmlElementGroupType.All, XmlElementType.Element, "Position2D", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
public class Position2D :    ALRINO.Scheduler.VOEventParser.XmlCommonBase
{


	protected bool 	m_IsValidUnit;
	protected string 	m_Unit;
	protected bool 	m_IsValidName1;
	protected string 	m_Name1;
	protected bool 	m_IsValidName2;
	protected string 	m_Name2;
	protected Value2 	m_Value2;
	protected float 	m_Error2Radius;





	public Position2D() 
	{
		_elementName = "Position2D";
		Init();
	}
	public Position2D(string elementName)
	{
		_elementName = elementName;
		Init();
	} // end method







	protected override void Init()
	{
		ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;

		m_Unit 		= "";
		m_IsValidUnit 		= false;
		m_Name1 		= "";
		m_IsValidName1 		= false;
		m_Name2 		= "";
		m_IsValidName2 		= false;
		// Created up front because Value2 is mandatory; the child is named "Value2" to match the
		// element it maps to.
		m_Value2 		= new Value2("Value2");
		m_Error2Radius 		= (float) 0.0;





	} // end method
	public override object Clone()
	{
		Position2D c = new Position2D(_elementName);


		// Copy the attributes
		c.m_Unit = m_Unit;
		c.m_IsValidUnit = m_IsValidUnit;
		c.m_Name1 = m_Name1;
		c.m_IsValidName1 = m_IsValidName1;
		c.m_Name2 = m_Name2;
		c.m_IsValidName2 = m_IsValidName2;





 		// Copy class elements
		c.m_Value2 = null;
		// Deep copy: the clone gets its own Value2, so edits to one object never reach the other.
		if(m_Value2 != null)
		c.m_Value2 = (Value2)m_Value2.Clone();			// Copy the class object
		c.m_Error2Radius = m_Error2Radius;


		return c;
	} // end method










	protected override string TargetNamespace
	{
		get { return "http://www.ivoa.net/xml/VOEvent/v2.0";}
	} // end method





	/// <summary>
	/// Exception: Property Unit is not valid.
	/// </summary>
	[AttributeInfoPrimitive("unit", "", "IsValidUnit", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1)]
	public string Unit
	{
		get
		{
			if(m_IsValidUnit == false)
				throw new LtInvalidStateException("The Property unit is not valid. Set unitValid = true");
			return m_Unit;
		}

		set
		{
			value = WhitespaceUtils.Preserve(value);

			m_IsValidUnit = true;
			m_Unit = value;
			return;
		}
	} // end method

	/// <summary>
	/// Flags whether the attribute can be set, or returned without an exception
	/// </summary>
	public bool IsValidUnit
	{
		get {return m_IsValidUnit;}

		set
		{
			if(value != m_IsValidUnit)
			{
				m_Unit = "";
				m_IsValidUnit = value;
			}
		}
	}








	/// <summary>
	/// Exception: Property Name1 is not valid.
	/// </summary>
	[ElementInfoAllPrimOpt("Name1", "", "IsValidName1", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1)]
	public string Name1
	{
		get
		{
			if(m_IsValidName1 == false)
				throw new LtInvalidStateException("The Property Name1 is not valid. Set Name1Valid = true");
			return m_Name1;
		}

		set
		{
			value = WhitespaceUtils.Preserve(value);

			m_IsValidName1 = true;
			m_Name1 = value;
			return;
		}
	} // end method

	/// <summary>
	/// Flags whether the attribute can be set, or returned without an exception
	/// </summary>
	public bool IsValidName1
	{
		get {return m_IsValidName1;}

		set
		{
			if(value != m_IsValidName1)
			{
				m_Name1 = "";
				m_IsValidName1 = value;
			}
		}
	}





	/// <summary>
	/// Exception: Property Name2 is not valid.
	/// </summary>
	[ElementInfoAllPrimOpt("Name2", "", "IsValidName2", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1)]
	public string Name2
	{
		get
		{
			if(m_IsValidName2 == false)
				throw new LtInvalidStateException("The Property Name2 is not valid. Set Name2Valid = true");
			return m_Name2;
		}

		set
		{
			value = WhitespaceUtils.Preserve(value);

			m_IsValidName2 = true;
			m_Name2 = value;
			return;
		}
	} // end method

	/// <summary>
	/// Flags whether the attribute can be set, or returned without an exception
	/// </summary>
	public bool IsValidName2
	{
		get {return m_IsValidName2;}

		set
		{
			if(value != m_IsValidName2)
			{
				m_Name2 = "";
				m_IsValidName2 = value;
			}
		}
	}







	/// <summary>
	/// Value2 is a mandatory element: Init always creates one, and the setter rejects null through
	/// Throw_IfPropertyIsNull, so Value2 is never null after construction through this API.
	/// </summary>
	[ElementInfoAllClsMnd("Value2", "", XmlElementType.Element, typeof(Value2), true)]
	public Value2 Value2
	{
		get {return m_Value2;	}	// Element corresponds to a class object

		set
		{
			Throw_IfPropertyIsNull(value, "Value2");
         	// Reached only when Throw_IfPropertyIsNull did not throw; renames the element to
         	// "Value2" so it serialises under this tag whatever name it was built with.
         	if(value!=null)
				SetElementName(value, "Value2");
         	m_Value2	= value;
		} // end set
	}





	/// <summary>
	/// Error2Radius is a mandatory element with no validity flag, so it is always written; an unset
	/// value goes out as 0.0 rather than being left out.
	/// </summary>
	[ElementInfoAllPrimMnd("Error2Radius", "", null, Conversions.ConversionType.type_float, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1)]
	public float Error2Radius
	{
		get {return m_Error2Radius;	}	// Element corresponds to a primitive type
		set
		{
			m_Error2Radius       	= value;			// Element corresponds to a primitive type
		}
	}








	/// <summary>
	/// Get the XML Namespace of the current object.
	/// </summary>
	public override string Namespace
	{
		get
		{
			return "http://www.ivoa.net/xml/VOEvent/v2.0";
		} // end get
	} // end property



	/// <summary>
	/// Returns the object as an XmlObjectBase.
	/// </summary>
	/// <returns>XmlObjectBase</returns>
	public override XmlObjectBase GetBase()
	{
		return this;
	}

} // end class



[XmlObjectInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "Data", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
public class Data :    ALRINO.Scheduler.VOEventParser.XmlCommonBase
{


	protected ALRINO.Scheduler.VOEventParser.XmlObjectCollection<TR>  	m_TRS;





	public Data() 
	{
		_elementName = "Data";
		Init();
	}
	public Data(string elementName)
	{
		_elementName = elementName;
		Init();
	} // end method






	protected override void Init()
	{
		ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;


		// TR elements use an empty namespace with a minimum count of 1, so a Data element needs at
		// least one row; the final flag is false here, unlike the group collections.
		m_TRS 		= new ALRINO.Scheduler.VOEventParser.XmlObjectCollection<TR> ("TR", "", 1, -1, false);





	} // end method
	public override object Clone()
	{
		Data c = new Data(_elementName);




		// Copy class collections
		foreach (TR d in m_TRS)
		c.m_TRS.Add((TR)d.Clone());	// Copy the class object


		return c;
	} // end method










	protected override string TargetNamespace
	{
		get { return "http://www.ivoa.net/xml/VOEvent/v2.0";}
	} // end method




	[ElementInfoSeqClsCol("TR", "", XmlElementType.Element)]
	public ALRINO.Scheduler.VOEventParser.XmlObjectCollection<TR>  TRS
	{
		get {return m_TRS;	}	// Element corresponds to a collection object
	}









	/// <summary>
	/// Get the XML Namespace of the current object.
	/// </summary>
	public override string Namespace
	{
		get
		{
			return "http://www.ivoa.net/xml/VOEvent/v2.0";
		} // end get
	} // end property



	/// <summary>
	/// Returns the object as an XmlObjectBase.
	/// </summary>
	/// <returns>XmlObjectBase</returns>
	public override XmlObjectBase GetBase()
	{
		return this;
	}






} // end class



} // end namespace
