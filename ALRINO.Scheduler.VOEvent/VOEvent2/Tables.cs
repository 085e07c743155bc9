/*
 * Holds in-memory models of several VOEvent 2.0 XML element groups, each deriving from
 * XmlCommonBase and tagged with attributes that give the Liquid runtime its element name,
 * namespace and children. Tables, Hows and Whys model choice groups. In those, each value setter
 * first calls the class's ClearChoice, which wipes the other alternatives and records the chosen
 * member name in _validElement. TR, Time and ObservationLocation model plain elements whose
 * children coexist. Every Clone builds a fresh instance through the element-name constructor, so
 * Init runs first, and then deep-copies the source's children into it.
 */
namespace ALRINO.Scheduler.VOEvent2
{
using System;
using LiquidTechnologies.Runtime.Net35;
using ALRINO.Scheduler.VOEventParser;


/// <summary>
/// Choice group of table content: a description string, a Reference, a Param list, a Field list or
/// a Data object. The two lists are exposed only as live collections, not settable properties, so
/// their change handlers do the choice bookkeeping that a setter does for the other alternatives.
/// </summary>
[XmlObjectInfo( XmlObjectBase.XmlElementGroupType.Choice, 
                XmlObjectBase.XmlElementType.PseudoElement, 
                "Table_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", 
                false, false, false )]
public class Tables : XmlCommonBase
{
    /// <summary>
    /// Marks whether m_Description holds a real value. The Description getter throws while this is
    /// false, which keeps an unset description apart from an empty one.
    /// </summary>
    protected bool m_IsValidDescription;
    protected string m_Description;
    protected Reference m_Reference;
    protected XmlObjectCollection<Param> m_Params;
    protected XmlObjectCollection<Field> m_Fields;
    protected Data m_Data;
    /// <summary>
    /// Name of the alternative chosen last, such as "Description", "Reference", "params_", "Fields"
    /// or "Data", and empty when none is chosen. The collection handlers compare against it, so
    /// these strings must match the ones passed to ClearChoice.
    /// </summary>
    protected string _validElement;


    /// <summary>
    /// Uses the group name as the element name. Both constructors must call Init, because the
    /// collections and their change handlers are created there.
    /// </summary>
    public Tables()
    {
        _elementName = "Table_Group";
        Init();
    }

    public Tables( string elementName )
    {
        _elementName = elementName;
        Init();
    }

    /// <summary>
    /// Resets every alternative to empty and subscribes to each collection's change event. Clone
    /// relies on this: its new instance gets empty collections here before the source items are
    /// copied in.
    /// </summary>
    protected override void Init()
    {
        Registration.iRegistrationIndicator = 0;

        m_Description = "";
        m_IsValidDescription = false;
        m_Reference = null;
        m_Params = new XmlObjectCollection<Param>("Param","", 0, -1, false);
        m_Params.OnCollectionChange += new XmlCollectionBase.OnCollectionChangeEvent(params__OnChange);
        m_Fields = new XmlObjectCollection<Field>("Field","", 0, -1, false);
        m_Fields.OnCollectionChange += new XmlCollectionBase.OnCollectionChangeEvent(Fields_OnChange);
        m_Data = null;
        _validElement = "";
    }

    /// <summary>
    /// Empties every alternative except the collection whose property name equals selectedElement,
    /// then records that name. Example: after Description is set, adding a first Param calls this
    /// with "params_", so the description and Data are dropped while the new Param stays in
    /// m_Params. Passing an empty string clears both lists as well and leaves nothing selected.
    /// </summary>
    protected void ClearChoice(string selectedElement)
    {
        m_Description = "";
        m_IsValidDescription = false;
        m_Reference = null;
        // The list named by selectedElement is skipped so that a change handler can select its own
        // list without erasing the item that triggered it.
        if (m_Params != null && "params_" != selectedElement)
        {
            m_Params.Clear();
        }

        if (m_Fields != null && "Fields" != selectedElement)
        {
            m_Fields.Clear();
        }

        m_Data = null;
        _validElement = selectedElement;
    }

