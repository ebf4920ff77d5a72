using System;
using System.IO;

namespace JalvoVan.Std.SystemConfiguration.MigrationTool
{
  /// <summary>
  /// Migrates the source folder in place: every Schemas\*.xsd takes the updates of the
  /// Schemas sub-folders, every Data\&lt;Level&gt;\*.xml those of its level's sub-folders.
  /// </summary>
  class ConfigurationMigration
  {
    internal void Migrate()
    {
      string source = CommandLine.GetInstance().Source;
      string schemaFolder = Path.Combine(source, Constants.SchemaRootFolder);
      string dataFolder = Path.Combine(source, Constants.DataRootFolder);

      // A source without a Schemas folder is skipped rather than failing. So is a level folder
      // missing under Data. Every schema runs before any data file.
      if (Directory.Exists(schemaFolder))
      {
        foreach (string file in Directory.GetFiles(schemaFolder, Constants.SchemaExtenstionMask))
        {
          ApplicationUtil.SystemLogger.WriteLine(String.Format("Migrating schema '{0}'...", file));

          ConfigurationSchemaMigration schemaMigration = new ConfigurationSchemaMigration(true);
          schemaMigration.Init(file, schemaFolder);
          schemaMigration.Execute();
        }
      }

      foreach (string level in Constants.JalvoVanInternalSubFolders)
      {
        DirectoryInfo levelFolder = new DirectoryInfo(Path.Combine(dataFolder, level));

        if (!levelFolder.Exists)
          continue;

        foreach (FileInfo file in GeneralUtil.GetConfigurationFiles(levelFolder))
        {
          ApplicationUtil.SystemLogger.WriteLine(String.Format("Migrating data '{0}'...", file.FullName));

          // Each file gets its own migration object. Data migrations are given the data root, not
          // the level folder.
          ConfigurationDataMigration dataMigration = new ConfigurationDataMigration(false);
          dataMigration.Init(file.FullName, dataFolder);
          dataMigration.Execute();
        }
      }
    }
  }
}
