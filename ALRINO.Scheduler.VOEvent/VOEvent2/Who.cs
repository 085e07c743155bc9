using System;
using System.ComponentModel;

using System.Xml.Schema;

using System.Text.RegularExpressions;
using LiquidTechnologies.Runtime.Net35;
using ALRINO.Scheduler.VOEventParser;
using ALRINO.Scheduler;

namespace ALRINO.Scheduler.VOEvent2
{
    ///<summary>
    /// <b>C# Implementation of XML Schema element "Who" in namespace "http://www.ivoa.net/xml/VOEvent/v2.0"</b>
    ///</summary>
#if !LT_NOCODESUMMARIES
#endif
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.All, XmlObjectBase.XmlElementType.Element, "Who", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
    public class Who : XmlCommonBase
    {
        protected bool m_IsValidAuthorIVORN;
		protected string m_AuthorIVORN;

		protected bool m_IsValidDate;
		protected XmlDateTime m_Date;

		protected bool m_IsValidDescription;
		protected string m_Description;

		protected Reference m_Reference;

		protected Author m_Author;


		
		public Who()
        {
            _elementName = "Who";
            Init();
                }
		
		public Who(string elementName)
        {
        _elementName = elementName;
            Init();
        }
        
        protected override void Init()
        {
            ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;            
                m_AuthorIVORN = "";
		m_IsValidAuthorIVORN = false;
		m_Date = new XmlDateTime(XmlDateTime.DateType.DateTime);
		m_IsValidDate = false;
		m_Description = "";
		m_IsValidDescription = false;
		m_Reference  = null;
		m_Author  = null;
		}

		public override object Clone()
        {
            Who Clone = new Who(_elementName);
            Clone.m_AuthorIVORN = m_AuthorIVORN;
			Clone.m_IsValidAuthorIVORN = m_IsValidAuthorIVORN;
			Clone.m_Date = (XmlDateTime)m_Date.Clone();
			Clone.m_IsValidDate = m_IsValidDate;
			Clone.m_Description = m_Description;
			Clone.m_IsValidDescription = m_IsValidDescription;
			Clone.m_Reference = null;
			if(m_Reference != null)
			{
			    Clone.m_Reference = (Reference) m_Reference.Clone();
			}
			Clone.m_Author = null;
			if(m_Author != null)
			{
			    Clone.m_Author = (Author) m_Author.Clone();
			}
			return Clone;
        }

        protected override string TargetNamespace
        {
            get
            {
                return "http://www.ivoa.net/xml/VOEvent/v2.0";
            }
        }

