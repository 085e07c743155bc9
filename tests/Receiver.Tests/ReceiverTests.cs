using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using ALRINO.Scheduler;
using Xunit;

namespace Receiver.Tests
{
  // Run on Mono: MONO_IOMAP=all xvfb-run -a dotnet test tests/Receiver.Tests
  // The receiver keeps its profile beside its executable and its log where the profile says, so
  // each test points the log at a temporary folder first and removes the profile afterwards. One
  // class, so the tests (which share that file) run one after another.
  public class ReceiverTests : IDisposable
  {
    static readonly string BinDir = AppDomain.CurrentDomain.BaseDirectory;
    static readonly string ProfileFile = Path.Combine(BinDir, "VOReceiver.exe.xml");
    readonly string tmp = Path.Combine(Path.GetTempPath(), "rcvtest-" + Guid.NewGuid().ToString("N"));

    public ReceiverTests()
    {
      Directory.CreateDirectory(tmp);
      File.Delete(ProfileFile);
    }

    public void Dispose()
    {
      File.Delete(ProfileFile);
      Directory.Delete(tmp, true);
    }

    // Edits the profile by hand, as a person would, so that the log goes to dir.
    static void LogTo(string dir, LogLevel level)
    {
      ALRINO.Profile.Xml p = new ALRINO.Profile.Xml(ProfileFile);
      p.SetValue("receiver", "log directory", dir);
      p.SetValue("receiver", "log level", (int)level);
    }

    static string ReadShared(string file)
    {
      using (StreamReader r = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        return r.ReadToEnd();
    }

    // `mono VOReceiver.exe` in a fresh folder opens its window, writes VOReceiver.exe.xml
    // beside itself with every [DefaultValue], and (Log Directory being empty) logs under My Documents.
    [Fact]
    public void FirstStartWritesEveryDefaultBesideTheExecutable()
    {
      string app = Path.Combine(tmp, "app"), home = Path.Combine(tmp, "home");
      Directory.CreateDirectory(app);
      Directory.CreateDirectory(home);
      File.Copy(Path.Combine(BinDir, "VOReceiver.exe"), Path.Combine(app, "VOReceiver.exe"));
      ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(app, "VOReceiver.exe") + "\"") { UseShellExecute = false };
      psi.EnvironmentVariables["HOME"] = home;
      psi.EnvironmentVariables["MONO_IOMAP"] = "all";
      string logs = Path.Combine(home, "ACP Astronomy", "VOEvent Receiver Logs");
      string log = null;
      using (Process p = Process.Start(psi))
      {
        try
        {
          // The start line is written when the window loads.
          for (int i = 0; i < 600 && (log == null || !log.Contains("VOEvent Receiver started")) && !p.HasExited; i++)
          {
            Thread.Sleep(50);
            string[] files = Directory.Exists(logs) ? Directory.GetFiles(logs) : new string[0];
            log = files.Length == 1 ? ReadShared(files[0]) : null;
          }
        }
        finally
        {
          if (!p.HasExited)
            p.Kill();
          p.WaitForExit();
        }
      }
      Assert.Contains("VOEvent Receiver started", log);
      IEnumerable<string> defaults = typeof(RcvrConfig).GetProperties()
        .SelectMany(pi => pi.GetCustomAttributes(typeof(DefaultValueAttribute), false).Cast<DefaultValueAttribute>())
        .Select(a => a.Value is Enum ? ((int)a.Value).ToString() : Convert.ToString(a.Value, CultureInfo.InvariantCulture));
      IEnumerable<string> saved = XDocument.Load(Path.Combine(app, "VOReceiver.exe.xml")).Descendants("entry").Select(e => e.Value);
      Assert.Equal(defaults.OrderBy(s => s, StringComparer.Ordinal), saved.OrderBy(s => s, StringComparer.Ordinal));
    }

