/*
 * Maps each provider name to its clientSideCache flag, as CommonConfiguration fills it from the
 * ProviderInformation nodes. The dictionary starts empty, and names are unique keys.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Sequence.Service.Common.Configuration
{
    public class ProvidersInformationConfig
    {

        #region private members
        private Dictionary<string, bool> m_providerInformationConfig;
        #endregion

        #region public members
        public Dictionary<string, bool> ProviderInformationConfig
        {
            get { return m_providerInformationConfig; }
            set { m_providerInformationConfig = value; }
        }
        #endregion

        #region constructors
        public ProvidersInformationConfig()
        {
            this.m_providerInformationConfig = new Dictionary<string, bool>();
        } 
        #endregion
    }
}
