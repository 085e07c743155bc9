/*
 * Holds the receiver's settings in an XML profile stored next to the application and shows them to
 * a property grid. The constructor works out the application folder and opens the profile, filling
 * it from the [DefaultValue] attributes when the file does not exist yet. Each property reads or
 * writes one key in a named section, with its own fallback when the key is absent. The nested
 * converters control how values are shown and parsed in the grid: drop-down lists for the two
 * enums, and a "required" placeholder for values that have no default.
 */
namespace ALRINO.Scheduler
{
  using System;
  using System.Xml;
  using System.IO;
  using System.Reflection;
  using System.ComponentModel;

  /// <summary>
  /// DefaultProperty makes a property grid select MaximumAge first when it shows this object.
  /// </summary>
  [DefaultProperty("MaximumAge"), TypeConverter(typeof(PropertySorter))]
  public class RcvrConfig
  {
    #region Constructor

    /// <summary>
    /// The form reference is kept but not used elsewhere here. The profile P must be assigned
    /// before SetDefaults runs, since every setter writes through it.
    /// </summary>
    public RcvrConfig(MainForm frm)
    {
      frmMain = frm;

      m_AppPath = Assembly.GetEntryAssembly().Location;
      // A build run from "...\Scheduler\VOReceiver\bin\Release\VOReceiver.exe" is cut at
      // "\VOReceiver\bin\", leaving "...\Scheduler". Its config file is then
      // "...\Scheduler\VOReceiver.exe.xml", shared with the installed layout's location.
      int lastSlash = m_AppPath.LastIndexOf("\\VOReceiver\\bin\\");
      if( lastSlash == -1 )	// not running under the development folder, but the installed one
      {
        // Otherwise the path is cut at the last directory separator, which leaves the folder holding the
        // executable.
        lastSlash = m_AppPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
      }
      // Removes everything from the cut point to the end. An installed
      // "...\Scheduler\VOReceiver.exe" becomes "...\Scheduler".
      m_AppPath = m_AppPath.Remove(lastSlash, m_AppPath.Length - lastSlash);
      string configFile = m_AppPath + "\\VOReceiver.exe.xml"; 
      if (!File.Exists(configFile))
      {
        P = new ALRINO.Profile.Xml(configFile);

        this.SetDefaults();						// If file not found, create a new one with default values.
      }
      else
      {
        P = new ALRINO.Profile.Xml(configFile);	// otherwise, open the existing file.
      }

    }

    #endregion

    #region Public methods

    /// <summary>
    /// Walks all public properties by reflection and assigns each one's [DefaultValue] through its
    /// own setter, so the value lands in the profile under that property's section and key. Path
    /// carries no such attribute and is skipped. The attribute value must match the property type,
    /// or SetValue throws: 60 works for the int MaximumAge, and an enum value works for LogLevel,
    /// whose setter then stores it as an int.
    /// </summary>
    public void SetDefaults()
    {
      PropertyInfo[] Properties = this.GetType().GetProperties();
      for (int i = 0; i < Properties.Length; i++)
      {
        Object[] attrs = Properties[i].GetCustomAttributes(typeof(DefaultValueAttribute), false);	// [DefaultValue()] attribute
        if (attrs.Length > 0)
        {
          DefaultValueAttribute Attr = (DefaultValueAttribute)attrs[0];
          Properties[i].SetValue(this, Attr.Value, null);										// set the property to the DefaultValue.
        }
      } 
    }

    #endregion

    #region Private declarations

    /// <summary>
    /// Section names group the keys inside the profile. A property that moves to another section no
    /// longer finds values saved under the old one.
    /// </summary>
    private const string m_sectObs = "observability";									// Profile.INI section names
    private const string m_sectRcvr = "receiver";										// as string constants so they won't
    private const string m_sectFilter = "filter";										// mistyped in strings later.
    private const string m_sectPatcher = "pre-patcher";
    private const string m_sectActEvt = "active events";
    private const string m_sectEmail = "email alerts";
    private const string m_sectTestGen = "test-messages";
    private MainForm frmMain;															// Parent form

    private string m_AppPath = "";
    private string m_Sys32 = Environment.GetEnvironmentVariable("SystemRoot")			// find windows/system32 folder
      + "\\system32";																	// so we can find cscript.exe and other system utils.

    /// <summary>
    /// The single store behind every property below. Getters read from it each time, so nothing is
    /// cached in this object.
    /// </summary>
    private ALRINO.Profile.Xml P;
    #endregion

