/*
 * Holds database object names as static read-only strings, grouped into three top-level names, the
 * request columns, and the mapped-operation and connector columns. Each value is a fixed string,
 * so every read of a field returns the same name.
 */
namespace JalvoVan.Std.Gateway.OutboundRequest
{
    class DBConstants
    {
        /// <summary>
        /// The private constructor stops instances being created outside the class, so the names
        /// are reached through the type itself.
        /// </summary>
        private DBConstants() { }

        public static readonly string RequestLogs = "TDM_GWPUSH_REQ_LOG";
        public static readonly string Connectors = "TDM_GWCONNECTORS";
        public static readonly string Status = "TDM_STATUS";

        public static readonly string ReqClassID = "TDM_CLASS_ID";
        public static readonly string ReqObjectID = "TDM_OBJECT_ID";
        public static readonly string ReqOperationID = "TDM_OPERATION_ID";
        public static readonly string ReqCommandName = "TDM_COMMAND_NAME";
        public static readonly string ReqType = "TDM_TYPE";
        /// <summary>
        /// Connector parameters of the request (its output address) as config XML.
        /// </summary>
        public static readonly string ReqOutputAddress = "TDM_OUTPUT_ADDRESS";

        public static readonly string MappedOperationClass = "TDM_GWPUSH_MAP_OPER";
        /// <summary>
        /// Holds the same string as ReqOperationID, but the two fields are separate, so changing
        /// one leaves the other as it is.
        /// </summary>
        public static readonly string MappedOperationID = "TDM_OPERATION_ID";
        /// <summary>
        /// Likewise holds the same string as ReqClassID.
        /// </summary>
        public static readonly string MappedClassID = "TDM_CLASS_ID";
        public static readonly string MappedConnectorID = "TDM_CONNECTOR_ID";
        public static readonly string ConnectorTargetName = "TDM_TARGET_NAME";
        public static readonly string MappedConnectorGUID = "TDM_GUID";
        public static readonly string LinkType = "TDM_LINK_TYPE";
        public static readonly string LinkDepth = "TDM_LINK_DEPTH";
    }
}
