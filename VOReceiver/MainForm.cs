namespace ALRINO.Scheduler
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// Main window of the VOEvent Receiver: shows the receiver settings (RcvrConfig) in a property
  /// grid and keeps the log open while it is shown.
  /// </summary>
  public class MainForm : Form
  {
    /// <summary>
    /// Saved in the profile as its integer value, so the order matters (0 = Disabled).
    /// </summary>
    public enum SignatureCheckMode
    {
      Disabled,
      Lenient,
      Strict
    }

    private RcvrConfig m_Config;
    private PropertyGrid pgSettings;

    public MainForm()
    {
      m_Config = new RcvrConfig(this);

      pgSettings = new PropertyGrid();
      pgSettings.Dock = DockStyle.Fill;
      pgSettings.PropertySort = PropertySort.Categorized;	// categories in order, properties as PropertySorter gives them
      pgSettings.SelectedObject = m_Config;
      Controls.Add(pgSettings);

      Text = "VOEvent Receiver";
      ClientSize = new Size(520, 600);
    }

    protected override void OnLoad(EventArgs e)
    {
      // LogDirectory needs a restart to take effect, as its description says: it is read here once.
      Logger.Open(m_Config.LogLevel, m_Config.LogDirectory);
      Logger.Log("VOEvent Receiver started", LogLevel.Brief);
      base.OnLoad(e);
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      Logger.Log("VOEvent Receiver stopped", LogLevel.Brief);
      Logger.Close();
      base.OnFormClosed(e);
    }
  }
}
