/*
 * Exposes five fixed skin entries, each a two-element string array pairing a display name with its
 * lowercase, dot-terminated prefix.
 */
namespace DevExpress.UserSkins
{
    public class JalvoVanStdUISkins
    {
        public JalvoVanStdUISkins()
        {
        }

        /// <summary>
        /// Every read builds a new array, so a caller changing the result does not affect later
        /// reads.
        /// </summary>
        public string[] SkinInfo1 { get { return new string[] { "LightBlue", @"lightblue." }; } }
        public string[] SkinInfo2 { get { return new string[] { "ST-Classic", @"st-classic." }; } }
        public string[] SkinInfo3 { get { return new string[] { "Silver", @"silver." }; } }
        public string[] SkinInfo4 { get { return new string[] { "Vista", @"vista." }; } }
        public string[] SkinInfo5 { get { return new string[] { "SilverBlue", @"silverblue." }; } }
    }
}
