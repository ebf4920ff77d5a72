/*
 * Wraps an ICopyMapper so its source and target attributes can be edited as pending values, then
 * committed or discarded. Setters change only the local copies. MapAttributes always uses the
 * wrapped mapper's current attributes, so edits have no effect until ApplyChanges runs.
 */
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.Mappers
{
	/// <summary>
	/// An editable copy mapper.
	/// </summary>
  public class EditableCopyMapper : IEditableCopyMapper
  {
    private readonly ICopyMapper copyMapper;
    private IAttributeDefinition sourceAttribute;
    private IAttributeDefinition targetAttribute;


    public EditableCopyMapper(ICopyMapper copyMapper)
    {
      this.copyMapper = copyMapper;
      SetInitialData();
    }

		#region ICopyMapper Members

    public IAttributeDefinition SourceAttribute
    {
      get { return sourceAttribute; }
      set { sourceAttribute = value; }
    }

    public IAttributeDefinition TargetAttribute
    {
      get { return targetAttribute; }
      set { targetAttribute = value; }
    }
		#endregion

		#region IMapper Members

    public IMapper OriginalMapper
    {
      get { return copyMapper; }
    }

    public void MapAttributes(INodeAttributes sourceAttributes, INodeAttributes destinationAttributes)
    {
      copyMapper.MapAttributes(sourceAttributes, destinationAttributes);
    }
		#endregion

		#region IEditable Members

    public void ApplyChanges()
    {
      // Writes both attributes back, even if only one was edited.
      copyMapper.SourceAttribute = sourceAttribute;
      copyMapper.TargetAttribute = targetAttribute;
      
    }

    public void CancelChanges()
    {
      SetInitialData();
    }
		#endregion

		/// <summary>
		/// Used by the constructor and CancelChanges. After ApplyChanges, a cancel restores the
		/// applied values.
		/// </summary>
		private void SetInitialData()
    {
      sourceAttribute = copyMapper.SourceAttribute;
      targetAttribute = copyMapper.TargetAttribute;
    }
	}
}
