/*
 * Tree source returning untyped root nodes, and the children of a node given its id string.
 */
using System.Collections;

namespace JalvoVan.Std.VC.Data.Controls
{
    public interface ITreeDataSource
	{
		IEnumerable GetRootNodes();
		IEnumerable GetChildNodes(string parentNodeId);
	}
}
