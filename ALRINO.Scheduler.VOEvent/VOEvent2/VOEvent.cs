/*
 * Defines XML-bound object classes for VOEvent 2.0 documents. Author holds optional contact
 * strings. VOEvent is the root, with a version, an identifier, a role and optional child sections.
 * Fields is a choice holding either a description or a reference, and How wraps a collection of
 * Hows groups. Each optional primitive pairs a value field with a validity flag, so an unset value
 * reads as absent and its getter throws. Every constructor stores an element name before calling
 * Init, and Clone rebuilds an instance under that same name.
 */
namespace ALRINO.Scheduler.VOEvent2
{
   using System;
   using LiquidTechnologies.Runtime.Net35;


/// <summary>
/// The definition of an XmlCommonBase which gives functionality for saving
/// and loading XML documents this is implemented by an abstract base class
/// </summary>
   [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.All,XmlObjectBase.XmlElementType.Element,"Author", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
   public class Author : VOEventParser.XmlCommonBase
   {
      /// <summary>
      /// Each optional string is held as a value plus an IsValid flag. The flag, not the string,
      /// says whether the element is present, so an empty but valid title differs from a missing
      /// one.
      /// </summary>
      protected bool	m_IsValidTitle;
      protected string	m_Title;
      protected bool	m_IsValidShortName;
      protected string	m_ShortName;
      protected bool	m_IsValidLogoURL;
      protected string	m_LogoURL;
      protected bool	m_IsValidContactName;
      protected string	m_ContactName;
      protected bool	m_IsValidContactEmail;
      protected string	m_ContactEmail;
      protected bool	m_IsValidContactPhone;
      protected string	m_ContactPhone;
      protected bool	m_IsValidContributor;
      protected string	m_Contributor;
   #region XmlManagerDotNet Functions
	   public Author()
      {
		   _elementName = "Author";
         Init();
      }
      
      /// <summary>
      /// Lets the same content carry another element name; Clone passes _elementName here so copies
      /// keep it.
      /// </summary>
      public Author(String elementName)
      {
         _elementName = elementName;
	      Init();
      }

      /// <summary>
      /// Puts every field back to its absent state, each string empty with its flag false, so a
      /// fresh Author reports all seven properties as not valid.
      /// </summary>
      protected override void Init()
      {
         // Writes a static on Registration, so every instance created of any class here resets
         // that shared value to zero.
         VOEventParser.Registration.iRegistrationIndicator = 0;
         m_Title = "";
		   m_IsValidTitle =	false;
         m_ShortName = "";
		   m_IsValidShortName =	false;
         m_LogoURL = "";
		   m_IsValidLogoURL =	false;
         m_ContactName = "";
		   m_IsValidContactName =	false;
         m_ContactEmail = "";
		   m_IsValidContactEmail =	false;
         m_ContactPhone = "";
		   m_IsValidContactPhone =	false;
         m_Contributor = "";
		   m_IsValidContributor =	false;
      }

      /// <summary>
      /// Copies fields directly rather than through the setters, so whitespace rules are not
      /// applied again and each validity flag is kept as is. Strings are immutable, so sharing them
      /// keeps the copies independent.
      /// </summary>
      public override object Clone()
		{
			Author c = new Author(_elementName);
			c.m_Title = m_Title;
			c.m_IsValidTitle = m_IsValidTitle;
			c.m_ShortName = m_ShortName;
			c.m_IsValidShortName = m_IsValidShortName;
			c.m_LogoURL = m_LogoURL;
			c.m_IsValidLogoURL = m_IsValidLogoURL;
			c.m_ContactName = m_ContactName;
			c.m_IsValidContactName = m_IsValidContactName;
			c.m_ContactEmail = m_ContactEmail;
			c.m_IsValidContactEmail = m_IsValidContactEmail;
			c.m_ContactPhone = m_ContactPhone;
			c.m_IsValidContactPhone = m_IsValidContactPhone;
			c.m_Contributor = m_Contributor;
			c.m_IsValidContributor = m_IsValidContributor;
			return c;
		 }

      protected override String TargetNamespace
      {
         get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
      }
      #endregion


      /// <summary>
      /// The attribute names IsValidTitle as the flag that marks this optional element present, and
      /// declares the preserve whitespace rule the setter also applies.
      /// </summary>
      [ElementInfoAllPrimOpt("title","","IsValidTitle",null,Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,"",-1,-1,"","","","",-1,-1,-1,null)]
      public string Title
      {
         get
         {
			   // Reading an absent value is an error rather than returning empty; check
			   // IsValidTitle first or be ready for LtInvalidStateException.
			   if(!m_IsValidTitle)
			   {
				   throw new LtInvalidStateException("The Property title is not valid. Set titleValid = true");
			   }
			   return m_Title;
			}

         set
         {
			   // Normalises the text before the flag is raised, so any assignment marks the title
			   // present.
			   value	   = WhitespaceUtils.Preserve(value);
			   m_IsValidTitle = true;
			   m_Title	   = value;
			}
      }
      public bool IsValidTitle
      {
        get { return m_IsValidTitle; }
        set
        {
          // Only a real change of state acts, and the value is wiped to empty either way. Setting
          // true yields a present but empty title, setting false discards the old text, and
          // setting the current state again leaves the value untouched.
          if(value != m_IsValidTitle)
          {
			      m_Title	      = "";
            m_IsValidTitle	= value;
          }
        }
      }   

      [ElementInfoAllPrimOpt("shortName","","IsValidShortName",null,Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,"",-1,-1,"","","","",-1,-1,-1,null)]
      public string ShortName
      {
         get
         {
			   if(!m_IsValidShortName)
			   {
				   throw new LtInvalidStateException("The Property shortName is not valid. Set shortNameValid = true");
			   }
			   return m_ShortName;
			}

         set
         {
			   value	   = WhitespaceUtils.Preserve(value);
			   m_IsValidShortName = true;
			   m_ShortName	   = value;
			}
      }
      public bool IsValidShortName
      {
        get { return m_IsValidShortName; }
        set
        {
          if(value != m_IsValidShortName)
          {
			      m_ShortName	      = "";
            m_IsValidShortName	= value;
          }
        }
      }   

      [ElementInfoAllPrimOpt("logoURL","","IsValidLogoURL",null,Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Collapse,"",-1,-1,"","","","",-1,-1,-1,null)]
      public string LogoURL
      {
         get
         {
			   if(!m_IsValidLogoURL)
			   {
				   throw new LtInvalidStateException("The Property logoURL is not valid. Set logoURLValid = true");
			   }
			   return m_LogoURL;
			}

         set
         {
			   // Applies the collapse whitespace rule the attribute declares, where every other
			   // Author string uses preserve.
			   value	   = WhitespaceUtils.Collapse(value);
			   m_IsValidLogoURL = true;
			   m_LogoURL	   = value;
			}
      }
      public bool IsValidLogoURL
      {
        get { return m_IsValidLogoURL; }
        set
        {
          if(value != m_IsValidLogoURL)
          {
			      m_LogoURL	      = "";
            m_IsValidLogoURL	= value;
          }
        }
      }   

      [ElementInfoAllPrimOpt("contactName","","IsValidContactName",null,Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,"",-1,-1,"","","","",-1,-1,-1,null)]
      public string ContactName
      {
         get
         {
			   if(!m_IsValidContactName)
			   {
				   throw new LtInvalidStateException("The Property contactName is not valid. Set contactNameValid = true");
			   }
			   return m_ContactName;
			}

         set
         {
			   value	   = WhitespaceUtils.Preserve(value);
			   m_IsValidContactName = true;
			   m_ContactName	   = value;
			}
      }
      public bool IsValidContactName
      {
        get { return m_IsValidContactName; }
        set
        {
          if(value != m_IsValidContactName)
          {
			      m_ContactName	      = "";
            m_IsValidContactName	= value;
          }
        }
      }   

      [ElementInfoAllPrimOpt("contactEmail","","IsValidContactEmail",null,Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,"",-1,-1,"","","","",-1,-1,-1,null)]
      public string ContactEmail
      {
         get
         {
			   if(!m_IsValidContactEmail)
			   {
				   throw new LtInvalidStateException("The Property contactEmail is not valid. Set contactEmailValid = true");
			   }
			   return m_ContactEmail;
			}

         set
         {
			   value	   = WhitespaceUtils.Preserve(value);
			   m_IsValidContactEmail = true;
			   m_ContactEmail	   = value;
			}
      }
      public bool IsValidContactEmail
      {
        get { return m_IsValidContactEmail; }
        set
        {
          if(value != m_IsValidContactEmail)
          {
			      m_ContactEmail	      = "";
            m_IsValidContactEmail	= value;
          }
        }
      }   

      [ElementInfoAllPrimOpt("contactPhone","","IsValidContactPhone",null,Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,"",-1,-1,"","","","",-1,-1,-1,null)]
      public string ContactPhone
      {
         get
         {
			   if(!m_IsValidContactPhone)
			   {
				   throw new LtInvalidStateException("The Property contactPhone is not valid. Set contactPhoneValid = true");
			   }
			   return m_ContactPhone;
			}

         set
         {
			   value	   = WhitespaceUtils.Preserve(value);
			   m_IsValidContactPhone = true;
			   m_ContactPhone	   = value;
			}
      }
      public bool IsValidContactPhone
      {
        get { return m_IsValidContactPhone; }
        set
        {
          if(value != m_IsValidContactPhone)
          {
			      m_ContactPhone	      = "";
            m_IsValidContactPhone	= value;
          }
        }
      }   

      [ElementInfoAllPrimOpt("contributor","","IsValidContributor",null,Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,"",-1,-1,"","","","",-1,-1,-1,null)]
      public string Contributor
      {
         get
         {
			   if(!m_IsValidContributor)
			   {
				   throw new LtInvalidStateException("The Property contributor is not valid. Set contributorValid = true");
			   }
			   return m_Contributor;
			}

         set
         {
			   value	   = WhitespaceUtils.Preserve(value);
			   m_IsValidContributor = true;
			   m_Contributor	   = value;
			}
      }
      public bool IsValidContributor
      {
        get { return m_IsValidContributor; }
        set
        {
          if(value != m_IsValidContributor)
          {
			      m_Contributor	      = "";
            m_IsValidContributor	= value;
          }
        }
      }   

		/// <summary>
		/// Public counterpart of TargetNamespace, returning the same URI; a change to the namespace
		/// must be made in both and in the attribute strings above.
		/// </summary>
		public override String Namespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
		}

		/// <summary>
		/// Returns the object itself as its XmlObjectBase view, which compiles because Author
		/// derives from it through XmlCommonBase.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}

   }

/// <summary>
/// The definition of an XmlCommonBase which gives functionality for saving
/// and loading XML documents this is implemented by an abstract base class
/// </summary>
   [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.All,XmlObjectBase.XmlElementType.Element,"VOEvent", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
   public class VOEvent : VOEventParser.XmlCommonBase
   {
      /// <summary>
      /// Version and Ivorn are attributes with no validity flag, so they are always readable. Role
      /// is an attribute with a flag, and Description is the only optional string element.
      /// </summary>
      protected string	m_Version;
      protected string	m_Ivorn;
      protected Enumerations.RoleValues	m_Role;
      protected bool	m_IsValidRole;
      /// <summary>
      /// Each child section is a reference: null means the element is absent, and the getters
      /// return null rather than throwing.
      /// </summary>
      protected Who	m_Who;
      protected What	m_What;
      protected WhereWhen	m_WhereWhen;
      protected How	m_How;
      protected Why	m_Why;
      protected Citations	m_Citations;
      protected bool	m_IsValidDescription;
      protected string	m_Description;
      protected Reference	m_Reference;
   #region XmlManagerDotNet Functions
	   public VOEvent()
      {
		   _elementName = "VOEvent";
         Init();
      }
      
      public VOEvent(String elementName)
      {
         _elementName = elementName;
	      Init();
      }

      /// <summary>
      /// Unlike Author, a fresh VOEvent is not all absent. Version and role start filled and valid,
      /// while every child section is null and Description is not valid.
      /// </summary>
      protected override void Init()
      {
         VOEventParser.Registration.iRegistrationIndicator = 0;
         // The version comes from the same conversion the Version setter compares against, so the
         // stored value always passes that check.
         m_Version = Conversions.stringFromString("2.0",WhitespaceUtils.WhitespaceRule.Collapse);
         m_Ivorn = "";
         // Role starts as Observation with its flag true, so Role reads without throwing on a new
         // instance.
         m_Role = Enumerations.RoleValues.Observation;
		   m_IsValidRole =	true;
         m_Who = null;
         m_What = null;
         m_WhereWhen = null;
         m_How = null;
         m_Why = null;
         m_Citations = null;
         m_Description = "";
		   m_IsValidDescription =	false;
         m_Reference = null;
      }

      /// <summary>
      /// Deep copy: each non-null child section is cloned through its own Clone and cast back, so
      /// the copy gets its own section objects instead of sharing them. A null section stays null.
      /// </summary>
      public override object Clone()
		{
			VOEvent c = new VOEvent(_elementName);
			c.m_Version = m_Version;
			c.m_Ivorn = m_Ivorn;
			c.m_Role = m_Role;
			c.m_IsValidRole = m_IsValidRole;
			c.m_Who = null;
         if(m_Who != null)
         {
            c.m_Who = m_Who.Clone() as Who;
         }
			c.m_What = null;
         if(m_What != null)
         {
            c.m_What = m_What.Clone() as What;
         }
			c.m_WhereWhen = null;
         if(m_WhereWhen != null)
         {
            c.m_WhereWhen = m_WhereWhen.Clone() as WhereWhen;
         }
			c.m_How = null;
         if(m_How != null)
         {
            c.m_How = m_How.Clone() as How;
         }
			c.m_Why = null;
         if(m_Why != null)
         {
            c.m_Why = m_Why.Clone() as Why;
         }
			c.m_Citations = null;
         if(m_Citations != null)
         {
            c.m_Citations = m_Citations.Clone() as Citations;
         }
			c.m_Description = m_Description;
			c.m_IsValidDescription = m_IsValidDescription;
			c.m_Reference = null;
         if(m_Reference != null)
         {
            c.m_Reference = m_Reference.Clone() as Reference;
         }
			return c;
		 }

      protected override String TargetNamespace
      {
         get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
      }
      #endregion


      /// <summary>
      /// Version is fixed. The setter stores nothing and only checks its argument, throwing
      /// LtInvalidStateException for anything but the collapsed "2.0" the field already holds.
      /// </summary>
      [AttributeInfoPrimitive("version","", Conversions.ConversionType.type_string,null, WhitespaceUtils.WhitespaceRule.Collapse,"",-1,-1,"","","","",-1,-1,-1,null)]
	   public string Version
	   {
	      get{return m_Version;}
	      set
	      {
		      if(value != Conversions.stringFromString("2.0",WhitespaceUtils.WhitespaceRule.Collapse))
		      {
			      throw new LtInvalidStateException("The Property version is marked as read only and may only have the value '2.0'");
		      }
	      }
	   }

      /// <summary>
      /// Ivorn has no flag, so it is always readable and starts empty; the setter collapses
      /// whitespace before storing.
      /// </summary>
      [AttributeInfoPrimitive("ivorn","", Conversions.ConversionType.type_string,null, WhitespaceUtils.WhitespaceRule.Collapse,"",-1,-1,"","","","",-1,-1,-1,null)]
      public string Ivorn
      {
         get
         {
			   return m_Ivorn;
			}

         set
         {
			   value	   = WhitespaceUtils.Collapse(value);
			   m_Ivorn	   = value;
			}
      }

      /// <summary>
      /// The attribute names RoleValuesFromString and RoleValuesToString on Enumerations for
      /// converting the role between text and enum value.
      /// </summary>
      [AttributeInfoEnum("role", "", "IsValidRole", typeof(Enumerations), "RoleValuesFromString", "RoleValuesToString", "observation")]
      public Enumerations.RoleValues Role
      {
         get
         {
			   if(!m_IsValidRole)
			   {
				   throw new LtInvalidStateException("The Property role is not valid. Set roleValid = true");
			   }
			   return m_Role;
			}

         set
         {
			   m_Role	= value;
			   m_IsValidRole = true;
			}
      }
      public bool IsValidRole
      {
        get { return m_IsValidRole; }
        set
        {
          // A changed flag resets the role to Observation, so turning the flag back on gives
          // Observation rather than the earlier role.
          if(value != m_IsValidRole)
          {
			      m_Role	      = Enumerations.RoleValues.Observation;
            m_IsValidRole	= value;
          }
        }
      }   

      /// <summary>
      /// Setting Who replaces the whole section. The object is stored, not copied, so later changes
      /// to it show through this event.
      /// </summary>
      [ElementInfoAllClsOpt("Who", "",XmlElementType.Element,typeof(Who))]
      public Who Who
      {
			get {return m_Who;}
			set
			{
            // Null clears the section and skips SetElementName, which is only called with a real
            // object.
            if(value == null)
            {
				      m_Who = null;
				      return;
				   }
				   // Passes the child and the tag name "Who", the same name the attribute above
				   // declares, to SetElementName before storing it.
				   SetElementName(value,"Who");

				   m_Who = value;
			}
      }

      [ElementInfoAllClsOpt("What", "",XmlElementType.Element,typeof(What))]
      public What What
      {
			get {return m_What;}
			set
			{
            if(value == null)
            {
				      m_What = null;
				      return;
				   }
				   SetElementName(value,"What");

				   m_What = value;
			}
      }

      [ElementInfoAllClsOpt("WhereWhen", "",XmlElementType.Element,typeof(WhereWhen))]
      public WhereWhen WhereWhen
      {
			get {return m_WhereWhen;}
			set
			{
            if(value == null)
            {
				      m_WhereWhen = null;
				      return;
				   }
				   SetElementName(value,"WhereWhen");

				   m_WhereWhen = value;
			}
      }

      [ElementInfoAllClsOpt("How", "",XmlElementType.Element,typeof(How))]
      public How How
      {
			get {return m_How;}
			set
			{
            if(value == null)
            {
				      m_How = null;
				      return;
				   }
				   SetElementName(value,"How");

				   m_How = value;
			}
      }

      [ElementInfoAllClsOpt("Why", "",XmlElementType.Element,typeof(Why))]
      public Why Why
      {
			get {return m_Why;}
			set
			{
            if(value == null)
            {
				      m_Why = null;
				      return;
				   }
				   SetElementName(value,"Why");

				   m_Why = value;
			}
      }

      [ElementInfoAllClsOpt("Citations", "",XmlElementType.Element,typeof(Citations))]
      public Citations Citations
      {
			get {return m_Citations;}
			set
			{
            if(value == null)
            {
				      m_Citations = null;
				      return;
				   }
				   SetElementName(value,"Citations");

				   m_Citations = value;
			}
      }

      /// <summary>
      /// Same present-or-absent pattern as Author's strings: the getter throws until Description is
      /// set or IsValidDescription is turned on.
      /// </summary>
      [ElementInfoAllPrimOpt("Description","","IsValidDescription",null,Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,"",-1,-1,"","","","",-1,-1,-1,null)]
      public string Description
      {
         get
         {
			   if(!m_IsValidDescription)
			   {
				   throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
			   }
			   return m_Description;
			}

         set
         {
			   value	   = WhitespaceUtils.Preserve(value);
			   m_IsValidDescription = true;
			   m_Description	   = value;
			}
      }
      public bool IsValidDescription
      {
        get { return m_IsValidDescription; }
        set
        {
          if(value != m_IsValidDescription)
          {
			      m_Description	      = "";
            m_IsValidDescription	= value;
          }
        }
      }   

      /// <summary>
      /// Reference follows the same null-clears, otherwise rename-and-store pattern as the other
      /// child sections.
      /// </summary>
      [ElementInfoAllClsOpt("Reference", "",XmlElementType.Element,typeof(Reference))]
      public Reference Reference
      {
			get {return m_Reference;}
			set
			{
            if(value == null)
            {
				      m_Reference = null;
				      return;
				   }
				   SetElementName(value,"Reference");

				   m_Reference = value;
			}
      }

		public override String Namespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}

   }

/// <summary>
/// The definition of an XmlCommonBase which gives functionality for saving
/// and loading XML documents this is implemented by an abstract base class
/// </summary>
   [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice,XmlObjectBase.XmlElementType.PseudoElement,"Field_Group", "http://www.ivoa.net/xml/VOEvent/v2.0", false, false, false)]
   public class Fields : VOEventParser.XmlCommonBase
   {
      /// <summary>
      /// The two setters keep Description and Reference exclusive through ClearChoice, and
      /// _validElement names the one set last.
      /// </summary>
      protected bool	m_IsValidDescription;
      protected string	m_Description;
      protected Reference	m_Reference;
      /// <summary>
      /// Holds "Description", "Reference" or empty, and is exposed read-only as
      /// ChoiceSelectedElement.
      /// </summary>
      protected String _validElement;
   #region XmlManagerDotNet Functions
	   /// <summary>
	   /// The default name "Field_Group" matches the name the class attribute gives this choice
	   /// group.
	   /// </summary>
	   public Fields()
      {
		   _elementName = "Field_Group";
         Init();
      }
      
      public Fields(String elementName)
      {
         _elementName = elementName;
	      Init();
      }

      /// <summary>
      /// Starts with nothing chosen: no description, no reference and an empty selection name.
      /// </summary>
      protected override void Init()
      {
         VOEventParser.Registration.iRegistrationIndicator = 0;
         m_Description = "";
		   m_IsValidDescription =	false;
         m_Reference = null;
         _validElement = "";
      }
      /// <summary>
      /// Wipes both choice members, then records the chosen name. Callers must assign their own
      /// field after this call, or ClearChoice would erase it.
      /// </summary>
      protected void ClearChoice(string selectedElement)
      {
         m_Description = "";
		   m_IsValidDescription =	false;
         m_Reference = null;
         _validElement	   = selectedElement;
		}
      /// <summary>
      /// Copies the selection name along with both members, cloning the reference if present, so
      /// the copy reports the same chosen element.
      /// </summary>
      public override object Clone()
		{
			Fields c = new Fields(_elementName);
			c.m_Description = m_Description;
			c.m_IsValidDescription = m_IsValidDescription;
			c.m_Reference = null;
         if(m_Reference != null)
         {
            c.m_Reference = m_Reference.Clone() as Reference;
         }
         c._validElement = _validElement;
			return c;
		 }

      protected override String TargetNamespace
      {
         get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
      }
      #endregion


      [ElementInfoChoicePrimOpt("Description","","IsValidDescription",null,Conversions.ConversionType.type_string,null,WhitespaceUtils.WhitespaceRule.Preserve,"",-1,-1,"","","","",-1,-1,-1,null)]
      public string Description
      {
         get
         {
			   if(!m_IsValidDescription)
			   {
				   throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
			   }
			   return m_Description;
			}

         set
         {
			   value	   = WhitespaceUtils.Preserve(value);
            // Clearing happens before the flag and value are set, so assigning Description drops
            // any Reference held.
            ClearChoice("Description");
			   m_IsValidDescription = true;
			   m_Description	   = value;
			}
      }
      public bool IsValidDescription
      {
        get { return m_IsValidDescription; }
        set
        {
          // Toggling the flag here does not call ClearChoice, so ChoiceSelectedElement is left as
          // it was.
          if(value != m_IsValidDescription)
          {
			      m_Description	      = "";
            m_IsValidDescription	= value;
          }
        }
      }   

      [ElementInfoChoiceClsOpt("Reference", "",XmlElementType.Element,typeof(Reference))]
      public Reference Reference
      {
			get {return m_Reference;}
			set
			{
            // Assigning null clears both members and leaves no element selected; any other value
            // clears Description and selects Reference.
            ClearChoice(value == null ? "" : "Reference");
            if(value == null)
            {
				      m_Reference = null;
				      return;
				   }
				   SetElementName(value,"Reference");

				   m_Reference = value;
			}
      }
		 /// <summary>
		 /// Returns the name recorded by the last Description or Reference assignment, or empty
		 /// when nothing is selected.
		 /// </summary>
		 public String ChoiceSelectedElement
		 {
			 get { return _validElement; }
		 }

		public override String Namespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}

   }

