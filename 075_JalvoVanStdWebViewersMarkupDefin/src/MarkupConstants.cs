using System;
namespace JalvoVan.Std.Web.Viewers.Markup.Definitions
{
    /// <summary>
    /// Every member is a public static field that is not readonly, so any code in the process can
    /// reassign it, and a change is seen by every later reader. FILE_QUERY is built from FILE and
    /// NAME once, during type initialization, so assigning new values to those two fields
    /// afterwards leaves the query unchanged.
    /// </summary>
    public class MarkupConstants
	{

        /// <summary>
        /// Markup Helper Url location
        /// </summary>
        public static String MARKUP_HELPER_URL = "http://localhost/DSMarkupHandlers/";

        /// <summary>
        /// DsViewerServer Url location
        /// </summary>
        public static String ENOVIA_SERVER_URL = "http://localhost/DSViewerServer/";

        /// <summary>
        /// Disconnect session service location
        /// </summary>
        public static String DISCONNECT_SESSION_URL = "http://{0}/DSMarkupHandlers/DisconnectSession.aspx";

        /// <summary>
        /// Uuid
        /// </summary>
        public static String UUID = "uuid";

        /// <summary>
        /// authentication
        /// </summary>
        public static String USER_AUTHENTICATION = "userAuthentication";

        /// <summary>
        /// Type
        /// </summary>
        public static String TYPE = "type";

        /// <summary>
        /// Name
        /// </summary>
        public static String NAME = "name";

        /// <summary>
        /// Id
        /// </summary>
        public static String ID = "id";

        /// <summary>
        /// Meta
        /// </summary>
        public static String META = "meta";

        /// <summary>
        /// User markups
        /// </summary>
        public static String USER_MARKUP = "userMarkUp";

        /// <summary>
        /// Portal identifier
        /// </summary>
        public static String PORTAL_ID = "portalId";

        /// <summary>
        /// User identifier
        /// </summary>
        public static String USER_ID = "userID";

        /// <summary>
        /// File
        /// </summary>
        public static String FILE = "file";

        /// <summary>
        /// File query
        /// </summary>
        public static String FILE_QUERY = "//" + FILE + "[@" + NAME + "='{0}']";

        /// <summary>
        /// Nickname
        /// </summary>
        public static String NICKNAME = "nickname";

        /// <summary>
        /// Succeed code
        /// </summary>
        public static String SUCCEED_CODE = "0\n";

        /// <summary>
        /// Error code
        /// </summary>
        public static String ERROR_CODE = "1\n";

        /// <summary>
        /// Viewer instance id
        /// </summary>
        public static String VIEWER_INSTANCE_ID = "viewerInstanceId";

        /// <summary>
        /// The lines below hold configuration key names, not the configured values. The value
        /// stored under each key is read elsewhere. Renaming one breaks the lookup against any
        /// existing configuration that uses the old name.
        /// </summary>
        public static string ConfigurationSetUri = "jalvovan.std.viewers.config";

        public static String TemporaryDSViewerPathKey = "TemporaryDSViewerPath";
        public static String TemporaryDSViewerURL = "TemporaryDSViewerURL";
        public static string DSViewerServerUrlKey = "DsViewerServerLocation";

    }
}
