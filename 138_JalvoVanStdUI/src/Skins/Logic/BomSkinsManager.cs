using DevExpress.LookAndFeel;
using DevExpress.Skins;

namespace JalvoVan.Std.UI.Skins.Logic
{
    /// <summary>
    /// Applies the skin of the BOM tools to all their DevExpress controls: the BOM skin named by the host's
    /// settings (GetCurrentSkinName), with skinned form captions unless the host wants the OS caption.
    /// </summary>
    public abstract class BomSkinsManager
    {
        protected abstract string GetCurrentSkinName();

        protected abstract bool GetUseOSCaption();

        /// <summary>Applies the host's current skin and caption settings.</summary>
        public void ApplyCurrentSkin()
        {
            if (!GetUseOSCaption())
            {
                SkinManager.EnableFormSkins();
            }
            SetSkin(GetCurrentSkinName());
        }

        /// <summary>Changes to a skin; a host's subclass takes the host's names for them.</summary>
        public virtual void ChangeSkin(string skinName)
        {
            SetSkin(skinName);
        }

        private static void SetSkin(string bomSkinName)
        {
            UserLookAndFeel.Default.SetSkinStyle(bomSkinName);
        }
    }
}
