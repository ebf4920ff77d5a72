using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.Mappers
{
	/// <summary>
	/// A mapper that sets the target attribute by the next value in the sequence.
	/// </summary>
  public class SequenceMapper : ISequenceMapper
  {
    public const string SequenceMapperName = "Sequence Mapper";
    /// <summary>
    /// Shared with clones and editable wrappers, so all of them advance the same counters.
    /// </summary>
    private readonly ISequences sequences;
    private IAttributeDefinition targetAttribute;
    private string sequenceName;
    private ISequenceMapperDefinition mapperDefinition;

    /// <summary>
    /// Ctor.
    /// </summary>
    /// <param name="sequences">The sequences.</param>
    /// <param name="targetAttribute">The target attribute.</param>
    /// <param name="sequenceName">Name of the sequence.</param>
    /// <param name="sequenceMapperDefinition">The mapper definition.</param>
    public SequenceMapper(ISequences sequences, IAttributeDefinition targetAttribute, string sequenceName, ISequenceMapperDefinition sequenceMapperDefinition)
    {
      this.targetAttribute = targetAttribute;
      this.sequences = sequences;
      this.sequenceName = sequenceName;
      mapperDefinition = sequenceMapperDefinition;
    }

    #region IMapper Members

    /// <summary>
    /// Maps the attributes.
    /// </summary>
    /// <param name="sourceAttributes">The source attributes.</param>
    /// <param name="destinationAttributes">The destination attributes.</param>
    public void MapAttributes(INodeAttributes sourceAttributes, INodeAttributes destinationAttributes)
    {
      // Increments the named sequence as a side effect, even if the resulting node is later
      // discarded.
      destinationAttributes[targetAttribute.Name] = sequences.IncrementValue(sequenceName);
    }

    #endregion

    #region ISequenceMapper Members

    /// <summary>
    /// Gets or sets the target attribute.
    /// </summary>
    /// <value>The target attribute.</value>
    public IAttributeDefinition TargetAttribute
    {
      get { return targetAttribute; }
      set { targetAttribute = value; }
    }

    /// <summary>
    /// Gets the sequences.
    /// </summary>
    /// <returns>The sequence object</returns>
    public ISequences GetSequences()
    {
      return sequences;
    }

    /// <summary>
    /// Gets or sets the name of the sequence.
    /// </summary>
    /// <value>The name of the sequence.</value>
    public string SequenceName
    {
      get { return sequenceName; }
      set { sequenceName = value; }
    }

    #endregion

    #region ICloneable Members

    public object Clone()
    {
      // The clone shares the sequences object, so it and the original draw from the same counter.
      return new SequenceMapper(sequences, targetAttribute, sequenceName, mapperDefinition);
    }

    public ISequenceMapperDefinition MapperDefinition
    {
      get {return mapperDefinition;}
    }

    #endregion
  }
}
