/*
 * Supplies display formats: the unit effectivity pattern comes from a fixed configuration set and
 * key, and the date format is read from the current session preference and rewritten into the
 * casing the UI expects.
 */
using JalvoVan.Std.Common.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.SystemConfiguration.Service.Client;

namespace JalvoVan.Std.Common.JalvoVan
{
    public class JalvoVanFormats : IFormats
    {
        private const string configurationSetUri = "jalvovan.std.configurationManagement.config";
        private const string unitEffectivityPatternKey = "unitEffectivityPattern";

        private readonly IConfiguration configuration;
        private readonly ISmSessionUtil smSessionUtil;

        public JalvoVanFormats(IConfiguration configuration, ISmSessionUtil smSessionUtil)
        {
            this.configuration = configuration;
            this.smSessionUtil = smSessionUtil;
        }

        public string UnitEffectivityPattern
        {
            get
            {
                return configuration[configurationSetUri, unitEffectivityPatternKey].ToString();
            }
        }

        public string DateFormat
        {
            get
            {
                return FixJalvoVanFormat(smSessionUtil.CurrentSessionPreference("CONVERTION FORMATS", "DATE"));
            }
        }

        /// <summary>
        /// Replacement order matters: lowercase m becomes M first, so minutes written as n can then
        /// become m without being turned into months; for example dd/mm/yyyy hh:nn becomes
        /// dd/MM/yyyy HH:mm.
        /// </summary>
        private static string FixJalvoVanFormat(string jalvovanFormat)
        {
            string uiFormat = jalvovanFormat.Replace("m", "M");
            uiFormat = uiFormat.Replace("n", "m");
            uiFormat = uiFormat.Replace("h", "H");
            return uiFormat;
        }
    }
}
