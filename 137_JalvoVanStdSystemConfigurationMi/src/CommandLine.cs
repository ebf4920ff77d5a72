using System;
using System.IO;

namespace JalvoVan.Std.SystemConfiguration.MigrationTool
{
  /// <summary>
  /// Thrown on a bad command line; an empty message asks for the usage text alone.
  /// </summary>
  class CommandLineParsingException : Exception
  {
    internal CommandLineParsingException(string message) : base(message)
    {
    }
  }

  /// <summary>
  /// The parsed command line /S:source [/B:backup] [/L:logfile] (singleton over ApplicationUtil.Args).
  /// </summary>
  sealed class CommandLine
  {
    private static CommandLine commandLine;

    private string source;
    private string backup = Path.GetTempPath();
    private string logFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
      Path.GetFileNameWithoutExtension(Constants.ApplicationName) + ".log");

    private CommandLine()
    {
    }

    /// <summary>
    /// The instance is kept even when parsing fails, so the log file named on the command line
    /// still receives the help text.
    /// </summary>
    internal static CommandLine GetInstance()
    {
      if (commandLine == null)
      {
        commandLine = new CommandLine();
        commandLine.Parse(ApplicationUtil.Args);
      }

      return commandLine;
    }

    private void Parse(string[] args)
    {
      string error = null;

      foreach (string arg in args)
      {
        string value = arg.Length > 3 ? arg.Substring(3).Trim('"') : "";

        switch (arg.Length > 3 && arg[2] == ':' ? arg.Substring(0, 2).ToUpper() : arg)
        {
          case "/S": source = value; break;
          case "/B": backup = value; break;
          case "/L": logFile = value; break;
          default: error = String.Format("Unknown parameter '{0}'", arg); break;
        }
      }

      if (args.Length < Constants.MinimumCmdParamsCount)
        throw new CommandLineParsingException("");

      if (error == null && source == null)
        error = "The source folder (/S) is not specified";

      if (error != null)
      {
        source = null;
        throw new CommandLineParsingException(error);
      }
    }

    internal string Source
    {
      get { return source; }
    }

    internal string Backup
    {
      get { return backup; }
    }

    internal string LogFile
    {
      get { return logFile; }
    }
  }
}
