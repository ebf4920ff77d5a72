/*
 * Adds behaviors one at a time, returns them as an array, and checks whether a leading node is
 * supported.
 */
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface ILeadingObjectSupportedBehaviors
    {
        void AddBehavior(IBehavior behavior);
        IBehavior[] GetSupportedBehaviors();
        bool IsLeadingObjectSupported(INode leadingObject);
    }
}
