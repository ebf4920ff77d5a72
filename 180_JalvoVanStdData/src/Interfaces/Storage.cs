using System;
using System.Collections;

namespace JalvoVan.Std.Data.Interfaces
{
	/// <summary>
	/// Finds node types by name.
	/// </summary>
	public interface INodeTypeFactory
	{
		INodeType GetNodeTypeByName(string name);
	}

	/// <summary>
	/// Makes new, not yet stored links.
	/// </summary>
	public interface INodeFactory
	{
		ILink CreateLink(IBaseLinkNodeType linkNodeType);
		ILink CreateLink(IBaseLinkNodeType linkNodeType, INode parentNode, INode childNode);
	}

	/// <summary>
	/// Reads and writes nodes and links of the store.
	/// </summary>
	public interface INodesStorage
	{
		ICollection RetrieveNodes(IQueryDefinition queryDefinition);
		ICollection RetrieveLinksForNode(INode node, IQueryDefinition queryDefinition);
		/// <summary>Reloads the named attribute values of the node from the store.</summary>
		void RetrieveNodeAttributes(INode node, string[] attributeNames);
		bool IsLinkAllowed(INode parentNode, INode childNode, IBaseLinkNodeType linkNodeType);
		ILink AddLink(ILink link);
		void UpdateLink(ILink link);
		void RemoveLink(ILink link);
		void UpdateNode(INode node);
	}

	/// <summary>
	/// The type hierarchy of the store: a node type and its super types, nearest first.
	/// </summary>
	public interface INodeStorageSchema
	{
		INodeType[] GetParentNodeTypesHierarchy(INodeType nodeType);
	}

	/// <summary>
	/// A query built by adding conditions of the types the store supports.
	/// </summary>
	public interface IQueryDefinition
	{
		IQueryCondition AddQueryCondition(Type conditionType);
	}

	public interface IQueryCondition
	{
	}

	public interface IQueryDefinitionFactory
	{
		IQueryDefinition NewQueryDefinition();
	}

	/// <summary>
	/// Lookup values of an attribute, key to display value; enumerates DictionaryEntry items.
	/// </summary>
	public interface ILookup : IEnumerable
	{
		string this[object key] { get; }
		int Count { get; }
	}

	public interface ILookupFactory
	{
		ILookup GetLookup(IAttributeDefinition attributeDefinition);
	}

	/// <summary>
	/// The objects a reference attribute may point at, and the display text of one of them.
	/// </summary>
	public interface IReferenceFactory
	{
		IList GetReferenceList(IAttributeDefinition attributeDefinition);
		object GetReferenceDisplayValue(IAttributeDefinition attributeDefinition, object key);
	}

	public interface ISequences
	{
		object IncrementValue(string sequenceName);
	}

	public interface ISequencesFactory
	{
		ISequences GetSequences(string sequenceName);
	}

	public interface IProduct
	{
		int ID { get; }
	}

	public interface IProductView
	{
		string Caption { get; }
		int ID { get; }
	}

	/// <summary>
	/// The part a node type plays in a query: the type queried, a link type, or the type linked to.
	/// </summary>
	public enum SourceRole
	{
		Main,
		Link,
		Linked
	}

	/// <summary>A node type taking part in a query.</summary>
	public interface IQueryNodeTypeSource
	{
	}

	/// <summary>One sort item of a query.</summary>
	public interface IOrderByItem
	{
	}

	/// <summary>
	/// Something edited on a copy: ApplyChanges keeps the edits, CancelChanges drops them.
	/// </summary>
	public interface IEditable
	{
		void ApplyChanges();
		void CancelChanges();
	}

	public delegate void ChangedEventHandler(object sender, EventArgs e);

	/// <summary>
	/// Raises OnChanged on each change; between BeginUpdate and EndUpdate changes are collected
	/// and raised once at the end.
	/// </summary>
	public interface IChangeNotify
	{
		void BeginUpdate();
		void EndUpdate();
		event ChangedEventHandler OnChanged;
	}
}
