using System;
using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Bom.Maps.Mappers;
using JalvoVan.Std.Data.Interfaces;


namespace JalvoVan.Std.Bom.Maps
{
	/// <summary>
	/// A class to hold the differnet mappers.
	/// </summary>
  public class MapperFactory : IMapperFactory
  {
    /// <summary>
    /// Shared by every copy mapper this factory creates.
    /// </summary>
    private IMapperValueConvertor mapperValueConvertor;

    public MapperFactory() : this(new MapperValueConvertor())
    {
    }

    public MapperFactory(IMapperValueConvertor mapperValueConvertor)
    {
      this.mapperValueConvertor = mapperValueConvertor;
    }

    #region IMapperFactory Members

		/// <summary>
		/// Returns a copy mapper.
		/// </summary>
		/// <param name="copyMapperDefinition">The copy mapper definition.</param>
		/// <param name="sourceNodeType">Type of the source node.</param>
		/// <param name="targetNodeType">Type of the target node.</param>
		/// <returns></returns>
    public ICopyMapper CreateCopyMapper(ICopyMapperDefinition copyMapperDefinition, INodeType sourceNodeType, INodeType targetNodeType)
    {
      // Either attribute may come back null when its node type is null; CopyMapper accepts that,
      // but mapping with a null attribute will fail.
      IAttributeDefinition sourceAttribute = GetAttribute(copyMapperDefinition.SourceAttributeName, sourceNodeType);
      IAttributeDefinition targetAttribute = GetAttribute(copyMapperDefinition.TargetAttributeName, targetNodeType);
      return new CopyMapper(sourceAttribute, targetAttribute, copyMapperDefinition, mapperValueConvertor);
    }
		/// <summary>
		/// Returns a default value mapper.
		/// </summary>
		/// <param name="defaultValueMapperDefinition">The default value mapper definition.</param>
		/// <param name="targetNodeType">Type of the target node.</param>
		/// <returns></returns>
    public IDefaultValueMapper CreateDefaultValueMapper(IDefaultValueMapperDefinition defaultValueMapperDefinition, INodeType targetNodeType)
    {
      // The definition's default value is passed as text; DefaultValueMapper parses it as a date
      // only when the target attribute is a date.
      IAttributeDefinition targetAttribute = GetAttribute(defaultValueMapperDefinition.TargetAttributeName, targetNodeType);
      return new DefaultValueMapper(targetAttribute, defaultValueMapperDefinition.DefaultValue, defaultValueMapperDefinition);
    }

		/// <summary>
		/// Returns a sequence mapper.
		/// </summary>
		/// <param name="sequences">The sequences.</param>
		/// <param name="sequenceMapperDefinition">The sequence mapper definition.</param>
		/// <param name="targetNodeType">Type of the target node.</param>
		/// <returns></returns>
    public ISequenceMapper CreateSequenceMapper(ISequences sequences, ISequenceMapperDefinition sequenceMapperDefinition, INodeType targetNodeType)
    {
      IAttributeDefinition targetAttribute = GetAttribute(sequenceMapperDefinition.TargetAttributeName, targetNodeType);
      // The sequence name is copied from the definition, so later edits to the mapper do not
      // change the definition.
      return  new SequenceMapper(sequences, targetAttribute, sequenceMapperDefinition.SequenceName, sequenceMapperDefinition);
    }

	  /// <summary>
	  /// Returns null rather than throwing when no node type is given. Callers get a mapper whose
	  /// attribute is still unset.
	  /// </summary>
	  private static IAttributeDefinition GetAttribute(string attributeName, INodeType nodeType)
	  {
		  if(nodeType == null)
		  {
			  return null;
		  }
		  // Lookup is by attribute name; what the indexer does for an unknown name depends on the
		  // AttributeDefinitions collection.
		  return nodeType.AttributeDefinitions[attributeName];
	  }

	  #endregion
  }
}
