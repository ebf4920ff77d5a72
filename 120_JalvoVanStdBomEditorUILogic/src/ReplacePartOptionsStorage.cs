/*
 * Saves and loads the selected replace-part option in a persistency store. The option is kept as
 * the enum member's name under one key, built from a section name, a colon and a shared key
 * constant. Restore leaves the options unchanged when the store returns null.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;
using JalvoVan.Std.Bom.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class ReplacePartOptionsStorage : IReplacePartOptionsStorage
    {
        private const char KeySeparator = ':';
        private const string ReplaceOptionsConfigSection = "BomViewReplaceOptions";
        private readonly IPersistencyStore persistencyStore;
        public ReplacePartOptionsStorage(IPersistencyStore persistencyStore)
        {
            this.persistencyStore = persistencyStore;
        }

        public void Store(IReplacePartOptions replacePartOptions)
        {
            persistencyStore.Store(ReplaceOptionsConfigSection + KeySeparator + PersistencyConstants.DefaultReplacePartOptionKey, replacePartOptions.SelectedOption.ToString());
        }

        public void Restore(IReplacePartOptions replacePartOptions)
        {
            object value = persistencyStore.Restore(ReplaceOptionsConfigSection + KeySeparator + PersistencyConstants.DefaultReplacePartOptionKey);
            if (value != null)
            {
                // For example, a stored "ReplaceAllOccurences" parses back to
                // ReplacePartOptionsEnum.ReplaceAllOccurences, while a string that is neither a
                // member name nor a number makes Enum.Parse throw.
                replacePartOptions.SelectedOption = (ReplacePartOptionsEnum)System.Enum.Parse(typeof(ReplacePartOptionsEnum), value.ToString());
            }
        }
    }
}
