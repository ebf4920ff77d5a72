/*
 * Declares a settings type that inherits all its behaviour from OutOfVaultSettings and adds no
 * members of its own.
 */
namespace JalvoVan.Std.Web.UI.WebControls.Lifecycle.OperationSettings 
{
	using JalvoVan.Std.Foundation.Data.Lifecycle;
	using JalvoVan.Std.Interop.JalvoVan.SmApplic;
	using JalvoVan.Std.Interop.JalvoVan.SmRecList;

	internal class NewReleaseSettings : OutOfVaultSettings
	{
		/// <summary>
		/// Hands every argument unchanged and in the same order to the base constructor, so any
		/// setup happens in OutOfVaultSettings.
		/// </summary>
		public NewReleaseSettings(
			ISmSession session, 
			IAttributeRowCollection attributeRowCollection, 
			ITaskData sourceTask, 
			ISmRecord objectDetails,
			OperationSettingsStyle operationSettingsStyle)
			: base(session, attributeRowCollection, sourceTask, objectDetails, operationSettingsStyle)
		{}
	}
}
