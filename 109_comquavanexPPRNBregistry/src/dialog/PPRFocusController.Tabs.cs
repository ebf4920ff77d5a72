namespace com.quavanex.PPRNBregistry.dialog
{
	public partial class PPRFocusController
	{
		/// <summary>
		/// The explorer tabs: the widgets of the dialog file named by the settings path
		/// (resources/dialog/&lt;path&gt;.xml), built under the main tab page.
		/// </summary>
		private void buildExplorerTabs(com.quavanex.catjsystem.CATSession session)
		{
			if (_settingsPath != null)
				mainTabPage.instanciate(_settingsPath, mainTabPage.getName(), this);
		}
	}
}
