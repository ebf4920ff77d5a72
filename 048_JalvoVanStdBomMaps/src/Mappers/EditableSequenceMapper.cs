using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.Mappers
{
  /// <summary>
  /// An editable sequence mapper.
  /// </summary>
  public class EditableSequenceMapper : IEditableSequenceMapper
  {
    private readonly ISequenceMapper sequenceMapper;
    private string sequenceName;
    private IAttributeDefinition targetAttribute;

    public EditableSequenceMapper(ISequenceMapper sequenceMapper)
    {
      this.sequenceMapper = sequenceMapper;
      SetInitialData();
    }

    private void SetInitialData()
    {
      sequenceName = sequenceMapper.SequenceName;
      targetAttribute = sequenceMapper.TargetAttribute;
    }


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
    /// Gets or sets the name of the sequence.
    /// </summary>
    /// <value>The name of the sequence.</value>
    public string SequenceName
    {
      get { return sequenceName; }
      set { sequenceName = value; }
    }

    #endregion

    #region IMapper Members

    /// <summary>
    /// Gets the original mapper.
    /// </summary>
    /// <value>The Original Mapper.</value>
    public IMapper OriginalMapper
    {
      get { return sequenceMapper; }
    }

    /// <summary>
    /// Gets the sequences.
    /// </summary>
    /// <returns>The sequence object</returns>
    public ISequences GetSequences()
    {
      // Returns the wrapped mapper's sequences object itself, since the sequences are not editable
      // here.
      return sequenceMapper.GetSequences();
    }

    /// <summary>
    /// Maps the attributes.
    /// </summary>
    /// <param name="sourceAttributes">The source attributes.</param>
    /// <param name="destinationAttributes">The destination attributes.</param>
    public void MapAttributes(INodeAttributes sourceAttributes, INodeAttributes destinationAttributes)
    {
      // Draws from the committed sequence name, not a pending edit.
      sequenceMapper.MapAttributes(sourceAttributes, destinationAttributes);
    }

    #endregion

    #region IEditable Members

    /// <summary>
    /// Applies the changes.
    /// </summary>
    public void ApplyChanges()
    {
      // Both pending values replace the wrapped mapper's values together.
      sequenceMapper.SequenceName = sequenceName;
      sequenceMapper.TargetAttribute = targetAttribute;
    }

    /// <summary>
    /// Cancels the changes.
    /// </summary>
    public void CancelChanges()
    {
      // Discards pending edits by reloading from the wrapped mapper.
      SetInitialData();
    }

    #endregion
    
  }
}
