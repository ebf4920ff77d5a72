using System.Collections.Generic;

namespace JalvoVan.Std.Applications.WebEditor.Providers.ViewState
{
	/// <summary>
	/// The application-wide store of ViewStateProviderGlobal: one table of states by name, shared by all users.
	/// </summary>
	public sealed class GlobalViewStateSingleton
	{
		public static readonly GlobalViewStateSingleton Instance = new GlobalViewStateSingleton();

		public readonly IDictionary<string, object> ViewStates = new Dictionary<string, object>();

		private GlobalViewStateSingleton() { }
	}
}
