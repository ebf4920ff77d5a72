/*
 * Maps the filter editor's main screen help context to help ID 19700 and passes every other
 * context to the base provider.
 */
namespace JalvoVan.Std.Filters.JalvoVan
{
	using Common.JalvoVan.Help;
	using global::JalvoVan.Std.Interop.JalvoVan.SmApplic;

	public class JalvoVanFilterEditroHelpProvider : JalvoVanHelpProvider
	{
		public JalvoVanFilterEditroHelpProvider(ISmSession smSession)
			: base(smSession)
		{
		}

		#region Overrides of JalvoVanHelpProvider

		/// <summary>
		/// The match is exact and case-sensitive.
		/// </summary>
		protected override int GetJalvovanHelpContext(string helpContext)
		{
			switch(helpContext)
			{
				case "FilterEditorMainScreen":
					return 19700;

				default:
					return base.GetJalvovanHelpContext(helpContext);
			}
		}

		#endregion
	}
}
