/*
 * Grouping node that exposes only a read-only caption string.
 */
namespace JalvoVan.Std.Bom.Editor.UI.Logic.Interfaces
{
	public interface IGroupingNode
	{
        #region Properties

        string Caption
        {
            get;
        }

        #endregion Properties 
	}
}
