/*
 * Edit buffers for BOM mappings. EditableMapping copies the name and node mappings of an IMapping
 * on construction and on CancelChanges, and lets the editor look up, add and remove node mappings.
 * On ApplyChanges it replaces the original's node mappings with fresh copies. Only NodeMapping
 * instances are cloned; other implementations are shared as the same object. EditableNodeMapping
 * buffers only the source and target node types; its other members act on the wrapped mapping at
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps
{
	/// <summary>
	/// A mapping opened in the editor: its name and copies of its node mappings are changed here and
	/// reach the original mapping only on ApplyChanges.
	/// </summary>
	public class EditableMapping : IEditableMapping
	{
		private readonly IMapping originalMapping;
		private readonly List<INodeMapping> nodeMappings = new List<INodeMapping>();

		public EditableMapping(IMapping originalMapping)
		{
			this.originalMapping = originalMapping;
			// Loads the buffer from the original, so originalMapping must not be null.
			CancelChanges();
		}

		public string Name { get; set; }

		public string Identifier { get { return originalMapping.Identifier; } }

		public INodeMapping[] GetNodeMapping(INode node)
		{
			// Matching is by type name, not by reference, and can return several mappings. A
			// mapping without a source type never matches.
			return nodeMappings.FindAll(delegate(INodeMapping m) { return m.SourceNodeType != null && m.SourceNodeType.Name == node.NodeType.Name; }).ToArray();
		}

		public void AddNodeMapping(INodeMapping nodeMapping) { nodeMappings.Add(nodeMapping); }

		public void RemoveNodeMapping(INodeMapping nodeMapping) { nodeMappings.Remove(nodeMapping); }

		public IEnumerator GetEnumerator() { return nodeMappings.GetEnumerator(); }

		public void ApplyChanges()
		{
			originalMapping.Name = Name;
			// Removal goes over a snapshot because RemoveNodeMapping changes the collection being
			// enumerated, which a live enumerator may reject.
			foreach (INodeMapping nodeMapping in GetList(originalMapping))
				originalMapping.RemoveNodeMapping(nodeMapping);
			foreach (INodeMapping nodeMapping in nodeMappings)
				originalMapping.AddNodeMapping(Copy(nodeMapping));
		}

		public void CancelChanges()
		{
			Name = originalMapping.Name;
			// Clearing first keeps repeated cancels from duplicating entries.
			nodeMappings.Clear();
			foreach (INodeMapping nodeMapping in GetList(originalMapping))
				nodeMappings.Add(Copy(nodeMapping));
		}

		private static IEnumerable GetList(IMapping mapping)
		{
			ArrayList list = new ArrayList();
			foreach (INodeMapping nodeMapping in mapping) list.Add(nodeMapping);
			return list;
		}

		private static INodeMapping Copy(INodeMapping nodeMapping)
		{
			// A non-NodeMapping entry is the same object in the buffer and the original, so
			// changes to it are never isolated.
			return nodeMapping is NodeMapping ? ((NodeMapping)nodeMapping).Clone() : nodeMapping;
		}

	}
	/// <summary>A new node mapping being edited: the chosen node types reach it on ApplyChanges.</summary>
	public class EditableNodeMapping : IEditableNodeMapping
	{
		private readonly INodeMapping nodeMapping;
		private INodeType sourceNodeType, targetNodeType;

		public EditableNodeMapping(INodeMapping nodeMapping) { this.nodeMapping = nodeMapping; }

		public void SetSourceNodeType(INodeType newSourceNodeType) { sourceNodeType = newSourceNodeType; }
		public void SetTargetNodeType(INodeType newTargetNodeType) { targetNodeType = newTargetNodeType; }

		/// <summary>
		/// Writes both buffered types, nulls included.
		/// </summary>
		public void ApplyChanges()
		{
			nodeMapping.SourceNodeType = sourceNodeType;
			nodeMapping.TargetNodeType = targetNodeType;
		}

		/// <summary>
		/// Resets both types to null instead of reading them from the wrapped mapping. The
		/// constructor leaves them null too.
		/// </summary>
		public void CancelChanges() { sourceNodeType = targetNodeType = null; }

		/// <summary>
		/// These properties read and write the buffer, not the wrapped mapping.
		/// </summary>
		public INodeType SourceNodeType { get { return sourceNodeType; } set { sourceNodeType = value; } }
		public INodeType TargetNodeType { get { return targetNodeType; } set { targetNodeType = value; } }
		public IList<IMapper> Mappers { get { return nodeMapping.Mappers; } }
		/// <summary>
		/// Unlike the node types, MappingConditions and RelationLinkType write straight through,
		/// and CancelChanges does not undo them.
		/// </summary>
		public IMappingConditions MappingConditions { get { return nodeMapping.MappingConditions; } set { nodeMapping.MappingConditions = value; } }
		public void MapAttributes(INodeAttributes sourceAttributes, INodeAttributes destinationAttributes) { nodeMapping.MapAttributes(sourceAttributes, destinationAttributes); }
		public void AddLinkMapping(INodeMapping linkMapping) { nodeMapping.AddLinkMapping(linkMapping); }
		public void RemoveLinkMapping(INodeMapping linkNodeMapping) { nodeMapping.RemoveLinkMapping(linkNodeMapping); }
		public INodeMapping[] GetLinkMappings(ILink link) { return nodeMapping.GetLinkMappings(link); }
		public IEnumerator GetLinkMappingsEnumerator() { return nodeMapping.GetLinkMappingsEnumerator(); }
		public ILinkNodeType RelationLinkType { get { return nodeMapping.RelationLinkType; } set { nodeMapping.RelationLinkType = value; } }
		public bool SupportsRelationLink { get { return nodeMapping.SupportsRelationLink; } }
	}
}
