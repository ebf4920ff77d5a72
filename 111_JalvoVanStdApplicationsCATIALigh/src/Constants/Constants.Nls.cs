using System;

namespace JalvoVan.Std.Applications.CATIALightIntegration.Constants
{
    #region NLS Constants
    namespace Nls
    {
        #region Namespaces

        /// <summary>
        /// Holds Nls Table Name constants
        /// </summary>
        public class Namespaces
        {
            #region Constants

            /// <summary>
            /// Nls Common namespace.
            /// </summary>
            protected internal const string CATIALightNamespace = "jalvovan.std.NLS.Controls.AddOn.CatiaLight";

            /// <summary>
            /// WED Nls Common namespace.
            /// </summary>
            protected internal const string WEDNamespace = "jalvovan.std.NLS.Controls.WebEditor";

            #endregion

        }

        #endregion // Namespaces

        #region TriStateTreeView

        #region Keys
        /// <summary>
        /// Holds TriStateTreeView common controls Keys.
        /// </summary>
        public class CommonKey
        {
            #region Constants

            /// <summary>
            /// Search And Download Component label
            /// </summary>
            public const string SearchAndDownloadComponent = "LBLSEARCHANDDOWNLOADCOMPONENT";

            /// <summary>
            /// Download Component tab label key.
            /// </summary>
            public const string DownloadComponent = "LBLDOWNLOADCOMPONENT";

            /// <summary>
            /// View Component tab label key.
            /// </summary>
            public const string ViewComponent = "LBLVIEWCOMPONENT";
            
            /// <summary>
            /// Save Component tab label key.
            /// </summary>
            public const string SaveComponent = "LBLSAVECOMPONENT";

            /// <summary>
            /// Downlaod document label key.
            /// </summary>
            public const string DownloadIxfPackage = "LBLDOWNLOADIXFPACKAGE";

            /// <summary>
            /// DownloadExplanation1 string key.
            /// </summary>
            public const string DownloadExplanation1 = "LBLDOWNLOADEXPLANATION1";

            /// <summary>
            /// DownloadExplanation2 string key.
            /// </summary>
            public const string DownloadExplanation2 = "LBLDOWNLOADEXPLANATION2";

            /// <summary>
            /// Key for the download link label; its default text is in CommonValue.
            /// </summary>
            public const string ClickHereToDownloadFile = "LBLCLICKHERETODOWNLOADFILE";

            /// <summary>
            /// DownloadComponentExplanation1 string key.
            /// </summary>
            public const string DownloadComponentExplanation1 = "LBLDOWNLOADCOMPONENTEXPLANATION1";

            /// <summary>
            /// CheckOutMessage string key.
            /// </summary>
            public const string CheckOutMessage = "LBLCHECKOUTMESSAGE";

            /// <summary>
            /// SaveExplanation1 string key.
            /// </summary>
            public const string SaveExplanation1 = "LBLSAVEEXPLANATION1";

            /// <summary>
            /// SaveExplanation2 string key.
            /// </summary>
            public const string SaveExplanation2 = "LBLSAVEEXPLANATION2";

            /// <summary>
            /// SaveExplanation3 string key.
            /// </summary>
            public const string SaveExplanation3 = "LBLSAVEEXPLANATION3";

            /// <summary>
            /// NoFileWasChosen String Key 
            /// </summary>
            public const string NoFileWasChosen = "LBLNOFILEWASCHOSEN";

            /// <summary>
            /// NotIXfExtentsion String Key
            /// </summary>
            public const string NotIXfExtentsion = "LBLNOTIXFEXTENTSION";
            /// <summary>
            /// Update Component label key.
            /// </summary>
            public const string UpdateComponent = "LBLUPDATECOMPONENT";
            #endregion // Constants
        }
        #endregion // Keys

        #region Values
        /// <summary>
        /// Default English texts, used when the matching CommonKey entry is missing from the NLS
        /// table.
        /// </summary>
        public class CommonValue
        {
            #region Constants
            /// <summary>
            /// Default text for the search and download label.
            /// </summary>
            public const string SearchAndDownloadComponent = "Search and Download Component";
            /// <summary>
            /// Download Component tab label value.
            /// </summary>
            public const string DownloadComponent  = "Download Component";

            /// <summary>
            /// View Component tab label value.
            /// </summary>
            public const string ViewComponent      = "View Component";

            /// <summary>
            /// Save Component tab label value.
            /// </summary>
            public const string SaveComponent      = "Save Component";

            /// <summary>
            /// Downlaod document label value.
            /// </summary>
            public const string DownloadIxfPackage = "Download IXF Package";

            /// <summary>
            /// DownloadExplanation1 string Value.
            /// </summary>
            public const string DownloadExplanation1 = "An IXF file containing the selected document has been created.";

            /// <summary>
            /// DownloadExplanation2 string Value.
            /// </summary>
            public const string DownloadExplanation2 = "Please download it in:";

            /// <summary>
            /// Default text shown for the download link.
            /// </summary>
            public const string ClickHereToDownloadFile = "Click here to download the file";

            /// <summary>
            /// DownloadComponentExplanation1 string Value.
            /// </summary>
            public const string DownloadComponentExplanation1 = "Are you sure you want to download the file?";

            /// <summary>
            /// CheckOutMessage string Value.
            /// </summary>
            public const string CheckOutMessage = "Selecting OK button will check-out the file";
            
            /// <summary>
            /// SaveExplanation1 string Value.
            /// </summary>
            public const string SaveExplanation1 = "Please browse for the following IXF file:";

            /// <summary>
            /// SaveExplanation2 string Value.
            /// </summary>
            public const string SaveExplanation2 = "Or type its whole path in the field below";

            /// <summary>
            /// SaveExplanation3 string Value.
            /// </summary>
            public const string SaveExplanation3 = "(You can copy the string and past it into the field)";

            /// <summary>
            /// NoFileWasChosen String Value
            /// </summary>
            public const string NoFileWasChosen = "No file was chosen!";

            /// <summary>
            /// NotIXfExtentsion String Value
            /// </summary>
            public const string NotIXfExtentsion = "Not IXF extension!";
            /// <summary>
            /// Update Component label value.
            /// </summary>
            public const string UpdateComponent = "Update Component";
            #endregion // Constants
        }
        #endregion // Values
        #endregion // TriStateTreeView

        #region HelpMessageNls

        #region Keys
        /// <summary>
        /// Contain Help Message Keys
        /// </summary>
        public class HelpMessageKey
        {
            #region Constants

            #endregion // Constants
        }
        #endregion // Keys

        #region Values
        /// <summary>
        /// Contain Help Message Values
        /// </summary>
        public class HelpMessageValue
        {
            #region Constants

            /// <summary>
            /// Contain the value of the select object text message.
            /// </summary>
            public const string Selector = "Please select an object to connect the added components to Jalvovan.";

            #endregion // Constants
        }
        #endregion // Values

        #endregion // HelpMessageNls
    }
    #endregion
}
