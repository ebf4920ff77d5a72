/*
 * Exposes read-only static string properties whose text is loaded lazily through
 * NlsUtils.GetCaption. Every getter follows one pattern: if its private static backing field is
 * null, it calls GetCaption with a lookup key and an English text, stores the result and returns
 * the field. No code resets the fields, so after the first non-null result a property keeps that
 * value for the rest of the process. Several texts carry a {0} placeholder, and the caller must
 * fill it with string.Format.
 */
namespace JalvoVan.Std.Application.UnifiedFormDesigner.GUI
{
    #region Usings

    using JalvoVan.Std.Application.UnifiedFormDesigner.Logic;

    #endregion

    /// <summary>
    /// This class represents a helper class to return
    /// strings from NLS System
    /// </summary>
    public static class Messages
    {
        /// <summary>
        /// Backing fields for the properties below, one per property. Null means the text has not
        /// been fetched yet.
        /// </summary>
        private static string m_Open;
        private static string m_Save;
        private static string m_SaveAs;
        private static string m_Export;
        private static string m_Import;
        private static string m_AttachToClass;
        private static string m_RevertConfirm;
        private static string m_ApplicationTitle;
        /// <summary>
        /// Caches a composite format string. The cached value still holds its {0} placeholder, not
        /// a formatted message.
        /// </summary>
        private static string m_ProfileCardDoesntExist;
        private static string m_ProfileCardDoesntExistCaption;
        private static string m_MaxTabsMessage;
        private static string m_NoColumnSelected;
        private static string m_NoRowSelected;
        private static string m_InvalidNumberInPrompt;
        private static string m_InvalidNumberInPromptCaption;
        private static string m_SaveFailed;
        private static string m_SaveFailedCaption;
        private static string m_SavePrompt;
        private static string m_SavePromptCaption;
        private static string m_SelectClass;
        private static string m_SelectClasses;
        private static string m_NoClassesSelected;
        private static string m_ClassPickerExportInfo;
        private static string m_InvalidProfileCardXml;
        private static string m_ProfileCardFailedToLoad;
        private static string m_ExportSucceeded;
        private static string m_ImportSucceeded;
        private static string m_ExportFailed;
        private static string m_ImportFailed;
        /// <summary>
        /// Backs the NoMatchingClassesForImport property, even though its name differs from both
        /// that property and its lookup key. Keep all three aligned when renaming.
        /// </summary>
        private static string m_ExportImportNoClassesFoundToImport;
        private static string m_ExportImportXmlValidationFailedMessage;
        private static string m_ExportImportValidationFailedCaption;
        private static string m_ExportImportFileErrorCaption;
        private static string m_PromptForLabelSizeFix;
        private static string m_SelectionMustBeRectangle;
        private static string m_LessThanTwoCellsSelected;
        private static string m_InvalidControlCountInCells;
        private static string m_NoControlsSelected;
        private static string m_NoMergesFound;
        private static string m_OverwriteExistingClassesOnImport;
        private static string m_TextNotFound;
        private static string m_FilePreviouslyImported;
        private static string m_LoadingClasses;
        private static string m_Idle;

        /// <summary>
        /// Menu-style caption. Its key uses the "MNI...Caption" form shared by Save, SaveAs, Import
        /// and Export, while most other keys below are the bare property name.
        /// </summary>
        public static string Open
        {
            get
            {
                // A null result from GetCaption leaves the field null, so the lookup is repeated
                // on the next access instead of being cached.
                if (m_Open == null)
                {
                    m_Open = NlsUtils.GetCaption("MNIOPEN.Caption", "Open");
                }

                // Returns the cached text. Later reads do not call NlsUtils again.
                return m_Open;
            }
        }

        public static string Save
        {
            get
            {
                if (m_Save == null)
                {
                    m_Save = NlsUtils.GetCaption("MNISAVE.Caption", "Save");
                }

                return m_Save;
            }
        }

        /// <summary>
        /// The key is MNISAVEAS.Caption, separate from Save's MNISAVE.Caption, so the two captions
        /// can be translated independently.
        /// </summary>
        public static string SaveAs
        {
            get
            {
                if (m_SaveAs == null)
                {
                    m_SaveAs = NlsUtils.GetCaption("MNISAVEAS.Caption", "Save As");
                }

                return m_SaveAs;
            }
        }

