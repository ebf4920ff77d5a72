using System;
using JalvoVan.Std.Applications.WebEditor;

namespace JalvoVan.Std.Applications.CATIALightIntegration.Constants
{
	/// <summary>
	/// Global - Master Language.
	/// </summary>
	public class Global
	{
        #region Public Consts

        /// <summary>
        /// Prefix for the NLS and parameter keys of this integration.
        /// </summary>
        public const string KeyPrefix = "s.s.a.ci.";
        /// <summary>
        /// Mechanism name used to identify CATIA data in the database.
        /// </summary>
        public const string CATIADatabaseMechanismName = "CATIA";
        #endregion Public Consts
	}

    #region View

    /// <summary>
    /// Contains all view urls of the CATIALight Integration.
    /// </summary>
    public class View
    {

        #region Public c'tor
        /// <summary>
        /// Public c'tor.
        /// </summary>
        public View()
        {
        }
        #endregion

        #region Expose Public Members

        #region Static Middle Paths

        /// <summary>
        /// All view paths are built under this folder; changing it moves every url in View and Url.
        /// </summary>
        private static readonly string ExternalFolder = 
            JalvoVan.Std.Applications.WebEditor.Constants.AddOn.Url.BaseFolder + "CATIALight/Views/";
      
        /// <summary>
        /// Url for the 'Save Component' Scenario middle path.
        /// </summary>
        public static readonly string SaveComponent =
            ExternalFolder + "SaveComponent/";

        /// <summary>
        /// Url for the 'Download Component' Scenario middle path.
        /// </summary>
        public static readonly string DownloadComponent = 
            ExternalFolder + "DownloadComponent/";

        /// <summary>
        /// Url for the 'Download' Scenario middle path.
        /// </summary>
        public static readonly string Download = 
            ExternalFolder + "DownloadComponent/";

        /// <summary>
        /// Url for the 'Select Component' Scenario middle path.
        /// </summary>
        public static readonly string ViewComponent = 
            ExternalFolder + "ViewComponent/";

        /// <summary>
        /// Url for the 'Search And Download Component' Scenario middle path.
        /// </summary>
        public static readonly string SearchAndDownloadComponent = 
            ExternalFolder + "SearchAndDownloadComponent/";

        #endregion
        #endregion
    }
    #region Internal URls

    /// <summary>
    /// Contains all external urls of the CATIALight Integration.
    /// </summary>
    internal class Url
    {
        #region Public c'tor
        /// <summary>
        /// Public c'tor.
        /// </summary>
        public Url()
        {
        }
        #endregion

        #region Expose Public Members

        #region Static Urls

        /// <summary>
        /// Url for the 'Save Component' Scenario .
        /// </summary>
        public static readonly string SaveComponent =
            View.SaveComponent + "SaveComponent.{0}";

        /// <summary>
        /// Url for the 'Download Component' Scenario .
        /// </summary>
        public static readonly string DownloadComponent = 
            View.DownloadComponent + "DownloadComponent.{0}";

        /// <summary>
        /// Url for the 'Download' Scenario .
        /// </summary>
        public static readonly string Download = 
            View.Download + "Download.{0}";

        /// <summary>
        /// Url for the 'Select Component' Scenario .
        /// </summary>
        public static readonly string ViewComponent = 
            View.ViewComponent + "Default.{0}";

        /// <summary>
        /// Url for the 'Search And Download Component' Scenario.
        /// </summary>
        public static readonly string SearchAndDownloadComponent = 
            View.SearchAndDownloadComponent + "Default.{0}";

        #endregion
        #endregion
    }
    #endregion
    #endregion

    /// <summary>
    /// CATIA Web Searcher command name constants.
    /// </summary>
    public class MenuCommand
    {
        #region Public Consts

        /// <summary>
        /// Command names must match the menu definitions registered on the server.
        /// </summary>
        public const string Ok                     = "std.CAIOk";
        public const string Cancel                 = "std.CAICancel";
        /// <summary>
        /// Used by DownloadComponent to set the target url of the download-package command.
        /// </summary>
        public const string DownloadIXFPackage     = "std.CAILightDownloadIXFPackage";


        #endregion
    }

    /// <summary>
    /// CATIA Web Searcher context name constants.
    /// </summary>
    public class MenuContext
    {
        #region Public Consts

        /// <summary>
        /// Context names must match the registered menu contexts.
        /// </summary>
        public const string Ok                  = "std.CtxCAIOK";
        public const string Cancel              = "std.CtxCAICancel";
        public const string CATIALightIntegration = "std.CtxCAILight";
        /// <summary>
        /// Added to the grid view commands when the download-package command is offered.
        /// </summary>
        public const string Open                = "std.CtxCAILightOpen";


        #endregion
    }

    /// <summary>
    /// Contains all the Parameter values that will be sent/received to/from 
    /// the Client (CATIA)
    /// </summary>
    public class ParameterValue
    {
        #region Internal Fields

        /// <summary>
        /// Each parameter will start with "CL_"
        /// </summary>
        internal const string CatiaLightParameterPrefix = "CL_";
        #endregion // Internal Fields
    
        #region Public Fields

        /// <summary>
        /// Value of the parameter that should launch the CATIALight Integration with the 
        /// 'Save Component' scenario.
        /// </summary>
        public const string SaveComponent = CatiaLightParameterPrefix + "SC";

        /// <summary>
        /// Value of the parameter that should launch the CATIALight Integration with the 
        /// 'Update Component' scenario.
        /// </summary>
        public const string UpdateComponent = CatiaLightParameterPrefix + "UC";

