using System;
using System.Xml;

namespace JalvoVan.Std.Gateway.Bts2004Adapter
{
	/// <summary>
	/// Defines the collection of properties for the transmit transport.
	/// </summary>
	internal class Bts2004AdapterTransmitProperties : BTS2004AdapterCommonProperties
	{

		#region Transmit Handler Properties
        /// <summary>
        /// Nothing in this class assigns this, so ThreadsPerCPU always returns 1.
        /// </summary>
        static int handlerthreadsPerCPU = 1;
        public static int ThreadsPerCPU
        {
            get { return handlerthreadsPerCPU; }
        }

        #endregion


        /// <summary>
        /// Default constructor.
        /// </summary>
        public Bts2004AdapterTransmitProperties ( string PropertiesUri ) : base ( PropertiesUri )
        {
        }

		/// <summary>
		/// Method to retrieve configuration properties from the handler property bag handed in.
		/// It is expected that there is always a property bag stored in the <see cref="INTERNAL_adaptersConfig">hidden property</see>.
		/// </summary>
		public static void TransmitHandlerConfiguration(XmlDocument configDOM)
		{
            
		}

		/// <summary>
		/// Method to retrieve configuration properties from the location property bag handed in.
		/// It is expected that there is always a property bag stored in the <see cref="INTERNAL_adaptersConfig">hidden property</see>.
		/// </summary>
		public override void LocationConfiguration(XmlDocument configDOM)
		{
			base.LocationConfiguration(configDOM);
			// This runs after the base config is read, so the extracted Uri is trimmed.
			UpdateUriForDynamicSend();
		}


        public override  void UpdateUriForDynamicSend()
		{
			int pos = Uri.LastIndexOf("SmObject://");
			// A position of 0 (already starts with it) or -1 (not present) leaves Uri unchanged.
			if (pos > 0)
			{
				string uri = Uri.Substring(pos);
				Uri = uri;
			}
		}
	}
}