        public static string Import
        {
            get
            {
                if (m_Import == null)
                {
                    m_Import = NlsUtils.GetCaption("MNIIMPORT.Caption", "Import");
                }

                return m_Import;
            }
        }

        /// <summary>
        /// Unlike the menu captions above, the key has no ".Caption" suffix. The English text ends
        /// with an ellipsis.
        /// </summary>
        public static string AttachToClass
        {
            get
            {
                if (m_AttachToClass == null)
                {
                    m_AttachToClass = NlsUtils.GetCaption("AttachToClass", "Link to class...");
                }

                return m_AttachToClass;
            }
        }

        public static string Export
        {
            get
            {
                if (m_Export == null)
                {
                    m_Export = NlsUtils.GetCaption("MNIEXPORT.Caption", "Export");
                }

                return m_Export;
            }
        }

        /// <summary>
        /// Confirmation text for discarding changes. It has no placeholder, so it can be shown as
        /// is without formatting.
        /// </summary>
        public static string RevertConfirm
        {
            get
            {
                if (m_RevertConfirm == null)
                {
                    m_RevertConfirm = NlsUtils.GetCaption("RevertConfirm", "Are you sure you want to revert to the form as it was when you first opened it? Doing so will cause you to lose any changes you may have made.");
                }

                return m_RevertConfirm;
            }
        }

        /// <summary>
        /// The key is dotted ("Application.Title") rather than the property name, so searching the
        /// NLS keys by property name will not find it.
        /// </summary>
        public static string ApplicationTitle
        {
            get
            {
                if (m_ApplicationTitle == null)
                {
                    m_ApplicationTitle = NlsUtils.GetCaption("Application.Title", "Web Form Designer");
                }

                return m_ApplicationTitle;
            }
        }

        /// <summary>
        /// Composite format string whose {0} sits inside escaped double quotes. For example,
        /// string.Format(ProfileCardDoesntExist, "Main") gives: The profile card "Main" does not
        /// exist.
        /// </summary>
        public static string ProfileCardDoesntExist
        {
            get
            {
                if (m_ProfileCardDoesntExist == null)
                {
                    m_ProfileCardDoesntExist = NlsUtils.GetCaption("ProfileCardDoesntExist", "The profile card \"{0}\" does not exist.");
                }

                return m_ProfileCardDoesntExist;
            }
        }

        /// <summary>
        /// Caption paired with ProfileCardDoesntExist. The two are looked up and cached
        /// independently.
        /// </summary>
        public static string ProfileCardDoesntExistCaption
        {
            get
            {
                if (m_ProfileCardDoesntExistCaption == null)
                {
                    m_ProfileCardDoesntExistCaption = NlsUtils.GetCaption("ProfileCardDoesntExistCaption", "Missing profile card...");
                }

                return m_ProfileCardDoesntExistCaption;
            }
        }

        /// <summary>
        /// Plain message with no placeholder. The number of cards allowed appears only as words in
        /// the text.
        /// </summary>
        public static string MaxTabsMessage
        {
            get
            {
                if (m_MaxTabsMessage == null)
                {
                    m_MaxTabsMessage = NlsUtils.GetCaption("MaxTabsMessage", "You may only work on one concurrent profile card.");
                }

                return m_MaxTabsMessage;
            }
        }

        /// <summary>
        /// NoColumnSelected and NoRowSelected below use separate keys and fields, so each is
        /// fetched on its own first access.
        /// </summary>
        public static string NoColumnSelected
        {
            get
            {
                if (m_NoColumnSelected == null)
                {
                    m_NoColumnSelected = NlsUtils.GetCaption("NoColumnSelected", "No column was selected.");
                }

                return m_NoColumnSelected;
            }
        }

        public static string NoRowSelected
        {
            get
            {
                if (m_NoRowSelected == null)
                {
                    m_NoRowSelected = NlsUtils.GetCaption("NoRowSelected", "No row was selected.");
                }

                return m_NoRowSelected;
            }
        }

