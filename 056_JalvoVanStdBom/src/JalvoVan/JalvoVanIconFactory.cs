/*
 * Builds icons for node classes and node states from names supplied by the session, resolved
 * against the icons directory read from the session configuration at construction. Each method
 * returns a JalvoVanIcon only when the combined path exists on disk, and a NullIcon otherwise.
 */
using System.IO;
using JalvoVan.Std.Interop.JalvoVan.SmUtil;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.UI.Logic;
using JalvoVan.Std.Data.JalvoVan;
using JalvoVan.Std.Data.JalvoVan.Interfaces;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanIconFactory : IIconFactory
    {
        private string iconsLocation;
        private ISmSessionUtil sessionUtil;

        public JalvoVanIconFactory(ISmSession smSession)
        {
            sessionUtil = (ISmSessionUtil)smSession.GetService("SmUtil.SmSessionUtil");
            // The directory is read once, so later configuration changes are not seen by this
            // factory.
            iconsLocation = smSession.Config.get_Value(@"$LOCAL\Directory Structure\ICONS_DIR");
        }

        protected string IconsLocation
        {
            get { return iconsLocation; }
        }

        #region IIconFactory Members

        public IIcon GetClassIcon(INodeType nodeType)
        {
            IJalvoVanNodeType classNodeType = (IJalvoVanNodeType)nodeType;
            string linkIconName;
            string nodeIconName;
            string unknownIconName;
            // Of the three names the class reports, only the link icon name is used.
            classNodeType.SmClass.GetIcons(out linkIconName, out nodeIconName, out unknownIconName);
            if (linkIconName != null)
            {
                string iconFullName = Path.Combine(iconsLocation, linkIconName);
                if (FileExists(iconFullName))
                {
                    return new JalvoVanIcon(iconFullName);
                }
            }
            return new NullIcon();
        }

        protected bool FileExists(string iconName)
        {
            return File.Exists(iconName);
        }

        public IIcon GetStateIcon(INode node)
        {
            IJalvoVanNode jalvoVanNode = (IJalvoVanNode)node;
            ISmObject smObject = jalvoVanNode.SmObject;
            // When the class defines REVISION_STG but the object was loaded without it, a clone
            // gets the attribute and retrieves it, so the state lookup sees that value while the
            // node's own object is left unchanged.
            if (smObject.SmClass.AttributeExists("REVISION_STG"))
            {
                if (smObject.Attributes.ItemByName("REVISION_STG") == null)
                {
                    smObject = smObject.Clone();
                    smObject.AddAttributes("REVISION_STG");
                    smObject.RetrieveAttributes();
                }
            }

            string jalvovanStateIconName = sessionUtil.GetObjectStateIcon((ISmObject)smObject);
            if (jalvovanStateIconName != null)
            {
                jalvovanStateIconName = Path.Combine(iconsLocation, jalvovanStateIconName);
                if (FileExists(jalvovanStateIconName))
                {
                    return new JalvoVanIcon(jalvovanStateIconName);
                }
            }
            return new NullIcon();
        }


        #endregion
    }
}
