namespace JalvoVan.Std.Bom.Interfaces
{
	/// <summary>
	/// Using IConfigurationKeys we can control the behaviour of the NodeNavigator
	/// At this time we have one ability we can set inside this is the Support key behavior
	/// </summary>
	public interface IConfigurationKeys
	{
		/// <summary>
		/// Switches the NodeNavigator support key behaviour.
		/// </summary>
		bool SupportKey
		{
			get;
		}
	}
}
