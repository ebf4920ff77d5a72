using System.Xml;

namespace JalvoVan.Std.Gateway.Bts2004Adapter
{
	/// <summary>
	/// Defines the collection of common properties for all transports.
	/// </summary>
	internal abstract class BTS2004AdapterCommonProperties : Microsoft.Samples.BizTalk.Adapters.BaseAdapter.ConfigProperties
	{
		/// <summary>
		/// Each constant below is used only as shown in this file tree: POLLING_INTERVAL doubles as
		/// the polling default in seconds and as the seconds-per-minute factor, and ERROR_THRESHOLD
		/// seeds receive locations.
		/// </summary>
		protected const string USERNAME            = "";
		protected const string PASSWORD            = "";
		protected const int    POLLING_INTERVAL		= 60;
		protected const int    ERROR_THRESHOLD		= 10;

		//
		// Constructors
		//

		/// <summary>
		/// Default constructor.
		/// </summary>
		public BTS2004AdapterCommonProperties(string uri) : base(uri)
		{
		}

		/// <summary>
		/// Method to retrieve configuration properties from the location property bag handed in.
		/// It is expected that there is always a property bag stored in the <see cref="INTERNAL_adaptersConfig">hidden property</see>.
		/// </summary>
		public override void LocationConfiguration(XmlDocument configDOM)
		{
			Extract(configDOM, "/Config/uri");

		}

		/// <summary>
		/// Extracts the polling interval converting from the unit of measure given in the configuration.
		/// </summary>
		/// <returns>The polling interval in seconds.</returns>
		public static int ExtractPollingInterval(XmlDocument document)
		{
			int pollingInterval = ExtractInt(document, "/Config/pollingInterval");
			string pollingUnitOfMeasure = Extract(document, "/Config/pollingUnitOfMeasure");

			switch(pollingUnitOfMeasure)
			{
				case "Minutes" : pollingInterval *= POLLING_INTERVAL;
					break;
				case "Hours"   : pollingInterval *= 3600;
					break;
				// Int arithmetic: a value above 24855 days overflows.
				case "Days"    : pollingInterval *= 86400;
					break;
				default        : // Seconds: no need to convert
					break;
			}
			return pollingInterval;
		}		
	}
}
