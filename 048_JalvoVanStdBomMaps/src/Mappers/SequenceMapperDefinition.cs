using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.Mappers
{
  /// <summary>
  /// Mapper definition for a sequence mapper.
  /// </summary>
  public class SequenceMapperDefinition: ISequenceMapperDefinition
  {
    private string targetAttributeName;
    private string sequenceName;

    /// <summary>
    /// Ctor.
    /// </summary>
    /// <param name="targetAttributeName">Name of the target attribute.</param>
    /// <param name="sequenceName">Name of the sequence.</param>
    public SequenceMapperDefinition(string targetAttributeName, string sequenceName)
    {
      this.targetAttributeName = targetAttributeName;
      this.sequenceName = sequenceName;
    }

    #region ISequenceMapperDefinition Members

    public string TargetAttributeName
    {
      get { return targetAttributeName; }
    }

    public string SequenceName
    {
      get { return sequenceName; }
    }

    #endregion
  }
}
