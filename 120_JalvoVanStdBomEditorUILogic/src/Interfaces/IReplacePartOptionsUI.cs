/*
 * Replace part options UI contract. The logic selects either of the two choices and refreshes the
 * default from a selected option and a string. It also sets a description text for each choice.
 * The UI reports each choice and each set-default request as events.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
    /// <summary>
    /// Summary description for IReplacePartOptionsUI.
    /// </summary>
    public interface IReplacePartOptionsUI
    {
        #region Methods

        void SelectReplaceSelectedLinkOnly();
        void SelectReplaceAllOccurrences();

        void RefreshDefault(ReplacePartOptionsEnum selectedOption, string defaultString);
        void SetRadReplaceSelectedOccurrenceDescription(string translation);
        void SetRadReplaceAllOccurrencesDescription(string translation);
        #endregion Methods

        #region Events

        event ReplaceSelectedLinkOnlyEventHandler OnReplaceSelectedLinkOnlyChosen;
        event ReplaceAllOccurrencesEventHandler OnReplaceAllOccurrencesChosen;
        event SetDefaultRequestEventHandler OnSetDefaultRequest;
        #endregion Events
    }
}
