/*
 * Creates display nodes for copy, default value and sequence mappers, with one method for each
 * kind.
 */
namespace JalvoVan.Std.Bom.Maps.UI.Logic.Interfaces
{
    public interface IMapperDisplayNodeFactory
    {
        IMapperDisplayNode CreateCopyMapperDisplayNode();

        IMapperDisplayNode CreateDefaultValueMapperDisplayNode();

        IMapperDisplayNode CreateSequenceMapperDisplayNode();
    }
}
