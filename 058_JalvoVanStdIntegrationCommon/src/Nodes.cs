/*
 * Implements INodes as an id-keyed Dictionary; ContainsInstance, reachable only through an INodes
 * reference, scans all values for that exact node object.
 */
using System.Collections.Generic;

namespace JalvoVan.Std.Integration.Common
{
    internal class Nodes : Dictionary<int, INode>, INodes
    {
        #region INodes Members

        bool INodes.ContainsInstance(INode node)
        {
            foreach (KeyValuePair<int, INode> pair in this)
            {
                if (pair.Value == node)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
