/*
 * Saves and restores a BOM column's visibility and width in a persistency store, under keys built
 * from a prefix, the attribute's id and the setting name. Store writes both values as text;
 * Restore reads each one back and replaces the attribute's value only when that text parses.
 */
using global::JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using global::JalvoVan.Std.Bom.Interfaces;
using global::JalvoVan.Std.Bom.UI.Logic;
using global::JalvoVan.Std.Bom.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    /// <summary>
    /// Keeps a column's layout in the persistency store under "prefix:id.Visible" and "prefix:id.Width" (the store's
    /// "section:key" form, as the other BOM preferences);
    /// a value never stored leaves the column as it is.
    /// </summary>
    public class DisplayAttributeStorage : IDisplayAttributeStorage
    {
        private const string Separator = ".";
        private const char SectionSeparator = ':';

        private static string Key(string keyPrefix, IDisplayAttributeDefinition attribute, string setting)
        {
            // For example, prefix "tree", id "Qty" and setting "Width" give the key
            // "tree:Qty.Width".
            return keyPrefix + SectionSeparator + attribute.Id + Separator + setting;
        }

        public void Store(IPersistencyStore store, string keyPrefix, IDisplayAttributeDefinition attribute)
        {
            // bool.ToString writes "True" or "False", which bool.TryParse in Restore reads back.
            store.Store(Key(keyPrefix, attribute, "Visible"), attribute.Visibility.Visible.ToString());
            // Width.Null is written as "-1" and is restored as a new Width of -1.
            store.Store(Key(keyPrefix, attribute, "Width"), attribute.Width.Value.ToString());
        }

        public void Restore(IPersistencyStore store, string keyPrefix, IDisplayAttributeDefinition attribute)
        {
            bool visible;
            object value = store.Restore(Key(keyPrefix, attribute, "Visible"));
            // Text that bool.TryParse rejects also leaves the current Visibility in place.
            if (value != null && bool.TryParse(value.ToString(), out visible))
                attribute.Visibility = new Visibility(visible);
            int width;
            value = store.Restore(Key(keyPrefix, attribute, "Width"));
            if (value != null && int.TryParse(value.ToString(), out width))
                attribute.Width = new Width(width);
        }
    }
}
