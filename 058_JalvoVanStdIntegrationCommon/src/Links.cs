/*
 * Implements ILinks as an id-keyed Dictionary; ContainsInstance, callable only through ILinks,
 * scans every value and matches by reference, not by link id.
 */
using System.Collections.Generic;
namespace JalvoVan.Std.Integration.Common
{
    internal class Links : Dictionary<int, ILink>, ILinks
    {
        bool ILinks.ContainsInstance(ILink link)
        {
            foreach (KeyValuePair<int, ILink> pair in this)
            {
                if (pair.Value == link)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
