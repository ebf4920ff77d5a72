namespace JalvoVan.Std.Foundation.Data.Views.Navigation
{
	/// <summary>
	/// Enum DefinedForEnum
	/// </summary>
	public enum DefinedForEnum
	{
		/// <summary>
		/// ALL_SUPERCLASSES
		/// </summary>
		ALL_SUPERCLASSES = 0,
		/// <summary>
		/// MAIN_SUPERCLASS
		/// </summary>
		MAIN_SUPERCLASS = 1,
		/// <summary>
		/// PGM_PROJECTS
		/// </summary>
		PGM_PROJECTS = 2,
		/// <summary>
		/// PGM_TASK
		/// </summary>
		PGM_TASK = 3,
		/// <summary>
		/// WORKFLOW_PROCESS
		/// </summary>
		WORKFLOW_PROCESS = 4
	}
}