    #region Properties

    [Browsable(false)]
    public string Path { get { return m_AppPath; } }

    /// <summary>
    /// Categories carry numeric prefixes because a property grid sorts category names as text. "1.
    /// Observability" therefore comes before "2. Active Event Types".
    /// </summary>
    [DisplayName("Maximum Age"), Category("1. Observability"), PropertyOrder(12), DefaultValue(60),
     Description("The VOEvent must be for a time within this value (minutes) of the current time (default = 60) if "
    + "the filter designates it as a \"time critical\" type of event (with the standard DefaultEventFilter.js, "
    +"Swift and INTEGRAL GRB events are time-critical). Ignored for non-time-critical events.")]
    public int MaximumAge
    {
      // The fallback 60 applies when the key is absent and matches the [DefaultValue], so a fresh
      // profile and a missing key read the same.
      get { return P.GetValue(m_sectObs, "maximum age", 60); }
      set { P.SetValue(m_sectObs, "maximum age", value); }
    }


    [DisplayName("Filter Type Codes"), DefaultValue(""), PropertyOrder(20), Category("2. Active Event Types"),
      Description("Comma-separated list of event type codes for the Filter, which uses these to determine "
      + "which types of VOEvents will create observing requests. Codes are determined by the Filter. The standard "
      + "filter DefaultEventFilter.js supports SWF (Swift GRB), TOC (CBAT Transient Object Confirmation Page), "
      + "CRT (Caltech Real Time Transient Survey), and US1 (User 1, for DC-3 Dreams Engineeting Tests)")]
    public string FilterTypeCodes
    {
      get { return P.GetValue(m_sectActEvt, "filter type codes", ""); }
      set { P.SetValue(m_sectActEvt, "filter type codes", value); }
    }


    [DisplayName("IVO Identity"), DefaultValue("com.alrino"), PropertyOrder(50), Category("3. Receiver"),
     Description("Your GLOBALLY UNIQUE IVO identity: This is used in the connection maintenance messages of the receiver."
     + " IF YOU DON'T KNOW WHAT THIS IS, CHECK THE HELP FILE AND/OR CONTACT DC-3 DREAMS FOR ASSISTANCE.")]
    public string IvoIdentity
    {
      get { return P.GetValue(m_sectRcvr, "ivo identity", "com.alrino"); }
      set { P.SetValue(m_sectRcvr, "ivo identity", value); }
    }


    [DisplayName("Contact Email"), DefaultValue("your@email.here"), PropertyOrder(51), Category("3. Receiver"),
     Description("Not used for sending email messages! This email address appears only in the broker/receiving channel maintenance messages. "
      + "The IVOA or DC-3 Dreams may use this for technical or administrative communication.")]
    public string ContactEmail
    {
      get { return P.GetValue(m_sectRcvr, "contact email", "your@email.here"); }
      set { P.SetValue(m_sectRcvr, "contact email", value); }
    }


    [DisplayName("Broker Address"), DefaultValue("voevent.alrino.com"), PropertyOrder(52), Category("3. Receiver"),
     Description("The host name or IP address of the VOEvent broker (default voevent.alrino.com).")]
    public string BrokerAddress
    {
      get { return P.GetValue(m_sectRcvr, "broker address", "voevent.alrino.com"); }
      set { P.SetValue(m_sectRcvr, "broker address", value); }
    }


    [DisplayName("Broker Port"), DefaultValue(8099), PropertyOrder(53), Category("3. Receiver"),
     Description("The subscriber IP port number of the VOEvent broker (default 8099).")]
    public int BrokerPort
    {
      get { return P.GetValue(m_sectRcvr, "broker port", 8099); }
      set { P.SetValue(m_sectRcvr, "broker port", value); }
    }

    [DefaultValue(LogLevel.Verbose),
    TypeConverter(typeof(LogLevelConverter)), PropertyOrder(54), Category("3. Receiver"),
    DisplayName("Log Level"), Description("The logging level for the receiver (default Verbose)")]
    public LogLevel LogLevel
    {
      // The level is stored as integer text; the fallback "1" parses to Verbose, since Brief=0,
      // Verbose=1, Debug=2. Non-numeric text makes Convert.ToInt32 throw FormatException. An
      // out-of-range number such as 7 casts without error to an unnamed LogLevel, which passes
      // every check in Logger.Log.
      get { return (LogLevel)(Convert.ToInt32(P.GetValue(m_sectRcvr, "log level", "1"))); }
      set { P.SetValue(m_sectRcvr, "log level", (int)value); }
    }
    
