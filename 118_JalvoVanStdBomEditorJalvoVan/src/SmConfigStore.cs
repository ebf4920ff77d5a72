using System;
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.SystemConfiguration.Service.Client;
using JalvoVan.Std.SystemConfiguration.Service.Configuration;
using JalvoVan.Std.Data.JalvoVan;
using System.Text.RegularExpressions;


namespace JalvoVan.Std.Bom.Editor.JalvoVan
{
    public class SmConfigStore : IPersistencyStore, IBufferStore
    {

        /// <summary>
        /// Di Container configuration file name and section name
        /// </summary>
        private const string uri = "jalvovan.std.legacyPreferences.config";
        /// <summary>
        /// Matches every character that is not an ASCII letter, digit or space.
        /// </summary>
        private readonly static Regex notAlphaNumericRegex = new Regex("[^A-Za-z0-9 ]", RegexOptions.Compiled);
        private readonly IConfiguration config;

        /// <summary>
        /// Initializes a new instance of the <see cref="SmConfigStore" /> class.
        /// </summary>
        /// <param name="config">The config.</param>
        public SmConfigStore(IConfiguration config)
        {
            this.config = config;
        }

        /// <summary>
        /// Load a value from base on a given key
        /// </summary>
        /// <param name="key">The key to retrive the value</param>
        /// <returns>the object stored in DI</returns>
        public object Restore(string key)
        {

            string runTimeKey = BuildSmConfigKey(key);

            // The config passed in must also implement IRawConfiguration, or this call fails on a
            // null reference.
            string value = (config as IRawConfiguration).GetDynamicValue(
                uri,
                Configuration.DynamicItemsNodeName,
                "runTimeKey", runTimeKey,
                "value");

            return value;
        }

        private static string FixKeyName(string Key)
        {
            string temp = Key.ToUpper();
            // The key is upper-cased before replacing, so "my-grid" becomes "MY_GRID".
            return notAlphaNumericRegex.Replace(temp, "_");
        }

        private static string BuildSmConfigKey(string key)
        {
            // take the key (bomItemBrowserId as the main key and the value name as the key 
            string[] keys = key.Split(':');
            // Only the id part is normalised, so "bom-1:useFolder" becomes "BOM_1.useFolder".
            string runTimeKey = FixKeyName(keys[0]) + "." + keys[1];
            return runTimeKey;
        }

        /// <summary>
        /// Stores value in the DI
        /// </summary>
        /// <param name="key">BomItemBrowserId:ValueName 990:bomWizardUseOSFolder</param>
        /// <param name="value">The Value itself, for now all the values are strings</param>
        public void Store(string key, object value)
        {
            // The value is stored as its ToString text, so a null value throws.
            string runTimeKey = BuildSmConfigKey(key);

            (config as IRawConfiguration).SetDynamicValue(
                uri,
                Configuration.DynamicItemsNodeName,
                "runTimeKey",
                "value",
                runTimeKey,
                value.ToString());

        }

        /// <summary>
        /// Allows all buffer at the grid to be persisted at once for increased performance.
        /// </summary>
        /// <remarks>For now, everytime the user changes a value it is stored in DiContainer.
        /// This means many write operations with each time the whole file is written to disk
        /// again.
        /// Now, we will not allow every set value to store the value in DiContainer -
        /// Instead there is public Flush() method any derived class must handle
        /// this way everytime we want we call the Flush() method that stores all the changes
        /// to Di file. </remarks>
        public void Flush()
        {
            // Store only changes the configuration in memory, and this call persists every pending
            // change at once.
            config.SaveChanges();
        }
    }
}
