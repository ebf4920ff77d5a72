/*
 * Holds the selected replace part option as a read-write enum value.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	/// <summary>
	/// Summary description for IReplacePartOptions.
	/// </summary>
	public interface IReplacePartOptions
	{
	    #region Properties

        ReplacePartOptionsEnum SelectedOption
        {
            get;
            set;
        }
        #endregion Properties
	}
}
