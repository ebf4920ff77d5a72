namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI
{
    #region Usings

    using System.Configuration;

    #endregion

    /// <summary>
    /// Wrap up class to open and store the
    /// App.config file
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// Gets the setting.
        /// </summary>
        /// <param name="Setting">The setting.</param>
        /// <returns></returns>
        public static string GetSetting(Settings Setting)
        {
            // Returns null when the key is absent from appSettings, so callers must handle a
            // missing setting.
            return ConfigurationManager.AppSettings[GetName(Setting)];
        }

        /// <summary>
        /// Sets the setting.
        /// </summary>
        /// <param name="Setting">The setting.</param>
        /// <param name="value">The value.</param>
        public static void SetSetting(Settings Setting, object value)
        {
            // Opens the executable's own config file, so the change is shared by every user of
            // this installation.
            Configuration cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Adding a key that already exists would not replace its value, so an existing entry
            // is updated in place instead.
            if (cfg.AppSettings.Settings[GetName(Setting)] == null)
            {
                // value must not be null, since ToString is called on it.
                cfg.AppSettings.Settings.Add(GetName(Setting), value.ToString());
            }
            else
            {
                cfg.AppSettings.Settings[GetName(Setting)].Value = value.ToString();
            }

            // Only changed elements are written back, which leaves the rest of the file as it was.
            cfg.Save(ConfigurationSaveMode.Modified);
            // Without the refresh, GetSetting keeps returning the value cached before the save.
            ConfigurationManager.RefreshSection("appSettings");
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <param name="Setting">The setting.</param>
        /// <returns></returns>
        private static string GetName(Settings Setting)
        {
            // The enum member's name is the config key, so renaming a Settings member orphans its
            // stored value.
            return System.Enum.GetName(typeof(Settings), Setting);
        }
    }
}
