/*
 * Holds in-memory object models for several VOEvent 2.0 elements so they can be read, changed and
 * deep-copied. What carries a list of Whats groups, Inferences and Params each hold one choice
 * among several children, and AstroCoords and Position3D hold sets of independent children plus
 * flagged attributes. Each class resets its fields in Init, which both constructors call, and each
 * getter of a primitive member throws LtInvalidStateException until its IsValid flag is true, so
 * callers check or set the flag first. In the choice classes every setter goes through
 * ClearChoice, which empties the other alternatives before the new one is stored. Clone builds a
 * new instance with the same element name and clones nested objects rather than sharing them.
 */
using LiquidTechnologies.Runtime.Net35;
using System;
using ALRINO.Scheduler.VOEventParser;

namespace ALRINO.Scheduler.VOEvent2
{
    /// <summary>
    /// Models the What element as an ordered sequence of What_Group entries; the element name given
    /// to the constructor is kept, and Clone reuses it so the copy is written under the same tag.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "What", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
    public class What : XmlCommonBase
    {
        #region Fields
        /// <summary>
        /// Created empty in Init with 0 as the minimum and -1 as the maximum argument; the
        /// What_Groups property returns this same instance, so callers edit it in place rather than
        /// replacing it.
        /// </summary>
        protected XmlObjectCollection<Whats> m_What_Groups;
        #endregion Fields

        public What()
        {
            _elementName = "What";
            Init();
        }

        public What(string elementName)
        {
            _elementName = elementName;
            Init();
        }

        #region Methods
        /// <summary>
        /// Called from both constructors; it builds a new empty group collection, so calling it
        /// again on a filled object would drop every group.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_What_Groups = new XmlObjectCollection<Whats>("What_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", 0, -1, true);
        }

        /// <summary>
        /// Deep copy: each group is cloned before it is added, so editing a group in the copy
        /// leaves the source untouched, and an empty source gives an empty copy.
        /// </summary>
        public override object Clone()
        {
            What c = new What(_elementName);
            foreach (Whats group in m_What_Groups)
            {
                c.m_What_Groups.Add((Whats)group.Clone());
            }
            return c;
        }

        #endregion Methods

        #region Properties
        /// <summary>
        /// TargetNamespace and Namespace both return the VOEvent 2.0 namespace, the same one named
        /// in the class attribute; the other classes here repeat this pair.
        /// </summary>
        protected override string TargetNamespace
        {
            get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
        }

        /// <summary>
        /// Read-only: callers add or remove groups on the returned collection rather than assigning
        /// a new one.
        /// </summary>
        [ElementInfoSeqClsCol("What_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", XmlObjectBase.XmlElementType.PseudoElement)]
        public XmlObjectCollection<Whats> What_Groups
        {
            get { return m_What_Groups; }
        }

        public override string Namespace
        {
            get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
        }

        #endregion Properties

