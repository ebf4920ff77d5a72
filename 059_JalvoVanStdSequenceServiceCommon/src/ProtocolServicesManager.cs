using System.Collections.Generic;
using JalvoVan.Std.Sequence.Service.Common.Interfaces;
using JalvoVan.Std.Sequence.Service.Common.Configuration;


namespace JalvoVan.Std.Sequence.Service.Common
{
	/// <summary>
	/// Maps every configured provider name to the handler instance loaded for it. Several providers
	/// can share one instance.
	/// </summary>
	public class ProtocolServicesManager : IProtocolServicesManager
	{
		#region private members

		private Dictionary<string, IProtocolServices> m_protocolServices; 
		#endregion
		#region public members

		/// <summary>
		/// Holds all loaded providers
		/// </summary>
		public Dictionary<string, IProtocolServices> ProtocolServices
		{
			get { return m_protocolServices; }
		} 
		#endregion

		#region public constructors
		public ProtocolServicesManager(List<ProtocolServicesConfig> protocolServicesConfig)
		{
			// Uses the reflection-based binder; the other constructor allows a different binder to
			// be supplied.
			LoadProviders(new AssemblyBinder(), protocolServicesConfig);
		}
		
		public ProtocolServicesManager(IAssemblyBinder assemblyBinder, List<ProtocolServicesConfig> protocolServicesConfig)
		{			
			LoadProviders(assemblyBinder, protocolServicesConfig);
		} 
		#endregion

		#region private methods
		/// <summary>
		/// This function loads the providers from the configuration
		/// </summary>
		private void LoadProviders(IAssemblyBinder assemblyBinder, List<ProtocolServicesConfig> protocolServicesConfig)
		{
			object protocolServices;
			m_protocolServices = new Dictionary<string, IProtocolServices>();
			// Loop over all the configuration setting for protocols and their providers
			foreach (ProtocolServicesConfig config in protocolServicesConfig)
			{
				// Load the assembly and create the protocol object
				assemblyBinder.SetAssemblyInstance(config.AssemblyNameConfig);
				// No constructor arguments are passed, so every handler type needs a public
				// parameterless constructor.
				assemblyBinder.GetObjectFromAssembly(config.HandlerNameConfig, out protocolServices, null);

				// When an assembly fails to load, its providers are skipped silently.
				if (protocolServices != null)
				{
					// And add it to the list of all protocols
					foreach (string providerName in config.ProvidersConfig)
					{
						// The 'as' cast stores null for a type that does not implement
						// IProtocolServices, and callers will then fail on use. A provider name
						// listed twice throws.
						ProtocolServices.Add(providerName, protocolServices as IProtocolServices);
					}
				}
			}
		} 
		#endregion
	}
}
