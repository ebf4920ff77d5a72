// Replacement for the commercial DevExpress look-and-feel and skin classes (DevExpress.LookAndFeel,
// DevExpress.Skins): keeps the chosen style and skin name and registers skin assemblies such as
// part 061's DevExpress.UserSkins.JalvoVanStdUISkins. Drawing stays the System.Windows.Forms one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, Skin }

    public class UserLookAndFeel
    {
        public static readonly UserLookAndFeel Default = new UserLookAndFeel();
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public string SkinName { get; set; } = Skins.SkinManager.DefaultSkinName;
        /// <summary>The settings in force: the application default unless this one is used.</summary>
        public UserLookAndFeel ActiveLookAndFeel { get { return UseDefaultLookAndFeel && this != Default ? Default : this; } }
        public void SetSkinStyle(string skinName) { SkinName = skinName; Style = LookAndFeelStyle.Skin; UseDefaultLookAndFeel = false; }
    }
}

namespace DevExpress.Skins
{
    using DevExpress.LookAndFeel;

    /// <summary>Frames of a skin element laid side by side in one image.</summary>
    public class SkinImage
    {
        public SkinImage(Image image, int imageCount, Size defaultSize) { Image = image; ImageCount = Math.Max(1, imageCount); this.defaultSize = defaultSize; }
        readonly Size defaultSize;
        public Image Image { get; private set; }
        public int ImageCount { get; private set; }
        public Rectangle GetImageBounds(int index)
        {
            if (Image == null) return new Rectangle(index * defaultSize.Width, 0, defaultSize.Width, defaultSize.Height);
            int w = Image.Width / ImageCount;
            return new Rectangle(index * w, 0, w, Image.Height);
        }
    }

    public class SkinElement
    {
        public SkinElement(string name, SkinImage image) { Name = name; Image = image; }
        public string Name { get; private set; }
        public SkinImage Image { get; private set; }
    }

    public class SkinElementInfo
    {
        public SkinElementInfo(SkinElement element, Rectangle bounds) { Element = element; Bounds = bounds; }
        public SkinElement Element { get; private set; }
        public Rectangle Bounds { get; set; }
    }

    /// <summary>A named skin; elements are read from "&lt;prefix&gt;&lt;element&gt;.png" resources of its assembly, else a plain default.</summary>
    public class Skin
    {
        readonly Dictionary<string, SkinElement> elements = new Dictionary<string, SkinElement>(StringComparer.OrdinalIgnoreCase);
        public Skin(string name, Assembly assembly, string resourcePrefix) { Name = name; Assembly = assembly; ResourcePrefix = resourcePrefix; }
        public string Name { get; private set; }
        public Assembly Assembly { get; private set; }
        public string ResourcePrefix { get; private set; }
        public SkinElement this[string elementName]
        {
            get
            {
                SkinElement element;
                // An element the skin does not have still gives an element here: one with no
                // image, whose frames are 16 by 4. DevExpress gives null for an element the skin
                // lacks.
                if (!elements.TryGetValue(elementName, out element))
                {
                    Image image = null;
                    var stream = Assembly == null ? null : Assembly.GetManifestResourceStream(ResourcePrefix + elementName.ToLowerInvariant() + ".png");
                    if (stream != null) image = Image.FromStream(stream);
                    elements[elementName] = element = new SkinElement(elementName, new SkinImage(image, 1, new Size(16, 4)));
                }
                return element;
            }
        }
    }

    public class SkinManager
    {
        public const string DefaultSkinName = "Default";
        public static readonly SkinManager Default = new SkinManager();
        static bool formSkinsEnabled;
        readonly Dictionary<string, Skin> skins = new Dictionary<string, Skin>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// This stub only records the flag that AllowFormSkins reads back. In DevExpress, this call
        /// also makes skinned forms paint their title bars and borders with the skin; nothing here
        /// does that.
        /// </summary>
        public static void EnableFormSkins() { formSkinsEnabled = true; }
        public static bool AllowFormSkins { get { return formSkinsEnabled; } }
        public ICollection<Skin> Skins { get { return skins.Values; } }

        /// <summary>
        /// Registers every skin a skin assembly describes: each public class of namespace
        /// DevExpress.UserSkins exposes SkinInfoN properties holding { skin name, resource prefix }.
        /// </summary>
        public void RegisterAssembly(Assembly assembly)
        {
            foreach (Type type in assembly.GetExportedTypes())
            {
                if (type.Namespace != "DevExpress.UserSkins" || type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) continue;
                object info = Activator.CreateInstance(type);
                foreach (PropertyInfo p in type.GetProperties())
                {
                    if (!p.Name.StartsWith("SkinInfo") || p.PropertyType != typeof(string[])) continue;
                    var pair = (string[])p.GetValue(info, null);
                    if (pair != null && pair.Length >= 2) skins[pair[0]] = new Skin(pair[0], assembly, pair[1]);
                }
            }
        }

        public Skin GetSkin(string name)
        {
            Skin skin;
            if (name == null || !skins.TryGetValue(name, out skin)) skins[name ?? DefaultSkinName] = skin = new Skin(name ?? DefaultSkinName, null, null);
            return skin;
        }
    }

    public static class EditorsSkins
    {
        public const string SkinTrackBarTrack = "TrackBarTrack";
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) { return SkinManager.Default.GetSkin(lookAndFeel.ActiveLookAndFeel.SkinName); }
    }
}