    /// <summary>
    /// Deep copy. Strings and flags are copied, while Reference, Data and every list item are
    /// cloned, so edits to the copy do not reach the source.
    /// </summary>
    public override Object Clone()
    {
        Tables r = new Tables ( _elementName );
        r.m_Description = m_Description;
        r.m_IsValidDescription = m_IsValidDescription;
        r.m_Reference = null;

        if (m_Reference != null)
        {
            r.m_Reference = (Reference) m_Reference.Clone();
        }

        // Items are added one by one through the new instance's collection, which already has its
        // change handler attached by Init.
        foreach (Param ptrItem in m_Params)
        {
            r.m_Params.Add( (Param) ptrItem.Clone() );
        }

        foreach (Field ptrItem in m_Fields)
        {
            r.m_Fields.Add( (Field) ptrItem.Clone() );
        }

        r.m_Data = null;

        if (m_Data != null)
        {
            r.m_Data = (Data) m_Data.Clone();
        }

        // Copied last, after the list adds. Whatever the change handlers record on the new
        // instance during those adds, the clone therefore ends with the source's selection.
        r._validElement = _validElement;
        return r;
    }
    protected override string TargetNamespace
    {
        get
        {
            return "http://www.ivoa.net/xml/VOEvent/v2.0";
        }
    }

