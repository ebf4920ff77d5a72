/*
 * Wraps an image file path as a lazily loaded icon whose identity is its path.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.JalvoVan
{
    public class JalvoVanIcon : IIcon
    {
        private readonly string iconName;
        private Bitmap bitmap;

        public JalvoVanIcon(string iconName)
        {
            this.iconName = iconName;
        }
        #region IIcon Members

        public Image Icon
        {
            get
            {
                // The file is read on first access, so a bad path fails here rather than in the
                // constructor, and the same Bitmap is returned afterwards.
                if (bitmap == null)
                {
                    bitmap = new Bitmap(iconName);
                    // Only images that are not .ico files are made transparent.
                    if (bitmap.RawFormat.Guid != ImageFormat.Icon.Guid)
                    {
                        bitmap.MakeTransparent();
                    }
                }
                return bitmap;
            }
        }

        public string IconName
        {
            get { return this.iconName; }
        }

        #endregion

        public override bool Equals(object obj)
        {
            if (!(obj is JalvoVanIcon))
            {
                return false;
            }
            JalvoVanIcon other = (JalvoVanIcon)obj;
            // Null names count as empty, so two icons with null names are equal and GetHashCode
            // gives both the empty string's hash.
            string thisIconName = IconName == null ? string.Empty : IconName;
            string otherIconName = other.IconName == null ? string.Empty : other.IconName;
            return (thisIconName.Equals(otherIconName));
        }

        public override int GetHashCode()
        {
            if (IconName == null)
            {
                return (string.Empty).GetHashCode();
            }
            else
            {
                return IconName.GetHashCode();
            }
        }
    }
}
