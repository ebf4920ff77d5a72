/*
 * Exposes gateway settings as static read-only fields of a class that cannot be instantiated.
 * Apart from the service name and the two login fields, every field is read from the application's
 * appSettings when the class is first used, in declaration order. If a numeric key is missing,
 * int.Parse or long.Parse throws inside the type initializer, so the first access to any field
 * fails with TypeInitializationException. A missing string key just leaves its field null.
 */
using System.Configuration;
using System.Globalization;

namespace JalvoVan.Std.Gateway.Constants
{
	/// <summary>
	/// Summary description for GlobalConstants.
	/// </summary>
	public sealed class GlobalConstants
	{
		public const string ServiceName = "JalvoVan Gateway Service";

		/// <summary>
		/// Private so that no instance exists; every member is static.
		/// </summary>
		private GlobalConstants()
		{
		}//---------------------End of GlobalConstants::GlobalConstants---------------------

		/// <summary>
		/// This login and UserPassword are passed to SmartHelper.Connect in
		/// SmartGatewayService.OnStart.
		/// </summary>
		public static readonly string UserLogin = "XMLdoc";

		public static readonly string UserPassword = "<password>";

		public static readonly string GatewayServiceApp = ConfigurationManager.AppSettings["GatewayServiceApp"];

		public static readonly string ConfigFileName = ConfigurationManager.AppSettings["ConfigFileName"];

		/// <summary>
		/// Parsed with a fixed en-US culture so that digit parsing does not depend on the machine's
		/// regional settings. This is the port of the service's HTTP remoting channel.
		/// </summary>
		public static readonly int HttpChannelPort = int.Parse(ConfigurationManager.AppSettings["HttpChannelPort"],
																  new CultureInfo("en-US"));

		public static readonly int ClientConnectionLimit = int.Parse(ConfigurationManager.AppSettings["ClientConnectionLimit"],
															 new CultureInfo("en-US"));

		public static readonly string RemotingObjectBroker = ConfigurationManager.AppSettings["RemotingObjectBroker"];

		public static readonly string RemotingObjectReceiver = ConfigurationManager.AppSettings["RemotingObjectReceiver"];

		public static readonly string BrokerUrl = ConfigurationManager.AppSettings["BrokerUrl"];

		public static readonly string ReceiverUrl = ConfigurationManager.AppSettings["ReceiverUrl"];

		public static readonly long RequestPullingDueTime = long.Parse(ConfigurationManager.AppSettings["RequestPullingDueTime"],
															new CultureInfo("en-US"));

		public static readonly long RequestPullingPeriodTime = long.Parse(ConfigurationManager.AppSettings["RequestPullingPeriodTime"],
																new CultureInfo("en-US"));
		
		public static readonly string JalvoVanUser = ConfigurationManager.AppSettings["JalvoVanUser"];

		public static readonly string ErpApp = ConfigurationManager.AppSettings["ErpApp"];

		/// <summary>
		/// Read from the key spelled ErpSyncServIniFile, which differs from the field name, so the
		/// config file must use that key.
		/// </summary>
		public static readonly string ErpSyncServerIniFile = ConfigurationManager.AppSettings["ErpSyncServIniFile"];

		public static readonly string BomRootELName = ConfigurationManager.AppSettings["BomRootElName"];

		public static readonly string UseRevFilter = ConfigurationManager.AppSettings["UseRevFilter"];

		public static readonly string EmptyRev = ConfigurationManager.AppSettings["EmptyRev"];

		public static readonly string LoggerConnectionFail = ConfigurationManager.AppSettings["Logger_ConnectionFail"];

		public static readonly string LoggerConnectionSucceeded = ConfigurationManager.AppSettings["Logger_ConnectionSucceeded"];

		public static readonly string LoggerLicenseFail = ConfigurationManager.AppSettings["Logger_LicenseFail"];


	}
}
