/*
 * Maps the theme stored in the session's user configuration to a BOM skin name and reads the
 * OS-caption preference for the base BomSkinsManager. Names coming from the session, whether read
 * from configuration or passed to ChangeSkin, go through ConvertSkinName. Dispose releases the COM
 * session, after which the configuration-reading methods can no longer be used.
 */
using System;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.UI.Skins.Logic;
using System.Runtime.InteropServices;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanBOMSkinsManager : BomSkinsManager
    {
        private const string editorSkinNameKey = "$User\\Appearance\\DefaultTheme";
        private const string useOSCaptionKey = "$Local\\GeneralPreferences\\FormOSCaption";
        private ISmSession smSession;

        public JalvoVanBOMSkinsManager(ISmSession smSession)
        {
            this.smSession = smSession;
        }

        protected override string GetCurrentSkinName()
        {
            object themeSetting = smSession.Config.get_Value(editorSkinNameKey);
            // A missing setting becomes 'default', which ConvertSkinName turns into ST-Classic; a
            // non-string value throws on the cast.
            string typeString = themeSetting == null ? "default" : (string)themeSetting;
            return ConvertSkinName(typeString);
        }

        private static string ConvertSkinName(string jalvovanSkinName)
        {
            string result;
            // Matching ignores case, so 'Light-Blue' gives LightBlue; any unknown name gives
            // ST-Classic.
            switch (jalvovanSkinName.ToLower())
            {
                case "st-classic":
                    result = "ST-Classic";
                    break;
                case "light-blue":
                    result = "LightBlue";
                    break;
                case "silver":
                    result = "Silver";
                    break;
                case "silver-blue":
                    result = "SilverBlue";
                    break;
                case "vista":
                    result = "Vista";
                    break;
                default:
                    result = "ST-Classic";
                    break;
            }
            return result;
        }

        protected override bool GetUseOSCaption()
        {
            // Only the exact value "YES" turns on the OS caption; a missing value turns it off.
            return object.Equals(smSession.Config.get_Value(useOSCaptionKey), "YES");
        }

        public override void ChangeSkin(string jalvovanSkinName)
        {
            string bomSkinName = ConvertSkinName(jalvovanSkinName);
            base.ChangeSkin(bomSkinName);
        }

        public void Dispose()
        {
            // Releases the runtime callable wrapper; nulling the field makes later use fail with a
            // NullReferenceException rather than touch a released COM object.
            Marshal.ReleaseComObject(smSession);
            smSession = null;
        }
    }
}
