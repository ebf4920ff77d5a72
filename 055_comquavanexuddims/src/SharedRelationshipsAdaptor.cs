/*
 * Presents a Microsoft UDDI business SharedRelationships object as ISharedRelationships,
 * read-only: both getters read the wrapped object at call time and pass its values through
 * Converter.
 */
using com.quavanex.uddiitf;
using Vector = java.util.Vector;

namespace com.quavanex.uddims
{
  public class SharedRelationshipsAdaptor : ISharedRelationships{
    public Microsoft.Uddi.Business.SharedRelationships      _sharedRelationships;
    public SharedRelationshipsAdaptor(Microsoft.Uddi.Business.SharedRelationships  sharedRelationships){_sharedRelationships=sharedRelationships;}
    /// <summary>
    /// The direction is handed back as a string produced by Converter, not as the wrapped object's
    /// own type.
    /// </summary>
    public virtual string                  getDirection(){return Converter.fromDirectionType(_sharedRelationships.Direction);}
    public virtual Vector                  getKeyReferences(){return Converter.fromKeyedReferences(_sharedRelationships.KeyedReferencesSerialize);}
  }
}