    /// <summary>
    /// FolderNameEditor adds a folder-browse button to the grid. An empty value is the case
    /// Logger.Open maps to its default folder under the user's documents.
    /// </summary>
    [DisplayName("Log Directory"), DefaultValue(""), PropertyOrder(55), Category("3. Receiver"),
     Description("If not empty, specifies the directory under which the receiver's log files will be written. "
     + "If empty (default) they go into My Documents\\ACP Astronomy\\VOEvent Receiver Logs. Useful for putting "
     + "logs into web-visible location. \r\n\r\nREQUIRES RESTART OF THE RECEIVER."),
     Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string LogDirectory
    {
      get { return P.GetValue(m_sectRcvr, "log directory", ""); }
      set { P.SetValue(m_sectRcvr, "log directory", value); }
    }

    [DefaultValue(MainForm.SignatureCheckMode.Disabled), PropertyOrder(56), Category("3. Receiver"),
    TypeConverter(typeof(SignatureCheckModeConverter)),
    DisplayName("Check Digital Signatures"),
    Description("If enabled, incoming messages with digital signatures will have their signatures checked. "
    + "Lenient means signature validation failures are permitted, the message will still be processed. Strict "
    + "means that messages with a signature that fails to validate will be discarded. NOTE: This requires "
    + "additional (free) sofware to be installed and configured. See Scheduler help for details.")]
    public MainForm.SignatureCheckMode SignatureCheckMode
    {
      // Stored the same way as LogLevel: integer text cast back to the enum, with the fallback "0"
      // taken as the first numeric value of SignatureCheckMode.
      get { return (MainForm.SignatureCheckMode)(Convert.ToInt32(P.GetValue(m_sectRcvr, "signature check mode", "0"))); }
      set { P.SetValue(m_sectRcvr, "signature check mode", (int)value); }
    }






    /// <summary>
    /// The filter and pre-patcher share the display names "Executable path" and "Command Line
    /// Arguments"; their categories and section keys keep them apart.
    /// </summary>
    [DisplayName("Executable path"), DefaultValue("cscript.exe"), PropertyOrder(60), Category("4. VOEvent Filter"),
     Description("Path and name of executable for event filter. This may be a specific executable or cscript.exe "
     + "to use a script for the filter. Will look first in the Scheduler\\ReceiverData folder, then in the windows "
     + "'system32' folder (e.g., for cscript.exe)")]
    public string FilterExecutable
    {
      // The filter settings live in their own section, so the pre-patcher's "executable path" key
      // does not collide with this one.
      get { return P.GetValue(m_sectFilter, "executable path", "cscript.exe"); }
      set { P.SetValue(m_sectFilter, "executable path", value); }
    }

    [DisplayName("Command Line Arguments"), DefaultValue("DefaultEventFilter.js"), PropertyOrder(62), Category("4. VOEvent Filter"),
     Description("Arguments passed to the event filter program (default DefaultEventFilter.js, the standard "
    + "VOEvent Receiver filter script). If using cscript.exe to run a script as the filter, include the script "
    + "name as the first (or only) argument. Current directory is set to the Scheduler\\ReceiverData folder.")]
    public string FilterArguments
    {
      get { return P.GetValue(m_sectFilter, "arguments", "DefaultEventFilter.js"); }
      set { P.SetValue(m_sectFilter, "arguments", value == "" ? null : value); }
    }

    [DisplayName("Executable path"), DefaultValue("cscript.exe"), PropertyOrder(70), Category("5. VOEvent XML Pre-Patcher"),
     Description("Path and name of executable for XML pre-patcher (default cscript.exe for "
     + "the default MessageArchiver.js script). This may be a specific executable or cscript.exe "
     + "to use a script for the pre-patcher. Will look first in the Scheduler\\ReceiverData folder, "
     + "then in the windows 'system32' folder (e.g., for cscript.exe)")]
    public string PatcherExecutable
    {
      // The fallback here is empty, unlike the [DefaultValue]. Only SetDefaults writes
      // "cscript.exe", on a first run, so an existing profile without this key reads as empty.
      get { return P.GetValue(m_sectPatcher, "executable path", ""); }
      set { P.SetValue(m_sectPatcher, "executable path", value == "" ? null : value); }
    }

    [DisplayName("Command Line Arguments"), DefaultValue("MessageArchiver.js"), PropertyOrder(72), Category("5. VOEvent XML Pre-Patcher"),
     Description("Arguments passed to the event pre-patcher program (default MessageArchiver.js, which saves a copy of "
     + "all incoming VOEvent messages). If using cscript.exe to run a script as the pre-patcher, include the script name as the "
     + "first (or only) argument. Current directory is set to the Scheduler\\ReceiverData folder.")]
    public string PatcherArguments
    {
      // As with PatcherExecutable, an existing profile without this key yields empty, while a
      // freshly created one holds "MessageArchiver.js".
      get { return P.GetValue(m_sectPatcher, "arguments", ""); }
      set { P.SetValue(m_sectPatcher, "arguments", value == "" ? null : value); }
    }

    [DisplayName("Send Email Alerts"), DefaultValue(false), PropertyOrder(80), Category("6. Email Alerts"),
     Description("If set to True, an email will be sent for each observable VOEvent and for error conditions (default = false). " +
     "Uses the email server configuration in the Scheduler, so it must be configured and tested.")]
    public bool EnableEmailAlerts
    {
      // Bool settings go through the same typed GetValue and SetValue pair as the int ones, with
      // false when the key is absent.
      get { return P.GetValue(m_sectEmail, "enable emails", false); }
      set { P.SetValue(m_sectEmail, "enable emails", value); }
    }

    [DisplayName("Sign Outging Messages"), DefaultValue(false), PropertyOrder(94), Category("7. Test Messages"),
      Description("If True, generated test messages will be digitally signed with the key specified below. "
      +"NOTE: This requires additional (free) sofware to be installed and configured. See Scheduler help for "
      +"details.")]
    public bool SignOutgoing
    {
      // Test-message settings sit in their own section; SigningKeyID and KeyPassphrase below
      // belong with this switch.
      get { return P.GetValue(m_sectTestGen, "sign outgoing", false); }
      set { P.SetValue(m_sectTestGen, "sign outgoing", value); }
    }

    [DisplayName("Signing Key"), DefaultValue(""), PropertyOrder(95), Category("7. Test Messages"),
      Description("The key ID of the key you want to use to sign test messages (an 8 digit hexadecimal code). "
      +"NOTE: This key MUST have a name EXACTLY the same as your IVO Identity set above! See Scheduler Help for "
      +"details.")]
    public string SigningKeyID
    {
      get { return P.GetValue(m_sectTestGen, "signing key", ""); }
      set { P.SetValue(m_sectTestGen, "signing key", value); }
    }
    [DisplayName("Key Passphrase"), DefaultValue(""), PropertyOrder(96), Category("7. Test Messages"),
      Description("The passphrase needed to access your VOEvent Author IVORN keypair, required to digitally "
      +"sign test messages. See Scheduler Help for details.")]
    public string KeyPassphrase
    {
      get { return P.GetValue(m_sectTestGen, "key passphrase", ""); }
      set { P.SetValue(m_sectTestGen, "key passphrase", value); }
    }

    #endregion

    #region Classes for specialized type converters

    /// <summary>
    /// Presents LogLevel to the grid as a fixed list of names. Values are shown with the enum's
    /// ToString and parsed back with Enum.Parse.
    /// </summary>
    internal class LogLevelConverter : StringConverter
    {
      /// <summary>
      /// One static list is shared by every instance. Its order, Brief, Verbose, Debug, is the
      /// order shown in the drop-down.
      /// </summary>
      private static StandardValuesCollection logLevels = new StandardValuesCollection(new LogLevel[] { LogLevel.Brief, LogLevel.Verbose, LogLevel.Debug });

      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
      {
        if (destinationType == typeof(string)) return true;
        return base.CanConvertTo(context, destinationType);
      }

      public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
      {
        if (destinationType == typeof(string) && value is LogLevel)
          return ((LogLevel)value).ToString();
        return base.ConvertTo(context, culture, value, destinationType);
      }

      public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
      {
        if (sourceType == typeof(string)) return true;
        return base.CanConvertFrom(context, sourceType);
      }

      public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
      {
        // Enum.Parse here is case-sensitive and throws ArgumentException for an unknown name. The
        // exclusive list below keeps the grid from offering anything else.
        if (value is string)
          return Enum.Parse(typeof(LogLevel), (string)value);
        return base.ConvertFrom(context, culture, value);
      }

      public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
      {
        return true;
      }

      /// <summary>
      /// Exclusive standard values make the grid show a non-editable drop-down instead of a
      /// free-text box.
      /// </summary>
      public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
      {
        return true;
      }

      public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
      {
        return logLevels;
      }
    }

    /// <summary>
    /// The same pattern as LogLevelConverter, applied to the three signature check modes Disabled,
    /// Lenient and Strict, in that order.
    /// </summary>
    internal class SignatureCheckModeConverter : StringConverter
    {
      private static StandardValuesCollection signatureModes = new StandardValuesCollection(new MainForm.SignatureCheckMode[] { 
      MainForm.SignatureCheckMode.Disabled, MainForm.SignatureCheckMode.Lenient, MainForm.SignatureCheckMode.Strict });

      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
      {
        if (destinationType == typeof(string)) return true;
        return base.CanConvertTo(context, destinationType);
      }

      public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
      {
        if (destinationType == typeof(string) && value is MainForm.SignatureCheckMode)
          return ((MainForm.SignatureCheckMode)value).ToString();
        return base.ConvertTo(context, culture, value, destinationType);
      }

      public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
      {
        if (sourceType == typeof(string)) return true;
        return base.CanConvertFrom(context, sourceType);
      }

      public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
      {
        if (value is string)
          return Enum.Parse(typeof(MainForm.SignatureCheckMode), (string)value);
        return base.ConvertFrom(context, culture, value);
      }

      public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
      {
        return true;
      }

      public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
      {
        return true;
      }

      public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
      {
        return signatureModes;
      }
    }




    /// <summary>
    /// Lets a numeric property have "no value" in the grid. NaN for double and float, and
    /// Int32.MaxValue for int, are shown as the word "required"; typing "required" stores that
    /// marker back.
    /// </summary>
    internal class NoDefaultNumericConverter : TypeConverter
    {
      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
      {
        if (destinationType == typeof(double) || destinationType == typeof(float) || destinationType == typeof(int))
          return true;
        return base.CanConvertTo(context, destinationType);
      }

      public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
      {
        // Int32.MaxValue is shown as "required" rather than 2147483647. Any other int is shown as
        // its digits.
        if (destinationType == typeof(string))
        {
          if (value is double)
            return Double.IsNaN((double)value) ? "required" : Convert.ToString((double)value);
          if (value is float)
            return Single.IsNaN((float)value) ? "required" : Convert.ToString((float)value);
          if (value is int)
            return (int)value == Int32.MaxValue ? "required" : Convert.ToString((int)value);
        }
        return base.ConvertTo(context, culture, value, destinationType);
      }

      public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
      {
        if (sourceType == typeof(string)) return true;
        return base.CanConvertFrom(context, sourceType);
      }

      public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
      {
        if (value is string)
        {
          // Parsing reads the target type from context.PropertyDescriptor, so it needs a context
          // from a property grid. A null context throws NullReferenceException.
          Type t = context.PropertyDescriptor.PropertyType;	// t is type of property whose value is being changed
          string s = (string)value;						// s is what the user typed
          if (t.Equals(typeof(double)))
            return s == "required" ? Double.NaN : Convert.ToDouble(value);
          if (t.Equals(typeof(float)))
            return s == "required" ? Single.NaN : Convert.ToSingle(value);
          if (t.Equals(typeof(int)))
            return s == "required" ? Int32.MaxValue : Convert.ToInt32(value);
        }
        return base.ConvertFrom(context, culture, value);
      }
    }



    /// <summary>
    /// The string counterpart of NoDefaultNumericConverter: an empty string stands for "no value"
    /// and is shown as "required".
    /// </summary>
    internal class NoDefaultStringConverter : TypeConverter
    {
      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
      {
        if (destinationType == typeof(string)) return true;
        return base.CanConvertTo(context, destinationType);
      }

      public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
      {
        if (destinationType == typeof(string) && value is string)
          return (string)value == "" ? "required" : (string)value;
        return base.ConvertTo(context, culture, value, destinationType);
      }

      public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
      {
        if (sourceType == typeof(string)) return true;
        return base.CanConvertFrom(context, sourceType);
      }

      public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
      {
        if (value is string)
        {
          // Like the numeric converter, this needs a non-null context with a PropertyDescriptor.
          // Non-string property types fall through to the base converter.
          Type t = context.PropertyDescriptor.PropertyType;	// t is type of property whose value is being changed
          string s = (string)value;						    // s is what the user typed
          if (t.Equals(typeof(string)))
            return s == "required" ? "" : s;
        }
        return base.ConvertFrom(context, culture, value);
      }
    }
    #endregion
  }

}
