/*
 * Supplies the text that DevExpress editors display by routing each known StringId to the injected
 * translator. GetLocalizedString maps an id to the BomMessage member of the same name, so
 * translating another id means adding both a case and a matching BomMessage member. When the id
 * has no case, is None, translates to an empty string, or the translator throws, the base
 * Localizer's built-in string is returned instead. One translator, given at construction, serves
 * every lookup, and the mask-validation prompt is the only entry built from several translations.
 */
using DevExpress.XtraEditors.Controls;
using JalvoVan.Std.Bom.Exceptions;
using JalvoVan.Std.Bom.Interfaces;

namespace Jalvovan.Std.Bom.UI
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Excluded from COM visibility, so COM clients cannot see or create this type even if other
    /// types in the assembly are exposed.
    /// </summary>
    [ComVisible(false)]
    public class BOMLocalizer : Localizer
    {        
        /// <summary>
        /// Shared by every call to GetLocalizedString. The constructor does not check it; with a
        /// null translator each Translate call throws, the catch absorbs it, and every id falls
        /// back to the base string.
        /// </summary>
        private readonly IBomNlsErrorsTranslator nlsTranslator;

        /// <summary>
        /// Nothing is translated here; each lookup happens later, on its own GetLocalizedString
        /// call.
        /// </summary>
        public BOMLocalizer(IBomNlsErrorsTranslator nlsTranslator)
        {
            this.nlsTranslator = nlsTranslator;
        }

        /// <summary>
        /// The switch runs at most one case, that case stores the translator's answer in result,
        /// and a final check replaces an empty result with the base Localizer's text, so the caller
        /// gets a DevExpress default rather than a blank when no translation is available.
        /// </summary>
        public override string GetLocalizedString(StringId id)
        {
            // Empty doubles as the nothing-found marker read by the fallback test after the
            // switch; ids with no case leave it untouched.
            string result = string.Empty;
            // The guard covers every case, so a failure inside Translate leaves result empty,
            // because the assignment never completed.
            try
            {
                switch (id)
                {
                    // None is set to empty explicitly, but the fallback below still hands it to
                    // the base localizer.
                    case StringId.None:
                        result = string.Empty;
                        break;
                    // From here each case is a one-to-one lookup of the BomMessage member sharing
                    // the StringId's name; the order of the cases has no effect on which one runs.
                    case StringId.CaptionError:
                        result = nlsTranslator.Translate(BomMessage.CaptionError);
                        break;
                    case StringId.InvalidValueText:
                        result = nlsTranslator.Translate(BomMessage.InvalidValueText);
                        break;
                    // The three check-state texts are translated independently, so a missing
                    // translation for one falls back only for that one.
                    case StringId.CheckChecked:
                        result = nlsTranslator.Translate(BomMessage.CheckChecked);
                        break;
                    case StringId.CheckUnchecked:
                        result = nlsTranslator.Translate(BomMessage.CheckUnchecked);
                        break;
                    case StringId.CheckIndeterminate:
                        result = nlsTranslator.Translate(BomMessage.CheckIndeterminate);
                        break;
                    // A blank translation for either date editor button reverts just that button's
                    // text to the DevExpress default.
                    case StringId.DateEditToday:
                        result = nlsTranslator.Translate(BomMessage.DateEditToday);
                        break;
                    case StringId.DateEditClear:
                        result = nlsTranslator.Translate(BomMessage.DateEditClear);
                        break;
                    // These OK and Cancel ids are separate from the XtraMessageBox button ids
                    // further down, so both pairs need their own translations.
                    case StringId.OK:
                        result = nlsTranslator.Translate(BomMessage.OK);
                        break;
                    case StringId.Cancel:
                        result = nlsTranslator.Translate(BomMessage.Cancel);
                        break;
                    // Navigator hints are nine separate ids, one per navigator button; each
                    // request costs a single Translate call, and nothing is cached between calls.
                    case StringId.NavigatorFirstButtonHint:
                        result = nlsTranslator.Translate(BomMessage.NavigatorFirstButtonHint);
                        break;
                    case StringId.NavigatorPreviousButtonHint:
                        result = nlsTranslator.Translate(BomMessage.NavigatorPreviousButtonHint);
                        break;
                    case StringId.NavigatorPreviousPageButtonHint:
                        result = nlsTranslator.Translate(BomMessage.NavigatorPreviousPageButtonHint);
                        break;
                    case StringId.NavigatorNextButtonHint:
                        result = nlsTranslator.Translate(BomMessage.NavigatorNextButtonHint);
                        break;
                    case StringId.NavigatorNextPageButtonHint:
                        result = nlsTranslator.Translate(BomMessage.NavigatorNextPageButtonHint);
                        break;
                    case StringId.NavigatorLastButtonHint:
                        result = nlsTranslator.Translate(BomMessage.NavigatorLastButtonHint);
                        break;
                    case StringId.NavigatorAppendButtonHint:
                        result = nlsTranslator.Translate(BomMessage.NavigatorAppendButtonHint);
                        break;
                    case StringId.NavigatorRemoveButtonHint:
                        result = nlsTranslator.Translate(BomMessage.NavigatorRemoveButtonHint);
                        break;
                    case StringId.NavigatorEditButtonHint:
                        result = nlsTranslator.Translate(BomMessage.NavigatorEditButtonHint);
                        break;
                    case StringId.NavigatorEndEditButtonHint:
                        result = nlsTranslator.Translate(BomMessage.NavigatorEndEditButtonHint);
                        break;
                    case StringId.NavigatorCancelEditButtonHint:
                        result = nlsTranslator.Translate(BomMessage.NavigatorCancelEditButtonHint);
                        break;
                    // Picture editor menu commands and file dialog texts; the open-file error
                    // message and its caption are separate ids, translated separately.
                    case StringId.PictureEditMenuCut:
                        result = nlsTranslator.Translate(BomMessage.PictureEditMenuCut);
                        break;
                    case StringId.PictureEditMenuCopy:
                        result = nlsTranslator.Translate(BomMessage.PictureEditMenuCopy);
                        break;
                    case StringId.PictureEditMenuPaste:
                        result = nlsTranslator.Translate(BomMessage.PictureEditMenuPaste);
                        break;
                    case StringId.PictureEditMenuDelete:
                        result = nlsTranslator.Translate(BomMessage.PictureEditMenuDelete);
                        break;
                    case StringId.PictureEditMenuLoad:
                        result = nlsTranslator.Translate(BomMessage.PictureEditMenuLoad);
                        break;
                    case StringId.PictureEditMenuSave:
                        result = nlsTranslator.Translate(BomMessage.PictureEditMenuSave);
                        break;
                    case StringId.PictureEditOpenFileTitle:
                        result = nlsTranslator.Translate(BomMessage.PictureEditOpenFileTitle);
                        break;
                    case StringId.PictureEditSaveFileTitle:
                        result = nlsTranslator.Translate(BomMessage.PictureEditSaveFileTitle);
                        break;
                    case StringId.PictureEditOpenFileError:
                        result = nlsTranslator.Translate(BomMessage.PictureEditOpenFileError);
                        break;
                    case StringId.PictureEditOpenFileErrorCaption:
                        result = nlsTranslator.Translate(BomMessage.PictureEditOpenFileErrorCaption);
                        break;
                    case StringId.LookUpEditValueIsNull:
                        result = nlsTranslator.Translate(BomMessage.LookUpEditValueIsNull);
                        break;
                    case StringId.LookUpInvalidEditValueType:
                        result = nlsTranslator.Translate(BomMessage.LookUpInvalidEditValueType);
                        break;
                    case StringId.LookUpColumnDefaultName:
                        result = nlsTranslator.Translate(BomMessage.LookUpColumnDefaultName);
                        break;
                    case StringId.MaskBoxValidateError:
                        // Builds a four-part prompt: the error text, a blank line, then the Yes,
                        // No and Cancel lines, each ending in CRLF. With translations E, Y, N and
                        // C the result is E\r\n\r\nY\r\nN\r\nC\r\n. Because the separators are
                        // always added, this result is never empty and never falls back, even when
                        // all four translations are empty; only an exception from one of the four
                        // calls leaves it empty and sends this id to the base text.
                        result = nlsTranslator.Translate(BomMessage.MaskBoxValidateError) + "\r\n\r\n" +
                                 nlsTranslator.Translate(BomMessage.MaskBoxValidateErrorYes) + "\r\n" +
                                 nlsTranslator.Translate(BomMessage.MaskBoxValidateErrorNo) + "\r\n" +
                                 nlsTranslator.Translate(BomMessage.MaskBoxValidateErrorCancel) + "\r\n";
                        break;
                    // These remaining editor messages also come back as the base text when their
                    // translation is empty.
                    case StringId.UnknownPictureFormat:
                        result = nlsTranslator.Translate(BomMessage.UnknownPictureFormat);
                        break;
                    case StringId.DataEmpty:
                        result = nlsTranslator.Translate(BomMessage.DataEmpty);
                        break;
                    case StringId.NotValidArrayLength:
                        result = nlsTranslator.Translate(BomMessage.NotValidArrayLength);
                        break;
                    case StringId.ImagePopupEmpty:
                        result = nlsTranslator.Translate(BomMessage.ImagePopupEmpty);
                        break;
                    case StringId.ImagePopupPicture:
                        result = nlsTranslator.Translate(BomMessage.ImagePopupPicture);
                        break;
                    case StringId.ColorTabCustom:
                        result = nlsTranslator.Translate(BomMessage.ColorTabCustom);
                        break;
                    case StringId.ColorTabWeb:
                        result = nlsTranslator.Translate(BomMessage.ColorTabWeb);
                        break;
                    case StringId.ColorTabSystem:
                        result = nlsTranslator.Translate(BomMessage.ColorTabSystem);
                        break;
                    case StringId.TabHeaderButtonPrev:
                        result = nlsTranslator.Translate(BomMessage.TabHeaderButtonPrev);
                        break;
                    case StringId.TabHeaderButtonNext:
                        result = nlsTranslator.Translate(BomMessage.TabHeaderButtonNext);
                        break;
                    case StringId.TabHeaderButtonClose:
                        result = nlsTranslator.Translate(BomMessage.TabHeaderButtonClose);
                        break;
                    // Seven message box button ids mapped to seven BomMessage members, independent
                    // of the OK and Cancel ids above.
                    case StringId.XtraMessageBoxOkButtonText:
                        result = nlsTranslator.Translate(BomMessage.XtraMessageBoxOkButtonText);
                        break;
                    case StringId.XtraMessageBoxCancelButtonText:
                        result = nlsTranslator.Translate(BomMessage.XtraMessageBoxCancelButtonText);
                        break;
                    case StringId.XtraMessageBoxYesButtonText:
                        result = nlsTranslator.Translate(BomMessage.XtraMessageBoxYesButtonText);
                        break;
                    case StringId.XtraMessageBoxNoButtonText:
                        result = nlsTranslator.Translate(BomMessage.XtraMessageBoxNoButtonText);
                        break;
                    case StringId.XtraMessageBoxAbortButtonText:
                        result = nlsTranslator.Translate(BomMessage.XtraMessageBoxAbortButtonText);
                        break;
                    case StringId.XtraMessageBoxRetryButtonText:
                        result = nlsTranslator.Translate(BomMessage.XtraMessageBoxRetryButtonText);
                        break;
                    case StringId.XtraMessageBoxIgnoreButtonText:
                        result = nlsTranslator.Translate(BomMessage.XtraMessageBoxIgnoreButtonText);
                        break;
                    // Text editor context menu items are the last ids handled; any StringId not
                    // listed in the switch skips every case and gets its base text.
                    case StringId.TextEditMenuUndo:
                        result = nlsTranslator.Translate(BomMessage.TextEditMenuUndo);
                        break;
                    case StringId.TextEditMenuCut:
                        result = nlsTranslator.Translate(BomMessage.TextEditMenuCut);
                        break;
                    case StringId.TextEditMenuCopy:
                        result = nlsTranslator.Translate(BomMessage.TextEditMenuCopy);
                        break;
                    case StringId.TextEditMenuPaste:
                        result = nlsTranslator.Translate(BomMessage.TextEditMenuPaste);
                        break;
                    case StringId.TextEditMenuDelete:
                        result = nlsTranslator.Translate(BomMessage.TextEditMenuDelete);
                        break;
                    case StringId.TextEditMenuSelectAll:
                        result = nlsTranslator.Translate(BomMessage.TextEditMenuSelectAll);
                        break;
                }
            }catch(Exception)
            {
                
            }
            // Falls back when result is still empty: an unhandled id, None, an empty translation,
            // or an exception from Translate. The base call is outside the try, so an exception
            // from it reaches the caller.
            if (result == string.Empty)
                result = base.GetLocalizedString(id);
            
            return result;
        }

    }
}
