using System;
using System.Collections;

namespace JalvoVan.Std.Data.Interfaces
{
	/// <summary>
	/// A data object: its type, its attribute values by name and the text shown for it.
	/// </summary>
	public interface INode
	{
		INodeType NodeType { get; }
		INodeAttributes Attributes { get; }
		string DisplayValue { get; }
		/// <summary>A copy of this node, to change and store without touching this one.</summary>
		INode CloneObject();
		/// <summary>Reads the node's stored values again.</summary>
		void Refresh();
	}

	/// <summary>
	/// A link is itself a node (it has a type and attributes) between a parent and a child node.
	/// </summary>
	public interface ILink : INode
	{
		INode ParentNode { get; set; }
		INode ChildNode { get; set; }
	}

	/// <summary>
	/// Attribute values of a node by attribute name; enumerates INodeAttribute entries.
	/// </summary>
	public interface INodeAttributes : IEnumerable
	{
		object this[string name] { get; set; }
		int Count { get; }
		bool Contains(INodeAttributes neededAttributes);
	}

	public interface INodeAttribute
	{
		string Name { get; }
		object Value { get; }
	}

	/// <summary>
	/// The type of a node: its name, display name, attribute definitions and super type.
	/// </summary>
	public interface INodeType
	{
		string Name { get; }
		string DisplayName { get; }
		IAttributeDefinitionCollection AttributeDefinitions { get; }
		IAttributeDefinitionCollection PrimaryAttributeDefinitions { get; }
		INodeType SuperNodeType { get; }
		bool IsImplementingBehavior(IBehavior behavior);
		/// <summary>The node types that nodes of this type may hold as children through the link type.</summary>
		INodeType[] GetAllowedCompositionTypes(IBaseLinkNodeType linkNodeType);
	}

	/// <summary>
	/// A link type; its Name and AttributeDefinitions are those of the link's own node type.
	/// </summary>
	public interface IBaseLinkNodeType : INodeType
	{
	}

	/// <summary>
	/// A link type that joins nodes of ParentType to nodes of ChildType.
	/// </summary>
	public interface ILinkNodeType : IBaseLinkNodeType
	{
		INodeType ParentType { get; }
		INodeType ChildType { get; }
	}

	/// <summary>
	/// A behaviour (mechanism) that node types may implement.
	/// </summary>
	public interface IBehavior
	{
		string Name { get; }
	}

	public enum AttributeTypeEnum
	{
		String,
		Text,
		Integer,
		Real,
		Boolean,
		Date,
		Lookup,
		Reference,
		ATTR_TYPE_MATRIX
	}

	/// <summary>
	/// The value type of an attribute.
	/// </summary>
	public interface IAttributeType
	{
		AttributeTypeEnum Type { get; }
	}

	public interface IAttributeDefinition
	{
		string Name { get; }
		IAttributeType AttributeType { get; }
		bool IsReadOnly { get; }
		bool IsPrimaryKey { get; }
		bool IsServiceAttribute { get; }
	}

	/// <summary>
	/// Attribute definitions in order, found by index or by name (case-insensitive).
	/// </summary>
	public interface IAttributeDefinitionCollection : IEnumerable
	{
		IAttributeDefinition this[int index] { get; }
		IAttributeDefinition this[string name] { get; }
		int Count { get; }
		int Add(IAttributeDefinition attributeDefinition);
		bool Contains(string name);
		void Sort(IComparer comparer);
	}

	public enum LinkDirectionEnum
	{
		Forward,
		Reverse
	}
}
