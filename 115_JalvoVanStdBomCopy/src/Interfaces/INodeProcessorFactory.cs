/*
 * Contract for building a copying node processor from a processor context.
 */
using System.Web;

namespace JalvoVan.Std.Bom.Copy.Interfaces
{
    public interface INodeProcessorFactory
    {
        ICopyingNodeProcessor CreateNodeProcessor(INodeProcessorContext nodeProcessorContext);
    }
}
