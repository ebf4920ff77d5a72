/*
 * Binds an options control to an IReplacePartOptions object. SetOptions selects the radio choice
 * matching the object's option, and the control's choice events write the picked option back into
 * that object. SetDefault passes the static description texts to the control and has it mark the
 * current option with the default label, both on SetOptions and on the control's set-default
 * request. The handlers use the object given to SetOptions, so it must be called before the
 * control raises any of these events.
 */
using JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces;

namespace JalvoVan.Std.Bom.Editor.UI.Logic
{
    public class ReplacePartOptionsUILogic : IReplacePartOptionsUILogic
    {
        /// <summary>
        /// This label goes to RefreshDefault together with the current option; being static, a
        /// change to it affects every instance.
        /// </summary>
        public static string DefaultOptionString = "(Default)";
        private readonly IReplacePartOptionsUI replacePartOptionsUI;
        private IReplacePartOptions replacePartOptions;
        /// <summary>
        /// Shared by every instance and passed through to the control unchanged by SetDefault, so
        /// they need to be assigned before SetOptions if the control is to get non-null text.
        /// </summary>
        public static string radReplaceSelectedOccurrenceTranslation;
        public static string radReplaceAllOccurrencesTranslation;

        public ReplacePartOptionsUILogic(IReplacePartOptionsUI replacePartOptionsUI)
        {
            this.replacePartOptionsUI = replacePartOptionsUI;
            this.replacePartOptionsUI.OnReplaceSelectedLinkOnlyChosen += replacePartOptionsUI_OnReplaceSelectedLinkOnlyChosen;
            this.replacePartOptionsUI.OnReplaceAllOccurrencesChosen += replacePartOptionsUI_OnReplaceAllOccurrencesChosen;
            this.replacePartOptionsUI.OnSetDefaultRequest += replacePartOptionsUI_OnSetDefaultRequest;
        }

        public void SetOptions(IReplacePartOptions options)
        {
            replacePartOptions = options;
            // An option outside these two cases leaves the radio selection as it is, but
            // SetDefault still runs.
            switch (replacePartOptions.SelectedOption)
            {
                case ReplacePartOptionsEnum.ReplaceSelectedLinkOnly:
                    replacePartOptionsUI.SelectReplaceSelectedLinkOnly();
                    break;
                case ReplacePartOptionsEnum.ReplaceAllOccurences:
                    replacePartOptionsUI.SelectReplaceAllOccurrences();
                    break;
            }
            SetDefault();
        }

        /// <summary>
        /// The choice handlers write directly into the object passed to SetOptions, so its holder
        /// sees the change without any apply step here.
        /// </summary>
        void replacePartOptionsUI_OnReplaceSelectedLinkOnlyChosen()
        {
            replacePartOptions.SelectedOption = ReplacePartOptionsEnum.ReplaceSelectedLinkOnly;
        }

        void replacePartOptionsUI_OnReplaceAllOccurrencesChosen()
        {
            replacePartOptions.SelectedOption = ReplacePartOptionsEnum.ReplaceAllOccurences;
        }
        
        void replacePartOptionsUI_OnSetDefaultRequest()
        {
            SetDefault();
        }

        void SetDefault()
        {
            replacePartOptionsUI.SetRadReplaceAllOccurrencesDescription(radReplaceAllOccurrencesTranslation);
            replacePartOptionsUI.SetRadReplaceSelectedOccurrenceDescription(radReplaceSelectedOccurrenceTranslation);
            // The current selection, not a stored value, is passed here, so a set-default request
            // marks whichever option is selected at that moment.
            replacePartOptionsUI.RefreshDefault(replacePartOptions.SelectedOption, DefaultOptionString);
        }
    }
}
