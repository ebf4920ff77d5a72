/*
 * Fixed values for the tool: command-line positions and limits, file masks and root folder names,
 * the configuration service's name, the lists of configuration subfolder names, and the console
 * usage text. The static constructor fills in the executable name and builds the help text from
 * it. It runs before any static field of this class is first read.
 */
using System.Reflection;
namespace JalvoVan.Std.SystemConfiguration.MigrationTool
{

  /// <summary>
	/// Summary description for Constants.
	/// </summary>
	class Constants
	{
    internal const int MinimumCmdParamsCount = 1;
    /// <summary>
    /// Set in the static constructor rather than declared const, because its value comes from the
    /// running assembly.
    /// </summary>
    internal static string ApplicationName;

    /// <summary>
    /// Positional argument indexes: source at 0, destination at 1, version at 2, and the
    /// ConsoleParameterIdxIncludeDefaultLevel value at 3.
    /// </summary>
    internal const int ConsoleParameterIdxDestination = 1;
    internal const int ConsoleParameterIdxIncludeDefaultLevel = 3;
    internal const int ConsoleParameterIdxSource = 0;
    internal const int ConsoleParameterIdxVersion = 2;
    /// <summary>
    /// The schema migrator lists subfolder files using SchemaExtenstionMask; the migrators set
    /// their own updateExtentionMask values, which match these masks.
    /// </summary>
    internal const string DataExtenstionMask = "*.xml";
    internal const string DataRootFolder = "Data";
    internal const string SchemaExtenstionMask = "*.xsd";
    internal const string SchemaRootFolder = "Schemas";
    internal const string SystemConfigurationServiceName = "JalvoVanConfigurationService";
    internal const string SystemConfigurationServiceDisplayName = "JalvoVan System Configuration Service";

    internal static string ConsoleHelpHeader = "System Configuration Migration Tool\r\nJalvoVan Corporation ltd. 2006(c)\r\n";
    internal static string ConsoleHelp;

    /// <summary>
    /// Differs from PublicSubFolders only by "Default": eight names versus seven.
    /// </summary>
    internal static string[] JalvoVanInternalSubFolders = {
                                                         "Application", 
                                                         "Default",
                                                         "Domain",
                                                         "Group",
                                                         "Machine",
                                                         "Site",
                                                         "System",
                                                         "User"
                                                           };
    internal static string[] PublicSubFolders = {
                                                 "Application", 
                                                 "Domain", 
                                                 "Group",
                                                 "Machine",
                                                 "Site",
                                                 "System",
                                                 "User"
                                                };
    static Constants()
    {
      // Computed first because every usage and example line below embeds it.
      ApplicationName = Assembly.GetCallingAssembly().GetName(true).Name + ".exe";

      // Main prints this after ConsoleHelpHeader, either directly or after a parse error message.
      // It documents the /S, /B and /L switches.
      ConsoleHelp = "\r\n\r\nUsage:\r\n\t" + ApplicationName + " /S:source [/B:backup] [/L:logfile]\r\n\r\n" +
        "\r\n\tsource \t\tfull path to the ConfigutationSettings folder under JalvoVan Home Directory" +
        "\r\n\r\n\tbackup \t\toptional path for backup of existing configuration files; if not specified, " +
        "\r\n\t\t\tthen backup will be created in %TEMP% folder" +
        "\r\n\r\n\tlogfile \toptional log file path; if not specified, then log file will be created " +
        "\r\n\t\t\tin execution folder" +
        "\r\n\r\nExamples:\r\n\t" + ApplicationName + " /S:\"C:\\Program Files\\JalvoVan\\ConfigurationSettings\"" +
        "\r\n\t" + ApplicationName + " /S:\"C:\\Program Files\\JalvoVan\\ConfigurationSettings\" /L:\"C:\\Migration.log\"" +
        "\r\n\t" + ApplicationName + " /S:\"C:\\Program Files\\JalvoVan\\ConfigurationSettings\" /B:\"C:\\Temp\" /L:\"C:\\Migration.log\"" +
        "\r\n\r\nImportant notes:" +
        "\r\n\tDo not use backslash at the end of source and/or backup parameters" +
        "\r\n\tPlease stop JalvoVan Configuration Service before running " + ApplicationName;
    }
  }
}
