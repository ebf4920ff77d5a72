using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Interop.JalvoVan.SmApplic;

namespace JalvoVan.Std.Data.JalvoVan.Interfaces
{
	/// <summary>A node type that is a class of the PLM data model.</summary>
	public interface IJalvoVanNodeType : INodeType
	{
		ISmClass SmClass { get; }
	}

	/// <summary>A node that is an object of the PLM store.</summary>
	public interface IJalvoVanNode : INode
	{
		ISmObject SmObject { get; }
	}

	public interface IJalvoVanNodeFactory
	{
		INode CreateNodeFromSmObject(ISmObject smObject);
	}

	/// <summary>A behaviour that is a class mechanism of the PLM data model.</summary>
	public interface IJalvoVanBehavior : IBehavior
	{
		ISmClassMechanism SmBehavior { get; }
	}

	/// <summary>A query that is a PLM query definition.</summary>
	public interface IJalvoVanQueryDefinition : IQueryDefinition
	{
		ISmQueryDefinition SmQueryDefinition { get; }
	}

	public interface IJalvoVanQueryDefinitionFactory : IQueryDefinitionFactory
	{
	}
}