/// <summary>
/// The definition of an XmlCommonBase which gives functionality for saving
/// and loading XML documents this is implemented by an abstract base class
/// </summary>
   [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence,XmlObjectBase.XmlElementType.Element,"How", "http://www.ivoa.net/xml/VOEvent/v2.0", true, false, false)]
   public class How : VOEventParser.XmlCommonBase
   {
      /// <summary>
      /// The collection is created in Init and only exposed through a getter, so callers add and
      /// remove items rather than replacing it.
      /// </summary>
      protected VOEventParser.XmlObjectCollection<Hows>	m_How_Groups;
   #region XmlManagerDotNet Functions
	   public How()
      {
		   _elementName = "How";
         Init();
      }
      
      public How(String elementName)
      {
         _elementName = elementName;
	      Init();
      }

      protected override void Init()
      {
         VOEventParser.Registration.iRegistrationIndicator = 0;
         // Each Init call replaces the collection with a new empty one bound to the How_Group name
         // and the VOEvent namespace.
         m_How_Groups = new VOEventParser.XmlObjectCollection<Hows>("How_Group","http://www.ivoa.net/xml/VOEvent/v2.0",1,-1,true);
      }

      public override object Clone()
		{
			How c = new How(_elementName);
         // Adds a clone of each group, in enumeration order, to the collection the copy's
         // constructor created.
         foreach(Hows currentChildElement in m_How_Groups)
         {
            c.m_How_Groups.Add(currentChildElement.Clone() as Hows);
         }
			return c;
		 }

      protected override String TargetNamespace
      {
         get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
      }
      #endregion


      /// <summary>
      /// There is no setter, so the list's contents change only through the returned collection.
      /// </summary>
      [ElementInfoSeqClsCol("How_Group","http://www.ivoa.net/xml/VOEvent/v2.0",XmlElementType.PseudoElement)]
		public VOEventParser.XmlObjectCollection<Hows> How_Groups
		{
			get{return m_How_Groups;}
		}

		public override String Namespace
		{
			get { return "http://www.ivoa.net/xml/VOEvent/v2.0"; }
		}

		public override XmlObjectBase GetBase()
		{
			return this;
		}

   }

}
