namespace JalvoVan.Std.Bom.Maps.Mappers
{
  /// <summary>
  /// Mapper definition for a copy mapper.
  /// </summary>
  public class CopyMapperDefinition : Interfaces.ICopyMapperDefinition
  {
    private string sourceAttributeName;
    private string targetAttributeName;

    /// <summary>
    /// Ctor.
    /// </summary>
    /// <param name="sourceAttributeName">The name of the source attribute.</param>
    /// <param name="targetAttributeName">The name of the target attribute.</param>
    public CopyMapperDefinition(string sourceAttributeName, string targetAttributeName)
    {
      this.sourceAttributeName = sourceAttributeName;
      this.targetAttributeName = targetAttributeName;
    }

    #region ICopyMapperDefinition Members

    public string SourceAttributeName
    {
      get { return sourceAttributeName; }
    }

    public string TargetAttributeName
    {
      get { return targetAttributeName; }
    }

    #endregion
  }
}
