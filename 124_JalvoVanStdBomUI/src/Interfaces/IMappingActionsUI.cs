namespace JalvoVan.Std.Bom.UI.Interfaces
{
    /// <summary>
    /// Carries only the ID of the chosen action, not its definition.
    /// </summary>
    public delegate void MappingActionSelected(string actionID);  

    public interface IMappingActionsUI
    {
        /// <summary>
        /// Triggered when an action will be selected by the user
        /// </summary>
        event MappingActionSelected onMappingActionSelected;
    }
}
