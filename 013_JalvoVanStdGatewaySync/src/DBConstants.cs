/*
 * Holds the internal class name and the column names that GatewaySync uses to query and read the
 * mapping records that route object events to connectors.
 */
namespace JalvoVan.Std.Gateway.Sync
{
	public class DBConstants
	{
		/// <summary>
		/// The private constructor keeps the class from being instantiated outside itself.
		/// </summary>
		private DBConstants() {}

		public static readonly string MappedOperationClass = "TDM_GWPUSH_MAP_OPER";
		public static readonly string MappedActive = "TDM_ACTIVE";
		public static readonly string MappedOperationID = "TDM_OPERATION_ID";
		public static readonly string MappedCommandName = "TDM_COMMAND_NAME";
		public static readonly string MappedClassID = "TDM_CLASS_ID";
		public static readonly string MappedConnectorID = "TDM_CONNECTOR_ID";
		public static readonly string MappedLinkType = "TDM_LINK_TYPE";
		public static readonly string MappedLinkDepth = "TDM_LINK_DEPTH";
		public static readonly string MappedScriptName = "TDM_SCRIPT_NAME";
	}
}