    // The window shows the settings by category; PropertySorter, the grid's converter,
    // hands the properties over in [PropertyOrder] order. (Mono's grid then lists the rows of a
    // category by label: its GridItemCollection is a SortedList.)
    [Fact]
    public void WindowShowsTheSettingsByCategoryInPropertyOrder()
    {
      LogTo(tmp, LogLevel.Verbose);
      using (Receiver r = Receiver.Start())
      {
        string[] sorted = r.Remote.SorterOrder();
        Assert.Equal(new[] { "MaximumAge", "FilterTypeCodes", "IvoIdentity", "ContactEmail", "BrokerAddress", "BrokerPort",
          "LogLevel", "LogDirectory", "SignatureCheckMode", "FilterExecutable", "FilterArguments", "PatcherExecutable",
          "PatcherArguments", "EnableEmailAlerts", "SignOutgoing", "SigningKeyID", "KeyPassphrase" },
          sorted.Select(s => s.Split('|')[0]));
        string[] expected = sorted.Select(s => s.Split('|')[1]).ToArray();
        string[] shown = r.Remote.Grid().Select(s => s.Split('=')[0]).ToArray();
        Assert.Equal(expected.Select(s => s.Split('/')[0]).Distinct(), shown.Select(s => s.Split('/')[0]).Distinct());
        Assert.Equal(expected.OrderBy(s => s, StringComparer.Ordinal), shown.OrderBy(s => s, StringComparer.Ordinal));
      }
    }

    // Declared against their order, and against the alphabet.
    [TypeConverter(typeof(PropertySorter))]
    public class Ordered
    {
      [PropertyOrder(2)] public int Alpha { get; set; }
      [PropertyOrder(1)] public int Zulu { get; set; }
    }

    [Fact]
    public void PropertySorterOrdersByPropertyOrder()
    {
      Ordered o = new Ordered();
      Assert.Equal(new[] { "Zulu", "Alpha" }, TypeDescriptor.GetConverter(o).GetProperties(o).Cast<PropertyDescriptor>().Select(pd => pd.Name));
    }

    // Settings changed in the grid or through RcvrConfig are in the file at once and read
    // back after a restart; an empty FilterArguments is removed and reads back as its default.
    [Fact]
    public void ChangedSettingsAreSavedAndReadBackAfterRestart()
    {
      LogTo(tmp, LogLevel.Verbose);
      using (Receiver r = Receiver.Start())
      {
        r.Remote.SetInGrid("3. Receiver/Broker Port", "8100");
        r.Remote.SetInGrid("3. Receiver/Check Digital Signatures", "Strict");
        r.Remote.SetInGrid("6. Email Alerts/Send Email Alerts", "True");
        r.Remote.SetInGrid("4. VOEvent Filter/Command Line Arguments", "Custom.js");
        r.Remote.SetOnConfig("FilterTypeCodes", "SWF,TOC");
        r.Remote.SetOnConfig("FilterArguments", "");
        XElement file = XElement.Load(ProfileFile);
        Func<string, string, string> entry = (s, e) => file.Elements("section").Where(x => (string)x.Attribute("name") == s)
          .Elements("entry").Where(x => (string)x.Attribute("name") == e).Select(x => x.Value).SingleOrDefault();
        Assert.Equal("8100", entry("receiver", "broker port"));
        Assert.Equal("2", entry("receiver", "signature check mode"));
        Assert.Equal("True", entry("email alerts", "enable emails"));
        Assert.Equal("SWF,TOC", entry("active events", "filter type codes"));
        Assert.Null(entry("filter", "arguments"));
      }
      using (Receiver r = Receiver.Start())
      {
        string[] rows = r.Remote.Grid();
        Assert.Contains("3. Receiver/Broker Port=8100", rows);
        Assert.Contains("3. Receiver/Check Digital Signatures=Strict", rows);
        Assert.Contains("6. Email Alerts/Send Email Alerts=True", rows);
        Assert.Contains("2. Active Event Types/Filter Type Codes=SWF,TOC", rows);
        Assert.Contains("4. VOEvent Filter/Command Line Arguments=DefaultEventFilter.js", rows);
      }
    }

    // The log opens in the configured (new) directory with its header, keeps only the
    // messages at or below the configured level, and is closed with the window.
    [Fact]
    public void LogKeepsMessagesUpToTheConfiguredLevelAndClosesWithTheWindow()
    {
      string dir = Path.Combine(tmp, "logs");
      LogTo(dir, LogLevel.Verbose);
      using (Receiver r = Receiver.Start())
      {
        r.Remote.Log("brief", LogLevel.Brief);
        r.Remote.Log("verbose", LogLevel.Verbose);
        r.Remote.Log("debug", LogLevel.Debug);
      }
      string[] lines = File.ReadAllLines(Directory.GetFiles(dir).Single());
      Assert.Equal(7, lines.Length);
      Assert.StartsWith("Log opened at ", lines[0]);
      Assert.StartsWith("VOEvent Receiver version ", lines[1]);
      Assert.EndsWith(": VOEvent Receiver started", lines[2]);
      Assert.EndsWith(": brief", lines[3]);
      Assert.EndsWith(": verbose", lines[4]);
      Assert.EndsWith(": VOEvent Receiver stopped", lines[5]);
      Assert.StartsWith("Log closed at ", lines[6]);
    }
  }

