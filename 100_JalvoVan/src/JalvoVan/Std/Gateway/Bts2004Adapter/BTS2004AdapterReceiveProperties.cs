using System.Xml;

namespace JalvoVan.Std.Gateway.Bts2004Adapter
{
	/// <summary>
	/// Defines the collection of properties for the receive transport.
	/// </summary>
	internal class BTS2004AdapterReceiveProperties : BTS2004AdapterCommonProperties
	{
		private int    pollingInterval;
		/// <summary>
		/// These handler-level defaults are static and shared by every receive location in the
		/// process. They are copied only when a location is constructed, so later handler reloads
		/// do not reach existing instances.
		/// </summary>
		private static int handlerPollingInterval= POLLING_INTERVAL;
		private static int handlerMaximumNumberOfObjects = 0;
		private int    maximumNumberOfObjects;
		private int    errorThreshold;
		private string agentLocation =string.Empty;

		#region Properties

		//
		// Public property accessors
		//

		/// <summary>
		/// Gets the polling interval in seconds.
		/// </summary>
		public int PollingInterval
		{
			get { return pollingInterval; }
		}

		/// <summary>
		/// Gets the maximum number of objects in an outbound batch.
		/// </summary>
		public int MaximumNumberOfObjects
		{
			get { return maximumNumberOfObjects; }
		}

		/// <summary>
		/// Gets the threshold of errors that will be tolerated until shuting down transport.
		/// </summary>
		public int ErrorThreshold
		{
			get { return errorThreshold; }
		}

		#endregion	
		//
		// Constructors
		//

		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public BTS2004AdapterReceiveProperties(string uri) : base(uri)
		{
			// The handler values apply until LocationConfiguration overwrites them from the
			// location's own config.
			pollingInterval         = handlerPollingInterval;
			maximumNumberOfObjects  = handlerMaximumNumberOfObjects;
			errorThreshold          = ERROR_THRESHOLD;
		}

		#endregion

		/// <summary>
		/// Method to retrieve configuration properties from the handler property bag handed in.
		/// It is expected that there is always a property bag stored in the <see cref="INTERNAL_adaptersConfig">hidden property</see>.
		/// </summary>
		public static void ReceiveHandlerConfiguration(XmlDocument configDOM)
		{
			// This must run before locations are constructed for the values to become their
			// defaults.
			handlerPollingInterval        = ExtractPollingInterval(configDOM);
			// The handler level reads maximumNumberOfObjects, but the location level reads
			// maximumBatchSize into the same field.
			handlerMaximumNumberOfObjects = IfExistsExtractInt(configDOM, "/Config/maximumNumberOfObjects");
		}

		/// <summary>
		/// Method to retrieve configuration properties from the location property bag handed in.
		/// It is expected that there is always a property bag stored in the <see cref="INTERNAL_adaptersConfig">hidden property</see>.
		/// </summary>
		public override void LocationConfiguration(XmlDocument configDOM)
		{
			// The base call reads /Config/uri before the location-specific values are read.
			base.LocationConfiguration(configDOM);
			pollingInterval         = ExtractPollingInterval(configDOM);
			maximumNumberOfObjects  = IfExistsExtractInt(configDOM, "/Config/maximumBatchSize");
			// Unlike the neighbouring values, this is read with ExtractInt rather than the
			// IfExists form.
			errorThreshold          = ExtractInt(configDOM, "/Config/errorThreshold");
			agentLocation = IfExistsExtract(configDOM, "/Config/agentLocation");
		}		
	}
}
