/*
 * Three separator signatures: a pre-change notice with event args, a change at one index with its
 * new value, and a parameterless bulk notice.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    public delegate void SeparatorChange(ChangingValueEventArgs e);
    public delegate void SeparatorChanged(int separatorIndex, string newValue);
    public delegate void SeparatorsChanged();
    
}
