/*
 * Bridges a Microsoft UDDI tModel instance info to ITModelInstanceInfo for reading and writing.
 * Descriptions and the instance detail go through Converter in both directions, while the tModel
 * key is a plain string property on the wrapped object.
 */
using com.quavanex.uddiitf;
using Vector = java.util.Vector;
using TModelInstanceInfo = Microsoft.Uddi.ServiceType.TModelInstanceInfo;

namespace com.quavanex.uddims
{
  public class TModelInstanceInfoAdaptor : ITModelInstanceInfo{
    public TModelInstanceInfo      _instanceInfo;
    public TModelInstanceInfoAdaptor(TModelInstanceInfo  tModelInstanceInfo){_instanceInfo=tModelInstanceInfo;}
    public virtual Vector                  getDescriptions(){return Converter.fromDescriptions(_instanceInfo.Descriptions);}
    public virtual void                    setDescriptions(Vector descriptions){_instanceInfo.Descriptions=Converter.toDescriptions(descriptions);}
    public virtual IInstanceDetail         getInstanceDetail(){return Converter.fromInstanceDetail(_instanceInfo.InstanceDetail);}
    /// <summary>
    /// Replaces the wrapped info's instance detail with Converter's conversion of the given
    /// interface object; later getInstanceDetail calls convert that stored value back.
    /// </summary>
    public virtual void                    setInstanceDetail(IInstanceDetail instanceDetail){_instanceInfo.InstanceDetail=Converter.toInstanceDetail(instanceDetail);}
    public virtual string                  getTModelKey(){return _instanceInfo.TModelKey;}
    public virtual void                    setTModelKey(string tModelKey){_instanceInfo.TModelKey=tModelKey;}
  }
}
