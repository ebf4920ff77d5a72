/*
 * Maps "name:suffix" keys onto dynamic items under one fixed configuration uri and reads or writes
 * their values through IRawConfiguration. Writes stay pending until Flush calls SaveChanges.
 * ReadConfigKey instead reads a plain key from the same uri at the Common override level. The
 * injected IConfiguration must also implement IRawConfiguration, otherwise each cast throws
 * InvalidCastException.
 */
using System;
using System.Text.RegularExpressions;
using JalvoVan.Std.Bom.Interfaces;
using JalvoVan.Std.SystemConfiguration.Service;
using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class SmConfigStore : IPersistencyStore, IBufferStore
    {
        private readonly IConfiguration config;
        private const String uri = "jalvovan.std.legacyPreferences.config";
        private static readonly Regex notAlphaNumericRegex = new Regex("[^A-Za-z0-9 ]", RegexOptions.Compiled);

        public SmConfigStore(IConfiguration config)
        {
            this.config = config;
        }

        #region IPersistencyStore Members

        public object Restore (string key)
        {	
            string config_key = BuildSmConfigKey(key);
            return ((IRawConfiguration)config).GetDynamicValue(uri, Configuration.DynamicItemsNodeName, "runTimeKey", config_key, "value");		
        }

        /// <summary>
        /// Upper-cases the key first, then turns every character that is not an ASCII letter, digit
        /// or space into an underscore, so "my-key.x" becomes "MY_KEY_X".
        /// </summary>
        private static String FixKeyName(String Key)
        {
            string sKeyUpper = Key.ToUpper();
            return notAlphaNumericRegex.Replace(sKeyUpper, "_");
        }

        /// <summary>
        /// Only the part before the first colon is normalised, so "Grid-View:width" gives
        /// "GRID_VIEW.width". Parts after a second colon are dropped, and a key with no colon
        /// throws IndexOutOfRangeException.
        /// </summary>
        private static String BuildSmConfigKey(string key)
        {
            String [] key_parts = key.Split(':');
            return (FixKeyName(key_parts[0]) + "." + key_parts[1]);
        }

        public void Store(String key, Object value)
        {
            // A null value throws NullReferenceException at value.ToString(), and the stored value
            // is always the string form.
            String config_key = BuildSmConfigKey(key);
            ((IRawConfiguration)config).SetDynamicValue(uri, Configuration.DynamicItemsNodeName, "runTimeKey", "value", config_key, value.ToString());
        }

        public void Flush() {
            config.SaveChanges();
        }

        #endregion

        #region IBufferStore Members

        public object ReadConfigKey(String key) {
            return ((IRawConfiguration)config).GetDataByMaxLevel(uri, key, ConfigurationOverrideLevel.Common);
        }

        #endregion
    }
}