    [ElementInfoChoicePrimOpt("Description", 
                           "","IsValidDescription", 
                           null, 
                           Conversions.ConversionType.type_string, 
                           null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
    public string Description
    {
        // Throws LtInvalidStateException when no description is set, rather than returning the
        // empty placeholder.
        get
        {
            if (false == m_IsValidDescription)
            {
                throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
            }

            return m_Description;
        }

        set
        {
            // Whitespace is kept as given. ClearChoice then resets the flag, so the flag can only
            // be set true after that call.
            value = WhitespaceUtils.Preserve( value);
            ClearChoice("Description");
            m_IsValidDescription = true;
            m_Description = value;
        }
    }
    public bool IsValidDescription
    {
        get
        {
            return m_IsValidDescription;
        }

        // Changing the flag in either direction empties the stored text, so setting it true yields
        // an empty description. Unlike the Description setter, it does not call ClearChoice, and
        // it leaves the other alternatives and _validElement as they are.
        set
        {
            if (value != m_IsValidDescription)
            {
                m_Description = "";
                m_IsValidDescription = value;
            }
        }
    }

    [ElementInfoChoiceClsOpt("Reference", "", XmlObjectBase.XmlElementType.Element, typeof (Reference))]
    public Reference Reference
    {
        get
        {
            return m_Reference;
        }

        // Null deselects everything by passing an empty string to ClearChoice. A non-null value is
        // passed to SetElementName with "Reference" before it is stored.
        set
        {
            ClearChoice(value == null ? "" : "Reference");

            if (value == null)
            {
                m_Reference = null;
            }
            else
            {
                SetElementName( value, "Reference");
                m_Reference = value;
            }
        }
    }

    [ElementInfoChoiceClsCol("Param", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<Param> params_
    {
        // There is no setter: callers add and remove Params through this collection, and the
        // change handler keeps the choice consistent.
        get
        {
            return m_Params;
        }
    }
    /// <summary>
    /// Runs on any change to m_Params while another alternative, or none, is selected. A non-empty
    /// list becomes the selection and the rest are cleared, while an empty list clears everything.
    /// Once "params_" is selected the handler does nothing, so removing every Param later still
    /// leaves "params_" recorded.
    /// </summary>
    void params__OnChange(Object o, EventArgs args)
    {
        if (_validElement != "params_")
        {
            ClearChoice(m_Params.Count == 0 ? "" : "params_");
        }
    }

    [ElementInfoChoiceClsCol("Field", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<Field> Fields
    {
        get
        {
            return m_Fields;
        }
    }
    /// <summary>
    /// Same logic as the Param handler, applied to the Field list. The name checked here must equal
    /// the "Fields" string that ClearChoice skips.
    /// </summary>
    void Fields_OnChange(Object o, EventArgs args)
    {
        if (_validElement != "Fields")
        {
            ClearChoice(m_Fields.Count == 0 ? "" : "Fields");
        }
    }

    [ElementInfoChoiceClsOpt("Data", "", XmlObjectBase.XmlElementType.Element, typeof (Data))]
    public Data Data
    {
        get
        {
            return m_Data;
        }

        // As with Reference, null clears the whole choice and leaves no selection. A non-null Data
        // replaces whichever alternative was set before.
        set
        {
            ClearChoice(value == null ? "" : "Data");

            if (value == null)
            {
                m_Data = null;
            }
            else
            {
                SetElementName( value, "Data");
                m_Data = value;
            }
        }
    }

    /// <summary>
    /// Read-only view of _validElement for callers that need to know which alternative is active,
    /// for example before reading Description, whose getter throws when it is unset.
    /// </summary>
    public String ChoiceSelectedElement
    {
        get
        {
            return _validElement;
        }

    }

    public override string Namespace
    {
        get
        {
            return "http://www.ivoa.net/xml/VOEvent/v2.0";
        }

    }

    public override XmlObjectBase GetBase()
    {
        return this;
    }

}   // End Of Tables


/// <summary>
/// Choice group of how-information, which is either a description string or a Reference. It follows
/// the Tables pattern but has no lists, so nothing is exempt from clearing.
/// </summary>
[XmlObjectInfo( XmlObjectBase.XmlElementGroupType.Choice, 
                XmlObjectBase.XmlElementType.PseudoElement, 
                "How_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", 
                false, false, false )]
public class Hows : XmlCommonBase
{
    protected bool m_IsValidDescription;
    protected string m_Description;
    protected Reference m_Reference;
    protected string _validElement;


    public Hows()
    {
        _elementName = "How_Group";
        Init();
    }

    public Hows( string elementName )
    {
        _elementName = elementName;
        Init();
    }

    protected override void Init()
    {
        Registration.iRegistrationIndicator = 0;

        m_Description = "";
        m_IsValidDescription = false;
        m_Reference = null;
        _validElement = "";
    }

    /// <summary>
    /// Clears both alternatives before recording selectedElement. With no collection to spare, the
    /// argument only sets _validElement.
    /// </summary>
    protected void ClearChoice(string selectedElement)
    {
        m_Description = "";
        m_IsValidDescription = false;
        m_Reference = null;
        _validElement = selectedElement;
    }

    /// <summary>
    /// Copies the description and its flag, clones any Reference, and keeps the recorded selection.
    /// </summary>
    public override Object Clone()
    {
        Hows r = new Hows ( _elementName );
        r.m_Description = m_Description;
        r.m_IsValidDescription = m_IsValidDescription;
        r.m_Reference = null;

        if (m_Reference != null)
        {
            r.m_Reference = (Reference) m_Reference.Clone();
        }

        r._validElement = _validElement;
        return r;
    }
    protected override string TargetNamespace
    {
        get
        {
            return "http://www.ivoa.net/xml/VOEvent/v2.0";
        }
    }

    [ElementInfoChoicePrimOpt("Description", 
                           "","IsValidDescription", 
                           null, 
                           Conversions.ConversionType.type_string, 
                           null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
    public string Description
    {
        get
        {
            if (false == m_IsValidDescription)
            {
                throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
            }

            return m_Description;
        }

        set
        {
            value = WhitespaceUtils.Preserve( value);
            ClearChoice("Description");
            m_IsValidDescription = true;
            m_Description = value;
        }
    }
    /// <summary>
    /// As in Tables, flipping the flag empties the text without touching Reference or the recorded
    /// selection.
    /// </summary>
    public bool IsValidDescription
    {
        get
        {
            return m_IsValidDescription;
        }

        set
        {
            if (value != m_IsValidDescription)
            {
                m_Description = "";
                m_IsValidDescription = value;
            }
        }
    }

    [ElementInfoChoiceClsOpt("Reference", "", XmlObjectBase.XmlElementType.Element, typeof (Reference))]
    public Reference Reference
    {
        get
        {
            return m_Reference;
        }

        // Setting a Reference drops any description. Setting null clears both and records no
        // selection.
        set
        {
            ClearChoice(value == null ? "" : "Reference");

            if (value == null)
            {
                m_Reference = null;
            }
            else
            {
                SetElementName( value, "Reference");
                m_Reference = value;
            }
        }
    }

    public String ChoiceSelectedElement
    {
        get
        {
            return _validElement;
        }

    }

    public override string Namespace
    {
        get
        {
            return "http://www.ivoa.net/xml/VOEvent/v2.0";
        }

    }

    public override XmlObjectBase GetBase()
    {
        return this;
    }

}   // End Of Hows

/// <summary>
/// Table row element that holds its cells as a list of strings stored under the TD element name.
/// </summary>
[XmlObjectInfo( XmlObjectBase.XmlElementGroupType.Sequence, 
                XmlObjectBase.XmlElementType.Element, 
                "TR", "http://www.ivoa.net/xml/VOEvent/v2.0", 
                true, false, false )]
public class TR : XmlCommonBase
{
    protected XmlSimpleTypeCollection<string> m_TDS;


    public TR()
    {
        _elementName = "TR";
        Init();
    }

    public TR( string elementName )
    {
        _elementName = elementName;
        Init();
    }

    protected override void Init()
    {
        Registration.iRegistrationIndicator = 0;

        m_TDS = new XmlSimpleTypeCollection<string>("TD","", Conversions.ConversionType.type_string, 1, -1, null, 
            WhitespaceUtils.WhitespaceRule.Preserve,
            new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1, -1, -1));
    }

    /// <summary>
    /// Adds each cell string to the new row's list. Strings are immutable in .NET, so sharing them
    /// is as good as copying.
    /// </summary>
    public override Object Clone()
    {
        TR r = new TR ( _elementName );

        foreach (string ptrItem in m_TDS)
        {
            r.m_TDS.Add( ptrItem );
        }

        return r;
    }
    protected override string TargetNamespace
    {
        get
        {
            return "http://www.ivoa.net/xml/VOEvent/v2.0";
        }
    }

    /// <summary>
    /// Only a getter is exposed, so callers edit cells through the collection, and the list created
    /// in Init stays in place for Clone to fill.
    /// </summary>
    [ElementInfoSeqPrimCol("TD", "")]
    public XmlSimpleTypeCollection<string> TDS
    {
        get
        {
            return m_TDS;
        }
    }

    public override string Namespace
    {
        get
        {
            return "http://www.ivoa.net/xml/VOEvent/v2.0";
        }

    }

    public override XmlObjectBase GetBase()
    {
        return this;
    }

}   // End Of TR

/// <summary>
/// Time element with an optional unit attribute and a list of Time_Group children. Unlike in the
/// choice classes, setting Unit does not affect the list.
/// </summary>
[XmlObjectInfo( XmlObjectBase.XmlElementGroupType.Sequence, 
                XmlObjectBase.XmlElementType.Element, 
                "Time", "http://www.ivoa.net/xml/VOEvent/v2.0", 
                true, false, false )]
public class Time : XmlCommonBase
{
    /// <summary>
    /// Becomes true when Unit is assigned or the flag is set. The Unit getter throws while it is
    /// false.
    /// </summary>
    protected bool m_IsValidUnit;
    protected string m_Unit;
    protected XmlObjectCollection<Times> m_Time_Groups;


    public Time()
    {
        _elementName = "Time";
        Init();
    }

    public Time( string elementName )
    {
        _elementName = elementName;
        Init();
    }

    protected override void Init()
    {
        Registration.iRegistrationIndicator = 0;

        m_Unit = "";
        m_IsValidUnit = false;
        m_Time_Groups = new XmlObjectCollection<Times>("Time_Group","http://www.ivoa.net/xml/VOEvent/v2.0", 0, -1, true);
    }

    /// <summary>
    /// Copies the unit and its flag, and clones each Times entry into the new instance's list.
    /// </summary>
    public override Object Clone()
    {
        Time r = new Time ( _elementName );
        r.m_Unit = m_Unit;
        r.m_IsValidUnit = m_IsValidUnit;

        foreach (Times ptrItem in m_Time_Groups)
        {
            r.m_Time_Groups.Add( (Times) ptrItem.Clone() );
        }

        return r;
    }
    protected override string TargetNamespace
    {
        get
        {
            return "http://www.ivoa.net/xml/VOEvent/v2.0";
        }
    }

    [AttributeInfoPrimitive("unit", "", "IsValidUnit", Conversions.ConversionType.type_string, 
                          null,
                          WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
    public string Unit
    {
        get
        {
            if (false == m_IsValidUnit)
            {
                throw new LtInvalidStateException("The Property unit is not valid. Set unitValid = true");
            }

            return m_Unit;
        }

        // There is no choice to clear here, so the value is stored directly after whitespace
        // handling.
        set
        {
            value = WhitespaceUtils.Preserve( value);
            m_IsValidUnit = true;
            m_Unit = value;
        }
    }
    public bool IsValidUnit
    {
        get
        {
            return m_IsValidUnit;
        }

        // Any change of the flag empties the unit. Turning it on gives an empty unit, and turning
        // it off discards the old one.
        set
        {
            if (value != m_IsValidUnit)
            {
                m_Unit = "";
                m_IsValidUnit = value;
            }
        }
    }

    /// <summary>
    /// Getter only. The list created in Init is the one Clone fills.
    /// </summary>
    [ElementInfoSeqClsCol("Time_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", XmlObjectBase.XmlElementType.PseudoElement)]
    public XmlObjectCollection<Times> Time_Groups
    {
        get
        {
            return m_Time_Groups;
        }
    }

    public override string Namespace
    {
        get
        {
            return "http://www.ivoa.net/xml/VOEvent/v2.0";
        }

    }

    public override XmlObjectBase GetBase()
    {
        return this;
    }

}   // End Of Time

/// <summary>
/// Observation location element holding a coordinate system and coordinates, declared as an All
/// group, so in XML Schema terms the two children may appear in either order.
/// </summary>
[XmlObjectInfo( XmlObjectBase.XmlElementGroupType.All, 
                XmlObjectBase.XmlElementType.Element, 
                "ObservationLocation", "http://www.ivoa.net/xml/VOEvent/v2.0", 
                true, false, false )]
public class ObservationLocation : XmlCommonBase
{
    protected AstroCoordSystem m_AstroCoordSystem;
    protected AstroCoords m_AstroCoords;


    public ObservationLocation()
    {
        _elementName = "ObservationLocation";
        Init();
    }

    public ObservationLocation( string elementName )
    {
        _elementName = elementName;
        Init();
    }

    /// <summary>
    /// Both children are created up front with their element names, so a fresh instance starts with
    /// objects rather than nulls.
    /// </summary>
    protected override void Init()
    {
        Registration.iRegistrationIndicator = 0;

        m_AstroCoordSystem = new AstroCoordSystem("AstroCoordSystem");
        m_AstroCoords = new AstroCoords("AstroCoords");
    }

    /// <summary>
    /// The constructor already made fresh children. These are replaced with clones of the source's
    /// children, or with null where the source's child is null.
    /// </summary>
    public override Object Clone()
    {
        ObservationLocation r = new ObservationLocation ( _elementName );
        r.m_AstroCoordSystem = null;

        if (m_AstroCoordSystem != null)
        {
            r.m_AstroCoordSystem = (AstroCoordSystem) m_AstroCoordSystem.Clone();
        }

        r.m_AstroCoords = null;

        if (m_AstroCoords != null)
        {
            r.m_AstroCoords = (AstroCoords) m_AstroCoords.Clone();
        }

        return r;
    }
    protected override string TargetNamespace
    {
        get
        {
            return "http://www.ivoa.net/xml/VOEvent/v2.0";
        }
    }

    [ElementInfoAllClsMnd("AstroCoordSystem", "", XmlObjectBase.XmlElementType.Element, typeof (AstroCoordSystem), false)]
    public AstroCoordSystem AstroCoordSystem
    {
        get
        {
            return m_AstroCoordSystem;
        }

        // The value goes to Throw_IfPropertyIsNull before anything is stored. SetElementName is
        // called only for a non-null value, and the value is then stored as given.
        set
        {
            Throw_IfPropertyIsNull( value, "AstroCoordSystem");

            if (value != null)
            {
                SetElementName( value, "AstroCoordSystem");
            }

            m_AstroCoordSystem = value;
        }
    }

    [ElementInfoAllClsMnd("AstroCoords", "", XmlObjectBase.XmlElementType.Element, typeof (AstroCoords), false)]
    public AstroCoords AstroCoords
    {
        get
        {
            return m_AstroCoords;
        }

        // Same sequence as the AstroCoordSystem setter: the null check call first, then renaming
        // only when non-null, then storing.
        set
        {
            Throw_IfPropertyIsNull( value, "AstroCoords");

            if (value != null)
            {
                SetElementName( value, "AstroCoords");
            }

            m_AstroCoords = value;
        }
    }

    public override string Namespace
    {
        get
        {
            return "http://www.ivoa.net/xml/VOEvent/v2.0";
        }

    }

    public override XmlObjectBase GetBase()
    {
        return this;
    }

}   // End Of ObservationLocation

/// <summary>
/// Choice group of reasons with five alternatives: Name, Concept, Inference, Description and
/// Reference. Each value setter routes through ClearChoice. For example, setting Concept after Name
/// leaves Name empty, its flag false and _validElement equal to "Concept".
/// </summary>
[XmlObjectInfo( XmlObjectBase.XmlElementGroupType.Choice, 
                XmlObjectBase.XmlElementType.PseudoElement, 
                "Why_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", 
                false, false, false )]
public class Whys : XmlCommonBase
{
    /// <summary>
    /// Each string alternative pairs a value with a validity flag, and its getter throws while that
    /// flag is false.
    /// </summary>
    protected bool m_IsValidName;
    protected string m_Name;
    protected bool m_IsValidConcept;
    protected string m_Concept;
    protected Inference m_Inference;
    protected bool m_IsValidDescription;
    protected string m_Description;
    protected Reference m_Reference;
    protected string _validElement;


    public Whys()
    {
        _elementName = "Why_Group";
        Init();
    }

    public Whys( string elementName )
    {
        _elementName = elementName;
        Init();
    }

    protected override void Init()
    {
        Registration.iRegistrationIndicator = 0;

        m_Name = "";
        m_IsValidName = false;
        m_Concept = "";
        m_IsValidConcept = false;
        m_Inference = null;
        m_Description = "";
        m_IsValidDescription = false;
        m_Reference = null;
        _validElement = "";
    }

    /// <summary>
    /// Resets all five alternatives, since none is a collection, then records the chosen name.
    /// </summary>
    protected void ClearChoice(string selectedElement)
    {
        m_Name = "";
        m_IsValidName = false;
        m_Concept = "";
        m_IsValidConcept = false;
        m_Inference = null;
        m_Description = "";
        m_IsValidDescription = false;
        m_Reference = null;
        _validElement = selectedElement;
    }

    /// <summary>
    /// Copies every string and flag and clones Inference and Reference when present. The copy
    /// therefore matches the source even when flags were set directly and more than one alternative
    /// holds a value.
    /// </summary>
    public override Object Clone()
    {
        Whys r = new Whys ( _elementName );
        r.m_Name = m_Name;
        r.m_IsValidName = m_IsValidName;
        r.m_Concept = m_Concept;
        r.m_IsValidConcept = m_IsValidConcept;
        r.m_Inference = null;

        if (m_Inference != null)
        {
            r.m_Inference = (Inference) m_Inference.Clone();
        }

        r.m_Description = m_Description;
        r.m_IsValidDescription = m_IsValidDescription;
        r.m_Reference = null;

        if (m_Reference != null)
        {
            r.m_Reference = (Reference) m_Reference.Clone();
        }

        r._validElement = _validElement;
        return r;
    }
    protected override string TargetNamespace
    {
        get
        {
            return "http://www.ivoa.net/xml/VOEvent/v2.0";
        }
    }

    [ElementInfoChoicePrimOpt("Name", 
                           "","IsValidName", 
                           null, 
                           Conversions.ConversionType.type_string, 
                           null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
    public string Name
    {
        get
        {
            if (false == m_IsValidName)
            {
                throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
            }

            return m_Name;
        }

        set
        {
            // Whitespace is handled first. ClearChoice then empties every alternative including
            // this one, so the flag and value are set after it.
            value = WhitespaceUtils.Preserve( value);
            ClearChoice("Name");
            m_IsValidName = true;
            m_Name = value;
        }
    }
    public bool IsValidName
    {
        get
        {
            return m_IsValidName;
        }

        // A flag change empties the name without calling ClearChoice, so the other alternatives
        // and the selection are kept.
        set
        {
            if (value != m_IsValidName)
            {
                m_Name = "";
                m_IsValidName = value;
            }
        }
    }

    [ElementInfoChoicePrimOpt("Concept", 
                           "","IsValidConcept", 
                           null, 
                           Conversions.ConversionType.type_string, 
                           null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
    public string Concept
    {
        get
        {
            if (false == m_IsValidConcept)
            {
                throw new LtInvalidStateException("The Property Concept is not valid. Set ConceptValid = true");
            }

            return m_Concept;
        }

        set
        {
            value = WhitespaceUtils.Preserve( value);
            ClearChoice("Concept");
            m_IsValidConcept = true;
            m_Concept = value;
        }
    }
    public bool IsValidConcept
    {
        get
        {
            return m_IsValidConcept;
        }

        // Same rule as the other flags: any change empties the concept text and leaves the
        // recorded selection alone.
        set
        {
            if (value != m_IsValidConcept)
            {
                m_Concept = "";
                m_IsValidConcept = value;
            }
        }
    }

    [ElementInfoChoiceClsOpt("Inference", "", XmlObjectBase.XmlElementType.Element, typeof (Inference))]
    public Inference Inference
    {
        get
        {
            return m_Inference;
        }

        // Null clears all alternatives and leaves no selection. Otherwise the Inference is passed
        // to SetElementName and stored, and ClearChoice has already dropped any Reference.
        set
        {
            ClearChoice(value == null ? "" : "Inference");

            if (value == null)
            {
                m_Inference = null;
            }
            else
            {
                SetElementName( value, "Inference");
                m_Inference = value;
            }
        }
    }

    [ElementInfoChoicePrimOpt("Description", 
                           "","IsValidDescription", 
                           null, 
                           Conversions.ConversionType.type_string, 
                           null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
    public string Description
    {
        get
        {
            if (false == m_IsValidDescription)
            {
                throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
            }

            return m_Description;
        }

        set
        {
            value = WhitespaceUtils.Preserve( value);
            ClearChoice("Description");
            m_IsValidDescription = true;
            m_Description = value;
        }
    }
    public bool IsValidDescription
    {
        get
        {
            return m_IsValidDescription;
        }

        set
        {
            if (value != m_IsValidDescription)
            {
                m_Description = "";
                m_IsValidDescription = value;
            }
        }
    }

    [ElementInfoChoiceClsOpt("Reference", "", XmlObjectBase.XmlElementType.Element, typeof (Reference))]
    public Reference Reference
    {
        get
        {
            return m_Reference;
        }

        // A non-null Reference replaces the other four alternatives, while null leaves the group
        // with nothing selected.
        set
        {
            ClearChoice(value == null ? "" : "Reference");

            if (value == null)
            {
                m_Reference = null;
            }
            else
            {
                SetElementName( value, "Reference");
                m_Reference = value;
            }
        }
    }

    /// <summary>
    /// Returns the last name passed to ClearChoice. It is empty when nothing has been chosen or the
    /// last object assignment was null.
    /// </summary>
    public String ChoiceSelectedElement
    {
        get
        {
            return _validElement;
        }

    }

    public override string Namespace
    {
        get
        {
            return "http://www.ivoa.net/xml/VOEvent/v2.0";
        }

    }

    public override XmlObjectBase GetBase()
    {
        return this;
    }

}   // End Of Whys
}
