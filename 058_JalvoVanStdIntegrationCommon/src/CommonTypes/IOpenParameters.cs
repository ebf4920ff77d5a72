/*
 * Declares the options for opening a file: its path, configuration and display-state names, and
 * flags for how it loads.
 */
namespace JalvoVan.Std.Integration.Common.CommonTypes
{
	/// <summary>
	/// Summary description for IOpenParameters.
	/// </summary>
	public interface IOpenParameters
	{
		/// <summary>
		/// OpenParameters throws FileNotFoundException when this is set to a missing file.
		/// </summary>
		string FilePath {get; set;}
		string Configuration {get; set;}
		string DisplayState {get; set;}
		bool SelectiveOpen {get; set;}
		bool DoNotLoadHidden {get; set;}
		bool ViewOnly{get; set;}
		bool LoadModel{get; set;}
		bool LightWeight{get; set;}
	}
}