        /// <summary>
        /// Message and caption pair for a rejected numeric entry. Neither has a placeholder.
        /// </summary>
        public static string InvalidNumberInPrompt
        {
            get
            {
                if (m_InvalidNumberInPrompt == null)
                {
                    m_InvalidNumberInPrompt = NlsUtils.GetCaption("InvalidNumberInPrompt", "Please enter a valid positive number consisting of only numeric digits.");
                }

                return m_InvalidNumberInPrompt;
            }
        }

        public static string InvalidNumberInPromptCaption
        {
            get
            {
                if (m_InvalidNumberInPromptCaption == null)
                {
                    m_InvalidNumberInPromptCaption = NlsUtils.GetCaption("InvalidNumberInPromptCaption", "Invalid number");
                }

                return m_InvalidNumberInPromptCaption;
            }
        }

        /// <summary>
        /// Message half of a text/caption pair. SaveFailedCaption below is cached separately.
        /// </summary>
        public static string SaveFailed
        {
            get
            {
                if (m_SaveFailed == null)
                {
                    m_SaveFailed = NlsUtils.GetCaption("SaveFailed", "Your work could not be saved");
                }
                return m_SaveFailed;
            }
        }

        public static string SaveFailedCaption
        {
            get
            {
                if (m_SaveFailedCaption == null)
                {
                    m_SaveFailedCaption = NlsUtils.GetCaption("SaveFailedCaption", "Save failed...");
                }
                return m_SaveFailedCaption;
            }
        }

        /// <summary>
        /// Question text paired with SavePromptCaption. Each getter fetches only its own key.
        /// </summary>
        public static string SavePrompt
        {
            get
            {
                if (m_SavePrompt == null)
                {
                    m_SavePrompt = NlsUtils.GetCaption("SavePrompt", "Would you like to save your work?");
                }
                return m_SavePrompt;
            }
        }

        public static string SavePromptCaption
        {
            get
            {
                if (m_SavePromptCaption == null)
                {
                    m_SavePromptCaption = NlsUtils.GetCaption("SavePromptCaption", "You have unsaved work...");
                }

                return m_SavePromptCaption;
            }
        }

        /// <summary>
        /// Singular and plural variants follow. SelectClass and SelectClasses have distinct keys,
        /// so neither falls back to the other.
        /// </summary>
        public static string SelectClass
        {
            get
            {
                if (m_SelectClass == null)
                {
                    m_SelectClass = NlsUtils.GetCaption("SelectClass", "Select a class...");
                }

                return m_SelectClass;
            }
        }

        public static string SelectClasses
        {
            get
            {
                if (m_SelectClasses == null)
                {
                    m_SelectClasses = NlsUtils.GetCaption("SelectClasses", "Select classes...");
                }

                return m_SelectClasses;
            }
        }

        /// <summary>
        /// Text with no placeholder, so it can be displayed directly.
        /// </summary>
        public static string NoClassesSelected
        {
            get
            {
                if (m_NoClassesSelected == null)
                {
                    m_NoClassesSelected = NlsUtils.GetCaption("NoClassesSelected", "No classes are selected.");
                }

                return m_NoClassesSelected;
            }
        }

        /// <summary>
        /// Long instruction text with no placeholder. It is returned exactly as GetCaption produced
        /// it.
        /// </summary>
        public static string ClassPickerExportInfo
        {
            get
            {
                if (m_ClassPickerExportInfo == null)
                {
                    m_ClassPickerExportInfo = NlsUtils.GetCaption("ClassPickerExportInfo", "Check the box next to all of the classes you wish to export. The classes you select will be exported from the database into an XML file.");
                }

                return m_ClassPickerExportInfo;
            }
        }

        /// <summary>
        /// Message about profile card XML that fails a check. It has no placeholder for the
        /// specific error, unlike ExportImportXmlValidationFailedMessage.
        /// </summary>
        public static string InvalidProfileCardXml
        {
            get
            {
                if (m_InvalidProfileCardXml == null)
                {
                    m_InvalidProfileCardXml = NlsUtils.GetCaption("InvalidProfileCardXml", "The Xml describing the profile card is invalid. Please check it agains the profile card schema.");
                }

                return m_InvalidProfileCardXml;
            }
        }