  // Runs VOReceiver.exe's Main in an AppDomain of its own, so that the receiver's entry assembly is
  // VOReceiver.exe (beside which it keeps its profile) and its statics (the log) are its own.
  sealed class Receiver : IDisposable
  {
    AppDomain domain;
    Thread thread;
    public Remote Remote;

    public static Receiver Start()
    {
      Receiver r = new Receiver();
      AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory };
      r.domain = AppDomain.CreateDomain("VOReceiver", null, setup);
      r.Remote = (Remote)r.domain.CreateInstanceAndUnwrap(typeof(Remote).Assembly.FullName, typeof(Remote).FullName);
      string exe = Path.Combine(setup.ApplicationBase, "VOReceiver.exe");
      r.thread = new Thread(() => r.domain.ExecuteAssembly(exe));
      r.thread.SetApartmentState(ApartmentState.STA);
      r.thread.Start();
      r.Remote.WaitShown();
      return r;
    }

    public void Dispose()
    {
      Remote.Close();
      thread.Join();
      AppDomain.Unload(domain);
    }
  }

  // Lives in the receiver's AppDomain and works on its main window from the window's thread.
  public class Remote : MarshalByRefObject
  {
    MainForm form;
    bool closed;

    public void WaitShown()
    {
      for (int i = 0; i < 600 && (form == null || !form.IsHandleCreated); i++)
      {
        Thread.Sleep(50);
        if (Application.OpenForms.Count > 0)
          form = (MainForm)Application.OpenForms[0];
      }
      if (form == null || !form.IsHandleCreated)
        throw new TimeoutException("the receiver's window did not open");
    }

    T OnUi<T>(Func<T> f)
    {
      return (T)form.Invoke(f);
    }

    PropertyGrid Grid0()
    {
      return form.Controls.OfType<PropertyGrid>().Single();
    }

    IEnumerable<GridItem> Items()
    {
      GridItem root = Grid0().SelectedGridItem;
      while (root.Parent != null)
        root = root.Parent;
      return root.GridItems.Cast<GridItem>().SelectMany(cat => cat.GridItems.Cast<GridItem>());
    }

    static string Key(GridItem item)
    {
      return item.Parent.Label + "/" + item.Label;
    }

    // "Category/Label=Value" for each row, as the grid shows them.
    public string[] Grid()
    {
      return OnUi(() => Items().Select(i => Key(i) + "=" + i.PropertyDescriptor.Converter.ConvertToString(i.Value)).ToArray());
    }

    // "Name|Category/Label" in the order the grid's converter gives the browsable properties.
    public string[] SorterOrder()
    {
      return OnUi(() =>
      {
        object cfg = Grid0().SelectedObject;
        return TypeDescriptor.GetConverter(cfg).GetProperties(null, cfg, new Attribute[] { BrowsableAttribute.Yes })
          .Cast<PropertyDescriptor>().Select(pd => pd.Name + "|" + pd.Category + "/" + pd.DisplayName).ToArray();
      });
    }

    // Sets a row from its text, as the grid does on an edit: through the row's converter.
    public void SetInGrid(string key, string text)
    {
      OnUi(() =>
      {
        PropertyDescriptor pd = Items().Single(i => Key(i) == key).PropertyDescriptor;
        pd.SetValue(Grid0().SelectedObject, pd.Converter.ConvertFromString(text));
        Grid0().Refresh();
        return 0;
      });
    }

    public void SetOnConfig(string property, object value)
    {
      OnUi(() =>
      {
        object cfg = Grid0().SelectedObject;
        cfg.GetType().GetProperty(property).SetValue(cfg, value, null);
        return 0;
      });
    }

    public void Log(string message, LogLevel level)
    {
      Logger.Log(message, level);
    }

    public void Close()
    {
      if (!closed)
        OnUi(() => { form.Close(); return 0; });
      closed = true;
    }
  }
}
