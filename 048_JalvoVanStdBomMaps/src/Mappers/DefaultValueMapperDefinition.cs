using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.Mappers
{
	/// <summary>
	/// Mapper definition for a default value mapper.
	/// </summary>
  public class DefaultValueMapperDefinition : IDefaultValueMapperDefinition
  {
    private string targetAttributeName;
    private string defaultValue;

    /// <summary>
    /// Ctor.
    /// </summary>
    /// <param name="targetAttributeName">Name of the target attribute.</param>
    /// <param name="defaultValue">The default value.</param>
    public DefaultValueMapperDefinition(string targetAttributeName, string defaultValue)
    {
      this.targetAttributeName = targetAttributeName;
      this.defaultValue = defaultValue;
    }

		#region IDefaultValueMapperDefinition Members

    public string TargetAttributeName
    {
      get { return targetAttributeName; }
    }

    
    public string DefaultValue
    {
      get { return defaultValue; }
    }
		#endregion
	}
}