        ///<summary>
		/// <b>C# property  AuthorIVORN mapped from element "AuthorIVORN"</b>
		#pragma warning disable 1591
		#if !LT_NOCODESUMMARIES
		#endif
		[ElementInfoAllPrimOpt("AuthorIVORN", "", "IsValidAuthorIVORN", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public string AuthorIVORN
		{
			get
			{
			    if (!m_IsValidAuthorIVORN)
                    throw new LtInvalidStateException("The Property AuthorIVORN is not valid. Set AuthorIVORNValid = true");
				return m_AuthorIVORN;
			}
			set
			{
                value = WhitespaceUtils.Collapse(value);

			m_IsValidAuthorIVORN = true;
			m_AuthorIVORN = value;
			}
		}
		#pragma warning restore


		public bool IsValidAuthorIVORN
		{
		    get { return m_IsValidAuthorIVORN; }
		    set
		    {
		        if (value != m_IsValidAuthorIVORN)
		        {
          			m_AuthorIVORN = "";
		            m_IsValidAuthorIVORN = value;
		        }
		    }
		}

		///<summary>
		/// <b>C# property  Date mapped from element "Date"</b>
		#pragma warning disable 1591
		#if !LT_NOCODESUMMARIES
		#endif
		[ElementInfoAllPrimOpt("Date", "", "IsValidDate", null, Conversions.ConversionType.type_dateTime, null, WhitespaceUtils.WhitespaceRule.Collapse, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public XmlDateTime Date
		{
			get
			{
			    if (!m_IsValidDate)
                    throw new LtInvalidStateException("The Property Date is not valid. Set DateValid = true");
				return m_Date;
			}
			set
			{
			m_IsValidDate = true;
			m_Date.SetDateTime(value, m_Date.Type);
			}
		}
		#pragma warning restore


		public bool IsValidDate
		{
		    get { return m_IsValidDate; }
		    set
		    {
		        if (value != m_IsValidDate)
		        {
          			m_Date = new XmlDateTime(XmlDateTime.DateType.DateTime);
		            m_IsValidDate = value;
		        }
		    }
		}

		///<summary>
		/// <b>C# property  Description mapped from element "Description"</b>
		#pragma warning disable 1591
		#if !LT_NOCODESUMMARIES
		#endif
		[ElementInfoAllPrimOpt("Description", "", "IsValidDescription", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public string Description
		{
			get
			{
			    if (!m_IsValidDescription)
                    throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
				return m_Description;
			}
			set
			{
                value = WhitespaceUtils.Preserve(value);

			m_IsValidDescription = true;
			m_Description = value;
			}
		}
		#pragma warning restore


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

		///<summary>
		/// <b>C# property  Reference mapped from element "Reference"</b>
		#pragma warning disable 1591
		#if !LT_NOCODESUMMARIES
		#endif
		[ElementInfoAllClsOpt("Reference", "", XmlObjectBase.XmlElementType.Element, typeof(Reference))]
		public Reference Reference
		{
			get
			{
				return m_Reference;
			}
			set
			{
				if (value ==  null)
				{
					 m_Reference = null;
					 return;
				}

                SetElementName(value, "Reference");

				m_Reference = value;
			}
		}
		#pragma warning restore


		///<summary>
		/// <b>C# property  Author mapped from element "Author"</b>
		#pragma warning disable 1591
		#if !LT_NOCODESUMMARIES
		#endif
		[ElementInfoAllClsOpt("Author", "", XmlObjectBase.XmlElementType.Element, typeof(Author))]
		public Author Author
		{
			get
			{
				return m_Author;
			}
			set
			{
				if (value ==  null)
				{
					 m_Author = null;
					 return;
				}

                SetElementName(value, "Author");

				m_Author = value;
			}
		}
		#pragma warning restore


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

    }

    #pragma warning disable 1591
    #if !LT_NOCODESUMMARIES
    #endif
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "WhereWhen_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", false, false, false)]
    public class WhereWhens : XmlCommonBase
    {
    protected ObsDataLocation m_ObsDataLocation;

		protected bool m_IsValidDescription;
		protected string m_Description;

		protected Reference m_Reference;

		protected string _validElement;

		
		public WhereWhens()
        {
            _elementName = "WhereWhen_Group";
            Init();
                }

		
		public WhereWhens(string elementName)
        {
        _elementName = elementName;
            Init();
        }
        
        protected override void Init()
        {
            ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;            
            m_ObsDataLocation = null;
			m_Description = "";
		m_IsValidDescription = false;
		m_Reference  = null;
		
		
            _validElement = "";
    }
    
		protected void ClearChoice(string selectedElement)
        {
            m_ObsDataLocation = null;
			m_Description = "";
		m_IsValidDescription = false;
		m_Reference  = null;
		
		
		_validElement = selectedElement;
        }
        
        public override object Clone()
        {
            WhereWhens Clone = new WhereWhens(_elementName);
            Clone.m_ObsDataLocation = null;
			if(m_ObsDataLocation != null)
			{
			    Clone.m_ObsDataLocation = (ObsDataLocation) m_ObsDataLocation.Clone();
			}
			Clone.m_Description = m_Description;
			Clone.m_IsValidDescription = m_IsValidDescription;
			Clone.m_Reference = null;
			if(m_Reference != null)
			{
			    Clone.m_Reference = (Reference) m_Reference.Clone();
			}
			
            Clone._validElement = _validElement;
            return Clone;
        }

        protected override string TargetNamespace
        {
            get
            {
                return "http://www.ivoa.net/xml/VOEvent/v2.0";
            }
        }

        // ObsDataLocation

		///<summary>
		/// <b>C# property  ObsDataLocation mapped from element "ObsDataLocation"</b>
		#pragma warning disable 1591
		#if !LT_NOCODESUMMARIES
		#endif
		[ElementInfoChoiceClsOpt("ObsDataLocation", "", XmlObjectBase.XmlElementType.Element, typeof(ObsDataLocation))]
		public ObsDataLocation ObsDataLocation
		{
			get
			{
				return m_ObsDataLocation;
			}
			set
			{
                ClearChoice((value ==  null) ? "" : "ObsDataLocation");

				if (value ==  null)
				{
					 m_ObsDataLocation = null;
					 return;
				}

                SetElementName(value, "ObsDataLocation");

				m_ObsDataLocation = value;
			}
		}
		#pragma warning restore


		///<summary>
		/// <b>C# property  Description mapped from element "Description"</b>
		#pragma warning disable 1591
		#if !LT_NOCODESUMMARIES
		#endif
		[ElementInfoChoicePrimOpt("Description", "", "IsValidDescription", null, Conversions.ConversionType.type_string, null, WhitespaceUtils.WhitespaceRule.Preserve, "", -1, -1, "", "", "", "", -1, -1, -1, null)]
		public string Description
		{
			get
			{
			    if (!m_IsValidDescription)
                    throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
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
		#pragma warning restore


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

		///<summary>
		/// <b>C# property  Reference mapped from element "Reference"</b>
		#pragma warning disable 1591
		#if !LT_NOCODESUMMARIES
		#endif
		[ElementInfoChoiceClsOpt("Reference", "", XmlObjectBase.XmlElementType.Element, typeof(Reference))]
		public Reference Reference
		{
			get
			{
				return m_Reference;
			}
			set
			{
                ClearChoice((value ==  null) ? "" : "Reference");

				if (value ==  null)
				{
					 m_Reference = null;
					 return;
				}

                SetElementName(value, "Reference");

				m_Reference = value;
			}
		}
		#pragma warning restore


		public string ChoiceSelectedElement {get {return _validElement;}}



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

		}

    #pragma warning disable 1591
    #if !LT_NOCODESUMMARIES
    #endif
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.PseudoElement, "What_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", false, false, false)]
    public class Whats : XmlCommonBase
    {
        protected XmlObjectCollection<Param> m_Params;
		protected XmlObjectCollection<Group> m_Groups;
		protected XmlObjectCollection<Table> m_Tables;
		protected XmlSimpleTypeCollection<string> m_Descriptions;
		protected XmlObjectCollection<Reference> m_References;

		protected string _validElement;

		
		public Whats()
        {
            _elementName = "What_Group";
            Init();
                }

		
		public Whats(string elementName)
        {
        _elementName = elementName;
            Init();
        }
        
        protected override void Init()
        {
            ALRINO.Scheduler.VOEventParser.Registration.iRegistrationIndicator = 0;            
                m_Params = new XmlObjectCollection<Param>("Param", "", 0, -1, false);
            m_Params.OnCollectionChange += new XmlCollectionBase.OnCollectionChangeEvent(params__OnChange);
		m_Groups = new XmlObjectCollection<Group>("Group", "", 0, -1, false);
            m_Groups.OnCollectionChange += new XmlCollectionBase.OnCollectionChangeEvent(Groups_OnChange);
		m_Tables = new XmlObjectCollection<Table>("Table", "", 0, -1, false);
            m_Tables.OnCollectionChange += new XmlCollectionBase.OnCollectionChangeEvent(Tables_OnChange);
		m_Descriptions = new XmlSimpleTypeCollection<string>("Description", "", Conversions.ConversionType.type_string, 0, -1, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", -1, -1, "", "", "", "", -1, -1, -1));
            m_Descriptions.OnCollectionChange += new XmlCollectionBase.OnCollectionChangeEvent(Descriptions_OnChange);
		m_References = new XmlObjectCollection<Reference>("Reference", "", 0, -1, false);
            m_References.OnCollectionChange += new XmlCollectionBase.OnCollectionChangeEvent(References_OnChange);
		
		
            _validElement = "";
    }
    
		protected void ClearChoice(string selectedElement)
        {
            if(m_Params != null && "params_" != selectedElement)
            {
                m_Params.Clear();
            }
            if(m_Groups != null && "Groups" != selectedElement)
            {
                m_Groups.Clear();
            }
            if(m_Tables != null && "Tables" != selectedElement)
            {
                m_Tables.Clear();
            }
            if(m_Descriptions != null && "Descriptions" != selectedElement)
            {
                m_Descriptions.Clear();
            }
            if(m_References != null && "References" != selectedElement)
            {
                m_References.Clear();
            }
            _validElement = selectedElement;
        }
        
        public override object Clone()
        {
            Whats Clone = new Whats(_elementName);
            foreach(Param param in m_Params)
            {
			    Clone.m_Params.Add((Param) param.Clone());
            }
            foreach(Group group in m_Groups)
            {
			    Clone.m_Groups.Add((Group) group.Clone());
            }
            foreach(Table table in m_Tables)
            {
			    Clone.m_Tables.Add((Table) table.Clone());
            }
            foreach(string description in m_Descriptions)
            {
			    Clone.m_Descriptions.Add(description);
            }
            foreach(Reference reference in m_References)
            {
			    Clone.m_References.Add((Reference) reference.Clone());
            }
			
            Clone._validElement = _validElement;
            return Clone;
        }

        protected override string TargetNamespace
        {
            get
            {
                return "http://www.ivoa.net/xml/VOEvent/v2.0";
            }
        }

        // params_

		///<summary>
		/// <b>C# property  params_ mapped from element "Param"</b>
		#pragma warning disable 1591
		#if !LT_NOCODESUMMARIES
		#endif
		[ElementInfoChoiceClsCol("Param", "", XmlObjectBase.XmlElementType.Element)]
		public XmlObjectCollection<Param> params_
		{
			get
			{
				return m_Params;
			}
		}
		#pragma warning restore

		private void params__OnChange(object o, EventArgs args)
		{
			if(_validElement != "params_")
			{
			    ClearChoice((m_Params.Count == 0) ? "" : "params_");
			}
		}
        // Groups

		///<summary>
		/// <b>C# property  Groups mapped from element "Group"</b>
		#pragma warning disable 1591
		#if !LT_NOCODESUMMARIES
		#endif
		[ElementInfoChoiceClsCol("Group", "", XmlObjectBase.XmlElementType.Element)]
		public XmlObjectCollection<Group> Groups
		{
			get
			{
				return m_Groups;
			}
		}
		#pragma warning restore

		private void Groups_OnChange(object o, EventArgs args)
		{
			if(_validElement != "Groups")
			{
			    ClearChoice((m_Groups.Count == 0) ? "" : "Groups");
			}
		}
        // Tables

		///<summary>
		/// <b>C# property  Tables mapped from element "Table"</b>
		#pragma warning disable 1591
		#if !LT_NOCODESUMMARIES
		#endif
		[ElementInfoChoiceClsCol("Table", "", XmlObjectBase.XmlElementType.Element)]
		public XmlObjectCollection<Table> Tables
		{
			get
			{
				return m_Tables;
			}
		}
		#pragma warning restore

		private void Tables_OnChange(object o, EventArgs args)
		{
			if(_validElement != "Tables")
			{
			    ClearChoice((m_Tables.Count == 0) ? "" : "Tables");
			}
		}
        // Descriptions

		///<summary>
		/// <b>C# property  Descriptions mapped from element "Description"</b>
		#pragma warning disable 1591
		#if !LT_NOCODESUMMARIES
		#endif
		[ElementInfoChoicePrimCol("Description", "")]
		public XmlSimpleTypeCollection<string> Descriptions
		{
			get
			{
				return m_Descriptions;
			}
		}
		#pragma warning restore

		private void Descriptions_OnChange(object o, EventArgs args)
		{
			if(_validElement != "Descriptions")
			{
			    ClearChoice((m_Descriptions.Count == 0) ? "" : "Descriptions");
			}
		}
        // References

		///<summary>
		/// <b>C# property  References mapped from element "Reference"</b>
		#pragma warning disable 1591
		#if !LT_NOCODESUMMARIES
		#endif
		[ElementInfoChoiceClsCol("Reference", "", XmlObjectBase.XmlElementType.Element)]
		public XmlObjectCollection<Reference> References
		{
			get
			{
				return m_References;
			}
		}
		#pragma warning restore

		private void References_OnChange(object o, EventArgs args)
		{
			if(_validElement != "References")
			{
			    ClearChoice((m_References.Count == 0) ? "" : "References");
			}
		}
		

		public string ChoiceSelectedElement {get {return _validElement;}}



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

		}

}
