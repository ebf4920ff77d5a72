using System.Collections;
using System.Collections.Generic;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps
{
  /// <summary>
  /// Represents complete mapping for a node node.
  /// </summary>
  public class Mapping: IMapping
  {
    private readonly INodeStorageSchema nodeStorageSchema;
    private string name;
    private string identifier;
    /// <summary>
    /// Keyed by node type, as used through Get.
    /// </summary>
    private MappingsListBase<INodeMapping> nodeMappings = new MappingsListBase<INodeMapping>();

    /// <summary>
    /// Ctor.
    /// </summary>
    /// <param name="mappingName">Name of the mapping.</param>
    /// <param name="mappingIdentifier">The mapping identifier.</param>
    /// <param name="nodeStorageSchema">The node store schema object.</param>
    public Mapping(string mappingName, string mappingIdentifier, INodeStorageSchema nodeStorageSchema)
    {
      name = mappingName;
      identifier = mappingIdentifier;
      this.nodeStorageSchema = nodeStorageSchema;
    }

    #region IMapping Members

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>The name.</value>
    public string Name
    {
      get { return name; }
      set { name = value; }
    }

    /// <summary>
    /// Gets the identifier.
    /// </summary>
    /// <value>The identifier.</value>
    public string Identifier
    {
      get { return identifier; }
    }

    /// <summary>
    /// Gets the node mapping.
    /// </summary>
    /// <param name="node">The node.</param>
    /// <returns>The node mapping</returns>
    public INodeMapping[] GetNodeMapping(INode node)
    {
      // Exact node type mappings take priority; parent types are consulted only when the node's
      // own type has none.
      IList<INodeMapping> mappings = nodeMappings.Get(node.NodeType);
      
      // if can not find mappings and node type has storage schema, 
      // try to find mappings of parents node types.
      if (nodeStorageSchema != null && mappings.Count == 0)
      {
        // Parents are searched in the order the schema returns. The first parent type with any
        // mappings wins, and further parents are not consulted.
        INodeType[] parentNodeTypes = nodeStorageSchema.GetParentNodeTypesHierarchy(node.NodeType);
        foreach (INodeType parentNodeType in parentNodeTypes)
        {
          mappings = nodeMappings.Get(parentNodeType);
          if (mappings.Count > 0)
            break;
        }
      }

      // now filter only the mapping that matched the conditions
      List<INodeMapping> filteredMappings = new List<INodeMapping>();
      // A mapping with no conditions always matches. Evaluation stops at the first false
      // condition.
      foreach (INodeMapping mapping in mappings)
      {
        bool matchedConditions = true;
        IEnumerator enumerator = mapping.MappingConditions.GetEnumerator();
        while (matchedConditions && enumerator.MoveNext())
        {
          IMappingCondition condition = (IMappingCondition) enumerator.Current;
          matchedConditions = condition.Evaluate(node);
        }
        if (matchedConditions)
          filteredMappings.Add(mapping);
      }

      // May be empty when nothing matched or no type in the hierarchy has mappings.
      return filteredMappings.ToArray();
    }

    /// <summary>
    /// Adds the node mapping.
    /// </summary>
    /// <param name="nodeMapping">The node mapping.</param>
    public void AddNodeMapping(INodeMapping nodeMapping)
    {
      nodeMappings.Add(nodeMapping);
    }

    /// <summary>
    /// Removes the node mapping.
    /// </summary>
    /// <param name="nodeMapping">The node mapping.</param>
    public void RemoveNodeMapping(INodeMapping nodeMapping)
    {
      nodeMappings.Remove(nodeMapping);
    }

    #endregion

    #region IEnumerable Members

    /// <summary>
    /// Returns an enumerator that iterates through a collection.
    /// </summary>
    /// <returns>An <see cref="T:System.Collections.IEnumerator"></see> object that can be used to iterate through the collection.</returns>
    public IEnumerator GetEnumerator()
    {
      return nodeMappings.GetEnumerator();
    }

  	#endregion
  }
}