        public static string ProfileCardFailedToLoad
        {
            get
            {
                if (m_ProfileCardFailedToLoad == null)
                {
                    m_ProfileCardFailedToLoad = NlsUtils.GetCaption("ProfileCardFailedToLoad", "The profile card could no be loaded from the database");
                }

                return m_ProfileCardFailedToLoad;
            }
        }

        /// <summary>
        /// ExportSucceeded, ImportSucceeded, ExportFailed and ImportFailed below form two
        /// success/failure pairs, each cached in its own field.
        /// </summary>
        public static string ExportSucceeded
        {
            get
            {
                if (m_ExportSucceeded == null)
                {
                    m_ExportSucceeded = NlsUtils.GetCaption("ExportSucceeded", "Export completed successfuly.");
                }

                return m_ExportSucceeded;
            }
        }

        public static string ImportSucceeded
        {
            get
            {
                if (m_ImportSucceeded == null)
                {
                    m_ImportSucceeded = NlsUtils.GetCaption("ImportSucceeded", "Import completed successfully.");
                }

                return m_ImportSucceeded;
            }
        }

        public static string ExportFailed
        {
            get 
            {
                if (m_ExportFailed == null)
                {
                    m_ExportFailed = NlsUtils.GetCaption("ExportFailed", "Export failed.");
                }

                return m_ExportFailed;
            }
        }

        public static string ImportFailed
        {
            get
            {
                if (m_ImportFailed == null)
                {
                    m_ImportFailed = NlsUtils.GetCaption("ImportFailed", "Import failed.");
                }

                return m_ImportFailed;
            }
        }

        /// <summary>
        /// The property name matches its lookup key, but it reads and writes
        /// m_ExportImportNoClassesFoundToImport.
        /// </summary>
        public static string NoMatchingClassesForImport
        {
            get
            {
                if (m_ExportImportNoClassesFoundToImport == null)
                {
                    m_ExportImportNoClassesFoundToImport = NlsUtils.GetCaption("NoMatchingClassesForImport", "No matching classes were found for importing to this database.");
                }

                return m_ExportImportNoClassesFoundToImport;
            }
        }

        public static string ExportImportXmlValidationFailedMessage
        {
            get
            {
                if (m_ExportImportXmlValidationFailedMessage == null)
                {
                    m_ExportImportXmlValidationFailedMessage = NlsUtils.GetCaption("ExportImportXmlValidationFailedMessage", "The XML file is not valid.\nPlease correct the following error and try again.\n\n{0}");
                }

                return m_ExportImportXmlValidationFailedMessage;
            }
        }

        /// <summary>
        /// Caption, likely for the validation message above. Because it is cached separately, a
        /// caller can show the two together without either lookup affecting the other.
        /// </summary>
        public static string ExportImportValidationFailedCaption
        {
            get
            {
                if (m_ExportImportValidationFailedCaption == null)
                {
                    m_ExportImportValidationFailedCaption = NlsUtils.GetCaption("ExportImportValidationFailedCaption", "Validation failed");
                }

                return m_ExportImportValidationFailedCaption;
            }
        }

        /// <summary>
        /// Caption with no placeholder.
        /// </summary>
        public static string ExportImportFileErrorCaption
        {
            get
            {
                if (m_ExportImportFileErrorCaption == null)
                {
                    m_ExportImportFileErrorCaption = NlsUtils.GetCaption("ExportImportFileErrorCaption", "File Error");
                }

                return m_ExportImportFileErrorCaption;
            }
        }

        /// <summary>
        /// Contains a \n line break and the quoted word 'Cancel'. It has no braces, so it can be
        /// shown without string.Format.
        /// </summary>
        public static string PromptForLabelSizeFix
        {
            get 
            {
                if (m_PromptForLabelSizeFix == null)
                {
                    m_PromptForLabelSizeFix = NlsUtils.GetCaption("PromptForLabelSizeFix", "One or more of the labels in this form are too small to display their text properly. Would you like the application to automatically fix this?\nClick 'Cancel' if yo don't wish to see this message again this session.");
                }

                return m_PromptForLabelSizeFix;
            }
        }

