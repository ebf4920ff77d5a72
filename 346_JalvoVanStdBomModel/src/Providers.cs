using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Model.Interfaces
{
    /// <summary>The node types of the data model.</summary>
    public interface INodeTypesProvider
    {
        INodeType[] GetNodeTypes();
    }

    /// <summary>The link types of the data model.</summary>
    public interface ILinkTypesProvider
    {
        INodeType[] GetLinkTypes();
    }

    /// <summary>An icon by its name (null when there is none).</summary>
    public interface IMappingIconFactory
    {
        object GetIcon(string iconName);
    }
}
