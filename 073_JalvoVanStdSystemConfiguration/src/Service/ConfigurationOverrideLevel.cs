namespace JalvoVan.Std.SystemConfiguration.Service
{
    /// <summary>
    /// The levels a configuration value can be set at, from the lowest to the highest; a value at a
    /// higher level overrides the lower ones. Each level is a folder Data/&lt;Level&gt; of the
    /// configuration folder.
    /// </summary>
    public enum ConfigurationOverrideLevel
    {
        Default,
        System,
        Site,
        Domain,
        Application,
        Group,
        Machine,
        User,

        /// <summary>Set by the administrator for the whole system.</summary>
        Admin = System,
        /// <summary>The highest level shared by every user and machine.</summary>
        Common = Site,
        MachineCategory = Machine,
        /// <summary>Follows the user from machine to machine.</summary>
        Runabout = User
    }
}