        /// <summary>
        /// LessThanTwoCellsSelected, InvalidControlCountInCells, SelectionMustBeRectangle,
        /// NoControlsSelected and NoMergesFound below are separate cell-selection texts. None has a
        /// placeholder.
        /// </summary>
        public static string LessThanTwoCellsSelected
        {
            get
            {
                if (m_LessThanTwoCellsSelected == null)
                {
                    m_LessThanTwoCellsSelected = NlsUtils.GetCaption("LessThanTwoCellsSelected", "In order to merge cells, select a control and the adjoining cells you wish to merge it into.");
                }
                return m_LessThanTwoCellsSelected;
            }
        }

        public static string InvalidControlCountInCells
        {
            get
            {
                if (m_InvalidControlCountInCells == null)
                {
                    m_InvalidControlCountInCells = NlsUtils.GetCaption("InvalidControlCountInCells", "There must be a total of one control in the cells you have selected.");
                }
                return m_InvalidControlCountInCells;
            }
        }

        /// <summary>
        /// The property order in this class differs from the field order above. Each getter is tied
        /// only to its own field, so order has no effect.
        /// </summary>
        public static string SelectionMustBeRectangle
        {
            get
            {
                if (m_SelectionMustBeRectangle == null)
                {
                    m_SelectionMustBeRectangle = NlsUtils.GetCaption("SelectionMustBeRectangle", "The selection must be a rectangle.");
                }

                return m_SelectionMustBeRectangle;
            }
        }

        public static string NoControlsSelected
        {
            get
            {
                if (m_NoControlsSelected == null)
                {
                    m_NoControlsSelected = NlsUtils.GetCaption("NoControlsSelected", "The selection must contain at least one control.");
                }

                return m_NoControlsSelected;
            }
        }

        public static string NoMergesFound
        {
            get
            {
                if (m_NoMergesFound == null)
                {
                    m_NoMergesFound = NlsUtils.GetCaption("NoMergesFound", "No merged cells exist in the selection.");
                }

                return m_NoMergesFound;
            }
        }

        /// <summary>
        /// Composite format string with {0} at its end. For example,
        /// string.Format(OverwriteExistingClassesOnImport, "Alpha, Beta") appends "Alpha, Beta"
        /// after the colon.
        /// </summary>
        public static string OverwriteExistingClassesOnImport
        {
            get
            {
                if (m_OverwriteExistingClassesOnImport == null)
                {
                    m_OverwriteExistingClassesOnImport = NlsUtils.GetCaption("OverwriteExistingClassesOnImport", "The following classes exist in the database and will be overwritten. Press OK to continue, or Cancel if you do not want the classes to be overwritten: {0}");
                }

                return m_OverwriteExistingClassesOnImport;
            }
        }

        /// <summary>
        /// Single-placeholder format. string.Format(TextNotFound, "abc") gives "The following text
        /// was not found: abc".
        /// </summary>
        public static string TextNotFound
        {
            get
            {
                if (m_TextNotFound == null)
                {
                    m_TextNotFound = NlsUtils.GetCaption("TextNotFound", "The following text was not found: {0}");
                }

                return m_TextNotFound;
            }
        }

        /// <summary>
        /// The {0} sits inside single quotes. Formatting it with a value such as "3/4" gives
        /// "...already imported on '3/4', would you like...".
        /// </summary>
        public static string FilePreviouslyImported
        {
            get
            {
                if (m_FilePreviouslyImported == null)
                {
                    m_FilePreviouslyImported = NlsUtils.GetCaption("FilePreviouslyImported", "This file was already imported on '{0}', would you like to import it anyway?");
                }

                return m_FilePreviouslyImported;
            }
        }

        /// <summary>
        /// LoadingClasses and Idle below are a pair of status texts, each cached on its first read.
        /// </summary>
        public static string LoadingClasses
        {
            get
            {
                if (m_LoadingClasses == null)
                {
                    m_LoadingClasses = NlsUtils.GetCaption("LoadingClasses", "Loading classes...");
                }

                return m_LoadingClasses;
            }
        }

        public static string Idle
        {
            get
            {
                if (m_Idle == null)
                {
                    m_Idle = NlsUtils.GetCaption("Idle", "Ready");
                }

                // Returns the cached text. Once it is set, it does not change for the lifetime of
                // the process.
                return m_Idle;
            }
        }
    }
}
