using System.Configuration.Provider;

namespace JalvoVan.Std.Applications.WebEditor.Providers.ViewState
{
    /// <summary>
    /// Base class for page state providers.
    /// </summary>
    public abstract class ViewStateProviderBase : ProviderBase
    {

        /// <summary>
        /// Stores the state under a key; the name given here must be passed unchanged to
        /// LoadPageState to get it back.
        /// </summary>
        public abstract void SavePageState(string name, object viewState);

        public abstract object LoadPageState(string name);

    }
}
