/*
 * Adapts a Microsoft UDDI tModel instance detail to ITModelInstanceDetail, exposing its tModel
 * instance infos as a java.util.Vector.
 */
using com.quavanex.uddiitf;
using Vector = java.util.Vector;
using TModelInstanceDetail = Microsoft.Uddi.ServiceType.TModelInstanceDetail;

namespace com.quavanex.uddims
{
  public class TModelInstanceDetailAdaptor : ITModelInstanceDetail{
    public TModelInstanceDetail      _instanceDetail;
    public TModelInstanceDetailAdaptor(TModelInstanceDetail  instanceDetail){_instanceDetail=instanceDetail;}
    public virtual Vector                  getTModelInstanceInfos(){return Converter.fromTModelInstanceInfos(_instanceDetail.TModelInstanceInfos);}
    /// <summary>
    /// Converts the vector and assigns the result over the wrapped collection, replacing it as a
    /// whole; the getter reads it back through Converter.
    /// </summary>
    public virtual void                    setTModelInstanceInfos(Vector tModelInstanceInfos){_instanceDetail.TModelInstanceInfos=Converter.toTModelInstanceInfos(tModelInstanceInfos);}
  }
}
