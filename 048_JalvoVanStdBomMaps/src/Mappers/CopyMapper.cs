/*
 * Copies one attribute value from a source node's attributes to a destination node's attributes.
 * The value is converted through an IMapperValueConvertor, which receives both attribute
 * definitions. The source and target definitions can be replaced after construction, as
 * EditableCopyMapper does when it applies edits.
 */
using System;
using JalvoVan.Std.Data.Interfaces;
using JalvoVan.Std.Bom.Maps.Interfaces;

namespace JalvoVan.Std.Bom.Maps.Mappers
{
	/// <summary>
	/// A copy mapper.
	/// </summary>
  public class CopyMapper : ICopyMapper
  {
    public const string CopyMapperName = "Copy Mapper";
    private IAttributeDefinition sourceAttribute;
    private IAttributeDefinition targetAttribute;
    private ICopyMapperDefinition mapperDefinition;
    private IMapperValueConvertor mapperValueConvertor;

    public CopyMapper(IAttributeDefinition sourceAttribute, IAttributeDefinition targetAttribute, 
                      ICopyMapperDefinition copyMapperDefinition, IMapperValueConvertor mapperValueConvertor)
    {
      this.sourceAttribute = sourceAttribute;
      this.targetAttribute = targetAttribute;
      mapperDefinition = copyMapperDefinition;
      this.mapperValueConvertor = mapperValueConvertor;
    }
    #region IMapper Members

    public void MapAttributes(INodeAttributes sourceAttributes, INodeAttributes destinationAttributes)
    {
      // The destination key is the target definition's Name, so TargetAttribute must be non-null
      // here. MapperFactory passes null when the target node type is null.
      destinationAttributes[targetAttribute.Name] = mapperValueConvertor.ConvertSourceValueToTarget(sourceAttributes, sourceAttribute, targetAttribute);
    }
    #endregion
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

    #region ICloneable Members

    public object Clone()
    {
      // The clone shares the same definition, attribute and convertor references as this mapper.
      return new CopyMapper(sourceAttribute, targetAttribute, mapperDefinition, mapperValueConvertor);
    }
    #endregion

    
    public ICopyMapperDefinition MapperDefinition
    {
      get { return mapperDefinition; }
    }
  }
}
