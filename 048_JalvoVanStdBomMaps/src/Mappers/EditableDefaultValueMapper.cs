using JalvoVan.Std.Bom.Maps.Interfaces;
using JalvoVan.Std.Data.Interfaces;

namespace JalvoVan.Std.Bom.Maps.Mappers
{
  /// <summary>
  /// An editable default value mapper
  /// </summary>
  public class EditableDefaultValueMapper: IEditableDefaultValueMapper
  {
    private readonly IDefaultValueMapper defaultValueMapper;
    private IAttributeDefinition targetAttribute;
    private object defaultValue;

    /// <summary>
    /// Ctor.
    /// </summary>
    /// <param name="defaultValueMapper">The default value mapper.</param>
    public EditableDefaultValueMapper(IDefaultValueMapper defaultValueMapper)
    {
      this.defaultValueMapper = defaultValueMapper;
      SetInitialData();
    }

    #region IDefaultValueMapper Members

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
    /// Gets or sets the default value.
    /// </summary>
    /// <value>The default value.</value>
    public object DefaultValue
    {
      get { return defaultValue; }
      // Stored as given here; any date parsing happens only once the value reaches the wrapped
      // mapper on apply.
      set { defaultValue = value; }
    }

    #endregion

    #region IMapper Members

    /// <summary>
    /// Gets the original mapper.
    /// </summary>
    /// <value>The Original Mapper.</value>
    public IMapper OriginalMapper
    {
      get { return defaultValueMapper; }
    }

    private void SetInitialData()
    {
      targetAttribute = defaultValueMapper.TargetAttribute;
      defaultValue = defaultValueMapper.DefaultValue;
    }

    /// <summary>
    /// Maps the attributes.
    /// </summary>
    /// <param name="sourceAttributes">The source attributes.</param>
    /// <param name="destinationAttributes">The destination attributes.</param>
    public void MapAttributes(INodeAttributes sourceAttributes, INodeAttributes destinationAttributes)
    {
      // Uses the wrapped mapper's committed value, ignoring pending edits.
      defaultValueMapper.MapAttributes(sourceAttributes, destinationAttributes);
    }

    #endregion

    #region IEditable Members

    /// <summary>
    /// Applies the changes.
    /// </summary>
    public void ApplyChanges()
    {
      // Order matters: the target attribute must be set before the value so date conversion sees
      // the new attribute type.
      defaultValueMapper.TargetAttribute = TargetAttribute;
      defaultValueMapper.DefaultValue = DefaultValue;
    }

    /// <summary>
    /// Cancels the changes.
    /// </summary>
    public void CancelChanges()
    {
      SetInitialData();
    }

    #endregion
  }
}