        #region GetBase
        public override LiquidTechnologies.Runtime.Net35.XmlObjectBase GetBase()
        {
            return this;
        }
        #endregion GetBase
    }


    /// <summary>
    /// Holds at most one of Name, Concept, Description or Reference at a time; _validElement names
    /// the selected one and is empty when nothing is selected.
    /// </summary>
    [LiquidTechnologies.Runtime.Net35.XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "Inference_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", false, false, false)]
    public class Inferences : XmlCommonBase
    {
        #region Fields
        protected bool m_IsValidName;
        protected string m_Name;
        protected bool m_IsValidConcept;
        protected string m_Concept;
        protected bool m_IsValidDescription;
        protected string m_Description;
        protected Reference m_Reference;
        /// <summary>
        /// Holds "Name", "Concept", "Description", "Reference" or empty; only ClearChoice writes it
        /// after Init.
        /// </summary>
        protected string _validElement;
        #endregion Fields
        public Inferences()
        {
            _elementName = "Inference_Group";
            Init();
        }

        public Inferences(string elementName)
        {
            _elementName = elementName;
            Init();
        }

        #region Methods
        /// <summary>
        /// Leaves no alternative selected: every value is emptied, every flag is false and
        /// _validElement is empty, the same state ClearChoice("") produces.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Name = "";
            m_IsValidName = false;
            m_Concept = "";
            m_IsValidConcept = false;
            m_Description = "";
            m_IsValidDescription = false;
            m_Reference = null;
            _validElement = "";
        }

        /// <summary>
        /// Resets every alternative to its empty, invalid state, then records selectedElement.
        /// Setters call it before storing their own value, so that value is the only one left.
        /// Example: with Concept = "x", assigning Name = "y" first clears Concept and its flag,
        /// then stores "y", and ChoiceSelectedElement becomes "Name".
        /// </summary>
        protected void ClearChoice(string selectedElement)
        {
            m_Name = "";
            m_IsValidName = false;
            m_Concept = "";
            m_IsValidConcept = false;
            m_Description = "";
            m_IsValidDescription = false;
            m_Reference = null;
            _validElement = selectedElement;
        }

        /// <summary>
        /// Strings and flags are copied directly and the Reference is cloned when present, so the
        /// copy keeps the same selection without sharing the nested object.
        /// </summary>
        public override object Clone()
        {
            Inferences c = new Inferences(_elementName);
            c.m_Name = m_Name;
            c.m_IsValidName = m_IsValidName;
            c.m_Concept = m_Concept;
            c.m_IsValidConcept = m_IsValidConcept;
            c.m_Description = m_Description;
            c.m_IsValidDescription = m_IsValidDescription;
            c.m_Reference = null;
            if (m_Reference != null)
            {
                c.m_Reference = (Reference)m_Reference.Clone();
            }
            c._validElement = _validElement;
            return c;
        }

        #endregion Methods

        #region Properties
        protected override string TargetNamespace
        {
            get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
        }

        [ElementInfoChoicePrimOpt("Name", "", "IsValidName", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public string Name
        {
            // Throws while the flag is false, which includes the state after another alternative
            // was chosen, so check IsValidName or ChoiceSelectedElement before reading.
            get
            {
                if (m_IsValidName == false)

                {
                    throw new LtInvalidStateException("The Property Name is not valid. Set NameValid = true");
                }
                return m_Name;
            }
            // Order matters: ClearChoice wipes m_Name and its flag, so both are written only after
            // it returns.
            set
            {
                value = WhitespaceUtils.Preserve(value);
                ClearChoice("Name");
                m_IsValidName = true;
                m_Name = value;
            }
        }

        /// <summary>
        /// Changing the flag in either direction resets the text to empty, and assigning the
        /// current value does nothing. Unlike the Name setter it does not call ClearChoice, so it
        /// neither clears other alternatives nor changes ChoiceSelectedElement.
        /// </summary>
        public bool IsValidName
        {
            get { return m_IsValidName; }
            set
            {
                if (value != m_IsValidName)
                {
                    m_Name = "";
                    m_IsValidName = value;
                }
            }
        }

        [ElementInfoChoicePrimOpt("Concept", "", "IsValidConcept", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public string Concept
        {
            get
            {
                if (m_IsValidConcept == false)

                {
                    throw new LtInvalidStateException("The Property Concept is not valid. Set ConceptValid = true");
                }
                return m_Concept;
            }
            set
            {
                value = WhitespaceUtils.Preserve(value);
                ClearChoice("Concept");
                m_IsValidConcept = true;
                m_Concept = value;
            }
        }

        /// <summary>
        /// Same rule as IsValidName: a change of flag empties Concept but leaves the selection and
        /// the other alternatives as they are.
        /// </summary>
        public bool IsValidConcept
        {
            get { return m_IsValidConcept; }
            set
            {
                if (value != m_IsValidConcept)
                {
                    m_Concept = "";
                    m_IsValidConcept = value;
                }
            }
        }

        [ElementInfoChoicePrimOpt("Description", "", "IsValidDescription", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public string Description
        {
            get
            {
                if (m_IsValidDescription == false)

                {
                    throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
                }
                return m_Description;
            }
            set
            {
                value = WhitespaceUtils.Preserve(value);
                ClearChoice("Description");
                m_IsValidDescription = true;
                m_Description = value;
            }
        }

        public bool IsValidDescription
        {
            get { return m_IsValidDescription; }
            set
            {
                if (value != m_IsValidDescription)
                {
                    m_Description = "";
                    m_IsValidDescription = value;
                }
            }
        }

        [ElementInfoChoiceClsOpt("Reference", "", XmlObjectBase.XmlElementType.Element, typeof(Reference))]
        public Reference Reference
        {
            get { return m_Reference; }
            // Null clears every alternative and leaves no selection. A non-null object is given
            // the Reference element name before it is stored, so an object built under another
            // name is written correctly here.
            set
            {
                ClearChoice((value == null) ? "" : "Reference");
                if (value == null)
                {
                    m_Reference = null;
                    return;
                }
                SetElementName(value, "Reference");
                m_Reference = value;
            }
        }

        /// <summary>
        /// Empty after construction or after Reference is set to null; otherwise the name the last
        /// setter passed to ClearChoice.
        /// </summary>
        public string ChoiceSelectedElement
        {
            get { return _validElement; }
        }

        public override string Namespace
        {
            get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
        }

        #endregion Properties

        #region GetBase
        public override LiquidTechnologies.Runtime.Net35.XmlObjectBase GetBase()
        {
            return this;
        }
        #endregion GetBase
    }

    /// <summary>
    /// Holds one of Description, a list of References, or Value; unlike Inferences, the reference
    /// alternative is a collection whose change event drives the selection.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "Param_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", false, false, false)]
    public class Params : XmlCommonBase
    {
        #region Fields
        protected bool m_IsValidDescription;
        protected string m_Description;
        /// <summary>
        /// Created once in Init with its change event wired to References_OnChange; ClearChoice
        /// empties it in place rather than replacing it, so the subscription stays attached.
        /// </summary>
        protected XmlObjectCollection<Reference> m_References;
        protected bool m_IsValidValue;
        protected string m_Value;
        protected string _validElement;
        #endregion Fields

        public Params()
        {
            _elementName = "Param_Group";
            Init();
        }

        public Params(string elementName)
        {
            _elementName = elementName;
            Init();
        }

        #region Methods
        /// <summary>
        /// The subscription made here keeps the choice consistent when callers edit References
        /// directly instead of going through a setter.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Description = "";
            m_IsValidDescription = false;
            m_References = new XmlObjectCollection<Reference>("Reference", "", 0, -1, false);
            m_References.OnCollectionChange += new XmlCollectionBase.OnCollectionChangeEvent(this.References_OnChange);
            m_Value = "";
            m_IsValidValue = false;
            _validElement = "";
        }

        /// <summary>
        /// The collection is kept when "References" is the new selection, because the change
        /// handler calls this method after an edit to that same collection and clearing it would
        /// undo the edit.
        /// </summary>
        protected void ClearChoice(string selectedElement)
        {
            m_Description = "";
            m_IsValidDescription = false;
            if ((m_References != null) && ("References" != selectedElement))
            {
                m_References.Clear();
            }
            m_Value = "";
            m_IsValidValue = false;
            _validElement = selectedElement;
        }

        /// <summary>
        /// _validElement is assigned after the reference loop, so the copy ends with the source's
        /// selection even if adding references runs the change handler on the copy.
        /// </summary>
        public override object Clone()
        {
            Params c = new Params(_elementName);
            c.m_Description = m_Description;
            c.m_IsValidDescription = m_IsValidDescription;
            foreach (Reference reference in m_References)
            {
                c.m_References.Add((Reference)reference.Clone());
            }
            c.m_Value = m_Value;
            c.m_IsValidValue = m_IsValidValue;
            c._validElement = _validElement;
            return c;
        }

        #endregion Methods

        #region Properties
        protected override string TargetNamespace
        {
            get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
        }

        [ElementInfoChoicePrimOpt("Description", "", "IsValidDescription", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public string Description
        {
            get
            {
                if (m_IsValidDescription == false)

                {
                    throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
                }
                return m_Description;
            }
            set
            {
                value = WhitespaceUtils.Preserve(value);
                ClearChoice("Description");
                m_IsValidDescription = true;
                m_Description = value;
            }
        }

        /// <summary>
        /// Changing this flag empties Description but does not call ClearChoice, so References and
        /// Value keep their contents.
        /// </summary>
        public bool IsValidDescription
        {
            get { return m_IsValidDescription; }
            set
            {
                if (value != m_IsValidDescription)
                {
                    m_Description = "";
                    m_IsValidDescription = value;
                }
            }
        }

        /// <summary>
        /// Callers add or remove references through this collection; each change reaches
        /// References_OnChange, and the first reference added clears Description and Value.
        /// </summary>
        [ElementInfoChoiceClsCol("Reference", "", XmlObjectBase.XmlElementType.Element)]
        public XmlObjectCollection<Reference> References
        {
            get { return m_References; }
        }

        /// <summary>
        /// Runs on each collection change. If References is not yet selected, a non-empty
        /// collection becomes the selection and the other alternatives are cleared, while an empty
        /// one clears everything and leaves no selection. Example: after Value = "5",
        /// References.Add(r) sees Count 1, so ClearChoice("References") drops Value and keeps r.
        /// Once References is selected, later changes, including removing the last item, leave the
        /// selection unchanged.
        /// </summary>
        private void References_OnChange(object o, System.EventArgs args)
        {
            if (_validElement != "References") ClearChoice((m_References.Count == 0) ? "" : "References");
        }

        [ElementInfoChoicePrimOpt("Value", "", "IsValidValue", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public string Value
        {
            get
            {
                if (m_IsValidValue == false)

                {
                    throw new LtInvalidStateException("The Property Value is not valid. Set ValueValid = true");
                }
                return m_Value;
            }
            // Like the Description setter, this empties the References collection through
            // ClearChoice before the value is stored.
            set
            {
                value = WhitespaceUtils.Preserve(value);
                ClearChoice("Value");
                m_IsValidValue = true;
                m_Value = value;
            }
        }

        public bool IsValidValue
        {
            get { return m_IsValidValue; }
            set
            {
                if (value != m_IsValidValue)
                {
                    m_Value = "";
                    m_IsValidValue = value;
                }
            }
        }

        public string ChoiceSelectedElement
        {
            get { return _validElement; }
        }


        public override string Namespace
        {
            get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
        }

        #endregion Properties

        #region GetBase
        public override LiquidTechnologies.Runtime.Net35.XmlObjectBase GetBase()
        {
            return this;
        }
        #endregion GetBase
    }


    /// <summary>
    /// An All group: Time, Position2D and Position3D are each optional and set independently, and
    /// the coord_system_id attribute has its own validity flag.
    /// </summary>
    [LiquidTechnologies.Runtime.Net35.XmlObjectInfo(XmlObjectBase.XmlElementGroupType.All, XmlObjectBase.XmlElementType.Element, "AstroCoords", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
    public class AstroCoords : XmlCommonBase
    {
        #region Fields
        /// <summary>
        /// Holds TTMinusICRSMinusTOPO whenever the flag is false; the flag, not this value, decides
        /// whether the attribute counts as set.
        /// </summary>
        protected Enumerations.IdValues m_Coord_system_id;
        protected bool m_IsValidCoord_system_id;
        protected Time m_Time;
        protected Position2D m_Position2D;
        protected Position3D m_Position3D;
        #endregion Fields

        public AstroCoords()
        {
            _elementName = "AstroCoords";
            Init();
        }

        public AstroCoords(string elementName)
        {
            _elementName = elementName;
            Init();
        }

        #region Methods
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Coord_system_id = Enumerations.IdValues.TTMinusICRSMinusTOPO;
            m_IsValidCoord_system_id = false;
            m_Time = null;
            m_Position2D = null;
            m_Position3D = null;
        }

        /// <summary>
        /// Each nested element present in the source is cloned and each absent one stays null, so
        /// the copy has the same set of optional children.
        /// </summary>
        public override object Clone()
        {
            AstroCoords c = new AstroCoords(_elementName);
            c.m_Coord_system_id = m_Coord_system_id;
            c.m_IsValidCoord_system_id = m_IsValidCoord_system_id;
            c.m_Time = null;
            if (m_Time != null)
            {
                c.m_Time = (Time)m_Time.Clone();
            }
            c.m_Position2D = null;
            if (m_Position2D != null)
            {
                c.m_Position2D = (Position2D)m_Position2D.Clone();
            }
            c.m_Position3D = null;
            if (m_Position3D != null)
            {
                c.m_Position3D = (Position3D)m_Position3D.Clone();
            }
            return c;
        }

        #endregion Methods

        #region Properties
        protected override string TargetNamespace
        {
            get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
        }

        [AttributeInfoEnum("coord_system_id", "", "IsValidCoord_system_id", typeof(Enumerations), "IdValuesFromString", "IdValuesToString", null)]
        public Enumerations.IdValues Coord_system_id
        {
            get
            {
                if (m_IsValidCoord_system_id == false)

                {
                    throw new LtInvalidStateException("The Property coord_system_id is not valid. Set coord_system_idValid = true");
                }
                return m_Coord_system_id;
            }
            // Assigning any value, TTMinusICRSMinusTOPO included, marks the attribute as set.
            set
            {
                m_Coord_system_id = value;
                m_IsValidCoord_system_id = true;
            }
        }

        public bool IsValidCoord_system_id
        {
            get { return m_IsValidCoord_system_id; }
            // A change of flag puts the value back to TTMinusICRSMinusTOPO, so turning it on
            // yields that value until another is assigned.
            set
            {
                if (value != m_IsValidCoord_system_id)
                {
                    m_Coord_system_id = Enumerations.IdValues.TTMinusICRSMinusTOPO;
                    m_IsValidCoord_system_id = value;
                }
            }
        }

        [ElementInfoAllClsOpt("Time", "", LiquidTechnologies.Runtime.Net35.XmlObjectBase.XmlElementType.Element, typeof(Time))]
        public Time Time
        {
            get { return m_Time; }
            // Null removes the optional child; any other object gets the Time element name before
            // it is stored. The Position2D and Position3D setters follow the same rule.
            set
            {
                if (value == null)
                {
                    m_Time = null;
                    return;
                }
                SetElementName(value, "Time");
                m_Time = value;
            }
        }

        [ElementInfoAllClsOpt("Position2D", "", LiquidTechnologies.Runtime.Net35.XmlObjectBase.XmlElementType.Element, typeof(Position2D))]
        public Position2D Position2D
        {
            get { return m_Position2D; }
            set
            {
                if (value == null)
                {
                    m_Position2D = null;
                    return;
                }
                SetElementName(value, "Position2D");
                m_Position2D = value;
            }
        }

        [ElementInfoAllClsOpt("Position3D", "", LiquidTechnologies.Runtime.Net35.XmlObjectBase.XmlElementType.Element, typeof(Position3D))]
        public Position3D Position3D
        {
            get { return m_Position3D; }
            set
            {
                if (value == null)
                {
                    m_Position3D = null;
                    return;
                }
                SetElementName(value, "Position3D");
                m_Position3D = value;
            }
        }

        public override string Namespace
        {
            get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
        }

        #endregion Properties

        #region GetBase
        public override LiquidTechnologies.Runtime.Net35.XmlObjectBase GetBase()
        {
            return this;
        }
        #endregion GetBase
    }

    /// <summary>
    /// Holds an optional unit attribute, three optional name elements and a Value3 element that
    /// must be present; each string member has its own validity flag.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.All, XmlObjectBase.XmlElementType.Element, "Position3D", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
    public class Position3D : XmlCommonBase
    {
        #region Fields
        protected bool m_IsValidUnit;
        protected string m_Unit;
        protected bool m_IsValidName1;
        protected string m_Name1;
        protected bool m_IsValidName2;
        protected string m_Name2;
        protected bool m_IsValidName3;
        protected string m_Name3;
        protected Value3 m_Value3;
        #endregion Fields

        public Position3D()
        {
            _elementName = "Position3D";
            Init();
        }

        public Position3D(string elementName)
        {
            _elementName = elementName;
            Init();
        }

        #region Methods
        /// <summary>
        /// Unlike the optional members, Value3 is created here, so a new Position3D starts with a
        /// Value3 object rather than null.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            m_Unit = "";
            m_IsValidUnit = false;
            m_Name1 = "";
            m_IsValidName1 = false;
            m_Name2 = "";
            m_IsValidName2 = false;
            m_Name3 = "";
            m_IsValidName3 = false;
            m_Value3 = new Value3("Value3");
        }

        /// <summary>
        /// The copy's Init has already made a Value3; it is replaced with a clone of the source's,
        /// or with null if the source holds none.
        /// </summary>
        public override object Clone()
        {
            Position3D c = new Position3D(_elementName);
            c.m_Unit = m_Unit;
            c.m_IsValidUnit = m_IsValidUnit;
            c.m_Name1 = m_Name1;
            c.m_IsValidName1 = m_IsValidName1;
            c.m_Name2 = m_Name2;
            c.m_IsValidName2 = m_IsValidName2;
            c.m_Name3 = m_Name3;
            c.m_IsValidName3 = m_IsValidName3;
            c.m_Value3 = null;
            if (m_Value3 != null)
            {
                c.m_Value3 = (Value3)m_Value3.Clone();
            }
            return c;
        }

        #endregion Methods

        #region Properties
        protected override string TargetNamespace
        {
            get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
        }

        [LiquidTechnologies.Runtime.Net35.AttributeInfoPrimitive("unit", "", "IsValidUnit", Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public string Unit
        {
            get
            {
                if (m_IsValidUnit == false)

                {
                    throw new LtInvalidStateException("The Property unit is not valid. Set unitValid = true");
                }
                return m_Unit;
            }
            // Storing a value also marks it valid; there is no choice group in this class, so the
            // name members are unaffected.
            set
            {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidUnit = true;
                m_Unit = value;
            }
        }

        public bool IsValidUnit
        {
            get { return m_IsValidUnit; }
            // Changing the flag empties Unit, and assigning the current value does nothing; Name1,
            // Name2 and Name3 flags behave the same.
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
        /// Name1, Name2 and Name3 are independent optional elements; each setter marks only its own
        /// flag valid.
        /// </summary>
        [ElementInfoAllPrimOpt("Name1", "", "IsValidName1", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public string Name1
        {
            get
            {
                if (m_IsValidName1 == false)

                {
                    throw new LtInvalidStateException("The Property Name1 is not valid. Set Name1Valid = true");
                }
                return m_Name1;
            }
            set
            {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidName1 = true;
                m_Name1 = value;
            }
        }

        public bool IsValidName1
        {
            get { return m_IsValidName1; }
            set
            {
                if (value != m_IsValidName1)
                {
                    m_Name1 = "";
                    m_IsValidName1 = value;
                }
            }
        }

        [ElementInfoAllPrimOpt("Name2", "", "IsValidName2", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public string Name2
        {
            get
            {
                if (m_IsValidName2 == false)

                {
                    throw new LtInvalidStateException("The Property Name2 is not valid. Set Name2Valid = true");
                }
                return m_Name2;
            }
            set
            {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidName2 = true;
                m_Name2 = value;
            }
        }

        public bool IsValidName2
        {
            get { return m_IsValidName2; }
            set
            {
                if (value != m_IsValidName2)
                {
                    m_Name2 = "";
                    m_IsValidName2 = value;
                }
            }
        }

        [ElementInfoAllPrimOpt("Name3", "", "IsValidName3", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
        public string Name3
        {
            get
            {
                if (m_IsValidName3 == false)

                {
                    throw new LtInvalidStateException("The Property Name3 is not valid. Set Name3Valid = true");
                }
                return m_Name3;
            }
            set
            {
                value = WhitespaceUtils.Preserve(value);
                m_IsValidName3 = true;
                m_Name3 = value;
            }
        }

        public bool IsValidName3
        {
            get { return m_IsValidName3; }
            set
            {
                if (value != m_IsValidName3)
                {
                    m_Name3 = "";
                    m_IsValidName3 = value;
                }
            }
        }

        [LiquidTechnologies.Runtime.Net35.ElementInfoAllClsMnd("Value3", "", LiquidTechnologies.Runtime.Net35.XmlObjectBase.XmlElementType.Element, typeof(Value3), true)]
        public Value3 Value3
        {
            get { return m_Value3; }
            // Because Value3 is mandatory, the value goes to Throw_IfPropertyIsNull before it is
            // stored; a non-null object is then given the Value3 element name.
            set
            {
                Throw_IfPropertyIsNull(value, "Value3");
                if (value != null)
                {
                    SetElementName(value, "Value3");
                }
                m_Value3 = value;
            }
        }

        public override string Namespace
        {
            get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
        }

        #endregion Properties

        #region GetBase
        public override LiquidTechnologies.Runtime.Net35.XmlObjectBase GetBase()
        {
            return this;
        }
        #endregion GetBase
    }
}