        /// <summary>
        /// Value of the parameter that should launch the CATIALight Integration with the 
        /// 'Search And Download Component' scenario.
        /// </summary>
        public const string SearchAndDownloadComponent = CatiaLightParameterPrefix + "SADC";

        /// <summary>
        /// Value of the parameter that should launch the CATIALight Integration with the
        /// 'Download Component' scenario.
        /// </summary>
        public const string DownloadComponent = CatiaLightParameterPrefix + "DC";

        /// <summary>
        /// Value of the parameter that should launch the CATIALight Integration with the
        /// 'Select Component' scenario.
        /// </summary>
        public const string ViewComponent = CatiaLightParameterPrefix + "VC";

        /// <summary>
        /// Client source file value
        /// </summary>
        public const string ClientSourceFile = CatiaLightParameterPrefix + "CSF";

        /// <summary>
        /// Client destination path value
        /// </summary>
        public const string ClientDestinationPath = CatiaLightParameterPrefix + "CDP";

        #endregion // Public Fields
    }

    /// <summary>
    /// Fixed values handed to the web editor as host application settings.
    /// </summary>
    internal class InternalParameterValues
    {
        #region Public Fields

        public const string HostApplicationName  = "CATIALight";
        public const string ShowToolBars         = "YES";
        /// <summary>
        /// Sent as text, so the receiving side compares strings rather than booleans.
        /// </summary>
        public const string CloseScenario        = "FALSE";        
        public const string AllowMultipleSelection = "YES";

        #endregion // Public Fields
    }

    /// <summary>
    /// Host parameter values are split on this separator; the second item is read as the parent
    /// mechanism name.
    /// </summary>
    public class HostApplicationParameters
    {
        #region Public Fields

        /// <summary>
        /// Separator for Host Application parameters
        /// </summary>
        public const string Separator = ";";

        #endregion // Public Fields
    }

    /// <summary>
    /// The "CL_" keys share ParameterValue's prefix, so renaming the prefix there would not change
    /// these literals.
    /// </summary>
    internal class Parameter
    {
        #region Public Fields

        /// <summary>
        /// Unlike the other keys this one does not use the "CL_" prefix.
        /// </summary>
        public const string Components = "s.s.a.we.v.o.so";
        public const string ClassId = "CL_CID";
        public const string ObjectId = "CL_OID";
        public const string BackUrl = "CL_BU";

        /// <summary>
        /// Keys exchanged with the client for download and upload urls, the upload id, view mode
        /// and the IXF file name.
        /// </summary>
        public const string DownloadUrl        = "CL_DU";
        public const string UploadUrl          = "CL_UU";
        public const string UploadId           = "CL_ID";
        public const string ViewMode           = "CL_VM";
        public const string IxfFileName        = "CL_IFN";

        #endregion // Public Fields
    }

    /// <summary>
    /// CATIA Web Searcher config file constant.
    /// </summary>
    internal class Config
    {
        #region Public Fields

        /// <summary>
        /// Config file constant path
        /// </summary>
        public const string ConfigurationSetUri = "jalvovan.std.integration.config";
        /// <summary>
        /// Config file constant name
        /// </summary>
        public const string BaseTempFolder = "baseTempFolder";

        #endregion // Public Fields
    }

    /// <summary>
    /// Error messages
    /// </summary>
    internal class ErrorMessages
    {
        #region Internal Fields

        /// <summary>
        /// NULL TicketId error message 
        /// </summary>
        internal const string MSG_UPLOAD_TICKET_NULL      =  "Save Component failed because of NULL TicketId!";
        /// <summary>
        /// NULL or Empty uploaded file name error message
        /// </summary>
        internal const string MSG_UPLOAD_FILE_NAME_EMPTY  =  "Save Component failed because of NULL or Empty uploaded file name!";
        /// <summary>
        /// NULL ISmV4Packager error message 
        /// </summary>
        internal const string MSG_ISMV4PACKAGER_NULL      =  "Failed to create ISmV4Packager!";
        /// <summary>
        /// Update CATProduct failed message 
        /// </summary>
        internal const string MSG_CANNOT_UPDATE_OBJECT     =  "Can not update object that is not in check out state!";

        #endregion // Internal Fields
    }

    /// <summary>
    /// Log event for CATIA Light Integration.
    /// </summary>
    internal class CatiaLightLogEvent
    {
        #region Internal Fields
        /// <summary>
        /// The source name.
        /// </summary>
        internal const string SourceName    = "CATIA Light Integration";

        /// <summary>
        /// The server name.
        /// </summary>
        internal const string ServerName    = ".";

        /// <summary>
        /// The log name.
        /// </summary>
        internal const string LogName       = "Application";

        /// <summary>
        /// Format for the uri.
        /// </summary>
        internal const string UriFormat = "\r\n\r\nURI: {0}\r\n\r\n";

        /// <summary>
        /// Format for an exception.
        /// </summary>
        internal const string ExceptionFormat = "{0}: \"{1}\"\r\n{2}\r\n\r\n";
        #endregion
    }

    /// <summary>
    /// Session keys reuse the parameter values, so the session entry and the query parameter share
    /// the same name, e.g. "CL_CSF".
    /// </summary>
    internal class SessionKey
    {
        #region Internal Fields

        /// <summary>
        /// Key for Client source file
        /// </summary>
        internal const string ClientSourceFile = ParameterValue.ClientSourceFile;

        /// <summary>
        /// Key for Client destination file
        /// </summary>
        internal const string ClientDestinationPath = ParameterValue.ClientDestinationPath;

        #endregion // Internal Fields
    }
}
