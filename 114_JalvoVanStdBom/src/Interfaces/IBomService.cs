namespace JalvoVan.Std.Bom.Interfaces
{
	/// <summary>A service the BOM tools register in the ServiceFactory by its type.</summary>
	public interface IBomService
	{
	}

	/// <summary>Retrieves the specification links of a node, narrowed to the selected node type.</summary>
	public interface ISpecificationNodeRetriever : INodeRetriever, INodeTypeSelectorClient
	{
	}
}
