/*
 * Holds further appSettings values as static read-only strings loaded on first use of the class; a
 * missing key leaves its field null rather than failing.
 */
using System.Configuration;
namespace JalvoVan.Std.Gateway.Constants
{
	/// <summary>
	/// Summary description for SmartGatewayConstants.
	/// </summary>
	public sealed class SmartGatewayConstants
	{
		private SmartGatewayConstants()
		{
		}//---------------------End of SmartGatewayConstants::SmartGatewayConstants---------------------

		public static readonly string EmptyRevisionSymbol = ConfigurationManager.AppSettings["EmptyRevisionSymbol"];

		public static readonly string RevisionFilter = ConfigurationManager.AppSettings["RevisionFilter"];

		public static readonly string SchemaFormat = ConfigurationManager.AppSettings["SchemaFormat"];

		public static readonly string SmartGatewayRequestProgId = ConfigurationManager.AppSettings["SmartGatewayRequestProgID"];

		public static readonly string RequestTypeUriRemoteServer = ConfigurationManager.AppSettings["RequestTypeUriRemoteServer"];

		/// <summary>
		/// Passed by RequestPuller to IGatewayRequests.Refresh on every polling pass.
		/// </summary>
		public static readonly string RequestTypeUriSync = ConfigurationManager.AppSettings["RequestTypeUriSync"];
	}
}
