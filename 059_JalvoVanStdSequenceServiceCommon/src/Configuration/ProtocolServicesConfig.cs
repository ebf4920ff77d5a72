/*
 * Holds one protocol handler definition read from configuration: the assembly to load, the handler
 * type to create from it and the provider names it serves. ProtocolServicesManager registers the
 * single created handler under every name in ProvidersConfig.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Sequence.Service.Common.Configuration
{
    public class ProtocolServicesConfig
    {
        #region private members

        private string m_assemblyNameConfig;
        private string m_handlerNameConfig;
        private List<string> m_providersConfig;
        #endregion
        #region public members

        public string AssemblyNameConfig
        {
            get { return m_assemblyNameConfig; }
            set { m_assemblyNameConfig = value; }
        }
        public string HandlerNameConfig
        {
            get { return m_handlerNameConfig; }
            set { m_handlerNameConfig = value; }
        }
        public List<string> ProvidersConfig
        { 
            get { return m_providersConfig; }
            set { m_providersConfig = value; }
        } 
        #endregion
        #region public constructors
        /// <summary>
        /// Starts with an empty provider list so callers can add names without a null check.
        /// </summary>
        public ProtocolServicesConfig()
        {
            this.m_providersConfig = new List<string>();
        }

        public ProtocolServicesConfig(string assemblyName, string handlerName, List<string> providers)
        {
            // Keeps the caller's list reference; later changes to that list show here.
            this.ProvidersConfig = providers;
            this.AssemblyNameConfig = assemblyName;
            this.HandlerNameConfig = handlerName;
        } 
        #endregion

    }
}
