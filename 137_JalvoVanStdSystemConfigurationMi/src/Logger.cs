using System;
using System.IO;

namespace JalvoVan.Std.SystemConfiguration.MigrationTool
{
  /// <summary>
  /// Writes the tool's messages to the console and appends them to the log file.
  /// </summary>
  class Logger
  {
    private string logFile;

    internal Logger(string logFile)
    {
      this.logFile = logFile;
    }

    internal void WriteLine(string message)
    {
      Console.WriteLine(message);

      using (StreamWriter writer = File.AppendText(logFile))
        writer.WriteLine(DateTime.Now.ToString("s") + " " + message);
    }
  }
}
