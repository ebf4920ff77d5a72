/*
 * Runs the migration as a console program. It parses the command line, checks prerequisites,
 * recovers any earlier backup, takes a fresh backup, migrates, and restores that backup if the
 * migration throws. Post-migration actions run both after success and after a restore. Each
 * outcome is written through a logger that is created on first use from the log file given on the
 * command line.
 */
using System;
using System.Security.Permissions;

namespace JalvoVan.Std.SystemConfiguration.MigrationTool
{
  /// <summary>
  /// Sealed class that contain all helper functions
  /// </summary>
  sealed class ApplicationUtil
  {
    private static Logger logger;

    /// <summary>
    /// Keeps command line arguments
    /// </summary>
    internal static string[] Args;

    /// <summary>
    /// Default constructor
    /// </summary>
    private ApplicationUtil()
    {
    }

    #region Main

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
      // Stored first so the raw arguments are reachable through Args before any parsing starts.
      Args = args;

      // A CommandLineParsingException falls through to the outer catch, which prints the help
      // text; other failures are handled by the inner blocks.
      try
      {
        // try to get command line parameters
        CommandLine.GetInstance();

        try
        {
          // Ends the run before any backup or change is made.
          if (!GeneralUtil.IsPrerequisiteConditionsValid())
            return;

          GeneralUtil.PerformRecoveryFromBackup();

          GeneralUtil.PerformBackup();

          try
          {
            try
            {
              GeneralUtil.BeginMigration();

              ConfigurationMigration migratImplClass = new ConfigurationMigration();

              migratImplClass.Migrate();

              GeneralUtil.EndMigration();

              SystemLogger.WriteLine("Migration finished successfully.");
            }
            catch (Exception ex)
            {
              SystemLogger.WriteLine(Constants.ConsoleHelpHeader + "[Migration Error]: " + ex.ToString());
              // Rethrown so the enclosing catch restores the backup; the error is logged here
              // first because that catch discards it.
              throw ex;
            }
          }
          catch
          {
            // try to do recovery

            GeneralUtil.RestoreFromBackup();
          }

          // make post-migration actions
          GeneralUtil.RunPostMigrationActions();
        }
        catch (Exception ex)
        {
          // Catches failures from recovery, backup, restore or post-migration actions; after
          // logging, the run simply ends.
          SystemLogger.WriteLine(Constants.ConsoleHelpHeader + "[Recovery Error]: " + ex.ToString());
        }
      }
      catch (CommandLineParsingException ex)
      {
        // An empty message means there is no specific parse error to show, so only the header and
        // usage text are printed.
        if (ex.Message.Length == 0)
          SystemLogger.WriteLine(Constants.ConsoleHelpHeader + Constants.ConsoleHelp);
        else
          SystemLogger.WriteLine(Constants.ConsoleHelpHeader + ex.Message + Constants.ConsoleHelp);
      }
    }

    #endregion Main

    #region Public Properties

    internal static Logger SystemLogger
    {
      get
      {
        // Built once from the command line's log file path; later reads reuse the same instance.
        if (logger == null)
          logger = new Logger(CommandLine.GetInstance().LogFile);

        return logger;
      }
    }

    #endregion Public Properties
  }
}
