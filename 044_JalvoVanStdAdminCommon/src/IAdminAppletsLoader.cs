/*
 * Declares a loader that loads applets under a parent WorkItem.
 */
using JalvoVan.Std.Common.Infrastructure.CompositeUI;

namespace JalvoVan.Std.Admin.Common
{
    public interface IAdminAppletsLoader
    {
        void Load(WorkItem parentWorkItem);
    }
}
