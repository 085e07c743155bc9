namespace ALRINO.Profile
{
  using System;
  using System.Globalization;
  using System.IO;
  using System.Xml;

  /// <summary>
  /// A profile kept in an XML file: &lt;profile&gt; holds &lt;section name="..."&gt; elements, each
  /// holding &lt;entry name="..."&gt;value&lt;/entry&gt;. The file is read on each GetValue and written
  /// on each SetValue.
  /// </summary>
  public class Xml
  {
    private string m_Name;

    public Xml(string fileName)
    {
      m_Name = fileName;
    }

    /// <summary>
    /// Stores the value's invariant text under section/entry and saves the file; a null value
    /// removes the entry.
    /// </summary>
    public void SetValue(string section, string entry, object value)
    {
      XmlDocument doc = Load();
      XmlElement root = doc.DocumentElement;
      if (root == null)
      {
        doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
        root = doc.CreateElement("profile");
        doc.AppendChild(root);
      }
      XmlElement sect = (XmlElement)root.SelectSingleNode("section[@name=" + Quote(section) + "]");
      XmlElement ent = sect == null ? null : (XmlElement)sect.SelectSingleNode("entry[@name=" + Quote(entry) + "]");
      if (value == null)
      {
        if (ent == null)
          return;
        sect.RemoveChild(ent);
      }
      else
      {
        if (sect == null)
        {
          sect = doc.CreateElement("section");
          sect.SetAttribute("name", section);
          root.AppendChild(sect);
        }
        if (ent == null)
        {
          ent = doc.CreateElement("entry");
          ent.SetAttribute("name", entry);
          sect.AppendChild(ent);
        }
        string text = Convert.ToString(value, CultureInfo.InvariantCulture);
        if (text == "")
          ent.IsEmpty = true;	// written as <entry name="..." />, read back as ""
        else
          ent.InnerText = text;
      }
      doc.Save(m_Name);
    }

    public string GetValue(string section, string entry, string defaultValue)
    {
      XmlElement root = Load().DocumentElement;
      XmlNode ent = root == null ? null
        : root.SelectSingleNode("section[@name=" + Quote(section) + "]/entry[@name=" + Quote(entry) + "]");
      return ent == null ? defaultValue : ent.InnerText;
    }

    public int GetValue(string section, string entry, int defaultValue)
    {
      string s = GetValue(section, entry, (string)null);
      return s == null ? defaultValue : Convert.ToInt32(s, CultureInfo.InvariantCulture);
    }

    public bool GetValue(string section, string entry, bool defaultValue)
    {
      string s = GetValue(section, entry, (string)null);
      return s == null ? defaultValue : Convert.ToBoolean(s, CultureInfo.InvariantCulture);
    }

    private XmlDocument Load()
    {
      XmlDocument doc = new XmlDocument();
      if (File.Exists(m_Name))
        doc.Load(m_Name);
      return doc;
    }

    // XPath string literal for a name (the names here hold no double quote).
    private static string Quote(string s)
    {
      return "\"" + s + "\"";
    }
  }
}
