/*
 * Keeps view state in the ViewStates collection of the shared GlobalViewStateSingleton instance,
 * keyed only by name, so every session sees the same entries.
 */
namespace JalvoVan.Std.Applications.WebEditor.Providers.ViewState
{
	/// <summary>
	/// Summary description for ViewStateProviderGlobal.
	/// </summary>
	public class ViewStateProviderGlobal : ViewStateProviderBase
	{
		public override void SavePageState(string name, object viewState)
		{
			GlobalViewStateSingleton.Instance.ViewStates.Add(name, viewState);
		}


		public override object LoadPageState(string name)
		{
			return GlobalViewStateSingleton.Instance.ViewStates[name];
		}

	}
}
