/*
 * Adapts a Microsoft UDDI tModel detail result to ITModelDetail: the operator is returned as
 * stored, while the truncation flag and tModel collection are converted by Converter whenever they
 * are read.
 */
using com.quavanex.uddiitf;
using Vector = java.util.Vector;

namespace com.quavanex.uddims
{
  public class TModelDetailAdaptor : ITModelDetail{
    public Microsoft.Uddi.TModelDetail      _tModelDetail;
    public TModelDetailAdaptor(Microsoft.Uddi.TModelDetail  tModelDetail){_tModelDetail=tModelDetail;}
    public virtual string                  getOperator(){return _tModelDetail.Operator;}
    public virtual bool                    getTruncated(){return Converter.fromTruncated(_tModelDetail.Truncated);}
    public virtual Vector                  getTModels(){return Converter.fromTModels(_tModelDetail.TModels);}
  }
}
