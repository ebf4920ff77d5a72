namespace JalvoVan.Std.Sequence.Service
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    using JalvoVan.Std.Foundation.Logger;
    using JalvoVan.Std.Sequence.Service.Common;
    using JalvoVan.Std.Sequence.Service.Common.Interfaces;
    using JalvoVan.Std.Sequence.Service.Configuration;
    using JalvoVan.Std.Sequence.Service.Interfaces;

    /// <summary>
    /// The providers manager.
    /// </summary>
    public class ProvidersManager : IProvidersManager, IEnumerable
    {
        /// <summary>
        /// The m_assembly binder.
        /// </summary>
        private readonly IAssemblyBinder m_assemblyBinder;

        /// <summary>
        /// The m_server config.
        /// </summary>
        private readonly IServerConfiguration m_serverConfig;

        /// <summary>
        /// The m_sequence providers.
        /// </summary>
        private readonly Dictionary<string, ISequenceProvider> m_sequenceProviders;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProvidersManager"/> class.
        /// </summary>
        /// <param name="serverConfiguration">
        /// The server configuration.
        /// </param>
        /// <param name="assemblyBinder">
        /// The assembly binder.
        /// </param>
        public ProvidersManager(IServerConfiguration serverConfiguration, IAssemblyBinder assemblyBinder)
        {
            // The configuration must be assigned before InitializeProviders runs, because that
            // method reads the provider list from it during construction.
            this.m_serverConfig = serverConfiguration;
            this.m_sequenceProviders = new Dictionary<string, ISequenceProvider>();
            this.m_assemblyBinder = assemblyBinder;
            // Providers are loaded and initialized eagerly, so a bad provider entry makes
            // construction throw rather than failing on first use.
            this.InitializeProviders();
        }

        #region Interface Functions

        /// <summary>
        /// Gets an item at the index provided.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        public ISequenceProvider this[string name]
        {
            get
            {
                // An unknown name yields null instead of throwing, so callers that dereference the
                // result without checking will fail with a null reference.
                if (this.m_sequenceProviders.ContainsKey(name))
                {
                    return this.m_sequenceProviders[name];
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion

        #region Implementation of IEnumerable.

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get { return this.m_sequenceProviders.Count; }
        }

        /// <summary>
        /// The get enumerator.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // Enumeration yields KeyValuePair entries of name and provider, not providers alone.
            return this.m_sequenceProviders.GetEnumerator();
        }

        #endregion

        #region Implementation

        /// <summary>
        /// The initialize providers.
        /// </summary>
        private void InitializeProviders()
        {
            object loadedObject;
            ISequenceProvider seqProvider;
            // Entries are visited in dictionary order, so the order in which providers initialize
            // is not guaranteed to match the configuration order.
            foreach (KeyValuePair<string, ServerProviderInformation> pair in
                this.m_serverConfig.ServerData.ServerProviderInformationData)
            {
                ServerProviderInformation providerInformation = pair.Value;

                //// Check whether provider exists already
                if (this.m_sequenceProviders.ContainsKey(providerInformation.Name))
                {
                    // The configuration dictionary is keyed by name as well, so a duplicate is
                    // normally rejected earlier when that dictionary is filled.
                    throw new ApplicationException(
                        string.Format(
                            "Sequence provider name \"{0}\" is defined more than once.", providerInformation.Name));
                }

                //// Set the assembly where the handler type will be resided
                this.m_assemblyBinder.SetAssemblyInstance(providerInformation.AssemblyName);

                //// Load provider's object
                this.m_assemblyBinder.GetObjectFromAssembly(providerInformation.HandlerName, out loadedObject, null);

                //// Verify loaded object is not NULL
                if (loadedObject == null)
                {
                    //// Could not load object - throw an exception and log it
                    Logger.Log(
                        LogTypes.Warning,
                        "Could not load provider object for provider \"{0}\"",
                        new Context("SequenceService"),
                        providerInformation.HandlerName);
                    // Loading stops at the first provider that cannot be created, leaving no
                    // partially built manager behind.
                    throw new ApplicationException("Null provider object");
                }

                //// Cast object in order to initialize it
                seqProvider = loadedObject as ISequenceProvider;
                // A loaded object that does not implement ISequenceProvider becomes null after the
                // cast and fails here with a null reference.
                seqProvider.Initialize(providerInformation.Parameters);

                //// Add provider to manager
                this.m_sequenceProviders.Add(providerInformation.Name, seqProvider);
            }
        }

        #endregion
    }
}
