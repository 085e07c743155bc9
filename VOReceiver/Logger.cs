/*
 * Keeps one process-wide log file through static state. Open creates the folder and a new file
 * named for the UTC time, then writes a header. Log appends timestamped lines whose level passes
 * the threshold fixed at Open. Close writes a footer and releases the file. Calls made before Open
 * or after Close are dropped silently, and a second Open while a file is open changes nothing, not
 * even the level.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace ALRINO.Scheduler
{
  /// <summary>
  /// Members are numbered 0, 1, 2 in this order, and Log relies on it: a smaller value means a less
  /// detailed message.
  /// </summary>
  public enum LogLevel
  {
    Brief,
    Verbose,
    Debug
  }

  public class Logger
  {
    static StreamWriter s_LogFile = null;
    static string s_LogDir;
    static string s_LogName;
    static LogLevel s_Level;
    static string s_UserLogDir;

    private Logger()
    {
    }

    public static LogLevel Level { get { return s_Level; } }

    public static void Open(LogLevel level, string directory)
    {
      if (s_LogFile == null)
      {
        s_Level = level;
        s_UserLogDir = directory;

        if (s_UserLogDir != "")
        {
          s_LogDir = s_UserLogDir + "\\";
        }
        else
        {
          s_LogDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\ACP Astronomy\\VOEvent Receiver Logs\\";
        }
        if (!Directory.Exists(s_LogDir))
        {
          Directory.CreateDirectory(s_LogDir);
        }
        // The name sorts by time, so a file opened at 14:05:09 UTC ends in @140509.txt.
        s_LogName = s_LogDir + DateTime.UtcNow.ToString("yyyyMMdd@HHmmss", DateTimeFormatInfo.InvariantInfo) + ".txt";
        s_LogFile = File.CreateText(s_LogName);
        s_LogFile.AutoFlush = true;
        s_LogFile.WriteLine("Log opened at " + DateTime.UtcNow.ToString("ddd, MMM dd yyyy HH:mm:ss UTC", DateTimeFormatInfo.InvariantInfo) + " (actual time)");
        Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        s_LogFile.WriteLine("VOEvent Receiver version {0}.{1}.{2}", v.Major, v.Minor, v.Build);
      }
    }

    public static void Close()
    {
      if (s_LogFile != null)
      {
        s_LogFile.WriteLine("Log closed at " + DateTime.UtcNow.ToString("ddd, MMM dd yyyy HH:mm:ss UTC", DateTimeFormatInfo.InvariantInfo) + " (actual time)");
        s_LogFile.Close();
        // Clearing the writer lets a later Open start a fresh file.
        s_LogFile = null;
      }
    }

    public static void Log(string Message, LogLevel Level)
    {
      // With s_Level Verbose (1), a Brief (0) or Verbose message is written and a Debug (2) one is
      // skipped.
      if (Level <= s_Level && s_LogFile != null)
      {
        s_LogFile.WriteLine(DateTime.UtcNow.ToString("dd-MMM-yyyy HH:mm:ss.f") + ": " + Message);
      }
    }
  }
}
